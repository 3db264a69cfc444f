/*
 * Carries SlmnAuth rows, each pairing a Salesman value with an Authorization value plus audit
 * fields, between the model layer and Json.NET. The constructor and ToJsonModel build JSON objects
 * from models. GenerateModel writes JSON values onto the record found by SlmnAuth.Get for SeqNum,
 * or onto a new one. Equality and hashing depend on SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the SlmnAuth table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SlmnAuthJsonModel
    {
        #region Constructors
        /// <summary>
        /// Json.NET builds objects through this constructor, so properties missing from the JSON
        /// stay as empty strings, null timestamps or SeqNum 0.
        /// </summary>
        [JsonConstructor]
        private SlmnAuthJsonModel()
        {
            this.Salesman = "";
            this.Authorization = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.SeqNum = 0;
        }

        /// <summary>
        /// Create a SlmnAuthJsonModel from a SlmnAuth.
        /// </summary>
        /// <param name="slmnauth">SlmnAuth</param>
        public SlmnAuthJsonModel(SlmnAuth slmnauth)
            : this()
        {
            // With a null SlmnAuth the defaults above are kept and no exception is thrown.
            if (slmnauth != null)
            {
                this.Salesman = slmnauth.Salesman;
                this.Authorization = slmnauth.Authorization;
                this.InsertedBy = slmnauth.InsertedBy;
                this.InsertedDateTime = slmnauth.InsertedDateTime;
                this.LastChangedBy = slmnauth.LastChangedBy;
                this.LastChangedDateTime = slmnauth.LastChangedDateTime;
                this.SeqNum = slmnauth.SeqNum;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public string Salesman { get; set; }

        [JsonProperty]
        public string Authorization { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Convert JSON object to ZENLAVO Model object. 
        /// GenerateModel() should create a new model object if not found.
        /// </summary>
        /// <returns>SlmnAuth</returns>
        public SlmnAuth GenerateModel()
        {

            // SeqNum is assigned last in the copy below but is read first here to pick the record.
            // The existing record is reused when found, and a new SlmnAuth is used otherwise. The
            // result is returned, not saved.
            SlmnAuth model = SlmnAuth.Get(this.SeqNum);
            if (model == null)
            {
                model = new SlmnAuth();
            }

            // All fields are replaced, so a JSON object that omitted Authorization clears it to ""
            // on the loaded record.
            model.Salesman = this.Salesman;
            model.Authorization = this.Authorization;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.SeqNum = this.SeqNum;

            return model;
        }

        public override string ToString()
        {
            return "SlmnAuthJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared. Two objects holding different Salesman or Authorization
            // values but sharing a SeqNum are equal.
            return obj != null && obj is SlmnAuthJsonModel && ((SlmnAuthJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal objects hash alike.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<SlmnAuthJsonModel> ToJsonModel(List<SlmnAuth> models)
        {
            List<SlmnAuthJsonModel> jsonmodels = new List<SlmnAuthJsonModel>();
            // A null argument gives an empty list. Each element maps one-to-one in order, and null
            // elements become default-filled objects.
            if (models != null)
            {
                foreach (SlmnAuth obj in models)
                {
                    jsonmodels.Add(new SlmnAuthJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
