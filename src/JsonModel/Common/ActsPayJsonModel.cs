/*
 * Converts an ActsPay object to and from a Newtonsoft.Json shape: the public constructor and
 * ToJsonModel map outward, and GenerateModel maps back. The four Date fields are read and written
 * through ZenlavoDateConverter, while the money, rate, flag and GST fields pass through with no
 * conversion. GenerateModel writes every field onto the object ActsPay.Get returns for SeqNum, or
 * onto a new ActsPay when Get returns null. The private constructor supplies defaults when
 * Newtonsoft deserializes, and equality and hashing rest on SeqNum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Json model for ActsPay
    /// </summary>
    [JsonObject]
    public class ActsPayJsonModel
    {
        /// <summary>
        /// Json constructor 
        /// </summary>
        [JsonConstructor]
        private ActsPayJsonModel()
        {
            // These defaults apply both to deserialized JSON that omits a field and to a null
            // source model, because the public constructor chains to this one first.
            this.SeqNum = 0;
            this.Tagged = false;
            this.Inv_Num = "";
            // Inv_Date, Due_Date, Date_Paid and Trans_Date all start null, like the audit
            // timestamps. An entry with no payment date therefore keeps Date_Paid null through
            // both conversions.
            this.Inv_Date = null;
            this.Supplier = "";
            this.Due_Date = null;
            // Money and rate fields are doubles that start at 0. Discountable, Non_Disc and
            // Inv_Tot are stored exactly as given and are not recomputed from one another here.
            this.Disc_Rate = 0;
            this.Discountable = 0;
            this.Inv_Tot = 0;
            this.Non_Disc = 0;
            this.Date_Paid = null;
            this.Chk_Num = "";
            this.Status = "";
            this.Chk_Act = "";
            this.Trans_Date = null;
            // Booleans default to false. A JSON body that omits Tagged, Source, ERRM,
            // EditedAfterCosting or GSTIncluded therefore clears that flag when GenerateModel
            // writes the model back.
            this.Source = false;
            this.ERRM = false;
            this.Origin = 0;
            this.EditedAfterCosting = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            // The GST fields default to not included, an empty account code and a rate of 0.
            this.GSTIncluded = false;
            this.GSTTaxActCode = "";
            this.GSTTaxRate = 0;
        }
		/// <summary>
		/// Convert model to Json Model
		/// </summary>
		/// <param name="actspay">Model</param>
		public ActsPayJsonModel(Model.Common.ActsPay actspay)
            : this()
        {
            // A null actspay leaves the model at the defaults set by the chained this() call, so
            // SeqNum is 0.
            if (actspay != null)
            {
                // Each property is copied under the same name with no transformation. Adding a
                // property to ActsPay means updating this block, GenerateModel and the private
                // constructor together.
                this.SeqNum = actspay.SeqNum;
                this.Tagged = actspay.Tagged;
                this.Inv_Num = actspay.Inv_Num;
                this.Inv_Date = actspay.Inv_Date;
                this.Supplier = actspay.Supplier;
                this.Due_Date = actspay.Due_Date;
                this.Disc_Rate = actspay.Disc_Rate;
                this.Discountable = actspay.Discountable;
                this.Inv_Tot = actspay.Inv_Tot;
                this.Non_Disc = actspay.Non_Disc;
                this.Date_Paid = actspay.Date_Paid;
                this.Chk_Num = actspay.Chk_Num;
                this.Status = actspay.Status;
                this.Chk_Act = actspay.Chk_Act;
                this.Trans_Date = actspay.Trans_Date;
                this.Source = actspay.Source;
                this.ERRM = actspay.ERRM;
                this.Origin = actspay.Origin;
                this.EditedAfterCosting = actspay.EditedAfterCosting;
                this.InsertedBy = actspay.InsertedBy;
                this.InsertedDateTime = actspay.InsertedDateTime;
                this.LastChangedBy = actspay.LastChangedBy;
                this.LastChangedDateTime = actspay.LastChangedDateTime;
                this.GSTIncluded = actspay.GSTIncluded;
                this.GSTTaxActCode = actspay.GSTTaxActCode;
                this.GSTTaxRate = actspay.GSTTaxRate;
			}
		}

        /// <summary>
        /// Unique ID of table
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// True if this entry has been tagged by a user
        /// </summary>
        [JsonProperty]
        public bool Tagged { get; set; }

        /// <summary>
        /// Invoice Number
        /// </summary>
        [JsonProperty]
        public String Inv_Num { get; set; }

        /// <summary>
        /// Invoice date
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }

        /// <summary>
        /// Supplier
        /// </summary>
        [JsonProperty]
        public String Supplier { get; set; }

        /// <summary>
        /// Date Due
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Due_Date { get; set; }

        /// <summary>
        /// Discount Rate
        /// </summary>
        [JsonProperty]
        public double Disc_Rate { get; set; }

        /// <summary>
        /// Total of discountable charges
        /// </summary>
        [JsonProperty]
        public double Discountable { get; set; }

        /// <summary>
        /// Total of entry
        /// </summary>
        [JsonProperty]
        public double Inv_Tot { get; set; }

        /// <summary>
        /// Non-Discountable
        /// </summary>
        [JsonProperty]
        public double Non_Disc { get; set; }

        /// <summary>
        /// Date the invoice was paid
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Paid { get; set; }

        /// <summary>
        /// Check Number
        /// </summary>
        [JsonProperty]
        public String Chk_Num { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty]
        public String Status { get; set; }

        /// <summary>
        /// Check Account (Used for manually entered checks from ZENLAVO)
        /// </summary>
        [JsonProperty]
        public String Chk_Act { get; set; }

        /// <summary>
        /// Transaction Date (may not equal date paid)
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Trans_Date { get; set; }

        /// <summary>
        /// Source, ERRM and Origin are copied under the same names in both directions with no
        /// conversion.
        /// </summary>
        [JsonProperty]
        public bool Source { get; set; }

        [JsonProperty]
        public bool ERRM { get; set; }

        [JsonProperty]
        public int Origin { get; set; }

        /// <summary>
        /// Edited after Costing
        /// </summary>
        [JsonProperty]
        public bool EditedAfterCosting { get; set; }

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
        /// GST Included
        /// </summary>
        [JsonProperty]
        public bool GSTIncluded { get; set; }

        /// <summary>
        /// GST Account
        /// </summary>
        [JsonProperty]
        public String GSTTaxActCode { get; set; }

        /// <summary>
        /// GST Tax Rate
        /// </summary>
        [JsonProperty]
        public double GSTTaxRate { get; set; }

		/// <summary>
		/// Convert Json Model to ActsPay
		/// </summary>
		/// <returns></returns>
		public Model.Common.ActsPay GenerateModel()
        {
			// The lookup key is SeqNum, so the JSON values are written onto whatever Get returns
			// for that key. When the JSON omits SeqNum, the lookup uses 0.
			Model.Common.ActsPay result = Model.Common.ActsPay.Get(this.SeqNum);
            // When Get finds nothing, a new ActsPay takes its place, so this method does not
            // return null.
            if (result == null)
            {
                result = new Model.Common.ActsPay();
            }

            // Every field is overwritten. A field missing from the JSON carries its constructor
            // default (an empty string, 0, false or null) onto the fetched object.
            result.SeqNum = this.SeqNum;
            result.Tagged = this.Tagged;
            result.Inv_Num = this.Inv_Num;
            // Date values are assigned directly. Their JSON text form comes from the
            // ZenlavoDateConverter attribute on each Date property, which Newtonsoft applies when
            // reading and writing those properties.
            result.Inv_Date = this.Inv_Date;
            result.Supplier = this.Supplier;
            result.Due_Date = this.Due_Date;
            result.Disc_Rate = this.Disc_Rate;
            result.Discountable = this.Discountable;
            result.Inv_Tot = this.Inv_Tot;
            result.Non_Disc = this.Non_Disc;
            result.Date_Paid = this.Date_Paid;
            result.Chk_Num = this.Chk_Num;
            result.Status = this.Status;
            result.Chk_Act = this.Chk_Act;
            result.Trans_Date = this.Trans_Date;
            result.Source = this.Source;
            result.ERRM = this.ERRM;
            result.Origin = this.Origin;
            result.EditedAfterCosting = this.EditedAfterCosting;
            result.InsertedBy = this.InsertedBy;
            result.InsertedDateTime = this.InsertedDateTime;
            result.LastChangedBy = this.LastChangedBy;
            result.LastChangedDateTime = this.LastChangedDateTime;
            result.GSTIncluded = this.GSTIncluded;
            result.GSTTaxActCode = this.GSTTaxActCode;
            result.GSTTaxRate = this.GSTTaxRate;

            return result;
		}

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed type label with no invoice data.
            return "ActsPayJsonModel";
        }

        /// <summary>
        /// Equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only SeqNum decides equality. Two entries with different invoice numbers but the
            // same SeqNum compare equal.
            return obj != null && obj is ActsPayJsonModel && ((ActsPayJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so SeqNum must not change while the model
            // sits in a hashed collection.
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// Convert Models to Json Models
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<ActsPayJsonModel> ToJsonModel(List<Model.Common.ActsPay> models)
        {
            // A null input yields an empty list, not null.
            List<ActsPayJsonModel> result = new List<ActsPayJsonModel>();
            if (models != null)
            {
                foreach(Model.Common.ActsPay model in models)
                {
					// A null element becomes an all-default model rather than being skipped, and
					// the input order is kept.
					result.Add(new ActsPayJsonModel(model));
				}
            }
            return result;
        }

    }
}
