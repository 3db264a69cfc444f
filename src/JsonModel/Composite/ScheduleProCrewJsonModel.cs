/*
 * Builds the JSON form of Schedule Pro crews by copying each field of a ScheduleProCrew into a
 * flat model that Newtonsoft serializes through its JsonProperty attributes. The public
 * constructor first runs the private one, so every field starts at an empty string, zero, false or
 * null before the crew's values are copied in. ToJsonModel applies that constructor to each crew
 * of a list. Newtonsoft also calls the private constructor when it reads this model back from
 * JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// One Schedule Pro crew as the lookup lists send it: the crew record's own fields, without
    /// its capacities, contacts, days off or notes. Telephones go out unformatted.
    /// </summary>
    [JsonObject]
    public class ScheduleProCrewJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing and then sets only the properties
        /// present in the JSON, so a property missing from the input keeps the default given here
        /// rather than null.
        /// </summary>
        [JsonConstructor]
        private ScheduleProCrewJsonModel()
        {
            SeqNum = 0;
            CrewName = "";
            DepotName = "";
            CrewDescription = "";
            Telephone1 = "";
            Telephone1Descrip = "";
            Telephone2 = "";
            Telephone2Descrip = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            Email = "";
            WorkDays1 = false;
            WorkDays2 = false;
            WorkDays3 = false;
            WorkDays4 = false;
            WorkDays5 = false;
            WorkDays6 = false;
            WorkDays7 = false;
            PerSeqNum = 0;
            SupSeqNum = 0;
            Supplier = 0;
            CrewNickname = "";
            ZENLAVOCrewName = "";
            Status = false;
            IPM_CanAccept = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null crew leaves every field at the defaults above.
        /// </summary>
        public ScheduleProCrewJsonModel(ScheduleProCrew crew) : this()
        {
            // Strings are copied as the crew holds them, so a null string on the crew comes out as
            // null, not as the empty default. Only the two telephones pass through JsonHelper on
            // the way.
            if (crew != null)
            {
                SeqNum = crew.SeqNum;
                CrewName = crew.CrewName;
                DepotName = crew.DepotName;
                CrewDescription = crew.CrewDescription;
                Telephone1 = JsonHelper.TelephoneToJson(crew.Telephone1);
                Telephone1Descrip = crew.Telephone1Descrip;
                Telephone2 = JsonHelper.TelephoneToJson(crew.Telephone2);
                Telephone2Descrip = crew.Telephone2Descrip;
                Address1 = crew.Address1;
                Address2 = crew.Address2;
                City = crew.City;
                State = crew.State;
                Zip = crew.Zip;
                Email = crew.Email;
                WorkDays1 = crew.WorkDays1;
                WorkDays2 = crew.WorkDays2;
                WorkDays3 = crew.WorkDays3;
                WorkDays4 = crew.WorkDays4;
                WorkDays5 = crew.WorkDays5;
                WorkDays6 = crew.WorkDays6;
                WorkDays7 = crew.WorkDays7;
                PerSeqNum = crew.PerSeqNum;
                SupSeqNum = crew.SupSeqNum;
                Supplier = crew.Supplier;
                CrewNickname = crew.CrewNickname;
                ZENLAVOCrewName = crew.ZENLAVOCrewName;
                Status = crew.Status;
                IPM_CanAccept = crew.IPM_CanAccept;
                InsertedBy = crew.InsertedBy;
                InsertedDateTime = crew.InsertedDateTime;
                LastChangedBy = crew.LastChangedBy;
                LastChangedDateTime = crew.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Key of the crew row; it is 0 when the model was built from a null crew or deserialized
        /// without this field.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string CrewName { get; set; }

        [JsonProperty]
        public string DepotName { get; set; }

        [JsonProperty]
        public string CrewDescription { get; set; }

        /// <summary>
        /// Holds what JsonHelper.TelephoneToJson returned for the crew's first telephone, not the
        /// crew's field itself; Telephone2 is filled the same way.
        /// </summary>
        [JsonProperty]
        public string Telephone1 { get; set; }

        [JsonProperty]
        public string Telephone1Descrip { get; set; }

        [JsonProperty]
        public string Telephone2 { get; set; }

        [JsonProperty]
        public string Telephone2Descrip { get; set; }

        [JsonProperty]
        public string Address1 { get; set; }

        [JsonProperty]
        public string Address2 { get; set; }

        [JsonProperty]
        public string City { get; set; }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public string Zip { get; set; }

        [JsonProperty]
        public string Email { get; set; }

        /// <summary>
        /// WorkDays1 to WorkDays7 are seven separate flags, each copied straight from the crew's
        /// flag of the same number.
        /// </summary>
        [JsonProperty]
        public bool WorkDays1 { get; set; }

        [JsonProperty]
        public bool WorkDays2 { get; set; }

        [JsonProperty]
        public bool WorkDays3 { get; set; }

        [JsonProperty]
        public bool WorkDays4 { get; set; }

        [JsonProperty]
        public bool WorkDays5 { get; set; }

        [JsonProperty]
        public bool WorkDays6 { get; set; }

        [JsonProperty]
        public bool WorkDays7 { get; set; }

        [JsonProperty]
        public int PerSeqNum { get; set; }

        [JsonProperty]
        public int SupSeqNum { get; set; }

        [JsonProperty]
        public byte Supplier { get; set; }

        [JsonProperty]
        public string CrewNickname { get; set; }

        [JsonProperty]
        public string ZENLAVOCrewName { get; set; }

        [JsonProperty]
        public bool Status { get; set; }

        [JsonProperty]
        public bool IPM_CanAccept { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Null when the crew has no insert time; Newtonsoft writes a null DateTime? as a JSON
        /// null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// A null list gives an empty list, not null. A null entry inside the list still yields a
        /// model, with default fields, because the constructor accepts null. The output keeps the
        /// input's order and count.
        /// </summary>
        public static List<ScheduleProCrewJsonModel> ToJsonModel(List<ScheduleProCrew> crews)
        {
            List<ScheduleProCrewJsonModel> ret = new List<ScheduleProCrewJsonModel>();
            if (crews != null)
            {
                foreach (ScheduleProCrew crew in crews)
                {
                    ret.Add(new ScheduleProCrewJsonModel(crew));
                }
            }
            return ret;
        }
    }
}
