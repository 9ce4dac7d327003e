namespace Common.Redirectors {
	using System.Reflection;

	using Common.Logging;
	using Common.Util;

	/// <summary>
	/// Encapsulates a redirector
	/// </summary>
	public class Redirector : RedirectorBase {

		/// <summary>
		/// Construction
		/// </summary>
		public Redirector(RedirectionDescription[] availableRedirections, object defaultKey) : base(availableRedirections) {
			// An invalid default key is ignored by the SelectedKey setter, so the selection stays
			// null until a valid key is set.
			Logs.Dbg.Log(!IsValidKey(defaultKey), this, "Constructor", "The default key doesn't exist in the available redirections");
			SelectedKey = defaultKey;
		}

		/// <summary>
		/// Gets or sets the current state of the selected key property
		/// </summary>
		public object SelectedKey  {
			get  { return m_currentKey; }
			set  { 
				object newKey = value;
				Logs.Dbg.Log(newKey, this, "SelectedKey", "No key value provided");
				// Null and invalid keys are both ignored without clearing the selection, so the
				// previous key stays selected.
				if (newKey != null) {
					if (IsValidKey(value)) {
						m_currentKey = value;
						Logs.Trc.Log(false, this, "SelectedKey", ShortClassName(this)+" selection set to "+newKey);
					} else {
						Logs.Dbg.Log(this, "SelectedKey", "The key value ["+value+"] is invalid and has been ignored");
					}
				}
			}
		}

		/// <summary>
		/// Invokes the current service
		/// </summary>
		public object Invoke(string nameOfMethod, object[] parameterValues)  {  return Invoke(SelectedKey, nameOfMethod, parameterValues);  }

		/// <summary>
		/// Invokes the current service
		/// </summary>
		public object Invoke(string nameOfMethod, object[] parameterValues, BindingFlags bindingFlags)  {  return Invoke(SelectedKey, nameOfMethod, parameterValues, bindingFlags);  }

		// Contains the current key
		private object m_currentKey;
	}
}
