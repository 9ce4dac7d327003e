/*
 * Holds the type and the constructor argument array that FactoryBase reads to build an object. The
 * setters are protected, so only subclasses set the values. The getters are virtual, so a subclass
 * can supply the values another way.
 */
using System;

using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;

namespace Common.Factories
{
	public abstract class ObjectToCreateDescriptionBase : BaseClass, IObjectToCreateDescription
	{
		private Type m_typeToCreate = null;
		private object[] m_parameters = null;

		protected ObjectToCreateDescriptionBase()
		{ }

		protected ObjectToCreateDescriptionBase(Type typeToCreate, object[] constructorParameters)
		{
			SetTypeToCreate(typeToCreate);
			SetConstructorParameters(constructorParameters);
		}

		/// <summary>
		/// Leaves the parameter array null, and FactoryBase passes that null straight on to its
		/// construction step.
		/// </summary>
		protected ObjectToCreateDescriptionBase(Type typeToCreate)
		{
			SetTypeToCreate(typeToCreate);
		}

		public virtual Type GetTypeToCreate()
		{
			return m_typeToCreate;
		}

		protected void SetTypeToCreate(Type type)
		{
			Dbg.Log(type, this, "SetTypeToCreate", "No type provided");
			m_typeToCreate = type;
		}

		public virtual object[] GetConstructorParameters()
		{
			return m_parameters;
		}

		protected void SetConstructorParameters(object[] parameters)
		{
			m_parameters = parameters;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump(indenter, prefix);
			indenter.Indent();
			result += LoggingHelper.Dump(indenter, m_typeToCreate, "Type to Create");
			result += LoggingHelper.Dump(indenter, m_parameters, "Parameters");
			indenter.UnIndent();
			return result;
		}
	}
}
