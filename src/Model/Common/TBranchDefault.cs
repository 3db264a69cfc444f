/*
 * Loads, edits and persists rows of the dbo.TBranchDefault table, one object per row, keyed by the
 * identity column LocationID. Each column has a public property plus a private baseline field.
 * Rows arrive through the reader constructor, Get or Refresh, and all of these fill both copies
 * through Init by column position. Save compares properties with baselines: it inserts when the
 * key is 0 and otherwise updates only changed columns under a LastChangedDateTime check, then
 * calls Refresh so the baselines match the stored row. ResetFromCached restores the baselines,
 * Merge overwrites properties only, and Delete removes the row and zeroes the key.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using SautinSoft.Document;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Every column value lives twice: the public property, which callers edit, and the matching
	/// private underscore field, which keeps the baseline the object was initialized, loaded or
	/// refreshed with. A new column must be added in all the parallel places in step: both
	/// constructors, Init at the right ordinal, Merge, ResetFromCached, the UPDATE and INSERT
	/// blocks of Save, BASE_QUERY, the CN_ constants and, for strings, a size constant. Missing one
	/// of them silently drops the column from a load, a copy, a rollback or a write, and the
	/// compiler cannot catch it.
	/// </summary>
	public class TBranchDefault : AbstractModel
	{
		/// <summary>
		/// Produces an unsaved instance. LocationID 0 makes ExistsInDatabase false, so the first
		/// Save inserts. Strings start empty rather than null, numbers start at 0, flags start
		/// false and the two timestamps start null. Each line uses a chained assignment, so the
		/// baseline field and the property receive the same value, and Save sees nothing as changed
		/// until a caller edits a property. The copy and reader constructors chain to this one, so
		/// these defaults are in place before any copied or loaded value overwrites them.
		/// </summary>
		public TBranchDefault()
		{
			// A chained assignment evaluates right to left: _locationID receives 0 first, and the
			// result of that assignment is then stored in LocationID, so both copies start
			// identical.
			this.LocationID = _locationID = 0;
			this.BranchName = _branchName = "";
			this.DisStdProp = _disStdProp = "";
			this.DisSelector = _disSelector = "";
			this.StateDef = _stateDef = "";
			this.BAProductFilter = _bAProductFilter = false;
			this.Convert = _convert = false;
			this.SelectorProductSort = _selectorProductSort = false;
			this.Splash = _splash = false;
			this.Error = _error = false;
			this.Vendor = _vendor = false;
			this.GroupA = _groupA = false;
			this.DCModule = _dCModule = false;
			this.TagDefault = _tagDefault = false;
			this.PrivateRoll = _privateRoll = false;
			this.PrivateItem = _privateItem = false;
			this.PrivateService = _privateService = false;
			this.DisWindows = _disWindows = "";
			this.CombineLineItems = _combineLineItems = false;
			this.OffsiteDCName = _offsiteDCName = "";
			this.TakeoffType = _takeoffType = false;
			this.Participation = _participation = false;
			this.DCList = _dCList = false;
			this.ManualDeductType = _manualDeductType = false;
			this.BCOLabel = _bCOLabel = "";
			this.IntegrateJobNumber = _integrateJobNumber = false;
			this.IntegrateSalesRep1 = _integrateSalesRep1 = false;
			this.IntegrateSalesRep2 = _integrateSalesRep2 = false;
			this.IntegrateJobName = _integrateJobName = false;
			this.IntegrateJobAddress1 = _integrateJobAddress1 = false;
			this.IntegrateJobAddress2 = _integrateJobAddress2 = false;
			this.IntegrateJobCity = _integrateJobCity = false;
			this.IntegrateJobState = _integrateJobState = false;
			this.IntegrateJobZip = _integrateJobZip = false;
			this.IntegrateTele1 = _integrateTele1 = false;
			this.IntegrateTele2 = _integrateTele2 = false;
			this.ShowAddtlDdcts = _showAddtlDdcts = false;
			this.SelectorProduct = _selectorProduct = false;
			this.SelectorColor = _selectorColor = false;
			this.SelectorGrout = _selectorGrout = false;
			this.DefaultLineStatusInv = _defaultLineStatusInv = false;
			this.DefaultLineStatusLbr = _defaultLineStatusLbr = false;
			this.OENotesCreate = _oENotesCreate = false;
			this.OENotesSizes = _oENotesSizes = false;
			this.OENotesCategory = _oENotesCategory = false;
			this.OENotesDiag = _oENotesDiag = false;
			this.IntegrateJobName2 = _integrateJobName2 = false;
			this.IntegrateField1 = _integrateField1 = false;
			this.IntegrateField2 = _integrateField2 = false;
			this.IntegrateField3 = _integrateField3 = false;
			this.IntegrateField4 = _integrateField4 = false;
			this.PasswordOnEntry = _passwordOnEntry = false;
			this.SelectorF8Screens = _selectorF8Screens = false;
			this.SelectorCatSpecific = _selectorCatSpecific = false;
			this.OENotesVfyQty = _oENotesVfyQty = false;
			this.OENotesDetails = _oENotesDetails = false;
			this.OENotesArea = _oENotesArea = false;
			this.OENotesPAreas = _oENotesPAreas = false;
			this.OECombineLabor = _oECombineLabor = false;
			this.OECombineMaterial = _oECombineMaterial = false;
			this.WONotesCreate = _wONotesCreate = false;
			this.WONotesSizes = _wONotesSizes = false;
			this.WONotesCategory = _wONotesCategory = false;
			this.WONotesDiag = _wONotesDiag = false;
			this.WONotesVfyQty = _wONotesVfyQty = false;
			this.WONotesDetails = _wONotesDetails = false;
			this.WONotesArea = _wONotesArea = false;
			this.WONotesPAreas = _wONotesPAreas = false;
			this.WOCombineLabor = _wOCombineLabor = false;
			this.WOCombineMaterial = _wOCombineMaterial = false;
			this.AreaFormat = _areaFormat = false;
			this.CGPONumber = _cGPONumber = false;
			this.CGPrefix = _cGPrefix = "";
			this.TagDefault2 = _tagDefault2 = false;
			this.TagDefault3 = _tagDefault3 = false;
			this.TagDefault4 = _tagDefault4 = false;
			this.OEGrout = _oEGrout = false;
			this.OENotesGrout = _oENotesGrout = false;
			this.WONotesGrout = _wONotesGrout = false;
			this.OptConvertLF = _optConvertLF = false;
			this.OptPCandEA = _optPCandEA = false;
			this.ItemsDisplay = _itemsDisplay = false;
			this.OEStandardLine = _oEStandardLine = false;
			this.MiscSelectorAmount = _miscSelectorAmount = false;
			this.SQLConvert = _sQLConvert = false;
			this.UnusedString = _unusedString = "";
			this.OECombineItems = _oECombineItems = false;
			this.WOCombineItems = _wOCombineItems = false;
			this.IntegrateCustFirstName = _integrateCustFirstName = false;
			this.IntegrateCustLastName = _integrateCustLastName = false;
			this.IntegrateCustAdd1 = _integrateCustAdd1 = false;
			this.IntegrateCustAdd2 = _integrateCustAdd2 = false;
			this.IntegrateCustCity = _integrateCustCity = false;
			this.IntegrateCustState = _integrateCustState = false;
			this.IntegrateCustZip = _integrateCustZip = false;
			this.CutToSquare = _cutToSquare = false;
			this.HBJPGMsg = _hBJPGMsg = false;
			this.HBUpdQty = _hBUpdQty = false;
			this.HBUpdQtyRound = _hBUpdQtyRound = false;
			this.SelJPGMsg = _selJPGMsg = false;
			this.MSRFilesPath = _mSRFilesPath = "";
			this.PCRoundAdjust = _pCRoundAdjust = "";
			this.PCStdContract = _pCStdContract = "";
			this.OBIOrderQty = _oBIOrderQty = false;
			this.OrderQty50 = _orderQty50 = 0;
			this.OrderQty100 = _orderQty100 = 0;
			this.OrderQty150 = _orderQty150 = 0;
			this.OrderQty200 = _orderQty200 = 0;
			this.OrderQty300 = _orderQty300 = 0;
			this.OrderQtyOver300 = _orderQtyOver300 = 0;
			this.SelectorScreenGrout = _selectorScreenGrout = false;
			this.OELaborSFSetting = _oELaborSFSetting = false;
			this.OEPadUnits = _oEPadUnits = false;
			this.LogoFile = _logoFile = "";
			this.OEParticipationLines = _oEParticipationLines = false;
			this.ProjOptRoundQty = _projOptRoundQty = false;
			this.ProjFlrRoundQty = _projFlrRoundQty = false;
			this.Override = _override = false;
			this.ECOERequired = _eCOERequired = false;
			this.OptSelHideQty = _optSelHideQty = false;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			this.EditMeasureID = _editMeasureID = false;
			// AddOnInit runs last, with true, after every field holds its default. The reader
			// constructor, the copy constructor (for a non-null source) and Merge call it again
			// with false once their own values are in place. For those constructors it therefore
			// runs twice, first true and then false.
			AddOnInit(true);
		}
		/// <summary>
		/// Starts from the parameterless defaults, then copies every column from the source's
		/// current property values into both the property and the baseline of the new object. With
		/// clearPrimaryKey true (the default), LocationID stays 0, so the copy counts as new and
		/// its first Save inserts a fresh row with a new identity. Pass false to keep the key, so
		/// that Save targets the source's row instead. A null source leaves the defaults in place
		/// and skips the second AddOnInit call.
		/// </summary>
		public TBranchDefault(TBranchDefault tbranchdefault, bool clearPrimaryKey = true) : this()
		{
			if (tbranchdefault != null)
			{
				if (!clearPrimaryKey)
				{
					// The key is taken over only here. For example, copying an object whose
					// LocationID is 42 gives 42 with clearPrimaryKey false and 0 with the default
					// true.
					this.LocationID = _locationID = tbranchdefault.LocationID;
				}
				// Baselines are taken from the source's properties, not from its baselines. Edits
				// the source had not saved therefore arrive in the copy as unchanged values, and a
				// later UPDATE from a key-keeping copy would not send them. With the key cleared
				// this does not matter, because the INSERT sends every column regardless.
				this.BranchName = _branchName = tbranchdefault.BranchName;
				this.DisStdProp = _disStdProp = tbranchdefault.DisStdProp;
				this.DisSelector = _disSelector = tbranchdefault.DisSelector;
				this.StateDef = _stateDef = tbranchdefault.StateDef;
				this.BAProductFilter = _bAProductFilter = tbranchdefault.BAProductFilter;
				this.Convert = _convert = tbranchdefault.Convert;
				this.SelectorProductSort = _selectorProductSort = tbranchdefault.SelectorProductSort;
				this.Splash = _splash = tbranchdefault.Splash;
				this.Error = _error = tbranchdefault.Error;
				this.Vendor = _vendor = tbranchdefault.Vendor;
				this.GroupA = _groupA = tbranchdefault.GroupA;
				this.DCModule = _dCModule = tbranchdefault.DCModule;
				this.TagDefault = _tagDefault = tbranchdefault.TagDefault;
				this.PrivateRoll = _privateRoll = tbranchdefault.PrivateRoll;
				this.PrivateItem = _privateItem = tbranchdefault.PrivateItem;
				this.PrivateService = _privateService = tbranchdefault.PrivateService;
				this.DisWindows = _disWindows = tbranchdefault.DisWindows;
				this.CombineLineItems = _combineLineItems = tbranchdefault.CombineLineItems;
				this.OffsiteDCName = _offsiteDCName = tbranchdefault.OffsiteDCName;
				this.TakeoffType = _takeoffType = tbranchdefault.TakeoffType;
				this.Participation = _participation = tbranchdefault.Participation;
				this.DCList = _dCList = tbranchdefault.DCList;
				this.ManualDeductType = _manualDeductType = tbranchdefault.ManualDeductType;
				this.BCOLabel = _bCOLabel = tbranchdefault.BCOLabel;
				this.IntegrateJobNumber = _integrateJobNumber = tbranchdefault.IntegrateJobNumber;
				this.IntegrateSalesRep1 = _integrateSalesRep1 = tbranchdefault.IntegrateSalesRep1;
				this.IntegrateSalesRep2 = _integrateSalesRep2 = tbranchdefault.IntegrateSalesRep2;
				this.IntegrateJobName = _integrateJobName = tbranchdefault.IntegrateJobName;
				this.IntegrateJobAddress1 = _integrateJobAddress1 = tbranchdefault.IntegrateJobAddress1;
				this.IntegrateJobAddress2 = _integrateJobAddress2 = tbranchdefault.IntegrateJobAddress2;
				this.IntegrateJobCity = _integrateJobCity = tbranchdefault.IntegrateJobCity;
				this.IntegrateJobState = _integrateJobState = tbranchdefault.IntegrateJobState;
				this.IntegrateJobZip = _integrateJobZip = tbranchdefault.IntegrateJobZip;
				this.IntegrateTele1 = _integrateTele1 = tbranchdefault.IntegrateTele1;
				this.IntegrateTele2 = _integrateTele2 = tbranchdefault.IntegrateTele2;
				this.ShowAddtlDdcts = _showAddtlDdcts = tbranchdefault.ShowAddtlDdcts;
				this.SelectorProduct = _selectorProduct = tbranchdefault.SelectorProduct;
				this.SelectorColor = _selectorColor = tbranchdefault.SelectorColor;
				this.SelectorGrout = _selectorGrout = tbranchdefault.SelectorGrout;
				this.DefaultLineStatusInv = _defaultLineStatusInv = tbranchdefault.DefaultLineStatusInv;
				this.DefaultLineStatusLbr = _defaultLineStatusLbr = tbranchdefault.DefaultLineStatusLbr;
				this.OENotesCreate = _oENotesCreate = tbranchdefault.OENotesCreate;
				this.OENotesSizes = _oENotesSizes = tbranchdefault.OENotesSizes;
				this.OENotesCategory = _oENotesCategory = tbranchdefault.OENotesCategory;
				this.OENotesDiag = _oENotesDiag = tbranchdefault.OENotesDiag;
				this.IntegrateJobName2 = _integrateJobName2 = tbranchdefault.IntegrateJobName2;
				this.IntegrateField1 = _integrateField1 = tbranchdefault.IntegrateField1;
				this.IntegrateField2 = _integrateField2 = tbranchdefault.IntegrateField2;
				this.IntegrateField3 = _integrateField3 = tbranchdefault.IntegrateField3;
				this.IntegrateField4 = _integrateField4 = tbranchdefault.IntegrateField4;
				this.PasswordOnEntry = _passwordOnEntry = tbranchdefault.PasswordOnEntry;
				this.SelectorF8Screens = _selectorF8Screens = tbranchdefault.SelectorF8Screens;
				this.SelectorCatSpecific = _selectorCatSpecific = tbranchdefault.SelectorCatSpecific;
				this.OENotesVfyQty = _oENotesVfyQty = tbranchdefault.OENotesVfyQty;
				this.OENotesDetails = _oENotesDetails = tbranchdefault.OENotesDetails;
				this.OENotesArea = _oENotesArea = tbranchdefault.OENotesArea;
				this.OENotesPAreas = _oENotesPAreas = tbranchdefault.OENotesPAreas;
				this.OECombineLabor = _oECombineLabor = tbranchdefault.OECombineLabor;
				this.OECombineMaterial = _oECombineMaterial = tbranchdefault.OECombineMaterial;
				this.WONotesCreate = _wONotesCreate = tbranchdefault.WONotesCreate;
				this.WONotesSizes = _wONotesSizes = tbranchdefault.WONotesSizes;
				this.WONotesCategory = _wONotesCategory = tbranchdefault.WONotesCategory;
				this.WONotesDiag = _wONotesDiag = tbranchdefault.WONotesDiag;
				this.WONotesVfyQty = _wONotesVfyQty = tbranchdefault.WONotesVfyQty;
				this.WONotesDetails = _wONotesDetails = tbranchdefault.WONotesDetails;
				this.WONotesArea = _wONotesArea = tbranchdefault.WONotesArea;
				this.WONotesPAreas = _wONotesPAreas = tbranchdefault.WONotesPAreas;
				this.WOCombineLabor = _wOCombineLabor = tbranchdefault.WOCombineLabor;
				this.WOCombineMaterial = _wOCombineMaterial = tbranchdefault.WOCombineMaterial;
				this.AreaFormat = _areaFormat = tbranchdefault.AreaFormat;
				this.CGPONumber = _cGPONumber = tbranchdefault.CGPONumber;
				this.CGPrefix = _cGPrefix = tbranchdefault.CGPrefix;
				this.TagDefault2 = _tagDefault2 = tbranchdefault.TagDefault2;
				this.TagDefault3 = _tagDefault3 = tbranchdefault.TagDefault3;
				this.TagDefault4 = _tagDefault4 = tbranchdefault.TagDefault4;
				this.OEGrout = _oEGrout = tbranchdefault.OEGrout;
				this.OENotesGrout = _oENotesGrout = tbranchdefault.OENotesGrout;
				this.WONotesGrout = _wONotesGrout = tbranchdefault.WONotesGrout;
				this.OptConvertLF = _optConvertLF = tbranchdefault.OptConvertLF;
				this.OptPCandEA = _optPCandEA = tbranchdefault.OptPCandEA;
				this.ItemsDisplay = _itemsDisplay = tbranchdefault.ItemsDisplay;
				this.OEStandardLine = _oEStandardLine = tbranchdefault.OEStandardLine;
				this.MiscSelectorAmount = _miscSelectorAmount = tbranchdefault.MiscSelectorAmount;
				this.SQLConvert = _sQLConvert = tbranchdefault.SQLConvert;
				this.UnusedString = _unusedString = tbranchdefault.UnusedString;
				this.OECombineItems = _oECombineItems = tbranchdefault.OECombineItems;
				this.WOCombineItems = _wOCombineItems = tbranchdefault.WOCombineItems;
				this.IntegrateCustFirstName = _integrateCustFirstName = tbranchdefault.IntegrateCustFirstName;
				this.IntegrateCustLastName = _integrateCustLastName = tbranchdefault.IntegrateCustLastName;
				this.IntegrateCustAdd1 = _integrateCustAdd1 = tbranchdefault.IntegrateCustAdd1;
				this.IntegrateCustAdd2 = _integrateCustAdd2 = tbranchdefault.IntegrateCustAdd2;
				this.IntegrateCustCity = _integrateCustCity = tbranchdefault.IntegrateCustCity;
				this.IntegrateCustState = _integrateCustState = tbranchdefault.IntegrateCustState;
				this.IntegrateCustZip = _integrateCustZip = tbranchdefault.IntegrateCustZip;
				this.CutToSquare = _cutToSquare = tbranchdefault.CutToSquare;
				this.HBJPGMsg = _hBJPGMsg = tbranchdefault.HBJPGMsg;
				this.HBUpdQty = _hBUpdQty = tbranchdefault.HBUpdQty;
				this.HBUpdQtyRound = _hBUpdQtyRound = tbranchdefault.HBUpdQtyRound;
				this.SelJPGMsg = _selJPGMsg = tbranchdefault.SelJPGMsg;
				this.MSRFilesPath = _mSRFilesPath = tbranchdefault.MSRFilesPath;
				this.PCRoundAdjust = _pCRoundAdjust = tbranchdefault.PCRoundAdjust;
				this.PCStdContract = _pCStdContract = tbranchdefault.PCStdContract;
				this.OBIOrderQty = _oBIOrderQty = tbranchdefault.OBIOrderQty;
				this.OrderQty50 = _orderQty50 = tbranchdefault.OrderQty50;
				this.OrderQty100 = _orderQty100 = tbranchdefault.OrderQty100;
				this.OrderQty150 = _orderQty150 = tbranchdefault.OrderQty150;
				this.OrderQty200 = _orderQty200 = tbranchdefault.OrderQty200;
				this.OrderQty300 = _orderQty300 = tbranchdefault.OrderQty300;
				this.OrderQtyOver300 = _orderQtyOver300 = tbranchdefault.OrderQtyOver300;
				this.SelectorScreenGrout = _selectorScreenGrout = tbranchdefault.SelectorScreenGrout;
				this.OELaborSFSetting = _oELaborSFSetting = tbranchdefault.OELaborSFSetting;
				this.OEPadUnits = _oEPadUnits = tbranchdefault.OEPadUnits;
				this.LogoFile = _logoFile = tbranchdefault.LogoFile;
				this.OEParticipationLines = _oEParticipationLines = tbranchdefault.OEParticipationLines;
				this.ProjOptRoundQty = _projOptRoundQty = tbranchdefault.ProjOptRoundQty;
				this.ProjFlrRoundQty = _projFlrRoundQty = tbranchdefault.ProjFlrRoundQty;
				this.Override = _override = tbranchdefault.Override;
				this.ECOERequired = _eCOERequired = tbranchdefault.ECOERequired;
				this.OptSelHideQty = _optSelHideQty = tbranchdefault.OptSelHideQty;
				// Audit values are copied even when the key is cleared. A fresh copy therefore
				// carries the source's insert and change stamps until its INSERT succeeds and
				// Refresh replaces them with the new row's own values.
				this.InsertedBy = _insertedBy = tbranchdefault.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = tbranchdefault.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = tbranchdefault.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = tbranchdefault.LastChangedDateTime;
				this.EditMeasureID = _editMeasureID = tbranchdefault.EditMeasureID;
				AddOnInit(false);
			}
		}
		/// <summary>
		/// Builds an object from the row the caller's reader is already positioned on. Both Get
		/// overloads use it only after rs.Read() returns true. The reader's columns must follow
		/// BASE_QUERY's order, because Init reads by ordinal and not by name.
		/// </summary>
		internal TBranchDefault(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		///     Handle initialization of this class, from a resultset.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Reads strictly by ordinal, 0 through 124, matching the 125 columns of BASE_QUERY in
			// order. Adding or reordering a column in the SELECT without shifting every index
			// below reads wrong values into neighbouring properties, or throws an
			// InvalidCastException from a typed getter. Each value goes into both the property and
			// the baseline, which is why a Refresh discards every pending change, not only the
			// stored ones.
			this.LocationID = _locationID = rs.GetInt32(0);
			// SqlDataReader.GetString throws on a database NULL, so every string column read this
			// way must hold a non-null value in the table, or the whole load fails. The result
			// then passes through EvalStringIgnoreTab before it is stored.
			this.BranchName = _branchName = rs.GetString(1).EvalStringIgnoreTab();
			this.DisStdProp = _disStdProp = rs.GetString(2).EvalStringIgnoreTab();
			this.DisSelector = _disSelector = rs.GetString(3).EvalStringIgnoreTab();
			this.StateDef = _stateDef = rs.GetString(4).EvalStringIgnoreTab();
			// Flags are read with GetByte, which requires a tinyint column; a bit or int column
			// makes GetByte throw InvalidCastException rather than convert. The byte is then
			// turned into the bool property by ConvertType.
			this.BAProductFilter = _bAProductFilter = rs.GetByte(5).ConvertType<bool>();
			this.Convert = _convert = rs.GetByte(6).ConvertType<bool>();
			this.SelectorProductSort = _selectorProductSort = rs.GetByte(7).ConvertType<bool>();
			this.Splash = _splash = rs.GetByte(8).ConvertType<bool>();
			this.Error = _error = rs.GetByte(9).ConvertType<bool>();
			this.Vendor = _vendor = rs.GetByte(10).ConvertType<bool>();
			this.GroupA = _groupA = rs.GetByte(11).ConvertType<bool>();
			this.DCModule = _dCModule = rs.GetByte(12).ConvertType<bool>();
			this.TagDefault = _tagDefault = rs.GetByte(13).ConvertType<bool>();
			this.PrivateRoll = _privateRoll = rs.GetByte(14).ConvertType<bool>();
			this.PrivateItem = _privateItem = rs.GetByte(15).ConvertType<bool>();
			this.PrivateService = _privateService = rs.GetByte(16).ConvertType<bool>();
			// Strings and flags interleave throughout the column list: ordinal 17 is a string
			// between flags. The getter for each ordinal must therefore match that column's SQL
			// type as listed in BASE_QUERY, not a pattern.
			this.DisWindows = _disWindows = rs.GetString(17).EvalStringIgnoreTab();
			this.CombineLineItems = _combineLineItems = rs.GetByte(18).ConvertType<bool>();
			this.OffsiteDCName = _offsiteDCName = rs.GetString(19).EvalStringIgnoreTab();
			this.TakeoffType = _takeoffType = rs.GetByte(20).ConvertType<bool>();
			this.Participation = _participation = rs.GetByte(21).ConvertType<bool>();
			this.DCList = _dCList = rs.GetByte(22).ConvertType<bool>();
			this.ManualDeductType = _manualDeductType = rs.GetByte(23).ConvertType<bool>();
			this.BCOLabel = _bCOLabel = rs.GetString(24).EvalStringIgnoreTab();
			this.IntegrateJobNumber = _integrateJobNumber = rs.GetByte(25).ConvertType<bool>();
			this.IntegrateSalesRep1 = _integrateSalesRep1 = rs.GetByte(26).ConvertType<bool>();
			this.IntegrateSalesRep2 = _integrateSalesRep2 = rs.GetByte(27).ConvertType<bool>();
			this.IntegrateJobName = _integrateJobName = rs.GetByte(28).ConvertType<bool>();
			this.IntegrateJobAddress1 = _integrateJobAddress1 = rs.GetByte(29).ConvertType<bool>();
			this.IntegrateJobAddress2 = _integrateJobAddress2 = rs.GetByte(30).ConvertType<bool>();
			this.IntegrateJobCity = _integrateJobCity = rs.GetByte(31).ConvertType<bool>();
			this.IntegrateJobState = _integrateJobState = rs.GetByte(32).ConvertType<bool>();
			this.IntegrateJobZip = _integrateJobZip = rs.GetByte(33).ConvertType<bool>();
			this.IntegrateTele1 = _integrateTele1 = rs.GetByte(34).ConvertType<bool>();
			this.IntegrateTele2 = _integrateTele2 = rs.GetByte(35).ConvertType<bool>();
			this.ShowAddtlDdcts = _showAddtlDdcts = rs.GetByte(36).ConvertType<bool>();
			this.SelectorProduct = _selectorProduct = rs.GetByte(37).ConvertType<bool>();
			this.SelectorColor = _selectorColor = rs.GetByte(38).ConvertType<bool>();
			this.SelectorGrout = _selectorGrout = rs.GetByte(39).ConvertType<bool>();
			this.DefaultLineStatusInv = _defaultLineStatusInv = rs.GetByte(40).ConvertType<bool>();
			this.DefaultLineStatusLbr = _defaultLineStatusLbr = rs.GetByte(41).ConvertType<bool>();
			this.OENotesCreate = _oENotesCreate = rs.GetByte(42).ConvertType<bool>();
			this.OENotesSizes = _oENotesSizes = rs.GetByte(43).ConvertType<bool>();
			this.OENotesCategory = _oENotesCategory = rs.GetByte(44).ConvertType<bool>();
			this.OENotesDiag = _oENotesDiag = rs.GetByte(45).ConvertType<bool>();
			this.IntegrateJobName2 = _integrateJobName2 = rs.GetByte(46).ConvertType<bool>();
			this.IntegrateField1 = _integrateField1 = rs.GetByte(47).ConvertType<bool>();
			this.IntegrateField2 = _integrateField2 = rs.GetByte(48).ConvertType<bool>();
			this.IntegrateField3 = _integrateField3 = rs.GetByte(49).ConvertType<bool>();
			this.IntegrateField4 = _integrateField4 = rs.GetByte(50).ConvertType<bool>();
			this.PasswordOnEntry = _passwordOnEntry = rs.GetByte(51).ConvertType<bool>();
			this.SelectorF8Screens = _selectorF8Screens = rs.GetByte(52).ConvertType<bool>();
			this.SelectorCatSpecific = _selectorCatSpecific = rs.GetByte(53).ConvertType<bool>();
			this.OENotesVfyQty = _oENotesVfyQty = rs.GetByte(54).ConvertType<bool>();
			this.OENotesDetails = _oENotesDetails = rs.GetByte(55).ConvertType<bool>();
			this.OENotesArea = _oENotesArea = rs.GetByte(56).ConvertType<bool>();
			this.OENotesPAreas = _oENotesPAreas = rs.GetByte(57).ConvertType<bool>();
			this.OECombineLabor = _oECombineLabor = rs.GetByte(58).ConvertType<bool>();
			this.OECombineMaterial = _oECombineMaterial = rs.GetByte(59).ConvertType<bool>();
			this.WONotesCreate = _wONotesCreate = rs.GetByte(60).ConvertType<bool>();
			this.WONotesSizes = _wONotesSizes = rs.GetByte(61).ConvertType<bool>();
			this.WONotesCategory = _wONotesCategory = rs.GetByte(62).ConvertType<bool>();
			this.WONotesDiag = _wONotesDiag = rs.GetByte(63).ConvertType<bool>();
			this.WONotesVfyQty = _wONotesVfyQty = rs.GetByte(64).ConvertType<bool>();
			this.WONotesDetails = _wONotesDetails = rs.GetByte(65).ConvertType<bool>();
			this.WONotesArea = _wONotesArea = rs.GetByte(66).ConvertType<bool>();
			this.WONotesPAreas = _wONotesPAreas = rs.GetByte(67).ConvertType<bool>();
			this.WOCombineLabor = _wOCombineLabor = rs.GetByte(68).ConvertType<bool>();
			this.WOCombineMaterial = _wOCombineMaterial = rs.GetByte(69).ConvertType<bool>();
			this.AreaFormat = _areaFormat = rs.GetByte(70).ConvertType<bool>();
			this.CGPONumber = _cGPONumber = rs.GetByte(71).ConvertType<bool>();
			this.CGPrefix = _cGPrefix = rs.GetString(72).EvalStringIgnoreTab();
			this.TagDefault2 = _tagDefault2 = rs.GetByte(73).ConvertType<bool>();
			this.TagDefault3 = _tagDefault3 = rs.GetByte(74).ConvertType<bool>();
			this.TagDefault4 = _tagDefault4 = rs.GetByte(75).ConvertType<bool>();
			this.OEGrout = _oEGrout = rs.GetByte(76).ConvertType<bool>();
			this.OENotesGrout = _oENotesGrout = rs.GetByte(77).ConvertType<bool>();
			this.WONotesGrout = _wONotesGrout = rs.GetByte(78).ConvertType<bool>();
			this.OptConvertLF = _optConvertLF = rs.GetByte(79).ConvertType<bool>();
			this.OptPCandEA = _optPCandEA = rs.GetByte(80).ConvertType<bool>();
			this.ItemsDisplay = _itemsDisplay = rs.GetByte(81).ConvertType<bool>();
			this.OEStandardLine = _oEStandardLine = rs.GetByte(82).ConvertType<bool>();
			this.MiscSelectorAmount = _miscSelectorAmount = rs.GetByte(83).ConvertType<bool>();
			this.SQLConvert = _sQLConvert = rs.GetByte(84).ConvertType<bool>();
			this.UnusedString = _unusedString = rs.GetString(85).EvalStringIgnoreTab();
			this.OECombineItems = _oECombineItems = rs.GetByte(86).ConvertType<bool>();
			this.WOCombineItems = _wOCombineItems = rs.GetByte(87).ConvertType<bool>();
			this.IntegrateCustFirstName = _integrateCustFirstName = rs.GetByte(88).ConvertType<bool>();
			this.IntegrateCustLastName = _integrateCustLastName = rs.GetByte(89).ConvertType<bool>();
			this.IntegrateCustAdd1 = _integrateCustAdd1 = rs.GetByte(90).ConvertType<bool>();
			this.IntegrateCustAdd2 = _integrateCustAdd2 = rs.GetByte(91).ConvertType<bool>();
			this.IntegrateCustCity = _integrateCustCity = rs.GetByte(92).ConvertType<bool>();
			this.IntegrateCustState = _integrateCustState = rs.GetByte(93).ConvertType<bool>();
			this.IntegrateCustZip = _integrateCustZip = rs.GetByte(94).ConvertType<bool>();
			this.CutToSquare = _cutToSquare = rs.GetByte(95).ConvertType<bool>();
			this.HBJPGMsg = _hBJPGMsg = rs.GetByte(96).ConvertType<bool>();
			this.HBUpdQty = _hBUpdQty = rs.GetByte(97).ConvertType<bool>();
			this.HBUpdQtyRound = _hBUpdQtyRound = rs.GetByte(98).ConvertType<bool>();
			this.SelJPGMsg = _selJPGMsg = rs.GetByte(99).ConvertType<bool>();
			this.MSRFilesPath = _mSRFilesPath = rs.GetString(100).EvalStringIgnoreTab();
			this.PCRoundAdjust = _pCRoundAdjust = rs.GetString(101).EvalStringIgnoreTab();
			this.PCStdContract = _pCStdContract = rs.GetString(102).EvalStringIgnoreTab();
			this.OBIOrderQty = _oBIOrderQty = rs.GetByte(103).ConvertType<bool>();
			// The six order quantities use GetDouble, which requires a float column. SqlDataReader
			// does not convert other numeric types here, so a decimal or real column would throw.
			this.OrderQty50 = _orderQty50 = rs.GetDouble(104);
			this.OrderQty100 = _orderQty100 = rs.GetDouble(105);
			this.OrderQty150 = _orderQty150 = rs.GetDouble(106);
			this.OrderQty200 = _orderQty200 = rs.GetDouble(107);
			this.OrderQty300 = _orderQty300 = rs.GetDouble(108);
			this.OrderQtyOver300 = _orderQtyOver300 = rs.GetDouble(109);
			this.SelectorScreenGrout = _selectorScreenGrout = rs.GetByte(110).ConvertType<bool>();
			this.OELaborSFSetting = _oELaborSFSetting = rs.GetByte(111).ConvertType<bool>();
			this.OEPadUnits = _oEPadUnits = rs.GetByte(112).ConvertType<bool>();
			this.LogoFile = _logoFile = rs.GetString(113).EvalStringIgnoreTab();
			this.OEParticipationLines = _oEParticipationLines = rs.GetByte(114).ConvertType<bool>();
			this.ProjOptRoundQty = _projOptRoundQty = rs.GetByte(115).ConvertType<bool>();
			this.ProjFlrRoundQty = _projFlrRoundQty = rs.GetByte(116).ConvertType<bool>();
			this.Override = _override = rs.GetByte(117).ConvertType<bool>();
			this.ECOERequired = _eCOERequired = rs.GetByte(118).ConvertType<bool>();
			this.OptSelHideQty = _optSelHideQty = rs.GetByte(119).ConvertType<bool>();
			// InsertedBy and LastChangedBy are read with GetString like the other strings, so they
			// too must be non-null in the table for Init to succeed.
			this.InsertedBy = _insertedBy = rs.GetString(120).EvalStringIgnoreTab();
			// The timestamps go through GetNullableDate into Nullable<DateTime> properties. Save
			// depends on the LastChangedDateTime value loaded here: whether it has a value chooses
			// between the = and IS NULL forms of the concurrency condition.
			this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(121);
			this.LastChangedBy = _lastChangedBy = rs.GetString(122).EvalStringIgnoreTab();
			this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(123);
			// EditMeasureID is the last ordinal, 124. A column appended to the end of BASE_QUERY
			// would be read at ordinal 125.
			this.EditMeasureID = _editMeasureID = rs.GetByte(124).ConvertType<bool>();
		}

		#region Public Instance Methods

		/// <summary>
		/// Copies every column except LocationID from another instance into this one's properties
		/// only, leaving the baselines alone. Each differing value then becomes a pending change
		/// for the next Save: for example, with Splash false here and true in the source, Splash
		/// becomes true while its baseline stays false, so the UPDATE sends [Splash]. The audit
		/// properties are copied too, so LastChangedDateTime afterwards is the source's, and the
		/// UPDATE's concurrency condition matches the row against that timestamp. A null source
		/// changes nothing.
		/// </summary>
		public void Merge(TBranchDefault tbranchdefault)
		{
			if (tbranchdefault != null)
			{
				// LocationID is not copied, so merging never changes which row Save writes. For
				// example, merging the object for row 7 into the one for row 3 and then saving
				// updates row 3.
				this.BranchName = tbranchdefault.BranchName;
				this.DisStdProp = tbranchdefault.DisStdProp;
				this.DisSelector = tbranchdefault.DisSelector;
				this.StateDef = tbranchdefault.StateDef;
				this.BAProductFilter = tbranchdefault.BAProductFilter;
				this.Convert = tbranchdefault.Convert;
				this.SelectorProductSort = tbranchdefault.SelectorProductSort;
				this.Splash = tbranchdefault.Splash;
				this.Error = tbranchdefault.Error;
				this.Vendor = tbranchdefault.Vendor;
				this.GroupA = tbranchdefault.GroupA;
				this.DCModule = tbranchdefault.DCModule;
				this.TagDefault = tbranchdefault.TagDefault;
				this.PrivateRoll = tbranchdefault.PrivateRoll;
				this.PrivateItem = tbranchdefault.PrivateItem;
				this.PrivateService = tbranchdefault.PrivateService;
				this.DisWindows = tbranchdefault.DisWindows;
				this.CombineLineItems = tbranchdefault.CombineLineItems;
				this.OffsiteDCName = tbranchdefault.OffsiteDCName;
				this.TakeoffType = tbranchdefault.TakeoffType;
				this.Participation = tbranchdefault.Participation;
				this.DCList = tbranchdefault.DCList;
				this.ManualDeductType = tbranchdefault.ManualDeductType;
				this.BCOLabel = tbranchdefault.BCOLabel;
				this.IntegrateJobNumber = tbranchdefault.IntegrateJobNumber;
				this.IntegrateSalesRep1 = tbranchdefault.IntegrateSalesRep1;
				this.IntegrateSalesRep2 = tbranchdefault.IntegrateSalesRep2;
				this.IntegrateJobName = tbranchdefault.IntegrateJobName;
				this.IntegrateJobAddress1 = tbranchdefault.IntegrateJobAddress1;
				this.IntegrateJobAddress2 = tbranchdefault.IntegrateJobAddress2;
				this.IntegrateJobCity = tbranchdefault.IntegrateJobCity;
				this.IntegrateJobState = tbranchdefault.IntegrateJobState;
				this.IntegrateJobZip = tbranchdefault.IntegrateJobZip;
				this.IntegrateTele1 = tbranchdefault.IntegrateTele1;
				this.IntegrateTele2 = tbranchdefault.IntegrateTele2;
				this.ShowAddtlDdcts = tbranchdefault.ShowAddtlDdcts;
				this.SelectorProduct = tbranchdefault.SelectorProduct;
				this.SelectorColor = tbranchdefault.SelectorColor;
				this.SelectorGrout = tbranchdefault.SelectorGrout;
				this.DefaultLineStatusInv = tbranchdefault.DefaultLineStatusInv;
				this.DefaultLineStatusLbr = tbranchdefault.DefaultLineStatusLbr;
				this.OENotesCreate = tbranchdefault.OENotesCreate;
				this.OENotesSizes = tbranchdefault.OENotesSizes;
				this.OENotesCategory = tbranchdefault.OENotesCategory;
				this.OENotesDiag = tbranchdefault.OENotesDiag;
				this.IntegrateJobName2 = tbranchdefault.IntegrateJobName2;
				this.IntegrateField1 = tbranchdefault.IntegrateField1;
				this.IntegrateField2 = tbranchdefault.IntegrateField2;
				this.IntegrateField3 = tbranchdefault.IntegrateField3;
				this.IntegrateField4 = tbranchdefault.IntegrateField4;
				this.PasswordOnEntry = tbranchdefault.PasswordOnEntry;
				this.SelectorF8Screens = tbranchdefault.SelectorF8Screens;
				this.SelectorCatSpecific = tbranchdefault.SelectorCatSpecific;
				this.OENotesVfyQty = tbranchdefault.OENotesVfyQty;
				this.OENotesDetails = tbranchdefault.OENotesDetails;
				this.OENotesArea = tbranchdefault.OENotesArea;
				this.OENotesPAreas = tbranchdefault.OENotesPAreas;
				this.OECombineLabor = tbranchdefault.OECombineLabor;
				this.OECombineMaterial = tbranchdefault.OECombineMaterial;
				this.WONotesCreate = tbranchdefault.WONotesCreate;
				this.WONotesSizes = tbranchdefault.WONotesSizes;
				this.WONotesCategory = tbranchdefault.WONotesCategory;
				this.WONotesDiag = tbranchdefault.WONotesDiag;
				this.WONotesVfyQty = tbranchdefault.WONotesVfyQty;
				this.WONotesDetails = tbranchdefault.WONotesDetails;
				this.WONotesArea = tbranchdefault.WONotesArea;
				this.WONotesPAreas = tbranchdefault.WONotesPAreas;
				this.WOCombineLabor = tbranchdefault.WOCombineLabor;
				this.WOCombineMaterial = tbranchdefault.WOCombineMaterial;
				this.AreaFormat = tbranchdefault.AreaFormat;
				this.CGPONumber = tbranchdefault.CGPONumber;
				this.CGPrefix = tbranchdefault.CGPrefix;
				this.TagDefault2 = tbranchdefault.TagDefault2;
				this.TagDefault3 = tbranchdefault.TagDefault3;
				this.TagDefault4 = tbranchdefault.TagDefault4;
				this.OEGrout = tbranchdefault.OEGrout;
				this.OENotesGrout = tbranchdefault.OENotesGrout;
				this.WONotesGrout = tbranchdefault.WONotesGrout;
				this.OptConvertLF = tbranchdefault.OptConvertLF;
				this.OptPCandEA = tbranchdefault.OptPCandEA;
				this.ItemsDisplay = tbranchdefault.ItemsDisplay;
				this.OEStandardLine = tbranchdefault.OEStandardLine;
				this.MiscSelectorAmount = tbranchdefault.MiscSelectorAmount;
				this.SQLConvert = tbranchdefault.SQLConvert;
				this.UnusedString = tbranchdefault.UnusedString;
				this.OECombineItems = tbranchdefault.OECombineItems;
				this.WOCombineItems = tbranchdefault.WOCombineItems;
				this.IntegrateCustFirstName = tbranchdefault.IntegrateCustFirstName;
				this.IntegrateCustLastName = tbranchdefault.IntegrateCustLastName;
				this.IntegrateCustAdd1 = tbranchdefault.IntegrateCustAdd1;
				this.IntegrateCustAdd2 = tbranchdefault.IntegrateCustAdd2;
				this.IntegrateCustCity = tbranchdefault.IntegrateCustCity;
				this.IntegrateCustState = tbranchdefault.IntegrateCustState;
				this.IntegrateCustZip = tbranchdefault.IntegrateCustZip;
				this.CutToSquare = tbranchdefault.CutToSquare;
				this.HBJPGMsg = tbranchdefault.HBJPGMsg;
				this.HBUpdQty = tbranchdefault.HBUpdQty;
				this.HBUpdQtyRound = tbranchdefault.HBUpdQtyRound;
				this.SelJPGMsg = tbranchdefault.SelJPGMsg;
				this.MSRFilesPath = tbranchdefault.MSRFilesPath;
				this.PCRoundAdjust = tbranchdefault.PCRoundAdjust;
				this.PCStdContract = tbranchdefault.PCStdContract;
				this.OBIOrderQty = tbranchdefault.OBIOrderQty;
				this.OrderQty50 = tbranchdefault.OrderQty50;
				this.OrderQty100 = tbranchdefault.OrderQty100;
				this.OrderQty150 = tbranchdefault.OrderQty150;
				this.OrderQty200 = tbranchdefault.OrderQty200;
				this.OrderQty300 = tbranchdefault.OrderQty300;
				this.OrderQtyOver300 = tbranchdefault.OrderQtyOver300;
				this.SelectorScreenGrout = tbranchdefault.SelectorScreenGrout;
				this.OELaborSFSetting = tbranchdefault.OELaborSFSetting;
				this.OEPadUnits = tbranchdefault.OEPadUnits;
				this.LogoFile = tbranchdefault.LogoFile;
				this.OEParticipationLines = tbranchdefault.OEParticipationLines;
				this.ProjOptRoundQty = tbranchdefault.ProjOptRoundQty;
				this.ProjFlrRoundQty = tbranchdefault.ProjFlrRoundQty;
				this.Override = tbranchdefault.Override;
				this.ECOERequired = tbranchdefault.ECOERequired;
				this.OptSelHideQty = tbranchdefault.OptSelHideQty;
				// Save has no block for InsertedBy or LastChangedBy, so the merged values are
				// never written. They stay until ResetFromCached or a successful Refresh replaces
				// them.
				this.InsertedBy = tbranchdefault.InsertedBy;
				this.InsertedDateTime = tbranchdefault.InsertedDateTime;
				this.LastChangedBy = tbranchdefault.LastChangedBy;
				this.LastChangedDateTime = tbranchdefault.LastChangedDateTime;
				this.EditMeasureID = tbranchdefault.EditMeasureID;
			}
			// Runs whether or not a source was given, unlike the copy constructor, which calls it
			// only for a non-null source.
			AddOnInit(false);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The internal setter limits changes to this assembly. Within this class the key is set by
		/// the constructors, Init, Save (from the new identity), Delete (back to 0) and
		/// ResetFromCached.
		/// </summary>
		public int LocationID { get; internal set; }
		/// <summary>
		/// Each string property maps to a VarChar column whose length is the matching size constant
		/// below; for example, BranchName uses BRANCHNAME_SIZE, 50. Save passes that size with the
		/// parameter on both insert and update.
		/// </summary>
		public String BranchName { get; set; }
		public String DisStdProp { get; set; }
		public String DisSelector { get; set; }
		public String StateDef { get; set; }
		public bool BAProductFilter { get; set; }
		/// <summary>
		/// The name matches the System.Convert class, and simple-name lookup finds class members
		/// first. Inside this class a bare Convert therefore means this bool property, and code
		/// here that needs the framework class must write System.Convert.
		/// </summary>
		public bool Convert { get; set; }
		public bool SelectorProductSort { get; set; }
		public bool Splash { get; set; }
		/// <summary>
		/// An ordinary stored flag. Save and Delete never read it; their outcome is carried only by
		/// the OperationResponseList they return.
		/// </summary>
		public bool Error { get; set; }
		public bool Vendor { get; set; }
		public bool GroupA { get; set; }
		public bool DCModule { get; set; }
		public bool TagDefault { get; set; }
		public bool PrivateRoll { get; set; }
		public bool PrivateItem { get; set; }
		public bool PrivateService { get; set; }
		public String DisWindows { get; set; }
		public bool CombineLineItems { get; set; }
		public String OffsiteDCName { get; set; }
		public bool TakeoffType { get; set; }
		public bool Participation { get; set; }
		public bool DCList { get; set; }
		public bool ManualDeductType { get; set; }
		public String BCOLabel { get; set; }
		public bool IntegrateJobNumber { get; set; }
		public bool IntegrateSalesRep1 { get; set; }
		public bool IntegrateSalesRep2 { get; set; }
		public bool IntegrateJobName { get; set; }
		public bool IntegrateJobAddress1 { get; set; }
		public bool IntegrateJobAddress2 { get; set; }
		public bool IntegrateJobCity { get; set; }
		public bool IntegrateJobState { get; set; }
		public bool IntegrateJobZip { get; set; }
		public bool IntegrateTele1 { get; set; }
		public bool IntegrateTele2 { get; set; }
		public bool ShowAddtlDdcts { get; set; }
		public bool SelectorProduct { get; set; }
		public bool SelectorColor { get; set; }
		public bool SelectorGrout { get; set; }
		public bool DefaultLineStatusInv { get; set; }
		public bool DefaultLineStatusLbr { get; set; }
		/// <summary>
		/// The OENotes and WONotes flags form parallel sets with the same suffixes, and OECombine
		/// and WOCombine flags form another pair. Each flag is its own column: every one is loaded,
		/// compared and written independently, and nothing here keeps a pair in step.
		/// </summary>
		public bool OENotesCreate { get; set; }
		public bool OENotesSizes { get; set; }
		public bool OENotesCategory { get; set; }
		public bool OENotesDiag { get; set; }
		public bool IntegrateJobName2 { get; set; }
		public bool IntegrateField1 { get; set; }
		public bool IntegrateField2 { get; set; }
		public bool IntegrateField3 { get; set; }
		public bool IntegrateField4 { get; set; }
		public bool PasswordOnEntry { get; set; }
		public bool SelectorF8Screens { get; set; }
		public bool SelectorCatSpecific { get; set; }
		public bool OENotesVfyQty { get; set; }
		public bool OENotesDetails { get; set; }
		public bool OENotesArea { get; set; }
		public bool OENotesPAreas { get; set; }
		public bool OECombineLabor { get; set; }
		public bool OECombineMaterial { get; set; }
		public bool WONotesCreate { get; set; }
		public bool WONotesSizes { get; set; }
		public bool WONotesCategory { get; set; }
		public bool WONotesDiag { get; set; }
		public bool WONotesVfyQty { get; set; }
		public bool WONotesDetails { get; set; }
		public bool WONotesArea { get; set; }
		public bool WONotesPAreas { get; set; }
		public bool WOCombineLabor { get; set; }
		public bool WOCombineMaterial { get; set; }
		public bool AreaFormat { get; set; }
		public bool CGPONumber { get; set; }
		public String CGPrefix { get; set; }
		public bool TagDefault2 { get; set; }
		public bool TagDefault3 { get; set; }
		public bool TagDefault4 { get; set; }
		public bool OEGrout { get; set; }
		public bool OENotesGrout { get; set; }
		public bool WONotesGrout { get; set; }
		public bool OptConvertLF { get; set; }
		public bool OptPCandEA { get; set; }
		public bool ItemsDisplay { get; set; }
		public bool OEStandardLine { get; set; }
		public bool MiscSelectorAmount { get; set; }
		public bool SQLConvert { get; set; }
		/// <summary>
		/// Written as a one-character Char parameter with a literal size of 1 instead of a size
		/// constant, which is why no size entry exists for it below.
		/// </summary>
		public String UnusedString { get; set; }
		public bool OECombineItems { get; set; }
		public bool WOCombineItems { get; set; }
		public bool IntegrateCustFirstName { get; set; }
		public bool IntegrateCustLastName { get; set; }
		public bool IntegrateCustAdd1 { get; set; }
		public bool IntegrateCustAdd2 { get; set; }
		public bool IntegrateCustCity { get; set; }
		public bool IntegrateCustState { get; set; }
		public bool IntegrateCustZip { get; set; }
		public bool CutToSquare { get; set; }
		public bool HBJPGMsg { get; set; }
		public bool HBUpdQty { get; set; }
		public bool HBUpdQtyRound { get; set; }
		public bool SelJPGMsg { get; set; }
		public String MSRFilesPath { get; set; }
		public String PCRoundAdjust { get; set; }
		public String PCStdContract { get; set; }
		public bool OBIOrderQty { get; set; }
		/// <summary>
		/// The quantities are compared with != in Save, so any bit-level difference counts as a
		/// change and is written. For example, a value computed as 0.1 + 0.2 differs from a
		/// baseline of 0.3 in double arithmetic.
		/// </summary>
		public double OrderQty50 { get; set; }
		public double OrderQty100 { get; set; }
		public double OrderQty150 { get; set; }
		public double OrderQty200 { get; set; }
		public double OrderQty300 { get; set; }
		public double OrderQtyOver300 { get; set; }
		public bool SelectorScreenGrout { get; set; }
		public bool OELaborSFSetting { get; set; }
		public bool OEPadUnits { get; set; }
		public String LogoFile { get; set; }
		public bool OEParticipationLines { get; set; }
		public bool ProjOptRoundQty { get; set; }
		public bool ProjFlrRoundQty { get; set; }
		public bool Override { get; set; }
		public bool ECOERequired { get; set; }
		public bool OptSelHideQty { get; set; }
		/// <summary>
		/// The four audit properties have internal setters. They are filled only from the table, a
		/// copy, Merge or ResetFromCached; Save neither inserts nor updates them.
		/// </summary>
		public String InsertedBy { get; internal set; }
		public Nullable<DateTime> InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		/// <summary>
		/// Save's UPDATE matches the row on this value, so it must still hold what the table had
		/// when this object was loaded. The Refresh after each successful write keeps it current.
		/// </summary>
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }
		public bool EditMeasureID { get; set; }
		/// <summary>
		/// Whether the row exists is decided purely by a non-zero key; the table is not consulted.
		/// An object whose row was deleted elsewhere still reports true, and its Save takes the
		/// UPDATE path.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return LocationID != 0; }
		}
		/// <summary>
		/// Always the negation of ExistsInDatabase, so an object with key 0 reports true and Save
		/// inserts it.
		/// </summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}
		/// <summary>
		/// The key as text, so an unsaved object yields "0" and any two unsaved objects share the
		/// same identity string.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return LocationID.ToString();
			}
		}
		/// <summary>
		/// A constant type name, the same text ToString returns.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return "TBranchDefault"; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Commits all changes to the database. When the primary key fields = 0, an Insert is executed, otherwise an Update.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the two branches creates it. The catch block relies on that
			// to build a list when the exception came earlier, for example from obtaining the
			// command through DbLogon.SqlCommand.
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;
			try
			{
				// One command serves the whole save and is disposed by the using block. Each
				// branch builds its text and parameters on this command before executing it once.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						// PreSave runs before validation. Anything it records on the list counts
						// in the IsError test below, which can stop the write before any SQL is
						// built.
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							// The validation result is stored on the list just before its IsError
							// test, which then decides whether any SQL runs. With skipValidation
							// true, only PreSave's outcome matters.
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError)
						{
							// isFirstField decides whether a comma precedes the next assignment;
							// fieldHasChanged records whether any column joined the SET list at
							// all. For example, with only Splash and LogoFile edited, the text
							// becomes UPDATE [dbo].[TBranchDefault] SET
							// [Splash]=@Splash,[LogoFile]=@LogoFile, followed by the WHERE clause.
							bool isFirstField = true;
							bool fieldHasChanged = false;
							// string.Concat with a single argument returns that string unchanged.
							// The SET list is then grown with += in the fixed order of the blocks
							// below, not in the order the caller edited the properties.
							cmd.CommandText = string.Concat(@"UPDATE [dbo].[TBranchDefault] SET ");
							// C# string inequality compares values ordinally. A change of letter
							// case or a trailing space, such as baseline "Main" against "Main ",
							// counts as a change. Setting a property back to exactly its baseline
							// drops that column from the UPDATE again.
							if (this.BranchName != _branchName)
							{
								// Each block keeps four steps together: append the assignment, add
								// the parameter of the same name, set fieldHasChanged and clear
								// isFirstField. Dropping the last step leaves the next assignment
								// without its comma. Adding text without the parameter makes SQL
								// Server reject the statement for an undeclared variable.
								cmd.CommandText += (isFirstField ? "" : ",") + @"[BranchName]=@BranchName";
								// The value passes through EvalSqlString and is sent as VarChar
								// with BRANCHNAME_SIZE, 50, as its size. The INSERT path builds
								// the same parameter, so the two must change together.
								SqlHelper.AddWithValue(cmd, "@BranchName", SqlDbType.VarChar, BRANCHNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BranchName));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DisStdProp != _disStdProp)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DisStdProp]=@DisStdProp";
								SqlHelper.AddWithValue(cmd, "@DisStdProp", SqlDbType.VarChar, DISSTDPROP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisStdProp));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DisSelector != _disSelector)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DisSelector]=@DisSelector";
								SqlHelper.AddWithValue(cmd, "@DisSelector", SqlDbType.VarChar, DISSELECTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisSelector));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.StateDef != _stateDef)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[StateDef]=@StateDef";
								SqlHelper.AddWithValue(cmd, "@StateDef", SqlDbType.VarChar, STATEDEF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.StateDef));
								fieldHasChanged = true;
								isFirstField = false;
							}
							// Flags use the AddWithValue overload that takes no type or size,
							// which leaves the SQL type to SqlHelper. Numbers and the key are
							// passed the same way.
							if (this.BAProductFilter != _bAProductFilter)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[BAProductFilter]=@BAProductFilter";
								SqlHelper.AddWithValue(cmd, "@BAProductFilter", this.BAProductFilter);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// Every column name is bracketed in the SQL, so names such as Convert,
							// Error and Override, which clash with T-SQL words, still parse as
							// identifiers.
							if (this.Convert != _convert)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Convert]=@Convert";
								SqlHelper.AddWithValue(cmd, "@Convert", this.Convert);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorProductSort != _selectorProductSort)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorProductSort]=@SelectorProductSort";
								SqlHelper.AddWithValue(cmd, "@SelectorProductSort", this.SelectorProductSort);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.Splash != _splash)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Splash]=@Splash";
								SqlHelper.AddWithValue(cmd, "@Splash", this.Splash);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.Error != _error)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Error]=@Error";
								SqlHelper.AddWithValue(cmd, "@Error", this.Error);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.Vendor != _vendor)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Vendor]=@Vendor";
								SqlHelper.AddWithValue(cmd, "@Vendor", this.Vendor);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.GroupA != _groupA)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[GroupA]=@GroupA";
								SqlHelper.AddWithValue(cmd, "@GroupA", this.GroupA);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DCModule != _dCModule)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DCModule]=@DCModule";
								SqlHelper.AddWithValue(cmd, "@DCModule", this.DCModule);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.TagDefault != _tagDefault)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[TagDefault]=@TagDefault";
								SqlHelper.AddWithValue(cmd, "@TagDefault", this.TagDefault);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PrivateRoll != _privateRoll)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PrivateRoll]=@PrivateRoll";
								SqlHelper.AddWithValue(cmd, "@PrivateRoll", this.PrivateRoll);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PrivateItem != _privateItem)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PrivateItem]=@PrivateItem";
								SqlHelper.AddWithValue(cmd, "@PrivateItem", this.PrivateItem);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PrivateService != _privateService)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PrivateService]=@PrivateService";
								SqlHelper.AddWithValue(cmd, "@PrivateService", this.PrivateService);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// DisWindows is one of the five columns sized 500, with DisStdProp,
							// DisSelector, MSRFilesPath and LogoFile.
							if (this.DisWindows != _disWindows)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DisWindows]=@DisWindows";
								SqlHelper.AddWithValue(cmd, "@DisWindows", SqlDbType.VarChar, DISWINDOWS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisWindows));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.CombineLineItems != _combineLineItems)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[CombineLineItems]=@CombineLineItems";
								SqlHelper.AddWithValue(cmd, "@CombineLineItems", this.CombineLineItems);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// OffsiteDCName shares BranchName's limit of 50 characters.
							if (this.OffsiteDCName != _offsiteDCName)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OffsiteDCName]=@OffsiteDCName";
								SqlHelper.AddWithValue(cmd, "@OffsiteDCName", SqlDbType.VarChar, OFFSITEDCNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OffsiteDCName));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.TakeoffType != _takeoffType)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[TakeoffType]=@TakeoffType";
								SqlHelper.AddWithValue(cmd, "@TakeoffType", this.TakeoffType);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.Participation != _participation)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Participation]=@Participation";
								SqlHelper.AddWithValue(cmd, "@Participation", this.Participation);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DCList != _dCList)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DCList]=@DCList";
								SqlHelper.AddWithValue(cmd, "@DCList", this.DCList);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ManualDeductType != _manualDeductType)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ManualDeductType]=@ManualDeductType";
								SqlHelper.AddWithValue(cmd, "@ManualDeductType", this.ManualDeductType);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// BCOLabel is sized by BCOLABEL_SIZE, 30 characters.
							if (this.BCOLabel != _bCOLabel)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[BCOLabel]=@BCOLabel";
								SqlHelper.AddWithValue(cmd, "@BCOLabel", SqlDbType.VarChar, BCOLABEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BCOLabel));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobNumber != _integrateJobNumber)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobNumber]=@IntegrateJobNumber";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobNumber", this.IntegrateJobNumber);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateSalesRep1 != _integrateSalesRep1)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateSalesRep1]=@IntegrateSalesRep1";
								SqlHelper.AddWithValue(cmd, "@IntegrateSalesRep1", this.IntegrateSalesRep1);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateSalesRep2 != _integrateSalesRep2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateSalesRep2]=@IntegrateSalesRep2";
								SqlHelper.AddWithValue(cmd, "@IntegrateSalesRep2", this.IntegrateSalesRep2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobName != _integrateJobName)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobName]=@IntegrateJobName";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobName", this.IntegrateJobName);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobAddress1 != _integrateJobAddress1)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobAddress1]=@IntegrateJobAddress1";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobAddress1", this.IntegrateJobAddress1);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobAddress2 != _integrateJobAddress2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobAddress2]=@IntegrateJobAddress2";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobAddress2", this.IntegrateJobAddress2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobCity != _integrateJobCity)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobCity]=@IntegrateJobCity";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobCity", this.IntegrateJobCity);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobState != _integrateJobState)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobState]=@IntegrateJobState";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobState", this.IntegrateJobState);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobZip != _integrateJobZip)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobZip]=@IntegrateJobZip";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobZip", this.IntegrateJobZip);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateTele1 != _integrateTele1)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateTele1]=@IntegrateTele1";
								SqlHelper.AddWithValue(cmd, "@IntegrateTele1", this.IntegrateTele1);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateTele2 != _integrateTele2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateTele2]=@IntegrateTele2";
								SqlHelper.AddWithValue(cmd, "@IntegrateTele2", this.IntegrateTele2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ShowAddtlDdcts != _showAddtlDdcts)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ShowAddtlDdcts]=@ShowAddtlDdcts";
								SqlHelper.AddWithValue(cmd, "@ShowAddtlDdcts", this.ShowAddtlDdcts);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorProduct != _selectorProduct)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorProduct]=@SelectorProduct";
								SqlHelper.AddWithValue(cmd, "@SelectorProduct", this.SelectorProduct);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorColor != _selectorColor)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorColor]=@SelectorColor";
								SqlHelper.AddWithValue(cmd, "@SelectorColor", this.SelectorColor);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorGrout != _selectorGrout)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorGrout]=@SelectorGrout";
								SqlHelper.AddWithValue(cmd, "@SelectorGrout", this.SelectorGrout);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DefaultLineStatusInv != _defaultLineStatusInv)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DefaultLineStatusInv]=@DefaultLineStatusInv";
								SqlHelper.AddWithValue(cmd, "@DefaultLineStatusInv", this.DefaultLineStatusInv);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.DefaultLineStatusLbr != _defaultLineStatusLbr)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[DefaultLineStatusLbr]=@DefaultLineStatusLbr";
								SqlHelper.AddWithValue(cmd, "@DefaultLineStatusLbr", this.DefaultLineStatusLbr);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesCreate != _oENotesCreate)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesCreate]=@OENotesCreate";
								SqlHelper.AddWithValue(cmd, "@OENotesCreate", this.OENotesCreate);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesSizes != _oENotesSizes)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesSizes]=@OENotesSizes";
								SqlHelper.AddWithValue(cmd, "@OENotesSizes", this.OENotesSizes);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesCategory != _oENotesCategory)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesCategory]=@OENotesCategory";
								SqlHelper.AddWithValue(cmd, "@OENotesCategory", this.OENotesCategory);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesDiag != _oENotesDiag)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesDiag]=@OENotesDiag";
								SqlHelper.AddWithValue(cmd, "@OENotesDiag", this.OENotesDiag);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateJobName2 != _integrateJobName2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateJobName2]=@IntegrateJobName2";
								SqlHelper.AddWithValue(cmd, "@IntegrateJobName2", this.IntegrateJobName2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateField1 != _integrateField1)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateField1]=@IntegrateField1";
								SqlHelper.AddWithValue(cmd, "@IntegrateField1", this.IntegrateField1);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateField2 != _integrateField2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateField2]=@IntegrateField2";
								SqlHelper.AddWithValue(cmd, "@IntegrateField2", this.IntegrateField2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateField3 != _integrateField3)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateField3]=@IntegrateField3";
								SqlHelper.AddWithValue(cmd, "@IntegrateField3", this.IntegrateField3);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateField4 != _integrateField4)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateField4]=@IntegrateField4";
								SqlHelper.AddWithValue(cmd, "@IntegrateField4", this.IntegrateField4);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PasswordOnEntry != _passwordOnEntry)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PasswordOnEntry]=@PasswordOnEntry";
								SqlHelper.AddWithValue(cmd, "@PasswordOnEntry", this.PasswordOnEntry);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorF8Screens != _selectorF8Screens)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorF8Screens]=@SelectorF8Screens";
								SqlHelper.AddWithValue(cmd, "@SelectorF8Screens", this.SelectorF8Screens);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorCatSpecific != _selectorCatSpecific)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorCatSpecific]=@SelectorCatSpecific";
								SqlHelper.AddWithValue(cmd, "@SelectorCatSpecific", this.SelectorCatSpecific);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesVfyQty != _oENotesVfyQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesVfyQty]=@OENotesVfyQty";
								SqlHelper.AddWithValue(cmd, "@OENotesVfyQty", this.OENotesVfyQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesDetails != _oENotesDetails)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesDetails]=@OENotesDetails";
								SqlHelper.AddWithValue(cmd, "@OENotesDetails", this.OENotesDetails);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesArea != _oENotesArea)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesArea]=@OENotesArea";
								SqlHelper.AddWithValue(cmd, "@OENotesArea", this.OENotesArea);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesPAreas != _oENotesPAreas)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesPAreas]=@OENotesPAreas";
								SqlHelper.AddWithValue(cmd, "@OENotesPAreas", this.OENotesPAreas);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OECombineLabor != _oECombineLabor)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OECombineLabor]=@OECombineLabor";
								SqlHelper.AddWithValue(cmd, "@OECombineLabor", this.OECombineLabor);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OECombineMaterial != _oECombineMaterial)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OECombineMaterial]=@OECombineMaterial";
								SqlHelper.AddWithValue(cmd, "@OECombineMaterial", this.OECombineMaterial);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesCreate != _wONotesCreate)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesCreate]=@WONotesCreate";
								SqlHelper.AddWithValue(cmd, "@WONotesCreate", this.WONotesCreate);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesSizes != _wONotesSizes)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesSizes]=@WONotesSizes";
								SqlHelper.AddWithValue(cmd, "@WONotesSizes", this.WONotesSizes);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesCategory != _wONotesCategory)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesCategory]=@WONotesCategory";
								SqlHelper.AddWithValue(cmd, "@WONotesCategory", this.WONotesCategory);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesDiag != _wONotesDiag)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesDiag]=@WONotesDiag";
								SqlHelper.AddWithValue(cmd, "@WONotesDiag", this.WONotesDiag);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesVfyQty != _wONotesVfyQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesVfyQty]=@WONotesVfyQty";
								SqlHelper.AddWithValue(cmd, "@WONotesVfyQty", this.WONotesVfyQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesDetails != _wONotesDetails)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesDetails]=@WONotesDetails";
								SqlHelper.AddWithValue(cmd, "@WONotesDetails", this.WONotesDetails);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesArea != _wONotesArea)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesArea]=@WONotesArea";
								SqlHelper.AddWithValue(cmd, "@WONotesArea", this.WONotesArea);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesPAreas != _wONotesPAreas)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesPAreas]=@WONotesPAreas";
								SqlHelper.AddWithValue(cmd, "@WONotesPAreas", this.WONotesPAreas);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WOCombineLabor != _wOCombineLabor)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WOCombineLabor]=@WOCombineLabor";
								SqlHelper.AddWithValue(cmd, "@WOCombineLabor", this.WOCombineLabor);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WOCombineMaterial != _wOCombineMaterial)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WOCombineMaterial]=@WOCombineMaterial";
								SqlHelper.AddWithValue(cmd, "@WOCombineMaterial", this.WOCombineMaterial);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.AreaFormat != _areaFormat)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[AreaFormat]=@AreaFormat";
								SqlHelper.AddWithValue(cmd, "@AreaFormat", this.AreaFormat);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.CGPONumber != _cGPONumber)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[CGPONumber]=@CGPONumber";
								SqlHelper.AddWithValue(cmd, "@CGPONumber", this.CGPONumber);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// CGPrefix has the same 5-character size as StateDef.
							if (this.CGPrefix != _cGPrefix)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[CGPrefix]=@CGPrefix";
								SqlHelper.AddWithValue(cmd, "@CGPrefix", SqlDbType.VarChar, CGPREFIX_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CGPrefix));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.TagDefault2 != _tagDefault2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[TagDefault2]=@TagDefault2";
								SqlHelper.AddWithValue(cmd, "@TagDefault2", this.TagDefault2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.TagDefault3 != _tagDefault3)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[TagDefault3]=@TagDefault3";
								SqlHelper.AddWithValue(cmd, "@TagDefault3", this.TagDefault3);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.TagDefault4 != _tagDefault4)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[TagDefault4]=@TagDefault4";
								SqlHelper.AddWithValue(cmd, "@TagDefault4", this.TagDefault4);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OEGrout != _oEGrout)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OEGrout]=@OEGrout";
								SqlHelper.AddWithValue(cmd, "@OEGrout", this.OEGrout);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OENotesGrout != _oENotesGrout)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OENotesGrout]=@OENotesGrout";
								SqlHelper.AddWithValue(cmd, "@OENotesGrout", this.OENotesGrout);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WONotesGrout != _wONotesGrout)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WONotesGrout]=@WONotesGrout";
								SqlHelper.AddWithValue(cmd, "@WONotesGrout", this.WONotesGrout);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OptConvertLF != _optConvertLF)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OptConvertLF]=@OptConvertLF";
								SqlHelper.AddWithValue(cmd, "@OptConvertLF", this.OptConvertLF);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OptPCandEA != _optPCandEA)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OptPCandEA]=@OptPCandEA";
								SqlHelper.AddWithValue(cmd, "@OptPCandEA", this.OptPCandEA);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ItemsDisplay != _itemsDisplay)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ItemsDisplay]=@ItemsDisplay";
								SqlHelper.AddWithValue(cmd, "@ItemsDisplay", this.ItemsDisplay);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OEStandardLine != _oEStandardLine)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OEStandardLine]=@OEStandardLine";
								SqlHelper.AddWithValue(cmd, "@OEStandardLine", this.OEStandardLine);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.MiscSelectorAmount != _miscSelectorAmount)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[MiscSelectorAmount]=@MiscSelectorAmount";
								SqlHelper.AddWithValue(cmd, "@MiscSelectorAmount", this.MiscSelectorAmount);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SQLConvert != _sQLConvert)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SQLConvert]=@SQLConvert";
								SqlHelper.AddWithValue(cmd, "@SQLConvert", this.SQLConvert);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// The only parameter in this class typed Char rather than VarChar. Its
							// literal size of 1 appears again in the INSERT path.
							if (this.UnusedString != _unusedString)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OECombineItems != _oECombineItems)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OECombineItems]=@OECombineItems";
								SqlHelper.AddWithValue(cmd, "@OECombineItems", this.OECombineItems);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.WOCombineItems != _wOCombineItems)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[WOCombineItems]=@WOCombineItems";
								SqlHelper.AddWithValue(cmd, "@WOCombineItems", this.WOCombineItems);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustFirstName != _integrateCustFirstName)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustFirstName]=@IntegrateCustFirstName";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustFirstName", this.IntegrateCustFirstName);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustLastName != _integrateCustLastName)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustLastName]=@IntegrateCustLastName";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustLastName", this.IntegrateCustLastName);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustAdd1 != _integrateCustAdd1)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustAdd1]=@IntegrateCustAdd1";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustAdd1", this.IntegrateCustAdd1);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustAdd2 != _integrateCustAdd2)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustAdd2]=@IntegrateCustAdd2";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustAdd2", this.IntegrateCustAdd2);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustCity != _integrateCustCity)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustCity]=@IntegrateCustCity";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustCity", this.IntegrateCustCity);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustState != _integrateCustState)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustState]=@IntegrateCustState";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustState", this.IntegrateCustState);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.IntegrateCustZip != _integrateCustZip)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[IntegrateCustZip]=@IntegrateCustZip";
								SqlHelper.AddWithValue(cmd, "@IntegrateCustZip", this.IntegrateCustZip);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.CutToSquare != _cutToSquare)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[CutToSquare]=@CutToSquare";
								SqlHelper.AddWithValue(cmd, "@CutToSquare", this.CutToSquare);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.HBJPGMsg != _hBJPGMsg)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[HBJPGMsg]=@HBJPGMsg";
								SqlHelper.AddWithValue(cmd, "@HBJPGMsg", this.HBJPGMsg);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.HBUpdQty != _hBUpdQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[HBUpdQty]=@HBUpdQty";
								SqlHelper.AddWithValue(cmd, "@HBUpdQty", this.HBUpdQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.HBUpdQtyRound != _hBUpdQtyRound)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[HBUpdQtyRound]=@HBUpdQtyRound";
								SqlHelper.AddWithValue(cmd, "@HBUpdQtyRound", this.HBUpdQtyRound);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelJPGMsg != _selJPGMsg)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelJPGMsg]=@SelJPGMsg";
								SqlHelper.AddWithValue(cmd, "@SelJPGMsg", this.SelJPGMsg);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// The path is stored as text up to 500 characters; nothing in this
							// class checks that it names an existing location. LogoFile below is
							// handled the same way.
							if (this.MSRFilesPath != _mSRFilesPath)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[MSRFilesPath]=@MSRFilesPath";
								SqlHelper.AddWithValue(cmd, "@MSRFilesPath", SqlDbType.VarChar, MSRFILESPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MSRFilesPath));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PCRoundAdjust != _pCRoundAdjust)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PCRoundAdjust]=@PCRoundAdjust";
								// PCRoundAdjust and PCStdContract allow only 2 characters.
								SqlHelper.AddWithValue(cmd, "@PCRoundAdjust", SqlDbType.VarChar, PCROUNDADJUST_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PCRoundAdjust));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.PCStdContract != _pCStdContract)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[PCStdContract]=@PCStdContract";
								SqlHelper.AddWithValue(cmd, "@PCStdContract", SqlDbType.VarChar, PCSTDCONTRACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PCStdContract));
								fieldHasChanged = true;
								isFirstField = false;
							}
							// Despite its name, OBIOrderQty is a flag read with GetByte. The
							// quantities themselves are the six doubles that follow.
							if (this.OBIOrderQty != _oBIOrderQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OBIOrderQty]=@OBIOrderQty";
								SqlHelper.AddWithValue(cmd, "@OBIOrderQty", this.OBIOrderQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// The quantities are sent as the raw double. NaN never equals itself,
							// so a NaN quantity would fail this test on every save and be written
							// each time.
							if (this.OrderQty50 != _orderQty50)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQty50]=@OrderQty50";
								SqlHelper.AddWithValue(cmd, "@OrderQty50", this.OrderQty50);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OrderQty100 != _orderQty100)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQty100]=@OrderQty100";
								SqlHelper.AddWithValue(cmd, "@OrderQty100", this.OrderQty100);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OrderQty150 != _orderQty150)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQty150]=@OrderQty150";
								SqlHelper.AddWithValue(cmd, "@OrderQty150", this.OrderQty150);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OrderQty200 != _orderQty200)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQty200]=@OrderQty200";
								SqlHelper.AddWithValue(cmd, "@OrderQty200", this.OrderQty200);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OrderQty300 != _orderQty300)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQty300]=@OrderQty300";
								SqlHelper.AddWithValue(cmd, "@OrderQty300", this.OrderQty300);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OrderQtyOver300 != _orderQtyOver300)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OrderQtyOver300]=@OrderQtyOver300";
								SqlHelper.AddWithValue(cmd, "@OrderQtyOver300", this.OrderQtyOver300);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.SelectorScreenGrout != _selectorScreenGrout)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[SelectorScreenGrout]=@SelectorScreenGrout";
								SqlHelper.AddWithValue(cmd, "@SelectorScreenGrout", this.SelectorScreenGrout);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OELaborSFSetting != _oELaborSFSetting)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OELaborSFSetting]=@OELaborSFSetting";
								SqlHelper.AddWithValue(cmd, "@OELaborSFSetting", this.OELaborSFSetting);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OEPadUnits != _oEPadUnits)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OEPadUnits]=@OEPadUnits";
								SqlHelper.AddWithValue(cmd, "@OEPadUnits", this.OEPadUnits);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.LogoFile != _logoFile)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[LogoFile]=@LogoFile";
								SqlHelper.AddWithValue(cmd, "@LogoFile", SqlDbType.VarChar, LOGOFILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LogoFile));
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OEParticipationLines != _oEParticipationLines)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OEParticipationLines]=@OEParticipationLines";
								SqlHelper.AddWithValue(cmd, "@OEParticipationLines", this.OEParticipationLines);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ProjOptRoundQty != _projOptRoundQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ProjOptRoundQty]=@ProjOptRoundQty";
								SqlHelper.AddWithValue(cmd, "@ProjOptRoundQty", this.ProjOptRoundQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ProjFlrRoundQty != _projFlrRoundQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ProjFlrRoundQty]=@ProjFlrRoundQty";
								SqlHelper.AddWithValue(cmd, "@ProjFlrRoundQty", this.ProjFlrRoundQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.Override != _override)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[Override]=@Override";
								SqlHelper.AddWithValue(cmd, "@Override", this.Override);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.ECOERequired != _eCOERequired)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[ECOERequired]=@ECOERequired";
								SqlHelper.AddWithValue(cmd, "@ECOERequired", this.ECOERequired);
								fieldHasChanged = true;
								isFirstField = false;
							}
							if (this.OptSelHideQty != _optSelHideQty)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[OptSelHideQty]=@OptSelHideQty";
								SqlHelper.AddWithValue(cmd, "@OptSelHideQty", this.OptSelHideQty);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// EditMeasureID is the last updatable column. The four audit columns
							// precede it in BASE_QUERY but have no block, so Save never sets them.
							if (this.EditMeasureID != _editMeasureID)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + @"[EditMeasureID]=@EditMeasureID";
								SqlHelper.AddWithValue(cmd, "@EditMeasureID", this.EditMeasureID);
								fieldHasChanged = true;
								isFirstField = false;
							}
							// The leading space joins the WHERE to the SET list, and the trailing
							// space separates it from the AND appended next. Together the two
							// conditions make the write optimistic: the row changes only if its
							// key and LastChangedDateTime still equal the values this object
							// loaded.
							cmd.CommandText += @" WHERE [LocationID]=@LocationID ";
							SqlHelper.AddWithValue(cmd, "@LocationID", this.LocationID);
							// Under SQL Server's default ANSI null handling, = never matches NULL,
							// so a row stored without a timestamp needs the IS NULL form. Written
							// as = @param with a null value, the UPDATE would find no row.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
								// The match is exact. If any other write changed the stored
								// timestamp since this object loaded it, the UPDATE affects zero
								// rows.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column, the SET list is empty and the text would not
							// parse, so nothing executes, no Save result is added and no Refresh
							// happens; PostSave still runs. For example, calling Save twice on an
							// unedited loaded object runs no SQL at either call.
							if (fieldHasChanged)
							{
								// The helper is told to expect exactly 1 affected row. A stale
								// timestamp or a row deleted elsewhere gives zero, which differs
								// from that count, and saveResponse carries the helper's report of
								// it.
								SqlResponse saveResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, expectedRowsAffected: 1);
								operationResponseList.AddResult(@"Save", saveResponse);
								if (!saveResponse.IsError)
								{
									// Reloading through Init resets every baseline to the stored
									// row, including any value the database set itself, so a
									// second Save right after finds nothing changed. Refresh's
									// bool result is not checked: if it fails, the properties keep
									// their edited values and the baselines stay as they were.
									Refresh();
								}
							}
							// Runs after an attempted or skipped write, whether or not it
							// succeeded. It never runs when PreSave or validation flagged an
							// error, nor after an exception.
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						// The insert path repeats PreSave and the validation step, but validates
						// for ModelOperation.Insert.
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{
							// Lists every column except LocationID and the four audit columns; the
							// VALUES list names a parameter for each, in the same order.
							// LocationID is left for the table to generate, and the helper below
							// hands it back as saveResponse.Identity.
							cmd.CommandText = @"INSERT INTO [dbo].[TBranchDefault] ([BranchName],[DisStdProp],[DisSelector],[StateDef],[BAProductFilter],[Convert],[SelectorProductSort],[Splash],[Error],[Vendor],[GroupA],[DCModule],[TagDefault],[PrivateRoll],[PrivateItem],[PrivateService],[DisWindows],[CombineLineItems],[OffsiteDCName],[TakeoffType],[Participation],[DCList],[ManualDeductType],[BCOLabel],[IntegrateJobNumber],[IntegrateSalesRep1],[IntegrateSalesRep2],[IntegrateJobName],[IntegrateJobAddress1],[IntegrateJobAddress2],[IntegrateJobCity],[IntegrateJobState],[IntegrateJobZip],[IntegrateTele1],[IntegrateTele2],[ShowAddtlDdcts],[SelectorProduct],[SelectorColor],[SelectorGrout],[DefaultLineStatusInv],[DefaultLineStatusLbr],[OENotesCreate],[OENotesSizes],[OENotesCategory],[OENotesDiag],[IntegrateJobName2],[IntegrateField1],[IntegrateField2],[IntegrateField3],[IntegrateField4],[PasswordOnEntry],[SelectorF8Screens],[SelectorCatSpecific],[OENotesVfyQty],[OENotesDetails],[OENotesArea],[OENotesPAreas],[OECombineLabor],[OECombineMaterial],[WONotesCreate],[WONotesSizes],[WONotesCategory],[WONotesDiag],[WONotesVfyQty],[WONotesDetails],[WONotesArea],[WONotesPAreas],[WOCombineLabor],[WOCombineMaterial],[AreaFormat],[CGPONumber],[CGPrefix],[TagDefault2],[TagDefault3],[TagDefault4],[OEGrout],[OENotesGrout],[WONotesGrout],[OptConvertLF],[OptPCandEA],[ItemsDisplay],[OEStandardLine],[MiscSelectorAmount],[SQLConvert],[UnusedString],[OECombineItems],[WOCombineItems],[IntegrateCustFirstName],[IntegrateCustLastName],[IntegrateCustAdd1],[IntegrateCustAdd2],[IntegrateCustCity],[IntegrateCustState],[IntegrateCustZip],[CutToSquare],[HBJPGMsg],[HBUpdQty],[HBUpdQtyRound],[SelJPGMsg],[MSRFilesPath],[PCRoundAdjust],[PCStdContract],[OBIOrderQty],[OrderQty50],[OrderQty100],[OrderQty150],[OrderQty200],[OrderQty300],[OrderQtyOver300],[SelectorScreenGrout],[OELaborSFSetting],[OEPadUnits],[LogoFile],[OEParticipationLines],[ProjOptRoundQty],[ProjFlrRoundQty],[Override],[ECOERequired],[OptSelHideQty],[EditMeasureID]) VALUES (@BranchName,@DisStdProp,@DisSelector,@StateDef,@BAProductFilter,@Convert,@SelectorProductSort,@Splash,@Error,@Vendor,@GroupA,@DCModule,@TagDefault,@PrivateRoll,@PrivateItem,@PrivateService,@DisWindows,@CombineLineItems,@OffsiteDCName,@TakeoffType,@Participation,@DCList,@ManualDeductType,@BCOLabel,@IntegrateJobNumber,@IntegrateSalesRep1,@IntegrateSalesRep2,@IntegrateJobName,@IntegrateJobAddress1,@IntegrateJobAddress2,@IntegrateJobCity,@IntegrateJobState,@IntegrateJobZip,@IntegrateTele1,@IntegrateTele2,@ShowAddtlDdcts,@SelectorProduct,@SelectorColor,@SelectorGrout,@DefaultLineStatusInv,@DefaultLineStatusLbr,@OENotesCreate,@OENotesSizes,@OENotesCategory,@OENotesDiag,@IntegrateJobName2,@IntegrateField1,@IntegrateField2,@IntegrateField3,@IntegrateField4,@PasswordOnEntry,@SelectorF8Screens,@SelectorCatSpecific,@OENotesVfyQty,@OENotesDetails,@OENotesArea,@OENotesPAreas,@OECombineLabor,@OECombineMaterial,@WONotesCreate,@WONotesSizes,@WONotesCategory,@WONotesDiag,@WONotesVfyQty,@WONotesDetails,@WONotesArea,@WONotesPAreas,@WOCombineLabor,@WOCombineMaterial,@AreaFormat,@CGPONumber,@CGPrefix,@TagDefault2,@TagDefault3,@TagDefault4,@OEGrout,@OENotesGrout,@WONotesGrout,@OptConvertLF,@OptPCandEA,@ItemsDisplay,@OEStandardLine,@MiscSelectorAmount,@SQLConvert,@UnusedString,@OECombineItems,@WOCombineItems,@IntegrateCustFirstName,@IntegrateCustLastName,@IntegrateCustAdd1,@IntegrateCustAdd2,@IntegrateCustCity,@IntegrateCustState,@IntegrateCustZip,@CutToSquare,@HBJPGMsg,@HBUpdQty,@HBUpdQtyRound,@SelJPGMsg,@MSRFilesPath,@PCRoundAdjust,@PCStdContract,@OBIOrderQty,@OrderQty50,@OrderQty100,@OrderQty150,@OrderQty200,@OrderQty300,@OrderQtyOver300,@SelectorScreenGrout,@OELaborSFSetting,@OEPadUnits,@LogoFile,@OEParticipationLines,@ProjOptRoundQty,@ProjFlrRoundQty,@Override,@ECOERequired,@OptSelHideQty,@EditMeasureID)";
							// Every column is sent on insert, changed or not, so values that only
							// exist as baselines, such as those from a copy, are written too. Each
							// parameter name must match its entry in the VALUES list exactly.
							SqlHelper.AddWithValue(cmd, "@BranchName", SqlDbType.VarChar, BRANCHNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BranchName));
							SqlHelper.AddWithValue(cmd, "@DisStdProp", SqlDbType.VarChar, DISSTDPROP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisStdProp));
							SqlHelper.AddWithValue(cmd, "@DisSelector", SqlDbType.VarChar, DISSELECTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisSelector));
							SqlHelper.AddWithValue(cmd, "@StateDef", SqlDbType.VarChar, STATEDEF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.StateDef));
							SqlHelper.AddWithValue(cmd, "@BAProductFilter", this.BAProductFilter);
							SqlHelper.AddWithValue(cmd, "@Convert", this.Convert);
							SqlHelper.AddWithValue(cmd, "@SelectorProductSort", this.SelectorProductSort);
							SqlHelper.AddWithValue(cmd, "@Splash", this.Splash);
							SqlHelper.AddWithValue(cmd, "@Error", this.Error);
							SqlHelper.AddWithValue(cmd, "@Vendor", this.Vendor);
							SqlHelper.AddWithValue(cmd, "@GroupA", this.GroupA);
							SqlHelper.AddWithValue(cmd, "@DCModule", this.DCModule);
							SqlHelper.AddWithValue(cmd, "@TagDefault", this.TagDefault);
							SqlHelper.AddWithValue(cmd, "@PrivateRoll", this.PrivateRoll);
							SqlHelper.AddWithValue(cmd, "@PrivateItem", this.PrivateItem);
							SqlHelper.AddWithValue(cmd, "@PrivateService", this.PrivateService);
							SqlHelper.AddWithValue(cmd, "@DisWindows", SqlDbType.VarChar, DISWINDOWS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DisWindows));
							SqlHelper.AddWithValue(cmd, "@CombineLineItems", this.CombineLineItems);
							SqlHelper.AddWithValue(cmd, "@OffsiteDCName", SqlDbType.VarChar, OFFSITEDCNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OffsiteDCName));
							SqlHelper.AddWithValue(cmd, "@TakeoffType", this.TakeoffType);
							SqlHelper.AddWithValue(cmd, "@Participation", this.Participation);
							SqlHelper.AddWithValue(cmd, "@DCList", this.DCList);
							SqlHelper.AddWithValue(cmd, "@ManualDeductType", this.ManualDeductType);
							SqlHelper.AddWithValue(cmd, "@BCOLabel", SqlDbType.VarChar, BCOLABEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BCOLabel));
							SqlHelper.AddWithValue(cmd, "@IntegrateJobNumber", this.IntegrateJobNumber);
							SqlHelper.AddWithValue(cmd, "@IntegrateSalesRep1", this.IntegrateSalesRep1);
							SqlHelper.AddWithValue(cmd, "@IntegrateSalesRep2", this.IntegrateSalesRep2);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobName", this.IntegrateJobName);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobAddress1", this.IntegrateJobAddress1);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobAddress2", this.IntegrateJobAddress2);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobCity", this.IntegrateJobCity);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobState", this.IntegrateJobState);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobZip", this.IntegrateJobZip);
							SqlHelper.AddWithValue(cmd, "@IntegrateTele1", this.IntegrateTele1);
							SqlHelper.AddWithValue(cmd, "@IntegrateTele2", this.IntegrateTele2);
							SqlHelper.AddWithValue(cmd, "@ShowAddtlDdcts", this.ShowAddtlDdcts);
							SqlHelper.AddWithValue(cmd, "@SelectorProduct", this.SelectorProduct);
							SqlHelper.AddWithValue(cmd, "@SelectorColor", this.SelectorColor);
							SqlHelper.AddWithValue(cmd, "@SelectorGrout", this.SelectorGrout);
							SqlHelper.AddWithValue(cmd, "@DefaultLineStatusInv", this.DefaultLineStatusInv);
							SqlHelper.AddWithValue(cmd, "@DefaultLineStatusLbr", this.DefaultLineStatusLbr);
							SqlHelper.AddWithValue(cmd, "@OENotesCreate", this.OENotesCreate);
							SqlHelper.AddWithValue(cmd, "@OENotesSizes", this.OENotesSizes);
							SqlHelper.AddWithValue(cmd, "@OENotesCategory", this.OENotesCategory);
							SqlHelper.AddWithValue(cmd, "@OENotesDiag", this.OENotesDiag);
							SqlHelper.AddWithValue(cmd, "@IntegrateJobName2", this.IntegrateJobName2);
							SqlHelper.AddWithValue(cmd, "@IntegrateField1", this.IntegrateField1);
							SqlHelper.AddWithValue(cmd, "@IntegrateField2", this.IntegrateField2);
							SqlHelper.AddWithValue(cmd, "@IntegrateField3", this.IntegrateField3);
							SqlHelper.AddWithValue(cmd, "@IntegrateField4", this.IntegrateField4);
							SqlHelper.AddWithValue(cmd, "@PasswordOnEntry", this.PasswordOnEntry);
							SqlHelper.AddWithValue(cmd, "@SelectorF8Screens", this.SelectorF8Screens);
							SqlHelper.AddWithValue(cmd, "@SelectorCatSpecific", this.SelectorCatSpecific);
							SqlHelper.AddWithValue(cmd, "@OENotesVfyQty", this.OENotesVfyQty);
							SqlHelper.AddWithValue(cmd, "@OENotesDetails", this.OENotesDetails);
							SqlHelper.AddWithValue(cmd, "@OENotesArea", this.OENotesArea);
							SqlHelper.AddWithValue(cmd, "@OENotesPAreas", this.OENotesPAreas);
							SqlHelper.AddWithValue(cmd, "@OECombineLabor", this.OECombineLabor);
							SqlHelper.AddWithValue(cmd, "@OECombineMaterial", this.OECombineMaterial);
							SqlHelper.AddWithValue(cmd, "@WONotesCreate", this.WONotesCreate);
							SqlHelper.AddWithValue(cmd, "@WONotesSizes", this.WONotesSizes);
							SqlHelper.AddWithValue(cmd, "@WONotesCategory", this.WONotesCategory);
							SqlHelper.AddWithValue(cmd, "@WONotesDiag", this.WONotesDiag);
							SqlHelper.AddWithValue(cmd, "@WONotesVfyQty", this.WONotesVfyQty);
							SqlHelper.AddWithValue(cmd, "@WONotesDetails", this.WONotesDetails);
							SqlHelper.AddWithValue(cmd, "@WONotesArea", this.WONotesArea);
							SqlHelper.AddWithValue(cmd, "@WONotesPAreas", this.WONotesPAreas);
							SqlHelper.AddWithValue(cmd, "@WOCombineLabor", this.WOCombineLabor);
							SqlHelper.AddWithValue(cmd, "@WOCombineMaterial", this.WOCombineMaterial);
							SqlHelper.AddWithValue(cmd, "@AreaFormat", this.AreaFormat);
							SqlHelper.AddWithValue(cmd, "@CGPONumber", this.CGPONumber);
							SqlHelper.AddWithValue(cmd, "@CGPrefix", SqlDbType.VarChar, CGPREFIX_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CGPrefix));
							SqlHelper.AddWithValue(cmd, "@TagDefault2", this.TagDefault2);
							SqlHelper.AddWithValue(cmd, "@TagDefault3", this.TagDefault3);
							SqlHelper.AddWithValue(cmd, "@TagDefault4", this.TagDefault4);
							SqlHelper.AddWithValue(cmd, "@OEGrout", this.OEGrout);
							SqlHelper.AddWithValue(cmd, "@OENotesGrout", this.OENotesGrout);
							SqlHelper.AddWithValue(cmd, "@WONotesGrout", this.WONotesGrout);
							SqlHelper.AddWithValue(cmd, "@OptConvertLF", this.OptConvertLF);
							SqlHelper.AddWithValue(cmd, "@OptPCandEA", this.OptPCandEA);
							SqlHelper.AddWithValue(cmd, "@ItemsDisplay", this.ItemsDisplay);
							SqlHelper.AddWithValue(cmd, "@OEStandardLine", this.OEStandardLine);
							SqlHelper.AddWithValue(cmd, "@MiscSelectorAmount", this.MiscSelectorAmount);
							SqlHelper.AddWithValue(cmd, "@SQLConvert", this.SQLConvert);
							// The same Char parameter of size 1 as in the UPDATE path; the two
							// must change together if the column is resized.
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
							SqlHelper.AddWithValue(cmd, "@OECombineItems", this.OECombineItems);
							SqlHelper.AddWithValue(cmd, "@WOCombineItems", this.WOCombineItems);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustFirstName", this.IntegrateCustFirstName);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustLastName", this.IntegrateCustLastName);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustAdd1", this.IntegrateCustAdd1);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustAdd2", this.IntegrateCustAdd2);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustCity", this.IntegrateCustCity);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustState", this.IntegrateCustState);
							SqlHelper.AddWithValue(cmd, "@IntegrateCustZip", this.IntegrateCustZip);
							SqlHelper.AddWithValue(cmd, "@CutToSquare", this.CutToSquare);
							SqlHelper.AddWithValue(cmd, "@HBJPGMsg", this.HBJPGMsg);
							SqlHelper.AddWithValue(cmd, "@HBUpdQty", this.HBUpdQty);
							SqlHelper.AddWithValue(cmd, "@HBUpdQtyRound", this.HBUpdQtyRound);
							SqlHelper.AddWithValue(cmd, "@SelJPGMsg", this.SelJPGMsg);
							SqlHelper.AddWithValue(cmd, "@MSRFilesPath", SqlDbType.VarChar, MSRFILESPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MSRFilesPath));
							SqlHelper.AddWithValue(cmd, "@PCRoundAdjust", SqlDbType.VarChar, PCROUNDADJUST_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PCRoundAdjust));
							SqlHelper.AddWithValue(cmd, "@PCStdContract", SqlDbType.VarChar, PCSTDCONTRACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PCStdContract));
							SqlHelper.AddWithValue(cmd, "@OBIOrderQty", this.OBIOrderQty);
							SqlHelper.AddWithValue(cmd, "@OrderQty50", this.OrderQty50);
							SqlHelper.AddWithValue(cmd, "@OrderQty100", this.OrderQty100);
							SqlHelper.AddWithValue(cmd, "@OrderQty150", this.OrderQty150);
							SqlHelper.AddWithValue(cmd, "@OrderQty200", this.OrderQty200);
							SqlHelper.AddWithValue(cmd, "@OrderQty300", this.OrderQty300);
							SqlHelper.AddWithValue(cmd, "@OrderQtyOver300", this.OrderQtyOver300);
							SqlHelper.AddWithValue(cmd, "@SelectorScreenGrout", this.SelectorScreenGrout);
							SqlHelper.AddWithValue(cmd, "@OELaborSFSetting", this.OELaborSFSetting);
							SqlHelper.AddWithValue(cmd, "@OEPadUnits", this.OEPadUnits);
							SqlHelper.AddWithValue(cmd, "@LogoFile", SqlDbType.VarChar, LOGOFILE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LogoFile));
							SqlHelper.AddWithValue(cmd, "@OEParticipationLines", this.OEParticipationLines);
							SqlHelper.AddWithValue(cmd, "@ProjOptRoundQty", this.ProjOptRoundQty);
							SqlHelper.AddWithValue(cmd, "@ProjFlrRoundQty", this.ProjFlrRoundQty);
							SqlHelper.AddWithValue(cmd, "@Override", this.Override);
							SqlHelper.AddWithValue(cmd, "@ECOERequired", this.ECOERequired);
							SqlHelper.AddWithValue(cmd, "@OptSelHideQty", this.OptSelHideQty);
							SqlHelper.AddWithValue(cmd, "@EditMeasureID", this.EditMeasureID);
							SqlResponse saveResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult(@"Save", saveResponse);
							if (!saveResponse.IsError)
							{
								// The key must be set before Refresh, which selects by LocationID;
								// in the reverse order Refresh would query key 0 and find nothing.
								// Once the key is set, ExistsInDatabase is true and later saves
								// take the UPDATE path.
								LocationID = saveResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception from building or running either statement ends here; Refresh is
				// the exception, since it catches its own. The exception is logged and added to
				// the list instead of being rethrown, so callers must inspect the returned list to
				// learn of failures.
				LOG.Error(exception);
				// Applies only when the failure came before either branch created the list. The
				// operation label is then chosen from the key at the time of the catch.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult(@"Save", exception);
			}
			return operationResponseList;
		}
		/// <summary>
		///     Initiates a re-query of this object, from the database.
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Selects by the object's current key, so an object whose key was never set,
					// or was reset by Delete, queries key 0.
					cmd.CommandText = BASE_QUERY + @"WHERE [LocationID]=@LocationID";
					SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
					// The reader is disposed before Refresh returns, including when Init throws
					// partway through a row.
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row is read. If none matches, the object keeps its
						// current values and baselines, and Refresh returns false.
						if (rs.Read())
						{
							// Overwrites every property and baseline, so edits not yet saved are
							// discarded along with the stored values being refreshed.
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Failures are logged and reported to the caller only through the false result.
				LOG.Error(exception);
				success = false;
			}
			return success;
		}
		/// <summary>
		///     Returns instance of TBranchDefault from the database.
		/// </summary>
		/// <param name="LocationID"></param>
		/// <returns></returns>
		public static TBranchDefault Get(int LocationID)
		{
			// Returns null both when no row has this key and when the query fails; only the log
			// tells the two apart. The parameter shares the property's name, and in this static
			// method it always means the argument.
			TBranchDefault tbranchdefault = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [LocationID]=@LocationID";
					SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Built through the reader constructor, so the object starts with
							// baselines equal to the stored row and no pending changes.
							tbranchdefault = new TBranchDefault(rs);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				tbranchdefault = null;
			}
			return tbranchdefault;
		}
		/// <summary>
		///     A list of TBranchDefault instances.
		/// </summary>
		/// <param name="LocationID"></param>
		/// <returns></returns>
		public static List<TBranchDefault> Get(List<int> LocationID)
		{
			// Returns one object per matching row. Keys with no row are simply absent, and because
			// the query has no ORDER BY, the result order is whatever SQL Server returns.
			List<TBranchDefault> items = new List<TBranchDefault>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The text ends at WHERE, and AddSqlInClause completes the condition on
					// [LocationID] from the given key list, using the @Param argument it is
					// passed.
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[LocationID]", LocationID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes an independent object with its own baselines; no
							// instance is shared between rows.
							items.Add(new TBranchDefault(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// On any error the partly filled list is replaced with an empty one, so callers
				// never get a partial result. An empty list can therefore mean either no matches
				// or a failure.
				items = new List<TBranchDefault>();
			}
			return items;
		}

		/// <summary>
		///     Resets the current instance back to the values it was initialized with.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every baseline back into its property, including LocationID and the audit
			// values, so pending edits and anything Merge brought in disappear, and a following
			// Save sends no UPDATE. For example, after BranchName is edited from "North" to
			// "South", this call makes it "North" again. Baselines are those last set by a
			// constructor, Init or Delete.
			LocationID = _locationID;
			BranchName = _branchName;
			DisStdProp = _disStdProp;
			DisSelector = _disSelector;
			StateDef = _stateDef;
			BAProductFilter = _bAProductFilter;
			Convert = _convert;
			SelectorProductSort = _selectorProductSort;
			Splash = _splash;
			Error = _error;
			Vendor = _vendor;
			GroupA = _groupA;
			DCModule = _dCModule;
			TagDefault = _tagDefault;
			PrivateRoll = _privateRoll;
			PrivateItem = _privateItem;
			PrivateService = _privateService;
			DisWindows = _disWindows;
			CombineLineItems = _combineLineItems;
			OffsiteDCName = _offsiteDCName;
			TakeoffType = _takeoffType;
			Participation = _participation;
			DCList = _dCList;
			ManualDeductType = _manualDeductType;
			BCOLabel = _bCOLabel;
			IntegrateJobNumber = _integrateJobNumber;
			IntegrateSalesRep1 = _integrateSalesRep1;
			IntegrateSalesRep2 = _integrateSalesRep2;
			IntegrateJobName = _integrateJobName;
			IntegrateJobAddress1 = _integrateJobAddress1;
			IntegrateJobAddress2 = _integrateJobAddress2;
			IntegrateJobCity = _integrateJobCity;
			IntegrateJobState = _integrateJobState;
			IntegrateJobZip = _integrateJobZip;
			IntegrateTele1 = _integrateTele1;
			IntegrateTele2 = _integrateTele2;
			ShowAddtlDdcts = _showAddtlDdcts;
			SelectorProduct = _selectorProduct;
			SelectorColor = _selectorColor;
			SelectorGrout = _selectorGrout;
			DefaultLineStatusInv = _defaultLineStatusInv;
			DefaultLineStatusLbr = _defaultLineStatusLbr;
			OENotesCreate = _oENotesCreate;
			OENotesSizes = _oENotesSizes;
			OENotesCategory = _oENotesCategory;
			OENotesDiag = _oENotesDiag;
			IntegrateJobName2 = _integrateJobName2;
			IntegrateField1 = _integrateField1;
			IntegrateField2 = _integrateField2;
			IntegrateField3 = _integrateField3;
			IntegrateField4 = _integrateField4;
			PasswordOnEntry = _passwordOnEntry;
			SelectorF8Screens = _selectorF8Screens;
			SelectorCatSpecific = _selectorCatSpecific;
			OENotesVfyQty = _oENotesVfyQty;
			OENotesDetails = _oENotesDetails;
			OENotesArea = _oENotesArea;
			OENotesPAreas = _oENotesPAreas;
			OECombineLabor = _oECombineLabor;
			OECombineMaterial = _oECombineMaterial;
			WONotesCreate = _wONotesCreate;
			WONotesSizes = _wONotesSizes;
			WONotesCategory = _wONotesCategory;
			WONotesDiag = _wONotesDiag;
			WONotesVfyQty = _wONotesVfyQty;
			WONotesDetails = _wONotesDetails;
			WONotesArea = _wONotesArea;
			WONotesPAreas = _wONotesPAreas;
			WOCombineLabor = _wOCombineLabor;
			WOCombineMaterial = _wOCombineMaterial;
			AreaFormat = _areaFormat;
			CGPONumber = _cGPONumber;
			CGPrefix = _cGPrefix;
			TagDefault2 = _tagDefault2;
			TagDefault3 = _tagDefault3;
			TagDefault4 = _tagDefault4;
			OEGrout = _oEGrout;
			OENotesGrout = _oENotesGrout;
			WONotesGrout = _wONotesGrout;
			OptConvertLF = _optConvertLF;
			OptPCandEA = _optPCandEA;
			ItemsDisplay = _itemsDisplay;
			OEStandardLine = _oEStandardLine;
			MiscSelectorAmount = _miscSelectorAmount;
			SQLConvert = _sQLConvert;
			UnusedString = _unusedString;
			OECombineItems = _oECombineItems;
			WOCombineItems = _wOCombineItems;
			IntegrateCustFirstName = _integrateCustFirstName;
			IntegrateCustLastName = _integrateCustLastName;
			IntegrateCustAdd1 = _integrateCustAdd1;
			IntegrateCustAdd2 = _integrateCustAdd2;
			IntegrateCustCity = _integrateCustCity;
			IntegrateCustState = _integrateCustState;
			IntegrateCustZip = _integrateCustZip;
			CutToSquare = _cutToSquare;
			HBJPGMsg = _hBJPGMsg;
			HBUpdQty = _hBUpdQty;
			HBUpdQtyRound = _hBUpdQtyRound;
			SelJPGMsg = _selJPGMsg;
			MSRFilesPath = _mSRFilesPath;
			PCRoundAdjust = _pCRoundAdjust;
			PCStdContract = _pCStdContract;
			OBIOrderQty = _oBIOrderQty;
			OrderQty50 = _orderQty50;
			OrderQty100 = _orderQty100;
			OrderQty150 = _orderQty150;
			OrderQty200 = _orderQty200;
			OrderQty300 = _orderQty300;
			OrderQtyOver300 = _orderQtyOver300;
			SelectorScreenGrout = _selectorScreenGrout;
			OELaborSFSetting = _oELaborSFSetting;
			OEPadUnits = _oEPadUnits;
			LogoFile = _logoFile;
			OEParticipationLines = _oEParticipationLines;
			ProjOptRoundQty = _projOptRoundQty;
			ProjFlrRoundQty = _projFlrRoundQty;
			Override = _override;
			ECOERequired = _eCOERequired;
			OptSelHideQty = _optSelHideQty;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			EditMeasureID = _editMeasureID;
		}
		/// <summary>
		///     Deletes an existing AbstractModel.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The list is created up front, so unlike Save, the catch block never needs to build
			// one.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Delete has no PreSave step; validation, when not skipped, is the only check
					// before the statement runs.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						// The validation result is stored on the list before its IsError test,
						// which decides whether the DELETE is sent.
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError)
					{
						// Only the key is matched. Unlike Save's UPDATE, there is no
						// LastChangedDateTime condition, so the row is removed even if it changed
						// elsewhere after this object loaded it. An unsaved object sends key 0.
						cmd.CommandText = @"DELETE FROM [dbo].[TBranchDefault] WHERE [LocationID]=@LocationID";
						SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
						SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult(@"Delete", deleteResponse);
						// Called before the result is checked, so it runs after both successful
						// and failed deletes. It does not run when validation failed or an
						// exception was thrown.
						PostDelete(operationResponseList);
						if (!deleteResponse.IsError)
						{
							// Clearing the key and audit values in both property and baseline
							// makes the object new again: ExistsInDatabase turns false, and a
							// later Save would insert the remaining column values as a fresh row
							// with a new identity. The other columns keep their values and
							// baselines.
							LocationID = _locationID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// Exceptions are logged and recorded on the list, never rethrown.
				operationResponseList.AddResult(@"Delete", exception);
			}
			return operationResponseList;
		}
		/// <summary>
		///	Allows us to get a friendly name for this object.
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			// A constant that does not include the key; DefaultFriendlyIdentity is what tells
			// instances apart.
			return "TBranchDefault";
		}
		/// <summary>
		///	Equals override to help us compare objects.
		/// </summary>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{
			// Identity is the key alone. Two objects for the same row are equal however their
			// other values differ: an object from Get(5) equals a copy of it made with
			// clearPrimaryKey false. Any two unsaved objects, both with key 0, are also equal. The
			// is test also admits instances of subclasses.
			return obj != null && obj is TBranchDefault && ((TBranchDefault)obj).LocationID == this.LocationID;
		}
		/// <summary>
		///	Override for GetHashCode.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes only the key, consistent with Equals. The key changes on insert (from 0 to
			// the identity) and on Delete (back to 0), so an object must not be held in a
			// hash-based set or as a dictionary key across those calls, or it can no longer be
			// found there.
			return this.LocationID.GetHashCode();
		}

		#endregion
		#region Constants

		/// <summary>
		/// The table name and each column name, spelled exactly as in the SQL built by this class.
		/// </summary>
		public static readonly String TABLE = "TBranchDefault";
		public static readonly String CN_LocationID = "LocationID";
		public static readonly String CN_BranchName = "BranchName";
		public static readonly String CN_DisStdProp = "DisStdProp";
		public static readonly String CN_DisSelector = "DisSelector";
		public static readonly String CN_StateDef = "StateDef";
		public static readonly String CN_BAProductFilter = "BAProductFilter";
		public static readonly String CN_Convert = "Convert";
		public static readonly String CN_SelectorProductSort = "SelectorProductSort";
		public static readonly String CN_Splash = "Splash";
		public static readonly String CN_Error = "Error";
		public static readonly String CN_Vendor = "Vendor";
		public static readonly String CN_GroupA = "GroupA";
		public static readonly String CN_DCModule = "DCModule";
		public static readonly String CN_TagDefault = "TagDefault";
		public static readonly String CN_PrivateRoll = "PrivateRoll";
		public static readonly String CN_PrivateItem = "PrivateItem";
		public static readonly String CN_PrivateService = "PrivateService";
		public static readonly String CN_DisWindows = "DisWindows";
		public static readonly String CN_CombineLineItems = "CombineLineItems";
		public static readonly String CN_OffsiteDCName = "OffsiteDCName";
		public static readonly String CN_TakeoffType = "TakeoffType";
		public static readonly String CN_Participation = "Participation";
		public static readonly String CN_DCList = "DCList";
		public static readonly String CN_ManualDeductType = "ManualDeductType";
		public static readonly String CN_BCOLabel = "BCOLabel";
		public static readonly String CN_IntegrateJobNumber = "IntegrateJobNumber";
		public static readonly String CN_IntegrateSalesRep1 = "IntegrateSalesRep1";
		public static readonly String CN_IntegrateSalesRep2 = "IntegrateSalesRep2";
		public static readonly String CN_IntegrateJobName = "IntegrateJobName";
		public static readonly String CN_IntegrateJobAddress1 = "IntegrateJobAddress1";
		public static readonly String CN_IntegrateJobAddress2 = "IntegrateJobAddress2";
		public static readonly String CN_IntegrateJobCity = "IntegrateJobCity";
		public static readonly String CN_IntegrateJobState = "IntegrateJobState";
		public static readonly String CN_IntegrateJobZip = "IntegrateJobZip";
		public static readonly String CN_IntegrateTele1 = "IntegrateTele1";
		public static readonly String CN_IntegrateTele2 = "IntegrateTele2";
		public static readonly String CN_ShowAddtlDdcts = "ShowAddtlDdcts";
		public static readonly String CN_SelectorProduct = "SelectorProduct";
		public static readonly String CN_SelectorColor = "SelectorColor";
		public static readonly String CN_SelectorGrout = "SelectorGrout";
		public static readonly String CN_DefaultLineStatusInv = "DefaultLineStatusInv";
		public static readonly String CN_DefaultLineStatusLbr = "DefaultLineStatusLbr";
		public static readonly String CN_OENotesCreate = "OENotesCreate";
		public static readonly String CN_OENotesSizes = "OENotesSizes";
		public static readonly String CN_OENotesCategory = "OENotesCategory";
		public static readonly String CN_OENotesDiag = "OENotesDiag";
		public static readonly String CN_IntegrateJobName2 = "IntegrateJobName2";
		public static readonly String CN_IntegrateField1 = "IntegrateField1";
		public static readonly String CN_IntegrateField2 = "IntegrateField2";
		public static readonly String CN_IntegrateField3 = "IntegrateField3";
		public static readonly String CN_IntegrateField4 = "IntegrateField4";
		public static readonly String CN_PasswordOnEntry = "PasswordOnEntry";
		public static readonly String CN_SelectorF8Screens = "SelectorF8Screens";
		public static readonly String CN_SelectorCatSpecific = "SelectorCatSpecific";
		public static readonly String CN_OENotesVfyQty = "OENotesVfyQty";
		public static readonly String CN_OENotesDetails = "OENotesDetails";
		public static readonly String CN_OENotesArea = "OENotesArea";
		public static readonly String CN_OENotesPAreas = "OENotesPAreas";
		public static readonly String CN_OECombineLabor = "OECombineLabor";
		public static readonly String CN_OECombineMaterial = "OECombineMaterial";
		public static readonly String CN_WONotesCreate = "WONotesCreate";
		public static readonly String CN_WONotesSizes = "WONotesSizes";
		public static readonly String CN_WONotesCategory = "WONotesCategory";
		public static readonly String CN_WONotesDiag = "WONotesDiag";
		public static readonly String CN_WONotesVfyQty = "WONotesVfyQty";
		public static readonly String CN_WONotesDetails = "WONotesDetails";
		public static readonly String CN_WONotesArea = "WONotesArea";
		public static readonly String CN_WONotesPAreas = "WONotesPAreas";
		public static readonly String CN_WOCombineLabor = "WOCombineLabor";
		public static readonly String CN_WOCombineMaterial = "WOCombineMaterial";
		public static readonly String CN_AreaFormat = "AreaFormat";
		public static readonly String CN_CGPONumber = "CGPONumber";
		public static readonly String CN_CGPrefix = "CGPrefix";
		public static readonly String CN_TagDefault2 = "TagDefault2";
		public static readonly String CN_TagDefault3 = "TagDefault3";
		public static readonly String CN_TagDefault4 = "TagDefault4";
		public static readonly String CN_OEGrout = "OEGrout";
		public static readonly String CN_OENotesGrout = "OENotesGrout";
		public static readonly String CN_WONotesGrout = "WONotesGrout";
		public static readonly String CN_OptConvertLF = "OptConvertLF";
		public static readonly String CN_OptPCandEA = "OptPCandEA";
		public static readonly String CN_ItemsDisplay = "ItemsDisplay";
		public static readonly String CN_OEStandardLine = "OEStandardLine";
		public static readonly String CN_MiscSelectorAmount = "MiscSelectorAmount";
		public static readonly String CN_SQLConvert = "SQLConvert";
		public static readonly String CN_UnusedString = "UnusedString";
		public static readonly String CN_OECombineItems = "OECombineItems";
		public static readonly String CN_WOCombineItems = "WOCombineItems";
		public static readonly String CN_IntegrateCustFirstName = "IntegrateCustFirstName";
		public static readonly String CN_IntegrateCustLastName = "IntegrateCustLastName";
		public static readonly String CN_IntegrateCustAdd1 = "IntegrateCustAdd1";
		public static readonly String CN_IntegrateCustAdd2 = "IntegrateCustAdd2";
		public static readonly String CN_IntegrateCustCity = "IntegrateCustCity";
		public static readonly String CN_IntegrateCustState = "IntegrateCustState";
		public static readonly String CN_IntegrateCustZip = "IntegrateCustZip";
		public static readonly String CN_CutToSquare = "CutToSquare";
		public static readonly String CN_HBJPGMsg = "HBJPGMsg";
		public static readonly String CN_HBUpdQty = "HBUpdQty";
		public static readonly String CN_HBUpdQtyRound = "HBUpdQtyRound";
		public static readonly String CN_SelJPGMsg = "SelJPGMsg";
		public static readonly String CN_MSRFilesPath = "MSRFilesPath";
		public static readonly String CN_PCRoundAdjust = "PCRoundAdjust";
		public static readonly String CN_PCStdContract = "PCStdContract";
		public static readonly String CN_OBIOrderQty = "OBIOrderQty";
		public static readonly String CN_OrderQty50 = "OrderQty50";
		public static readonly String CN_OrderQty100 = "OrderQty100";
		public static readonly String CN_OrderQty150 = "OrderQty150";
		public static readonly String CN_OrderQty200 = "OrderQty200";
		public static readonly String CN_OrderQty300 = "OrderQty300";
		public static readonly String CN_OrderQtyOver300 = "OrderQtyOver300";
		public static readonly String CN_SelectorScreenGrout = "SelectorScreenGrout";
		public static readonly String CN_OELaborSFSetting = "OELaborSFSetting";
		public static readonly String CN_OEPadUnits = "OEPadUnits";
		public static readonly String CN_LogoFile = "LogoFile";
		public static readonly String CN_OEParticipationLines = "OEParticipationLines";
		public static readonly String CN_ProjOptRoundQty = "ProjOptRoundQty";
		public static readonly String CN_ProjFlrRoundQty = "ProjFlrRoundQty";
		public static readonly String CN_Override = "Override";
		public static readonly String CN_ECOERequired = "ECOERequired";
		public static readonly String CN_OptSelHideQty = "OptSelHideQty";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly String CN_EditMeasureID = "EditMeasureID";
		/// <summary>
		/// Character lengths sent as parameter sizes by Save on both insert and update. A column
		/// resized in the table needs its constant changed to the same length.
		/// </summary>
		public static readonly int BRANCHNAME_SIZE = 50;
		public static readonly int DISSTDPROP_SIZE = 500;
		public static readonly int DISSELECTOR_SIZE = 500;
		public static readonly int STATEDEF_SIZE = 5;
		public static readonly int DISWINDOWS_SIZE = 500;
		public static readonly int OFFSITEDCNAME_SIZE = 50;
		public static readonly int BCOLABEL_SIZE = 30;
		public static readonly int CGPREFIX_SIZE = 5;
		public static readonly int MSRFILESPATH_SIZE = 500;
		public static readonly int PCROUNDADJUST_SIZE = 2;
		public static readonly int PCSTDCONTRACT_SIZE = 2;
		public static readonly int LOGOFILE_SIZE = 500;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion
		#region Private Variables

		/// <summary>
		/// One baseline field per column. They are written only by the constructors, Init and
		/// Delete, and read by Save to detect changes and by ResetFromCached. Assigning a property
		/// never touches them.
		/// </summary>
		private int _locationID;
		private String _branchName;
		private String _disStdProp;
		private String _disSelector;
		private String _stateDef;
		private bool _bAProductFilter;
		private bool _convert;
		private bool _selectorProductSort;
		private bool _splash;
		private bool _error;
		private bool _vendor;
		private bool _groupA;
		private bool _dCModule;
		private bool _tagDefault;
		private bool _privateRoll;
		private bool _privateItem;
		private bool _privateService;
		private String _disWindows;
		private bool _combineLineItems;
		private String _offsiteDCName;
		private bool _takeoffType;
		private bool _participation;
		private bool _dCList;
		private bool _manualDeductType;
		private String _bCOLabel;
		private bool _integrateJobNumber;
		private bool _integrateSalesRep1;
		private bool _integrateSalesRep2;
		private bool _integrateJobName;
		private bool _integrateJobAddress1;
		private bool _integrateJobAddress2;
		private bool _integrateJobCity;
		private bool _integrateJobState;
		private bool _integrateJobZip;
		private bool _integrateTele1;
		private bool _integrateTele2;
		private bool _showAddtlDdcts;
		private bool _selectorProduct;
		private bool _selectorColor;
		private bool _selectorGrout;
		private bool _defaultLineStatusInv;
		private bool _defaultLineStatusLbr;
		private bool _oENotesCreate;
		private bool _oENotesSizes;
		private bool _oENotesCategory;
		private bool _oENotesDiag;
		private bool _integrateJobName2;
		private bool _integrateField1;
		private bool _integrateField2;
		private bool _integrateField3;
		private bool _integrateField4;
		private bool _passwordOnEntry;
		private bool _selectorF8Screens;
		private bool _selectorCatSpecific;
		private bool _oENotesVfyQty;
		private bool _oENotesDetails;
		private bool _oENotesArea;
		private bool _oENotesPAreas;
		private bool _oECombineLabor;
		private bool _oECombineMaterial;
		private bool _wONotesCreate;
		private bool _wONotesSizes;
		private bool _wONotesCategory;
		private bool _wONotesDiag;
		private bool _wONotesVfyQty;
		private bool _wONotesDetails;
		private bool _wONotesArea;
		private bool _wONotesPAreas;
		private bool _wOCombineLabor;
		private bool _wOCombineMaterial;
		private bool _areaFormat;
		private bool _cGPONumber;
		private String _cGPrefix;
		private bool _tagDefault2;
		private bool _tagDefault3;
		private bool _tagDefault4;
		private bool _oEGrout;
		private bool _oENotesGrout;
		private bool _wONotesGrout;
		private bool _optConvertLF;
		private bool _optPCandEA;
		private bool _itemsDisplay;
		private bool _oEStandardLine;
		private bool _miscSelectorAmount;
		private bool _sQLConvert;
		private String _unusedString;
		private bool _oECombineItems;
		private bool _wOCombineItems;
		private bool _integrateCustFirstName;
		private bool _integrateCustLastName;
		private bool _integrateCustAdd1;
		private bool _integrateCustAdd2;
		private bool _integrateCustCity;
		private bool _integrateCustState;
		private bool _integrateCustZip;
		private bool _cutToSquare;
		private bool _hBJPGMsg;
		private bool _hBUpdQty;
		private bool _hBUpdQtyRound;
		private bool _selJPGMsg;
		private String _mSRFilesPath;
		private String _pCRoundAdjust;
		private String _pCStdContract;
		private bool _oBIOrderQty;
		private double _orderQty50;
		private double _orderQty100;
		private double _orderQty150;
		private double _orderQty200;
		private double _orderQty300;
		private double _orderQtyOver300;
		private bool _selectorScreenGrout;
		private bool _oELaborSFSetting;
		private bool _oEPadUnits;
		private String _logoFile;
		private bool _oEParticipationLines;
		private bool _projOptRoundQty;
		private bool _projFlrRoundQty;
		private bool _override;
		private bool _eCOERequired;
		private bool _optSelHideQty;
		private String _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private String _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;
		private bool _editMeasureID;
		/// <summary>
		/// One NLog logger for the class, named by its full type name; every catch block here logs
		/// its exception through it.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(TBranchDefault).FullName);
		#endregion
		#region BASE_QUERY

		/// <summary>
		/// Selects all 125 columns, qualified by table name, in the exact order Init reads them,
		/// from LocationID at ordinal 0 to EditMeasureID at 124. The trailing space lets Refresh
		/// and both Get overloads append WHERE directly. WITH(NOLOCK) reads without taking shared
		/// locks, so a load can return data from transactions not yet committed.
		/// </summary>
		internal static String BASE_QUERY = @"SELECT [TBranchDefault].[LocationID],[TBranchDefault].[BranchName],[TBranchDefault].[DisStdProp],[TBranchDefault].[DisSelector],[TBranchDefault].[StateDef],[TBranchDefault].[BAProductFilter],[TBranchDefault].[Convert],[TBranchDefault].[SelectorProductSort],[TBranchDefault].[Splash],[TBranchDefault].[Error],[TBranchDefault].[Vendor],[TBranchDefault].[GroupA],[TBranchDefault].[DCModule],[TBranchDefault].[TagDefault],[TBranchDefault].[PrivateRoll],[TBranchDefault].[PrivateItem],[TBranchDefault].[PrivateService],[TBranchDefault].[DisWindows],[TBranchDefault].[CombineLineItems],[TBranchDefault].[OffsiteDCName],[TBranchDefault].[TakeoffType],[TBranchDefault].[Participation],[TBranchDefault].[DCList],[TBranchDefault].[ManualDeductType],[TBranchDefault].[BCOLabel],[TBranchDefault].[IntegrateJobNumber],[TBranchDefault].[IntegrateSalesRep1],[TBranchDefault].[IntegrateSalesRep2],[TBranchDefault].[IntegrateJobName],[TBranchDefault].[IntegrateJobAddress1],[TBranchDefault].[IntegrateJobAddress2],[TBranchDefault].[IntegrateJobCity],[TBranchDefault].[IntegrateJobState],[TBranchDefault].[IntegrateJobZip],[TBranchDefault].[IntegrateTele1],[TBranchDefault].[IntegrateTele2],[TBranchDefault].[ShowAddtlDdcts],[TBranchDefault].[SelectorProduct],[TBranchDefault].[SelectorColor],[TBranchDefault].[SelectorGrout],[TBranchDefault].[DefaultLineStatusInv],[TBranchDefault].[DefaultLineStatusLbr],[TBranchDefault].[OENotesCreate],[TBranchDefault].[OENotesSizes],[TBranchDefault].[OENotesCategory],[TBranchDefault].[OENotesDiag],[TBranchDefault].[IntegrateJobName2],[TBranchDefault].[IntegrateField1],[TBranchDefault].[IntegrateField2],[TBranchDefault].[IntegrateField3],[TBranchDefault].[IntegrateField4],[TBranchDefault].[PasswordOnEntry],[TBranchDefault].[SelectorF8Screens],[TBranchDefault].[SelectorCatSpecific],[TBranchDefault].[OENotesVfyQty],[TBranchDefault].[OENotesDetails],[TBranchDefault].[OENotesArea],[TBranchDefault].[OENotesPAreas],[TBranchDefault].[OECombineLabor],[TBranchDefault].[OECombineMaterial],[TBranchDefault].[WONotesCreate],[TBranchDefault].[WONotesSizes],[TBranchDefault].[WONotesCategory],[TBranchDefault].[WONotesDiag],[TBranchDefault].[WONotesVfyQty],[TBranchDefault].[WONotesDetails],[TBranchDefault].[WONotesArea],[TBranchDefault].[WONotesPAreas],[TBranchDefault].[WOCombineLabor],[TBranchDefault].[WOCombineMaterial],[TBranchDefault].[AreaFormat],[TBranchDefault].[CGPONumber],[TBranchDefault].[CGPrefix],[TBranchDefault].[TagDefault2],[TBranchDefault].[TagDefault3],[TBranchDefault].[TagDefault4],[TBranchDefault].[OEGrout],[TBranchDefault].[OENotesGrout],[TBranchDefault].[WONotesGrout],[TBranchDefault].[OptConvertLF],[TBranchDefault].[OptPCandEA],[TBranchDefault].[ItemsDisplay],[TBranchDefault].[OEStandardLine],[TBranchDefault].[MiscSelectorAmount],[TBranchDefault].[SQLConvert],[TBranchDefault].[UnusedString],[TBranchDefault].[OECombineItems],[TBranchDefault].[WOCombineItems],[TBranchDefault].[IntegrateCustFirstName],[TBranchDefault].[IntegrateCustLastName],[TBranchDefault].[IntegrateCustAdd1],[TBranchDefault].[IntegrateCustAdd2],[TBranchDefault].[IntegrateCustCity],[TBranchDefault].[IntegrateCustState],[TBranchDefault].[IntegrateCustZip],[TBranchDefault].[CutToSquare],[TBranchDefault].[HBJPGMsg],[TBranchDefault].[HBUpdQty],[TBranchDefault].[HBUpdQtyRound],[TBranchDefault].[SelJPGMsg],[TBranchDefault].[MSRFilesPath],[TBranchDefault].[PCRoundAdjust],[TBranchDefault].[PCStdContract],[TBranchDefault].[OBIOrderQty],[TBranchDefault].[OrderQty50],[TBranchDefault].[OrderQty100],[TBranchDefault].[OrderQty150],[TBranchDefault].[OrderQty200],[TBranchDefault].[OrderQty300],[TBranchDefault].[OrderQtyOver300],[TBranchDefault].[SelectorScreenGrout],[TBranchDefault].[OELaborSFSetting],[TBranchDefault].[OEPadUnits],[TBranchDefault].[LogoFile],[TBranchDefault].[OEParticipationLines],[TBranchDefault].[ProjOptRoundQty],[TBranchDefault].[ProjFlrRoundQty],[TBranchDefault].[Override],[TBranchDefault].[ECOERequired],[TBranchDefault].[OptSelHideQty],[TBranchDefault].[InsertedBy],[TBranchDefault].[InsertedDateTime],[TBranchDefault].[LastChangedBy],[TBranchDefault].[LastChangedDateTime],[TBranchDefault].[EditMeasureID] FROM [dbo].[TBranchDefault] WITH(NOLOCK) ";

		#endregion
	}
}
