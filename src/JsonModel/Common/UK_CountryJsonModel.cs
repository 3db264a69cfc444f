/*
 * Carries a UK_Country record to and from JSON through Newtonsoft.Json. Newtonsoft builds
 * instances through the private constructor and fills only the properties present in the JSON. The
 * public constructor copies an existing UK_Country, and GenerateModel writes the values back onto
 * the stored record found by SeqNum, or onto a new one. ToJsonModel converts a whole list, and
 * equality and hashing both rest on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UK_CountryJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this when reading JSON, and any property the JSON leaves out keeps these
        /// defaults: a missing string becomes empty rather than null, and a missing percent becomes
        /// 0.
        /// </summary>
        [JsonConstructor]
        private UK_CountryJsonModel()
        {
            SeqNum = 0;
            Country = "";
            UseTaxPercent = 0;
            SalesTaxPercent = 0;
            MiscTaxPercent = 0;
            TaxMethod = "";
            SalesTaxBase = "";
            MiscTaxBase = "";
            ZipCode = "";
            PayTaxWhen = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to the private constructor first means a null argument still yields a usable
        /// object that holds only the defaults.
        /// </summary>
        public UK_CountryJsonModel(UK_Country uk_country) : this()
        {
            if (uk_country != null)
            {
                SeqNum = uk_country.SeqNum;
                Country = uk_country.Country;
                // The source's Perc names become Percent names here, and the JSON keys follow
                // these property names because no JsonProperty gives another.
                UseTaxPercent = uk_country.UseTaxPerc;
                SalesTaxPercent = uk_country.SalesTaxPerc;
                MiscTaxPercent = uk_country.MiscTaxPerc;
                TaxMethod = uk_country.TaxMethod;
                SalesTaxBase = uk_country.SalesTaxBase;
                MiscTaxBase = uk_country.MiscTaxBase;
                ZipCode = uk_country.ZipCode;
                PayTaxWhen = uk_country.PayTaxWhen;
                InsertedBy = uk_country.InsertedBy;
                InsertedDateTime = uk_country.InsertedDateTime;
                LastChangedBy = uk_country.LastChangedBy;
                LastChangedDateTime = uk_country.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Country { get; set; }
        [JsonProperty]
        public double UseTaxPercent { get; set; }
        [JsonProperty]
        public double SalesTaxPercent { get; set; }
        [JsonProperty]
        public double MiscTaxPercent { get; set; }
        [JsonProperty]
        public string TaxMethod { get; set; }
        [JsonProperty]
        public string SalesTaxBase { get; set; }
        [JsonProperty]
        public string MiscTaxBase { get; set; }
        [JsonProperty]
        public string ZipCode { get; set; }
        [JsonProperty]
        public string PayTaxWhen { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up the stored record by SeqNum and overwrites every field with this object's
        /// values, audit fields included; with no SeqNum in the JSON, the lookup runs with 0. For
        /// example, JSON that omits LastChangedDateTime leaves it null here, and that null replaces
        /// the stored value.
        /// </summary>
        public UK_Country GenerateModel()
        {
            UK_Country model = UK_Country.Get(SeqNum);

            if (model == null)
            {
                model = new UK_Country();
            }

            model.SeqNum = SeqNum;
            model.Country = Country;
            model.UseTaxPerc = UseTaxPercent;
            model.SalesTaxPerc = SalesTaxPercent;
            model.MiscTaxPerc = MiscTaxPercent;
            model.TaxMethod = TaxMethod;
            model.SalesTaxBase = SalesTaxBase;
            model.MiscTaxBase = MiscTaxBase;
            model.ZipCode = ZipCode;
            model.PayTaxWhen = PayTaxWhen;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UK_CountryJsonModel";
        }
        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so two objects with SeqNum 7 but different Country values
            // count as equal; GetHashCode hashes the same key, so hashed collections stay
            // consistent with Equals.
            return obj != null && obj is UK_CountryJsonModel && ((UK_CountryJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// A null list gives an empty list rather than null; order is kept, and a null element
        /// becomes an entry holding the defaults.
        /// </summary>
        public static List<UK_CountryJsonModel> ToJsonModel(List<UK_Country> models)
        {
            List<UK_CountryJsonModel> jsonModels = new List<UK_CountryJsonModel>();

            if (models != null)
            {
                foreach (UK_Country model in models)
                {
                    jsonModels.Add(new UK_CountryJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
