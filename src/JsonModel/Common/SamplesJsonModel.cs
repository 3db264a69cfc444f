/*
 * Converts Samples records, which carry only SeqNum, Sample and audit fields, to and from a
 * Newtonsoft.Json object. The public constructor copies a model for output. JSON input goes
 * through the private constructor, and GenerateModel writes it onto the Samples stored under
 * SeqNum or onto a new instance. ToJsonModel maps lists, and equality uses SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SamplesJsonModel
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft reads JSON through this constructor, so an absent Sample arrives as an empty
        /// string and absent timestamps arrive as null.
        /// </summary>
        [JsonConstructor]
        private SamplesJsonModel() { 
            SeqNum = 0;
            Sample = "";
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        public SamplesJsonModel(Samples samples) : this()
        {
            if (samples != null)
            {
                SeqNum = samples.SeqNum;
                Sample = samples.Sample;
                InsertedBy = samples.InsertedBy;
                InsertedDateTime = samples.InsertedDateTime;
                LastChangedBy = samples.LastChangedBy;
                LastChangedDateTime = samples.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Sample { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// Get(SeqNum) picks the record to update, with a new Samples when it returns null. All six
        /// fields are then overwritten, so an omitted InsertedBy replaces the stored name with an
        /// empty string.
        /// </summary>
        public Samples GenerateModel()
        {
		    Samples model = Samples.Get(SeqNum);
		    if (model == null)
		    {
			    model = new Samples();
		    }
		    model.SeqNum = SeqNum;
		    model.Sample = Sample;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        public override string ToString()
        {
            return "SamplesJsonModel";
        }

        public override bool Equals(object obj)
        {
            return (obj != null) && obj is SamplesJsonModel && ((SamplesJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// Null input yields an empty list, and every element, null included, yields one entry in
        /// order.
        /// </summary>
        public static List<SamplesJsonModel> ToJsonModel(List<Samples> models)
        {
            List<SamplesJsonModel> jsonModels = new List<SamplesJsonModel>();
            if (models != null)
            {
                foreach (Samples model in models)
                {
                    jsonModels.Add(new SamplesJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
