/*
 * Converts HoldActions records to and from JSON, holding a key, HoldType, HoldAction and audit
 * values. The public constructor and ToJsonModel copy from models. The private constructor lets
 * Json.NET create instances, and GenerateModel then writes every value onto the record Get finds
 * by SeqNum, or onto a new one. Identity rests on SeqNum.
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
    public class HoldActionsJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor. HoldType and HoldAction start empty and are
        /// replaced only by values present in the JSON.
        /// </summary>
        [JsonConstructor]
        private HoldActionsJsonModel()
        {
            this.SeqNum = 0;
            this.HoldType = "";
            this.HoldAction = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null HoldActions yields default values and SeqNum 0.
        /// </summary>
        public HoldActionsJsonModel(Zenlavo.Model.Common.HoldActions holdactions) : this()
        {
            if ( holdactions != null )
            {
                this.SeqNum = holdactions.SeqNum;
                this.HoldType = holdactions.HoldType;
                this.HoldAction = holdactions.HoldAction;
                this.InsertedBy = holdactions.InsertedBy;
                this.InsertedDateTime = holdactions.InsertedDateTime;
                this.LastChangedBy = holdactions.LastChangedBy;
                this.LastChangedDateTime = holdactions.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string HoldType { get; set; }
        [JsonProperty]
        public string HoldAction { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HoldActions GenerateModel()
        {
            // The stored record for SeqNum is reused when Get finds one. A null result leads to a
            // new model.
            Zenlavo.Model.Common.HoldActions model = Zenlavo.Model.Common.HoldActions.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HoldActions();

            // No field is skipped, so an incoming object missing HoldAction clears it to the empty
            // string on the returned model.
            model.SeqNum = this.SeqNum;
            model.HoldType = this.HoldType;
            model.HoldAction = this.HoldAction;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // The output is the same for every instance.
            return "HoldActionsJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Same SeqNum means equal. For instance, HoldType "A" and HoldType "B" under SeqNum 3
            // compare equal.
            return ( obj != null ) && ( obj is HoldActionsJsonModel ) && ( ((HoldActionsJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            // Agrees with Equals because it hashes the same single key.
            return this.SeqNum.GetHashCode();
        }

        public static List<HoldActionsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HoldActions> models)
        {
            List<HoldActionsJsonModel> result = new List<HoldActionsJsonModel>();
            // Null input gives an empty list, and a null element yields a default instance in its
            // place.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HoldActions model in models )
                {
                    result.Add( new HoldActionsJsonModel(model) );
                }
            }
            return result;
        }
    }
}
