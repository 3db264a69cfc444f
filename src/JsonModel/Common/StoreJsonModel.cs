/*
 * Maps a Store record to and from JSON. The public constructor copies a Store into this shape, and
 * Json.NET fills an instance through the private constructor. GenerateModel writes the values back
 * onto the Store stored under SeqNum, or onto a new Store. Every field passes through unchanged
 * except Telephone and Fax, which go through JsonHelper in each direction. SeqNum alone decides
 * equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StoreJsonModel
    {
        [JsonConstructor]
        private StoreJsonModel()
        {

            // Every property gets a default here, so JSON that omits one still leaves a defined
            // value: tax rates 0.0, flags false and most strings "".
            UseTaxPerc = 0.0;
            SalesTaxPerc = 0.0;
            MiscTaxPerc = 0.0;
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
            StoreNumber = 0;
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
            MerID = "";
            MerUserName = "";
            MerPW = "";
            SeqNum = 0;
            // QRCodeFile is the only string defaulting to null, so an omitted QRCodeFile stays
            // null through GenerateModel.
            QRCodeFile = null;
        }

        public StoreJsonModel(Store store)
            : this()
        {
            // With a null store the instance keeps the defaults above, including SeqNum 0.
            if (store != null)
            {
                this.UseTaxPerc = store.UseTaxPerc;
                this.SalesTaxPerc = store.SalesTaxPerc;
                this.MiscTaxPerc = store.MiscTaxPerc;
                this.TaxMethod = store.TaxMethod;
                this.SalesTaxBase = store.SalesTaxBase;
                this.StoreName = store.StoreName;
                this.Address1 = store.Address1;
                this.Address2 = store.Address2;
                this.City = store.City;
                this.State = store.State;
                this.Zip = store.Zip;
                this.County = store.County;
                // Telephone and Fax are converted by JsonHelper.TelephoneToJson, and GenerateModel
                // reverses this with TelephoneFromJson, so a change to one of these methods needs
                // the matching change in the other.
                this.Telephone = JsonHelper.TelephoneToJson(store.Telephone);
                this.Fax = JsonHelper.TelephoneToJson(store.Fax);
                this.Modem = store.Modem;
                this.MiscTaxBase = store.MiscTaxBase;
                this.PayTaxWhen = store.PayTaxWhen;
                this.Division = store.Division;
                this.CheckDuplicate = store.CheckDuplicate;
                this.RequireStyles = store.RequireStyles;
                this.Mp2Site = store.Mp2Site;
                this.StoreNumber = store.StoreNumber;
                this.InActive = store.InActive;
                this.InvoicePrefix = store.InvoicePrefix;
                this.QuotePrefix = store.QuotePrefix;
                this.BidproPrefix = store.BidproPrefix;
                this.XMemberNumber = store.XMemberNumber;
                this.InsertedBy = store.InsertedBy;      
                this.InsertedDateTime = store.InsertedDateTime;
                this.LastChangedBy = store.LastChangedBy;
                this.LastChangedDateTime = store.LastChangedDateTime;
                this.TaxCode = store.TaxCode;
                this.MerID = store.MerID;
                this.MerUserName = store.MerUserName;
                this.MerPW = store.MerPW;
                this.SeqNum = store.SeqNum;
                this.QRCodeFile = store.QRCodeFile;
            }
        }

        /// <summary>
        /// Tax percentages are doubles copied unchanged in both directions, and nothing here checks
        /// their range, so any value in the JSON reaches the Store.
        /// </summary>
        [JsonProperty]
        public double UseTaxPerc { get; set; }

        [JsonProperty]
        public double SalesTaxPerc { get; set; }

        [JsonProperty]
        public double MiscTaxPerc { get; set; }

        [JsonProperty]
        public string TaxMethod { get; set; }

        [JsonProperty]
        public string SalesTaxBase { get; set; }

        [JsonProperty]
        public string StoreName { get; set; }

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
        public string County { get; set; }

        [JsonProperty]
        public string Telephone { get; set; }

        [JsonProperty]
        public string Fax { get; set; }

        [JsonProperty]
        public string Modem { get; set; }

        [JsonProperty]
        public string MiscTaxBase { get; set; }

        [JsonProperty]
        public string PayTaxWhen { get; set; }

        [JsonProperty]
        public string Division { get; set; }

        [JsonProperty]
        public bool CheckDuplicate { get; set; }

        [JsonProperty]
        public bool RequireStyles { get; set; }

        [JsonProperty]
        public string Mp2Site { get; set; }

        /// <summary>
        /// StoreNumber is a separate field from SeqNum; only SeqNum is used for lookup and
        /// equality.
        /// </summary>
        [JsonProperty]
        public int StoreNumber { get; set; }

        [JsonProperty]
        public bool InActive { get; set; }

        [JsonProperty]
        public string InvoicePrefix { get; set; }

        [JsonProperty]
        public string QuotePrefix { get; set; }

        [JsonProperty]
        public string BidproPrefix { get; set; }

        [JsonProperty]
        public string XMemberNumber { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps use Json.NET's default DateTime handling, since no converter is
        /// attached.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string TaxCode { get; set; }

        [JsonProperty]
        public string MerID { get; set; }

        [JsonProperty]
        public string MerUserName { get; set; }

        [JsonProperty]
        public string MerPW { get; set; }

        /// <summary>
        /// SeqNum identifies the Store: GenerateModel loads by it, and Equals and GetHashCode use
        /// only it.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string QRCodeFile { get; set; }

        /// <summary>
        /// Every property, audit fields included, is copied onto the returned Store. For example,
        /// JSON with SeqNum 12 and StoreName "North" updates the Store that Store.Get(12) returns,
        /// or, if that returns null, a new Store given SeqNum 12.
        /// </summary>
        public Store GenerateModel()
        {
            Store model = Store.Get(this.SeqNum);
            if (model == null)
            {
                model = new Store();
            }

            model.UseTaxPerc = this.UseTaxPerc;
            model.SalesTaxPerc = this.SalesTaxPerc;
            model.MiscTaxPerc = this.MiscTaxPerc;
            model.TaxMethod = this.TaxMethod;
            model.SalesTaxBase = this.SalesTaxBase;
            model.StoreName = this.StoreName;
            model.Address1 = this.Address1;
            model.Address2 = this.Address2;
            model.City = this.City;
            model.State = this.State;
            model.Zip = this.Zip;
            model.County = this.County;
            model.Telephone = JsonHelper.TelephoneFromJson(this.Telephone);
            model.Fax = JsonHelper.TelephoneFromJson(this.Fax);
            model.Modem = this.Modem;
            model.MiscTaxBase = this.MiscTaxBase;
            model.PayTaxWhen = this.PayTaxWhen;
            model.Division = this.Division;
            model.CheckDuplicate = this.CheckDuplicate;
            model.RequireStyles = this.RequireStyles;
            model.Mp2Site = this.Mp2Site;
            model.StoreNumber = this.StoreNumber;
            model.InActive = this.InActive;
            model.InvoicePrefix = this.InvoicePrefix;
            model.QuotePrefix = this.QuotePrefix;
            model.BidproPrefix = this.BidproPrefix;
            model.XMemberNumber = this.XMemberNumber;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.TaxCode = this.TaxCode;
            model.MerID = this.MerID;
            model.MerUserName = this.MerUserName;
            model.MerPW = this.MerPW;
            // SeqNum is written onto the model so that a newly created Store also carries the
            // number it was looked up by.
            model.SeqNum = this.SeqNum;
            model.QRCodeFile = this.QRCodeFile;

            return model;
        }

        /// <summary>
        /// Returns the type name, not store data.
        /// </summary>
        public override string ToString()
        {
            return "StoreJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two StoreJsonModel instances with equal SeqNum compare equal regardless of name or
            // address; null or any other type gives false.
            return obj != null && obj is StoreJsonModel && ((StoreJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Builds one StoreJsonModel per Store in list order. A null list gives an empty list, and
        /// a null entry gives a default instance with SeqNum 0.
        /// </summary>
        public static List<StoreJsonModel> ToJsonModel(List<Store> models)
        {
            List<StoreJsonModel> jsonModels = new List<StoreJsonModel>();

            if (models != null)
            {
                foreach (Store model in models)
                {
                    jsonModels.Add(new StoreJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
