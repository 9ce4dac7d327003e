using System;
using System.Data;
using Common.Converter.Values;
using Common.Logging.Logs;
using Common.Util;
using CommonData.BaseClasses;

namespace CommonData.Util
{
	/// <summary>
	/// Contains various DataColumn helper methods.
	/// </summary>
	public class DataColumnHelper : HelperClassBase
	{
		/// <summary>
		/// Corrects the value's type to match that expected as defined in the given DataColumn collection.
		/// </summary>
		/// <param name="val">The value to correct the value, so it matches the expected type in the
		/// given DataColumn collection.</param>
		/// <param name="columns">The DataColumn collection to retrieve the expected types for the values.</param>
		/// <returns>The corrected value, or null if it couldn't be corrected.</returns>
		public static ParameterSet CorrectValueType(ParameterSet val, DataColumnCollection columns)
		{
			// A null value, null columns or an empty corrected array all give null.
			ParameterSet result = null;

			if (val != null)
			{
				if (columns != null)
				{
					// The single value is wrapped in a one-element array so that both methods
					// share the same conversion path.
					ParameterSet[] correctedVals = CorrectValueTypes(new ParameterSet[] { val }, columns);
					if (correctedVals != null && correctedVals.Length > 0)
					{
						result = correctedVals[0];
					}
				}
				else
				{
					Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No columns provided");
				}
			}
			else
			{
				Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No value provided");
			}

			return result;
		}

		/// <summary>
		/// Corrects the values' types to match those expected as defined in the given DataColumn collection.
		/// </summary>
		/// <param name="values">The values to correct their values, so they match the expected types in the
		/// given DataColumn collection.</param>
		/// <param name="columns">The DataColumn collection to retrieve the expected types for the values.</param>
		/// <returns>The given values with their types corrected.</returns>
		public static ParameterSet[] CorrectValueTypes(ParameterSet[] values, DataColumnCollection columns)
		{
			// The array's items are corrected in place and the same array is returned; a null
			// array comes back as null.
			ParameterSet[] result = values;

			if (values != null)
			{
				if (columns != null)
				{
					Type integerType = typeof(int);

					for (int i = values.Length, j = 0; j < i; j++)
					{
						ParameterSet val = values[j];
						if (val != null)
						{
							string valName = val.Name;
							if (valName != null)
							{
								// The string indexer returns null when no column has that name,
								// which leads to the log branch below.
								DataColumn column = columns[valName];
								if (column != null)
								{
									object valValue = val.Value;
									// Null values are left unchanged whatever the column type.
									if (valValue != null)
									{
										Type parameterType = column.DataType;

										if (!parameterType.Equals(valValue.GetType()))
										{
											// For int columns the value is reparsed from its text,
											// so the string "42" or a long 42 both become the int
											// 42.
											if (parameterType.Equals(integerType))
											{
												Value textVal = new Value(valValue.ToString());
												val.Value = textVal.AsInt();
											}
											else if(!valValue.GetType().Equals(typeof(string)))
											{
												val.Value = valValue.ToString();
											}
										}
									}
								}
								else
								{
									Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No column named " + valName + " found");
								}
							}
							else
							{
								Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No name found in value " + j);
							}
						}
						else
						{
							Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No value at " + j);
						}
					}
				}
				else
				{
					Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No columns provided");
				}
			}
			else
			{
				Dbg.Log(typeof(DataColumnHelper).Name, "CorrectValueTypes", "No values provided");
			}

			return result;
		}
	}
}
