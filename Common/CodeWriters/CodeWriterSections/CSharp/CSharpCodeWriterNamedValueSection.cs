/*
 * Produces the C# form of a named-value section. The heading is the indentation, "// " and the
 * beginning marker. The footing is the ending marker plus a newline. Child lines get one extra
 * tab, so "\t\t" becomes "\t\t\t". The end position is found by CSharpCodeWriterHelper, which is
 * given that same footing.
 */
using Common.Util;
using Common.Logging;
using Common.BaseClasses;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
    public class CSharpCodeWriterNamedValueSection : CodeWriterNamedValueSection
    {
        private string m_indentation;

        // Constructors
        public CSharpCodeWriterNamedValueSection(string name, string val, string indentation) : base(name, val)
        {
            m_indentation = NewString(indentation);
        }

        public override string GetHeading()
        {
            return GetIndentation() + "// " + GetBeginningMarker();
        }

        public override string GetFooting()
        {
            return GetEndingMarker() + BaseClass.NL;
        }

        protected override string GetIndentation()
        {
            return m_indentation;
        }

        protected override string GetChildIndentation()
        {
            return GetIndentation() + "\t";
        }

        public override int GetFinalEndPos(string code)
        {
            return CSharpCodeWriterHelper.GetFinalEndPos(GetFooting(), code);
        }

    }
}
