namespace Common.ServiceImplementations {
	using System.Threading;
	using System.Xml; 

	using Common.BaseClasses;
	using Common.Collections;
	using Common.Definitions;
	using Common.Exceptions;
	using Common.Logging;

	/// <summary>
	/// Defines the base class behaviour of all service implementations
	/// </summary>
	public class ServiceImplementationBase : BaseClass {
		
		/// <summary>
		/// Crontruction
		/// </summary>
		public ServiceImplementationBase() {  }


		/// <summary>
		/// Insures the log writers have been loaded.
		/// Override as you need to load customized log writers, default does nothing
		/// </summary>
		protected virtual void InsureLogWritersAreLoaded()  {  }

		/// <summary>
		/// To be called under a mutex before each related service method call
		/// </summary>
		protected void OnServiceMethodCalled(string methodName, params StringValueNameValuePair[] parameterValues)  {
			// Locking this keeps the banner, invocation and parameter lines of one call together
			// when calls run concurrently.
			Monitor.Enter(this);
			Logs.Trc.Log(false, this, methodName, new TextBar(60, '-', methodName+"() Called").ToString());
			// The && binds tighter than ||. The call is noted when invocation tracing is on, or
			// when there are no parameters and parameter tracing is off.
			Logs.Trc.Log(CommonTrcDefinitions.TRC_SERVICE_INVOCATIONS || parameterValues == null && !CommonTrcDefinitions.TRC_SERVICE_INVOCATION_PARAMS, this, methodName+"()", methodName+"() Service method invoked");
			Logs.Trc.Log(CommonTrcDefinitions.TRC_SERVICE_INVOCATION_PARAMS && parameterValues != null, this, methodName, methodName+"() Invoked - Parameters (if any):", parameterValues);
			// The key must match the "TimeToExecute:" + methodName key that
			// OnServiceMethodCompleted reads.
			Logs.Trc.StartTiming(false, "TimeToExecute:"+methodName);
			Monitor.Exit(this);			
		}

		/// <summary>
		/// To be called under a mutex after each related service method call
		/// </summary>
		protected void OnServiceMethodCompleted(string methodName)  {
			OnServiceMethodCompleted(methodName, null);
		}

		/// <summary>
		/// To be called under a mutex after each related service method call
		/// </summary>
		protected void OnServiceMethodCompleted(string methodName, string parenthesisString)  {
			Monitor.Enter(this);
			Logs.Trc.LogAccumulatedTime(false, this, "OnServiceMethodCompleted", "TimeToExecute:"+methodName, true);
			string endMsg = methodName+"() Completed";
			// Parenthesised text is appended only when it is non-empty.
			if (!EmptyObject(parenthesisString)) {
				endMsg += " ("+parenthesisString+")";
			}
			Logs.Trc.Log(false, this, methodName, new TextBar(60, '-', endMsg).ToString());
			Monitor.Exit(this);			
		}

		/// <summary>
		/// Insures that the specified service user's client version is compatible with this service
		/// </summary>
		protected void ValidateServiceAndClientVersionsAreCompatible(ServiceUser user)  {			
			if (!ServiceAndClientVersionsAreCompatible(user.ClientVersion)) {
				string serviceAssemblyVersion = Common.Util.AssemblyHelper.GetApplicationAssemblyVersion();
				throw new ServiceAndClientVersionsAreIncompatibleException(serviceAssemblyVersion, user.ClientVersion);
			}
		}

		/// <summary>
		/// Insures that the specified service user is compatible and valid
		/// </summary>
		protected void ValidateUser(ServiceUser user)  {		
			// The version check runs first, so an incompatible client gets the version exception
			// even when the user is also invalid.
			ValidateServiceAndClientVersionsAreCompatible(user);
			if (!IsValidUser(user)) {
				throw new InvalidUserException();
			}
		}

		/// <summary>
		/// Asserts and throws an exception if the specified user is invalid
		/// </summary>
		protected void ValidateUser(XmlDocument userXml)  {	ValidateUser(new ServiceUser(userXml)); }

		/// <summary>
		/// Returns true if the service and client versions are compatible 
		/// </summary>
		protected virtual bool ServiceAndClientVersionsAreCompatible(string clientVersion)  {  return true;  }

		/// <summary>
		/// Returns true if the specified user plays by our rules
		/// </summary>
		protected virtual bool IsValidUser(ServiceUser user)  {  return true;  }
   }
}
