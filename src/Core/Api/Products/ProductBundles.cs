/*
 * Loads product bundles and their component lines from the ProductBundleMaster and
 * ProductBundleDetail tables and exposes them as JSON-serializable objects whose setters are
 * private. Callers use ProductBundle.Get to fetch the bundles of one price list, optionally
 * narrowed to one color, or HasBundle to test whether any exist under the same filter. Each bundle
 * built from a reader row immediately calls ProductBundleLine.GetBundleLines for its own SeqNum,
 * so the bundles returned already carry their lines, at the cost of one extra query per bundle.
 * Database errors are caught and turned into an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.Core.Api.Products
{
    /// <summary>
    /// One ProductBundleMaster row plus the detail lines that belong to it; identity is SeqNum
    /// alone.
    /// </summary>
    [JsonObject()]
    public class ProductBundle
    {
        #region Private Variables...
        private int _seqNum;
        private string _name;
        private int _priceListSeqNum;
        private int _colorSeqNum;
        private string _sku;
        private int _defaultQuantity;
        private int _store;
        private string _source;
        private double _width;
        private double _length;
        private int _oldBundleMasterSeqnum;
        
        /// <summary>
        /// Never null after construction: both constructors assign a list, and the reader
        /// constructor replaces the empty one with the loaded lines, which is itself an empty list
        /// when loading fails.
        /// </summary>
        private List<ProductBundleLine> _bundledProducts;
        #endregion

        #region Constructor + Deconstructor...
        /// <summary>
        /// Used by Json.NET during deserialization; every field gets a non-null default, so
        /// properties missing from the JSON come back as 0 or an empty string rather than null, and
        /// the private setters then fill in whatever the JSON does carry.
        /// </summary>
        [JsonConstructor]
        private ProductBundle()
        {
            _seqNum = 0;
            _name = "";
            _priceListSeqNum = 0;
            _colorSeqNum = 0;
            _sku = "";
            _defaultQuantity = 0;
            _store = 0;
            _source = "";
            _width = 0;
            _length = 0;
            _oldBundleMasterSeqnum = 0;
            _bundledProducts = new List<ProductBundleLine>();
        }
        /// <summary>
        /// Reads one master row by ordinal, so the positions must stay in step with the column list
        /// in Get's SELECT; reordering that list shifts values into the wrong fields or throws on a
        /// type mismatch.
        /// </summary>
        private ProductBundle(SqlDataReader rs) : this()
        {
            _seqNum = rs.GetInt32(0);
            _name = rs.GetString(1);
            _priceListSeqNum = rs.GetInt32(2);
            _colorSeqNum = rs.GetInt32(3);
            // SKU is the only string column read through SqlHelper with an empty-string default;
            // the other string columns use GetString directly.
            _sku = SqlHelper.GetString(rs, 4, "");
            _defaultQuantity = rs.GetInt32(5);
            _store = rs.GetInt32(6);
            _source = rs.GetString(7);
            // Width and Length are fetched as strings and converted to double, with 0 passed to
            // ConvertType as the fallback.
            _width = Utilities.ConvertType<double>(rs.GetString(8), 0);
            _length = Utilities.ConvertType<double>(rs.GetString(9), 0);
            _oldBundleMasterSeqnum = rs.GetInt32(10);

            // Issues a separate query for this bundle's lines while Get is still inside its read
            // loop, so N bundles cost N+1 queries.
            _bundledProducts = ProductBundleLine.GetBundleLines(_seqNum);
        }

        #endregion

        #region Properties...
        [JsonProperty()]
        public int SeqNum { get { return _seqNum; } private set { _seqNum = value; } }
        [JsonProperty()]
        public string Name { get { return _name; } private set { _name = value; } }
        [JsonProperty()]
        public int PriceListSeqNum { get { return _priceListSeqNum; } private set { _priceListSeqNum = value; } }
        [JsonProperty()]
        public int ColorSeqNum { get { return _colorSeqNum; } private set { _colorSeqNum = value; } }
        [JsonProperty()]
        public string SKU { get { return _sku; } private set { _sku = value; } }
        [JsonProperty()]
        public int DefaultQuantity { get { return _defaultQuantity; } private set { _defaultQuantity = value; } }
        [JsonProperty()]
        public int Store { get { return _store; } private set { _store = value; } }
        [JsonProperty()]
        public string Source { get { return _source; } private set { _source = value; } }
        [JsonProperty()]
        public double Width { get { return _width; } private set { _width = value; } }
        [JsonProperty()]
        public double Length { get { return _length; } private set { _length = value; } }
        [JsonProperty()]
        public int OldBundleMasterSeqnum { get { return _oldBundleMasterSeqnum; } private set { _oldBundleMasterSeqnum = value; } }
        [JsonProperty()]
        public List<ProductBundleLine> BundledProducts { get { return _bundledProducts; } private set { _bundledProducts = value; } }
        #endregion

        #region Methods
        public override string ToString()
        {
            return _name;
        }
        /// <summary>
        /// Equality and hash use SeqNum only, so two instances of the same master row compare equal
        /// whatever their other fields hold, and deserialized objects that lack SeqNum all share
        /// the value 0 and equal each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is ProductBundle) && ((ProductBundle)obj).SeqNum == _seqNum;
        }
        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Returns the bundles of the given price list; a colorSeqNum of 0 or less leaves the color
        /// filter off. For example, Get(42, 0) returns every bundle of price list 42, while Get(42,
        /// 7) returns only those with ColorSeqNum 7.
        /// </summary>
        public static List<ProductBundle> Get(int priceListSeqNum, int colorSeqNum)
        {
            List<ProductBundle> results = new List<ProductBundle>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [SeqNum],[BundleName],[PriceListSeqNum],[ColorSeqNum],[SKU],[DefaultQty],[Store_Code],[Source],[Width],[Length],[OldBundleMasterSeqNum] FROM [dbo].[ProductBundleMaster] WITH(NOLOCK) " +

                        "WHERE [PriceListSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", priceListSeqNum);
                    // The color clause and its parameter are added together, and only for a
                    // positive key, so the SQL text and the parameter set never disagree.
                    if(colorSeqNum > 0)
                    {
                        cmd.CommandText += " AND [ColorSeqNum]=@ColorSeqNum";
                        SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new ProductBundle(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Replacing the list instead of returning it means a failure part-way through
                // reading yields no rows at all, so callers cannot tell "no bundles" apart from
                // "query failed".
                results = new List<ProductBundle>();
            }
            return results;
        }

        /// <summary>
        /// Applies the same filter rules as Get but only counts rows; the result is true when the
        /// count is above zero and false when it is zero or when the query throws.
        /// </summary>
        public static bool HasBundle(int priceListSeqNum, int colorSeqNum)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ProductBundleMaster] WITH(NOLOCK) " +

                        "WHERE [PriceListSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", priceListSeqNum);
                    if(colorSeqNum > 0)
                    {
                        cmd.CommandText += " AND [ColorSeqNum]=@ColorSeqNum";
                        SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                    }
                    if(SqlHelper.ExecuteScalar<int>(cmd) > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// One ProductBundleDetail row; BundleSeqNum holds the parent bundle's key, and like the bundle
    /// it compares by SeqNum only.
    /// </summary>
    [JsonObject()]
    public class ProductBundleLine
    {
        #region Private Variables...
        private int _seqNum;
        private int _bundleSeqNum;
        private int _priceListSeqNum;
        private int _colorSeqNum;
        private string _sku;
        private string _name;
        private int _defaultQuantity;
        private int _store;
        private string _source;
        private double _width;
        private double _length;
        private int _oldBundleDetailSeqnum;
        #endregion

        #region Constructor + Deconstructor...
        [JsonConstructor]
        private ProductBundleLine()
        {
            _seqNum = 0;
            _bundleSeqNum = 0;
            _priceListSeqNum = 0;
            _colorSeqNum = 0;
            _sku = "";
            _name = "";
            _defaultQuantity = 0;
            _store = 0;
            _source = "";
            _width = 0;
            _length = 0;
            _oldBundleDetailSeqnum = 0;
        }
        /// <summary>
        /// Ordinals follow the SELECT list in GetBundleLines; here the name sits at column 5, after
        /// SKU, whereas the master row has its name at column 1.
        /// </summary>
        private ProductBundleLine(SqlDataReader rs) : this()
        {
            _seqNum = rs.GetInt32(0);
            _bundleSeqNum = rs.GetInt32(1);
            _priceListSeqNum = rs.GetInt32(2);
            _colorSeqNum = rs.GetInt32(3);
            _sku = SqlHelper.GetString(rs, 4, "");
            _name = rs.GetString(5);
            _defaultQuantity = rs.GetInt32(6);
            _store = rs.GetInt32(7);
            _source = rs.GetString(8);
            // Same string-to-double conversion as the master row, with 0 as the fallback.
            _width = Utilities.ConvertType<double>(rs.GetString(9), 0);
            _length = Utilities.ConvertType<double>(rs.GetString(10), 0);
            _oldBundleDetailSeqnum = rs.GetInt32(11);
        }
        #endregion

        #region Properties...
        [JsonProperty()]
        public int SeqNum { get { return _seqNum; } private set { _seqNum = value; } }
        [JsonProperty()]
        public int BundleSeqNum { get { return _bundleSeqNum; } private set { _bundleSeqNum = value; } }
        [JsonProperty()]
        public int PriceListSeqNum { get { return _priceListSeqNum; } private set { _priceListSeqNum = value; } }
        [JsonProperty()]
        public int ColorSeqNum { get { return _colorSeqNum; } private set { _colorSeqNum = value; } }
        [JsonProperty()]
        public string SKU { get { return _sku; } private set { _sku = value; } }
        [JsonProperty()]
        public string Name { get { return _name; } private set { _name = value; } }
        [JsonProperty()]
        public int DefaultQuantity { get { return _defaultQuantity; } private set { _defaultQuantity = value; } }
        [JsonProperty()]
        public int Store { get { return _store; } private set { _store = value; } }
        [JsonProperty()]
        public string Source { get { return _source; } private set { _source = value; } }
        [JsonProperty()]
        public double Width { get { return _width; } private set { _width = value; } }
        [JsonProperty()]
        public double Length { get { return _length; } private set { _length = value; } }

        [JsonProperty()]
        public int OldBundleDetailSeqnum { get { return _oldBundleDetailSeqnum; } private set { _oldBundleDetailSeqnum = value; } }
        #endregion

        #region Methods
        public override string ToString()
        {
            return _name;
        }
        public override bool Equals(object obj)
        {
            return obj != null && (obj is ProductBundleLine) && ((ProductBundleLine)obj).SeqNum == _seqNum;
        }
        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Returns the detail lines whose BundleSeqNum matches. A bundle with no lines, or any
        /// query error, yields an empty list rather than null, which keeps
        /// ProductBundle.BundledProducts non-null.
        /// </summary>
        public static List<ProductBundleLine> GetBundleLines(int bundleSeqNum)
        {
            List<ProductBundleLine> results = new List<ProductBundleLine>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [SeqNum],[BundleSeqNum],[PriceListSeqNum],[ColorSeqNum],[SKU],[DetailName],[DefaultQty],[Store_Code],[Source],[Width],[Length],[OldBundleDetailSeqnum] " +
                        "FROM [dbo].[ProductBundleDetail] WITH(NOLOCK) " +

                        "WHERE [BundleSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", bundleSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new ProductBundleLine(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure discards any lines already read.
                results = new List<ProductBundleLine>();
            }
            return results;
        }
        #endregion
    }
}
