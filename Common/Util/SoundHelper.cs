/*
 * Declares the Windows MessageBeep and Beep functions for calling from managed code, plus a
 * shortcut for the default message beep.
 */
using System.Runtime.InteropServices;
using Common.Logging.Logs;
namespace Common.Util
{
	/// <summary>
	/// Summary description for SoundHelper.
	/// </summary>
	public class SoundHelper
	{
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error read the Windows error code after
		/// MessageBeep returns false.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern bool MessageBeep(MessageBeepType type);

		[DllImport("kernel32.dll")]
		public static extern bool Beep(uint dwFrequency, uint dwDuration);
		
		//------------------------------------------------------------------

		// Methods
		// -------

		static public bool MessageBeep()
		{
			// Plays the sound given by MessageBeepType.Default and returns whether the call
			// succeeded.
			return MessageBeep(MessageBeepType.Default);
		} 
	}
}
