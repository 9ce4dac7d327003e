/*
 * Shows an array of indicator descriptors as a flowing layout of Indicator controls and relays
 * clicks on them as IndicatorClicked and IndicatorDoubleClicked. The Indicators array drives
 * everything: LoadControl disposes every child control and builds one new Indicator per non-null
 * descriptor. It lays them left to right, then wraps to a new row or runs on past the edge
 * according to Overflow. Most property setters and the Set helpers change a field or a descriptor
 * and then call LoadControl, so each change costs a full rebuild. Lookups by position or name
 * return descriptors, not the controls built from them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CommonWin.Util;
using CommonWin.Controls;
using Common.Logging;
using Common.Util;
using Common;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes
{
	/// <summary>
	/// Summary description for IndicatorPortalPane.
	/// </summary>
	public class IndicatorPortalPane : PortalPaneBase
	{
		/// <summary>
		/// Handler signature for the click events; the IndicatorEventArgs is built from the
		/// Indicator control that was clicked.
		/// </summary>
		public delegate void IndicatorEventHandler(object sender, IndicatorEventArgs e);

		public event IndicatorEventHandler IndicatorClicked;
		public event IndicatorEventHandler IndicatorDoubleClicked;

		/// <summary>
		/// May be null, in which case the pane is left empty. Its entries may also be null, and the
		/// layout skips them.
		/// </summary>
		private IndicatorDescription[] m_indicators;
		/// <summary>
		/// Layout starts at (left margin, top margin). The right margin is only reserved in
		/// LoadControl's fit test, and the vertical and horizontal gaps separate rows and
		/// neighbours.
		/// </summary>
		private int m_topMargin = 4;
		private int m_leftMargin = 4;
		private int m_rightMargin = 4;
		private int m_verticalGapBetweenRows = 4;
		private int m_horizontalGap = 4;
		/// <summary>
		/// With Horizontally, a row that no longer fits keeps running past the right edge; any
		/// other value wraps to a new row.
		/// </summary>
		private OverflowType m_overflowType;
        private ImageList m_defaultImageList;
        private string m_defaultImageKey;
        private int m_topGap;
        private int m_bottomGap;
        private int m_titleToImageGap;
        private int m_imageToSubscriptGap;
        private int m_leftGap;
        private int m_rightGap;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// At this point Indicators is still null, so LoadControl only clears the controls.
        /// </summary>
        public IndicatorPortalPane()
		{
			InitializeComponent();
			LoadControl();
		}

		#region Properties

		public IndicatorDescription[] Indicators
		{
			get{return m_indicators;}
			// Keeps the caller's array by reference. Changes the caller makes to its elements
			// later do not show until something calls LoadControl again.
			set
			{
				m_indicators = value;
				LoadControl();
			}
		}

		/// <summary>
		/// Like the other layout setters, this stores the value and rebuilds every indicator
		/// control at once. Setting several properties in a row therefore rebuilds several times.
		/// </summary>
		public int TopMargin
		{
			get{return this.m_topMargin;}
			set
			{
				m_topMargin = value;
				LoadControl();
			}
		}

		public int LeftMargin
		{
			get{return this.m_leftMargin;}
			set
			{
				m_leftMargin = value;
				LoadControl();
			}
		}

		public int RightMargin
		{
			get{return this.m_rightMargin;}
			set
			{
				m_rightMargin = value;
				LoadControl();
			}
		}

		public int VerticalGapBetweenRows
		{
			get{return this.m_verticalGapBetweenRows;}
			set
			{
				m_verticalGapBetweenRows = value;
				LoadControl();
			}
		}

		public int HorizontalGap
		{
			get{return this.m_horizontalGap;}
			set
			{
				m_horizontalGap = value;
				LoadControl();
			}
		}

		public OverflowType Overflow
		{
			get{return this.m_overflowType;}
			set
			{
				m_overflowType = value;
				LoadControl();
			}
		}

		/// <summary>
		/// Stores the list, then gives it to every descriptor whose own image list was never set,
		/// and rebuilds. A null list is stored but applied to nothing.
		/// </summary>
		public ImageList DefaultImages
		{
			get{return this.m_defaultImageList;}
			set
			{
				this.m_defaultImageList = value;
				SetDefaultImages(m_defaultImageList);
			}
		}

        /// <summary>
        /// Only stores the key; no descriptor or control is changed here.
        /// </summary>
        public string DefaultImageKey
        {
            get { return this.m_defaultImageKey; }
            set { this.m_defaultImageKey = value; }
        }

        public int TopGap
        {
            get { return m_topGap; }
            set
            {
                m_topGap = value;
                LoadControl();
            }
        }

        public int BottomGap
        {
            get { return m_bottomGap; }
            set
            {
                m_bottomGap = value;
                LoadControl();
            }
        }

        public int TitleToImageGap
        {
            get { return m_titleToImageGap; }
            set
            {
                m_titleToImageGap = value;
                LoadControl();
            }
        }

        public int ImageToSubscriptGap
        {
            get { return m_imageToSubscriptGap; }
            set
            {
                m_imageToSubscriptGap = value;
                LoadControl();
            }
        }

        public int LeftGap
        {
            get { return m_leftGap; }
            set
            {
                m_leftGap = value;
                LoadControl();
            }
        }

        public int RightGap
        {
            get { return m_rightGap; }
            set
            {
                m_rightGap = value;
                LoadControl();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the pane from scratch: old controls are disposed, and new Indicators are
        /// created and positioned from the descriptors. Each control is created one step ahead so
        /// its width can decide whether it still fits on the current row.
        /// </summary>
        protected void LoadControl()
        {
            IList      indicators;
            int        x;
            int        y;
            int        width;
            int        height;
            int        indicatorCount;
            int        index;

            // The copy is needed because Clear empties the collection; the copied references are
            // then used to dispose the old controls and release their handles.
            Control[] oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (Control oldControl in oldControls)
                oldControl.Dispose();
            indicators = this.Indicators;
            if(null != indicators)
            {
                x = m_leftMargin;
                y = m_topMargin;
                width = 0;
                height = 0;

				// The index counts every entry, nulls included, so the lookahead at
				// indicators[index + 1] stays aligned with the foreach position.
				index  = 0;
				indicatorCount = indicators.Count;

                // Carries the control built during the previous iteration's lookahead into this
                // one, so each descriptor is turned into a control only once.
                Indicator currentIndicator = null;

				foreach(IndicatorDescription ind in indicators)
				{
                    Logs.Dbg.Log(ind, this, "LoadControl", "No descriptor at " + index);
                    if(null != ind)
                    {
                        Indicator indicator = null;
                        if (currentIndicator != null)
                        {
                            indicator = currentIndicator;
                            currentIndicator = null;
                        }
                        else
                        {
                            indicator = GetIndicatorFrom(ind);
                        }

                        indicator.Top  = y;
                        indicator.Left = x;

                        this.Controls.Add(indicator);
                        // The width is this control's own width. The height tracks the tallest
                        // control in the current row and sets how far the next row moves down.
                        width = indicator.Width;

                        if(indicator.Height > height)
                            height = indicator.Height;
                    }

                    // Increment position
                    int extraSpaceRequired = 0;
                    // The last entry has no successor, so no advance is computed after it.
                    if (index < indicatorCount - 1)
                    {
                        IndicatorDescription ind2 = (IndicatorDescription)indicators[index + 1];
                        Logs.Dbg.Log(ind2, this, "LoadControl", "No descriptor at " + (index + 1));
                        if (ind2 != null)
                        {
                            // The next control is built now so its width can enter the fit test;
                            // it is placed on the next iteration rather than rebuilt.
                            currentIndicator = GetIndicatorFrom(ind2);
                            extraSpaceRequired = currentIndicator.Width;
                        }

                        // Checks whether this control, a gap, the next control and the right
                        // margin still fit in the pane width. Example: with width 200, margins and
                        // gaps of 4 and controls 60 wide, the first control at x=4 gives
                        // 4+60+4+60+4=132, which fits, so x becomes 68. The second gives 196,
                        // which fits, so x becomes 132. At the third, 260 exceeds 200, so the
                        // fourth control goes to a new row.
                        if (x + width + this.m_horizontalGap + extraSpaceRequired + this.m_rightMargin > this.Width)
                        {
                            if(m_overflowType == OverflowType.Horizontally)
                                x += width + this.m_horizontalGap;
                            else
                            {
                                // Wraps to a new row: x goes back to the left margin, y moves down
                                // by the tallest control in the row plus the row gap, and the
                                // height is reset for the new row.
                                x = m_leftMargin;
                                y += height + this.m_verticalGapBetweenRows;
                                height = 0;
                            }
                        }
                        else
                        {
                            x += width + this.m_horizontalGap;
                        }
			        }

                    index++;
				}
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Create a visual object for an indicator from its descriptor
		/// </summary>
		/// <param name="descriptor"></param>
		/// <returns></returns>
		protected Indicator GetIndicatorFrom(IndicatorDescription descriptor)
		{
			// Click handlers are attached to each new control here. Because every rebuild disposes
			// the old controls, only the current controls raise the pane's events.
			Indicator indicator = new Indicator(descriptor);
			IndicatorHelper.SetControlPropertiesFromDescriptor(indicator, descriptor);
			indicator.Click += new EventHandler(this.OnIndicatorClicked);
			indicator.DoubleClick += new EventHandler(this.OnIndicatorDoubleClicked);
			return indicator;
		}
        #endregion

        #region Event Handlers

        /// <summary>
        /// An indicator was clicked
        /// </summary>
        /// <param name="sender">The indicator</param>
        /// <param name="e">Event arguments</param>
        private void OnIndicatorClicked(object sender, EventArgs e)
        {
            // The cast relies on the sender being an Indicator; only controls made by
            // GetIndicatorFrom subscribe this handler.
            if (this.IndicatorClicked != null)
                IndicatorClicked(sender, new IndicatorEventArgs((Indicator)sender));
        }

        /// <summary>
        /// An indicator was double clicked
        /// </summary>
        /// <param name="sender">The indicator</param>
        /// <param name="e">Event arguments</param>
        private void OnIndicatorDoubleClicked(object sender, EventArgs e)
        {
            if (this.IndicatorDoubleClicked != null)
                IndicatorDoubleClicked(sender, new IndicatorEventArgs((Indicator)sender));
        }

		#endregion

		#region Indicator Utility Methods

        /// <summary>
        /// Get the indicator at a specified position
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public IndicatorDescription GetIndicatorAt(int position)
        {
            // Returns null when there is no array or the position is negative or past the end.
            IndicatorDescription ind = null;
            IndicatorDescription[] indicators = (IndicatorDescription[])this.Indicators;
            if(null != indicators)
            {
                if(indicators.Length > position && position >= 0)
                {
                    ind = indicators[position];
                }
            }
            return ind;
        }

        /// <summary>
        /// Set the indicator at a specified position
        /// </summary>
        /// <param name="indicator"></param>
        /// <param name="position"></param>
        public void SetIndicatorAt(IndicatorDescription indicator, int position)
        {
            Logs.Dbg.Log(indicator, this, "SetIndicatorAt", "No stoplight descriptor provided");
			if(indicator != null)
			{
				IndicatorDescription[] indicators = (IndicatorDescription[])this.Indicators;
				if(null != indicators)
				{
					if(indicators.Length > position && position >= 0)
					{
						// Writes into the same array the property returned, then reassigns it. The
						// reassignment is what makes the setter call LoadControl, since the
						// element change alone would not rebuild.
						indicators[position] = indicator;
						this.Indicators = indicators;
					}
				}
			}
		}

        /// <summary>
        /// Get an indicator with a specified name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IndicatorDescription GetIndicatorNamed(string name)
        {
            // Returns the first descriptor whose Name equals the given string under ordinal
            // comparison, or null when the name is empty, there is no array, or nothing matches.
            IndicatorDescription ind = null;
            Logs.Dbg.Log(HelperClassBase.EmptyObject(name), this, "GetIndicatorNamed", "No name provided");
            if(!HelperClassBase.EmptyObject(name))
            {
                IndicatorDescription[] indicators = (IndicatorDescription[])this.Indicators;
                if(null != indicators)
                {
                    foreach(IndicatorDescription currentIndicator in indicators)
                    {
                        if(currentIndicator.Name == name)
                        {
                            ind = currentIndicator;
                            break;
                        } // end of if test
                    } // end of loop
                } // end of if test
            } // end of if test

            return ind;
        }

        /// <summary>
        /// Set an indicator named to a specified indicator
        /// </summary>
        /// <param name="indicator"></param>
        /// <param name="name"></param>
        public void SetIndicatorNamed(IndicatorDescription indicator, string name)
        {
            // Replaces the first non-null descriptor with a matching name, rebuilds and returns at
            // once. If nothing matches, the array is left alone and nothing is rebuilt.
            Logs.Dbg.Log(indicator, this, "SetIndicatorAt", "No stoplight descriptor provided");
			if(indicator != null)
			{
                Logs.Dbg.Log(HelperClassBase.EmptyObject(name), this, "SetIndicatorAt", "No name provided");
                if(!HelperClassBase.EmptyObject(name))
                {
                    IndicatorDescription[] indicators = (IndicatorDescription[])this.Indicators;
                    if(null != indicators)
                    {
						for(int i = 0; i < indicators.Length; i++)
						{
							IndicatorDescription currentIndicator = indicators[i];
							Logs.Dbg.Log(currentIndicator, this, "SetIndicatorAt", "No stoplight at " + i);
							if(null != currentIndicator)
							{
								if(currentIndicator.Name == name)
								{
									indicators[i] = indicator;
									this.Indicators = indicators;
									return;
								} // end of if test
							}
						} // end of loop
                    } // end of if test
                } // end of if test
            } // end of if test
            return;
        }

        protected Indicator GetIndicator(string indicatorName)
        {
            // Returns whatever the matching descriptor's GetTheRealIndicator gives, or null when
            // the name is empty or no descriptor has that name.
            Indicator ind = null;
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "GetIndicator", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                IndicatorDescription descriptor = GetDescriptor(indicatorName);
                Logs.Dbg.Log(descriptor, this, "", "No descriptor found with the name '" + indicatorName + "'");
                if(null != descriptor)
                {
                    ind = descriptor.GetTheRealIndicator();
                }
            }
            return ind;
        }

        /// <summary>
        /// Method to find the descriptor for a named indicator
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        protected IndicatorDescription GetDescriptor(string indicatorName)
        {
            // The same first-match search by name as GetIndicatorNamed; the Set helpers below use
            // it to find the descriptor to change.
            IndicatorDescription ind = null;
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "GetDescriptor", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                IndicatorDescription[] indicators = (IndicatorDescription[])this.Indicators;
                if(null != indicators)
                {
                    foreach(IndicatorDescription indicator in indicators)
                    {
                        if(indicator.Name == indicatorName)
                        {
                            ind = indicator;
                            break;
                        }
                    }
                }
            }
            return ind;
        }

        /// <summary>
        /// Set the title of the indicator sub included
        /// </summary>
        /// <param name="indicatorName">The name of the sub indicator to modify</param>
        /// <param name="title">The text to set into the title</param>
        public void SetIndicatorTitle(string indicatorName, string title)
        {
            // Changes the matching descriptor object itself, which is the one held in the array,
            // then rebuilds so the new Indicator shows the title. If the name or title is empty,
            // or no descriptor matches, nothing happens.
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "SetIndicatorTitle", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                Logs.Dbg.Log(EmptyObject(title), this, "SetIndicatorTitle", "No title provided");
                if(!EmptyObject(title))
                {
                    IndicatorDescription descriptor = this.GetDescriptor(indicatorName);
                    Logs.Dbg.Log(descriptor, this, "SetIndicatorTitle", "No descriptor found for '" + indicatorName + "'");
                    if(null != descriptor)
                    {
                        descriptor.Title = title;
                        LoadControl();
                    }
                }
            }
        }

        /// <summary>
        /// Set the subscript of the indicator sub included
        /// </summary>
        /// <param name="indicatorName">The name of the sub indicator to modify</param>
        /// <param name="subscript">The text to set into the subscript</param>
        public void SetIndicatorSubscript(string indicatorName, string subscript)
        {
            // Works like SetIndicatorTitle but for the subscript; an empty subscript leaves the
            // descriptor unchanged.
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "SetIndicatorSubscript", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                Logs.Dbg.Log(EmptyObject(subscript), this, "SetIndicatorSubscript", "No subscript provided");
                if(!EmptyObject(subscript))
                {
                    IndicatorDescription descriptor = GetDescriptor(indicatorName);
                    Logs.Dbg.Log(descriptor, this, "SetIndicatorSubscript", "No descriptor found for '" + indicatorName + "'");
                    if(null != descriptor)
                    {
                        descriptor.Subscript = subscript;
                        LoadControl();
                    }
                }
            }
        }

        /// <summary>
        /// Set the imageKey of the indicator sub included
        /// </summary>
        /// <param name="indicatorName">The name of the sub indicator to modify</param>
        /// <param name="imageKey">The imageKey to set into the stoplight</param>
        public void SetIndicatorImageKey(string indicatorName, string imageKey)
        {
            // Sets the matching descriptor's image key and rebuilds; an empty key or an unknown
            // name changes nothing.
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "SetIndicatorImageKey", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                Logs.Dbg.Log(EmptyObject(imageKey), this, "SetIndicatorImageKey", "No image key provided");
                if(!EmptyObject(imageKey))
                {
                    IndicatorDescription descriptor = GetDescriptor(indicatorName);
                    Logs.Dbg.Log(descriptor, this, "SetIndicatorImageKey", "No descriptor found for '" + indicatorName + "'");
                    if(null != descriptor)
                    {
                        descriptor.ImageKey = imageKey;
                        LoadControl();
                    }
                }
            }
        }

        /// <summary>
        /// Set the image list of the indicator sub included
        /// </summary>
        /// <param name="indicatorName">The name of the sub indicator to modify</param>
        /// <param name="images">The imageList to set into the stoplight</param>
        public void SetIndicatorImage(string indicatorName, ImageList images)
        {
            // Sets the matching descriptor's image list and rebuilds; a null list or an unknown
            // name changes nothing.
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "SetIndicatorImage", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                Logs.Dbg.Log(images, this, "SetIndicatorImage", "No images provided");
                if(null != images)
                {
                    IndicatorDescription descriptor = GetDescriptor(indicatorName);
                    Logs.Dbg.Log(descriptor, this, "SetIndicatorImage", "No descriptor found for '" + indicatorName + "'");
                    if(null != descriptor)
                    {
                        descriptor.Images = images;
                        LoadControl();
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Fills in only descriptors whose ImageListHasBeenSet is false, so per-indicator lists are
        /// kept. With a non-null list it rebuilds even when there are no descriptors.
        /// </summary>
        protected void SetDefaultImages(ImageList images)
        {
            Logs.Dbg.Log(images, this, "SetDefaultImages", "No images provided");
            if(null != images)
            {
                if(null != this.Indicators)
                {
                    foreach(IndicatorDescription indicator in this.Indicators)
                    {
                        if(false == indicator.ImageListHasBeenSet)
                            indicator.Images = images;
                    }
                }
                LoadControl();
            }
            return;
        }

        /// <summary>
        /// Fills in only descriptors whose ImageKeyHasBeenSet is false, then rebuilds; an empty key
        /// changes nothing.
        /// </summary>
        protected void SetDefaultImageKey(string imageKey)
        {
            Logs.Dbg.Log(EmptyObject(imageKey), this, "SetDefaultImageKey", "No image key provided");
            if(!EmptyObject(imageKey))
            {
                if(null != this.Indicators)
                {
                    foreach(IndicatorDescription indicator in this.Indicators)
                    {
                        if(false == indicator.ImageKeyHasBeenSet)
                            indicator.ImageKey = imageKey;
                    }
                }

                LoadControl();
            }
        }

        /// <summary>
        /// The tag is not checked, so null is stored like any other value before the rebuild.
        /// </summary>
        public void SetIndicatorTag(string indicatorName, object tag)
        {
            Logs.Dbg.Log(EmptyObject(indicatorName), this, "SetIndicatorTag", "No indicator name provided");
            if(!EmptyObject(indicatorName))
            {
                IndicatorDescription descriptor = GetDescriptor(indicatorName);
                Logs.Dbg.Log(descriptor, this, "SetIndicatorTag", "No descriptor found for '" + indicatorName + "'");
                if(null != descriptor)
                {
                    descriptor.Tag = tag;
                    LoadControl();
                }
            }
        }

		#endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        }
    }
}
