using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Defines the <see cref="CountyJsonModel" />
    /// </summary>
    [JsonObject]
    public class CountyJsonModel : ICommunicationsCounts
    {
        /// <summary>
        /// Defines the <see cref="JsonConstructorAttribute" />
        /// </summary>
        [JsonConstructor]
        private CountyJsonModel()
        {
            // Json.NET calls this constructor first, so these values apply to any property the
            // JSON leaves out.
            this.SeqNum = 0;

            this.Name = "";

            this.City = "";

            this.State = "";

            this.County = "";

            this.UseTaxPercent = 0.0;

            this.SalesTaxPercent = 0.0;

            this.MiscellaneousTaxPercent = 0.0;

            // These enum defaults are the values used when the JSON has no such property.
            this.TaxMethod = TaxMethod.SalesTax;

            this.SalesTaxBase = TaxBase.UnDefined;

            this.MiscellaneousTaxBase = TaxBase.UnDefined;

            this.ZipCode = "";

            this.PayTaxWhen = TaxPayWhen.Delivered;

            this.TaxCode = "";

            this.LicenseExpDate = null;

            this.InsertedBy = "";

            this.InsertedDateTime = null;

            this.LastChangedBy = "";

            this.LastChangedDateTime = null;

            // The Has* counters use -1 for categories this model never fills in, and 0 or a count
            // for the ones it does.
            this.HasNotes = 0;
            this.HasRemarks = -1;
            this.HasAttachments = 0;
            this.HasContacts = -1;
            this.HasPDFHistory = -1;
            this.HasOrderTracking = -1;
            this.HasInterofficeMail = -1;
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CountyJsonModel"/> class.
        /// </summary>
        public CountyJsonModel(County county) : this()
        {
            // A null county leaves all defaults, including the -1 counters.
            if (county != null)
            {
                // The stored column names differ from the JSON names: City_Code becomes Name, and
                // the Job_ fields become City, State and County. GenerateModel reverses this
                // mapping exactly.
                this.SeqNum = county.SeqNum;
                this.Name = county.City_Code;
                this.City = county.Job_City;
                this.State = county.Job_State;
                this.County = county.Job_County;
                this.UseTaxPercent = county.UseTaxPerc;
                this.SalesTaxPercent = county.SalesTaxPerc;
                this.MiscellaneousTaxPercent = county.MiscTaxPerc;
                // The stored record keeps tax method, bases and pay-when as strings. The helpers
                // turn them into enums here, and GenerateModel turns them back, so a round trip
                // depends on each pair of helpers agreeing.
                this.TaxMethod = TaxMethodHelper.GetTaxMethodFlag(county.TaxMethod);
                this.SalesTaxBase = TaxBaseHelper.GetTaxBase(county.SalesTaxBase);
                this.MiscellaneousTaxBase = TaxBaseHelper.GetTaxBase(county.MiscTaxBase);
                this.ZipCode = county.ZipCode;
                this.PayTaxWhen = TaxPayWhenHelper.GetTaxPayWhenMethod(county.PayTaxWhen);
                this.TaxCode = county.TaxCode;
                this.LicenseExpDate = county.LicenseExpDate;
                this.InsertedBy = county.InsertedBy;
                this.InsertedDateTime = county.InsertedDateTime;
                this.LastChangedBy = county.LastChangedBy;
                this.LastChangedDateTime = county.LastChangedDateTime;

                // Anything other than false yields 1. HasNotes is a 0/1 flag, not a count.
                this.HasNotes = (county.Note.ExistsInDatabase != false) ? 1 : 0;
                // The real attachment count, for example 3 when three files are attached.
                this.HasAttachments = county.Attachments.Count;
                // These categories are always -1 for a county, whatever the record holds.
                this.HasContacts = -1;
                this.HasPDFHistory = -1;
                this.HasOrderTracking = -1;
                this.HasInterofficeMail = -1;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the SeqNum
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [JsonProperty]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the City
        /// </summary>
        [JsonProperty]
        public string City { get; set; }
        /// <summary>
        /// Gets or sets the State
        /// </summary>
        [JsonProperty]
        public string State { get; set; }
        /// <summary>
        /// Gets or sets the County
        /// </summary>
        [JsonProperty]
        public string County { get; set; }
        /// <summary>
        /// Gets or sets the UseTaxPercent
        /// </summary>
        [JsonProperty]
        public double UseTaxPercent { get; set; }
        /// <summary>
        /// Gets or sets the SalesTaxPercent
        /// </summary>
        [JsonProperty]
        public double SalesTaxPercent { get; set; }
        /// <summary>
        /// Gets or sets the MiscellaneousTaxPercent
        /// </summary>
        [JsonProperty]
        public double MiscellaneousTaxPercent { get; set; }
        /// <summary>
        /// Gets or sets the TaxMethod
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxMethod TaxMethod { get; set; }
        /// <summary>
        /// Gets or sets the SalesTaxBase
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxBase.UnDefined)]
        public TaxBase SalesTaxBase { get; set; }
        /// <summary>
        /// Gets or sets the MiscellaneousTaxBase
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxBase.UnDefined)]
        public TaxBase MiscellaneousTaxBase { get; set; }
        /// <summary>
        /// Gets or sets the ZipCode
        /// </summary>
        [JsonProperty]
        public string ZipCode { get; set; }
        /// <summary>
        /// Gets or sets the PayTaxWhen
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxPayWhen.DeliveredPaid)]
        public TaxPayWhen PayTaxWhen { get; set; }
        /// <summary>
        /// Gets or sets the TaxCode
        /// </summary>
        [JsonProperty]
        public string TaxCode { get; set; }
        /// <summary>
        /// Gets or sets the LicenseExpDate
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LicenseExpDate { get; set; }
        /// <summary>
        /// Gets or sets the InsertedBy
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Gets or sets the InsertedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Gets or sets the LastChangedBy
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Gets or sets the LastChangedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Gets the HasNotes
        /// </summary>
        [JsonProperty]
        public int HasNotes { get; private set; }

        /// <summary>
        /// Gets the HasRemarks
        /// </summary>
        [JsonProperty]
        public int HasRemarks { get; private set; }

        /// <summary>
        /// Gets the HasAttachments
        /// </summary>
        [JsonProperty]
        public int HasAttachments { get; private set; }

        /// <summary>
        /// Gets the HasContacts
        /// </summary>
        [JsonProperty]
        public int HasContacts { get; private set; }

        /// <summary>
        /// Gets the HasPDFHistory
        /// </summary>
        [JsonProperty]
        public int HasPDFHistory { get; private set; }

        /// <summary>
        /// Gets the HasOrderTracking
        /// </summary>
        [JsonProperty]
        public int HasOrderTracking { get; private set; }

        /// <summary>
        /// Gets the HasInterofficeMail
        /// </summary>
        [JsonProperty]
        public int HasInterofficeMail { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// The GenerateModel
        /// </summary>
        /// <returns>The <see cref="County"/></returns>
        public County GenerateModel()
        {
            // Fetches by SeqNum so an existing county is updated. A missing one, including SeqNum
            // 0, starts as a new record.
            County country = Model.Common.County.Get(this.SeqNum);
            if (country == null)
            {
                country = new County();
            }
            // The Has* counters are output only. They are never copied back, so values received in
            // JSON do not reach the record.
            country.SeqNum = this.SeqNum;
            country.City_Code = this.Name;
            country.Job_City = this.City;
            country.Job_State = this.State;
            country.Job_County = this.County;
            country.UseTaxPerc = this.UseTaxPercent;
            country.SalesTaxPerc = this.SalesTaxPercent;
            country.MiscTaxPerc = this.MiscellaneousTaxPercent;
            // Converts the enums back to the stored string form, mirroring the conversion in the
            // constructor.
            country.TaxMethod = TaxMethodHelper.GetTaxMethodString(this.TaxMethod);
            country.SalesTaxBase = TaxBaseHelper.GetTaxBaseString(this.SalesTaxBase);
            country.MiscTaxBase = TaxBaseHelper.GetTaxBaseString(this.MiscellaneousTaxBase);
            country.ZipCode = this.ZipCode;
            country.PayTaxWhen = TaxPayWhenHelper.GetTaxPayWhenPayWhenString(this.PayTaxWhen);
            country.TaxCode = this.TaxCode;
            country.LicenseExpDate = this.LicenseExpDate;
            // Audit fields are written straight from the JSON. An omitted value replaces the
            // stored one with an empty string or null.
            country.InsertedBy = this.InsertedBy;
            country.InsertedDateTime = this.InsertedDateTime;
            country.LastChangedBy = this.LastChangedBy;
            country.LastChangedDateTime = this.LastChangedDateTime;
            return country;
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            return "CountyJsonModel";
        }

        /// <summary>
        /// compares against two objects of type CountyJsonModel
        /// </summary>
        /// <param name="obj">the object to be compared</param>
        /// <returns>true if classes are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CountyJsonModel))
            {
                return false;
            }

            // Counties compare by SeqNum alone. Unsaved models that both have SeqNum 0 are equal.
            return ((CountyJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// The GetHashCode
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public override int GetHashCode()
        {
            // Hashes SeqNum only, to stay consistent with Equals.
            return this.SeqNum.GetHashCode();
        }
        /// <summary>
        /// The ToJsonModel
        /// </summary>
        /// <param name="models">The models<see cref="List{County}"/></param>
        /// <returns>The <see cref="List{CountyJsonModel}"/></returns>
        public static List<CountyJsonModel> ToJsonModel(List<County> models)
        {
            // A null input gives an empty list. A null element gives a default model whose
            // counters stay at their initial values.
            List<CountyJsonModel> listToReturn = new List<CountyJsonModel>();

            if (models != null)
            {
                foreach (County model in models)
                {
                    listToReturn.Add(new CountyJsonModel(model));
                }
            }

            return listToReturn;
        }
        #endregion
    }
}
