/*
 * Adds a name to a simple text substitution. Equality and hash code depend on that name alone, so
 * a list of these can look substitutions up by name whatever text they replace. ToString puts the
 * name before the base description.
 */
using Common.Logging.Logs;
using Common.Util;
using Common.Converter.Values;
namespace Common.TextSubstituters
{
	/// <summary>
	/// Summary description for SimpleTextSubstitutor.
	/// </summary>
	public class NamedSimpleTextSubstitution : SimpleTextSubstitution
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------

		public NamedSimpleTextSubstitution(string name, string stringToReplace, string stringToReplaceItWith) : base(stringToReplace, stringToReplaceItWith)
		{
			// The name is set through the property, so it goes through NewString like every later
			// assignment.
			Name = name;
		}

		public NamedSimpleTextSubstitution(string name, string stringToReplace, string stringToReplaceItWith, bool canRestore):base(stringToReplace, stringToReplaceItWith, canRestore)
		{
			Name = name;
		}
		//--------------------------------------------------------------------

		// Properties
		// ----------
		
		//--------------------------------------------------------------------
		public string Name
		{
			get
			{
				return NewString(m_name);
			}
			set
			{
				m_name = NewString(value);
			}
		}

		//------------
		//  Dumping
		//------------
		public override string ToString()
		{
			// For a reversible substitution named "dots" that replaces "A" with "B", this gives
			// "dots: Replace 'A' with 'B' (reversible)".
			return Name + ": " + base.ToString();
		}
		//--------------------------------------------------------------------

		// members
		// -------
		private string		m_name;


		//--------------------------------------------------------------------

		// Equality
		// --------

        public override bool Equals(object obj)
        {
			bool ret = false;

			// Only a NamedSimpleTextSubstitution or a subclass of it can be equal; a plain
			// SimpleTextSubstitution with the same strings is not.
			if (obj != null && obj is NamedSimpleTextSubstitution)
			{
				NamedSimpleTextSubstitution sub = (NamedSimpleTextSubstitution)obj;
				// Only the names are compared, with string ==, so two substitutions named "x" are
				// equal even when they replace different text.
				if (this.Name == sub.Name)
				{
					ret = true;
				}
			}

			return ret;
        }

		public override int GetHashCode()
		{
			string name = Name;
			// Hashes the same name that Equals compares; a null name gives 0.
			return name == null ? 0 : name.GetHashCode();
		}

	}
}
