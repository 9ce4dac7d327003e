using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Rights;
using CommonWin.Initializers;
using Common.Logging;
using CommonWin.Definitions;
using Common.Util;
using CommonWin.Navigation;
using CommonWin.Util;
using CommonData.Util;

namespace CommonWin.Forms
{
    /// <summary>
    /// FormBase - the base class for syste Forms
    /// </summary>
    public class FormBase : Form, IDumpInterface, INavigatedItem
    {
        protected const string NEED_TO_SAVE_CHANGES_MSG = "You will need to either save or abort your changes before you can complete this operation";
        public static string NL = Environment.NewLine;

        #region Instance Data
        private static WinSolutionInitializer m_initializer = null;
        private static UserRights m_userRights = null;
        /// <summary>
        /// Users of the currently set visual mode
        /// </summary>
        private Hashtable m_visualModeUsers = new Hashtable();
        /// <summary>
        /// visualMode - the current visualMode
        /// </summary>
        private VisualMode m_visualMode = VisualMode.EDIT;

        /// <summary>
        /// enablePeriodicRefresh - whether or not this form is to perform 
        /// a periodic refresh
        /// </summary>
        private bool m_enablePeriodicRefresh;

        /// <summary>
        /// periodicRefreshTimer - the System.Windows.Forms.Timer used for 
        /// periodic refreshes of the display
        /// </summary>
        private System.Windows.Forms.Timer m_periodicRefreshTimer = null;

        /// <summary>
        /// periodicRefreshInterval - the interval between every periodic refresh
        /// </summary>
        private uint m_periodicRefreshPeriod = 5;

        /// <summary>
        /// PeriodicRefresh - occurs when its time to perform a periodic refresh
        /// </summary>
        public event EventHandler PeriodicRefresh;

        /// <summary>
        /// components - the sys;tem components
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public FormBase()
        {
            // Visual styles
            Application.EnableVisualStyles();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.PeriodicRefresh += new EventHandler(this.OnPeriodicRefresh);
        }
        #endregion
        #region Properties
        /// <summary>
        /// EnablePeriodicRefresh (pseudo property) - sets/gets 
        /// whether or not this form is configured to perform periodic refreshes 
        /// of the display
        /// </summary>
        public bool EnablePeriodicRefresh
        {
            set
            {
                m_enablePeriodicRefresh = value;
                if ( m_enablePeriodicRefresh )
                {
                    this.StartPeriodicRefresh();
                }
                else
                {
                    this.StopPeriodicRefresh();
                }
            }
            get
            {
                return m_enablePeriodicRefresh;
            }
        }

        /// <summary>
        /// PeriodicRefreshPeriod (pseudo property) - sets/gets the periodic 
        /// refresh period - in seconds
        /// </summary>
        public uint PeriodicRefreshPeriod
        {
            set
            {
                m_periodicRefreshPeriod = value;
            }
            get
            {
                return m_periodicRefreshPeriod;
            }
        }
        #endregion
        #region Protected Interface
        /// <summary>
        /// GetNewInitializer - gets a new 
        /// CommonWin.Initializers.WinSolutionInitializer
        /// </summary>
        /// <returns>the 
        /// CommonWin.Initializers.WinSolutionInitializer</returns>
        protected virtual WinSolutionInitializer GetNewInitializer(
                bool isInDesignMode)
        {
            return new DefaultWinSolutionInitializer(isInDesignMode);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Dispose - called to dispose of this beast
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                StopPeriodicRefresh();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent - Required method for Designer support 
        /// - do not modify the contents of this method with the code 
        /// editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // FormBase
            // 
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size( 292, 260 );
            this.Name = "FormBase";
            this.Text = "FormBase";
            this.ParentChanged +=new EventHandler(OnParentChanged);
            this.ResumeLayout( false );
        }

        #endregion

        protected override void OnCreateControl()
        {
            string timedFunction = "Page.OnCreateControl()";
            string measuredFunction = "FormBase.OnCreateControl()";

            if ( ! this.DesignMode )
            {
                Logs.Trc.Log( 
                    WinTrcDefinitions.TRC_FORM_CREATIONS,
                    this,
                    "OnCreateControl",
                    "FormBase.OnCreateControl() called" );

                bool permitted = HasRightsToView();
                if ( ! permitted )
                {
                    Logs.Err.Log(
                        this,
                        "OnCreateControl",
                        "You do not have the right to view this form" );
                    Close();
                    return;
                }

                Logs.Trc.Log( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES, 
                    this, 
                    "OnCreateControl",
                    "Beginning to measure FormBase.OnCreateControl() times.." );
                Logs.Trc.Log( 
                    WinTrcDefinitions.TRC_ON_CREATES, 
                    this, 
                    "OnCreateControl",
                    "FormBase.OnCreateControl() called" );

                Logs.Trc.StartTiming( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES,
                    measuredFunction );

                string measuredFunction2 = "FormBase.RegisterGrids()";
                Logs.Trc.StartTiming( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES,
                    measuredFunction2 );

                Logs.Trc.StartTiming( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES,
                    timedFunction );
            }

            try
            {
                base.OnCreateControl ();
            }
            catch ( Exception ex )
            {
                Logs.Dbg.LogExceptionError( this, "OnCreateControl", ex );
            }

            if ( ! this.DesignMode)
            {
                Logs.Trc.LogAccumulatedTime( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES, 
                    this, 
                    "OnCreateControl",
                    timedFunction, 
                    true);
                Logs.Trc.LogAccumulatedTime( 
                    WinTrcDefinitions.TRC_FORM_METHOD_TIMES, 
                    this, 
                    "OnCreateControl",
                    measuredFunction, 
                    true);
            }
        }

        #endregion
        #region IDumpInterface Members
        /// <summary>
        /// Dump - dumps this beast to XML text - assumes an indenter
        /// </summary>
        /// <returns>The dump</returns>
        public virtual string Dump()
        {
            return Dump( new Common.BaseClasses.Indentation(), "" );
        }

        /// <summary>
        /// dump - dumps this beast to text - permits use of an indenter 
        /// and a prefix as well
        /// </summary>
        /// <param name="indenter">The indenter to accomplish indentation</param>
        /// <param name="prefix">The prefix string - used when in a 
        /// dumping collection</param>
        /// <returns>The dump</returns>
        public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
        {
            string toRet = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + NL;
            indenter.Indent();
            toRet += LoggingHelper.Dump( 
                indenter,
                HelperClassBase.ShortClassName( m_initializer ),
                "Initializer" );
            toRet += LoggingHelper.Dump( 
                indenter,
                m_visualModeUsers,
                "Visual Mode Users" );
            toRet += LoggingHelper.Dump( 
                indenter,
                m_visualMode.ToString(),
                "Visual Mode" );
            indenter.UnIndent();
            return toRet;
        }
        #endregion
        #region Protected Type Handling Shortcut Methods
        /// <summary>
        /// NewString
        /// 
        /// Protected convenience method to call object with same name 
        /// Ditto for each of the following
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns>New string (i.e. an Empty string in place of null)</returns>
        protected string NewString(string s)
        {
            return HelperClassBase.NewString( s );
        }

        /// <summary>
        /// EmptyString
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns>If string is empty or null, the result is true; 
        /// otherwise false</returns>
        protected bool EmptyString(string s)
        {
            return HelperClassBase.EmptyString( s );
        }

        /// <summary>
        /// EmptyObject
        /// </summary>
        /// <param name="obj">Object to check for emptiness</param>
        /// <returns>If object is null, the result is true; otherwise, false</returns>
        protected bool EmptyObject (object obj)
        {
            return HelperClassBase.EmptyObject( obj );
        }
        #endregion
        #region Path Utility Methods
        /// <summary>
        /// GetEXEPath() - gets the path to the EXE
        /// </summary>
        /// <returns></returns>
        public static string EXEPath()
        {
            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// GetNewGuid - returns a new, unique Guid (GloballyUniqueIdentifier)
        /// </summary>
        /// <returns>A new, unique Guid (GloballyUniqueIdentifier)</returns>
        protected Guid GetNewGuid()
        {
            return GuidHelper.GetNewGuid();
        }

        /// <summary>
        /// EmptyTrimmedString - determines whether or not a string is empty/null
        /// </summary>
        /// <param name="str">Handle to the string to evaluate</param>
        /// <returns>true if:
        /// a) The string is null,
        /// b) The string is empty (no characters), or
        /// c) The string contains only white space characters
        /// </returns>
        protected bool EmptyTrimmedString( string str )
        {
            bool toRet = true;
            if ( str != null )
            {
                string newString = NewString( str ).Trim();
                toRet = EmptyString( newString );
            }
            return toRet;
        }
        #endregion
        #region ListBox and ComboBox methods
        protected string GetSelectedItemTextString( ListBox control )
        {
            return ListBoxHelper.GetSelectedItemTextString( control );
        }

        protected string GetSelectedItemTextString( ComboBox control )
        {
            return ComboBoxHelper.GetSelectedItemTextString( control );
        }
        #endregion
        #region TextBox methods
        /// <summary>
        /// GetIntegerFrom - gets an integer from a text field,
        /// considers the empty string to be zero
        /// </summary>
        /// <param name="control">The control to get the integer from</param>
        /// <returns>The Int from the control</returns>
        protected int GetIntegerFrom( TextBox control )
        {
            return TextBoxHelper.GetIntegerFrom( control );
        }
        #endregion
        #region Guid misc methods
        /// <summary>
        /// GetGUIDFromSelectedValue - gets a Guid from a listbox which has 
        /// it (as a string) as the selected value
        /// </summary>
        /// <param name="control">The control to get the Guid from 
        /// (as the selcted string value)</param>
        /// <returns>The Guid from the control</returns>
        protected Guid GetGUIDFromSelectedValue( ListBox control )
        {
            Guid selectedCustomerId = Guid.Empty;

            Logs.Dbg.Log(
                control,
                this,
                "GetGUIDFromSelectedValue",
                "No control provided" );

            if ( control != null )
            {
                string selectedValueString = control.SelectedValue != null ? control.SelectedValue.ToString() : null;
                if ( selectedValueString != null && selectedValueString != "" )
                {
                    try
                    {
                        selectedCustomerId = new Guid( selectedValueString );
                    }
                    catch ( Exception ex )
                    {
                        Logs.Dbg.LogExceptionError( 
                            this,
                            "GetGUIDFromSelectedValue",
                            ex );
                    }
                }
            }
            return selectedCustomerId;
        }

        /// <summary>
        /// GetGUIDFromSelectedValue - gets a Guid from a combobox which has 
        /// it (as a string) as the selected value
        /// </summary>
        /// <param name="control">The control to get the Guid from 
        /// (as the selcted string value)</param>
        /// <returns>The Guid from the control</returns>
        protected Guid GetGUIDFromSelectedValue( ComboBox control )
        {
            Guid selectedCustomerId = Guid.Empty;

            Logs.Dbg.Log(
                control,
                this,
                "GetGUIDFromSelectedValue",
                "No control provided" );

            if ( control != null )
            {
                string selectedValueString = control.SelectedValue != null ? control.SelectedValue.ToString() : null;
                if ( selectedValueString != null && selectedValueString != "" )
                {
                    try
                    {
                        selectedCustomerId = new Guid( selectedValueString );
                    }
                    catch ( Exception ex )
                    {
                        Logs.Dbg.LogExceptionError( 
                            this,
                            "GetGUIDFromSelectedValue",
                            ex );
                    }
                }
            }
            return selectedCustomerId;
        }
        #endregion
        #region OnQueryCompleted event
        public virtual void OnQueryCompleted( object sender )
        {
        }
        #endregion
        #region Abort due to unsaved changes related methods
        /// <summary>
        /// AbortDueToUnsavedChanges - determines whether or not the a form 
        /// should stay put because an unsaved change is detected
        /// </summary>
        /// <returns>true if the navigation aborts, false if the user should 
        /// sit tight</returns>
        public virtual bool AbortDueToUnsavedChanges()
        {
            bool toRet = false;
            return toRet;
        }
        #endregion
        #region User rights related methods
        /// <summary>
        /// GetRights - gets the static UserRights object
        /// </summary>
        /// <returns>The static UserRights object</returns>
        public static UserRights GetRights()
        {
            return m_userRights;
        }

        /// <summary>
        /// SetRights - method which allows setting the UserRights object
        /// </summary>
        /// <param name="rights">The UserRights to set</param>
        public static void SetRights(UserRights rights)
        {
            m_userRights = rights;
            Logs.Trc.Log( 
                WinTrcDefinitions.TRC_USER_RIGHTS_OBJECT_CHANGES,
                "FormBase",
                "SetRights", 
                "UserRights set into Forms:" );
            Logs.Trc.Indent( 
                WinTrcDefinitions.TRC_USER_RIGHTS_OBJECT_CHANGES );
            Logs.Trc.LogDump( 
                WinTrcDefinitions.TRC_USER_RIGHTS_OBJECT_CHANGES,
                "FormBase",
                "SetRights", 
                rights );
            Logs.Trc.UnIndent( 
                WinTrcDefinitions.TRC_USER_RIGHTS_OBJECT_CHANGES );
        }

        /// <summary>
        /// ShortClassName - gets a protected convenience wrapper to the 
        /// help class' method of the same name
        /// </summary>
        /// <param name="obj">The object to access the short class name of</param>
        /// <returns>The short class name</returns>
        protected string ShortClassName( object obj )
        {
            return HelperClassBase.ShortClassName( obj );
        }

        /// <summary>
        ///	HasRights - determines whether or not the current UserRights
        ///	object has certain rights (see below)
        /// </summary>
        /// <param name="rights">The rights object to evaluate</param>
        /// <returns>
        /// the results of comparing the provided rights to 
        /// the current UserRights object: if the rights array object only 
        /// contains rights that are contained in the UserRights object 
        /// (i.e. all null elements count as well), then the result is true, 
        /// otherwise, false
        /// </returns>
        public bool HasRights( object[] rights )
        {
            bool toRet = false;
            Logs.Dbg.Log(
                rights,
                this,
                "HasRights",
                "No rights provided" );

            if ( rights != null )
            {
                toRet = true;
                int count = rights.Length;
                for ( int i = 0; i < count; i++ )
                {
                    object right = rights[ i ];
                    Logs.Dbg.Log(
                        right,
                        this,
                        "HasRights",
                        "No right at " + i );
                    if ( right != null )
                    {
                        toRet = HasRight( right );
                        if ( ! toRet )
                        {
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// HasRight - determines whether or not the current UserRights
        /// object has a certain right (see below)
        /// </summary>
        /// <param name="right">The right object to evaluate</param>
        /// <returns>true if the current UserRights object has the right, 
        /// false otherwise (also when no right or no UserRights object 
        /// is available)</returns>
        public bool HasRight( object right )
        {
            bool toRet = false;
            Logs.Dbg.Log(
                right,
                this,
                "HasRight",
                "No right provided for comparison" );

            if ( right != null )
            {
                UserRights rights = GetRights();
                Logs.Dbg.Log(
                    rights,
                    this,
                    "HasRight",
                    "No user rights found" );

                if ( rights != null )
                {
                    toRet = rights.HasRight( right );
                }
            }
            return toRet;
        }

        /// <summary>
        /// HasRightsToView - determines whether or not the current user 
        /// has the rights necessary to view this form based on the 
        /// current UserRights object's state
        /// </summary>
        /// <returns>true if the current user has the necessary rights to 
        /// view this form, false otherwise</returns>
        protected bool HasRightsToView()
        {
            bool toRet = true;
            object[] rights = OnGetRequiredRightsToView();
            if ( rights != null )
            {
                int count = rights.Length;
                for ( int i = 0; i < count; i++ )
                {
                    object right = rights[ i ];
                    Logs.Dbg.Log(
                        right,
                        this,
                        "HasRightsToView",
                        "No right at " + i );
                    if ( right !=  null )
                    {
                        toRet = HasRight( right );
                        if ( ! toRet )
                        {
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// HasRightsToEdit - determines whether or not the current user 
        /// has the rights necessary to make (and save to data) changes 
        /// in this form based on the current UserRights object's state
        /// 
        /// This method should be used internally by the form when deciding 
        /// whether or not to enable editing of any kind
        /// </summary>
        /// <returns>true if the current user has the necessary rights 
        /// to make (and save to data) changes in this form, false otherwise</returns>
        protected bool HasRightsToEdit()
        {
            bool toRet = true;
            object[] rights = OnGetRequiredRightsToEdit();
            if ( rights != null )
            {
                int count = rights.Length;
                for ( int i = 0; i < count; i++ )
                {
                    object right = rights[ i ];
                    Logs.Dbg.Log(
                        right,
                        this,
                        "HasRightsToEdit",
                        "No right at " + i );
                    if ( right != null )
                    {
                        toRet = HasRight( right );
                        if ( ! toRet )
                        {
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// HasRightsToDelete - determines whether or not the current user 
        /// has the rights necessary to make (and save to data) deletions 
        /// in this form based on the current UserRights object's state
        /// 
        /// This method should be used internally by the form when deciding 
        /// whether or not to enable editing of any kind
        /// </summary>
        /// <returns>true if the current user has the necessary rights 
        /// to make (and save to data) deletions in this form, false otherwise</returns>
        protected bool HasRightsToDelete()
        {
            bool toRet = true;
            object[] rights = OnGetRequiredRightsToDelete();
            if ( rights != null )
            {
                int count = rights.Length;
                for ( int i = 0; i < count; i++ )
                {
                    object right = rights[ i ];
                    Logs.Dbg.Log(
                        right,
                        this,
                        "HasRightsToDelete",
                        "No right at " + i );
                    if ( right != null )
                    {
                        toRet = HasRight( right );
                        if ( ! toRet )
                        {
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// OnGetRequiredRightsToView - method which is called to determine 
        /// what rights (from UserRights) are required to view this form
        /// 
        /// The AvailableRights defined in the framework assembly (what this 
        /// method must return to be of any use) are as follows (there are 
        /// rights for VIEW, EDIT, and DELETE):
        /// 
        /// Unit Management - AvailableRight.UNIT_MANAGEMENT_{OPERATION}
        /// Piece Management - AvailableRight.PIECE_MANAGEMENT_{OPERATION}
        /// Position Management - AvailableRight.POSITION_MANAGEMENT_{OPERATION}
        /// Location Management - AvailableRight.LOCATION_MANAGEMENT_{OPERATION}
        /// Version Management - AvailableRight.VERSION_MANAGEMENT_{OPERATION}
        /// Issue Management - AvailableRight.ISSUE_MANAGEMENT_{OPERATION}
        /// Settings Management - AvailableRight.SETTINGS_MANAGEMENT_{OPERATION}
        /// 
        /// OVERRIDE this method to define what rights (from UserRights) are 
        /// required to view this form (I.E. to edit AvailableRight.UNIT_MANAGEMENT_VIEW 
        /// inside of an array from this method!)    
        /// </summary>
        /// <returns></returns>
        protected virtual object[] OnGetRequiredRightsToView()
        {
            return null;
        }

        /// <summary>
        /// OnGetRequiredRightsToEdit - method which is called to determine 
        /// what rights (from UserRights) are required to make (and save to data) 
        /// changes to placeholders and to control which controls are enabled 
        /// (or not) on this form
        /// 
        /// The AvailableRights defined in the framework assembly (what this 
        /// method must return to be of any use) are as follows (there are 
        /// rights for VIEW, EDIT, and DELETE):
        /// 
        /// Unit Management - AvailableRight.UNIT_MANAGEMENT_{OPERATION}
        /// Piece Management - AvailableRight.PIECE_MANAGEMENT_{OPERATION}
        /// Position Management - AvailableRight.POSITION_MANAGEMENT_{OPERATION}
        /// Location Management - AvailableRight.LOCATION_MANAGEMENT_{OPERATION}
        /// Version Management - AvailableRight.VERSION_MANAGEMENT_{OPERATION}
        /// Issue Management - AvailableRight.ISSUE_MANAGEMENT_{OPERATION}
        /// Settings Management - AvailableRight.SETTINGS_MANAGEMENT_{OPERATION}
        /// 
        /// OVERRIDE this method to define what rights (from UserRights) are required 
        /// to edit (and save to data) any changes to placeholders (I.E. to edit 
        /// a unit, the submitit user must have agent rights to that unit)
        /// </summary>
        /// <returns></returns>
        protected virtual object[] OnGetRequiredRightsToEdit()
        {
            return null;
        }

        /// <summary>
        /// OnGetRequiredRightsToDelete - method which is called to determine 
        /// what rights (from UserRights) are required to make (and save to data) 
        /// changes to placeholders and to control which controls are enabled 
        /// (or not) on this form
        /// 
        /// The AvailableRights defined in the framework assembly (what this 
        /// method must return to be of any use) are as follows (there are 
        /// rights for VIEW, EDIT, and DELETE):
        /// 
        /// Unit Management - AvailableRight.UNIT_MANAGEMENT_{OPERATION}
        /// Piece Management - AvailableRight.PIECE_MANAGEMENT_{OPERATION}
        /// Position Management - AvailableRight.POSITION_MANAGEMENT_{OPERATION}
        /// Location Management - AvailableRight.LOCATION_MANAGEMENT_{OPERATION}
        /// Version Management - AvailableRight.VERSION_MANAGEMENT_{OPERATION}
        /// Issue Management - AvailableRight.ISSUE_MANAGEMENT_{OPERATION}
        /// Settings Management - AvailableRight.SETTINGS_MANAGEMENT_{OPERATION}
        /// 
        /// OVERRIDE this method to define what rights (from UserRights) are required 
        /// to delete (and save to data) any changes to placeholders (I.E. to delete 
        /// a unit, the submitit user must have agent rights to that unit)
        /// </summary>
        /// <returns></returns>
        protected virtual object[] OnGetRequiredRightsToDelete()
        {
            return null;
        }

        /// <summary>
        /// AbortDueToUnsavedChangesWithMessage - determines if the abort is the result of unsaved changes;
        /// displays message stating that fact if so - uses default message
        /// </summary>
        /// <returns></returns>
        public virtual bool AbortDueToUnsavedChangesWithMessage()
        {
            bool toRet = this.AbortDueToUnsavedChanges();
            if ( toRet )
            {
                MessageBox.Show(
                    this,
                    NEED_TO_SAVE_CHANGES_MSG,
                    ApplicationHelper.ProductName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
            }

            return toRet;
        }

        /// <summary>
        /// AbortDueToUnsavedChangesWithMessage - determines if the abort is the result of unsaved changes;
        /// displays message stating that fact if so
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public virtual bool AbortDueToUnsavedChangesWithMessage( string message )
        {
            bool toRet = AbortDueToUnsavedChanges();
            if ( toRet )
            {
                MessageBox.Show(
                    this,
                    message,
                    ApplicationHelper.ProductName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
            }

            return toRet;
        }
        #endregion
        #region Visual mode methods
        /// <summary>
        /// GetVisualMode - gets the current VisualMode
        /// </summary>
        /// <returns>The current VisualMode</returns>
        public virtual VisualMode GetVisualMode()
        {
            return m_visualMode;
        }

        /// <summary>
        /// SetVisualMode - sets the current VisualMode - and notifies all 
        /// of the m_visualModeUsers that the current VisualMode has indeed 
        /// has changed
        /// </summary>
        /// <param name="visualMode">The new visualMode</param>
        public void SetVisualMode( VisualMode visualMode )
        {
            m_visualMode = visualMode;

            OnVisualModeChanged();
        }

        /// <summary>
        /// OnVisualModeChanged - fires the event that lets people know that 
        /// the current VisualMode has indeed changed; utilized by SetVisualMode only
        /// </summary>
        protected void OnVisualModeChanged()
        {
            Logs.Dbg.Log(
                m_visualModeUsers,
                this,
                "OnVisualModeChanged",
                "No visual mode users collection found" );

            if ( m_visualModeUsers != null  )
            {
                int count = m_visualModeUsers.Count;
                for ( int i = 0; i < count; i++ )
                {
                    IVisualModeUser user = 
                        ( IVisualModeUser ) HashtableHelper.GetObjectAt( 
                            m_visualModeUsers, 
                            i );

                    Logs.Dbg.Log(
                        user,
                        this,
                        "OnVisualModeChanged",
                        "No visual mode user found at " + i );

                    if ( user != null )
                    {
                        user.OnVisualModeOfParentChanged();
                    }
                }
            }
        }

        /// <summary>
        /// OnGetVisualMode - the method by which an IVisualModeUser obtains the
        /// current VisualMode - caches users in a table of users for notification 
        /// purposes - identifies the user by its name or it's hashcode
        /// </summary>
        /// <param name="control">The IVisualModeUser which is requesting the current 
        /// VisualMode</param>
        /// <returns>The current VisualMode</returns>
        public virtual VisualMode OnGetVisualMode( IVisualModeUser control )
        {
            Logs.Dbg.Log(
                control,
                this,
                "OnGetVisualMode",
                "No visual mode user provided" );

            if ( control != null )
            {
                string nameToUse = control.GetName();
                if ( EmptyString( nameToUse ) )
                {
                    nameToUse = HelperClassBase.ShortClassName ( control ) + 
                        control.GetHashCode();
                    control.SetName( nameToUse );
                }

                if ( ! m_visualModeUsers. Contains ( nameToUse ) )
                {
                    m_visualModeUsers.Add( nameToUse, control );
                }
            }

            return GetVisualMode();
        }
        #endregion
        #region Periodic Refresh related methods
        /// <summary>
        /// OnPeriodicRefresh - the method which is called from a timer, which 
        /// in turn is called from an event within StartPeriodicRefresh - then 
        /// it's picked up here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPeriodicRefresh(object sender, EventArgs e)
        {
            try
            {
                OnPeriodicRefresh();
            }
            catch ( Exception ex )
            {
                Logs.Dbg.LogExceptionError(
                    this,
                    "OnPeriodicRefresh",
                    ex );
            }
        }

        /// <summary>
        /// OnPeriodicRefresh (Virtual) - the method which one overrides 
        /// for his/her own purposes (this should be the method which one codes his/her 
        /// refreshing code into)
        /// </summary>
        protected virtual void OnPeriodicRefresh()
        {
        }

        /// <summary>
        /// StartPeriodicRefresh - starts off the periodic 
        /// refresh of the display
        /// </summary>
        protected void StartPeriodicRefresh()
        {
            if ( m_periodicRefreshTimer !=  null )
            {
                m_periodicRefreshTimer.Stop();
                m_periodicRefreshTimer.Dispose();
                m_periodicRefreshTimer = null;
            }

            try
            {
                m_periodicRefreshTimer = new System.Windows.Forms.Timer();
                m_periodicRefreshTimer.Interval = 
                    ( int ) m_periodicRefreshPeriod * 1000;

                m_periodicRefreshTimer.Tick += 
                    new EventHandler( this.OnTimerClick);

                m_periodicRefreshTimer.Enabled = true;
                m_periodicRefreshTimer.Start();
            }
            catch ( Exception ex )
            {
                Logs.Dbg.LogExceptionError(
                    this,
                    "StartPeriodicRefresh",
                    ex );
            }
        }

        /// <summary>
        /// OnTimerClick - the event function which catches the timer 
        /// events from the form
        /// </summary>
        /// <param name="sender">The "this" parameter for this event</param>
        /// <param name="e">The cool object with all sorts of information 
        /// about the event</param>
        private void OnTimerClick(object sender, EventArgs e)
        {
            if ( this.PeriodicRefresh != null )
            {
                this.PeriodicRefresh( this, new EventArgs() );
            }
        }

        /// <summary>
        /// StopPeriodicRefresh - stops the periodic refresh (if there is one going on)
        /// </summary>
        protected void StopPeriodicRefresh()
        {
            if ( m_periodicRefreshTimer != null )
            {
                m_periodicRefreshTimer.Dispose();
                m_periodicRefreshTimer = null;
            } 
        }
        #endregion
        #region Parent changed related event
        /// <summary>
        /// OnParentChanged - messes with colors when parent changes control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParentChanged(object sender, EventArgs e)
        {
            OnVisualModeChanged();
        }
        #endregion
        #region Miscellaneous Properties
        /// <summary>
        /// RefreshDisplay - the method which refreshes the display - should 
        /// be overridden
        /// </summary>
        public virtual void RefreshDisplay()
        {
        }
        #endregion
        #region CurrentControl Interface
        /// <summary>
        /// NavigateTo - called when IT has been navigated to - assumes that 
        /// the page is a form, calls Show
        /// </summary>
        public virtual void NavigateTo()
        {
            this.Show();
        }

        /// <summary>
        /// NavigateFrom - called when IT is about to be navigated from
        /// </summary>
        public virtual void NavigateFrom()
        {
        }
        #endregion
        #region More User Rights Stuff
        /// <summary>
        /// SetRights - sets the user rights into a valid UserRights object
        /// </summary>
        /// <param name="rights">The rights array to use to set into the
        /// program's UserRights object</param>
        public static void SetRights( AvailableRight[] rights )
        {
            UserRights userRights = FormBase.GetRights();
            if ( userRights == null )
            {
                userRights = 
                    new UserRights( EnvironmentHelper.UserName() );
                FormBase.SetRights( userRights );
            }
            userRights.Set( rights );
        }
        #endregion
        #region DomainUserName And UserName
        /// <summary>
        /// DomainUserName - gets the domain user name 
        /// </summary>
        /// <returns></returns>
        public string DomainUserName()
        {
            return EnvironmentHelper.UserName();
        }

        /// <summary>
        /// DomainUserName - gets the username 
        /// </summary>
        /// <returns></returns>
        public string UserName()
        {
            return StringHelper.SubStringAfterLastInstanceOf(
                this.DomainUserName(),
                "/" );
        }
        #endregion
        #region App Settings Access Methods
        /// <summary>
        /// GetAppSettingsProperty - gets an AppSettings property 
        /// string value
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        public string GetAppSettingsProperty( string propertyName )
        {
            return ApplicationSettingsHelper.GetAppSettingsProperty( propertyName );
        }

        /// <summary>
        /// GetAppSettingsPropertyBool - gets an AppSettings property 
        /// string value as a boolean
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        protected bool GetAppSettingsPropertyBool( string name )
        {
            return ApplicationSettingsHelper.GetAppSettingsPropertyBool( name );
        }

        /// <summary>
        /// GetAppSettingsPropertyDecimal - gets an AppSettings property 
        /// string value as a decimal
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        protected decimal GetAppSettingsPropertyDecimal( string name )
        {
            return ApplicationSettingsHelper.GetAppSettingsPropertyDecimal( name );
        }

        /// <summary>
        /// GetAppSettingsPropertyInt - gets an AppSettings property 
        /// string value as an integer
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        protected int GetAppSettingsPropertyInt( string name )
        {
            return ApplicationSettingsHelper.GetAppSettingsPropertyInt( name );
        }

        /// <summary>
        /// GetAppSettingsPropertyString - gets an AppSettings property 
        /// string value as a string
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        protected string GetAppSettingsPropertyString( string name )
        {
            return ApplicationSettingsHelper.GetAppSettingsPropertyString( name );
        }

        /// <summary>
        /// GetAppSettingsPropertyGuid - gets an AppSettings property 
        /// string value as a Guid
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns>The AppSettings property</returns>
        protected Guid GetAppSettingsPropertyGuid( string name )
        {
            return ApplicationSettingsHelper.GetAppSettingsPropertyGuid( name );
        }
        #endregion
        #region ExitApplication methods
        /// <summary>
        /// ExitApplication - called to exit application - asks user if he/she
        /// is sure - uses default message
        /// </summary>
        protected virtual void ExitApplication()
        {
            this.ExitApplication( true );
        }

        /// <summary>
        /// ExitApplication - called to exit application - based on bool
        /// </summary>
        /// <param name="askIfSure">If true, asks user if he/she is sure about exiting 
        /// - uses default message</param>
        protected virtual void ExitApplication( bool askIfSure )
        {
            this.ExitApplication( askIfSure, "Are you SURE you want to exit this application?" );
        }

        /// <summary>
        /// ExitApplication - called to exit application - based on bool
        /// </summary>
        /// <param name="askIfSure">If true, asks user if he/she is sure about exiting 
        /// - uses message passed in</param>
        /// <param name="questionToAsk">The question to ask the user when asking 
        /// him/her if he/she is sure about exiting</param>
        protected virtual void ExitApplication( bool askIfSure, string questionToAsk )
        {
            this.ExitApplication( askIfSure, questionToAsk, 0 );
        }

        /// <summary>
        /// ExitApplication - called to exit application - based on bool
        /// </summary>
        /// <param name="askIfSure">If true, asks user if he/she is sure about exiting 
        /// - uses message passed in</param>
        /// <param name="questionToAsk">The question to ask the user when asking 
        /// him/her if he/she is sure about exiting</param>
        /// <param name="exitCode">The exit code to use for the application</param>
        protected virtual void ExitApplication( bool askIfSure, string questionToAsk, int exitCode )
        {
            bool reallyExit = true;
            if ( askIfSure )
            {
                reallyExit = this.AskUserIfSureApplicationShouldBeExited( questionToAsk );
            }

            if ( reallyExit )
            {
                Environment.ExitCode = exitCode;
                Application.Exit();
            }
        }

        /// <summary>
        /// AskUserIfSureApplicationShouldBeExited - called to ask user if he/she
        /// is sure about exiting - uses default question
        /// </summary>
        /// <returns>True if user is indeed sure</returns>
        protected virtual bool AskUserIfSureApplicationShouldBeExited()
        {
            return this.AskUserIfSureApplicationShouldBeExited( "Are you SURE you want to exit this application?" );
        }

        /// <summary>
        /// AskUserIfSureApplicationShouldBeExited - called to ask user if he/she
        /// is sure about exiting - uses passed in question
        /// </summary>
        /// <param name="questionToAsk">The question to ask the user when asking 
        /// him/her if he/she is sure about exiting</param>
        /// <returns>True if user is indeed sure</returns>
        protected virtual bool AskUserIfSureApplicationShouldBeExited( string questionToAsk )
        {
            bool toRet = true;
            DialogResult result = MessageBox.Show(
                this,
                questionToAsk,
                ApplicationHelper.ProductName(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning );

            if ( result != DialogResult.Yes )
            {
                toRet = false;
            }

            return toRet;
        }
        #endregion
        #region DoMain
        /// <summary>
        /// DoMain - the proper way to show an FormBase as the main form in the 
        /// current application - pass in your FormBase derivative object - 
        /// by default will not respawn the main system Form if the user
        /// accedentally closes it (and it isn't a nested form - no parents)
        /// </summary>
        /// <param name="mainForm">The FormBase to show as the main form</param>
        protected static void DoMain( FormBase mainForm )
        {
            DoMain( mainForm, false );
        }

        /// <summary>
        /// DoMain - the proper way to show an FormBase as the main form in the 
        /// current application - pass in your FormBase derivative object - if
        /// keepAlive is true, then the main system Form will keep coming back
        /// overyrespawn the main system Form if the user
        /// accedentally closes it (and it isn't a nested form - no parents)
        /// </summary>
        /// <param name="mainForm">The FormBase to show as the main form</param>
        /// <param name="keepAlive">Whether or not to keep coming back to this form</param>
        protected static void DoMain( FormBase mainForm, bool keepAlive )
        {
            Logs.Dbg.Log(
                mainForm,
                "FormBase",
                "DoMain",
                "No form provided" );
            if ( mainForm != null )
            {
                mainForm.InitializeApplication();
                bool keepGoing = true;
                try
                {
                    if ( ! mainForm.IsDisposed )
                    {
                        Application.Run( mainForm );
                    }
                    keepGoing = true;
                }
                catch ( Exception ex )
                {
                    LoggingHelper.DoublyLogExceptionError(
                        "FormBase",
                        "DoMain",
                        ex );
                    ExceptionErrorDisplayForm errorForm = new ExceptionErrorDisplayForm( ex );
                    errorForm.ShowDialog();
                    keepGoing = false;
                }

                while ( ( keepAlive ) && ( ! keepGoing ) )
                {
                    FormBase mainSystemForm = null;
                    try
                    {
                        System.Type type = mainForm.GetType();
                        mainSystemForm = 
                            ( FormBase ) TypeHelper.Construct( 
                                type, 
                                ( object[] ) null );
                        Application.Run( mainSystemForm );
                        keepGoing = true;
                    }
                    catch ( Exception ex )
                    {
                        LoggingHelper.DoublyLogExceptionError(
                            "FormBase",
                            "DoMain",
                            ex );
                        ExceptionErrorDisplayForm errorForm = 
                            new ExceptionErrorDisplayForm( ex );
                        errorForm.ShowDialog();
                        keepGoing = false;
                    }
                }
            }
        }
        #endregion
        #region Initializer Interface Methods
        /// <summary>
        /// IsInDesignMode - sets/gets whether or not this object is in design mode
        /// </summary>
        /// <returns>The DesignMode state</returns>
        public bool IsInDesignMode( )
        {
            return this.DesignMode;
        }

        /// <summary>
        /// SetInitializer - sets the 
        /// CommonWin.Initializers.WinSolutionInitializer
        /// </summary>
        protected void SetInitializer(
            WinSolutionInitializer initializer )
        {
            Logs.Dbg.Log(
                m_initializer != null,
                this,
                "",
                "Request ignored - initializer already set" );
            if ( m_initializer == null )
            {
                m_initializer = initializer;
                if ( m_initializer != null )
                {
                    ( ( Common.Initializers.InitializerBase ) m_initializer ).Initialize();
                }
            }
        }

        /// <summary>
        /// GetInitializer - gets the 
        /// CommonWin.Initializers.WinSolutionInitializer
        /// </summary>
        protected WinSolutionInitializer GetInitializer(
            bool isInDesignMode )
        {
            if ( m_initializer == null )
            {
                SetInitializer( GetNewInitializer( isInDesignMode ) );
            }

            return m_initializer;
        }

        /// <summary>
        /// InitializeApplication - initializes the application - called from Main
        /// </summary>
        public void InitializeApplication()
        {
            this.GetInitializer( this.DesignMode);
        }
        #endregion
        #region Common Misc Utilities
        /// <summary>
        /// EmptyArray - determines whether or not an array is empty or null
        /// </summary>
        /// <param name="arry">The array object to evaluate</param>
        /// <returns>
        /// true if:
        /// a) The specified array handle is null,
        /// b) The specified array handle is "empty" (i.e. no elements)<br/>
        /// false otherwise (not null and not empty)
        /// </returns>
        protected bool EmptyArray( object[] arry )
        {
            return HelperClassBase.EmptyArray( arry );
        }

        /// <summary>
        /// SetWaitCursor - sets the form's wait curso
        /// 
        /// The normal cursor value is stored for the purpose of returning the hour glass to normal
        /// </summary>
        /// <returns></returns>
        protected virtual Cursor SetWaitCursor()
        {
            return SetCursor( Cursors.WaitCursor );
        }

        /// <summary>
        /// SetCursor - sets a cursor for the form
        /// 
        /// The last cursor value is stored for the purpose of returning it
        /// </summary>
        /// <param name="cursor">The cursor to set</param>
        /// <returns>The previous cursor value</returns>
        protected virtual Cursor SetCursor( Cursor cursor )
        {
            Cursor oldCursor = this.Cursor;
            this.Cursor = cursor;
            // Let the program catch up with the cursor change!
            ProcessHelper.Sleep( 10 );
            return oldCursor;
        }

        /// <summary>
        /// SetNormalCursor - sets the form's cursor to "normal"
        /// 
        /// The current cursor value is stored for the purpose of returning it
        /// </summary>
        /// <returns>The normal cursor</returns>
        protected virtual Cursor SetNormalCursor()
        {
            return SetCursor( Cursors.Arrow );
        }

        /// <summary>
        /// Normalize - self explanatory
        /// </summary>
        /// <returns>The window state of the form before normalization</returns>
        protected FormWindowState Normalize()
        {
            FormWindowState toRet = this.WindowState;
            this.WindowState = FormWindowState.Normal;
            return toRet;
        }

        /// <summary>
        /// Normalize - self explanatory
        /// </summary>
        /// <returns>The window state of the form before normalization</returns>
        protected FormWindowState NormalizeIfMinimized()
        {
            FormWindowState toRet = this.WindowState;
            if ( toRet == FormWindowState.Minimized )
            {
                this.Normalize();
            }
            return toRet;
        }

        /// <summary>
        /// Minimize - self explanatory
        /// </summary>
        /// <returns>The window state of the form before minimization</returns>
        protected FormWindowState Minimize()
        {
            FormWindowState toRet = this.WindowState;
            this.WindowState = FormWindowState.Minimized;
            return toRet;
        }

        /// <summary>
        /// Maximize - self explanatory
        /// </summary>
        /// <returns>The window state of the form before maximization</returns>
        protected FormWindowState Maximize()
        {
            FormWindowState toRet = this.WindowState;
            this.WindowState = FormWindowState.Maximized;
            return toRet;
        }
        #endregion
        #region Open/Save file dialog methods
        /// <summary>
        /// GetFullFilePathFromUser - gets a file path from the user using standard Windows
        /// file browsing dialogs
        /// </summary>
        /// <param name="fileTypeDescription">The file type description - used with the extension defined
        /// by defaultFileExtension to make a *.text kind of filename matching pattern</param>
        /// <returns>The selected file path</returns>
        protected string GetFullFilePathFromUser(
            string fileTypeDescription,
            string defaultFileExtension )
        {
            return DialogHelper.GetFullFilePathFromUser(
                this,
                fileTypeDescription,
                defaultFileExtension );
        }

        /// <summary>
        /// GetFullFilePathFromUser - gets a file path from the user using standard Windows
        /// file browsing dialogs
        /// </summary>
        /// <param name="fileTypeDescription">The file type description - used with the extension defined
        /// by defaultFileExtension to make a *.text kind of filename matching pattern</param>
        /// <param name="checkFileExists">Whether or not to check whether or not the file exists - if it doesn't, 
        /// methd returns that path passed in</param>
        /// <returns>The selected file path</returns>
        protected string GetFullFilePathFromUser(
            string fileTypeDescription,
            string defaultFileExtension,
            bool   checkFileExists )
        {
            return DialogHelper.GetFullFilePathFromUser(
                this,
                fileTypeDescription,
                defaultFileExtension,
                checkFileExists );
        }

        /// <summary>
        /// GetFullFilePathFromUser - gets a file path from the user using standard Windows
        /// file browsing dialogs
        /// </summary>
        /// <param name="initialFilePath">The file path to set as the initial one in the dialog</param>
        /// <param name="fileTypeDescription">The file type description - used with the extension defined
        /// by defaultFileExtension to make a *.text kind of filename matching pattern</param>
        /// <param name="checkFileExists">Whether or not to check whether or not the file exists - if it doesn't, 
        /// methd returns that path passed in</param>
        /// <returns>The selected file path</returns>
        protected string GetFullFilePathFromUser(
            string initialFilePath,
            string fileTypeDescription,
            string defaultFileExtension,
            bool   checkFileExists )
        {
            return DialogHelper.GetFullFilePathFromUser(
            this,
                initialFilePath,
                fileTypeDescription,
                defaultFileExtension,
                checkFileExists );
        }
        #endregion
        #region Open/Save directory dialog methods
        /// <summary>
        /// GetDirectoryPathFromUser - gets a directory path from the user using standard Windows
        /// directory browsing dialogs
        /// </summary>
        /// <param name="caption">The caption to display on the dialog</param>
        /// <returns>The selected directory</returns>
        protected string GetDirectoryPathFromUser(
            string caption )
        {
            return DialogHelper.GetDirectoryPathFromUser(
                this,
                caption );
        }

        /// <summary>
        /// GetDirectoryPathFromUser - gets a directory path from the user using standard Windows
        /// directory browsing dialogs
        /// </summary>
        /// <param name="caption">The caption to display on the dialog</param>
        /// <param name="initialPath">The initial path to set the browser to</param>
        /// <returns>The selected directory</returns>
        protected string GetDirectoryPathFromUser(
            string caption,
            string initialPath )
        {
            return DialogHelper.GetDirectoryPathFromUser(
                this,
                caption,
                initialPath );
        }
        #endregion
        #region File I/O methods
        /// <summary>
        /// ReadTextFromFile - utility method to read the entire contents
        /// of a file and transform it into a single string
        /// </summary>
        /// <param name="filePath">The full path to the file</param>
        /// <returns>The contents of the specified file</returns>
        protected string ReadTextFromFile(string filePath)
        {
            return FileHelper.ReadTextFile( filePath );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndReadIt - gets the full path to a text file from the
        /// user by prompting him/her with the open file dialog, and then reads the entire
        /// file into a string - uses open string default * filter
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <returns>The contents of the file</returns>
        protected string GetTextFilePathFromUserAndReadIt(
            string initialFilePath,
            out string selectedFilePath )
        {
            return DialogHelper.GetTextFilePathFromUserAndReadIt(
                this,
                initialFilePath,
                out selectedFilePath );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndReadIt - gets the full path to a text file from the
        /// user by prompting him/her with the open file dialog, and then reads the entire
        /// file into a string - uses open string default * filter
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <returns>The contents of the file</returns>
        protected string GetTextFilePathFromUserAndReadIt(
            out string selectedFilePath )
        {
            return DialogHelper.GetTextFilePathFromUserAndReadIt(
                this,
                out selectedFilePath );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndReadIt - gets the full path to a text file from the
        /// user by prompting him/her with the open file dialog, and then reads the entire
        /// file into a string
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <param name="fileTypeDescription">The description of the file type desired 
        /// ( so "Text Files" for "*.txt" )</param>
        /// <param name="defalutExtension">The filename extension (of desired
        /// files) most of the time</param>
        /// <returns>The contents of the file</returns>
        protected string GetTextFilePathFromUserAndReadIt(
            string initialFilePath,
            string fileTypeDescription,
            string defaultFileExtension,
            out string selectedFilePath )
        {
            return DialogHelper.GetTextFilePathFromUserAndReadIt(
                this,
                initialFilePath,
                fileTypeDescription,
                defaultFileExtension,
                out selectedFilePath );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndWriteToIt - gets the full path to a text file from the
        /// user by prompting him/her with the save file dialog, and then writes the string to
        /// it, possibly inserting sa proper file extension
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <param name="fileTypeDescription">The description of the file type desired 
        /// ( so "Text Files" for "*.txt" )</param>
        /// <param name="defalutExtension">The filename extension (of desired
        /// files) most of the time</param>
        /// <param name="stringToWrite">The string to write to the chosen file</param>
        /// <param name="insureFileExists">Whether or not to insure that if the user
        /// doesn't type the extension by hand, the method will put it onto the end of the filename</param>
        /// <returns>true if the writing of the string to the file went ok, false otherwise</returns>
        protected bool GetTextFilePathFromUserAndWriteToIt(
            string initialFilePath,
            out string selectedFilePath,
            string fileTypeDescription,
            string defaultFileExtension,
            string stringToWrite,
            bool insureFileExists )
        {
            return DialogHelper.GetTextFilePathFromUserAndWriteToIt(
                this,
                initialFilePath,
                out selectedFilePath,
                fileTypeDescription,
                defaultFileExtension,
                stringToWrite,
                insureFileExists );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndWriteToIt - gets the full path to a text file from the
        /// user by prompting him/her with the save file dialog, and then writes the string to
        /// it, possibly inserting sa proper file extension
        /// 
        /// Uses *.txt as the file type description and EXT_TXT as the extension to add to the filename
        /// should it need to be added
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <param name="stringToWrite">The string to write to the chosen file</param>
        /// <param name="insureFileExists">Whether or not to insure that if the user
        /// doesn't type the extension by hand, the method will put it onto the end of the filename</param>
        /// <returns>true if the writing of the string to the file went ok, false otherwise</returns>
        protected bool GetTextFilePathFromUserAndWriteToIt(
            string initialFilePath,
            out string selectedFilePath,
            string stringToWrite,
            bool insureFileExists )
        {
            return DialogHelper.GetTextFilePathFromUserAndWriteToIt(
                this,
                initialFilePath,
                out selectedFilePath,
                stringToWrite,
                insureFileExists );
        }

        /// <summary>
        /// GetTextFilePathFromUserAndWriteToIt - gets the full path to a text file from the
        /// user by prompting him/her with the save file dialog, and then writes the string to
        /// it, possibly inserting sa proper file extension
        /// 
        /// Uses *.txt as the file type description and EXT_TXT as the extension to add to the filename
        /// should it need to be added; initial path is set to the user documents folder of the current user
        /// </summary>
        /// <param name="selectedFilePath">Where to store the selected file path</param>
        /// <param name="stringToWrite">The string to write to the chosen file</param>
        /// <param name="insureFileExists">Whether or not to insure that if the user
        /// doesn't type the extension by hand, the method will put it onto the end of the filename</param>
        /// <returns>true if the writing of the string to the file went ok, false otherwise</returns>
        protected bool GetTextFilePathFromUserAndWriteToIt(
            out string selectedFilePath,
            string stringToWrite,
            bool insureFileExists )
        {
            return DialogHelper.GetTextFilePathFromUserAndWriteToIt(
                this,
                out selectedFilePath,
                stringToWrite,
                insureFileExists );
        }
        #endregion
        #region OkayToCloseForm method
        protected virtual bool OkayToCloseForm()
        {
            return true;
        }
        #endregion
        #region OnClosing event
        /// <summary>
        /// OnClosing - event fires prior to form closing...pull in base
        /// </summary>
        /// <param name="e">The event objecdt</param>
        protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
        {
            if ( ! this.OkayToCloseForm() )
            {
                e.Cancel = true;
            }
            base.OnClosing( e );
        }
        #endregion
        #region Protected convenience for exception display
        /// <summary>
        /// DisplayExceptionErrorOnForm - displays a modal window which contains an exception error 
        /// form
        /// </summary>
        /// <param name="ex">The exception to display on the form</param>
        protected virtual void DisplayExceptionErrorOnForm( Exception ex )
        {
            ExceptionErrorDisplayForm form = 
                new ExceptionErrorDisplayForm();
            form.ExceptionToDisplay = ex;
            form.ShowDialog( this );
        }
        #endregion
        #region Menu item not implemented handling
        /// <summary>
        /// MenuItemNotImplemented - method to be called from event for a non-implemented menu item
        /// on a Form
        /// </summary>
        /// <param name="methodName">The name of the method to log as having failed</param>
        protected void MenuItemNotImplemented( string methodName )
        {
            Logs.Dbg.LogNotImplemented( this, methodName );
            MessageBox.Show(
                "This menu item has not as yet been implemented",
                ApplicationHelper.ProductName(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }
        #endregion
        protected void ToolbarItemNotImplemented( string methodName )
        {
            Logs.Dbg.LogNotImplemented( this, methodName );
            MessageBox.Show(
                "This toolbar item has not as yet been implemented",
                ApplicationHelper.ProductName(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }
        #region Status bar method(s)
        /// <summary>
        /// SetStatusText - virtual if anyone ever wants to override it someday
        /// </summary>
        /// <param name="status">The status string to set into the form's status text</param>
        protected virtual void SetStatusText( string status, 
            bool visible, bool makeRed, bool setBusyCursor )
        {
            // Nothing to do here...
        }

        /// <summary>
        /// SetErrorStatusText - virtual if anyone ever wants to override it someday
        /// </summary>
        /// <param name="status">The status string to set into the form's status text</param>
        protected virtual void SetErrorStatusText( string status )
        {
            SetStatusText( status, true, true, false );
        }

        /// <summary>
        /// ClearStatusText - self explanatory (does nothing if doesn't exist, does not throw exception);
        /// virtual if anyone ever wants to override it someday
        /// </summary>
        protected virtual void ClearStatusText()
        {
            SetStatusText ( "", false, false, false );
        }

        /// <summary>
        /// GetStatusStrips - gets the status strips directly on this form; 
        /// virtual if anyone wants to override it someday
        /// </summary>
        /// <returns>
        /// the status strips of the form, null if there are none
        /// </returns>
        protected virtual StatusStrip[] GetStatusStrips()
        {
            StatusStrip[] toRet = null;
            if ( this.Controls != null ) 
            {
                foreach ( Control control in this.Controls ) 
                {
                    if ( control is StatusStrip )
                    {
                        StatusStrip strip = ( StatusStrip ) control;
                        toRet = ( StatusStrip[] ) ArrayHelper.Append(
                                    toRet,
                                    strip,
                                    typeof( StatusStrip ) );
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripItem[] GetStatusStripItems()
        {
            ToolStripItem[] toRet = null;
            StatusStrip[] strips = GetStatusStrips();
            if ( strips != null )
            {
                foreach ( StatusStrip strip in strips )
                {
                    if ( strip.Items != null )
                    {
                        foreach ( ToolStripItem item in strip.Items )
                        {
                            toRet = ( ToolStripItem[] ) ArrayHelper.Append(
                                        toRet,
                                        item,
                                        typeof( ToolStripItem ) );
                        }
                    }
                }
            }
            return toRet;
        }

        protected virtual MenuStrip[] GetMenuStrips()
        {
            MenuStrip[] toRet = null;
            if ( this.Controls != null ) 
            {
                foreach ( Control control in this.Controls ) 
                {
                    if ( control is MenuStrip )
                    {
                        MenuStrip strip = ( MenuStrip ) control;
                        toRet = ( MenuStrip[] ) ArrayHelper.Append(
                            toRet,
                            strip,
                            typeof( MenuStrip ) );
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripMenuItem[] GetMenuItems()
        {
            ToolStripMenuItem[] toRet = null;
            MenuStrip[] strips = GetMenuStrips();
            if ( strips != null )
            {
                foreach ( MenuStrip strip in strips )
                {
                    if ( strip.Items != null )
                    {
                        foreach ( ToolStripItem item in strip.Items )
                        {
                            if ( item is ToolStripMenuItem  )
                            {
                                ToolStripMenuItem menuItem =
                                    ( ToolStripMenuItem ) item; 
                                toRet =
                                    ( ToolStripMenuItem[] ) ArrayHelper.Append(
                                    toRet,
                                    menuItem,
                                    typeof( ToolStripMenuItem ) );

                                ToolStripMenuItem[] children = 
                                    GetChildMenuItemsFrom( menuItem );
                                toRet =
                                    ( ToolStripMenuItem[] ) ArrayHelper.Append(
                                    toRet,
                                    children,
                                    typeof( ToolStripMenuItem ) );
                            }
                        }
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripMenuItem[] GetChildMenuItemsFrom(
            ToolStripMenuItem item )
        {
            ToolStripMenuItem[] toRet = null;
            Logs.Dbg.Log(
                item,
                this,
                "GetChildMenuItemsFrom",
                "No item provided" );
            if ( item != null && item.DropDownItems != null ) 
            {
                foreach ( ToolStripItem control in item.DropDownItems ) 
                {
                    if ( control is ToolStripMenuItem )
                    {
                        ToolStripMenuItem menuItem = 
                            ( ToolStripMenuItem ) control;
                        toRet = ( ToolStripMenuItem[] ) ArrayHelper.Append(
                                    toRet,
                                    menuItem,
                                    typeof( ToolStripMenuItem ) );
                        ToolStripMenuItem[] children = 
                            GetChildMenuItemsFrom( menuItem );
                        toRet = ( ToolStripMenuItem[] ) ArrayHelper.Append(
                                    toRet,
                                    children,
                                    typeof( ToolStripMenuItem ) );
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripContainer[] GetToolStripContainers()
        {
            ToolStripContainer[] toRet = null;
            if ( this.Controls != null ) 
            {
                foreach ( Control control in this.Controls ) 
                {
                    if ( control is ToolStripContainer )
                    {
                        ToolStripContainer container = 
                            ( ToolStripContainer ) control;
                        toRet = ( ToolStripContainer[] ) ArrayHelper.Append(
                                    toRet,
                                    container,
                                    typeof( ToolStripContainer ) );
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripPanel[] GetToolStripPanels()
        {
            ToolStripPanel[] toRet = null;
            ToolStripContainer[] containers = GetToolStripContainers();
            if ( containers != null )
            {
                foreach ( ToolStripContainer container in containers )
                {
                    if ( container.TopToolStripPanel != null )
                    {
                        toRet = (ToolStripPanel[]) ArrayHelper.Append( 
                            toRet,
                            container.TopToolStripPanel,
                            typeof( ToolStripPanel ) );
                    }
                    if ( container.LeftToolStripPanel != null )
                    {
                        toRet = (ToolStripPanel[]) ArrayHelper.Append( 
                            toRet,
                            container.LeftToolStripPanel,
                            typeof( ToolStripPanel ) );
                    }
                    if ( container.RightToolStripPanel != null )
                    {
                        toRet = (ToolStripPanel[]) ArrayHelper.Append( 
                            toRet,
                            container.RightToolStripPanel,
                            typeof( ToolStripPanel ) );
                    }
                    if ( container.BottomToolStripPanel != null )
                    {
                        toRet = (ToolStripPanel[]) ArrayHelper.Append( 
                            toRet,
                            container.BottomToolStripPanel,
                            typeof( ToolStripPanel ) );
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripPanel GetToolStripPanelNamed(
            string name )
        {
            ToolStripPanel toRet = null;
            Logs.Dbg.Log(
                EmptyObject( name ),
                this,
                "GetToolStripPanelNamed",
                "No name provided" );
            if ( ! EmptyObject ( name ) )
            {
                ToolStripPanel[] panels = GetToolStripPanels();
                if ( panels != null ) 
                {
                    foreach ( ToolStripPanel panel in panels )
                    {
                        if ( panel.Name == name  )
                        {
                            toRet = panel;
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStrip[] GetToolStrips()
        {
            ToolStrip[] toRet = null;
            if ( this.Controls != null ) 
            {
                foreach ( Control control in this.Controls ) 
                {
                    if ( control is ToolStrip )
                    {
                        ToolStrip strip = (ToolStrip) control;
                        toRet = (ToolStrip[]) ArrayHelper.Append( 
                            toRet,
                            strip,
                            typeof( ToolStrip ) );
                    }
                }
            }
            ToolStripPanel[] panels = GetToolStripPanels();
            if ( panels != null )
            {
                foreach ( ToolStripPanel panel in panels )
                {
                    foreach ( Control control in panel.Controls )
                    {
                        if ( control is ToolStrip )
                        {
                            ToolStrip strip = (ToolStrip) control;
                            toRet = (ToolStrip[]) ArrayHelper.Append( 
                                toRet,
                                strip,
                                typeof( ToolStrip ) );
                        }
                    }
                }
            }
            return toRet;
        }

        protected virtual ToolStripButton[] GetToolStripButtons()
        {
            ToolStripButton[] toRet = null;
            ToolStrip[] strips = GetToolStrips();
            if ( strips != null )
            {
                foreach ( ToolStrip strip in strips )
                {
                    if ( strip.Items != null )
                    {
                        foreach ( ToolStripItem item in strip.Items )
                        {
                            if ( item is ToolStripButton )
                            {
                                ToolStripButton button =
                                    ( ToolStripButton ) item; 
                                toRet =
                                    ( ToolStripButton[] ) ArrayHelper.Append(
                                    toRet,
                                    button,
                                    typeof( ToolStripButton ) );
                            }
                        }
                    }
                }
            }

            {
                // Status strip items can be tool strip items as well... 
                ToolStripItem[] items = GetStatusStripItems();
                if ( items != null ) 
                {
                    foreach ( ToolStripItem item in items ) 
                    {
                        if ( item is ToolStripButton )
                        {
                            ToolStripButton button =
                                ( ToolStripButton ) item; 
                            toRet =
                                ( ToolStripButton[] ) ArrayHelper.Append(
                                    toRet,
                                    button,
                                    typeof( ToolStripButton ) );
                        }
                    }
                }
            }

            return toRet;
        }

        /// <summary>
        /// GetMenuItemNamed - gets a menu item with a given name
        /// </summary>
        /// <param name="name">The item name</param>
        /// <returns>The menu item with the given name, null if not found</returns>
        public virtual ToolStripMenuItem GetMenuItemNamed( 
            string name )
        {
            ToolStripMenuItem toRet = null;
            Logs.Dbg.Log(
                EmptyObject( name ),
                this,
                "GetMenuItemNamed",
                "No name provided" );
            if ( ! EmptyObject ( name ) )
            {
                ToolStripMenuItem[] items = GetMenuItems();
                if ( items != null ) 
                {
                    foreach ( ToolStripMenuItem item in items )
                    {
                        if ( item.Name == name  )
                        {
                            toRet = item;
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// GetToolStripNamed - gets a tool strip with a given name
        /// </summary>
        /// <param name="name">The tool strip name</param>
        /// <returns>The tool strip with the given name, null if not found</returns>
        public virtual ToolStrip GetToolStripNamed( 
            string name )
        {
            ToolStrip toRet = null;
            Logs.Dbg.Log(
                EmptyObject( name ),
                this,
                "GetToolStripNamed",
                "No name provided" );
            if ( ! EmptyObject ( name ) )
            {
                ToolStrip[] strips = GetToolStrips();
                if ( strips != null ) 
                {
                    foreach ( ToolStrip strip in strips )
                    {
                        if ( strip.Name == name  )
                        {
                            toRet = strip;
                            break;
                        }
                    }
                }
            }
            return toRet;
        }

        /// <summary>
        /// GetToolStripButtonNamed - gets a tool strip button with a given name
        /// </summary>
        /// <param name="name">The tool strip name</param>
        /// <returns>The tool strip button with the given name, null if not found</returns>
        public virtual ToolStripButton GetToolStripButtonNamed( 
            string name )
        {
            ToolStripButton toRet = null;
            Logs.Dbg.Log(
                EmptyObject( name ),
                this,
                "GetToolStripButtonNamed",
                "No name provided" );
            if ( ! EmptyObject ( name ) )
            {
                ToolStripButton[] buttons = GetToolStripButtons();
                if ( buttons != null ) 
                {
                    foreach ( ToolStripButton button in buttons )
                    {
                        if ( button.Name == name  )
                        {
                            toRet = button;
                            break;
                        }
                    }
                }
            }
            return toRet;
        }
        #endregion
    }
}
