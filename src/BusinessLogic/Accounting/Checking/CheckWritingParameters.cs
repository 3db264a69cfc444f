/*
 * Holds the settings for a check run: checking account, check date, starting check number,
 * single-payee filter, run type, balance override, funds-available date and EFT business
 * information. A JSON-bound twin carries the same settings except the balance override. Its
 * GetModel converts it into the model class, turning the nested account and EFT objects into their
 * model forms. Both classes default to printed checks, starting number 0 and an empty payee
 * string.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    public class CheckWritingParameters
    {
        public CheckWritingParameters()
        {
            CheckingAccount = null;
            CheckDate = null;
            StartingCheckNumber = 0;
            // An empty string rather than null, so the payee can be read without a null check.
            SinglePayee = "";
            AllowFutureMonthCheckDate = false;
            CheckRunType = BankAccountType.PrintedChecks;
            BalanceToUse = null;
            FundsAvailableDate = null;
            EFTBusinessInformation = null;
        }

        /// <summary>
        /// Chains to the default constructor, so every other setting keeps its default.
        /// </summary>
        public CheckWritingParameters(CheckingAccount inCheckingAccount) : this()
        {
            CheckingAccount = inCheckingAccount;
        }

        public CheckingAccount CheckingAccount { get; set; }

        public Date CheckDate { get; set; }

        public int StartingCheckNumber { get; set; }

        public string SinglePayee { get; set; }

        public bool AllowFutureMonthCheckDate { get; set; }

        public BankAccountType CheckRunType { get; set; }

        /// <summary>
        /// Nullable and null by default.
        /// </summary>
        public double? BalanceToUse { get; set; }

        public Date FundsAvailableDate { get; set; }

        public EBUSI EFTBusinessInformation { get; set; }
    }

    public class CheckWritingParametersJsonModel
    {
        /// <summary>
        /// Defaults match CheckWritingParameters, so fields missing from incoming JSON end up with
        /// the same values.
        /// </summary>
        [JsonConstructor]
        public CheckWritingParametersJsonModel()
        {
            CheckingAccount = null;
            CheckDate = null;
            StartingCheckNumber = 0;
            SinglePayee = "";
            AllowFutureMonthCheckDate = false;
            CheckRunType = BankAccountType.PrintedChecks;
            FundsAvailableDate = null;
            EFTBusinessInformation = null;
        }

        public CheckWritingParametersJsonModel(CheckingAccountJsonModel inCheckingAccount) : this()
        {
            CheckingAccount = inCheckingAccount;
        }

        [JsonProperty]
        public CheckingAccountJsonModel CheckingAccount { get; set; }

        [JsonProperty]
        public Date CheckDate { get; set; }

        [JsonProperty]
        public int StartingCheckNumber { get; set; }

        [JsonProperty]
        public string SinglePayee { get; set; }

        [JsonProperty]
        public bool AllowFutureMonthCheckDate { get; set; }

        /// <summary>
        /// Reads and writes the run type through ZenlavoEnumConverter, passing PrintedChecks as the
        /// converter argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BankAccountType.PrintedChecks)]
        public BankAccountType CheckRunType { get; set; }

        [JsonProperty]
        public Date FundsAvailableDate { get; set; }

        [JsonProperty]
        public EFTBusinessInformationJsonModel EFTBusinessInformation { get; set; }

        /// <summary>
        /// CheckingAccount must be non-null, because GenerateModel is called on it unguarded.
        /// EFTBusinessInformation may be null and then stays null. BalanceToUse has no JSON field,
        /// so the model keeps its constructor default of null.
        /// </summary>
        public CheckWritingParameters GetModel()
        {
            CheckWritingParameters retVal = new CheckWritingParameters();

            retVal.CheckDate = CheckDate;
            retVal.StartingCheckNumber = StartingCheckNumber;
            retVal.SinglePayee = SinglePayee;
            retVal.CheckingAccount = CheckingAccount.GenerateModel();
            retVal.AllowFutureMonthCheckDate = AllowFutureMonthCheckDate;
            retVal.CheckRunType = CheckRunType;
            retVal.FundsAvailableDate = FundsAvailableDate;
            if (EFTBusinessInformation != null) { retVal.EFTBusinessInformation = EFTBusinessInformation.GenerateModel(); }

            return retVal;
        }
    }
}
