/*
 * Sends each formatted log message as ASCII bytes over a new TCP connection to a configured
 * address and port. Before the first send it launches the receiving server executable. The flag
 * that records the launch is static, so all instances share it and the server is started once per
 * process. Write reports any failure to the fallback log instead of throwing, and it returns true
 * either way.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using Common.BaseClasses;
using Common.Definitions;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Logging.LogWriters
{
	public class TCPIPClientLogWriter : LogWriterBase
	{
		#region Data Members

		static bool					m_serverCreated = false;

		#endregion

		#region Constructors

		public TCPIPClientLogWriter()
		{
		}

		public TCPIPClientLogWriter(ILogFormatter parent) : base(parent)
		{
		}

		#endregion

		#region Overridden Methods

		public override bool Write(LogData data)
		{
			bool				success = true;

			try
			{
				if (!m_serverCreated)
				{
					ProcessHelper.ExecuteProcess(LoggingDefinitions.TCPIP_LOG_OUTPUT_SERVER_EXE_LOCATION, null);
					// The flag is set only after ExecuteProcess returns. If the launch throws, the
					// next Write tries the launch again.
					m_serverCreated = true;
				}

				// A connection is opened and closed for every message. No delimiter is added, so
				// the receiver gets only the message bytes.
				TcpClient				tcpipClient = new TcpClient(LoggingDefinitions.TCPIP_LOG_IP_ADDRESS, LoggingDefinitions.TCPIP_LOG_OUTPUT_PORT);

				Byte[]					dataBuffer = Encoding.ASCII.GetBytes(data.MessageFromFormatter);

				NetworkStream			netStream = tcpipClient.GetStream();
				netStream.Write(dataBuffer, 0, dataBuffer.Length);

				tcpipClient.Close();
			}
			catch (Exception e)
			{
				FallbackLog.LogExceptionError(this, "Write", e);
			}

			return success;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string				rc = base.Dump(indenter, prefix);

			indenter.Indent();

			rc += LoggingHelper.Dump(indenter, m_serverCreated, "Server Created");			

			indenter.UnIndent();

			return rc;
		}

		#endregion
	}
}
