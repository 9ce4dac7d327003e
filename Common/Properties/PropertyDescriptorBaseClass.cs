/*
 * An abstract PropertyDescriptor that adds dumping. Dump() starts from a fresh Indentation and an
 * empty prefix.
 */
namespace Common.Properties
{
   using System;
   using System.ComponentModel;

   using Common.Util;
   using Common.BaseClasses;
   using Common.Logging;

   public abstract class PropertyDescriptorBaseClass : PropertyDescriptor, IDumpInterface
   {
      protected PropertyDescriptorBaseClass( string name, Attribute[] attrs ) : base( name, attrs )
      {
      }

      #region Dumpable Interface

      public virtual string Dump()
      {
         return Dump( new Indentation(), "" );
      }

      public virtual string Dump( Indentation indenter, string prefix )
      {
         string result = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + Environment.NewLine;

         // Nothing is written between Indent and UnIndent, so the indentation level is unchanged.
         // ValuePropertyDescriptor writes its own fields between such a pair.
         indenter.Indent();
         indenter.UnIndent();

         return result;
      }

      #endregion Dumpable Interface
   }
}
