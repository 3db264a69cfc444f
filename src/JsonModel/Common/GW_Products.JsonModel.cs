/*
 * Converts product records between the domain type Zenlavo.Model.Common.GW_Products and a
 * Newtonsoft.Json shape with the same properties, in both directions. Newtonsoft builds an
 * instance through the private constructor, which fills in defaults, and then sets whichever
 * properties the payload carries. Code holding a domain record uses the public constructor, or
 * ToJsonModel for a list, which copies each property across. GenerateModel goes the other way: it
 * looks up a stored record by SeqNum, or starts a new one, and overwrites every property from this
 * object. SeqNum is the only identity the class uses, in that lookup and in Equals and
 * GetHashCode.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every public property below carries its own JsonProperty with no name argument, so each JSON
    /// key is exactly the C# property name. Renaming a property, including the odd ones such as
    /// fcB2BRollMin or Unused1, changes the wire format for any client that reads or sends these
    /// objects.
    /// </summary>
    [JsonObject()]
    public class GW_ProductsJsonModel
    {
        /// <summary>
        /// Newtonsoft is told to call this private parameterless constructor before it assigns the
        /// values found in the payload. A property absent from the JSON therefore keeps the default
        /// set here: empty string for text, null for the date and DateTime? fields, zero for
        /// SeqNum. A property sent as an explicit JSON null still overwrites the default with null,
        /// because nothing here changes null handling. Because the constructor is private, outside
        /// code cannot create an empty instance directly; it has to go through the public
        /// constructor or deserialization.
        /// </summary>
        [JsonConstructor()]
        private GW_ProductsJsonModel()
        {
            // Zero is the SeqNum a payload gets when it omits the key. GenerateModel passes that
            // zero to GW_Products.Get unchanged, so what happens then depends on how Get treats
            // zero.
            this.SeqNum = 0;
            // The date-like fields start as null rather than some placeholder date, so an omitted
            // date stays distinguishable from a real one all the way into GenerateModel.
            this.InsertDate = null;
            this.ProductCode = "";
            this.DivisionName = "";
            this.DivisionCode = "";
            this.RevelationStyleNumber = "";
            this.ProductCategory = "";
            this.ProductGroup = "";
            this.ProductSurface = "";
            this.CCADivStyleName = "";
            this.CCADivStyleNumber = "";
            this.CCADivCollectionName = "";
            this.Manufacturer = "";
            this.ManufacturerStyleName = "";
            this.ManufacturerStyleNumber = "";
            this.ManufacturerCollectionName = "";
            this.QualityRating = "";
            // Unused and Unused1 are defaulted, copied and serialized exactly like every other
            // text field, so they remain part of the JSON shape and of the domain copy.
            this.Unused = "";
            this.Unused1 = "";
            this.BackingType = "";
            this.FiberBrand = "";
            this.FiberCompany = "";
            this.FiberComposition = "";
            this.ManufacturingMethod = "";
            this.StainTreatment = "";
            this.Yarn = "";
            this.PileHeight = "";
            this.Stitches = "";
            this.FaceWeight = "";
            this.YarnTwist = "";
            this.StandardRollLength = "";
            this.PatternDropCode = "";
            this.MatchLength = "";
            this.MatchWidth = "";
            this.SoftFiber = "";
            this.FHACertified = "";
            this.Species = "";
            this.GaugedUngauged = "";
            // Both stop dates use the project's Date type and start null here, unlike the text
            // fields beside them, which start empty.
            this.MfgDateStopped = null;
            this.MfgStoppedReason = "";
            this.CCADivDateStopped = null;
            this.CCADivStoppedReason = "";
            this.Click = "";
            this.Floating = "";
            this.GlueDown = "";
            this.NailDown = "";
            this.Staple = "";
            this.LockingType = "";
            this.RecommendedForCounterTops = "";
            this.RecommendedOutdoors = "";
            this.AbsorptionScale = "";
            this.CommerciallyApproved = "";
            this.Commercial = "";
            this.CountryOfOrigin = "";
            this.DPLHPL = "";
            this.EdgeProfile = "";
            this.EndProfile = "";
            this.FloorTile = "";
            this.PEIRating = "";
            this.Rectified = "";
            this.ShadeVariation = "";
            this.SlipResistance = "";
            this.WallTile = "";
            this.GlossLevel = "";
            this.Density = "";
            this.GreenSelect = "";
            this.GradeLevel = "";
            this.Finish = "";
            this.HardnessRating = "";
            this.Cut = "";
            this.WearLayerThickness = "";
            this.WearLayerType = "";
            this.AbrasiveWearWarranty = "";
            this.FadeWarranty = "";
            this.FinishWarranty = "";
            this.GougeWarranty = "";
            this.ManufacturingCommercial = "";
            this.ManufacturingDefects = "";
            this.MildewWarranty = "";
            this.MoistureWarranty = "";
            this.OutdoorWarranty = "";
            this.RefinishingWarranty = "";
            this.SatisfactionWarranty = "";
            this.ScuffingWarranty = "";
            this.SoilWarranty = "";
            this.StainWarranty = "";
            this.StaticWarranty = "";
            this.StructureWarranty = "";
            this.TextureCrushWarranty = "";
            this.WearWarranty = "";
            this.FootageProgram = "";
            this.BaseUnit = "";
            this.PriceGroup = "";
            this.BaseStyleName = "";
            this.QualityRatingRank = "";
            this.ManufacturerID = "";
            this.fcB2BRollMin = "";
            this.fcB2BSenderId = "";
            this.fcB2BAccountNumber = "";
            this.Supplier = "";
            this.SupplierID = "";
            this.InsertedBy = "";
            // InsertedDateTime and LastChangedDateTime are plain DateTime? values, so null here
            // means no timestamp was supplied.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() applies all the defaults first, then overwrites them from the domain
        /// record. Given null, the result is simply the default object with SeqNum 0 and empty
        /// strings. Given a record whose ProductCode is null, the copy assigns that null over the
        /// empty-string default, so the defaults only protect against a missing record, not against
        /// null properties inside one.
        /// </summary>
        public GW_ProductsJsonModel(Zenlavo.Model.Common.GW_Products gw_products) : this()
        {
            // This null test is what lets ToJsonModel accept lists containing null entries without
            // throwing; each null entry becomes a default instance.
            if (gw_products != null)
            {
                // SeqNum is copied first only by position; the order of these assignments does not
                // matter because each reads one source property and writes one target property.
                this.SeqNum = gw_products.SeqNum;
                this.InsertDate = gw_products.InsertDate;
                this.ProductCode = gw_products.ProductCode;
                this.DivisionName = gw_products.DivisionName;
                this.DivisionCode = gw_products.DivisionCode;
                this.RevelationStyleNumber = gw_products.RevelationStyleNumber;
                this.ProductCategory = gw_products.ProductCategory;
                this.ProductGroup = gw_products.ProductGroup;
                this.ProductSurface = gw_products.ProductSurface;
                this.CCADivStyleName = gw_products.CCADivStyleName;
                this.CCADivStyleNumber = gw_products.CCADivStyleNumber;
                this.CCADivCollectionName = gw_products.CCADivCollectionName;
                this.Manufacturer = gw_products.Manufacturer;
                this.ManufacturerStyleName = gw_products.ManufacturerStyleName;
                this.ManufacturerStyleNumber = gw_products.ManufacturerStyleNumber;
                this.ManufacturerCollectionName = gw_products.ManufacturerCollectionName;
                this.QualityRating = gw_products.QualityRating;
                this.Unused = gw_products.Unused;
                this.Unused1 = gw_products.Unused1;
                this.BackingType = gw_products.BackingType;
                this.FiberBrand = gw_products.FiberBrand;
                this.FiberCompany = gw_products.FiberCompany;
                this.FiberComposition = gw_products.FiberComposition;
                this.ManufacturingMethod = gw_products.ManufacturingMethod;
                this.StainTreatment = gw_products.StainTreatment;
                this.Yarn = gw_products.Yarn;
                this.PileHeight = gw_products.PileHeight;
                this.Stitches = gw_products.Stitches;
                this.FaceWeight = gw_products.FaceWeight;
                this.YarnTwist = gw_products.YarnTwist;
                this.StandardRollLength = gw_products.StandardRollLength;
                this.PatternDropCode = gw_products.PatternDropCode;
                this.MatchLength = gw_products.MatchLength;
                this.MatchWidth = gw_products.MatchWidth;
                this.SoftFiber = gw_products.SoftFiber;
                this.FHACertified = gw_products.FHACertified;
                this.Species = gw_products.Species;
                this.GaugedUngauged = gw_products.GaugedUngauged;
                // The stop dates are assigned as they are, with no conversion, since the domain
                // record holds them as the same Date type.
                this.MfgDateStopped = gw_products.MfgDateStopped;
                this.MfgStoppedReason = gw_products.MfgStoppedReason;
                this.CCADivDateStopped = gw_products.CCADivDateStopped;
                this.CCADivStoppedReason = gw_products.CCADivStoppedReason;
                this.Click = gw_products.Click;
                this.Floating = gw_products.Floating;
                this.GlueDown = gw_products.GlueDown;
                this.NailDown = gw_products.NailDown;
                this.Staple = gw_products.Staple;
                this.LockingType = gw_products.LockingType;
                this.RecommendedForCounterTops = gw_products.RecommendedForCounterTops;
                this.RecommendedOutdoors = gw_products.RecommendedOutdoors;
                this.AbsorptionScale = gw_products.AbsorptionScale;
                this.CommerciallyApproved = gw_products.CommerciallyApproved;
                this.Commercial = gw_products.Commercial;
                this.CountryOfOrigin = gw_products.CountryOfOrigin;
                this.DPLHPL = gw_products.DPLHPL;
                this.EdgeProfile = gw_products.EdgeProfile;
                this.EndProfile = gw_products.EndProfile;
                this.FloorTile = gw_products.FloorTile;
                this.PEIRating = gw_products.PEIRating;
                this.Rectified = gw_products.Rectified;
                this.ShadeVariation = gw_products.ShadeVariation;
                this.SlipResistance = gw_products.SlipResistance;
                this.WallTile = gw_products.WallTile;
                this.GlossLevel = gw_products.GlossLevel;
                this.Density = gw_products.Density;
                this.GreenSelect = gw_products.GreenSelect;
                this.GradeLevel = gw_products.GradeLevel;
                this.Finish = gw_products.Finish;
                this.HardnessRating = gw_products.HardnessRating;
                this.Cut = gw_products.Cut;
                this.WearLayerThickness = gw_products.WearLayerThickness;
                this.WearLayerType = gw_products.WearLayerType;
                this.AbrasiveWearWarranty = gw_products.AbrasiveWearWarranty;
                this.FadeWarranty = gw_products.FadeWarranty;
                this.FinishWarranty = gw_products.FinishWarranty;
                this.GougeWarranty = gw_products.GougeWarranty;
                this.ManufacturingCommercial = gw_products.ManufacturingCommercial;
                this.ManufacturingDefects = gw_products.ManufacturingDefects;
                this.MildewWarranty = gw_products.MildewWarranty;
                this.MoistureWarranty = gw_products.MoistureWarranty;
                this.OutdoorWarranty = gw_products.OutdoorWarranty;
                this.RefinishingWarranty = gw_products.RefinishingWarranty;
                this.SatisfactionWarranty = gw_products.SatisfactionWarranty;
                this.ScuffingWarranty = gw_products.ScuffingWarranty;
                this.SoilWarranty = gw_products.SoilWarranty;
                this.StainWarranty = gw_products.StainWarranty;
                this.StaticWarranty = gw_products.StaticWarranty;
                this.StructureWarranty = gw_products.StructureWarranty;
                this.TextureCrushWarranty = gw_products.TextureCrushWarranty;
                this.WearWarranty = gw_products.WearWarranty;
                this.FootageProgram = gw_products.FootageProgram;
                this.BaseUnit = gw_products.BaseUnit;
                this.PriceGroup = gw_products.PriceGroup;
                this.BaseStyleName = gw_products.BaseStyleName;
                this.QualityRatingRank = gw_products.QualityRatingRank;
                this.ManufacturerID = gw_products.ManufacturerID;
                this.fcB2BRollMin = gw_products.fcB2BRollMin;
                this.fcB2BSenderId = gw_products.fcB2BSenderId;
                this.fcB2BAccountNumber = gw_products.fcB2BAccountNumber;
                this.Supplier = gw_products.Supplier;
                this.SupplierID = gw_products.SupplierID;
                this.InsertedBy = gw_products.InsertedBy;
                // Audit fields travel to the JSON side too, so a client receives who inserted and
                // last changed the record and when.
                this.InsertedDateTime = gw_products.InsertedDateTime;
                this.LastChangedBy = gw_products.LastChangedBy;
                this.LastChangedDateTime = gw_products.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the key for everything identity-related in this class: GenerateModel looks the
        /// stored record up by it, and Equals and GetHashCode compare only it.
        /// </summary>
        [JsonProperty()]
        public int SeqNum { get; set; }

        /// <summary>
        /// InsertDate is a DateTime? with no converter attribute, so it goes through Newtonsoft's
        /// default date formatting, unlike MfgDateStopped and CCADivDateStopped, which use
        /// ZenlavoDateConverter.
        /// </summary>
        [JsonProperty()]
        public DateTime? InsertDate { get; set; }

        [JsonProperty()]
        public string ProductCode { get; set; }

        [JsonProperty()]
        public string DivisionName { get; set; }

        [JsonProperty()]
        public string DivisionCode { get; set; }

        [JsonProperty()]
        public string RevelationStyleNumber { get; set; }

        [JsonProperty()]
        public string ProductCategory { get; set; }

        [JsonProperty()]
        public string ProductGroup { get; set; }

        [JsonProperty()]
        public string ProductSurface { get; set; }

        [JsonProperty()]
        public string CCADivStyleName { get; set; }

        [JsonProperty()]
        public string CCADivStyleNumber { get; set; }

        [JsonProperty()]
        public string CCADivCollectionName { get; set; }

        [JsonProperty()]
        public string Manufacturer { get; set; }

        [JsonProperty()]
        public string ManufacturerStyleName { get; set; }

        [JsonProperty()]
        public string ManufacturerStyleNumber { get; set; }

        [JsonProperty()]
        public string ManufacturerCollectionName { get; set; }

        [JsonProperty()]
        public string QualityRating { get; set; }

        /// <summary>
        /// Kept on the wire and copied in both directions just like named fields; dropping the
        /// property would change the JSON contract and stop GenerateModel from writing the matching
        /// domain property.
        /// </summary>
        [JsonProperty()]
        public string Unused { get; set; }

        [JsonProperty()]
        public string Unused1 { get; set; }

        [JsonProperty()]
        public string BackingType { get; set; }

        [JsonProperty()]
        public string FiberBrand { get; set; }

        [JsonProperty()]
        public string FiberCompany { get; set; }

        [JsonProperty()]
        public string FiberComposition { get; set; }

        [JsonProperty()]
        public string ManufacturingMethod { get; set; }

        [JsonProperty()]
        public string StainTreatment { get; set; }

        [JsonProperty()]
        public string Yarn { get; set; }

        [JsonProperty()]
        public string PileHeight { get; set; }

        [JsonProperty()]
        public string Stitches { get; set; }

        [JsonProperty()]
        public string FaceWeight { get; set; }

        [JsonProperty()]
        public string YarnTwist { get; set; }

        [JsonProperty()]
        public string StandardRollLength { get; set; }

        [JsonProperty()]
        public string PatternDropCode { get; set; }

        [JsonProperty()]
        public string MatchLength { get; set; }

        [JsonProperty()]
        public string MatchWidth { get; set; }

        [JsonProperty()]
        public string SoftFiber { get; set; }

        [JsonProperty()]
        public string FHACertified { get; set; }

        [JsonProperty()]
        public string Species { get; set; }

        [JsonProperty()]
        public string GaugedUngauged { get; set; }

        /// <summary>
        /// This date uses the project's own Date type and a custom converter, unlike the DateTime?
        /// audit fields. Its wire format is whatever ZenlavoDateConverter writes and reads, not
        /// the default Newtonsoft date handling. Changing the property type requires changing the
        /// converter attribute with it.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date MfgDateStopped { get; set; }

        [JsonProperty()]
        public string MfgStoppedReason { get; set; }

        /// <summary>
        /// Same arrangement as MfgDateStopped: the Date type and ZenlavoDateConverter go together,
        /// and changing one means changing the other.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CCADivDateStopped { get; set; }

        [JsonProperty()]
        public string CCADivStoppedReason { get; set; }

        [JsonProperty()]
        public string Click { get; set; }

        [JsonProperty()]
        public string Floating { get; set; }

        [JsonProperty()]
        public string GlueDown { get; set; }

        [JsonProperty()]
        public string NailDown { get; set; }

        [JsonProperty()]
        public string Staple { get; set; }

        [JsonProperty()]
        public string LockingType { get; set; }

        [JsonProperty()]
        public string RecommendedForCounterTops { get; set; }

        [JsonProperty()]
        public string RecommendedOutdoors { get; set; }

        [JsonProperty()]
        public string AbsorptionScale { get; set; }

        [JsonProperty()]
        public string CommerciallyApproved { get; set; }

        [JsonProperty()]
        public string Commercial { get; set; }

        [JsonProperty()]
        public string CountryOfOrigin { get; set; }

        [JsonProperty()]
        public string DPLHPL { get; set; }

        [JsonProperty()]
        public string EdgeProfile { get; set; }

        [JsonProperty()]
        public string EndProfile { get; set; }

        [JsonProperty()]
        public string FloorTile { get; set; }

        [JsonProperty()]
        public string PEIRating { get; set; }

        [JsonProperty()]
        public string Rectified { get; set; }

        [JsonProperty()]
        public string ShadeVariation { get; set; }

        [JsonProperty()]
        public string SlipResistance { get; set; }

        [JsonProperty()]
        public string WallTile { get; set; }

        [JsonProperty()]
        public string GlossLevel { get; set; }

        [JsonProperty()]
        public string Density { get; set; }

        [JsonProperty()]
        public string GreenSelect { get; set; }

        [JsonProperty()]
        public string GradeLevel { get; set; }

        [JsonProperty()]
        public string Finish { get; set; }

        [JsonProperty()]
        public string HardnessRating { get; set; }

        [JsonProperty()]
        public string Cut { get; set; }

        [JsonProperty()]
        public string WearLayerThickness { get; set; }

        [JsonProperty()]
        public string WearLayerType { get; set; }

        [JsonProperty()]
        public string AbrasiveWearWarranty { get; set; }

        [JsonProperty()]
        public string FadeWarranty { get; set; }

        [JsonProperty()]
        public string FinishWarranty { get; set; }

        [JsonProperty()]
        public string GougeWarranty { get; set; }

        [JsonProperty()]
        public string ManufacturingCommercial { get; set; }

        [JsonProperty()]
        public string ManufacturingDefects { get; set; }

        [JsonProperty()]
        public string MildewWarranty { get; set; }

        [JsonProperty()]
        public string MoistureWarranty { get; set; }

        [JsonProperty()]
        public string OutdoorWarranty { get; set; }

        [JsonProperty()]
        public string RefinishingWarranty { get; set; }

        [JsonProperty()]
        public string SatisfactionWarranty { get; set; }

        [JsonProperty()]
        public string ScuffingWarranty { get; set; }

        [JsonProperty()]
        public string SoilWarranty { get; set; }

        [JsonProperty()]
        public string StainWarranty { get; set; }

        [JsonProperty()]
        public string StaticWarranty { get; set; }

        [JsonProperty()]
        public string StructureWarranty { get; set; }

        [JsonProperty()]
        public string TextureCrushWarranty { get; set; }

        [JsonProperty()]
        public string WearWarranty { get; set; }

        [JsonProperty()]
        public string FootageProgram { get; set; }

        [JsonProperty()]
        public string BaseUnit { get; set; }

        [JsonProperty()]
        public string PriceGroup { get; set; }

        [JsonProperty()]
        public string BaseStyleName { get; set; }

        [JsonProperty()]
        public string QualityRatingRank { get; set; }

        [JsonProperty()]
        public string ManufacturerID { get; set; }

        /// <summary>
        /// The three fcB2B properties keep their lowercase prefix as JSON keys, since the attribute
        /// passes no explicit name.
        /// </summary>
        [JsonProperty()]
        public string fcB2BRollMin { get; set; }

        [JsonProperty()]
        public string fcB2BSenderId { get; set; }

        [JsonProperty()]
        public string fcB2BAccountNumber { get; set; }

        [JsonProperty()]
        public string Supplier { get; set; }

        [JsonProperty()]
        public string SupplierID { get; set; }

        [JsonProperty()]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Like InsertDate, these audit timestamps use default Newtonsoft DateTime handling rather
        /// than the custom converter.
        /// </summary>
        [JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty()]
        public string LastChangedBy { get; set; }

        [JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Builds a domain record from this JSON object. The method first tries to load the stored
        /// record with the same SeqNum and edit that, so an existing row is updated rather than
        /// duplicated. Every property is then overwritten unconditionally, so a field the client
        /// left out of the payload arrives here as its constructor default and replaces the stored
        /// value. For example, a payload carrying only SeqNum and ProductCode blanks DivisionName
        /// to an empty string and sets MfgDateStopped to null. Nothing in this method saves the
        /// result; the caller decides what to do with it.
        /// </summary>
        public Zenlavo.Model.Common.GW_Products GenerateModel()
        {
            // The lookup runs once per call, and the instance it returns is the one modified
            // below, so the caller gets back whatever object Get handed out, now carrying the
            // incoming values.
            Zenlavo.Model.Common.GW_Products ProposedGW_Products = Zenlavo.Model.Common.GW_Products.Get(this.SeqNum);
            // No stored record for this SeqNum, so a fresh domain object is used and filled from
            // scratch.
            if (ProposedGW_Products == null)
            {
                ProposedGW_Products = new Zenlavo.Model.Common.GW_Products();
            }
            // Assigned even when the record came from Get, where it already matches; for a new
            // record this is what gives it the requested key.
            ProposedGW_Products.SeqNum = this.SeqNum;
            ProposedGW_Products.InsertDate = this.InsertDate;
            ProposedGW_Products.ProductCode = this.ProductCode;
            ProposedGW_Products.DivisionName = this.DivisionName;
            ProposedGW_Products.DivisionCode = this.DivisionCode;
            ProposedGW_Products.RevelationStyleNumber = this.RevelationStyleNumber;
            ProposedGW_Products.ProductCategory = this.ProductCategory;
            ProposedGW_Products.ProductGroup = this.ProductGroup;
            ProposedGW_Products.ProductSurface = this.ProductSurface;
            ProposedGW_Products.CCADivStyleName = this.CCADivStyleName;
            ProposedGW_Products.CCADivStyleNumber = this.CCADivStyleNumber;
            ProposedGW_Products.CCADivCollectionName = this.CCADivCollectionName;
            ProposedGW_Products.Manufacturer = this.Manufacturer;
            ProposedGW_Products.ManufacturerStyleName = this.ManufacturerStyleName;
            ProposedGW_Products.ManufacturerStyleNumber = this.ManufacturerStyleNumber;
            ProposedGW_Products.ManufacturerCollectionName = this.ManufacturerCollectionName;
            ProposedGW_Products.QualityRating = this.QualityRating;
            ProposedGW_Products.Unused = this.Unused;
            ProposedGW_Products.Unused1 = this.Unused1;
            ProposedGW_Products.BackingType = this.BackingType;
            ProposedGW_Products.FiberBrand = this.FiberBrand;
            ProposedGW_Products.FiberCompany = this.FiberCompany;
            ProposedGW_Products.FiberComposition = this.FiberComposition;
            ProposedGW_Products.ManufacturingMethod = this.ManufacturingMethod;
            ProposedGW_Products.StainTreatment = this.StainTreatment;
            ProposedGW_Products.Yarn = this.Yarn;
            ProposedGW_Products.PileHeight = this.PileHeight;
            ProposedGW_Products.Stitches = this.Stitches;
            ProposedGW_Products.FaceWeight = this.FaceWeight;
            ProposedGW_Products.YarnTwist = this.YarnTwist;
            ProposedGW_Products.StandardRollLength = this.StandardRollLength;
            ProposedGW_Products.PatternDropCode = this.PatternDropCode;
            ProposedGW_Products.MatchLength = this.MatchLength;
            ProposedGW_Products.MatchWidth = this.MatchWidth;
            ProposedGW_Products.SoftFiber = this.SoftFiber;
            ProposedGW_Products.FHACertified = this.FHACertified;
            ProposedGW_Products.Species = this.Species;
            ProposedGW_Products.GaugedUngauged = this.GaugedUngauged;
            // Passed straight through as a Date, matching the domain property type, so no
            // conversion happens on this side.
            ProposedGW_Products.MfgDateStopped = this.MfgDateStopped;
            ProposedGW_Products.MfgStoppedReason = this.MfgStoppedReason;
            ProposedGW_Products.CCADivDateStopped = this.CCADivDateStopped;
            ProposedGW_Products.CCADivStoppedReason = this.CCADivStoppedReason;
            ProposedGW_Products.Click = this.Click;
            ProposedGW_Products.Floating = this.Floating;
            ProposedGW_Products.GlueDown = this.GlueDown;
            ProposedGW_Products.NailDown = this.NailDown;
            ProposedGW_Products.Staple = this.Staple;
            ProposedGW_Products.LockingType = this.LockingType;
            ProposedGW_Products.RecommendedForCounterTops = this.RecommendedForCounterTops;
            ProposedGW_Products.RecommendedOutdoors = this.RecommendedOutdoors;
            ProposedGW_Products.AbsorptionScale = this.AbsorptionScale;
            ProposedGW_Products.CommerciallyApproved = this.CommerciallyApproved;
            ProposedGW_Products.Commercial = this.Commercial;
            ProposedGW_Products.CountryOfOrigin = this.CountryOfOrigin;
            ProposedGW_Products.DPLHPL = this.DPLHPL;
            ProposedGW_Products.EdgeProfile = this.EdgeProfile;
            ProposedGW_Products.EndProfile = this.EndProfile;
            ProposedGW_Products.FloorTile = this.FloorTile;
            ProposedGW_Products.PEIRating = this.PEIRating;
            ProposedGW_Products.Rectified = this.Rectified;
            ProposedGW_Products.ShadeVariation = this.ShadeVariation;
            ProposedGW_Products.SlipResistance = this.SlipResistance;
            ProposedGW_Products.WallTile = this.WallTile;
            ProposedGW_Products.GlossLevel = this.GlossLevel;
            ProposedGW_Products.Density = this.Density;
            ProposedGW_Products.GreenSelect = this.GreenSelect;
            ProposedGW_Products.GradeLevel = this.GradeLevel;
            ProposedGW_Products.Finish = this.Finish;
            ProposedGW_Products.HardnessRating = this.HardnessRating;
            ProposedGW_Products.Cut = this.Cut;
            ProposedGW_Products.WearLayerThickness = this.WearLayerThickness;
            ProposedGW_Products.WearLayerType = this.WearLayerType;
            ProposedGW_Products.AbrasiveWearWarranty = this.AbrasiveWearWarranty;
            ProposedGW_Products.FadeWarranty = this.FadeWarranty;
            ProposedGW_Products.FinishWarranty = this.FinishWarranty;
            ProposedGW_Products.GougeWarranty = this.GougeWarranty;
            ProposedGW_Products.ManufacturingCommercial = this.ManufacturingCommercial;
            ProposedGW_Products.ManufacturingDefects = this.ManufacturingDefects;
            ProposedGW_Products.MildewWarranty = this.MildewWarranty;
            ProposedGW_Products.MoistureWarranty = this.MoistureWarranty;
            ProposedGW_Products.OutdoorWarranty = this.OutdoorWarranty;
            ProposedGW_Products.RefinishingWarranty = this.RefinishingWarranty;
            ProposedGW_Products.SatisfactionWarranty = this.SatisfactionWarranty;
            ProposedGW_Products.ScuffingWarranty = this.ScuffingWarranty;
            ProposedGW_Products.SoilWarranty = this.SoilWarranty;
            ProposedGW_Products.StainWarranty = this.StainWarranty;
            ProposedGW_Products.StaticWarranty = this.StaticWarranty;
            ProposedGW_Products.StructureWarranty = this.StructureWarranty;
            ProposedGW_Products.TextureCrushWarranty = this.TextureCrushWarranty;
            ProposedGW_Products.WearWarranty = this.WearWarranty;
            ProposedGW_Products.FootageProgram = this.FootageProgram;
            ProposedGW_Products.BaseUnit = this.BaseUnit;
            ProposedGW_Products.PriceGroup = this.PriceGroup;
            ProposedGW_Products.BaseStyleName = this.BaseStyleName;
            ProposedGW_Products.QualityRatingRank = this.QualityRatingRank;
            ProposedGW_Products.ManufacturerID = this.ManufacturerID;
            ProposedGW_Products.fcB2BRollMin = this.fcB2BRollMin;
            ProposedGW_Products.fcB2BSenderId = this.fcB2BSenderId;
            ProposedGW_Products.fcB2BAccountNumber = this.fcB2BAccountNumber;
            ProposedGW_Products.Supplier = this.Supplier;
            ProposedGW_Products.SupplierID = this.SupplierID;
            // The audit values come from the JSON too, so whatever the client sends, or the
            // defaults of empty string and null when it sends nothing, replaces the stored audit
            // data.
            ProposedGW_Products.InsertedBy = this.InsertedBy;
            ProposedGW_Products.InsertedDateTime = this.InsertedDateTime;
            ProposedGW_Products.LastChangedBy = this.LastChangedBy;
            ProposedGW_Products.LastChangedDateTime = this.LastChangedDateTime;
            // Returns the loaded-and-edited or newly built record; its identity is whatever SeqNum
            // this JSON object held.
            return ProposedGW_Products;
        }

        /// <summary>
        /// Returns the same fixed text for every instance, so log output using ToString does not
        /// show which product it was.
        /// </summary>
        public override string ToString()
        {
            return "GW_ProductsJsonModel";
        }

        /// <summary>
        /// Two instances are equal when both are GW_ProductsJsonModel, including subclasses through
        /// the is test, and have the same SeqNum, whatever their other fields hold. Two objects
        /// deserialized without a SeqNum both have 0 and so compare equal, and an edited copy
        /// equals the original it was taken from.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is Zenlavo.JsonModel.Common.GW_ProductsJsonModel) && ((Zenlavo.JsonModel.Common.GW_ProductsJsonModel)(obj)).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashes only SeqNum, matching Equals. Because SeqNum has a public setter, changing it
        /// after an instance is placed in a hash-based collection leaves the instance in the wrong
        /// bucket, where lookups no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of domain records into JSON models, one per element, in the same order.
        /// A null list yields an empty list rather than null, and a null element yields a default
        /// instance through the public constructor's null check.
        /// </summary>
        public static List<GW_ProductsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GW_Products> models)
        {
            // The result list is created before the null test so that callers always receive a
            // list they can enumerate.
            List<GW_ProductsJsonModel> JsonModels = new List<GW_ProductsJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.GW_Products model in models)
                {
                    // Each element goes through the public constructor, so the per-field copy
                    // rules, including null properties overwriting defaults, apply to every item.
                    JsonModels.Add(new GW_ProductsJsonModel(model));
                }
            }
            return JsonModels;
        }

    }
}
