/*
 * Carries a Deductions record across JSON in both directions, exposing several model members under
 * longer names: PerSeqNum as PersonnelSeqNum, Desc as Description, Act as AccountCode, Sub as
 * SubAccountCode, EmpRate as EmployeeRate and EmpLimit as EmployeeLimit. The public constructor
 * and ToJsonModel copy model values out. GenerateModel copies them back onto the record Get
 * returns for SeqNum, or onto a new one. Newtonsoft.Json builds incoming instances through the
 * private constructor, so omitted properties keep its defaults. SeqNum is the identity for lookup,
 * equality and hashing.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class DeductionsJsonModel
    {
        #region Constructors

        /// <summary>
        /// Private, but Newtonsoft.Json uses it because of JsonConstructor. Numbers start at 0,
        /// flags at false, strings at "" and timestamps at null, and these are the values any
        /// property left out of the JSON will hold.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private DeductionsJsonModel()
        {
            this.SeqNum = 0;
            this.PersonnelSeqNum = 0;
            this.Type = "";
            this.Description = "";
            this.AccountCode = 0;
            this.SubAccountCode = 0;
            this.PayCycle = "";
            this.GrossToUse = "";
            this.Rate = 0;
            this.Limit = 0;
            this.EmployeeRate = 0;
            this.EmployeeLimit = 0;
            this.MaxDeduction = 0;
            this.LockMaxDeduction = false;
            this.LockDeducted = false;
            this.TaxState = "";
            this.Exempt = 0;
            this.StateExempt = "";
            this.Perpetual = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor, so a null deductions argument yields an all-default
        /// instance. Otherwise values are copied across, with the short model members mapped onto
        /// their longer property names.
        /// </summary>
        public DeductionsJsonModel(Zenlavo.Model.Common.Deductions deductions)
            : this()
        {
            if (deductions != null)
            {
                this.SeqNum = deductions.SeqNum;
                this.PersonnelSeqNum = deductions.PerSeqNum;
                this.Type = deductions.Type;
                this.Description = deductions.Desc;
                this.AccountCode = deductions.Act;
                this.SubAccountCode = deductions.Sub;
                this.PayCycle = deductions.PayCycle;
                this.GrossToUse = deductions.GrossToUse;
                this.Rate = deductions.Rate;
                this.Limit = deductions.Limit;
                this.EmployeeRate = deductions.EmpRate;
                this.EmployeeLimit = deductions.EmpLimit;
                this.MaxDeduction = deductions.MaxDeduction;
                this.LockMaxDeduction = deductions.LockMaxDeduction;
                this.LockDeducted = deductions.LockDeducted;
                this.TaxState = deductions.TaxState;
                this.Exempt = deductions.Exempt;
                this.StateExempt = deductions.StateExempt;
                this.Perpetual = deductions.Perpetual;
                this.InsertedBy = deductions.InsertedBy;
                this.InsertedDateTime = deductions.InsertedDateTime;
                this.LastChangedBy = deductions.LastChangedBy;
                this.LastChangedDateTime = deductions.LastChangedDateTime;
            }
        }


        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// JsonProperty gives no explicit name, so the JSON key is the property name itself.
        /// Renaming this or any other property here changes the JSON keys that are read and
        /// written.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int PersonnelSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int AccountCode { get; set; }
        /// <summary>
        /// SubAccountCode and Exempt are bytes, so JSON values outside 0 to 255 cannot be read into
        /// them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public byte SubAccountCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PayCycle { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string GrossToUse { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Rate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Limit { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double EmployeeRate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double EmployeeLimit { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double MaxDeduction { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool LockMaxDeduction { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool LockDeducted { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string TaxState { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public byte Exempt { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StateExempt { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Perpetual { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the Deductions that Get finds for SeqNum, or a new one when Get returns null,
        /// with every mapped field overwritten from this instance. The renamed properties are
        /// written back to their short model names, for example PersonnelSeqNum to PerSeqNum and
        /// AccountCode to Act. The audit fields come from the payload as well.
        /// </summary>
        public Deductions GenerateModel()
        {
            Deductions item = Deductions.Get(this.SeqNum);
            if (item == null)
            {
                item = new Deductions();
            }
            item.SeqNum = this.SeqNum;
            item.PerSeqNum = this.PersonnelSeqNum;
            item.Type = this.Type;
            item.Desc = this.Description;
            item.Act = this.AccountCode;
            item.Sub = this.SubAccountCode;
            item.PayCycle = this.PayCycle;
            item.GrossToUse = this.GrossToUse;
            item.Rate = this.Rate;
            item.Limit = this.Limit;
            item.EmpRate = this.EmployeeRate;
            item.EmpLimit = this.EmployeeLimit;
            item.MaxDeduction = this.MaxDeduction;
            item.LockMaxDeduction = this.LockMaxDeduction;
            item.LockDeducted = this.LockDeducted;
            item.TaxState = this.TaxState;
            item.Exempt = this.Exempt;
            item.StateExempt = this.StateExempt;
            item.Perpetual = this.Perpetual;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "DeductionsJsonModel";
        }

        /// <summary>
        /// Equal when SeqNum matches, regardless of the other fields. For example, two models with
        /// SeqNum 5 but different Rate values compare equal, while any object of another type
        /// compares false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is DeductionsJsonModel &&
                   ((DeductionsJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Hashes SeqNum alone so that it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Produces one model per input item, in input order. A null list gives an empty list, and
        /// a null item gives a default-filled model.
        /// </summary>
        public static List<DeductionsJsonModel> ToJsonModel(List<Deductions> models)
        {
            List<DeductionsJsonModel> items = new List<DeductionsJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    items.Add(new DeductionsJsonModel(model));
                }
            }
            return items;
        }

        #endregion
    }
}
