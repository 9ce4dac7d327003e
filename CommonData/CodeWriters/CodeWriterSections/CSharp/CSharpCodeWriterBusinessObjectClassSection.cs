using System;
using Common.Logging;
using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// A class used for to specify how a C# class is to look
	/// </summary>
	public class CSharpCodeWriterBusinessObjectClassSection : CSharpCodeWriterSectionBase
	{
		#region Constants

		/// <summary>
		/// The name of this kind of section
		/// </summary>
		public const string NAME = "Code Writer Business Object Class";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs an instance
		/// </summary>
		public CSharpCodeWriterBusinessObjectClassSection() : base(NAME)
		{
		}

		#endregion

		#region Functions

		/// <summary>
		/// Returns the indentation for each level
		/// </summary>
		/// <returns> always an empty indentation</returns>
		protected override string GetIndentation()
		{
			/// initially empty
			string s = "";

			// Every nesting level gets the same empty string, so generated class members carry no
			// extra leading indentation however deep they sit.
			return s;
		}

		#endregion
	}
}
