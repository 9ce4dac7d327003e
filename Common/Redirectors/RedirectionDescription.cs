/*
 * Pairs a key with a target object and forwards named method calls to that target by reflection
 * through ObjectHelper.Invoke. The target is either passed in directly or built from a type and
 * constructor arguments the first time RedirectionObject is read. After that, every later call
 * reuses the same target.
 */
using System;
using System.Reflection;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Redirectors
{
	/// <summary>
	/// Summary description for RedirectionDescription.
	/// </summary>
	public class RedirectionDescription : BaseClass
	{
		#region Construction and Destruction
		/// <summary>
		/// This form defers construction: m_redirectionObject stays null until RedirectionObject is
		/// first read.
		/// </summary>
		public RedirectionDescription( object key, Type typeofRedirectionObject, object[] parametersToConstructRedirectorObject )
		{
			Logs.Dbg.Log( key, this, "Constructor", "No key provided" );
			m_key = key;

			Logs.Dbg.Log( typeofRedirectionObject, this, "Constructor", "No object type provided" );
			m_typeofRedirectionObject = typeofRedirectionObject;

			m_parametersToConstructRedirectorObject = parametersToConstructRedirectorObject;
		}
		/// <summary>
		/// This form supplies the target up front, and the type and constructor-argument fields
		/// stay null.
		/// </summary>
		public RedirectionDescription( object key, object redirectionObject )
		{
			Logs.Dbg.Log( key, this, "Constructor", "No key provided" );
			m_key = key;

			Logs.Dbg.Log( redirectionObject, this, "Constructor", "No object type provided" );
			m_redirectionObject = redirectionObject;
		}
		#endregion Construction and Destruction
		#region Fields
		private object m_key;
		private Type m_typeofRedirectionObject;
		private object[] m_parametersToConstructRedirectorObject;
		private object m_redirectionObject;
		#endregion Fields
		#region Properties
		public object Key
		{
			get { return m_key; }
		}
		protected object TypeofRedirectionObject
		{
			get { return m_typeofRedirectionObject; }
		}
		protected object RedirectionObject
		{
			get
			{
				// Construction runs only while the cached object is null, so a null result from
				// Construct is tried again on the next access.
				if ( m_redirectionObject == null )
					m_redirectionObject = TypeHelper.Construct( m_typeofRedirectionObject, m_parametersToConstructRedirectorObject );

				return m_redirectionObject;
			}
		}
		#endregion Properties
		#region Redirection
		public object Invoke( string nameOfMethod, object[] parameterValues )
		{
			// Reading RedirectionObject here can construct the target before the call is logged.
			Logs.Trc.Log( false, this, "Invoke", ShortClassName( this.RedirectionObject ) + "." + nameOfMethod + "() being invoked" );
			// ObjectHelper's default flags are used, which find public and non-public instance
			// methods but not static ones.
			return ObjectHelper.Invoke( this.RedirectionObject, nameOfMethod, parameterValues );
		}

		public object Invoke( string nameOfMethod, object[] parameterValues, BindingFlags bindingFlags )
		{
			Logs.Trc.Log( false, this, "Invoke", ShortClassName( this.RedirectionObject ) + "." + nameOfMethod + "() being invoked" );
			return ObjectHelper.Invoke( this.RedirectionObject, nameOfMethod, parameterValues, bindingFlags );
		}
		#endregion Redirection
	}
}
