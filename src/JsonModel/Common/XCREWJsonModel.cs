/*
 * Carries a crew record between the XCREW model and JSON in both directions. The public
 * constructor copies a loaded XCREW into a serializable shape. On the way it converts both
 * telephone fields through JsonHelper and leaves Password blank, and ToJsonModel does the same for
 * a whole list. In the other direction, Newtonsoft.Json builds an instance through the private
 * constructor. GenerateModel then loads the stored XCREW with the same SeqNum, or starts a new
 * one, and writes every property back onto it. Equality and hashing use SeqNum alone, so instances
 * for the same record compare equal whatever else differs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XCREWJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor because of the attribute, so any property
        /// missing from incoming JSON keeps these defaults: empty strings, false, zero and null
        /// dates. GenerateModel later copies those defaults onto the stored record too, so an
        /// omitted CrewName becomes an empty string there.
        /// </summary>
        [JsonConstructor()]
        private XCREWJsonModel()
        {
            this.CrewName = "";
            this.DepotName = "";
            this.CrewDescription = "";
            this.Telephone1 = "";
            this.Telephone1Descrip = "";
            this.Telephone2 = "";
            this.Telephone2Descrip = "";
            this.Address1 = "";
            this.Address2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.WorkDays1 = false;
            this.WorkDays2 = false;
            this.WorkDays3 = false;
            this.WorkDays4 = false;
            this.WorkDays5 = false;
            this.WorkDays6 = false;
            this.WorkDays7 = false;
            this.PerSeqNum = 0;
            this.SupSeqNum = 0;
            this.Supplier = 0;
            this.CrewNickname = "";
            this.ZENLAVOCrewName = "";
            this.Status = false;
            this.Unused = "";
            this.Switch1 = false;
            this.SeqNum = 0;
            this.JobId = 0;
            this.JobStatus = 0;
            this.Username = "";
            this.Password = "";
            this.Email = "";
            this.IPM_CanAccept = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null xcrew still yields a fully defaulted
        /// object with SeqNum 0 and no null strings.
        /// </summary>
        public XCREWJsonModel(XCREW xcrew) : this()
        {
            if (xcrew != null)
            {
                this.CrewName = xcrew.CrewName;
                this.DepotName = xcrew.DepotName;
                this.CrewDescription = xcrew.CrewDescription;
                // Telephone values go out through JsonHelper here and come back through its
                // matching FromJson call in GenerateModel, so the two calls must stay paired if
                // the format changes.
                this.Telephone1 = JsonHelper.TelephoneToJson(xcrew.Telephone1);
                this.Telephone1Descrip = xcrew.Telephone1Descrip;
                this.Telephone2 = JsonHelper.TelephoneToJson(xcrew.Telephone2);
                this.Telephone2Descrip = xcrew.Telephone2Descrip;
                this.Address1 = xcrew.Address1;
                this.Address2 = xcrew.Address2;
                this.City = xcrew.City;
                this.State = xcrew.State;
                this.Zip = xcrew.Zip;
                this.WorkDays1 = xcrew.WorkDays1;
                this.WorkDays2 = xcrew.WorkDays2;
                this.WorkDays3 = xcrew.WorkDays3;
                this.WorkDays4 = xcrew.WorkDays4;
                this.WorkDays5 = xcrew.WorkDays5;
                this.WorkDays6 = xcrew.WorkDays6;
                this.WorkDays7 = xcrew.WorkDays7;
                this.PerSeqNum = xcrew.PerSeqNum;
                this.SupSeqNum = xcrew.SupSeqNum;
                this.Supplier = xcrew.Supplier;
                this.CrewNickname = xcrew.CrewNickname;
                this.ZENLAVOCrewName = xcrew.ZENLAVOCrewName;
                this.Status = xcrew.Status;
                this.Unused = xcrew.Unused;
                this.Switch1 = xcrew.Switch1;
                this.SeqNum = xcrew.SeqNum;
                this.JobId = xcrew.JobId;
                this.JobStatus = xcrew.JobStatus;
                this.Username = xcrew.Username;
                // The stored password is never copied out, so the JSON always carries an empty
                // Password, which GenerateModel reads as leave unchanged.
                this.Password = "";
                this.Email = xcrew.Email;
                this.IPM_CanAccept = xcrew.IPM_CanAccept;
                this.InsertedBy = xcrew.InsertedBy;
                this.InsertedDateTime = xcrew.InsertedDateTime;
                this.LastChangedBy = xcrew.LastChangedBy;
                this.LastChangedDateTime = xcrew.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public String CrewName { get; set; }

        [JsonProperty]
        public String DepotName { get; set; }

        [JsonProperty]
        public String CrewDescription { get; set; }

        [JsonProperty]
        public String Telephone1 { get; set; }

        [JsonProperty]
        public String Telephone1Descrip { get; set; }

        [JsonProperty]
        public String Telephone2 { get; set; }

        [JsonProperty]
        public String Telephone2Descrip { get; set; }

        [JsonProperty]
        public String Address1 { get; set; }

        [JsonProperty]
        public String Address2 { get; set; }

        [JsonProperty]
        public String City { get; set; }

        [JsonProperty]
        public String State { get; set; }

        [JsonProperty]
        public String Zip { get; set; }

        [JsonProperty]
        public Boolean WorkDays1 { get; set; }

        [JsonProperty]
        public Boolean WorkDays2 { get; set; }

        [JsonProperty]
        public Boolean WorkDays3 { get; set; }

        [JsonProperty]
        public Boolean WorkDays4 { get; set; }

        [JsonProperty]
        public Boolean WorkDays5 { get; set; }

        [JsonProperty]
        public Boolean WorkDays6 { get; set; }

        [JsonProperty]
        public Boolean WorkDays7 { get; set; }

        [JsonProperty]
        public Int32 PerSeqNum { get; set; }

        [JsonProperty]
        public Int32 SupSeqNum { get; set; }

        [JsonProperty]
        public Byte Supplier { get; set; }

        [JsonProperty]
        public String CrewNickname { get; set; }

        [JsonProperty]
        public String ZENLAVOCrewName { get; set; }

        [JsonProperty]
        public Boolean Status { get; set; }

        [JsonProperty]
        public String Unused { get; set; }

        [JsonProperty]
        public Boolean Switch1 { get; set; }

        [JsonProperty]
        public Int32 SeqNum { get; set; }

        [JsonProperty]
        public Int32 JobId { get; set; }

        [JsonProperty]
        public Int32 JobStatus { get; set; }

        [JsonProperty]
        public String Username { get; set; }

        [JsonProperty]
        public String Password { get; set; }

        [JsonProperty]
        public String Email { get; set; }

        [JsonProperty]
        public Boolean IPM_CanAccept { get; set; }

        [JsonProperty]
        public String InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Turns deserialized data back into an XCREW for saving. The lookup by SeqNum must come
        /// before the field copies so that an existing record is updated in place. When XCREW.Get
        /// returns null, a fresh XCREW is filled instead. Every field except Password is
        /// overwritten, including the Inserted and LastChanged audit values, which therefore come
        /// straight from the JSON.
        /// </summary>
        public XCREW GenerateModel()
        {
            XCREW xcrew = XCREW.Get(this.SeqNum);
            if (xcrew == null)
                xcrew = new XCREW();
            xcrew.CrewName = this.CrewName;
            xcrew.DepotName = this.DepotName;
            xcrew.CrewDescription = this.CrewDescription;
            xcrew.Telephone1 = JsonHelper.TelephoneFromJson(this.Telephone1);
            xcrew.Telephone1Descrip = this.Telephone1Descrip;
            xcrew.Telephone2 = JsonHelper.TelephoneFromJson(this.Telephone2);
            xcrew.Telephone2Descrip = this.Telephone2Descrip;
            xcrew.Address1 = this.Address1;
            xcrew.Address2 = this.Address2;
            xcrew.City = this.City;
            xcrew.State = this.State;
            xcrew.Zip = this.Zip;
            xcrew.WorkDays1 = this.WorkDays1;
            xcrew.WorkDays2 = this.WorkDays2;
            xcrew.WorkDays3 = this.WorkDays3;
            xcrew.WorkDays4 = this.WorkDays4;
            xcrew.WorkDays5 = this.WorkDays5;
            xcrew.WorkDays6 = this.WorkDays6;
            xcrew.WorkDays7 = this.WorkDays7;
            xcrew.PerSeqNum = this.PerSeqNum;
            xcrew.SupSeqNum = this.SupSeqNum;
            xcrew.Supplier = this.Supplier;
            xcrew.CrewNickname = this.CrewNickname;
            xcrew.ZENLAVOCrewName = this.ZENLAVOCrewName;
            xcrew.Status = this.Status;
            xcrew.Unused = this.Unused;
            xcrew.Switch1 = this.Switch1;
            xcrew.SeqNum = this.SeqNum;
            xcrew.JobId = this.JobId;
            xcrew.JobStatus = this.JobStatus;
            xcrew.Username = this.Username;
            // A round trip of an unedited model sends back an empty Password, so this check keeps
            // the stored one rather than wiping it.
            if (!String.IsNullOrEmpty(this.Password))
                xcrew.Password = this.Password;
            xcrew.Email = this.Email;
            xcrew.IPM_CanAccept = this.IPM_CanAccept;
            xcrew.InsertedBy = this.InsertedBy;
            xcrew.InsertedDateTime = this.InsertedDateTime;
            xcrew.LastChangedBy = this.LastChangedBy;
            xcrew.LastChangedDateTime = this.LastChangedDateTime;
            return xcrew;
        }
        /// <summary>
        /// Returns only the type name, so it never shows field values such as Username or Email.
        /// </summary>
        public override String ToString()
        {
            return "XCREWJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, even if every other property
        /// differs. Two models built from null, or from JSON without SeqNum, both have 0 and
        /// therefore compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is XCREWJsonModel && ((XCREWJsonModel)obj).SeqNum.Equals(this.SeqNum));
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, which keeps the two consistent for
        /// dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, never null. Null entries are not skipped: a list of two
        /// where the second is null returns two models, the second all defaults with SeqNum 0.
        /// </summary>
        public static  List<XCREWJsonModel> ToJsonModel(List<XCREW> models)
        {
            List<XCREWJsonModel> jsonModels = new List<XCREWJsonModel>();
            if (models != null)
            {
                foreach(XCREW xcrew in models)
                {
                    jsonModels.Add(new XCREWJsonModel(xcrew));
                }
            }
            return jsonModels;
        }
    }
}
