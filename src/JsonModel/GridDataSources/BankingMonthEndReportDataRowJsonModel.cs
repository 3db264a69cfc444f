/*
 * Builds JSON rows for the banking month-end report from BankingMonthEndReportDataRow, adding a
 * display caption for each row's register account. Get converts a list of rows and passes the same
 * resolved account-code dictionary to every row for AccountCodeResolver. Amounts are copied
 * without rounding. The private setters carry JsonProperty, so Newtonsoft can fill them while
 * other code can only read them.
 */
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;

namespace Zenlavo.JsonModel.GridDataSources
{
    [Newtonsoft.Json.JsonObject]
    public class BankingMonthEndReportDataRowJsonModel
    {
        [Newtonsoft.Json.JsonProperty]
        public string Register { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CheckAccountCaption { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CheckNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public Date TransactionDate { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Payee { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Supplier { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double Withdrawal { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double Deposit { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double Balance { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), CheckTransType.Unknown)]
        public CheckTransType TransactionType { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), CheckReconcileStatus.Unknown)]
        public CheckReconcileStatus Status { get; private set; }

        /// <summary>
        /// Used by Newtonsoft and by the mapping constructor, which chains here, so a null row
        /// leaves empty text, zero amounts and Unknown enums.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private BankingMonthEndReportDataRowJsonModel()
        {
            this.Register = "";
            this.CheckAccountCaption = "";
            this.CheckNumber = "";
            this.TransactionDate = null;
            this.Payee = "";
            this.Supplier = "";
            this.Withdrawal = 0;
            this.Deposit = 0;
            this.Balance = 0;
            this.TransactionType = CheckTransType.Unknown;
            this.Status = CheckReconcileStatus.Unknown;
        }

        public BankingMonthEndReportDataRowJsonModel(BankingMonthEndReportDataRow row, Dictionary<string, string> resolvedAccountCodes)
            : this()
        {
            if (row != null)
            {
                this.Register = row.Register;
                // Derived from this.Register, so Register has to be assigned first. The resolver
                // gets the shared dictionary with nameOnly set to false.
                this.CheckAccountCaption = AccountCodeResolver.ResolveDisplayAccountCode(this.Register, resolvedAccountCodes, nameOnly: false);
                this.CheckNumber = row.CheckNumber;
                this.TransactionDate = row.TransactionDate;
                this.Payee = row.Payee;
                this.Supplier = row.Supplier;
                this.Withdrawal = row.Withdrawal;
                this.Deposit = row.Deposit;
                this.Balance = row.Balance;
                this.TransactionType = row.TransactionType;
                this.Status = row.Status;
            }
        }

        public static List<BankingMonthEndReportDataRowJsonModel> Get(List<BankingMonthEndReportDataRow> rows, Dictionary<string, string> resolvedAccountCodes)
        {
            List<BankingMonthEndReportDataRowJsonModel> retVal = new List<BankingMonthEndReportDataRowJsonModel>();
            // rows must not be null, because a foreach over null throws. The output keeps the
            // input order with one JSON row per input, and a null element becomes a defaulted row.
            foreach (var x in rows)
            {
                retVal.Add(new BankingMonthEndReportDataRowJsonModel(x, resolvedAccountCodes));
            }
            return retVal;
        }
    }
}
