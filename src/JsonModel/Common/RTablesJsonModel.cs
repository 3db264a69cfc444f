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
    public class RTablesJsonModel
    {
        #region JSON Constructor
        /// <summary>
        /// For serialization and de-serialization only!
        /// </summary>
        [JsonConstructor]
        private RTablesJsonModel()
        {
            // Initialize properties that can't be null
            this.SeqNum = 0;
            // TTable and the K1–K4 strings start empty, so a payload missing them yields empty
            // strings, not null.
            this.TTable = "";
            // Flags start false, so an omitted AuditInsert, AuditDelete or TimeStampRecord means
            // off after deserialisation.
            this.AuditInsert = false;
            this.AuditDelete = false;
            this.K1 = "";
            this.K2 = "";
            this.K3 = "";
            this.K4 = "";
            this.TimeStampRecord = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        #endregion

        #region ZENLAVO Model RTables Constructor
        /// <summary>
        /// For use within ZENLAVO Services (.EXE) only!
        /// </summary>
        /// <param name="rtables">ZENLAVO RTables Model object.</param>
        public RTablesJsonModel(Model.Common.RTables rtables)
            : this()
        {
            // A null RTables yields an object with SeqNum 0 and all flags false, never an
            // exception.
            if (rtables != null)
            {
                // SeqNum is the key for GenerateModel, Equals and GetHashCode, so it must be
                // copied for the record to map back.
                this.SeqNum = rtables.SeqNum;
                this.TTable = rtables.TTable;
                this.AuditInsert = rtables.AuditInsert;
                this.AuditDelete = rtables.AuditDelete;
                // K1 through K4 are copied as four separate strings in this order; their order
                // must match between this constructor and GenerateModel.
                this.K1 = rtables.K1;
                this.K2 = rtables.K2;
                this.K3 = rtables.K3;
                this.K4 = rtables.K4;
                this.TimeStampRecord = rtables.TimeStampRecord;
                this.InsertedBy = rtables.InsertedBy;
                this.InsertedDateTime = rtables.InsertedDateTime;
                this.LastChangedBy = rtables.LastChangedBy;
                this.LastChangedDateTime = rtables.LastChangedDateTime;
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
        /// Gets or Sets TTable for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string TTable { get; set; }

        /// <summary>
        /// Gets or Sets AuditInsert for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool AuditInsert { get; set; }

        /// <summary>
        /// Gets or Sets AuditDelete for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool AuditDelete { get; set; }

        /// <summary>
        /// Gets or Sets K1 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string K1 { get; set; }

        /// <summary>
        /// Gets or Sets K2 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string K2 { get; set; }

        /// <summary>
        /// Gets or Sets K3 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string K3 { get; set; }

        /// <summary>
        /// Gets or Sets K4 for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public string K4 { get; set; }

        /// <summary>
        /// Gets or Sets TimeStampRecord for JSON Serialization/Deserialization.
        /// </summary>
        [JsonProperty]
        public bool TimeStampRecord { get; set; }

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
        public Model.Common.RTables GenerateModel()
        {
            // The stored table setting is looked up by SeqNum and updated in place; SeqNum 0 or an
            // unknown number falls through to a new record.
            Model.Common.RTables rtables = Model.Common.RTables.Get(SeqNum);
            if (rtables == null)
            {
                rtables = new Model.Common.RTables();
            }

            // Every field is assigned unconditionally, so an omitted audit flag in the JSON turns
            // that setting off on the stored record.
            rtables.SeqNum = this.SeqNum;
            rtables.TTable = this.TTable;
            rtables.AuditInsert = this.AuditInsert;
            rtables.AuditDelete = this.AuditDelete;
            rtables.K1 = this.K1;
            rtables.K2 = this.K2;
            rtables.K3 = this.K3;
            rtables.K4 = this.K4;
            rtables.TimeStampRecord = this.TimeStampRecord;
            rtables.InsertedBy = this.InsertedBy;
            rtables.InsertedDateTime = this.InsertedDateTime;
            rtables.LastChangedBy = this.LastChangedBy;
            rtables.LastChangedDateTime = this.LastChangedDateTime;

            // The record is returned unsaved; persisting it is left to the caller.
            return rtables;
        }
        #endregion

        #region Base Methods

        /// <summary>
        /// Returns a string that represents this JSON Model.
        /// </summary>
        /// <returns>String, like 'RTablesJsonModel'.</returns>
        public override string ToString()
        {
            return "RTablesJsonModel";
        }

        /// <summary>
        /// Returns if this JSON Model is equal to another JSON Model of same type.
        /// </summary>
        /// <param name="obj">Another object to compare to this one.</param>
        /// <returns>True if the JSON Models are the same by SeqNum, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by SeqNum only; two settings naming different tables are still equal if
            // their SeqNum matches.
            return null != obj && obj is RTablesJsonModel && ((RTablesJsonModel)obj).SeqNum == this.SeqNum;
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
        /// Converts the RTables Model List into a List of JSON Models.
        /// </summary>
        /// <param name="models">ZENLAVO RTables Model.</param>
        /// <returns>List of JSON Models.</returns>
        public static List<RTablesJsonModel> ToJsonModel(List<Model.Common.RTables> models)
        {
            // Always returns a list, empty for a null input; null elements become default entries
            // with SeqNum 0.
            List<RTablesJsonModel> jsonModels = new List<RTablesJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.RTables m in models)
                {
                    jsonModels.Add(new RTablesJsonModel(m));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
