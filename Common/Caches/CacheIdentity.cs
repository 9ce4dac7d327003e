using System;

using Common.BaseClasses;
using Common.Util;
using Common.Logging;

namespace Common.Caches
{
	/// <summary>
	/// Identity/cache key class.
	/// </summary>
	public class CacheIdentity : BaseClasses.BaseClass
	{
		/// <summary>
		/// Identity key.
		/// </summary>
		private string m_identity;

		/// <summary>
		/// Main constructor.
		/// </summary>
		/// <param name="identityString">string that identifies the object.</param>
		public CacheIdentity(string identityString)
		{
			// A null identity string is kept as null. Such an identity never matches anything, not
			// even another null identity.
			SetIdentityString(identityString);
		}

		/// <summary>
		/// Tests the provided object's identity against this identity to determine if there
		/// is a match.
		/// </summary>
		/// <param name="obj">ICacheable object to test.</param>
		/// <returns>true if this identity matches the object's identity.</returns>
		public virtual bool IsMine(ICacheable obj)
		{
			bool identical = false;
			if (obj != null)
			{
				CacheIdentity cacheIdentityCompare = obj.GetCacheIdentity();
				if (cacheIdentityCompare != null)
				{
					string comparisonId = cacheIdentityCompare.m_identity;
					// string.CompareTo is culture-sensitive, so a match follows current-culture
					// rules rather than ordinal equality.
					if ((comparisonId != null) && (m_identity != null) && (m_identity.CompareTo(comparisonId) == 0))
					{
						identical = true;
					}
				}
			}
			return identical;
		}

		/// <summary>
		/// Set the identity key.
		/// </summary>
		/// <param name="identityString">new identity key.</param>
		private void SetIdentityString(string identityString)
		{
			m_identity = identityString;
		}

		/// <summary>
		/// Get the identity key.
		/// </summary>
		/// <returns>return identity string.</returns>
		public string GetIdentityString()
		{
			return m_identity;
		}

		/// <summary>
		/// Set the prefix to the identity string if the prefix value is not empty and the base
		/// identity is not empty.
		/// </summary>
		/// <param name="prefix">string to prefix to the base identity.</param>
		public void SetIdentityStringPrefix(string prefix)
		{
			if ((prefix != null) && (m_identity != null))
			{
				// Each call prepends again. Identity "42" with prefix "User:" becomes "User:42",
				// and a second call gives "User:User:42". A null identity stays null.
				m_identity = prefix + m_identity;
			}
		}

		/// <summary>
		/// Compares two identity objects to determine if the key values being used provide a match.
		/// </summary>
		/// <param name="identity">object to check against.</param>
		/// <returns>true if they are the same identity object; otherwise, false.</returns>
		public bool Equals(CacheIdentity identity)
		{
			// This overload is chosen only when the argument's static type is CacheIdentity; calls
			// through object.Equals do not reach it.
			bool identical = false;

			Logs.Dbg.Log(identity, this, "Equals", "No identity object provided");
			if (identity != null)
			{
				Logs.Dbg.Log(m_identity, this, "Equals", "No identity");
				if (m_identity != null)
				{
					string comparisonId = identity.m_identity;
					Logs.Dbg.Log(comparisonId, this, "Equals", "Other object has no identity");
					// Same rule as IsMine: both strings must be non-null and compare equal.
					if ((comparisonId != null) && (m_identity.CompareTo(comparisonId) == 0))
					{
						identical = true;
					}
				}
			}
			return identical;
		}

		/// <summary>
		/// Dump the section's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object for internal, recursive calls to Dump.</param>
		/// <param name="prefix">string to prefix before each line of output.</param>
		/// <returns>string being dumped.</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string localString = base.Dump(indenter, prefix);

			indenter.Indent();
			localString += Dump(indenter, m_identity, "Identity String");
			indenter.UnIndent();
			return localString;
		}
	}
}
