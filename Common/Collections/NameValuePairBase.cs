/*
 * Gives a ValuePair a name. Item1 holds the name as a string and Item2 holds the value, and Name
 * reads and writes through the overridable GetName and SetName.
 */
using Common.BaseClasses;
using Common.Util;

namespace Common.Collections
{
	/// <summary>
	/// represents a name and value pair (ordered, not represented in keys)
	/// </summary>
	public abstract class NameValuePairBase : ValuePair
	{
		protected NameValuePairBase(string name, object val): base(name, val)
		{
		}

		protected NameValuePairBase(): base()
		{
		}
		
		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, Name, "Name");
			indenter.UnIndent();
			return s;
		}

		protected virtual string GetName()
		{
			// A direct cast, so a pair built with a first item that is not a string throws here.
			return (string)Item1;
		}
		
		protected virtual void SetName(string val)
		{
			this.Item1 = val;
		}

		public string Name
		{
			get
			{
				return GetName();
			}
			set
			{
				SetName(value);
			}
		}
				
		/// <summary>
		/// Function ToString
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string s = Name + "=";
			// A null value prints as "[null]", so a pair named "a" with no value gives "a=[null]".
			if (Item2 != null)
			{
				s += Item2.ToString();
			}
			else
			{
				s += "[null]";
			}
			return s;
		}
	}
}
