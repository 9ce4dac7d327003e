using Common.Util;
using Common.Logging;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Abstract C# collection; it adds no members to CodeWriterSectionCollection.
	/// </summary>
	public abstract class CSharpCodeWriterSectionCollection : CodeWriterSectionCollection
	{
		#region Class constructors
		public CSharpCodeWriterSectionCollection() : base()
		{
		} // end ctor
		#endregion
	} // end class CSharpCodeWriterSectionCollection
} // end namespace
