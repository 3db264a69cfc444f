/*
 * Reads rows of the OrderTracking table, each recording a move from a source record to a
 * destination record, and turns them into JSON-serializable history entries that callers can read
 * but not change. Each public lookup fills a command through BuildQuery, appends its own WHERE
 * filter and the shared ORDERBY clause, and builds one entry per row through the reader
 * constructor, which depends on the column order of that SELECT. For destinations in the Header or
 * Quote tables, the constructor issues two more count queries per row to set IsPrimary and
 * IsRelated. Lookups log any exception and return an empty list instead of throwing.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Logger = NLog.Logger;

namespace Zenlavo.Core.Api.CMM
{
    [JsonObject]
    public class OrderTrackingHistory
    {
        /// <summary>
        /// Json.NET builds instances through this constructor and then fills the [JsonProperty]
        /// private setters, so these values remain for any property missing from the JSON. The
        /// reader constructor runs it first, which leaves IsPrimary and IsRelated false unless the
        /// destination table is Header or Quote.
        /// </summary>
        [JsonConstructor]
        private OrderTrackingHistory()
        {
            TrackId                 = "";
            DateCreated             = null;
            TimeCreated             = null;
            HistoryType             = OrderTrackingType.New;
            Source                  = OrderTrackingSourceDestination.Unknown;
            SourceTable             = SourceDestinationTable.Unknown;
            SourceId                = 0;
            SourceDescription       = "";
            SourceMachine           = "";
            SourceUsername          = "";
            Destination             = OrderTrackingSourceDestination.Unknown;
            DestinationTable        = SourceDestinationTable.Unknown;
            DestinationId           = 0;
            DestinationDescription  = "";
            DestinationInvoiceNumber= "";
            DestinationSubNumber    = 0;
            IsPrimary               = false;
            IsRelated               = false;
        }

        /// <summary>
        /// Columns are read by position, so these ordinals must stay in step with the select list
        /// in BuildQuery: 0 to 13 are OrderTracking columns, 14 is the computed Inv_Num and 15 the
        /// computed SubNum. The enum columns go through GetByte, so they must come back as
        /// single-byte values or SqlDataReader throws.
        /// </summary>
        private OrderTrackingHistory(SqlDataReader rs) : this()
        {
            TrackId                 = rs.GetString(0);
            // The date and time columns are read as strings and parsed by the Zenlavo Date and
            // Time helpers, not read as SQL date types.
            DateCreated             = Date.DateFromString(rs.GetString(1));
            TimeCreated             = Time.TimeOrNullFromDatabase(rs.GetString(2));
            HistoryType             = (OrderTrackingType)rs.GetByte(3);
            Source                  = (OrderTrackingSourceDestination)rs.GetByte(4);
            SourceTable             = (SourceDestinationTable)rs.GetByte(5);
            SourceId                = rs.GetInt32(6);
            SourceDescription       = rs.GetString(7);
            SourceMachine           = rs.GetString(8);
            SourceUsername          = rs.GetString(9);
            Destination             = (OrderTrackingSourceDestination)rs.GetByte(10);
            DestinationTable        = (SourceDestinationTable)rs.GetByte(11);
            DestinationId           = rs.GetInt32(12);
            DestinationDescription  = rs.GetString(13);
            DestinationInvoiceNumber= rs.GetString(14, "").EvalString();
            // SubNum is NULL when the destination table code has no branch in the CASE in
            // BuildQuery, and is read as 0 then.
            DestinationSubNumber    = rs.IsDBNull(15) ? (Byte)0 : rs.GetByte(15);

            // Each such row costs two further queries on separate commands while the caller's
            // reader is still open; a Header destination is checked against the Header table, a
            // Quote destination against Estimate.
            if (DestinationTable == SourceDestinationTable.Header)
            {
                IsPrimary = IsPrimaryQuoteOrder(DestinationInvoiceNumber);
                IsRelated = IsRelatedQuoteOrder(DestinationInvoiceNumber);
            }
            else if (DestinationTable == SourceDestinationTable.Quote)
            {
                IsPrimary = IsPrimaryQuoteOrder(DestinationInvoiceNumber, true);
                IsRelated = IsRelatedQuoteOrder(DestinationInvoiceNumber, true);
            }
        }

        #region Properties

        [JsonProperty]
        public String TrackId { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; private set; }

        /// <summary>
        /// The enum value after the converter type is passed to the converter's constructor, and it
        /// matches the default that the JSON constructor assigns.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), OrderTrackingType.New)]
        public OrderTrackingType HistoryType { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), OrderTrackingSourceDestination.Unknown)]
        public OrderTrackingSourceDestination Source { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable SourceTable { get; private set; }

        [JsonProperty]
        public Int32 SourceId { get; private set; }

        [JsonProperty]
        public String SourceDescription { get; private set; }

        [JsonProperty]
        public String SourceMachine { get; private set; }

        [JsonProperty]
        public String SourceUsername { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), OrderTrackingSourceDestination.Unknown)]
        public OrderTrackingSourceDestination Destination { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable DestinationTable { get; private set; }

        [JsonProperty]
        public Int32 DestinationId { get; private set; }

        [JsonProperty]
        public String DestinationDescription { get; private set; }

        [JsonProperty]
        public String DestinationInvoiceNumber { get; private set; }

        [JsonProperty]
        public Byte DestinationSubNumber { get; private set; }

        [JsonProperty]
        public Boolean IsPrimary { get; private set; }

        [JsonProperty]
        public Boolean IsRelated { get; private set; }

        #endregion

        #region Object overrides

        public override String ToString()
        {
            return SourceDescription;
        }

        /// <summary>
        /// Identity rests on TrackId alone, so two entries loaded separately with the same TrackId
        /// compare equal even if other fields differ; GetHashCode uses the same key to keep
        /// hash-based collections consistent.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return (obj != null && obj is OrderTrackingHistory && ((OrderTrackingHistory)obj).TrackId == TrackId);
        }

        public override Int32 GetHashCode()
        {
            return TrackId.GetHashCode();
        }

        #endregion

        #region Static validation methods

        /// <summary>
        /// True when at least one row in the chosen table has both Inv_Num and OrigQuoteNum equal
        /// to the number, for example Inv_Num 'Q100' with OrigQuoteNum 'Q100'. Blank or null
        /// numbers skip the query, and any database error turns into false.
        /// </summary>
        private static Boolean IsPrimaryQuoteOrder(String invoiceNumber, Boolean isQuote = false)
        {
            var result = false;

            try
            {
                if (!String.IsNullOrWhiteSpace(invoiceNumber))
                {
                    using (var dbCommand = DbLogon.SqlCommand)
                    {
                        // Only the table name is spliced into the text, and only from two fixed
                        // literals; the number itself travels as a parameter.
                        dbCommand.CommandText = $"SELECT COUNT(*) FROM [dbo].[{(isQuote ? "Estimate" : "Header")}] WHERE [OrigQuoteNum]=@InvNum AND [Inv_Num]=@InvNum";
                        dbCommand.Parameters.AddWithValue("@InvNum", invoiceNumber);
                        result = dbCommand.ExecuteScalar<Int32>() > 0;
                    }
                }
            }
            catch (Exception) { result = false; }

            return result;
        }

        /// <summary>
        /// Counterpart of IsPrimaryQuoteOrder: true when a row with this Inv_Num has a different
        /// OrigQuoteNum, as with Inv_Num 'Q100' and OrigQuoteNum 'Q090'. Under SQL comparison rules
        /// a NULL OrigQuoteNum satisfies neither test, and a number held by several rows can make
        /// both methods true.
        /// </summary>
        private static Boolean IsRelatedQuoteOrder(String invoiceNumber, Boolean isQuote = false)
        {
            var result = false;

            try
            {
                if (!String.IsNullOrWhiteSpace(invoiceNumber))
                {
                    using (var dbCommand = DbLogon.SqlCommand)
                    {
                        dbCommand.CommandText = $"SELECT COUNT(*) FROM [dbo].[{(isQuote ? "Estimate" : "Header")}] WHERE [OrigQuoteNum]!=@InvNum AND [Inv_Num]=@InvNum";
                        dbCommand.Parameters.AddWithValue("@InvNum", invoiceNumber);
                        result = dbCommand.ExecuteScalar<Int32>() > 0;
                    }
                }
            }
            catch (Exception) { result = false; }

            return result;
        }
        #endregion

        #region Public static methods

        /// <summary>
        /// Writes the shared SELECT with no WHERE clause; callers append their filter and ORDERBY,
        /// and the reader constructor depends on this column order.
        /// </summary>
        private static void BuildQuery(SqlCommand command, OrderTypeFlag orderType)
        {
            // The destination's number is looked up by the DestinationTable code: 9 reads Inv_Num
            // from Header, 10 reads it from Estimate and 11 reads EstNum from JeHdrWin, each
            // matching SeqNum to DestinationID; other codes have no branch and yield NULL. SubNum
            // is 0 for codes 9 and 10 and comes from JeHdrWin for 11.
            command.CommandText =
                "SELECT O.[TrackID],O.[DateCreated],O.[TimeCreated],O.[Type],O.[Source],O.[SourceTable],O.[SourceID],O.[SourceDescription],O.[SourceMachineName],O.[SourceUserName],O.[Destination],O.[DestinationTable],O.[DestinationID],O.[DestinationDescription]," +
                "CASE O.[DestinationTable] WHEN 9 THEN (SELECT COALESCE(A.[Inv_Num],'') FROM [dbo].[Header] A WITH(NOLOCK) WHERE A.[SeqNum]=O.[DestinationID]) WHEN 10 THEN (SELECT COALESCE(B.[Inv_Num],'') FROM [dbo].[Estimate] B WITH(NOLOCK) WHERE B.[SeqNum]=O.[DestinationID]) WHEN 11 THEN (SELECT COALESCE(C.[EstNum],'') FROM [dbo].[JeHdrWin] C WITH(NOLOCK) WHERE C.[SeqNum]=O.[DestinationID]) END AS [Inv_Num], " +
                "CASE O.[DestinationTable] WHEN 9 THEN CAST(0 AS TINYINT) WHEN 10 THEN CAST(0 AS TINYINT) WHEN 11 THEN (SELECT COALESCE(C.[SubNum], CAST(0 AS TINYINT)) FROM [dbo].[JeHdrWin] C WITH(NOLOCK) WHERE C.[SeqNum]=O.[DestinationID]) END AS [SubNum] " +
                "FROM [dbo].[OrderTracking] O WITH(NOLOCK) ";
        }

        /// <summary>
        /// Finds every move into or out of one record. orderType picks the table code (Bid gives
        /// EstimateHeader, Quote gives Quote, anything else gives Header), and the same code and
        /// seqNum are matched on both the source and the destination side. For a Quote with seqNum
        /// 42, a row from quote 42 to an order and a row from an UpHeader record into quote 42 are
        /// both returned, oldest first.
        /// </summary>
        public static List<OrderTrackingHistory> GetOrderQuoteBidHistory(OrderTypeFlag orderType, Int32 seqNum)
        {
            var result = new List<OrderTrackingHistory>();

            try
            {

                using (var dbCommand = DbLogon.SqlCommand)
                {
                    SourceDestinationTable table;

                    if (orderType == OrderTypeFlag.Bid)
                    {
                        table = SourceDestinationTable.EstimateHeader;
                    }
                    else if (orderType == OrderTypeFlag.Quote)
                    {
                        table = SourceDestinationTable.Quote;
                    }
                    else
                    {
                        table = SourceDestinationTable.Header;
                    }

                    BuildQuery(dbCommand, orderType);

                    dbCommand.CommandText += $" WHERE (O.[SourceTable]=@SourceTable AND O.[SourceID]=@SourceId) OR (O.[DestinationTable]=@DestinationTable AND O.[DestinationId]=@DestinationId) {ORDERBY}";
                    dbCommand.Parameters.AddWithValue("@SourceTable", (Int32)table);
                    dbCommand.Parameters.AddWithValue("@SourceId", seqNum);
                    dbCommand.Parameters.AddWithValue("@DestinationTable", (Int32)table);
                    dbCommand.Parameters.AddWithValue("@DestinationId", seqNum);

                    using (var rs = dbCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new OrderTrackingHistory(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Rows read before the failure are discarded, so callers get either the full
                // history or an empty list.
                LOG.Error(ex);
                result = new List<OrderTrackingHistory>();
            }

            return result;
        }

        #region Order tracking history lookups

        private static readonly Logger LOG    = LogManager.GetLogger(typeof(OrderTrackingHistory).FullName);

        /// <summary>
        /// Appended after each WHERE clause so results come back oldest first, with ties on date
        /// broken by time.
        /// </summary>
        private static String ORDERBY = "ORDER BY O.[DateCreated] ASC, O.[TimeCreated] ASC";

        /// <summary>
        /// Matches only the direction from the UpHeader record upId into the Quote table; entries
        /// pointing back into that record are not included.
        /// </summary>
        public static List<OrderTrackingHistory> GetRelatedQuotesForUp(Int32 upId)
        {
            var result = new List<OrderTrackingHistory>();

            try
            {

                using (var dbCommand = DbLogon.SqlCommand)
                {
                    BuildQuery(dbCommand, OrderTypeFlag.Quote);

                    dbCommand.CommandText += $" WHERE O.[SourceTable]=@SourceTable AND O.[SourceID]=@SourceId AND O.[DestinationTable]=@DestinationTable {ORDERBY}";
                    dbCommand.Parameters.AddWithValue("@SourceTable", (Int32)SourceDestinationTable.UpHeader);
                    dbCommand.Parameters.AddWithValue("@SourceId", upId);
                    dbCommand.Parameters.AddWithValue("@DestinationTable", (Int32)SourceDestinationTable.Quote);

                    using (var rs = dbCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new OrderTrackingHistory(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<OrderTrackingHistory>();
            }

            return result;
        }

        /// <summary>
        /// Same filter as GetRelatedQuotesForUp, but with Header as the destination table.
        /// </summary>
        public static List<OrderTrackingHistory> GetRelatedOrdersForUp(Int32 upId)
        {
            var result = new List<OrderTrackingHistory>();

            try
            {

                using (var dbCommand = DbLogon.SqlCommand)
                {
                    BuildQuery(dbCommand, OrderTypeFlag.Order);

                    dbCommand.CommandText += $" WHERE O.[SourceTable]=@SourceTable AND O.[SourceID]=@SourceId AND O.[DestinationTable]=@DestinationTable {ORDERBY}";
                    dbCommand.Parameters.AddWithValue("@SourceTable", (Int32)SourceDestinationTable.UpHeader);
                    dbCommand.Parameters.AddWithValue("@SourceId", upId);
                    dbCommand.Parameters.AddWithValue("@DestinationTable", (Int32)SourceDestinationTable.Header);

                    using (var rs = dbCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new OrderTrackingHistory(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<OrderTrackingHistory>();
            }

            return result;
        }

        /// <summary>
        /// Finds entries whose source is the Quote-table record estimateSeqnum and whose
        /// destination is in Header; an estimate linked to two orders yields two entries.
        /// </summary>
        public static List<OrderTrackingHistory> GetExportedOrders(Int32 estimateSeqnum)
        {
            var result = new List<OrderTrackingHistory>();

            try
            {

                using (var dbCommand = DbLogon.SqlCommand)
                {
                    BuildQuery(dbCommand, OrderTypeFlag.Order);

                    dbCommand.CommandText += $"WHERE O.[SourceTable]=@SourceTable AND O.[SourceID]=@SourceId AND O.[DestinationTable]=@DestinationTable {ORDERBY}";
                    dbCommand.Parameters.AddWithValue("@SourceTable", (Int32)SourceDestinationTable.Quote);
                    dbCommand.Parameters.AddWithValue("@SourceId", estimateSeqnum);
                    dbCommand.Parameters.AddWithValue("@DestinationTable", (Int32)SourceDestinationTable.Header);

                    using (var rs = dbCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new OrderTrackingHistory(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<OrderTrackingHistory>();
            }

            return result;
        }

        #endregion

        #endregion
    }
}
