/*
 * Maps a lightweight employee record to and from JSON. The public constructor copies an
 * EmployeeLightweight into serializable properties and passes both phone numbers through
 * JsonHelper.TelephoneToJson. The private constructor gives Newtonsoft.Json a fully defaulted
 * instance to fill in. The static Get runs the employee lookup and wraps each result, while
 * GenerateModel goes the other way by loading the matching Personnel by SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite {

    [JsonObject]
    public class EmployeeLightweightJsonModel {

        /// <summary>
        /// Newtonsoft.Json calls this when deserializing and then assigns only the properties
        /// present in the JSON, so any member missing from the payload keeps the default set here:
        /// empty strings, zeros, false, and the Unknown or Employee enum values.
        /// </summary>
        [JsonConstructor]
        private EmployeeLightweightJsonModel() {
            SeqNum = 0;
            FirstName = "";
            LastName = "";
            Telephone = "";
            MobileTelephone = "";
            SSN = "";
            PayType = EmployeePayType.Unknown;
            EmployeeTaxType = EmployeeTaxType.Employee;
            PayCycle = PayCycle.Unknown;
            WorkerId = 0;
            HasComments = false;
            HasAttachments = false;
        }

        /// <summary>
        /// Chains to the defaulting constructor first, so a null employee yields an object holding
        /// only those defaults instead of throwing.
        /// </summary>
        public EmployeeLightweightJsonModel(EmployeeLightweight employee) : this() {
            if (employee != null) {
                SeqNum = employee.SeqNum;
                FirstName = employee.FirstName;
                LastName = employee.LastName;
                Telephone = JsonHelper.TelephoneToJson(employee.Telephone);
                MobileTelephone = JsonHelper.TelephoneToJson(employee.MobileTelephone);
                SSN = employee.SSN;
                PayType = employee.PayType;
                EmployeeTaxType = employee.EmployeeTaxType;
                PayCycle = employee.PayCycle;
                WorkerId = employee.WorkerId;
                HasComments = employee.HasComments;
                HasAttachments = employee.HasAttachments;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string FirstName { get; set; }

        [JsonProperty]
        public string LastName { get; set; }

        [JsonProperty]
        public string Telephone { get; set; }

        [JsonProperty]
        public string MobileTelephone { get; set; }

        [JsonProperty]
        public string SSN { get; set; }

        /// <summary>
        /// Each enum property passes its own value to ZenlavoEnumConverter as the converter's
        /// constructor argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeePayType.Unknown)]
        public EmployeePayType PayType { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeeTaxType.SubContractor)]
        public EmployeeTaxType EmployeeTaxType { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayCycle.Unknown)]
        public PayCycle PayCycle { get; set; }

        [JsonProperty]
        public int WorkerId { get; set; }

        [JsonProperty]
        public bool HasComments { get; set; }

        [JsonProperty]
        public bool HasAttachments { get; set; }

        /// <summary>
        /// Returns the stored Personnel for SeqNum, or a new one when none is found. Only SeqNum is
        /// written back, so the names, phones, pay fields and flags on this model are not applied
        /// to the result. If assigning SeqNum throws, the loaded record is discarded and a new,
        /// empty Personnel is returned.
        /// </summary>
        public Personnel GenerateModel() {
            Personnel personnel = GetModel();
            try {
                personnel.SeqNum = SeqNum;
            }
            catch (Exception) {
                personnel = new Personnel();
            }
            return personnel;
        }

        /// <summary>
        /// Falls back to a new Personnel when the lookup returns null, so GenerateModel always has
        /// an instance to work on.
        /// </summary>
        private Personnel GetModel() {
            Personnel personnel = Personnel.Get(SeqNum);
            if (personnel == null) {
                personnel = new Personnel();
            }
            return personnel;
        }

        /// <summary>
        /// With the default empty names this returns a single space.
        /// </summary>
        public override string ToString() {
            return string.Format("{0} {1}", FirstName, LastName);
        }

        /// <summary>
        /// A null personnelFind loads every employee through GetAll; otherwise only the records
        /// matching the find are loaded. Each record is wrapped in the order it is returned, and
        /// the returned list is always a new instance, empty when nothing matches.
        /// </summary>
        public static List<EmployeeLightweightJsonModel> Get(PersonnelFind personnelFind) {
            List<EmployeeLightweightJsonModel> employees = new List<EmployeeLightweightJsonModel>();
            
            // This empty list is replaced in both branches below; it only gives the variable a
            // starting value.
            List<EmployeeLightweight> dbEmployees = new List<EmployeeLightweight>();
            if (personnelFind != null) {
                dbEmployees = EmployeeLightweight.Get(personnelFind);
            }
            else {
                dbEmployees = EmployeeLightweight.GetAll();
            }

            foreach (EmployeeLightweight dbEmployee in dbEmployees) {
                employees.Add(new EmployeeLightweightJsonModel(dbEmployee));
            }

            return employees;
        }

    }
}
