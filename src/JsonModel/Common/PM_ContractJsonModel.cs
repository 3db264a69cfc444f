/*
 * Maps property-management contracts between the domain model and JSON. StartDate and
 * ExpirationDate are serialized with a custom date converter, the manager columns are renamed, and
 * Inactive is shown as the inverted Active flag. GenerateModel applies the JSON values to the
 * contract that Get returns for SeqNum, or to a new contract, and SeqNum alone defines equality.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PM_ContractJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing. The defaults leave both dates null
        /// and Active true whenever the JSON omits them.
        /// </summary>
        [JsonConstructor]
        private PM_ContractJsonModel()
        {
			SeqNum = 0;
			CompanySeqNum = 0;
			PropertySeqNum = 0;
			Active = true;
			StartDate = null;
			ExpirationDate = null;
			MaintenanceManager = "";
			PropertyManager = "";
			RegionalManager = "";
			Notes = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// A null contract leaves every default in place.
        /// </summary>
        public PM_ContractJsonModel(Zenlavo.Model.Common.PM_Contract pm_contract) : this()
        {
            if (pm_contract != null)
            {
				SeqNum = pm_contract.SeqNum;
				CompanySeqNum = pm_contract.CompanySeqNum;
				PropertySeqNum = pm_contract.PropertySeqNum;
				// Inverts the flag, so a contract with Inactive false is sent as Active true.
				Active = (pm_contract.Inactive == false);
				StartDate = pm_contract.StartDate;
				ExpirationDate = pm_contract.ExpirationDate;
				// Maintenance_Manager, Property_Manager and Regional_Manager become names without
				// underscores, and GenerateModel maps them back.
				MaintenanceManager = pm_contract.Maintenance_Manager;
				PropertyManager = pm_contract.Property_Manager;
				RegionalManager = pm_contract.Regional_Manager;
				Notes = pm_contract.Notes;
				InsertedBy = pm_contract.InsertedBy;
				InsertedDateTime = pm_contract.InsertedDateTime;
				LastChangedBy = pm_contract.LastChangedBy;
				LastChangedDateTime = pm_contract.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 SeqNum { get; set; }
		[JsonProperty] public Int32 CompanySeqNum { get; set; }
		[JsonProperty] public Int32 PropertySeqNum { get; set; }
		[JsonProperty] public bool Active { get; set; }
		/// <summary>
		/// These two Date-typed properties are read and written through ZenlavoDateConverter
		/// instead of Newtonsoft's default handling.
		/// </summary>
		[JsonProperty][JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))] public Zenlavo.Model.Types.Date StartDate { get; set; }
		[JsonProperty][JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))] public Zenlavo.Model.Types.Date ExpirationDate { get; set; }
		[JsonProperty] public String MaintenanceManager { get; set; }
		[JsonProperty] public String PropertyManager { get; set; }
		[JsonProperty] public String RegionalManager { get; set; }
		[JsonProperty] public String Notes { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.PM_Contract GenerateModel()
        {
            // If Get finds a contract for SeqNum, it is updated in place; otherwise a new contract
            // is populated. All listed fields are overwritten, including the audit values.
            Zenlavo.Model.Common.PM_Contract pm_contract = Zenlavo.Model.Common.PM_Contract.Get(this.SeqNum) ?? new Zenlavo.Model.Common.PM_Contract();

            pm_contract.SeqNum = this.SeqNum;
            pm_contract.CompanySeqNum = this.CompanySeqNum;
            pm_contract.PropertySeqNum = this.PropertySeqNum;
            // Reverses the inversion done in the constructor: Active true stores Inactive false.
            pm_contract.Inactive = (this.Active == false);
            pm_contract.StartDate = this.StartDate;
            pm_contract.ExpirationDate = this.ExpirationDate;
            pm_contract.Maintenance_Manager = this.MaintenanceManager;
            pm_contract.Property_Manager = this.PropertyManager;
            pm_contract.Regional_Manager = this.RegionalManager;
            pm_contract.Notes = this.Notes;
            pm_contract.InsertedBy = this.InsertedBy;
            pm_contract.InsertedDateTime = this.InsertedDateTime;
            pm_contract.LastChangedBy = this.LastChangedBy;
            pm_contract.LastChangedDateTime = this.LastChangedDateTime;

            return pm_contract;
        }

		public override string ToString()
        {
        	return "PM_ContractJsonModel";
        }

        /// <summary>
        /// Compares only SeqNum, and GetHashCode hashes the same value, so hashed collections treat
        /// contracts with the same SeqNum as one key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is PM_ContractJsonModel)) return false;
            PM_ContractJsonModel mObj = (PM_ContractJsonModel)obj;

            return mObj.SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list becomes an empty list, and a null element becomes a default entry.
        /// </summary>
        public static List<PM_ContractJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PM_Contract> models)
        {
            List<PM_ContractJsonModel> jsons = new List<PM_ContractJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new PM_ContractJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
