/*
 * Maps shipping weight unit records between Zenlavo.Model.Common.ShipWeightUOM and JSON handled by
 * Newtonsoft.Json. The key property is spelled Seqnum here, as on the domain type. It drives the
 * Get lookup in GenerateModel, Equals and GetHashCode. Outbound conversion goes through the public
 * constructor and ToJsonModel; inbound JSON reaches GenerateModel after deserialization.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ShipWeightUOMJsonModel
    {
        #region Constructors

        /// <summary>
        /// Newtonsoft.Json uses this constructor. UOM, ShipWeightDescription and
        /// ShipWeightUOMCaption start empty, and those values persist when the JSON omits them.
        /// </summary>
        [JsonConstructor]
        private ShipWeightUOMJsonModel()
        {
            Seqnum = 0;
            UOM = "";
            ShipWeightDescription = "";
            ShipWeightUOMCaption = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults, so a null shipweightuom gives Seqnum 0 and four empty strings.
        /// </summary>
        public ShipWeightUOMJsonModel(Zenlavo.Model.Common.ShipWeightUOM shipweightuom)
            : this()
        {
            if (shipweightuom != null)
            {
                Seqnum = shipweightuom.Seqnum;
                UOM = shipweightuom.UOM;
                ShipWeightDescription = shipweightuom.ShipWeightDescription;
                ShipWeightUOMCaption = shipweightuom.ShipWeightUOMCaption;
                InsertedBy = shipweightuom.InsertedBy;
                InsertedDateTime = shipweightuom.InsertedDateTime;
                LastChangedBy = shipweightuom.LastChangedBy;
                LastChangedDateTime = shipweightuom.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int Seqnum { get; set; }
        
        [JsonProperty]
        public string UOM { get; set; }
        
        [JsonProperty]
        public string ShipWeightDescription { get; set; }
        
        [JsonProperty]
        public string ShipWeightUOMCaption { get; set; }
        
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
        /// Calls Get with Seqnum before copying, because the result decides whether an existing
        /// record or a new ShipWeightUOM is filled. UOM, ShipWeightDescription and the audit fields
        /// are then taken from this instance. For example, a body without UOM writes an empty UOM
        /// onto the fetched record.
        /// </summary>
        public Zenlavo.Model.Common.ShipWeightUOM GenerateModel()
        {
            Zenlavo.Model.Common.ShipWeightUOM shipweightuom = Zenlavo.Model.Common.ShipWeightUOM.Get(Seqnum);

            if(shipweightuom == null) {
                shipweightuom = new Zenlavo.Model.Common.ShipWeightUOM();
            }

            shipweightuom.Seqnum = Seqnum;
            shipweightuom.UOM = UOM;
            shipweightuom.ShipWeightDescription = ShipWeightDescription;
            shipweightuom.InsertedBy = InsertedBy;
            shipweightuom.InsertedDateTime = InsertedDateTime;
            shipweightuom.LastChangedBy = LastChangedBy;
            shipweightuom.LastChangedDateTime = LastChangedDateTime;

            return shipweightuom;
        }

        public override string ToString()
        {
            return "ShipWeightUOMJsonModel";
        }

        /// <summary>
        /// Matches on Seqnum only. Models with Seqnum 2 and different UOM strings compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is ShipWeightUOMJsonModel) == true)
            {
                return ((ShipWeightUOMJsonModel)obj).Seqnum == this.Seqnum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes Seqnum alone so equal models land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input, and one model per element otherwise, including
        /// null elements.
        /// </summary>
        public static List<ShipWeightUOMJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ShipWeightUOM> models)
        {
            List<ShipWeightUOMJsonModel> jsonModel = new List<ShipWeightUOMJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ShipWeightUOM shipweight in models)
                {
                    jsonModel.Add(new ShipWeightUOMJsonModel(shipweight));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
