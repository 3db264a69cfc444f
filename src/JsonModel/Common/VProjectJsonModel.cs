/*
 * Converts a VProject record to and from a flat JSON shape that Newtonsoft.Json can read and
 * write. On the way out, the public constructor copies each field from a VProject, and ToJsonModel
 * does the same for a whole list. On the way in, Newtonsoft calls the private constructor to fill
 * in defaults, then sets whichever properties the JSON supplies. GenerateModel then loads the
 * stored VProject with the same ProjectID, or starts a new one, and overwrites every mapped field.
 * Equality and hashing rest on ProjectID alone, so sets and dictionaries treat two models with the
 * same ProjectID as one entry.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property is opted in with JsonProperty under its own C# name, so renaming a property
    /// changes its JSON key and breaks existing payloads.
    /// </summary>
    [JsonObject]
    public class VProjectJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing, so any property missing from the
        /// incoming JSON keeps the default set here rather than null or the stored value.
        /// </summary>
        [JsonConstructor]
        private VProjectJsonModel()
        {
            // Strings default to "", numbers to 0, booleans to false, and the dates to null;
            // GenerateModel later writes these defaults over the stored record.
            ProjectID = 0;
            ProjectOverviewID = 0;
            ProjectName = "";
            VersionName = "";
            VersionNumber = false;
            Stage = "";
            DateCreated = null;
            DateContract = null;
            SelectorPricing = false;
            ProductDescrip1 = "";
            ProductDescrip2 = "";
            ProductDescrip3 = "";
            ProductDescrip4 = "";
            ProductDescrip5 = "";
            ProductDescrip6 = "";
            // The three double fields and SACGP start at 0, so an absent JSON key and an explicit
            // 0 cannot be told apart once deserialized.
            SACPrtcptn = 0;
            SACDF = 0;
            Transition = 0;
            TUOtherTrim1 = "";
            TUOtherTrim2 = "";
            TUOtherTrim3 = "";
            TUOtherTrim4 = "";
            TUOtherTrim5 = "";
            TUOtherTrim6 = "";
            TUOtherTrim7 = "";
            TUOtherTrim8 = "";
            TUOtherTrim9 = "";
            TUOtherTrim10 = "";
            TUOtherUnder1 = "";
            TUOtherUnder2 = "";
            TUOtherUnder3 = "";
            TUOtherUnder4 = "";
            TUOtherUnder5 = "";
            DisclaimerProposal = "";
            DisclaimerSelector = "";
            Transfer = false;
            DisclaimerWindows = "";
            Participation = false;
            ProductDescrip7 = "";
            ProductDescrip8 = "";
            AllColors = false;
            SACGP = 0;
            UnusedString = "";
            SACOEPrtcptn = false;
            SACOEPrtcptnRFMSID = 0;
            SACOEPrtcptnProduct = "";
            OptPropText1 = "";
            OptPropText2 = "";
            OptPropText3 = "";
            OptPropText4 = "";
            OptPropText5 = "";
            OptPropText6 = "";
            OptPropText7 = "";
            OptPropText8 = "";
            Completed = false;
            Archived = false;
            CutToSquare = false;
            ReuseWaste = "";
            ReuseWhere = "";
            RoundBldrStds = false;
            RoundBuyer = false;
            RoundType = false;
            AddtlWinCostPerHouse = 0;
            InsertedBy = "";
            // The audit timestamps stay null until a source record or the JSON supplies them.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null argument still yields a fully defaulted
        /// model instead of null strings.
        /// </summary>
        public VProjectJsonModel(VProject vproject) : this()
        {
            // With a null vproject the copy is skipped and the defaults remain, which ToJsonModel
            // relies on for null list items.
            if (vproject != null)
            {
                // The order of assignments matches the property list. A new field has to be added
                // in four places: the property, both constructors and GenerateModel.
                this.ProjectID = vproject.ProjectID;
                this.ProjectOverviewID = vproject.ProjectOverviewID;
                this.ProjectName = vproject.ProjectName;
                this.VersionName = vproject.VersionName;
                this.VersionNumber = vproject.VersionNumber;
                this.Stage = vproject.Stage;
                this.DateCreated = vproject.DateCreated;
                this.DateContract = vproject.DateContract;
                this.SelectorPricing = vproject.SelectorPricing;
                this.ProductDescrip1 = vproject.ProductDescrip1;
                this.ProductDescrip2 = vproject.ProductDescrip2;
                this.ProductDescrip3 = vproject.ProductDescrip3;
                this.ProductDescrip4 = vproject.ProductDescrip4;
                this.ProductDescrip5 = vproject.ProductDescrip5;
                this.ProductDescrip6 = vproject.ProductDescrip6;
                this.SACPrtcptn = vproject.SACPrtcptn;
                this.SACDF = vproject.SACDF;
                this.Transition = vproject.Transition;
                this.TUOtherTrim1 = vproject.TUOtherTrim1;
                this.TUOtherTrim2 = vproject.TUOtherTrim2;
                this.TUOtherTrim3 = vproject.TUOtherTrim3;
                this.TUOtherTrim4 = vproject.TUOtherTrim4;
                this.TUOtherTrim5 = vproject.TUOtherTrim5;
                this.TUOtherTrim6 = vproject.TUOtherTrim6;
                this.TUOtherTrim7 = vproject.TUOtherTrim7;
                this.TUOtherTrim8 = vproject.TUOtherTrim8;
                this.TUOtherTrim9 = vproject.TUOtherTrim9;
                this.TUOtherTrim10 = vproject.TUOtherTrim10;
                this.TUOtherUnder1 = vproject.TUOtherUnder1;
                this.TUOtherUnder2 = vproject.TUOtherUnder2;
                this.TUOtherUnder3 = vproject.TUOtherUnder3;
                this.TUOtherUnder4 = vproject.TUOtherUnder4;
                this.TUOtherUnder5 = vproject.TUOtherUnder5;
                this.DisclaimerProposal = vproject.DisclaimerProposal;
                this.DisclaimerSelector = vproject.DisclaimerSelector;
                this.Transfer = vproject.Transfer;
                this.DisclaimerWindows = vproject.DisclaimerWindows;
                this.Participation = vproject.Participation;
                this.ProductDescrip7 = vproject.ProductDescrip7;
                this.ProductDescrip8 = vproject.ProductDescrip8;
                this.AllColors = vproject.AllColors;
                this.SACGP = vproject.SACGP;
                this.UnusedString = vproject.UnusedString;
                this.SACOEPrtcptn = vproject.SACOEPrtcptn;
                this.SACOEPrtcptnRFMSID = vproject.SACOEPrtcptnRFMSID;
                this.SACOEPrtcptnProduct = vproject.SACOEPrtcptnProduct;
                this.OptPropText1 = vproject.OptPropText1;
                this.OptPropText2 = vproject.OptPropText2;
                this.OptPropText3 = vproject.OptPropText3;
                this.OptPropText4 = vproject.OptPropText4;
                this.OptPropText5 = vproject.OptPropText5;
                this.OptPropText6 = vproject.OptPropText6;
                this.OptPropText7 = vproject.OptPropText7;
                this.OptPropText8 = vproject.OptPropText8;
                this.Completed = vproject.Completed;
                this.Archived = vproject.Archived;
                this.CutToSquare = vproject.CutToSquare;
                this.ReuseWaste = vproject.ReuseWaste;
                this.ReuseWhere = vproject.ReuseWhere;
                this.RoundBldrStds = vproject.RoundBldrStds;
                this.RoundBuyer = vproject.RoundBuyer;
                this.RoundType = vproject.RoundType;
                this.AddtlWinCostPerHouse = vproject.AddtlWinCostPerHouse;
                this.InsertedBy = vproject.InsertedBy;
                // Audit fields are copied exactly as stored; nothing here stamps the current user
                // or time.
                this.InsertedDateTime = vproject.InsertedDateTime;
                this.LastChangedBy = vproject.LastChangedBy;
                this.LastChangedDateTime = vproject.LastChangedDateTime;
            }
        }
        #region Properties

        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public int ProjectOverviewID { get; set; }
        [JsonProperty]
        public string ProjectName { get; set; }
        [JsonProperty]
        public string VersionName { get; set; }
        [JsonProperty]
        public bool VersionNumber { get; set; }
        [JsonProperty]
        public string Stage { get; set; }
        /// <summary>
        /// The date goes through ZenlavoDateConverter both ways. It stays null when the record had
        /// no date, and that null passes back unchanged in GenerateModel.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateCreated { get; set; }
        /// <summary>
        /// Uses the same converter as DateCreated, and a null contract date round-trips as null.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateContract { get; set; }
        [JsonProperty]
        public bool SelectorPricing { get; set; }
        [JsonProperty]
        public string ProductDescrip1 { get; set; }
        [JsonProperty]
        public string ProductDescrip2 { get; set; }
        [JsonProperty]
        public string ProductDescrip3 { get; set; }
        [JsonProperty]
        public string ProductDescrip4 { get; set; }
        [JsonProperty]
        public string ProductDescrip5 { get; set; }
        [JsonProperty]
        public string ProductDescrip6 { get; set; }
        /// <summary>
        /// SACPrtcptn, SACDF and Transition are serialized as plain JSON numbers with no converter
        /// or rounding.
        /// </summary>
        [JsonProperty]
        public double SACPrtcptn { get; set; }
        [JsonProperty]
        public double SACDF { get; set; }
        [JsonProperty]
        public double Transition { get; set; }
        [JsonProperty]
        public string TUOtherTrim1 { get; set; }
        [JsonProperty]
        public string TUOtherTrim2 { get; set; }
        [JsonProperty]
        public string TUOtherTrim3 { get; set; }
        [JsonProperty]
        public string TUOtherTrim4 { get; set; }
        [JsonProperty]
        public string TUOtherTrim5 { get; set; }
        [JsonProperty]
        public string TUOtherTrim6 { get; set; }
        [JsonProperty]
        public string TUOtherTrim7 { get; set; }
        [JsonProperty]
        public string TUOtherTrim8 { get; set; }
        [JsonProperty]
        public string TUOtherTrim9 { get; set; }
        [JsonProperty]
        public string TUOtherTrim10 { get; set; }
        [JsonProperty]
        public string TUOtherUnder1 { get; set; }
        [JsonProperty]
        public string TUOtherUnder2 { get; set; }
        [JsonProperty]
        public string TUOtherUnder3 { get; set; }
        [JsonProperty]
        public string TUOtherUnder4 { get; set; }
        [JsonProperty]
        public string TUOtherUnder5 { get; set; }
        [JsonProperty]
        public string DisclaimerProposal { get; set; }
        [JsonProperty]
        public string DisclaimerSelector { get; set; }
        [JsonProperty]
        public bool Transfer { get; set; }
        [JsonProperty]
        public string DisclaimerWindows { get; set; }
        [JsonProperty]
        public bool Participation { get; set; }
        [JsonProperty]
        public string ProductDescrip7 { get; set; }
        [JsonProperty]
        public string ProductDescrip8 { get; set; }
        [JsonProperty]
        public bool AllColors { get; set; }
        [JsonProperty]
        public double SACGP { get; set; }
        [JsonProperty]
        public string UnusedString { get; set; }
        [JsonProperty]
        public bool SACOEPrtcptn { get; set; }
        [JsonProperty]
        public int SACOEPrtcptnRFMSID { get; set; }
        [JsonProperty]
        public string SACOEPrtcptnProduct { get; set; }
        [JsonProperty]
        public string OptPropText1 { get; set; }
        [JsonProperty]
        public string OptPropText2 { get; set; }
        [JsonProperty]
        public string OptPropText3 { get; set; }
        [JsonProperty]
        public string OptPropText4 { get; set; }
        [JsonProperty]
        public string OptPropText5 { get; set; }
        [JsonProperty]
        public string OptPropText6 { get; set; }
        [JsonProperty]
        public string OptPropText7 { get; set; }
        [JsonProperty]
        public string OptPropText8 { get; set; }
        [JsonProperty]
        public bool Completed { get; set; }
        [JsonProperty]
        public bool Archived { get; set; }
        [JsonProperty]
        public bool CutToSquare { get; set; }
        [JsonProperty]
        public string ReuseWaste { get; set; }
        [JsonProperty]
        public string ReuseWhere { get; set; }
        [JsonProperty]
        public bool RoundBldrStds { get; set; }
        [JsonProperty]
        public bool RoundBuyer { get; set; }
        [JsonProperty]
        public bool RoundType { get; set; }
        [JsonProperty]
        public double AddtlWinCostPerHouse { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The DateTime? audit fields use Newtonsoft's default date handling, not
        /// ZenlavoDateConverter, so their JSON format differs from DateCreated and DateContract.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        /// <summary>
        /// Turns the deserialized values back into a VProject by looking up the stored record and
        /// overwriting it field by field. Example: JSON holding only ProjectID 42 and ProjectName
        /// "A" loads record 42, sets ProjectName to "A", and resets every other mapped field to its
        /// default, such as Stage "" and Completed false.
        /// </summary>
        public VProject GenerateModel()
        {
            // The lookup key is the ProjectID from the JSON; a 0 from a missing key is passed to
            // Get unchanged.
            VProject vproject = VProject.Get(this.ProjectID);

            // When Get finds nothing, a fresh VProject receives the values, so the same method
            // serves both updates and inserts.
            if (vproject == null)
            {
                vproject = new VProject();
            }
            // ProjectID is also written onto a freshly created object, so it carries the ID from
            // the JSON rather than whatever the new VProject constructor sets.
            vproject.ProjectID = this.ProjectID;
            vproject.ProjectOverviewID = this.ProjectOverviewID;
            vproject.ProjectName = this.ProjectName;
            vproject.VersionName = this.VersionName;
            vproject.VersionNumber = this.VersionNumber;
            vproject.Stage = this.Stage;
            vproject.DateCreated = this.DateCreated;
            vproject.DateContract = this.DateContract;
            vproject.SelectorPricing = this.SelectorPricing;
            vproject.ProductDescrip1 = this.ProductDescrip1;
            vproject.ProductDescrip2 = this.ProductDescrip2;
            vproject.ProductDescrip3 = this.ProductDescrip3;
            vproject.ProductDescrip4 = this.ProductDescrip4;
            vproject.ProductDescrip5 = this.ProductDescrip5;
            vproject.ProductDescrip6 = this.ProductDescrip6;
            vproject.SACPrtcptn = this.SACPrtcptn;
            vproject.SACDF = this.SACDF;
            vproject.Transition = this.Transition;
            vproject.TUOtherTrim1 = this.TUOtherTrim1;
            vproject.TUOtherTrim2 = this.TUOtherTrim2;
            vproject.TUOtherTrim3 = this.TUOtherTrim3;
            vproject.TUOtherTrim4 = this.TUOtherTrim4;
            vproject.TUOtherTrim5 = this.TUOtherTrim5;
            vproject.TUOtherTrim6 = this.TUOtherTrim6;
            vproject.TUOtherTrim7 = this.TUOtherTrim7;
            vproject.TUOtherTrim8 = this.TUOtherTrim8;
            vproject.TUOtherTrim9 = this.TUOtherTrim9;
            vproject.TUOtherTrim10 = this.TUOtherTrim10;
            vproject.TUOtherUnder1 = this.TUOtherUnder1;
            vproject.TUOtherUnder2 = this.TUOtherUnder2;
            vproject.TUOtherUnder3 = this.TUOtherUnder3;
            vproject.TUOtherUnder4 = this.TUOtherUnder4;
            vproject.TUOtherUnder5 = this.TUOtherUnder5;
            vproject.DisclaimerProposal = this.DisclaimerProposal;
            vproject.DisclaimerSelector = this.DisclaimerSelector;
            vproject.Transfer = this.Transfer;
            vproject.DisclaimerWindows = this.DisclaimerWindows;
            vproject.Participation = this.Participation;
            vproject.ProductDescrip7 = this.ProductDescrip7;
            vproject.ProductDescrip8 = this.ProductDescrip8;
            vproject.AllColors = this.AllColors;
            vproject.SACGP = this.SACGP;
            vproject.UnusedString = this.UnusedString;
            vproject.SACOEPrtcptn = this.SACOEPrtcptn;
            vproject.SACOEPrtcptnRFMSID = this.SACOEPrtcptnRFMSID;
            vproject.SACOEPrtcptnProduct = this.SACOEPrtcptnProduct;
            vproject.OptPropText1 = this.OptPropText1;
            vproject.OptPropText2 = this.OptPropText2;
            vproject.OptPropText3 = this.OptPropText3;
            vproject.OptPropText4 = this.OptPropText4;
            vproject.OptPropText5 = this.OptPropText5;
            vproject.OptPropText6 = this.OptPropText6;
            vproject.OptPropText7 = this.OptPropText7;
            vproject.OptPropText8 = this.OptPropText8;
            vproject.Completed = this.Completed;
            vproject.Archived = this.Archived;
            vproject.CutToSquare = this.CutToSquare;
            vproject.ReuseWaste = this.ReuseWaste;
            vproject.ReuseWhere = this.ReuseWhere;
            vproject.RoundBldrStds = this.RoundBldrStds;
            vproject.RoundBuyer = this.RoundBuyer;
            vproject.RoundType = this.RoundType;
            vproject.AddtlWinCostPerHouse = this.AddtlWinCostPerHouse;
            // The audit fields are taken from the JSON as well, so a caller that omits them clears
            // the stored values to "" or null.
            vproject.InsertedBy = this.InsertedBy;
            vproject.InsertedDateTime = this.InsertedDateTime;
            vproject.LastChangedBy = this.LastChangedBy;
            vproject.LastChangedDateTime = this.LastChangedDateTime;

            // The record is only populated here; nothing in this method saves it.
            return vproject;
        }

        /// <summary>
        /// Returns the fixed type name and no field values, so logs and debugger views show only
        /// that text.
        /// </summary>
        public override string ToString()
        {
            return "VProjectJsonModel";
        }

        /// <summary>
        /// Only ProjectID is compared. All other fields may differ, and any two unsaved models that
        /// both hold ProjectID 0 count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VProjectJsonModel &&
                ((VProjectJsonModel)obj).ProjectID == this.ProjectID;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, which keeps the two consistent for
        /// hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProjectID.GetHashCode();
        }

        /// <summary>
        /// Wraps each VProject in its own model and keeps the input order, building a new list each
        /// time.
        /// </summary>
        public static List<VProjectJsonModel> ToJsonModel(List<VProject> models)
        {
            List<VProjectJsonModel> jsonModels = new List<VProjectJsonModel>();
            // A null list yields an empty list rather than null, so callers can serialize the
            // result directly.
            if (models != null)
            {
                foreach (VProject model in models)
                {
                    // A null item does not throw; it becomes a default model with ProjectID 0.
                    jsonModels.Add(new VProjectJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
