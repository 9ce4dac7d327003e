using System;

namespace Common.BaseClasses
{
	/// <summary>
	/// A key made of several keys: two such keys are equal when their merged keys are.
	/// </summary>
	public abstract class MultipleKeyBase : BaseClass
	{
		#region Construction
		protected MultipleKeyBase(params object[] keys)
		{
			m_keys = keys;
		}
		#endregion

		#region Fields
		private object[] m_keys = null;
		#endregion

		#region Gets/Sets
		public object[] GetKeys()
		{
			return m_keys;
		}
		#endregion

		#region HashCode/Equals overrides
		/// <summary>
		/// The single key that stands for all the keys.
		/// </summary>
		public abstract object GetMergedKey();

		/// <summary>
		/// Hashing and equality both rest only on GetMergedKey, so the merged key must not change
		/// while the object is a hashtable key. A null merged key hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			object key = GetMergedKey();
			return (key == null) ? 0 : key.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			MultipleKeyBase other = obj as MultipleKeyBase;
			// Any two MultipleKeyBase instances with equal merged keys compare equal, even of
			// different subclasses. Two null merged keys are equal.
			return (other != null) && Object.Equals(GetMergedKey(), other.GetMergedKey());
		}
		#endregion
	}
}
