/*
 * Carries one row of the job cash flow report to the JSON layer. The public constructor copies
 * each field of a JobCashFlowReportDataRow one-to-one, with no conversion, into properties that
 * Newtonsoft.Json writes. The private constructor supplies the defaults. It is used both when
 * deserializing and, through constructor chaining, when the source row is null.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Find;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class JobCashFlowDataRowJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this when reading a row. Every number starts at 0 and every string
        /// at empty, so a field absent from the incoming JSON is never left null.
        /// </summary>
        [JsonConstructor]
        private JobCashFlowDataRowJsonModel()
        {
            this.Store = 0;
            this.Salesman1 = "";
            this.CustName = "";
            this.JobName = "";
            this.JobAddress1 = "";
            this.OrderNumber = "";
            this.BudgetSale = 0;
            this.BudgetCost = 0;
            this.Billed = 0;
            this.BalanceToBill = 0;
            this.MaterialCostToDate = 0;
            this.LaborCostToDate = 0;
            this.ProjectedCost = 0;
            this.TotalPayment = 0;
            this.CashFlow = 0;
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
        }

        /// <summary>
        /// Runs the private constructor first, so a null jcfds gives a row of zeros and empty
        /// strings instead of throwing.
        /// </summary>
        public JobCashFlowDataRowJsonModel(JobCashFlowReportDataRow jcfds) : this()
        {
            if (jcfds != null)
            {
                // Values are copied as stored. None of the money fields get a unit or display
                // adjustment here, unlike the costs and prices of the product search row.
                this.Store = jcfds.Store;
                this.Salesman1 = jcfds.Salesman1;
                this.CustName = jcfds.CustName;
                this.JobName = jcfds.JobName;
                this.JobAddress1 = jcfds.JobAddress1;
                this.OrderNumber = jcfds.OrderNumber;
                this.BudgetSale = jcfds.BudgetSale;
                this.BudgetCost = jcfds.BudgetCost;   
                this.Billed = jcfds.Billed;
                this.BalanceToBill = jcfds.BalanceToBill;
                this.MaterialCostToDate = jcfds.MaterialCostToDate;
                this.LaborCostToDate = jcfds.LaborCostToDate;
                this.ProjectedCost = jcfds.ProjectedCost;
                this.TotalPayment = jcfds.TotalPayment;
                this.CashFlow = jcfds.CashFlow;
                this.StoreCaptionLong = jcfds.StoreCaptionLong;
                this.StoreCaptionShort = jcfds.StoreCaptionShort;
            }
        }


        #region public members
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string Salesman1 { get; set; }
        [JsonProperty]
        public string CustName { get; set; }
        [JsonProperty]
        public string JobName { get; set; }
        [JsonProperty]
        public string JobAddress1 { get; set; }
        [JsonProperty]
        public string OrderNumber { get; set; }
        [JsonProperty]
        public double BudgetSale { get; set; }
        [JsonProperty]
        public double BudgetCost { get; set; }
        [JsonProperty]
        public double Billed { get; set; }
        [JsonProperty]
        public double BalanceToBill { get; set; }
        [JsonProperty]
        public double MaterialCostToDate { get; set; }
        [JsonProperty]
        public double LaborCostToDate { get; set; }
        [JsonProperty]
        public double ProjectedCost { get; set; }
        [JsonProperty]
        public double TotalPayment { get; set; }
        [JsonProperty]
        public double CashFlow { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }
        #endregion
    }
}
