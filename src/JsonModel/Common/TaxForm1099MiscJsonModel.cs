/*
 * Carries one 1099-MISC record between the domain type TaxForm1099Misc and JSON handled by
 * Newtonsoft.Json, copying the same fields in both directions. Deserialization enters through the
 * private constructor, which fills every property with an empty, zero, false or null default
 * before the serializer writes in the values the JSON holds. Going outward, the public constructor
 * copies from a domain object, and ToJsonModel applies it to a whole list. Going inward,
 * GenerateModel uses SeqNum to pick an existing domain object or a new one, then overwrites its
 * fields. Equality and hashing depend on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property below carries JsonProperty, so all of them are read and written as JSON. A
    /// field added to the domain type shows up in JSON only if it is added here and copied both in
    /// the public constructor and in GenerateModel.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class TaxForm1099MiscJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor, though it is private, because of the
        /// JsonConstructor attribute, and then sets the properties found in the JSON. Any property
        /// missing from the JSON keeps the default given here, so a payload holding only SeqNum
        /// yields empty strings, zero amounts, false flags and null timestamps for the rest.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private TaxForm1099MiscJsonModel()
            : base()
        {
            SeqNum = 0;
            RecipientsTaxId = "";
            FirstName = "";
            LastName = "";
            Suffix = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            ZipExt = "";
            IsFATCAFiling = false;
            Is2ndTIN = false;
            AccountNumber = "";
            Rents = 0;
            Royalties = 0;
            OtherIncome = 0;
            FederalIncomeTaxWithheld = 0;
            FishingBoat = 0;
            MedicalPayments = 0;
            IsSalesMoreThan5000 = false;
            SubstitutePayments = 0;
            CropInsurance = 0;
            AttorneyProceeds = 0;
            Deferrals409A = 0;
            GoldenParachute = 0;
            NonQualifiedDeferredCompensation = 0;
            State1Abbreviation = "";
            State1EmployerIdNumber = "";
            State1Wages = 0;
            State1IncomeTax = 0;
            State2Abbreviation = "";
            State2EmployerIdNumber = "";
            State2Wages = 0;
            State2IncomeTax = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Builds the outgoing JSON form from a domain object. Chaining to this() first means a
        /// null argument still gives a fully defaulted instance with SeqNum 0 instead of throwing.
        /// </summary>
        public TaxForm1099MiscJsonModel(TaxForm1099Misc taxform1099misc)
            : this()
        {
            if (taxform1099misc != null)
            {
                // Values are copied as they are, so a null string on the source replaces the
                // empty-string default set by the private constructor.
                SeqNum = taxform1099misc.SeqNum;
                RecipientsTaxId = taxform1099misc.RecipientsTaxId;
                FirstName = taxform1099misc.FirstName;
                LastName = taxform1099misc.LastName;
                Suffix = taxform1099misc.Suffix;
                Address1 = taxform1099misc.Address1;
                Address2 = taxform1099misc.Address2;
                City = taxform1099misc.City;
                State = taxform1099misc.State;
                Zip = taxform1099misc.Zip;
                ZipExt = taxform1099misc.ZipExt;
                IsFATCAFiling = taxform1099misc.IsFATCAFiling;
                Is2ndTIN = taxform1099misc.Is2ndTIN;
                AccountNumber = taxform1099misc.AccountNumber;
                Rents = taxform1099misc.Rents;
                Royalties = taxform1099misc.Royalties;
                OtherIncome = taxform1099misc.OtherIncome;
                FederalIncomeTaxWithheld = taxform1099misc.FederalIncomeTaxWithheld;
                FishingBoat = taxform1099misc.FishingBoat;
                MedicalPayments = taxform1099misc.MedicalPayments;
                IsSalesMoreThan5000 = taxform1099misc.IsSalesMoreThan5000;
                SubstitutePayments = taxform1099misc.SubstitutePayments;
                CropInsurance = taxform1099misc.CropInsurance;
                AttorneyProceeds = taxform1099misc.AttorneyProceeds;
                Deferrals409A = taxform1099misc.Deferrals409A;
                GoldenParachute = taxform1099misc.GoldenParachute;
                NonQualifiedDeferredCompensation = taxform1099misc.NonQualifiedDeferredCompensation;
                State1Abbreviation = taxform1099misc.State1Abbreviation;
                State1EmployerIdNumber = taxform1099misc.State1EmployerIdNumber;
                State1Wages = taxform1099misc.State1Wages;
                State1IncomeTax = taxform1099misc.State1IncomeTax;
                State2Abbreviation = taxform1099misc.State2Abbreviation;
                State2EmployerIdNumber = taxform1099misc.State2EmployerIdNumber;
                State2Wages = taxform1099misc.State2Wages;
                State2IncomeTax = taxform1099misc.State2IncomeTax;
                InsertedBy = taxform1099misc.InsertedBy;
                InsertedDateTime = taxform1099misc.InsertedDateTime;
                LastChangedBy = taxform1099misc.LastChangedBy;
                LastChangedDateTime = taxform1099misc.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the record's identity here: GenerateModel uses it to look up the domain
        /// object, and Equals and GetHashCode compare and hash nothing else.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string RecipientsTaxId { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string FirstName { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastName { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Suffix { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Address1 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Address2 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string City { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string State { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Zip { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ZipExt { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool IsFATCAFiling { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Is2ndTIN { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string AccountNumber { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Rents { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Royalties { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double OtherIncome { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double FederalIncomeTaxWithheld { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double FishingBoat { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double MedicalPayments { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool IsSalesMoreThan5000 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double SubstitutePayments { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double CropInsurance { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double AttorneyProceeds { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Deferrals409A { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double GoldenParachute { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double NonQualifiedDeferredCompensation { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string State1Abbreviation { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string State1EmployerIdNumber { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double State1Wages { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double State1IncomeTax { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string State2Abbreviation { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string State2EmployerIdNumber { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double State2Wages { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double State2IncomeTax { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The timestamps are nullable and default to null, so JSON that omits them leaves them
        /// unset rather than at DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from whatever TaxForm1099Misc.Get returns for SeqNum, or from a fresh instance
        /// when that is null. It then assigns every mapped property, the inserted and last-changed
        /// audit fields included, so the result carries this model's values rather than earlier
        /// ones.
        /// </summary>
        public TaxForm1099Misc GenerateModel()
        {
            var bean = TaxForm1099Misc.Get(SeqNum);
            // The new object gets this model's SeqNum on the next assignment, so a SeqNum absent
            // from the JSON leaves it at 0.
            if (bean == null)
            {
                bean = new TaxForm1099Misc();
            }
            bean.SeqNum = SeqNum;
            bean.RecipientsTaxId = RecipientsTaxId;
            bean.FirstName = FirstName;
            bean.LastName = LastName;
            bean.Suffix = Suffix;
            bean.Address1 = Address1;
            bean.Address2 = Address2;
            bean.City = City;
            bean.State = State;
            bean.Zip = Zip;
            bean.ZipExt = ZipExt;
            bean.IsFATCAFiling = IsFATCAFiling;
            bean.Is2ndTIN = Is2ndTIN;
            bean.AccountNumber = AccountNumber;
            bean.Rents = Rents;
            bean.Royalties = Royalties;
            bean.OtherIncome = OtherIncome;
            bean.FederalIncomeTaxWithheld = FederalIncomeTaxWithheld;
            bean.FishingBoat = FishingBoat;
            bean.MedicalPayments = MedicalPayments;
            bean.IsSalesMoreThan5000 = IsSalesMoreThan5000;
            bean.SubstitutePayments = SubstitutePayments;
            bean.CropInsurance = CropInsurance;
            bean.AttorneyProceeds = AttorneyProceeds;
            bean.Deferrals409A = Deferrals409A;
            bean.GoldenParachute = GoldenParachute;
            bean.NonQualifiedDeferredCompensation = NonQualifiedDeferredCompensation;
            bean.State1Abbreviation = State1Abbreviation;
            bean.State1EmployerIdNumber = State1EmployerIdNumber;
            bean.State1Wages = State1Wages;
            bean.State1IncomeTax = State1IncomeTax;
            bean.State2Abbreviation = State2Abbreviation;
            bean.State2EmployerIdNumber = State2EmployerIdNumber;
            bean.State2Wages = State2Wages;
            bean.State2IncomeTax = State2IncomeTax;
            bean.InsertedBy = InsertedBy;
            bean.InsertedDateTime = InsertedDateTime;
            bean.LastChangedBy = LastChangedBy;
            bean.LastChangedDateTime = LastChangedDateTime;

            return bean;
        }

        /// <summary>
        /// Returns only the type name, so text built from it shows no record contents and cannot
        /// tell two instances apart.
        /// </summary>
        public override string ToString()
        {
            return "TaxForm1099MiscJsonModel";
        }

        /// <summary>
        /// Two instances are equal when both are TaxForm1099MiscJsonModel and share a SeqNum,
        /// whatever their other fields hold. For example, records with SeqNum 7 and Rents of 100
        /// and 250 compare equal, and all instances left at SeqNum 0 equal one another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is TaxForm1099MiscJsonModel && ((TaxForm1099MiscJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone so that it agrees with Equals; an int hashes to its own value, so
        /// SeqNum 7 gives 7. Because SeqNum has a public setter, it must not change while the
        /// instance is held in a hash-based set or used as a dictionary key, or lookups for it will
        /// miss.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts the domain objects one at a time, in their original order. A null list yields
        /// an empty list rather than null, so callers can enumerate the result without a check.
        /// </summary>
        public static List<TaxForm1099MiscJsonModel> ToJsonModel(List<TaxForm1099Misc> models)
        {
            var jsonModels = new List<TaxForm1099MiscJsonModel>();
            if (models != null)
            {
                foreach (var item in models)
                {
                    // A null element is not skipped: the constructor turns it into a default
                    // instance, so an input of two items where the second is null gives two JSON
                    // models, the second with SeqNum 0.
                    jsonModels.Add(new TaxForm1099MiscJsonModel(item));
                }
            }
            return jsonModels;
        }
    }
}
