/*
 * Converts ServPo records, which hold purchase order numbers, invoice data, quantities and costs,
 * to and from a Json.NET shape. The constructor and ToJsonModel copy model values outward one
 * field at a time. GenerateModel copies them back onto the record that ServPo.Get returns for
 * SeqNum, or onto a new ServPo when none is found. Only JsonProperty members take part in
 * serialization, and SeqNum alone decides equality and hashing.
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
    /// JSON model class for the ServPo table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ServPoJsonModel
    {
        #region Constructors
        /// <summary>
        /// This parameterless constructor is the one Json.NET uses, so fields absent from the JSON
        /// end up as "", 0 or null. For example, a payload carrying only PoNum produces SeqNum 0
        /// and every cost at 0.
        /// </summary>
        [JsonConstructor]
        private ServPoJsonModel()
        {
            this.SeqNum = 0;
            this.PoNum = "";
            this.PoLine = 0;
            this.Sup_InvNum = "";
            this.Sup_InvDate = 0;
            this.Qty_Rcvd = 0;
            this.UnitPrice = 0;
            this.Grs_Cost = 0;
            this.Net_Cost = 0;
            this.Load = 0;
            this.Freight = 0;
            this.ExtraSpace = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Create a ServPoJsonModel from a ServPo.
        /// </summary>
        /// <param name="servpo">ServPo</param>
        public ServPoJsonModel(ServPo servpo)
            : this()
        {
            // The chained constructor has already set the defaults, so a null ServPo yields a
            // default object rather than a null reference failure.
            if (servpo != null)
            {
                this.SeqNum = servpo.SeqNum;
                this.PoNum = servpo.PoNum;
                this.PoLine = servpo.PoLine;
                this.Sup_InvNum = servpo.Sup_InvNum;
                // Sup_InvDate is an int on both sides and is copied unchanged; no date parsing or
                // formatting happens in this class.
                this.Sup_InvDate = servpo.Sup_InvDate;
                // The quantity, price, cost, load and freight doubles pass through with no
                // rounding or unit conversion, so the JSON values match the stored ones exactly.
                this.Qty_Rcvd = servpo.Qty_Rcvd;
                this.UnitPrice = servpo.UnitPrice;
                this.Grs_Cost = servpo.Grs_Cost;
                this.Net_Cost = servpo.Net_Cost;
                this.Load = servpo.Load;
                this.Freight = servpo.Freight;
                this.ExtraSpace = servpo.ExtraSpace;
                this.InsertedBy = servpo.InsertedBy;
                this.InsertedDateTime = servpo.InsertedDateTime;
                this.LastChangedBy = servpo.LastChangedBy;
                this.LastChangedDateTime = servpo.LastChangedDateTime;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PoNum { get; set; }

        [JsonProperty]
        public int PoLine { get; set; }

        [JsonProperty]
        public string Sup_InvNum { get; set; }

        [JsonProperty]
        public int Sup_InvDate { get; set; }

        [JsonProperty]
        public double Qty_Rcvd { get; set; }

        [JsonProperty]
        public double UnitPrice { get; set; }

        [JsonProperty]
        public double Grs_Cost { get; set; }

        [JsonProperty]
        public double Net_Cost { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public string ExtraSpace { get; set; }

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
        /// <returns>ServPo</returns>
        public ServPo GenerateModel()
        {

            // The lookup key is SeqNum. When Get finds a record, that instance is edited; when it
            // does not, a new ServPo is created. Either way nothing is saved here.
            ServPo model = ServPo.Get(this.SeqNum);
            if (model == null)
            {
                model = new ServPo();
            }

            // Every mapped field is written, including the audit fields, so values left out of the
            // JSON overwrite the loaded record with the constructor defaults.
            model.SeqNum = this.SeqNum;
            model.PoNum = this.PoNum;
            model.PoLine = this.PoLine;
            model.Sup_InvNum = this.Sup_InvNum;
            model.Sup_InvDate = this.Sup_InvDate;
            model.Qty_Rcvd = this.Qty_Rcvd;
            model.UnitPrice = this.UnitPrice;
            model.Grs_Cost = this.Grs_Cost;
            model.Net_Cost = this.Net_Cost;
            model.Load = this.Load;
            model.Freight = this.Freight;
            model.ExtraSpace = this.ExtraSpace;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            // This returns a fixed type name, never field values, so logging the object shows no
            // record data.
            return "ServPoJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality looks only at SeqNum. Two ServPoJsonModel objects with different PoNum but
            // the same SeqNum are treated as the same entry.
            return obj != null && obj is ServPoJsonModel && ((ServPoJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash comes from SeqNum, the same key Equals uses, so hashed collections stay
            // consistent with equality.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<ServPoJsonModel> ToJsonModel(List<ServPo> models)
        {
            List<ServPoJsonModel> jsonmodels = new List<ServPoJsonModel>();
            // Null input yields an empty list. A null element still becomes a default-filled JSON
            // model, because the constructor tolerates null.
            if (models != null)
            {
                foreach (ServPo obj in models)
                {
                    jsonmodels.Add(new ServPoJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
