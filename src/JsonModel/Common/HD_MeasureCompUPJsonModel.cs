/*
 * Moves one HD_MeasureCompUP record in and out of JSON as a flat object of eight values. Going
 * outward, the public constructor or the static ToJsonModel reads each value off a model. Coming
 * inward, Json.NET builds an instance through the private constructor, and GenerateModel writes
 * every value onto the model Get returns for SeqNum, or onto a new one. Equality and hashing
 * depend on SeqNum alone.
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
    public class HD_MeasureCompUPJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor when deserializing and then sets only the
        /// properties the JSON contains, so any omitted field keeps the empty string, zero or null
        /// set here.
        /// </summary>
        [JsonConstructor]
        private HD_MeasureCompUPJsonModel()
        {
            this.SeqNum = 0;
            this.UName = "";
            this.PWord = "";
            this.mvnbr = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model is accepted and leaves the instance holding only the private constructor's
        /// defaults, with SeqNum 0.
        /// </summary>
        public HD_MeasureCompUPJsonModel(Zenlavo.Model.Common.HD_MeasureCompUP hd_measurecompup) : this()
        {
            if ( hd_measurecompup != null )
            {
                this.SeqNum = hd_measurecompup.SeqNum;
                this.UName = hd_measurecompup.UName;
                this.PWord = hd_measurecompup.PWord;
                this.mvnbr = hd_measurecompup.mvnbr;
                this.InsertedBy = hd_measurecompup.InsertedBy;
                this.InsertedDateTime = hd_measurecompup.InsertedDateTime;
                this.LastChangedBy = hd_measurecompup.LastChangedBy;
                this.LastChangedDateTime = hd_measurecompup.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string UName { get; set; }
        [JsonProperty]
        public string PWord { get; set; }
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
        public Zenlavo.Model.Common.HD_MeasureCompUP GenerateModel()
        {
            // Looking up by SeqNum first reuses the record Get returns for that key instead of
            // always making a new one. Every property is then assigned below, so a field that was
            // missing from the JSON overwrites the fetched value with its default.
            Zenlavo.Model.Common.HD_MeasureCompUP model = Zenlavo.Model.Common.HD_MeasureCompUP.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HD_MeasureCompUP();

            model.SeqNum = this.SeqNum;
            model.UName = this.UName;
            model.PWord = this.PWord;
            model.mvnbr = this.mvnbr;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // Returns a fixed class name and no field values, so every instance prints the same.
            return "HD_MeasureCompUPJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Only the key is compared. An instance with SeqNum 7 and UName "a" equals one with
            // SeqNum 7 and UName "b", and GetHashCode hashes that same key, so a HashSet keeps
            // only the first of the two.
            return ( obj != null ) && ( obj is HD_MeasureCompUPJsonModel ) && ( ((HD_MeasureCompUPJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<HD_MeasureCompUPJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HD_MeasureCompUP> models)
        {
            List<HD_MeasureCompUPJsonModel> result = new List<HD_MeasureCompUPJsonModel>();
            // A null list gives an empty list, not null. A null element inside the list becomes a
            // default instance with SeqNum 0, and input order is kept.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HD_MeasureCompUP model in models )
                {
                    result.Add( new HD_MeasureCompUPJsonModel(model) );
                }
            }
            return result;
        }
    }
}
