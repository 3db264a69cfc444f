using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Provides the ability to generate a JSON object from ZENLAVO Model.
    /// </summary>
    [JsonObject]
    public class RollTagJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RollTagJsonModel()
        {
            // Initialize properties that can't be null
            this.SeqNum = 0;
            // Strings start empty rather than null, so a JSON payload that omits a text field
            // still yields an empty string here.
            this.Pr_Code = "";
            this.Manf = "";
            this.Supplier = "";
            this.Style_Num = "";
            this.Style = "";
            this.ColorNum = "";
            this.Color = "";
            this.Backing = 0;
            this.BlankSpace2 = "";
            this.Roll_Num = "";
            this.Dye_Lot = "";
            this.Quality = 0;
            this.Width = 0;
            this.Beg_Length = 0;
            this.Amt_Used = 0;
            this.Amt_Resv = 0;
            this.Amt_Avail = 0;
            this.Grs_Cost = 0;
            this.Net_Cost = 0;
            this.Freight = 0;
            this.Frt_Code = "";
            // Inv_Date starts null and stays null when absent from the payload;
            // ZenlavoDateConverter handles it only when a value is present.
            this.Inv_Date = null;
            this.Sidemark = "";
            this.Date_Rcvd = null;
            this.Inv_Num = "";
            this.Roll_Cut = "";
            this.FiberType = 0;
            this.StyleType = 0;
            this.BlankSpace1 = "";
            this.Location = "";
            this.PrivLabelCo = "";
            this.PONumber = "";
            this.SoftReserve = false;
            this.Unit_Price = 0;
            this.ColorType = 0;
            this.Weight = 0;
            this.Pile = 0;
            this.ToxicityNum = "";
            this.Load = 0;
            this.Store = 0;
            this.SerialNo = "";
            this.UserName = "";
            this.Receiving = false;
            this.InsertedBy = "";
            // Audit timestamps are nullable DateTime, so a record with no insert or change time
            // serialises these as JSON null.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RollTag Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rolltag">ZENLAVO RollTag Model object.</param>
        public RollTagJsonModel(Model.Common.RollTag rolltag)
            : this()
        {
            // A null RollTag leaves every property at the defaults set by the private constructor,
            // so the result is an empty tag with SeqNum 0, never an exception.
            if (rolltag != null)
            {
                // SeqNum is the key used by Equals, GetHashCode and GenerateModel, so it must be
                // copied for the JSON object to map back to the same stored tag.
                this.SeqNum = rolltag.SeqNum;
                this.Pr_Code = rolltag.Pr_Code;
                this.Manf = rolltag.Manf;
                this.Supplier = rolltag.Supplier;
                this.Style_Num = rolltag.Style_Num;
                this.Style = rolltag.Style;
                this.ColorNum = rolltag.ColorNum;
                this.Color = rolltag.Color;
                this.Backing = rolltag.Backing;
                this.BlankSpace2 = rolltag.BlankSpace2;
                this.Roll_Num = rolltag.Roll_Num;
                this.Dye_Lot = rolltag.Dye_Lot;
                this.Quality = rolltag.Quality;
                // Width, lengths, amounts, costs and freight are doubles and pass through
                // unrounded, so JSON carries the full binary value, e.g. 12.1 rather than a fixed
                // two places.
                this.Width = rolltag.Width;
                this.Beg_Length = rolltag.Beg_Length;
                this.Amt_Used = rolltag.Amt_Used;
                this.Amt_Resv = rolltag.Amt_Resv;
                this.Amt_Avail = rolltag.Amt_Avail;
                this.Grs_Cost = rolltag.Grs_Cost;
                this.Net_Cost = rolltag.Net_Cost;
                this.Freight = rolltag.Freight;
                this.Frt_Code = rolltag.Frt_Code;
                // The Date object reference is shared with the model, not cloned, so both objects
                // point at the same Date instance after this line.
                this.Inv_Date = rolltag.Inv_Date;
                this.Sidemark = rolltag.Sidemark;
                this.Date_Rcvd = rolltag.Date_Rcvd;
                this.Inv_Num = rolltag.Inv_Num;
                this.Roll_Cut = rolltag.Roll_Cut;
                this.FiberType = rolltag.FiberType;
                this.StyleType = rolltag.StyleType;
                this.BlankSpace1 = rolltag.BlankSpace1;
                this.Location = rolltag.Location;
                this.PrivLabelCo = rolltag.PrivLabelCo;
                this.PONumber = rolltag.PONumber;
                this.SoftReserve = rolltag.SoftReserve;
                this.Unit_Price = rolltag.Unit_Price;
                this.ColorType = rolltag.ColorType;
                this.Weight = rolltag.Weight;
                this.Pile = rolltag.Pile;
                this.ToxicityNum = rolltag.ToxicityNum;
                this.Load = rolltag.Load;
                this.Store = rolltag.Store;
                this.SerialNo = rolltag.SerialNo;
                this.UserName = rolltag.UserName;
                this.Receiving = rolltag.Receiving;
                this.InsertedBy = rolltag.InsertedBy;
                this.InsertedDateTime = rolltag.InsertedDateTime;
                this.LastChangedBy = rolltag.LastChangedBy;
                this.LastChangedDateTime = rolltag.LastChangedDateTime;
            }
        }
        #endregion

        #region Instance Properties (Public)

        /// <summary>
        /// Gets or Sets SeqNum for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or Sets Pr_Code for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Pr_Code { get; set; }

        /// <summary>
        /// Gets or Sets Manf for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Manf { get; set; }

        /// <summary>
        /// Gets or Sets Supplier for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Supplier { get; set; }

        /// <summary>
        /// Gets or Sets Style_Num for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Style_Num { get; set; }

        /// <summary>
        /// Gets or Sets Style for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Style { get; set; }

        /// <summary>
        /// Gets or Sets ColorNum for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string ColorNum { get; set; }

        /// <summary>
        /// Gets or Sets Color for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Color { get; set; }

        /// <summary>
        /// Gets or Sets Backing for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int Backing { get; set; }

        /// <summary>
        /// Gets or Sets BlankSpace2 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string BlankSpace2 { get; set; }

        /// <summary>
        /// Gets or Sets Roll_Num for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Roll_Num { get; set; }

        /// <summary>
        /// Gets or Sets Dye_Lot for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Dye_Lot { get; set; }

        /// <summary>
        /// Gets or Sets Quality for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int Quality { get; set; }

        /// <summary>
        /// Gets or Sets Width for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Width { get; set; }

        /// <summary>
        /// Gets or Sets Beg_Length for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Beg_Length { get; set; }

        /// <summary>
        /// Gets or Sets Amt_Used for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Amt_Used { get; set; }

        /// <summary>
        /// Gets or Sets Amt_Resv for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Amt_Resv { get; set; }

        /// <summary>
        /// Gets or Sets Amt_Avail for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Amt_Avail { get; set; }

        /// <summary>
        /// Gets or Sets Grs_Cost for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Grs_Cost { get; set; }

        /// <summary>
        /// Gets or Sets Net_Cost for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Net_Cost { get; set; }

        /// <summary>
        /// Gets or Sets Freight for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Freight { get; set; }

        /// <summary>
        /// Gets or Sets Frt_Code for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Frt_Code { get; set; }

        /// <summary>
        /// Gets or Sets Inv_Date for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Model.Types.Date Inv_Date { get; set; }
        /// <summary>
        /// Gets or Sets Sidemark for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Sidemark { get; set; }

        /// <summary>
        /// Gets or Sets Date_Rcvd for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Model.Types.Date Date_Rcvd { get; set; }

        /// <summary>
        /// Gets or Sets Inv_Num for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Gets or Sets Roll_Cut for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Roll_Cut { get; set; }

        /// <summary>
        /// Gets or Sets FiberType for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int FiberType { get; set; }

        /// <summary>
        /// Gets or Sets StyleType for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int StyleType { get; set; }

        /// <summary>
        /// Gets or Sets BlankSpace1 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string BlankSpace1 { get; set; }

        /// <summary>
        /// Gets or Sets Location for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// Gets or Sets PrivLabelCo for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string PrivLabelCo { get; set; }

        /// <summary>
        /// Gets or Sets PONumber for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string PONumber { get; set; }

        /// <summary>
        /// Gets or Sets SoftReserve for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool SoftReserve { get; set; }

        /// <summary>
        /// Gets or Sets Unit_Price for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Unit_Price { get; set; }

        /// <summary>
        /// Gets or Sets ColorType for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int ColorType { get; set; }

        /// <summary>
        /// Gets or Sets Weight for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Weight { get; set; }

        /// <summary>
        /// Gets or Sets Pile for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Pile { get; set; }

        /// <summary>
        /// Gets or Sets ToxicityNum for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string ToxicityNum { get; set; }

        /// <summary>
        /// Gets or Sets Load for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public double Load { get; set; }

        /// <summary>
        /// Gets or Sets Store for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// Gets or Sets SerialNo for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string SerialNo { get; set; }

        /// <summary>
        /// Gets or Sets UserName for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets Receiving for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool Receiving { get; set; }

        /// <summary>
        /// Gets or Sets InsertedBy for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or Sets InsertedDateTime for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or Sets LastChangedBy for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or Sets LastChangedDateTime for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Copies the properties of this JSON Model onto the existing ZENLAVO Model with the same key,
        /// or onto a new ZENLAVO Model if none exists, then returns that ZENLAVO Model.
        /// </summary>
        /// <returns>ZENLAVO Model object.</returns>
        public Model.Common.RollTag GenerateModel()
        {
            // The existing tag is looked up by SeqNum so the JSON values overwrite a stored record
            // in place; SeqNum 0 or an unknown number falls through to a new tag.
            Model.Common.RollTag rolltag = Model.Common.RollTag.Get(SeqNum);
            if (rolltag == null)
            {
                // Only reached when Get returns null; the new tag then receives every field below,
                // including SeqNum, from this JSON object.
                rolltag = new Model.Common.RollTag();
            }

            // Every field is assigned unconditionally, so a property missing from the incoming
            // JSON overwrites the stored value with its constructor default, e.g. an empty string
            // or 0.
            rolltag.SeqNum = this.SeqNum;
            rolltag.Pr_Code = this.Pr_Code;
            rolltag.Manf = this.Manf;
            rolltag.Supplier = this.Supplier;
            rolltag.Style_Num = this.Style_Num;
            rolltag.Style = this.Style;
            rolltag.ColorNum = this.ColorNum;
            rolltag.Color = this.Color;
            rolltag.Backing = this.Backing;
            rolltag.BlankSpace2 = this.BlankSpace2;
            rolltag.Roll_Num = this.Roll_Num;
            rolltag.Dye_Lot = this.Dye_Lot;
            rolltag.Quality = this.Quality;
            rolltag.Width = this.Width;
            rolltag.Beg_Length = this.Beg_Length;
            rolltag.Amt_Used = this.Amt_Used;
            rolltag.Amt_Resv = this.Amt_Resv;
            rolltag.Amt_Avail = this.Amt_Avail;
            rolltag.Grs_Cost = this.Grs_Cost;
            rolltag.Net_Cost = this.Net_Cost;
            rolltag.Freight = this.Freight;
            rolltag.Frt_Code = this.Frt_Code;
            // The same Date instance is handed to the model, so a later change to it through
            // either object is visible in both.
            rolltag.Inv_Date = this.Inv_Date;
            rolltag.Sidemark = this.Sidemark;
            rolltag.Date_Rcvd = this.Date_Rcvd;
            rolltag.Inv_Num = this.Inv_Num;
            rolltag.Roll_Cut = this.Roll_Cut;
            rolltag.FiberType = this.FiberType;
            rolltag.StyleType = this.StyleType;
            rolltag.BlankSpace1 = this.BlankSpace1;
            rolltag.Location = this.Location;
            rolltag.PrivLabelCo = this.PrivLabelCo;
            rolltag.PONumber = this.PONumber;
            rolltag.SoftReserve = this.SoftReserve;
            rolltag.Unit_Price = this.Unit_Price;
            rolltag.ColorType = this.ColorType;
            rolltag.Weight = this.Weight;
            rolltag.Pile = this.Pile;
            rolltag.ToxicityNum = this.ToxicityNum;
            rolltag.Load = this.Load;
            rolltag.Store = this.Store;
            rolltag.SerialNo = this.SerialNo;
            rolltag.UserName = this.UserName;
            rolltag.Receiving = this.Receiving;
            rolltag.InsertedBy = this.InsertedBy;
            // Audit fields are copied from the JSON as well, so whatever the client sent replaces
            // the stored insert and change stamps.
            rolltag.InsertedDateTime = this.InsertedDateTime;
            rolltag.LastChangedBy = this.LastChangedBy;
            rolltag.LastChangedDateTime = this.LastChangedDateTime;

            // The returned tag is not saved here; the caller decides whether and when to persist
            // it.
            return rolltag;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RollTagJsonModel'.</returns>
        public override string ToString()
        {
            // A fixed type name is returned, so two different tags print identically; use SeqNum
            // to tell them apart in logs.
            return "RollTagJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by SeqNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by SeqNum only: two objects with SeqNum 5 are equal even if every other
            // field differs, and all default-built objects (SeqNum 0) are equal to each other.
            return null != obj && obj is RollTagJsonModel && ((RollTagJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// This function is suitable for hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>An Int32 used for hashing algorithms and data structures such as hash tables.</returns>
        public override int GetHashCode()
        {
            // Hashes on SeqNum alone to stay consistent with Equals; changing SeqNum while the
            // object sits in a HashSet or dictionary key will lose it.
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Converts the RollTags Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RollTags Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RollTagJsonModel> ToJsonModel(List<Model.Common.RollTag> models)
        {
            // Always returns a list, empty when the input is null or empty, so callers need no
            // null check.
            List<RollTagJsonModel> jsonModels = new List<RollTagJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RollTag m in models)
                {
                    // A null element in the input becomes a default tag with SeqNum 0 rather than
                    // being skipped, so the output count always equals the input count.
                    jsonModels.Add(new RollTagJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
