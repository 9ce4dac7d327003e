/*
 * Emits one C# declaration line, "visibility type name = value", from three named values kept as
 * child sections plus the section's own name.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp
{
   using Common.BaseClasses;
   using Common.Logging;
   using Common.Util;

   /// <summary>
   /// Summary description for CSharpCodeWriterAttributeSection.
   /// </summary>
   public class CSharpCodeWriterAttributeSection : CSharpCodeWriterSectionBase
   {
      private const string VISIBILITY = "Visibility";
      private const string TYPE_NAME = "TypeName";
      private const string VALUE = "Value";

      public CSharpCodeWriterAttributeSection(
         string name,
         string visibilityPhrase,
         string typeName,
         string valuePhrase
         ) : base( name )
      {
         Add( new CSharpCodeWriterNamedValueSection( VISIBILITY, visibilityPhrase, this.GetIndentation() ) );
         Add( new CSharpCodeWriterNamedValueSection( TYPE_NAME, typeName, this.GetIndentation() ) );
         Add( new CSharpCodeWriterNamedValueSection( VALUE, valuePhrase, this.GetIndentation() ) );
      }

      public override string GetBody()
      {
         string result = NL;

         if (this.ShouldGenerateCode())
         {
            // With visibility "public const", type "int", name "Max" and value "5;" this yields a
            // newline, the indentation, "public const int Max = 5;" and a newline. No semicolon is
            // added, so the value phrase must carry one if needed. When ShouldGenerateCode is
            // false the body is a lone newline.
            result = NL + this.GetIndentation() + this.GetNamedValue( VISIBILITY ) + " " + this.GetNamedValue( TYPE_NAME ) + " " + this.GetName() + " = " + this.GetNamedValue( VALUE ) + NL;
         }

         return result;
      }
   }
}
