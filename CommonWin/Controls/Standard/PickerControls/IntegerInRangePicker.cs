using Common.Util;
using CommonWin.Util;

namespace CommonWin.Controls.Standard.PickerControls
{
    /// <summary>
    /// A combo box that has integers within a chosen range to choose from.
    /// </summary>
    public abstract class IntegerInRangePicker : ComboBoxBase
    {
        /// <summary>
        /// Parameterized constructor sets initial values.
        /// </summary>
        /// <param name="topValue">First available value.</param>
        /// <param name="bottomValue">Last available value.</param>
        /// <param name="skipBetween">Intervals to mark.</param>
        protected IntegerInRangePicker(int topValue, int bottomValue, int skipBetween)
        {
            // DropDown style lets the user type a value outside the list, and the typed text is
            // not checked here.
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            SetValues(topValue, bottomValue, skipBetween);
        }

        /// <summary>
        /// Parameterized constructor sets initial values.
        /// </summary>
        /// <param name="topValue">First available value.</param>
        /// <param name="bottomValue">Last available value.</param>
        protected IntegerInRangePicker(int topValue, int bottomValue)
        {
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            SetValues(topValue, bottomValue, 1);
        }

        /// <summary>
        /// Use default overload.
        /// </summary>
        protected IntegerInRangePicker()
        {
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // Field initializers run before this body, giving top 0, bottom 0 and skip 1, so the
            // list holds the single item "0".
            SetValues(m_topValue, m_bottomValue, m_skipBetween);
        }
        #region Properties
        /// <summary>
        /// Get or set the top value in the range.
        /// </summary>
        public int TopValue
        {
            get
            {
                return m_topValue;
            }
            set
            {
                // Each setter rebuilds the whole list and resets the selection to the first value.
                SetValues(value, m_bottomValue, m_skipBetween);
            }
        }
        /// <summary>
        /// Get or set the bottom value in the range.
        /// </summary>
        public int BottomValue
        {
            get
            {
                return m_bottomValue;
            }
            set
            {
                SetValues(m_topValue, value, m_skipBetween);
            }
        }
        /// <summary>
        /// Get or set the skip factor in the range.
        /// </summary>
        public int SkipBetween
        {
            get
            {
                return m_skipBetween;
            }
            set
            {
                SetValues(m_topValue, m_bottomValue, value);
            }
        }
        #endregion
        #region Misc Methods
        /// <summary>
        /// Stores the range and fills the combo box with the integers from the top value up to the bottom value,
        /// stepping by the skip factor, then selects the first one.
        /// </summary>
        protected void SetValues(int topValue, int bottomValue, int skipBetween)
        {
            // local vars
            string[] items = null;
            // init
            m_topValue = topValue;
            m_bottomValue = bottomValue;
            m_skipBetween = skipBetween;
            // loop through and add appropriate integers as strings
            // to combo box (that are convertable back)
            for (int loop = m_topValue; loop <= m_bottomValue;
                loop += m_skipBetween)
            {
                // Values run upward from top to bottom inclusive, so "top" is the smallest: top 5,
                // bottom 20, skip 5 gives 5, 10, 15, 20. A top above bottom gives no items. Skip
                // must be positive, and bottom must stay below int.MaxValue by more than skip, or
                // the loop never reaches its end.
                items = StringArrayHelper.Append(
                    items,
                    loop.ToString()
                    );
            }
            // transfer to combo
            ComboBoxHelper.SetItems(
                (System.Windows.Forms.ComboBox)this,
                items
                );
            // An empty range leaves the selection untouched.
            if (this.Items.Count > 0)
                this.SelectedIndex = 0;
        }
        #endregion
        /// <summary>
        /// The first available value.
        /// </summary>
        private int m_topValue;
        /// <summary>
        /// The last available value.
        /// </summary>
        private int m_bottomValue;
        /// <summary>
        /// Separation intervals between values in the range.  This defaults to 1 which means 1, 2, 3, 4, etc.
        /// Setting this value to 2 would make them 1, 3, 5, 7, etc. You can set to 5 and make them 5, 10, 15, 20, etc.
        /// </summary>
        private int m_skipBetween = 1;
    }
}
