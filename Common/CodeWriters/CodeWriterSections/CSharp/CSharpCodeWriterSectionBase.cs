using System;

using Common.BaseClasses;
using Common.Util;
using Common.Collections;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Summary description for CSharpCodeWriterSectionBase.
	/// </summary>
	public abstract class CSharpCodeWriterSectionBase : CodeWriterSectionBase
	{
		protected const string GENERATE = "Generate";
        private const string WRITING_SECTION_CLASS_NAME = "WritingSectionClassName";

		public CSharpCodeWriterSectionBase(string name) : base(name)
		{
            Add(new CSharpCodeWriterNamedValueSection(WRITING_SECTION_CLASS_NAME, HelperClassBase.ShortClassName(this), GetIndentation()));
            Add(new CSharpCodeWriterNamedValueSection(GENERATE, true.ToString(), GetIndentation()));
        }

		public bool ShouldGenerateCode()
		{
			bool b = true;
			string prop = GetNamedValue(GENERATE);
			Converter.Values.Value val = new Converter.Values.Value(prop);
			b = val.AsBool();
			return b;
		}
		
		public void SetShouldGenerateCode(bool shouldGenerate)
		{
			SetNamedValue(GENERATE, shouldGenerate.ToString());
		}

		protected override string GetIndentation()
		{
			return "\t\t";
		}

		protected override string GetChildIndentation()
		{
			return GetIndentation()+"\t";
		}

		public override string GetHeading()
		{
			return CSharpCodeWriterHelper.GetCodeWriterSectionHeading(GetIndentation(), GetName(), GetBeginningMarker(), "DO NOT EDIT THIS SECTION!");
		}

		public override string GetFooting()
		{
			return CSharpCodeWriterHelper.GetCodeWriterSectionFooting(GetIndentation(), GetEndingMarker());
		}

		public override int GetFinalEndPos(string code)
		{
			return CSharpCodeWriterHelper.GetFinalEndPos(GetFooting(), code);
		}
		
		protected virtual string GetCommentaryString(string indentationString, string summaryString)
		{
			return StringHelper.GetCommentaryString(indentationString, summaryString);
		}
		
		protected virtual string GetCommentaryString(string indentationString, string summaryString, string returnsString)
		{
			return StringHelper.GetCommentaryString(indentationString, summaryString, returnsString);
		}
		
		protected virtual string GetCommentaryString(string indentationString, string summaryString, NameValuePair[] parameters, string returnsString)
		{
			return StringHelper.GetCommentaryString(indentationString, summaryString, parameters, returnsString);
		}
	}
}
