/*
 * Reads price-list rows for a set of price-list keys, converts their stored prices into display
 * units, and attaches per-color contract prices for one sold-to/ship-to pair and date.
 * GetProductPrices runs a single query over all requested keys and builds a ProductPricing from
 * each row through the reader constructor. After that reader closes, it runs one contract-price
 * query per row: a color-by-color query for ordinary items and a single colorless one for
 * services. Each contract price found becomes a ColorPricing appended to that row's list, and any
 * exception anywhere in the sequence makes the method return an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Core.Api.Products
{
    /// <summary>
    /// One PriceList row with its twelve price columns, roll and cut prices, load and freight
    /// factor, all adjusted for display when read from the database; equality and hash use the
    /// price-list key only.
    /// </summary>
    [JsonObject()]
    public class ProductPricing
    {
        #region Private Variables...
        private int _priceListSeqNum;
        private string _productCode;
        private int _storeCode;
        private string _style;
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private double _load;
        private double _freightFactor;
        private double _rollPrice;
        private double _cutPrice;
        /// <summary>
        /// Starts empty and is filled only by GetRollItemPrice or GetServicePrice; a row read
        /// through the constructor alone has no entries.
        /// </summary>
        private List<ColorPricing> _colorPricing;
        #endregion

        #region Constructor + Deconstructor...
        /// <summary>
        /// Json.NET entry point; the defaults keep strings and the list non-null when JSON
        /// properties are missing. Values set through the public setters, by JSON or by callers,
        /// are stored as given with no display adjustment.
        /// </summary>
        [JsonConstructor]
        private ProductPricing()
        {
            _priceListSeqNum = 0;
            _productCode = "";
            _storeCode = 0;
            _style = "";
            _price1 = 0;
            _price2 = 0;
            _price3 = 0;
            _price4 = 0;
            _price5 = 0;
            _price6 = 0;
            _price7 = 0;
            _price8 = 0;
            _price9 = 0;
            _price10 = 0;
            _price11 = 0;
            _price12 = 0;
            _load = 0;
            _freightFactor = 0;
            _rollPrice = 0;
            _cutPrice = 0;
            _colorPricing = new List<ColorPricing>();
        }

        /// <summary>
        /// Ordinals match the SELECT in GetProductPrices: 0 is the key, 1 the product code, 2 the
        /// store, 3 the style, 4 to 15 are Price1 to Price12, 16 roll, 17 cut, 18 load and 19
        /// freight factor. Changing one side without the other misassigns values.
        /// </summary>
        private ProductPricing(SqlDataReader rs): this()
        {
            _priceListSeqNum = rs.GetInt32(0);
            _productCode = rs.GetString(1);
            _storeCode = rs.GetInt32(2);
            _style = rs.GetString(3);
            // Each price goes through AdjustPriceToDisplay keyed by product code, so _productCode
            // must be assigned before these lines run.
            _price1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(4));
            _price2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(5));
            _price3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(6));
            _price4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(7));
            _price5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(8));
            _price6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(9));
            _price7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(10));
            _price8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(11));
            _price9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(12));
            _price10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(13));
            _price11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(14));
            _price12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, rs.GetDouble(15));

            // Decides product versus service only to tell GetRollCutPrice how to treat the roll
            // and cut columns. A non-empty code whose integer value is strictly above
            // StartServiceProductCodes counts as a service; if that setting were 900, code "950"
            // would be a service and "900" a product. The code must be numeric text, because
            // Convert.ToInt32 throws otherwise and that ends the whole GetProductPrices call with
            // an empty list.
            ProductType productType = ProductType.Product;
            if (_productCode != null && _productCode.Length > 0 && Convert.ToInt32(_productCode) > DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes)
            {
                productType = ProductType.Service;
            }
            
            // Roll and cut prices are computed together from raw columns 16 and 17 and then split
            // into the two fields.
            UnitQuantityConversionHelper.RollCutPrice rollCutPrice = UnitQuantityConversionHelper.GetRollCutPrice(_productCode, productType, rs.GetDouble(16), rs.GetDouble(17));
            _rollPrice = rollCutPrice.RollPrice;
            _cutPrice = rollCutPrice.CutPrice;

            _load = rs.GetDouble(18);
            _freightFactor = rs.GetDouble(19);

            // Only roll goods have their load and freight factor converted, load through the cost
            // adjustment and freight factor through the price adjustment; other products keep the
            // raw database values.
            if (UnitQuantityConversionHelper.IsRollGoods(_productCode))
            {
                _load = UnitQuantityConversionHelper.AdjustCostToDisplay(_productCode, _load);
                _freightFactor = UnitQuantityConversionHelper.AdjustPriceToDisplay(_productCode, _freightFactor);
            }
        }
        #endregion

        #region Properties...
        [JsonProperty()]
        public int PriceListSeqnum { get { return _priceListSeqNum; } set { _priceListSeqNum = value; } }
        [JsonProperty()]
        public string ProductCode { get { return _productCode; } set { _productCode = value; } }
        [JsonProperty()]
        public int StoreCode { get { return _storeCode; } set { _storeCode = value; } }
        [JsonProperty()]
        public string Style { get { return _style; } set { _style = value; } }
        [JsonProperty()]
        public double Price1 { get { return _price1; } set { _price1 = value; } }
        [JsonProperty()]
        public double Price2 { get { return _price2; } set { _price2 = value; } }
        [JsonProperty()]
        public double Price3 { get { return _price3; } set { _price3 = value; } }
        [JsonProperty()]
        public double Price4 { get { return _price4; } set { _price4 = value; } }
        [JsonProperty()]
        public double Price5 { get { return _price5; } set { _price5 = value; } }
        [JsonProperty()]
        public double Price6 { get { return _price6; } set { _price6 = value; } }
        [JsonProperty()]
        public double Price7 { get { return _price7; } set { _price7 = value; } }
        [JsonProperty()]
        public double Price8 { get { return _price8; } set { _price8 = value; } }
        [JsonProperty()]
        public double Price9 { get { return _price9; } set { _price9 = value; } }
        [JsonProperty()]
        public double Price10 { get { return _price10; } set { _price10 = value; } }
        [JsonProperty()]
        public double Price11 { get { return _price11; } set { _price11 = value; } }
        [JsonProperty()]
        public double Price12 { get { return _price12; } set { _price12 = value; } }
        [JsonProperty()]
        public double Load { get { return _load; } set { _load = value; } }
        [JsonProperty()]
        public double FreightFactor { get { return _freightFactor; } set { _freightFactor = value; } }
        [JsonProperty()]
        public double RollPrice { get { return _rollPrice; } set { _rollPrice = value; } }
        [JsonProperty()]
        public double CutPrice { get { return _cutPrice; } set { _cutPrice = value; } }
        [JsonProperty()]
        public List<ColorPricing> ColorPricing { get { return _colorPricing; } set { _colorPricing = value; } }
        #endregion

        #region Methods
        public override string ToString()
        {
            return _style;
        }
        /// <summary>
        /// Identity is the price-list key alone, matching GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is ProductPricing) && ((ProductPricing)obj).PriceListSeqnum == _priceListSeqNum;
        }
        public override int GetHashCode()
        {
            return _priceListSeqNum.GetHashCode();
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Returns one entry per PriceList row whose key is in priceListSeqNums, each with the
        /// contract prices that apply to soldToSeqnum, shipToSeqnum and date.
        /// </summary>
        public static List<ProductPricing> GetProductPrices(int soldToSeqnum, int shipToSeqnum, Zenlavo.Model.Types.Date date, List<int> priceListSeqNums)
        {
            List<ProductPricing> results = new List<ProductPricing>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The WHERE keyword is left open so AddSqlInClause can append the condition on
                    // [SeqNum], with parameters named from the "@S" prefix and built from
                    // priceListSeqNums.
                    cmd.CommandText = "SELECT [SeqNum],[Pr_Code],[Store_Code],[Private_Style],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[Roll_Price],[Cut_Price],[Load],[Freight_Factor] " +
                        "FROM [dbo].[PriceList] WITH(NOLOCK) " +

                        "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@S", "[SeqNum]", priceListSeqNums);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new ProductPricing(rs));
                        }
                    }
                }

                // Contract prices are fetched only after the first reader and command are
                // disposed, one query per row. The service test here uses ProdCode.IsService,
                // which is separate from the code-threshold check made in the constructor.
                foreach (var pricing in results)
                {
                    if (Zenlavo.Model.Common.ProdCode.IsService(pricing.ProductCode))
                    {
                        GetServicePrice(pricing, soldToSeqnum, shipToSeqnum, date);
                    }
                    else
                    {
                        GetRollItemPrice(pricing, soldToSeqnum, shipToSeqnum, date);
                    }
                }
            }
            catch (Exception)
            {
                // An exception in the main query or in any per-row contract lookup discards every
                // row, including rows already priced.
                results = new List<ProductPricing>();
            }
            return results;
        }

        /// <summary>
        /// Selects one row per color linked to the price list through ColorAdd and ColorDesc, each
        /// with the result of the GetContractPrice database function for this customer pair, color,
        /// price list and date. Rows where that function returns NULL are skipped, so a color with
        /// no contract price gets no ColorPricing entry. Exceptions are not caught here; they reach
        /// the handler in GetProductPrices.
        /// </summary>
        private static void GetRollItemPrice(ProductPricing productPricing, int soldTo, int shipTo, Zenlavo.Model.Types.Date date)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT CD.[PrivateColor] AS [PrivateColor],CD.[ColorSeqNum] AS [ColorSeqNum],[dbo].[GetContractPrice](@SoldTo,@ShipTo, CD.[ColorSeqNum], @SeqNum, @Date) AS [ContractPrice] " +

                    "FROM [dbo].[PriceList] P WITH(NOLOCK) " +
                        "JOIN [dbo].[ColorAdd] CA WITH(NOLOCK) ON P.[SeqNum]=CA.[PriceListSeqNum] " +
                        "JOIN [dbo].[ColorDesc] CD WITH(NOLOCK) ON CD.[ColorSeqNum]=CA.[ColorSeqNum] " +

                    "WHERE P.[SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SoldTo", soldTo);
                SqlHelper.AddWithValue(cmd, "@ShipTo", shipTo);
                // The date is sent in its string form, so the database function receives whatever
                // Date.ToString produces.
                SqlHelper.AddWithValue(cmd, "@Date", date.ToString());
                SqlHelper.AddWithValue(cmd, "@SeqNum", productPricing.PriceListSeqnum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        if (!rs.IsDBNull(2))
                        {
                            // Ordinals follow the SELECT aliases: 0 is the color name, 1 the color
                            // key and 2 the contract price; the raw price is converted for display
                            // inside the ColorPricing constructor.
                            productPricing.ColorPricing.Add(new ColorPricing(productPricing.ProductCode, productPricing.StoreCode, rs.GetInt32(1), rs.GetString(0), rs.GetDouble(2)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Services have no colors, so this asks GetContractPrice for color 0 and returns one row
        /// per matching PriceList row, with color key 0 and an empty color name. The columns keep
        /// the same order as in GetRollItemPrice so the same reading code applies, and a NULL
        /// contract price leaves ColorPricing empty.
        /// </summary>
        private static void GetServicePrice(ProductPricing productPricing, int soldTo, int shipTo, Zenlavo.Model.Types.Date date)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT '' AS [PrivateColor],0 AS [ColorSeqNum],[dbo].[GetContractPrice](@SoldTo,@ShipTo, 0, @SeqNum, @Date) AS [ContractPrice] " +

                    "FROM [dbo].[PriceList] P WITH(NOLOCK) " +
                    "WHERE P.[SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SoldTo", soldTo);
                SqlHelper.AddWithValue(cmd, "@ShipTo", shipTo);
                SqlHelper.AddWithValue(cmd, "@Date", date.ToString());
                SqlHelper.AddWithValue(cmd, "@SeqNum", productPricing.PriceListSeqnum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        if (!rs.IsDBNull(2))
                        {
                            productPricing.ColorPricing.Add(new ColorPricing(productPricing.ProductCode, productPricing.StoreCode, rs.GetInt32(1), rs.GetString(0), rs.GetDouble(2)));
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Contract price for one color at a store, or for color 0 in the case of services. There is no
    /// Equals override, so instances compare by reference.
    /// </summary>
    [JsonObject()]
    public class ColorPricing
    {
        #region Private Variables...
        private int _colorSeqNum;
        private string _color;
        private double _contractPrice;
        private int _store;
        #endregion

        #region Constructor + Deconstructor...
        [JsonConstructor]
        private ColorPricing()
        {
            _colorSeqNum = 0;
            _color = "";
            _contractPrice = 0;
            _store = 0;
        }

        /// <summary>
        /// The raw contract price is converted with the product's display adjustment here, so
        /// ContractPrice is in the same units as the ProductPricing prices; productCode is used
        /// only for this and is not stored.
        /// </summary>
        internal ColorPricing(string productCode, int store, int colorSeqNum, string color, double contractPrice): this()
        {
            _colorSeqNum = colorSeqNum;
            _color = color;
            _contractPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(productCode, contractPrice);
            _store = store;
        }
        #endregion

        #region Properties...
        [JsonProperty()]
        public int ColorSeqNum { get { return _colorSeqNum; } private set { _colorSeqNum = value; } }
        [JsonProperty()]
        public string Color { get { return _color; } private set { _color = value; } }
        [JsonProperty()]
        public double ContractPrice { get { return _contractPrice; } private set { _contractPrice = value; } }
        [JsonProperty()]
        public int Store { get { return _store; } private set { _store = value; } }
        #endregion

        #region Methods
        /// <summary>
        /// For service entries this returns the empty color name.
        /// </summary>
        public override string ToString()
        {
            return _color;
        }
        #endregion
    }
}
