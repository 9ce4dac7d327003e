/*
 * Runs the reader/writer substitution over files. The replace pass reads substituteFilePath and
 * writes substitutedFilePath; the restore pass reads substitutedFilePath back and writes
 * restoreFilePath. Before restoring, the source file is renamed to an unused variant of
 * renamedSourceFilePath. After a fully successful restore, the substituted file can be deleted.
 */
using System;
using System.IO;
using Common.BaseClasses;
using Common.Util;
using Common.Logging;
using Common.Logging.LogWriters;
using Common.Readers;

namespace Common.TextSubstituters
{
	public class FileTextSubstituter : ReaderWriterTextSubstituter
	{
		private string m_substituteFilePath;
		private string m_substitutedFilePath;
		private string m_renamedSourceFilePath;
		
		/// <summary>
		/// Starts as true, but each constructor overwrites it with its argument.
		/// </summary>
		private bool m_deleteTemporaryFilesAfterRestore = true;
		
		public FileTextSubstituter(string substituteFilePath, string substitutedFilePath, string restoreFilePath, ITextSubstituter[] substitutions, string renamedSourceFilePath, bool deleteTemporaryFilesAfterRestore) : 
			base(new ReadTextFileFileReader(substituteFilePath), new FileLogWriter(substitutedFilePath), new ReadTextFileFileReader(substitutedFilePath), new FileLogWriter(restoreFilePath), substitutions)
		{
			Logs.Dbg.Log(EmptyObject(substituteFilePath), this, "Constructor", "No source file provided");
			m_substituteFilePath = NewString(substituteFilePath);
			m_renamedSourceFilePath = NewString(renamedSourceFilePath);
			m_substitutedFilePath = NewString(substitutedFilePath);
			
			m_deleteTemporaryFilesAfterRestore = deleteTemporaryFilesAfterRestore;
		}
		
		public FileTextSubstituter(string substituteFilePath, string substitutedFilePath, string restoreFilePath, ITextSubstitutionCollection substituters, string renamedSourceFilePath, bool deleteTemporaryFilesAfterRestore) : 
			base(new ReadTextFileFileReader(substituteFilePath), new FileLogWriter(substitutedFilePath), new ReadTextFileFileReader(substitutedFilePath), new FileLogWriter(restoreFilePath), substituters)
		{
			Logs.Dbg.Log(EmptyObject(substituteFilePath), this, "Constructor", "No source file provided");
			m_substituteFilePath = NewString(substituteFilePath);
			m_renamedSourceFilePath = NewString(renamedSourceFilePath);
			m_substitutedFilePath = NewString(substitutedFilePath);
			
			m_deleteTemporaryFilesAfterRestore = deleteTemporaryFilesAfterRestore;
		}
		
		public override bool RestoreValues()
		{
			bool retValue = true;
			
			try
			{
				// A missing source file skips the rename without an error. When restoreFilePath
				// equals the source path, the rename moves the source off that path before the
				// restore writes there.
				if (File.Exists(m_substituteFilePath))
				{
					FileHelper.MakeWritable(m_substituteFilePath);
					FileHelper.RenameFile(m_substituteFilePath, FileNameHelper.GetUnusedVersionOfFileName(m_renamedSourceFilePath));
				}
			}
			catch (Exception exc)
			{
				// A failed rename sets the result to false, but the base restore below still runs.
				LoggingHelper.DoublyLogExceptionError(this, "RestoreValues", exc);
				retValue = false;
			}
			
			// Keeps false when either the rename or the base restore failed; for example, a
			// successful rename followed by a failed restore returns false.
			retValue = base.RestoreValues() ? retValue : false;
			
			// The substituted file is deleted only when everything succeeded and deletion was
			// requested.
			if (retValue && m_deleteTemporaryFilesAfterRestore)
			{
				try
				{
					// A failed delete is swallowed and does not change the returned value.
					File.Delete(m_substitutedFilePath);
				}
				catch
				{
				}
			}
			
			
			return retValue;
		}
	}
}
