/*
 * Maps HoldLines records to and from JSON. Besides the key, it holds two integer fields,
 * HoldSeqNum and ActionID, plus audit values. Models become instances through the constructor or
 * ToJsonModel. JSON becomes instances through the private constructor, and GenerateModel turns
 * instances back into the record Get returns for SeqNum, or into a new one. Comparison and hashing
 * use SeqNum alone.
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
    public class HoldLinesJsonModel
    {
        /// <summary>
        /// Deserialization starts here, so HoldSeqNum and ActionID are 0 whenever the JSON omits
        /// them.
        /// </summary>
        [JsonConstructor]
        private HoldLinesJsonModel()
        {
            this.SeqNum = 0;
            this.HoldSeqNum = 0;
            this.ActionID = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null input skips the copy and leaves all three integers at 0.
        /// </summary>
        public HoldLinesJsonModel(Zenlavo.Model.Common.HoldLines holdlines) : this()
        {
            if ( holdlines != null )
            {
                this.SeqNum = holdlines.SeqNum;
                this.HoldSeqNum = holdlines.HoldSeqNum;
                this.ActionID = holdlines.ActionID;
                this.InsertedBy = holdlines.InsertedBy;
                this.InsertedDateTime = holdlines.InsertedDateTime;
                this.LastChangedBy = holdlines.LastChangedBy;
                this.LastChangedDateTime = holdlines.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public int HoldSeqNum { get; set; }
        [JsonProperty]
        public int ActionID { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HoldLines GenerateModel()
        {
            // The method fetches by SeqNum and falls back to a new model on null, so it always
            // returns an object.
            Zenlavo.Model.Common.HoldLines model = Zenlavo.Model.Common.HoldLines.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HoldLines();

            // Every field is written. For example, JSON giving only SeqNum 4 and ActionID 2 sets
            // HoldSeqNum on record 4 to 0.
            model.SeqNum = this.SeqNum;
            model.HoldSeqNum = this.HoldSeqNum;
            model.ActionID = this.ActionID;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // The output carries no field values.
            return "HoldLinesJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // HoldSeqNum and ActionID play no part in equality; SeqNum alone decides it.
            return ( obj != null ) && ( obj is HoldLinesJsonModel ) && ( ((HoldLinesJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<HoldLinesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HoldLines> models)
        {
            List<HoldLinesJsonModel> result = new List<HoldLinesJsonModel>();
            // Null input returns an empty list. Otherwise the result has one instance per input
            // element, in the same order.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HoldLines model in models )
                {
                    result.Add( new HoldLinesJsonModel(model) );
                }
            }
            return result;
        }
    }
}
