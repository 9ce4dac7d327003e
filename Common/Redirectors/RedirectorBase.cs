namespace Common.Redirectors {
	using System.Reflection;

	using Common.BaseClasses;
	using Common.Logging;

	/// <summary>
	/// Redirects method calls to one of several objects, chosen by key
	/// </summary>
	public abstract class RedirectorBase : BaseClass {

		/// <summary>
		/// Construction
		/// </summary>
		protected RedirectorBase(RedirectionDescription[] availableRedirections) {
			// A null array gives an empty table.
			m_redirections = new RedirectionDescriptionHashtable(availableRedirections);
		}

		/// <summary>
		/// Whether a redirection is available under the key
		/// </summary>
		public bool IsValidKey(object key) {
			// Null is checked first because a hashtable lookup rejects a null key.
			return (key != null) && m_redirections.ContainsKey(key);
		}

		/// <summary>
		/// Invokes the method on the object redirected to by the key
		/// </summary>
		public object Invoke(object key, string nameOfMethod, object[] parameterValues) {
			RedirectionDescription redirection = GetRedirection(key);
			// Null both for an unknown key and for a method that returns null; use IsValidKey to
			// tell them apart.
			return (redirection != null) ? redirection.Invoke(nameOfMethod, parameterValues) : null;
		}

		/// <summary>
		/// Invokes the method on the object redirected to by the key
		/// </summary>
		public object Invoke(object key, string nameOfMethod, object[] parameterValues, BindingFlags bindingFlags) {
			RedirectionDescription redirection = GetRedirection(key);
			return (redirection != null) ? redirection.Invoke(nameOfMethod, parameterValues, bindingFlags) : null;
		}

		private RedirectionDescription GetRedirection(object key) {
			// The cast holds because the table only stores RedirectionDescription values.
			RedirectionDescription redirection = IsValidKey(key) ? (RedirectionDescription)m_redirections[key] : null;
			Logs.Dbg.Log(redirection, this, "GetRedirection", "No redirection for key [" + key + "]");
			return redirection;
		}

		// The available redirections, by key
		private RedirectionDescriptionHashtable m_redirections;
	}
}
