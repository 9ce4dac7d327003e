// STUB: stands in for TCPIPLogWindowServer.exe, the log-window server program that
// Common.Logging.LogWriters.TCPIPClientLogWriter starts and sends to (it is not in the tree).
// It listens on this machine on the port TCPIP_LOG_OUTPUT_PORT (environment, default 13000), and appends
// each message it receives as a line to the file TCPIP_LOG_OUTPUT_FILE (environment; default: the console).
// When TCPIP_LOG_IDLE_EXIT_SECONDS is set it ends after that many seconds without a connection;
// when the port is taken (a server already runs) it ends at once.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TCPIPLogWindowServer
{
	public class Program
	{
		public static int Main(string[] args)
		{
			int port = int.Parse(Environment.GetEnvironmentVariable("TCPIP_LOG_OUTPUT_PORT") ?? "13000");
			string file = Environment.GetEnvironmentVariable("TCPIP_LOG_OUTPUT_FILE");
			string idle = Environment.GetEnvironmentVariable("TCPIP_LOG_IDLE_EXIT_SECONDS");
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			try
			{
				listener.Start();
			}
			catch (SocketException)
			{
				return 1;
			}
			DateTime last = DateTime.Now;
			while (idle == null || (DateTime.Now - last).TotalSeconds < double.Parse(idle))
			{
				if (!listener.Pending())
				{
					Thread.Sleep(50);
					continue;
				}
				using (TcpClient client = listener.AcceptTcpClient())
				using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
				{
					string text = reader.ReadToEnd();
					if (text.Length > 0 && file != null)
						File.AppendAllText(file, text + Environment.NewLine);
					else if (text.Length > 0)
						Console.WriteLine(text);
				}
				last = DateTime.Now;
			}
			listener.Stop();
			return 0;
		}
	}
}
