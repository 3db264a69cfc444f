using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Provides the ability to generate a JSON object from ZENLAVO Model.
    /// </summary>
    [JsonObject]
    public class RXE_DisplaysJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RXE_DisplaysJsonModel()
        {
            // Initialize properties that can't be null
            this.SeqNum = 0;
            // Text fields start empty and numeric ones at 0, so an omitted field deserialises to
            // these rather than null.
            this.DisplayName = "";
            this.CCA = 0;
            this.Store = 0;
            // Active starts false, so a display sent without Active is treated as inactive.
            this.Active = false;
            this.DisplayID = 0;
            this.DivisionName = "";
            this.DivisionCode = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RXE_Displays Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rxe_displays">ZENLAVO RXE_Displays Model object.</param>
        public RXE_DisplaysJsonModel(Model.Common.RXE_Displays rxe_displays)
            : this()
        {
            // A null RXE_Displays yields an object with SeqNum 0 and the defaults above, never an
            // exception.
            if (rxe_displays != null)
            {
                // SeqNum, not DisplayID, is the key used by GenerateModel, Equals and GetHashCode.
                this.SeqNum = rxe_displays.SeqNum;
                this.DisplayName = rxe_displays.DisplayName;
                this.CCA = rxe_displays.CCA;
                this.Store = rxe_displays.Store;
                this.Active = rxe_displays.Active;
                this.DisplayID = rxe_displays.DisplayID;
                this.DivisionName = rxe_displays.DivisionName;
                this.DivisionCode = rxe_displays.DivisionCode;
                this.InsertedBy = rxe_displays.InsertedBy;
                this.InsertedDateTime = rxe_displays.InsertedDateTime;
                this.LastChangedBy = rxe_displays.LastChangedBy;
                this.LastChangedDateTime = rxe_displays.LastChangedDateTime;
            }
        }
        #endregion

        #region Instance Properties (Public)

        /// <summary>
        /// Gets or Sets SeqNum for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or Sets DisplayName for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or Sets CCA for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int CCA { get; set; }

        /// <summary>
        /// Gets or Sets Store for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// Gets or Sets Active for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or Sets DisplayID for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int DisplayID { get; set; }

        /// <summary>
        /// Gets or Sets DivisionName for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string DivisionName { get; set; }

        /// <summary>
        /// Gets or Sets DivisionCode for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string DivisionCode { get; set; }

        /// <summary>
        /// Gets or Sets InsertedBy for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or Sets InsertedDateTime for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or Sets LastChangedBy for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or Sets LastChangedDateTime for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Copies the properties of this JSON Model onto the existing ZENLAVO Model with the same key,
        /// or onto a new ZENLAVO Model if none exists, then returns that ZENLAVO Model.
        /// </summary>
        /// <returns>ZENLAVO Model object.</returns>
        public Model.Common.RXE_Displays GenerateModel()
        {
            // Looks up the stored display by SeqNum rather than DisplayID; an unknown SeqNum falls
            // through to a new record.
            Model.Common.RXE_Displays rxe_displays = Model.Common.RXE_Displays.Get(SeqNum);
            if (rxe_displays == null)
            {
                rxe_displays = new Model.Common.RXE_Displays();
            }

            // Every field is overwritten, so omitting Active in the JSON sets the stored display
            // to inactive.
            rxe_displays.SeqNum = this.SeqNum;
            rxe_displays.DisplayName = this.DisplayName;
            rxe_displays.CCA = this.CCA;
            rxe_displays.Store = this.Store;
            rxe_displays.Active = this.Active;
            rxe_displays.DisplayID = this.DisplayID;
            rxe_displays.DivisionName = this.DivisionName;
            rxe_displays.DivisionCode = this.DivisionCode;
            rxe_displays.InsertedBy = this.InsertedBy;
            rxe_displays.InsertedDateTime = this.InsertedDateTime;
            rxe_displays.LastChangedBy = this.LastChangedBy;
            rxe_displays.LastChangedDateTime = this.LastChangedDateTime;

            // The display is returned without being persisted; the caller must save it.
            return rxe_displays;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RXE_DisplaysJsonModel'.</returns>
        public override string ToString()
        {
            return "RXE_DisplaysJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by SeqNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Compares SeqNum only, so two entries with the same DisplayID but different SeqNum
            // are not equal.
            return null != obj && obj is RXE_DisplaysJsonModel && ((RXE_DisplaysJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// This function is suitable for hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>An Int32 used for hashing algorithms and data structures such as hash tables.</returns>
        public override int GetHashCode()
        {
            // Hashes on SeqNum to match Equals; keep SeqNum fixed while the object is a hash key.
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Converts the RXE_Displays Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RXE_Displays Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RXE_DisplaysJsonModel> ToJsonModel(List<Model.Common.RXE_Displays> models)
        {
            // Always returns a list, empty for a null input; null elements still produce default
            // entries.
            List<RXE_DisplaysJsonModel> jsonModels = new List<RXE_DisplaysJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RXE_Displays m in models)
                {
                    jsonModels.Add(new RXE_DisplaysJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
