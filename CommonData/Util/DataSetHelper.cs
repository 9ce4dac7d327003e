using System.Data;
using System.IO;
using System.Xml;
using Common.Util;

namespace CommonData.Util
{
	/// <summary>
	/// A class which contains various helper methods for parsing DataSets.
	/// </summary>
	public class DataSetHelper : HelperClassBase
	{
		/// <summary>
		/// Gets a Data set from the XML of a Data set.
		/// </summary>
		/// <param name="dataSetXml">The DataSet as XML.</param>
		/// <returns>A Data set from the XML of a Data set.</returns>
		public static DataSet GetDataSetFrom(string dataSetXml)
		{
			DataSet result = null;

			// When EmptyObject reports the input as empty, nothing is parsed and null is returned.
			if (!EmptyObject(dataSetXml))
			{
				result = new DataSet("Rebuilt dataset");
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTD processing is prohibited and the resolver is cleared, so reading the XML
				// never loads DTDs or external resources.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(new StringReader(dataSetXml), settings))
				{
					result.ReadXml(reader);
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log(typeof(DataSetHelper).Name, "GetDataSetFrom", "No XML string provided");
			}

			return result;
		}

		/// <summary>
		/// Gets an XML string from a Data set.
		/// </summary>
		/// <param name="dataSet">The dataSet to get an XML string from.</param>
		/// <returns>An XML string from a Data set.</returns>
		public static string GetXmlStringFrom(DataSet dataSet)
		{
			string result = null;

			if (dataSet != null)
			{
				// GetXml writes data without a schema, so reading this back through GetDataSetFrom
				// infers the column types instead of restoring them.
				result = dataSet.GetXml();
			}
			else
			{
				Common.Logging.Logs.Dbg.Log(typeof(DataSetHelper).Name, "GetDataSetFrom", "No dataset provided");
			}

			return result;
		}
	}
}
