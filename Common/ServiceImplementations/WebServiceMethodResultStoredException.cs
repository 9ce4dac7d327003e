using System;
using Common.Util;

namespace Common.ServiceImplementations
{
	/// <summary>
	/// An exception carrying the error and debug descriptions of a web service method result.
	/// </summary>
	public class WebServiceMethodResultStoredException : Exception
	{
		private string m_debugDescription;

		/// <summary>
		/// methodResult must be non-null; its error description becomes Message and its debug
		/// description is captured now, not read later.
		/// </summary>
		public WebServiceMethodResultStoredException( WebServiceMethodResult methodResult ) : base( methodResult.ErrorDescription )
		{
			m_debugDescription = methodResult.DebugDescription;
		}

		public string DebugDescription
		{
			get
			{
				return HelperClassBase.NewString( m_debugDescription );
			}
		}
	}
}
