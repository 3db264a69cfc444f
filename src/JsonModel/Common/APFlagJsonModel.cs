/*
 * Converts Zenlavo.Model.Common.APFlag records to and from JSON. The public constructor and
 * ToJsonModel copy records out. Json.NET builds an instance through the private constructor and
 * fills it, and GenerateModel then writes every field onto the record Get finds for SeqNum, or
 * onto a new one. The two Date fields go through ZenlavoDateConverter, while the audit timestamps
 * use Json.NET's own DateTime? handling.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class APFlagJsonModel
    {
        /// <summary>
        /// DUMMY and both dates default to null, while Supplier and INVOICE default to "". A JSON
        /// object that lacks them therefore yields nulls for the first three and empty strings for
        /// the other two.
        /// </summary>
        [JsonConstructor]
        private APFlagJsonModel()
        {
            this.Supplier = "";
            this.INVOICE = "";
            this.DUMMY = null;
            this.SeqNum = 0;
            this.Due_Date = null;
            this.Inv_Date = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Copies straight from the record; with a null argument the defaults above are kept and
        /// SeqNum is 0.
        /// </summary>
        public APFlagJsonModel(Zenlavo.Model.Common.APFlag apflag) : this()
        {
            if (apflag != null)
            {
                this.Supplier = apflag.Supplier;
                this.INVOICE = apflag.INVOICE;
                this.DUMMY = apflag.DUMMY;
                this.SeqNum = apflag.SeqNum;
                this.Due_Date = apflag.Due_Date;
                this.Inv_Date = apflag.Inv_Date;
                this.InsertedBy = apflag.InsertedBy;
                this.InsertedDateTime = apflag.InsertedDateTime;
                this.LastChangedBy = apflag.LastChangedBy;
                this.LastChangedDateTime = apflag.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string INVOICE { get; set; }
        [JsonProperty]
        public string DUMMY { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// ZenlavoDateConverter reads and writes this Date type; removing the attribute would
        /// leave Json.NET to handle the type by its default rules.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Due_Date { get; set; }
        /// <summary>
        /// Inv_Date goes through the same converter as Due_Date, so both dates share one JSON form;
        /// changing only one attribute would make them differ.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Inv_Date { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// SeqNum is read before any assignment and alone decides which record is found. Every
        /// field is assigned after the lookup, so the order of the assignments below does not
        /// matter.
        /// </summary>
        public Zenlavo.Model.Common.APFlag GenerateModel()
        {
            Zenlavo.Model.Common.APFlag apflag = Zenlavo.Model.Common.APFlag.Get(SeqNum);
            if (apflag == null)
            {
                apflag = new Zenlavo.Model.Common.APFlag();
            }
            apflag.Supplier = this.Supplier;
            apflag.INVOICE = this.INVOICE;
            apflag.DUMMY = this.DUMMY;
            apflag.SeqNum = this.SeqNum;
            apflag.Due_Date = this.Due_Date;
            apflag.Inv_Date = this.Inv_Date;
            apflag.InsertedBy = this.InsertedBy;
            apflag.InsertedDateTime = this.InsertedDateTime;
            apflag.LastChangedBy = this.LastChangedBy;
            apflag.LastChangedDateTime = this.LastChangedDateTime;
            return apflag;
        }

        public override string ToString()
        {
            return "APFlagJsonModel";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is APFlagJsonModel))
                return false;
            // Equality ignores Supplier and INVOICE, so two flags with different INVOICE values
            // but the same SeqNum compare equal.
            return ((APFlagJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		public static List<APFlagJsonModel> ToJsonModel(List<Zenlavo.Model.Common.APFlag> models)
		{
			List<APFlagJsonModel> jsonModels = new List<APFlagJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.APFlag model in models)
                {
                    jsonModels.Add(new APFlagJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
