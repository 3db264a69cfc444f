/*
 * Carries a banking search filter between JSON and the BankingFind model: check date and number
 * ranges, supplier, payee, amount and reconcile-date ranges, switches for each kind of
 * transaction, and a statement ending date. The parameterless constructor is private and marked
 * [JsonConstructor], so Newtonsoft.Json can use it for deserialization while other code can only
 * build an instance from a BankingFind. The public constructor chains to it and then copies the
 * model's values. GetModel copies them back into a new BankingFind, renaming the Include flags to
 * the model's Transaction_ names on the way.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    public class BankingFindJsonModel
    {
        /// <summary>
        /// Read and written through ZenlavoEnumConverter with RegisterList passed as its argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BankingFindType.RegisterList)]
        public BankingFindType FindType { get; set; }

        [JsonProperty]
        public ValueRange<Date> CheckDate { get; set; }

        [JsonProperty]
        public ValueRange<string> CheckNumber { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public ValueRange<double?> Amount { get; set; }

        [JsonProperty]
        public ValueRange<Date> ReconcileDate { get; set; }

        [JsonProperty]
        public bool? IncludeUnknown { get; set; }

        /// <summary>
        /// Each Include flag is a bool?, so null (nothing given) stays distinct from an explicit
        /// false. The constructor starts them all at null.
        /// </summary>
        [JsonProperty]
        public bool? IncludeChecks { get; set; }

        [JsonProperty]
        public bool? IncludeDeposits { get; set; }

        [JsonProperty]
        public bool? IncludeBankCharges { get; set; }

        [JsonProperty]
        public bool? IncludeTransfers { get; set; }

        [JsonProperty]
        public bool? IncludeVoids { get; set; }

        [JsonProperty]
        public bool? IncludeOnlinePayment { get; set; }

        [JsonProperty]
        public Date StatementEndingDate { get; set; }

        /// <summary>
        /// FindType is not assigned here, so it keeps the enum's zero value until the JSON or a
        /// model sets it. Supplier and Payee start empty, while the ranges and dates start null.
        /// </summary>
        [JsonConstructor]
        private BankingFindJsonModel()
        {
            CheckDate = null;
            CheckNumber = null;
            Supplier = "";
            Payee = "";
            Amount = null;
            ReconcileDate = null;
            IncludeChecks = null;
            IncludeDeposits = null;
            IncludeBankCharges = null;
            IncludeTransfers = null;
            IncludeVoids = null;
            IncludeOnlinePayment = null;
            StatementEndingDate = null;
        }

        /// <summary>
        /// A null bankingFind leaves in place the defaults set by this().
        /// </summary>
        public BankingFindJsonModel(BankingFind bankingFind)
            : this()
        {
            if (bankingFind != null)
            {
                FindType = bankingFind.FindType;
                CheckDate = bankingFind.CheckDate;
                CheckNumber = bankingFind.CheckNumber;
                Supplier = bankingFind.Supplier;
                Payee = bankingFind.Payee;
                Amount = bankingFind.Amount;
                ReconcileDate = bankingFind.ReconcileDate;
                // The model names these flags Transaction_*. Note that IncludeVoids maps to the
                // singular Transaction_Void, here and in GetModel.
                IncludeChecks = bankingFind.Transaction_Checks;
                IncludeDeposits = bankingFind.Transaction_Deposits;
                IncludeBankCharges = bankingFind.Transaction_BankCharges;
                IncludeTransfers = bankingFind.Transaction_Transfers;
                IncludeVoids = bankingFind.Transaction_Void;
                IncludeOnlinePayment = bankingFind.Transaction_OnlinePayment;
                StatementEndingDate = bankingFind.StatementEndingDate;
            }
        }

        /// <summary>
        /// Builds a new BankingFind from the current values, mapping each Include flag back to its
        /// Transaction_ counterpart.
        /// </summary>
        public BankingFind GetModel()
        {
            return new BankingFind()
            {
                FindType = FindType,
                CheckDate = CheckDate,
                CheckNumber = CheckNumber,
                Supplier = Supplier,
                Payee = Payee,
                Amount = Amount,
                ReconcileDate = ReconcileDate,
                Transaction_Checks = IncludeChecks,
                Transaction_Deposits = IncludeDeposits,
                Transaction_BankCharges = IncludeBankCharges,
                Transaction_Transfers = IncludeTransfers,
                Transaction_Void = IncludeVoids,
                Transaction_OnlinePayment = IncludeOnlinePayment,
                StatementEndingDate = StatementEndingDate
            };
        }
    }
}
