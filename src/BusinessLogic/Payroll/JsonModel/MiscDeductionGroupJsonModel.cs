/*
 * Converts a miscellaneous deduction between the domain MiscDeduction object and a flat shape for
 * Json.NET. ToJsonModel packs up to ten deductions into a fixed ten-slot array. GenerateModel
 * rebuilds one MiscDeduction from a deserialized entry. DeductionNo carries DeductionSeqNum, and
 * MiscExemptState carries StateExempt. PreparePayrollJsonModel calls both methods and indexes the
 * array from 0 to 9, so the ten-slot size is part of the contract.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.BusinessLogic.Payroll.JsonModel
{
    [Newtonsoft.Json.JsonObject]
    public class MiscDeductionGroupJsonModel
    {
        /// <summary>
        /// Defaults stay in place for any property that is absent from the JSON. This keeps the
        /// strings non-null for the Trim calls in GenerateModel.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public MiscDeductionGroupJsonModel()
        {
            Misc_Desc = string.Empty;
            Misc = 0.0;
            Misc_Exempt = 0;
            Store = 0;
            MiscAct = string.Empty;
            Misc_Sub = 0;
            Misc_Type = string.Empty;
            MiscExemptState = string.Empty;
            DeductionNo = 0;
        }

        [Newtonsoft.Json.JsonProperty]
        public string Misc_Desc { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Misc { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public byte Misc_Exempt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string MiscAct { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public byte Misc_Sub { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Misc_Type { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string MiscExemptState { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int DeductionNo { get; set; }

        /// <summary>
        /// Each of Misc_Desc, MiscAct, Misc_Type and MiscExemptState must be non-null, because each
        /// one is trimmed.
        /// </summary>
        public MiscDeduction GenerateModel()
        {
            var deduction = MiscDeduction.Get();
            deduction.DeductionSeqNum = this.DeductionNo;
            deduction.Amount = this.Misc;
            deduction.Description = this.Misc_Desc.Trim();
            deduction.AccountCode = this.MiscAct.Trim();
            deduction.SubAccountCode = this.Misc_Sub;
            deduction.Type = MiscDeductionType.None;
            // A blank or whitespace-only Misc_Type leaves the type as MiscDeductionType.None and
            // skips the string lookup.
            if (!string.IsNullOrEmpty(this.Misc_Type.Trim()))
            {
                deduction.Type = MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type.Trim());
            }
            // Casting the byte back to PayrollExemptions gives the same flags that ToJsonModel
            // stored.
            deduction.Exemptions = (PayrollExemptions)this.Misc_Exempt;
            deduction.Store = this.Store;
            deduction.StateExempt = this.MiscExemptState.Trim();

            return deduction;
        }

        /// <summary>
        /// Returns ten slots no matter how many deductions are passed. Extra items past ten are
        /// ignored, and trailing slots stay null. A null input yields an array of ten nulls.
        /// </summary>
        internal static MiscDeductionGroupJsonModel[] ToJsonModel(MiscDeduction[] miscDeductions)
        {
            var jsonModels = new MiscDeductionGroupJsonModel[10];
            if (miscDeductions != null)
            {
                var ndx = 0;
                foreach (var model in miscDeductions)
                {
                    if (ndx >= jsonModels.Length)
                        break;

                    var jsonModel = new MiscDeductionGroupJsonModel();
                    jsonModel.DeductionNo = model.DeductionSeqNum;
                    jsonModel.Misc = model.Amount;
                    jsonModel.MiscAct = model.AccountCode;
                    jsonModel.MiscExemptState = model.StateExempt;
                    jsonModel.Misc_Desc = model.Description;
                    // Convert.ToByte throws OverflowException when the sub account code falls
                    // outside 0 to 255.
                    jsonModel.Misc_Sub = Convert.ToByte(model.SubAccountCode);
                    jsonModel.Misc_Type = MiscDeductionTypeMethods.MiscDeductionTypeToString(model.Type);
                    jsonModel.Misc_Exempt = (byte)model.Exemptions;
                    jsonModel.Store = model.Store;

                    jsonModels[ndx++] = jsonModel;
                }
            }

            return jsonModels;
        }
    }
}
