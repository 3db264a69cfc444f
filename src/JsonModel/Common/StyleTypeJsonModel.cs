/*
 * Moves style type records between Zenlavo.Model.Common.StyleType and a JSON shape serialized by
 * Newtonsoft.Json. Values flow out through the public constructor and ToJsonModel. They flow back
 * through GenerateModel, which fills the record found by SeqNum, or a new one, from a deserialized
 * instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StyleTypeJsonModel
    {
        #region Constructors

        /// <summary>
        /// Newtonsoft.Json calls this during deserialization, and any property not in the JSON
        /// stays at the value set here.
        /// </summary>
        [JsonConstructor]
        private StyleTypeJsonModel()
        {
            SeqNum = 0;
            Style = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// this() runs first, so a null styletype leaves SeqNum 0 and Style empty instead of
        /// throwing.
        /// </summary>
        public StyleTypeJsonModel(Zenlavo.Model.Common.StyleType styletype)
            : this()
        {
            if (styletype != null)
            {
                SeqNum = styletype.SeqNum;
                Style = styletype.Style;
                InsertedBy = styletype.InsertedBy;
                InsertedDateTime = styletype.InsertedDateTime;
                LastChangedBy = styletype.LastChangedBy;
                LastChangedDateTime = styletype.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        
        [JsonProperty]
        public string Style { get; set; }
        
        [JsonProperty]
        public string InsertedBy { get; set; }
        
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        
        [JsonProperty]
        public string LastChangedBy { get; set; }
        
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        

        #endregion

        #region Methods

        /// <summary>
        /// Fetches by SeqNum and substitutes a new StyleType when Get returns null. It then writes
        /// all six properties from this instance, so JSON without Style clears Style on the fetched
        /// record.
        /// </summary>
        public Zenlavo.Model.Common.StyleType GenerateModel()
        {
            Zenlavo.Model.Common.StyleType styletype = Zenlavo.Model.Common.StyleType.Get(SeqNum);

            if(styletype == null) {
                styletype = new Zenlavo.Model.Common.StyleType();
            }

            styletype.SeqNum = SeqNum;
            styletype.Style = Style;
            styletype.InsertedBy = InsertedBy;
            styletype.InsertedDateTime = InsertedDateTime;
            styletype.LastChangedBy = LastChangedBy;
            styletype.LastChangedDateTime = LastChangedDateTime;

            return styletype;
        }

        public override string ToString()
        {
            return "StyleTypeJsonModel";
        }

        /// <summary>
        /// Equality depends solely on SeqNum; two default models with SeqNum 0 are equal even if
        /// their Style values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is StyleTypeJsonModel) == true)
            {
                return ((StyleTypeJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes SeqNum so that equal models hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and every element, null included, adds one model.
        /// </summary>
        public static List<StyleTypeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.StyleType> models)
        {
            List<StyleTypeJsonModel> jsonModel = new List<StyleTypeJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.StyleType styletype in models)
                {
                    jsonModel.Add(new StyleTypeJsonModel(styletype));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
