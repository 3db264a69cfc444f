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
    public class RSysConfigJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RSysConfigJsonModel()
        {
            // Initialize properties that can't be null
            this.LineNum = 0;
            // Line alone starts null while the other strings start empty, so a payload without
            // Line keeps it null.
            this.Line = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RSysConfig Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rsysconfig">ZENLAVO RSysConfig Model object.</param>
        public RSysConfigJsonModel(Model.Common.RSysConfig rsysconfig)
            : this()
        {
            // A null RSysConfig yields an object with LineNum 0 and the defaults above, never an
            // exception.
            if (rsysconfig != null)
            {
                // LineNum is the key used by Equals, GetHashCode and GenerateModel, so it must be
                // copied for the record to map back.
                this.LineNum = rsysconfig.LineNum;
                this.Line = rsysconfig.Line;
                this.InsertedBy = rsysconfig.InsertedBy;
                this.InsertedDateTime = rsysconfig.InsertedDateTime;
                this.LastChangedBy = rsysconfig.LastChangedBy;
                this.LastChangedDateTime = rsysconfig.LastChangedDateTime;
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
        public Model.Common.RSysConfig GenerateModel()
        {
            // The stored line is looked up by LineNum so its values are overwritten in place; an
            // unknown LineNum falls through to a new record.
            Model.Common.RSysConfig rsysconfig = Model.Common.RSysConfig.Get(LineNum);
            if (rsysconfig == null)
            {
                rsysconfig = new Model.Common.RSysConfig();
            }

            // All fields are assigned unconditionally, so a field absent from the JSON replaces
            // the stored value with its default, such as a null Line.
            rsysconfig.LineNum = this.LineNum;
            rsysconfig.Line = this.Line;
            rsysconfig.InsertedBy = this.InsertedBy;
            rsysconfig.InsertedDateTime = this.InsertedDateTime;
            rsysconfig.LastChangedBy = this.LastChangedBy;
            rsysconfig.LastChangedDateTime = this.LastChangedDateTime;

            // The record is returned unsaved; persisting it is left to the caller.
            return rsysconfig;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RSysConfigJsonModel'.</returns>
        public override string ToString()
        {
            return "RSysConfigJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by LineNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by LineNum only; two lines with the same number but different text
            // compare equal.
            return null != obj && obj is RSysConfigJsonModel && ((RSysConfigJsonModel)obj).LineNum == this.LineNum;
        }

        /// <summary>
        /// This function is suitable for hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>An Int32 used for hashing algorithms and data structures such as hash tables.</returns>
        public override int GetHashCode()
        {
            // Hashes on LineNum to match Equals; do not change LineNum while the object is used as
            // a hash key.
            return this.LineNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Converts the RSysConfigs Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RSysConfigs Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RSysConfigJsonModel> ToJsonModel(List<Model.Common.RSysConfig> models)
        {
            // Always returns a list, empty for a null input; null elements become default entries
            // with LineNum 0.
            List<RSysConfigJsonModel> jsonModels = new List<RSysConfigJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RSysConfig m in models)
                {
                    jsonModels.Add(new RSysConfigJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
