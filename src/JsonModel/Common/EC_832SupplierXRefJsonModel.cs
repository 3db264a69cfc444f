using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Simple JSON class for EC_832SupplierXRef
    /// </summary>
    [JsonObject]
    public class EC_832SupplierXRefJsonModel
    {
        #region Constructor
        /// <summary>
        /// JsonConstructor for creating a Default EC_832SupplierXRef
        /// </summary>
        [JsonConstructor]
        private EC_832SupplierXRefJsonModel()
        {
            // Defaults give a deserialized object empty strings instead of nulls for any field
            // missing from the JSON. The timestamps stay null.
            Seqnum = 0;
            SenderID = "";
            AccountNumber = "";
            SupplierSeqNum = 0;
            PrivateSupplierSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            StoreCode = 0;
        }

        /// <summary>
        /// Constructor converting a EC_832SupplierXRef to the Simple JSON class
        /// </summary>
        public EC_832SupplierXRefJsonModel(EC_832SupplierXRef ec_832supplierxref) : this()
        {
            // A null record leaves every default from the private constructor in place, so the
            // result is a blank object with Seqnum 0.
            if (ec_832supplierxref != null)
            {
                Seqnum = ec_832supplierxref.Seqnum;
                SenderID = ec_832supplierxref.SenderID;
                // The JSON names differ from the record's: AcctNum is exposed as AccountNumber and
                // PSupplierSeqNum as PrivateSupplierSeqNum. Keep both directions in step when
                // renaming.
                AccountNumber = ec_832supplierxref.AcctNum;
                SupplierSeqNum = ec_832supplierxref.SupplierSeqNum;
                PrivateSupplierSeqNum = ec_832supplierxref.PSupplierSeqNum;
                InsertedBy = ec_832supplierxref.InsertedBy;
                InsertedDateTime = ec_832supplierxref.InsertedDateTime;
                LastChangedBy = ec_832supplierxref.LastChangedBy;
                LastChangedDateTime = ec_832supplierxref.LastChangedDateTime;
                StoreCode = ec_832supplierxref.StoreCode;
            }
        }
        #endregion

        #region Simple JSON Properties
        /// <summary>
        /// Sequence Number for EC_832SupplierXRef
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        [JsonProperty]
        public string AccountNumber { get; set; }

        [JsonProperty]
        public int SupplierSeqNum { get; set; }

        [JsonProperty]
        public int PrivateSupplierSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int StoreCode { get; set; }
        #endregion

        #region Model Conversions
        /// <summary>
        /// Generates an EC_832SupplierXRef class using the current properties from this class
        /// </summary>
        /// <returns>EC_832SupplierXRef</returns>
        public EC_832SupplierXRef GenerateModel()
        {
            // The existing record is loaded first so that any of its members not copied below keep
            // their stored values. When Get returns null, a new record is built instead.
            EC_832SupplierXRef model = EC_832SupplierXRef.Get(Seqnum);
            if (model == null)
            {
                model = new EC_832SupplierXRef();
            }

            // Every listed field is overwritten, including the inserted and last-changed audit
            // fields, so the caller must set these in the JSON object first.
            model.Seqnum = Seqnum;
            model.SenderID = SenderID;
            model.AcctNum = AccountNumber;
            model.SupplierSeqNum = SupplierSeqNum;
            model.PSupplierSeqNum = PrivateSupplierSeqNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.StoreCode = StoreCode;

            return model;
        }
        #endregion

        #region Object Overrides
        /// <summary>
        /// Returns the name of this class
        /// </summary>
        public override string ToString()
        {
            return "EC_832SupplierXRefJsonModel";
        }

        /// <summary>
        /// Equality check override
        /// </summary>
        /// <param name="obj">
        /// EC_832SupplierXRefJsonModel to compare to
        /// </param>
        /// <returns>
        /// Testing if object is the same type and Primary Key equals
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only the key is compared, so two objects with the same Seqnum are equal even if
            // every other field differs. Objects that were never saved all share Seqnum 0 and all
            // compare equal.
            return obj != null && obj is EC_832SupplierXRefJsonModel && ((EC_832SupplierXRefJsonModel)obj).Seqnum == Seqnum;
        }

        /// <summary>
        /// HashCode of unique Primary Key
        /// </summary>
        public override int GetHashCode()
        {
            // This hashes the same key Equals compares, so equal objects always share a hash code,
            // which sets and dictionaries rely on.
            return Seqnum.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Takes a collection of models and converts it to the Simple JSON model collection
        /// </summary>
        /// <param name="models">Model List</param>
        /// <returns>List of Simple JSON EC_832SupplierXRef</returns>
        public static List<EC_832SupplierXRefJsonModel> ToJsonModel(List<EC_832SupplierXRef> models)
        {
            // The result is never null: a null or empty input gives an empty list.
            List<EC_832SupplierXRefJsonModel> returnList = new List<EC_832SupplierXRefJsonModel>();

            if (models != null)
            {
                foreach (EC_832SupplierXRef eC_832SupplierXRef in models)
                {
                    // A null entry in the input still adds a blank object rather than being
                    // skipped.
                    returnList.Add(new EC_832SupplierXRefJsonModel(eC_832SupplierXRef));
                }
            }

            return returnList;
        }
    }
}
