/*
 * Reads colour rows for products that a ProductFind matches and groups them by price list. List
 * builds one SELECT that joins the price list, product, roll, e-commerce, colour description,
 * colour add-on and SKU tables. The find object adds its filter before the ORDER BY, and each row
 * is turned into a ColorFindDataRow through the reader constructor. Consecutive rows with the same
 * price-list number are collected into one list keyed by that number. Copy builds a new row that
 * carries a subset of the fields, and the rest keep the parameterless constructor's defaults.
 */
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.GridDataSources
{
    public class ColorFindDataRow : ICommunicationsCounts
    {
        #region Public Properties

        public int PriceListSeqNum { get; private set; }
        public int ColorSeqNum { get; private set; }
        public string SupplierDescription { get; private set; }
        public string PrivateDescription { get; private set; }
        public string SupplierDescriptionNumber { get; private set; }
        public string PrivateDescriptionNumber { get; private set; }
        public string SKU { get; private set; }
        public string ManufacturerSKU { get; private set; }
        public double RecoveryFee { get; private set; }
        public EntryTypeFlag EntryType { get; private set; }
        public string GatewayColorId { get; private set; }
        public string ColorType { get; private set; }
        public double BuyConversion { get; private set; }
        public double SellConversion { get; private set; }
        public DisplayOnWebsite ShowOnWeb { get; private set; }
        public double ReOrderLevel { get; private set; }
        public double ReOrderQuantity { get; private set; }
        public Date InactiveDate { get; private set; }
        public Date TransactionDate { get; private set; }
        public StatusFlag Status { get; private set; }
        public int HasNotes { get; private set; }
        public int HasRemarks { get; private set; }
        public int HasAttachments { get; private set; }
        public int HasContacts { get; private set; }
        public int HasPDFHistory { get; private set; }
        public int HasOrderTracking { get; private set; }
        public int HasInterofficeMail { get; private set; }
        #endregion

        /// <summary>
        /// Defaults for a row not built from the database: empty strings, zeros, Manual entry, not
        /// shown on the web, and Active. The has-counters start at -1, except HasAttachments, which
        /// starts at 0.
        /// </summary>
        public ColorFindDataRow()
        {
            this.PriceListSeqNum = 0;
            this.ColorSeqNum = 0;
            this.SupplierDescription = "";
            this.PrivateDescription = "";
            this.SupplierDescriptionNumber = "";
            this.PrivateDescriptionNumber = "";
            this.SKU = "";
            this.ManufacturerSKU = "";
            this.RecoveryFee = 0;
            this.EntryType = EntryTypeFlag.Manual;
            this.GatewayColorId = "";
            this.ColorType = "";
            this.BuyConversion = 0;
            this.SellConversion = 0;
            this.ShowOnWeb = DisplayOnWebsite.DoNotDisplay;
            this.ReOrderLevel = 0;
            this.ReOrderQuantity = 0;
            this.InactiveDate = null;
            this.TransactionDate = null;
            this.Status = StatusFlag.Active;
            this.HasNotes = -1;
            this.HasRemarks = -1;
            this.HasAttachments = 0;
            this.HasContacts = -1;
            this.HasPDFHistory = -1;
            this.HasOrderTracking = -1;
            this.HasInterofficeMail = -1;

        }

        /// <summary>
        /// Chains to the parameterless constructor first, so fields the reader does not set keep
        /// those defaults. Of the has-counters only HasAttachments is read, from column 19, and the
        /// others stay -1. Indexes follow the SELECT in List, which is why ShowOnWeb comes from
        /// column 20, the trailing MMWeb column, out of order with its neighbours.
        /// </summary>
        internal ColorFindDataRow(SqlDataReader rs) : this()
        {
            this.PriceListSeqNum = rs.GetInt32(0);
            this.ColorSeqNum = rs.GetInt32(1);
            this.SupplierDescription = rs.GetString(2);
            this.PrivateDescription = rs.GetString(3);
            this.SupplierDescriptionNumber = rs.GetString(4);
            this.PrivateDescriptionNumber = rs.GetString(5);
            // SKU values are trimmed; the description strings are kept as read.
            this.SKU = rs.GetString(6).Trim();
            this.ManufacturerSKU = rs.GetString(7).Trim();
            this.RecoveryFee = rs.GetDouble(8);
            this.EntryType = EntryTypeHelper.Get(rs.GetByte(9));
            this.GatewayColorId = rs.GetString(10);
            this.ColorType = rs.GetString(11);
            this.BuyConversion = rs.GetDouble(12);
            this.SellConversion = rs.GetDouble(13);
            this.ShowOnWeb = DisplayOnWebsiteHelper.Get(rs.GetInt32(20));
            this.ReOrderLevel = rs.GetDouble(14);
            this.ReOrderQuantity = rs.GetDouble(15);
            // The query coalesces columns 16 and 18 to empty strings, so these GetString calls
            // never see NULL.
            this.InactiveDate = new Date(rs.GetString(16));
            // Column 17 is the integer status, coalesced to 0. It goes through a bool conversion
            // before StatusHelper maps it to a StatusFlag.
            this.Status = StatusHelper.Get(Utilities.ConvertType<bool>(rs.GetInt32(17), false));
            this.TransactionDate = new Date(rs.GetString(18));
            this.HasAttachments = rs.GetInt32(19);

        }

        /// <summary>
        /// Returns a dictionary from price-list sequence number to that price list's colours. On
        /// any exception the partial dictionary is dropped, the error is logged and an empty
        /// dictionary is returned.
        /// </summary>
        public static Dictionary<int, List<ColorFindDataRow>> List(ProductFind productFind)
        {
            Dictionary<int, List<ColorFindDataRow>> dictRV = new Dictionary<int, List<ColorFindDataRow>>();
            List<ColorFindDataRow> lsRV = null;

            try
            {
                using (SqlCommand cmd = productFind.SqlCommand = DbLogon.SqlCommand)
                {
                    // Column 19 counts picture records for the colour. It looks at InvType '1'
                    // when the price list's Pr_Code is '01' or '02', and at InvType '2' otherwise.
                    // DISTINCT removes identical rows produced by the joins.
                    productFind.SqlCommand.CommandText =
                            "SELECT DISTINCT [PriceList].[SeqNum], " +
                            "[ColorDesc].[ColorSeqNum], " +
                            "COALESCE([ColorDesc].[ColorDesc], ''), " +
                            "COALESCE([ColorDesc].[PrivateColor], ''), " +
                            "COALESCE([ColorAdd].[ColorNum], ''), " +
                            "COALESCE([ColorAdd].[PrivColorNum], ''), " +
                            "COALESCE([SKU].[SKU], ''), " +
                            "COALESCE([SKU].[Manf_SKU], ''), " +
                            "COALESCE([ColorDesc].[RecoveryFee], 0)," +
                            "[ProdAdd].[EntryType], " +
                            "COALESCE([ColorDesc].[EcColorID], ''), " +
                            "COALESCE((Select [Color] From ColorType with (NoLock) where Seqnum = [ColorAdd].[ColorType]),'') as ColorType, " +
                            "[ColorDesc].[BuyConversion], " +
                            "[ColorDesc].[SellConversion], " +
                            "[ColorDesc].[ReOrderLevel], " +
                            "[ColorDesc].[ReOrderQty], " +
                            "COALESCE([ColorAdd].[InActiveDate],''), " +
                            " COALESCE([ColorAdd].[Status],0) , " +
                            "COALESCE([ColorAdd].[TransDate], '')," +
                            "CASE WHEN [PriceList].[Pr_Code] IN ('01', '02') THEN " +
                            "(SELECT COUNT(*) FROM [dbo].[ZENLAVOPict] WHERE [InvType]='1' AND [ParamThree]=[ColorAdd].[ColorSeqNum]) " +
                            "ELSE (SELECT COUNT(*) FROM [dbo].[ZENLAVOPict] WHERE [InvType]='2' AND [ParamThree]=[ColorAdd].[ColorSeqNum]) " +
                            "END, [ColorDesc].[MMWeb] "+
                            "FROM [PriceList] WITH(NOLOCK) LEFT OUTER JOIN [ProdAdd] WITH(NOLOCK) ON [PriceList].[SeqNum] = [ProdAdd].[PriceListSeqNum] " +
                            "LEFT OUTER JOIN [RollAdd] WITH(NOLOCK) ON [PriceList].[Seqnum] = [RollAdd].[PriceListSeqNum] " +
                            "LEFT OUTER JOIN [PriceEc] WITH(NOLOCK) ON [PriceList].[SeqNum] = [PriceEc].[PriceListSeqnum] " +
                            "LEFT OUTER JOIN [ColorDesc] WITH(NOLOCK) ON [PriceList].[Seqnum] = [ColorDesc].[Seqnum] " +
                            "LEFT OUTER JOIN [ColorAdd] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [ColorAdd].[ColorSeqNum] " +
                            "LEFT OUTER JOIN [SKU] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [SKU].[ColorSeqNum] ";

                    // The filter step runs after the base SELECT is in place and before ORDER BY
                    // is appended, so anything it adds to the command text lands between the two.
                    productFind.BuildFilter(false);
                    // The grouping loop below depends on this ORDER BY, because all rows of one
                    // price list must arrive together. Otherwise a price list seen a second time
                    // would be added again, Add would throw on the duplicate key, and the catch
                    // would return an empty result.
                    productFind.SqlCommand.CommandText += " ORDER BY [PriceList].[SeqNum], [ColorDesc].[ColorSeqNum]";
                    SqlHelper.DumpSqlCommand(productFind.SqlCommand, false);

                    int currentPriceListSeqNum = 0;
                    bool firstRow = true;

                    using (SqlDataReader rs = productFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Rows whose colour number is NULL, such as a price list with no
                            // ColorDesc match in the left join, are skipped and never start or
                            // join a group.
                            if (!rs.IsDBNull(1))
                            {
                                // The first kept row opens the first group, so the initial 0 in
                                // currentPriceListSeqNum is never compared before it is replaced.
                                if (firstRow)
                                {
                                    firstRow = false;
                                    currentPriceListSeqNum = rs.GetInt32(0);
                                    lsRV = new List<ColorFindDataRow>();
                                }

                                // Trace: kept rows (5,10), (5,11) and (7,20) build the list
                                // [10,11] for price list 5. On reaching 7, that list is stored
                                // under 5 and a new list [20] is opened. The last list is stored
                                // after the loop.
                                if (currentPriceListSeqNum == rs.GetInt32(0))
                                {
                                    lsRV.Add(new ColorFindDataRow(rs));
                                }
                                else
                                {
                                    dictRV.Add(currentPriceListSeqNum, lsRV);
                                    lsRV = new List<ColorFindDataRow>();
                                    currentPriceListSeqNum = rs.GetInt32(0);
                                    lsRV.Add(new ColorFindDataRow(rs));
                                }
                            }
                        }
                        // When every row was skipped for a NULL colour, lsRV is still null and
                        // nothing is stored.
                        if (lsRV != null)
                        {
                            LOG.Info("Add Last");
                            dictRV.Add(currentPriceListSeqNum, lsRV);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dictRV = new Dictionary<int, List<ColorFindDataRow>>();
                LOG.Error(ex);
            }
            // The count is of price lists, not of colour rows.
            LOG.Info("Return Colors: " + dictRV.Count);
            return dictRV;
        }

        /// <summary>
        /// Copies identity, descriptions, SKUs, fee, entry type, transaction date and web display.
        /// ColorType, the conversions, the reorder values, InactiveDate, Status and the
        /// has-counters take the parameterless defaults instead of the original's values. A null
        /// original throws NullReferenceException.
        /// </summary>
        public static ColorFindDataRow Copy(ColorFindDataRow original)
        {
            ColorFindDataRow copy = new ColorFindDataRow();
            copy.PriceListSeqNum = original.PriceListSeqNum;
            copy.ColorSeqNum = original.ColorSeqNum;
            copy.SupplierDescription = original.SupplierDescription;
            copy.PrivateDescription = original.PrivateDescription;
            copy.SupplierDescriptionNumber = original.SupplierDescriptionNumber;
            copy.PrivateDescriptionNumber = original.PrivateDescriptionNumber;
            copy.SKU = original.SKU;
            copy.ManufacturerSKU = original.ManufacturerSKU;
            copy.RecoveryFee = original.RecoveryFee;
            copy.EntryType = original.EntryType;
            copy.TransactionDate = original.TransactionDate;
            copy.ShowOnWeb = original.ShowOnWeb;

            return copy;
        }

        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ColorFindDataRow).FullName);

    }
}
