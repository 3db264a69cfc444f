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
    public class RXE_ExceptionsJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RXE_ExceptionsJsonModel()
        {
            // Initialize properties that can't be null
            this.SeqNum = 0;
            // ExceptionName starts empty, so a payload without it yields an empty string rather
            // than null.
            this.ExceptionName = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RXE_Exceptions Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rxe_exceptions">ZENLAVO RXE_Exceptions Model object.</param>
        public RXE_ExceptionsJsonModel(Model.Common.RXE_Exceptions rxe_exceptions)
            : this()
        {
            // A null RXE_Exceptions yields an object with SeqNum 0 and an empty name, never an
            // exception.
            if (rxe_exceptions != null)
            {
                // SeqNum is the key used by GenerateModel, Equals and GetHashCode, so it must be
                // copied for the record to map back.
                this.SeqNum = rxe_exceptions.SeqNum;
                this.ExceptionName = rxe_exceptions.ExceptionName;
                this.InsertedBy = rxe_exceptions.InsertedBy;
                this.InsertedDateTime = rxe_exceptions.InsertedDateTime;
                this.LastChangedBy = rxe_exceptions.LastChangedBy;
                this.LastChangedDateTime = rxe_exceptions.LastChangedDateTime;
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
        /// Gets or Sets ExceptionName for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string ExceptionName { get; set; }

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
        public Model.Common.RXE_Exceptions GenerateModel()
        {
            // The stored exception is looked up by SeqNum and updated in place; SeqNum 0 or an
            // unknown number falls through to a new record.
            Model.Common.RXE_Exceptions rxe_exceptions = Model.Common.RXE_Exceptions.Get(SeqNum);
            if (rxe_exceptions == null)
            {
                rxe_exceptions = new Model.Common.RXE_Exceptions();
            }

            // Every field is overwritten, so a missing ExceptionName in the JSON clears the stored
            // name to an empty string.
            rxe_exceptions.SeqNum = this.SeqNum;
            rxe_exceptions.ExceptionName = this.ExceptionName;
            rxe_exceptions.InsertedBy = this.InsertedBy;
            rxe_exceptions.InsertedDateTime = this.InsertedDateTime;
            rxe_exceptions.LastChangedBy = this.LastChangedBy;
            rxe_exceptions.LastChangedDateTime = this.LastChangedDateTime;

            // The record is returned unsaved; persisting it is left to the caller.
            return rxe_exceptions;
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RXE_ExceptionsJsonModel'.</returns>
        public override string ToString()
        {
            return "RXE_ExceptionsJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by SeqNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by SeqNum only; two entries with the same name but different SeqNum are
            // not equal.
            return null != obj && obj is RXE_ExceptionsJsonModel && ((RXE_ExceptionsJsonModel)obj).SeqNum == this.SeqNum;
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
        /// Converts the RXE_Exceptions Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RXE_Exceptions Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RXE_ExceptionsJsonModel> ToJsonModel(List<Model.Common.RXE_Exceptions> models)
        {
            // Always returns a list, empty for a null input; null elements become default entries
            // with SeqNum 0.
            List<RXE_ExceptionsJsonModel> jsonModels = new List<RXE_ExceptionsJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RXE_Exceptions m in models)
                {
                    jsonModels.Add(new RXE_ExceptionsJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
