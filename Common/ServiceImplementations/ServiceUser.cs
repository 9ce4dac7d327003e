/*
 * Records a user's identity as entries in an XML document property set: the user name,
 * authentication type and authentication flag copied from an IIdentity, plus a client version. The
 * default constructor builds a GenericIdentity from the environment user name, and another
 * constructor copies a supplied identity. The XmlDocument constructor takes the stored values as
 * they are and never calls SetIdentity.
 */
using System.Security.Principal;
using System.Xml;

using CBSE = Common.BaseClasses.BaseClass;
using CEUT = Common.Util.EnvironmentHelper;
using CLOG = Common.Logging.Logs;
using CAST = Common.Util.AssemblyHelper;

namespace Common.ServiceImplementations
{
	public class ServiceUser : Common.PropertySets.XmlDocumentPropertySet
	{
		//----------------------------------------
		// Members
		//----------------------------------------
		private const string CLIENT_VERSION_PROP_NAME = "ClientVersion";
		private const string USER_NAME_PROP_NAME = "UserName";
		private const string AUTH_TYPE_PROP_NAME = "AuthenticationType";
		private const string IS_AUTH_PROP_NAME = "IsAuthenticated";

		//----------------------------------------
		// CTORs and DTORs
		//----------------------------------------
		//---------------
		public ServiceUser()
		{
			// SetIdentity and GetDefaultIdentity are virtual and run from the constructor, so a
			// subclass override executes before that subclass's own constructor body.
			this.SetIdentity(this.GetDefaultIdentity());
		}

		//---------------
		public ServiceUser(IIdentity identity)
		{
			this.SetIdentity(identity);
		}

		//---------------
		public ServiceUser(XmlDocument document)
		{
			this.Document = document;
		}

		//----------------------------------------
		// Property access
		//----------------------------------------
		//---------------
		public string ClientVersion
		{
			get
			{
				// Always return the calling client assemblys version....
				string clientVersion = StringValue(CLIENT_VERSION_PROP_NAME);
				// Unless it is empty...then you better cry into yur beers...
				if (EmptyObject(clientVersion))
				{
					// When no value or an empty value is stored, the running application's
					// assembly version is returned instead, and the getter does not store it.
					clientVersion = CAST.GetApplicationAssemblyVersion();
				}
				return clientVersion;
			}

			set
			{
				base[CLIENT_VERSION_PROP_NAME] = value;
			}
		}

		//---------------
		public string AuthenticationType
		{
			get
			{
				return StringValue(AUTH_TYPE_PROP_NAME);
			}

			set
			{
				base[AUTH_TYPE_PROP_NAME] = value;
			}
		}

		//---------------
		public string UserName
		{
			get
			{
				return StringValue(USER_NAME_PROP_NAME);
			}

			set
			{
				base[USER_NAME_PROP_NAME] = value;
			}
		}

		//---------------
		public bool IsAuthenticated
		{
			get
			{
				return BoolValue(IS_AUTH_PROP_NAME);
			}

			set
			{
				base[IS_AUTH_PROP_NAME] = value;
			}
		}

		//---------------
		protected virtual void SetIdentity(IIdentity identity)
		{
			// identity must not be null, because its Name is read first.
			this.UserName = identity.Name;
			this.AuthenticationType = identity.AuthenticationType;
			this.IsAuthenticated = identity.IsAuthenticated;
		}

		//---------------
		protected virtual IIdentity GetDefaultIdentity()
		{
			// A GenericIdentity made from only a name has an empty AuthenticationType and reports
			// IsAuthenticated as true when the name is non-empty.
			return new GenericIdentity(CEUT.UserName());
		}
	} // END Class ServiceUser
}
