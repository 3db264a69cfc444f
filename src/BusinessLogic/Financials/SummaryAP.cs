/*
 * Builds an accounts-payable aging summary from unpaid ActsPay rows. GetSummaryAP derives five
 * boundary dates from the given day and runs BASE_QUERY once with them. It turns the single result
 * row into a SummaryAP whose six buckets are rounded to two decimals and added into Total.
 * Failures are logged and give null.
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
    public class SummaryAP
    {
        /// <summary>
        /// Aging query
        /// </summary>
        private static string BASE_QUERY = "SELECT " +
            "SUM(Case When Due_Date < @Today Then [Discountable] + [Non_Disc] Else 0 End) as PastDue, " +
            "SUM(Case When Due_Date = @Today OR (Due_Date > @Today AND Due_Date <= @Day7) Then [Discountable] + [Non_Disc] Else 0 End) as Days0_7, " +
            "SUM(Case When Due_Date > @Day7 AND Due_Date <= @Day14 Then [Discountable] + [Non_Disc] Else 0 End) as Days8_14, " +
            "SUM(Case When Due_Date > @Day14 AND Due_Date <= @Day21 Then [Discountable] + [Non_Disc] Else 0 End) as Days15_21, " +
            "SUM(Case When Due_Date > @Day21 AND Due_Date <= @Day28 Then [Discountable] + [Non_Disc] Else 0 End) as Days22_28, " +
            "SUM(Case When Due_Date > @Day28 Then [Discountable] + [Non_Disc] Else 0 End) as Days29Plus " +
            "FROM dbo.[ActsPay] " +
            "WHERE Date_Paid = ''";

        /// <summary>
        /// Properties are serialized to JSON under their own names; Total is the sum of the six
        /// buckets.
        /// </summary>
        [JsonProperty]
        public double PastDue { get; set; }
        [JsonProperty]
        public double Days0_7 { get; set; }
        [JsonProperty]
        public double Days8_14 { get; set; }
        [JsonProperty]
        public double Days15_21 { get; set; }
        [JsonProperty]
        public double Days22_28 { get; set; }
        [JsonProperty]
        public double Days29Plus { get; set; }
        [JsonProperty]
        public double Total { get; set; }

        public SummaryAP()
        {
            PastDue = 0;
            Days0_7 = 0;
            Days8_14 = 0;
            Days15_21 = 0;
            Days22_28 = 0;
            Days29Plus = 0;
            Total = 0;
        }

        public SummaryAP(SqlDataReader rs)
        {
            // Columns are read by position, so their order must match the SELECT order in
            // BASE_QUERY: PastDue, Days0_7, Days8_14, Days15_21, Days22_28, Days29Plus. With no
            // open payable the sums are NULL, which reads as 0.
            PastDue = MathHelper.Round(rs.GetDouble(0, 0), 2);
            Days0_7 = MathHelper.Round(rs.GetDouble(1, 0), 2);
            Days8_14 = MathHelper.Round(rs.GetDouble(2, 0), 2);
            Days15_21 = MathHelper.Round(rs.GetDouble(3, 0), 2);
            Days22_28 = MathHelper.Round(rs.GetDouble(4, 0), 2);
            Days29Plus = MathHelper.Round(rs.GetDouble(5, 0), 2);

            // Total adds the already rounded buckets and is not rounded again.
            Total = PastDue + Days0_7 + Days8_14 + Days15_21 + Days22_28 + Days29Plus;
        }

        /// <summary>
        /// Retrieve teh AP summary
        /// </summary>
        /// <returns></returns>
        public static SummaryAP GetSummaryAP(Date inDate = null)
        {
            SummaryAP rval = null;

            // A null date means the current date.
            if (inDate == null)
            {
                inDate = Date.Now;
            }
            // Boundaries are the given day plus 0, 7, 14, 21 and 28 days, each a new Date built
            // from the string form.
            Date today = new Date(inDate.ToString());
            Date day7 = new Date(inDate.AddDays(7).ToString());
            Date day14 = new Date(inDate.AddDays(14).ToString());
            Date day21 = new Date(inDate.AddDays(21).ToString());
            Date day28 = new Date(inDate.AddDays(28).ToString());

            try
            {
                using (SqlCommand rq = DbLogon.SqlCommand)
                {
                    rq.CommandText = BASE_QUERY;

                    SqlHelper.AddWithValue(rq, "@Today", today);
                    SqlHelper.AddWithValue(rq, "@Day7", day7);
                    SqlHelper.AddWithValue(rq, "@Day14", day14);
                    SqlHelper.AddWithValue(rq, "@Day21", day21);
                    SqlHelper.AddWithValue(rq, "@Day28", day28);

                    using (SqlDataReader rs = rq.ExecuteReader())
                    {
                        // An aggregate query without GROUP BY returns one row, so rval stays null
                        // only when an exception is caught and logged.
                        if (rs.Read())
                        {
                            rval = new SummaryAP(rs);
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
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SummaryAP).FullName);

        #endregion
    }
}
