/*
 * Exception for a missing table in a DataSet, with both the table and DataSet names in its
 * message.
 */
using System;
using System.Data;

namespace CommonData.Exceptions
{
	public class BadTableNameInDataSetException : Exception
	{
		/// <summary>
		/// Reads dataSet.DataSetName while building the message, so a null dataSet fails here.
		/// </summary>
		public BadTableNameInDataSetException( DataSet dataSet, string badTableName ) : 
            base( "There is no '" + badTableName + "' table within the '" + dataSet.DataSetName + "' dataset" )
		{
		}
	}
}
