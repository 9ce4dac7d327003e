using System;

namespace CommonWin.Controls
{
    /// <summary>
    /// Holds the indicator an indicator event is about.
    /// </summary>
    public class IndicatorEventArgs : EventArgs
    {
        /// <summary>
        /// The indicator is stored as given; a null value is kept and returned as null.
        /// </summary>
        public IndicatorEventArgs ( Indicator indicator )
        {
            m_indicator = indicator;
        }

        /// <summary>
        /// Read-only, so the indicator cannot be replaced after the arguments are created.
        /// </summary>
        public Indicator Indicator
        {
            get { return m_indicator; }
        }

        private Indicator m_indicator;
    }
}
