/*
 * Carries a project overview record between the Zenlavo.Model.Common.VProjectOverview domain
 * object and Newtonsoft.Json. For output, the public constructor copies each field from the domain
 * object and sends the three telephone fields through JsonHelper.TelephoneToJson. For input,
 * Json.NET builds an instance through the private constructor and fills in whatever properties the
 * JSON carries. GenerateModel then loads the stored record by ProjectOverviewID, or makes a new
 * one, and overwrites all its fields, with TelephoneFromJson reversing the telephone step.
 * Equality and hashing rest on ProjectOverviewID alone, and ToJsonModel maps whole lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Because each property is marked [JsonProperty], every listed property is part of the JSON
    /// shape. A new domain field only travels through JSON once it has a property here and a line
    /// in both the public constructor and GenerateModel.
    /// </summary>
    [JsonObject]
    public class VProjectOverviewJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, so the defaults set here
        /// (empty strings, zeros, false, null dates) are what a property keeps when the incoming
        /// JSON leaves it out. The public constructor also chains here, so a null domain object
        /// yields the same defaults.
        /// </summary>
        [JsonConstructor]
        private VProjectOverviewJsonModel()
        {
            this.ProjectOverviewID = 0;
            this.ZENLAVOStorLoc = 0;
            this.Salesperson = "";
            this.ProjectManager = "";
            this.PrimaryCustomerID = 0;
            this.CustomerContact = "";
            this.ProjectName = "";
            this.Status = "";
            this.ProjectType = "";
            // The three Date fields and the two audit timestamps start as null rather than a
            // placeholder value, so a date missing from the JSON is written to the model as null
            // by GenerateModel.
            this.NextContactDate = null;
            this.ProjectStartDate = null;
            this.BidDueDate = null;
            this.Zone = "";
            this.SiteStreet1 = "";
            this.SiteStreet2 = "";
            this.SiteCity = "";
            this.SiteState = "";
            this.SiteZip = "";
            this.SitePhone = "";
            this.SiteMobile = "";
            this.SiteFax = "";
            this.Units = "";
            this.Models = "";
            this.OnSiteDC = false;
            this.Nextel = "";
            this.JobCity = "";
            this.JobCounty = "";
            this.JobZipCode = "";
            this.TaxMethod = false;
            this.SalesTaxMethod = "";
            this.SalesTaxPercent = 0.0;
            this.UseTaxPercent = 0.0;
            this.JobTypeID = 0;
            this.OELabor = false;
            this.OtherContact = "";
            this.OtherContactTitle = "";
            this.OE1CA = false;
            this.OECreateNotes = false;
            this.UnusedString = "";
            this.Map = "";
            this.HBMSRPath = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.BCOReplaceP = false;
        }

        /// <summary>
        /// Builds the JSON form of an existing domain object. A null argument is accepted and gives
        /// an instance holding only the private constructor's defaults, with ProjectOverviewID 0.
        /// </summary>
        public VProjectOverviewJsonModel(Zenlavo.Model.Common.VProjectOverview vprojectoverview)
            : this()
        {
            if (vprojectoverview != null)
            {
                this.ProjectOverviewID = vprojectoverview.ProjectOverviewID;
                this.ZENLAVOStorLoc = vprojectoverview.ZENLAVOStorLoc;
                this.Salesperson = vprojectoverview.Salesperson;
                this.ProjectManager = vprojectoverview.ProjectManager;
                this.PrimaryCustomerID = vprojectoverview.PrimaryCustomerID;
                this.CustomerContact = vprojectoverview.CustomerContact;
                this.ProjectName = vprojectoverview.ProjectName;
                this.Status = vprojectoverview.Status;
                this.ProjectType = vprojectoverview.ProjectType;
                this.NextContactDate = vprojectoverview.NextContactDate;
                this.ProjectStartDate = vprojectoverview.ProjectStartDate;
                this.BidDueDate = vprojectoverview.BidDueDate;
                this.Zone = vprojectoverview.Zone;
                this.SiteStreet1 = vprojectoverview.SiteStreet1;
                this.SiteStreet2 = vprojectoverview.SiteStreet2;
                this.SiteCity = vprojectoverview.SiteCity;
                this.SiteState = vprojectoverview.SiteState;
                this.SiteZip = vprojectoverview.SiteZip;
                // Telephone fields are not copied as they are but passed through
                // JsonHelper.TelephoneToJson, and GenerateModel applies TelephoneFromJson to the
                // same three fields. For a phone number to survive a round trip unchanged, the two
                // helpers have to undo each other.
                this.SitePhone = JsonHelper.TelephoneToJson(vprojectoverview.SitePhone);
                this.SiteMobile = JsonHelper.TelephoneToJson(vprojectoverview.SiteMobile);
                this.SiteFax = JsonHelper.TelephoneToJson(vprojectoverview.SiteFax);
                this.Units = vprojectoverview.Units;
                this.Models = vprojectoverview.Models;
                this.OnSiteDC = vprojectoverview.OnSiteDC;
                this.Nextel = vprojectoverview.Nextel;
                this.JobCity = vprojectoverview.JobCity;
                this.JobCounty = vprojectoverview.JobCounty;
                this.JobZipCode = vprojectoverview.JobZipCode;
                this.TaxMethod = vprojectoverview.TaxMethod;
                this.SalesTaxMethod = vprojectoverview.SalesTaxMethod;
                this.SalesTaxPercent = vprojectoverview.SalesTaxPercent;
                this.UseTaxPercent = vprojectoverview.UseTaxPercent;
                this.JobTypeID = vprojectoverview.JobTypeID;
                this.OELabor = vprojectoverview.OELabor;
                this.OtherContact = vprojectoverview.OtherContact;
                this.OtherContactTitle = vprojectoverview.OtherContactTitle;
                this.OE1CA = vprojectoverview.OE1CA;
                this.OECreateNotes = vprojectoverview.OECreateNotes;
                this.UnusedString = vprojectoverview.UnusedString;
                this.Map = vprojectoverview.Map;
                this.HBMSRPath = vprojectoverview.HBMSRPath;
                this.InsertedBy = vprojectoverview.InsertedBy;
                this.InsertedDateTime = vprojectoverview.InsertedDateTime;
                this.LastChangedBy = vprojectoverview.LastChangedBy;
                this.LastChangedDateTime = vprojectoverview.LastChangedDateTime;
                this.BCOReplaceP = vprojectoverview.BCOReplaceP;
            }
        }

        [JsonProperty]
        public Int32 ProjectOverviewID { get; set; }
        [JsonProperty]
        public Int32 ZENLAVOStorLoc { get; set; }
        [JsonProperty]
        public String Salesperson { get; set; }
        [JsonProperty]
        public String ProjectManager { get; set; }
        [JsonProperty]
        public Int32 PrimaryCustomerID { get; set; }
        [JsonProperty]
        public String CustomerContact { get; set; }
        [JsonProperty]
        public String ProjectName { get; set; }
        [JsonProperty]
        public String Status { get; set; }
        [JsonProperty]
        public String ProjectType { get; set; }
        /// <summary>
        /// The three project dates use the custom Date type and need ZenlavoDateConverter to be
        /// read and written as JSON. The audit timestamps further down are plain DateTime? and use
        /// the default handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date NextContactDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ProjectStartDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date BidDueDate { get; set; }
        [JsonProperty]
        public String Zone { get; set; }
        [JsonProperty]
        public String SiteStreet1 { get; set; }
        [JsonProperty]
        public String SiteStreet2 { get; set; }
        [JsonProperty]
        public String SiteCity { get; set; }
        [JsonProperty]
        public String SiteState { get; set; }
        [JsonProperty]
        public String SiteZip { get; set; }
        [JsonProperty]
        public String SitePhone { get; set; }
        [JsonProperty]
        public String SiteMobile { get; set; }
        [JsonProperty]
        public String SiteFax { get; set; }
        [JsonProperty]
        public String Units { get; set; }
        [JsonProperty]
        public String Models { get; set; }
        [JsonProperty]
        public Boolean OnSiteDC { get; set; }
        [JsonProperty]
        public String Nextel { get; set; }
        [JsonProperty]
        public String JobCity { get; set; }
        [JsonProperty]
        public String JobCounty { get; set; }
        [JsonProperty]
        public String JobZipCode { get; set; }
        [JsonProperty]
        public Boolean TaxMethod { get; set; }
        [JsonProperty]
        public String SalesTaxMethod { get; set; }
        [JsonProperty]
        public Double SalesTaxPercent { get; set; }
        [JsonProperty]
        public Double UseTaxPercent { get; set; }
        [JsonProperty]
        public Int32 JobTypeID { get; set; }
        [JsonProperty]
        public Boolean OELabor { get; set; }
        [JsonProperty]
        public String OtherContact { get; set; }
        [JsonProperty]
        public String OtherContactTitle { get; set; }
        [JsonProperty]
        public Boolean OE1CA { get; set; }
        [JsonProperty]
        public Boolean OECreateNotes { get; set; }
        [JsonProperty]
        public String UnusedString { get; set; }
        [JsonProperty]
        public String Map { get; set; }
        [JsonProperty]
        public String HBMSRPath { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public Boolean BCOReplaceP { get; set; }


        /// <summary>
        /// Turns deserialized JSON back into a domain object. Every field is assigned
        /// unconditionally, so a property the client left out overwrites the stored value with its
        /// constructor default. For example, JSON holding only ProjectOverviewID 42 and ProjectName
        /// loads record 42, then sets Salesperson to an empty string, OnSiteDC to false and
        /// BidDueDate to null.
        /// </summary>
        public Zenlavo.Model.Common.VProjectOverview GenerateModel()
        {
            // Looking up by the posted ID means an existing record is updated in place. When Get
            // returns null, a fresh object is built instead, and the ID is still copied onto it
            // below.
            Zenlavo.Model.Common.VProjectOverview oModel = Zenlavo.Model.Common.VProjectOverview.Get(this.ProjectOverviewID);
            if (oModel == null)
            {
                oModel = new Zenlavo.Model.Common.VProjectOverview();
            }
            // The ID and the audit fields (InsertedBy, InsertedDateTime, LastChangedBy,
            // LastChangedDateTime) are taken from the JSON like every other field, so whatever the
            // client sends for them reaches the model.
            oModel.ProjectOverviewID = this.ProjectOverviewID;
            oModel.ZENLAVOStorLoc = this.ZENLAVOStorLoc;
            oModel.Salesperson = this.Salesperson;
            oModel.ProjectManager = this.ProjectManager;
            oModel.PrimaryCustomerID = this.PrimaryCustomerID;
            oModel.CustomerContact = this.CustomerContact;
            oModel.ProjectName = this.ProjectName;
            oModel.Status = this.Status;
            oModel.ProjectType = this.ProjectType;
            oModel.NextContactDate = this.NextContactDate;
            oModel.ProjectStartDate = this.ProjectStartDate;
            oModel.BidDueDate = this.BidDueDate;
            oModel.Zone = this.Zone;
            oModel.SiteStreet1 = this.SiteStreet1;
            oModel.SiteStreet2 = this.SiteStreet2;
            oModel.SiteCity = this.SiteCity;
            oModel.SiteState = this.SiteState;
            oModel.SiteZip = this.SiteZip;
            // Reverses the TelephoneToJson conversion that the public constructor applies to these
            // three fields.
            oModel.SitePhone = JsonHelper.TelephoneFromJson(this.SitePhone);
            oModel.SiteMobile = JsonHelper.TelephoneFromJson(this.SiteMobile);
            oModel.SiteFax = JsonHelper.TelephoneFromJson(this.SiteFax);
            oModel.Units = this.Units;
            oModel.Models = this.Models;
            oModel.OnSiteDC = this.OnSiteDC;
            oModel.Nextel = this.Nextel;
            oModel.JobCity = this.JobCity;
            oModel.JobCounty = this.JobCounty;
            oModel.JobZipCode = this.JobZipCode;
            oModel.TaxMethod = this.TaxMethod;
            oModel.SalesTaxMethod = this.SalesTaxMethod;
            oModel.SalesTaxPercent = this.SalesTaxPercent;
            oModel.UseTaxPercent = this.UseTaxPercent;
            oModel.JobTypeID = this.JobTypeID;
            oModel.OELabor = this.OELabor;
            oModel.OtherContact = this.OtherContact;
            oModel.OtherContactTitle = this.OtherContactTitle;
            oModel.OE1CA = this.OE1CA;
            oModel.OECreateNotes = this.OECreateNotes;
            oModel.UnusedString = this.UnusedString;
            oModel.Map = this.Map;
            oModel.HBMSRPath = this.HBMSRPath;
            oModel.InsertedBy = this.InsertedBy;
            oModel.InsertedDateTime = this.InsertedDateTime;
            oModel.LastChangedBy = this.LastChangedBy;
            oModel.LastChangedDateTime = this.LastChangedDateTime;
            oModel.BCOReplaceP = this.BCOReplaceP;
            return oModel;
        }

        /// <summary>
        /// Returns only the type name, with no field values, so printed instances cannot be told
        /// apart by their data.
        /// </summary>
        public override string ToString()
        {
            return "VProjectOverviewJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their ProjectOverviewID matches, whatever their other
        /// fields hold. Every instance still carrying ID 0, such as one built from a null domain
        /// object, therefore equals every other such instance.
        /// </summary>
        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null || !(obj is VProjectOverviewJsonModel))
                return false;
            else
            {
                VProjectOverviewJsonModel comp = (VProjectOverviewJsonModel)obj;
                return comp.ProjectOverviewID == this.ProjectOverviewID;
            }
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, which keeps the two consistent for dictionaries
        /// and hash sets. Changing ProjectOverviewID while an instance sits in such a collection
        /// would leave it filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProjectOverviewID.GetHashCode();
        }

        /// <summary>
        /// Maps a list one-to-one and keeps its order. A null list gives an empty list rather than
        /// null, and a null element becomes a default instance with ID 0 instead of throwing.
        /// </summary>
        public static List<VProjectOverviewJsonModel> ToJsonModel(List<Zenlavo.Model.Common.VProjectOverview> models)
        {
            List<VProjectOverviewJsonModel> json = new List<VProjectOverviewJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.VProjectOverview model in models)
                {
                    json.Add(new VProjectOverviewJsonModel(model));
                }
            }
            return json;
        }
    }
}
