using System;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;


namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/// <summary>
	/// Encapsulates a three quadrant navigated pane set
	/// </summary>
	public class ThreeQuandrantNavigatedPaneSet : ThreeQuadrantMultiPaneSet
	{
        #region Constructors and Destructor

		/// <summary>
		/// Basic constructor
		/// </summary>
        public ThreeQuandrantNavigatedPaneSet(string paneSetName, NavigationPaneBase navigationPane,
            ChildMultiPaneFormBase lowerLeftPane, ChildMultiPaneFormBase[] rightPanes)
            : base(paneSetName, navigationPane, lowerLeftPane, rightPanes)
        {
			// Save off the navigation pane
			m_navigationPane = navigationPane;
		}
		#endregion


		#region Attributes

		// Navigation pane
		private NavigationPaneBase				m_navigationPane;

		#endregion


		#region Attribute Methods

		/// <summary>
		/// Gets the navigation pane
		/// </summary>
		public NavigationPaneBase NavigationPane
		{
			// This is the same pane handed to the base constructor. It may be null, since the
			// constructor does not check it.
			get { return m_navigationPane; }
		}
		#endregion


        #region ChildMultiPaneFormBase Overridden Methods

        /// <summary>
        /// Called when the dominance of the child is set
        /// </summary>
        /// <param name="tagValue"></param>
        protected override void OnDominanceSetTo(object tagValue)
        {
            // Select the navigation pane appropriately
            NavigationPaneBase navigationPane = NavigationPane;
            // With no navigation pane, a dominance change selects nothing. Otherwise the tag value
            // is passed on unchanged to drive the pane's selection.
            if (navigationPane != null)
                navigationPane.SetSelectionByTagValue(tagValue);
        }
        #endregion
    }
}
