/*
 * Holds constants for writing a copy of DDL source with substitutions applied; the file name is
 * relative to the current working directory.
 */
namespace Common.Definitions
{
   /// <summary>
   /// Summary description for CommonDefinitions.
   /// </summary>
   public class CommonDefinitions
   {
      public const bool WRITE_SUBSTITUTED_DDL_SOURCE_FILE = true;
      public const string SUBSTITUTED_DDL_SOURCE_FILE_NAME = @".\DDL With High-Level Substitutions.txt";

      public CommonDefinitions()
      {
      }
   }
}
