/*
 * Maps a TBranchDefault entity to and from a flat shape that Newtonsoft.Json serializes one
 * property at a time. The public constructor copies an entity's values into a new instance. The
 * private constructor, which the deserializer uses, only fills defaults, so fields missing from
 * incoming JSON keep those defaults. GenerateModel runs the other way: it looks up a stored entity
 * by LocationID, falls back to a fresh one, and overwrites its properties with this instance's
 * values. ToJsonModel applies the copying constructor across a list, and equality and hashing rest
 * on LocationID alone, so that key ties the whole round trip together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JsonObject with no member-serialization argument leaves Newtonsoft in its opt-out mode,
    /// where public members are serialized by default. The JsonProperty attributes below therefore
    /// mark properties explicitly without narrowing the set, and a new public property would be
    /// written even without the attribute.
    /// </summary>
    [JsonObject]
    public class TBranchDefaultJsonModel
    {
        #region json response model
        /// <summary>
        /// Because of JsonConstructor, Newtonsoft calls this private parameterless constructor when
        /// deserializing and then assigns each property it finds in the JSON. Any property the JSON
        /// leaves out keeps the value set here. The public constructor also chains to this one, so
        /// both paths start from the same defaults.
        /// </summary>
        [JsonConstructor]
        private TBranchDefaultJsonModel()
        {



            // LocationID starting at 0 matters for GenerateModel: JSON with no LocationID leads to
            // a lookup of location 0 there.
            LocationID = 0;

            // Strings start as empty rather than null, so an instance deserialized from JSON that
            // omits BranchName still serializes it back as an empty string. An explicit null in
            // the JSON is still assigned as null, because deserialization overwrites this default.
            BranchName = "";

            DisStdProp = "";

            DisSelector = "";

            StateDef = "";

            // C# already starts bool and numeric auto-properties at false and zero, so those
            // assignments leave the starting value unchanged. Only the string lines set something
            // different from the language default.
            BAProductFilter = false;

            Convert = false;

            SelectorProductSort = false;

            Splash = false;

            Error = false;

            Vendor = false;

            GroupA = false;

            DCModule = false;

            TagDefault = false;

            PrivateRoll = false;

            PrivateItem = false;

            PrivateService = false;

            DisWindows = "";

            CombineLineItems = false;

            OffsiteDCName = "";

            TakeoffType = false;

            Participation = false;

            DCList = false;

            ManualDeductType = false;

            BCOLabel = "";

            IntegrateJobNumber = false;

            IntegrateSalesRep1 = false;

            IntegrateSalesRep2 = false;

            IntegrateJobName = false;

            IntegrateJobAddress1 = false;

            IntegrateJobAddress2 = false;

            IntegrateJobCity = false;

            IntegrateJobState = false;

            IntegrateJobZip = false;

            IntegrateTele1 = false;

            IntegrateTele2 = false;

            ShowAddtlDdcts = false;

            SelectorProduct = false;

            SelectorColor = false;

            SelectorGrout = false;

            DefaultLineStatusInv = false;

            DefaultLineStatusLbr = false;

            OENotesCreate = false;

            OENotesSizes = false;

            OENotesCategory = false;

            OENotesDiag = false;

            IntegrateJobName2 = false;

            IntegrateField1 = false;

            IntegrateField2 = false;

            IntegrateField3 = false;

            IntegrateField4 = false;

            PasswordOnEntry = false;

            SelectorF8Screens = false;

            SelectorCatSpecific = false;

            OENotesVfyQty = false;

            OENotesDetails = false;

            OENotesArea = false;

            OENotesPAreas = false;

            OECombineLabor = false;

            OECombineMaterial = false;

            WONotesCreate = false;

            WONotesSizes = false;

            WONotesCategory = false;

            WONotesDiag = false;

            WONotesVfyQty = false;

            WONotesDetails = false;

            WONotesArea = false;

            WONotesPAreas = false;

            WOCombineLabor = false;

            WOCombineMaterial = false;

            AreaFormat = false;

            CGPONumber = false;

            CGPrefix = "";

            TagDefault2 = false;

            TagDefault3 = false;

            TagDefault4 = false;

            OEGrout = false;

            OENotesGrout = false;

            WONotesGrout = false;

            OptConvertLF = false;

            OptPCandEA = false;

            ItemsDisplay = false;

            OEStandardLine = false;

            MiscSelectorAmount = false;

            SQLConvert = false;

            UnusedString = "";

            OECombineItems = false;

            WOCombineItems = false;

            IntegrateCustFirstName = false;

            IntegrateCustLastName = false;

            IntegrateCustAdd1 = false;

            IntegrateCustAdd2 = false;

            IntegrateCustCity = false;

            IntegrateCustState = false;

            IntegrateCustZip = false;

            CutToSquare = false;

            HBJPGMsg = false;

            HBUpdQty = false;

            HBUpdQtyRound = false;

            SelJPGMsg = false;

            MSRFilesPath = "";

            PCRoundAdjust = "";

            PCStdContract = "";

            OBIOrderQty = false;

            // The six order-quantity values start at 0.0 and stay there when the JSON lacks them,
            // and GenerateModel then writes 0.0 onto the entity.
            OrderQty50 = 0.0;

            OrderQty100 = 0.0;

            OrderQty150 = 0.0;

            OrderQty200 = 0.0;

            OrderQty300 = 0.0;

            OrderQtyOver300 = 0.0;

            SelectorScreenGrout = false;

            OELaborSFSetting = false;

            OEPadUnits = false;

            LogoFile = "";

            OEParticipationLines = false;

            ProjOptRoundQty = false;

            ProjFlrRoundQty = false;

            Override = false;

            ECOERequired = false;

            OptSelHideQty = false;

            InsertedBy = "";


            // The timestamp is nullable and starts null, so JSON without it yields no timestamp
            // rather than DateTime.MinValue.
            InsertedDateTime = null;

            LastChangedBy = "";


            LastChangedDateTime = null;

            EditMeasureID = false;


        }
        /// <summary>
        /// Builds a JSON model from an entity. Chaining to this() runs the defaults first, so a
        /// null argument gives an instance with LocationID 0, empty strings, false flags, zero
        /// quantities and null timestamps instead of throwing.
        /// </summary>
        public TBranchDefaultJsonModel(TBranchDefault tbranchdefault)
            : this()
        {
            #region generate entity fields

            // With a non-null entity, its values replace the defaults one for one, including any
            // null strings. The empty-string defaults therefore do not survive a null field on the
            // entity.
            if (tbranchdefault != null)
            {


                // LocationID is the key the rest of the class depends on: Equals and GetHashCode
                // compare it, and GenerateModel uses it to find the stored entity.
                LocationID = tbranchdefault.LocationID;

                BranchName = tbranchdefault.BranchName;

                DisStdProp = tbranchdefault.DisStdProp;

                DisSelector = tbranchdefault.DisSelector;

                StateDef = tbranchdefault.StateDef;

                BAProductFilter = tbranchdefault.BAProductFilter;

                Convert = tbranchdefault.Convert;

                SelectorProductSort = tbranchdefault.SelectorProductSort;

                Splash = tbranchdefault.Splash;

                Error = tbranchdefault.Error;

                Vendor = tbranchdefault.Vendor;

                GroupA = tbranchdefault.GroupA;

                DCModule = tbranchdefault.DCModule;

                TagDefault = tbranchdefault.TagDefault;

                PrivateRoll = tbranchdefault.PrivateRoll;

                PrivateItem = tbranchdefault.PrivateItem;

                PrivateService = tbranchdefault.PrivateService;

                DisWindows = tbranchdefault.DisWindows;

                CombineLineItems = tbranchdefault.CombineLineItems;

                OffsiteDCName = tbranchdefault.OffsiteDCName;

                TakeoffType = tbranchdefault.TakeoffType;

                Participation = tbranchdefault.Participation;

                DCList = tbranchdefault.DCList;

                ManualDeductType = tbranchdefault.ManualDeductType;

                BCOLabel = tbranchdefault.BCOLabel;

                IntegrateJobNumber = tbranchdefault.IntegrateJobNumber;

                IntegrateSalesRep1 = tbranchdefault.IntegrateSalesRep1;

                IntegrateSalesRep2 = tbranchdefault.IntegrateSalesRep2;

                IntegrateJobName = tbranchdefault.IntegrateJobName;

                IntegrateJobAddress1 = tbranchdefault.IntegrateJobAddress1;

                IntegrateJobAddress2 = tbranchdefault.IntegrateJobAddress2;

                IntegrateJobCity = tbranchdefault.IntegrateJobCity;

                IntegrateJobState = tbranchdefault.IntegrateJobState;

                IntegrateJobZip = tbranchdefault.IntegrateJobZip;

                IntegrateTele1 = tbranchdefault.IntegrateTele1;

                IntegrateTele2 = tbranchdefault.IntegrateTele2;

                ShowAddtlDdcts = tbranchdefault.ShowAddtlDdcts;

                SelectorProduct = tbranchdefault.SelectorProduct;

                SelectorColor = tbranchdefault.SelectorColor;

                SelectorGrout = tbranchdefault.SelectorGrout;

                DefaultLineStatusInv = tbranchdefault.DefaultLineStatusInv;

                DefaultLineStatusLbr = tbranchdefault.DefaultLineStatusLbr;

                OENotesCreate = tbranchdefault.OENotesCreate;

                OENotesSizes = tbranchdefault.OENotesSizes;

                OENotesCategory = tbranchdefault.OENotesCategory;

                OENotesDiag = tbranchdefault.OENotesDiag;

                IntegrateJobName2 = tbranchdefault.IntegrateJobName2;

                IntegrateField1 = tbranchdefault.IntegrateField1;

                IntegrateField2 = tbranchdefault.IntegrateField2;

                IntegrateField3 = tbranchdefault.IntegrateField3;

                IntegrateField4 = tbranchdefault.IntegrateField4;

                PasswordOnEntry = tbranchdefault.PasswordOnEntry;

                SelectorF8Screens = tbranchdefault.SelectorF8Screens;

                SelectorCatSpecific = tbranchdefault.SelectorCatSpecific;

                OENotesVfyQty = tbranchdefault.OENotesVfyQty;

                OENotesDetails = tbranchdefault.OENotesDetails;

                OENotesArea = tbranchdefault.OENotesArea;

                OENotesPAreas = tbranchdefault.OENotesPAreas;

                OECombineLabor = tbranchdefault.OECombineLabor;

                OECombineMaterial = tbranchdefault.OECombineMaterial;

                WONotesCreate = tbranchdefault.WONotesCreate;

                WONotesSizes = tbranchdefault.WONotesSizes;

                WONotesCategory = tbranchdefault.WONotesCategory;

                WONotesDiag = tbranchdefault.WONotesDiag;

                WONotesVfyQty = tbranchdefault.WONotesVfyQty;

                WONotesDetails = tbranchdefault.WONotesDetails;

                WONotesArea = tbranchdefault.WONotesArea;

                WONotesPAreas = tbranchdefault.WONotesPAreas;

                WOCombineLabor = tbranchdefault.WOCombineLabor;

                WOCombineMaterial = tbranchdefault.WOCombineMaterial;

                AreaFormat = tbranchdefault.AreaFormat;

                CGPONumber = tbranchdefault.CGPONumber;

                CGPrefix = tbranchdefault.CGPrefix;

                TagDefault2 = tbranchdefault.TagDefault2;

                TagDefault3 = tbranchdefault.TagDefault3;

                TagDefault4 = tbranchdefault.TagDefault4;

                OEGrout = tbranchdefault.OEGrout;

                OENotesGrout = tbranchdefault.OENotesGrout;

                WONotesGrout = tbranchdefault.WONotesGrout;

                OptConvertLF = tbranchdefault.OptConvertLF;

                OptPCandEA = tbranchdefault.OptPCandEA;

                ItemsDisplay = tbranchdefault.ItemsDisplay;

                OEStandardLine = tbranchdefault.OEStandardLine;

                MiscSelectorAmount = tbranchdefault.MiscSelectorAmount;

                SQLConvert = tbranchdefault.SQLConvert;

                UnusedString = tbranchdefault.UnusedString;

                OECombineItems = tbranchdefault.OECombineItems;

                WOCombineItems = tbranchdefault.WOCombineItems;

                IntegrateCustFirstName = tbranchdefault.IntegrateCustFirstName;

                IntegrateCustLastName = tbranchdefault.IntegrateCustLastName;

                IntegrateCustAdd1 = tbranchdefault.IntegrateCustAdd1;

                IntegrateCustAdd2 = tbranchdefault.IntegrateCustAdd2;

                IntegrateCustCity = tbranchdefault.IntegrateCustCity;

                IntegrateCustState = tbranchdefault.IntegrateCustState;

                IntegrateCustZip = tbranchdefault.IntegrateCustZip;

                CutToSquare = tbranchdefault.CutToSquare;

                HBJPGMsg = tbranchdefault.HBJPGMsg;

                HBUpdQty = tbranchdefault.HBUpdQty;

                HBUpdQtyRound = tbranchdefault.HBUpdQtyRound;

                SelJPGMsg = tbranchdefault.SelJPGMsg;

                MSRFilesPath = tbranchdefault.MSRFilesPath;

                PCRoundAdjust = tbranchdefault.PCRoundAdjust;

                PCStdContract = tbranchdefault.PCStdContract;

                OBIOrderQty = tbranchdefault.OBIOrderQty;

                OrderQty50 = tbranchdefault.OrderQty50;

                OrderQty100 = tbranchdefault.OrderQty100;

                OrderQty150 = tbranchdefault.OrderQty150;

                OrderQty200 = tbranchdefault.OrderQty200;

                OrderQty300 = tbranchdefault.OrderQty300;

                OrderQtyOver300 = tbranchdefault.OrderQtyOver300;

                SelectorScreenGrout = tbranchdefault.SelectorScreenGrout;

                OELaborSFSetting = tbranchdefault.OELaborSFSetting;

                OEPadUnits = tbranchdefault.OEPadUnits;

                LogoFile = tbranchdefault.LogoFile;

                OEParticipationLines = tbranchdefault.OEParticipationLines;

                ProjOptRoundQty = tbranchdefault.ProjOptRoundQty;

                ProjFlrRoundQty = tbranchdefault.ProjFlrRoundQty;

                Override = tbranchdefault.Override;

                ECOERequired = tbranchdefault.ECOERequired;

                OptSelHideQty = tbranchdefault.OptSelHideQty;

                InsertedBy = tbranchdefault.InsertedBy;

                // Timestamps pass through unchanged, null included, so the model reflects exactly
                // what the entity held.
                InsertedDateTime = tbranchdefault.InsertedDateTime;

                LastChangedBy = tbranchdefault.LastChangedBy;

                LastChangedDateTime = tbranchdefault.LastChangedDateTime;

                EditMeasureID = tbranchdefault.EditMeasureID;


            }
            #endregion
        }
        #endregion

        #region serialize json property
        /// <summary>
        /// The identity of the model: two instances with the same LocationID are equal regardless
        /// of their other values, and GenerateModel looks up the entity with this value.
        /// </summary>
        [JsonProperty]

        public int LocationID { get; set; }
        [JsonProperty]

        public string BranchName { get; set; }
        [JsonProperty]

        public string DisStdProp { get; set; }
        [JsonProperty]

        public string DisSelector { get; set; }
        [JsonProperty]

        public string StateDef { get; set; }
        [JsonProperty]

        public bool BAProductFilter { get; set; }
        /// <summary>
        /// Inside this class the simple name Convert binds to this property, so any use of the
        /// framework conversion class here must be written fully qualified as System.Convert.
        /// </summary>
        [JsonProperty]

        public bool Convert { get; set; }
        [JsonProperty]

        public bool SelectorProductSort { get; set; }
        [JsonProperty]

        public bool Splash { get; set; }
        [JsonProperty]

        public bool Error { get; set; }
        [JsonProperty]

        public bool Vendor { get; set; }
        [JsonProperty]

        public bool GroupA { get; set; }
        [JsonProperty]

        public bool DCModule { get; set; }
        [JsonProperty]

        public bool TagDefault { get; set; }
        [JsonProperty]

        public bool PrivateRoll { get; set; }
        [JsonProperty]

        public bool PrivateItem { get; set; }
        [JsonProperty]

        public bool PrivateService { get; set; }
        [JsonProperty]

        public string DisWindows { get; set; }
        [JsonProperty]

        public bool CombineLineItems { get; set; }
        [JsonProperty]

        public string OffsiteDCName { get; set; }
        [JsonProperty]

        public bool TakeoffType { get; set; }
        [JsonProperty]

        public bool Participation { get; set; }
        [JsonProperty]

        public bool DCList { get; set; }
        [JsonProperty]

        public bool ManualDeductType { get; set; }
        [JsonProperty]

        public string BCOLabel { get; set; }
        [JsonProperty]

        public bool IntegrateJobNumber { get; set; }
        [JsonProperty]

        public bool IntegrateSalesRep1 { get; set; }
        [JsonProperty]

        public bool IntegrateSalesRep2 { get; set; }
        [JsonProperty]

        public bool IntegrateJobName { get; set; }
        [JsonProperty]

        public bool IntegrateJobAddress1 { get; set; }
        [JsonProperty]

        public bool IntegrateJobAddress2 { get; set; }
        [JsonProperty]

        public bool IntegrateJobCity { get; set; }
        [JsonProperty]

        public bool IntegrateJobState { get; set; }
        [JsonProperty]

        public bool IntegrateJobZip { get; set; }
        [JsonProperty]

        public bool IntegrateTele1 { get; set; }
        [JsonProperty]

        public bool IntegrateTele2 { get; set; }
        [JsonProperty]

        public bool ShowAddtlDdcts { get; set; }
        [JsonProperty]

        public bool SelectorProduct { get; set; }
        [JsonProperty]

        public bool SelectorColor { get; set; }
        [JsonProperty]

        public bool SelectorGrout { get; set; }
        [JsonProperty]

        public bool DefaultLineStatusInv { get; set; }
        [JsonProperty]

        public bool DefaultLineStatusLbr { get; set; }
        [JsonProperty]

        public bool OENotesCreate { get; set; }
        [JsonProperty]

        public bool OENotesSizes { get; set; }
        [JsonProperty]

        public bool OENotesCategory { get; set; }
        [JsonProperty]

        public bool OENotesDiag { get; set; }
        [JsonProperty]

        public bool IntegrateJobName2 { get; set; }
        [JsonProperty]

        public bool IntegrateField1 { get; set; }
        [JsonProperty]

        public bool IntegrateField2 { get; set; }
        [JsonProperty]

        public bool IntegrateField3 { get; set; }
        [JsonProperty]

        public bool IntegrateField4 { get; set; }
        [JsonProperty]

        public bool PasswordOnEntry { get; set; }
        [JsonProperty]

        public bool SelectorF8Screens { get; set; }
        [JsonProperty]

        public bool SelectorCatSpecific { get; set; }
        [JsonProperty]

        public bool OENotesVfyQty { get; set; }
        [JsonProperty]

        public bool OENotesDetails { get; set; }
        [JsonProperty]

        public bool OENotesArea { get; set; }
        [JsonProperty]

        public bool OENotesPAreas { get; set; }
        [JsonProperty]

        public bool OECombineLabor { get; set; }
        [JsonProperty]

        public bool OECombineMaterial { get; set; }
        [JsonProperty]

        public bool WONotesCreate { get; set; }
        [JsonProperty]

        public bool WONotesSizes { get; set; }
        [JsonProperty]

        public bool WONotesCategory { get; set; }
        [JsonProperty]

        public bool WONotesDiag { get; set; }
        [JsonProperty]

        public bool WONotesVfyQty { get; set; }
        [JsonProperty]

        public bool WONotesDetails { get; set; }
        [JsonProperty]

        public bool WONotesArea { get; set; }
        [JsonProperty]

        public bool WONotesPAreas { get; set; }
        [JsonProperty]

        public bool WOCombineLabor { get; set; }
        [JsonProperty]

        public bool WOCombineMaterial { get; set; }
        [JsonProperty]
        public bool AreaFormat { get; set; }
        [JsonProperty]

        public bool CGPONumber { get; set; }
        [JsonProperty]

        public string CGPrefix { get; set; }
        [JsonProperty]

        public bool TagDefault2 { get; set; }
        [JsonProperty]

        public bool TagDefault3 { get; set; }
        [JsonProperty]
        public bool TagDefault4 { get; set; }
        [JsonProperty]

        public bool OEGrout { get; set; }
        [JsonProperty]

        public bool OENotesGrout { get; set; }
        [JsonProperty]

        public bool WONotesGrout { get; set; }
        [JsonProperty]

        public bool OptConvertLF { get; set; }
        [JsonProperty]

        public bool OptPCandEA { get; set; }
        [JsonProperty]

        public bool ItemsDisplay { get; set; }
        [JsonProperty]

        public bool OEStandardLine { get; set; }
        [JsonProperty]

        public bool MiscSelectorAmount { get; set; }
        [JsonProperty]

        public bool SQLConvert { get; set; }
        [JsonProperty]

        public string UnusedString { get; set; }
        [JsonProperty]

        public bool OECombineItems { get; set; }
        [JsonProperty]

        public bool WOCombineItems { get; set; }
        [JsonProperty]

        public bool IntegrateCustFirstName { get; set; }
        [JsonProperty]

        public bool IntegrateCustLastName { get; set; }
        [JsonProperty]

        public bool IntegrateCustAdd1 { get; set; }
        [JsonProperty]

        public bool IntegrateCustAdd2 { get; set; }
        [JsonProperty]

        public bool IntegrateCustCity { get; set; }
        [JsonProperty]

        public bool IntegrateCustState { get; set; }
        [JsonProperty]

        public bool IntegrateCustZip { get; set; }
        [JsonProperty]

        public bool CutToSquare { get; set; }
        [JsonProperty]

        public bool HBJPGMsg { get; set; }
        [JsonProperty]

        public bool HBUpdQty { get; set; }
        [JsonProperty]

        public bool HBUpdQtyRound { get; set; }
        [JsonProperty]

        public bool SelJPGMsg { get; set; }
        [JsonProperty]

        public string MSRFilesPath { get; set; }
        [JsonProperty]

        public string PCRoundAdjust { get; set; }
        [JsonProperty]

        public string PCStdContract { get; set; }
        [JsonProperty]

        public bool OBIOrderQty { get; set; }
        /// <summary>
        /// These double values are copied in both directions with no rounding or range checks here.
        /// A value of 12.5 in the JSON reaches the entity as 12.5.
        /// </summary>
        [JsonProperty]
        public double OrderQty50{ get; set; }
        [JsonProperty]
        public double OrderQty100 { get; set; }
        [JsonProperty]
        public double OrderQty150 { get; set; }
        [JsonProperty]
        public double OrderQty200 { get; set; }
        [JsonProperty]
        public double OrderQty300 { get; set; }
        [JsonProperty]
        public double OrderQtyOver300 { get; set; }
        [JsonProperty]

        public bool SelectorScreenGrout { get; set; }
        [JsonProperty]

        public bool OELaborSFSetting { get; set; }
        [JsonProperty]

        public bool OEPadUnits { get; set; }
        [JsonProperty]

        public string LogoFile { get; set; }
        [JsonProperty]

        public bool OEParticipationLines { get; set; }
        [JsonProperty]

        public bool ProjOptRoundQty { get; set; }
        [JsonProperty]

        public bool ProjFlrRoundQty { get; set; }
        [JsonProperty]

        public bool Override { get; set; }
        [JsonProperty]

        public bool ECOERequired { get; set; }
        [JsonProperty]

        public bool OptSelHideQty { get; set; }
        [JsonProperty]

        public string InsertedBy { get; set; }
        /// <summary>
        /// Newtonsoft writes a null DateTime? as a JSON null and reads a JSON null back as null.
        /// Non-null values use its default ISO 8601 date format.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]

        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]

        public bool EditMeasureID { get; set; }

        #endregion

        #region properties conversion

        #region generate model function
        /// <summary>
        /// GenerateModel
        /// </summary>  
        public TBranchDefault GenerateModel()
        {
            // GenerateModel starts from the object Get returns when one exists, so that object is
            // updated rather than a separate copy. When Get returns null, for example for
            // LocationID 7 with no record, a new TBranchDefault is built and receives LocationID 7
            // below.
            TBranchDefault tbranchdefault = TBranchDefault.Get(LocationID);
            if (tbranchdefault == null)
            {
                tbranchdefault = new TBranchDefault();
            }

            // On a found entity this writes back the same key. On a new entity it is the only
            // place the key gets set, so without it the new entity would not carry the requested
            // LocationID.
            tbranchdefault.LocationID = LocationID;
            // Every value is assigned unconditionally. A property the JSON left out reaches the
            // entity as the constructor default ("", false, 0 or null) and replaces whatever the
            // stored entity held, so partial JSON clears fields instead of leaving them untouched.
            tbranchdefault.BranchName = BranchName;
            tbranchdefault.DisStdProp = DisStdProp;
            tbranchdefault.DisSelector = DisSelector;
            tbranchdefault.StateDef = StateDef;
            tbranchdefault.BAProductFilter = BAProductFilter;
            tbranchdefault.Convert = Convert;
            tbranchdefault.SelectorProductSort = SelectorProductSort;
            tbranchdefault.Splash = Splash;
            tbranchdefault.Error = Error;
            tbranchdefault.Vendor = Vendor;
            tbranchdefault.GroupA = GroupA;
            tbranchdefault.DCModule = DCModule;
            tbranchdefault.TagDefault = TagDefault;
            tbranchdefault.PrivateRoll = PrivateRoll;
            tbranchdefault.PrivateItem = PrivateItem;
            tbranchdefault.PrivateService = PrivateService;
            tbranchdefault.DisWindows = DisWindows;
            tbranchdefault.CombineLineItems = CombineLineItems;
            tbranchdefault.OffsiteDCName = OffsiteDCName;
            tbranchdefault.TakeoffType = TakeoffType;
            tbranchdefault.Participation = Participation;
            tbranchdefault.DCList = DCList;
            tbranchdefault.ManualDeductType = ManualDeductType;
            tbranchdefault.BCOLabel = BCOLabel;
            tbranchdefault.IntegrateJobNumber = IntegrateJobNumber;
            tbranchdefault.IntegrateSalesRep1 = IntegrateSalesRep1;
            tbranchdefault.IntegrateSalesRep2 = IntegrateSalesRep2;
            tbranchdefault.IntegrateJobName = IntegrateJobName;
            tbranchdefault.IntegrateJobAddress1 = IntegrateJobAddress1;
            tbranchdefault.IntegrateJobAddress2 = IntegrateJobAddress2;
            tbranchdefault.IntegrateJobCity = IntegrateJobCity;
            tbranchdefault.IntegrateJobState = IntegrateJobState;
            tbranchdefault.IntegrateJobZip = IntegrateJobZip;
            tbranchdefault.IntegrateTele1 = IntegrateTele1;
            tbranchdefault.IntegrateTele2 = IntegrateTele2;
            tbranchdefault.ShowAddtlDdcts = ShowAddtlDdcts;
            tbranchdefault.SelectorProduct = SelectorProduct;
            tbranchdefault.SelectorColor = SelectorColor;
            tbranchdefault.SelectorGrout = SelectorGrout;
            tbranchdefault.DefaultLineStatusInv = DefaultLineStatusInv;
            tbranchdefault.DefaultLineStatusLbr = DefaultLineStatusLbr;
            tbranchdefault.OENotesCreate = OENotesCreate;
            tbranchdefault.OENotesSizes = OENotesSizes;
            tbranchdefault.OENotesCategory = OENotesCategory;
            tbranchdefault.OENotesDiag = OENotesDiag;
            tbranchdefault.IntegrateJobName2 = IntegrateJobName2;
            tbranchdefault.IntegrateField1 = IntegrateField1;
            tbranchdefault.IntegrateField2 = IntegrateField2;
            tbranchdefault.IntegrateField3 = IntegrateField3;
            tbranchdefault.IntegrateField4 = IntegrateField4;
            tbranchdefault.PasswordOnEntry = PasswordOnEntry;
            tbranchdefault.SelectorF8Screens = SelectorF8Screens;
            tbranchdefault.SelectorCatSpecific = SelectorCatSpecific;
            tbranchdefault.OENotesVfyQty = OENotesVfyQty;
            tbranchdefault.OENotesDetails = OENotesDetails;
            tbranchdefault.OENotesArea = OENotesArea;
            tbranchdefault.OENotesPAreas = OENotesPAreas;
            tbranchdefault.OECombineLabor = OECombineLabor;
            tbranchdefault.OECombineMaterial = OECombineMaterial;
            tbranchdefault.WONotesCreate = WONotesCreate;
            tbranchdefault.WONotesSizes = WONotesSizes;
            tbranchdefault.WONotesCategory = WONotesCategory;
            tbranchdefault.WONotesDiag = WONotesDiag;
            tbranchdefault.WONotesVfyQty = WONotesVfyQty;
            tbranchdefault.WONotesDetails = WONotesDetails;
            tbranchdefault.WONotesArea = WONotesArea;
            tbranchdefault.WONotesPAreas = WONotesPAreas;
            tbranchdefault.WOCombineLabor = WOCombineLabor;
            tbranchdefault.WOCombineMaterial = WOCombineMaterial;
            tbranchdefault.AreaFormat = AreaFormat;
            tbranchdefault.CGPONumber = CGPONumber;
            tbranchdefault.CGPrefix = CGPrefix;
            tbranchdefault.TagDefault2 = TagDefault2;
            tbranchdefault.TagDefault3 = TagDefault3;
            tbranchdefault.TagDefault4 = TagDefault4;
            tbranchdefault.OEGrout = OEGrout;
            tbranchdefault.OENotesGrout = OENotesGrout;
            tbranchdefault.WONotesGrout = WONotesGrout;
            tbranchdefault.OptConvertLF = OptConvertLF;
            tbranchdefault.OptPCandEA = OptPCandEA;
            tbranchdefault.ItemsDisplay = ItemsDisplay;
            tbranchdefault.OEStandardLine = OEStandardLine;
            tbranchdefault.MiscSelectorAmount = MiscSelectorAmount;
            tbranchdefault.SQLConvert = SQLConvert;
            tbranchdefault.UnusedString = UnusedString;
            tbranchdefault.OECombineItems = OECombineItems;
            tbranchdefault.WOCombineItems = WOCombineItems;
            tbranchdefault.IntegrateCustFirstName = IntegrateCustFirstName;
            tbranchdefault.IntegrateCustLastName = IntegrateCustLastName;
            tbranchdefault.IntegrateCustAdd1 = IntegrateCustAdd1;
            tbranchdefault.IntegrateCustAdd2 = IntegrateCustAdd2;
            tbranchdefault.IntegrateCustCity = IntegrateCustCity;
            tbranchdefault.IntegrateCustState = IntegrateCustState;
            tbranchdefault.IntegrateCustZip = IntegrateCustZip;
            tbranchdefault.CutToSquare = CutToSquare;
            tbranchdefault.HBJPGMsg = HBJPGMsg;
            tbranchdefault.HBUpdQty = HBUpdQty;
            tbranchdefault.HBUpdQtyRound = HBUpdQtyRound;
            tbranchdefault.SelJPGMsg = SelJPGMsg;
            tbranchdefault.MSRFilesPath = MSRFilesPath;
            tbranchdefault.PCRoundAdjust = PCRoundAdjust;
            tbranchdefault.PCStdContract = PCStdContract;
            tbranchdefault.OBIOrderQty = OBIOrderQty;
            tbranchdefault.OrderQty50 = OrderQty50;
            tbranchdefault.OrderQty100 = OrderQty100;
            tbranchdefault.OrderQty150 = OrderQty150;
            tbranchdefault.OrderQty200 = OrderQty200;
            tbranchdefault.OrderQty300 = OrderQty300;
            tbranchdefault.OrderQtyOver300 = OrderQtyOver300;
            tbranchdefault.SelectorScreenGrout = SelectorScreenGrout;
            tbranchdefault.OELaborSFSetting = OELaborSFSetting;
            tbranchdefault.OEPadUnits = OEPadUnits;
            tbranchdefault.LogoFile = LogoFile;
            tbranchdefault.OEParticipationLines = OEParticipationLines;
            tbranchdefault.ProjOptRoundQty = ProjOptRoundQty;
            tbranchdefault.ProjFlrRoundQty = ProjFlrRoundQty;
            tbranchdefault.Override = Override;
            tbranchdefault.ECOERequired = ECOERequired;
            tbranchdefault.OptSelHideQty = OptSelHideQty;
            // The audit fields follow the same rule. InsertedBy, InsertedDateTime, LastChangedBy
            // and LastChangedDateTime on the returned entity are whatever this instance carries,
            // so JSON without them leaves "" and null on the entity.
            tbranchdefault.InsertedBy = InsertedBy;
            tbranchdefault.InsertedDateTime = InsertedDateTime;
            tbranchdefault.LastChangedBy = LastChangedBy;
            tbranchdefault.LastChangedDateTime = LastChangedDateTime;
            tbranchdefault.EditMeasureID = EditMeasureID;

            // Nothing in this method stores the result; the caller receives the entity and decides
            // what to do with it.
            return tbranchdefault;
        }
        #endregion

        #region override
        /// <summary>
        /// Returns the same fixed text for every instance, so logs or debugger views show no field
        /// values, not even LocationID.
        /// </summary>
        public override string ToString()
        {
            return "TBranchDefaultJsonModel";
        }
        /// <summary>
        /// Equality checks only the type and LocationID. A null or non-model argument gives false,
        /// and two models that both have LocationID 5 are equal even if their BranchName values
        /// differ. Because the is test accepts derived types, a subclass instance with the same
        /// LocationID also counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is TBranchDefaultJsonModel && ((TBranchDefaultJsonModel)obj).LocationID == LocationID);
        }
        /// <summary>
        /// The hash comes from LocationID alone, matching Equals; for an int this is the value
        /// itself, so LocationID 5 hashes to 5. Changing LocationID while the instance is held in a
        /// HashSet or as a Dictionary key leaves it filed under the old hash, where lookups no
        /// longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return LocationID.GetHashCode();
        }
        #endregion
        #endregion

        #region list to json mode
        /// <summary>
        /// Converts a list of entities into JSON models. A null list gives an empty list, never
        /// null.
        /// </summary>
        public static List<TBranchDefaultJsonModel> ToJsonModel(List<TBranchDefault> models)
        {
            List<TBranchDefaultJsonModel> jsonmodels = new List<TBranchDefaultJsonModel>();
            if (models != null)
            {
                // Output order follows the input list, since items are appended in the order
                // foreach enumerates them.
                foreach (TBranchDefault tbranchdefault in models)
                {
                    // Null entries are not skipped: the constructor turns each one into a default
                    // instance, so the output has the same count as the input. For example, [a,
                    // null, b] yields three models, the middle one with LocationID 0 and empty
                    // strings.
                    jsonmodels.Add(new TBranchDefaultJsonModel(tbranchdefault));
                }
            }
            return jsonmodels;
        }
        #endregion

    }


}
