using Common.Config.Items;
using Common.Logging;
using Common.Util;

namespace CommonWin.Forms
{
  /// <summary>
  /// A monitor logs form that has configuration items sets associated with it.
  /// </summary>
  public class ManagedConfigItemSetMonitorLogsFormBase : MonitorLogsFormBase
  {
    private System.ComponentModel.IContainer components = null;
    private ConfigurationItemSet[] m_itemSets = null;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ManagedConfigItemSetMonitorLogsFormBase ( ) : base ( )
    {
      InitializeComponent ( );

      // Set the item sets, if any are provided for the form.
      ConfigurationItemSet[] itemSets = this.GetNewAssociatedConfigItemSets ( );
      // This virtual call runs a derived override before the derived constructor body, so the
      // override must not depend on fields set there. A null result leaves the sets unassigned so
      // a caller can supply them later.
      if ( itemSets != null )
      {
        SetAssociatedConfigItemSets ( itemSets );
      }
    }

    /// <summary>
    /// Associates a set of configuration item sets to the monitor log form.
    /// </summary>
    protected void SetAssociatedConfigItemSets ( ConfigurationItemSet[] itemSets )
    {
      // The first non-null assignment wins; any later call only logs and leaves the existing sets
      // in place.
      Logs.Dbg.Log ( m_itemSets != null, this, "SetAssociatedConfigItemSets", "An associated configuration item sets already exists. Request ignored!" );
      if ( m_itemSets == null )
      {
        Logs.Dbg.Log ( itemSets, this, "SetAssociatedConfigItemSets", "No configuration item sets provided" );
        if ( itemSets != null )
        {
          m_itemSets = itemSets;

          // Pre-load all of the values from the database for efficiency.
          if ( m_itemSets != null )
          {
            // Values are preloaded once, at assignment, and not again on later reads.
            foreach ( ConfigurationItemSet itemSet in itemSets )
            {
              itemSet.PreLoadAllValues ( );
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the configuration item sets associated with the monitor log form.
    /// </summary>
    /// <returns>The configuration item sets.</returns>
    protected ConfigurationItemSet[] GetAssociatedConfigItemSets ( )
    {
      // If the item sets are null, then set up a new array of configuration item sets.
      if ( m_itemSets == null )
      {
        // While nothing is assigned, each call asks the template method again; if it still returns
        // null, null is returned.
        SetAssociatedConfigItemSets ( GetNewAssociatedConfigItemSets ( ) );
      }
      return m_itemSets;
    }


    #region Template Methods

    /// <summary>
    /// Provides a new array of configuration item sets with which to associate the form.
    /// </summary>
    ///
    /// <returns> An array of new configuration item sets.  The default implementation here
    /// returns null 
    /// and the user of the form should be calling SetAssociatedConfigItemSets to set the 
    /// configuration items sets associated with the form.</returns>
    protected virtual ConfigurationItemSet[] GetNewAssociatedConfigItemSets ( )
    {
      // Called from the constructor and from every GetAssociatedConfigItemSets call made while no
      // sets are assigned, so an override that returns null is logged each time.
      Logs.Dbg.LogNotImplemented ( this, "GetNewAssociatedConfigItemSet" );
      return null;
    }

    #endregion

    /// <summary>
    /// Persist the values on the way out so that any editing is obtained.
    /// </summary>
    /// <param name="e">Cancel event arguments.</param>
    protected override void OnClosing ( System.ComponentModel.CancelEventArgs e )
    {
      // The base runs first so that a cancel set there or by a Closing handler skips the persist
      // below; values are written only when the close goes ahead.
      base.OnClosing ( e );

      // Persist the configuration item sets now to ensure that this is done writing to the database.
      if ( !e.Cancel && m_itemSets != null )
      {
        foreach ( ConfigurationItemSet itemSet in m_itemSets )
        {
          itemSet.PersistAllNow ( );
        }
      }
    }


    #region Windows Form Designer generated code

    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    private void InitializeComponent ( )
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "ManagedConfigItemSetMonitorLogsFormBase";
    }

    #endregion
  }
}
