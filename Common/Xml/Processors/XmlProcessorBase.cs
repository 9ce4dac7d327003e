/*
 * Three abstract layers for processing XML. The base gives a description used by ToString and a
 * node's owner document. The attribute layer checks its inputs and gates the subclass Process
 * through ShouldProcess. The named layer lets through only attributes whose name equals a
 * configured name.
 */
namespace Common.Xml.Processors
{
   using System;
   using System.Xml;

   using Common.BaseClasses;
   using Common.Xml;
   using Common.Logging.Logs;

   /// <summary>
   /// Summary description for XmlProcessor.
   /// </summary>
   public abstract class XmlProcessorBase : BaseClass
   {
      public abstract string GetDescription();

      public XmlProcessorBase() : base()
      {
      }

      public override string ToString()
      {
         return this.GetDescription();
      }

      protected XmlDocument GetDocument( XmlNode node )
      {
         XmlDocument result = null;
         Logging.Logs.Dbg.Log( node, this, "GetDocument", "No node provided" );
         if (node != null)
         {
            // For an XmlDocument node itself OwnerDocument is null, so the result is null there
            // too.
            result = node.OwnerDocument;
         }

         return result;
      }
   }

   public abstract class XmlAttributeProcessorBase : XmlProcessorBase
   {
      protected abstract bool Process( XmlAttribute attr );

      public XmlAttributeProcessorBase() : base()
      {
      }

      public virtual bool Process( XmlDocumentProcessor processor, XmlAttribute attr )
      {
         bool result = false;
         Logging.Logs.Dbg.Log( processor, this, "Process", "No document processor provided" );
         if (processor != null)
         {
            Logging.Logs.Dbg.Log( attr, this, "Process", "No attribute provided" );
            if (attr != null)
            {
               // The result means "nothing failed". It is false only for a null processor or
               // attribute, true for an attribute that ShouldProcess skips, and otherwise whatever
               // the subclass Process returns. The processor is checked but not passed on.
               result = true;

               if (this.ShouldProcess( attr ))
               {
                  result = this.Process( attr );
               }
            }
         }

         return result;
      }

      protected virtual bool ShouldProcess( XmlAttribute attribute )
      {
         return true;
      }
   }

   public abstract class XmlNamedAttributeProcessorBase : XmlAttributeProcessorBase
   {
      private string m_name;

      public XmlNamedAttributeProcessorBase( string name )
      {
         this.SetName( name );
      }

      protected virtual void SetName( string name )
      {
         Logging.Logs.Dbg.Log( name, this, "SetName", "No name provided" );
         m_name = this.NewString( name );
      }

      protected string GetName()
      {
         return this.NewString( m_name );
      }

      protected override bool ShouldProcess( XmlAttribute attribute )
      {
         bool result = false;

         Logging.Logs.Dbg.Log( attribute, this, "ShouldProcess", "No attribute provided" );
         if (attribute != null)
         {
            string name = this.GetName();
            Logging.Logs.Dbg.Log( name, this, "ShouldProcess", "No name found" );
            // XmlAttribute.Name is the qualified name, so a configured "lang" does not match
            // "xml:lang". String.CompareTo compares by the current culture and counts case, so
            // "ID" does not match "id". A null configured name matches nothing.
            if (name != null && attribute.Name.CompareTo( name ) == 0)
            {
               result = true;
            }
         }
         
         return result;
      }
   }
}
