/*
 * Checks that a one-table DataSet survives DataSetHelper's conversion to an XML string and back,
 * including escaping, row order and the handling of empty and DTD-bearing input.
 */
using System.Data;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class DataSetHelperTests
	{
		[Fact]
		public void DataSetGoesToXmlAndBack()
		{
			DataSet dataSet = new DataSet("Fruits");
			DataTable table = dataSet.Tables.Add("fruit");
			table.Columns.Add("name", typeof(string));
			table.Columns.Add("qty", typeof(int));
			table.Rows.Add("apple", 3);
			table.Rows.Add("pear & plum", 5);

			string xml = DataSetHelper.GetXmlStringFrom(dataSet);
			Assert.Contains("<name>pear &amp; plum</name>", xml);

			DataTable rebuilt = DataSetHelper.GetDataSetFrom(xml).Tables["fruit"];
			Assert.Equal(2, rebuilt.Rows.Count);
			Assert.Equal("apple", rebuilt.Rows[0]["name"]);
			Assert.Equal("pear & plum", rebuilt.Rows[1]["name"]);
			// Although qty was added as int, the rebuilt value is the string "5", so column types
			// are not carried back through the XML.
			Assert.Equal("5", rebuilt.Rows[1]["qty"]);

			Assert.Null(DataSetHelper.GetDataSetFrom(""));
			// A document that declares an inline entity must be refused with XmlException rather
			// than expanded.
			Assert.Throws<System.Xml.XmlException>(() => DataSetHelper.GetDataSetFrom("<!DOCTYPE a [<!ENTITY e \"x\">]><a>&e;</a>"));
		}
	}
}
