/*
 * Maps quality records between Zenlavo.Model.Common.Quality and a JSON shape handled by
 * Newtonsoft.Json. Outbound data goes through the public constructor or ToJsonModel. Inbound JSON
 * is deserialized through the private constructor and turned back into a domain object by
 * GenerateModel, which matches on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class QualityJsonModel
    {
        #region Constructors

        /// <summary>
        /// Used by the deserializer; properties absent from the JSON keep these values. A missing
        /// Description therefore arrives as an empty string, not null.
        /// </summary>
        [JsonConstructor]
        private QualityJsonModel()
        {
            SeqNum = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Defaults are applied first through this(), so passing null leaves SeqNum at 0 and the
        /// strings empty.
        /// </summary>
        public QualityJsonModel(Zenlavo.Model.Common.Quality quality)
            : this()
        {
            if (quality != null)
            {
                SeqNum = quality.SeqNum;
                Description = quality.Description;
                InsertedBy = quality.InsertedBy;
                InsertedDateTime = quality.InsertedDateTime;
                LastChangedBy = quality.LastChangedBy;
                LastChangedDateTime = quality.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        
        [JsonProperty]
        public string Description { get; set; }
        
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
        /// Reuses the record that Quality.Get returns for this SeqNum, or a new Quality when none
        /// comes back. It then overwrites every property, InsertedBy and InsertedDateTime included,
        /// with the JSON values.
        /// </summary>
        public Zenlavo.Model.Common.Quality GenerateModel()
        {
            Zenlavo.Model.Common.Quality quality = Zenlavo.Model.Common.Quality.Get(SeqNum);

            if(quality == null) {
                quality = new Zenlavo.Model.Common.Quality();
            }

            quality.SeqNum = SeqNum;
            quality.Description = Description;
            quality.InsertedBy = InsertedBy;
            quality.InsertedDateTime = InsertedDateTime;
            quality.LastChangedBy = LastChangedBy;
            quality.LastChangedDateTime = LastChangedDateTime;

            return quality;
        }

        public override string ToString()
        {
            return "QualityJsonModel";
        }

        /// <summary>
        /// Only SeqNum counts: a model with SeqNum 3 and Description "A" equals one with SeqNum 3
        /// and Description "B".
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is QualityJsonModel) == true)
            {
                return ((QualityJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes SeqNum alone so that equal models hash alike, as Dictionary and HashSet require.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Each element, even a null one, becomes one model,
        /// so the count matches the input.
        /// </summary>
        public static List<QualityJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Quality> models)
        {
            List<QualityJsonModel> jsonModel = new List<QualityJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Quality quality in models)
                {
                    jsonModel.Add(new QualityJsonModel(quality));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
