#region Imports

using System;
using System.Diagnostics;
using System.Reflection;

using Common.Logging;

#endregion

namespace Common.Util
{
    #region StackTraceHelper Class

    /// <summary>
    /// Helper class for parsing an Exception's StackTrace into StackFrame objects
    /// </summary>
    public class StackTraceHelper : HelperClassBase
    {
        #region Public static functions

        /// <summary>
        /// Gets an Exception's StackTrace
        /// </summary>
        /// <param name="ex">Exception to get StackTrace from</param>
        /// <returns>Null if ex is null, StackTrace from exception is not, and other such variations on these themes</returns>
        public static StackTrace GetStackTraceFrom(Exception ex)
        {
            StackTrace trace = null;

            if (ex != null)
            {
                // true asks for file and line details, which appear only where debug symbols are
                // available.
                trace = new StackTrace(ex, true);
            }
            else
            {
                Logs.Dbg.Log("ExceptionHelper", "GetStackTraceFrom", "No exception provided");
            }
            
            return trace;
        }
        
        /// <summary>
        /// Gets a StackFrame array from a StackTrace
        /// </summary>
        /// <param name="stackTrace">StackTrace to get StackFrame array from</param>
        /// <returns>Null if stackTrace is null, StackFrame array from stack trace if it's not, and other such variations on these themes</returns>
        public static StackFrame[] GetStackFramesFrom(StackTrace stackTrace)
        {
            StackFrame[] frames = null;
            
            if (stackTrace != null)
            {
                int frameCount = stackTrace.FrameCount;

                for (int i = 0; i < frameCount; i++)
                {
                    // Frame 0 is where the exception was thrown, or the most recent call for a
                    // live trace, and this order is kept.
                    StackFrame frame = stackTrace.GetFrame(i);

                    // Null frames are skipped, so array positions can differ from trace indexes.
                    if (frame != null)
                    {
                        frames = (StackFrame[])ArrayHelper.Append(frames, frame, typeof(StackFrame));
                    }
                    else
                    {
                        Logs.Dbg.Log("ExceptionHelper", "GetStackFramesFrom", "No stack frame at " + i);
                    }
                }
            }
            else
            {
                Logs.Dbg.Log("ExceptionHelper", "GetStackFramesFrom", "No stack trace provided");
            }

            // Null, not an empty array, when there are no frames, e.g. for an exception that was
            // never thrown.
            return frames;
        }

        /// <summary>
        /// Gets a StackTraceLine array from an Exception
        /// </summary>
        /// <param name="ex">Exception to get StackTraceLine array from</param>
        /// <returns>Null if ex is null, StackTraceLine array from exception if it's not, and other such variations on these themes</returns>
        public static StackTraceLine[] GetStackTraceLinesFrom(Exception ex)
        {
            StackTraceLine[] lines = null;
            
            // A null exception is already logged by GetStackTraceFrom, so nothing more is logged
            // here.
            StackTrace trace = GetStackTraceFrom(ex);
            
            if (trace != null)
            {
                lines = GetStackTraceLinesFrom(trace);
            }
            
            return lines;
        }

        /// <summary>
        /// Gets a StackTraceLine array from a StackTrace
        /// </summary>
        /// <param name="stackTrace">StackTrace to get StackTraceLine array from</param>
        /// <returns>Null if stackTrace is null, StackTraceLine array from stack trace if it's not, and other such variations on these themes</returns>
        public static StackTraceLine[] GetStackTraceLinesFrom(StackTrace stackTrace)
        {
            StackTraceLine[] lines = null;
            
            if (stackTrace != null)
            {
                int frameCount = stackTrace.FrameCount;

                for (int i = 0; i < frameCount; i++)
                {
                    StackFrame frame = stackTrace.GetFrame(i);

                    if (frame != null)
                    {
                        StackTraceLine newLine = new StackTraceLine(frame);
						lines = (StackTraceLine[])ArrayHelper.Append(lines, newLine, typeof(StackTraceLine));
                    }
                    else
                    {
                        Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLinesFrom", "No stack frame at " + i);
                    }
                }
            }
            else
            {
                Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLinesFrom", "No stack trace provided");
            }
            
            return lines;
        }

		/// <summary>
		/// Gets a MethodInfo object from a StackTrace by name of method
		/// </summary>
		/// <param name="stackTrace">StackTrace to get MethodInfo object from</param>
		/// <param name="methodName">Name of method to fine in stack trace and get MethodInfo object of</param>
		/// <returns>Null if stackTrace is null, no methodName is specifed, or stackTrace doesn't contain methodName, MethodInfo object of specified method otherwise</returns>
		public static MethodBase GetMethodFromStackTraceNamed(StackTrace stackTrace, string methodName)
		{
			MethodBase mi = null;

			if (stackTrace != null)
			{
				if (!EmptyObject(methodName))
				{
					// The search starts at frame 0, so with recursion the most recent call of that
					// name is the one returned.
					StackTraceLine traceLine = GetStackTraceLineFromStackTraceNamed(stackTrace, methodName);
					if (traceLine != null)
					{
						mi = traceLine.Method;
					}
				}
				else
				{
					Logs.Dbg.Log("ExceptionHelper", "GetMethodFromStackTraceNamed", "No method name provided");
				}
			}
			else
			{
				Logs.Dbg.Log("ExceptionHelper", "GetMethodFromStackTraceNamed", "No stack trace provided");
			}

			return mi;
		}

		/// <summary>
		/// Gets a MethodInfo object from a StackTrace which came from a method just BEFORE the method name provided
		/// </summary>
		/// <param name="stackTrace">StackTrace to get MethodInfo object from</param>
		/// <param name="methodName">Name of method to fine in stack trace and get MethodInfo object of MethoD before</param>
		/// <returns>Null if stackTrace is null, no methodName is specifed, or stackTrace doesn't contain methodName, MethodInfo object of method before specified method otherwise</returns>
		public static MethodBase GetMethodFromStackTraceBeforeMethodNamed(StackTrace stackTrace, string methodName)
		{
			MethodBase mi = null;

			if (stackTrace != null)
			{
				if (!EmptyObject(methodName))
				{
					StackTraceLine traceLine = GetStackTraceLineFromStackTraceBeforeMethodNamed(stackTrace, methodName);
					if (traceLine != null)
					{
						mi = traceLine.Method;
					}
				}
				else
				{
					Logs.Dbg.Log("ExceptionHelper", "GetMethodFromStackTraceBeforeMethodNamed", "No method name provided");
				}
			}
			else
			{
				Logs.Dbg.Log("ExceptionHelper", "GetMethodFromStackTraceBeforeMethodNamed", "No stack trace provided");
			}

			return mi;
		}

		/// <summary>
		/// Gets a StackTraceLine containing a given Method name, or otherwise returns null
		/// </summary>
		/// <param name="stackTrace">StackTrace to search StackTraceLines for</param>
		/// <param name="methodName">Method name to search for</param>
		/// <returns>Null if stackTrace is null, no methodName is specifed, or stackTrace doesn't contain methodName, StackTraceLine object with method named if it's not, and other such variations on these themes</returns>
		public static StackTraceLine GetStackTraceLineFromStackTraceNamed(StackTrace stackTrace, string methodName)
		{
			StackTraceLine traceLineFound = null;

			if (stackTrace != null)
			{
				if (!EmptyObject(methodName))
				{
					StackTraceLine[] traceLines = GetStackTraceLinesFrom(stackTrace);

					if (!EmptyArray(traceLines))
					{
						int numTraceLines = traceLines.Length;

						for (int i = 0; i < numTraceLines; i++)
						{
							StackTraceLine traceLine = traceLines[i];

							if (traceLine != null)
							{
								string methodNameForThisTraceLine = traceLine.MethodName;
								// Only the bare method name is compared, using the current
								// culture. Overloads and same-named methods in other types also
								// match, and a null name never does.
								if (methodName.CompareTo(methodNameForThisTraceLine) == 0)
								{
									// Found it
									traceLineFound = traceLine;
									break;
								}
							}
							else
							{
								Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceNamed", "No stack trace line at " + i);
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceNamed", "No method name provided");
				}
			}
			else
			{
				Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceNamed", "No stack trace provided");
			}

			return traceLineFound;
		}

		/// <summary>
		/// Gets a StackTraceLine from a StackTrace last before a given Method name, or otherwise returns null
		/// </summary>
		/// <param name="stackTrace">StackTrace to search StackTraceLines for</param>
		/// <param name="methodName">Method name to search for</param>
		/// <returns>Null if stackTrace is null, no methodName is specifed, or stackTrace doesn't contain methodName, StackTraceLine object with method PREVIOUS to named if it's not, and other such variations on these themes</returns>
		public static StackTraceLine GetStackTraceLineFromStackTraceBeforeMethodNamed(StackTrace stackTrace, string methodName)
		{
			StackTraceLine traceLineFound = null;

			if (stackTrace != null)
			{
				if (!EmptyObject(methodName))
				{
					StackTraceLine[] traceLines = GetStackTraceLinesFrom(stackTrace);

					if (!EmptyArray(traceLines))
					{
						int numTraceLines = traceLines.Length;

						for (int i = 0; i < numTraceLines; i++)
						{
							StackTraceLine traceLine = traceLines[i];

							if (traceLine != null)
							{
								string methodNameForThisTraceLine = traceLine.MethodName;
								if (methodName.CompareTo(methodNameForThisTraceLine) == 0)
								{
									// Found it
									if (i > 0)
									{
										traceLineFound = traceLines[i-1];
									}
									break;
								}
							}
							else
							{
								Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceBeforeMethodNamed", "No stack trace line at " + i);
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceBeforeMethodNamed", "No method name provided");
				}
			}
			else
			{
				Logs.Dbg.Log("ExceptionHelper", "GetStackTraceLineFromStackTraceBeforeMethodNamed", "No stack trace provided");
			}

			return traceLineFound;
		}

		/// <summary>
		/// Get the StackTrace object from the current location (one frame up)
		/// </summary>
		/// <returns></returns>
		public static StackTrace GetCurrentStackTrace()
        {
            // Passing 1 also skips this wrapper, so the trace starts at the caller, as
            // GetCurrentStackTrace(0) does when called directly.
            return GetCurrentStackTrace(1);
        }

        /// <summary>
        /// Get the StackTrace object from the current location (where ever it is called, skipping given number of frames)
        /// </summary>
        /// <param name="skipFrames"></param>
        /// <returns></returns>
        public static StackTrace GetCurrentStackTrace(int skipFrames)
        {
            // The +1 drops this method's own frame, so skipFrames 0 starts at the caller; e.g. 2
            // passes 3. No file or line details are captured. JIT inlining can remove frames and
            // shift these counts.
            return new StackTrace(skipFrames + 1);
        }
		#endregion
	}

	#endregion
}
