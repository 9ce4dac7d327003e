/*
 * Keeps a typed list of IndicatorDescription objects on top of the base class's List. It can find
 * an entry by title, add a whole array while skipping null entries, and copy the contents out to
 * an array. Every member reads or writes the same inherited List, so an order added through one
 * method is the order seen by the indexer, IndexOf and ToArray.
 */
using System;
using Common.BaseClasses;
using Common.Factories;
using Common.Logging;

namespace CommonWin.Controls
{
	public class IndicatorDescriptionCollection : BaseCollectionBase
	{
		public IndicatorDescriptionCollection() : base()
		{
		}


		public IndicatorDescriptionCollection( params IndicatorDescription[] objs ) : base()
		{
			this.Add( objs );
		}


		/// <summary>
		/// Scans the list in order and returns the first entry whose Title equals the given string
		/// exactly. It returns null when nothing matches or when the base List is null.
		/// </summary>
		public IndicatorDescription this[ string title ]
		{
			get
			{
				IndicatorDescription descriptor = null;

				if ( base.List != null )
				{
					foreach ( IndicatorDescription d in base.List )
					{
						if ( d.Title == title )
						{
							descriptor = d;
							break;
						}
					}
				}

				return descriptor;
			}
		}


		public void Add( IndicatorDescription obj )
		{
			base.List.Add( obj );
		}


		/// <summary>
		/// A null array is ignored. Each element is passed to the debug log with its index before
		/// the null check, and only non-null elements reach the single-item Add.
		/// </summary>
		public void Add( IndicatorDescription[] objs )
		{
			if ( objs != null )
			{
				int count = objs.Length;
				for ( int i=0; i < count; i++ )
				{
					IndicatorDescription obj = objs[ i ];
					Logs.Dbg.Log( obj, this, "Add", "No object at " + i );
					if ( obj != null )
					{
						this.Add( obj );
					}
				}
			}
		}


		public int IndexOf( IndicatorDescription obj )
		{
			return base.List.IndexOf( obj );
		}


		public void Insert( int index, IndicatorDescription obj )
		{
			base.List.Insert( index, obj );
		}


		public void Remove( IndicatorDescription obj )
		{
			base.List.Remove( obj );
		}


		public bool Contains( IndicatorDescription obj )
		{
			return base.List.Contains( obj );
		}

		/// <summary>
		/// The array is sized from the current Count and filled in list order, so it is a snapshot
		/// that later Add or Remove calls do not change.
		/// </summary>
		public IndicatorDescription[] ToArray()
		{
			IndicatorDescription[] array = new IndicatorDescription[ base.List.Count ];
			base.List.CopyTo( array, 0 );
			return array;
		}
	}
}
