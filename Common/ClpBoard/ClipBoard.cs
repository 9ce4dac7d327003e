/*
 * Puts text on the Windows Forms clipboard and reads it back. A single value line or a collection
 * of value lines is first reduced to one string, and both overloads pass that string to
 * Set(string), so the clipboard is written in one place. Each input and intermediate string is
 * handed to the debug log with a "missing" message, and a null at any step ends the call without
 * touching the clipboard.
 */
namespace Common.ClpBoard
{
   using System;
   using System.Windows.Forms;

   using Common.BaseClasses;
   using Common.Logging.Logs;

   /// <summary>
   /// Summary description for ClipBoard.
   /// </summary>
   public class ClipBoard : BaseClass
   {
      public ClipBoard() : base()
      {
      }

      public void Set( string text )
      {
         Logging.Logs.Dbg.Log( text, this, "SetText", "No text provided" );
         if (text != null)
         {
            // The false argument means the text is not kept on the clipboard once the application
            // exits. Only the collection overload wraps this call in a try/catch, so failures from
            // the other two overloads reach their callers.
            System.Windows.Forms.Clipboard.SetDataObject( (object)text, false );
         }
      }

      public void Set( Common.Converter.Collections.ValueLineCollection lines )
      {
         Logging.Logs.Dbg.Log( lines, this, "Set", "No value lines provided" );
         if (lines != null)
         {
            Common.Converter.Collections.TabDelimitedValueLineCollection tabDelim = new Common.Converter.Collections.TabDelimitedValueLineCollection( lines );

            string tabDelimString = tabDelim.GetString();
            Logging.Logs.Dbg.Log( tabDelimString, this, "Set", "Value line collection has no string" );
            if (tabDelimString != null)
            {
               try
               {
                  this.Set( tabDelimString );
               }
               catch (Exception e)
               {
                  Logging.Logs.Dbg.LogExceptionError( this, "Set", e );
               }
            }
         }
      }

      public void Set( Common.Converter.ValueLines.ValueLine line )
      {
         Logging.Logs.Dbg.Log( line, this, "Set", "No value line provided" );
         if (line != null)
         {
            string lineString = line.GetString();
            Logging.Logs.Dbg.Log( lineString, this, "Set", "Value line has no string" );
            if (lineString != null)
            {
               this.Set( lineString );
            }
         }
      }

      /// <summary>
      /// Returns null when the clipboard holds no data object or nothing in the Text format, and
      /// otherwise the stored text.
      /// </summary>
      public string GetText()
      {
         string result = null;

         IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
         Logging.Logs.Dbg.Log( data, this, "GetText", "No data object available from clipboard" );
         if (data != null)
         {
            bool hasText = data.GetDataPresent( DataFormats.Text );
            if (hasText)
            {
               result = (string)data.GetData( DataFormats.Text );
            }
         }

         return result;
      }
   }
}
