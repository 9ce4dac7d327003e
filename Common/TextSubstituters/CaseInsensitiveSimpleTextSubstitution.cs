/*
 * A SimpleTextSubstitution whose replace and restore both go through
 * StringHelper.CaseInsensitiveReplace. Restore passes the two strings in reverse order, so
 * restoring a replaced text swaps the pair back.
 */
using Common.Logging;
using Common.BaseClasses;
using Common.Util;
using System.Xml.Serialization;

namespace Common.TextSubstituters
{
	public class CaseInsensitiveSimpleTextSubstitution : SimpleTextSubstitution
	{
		public CaseInsensitiveSimpleTextSubstitution(string stringToReplace, string stringToReplaceItWith)
			: base(stringToReplace, stringToReplaceItWith)
		{
		}
		
		public CaseInsensitiveSimpleTextSubstitution(string stringToReplace, string stringToReplaceItWith, bool canRestore)
			: base(stringToReplace, stringToReplaceItWith, canRestore)
		{
		}
		
		public override string ReplaceValues(string src)
		{
			string retValue = null;
			
			// A null source returns null instead of reaching the helper.
			Logs.Dbg.Log(src == null, this, "ReplaceValues", "No source string provided");
			if (src != null)
			{
				retValue = StringHelper.CaseInsensitiveReplace(src, StringToReplace, StringToReplaceItWith);
			}
			
			return retValue;
		}
		
		public override string  RestoreValues(string src)
		{
			string retValue = null;
			
			Logs.Dbg.Log(src == null, this, "RestoreValues", "No source string provided");
			if (src != null)
			{
				// The arguments are reversed: each match of StringToReplaceItWith becomes
				// StringToReplace, inserted as stored, not in the casing of the text it matched.
				retValue = StringHelper.CaseInsensitiveReplace(src, StringToReplaceItWith, StringToReplace);
			}
			
			return retValue;
		}
	}
}
