using System;
using System.Xml;
using System.Collections;

using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Base collection class for other collection objects.
	/// </summary>
	public abstract class BaseCollectionBase : CollectionBase, Common.Logging.IDumpInterface
	{
		/// <summary>
		/// New line character.
		/// </summary>
		protected static string NL = HelperClassBase.NL;

		/// <summary>
		/// No argument constructor.
		/// </summary>
		protected BaseCollectionBase() {}

		/// <summary>
		/// Constructor that accepts an array of objects of the collected type.
		/// </summary>
		/// <param name="values">array of objects to add to the collection.</param>
		/// <param name="typeOfCollectedObject">type of object collected in the array.</param>
		protected BaseCollectionBase(object[] values, Type typeOfCollectedObject)
		{
			// The null checks below, not these logging calls, decide what is added. A null array
			// or a null type leaves the collection empty.
			Logs.Dbg.Log(values, this, "Constructor", "No values provided");

			if (values != null)
			{
				Logs.Dbg.Log(typeOfCollectedObject, this, "Constructor", "No object type provided");
				if (typeOfCollectedObject != null)
				{
					int size = values.Length;
					for (int i = 0; i < size; i++)
					{
						object obj = values[i];
						// Elements that fail the type check are skipped, not added, so the
						// collection can end up shorter than values.
						if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Constructor", typeOfCollectedObject, obj, true))
						{
							// Adding through List runs CollectionBase's OnValidate/OnInsert hooks.
							// Here they run from the base constructor, before any subclass
							// constructor body has executed.
							this.List.Add(obj);
						}
					}
				}
			}
		}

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
			// The indenter is shared with callers and nested dumps. Every Indent here is matched
			// by an UnIndent before returning, so the caller's next line lands at its own level.
			string indentString = indent.IndentString();
			if ((prefix != null) && (prefix != ""))
			{
				indentString += prefix + ": ";
			}
			int index;
			int size;
			object obj;
			// Example: prefix "Items" on a collection of two gives "Items: [type name]". One level
			// deeper comes "Holds 2 collection objects:", and each element follows two levels
			// deeper.
			indentString += "[" + ClassName() + "]" + NL;
			indent.Indent();
			size = this.List.Count;
			indentString += indent.IndentString() + "Holds " + size + " collection objects:" + NL;
			indent.Indent();
			for (index = 0; index < size; index++)
			{
				obj = this.List[index];
				// BaseClass elements format themselves. Anything else, including null, goes to the
				// object overload because obj is typed object.
				if (obj is BaseClass)
				{
					indentString += ((BaseClass)obj).Dump(indent);
				}
				else
				{
					indentString += Dump(indent, obj, null);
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
				// Elements are printed by ToString, one per line and one level deeper, without
				// recursing into their own Dump. Example: prefix "Args" and {1, "x"} give "Args: 2
				// Objects: " followed by the lines "1" and "x".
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
					// The document content appears on the InnerXml line.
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

		#region collection implementation
		/// <summary>
		/// Get an element at the given index.
		/// </summary>
		public virtual Object this[int index] 
		{ 
			get 
			{
				Object retval = null;
				// Out-of-range indexes return null instead of throwing. A null result can
				// therefore mean either a bad index or a stored null element.
				if ((index >= 0) && (index < List.Count))
				{
					retval = List[index];
				}
				return retval;
			} 
			set 
			{ 
				// The setter only replaces existing slots. An out-of-range index is logged and
				// ignored, and the list never grows.
				if ((index >= 0) && (index < List.Count))
				{
					List[index] = value;
				}
				else
				{
					Logs.Dbg.Log(this, "this[" + index + "]", "Bad index value");
				}
			}
		}

		/// <summary>
		/// Determines whether the ArrayList has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get {
				return List.IsFixedSize;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the ICollection is read-only. (Inherited from ICollection.)
		/// </summary>
		public bool IsReadOnly
		{
			get {
				return List.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection object is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized 
		{
			get {
				return List.IsSynchronized;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public object SyncRoot 
		{
			get {
				return List.SyncRoot;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ArrayList.
		/// </summary>
		public virtual int Count
		{
			get {
				return List.Count;
			}
			set
			{
				// Assigning Count changes nothing; the count moves only through adding and
				// removing elements.
				Logs.Dbg.LogNotImplemented(this, "Count");
			}
		}
		#endregion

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
		/// Remove the object at the provided index.
		/// </summary>
		/// <param name="index">index of object to remove.</param>
		public virtual void RemoveAt(int index)
		{
			// Being virtual, this lets subclasses hook removal. CollectionBase.RemoveAt throws
			// ArgumentOutOfRangeException for an index outside 0..Count-1.
			base.RemoveAt(index);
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
	}
}
