/*
 * Holds the sales totals report filters and appends them to a query whose WHERE already has a
 * condition, since every clause BuildSql adds begins with AND. The order status decides both the
 * allowed Inv_Type codes and which date column the range applies to. SalesTotalsReportGenerator
 * calls BuildSql once per period, passing a copy with shifted dates for the comparison run, and
 * appends its GROUP BY afterward.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.SalesTotalsReport
{
    /// <summary>
    /// Filter settings for the sales totals report. An open date range is marked by the Min and Max
    /// Zenlavo dates rather than by null.
    /// </summary>
    public class SalesTotalsReportParameters
    {
        /// <summary>
        /// The lists start empty rather than null; BuildSql reads Salespersons.Count directly, so
        /// that list must not be null.
        /// </summary>
        public SalesTotalsReportParameters()
        {
            this.OrderStatus = SaleStatus.Written;
            this.BeginDate = Date.MinZenlavoDate;
            this.EndDate = Date.MaxZenlavoDate;
            this.Stores = new List<int>();
            this.Salespersons = new List<string>();
            this.CustTypes = new List<int>();
            this.Compare = Compare.None;
            this.IncludeClaims = false;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SaleStatus.Written)]
        public SaleStatus OrderStatus { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }
        [JsonProperty]
        public List<int> Stores { get; set; }
        [JsonProperty]
        public List<string> Salespersons { get; set; }
        [JsonProperty]
        public List<int> CustTypes { get; set; }
        [JsonProperty]
        public Compare Compare { get; set; }
        [JsonProperty]
        public bool IncludeClaims { get; set; }

        public void BuildSql(SqlCommand command)
        {
            // Written and Both also allow 'A' and 'C', while Delivered allows only ' ' and 'O';
            // IncludeClaims adds 'L' to either list.
            if ((OrderStatus == SaleStatus.Written) || (OrderStatus == SaleStatus.Both))
            {
                if (IncludeClaims)
                    command.CommandText += $" AND A.[Inv_Type] IN (' ','A','C','L','O') ";
                else
                    command.CommandText += $" AND A.[Inv_Type] IN (' ','A','C','O') ";
            }
            else
            {
                if (IncludeClaims)
                    command.CommandText += $" AND A.[Inv_Type] IN (' ','L','O') ";
                else
                    command.CommandText += $" AND A.[Inv_Type] IN (' ','O') ";
            }

            // Written filters on Inv_Date, Delivered on Del_Date, and Both keeps a row when either
            // date is in range; BETWEEN includes both ends.
            if (OrderStatus == SaleStatus.Written)
            {
                // The range is applied when either bound differs from its sentinel. For example, a
                // set BeginDate with EndDate left at MaxZenlavoDate still adds BETWEEN, with that
                // maximum as the end.
                if ((BeginDate != Date.MinZenlavoDate) || (EndDate != Date.MaxZenlavoDate))
                {
                    command.CommandText += $" AND A.[Inv_Date] BETWEEN @BegDate AND @EndDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                }
            }
            else if (OrderStatus == SaleStatus.Delivered)
            {
                if ((BeginDate != Date.MinZenlavoDate) || (EndDate != Date.MaxZenlavoDate))
                {
                    command.CommandText += $" AND A.[Del_Date] BETWEEN @BegDate AND @EndDate";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                }
            }
            else // Both
            {
                if ((BeginDate != Date.MinZenlavoDate) || (EndDate != Date.MaxZenlavoDate))
                {
                    // @BegDate and @EndDate each appear twice here but are added once, since one
                    // SQL parameter can be referenced several times.
                    command.CommandText += $" AND ((A.[Del_Date] BETWEEN @BegDate AND @EndDate) OR (A.[Inv_Date] BETWEEN @BegDate AND @EndDate))";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                }
            }

            SqlHelper.AddSqlInClause(command, "Store", "A.[Store]", Stores, prependAnd: true);

            // An empty list adds nothing here, so leaving the list empty keeps all salespeople.
            if (Salespersons.Count > 0)
            {
                // Either salesperson matches, as one condition.
                command.CommandText += $" AND (";
                SqlHelper.AddSqlInClause(command, "Salesman1", "A.[Salesman1]", Salespersons);
                command.CommandText += $" OR ";
                SqlHelper.AddSqlInClause(command, "Salesman2", "A.[Salesman2]", Salespersons);
                command.CommandText += $") ";
            }
            
            // Filters on Job_Type, the same column the generator groups by.
            SqlHelper.AddSqlInClause(command, "JobType", "A.[Job_Type]", CustTypes, prependAnd: true);
        }
    }
}
