/*
 * Presents one Value object as a writable, string-typed System.ComponentModel property. Reads
 * return the value's string form, and writes wrap the new string in a fresh Value that is passed
 * to the held Value's SetValue. The component argument of every get, set and reset call is
 * ignored.
 */
namespace Common.Converter.Values
{
   using System;

   using Common.Util;
   using Common.Properties;
   using Common.Logging;
   using Common.BaseClasses;

   public class ValuePropertyDescriptor : PropertyDescriptorBaseClass
   {
      string m_name;
      Value m_value;

      /// <summary>
      /// val must not be null, because its AsString result becomes the StringAttribute while the
      /// base arguments are built, before the null check in the body runs.
      /// </summary>
      public ValuePropertyDescriptor( string component, Value val ) : base( component, new Attribute[] { new StringAttribute( val.AsString() ) } )
      {
         Logging.Logs.Dbg.Log( component, this, "Constructor", "No name provided" );
         if (component != null)
         {
            m_name = component.ToString();
         }

         Logging.Logs.Dbg.Log( val, this, "Constructor", "No Value provided (MUST be a valid Value object)" );
         m_value = val;
      }

      public override bool CanResetValue( object component )
      {
         return false;
      }

      public override void ResetValue( object component )
      {
      }

      public override bool ShouldSerializeValue( object component )
      {
         return true;
      }

      #region Dumpable Interface

      public override string Dump()
      {
         return Dump( new Indentation(), "" );
      }

      public override string Dump( Indentation indenter, string prefix )
      {
         string result = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + Environment.NewLine;

         indenter.Indent();
         result += LoggingHelper.Dump( indenter, this.IsReadOnly, "IsReadOnly" );
         indenter.UnIndent();

         return result;
      }

      #endregion Dumpable Interface

      public override object GetValue( object component )
      {
         // Reads never return null: a missing Value or a null string both give "".
         string result = "";

         if (m_value != null)
         {
            result = m_value.AsString();
            if (result == null)
            {
               result = "";
            }
         }

         return result;
      }

      public override void SetValue( object component, object val )
      {
         // The incoming object is cast to string, so a non-string value throws
         // InvalidCastException. m_value must be set.
         m_value.SetValue( new Value( (string)val ) );
      }

      public override bool IsReadOnly
      {
         get
         {
            return false;
         }
      }

      public override Type ComponentType
      {
         get
         {
            return typeof( string );
         }
      }

      public override Type PropertyType
      {
         get
         {
            return typeof( string );
         }
      }
   }
}
