/*
 * Converts seam sealer records between Zenlavo.Model.Common.SeamSealer and a JSON shape serialized
 * by Newtonsoft.Json. Outgoing data passes through the public constructor or ToJsonModel. Incoming
 * JSON is deserialized through the private constructor, and GenerateModel maps it back onto the
 * record keyed by SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SeamSealerJsonModel
    {
        #region Constructors

        /// <summary>
        /// The deserializer builds instances here and then sets only the properties it finds, so
        /// omitted ones remain at these defaults.
        /// </summary>
        [JsonConstructor]
        private SeamSealerJsonModel()
        {
            SeqNum = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// this() applies the defaults first, which is why a null seamsealer leaves SeqNum 0 and
        /// empty strings.
        /// </summary>
        public SeamSealerJsonModel(Zenlavo.Model.Common.SeamSealer seamsealer)
            : this()
        {
            if (seamsealer != null)
            {
                SeqNum = seamsealer.SeqNum;
                Description = seamsealer.Description;
                InsertedBy = seamsealer.InsertedBy;
                InsertedDateTime = seamsealer.InsertedDateTime;
                LastChangedBy = seamsealer.LastChangedBy;
                LastChangedDateTime = seamsealer.LastChangedDateTime;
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
        /// Looks up the existing record by SeqNum and creates a new SeamSealer when Get returns
        /// null. It then overwrites all six properties, audit fields included, with the values held
        /// here.
        /// </summary>
        public Zenlavo.Model.Common.SeamSealer GenerateModel()
        {
            Zenlavo.Model.Common.SeamSealer seamsealer = Zenlavo.Model.Common.SeamSealer.Get(SeqNum);

            if(seamsealer == null) {
                seamsealer = new Zenlavo.Model.Common.SeamSealer();
            }

            seamsealer.SeqNum = SeqNum;
            seamsealer.Description = Description;
            seamsealer.InsertedBy = InsertedBy;
            seamsealer.InsertedDateTime = InsertedDateTime;
            seamsealer.LastChangedBy = LastChangedBy;
            seamsealer.LastChangedDateTime = LastChangedDateTime;

            return seamsealer;
        }

        public override string ToString()
        {
            return "SeamSealerJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their descriptions say;
        /// two defaults with SeqNum 0 are equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SeamSealerJsonModel) == true)
            {
                return ((SeamSealerJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses only SeqNum, matching the Equals rule.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input returns an empty list; a null element adds a default-filled model.
        /// </summary>
        public static List<SeamSealerJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SeamSealer> models)
        {
            List<SeamSealerJsonModel> jsonModel = new List<SeamSealerJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SeamSealer seamsealer in models)
                {
                    jsonModel.Add(new SeamSealerJsonModel(seamsealer));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
