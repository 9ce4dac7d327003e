/*
 * Splits one text record into a list of Value entries on a field delimiter, and joins such a list
 * back into text. A field may be wrapped in a second delimiter, which works as a quote: inside it
 * a doubled quote stands for one literal quote, and the field delimiter loses its meaning.
 * LoadFromString cuts the record at its first end-of-record string and keeps the rest in
 * m_tempLine. GetNextField then removes one field at a time from the front of m_tempLine until it
 * returns null. GetString reverses this by quoting any value that holds either delimiter.
 */
using System;
using Common.Logging;
using Common.Converter.Values;
using Common.BaseClasses;

namespace Common.Converter.ValueLines {
	/// <summary>
	/// Summary description for DelimitedValueLine.
	/// </summary>
	public class DelimitedValueLine : StringConvertableValueLine {
		
		/// <summary>
		/// The part of the line not yet parsed; null means no fields remain.
		/// </summary>
		private string	m_tempLine;
		private string	m_delimiter = ",";
		private string	m_2ndDelimiter = "\"";
		private string	m_EOR = NL;
		
		public DelimitedValueLine(string delimiter, string secondDelimiter) : base() {
			SetDelimiter(delimiter);
			Set2ndDelimiter(secondDelimiter);
		}
		public DelimitedValueLine(string delimiter, string secondDelimiter, string eor) : base() {
			SetDelimiter(delimiter);
			Set2ndDelimiter(secondDelimiter);
			SetEOR(eor);
		}
		protected DelimitedValueLine(ValueLine line) : base(line) {
		}
		public DelimitedValueLine(ValueLine line, string delimiter, string secondDelimiter) : base(line) {
			SetDelimiter(delimiter);
			Set2ndDelimiter(secondDelimiter);
		}
		public DelimitedValueLine(ValueLine line, string delimiter, string secondDelimiter, string eor) : base(line) {
			SetDelimiter(delimiter);
			Set2ndDelimiter(secondDelimiter);
			SetEOR(eor);
		}
		/// <summary>
		/// The delimiters and EOR are set first because LoadFromString reads them while it parses.
		/// </summary>
		public DelimitedValueLine(string line, string delimiter, string secondDelimiter, string eor) {
			SetDelimiter(delimiter);
			Set2ndDelimiter(secondDelimiter);
			SetEOR(eor);
			LoadFromString(line);
		}
		
		protected string Delimiter() {
			return NewString(m_delimiter);
		}
		protected void SetDelimiter(string delimiter) {
			m_delimiter = NewString(delimiter);
		}
		protected void Set2ndDelimiter(string secondDelimiter) {
			m_2ndDelimiter = NewString(secondDelimiter);
		}
		protected string SecondDelimiter() {
			return NewString(m_2ndDelimiter);
		}
		protected void SetEOR(string eor) {
			Logs.Dbg.Log(eor, this, "SetEOR", "No EOR string provided");
			m_EOR = NewString(eor);
		}
		protected string EOR() {
			return NewString(m_EOR);
		}

		protected override void LoadFromString(string line) {
			if (line != null) {
				// Only the first EOR counts, and text after it is dropped: with EOR "\n", "a,b\nc"
				// yields a and b. A debug note is logged when the EOR is not the last thing in the
				// line.
				int index = line.IndexOf(m_EOR);
				if (index >= 0) {
					int EORLength = m_EOR.Length;
					if (index != (line.Length - EORLength)) {
						Logs.Dbg.Log(this, "LoadFromString", "The following line has embedded EORs");
						Logs.Dbg.Indent();
						Logs.Dbg.Log(this, "LoadFromString", "'" + line +"'");
						Logs.Dbg.UnIndent();
					}	    
					line = line.Substring(0, index);
				}
				m_tempLine = line;
				string field = null;
				// An empty field is still added, because only a null from GetNextField ends the
				// loop.
				do {
					field = GetNextField();
					if (field != null) {
						Add(new Value(field));
					}
				} while (field != null);
			} else {
				Logs.Dbg.Log(this, "LoadFromString", "No line provided");
			}
		}
		
		/// <summary>
		/// Returns the next field and advances m_tempLine past it. consumedDelimiter records
		/// whether a field delimiter was removed, so a trailing delimiter yields one more empty
		/// field.
		/// </summary>
		private string GetNextField() {
			string retVal = null;
			bool consumedDelimiter = false;
			
			// Check to see if we have a line yet...
			if (m_tempLine != null) {
				string delimiter = Delimiter();
				
				Logs.Dbg.Log(delimiter, this, "GetNextField", "No delimiter");
				if (delimiter != null) {
					int delimiterLength = delimiter.Length;
					string delimiter2 = SecondDelimiter();
					Logs.Dbg.Log(delimiter2, this, "GetNextField", "No 2nd delimiter");
					if (delimiter2 != null) {
						int delimiter2Length = delimiter2.Length;
						bool startsWithDelimiter2 = m_tempLine.StartsWith(delimiter2);
						if (startsWithDelimiter2) {
							// Strip 2nd delimiter off front of line
							m_tempLine = m_tempLine.Substring(delimiter2Length);
							
							// Find 2nd delimiter (a doubled one is part of the value)
							int pos2ndDelimiter = m_tempLine.IndexOf(delimiter2);
							// Skips doubled quotes to find the closing one. With the quote as the
							// second delimiter, `"a""b",c` becomes `a""b",c` after the opening
							// quote is stripped. The quote at 1 is doubled, so the search resumes
							// at 3 and finds 4. The value is then `a"b`, and the rest is `c`.
							while (pos2ndDelimiter >= 0 && m_tempLine.Substring(pos2ndDelimiter + delimiter2Length).StartsWith(delimiter2)) {
								pos2ndDelimiter = m_tempLine.IndexOf(delimiter2, pos2ndDelimiter + 2 * delimiter2Length);
							}
							if (pos2ndDelimiter >= 0) {
								// Get value in between...
								retVal = m_tempLine.Substring(0, pos2ndDelimiter).Replace(delimiter2 + delimiter2, delimiter2);
								// and strip it and the imbedded delimiter off front of line
								m_tempLine = m_tempLine.Substring(pos2ndDelimiter + delimiter2Length);
								
								// strip delimiter off front (if present)
								startsWithDelimiter2 = m_tempLine.StartsWith(delimiter);
								// Only a delimiter directly after the closing quote is removed;
								// any other character stays and begins the next field.
								if (startsWithDelimiter2) {
									m_tempLine = m_tempLine.Substring(delimiterLength);
									consumedDelimiter = true;
								    
								}
							} else {
								// 2nd didn't show, rest of line is value
								retVal = m_tempLine;
								// An unterminated quoted field takes the whole rest of the line as
								// is, without collapsing doubled quotes, and ends parsing.
								m_tempLine = null;
							}
						} else {
							// Find first delimiter
							int posDelimiter = m_tempLine.IndexOf(delimiter);
							if (posDelimiter >= 0) {
								// Get value in between...
								retVal = m_tempLine.Substring(0, posDelimiter);
								// and strip it and the imbedded delimiter off front of line
								m_tempLine = m_tempLine.Substring(posDelimiter + delimiterLength);
								consumedDelimiter = true;
							} else {
								// Delimiter didn't show, rest of line is value
								retVal = m_tempLine;
								m_tempLine = null;
							}
						}
					}			
				}			
			}			
			if (m_tempLine != null) {
				// Parsing ends when the rest starts with the EOR, or when it is empty and no
				// delimiter was just consumed. So "a," yields a and "", while "a" yields only a.
				if (m_tempLine.StartsWith(EOR()) || ((m_tempLine.Length < 1) && !consumedDelimiter)) {
					m_tempLine = null;
				}
			}
			return retVal;
		}


		/// <summary>
		/// Null values and null strings still take a position: a delimiter is written before them
		/// unless they come first.
		/// </summary>
		public override string GetString() {
			string			retVal = "";
			bool				first = true;
			for(int i = Count, j = 0; j < i; j++) {
				Value	val = GetValueAt(j);
				if (val != null) {
					string	s = val.AsString();
					if (s != null) {
						if (!first) {
							retVal += Delimiter();
						} else {
							first = false;
						}
						int indexOfDelim = s.IndexOf(Delimiter());
						string delimiter2 = SecondDelimiter();
						// Only values holding a delimiter are quoted. For example, a, x,y and b"c
						// give a,"x,y","b""c".
						if (indexOfDelim >= 0 || (delimiter2.Length > 0 && s.IndexOf(delimiter2) >= 0)) {
							// Need 2nd Delimiters, doubled where the value holds them...
							retVal += delimiter2 + (delimiter2.Length > 0 ? s.Replace(delimiter2, delimiter2 + delimiter2) : s) + delimiter2;
						} else {
							retVal += s;
						}
					} else {
						if (first) {
							first = false;
						} else {
							retVal += Delimiter();
						}
					}
				} else {
					if (first) {
						first = false;
					} else {
						retVal += Delimiter();
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Adds both delimiters to the base dump, indented one level deeper.
		/// </summary>
		public override string Dump(Indentation indent, string prefix) {
			string retVal = base.Dump(indent, prefix);
			indent.Indent();
				retVal += Dump(indent, m_delimiter, "First Delimiter");
				retVal += Dump(indent, m_2ndDelimiter, "Second Delimiter");
			indent.UnIndent();
			return retVal;
		}
	}
}
