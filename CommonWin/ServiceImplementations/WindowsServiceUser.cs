namespace CommonWin.ServiceImplementations
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Security.Principal;

    using Common.Util;
    using Common.Xml;
    using Common.Logging;
    using Common.ServiceImplementations;

    [Serializable]
    public class WindowsServiceUser : ServiceUser
    {
    /// <summary>
    /// One instance is shared by every caller in the AppDomain.
    /// </summary>
    private static WindowsServiceUser m_currentServiceUser = null;

    /// <summary>
    /// Then, a default constructor is provided for those serializers out there 
    /// that require one.
    /// 
    /// In general this shouldn't be used.
    /// </summary>
    public WindowsServiceUser() : base()
    {
    }

    /// <summary>
    /// Initializes the WindowsServiceUser with the IIdentity provided.
    /// </summary>
    /// <param name="identity"></param>
    public WindowsServiceUser(WindowsIdentity identity) : base(identity)
    {
    }
    
    /// <summary>
    /// Initializes the current WindowsServiceUser from an XmlDocument.
    /// </summary>
    /// <param name="document">Previously serialized XML Document that was
    /// once a WindowsServiceUser.</param>
    public WindowsServiceUser(XmlDocument document) : base(document)
    {
    }

    /// <summary>
    /// Retrieves the Current Service User from being logged in to Windows
    /// at the desktop.  This object can't be used to pass to other computers
    /// / users as a reference.  It's purely a local reference.
    /// </summary>
    public static WindowsServiceUser GetCurrentServiceUser()
    {
      // The first call creates and caches the user. Later calls return that same object even if
      // the thread's identity has changed since.
      if (m_currentServiceUser == null)
      {
        m_currentServiceUser = new WindowsServiceUser();
      }
      return m_currentServiceUser;
    }

    /// <summary>
    /// Provides the default windows identity that created the AppDomain.
    /// </summary>
    /// <returns></returns>
    protected override IIdentity GetDefaultIdentity()
    {
      // This is the account the current thread runs as, which is the impersonated account while
      // impersonation is active.
      return WindowsIdentity.GetCurrent();
    }
    }
}
