/*
 * Maps an HD_MeasureData record to and from JSON. It carries an integer key, INV_NUM, two integer
 * measure fields and four audit values. The constructor and ToJsonModel build JSON objects from
 * models. After Json.NET fills an instance, GenerateModel copies the values back onto the record
 * found by SeqNum, or onto a new one if none is found. SeqNum is the sole basis for equality.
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
    public class HD_MeasureDataJsonModel
    {
        /// <summary>
        /// Json.NET picks this private constructor because of the attribute. Properties absent from
        /// the payload then stay at these values, so the two measure numbers read 0 rather than
        /// failing.
        /// </summary>
        [JsonConstructor]
        private HD_MeasureDataJsonModel()
        {
            this.SeqNum = 0;
            this.INV_NUM = "";
            this.MeasureNumber = 0;
            this.MeasureOrderNumber = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// When given null, it skips the copy and yields the defaults, so callers get an object
        /// back instead of an exception.
        /// </summary>
        public HD_MeasureDataJsonModel(Zenlavo.Model.Common.HD_MeasureData hd_measuredata) : this()
        {
            if ( hd_measuredata != null )
            {
                this.SeqNum = hd_measuredata.SeqNum;
                this.INV_NUM = hd_measuredata.INV_NUM;
                this.MeasureNumber = hd_measuredata.MeasureNumber;
                this.MeasureOrderNumber = hd_measuredata.MeasureOrderNumber;
                this.InsertedBy = hd_measuredata.InsertedBy;
                this.InsertedDateTime = hd_measuredata.InsertedDateTime;
                this.LastChangedBy = hd_measuredata.LastChangedBy;
                this.LastChangedDateTime = hd_measuredata.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string INV_NUM { get; set; }
        [JsonProperty]
        public int MeasureNumber { get; set; }
        [JsonProperty]
        public int MeasureOrderNumber { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HD_MeasureData GenerateModel()
        {
            // Get is asked for the stored record with this key. Only if it returns null is a blank
            // model created, so the same GenerateModel call serves both existing and new keys.
            Zenlavo.Model.Common.HD_MeasureData model = Zenlavo.Model.Common.HD_MeasureData.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HD_MeasureData();

            // Every field is assigned unconditionally. For example, a JSON body that omits INV_NUM
            // sets the fetched model's INV_NUM to the empty string.
            model.SeqNum = this.SeqNum;
            model.INV_NUM = this.INV_NUM;
            model.MeasureNumber = this.MeasureNumber;
            model.MeasureOrderNumber = this.MeasureOrderNumber;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // The result never includes SeqNum or any other value.
            return "HD_MeasureDataJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // The type check runs before the cast, so a different type returns false instead of
            // throwing. Only SeqNum is compared after that.
            return ( obj != null ) && ( obj is HD_MeasureDataJsonModel ) && ( ((HD_MeasureDataJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            // Matches Equals: instances that compare equal share a hash because both use SeqNum
            // alone.
            return this.SeqNum.GetHashCode();
        }

        public static List<HD_MeasureDataJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HD_MeasureData> models)
        {
            List<HD_MeasureDataJsonModel> result = new List<HD_MeasureDataJsonModel>();
            // Null input yields an empty list. Each element, including a null one, produces
            // exactly one output item in the same position.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HD_MeasureData model in models )
                {
                    result.Add( new HD_MeasureDataJsonModel(model) );
                }
            }
            return result;
        }
    }
}
