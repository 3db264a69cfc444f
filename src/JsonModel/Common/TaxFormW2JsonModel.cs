/*
 * Maps a W-2 form record between the domain type TaxFormW2 and a flat shape that Json.NET
 * serializes. Outbound, the public constructor copies every field from a TaxFormW2 into this
 * object, and ToJsonModel does the same for a whole list. Inbound, Json.NET builds the object
 * through the private constructor and fills the properties found in the JSON. GenerateModel then
 * writes all of them onto the TaxFormW2 that TaxFormW2.Get returns for the same SeqNum, or onto a
 * new one. SeqNum is the only identity, and equality and hashing use nothing else.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every public property below carries [JsonProperty], so the JSON shape is exactly this
    /// property set, and the methods take no part in it.
    /// </summary>
    [JsonObject]
    public class TaxFormW2JsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing because of [JsonConstructor].
        /// It then sets only the properties present in the JSON, so a missing key keeps the default
        /// set here: empty string for text, zero for amounts, false for flags and null for the
        /// audit timestamps. A key sent as explicit null still sets a string property to null.
        /// </summary>
        [JsonConstructor]
        private TaxFormW2JsonModel() : base()
        {
            SeqNum = 0;
            EmployeeTaxId = "";
            FirstName = "";
            LastName = "";
            Suffix = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            ZipExt = "";
            WagesTipsOtherCompensation = 0;
            FederalIncomeTaxWithheld = 0;
            SocialSecurityWages = 0;
            SocialSecurityTaxWithheld = 0;
            MedicareWagesAndTips = 0;
            MedicareTaxWithheld = 0;
            SocialSecurityTips = 0;
            AllocatedTips = 0;
            DependentCareBenefits = 0;
            NonQualifiedPlans = 0;
            Box12ACode = "";
            Box12AAmount = 0;
            Box12BCode = "";
            Box12BAmount = 0;
            Box12CCode = "";
            Box12CAmount = 0;
            Box12DCode = "";
            Box12DAmount = 0;
            IsStatutoryEmployee = false;
            IsRetirementPlan = false;
            IsThirdPartySickPay = false;
            Other = "";
            State1Abbreviation = "";
            State1EmployerIdNumber = "";
            State1Wages = 0;
            State1IncomeTax = 0;
            State2Abbreviation = "";
            State2EmployerIdNumber = "";
            State2Wages = 0;
            State2IncomeTax = 0;
            Locality1Wages = 0;
            Locality1IncomeTax = 0;
            Locality1 = "";
            Locality2Wages = 0;
            Locality2IncomeTax = 0;
            Locality2 = "";
            InsertedBy = "";
            // With Json.NET's default null handling, these unset timestamps are written as JSON
            // null rather than as a placeholder date.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Builds the outbound form from a domain record. Chaining to this() applies the defaults
        /// first, so a null argument yields an object with SeqNum 0 and empty values instead of
        /// throwing. ToJsonModel gets this same result for any null entry in its list.
        /// </summary>
        public TaxFormW2JsonModel(TaxFormW2 taxformw2) : this()
        {
            if (taxformw2 != null)
            {
                this.SeqNum = taxformw2.SeqNum;
                this.EmployeeTaxId = taxformw2.EmployeeTaxId;
                this.FirstName = taxformw2.FirstName;
                this.LastName = taxformw2.LastName;
                this.Suffix = taxformw2.Suffix;
                this.Address1 = taxformw2.Address1;
                this.Address2 = taxformw2.Address2;
                this.City = taxformw2.City;
                this.State = taxformw2.State;
                this.Zip = taxformw2.Zip;
                this.ZipExt = taxformw2.ZipExt;
                this.WagesTipsOtherCompensation = taxformw2.WagesTipsOtherCompensation;
                this.FederalIncomeTaxWithheld = taxformw2.FederalIncomeTaxWithheld;
                this.SocialSecurityWages = taxformw2.SocialSecurityWages;
                this.SocialSecurityTaxWithheld = taxformw2.SocialSecurityTaxWithheld;
                this.MedicareWagesAndTips = taxformw2.MedicareWagesAndTips;
                this.MedicareTaxWithheld = taxformw2.MedicareTaxWithheld;
                this.SocialSecurityTips = taxformw2.SocialSecurityTips;
                this.AllocatedTips = taxformw2.AllocatedTips;
                this.DependentCareBenefits = taxformw2.DependentCareBenefits;
                this.NonQualifiedPlans = taxformw2.NonQualifiedPlans;
                this.Box12ACode = taxformw2.Box12ACode;
                this.Box12AAmount = taxformw2.Box12AAmount;
                this.Box12BCode = taxformw2.Box12BCode;
                this.Box12BAmount = taxformw2.Box12BAmount;
                this.Box12CCode = taxformw2.Box12CCode;
                this.Box12CAmount = taxformw2.Box12CAmount;
                this.Box12DCode = taxformw2.Box12DCode;
                this.Box12DAmount = taxformw2.Box12DAmount;
                this.IsStatutoryEmployee = taxformw2.IsStatutoryEmployee;
                this.IsRetirementPlan = taxformw2.IsRetirementPlan;
                this.IsThirdPartySickPay = taxformw2.IsThirdPartySickPay;
                this.Other = taxformw2.Other;
                this.State1Abbreviation = taxformw2.State1Abbreviation;
                this.State1EmployerIdNumber = taxformw2.State1EmployerIdNumber;
                this.State1Wages = taxformw2.State1Wages;
                this.State1IncomeTax = taxformw2.State1IncomeTax;
                this.State2Abbreviation = taxformw2.State2Abbreviation;
                this.State2EmployerIdNumber = taxformw2.State2EmployerIdNumber;
                this.State2Wages = taxformw2.State2Wages;
                this.State2IncomeTax = taxformw2.State2IncomeTax;
                this.Locality1Wages = taxformw2.Locality1Wages;
                this.Locality1IncomeTax = taxformw2.Locality1IncomeTax;
                this.Locality1 = taxformw2.Locality1;
                this.Locality2Wages = taxformw2.Locality2Wages;
                this.Locality2IncomeTax = taxformw2.Locality2IncomeTax;
                this.Locality2 = taxformw2.Locality2;
                // Audit fields are copied as they stand, and nothing here stamps a current user or
                // time.
                this.InsertedBy = taxformw2.InsertedBy;
                this.InsertedDateTime = taxformw2.InsertedDateTime;
                this.LastChangedBy = taxformw2.LastChangedBy;
                this.LastChangedDateTime = taxformw2.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the record key. GenerateModel looks up the existing TaxFormW2 by it, and
        /// Equals and GetHashCode compare only this value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string EmployeeTaxId { get; set; }

        [JsonProperty]
        public string FirstName { get; set; }

        [JsonProperty]
        public string LastName { get; set; }

        [JsonProperty]
        public string Suffix { get; set; }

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
        public string ZipExt { get; set; }

        /// <summary>
        /// Money amounts in this class are double, so they carry binary floating-point rounding. A
        /// value like 0.1 is not held exactly, and sums of many amounts can differ by fractions of
        /// a cent.
        /// </summary>
        [JsonProperty]
        public double WagesTipsOtherCompensation { get; set; }

        [JsonProperty]
        public double FederalIncomeTaxWithheld { get; set; }

        [JsonProperty]
        public double SocialSecurityWages { get; set; }

        [JsonProperty]
        public double SocialSecurityTaxWithheld { get; set; }

        [JsonProperty]
        public double MedicareWagesAndTips { get; set; }

        [JsonProperty]
        public double MedicareTaxWithheld { get; set; }

        [JsonProperty]
        public double SocialSecurityTips { get; set; }

        [JsonProperty]
        public double AllocatedTips { get; set; }

        [JsonProperty]
        public double DependentCareBenefits { get; set; }

        [JsonProperty]
        public double NonQualifiedPlans { get; set; }

        /// <summary>
        /// Each Box 12 slot, A to D, is carried as a separate code and amount pair. The two halves
        /// are independent values, and no check ties one to the other.
        /// </summary>
        [JsonProperty]
        public string Box12ACode { get; set; }

        [JsonProperty]
        public double Box12AAmount { get; set; }

        [JsonProperty]
        public string Box12BCode { get; set; }

        [JsonProperty]
        public double Box12BAmount { get; set; }

        [JsonProperty]
        public string Box12CCode { get; set; }

        [JsonProperty]
        public double Box12CAmount { get; set; }

        [JsonProperty]
        public string Box12DCode { get; set; }

        [JsonProperty]
        public double Box12DAmount { get; set; }

        /// <summary>
        /// The three flags default to false. A JSON body that omits one therefore clears that flag
        /// on the model when GenerateModel runs.
        /// </summary>
        [JsonProperty]
        public bool IsStatutoryEmployee { get; set; }

        [JsonProperty]
        public bool IsRetirementPlan { get; set; }

        [JsonProperty]
        public bool IsThirdPartySickPay { get; set; }

        [JsonProperty]
        public string Other { get; set; }

        /// <summary>
        /// There are two fixed state slots and two locality slots, so this shape cannot carry more
        /// than two of either.
        /// </summary>
        [JsonProperty]
        public string State1Abbreviation { get; set; }

        [JsonProperty]
        public string State1EmployerIdNumber { get; set; }

        [JsonProperty]
        public double State1Wages { get; set; }

        [JsonProperty]
        public double State1IncomeTax { get; set; }

        [JsonProperty]
        public string State2Abbreviation { get; set; }

        [JsonProperty]
        public string State2EmployerIdNumber { get; set; }

        [JsonProperty]
        public double State2Wages { get; set; }

        [JsonProperty]
        public double State2IncomeTax { get; set; }

        [JsonProperty]
        public double Locality1Wages { get; set; }

        [JsonProperty]
        public double Locality1IncomeTax { get; set; }

        [JsonProperty]
        public string Locality1 { get; set; }

        [JsonProperty]
        public double Locality2Wages { get; set; }

        [JsonProperty]
        public double Locality2IncomeTax { get; set; }

        [JsonProperty]
        public string Locality2 { get; set; }

        /// <summary>
        /// Audit fields travel in the JSON like any other property. GenerateModel writes them back
        /// onto the domain object, so values sent in the JSON replace the stored ones.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Turns the deserialized object back into a domain record. If TaxFormW2.Get returns a
        /// record for this SeqNum, every field on it is overwritten here, so a property missing
        /// from the JSON replaces the stored value with its default rather than leaving it alone.
        /// For example, JSON with SeqNum 42 and no City returns the record from Get(42) with City
        /// set to an empty string. The record is only returned, and nothing here saves it.
        /// </summary>
        public TaxFormW2 GenerateModel()
        {
            TaxFormW2 model = TaxFormW2.Get(this.SeqNum);
            // When Get returns null, a fresh TaxFormW2 is built and receives the same assignments
            // an existing record would.
            if (model == null)
                model = new TaxFormW2();
            // SeqNum is assigned in both branches, so the returned object always carries the key
            // sent in the JSON.
            model.SeqNum = this.SeqNum;
            model.EmployeeTaxId = this.EmployeeTaxId;
            model.FirstName = this.FirstName;
            model.LastName = this.LastName;
            model.Suffix = this.Suffix;
            model.Address1 = this.Address1;
            model.Address2 = this.Address2;
            model.City = this.City;
            model.State = this.State;
            model.Zip = this.Zip;
            model.ZipExt = this.ZipExt;
            model.WagesTipsOtherCompensation = this.WagesTipsOtherCompensation;
            model.FederalIncomeTaxWithheld = this.FederalIncomeTaxWithheld;
            model.SocialSecurityWages = this.SocialSecurityWages;
            model.SocialSecurityTaxWithheld = this.SocialSecurityTaxWithheld;
            model.MedicareWagesAndTips = this.MedicareWagesAndTips;
            model.MedicareTaxWithheld = this.MedicareTaxWithheld;
            model.SocialSecurityTips = this.SocialSecurityTips;
            model.AllocatedTips = this.AllocatedTips;
            model.DependentCareBenefits = this.DependentCareBenefits;
            model.NonQualifiedPlans = this.NonQualifiedPlans;
            model.Box12ACode = this.Box12ACode;
            model.Box12AAmount = this.Box12AAmount;
            model.Box12BCode = this.Box12BCode;
            model.Box12BAmount = this.Box12BAmount;
            model.Box12CCode = this.Box12CCode;
            model.Box12CAmount = this.Box12CAmount;
            model.Box12DCode = this.Box12DCode;
            model.Box12DAmount = this.Box12DAmount;
            model.IsStatutoryEmployee = this.IsStatutoryEmployee;
            model.IsRetirementPlan = this.IsRetirementPlan;
            model.IsThirdPartySickPay = this.IsThirdPartySickPay;
            model.Other = this.Other;
            model.State1Abbreviation = this.State1Abbreviation;
            model.State1EmployerIdNumber = this.State1EmployerIdNumber;
            model.State1Wages = this.State1Wages;
            model.State1IncomeTax = this.State1IncomeTax;
            model.State2Abbreviation = this.State2Abbreviation;
            model.State2EmployerIdNumber = this.State2EmployerIdNumber;
            model.State2Wages = this.State2Wages;
            model.State2IncomeTax = this.State2IncomeTax;
            model.Locality1Wages = this.Locality1Wages;
            model.Locality1IncomeTax = this.Locality1IncomeTax;
            model.Locality1 = this.Locality1;
            model.Locality2Wages = this.Locality2Wages;
            model.Locality2IncomeTax = this.Locality2IncomeTax;
            model.Locality2 = this.Locality2;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Returns the type name only, with no field values, so log lines built from it cannot tell
        /// two forms apart and show no tax ID or wage data.
        /// </summary>
        public override string ToString()
        {
            return "TaxFormW2JsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other fields
        /// hold. Two forms both left at SeqNum 0 therefore compare equal, and a HashSet or Distinct
        /// would keep only one of them.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && 
                    obj is TaxFormW2JsonModel && 
                    ((TaxFormW2JsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashes the same single value that Equals compares, which keeps the two consistent for
        /// dictionary and set use.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of domain records in order. A null list gives an empty list, never null,
        /// and each element, even a null one, becomes one entry, so the output count always equals
        /// the input count.
        /// </summary>
        public static List<TaxFormW2JsonModel> ToJsonModel(List<TaxFormW2> models)
        {
            var jsonModel = new List<TaxFormW2JsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModel.Add(new TaxFormW2JsonModel(model));
                }
            }
            return jsonModel;
        }
    }
}
