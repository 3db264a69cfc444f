/*
 * Converts species records between Zenlavo.Model.Common.Species and JSON through Newtonsoft.Json.
 * The public constructor and ToJsonModel create the JSON form. After deserialization,
 * GenerateModel maps it back onto the record that Species.Get returns for SeqNum, or onto a new
 * Species.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SpeciesJsonModel
    {
        #region Constructors

        /// <summary>
        /// Invoked by the deserializer. Properties the JSON lacks keep these values, so strings are
        /// empty rather than null.
        /// </summary>
        [JsonConstructor]
        private SpeciesJsonModel()
        {
            SeqNum = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// The defaults run first via this(), so a null species produces a model with SeqNum 0.
        /// </summary>
        public SpeciesJsonModel(Zenlavo.Model.Common.Species species)
            : this()
        {
            if (species != null)
            {
                SeqNum = species.SeqNum;
                Description = species.Description;
                InsertedBy = species.InsertedBy;
                InsertedDateTime = species.InsertedDateTime;
                LastChangedBy = species.LastChangedBy;
                LastChangedDateTime = species.LastChangedDateTime;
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
        /// Species.Get must run first, since it chooses the object to update; a null result falls
        /// back to a new instance. Every property is then overwritten with the JSON values, so an
        /// omitted Description becomes empty.
        /// </summary>
        public Zenlavo.Model.Common.Species GenerateModel()
        {
            Zenlavo.Model.Common.Species species = Zenlavo.Model.Common.Species.Get(SeqNum);

            if(species == null) {
                species = new Zenlavo.Model.Common.Species();
            }

            species.SeqNum = SeqNum;
            species.Description = Description;
            species.InsertedBy = InsertedBy;
            species.InsertedDateTime = InsertedDateTime;
            species.LastChangedBy = LastChangedBy;
            species.LastChangedDateTime = LastChangedDateTime;

            return species;
        }

        public override string ToString()
        {
            return "SpeciesJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared: SeqNum 9 with Description "X" equals SeqNum 9 with Description
        /// "Y".
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SpeciesJsonModel) == true)
            {
                return ((SpeciesJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Consistent with Equals because it hashes SeqNum only.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list produces an empty list; null elements still add default-filled models.
        /// </summary>
        public static List<SpeciesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Species> models)
        {
            List<SpeciesJsonModel> jsonModel = new List<SpeciesJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Species species in models)
                {
                    jsonModel.Add(new SpeciesJsonModel(species));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
