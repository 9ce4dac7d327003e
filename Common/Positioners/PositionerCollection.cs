/*
 * Groups IPositioner objects into a list that is itself an IPositioner, so a whole group can be
 * placed like a single item. Subclasses supply SetPosition. The protected CurrentX, CurrentY,
 * MaximumX and MaximumY properties are the only way to change the bounds that GetCurrentPosition
 * reports. The centering methods pass a snapshot array of the members to PositionerHelper.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Positioners
{
	/// <summary>
	/// The PositionerCollection object is a collection of IPositioner objects that is itself an IPositioner.
	/// The extending class must implement the SetPosition() method.
	/// </summary>
	public abstract class PositionerCollection : BaseCollectionBase, IPositioner
	{
		/// <summary>
		/// All four start at -1, which GetCurrentPosition returns until a subclass assigns a
		/// position.
		/// </summary>
		private int m_currentX = -1;
		private int m_currentY = -1;
		private int m_maxX = -1;
		private int m_maxY = -1;

		#region Initialization Methods

		public PositionerCollection()
		{
		}

		protected PositionerCollection( IPositioner[] objs )
		{
			this.Add( objs );
		}

		#endregion

		#region Properties

		protected int CurrentX
		{
			get
			{
				return m_currentX;
			}
			set
			{
				m_currentX = value;
			}
		}

		protected int CurrentY
		{
			get
			{
				return m_currentY;
			}
			set
			{
				m_currentY = value;
			}
		}

		protected int MaximumX
		{
			get
			{
				return m_maxX;
			}
			set
			{
				m_maxX = value;
			}
		}

		protected int MaximumY
		{
			get
			{
				return m_maxY;
			}
			set
			{
				m_maxY = value;
			}
		}

		#endregion

		#region IPositioner Members

		public abstract void SetPosition( int requestedX, int requestedY, int maxAvailableX, int maxAvailableY );

		#endregion

		#region List Wrappers

		public void Add( IPositioner obj )
		{
			this.List.Add( obj );
		}

		/// <summary>
		/// A null array adds nothing, and each entry is passed to Dbg.Log and then added only if it
		/// is non-null.
		/// </summary>
		public void Add( IPositioner[] objs )
		{
			if ( objs != null )
			{
				int count = objs.Length;
				for ( int i = 0; i < count; i++ )
				{
					IPositioner obj = objs[ i ];
					Dbg.Log( obj, this, "Add", "No object at " + i );
					if ( obj != null )
					{
						this.Add( obj );
					}
				}
			}
		}

		public int IndexOf( IPositioner obj )
		{
			return this.List.IndexOf( obj );
		}

		public void Insert( int index, IPositioner obj )
		{
			this.List.Insert( index, obj );
		}

		public void Remove( IPositioner obj )
		{
			this.List.Remove( obj );
		}

		public bool Contains( IPositioner obj )
		{
			return this.List.Contains( obj );
		}

		/// <summary>
		/// Copies the list into a new array, so callers such as the centering methods work on a
		/// snapshot rather than the live list.
		/// </summary>
		public IPositioner[] ToArray()
		{
			IPositioner[] array = new IPositioner[ this.List.Count ];
			List.CopyTo( array, 0 );
			return array;
		}

		/// <summary>
		/// Reports the stored bounds only and does not ask the members, so each value is -1 until
		/// set.
		/// </summary>
		public virtual void GetCurrentPosition( out int currentMinX, out int currentMinY, out int currentMaxX, out int currentMaxY )
		{
			currentMinX = m_currentX;
			currentMinY = m_currentY;
			currentMaxX = m_maxX;
			currentMaxY = m_maxY;
		}

		#endregion

		#region PositionerHelper Wrappers

		public void CenterAllHorizonally( int withinStartingX, int withinEndingX )
		{
			IPositioner[] positioners = ToArray();
			PositionerHelper.CenterAllHorizonally( positioners, withinStartingX, withinEndingX );
		}

		public void CenterAllVertically( int withinStartingY, int withinEndingY )
		{
			IPositioner[] positioners = ToArray();
			PositionerHelper.CenterAllVertically( positioners, withinStartingY, withinEndingY );
		}

		#endregion
	}
}
