/*
 * Holds one parameter of a parsed DDL routine: its raw and cleaned-up names, its direction and its
 * basic value type, all fixed at construction. ToString renders these as a declaration-like line.
 * Dump lists them for logging, and GetBaselineComparisonString reduces the parameter to its value
 * type for comparison.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;
using Common.Converter.Values;

namespace Common.Parsers.Implementations.DDL
{
	public class DDLParameterBase : BaseClass
	{
		#region Enums

		public enum TypeOfParameter
		{
			UNKNOWN
			,IN
			,OUT
			,INOUT
			,RETURN_VALUE
		}

		#endregion

		#region Data Members

		private string								m_rawParameterName = null;
		private string								m_cleanedUpParameterName = null;
		private TypeOfParameter						m_typeOfParameter;
		private BasicValueType						m_valueType = BasicValueType.NULL;

		#endregion

		#region Construction

		/// <summary>
		/// Protected, so only subclasses can create parameters. Null names are reported to the
		/// debug log but still stored.
		/// </summary>
		protected DDLParameterBase(string rawParameterName, string cleanedUpParameterName, TypeOfParameter typeOfParameter, BasicValueType valueType)
		{
			Logs.Dbg.Log(rawParameterName, this, "Constructor", "No raw parameter name provided");
			m_rawParameterName = NewString(rawParameterName);

			Logs.Dbg.Log(cleanedUpParameterName, this, "Constructor", "No cleaned-up parameter name provided");
			m_cleanedUpParameterName = NewString(cleanedUpParameterName);

			m_typeOfParameter = typeOfParameter;
			m_valueType = valueType;
		}

		#endregion

		#region Public methods

		public string RawParameterName	{	get	{ return NewString(m_rawParameterName);	}}

		public string CleanedUpParameterName { get { return NewString(m_cleanedUpParameterName); } }

		public TypeOfParameter ParameterType { get { return m_typeOfParameter; } }

		public BasicValueType ValueType { get { return m_valueType; } }

		public string ValueTypePhrase { get { return Value.TypeString(ValueType); } }

		/// <summary>
		/// For example, an INOUT parameter named x whose ValueTypePhrase is "int" gives "ref int
		/// x". UNKNOWN and RETURN_VALUE add no prefix and log a debug entry instead.
		/// </summary>
		public override string ToString()
		{
			string					rc = "";

			switch (m_typeOfParameter)
			{
				case TypeOfParameter.IN:
				{
					rc += "in ";
					break;
				}
				case TypeOfParameter.OUT:
				{
					rc += "out ";
					break;
				}
				case TypeOfParameter.INOUT:
				{
					rc += "ref ";
					break;
				}
				default:
				{
					Logs.Dbg.Log(this, "ToString", "Unknown type of parameter: " + m_typeOfParameter.ToString());
					break;
				}
			}
			
			// Uses the cleaned-up name. Dump shows the raw name instead.
			rc += ValueTypePhrase + " " + CleanedUpParameterName;

			return rc;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string						rc = base.Dump(indenter, prefix);

			indenter.Indent();
			
			rc += LoggingHelper.Dump(indenter, m_rawParameterName, "Parameter Name");
			rc += LoggingHelper.Dump(indenter, m_typeOfParameter.ToString(), "Type of Parameter");
			rc += LoggingHelper.Dump(indenter, m_valueType.ToString(), "Basic Value Type");

			indenter.UnIndent();

			return rc;
		}

		/// <summary>
		/// Uses only the value type, so two parameters with different names or directions give the
		/// same string. The method is virtual so a subclass can include more in the comparison.
		/// </summary>
		public virtual string GetBaselineComparisonString()
		{
			return CommonEnums.BasicValueTypeString(ValueType);
		}

		#endregion
	}
}
