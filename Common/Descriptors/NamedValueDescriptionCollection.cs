/*
 * Keeps an ordered list of NamedValueDescription items that can be looked up by name and
 * round-tripped through one string of name=value entries. Set replaces entries by name and uses
 * the name indexer to find the old one. SetStringRepresentation clears the list before parsing,
 * and GetStringRepresentation writes entries in list order.
 */
using System;

using Common.Converter.ValueLines;
using Common.Logging;
using Common.BaseClasses;

namespace Common.Descriptors
{
	/// <summary>
	/// Summary description for NamedValueDescriptionCollection.
	/// </summary>
	public class NamedValueDescriptionCollection : BaseCollectionBase, IDescriptor
	{
		public NamedValueDescriptionCollection() : base()
		{
		}

		public NamedValueDescriptionCollection(string representation) : base()
		{
			SetStringRepresentation(representation);
		}

		public NamedValueDescriptionCollection(params NamedValueDescription[] objs) : base()
		{
			Add(objs);
		}
	
		/// <summary>
		/// Function Query
		/// </summary>
		/// <returns>NamedValueDescription NamedValueDescription object</returns>
		public NamedValueDescription this[string valueName]
		{
			get
			{
				NamedValueDescription value = null;
				Logs.Dbg.Log(EmptyObject(valueName), this, "this[valueName]", "No name provided");
				// A name that EmptyObject rejects, or an empty list, gives null. Otherwise the
				// first item whose Name matches exactly wins, so later duplicates are never found.
				if (!EmptyObject(valueName) && this.Count > 0)
				{
					foreach (NamedValueDescription desc in this)
					{
						if (desc.Name == valueName)
						{
							value = desc;
							break;
						}
					}
				}
				return value;
			}
		}

		/// <summary>
		/// Function Add
		/// </summary>
		public void Add(NamedValueDescription obj)
		{
			List.Add(obj);
		}

		/// <summary>
		/// Function Add
		/// </summary>
		public void Add(NamedValueDescription[] objs)
		{
			if (objs != null)
			{
				for (int i = 0, l = objs.Length; i < l; i++)
				{
					NamedValueDescription obj = objs[i];
					Logs.Dbg.Log(obj, this, "Add", "No object at "+i);
					// Null array entries are skipped rather than added.
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}

		/// <summary>
		/// Function IndexOf
		/// </summary>
		public int IndexOf(NamedValueDescription obj)
		{
			return List.IndexOf(obj);
		}

		/// <summary>
		/// Function Insert
		/// </summary>
		public void Insert(int index, NamedValueDescription obj)
		{
			List.Insert(index, obj);
		}

		/// <summary>
		/// Function Remove
		/// </summary>
		public void Remove(NamedValueDescription obj)
		{
			List.Remove(obj);
		}

		/// <summary>
		/// Function Contains
		/// </summary>
		public bool Contains(NamedValueDescription obj)
		{
			return List.Contains(obj);
		}

		/// <summary>
		/// Function ToArray
		/// </summary>
		public NamedValueDescription[] ToArray()
		{
			NamedValueDescription[] objs = new NamedValueDescription[ List.Count ];
			List.CopyTo(objs, 0);
			return objs;
		}

		public virtual void Set(params NamedValueDescription[] descriptors)
		{
			if (descriptors != null)
			{
				foreach (NamedValueDescription desc in descriptors)
				{
					string name = desc.Name;
					Logs.Dbg.Log(EmptyObject(name), this, "Set", "No name in a descriptor ["+desc.GetStringRepresentation()+"]");
					if (!EmptyObject(name))
					{
						// Removes only the first item with this name, then appends the new one at
						// the end, so a replaced entry moves. For the list a, b, setting a gives
						// b, a.
						NamedValueDescription prevValue = this[desc.Name];
						if (prevValue != null)
						{
							Remove(prevValue);
						}
						Add(desc);
					}
				}
			}
		}

		public virtual string GetStringRepresentation()
		{
			XmlAttributeValueLine line = new XmlAttributeValueLine();
			foreach (NamedValueDescription descriptor in this)
			{
				// Each entry becomes one "name=value" item, so Name "a" with Value "1" is stored
				// as "a=1".
				line.Add(descriptor.Name+"="+descriptor.Value);
			}
			return line.GetString();
		}

		public virtual void SetStringRepresentation(string representation)
		{
			// Clearing first means an empty or null representation leaves the collection empty.
			Clear();
			if (!EmptyObject(representation))
			{
				XmlAttributeValueLine line = new XmlAttributeValueLine(representation);
				for (int i = 0, l = line.Count; i < l; i++)
				{
					string str = line.GetStringAt(i);
					Logs.Dbg.Log(str, this, "SetStringRepresentation", "No string at "+i);
					if (str != null)
					{
						int pos = str.IndexOf('=');
						// Splits at the first '=', so "a=b=c" gives name "a" and value "b=c". A
						// string that starts with '=' or has none gives pos 0 or -1, and it is
						// logged and dropped.
						if (pos >= 1)
						{
							string name = str.Substring(0, pos);
							string val = str.Substring(pos+1);
							NamedValueDescription desc = new NamedValueDescription(name, val);
							Add(desc);
						}
						else
						{
							Logs.Dbg.Log(this, "SetStringRepresentation", "Bad position for '=' character in string at "+i);
						}
					}
				}
			}
		}
	}
}
