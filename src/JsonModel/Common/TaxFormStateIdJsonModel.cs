/*
 * Gives a state tax-form ID a JSON form built from a TaxFormStateID.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Plain JSON shape for a state tax-form ID. Its only Newtonsoft attribute marks the parameterless
    /// constructor for deserialization; otherwise default serialization rules apply.
    /// </summary>
    public class TaxFormStateIDJsonModel
    {
        [JsonConstructor]
        private TaxFormStateIDJsonModel()
        {
            SeqNum = 0;
            State = "";
            Id = "";
            Post1099 = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            ExistsInDatabase = false;
        }

        /// <summary>
        /// Copies only SeqNum and State from the source. Id, Post1099, the audit fields and
        /// ExistsInDatabase are set to the same defaults the private constructor already assigned.
        /// The source is read without a null check, so it must not be null.
        /// </summary>
        public TaxFormStateIDJsonModel(TaxFormStateID taxFormStateID) : this() 
        {
            SeqNum = taxFormStateID.SeqNum;
            State = taxFormStateID.State;
            Id = "";
            Post1099 = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            ExistsInDatabase = false;
        }

        public int SeqNum { get; set; }
        public string State { get; set; }
        public string Id { get; set; }
        public bool Post1099 { get; set; }
        public string InsertedBy { get; set; }
        public DateTime? InsertedDateTime { get; set; }
        public string LastChangedBy { get; set; }
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Both constructors leave this false; only deserialized input or a later assignment can
        /// make it true.
        /// </summary>
        public bool ExistsInDatabase { get; set; }
    }
}
