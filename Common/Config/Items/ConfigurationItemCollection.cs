/*
 * Typed wrapper over the base collection's List that takes and returns ConfigurationItem for
 * adding, finding, inserting, removing and copying items out.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs ;
using Common.Util ;

namespace Common.Config.Items {
	public class ConfigurationItemCollection : BaseCollectionBase {

		public ConfigurationItemCollection() : base(){
		}

		public void Add(ConfigurationItem obj) {
			List.Add(obj) ;
		}
		
		public int IndexOf(ConfigurationItem obj) {
			return List.IndexOf(obj) ;
		}
		
		public void Insert(int index, ConfigurationItem obj) {
			List.Insert(index, obj) ;
		}
		
		public void Remove(ConfigurationItem obj)
		{
			List.Remove(obj);
		}
			
		public bool Contains(ConfigurationItem obj) {
			return List.Contains(obj) ;
		}

		/// <summary>
		/// Copies the items in list order into an array sized to the current count; an empty
		/// collection yields a zero-length array.
		/// </summary>
		public ConfigurationItem[] ToArray() {
			ConfigurationItem[] itemArray=new ConfigurationItem[List.Count] ;
			List.CopyTo(itemArray, 0) ;
			return itemArray ;
		}

		public override string Dump(Indentation indenter, string prefix) {
			string msg=base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return msg ;
		}
	}
}
