/*
 * Carries one row of the paid-by-account-code payables grid to and from JSON. The row constructor
 * copies a PayablesPaidByAccountCodeDataRow into the properties, Json.NET serializes them, and
 * after deserialization GetModel copies them into a new row. Strings, the three dates and the
 * gross amount map one to one; no field is derived or validated on the way.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class PayablesPaidByAccountCodeDataRowJsonModel
    {
        /// <summary>
        /// Json.NET calls this when reading, so a missing property keeps its default here: empty
        /// strings, null dates and a zero GrossAmount.
        /// </summary>
        [JsonConstructor]
        public PayablesPaidByAccountCodeDataRowJsonModel()
        {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            TransactionDate = null;
            DatePaid = null;
            CheckNumber = "";
            CheckingAccount = "";
            GrossAmount = 0;
            Store = "";
            AccountCode = "";
            SubAccountCode = "";
        }
        public PayablesPaidByAccountCodeDataRowJsonModel(PayablesPaidByAccountCodeDataRow p)
        {
            // On a null row nothing is copied, and because the parameterless constructor is not
            // chained, strings stay null instead of empty and GrossAmount is zero.
            if (p == null) return;
            Supplier = p.Supplier;
            InvoiceNumber = p.InvoiceNumber;
            InvoiceDate = p.InvoiceDate;
            TransactionDate = p.TransactionDate;
            DatePaid = p.DatePaid;
            CheckNumber = p.CheckNumber;
            CheckingAccount = p.CheckingAccount;
            GrossAmount = p.GrossAmount;
            Store = p.Store;
            AccountCode = p.AccountCode;
            SubAccountCode = p.SubAccountCode;
        }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Each Date is written and read by ZenlavoDateConverter and defaults to null.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DatePaid { get; set; }
        [JsonProperty]
        public string CheckNumber { get; set; }
        [JsonProperty]
        public string CheckingAccount { get; set; }
        [JsonProperty]
        public double GrossAmount { get; set; }
        [JsonProperty]
        public string Store { get; set; }
        /// <summary>
        /// AccountCode and SubAccountCode are both strings in this row, unlike the
        /// check-number/online row where the sub-account is an int.
        /// </summary>
        [JsonProperty]
        public string AccountCode { get; set; }
        [JsonProperty]
        public string SubAccountCode { get; set; }
        /// <summary>
        /// Builds a new row from the current property values with no conversion, so a row taken
        /// through the copy constructor and back here carries the same eleven values.
        /// </summary>
        public PayablesPaidByAccountCodeDataRow GetModel()
        {
            return new PayablesPaidByAccountCodeDataRow
            {
                Supplier = Supplier,
                InvoiceNumber = InvoiceNumber,
                InvoiceDate = InvoiceDate,
                TransactionDate = TransactionDate,
                DatePaid = DatePaid,
                CheckNumber = CheckNumber,
                CheckingAccount = CheckingAccount,
                GrossAmount = GrossAmount,
                Store = Store,
                AccountCode = AccountCode,
                SubAccountCode = SubAccountCode,
            };
        }
    }
}
