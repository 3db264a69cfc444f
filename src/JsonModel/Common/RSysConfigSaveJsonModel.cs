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
    public class RSysConfigSaveJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RSysConfigSaveJsonModel()
        {
            // Initialize properties that can't be null
            this.LineNum = 0;
            // Line starts null unlike the other strings, so a saved copy without Line keeps it
            // null.
            this.Line = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RSysConfigSave Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rsysconfigsave">ZENLAVO RSysConfigSave Model object.</param>
        public RSysConfigSaveJsonModel(Model.Common.RSysConfigSave rsysconfigsave)
            : this()
        {
            // A null RSysConfigSave yields an object with LineNum 0 and default values, never an
            // exception.
            if (rsysconfigsave != null)
            {
                // LineNum is the key that GenerateModel, Equals and GetHashCode rely on.
                this.LineNum = rsysconfigsave.LineNum;
                this.Line = rsysconfigsave.Line;
                this.InsertedBy = rsysconfigsave.InsertedBy;
                this.InsertedDateTime = rsysconfigsave.InsertedDateTime;
                this.LastChangedBy = rsysconfigsave.LastChangedBy;
                this.LastChangedDateTime = rsysconfigsave.LastChangedDateTime;
            }
        }
        #endregion

        #region Instance Properties (Public)

        /// <summary>
        /// Gets or Sets LineNum for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public int LineNum { get; set; }

        /// <summary>
        /// Gets or Sets Line for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string Line { get; set; }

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
        public Model.Common.RSysConfigSave GenerateModel()
        {
            // Looks up the saved copy by LineNum in RSysConfigSave, separate from the RSysConfig
            // lookup, so the same number can exist in both.
            Model.Common.RSysConfigSave rsysconfigsave = Model.Common.RSysConfigSave.Get(LineNum);
            if (rsysconfigsave == null)
            {
                rsysconfigsave = new Model.Common.RSysConfigSave();
            }

            // Every field is overwritten, so values missing from the JSON reset the stored copy to
            // the defaults set in the private constructor.
            rsysconfigsave.LineNum = this.LineNum;
            rsysconfigsave.Line = this.Line;
            rsysconfigsave.InsertedBy = this.InsertedBy;
            rsysconfigsave.InsertedDateTime = this.InsertedDateTime;
            rsysconfigsave.LastChangedBy = this.LastChangedBy;
            rsysconfigsave.LastChangedDateTime = this.LastChangedDateTime;

            // The saved copy is returned without being persisted; the caller must save it.
            return rsysconfigsave;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RSysConfigSaveJsonModel'.</returns>
        public override string ToString()
        {
            return "RSysConfigSaveJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by LineNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Compares LineNum only; a saved copy and a live line never compare equal because the
            // types differ.
            return null != obj && obj is RSysConfigSaveJsonModel && ((RSysConfigSaveJsonModel)obj).LineNum == this.LineNum;
        }

        /// <summary>
        /// This function is suitable for hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>An Int32 used for hashing algorithms and data structures such as hash tables.</returns>
        public override int GetHashCode()
        {
            // Hashes on LineNum to stay consistent with Equals; keep LineNum fixed while the
            // object is a hash key.
            return this.LineNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Converts the RSysConfigSaves Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RSysConfigSaves Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RSysConfigSaveJsonModel> ToJsonModel(List<Model.Common.RSysConfigSave> models)
        {
            // Always returns a list, empty for a null input; null elements still produce entries,
            // so output count matches input count.
            List<RSysConfigSaveJsonModel> jsonModels = new List<RSysConfigSaveJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RSysConfigSave m in models)
                {
                    jsonModels.Add(new RSysConfigSaveJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
