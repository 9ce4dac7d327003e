/*
 * Wraps a PropertyDescriptorCollection so it can be dumped like other objects here; the dump is
 * just the basic name line followed by a newline.
 */
using System.ComponentModel;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Properties
{
	/// <summary>
	/// Summary description for PropertyDescriptorCollectionBaseClass.
	/// </summary>
	public class PropertyDescriptorCollectionBaseClass : PropertyDescriptorCollection, IDumpInterface
	{
		public PropertyDescriptorCollectionBaseClass(PropertyDescriptor[] properties) : base(properties) 
		{
		}
        /// <summary>
        /// Starts with a new Indentation and an empty prefix.
        /// </summary>
        public virtual string Dump()
        {
            return Dump( new Indentation(), "");
        }
        public virtual string Dump(Indentation indenter, string prefix)
        {
            string message = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + System.Environment.NewLine;
            indenter.Indent();

            indenter.UnIndent();

            return message;
        }
	}
}
