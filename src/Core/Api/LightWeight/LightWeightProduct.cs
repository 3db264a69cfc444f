/*
 * Carries a trimmed-down product or inventory record for JSON transfer, filled from SQL result
 * rows by column ordinal. Query picks one of two SELECTs: inventory rows from CombineInv when the
 * category is "inventory", otherwise price-list rows whose seq nums come from the smart search
 * filter. Both SELECTs return the same 55 columns in the same order, so the private row
 * constructor can read either one. That constructor converts units and prices for display, derives
 * the product type, subtracts soft reserves from inventory amounts and stores one color per row.
 * For products, rows sharing a SeqNum are folded into one object whose Colors list collects each
 * row's color, and LightWeightColor, like the product, compares by sequence number alone.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static Zenlavo.Core.Api.Products.Product;

namespace Zenlavo.Core.Api.LightWeight
{
    /// <summary>
    /// This class is used to keep track of the most basic information about a product which minimizes the amount of jason that needs to be sent across the internet
    /// 
    /// </summary>
    /// 
    [JsonObject]
    public class LightWeightProduct
    {
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing, so every property starts at zero,
        /// false or an empty string and both lists are non-null before JSON values are applied
        /// through the private setters. The row constructor chains here to get the same defaults.
        /// PromiseDate is the only property left null.
        /// </summary>
        [JsonConstructor]
        private LightWeightProduct()
        {
            SeqNum = 0;
            SysRefNum = 0;
            ProductCode = "";
            IsRollGood = false;
            Store = 0;
            ProductType = ProductType.ProductService;
            StyleName = "";
            StyleNum = "";
            PrivStyleNum = "";
            Units = "";
            Supplier = "";
            PrivateSupplier = "";
            Manufacturer = "";
            Width = 0;
            Price1 = 0;
            Price2 = 0;
            Price3 = 0;
            Price4 = 0;
            Price5 = 0;
            Price6 = 0;
            Price7 = 0;
            Price8 = 0;
            Price9 = 0;
            Price10 = 0;
            Price11 = 0;
            Price12 = 0;
            ActualLength = 0;
            ActualWidth = 0;
            ActualWidthUnits = "";
            PatternLength = 0;
            PatternWidth = 0;
            SeamWidth = 0;
            RollPrice = 0;
            CutPrice = 0;
            Available = 0;
            Location = "";
            Lot = "";
            RollNum = "";
            WriteInPrice = 0;
            Length = 0;
            InitialAmount = 0;
            InitialLength = 0;
            SoftReserves = new List<SoftReserve>();
            AvailableWithReserves = 0;
            LengthWithReserves = 0;
            OnOrder = false;
            Colors = new List<LightWeightColor>();
            Used = 0;
            Reserved = 0;
            FullPONumber = "";
            PONumber = "";
            POLine = 0;
            Sidemark = "";
            Comments = "";
            PromiseDate = null;
            InTransit = false;
            ECUniqueId = "";
            IsInventoryCosted = false;
        }

        /// <summary>
        /// Reads one row of either SELECT in Query by ordinal, so any change to column order or
        /// type there must be mirrored here. Columns 0–28 and 34–54 fill the scalar fields, and
        /// 29–33 become the single entry in Colors. type is ProductType.Inventory for the inventory
        /// query and ProductService for the price-list query; in the second case the constructor
        /// itself chooses between Product and Service.
        /// </summary>
        private LightWeightProduct(ProductType type, SqlDataReader result) : this()
        {
            this.SeqNum = result.GetInt32(0);
            this.SysRefNum = result.GetInt32(1);
            this.ProductCode = result.GetString(2);
            // The roll-goods flag comes from the product code, not from a column, and it decides
            // which quantity path is taken further down.
            this.IsRollGood = ProdCode.IsRollGoods(this.ProductCode);
            this.Store = result.GetInt32(3);
            if (type == ProductType.ProductService)
            {
                try
                {
                    // Codes that parse as integers above the configured StartServiceProductCodes
                    // are services. If that setting were 90, code "95" gives Service and "90"
                    // gives Product. An empty or null code skips the comparison and gives Product.
                    if (this.ProductCode != null && this.ProductCode.Length > 0 && Convert.ToInt32(this.ProductCode) > DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes)
                    {
                        this.ProductType = ProductType.Service;
                    }
                    else
                    {
                        this.ProductType = ProductType.Product;
                    }
                }
                catch (Exception)
                {
                    // A code that Convert.ToInt32 cannot parse, such as one containing letters, or
                    // any other exception from the comparison, lands here and is treated as a
                    // plain Product.
                    this.ProductType = ProductType.Product;
                }
            }
            else
            {
                // Inventory rows keep the type passed in; the service split does not apply to
                // them.
                this.ProductType = type;
            }
            this.StyleName = result.GetString(4);
            this.StyleNum = result.GetString(5);
            // Conversions makes it so we only have 12 prices with a specific unit of measure, 
            //the client recieves what it expects based on product code and adjustes to what the server expects with these conversions
            this.Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(this.ProductCode, result.GetString(6));
            this.Supplier = result.GetString(7);
            this.PrivateSupplier = result.GetString(8);
            this.Manufacturer = result.GetString(9);
            // Width arrives as text (the product query casts RollWIdth to varchar or '') and is
            // converted with 0.0 as the fallback value.
            this.Width = Utilities.ConvertType(result.GetString(10), 0.0);
            // Each of the 12 price columns goes through the same display conversion keyed on the
            // product code, so all prices match the display units chosen just above.
            this.Price1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(11));       //Price 1
            this.Price2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(12));       //Price 2
            this.Price3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(13));       //Price 3
            this.Price4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(14));       //Price 4
            this.Price5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(15));       //Price 5
            this.Price6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(16));       //Price 6
            this.Price7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(17));       //Price 7
            this.Price8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(18));       //Price 8
            this.Price9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(19));       //Price 9
            this.Price10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(20));      //Price 10
            this.Price11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(21));      //Price 11
            this.Price12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(22));      //Price 12
            // Actual and pattern dimensions are copied without conversion. The inventory query
            // sends fixed zeros and an empty unit string for these columns.
            this.ActualLength = result.GetDouble(23);
            this.ActualWidth = result.GetDouble(24);
            this.ActualWidthUnits = result.GetString(25);
            this.PatternLength = result.GetDouble(26);
            this.PatternWidth = result.GetDouble(27);
            this.SeamWidth = result.GetDouble(28);
            // Roll and cut prices come back together from the helper. The helper also receives the
            // product type decided above, so that type must already be set before this call.
            var rollPriceAndCutPrice = UnitQuantityConversionHelper.GetRollCutPrice(this.ProductCode, this.ProductType, result.GetDouble(34), result.GetDouble(35));
            this.RollPrice = rollPriceAndCutPrice.RollPrice;
            this.CutPrice = rollPriceAndCutPrice.CutPrice;
            this.Location = result.GetString(36);
            this.Lot = result.GetString(37);
            this.RollNum = result.GetString(38);
            // The unit price in column 39 is converted only for inventory. Other types keep the 0
            // from the default constructor, and the product query sends 0.0 there anyway.
            if (this.ProductType == ProductType.Inventory)
            {
                this.WriteInPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, result.GetDouble(39));
            }

            double availableLength = 0;
            // In-stock roll goods take their raw initial amount from column 41 and a length string
            // from column 40. Both are turned into display quantities from length and width, so
            // Available for a roll is derived here rather than read from the Avail column.
            if (this.IsRollGood && this.ProductType == ProductType.Inventory)
            {
                InitialAmount = result.GetDouble(41);
                InitialLength = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(ProductCode, InitialAmount, Width, 0);
                // Length is rounded to 2 decimals before conversion; for example, "12.3456"
                // becomes 12.35.
                Length = Math.Round(Utilities.ConvertType(result.GetString(40), 0.0), 2);
                availableLength = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(ProductCode, Length, Width, 0);
                Available = availableLength;
            }
            else
            {
                // OK, this needs to be overridden for non rollgood products so that when QPAll is not read, it displays the correct current quantity; not sure why inital is used when querying for all 
                // so QPAll needs to be kept fixed even though this doesn't seem correct.
                InitialAmount = result.GetDouble(41);
                // For everything else, InitialLength stays 0 and Available is the stored Avail
                // column rounded to 2 places. Column 40 is still parsed into Length; for
                // price-list products it holds the roll length text from RollAdd.
                Length = Math.Round(Utilities.ConvertType(result.GetString(40), 0.0), 2);
                Available = Math.Round(result.GetDouble(44), 2);
                availableLength = Available;
            }

            // Used is kept to 2 decimals, while Reserved keeps 4.
            Used = MathHelper.Round(result.GetDouble(42), 2);
            Reserved = MathHelper.Round(result.GetDouble(43), 4);

            // Only inventory rows look up soft reserves, and each reserve's amount and length are
            // subtracted from the current figures. Example: Available 10 and Length 30 with
            // reserves of 3/9 and 2.5/7.5 give AvailableWithReserves 4.5 and LengthWithReserves
            // 13.5.
            if (ProductType == ProductType.Inventory)
            {
                // Find receives this object while it is still being built, so only the fields
                // assigned above this point are set when it runs.
                SoftReserves = SoftReserve.Find(this);
                AvailableWithReserves = Available;
                LengthWithReserves = Length;
                foreach (SoftReserve reserve in SoftReserves)
                {
                    AvailableWithReserves -= reserve.AmountReserved;
                    LengthWithReserves -= reserve.LengthReserved;
                }
                // Non-roll goods have LengthWithReserves forced to 0 after the loop, whatever the
                // reserves subtracted.
                if (!IsRollGood)
                {
                    LengthWithReserves = 0;
                }
                // Only the amount is rounded to 2 places; the length result keeps full precision.
                AvailableWithReserves = MathHelper.Round(AvailableWithReserves, 2);
            }

            // OnOrder comes from an int column. The inventory query sends 1 when Date_Rcvd is
            // empty, and the product query always sends 0.
            OnOrder = Utilities.ConvertType(result.GetInt32(45), false);
            FullPONumber = result.GetString(46);
            var parsedPO = PurOrder.DeformatPurchaseOrderNumber(FullPONumber);
            PONumber = parsedPO.Item1;
            POLine = parsedPO.Item2;
            Sidemark = result.GetString(47);
            Comments = result.GetString(48);
            // PromiseDate is parsed from text; when no PO row matches, the inventory query's
            // COALESCE supplies ''.
            PromiseDate = Date.DateFromString(result.GetString(49));
            if (ProductType == ProductType.Inventory)
            {
                // In-transit needs both move columns to be present. The inventory query's left
                // join to InvMove yields nulls when no move with an empty Rcvd_By matches the
                // roll, store and seq num. Only BCOE 0 together with Status 1 sets the flag.
                if (!result.IsDBNull(50) && !result.IsDBNull(51))
                {
                    byte bcoe = result.GetByte(50);
                    byte status = result.GetByte(51);
                    if (bcoe == 0 && status == 1) { InTransit = true; }
                }
            }
            ECUniqueId = result.GetString(52);
            PrivStyleNum = result.GetString(53);
            // The inventory query emits 1 when Inv_Num is non-empty; the product query always
            // emits 0.
            IsInventoryCosted = Utilities.ConvertType(result.GetInt32(54), false);
            // The argument order differs from the column order: the seq num comes from 30, the
            // name from 29 and the number from 31, and the two SKU columns are trimmed. Inventory
            // rows pass seq num 0 and empty SKUs.
            this.Colors.Add(new LightWeightColor(result.GetInt32(30), result.GetString(29), result.GetString(31), result.GetString(32).Trim(), result.GetString(33).Trim()));
        }


        ////
        //// All the properties that we have
        ////
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public int SysRefNum { get; private set; }
        [JsonProperty]
        public string ProductCode { get; private set; }
        [JsonProperty]
        public bool IsRollGood { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ProductType.Product)]
        public ProductType ProductType { get; private set; }
        [JsonProperty]
        public string StyleName { get; private set; }
        [JsonProperty]
        public string StyleNum { get; private set; }
        [JsonProperty]
        public string PrivStyleNum { get; private set; }
        [JsonProperty]
        public string Units { get; private set; }
        [JsonProperty]
        public string Supplier { get; private set; }
        [JsonProperty]
        public string PrivateSupplier { get; private set; }
        [JsonProperty]
        public string Manufacturer { get; private set; }
        [JsonProperty]
        public double Width { get; private set; }
        [JsonProperty]
        public double Price1 { get; private set; }
        [JsonProperty]
        public double Price2 { get; private set; }
        [JsonProperty]
        public double Price3 { get; private set; }
        [JsonProperty]
        public double Price4 { get; private set; }
        [JsonProperty]
        public double Price5 { get; private set; }
        [JsonProperty]
        public double Price6 { get; private set; }
        [JsonProperty]
        public double Price7 { get; private set; }
        [JsonProperty]
        public double Price8 { get; private set; }
        [JsonProperty]
        public double Price9 { get; private set; }
        [JsonProperty]
        public double Price10 { get; private set; }
        [JsonProperty]
        public double Price11 { get; private set; }
        [JsonProperty]
        public double Price12 { get; private set; }
        [JsonProperty]
        public double ActualLength { get; private set; }
        [JsonProperty]
        public double ActualWidth { get; private set; }
        [JsonProperty]
        public string ActualWidthUnits { get; private set; }
        [JsonProperty]
        public double PatternLength { get; private set; }
        [JsonProperty]
        public double PatternWidth { get; private set; }
        [JsonProperty]
        public double SeamWidth { get; private set; }
        [JsonProperty]
        public double RollPrice { get; private set; }
        [JsonProperty]
        public double CutPrice { get; private set; }
        [JsonProperty]
        public double Available { get; private set; }
        [JsonProperty]
        public string Location { get; private set; }
        [JsonProperty]
        public string Lot { get; private set; }
        [JsonProperty]
        public string RollNum { get; private set; }
        [JsonProperty]
        public double WriteInPrice { get; private set; }
        [JsonProperty]
        public double Length { get; private set; }
        [JsonProperty]
        public double InitialAmount { get; private set; }
        [JsonProperty]
        public double InitialLength { get; private set; }
        [JsonProperty]
        public List<SoftReserve> SoftReserves { get; private set; }
        [JsonProperty]
        public double AvailableWithReserves { get; private set; }
        [JsonProperty]
        public double LengthWithReserves { get; private set; }
        [JsonProperty]
        public bool OnOrder { get; private set; }
        [JsonProperty]
        public List<LightWeightColor> Colors { get; private set; }
        [JsonProperty]
        public double Used { get; private set; }
        [JsonProperty]
        public double Reserved { get; private set; }
        [JsonProperty]
        public string FullPONumber { get; private set; }
        [JsonProperty]
        public string PONumber { get; private set; }
        [JsonProperty]
        public int POLine { get; private set; }
        [JsonProperty]
        public string Sidemark { get; private set; }
        [JsonProperty]
        public string Comments { get; private set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromiseDate { get; private set; }
        [JsonProperty]
        public bool InTransit { get; private set; }
        [JsonProperty]
        public string ECUniqueId { get; private set; }
        [JsonProperty]
        public bool IsInventoryCosted { get; private set; }


        /// <summary>
        /// This returns Object's default, the fully qualified type name, not any product data.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Equality and hashing use SeqNum only, so two objects that differ in SysRefNum or any
        /// other field are equal and hash alike. Keep Equals and GetHashCode in step if this key
        /// changes.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is LightWeightProduct && ((LightWeightProduct)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// This function will compose the Sql command needed to grab the inventory or products requested
        /// </summary>
        /// <param name="queryParameters"></param>
        /// <returns></returns>
        public static List<LightWeightProduct> Query(QueryParameters queryParameters)
        {
            // set is the single result list. Every path, including an exception, ends by returning
            // a list and never null; a search with no seq nums falls through to the final return
            // with it still empty.
            List<LightWeightProduct> set = new List<LightWeightProduct>();
            try
            {
                // The command is disposed when the using block exits, including on the early
                // returns inside it.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    //
                    // Perform an Inventory search
                    //
                    if (queryParameters.Category != null && queryParameters.Category == "inventory")
                    {
                        // Each SELECT item sits at the ordinal the row constructor reads. Columns
                        // with no source in combined inventory are filled with typed constants so
                        // the shape matches the product query. PrivLabelCo comes from
                        // RollInventory when the product code casts to 1 or 2, and from
                        // ItemInventory otherwise. The text ends with WHERE so the next call can
                        // append the search conditions.
                        command.CommandText = "SELECT C.[SeqNum],C.[SysRefNum],C.[Pr_code],C.[Store],C.[Style] AS [Private_Style],C.[Style_Num] AS [PrivStyleNum],C.[Units],C.[Supplier], " +
                            "CASE WHEN Cast(C.[Pr_code] AS INT) IN(1, 2) THEN " +
                              "  COALESCE(R.[PrivLabelCo], '') " +
                            "ELSE " +
                              "  COALESCE(I.[PrivLabelCo], '') " +
                            "END " +
                            "AS [PrivLabelCo],C.[Manf],C.[Width],COALESCE(P.[Price1], 0.0) AS [Price1],COALESCE(P.[Price2], 0.0) AS [Price2],COALESCE(P.[Price3], 0.0) AS [Price3],"+
                              "COALESCE(P.[Price4], 0.0) AS [Price4],COALESCE(P.[Price5], 0.0) AS [Price5],COALESCE(P.[Price6], 0.0) AS [Price6],COALESCE(P.[Price7], 0.0) AS [Price7],"+
                              "COALESCE(P.[Price8], 0.0) AS [Price8],COALESCE(P.[Price9], 0.0) AS [Price9],COALESCE(P.[Price10], 0.0) AS [Price10],COALESCE(P.[Price11], 0.0) AS [Price11],"+
                              "COALESCE(P.[Price12], 0.0) AS [Price12],CAST(0.0 AS FLOAT) AS [ActLength],CAST(0.0 AS FLOAT) AS [ActWidth],CAST('' AS VARCHAR) AS [ActWidthUnits],"+
                              "CAST(0.0 AS FLOAT) AS [PatternLength],CAST(0.0 AS FLOAT) AS [PatternWidth],CAST(0.0 AS FLOAT) AS [SeamWidth],C.[Color] AS [PrivateColor],0 AS [ColorSeqNum],"+
                              "C.[ColorNum] AS [PrivColorNum],'' AS [Manf_SKU],'' AS [Color_SKU],COALESCE(P.[Roll_Price], CAST(0.0 AS FLOAT)) AS [Roll_Price],COALESCE(P.[Cut_Price], CAST(0.0 AS FLOAT)) AS [Cut_Price],"+
                              "C.[Location],C.[Lot],C.[Roll_Num],C.[Unit_Price],C.[Length],C.[Inital_Amt],C.[Used],C.[Resv],C.[Avail],CAST((CASE C.[Date_Rcvd] WHEN '' THEN 1 ELSE 0 END) AS INT) AS [OnOrder],"+
                              "C.[PONumber],COALESCE(PO.[Sidemark], ''),COALESCE(PO.[Comments], ''),COALESCE(PO.[PromiseDate], ''),M.[BCOE],M.[Status],CAST(COALESCE(P.[ECUniqueID], '') AS VARCHAR) AS[ECUniqueID], "+
                              "COALESCE(P.[PrivStyleNum],CAST('' AS VARCHAR)) AS [PrivStyleNum], CAST((CASE C.[Inv_Num] WHEN '' THEN 0 ELSE 1 END) AS INT) AS [IsInventoryCosted] FROM [dbo].[CombineInv] C WITH(NOLOCK) "+
                              "LEFT OUTER JOIN [dbo].[PriceList] P WITH(NOLOCK) ON P.[SeqNum]= C.[PriceListSeqNum] "+
                              "LEFT OUTER JOIN [dbo].[RollInventory] R WITH(NOLOCK) ON C.[SysRefNum]= R.[SeqNum] "+
                              "LEFT OUTER JOIN [dbo].[ItemInventory] I WITH(NOLOCK) ON C.[SysRefNum]= I.[SystemRefNum] AND C.[SeqNum]= I.[SeqNum] "+
                              "LEFT OUTER JOIN [dbo].[PurOrder] PO WITH(NOLOCK) ON CONCAT(PO.[PoNum], RIGHT(CONCAT('0000', PO.[PoLine]), 4))= C.[PONumber] "+
                              "LEFT OUTER JOIN [dbo].[InvMove] M WITH(NOLOCK) ON M.[ItemNum]= C.[Roll_Num] AND M.[SeqNum]= C.[SeqNum] AND C.[Store]=M.[From_Store] AND M.[Rcvd_By]='' "+
                              "JOIN [dbo].[rf_fv_OECombinedInv] SV WITH(NOLOCK) ON SV.[FindSysRefNum]= CAST(C.[SysRefNum] AS varchar) + '|' + CAST(C.[SeqNum]  AS varchar) "+
                              "WHERE ";
                        // The query parameters' own search terms are written against SV.[FindCol]
                        // using @QPToken parameters. This must run first, because every later
                        // filter starts with AND.
                        queryParameters.AddParametersToSql(command, "SV.[FindCol]", "@QPToken", false);
                        // When the setting hides on-order stock, rows with an empty Date_Rcvd are
                        // excluded; this is the same test that sets OnOrder to 1.
                        if (!DbLogon.SystemConfiguration.OrderEntry.DisplayOnOrderInventory)
                        {
                            command.CommandText += " AND C.[Date_Rcvd]!='' ";
                        }
                        // The product code may come under any of three parameter names, and only
                        // the first one present in this order is used. Its value is prefixed with
                        // "PC:" and passed through FormatSearchString, then matched against
                        // FindCol with LIKE.
                        if (queryParameters.HasParameter(ParameterNames.PRODUCT_CODE))
                        {
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", System.Data.SqlDbType.VarChar, QueryParameters.FormatSearchString("PC:" + queryParameters.GetParameter(ParameterNames.PRODUCT_CODE, "")));
                        } else if (queryParameters.HasParameter(ParameterNames.PR_CODE))
                        {
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", System.Data.SqlDbType.VarChar, QueryParameters.FormatSearchString("PC:" + queryParameters.GetParameter(ParameterNames.PR_CODE, "")));
                        } else if (queryParameters.HasParameter(ParameterNames.PC)){
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", System.Data.SqlDbType.VarChar, QueryParameters.FormatSearchString("PC:" + queryParameters.GetParameter(ParameterNames.PC, "")));
                        }
                        if (queryParameters.HasParameter(ParameterNames.LOCATION))
                        {
                            string locationValue = queryParameters.GetParameter(ParameterNames.LOCATION, (string)null);
                            // A Location parameter that is null, empty or whitespace adds no
                            // filter.
                            if (!string.IsNullOrWhiteSpace(locationValue))
                            {
                                command.CommandText += " AND C.[Location]=@Location ";
                                SqlHelper.AddWithValue(command, "@Location", locationValue);
                            }
                        }
                        // Active-only applies only when the parameter is present and true. It
                        // drops rows that look used up and have nothing reserved or available.
                        // Example: Inital_Amt 10, Used 10, Resv 0, Avail 0 is dropped. The same
                        // row with Resv 2 is kept, as is one with Inital_Amt 10 and Used 4.
                        if (queryParameters.HasParameter(ParameterNames.ACTIVE_ONLY) && queryParameters.GetParameter(ParameterNames.ACTIVE_ONLY, true))
                        {
                            command.CommandText += " AND (NOT ((C.[Inital_Amt]<=0 OR C.[Used]>=C.[Inital_Amt]) AND C.[Resv]=0 AND C.[Avail]=0)) ";
                        }
                        List<int> stores = new List<int>();
                        // The store list is computed from STORE_CODE, which defaults to -1 when
                        // absent, and an empty list adds no store restriction. The first argument
                        // is false here and true in the product path.
                        stores = Model.Types.StoreUse.GetFilteredStores(false, queryParameters.GetParameter(ParameterNames.STORE_CODE, -1));
                        if (stores.Count > 0)
                        {
                            SqlHelper.AddSqlInClause(command, "@STF", "C.[Store]", stores, true);
                        }
                        // ORDER BY is appended after every filter, including the store IN clause,
                        // because SQL requires it at the end of the statement.
                        command.CommandText += " ORDER BY C.[Style] ASC, C.[Color] ASC, C.[Avail] DESC";
                        using (SqlDataReader result = command.ExecuteReader())
                        {
                            while (result.Read())
                            {
                                // Each inventory row becomes its own object; unlike the product
                                // path, nothing is merged.
                                set.Add(new LightWeightProduct(ProductType.Inventory, result));
                            }
                        }
                        return set;
                    }
                    //
                    // Perform a Products search
                    //
                    List<string> seqNumsToQuery = Core.Api.Products.Product.SmartSearchProductSeqnumFilter(queryParameters);
                    if (seqNumsToQuery.Count > 0)
                    {
                        // The command starts with no parameters before the product text is built.
                        command.Parameters.Clear();
                        // Each seq num is trimmed, parsed as an int and printed again before being
                        // spliced into the IN list, so only integer text enters the SQL. A value
                        // that fails int.Parse throws, and the catch below turns the whole call
                        // into an empty list. The left joins to ColorAdd and SKU can return
                        // several rows per price-list entry, which the read loop folds together.
                        command.CommandText = "SELECT P.[SeqNum],0 AS[SysRefNum],P.[Pr_Code] AS[Pr_Code],P.[Store_Code] AS[Store],P.[Private_Style],P.[PrivStyleNum],P.[Units],P.[Supplier],P.[PrivLabelCo],P.[Manufacturer],"+
                          "ISNULL(CAST(RA.[RollWIdth] AS varchar), '') AS[Width],P.[Price1],P.[Price2],P.[Price3],P.[Price4],P.[Price5],P.[Price6],P.[Price7],P.[Price8],P.[Price9],"+
                          "P.[Price10],P.[Price11],P.[Price12],P.[ActLength],P.[ActWidth],P.[ActWidthUnits],P.[PatternLength],P.[PatternWidth],COALESCE(RA.[SeamWidth], CAST(0.0 AS FLOAT)) AS [SeamWidth],"+
                          "ISNULL(CD.[PrivateColor], '') AS [PrivateColor],ISNULL(CD.[ColorSeqNum], 0) AS [ColorSeqNum],ISNULL(CA.[PrivColorNum], '') AS [PrivColorNum],ISNULL(S.[Manf_SKU], '') AS [Manf_SKU], "+
                          "ISNULL(S.[SKU], '') AS [Color_SKU],P.[Roll_Price],p.[Cut_Price],'' AS [Location],'' AS [Lot],'' AS [Roll_Num],CAST(0.0 AS FLOAT) AS [Unit_Price],"+
                          "ISNULL(CAST(RA.RollLength as varchar), '') AS [Length],CAST(0.0 AS FLOAT) AS [Inital_Amt],CAST(0.0 AS FLOAT) AS[Used],CAST(0.0 AS FLOAT) AS [Resv],"+
                          "CAST(0.0 AS FLOAT) AS [Avail],CAST(0 AS INT) AS[OnOrder],'' AS[PONumber],'' AS [Sidemark],'' AS[Comments],'' AS [PromiseDate],"+
                          "CAST(0.0 AS TINYINT) AS [BCOE],CAST(0.0 AS TINYINT) AS [Status],P.[ECUniqueID], P.[PrivStyleNum], CAST (0 AS INT) AS [IsInventoryCosted] " +
                          "FROM [dbo].[PriceList] P WITH(NOLOCK) "+
                          "JOIN [dbo].[ProdAdd] A WITH(NOLOCK) ON P.[SeqNum]= A.[PriceListSeqNum] "+
                          "LEFT OUTER JOIN [dbo].[ColorAdd] CA WITH(NOLOCK) ON P.[SeqNum]= CA.[PriceListSeqNum] "+
                          "LEFT OUTER JOIN [dbo].[ColorDesc] CD WITH(NOLOCK) ON CD.[ColorSeqNum]= CA.[ColorSeqNum] "+
                          "LEFT OUTER JOIN [dbo].[RollAdd] RA WITH(NOLOCK) ON P.[SeqNum]= RA.[PriceListSeqNum] "+
                          "LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) ON CA.[ColorSeqNum]= S.[ColorSeqNum] WHERE P.[SeqNum] IN (" + string.Join(",", seqNumsToQuery.Select(seqNum => int.Parse(seqNum.Trim()).ToString()).ToArray()) + ")";
                        bool hidePricesNotEntered = DbLogon.SystemConfiguration.OrderEntry.HideProductsWithNoPrice;
                        // With the no-price setting on, the SQL drops rows whose raw prices sum to
                        // zero or less. The loop below checks again after the display conversion.
                        if (hidePricesNotEntered)
                        {
                            command.CommandText += " AND (P.[Price1]+P.[Price2]+P.[Price3]+P.[Price4]+P.[Price5]+P.[Price6]+P.[Price7]+P.[Price8]+P.[Price9]+P.[Price10]+P.[Price11]+P.[Price12])>0";
                        }
                        List<int> stores = new List<int>();
                        stores = Model.Types.StoreUse.GetFilteredStores(true, queryParameters.GetParameter(ParameterNames.STORE_CODE, -1));
                        if (stores.Count > 0)
                        {
                            // Restricts results to the filtered store codes when that list is
                            // non-empty.
                            SqlHelper.AddSqlInClause(command, "@SSR", "P.[Store_Code]", stores, true);
                        }
                        if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.ACTIVE_ONLY) && queryParameters.GetParameter(ParameterNames.ACTIVE_ONLY, true))
                        {
                            // Active-only requires ProdAdd status 0 and a ColorAdd status of 0; a
                            // missing color row counts as 0 through COALESCE.
                            command.CommandText += " AND A.[Status]=0 AND CAST(COALESCE(CA.[Status],0) AS INT)=0";
                        }
                        command.CommandText += " ORDER BY P.[Private_Style] ASC, [PrivateColor] ASC";
                        using (SqlDataReader result = command.ExecuteReader())
                        {
                            LightWeightProduct product;
                            Dictionary<int, LightWeightProduct> products = new Dictionary<int, LightWeightProduct>();
                            SqlHelper.DumpSqlCommand(command);
                            while (result.Read())
                            {
                                product = new LightWeightProduct(ProductType.ProductService, result);
                                // A row is kept when the setting is off, or when any of its 12
                                // converted prices is nonzero.
                                if (hidePricesNotEntered == false ||
                                   (product.Price1 != 0 || product.Price2 != 0 || product.Price3 != 0 ||
                                    product.Price4 != 0 || product.Price5 != 0 || product.Price6 != 0 ||
                                    product.Price7 != 0 || product.Price8 != 0 || product.Price9 != 0 ||
                                    product.Price10 != 0 || product.Price11 != 0 || product.Price12 != 0))
                                {
                                    // The first row for a SeqNum becomes the product, and later
                                    // rows contribute only their one color. Example: seq num 42
                                    // with colors Blue and Red arrives as two rows sorted by
                                    // color. It yields one product whose Colors holds Blue then
                                    // Red, with every other field taken from the Blue row.
                                    if (false == products.ContainsKey(product.SeqNum))
                                    {
                                        products.Add(product.SeqNum, product);
                                    }
                                    else
                                    {
                                        products[product.SeqNum].Colors.Add(product.Colors[0]);
                                    }
                                }
                            }
                            // Copies each grouped product into the result list.
                            foreach (KeyValuePair<int, LightWeightProduct> item in products)
                            {
                                set.Add(item.Value);
                            }
                        }
                        return set;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while building or running either query, or while reading rows,
                // discards partial results. Callers then receive an empty list and cannot tell a
                // failure from a search with no matches.
                set = new List<LightWeightProduct>();
            }
            return set;
        }

    }

    /// <summary>
    /// This class is used to keep track of the minimal information required of a color that is related to a product inside of ZENLAVO
    /// 
    /// </summary>
    /// 
    [JsonObject]
    public class LightWeightColor
    {
        /// <summary>
        /// These five values are set only through the constructors, and the properties below expose
        /// them read-only.
        /// </summary>
        private int _seqNum;
        private string _color;
        private string _colorNum;
        private string _manfSku;
        private string _colorSku;

        /// <summary>
        /// The parameterless form gives a zero seq num and empty strings.
        /// </summary>
        [JsonConstructor]
        internal LightWeightColor()
        {
            _seqNum = 0;
            _color = "";
            _colorNum = "";
            _manfSku = "";
            _colorSku = "";
        }

        /// <summary>
        /// The product row constructor calls this with the color columns. Values are stored as
        /// given; the SKU trimming happens at that caller, not here.
        /// </summary>
        internal LightWeightColor(int seqNum, string color, string colorNum, string manfSku, string colorSku)
        {
            _seqNum = seqNum;
            _color = color;
            _colorNum = colorNum;
            _manfSku = manfSku;
            _colorSku = colorSku;
        }

        [JsonProperty]
        public int SeqNum { get { return _seqNum; } }
        [JsonProperty]
        public string Color { get { return _color; } }
        [JsonProperty]
        public string ColorNum { get { return _colorNum; } }
        [JsonProperty]
        public string ManfSku { get { return _manfSku; } }
        [JsonProperty]
        public string ColorSku { get { return _colorSku; } }

        /// <summary>
        /// Returns the color name
        /// </summary>
        /// <returns>this color name</returns>
        public override string ToString()
        {
            return _color;
        }

        /// <summary>
        /// Equality uses the color seq num alone. Inventory rows always pass 0, and product rows
        /// without a ColorDesc match get 0 through ISNULL, so all such colors compare equal to one
        /// another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is LightWeightColor && ((LightWeightColor)obj)._seqNum == _seqNum;
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }
    }
}
