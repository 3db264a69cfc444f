/*
 * Maps StdDeductAct records, each linking a deduction to a W-2 box, account codes, a state and two
 * optional flags, to and from a Json.NET shape with renamed properties. The constructor and
 * ToJsonModel copy models outward and turn the model's nullable retirement and sick pay flags into
 * plain booleans. GenerateModel reloads the record by SeqNum, or creates a new one, and writes
 * every field back, including those booleans. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the StdDeductAct table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StdDeductActJsonModel
    {
        #region Constructors
        /// <summary>
        /// This is the constructor Json.NET uses. Missing flags become false, GrossToUse stays
        /// null, and the other strings become "".
        /// </summary>
        [JsonConstructor]
        private StdDeductActJsonModel()
        {
            this.SeqNum = 0;
            this.W2BoxNumber = "";
            this.AccountCode = "";
            this.IsRetirementPlan = false;
            this.IsThirdPartySickPay = false;
            this.GrossToUse = null;
            this.State = "";
            this.AU_AccountCodes = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Create a StdDeductActJsonModel from a StdDeductAct.
        /// </summary>
        /// <param name="stddeductact">StdDeductAct</param>
        public StdDeductActJsonModel(StdDeductAct stddeductact)
            : this()
        {
            // A null source keeps these defaults rather than throwing.
            if (stddeductact != null)
            {
                this.SeqNum = stddeductact.SeqNum;
                this.W2BoxNumber = stddeductact.W2BoxNo;
                this.AccountCode = stddeductact.Act;
                // A null RetirementPlan on the model is sent as false, so JSON cannot tell unset
                // from false; the same holds for ThirdPartySickPay on the next line.
                this.IsRetirementPlan = stddeductact.RetirementPlan != null ? stddeductact.RetirementPlan.Value : false;
                this.IsThirdPartySickPay = stddeductact.ThirdPartySickPay != null ? stddeductact.ThirdPartySickPay.Value : false;
                // GrossToUse is copied as is, so a null on the model stays null in the JSON,
                // unlike the two flags above.
                this.GrossToUse = stddeductact.GrossToUse;
                this.State = stddeductact.State;
                this.AU_AccountCodes = stddeductact.ActCodes;
                this.InsertedBy = stddeductact.InsertedBy;
                this.InsertedDateTime = stddeductact.InsertedDateTime;
                this.LastChangedBy = stddeductact.LastChangedBy;
                this.LastChangedDateTime = stddeductact.LastChangedDateTime;
            }

        }
        #endregion


        #region Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string W2BoxNumber { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public bool IsRetirementPlan { get; set; }

        [JsonProperty]
        public bool IsThirdPartySickPay { get; set; }

        [JsonProperty]
        public string GrossToUse { get; set; }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public string AU_AccountCodes { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Convert JSON object to ZENLAVO Model object. 
        /// GenerateModel() should create a new model object if not found.
        /// </summary>
        /// <returns>StdDeductAct</returns>
        public StdDeductAct GenerateModel()
        {

            // SeqNum selects the record. A new StdDeductAct is used when Get returns null, and the
            // model is returned without being saved.
            StdDeductAct model = StdDeductAct.Get(this.SeqNum);
            if (model == null)
            {
                model = new StdDeductAct();
            }

            model.SeqNum = this.SeqNum;
            model.W2BoxNo = this.W2BoxNumber;
            model.Act = this.AccountCode;
            // The flags are written back as definite values. A record whose flag was null before
            // the round trip comes back holding false.
            model.RetirementPlan = this.IsRetirementPlan;
            model.ThirdPartySickPay = this.IsThirdPartySickPay;
            model.GrossToUse = this.GrossToUse;
            model.State = this.State;
            model.ActCodes = this.AU_AccountCodes;
            // The audit fields are overwritten too, so omitting them from the JSON resets them to
            // the constructor defaults.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "StdDeductActJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two objects are equal whenever their SeqNum matches, even if the account codes or
            // state differ.
            return obj != null && obj is StdDeductActJsonModel && ((StdDeductActJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes SeqNum, the same key Equals compares.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<StdDeductActJsonModel> ToJsonModel(List<StdDeductAct> models)
        {
            List<StdDeductActJsonModel> jsonmodels = new List<StdDeductActJsonModel>();
            // A null list gives an empty result. Elements keep their order, and a null element
            // maps to a default object with both flags false.
            if (models != null)
            {
                foreach (StdDeductAct obj in models)
                {
                    jsonmodels.Add(new StdDeductActJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
