/*
 * Two UserRights variants that start out with every right. OmnipotentUserRights answers every
 * HasRight check with true whatever is asked and reports all available rights.
 * InitiallyOmnipotentUserRights only loads all available rights into the base set when it is built
 * and leaves checks to the inherited HasRight.
 */
using System.Xml.Serialization;

using CXDH = Common.Util.XmlDocumentHelper;
using CAST = Common.Util.AssemblyHelper;
using CEUT = Common.Util.EnvironmentHelper;
using CSTH = Common.Util.StringHelper;
using CBSE = Common.BaseClasses.BaseClass;
using CLOG = Common.Logging.Logs;

namespace Common.Rights
{
	/// <summary>
	/// Summary description for OmnipotentUserRights.
	/// </summary>
	public class OmnipotentUserRights : UserRights
	{
		/// <summary>
		/// Defaults to the current environment user name.
		/// </summary>
		public OmnipotentUserRights() : base(CEUT.UserName())
		{
		}

		public OmnipotentUserRights(string userName) : base(userName)
		{
		}

		public override bool HasRight(object right) 
		{
			return(true);
		}

		public override object[] GetRights()
		{
			return AvailableRights.GetAllAvailableRights();
		}
	}

	public class InitiallyOmnipotentUserRights : UserRights
	{
		public InitiallyOmnipotentUserRights() 
		{
			// Add all the rights we have...     
			this.Set( AvailableRights.GetAllAvailableRights() );
		}

		public InitiallyOmnipotentUserRights(string userName) : base(userName)
		{
			// Add all the rights we have...     
			this.Set( AvailableRights.GetAllAvailableRights() );
		}
	}
}
