/*
 * Keeps configuration in an XML file on disk. Both constructors record the path and read the file
 * at once. ReadDocument hands a loaded XmlDocument to the base class or falls back to
 * LoadDefaultXml, SaveDocument writes the base's document back to the same path, and
 * ReLoadAllValues re-runs the read. The path lives only in m_filePath and passes through NewString
 * on the way in and out.
 */
namespace Common.Config.Adapters
{
   using System;
   using System.Xml;
   using System.IO;

   using Common.Logging;
   using Common.Util;

   public class XmlFileConfigurationAdapter : XmlDocumentConfigurationAdapterBase
   {
      private string m_filePath;

      public XmlFileConfigurationAdapter( string filePath ) : base()
      {
         SetFilePath( filePath );
         this.ReadDocument();
      }

      public XmlFileConfigurationAdapter( System.Uri filePath ) : base()
      {
         SetFilePath( filePath );
         this.ReadDocument();
      }

      protected virtual void ReadDocument()
      {
         Logging.Logs.Dbg.Log( this.GetFilePath(), this, "ReadDocument", "No file/path found" );
         // With no path nothing is loaded and LoadDefaultXml is not called either, so the base
         // keeps whatever document it already had.
         if (this.GetFilePath() != null)
         {
            try
            {
               string dir = FileNameHelper.GetModifiedFilePath( this.GetFilePath(), true, true, false, false );
               // A missing directory is created and defaults are used, since the file cannot be
               // there. An existing directory without the file also gets defaults, and only an
               // existing file is loaded.
               if (!System.IO.Directory.Exists( dir ))
               {
                  System.IO.Directory.CreateDirectory( dir );
                  this.LoadDefaultXml();
               }
               else if (System.IO.File.Exists( this.GetFilePath() ))
               {
                  XmlDocument document = new XmlDocument();
                  // A null resolver stops Load from fetching external DTDs or entities that the
                  // file references.
                  document.XmlResolver = null;
                  string filePath = this.GetFilePath() as string;
                  document.Load( filePath );
                  this.SetDocument( document );
               }
               else
               {
                  this.LoadDefaultXml();
               }
            }
            catch (Exception e)
            {
               // Any failure while creating the directory or parsing the file is logged and
               // replaced by the default XML, so a corrupt file does not stop construction or
               // reload.
               Logging.Logs.FallbackLog.LogExceptionError( this, "ReadDocument", e );
               this.LoadDefaultXml();
            }
         }
      }

      protected override void SaveDocument( XmlDocument doc )
      {
         try
         {
            Logging.Logs.Dbg.Log( doc, this, "SaveDocument", "No XML document provided" );
            if (doc != null)
            {
               string parentDir = FileNameHelper.GetPathFrom( this.GetFilePath() );
               FileHelper.InsureFullPathExists( parentDir );
               // The file's attributes are reset to Normal before saving, so a read-only flag does
               // not make doc.Save fail.
               FileHelper.SetAttributes( this.GetFilePath(), System.IO.FileAttributes.Normal );
               doc.Save( this.GetFilePath() );
            }
         }
         catch (Exception e)
         {
            // Save failures are only logged, and the caller is not told the file was not written.
            Logging.Logs.FallbackLog.LogExceptionError( this, "SaveDocument", e );
         }
      }

      #region Dumpable Interface

      public override string Dump(
         BaseClasses.Indentation indenter,
         string prefix
         )
      {
         string result = base.Dump( indenter, prefix );

         indenter.Indent();
         result += Dump( indenter, this.GetFilePath(), "File/Path" );
         indenter.UnIndent();

         return result;
      }

      #endregion Dumpable Interface

      protected void SetFilePath( string filePath )
      {
         Logging.Logs.Dbg.Log( filePath, this, "SetFilePath", "No file/path provided" );
         m_filePath = NewString( filePath );

         Logging.Logs.Trc.Log( false, this, "SetFilePath", "'" + filePath + "' set as the file/path for a " + this.ShortClassName() + " configuration adapter" );
      }

      protected void SetFilePath( System.Uri filePath )
      {
         if (filePath != null)
         {
            if (filePath.IsFile)
            {
               m_filePath = filePath.LocalPath;

               Logging.Logs.Trc.Log( false, this, "SetFilePath", "'" + filePath + "' set as the file/path for a " + this.ShortClassName() + " configuration adapter" );
            }
            else
            {
               Logging.Logs.Dbg.Log( this, "SetFilePath", "The provided URI doesn't point to a file (" + filePath.OriginalString + ")" );
            }
         }
         else
         {
            Logging.Logs.Dbg.Log( this, "SetFilePath", "No file/path provided" );
         }
      }

      protected string GetFilePath()
      {
         return NewString( m_filePath );
      }

      #region Reloadable Interface

      public override bool IsReLoadable()
      {
         return true;
      }

      public override void ReLoadAllValues()
      {
         this.ReadDocument();
      }

      #endregion Reloadable Interface
   }
}
