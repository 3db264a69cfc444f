/*
 * Carries a HeaderToValidate record through JSON with just a key, Inv_Num and the four audit
 * values. The constructor and ToJsonModel turn models into instances. Json.NET fills instances via
 * the private constructor, and GenerateModel maps them back onto the record stored under SeqNum,
 * or onto a new record. Equals and GetHashCode look at SeqNum only.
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
    public class HeaderToValidateJsonModel
    {
        /// <summary>
        /// Json.NET constructs through this private constructor. Inv_Num stays empty and both
        /// timestamps stay null unless the JSON sets them.
        /// </summary>
        [JsonConstructor]
        private HeaderToValidateJsonModel()
        {
            this.SeqNum = 0;
            this.Inv_Num = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// If the model is null, the copy is skipped and the default values remain.
        /// </summary>
        public HeaderToValidateJsonModel(Zenlavo.Model.Common.HeaderToValidate headertovalidate) : this()
        {
            if ( headertovalidate != null )
            {
                this.SeqNum = headertovalidate.SeqNum;
                this.Inv_Num = headertovalidate.Inv_Num;
                this.InsertedBy = headertovalidate.InsertedBy;
                this.InsertedDateTime = headertovalidate.InsertedDateTime;
                this.LastChangedBy = headertovalidate.LastChangedBy;
                this.LastChangedDateTime = headertovalidate.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int SeqNum { get; set; }
        //Non-primary Key
        [JsonProperty]
        public string Inv_Num { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HeaderToValidate GenerateModel()
        {
            // Get(SeqNum) supplies the target record when one exists. Otherwise a fresh model is
            // used, so the returned value is never null.
            Zenlavo.Model.Common.HeaderToValidate model = Zenlavo.Model.Common.HeaderToValidate.Get(this.SeqNum);
            if ( model == null ) model = new Zenlavo.Model.Common.HeaderToValidate();

            // All six values are assigned, so an omitted Inv_Num becomes the empty string on the
            // model.
            model.SeqNum = this.SeqNum;
            model.Inv_Num = this.Inv_Num;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // Gives the class name only, never Inv_Num or the key.
            return "HeaderToValidateJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Instances with SeqNum 5 are equal no matter what Inv_Num each holds.
            return ( obj != null ) && ( obj is HeaderToValidateJsonModel ) && ( ((HeaderToValidateJsonModel)obj).SeqNum == this.SeqNum );
        }
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<HeaderToValidateJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HeaderToValidate> models)
        {
            List<HeaderToValidateJsonModel> result = new List<HeaderToValidateJsonModel>();
            // A null list gives back an empty one. Otherwise there is one instance per element,
            // with order kept.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HeaderToValidate model in models )
                {
                    result.Add( new HeaderToValidateJsonModel(model) );
                }
            }
            return result;
        }
    }
}
