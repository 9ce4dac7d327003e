/*
 * Holds a service message as named entries in an XML document property set, with each typed
 * property reading and writing one fixed key. Values are stored as text: the message type as its
 * enum name, times as universal-time strings, and the rest as given. Getters turn a missing key
 * into null, Unknown or DateTime.MinValue. Both constructors default Routing and SendingSystem to
 * the local machine, domain and user name followed by CBSE.NL, and ReplyTo falls back to From when
 * no reply address is stored.
 */
using System;
using System.Security.Principal;
using CEUT = Common.Util.EnvironmentHelper;
using CBSE = Common.BaseClasses.BaseClass;
using CLOG = Common.Logging.Logs;
using CDTH = Common.Util.DateTimeHelper;
using CENH = Common.Util.EnumHelper;

namespace Common.ServiceImplementations
{
	[Serializable]
	public class ServiceMailMessage : Common.PropertySets.XmlDocumentPropertySet
	{
		//========================================================================
		// Members
		//========================================================================
		private const string TYPE_PROP_NAME = "Type";
		private const string BODY_PROP_NAME = "Body";
		private const string FROM_PROP_NAME = "From";
		private const string TO_PROP_NAME = "To";
		private const string SENT_DATETIME_PROP_NAME = "SentDateTime";
		private const string RECD_DATETIME_PROP_NAME = "ReceivedDateTime";
		private const string ROUTING_PROP_NAME = "Routing";
		private const string SENDING_SYSTEM_PROP_NAME = "SendingSystem";
		private const string REPLY_TO_PROP_NAME = "ReplyTo";
		private const string DEBUG_INFO_PROP_NAME = "DebugInfo";
		private const string ERROR_INFO_PROP_NAME = "ErrorInfo";
		/// <summary>
		/// The key text differs from the constant's name, and a message built elsewhere must use
		/// this same key for FromMachineUserDomain to find the value.
		/// </summary>
		private const string FROM_MACHINE_USER_DOMAIN_PROP_NAME = "MachineUserDomain";

		//========================================================================
		// CTORs and DTORs
		//========================================================================
		public ServiceMailMessage(ServiceMailMessageType messageType, string messageBody)
		{
			// Type is stored through its setter as the enum name, so the getter can parse it back.
			this.Type = messageType;
			this.Body = messageBody;
			// Default the Routing variable to this machine and user name.
			this.Routing = CEUT.MachineAndDomainAndUserName() + CBSE.NL;
			// SendingSystem gets the same default as Routing, and both end in CBSE.NL.
			this.SendingSystem = CEUT.MachineAndDomainAndUserName() + CBSE.NL;
		}
		//----------------
		protected ServiceMailMessage()
		{
			// Default the Routing variable to this machine and user name.
			this.Routing = CEUT.MachineAndDomainAndUserName() + CBSE.NL;
			// Default the SendingSystem variable to this machine and user name.
			this.SendingSystem = CEUT.MachineAndDomainAndUserName() + CBSE.NL;
		}

		//========================================================================
		// Message Protocol Element Accessors
		//========================================================================
		//--------------------
		public ServiceMailMessageType Type
		{
			get
			{ 
				// Unknown is kept when the key is missing or when GetValueFromName returns null
				// for the stored name.
				ServiceMailMessageType type = ServiceMailMessageType.Unknown;
				object typeString = this[TYPE_PROP_NAME];
				if (typeString != null)
				{
					object enumValue = CENH.GetValueFromName(typeof(ServiceMailMessageType), typeString.ToString());
					if (enumValue != null)
					{
						type = (ServiceMailMessageType)enumValue;
					}
				}
				return type;
			}

			set
			{
				// Stores the enum member name, not its number, so the getter's name lookup can map
				// it back to the same member.
				this[TYPE_PROP_NAME] = value.ToString();
			}
		}

		//--------------------
		public string Body
		{
			get
			{     
				string textBody = null;
				object typeString = this[BODY_PROP_NAME];
				if (typeString != null)
				{
					// Any stored object comes back through ToString, and an absent key gives null;
					// the string properties below follow the same pattern.
					textBody = typeString.ToString();
				}
				return textBody;
			}
			
			set
			{
				this[BODY_PROP_NAME] = value;
			}
		}

		//--------------------
		public string From
		{
			get
			{       
				string from = null;
				object typeString = this[FROM_PROP_NAME];
				if (typeString != null)
				{
					from = typeString.ToString();
				}
				return from;
			}
			set
			{
				this[FROM_PROP_NAME] = value;
			}
		}

		//--------------------
		public string To
		{
			get
			{        
				string to = null;
				object typeString = this[TO_PROP_NAME];
				if (typeString != null)
				{
					to = typeString.ToString();
				}
				return to;
			}
			
			set
			{
				this[TO_PROP_NAME] = value;
			}
		}

		//--------------------
		public DateTime DateTimeSent
		{
			get
			{     
				// An absent key yields DateTime.MinValue with no conversion; a stored value is
				// parsed and then converted to local time, undoing the setter's conversion to
				// universal time.
				DateTime sentDateTime = DateTime.MinValue;
				object typeString = this[SENT_DATETIME_PROP_NAME];
				if (typeString != null)
				{
					sentDateTime = CDTH.ConvertFromString(typeString.ToString()).ToLocalTime();
				}
				return sentDateTime;
			}

			set
			{
				// Written with DateTime.ToString after conversion to universal time, and the
				// getter parses it with CDTH.ConvertFromString, so the two formats must agree.
				this[SENT_DATETIME_PROP_NAME] = value.ToUniversalTime().ToString();
			}
		}

		//--------------------
		public DateTime DateTimeReceived
		{
			get
			{      
				DateTime recvedDateTime = DateTime.MinValue;
				object typeString = this[RECD_DATETIME_PROP_NAME];
				if (typeString != null)
				{
					recvedDateTime = CDTH.ConvertFromString(typeString.ToString()).ToLocalTime();
				}
				return recvedDateTime;
			}
			
			set
			{
				// Uses the same universal-time storage as DateTimeSent and is read back with the
				// same parse and local conversion.
				this[RECD_DATETIME_PROP_NAME] = value.ToUniversalTime().ToString();
			}
		}

		//--------------------
		public string Routing
		{
			get
			{       
				string routing = null;
				object typeString = this[ROUTING_PROP_NAME];
				if (typeString != null)
				{
					routing = typeString.ToString();
				}
				return routing;
			}

			set
			{
				// Replaces the whole routing text, including the constructors' default of machine,
				// domain and user name plus CBSE.NL.
				this[ROUTING_PROP_NAME] = value;
			}
		}

		//--------------------
		public string SendingSystem
		{
			get
			{       
				string sender = null;
				object typeString = this[SENDING_SYSTEM_PROP_NAME];
				if (typeString != null)
				{
					sender = typeString.ToString();
				}
				return sender;
			}

			set
			{
				this[SENDING_SYSTEM_PROP_NAME] = value;
			}
		}

		//--------------------
		public string ReplyTo
		{
			get
			{
				string replyTo = null;
				// Only a missing key triggers the fallback to From; a stored empty string is
				// returned as it is.
				object typeString = this[REPLY_TO_PROP_NAME];
				if (typeString != null)
				{
					replyTo = typeString.ToString();
				}
				else
				{
					// if there is no reply address specified, assume
					// they want to repond to the from value.
					replyTo = this.From;
				}
				return replyTo;
			}
			
			set
			{
				this[REPLY_TO_PROP_NAME] = value;
			}
		}

		//--------------------
		public string DebugInfo
		{
			get
			{       
				string info = null;
				object typeString = this[DEBUG_INFO_PROP_NAME];
				if (typeString != null)
				{
					info = typeString.ToString();
				}
				return info;
			}
			
			set
			{
				this[DEBUG_INFO_PROP_NAME] = value;
			}
		}

		//--------------------
		public string ErrorInfo
		{
			get
			{       
				string info = null;
				object typeString = this[ERROR_INFO_PROP_NAME];
				if (typeString != null)
				{
					info = typeString.ToString();
				}
				return info;
			}
			
			set
			{
				this[ERROR_INFO_PROP_NAME] = value;
			}
		}

		//--------------------
		public string FromMachineUserDomain
		{
			get
			{       
				string info = null;
				object typeString = this[FROM_MACHINE_USER_DOMAIN_PROP_NAME];
				if (typeString != null)
				{
					info = typeString.ToString();
				}
				return info;
			}
			
			set
			{
				this[FROM_MACHINE_USER_DOMAIN_PROP_NAME] = value;
			}
		}
	}
}
