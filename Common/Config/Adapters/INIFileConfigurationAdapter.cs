using Common.Util;
using Common.Logging.Logs;
using Common.BaseClasses;
using Common.Logging.LogWriters;
using Common.Readers;
using Common.Writers;

namespace Common.Config.Adapters
{
	/// <summary>
	/// Configuration adapter that reads and writes an INI file.
	/// </summary>
	public class INIFileConfigurationAdapter : INIConfigurationAdapter
	{
		//
		// Members

		private string m_filePath ;

		//
		// Constructor(s)

		public INIFileConfigurationAdapter(string filePath) : base( new FileReaderBase(filePath), new FileLogWriter(filePath) )
		{
			// The base already has a reader and writer on this path; it is kept here for
			// GetFilePath.
			SetFilePath(filePath) ;
		}

		//
		// Accessor(s)

		protected void SetFilePath(string filePath)
		{
			Dbg.Log(filePath, this, "SetFilePath", "No file/path provided") ;

			m_filePath = NewString(filePath) ;

			Trc.Log(false, this, "SetFilePath", "'" + filePath + "' set as the file/path for a " + ShortClassName() + " configuration adapter") ;
		}

		protected string GetFilePath()
		{
			return NewString(m_filePath) ;
		}

		//
		// INIConfigurationAdapter methods

		/// <summary>
		/// The windows ini support expects there to be a blank space before each section
		/// </summary>
		/// <returns></returns>
		protected override string SubKeyPrefix()
		{
			return " " ;
		}

		//
		// INIFileConfigurationAdapter methods

		/// <summary>
		/// Duplicate current file to a new location
		/// </summary>
		/// <param name="filePath">File to write to</param>
		/// <returns>True if wrote right</returns>
		public bool WriteTo(string filePath)
		{
			bool rc = false ;

			Dbg.Log(filePath, this, "WriteTo", "No file/path provided") ;

			if (filePath != null)
			{
				//
				// Reset the attributes in case it exists already as read-only
				FileHelper.SetAttributes(filePath, System.IO.FileAttributes.Normal) ;

				// Saved so that later writes go back to the original file once the copy is done.
				IStringWriter oldOutput = GetOutput() ;

				FileLogWriter flw = new FileLogWriter(filePath) ;
				SetOutput(flw) ;

				// The current values in memory are written out, not the bytes of the original
				// file.
				WriteAllValues() ;

				// The result of WriteAllValues is not checked, so any non-null path reports true.
				rc = true ;

				// If WriteAllValues throws, this is skipped and output stays pointed at the new
				// file.
				SetOutput(oldOutput) ;
			}
			return rc ;
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string rc = base.Dump( indenter, prefix ) ;

			indenter.Indent() ;
			indenter.UnIndent() ;

			return rc ;
		}	
	}
}
