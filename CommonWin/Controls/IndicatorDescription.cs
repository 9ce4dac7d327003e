using System.Drawing;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls
{
    /// <summary>
    /// Describes the initial state of an indicator control.
    /// </summary>
    public class IndicatorDescription : BaseClass
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IndicatorDescription()
        {
        }
        /// <summary>
        /// Construction taking in the three common strings.
        /// </summary>
        /// <param name="name">Hidden title of description.</param>
        /// <param name="title">Upper text of description.</param>
        /// <param name="subscript">Over image text of description.</param>
        public IndicatorDescription(string name, string title, string subscript)
        {
            // The constructor goes through the public setters, so each value is logged and wrapped
            // the same way as a later assignment. No indicator is attached yet, so nothing is
            // forwarded.
            Name = name;
            Title = title;
            Subscript = subscript;
        }
        #region Properties
        /// <summary>
        /// The name of the item that does not appear on the label (but probably appears in a list somewhere.)
        /// </summary>
        public string Name
        {
            get
            {
                return NewString(m_name);
            }
            set
            {
                Logs.Dbg.Log(value, this, "Name", "No name provided");
                m_name = NewString(value);
                // Every setter follows this pattern. It stores the value here and forwards it only
                // when an indicator is attached. Without one, the value is only stored.
                // SetTheRealIndicator does not push it later; it pushes only Tag.
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.Name = m_name;
                }
            }
        }
        /// <summary>
        /// Gets or sets the tag of the indicator.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.Tag = m_tag;
                }
            }
        }

        /// <summary>
        /// The title text of the indicator that appears almost above the image of an indicator.
        /// </summary>
        public string Title
        {
            get
            {
                return NewString(m_title);
            }
            set
            {
                Logs.Dbg.Log(value, this, "Name", "No title provided");
                m_title = NewString(value);
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.Title = m_title;
                }
            }
        }
        /// <summary>
        /// The minor text that appears above the image in addition to the Title text.
        /// </summary>
        public string Subscript
        {
            get
            {
                return NewString(m_subscript);
            }
            set
            {
                // This goes through SetTheSubscriptWithoutAlteringControl, so the subscript is
                // stored as given. Unlike Name and Title, it gets no logging and no NewString
                // wrapping.
                SetTheSubscriptWithoutAlteringControl(value);
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.Subscript = m_subscript;
                }
            }
        }
        /// <summary>
        /// The pixels that show above the title text in the indicator.
        /// </summary>
        public int TopGap
        {
            get
            {
                return m_topGap;
            }
            set
            {
                m_topGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.TopGap = m_topGap;
                }
            }
        }
        /// <summary>
        /// The pixels that show below the subscript text in the indicator.
        /// </summary>
        public int BottomGap
        {
            get
            {
                return m_bottomGap;
            }
            set
            {
                m_bottomGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.BottomGap = m_bottomGap;
                }
            }
        }
        /// <summary>
        /// The pixels that show between the title text and the image in the indicator.
        /// </summary>
        public int TitleToImageGap
        {
            get
            {
                return m_titleToImageGap;
            }
            set
            {
                m_titleToImageGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.TitleToImageGap = m_titleToImageGap;
                }
            }
        }

        /// <summary>
        /// The pixels that show between the image and the subscript text in the indicator.
        /// </summary>
        public int ImageToSubscriptGap
        {
            get
            {
                return m_imageToSubscriptGap;
            }
            set
            {
                m_imageToSubscriptGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.ImageToSubscriptGap = m_imageToSubscriptGap;
                }
            }
        }
        /// <summary>
        /// The pixels to show to the left of the image in the indicator.
        /// </summary>
        public int LeftGap
        {
            get
            {
                return m_leftGap;
            }
            set
            {
                m_leftGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.LeftGap = m_leftGap;
                }
            }
        }
        /// <summary>
        /// The pixels to show to the right of the image in the indicator.
        /// </summary>
        public int RightGap
        {
            get
            {
                return m_rightGap;
            }
            set
            {
                m_rightGap = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.RightGap = m_rightGap;
                }
            }
        }
        /// <summary>
        /// The key to the hopefully existing image in the image list that is assigned to the indicator.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return HelperClassBase.NewString(m_imageKey);
            }
            set
            {
                m_imageKey = HelperClassBase.NewString(value);
                // Only this setter raises the flag. SetTheImageKeyWithoutAlteringControl and
                // SetDefaultImageKey leave it false. Once ImageKey has been assigned here,
                // SetDefaultImageKey no longer changes the key.
                m_imageKeyHasBeenSet = true;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.ImageKey = m_imageKey;
                }
            }
        }
        /// <summary>
        /// Gets the image for the image key from the image list, or null when either has not been set.
        /// This value cannot be set.
        /// </summary>
        public Image TheImage
        {
            get
            {
                Image theImage = null;
                // Both fields start with values: the key is "Default" and the list is an empty
                // ImageList. Even so, this returns null until ImageKey and Images have both been
                // assigned. It also returns null if Images was assigned null. A key that is not in
                // the list yields null from the collection's string indexer.
                if (m_imageKeyHasBeenSet && m_imageListHasBeenSet && m_imageList != null)
                {
                    theImage = m_imageList.Images[m_imageKey];
                }
                return theImage;
            }
        }
        /// <summary>
        /// The image list for the indicator.
        /// </summary>
        public ImageList Images
        {
            get
            {
                return m_imageList;
            }
            set
            {
                // Setting Images, even to null, marks the list as explicitly set. After that,
                // every SetDefaultImages call is ignored.
                SetTheImagesWithoutAlteringControl(value);
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.Images = m_imageList;
                }
            }
        }
        /// <summary>
        /// Set to true if a default image list is explicitly passed in vs. a provided one.
        /// Default: false
        /// </summary>
        public bool ImageListHasBeenSet
        {
            // This becomes true after the Images setter or SetTheImagesWithoutAlteringControl, and
            // nothing resets it.
            get
            {
                return m_imageListHasBeenSet;
            }
        }

        /// <summary>
        /// Set to true if a default image key has been specified by the incoming image list.
        /// Default: false
        /// </summary>
        public bool ImageKeyHasBeenSet
        {
            // This becomes true only through the ImageKey setter, and nothing resets it.
            get
            {
                return m_imageKeyHasBeenSet;
            }
        }
        /// <summary>
        /// The background color of the control.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.BackColor = m_backColor;
                }
            }
        }
        /// <summary>
        /// The text color of the control.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
            set
            {
                m_foreColor = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    indic.ForeColor = m_foreColor;
                }
            }
        }
        /// <summary>
        /// The font of the control.
        /// </summary>
        public Font TheFont
        {
            get
            {
                return m_font;
            }
            set
            {
                m_font = value;
                Indicator indic = GetTheRealIndicator();
                if (indic != null)
                {
                    // The description's TheFont maps onto the indicator's Font.
                    indic.Font = m_font;
                }
            }
        }
        #endregion
        #region Misc Methods
        /// <summary>
        /// The actual indicator represented by this description.
        /// </summary>
        /// <param name="indicator">The indicator this description belongs to.</param>
        public void SetTheRealIndicator(Indicator indicator)
        {
            // Only Tag is copied onto a newly attached indicator. Text, gaps, colours, images and
            // font stored earlier are not pushed. Passing null detaches the indicator, so later
            // setters update only the fields here.
            m_theRealIndicator = indicator;
            if (indicator != null)
            {
                m_theRealIndicator.Tag = m_tag;
            }
        }
        /// <summary>
        /// Gets the actual indicator.
        /// </summary>
        /// <returns>The indicator actaully related to this description.</returns>
        public Indicator GetTheRealIndicator()
        {
            return m_theRealIndicator;
        }
        /// <summary>
        /// This method sets the images on this description only if it has not been set yet, see <see cref="ImageListHasBeenSet" />.
        /// </summary>
        /// <param name="images">The default images.</param>
        public void SetDefaultImages(ImageList images)
        {
            Logs.Dbg.Log(images, this, "SetDefaultImages", "No images provided");
            // A null list is ignored. This path never sets m_imageListHasBeenSet, so a later
            // default can replace an earlier one until Images is set explicitly.
            if (images != null && !ImageListHasBeenSet)
            {
                m_imageList = images;
                Indicator indic = m_theRealIndicator;
                if (indic != null)
                {
                    indic.Images = images;
                }
            }
        }
        /// <summary>
        /// This method sets the image key on this description only if it has not been set yet, see <see cref="ImageKeyHasBeenSet" />.
        /// </summary>
        /// <param name="imageKey">The default image key.</param>
        public void SetDefaultImageKey(string imageKey)
        {
            Logs.Dbg.Log(EmptyObject(imageKey), this, "SetDefaultImages", "No image key provided");
            // An empty key is ignored. As with SetDefaultImages, the flag is not raised here, so
            // repeated defaults overwrite each other until the ImageKey setter is used.
            if (!EmptyObject(imageKey) && !ImageKeyHasBeenSet)
            {
                m_imageKey = NewString(imageKey);
                Indicator indic = m_theRealIndicator;
                if (indic != null)
                {
                    indic.ImageKey = imageKey;
                }
            }
        }
        #endregion
        #region Set Control Values without Altering Control's Display
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheNameWithoutAlteringControl(string val)
        {
            // Each of these methods writes only the backing field. There is no logging and nothing
            // is forwarded to the attached indicator, so the displayed control keeps its current
            // value.
            m_name = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheTitleWithoutAlteringControl(string val)
        {
            m_title = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheSubscriptWithoutAlteringControl(string val)
        {
            m_subscript = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheTopGapWithoutAlteringControl(int val)
        {
            m_topGap = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheBottomGapWithoutAlteringControl(int val)
        {
            m_bottomGap = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheTitleToImageGapWithoutAlteringControl(int val)
        {
            m_titleToImageGap = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheImageToSubscriptGapWithoutAlteringControl(int val)
        {
            m_imageToSubscriptGap = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheLeftGapWithoutAlteringControl(int val)
        {
            m_leftGap = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheRightGapWithoutAlteringControl(int val)
        {
            m_rightGap = val;
        }
        /// <summary>
        /// Set local variable only to set value.
        /// </summary>
        public void SetTheImageKeyWithoutAlteringControl(string val)
        {
            // Unlike the other field-only setters, this one wraps the value with NewString. It
            // does not raise m_imageKeyHasBeenSet, so SetDefaultImageKey can still replace the key
            // afterwards.
            m_imageKey = NewString(val);
        }
        /// <summary>
        /// Set local variable only to set value.
        /// </summary>
        public void SetTheImagesWithoutAlteringControl(ImageList val)
        {
            // This does raise m_imageListHasBeenSet, so TheImage can use the list and
            // SetDefaultImages is blocked from then on.
            m_imageList = val;
            m_imageListHasBeenSet = true;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheBackgroundColorWithoutAlteringControl(Color val)
        {
            m_backColor = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheForegroundColorWithoutAlteringControl(Color val)
        {
            m_foreColor = val;
        }
        /// <summary>Set local variable only to set value.</summary>
        public void SetTheFontWithoutAlteringControl(Font val)
        {
            m_font = val;
        }
        #endregion
        /// <summary>
        /// The name of the item that is used for identification in the user interface.
        /// </summary>
        private string m_name;
        /// <summary>
        /// The optional tag that can be utilized for anything.
        /// </summary>
        private object m_tag;
        /// <summary>
        /// The big text that displays in the indicator.
        /// </summary>
        private string m_title;
        /// <summary>
        /// The smaller text that displays in the indicator.
        /// </summary>
        private string m_subscript;
        /// <summary>
        /// The key of the image within the image list that displays.
        /// </summary>
        private string m_imageKey = "Default";
        /// <summary>
        /// True when an image list has been set to override default opportunities.
        /// </summary>
        private bool m_imageListHasBeenSet = false;
        /// <summary>
        /// True when an image key has been set to override default opportunities.
        /// </summary>
        private bool m_imageKeyHasBeenSet = false;
        /// <summary>
        /// The image list that displays in the indicator.
        /// </summary>
        private ImageList m_imageList = new ImageList();
        /// <summary>
        /// The gap between the indicator and the top of the accompanying panel that is holding this control.
        /// </summary>
        private int m_topGap = 10;
        /// <summary>
        /// The gap between the indicator and the bottom of the accompanying panel that is holding this control.
        /// </summary>
        private int m_bottomGap = 10;
        /// <summary>
        /// The gap between the indicator title and the image within the indicator.
        /// </summary>
        private int m_titleToImageGap = 10;
        /// <summary>
        /// The gap between the indicator image and the indicator subscript.
        /// </summary>
        private int m_imageToSubscriptGap = 10;
        /// <summary>
        /// The gap between the indicator and the left of the accompanying panel that is holding this control.
        /// </summary>
        private int m_leftGap = 10;
        /// <summary>
        /// The gap between the indicator and the right of the accompanying panel that is holding this control.
        /// </summary>
        private int m_rightGap = 10;
        /// <summary>
        /// The background color of the control.
        /// </summary>
        private Color m_backColor = SystemColors.Window;
        /// <summary>
        /// The text color of the control.
        /// </summary>
        private Color m_foreColor = SystemColors.ControlText;
        /// <summary>
        /// The actual font of this indicator.
        /// </summary>
        private Font m_font;
        /// <summary>
        /// The actual indicator that displays for this description.
        /// </summary>
        private Indicator m_theRealIndicator;
    }
}
