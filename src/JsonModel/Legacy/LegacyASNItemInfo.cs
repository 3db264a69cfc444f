/*
 * Queries unreceived rows of the EC_ASNItem table, joined to their header and purchase-order rows,
 * and exposes each row as a read-only JSON object. HasASNInfo and Get share one SQL builder,
 * BuildSql, which writes either a COUNT(*) or a full column list over the same FROM and WHERE
 * text, so both calls filter in the same way. Get reads each row through the reader constructor,
 * which depends on the exact column order of that select list. Any exception makes HasASNInfo
 * report true and makes Get return an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Utility;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// LegacyASNItemInfo
    /// </summary>
    [JsonObject]
    public class LegacyASNItemInfo
    {

        /// <summary>
        /// Used by the JSON deserializer and chained by the reader constructor, so these fields
        /// start as zero or an empty string before any column is read.
        /// </summary>
        [JsonConstructor]
        private LegacyASNItemInfo()
        {
            SeqNum = 0;
            RFMSPONumber = "";
            RFMSPOLineNumber = 0;
            LadingNumber = "";
            RollNumber = "";
            Style = "";
            StyleNumber = "";
            Color = "";
            ColorNumber = "";
            DyeLot = "";
            Sidemark = "";
            PartNumber = "";
            SKU = "";
            NumberShipped = 0;
            UOMShipped = "";
            UOMPhysical = "";
            ZENLAVOAmount = 0;
            Length = 0;
            Width = 0;
        }

        /// <summary>
        /// Reads columns by position, so indexes 0 to 19 must stay in step with the select list in
        /// BuildSql; adding or reordering a column there shifts every read after it. Columns 2 and
        /// 17 come from COALESCE(...,'') so GetString does not meet a DBNull for items with no
        /// header or purchase-order match.
        /// </summary>
        private LegacyASNItemInfo(SqlDataReader rs)
            : this()
        {
            this.RFMSPONumber = rs.GetString(0);
            this.RFMSPOLineNumber = rs.GetInt32(1);
            this.LadingNumber = rs.GetString(2);
            this.RollNumber = rs.GetString(3);
            this.Style = rs.GetString(4);
            this.StyleNumber = rs.GetString(5);
            this.Color = rs.GetString(6);
            this.ColorNumber = rs.GetString(7);
            this.DyeLot = rs.GetString(8);
            this.Sidemark = rs.GetString(9);
            this.PartNumber = rs.GetString(10);
            this.SKU = rs.GetString(11);
            // Read as a float and widened to the double property.
            this.NumberShipped = rs.GetFloat(12);
            this.UOMShipped = rs.GetString(13);
            this.ZENLAVOAmount = rs.GetDouble(14);
            // Length and Width arrive as strings and are converted through Utilities.ConvertType
            // with 0.0 as the fallback value.
            this.Length = Utilities.ConvertType(rs.GetString(15), 0.0);
            this.Width = Utilities.ConvertType(rs.GetString(16), 0.0);
            this.ProductCode = rs.GetString(17).Trim();
            this.SeqNum = rs.GetInt32(18);
            this.UOMPhysical = rs.GetString(19);
        }

        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string RFMSPONumber { get; private set; }
        [JsonProperty]
        public int RFMSPOLineNumber { get; private set; }
        /// <summary>
        /// Computed on each read from RFMSPONumber and RFMSPOLineNumber, so it is written to JSON
        /// but has no setter to restore it.
        /// </summary>
        [JsonProperty]
        public string FullRFMSPONumber
        {
            get
            {
                return PurOrder.FormatPurchaseOrderNumber(RFMSPONumber, RFMSPOLineNumber);
            }
        }
        [JsonProperty]
        public string LadingNumber { get; private set; }
        [JsonProperty]
        public string RollNumber { get; private set; }
        [JsonProperty]
        public string Style { get; private set; }
        [JsonProperty]
        public string StyleNumber { get; private set; }
        [JsonProperty]
        public string Color { get; private set; }
        [JsonProperty]
        public string ColorNumber { get; private set; }
        [JsonProperty]
        public string DyeLot { get; private set; }
        [JsonProperty]
        public string Sidemark { get; private set; }
        [JsonProperty]
        public string PartNumber { get; private set; }
        [JsonProperty]
        public string SKU { get; private set; }
        [JsonProperty]
        public string ProductCode { get; private set; }
        [JsonProperty]
        public double NumberShipped { get; private set; }
        [JsonProperty]
        public string UOMShipped { get; private set; }
        [JsonProperty]
        public string UOMPhysical { get; private set; }
        [JsonProperty]
        public double ZENLAVOAmount { get; private set; }
        [JsonProperty]
        public double Length { get; private set; }
        [JsonProperty]
        public double Width { get; private set; }

        /// <summary>
        /// Returns whether at least one unreceived item matches the search, using the count form of
        /// BuildSql. A search type that BuildSql does not handle yields false without running the
        /// query, while any exception yields true.
        /// </summary>
        public static bool HasASNInfo(LegacyASNSearchType searchType, string param1, string param2 = null)
        {
            bool result = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (BuildSql(command, searchType, true, param1, param2))
                    {
                        result = (SqlHelper.ExecuteScalar<int>(command, 0) > 0);
                    }
                }
            }
            catch (Exception)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns every matching unreceived item ordered by purchase-order line. An unhandled
        /// search type or any exception returns an empty list, so callers cannot tell a failure
        /// from a search with no matches.
        /// </summary>
        public static List<LegacyASNItemInfo> Get(LegacyASNSearchType searchType, string param1, string param2 = null)
        {
            List<LegacyASNItemInfo> list = new List<LegacyASNItemInfo>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (BuildSql(command, searchType, false, param1, param2))
                    {
                        SqlHelper.DumpSqlCommand(command, false);
                        using (SqlDataReader rs = command.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                list.Add(new LegacyASNItemInfo(rs));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                list = new List<LegacyASNItemInfo>();
            }
            return list;
        }

        /// <summary>
        /// Writes the statement into command.CommandText and adds its parameters, returning true
        /// only when searchType is one of the five handled cases. asCount picks the select list;
        /// the FROM clause, both joins and the RcvdStatus=0 filter are shared by both forms.
        /// </summary>
        private static bool BuildSql(SqlCommand command, LegacyASNSearchType searchType, bool asCount, string param1, string param2)
        {
            bool result = false;

            if (asCount)
            {
                command.CommandText = "SELECT COUNT(*) ";
            }
            else
            {
                command.CommandText = "SELECT I.[ZENLAVOPoNum],I.[ZENLAVOPoLine],COALESCE(H.[BOL_Num],'') AS [BOL],I.[RollNum],I.[Style],I.[StyleNum],I.[Color],I.[ColorNum],I.[DyeLot],I.[Sidemark],I.[PartNum],I.[SKU],I.[NumShipped],"
                                    + "I.[UOMShip],I.[ZENLAVOAmt],I.[Length],I.[Width],COALESCE(P.[Pr_Code],'') AS [ProdCode],I.[SeqNum],I.[UOMPhy] ";
            }
            // Both joins are LEFT OUTER, so items with no header or no purchase-order row still
            // appear, with a blank lading number or product code in the full select.
            command.CommandText += "FROM [dbo].[EC_ASNItem] I WITH(NOLOCK) LEFT OUTER JOIN [dbo].[EC_ASNHeader] H ON I.[HeaderSeqNum]=H.[SeqNum] "
                                + "LEFT OUTER JOIN [dbo].[PurOrder] P ON I.[ZENLAVOPoNum]=P.[PoNum] AND I.[ZENLAVOPoLine]=P.[PoLine] "
                                + "WHERE I.[RcvdStatus]=0 ";

            switch (searchType)
            {
                case LegacyASNSearchType.PurchaseOrder:
                    // param1 is bound as @Num in every case, whichever column the search type
                    // filters on.
                    command.CommandText += " AND I.[ZENLAVOPoNum]=@Num ";
                    SqlHelper.AddWithValue(command, "@Num", param1);
                    int line;
                    // The line filter is added only when param2 parses as an integer: "3" adds
                    // I.[ZENLAVOPoLine]=3, while null, blank or "abc" searches all lines of the
                    // order.
                    if (!String.IsNullOrWhiteSpace(param2) && Int32.TryParse(param2, out line))
                    {
                        command.CommandText += " AND I.[ZENLAVOPoLine]=@Line ";
                        SqlHelper.AddWithValue(command, "@Line", line);
                    }
                    result = true;
                    break;

                case LegacyASNSearchType.RollNumber:
                    command.CommandText += " AND I.[RollNum]=@Num ";
                    SqlHelper.AddWithValue(command, "@Num", param1);
                    result = true;
                    break;

                case LegacyASNSearchType.PartNumber:
                    command.CommandText += " AND I.[PartNum]=@Num ";
                    SqlHelper.AddWithValue(command, "@Num", param1);
                    result = true;
                    break;

                // A UPC search compares param1 against the SKU column.
                case LegacyASNSearchType.ProductUPC:
                    command.CommandText += " AND I.[SKU]=@Num ";
                    SqlHelper.AddWithValue(command, "@Num", param1);
                    result = true;
                    break;

                // Filters on the header's BOL_Num, so items with no joined header never match this
                // search.
                case LegacyASNSearchType.BillOfLading:
                    command.CommandText += " AND H.[BOL_Num]=@Num ";
                    SqlHelper.AddWithValue(command, "@Num", param1);
                    result = true;
                    break;
            }

            // ORDER BY is left off the count form, since SQL Server rejects ordering a COUNT(*)
            // without GROUP BY by a non-aggregated column.
            if (!asCount)
            {
                command.CommandText += " ORDER BY I.[ZENLAVOPoLine] ASC";
            }
            return result;
        }

    }
}
