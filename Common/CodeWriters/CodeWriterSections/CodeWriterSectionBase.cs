/*
 * Models one named section of generated code as a heading, a set of named-value subsections, a
 * body and a footing, and can both build that text and parse it back. GetCode joins GetFullHeading
 * (the subclass heading followed by the named-value sections' code), GetBody and GetFooting in
 * that order. LoadCode runs the other way: it finds the span between the heading and the footing
 * through CSharpCodeWriterHelper, loads the named values from it, then cuts the body out after the
 * full heading. Subclasses supply the heading, footing, indentation and final end position. Named
 * values can be read and updated as strings or booleans, but only for subsections already in the
 * collection.
 */
using Common.BaseClasses;
using Common.Converter.Values;
using Common.Logging.Logs;
using Common.Util;

namespace Common.CodeWriters.CodeWriterSections
{
	/// <summary>
	/// Summary description for CodeWriterSection.
	/// </summary>
	public abstract class CodeWriterSectionBase : BaseClass, ICodeWriterSection
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		protected CodeWriterSectionBase(string name)
		{
			// The stored name is the base of GetName, which appends the index once SetIndex has
			// been called.
			SetName(name);
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		public virtual string GetFullHeading()
		{
			// The named values follow the heading directly, so LoadCode has to locate the body
			// after this whole string and not just after GetHeading.
			string header = this.GetHeading();
			header += m_namedValues.GetCode();

			return header;
		}
		public void Add(CodeWriterNamedValueSection namedValueSection)
		{
			Dbg.Log(namedValueSection, this, "Add", "No section provided");
			// A null section is skipped rather than added to the collection.
			if (namedValueSection != null)
			{
				m_namedValues.Add(namedValueSection);
			}
		}
		protected void SetName(string sectionName)
		{
			m_name = NewString(sectionName);
		}
		public string GetName()
		{
			string name = NewString(m_name);
			// An index of -1 means "no index" and adds nothing; any value from 0 up is appended,
			// so name "Member" with index 2 gives "Member_2" and index 0 gives "Member_0".
			if (m_index > -1)
			{
				name += "_" + m_index;
			}

			return name;
		}
		public void SetIndex(int index)
		{
			m_index = index;
		}
		public virtual void SetBody(string body)
		{
			m_body = NewString(body);
		}
		public virtual string GetBody()
		{
			return NewString(m_body);
		}
		public virtual string GetCode()
		{
			// Starts as null; in C# appending a null string adds nothing, so a null body or
			// footing simply leaves no text.
			string code = null;

			// Add the name (with name/values pair)
			code += this.GetFullHeading();

			// Add the contents
			code += this.GetBody();

			// Add the ending delimiter.
			code += this.GetFooting();

			return code;
		}
		protected virtual string GetBeginningMarker()
		{
			// With name "Member" and index 2 this gives "[Member_2]", and the ending marker below
			// gives "[/Member_2]".
			return "[" + GetName() + "]";
		}
		protected virtual string GetEndingMarker()
		{
			return "[/" + GetName() + "]";
		}
		public virtual void LoadCode(string code)
		{
			// Clear out whatever we had.
			SetBody(null);

			// The body is cleared before parsing, so a null code string, or text where the section
			// or its footing can't be found, leaves the body null.
			if (code != null)
			{
				// First check to see if this section even exists
				int v = Common.Util.CSharpCodeWriterHelper.GetBodyStartPos(this.GetHeading(), code);
				// The first search uses the plain heading, because the named values have not been
				// loaded yet and the full heading can't be built.
				if (v >= 0)
				{
					// Look for the end of the body
					int encode = GetBodyEndPos(code);

					// Make sure we found it...
					if ((encode >= 0) && (encode >= v))
					{
						string full_code;
						
						// Pull down the substring between the start of the body and its end
						string member_variable_code = code.Substring(v, encode-v);

						// Load up the member section's named values
						m_namedValues.LoadCode(member_variable_code);

						// Then turn around and extract the body
						v = Common.Util.CSharpCodeWriterHelper.GetBodyStartPos(this.GetFullHeading(), code);
						// The end must lie strictly after the new start, so an empty body leaves
						// the body null rather than an empty string.
						if ((v >= 0) && (encode > v))
						{
							full_code = code.Substring(v, encode-v);

							SetBody(full_code);
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------

		// Abstracts
		// ---------
		public abstract string GetHeading();
		public abstract string GetFooting();

		protected abstract string GetIndentation();

		protected abstract string GetChildIndentation();

		public virtual int GetBodyStartPos(string code)
		{
			// The same helper that LoadCode uses, with the full heading, so both agree on where
			// the body begins.
			return Common.Util.CSharpCodeWriterHelper.GetBodyStartPos(this.GetFullHeading(), code);
		}

		public virtual int GetBodyEndPos(string code)
		{
			// The end of the body is found from the subclass footing.
			return Common.Util.CSharpCodeWriterHelper.GetBodyEndPos(this.GetFooting(), code);
		}

		public abstract int GetFinalEndPos(string code);

		//--------------------------------------------------------------------

		// Dumping/Tracing
		// ---------------
		public override string Dump(Indentation indenter, string prefix)
		{
			string ret = base.Dump (indenter, prefix);
			indenter.Indent();

			ret += LoggingHelper.Dump(indenter, this.GetCode(), "Code");

			indenter.UnIndent();
			return ret;
		}
		protected virtual string GetNamedValue(string name)
		{
			string ret = null;

			// Looks the section up by name; a name with no section gives null.
			CodeWriterNamedValueSection section = (CodeWriterNamedValueSection)m_namedValues[name];
			if (section != null)
			{
				ret = section.GetValue();
			}

			return ret;
		}
		protected virtual bool GetNamedValueBool(string name)
		{
			bool ret = false;
			string val = this.GetNamedValue(name);
			// A missing or empty value reads as false; any other text is converted by
			// Value.AsBool.
			if (!HelperClassBase.EmptyString(val))
			{
				Value valObj = new Value(val);
				ret = valObj.AsBool();
			}

			return ret;
		}

		protected virtual void SetNamedValue(string name, string val)
		{
			Dbg.Log(name, this, "SetNamedValue", "No name provided");
			if (name != null)
			{
				CodeWriterNamedValueSection section = (CodeWriterNamedValueSection)m_namedValues[name];
				// Only a section that already exists is updated; an unknown name is ignored and no
				// new section is created.
				if (section != null)
				{
					section.SetValue(val);
				}
			}
		}
		protected virtual void SetNamedValue(string name, bool val)
		{
			// bool.ToString gives "True" or "False", which is the text that GetNamedValueBool
			// later converts back.
			this.SetNamedValue(name, val.ToString());
		}
		public virtual ICodeWriterSection[] GetChildSections()
		{
			// The named-value subsections are the only children returned.
			return m_namedValues.ToArray();
		}

		// Members
		private int							m_index = -1;
		private string						m_name;
		private string						m_body;
		/// <summary>
		/// Holds the named-value subsections that GetFullHeading writes and LoadCode fills; created
		/// with the object, so it is never null.
		/// </summary>
		private CodeWriterSectionCollection	m_namedValues	= new CodeWriterSectionCollection();
	}
}
