/*
 * Collects, for a given product search, the distinct values of eleven product columns. All the
 * work happens in the public constructor. It builds the ProductFind criteria onto a constant
 * SELECT DISTINCT over PriceList and its joined tables and runs it once. It then sorts each column
 * of every row into its own list, skipping values already seen. The properties return those lists
 * themselves, not copies, and nothing reruns the query, so a new instance is needed once the
 * search changes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find.Product
{
    public class ProductProgressiveFind
    {
        /// <summary>
        /// The column order here sets the reader indexes 0 to 10 in the constructor, so reordering
        /// or inserting a column means changing those indexes too. DISTINCT applies to whole rows,
        /// so one value can still appear on many rows.
        /// </summary>
        private static readonly string _sqlSelect = " Select Distinct [Pr_Code], [Store_Code], [PrivLabelCo], [Private_Style], [Pricelist].[PrivStyleNum], [PrivCollection],  [Manufacturer], [Supplier], [Supplier_Style], [StyleNum], [Collection] "
                                            + " From [PriceList] with (NoLock) "
                                                + " LEFT OUTER JOIN [ProdAdd] WITH (NOLOCK) ON [PriceList].[SeqNum] = [ProdAdd].[PriceListSeqNum] "
                                                + " LEFT OUTER JOIN [RollAdd] WITH (NOLOCK) ON [PriceList].[Seqnum] = [RollAdd].[PriceListSeqNum] "
                                                + " LEFT OUTER JOIN [PriceEc] WITH (NOLOCK) ON [PriceList].[SeqNum] = [PriceEc].[PriceListSeqnum] "
                                                + " LEFT OUTER JOIN [ColorDesc] WITH (NOLOCK) ON [PriceList].[Seqnum] = [ColorDesc].[Seqnum] "
                                                + " LEFT OUTER JOIN [ColorAdd] WITH (NOLOCK) ON [ColorDesc].[ColorSeqNum] = [ColorAdd].[PriceListSeqNum] "
                                                + " LEFT OUTER JOIN [SKU] WITH (NOLOCK) ON [ColorDesc].[ColorSeqNum] = [SKU].[ColorSeqNum] ";

        /// <summary>
        /// One list per selected column, each keeping its values in the order the reader first
        /// returned them.
        /// </summary>
        private List<string> _productCodes;
        private List<int> _stores;
        private List<string> _privateSuppliers;
        private List<string> _privateStyles;
        private List<string> _privateStyleNumbers;
        private List<string> _privateCollections;
        private List<string> _manufacturers;
        private List<string> _suppliers;
        private List<string> _styles;
        private List<string> _styleNumbers;
        private List<string> _collections;
        /// <summary>
        /// These are scratch values for the row being read; after construction they keep the last
        /// row's values.
        /// </summary>
        private string _productCode = "";
        private int _storeCode;
        private string _privateSupplier = "";
        private string _privateStyle = "";
        private string _privateStyleNumber = "";
        private string _privateCollection = "";
        private string _manufacturer = "";
        private string _supplier = "";
        private string _style = "";
        private string _styleNumber = "";
        private string _collection = "";

        /// <summary>
        /// Only creates the empty lists. It is private, so every instance comes from the
        /// ProductFind constructor and has run the query.
        /// </summary>
        private ProductProgressiveFind()
        {
            _productCodes = new List<string>();
            _stores = new List<int>();
            _privateSuppliers = new List<string>();
            _privateStyles = new List<string>();
            _privateStyleNumbers = new List<string>();
            _privateCollections = new List<string>();
            _manufacturers = new List<string>();
            _suppliers = new List<string>();
            _styles = new List<string>();
            _styleNumbers = new List<string>();
            _collections = new List<string>();
        }

        /// <summary>
        /// A NULL text column is read as an empty string. Any other failure, including a database
        /// error, is passed on to the caller.
        /// </summary>
        public ProductProgressiveFind(ProductFind productFind) : this()
        {
            // productFind must not be null, since its SqlCommand is replaced first thing here. The
            // passed object keeps this command afterwards, so the caller's ProductFind is changed
            // by this constructor.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                productFind.SqlCommand = cmd;
                // The select text goes in before BuildFilter, which builds the product criteria
                // onto this command.
                productFind.SqlCommand.CommandText = _sqlSelect;
                productFind.BuildFilter(false);
                Zenlavo.Utility.SqlHelper.DumpSqlCommand(productFind.SqlCommand, false);
                using (SqlDataReader reader = productFind.SqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        _productCode = reader.GetString(0, "");
                        // The store code is read without a default, unlike the text columns.
                        _storeCode = reader.GetInt32(1);
                        _privateSupplier = reader.GetString(2, "");
                        _privateStyle = reader.GetString(3, "");
                        _privateStyleNumber = reader.GetString(4, "");
                        _privateCollection = reader.GetString(5, "");
                        _manufacturer = reader.GetString(6, "");
                        _supplier = reader.GetString(7, "");
                        _style = reader.GetString(8, "");
                        _styleNumber = reader.GetString(9, "");
                        _collection = reader.GetString(10, "");

                        // Each value is added only if its list lacks it. List.Contains scans the
                        // whole list, so the work grows with the number of rows times the distinct
                        // values per column.
                        if (!_productCodes.Contains(_productCode))
                        {
                            _productCodes.Add(_productCode);
                        }
                        if (!_stores.Contains(_storeCode))
                        {
                            _stores.Add(_storeCode);
                        }
                        if (!_privateSuppliers.Contains(_privateSupplier))
                        {
                            _privateSuppliers.Add(_privateSupplier);
                        }
                        if (!_privateStyles.Contains(_privateStyle))
                        {
                            _privateStyles.Add(_privateStyle);
                        }
                        if (!_privateStyleNumbers.Contains(_privateStyleNumber))
                        {
                            _privateStyleNumbers.Add(_privateStyleNumber);
                        }
                        // Empty collection names are skipped here and at the Collections check
                        // below. The other text lists keep an empty string when a row has one, for
                        // example a NULL private style read as "".
                        if (_privateCollection != "" && !_privateCollections.Contains(_privateCollection))
                        {
                            _privateCollections.Add(_privateCollection);
                        }
                        if (!_manufacturers.Contains(_manufacturer))
                        {
                            _manufacturers.Add(_manufacturer);
                        }
                        if (!_suppliers.Contains(_supplier))
                        {
                            _suppliers.Add(_supplier);
                        }
                        if (!_styles.Contains(_style))
                        {
                            _styles.Add(_style);
                        }
                        if (!_styleNumbers.Contains(_styleNumber))
                        {
                            _styleNumbers.Add(_styleNumber);
                        }
                        if (_collection != "" && !_collections.Contains(_collection))
                        {
                            _collections.Add(_collection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list, so a caller that adds or removes items changes what every other
        /// reader of this instance sees.
        /// </summary>
        public List<string> ProductCodes
        {
            get { return _productCodes; }
        }
        public List<int> Stores
        {
            get { return _stores; }
        } 
        public List<string> PrivateSuppliers
        {
            get { return _privateSuppliers; }
        }
        public List<string> PrivateStyles
        {
            get { return _privateStyles; }
        }
        public List<string> PrivateStyleNumbers
        {
            get { return _privateStyleNumbers; }
        }
        public List<string> PrivateCollections
        {
            get { return _privateCollections; }
        }
        public List<string> Manufacturers
        {
            get { return _manufacturers; }
        }
        public List<string> Suppliers
        {
            get { return _suppliers; }
        }
        public List<string> Styles
        {
            get { return _styles; }
        }
        public List<string> StyleNumbers
        {
            get { return _styleNumbers; }
        }
        public List<string> Collections
        {
            get { return _collections; }
        }

    }
}
