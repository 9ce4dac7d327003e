/*
 * Keeps a stack of ICheckPoint objects under an operation name so a subclass can roll work back in
 * reverse order. Steps push checkpoints as they finish. UnDoLast pops the newest one and calls its
 * UnDo, and UnDo repeats that until the stack is empty. Null checkpoints are logged and not
 * pushed.
 */
namespace Common.CheckPoints
{
using System.Collections;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

public abstract class CheckPointSetBase : BaseClass
{
	// *** ATTRIBUTES ***

	private Stack			m_stack = new Stack();
	/// <summary>
	/// This default stays when no name or an empty name is given, because SetOperationName ignores
	/// empty input.
	/// </summary>
	private string			m_operationName = "Last Operation";


	// *** CONSTRUCTORS ***

	protected CheckPointSetBase(string operationName) : base()
	{
		SetOperationName(operationName);
	}

	protected CheckPointSetBase() : base()
	{
	}

	protected CheckPointSetBase(string operationName, ICheckPoint[] cps) : base()
	{
		SetOperationName(operationName);
		Push(cps);
	}

	
	// *** INSTANCE METHODS ***

	protected void SetOperationName(string operationName)
	{
		Logs.Dbg.Log(EmptyObject(operationName), this, "SetName",
							"No name provided");

		if (! EmptyObject(operationName))
		{
			m_operationName = NewString(operationName);
		}
	}

	protected virtual string GetOperationName()
	{
		return NewString(m_operationName);
	}

	protected void Clear()
	{
		m_stack.Clear();
	}

	protected void Push(ICheckPoint cp)
	{
		Logs.Dbg.Log(cp, this, "Push", "No ICheckPoint provided");
		if (cp != null)
		{
			m_stack.Push(cp);
		}
	}

	protected void Push(ICheckPoint[] cps)
	{
		Logs.Dbg.Log(cps, this, "Push", "No ICheckPoints provided");
		if (cps != null)
		{
			foreach (ICheckPoint cp in cps)
			{
				Push(cp);
			}
		}
	}

	protected ICheckPoint Pop()
	{
		// System.Collections.Stack throws InvalidOperationException from Pop or Peek when it is
		// empty, so UnDoLast checks Count first.
		return (ICheckPoint)m_stack.Pop();
	}

	protected ICheckPoint Peek()
	{
		return (ICheckPoint)m_stack.Peek();
	}

	protected int Count()
	{
		return m_stack.Count;
	}

	protected void UnDo()
	{
		int count = Count();
		// The count is read once and that many pops run, so with three checkpoints the newest is
		// undone first and the oldest last.
		for (int ndx = count - 1; ndx >= 0; ndx--)
		{
			UnDoLast();
		}
	}

	protected void UnDoLast()
	{
		if (Count() > 0)
		{
			ICheckPoint cp = Pop();
			Logs.Dbg.Log(cp, this, "UnDoLast", "No ICheckPoint found");
			if (cp != null)
			{
				cp.UnDo();
			}
		}
	}

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		indenter.Indent();
		findings += LoggingHelper.Dump(indenter, m_operationName, "Operation Name");
		findings += LoggingHelper.Dump(indenter, m_stack, "Stack");
		indenter.UnIndent();
		return findings;
	}
}
}
