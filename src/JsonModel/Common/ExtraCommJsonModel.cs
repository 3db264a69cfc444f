/*
 * Moves an ExtraComm record between the Zenlavo.Model.Common.ExtraComm domain object and JSON
 * handled by Newtonsoft.Json. The public constructor and ToJsonModel copy fields outward, and
 * GenerateModel writes a deserialized model back onto the stored record with the same SeqNum, or
 * onto a new one. Most fields copy as they are, but the four telephones pass through JsonHelper in
 * both directions, and the commission schedule is renamed from Comm_Schd. Identity rests on SeqNum
 * only.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class ExtraCommJsonModel
    {
        /// <summary>
        /// Defaults that apply to properties absent from the JSON. The telephones and EMail start
        /// as null, while Name, Source and the audit names start as empty strings; Inactive starts
        /// false, so a missing flag reads as active.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ExtraCommJsonModel()
        {
            SeqNum = 0;
            Name = "";
            RoleSeqNum = 0;
            Source = "";
            CommissionSchedule = 0;
            Telephone1 = null;
            Telephone2 = null;
            Telephone3 = null;
            Telephone4 = null;
            EMail = null;
            Inactive = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// The this() chain leaves every default in place when extracomm is null, so a null input
        /// gives a model with SeqNum 0 instead of an exception.
        /// </summary>
        public ExtraCommJsonModel(Zenlavo.Model.Common.ExtraComm extracomm) : this()
        {
            if (extracomm != null)
            {
                SeqNum = extracomm.SeqNum;
                Name = extracomm.Name;
                RoleSeqNum = extracomm.RoleSeqNum;
                Source = extracomm.Source;
                // The JSON name CommissionSchedule stands for the model's Comm_Schd, and
                // GenerateModel maps it back the same way.
                CommissionSchedule = extracomm.Comm_Schd;
                // Each telephone goes out through JsonHelper.TelephoneToJson and comes back
                // through TelephoneFromJson in GenerateModel, so a change to one helper's format
                // needs the matching change in the other for values to survive a round trip.
                Telephone1 = JsonHelper.TelephoneToJson(extracomm.Tele1);
                Telephone2 = JsonHelper.TelephoneToJson(extracomm.Tele2);
                Telephone3 = JsonHelper.TelephoneToJson(extracomm.Tele3);
                Telephone4 = JsonHelper.TelephoneToJson(extracomm.Tele4);
                EMail = extracomm.EMail;
                Inactive = extracomm.Inactive;
                InsertedBy = extracomm.InsertedBy;
                InsertedDateTime = extracomm.InsertedDateTime;
                LastChangedBy = extracomm.LastChangedBy;
                LastChangedDateTime = extracomm.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int RoleSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Source { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int CommissionSchedule { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Telephone1 { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Telephone2 { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Telephone3 { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Telephone4 { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string EMail { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public bool Inactive { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Fetches the record by SeqNum, or starts a new ExtraComm when Get returns null, then
        /// overwrites all fields. A property missing from the JSON therefore overwrites the stored
        /// value with its default, for example a null Telephone1 passed through TelephoneFromJson.
        /// </summary>
        public Zenlavo.Model.Common.ExtraComm GenerateModel()
        {
            Zenlavo.Model.Common.ExtraComm extracomm = Zenlavo.Model.Common.ExtraComm.Get(SeqNum);
            if (extracomm == null)
                extracomm = new Zenlavo.Model.Common.ExtraComm();

            extracomm.SeqNum = SeqNum;
            extracomm.Name = Name;
            extracomm.RoleSeqNum = RoleSeqNum;
            extracomm.Source = Source;
            extracomm.Comm_Schd = CommissionSchedule;
            extracomm.Tele1 = JsonHelper.TelephoneFromJson(Telephone1);
            extracomm.Tele2 = JsonHelper.TelephoneFromJson(Telephone2);
            extracomm.Tele3 = JsonHelper.TelephoneFromJson(Telephone3);
            extracomm.Tele4 = JsonHelper.TelephoneFromJson(Telephone4);
            extracomm.EMail = EMail;
            extracomm.Inactive = Inactive;
            extracomm.InsertedBy = InsertedBy;
            extracomm.InsertedDateTime = InsertedDateTime;
            extracomm.LastChangedBy = LastChangedBy;
            extracomm.LastChangedDateTime = LastChangedDateTime;
            return extracomm;
        }

        /// <summary>
        /// Gives the type name only, with no field values.
        /// </summary>
        public override string ToString()
        {
            return "ExtraCommJsonModel";
        }

        /// <summary>
        /// Equality compares SeqNum alone; two models with SeqNum 12 and different names count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ExtraCommJsonModel && ((ExtraCommJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Uses the SeqNum hash so that hashing agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list returns an empty list. A null element becomes a default model with
        /// SeqNum 0 rather than being skipped.
        /// </summary>
        public static List<ExtraCommJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ExtraComm> models)
        {
            List<ExtraCommJsonModel> retval = new List<ExtraCommJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new ExtraCommJsonModel(rec));

            return retval;
        }
    }
}
