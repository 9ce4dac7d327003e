namespace Common.Definitions
{
	/// <summary>
	/// Summary description for ProductDefinitions.
	/// </summary>
	public class ProductDefinitions
	{
        /// <summary>
        /// A const, so referencing assemblies compile this value into themselves.
        /// </summary>
        public const string PRODUCT_NAME = "Common Library";

        public ProductDefinitions()
		{
		}
	}
}
