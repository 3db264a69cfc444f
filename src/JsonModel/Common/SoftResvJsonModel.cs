/*
 * Translates SoftResv reservation records to a JSON shape whose property names differ from the
 * model's, for example ProductCode for PR_Code. Along the way it converts the reserved amount
 * between stored and display units. The constructor and ToJsonModel map models outward, passing
 * Amt_Resv through UnitQuantityConversionHelper.AdjustQuantityToDisplay keyed by the product code.
 * GenerateModel reloads the record by SeqNum and reverses the amount with
 * AdjustQuantityFromDisplay, using the JSON ProductCode. The two date fields go through
 * ZenlavoDateConverter, and equality depends on SeqNum only.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the SoftResv table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SoftResvJsonModel
    {
        #region Constructors
        /// <summary>
        /// Json.NET calls this constructor, so missing properties stay at "", 0 or null. Both
        /// reservation dates start null.
        /// </summary>
        [JsonConstructor]
        private SoftResvJsonModel()
        {
            this.SeqNum = 0;
            this.ProductCode = "";
            this.RollItemNumber = "";
            this.ItemSeqNum = 0;
            this.CustomerName = "";
            this.Salesperson = "";
            this.AmountReserved = 0;
            this.ReservePeriod = 0;
            this.BeginningDate = null;
            this.ExpirationDate = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Create a SoftResvJsonModel from a SoftResv.
        /// </summary>
        /// <param name="softresv">SoftResv</param>
        public SoftResvJsonModel(SoftResv softresv)
            : this()
        {
            // When softresv is null the defaults are kept, giving SeqNum 0 and AmountReserved 0.
            if (softresv != null)
            {
                this.SeqNum = softresv.SeqNum;
                this.ProductCode = softresv.PR_Code;
                this.RollItemNumber = softresv.Roll_Num;
                this.ItemSeqNum = softresv.ItemSeqNum;
                this.CustomerName = softresv.Cust_Name;
                this.Salesperson = softresv.Salesman;
                // The amount is scaled for display according to PR_Code. A change to this
                // conversion must match AdjustQuantityFromDisplay in GenerateModel, or saved
                // amounts will drift.
                this.AmountReserved = UnitQuantityConversionHelper.AdjustQuantityToDisplay(softresv.PR_Code, softresv.Amt_Resv);
                this.ReservePeriod = softresv.Resv_Period;
                this.BeginningDate = softresv.Beg_Date;
                this.ExpirationDate = softresv.Exp_Date;
                this.InsertedBy = softresv.InsertedBy;
                this.InsertedDateTime = softresv.InsertedDateTime;
                this.LastChangedBy = softresv.LastChangedBy;
                this.LastChangedDateTime = softresv.LastChangedDateTime;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public string RollItemNumber { get; set; }

        [JsonProperty]
        public int ItemSeqNum { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public string Salesperson { get; set; }

        [JsonProperty]
        public double AmountReserved { get; set; }

        [JsonProperty]
        public int ReservePeriod { get; set; }

        /// <summary>
        /// The custom Date type needs ZenlavoDateConverter to read and write JSON; without the
        /// attribute Json.NET cannot handle it as a date.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BeginningDate { get; set; }

        /// <summary>
        /// This uses the same converter as BeginningDate; both Date properties need it to be read
        /// or written.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ExpirationDate { get; set; }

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
        /// <returns>SoftResv</returns>
        public SoftResv GenerateModel()
        {

            // SeqNum picks the record to update. A new SoftResv is used when Get finds none, and
            // the model is returned without being saved.
            SoftResv model = SoftResv.Get(this.SeqNum);
            if (model == null)
            {
                model = new SoftResv();
            }

            model.SeqNum = this.SeqNum;
            model.PR_Code = this.ProductCode;
            model.Roll_Num = this.RollItemNumber;
            model.ItemSeqNum = this.ItemSeqNum;
            model.Cust_Name = this.CustomerName;
            model.Salesman = this.Salesperson;
            // The reverse conversion is keyed by the incoming ProductCode, not the stored PR_Code.
            // If the JSON changes the product, the amount is interpreted in the new product's
            // units.
            model.Amt_Resv = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.ProductCode, this.AmountReserved);
            model.Resv_Period = this.ReservePeriod;
            model.Beg_Date = this.BeginningDate;
            model.Exp_Date = this.ExpirationDate;
            // The audit fields are overwritten too, so omitting them in the JSON resets them to
            // the constructor defaults.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "SoftResvJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality ignores every field except SeqNum, so two reservations with different
            // amounts but the same SeqNum compare equal.
            return obj != null && obj is SoftResvJsonModel && ((SoftResvJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same key Equals compares.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<SoftResvJsonModel> ToJsonModel(List<SoftResv> models)
        {
            List<SoftResvJsonModel> jsonmodels = new List<SoftResvJsonModel>();
            // A null list becomes an empty one. Each element, in order, is converted with the
            // display adjustment above.
            if (models != null)
            {
                foreach (SoftResv obj in models)
                {
                    jsonmodels.Add(new SoftResvJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
