/*
 * Moves text through two reader/writer pairs: one pair feeds ReplaceValues and the other feeds
 * RestoreValues. Each pass opens its reader and then its writer, reads lines until Read returns
 * null, and joins them with NL. It then runs the base string overload, writes the result and
 * closes both ends. A false from any open, from the write or from a close makes the pass return
 * false.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging;
using Common.Readers;
using Common.Writers;

namespace Common.TextSubstituters
{
	public class ReaderWriterTextSubstituter : TextSubstituterBase
	{
		/// <summary>
		/// The substitution reader and writer serve ReplaceValues, and the restore pair serves
		/// RestoreValues. A null field keeps its pass from reading or writing anything.
		/// </summary>
		private IStringReader m_substitutionReader;
		private IStringReader m_restoreReader;
		private IStringWriter m_substitutionWriter;
		private IStringWriter m_restoreWriter;
		
		public ReaderWriterTextSubstituter(IStringReader substitutionReader, IStringWriter substitutionWriter, IStringReader restoreReader, IStringWriter restoreWriter, ITextSubstituter[] substitutions)
			: base(substitutions)
		{
			Logs.Dbg.Log(substitutionReader, this, "Constructor", "No substitution reader provided");
			m_substitutionReader = substitutionReader;
			Logs.Dbg.Log(substitutionWriter, this, "Constructor", "No substitution writer provided");
			m_substitutionWriter = substitutionWriter;
			
			Logs.Dbg.Log(restoreReader, this, "Constructor", "No restore reader provided");
			m_restoreReader = restoreReader;
			Logs.Dbg.Log(restoreWriter, this, "Constructor", "No restore writer provided");
			m_restoreWriter = restoreWriter;
		}
		
		public ReaderWriterTextSubstituter(IStringReader substitutionReader, IStringWriter substitutionWriter, IStringReader restoreReader, IStringWriter restoreWriter, ITextSubstitutionCollection substituters) : 
			base(substituters)
		{
			Logs.Dbg.Log(substitutionReader, this, "Constructor", "No substitution reader provided");
			m_substitutionReader = substitutionReader;
			Logs.Dbg.Log(substitutionWriter, this, "Constructor", "No substitution writer provided");
			m_substitutionWriter = substitutionWriter;
			
			Logs.Dbg.Log(restoreReader, this, "Constructor", "No restore reader provided");
			m_restoreReader = restoreReader;
			Logs.Dbg.Log(restoreWriter, this, "Constructor", "No restore writer provided");
			m_restoreWriter = restoreWriter;
		}
		
		public virtual bool ReplaceValues()
		{
			bool retValue = false;
		
			Logs.Dbg.Log(m_substitutionReader, this, "ReplaceValues", "No reader found");
			// With no reader, the pass returns false without touching the writer.
			if (m_substitutionReader != null)
			{
				retValue = m_substitutionReader.Open();
				if (retValue)
				{
					Logs.Dbg.Log(m_substitutionWriter, this, "ReplaceValues", "No writer found");
					if (m_substitutionWriter != null)
					{
						retValue = m_substitutionWriter.Open();
						if (retValue)
						{
							bool documentRead = false;
									
							// pull in the document
							string sourceDocument = null;
							do
							{
								string readValue = m_substitutionReader.Read();
								if (readValue != null)
								{
									// The first line gets no separator. Lines "a" and "b" build
									// "a" + NL + "b". A reader whose first Read returns null
									// leaves sourceDocument null when it is handed to
									// ReplaceValues(string).
									sourceDocument += ((sourceDocument != null) ? NL : "") + readValue;
								}
								else
								{
									documentRead = true;
								}
							}
							while (!documentRead);
									
							// modify the document
							sourceDocument = ReplaceValues(sourceDocument);

							// put the new document
							retValue = m_substitutionWriter.Write(sourceDocument);
							if (retValue)
							{
								// The reader is closed in both branches, but its result counts
								// only when the write succeeded, so a successful close cannot hide
								// a failed write.
								retValue = m_substitutionReader.Close();
							}
							else
							{
								m_substitutionReader.Close();
							}
									
							if (retValue)
							{
								// The writer also always closes, and its result counts only when
								// everything before it succeeded.
								retValue = m_substitutionWriter.Close();
							}
							else
							{
								m_substitutionWriter.Close();
							}
						}
					}
				}
			}
			
			return retValue;
		}
		
		public virtual bool RestoreValues()
		{
			bool retValue = false;
		
			Logs.Dbg.Log(m_restoreReader, this, "RestoreValues", "No reader found");
			if (m_restoreReader != null)
			{
				// Mirror of ReplaceValues, using the restore reader and writer and the base
				// RestoreValues(string).
				retValue = m_restoreReader.Open();
				if (retValue)
				{
					Logs.Dbg.Log(m_restoreWriter, this, "RestoreValues", "No writer found");
					if (m_restoreWriter != null)
					{
						retValue = m_restoreWriter.Open();
						if (retValue)
						{
							bool documentRead = false;
									
							// pull in the document
							string sourceDocument = null;
							do
							{
								string readValue = m_restoreReader.Read();
								if (readValue != null)
								{
									// Lines are joined the same way as in ReplaceValues, with NL
									// only between lines.
									sourceDocument += ((sourceDocument != null) ? NL : "") + readValue;
								}
								else
								{
									documentRead = true;
								}
							}
							while (!documentRead);
									
							// modify the document
							sourceDocument = RestoreValues(sourceDocument);
									
							// put the new document
							m_restoreWriter.ResetOutput();
							// Unlike ReplaceValues, this pass calls ResetOutput on its writer just
							// before the write.
							retValue = m_restoreWriter.Write(sourceDocument);
							if (retValue)
							{
								// As in ReplaceValues, both ends are closed in either branch, and
								// each close result counts only when every earlier step succeeded.
								retValue = m_restoreReader.Close();
							}
							else
							{
								m_restoreReader.Close();
							}
									
							if (retValue)
							{
								retValue = m_restoreWriter.Close();
							}
							else
							{
								m_restoreWriter.Close();
							}
						}
					}
				}
			}
			
			return retValue;
		}
	}
}
