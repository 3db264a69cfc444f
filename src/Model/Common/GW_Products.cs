/*
 * Maps one row of the dbo.GW_Products table to an object that can be loaded, edited, saved and
 * deleted with SQL Server commands. Each column is held twice: a private field keeps the value
 * last loaded or copied in, and a public property holds the current value. Save compares the two
 * and sends only the changed columns in an UPDATE, or sends every writable column in an INSERT
 * when SeqNum is 0. Loading goes through BASE_QUERY and Init, which read columns by position, so
 * the SELECT list and Init must stay in the same order. After a successful write, Refresh reloads
 * the row so fields and properties agree again, and the audit columns that Save never sends come
 * back from the database.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using System.Data;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Each instance stands for at most one table row, identified by SeqNum, where 0 means not yet
    /// in the table. The private underscore fields are the baseline against which edits are
    /// measured. Any code that changes a property without touching its field makes that column look
    /// edited, so the next Save writes it. Any code that sets both the field and the property makes
    /// the value look unchanged, so Save skips it.
    /// </summary>
    public class GW_Products : AbstractModel
	{
	    /// <summary>
	    /// Shared by Save, Refresh, both Get overloads and Delete, which log any exception here and
	    /// then report failure through their return value instead of rethrowing.
	    /// </summary>
	    private static readonly Logger LOG = LogManager.GetLogger(typeof(GW_Products).FullName);
	    /// <summary>
	    /// Returned by DefaultFriendlyName. The SQL strings in this class spell out
	    /// [dbo].[GW_Products] literally instead of reading this field, so a table rename has to
	    /// change both.
	    /// </summary>
	    public static readonly string TABLE = "GW_Products";
	    /// <summary>
	    /// The CN_ constants repeat the column names that appear in BASE_QUERY and in the INSERT
	    /// and UPDATE texts. None of the SQL in this class is built from them; they are there for
	    /// other code that needs to name a column.
	    /// </summary>
	    public static readonly string CN_SeqNum = "SeqNum";
	    public static readonly string CN_InsertDate = "InsertDate";
	    public static readonly string CN_ProductCode = "ProductCode";
	    public static readonly string CN_DivisionName = "DivisionName";
	    public static readonly string CN_DivisionCode = "DivisionCode";
	    public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
	    public static readonly string CN_ProductCategory = "ProductCategory";
	    public static readonly string CN_ProductGroup = "ProductGroup";
	    public static readonly string CN_ProductSurface = "ProductSurface";
	    public static readonly string CN_CCADivStyleName = "CCADivStyleName";
	    public static readonly string CN_CCADivStyleNumber = "CCADivStyleNumber";
	    public static readonly string CN_CCADivCollectionName = "CCADivCollectionName";
	    public static readonly string CN_Manufacturer = "Manufacturer";
	    public static readonly string CN_ManufacturerStyleName = "ManufacturerStyleName";
	    public static readonly string CN_ManufacturerStyleNumber = "ManufacturerStyleNumber";
	    public static readonly string CN_ManufacturerCollectionName = "ManufacturerCollectionName";
	    public static readonly string CN_QualityRating = "QualityRating";
	    public static readonly string CN_Unused = "Unused";
	    public static readonly string CN_Unused1 = "Unused1";
	    public static readonly string CN_BackingType = "BackingType";
	    public static readonly string CN_FiberBrand = "FiberBrand";
	    public static readonly string CN_FiberCompany = "FiberCompany";
	    public static readonly string CN_FiberComposition = "FiberComposition";
	    public static readonly string CN_ManufacturingMethod = "ManufacturingMethod";
	    public static readonly string CN_StainTreatment = "StainTreatment";
	    public static readonly string CN_Yarn = "Yarn";
	    public static readonly string CN_PileHeight = "PileHeight";
	    public static readonly string CN_Stitches = "Stitches";
	    public static readonly string CN_FaceWeight = "FaceWeight";
	    public static readonly string CN_YarnTwist = "YarnTwist";
	    public static readonly string CN_StandardRollLength = "StandardRollLength";
	    public static readonly string CN_PatternDropCode = "PatternDropCode";
	    public static readonly string CN_MatchLength = "MatchLength";
	    public static readonly string CN_MatchWidth = "MatchWidth";
	    public static readonly string CN_SoftFiber = "SoftFiber";
	    public static readonly string CN_FHACertified = "FHACertified";
	    public static readonly string CN_Species = "Species";
	    public static readonly string CN_GaugedUngauged = "GaugedUngauged";
	    public static readonly string CN_MfgDateStopped = "MfgDateStopped";
	    public static readonly string CN_MfgStoppedReason = "MfgStoppedReason";
	    public static readonly string CN_CCADivDateStopped = "CCADivDateStopped";
	    public static readonly string CN_CCADivStoppedReason = "CCADivStoppedReason";
	    public static readonly string CN_Click = "Click";
	    public static readonly string CN_Floating = "Floating";
	    public static readonly string CN_GlueDown = "GlueDown";
	    public static readonly string CN_NailDown = "NailDown";
	    public static readonly string CN_Staple = "Staple";
	    public static readonly string CN_LockingType = "LockingType";
	    public static readonly string CN_RecommendedForCounterTops = "RecommendedForCounterTops";
	    public static readonly string CN_RecommendedOutdoors = "RecommendedOutdoors";
	    public static readonly string CN_AbsorptionScale = "AbsorptionScale";
	    public static readonly string CN_CommerciallyApproved = "CommerciallyApproved";
	    public static readonly string CN_Commercial = "Commercial";
	    public static readonly string CN_CountryOfOrigin = "CountryOfOrigin";
	    public static readonly string CN_DPLHPL = "DPLHPL";
	    public static readonly string CN_EdgeProfile = "EdgeProfile";
	    public static readonly string CN_EndProfile = "EndProfile";
	    public static readonly string CN_FloorTile = "FloorTile";
	    public static readonly string CN_PEIRating = "PEIRating";
	    public static readonly string CN_Rectified = "Rectified";
	    public static readonly string CN_ShadeVariation = "ShadeVariation";
	    public static readonly string CN_SlipResistance = "SlipResistance";
	    public static readonly string CN_WallTile = "WallTile";
	    public static readonly string CN_GlossLevel = "GlossLevel";
	    public static readonly string CN_Density = "Density";
	    public static readonly string CN_GreenSelect = "GreenSelect";
	    public static readonly string CN_GradeLevel = "GradeLevel";
	    public static readonly string CN_Finish = "Finish";
	    public static readonly string CN_HardnessRating = "HardnessRating";
	    public static readonly string CN_Cut = "Cut";
	    public static readonly string CN_WearLayerThickness = "WearLayerThickness";
	    public static readonly string CN_WearLayerType = "WearLayerType";
	    public static readonly string CN_AbrasiveWearWarranty = "AbrasiveWearWarranty";
	    public static readonly string CN_FadeWarranty = "FadeWarranty";
	    public static readonly string CN_FinishWarranty = "FinishWarranty";
	    public static readonly string CN_GougeWarranty = "GougeWarranty";
	    public static readonly string CN_ManufacturingCommercial = "ManufacturingCommercial";
	    public static readonly string CN_ManufacturingDefects = "ManufacturingDefects";
	    public static readonly string CN_MildewWarranty = "MildewWarranty";
	    public static readonly string CN_MoistureWarranty = "MoistureWarranty";
	    public static readonly string CN_OutdoorWarranty = "OutdoorWarranty";
	    public static readonly string CN_RefinishingWarranty = "RefinishingWarranty";
	    public static readonly string CN_SatisfactionWarranty = "SatisfactionWarranty";
	    public static readonly string CN_ScuffingWarranty = "ScuffingWarranty";
	    public static readonly string CN_SoilWarranty = "SoilWarranty";
	    public static readonly string CN_StainWarranty = "StainWarranty";
	    public static readonly string CN_StaticWarranty = "StaticWarranty";
	    public static readonly string CN_StructureWarranty = "StructureWarranty";
	    public static readonly string CN_TextureCrushWarranty = "TextureCrushWarranty";
	    public static readonly string CN_WearWarranty = "WearWarranty";
	    public static readonly string CN_FootageProgram = "FootageProgram";
	    public static readonly string CN_BaseUnit = "BaseUnit";
	    public static readonly string CN_PriceGroup = "PriceGroup";
	    public static readonly string CN_BaseStyleName = "BaseStyleName";
	    public static readonly string CN_QualityRatingRank = "QualityRatingRank";
	    public static readonly string CN_ManufacturerID = "ManufacturerID";
	    public static readonly string CN_fcB2BRollMin = "fcB2BRollMin";
	    public static readonly string CN_fcB2BSenderId = "fcB2BSenderId";
	    public static readonly string CN_fcB2BAccountNumber = "fcB2BAccountNumber";
	    public static readonly string CN_Supplier = "Supplier";
	    public static readonly string CN_SupplierID = "SupplierID";
	    public static readonly string CN_InsertedBy = "InsertedBy";
	    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	    public static readonly string CN_LastChangedBy = "LastChangedBy";
	    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
	    /// <summary>
	    /// Length given to the VarChar parameter for ProductCode in both the UPDATE and the INSERT.
	    /// It is the only size here that differs from 100, so a ProductCode such as "ABCD" is
	    /// longer than the declared parameter length of 3.
	    /// </summary>
	    public static readonly int PRODUCTCODE_SIZE = 3;
	    /// <summary>
	    /// Each remaining _SIZE constant is the VarChar parameter length for the column of the same
	    /// name and is used only in Save. Changing a column's width in the table means changing the
	    /// matching constant here.
	    /// </summary>
	    public static readonly int DIVISIONNAME_SIZE = 100;
	    public static readonly int DIVISIONCODE_SIZE = 100;
	    public static readonly int REVELATIONSTYLENUMBER_SIZE = 100;
	    public static readonly int PRODUCTCATEGORY_SIZE = 100;
	    public static readonly int PRODUCTGROUP_SIZE = 100;
	    public static readonly int PRODUCTSURFACE_SIZE = 100;
	    public static readonly int CCADIVSTYLENAME_SIZE = 100;
	    public static readonly int CCADIVSTYLENUMBER_SIZE = 100;
	    public static readonly int CCADIVCOLLECTIONNAME_SIZE = 100;
	    public static readonly int MANUFACTURER_SIZE = 100;
	    public static readonly int MANUFACTURERSTYLENAME_SIZE = 100;
	    public static readonly int MANUFACTURERSTYLENUMBER_SIZE = 100;
	    public static readonly int MANUFACTURERCOLLECTIONNAME_SIZE = 100;
	    public static readonly int QUALITYRATING_SIZE = 100;
	    public static readonly int UNUSED_SIZE = 100;
	    public static readonly int UNUSED1_SIZE = 100;
	    public static readonly int BACKINGTYPE_SIZE = 100;
	    public static readonly int FIBERBRAND_SIZE = 100;
	    public static readonly int FIBERCOMPANY_SIZE = 100;
	    public static readonly int FIBERCOMPOSITION_SIZE = 100;
	    public static readonly int MANUFACTURINGMETHOD_SIZE = 100;
	    public static readonly int STAINTREATMENT_SIZE = 100;
	    public static readonly int YARN_SIZE = 100;
	    public static readonly int PILEHEIGHT_SIZE = 100;
	    public static readonly int STITCHES_SIZE = 100;
	    public static readonly int FACEWEIGHT_SIZE = 100;
	    public static readonly int YARNTWIST_SIZE = 100;
	    public static readonly int STANDARDROLLLENGTH_SIZE = 100;
	    public static readonly int PATTERNDROPCODE_SIZE = 100;
	    public static readonly int MATCHLENGTH_SIZE = 100;
	    public static readonly int MATCHWIDTH_SIZE = 100;
	    public static readonly int SOFTFIBER_SIZE = 100;
	    public static readonly int FHACERTIFIED_SIZE = 100;
	    public static readonly int SPECIES_SIZE = 100;
	    public static readonly int GAUGEDUNGAUGED_SIZE = 100;
	    public static readonly int MFGDATESTOPPED_SIZE = 100;
	    public static readonly int MFGSTOPPEDREASON_SIZE = 100;
	    public static readonly int CCADIVDATESTOPPED_SIZE = 100;
	    public static readonly int CCADIVSTOPPEDREASON_SIZE = 100;
	    public static readonly int CLICK_SIZE = 100;
	    public static readonly int FLOATING_SIZE = 100;
	    public static readonly int GLUEDOWN_SIZE = 100;
	    public static readonly int NAILDOWN_SIZE = 100;
	    public static readonly int STAPLE_SIZE = 100;
	    public static readonly int LOCKINGTYPE_SIZE = 100;
	    public static readonly int RECOMMENDEDFORCOUNTERTOPS_SIZE = 100;
	    public static readonly int RECOMMENDEDOUTDOORS_SIZE = 100;
	    public static readonly int ABSORPTIONSCALE_SIZE = 100;
	    public static readonly int COMMERCIALLYAPPROVED_SIZE = 100;
	    public static readonly int COMMERCIAL_SIZE = 100;
	    public static readonly int COUNTRYOFORIGIN_SIZE = 100;
	    public static readonly int DPLHPL_SIZE = 100;
	    public static readonly int EDGEPROFILE_SIZE = 100;
	    public static readonly int ENDPROFILE_SIZE = 100;
	    public static readonly int FLOORTILE_SIZE = 100;
	    public static readonly int PEIRATING_SIZE = 100;
	    public static readonly int RECTIFIED_SIZE = 100;
	    public static readonly int SHADEVARIATION_SIZE = 100;
	    public static readonly int SLIPRESISTANCE_SIZE = 100;
	    public static readonly int WALLTILE_SIZE = 100;
	    public static readonly int GLOSSLEVEL_SIZE = 100;
	    public static readonly int DENSITY_SIZE = 100;
	    public static readonly int GREENSELECT_SIZE = 100;
	    public static readonly int GRADELEVEL_SIZE = 100;
	    public static readonly int FINISH_SIZE = 100;
	    public static readonly int HARDNESSRATING_SIZE = 100;
	    public static readonly int CUT_SIZE = 100;
	    public static readonly int WEARLAYERTHICKNESS_SIZE = 100;
	    public static readonly int WEARLAYERTYPE_SIZE = 100;
	    public static readonly int ABRASIVEWEARWARRANTY_SIZE = 100;
	    public static readonly int FADEWARRANTY_SIZE = 100;
	    public static readonly int FINISHWARRANTY_SIZE = 100;
	    public static readonly int GOUGEWARRANTY_SIZE = 100;
	    public static readonly int MANUFACTURINGCOMMERCIAL_SIZE = 100;
	    public static readonly int MANUFACTURINGDEFECTS_SIZE = 100;
	    public static readonly int MILDEWWARRANTY_SIZE = 100;
	    public static readonly int MOISTUREWARRANTY_SIZE = 100;
	    public static readonly int OUTDOORWARRANTY_SIZE = 100;
	    public static readonly int REFINISHINGWARRANTY_SIZE = 100;
	    public static readonly int SATISFACTIONWARRANTY_SIZE = 100;
	    public static readonly int SCUFFINGWARRANTY_SIZE = 100;
	    public static readonly int SOILWARRANTY_SIZE = 100;
	    public static readonly int STAINWARRANTY_SIZE = 100;
	    public static readonly int STATICWARRANTY_SIZE = 100;
	    public static readonly int STRUCTUREWARRANTY_SIZE = 100;
	    public static readonly int TEXTURECRUSHWARRANTY_SIZE = 100;
	    public static readonly int WEARWARRANTY_SIZE = 100;
	    public static readonly int FOOTAGEPROGRAM_SIZE = 100;
	    public static readonly int BASEUNIT_SIZE = 100;
	    public static readonly int PRICEGROUP_SIZE = 100;
	    public static readonly int BASESTYLENAME_SIZE = 100;
	    public static readonly int QUALITYRATINGRANK_SIZE = 100;
	    public static readonly int MANUFACTURERID_SIZE = 100;
	    public static readonly int FCB2BROLLMIN_SIZE = 100;
	    public static readonly int FCB2BSENDERID_SIZE = 100;
	    public static readonly int FCB2BACCOUNTNUMBER_SIZE = 100;
	    public static readonly int SUPPLIER_SIZE = 100;
	    public static readonly int SUPPLIERID_SIZE = 100;
	    public static readonly int INSERTEDBY_SIZE = 100;
	    public static readonly int LASTCHANGEDBY_SIZE = 100;
	    
	    /// <summary>
	    /// Selects the columns in a fixed order that Init reads back by position: SeqNum is ordinal
	    /// 0, InsertDate 1, ProductCode 2, and so on up to LastChangedDateTime at 104. The
	    /// WITH(NOLOCK) hint makes SQL Server read without taking shared locks, so a load can see
	    /// uncommitted changes made by other sessions. The text ends with a space so that callers
	    /// can append a WHERE clause directly.
	    /// </summary>
	    internal static string BASE_QUERY = "SELECT [GW_Products].[SeqNum],[GW_Products].[InsertDate],[GW_Products].[ProductCode],[GW_Products].[DivisionName],[GW_Products].[DivisionCode],[GW_Products].[RevelationStyleNumber],[GW_Products].[ProductCategory],[GW_Products].[ProductGroup],[GW_Products].[ProductSurface],[GW_Products].[CCADivStyleName],[GW_Products].[CCADivStyleNumber],[GW_Products].[CCADivCollectionName],[GW_Products].[Manufacturer],[GW_Products].[ManufacturerStyleName],[GW_Products].[ManufacturerStyleNumber],[GW_Products].[ManufacturerCollectionName],[GW_Products].[QualityRating],[GW_Products].[Unused],[GW_Products].[Unused1],[GW_Products].[BackingType],[GW_Products].[FiberBrand],[GW_Products].[FiberCompany],[GW_Products].[FiberComposition],[GW_Products].[ManufacturingMethod],[GW_Products].[StainTreatment],[GW_Products].[Yarn],[GW_Products].[PileHeight],[GW_Products].[Stitches],[GW_Products].[FaceWeight],[GW_Products].[YarnTwist],[GW_Products].[StandardRollLength],[GW_Products].[PatternDropCode],[GW_Products].[MatchLength],[GW_Products].[MatchWidth],[GW_Products].[SoftFiber],[GW_Products].[FHACertified],[GW_Products].[Species],[GW_Products].[GaugedUngauged],[GW_Products].[MfgDateStopped],[GW_Products].[MfgStoppedReason],[GW_Products].[CCADivDateStopped],[GW_Products].[CCADivStoppedReason],[GW_Products].[Click],[GW_Products].[Floating],[GW_Products].[GlueDown],[GW_Products].[NailDown],[GW_Products].[Staple],[GW_Products].[LockingType],[GW_Products].[RecommendedForCounterTops],[GW_Products].[RecommendedOutdoors],[GW_Products].[AbsorptionScale],[GW_Products].[CommerciallyApproved],[GW_Products].[Commercial],[GW_Products].[CountryOfOrigin],[GW_Products].[DPLHPL],[GW_Products].[EdgeProfile],[GW_Products].[EndProfile],[GW_Products].[FloorTile],[GW_Products].[PEIRating],[GW_Products].[Rectified],[GW_Products].[ShadeVariation],[GW_Products].[SlipResistance],[GW_Products].[WallTile],[GW_Products].[GlossLevel],[GW_Products].[Density],[GW_Products].[GreenSelect],[GW_Products].[GradeLevel],[GW_Products].[Finish],[GW_Products].[HardnessRating],[GW_Products].[Cut],[GW_Products].[WearLayerThickness],[GW_Products].[WearLayerType],[GW_Products].[AbrasiveWearWarranty],[GW_Products].[FadeWarranty],[GW_Products].[FinishWarranty],[GW_Products].[GougeWarranty],[GW_Products].[ManufacturingCommercial],[GW_Products].[ManufacturingDefects],[GW_Products].[MildewWarranty],[GW_Products].[MoistureWarranty],[GW_Products].[OutdoorWarranty],[GW_Products].[RefinishingWarranty],[GW_Products].[SatisfactionWarranty],[GW_Products].[ScuffingWarranty],[GW_Products].[SoilWarranty],[GW_Products].[StainWarranty],[GW_Products].[StaticWarranty],[GW_Products].[StructureWarranty],[GW_Products].[TextureCrushWarranty],[GW_Products].[WearWarranty],[GW_Products].[FootageProgram],[GW_Products].[BaseUnit],[GW_Products].[PriceGroup],[GW_Products].[BaseStyleName],[GW_Products].[QualityRatingRank],[GW_Products].[ManufacturerID],[GW_Products].[fcB2BRollMin],[GW_Products].[fcB2BSenderId],[GW_Products].[fcB2BAccountNumber],[GW_Products].[Supplier],[GW_Products].[SupplierID],[GW_Products].[InsertedBy],[GW_Products].[InsertedDateTime],[GW_Products].[LastChangedBy],[GW_Products].[LastChangedDateTime] FROM [dbo].[GW_Products] WITH(NOLOCK) ";

	    /// <summary>
	    /// Baseline copy of SeqNum. ResetFromCached restores it and Delete clears it, but Save's
	    /// change detection never looks at it, because SeqNum is never part of an UPDATE's SET
	    /// list.
	    /// </summary>
	    private int _seqNum;
	    /// <summary>
	    /// Baseline fields for the two DateTime? columns. Save compares them with the properties
	    /// using lifted nullable equality, so null against null counts as unchanged and null
	    /// against a value counts as changed.
	    /// </summary>
	    private DateTime? _insertDate;
	    /// <summary>
	    /// Baseline for a string column. Save compares it with the property using string value
	    /// equality, so an identical string assigned again does not trigger a write, but "" and
	    /// null count as different.
	    /// </summary>
	    private string _productCode;
	    private string _divisionName;
	    private string _divisionCode;
	    private string _revelationStyleNumber;
	    private string _productCategory;
	    private string _productGroup;
	    private string _productSurface;
	    private string _cCADivStyleName;
	    private string _cCADivStyleNumber;
	    private string _cCADivCollectionName;
	    private string _manufacturer;
	    private string _manufacturerStyleName;
	    private string _manufacturerStyleNumber;
	    private string _manufacturerCollectionName;
	    private string _qualityRating;
	    private string _unused;
	    private string _unused1;
	    private string _backingType;
	    private string _fiberBrand;
	    private string _fiberCompany;
	    private string _fiberComposition;
	    private string _manufacturingMethod;
	    private string _stainTreatment;
	    private string _yarn;
	    private string _pileHeight;
	    private string _stitches;
	    private string _faceWeight;
	    private string _yarnTwist;
	    private string _standardRollLength;
	    private string _patternDropCode;
	    private string _matchLength;
	    private string _matchWidth;
	    private string _softFiber;
	    private string _fHACertified;
	    private string _species;
	    private string _gaugedUngauged;
	    /// <summary>
	    /// The two stop-date columns use the project's Date type instead of DateTime?. Init builds
	    /// them from the string that the reader returns, through Date.DateFromString.
	    /// </summary>
	    private Date _mfgDateStopped;
	    private string _mfgStoppedReason;
	    private Date _cCADivDateStopped;
	    private string _cCADivStoppedReason;
	    private string _click;
	    private string _floating;
	    private string _glueDown;
	    private string _nailDown;
	    private string _staple;
	    private string _lockingType;
	    private string _recommendedForCounterTops;
	    private string _recommendedOutdoors;
	    private string _absorptionScale;
	    private string _commerciallyApproved;
	    private string _commercial;
	    private string _countryOfOrigin;
	    private string _dPLHPL;
	    private string _edgeProfile;
	    private string _endProfile;
	    private string _floorTile;
	    private string _pEIRating;
	    private string _rectified;
	    private string _shadeVariation;
	    private string _slipResistance;
	    private string _wallTile;
	    private string _glossLevel;
	    private string _density;
	    private string _greenSelect;
	    private string _gradeLevel;
	    private string _finish;
	    private string _hardnessRating;
	    private string _cut;
	    private string _wearLayerThickness;
	    private string _wearLayerType;
	    private string _abrasiveWearWarranty;
	    private string _fadeWarranty;
	    private string _finishWarranty;
	    private string _gougeWarranty;
	    private string _manufacturingCommercial;
	    private string _manufacturingDefects;
	    private string _mildewWarranty;
	    private string _moistureWarranty;
	    private string _outdoorWarranty;
	    private string _refinishingWarranty;
	    private string _satisfactionWarranty;
	    private string _scuffingWarranty;
	    private string _soilWarranty;
	    private string _stainWarranty;
	    private string _staticWarranty;
	    private string _structureWarranty;
	    private string _textureCrushWarranty;
	    private string _wearWarranty;
	    private string _footageProgram;
	    private string _baseUnit;
	    private string _priceGroup;
	    private string _baseStyleName;
	    private string _qualityRatingRank;
	    private string _manufacturerID;
	    private string _fcB2BRollMin;
	    private string _fcB2BSenderId;
	    private string _fcB2BAccountNumber;
	    private string _supplier;
	    private string _supplierID;
	    /// <summary>
	    /// Baselines for the audit columns. Apart from constructors, Init, ResetFromCached and
	    /// Delete, nothing in this class sets them, and Save never sends them to the database.
	    /// </summary>
	    private string _insertedBy;
	    private DateTime? _insertedDateTime;
	    private string _lastChangedBy;
	    private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Starts every column at its empty value (0, null or ""), in both the baseline field and
		/// the property, so a new instance has no pending changes and ExistsInDatabase is false.
		/// The other two constructors chain through this one, so every instance starts from this
		/// state before anything is copied or read in.
		/// </summary>
		public GW_Products()
		{
		    // The chained assignment stores the value in the private field first and then in the
		    // property. Both end up equal, which Save reads as an unchanged column.
		    SeqNum = _seqNum = 0;
		    // The date-like columns start as null rather than as some default date, so an unsaved
		    // object sends null for them in an INSERT unless a caller sets a value.
		    InsertDate = _insertDate = null;
		    ProductCode = _productCode = "";
		    DivisionName = _divisionName = "";
		    DivisionCode = _divisionCode = "";
		    RevelationStyleNumber = _revelationStyleNumber = "";
		    ProductCategory = _productCategory = "";
		    ProductGroup = _productGroup = "";
		    ProductSurface = _productSurface = "";
		    CCADivStyleName = _cCADivStyleName = "";
		    CCADivStyleNumber = _cCADivStyleNumber = "";
		    CCADivCollectionName = _cCADivCollectionName = "";
		    Manufacturer = _manufacturer = "";
		    ManufacturerStyleName = _manufacturerStyleName = "";
		    ManufacturerStyleNumber = _manufacturerStyleNumber = "";
		    ManufacturerCollectionName = _manufacturerCollectionName = "";
		    QualityRating = _qualityRating = "";
		    Unused = _unused = "";
		    Unused1 = _unused1 = "";
		    BackingType = _backingType = "";
		    FiberBrand = _fiberBrand = "";
		    FiberCompany = _fiberCompany = "";
		    FiberComposition = _fiberComposition = "";
		    ManufacturingMethod = _manufacturingMethod = "";
		    StainTreatment = _stainTreatment = "";
		    Yarn = _yarn = "";
		    PileHeight = _pileHeight = "";
		    Stitches = _stitches = "";
		    FaceWeight = _faceWeight = "";
		    YarnTwist = _yarnTwist = "";
		    StandardRollLength = _standardRollLength = "";
		    PatternDropCode = _patternDropCode = "";
		    MatchLength = _matchLength = "";
		    MatchWidth = _matchWidth = "";
		    SoftFiber = _softFiber = "";
		    FHACertified = _fHACertified = "";
		    Species = _species = "";
		    GaugedUngauged = _gaugedUngauged = "";
		    // Date is a reference-typed or nullable field here, so null is its empty state,
		    // matching what the INSERT sends when no stop date is set.
		    MfgDateStopped = _mfgDateStopped = null;
		    MfgStoppedReason = _mfgStoppedReason = "";
		    CCADivDateStopped = _cCADivDateStopped = null;
		    CCADivStoppedReason = _cCADivStoppedReason = "";
		    Click = _click = "";
		    Floating = _floating = "";
		    GlueDown = _glueDown = "";
		    NailDown = _nailDown = "";
		    Staple = _staple = "";
		    LockingType = _lockingType = "";
		    RecommendedForCounterTops = _recommendedForCounterTops = "";
		    RecommendedOutdoors = _recommendedOutdoors = "";
		    AbsorptionScale = _absorptionScale = "";
		    CommerciallyApproved = _commerciallyApproved = "";
		    Commercial = _commercial = "";
		    CountryOfOrigin = _countryOfOrigin = "";
		    DPLHPL = _dPLHPL = "";
		    EdgeProfile = _edgeProfile = "";
		    EndProfile = _endProfile = "";
		    FloorTile = _floorTile = "";
		    PEIRating = _pEIRating = "";
		    Rectified = _rectified = "";
		    ShadeVariation = _shadeVariation = "";
		    SlipResistance = _slipResistance = "";
		    WallTile = _wallTile = "";
		    GlossLevel = _glossLevel = "";
		    Density = _density = "";
		    GreenSelect = _greenSelect = "";
		    GradeLevel = _gradeLevel = "";
		    Finish = _finish = "";
		    HardnessRating = _hardnessRating = "";
		    Cut = _cut = "";
		    WearLayerThickness = _wearLayerThickness = "";
		    WearLayerType = _wearLayerType = "";
		    AbrasiveWearWarranty = _abrasiveWearWarranty = "";
		    FadeWarranty = _fadeWarranty = "";
		    FinishWarranty = _finishWarranty = "";
		    GougeWarranty = _gougeWarranty = "";
		    ManufacturingCommercial = _manufacturingCommercial = "";
		    ManufacturingDefects = _manufacturingDefects = "";
		    MildewWarranty = _mildewWarranty = "";
		    MoistureWarranty = _moistureWarranty = "";
		    OutdoorWarranty = _outdoorWarranty = "";
		    RefinishingWarranty = _refinishingWarranty = "";
		    SatisfactionWarranty = _satisfactionWarranty = "";
		    ScuffingWarranty = _scuffingWarranty = "";
		    SoilWarranty = _soilWarranty = "";
		    StainWarranty = _stainWarranty = "";
		    StaticWarranty = _staticWarranty = "";
		    StructureWarranty = _structureWarranty = "";
		    TextureCrushWarranty = _textureCrushWarranty = "";
		    WearWarranty = _wearWarranty = "";
		    FootageProgram = _footageProgram = "";
		    BaseUnit = _baseUnit = "";
		    PriceGroup = _priceGroup = "";
		    BaseStyleName = _baseStyleName = "";
		    QualityRatingRank = _qualityRatingRank = "";
		    ManufacturerID = _manufacturerID = "";
		    fcB2BRollMin = _fcB2BRollMin = "";
		    fcB2BSenderId = _fcB2BSenderId = "";
		    fcB2BAccountNumber = _fcB2BAccountNumber = "";
		    Supplier = _supplier = "";
		    SupplierID = _supplierID = "";
		    InsertedBy = _insertedBy = "";
		    InsertedDateTime = _insertedDateTime = null;
		    LastChangedBy = _lastChangedBy = "";
		    LastChangedDateTime = _lastChangedDateTime = null;
		    // Called with true only from this constructor. The other construction paths run this
		    // call first through the chain and then call AddOnInit(false) themselves after filling
		    // the columns.
		    AddOnInit(true);
		}
		
		/// <summary>
		/// Builds a copy of another instance. Because the copy is written into both the fields and
		/// the properties, the new object starts with no pending changes. With the default
		/// clearPrimaryKey of true, SeqNum stays 0, so a Save of the copy inserts a new row that
		/// carries the same column values.
		/// </summary>
		public GW_Products(GW_Products gw_products, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the object exactly as the default constructor made it, and the
			// AddOnInit(false) call below is skipped, so only the AddOnInit(true) from the chained
			// constructor has run.
			if (gw_products != null)
			{
			    // Only when the caller passes false does the copy keep the source's key.
			    // ExistsInDatabase is then true, and a Save would run an UPDATE against the
			    // source's row rather than an INSERT.
			    if (!clearPrimaryKey)
			    	SeqNum = _seqNum = gw_products.SeqNum;
			    // From here on, each column is copied into both the baseline field and the
			    // property, so the copy reports no edits even where its values differ from what
			    // the database now holds.
			    InsertDate = _insertDate = gw_products.InsertDate;
			    ProductCode = _productCode = gw_products.ProductCode;
			    DivisionName = _divisionName = gw_products.DivisionName;
			    DivisionCode = _divisionCode = gw_products.DivisionCode;
			    RevelationStyleNumber = _revelationStyleNumber = gw_products.RevelationStyleNumber;
			    ProductCategory = _productCategory = gw_products.ProductCategory;
			    ProductGroup = _productGroup = gw_products.ProductGroup;
			    ProductSurface = _productSurface = gw_products.ProductSurface;
			    CCADivStyleName = _cCADivStyleName = gw_products.CCADivStyleName;
			    CCADivStyleNumber = _cCADivStyleNumber = gw_products.CCADivStyleNumber;
			    CCADivCollectionName = _cCADivCollectionName = gw_products.CCADivCollectionName;
			    Manufacturer = _manufacturer = gw_products.Manufacturer;
			    ManufacturerStyleName = _manufacturerStyleName = gw_products.ManufacturerStyleName;
			    ManufacturerStyleNumber = _manufacturerStyleNumber = gw_products.ManufacturerStyleNumber;
			    ManufacturerCollectionName = _manufacturerCollectionName = gw_products.ManufacturerCollectionName;
			    QualityRating = _qualityRating = gw_products.QualityRating;
			    Unused = _unused = gw_products.Unused;
			    Unused1 = _unused1 = gw_products.Unused1;
			    BackingType = _backingType = gw_products.BackingType;
			    FiberBrand = _fiberBrand = gw_products.FiberBrand;
			    FiberCompany = _fiberCompany = gw_products.FiberCompany;
			    FiberComposition = _fiberComposition = gw_products.FiberComposition;
			    ManufacturingMethod = _manufacturingMethod = gw_products.ManufacturingMethod;
			    StainTreatment = _stainTreatment = gw_products.StainTreatment;
			    Yarn = _yarn = gw_products.Yarn;
			    PileHeight = _pileHeight = gw_products.PileHeight;
			    Stitches = _stitches = gw_products.Stitches;
			    FaceWeight = _faceWeight = gw_products.FaceWeight;
			    YarnTwist = _yarnTwist = gw_products.YarnTwist;
			    StandardRollLength = _standardRollLength = gw_products.StandardRollLength;
			    PatternDropCode = _patternDropCode = gw_products.PatternDropCode;
			    MatchLength = _matchLength = gw_products.MatchLength;
			    MatchWidth = _matchWidth = gw_products.MatchWidth;
			    SoftFiber = _softFiber = gw_products.SoftFiber;
			    FHACertified = _fHACertified = gw_products.FHACertified;
			    Species = _species = gw_products.Species;
			    GaugedUngauged = _gaugedUngauged = gw_products.GaugedUngauged;
			    MfgDateStopped = _mfgDateStopped = gw_products.MfgDateStopped;
			    MfgStoppedReason = _mfgStoppedReason = gw_products.MfgStoppedReason;
			    CCADivDateStopped = _cCADivDateStopped = gw_products.CCADivDateStopped;
			    CCADivStoppedReason = _cCADivStoppedReason = gw_products.CCADivStoppedReason;
			    Click = _click = gw_products.Click;
			    Floating = _floating = gw_products.Floating;
			    GlueDown = _glueDown = gw_products.GlueDown;
			    NailDown = _nailDown = gw_products.NailDown;
			    Staple = _staple = gw_products.Staple;
			    LockingType = _lockingType = gw_products.LockingType;
			    RecommendedForCounterTops = _recommendedForCounterTops = gw_products.RecommendedForCounterTops;
			    RecommendedOutdoors = _recommendedOutdoors = gw_products.RecommendedOutdoors;
			    AbsorptionScale = _absorptionScale = gw_products.AbsorptionScale;
			    CommerciallyApproved = _commerciallyApproved = gw_products.CommerciallyApproved;
			    Commercial = _commercial = gw_products.Commercial;
			    CountryOfOrigin = _countryOfOrigin = gw_products.CountryOfOrigin;
			    DPLHPL = _dPLHPL = gw_products.DPLHPL;
			    EdgeProfile = _edgeProfile = gw_products.EdgeProfile;
			    EndProfile = _endProfile = gw_products.EndProfile;
			    FloorTile = _floorTile = gw_products.FloorTile;
			    PEIRating = _pEIRating = gw_products.PEIRating;
			    Rectified = _rectified = gw_products.Rectified;
			    ShadeVariation = _shadeVariation = gw_products.ShadeVariation;
			    SlipResistance = _slipResistance = gw_products.SlipResistance;
			    WallTile = _wallTile = gw_products.WallTile;
			    GlossLevel = _glossLevel = gw_products.GlossLevel;
			    Density = _density = gw_products.Density;
			    GreenSelect = _greenSelect = gw_products.GreenSelect;
			    GradeLevel = _gradeLevel = gw_products.GradeLevel;
			    Finish = _finish = gw_products.Finish;
			    HardnessRating = _hardnessRating = gw_products.HardnessRating;
			    Cut = _cut = gw_products.Cut;
			    WearLayerThickness = _wearLayerThickness = gw_products.WearLayerThickness;
			    WearLayerType = _wearLayerType = gw_products.WearLayerType;
			    AbrasiveWearWarranty = _abrasiveWearWarranty = gw_products.AbrasiveWearWarranty;
			    FadeWarranty = _fadeWarranty = gw_products.FadeWarranty;
			    FinishWarranty = _finishWarranty = gw_products.FinishWarranty;
			    GougeWarranty = _gougeWarranty = gw_products.GougeWarranty;
			    ManufacturingCommercial = _manufacturingCommercial = gw_products.ManufacturingCommercial;
			    ManufacturingDefects = _manufacturingDefects = gw_products.ManufacturingDefects;
			    MildewWarranty = _mildewWarranty = gw_products.MildewWarranty;
			    MoistureWarranty = _moistureWarranty = gw_products.MoistureWarranty;
			    OutdoorWarranty = _outdoorWarranty = gw_products.OutdoorWarranty;
			    RefinishingWarranty = _refinishingWarranty = gw_products.RefinishingWarranty;
			    SatisfactionWarranty = _satisfactionWarranty = gw_products.SatisfactionWarranty;
			    ScuffingWarranty = _scuffingWarranty = gw_products.ScuffingWarranty;
			    SoilWarranty = _soilWarranty = gw_products.SoilWarranty;
			    StainWarranty = _stainWarranty = gw_products.StainWarranty;
			    StaticWarranty = _staticWarranty = gw_products.StaticWarranty;
			    StructureWarranty = _structureWarranty = gw_products.StructureWarranty;
			    TextureCrushWarranty = _textureCrushWarranty = gw_products.TextureCrushWarranty;
			    WearWarranty = _wearWarranty = gw_products.WearWarranty;
			    FootageProgram = _footageProgram = gw_products.FootageProgram;
			    BaseUnit = _baseUnit = gw_products.BaseUnit;
			    PriceGroup = _priceGroup = gw_products.PriceGroup;
			    BaseStyleName = _baseStyleName = gw_products.BaseStyleName;
			    QualityRatingRank = _qualityRatingRank = gw_products.QualityRatingRank;
			    ManufacturerID = _manufacturerID = gw_products.ManufacturerID;
			    fcB2BRollMin = _fcB2BRollMin = gw_products.fcB2BRollMin;
			    fcB2BSenderId = _fcB2BSenderId = gw_products.fcB2BSenderId;
			    fcB2BAccountNumber = _fcB2BAccountNumber = gw_products.fcB2BAccountNumber;
			    Supplier = _supplier = gw_products.Supplier;
			    SupplierID = _supplierID = gw_products.SupplierID;
			    // The audit values are copied as well, even though a copy with a cleared key will
			    // have them replaced by whatever the database returns after its first successful
			    // insert.
			    InsertedBy = _insertedBy = gw_products.InsertedBy;
			    InsertedDateTime = _insertedDateTime = gw_products.InsertedDateTime;
			    LastChangedBy = _lastChangedBy = gw_products.LastChangedBy;
			    LastChangedDateTime = _lastChangedDateTime = gw_products.LastChangedDateTime;
			    // Runs after all columns are copied, so whatever the base class does on init sees
			    // the copied values.
			    AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get overloads to turn the reader's current row into an object. The reader
		/// must already be positioned on a row by Read and must come from a query built on
		/// BASE_QUERY, because Init reads by position.
		/// </summary>
		internal GW_Products(SqlDataReader rs)
			: this()
		{
			// Fills every column from the reader. Because Init assigns fields and properties
			// together, the loaded object starts with no pending changes.
			Init(rs);
			// Called after the data is in place, after the AddOnInit(true) that the chained
			// default constructor has already run.
			AddOnInit(false);
		}

	    /// <summary>
	    /// Reads ordinals 0 to 104 in BASE_QUERY order into both each property and its baseline
	    /// field. Refresh also uses it to reload an existing instance, which is what resets change
	    /// detection after a save. Adding, removing or reordering a column requires the same change
	    /// in BASE_QUERY and here, or every later value shifts to the wrong property.
	    /// </summary>
	    private void Init(SqlDataReader rs)
	    {
			// GetInt32 requires the SeqNum column to be a non-null int. In practice it is the
			// table's identity key, since Save reads it back as the identity after an INSERT.
			SeqNum = _seqNum = rs.GetInt32(0);
			// The nullable date columns, ordinals 1, 102 and 104, go through
			// SqlHelper.GetNullableDate instead of a direct typed read, so that these columns can
			// be empty in the table.
			InsertDate = _insertDate = SqlHelper.GetNullableDate(rs, 1);
			// The string columns are read with SqlDataReader.GetString, which throws on a database
			// NULL. The whole load then fails, and Refresh and Get catch the exception and log it,
			// so these columns have to hold non-NULL values for a row to be loadable.
			ProductCode = _productCode = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DivisionName = _divisionName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
			DivisionCode = _divisionCode = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			RevelationStyleNumber = _revelationStyleNumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
			ProductCategory = _productCategory = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
			ProductGroup = _productGroup = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
			ProductSurface = _productSurface = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
			CCADivStyleName = _cCADivStyleName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
			CCADivStyleNumber = _cCADivStyleNumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
			CCADivCollectionName = _cCADivCollectionName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Manufacturer = _manufacturer = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
			ManufacturerStyleName = _manufacturerStyleName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
			ManufacturerStyleNumber = _manufacturerStyleNumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
			ManufacturerCollectionName = _manufacturerCollectionName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
			QualityRating = _qualityRating = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
			Unused = _unused = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
			Unused1 = _unused1 = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
			BackingType = _backingType = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
			FiberBrand = _fiberBrand = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
			FiberCompany = _fiberCompany = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(21));
			FiberComposition = _fiberComposition = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
			ManufacturingMethod = _manufacturingMethod = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
			StainTreatment = _stainTreatment = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(24));
			Yarn = _yarn = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(25));
			PileHeight = _pileHeight = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(26));
			Stitches = _stitches = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
			FaceWeight = _faceWeight = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
			YarnTwist = _yarnTwist = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29));
			StandardRollLength = _standardRollLength = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(30));
			PatternDropCode = _patternDropCode = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(31));
			MatchLength = _matchLength = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(32));
			MatchWidth = _matchWidth = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(33));
			SoftFiber = _softFiber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(34));
			FHACertified = _fHACertified = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(35));
			Species = _species = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(36));
			GaugedUngauged = _gaugedUngauged = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(37));
			// Ordinal 38 is read as text and converted with Date.DateFromString, so the column has
			// to come back from SQL as a string for GetString to accept it.
			MfgDateStopped = _mfgDateStopped = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(38));
			MfgStoppedReason = _mfgStoppedReason = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(39));
			// Ordinal 40 is the second stop date, handled the same way as ordinal 38.
			CCADivDateStopped = _cCADivDateStopped = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(40));
			CCADivStoppedReason = _cCADivStoppedReason = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(41));
			Click = _click = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(42));
			Floating = _floating = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(43));
			GlueDown = _glueDown = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(44));
			NailDown = _nailDown = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(45));
			Staple = _staple = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(46));
			LockingType = _lockingType = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(47));
			RecommendedForCounterTops = _recommendedForCounterTops = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(48));
			RecommendedOutdoors = _recommendedOutdoors = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(49));
			AbsorptionScale = _absorptionScale = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(50));
			CommerciallyApproved = _commerciallyApproved = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(51));
			Commercial = _commercial = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(52));
			CountryOfOrigin = _countryOfOrigin = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(53));
			DPLHPL = _dPLHPL = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(54));
			EdgeProfile = _edgeProfile = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(55));
			EndProfile = _endProfile = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(56));
			FloorTile = _floorTile = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(57));
			PEIRating = _pEIRating = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(58));
			Rectified = _rectified = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(59));
			ShadeVariation = _shadeVariation = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(60));
			SlipResistance = _slipResistance = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(61));
			WallTile = _wallTile = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(62));
			GlossLevel = _glossLevel = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(63));
			Density = _density = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(64));
			GreenSelect = _greenSelect = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(65));
			GradeLevel = _gradeLevel = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(66));
			Finish = _finish = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(67));
			HardnessRating = _hardnessRating = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(68));
			Cut = _cut = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(69));
			WearLayerThickness = _wearLayerThickness = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(70));
			WearLayerType = _wearLayerType = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(71));
			AbrasiveWearWarranty = _abrasiveWearWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(72));
			FadeWarranty = _fadeWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(73));
			FinishWarranty = _finishWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(74));
			GougeWarranty = _gougeWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(75));
			ManufacturingCommercial = _manufacturingCommercial = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(76));
			ManufacturingDefects = _manufacturingDefects = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(77));
			MildewWarranty = _mildewWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(78));
			MoistureWarranty = _moistureWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(79));
			OutdoorWarranty = _outdoorWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(80));
			RefinishingWarranty = _refinishingWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(81));
			SatisfactionWarranty = _satisfactionWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(82));
			ScuffingWarranty = _scuffingWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(83));
			SoilWarranty = _soilWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(84));
			StainWarranty = _stainWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(85));
			StaticWarranty = _staticWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(86));
			StructureWarranty = _structureWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(87));
			TextureCrushWarranty = _textureCrushWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(88));
			WearWarranty = _wearWarranty = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(89));
			FootageProgram = _footageProgram = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(90));
			BaseUnit = _baseUnit = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(91));
			PriceGroup = _priceGroup = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(92));
			BaseStyleName = _baseStyleName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(93));
			QualityRatingRank = _qualityRatingRank = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(94));
			ManufacturerID = _manufacturerID = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(95));
			fcB2BRollMin = _fcB2BRollMin = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(96));
			fcB2BSenderId = _fcB2BSenderId = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(97));
			fcB2BAccountNumber = _fcB2BAccountNumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(98));
			Supplier = _supplier = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(99));
			SupplierID = _supplierID = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(100));
			InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(101));
			// Ordinal 102. The audit columns are only ever filled from the database here; no code
			// in this class sends them.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 102);
			LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(103));
			// Ordinal 104, the last column. Its value becomes the concurrency token that Save's
			// UPDATE matches in its WHERE clause, so it must be loaded for an update of this
			// instance to find its row.
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 104);
	    }

		/// <summary>
		/// Copies another instance's values into this one's properties only, leaving the baseline
		/// fields alone. Every column whose value differs from the baseline therefore counts as
		/// changed, and the next Save writes it to this object's own row. SeqNum is not copied, so
		/// the target row stays the same.
		/// </summary>
		public void Merge(GW_Products gw_products)
		{
			// A null argument copies nothing. AddOnInit(false) is still called below.
			if (gw_products != null)
			{
			    // Only the properties are set here. For example, if this object was loaded with
			    // DivisionName "A" and the source has "B", the baseline stays "A", so Save emits
			    // [DivisionName]=@DivisionName.
			    InsertDate = gw_products.InsertDate;
			    ProductCode = gw_products.ProductCode;
			    DivisionName = gw_products.DivisionName;
			    DivisionCode = gw_products.DivisionCode;
			    RevelationStyleNumber = gw_products.RevelationStyleNumber;
			    ProductCategory = gw_products.ProductCategory;
			    ProductGroup = gw_products.ProductGroup;
			    ProductSurface = gw_products.ProductSurface;
			    CCADivStyleName = gw_products.CCADivStyleName;
			    CCADivStyleNumber = gw_products.CCADivStyleNumber;
			    CCADivCollectionName = gw_products.CCADivCollectionName;
			    Manufacturer = gw_products.Manufacturer;
			    ManufacturerStyleName = gw_products.ManufacturerStyleName;
			    ManufacturerStyleNumber = gw_products.ManufacturerStyleNumber;
			    ManufacturerCollectionName = gw_products.ManufacturerCollectionName;
			    QualityRating = gw_products.QualityRating;
			    Unused = gw_products.Unused;
			    Unused1 = gw_products.Unused1;
			    BackingType = gw_products.BackingType;
			    FiberBrand = gw_products.FiberBrand;
			    FiberCompany = gw_products.FiberCompany;
			    FiberComposition = gw_products.FiberComposition;
			    ManufacturingMethod = gw_products.ManufacturingMethod;
			    StainTreatment = gw_products.StainTreatment;
			    Yarn = gw_products.Yarn;
			    PileHeight = gw_products.PileHeight;
			    Stitches = gw_products.Stitches;
			    FaceWeight = gw_products.FaceWeight;
			    YarnTwist = gw_products.YarnTwist;
			    StandardRollLength = gw_products.StandardRollLength;
			    PatternDropCode = gw_products.PatternDropCode;
			    MatchLength = gw_products.MatchLength;
			    MatchWidth = gw_products.MatchWidth;
			    SoftFiber = gw_products.SoftFiber;
			    FHACertified = gw_products.FHACertified;
			    Species = gw_products.Species;
			    GaugedUngauged = gw_products.GaugedUngauged;
			    // The Date values are assigned as they are, so after the merge both objects hold
			    // the same Date values.
			    MfgDateStopped = gw_products.MfgDateStopped;
			    MfgStoppedReason = gw_products.MfgStoppedReason;
			    CCADivDateStopped = gw_products.CCADivDateStopped;
			    CCADivStoppedReason = gw_products.CCADivStoppedReason;
			    Click = gw_products.Click;
			    Floating = gw_products.Floating;
			    GlueDown = gw_products.GlueDown;
			    NailDown = gw_products.NailDown;
			    Staple = gw_products.Staple;
			    LockingType = gw_products.LockingType;
			    RecommendedForCounterTops = gw_products.RecommendedForCounterTops;
			    RecommendedOutdoors = gw_products.RecommendedOutdoors;
			    AbsorptionScale = gw_products.AbsorptionScale;
			    CommerciallyApproved = gw_products.CommerciallyApproved;
			    Commercial = gw_products.Commercial;
			    CountryOfOrigin = gw_products.CountryOfOrigin;
			    DPLHPL = gw_products.DPLHPL;
			    EdgeProfile = gw_products.EdgeProfile;
			    EndProfile = gw_products.EndProfile;
			    FloorTile = gw_products.FloorTile;
			    PEIRating = gw_products.PEIRating;
			    Rectified = gw_products.Rectified;
			    ShadeVariation = gw_products.ShadeVariation;
			    SlipResistance = gw_products.SlipResistance;
			    WallTile = gw_products.WallTile;
			    GlossLevel = gw_products.GlossLevel;
			    Density = gw_products.Density;
			    GreenSelect = gw_products.GreenSelect;
			    GradeLevel = gw_products.GradeLevel;
			    Finish = gw_products.Finish;
			    HardnessRating = gw_products.HardnessRating;
			    Cut = gw_products.Cut;
			    WearLayerThickness = gw_products.WearLayerThickness;
			    WearLayerType = gw_products.WearLayerType;
			    AbrasiveWearWarranty = gw_products.AbrasiveWearWarranty;
			    FadeWarranty = gw_products.FadeWarranty;
			    FinishWarranty = gw_products.FinishWarranty;
			    GougeWarranty = gw_products.GougeWarranty;
			    ManufacturingCommercial = gw_products.ManufacturingCommercial;
			    ManufacturingDefects = gw_products.ManufacturingDefects;
			    MildewWarranty = gw_products.MildewWarranty;
			    MoistureWarranty = gw_products.MoistureWarranty;
			    OutdoorWarranty = gw_products.OutdoorWarranty;
			    RefinishingWarranty = gw_products.RefinishingWarranty;
			    SatisfactionWarranty = gw_products.SatisfactionWarranty;
			    ScuffingWarranty = gw_products.ScuffingWarranty;
			    SoilWarranty = gw_products.SoilWarranty;
			    StainWarranty = gw_products.StainWarranty;
			    StaticWarranty = gw_products.StaticWarranty;
			    StructureWarranty = gw_products.StructureWarranty;
			    TextureCrushWarranty = gw_products.TextureCrushWarranty;
			    WearWarranty = gw_products.WearWarranty;
			    FootageProgram = gw_products.FootageProgram;
			    BaseUnit = gw_products.BaseUnit;
			    PriceGroup = gw_products.PriceGroup;
			    BaseStyleName = gw_products.BaseStyleName;
			    QualityRatingRank = gw_products.QualityRatingRank;
			    ManufacturerID = gw_products.ManufacturerID;
			    fcB2BRollMin = gw_products.fcB2BRollMin;
			    fcB2BSenderId = gw_products.fcB2BSenderId;
			    fcB2BAccountNumber = gw_products.fcB2BAccountNumber;
			    Supplier = gw_products.Supplier;
			    SupplierID = gw_products.SupplierID;
			    // The audit properties are copied too. They never appear in a SET list, so the
			    // copied values are not written. They can still matter because of
			    // LastChangedDateTime below.
			    InsertedBy = gw_products.InsertedBy;
			    InsertedDateTime = gw_products.InsertedDateTime;
			    LastChangedBy = gw_products.LastChangedBy;
			    // Save's WHERE clause uses the LastChangedDateTime property, not the baseline
			    // field. After a merge, the row must match the source's LastChangedDateTime for
			    // the UPDATE to hit it.
			    LastChangedDateTime = gw_products.LastChangedDateTime;
			}
			// Sits outside the null check, so it runs whether or not anything was merged.
			AddOnInit(false);
		}

		/// <summary>
		/// Writes this object to the table and returns one OperationResponseList that holds
		/// validation results, the SQL outcome, or a caught exception. An object with SeqNum 0 is
		/// inserted and gets its new key. Any other object gets an UPDATE of its changed columns,
		/// guarded by its LastChangedDateTime. In both cases a successful write is followed by
		/// Refresh. When validation or an earlier step reports an error, no SQL runs and PostSave
		/// is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until the branch knows whether this is an Update or an Insert. The catch
			// block checks for null so it can still return a response if the exception happens
			// before either branch builds one.
			OperationResponseList response = null;
			IDataValidator dataValidator = null;
			try {
				// The command comes from DbLogon.SqlCommand and is disposed when the block ends,
				// including when an exception escapes to the catch below.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The branch is chosen only by SeqNum being nonzero. An object built by the
					// copy constructor with clearPrimaryKey false, or one that was loaded, goes
					// down the UPDATE path.
					if (ExistsInDatabase)
					{
						// The response is tagged as an Update before PreSave and validation run,
						// so both see which operation is in progress.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it changes on the object is
						// what gets validated and written. Anything it adds to the response counts
						// toward IsError below.
						PreSave(response, skipValidation);
						// When skipValidation is true, the validator is never created and only
						// PreSave's contribution decides whether the write goes ahead.
						if (! skipValidation)
						{
							dataValidator = GetDataValidator();
							// Validation results are attached to the response, and any error among
							// them makes IsError true, which stops the SQL below.
							response.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						// An error from PreSave or validation skips the SQL and also the PostSave
						// call, so the response comes back with only those results.
						if (! response.IsError)
						{
							// first decides whether a comma goes before the next assignment, and
							// pendingWrite records whether any column changed at all. Every
							// changed-column block below sets both.
							bool first = true;
							bool pendingWrite = false;
							// The SET list starts empty. Each block below appends one assignment
							// only if its property differs from its baseline field, so an update
							// sends just the edited columns.
							cmd.CommandText = "UPDATE [dbo].[GW_Products] SET ";
							// DateTime? comparison is lifted, so this block fires when exactly one
							// side is null or both hold different instants.
							if (InsertDate != _insertDate)
							{
								// Worked example: if only DivisionName and Yarn changed, the text
								// becomes UPDATE [dbo].[GW_Products] SET
								// [DivisionName]=@DivisionName,[Yarn]=@Yarn, and then the WHERE
								// part is appended.
								cmd.CommandText += (first ? "" : ",") + "[InsertDate]=@InsertDate";
								// The date is passed without a type or size, unlike the strings,
								// leaving the parameter type to SqlHelper's overload for untyped
								// values.
								SqlHelper.AddWithValue(cmd, "@InsertDate", InsertDate);
								pendingWrite = true;
								first = false;
							}
							// String inequality in C# compares contents, so re-assigning an equal
							// string does not add the column. Setting a property to null where the
							// baseline is "" does add it, since the two compare unequal.
							if (ProductCode != _productCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProductCode]=@ProductCode";
								// The value goes through EvalSqlString before binding, and its
								// parameter is declared VarChar with PRODUCTCODE_SIZE (3). The
								// INSERT branch binds every string column the same way, so the two
								// paths send identical values.
								SqlHelper.AddWithValue(cmd, "@ProductCode", SqlDbType.VarChar, PRODUCTCODE_SIZE, EvalSqlString(false, true, ProductCode));
								pendingWrite = true;
								first = false;
							}
							if (DivisionName != _divisionName)
							{
								cmd.CommandText += (first ? "" : ",") + "[DivisionName]=@DivisionName";
								// Same pattern as ProductCode, but with a declared length of 100.
								// Every string block that follows differs only in column name,
								// size constant and property.
								SqlHelper.AddWithValue(cmd, "@DivisionName", SqlDbType.VarChar, DIVISIONNAME_SIZE, EvalSqlString(false, true, DivisionName));
								pendingWrite = true;
								first = false;
							}
							if (DivisionCode != _divisionCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[DivisionCode]=@DivisionCode";
								SqlHelper.AddWithValue(cmd, "@DivisionCode", SqlDbType.VarChar, DIVISIONCODE_SIZE, EvalSqlString(false, true, DivisionCode));
								pendingWrite = true;
								first = false;
							}
							if (RevelationStyleNumber != _revelationStyleNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[RevelationStyleNumber]=@RevelationStyleNumber";
								SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
								pendingWrite = true;
								first = false;
							}
							if (ProductCategory != _productCategory)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProductCategory]=@ProductCategory";
								SqlHelper.AddWithValue(cmd, "@ProductCategory", SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, ProductCategory));
								pendingWrite = true;
								first = false;
							}
							if (ProductGroup != _productGroup)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProductGroup]=@ProductGroup";
								SqlHelper.AddWithValue(cmd, "@ProductGroup", SqlDbType.VarChar, PRODUCTGROUP_SIZE, EvalSqlString(false, true, ProductGroup));
								pendingWrite = true;
								first = false;
							}
							if (ProductSurface != _productSurface)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProductSurface]=@ProductSurface";
								SqlHelper.AddWithValue(cmd, "@ProductSurface", SqlDbType.VarChar, PRODUCTSURFACE_SIZE, EvalSqlString(false, true, ProductSurface));
								pendingWrite = true;
								first = false;
							}
							if (CCADivStyleName != _cCADivStyleName)
							{
								cmd.CommandText += (first ? "" : ",") + "[CCADivStyleName]=@CCADivStyleName";
								SqlHelper.AddWithValue(cmd, "@CCADivStyleName", SqlDbType.VarChar, CCADIVSTYLENAME_SIZE, EvalSqlString(false, true, CCADivStyleName));
								pendingWrite = true;
								first = false;
							}
							if (CCADivStyleNumber != _cCADivStyleNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[CCADivStyleNumber]=@CCADivStyleNumber";
								SqlHelper.AddWithValue(cmd, "@CCADivStyleNumber", SqlDbType.VarChar, CCADIVSTYLENUMBER_SIZE, EvalSqlString(false, true, CCADivStyleNumber));
								pendingWrite = true;
								first = false;
							}
							if (CCADivCollectionName != _cCADivCollectionName)
							{
								cmd.CommandText += (first ? "" : ",") + "[CCADivCollectionName]=@CCADivCollectionName";
								SqlHelper.AddWithValue(cmd, "@CCADivCollectionName", SqlDbType.VarChar, CCADIVCOLLECTIONNAME_SIZE, EvalSqlString(false, true, CCADivCollectionName));
								pendingWrite = true;
								first = false;
							}
							if (Manufacturer != _manufacturer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturerStyleName != _manufacturerStyleName)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturerStyleName]=@ManufacturerStyleName";
								SqlHelper.AddWithValue(cmd, "@ManufacturerStyleName", SqlDbType.VarChar, MANUFACTURERSTYLENAME_SIZE, EvalSqlString(false, true, ManufacturerStyleName));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturerStyleNumber != _manufacturerStyleNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturerStyleNumber]=@ManufacturerStyleNumber";
								SqlHelper.AddWithValue(cmd, "@ManufacturerStyleNumber", SqlDbType.VarChar, MANUFACTURERSTYLENUMBER_SIZE, EvalSqlString(false, true, ManufacturerStyleNumber));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturerCollectionName != _manufacturerCollectionName)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturerCollectionName]=@ManufacturerCollectionName";
								SqlHelper.AddWithValue(cmd, "@ManufacturerCollectionName", SqlDbType.VarChar, MANUFACTURERCOLLECTIONNAME_SIZE, EvalSqlString(false, true, ManufacturerCollectionName));
								pendingWrite = true;
								first = false;
							}
							if (QualityRating != _qualityRating)
							{
								cmd.CommandText += (first ? "" : ",") + "[QualityRating]=@QualityRating";
								SqlHelper.AddWithValue(cmd, "@QualityRating", SqlDbType.VarChar, QUALITYRATING_SIZE, EvalSqlString(false, true, QualityRating));
								pendingWrite = true;
								first = false;
							}
							if (Unused != _unused)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
								pendingWrite = true;
								first = false;
							}
							if (Unused1 != _unused1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unused1]=@Unused1";
								SqlHelper.AddWithValue(cmd, "@Unused1", SqlDbType.VarChar, UNUSED1_SIZE, EvalSqlString(false, true, Unused1));
								pendingWrite = true;
								first = false;
							}
							if (BackingType != _backingType)
							{
								cmd.CommandText += (first ? "" : ",") + "[BackingType]=@BackingType";
								SqlHelper.AddWithValue(cmd, "@BackingType", SqlDbType.VarChar, BACKINGTYPE_SIZE, EvalSqlString(false, true, BackingType));
								pendingWrite = true;
								first = false;
							}
							if (FiberBrand != _fiberBrand)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberBrand]=@FiberBrand";
								SqlHelper.AddWithValue(cmd, "@FiberBrand", SqlDbType.VarChar, FIBERBRAND_SIZE, EvalSqlString(false, true, FiberBrand));
								pendingWrite = true;
								first = false;
							}
							if (FiberCompany != _fiberCompany)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberCompany]=@FiberCompany";
								SqlHelper.AddWithValue(cmd, "@FiberCompany", SqlDbType.VarChar, FIBERCOMPANY_SIZE, EvalSqlString(false, true, FiberCompany));
								pendingWrite = true;
								first = false;
							}
							if (FiberComposition != _fiberComposition)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberComposition]=@FiberComposition";
								SqlHelper.AddWithValue(cmd, "@FiberComposition", SqlDbType.VarChar, FIBERCOMPOSITION_SIZE, EvalSqlString(false, true, FiberComposition));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturingMethod != _manufacturingMethod)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturingMethod]=@ManufacturingMethod";
								SqlHelper.AddWithValue(cmd, "@ManufacturingMethod", SqlDbType.VarChar, MANUFACTURINGMETHOD_SIZE, EvalSqlString(false, true, ManufacturingMethod));
								pendingWrite = true;
								first = false;
							}
							if (StainTreatment != _stainTreatment)
							{
								cmd.CommandText += (first ? "" : ",") + "[StainTreatment]=@StainTreatment";
								SqlHelper.AddWithValue(cmd, "@StainTreatment", SqlDbType.VarChar, STAINTREATMENT_SIZE, EvalSqlString(false, true, StainTreatment));
								pendingWrite = true;
								first = false;
							}
							if (Yarn != _yarn)
							{
								cmd.CommandText += (first ? "" : ",") + "[Yarn]=@Yarn";
								SqlHelper.AddWithValue(cmd, "@Yarn", SqlDbType.VarChar, YARN_SIZE, EvalSqlString(false, true, Yarn));
								pendingWrite = true;
								first = false;
							}
							if (PileHeight != _pileHeight)
							{
								cmd.CommandText += (first ? "" : ",") + "[PileHeight]=@PileHeight";
								SqlHelper.AddWithValue(cmd, "@PileHeight", SqlDbType.VarChar, PILEHEIGHT_SIZE, EvalSqlString(false, true, PileHeight));
								pendingWrite = true;
								first = false;
							}
							if (Stitches != _stitches)
							{
								cmd.CommandText += (first ? "" : ",") + "[Stitches]=@Stitches";
								SqlHelper.AddWithValue(cmd, "@Stitches", SqlDbType.VarChar, STITCHES_SIZE, EvalSqlString(false, true, Stitches));
								pendingWrite = true;
								first = false;
							}
							if (FaceWeight != _faceWeight)
							{
								cmd.CommandText += (first ? "" : ",") + "[FaceWeight]=@FaceWeight";
								SqlHelper.AddWithValue(cmd, "@FaceWeight", SqlDbType.VarChar, FACEWEIGHT_SIZE, EvalSqlString(false, true, FaceWeight));
								pendingWrite = true;
								first = false;
							}
							if (YarnTwist != _yarnTwist)
							{
								cmd.CommandText += (first ? "" : ",") + "[YarnTwist]=@YarnTwist";
								SqlHelper.AddWithValue(cmd, "@YarnTwist", SqlDbType.VarChar, YARNTWIST_SIZE, EvalSqlString(false, true, YarnTwist));
								pendingWrite = true;
								first = false;
							}
							if (StandardRollLength != _standardRollLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[StandardRollLength]=@StandardRollLength";
								SqlHelper.AddWithValue(cmd, "@StandardRollLength", SqlDbType.VarChar, STANDARDROLLLENGTH_SIZE, EvalSqlString(false, true, StandardRollLength));
								pendingWrite = true;
								first = false;
							}
							if (PatternDropCode != _patternDropCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[PatternDropCode]=@PatternDropCode";
								SqlHelper.AddWithValue(cmd, "@PatternDropCode", SqlDbType.VarChar, PATTERNDROPCODE_SIZE, EvalSqlString(false, true, PatternDropCode));
								pendingWrite = true;
								first = false;
							}
							if (MatchLength != _matchLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[MatchLength]=@MatchLength";
								SqlHelper.AddWithValue(cmd, "@MatchLength", SqlDbType.VarChar, MATCHLENGTH_SIZE, EvalSqlString(false, true, MatchLength));
								pendingWrite = true;
								first = false;
							}
							if (MatchWidth != _matchWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[MatchWidth]=@MatchWidth";
								SqlHelper.AddWithValue(cmd, "@MatchWidth", SqlDbType.VarChar, MATCHWIDTH_SIZE, EvalSqlString(false, true, MatchWidth));
								pendingWrite = true;
								first = false;
							}
							if (SoftFiber != _softFiber)
							{
								cmd.CommandText += (first ? "" : ",") + "[SoftFiber]=@SoftFiber";
								SqlHelper.AddWithValue(cmd, "@SoftFiber", SqlDbType.VarChar, SOFTFIBER_SIZE, EvalSqlString(false, true, SoftFiber));
								pendingWrite = true;
								first = false;
							}
							if (FHACertified != _fHACertified)
							{
								cmd.CommandText += (first ? "" : ",") + "[FHACertified]=@FHACertified";
								SqlHelper.AddWithValue(cmd, "@FHACertified", SqlDbType.VarChar, FHACERTIFIED_SIZE, EvalSqlString(false, true, FHACertified));
								pendingWrite = true;
								first = false;
							}
							if (Species != _species)
							{
								cmd.CommandText += (first ? "" : ",") + "[Species]=@Species";
								SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, SPECIES_SIZE, EvalSqlString(false, true, Species));
								pendingWrite = true;
								first = false;
							}
							if (GaugedUngauged != _gaugedUngauged)
							{
								cmd.CommandText += (first ? "" : ",") + "[GaugedUngauged]=@GaugedUngauged";
								SqlHelper.AddWithValue(cmd, "@GaugedUngauged", SqlDbType.VarChar, GAUGEDUNGAUGED_SIZE, EvalSqlString(false, true, GaugedUngauged));
								pendingWrite = true;
								first = false;
							}
							// The != here resolves to whatever equality operator the Date type
							// defines. Without one, it would be reference comparison, and a Date
							// instance freshly parsed in Init would count as changed whenever a
							// caller assigns an equal but distinct Date.
							if (MfgDateStopped != _mfgDateStopped)
							{
								cmd.CommandText += (first ? "" : ",") + "[MfgDateStopped]=@MfgDateStopped";
								// Bound without an explicit SqlDbType, like InsertDate, so the
								// parameter type comes from the helper's handling of a Date value.
								SqlHelper.AddWithValue(cmd, "@MfgDateStopped", MfgDateStopped);
								pendingWrite = true;
								first = false;
							}
							if (MfgStoppedReason != _mfgStoppedReason)
							{
								cmd.CommandText += (first ? "" : ",") + "[MfgStoppedReason]=@MfgStoppedReason";
								SqlHelper.AddWithValue(cmd, "@MfgStoppedReason", SqlDbType.VarChar, MFGSTOPPEDREASON_SIZE, EvalSqlString(false, true, MfgStoppedReason));
								pendingWrite = true;
								first = false;
							}
							// Second stop date, compared and bound the same way as MfgDateStopped.
							if (CCADivDateStopped != _cCADivDateStopped)
							{
								cmd.CommandText += (first ? "" : ",") + "[CCADivDateStopped]=@CCADivDateStopped";
								SqlHelper.AddWithValue(cmd, "@CCADivDateStopped", CCADivDateStopped);
								pendingWrite = true;
								first = false;
							}
							if (CCADivStoppedReason != _cCADivStoppedReason)
							{
								cmd.CommandText += (first ? "" : ",") + "[CCADivStoppedReason]=@CCADivStoppedReason";
								SqlHelper.AddWithValue(cmd, "@CCADivStoppedReason", SqlDbType.VarChar, CCADIVSTOPPEDREASON_SIZE, EvalSqlString(false, true, CCADivStoppedReason));
								pendingWrite = true;
								first = false;
							}
							if (Click != _click)
							{
								cmd.CommandText += (first ? "" : ",") + "[Click]=@Click";
								SqlHelper.AddWithValue(cmd, "@Click", SqlDbType.VarChar, CLICK_SIZE, EvalSqlString(false, true, Click));
								pendingWrite = true;
								first = false;
							}
							if (Floating != _floating)
							{
								cmd.CommandText += (first ? "" : ",") + "[Floating]=@Floating";
								SqlHelper.AddWithValue(cmd, "@Floating", SqlDbType.VarChar, FLOATING_SIZE, EvalSqlString(false, true, Floating));
								pendingWrite = true;
								first = false;
							}
							if (GlueDown != _glueDown)
							{
								cmd.CommandText += (first ? "" : ",") + "[GlueDown]=@GlueDown";
								SqlHelper.AddWithValue(cmd, "@GlueDown", SqlDbType.VarChar, GLUEDOWN_SIZE, EvalSqlString(false, true, GlueDown));
								pendingWrite = true;
								first = false;
							}
							if (NailDown != _nailDown)
							{
								cmd.CommandText += (first ? "" : ",") + "[NailDown]=@NailDown";
								SqlHelper.AddWithValue(cmd, "@NailDown", SqlDbType.VarChar, NAILDOWN_SIZE, EvalSqlString(false, true, NailDown));
								pendingWrite = true;
								first = false;
							}
							if (Staple != _staple)
							{
								cmd.CommandText += (first ? "" : ",") + "[Staple]=@Staple";
								SqlHelper.AddWithValue(cmd, "@Staple", SqlDbType.VarChar, STAPLE_SIZE, EvalSqlString(false, true, Staple));
								pendingWrite = true;
								first = false;
							}
							if (LockingType != _lockingType)
							{
								cmd.CommandText += (first ? "" : ",") + "[LockingType]=@LockingType";
								SqlHelper.AddWithValue(cmd, "@LockingType", SqlDbType.VarChar, LOCKINGTYPE_SIZE, EvalSqlString(false, true, LockingType));
								pendingWrite = true;
								first = false;
							}
							if (RecommendedForCounterTops != _recommendedForCounterTops)
							{
								cmd.CommandText += (first ? "" : ",") + "[RecommendedForCounterTops]=@RecommendedForCounterTops";
								SqlHelper.AddWithValue(cmd, "@RecommendedForCounterTops", SqlDbType.VarChar, RECOMMENDEDFORCOUNTERTOPS_SIZE, EvalSqlString(false, true, RecommendedForCounterTops));
								pendingWrite = true;
								first = false;
							}
							if (RecommendedOutdoors != _recommendedOutdoors)
							{
								cmd.CommandText += (first ? "" : ",") + "[RecommendedOutdoors]=@RecommendedOutdoors";
								SqlHelper.AddWithValue(cmd, "@RecommendedOutdoors", SqlDbType.VarChar, RECOMMENDEDOUTDOORS_SIZE, EvalSqlString(false, true, RecommendedOutdoors));
								pendingWrite = true;
								first = false;
							}
							if (AbsorptionScale != _absorptionScale)
							{
								cmd.CommandText += (first ? "" : ",") + "[AbsorptionScale]=@AbsorptionScale";
								SqlHelper.AddWithValue(cmd, "@AbsorptionScale", SqlDbType.VarChar, ABSORPTIONSCALE_SIZE, EvalSqlString(false, true, AbsorptionScale));
								pendingWrite = true;
								first = false;
							}
							if (CommerciallyApproved != _commerciallyApproved)
							{
								cmd.CommandText += (first ? "" : ",") + "[CommerciallyApproved]=@CommerciallyApproved";
								SqlHelper.AddWithValue(cmd, "@CommerciallyApproved", SqlDbType.VarChar, COMMERCIALLYAPPROVED_SIZE, EvalSqlString(false, true, CommerciallyApproved));
								pendingWrite = true;
								first = false;
							}
							if (Commercial != _commercial)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commercial]=@Commercial";
								SqlHelper.AddWithValue(cmd, "@Commercial", SqlDbType.VarChar, COMMERCIAL_SIZE, EvalSqlString(false, true, Commercial));
								pendingWrite = true;
								first = false;
							}
							if (CountryOfOrigin != _countryOfOrigin)
							{
								cmd.CommandText += (first ? "" : ",") + "[CountryOfOrigin]=@CountryOfOrigin";
								SqlHelper.AddWithValue(cmd, "@CountryOfOrigin", SqlDbType.VarChar, COUNTRYOFORIGIN_SIZE, EvalSqlString(false, true, CountryOfOrigin));
								pendingWrite = true;
								first = false;
							}
							if (DPLHPL != _dPLHPL)
							{
								cmd.CommandText += (first ? "" : ",") + "[DPLHPL]=@DPLHPL";
								SqlHelper.AddWithValue(cmd, "@DPLHPL", SqlDbType.VarChar, DPLHPL_SIZE, EvalSqlString(false, true, DPLHPL));
								pendingWrite = true;
								first = false;
							}
							if (EdgeProfile != _edgeProfile)
							{
								cmd.CommandText += (first ? "" : ",") + "[EdgeProfile]=@EdgeProfile";
								SqlHelper.AddWithValue(cmd, "@EdgeProfile", SqlDbType.VarChar, EDGEPROFILE_SIZE, EvalSqlString(false, true, EdgeProfile));
								pendingWrite = true;
								first = false;
							}
							if (EndProfile != _endProfile)
							{
								cmd.CommandText += (first ? "" : ",") + "[EndProfile]=@EndProfile";
								SqlHelper.AddWithValue(cmd, "@EndProfile", SqlDbType.VarChar, ENDPROFILE_SIZE, EvalSqlString(false, true, EndProfile));
								pendingWrite = true;
								first = false;
							}
							if (FloorTile != _floorTile)
							{
								cmd.CommandText += (first ? "" : ",") + "[FloorTile]=@FloorTile";
								SqlHelper.AddWithValue(cmd, "@FloorTile", SqlDbType.VarChar, FLOORTILE_SIZE, EvalSqlString(false, true, FloorTile));
								pendingWrite = true;
								first = false;
							}
							if (PEIRating != _pEIRating)
							{
								cmd.CommandText += (first ? "" : ",") + "[PEIRating]=@PEIRating";
								SqlHelper.AddWithValue(cmd, "@PEIRating", SqlDbType.VarChar, PEIRATING_SIZE, EvalSqlString(false, true, PEIRating));
								pendingWrite = true;
								first = false;
							}
							if (Rectified != _rectified)
							{
								cmd.CommandText += (first ? "" : ",") + "[Rectified]=@Rectified";
								SqlHelper.AddWithValue(cmd, "@Rectified", SqlDbType.VarChar, RECTIFIED_SIZE, EvalSqlString(false, true, Rectified));
								pendingWrite = true;
								first = false;
							}
							if (ShadeVariation != _shadeVariation)
							{
								cmd.CommandText += (first ? "" : ",") + "[ShadeVariation]=@ShadeVariation";
								SqlHelper.AddWithValue(cmd, "@ShadeVariation", SqlDbType.VarChar, SHADEVARIATION_SIZE, EvalSqlString(false, true, ShadeVariation));
								pendingWrite = true;
								first = false;
							}
							if (SlipResistance != _slipResistance)
							{
								cmd.CommandText += (first ? "" : ",") + "[SlipResistance]=@SlipResistance";
								SqlHelper.AddWithValue(cmd, "@SlipResistance", SqlDbType.VarChar, SLIPRESISTANCE_SIZE, EvalSqlString(false, true, SlipResistance));
								pendingWrite = true;
								first = false;
							}
							if (WallTile != _wallTile)
							{
								cmd.CommandText += (first ? "" : ",") + "[WallTile]=@WallTile";
								SqlHelper.AddWithValue(cmd, "@WallTile", SqlDbType.VarChar, WALLTILE_SIZE, EvalSqlString(false, true, WallTile));
								pendingWrite = true;
								first = false;
							}
							if (GlossLevel != _glossLevel)
							{
								cmd.CommandText += (first ? "" : ",") + "[GlossLevel]=@GlossLevel";
								SqlHelper.AddWithValue(cmd, "@GlossLevel", SqlDbType.VarChar, GLOSSLEVEL_SIZE, EvalSqlString(false, true, GlossLevel));
								pendingWrite = true;
								first = false;
							}
							if (Density != _density)
							{
								cmd.CommandText += (first ? "" : ",") + "[Density]=@Density";
								SqlHelper.AddWithValue(cmd, "@Density", SqlDbType.VarChar, DENSITY_SIZE, EvalSqlString(false, true, Density));
								pendingWrite = true;
								first = false;
							}
							if (GreenSelect != _greenSelect)
							{
								cmd.CommandText += (first ? "" : ",") + "[GreenSelect]=@GreenSelect";
								SqlHelper.AddWithValue(cmd, "@GreenSelect", SqlDbType.VarChar, GREENSELECT_SIZE, EvalSqlString(false, true, GreenSelect));
								pendingWrite = true;
								first = false;
							}
							if (GradeLevel != _gradeLevel)
							{
								cmd.CommandText += (first ? "" : ",") + "[GradeLevel]=@GradeLevel";
								SqlHelper.AddWithValue(cmd, "@GradeLevel", SqlDbType.VarChar, GRADELEVEL_SIZE, EvalSqlString(false, true, GradeLevel));
								pendingWrite = true;
								first = false;
							}
							if (Finish != _finish)
							{
								cmd.CommandText += (first ? "" : ",") + "[Finish]=@Finish";
								SqlHelper.AddWithValue(cmd, "@Finish", SqlDbType.VarChar, FINISH_SIZE, EvalSqlString(false, true, Finish));
								pendingWrite = true;
								first = false;
							}
							if (HardnessRating != _hardnessRating)
							{
								cmd.CommandText += (first ? "" : ",") + "[HardnessRating]=@HardnessRating";
								SqlHelper.AddWithValue(cmd, "@HardnessRating", SqlDbType.VarChar, HARDNESSRATING_SIZE, EvalSqlString(false, true, HardnessRating));
								pendingWrite = true;
								first = false;
							}
							if (Cut != _cut)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cut]=@Cut";
								SqlHelper.AddWithValue(cmd, "@Cut", SqlDbType.VarChar, CUT_SIZE, EvalSqlString(false, true, Cut));
								pendingWrite = true;
								first = false;
							}
							if (WearLayerThickness != _wearLayerThickness)
							{
								cmd.CommandText += (first ? "" : ",") + "[WearLayerThickness]=@WearLayerThickness";
								SqlHelper.AddWithValue(cmd, "@WearLayerThickness", SqlDbType.VarChar, WEARLAYERTHICKNESS_SIZE, EvalSqlString(false, true, WearLayerThickness));
								pendingWrite = true;
								first = false;
							}
							if (WearLayerType != _wearLayerType)
							{
								cmd.CommandText += (first ? "" : ",") + "[WearLayerType]=@WearLayerType";
								SqlHelper.AddWithValue(cmd, "@WearLayerType", SqlDbType.VarChar, WEARLAYERTYPE_SIZE, EvalSqlString(false, true, WearLayerType));
								pendingWrite = true;
								first = false;
							}
							if (AbrasiveWearWarranty != _abrasiveWearWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[AbrasiveWearWarranty]=@AbrasiveWearWarranty";
								SqlHelper.AddWithValue(cmd, "@AbrasiveWearWarranty", SqlDbType.VarChar, ABRASIVEWEARWARRANTY_SIZE, EvalSqlString(false, true, AbrasiveWearWarranty));
								pendingWrite = true;
								first = false;
							}
							if (FadeWarranty != _fadeWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[FadeWarranty]=@FadeWarranty";
								SqlHelper.AddWithValue(cmd, "@FadeWarranty", SqlDbType.VarChar, FADEWARRANTY_SIZE, EvalSqlString(false, true, FadeWarranty));
								pendingWrite = true;
								first = false;
							}
							if (FinishWarranty != _finishWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[FinishWarranty]=@FinishWarranty";
								SqlHelper.AddWithValue(cmd, "@FinishWarranty", SqlDbType.VarChar, FINISHWARRANTY_SIZE, EvalSqlString(false, true, FinishWarranty));
								pendingWrite = true;
								first = false;
							}
							if (GougeWarranty != _gougeWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[GougeWarranty]=@GougeWarranty";
								SqlHelper.AddWithValue(cmd, "@GougeWarranty", SqlDbType.VarChar, GOUGEWARRANTY_SIZE, EvalSqlString(false, true, GougeWarranty));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturingCommercial != _manufacturingCommercial)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturingCommercial]=@ManufacturingCommercial";
								SqlHelper.AddWithValue(cmd, "@ManufacturingCommercial", SqlDbType.VarChar, MANUFACTURINGCOMMERCIAL_SIZE, EvalSqlString(false, true, ManufacturingCommercial));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturingDefects != _manufacturingDefects)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturingDefects]=@ManufacturingDefects";
								SqlHelper.AddWithValue(cmd, "@ManufacturingDefects", SqlDbType.VarChar, MANUFACTURINGDEFECTS_SIZE, EvalSqlString(false, true, ManufacturingDefects));
								pendingWrite = true;
								first = false;
							}
							if (MildewWarranty != _mildewWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[MildewWarranty]=@MildewWarranty";
								SqlHelper.AddWithValue(cmd, "@MildewWarranty", SqlDbType.VarChar, MILDEWWARRANTY_SIZE, EvalSqlString(false, true, MildewWarranty));
								pendingWrite = true;
								first = false;
							}
							if (MoistureWarranty != _moistureWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[MoistureWarranty]=@MoistureWarranty";
								SqlHelper.AddWithValue(cmd, "@MoistureWarranty", SqlDbType.VarChar, MOISTUREWARRANTY_SIZE, EvalSqlString(false, true, MoistureWarranty));
								pendingWrite = true;
								first = false;
							}
							if (OutdoorWarranty != _outdoorWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[OutdoorWarranty]=@OutdoorWarranty";
								SqlHelper.AddWithValue(cmd, "@OutdoorWarranty", SqlDbType.VarChar, OUTDOORWARRANTY_SIZE, EvalSqlString(false, true, OutdoorWarranty));
								pendingWrite = true;
								first = false;
							}
							if (RefinishingWarranty != _refinishingWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[RefinishingWarranty]=@RefinishingWarranty";
								SqlHelper.AddWithValue(cmd, "@RefinishingWarranty", SqlDbType.VarChar, REFINISHINGWARRANTY_SIZE, EvalSqlString(false, true, RefinishingWarranty));
								pendingWrite = true;
								first = false;
							}
							if (SatisfactionWarranty != _satisfactionWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[SatisfactionWarranty]=@SatisfactionWarranty";
								SqlHelper.AddWithValue(cmd, "@SatisfactionWarranty", SqlDbType.VarChar, SATISFACTIONWARRANTY_SIZE, EvalSqlString(false, true, SatisfactionWarranty));
								pendingWrite = true;
								first = false;
							}
							if (ScuffingWarranty != _scuffingWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[ScuffingWarranty]=@ScuffingWarranty";
								SqlHelper.AddWithValue(cmd, "@ScuffingWarranty", SqlDbType.VarChar, SCUFFINGWARRANTY_SIZE, EvalSqlString(false, true, ScuffingWarranty));
								pendingWrite = true;
								first = false;
							}
							if (SoilWarranty != _soilWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[SoilWarranty]=@SoilWarranty";
								SqlHelper.AddWithValue(cmd, "@SoilWarranty", SqlDbType.VarChar, SOILWARRANTY_SIZE, EvalSqlString(false, true, SoilWarranty));
								pendingWrite = true;
								first = false;
							}
							if (StainWarranty != _stainWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[StainWarranty]=@StainWarranty";
								SqlHelper.AddWithValue(cmd, "@StainWarranty", SqlDbType.VarChar, STAINWARRANTY_SIZE, EvalSqlString(false, true, StainWarranty));
								pendingWrite = true;
								first = false;
							}
							if (StaticWarranty != _staticWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[StaticWarranty]=@StaticWarranty";
								SqlHelper.AddWithValue(cmd, "@StaticWarranty", SqlDbType.VarChar, STATICWARRANTY_SIZE, EvalSqlString(false, true, StaticWarranty));
								pendingWrite = true;
								first = false;
							}
							if (StructureWarranty != _structureWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[StructureWarranty]=@StructureWarranty";
								SqlHelper.AddWithValue(cmd, "@StructureWarranty", SqlDbType.VarChar, STRUCTUREWARRANTY_SIZE, EvalSqlString(false, true, StructureWarranty));
								pendingWrite = true;
								first = false;
							}
							if (TextureCrushWarranty != _textureCrushWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[TextureCrushWarranty]=@TextureCrushWarranty";
								SqlHelper.AddWithValue(cmd, "@TextureCrushWarranty", SqlDbType.VarChar, TEXTURECRUSHWARRANTY_SIZE, EvalSqlString(false, true, TextureCrushWarranty));
								pendingWrite = true;
								first = false;
							}
							if (WearWarranty != _wearWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[WearWarranty]=@WearWarranty";
								SqlHelper.AddWithValue(cmd, "@WearWarranty", SqlDbType.VarChar, WEARWARRANTY_SIZE, EvalSqlString(false, true, WearWarranty));
								pendingWrite = true;
								first = false;
							}
							if (FootageProgram != _footageProgram)
							{
								cmd.CommandText += (first ? "" : ",") + "[FootageProgram]=@FootageProgram";
								SqlHelper.AddWithValue(cmd, "@FootageProgram", SqlDbType.VarChar, FOOTAGEPROGRAM_SIZE, EvalSqlString(false, true, FootageProgram));
								pendingWrite = true;
								first = false;
							}
							if (BaseUnit != _baseUnit)
							{
								cmd.CommandText += (first ? "" : ",") + "[BaseUnit]=@BaseUnit";
								SqlHelper.AddWithValue(cmd, "@BaseUnit", SqlDbType.VarChar, BASEUNIT_SIZE, EvalSqlString(false, true, BaseUnit));
								pendingWrite = true;
								first = false;
							}
							if (PriceGroup != _priceGroup)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceGroup]=@PriceGroup";
								SqlHelper.AddWithValue(cmd, "@PriceGroup", SqlDbType.VarChar, PRICEGROUP_SIZE, EvalSqlString(false, true, PriceGroup));
								pendingWrite = true;
								first = false;
							}
							if (BaseStyleName != _baseStyleName)
							{
								cmd.CommandText += (first ? "" : ",") + "[BaseStyleName]=@BaseStyleName";
								SqlHelper.AddWithValue(cmd, "@BaseStyleName", SqlDbType.VarChar, BASESTYLENAME_SIZE, EvalSqlString(false, true, BaseStyleName));
								pendingWrite = true;
								first = false;
							}
							if (QualityRatingRank != _qualityRatingRank)
							{
								cmd.CommandText += (first ? "" : ",") + "[QualityRatingRank]=@QualityRatingRank";
								SqlHelper.AddWithValue(cmd, "@QualityRatingRank", SqlDbType.VarChar, QUALITYRATINGRANK_SIZE, EvalSqlString(false, true, QualityRatingRank));
								pendingWrite = true;
								first = false;
							}
							if (ManufacturerID != _manufacturerID)
							{
								cmd.CommandText += (first ? "" : ",") + "[ManufacturerID]=@ManufacturerID";
								SqlHelper.AddWithValue(cmd, "@ManufacturerID", SqlDbType.VarChar, MANUFACTURERID_SIZE, EvalSqlString(false, true, ManufacturerID));
								pendingWrite = true;
								first = false;
							}
							if (fcB2BRollMin != _fcB2BRollMin)
							{
								cmd.CommandText += (first ? "" : ",") + "[fcB2BRollMin]=@fcB2BRollMin";
								SqlHelper.AddWithValue(cmd, "@fcB2BRollMin", SqlDbType.VarChar, FCB2BROLLMIN_SIZE, EvalSqlString(false, true, fcB2BRollMin));
								pendingWrite = true;
								first = false;
							}
							if (fcB2BSenderId != _fcB2BSenderId)
							{
								cmd.CommandText += (first ? "" : ",") + "[fcB2BSenderId]=@fcB2BSenderId";
								SqlHelper.AddWithValue(cmd, "@fcB2BSenderId", SqlDbType.VarChar, FCB2BSENDERID_SIZE, EvalSqlString(false, true, fcB2BSenderId));
								pendingWrite = true;
								first = false;
							}
							if (fcB2BAccountNumber != _fcB2BAccountNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[fcB2BAccountNumber]=@fcB2BAccountNumber";
								SqlHelper.AddWithValue(cmd, "@fcB2BAccountNumber", SqlDbType.VarChar, FCB2BACCOUNTNUMBER_SIZE, EvalSqlString(false, true, fcB2BAccountNumber));
								pendingWrite = true;
								first = false;
							}
							if (Supplier != _supplier)
							{
								cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
								pendingWrite = true;
								first = false;
							}
							// SupplierID is the last column that can enter the SET list. SeqNum
							// and the four audit columns never do, so Save cannot change the key
							// or the audit values directly.
							if (SupplierID != _supplierID)
							{
								cmd.CommandText += (first ? "" : ",") + "[SupplierID]=@SupplierID";
								SqlHelper.AddWithValue(cmd, "@SupplierID", SqlDbType.VarChar, SUPPLIERID_SIZE, EvalSqlString(false, true, SupplierID));
								pendingWrite = true;
								first = false;
							}
							// The row is picked by SeqNum. The leading space keeps the WHERE apart
							// from the last assignment, and the trailing space keeps it apart from
							// the AND clause that follows.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// SeqNum is passed as a parameter rather than concatenated into the
							// text, like every other value in this method.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Optimistic concurrency: the UPDATE matches only if the row's
							// LastChangedDateTime still equals this object's. A null value needs
							// IS NULL, because = NULL is never true in SQL. If another writer has
							// since changed that column, the UPDATE affects zero rows.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// .Value unwraps the DateTime? safely here, because this branch
								// only runs when it is not null.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changes, the text ends up as SET followed directly by WHERE,
							// and it is never executed, because this guard skips it. PostSave
							// below still runs, so an unchanged object still counts as a
							// successful save.
							if (pendingWrite)
							{
								// The helper runs the command and reports errors through the
								// returned SqlResponse instead of throwing. The 1 is the second
								// argument the helper receives for this single-row update.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								// Refresh reloads all columns through Init, which resets the
								// baseline fields to the saved values, so a second Save with no
								// further edits writes nothing. It also brings in the new
								// LastChangedDateTime that the next update must match. Its true or
								// false result is not checked.
								if (! sqlResponse.IsError)
									Refresh();
							}
							// Runs only when PreSave and validation left no error, whether or not
							// any SQL ran, and receives the response with the write result added.
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// Same PreSave-then-validate sequence as the update branch, but tagged as
						// an Insert so the validator can apply insert rules.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (! skipValidation)
						{
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (! response.IsError)
						{
							// Lists every column except SeqNum and the four audit columns, in the
							// same order as the VALUES placeholders. The INSERT sends all of
							// these, changed or not, so empty properties go in as the "" or null
							// they were initialised to.
							cmd.CommandText = "INSERT INTO [dbo].[GW_Products] ([InsertDate],[ProductCode],[DivisionName],[DivisionCode],[RevelationStyleNumber],[ProductCategory],[ProductGroup],[ProductSurface],[CCADivStyleName],[CCADivStyleNumber],[CCADivCollectionName],[Manufacturer],[ManufacturerStyleName],[ManufacturerStyleNumber],[ManufacturerCollectionName],[QualityRating],[Unused],[Unused1],[BackingType],[FiberBrand],[FiberCompany],[FiberComposition],[ManufacturingMethod],[StainTreatment],[Yarn],[PileHeight],[Stitches],[FaceWeight],[YarnTwist],[StandardRollLength],[PatternDropCode],[MatchLength],[MatchWidth],[SoftFiber],[FHACertified],[Species],[GaugedUngauged],[MfgDateStopped],[MfgStoppedReason],[CCADivDateStopped],[CCADivStoppedReason],[Click],[Floating],[GlueDown],[NailDown],[Staple],[LockingType],[RecommendedForCounterTops],[RecommendedOutdoors],[AbsorptionScale],[CommerciallyApproved],[Commercial],[CountryOfOrigin],[DPLHPL],[EdgeProfile],[EndProfile],[FloorTile],[PEIRating],[Rectified],[ShadeVariation],[SlipResistance],[WallTile],[GlossLevel],[Density],[GreenSelect],[GradeLevel],[Finish],[HardnessRating],[Cut],[WearLayerThickness],[WearLayerType],[AbrasiveWearWarranty],[FadeWarranty],[FinishWarranty],[GougeWarranty],[ManufacturingCommercial],[ManufacturingDefects],[MildewWarranty],[MoistureWarranty],[OutdoorWarranty],[RefinishingWarranty],[SatisfactionWarranty],[ScuffingWarranty],[SoilWarranty],[StainWarranty],[StaticWarranty],[StructureWarranty],[TextureCrushWarranty],[WearWarranty],[FootageProgram],[BaseUnit],[PriceGroup],[BaseStyleName],[QualityRatingRank],[ManufacturerID],[fcB2BRollMin],[fcB2BSenderId],[fcB2BAccountNumber],[Supplier],[SupplierID]) VALUES (@InsertDate,@ProductCode,@DivisionName,@DivisionCode,@RevelationStyleNumber,@ProductCategory,@ProductGroup,@ProductSurface,@CCADivStyleName,@CCADivStyleNumber,@CCADivCollectionName,@Manufacturer,@ManufacturerStyleName,@ManufacturerStyleNumber,@ManufacturerCollectionName,@QualityRating,@Unused,@Unused1,@BackingType,@FiberBrand,@FiberCompany,@FiberComposition,@ManufacturingMethod,@StainTreatment,@Yarn,@PileHeight,@Stitches,@FaceWeight,@YarnTwist,@StandardRollLength,@PatternDropCode,@MatchLength,@MatchWidth,@SoftFiber,@FHACertified,@Species,@GaugedUngauged,@MfgDateStopped,@MfgStoppedReason,@CCADivDateStopped,@CCADivStoppedReason,@Click,@Floating,@GlueDown,@NailDown,@Staple,@LockingType,@RecommendedForCounterTops,@RecommendedOutdoors,@AbsorptionScale,@CommerciallyApproved,@Commercial,@CountryOfOrigin,@DPLHPL,@EdgeProfile,@EndProfile,@FloorTile,@PEIRating,@Rectified,@ShadeVariation,@SlipResistance,@WallTile,@GlossLevel,@Density,@GreenSelect,@GradeLevel,@Finish,@HardnessRating,@Cut,@WearLayerThickness,@WearLayerType,@AbrasiveWearWarranty,@FadeWarranty,@FinishWarranty,@GougeWarranty,@ManufacturingCommercial,@ManufacturingDefects,@MildewWarranty,@MoistureWarranty,@OutdoorWarranty,@RefinishingWarranty,@SatisfactionWarranty,@ScuffingWarranty,@SoilWarranty,@StainWarranty,@StaticWarranty,@StructureWarranty,@TextureCrushWarranty,@WearWarranty,@FootageProgram,@BaseUnit,@PriceGroup,@BaseStyleName,@QualityRatingRank,@ManufacturerID,@fcB2BRollMin,@fcB2BSenderId,@fcB2BAccountNumber,@Supplier,@SupplierID)";
							// Each placeholder in the VALUES list needs a parameter of the same
							// name. A column added to the text without one here makes SQL Server
							// reject the statement for an undeclared variable.
							SqlHelper.AddWithValue(cmd, "@InsertDate", InsertDate);
							SqlHelper.AddWithValue(cmd, "@ProductCode", SqlDbType.VarChar, PRODUCTCODE_SIZE, EvalSqlString(false, true, ProductCode));
							SqlHelper.AddWithValue(cmd, "@DivisionName", SqlDbType.VarChar, DIVISIONNAME_SIZE, EvalSqlString(false, true, DivisionName));
							SqlHelper.AddWithValue(cmd, "@DivisionCode", SqlDbType.VarChar, DIVISIONCODE_SIZE, EvalSqlString(false, true, DivisionCode));
							SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
							SqlHelper.AddWithValue(cmd, "@ProductCategory", SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, ProductCategory));
							SqlHelper.AddWithValue(cmd, "@ProductGroup", SqlDbType.VarChar, PRODUCTGROUP_SIZE, EvalSqlString(false, true, ProductGroup));
							SqlHelper.AddWithValue(cmd, "@ProductSurface", SqlDbType.VarChar, PRODUCTSURFACE_SIZE, EvalSqlString(false, true, ProductSurface));
							SqlHelper.AddWithValue(cmd, "@CCADivStyleName", SqlDbType.VarChar, CCADIVSTYLENAME_SIZE, EvalSqlString(false, true, CCADivStyleName));
							SqlHelper.AddWithValue(cmd, "@CCADivStyleNumber", SqlDbType.VarChar, CCADIVSTYLENUMBER_SIZE, EvalSqlString(false, true, CCADivStyleNumber));
							SqlHelper.AddWithValue(cmd, "@CCADivCollectionName", SqlDbType.VarChar, CCADIVCOLLECTIONNAME_SIZE, EvalSqlString(false, true, CCADivCollectionName));
							SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
							SqlHelper.AddWithValue(cmd, "@ManufacturerStyleName", SqlDbType.VarChar, MANUFACTURERSTYLENAME_SIZE, EvalSqlString(false, true, ManufacturerStyleName));
							SqlHelper.AddWithValue(cmd, "@ManufacturerStyleNumber", SqlDbType.VarChar, MANUFACTURERSTYLENUMBER_SIZE, EvalSqlString(false, true, ManufacturerStyleNumber));
							SqlHelper.AddWithValue(cmd, "@ManufacturerCollectionName", SqlDbType.VarChar, MANUFACTURERCOLLECTIONNAME_SIZE, EvalSqlString(false, true, ManufacturerCollectionName));
							SqlHelper.AddWithValue(cmd, "@QualityRating", SqlDbType.VarChar, QUALITYRATING_SIZE, EvalSqlString(false, true, QualityRating));
							SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
							SqlHelper.AddWithValue(cmd, "@Unused1", SqlDbType.VarChar, UNUSED1_SIZE, EvalSqlString(false, true, Unused1));
							SqlHelper.AddWithValue(cmd, "@BackingType", SqlDbType.VarChar, BACKINGTYPE_SIZE, EvalSqlString(false, true, BackingType));
							SqlHelper.AddWithValue(cmd, "@FiberBrand", SqlDbType.VarChar, FIBERBRAND_SIZE, EvalSqlString(false, true, FiberBrand));
							SqlHelper.AddWithValue(cmd, "@FiberCompany", SqlDbType.VarChar, FIBERCOMPANY_SIZE, EvalSqlString(false, true, FiberCompany));
							SqlHelper.AddWithValue(cmd, "@FiberComposition", SqlDbType.VarChar, FIBERCOMPOSITION_SIZE, EvalSqlString(false, true, FiberComposition));
							SqlHelper.AddWithValue(cmd, "@ManufacturingMethod", SqlDbType.VarChar, MANUFACTURINGMETHOD_SIZE, EvalSqlString(false, true, ManufacturingMethod));
							SqlHelper.AddWithValue(cmd, "@StainTreatment", SqlDbType.VarChar, STAINTREATMENT_SIZE, EvalSqlString(false, true, StainTreatment));
							SqlHelper.AddWithValue(cmd, "@Yarn", SqlDbType.VarChar, YARN_SIZE, EvalSqlString(false, true, Yarn));
							SqlHelper.AddWithValue(cmd, "@PileHeight", SqlDbType.VarChar, PILEHEIGHT_SIZE, EvalSqlString(false, true, PileHeight));
							SqlHelper.AddWithValue(cmd, "@Stitches", SqlDbType.VarChar, STITCHES_SIZE, EvalSqlString(false, true, Stitches));
							SqlHelper.AddWithValue(cmd, "@FaceWeight", SqlDbType.VarChar, FACEWEIGHT_SIZE, EvalSqlString(false, true, FaceWeight));
							SqlHelper.AddWithValue(cmd, "@YarnTwist", SqlDbType.VarChar, YARNTWIST_SIZE, EvalSqlString(false, true, YarnTwist));
							SqlHelper.AddWithValue(cmd, "@StandardRollLength", SqlDbType.VarChar, STANDARDROLLLENGTH_SIZE, EvalSqlString(false, true, StandardRollLength));
							SqlHelper.AddWithValue(cmd, "@PatternDropCode", SqlDbType.VarChar, PATTERNDROPCODE_SIZE, EvalSqlString(false, true, PatternDropCode));
							SqlHelper.AddWithValue(cmd, "@MatchLength", SqlDbType.VarChar, MATCHLENGTH_SIZE, EvalSqlString(false, true, MatchLength));
							SqlHelper.AddWithValue(cmd, "@MatchWidth", SqlDbType.VarChar, MATCHWIDTH_SIZE, EvalSqlString(false, true, MatchWidth));
							SqlHelper.AddWithValue(cmd, "@SoftFiber", SqlDbType.VarChar, SOFTFIBER_SIZE, EvalSqlString(false, true, SoftFiber));
							SqlHelper.AddWithValue(cmd, "@FHACertified", SqlDbType.VarChar, FHACERTIFIED_SIZE, EvalSqlString(false, true, FHACertified));
							SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, SPECIES_SIZE, EvalSqlString(false, true, Species));
							SqlHelper.AddWithValue(cmd, "@GaugedUngauged", SqlDbType.VarChar, GAUGEDUNGAUGED_SIZE, EvalSqlString(false, true, GaugedUngauged));
							// The Date columns are bound without an explicit type, as in the
							// UPDATE branch.
							SqlHelper.AddWithValue(cmd, "@MfgDateStopped", MfgDateStopped);
							SqlHelper.AddWithValue(cmd, "@MfgStoppedReason", SqlDbType.VarChar, MFGSTOPPEDREASON_SIZE, EvalSqlString(false, true, MfgStoppedReason));
							SqlHelper.AddWithValue(cmd, "@CCADivDateStopped", CCADivDateStopped);
							SqlHelper.AddWithValue(cmd, "@CCADivStoppedReason", SqlDbType.VarChar, CCADIVSTOPPEDREASON_SIZE, EvalSqlString(false, true, CCADivStoppedReason));
							SqlHelper.AddWithValue(cmd, "@Click", SqlDbType.VarChar, CLICK_SIZE, EvalSqlString(false, true, Click));
							SqlHelper.AddWithValue(cmd, "@Floating", SqlDbType.VarChar, FLOATING_SIZE, EvalSqlString(false, true, Floating));
							SqlHelper.AddWithValue(cmd, "@GlueDown", SqlDbType.VarChar, GLUEDOWN_SIZE, EvalSqlString(false, true, GlueDown));
							SqlHelper.AddWithValue(cmd, "@NailDown", SqlDbType.VarChar, NAILDOWN_SIZE, EvalSqlString(false, true, NailDown));
							SqlHelper.AddWithValue(cmd, "@Staple", SqlDbType.VarChar, STAPLE_SIZE, EvalSqlString(false, true, Staple));
							SqlHelper.AddWithValue(cmd, "@LockingType", SqlDbType.VarChar, LOCKINGTYPE_SIZE, EvalSqlString(false, true, LockingType));
							SqlHelper.AddWithValue(cmd, "@RecommendedForCounterTops", SqlDbType.VarChar, RECOMMENDEDFORCOUNTERTOPS_SIZE, EvalSqlString(false, true, RecommendedForCounterTops));
							SqlHelper.AddWithValue(cmd, "@RecommendedOutdoors", SqlDbType.VarChar, RECOMMENDEDOUTDOORS_SIZE, EvalSqlString(false, true, RecommendedOutdoors));
							SqlHelper.AddWithValue(cmd, "@AbsorptionScale", SqlDbType.VarChar, ABSORPTIONSCALE_SIZE, EvalSqlString(false, true, AbsorptionScale));
							SqlHelper.AddWithValue(cmd, "@CommerciallyApproved", SqlDbType.VarChar, COMMERCIALLYAPPROVED_SIZE, EvalSqlString(false, true, CommerciallyApproved));
							SqlHelper.AddWithValue(cmd, "@Commercial", SqlDbType.VarChar, COMMERCIAL_SIZE, EvalSqlString(false, true, Commercial));
							SqlHelper.AddWithValue(cmd, "@CountryOfOrigin", SqlDbType.VarChar, COUNTRYOFORIGIN_SIZE, EvalSqlString(false, true, CountryOfOrigin));
							SqlHelper.AddWithValue(cmd, "@DPLHPL", SqlDbType.VarChar, DPLHPL_SIZE, EvalSqlString(false, true, DPLHPL));
							SqlHelper.AddWithValue(cmd, "@EdgeProfile", SqlDbType.VarChar, EDGEPROFILE_SIZE, EvalSqlString(false, true, EdgeProfile));
							SqlHelper.AddWithValue(cmd, "@EndProfile", SqlDbType.VarChar, ENDPROFILE_SIZE, EvalSqlString(false, true, EndProfile));
							SqlHelper.AddWithValue(cmd, "@FloorTile", SqlDbType.VarChar, FLOORTILE_SIZE, EvalSqlString(false, true, FloorTile));
							SqlHelper.AddWithValue(cmd, "@PEIRating", SqlDbType.VarChar, PEIRATING_SIZE, EvalSqlString(false, true, PEIRating));
							SqlHelper.AddWithValue(cmd, "@Rectified", SqlDbType.VarChar, RECTIFIED_SIZE, EvalSqlString(false, true, Rectified));
							SqlHelper.AddWithValue(cmd, "@ShadeVariation", SqlDbType.VarChar, SHADEVARIATION_SIZE, EvalSqlString(false, true, ShadeVariation));
							SqlHelper.AddWithValue(cmd, "@SlipResistance", SqlDbType.VarChar, SLIPRESISTANCE_SIZE, EvalSqlString(false, true, SlipResistance));
							SqlHelper.AddWithValue(cmd, "@WallTile", SqlDbType.VarChar, WALLTILE_SIZE, EvalSqlString(false, true, WallTile));
							SqlHelper.AddWithValue(cmd, "@GlossLevel", SqlDbType.VarChar, GLOSSLEVEL_SIZE, EvalSqlString(false, true, GlossLevel));
							SqlHelper.AddWithValue(cmd, "@Density", SqlDbType.VarChar, DENSITY_SIZE, EvalSqlString(false, true, Density));
							SqlHelper.AddWithValue(cmd, "@GreenSelect", SqlDbType.VarChar, GREENSELECT_SIZE, EvalSqlString(false, true, GreenSelect));
							SqlHelper.AddWithValue(cmd, "@GradeLevel", SqlDbType.VarChar, GRADELEVEL_SIZE, EvalSqlString(false, true, GradeLevel));
							SqlHelper.AddWithValue(cmd, "@Finish", SqlDbType.VarChar, FINISH_SIZE, EvalSqlString(false, true, Finish));
							SqlHelper.AddWithValue(cmd, "@HardnessRating", SqlDbType.VarChar, HARDNESSRATING_SIZE, EvalSqlString(false, true, HardnessRating));
							SqlHelper.AddWithValue(cmd, "@Cut", SqlDbType.VarChar, CUT_SIZE, EvalSqlString(false, true, Cut));
							SqlHelper.AddWithValue(cmd, "@WearLayerThickness", SqlDbType.VarChar, WEARLAYERTHICKNESS_SIZE, EvalSqlString(false, true, WearLayerThickness));
							SqlHelper.AddWithValue(cmd, "@WearLayerType", SqlDbType.VarChar, WEARLAYERTYPE_SIZE, EvalSqlString(false, true, WearLayerType));
							SqlHelper.AddWithValue(cmd, "@AbrasiveWearWarranty", SqlDbType.VarChar, ABRASIVEWEARWARRANTY_SIZE, EvalSqlString(false, true, AbrasiveWearWarranty));
							SqlHelper.AddWithValue(cmd, "@FadeWarranty", SqlDbType.VarChar, FADEWARRANTY_SIZE, EvalSqlString(false, true, FadeWarranty));
							SqlHelper.AddWithValue(cmd, "@FinishWarranty", SqlDbType.VarChar, FINISHWARRANTY_SIZE, EvalSqlString(false, true, FinishWarranty));
							SqlHelper.AddWithValue(cmd, "@GougeWarranty", SqlDbType.VarChar, GOUGEWARRANTY_SIZE, EvalSqlString(false, true, GougeWarranty));
							SqlHelper.AddWithValue(cmd, "@ManufacturingCommercial", SqlDbType.VarChar, MANUFACTURINGCOMMERCIAL_SIZE, EvalSqlString(false, true, ManufacturingCommercial));
							SqlHelper.AddWithValue(cmd, "@ManufacturingDefects", SqlDbType.VarChar, MANUFACTURINGDEFECTS_SIZE, EvalSqlString(false, true, ManufacturingDefects));
							SqlHelper.AddWithValue(cmd, "@MildewWarranty", SqlDbType.VarChar, MILDEWWARRANTY_SIZE, EvalSqlString(false, true, MildewWarranty));
							SqlHelper.AddWithValue(cmd, "@MoistureWarranty", SqlDbType.VarChar, MOISTUREWARRANTY_SIZE, EvalSqlString(false, true, MoistureWarranty));
							SqlHelper.AddWithValue(cmd, "@OutdoorWarranty", SqlDbType.VarChar, OUTDOORWARRANTY_SIZE, EvalSqlString(false, true, OutdoorWarranty));
							SqlHelper.AddWithValue(cmd, "@RefinishingWarranty", SqlDbType.VarChar, REFINISHINGWARRANTY_SIZE, EvalSqlString(false, true, RefinishingWarranty));
							SqlHelper.AddWithValue(cmd, "@SatisfactionWarranty", SqlDbType.VarChar, SATISFACTIONWARRANTY_SIZE, EvalSqlString(false, true, SatisfactionWarranty));
							SqlHelper.AddWithValue(cmd, "@ScuffingWarranty", SqlDbType.VarChar, SCUFFINGWARRANTY_SIZE, EvalSqlString(false, true, ScuffingWarranty));
							SqlHelper.AddWithValue(cmd, "@SoilWarranty", SqlDbType.VarChar, SOILWARRANTY_SIZE, EvalSqlString(false, true, SoilWarranty));
							SqlHelper.AddWithValue(cmd, "@StainWarranty", SqlDbType.VarChar, STAINWARRANTY_SIZE, EvalSqlString(false, true, StainWarranty));
							SqlHelper.AddWithValue(cmd, "@StaticWarranty", SqlDbType.VarChar, STATICWARRANTY_SIZE, EvalSqlString(false, true, StaticWarranty));
							SqlHelper.AddWithValue(cmd, "@StructureWarranty", SqlDbType.VarChar, STRUCTUREWARRANTY_SIZE, EvalSqlString(false, true, StructureWarranty));
							SqlHelper.AddWithValue(cmd, "@TextureCrushWarranty", SqlDbType.VarChar, TEXTURECRUSHWARRANTY_SIZE, EvalSqlString(false, true, TextureCrushWarranty));
							SqlHelper.AddWithValue(cmd, "@WearWarranty", SqlDbType.VarChar, WEARWARRANTY_SIZE, EvalSqlString(false, true, WearWarranty));
							SqlHelper.AddWithValue(cmd, "@FootageProgram", SqlDbType.VarChar, FOOTAGEPROGRAM_SIZE, EvalSqlString(false, true, FootageProgram));
							SqlHelper.AddWithValue(cmd, "@BaseUnit", SqlDbType.VarChar, BASEUNIT_SIZE, EvalSqlString(false, true, BaseUnit));
							SqlHelper.AddWithValue(cmd, "@PriceGroup", SqlDbType.VarChar, PRICEGROUP_SIZE, EvalSqlString(false, true, PriceGroup));
							SqlHelper.AddWithValue(cmd, "@BaseStyleName", SqlDbType.VarChar, BASESTYLENAME_SIZE, EvalSqlString(false, true, BaseStyleName));
							SqlHelper.AddWithValue(cmd, "@QualityRatingRank", SqlDbType.VarChar, QUALITYRATINGRANK_SIZE, EvalSqlString(false, true, QualityRatingRank));
							SqlHelper.AddWithValue(cmd, "@ManufacturerID", SqlDbType.VarChar, MANUFACTURERID_SIZE, EvalSqlString(false, true, ManufacturerID));
							SqlHelper.AddWithValue(cmd, "@fcB2BRollMin", SqlDbType.VarChar, FCB2BROLLMIN_SIZE, EvalSqlString(false, true, fcB2BRollMin));
							SqlHelper.AddWithValue(cmd, "@fcB2BSenderId", SqlDbType.VarChar, FCB2BSENDERID_SIZE, EvalSqlString(false, true, fcB2BSenderId));
							SqlHelper.AddWithValue(cmd, "@fcB2BAccountNumber", SqlDbType.VarChar, FCB2BACCOUNTNUMBER_SIZE, EvalSqlString(false, true, fcB2BAccountNumber));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@SupplierID", SqlDbType.VarChar, SUPPLIERID_SIZE, EvalSqlString(false, true, SupplierID));
							// The helper runs the INSERT and returns the new identity value in
							// sqlResponse.Identity when it succeeds.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if (! sqlResponse.IsError)
							{
								// Setting the key makes ExistsInDatabase true, so later saves of
								// this instance take the UPDATE path against the new row.
								SeqNum = sqlResponse.Identity;
								// Reloads the new row by the key just assigned, which fills the
								// audit columns and resets the baseline fields. For example, an
								// object inserted with Yarn "X" then has baseline "X", so an
								// immediate second Save sends nothing.
								Refresh();
							}
							// Called after the identity and Refresh, so PostSave sees the new
							// SeqNum. As in the update branch, it is skipped when PreSave or
							// validation reported an error.
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex) {
				// Any exception, from the database, the validator or the hooks, is logged and
				// turned into a result on the response instead of being rethrown.
				LOG.Error(ex);
				// Builds a response if the failure came before either branch created one.
				// Operation type is read from SeqNum at this moment, so an exception thrown after
				// an insert assigned SeqNum would be labelled Update.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception is recorded under the same "Save" key as a normal SQL result, so
				// callers check one response for every kind of failure.
				response.AddResult("Save", ex);
			}
			// Every path assigns response before reaching here, so callers always get a response
			// object and inspect it for errors.
			return response;
		}

		/// <summary>
		/// Reloads this instance from its row by SeqNum and resets the baseline, discarding any
		/// unsaved property edits. It returns true only when a row was found and read. A missing
		/// row leaves the object as it was and returns false, as does any exception, which is
		/// logged.
		/// </summary>
		public override bool Refresh()
		{
			bool retval = false;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY already ends in a space, so the WHERE can follow it directly.
					cmd.CommandText = BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum"
						;
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row is read. SeqNum is used as the row key, so at most
						// one row is expected.
						if (rs.Read())
						{
							// Init overwrites both properties and baseline fields, which is what
							// makes a just-saved object clean again.
							Init(rs);
							retval = true;
						}
					}
				}
			} catch (Exception ex) {
				// The exception is swallowed after logging, so callers learn of a failure only
				// from the false result.
				LOG.Error(ex);
				retval = false;
			}
			return retval;
		}

		/// <summary>
		/// Loads one row by key and returns null when there is no such row or when any exception
		/// occurs, so callers cannot tell a missing row from a failed query except by the log.
		/// </summary>
		public static GW_Products Get(int SeqNum)
		{
			GW_Products gw_products = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum"
						;
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Built through the reader constructor, so the returned object has no
						// pending changes and has run both AddOnInit calls.
						if (rs.Read())
							gw_products = new GW_Products(rs);
					}
				}
			} catch (Exception ex) {
				// Resets to null even if the object was built before the failure, so a partly read
				// result is never returned.
				LOG.Error(ex);
				gw_products = null;
			}
			return gw_products;
		}

		/// <summary>
		/// Loads the rows whose SeqNum is in the given list. Results come back in whatever order
		/// SQL Server returns them, since no ORDER BY is added, not in the order of the input list.
		/// Keys with no row simply produce no entry.
		/// </summary>
		public static List<GW_Products> Get(List<int> SeqNum)
		{
			List<GW_Products> list = new List<GW_Products>();
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The text ends with WHERE and a space, and relies on AddSqlInClause to append
					// the condition on [SeqNum] and add its parameters, using "@Param" as the name
					// prefix.
					cmd.CommandText = BASE_QUERY
						+ "WHERE "
						;
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Each row becomes a separate object through the reader constructor, so
						// every returned item starts with no pending changes.
						while (rs.Read())
							list.Add(new GW_Products(rs));
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				// On any exception, the partly filled list is replaced by an empty one, so a
				// failed query looks the same to callers as one that matched nothing.
				list = new List<GW_Products>();
			}
			return list;
		}


		/// <summary>
		/// The internal setter lets only this assembly assign the key. Save sets it from the insert
		/// identity, and Delete clears it back to 0.
		/// </summary>
		public int SeqNum { get; internal set; }
		/// <summary>
		/// The public properties hold the current, possibly edited values, and the matching
		/// underscore fields hold the baseline. Setting a property is all a caller needs to do to
		/// mark a column for the next Save.
		/// </summary>
		public DateTime? InsertDate { get; set; }
		public string ProductCode { get; set; }
		public string DivisionName { get; set; }
		public string DivisionCode { get; set; }
		public string RevelationStyleNumber { get; set; }
		public string ProductCategory { get; set; }
		public string ProductGroup { get; set; }
		public string ProductSurface { get; set; }
		public string CCADivStyleName { get; set; }
		public string CCADivStyleNumber { get; set; }
		public string CCADivCollectionName { get; set; }
		public string Manufacturer { get; set; }
		public string ManufacturerStyleName { get; set; }
		public string ManufacturerStyleNumber { get; set; }
		public string ManufacturerCollectionName { get; set; }
		public string QualityRating { get; set; }
		public string Unused { get; set; }
		public string Unused1 { get; set; }
		public string BackingType { get; set; }
		public string FiberBrand { get; set; }
		public string FiberCompany { get; set; }
		public string FiberComposition { get; set; }
		public string ManufacturingMethod { get; set; }
		public string StainTreatment { get; set; }
		public string Yarn { get; set; }
		public string PileHeight { get; set; }
		public string Stitches { get; set; }
		public string FaceWeight { get; set; }
		public string YarnTwist { get; set; }
		public string StandardRollLength { get; set; }
		public string PatternDropCode { get; set; }
		public string MatchLength { get; set; }
		public string MatchWidth { get; set; }
		public string SoftFiber { get; set; }
		public string FHACertified { get; set; }
		public string Species { get; set; }
		public string GaugedUngauged { get; set; }
		/// <summary>
		/// The stop-date properties use the Date type, read from strings in Init and bound to
		/// parameters without an explicit SqlDbType in Save.
		/// </summary>
		public Date MfgDateStopped { get; set; }
		public string MfgStoppedReason { get; set; }
		public Date CCADivDateStopped { get; set; }
		public string CCADivStoppedReason { get; set; }
		public string Click { get; set; }
		public string Floating { get; set; }
		public string GlueDown { get; set; }
		public string NailDown { get; set; }
		public string Staple { get; set; }
		public string LockingType { get; set; }
		public string RecommendedForCounterTops { get; set; }
		public string RecommendedOutdoors { get; set; }
		public string AbsorptionScale { get; set; }
		public string CommerciallyApproved { get; set; }
		public string Commercial { get; set; }
		public string CountryOfOrigin { get; set; }
		public string DPLHPL { get; set; }
		public string EdgeProfile { get; set; }
		public string EndProfile { get; set; }
		public string FloorTile { get; set; }
		public string PEIRating { get; set; }
		public string Rectified { get; set; }
		public string ShadeVariation { get; set; }
		public string SlipResistance { get; set; }
		public string WallTile { get; set; }
		public string GlossLevel { get; set; }
		public string Density { get; set; }
		public string GreenSelect { get; set; }
		public string GradeLevel { get; set; }
		public string Finish { get; set; }
		public string HardnessRating { get; set; }
		public string Cut { get; set; }
		public string WearLayerThickness { get; set; }
		public string WearLayerType { get; set; }
		public string AbrasiveWearWarranty { get; set; }
		public string FadeWarranty { get; set; }
		public string FinishWarranty { get; set; }
		public string GougeWarranty { get; set; }
		public string ManufacturingCommercial { get; set; }
		public string ManufacturingDefects { get; set; }
		public string MildewWarranty { get; set; }
		public string MoistureWarranty { get; set; }
		public string OutdoorWarranty { get; set; }
		public string RefinishingWarranty { get; set; }
		public string SatisfactionWarranty { get; set; }
		public string ScuffingWarranty { get; set; }
		public string SoilWarranty { get; set; }
		public string StainWarranty { get; set; }
		public string StaticWarranty { get; set; }
		public string StructureWarranty { get; set; }
		public string TextureCrushWarranty { get; set; }
		public string WearWarranty { get; set; }
		public string FootageProgram { get; set; }
		public string BaseUnit { get; set; }
		public string PriceGroup { get; set; }
		public string BaseStyleName { get; set; }
		public string QualityRatingRank { get; set; }
		public string ManufacturerID { get; set; }
		public string fcB2BRollMin { get; set; }
		public string fcB2BSenderId { get; set; }
		public string fcB2BAccountNumber { get; set; }
		public string Supplier { get; set; }
		public string SupplierID { get; set; }
		/// <summary>
		/// The audit properties have internal setters and are never sent by Save. Their values come
		/// from the database through Init, so they reflect what the row holds after the last load.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// The only test for whether a row exists. It trusts SeqNum and does not query the
		/// database, so after another process deletes the row this still returns true until Delete
		/// here clears the key.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum!=0; } }
		/// <summary>
		/// The reverse of ExistsInDatabase. An unsaved or deleted object (SeqNum 0) reports true.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// Uses the key as a short identity, for example "0" for an unsaved object and "42" for row
		/// 42.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get {
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns the table name, the same for every instance.
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }
		
		/// <summary>
		/// Discards unsaved edits by copying every baseline field back into its property, including
		/// SeqNum and the audit columns. Afterwards Save has nothing to send. This does not touch
		/// the database, so it restores the state of the last load, copy or construction, not the
		/// row's current content.
		/// </summary>
		public void ResetFromCached()
		{
			// SeqNum is restored as well. After a Delete, which clears both, this leaves the key
			// at 0.
			SeqNum = _seqNum;
			InsertDate = _insertDate;
			ProductCode = _productCode;
			DivisionName = _divisionName;
			DivisionCode = _divisionCode;
			RevelationStyleNumber = _revelationStyleNumber;
			ProductCategory = _productCategory;
			ProductGroup = _productGroup;
			ProductSurface = _productSurface;
			CCADivStyleName = _cCADivStyleName;
			CCADivStyleNumber = _cCADivStyleNumber;
			CCADivCollectionName = _cCADivCollectionName;
			Manufacturer = _manufacturer;
			ManufacturerStyleName = _manufacturerStyleName;
			ManufacturerStyleNumber = _manufacturerStyleNumber;
			ManufacturerCollectionName = _manufacturerCollectionName;
			QualityRating = _qualityRating;
			Unused = _unused;
			Unused1 = _unused1;
			BackingType = _backingType;
			FiberBrand = _fiberBrand;
			FiberCompany = _fiberCompany;
			FiberComposition = _fiberComposition;
			ManufacturingMethod = _manufacturingMethod;
			StainTreatment = _stainTreatment;
			Yarn = _yarn;
			PileHeight = _pileHeight;
			Stitches = _stitches;
			FaceWeight = _faceWeight;
			YarnTwist = _yarnTwist;
			StandardRollLength = _standardRollLength;
			PatternDropCode = _patternDropCode;
			MatchLength = _matchLength;
			MatchWidth = _matchWidth;
			SoftFiber = _softFiber;
			FHACertified = _fHACertified;
			Species = _species;
			GaugedUngauged = _gaugedUngauged;
			MfgDateStopped = _mfgDateStopped;
			MfgStoppedReason = _mfgStoppedReason;
			CCADivDateStopped = _cCADivDateStopped;
			CCADivStoppedReason = _cCADivStoppedReason;
			Click = _click;
			Floating = _floating;
			GlueDown = _glueDown;
			NailDown = _nailDown;
			Staple = _staple;
			LockingType = _lockingType;
			RecommendedForCounterTops = _recommendedForCounterTops;
			RecommendedOutdoors = _recommendedOutdoors;
			AbsorptionScale = _absorptionScale;
			CommerciallyApproved = _commerciallyApproved;
			Commercial = _commercial;
			CountryOfOrigin = _countryOfOrigin;
			DPLHPL = _dPLHPL;
			EdgeProfile = _edgeProfile;
			EndProfile = _endProfile;
			FloorTile = _floorTile;
			PEIRating = _pEIRating;
			Rectified = _rectified;
			ShadeVariation = _shadeVariation;
			SlipResistance = _slipResistance;
			WallTile = _wallTile;
			GlossLevel = _glossLevel;
			Density = _density;
			GreenSelect = _greenSelect;
			GradeLevel = _gradeLevel;
			Finish = _finish;
			HardnessRating = _hardnessRating;
			Cut = _cut;
			WearLayerThickness = _wearLayerThickness;
			WearLayerType = _wearLayerType;
			AbrasiveWearWarranty = _abrasiveWearWarranty;
			FadeWarranty = _fadeWarranty;
			FinishWarranty = _finishWarranty;
			GougeWarranty = _gougeWarranty;
			ManufacturingCommercial = _manufacturingCommercial;
			ManufacturingDefects = _manufacturingDefects;
			MildewWarranty = _mildewWarranty;
			MoistureWarranty = _moistureWarranty;
			OutdoorWarranty = _outdoorWarranty;
			RefinishingWarranty = _refinishingWarranty;
			SatisfactionWarranty = _satisfactionWarranty;
			ScuffingWarranty = _scuffingWarranty;
			SoilWarranty = _soilWarranty;
			StainWarranty = _stainWarranty;
			StaticWarranty = _staticWarranty;
			StructureWarranty = _structureWarranty;
			TextureCrushWarranty = _textureCrushWarranty;
			WearWarranty = _wearWarranty;
			FootageProgram = _footageProgram;
			BaseUnit = _baseUnit;
			PriceGroup = _priceGroup;
			BaseStyleName = _baseStyleName;
			QualityRatingRank = _qualityRatingRank;
			ManufacturerID = _manufacturerID;
			fcB2BRollMin = _fcB2BRollMin;
			fcB2BSenderId = _fcB2BSenderId;
			fcB2BAccountNumber = _fcB2BAccountNumber;
			Supplier = _supplier;
			SupplierID = _supplierID;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		

		/// <summary>
		/// Deletes the row with this object's SeqNum after optional validation, and returns a
		/// response holding the validation results, the SQL result, or a caught exception. On
		/// success, the key and audit values are cleared but all other columns keep their values,
		/// so a later Save would insert them again as a new row with a new key.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, the response is created before the try block, so the catch can always
			// add to it.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Passing true skips the validator entirely, so only a database error can stop
					// the delete.
					if (! skipValidation)
					{
						dataValidator = GetDataValidator();
						response.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (! response.IsError)
					{
						// Matches only on SeqNum, with no LastChangedDateTime check, so the row is
						// deleted even if another writer changed it since this object was loaded.
						cmd.CommandText = "DELETE FROM [dbo].[GW_Products] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						// Errors are reported in the returned SqlResponse rather than thrown,
						// which lets the code below branch on IsError.
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);
						// PostDelete runs whether the SQL succeeded or failed, and receives the
						// response with the result already added.
						PostDelete(response);
						// The object is reset only on success. A failed delete leaves its key in
						// place so the caller can retry.
						if (! sqlResponse.IsError)
						{
							// Clearing both the property and the baseline makes ExistsInDatabase
							// false while keeping the other baseline fields. A following Save
							// takes the INSERT path and sends those retained values.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			} catch (Exception ex) {
				// Logs and records the exception on the response under the same "Delete" key used
				// for the SQL result.
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}
			return response;
		}

		/// <summary>
		/// Returns the same fixed text for every instance, not any column value, so it cannot tell
		/// two rows apart in logs.
		/// </summary>
		public override string ToString()
		{
			return "GW_Products";
		}

		/// <summary>
		/// Equality depends only on SeqNum. Two different rows are never equal, but any two unsaved
		/// or deleted instances (both with SeqNum 0) are equal whatever their other columns hold.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return
				obj != null &&
				obj is GW_Products &&
				((GW_Products)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Consistent with Equals, since both depend only on SeqNum. Because Save and Delete change
		/// SeqNum, an instance stored in a hash-based collection before an insert or delete gets a
		/// different hash afterwards and is no longer found under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return (SeqNum).GetHashCode();
		}
	}
}
