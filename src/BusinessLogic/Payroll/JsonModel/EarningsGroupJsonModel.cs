/*
 * Converts an earnings entry between the domain Earnings object and a flat shape for Json.NET, in
 * both directions. ToJsonModel turns up to ten Earnings into a fixed ten-slot array. GenerateModel
 * rebuilds one Earnings from a deserialized entry, trimming its strings and turning the type code
 * back into an enum. PreparePayrollJsonModel uses both, and its loop relies on the array always
 * having ten slots.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.BusinessLogic.Payroll.JsonModel
{
    [Newtonsoft.Json.JsonObject]
    public class EarningsGroupJsonModel
    {
        /// <summary>
        /// Json.NET runs this constructor first and then fills in only the properties found in the
        /// JSON. A missing property therefore keeps its empty string or zero, which GenerateModel
        /// can trim.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public EarningsGroupJsonModel()
        {
            EarningsDesc = string.Empty;
            Earnings = 0.0;
            Earnings_Type = string.Empty;
            Earnings_Exempt = 0;
            Store = 0;
            EarningsAct = string.Empty;
            Earnings_Sub = 0;
            EarningsState = string.Empty;
        }

        /// <summary>
        /// Always returns ten slots. Input past the tenth item is dropped, and unused slots stay
        /// null. For example, three earnings give slots 0 to 2 filled and 3 to 9 null. A null input
        /// gives ten nulls.
        /// </summary>
        public static EarningsGroupJsonModel[] ToJsonModel(Earnings[] earnings)
        {
            var jsonModels = new EarningsGroupJsonModel[10];

            if (earnings != null)
            {
                var ndx = 0;
                foreach (var model in earnings)
                {
                    if (ndx >= jsonModels.Length)
                        break;

                    var jsonModel = new EarningsGroupJsonModel();
                    jsonModel.Earnings = model.Amount;
                    jsonModel.EarningsAct = model.AccountCode;
                    jsonModel.EarningsDesc = model.Description;
                    jsonModel.EarningsState = model.State;
                    // Convert.ToByte throws OverflowException for values outside 0 to 255 instead
                    // of wrapping them.
                    jsonModel.Earnings_Sub = Convert.ToByte(model.SubAccountCode);
                    jsonModel.Earnings_Type = EarningsTypeMethods.EarningsTypeToString(model.Type);
                    // Each PayrollExemptions flag is stored as one bit of Earnings_Exempt.
                    jsonModel.Earnings_Exempt = (byte)model.Exemptions;
                    jsonModel.Store = model.Store;

                    jsonModels[ndx++] = jsonModel;
                }
            }

            return jsonModels;
        }

        [Newtonsoft.Json.JsonProperty]
        public string EarningsDesc { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Earnings { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Earnings_Type { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public byte Earnings_Exempt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string EarningsAct { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public byte Earnings_Sub { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string EarningsState { get; set; }

        /// <summary>
        /// Expects the four string properties to be non-null, because each one is trimmed.
        /// </summary>
        public Earnings GenerateModel()
        {
            var earnings = Model.Common.Earnings.Get();
            earnings.Amount = this.Earnings;
            earnings.Description = this.EarningsDesc.Trim();
            earnings.AccountCode = this.EarningsAct.Trim();
            earnings.SubAccountCode = this.Earnings_Sub;
            earnings.Type = EarningsType.None;
            // A type code that is empty or only spaces, such as "  ", trims to "" and leaves the
            // type as EarningsType.None.
            if (!string.IsNullOrEmpty(this.Earnings_Type.Trim()))
            {
                earnings.Type = EarningsTypeMethods.StringToEarningsType(this.Earnings_Type.Trim());
            }
            earnings.Store = this.Store;
            // Casting the byte back to PayrollExemptions restores the same flag bits that
            // ToJsonModel packed.
            earnings.Exemptions = (PayrollExemptions)this.Earnings_Exempt;
            earnings.State = this.EarningsState.Trim();

            return earnings;
        }
    }
}
