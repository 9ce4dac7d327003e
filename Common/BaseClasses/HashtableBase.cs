using System;
using System.Xml;
using System.Collections;

using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Base class for other hashtable objects.
	/// </summary>
	public class HashtableBase : Hashtable, Common.Logging.IDumpInterface
	{
		/// <summary>
		/// New line character.
		/// </summary>
		protected string NL = HelperClassBase.NL;

		#region constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public HashtableBase()
		{
		}

		#endregion

		#region utilities

		/// <summary>
		/// Provides the string representation of the class's name.
		/// </summary>
		/// <returns>string representation of the class's name.</returns>
		public virtual string ClassName()
		{
			return GetType().ToString();
		}
		
		/// <summary>
		/// Dump the top level section of the generated text output of the object.
		/// </summary>
		/// <returns>generated text output of the object.</returns>
		public virtual string Dump()
		{
			// A fresh Indentation starts the output at the outermost level.
			return Dump(new Indentation());
		}

		/// <summary>
		/// Dump the top level section of the generated text output of the object using the
		/// provided indentation object.
		/// </summary>
		/// <param name="indent">indentation objects used to indent the body of the output.</param>
		/// <returns>generated text output of the object.</returns>
		public virtual string Dump(Indentation indent)
		{
			// The empty prefix is treated like null below, so the top-level dump has no label.
			return Dump(indent, "");
		}
		
		/// <summary>
		/// Dump the top level section of the generated text output of the object using the
		/// provided indentation object and prefix.
		/// </summary>
		/// <param name="indent">indentation objects used to indent the body of the output.</param>
		/// <param name="prefix">string used as a heading/label for the dumped output.</param>
		/// <returns>generated text output of the object.</returns>
		public virtual string Dump(Indentation indent, string prefix)
		{
			// Every Indent in this method is paired with an UnIndent before returning, since the
			// indenter is shared with the caller.
			string indentString = indent.IndentString();
			if ((prefix != null) && (prefix != ""))
			{
				indentString += prefix + ": ";
			}
			int index;
			int size;
			object obj;
			string key;
			indentString += "[" + ClassName() + "]" + NL;
			indent.Indent();
			// Count is read once and positions 0..Count-1 are visited through HashtableHelper, so
			// the table must not change while dumping.
			size = this.Count;
			indentString += indent.IndentString() + "Holds " + size + " collection objects:" + NL;
			indent.Indent();
			for (index = 0; index < size; index++)
			{
				// Hashtable keeps no insertion order, so positions need not match the order
				// entries were added.
				Object objKey = HashtableHelper.GetKeyAt(this, index);
				// Key labels are bracketed: key "a" becomes prefix "[a]", and a null from GetKeyAt
				// prints as "[null]".
				key = "[null]";
				if (objKey != null)
				{
					key = "[" + objKey.ToString() + "]";
				}
				obj = HashtableHelper.GetObjectAt(this, index);
				// BaseClass values format themselves and omit the key label. Other values go
				// through the object overload with the key as prefix.
				if (obj is BaseClass)
				{
					indentString += ((BaseClass)obj).Dump(indent);
				}
				else
				{
					indentString += Dump(indent, obj, key);
				}
			}
			indent.UnIndent();
			indent.UnIndent();

			return indentString;
		}

		/// <summary>
		/// Add the BaseClass object's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="obj">BaseClass object being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, BaseClass obj, string prefix)
		{
			string localString = "";
			if (obj != null)
			{
				localString += obj.Dump(indenter, prefix);
			}
			else
			{
				// With no prefix nothing is indented, so a null object prints a bare "[null]"
				// line.
				if (prefix != null)
				{
					localString += indenter.IndentString() + prefix + ": ";
				}
				localString += "[null]" + NL;
			}
			return localString;
		}

		/// <summary>
		/// Add the object's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="obj">object being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, object obj, string prefix)
		{
			return LoggingHelper.Dump(indenter, obj, prefix);
		}

		/// <summary>
		/// Add the IDumpInterface object's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="obj">IDumpInterface object being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, Common.Logging.IDumpInterface obj, string prefix)
		{
			return LoggingHelper.Dump(indenter, (object)obj, prefix);
		}

		/// <summary>
		/// Add the array of objects's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="objs">array of objects being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, object[] objs, string prefix)
		{
			string localString = indenter.IndentString();
			if (prefix != null)
			{
				localString += prefix + ": ";
			}

			if (objs != null)
			{
				int len = objs.Length;
				int i;
				// Elements are printed by ToString, one per line and one level deeper. Example:
				// prefix "Args" and {1, "x"} give "Args: 2 Objects: " followed by the lines "1"
				// and "x".
				localString += len + " Objects: " + NL;
				indenter.Indent();
				for (i = 0; i < len; i++)
				{
					localString += indenter.IndentString() + objs[i].ToString() + NL;
				}
				indenter.UnIndent();
			}
			else
			{
				localString += "[null]" + NL;
			}
			return localString;
		}
		
		/// <summary>
		/// Add the array of BaseClass objects's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="objs">array of objects being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, BaseClass[] objs, string prefix)
		{
			string localString = indenter.IndentString();
			if (prefix != null)
			{
				localString += prefix + ": ";
			}

			if (objs != null)
			{
				int len = objs.Length;
				int i;
				localString += len + " Objects: " + NL;
				indenter.Indent();
				for (i = 0; i < len; i++)
				{
					// Unlike the object[] overload, each element formats itself through its own
					// Dump with the shared indenter.
					localString += objs[i].Dump(indenter);
				}
				indenter.UnIndent();
			}
			else
			{
				localString += "[null]" + NL;
			}
			return localString;
		}

		/// <summary>
		/// Add the XmlDocument's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object used to indent the output.</param>
		/// <param name="xml">XmlDocument being dumped.</param>
		/// <param name="prefix">prefix to the dumped information.</param>
		/// <returns>string being dumped</returns>
		public virtual string Dump(Indentation indenter, XmlDocument xml, string prefix)
		{
			string localString = indenter.IndentString();
			if (prefix != null)
			{
				localString += prefix + ": ";
			}
			if (indenter != null)
			{
				if (xml != null)
				{
					// XmlDocument does not override ToString, so the brackets hold the type name.
					// The content appears on the InnerXml line.
					localString += "[" + xml.ToString() + "]" + NL;
					indenter.Indent();
					localString += indenter.IndentString() + "InnerXml: " + xml.InnerXml + NL;
					indenter.UnIndent();
				}
				else
				{
					localString += "[null]" + NL;
				}
			}
			return localString;
		}
		#endregion

		/// <summary>
		/// Call to HelperClassBase.NewString(string) which creates a new string.
		/// </summary>
		/// <param name="oldString">original string.</param>
		/// <returns>new string.</returns>
		public string NewString(string oldString)
		{
			return HelperClassBase.NewString(oldString);
		}

		/// <summary>
		/// Determine if object is null or the empty string.
		/// </summary>
		/// <param name="obj">object to test.</param>
		/// <returns>true if the object is null or an empty string.</returns>
		protected bool EmptyObject(object obj)
		{
			return HelperClassBase.EmptyObject(obj);
		}

		/// <summary>
		/// Get the key at the given index position.
		/// </summary>
		/// <param name="index">index of the position to find.</param>
		/// <returns>key at the position or null if no position found.</returns>
		public virtual object GetKeyAt(int index)
		{
			// Hashtable order can change when entries are added or removed. A position from
			// GetKeyAt, GetObjectAt, IndexOfKey or IndexOfObject is only meaningful while the
			// table stays unchanged between calls.
			return Util.HashtableHelper.GetKeyAt(this, index);
		}

		/// <summary>
		/// Returns the properties of the object as an array of name/value pairs.
		/// </summary>
		/// <returns>object fields and properties as an array of name-value pairs.</returns>
		public Common.Collections.NameValuePair[] GetProperties()
		{
			return PropertyHelper.GetPropertiesFrom(this);
		}

		/// <summary>
		/// Returns an array of the names of the object's properties.
		/// </summary>
		/// <returns>array of the names of the object's properties.</returns>
		public string[] GetPropertyNames()
		{
			return PropertyHelper.GetPropertyNamesFrom(this);
		}

		/// <summary>
		/// Returns the position of the provided object.
		/// </summary>
		/// <param name="obj">object for which to find the position.</param>
		/// <returns>index of the given object.</returns>
		public virtual int IndexOfObject(object obj)
		{
			return HashtableHelper.IndexOfObject(this, obj);
		}

		/// <summary>
		/// Find the index within the collection of the provided key.
		/// </summary>
		/// <param name="key">key value for which to find the index.</param>
		/// <returns>index for the given key.</returns>
		public virtual int IndexOfKey(object key)
		{
			return HashtableHelper.IndexOfKey(this, key);
		}

		/// <summary>
		/// Return the value of the object at the given index.
		/// </summary>
		/// <param name="position">index of the object to find.</param>
		/// <returns>value of the object at the given index.</returns>
		public virtual object GetObjectAt(int position)
		{
			return HashtableHelper.GetObjectAt(this, position);
		}

		/// <summary>
		/// Provide the key that references the object given in the hash table.
		/// </summary>
		/// <param name="obj">object for which to find the key.</param>
		/// <returns>key object that maps to the given object within the hash table.</returns>
		/// <remarks>Hash tables map keys to values. We reference keys. This function is less
		/// efficient because it requires a linear search of the values within the hash table.</remarks>
		public virtual object GetKeyFor(object obj)
		{
			return HashtableHelper.GetKeyFor(this, obj);
		}

		/// <summary>
		/// Remove the object specified from the hash table.
		/// </summary>
		/// <param name="obj">object to remove/search for in the hash table.</param>
		/// <remarks>Hash tables map keys to values. We reference objects to match keys. This function
		/// requires a linear search of the values within the hash table.</remarks>
		public virtual void RemoveObject( object obj )
		{
			HashtableHelper.RemoveObject( this, obj );
		}
	}
}
