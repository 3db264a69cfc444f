/*
 * Converts personnel records that hold ten numbered state slots between the PersonnelMulti domain
 * model and a flat JSON shape for the js layer, renaming the abbreviated model members to
 * spelled-out property names. Data enters from the model through the public constructor or
 * ToJsonModel, goes out as JSON through Newtonsoft.Json, comes back through the private
 * constructor and the property setters, and returns to the model through GenerateModel.
 * GenerateModel looks up a model by SysID, falls back to a new instance, and then overwrites every
 * mapped member. Equality and hashing rest on SysID alone, and each numbered slot maps to the
 * model member with the same number.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// PersonnelMulti json model; for communication with the js layer.
    /// </summary>
    [JsonObject]
    public class PersonnelMultiJsonModel
    {
        #region Constructors
        /// <summary>
        /// Empty constructor, for deserializing.
        /// </summary>
        [JsonConstructor]
        private PersonnelMultiJsonModel()
        {
            // Json.NET calls this private constructor first and then sets the properties it finds
            // in the JSON, so any property missing from the payload keeps the default set here.
            // The public constructor chains here too, so a null model produces this same
            // all-default object.
            PersonnelSeqNum = 0;
            DepartmentSeqNum = 0;
            // The string slots start as empty strings rather than null, so an object built from a
            // null model serializes "" for each state code instead of null.
            EarningsState1 = "";
            EarningsState2 = "";
            EarningsState3 = "";
            EarningsState4 = "";
            EarningsState5 = "";
            EarningsState6 = "";
            EarningsState7 = "";
            EarningsState8 = "";
            EarningsState9 = "";
            EarningsState10 = "";
            // The gross amounts are doubles, so these defaults are 0.0. The values pass through
            // JSON as floating-point numbers, and this class applies no rounding.
            StateGross1 = 0;
            StateGross2 = 0;
            StateGross3 = 0;
            StateGross4 = 0;
            StateGross5 = 0;
            StateGross6 = 0;
            StateGross7 = 0;
            StateGross8 = 0;
            StateGross9 = 0;
            StateGross10 = 0;
            // The tax state slots get the same defaults as the earnings state slots. The two
            // groups are separate properties, and nothing here keeps slot n of one group equal to
            // slot n of the other.
            TaxState1 = "";
            TaxState2 = "";
            TaxState3 = "";
            TaxState4 = "";
            TaxState5 = "";
            TaxState6 = "";
            TaxState7 = "";
            TaxState8 = "";
            TaxState9 = "";
            TaxState10 = "";
            // The withholding amounts are doubles like the gross amounts and default to zero until
            // a model or JSON payload supplies them.
            StateWithholdingTax1 = 0;
            StateWithholdingTax2 = 0;
            StateWithholdingTax3 = 0;
            StateWithholdingTax4 = 0;
            StateWithholdingTax5 = 0;
            StateWithholdingTax6 = 0;
            StateWithholdingTax7 = 0;
            StateWithholdingTax8 = 0;
            StateWithholdingTax9 = 0;
            StateWithholdingTax10 = 0;
            // The percent sub account slots are bytes, so any value stored in them must fit the
            // range 0 to 255.
            PercentSubAccount1 = 0;
            PercentSubAccount2 = 0;
            PercentSubAccount3 = 0;
            PercentSubAccount4 = 0;
            PercentSubAccount5 = 0;
            PercentSubAccount6 = 0;
            PercentSubAccount7 = 0;
            PercentSubAccount8 = 0;
            PercentSubAccount9 = 0;
            PercentSubAccount10 = 0;
            // The misc exemption state slots are strings and default to empty, in the same way as
            // the other state code groups.
            MiscellaneousExemptionState1 = "";
            MiscellaneousExemptionState2 = "";
            MiscellaneousExemptionState3 = "";
            MiscellaneousExemptionState4 = "";
            MiscellaneousExemptionState5 = "";
            MiscellaneousExemptionState6 = "";
            MiscellaneousExemptionState7 = "";
            MiscellaneousExemptionState8 = "";
            MiscellaneousExemptionState9 = "";
            MiscellaneousExemptionState10 = "";
            // The misc net deduction slots are bytes, so the same 0 to 255 range applies to them
            // as to the percent sub account slots.
            MiscellaneousNetDeduction1 = 0;
            MiscellaneousNetDeduction2 = 0;
            MiscellaneousNetDeduction3 = 0;
            MiscellaneousNetDeduction4 = 0;
            MiscellaneousNetDeduction5 = 0;
            MiscellaneousNetDeduction6 = 0;
            MiscellaneousNetDeduction7 = 0;
            MiscellaneousNetDeduction8 = 0;
            MiscellaneousNetDeduction9 = 0;
            MiscellaneousNetDeduction10 = 0;
            // The deduction numbers are ints and default to zero until a model or JSON payload
            // supplies them.
            DeductionNo1 = 0;
            DeductionNo2 = 0;
            DeductionNo3 = 0;
            DeductionNo4 = 0;
            DeductionNo5 = 0;
            DeductionNo6 = 0;
            DeductionNo7 = 0;
            DeductionNo8 = 0;
            DeductionNo9 = 0;
            DeductionNo10 = 0;
            // The license number defaults to empty, so a default object serializes "" for it
            // rather than null.
            DLNumber = "";
            // The user name audit fields default to empty, while the two timestamps default to
            // null, which the property docs define as unknown.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            // SysID is 0 on any object built from a null model, or from JSON that has no SysID.
            // GenerateModel passes this value to PersonnelMulti.Get, and Equals treats every
            // object that shares it as equal.
            SysID = 0;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="personnelmulti">Model object.</param>
        public PersonnelMultiJsonModel(Zenlavo.Model.Common.PersonnelMulti personnelmulti) : this()
        {
            // A null model is allowed. The object then keeps the private constructor's defaults,
            // and this is how ToJsonModel copes with null entries in its list.
            if (personnelmulti != null)
            {
                // The keys are copied under new names: PerSeqNum becomes PersonnelSeqNum and
                // DeptSeqNum becomes DepartmentSeqNum. GenerateModel performs the reverse mapping,
                // so a rename here must be matched there.
                PersonnelSeqNum = personnelmulti.PerSeqNum;
                DepartmentSeqNum = personnelmulti.DeptSeqNum;
                // The strings are copied as they are, without the Trim that
                // PersonnelLocalJsonModel applies to its state code. Padding or a null in the
                // model therefore reaches the JSON unchanged and replaces the empty default.
                EarningsState1 = personnelmulti.EarningsState1;
                EarningsState2 = personnelmulti.EarningsState2;
                EarningsState3 = personnelmulti.EarningsState3;
                EarningsState4 = personnelmulti.EarningsState4;
                EarningsState5 = personnelmulti.EarningsState5;
                EarningsState6 = personnelmulti.EarningsState6;
                EarningsState7 = personnelmulti.EarningsState7;
                EarningsState8 = personnelmulti.EarningsState8;
                EarningsState9 = personnelmulti.EarningsState9;
                EarningsState10 = personnelmulti.EarningsState10;
                // The gross amounts keep the same member names on both sides. Slot n always goes
                // to slot n, so StateGross3 in the model becomes StateGross3 here.
                StateGross1 = personnelmulti.StateGross1;
                StateGross2 = personnelmulti.StateGross2;
                StateGross3 = personnelmulti.StateGross3;
                StateGross4 = personnelmulti.StateGross4;
                StateGross5 = personnelmulti.StateGross5;
                StateGross6 = personnelmulti.StateGross6;
                StateGross7 = personnelmulti.StateGross7;
                StateGross8 = personnelmulti.StateGross8;
                StateGross9 = personnelmulti.StateGross9;
                StateGross10 = personnelmulti.StateGross10;
                // The tax state codes are copied slot for slot, and, like the earnings states,
                // they are not trimmed or checked.
                TaxState1 = personnelmulti.TaxState1;
                TaxState2 = personnelmulti.TaxState2;
                TaxState3 = personnelmulti.TaxState3;
                TaxState4 = personnelmulti.TaxState4;
                TaxState5 = personnelmulti.TaxState5;
                TaxState6 = personnelmulti.TaxState6;
                TaxState7 = personnelmulti.TaxState7;
                TaxState8 = personnelmulti.TaxState8;
                TaxState9 = personnelmulti.TaxState9;
                TaxState10 = personnelmulti.TaxState10;
                // Each SWHTaxN becomes StateWithholdingTaxN. If one side is renamed without the
                // matching change in GenerateModel, that value is lost on the round trip back to
                // the model.
                StateWithholdingTax1 = personnelmulti.SWHTax1;
                StateWithholdingTax2 = personnelmulti.SWHTax2;
                StateWithholdingTax3 = personnelmulti.SWHTax3;
                StateWithholdingTax4 = personnelmulti.SWHTax4;
                StateWithholdingTax5 = personnelmulti.SWHTax5;
                StateWithholdingTax6 = personnelmulti.SWHTax6;
                StateWithholdingTax7 = personnelmulti.SWHTax7;
                StateWithholdingTax8 = personnelmulti.SWHTax8;
                StateWithholdingTax9 = personnelmulti.SWHTax9;
                StateWithholdingTax10 = personnelmulti.SWHTax10;
                // Each PercSubActN becomes PercentSubAccountN, and GenerateModel writes the values
                // back under the short names.
                PercentSubAccount1 = personnelmulti.PercSubAct1;
                PercentSubAccount2 = personnelmulti.PercSubAct2;
                PercentSubAccount3 = personnelmulti.PercSubAct3;
                PercentSubAccount4 = personnelmulti.PercSubAct4;
                PercentSubAccount5 = personnelmulti.PercSubAct5;
                PercentSubAccount6 = personnelmulti.PercSubAct6;
                PercentSubAccount7 = personnelmulti.PercSubAct7;
                PercentSubAccount8 = personnelmulti.PercSubAct8;
                PercentSubAccount9 = personnelmulti.PercSubAct9;
                PercentSubAccount10 = personnelmulti.PercSubAct10;
                // Each MiscExemptStateN becomes MiscellaneousExemptionStateN. These are strings
                // and are copied without trimming.
                MiscellaneousExemptionState1 = personnelmulti.MiscExemptState1;
                MiscellaneousExemptionState2 = personnelmulti.MiscExemptState2;
                MiscellaneousExemptionState3 = personnelmulti.MiscExemptState3;
                MiscellaneousExemptionState4 = personnelmulti.MiscExemptState4;
                MiscellaneousExemptionState5 = personnelmulti.MiscExemptState5;
                MiscellaneousExemptionState6 = personnelmulti.MiscExemptState6;
                MiscellaneousExemptionState7 = personnelmulti.MiscExemptState7;
                MiscellaneousExemptionState8 = personnelmulti.MiscExemptState8;
                MiscellaneousExemptionState9 = personnelmulti.MiscExemptState9;
                MiscellaneousExemptionState10 = personnelmulti.MiscExemptState10;
                // Each MiscNetDeductN becomes MiscellaneousNetDeductionN and lands in a byte
                // property.
                MiscellaneousNetDeduction1 = personnelmulti.MiscNetDeduct1;
                MiscellaneousNetDeduction2 = personnelmulti.MiscNetDeduct2;
                MiscellaneousNetDeduction3 = personnelmulti.MiscNetDeduct3;
                MiscellaneousNetDeduction4 = personnelmulti.MiscNetDeduct4;
                MiscellaneousNetDeduction5 = personnelmulti.MiscNetDeduct5;
                MiscellaneousNetDeduction6 = personnelmulti.MiscNetDeduct6;
                MiscellaneousNetDeduction7 = personnelmulti.MiscNetDeduct7;
                MiscellaneousNetDeduction8 = personnelmulti.MiscNetDeduct8;
                MiscellaneousNetDeduction9 = personnelmulti.MiscNetDeduct9;
                MiscellaneousNetDeduction10 = personnelmulti.MiscNetDeduct10;
                // The deduction numbers keep the same names on both sides, so this block and its
                // counterpart in GenerateModel pair up slot by slot.
                DeductionNo1 = personnelmulti.DeductionNo1;
                DeductionNo2 = personnelmulti.DeductionNo2;
                DeductionNo3 = personnelmulti.DeductionNo3;
                DeductionNo4 = personnelmulti.DeductionNo4;
                DeductionNo5 = personnelmulti.DeductionNo5;
                DeductionNo6 = personnelmulti.DeductionNo6;
                DeductionNo7 = personnelmulti.DeductionNo7;
                DeductionNo8 = personnelmulti.DeductionNo8;
                DeductionNo9 = personnelmulti.DeductionNo9;
                DeductionNo10 = personnelmulti.DeductionNo10;
                // The license number is copied as it is, so a null in the model replaces the empty
                // default.
                DLNumber = personnelmulti.DLNumber;
                // The audit fields are copied so that they travel to the js layer and back.
                // GenerateModel writes whatever returns, instead of stamping a new user or time.
                InsertedBy = personnelmulti.InsertedBy;
                InsertedDateTime = personnelmulti.InsertedDateTime;
                LastChangedBy = personnelmulti.LastChangedBy;
                LastChangedDateTime = personnelmulti.LastChangedDateTime;
                // SysID is the key GenerateModel uses to find the model again. If the JSON comes
                // back without it, the value falls back to 0 and the lookup runs with 0.
                SysID = personnelmulti.SysID;
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Personnel surrogate key.
        /// </summary>
        [JsonProperty]
        public int PersonnelSeqNum { get; set; }
        /// <summary>
        /// Department surrogate key.
        /// </summary>
        [JsonProperty]
        public int DepartmentSeqNum { get; set; }
        /// <summary>
        /// State 1.
        /// </summary>
        [JsonProperty]
        public string EarningsState1 { get; set; }
        /// <summary>
        /// State 2.
        /// </summary>
        [JsonProperty]
        public string EarningsState2 { get; set; }
        /// <summary>
        /// State 3.
        /// </summary>
        [JsonProperty]
        public string EarningsState3 { get; set; }
        /// <summary>
        /// State 4.
        /// </summary>
        [JsonProperty]
        public string EarningsState4 { get; set; }
        /// <summary>
        /// State 5.
        /// </summary>
        [JsonProperty]
        public string EarningsState5 { get; set; }
        /// <summary>
        /// State 6.
        /// </summary>
        [JsonProperty]
        public string EarningsState6 { get; set; }
        /// <summary>
        /// State 7.
        /// </summary>
        [JsonProperty]
        public string EarningsState7 { get; set; }
        /// <summary>
        /// State 8.
        /// </summary>
        [JsonProperty]
        public string EarningsState8 { get; set; }
        /// <summary>
        /// State 9.
        /// </summary>
        [JsonProperty]
        public string EarningsState9 { get; set; }
        /// <summary>
        /// State 10.
        /// </summary>
        [JsonProperty]
        public string EarningsState10 { get; set; }  
        /// <summary>
        /// State1 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross1 { get; set; }
        /// <summary>
        /// State2 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross2 { get; set; }
        /// <summary>
        /// State3 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross3 { get; set; }
        /// <summary>
        /// State4 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross4 { get; set; }
        /// <summary>
        /// State5 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross5 { get; set; }
        /// <summary>
        /// State6 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross6 { get; set; }
        /// <summary>
        /// State7 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross7 { get; set; }
        /// <summary>
        /// State8 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross8 { get; set; }
        /// <summary>
        /// State9 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross9 { get; set; }
        /// <summary>
        /// State10 gross.
        /// </summary>
        [JsonProperty]
        public double StateGross10 { get; set; }


        /// <summary>
        /// State 1.
        /// </summary>
        [JsonProperty]
        public string TaxState1 { get; set; }
        /// <summary>
        /// State 2.
        /// </summary>
        [JsonProperty]
        public string TaxState2 { get; set; }
        /// <summary>
        /// State 3.
        /// </summary>
        [JsonProperty]
        public string TaxState3 { get; set; }
        /// <summary>
        /// State 4.
        /// </summary>
        [JsonProperty]
        public string TaxState4 { get; set; }
        /// <summary>
        /// State 5.
        /// </summary>
        [JsonProperty]
        public string TaxState5 { get; set; }
        /// <summary>
        /// State 6.
        /// </summary>
        [JsonProperty]
        public string TaxState6 { get; set; }
        /// <summary>
        /// State 7.
        /// </summary>
        [JsonProperty]
        public string TaxState7 { get; set; }
        /// <summary>
        /// State 8.
        /// </summary>
        [JsonProperty]
        public string TaxState8 { get; set; }
        /// <summary>
        /// State 9.
        /// </summary>
        [JsonProperty]
        public string TaxState9 { get; set; }
        /// <summary>
        /// State 10.
        /// </summary>
        [JsonProperty]
        public string TaxState10 { get; set; }
        /// <summary>
        /// State1 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax1 { get; set; }
        /// <summary>
        /// State2 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax2 { get; set; }
        /// <summary>
        /// State3 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax3 { get; set; }
        /// <summary>
        /// State4 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax4 { get; set; }
        /// <summary>
        /// State5 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax5 { get; set; }
        /// <summary>
        /// State6 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax6 { get; set; }
        /// <summary>
        /// State7 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax7 { get; set; }
        /// <summary>
        /// State8 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax8 { get; set; }
        /// <summary>
        /// State9 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax9 { get; set; }
        /// <summary>
        /// State10 withholding.
        /// </summary>
        [JsonProperty]
        public double StateWithholdingTax10 { get; set; }

        /// <summary>
        /// State 1 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount1 { get; set; }
        /// <summary>
        /// State 2 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount2 { get; set; }
        /// <summary>
        /// State 3 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount3 { get; set; }
        /// <summary>
        /// State 4 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount4 { get; set; }
        /// <summary>
        /// State 5 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount5 { get; set; }
        /// <summary>
        /// State 6 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount6 { get; set; }
        /// <summary>
        /// State 7 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount7 { get; set; }
        /// <summary>
        /// State 8 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount8 { get; set; }
        /// <summary>
        /// State 9 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount9 { get; set; }
        /// <summary>
        /// State 10 percent sub account.
        /// </summary>
        [JsonProperty]
        public byte PercentSubAccount10 { get; set; }
        /// <summary>
        /// State 1 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState1 { get; set; }
        /// <summary>
        /// State 2 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState2 { get; set; }
        /// <summary>
        /// State 3 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState3 { get; set; }
        /// <summary>
        /// State 4 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState4 { get; set; }
        /// <summary>
        /// State 5 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState5 { get; set; }
        /// <summary>
        /// State 6 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState6 { get; set; }
        /// <summary>
        /// State 7 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState7 { get; set; }
        /// <summary>
        /// State 8 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState8 { get; set; }
        /// <summary>
        /// State 9 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState9 { get; set; }
        /// <summary>
        /// State 10 misc exemption 1.
        /// </summary>
        [JsonProperty]
        public string MiscellaneousExemptionState10 { get; set; }
        /// <summary>
        /// State 1 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction1 { get; set; }
        /// <summary>
        /// State 2 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction2 { get; set; }
        /// <summary>
        /// State 3 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction3 { get; set; }
        /// <summary>
        /// State 4 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction4 { get; set; }
        /// <summary>
        /// State 5 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction5 { get; set; }
        /// <summary>
        /// State 6 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction6 { get; set; }
        /// <summary>
        /// State 7 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction7 { get; set; }
        /// <summary>
        /// State 8 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction8 { get; set; }
        /// <summary>
        /// State 9 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction9 { get; set; }
        /// <summary>
        /// State 10 misc net deduction.
        /// </summary>
        [JsonProperty]
        public byte MiscellaneousNetDeduction10 { get; set; }

        /// <summary>
        /// State 1 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo1 { get; set; }
        /// <summary>
        /// State 2 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo2 { get; set; }
        /// <summary>
        /// State 3 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo3 { get; set; }
        /// <summary>
        /// State 4 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo4 { get; set; }
        /// <summary>
        /// State 5 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo5 { get; set; }
        /// <summary>
        /// State 6 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo6 { get; set; }
        /// <summary>
        /// State 7 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo7 { get; set; }
        /// <summary>
        /// State 8 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo8 { get; set; }
        /// <summary>
        /// State 9 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo9 { get; set; }
        /// <summary>
        /// State 10 deduction number.
        /// </summary>
        [JsonProperty]
        public int DeductionNo10 { get; set; }
        /// <summary>
        /// Driver's licence.
        /// </summary>
        [JsonProperty]
        public string DLNumber { get; set; }

        /// <summary>
        /// Login name of user that inserted this record.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Date and time at which this record was inserted or null for unknown.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Login name of user that last updated this record.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Date and time at which this record was last updated or null for unknown.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Surrogate key.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }


        #endregion

        #region Public methods

        /// <summary>
        /// Generate model object for this json model.
        /// </summary>
        public Zenlavo.Model.Common.PersonnelMulti GenerateModel()
        {
            // The method starts from whatever PersonnelMulti.Get returns for this SysID. Any
            // members of that object that are not assigned below keep the values they had there.
            var personnelmulti = Zenlavo.Model.Common.PersonnelMulti.Get(SysID);
            // When Get returns null, a new PersonnelMulti is used instead. Either way the method
            // ends with a non-null object to fill.
            if (personnelmulti == null)
            {
                // The new object receives every mapped value below, including SysID, so it carries
                // the json model's key even though Get supplied no object.
                personnelmulti = new Zenlavo.Model.Common.PersonnelMulti();
            }

            // Each assignment below reverses one in the public constructor. A model converted to
            // JSON and straight back therefore gets the same values in every mapped member,
            // because neither direction trims or converts.
            personnelmulti.PerSeqNum = PersonnelSeqNum;
            personnelmulti.DeptSeqNum = DepartmentSeqNum;
            // Values from JSON are written without validation. Empty or null state codes pass
            // through as they are and replace whatever the fetched object held.
            personnelmulti.EarningsState1 = EarningsState1;
            personnelmulti.EarningsState2 = EarningsState2;
            personnelmulti.EarningsState3 = EarningsState3;
            personnelmulti.EarningsState4 = EarningsState4;
            personnelmulti.EarningsState5 = EarningsState5;
            personnelmulti.EarningsState6 = EarningsState6;
            personnelmulti.EarningsState7 = EarningsState7;
            personnelmulti.EarningsState8 = EarningsState8;
            personnelmulti.EarningsState9 = EarningsState9;
            personnelmulti.EarningsState10 = EarningsState10;
            // The gross amounts go back as doubles. For example, StateGross2 = 1250.5 arrives as
            // 1250.5 in the model's StateGross2.
            personnelmulti.StateGross1 = StateGross1;
            personnelmulti.StateGross2 = StateGross2;
            personnelmulti.StateGross3 = StateGross3;
            personnelmulti.StateGross4 = StateGross4;
            personnelmulti.StateGross5 = StateGross5;
            personnelmulti.StateGross6 = StateGross6;
            personnelmulti.StateGross7 = StateGross7;
            personnelmulti.StateGross8 = StateGross8;
            personnelmulti.StateGross9 = StateGross9;
            personnelmulti.StateGross10 = StateGross10;
            // The tax state codes are written slot for slot, with no check that slot n matches
            // earnings state slot n.
            personnelmulti.TaxState1 = TaxState1;
            personnelmulti.TaxState2 = TaxState2;
            personnelmulti.TaxState3 = TaxState3;
            personnelmulti.TaxState4 = TaxState4;
            personnelmulti.TaxState5 = TaxState5;
            personnelmulti.TaxState6 = TaxState6;
            personnelmulti.TaxState7 = TaxState7;
            personnelmulti.TaxState8 = TaxState8;
            personnelmulti.TaxState9 = TaxState9;
            personnelmulti.TaxState10 = TaxState10;
            // Each StateWithholdingTaxN is written back under the short model name SWHTaxN, which
            // reverses the constructor's renaming.
            personnelmulti.SWHTax1 = StateWithholdingTax1;
            personnelmulti.SWHTax2 = StateWithholdingTax2;
            personnelmulti.SWHTax3 = StateWithholdingTax3;
            personnelmulti.SWHTax4 = StateWithholdingTax4;
            personnelmulti.SWHTax5 = StateWithholdingTax5;
            personnelmulti.SWHTax6 = StateWithholdingTax6;
            personnelmulti.SWHTax7 = StateWithholdingTax7;
            personnelmulti.SWHTax8 = StateWithholdingTax8;
            personnelmulti.SWHTax9 = StateWithholdingTax9;
            personnelmulti.SWHTax10 = StateWithholdingTax10;
            // These values are already bytes here, so any range problem would have appeared when
            // the JSON was read, not in this assignment.
            personnelmulti.PercSubAct1 = PercentSubAccount1;
            personnelmulti.PercSubAct2 = PercentSubAccount2;
            personnelmulti.PercSubAct3 = PercentSubAccount3;
            personnelmulti.PercSubAct4 = PercentSubAccount4;
            personnelmulti.PercSubAct5 = PercentSubAccount5;
            personnelmulti.PercSubAct6 = PercentSubAccount6;
            personnelmulti.PercSubAct7 = PercentSubAccount7;
            personnelmulti.PercSubAct8 = PercentSubAccount8;
            personnelmulti.PercSubAct9 = PercentSubAccount9;
            personnelmulti.PercSubAct10 = PercentSubAccount10;
            // Each MiscellaneousExemptionStateN goes back to MiscExemptStateN unchanged, with null
            // included if the JSON carried null.
            personnelmulti.MiscExemptState1 = MiscellaneousExemptionState1;
            personnelmulti.MiscExemptState2 = MiscellaneousExemptionState2;
            personnelmulti.MiscExemptState3 = MiscellaneousExemptionState3;
            personnelmulti.MiscExemptState4 = MiscellaneousExemptionState4;
            personnelmulti.MiscExemptState5 = MiscellaneousExemptionState5;
            personnelmulti.MiscExemptState6 = MiscellaneousExemptionState6;
            personnelmulti.MiscExemptState7 = MiscellaneousExemptionState7;
            personnelmulti.MiscExemptState8 = MiscellaneousExemptionState8;
            personnelmulti.MiscExemptState9 = MiscellaneousExemptionState9;
            personnelmulti.MiscExemptState10 = MiscellaneousExemptionState10;
            // Each MiscellaneousNetDeductionN goes back to MiscNetDeductN as the byte held here.
            personnelmulti.MiscNetDeduct1 = MiscellaneousNetDeduction1;
            personnelmulti.MiscNetDeduct2 = MiscellaneousNetDeduction2;
            personnelmulti.MiscNetDeduct3 = MiscellaneousNetDeduction3;
            personnelmulti.MiscNetDeduct4 = MiscellaneousNetDeduction4;
            personnelmulti.MiscNetDeduct5 = MiscellaneousNetDeduction5;
            personnelmulti.MiscNetDeduct6 = MiscellaneousNetDeduction6;
            personnelmulti.MiscNetDeduct7 = MiscellaneousNetDeduction7;
            personnelmulti.MiscNetDeduct8 = MiscellaneousNetDeduction8;
            personnelmulti.MiscNetDeduct9 = MiscellaneousNetDeduction9;
            personnelmulti.MiscNetDeduct10 = MiscellaneousNetDeduction10;
            // The deduction numbers are written back slot for slot under the same names.
            personnelmulti.DeductionNo1 = DeductionNo1;
            personnelmulti.DeductionNo2 = DeductionNo2;
            personnelmulti.DeductionNo3 = DeductionNo3;
            personnelmulti.DeductionNo4 = DeductionNo4;
            personnelmulti.DeductionNo5 = DeductionNo5;
            personnelmulti.DeductionNo6 = DeductionNo6;
            personnelmulti.DeductionNo7 = DeductionNo7;
            personnelmulti.DeductionNo8 = DeductionNo8;
            personnelmulti.DeductionNo9 = DeductionNo9;
            personnelmulti.DeductionNo10 = DeductionNo10;
            // The license number is written back as received, empty or null included.
            personnelmulti.DLNumber = DLNumber;
            // The audit values come from whatever the js layer sent back. This method does not set
            // the current user or time, so an object fetched by Get gets its audit fields replaced
            // by the JSON values.
            personnelmulti.InsertedBy = InsertedBy;
            personnelmulti.InsertedDateTime = InsertedDateTime;
            personnelmulti.LastChangedBy = LastChangedBy;
            personnelmulti.LastChangedDateTime = LastChangedDateTime;
            // SysID is assigned even on an object that was fetched by this same SysID. This gives
            // the fetched path and the new-object path the same key, and it is the only place a
            // new object gets its key.
            personnelmulti.SysID = SysID;

            // The object is returned to the caller. Apart from the Get lookup, nothing in this
            // method saves the object or calls into any other code.
            return personnelmulti;
        }

        /// <summary>
        /// Debugging.
        /// </summary>
        public override string ToString()
        {
            // A fixed label with no field values is returned, so every instance prints the same
            // text regardless of its key.
            return "PersonnelMultiJsonModel";
        }
        /// <summary>
        /// Check if two objects are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only SysID is compared, so two instances with the same SysID are equal even if every
            // other property differs. For example, two objects built from null models both have
            // SysID 0 and compare equal. The is check also makes the result false for null and for
            // other types.
            return ((obj != null) && (obj is PersonnelMultiJsonModel) && (((PersonnelMultiJsonModel)obj).SysID == SysID));
        }
        /// <summary>
        /// Generate hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from SysID alone, which keeps it consistent with Equals: equal
            // objects share a SysID and so share a hash. For example, SysID 42 gives 42, because
            // an int's hash code is its own value.
            return SysID.GetHashCode();
        }
        #endregion

        #region Static functions

        /// <summary>
        /// Convert a model to json model.
        /// </summary>
        /// <param name="models">Model classes.</param>
        /// <returns>Json model classes.</returns>
        public static List<PersonnelMultiJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PersonnelMulti> models)
        {
            // A new list is created on every call, so the result is never null and callers can
            // iterate it without checking.
            List<PersonnelMultiJsonModel> l = new List<PersonnelMultiJsonModel>();

            // A null input list returns the empty list instead of throwing.
            if (models != null)
            {
                // The input order is kept: element i of the input becomes element i of the output.
                foreach (var pm in models)
                {
                    // A null element is not skipped. The constructor turns it into an all-default
                    // object with SysID 0, so the output always has as many items as the input.
                    l.Add(new PersonnelMultiJsonModel(pm));
                }
            }

            // A list of three models, for example, comes back as three json models in the same
            // order, even if some of them were null.
            return l;
        }
        #endregion
    }
}
