/*
 * Carries a Holds record, meaning a key, Description, HoldType, DisplayColor and audit values, in
 * and out of JSON. Instances come from models via the public constructor or ToJsonModel, or from
 * JSON via the private constructor Json.NET calls. GenerateModel then writes all values onto the
 * record Get returns for SeqNum, or onto a new one. Equality and hashing depend on SeqNum only.
 */
using System;
using System.ComponentModel;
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
    public class HoldsJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor. Description, HoldType and DisplayColor default to empty
        /// strings when absent from the payload.
        /// </summary>
        [JsonConstructor]
        private HoldsJsonModel()
        {
            this.SeqNum = 0;
            this.Description = "";
            this.HoldType = "";
            this.DisplayColor = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Given null, it returns an instance with SeqNum 0 and empty strings.
        /// </summary>
        public HoldsJsonModel(Zenlavo.Model.Common.Holds holds) : this()
        {
            if ( holds != null )
            {
                this.SeqNum = holds.SeqNum;
                this.Description = holds.Description;
                this.HoldType = holds.HoldType;
                this.DisplayColor = holds.DisplayColor;
                this.InsertedBy = holds.InsertedBy;
                this.InsertedDateTime = holds.InsertedDateTime;
                this.LastChangedBy = holds.LastChangedBy;
                this.LastChangedDateTime = holds.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string HoldType { get; set; }
        [JsonProperty]
        public string DisplayColor { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.Holds GenerateModel()
        {
            // The record matching SeqNum is fetched. If Get returns null, a new model is created
            // so the assignments below always have a target.
            Zenlavo.Model.Common.Holds model = Zenlavo.Model.Common.Holds.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.Holds();

            // All eight values are overwritten, so leaving out DisplayColor in the JSON resets it
            // to the empty string on the model.
            model.SeqNum = this.SeqNum;
            model.Description = this.Description;
            model.HoldType = this.HoldType;
            model.DisplayColor = this.DisplayColor;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // The same literal is returned for every instance.
            return "HoldsJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Two instances with SeqNum 9 and different descriptions compare equal.
            return ( obj != null ) && ( obj is HoldsJsonModel ) && ( ((HoldsJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<HoldsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Holds> models)
        {
            List<HoldsJsonModel> result = new List<HoldsJsonModel>();
            // Null input yields an empty list rather than null, and each element produces one
            // instance.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.Holds model in models )
                {
                    result.Add( new HoldsJsonModel(model) );
                }
            }
            return result;
        }
    }
}
