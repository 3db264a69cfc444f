/*
 * Loads purchase order lines from the PurOrder table, together with related SKU, header and
 * supplier columns, into objects that Json.NET serializes. The static lookups build a SqlCommand
 * from BASE_QUERY plus a WHERE clause and hand each row read to the private reader constructor.
 * That constructor maps columns by ordinal, converts quantities, units and cost for display, and
 * then runs further lookups for notes and attachments keyed by SeqNum. Each lookup that queries
 * the database catches any exception and returns null or an empty list instead of throwing.
 * Json.NET uses the parameterless constructor, which fills every field with a default before
 * anything is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// Every serialized member carries JsonProperty. Most setters are private, so outside code can
    /// change only the few members with public setters, such as AmountReceived, Status and
    /// ItemSeqNum.
    /// </summary>
    [JsonObject]
    public class LegacyPurchaseOrder
    {
        /// <summary>
        /// The JsonConstructor attribute sits before the region marker and applies to this private
        /// constructor, so Json.NET can build instances through it. The reader constructor chains
        /// here first, so Attachments is already an empty list when it adds to it.
        /// FullPurchaseOrderNumber is not set here and stays null unless a row is read.
        /// </summary>
        [JsonConstructor]
        #region Constructors
        LegacyPurchaseOrder()
        {
            this.PurchaseOrderNumber = "";
            this.PurchaseOrderLine = 0;
            this.Supplier = "";
            this.OrderDate = null;
            this.StyleItem = "";
            this.ColorDescription = "";
            this.Manufacturer = "";
            this.AmountOrdered = 0;
            this.AmountReceived = 0;
            this.Units = "";
            this.PromiseDate = null;
            this.ProductCode = "";
            this.ProductType = ProductType.Unkown;
            this.IsRollGood = false;
            this.ItemNumber = "";
            this.Width = 0;
            this.PoLength = 0;
            this.RollCut = "";
            this.OrderedBy = "";
            this.TakenBy = "";
            this.SideMark = "";
            this.Comments = "";
            this.QuotedPrice = 0;
            this.Status = PurchaseOrderStatus.Unkown;
            this.TimesPrinted = 0;
            this.PrivateStyle = "";
            this.PrivateColor = "";
            this.PrivLabelCo = "";
            this.SerialNumber = "";
            this.ItemSeqNum = 0;
            this.SupplierStyleNumber = "";
            this.SupplierColorNumber = "";
            this.PrivateStyleNumber = "";
            this.PrivateColorNumber = "";
            this.ReferenceNumber = "";
            this.Store = 0;
            this.ColorSeqNum = 0;
            this.WillAdvise = 0;
            this.RequiredDeliveryDate = null;
            this.Stock = true;
            this.Count850 = 0;
            this.EC855Update = false;
            this.PriceListSeqNum = 0;
            this.UserReal1 = 0;
            this.SeqNum = 0;
            this.IsECPO = false;
            this.Collection = "";
            this.PrivateCollection = "";
            this.ItemLength = "";
            this.ItemWidth = "";
            this.FreightCarrier = "";
            this.TrackingNumber = "";
            this.RequestedShipDate = null;
            this.MeasureDate = null;
            this.SupplierAccountNumber = "";
            this.SupplierTelephone = "";
            this.SupplierEmail = "";
            this.Notes = "";
            this.Attachments = new List<LegacyAttachmentDescriptor>();
        }

        /// <summary>
        /// Reads one row in the exact column order of BASE_QUERY, so ordinals 0 to 54 must stay in
        /// step with that SELECT list, and adding a column means appending it or renumbering here.
        /// A NULL in any PurOrder column read with GetString throws SqlNullValueException, and the
        /// calling lookup turns that into a null result or an empty list.
        /// </summary>
        private LegacyPurchaseOrder(SqlDataReader rs) : this()
        {
            //[PoNum], [PoLine], [Supplier], [OrderDate], [StyleItem], [ColorDesc], [Manufacturer],
            //[AmtOrdered], [AmtRecevied], [Units],[PromiseDate], [Pr_Code], [ItemNum], [Width], [PoLength],
            //[RollCut], [OrderedBy], [TakenBy], [SideMark], [Comments], [QuotedPrice], [Status], [TimesPrinted],
            //[PrivateStyle], [PrivateColor], [PrivLabelCo], [SerialNo], [ItemSeqNum], [SupStyleNum], [SupColorNum],
            //[PrivStyleNum], [PrivColorNum], [RefNum], [Store_Loc], [ColorSeqNum], [WillAdvise], [ReqDelDate], [Stock],
            //[Count850], [EC855Update], [PriceListSeqNum], [SeqNum], [UserReal1], [IsECPO]

            this.PurchaseOrderNumber = rs.GetString(0);
            this.PurchaseOrderLine = rs.GetInt32(1);
            // The full number is derived from the raw number and line just read, so these two
            // reads must come first.
            this.FullPurchaseOrderNumber = Zenlavo.Model.Common.PurOrder.FormatPurchaseOrderNumber(this.PurchaseOrderNumber, this.PurchaseOrderLine);
            this.Supplier = rs.GetString(2);
            this.OrderDate = Date.DateFromString(rs.GetString(3));
            this.StyleItem = rs.GetString(4);
            this.ColorDescription = rs.GetString(5);
            this.Manufacturer = rs.GetString(6);   

            // PromiseDate and the other dates arrive as strings and are parsed by
            // Date.DateFromString rather than read as SQL dates.
            this.PromiseDate = Date.DateFromString(rs.GetString(10));
            // ProductCode is read before columns 7 to 9 and column 20 because the type, roll-good
            // flag and every display adjustment below depend on it.
            this.ProductCode = rs.GetString(11);
            this.ProductType = ProductTypeHelper.GetType(this.ProductCode);
            this.IsRollGood = UnitQuantityConversionHelper.IsRollGoods(this.ProductCode);

            if (this.IsRollGood)
            {
                this.Units = "SY";
            }

            // Units, both quantities and the quoted price are passed through the conversion
            // helpers with the product code, so the stored values can differ from what the JSON
            // shows.
            this.Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(this.ProductCode, rs.GetString(9));
            this.AmountOrdered = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, rs.GetDouble(7));
            this.AmountReceived = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, rs.GetDouble(8));
            this.QuotedPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, rs.GetDouble(20));

            // Reading resumes at ordinal 12 after the out-of-order reads above. Ordinals 7 to 11
            // and 20 are already consumed.
            this.ItemNumber = rs.GetString(12);
            this.Width = rs.GetDouble(13);
            this.PoLength = rs.GetDouble(14);
            this.RollCut = rs.GetString(15);
            this.OrderedBy = rs.GetString(16);
            this.TakenBy = rs.GetString(17);
            this.SideMark = rs.GetString(18);
            this.Comments = rs.GetString(19);
            // Status is worked out from the raw status text together with OrderedBy, TakenBy and
            // the PO number and line, so those four must be assigned before this call.
            this.Status = PurchaseOrderStatusHelper.GetStatus(rs.GetString(21), this.OrderedBy, this.TakenBy, PurchaseOrderNumber, PurchaseOrderLine);
            this.TimesPrinted = rs.GetInt32(22);
            this.PrivateStyle = rs.GetString(23);
            this.PrivateColor = rs.GetString(24);
            this.PrivLabelCo = rs.GetString(25);
            this.SerialNumber = rs.GetString(26);
            this.ItemSeqNum = rs.GetInt32(27);
            this.SupplierStyleNumber = rs.GetString(28);
            this.SupplierColorNumber = rs.GetString(29);
            this.PrivateStyleNumber = rs.GetString(30);
            this.PrivateColorNumber = rs.GetString(31);
            this.ReferenceNumber = rs.GetString(32);
            this.Store = rs.GetInt32(33);
            this.ColorSeqNum = rs.GetInt32(34);
            this.WillAdvise = rs.GetInt32(35);
            this.RequiredDeliveryDate = Date.DateFromString(rs.GetString(36));
            // Stock, EC855Update and IsECPO are stored as bytes and converted to bool. The second
            // argument passed for each matches the default set in the parameterless constructor.
            this.Stock = Utilities.ConvertType<bool>(rs.GetByte(37), true);
            this.Count850 = rs.GetInt32(38);
            this.EC855Update = Utilities.ConvertType<bool>(rs.GetByte(39), false);
            this.PriceListSeqNum = rs.GetInt32(40);
            this.SeqNum = rs.GetInt32(41);
            this.UserReal1 = rs.GetDouble(42);
            this.IsECPO = Utilities.ConvertType<bool>(rs.GetByte(43), false);
            // Ordinals 44 onward come from columns that BASE_QUERY appends after IsECPO. Ordinals
            // 50 to 54 come from outer joins and are wrapped in COALESCE, so a missing match reads
            // as an empty string instead of throwing.
            this.Collection = rs.GetString(44);
            this.PrivateCollection = rs.GetString(45);
            this.ItemLength = rs.GetString(46);
            this.ItemWidth = rs.GetString(47);
            this.FreightCarrier = rs.GetString(48);
            this.TrackingNumber = rs.GetString(49);
            this.RequestedShipDate = Date.DateFromString(rs.GetString(50));
            this.MeasureDate = Date.DateFromString(rs.GetString(51));
            this.SupplierAccountNumber = rs.GetString(52);
            this.SupplierTelephone = rs.GetString(53);
            this.SupplierEmail = rs.GetString(54);

            // Notes and attachments are looked up by SeqNum, which was read at ordinal 41, so
            // these calls must stay after it. Each row read therefore costs further lookups.
            this.Notes = Zenlavo.Model.Common.CommentsBuffer.GetPurchaseOrderNote(this.SeqNum, true);

            // Each attachment descriptor returned is wrapped in a LegacyAttachmentDescriptor and
            // added to the list created by the parameterless constructor.
            foreach (Attachment item in Zenlavo.Model.Common.Attachments.Attachment.GetPurchaseOrderAttachementDescriptors(this.SeqNum))
            {
                this.Attachments.Add(new LegacyAttachmentDescriptor(item));
            }
        }
        #endregion

        #region Properties
        [JsonProperty]
        public string PurchaseOrderNumber { get; private set; }
        [JsonProperty]
        public int PurchaseOrderLine { get; private set; }
        [JsonProperty]
        public string FullPurchaseOrderNumber { get; private set; }
        [JsonProperty]
        public string Supplier { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; private set; }
        [JsonProperty]
        public string StyleItem { get; private set; }
        [JsonProperty]
        public string ColorDescription { get; private set; }
        [JsonProperty]
        public string Manufacturer { get; private set; }
        [JsonProperty]
        public double AmountOrdered { get; private set; }
        [JsonProperty]
        public double AmountReceived { get; set; }
        /// <summary>
        /// Computed on every read and never stored. It is serialized on output and has no setter,
        /// so JSON input cannot set it. For example, 12.5 ordered and 4 received gives 8.5. It also
        /// tracks later changes through the public AmountReceived setter.
        /// </summary>
        [JsonProperty]
        public double AmountRemaining
        {
            get
            {
                return this.AmountOrdered - this.AmountReceived;
            }
        }
        [JsonProperty]
        public string Units { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromiseDate { get; private set; }
        [JsonProperty]
        public string ProductCode { get; private set; }
        /// <summary>
        /// The converter receives ProductType.Product as an extra argument, while the parameterless
        /// constructor defaults this property to ProductType.Unkown.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ProductType.Product)]
        public ProductType ProductType { get; private set; }
        [JsonProperty]
        public bool IsRollGood { get; private set; }
        [JsonProperty]
        public string ItemNumber { get; set; }
        [JsonProperty]
        public double Width { get; private set; }
        [JsonProperty]
        public double PoLength { get; private set; }
        [JsonProperty]
        public string RollCut { get; private set; }
        [JsonProperty]
        public string OrderedBy { get; private set; }
        [JsonProperty]
        public string TakenBy { get; private set; }
        [JsonProperty]
        public string SideMark { get; private set; }
        [JsonProperty]
        public string Comments { get; private set; }
        [JsonProperty]
        public double QuotedPrice { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PurchaseOrderStatus.Unkown)]
        public PurchaseOrderStatus Status { get; set; }
        [JsonProperty]
        public int TimesPrinted { get; private set; }
        [JsonProperty]
        public string PublicStyle { get; private set; }
        [JsonProperty]
        public string PublicColor { get; private set; }
        [JsonProperty]
        public string PrivLabelCo { get; private set; }
        [JsonProperty]
        public string SerialNumber { get; private set; }
        [JsonProperty]
        public int ItemSeqNum { get; set; }
        [JsonProperty]
        public string SupplierStyleNumber { get; private set; }
        [JsonProperty]
        public string SupplierColorNumber { get; private set; }
        [JsonProperty]
        public string PrivateStyle { get; private set; }
        [JsonProperty]
        public string PrivateStyleNumber { get; set; }
        [JsonProperty]
        public string PrivateColor { get; private set; }
        [JsonProperty]
        public string PrivateColorNumber { get; set; }
        [JsonProperty]
        public string PublicStyleNumber { get; private set; }
        [JsonProperty]
        public string PublicColorNumber { get; private set; }
        [JsonProperty]
        public string ReferenceNumber { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        [JsonProperty]
        public int ColorSeqNum { get; private set; }
        [JsonProperty]
        public int WillAdvise { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date RequiredDeliveryDate { get; private set; }
        [JsonProperty]
        public bool Stock { get; private set; }
        [JsonProperty]
        public int Count850 { get; private set; }
        [JsonProperty]
        public bool EC855Update { get; private set; }
        [JsonProperty]
        public int PriceListSeqNum { get; private set; }
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public double UserReal1 { get; private set; }
        [JsonProperty]
        public bool IsECPO { get; private set; }
        [JsonProperty]
        public string Collection { get; private set; }
        [JsonProperty]
        public string PrivateCollection { get; private set; }
        [JsonProperty]
        public string PublicCollection { get; private set; }
        [JsonProperty]
        public string ItemLength { get; private set; }
        [JsonProperty]
        public string ItemWidth { get; private set; }
        [JsonProperty]
        public string FreightCarrier { get; private set; }
        [JsonProperty]
        public string TrackingNumber { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date RequestedShipDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date MeasureDate { get; private set; }
        [JsonProperty]
        public string Notes { get; private set; }
        [JsonProperty]
        public string SupplierAccountNumber { get; private set; }
        [JsonProperty]
        public string SupplierTelephone { get; private set; }
        [JsonProperty]
        public string SupplierEmail { get; private set; }

        /// <summary>
        /// Never null after construction, because the parameterless constructor creates it and the
        /// reader constructor only adds to it.
        /// </summary>
        [JsonProperty]
        public List<LegacyAttachmentDescriptor> Attachments { get; private set; }
        #endregion

        #region Functions
        public override string ToString()
        {
            return this.PurchaseOrderNumber;
        }

        /// <summary>
        /// Two instances are equal when both the PO number and the line match, whatever their other
        /// fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                    obj is LegacyPurchaseOrder &&
                    ((LegacyPurchaseOrder)obj).PurchaseOrderNumber == this.PurchaseOrderNumber &&
                    ((LegacyPurchaseOrder)obj).PurchaseOrderLine == this.PurchaseOrderLine);
        }

        public override int GetHashCode()
        {
            return (this.PurchaseOrderNumber + this.PurchaseOrderLine.ToString()).GetHashCode();
        }

        /// <summary>
        /// Finds the PO that supplied a given invoice line, by way of the inventory record the line
        /// points to, and returns null when no row matches or any step throws.
        /// </summary>
        public static LegacyPurchaseOrder GetForInvoiceLine(string invoiceNumber, int lineNumber)
        {
            LegacyPurchaseOrder retVal = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The first branch joins item inventory on item number and sequence, limited
                    // to item product codes. The UNION branch joins roll inventory on roll number,
                    // limited to roll product codes. UNION also drops duplicate PO numbers.
                    cmd.CommandText = "SELECT A.[PoNumber] FROM [dbo].[ItemInventory] A WITH(NOLOCK) JOIN [dbo].[CustLine] B WITH(NOLOCK) ON A.[Item_Num] = B.[Roll_Item_Num] " +
                                      "AND A.[SeqNum]= B.[ItemSeqNum] WHERE B.[Pr_Code] BETWEEN @StartItem AND @EndItem AND B.[Inv_Num] = @InvNum AND B.[Line_Num]=@LineNum " +
                                      "UNION SELECT A.[PoNumber] FROM [dbo].[RollInventory] A WITH(NOLOCK) JOIN [dbo].[CustLine] B WITH(NOLOCK) ON A.[Roll_Num]= B.[Roll_Item_Num] " +
                                      "WHERE B.[Pr_Code] BETWEEN @StartRoll AND @EndRoll AND B.[Inv_Num] = @InvNum AND B.[Line_Num]=@LineNum";

                    // Range bounds are formatted to two digits with "00", so a value of 7 is sent
                    // as "07". Items span from the item start code to one below the service start
                    // code.
                    cmd.AddWithValue("@StartItem", ProdCode.StartItemProductCodes.ToString("00"));
                    cmd.AddWithValue("@EndItem", (ProdCode.StartServiceProductCodes - 1).ToString("00"));

                    // Rolls span from the roll start code to one below the item start code, so the
                    // two ranges meet without overlapping.
                    cmd.AddWithValue("@StartRoll", ProdCode.StartRollProductCodes.ToString("00"));
                    cmd.AddWithValue("@EndRoll", (ProdCode.StartItemProductCodes - 1).ToString("00"));

                    cmd.AddWithValue("@InvNum", invoiceNumber);
                    cmd.AddWithValue("@LineNum", lineNumber);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used, and which row comes first is left to the
                        // database since the query has no ORDER BY.
                        if (rs.Read())
                        {
                            // The inventory PoNumber is treated as a full, formatted PO number and
                            // is split back into number and line by GetFromFullPONumber.
                            retVal = LegacyPurchaseOrder.GetFromFullPONumber(rs.GetString(0));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, from the connection, the query or the nested lookup, is reported
                // the same way as "not found".
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// A null order line returns null. Otherwise the lookup is by its roll or item number and
        /// item sequence.
        /// </summary>
        public static LegacyPurchaseOrder Get(Model.Composite.OrderLine orderLine)
        {
            if (orderLine != null)
            {
                return LegacyPurchaseOrder.Get(orderLine.Roll_Item_Num, orderLine.ItemSeqNum);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Matches on PurOrder item number and item sequence and returns the first row read, or
        /// null when nothing matches or anything throws.
        /// </summary>
        public static LegacyPurchaseOrder Get(string rollItemNum, int itemSeqNum)
        {
            LegacyPurchaseOrder retVal = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = LegacyPurchaseOrder.BASE_QUERY + " WHERE P.[ItemNum]=@ItemNum AND P.[ItemSeqNum]=@SeqNum";
                    cmd.AddWithValue("@ItemNum", rollItemNum);
                    cmd.AddWithValue("@SeqNum", itemSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new LegacyPurchaseOrder(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Same single-row pattern as the lookup above, keyed on PO number and line instead of item
        /// number.
        /// </summary>
        public static LegacyPurchaseOrder GetFromPONumberLine(string poNumber, int poLineNumber)
        {
            LegacyPurchaseOrder retVal = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = LegacyPurchaseOrder.BASE_QUERY + " WHERE P.[PoNum]=@PONumber AND P.[PoLine]=@POLineNumber";
                    cmd.AddWithValue("@PONumber", poNumber);
                    cmd.AddWithValue("@POLineNumber", poLineNumber);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new LegacyPurchaseOrder(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }  

        /// <summary>
        /// Returns every line of one PO, ordered by promise date and then line. It never returns
        /// null: blank input, no rows and errors all give an empty list.
        /// </summary>
        public static List<LegacyPurchaseOrder> GetFromPONumber(string poNumber, bool includeServices = false)
        {
            List<LegacyPurchaseOrder> retVal = new List<LegacyPurchaseOrder>();

            try
            {
                // A null, empty or whitespace-only number skips the query entirely.
                if (!string.IsNullOrWhiteSpace(poNumber))
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        if (includeServices)
                        {
                            cmd.CommandText = LegacyPurchaseOrder.BASE_QUERY + " WHERE P.[PoNum]=@PONumber ORDER BY P.[PromiseDate] ASC, P.[POLine] ASC";            
                        }
                        else
                        {
                            // Without includeServices, the EXCLUDE_SERVICES condition keeps only
                            // rows whose product code is below the service start code.
                            cmd.CommandText = LegacyPurchaseOrder.BASE_QUERY + " WHERE " + EXCLUDE_SERVICES + " AND P.[PoNum]=@PONumber ORDER BY P.[PromiseDate] ASC, P.[POLine] ASC";
                        }

                        cmd.AddWithValue("@PONumber", poNumber);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                retVal.Add(new LegacyPurchaseOrder(rs));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure partway through replaces any rows already read with an empty list, so
                // callers never get a partial result.
                retVal = new List<LegacyPurchaseOrder>();
            }

            return retVal;
        }

        /// <summary>
        /// Splits a formatted number such as the one held in FullPurchaseOrderNumber into number
        /// and line, then reads that single line.
        /// </summary>
        public static LegacyPurchaseOrder GetFromFullPONumber(string fullPONumber)
        {
            LegacyPurchaseOrder retVal = null;

            try
            {
                // The split sits inside the try, so an exception thrown while splitting also
                // yields null.
                Tuple<string, int> PoNumLine = PurOrder.DeformatPurchaseOrderNumber(fullPONumber);

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = LegacyPurchaseOrder.BASE_QUERY + " WHERE P.[PoNum]=@PONumber AND P.[PoLine]=@POLine";
                    cmd.AddWithValue("@PONumber", PoNumLine.Item1);
                    cmd.AddWithValue("@POLine", PoNumLine.Item2);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new LegacyPurchaseOrder(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }
        #endregion

        #region Statics



        // Added supplier phone, email and account no
        public static string BASE_QUERY =
        "SELECT P.[PoNum],P.[PoLine],P.[Supplier],P.[OrderDate],P.[StyleItem],P.[ColorDesc],P.[Manufacturer]," +
        "P.[AmtOrdered],P.[AmtRecevied],P.[Units],P.[PromiseDate],P.[Pr_Code],P.[ItemNum],P.[Width],P.[PoLength]," +
        "P.[RollCut],P.[OrderedBy],P.[TakenBy],P.[SideMark],P.[Comments],P.[QuotedPrice],P.[Status],P.[TimesPrinted]," +
        "P.[PrivateStyle],P.[PrivateColor],P.[PrivLabelCo],P.[SerialNo],P.[ItemSeqNum],P.[SupStyleNum],P.[SupColorNum]," +
        "P.[PrivStyleNum],P.[PrivColorNum],P.[RefNum],P.[Store_Loc],P.[ColorSeqNum],P.[WillAdvise],P.[ReqDelDate],P.[Stock]," +
        "P.[Count850],P.[EC855Update],P.[PriceListSeqNum],P.[SeqNum],P.[UserReal1],P.[IsECPO],P.[Collection],P.[PrivCollection]," +
        "P.[ItemLength],P.[ItemWidth],P.[FreightCarrier],P.[TrackingNumber],COALESCE(dbo.[D12](I.[ReqShipDate]),''),COALESCE(H.[MeasureDate],'')," +
        "COALESCE(S.[Account_No],''),COALESCE(S.[Supl_Cont_Phone],''),COALESCE(S.[EMail],'') FROM [dbo].[PurOrder] P WITH(NOLOCK) LEFT OUTER JOIN [dbo].[Inv_SKU] I WITH(NOLOCK)" +
        " ON (P.[Pr_Code] Between " + DbLogon.SystemConfiguration.ProductSettings.StartItemProductCodes.ToString() + " AND " + (DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes - 1).ToString() +
        " AND I.[Item_Num]= P.[PrivStyleNum] AND I.[Seq_Num]= P.[ItemSeqNum]) OR (P.[Pr_Code] < " + DbLogon.SystemConfiguration.ProductSettings.StartItemProductCodes.ToString() + " AND I.[Item_Num]= P.[ItemNum]" +
        " AND I.[Seq_Num]= 0) OR (P.[Pr_Code] >= " + DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString() + " AND I.[Item_Num]= CONCAT(P.[PoNum], RIGHT(CONCAT('0000', P.[PoLine]), 4)) AND I.[Seq_Num]= 0) LEFT OUTER JOIN" +
        " [dbo].[Header] H WITH(NOLOCK) ON P.[PoNum]= H.[Inv_Num] LEFT OUTER JOIN [dbo].[Supplier] S WITH(NOLOCK) ON P.[Supplier]=S.[Supplier]";

        /// <summary>
        /// Like BASE_QUERY above, this is a static field built once, when the type is first
        /// initialized, from DbLogon.SystemConfiguration. A later change to the product settings is
        /// not reflected in either string. The surrounding spaces let it be spliced directly
        /// between other SQL fragments.
        /// </summary>
        public static string EXCLUDE_SERVICES = " (P.[Pr_Code] < " + DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString() + ") ";

        #endregion
    }
}
