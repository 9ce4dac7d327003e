/*
 * Wraps one StackFrame and exposes its file position and method through properties that give
 * fallbacks when the frame is null: -1 for column and line, and null for file name, method,
 * parameters and method name. ToString gives the method name when there is one and the base text
 * otherwise. Dump lists the five public properties.
 */
namespace Common.Util
{
using System.Diagnostics;
using System.Reflection;

using Common.BaseClasses;

public class StackTraceLine : BaseClass
{
	private StackFrame m_frame;

    public StackTraceLine(StackFrame frame)
    {
		Common.Logging.Logs.Dbg.Log(frame, this, "Constructor",
							"No frame provided");
		m_frame = frame;
    }

    public int FileColumnNumber
    {
    	get
    	{
			int findings = -1;
    		if (m_frame != null)
    		{
    			// StackFrame reports 0 for column and line when no debug information exists, so 0
    			// here differs from the -1 returned for a missing frame.
    			findings = m_frame.GetFileColumnNumber();
    		}
    		return findings;
    	}
    }

    public int FileLineNumber
    {
    	get
    	{
			int findings = -1;
    		if (m_frame != null)
    		{
    			findings = m_frame.GetFileLineNumber();
    		}
    		return findings;
    	}
    }

    public string FileName
    {
    	get
    	{
			string findings = null;
    		if (m_frame != null)
    		{
    			findings = m_frame.GetFileName();
    		}
    		return findings;
    	}
    }

    public MethodBase Method
    {
    	get
    	{
			MethodBase findings = null;
    		if (m_frame != null)
    		{
    			findings = m_frame.GetMethod();
    		}
    		return findings;
    	}
    }

    protected MethodAttributes MethodAttributes
    {
    	get
    	{
			// With no method, Abstract is returned, so a caller cannot tell a missing method from
			// an abstract one without also checking Method.
			MethodAttributes attributes = MethodAttributes.Abstract;
			MethodBase method = Method;
			if (method != null)
			{
				attributes = method.Attributes;
			}
			return attributes;
    	}
    }

    protected ParameterInfo[] MethodParameters
    {
    	get
    	{
			ParameterInfo[] findings = null;
			MethodBase method = Method;
			if (method != null)
			{
				findings = method.GetParameters();
			}
			return findings;
    	}
    }

    public string MethodName
    {
    	get
    	{
			string findings = null;
			MethodBase method = Method;
			if (method != null)
			{
				findings = method.Name;
			}
			return findings;
    	}
    }

    public override string ToString()
    {
    	string findings = base.ToString();
    	string methodName = MethodName;
    	// A null or empty method name keeps the base ToString text.
    	if (! EmptyObject(methodName))
    	{
    		findings = methodName;
    	}
		return findings;
    }

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		indenter.Indent();
		findings += LoggingHelper.Dump(indenter, FileColumnNumber, "File Column Number");
		findings += LoggingHelper.Dump(indenter, FileLineNumber, "File Line Number");
		findings += LoggingHelper.Dump(indenter, FileName, "File Name");
		findings += LoggingHelper.Dump(indenter, Method, "Method");
		findings += LoggingHelper.Dump(indenter, MethodName, "Method Name");
		indenter.UnIndent();
		return findings;
	}

}
}
