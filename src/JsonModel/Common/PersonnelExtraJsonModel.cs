/*
 * Maps PersonnelExtra domain objects to a flat shape that Newtonsoft.Json can serialize, and maps
 * that shape back again. Outbound, the public constructor copies each property from a
 * PersonnelExtra, and ToJsonModel does the same for a whole list. Inbound, Json.NET builds the
 * object through the private constructor and then sets the properties. GenerateModel then loads
 * the matching PersonnelExtra by SysID, or creates one, and writes every value onto it. Equality
 * and hashing depend on SysID alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PersonnelExtraJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor because of the attribute. The defaults mean that
        /// properties missing from the incoming JSON end up as empty strings, zero, false or null,
        /// not as unset values.
        /// </summary>
        [JsonConstructor]
        private PersonnelExtraJsonModel()
        {
            SeqNum = 0;
            ProvForTax = "";
            PensionPlan = 0;
            UnionAct = "";
            DesigArea = 0;
            AnnualDeducts = 0;
            TotExpDeducts = 0;
            NetTaxCredit = 0;
            ProvNetTaxCredit = 0;
            EstAnnualPay = 0;
            OtherFedTaxCred = 0;
            DisabledDepend = 0;
            FedFundsTaxCred = 0;
            ProvFundsTaxCred = 0;
            Alimony = 0;
            ActNo = "";
            ValidTFN = false;
            AustralianResident = false;
            TaxFreeThreshold = false;
            TaxOffsets = false;
            TaxOffsetAmount = 0;
            Spouse = false;
            CombinedWeeklyIncome = false;
            DependentChildren = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            StudentLoan = false;
            FinancialSupplement = false;
            SeniorsTaxOffset = false;
            SysID = 0;
        }

        /// <summary>
        /// Chaining to this() first means a null argument still yields a fully defaulted instance
        /// rather than throwing.
        /// </summary>
        public PersonnelExtraJsonModel(PersonnelExtra personnelextra)
            : this()
        {
            // When personnelextra is null, the defaults from the private constructor stay in
            // place. SysID is then 0.
            if (personnelextra != null)
            {
                SeqNum = personnelextra.SeqNum;
                ProvForTax = personnelextra.ProvForTax;
                PensionPlan = personnelextra.PensionPlan;
                UnionAct = personnelextra.UnionAct;
                DesigArea = personnelextra.DesigArea;
                AnnualDeducts = personnelextra.AnnualDeducts;
                TotExpDeducts = personnelextra.TotExpDeducts;
                NetTaxCredit = personnelextra.NetTaxCredit;
                ProvNetTaxCredit = personnelextra.ProvNetTaxCredit;
                EstAnnualPay = personnelextra.EstAnnualPay;
                OtherFedTaxCred = personnelextra.OtherFedTaxCred;
                DisabledDepend = personnelextra.DisabledDepend;
                FedFundsTaxCred = personnelextra.FedFundsTaxCred;
                ProvFundsTaxCred = personnelextra.ProvFundsTaxCred;
                Alimony = personnelextra.Alimony;
                ActNo = personnelextra.ActNo;
                ValidTFN = personnelextra.ValidTFN;
                AustralianResident = personnelextra.AustralianResident;
                TaxFreeThreshold = personnelextra.TaxFreeThreshold;
                TaxOffsets = personnelextra.TaxOffsets;
                TaxOffsetAmount = personnelextra.TaxOffsetAmount;
                Spouse = personnelextra.Spouse;
                CombinedWeeklyIncome = personnelextra.CombinedWeeklyIncome;
                DependentChildren = personnelextra.DependentChildren;
                InsertedBy = personnelextra.InsertedBy;
                InsertedDateTime = personnelextra.InsertedDateTime;
                LastChangedBy = personnelextra.LastChangedBy;
                LastChangedDateTime = personnelextra.LastChangedDateTime;
                StudentLoan = personnelextra.StudentLoan;
                FinancialSupplement = personnelextra.FinancialSupplement;
                SeniorsTaxOffset = personnelextra.SeniorsTaxOffset;
                SysID = personnelextra.SysID;
            }
        }

        /// <summary>
        /// No names are passed to JsonProperty, so each JSON key is the property name exactly as
        /// written here.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string ProvForTax { get; set; }
        [JsonProperty]
        public double PensionPlan { get; set; }
        [JsonProperty]
        public string UnionAct { get; set; }
        [JsonProperty]
        public double DesigArea { get; set; }
        [JsonProperty]
        public double AnnualDeducts { get; set; }
        [JsonProperty]
        public double TotExpDeducts { get; set; }
        [JsonProperty]
        public double NetTaxCredit { get; set; }
        [JsonProperty]
        public double ProvNetTaxCredit { get; set; }
        [JsonProperty]
        public double EstAnnualPay { get; set; }
        [JsonProperty]
        public double OtherFedTaxCred { get; set; }
        [JsonProperty]
        public double DisabledDepend { get; set; }
        [JsonProperty]
        public double FedFundsTaxCred { get; set; }
        [JsonProperty]
        public double ProvFundsTaxCred { get; set; }
        [JsonProperty]
        public double Alimony { get; set; }
        [JsonProperty]
        public string ActNo { get; set; }
        [JsonProperty]
        public bool ValidTFN { get; set; }
        [JsonProperty]
        public bool AustralianResident { get; set; }
        [JsonProperty]
        public bool TaxFreeThreshold { get; set; }
        [JsonProperty]
        public bool TaxOffsets { get; set; }
        [JsonProperty]
        public double TaxOffsetAmount { get; set; }
        [JsonProperty]
        public bool Spouse { get; set; }
        [JsonProperty]
        public bool CombinedWeeklyIncome { get; set; }
        [JsonProperty]
        public bool DependentChildren { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The nullable DateTime values pass through unchanged in both directions. An unset
        /// timestamp stays null and is not replaced with a default date.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public bool StudentLoan { get; set; }
        [JsonProperty]
        public bool FinancialSupplement { get; set; }
        [JsonProperty]
        public bool SeniorsTaxOffset { get; set; }
        /// <summary>
        /// SysID is the record identity. GenerateModel uses it to look up the existing record, and
        /// Equals and GetHashCode compare only this value.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }

        /// <summary>
        /// Works as an upsert onto an in-memory object. If the JSON carries SysID 42 and
        /// PersonnelExtra.Get(42) returns a record, that record is overwritten with the incoming
        /// values. If Get returns null, a fresh PersonnelExtra is filled in and given SysID 42.
        /// </summary>
        public PersonnelExtra GenerateModel()
        {
            PersonnelExtra personnelextra = PersonnelExtra.Get(SysID);

            // This fallback means the method never returns null, whether or not a record exists
            // for SysID.
            if (personnelextra == null)
            {
                personnelextra = new PersonnelExtra();
            }

            personnelextra.SeqNum = SeqNum;
            personnelextra.ProvForTax = ProvForTax;
            personnelextra.PensionPlan = PensionPlan;
            personnelextra.UnionAct = UnionAct;
            personnelextra.DesigArea = DesigArea;
            personnelextra.AnnualDeducts = AnnualDeducts;
            personnelextra.TotExpDeducts = TotExpDeducts;
            personnelextra.NetTaxCredit = NetTaxCredit;
            personnelextra.ProvNetTaxCredit = ProvNetTaxCredit;
            personnelextra.EstAnnualPay = EstAnnualPay;
            personnelextra.OtherFedTaxCred = OtherFedTaxCred;
            personnelextra.DisabledDepend = DisabledDepend;
            personnelextra.FedFundsTaxCred = FedFundsTaxCred;
            personnelextra.ProvFundsTaxCred = ProvFundsTaxCred;
            personnelextra.Alimony = Alimony;
            personnelextra.ActNo = ActNo;
            personnelextra.ValidTFN = ValidTFN;
            personnelextra.AustralianResident = AustralianResident;
            personnelextra.TaxFreeThreshold = TaxFreeThreshold;
            personnelextra.TaxOffsets = TaxOffsets;
            personnelextra.TaxOffsetAmount = TaxOffsetAmount;
            personnelextra.Spouse = Spouse;
            personnelextra.CombinedWeeklyIncome = CombinedWeeklyIncome;
            personnelextra.DependentChildren = DependentChildren;
            // The audit fields are copied straight from the JSON. Values supplied by the client
            // replace whatever the loaded record held, including when the JSON left them as empty
            // strings or null.
            personnelextra.InsertedBy = InsertedBy;
            personnelextra.InsertedDateTime = InsertedDateTime;
            personnelextra.LastChangedBy = LastChangedBy;
            personnelextra.LastChangedDateTime = LastChangedDateTime;
            personnelextra.StudentLoan = StudentLoan;
            personnelextra.FinancialSupplement = FinancialSupplement;
            personnelextra.SeniorsTaxOffset = SeniorsTaxOffset;
            // For a newly created object, this assignment is what carries the requested id. For a
            // loaded one, it writes back the same value that found it.
            personnelextra.SysID = SysID;

            return personnelextra;
        }

        /// <summary>
        /// Returns a fixed label rather than any field values, so logs show no personnel data.
        /// </summary>
        public override String ToString()
        {
            return "PersonnelExtraJsonModel";
        }

        /// <summary>
        /// Two models with SysID 7 compare equal even when every other property differs, for
        /// example different EstAnnualPay values. This matters for Contains, Distinct and
        /// dictionary lookups on these models.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is PersonnelExtraJsonModel) && ((PersonnelExtraJsonModel)obj).SysID == SysID;
        }

        /// <summary>
        /// Matches Equals by hashing only SysID. If SysID changes while an instance sits in a
        /// HashSet or serves as a dictionary key, lookups will no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, never null. A null element inside the list still
        /// produces an entry, through the constructor's null check. For example, [a, null] gives
        /// two models, and the second has default values with SysID 0.
        /// </summary>
        public static List<PersonnelExtraJsonModel> ToJsonModel(List<PersonnelExtra> models)
        {
            List<PersonnelExtraJsonModel> list = new List<PersonnelExtraJsonModel>();

            if (models != null)
            {
                foreach (PersonnelExtra model in models)
                {
                    list.Add(new PersonnelExtraJsonModel(model));
                }
            }

            return list;
        }
    }
}
