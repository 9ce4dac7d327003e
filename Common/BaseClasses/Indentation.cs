using System.Text;

namespace Common.BaseClasses
{
	/// <summary>
	/// Tracks the indentation level of a dump or a log, and gives the
	/// string that prefixes its lines at that level.
	/// </summary>
	public class Indentation
	{
		/// <summary>
		/// The characters added for each indentation level.
		/// </summary>
		public static readonly string INDENT_STRING = "   ";

		#region Fields
		private int m_numberOfIndentations = 0;
		#endregion

		#region Gets/Sets
		public int NumberOfIndentations
		{
			get { return m_numberOfIndentations; }
			// Negative values are clamped to 0, so UnIndent at level 0 leaves the level at 0.
			set { m_numberOfIndentations = (value < 0) ? 0 : value; }
		}
		#endregion

		#region Indent/UnIndent
		/// <summary>
		/// Adds one level; the returned index restores the level before it.
		/// </summary>
		public IndentationIndex Indent()
		{
			// Built before the increment so it captures the level in force before this call; built
			// after, it would hold the new level.
			IndentationIndex idx = new IndentationIndex(this);
			NumberOfIndentations++;
			return idx;
		}

		/// <summary>
		/// Removes one level (never below 0); the returned index restores the level before it.
		/// </summary>
		public IndentationIndex UnIndent()
		{
			IndentationIndex idx = new IndentationIndex(this);
			NumberOfIndentations--;
			return idx;
		}

		/// <summary>
		/// Gives null and leaves the level alone when testCondition is false, so callers must allow
		/// for a null index.
		/// </summary>
		public IndentationIndex Indent(bool testCondition)
		{
			return testCondition ? Indent() : null;
		}

		public IndentationIndex UnIndent(bool testCondition)
		{
			return testCondition ? UnIndent() : null;
		}
		#endregion

		#region Indentation strings
		public string IndentString()
		{
			return IndentStringWithIndents(0);
		}

		public string IndentStringWithIndents()
		{
			return IndentString();
		}

		/// <summary>
		/// The indentation string for the current level plus <paramref name="extraIndents"/> levels.
		/// </summary>
		public string IndentStringWithIndents(int extraIndents)
		{
			StringBuilder sb = new StringBuilder();
			// A negative extraIndents lowers the count and a total of 0 or less adds nothing. For
			// example, level 2 with extraIndents 1 gives three INDENT_STRING copies, nine spaces.
			for (int i = 0; i < NumberOfIndentations + extraIndents; i++)
			{
				sb.Append(INDENT_STRING);
			}
			return sb.ToString();
		}
		#endregion
	}
}
