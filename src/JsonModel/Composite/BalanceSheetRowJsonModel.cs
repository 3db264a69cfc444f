/*
 * Carries a balance-sheet row's display fields between BalanceSheetRow and JSON. The public
 * constructor copies a row's values in, and GenerateModel writes them back onto a freshly built
 * row, so a round trip covers only these seven properties. The row GenerateModel builds always
 * starts from a new GLBalance, false and two empty dictionaries, never from the row this object
 * was made from.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.Journal;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{
    public class BalanceSheetRowJsonModel
    {

        /// <summary>
        /// Used by Newtonsoft for deserialization: strings start empty, numbers at zero and
        /// AccountType at Unknown, so a field missing from the JSON keeps these values. IsPreGL
        /// isn't set here and stays false.
        /// </summary>
        [JsonConstructor]
        private BalanceSheetRowJsonModel()
        {
            DisplayStore = ""; 
            AccountCode = "";
            AccountName = "";
            AccountType = AccountCodeType.Unknown;
            Sort = 0;
            Amount = 0.0;
        }

        /// <summary>
        /// IsPreGL is copied from the row here along with the other fields.
        /// </summary>
        public BalanceSheetRowJsonModel(BalanceSheetRow r)
            : this()
        {
            // A null row leaves every property at the defaults set by the private constructor.
            if (r != null) {
                DisplayStore = r.DisplayStore;
                AccountCode = r.AccountCode;
                AccountName = r.AccountName;
                AccountType = r.AccountType;
                Sort = r.Sort;
                Amount = r.Amount;
                IsPreGL = r.IsPreGL;
             }
        }

        [JsonProperty]
        public string DisplayStore { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public string AccountName { get; set; }

        /// <summary>
        /// The converter is given AccountCodeType.Unknown, the same value the private constructor
        /// uses as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), AccountCodeType.Unknown)]
        public AccountCodeType AccountType { get; set; }

        [JsonProperty]
        public int Sort { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        public bool IsPreGL { get; set; }

        public BalanceSheetRow GenerateModel()
        {
            BalanceSheetRow tRow = new BalanceSheetRow(new GLBalance(),
                                                       false,
                                                       new Dictionary<int, StoreDisplay>(),
                                                       new Dictionary<string, string>());

            // If any setter throws, the partly filled row is discarded and a new default row is
            // returned instead, so no exception from these assignments reaches the caller.
            try {
                tRow.AccountCode = AccountCode;
                tRow.AccountName = AccountName;
                tRow.AccountType = AccountType;
                tRow.Sort = Sort;
                tRow.Amount = Amount;
                tRow.DisplayStore = DisplayStore;
                tRow.IsPreGL = IsPreGL;
            }
            catch {
                tRow = new BalanceSheetRow(new GLBalance(),
                                           false,
                                           new Dictionary<int, StoreDisplay>(),
                                           new Dictionary<string, string>());
            }

            return tRow;
        }

    }
}
