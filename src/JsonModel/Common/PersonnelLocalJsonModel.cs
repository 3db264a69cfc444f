using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// PersonnelLocal json model; for communication with the js layer.
    /// </summary>
    [JsonObject]
    public class PersonnelLocalJsonModel
    {
        #region Constructors
        /// <summary>
        /// Empty constructor, for deserializing.
        /// </summary>
        [JsonConstructor]
        private PersonnelLocalJsonModel()
        {
            // Defaults keep fields present when the payload omits them: strings start empty,
            // counts at zero, dates null.
            SeqNum = 0;
            PersonnelSeqNum = 0;
            State_Subst = "";
            AccountCode = 0;
            Dependents = 0;
            FlatTaxRate = 0;
            IsUsingFlatTaxRate = false;
            // Null hire date means unknown; the date converter decides how it is written to and
            // read from JSON.
            HireDate = null;
            Exempt = false;
            SubAccountCode = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            LocalCode = "";
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="personnellocal">Model object.</param>
        public PersonnelLocalJsonModel(Zenlavo.Model.Common.PersonnelLocal personnellocal) : this()
        {
            // A null model leaves every default set above in place, so ToJsonModel can pass list
            // entries through without checking them.
            if (personnellocal != null)
            {
                SeqNum = personnellocal.SeqNum;
                PersonnelSeqNum = personnellocal.PerSeqNum;
                // Only State_Subst is trimmed on the way out; GenerateModel writes it back
                // untrimmed, so a round trip can drop stored padding. A null State_Subst throws
                // here.
                State_Subst = personnellocal.State_Subst.Trim();
                AccountCode = personnellocal.Act;
                Dependents = personnellocal.Depend;
                FlatTaxRate = personnellocal.Rate;
                // Method 0 is the only value read as flat rate; any other stored value shows as
                // not flat, and GenerateModel then writes it back as 1.
                IsUsingFlatTaxRate = (personnellocal.Method == 0);
                HireDate = personnellocal.HireDate;
                // Any nonzero Exempt byte reads as true; GenerateModel stores true as 1, so other
                // nonzero values become 1 after a save.
                Exempt = Convert.ToBoolean(personnellocal.Exempt);
                SubAccountCode = personnellocal.Sub;
                InsertedBy = personnellocal.InsertedBy;
                InsertedDateTime = personnellocal.InsertedDateTime;
                LastChangedBy = personnellocal.LastChangedBy;
                LastChangedDateTime = personnellocal.LastChangedDateTime;
                LocalCode = personnellocal.LocalCode;
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Surrogate key.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Personnel surrogate key.
        /// </summary>
        [JsonProperty]
        public int PersonnelSeqNum { get; set; }
        /// <summary>
        /// State code that mappings to it.
        /// </summary>
        [JsonProperty]
        public string State_Subst { get; set; }
        /// <summary>
        /// Default account code.
        /// </summary>
        [JsonProperty]
        public int AccountCode { get; set; }
        /// <summary>
        /// Number of dependents an employee has.
        /// </summary>
        [JsonProperty]
        public int Dependents { get; set; }
        /// <summary>
        /// Employee tax rate.
        /// </summary>
        [JsonProperty]
        public double FlatTaxRate { get; set; }
        /// <summary>
        /// Whether or not this local is using the fixed tax rate?
        /// </summary>
        [JsonProperty]
        public bool IsUsingFlatTaxRate { get; set; }
        /// <summary>
        /// Hire date of employee.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date HireDate { get; set; }
        /// <summary>
        /// Whether or not this employee is exempt?
        /// </summary>
        [JsonProperty]
        public bool Exempt { get; set; }
        /// <summary>
        /// Default subaccount code.
        /// </summary>
        [JsonProperty]
        public byte SubAccountCode { get; set; }
        /// <summary>
        /// Local code.
        /// </summary>
        [JsonProperty]
        public string LocalCode { get; set; }

        /// <summary>
        /// Login name of user that inserted this record.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Date and time at which this record was inserted or null for unknown.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Login name of user that last updated this record.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Date and time at which this record was last updated or null for unknown.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Generate model object for this json model.
        /// </summary>
        public Zenlavo.Model.Common.PersonnelLocal GenerateModel()
        {
            // An existing record is updated in place when SeqNum matches; otherwise a new one is
            // built. SeqNum 0 from a new client row takes the create path only if Get finds
            // nothing for it.
            var personnellocal = Zenlavo.Model.Common.PersonnelLocal.Get(SeqNum);
            if (personnellocal == null)
            {
                personnellocal = new Zenlavo.Model.Common.PersonnelLocal();
            }

            // SeqNum is copied even onto a new object, so the key sent by the client is the one
            // kept.
            personnellocal.SeqNum = SeqNum;
            personnellocal.PerSeqNum = PersonnelSeqNum;
            personnellocal.State_Subst = State_Subst;
            personnellocal.Act = AccountCode;
            personnellocal.Depend = Dependents;
            personnellocal.Rate = FlatTaxRate;
            // Inverse of the read in the constructor: flat rate becomes 0, anything else 1.
            personnellocal.Method = (byte)(IsUsingFlatTaxRate ? 0 : 1);
            personnellocal.HireDate = HireDate;
            // Stored as a byte flag: true is 1 and false is 0.
            personnellocal.Exempt = (byte)(Exempt ? 1 : 0);
            personnellocal.Sub = SubAccountCode;
            // Audit fields are taken as sent by the client and overwrite the stored values; a
            // client that drops them clears them.
            personnellocal.InsertedBy = InsertedBy;
            personnellocal.InsertedDateTime = InsertedDateTime;
            personnellocal.LastChangedBy = LastChangedBy;
            personnellocal.LastChangedDateTime = LastChangedDateTime;
            personnellocal.LocalCode = LocalCode;

            return personnellocal;
        }

        /// <summary>
        /// Debugging.
        /// </summary>
        public override string ToString()
        {
            // Fixed text; it does not identify the record.
            return "PersonnelLocalJsonModel";
        }
        /// <summary>
        /// Check if two objects are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality goes by SeqNum only, so two unsaved models that both hold 0 count as equal,
            // for example in a set or in Distinct.
            return ((obj != null) && (obj is PersonnelLocalJsonModel) && (((PersonnelLocalJsonModel)obj).SeqNum == SeqNum));
        }
        /// <summary>
        /// Generate hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Kept in step with Equals: hashes by the same key.
            return SeqNum.GetHashCode();
        }
        #endregion

        #region Static functions

        /// <summary>
        /// Convert a model to json model.
        /// </summary>
        /// <param name="models">Model classes.</param>
        /// <returns>Json model classes.</returns>
        public static List<PersonnelLocalJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PersonnelLocal> models)
        {
            // An empty list is returned for null input, never null.
            List<PersonnelLocalJsonModel> l = new List<PersonnelLocalJsonModel>();

            if (models != null)
            {
                foreach (var pl in models)
                {
                    l.Add(new PersonnelLocalJsonModel(pl));
                }
            }

            return l;
        }
        #endregion
    }
}
