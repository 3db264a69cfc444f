/*
 * Moves sample type records between Zenlavo.Model.Common.SampleType and JSON via Newtonsoft.Json.
 * The public constructor and ToJsonModel produce the JSON form. GenerateModel rebuilds a domain
 * object from a deserialized instance, starting from the record that SampleType.Get returns for
 * SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SampleTypeJsonModel
    {
        #region Constructors

        /// <summary>
        /// Deserialization enters here, and these defaults survive for any property the JSON leaves
        /// out.
        /// </summary>
        [JsonConstructor]
        private SampleTypeJsonModel()
        {
            SeqNum = 0;
            Sample = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// this() runs first, so a null sampletype produces SeqNum 0 and empty strings rather than
        /// an exception.
        /// </summary>
        public SampleTypeJsonModel(Zenlavo.Model.Common.SampleType sampletype)
            : this()
        {
            if (sampletype != null)
            {
                SeqNum = sampletype.SeqNum;
                Sample = sampletype.Sample;
                InsertedBy = sampletype.InsertedBy;
                InsertedDateTime = sampletype.InsertedDateTime;
                LastChangedBy = sampletype.LastChangedBy;
                LastChangedDateTime = sampletype.LastChangedDateTime;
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

        #region Methods

        /// <summary>
        /// The lookup must come first, since it picks the object to fill; a null result falls back
        /// to a new SampleType. Missing JSON properties default to empty strings, so a body without
        /// Sample writes an empty Sample onto the fetched record.
        /// </summary>
        public Zenlavo.Model.Common.SampleType GenerateModel()
        {
            Zenlavo.Model.Common.SampleType sampletype = Zenlavo.Model.Common.SampleType.Get(SeqNum);

            if(sampletype == null) {
                sampletype = new Zenlavo.Model.Common.SampleType();
            }

            sampletype.SeqNum = SeqNum;
            sampletype.Sample = Sample;
            sampletype.InsertedBy = InsertedBy;
            sampletype.InsertedDateTime = InsertedDateTime;
            sampletype.LastChangedBy = LastChangedBy;
            sampletype.LastChangedDateTime = LastChangedDateTime;

            return sampletype;
        }

        public override string ToString()
        {
            return "SampleTypeJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so two unsaved models that both keep SeqNum 0 compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SampleTypeJsonModel) == true)
            {
                return ((SampleTypeJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Kept in step with Equals by hashing only SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. A null element still adds a model holding the defaults.
        /// </summary>
        public static List<SampleTypeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SampleType> models)
        {
            List<SampleTypeJsonModel> jsonModel = new List<SampleTypeJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SampleType sample in models)
                {
                    jsonModel.Add(new SampleTypeJsonModel(sample));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
