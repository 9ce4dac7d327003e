using System;
using System.IO;

using Common.BaseClasses ;
using Common.Logging.LogDataObjects ;
using Common.Logging.LogFormatters ;
using Common.Logging.Logs ;
using Common.Util ;
using Common.Writers ;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Each entry goes to a file whose path is built from the current date under the root
	/// directory. The file is opened and closed on every write, so the date split is worked out
	/// again each time.
	/// </summary>
	public class HierarchyByDateFileLogWriter : LogWriterBase
	{
        //#################### local data members ####################
        private	String m_rootDirectoryPath                     ;
        private String m_filenameExtension                     ;

        private SplitPathCategory m_category = SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY ;
        /// <summary>
        /// The default of true applies only through the constructors without a verboseMonth
        /// argument.
        /// </summary>
        private bool              m_verboseMonth                                           = true ;

        public HierarchyByDateFileLogWriter ( String rootDirectoryPath,
                                              String filenameExtension,
                                              SplitPathCategory category,
                                              bool verboseMonth )
        {
            SetRootDirectoryPath ( rootDirectoryPath ) ;
            SetFilenameExtension ( filenameExtension ) ;
            SetCategory          ( category )          ;
            SetVerboseMonth      ( verboseMonth )      ;
        }

        /// <summary>
        /// This constructor leaves m_verboseMonth at its default of true.
        /// </summary>
        public HierarchyByDateFileLogWriter ( String rootDirectoryPath,
                                              String filenameExtension,
                                              SplitPathCategory category )
        {
            SetRootDirectoryPath ( rootDirectoryPath ) ;
            SetFilenameExtension ( filenameExtension ) ;
            SetCategory          ( category )          ;
        }

        public HierarchyByDateFileLogWriter ( ILogFormatter parent,
                                              String rootDirectoryPath,
                                              String filenameExtension,
                                              SplitPathCategory category,
                                              bool verboseMonth ) : base ( parent )
        {
            SetRootDirectoryPath ( rootDirectoryPath ) ;
            SetFilenameExtension ( filenameExtension ) ;
            SetCategory          ( category )          ;
            SetVerboseMonth      ( verboseMonth )      ;
        }

        public HierarchyByDateFileLogWriter ( ILogFormatter parent,
                                              String rootDirectoryPath,
                                              String filenameExtension,
                                              SplitPathCategory category ) : base ( parent )
        {
            SetRootDirectoryPath ( rootDirectoryPath ) ;
            SetFilenameExtension ( filenameExtension ) ;
            SetCategory          ( category )          ;
        }

        private void SetRootDirectoryPath ( String rootDirectoryPath )
        {
            Common.Logging.Logs.FallbackLog.Log ( rootDirectoryPath, this, "SetRootDirectoryPath", "No path provided" ) ;
            m_rootDirectoryPath = NewString ( rootDirectoryPath ) ;
        }

        private void SetFilenameExtension ( String filenameExtension )
        {
            m_filenameExtension = NewString ( filenameExtension ) ;
        }

        protected String GetFilenameExtension ()
        {
            return NewString ( m_filenameExtension ) ;
        }

        private void SetCategory ( SplitPathCategory category )
        {
            m_category = category ;
        }

        private void SetVerboseMonth ( bool verboseMonth )
        {
            m_verboseMonth = verboseMonth ;
        }

        public override bool Write ( LogData data )
        {
            bool ret = false ;

            // Don't use a SingleLogFileLogWriter derived class here. We don't want to get the process id, thread id, if the time has been printed, etc.
            String strPathName = DateTimeHelper.GetPathSplitByDate ( m_rootDirectoryPath, m_category, m_verboseMonth ) ;

            Common.Logging.Logs.FallbackLog.Log ( strPathName, this, "Write", "Full path string not available" ) ;
            // A null path makes the call return false without touching any file.
            if ( strPathName != null )
            {
                // create a new file log writer that is not a FileLogWriter derived class since we need to close the 
                // used File object after a write. derived classes want to leave the underlying File object open.
                ILogWriter writer = new FileLogWriter ( strPathName + "." + GetFilenameExtension () ) ;

                // If Open fails there is nothing to close, and false is returned.
                ret = writer.Open () ;

                if ( ret )
                {
                    ret = writer.Write ( data ) ;

                    // A failed write is aborted instead of closed. The result stays false whatever
                    // Abort does.
                    if ( ret )
                        ret = writer.Close () ;
                    else
                        writer.Abort () ;
                }
            }

            return ret ;
        }

        public override bool WriteNL ()
        {
            bool ret = false ;

            // Don't use a SingleLogFileLogWriter derived class here. We don't want to get the process id, thread id, if the time has been printed, etc.
            String strPathName = DateTimeHelper.GetPathSplitByDate ( m_rootDirectoryPath, m_category, m_verboseMonth ) ;

            Common.Logging.Logs.FallbackLog.Log ( strPathName, this, "WriteNL", "Full path string not available" ) ;
            if ( strPathName != null )
            {
                // create a new file log writer that is not a FileLogWriter derived class since we need to close the 
                // used File object after a write. derived classes want to leave the underlying File object open.
                ILogWriter writer = new FileLogWriter ( strPathName + "." + GetFilenameExtension () ) ;

                // Same open, write, close or abort sequence as Write, but for a bare newline.
                ret = writer.Open () ;

                if ( ret )
                {
                    ret = writer.WriteNL () ;

                    if ( ret )
                        ret = writer.Close () ;
                    else
                        writer.Abort () ;
                }
            }

            return ret ;
        }

        public override bool WriteNL ( Severity severity )
        {
            // Severity is ignored. The newline goes to the same date-based file as any other
            // entry.
            return WriteNL () ;
        }
	}
}
