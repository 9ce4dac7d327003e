/*
 * Replaces every occurrence of one string with another and, by swapping the two, can put the
 * original text back. The text put in comes from the virtual GetReplacementString, so a subclass
 * can compute it while the stored strings stay unchanged. Both directions return the source
 * unchanged when the token or the replacement text is empty as judged by
 * HelperClassBase.EmptyObject. ReplaceValues also leaves an empty source as it is. Whether
 * restoring is allowed is held by the base class and appears only in the description.
 */
using System;
using Common.Logging.Logs;
using Common.Util;
using Common.Converter.Values;
namespace Common.TextSubstituters
{
	/// <summary>
	/// Summary description for SimpleTextSubstitutor.
	/// </summary>
	public class SimpleTextSubstitution : TextSubstitutionBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------

		public SimpleTextSubstitution(string stringToReplace, string stringToReplaceItWith)
		{
			// This constructor uses the base default, so the substitution is marked as not
			// restorable.
			StringToReplace				= stringToReplace;
			StringToReplaceItWith		= stringToReplaceItWith;
		}
		public SimpleTextSubstitution(string stringToReplace, string stringToReplaceItWith, bool canRestore):base(canRestore)
		{
			StringToReplace				= stringToReplace;
			StringToReplaceItWith		= stringToReplaceItWith;
		}
		//--------------------------------------------------------------------

		// Properties
		// ----------
		public string StringToReplace
		{
			get
			{
				return NewString(m_stringToReplace);
			}
			set
			{
				m_stringToReplace = NewString(value);
			}
		}
		//--------------------------------------------------------------------
		public string StringToReplaceItWith
		{
			get
			{
				return NewString(m_stringToReplaceItWith);
			}
			set
			{
				m_stringToReplaceItWith = NewString(value);
			}
		}

		//--------------------------------------------------------------------

		// Methods
		// -------
		public override string ReplaceValues(string src)
		{
			string ret = src;

			Dbg.Log(EmptyObject(src), this, "ReplaceValues", "No source string provided");
			// An empty source is returned as it was, without any replacing.
			if (!HelperClassBase.EmptyObject(src))
			{
				// Get the string to replace
				string stringToBeReplaced = this.StringToReplace;

				// Make sure someone hasn't passed in <null> - because it'll come out
				// as "nullString"...
				if (!HelperClassBase.EmptyObject(stringToBeReplaced))
				{
					// Get the string to replace it with
					string newString = this.GetReplacementString();
					// An empty replacement is not applied, so this class never deletes the token.
					if (!HelperClassBase.EmptyObject(newString))
					{
						// string.Replace replaces every non-overlapping match, e.g. "a-b-c" with
						// "-" replaced by "+" gives "a+b+c".
						ret = src.Replace(stringToBeReplaced, newString);
					}
				}
			}

			return ret;
		}

		public override string RestoreValues(string src)
		{
			string ret = src;

			Dbg.Log((src == null), this, "RestoreValues", "No source string provided");
			// Unlike ReplaceValues, only null is checked here; an empty source reaches Replace and
			// comes back unchanged.
			if (src != null)
			{
				// Get the string to replace
				string stringToBeReplaced = this.StringToReplace;
				if (!HelperClassBase.EmptyObject(stringToBeReplaced))
				{
					// Get the string it was replaced with
					string newString = this.GetReplacementString();
					if (!HelperClassBase.EmptyObject(newString))
					{
						// The reverse swap, e.g. "a+b+c" back to "a-b-c"; a "+" that was already
						// in the original text is turned into "-" too, so the round trip matches
						// the original only when the replacement text did not occur in it.
						ret = src.Replace(newString, stringToBeReplaced);
					}
				}
			}

			return ret;
		}
		protected virtual string GetReplacementString()
		{
			// ReplaceValues, RestoreValues and GetDescription go through this method, while
			// GetReplacementText returns the stored text directly, so an override changes the text
			// applied but not what GetReplacementText reports.
			return StringToReplaceItWith;
		}
		//--------------------------------------------------------------------

		// Interface members
		// -----------------
		public override string GetTokenBeingReplaced()
		{
			return this.StringToReplace;
		}

		public virtual void SetTokenToBeReplaced(string token)
		{
			this.StringToReplace = token;
		}

		//--------------------------------------------------------------------

		// Abstract members
		// ----------------
		public override string GetReplacementText()
		{
			return this.StringToReplaceItWith;
		}

		public virtual void SetReplacementText(string text)
		{
			this.StringToReplaceItWith = text;
		}

		//------------
		//  Dumping
		//------------
		public override string GetDescription()
		{
			string ret = null;
			ret += "Replace '";
			ret += this.StringToReplace;
			ret += "' with '";
			ret += this.GetReplacementString();
			ret += "'";

			// Uses the flag given to the base constructor, e.g. "Replace 'A' with 'B'
			// (reversible)".
			if (this.CanRestoreValues() == true)
			{
				ret += " (reversible)";
			}

			return ret;
		}
		public override string ToString()
		{
			return GetDescription();
		}
		//--------------------------------------------------------------------

		// members
		// -------
		private string		m_stringToReplace;
		private string		m_stringToReplaceItWith;
	}
}
