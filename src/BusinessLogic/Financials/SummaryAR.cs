/*
 * Builds an accounts-receivable aging summary from open Header balances. GetSummaryAR computes
 * dates 30, 60 and 90 days before the given day and runs BASE_QUERY once. It turns the single row
 * into four rounded buckets plus their Total; errors are logged and give null.
 */
using System;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Financials
{
    public class SummaryAR
    {
        /// <summary>
        /// Aging query
        /// </summary>
        private static string BASE_QUERY = "SELECT "+
            "SUM(Case When [AgeFrom] >= @Day30 Then [Balance] Else 0 End) as [Current], "+
            "SUM(Case When [AgeFrom] < @Day30 AND [AgeFrom] >= @Day60 Then [Balance] Else 0 End) as Days31_60, "+
            "SUM(Case When [AgeFrom] < @Day60 AND [AgeFrom] >= @Day90 Then [Balance] Else 0 End) as Days61_90, "+
            "SUM(Case When [AgeFrom] < @Day90 Then [Balance] Else 0 End) as Days91Plus " +
            "FROM dbo.[Header] " +
            "WHERE [AgeFrom] != '' AND [Balance] <> 0 AND [Inv_Type] IN ('','O')";

        [JsonProperty]
        public double Days0_30 { get; set; }
        [JsonProperty]
        public double Days31_60 { get; set; }
        [JsonProperty]
        public double Days61_90 { get; set; }
        [JsonProperty]
        public double Days91Plus { get; set; }
        [JsonProperty]
        public double Total { get; set; }

        public SummaryAR()
        {
            Days0_30 = 0;
            Days31_60 = 0;
            Days61_90 = 0;
            Days91Plus = 0;
            Total = 0;
        }

        /// <summary>
        /// The column aliased Current in BASE_QUERY fills Days0_30, and Total adds the four rounded
        /// buckets without rounding again.
        /// </summary>
        public SummaryAR(SqlDataReader rs)
        {
            // Columns are read by position and must follow the SELECT order: Current, Days31_60,
            // Days61_90, Days91Plus. With no open receivable the sums are NULL, which reads as 0.
            Days0_30 = MathHelper.Round(rs.GetDouble(0, 0), 2);
            Days31_60 = MathHelper.Round(rs.GetDouble(1, 0), 2);
            Days61_90 = MathHelper.Round(rs.GetDouble(2, 0), 2);
            Days91Plus = MathHelper.Round(rs.GetDouble(3, 0), 2);
            Total = Days0_30 + Days31_60 + Days61_90 + Days91Plus;
        }

        /// <summary>
        /// Retrieve teh AR summary
        /// </summary>
        /// <returns></returns>
        public static SummaryAR GetSummaryAR(Date inDate = null)
        {
            SummaryAR rval = null;

            // A null date means Date.Now.
            if (inDate == null)
            {
                inDate = Date.Now;
            }
            // Boundaries count back 30, 60 and 90 days from the given day; an AgeFrom on or after
            // day30 is current.
            Date day30 = new Date(inDate.AddDays(-30).ToString());
            Date day60 = new Date(inDate.AddDays(-60).ToString());
            Date day90 = new Date(inDate.AddDays(-90).ToString());

            try
            {
                using (SqlCommand rq = DbLogon.SqlCommand)
                {
                    rq.CommandText = BASE_QUERY;

                    SqlHelper.AddWithValue(rq, "@Day30", day30);
                    SqlHelper.AddWithValue(rq, "@Day60", day60);
                    SqlHelper.AddWithValue(rq, "@Day90", day90);

                    using (SqlDataReader rs = rq.ExecuteReader())
                    {
                        // Without GROUP BY the aggregate returns one row, so null comes back only
                        // after a caught, logged exception.
                        if (rs.Read())
                        {
                            rval = new SummaryAR(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
           
            return rval;
        }

        #region Privates

        // private/local logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SummaryAR).FullName);

        #endregion
    }
}
