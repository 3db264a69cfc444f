/*
 * Maps a 1099-NEC record between the domain type TaxForm1099NEC and its JSON form for
 * Newtonsoft.Json. The private constructor sets defaults that the serializer then overwrites with
 * whatever the JSON supplies, and the public constructor and ToJsonModel copy outward from domain
 * objects. GenerateModel copies inward onto the object found by SeqNum, or onto a new one. SeqNum
 * alone decides equality and the hash code.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each property is marked JsonProperty and so takes part in JSON reading and writing. A new
    /// field must be added in three places, the property, the copying constructor and
    /// GenerateModel, to travel both ways.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class TaxForm1099NECJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this private constructor because of JsonConstructor and then
        /// assigns only the properties present in the JSON. Omitted strings therefore stay "",
        /// amounts 0, flags false and timestamps null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private TaxForm1099NECJsonModel()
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
            NonEmployeeCompensation = 0;
            FederalIncomeTaxWithheld = 0;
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
        /// Chains to the defaulting constructor first, so passing null produces a default model
        /// with SeqNum 0 rather than an exception.
        /// </summary>
        public TaxForm1099NECJsonModel(TaxForm1099NEC taxform1099nec)
            : this()
        {
            if (taxform1099nec != null)
            {
                // Copied unchanged from the source; a null string there overrides the empty-string
                // default.
                SeqNum = taxform1099nec.SeqNum;
                RecipientsTaxId = taxform1099nec.RecipientsTaxId;
                FirstName = taxform1099nec.FirstName;
                LastName = taxform1099nec.LastName;
                Suffix = taxform1099nec.Suffix;
                Address1 = taxform1099nec.Address1;
                Address2 = taxform1099nec.Address2;
                City = taxform1099nec.City;
                State = taxform1099nec.State;
                Zip = taxform1099nec.Zip;
                ZipExt = taxform1099nec.ZipExt;
                IsFATCAFiling = taxform1099nec.IsFATCAFiling;
                Is2ndTIN = taxform1099nec.Is2ndTIN;
                AccountNumber = taxform1099nec.AccountNumber;
                NonEmployeeCompensation = taxform1099nec.NonEmployeeCompensation;
                FederalIncomeTaxWithheld = taxform1099nec.FederalIncomeTaxWithheld;
                State1Abbreviation = taxform1099nec.State1Abbreviation;
                State1EmployerIdNumber = taxform1099nec.State1EmployerIdNumber;
                State1Wages = taxform1099nec.State1Wages;
                State1IncomeTax = taxform1099nec.State1IncomeTax;
                State2Abbreviation = taxform1099nec.State2Abbreviation;
                State2EmployerIdNumber = taxform1099nec.State2EmployerIdNumber;
                State2Wages = taxform1099nec.State2Wages;
                State2IncomeTax = taxform1099nec.State2IncomeTax;
                InsertedBy = taxform1099nec.InsertedBy;
                InsertedDateTime = taxform1099nec.InsertedDateTime;
                LastChangedBy = taxform1099nec.LastChangedBy;
                LastChangedDateTime = taxform1099nec.LastChangedDateTime;
            }
        }

        /// <summary>
        /// The only value used by Equals, GetHashCode and the lookup in GenerateModel.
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
        public double NonEmployeeCompensation { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double FederalIncomeTaxWithheld { get; set; }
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
        /// Nullable, so an absent timestamp stays null instead of becoming DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Asks TaxForm1099NEC.Get for the object with this SeqNum and falls back to a new instance
        /// when it returns null. Every mapped property is then overwritten, the audit fields
        /// included, so the returned object holds exactly this model's values for these fields.
        /// </summary>
        public TaxForm1099NEC GenerateModel()
        {
            var bean = TaxForm1099NEC.Get(SeqNum);
            // The fresh object takes SeqNum from this model, so it is 0 when the JSON gave none.
            if (bean == null)
            {
                bean = new TaxForm1099NEC();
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
            bean.NonEmployeeCompensation = NonEmployeeCompensation;
            bean.FederalIncomeTaxWithheld = FederalIncomeTaxWithheld;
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
        /// Yields a constant type name with no field values, so distinct records print identically.
        /// </summary>
        public override string ToString()
        {
            return "TaxForm1099NECJsonModel";
        }

        /// <summary>
        /// Equality ignores every field but SeqNum: two NEC models with SeqNum 12 and
        /// NonEmployeeCompensation of 500 and 900 are equal. Any instance of another type, even
        /// TaxForm1099MiscJsonModel with the same SeqNum, is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is TaxForm1099NECJsonModel && ((TaxForm1099NECJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum alone; SeqNum 12 hashes to 12. Since SeqNum is
        /// settable, do not change it while the instance is stored in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Never returns null: a null input gives an empty list, and otherwise there is one model
        /// per element, in the same order.
        /// </summary>
        public static List<TaxForm1099NECJsonModel> ToJsonModel(List<TaxForm1099NEC> models)
        {
            var jsonModels = new List<TaxForm1099NECJsonModel>();
            if (models != null)
            {
                foreach (var item in models)
                {
                    // Null elements are kept as default models with SeqNum 0 instead of being
                    // dropped.
                    jsonModels.Add(new TaxForm1099NECJsonModel(item));
                }
            }
            return jsonModels;
        }
    }
}
