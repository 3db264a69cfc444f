using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// A serializable object containing an earnings
    /// </summary>
    [JsonObject]
    public class EarningsJsonModel
    {
        #region Public properties

        /// <summary>
        /// The earnings amount
        /// </summary>
        [JsonProperty]
        public double Amount { get; set; }

        /// <summary>
        /// The earnings description
        /// </summary>
        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// The earnings account code
        /// </summary>
        [JsonProperty]
        public string AccountCode { get; set; }

        /// <summary>
        /// The earnings account sub account code
        /// </summary>
        [JsonProperty]
        public short SubAccountCode { get; set; }

        /// <summary>
        /// The earnings type
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EarningsType.None)]
        public EarningsType Type { get; set; }

        /// <summary>
        /// The earnings store
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// The earning exemptions
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollExemptions.None)]
        public PayrollExemptions Exemptions { get; set; }

        /// <summary>
        /// The earnings state
        /// </summary>
        [JsonProperty]
        public string State { get; set; }

        /// <summary>
        /// Indicates whether or not the earnings has hourly earnings type set
        /// </summary>
        [JsonProperty]
        public bool HasHourlyEarningsType { get; private set; }

        #endregion

        #region lifecycle methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        [JsonConstructor]
        private EarningsJsonModel()
        {
            // Deserialization runs this first, so fields missing from the JSON keep these defaults
            // and strings start out non-null. HasHourlyEarningsType is left false.
            Amount = 0.0d;
            Description = string.Empty;
            AccountCode = string.Empty;
            SubAccountCode = 0;
            Type = EarningsType.None;
            Store = 0;
            Exemptions = PayrollExemptions.None;
            State = string.Empty;
        }

        /// <summary>
        /// Surrogate constructor - Takes an <see cref="Earnings"/> and initializes an <see cref="EarningsJsonModel"/>
        /// </summary>
        /// <param name="earnings"><see cref="Earnings"/> - The earnings we're using to pre-populate our new object</param>
        public EarningsJsonModel(Earnings earnings) : this()
        {
            // The copy is shallow, so a null Description, AccountCode or State on the source
            // replaces the empty-string defaults set by this().
            Amount = earnings.Amount;
            Description = earnings.Description;
            AccountCode = earnings.AccountCode;
            SubAccountCode = earnings.SubAccountCode;
            Type = earnings.Type;
            Store = earnings.Store;
            Exemptions = earnings.Exemptions;
            State = earnings.State;
            // The setter is private, so this constructor and JSON deserialization are the only
            // ways it gets a value.
            HasHourlyEarningsType = earnings.HasHourlyEarningsType;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Generate a new <see cref="Earnings"/>, or an empty one if an exception is thrown
        /// </summary>
        /// <returns> The generated earnings. </returns>
        public Earnings GenerateModel()
        {
            // HasHourlyEarningsType is never copied back here, so any value it has on the result
            // comes from Earnings.Get or the setters.
            Earnings newEarnings = Earnings.Get();

            try
            {
                newEarnings.Amount = Amount;
                newEarnings.Description = Description;
                newEarnings.AccountCode = AccountCode;
                newEarnings.SubAccountCode = SubAccountCode;
                newEarnings.Type = Type;
                newEarnings.Store = Store;
                newEarnings.Exemptions = Exemptions;
                newEarnings.State = State;
            }
            catch (Exception)
            {
                // Any failure while copying throws away the half-filled object, so callers get a
                // fresh default Earnings rather than a partly set one.
                newEarnings = Earnings.Get();
            }

            return newEarnings;
        }

        /// <summary>
        /// Returns the object as a string
        /// </summary>
        /// <returns> The object as a string. </returns>
        public override string ToString()
        {
            // Returns a fixed type name and carries no field values.
            return "EarningsJsonModel";
        }

        /// <summary>
        /// Checks the provided object for equality
        /// </summary>
        /// <param name="obj"> The object to check. </param>
        /// <returns> Whether or not the object is equal to the object. </returns>
        public override bool Equals(object obj)
        {
            // Two entries count as equal when account, sub-account and state match, even if
            // amount, description, type, store or exemptions differ. The string comparisons are
            // ordinal and case-sensitive.
            return obj != null
                && obj is EarningsJsonModel
                && ((EarningsJsonModel)obj).AccountCode == AccountCode
                && ((EarningsJsonModel)obj).SubAccountCode == SubAccountCode
                && ((EarningsJsonModel)obj).State == State;
        }

        /// <summary>
        /// Generates a hashcode based on the <see cref="Earnings.AccountCode"/>
        /// </summary>
        /// <returns> The generated hash code based on the <see cref="Earnings.AccountCode"/> </returns>
        public override int GetHashCode()
        {
            // Equals also compares SubAccountCode and State, but hashing only AccountCode keeps
            // equal entries in one bucket. AccountCode must not be null here, or this throws a
            // NullReferenceException.
            return AccountCode.GetHashCode();
        }

        #endregion
    }
}
