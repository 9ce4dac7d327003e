/*
 * Object-creation description that adds a key to the type and constructor arguments kept by
 * ObjectToCreateDescriptionBase.
 */
namespace Common.Factories
{
using System;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

public class KeyedObjectToCreateDescription : ObjectToCreateDescriptionBase,
		IKeyedObjectToCreateDescription, IObjectToCreateDescription
{
	// *** ATTRIBUTES ***
	private object			m_key;


	// *** CONSTRUCTORS ***

	protected KeyedObjectToCreateDescription(object key) : base()
	{
		// All constructors are protected, so only subclasses create instances.
		SetKey(key);
	}

	protected KeyedObjectToCreateDescription(object key, Type typeToCreate,
			object[] constructorParameters) : base(typeToCreate, constructorParameters)
	{
		SetKey(key);
	}

	protected KeyedObjectToCreateDescription(object key, Type typeToCreate) : base(typeToCreate)
	{
		SetKey(key);
	}


	// *** INSTANCE METHODS ***

	protected virtual void SetKey(object key)
	{
		Logs.Dbg.Log(key, this, nameof(SetKey), "No key provided");
		// A null key is logged but still stored, and GetKey then returns null.
		m_key = key;
	}

	public virtual object GetKey()
	{
		return m_key;
	}

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		indenter.Indent();
		findings += LoggingHelper.Dump(indenter, m_key, "Key");
		indenter.UnIndent();
		return findings;
	}
}
}
