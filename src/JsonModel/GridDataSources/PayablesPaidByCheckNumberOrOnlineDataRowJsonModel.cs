/*
 * Carries one row of the paid-by-check-number-or-online payables grid to and from JSON. The row
 * constructor copies a PayablesPaidByCheckNumberOrOnlineDataRow into the properties, Json.NET
 * writes or reads them, and GetModel turns them back into a new row. Besides supplier and invoice
 * data, each row holds check details, an online group and remittance note, and gross, discount and
 * net amounts, all passed through unchanged.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class PayablesPaidByCheckNumberOrOnlineDataRowJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor when deserializing, so any property absent from the JSON
        /// keeps these values: empty strings, null dates, and zero for SubAccountCode, GrossAmount,
        /// DiscountTaken and NetAmount.
        /// </summary>
        [JsonConstructor]
        public PayablesPaidByCheckNumberOrOnlineDataRowJsonModel()
        {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            DatePaid = null;
            AccountCode = "";
            SubAccountCode = 0;
            GrossAmount = 0;
            CheckNumber = "";
            CheckAccountName = "";
            CheckAccount = "";
            OnlineGroup = "";
            RemittanceNote = "";
            DiscountTaken = 0;
            NetAmount = 0;
        }
        public PayablesPaidByCheckNumberOrOnlineDataRowJsonModel(PayablesPaidByCheckNumberOrOnlineDataRow p)
        {
            // A null row skips every copy, and since this constructor does not chain to the
            // parameterless one, strings are left null rather than empty while the numbers are
            // zero.
            if (p == null) return;
            Supplier = p.Supplier;
            InvoiceNumber = p.InvoiceNumber;
            InvoiceDate = p.InvoiceDate;
            DatePaid = p.DatePaid;
            AccountCode = p.AccountCode;
            SubAccountCode = p.SubAccountCode;
            GrossAmount = p.GrossAmount;
            CheckNumber = p.CheckNumber;
            CheckAccountName = p.CheckAccountName;
            CheckAccount = p.CheckAccount;
            OnlineGroup = p.OnlineGroup;
            RemittanceNote = p.RemittanceNote;
            DiscountTaken = p.DiscountTaken;
            NetAmount = p.NetAmount;
        }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Dates pass through ZenlavoDateConverter in both directions and default to null.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DatePaid { get; set; }
        [JsonProperty]
        public string AccountCode { get; set; }
        /// <summary>
        /// The sub-account code is an int in this row, so its default is 0, not the empty string
        /// AccountCode gets.
        /// </summary>
        [JsonProperty]
        public int SubAccountCode { get; set; }
        [JsonProperty]
        public double GrossAmount { get; set; }
        [JsonProperty]
        public string CheckNumber { get; set; }
        [JsonProperty]
        public string CheckAccountName { get; set; }
        [JsonProperty]
        public string CheckAccount { get; set; }
        [JsonProperty]
        public string OnlineGroup { get; set; }
        [JsonProperty]
        public string RemittanceNote { get; set; }
        /// <summary>
        /// DiscountTaken and NetAmount are stored as given; nothing here computes NetAmount from
        /// GrossAmount and DiscountTaken.
        /// </summary>
        [JsonProperty]
        public double DiscountTaken { get; set; }
        [JsonProperty]
        public double NetAmount { get; set; }
        /// <summary>
        /// Copies all fourteen properties into a new row as they stand, so values read from JSON
        /// reach the model without checks or rounding.
        /// </summary>
        public PayablesPaidByCheckNumberOrOnlineDataRow GetModel()
        {
            return new PayablesPaidByCheckNumberOrOnlineDataRow
            {
                Supplier = Supplier,
                InvoiceNumber = InvoiceNumber,
                InvoiceDate = InvoiceDate,
                DatePaid = DatePaid,
                AccountCode = AccountCode,
                SubAccountCode = SubAccountCode,
                GrossAmount = GrossAmount,
                CheckNumber = CheckNumber,
                CheckAccountName = CheckAccountName,
                CheckAccount = CheckAccount,
                OnlineGroup = OnlineGroup,
                RemittanceNote = RemittanceNote,
                DiscountTaken = DiscountTaken,
                NetAmount = NetAmount,
            };
        }
    }
}
