/*
 * A value line that keeps one field position and uses the value at that position as its text form.
 * ToString reads that field and SetToStringValue writes it, and every constructor without an
 * explicit position uses 0. Clone and Equals carry the position along with the line's values.
 */
using System;
using System.Web;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

using Common.Converter.Values;

namespace Common.Converter.ValueLines
{	
	/// <summary>
	/// Summary description for ToStringFieldValueLine.
	/// </summary>
	public class ToStringFieldValueLine : ValueLine
	{
		/// <summary>
		/// The field that ToString and both SetToStringValue overloads use.
		/// </summary>
		private int m_toStringFieldPosition;

		public ToStringFieldValueLine(ValueLine line, int toStringFieldPosition) : base(line)
		{
			SetToStringFieldPosition(toStringFieldPosition);
		}
		
		public ToStringFieldValueLine(int toStringFieldPosition)
		{
			SetToStringFieldPosition(toStringFieldPosition);
		}
		
		public ToStringFieldValueLine(Value val, int toStringFieldPosition) : base (val)
		{
			SetToStringFieldPosition(toStringFieldPosition);
		}

		public ToStringFieldValueLine(string val, int toStringFieldPosition) : base(new Value(val))
		{
			SetToStringFieldPosition(toStringFieldPosition);
		}

		public ToStringFieldValueLine(string val) : base(new Value(val))
		{
			SetToStringFieldPosition(0);
		}

		public ToStringFieldValueLine(Value val) : base (val)
		{
			SetToStringFieldPosition(0);
		}
		
		/// <summary>
		/// A null source leaves the line empty with position 0, the int default, because neither
		/// step runs.
		/// </summary>
		public ToStringFieldValueLine(ToStringFieldValueLine line) : base()
		{
			if (line != null)
			{
				SetValueLine(line);
				m_toStringFieldPosition = line.m_toStringFieldPosition;
			}
		}
		
		public new ToStringFieldValueLine Clone()
		{
			return new ToStringFieldValueLine(this);
		}
		
		public ToStringFieldValueLine() : base()
		{
			SetToStringFieldPosition(0);
		}

		protected void SetToStringFieldPosition(int toStringFieldPosition)
		{
			m_toStringFieldPosition = toStringFieldPosition;
		}
		
		public int GetToStringFieldPosition()
		{
			return m_toStringFieldPosition;
		}
		
		public override string ToString()
		{
			string s = "";
			// When GetValueAt gives null, or the value's string is null, the result stays "" and
			// is never null.
			Value v = GetValueAt(m_toStringFieldPosition);
			if (v != null)
			{
				string s2 = v.AsString();
				if (s2 != null)
				{
					s = s2;
				}
			}
			return s;
		}

		public void SetToStringValue(Value val)
		{
			// Wraps the argument in a new Value before storing it at the position.
			int toStringFieldPosition = m_toStringFieldPosition;
			SetValueAt(new Value(val), toStringFieldPosition);
		}
		
		public void SetToStringValue(string val)
		{
			SetToStringValue(new Value(val));
		}
		
		/// <summary>
		/// Function Dump
		/// </summary>
		/// <returns>string</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			s += Dump(indenter, m_toStringFieldPosition, "ToString() Field Position");
			indenter.UnIndent();
			return s;
		}
		
		/// <summary>
		/// overloaded equals...
		/// </summary>
		/// <param name="otherItem">ToStringFieldValueLine</param>
		/// <returns>bool</returns>
		public bool Equals(ToStringFieldValueLine otherItem)
		{
			// The position is compared first, so two lines with the same values but different
			// positions are unequal. A null argument throws here.
			return m_toStringFieldPosition == otherItem.m_toStringFieldPosition &&
				base.Equals(otherItem);
		}
	}
}
