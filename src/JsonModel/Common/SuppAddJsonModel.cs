/*
 * Carries one SuppAdd record between the domain model and JSON. The public constructor and
 * ToJsonModel copy its seven fields out, and GenerateModel writes them onto the SuppAdd that Get
 * returns for SEQNUM, or onto a new one when Get returns null. SEQNUM alone decides lookup,
 * equality and hash.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SuppAddJsonModel
    {
        /// <summary>
        /// Unlike SEQNUM, SUPPSEQNUM and SUPLOAD are nullable and default to null. A JSON payload
        /// that omits them or sends null therefore sets them to null on the model in GenerateModel,
        /// not to 0.
        /// </summary>
        [JsonConstructor]
        private SuppAddJsonModel()
        {
            SEQNUM = 0;
            SUPPSEQNUM = null;
            SUPLOAD = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// A null suppadd leaves every default in place: SEQNUM is 0, the two audit names are empty
        /// strings, and the rest are null.
        /// </summary>
        public SuppAddJsonModel(Zenlavo.Model.Common.SuppAdd suppadd) : this()
        {
            if (suppadd != null)
            {
                SEQNUM = suppadd.SEQNUM;
                SUPPSEQNUM = suppadd.SUPPSEQNUM;
                SUPLOAD = suppadd.SUPLOAD;
                InsertedBy = suppadd.InsertedBy;
                InsertedDateTime = suppadd.InsertedDateTime;
                LastChangedBy = suppadd.LastChangedBy;
                LastChangedDateTime = suppadd.LastChangedDateTime;
            }

        }

        #region Properties

        [JsonProperty]
        public int SEQNUM { get; set; }

        [JsonProperty]
        public int? SUPPSEQNUM { get; set; }

        [JsonProperty]
        public double? SUPLOAD { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            return "SuppAddJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two instances with the same SEQNUM are equal whatever their SUPLOAD, which matches
            // the SEQNUM-only hash below.
            return obj != null && obj is SuppAddJsonModel && (((SuppAddJsonModel)obj).SEQNUM == SEQNUM);
        }

        public override int GetHashCode()
        {
            return SEQNUM.GetHashCode();
        }

        #endregion

        #region Methods

        public Zenlavo.Model.Common.SuppAdd GenerateModel()
        {
            Zenlavo.Model.Common.SuppAdd model = Zenlavo.Model.Common.SuppAdd.Get(SEQNUM);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.SuppAdd();
            }

            model.SEQNUM = SEQNUM;
            model.SUPPSEQNUM = SUPPSEQNUM;
            model.SUPLOAD = SUPLOAD;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns an empty list for null input, and otherwise one instance per element, null
        /// elements included.
        /// </summary>
        public static List<SuppAddJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SuppAdd> models)
        {
            var retVal = new List<SuppAddJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    retVal.Add(new SuppAddJsonModel(model));
                }
            }
            return retVal;
        }

        #endregion
    }
}
