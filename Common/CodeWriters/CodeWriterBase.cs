using Common.BaseClasses;
using Common.CodeWriters.CodeWriterSections;
using Common.Logging;
namespace Common.CodeWriters
{
	/// <summary>
	/// A code writer base class
	/// </summary>
	public class CodeWriterBase : BaseClass
	{
		/// <summary>
		/// The collection is created before any constructor body runs, so the constructor can add
		/// sections to it straight away.
		/// </summary>
		private CodeWriterSectionCollection m_sections = new CodeWriterSectionCollection();

		/// <summary>
		/// strong constructor
		/// </summary>
		public CodeWriterBase(ICodeWriterSection[] sections)
		{
			// The order of this array is the order in which GetBody emits the sections and
			// LoadCode visits them.
			m_sections.Add(sections);
		}

		/// <summary>
		/// get the section count
		/// </summary>
		protected int SectionCount()
		{
			return m_sections.Count;
		}

		/// <summary>
		/// get the section at the specified index
		/// </summary>
		protected ICodeWriterSection SectionAt(int index)
		{
			return (ICodeWriterSection)m_sections[index];
		}

		/// <summary>
		/// get the code
		/// </summary>
		public virtual string GetCode()
		{
			// GetBody is not virtual, so subclasses change their output by overriding this method.
			// Dump goes through here and picks up those overrides.
			return GetBody();
		}

		/// <summary>
		/// get the body text to the class
		/// gets code for all sections
		/// </summary>
		public string GetBody()
		{
			//set up the return value
			string retValue = null;

			Logs.Dbg.Log(m_sections,this,"GetBody","No body sections defined");
			//if we have sections
			if (m_sections != null)
			{
				//foreach section
				int count = SectionCount();
				// Each section is preceded by NL and one more NL closes the text. Sections "A" and
				// "B" give NL+"A"+NL+"B"+NL. With no sections the null start value concatenates as
				// empty, so the result is just NL.
				for (int index = 0; index < count; index++)
				{
					//get a section
					ICodeWriterSection section = (ICodeWriterSection)m_sections[index];
					Logs.Dbg.Log(section,this,"GetBody","No section at " + index);
					// A null entry is skipped and adds no blank line.
					if (section != null)
					{
						//add the code
						retValue += NL + section.GetCode();
					}
				}
			}

			//add a new line
			retValue += NL;

			//return the value
			return retValue;
		}

		/// <summary>
		/// load the body text to the class
		/// loads code from all sections
		/// </summary>
		public void LoadCode(string code)
		{
			Logs.Dbg.Log(code,this,"LoadCode","No code provided");
			//if we have code
			if (code != null)
			{
				Logs.Dbg.Log(m_sections,this,"LoadCode","No body sections defined");
				//if we have sections
				if (m_sections != null)
				{
					//foreach section
					int count = SectionCount();
					// Every section receives the same full code text, not a slice of it, in
					// constructor order.
					for (int index = 0; index < count; index++)
					{
						//get a section
						ICodeWriterSection section = (ICodeWriterSection)m_sections[index];
						Logs.Dbg.Log(section,this,"LoadCode","No section at " + index);
						if (section != null)
						{
							//load the code
							section.LoadCode(code);
						}
					}
				}
			}
		}

		/// <summary>
		/// get the section with the specified name
		/// </summary>
		public ICodeWriterSection GetSectionNamed(string name)
		{
			//set up the return value
			ICodeWriterSection retValue = null;

			Logs.Dbg.Log(name,this,"GetSectionNamed","No name provided");
			//if we have a name
			if (name != null)
			{
				//find the section
				retValue = m_sections[name];
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// get the body of the section
		/// </summary>
		protected string GetSectionBody(string sectionName)
		{
			//set up the return value
			string retValue = null;

			Logs.Dbg.Log(sectionName,this,"GetSectionBody","No section name provided");
			//if we have a section name
			if (sectionName != null)
			{
				//get the section
				ICodeWriterSection section = GetSectionNamed(sectionName);
				Logs.Dbg.Log(section,this,"GetSectionBody","No section found with the name " + sectionName);
				//if we have the section
				if (section != null)
				{
					//get the body
					retValue = section.GetBody();
				}
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// get the dump text for an object
		/// </summary>
		public override string Dump(Indentation indenter, string prefix)
		{
			//set up the return value
			string retValue = base.Dump(indenter,prefix);

			// Indent and UnIndent must stay paired so the shared indenter returns to the caller's
			// level after the dump.
			indenter.Indent();

			retValue += GetCode();

			indenter.UnIndent();

			//return the value
			return retValue;
		}
	}
}
