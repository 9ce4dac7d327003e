/*
 * Routes log entries from the six logs (Lg, Err, Dbg, Wrn, Trc, Data) to an on-screen output
 * control and, when enabled, to one log file per log. Write is the entry point: it filters each
 * entry by its log name against the per-log monitor flags, formats it with a bracketed prefix,
 * hands it to the control that a subclass returns from GetLoggingOutputControl, and then calls the
 * OnLoggingTextWritten hook, plus OnErrorLoggingTextWritten for Err entries. File output is turned
 * on and off through WriteLogsToFiles, which adds or removes the formatters this form keeps in its
 * six formatter fields. ClearLoggedData empties the same output control using the same dispatch on
 * control type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Logging;
using Common.Logging.LogWriters;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Util;

using CommonWin.Initializers;

using CommonWin.Util;

namespace CommonWin.Forms
{
	public class MonitorLogsFormBase 
        : FormBase, IMonitorInterface
	{
        /// <summary>
        /// Each monitor flag starts true, so every known log is shown until a subclass or caller
        /// switches it off; they are read only by LogOutputShouldBeWritten.
        /// </summary>
        private bool                m_monitorDataLog            = true;
        private bool                m_monitorWrnLog             = true;
        private bool                m_monitorDbgLog             = true;
        private bool                m_monitorErrLog             = true;
        private bool                m_monitorLgLog              = true;  //normal log
        private bool                m_monitorTrcLog             = true;

        private bool                m_writeLogsToFiles          = false;
		/// <summary>
		/// The directory is read only when the file formatters are built, so changing it while file
		/// logging is on affects nothing until logging to files is enabled again.
		/// </summary>
		private string              m_logsDirectory             = ApplicationHelper.ExecutablePathOnlyWithTrailingSlash() + "Logs"; //This is default.
		/// <summary>
		/// These fields hold the formatters this form added to each log, so
		/// RemoveLogFileLogFormatters can take off exactly those and no formatters added elsewhere.
		/// </summary>
		private ILogFormatter       m_lgLogFormatter            = null;
		private ILogFormatter       m_errLogFormatter           = null;
		private ILogFormatter       m_wrnLogFormatter           = null;
		private ILogFormatter       m_dbgLogFormatter           = null;
		private ILogFormatter       m_trcLogFormatter           = null;
		private ILogFormatter       m_dataLogFormatter          = null;

        private bool                m_enableLoggingErrorsMessageBox = true;

		public MonitorLogsFormBase() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #region Properties

        /// <summary>
        /// The monitor properties have setters only; there is no way to read the current filter
        /// state through them.
        /// </summary>
        public bool MonitorDataLog
        {
            set { m_monitorDataLog = value; }
        }

        public bool MonitorWrnLog
        {
            set { m_monitorWrnLog = value; }
        }

        public bool MonitorDbgLog
        {
            set { m_monitorDbgLog = value; }
        }

        public bool MonitorErrLog
        {
            set { m_monitorErrLog = value; }
        }

        public bool MonitorLgLog
        {
            set { m_monitorLgLog = value; }
        }

        public bool MonitorTrcLog
        {
            set { m_monitorTrcLog = value; }
        }

        public bool WriteLogsToFiles
        {
            get { return m_writeLogsToFiles; }
            // Goes through the virtual EnableWritingLogsToFiles, so subclasses can change what
            // enabling means, and the stored flag is updated only after the formatters are
            // attached or removed.
            set { EnableWritingLogsToFiles(value); }
        }

        public string LogFilesDirectory
        {
            // Both directions go through NewString rather than keeping the caller's reference.
            get { return NewString(m_logsDirectory); }
            set { m_logsDirectory = NewString(value); }
        }

        public bool EnableLoggingErrorsMessageBox
        {
            get { return m_enableLoggingErrorsMessageBox; }
            set { m_enableLoggingErrorsMessageBox = value; }
        }
        #endregion // Properties

		#region Overrides

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MonitorLogsFormBase
            // 
            this.ClientSize = new System.Drawing.Size(292, 260);
            this.Name = "MonitorLogsFormBase";
            this.Text = "MonitorLogsFormBase";
            this.ResumeLayout(false);

        }

        protected override WinSolutionInitializer GetNewInitializer(bool isInDesignMode)
        {
            // Hands the form itself to the initializer, along with the design-mode flag it
            // received.
            return new DefaultMonitoredWinSolutionInitializer(isInDesignMode, this);
        }

        /// <summary>
        /// Runs for every entry that passes the filter, after the output control has been written,
        /// whether or not that write succeeded.
        /// </summary>
        protected virtual void OnLoggingTextWritten(LogData data)
        {}

        /// <summary>
        /// Subclasses must override this to get any on-screen output; the default reports the
        /// missing override and returns null, which makes both WriteToLoggingOutputControl and
        /// ClearLoggedData do nothing.
        /// </summary>
        protected virtual Control GetLoggingOutputControl()
        {
            Logs.FallbackLog.LogNotImplemented(this, "GetLoggingOutputControl");
            return null; //must return control
        }

        protected virtual void EnableWritingLogsToFiles(bool enableThem)
        {
            if (enableThem)
                SetLogFileLogFormatters();
            else
                RemoveLogFileLogFormatters();

            m_writeLogsToFiles = enableThem;
        }

        protected void SetLogFileLogFormatters()
        {
            // Removing first means that calling this twice, or enabling file logging while it is
            // already on, replaces this form's formatters instead of adding a second set that
            // would write each entry twice.
            RemoveLogFileLogFormatters();

            m_lgLogFormatter = GetLgLogFileFormatter();
            Logs.Lg.AddFormatter(m_lgLogFormatter);
            m_errLogFormatter = GetErrLogFileFormatter();
            Logs.Err.AddFormatter(m_errLogFormatter);
            m_dbgLogFormatter = GetDbgLogFileFormatter();
            Logs.Dbg.AddFormatter(m_dbgLogFormatter);
            m_wrnLogFormatter = GetWrnLogFileFormatter();
            Logs.Wrn.AddFormatter(m_wrnLogFormatter);
            m_trcLogFormatter = GetTrcLogFileFormatter();
            Logs.Trc.AddFormatter(m_trcLogFormatter);
            m_dataLogFormatter = GetDataLogFileFormatter();
            Logs.Data.AddFormatter(m_dataLogFormatter);

        }

        protected void RemoveLogFileLogFormatters()
        {
            // Each field is cleared after removal, so a second call, or a call before any
            // formatter was set, finds nulls and does nothing.
            if(m_lgLogFormatter != null)
            {
                Logs.Lg.RemoveFormatter(m_lgLogFormatter);
                m_lgLogFormatter = null;
            }
            if(m_errLogFormatter != null)
            {
                Logs.Err.RemoveFormatter(m_errLogFormatter);
                m_errLogFormatter = null;
            }
            if(m_dbgLogFormatter != null)
            {
                Logs.Dbg.RemoveFormatter(m_dbgLogFormatter);
                m_dbgLogFormatter = null;
            }
            if(m_wrnLogFormatter != null)
            {
                Logs.Wrn.RemoveFormatter(m_wrnLogFormatter);
                m_wrnLogFormatter = null;
            }
            if(m_trcLogFormatter != null)
            {
                Logs.Trc.RemoveFormatter(m_trcLogFormatter);
                m_trcLogFormatter = null;
            }
            if(m_dataLogFormatter != null)
            {
                Logs.Data.RemoveFormatter(m_dataLogFormatter);
                m_dataLogFormatter = null;
            }
        }

		/// <summary>
		/// Calls ResetOutputs on all six logs.
		/// </summary>
		protected virtual void ResetLogs()
        {
            Logs.Lg.ResetOutputs();
            Logs.Err.ResetOutputs();
            Logs.Dbg.ResetOutputs();
            Logs.Wrn.ResetOutputs();
            Logs.Trc.ResetOutputs();
            Logs.Data.ResetOutputs();
        }

        public virtual void ClearLoggedData()
        {
            // Mirrors the dispatch in WriteToLoggingOutputControl: list and combo items are
            // removed, text boxes are emptied, and nested monitors are asked to clear themselves.
            Control c = GetLoggingOutputControl();
            if (c != null)
            {
                if (c is ListBox)
                {
                    ListBox o = (ListBox)c;
                    o.Items.Clear();                
                }
                else if (c is ComboBox)
                {
                    ComboBox o = (ComboBox)c;
                    o.Items.Clear();                
                }
                else if (c is TextBox)
                {
                    TextBox o = (TextBox)c;
                    o.Text = "";                
                }
                else if (c is IMonitorInterface)
                {
                    IMonitorInterface o = (IMonitorInterface)c;
                    o.ClearLoggedData();
                }
                else
                {
                    Logs.FallbackLog.Log(this, "ClearMonitoredLogOutput", "Unknown logging output control type: " + HelperClassBase.ShortClassName(c));
                }
            }
        }

		protected virtual ILogFormatter GetLgLogFileFormatter()
        {
            // With the default directory the file ends up as the executable's folder plus
            // "Logs\Normal.Log"; the other five getters differ only in the file name.
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Normal.Log"));
        }

        protected virtual ILogFormatter GetErrLogFileFormatter()
        {
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Error.Log"));
        }

        protected virtual ILogFormatter GetDbgLogFileFormatter()
        {
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Debug.Log"));
        }

        protected virtual ILogFormatter GetWrnLogFileFormatter()
        {
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Warnings.Log"));
        }

        protected virtual ILogFormatter GetTrcLogFileFormatter()
        {
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Trace.Log"));
        }

        protected virtual ILogFormatter GetDataLogFileFormatter()
        {
            return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(m_logsDirectory + @"\Data.Log"));
        }

        public virtual void Write(LogData data)
        {
            // Each stage has its own try/catch so a failing filter, control write or hook is
            // reported to the fallback log without stopping the stages after it; the outer catch
            // covers anything else.
            try
            {
                if (data != null)
                {
                    bool ok = false;
                    try
                    {
                        // If the filter throws, ok stays false and the entry is dropped.
                        ok = LogOutputShouldBeWritten(data);
                    }
                    catch (Exception e)
                    {
                        Logs.FallbackLog.LogExceptionError(this, "Write (LogOutputShouldBeWritten)", e);
                    }
                    if (ok)
                    {
                        //Write the text to the control.
                        try
                        {
                            WriteToLoggingOutputControl(data);
                        }
                        catch (Exception e)
                        {
                            Logs.FallbackLog.LogExceptionError(this, "Write (WriteToLoggingOutputControl)", e);
                        }

                        //Let the subclasses know, too.
                        try
                        {
                            OnLoggingTextWritten(data);
                        }
                        catch (Exception e)
                        {
                            Logs.FallbackLog.LogExceptionError(this, "Write (OnLoggingTextWritten)", e);
                        }

                        //Let the subclasses know, too.
                        if (data.LogName != null && data.LogName == Logs.Err.NAME)
                        {
                            try
                            {
                                OnErrorLoggingTextWritten(data);
                            }
                            catch (Exception e)
                            {
                                Logs.FallbackLog.LogExceptionError(this, "Write (OnErrorLoggingTextWritten)", e);
                            }
                        }
                    }
                }
                else
                {
                    Logs.FallbackLog.Log(this, "Write", "No data provided");
                }
            }
            catch (Exception e)
            {
                Logs.FallbackLog.LogExceptionError(this, "Write (Overall)", e);
            }
        }

        protected virtual string GetFormattedLoggingOutputMessage(LogData data)
        {
            string text = null;
            
            if (data != null)
            {
                // Text is null when data or its formatter message is null, which tells
                // WriteToLoggingOutputControl to skip the entry.
                string name = data.LogName;
                if (data.MessageFromFormatter != null)
                {
                    // For example, a Wrn entry whose formatter message is "Disk low\r\n" becomes
                    // "[Warning] Disk low"; an Lg entry keeps its text unchanged.
                    text = data.MessageFromFormatter.TrimEnd();
                    if      (name.CompareTo(Logs.Data.NAME) == 0)
                    {
                        text = "[Data] "    + text;
                    }
                    else if (name.CompareTo(Logs.Dbg.NAME) == 0)
                    {
                        text = "[Debug] "   + text;
                    }
                    else if (name.CompareTo(Logs.Wrn.NAME) == 0)
                    {
                        text = "[Warning] " + text;
                    }
                    else if (name.CompareTo(Logs.Err.NAME) == 0)
                    {
                        text = "[Error] "   + text;
                    }
                    else if (name.CompareTo(Logs.Lg.NAME)  == 0)
                    {
                    }
                    else if (name.CompareTo(Logs.Trc.NAME) == 0)
                    {
                        text = "[Trace] "   + text;
                    }
                    else
                    {
                        // An unknown log name is reported but its text is still returned, without
                        // a prefix.
                        Logs.FallbackLog.Log(this, "GetFormattedLoggingOutputMessage", "Unknown log name: '" + name + "'");
                    }
                }
            }
            return text;
        }

        protected virtual bool LogOutputShouldBeWritten(LogData data)
        {
            //Assume no.
            bool ok = false;

            if (data != null)
            {
                string name = data.LogName;
                // Write depends on this check, because GetFormattedLoggingOutputMessage compares
                // the name without testing it for null.
                if (name != null)
                {
                    if      (name.CompareTo(Logs.Data.NAME) == 0)
                    {
                        ok = m_monitorDataLog;
                    }
                    else if (name.CompareTo(Logs.Dbg.NAME) == 0)
                    {
                        ok = m_monitorDbgLog;
                    }
                    else if (name.CompareTo(Logs.Wrn.NAME) == 0)
                    {
                        ok = m_monitorWrnLog;
                    }
                    else if (name.CompareTo(Logs.Err.NAME) == 0)
                    {
                        ok = m_monitorErrLog;
                    }
                    else if (name.CompareTo(Logs.Lg.NAME)  == 0)
                    {
                        ok = m_monitorLgLog;
                    }
                    else if (name.CompareTo(Logs.Trc.NAME) == 0)
                    {
                        ok = m_monitorTrcLog;
                    }
                    else
                    {
                        Logs.FallbackLog.Log(this, "LogOutputShouldBeWritten", "Unknown log name: '" + name + "'");
                    }
                }
                else
                {
                    Logs.FallbackLog.Log(this, "LogOutputShouldBeWritten", "No source found in the data object");
                }
            }
            else
            {
                Logs.FallbackLog.Log(this, "LogOutputShouldBeWritten", "No data provided");
            }
            return ok;
        }

        protected virtual void WriteToLoggingOutputControl(LogData data)
        {
            //Get the text to display.
            string text = GetFormattedLoggingOutputMessage(data);
            
            //Formatter may nix it.
            if (text != null)
            {
                //Get control to write them to.
                Control c = GetLoggingOutputControl();
                if (c != null)
                {
                    if (c is ListBox)
                    {
                        ListBox o = (ListBox)c;
                        // List and combo boxes get one item per line, so a multi-line message such
                        // as an exception trace becomes several entries.
                        string[] lines = StringHelper.LinesFromStringWithTrimmedEnds(text);
                        if (lines != null)
                            foreach (string line in lines)
                                o.Items.Add(line);
                    }
                    else if (c is ComboBox)
                    {
                        ComboBox o = (ComboBox)c;
                        string[] lines = StringHelper.LinesFromStringWithTrimmedEnds(text);
                        if (lines != null)
                            foreach (string line in lines)
                                o.Items.Add(line);
                    }
                    else if (c is TextBox)
                    {
                        TextBox o = (TextBox)c;
                        // Text boxes get the whole message as one block, with trailing whitespace
                        // replaced by a single newline.
                        o.Text += text.TrimEnd() + Environment.NewLine;
                    }
                    else if (c is IMonitorInterface)
                    {
                        IMonitorInterface o = (IMonitorInterface)c;
                        // Nested monitors receive the raw LogData instead of the formatted text,
                        // so they apply their own filtering and prefixes.
                        o.Write(data);
                    }
                    else
                    {
                        Logs.FallbackLog.Log(this, "WriteToLoggingOutputControl", "Unknown logging output control type: " + HelperClassBase.ShortClassName(c));
                    }
                    // Runs after every write to a non-null control, whatever its type.
                    ProcessHelper.Sleep(1);
                }
            }
        }

		protected virtual void OnErrorLoggingTextWritten(LogData data)
		{
			if (EnableLoggingErrorsMessageBox)
			{
				try
				{
					// Shows the entry's original message rather than the prefixed, formatted text,
					// under a title built from the product name plus " - Error".
					MessageBox.Show(data.OriginalMessage, ApplicationHelper.ProductName() + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				catch (Exception e)
				{
					// A failure to show the box is sent to the Dbg log, not to the fallback log
					// used elsewhere in this class.
					Logs.Dbg.LogExceptionError(this, "OnErrorLoggingTextWritten", e);
				}
			}
		}
		#endregion // Overrides
	}
}
