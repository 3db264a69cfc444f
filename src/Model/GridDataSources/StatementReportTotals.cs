/*
 * Builds statement report totals from statement rows. It packages them with the customer name, and
 * the rows in their JSON model form, into a StatementReportData object. GetStatementReportTotals
 * sums per-row values into a new StatementReportTotals. The StatementReportData constructors
 * either take rows already converted or convert each StatementDataRow themselves.
 */
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.Model.GridDataSources
{
    public class StatementReportTotals
    {
        /// <summary>
        /// Json.NET uses this constructor when deserializing. It starts every total at zero, which
        /// is also the result for an empty row list.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public StatementReportTotals()
        {
            Period1Total =  0;
            Period2Total = 0;
            Period3Total = 0;
            Period4Total = 0;
            TotalAmountDue = 0;
            TotalFinanceCharge = 0;
            TotalDiscountAmount = 0;
        }

        [Newtonsoft.Json.JsonProperty]
        public double Period1Total { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period2Total { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period3Total { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period4Total { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalAmountDue { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalFinanceCharge { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalDiscountAmount { get; set; }

        /// <summary>
        /// Each row's value is rounded to two places before it is added. Rows of 0.004 and 0.004
        /// give a Period1Total of 0.00, not the 0.01 that rounding their 0.008 sum would give. A
        /// null list throws at the foreach.
        /// </summary>
        public static StatementReportTotals GetStatementReportTotals(List<StatementDataRow> inDR)
        {
            StatementReportTotals rv = new StatementReportTotals();
            foreach (StatementDataRow sdr in inDR)
            {
                rv.Period1Total += MathHelper.Round(sdr.Period1, 2);
                rv.Period2Total += MathHelper.Round(sdr.Period2, 2);
                rv.Period3Total += MathHelper.Round(sdr.Period3, 2);
                rv.Period4Total += MathHelper.Round(sdr.Period4, 2);
                // Rounds the row's four periods together, so TotalAmountDue can differ from the
                // sum of the four period totals. Four periods of 0.004 add 0.02 here but 0.00 to
                // each period total.
                rv.TotalAmountDue += MathHelper.Round(sdr.Period1 + sdr.Period2 + sdr.Period3 + sdr.Period4, 2);
                rv.TotalFinanceCharge += MathHelper.Round(sdr.FinanceCharges, 2);
                rv.TotalDiscountAmount += MathHelper.Round(sdr.DiscountAmount, 2);
            }
            return rv;
        }
    }

    public class StatementReportData
    {
        /// <summary>
        /// CustomerName is also left null.
        /// </summary>
        public StatementReportData()
        {
            StatementDataRows = null;
            StatementTotals = null;
        }

        public StatementReportData(string inCustName, List<JsonModel.GridDataSources.StatementDataRowJsonModel> inSDR, StatementReportTotals inSRT)
        {
            this.CustomerName = inCustName;
            this.StatementDataRows = inSDR;
            this.StatementTotals = inSRT;
           
        }

        /// <summary>
        /// Converts each row into its JSON model, keeping their order; a null inSDR throws.
        /// </summary>
        public StatementReportData(string inCustName, List<StatementDataRow> inSDR, StatementReportTotals inSRT)
        {
            this.CustomerName = inCustName;
            this.StatementDataRows = new List<JsonModel.GridDataSources.StatementDataRowJsonModel>();
            foreach (StatementDataRow sdr in inSDR)
            {
                this.StatementDataRows.Add(new JsonModel.GridDataSources.StatementDataRowJsonModel(sdr));
            }
            StatementTotals = inSRT;
        }
        public string CustomerName { get; set; }
        public List<JsonModel.GridDataSources.StatementDataRowJsonModel> StatementDataRows { get; set; }
        public StatementReportTotals StatementTotals { get; set; }

        

    }
}
