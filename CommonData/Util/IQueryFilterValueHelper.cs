/*
 * Static helpers for arrays of IQueryFilterValue, which match filters by exact, case-sensitive
 * comparison of field names. GetQueryFilterValueWithFieldNamed is the lookup used by the merge and
 * copy methods, and Append is the only way the class grows arrays. Filters can be merged, copied
 * by field name, removed by field name, or split into active and inactive sets by whether their
 * value counts as set. Arrays are passed by ref where a method may replace them with the array
 * ArrayHelper returns.
 */
using Common.Collections;
using Common.Util;
using Common.Logging;

namespace CommonData.Util
{
	/// <summary>
	/// Helps with IQueryFilterValue thingies
	/// </summary>
	public class IQueryFilterValueHelper : HelperClassBase
	{
		/// <summary>
		/// Merges into the into array. A from filter whose field name already appears in the result
		/// overwrites that filter's value in place; otherwise it is appended. Lookups run against
		/// the growing result, so a later from filter with the same name as an earlier appended one
		/// updates that entry. The filter objects in into are changed, not replaced.
		/// </summary>
		public static IQueryFilterValue[] MergeFilterValues( IQueryFilterValue[] from, IQueryFilterValue[] into )
		{
			IQueryFilterValue[]	result = null;

			if ( from != null )
			{
				result = into;

				foreach ( IQueryFilterValue filter in from )
				{
					IQueryFilterValue	withSameFieldName = GetQueryFilterValueWithFieldNamed( result, filter.GetFilterFieldName() );
					if ( withSameFieldName != null )
					{
						withSameFieldName.SetFilterValue( filter.GetFilterValue() );
					}
					else
					{
						Append( ref result, filter );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "MergeValues", "No from values provided" );
			}

			return result;
		}

		/// <summary>
		/// Linear search returning the first filter whose name equals fieldName by ordinal string
		/// equality, or null when from is null or nothing matches.
		/// </summary>
		public static IQueryFilterValue GetQueryFilterValueWithFieldNamed( IQueryFilterValue[] from, string fieldName )
		{
			IQueryFilterValue	result = null;

			if ( from != null )
			{
				foreach ( IQueryFilterValue filter in from )
				{
					if ( filter.GetFilterFieldName() == fieldName )
					{
						result = filter;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// A null val leaves to untouched; otherwise to is replaced by the array ArrayHelper.Append
		/// returns.
		/// </summary>
		public static void Append( ref IQueryFilterValue[] to, IQueryFilterValue val )
		{
			if ( val != null )
			{
				to = ( IQueryFilterValue[] )ArrayHelper.Append( to, val, typeof( IQueryFilterValue ) );
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "Append", "No append value provided" );
			}
		}

		public static void RemoveFieldsWithSameNamesAs( ref IQueryFilterValue[] from, IQueryFilterValue[] filterValues )
		{
			if ( ( from != null ) &&
				 ( filterValues != null ) )
			{
				foreach ( IQueryFilterValue filterValue in filterValues )
				{
					RemoveFieldsWithSameNameAs( ref from, filterValue );
				}
			}
		}

		public static void RemoveFieldsWithSameNameAs( ref IQueryFilterValue[] from, IQueryFilterValue filterValue )
		{
			if ( ( from != null ) &&
				 ( filterValue != null ) )
			{
				RemoveFieldsFromNamed( ref from, filterValue.GetFilterFieldName() );
			}
		}

		/// <summary>
		/// foreach reads the array captured when the loop began, so reassigning from inside the
		/// loop does not disturb the iteration, and each filter with the name is passed to
		/// RemoveElement. A field name that EmptyObject rejects removes nothing.
		/// </summary>
		public static void RemoveFieldsFromNamed( ref IQueryFilterValue[] from, string fieldName )
		{
			if ( from != null )
			{
				if ( EmptyObject( fieldName ) == false )
				{
					foreach ( IQueryFilterValue filter in from )
					{
						if ( filter.GetFilterFieldName() == fieldName )
						{
							from = ( IQueryFilterValue[] )ArrayHelper.RemoveElement( from, filter, typeof( IQueryFilterValue ) );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "IQueryFilterValueHelper", "RemoveFieldsFromNamed", "No field name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "RemoveFieldsFromNamed", "No from value provided" );
			}
		}

		/// <summary>
		/// Converts the collection to an array and applies the array overload; a null collection
		/// gives null.
		/// </summary>
		public static IQueryFilterValue[] GetActiveFiltersFrom( IQueryFilterValueCollection filterValues, bool treatValuesAsStrings )
		{
			IQueryFilterValue[]	result = null;

			if ( filterValues != null )
			{
				result = GetActiveFiltersFrom( filterValues.ToArray(), treatValuesAsStrings );
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "GetActiveFiltersFrom", "No filter values provided" );
			}

			return result;
		}

		/// <summary>
		/// Keeps filters whose value counts as set: with treatValuesAsStrings the value must pass
		/// the EmptyObject test, otherwise any non-null value qualifies. Null entries are skipped,
		/// and the result is null when nothing qualifies.
		/// </summary>
		public static IQueryFilterValue[] GetActiveFiltersFrom( IQueryFilterValue[] filterValues, bool treatValuesAsStrings )
		{
			IQueryFilterValue[]	result = null;

			if ( filterValues != null )
			{
				for ( int i = 0, count = filterValues.Length; i < count; ++i )
				{
					IQueryFilterValue	filterValue = filterValues[ i ];

					if ( filterValue != null )
					{
						bool	add = false;

						if ( treatValuesAsStrings == true )
						{
							if ( EmptyObject( filterValue.GetFilterValue() ) == false )
							{
								add = true;
							}
						}
						else if ( filterValue.GetFilterValue() != null )
						{
							add = true;
						}

						if ( add == true )
						{
							Append( ref result, filterValue );
						}
					}
					else
					{
						Logs.Dbg.Log( "IQueryFilterValueHelper", "GetActiveFiltersFrom", "No filter value at " + i );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "GetActiveFiltersFrom", "No filter values provided" );
			}

			return result;
		}

		/// <summary>
		/// Uses the same test as GetActiveFiltersFrom but keeps the filters that fail it. Each
		/// non-null entry therefore lands in exactly one of the two results, and null entries land
		/// in neither.
		/// </summary>
		public static IQueryFilterValue[] GetInActiveFiltersFrom( IQueryFilterValue[] filterValues, bool treatValuesAsStrings )
		{
			IQueryFilterValue[]	result = null;

			if ( filterValues != null )
			{
				for ( int i = 0, count = filterValues.Length; i < count; ++i )
				{
					IQueryFilterValue	filterValue = filterValues[ i ];

					if ( filterValue != null )
					{
						bool	add = false;

						if ( treatValuesAsStrings == true )
						{
							if ( EmptyObject( filterValue.GetFilterValue() ) == false )
							{
								add = true;
							}
						}
						else if ( filterValue.GetFilterValue() != null )
						{
							add = true;
						}

						if ( add == false )
						{
							Append( ref result, filterValue );
						}
					}
					else
					{
						Logs.Dbg.Log( "IQueryFilterValueHelper", "GetInActiveFiltersFrom", "No filter value at " + i );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "GetInActiveFiltersFrom", "No filter values provided" );
			}

			return result;
		}

		/// <summary>
		/// Copies values onto same-named filters already in into, and ignores from filters with no
		/// match, so unlike MergeFilterValues nothing is appended. Only the filter objects in into
		/// change.
		/// </summary>
		public static void SetFilterValuesFrom( IQueryFilterValue[] from, ref IQueryFilterValue[] into )
		{
			if ( from != null )
			{
				if ( into != null )
				{
					foreach ( IQueryFilterValue fromFilter in from )
					{
						IQueryFilterValue	intoFilter = GetQueryFilterValueWithFieldNamed( into, fromFilter.GetFilterFieldName() );
						if ( intoFilter != null )
						{
							intoFilter.SetFilterValue( fromFilter.GetFilterValue() );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "IQueryFilterValueHelper", "SetFilterValuesFrom", "No into values provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IQueryFilterValueHelper", "SetFilterValuesFrom", "No from values provided" );
			}
		}
	}
}
