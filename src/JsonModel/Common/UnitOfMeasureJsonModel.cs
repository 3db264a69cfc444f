/*
 * Carries a UnitOfMeasure record to and from JSON through Newtonsoft.Json. The public constructor
 * copies a domain object into this flat shape, and ToJsonModel does the same for a whole list.
 * GenerateModel goes the other way: it loads the stored record with the same SeqNum, or makes a
 * new one, and copies the JSON values onto it. Equality and hashing look only at SeqNum, so the
 * number acts as the identity in both directions.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UnitOfMeasureJsonModel
    {

        #region Constructors

        /// <summary>
        /// Json.NET calls this private constructor when it deserializes, because it carries
        /// JsonConstructor. Strings start empty, dates null and SeqNum 0, so a property missing
        /// from the incoming JSON keeps these values instead of the type defaults.
        /// </summary>
        [JsonConstructor]
        private UnitOfMeasureJsonModel() {
            Code = "";
            Description = "";
            UnitOfMeasureCaption = "";
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
            SeqNum = 0;
        }

        /// <summary>
        /// Chaining to this() first means a null argument gives an object that holds the defaults
        /// rather than throwing. Otherwise each listed field is taken from the domain object as it
        /// is.
        /// </summary>
        public UnitOfMeasureJsonModel(UnitOfMeasure unitofmeasure)
            : this()
        {
            if (unitofmeasure != null)
            {
                this.Code = unitofmeasure.Code;
                this.Description = unitofmeasure.Description;
                this.UnitOfMeasureCaption = unitofmeasure.UnitOfMeasureCaption;
                this.InsertedBy = unitofmeasure.InsertedBy;
                this.InsertedDateTime = unitofmeasure.InsertedDateTime;
                this.LastChangedBy = unitofmeasure.LastChangedBy;
                this.LastChangedDateTime = unitofmeasure.LastChangedDateTime;
                this.SeqNum = unitofmeasure.SeqNum;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public string  Code { get; set; }

        [JsonProperty]
        public string  Description { get; set; }

        [JsonProperty]
        public string  UnitOfMeasureCaption { get; set; }

        [JsonProperty]
        public string  InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string  LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        #endregion

        #region functions

        public UnitOfMeasure GenerateModel()
        {
            // The lookup is by SeqNum, so JSON whose SeqNum matches a stored record changes that
            // record's fields. When Get returns null, a new instance is filled instead, and the
            // SeqNum copied below gives it the JSON's key.
            var model = Model.Common.UnitOfMeasure.Get(this.SeqNum);
            if (model == null)
            {
                model = new Model.Common.UnitOfMeasure();
            }
            model.Code = this.Code;
            model.Description = this.Description;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.SeqNum = this.SeqNum;
            return model;
        }

        /// <summary>
        /// Returns the fixed type name, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "UnitOfMeasureJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever else they hold. For
        /// example, two objects with SeqNum 7 but different Code compare equal. GetHashCode uses
        /// the same key, which keeps hashing consistent with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is UnitOfMeasureJsonModel && ((UnitOfMeasureJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, not null. Otherwise the items map one to one in the
        /// same order: three records give three JSON models, and a null item becomes a model
        /// holding only the defaults.
        /// </summary>
        public static List<UnitOfMeasureJsonModel> ToJsonModel(List<UnitOfMeasure> models)
        {
            var list = new List<UnitOfMeasureJsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new UnitOfMeasureJsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
