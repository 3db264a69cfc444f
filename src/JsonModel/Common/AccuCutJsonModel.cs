/*
 * Converts an AccuCut object to and from a Newtonsoft.Json shape with the same property names and
 * types. One object is converted by the public constructor and a list by ToJsonModel.
 * GenerateModel goes the other way: it writes every field onto the object AccuCut.Get returns for
 * SeqNum, or onto a new AccuCut when Get returns null. Newtonsoft uses the private constructor
 * when reading JSON, so any field the JSON omits keeps that constructor's default. Equals and
 * GetHashCode both depend on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Json model for AccuCut
    /// </summary>
    [JsonObject]
    public class AccuCutJsonModel
    {
        /// <summary>
        /// Json constructor 
        /// </summary>
        [JsonConstructor]
        private AccuCutJsonModel()
        {
            // Strings start as empty strings and numbers start at 0, so both a JSON body with
            // missing fields and a null source model give defined values. The only defaults that
            // are null are the two audit timestamps below.
            this.SeqNum = 0;
            this.OrderNumber = "";
            this.OrderLine = 0;
            this.WOLine = 0;
            this.ItemCode = "";
            this.ItemStyle = "";
            this.ItemColor = "";
            this.RollNumber = "";
            this.CutDyeLot = "";
            this.CutUOM = "";
            this.CutLength = 0;
            this.ActualLengthCut = 0;
            this.RollWidth = 0;
            this.RollAssignedAcCut = "";
            this.CustomerName = "";
            this.CustomerAddress = "";
            this.CutStatus = "";
            this.Export = "";
            this.Cancel = "";
            this.Manual = "";
            // CutDate is a plain int, not a date type, so it is carried as a number in both
            // directions with no conversion. Its default is 0.
            this.CutDate = 0;
            this.DeleteMsg = "";
            this.Store = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
		/// <summary>
		/// Convert model to Json Model
		/// </summary>
		/// <param name="accucut">Model</param>
		public AccuCutJsonModel(Model.Common.AccuCut accucut)
            : this()
        {
            // A null accucut is allowed. The chained this() call has already set the defaults, so
            // the result is an all-default model with SeqNum 0.
            if (accucut != null)
            {
                // Each property is copied one-to-one under the same name. A property added to
                // AccuCut must also be added here, in GenerateModel and in the private
                // constructor, or it will not travel through JSON.
                this.SeqNum = accucut.SeqNum;
                this.OrderNumber = accucut.OrderNumber;
                this.OrderLine = accucut.OrderLine;
                this.WOLine = accucut.WOLine;
                this.ItemCode = accucut.ItemCode;
                this.ItemStyle = accucut.ItemStyle;
                this.ItemColor = accucut.ItemColor;
                this.RollNumber = accucut.RollNumber;
                this.CutDyeLot = accucut.CutDyeLot;
                this.CutUOM = accucut.CutUOM;
                this.CutLength = accucut.CutLength;
                this.ActualLengthCut = accucut.ActualLengthCut;
                this.RollWidth = accucut.RollWidth;
                this.RollAssignedAcCut = accucut.RollAssignedAcCut;
                this.CustomerName = accucut.CustomerName;
                this.CustomerAddress = accucut.CustomerAddress;
                this.CutStatus = accucut.CutStatus;
                this.Export = accucut.Export;
                this.Cancel = accucut.Cancel;
                this.Manual = accucut.Manual;
                this.CutDate = accucut.CutDate;
                this.DeleteMsg = accucut.DeleteMsg;
                this.Store = accucut.Store;
                this.InsertedBy = accucut.InsertedBy;
                this.InsertedDateTime = accucut.InsertedDateTime;
                this.LastChangedBy = accucut.LastChangedBy;
                this.LastChangedDateTime = accucut.LastChangedDateTime;
			}
		}

        /// <summary>
        /// Unique ID of table
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// OrderNumber
        /// </summary>
        [JsonProperty]
        public String OrderNumber { get; set; }

        /// <summary>
        /// Order Line
        /// </summary>
        [JsonProperty]
        public int OrderLine { get; set; }

        /// <summary>
        /// Work Order Line Number
        /// </summary>
        [JsonProperty]
        public int WOLine { get; set; }

        /// <summary>
        /// Item Code
        /// </summary>
        [JsonProperty]
        public String ItemCode { get; set; }

        /// <summary>
        /// Item Style
        /// </summary>
        [JsonProperty]
        public String ItemStyle { get; set; }

        /// <summary>
        /// Item Color
        /// </summary>
        [JsonProperty]
        public String ItemColor { get; set; }

        /// <summary>
        /// Roll Number
        /// </summary>
        [JsonProperty]
        public String RollNumber { get; set; }

        /// <summary>
        /// Cut Dyelot
        /// </summary>
        [JsonProperty]
        public String CutDyeLot { get; set; }

        /// <summary>
        /// Cut UOM
        /// </summary>
        [JsonProperty]
        public String CutUOM { get; set; }

        /// <summary>
        /// Cut Length
        /// </summary>
        [JsonProperty]
        public double CutLength { get; set; }

        /// <summary>
        /// Actual Cut Lenght
        /// </summary>
        [JsonProperty]
        public double ActualLengthCut { get; set; }

        /// <summary>
        /// Roll Width
        /// </summary>
        [JsonProperty]
        public double RollWidth { get; set; }

        /// <summary>
        /// Roll Assigned At Cut
        /// </summary>
        [JsonProperty]
        public String RollAssignedAcCut { get; set; }

        /// <summary>
        /// Customer Name
        /// </summary>
        [JsonProperty]
        public String CustomerName { get; set; }

        /// <summary>
        /// Customer Address
        /// </summary>
        [JsonProperty]
        public String CustomerAddress { get; set; }

        /// <summary>
        /// Cut Status
        /// </summary>
        [JsonProperty]
        public String CutStatus { get; set; }

        /// <summary>
        /// Structured Column: Export
        /// </summary>
        [JsonProperty]
        public String Export { get; set; }

        /// <summary>
        /// Structured Column: Cancel
        /// </summary>
        [JsonProperty]
        public String Cancel { get; set; }

        /// <summary>
        /// Structured Column: Manual
        /// </summary>
        [JsonProperty]
        public String Manual { get; set; }

        /// <summary>
        /// Cut Date
        /// </summary>
        [JsonProperty]
        public int CutDate { get; set; }

        /// <summary>
        /// Delete Message
        /// </summary>
        [JsonProperty]
        public String DeleteMsg { get; set; }

        /// <summary>
        /// Store ID
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// Inserted By User
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// LastChanged By User
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// LastChanged DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Convert Json Model to AccuCut
		/// </summary>
		/// <returns></returns>
		public Model.Common.AccuCut GenerateModel()
        {
			// The lookup key is SeqNum, so the JSON values are written onto whatever Get returns
			// for that key. When the JSON omits SeqNum, the lookup uses 0.
			Model.Common.AccuCut result = Model.Common.AccuCut.Get(this.SeqNum);
            // When Get finds nothing, a fresh AccuCut takes its place, so this method does not
            // return null.
            if (result == null)
            {
                result = new Model.Common.AccuCut();
            }

            // Every field is overwritten, including SeqNum and the audit fields. A field missing
            // from the incoming JSON arrives as its constructor default (an empty string, 0 or a
            // null timestamp) and replaces the value the fetched object held.
            result.SeqNum = this.SeqNum;
            result.OrderNumber = this.OrderNumber;
            result.OrderLine = this.OrderLine;
            result.WOLine = this.WOLine;
            result.ItemCode = this.ItemCode;
            result.ItemStyle = this.ItemStyle;
            result.ItemColor = this.ItemColor;
            result.RollNumber = this.RollNumber;
            result.CutDyeLot = this.CutDyeLot;
            result.CutUOM = this.CutUOM;
            result.CutLength = this.CutLength;
            result.ActualLengthCut = this.ActualLengthCut;
            result.RollWidth = this.RollWidth;
            result.RollAssignedAcCut = this.RollAssignedAcCut;
            result.CustomerName = this.CustomerName;
            result.CustomerAddress = this.CustomerAddress;
            result.CutStatus = this.CutStatus;
            result.Export = this.Export;
            result.Cancel = this.Cancel;
            result.Manual = this.Manual;
            result.CutDate = this.CutDate;
            result.DeleteMsg = this.DeleteMsg;
            result.Store = this.Store;
            result.InsertedBy = this.InsertedBy;
            result.InsertedDateTime = this.InsertedDateTime;
            result.LastChangedBy = this.LastChangedBy;
            result.LastChangedDateTime = this.LastChangedDateTime;

            return result;
		}

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed type label and no field values, so log lines and debugger views show
            // no record data.
            return "AccuCutJsonModel";
        }

        /// <summary>
        /// Equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Identity is SeqNum only, so two models that differ in every other field are equal
            // when SeqNum matches. For example, two default models with SeqNum 0 collapse into one
            // entry in a HashSet.
            return obj != null && obj is AccuCutJsonModel && ((AccuCutJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same single key that Equals compares, which keeps equal models in the
            // same hash bucket. Changing SeqNum after adding a model to a hashed collection makes
            // that entry impossible to find.
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// Convert Models to Json Models
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<AccuCutJsonModel> ToJsonModel(List<Model.Common.AccuCut> models)
        {
            // The result is a new list every time. A null input returns it empty rather than
            // returning null.
            List<AccuCutJsonModel> result = new List<AccuCutJsonModel>();
            if (models != null)
            {
                foreach(Model.Common.AccuCut model in models)
                {
					// Output order follows the input list. A null element is not skipped; the
					// constructor's null check turns it into an all-default model.
					result.Add(new AccuCutJsonModel(model));
				}
            }
            return result;
        }

    }
}
