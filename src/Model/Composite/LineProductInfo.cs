/*
 * Loads the price-list, color and shipping data behind an order, quote or estimate line from SQL
 * Server, and checks whether a line still matches the product it points at. The Get overloads use
 * one of three SELECT statements that return the same 65 columns in the same order, and hand each
 * row to the reader constructor, which reads every field by column ordinal. All but the dictionary
 * overload drop a row whose price-list sequence number comes back as 0, so callers get null or a
 * shorter list when no price-list row joined. CheckProductReferenceInfo fetches product data for
 * many lines in one query, keyed "PriceListSeqNum|ColorSeqNum", compares each line in None or
 * GeneratePurchaseOrder status against it, and on a mismatch records the differences through
 * SetUnReferenceReason before clearing the line's reference.
 */
using System;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Holds one product's price-list values as flat properties plus two indexed lists; an instance
    /// is built from a data reader row, copied from another instance, or created with defaults from
    /// inside the assembly.
    /// </summary>
    public class LineProductInfo
    {
        #region Constructor and Initialization
        /// <summary>
        /// Sets every string to empty and every number to zero, so no listed property is null
        /// before a reader or a copy overwrites it, then builds the price and commission lists from
        /// those zeros. SupplierStyle is not assigned here and stays null until the reader
        /// constructor sets it.
        /// </summary>
        internal LineProductInfo()
        {
            Inv_Num = "";
            Line_Num = 0;
            Commission1 = 0.00;
            Commission2 = 0.00;
            Commission3 = 0.00;
            Commission4 = 0.00;
            Commission5 = 0.00;
            Commission6 = 0.00;
            Commission7 = 0.00;
            Commission8 = 0.00;
            Commission9 = 0.00;
            Commission10 = 0.00;
            Commission11 = 0.00;
            Commission12 = 0.00;
            Cut_Price = 0.00;
            Freight_Factor = 0.00;
            ItemLength = "";
            ItemWidth = "";
            StyleNum = "";
            Load = 0.00;
            FreeNumeric = 0.00;
            MSRP = 0.00;
            NetCalcPercent = 0.00;
            Pr_Code = "";
            Price1 = 0.00;
            Price2 = 0.00;
            Price3 = 0.00;
            Price4 = 0.00;
            Price5 = 0.00;
            Price6 = 0.00;
            Price7 = 0.00;
            Price8 = 0.00;
            Price9 = 0.00;
            Price10 = 0.00;
            Price11 = 0.00;
            Price12 = 0.00;
            PrivStyleNum = "";
            Private_Style = "";
            Roll_Price = 0.00;
            SerialNo = "";
            Supplier = "";
            Units = "";
            UserReal1 = 0.00;
            PrivSerialNo = "";
            SellConversion = 0.00;
            SellUnit = "";
            Status = false;
            RollLength = 0.00;
            RollWidth = 0.00;
            PrivateColor = "";
            ColorDesc = "";
            PrivColorNum = "";
            GroupNo = 0;
            GroupColor = 0;
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            RecoveryFee = 0.00;
            ShipWeight = 0.00;
            ShipWeightUOM = "";
            SKU = "";
            ManufacturerSKU = "";

            Init();
        }

        /// <summary>
        /// Builds new lists from the current values with a 0.00 placeholder at index 0, so level n
        /// sits at index n: Prices has 14 entries with MSRP at index 13, and Commissions has 13.
        /// For example, Price3 = 9.5 gives Prices[3] == 9.5. Doubles are copied by value, so later
        /// changes to PriceN, MSRP or CommissionN don't reach the lists until Init runs again; each
        /// constructor calls it after assigning its values.
        /// </summary>
        private void Init()
        {
            Prices = new System.Collections.Generic.List<double>();
            Prices.Add(0.00);
            Prices.Add(Price1);
            Prices.Add(Price2);
            Prices.Add(Price3);
            Prices.Add(Price4);
            Prices.Add(Price5);
            Prices.Add(Price6);
            Prices.Add(Price7);
            Prices.Add(Price8);
            Prices.Add(Price9);
            Prices.Add(Price10);
            Prices.Add(Price11);
            Prices.Add(Price12);
            Prices.Add(MSRP);

            Commissions = new System.Collections.Generic.List<double>();
            Commissions.Add(0.00);
            Commissions.Add(Commission1);
            Commissions.Add(Commission2);
            Commissions.Add(Commission3);
            Commissions.Add(Commission4);
            Commissions.Add(Commission5);
            Commissions.Add(Commission6);
            Commissions.Add(Commission7);
            Commissions.Add(Commission8);
            Commissions.Add(Commission9);
            Commissions.Add(Commission10);
            Commissions.Add(Commission11);
            Commissions.Add(Commission12);
        }

        /// <summary>
        /// Reads one row by ordinal, so all three query strings must keep their SELECT lists in
        /// exactly this order. this() first applies defaults and builds zero-filled lists, which
        /// the Init call at the end replaces. A column whose type doesn't match its typed Get call
        /// throws, and most nullable columns are wrapped in Coalesce in the queries so these
        /// getters don't meet DBNull.
        /// </summary>
        public LineProductInfo(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Inv_Num = rs.GetString(0);

            // Line number arrives as smallint from some sources and as int from others. When
            // GetInt16 throws on the type mismatch, the value is reread as Int32 and narrowed, and
            // Convert.ToInt16 throws OverflowException for values above 32767 or below -32768.
            try
            {
                Line_Num = rs.GetInt16(1);
            }
            catch
            {
                Line_Num = Convert.ToInt16(rs.GetInt32(1));
            }

            // Columns 2 to 13 hold Commission1 to Commission12, coalesced to 0 by the queries when
            // no price list joined.
            Commission1 = rs.GetDouble(2);
            Commission2 = rs.GetDouble(3);
            Commission3 = rs.GetDouble(4);
            Commission4 = rs.GetDouble(5);
            Commission5 = rs.GetDouble(6);
            Commission6 = rs.GetDouble(7);
            Commission7 = rs.GetDouble(8);
            Commission8 = rs.GetDouble(9);
            Commission9 = rs.GetDouble(10);
            Commission10 = rs.GetDouble(11);
            Commission11 = rs.GetDouble(12);
            Commission12 = rs.GetDouble(13);

            Cut_Price = rs.GetDouble(14);
            Freight_Factor = rs.GetDouble(15);

            // ItemLength and ItemWidth are text; when missing, the queries return '0', which
            // StandardRollLength parses as 0.
            ItemLength = rs.GetString(16);
            ItemWidth = rs.GetString(17);
            StyleNum = rs.GetString(18);

            Load = rs.GetDouble(19);
            FreeNumeric = rs.GetDouble(20);
            MSRP = rs.GetDouble(21);
            NetCalcPercent = rs.GetDouble(22);
            Pr_Code = rs.GetString(23);

            // Columns 24 to 35 hold Price1 to Price12, in the same order that Init copies them
            // into Prices.
            Price1 = rs.GetDouble(24);
            Price2 = rs.GetDouble(25);
            Price3 = rs.GetDouble(26);
            Price4 = rs.GetDouble(27);
            Price5 = rs.GetDouble(28);
            Price6 = rs.GetDouble(29);
            Price7 = rs.GetDouble(30);
            Price8 = rs.GetDouble(31);
            Price9 = rs.GetDouble(32);
            Price10 = rs.GetDouble(33);
            Price11 = rs.GetDouble(34);
            Price12 = rs.GetDouble(35);
            // Private_Style is the value CheckProductReferenceInfo compares with a line's Style,
            // and PrivStyleNum the one it compares with Roll_Item_Num; both come back as '0' when
            // missing.
            PrivStyleNum = rs.GetString(36);
            Private_Style = rs.GetString(37);
            Roll_Price = rs.GetDouble(38);
            SerialNo = rs.GetString(39);
            Supplier = rs.GetString(40);
            Units = rs.GetString(41);
            UserReal1 = rs.GetDouble(42);
            PrivSerialNo = rs.GetString(43);

            SellConversion = rs.GetDouble(44);
            SellUnit = rs.GetString(45);
            // The Status column is read as a byte and turned into a bool through ConvertType, with
            // false as the fallback value.
            Status = Utility.Utilities.ConvertType<bool>(rs.GetByte(46), false);

            RollLength = rs.GetDouble(47);
            RollWidth = rs.GetDouble(48);
            RollWidth = rs.GetDouble(48);
            PrivateColor = rs.GetString(49);
            ColorDesc = rs.GetString(50);
            PrivColorNum = rs.GetString(51);

            // GroupNo and GroupColor come from the LineGroup join in the line query; the
            // price-list and estimate queries return constant 0 in these columns.
            GroupNo = rs.GetInt32(52);
            GroupColor = rs.GetInt32(53);
            SupplierStyle = rs.GetString(54);
            LoadPercent = rs.GetDouble(55);

            // Column 56 is the price list's SeqNum coalesced to 0, so 0 here means no price-list
            // row joined, and the Get methods reject such rows. Column 57 is the color's sequence
            // number, 0 when no color row matched.
            PriceListSeqNum = rs.GetInt32(56);
            ColorSeqNum = rs.GetInt32(57);
            RecoveryFee = rs.GetDouble(58);

            // Columns 59 and 60 are skipped. The price-list query fills them with the lookup key
            // and product code for the dictionary Get, and the other queries with empty strings.
            ShipWeight = rs.GetDouble(61);
            ShipWeightUOM = rs.GetString(62);
            // Both SKU values have surrounding whitespace removed before they are stored.
            SKU = rs.GetString(63).Trim();
            ManufacturerSKU = rs.GetString(64).Trim();

            Init();
        }

        /// <summary>
        /// Copies each value from another instance, then rebuilds the lists so the copy gets its
        /// own List objects instead of sharing the source's. A null source leaves the default
        /// instance produced by this().
        /// </summary>
        public LineProductInfo(LineProductInfo lineProductInfo) : this()
        {
            if (lineProductInfo != null)
            {
                Inv_Num = lineProductInfo.Inv_Num;
                Line_Num = lineProductInfo.Line_Num;

                Commission1 = lineProductInfo.Commission1;
                Commission2 = lineProductInfo.Commission2;
                Commission3 = lineProductInfo.Commission3;
                Commission4 = lineProductInfo.Commission4;
                Commission5 = lineProductInfo.Commission5;
                Commission6 = lineProductInfo.Commission6;
                Commission7 = lineProductInfo.Commission7;
                Commission8 = lineProductInfo.Commission8;
                Commission9 = lineProductInfo.Commission9;
                Commission10 = lineProductInfo.Commission10;
                Commission11 = lineProductInfo.Commission11;
                Commission12 = lineProductInfo.Commission12;

                Cut_Price = lineProductInfo.Cut_Price;
                Freight_Factor = lineProductInfo.Freight_Factor;

                ItemLength = lineProductInfo.ItemLength;
                ItemWidth = lineProductInfo.ItemWidth;
                StyleNum = lineProductInfo.StyleNum;

                Load = lineProductInfo.Load;
                FreeNumeric = lineProductInfo.FreeNumeric;
                MSRP = lineProductInfo.MSRP;
                NetCalcPercent = lineProductInfo.NetCalcPercent;
                Pr_Code = lineProductInfo.Pr_Code;

                Price1 = lineProductInfo.Price1;
                Price2 = lineProductInfo.Price2;
                Price3 = lineProductInfo.Price3;
                Price4 = lineProductInfo.Price4;
                Price5 = lineProductInfo.Price5;
                Price6 = lineProductInfo.Price6;
                Price7 = lineProductInfo.Price7;
                Price8 = lineProductInfo.Price8;
                Price9 = lineProductInfo.Price9;
                Price10 = lineProductInfo.Price10;
                Price11 = lineProductInfo.Price11;
                Price12 = lineProductInfo.Price12;
                PrivStyleNum = lineProductInfo.PrivStyleNum;
                Private_Style = lineProductInfo.Private_Style;
                Roll_Price = lineProductInfo.Roll_Price;
                SerialNo = lineProductInfo.SerialNo;
                Supplier = lineProductInfo.Supplier;
                Units = lineProductInfo.Units;
                UserReal1 = lineProductInfo.UserReal1;
                PrivSerialNo = lineProductInfo.PrivSerialNo;

                SellConversion = lineProductInfo.SellConversion;
                SellUnit = lineProductInfo.SellUnit;
                Status = lineProductInfo.Status;

                RollLength = lineProductInfo.RollLength;
                RollWidth = lineProductInfo.RollWidth;
                PrivateColor = lineProductInfo.PrivateColor;
                ColorDesc = lineProductInfo.ColorDesc;
                PrivColorNum = lineProductInfo.PrivColorNum;

                GroupNo = lineProductInfo.GroupNo;
                GroupColor = lineProductInfo.GroupColor;
                LoadPercent = lineProductInfo.LoadPercent;

                PriceListSeqNum = lineProductInfo.PriceListSeqNum;
                ColorSeqNum = lineProductInfo.ColorSeqNum;
                RecoveryFee = lineProductInfo.RecoveryFee;
                ShipWeight = lineProductInfo.ShipWeight;
                ShipWeightUOM = lineProductInfo.ShipWeightUOM;
                SKU = lineProductInfo.SKU;
                ManufacturerSKU = lineProductInfo.ManufacturerSKU;

                Init();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Document number of the line. The estimate query puts EstNum here, and the price-list
        /// query an empty string.
        /// </summary>
        public string Inv_Num
        {
            get;
            set;
        }

        /// <summary>
        /// Line number within the document; always 0 for rows from the price-list query.
        /// </summary>
        public Int16 Line_Num
        {
            get;
            set;
        }
        /// <summary>
        /// Commission1 to Commission12 appear in Commissions at the same index as of the last Init
        /// call.
        /// </summary>
        public double Commission1 { get; set; }
        public double Commission2 { get; set; }
        public double Commission3 { get; set; }
        public double Commission4 { get; set; }
        public double Commission5 { get; set; }
        public double Commission6 { get; set; }
        public double Commission7 { get; set; }
        public double Commission8 { get; set; }
        public double Commission9 { get; set; }
        public double Commission10 { get; set; }
        public double Commission11 { get; set; }
        public double Commission12 { get; set; }

        public double Cut_Price { get; set; }
        public double Freight_Factor { get; set; }

        public string ItemLength { get; set; }
        public string ItemWidth { get; set; }
        public string StyleNum { get; set; }

        public double Load { get; set; }
        public double FreeNumeric { get; set; }
        public double MSRP { get; set; }
        public double NetCalcPercent { get; set; }
        public string Pr_Code { get; set; }

        /// <summary>
        /// Price1 to Price12 appear in Prices at the same index as of the last Init call.
        /// </summary>
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Price3 { get; set; }
        public double Price4 { get; set; }
        public double Price5 { get; set; }
        public double Price6 { get; set; }
        public double Price7 { get; set; }
        public double Price8 { get; set; }
        public double Price9 { get; set; }
        public double Price10 { get; set; }
        public double Price11 { get; set; }
        public double Price12 { get; set; }

        public string PrivStyleNum { get; set; }
        public string Private_Style { get; set; }
        public double Roll_Price { get; set; }
        public string SerialNo { get; set; }
        public string Supplier { get; set; }
        public string Units { get; set; }
        public double UserReal1 { get; set; }
        public string PrivSerialNo { get; set; }

        public double SellConversion { get; set; }
        public string SellUnit { get; set; }
        public bool Status { get; set; }

        public double RollLength { get; set; }
        public double RollWidth { get; set; }
        public string PrivateColor { get; set; }
        public string ColorDesc { get; set; }
        public string PrivColorNum { get; set; }

        public int GroupNo { get; set; }
        public int GroupColor { get; set; }
        public string SupplierStyle { get; set; }
        public double LoadPercent { get; set; }

        public int PriceListSeqNum { get; set; }
        /// <summary>
        /// Settable only inside this class, where the reader and copy constructors assign it.
        /// </summary>
        public int ColorSeqNum { get; private set; }
        /// <summary>
        /// The setters are private, but callers still receive the List itself and can change its
        /// elements; such edits don't flow back to the PriceN or CommissionN properties.
        /// </summary>
        public System.Collections.Generic.List<double> Prices { get; private set; }
        public System.Collections.Generic.List<double> Commissions { get; private set; }
        public double RecoveryFee { get; set; }
        public double ShipWeight { get; set; }

        public string ShipWeightUOM { get; set; }

        public string SKU { get; set; }

        public string ManufacturerSKU { get; set; }

        /// <summary>
        /// Returns ItemLength as a number only for roll products. For any other inventory type the
        /// &amp;&amp; short-circuits before TryParse and the result stays 0, and a roll whose
        /// ItemLength doesn't parse also gives 0. Example: a roll with ItemLength "100" gives 100,
        /// and one with "abc" gives 0; an item with "100" gives 0. Parsing follows double.TryParse
        /// with the current culture.
        /// </summary>
        public double StandardRollLength
        {
            get
            {
                double retVal=0;
                if (Common.ProdCode.InvType(Pr_Code) == Model.Flags.InventoryType.Roll 
                    && !double.TryParse(ItemLength, out retVal))
                {
                    retVal = 0;
                }
                return retVal;
            }
        }

        #endregion

        #region QueryStatement
        /// <summary>
        /// Line query in which {0} is replaced by the line table in BuildBaseQuery. Each line joins
        /// LineExtra on Inv_Num and Line_Num to find its price-list and color sequence numbers, and
        /// the rest hangs off those through LEFT OUTER JOINs, so an unmatched line still returns a
        /// row of coalesced defaults with SeqNum 0. WITH(NOLOCK) reads without shared locks and can
        /// return uncommitted data. The string ends on a closing bracket with no trailing space;
        /// callers append "WHERE ..." directly, which parses only because the bracket ends the
        /// identifier.
        /// </summary>
        public static string PROD_BASE_QUERY =
          "SELECT A.[Inv_Num], A.[Line_Num], Coalesce(D.[Commission1],0) AS [Commission1], Coalesce(D.[Commission2],0) AS [Commission2], Coalesce(D.[Commission3],0) AS [Commission3], "
          + " Coalesce(D.[Commission4],0) AS [Commission4], Coalesce(D.[Commission5],0) AS [Commission5], Coalesce(D.[Commission6],0) "
          + " AS [Commission6], Coalesce(D.[Commission7],0) AS [Commission7], Coalesce(D.[Commission8],0) AS [Commission8], Coalesce(D.[Commission9],0) AS [Commission9], "
          + " Coalesce(D.[Commission10],0) AS [Commission10], Coalesce(D.[Commission11],0) AS [Commission11], Coalesce(D.[Commission12],0) AS [Commission12], "
          + "Coalesce(D.[Cut_Price],0) AS [Cut_Price], Coalesce(D.[Freight_Factor],0) AS [Freight_Factor], Coalesce(D.[ItemLength],'0') AS [ItemLength], "
          + "Coalesce(D.[ItemWidth],'0') AS [ItemWidth], Coalesce(D.[StyleNum],'') AS [StyleNum], Coalesce(D.[Load],0) AS [Load], "
          + "Coalesce(D.[FreeNumeric],0) AS [FreeNumeric], Coalesce(D.[MSRP],0) AS [MSRP], Coalesce(D.[NetCalcPercent],0) AS [NetCalcPercent], "
          + "Coalesce(D.[Pr_Code],'') AS [Pr_Code], Coalesce(D.[Price1],0) AS [Price1], Coalesce(D.[Price2],0)  AS [Price2], "
          + "Coalesce(D.[Price3],0)  AS [Price3], Coalesce(D.[Price4],0)  AS [Price4], Coalesce(D.[Price5],0) AS [Price5], "
          + "Coalesce(D.[Price6],0) AS [Price6], Coalesce(D.[Price7],0) AS [Price7], Coalesce(D.[Price8],0) AS [Price8], "
          + "Coalesce(D.[Price9],0) AS [Price9], Coalesce(D.[Price10],0) AS [Price10], Coalesce(D.[Price11],0) AS [Price11], "
          + "Coalesce(D.[Price12],0) AS [Price12],  Coalesce(D.[PrivStyleNum],'0') AS [PrivStyleNum], Coalesce(D.[Private_Style],'0') AS [Private_Style], "
          + "Coalesce(D.[Roll_Price],0) AS [Roll_Price],  Coalesce(D.[SerialNo],'') AS [SerialNo], Coalesce(D.[Supplier],'') AS [Supplier], "
          + "Coalesce(D.[Units],'') AS [Units], Coalesce(D.[UserReal1],0) AS [UserReal1],  Coalesce(E.[PrivSerialNo],'') AS [PrivSerialNo], "
          + "Coalesce(E.[SellConversion],0) AS [SellConversion], Coalesce(E.[SellUnit],'') AS [SellUnit], Coalesce(E.[Status],'') AS [Status], "
          + "Coalesce(F.[RollLength],0) AS [RollLength], Coalesce(F.[RollWidth],0) AS [RollWidth], Coalesce(C.[PrivateColor],'') AS [PrivateColor], "
          + "Coalesce(C.[ColorDesc],'') AS [ColorDesc], Coalesce(G.[PrivColorNum],'') AS [PrivColorNum], Coalesce(H.[GroupNo],0) AS [GroupNo], "
          + "Coalesce(H.[Color],0) AS GroupColor,  Coalesce(D.[Supplier_Style],''), Coalesce(D.[FreeNumeric], 0),Coalesce(D.[SeqNum], 0),Coalesce(C.[ColorSeqNum], 0),Coalesce(C.[RecoveryFee], 0), '', '', Coalesce(E.[ShipWeight],0) AS [ShipWeight], Coalesce(I.[ShipWeightUOM],'') AS [ShipWeightUOM], Coalesce(J.[SKU],'') AS [SKU], Coalesce(J.Manf_SKU,'') AS [Manf_SKU] "
          + "FROM dbo.[{0}] A WITH(NOLOCK) "
          + "LEFT OUTER JOIN dbo.[LineExtra] B WITH(NOLOCK) ON (A.[Inv_Num] = B.[Inv_Num] AND A.[Line_Num] = B.[Line_Num]) "
          + "LEFT OUTER JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON (B.[PriceListSeqNum] = C.[SeqNum] AND B.[ColorSeqNum] = C.[ColorSeqNum]) "
          + "LEFT OUTER JOIN [dbo].[PriceList] D WITH(NOLOCK) ON B.[PriceListSeqNum] = D.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[ProdAdd] E WITH(NOLOCK) ON D.[SeqNum] = E.[PriceListSeqNum]  "
          + "LEFT OUTER JOIN [dbo].[RollAdd] F WITH(NOLOCK) ON D.[SeqNum] = F.[PriceListSeqNum] "
          + "LEFT OUTER JOIN [dbo].[ColorAdd] G WITH(NOLOCK) ON (B.[PriceListSeqNum] = G.[PriceListSeqNum] AND B.[ColorSeqNum] = G.[ColorSeqNum]) "
          + "LEFT OUTER JOIN [dbo].[LineGroup] H WITH(NOLOCK) ON A.[LineGroup] = H.[GroupNo] "
          + "LEFT OUTER JOIN [dbo].[ShipWeightUOM] I WITH(NOLOCK) ON E.[ShipWeightUOM] = I.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[SKU] J WITH(NOLOCK) ON C.[ColorSeqNum] = J.[ColorSeqNum]";

        /// <summary>
        /// Price-list query with no line table. Columns 0 and 1 are an empty string and a smallint
        /// 0, so the reader constructor's GetString and GetInt16 succeed. ColorDesc joins on the
        /// price-list SeqNum alone, so without a color filter one price list yields one row per
        /// color. Column 59 is "SeqNum|ColorSeqNum" with a missing color shown as 0, for example
        /// "123|45" or "123|0"; column 60 is the raw product code.
        /// </summary>
        public static string PROD_BASE_QUERY2 =
          "SELECT '', Cast(0 as smallInt) , Coalesce(D.[Commission1],0) AS [Commission1], Coalesce(D.[Commission2],0) AS [Commission2], Coalesce(D.[Commission3],0) AS [Commission3], "
          + " Coalesce(D.[Commission4],0) AS [Commission4], Coalesce(D.[Commission5],0) AS [Commission5], Coalesce(D.[Commission6],0) "
          + " AS [Commission6], Coalesce(D.[Commission7],0) AS [Commission7], Coalesce(D.[Commission8],0) AS [Commission8], Coalesce(D.[Commission9],0) AS [Commission9], "
          + " Coalesce(D.[Commission10],0) AS [Commission10], Coalesce(D.[Commission11],0) AS [Commission11], Coalesce(D.[Commission12],0) AS [Commission12], "
          + "Coalesce(D.[Cut_Price],0) AS [Cut_Price], Coalesce(D.[Freight_Factor],0) AS [Freight_Factor], Coalesce(D.[ItemLength],'0') AS [ItemLength], "
          + "Coalesce(D.[ItemWidth],'0') AS [ItemWidth], Coalesce(D.[StyleNum],'') AS [StyleNum], Coalesce(D.[Load],0) AS [Load], "
          + "Coalesce(D.[FreeNumeric],0) AS [FreeNumeric], Coalesce(D.[MSRP],0) AS [MSRP], Coalesce(D.[NetCalcPercent],0) AS [NetCalcPercent], "
          + "Coalesce(D.[Pr_Code],'') AS [Pr_Code], Coalesce(D.[Price1],0) AS [Price1], Coalesce(D.[Price2],0)  AS [Price2], "
          + "Coalesce(D.[Price3],0)  AS [Price3], Coalesce(D.[Price4],0)  AS [Price4], Coalesce(D.[Price5],0) AS [Price5], "
          + "Coalesce(D.[Price6],0) AS [Price6], Coalesce(D.[Price7],0) AS [Price7], Coalesce(D.[Price8],0) AS [Price8], "
          + "Coalesce(D.[Price9],0) AS [Price9], Coalesce(D.[Price10],0) AS [Price10], Coalesce(D.[Price11],0) AS [Price11], "
          + "Coalesce(D.[Price12],0) AS [Price12],  Coalesce(D.[PrivStyleNum],'0') AS [PrivStyleNum], Coalesce(D.[Private_Style],'0') AS [Private_Style], "
          + "Coalesce(D.[Roll_Price],0) AS [Roll_Price],  Coalesce(D.[SerialNo],'') AS [SerialNo], Coalesce(D.[Supplier],'') AS [Supplier], "
          + "Coalesce(D.[Units],'') AS [Units], Coalesce(D.[UserReal1],0) AS [UserReal1],  Coalesce(E.[PrivSerialNo],'') AS [PrivSerialNo], "
          + "Coalesce(E.[SellConversion],0) AS [SellConversion], Coalesce(E.[SellUnit],'') AS [SellUnit], Coalesce(E.[Status],'') AS [Status], "
          + "Coalesce(F.[RollLength],0) AS [RollLength], Coalesce(F.[RollWidth],0) AS [RollWidth], Coalesce(C.[PrivateColor],'') AS [PrivateColor], "
          + "Coalesce(C.[ColorDesc],'') AS [ColorDesc], Coalesce(G.[PrivColorNum],'') AS [PrivColorNum], 0, 0,  Coalesce(D.[Supplier_Style],''), "
          + "Coalesce(D.[FreeNumeric], 0),Coalesce(D.[SeqNum], 0),Coalesce(C.[ColorSeqNum], 0),Coalesce(C.[RecoveryFee], 0), "
          + "CONCAT(D.[SeqNum],'|',IsNull(C.[ColorSeqNum],0)), D.[Pr_Code], Coalesce(E.[ShipWeight],0) AS [ShipWeight], Coalesce(I.[ShipWeightUOM],'') AS [ShipWeightUOM], Coalesce(J.[SKU],'') AS [SKU], Coalesce(J.Manf_SKU,'') AS [Manf_SKU] "
          + "FROM [dbo].[PriceList] D WITH(NOLOCK) "
          + "LEFT OUTER JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON C.[SeqNum] = D.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[ProdAdd] E WITH(NOLOCK) ON D.[SeqNum] = E.[PriceListSeqNum]  "
          + "LEFT OUTER JOIN [dbo].[RollAdd] F WITH(NOLOCK) ON D.[SeqNum] = F.[PriceListSeqNum] "
          + "LEFT OUTER JOIN [dbo].[ColorAdd] G WITH(NOLOCK) ON (C.[ColorSeqNum] = G.[ColorSeqNum]) "
          + "LEFT OUTER JOIN [dbo].[ShipWeightUOM] I WITH(NOLOCK) ON E.[ShipWeightUOM] = I.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[SKU] J WITH(NOLOCK) ON C.[ColorSeqNum] = J.[ColorSeqNum]";


        /// <summary>
        /// Estimate query over JeDtlWin, with EstNum and LineNum in columns 0 and 1. The line's
        /// HeaSeqNum and ColorSequenceNumber take the place of LineExtra for reaching ColorDesc and
        /// PriceList. Like the line query, it ends with no trailing space before the caller's
        /// WHERE.
        /// </summary>
        public static string PROD_BASE_QUERY_BIDPRO =
          "SELECT A.[EstNum], A.[LineNum], Coalesce(D.[Commission1],0) AS [Commission1], Coalesce(D.[Commission2],0) AS [Commission2], Coalesce(D.[Commission3],0) AS [Commission3], "
          + " Coalesce(D.[Commission4],0) AS [Commission4], Coalesce(D.[Commission5],0) AS [Commission5], Coalesce(D.[Commission6],0) "
          + " AS [Commission6], Coalesce(D.[Commission7],0) AS [Commission7], Coalesce(D.[Commission8],0) AS [Commission8], Coalesce(D.[Commission9],0) AS [Commission9], "
          + " Coalesce(D.[Commission10],0) AS [Commission10], Coalesce(D.[Commission11],0) AS [Commission11], Coalesce(D.[Commission12],0) AS [Commission12], "
          + "Coalesce(D.[Cut_Price],0) AS [Cut_Price], Coalesce(D.[Freight_Factor],0) AS [Freight_Factor], Coalesce(D.[ItemLength],'0') AS [ItemLength], "
          + "Coalesce(D.[ItemWidth],'0') AS [ItemWidth], Coalesce(D.[StyleNum],'') AS [StyleNum], Coalesce(D.[Load],0) AS [Load], "
          + "Coalesce(D.[FreeNumeric],0) AS [FreeNumeric], Coalesce(D.[MSRP],0) AS [MSRP], Coalesce(D.[NetCalcPercent],0) AS [NetCalcPercent], "
          + "Coalesce(D.[Pr_Code],'') AS [Pr_Code], Coalesce(D.[Price1],0) AS [Price1], Coalesce(D.[Price2],0)  AS [Price2], "
          + "Coalesce(D.[Price3],0)  AS [Price3], Coalesce(D.[Price4],0)  AS [Price4], Coalesce(D.[Price5],0) AS [Price5], "
          + "Coalesce(D.[Price6],0) AS [Price6], Coalesce(D.[Price7],0) AS [Price7], Coalesce(D.[Price8],0) AS [Price8], "
          + "Coalesce(D.[Price9],0) AS [Price9], Coalesce(D.[Price10],0) AS [Price10], Coalesce(D.[Price11],0) AS [Price11], "
          + "Coalesce(D.[Price12],0) AS [Price12],  Coalesce(D.[PrivStyleNum],'0') AS [PrivStyleNum], Coalesce(D.[Private_Style],'0') AS [Private_Style], "
          + "Coalesce(D.[Roll_Price],0) AS [Roll_Price],  Coalesce(D.[SerialNo],'') AS [SerialNo], Coalesce(D.[Supplier],'') AS [Supplier], "
          + "Coalesce(D.[Units],'') AS [Units], Coalesce(D.[UserReal1],0) AS [UserReal1],  Coalesce(E.[PrivSerialNo],'') AS [PrivSerialNo], "
          + "Coalesce(E.[SellConversion],0) AS [SellConversion], Coalesce(E.[SellUnit],'') AS [SellUnit], Coalesce(E.[Status],'') AS [Status], "
          + "Coalesce(F.[RollLength],0) AS [RollLength], Coalesce(F.[RollWidth],0) AS [RollWidth], Coalesce(C.[PrivateColor],'') AS [PrivateColor], "
          + "Coalesce(C.[ColorDesc],'') AS [ColorDesc], Coalesce(G.[PrivColorNum],'') AS [PrivColorNum], 0 AS [GroupNo], 0 AS GroupColor,  Coalesce(D.[Supplier_Style],''), "
          + "Coalesce(D.[FreeNumeric], 0),Coalesce(D.[SeqNum], 0),Coalesce(C.[ColorSeqNum], 0),Coalesce(C.[RecoveryFee], 0), '', '', Coalesce(E.[ShipWeight],0) AS [ShipWeight], Coalesce(I.[ShipWeightUOM],'') AS [ShipWeightUOM], Coalesce(J.[SKU],'') AS [SKU], Coalesce(J.Manf_SKU,'') AS [Manf_SKU] "
          + "FROM dbo.[JeDtlWin] A WITH(NOLOCK) "
          + "LEFT OUTER JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON (A.[HeaSeqNum] = C.[SeqNum] AND A.[ColorSequenceNumber] = C.[ColorSeqNum]) "
          + "LEFT OUTER JOIN [dbo].[PriceList] D WITH(NOLOCK) ON A.[HeaSeqNum] = D.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[ProdAdd] E WITH(NOLOCK) ON D.[SeqNum] = E.[PriceListSeqNum]  "
          + "LEFT OUTER JOIN [dbo].[RollAdd] F WITH(NOLOCK) ON D.[SeqNum] = F.[PriceListSeqNum] "
          + "LEFT OUTER JOIN [dbo].[ColorAdd] G WITH(NOLOCK) ON (C.[SeqNum] = G.[PriceListSeqNum] AND C.[ColorSeqNum] = G.[ColorSeqNum]) "
          + "LEFT OUTER JOIN [dbo].[ShipWeightUOM] I WITH(NOLOCK) ON E.[ShipWeightUOM] = I.[SeqNum] "
          + "LEFT OUTER JOIN [dbo].[SKU] J WITH(NOLOCK) ON C.[ColorSeqNum] = J.[ColorSeqNum]";
        #endregion

        #region Methods
        /// <summary>
        /// Puts the line table into the {0} slot of PROD_BASE_QUERY: CustLine by default and
        /// EstLine when isQuote is true. The returned text still needs a WHERE clause appended by
        /// the caller.
        /// </summary>
        private static string BuildBaseQuery(bool isQuote)
        {
            string TableName = "CustLine";
            string ProductCode = "019";
            int InventoryType = 5;

            if (isQuote)    //Est
            {
                TableName = "EstLine";
                ProductCode = "071";
                InventoryType = 7;
            }

            return string.Format(PROD_BASE_QUERY, TableName, ProductCode, InventoryType);
        }

        /// <summary>
        /// Looks up one line by its SeqNum in CustLine or EstLine and uses only the first row read.
        /// Returns null when no row matches or when the row's PriceListSeqNum is 0 because no price
        /// list joined.
        /// </summary>
        public static LineProductInfo Get(int inLineSeqnum, bool isQuote)
        {
            LineProductInfo lp = null;

            // The command from DbLogon is disposed when this block ends, and the reader is closed
            // before the PriceListSeqNum check runs.
            using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
            {
                command.CommandText = BuildBaseQuery(isQuote) + "WHERE A.[SeqNum]=@SeqNum";

                // The sequence number is passed as a command parameter rather than written into
                // the SQL text.
                Utility.SqlHelper.AddWithValue(command, "@SeqNum", inLineSeqnum);

                using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        lp = new LineProductInfo(rs);
                    }
                }

                if (lp != null && lp.PriceListSeqNum == 0)
                {
                    lp = null;
                }
            }

            return lp;
        }
        /// <summary>
        /// Returns each line of the document that has a price list, in reader order. A null, empty
        /// or whitespace number returns an empty list without a query.
        /// </summary>
        public static System.Collections.Generic.List<LineProductInfo> Get(string Inv_Num, bool isQuote)
        {
            System.Collections.Generic.List<LineProductInfo> lines = new System.Collections.Generic.List<LineProductInfo>();

            if (!string.IsNullOrWhiteSpace(Inv_Num))
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BuildBaseQuery(isQuote) + "WHERE A.[Inv_Num]=@Inv_Num";

                    Utility.SqlHelper.AddWithValue(command, "@Inv_Num", Inv_Num);

                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            LineProductInfo lp = new LineProductInfo(rs);
                            // Lines with no joined price list are skipped, so the result can hold
                            // fewer entries than the document has lines.
                            if (lp.PriceListSeqNum != 0)
                            {
                                lines.Add(lp);
                            }
                        }
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Follows the same pattern as the document overload, but uses PROD_BASE_QUERY_BIDPRO to
        /// filter JeDtlWin by estimate number and sub-number.
        /// </summary>
        public static System.Collections.Generic.List<LineProductInfo> Get(string EstNum, byte SubNum)
        {
            System.Collections.Generic.List<LineProductInfo> lines = new System.Collections.Generic.List<LineProductInfo>();

            if (!string.IsNullOrWhiteSpace(EstNum))
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = PROD_BASE_QUERY_BIDPRO + "WHERE A.[EstNum]=@EstNum AND A.[SubNum] = @SubNum";

                    Utility.SqlHelper.AddWithValue(command, "@EstNum", EstNum);
                    Utility.SqlHelper.AddWithValue(command, "@SubNum", SubNum);

                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            LineProductInfo lp = new LineProductInfo(rs);
                            if (lp.PriceListSeqNum != 0)
                            {
                                lines.Add(lp);
                            }
                        }
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Fetches one line by document number and line number, returning null when no row matches
        /// or no price list joined. Unlike the list overload, it doesn't test Inv_Num for blank, so
        /// a blank value is sent to the database as is.
        /// </summary>
        public static LineProductInfo Get(string Inv_Num, int linenum, bool isQuote)
        {
            LineProductInfo lp = null;

            using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
            {
                command.CommandText = BuildBaseQuery(isQuote) + "WHERE A.[Inv_Num]=@Inv_Num AND A.[Line_Num]=@LineNum";

                Utility.SqlHelper.AddWithValue(command, "@Inv_Num", Inv_Num);
                Utility.SqlHelper.AddWithValue(command, "@LineNum", linenum);

                using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        lp = new LineProductInfo(rs);
                    }
                }

                if (lp != null && lp.PriceListSeqNum == 0)
                {
                    lp = null;
                }
            }

            return lp;
        }

        /// <summary>
        /// Delegates using the line's price-list and color sequence numbers and its product code;
        /// inLine must not be null, since its members are read directly.
        /// </summary>
        public static LineProductInfo Get(Composite.OrderLine inLine)
        {
            return Get(inLine.PriceListSeqNum, inLine.ColorSeqNum, inLine.Pr_Code);
        }

        /// <summary>
        /// Reads product data straight from the price list rather than through a line. Non-service
        /// products with a nonzero color filter on both sequence numbers. Service products, or a
        /// color of 0, filter on the price list alone and take whichever row comes first, since the
        /// query has no ORDER BY.
        /// </summary>
        public static LineProductInfo Get(int inPriceListSeqNum, int inColorSeqNum, string inPC)
        {
            LineProductInfo lp = null;

            Model.Flags.InventoryType inType =Common.ProdCode.InvType(inPC);
            
            using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
            {
                // Example: a roll with color 45 gets both filters, while a service product code
                // gets only the SeqNum filter even when a color number is passed.
                if (inType != Model.Flags.InventoryType.Service && inColorSeqNum != 0)
                {
                    command.CommandText = LineProductInfo.PROD_BASE_QUERY2 + " WHERE D.[SeqNum]=@PricelistSeqNum AND C.[ColorSeqNum]=@ColoSeqNum";

                    Utility.SqlHelper.AddWithValue(command, "@PricelistSeqNum", inPriceListSeqNum);
                    Utility.SqlHelper.AddWithValue(command, "@ColoSeqNum", inColorSeqNum);
                }
                else
                {
                    command.CommandText = LineProductInfo.PROD_BASE_QUERY2 + " WHERE D.[SeqNum]=@PricelistSeqNum";

                    Utility.SqlHelper.AddWithValue(command, "@PricelistSeqNum", inPriceListSeqNum);
                }

                using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        lp = new LineProductInfo(rs);
                    }
                }
            }

            // Null when nothing matched or the price list's SeqNum came back as 0.
            if (lp != null && lp.PriceListSeqNum == 0)
            {
                lp = null;
            }
            else if (lp != null && inType != Model.Flags.InventoryType.Service && inColorSeqNum == 0)
            {
                // For a non-service product looked up without a color, the color text from
                // whichever row came first is replaced with a TO BE DETERMINED placeholder, and
                // the color number is emptied.
                lp.PrivateColor = lp.ColorDesc = "TO BE DETERMINED";
                lp.PrivColorNum ="";
            }

            return lp;
        }

        /// <summary>
        /// Fetches product data for many lines in one query and returns it keyed
        /// "PriceListSeqNum|ColorSeqNum". A null or empty list returns an empty dictionary without
        /// running a query.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, LineProductInfo> Get(System.Collections.Generic.List<Zenlavo.Model.Interfaces.IProductReference> lines)
        {
            System.Collections.Generic.Dictionary<string, LineProductInfo> lineProductInfoDict = new System.Collections.Generic.Dictionary<string, LineProductInfo>();

            if (lines != null && lines.Count > 0)
            {

                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();

                    sbWhere.Append(LineProductInfo.PROD_BASE_QUERY2 + " WHERE ");
                    bool isFirst = true;

                    // Each line adds one OR'd condition, with the sequence numbers written into
                    // the text from their int ToString values. Non-service lines match on both
                    // numbers; service lines match their price list only where no ColorDesc row
                    // joined, which comes back keyed "SeqNum|0". Example: a roll line (123, 45)
                    // and a service line (200, 0) give "(D.[SeqNum]=123 AND C.[ColorSeqNum]=45) OR
                    // (D.[SeqNum]=200 AND C.[ColorSeqNum] Is Null)".
                    foreach (Zenlavo.Model.Interfaces.IProductReference l in lines)
                    {
                        if (l.InventoryTypeFlag != Model.Flags.InventoryType.Service)
                        {
                            sbWhere.Append((isFirst ? "" : "OR ") + "(D.[SeqNum]=" + l.PriceListSeqNum.ToString() + " AND C.[ColorSeqNum]=" + l.ColorSeqNum.ToString() + ") ");
                        }
                        else
                        {
                            sbWhere.Append((isFirst ? "" : "OR ") + "(D.[SeqNum]=" + l.PriceListSeqNum.ToString() + " AND C.[ColorSeqNum] Is Null) ");
                        }
                        // Cleared after the first append, so each later condition gets an "OR "
                        // prefix.
                        isFirst = false;
                    }

                    command.CommandText = sbWhere.ToString();

                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Column 59 is the key built in SQL, in the same form
                            // CheckProductReferenceInfo builds. Column 60 is the product code,
                            // converted to int with 0 when it doesn't convert.
                            string Key = rs.GetString(59);
                            int pc = Utility.Utilities.ConvertType<int>(rs.GetString(60), 0);
                            // Only the first row per key is kept; later rows with the same key,
                            // whether from several matching rows or from repeated lines, are
                            // ignored.
                            if (!lineProductInfoDict.ContainsKey(Key))
                            {
                                lineProductInfoDict[Key] = new LineProductInfo(rs);
                                // Rows whose numeric product code is at or below
                                // Common.ProdCode.StartServiceProductCodes and that have no color
                                // get the same TO BE DETERMINED placeholder that the
                                // single-product Get sets.
                                if (pc <= Common.ProdCode.StartServiceProductCodes && lineProductInfoDict[Key].ColorSeqNum == 0)
                                {
                                    lineProductInfoDict[Key].PrivateColor = lineProductInfoDict[Key].ColorDesc = "TO BE DETERMINED";
                                    lineProductInfoDict[Key].PrivColorNum = "";
                                }
                            }
                        }
                    }
                }
            }
            return lineProductInfoDict;
        }

        /// <summary>
        /// Revalidates each line's product reference in place. It first attaches fetched product
        /// data; then, for lines in None or GeneratePurchaseOrder status, it clears
        /// PriceListSeqNum, ColorSeqNum and LineProductInfo when the line no longer agrees with the
        /// product. inLines must not be null: the batch Get tolerates null, but the loop below
        /// iterates the list directly.
        /// </summary>
        public static void CheckProductReferenceInfo(System.Collections.Generic.List<Zenlavo.Model.Interfaces.IProductReference> inLines)
        {
            System.Collections.Generic.Dictionary<string, LineProductInfo> dictLines = LineProductInfo.Get(inLines);

            string key;

            foreach (Zenlavo.Model.Interfaces.IProductReference l in inLines)
            {
                // Built the same way as the SQL key; for example, 123 and 45 give "123|45", and a
                // service line with color 0 finds its "SeqNum|0" row.
                key = l.PriceListSeqNum.ToString() + "|" + l.ColorSeqNum.ToString();

                // When no row matches, any LineProductInfo the line already had is left in place.
                if (dictLines.ContainsKey(key))
                {
                    l.LineProductInfo = dictLines[key];
                }
                // if the pricelistseqnum and colorseqnum have changed however the product exists at a differentcolor
                if (l.LineProductInfo == null)
                {
                    // Only a line whose color is TBD gets a second lookup, by price list alone
                    // with color 0; for a non-service product code, that lookup fills in the
                    // placeholder color.
                    if (l.TBD_Color)
                    {
                        l.LineProductInfo= LineProductInfo.Get(l.PriceListSeqNum, 0, l.Pr_Code);
                    }
                }

                if (l.LineProductInfo != null)
                {
                    // Lines in any other status skip every comparison and keep their reference.
                    if ((l.StatusFlag == Model.Flags.OrderLineStatus.None || l.StatusFlag == Model.Flags.OrderLineStatus.GeneratePurchaseOrder) )
                    {
                        // Rolls compare style first. Only when the style matches are color
                        // (skipped for TBD lines), supplier (trailing spaces ignored), product
                        // code and width tested, with both widths passed through MathHelper.Round
                        // with 2 decimals before comparing.
                        if (l.InventoryTypeFlag == Model.Flags.InventoryType.Roll)
                        {
                            if (l.Style != l.LineProductInfo.Private_Style)
                            {
                                // SetUnReferenceReason reads l.LineProductInfo, so it must run
                                // before the reference is set to null.
                                SetUnReferenceReason(l);
                                l.PriceListSeqNum = 0;
                                l.ColorSeqNum = 0;
                                l.LineProductInfo = null;
                            }
                            else if ((l.Color != l.LineProductInfo.PrivateColor && !l.TBD_Color)
                                || l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd()
                                || l.Pr_Code != l.LineProductInfo.Pr_Code
                                || Utility.MathHelper.Round(l.Width, 2) != Utility.MathHelper.Round(l.LineProductInfo.RollWidth, 2))
                            {
                                // if the product codes are not the same then this isn't a complete match
                                SetUnReferenceReason(l);
                                l.PriceListSeqNum = 0;
                                l.ColorSeqNum = 0;
                                l.LineProductInfo = null;
                            }
                        }
                        else if (l.InventoryTypeFlag == Model.Flags.InventoryType.Item)
                        {
                            if (l.Style != l.LineProductInfo.Private_Style)
                            {
                                SetUnReferenceReason(l);
                                l.PriceListSeqNum = 0;
                                l.ColorSeqNum = 0;
                                l.LineProductInfo = null;
                            }
                            else if ((l.Color != l.LineProductInfo.PrivateColor && !l.TBD_Color)
                                || l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd()
                                || l.Pr_Code != l.LineProductInfo.Pr_Code
                                || l.Units != l.LineProductInfo.Units
                                || (l.Roll_Item_Num != l.LineProductInfo.PrivStyleNum
                                && (!Database.DbLogon.SystemConfiguration.OrderEntry.UseItemProductsGroup || l.Roll_Item_Num != l.LineProductInfo.PrivColorNum)))
                            {
                                // if the product codes are not the same then this isn't a complete match
                                SetUnReferenceReason(l);
                                l.PriceListSeqNum = 0;
                                l.ColorSeqNum = 0;
                                l.LineProductInfo = null;
                            }
                        }
                        else
                        {
                            // Other inventory types, service included, compare style, supplier,
                            // product code, units and item number (against PrivStyleNum) in one
                            // test; color isn't checked.
                            if (l.Style != l.LineProductInfo.Private_Style
                                || l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd()
                                || l.Pr_Code != l.LineProductInfo.Pr_Code
                                || l.Units != l.LineProductInfo.Units
                                || l.Roll_Item_Num != l.LineProductInfo.PrivStyleNum)
                            {
                                // if the product codes are not the same then this isn't a complete match
                                SetUnReferenceReason(l);
                                l.PriceListSeqNum = 0;
                                l.ColorSeqNum = 0;
                                l.LineProductInfo = null;
                            }
                        }
                    }
                }
                else
                {
                    // With no product data at all, the reference is cleared without recording any
                    // reason.
                    l.PriceListSeqNum = 0;
                    l.ColorSeqNum = 0;
                    l.LineProductInfo = null;
                }
            }
        }
        /// <summary>
        /// Rebuilds l.UnReferenceReason with one entry per mismatched field, keyed by field name.
        /// Each value is the line's value, then " vs ", then the product's value, with strings
        /// wrapped by StringHelper.WrapInQuotes. l.LineProductInfo must be set. Inventory types
        /// other than Roll, Item and Service leave the dictionary empty.
        /// </summary>
        public static void SetUnReferenceReason(Zenlavo.Model.Interfaces.IProductReference l)
        {
            // An existing dictionary is cleared and reused, so reasons from an earlier check never
            // mix with new ones, and Add can't meet a duplicate key.
            if (l.UnReferenceReason == null)
            {
                l.UnReferenceReason = new System.Collections.Generic.Dictionary<string, string>();
            }
            else
            {
                l.UnReferenceReason.Clear();
            }

            if (l.InventoryTypeFlag == Model.Flags.InventoryType.Roll)
            {
                if (l.Style != l.LineProductInfo.Private_Style)
                {
                    l.UnReferenceReason.Add("Style", Utility.StringHelper.WrapInQuotes(l.Style) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Private_Style));
                }
				if (l.Color != l.LineProductInfo.PrivateColor && l.TBD_Color)
                {
                    l.UnReferenceReason.Add("Color", Utility.StringHelper.WrapInQuotes(l.Color) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivateColor));
                }
                if (l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd())
                {
                    l.UnReferenceReason.Add("Supplier", Utility.StringHelper.WrapInQuotes(l.Supplier) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Supplier));
                }
                if (l.Pr_Code != l.LineProductInfo.Pr_Code)
                {
                    l.UnReferenceReason.Add("ProductCode", Utility.StringHelper.WrapInQuotes(l.Pr_Code) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Pr_Code));
                }
                // Width is compared rounded but reported with the unrounded ToString values of
                // both sides.
                if (Utility.MathHelper.Round(l.Width, 2) != Utility.MathHelper.Round(l.LineProductInfo.RollWidth, 2))
                {
                    l.UnReferenceReason.Add("Width", l.Width.ToString() + " vs " + l.LineProductInfo.RollWidth.ToString());
                }
            }
            else if (l.InventoryTypeFlag == Model.Flags.InventoryType.Item)
            {
                if (l.Style != l.LineProductInfo.Private_Style)
                {
                    l.UnReferenceReason.Add("Style", Utility.StringHelper.WrapInQuotes(l.Style) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Private_Style));
                }
				if (l.Color != l.LineProductInfo.PrivateColor && l.TBD_Color)
                {
                    l.UnReferenceReason.Add("Color", Utility.StringHelper.WrapInQuotes(l.Color) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivateColor));
                }
                if (l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd())
                {
                    l.UnReferenceReason.Add("Supplier", Utility.StringHelper.WrapInQuotes(l.Supplier) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Supplier));
                }
                if (l.Pr_Code != l.LineProductInfo.Pr_Code)
                {
                    l.UnReferenceReason.Add("ProductCode", Utility.StringHelper.WrapInQuotes(l.Pr_Code) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Pr_Code));
                }
                if (l.Units != l.LineProductInfo.Units)
                {
                    l.UnReferenceReason.Add("Units", Utility.StringHelper.WrapInQuotes(l.Units) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Units));
                }
                // Matches the item-number rule in CheckProductReferenceInfo. With
                // UseItemProductsGroup off, only PrivStyleNum counts. With it on, an entry is
                // added only when both PrivStyleNum and PrivColorNum differ, and its text lists
                // both joined by " OR ".
                if (!Database.DbLogon.SystemConfiguration.OrderEntry.UseItemProductsGroup)
                {
                    if (l.Roll_Item_Num != l.LineProductInfo.PrivStyleNum)
                    {
                        l.UnReferenceReason.Add("RollItemNum", Utility.StringHelper.WrapInQuotes(l.Roll_Item_Num) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivStyleNum));
                    }
                }
                else if (l.Roll_Item_Num != l.LineProductInfo.PrivStyleNum && l.Roll_Item_Num != l.LineProductInfo.PrivColorNum)
                {
                    l.UnReferenceReason.Add("RollItemNum", Utility.StringHelper.WrapInQuotes(l.Roll_Item_Num) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivStyleNum) + " OR " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivColorNum));
                }
            }
            else if (l.InventoryTypeFlag == Model.Flags.InventoryType.Service)
            {
                // Service lines get no color entry; their item number is always checked against
                // PrivStyleNum alone.
                if (l.Style != l.LineProductInfo.Private_Style)
                {
                    l.UnReferenceReason.Add("Style", Utility.StringHelper.WrapInQuotes(l.Style) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Private_Style));
                }
                if (l.Supplier.TrimEnd() != l.LineProductInfo.Supplier.TrimEnd())
                {
                    l.UnReferenceReason.Add("Supplier", Utility.StringHelper.WrapInQuotes(l.Supplier) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Supplier));
                }
                if (l.Pr_Code != l.LineProductInfo.Pr_Code)
                {
                    l.UnReferenceReason.Add("ProductCode", Utility.StringHelper.WrapInQuotes(l.Pr_Code) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Pr_Code));
                }
                if (l.Units != l.LineProductInfo.Units)
                {
                    l.UnReferenceReason.Add("Units", Utility.StringHelper.WrapInQuotes(l.Units) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.Units));
                }
                if (l.Roll_Item_Num != l.LineProductInfo.PrivStyleNum)
                {
                    l.UnReferenceReason.Add("RollItemNum", Utility.StringHelper.WrapInQuotes(l.Roll_Item_Num) + " vs " + Utility.StringHelper.WrapInQuotes(l.LineProductInfo.PrivStyleNum));
                }
            }
        }
        #endregion
    }
}
