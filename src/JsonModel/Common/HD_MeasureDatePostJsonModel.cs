/*
 * Converts an HD_MeasureDatePost record to and from JSON. Besides the key, INV_NUM, mvnbr and the
 * four audit values, it carries two Date values that are written and read through a custom
 * converter. Models go out through the public constructor or ToJsonModel. Json.NET rebuilds
 * instances through the private constructor, and GenerateModel pushes the values onto the record
 * Get finds by SeqNum, or onto a new record. Equality uses SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;


namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class HD_MeasureDatePostJsonModel
    {
        /// <summary>
        /// This is the constructor Json.NET calls on deserialization. Both Date values start as
        /// null, and the strings start as empty, until the payload supplies them.
        /// </summary>
        [JsonConstructor]
        private HD_MeasureDatePostJsonModel()
        {
            this.SeqNum = 0;
            this.INV_NUM = "";
            // Del_Date and Prom_Date start as null here, unlike the string fields, which start
            // empty.
            this.Del_Date = null;
            this.Prom_Date = null;
            this.mvnbr = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Null input leaves every value at the private constructor's defaults, including both null
        /// dates.
        /// </summary>
        public HD_MeasureDatePostJsonModel(Zenlavo.Model.Common.HD_MeasureDatePost hd_measuredatepost) : this()
        {
            if ( hd_measuredatepost != null )
            {
                this.SeqNum = hd_measuredatepost.SeqNum;
                this.INV_NUM = hd_measuredatepost.INV_NUM;
                // The two Date values are assigned by reference as the model holds them; no
                // conversion happens here, only in the attached JSON converter.
                this.Del_Date = hd_measuredatepost.Del_Date;
                this.Prom_Date = hd_measuredatepost.Prom_Date;
                this.mvnbr = hd_measuredatepost.mvnbr;
                this.InsertedBy = hd_measuredatepost.InsertedBy;
                this.InsertedDateTime = hd_measuredatepost.InsertedDateTime;
                this.LastChangedBy = hd_measuredatepost.LastChangedBy;
                this.LastChangedDateTime = hd_measuredatepost.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string INV_NUM { get; set; }
        /// <summary>
        /// The two Date fields go through ZenlavoDateConverter rather than the default DateTime
        /// handling, so their JSON format is set by that converter.
        /// </summary>
        [JsonProperty]        
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Del_Date { get; set; }
        [JsonProperty]        
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Prom_Date { get; set; }
        [JsonProperty]
        public string mvnbr { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HD_MeasureDatePost GenerateModel()
        {
            // Get is consulted by key first. A null result falls through to a newly constructed
            // model, so later assignments always have a target.
            Zenlavo.Model.Common.HD_MeasureDatePost model = Zenlavo.Model.Common.HD_MeasureDatePost.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HD_MeasureDatePost();

            model.SeqNum = this.SeqNum;
            model.INV_NUM = this.INV_NUM;
            // A date that came through the JSON as null is written as null here, replacing
            // whatever the fetched record held.
            model.Del_Date = this.Del_Date;
            model.Prom_Date = this.Prom_Date;
            model.mvnbr = this.mvnbr;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // Always this literal, whatever the dates or key hold.
            return "HD_MeasureDatePostJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Two instances with equal SeqNum and different Del_Date values are still equal.
            return ( obj != null ) && ( obj is HD_MeasureDatePostJsonModel ) && ( ((HD_MeasureDatePostJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<HD_MeasureDatePostJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HD_MeasureDatePost> models)
        {
            List<HD_MeasureDatePostJsonModel> result = new List<HD_MeasureDatePostJsonModel>();
            // A null argument returns an empty list. A list of three models returns three
            // instances in the same order.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HD_MeasureDatePost model in models )
                {
                    result.Add( new HD_MeasureDatePostJsonModel(model) );
                }
            }
            return result;
        }
    }
}
