/*
 * Flattens a payroll miscellaneous deduction into a JSON-friendly shape. The public constructor
 * copies the scalar fields and splits the PayrollExemptions flags value into four separate
 * booleans. The private constructor gives Newtonsoft.Json defaults for members absent from a
 * payload.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class MiscDeductionJsonModel
    {
        /// <summary>
        /// Defaults used on deserialization: zero amounts and codes, empty strings,
        /// MiscDeductionType.None and no exemptions.
        /// </summary>
        [JsonConstructor]
        private MiscDeductionJsonModel()
        {
            DeductionSeqNum = 0;
            Amount = 0.00;
            Description = string.Empty;
            AccountCode = string.Empty;
            SubAccountCode = 0;
            Type = MiscDeductionType.None;
            Store = 0;
            IsFederalExempt = false;
            IsFICAExempt = false;
            IsStateExempt = false;
            IsLocalExempt =false;
        }

        /// <summary>
        /// Reads miscDeduction's members directly, so it expects a non-null instance. Each boolean
        /// tests one flag: Exemptions set to Federal | State gives IsFederalExempt and
        /// IsStateExempt true, and IsFICAExempt and IsLocalExempt false.
        /// </summary>
        public MiscDeductionJsonModel(MiscDeduction miscDeduction) : this()
        {
            DeductionSeqNum = miscDeduction.DeductionSeqNum;
            Amount = miscDeduction.Amount;
            Description = miscDeduction.Description;
            AccountCode = miscDeduction.AccountCode;
            SubAccountCode = miscDeduction.SubAccountCode;
            Type = miscDeduction.Type;
            Store = miscDeduction.Store;
            IsFederalExempt = miscDeduction.Exemptions.HasFlag(PayrollExemptions.Federal);
            IsFICAExempt = miscDeduction.Exemptions.HasFlag(PayrollExemptions.FICA);
            IsStateExempt = miscDeduction.Exemptions.HasFlag(PayrollExemptions.State);
            IsLocalExempt = miscDeduction.Exemptions.HasFlag(PayrollExemptions.Local);

        }

        [JsonProperty]
        public int DeductionSeqNum { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public short SubAccountCode { get; set; }

        /// <summary>
        /// ZenlavoEnumConverter is given MiscDeductionType.None as its fallback value, matching
        /// the default set in the constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), MiscDeductionType.None)]
        public MiscDeductionType Type { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// The four exemption booleans are independent, so any combination, including all or none,
        /// can be represented.
        /// </summary>
        [JsonProperty]
        public bool IsFederalExempt { get; set; }

        [JsonProperty]
        public bool IsFICAExempt { get; set; }

        [JsonProperty]
        public bool IsStateExempt { get; set; }

        [JsonProperty]
        public bool IsLocalExempt { get; set; }
    }
}
