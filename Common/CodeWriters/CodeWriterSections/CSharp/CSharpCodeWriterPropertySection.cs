/*
 * Describes C# properties for code generation. Each property section stores its name, visibility
 * and type as named child sections that the getters and setters read and replace. The properties
 * section concatenates the generated code of whatever sections it holds.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp
{
   using Common.BaseClasses;
   using Common.Config;
   using Common.Logging;
   using Common.Util;

   /// <summary>
   /// Summary description for CSharpCodeWriterPropertySection.
   /// </summary>
   public class CSharpCodeWriterPropertySection : CSharpCodeWriterSectionBase
   {
      private const string VISIBILITY = "Visibility";
      private const string TYPE_NAME = "TypeName";
      private const string PROPERTY_NAME = "Name";

      public CSharpCodeWriterPropertySection(
         string        name,
         string        visibility,
         string        typeName
         ) : base( name )
      {
         // The name is stored twice: once as the section name given to the base, which ToString
         // returns, and once as the PROPERTY_NAME named value, which SetPropertyName and
         // GetPropertyName work on.
         Add( new CSharpCodeWriterNamedValueSection( PROPERTY_NAME, name, this.GetIndentation() ) );
         Add( new CSharpCodeWriterNamedValueSection( VISIBILITY, visibility, this.GetIndentation() ) );
         Add( new CSharpCodeWriterNamedValueSection( TYPE_NAME, typeName, this.GetIndentation() ) );
      }

      public override string ToString()
      {
         return this.GetName();
      }

      public string GetVisibilityPhrase()
      {
         return GetNamedValue( VISIBILITY );
      }

      public void SetVisibilityPhrase( string visibilityPhrase )
      {
         this.SetNamedValue( VISIBILITY, visibilityPhrase );
      }

      protected string GetTypeName()
      {
         return this.GetNamedValue( TYPE_NAME );
      }

      public void SetPropertyName( string propertyName )
      {
         this.SetNamedValue( PROPERTY_NAME, propertyName );
      }

      public string GetPropertyName()
      {
         return this.GetNamedValue( PROPERTY_NAME );
      }
   }

   public class CSharpCodeWriterPropertiesSection : CSharpCodeWriterSectionCollectionSection
   {
      public const string BASE_NAME = "Code Writer Properties";

      public CSharpCodeWriterPropertiesSection( string name ) : base( name )
      {
      }

      public override string GetBody()
      {
         // Starting from null is harmless because C# string concatenation treats null as empty.
         // Each non-null child adds a newline and its code, then one final newline is appended:
         // two children A and B give newline, A, newline, B, newline, and an empty collection
         // gives a single newline.
         string result = null;
         int count = this.Count;
         for (int i = 0; i < count; i++)
         {
            ICodeWriterSection property = (ICodeWriterSection)this[i];
            Logging.Logs.Dbg.Log( property, this, "GetBody", "No section at " + i );
            if (property != null)
            {
               result += NL + property.GetCode();
            }
         }

         // Carriage return the last of the body
         result += NL;

         return result;
      }
   }
}
