/*
 * Represents one line of a statement of income, serialized to JSON and written as a CSV record. It
 * holds current, last-year and year-to-date amounts with their percent of sales, a variance, and
 * grouping data. The integer account code and store are marked JsonIgnore and stay out of the
 * JSON. The copy constructor duplicates every property, while WriteRecord emits only part of them
 * in a fixed column order.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.Reports;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Reports
{
    [JsonObject]
    public class StatementofIncomeDataRow : ICSVWriter
    {
        [JsonProperty]
        public string DisplayStore { get; set; }
        [JsonProperty]
        public int Sort { get; set; }
        /// <summary>
        /// The converter is given Unknown, which is also the default that the constructor sets.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), AccountCodeType.Unknown)]
        public AccountCodeType AccountType { get; set; }
        [JsonProperty]
        public string AccountCode { get; set; }
        [JsonProperty]
        public string AccountName { get; set; }
        [JsonProperty]
        public double AmountCurrent { get; set; }
        [JsonProperty]
        public double PercentofSalesCurrent { get; set; }

        [JsonProperty]
        public double AmountLastYear { get; set; }
        [JsonProperty]
        public double PercentofSalesLastYear { get; set; }
        [JsonProperty]
        public double AmountYTD { get; set; }
        [JsonProperty]
        public double PercentofSalesYTD { get; set; }

        [JsonProperty]
        public double VarianceAmount { get; set; }
        [JsonProperty]
        public double VariancePercent { get; set; }

        [JsonProperty]
        public int Group { get; set; }
        [JsonProperty]
        public string GroupHeading { get; set; }
        [JsonProperty]
        public bool GroupSummaryOnly { get; set; }
        [JsonProperty]
        public bool IsPreGL { get; set; } 

        /// <summary>
        /// ActCodeInt and StoreInt are not serialized, so a row read back from JSON has them at 0
        /// from the constructor.
        /// </summary>
        [JsonIgnore]
        public int ActCodeInt { get; set; }
        [JsonIgnore]
        public int StoreInt { get; set; }

        public StatementofIncomeDataRow()
        {
            DisplayStore = "";
            Sort = 0;
            AccountType = AccountCodeType.Unknown;
            AccountCode = "";
            AccountName = "";
            AmountCurrent = 0;
            PercentofSalesCurrent = 0;

            AmountLastYear = 0;
            PercentofSalesLastYear = 0;
            AmountYTD = 0;
            PercentofSalesYTD = 0;
            VarianceAmount = 0;
            VariancePercent = 0;

            Group = 0;
            GroupHeading = "";
            GroupSummaryOnly = false;
            ActCodeInt = 0;
            StoreInt = 0;

            IsPreGL = false;
        }

        /// <summary>
        /// Sets the same defaults as the parameterless constructor except for IsPreGL.
        /// </summary>
        public StatementofIncomeDataRow(bool isPreGL) : this()
        {
            IsPreGL = isPreGL;
        }

        /// <summary>
        /// Chains to the defaults and then overwrites every property, including the JsonIgnore
        /// ones. A null inCopy throws a NullReferenceException at the first read.
        /// </summary>
        public StatementofIncomeDataRow(StatementofIncomeDataRow inCopy):this()
        {
            DisplayStore = inCopy.DisplayStore;
            Sort = inCopy.Sort;
            AccountType = inCopy.AccountType;
            AccountCode = inCopy.AccountCode;
            AccountName = inCopy.AccountName;
            AmountCurrent = inCopy.AmountCurrent;
            PercentofSalesCurrent = inCopy.PercentofSalesCurrent;

            AmountLastYear = inCopy.AmountLastYear;
            PercentofSalesLastYear = inCopy.PercentofSalesLastYear;
            AmountYTD = inCopy.AmountYTD;
            PercentofSalesYTD = inCopy.PercentofSalesYTD;
            VarianceAmount = inCopy.VarianceAmount;
            VariancePercent = inCopy.VariancePercent;

            Group = inCopy.Group;
            GroupHeading = inCopy.GroupHeading;
            GroupSummaryOnly = inCopy.GroupSummaryOnly;
            ActCodeInt = inCopy.ActCodeInt;
            StoreInt = inCopy.StoreInt;

            IsPreGL = inCopy.IsPreGL;
        }

        /// <summary>
        /// Columns are appended in call order and WriteRec closes the line, so the order here sets
        /// the file layout. Variance, group data, IsPreGL and the integer keys are not written.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter row)
        {
            // The store code is derived from the DisplayStore string, not from StoreInt.
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(DisplayStore));
            CSVOutput.AddColumn("Control", Sort);
            // Heading holds the enum member name of AccountType.
            CSVOutput.AddColumn("Heading", AccountType.ToString());
            CSVOutput.AddColumn("Act_Code", AccountCode);
            CSVOutput.AddColumn("Act_Name", AccountName);
            CSVOutput.AddColumn("CurrentPeriod", AmountCurrent);
            CSVOutput.AddColumn("POfSales", PercentofSalesCurrent);

            CSVOutput.AddColumn("LYPeriod", AmountLastYear);
            CSVOutput.AddColumn("LYPOfSales", PercentofSalesLastYear);
            // PYTD carries the year-to-date percent of sales and comes before the YTD amount.
            CSVOutput.AddColumn("PYTD", PercentofSalesYTD);
            CSVOutput.AddColumn("YTD", AmountYTD);

            CSVOutput.WriteRec();
        }
    }
}
