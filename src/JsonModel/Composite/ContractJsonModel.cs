/*
 * Maps a Contract to a JSON shape whose properties can only be set privately, and maps it back.
 * The converting constructor copies the fields, turns Inactive into Active, converts each contract
 * item, and takes the HTML of the note. A null contract leaves every default in place.
 * GenerateModel rebuilds a Contract from the stored PM_Contract for SeqNum, overwrites its fields,
 * appends the converted items and sets the note HTML.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Financials;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ContractJsonModel
    {
        /// <summary>
        /// Defaults are zero ids, inactive, null dates, empty strings and an empty item list; a
        /// null contract passed to the public constructor keeps exactly these.
        /// </summary>
        [JsonConstructor]
        private ContractJsonModel()
        {
            this.SeqNum = 0;
            this.CompanySeqNum = 0;
            this.PropertySeqNum = 0;
            this.Active = false;
            this.StartDate = null;
            this.ExpirationDate = null;
            this.MaintenanceManager = "";
            this.PropertyManager = "";
            this.RegionalManager = "";
            this.Notes = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.ContractItems = new List<PM_ContractItemJsonModel>();
            this.Note = "";
        }

        public ContractJsonModel(Contract contract) : this()
        {
            if (contract != null)
            {
                this.SeqNum = contract.SeqNum;
                this.CompanySeqNum = contract.CompanySeqNum;
                this.PropertySeqNum = contract.PropertySeqNum;
                // Active is the inverse of the model's Inactive flag; GenerateModel inverts it
                // back.
                this.Active = !contract.Inactive;
                this.StartDate = contract.StartDate;
                this.ExpirationDate = contract.ExpirationDate;
                this.MaintenanceManager = contract.Maintenance_Manager;
                this.PropertyManager = contract.Property_Manager;
                this.RegionalManager = contract.Regional_Manager;
                this.Notes = contract.Notes;
                this.InsertedBy = contract.InsertedBy;
                this.InsertedDateTime = contract.InsertedDateTime;
                this.LastChangedBy = contract.LastChangedBy;
                this.LastChangedDateTime = contract.LastChangedDateTime;
                // ContractItems starts as the empty list from the private constructor, so it ends
                // up holding one JSON item for each contract item.
                foreach (PM_ContractItem item in contract.ContractItems)
                {
                    this.ContractItems.Add(new PM_ContractItemJsonModel(item));
                }
                // A null note leaves Note as the empty string.
                if (contract.Note != null)
                {
                    this.Note = contract.Note.Html;
                }
            }
        }

        /// <summary>
        /// Private setters limit assignment to this class's constructors and Json.NET, which can
        /// reach them through JsonProperty.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int CompanySeqNum { get; private set; }

        [JsonProperty]
        public int PropertySeqNum { get; private set; }

        [JsonProperty]
        public bool Active { get; private set; }

        [JsonProperty]
        public Date StartDate { get; private set; }

        [JsonProperty]
        public Date ExpirationDate { get; private set; }

        [JsonProperty]
        public string MaintenanceManager { get; private set; }

        [JsonProperty]
        public string PropertyManager { get; private set; }

        [JsonProperty]
        public string RegionalManager { get; private set; }

        [JsonProperty]
        public string Notes { get; private set; }

        [JsonProperty]
        public string InsertedBy { get; private set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }

        [JsonProperty]
        public string LastChangedBy { get; private set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }

        [JsonProperty]
        public List<PM_ContractItemJsonModel> ContractItems { get; private set; }

        [JsonProperty]
        public string Note { get; private set; }

        public Contract GenerateModel()
        {
            // Starts from the stored record for SeqNum, so anything not assigned below comes from
            // that record.
            Contract contract = new Contract(PM_Contract.Get(this.SeqNum), true);
            contract.SeqNum = this.SeqNum;
            contract.CompanySeqNum = this.CompanySeqNum;
            contract.PropertySeqNum = this.PropertySeqNum;
            contract.Inactive = !this.Active;
            contract.StartDate = this.StartDate;
            contract.ExpirationDate = this.ExpirationDate;
            contract.Maintenance_Manager = this.MaintenanceManager;
            contract.Property_Manager = this.PropertyManager;
            contract.Regional_Manager = this.RegionalManager;
            contract.Notes = this.Notes;
            // ContractItems can be null after deserialization; in that case no items are appended.
            if(ContractItems != null)
            {
                foreach (PM_ContractItemJsonModel item in this.ContractItems)
                {
                    // Converted items are added to whatever list the Contract constructor
                    // produced.
                    contract.ContractItems.Add(item.GenerateModel());
                }
            }
            contract.Note.Html = this.Note;
            return contract;
        }

    }
}
