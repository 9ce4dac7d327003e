/*
 * A named pair whose value is read and written as a string. Val goes through the overridable
 * GetValue and SetValue, and ToString shows only the name.
 */
using Common.BaseClasses;
using Common.Util;

namespace Common.Collections
{
	/// <summary>
	/// Summary description for StringValueNameValuePair.
	/// </summary>
	public class StringValueNameValuePair : NameValuePairBase
	{
		public StringValueNameValuePair(string name, string val) : base(name, val)
		{
		}
		
		protected StringValueNameValuePair(): base()
		{
		}
		
		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, Val, "Value");
			indenter.UnIndent();
			return s;
		}

		protected virtual string GetValue()
		{
			string s = null;
			// A null Item2 stays null instead of becoming an empty string.
			if (Item2 != null)
			{
				s = Item2.ToString();
			}
			return s;
		}
		
		protected virtual void SetValue(string val)
		{
			this.Item2 = val;
		}

        public virtual string Val
        {
			get
			{
				string s = null;
				if (GetValue() != null)
				{
					s = GetValue().ToString();
				}
				return s;
			}
			set
			{
				SetValue(value);
			}
		}
	
		/// <summary>
		/// Function ToString
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// Replaces the base "name=value" form, so the value never appears in this text.
			return this.Name;
		}
	}
}
