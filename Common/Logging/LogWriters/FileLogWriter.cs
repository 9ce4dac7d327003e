/*
 * Log writer that appends each message plus a newline to a file given as a directory and a file
 * name. The stream base class opens the file on demand through CreateStream, writes, and closes it
 * again, so the file is never left open between writes. A path supplied as a single string is
 * split at its last backslash or, failing that, at the platform's directory separator.
 */
using System;
using System.IO;

using Common.Util;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Summary description for FileLogWriter.
	/// </summary>
	public class FileLogWriter : StreamLogWriter
	{
		#region Fields
		/// <summary>
		/// m_path is stored without a trailing backslash; Path.Combine adds the separator when the
		/// full path is built.
		/// </summary>
		string m_path	= null;
		string m_fileName = null;
		#endregion

		#region Constructors
		//-----------------------------------------------------
		public FileLogWriter(string path, string fileName)
		{
			SetFilePathAndName(path, fileName);
		}

		//-----------------------------------------------------
		public FileLogWriter(string filePath)
		{
			SetFilePath(filePath);
		}

		//-----------------------------------------------------
		public FileLogWriter(ILogFormatter parent, string path, string fileName) : base(parent)
		{
			SetFilePathAndName(path, fileName);
		}
		#endregion

		#region Gets/Sets
		//-----------------------------------------------------
		protected void SetFilePath(string filePath)
		{
			// Default
			string path = ".";
			// filePath must not be null, since IndexOf is called on it directly. With no separator
			// the file goes in the current directory: "Debug.Log" gives path "." and file
			// "Debug.Log".
			string file = filePath;

			// Now check to see if this contains the drive, '.\', or the path stuff
			if  (filePath.IndexOf("\\") >= 0) 
			{
				// See if we can pull out the path using the directory slashes
				path = StringHelper.SubStringBeforeLastInstanceOf(filePath, "\\");
				// "C:\logs\app.log" splits into path "C:\logs" and file "app.log".
				file = StringHelper.SubStringAfterLastInstanceOf (filePath, "\\");
			}
			else if (filePath.IndexOf(Path.DirectorySeparatorChar) >= 0) // the platform's own separator (Mono)
			{
				// The platform separator is tried only when no backslash is present:
				// "/var/log/app.log" gives "/var/log" and "app.log".
				path = Path.GetDirectoryName(filePath);
				file = Path.GetFileName(filePath);
			}

			SetFilePathAndName(path, file);
		}

		//-----------------------------------------------------
		protected void SetFilePathAndName(string path, string fileName)
		{
			// A trailing backslash is dropped, so "C:\logs\" and "C:\logs" are stored the same
			// way.
			if (StringHelper.EndingMatches(path, "\\"))
			{
				path = StringHelper.SubStringBeforeLastInstanceOf(path, "\\");
			}
			m_path			= NewString(path);
			m_fileName		= NewString(fileName);
		}
		#endregion

		#region Write Functions
		//-----------------------------------------------------
		public override bool Write(string msg)
		{
			// Every message gets one newline appended before the base class opens, writes, flushes
			// and closes the stream.
			return base.Write(msg + Common.BaseClasses.BaseClass.NL);
		}

		//-----------------------------------------------------
		public override void ResetOutput()
		{
			// Any open stream is closed before the file is deleted; the next write then starts a
			// fresh file, because Append mode creates a missing file.
			if (Opened())
			{
				Close();
			}
			string filePath = GetFilePath();
			if (System.IO.File.Exists(filePath))
			{
				FileHelper.DeleteFile(filePath);
			}
		}
		#endregion

		#region Privates
		//-----------------------------------------------------
		protected string GetFilePath()
		{
			return Path.Combine(m_path, m_fileName);
		}

		//-----------------------------------------------------
		protected string GetPath()
		{
			return NewString(m_path);
		}
		#endregion

		#region Abstract Overrides
		//-----------------------------------------------------
		protected override bool CreateStream()
		{
			bool ret = false;

			// Clearing the stream first disposes any previous one, so a failed open leaves no
			// stream behind.
			SetStream(null);

			if (!EmptyString(m_path)) 
			{
				if (!EmptyString(m_fileName))
				{
					// ret is set before the attempt and cleared again if any step throws; the
					// exception message goes to the fallback log.
					ret = true;
					try
					{
						// Start with building the appropriate strings
						string filePath = GetFilePath();
						// Now insure path exists
						FileHelper.InsureFullPathExists(GetPath());
						// Set file attributes to normal
						FileHelper.SetAttributes(filePath, FileAttributes.Normal);
						// Finally open the file
						FileStream stream = new FileStream(filePath, FileMode.Append, FileAccess.Write);

						SetStream(stream);
					}
					catch(Exception e)
					{
						FallbackLog.Log(this, "CreateStream", e.Message);
						SetStream(null);
						ret = false;
					}
				}
				else
				{
					FallbackLog.Log(this, "CreateStream", "No filename available");
				}
			}
			else
			{
				FallbackLog.Log(this, "CreateStream", "No path available");
			}

			return ret;
		}

		//-----------------------------------------------------
		public override bool WriteNL()
		{
			// Write appends its own newline, so WriteNL produces two: NL becomes NL + NL.
			return Write(Common.BaseClasses.BaseClass.NL);
		}

		//-----------------------------------------------------
		public override bool WriteNL(Common.Logging.Logs.Severity severity)
		{
			// The severity is ignored; every severity gets the same newline output.
			return WriteNL();
		}
		#endregion
	}
}
