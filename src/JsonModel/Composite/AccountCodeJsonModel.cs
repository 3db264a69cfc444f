using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// The purpose of this class is to abstract the JSON serialization interface. This model is used to
    /// construct JSON responses to a client. In our case we have complex enumerated types such as 
    /// ActCodeType that contain multiple elements. We want to serialize the object graph
    /// so the client understands the natural structure of the type. This class uses the JSON.NET library
    /// attributes to control serialization.
    /// </summary>
    [JsonObject]
    public class AccountCodeJsonModel
    {
        #region Constructors

        /// <summary>
        /// Private, so outside code must start from an AccountCode model, while Json.NET can still
        /// use it through the JsonConstructor attribute.
        /// </summary>
        [JsonConstructor]
        private AccountCodeJsonModel()
        {
            SeqNum = 0;
            AccountCode = "";
            AccountName = "";
            AccountType = AccountCodeType.Unknown;
            GSTCode = "";
            Active = false;
            SubstCode = "";
            SubAccountCodes = new List<SubAccountJsonModel>();
            // Sub-accounts are serialized by default; only the two-argument constructor can turn
            // this off.
            IncludeSubAccounts = true;
            // Null means the checking status was not supplied; the setter is private, so only the
            // copying constructor sets it.
            IsCheckingAccount = null;
        }

        public AccountCodeJsonModel(AccountCode accountCode)
            : this()
        {
            // A null account yields the default, empty JSON model rather than an exception.
            if (accountCode != null)
            {
                SeqNum = accountCode.SeqNum;
                AccountCode = accountCode.ActCode;
                AccountName = accountCode.ActName;
                AccountType = accountCode.AccountType;
                GSTCode = accountCode.GSTCode;
                Active = accountCode.Active;
                SubstCode = accountCode.SubstCode;
                IsCheckingAccount = accountCode.IsChecking;

                LastChangedBy = accountCode.LastChangedBy;
                LastChangedDateTime = accountCode.LastChangedDateTime;
                InsertedBy = accountCode.InsertedBy;
                InsertedDateTime = accountCode.InsertedDateTime;

                // Throws if the source account's SubAccounts is null.
                foreach (SubAccount sa in accountCode.SubAccounts)
                {
                    SubAccountCodes.Add(new SubAccountJsonModel(sa));
                }
            }
        }

        public AccountCodeJsonModel(AccountCode accountCode, bool includeSubAccount)
            : this(accountCode)
        {
            // Runs after the sub-accounts are copied, so they stay in the object and only their
            // output is suppressed, through ShouldSerializeSubAccountCodes.
            IncludeSubAccounts = includeSubAccount;
        }
        #endregion

        #region members

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public string AccountName { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), AccountCodeType.Unknown)]
        public AccountCodeType AccountType { get; set; }

        [JsonProperty]
        public string GSTCode { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string SubstCode { get; set; }

        [JsonProperty]
        public List<SubAccountJsonModel> SubAccountCodes { get; set; }

        /// <summary>
        /// Never serialized, so it is always true on a deserialized instance.
        /// </summary>
        [JsonIgnore]
        private bool IncludeSubAccounts { get; set; }

        [JsonProperty]
        public bool? IsCheckingAccount { get; private set; }
        #endregion

        #region methods

        /// <summary>
        /// Rebuilds the model on top of a fresh or looked-up record, so fields this JSON does not
        /// carry keep their stored values.
        /// </summary>
        public AccountCode GenerateModel()
        {
            AccountCode acct = null;
            // SeqNum 0 means a new account; any other value loads the existing account by its
            // code, not by SeqNum.
            if (SeqNum == 0)
            {
                acct = Zenlavo.Model.Composite.AccountCode.Get(new ChtActs());
            }
            else
            {
                acct = Zenlavo.Model.Composite.AccountCode.Get(AccountCode, true);
            }
            
            // AccountType and IsCheckingAccount are not copied back, so the client cannot change
            // them here.
            acct.SeqNum = SeqNum;
            acct.ActCode = AccountCode;
            acct.ActName = AccountName;
            acct.GSTCode = GSTCode;
            acct.Active = Active;
            acct.SubstCode = SubstCode;

            Dictionary<int, SubAccount> dictSubAccounts = new Dictionary<int, SubAccount>();

            foreach(SubAccount sa in acct.SubAccounts)
            {
                // Dictionary.Add throws ArgumentException if the loaded account has two
                // sub-accounts with the same SubCode.
                dictSubAccounts.Add(sa.SubCode, sa);
            }

            // Only the descriptions of existing sub-accounts change; unknown SubCodes are ignored
            // and no sub-account is added or removed.
            foreach(SubAccountJsonModel sa in SubAccountCodes)
            {
                if (dictSubAccounts.ContainsKey(sa.SubCode))
                {
                    dictSubAccounts[sa.SubCode].Description = sa.Description;
                }
            }


            return acct;
        }

        /// <summary>
        /// This function helps control JSON parameters through the JsonDotNet library. Each of the nested structures
        /// that is in the Subaccount list that is hanging off the AcctCode will be serialized with this object model.
        /// </summary>
        public bool ShouldSerializeSubAccountCodes()
        {
            // Json.NET calls ShouldSerialize plus the property name to decide whether to write
            // SubAccountCodes.
            return IncludeSubAccounts;
        }

        /// <summary>
        /// A null list gives an empty result, and each element uses the one-argument constructor,
        /// so sub-accounts are always included.
        /// </summary>
        public static List<AccountCodeJsonModel> ToJsonModel(List<AccountCode> accountCodes)
        {
            List<AccountCodeJsonModel> jsonModels = new List<AccountCodeJsonModel>();
            if (accountCodes != null)
            {
                foreach (var accountCodeModel in accountCodes)
                {
                    jsonModels.Add(new AccountCodeJsonModel(accountCodeModel));
                }
            }

            return jsonModels;
        }

        #endregion
    }
}
