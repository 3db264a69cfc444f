/*
 * Converts a store master record to and from its JSON form. The public constructor copies the
 * fields of an ECMaster_Store into the properties, and Json.NET builds incoming instances through
 * the private constructor. GenerateModel applies every property, audit fields included, to the
 * stored row found by SeqNum, or to a new ECMaster_Store when none is found. The properties are
 * simple state with no checks, so tax percentages, prefixes and flags reach the record exactly as
 * the payload carries them. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ECMaster_StoreJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor and then sets only the properties present in the
        /// payload. Omitted text stays empty, numbers stay zero, flags stay false and timestamps
        /// stay null. The public constructor chains here, so a null argument gives the same
        /// defaults.
        /// </summary>
        [JsonConstructor]
        private ECMaster_StoreJsonModel()
        {
            SeqNum = 0;
            ECPrimaryID = "";
            // The three tax percentages default to 0.00. A payload that omits one sets that
            // percentage to zero on the record GenerateModel returns, including on a found row
            // that had a nonzero value.
            UseTaxPerc = 0.00;
            SalesTaxPerc = 0.00;
            MiscTaxPerc = 0.00;
            TaxMethod = "";
            SalesTaxBase = "";
            StoreName = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            County = "";
            Telephone = "";
            Fax = "";
            Modem = "";
            MiscTaxBase = "";
            PayTaxWhen = "";
            Division = "";
            CheckDuplicate = false;
            RequireStyles = false;
            Mp2Site = "";
            // STORE is an int separate from SeqNum. It defaults to 0 and plays no part in the
            // lookup or in equality.
            STORE = 0;
            // CheckDuplicate, RequireStyles and InActive default to false. A payload that leaves
            // one out writes false over the stored row's value in GenerateModel.
            InActive = false;
            InvoicePrefix = "";
            QuotePrefix = "";
            BidproPrefix = "";
            XMemberNumber = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            TaxCode = "";
        }

        /// <summary>
        /// Copies each field of the given store one for one under the same names. A null argument
        /// leaves the defaults from the chained constructor, giving SeqNum 0.
        /// </summary>
        public ECMaster_StoreJsonModel(ECMaster_Store ecmaster_store)
            : this()
        {
            if (ecmaster_store != null)
            {
                SeqNum = ecmaster_store.SeqNum;
                ECPrimaryID = ecmaster_store.ECPrimaryID;
                UseTaxPerc = ecmaster_store.UseTaxPerc;
                SalesTaxPerc = ecmaster_store.SalesTaxPerc;
                MiscTaxPerc = ecmaster_store.MiscTaxPerc;
                TaxMethod = ecmaster_store.TaxMethod;
                SalesTaxBase = ecmaster_store.SalesTaxBase;
                StoreName = ecmaster_store.StoreName;
                Address1 = ecmaster_store.Address1;
                Address2 = ecmaster_store.Address2;
                City = ecmaster_store.City;
                State = ecmaster_store.State;
                Zip = ecmaster_store.Zip;
                County = ecmaster_store.County;
                Telephone = ecmaster_store.Telephone;
                Fax = ecmaster_store.Fax;
                Modem = ecmaster_store.Modem;
                MiscTaxBase = ecmaster_store.MiscTaxBase;
                PayTaxWhen = ecmaster_store.PayTaxWhen;
                Division = ecmaster_store.Division;
                CheckDuplicate = ecmaster_store.CheckDuplicate;
                RequireStyles = ecmaster_store.RequireStyles;
                Mp2Site = ecmaster_store.Mp2Site;
                STORE = ecmaster_store.STORE;
                InActive = ecmaster_store.InActive;
                InvoicePrefix = ecmaster_store.InvoicePrefix;
                QuotePrefix = ecmaster_store.QuotePrefix;
                BidproPrefix = ecmaster_store.BidproPrefix;
                XMemberNumber = ecmaster_store.XMemberNumber;
                InsertedBy = ecmaster_store.InsertedBy;
                InsertedDateTime = ecmaster_store.InsertedDateTime;
                LastChangedBy = ecmaster_store.LastChangedBy;
                LastChangedDateTime = ecmaster_store.LastChangedDateTime;
                TaxCode = ecmaster_store.TaxCode;
            }
        }

        #region ECMaster_Store properties.
        /// <summary>
        /// SeqNum is the key: GenerateModel looks up the stored row by it, and Equals and
        /// GetHashCode compare nothing else.
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public String ECPrimaryID
        {
            get;
            set;
        }

        [JsonProperty]
        public double UseTaxPerc
        {
            get;
            set;
        }

        [JsonProperty]
        public double SalesTaxPerc
        {
            get;
            set;
        }

        [JsonProperty]
        public double MiscTaxPerc
        {
            get;
            set;
        }

        [JsonProperty]
        public String TaxMethod
        {
            get;
            set;
        }

        [JsonProperty]
        public String SalesTaxBase
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreName
        {
            get;
            set;
        }

       [JsonProperty]
        public String Address1
        {
            get;
            set;
        }

       [JsonProperty]
        public String Address2
        {
            get;
            set;
        }

       [JsonProperty]
        public String City
        {
            get;
            set;
        }

        [JsonProperty]
        public String State
        {
            get;
            set;
        }

        [JsonProperty]
        public String Zip
        {
            get;
            set;
        }

        [JsonProperty]
        public String County
        {
            get;
            set;
        }

        [JsonProperty]
        public String Telephone
        {
            get;
            set;
        }

        [JsonProperty]
        public String Fax
        {
            get;
            set;
        }

        [JsonProperty]
        public String Modem
        {
            get;
            set;
        }

        [JsonProperty]
        public String MiscTaxBase
        {
            get;
            set;
        }

        [JsonProperty]
        public String PayTaxWhen
        {
            get;
            set;
        }

        [JsonProperty]
        public String Division
        {
            get;
            set;
        }

        [JsonProperty]
        public bool CheckDuplicate
        {
            get;
            set;
        }

        [JsonProperty]
        public bool RequireStyles
        {
            get;
            set;
        }

        [JsonProperty]
        public String Mp2Site
        {
            get;
            set;
        }

        [JsonProperty]
        public int STORE
        {
            get;
            set;
        }

        [JsonProperty]
        public bool InActive
        {
            get;
            set;
        }

        [JsonProperty]
        public String InvoicePrefix
        {
            get;
            set;
        }

        [JsonProperty]
        public String QuotePrefix
        {
            get;
            set;
        }

        [JsonProperty]
        public String BidproPrefix
        {
            get;
            set;
        }

        [JsonProperty]
        public String XMemberNumber
        {
            get;
            set;
        }
        #endregion

        #region Base object fields for ECMaster_Store not part of schema

        [JsonProperty]
        public String InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public String LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// TaxCode sits in this region beside the audit fields, but it is copied in both directions
        /// like the record's own fields. GenerateModel assigns it before the audit block.
        /// </summary>
        [JsonProperty]
        public String TaxCode
        {
            get;
            set;
        }
        #endregion

        public ECMaster_Store GenerateModel()
        {
            // A found row is updated in place and returned, so any member of ECMaster_Store not
            // assigned below keeps the value Get gave it. Only when Get returns null is a new
            // instance created.
            ECMaster_Store ecmaster_store = ECMaster_Store.Get(this.SeqNum);
            if (ecmaster_store == null)
            {
                ecmaster_store = new ECMaster_Store();
            }
            ecmaster_store.SeqNum = this.SeqNum;
            ecmaster_store.ECPrimaryID = this.ECPrimaryID;
            ecmaster_store.UseTaxPerc = this.UseTaxPerc;
            ecmaster_store.SalesTaxPerc = this.SalesTaxPerc;
            ecmaster_store.MiscTaxPerc = this.MiscTaxPerc;
            ecmaster_store.TaxMethod = this.TaxMethod;
            ecmaster_store.SalesTaxBase = this.SalesTaxBase;
            ecmaster_store.StoreName = this.StoreName;
            ecmaster_store.Address1 = this.Address1;
            ecmaster_store.Address2 = this.Address2;
            ecmaster_store.City = this.City;
            ecmaster_store.State = this.State;
            ecmaster_store.Zip = this.Zip;
            ecmaster_store.County = this.County;
            ecmaster_store.Telephone = this.Telephone;
            ecmaster_store.Fax = this.Fax;
            ecmaster_store.Modem = this.Modem;
            ecmaster_store.MiscTaxBase = this.MiscTaxBase;
            ecmaster_store.PayTaxWhen = this.PayTaxWhen;
            ecmaster_store.Division = this.Division;
            ecmaster_store.CheckDuplicate = this.CheckDuplicate;
            ecmaster_store.RequireStyles = this.RequireStyles;
            ecmaster_store.Mp2Site = this.Mp2Site;
            ecmaster_store.STORE = this.STORE;
            ecmaster_store.InActive = this.InActive;
            ecmaster_store.InvoicePrefix = this.InvoicePrefix;
            ecmaster_store.QuotePrefix = this.QuotePrefix;
            ecmaster_store.BidproPrefix = this.BidproPrefix;
            ecmaster_store.XMemberNumber = this.XMemberNumber;
            ecmaster_store.TaxCode = this.TaxCode;


            // The audit fields come from the payload even on a found row. For example, a payload
            // carrying InsertedDateTime null and LastChangedBy empty leaves both that way on the
            // returned record.
            ecmaster_store.InsertedBy = this.InsertedBy;
            ecmaster_store.InsertedDateTime = this.InsertedDateTime;
            ecmaster_store.LastChangedBy = this.LastChangedBy;
            ecmaster_store.LastChangedDateTime = this.LastChangedDateTime;

            // Nothing here saves the record; the caller receives the updated or new instance.
            return ecmaster_store;
        }

        public override String ToString()
        {
            // Returns the fixed type name rather than any store data.
            return "ECMaster_StoreJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Models are equal when their SeqNum values match, whatever their other fields hold.
            // Two models with SeqNum 0 and different store names compare equal.
            return obj != null && obj is ECMaster_StoreJsonModel && ((ECMaster_StoreJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same key Equals uses, so equal models share a hash. SeqNum should not
            // change while the model is in a hashed collection.
            return this.SeqNum.GetHashCode();
        }
    }
}
