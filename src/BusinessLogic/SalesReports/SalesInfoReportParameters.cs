/*
 * Holds the sales info report filters, marked for Newtonsoft JSON, and turns them into WHERE
 * conditions on the table alias A. BuildSql appends to the command text and adds parameters for
 * the dates and the customer name. The caller must therefore set the text up to a WHERE before
 * calling and run the command afterward.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports
{
    [JsonObject]
    public class SalesInfoReportParameters
    {
        /// <summary>
        /// Newtonsoft calls this constructor first and then sets only the properties present in the
        /// JSON. A missing list therefore stays empty rather than null, and a missing date stays
        /// null, meaning no bound.
        /// </summary>
        [JsonConstructor]
        public SalesInfoReportParameters()
        {
            SaleType = "B";
            BeginDate = null;
            EndDate = null;
            Stores = new List<int>();
            Salespeople = new List<string>();
            CustomerTypes = new List<int>();
            AdSources = new List<int>();
            ContractTypes = new List<int>();
            OrderTypes = new List<int>();
            ServiceTypes = new List<int>();
            Customer = "";
            IncludeClaims = false;
            IncludeVoided = false;
        }

        [JsonProperty]
        public string SaleType { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }
        [JsonProperty]
        public List<int> Stores { get; set; }
        [JsonProperty]
        public List<string> Salespeople { get; set; }
        [JsonProperty]
        public List<int> CustomerTypes { get; set; }
        [JsonProperty]
        public List<int> AdSources { get; set; }
        [JsonProperty]
        public List<int> ContractTypes { get; set; }
        [JsonProperty]
        public List<int> OrderTypes { get; set; }
        [JsonProperty]
        public List<int> ServiceTypes { get; set; }
        [JsonProperty]
        public string Customer { get; set; }
        [JsonProperty]
        public bool IncludeClaims { get; set; }
        [JsonProperty]
        public bool IncludeVoided { get; set; }

        public void BuildSql(SqlCommand command)
        {
            // This condition is always true, so each later condition can start with AND, and with
            // no filters set the WHERE still ends validly.
            command.CommandText += $" 1=1 ";

            // Both date bounds compare Del_Date inclusively; a null bound leaves the range open at
            // that end.
            if (BeginDate != (Date)null)
            {
                command.CommandText += $" AND A.[Del_Date]>=@BegDate ";
                SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
            }
            if (EndDate != (Date)null)
            {
                command.CommandText += $" AND A.[Del_Date]<=@EndDate ";
                SqlHelper.AddWithValue(command, "@EndDate", EndDate);
            }

            // Stores, customer types, ad sources, contract types, order types and service types
            // each become an IN clause through SqlHelper.AddSqlInClause.
            SqlHelper.AddSqlInClause(command, "@Store", "A.[Store]", Stores, prependAnd: true);

            // Either salesperson column may match, so both IN clauses sit inside one parenthesised
            // OR group; a null or empty list adds nothing.
            if (Salespeople?.Count > 0)
            {
                command.CommandText += $" AND (";
                SqlHelper.AddSqlInClause(command, "@SalespeopleOne", "A.[Salesman1]", Salespeople);
                command.CommandText += $" OR ";
                SqlHelper.AddSqlInClause(command, "@SalespeopleTwo", "A.[Salesman2]", Salespeople);
                command.CommandText += $") ";
            }

            SqlHelper.AddSqlInClause(command, "@CustomerType", "A.[JobType]", CustomerTypes, prependAnd: true);
            SqlHelper.AddSqlInClause(command, "@AdSources", "A.[AdSource]", AdSources, prependAnd: true);
            SqlHelper.AddSqlInClause(command, "@ContractType", "A.[ContractType]", ContractTypes, prependAnd: true);
            SqlHelper.AddSqlInClause(command, "@OrderType", "A.[OrderType]", OrderTypes, prependAnd: true);
            SqlHelper.AddSqlInClause(command, "@ServiceType", "A.[ServiceType]", ServiceTypes, prependAnd: true);

            // Customer is an exact match on Cust_Name; null, empty or whitespace-only text adds no
            // condition.
            if (!string.IsNullOrWhiteSpace(Customer))
            {
                command.CommandText += " AND A.[Cust_Name]=@CustName ";
                SqlHelper.AddWithValue(command, "@CustName", Customer);
            }
            // Unless IncludeClaims is set, rows with Inv_Type 'C' are left out.
            if (!IncludeClaims)
            {
                command.CommandText += " AND A.[Inv_Type] NOT IN ('C') ";
            }
            // Unless IncludeVoided is set, only rows with Voided equal to 0 are kept.
            if (!IncludeVoided)
            {
                command.CommandText += " AND A.[Voided]=0 ";
            }
        }
    }
}
