/*
 * Turns an exception into a multi-line, indented text block for debugging and pulls method and
 * frame details out of an exception's stack trace. The full and abbreviated describers follow one
 * pattern. They raise the caller's Indentation one level and append the message. They then take at
 * most one type-specific branch from an else-if chain, adding label and value pairs with each
 * label on its own line and its value on the next. Finally they lower the level again, so after a
 * normal return the caller's Indentation is back where it was. The stack-trace methods get a
 * StackTrace from StackTraceHelper.GetStackTraceFrom and then either hand the search back to
 * StackTraceHelper or scan the frames themselves. Each public method logs to the debug log and
 * returns a fallback (a marker string or null) when given a null exception.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Diagnostics;
using System.Reflection;

using Common.BaseClasses;
using Common.Logging;

namespace Common.Util
{
  /// <summary>
  /// Simple exception useful methods.
  /// </summary>
  public class ExceptionHelper : HelperClassBase
  {
    #region UsefulDescription

    /// <summary>
    /// Get a string with exception data.
    /// 
    /// Recommended over the ex.message() call.
    /// </summary>
    /// <param name="ex">exception to describe</param>
    /// <returns>description of the exception useful in debugging.</returns>
    public static string GetUsefulDescription( Exception ex )
    {
      // Starts from a freshly constructed Indentation, so the output is laid out from that
      // object's default level. The calling object and method name are passed as null.
      return GetUsefulDescription( null, null, ex, new Indentation() );
    }

    /// <summary>
    /// Get a string with exception data.
    /// 
    /// Recommended over the ex.message() call.
    /// </summary>
    /// <param name="ex">exception to describe</param>
    /// <returns>description of the exception useful in debugging.</returns>
    public static string GetUsefulDescription( Exception ex, Indentation indent )
    {
      // Uses the caller's Indentation, which is raised for the duration of the call and lowered
      // again before returning, so the caller's level is unchanged afterwards.
      return GetUsefulDescription( null, null, ex, indent );
    }


    /// <summary>
    /// Get a string with exception data.
    /// 
    /// Recommended over the ex.message() call.
    /// </summary>
    /// <param name="ex">exception to describe</param>
    /// <returns>description of the exception useful in debugging.</returns>
    public static string GetUsefulDescription( object callingObject, System.String methodName, Exception ex, Indentation indent )
    {
      string info = "[null] (No Exception provided)";
      // A null exception yields the fixed marker "<Null Exception>" after a debug log entry, and
      // nothing else is built.
      if (ex == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHeper", "GetUsefulDescription", "No Exception provided" );
        return "<Null Exception>";
      }

      // Without an Indentation no layout can be produced, so only the bare message is returned.
      if (indent == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHeper", "GetUsefulDescription", "No Indentation object provided" );
        return ex.Message;
      }


      // Raises the level once for the whole description. Every label below is written with
      // IndentStringWithIndents() and every value with IndentStringWithIndents(1), and the
      // UnIndent at the end restores the level.
      indent.Indent();

      info = ex.Message;
      // The brace-less if guards only the trim. The NL on the following line is appended whether
      // or not the message was null, and in C# concatenating a null string with NL yields just NL.
      if (info != null) 
      	info = StringHelper.TrimIncludingLineFeeds( info );
			info += NL;
      
      // The value line holds whatever ClassName returns for this exception, placed under an
      // "Exception Type:" label.
      info = info +
        indent.IndentStringWithIndents() + "Exception Type:" + NL +
        indent.IndentStringWithIndents( 1 ) + ClassName(ex) + NL;
 
      // more info for specific classes                      
      if (ex is System.NullReferenceException)
      {
        // Because the tests form an else-if chain, at most one branch adds detail. An exception
        // matching none of the listed types goes straight to the common Source, Stack Trace, Inner
        // Exception and Target Site trailer.
        System.NullReferenceException nRefEx = (System.NullReferenceException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Help Link:" + NL +
          indent.IndentStringWithIndents( 1 ) + nRefEx.HelpLink + NL;
      }
      else if (ex is System.Data.DBConcurrencyException)
      {
        DBConcurrencyException concEx = (DBConcurrencyException)ex;
        // The associated row's ItemArray is rendered by LoggingHelper.Dump at the current
        // Indentation under the given heading, and that text is appended as returned.
        info += LoggingHelper.Dump( indent, concEx.Row.ItemArray, "Row Items (associated row)");
      }
      else if (ex is System.ArgumentOutOfRangeException)
      {
        System.ArgumentOutOfRangeException argRangeEx = (System.ArgumentOutOfRangeException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Parameter Name:" + NL +
          indent.IndentStringWithIndents( 1 ) + argRangeEx.ParamName + NL +
          indent.IndentStringWithIndents() + "Actual Value:" + NL;
				// ActualValue may be null, so a "[null]" placeholder is written instead of calling
				// ToString on it.
				string stringVal = "[null]";
        if (argRangeEx.ActualValue != null) stringVal = argRangeEx.ActualValue.ToString();
        info = info + indent.IndentStringWithIndents( 1 ) + stringVal + NL;
      }
      else if (ex is System.Runtime.InteropServices.SEHException)
      {
         // Adds ErrorCode and HelpLink. A null HelpLink concatenates as an empty value line.
         System.Runtime.InteropServices.SEHException  argRangeEx = (System.Runtime.InteropServices.SEHException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + argRangeEx.ErrorCode + NL +
          indent.IndentStringWithIndents() + "Help Link:" + NL +
          indent.IndentStringWithIndents( 1 ) + argRangeEx.HelpLink + NL;
      }
      else if(ex is System.Data.SqlClient.SqlException)
      {
        // Adds the SQL Server details: severity class, help link, line number, error number,
        // procedure, server and state. Each gets a label line followed by a value line.
        System.Data.SqlClient.SqlException  sqlExc = (System.Data.SqlClient.SqlException)ex;
        info = info 
        + indent.IndentStringWithIndents() + "Class:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Class + NL

        + indent.IndentStringWithIndents() + "Help Link:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.HelpLink + NL

        + indent.IndentStringWithIndents() + "Line Number:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.LineNumber + NL

        + indent.IndentStringWithIndents() + "Number:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Number + NL

        + indent.IndentStringWithIndents() + "Procedure:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Procedure + NL

        + indent.IndentStringWithIndents() + "Server:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Server + NL

        + indent.IndentStringWithIndents() + "State:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.State + NL
        ;
      }
      else if(ex is System.Data.OleDb.OleDbException)
      {
        System.Data.OleDb.OleDbException  oleExc = (System.Data.OleDb.OleDbException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + oleExc.ErrorCode + NL +
          indent.IndentStringWithIndents() + "Errors:" + NL;
          System.Data.OleDb.OleDbErrorCollection errorCollection = oleExc.Errors;
        // With no Errors collection, only the "Errors:" heading is written for this exception.
        if (errorCollection != null)
        {
          // errCounter caches Count once and propertyCounter is the index. Entries print 1-based,
          // so two errors give lines starting "1:" and "2:". A null entry is skipped but keeps its
          // number, so if index 0 were null the first printed entry would start with "2:".
          for (int errCounter = errorCollection.Count, propertyCounter = 0; propertyCounter < errCounter; propertyCounter++)
          {
            System.Data.OleDb.OleDbError error = errorCollection[propertyCounter];
            if (error == null) continue;
            info = info +
              indent.IndentStringWithIndents( 1 ) + ( propertyCounter + 1 ) + ": " + error.Message + NL +
              indent.IndentStringWithIndents( 1 ) + "Native Error: " + error.NativeError + NL +
              indent.IndentStringWithIndents( 1 ) + "SQL State: " + error.SQLState + NL;
          }
        }
      }
      else if(ex is System.Data.Odbc.OdbcException)
      {
        System.Data.Odbc.OdbcException  odbcExc = (System.Data.Odbc.OdbcException)ex;
        // No error code line is written here, only the numbered error list, built the same way as
        // the OLE DB one.
        info = info + indent.IndentStringWithIndents() + "Errors:" + NL;
          System.Data.Odbc.OdbcErrorCollection errorCollection = odbcExc.Errors;
        if (errorCollection != null)
        {
          for (int errCounter = errorCollection.Count, propertyCounter = 0; propertyCounter < errCounter; propertyCounter++)
          {
            System.Data.Odbc.OdbcError error = errorCollection[propertyCounter];
            if (error == null) continue;
            info = info
              + indent.IndentStringWithIndents( 1 ) + ( propertyCounter + 1 ) + ": " + error.Message + NL
              + indent.IndentStringWithIndents( 1 ) + "Native Error: " + error.NativeError + NL
              + indent.IndentStringWithIndents( 1 ) + "SQL State: " + error.SQLState + NL;
          }
        }
      }
      else if(ex is System.Data.OracleClient.OracleException)
      {
        // Only the provider's Code is added for this exception type.
        System.Data.OracleClient.OracleException  oracleExc = (System.Data.OracleClient.OracleException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + oracleExc.Code + NL;
      }
      else if (ex is HttpCompileException)
      {
        // HttpCompileException, HttpParseException and HttpRequestValidationException all derive
        // from HttpException, so these three tests must come before the plain HttpException test.
        // Placed after it, they would never be reached and only the error code would be printed.
        HttpCompileException httpExc = (HttpCompileException)ex;
        // Results and SourceCode are appended through string concatenation, so Results contributes
        // its ToString text.
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL +

          indent.IndentStringWithIndents() + "Results:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.Results + NL +

          indent.IndentStringWithIndents() + "Source Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.SourceCode + NL
          ;
      }
      else if (ex is HttpParseException)
      {
        HttpParseException httpExc = (HttpParseException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL +

          indent.IndentStringWithIndents() + "File Name:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.FileName + NL +

          indent.IndentStringWithIndents() + "Line:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.Line + NL
          ;
      }
      else if (ex is HttpRequestValidationException)
      {
        HttpRequestValidationException httpExc = (HttpRequestValidationException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL
          ;
      }
      else if (ex is HttpException)
      {
        // Catches HttpException itself and any other subclass not matched above.
        HttpException httpExc = (HttpException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL
          ;
      }


      // more info here : stack trace, source, etc.
      info += indent.IndentStringWithIndents() + "Source:" + NL +
        indent.IndentStringWithIndents( 1 ) + ex.Source + NL +
        indent.IndentStringWithIndents() + "Stack Trace" + NL +
        indent.IndentStringWithIndents( 1 ) + ex.StackTrace + NL +
        indent.IndentStringWithIndents() + "Inner Exception:" + NL ;
        
      // The inner exception is rendered with its own ToString rather than through this method. Its
      // multi-line text is not re-indented beyond the first line.
      info += indent.IndentStringWithIndents( 1 ) ;
      if (ex.InnerException != null)
        info += ex.InnerException.ToString() + NL;
      else
        info += "[null]" + NL;

      // Target Site is the last section and gets no trailing NL, so the full description ends
      // without a line break. A null TargetSite concatenates as an empty value.
      info += indent.IndentStringWithIndents() + "Target Site: " + NL
        + indent.IndentStringWithIndents( 1 ) + ex.TargetSite;

      // Indent back.
      indent.UnIndent();

      return info;
    }


    /// <summary>
    /// Get a string with exception data.
    /// 
    /// Recommended over the ex.message() call.
    /// </summary>
    /// <param name="ex">exception to describe</param>
    /// <returns>description of the exception useful in debugging.</returns>
    public static string GetUsefulAbbreviatedDescription( Exception ex )
    {
      // Same wrapper shape as the full describer: a fresh Indentation gives output from that
      // object's default level.
      return GetUsefulAbbreviatedDescription( ex, new Indentation() );
    }


    /// <summary>
    /// Get a string with exception data.
    /// 
    /// Recommended over the ex.message() call.
    /// </summary>
    /// <param name="ex">exception to describe</param>
    /// <returns>description of the exception useful in debugging.</returns>
    public static string GetUsefulAbbreviatedDescription( Exception ex, Indentation indent )
    {
      string info = "[null] (No Exception provided)";
      if (ex == null)
      {
        // Same null-exception fallback as the full describer.
        Common.Logging.Logs.Dbg.Log( "ExceptionHeper", "GetUsefulAbbreviatedDescription", "No Exception provided" );
        return "<Null Exception>";
      }

      if (indent == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHeper", "GetUsefulAbbreviatedDescription", "No Indentation object provided" );
        // Without an Indentation only the bare message is returned.
        return ex.Message;
      }


      // Same indentation contract as the full describer: the level is raised here and lowered
      // before the return.
      indent.Indent();

      // Unlike the full describer, the message is neither null-checked nor trimmed. No Exception
      // Type, Source, Stack Trace, Inner Exception or Target Site sections follow; only the
      // type-specific lines below are added.
      info = ex.Message;
			info += NL;
      
 
      // more info for specific classes                      
      if (ex is System.Data.DBConcurrencyException)
      {
        // There is no NullReferenceException branch in this chain, so such exceptions produce only
        // the message line.
        DBConcurrencyException concEx = (DBConcurrencyException)ex;
        info += LoggingHelper.Dump( indent, concEx.Row.ItemArray, "Row Items (associated row)");
      }
      else if (ex is System.ArgumentOutOfRangeException)
      {
        System.ArgumentOutOfRangeException argRangeEx = (System.ArgumentOutOfRangeException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Parameter Name:" + NL +
          indent.IndentStringWithIndents( 1 ) + argRangeEx.ParamName + NL +
          indent.IndentStringWithIndents() + "Actual Value:" + NL;
				string stringVal = "[null]";
        if (argRangeEx.ActualValue != null) stringVal = argRangeEx.ActualValue.ToString();
        info = info + indent.IndentStringWithIndents( 1 ) + stringVal + NL;
      }
      else if (ex is System.Runtime.InteropServices.SEHException)
      {
         // Only ErrorCode is added here, without the HelpLink the full describer writes.
         System.Runtime.InteropServices.SEHException  argRangeEx = (System.Runtime.InteropServices.SEHException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + argRangeEx.ErrorCode + NL;
      }
      else if(ex is System.Data.SqlClient.SqlException)
      {
        // Class and Help Link are left out compared with the full describer; line number, number,
        // procedure, server and state remain.
        System.Data.SqlClient.SqlException  sqlExc = (System.Data.SqlClient.SqlException)ex;
        info = info 
        + indent.IndentStringWithIndents() + "Line Number:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.LineNumber + NL

        + indent.IndentStringWithIndents() + "Number:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Number + NL

        + indent.IndentStringWithIndents() + "Procedure:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Procedure + NL

        + indent.IndentStringWithIndents() + "Server:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.Server + NL

        + indent.IndentStringWithIndents() + "State:" + NL
        + indent.IndentStringWithIndents( 1 ) + sqlExc.State + NL
        ;
      }
      else if(ex is System.Data.OleDb.OleDbException)
      {
        System.Data.OleDb.OleDbException  oleExc = (System.Data.OleDb.OleDbException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + oleExc.ErrorCode + NL +
          indent.IndentStringWithIndents() + "Errors:" + NL;
          System.Data.OleDb.OleDbErrorCollection errorCollection = oleExc.Errors;
        if (errorCollection != null)
        {
          // Same 1-based numbering as the full describer. Null entries are skipped but still use
          // up a number.
          for (int errCounter = errorCollection.Count, propertyCounter = 0; propertyCounter < errCounter; propertyCounter++)
          {
            System.Data.OleDb.OleDbError error = errorCollection[propertyCounter];
            if (error == null) continue;
            info = info +
              indent.IndentStringWithIndents( 1 ) + ( propertyCounter + 1 ) + ": " + error.Message + NL +
              indent.IndentStringWithIndents( 1 ) + "Native Error: " + error.NativeError + NL +
              indent.IndentStringWithIndents( 1 ) + "SQL State: " + error.SQLState + NL;
          }
        }
      }
      else if(ex is System.Data.Odbc.OdbcException)
      {
        System.Data.Odbc.OdbcException  odbcExc = (System.Data.Odbc.OdbcException)ex;
        info = info + indent.IndentStringWithIndents() + "Errors:" + NL;
          System.Data.Odbc.OdbcErrorCollection errorCollection = odbcExc.Errors;
        if (errorCollection != null)
        {
          for (int errCounter = errorCollection.Count, propertyCounter = 0; propertyCounter < errCounter; propertyCounter++)
          {
            System.Data.Odbc.OdbcError error = errorCollection[propertyCounter];
            if (error == null) continue;
            info = info
              + indent.IndentStringWithIndents( 1 ) + ( propertyCounter + 1 ) + ": " + error.Message + NL
              + indent.IndentStringWithIndents( 1 ) + "Native Error: " + error.NativeError + NL
              + indent.IndentStringWithIndents( 1 ) + "SQL State: " + error.SQLState + NL;
          }
        }
      }
      else if(ex is System.Data.OracleClient.OracleException)
      {
        System.Data.OracleClient.OracleException  oracleExc = (System.Data.OracleClient.OracleException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + oracleExc.Code + NL;
      }
      else if (ex is HttpCompileException)
      {
        // These HttpException subclasses must stay ahead of the plain HttpException test, for the
        // same reason as in the full describer.
        HttpCompileException httpExc = (HttpCompileException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL +

          indent.IndentStringWithIndents() + "Results:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.Results + NL +

          indent.IndentStringWithIndents() + "Source Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.SourceCode + NL
          ;
      }
      else if (ex is HttpParseException)
      {
        HttpParseException httpExc = (HttpParseException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL +

          indent.IndentStringWithIndents() + "File Name:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.FileName + NL +

          indent.IndentStringWithIndents() + "Line:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.Line + NL
          ;
      }
      else if (ex is HttpRequestValidationException)
      {
        HttpRequestValidationException httpExc = (HttpRequestValidationException) ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL
          ;
      }
      else if (ex is HttpException)
      {
        HttpException httpExc = (HttpException)ex;
        info = info +
          indent.IndentStringWithIndents() + "Error Code:" + NL +
          indent.IndentStringWithIndents( 1 ) + httpExc.ErrorCode + NL
          ;
      }


      // Indent back.
      indent.UnIndent();

      // The result ends with the NL of whichever section was written last, which is at least the
      // one appended after the message.
      return info;
    }


    #endregion UsefulDescription

    #region  Stack Trace Functions

    /// <summary>
    /// Attempt to get the Method object for most inner method name provided in the exception's
    /// stack trace.
    /// </summary>
    /// <param name="ex">exception to parse</param>
    /// <param name="methodName">method name to look for</param>
    /// <returns>method details, null if didn't find details.</returns>
    public static MethodBase GetMethodFromExceptionNamed( Exception ex, string methodName )
    {
      // Null is returned when the exception is null, when EmptyObject reports the name as empty,
      // or when no stack trace is obtained. Otherwise the lookup is left entirely to
      // StackTraceHelper.GetMethodFromStackTraceNamed.
      MethodBase info = null;
      if (ex == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMethodFromExceptionNamed", "No exception provided" );
        return info;
      }

      if (EmptyObject(methodName))
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMethodFromExceptionNamed", "No method name provided" );
        return info;
      }

      // Extracting the trace is delegated, so whether frames carry method details depends on what
      // StackTraceHelper builds.
      StackTrace stackTrace = StackTraceHelper.GetStackTraceFrom(ex);
      if (stackTrace != null)
      {
        info = StackTraceHelper.GetMethodFromStackTraceNamed( stackTrace, methodName );
      }

      return info;
    }

    /// <summary>
    /// Attempt to get the Method object for last method provided in the exception's
    /// stack trace, before the method name is found.
    /// </summary>
    /// <param name="ex">exception to parse</param>
    /// <param name="methodName">method name to look for</param>
    /// <returns>method details, null if didn't find details.</returns>
    public static MethodBase GetMethodFromExceptionBeforeMethodNamed( Exception ex, string methodName )
    {
      // Same guard sequence as GetMethodFromExceptionNamed: a null exception, an empty name or a
      // missing trace all give null.
      MethodBase info = null;
      if (ex == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMethodFromExceptionBeforeMethodNamed", "No exception provided" );
        return info;
      }

      if (EmptyObject(methodName))
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMethodFromExceptionBeforeMethodNamed", "No method name provided" );
        return info;
      }

      StackTrace stackTrace = StackTraceHelper.GetStackTraceFrom(ex);
      if (stackTrace != null)
      {
        // The name is passed through unchanged to
        // StackTraceHelper.GetMethodFromStackTraceBeforeMethodNamed, whose result is returned as
        // is.
        info = StackTraceHelper.GetMethodFromStackTraceBeforeMethodNamed( stackTrace, methodName );
      }

      return info;
    }




    /// <summary>
    /// Get the most significant stack frame from the exception.
    /// 
    /// Examines the stacktrace for the first stackFrame that has line
    /// number data.  If none has line data, returns null.
    /// </summary>
    /// <param name="ex">exception that contains the stack trace</param>
    /// <returns>most useful frame in the stacktrace, or null none found.</returns>
    public static StackFrame GetMostSignificantStackFrameFrom( Exception ex )
    {
      // Null is the result both for a null exception and when no frame carries a positive line
      // number.
      StackFrame significantFrame = null;
      if (ex == null)
      {
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMostSignificantStackFrameFrom", "No exception provided" );
        return significantFrame;
      }

      StackTrace stackTrace = StackTraceHelper.GetStackTraceFrom(ex);
      if (stackTrace != null)
      {
        // Frames are scanned from index 0, the top of the trace, downward, and the first
        // qualifying frame wins.
        int frameNum = stackTrace.FrameCount;
        for( int curNum = 0 ; curNum < frameNum ; curNum++ )
        {
          StackFrame stackFrame = stackTrace.GetFrame( curNum );
          // A missing frame is logged and skipped instead of ending the scan.
          if (stackFrame == null)
          {
            Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMostSignificantStackFrameFrom", "No stack frame found at " + curNum );
            continue;
          }

          // GetFileLineNumber returns 0 when no line information is available, for example for
          // framework code or code built without symbols, so only positive numbers qualify. For
          // frames with line numbers 0, 0, 57 and 12, the frame with 57 is returned.
          int lineNum = stackFrame.GetFileLineNumber();
          if (lineNum > 0)
          {
            significantFrame = stackFrame;
            break;
          }
				}
      }
      else
      {
        // With no trace the method logs and returns the still-null frame.
        Common.Logging.Logs.Dbg.Log( "ExceptionHelper", "GetMostSignificantStackFrameFrom", "No stack trace found in exception" );
      }

      return significantFrame;
    }

    #endregion  Stack Trace Functions



	}
}
