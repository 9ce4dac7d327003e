namespace Common.Util
{
using System;

using Common.Logging;

public class CSharpCodeWriterHelper : HelperClassBase
{
	public const			string				WARNING = "DO NOT EDIT THIS SECTION!"; 
	public const			string				USER_NOTICE = "This section may be edited by you.";

	public static string GetCodeWriterSectionHeading
			(string indentation,
			 string name,
			 string beginningMarker,
			 string comment)
	{
		string findings = null;
		if (name != null)
		{
			if (beginningMarker != null)
			{
				findings +=		indentation + "#region " + name + NL;
				findings +=		indentation + "// " + beginningMarker;
				if (comment != null)
				{
					findings +=	" " + comment; 
				}
				findings +=		NL;
			}
			else
			{
				Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetCodeWriterSectionHeading),
								"No beginning marker provided");
			}
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetCodeWriterSectionHeading),
								"No name provided");
		}
		return findings;
	}

	public static string GetCodeWriterSectionFooting
			(string indentation,
			 string endingMarker)
	{
		string findings = null;
		if (endingMarker != null)
		{
			findings +=		NL;
			findings +=		indentation + "// " + endingMarker + NL; 
			findings +=		indentation + "#endregion" + NL; 

		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetCodeWriterSectionFooting),
								"No ending marker provided");
		}
		return findings;
	}

	public static string GetUserSectionHeading
			(string indentation,
			 string name,
			 string beginningMarker,
			 string comment) 
	{
		string findings = null;
		if (name != null)
		{
			if (beginningMarker != null)
			{
				findings +=		indentation + "// " + beginningMarker;
				if (comment != null)
				{
					findings +=	" " + comment; 
				}
				findings +=		NL;
			}
			else
			{
				Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetUserSectionHeading),
								"No beginning marker provided");
			}
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetUserSectionHeading),
								"No name provided");
		}
		return findings;
	}

	public static string GetUserSectionFooting
			(string indentation,
			 string endingMarker)
	{
		string findings = null;
		if (endingMarker != null)
		{
			findings +=		indentation + "// " + endingMarker + NL; 
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetUserSectionFooting),
								"No beginning marker provided");
		}
		return findings;
	}

	public static int GetBodyStartPos(string prefixToBody,
										string code)
	{
		int findings = -1;
		if (prefixToBody != null)
		{
			int lenBody = prefixToBody.Length;
			if (code != null)
			{
				int pos = code.IndexOf(prefixToBody);
				if (pos >= 0)
				{
					findings = pos + lenBody;
				}
			}
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetBodyStartPos),
								"No body prefix provided");
		}
		return findings;
	}

	public static int GetBodyEndPos(string bodySuffix,
										string code)
	{
		int findings = -1;
		if (bodySuffix != null)
		{
			int posMaxEnd = GetFinalEndPos(bodySuffix, code);
			int lenBody = bodySuffix.Length;
			if (posMaxEnd >= lenBody)
			{
				findings = posMaxEnd - lenBody;
			}
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetBodyStartPos),
								"No footing provided");
		}
		return findings;
	}

	public static int GetFinalEndPos(string footing,
										string code)
	{
		int findings = -1;
		if (footing != null)
		{
			if (code != null)
			{
				int pos = code.IndexOf(footing);
				if (pos >= 0)
				{
					findings = pos + footing.Length;
				}
			}
		}
		else
		{
			Logs.Dbg.Log(nameof(CSharpCodeWriterHelper), nameof(GetBodyStartPos),
								"No footing provided");
		}
		return findings;
	}
}
}
