/*
 * Maps a checking-account record to and from a JSON shape for clients. The model constructor
 * copies every stored field, including the check register name and last check number.
 * GenerateModel reloads the record by SeqNum and writes back only the account code, MICR, bank
 * account type, bank name and fractional routing, so audit fields and check data sent in JSON
 * never reach the model. Equality and hashing rest on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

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
    public class CheckingAccountJsonModel
    {
        #region Constructors

        /// <summary>
        /// Json.NET builds incoming objects through this constructor, so omitted strings arrive as
        /// empty rather than null; CheckRegisterName is not set here and stays null, and
        /// LastCheckUsed stays zero.
        /// </summary>
        [JsonConstructor]
        private CheckingAccountJsonModel()
        {
            this.SeqNum = 0;
            AccountCode = "";
            Micr = "";
            BankAccountType = BankAccountType.PrintedChecks;
            BankName = "";

            FractionalRouting = "";

            InsertedBy = "";
            InsertedDateTime = null;

            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public CheckingAccountJsonModel(CheckingAccount micr)
            : this()
        {
            // A null record leaves the defaults in place, giving an empty model with SeqNum 0.
            if (micr != null)
            {
                SeqNum = micr.SeqNum;
                AccountCode = micr.ActCode;
                Micr = micr.Micr;
                BankAccountType = micr.BankAccountType;
                BankName = micr.BankName;
                CheckRegisterName = micr.CheckRegisterName;
                FractionalRouting = micr.Frac_Routing;
                InsertedBy = micr.InsertedBy;
                InsertedDateTime = micr.InsertedDateTime;
                LastChangedBy = micr.LastChangedBy;
                LastChangedDateTime = micr.LastChangedDateTime;
                LastCheckUsed = micr.LastCheckNumber;
            }
        }
        #endregion

        #region members

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string AccountCode { get; set; }
        [JsonProperty]
        public string BankName { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BankAccountType.PrintedChecks)]
        public BankAccountType BankAccountType { get; set; }
        [JsonProperty]
        public string Micr { get; set; }
        [JsonProperty]
        public string FractionalRouting { get; set; }

        /// <summary>
        /// Derived, never stored: AccountCode "1010" serializes as "CK1010", and the default empty
        /// code gives just "CK". With no setter, incoming JSON cannot set it.
        /// </summary>
        [JsonProperty]
        public string CheckRegister { get { return "CK" + AccountCode; } }

        [JsonProperty]
        public string CheckRegisterName { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// It has no setter, so only the model constructor fills it; a deserialized instance keeps
        /// zero.
        /// </summary>
        [JsonProperty]
        public int LastCheckUsed { get; }

        #endregion

        #region methods

        public CheckingAccount GenerateModel()
        {
            // Starting from the stored record keeps the fields this model does not carry at their
            // saved values; when no record matches SeqNum, a fresh object is used instead.
            CheckingAccount checkingAccount = CheckingAccount.Get(SeqNum);

            if (checkingAccount == null)
            {
                checkingAccount = new CheckingAccount();
            }
            checkingAccount.SeqNum = SeqNum;
            checkingAccount.ActCode = AccountCode;
            checkingAccount.Micr = Micr;
            checkingAccount.BankAccountType = BankAccountType;
            checkingAccount.BankName = BankName;
            checkingAccount.Frac_Routing = FractionalRouting;

            return checkingAccount;
        }

        #endregion

        public override string ToString()
        {
            return "CheckingAccountJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two models with the same SeqNum are equal even when every other field differs, which
            // keeps this consistent with GetHashCode.
            return (obj != null && obj is CheckingAccountJsonModel && ((CheckingAccountJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }
}
