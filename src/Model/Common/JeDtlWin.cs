/*
 * Maps one row of the JeDtlWin table to an object and persists it through the shared SqlHelper and
 * DbLogon command factory. Every column has a public property holding the current value and a
 * private shadow field holding the value last loaded, so Save can emit an UPDATE that touches only
 * changed columns. SeqNum is the identity key: zero means the row is new, so Save inserts it and
 * then reads it back by the key the database returns. Init reads columns by position, so its
 * ordinals, BASE_QUERY's column order and the CN_ constants must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Base-class hooks (AddOnInit, PreSave, PostSave, PostDelete) are called at fixed points in
	/// construction, Save and Delete. The two interfaces expose SeqNum and the
	/// EstNum/SubNum/LineNum triple so comments and attachments can be linked to a line.
	/// </summary>
	public class JeDtlWin : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		#region static fields, constants
		/// <summary>
		/// Logger named after the class; the catch blocks in Save, Refresh, Get and Delete write
		/// their exceptions here before turning them into a failed result. GetLines does not write
		/// to it.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JeDtlWin).FullName);

		/// <summary>
		/// Table name spliced into every SELECT, INSERT, UPDATE and DELETE built here, and also
		/// returned by DefaultFriendlyName. Changing it renames the target in all generated SQL at
		/// once.
		/// </summary>
		public static readonly string TABLE = "JeDtlWin";
		/// <summary>
		/// Column names used both as bracketed identifiers and as parameter names, for example "@"
		/// + CN_EstNum in the INSERT. Each value must match the database column exactly, because it
		/// is pasted into SQL text rather than checked at compile time.
		/// </summary>
		public static readonly string CN_EstNum = "EstNum";
		public static readonly string CN_SubNum = "SubNum";
		public static readonly string CN_LineNum = "LineNum";
		public static readonly string CN_Area = "Area";
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_Style = "Style";
		public static readonly string CN_Color = "Color";
		public static readonly string CN_Item_Num = "Item_Num";
		public static readonly string CN_Alength = "Alength";
		public static readonly string CN_AWidth = "AWidth";
		public static readonly string CN_AQty = "AQty";
		public static readonly string CN_APrice = "APrice";
		public static readonly string CN_AGp = "AGp";
		public static readonly string CN_ATotal = "ATotal";
		public static readonly string CN_Acost = "Acost";
		public static readonly string CN_OLength = "OLength";
		public static readonly string CN_OWidth = "OWidth";
		public static readonly string CN_OQty = "OQty";
		public static readonly string CN_OPrice = "OPrice";
		public static readonly string CN_OGp = "OGp";
		public static readonly string CN_OTotal = "OTotal";
		public static readonly string CN_OCost = "OCost";
		public static readonly string CN_Imported = "Imported";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_UseTaxLine = "UseTaxLine";
		public static readonly string CN_AFrt = "AFrt";
		public static readonly string CN_ADiscPrct = "ADiscPrct";
		public static readonly string CN_ANet = "ANet";
		public static readonly string CN_AUseTax = "AUseTax";
		public static readonly string CN_AOverHeadPrct = "AOverHeadPrct";
		public static readonly string CN_AOverHead = "AOverHead";
		public static readonly string CN_OFrt = "OFrt";
		public static readonly string CN_ODiscPrct = "ODiscPrct";
		public static readonly string CN_ONet = "ONet";
		public static readonly string CN_OUseTax = "OUseTax";
		public static readonly string CN_OOverHeadPrct = "OOverHeadPrct";
		public static readonly string CN_OOverHead = "OOverHead";
		public static readonly string CN_SerialNo = "SerialNo";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_TMPEventName = "TMPEventName";
		public static readonly string CN_ABiasLock = "ABiasLock";
		public static readonly string CN_OBiasLock = "OBiasLock";
		public static readonly string CN_EstStartDate = "EstStartDate";
		public static readonly string CN_EstCompDate = "EstCompDate";
		public static readonly string CN_TemplateNum = "TemplateNum";
		public static readonly string CN_TemplateSubNum = "TemplateSubNum";
		public static readonly string CN_TemplateLine = "TemplateLine";
		public static readonly string CN_ActualOnly = "ActualOnly";
		public static readonly string CN_HeaSeqNum = "HeaSeqNum";
		public static readonly string CN_DateExp = "DateExp";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_InventoryType = "InventoryType";
		public static readonly string CN_ImportedFrom = "ImportedFrom";
		public static readonly string CN_InvSystemRefNum = "InvSystemRefNum";
		public static readonly string CN_SupplierSeqNum = "SupplierSeqNum";
		public static readonly string CN_Manufacturer = "Manufacturer";
		public static readonly string CN_ManfSeqNum = "ManfSeqNum";
		/// <summary>
		/// The spelling here is the column name as used in SQL, and the property and shadow field
		/// carry the same spelling. Renaming any one of them alone breaks the generated SQL or the
		/// copy, merge and reset code that pairs them.
		/// </summary>
		public static readonly string CN_nstallerFirstName = "nstallerFirstName";
		public static readonly string CN_nstallerLastName = "nstallerLastName";
		public static readonly string CN_PostedByProgram = "PostedByProgram";
		public static readonly string CN_User1 = "User1";
		public static readonly string CN_User2 = "User2";
		public static readonly string CN_ColorSequenceNumber = "ColorSequenceNumber";
		public static readonly string CN_ForceZeroTotal = "ForceZeroTotal";
		public static readonly string CN_Bundled = "Bundled";
		public static readonly string CN_BundleName = "BundleName";
		public static readonly string CN_BundleMaster = "BundleMaster";
		public static readonly string CN_Reserved = "Reserved";
		public static readonly string CN_Store = "Store";
		/// <summary>
		/// SeqNum is the key in every WHERE clause, the value Equals and GetHashCode compare, and
		/// the flag behind ExistsInDatabase. It is left out of the INSERT column list because the
		/// database assigns it.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_OLoad = "OLoad";
		public static readonly string CN_ALoad = "ALoad";
		public static readonly string CN_OrigActualCost = "OrigActualCost";
		public static readonly string CN_OrigAllowedCost = "OrigAllowedCost";
		public static readonly string CN_CurrentActualCost = "CurrentActualCost";
		public static readonly string CN_CurrentAllowedCost = "CurrentAllowedCost";
		public static readonly string CN_OrigPR_Code = "OrigPR_Code";
		public static readonly string CN_OrigStyle = "OrigStyle";
		public static readonly string CN_OrigColor = "OrigColor";
		public static readonly string CN_OrigItem_Num = "OrigItem_Num";
		public static readonly string CN_OrigSerialNo = "OrigSerialNo";
		public static readonly string CN_OrigSupplier = "OrigSupplier";
		public static readonly string CN_OrigManufacturer = "OrigManufacturer";
		public static readonly string CN_OrigColorSequenceNumber = "OrigColorSequenceNumber";
		public static readonly string CN_OrigPricelistSequenceNumber = "OrigPricelistSequenceNumber";
		public static readonly string CN_OverheadFixed = "OverheadFixed";
		public static readonly string CN_OrigUnit = "OrigUnit";
		public static readonly string CN_PriceLocked = "PriceLocked";
		public static readonly string CN_PriceOverridden = "PriceOverridden";
		public static readonly string CN_IsContractProduct = "IsContractProduct";
		public static readonly string CN_AGSTIncl = "AGSTIncl";
		public static readonly string CN_OGSTIncl = "OGSTIncl";
		public static readonly string CN_UseBillQty = "UseBillQty";
		public static readonly string CN_ABillQty = "ABillQty";
		public static readonly string CN_ABillLength = "ABillLength";
		public static readonly string CN_OBillQty = "OBillQty";
		public static readonly string CN_OBillLength = "OBillLength";
		/// <summary>
		/// These four audit columns are read by BASE_QUERY and Init, but neither the INSERT nor the
		/// UPDATE in Save lists them. Their values in the database therefore come from outside this
		/// class and arrive here only through Refresh.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_LockActualTotal = "LockActualTotal";
		public static readonly string CN_LockAllowedTotal = "LockAllowedTotal";
		public static readonly string CN_TBD_Color = "TBD_Color";
		public static readonly string CN_Special_POCost_Ref = "Special_POCost_Ref";

		/// <summary>
		/// Declared parameter lengths for the VarChar columns, passed to SqlHelper.AddWithValue
		/// along with the value when a string column is saved. Several Char columns (TMPEventName,
		/// Status, InventoryType, ImportedFrom, PostedByProgram, BundleName, Reserved) take literal
		/// lengths at the call sites instead of a constant here.
		/// </summary>
		public static readonly int ESTNUM_SIZE = 8;
		public static readonly int AREA_SIZE = 50;
		public static readonly int PR_CODE_SIZE = 2;
		public static readonly int STYLE_SIZE = 80;
		public static readonly int COLOR_SIZE = 80;
		public static readonly int ITEM_NUM_SIZE = 48;
		public static readonly int UNITS_SIZE = 5;
		public static readonly int SERIALNO_SIZE = 40;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int ESTSTARTDATE_SIZE = 9;
		public static readonly int ESTCOMPDATE_SIZE = 9;
		public static readonly int TEMPLATENUM_SIZE = 8;
		public static readonly int TEMPLATELINE_SIZE = 8;
		public static readonly int DATEEXP_SIZE = 9;
		public static readonly int MANUFACTURER_SIZE = 80;
		public static readonly int NSTALLERFIRSTNAME_SIZE = 25;
		public static readonly int NSTALLERLASTNAME_SIZE = 25;
		public static readonly int USER1_SIZE = 30;
		public static readonly int USER2_SIZE = 30;
		public static readonly int ORIGPR_CODE_SIZE = 2;
		public static readonly int ORIGSTYLE_SIZE = 80;
		public static readonly int ORIGCOLOR_SIZE = 80;
		public static readonly int ORIGITEM_NUM_SIZE = 48;
		public static readonly int ORIGSERIALNO_SIZE = 40;
		public static readonly int ORIGSUPPLIER_SIZE = 80;
		public static readonly int ORIGMANUFACTURER_SIZE = 80;
		public static readonly int ORIGUNIT_SIZE = 5;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int SPECIAL_POCOST_REF_SIZE = 20;

		/// <summary>
		/// Shared SELECT prefix for Refresh, both Get overloads and GetLines; each caller appends
		/// its own WHERE, and the text ends in a space for that reason. Column order here fixes the
		/// ordinals Init reads, 0 for EstNum through 104 for Special_POCost_Ref, so a column added
		/// or moved here must be matched in Init. WITH(NOLOCK) is the SQL Server hint that reads
		/// without shared locks, so results can include uncommitted changes from other sessions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
				+ "[" + TABLE + "].[" + CN_EstNum + "]"
				+ ",[" + TABLE + "].[" + CN_SubNum + "]"
				+ ",[" + TABLE + "].[" + CN_LineNum + "]"
				+ ",[" + TABLE + "].[" + CN_Area + "]"
				+ ",[" + TABLE + "].[" + CN_Pr_Code + "]"
				+ ",[" + TABLE + "].[" + CN_Style + "]"
				+ ",[" + TABLE + "].[" + CN_Color + "]"
				+ ",[" + TABLE + "].[" + CN_Item_Num + "]"
				+ ",[" + TABLE + "].[" + CN_Alength + "]"
				+ ",[" + TABLE + "].[" + CN_AWidth + "]"
				+ ",[" + TABLE + "].[" + CN_AQty + "]"
				+ ",[" + TABLE + "].[" + CN_APrice + "]"
				+ ",[" + TABLE + "].[" + CN_AGp + "]"
				+ ",[" + TABLE + "].[" + CN_ATotal + "]"
				+ ",[" + TABLE + "].[" + CN_Acost + "]"
				+ ",[" + TABLE + "].[" + CN_OLength + "]"
				+ ",[" + TABLE + "].[" + CN_OWidth + "]"
				+ ",[" + TABLE + "].[" + CN_OQty + "]"
				+ ",[" + TABLE + "].[" + CN_OPrice + "]"
				+ ",[" + TABLE + "].[" + CN_OGp + "]"
				+ ",[" + TABLE + "].[" + CN_OTotal + "]"
				+ ",[" + TABLE + "].[" + CN_OCost + "]"
				+ ",[" + TABLE + "].[" + CN_Imported + "]"
				+ ",[" + TABLE + "].[" + CN_Units + "]"
				+ ",[" + TABLE + "].[" + CN_UseTaxLine + "]"
				+ ",[" + TABLE + "].[" + CN_AFrt + "]"
				+ ",[" + TABLE + "].[" + CN_ADiscPrct + "]"
				+ ",[" + TABLE + "].[" + CN_ANet + "]"
				+ ",[" + TABLE + "].[" + CN_AUseTax + "]"
				+ ",[" + TABLE + "].[" + CN_AOverHeadPrct + "]"
				+ ",[" + TABLE + "].[" + CN_AOverHead + "]"
				+ ",[" + TABLE + "].[" + CN_OFrt + "]"
				+ ",[" + TABLE + "].[" + CN_ODiscPrct + "]"
				+ ",[" + TABLE + "].[" + CN_ONet + "]"
				+ ",[" + TABLE + "].[" + CN_OUseTax + "]"
				+ ",[" + TABLE + "].[" + CN_OOverHeadPrct + "]"
				+ ",[" + TABLE + "].[" + CN_OOverHead + "]"
				+ ",[" + TABLE + "].[" + CN_SerialNo + "]"
				+ ",[" + TABLE + "].[" + CN_Supplier + "]"
				+ ",[" + TABLE + "].[" + CN_TMPEventName + "]"
				+ ",[" + TABLE + "].[" + CN_ABiasLock + "]"
				+ ",[" + TABLE + "].[" + CN_OBiasLock + "]"
				+ ",[" + TABLE + "].[" + CN_EstStartDate + "]"
				+ ",[" + TABLE + "].[" + CN_EstCompDate + "]"
				+ ",[" + TABLE + "].[" + CN_TemplateNum + "]"
				+ ",[" + TABLE + "].[" + CN_TemplateSubNum + "]"
				+ ",[" + TABLE + "].[" + CN_TemplateLine + "]"
				+ ",[" + TABLE + "].[" + CN_ActualOnly + "]"
				+ ",[" + TABLE + "].[" + CN_HeaSeqNum + "]"
				+ ",[" + TABLE + "].[" + CN_DateExp + "]"
				+ ",[" + TABLE + "].[" + CN_Status + "]"
				+ ",[" + TABLE + "].[" + CN_InventoryType + "]"
				+ ",[" + TABLE + "].[" + CN_ImportedFrom + "]"
				+ ",[" + TABLE + "].[" + CN_InvSystemRefNum + "]"
				+ ",[" + TABLE + "].[" + CN_SupplierSeqNum + "]"
				+ ",[" + TABLE + "].[" + CN_Manufacturer + "]"
				+ ",[" + TABLE + "].[" + CN_ManfSeqNum + "]"
				+ ",[" + TABLE + "].[" + CN_nstallerFirstName + "]"
				+ ",[" + TABLE + "].[" + CN_nstallerLastName + "]"
				+ ",[" + TABLE + "].[" + CN_PostedByProgram + "]"
				+ ",[" + TABLE + "].[" + CN_User1 + "]"
				+ ",[" + TABLE + "].[" + CN_User2 + "]"
				+ ",[" + TABLE + "].[" + CN_ColorSequenceNumber + "]"
				+ ",[" + TABLE + "].[" + CN_ForceZeroTotal + "]"
				+ ",[" + TABLE + "].[" + CN_Bundled + "]"
				+ ",[" + TABLE + "].[" + CN_BundleName + "]"
				+ ",[" + TABLE + "].[" + CN_BundleMaster + "]"
				+ ",[" + TABLE + "].[" + CN_Reserved + "]"
				+ ",[" + TABLE + "].[" + CN_Store + "]"
				+ ",[" + TABLE + "].[" + CN_SeqNum + "]"
				+ ",[" + TABLE + "].[" + CN_OLoad + "]"
				+ ",[" + TABLE + "].[" + CN_ALoad + "]"
				+ ",[" + TABLE + "].[" + CN_OrigActualCost + "]"
				+ ",[" + TABLE + "].[" + CN_OrigAllowedCost + "]"
				+ ",[" + TABLE + "].[" + CN_CurrentActualCost + "]"
				+ ",[" + TABLE + "].[" + CN_CurrentAllowedCost + "]"
				+ ",[" + TABLE + "].[" + CN_OrigPR_Code + "]"
				+ ",[" + TABLE + "].[" + CN_OrigStyle + "]"
				+ ",[" + TABLE + "].[" + CN_OrigColor + "]"
				+ ",[" + TABLE + "].[" + CN_OrigItem_Num + "]"
				+ ",[" + TABLE + "].[" + CN_OrigSerialNo + "]"
				+ ",[" + TABLE + "].[" + CN_OrigSupplier + "]"
				+ ",[" + TABLE + "].[" + CN_OrigManufacturer + "]"
				+ ",[" + TABLE + "].[" + CN_OrigColorSequenceNumber + "]"
				+ ",[" + TABLE + "].[" + CN_OrigPricelistSequenceNumber + "]"
				+ ",[" + TABLE + "].[" + CN_OverheadFixed + "]"
				+ ",[" + TABLE + "].[" + CN_OrigUnit + "]"
				+ ",[" + TABLE + "].[" + CN_PriceLocked + "]"
				+ ",[" + TABLE + "].[" + CN_PriceOverridden + "]"
				+ ",[" + TABLE + "].[" + CN_IsContractProduct + "]"
				+ ",[" + TABLE + "].[" + CN_AGSTIncl + "]"
				+ ",[" + TABLE + "].[" + CN_OGSTIncl + "]"
				+ ",[" + TABLE + "].[" + CN_UseBillQty + "]"
				+ ",[" + TABLE + "].[" + CN_ABillQty + "]"
				+ ",[" + TABLE + "].[" + CN_ABillLength + "]"
				+ ",[" + TABLE + "].[" + CN_OBillQty + "]"
				+ ",[" + TABLE + "].[" + CN_OBillLength + "]"
				+ ",[" + TABLE + "].[" + CN_InsertedBy + "]"
				+ ",[" + TABLE + "].[" + CN_InsertedDateTime + "]"
				+ ",[" + TABLE + "].[" + CN_LastChangedBy + "]"
				+ ",[" + TABLE + "].[" + CN_LastChangedDateTime + "]"
				+ ",[" + TABLE + "].[" + CN_LockActualTotal + "]"
				+ ",[" + TABLE + "].[" + CN_LockAllowedTotal + "]"
				+ ",[" + TABLE + "].[" + CN_TBD_Color + "]"
				+ ",[" + TABLE + "].[" + CN_Special_POCost_Ref + "]"
				+ " FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";
		#endregion


		#region Cached values

		/// <summary>
		/// Shadow copies of the values last loaded from the database, or set by a constructor. Save
		/// compares each property with its shadow to decide which columns go into the UPDATE, and
		/// ResetFromCached copies them back into the properties. Only the constructors and Init
		/// write them; Merge and property setters leave them alone.
		/// </summary>
		private string _estNum;
		private byte _subNum;
		private int _lineNum;
		private string _area;
		private string _pr_Code;
		private string _style;
		private string _color;
		private string _item_Num;
		private double _alength;
		private double _aWidth;
		private double _aQty;
		private double _aPrice;
		private double _aGp;
		private double _aTotal;
		private double _acost;
		private double _oLength;
		private double _oWidth;
		private double _oQty;
		private double _oPrice;
		private double _oGp;
		private double _oTotal;
		private double _oCost;
		private bool _imported;
		private string _units;
		private bool _useTaxLine;
		private double _aFrt;
		private double _aDiscPrct;
		private double _aNet;
		private double _aUseTax;
		private double _aOverHeadPrct;
		private double _aOverHead;
		private double _oFrt;
		private double _oDiscPrct;
		private double _oNet;
		private double _oUseTax;
		private double _oOverHeadPrct;
		private double _oOverHead;
		private string _serialNo;
		private string _supplier;
		private string _tMPEventName;
		private byte _aBiasLock;
		private byte _oBiasLock;
		/// <summary>
		/// The three Date fields may hold null: the default constructor sets them to null, and Init
		/// fills them from Date.DateFromString on the stored string.
		/// </summary>
		private Date _estStartDate;
		private Date _estCompDate;
		private string _templateNum;
		private byte _templateSubNum;
		private string _templateLine;
		private bool _actualOnly;
		private int _heaSeqNum;
		private Date _dateExp;
		private string _status;
		private string _inventoryType;
		private string _importedFrom;
		private int _invSystemRefNum;
		private int _supplierSeqNum;
		private string _manufacturer;
		private int _manfSeqNum;
		private string _nstallerFirstName;
		private string _nstallerLastName;
		private string _postedByProgram;
		private string _user1;
		private string _user2;
		private int _colorSequenceNumber;
		private bool _forceZeroTotal;
		private byte _bundled;
		private string _bundleName;
		private bool _bundleMaster;
		private string _reserved;
		private int _store;
		/// <summary>
		/// Shadow of the key. ResetFromCached restores SeqNum from it, and Delete zeroes it along
		/// with SeqNum after a successful delete.
		/// </summary>
		private int _seqNum;
		private double _oLoad;
		private double _aLoad;
		private double _origActualCost;
		private double _origAllowedCost;
		private double _currentActualCost;
		private double _currentAllowedCost;
		private string _origPR_Code;
		private string _origStyle;
		private string _origColor;
		private string _origItem_Num;
		private string _origSerialNo;
		private string _origSupplier;
		private string _origManufacturer;
		private int _origColorSequenceNumber;
		private int _origPricelistSequenceNumber;
		private bool _overheadFixed;
		private string _origUnit;
		private bool _priceLocked;
		private bool _priceOverridden;
		private int _isContractProduct;
		private double _aGSTIncl;
		private double _oGSTIncl;
		private bool _useBillQty;
		private double _aBillQty;
		private double _aBillLength;
		private double _oBillQty;
		private double _oBillLength;
		private string _insertedBy;
		/// <summary>
		/// Nullable because the audit timestamps can be absent; Init reads them with
		/// SqlHelper.GetNullableDate rather than a non-null getter. A null LastChangedDateTime
		/// makes Save's UPDATE match on IS NULL.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _lockActualTotal;
		private bool _lockAllowedTotal;
		private bool _tBD_Color;
		private string _special_POCost_Ref;

		#endregion
		

		#region Constructors

		/// <summary>
		/// Constructor 
		/// </summary>
		public JeDtlWin()
			: base()
		{
			// Each statement sets the property and its shadow to the same value, so a fresh object
			// reports no changed columns until a property is altered. Strings start empty rather
			// than null, numbers at zero, and the Date and DateTime? fields at null.
			EstNum = _estNum = "";
			SubNum = _subNum = 0;
			LineNum = _lineNum = 0;
			this.Area = _area = "";
			Pr_Code = _pr_Code = "";
			Style = _style = "";
			Color = _color = "";
			Item_Num = _item_Num = "";
			Alength = _alength = 0;
			AWidth = _aWidth = 0;
			AQty = _aQty = 0;
			APrice = _aPrice = 0;
			AGp = _aGp = 0;
			ATotal = _aTotal = 0;
			Acost = _acost = 0;
			OLength = _oLength = 0;
			OWidth = _oWidth = 0;
			OQty = _oQty = 0;
			OPrice = _oPrice = 0;
			OGp = _oGp = 0;
			OTotal = _oTotal = 0;
			OCost = _oCost = 0;
			Imported = _imported = false;
			Units = _units = "";
			UseTaxLine = _useTaxLine = false;
			AFrt = _aFrt = 0;
			ADiscPrct = _aDiscPrct = 0;
			ANet = _aNet = 0;
			AUseTax = _aUseTax = 0;
			AOverHeadPrct = _aOverHeadPrct = 0;
			AOverHead = _aOverHead = 0;
			OFrt = _oFrt = 0;
			ODiscPrct = _oDiscPrct = 0;
			ONet = _oNet = 0;
			OUseTax = _oUseTax = 0;
			OOverHeadPrct = _oOverHeadPrct = 0;
			OOverHead = _oOverHead = 0;
			SerialNo = _serialNo = "";
			this.Supplier = _supplier = "";
			TMPEventName = _tMPEventName = "";
			ABiasLock = _aBiasLock = 0;
			OBiasLock = _oBiasLock = 0;
			// Null, not an empty Date, is the starting value for the three date properties; Save
			// passes whatever the property holds straight to SqlHelper.AddWithValue.
			EstStartDate = _estStartDate = null;
			EstCompDate = _estCompDate = null;
			TemplateNum = _templateNum = "";
			TemplateSubNum = _templateSubNum = 0;
			TemplateLine = _templateLine = "";
			ActualOnly = _actualOnly = false;
			HeaSeqNum = _heaSeqNum = 0;
			DateExp = _dateExp = null;
			Status = _status = "";
			InventoryType = _inventoryType = "";
			ImportedFrom = _importedFrom = "";
			InvSystemRefNum = _invSystemRefNum = 0;
			SupplierSeqNum = _supplierSeqNum = 0;
			this.Manufacturer = _manufacturer = "";
			ManfSeqNum = _manfSeqNum = 0;
			nstallerFirstName = _nstallerFirstName = "";
			nstallerLastName = _nstallerLastName = "";
			PostedByProgram = _postedByProgram = "";
			User1 = _user1 = "";
			User2 = _user2 = "";
			ColorSequenceNumber = _colorSequenceNumber = 0;
			ForceZeroTotal = _forceZeroTotal = false;
			Bundled = _bundled = 0;
			BundleName = _bundleName = "";
			BundleMaster = _bundleMaster = false;
			Reserved = _reserved = "";
			this.Store = _store = 0;
			// SeqNum zero makes ExistsInDatabase false, so a freshly built object is inserted on
			// its first Save.
			SeqNum = _seqNum = 0;
			OLoad = _oLoad = 0;
			ALoad = _aLoad = 0;
			OrigActualCost = _origActualCost = 0;
			OrigAllowedCost = _origAllowedCost = 0;
			CurrentActualCost = _currentActualCost = 0;
			CurrentAllowedCost = _currentAllowedCost = 0;
			OrigPR_Code = _origPR_Code = "";
			OrigStyle = _origStyle = "";
			OrigColor = _origColor = "";
			OrigItem_Num = _origItem_Num = "";
			OrigSerialNo = _origSerialNo = "";
			OrigSupplier = _origSupplier = "";
			OrigManufacturer = _origManufacturer = "";
			OrigColorSequenceNumber = _origColorSequenceNumber = 0;
			OrigPricelistSequenceNumber = _origPricelistSequenceNumber = 0;
			OverheadFixed = _overheadFixed = false;
			OrigUnit = _origUnit = "";
			PriceLocked = _priceLocked = false;
			PriceOverridden = _priceOverridden = false;
			IsContractProduct = _isContractProduct = 0;
			AGSTIncl = _aGSTIncl = 0;
			OGSTIncl = _oGSTIncl = 0;
			UseBillQty = _useBillQty = false;
			ABillQty = _aBillQty = 0;
			ABillLength = _aBillLength = 0;
			OBillQty = _oBillQty = 0;
			OBillLength = _oBillLength = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			LockActualTotal = _lockActualTotal = false;
			LockAllowedTotal = _lockAllowedTotal = false;
			TBD_Color = _tBD_Color = false;
			Special_POCost_Ref = _special_POCost_Ref = "";
			
			// AddOnInit receives true only here. The copy constructor, the reader constructor and
			// Merge pass false after filling in values, so the base class sees which path built
			// the object.
			AddOnInit(true);

		}

		/// <summary>
		/// Copy Constructor 
		/// </summary>
		/// <param name="jedtlwin">Reference to object that will be copied</param>
		/// <param name="clearPrimaryKey">Should the primary key be cleared</param>
		public JeDtlWin(JeDtlWin jedtlwin, bool clearPrimaryKey = true)
			: this()
		{
			// With a null source the object stays exactly as the default constructor left it, and
			// the second AddOnInit(false) call is skipped.
			if (jedtlwin != null)
			{
				// Properties and shadows both take the source's current property values, not its
				// shadows. The copy therefore treats those values as its loaded state, and a Save
				// on a copy that kept its key writes only columns changed after copying.
				EstNum = _estNum = jedtlwin.EstNum;
				SubNum = _subNum = jedtlwin.SubNum;
				LineNum = _lineNum = jedtlwin.LineNum;
				this.Area = _area = jedtlwin.Area;
				Pr_Code = _pr_Code = jedtlwin.Pr_Code;
				Style = _style = jedtlwin.Style;
				Color = _color = jedtlwin.Color;
				Item_Num = _item_Num = jedtlwin.Item_Num;
				Alength = _alength = jedtlwin.Alength;
				AWidth = _aWidth = jedtlwin.AWidth;
				AQty = _aQty = jedtlwin.AQty;
				APrice = _aPrice = jedtlwin.APrice;
				AGp = _aGp = jedtlwin.AGp;
				ATotal = _aTotal = jedtlwin.ATotal;
				Acost = _acost = jedtlwin.Acost;
				OLength = _oLength = jedtlwin.OLength;
				OWidth = _oWidth = jedtlwin.OWidth;
				OQty = _oQty = jedtlwin.OQty;
				OPrice = _oPrice = jedtlwin.OPrice;
				OGp = _oGp = jedtlwin.OGp;
				OTotal = _oTotal = jedtlwin.OTotal;
				OCost = _oCost = jedtlwin.OCost;
				Imported = _imported = jedtlwin.Imported;
				Units = _units = jedtlwin.Units;
				UseTaxLine = _useTaxLine = jedtlwin.UseTaxLine;
				AFrt = _aFrt = jedtlwin.AFrt;
				ADiscPrct = _aDiscPrct = jedtlwin.ADiscPrct;
				ANet = _aNet = jedtlwin.ANet;
				AUseTax = _aUseTax = jedtlwin.AUseTax;
				AOverHeadPrct = _aOverHeadPrct = jedtlwin.AOverHeadPrct;
				AOverHead = _aOverHead = jedtlwin.AOverHead;
				OFrt = _oFrt = jedtlwin.OFrt;
				ODiscPrct = _oDiscPrct = jedtlwin.ODiscPrct;
				ONet = _oNet = jedtlwin.ONet;
				OUseTax = _oUseTax = jedtlwin.OUseTax;
				OOverHeadPrct = _oOverHeadPrct = jedtlwin.OOverHeadPrct;
				OOverHead = _oOverHead = jedtlwin.OOverHead;
				SerialNo = _serialNo = jedtlwin.SerialNo;
				this.Supplier = _supplier = jedtlwin.Supplier;
				TMPEventName = _tMPEventName = jedtlwin.TMPEventName;
				ABiasLock = _aBiasLock = jedtlwin.ABiasLock;
				OBiasLock = _oBiasLock = jedtlwin.OBiasLock;
				EstStartDate = _estStartDate = jedtlwin.EstStartDate;
				EstCompDate = _estCompDate = jedtlwin.EstCompDate;
				TemplateNum = _templateNum = jedtlwin.TemplateNum;
				TemplateSubNum = _templateSubNum = jedtlwin.TemplateSubNum;
				TemplateLine = _templateLine = jedtlwin.TemplateLine;
				ActualOnly = _actualOnly = jedtlwin.ActualOnly;
				HeaSeqNum = _heaSeqNum = jedtlwin.HeaSeqNum;
				DateExp = _dateExp = jedtlwin.DateExp;
				Status = _status = jedtlwin.Status;
				InventoryType = _inventoryType = jedtlwin.InventoryType;
				ImportedFrom = _importedFrom = jedtlwin.ImportedFrom;
				InvSystemRefNum = _invSystemRefNum = jedtlwin.InvSystemRefNum;
				SupplierSeqNum = _supplierSeqNum = jedtlwin.SupplierSeqNum;
				this.Manufacturer = _manufacturer = jedtlwin.Manufacturer;
				ManfSeqNum = _manfSeqNum = jedtlwin.ManfSeqNum;
				nstallerFirstName = _nstallerFirstName = jedtlwin.nstallerFirstName;
				nstallerLastName = _nstallerLastName = jedtlwin.nstallerLastName;
				PostedByProgram = _postedByProgram = jedtlwin.PostedByProgram;
				User1 = _user1 = jedtlwin.User1;
				User2 = _user2 = jedtlwin.User2;
				ColorSequenceNumber = _colorSequenceNumber = jedtlwin.ColorSequenceNumber;
				ForceZeroTotal = _forceZeroTotal = jedtlwin.ForceZeroTotal;
				Bundled = _bundled = jedtlwin.Bundled;
				BundleName = _bundleName = jedtlwin.BundleName;
				BundleMaster = _bundleMaster = jedtlwin.BundleMaster;
				Reserved = _reserved = jedtlwin.Reserved;
				this.Store = _store = jedtlwin.Store;
				// SeqNum is copied only when clearPrimaryKey is false. With the default true,
				// copying a line whose SeqNum is 42 yields SeqNum 0, so ExistsInDatabase is false
				// and Save inserts a new row instead of updating row 42. The audit fields are
				// still copied in both cases.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = jedtlwin.SeqNum;
				}
				OLoad = _oLoad = jedtlwin.OLoad;
				ALoad = _aLoad = jedtlwin.ALoad;
				OrigActualCost = _origActualCost = jedtlwin.OrigActualCost;
				OrigAllowedCost = _origAllowedCost = jedtlwin.OrigAllowedCost;
				CurrentActualCost = _currentActualCost = jedtlwin.CurrentActualCost;
				CurrentAllowedCost = _currentAllowedCost = jedtlwin.CurrentAllowedCost;
				OrigPR_Code = _origPR_Code = jedtlwin.OrigPR_Code;
				OrigStyle = _origStyle = jedtlwin.OrigStyle;
				OrigColor = _origColor = jedtlwin.OrigColor;
				OrigItem_Num = _origItem_Num = jedtlwin.OrigItem_Num;
				OrigSerialNo = _origSerialNo = jedtlwin.OrigSerialNo;
				OrigSupplier = _origSupplier = jedtlwin.OrigSupplier;
				OrigManufacturer = _origManufacturer = jedtlwin.OrigManufacturer;
				OrigColorSequenceNumber = _origColorSequenceNumber = jedtlwin.OrigColorSequenceNumber;
				OrigPricelistSequenceNumber = _origPricelistSequenceNumber = jedtlwin.OrigPricelistSequenceNumber;
				OverheadFixed = _overheadFixed = jedtlwin.OverheadFixed;
				OrigUnit = _origUnit = jedtlwin.OrigUnit;
				PriceLocked = _priceLocked = jedtlwin.PriceLocked;
				PriceOverridden = _priceOverridden = jedtlwin.PriceOverridden;
				IsContractProduct = _isContractProduct = jedtlwin.IsContractProduct;
				AGSTIncl = _aGSTIncl = jedtlwin.AGSTIncl;
				OGSTIncl = _oGSTIncl = jedtlwin.OGSTIncl;
				UseBillQty = _useBillQty = jedtlwin.UseBillQty;
				ABillQty = _aBillQty = jedtlwin.ABillQty;
				ABillLength = _aBillLength = jedtlwin.ABillLength;
				OBillQty = _oBillQty = jedtlwin.OBillQty;
				OBillLength = _oBillLength = jedtlwin.OBillLength;
				InsertedBy = _insertedBy = jedtlwin.InsertedBy;
				InsertedDateTime = _insertedDateTime = jedtlwin.InsertedDateTime;
				LastChangedBy = _lastChangedBy = jedtlwin.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = jedtlwin.LastChangedDateTime;
				LockActualTotal = _lockActualTotal = jedtlwin.LockActualTotal;
				LockAllowedTotal = _lockAllowedTotal = jedtlwin.LockAllowedTotal;
				TBD_Color = _tBD_Color = jedtlwin.TBD_Color;
				Special_POCost_Ref = _special_POCost_Ref = jedtlwin.Special_POCost_Ref;
				
				// Runs after all copied values are in place, so the base class sees the finished
				// copy.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the current row of an open reader positioned by the caller. It
		/// first runs the default constructor, so AddOnInit(true) fires before Init overwrites the
		/// defaults, then AddOnInit(false) fires after.
		/// </summary>
		internal JeDtlWin(SqlDataReader rs)
			: this()
		{
			// The reader must come from a query starting with BASE_QUERY, because Init reads by
			// position and expects exactly that column order.
			Init(rs);
			
			AddOnInit(false);
		}

		/// <summary>
		/// Loads every property and shadow from the reader's current row, so afterwards the object
		/// shows no pending changes. Refresh calls it as well, which discards any unsaved edits.
		/// Values are read with typed getters such as GetString, GetDouble, GetByte and GetInt32,
		/// which throw on a database NULL; only the two audit timestamps allow NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Strings go through Utilities.EvalStringIgnoreTab before being stored. Because the
			// same processed value goes into the shadow, Save compares edits against the processed
			// form and not the raw column text.
			EstNum = _estNum = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			SubNum = _subNum = rs.GetByte(1);
			LineNum = _lineNum = rs.GetInt32(2);
			this.Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Item_Num = _item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Alength = _alength = rs.GetDouble(8);
			AWidth = _aWidth = rs.GetDouble(9);
			AQty = _aQty = rs.GetDouble(10);
			APrice = _aPrice = rs.GetDouble(11);
			AGp = _aGp = rs.GetDouble(12);
			ATotal = _aTotal = rs.GetDouble(13);
			Acost = _acost = rs.GetDouble(14);
			OLength = _oLength = rs.GetDouble(15);
			OWidth = _oWidth = rs.GetDouble(16);
			OQty = _oQty = rs.GetDouble(17);
			OPrice = _oPrice = rs.GetDouble(18);
			OGp = _oGp = rs.GetDouble(19);
			OTotal = _oTotal = rs.GetDouble(20);
			OCost = _oCost = rs.GetDouble(21);
			// Flag columns are read as bytes and turned into bool by Utilities.ConvertType with
			// false as the second argument. On save the bool property is passed back to
			// SqlHelper.AddWithValue.
			Imported = _imported = Utilities.ConvertType<bool>(rs.GetByte(22), false);
			Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			UseTaxLine = _useTaxLine = Utilities.ConvertType<bool>(rs.GetByte(24), false);
			AFrt = _aFrt = rs.GetDouble(25);
			ADiscPrct = _aDiscPrct = rs.GetDouble(26);
			ANet = _aNet = rs.GetDouble(27);
			AUseTax = _aUseTax = rs.GetDouble(28);
			AOverHeadPrct = _aOverHeadPrct = rs.GetDouble(29);
			AOverHead = _aOverHead = rs.GetDouble(30);
			OFrt = _oFrt = rs.GetDouble(31);
			ODiscPrct = _oDiscPrct = rs.GetDouble(32);
			ONet = _oNet = rs.GetDouble(33);
			OUseTax = _oUseTax = rs.GetDouble(34);
			OOverHeadPrct = _oOverHeadPrct = rs.GetDouble(35);
			OOverHead = _oOverHead = rs.GetDouble(36);
			SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			TMPEventName = _tMPEventName = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			ABiasLock = _aBiasLock = rs.GetByte(40);
			OBiasLock = _oBiasLock = rs.GetByte(41);
			// Date columns are read as strings and parsed by Date.DateFromString; the result may
			// be null, which the default constructor also uses.
			EstStartDate = _estStartDate = Date.DateFromString(rs.GetString(42));
			EstCompDate = _estCompDate = Date.DateFromString(rs.GetString(43));
			TemplateNum = _templateNum = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			TemplateSubNum = _templateSubNum = rs.GetByte(45);
			TemplateLine = _templateLine = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			ActualOnly = _actualOnly = Utilities.ConvertType<bool>(rs.GetByte(47), false);
			HeaSeqNum = _heaSeqNum = rs.GetInt32(48);
			DateExp = _dateExp = Date.DateFromString(rs.GetString(49));
			Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			InventoryType = _inventoryType = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			ImportedFrom = _importedFrom = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			InvSystemRefNum = _invSystemRefNum = rs.GetInt32(53);
			SupplierSeqNum = _supplierSeqNum = rs.GetInt32(54);
			this.Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			ManfSeqNum = _manfSeqNum = rs.GetInt32(56);
			nstallerFirstName = _nstallerFirstName = Utilities.EvalStringIgnoreTab(rs.GetString(57));
			nstallerLastName = _nstallerLastName = Utilities.EvalStringIgnoreTab(rs.GetString(58));
			PostedByProgram = _postedByProgram = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			User1 = _user1 = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			User2 = _user2 = Utilities.EvalStringIgnoreTab(rs.GetString(61));
			ColorSequenceNumber = _colorSequenceNumber = rs.GetInt32(62);
			ForceZeroTotal = _forceZeroTotal = Utilities.ConvertType<bool>(rs.GetByte(63), false);
			Bundled = _bundled = rs.GetByte(64);
			BundleName = _bundleName = Utilities.EvalStringIgnoreTab(rs.GetString(65));
			BundleMaster = _bundleMaster = Utilities.ConvertType<bool>(rs.GetByte(66), false);
			Reserved = _reserved = Utilities.EvalStringIgnoreTab(rs.GetString(67));
			this.Store = _store = rs.GetInt32(68);
			// Ordinal 69 is SeqNum in BASE_QUERY, so after a Refresh the key comes from the
			// database row itself.
			SeqNum = _seqNum = rs.GetInt32(69);
			OLoad = _oLoad = rs.GetDouble(70);
			ALoad = _aLoad = rs.GetDouble(71);
			OrigActualCost = _origActualCost = rs.GetDouble(72);
			OrigAllowedCost = _origAllowedCost = rs.GetDouble(73);
			CurrentActualCost = _currentActualCost = rs.GetDouble(74);
			CurrentAllowedCost = _currentAllowedCost = rs.GetDouble(75);
			OrigPR_Code = _origPR_Code = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			OrigStyle = _origStyle = Utilities.EvalStringIgnoreTab(rs.GetString(77));
			OrigColor = _origColor = Utilities.EvalStringIgnoreTab(rs.GetString(78));
			OrigItem_Num = _origItem_Num = Utilities.EvalStringIgnoreTab(rs.GetString(79));
			OrigSerialNo = _origSerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(80));
			OrigSupplier = _origSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(81));
			OrigManufacturer = _origManufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(82));
			OrigColorSequenceNumber = _origColorSequenceNumber = rs.GetInt32(83);
			OrigPricelistSequenceNumber = _origPricelistSequenceNumber = rs.GetInt32(84);
			OverheadFixed = _overheadFixed = Utilities.ConvertType<bool>(rs.GetByte(85), false);
			OrigUnit = _origUnit = Utilities.EvalStringIgnoreTab(rs.GetString(86));
			PriceLocked = _priceLocked = Utilities.ConvertType<bool>(rs.GetByte(87), false);
			PriceOverridden = _priceOverridden = Utilities.ConvertType<bool>(rs.GetByte(88), false);
			IsContractProduct = _isContractProduct = rs.GetInt32(89);
			AGSTIncl = _aGSTIncl = rs.GetDouble(90);
			OGSTIncl = _oGSTIncl = rs.GetDouble(91);
			UseBillQty = _useBillQty = Utilities.ConvertType<bool>(rs.GetByte(92), false);
			ABillQty = _aBillQty = rs.GetDouble(93);
			ABillLength = _aBillLength = rs.GetDouble(94);
			OBillQty = _oBillQty = rs.GetDouble(95);
			OBillLength = _oBillLength = rs.GetDouble(96);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(97));
			// The audit timestamps are the only columns read through a NULL-tolerant helper. The
			// value read here for LastChangedDateTime is the one Save later puts in its WHERE
			// clause.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 98);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(99));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 100);
			LockActualTotal = _lockActualTotal = Utilities.ConvertType<bool>(rs.GetByte(101), false);
			LockAllowedTotal = _lockAllowedTotal = Utilities.ConvertType<bool>(rs.GetByte(102), false);
			TBD_Color = _tBD_Color = Utilities.ConvertType<bool>(rs.GetByte(103), false);
			// Ordinal 104 is the last column of BASE_QUERY, so the row holds 105 columns; a column
			// appended to BASE_QUERY needs a matching read after this one.
			Special_POCost_Ref = _special_POCost_Ref = Utilities.EvalStringIgnoreTab(rs.GetString(104));
			
		}
		
		/// <summary>
		/// Merge changes from supplied object to this object
		/// </summary>
		/// <param name="jedtlwin"></param>
		public void Merge(JeDtlWin jedtlwin)
		{
			// Copies another object's current property values onto this one without touching the
			// shadows, so the next Save on a stored row writes every merged column whose value
			// differs from what was last loaded. The key is not copied: this object keeps its own
			// SeqNum and still updates its own row.
			if (jedtlwin != null)
			{
				// For example, if this object was loaded with AQty 5 and the source has AQty 8,
				// AQty becomes 8 while _aQty stays 5, and Save then adds [AQty]=@AQty to its
				// UPDATE.
				EstNum = jedtlwin.EstNum;
				SubNum = jedtlwin.SubNum;
				LineNum = jedtlwin.LineNum;
				this.Area = jedtlwin.Area;
				Pr_Code = jedtlwin.Pr_Code;
				Style = jedtlwin.Style;
				Color = jedtlwin.Color;
				Item_Num = jedtlwin.Item_Num;
				Alength = jedtlwin.Alength;
				AWidth = jedtlwin.AWidth;
				AQty = jedtlwin.AQty;
				APrice = jedtlwin.APrice;
				AGp = jedtlwin.AGp;
				ATotal = jedtlwin.ATotal;
				Acost = jedtlwin.Acost;
				OLength = jedtlwin.OLength;
				OWidth = jedtlwin.OWidth;
				OQty = jedtlwin.OQty;
				OPrice = jedtlwin.OPrice;
				OGp = jedtlwin.OGp;
				OTotal = jedtlwin.OTotal;
				OCost = jedtlwin.OCost;
				Imported = jedtlwin.Imported;
				Units = jedtlwin.Units;
				UseTaxLine = jedtlwin.UseTaxLine;
				AFrt = jedtlwin.AFrt;
				ADiscPrct = jedtlwin.ADiscPrct;
				ANet = jedtlwin.ANet;
				AUseTax = jedtlwin.AUseTax;
				AOverHeadPrct = jedtlwin.AOverHeadPrct;
				AOverHead = jedtlwin.AOverHead;
				OFrt = jedtlwin.OFrt;
				ODiscPrct = jedtlwin.ODiscPrct;
				ONet = jedtlwin.ONet;
				OUseTax = jedtlwin.OUseTax;
				OOverHeadPrct = jedtlwin.OOverHeadPrct;
				OOverHead = jedtlwin.OOverHead;
				SerialNo = jedtlwin.SerialNo;
				this.Supplier = jedtlwin.Supplier;
				TMPEventName = jedtlwin.TMPEventName;
				ABiasLock = jedtlwin.ABiasLock;
				OBiasLock = jedtlwin.OBiasLock;
				EstStartDate = jedtlwin.EstStartDate;
				EstCompDate = jedtlwin.EstCompDate;
				TemplateNum = jedtlwin.TemplateNum;
				TemplateSubNum = jedtlwin.TemplateSubNum;
				TemplateLine = jedtlwin.TemplateLine;
				ActualOnly = jedtlwin.ActualOnly;
				HeaSeqNum = jedtlwin.HeaSeqNum;
				DateExp = jedtlwin.DateExp;
				Status = jedtlwin.Status;
				InventoryType = jedtlwin.InventoryType;
				ImportedFrom = jedtlwin.ImportedFrom;
				InvSystemRefNum = jedtlwin.InvSystemRefNum;
				SupplierSeqNum = jedtlwin.SupplierSeqNum;
				this.Manufacturer = jedtlwin.Manufacturer;
				ManfSeqNum = jedtlwin.ManfSeqNum;
				nstallerFirstName = jedtlwin.nstallerFirstName;
				nstallerLastName = jedtlwin.nstallerLastName;
				PostedByProgram = jedtlwin.PostedByProgram;
				User1 = jedtlwin.User1;
				User2 = jedtlwin.User2;
				ColorSequenceNumber = jedtlwin.ColorSequenceNumber;
				ForceZeroTotal = jedtlwin.ForceZeroTotal;
				Bundled = jedtlwin.Bundled;
				BundleName = jedtlwin.BundleName;
				BundleMaster = jedtlwin.BundleMaster;
				Reserved = jedtlwin.Reserved;
				// SeqNum is skipped between Store and OLoad, which keeps this object's key and row
				// identity through the merge.
				this.Store = jedtlwin.Store;
				OLoad = jedtlwin.OLoad;
				ALoad = jedtlwin.ALoad;
				OrigActualCost = jedtlwin.OrigActualCost;
				OrigAllowedCost = jedtlwin.OrigAllowedCost;
				CurrentActualCost = jedtlwin.CurrentActualCost;
				CurrentAllowedCost = jedtlwin.CurrentAllowedCost;
				OrigPR_Code = jedtlwin.OrigPR_Code;
				OrigStyle = jedtlwin.OrigStyle;
				OrigColor = jedtlwin.OrigColor;
				OrigItem_Num = jedtlwin.OrigItem_Num;
				OrigSerialNo = jedtlwin.OrigSerialNo;
				OrigSupplier = jedtlwin.OrigSupplier;
				OrigManufacturer = jedtlwin.OrigManufacturer;
				OrigColorSequenceNumber = jedtlwin.OrigColorSequenceNumber;
				OrigPricelistSequenceNumber = jedtlwin.OrigPricelistSequenceNumber;
				OverheadFixed = jedtlwin.OverheadFixed;
				OrigUnit = jedtlwin.OrigUnit;
				PriceLocked = jedtlwin.PriceLocked;
				PriceOverridden = jedtlwin.PriceOverridden;
				IsContractProduct = jedtlwin.IsContractProduct;
				AGSTIncl = jedtlwin.AGSTIncl;
				OGSTIncl = jedtlwin.OGSTIncl;
				UseBillQty = jedtlwin.UseBillQty;
				ABillQty = jedtlwin.ABillQty;
				ABillLength = jedtlwin.ABillLength;
				OBillQty = jedtlwin.OBillQty;
				OBillLength = jedtlwin.OBillLength;
				// The audit properties are merged through their internal setters, but Save never
				// writes them, so they matter only until the next Refresh replaces them.
				InsertedBy = jedtlwin.InsertedBy;
				InsertedDateTime = jedtlwin.InsertedDateTime;
				LastChangedBy = jedtlwin.LastChangedBy;
				LastChangedDateTime = jedtlwin.LastChangedDateTime;
				LockActualTotal = jedtlwin.LockActualTotal;
				LockAllowedTotal = jedtlwin.LockAllowedTotal;
				TBD_Color = jedtlwin.TBD_Color;
				Special_POCost_Ref = jedtlwin.Special_POCost_Ref;
			}

			// Called whether or not a source was given, so a Merge(null) still runs the base hook
			// without changing any value.
			AddOnInit(false);
		}
		#endregion


		#region Properties

		/// <summary>
		/// EstNum
		/// </summary>
		public string EstNum
		{
			// Like the other column properties, this is a plain auto-property: setting it records
			// only the current value, and the change reaches the database when Save compares it
			// with _estNum.
			get;
			set;
		}

		/// <summary>
		/// SubNum
		/// </summary>
		public byte SubNum
		{
			// EstNum and SubNum together are the filter GetLines uses to gather an estimate's
			// lines, and with LineNum they form the three attachment parameters.
			get;
			set;
		}

		/// <summary>
		/// LineNum
		/// </summary>
		public int LineNum
		{
			// LineNum is the sort key in GetLines and the value FriendlyIdentityOverride shows.
			get;
			set;
		}

		/// <summary>
		/// Area
		/// </summary>
		public string Area
		{
			get;
			set;
		}

		/// <summary>
		/// Pr_Code
		/// </summary>
		public string Pr_Code
		{
			get;
			set;
		}

		/// <summary>
		/// Style
		/// </summary>
		public string Style
		{
			get;
			set;
		}

		/// <summary>
		/// Color
		/// </summary>
		public string Color
		{
			get;
			set;
		}

		/// <summary>
		/// Item_Num
		/// </summary>
		public string Item_Num
		{
			get;
			set;
		}

		/// <summary>
		/// Alength
		/// </summary>
		public double Alength
		{
			get;
			set;
		}

		/// <summary>
		/// AWidth
		/// </summary>
		public double AWidth
		{
			get;
			set;
		}

		/// <summary>
		/// AQty
		/// </summary>
		public double AQty
		{
			get;
			set;
		}

		/// <summary>
		/// APrice
		/// </summary>
		public double APrice
		{
			get;
			set;
		}

		/// <summary>
		/// AGp
		/// </summary>
		public double AGp
		{
			get;
			set;
		}

		/// <summary>
		/// ATotal
		/// </summary>
		public double ATotal
		{
			get;
			set;
		}

		/// <summary>
		/// Acost
		/// </summary>
		public double Acost
		{
			get;
			set;
		}

		/// <summary>
		/// OLength
		/// </summary>
		public double OLength
		{
			get;
			set;
		}

		/// <summary>
		/// OWidth
		/// </summary>
		public double OWidth
		{
			get;
			set;
		}

		/// <summary>
		/// OQty
		/// </summary>
		public double OQty
		{
			get;
			set;
		}

		/// <summary>
		/// OPrice
		/// </summary>
		public double OPrice
		{
			get;
			set;
		}

		/// <summary>
		/// OGp
		/// </summary>
		public double OGp
		{
			get;
			set;
		}

		/// <summary>
		/// OTotal
		/// </summary>
		public double OTotal
		{
			get;
			set;
		}

		/// <summary>
		/// OCost
		/// </summary>
		public double OCost
		{
			get;
			set;
		}

		/// <summary>
		/// Imported
		/// </summary>
		public bool Imported
		{
			get;
			set;
		}

		/// <summary>
		/// Units
		/// </summary>
		public string Units
		{
			get;
			set;
		}

		/// <summary>
		/// UseTaxLine
		/// </summary>
		public bool UseTaxLine
		{
			get;
			set;
		}

		/// <summary>
		/// AFrt
		/// </summary>
		public double AFrt
		{
			get;
			set;
		}

		/// <summary>
		/// ADiscPrct
		/// </summary>
		public double ADiscPrct
		{
			get;
			set;
		}

		/// <summary>
		/// ANet
		/// </summary>
		public double ANet
		{
			get;
			set;
		}

		/// <summary>
		/// AUseTax
		/// </summary>
		public double AUseTax
		{
			get;
			set;
		}

		/// <summary>
		/// AOverHeadPrct
		/// </summary>
		public double AOverHeadPrct
		{
			get;
			set;
		}

		/// <summary>
		/// AOverHead
		/// </summary>
		public double AOverHead
		{
			get;
			set;
		}

		/// <summary>
		/// OFrt
		/// </summary>
		public double OFrt
		{
			get;
			set;
		}

		/// <summary>
		/// ODiscPrct
		/// </summary>
		public double ODiscPrct
		{
			get;
			set;
		}

		/// <summary>
		/// ONet
		/// </summary>
		public double ONet
		{
			get;
			set;
		}

		/// <summary>
		/// OUseTax
		/// </summary>
		public double OUseTax
		{
			get;
			set;
		}

		/// <summary>
		/// OOverHeadPrct
		/// </summary>
		public double OOverHeadPrct
		{
			get;
			set;
		}

		/// <summary>
		/// OOverHead
		/// </summary>
		public double OOverHead
		{
			get;
			set;
		}

		/// <summary>
		/// SerialNo
		/// </summary>
		public string SerialNo
		{
			get;
			set;
		}

		/// <summary>
		/// Supplier
		/// </summary>
		public string Supplier
		{
			get;
			set;
		}

		/// <summary>
		/// TMPEventName
		/// </summary>
		public string TMPEventName
		{
			get;
			set;
		}

		/// <summary>
		/// ABiasLock
		/// </summary>
		public byte ABiasLock
		{
			get;
			set;
		}

		/// <summary>
		/// OBiasLock
		/// </summary>
		public byte OBiasLock
		{
			get;
			set;
		}

		/// <summary>
		/// EstStartDate
		/// </summary>
		public Date EstStartDate
		{
			// May be null. Save passes the Date object to SqlHelper.AddWithValue directly, without
			// a type or size, unlike the string columns.
			get;
			set;
		}

		/// <summary>
		/// EstCompDate
		/// </summary>
		public Date EstCompDate
		{
			get;
			set;
		}

		/// <summary>
		/// TemplateNum
		/// </summary>
		public string TemplateNum
		{
			get;
			set;
		}

		/// <summary>
		/// TemplateSubNum
		/// </summary>
		public byte TemplateSubNum
		{
			get;
			set;
		}

		/// <summary>
		/// TemplateLine
		/// </summary>
		public string TemplateLine
		{
			get;
			set;
		}

		/// <summary>
		/// ActualOnly
		/// </summary>
		public bool ActualOnly
		{
			get;
			set;
		}

		/// <summary>
		/// HeaSeqNum
		/// </summary>
		public int HeaSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// DateExp
		/// </summary>
		public Date DateExp
		{
			get;
			set;
		}

		/// <summary>
		/// Status
		/// </summary>
		public string Status
		{
			get;
			set;
		}

		/// <summary>
		/// InventoryType
		/// </summary>
		public string InventoryType
		{
			get;
			set;
		}

		/// <summary>
		/// ImportedFrom
		/// </summary>
		public string ImportedFrom
		{
			get;
			set;
		}

		/// <summary>
		/// InvSystemRefNum
		/// </summary>
		public int InvSystemRefNum
		{
			get;
			set;
		}

		/// <summary>
		/// SupplierSeqNum
		/// </summary>
		public int SupplierSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// Manufacturer
		/// </summary>
		public string Manufacturer
		{
			get;
			set;
		}

		/// <summary>
		/// ManfSeqNum
		/// </summary>
		public int ManfSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// nstallerFirstName
		/// </summary>
		public string nstallerFirstName
		{
			get;
			set;
		}

		/// <summary>
		/// nstallerLastName
		/// </summary>
		public string nstallerLastName
		{
			get;
			set;
		}

		/// <summary>
		/// PostedByProgram
		/// </summary>
		public string PostedByProgram
		{
			get;
			set;
		}

		/// <summary>
		/// User1
		/// </summary>
		public string User1
		{
			get;
			set;
		}

		/// <summary>
		/// User2
		/// </summary>
		public string User2
		{
			get;
			set;
		}

		/// <summary>
		/// ColorSequenceNumber
		/// </summary>
		public int ColorSequenceNumber
		{
			get;
			set;
		}

		/// <summary>
		/// ForceZeroTotal
		/// </summary>
		public bool ForceZeroTotal
		{
			get;
			set;
		}

		/// <summary>
		/// Bundled
		/// </summary>
		public byte Bundled
		{
			get;
			set;
		}

		/// <summary>
		/// BundleName
		/// </summary>
		public string BundleName
		{
			get;
			set;
		}

		/// <summary>
		/// BundleMaster
		/// </summary>
		public bool BundleMaster
		{
			get;
			set;
		}

		/// <summary>
		/// Reserved
		/// </summary>
		public string Reserved
		{
			// Saved as a Char parameter of length 234, a literal at both call sites rather than a
			// constant.
			get;
			set;
		}

		/// <summary>
		/// Store
		/// </summary>
		public int Store
		{
			get;
			set;
		}

		/// <summary>
		/// SeqNum
		/// </summary>
		public int SeqNum
		{
			get;
			// The setter is internal because the key is assigned from the identity after an
			// insert, zeroed after a delete, or restored by ResetFromCached. Outside the assembly
			// it can be read but not set.
			internal set;
		}

		/// <summary>
		/// OLoad
		/// </summary>
		public double OLoad
		{
			get;
			set;
		}

		/// <summary>
		/// ALoad
		/// </summary>
		public double ALoad
		{
			get;
			set;
		}

		/// <summary>
		/// OrigActualCost
		/// </summary>
		public double OrigActualCost
		{
			get;
			set;
		}

		/// <summary>
		/// OrigAllowedCost
		/// </summary>
		public double OrigAllowedCost
		{
			get;
			set;
		}

		/// <summary>
		/// CurrentActualCost
		/// </summary>
		public double CurrentActualCost
		{
			get;
			set;
		}

		/// <summary>
		/// CurrentAllowedCost
		/// </summary>
		public double CurrentAllowedCost
		{
			get;
			set;
		}

		/// <summary>
		/// OrigPR_Code
		/// </summary>
		public string OrigPR_Code
		{
			get;
			set;
		}

		/// <summary>
		/// OrigStyle
		/// </summary>
		public string OrigStyle
		{
			get;
			set;
		}

		/// <summary>
		/// OrigColor
		/// </summary>
		public string OrigColor
		{
			get;
			set;
		}

		/// <summary>
		/// OrigItem_Num
		/// </summary>
		public string OrigItem_Num
		{
			get;
			set;
		}

		/// <summary>
		/// OrigSerialNo
		/// </summary>
		public string OrigSerialNo
		{
			get;
			set;
		}

		/// <summary>
		/// OrigSupplier
		/// </summary>
		public string OrigSupplier
		{
			get;
			set;
		}

		/// <summary>
		/// OrigManufacturer
		/// </summary>
		public string OrigManufacturer
		{
			get;
			set;
		}

		/// <summary>
		/// OrigColorSequenceNumber
		/// </summary>
		public int OrigColorSequenceNumber
		{
			get;
			set;
		}

		/// <summary>
		/// OrigPricelistSequenceNumber
		/// </summary>
		public int OrigPricelistSequenceNumber
		{
			get;
			set;
		}

		/// <summary>
		/// OverheadFixed
		/// </summary>
		public bool OverheadFixed
		{
			get;
			set;
		}

		/// <summary>
		/// OrigUnit
		/// </summary>
		public string OrigUnit
		{
			get;
			set;
		}

		/// <summary>
		/// PriceLocked
		/// </summary>
		public bool PriceLocked
		{
			get;
			set;
		}

		/// <summary>
		/// PriceOverridden
		/// </summary>
		public bool PriceOverridden
		{
			get;
			set;
		}

		/// <summary>
		/// IsContractProduct
		/// </summary>
		public int IsContractProduct
		{
			// Unlike the other flag-like properties, this one is an int read with GetInt32, so it
			// can hold values other than 0 and 1.
			get;
			set;
		}

		/// <summary>
		/// AGSTIncl
		/// </summary>
		public double AGSTIncl
		{
			get;
			set;
		}

		/// <summary>
		/// OGSTIncl
		/// </summary>
		public double OGSTIncl
		{
			get;
			set;
		}

		/// <summary>
		/// UseBillQty
		/// </summary>
		public bool UseBillQty
		{
			get;
			set;
		}

		/// <summary>
		/// ABillQty
		/// </summary>
		public double ABillQty
		{
			get;
			set;
		}

		/// <summary>
		/// ABillLength
		/// </summary>
		public double ABillLength
		{
			get;
			set;
		}

		/// <summary>
		/// OBillQty
		/// </summary>
		public double OBillQty
		{
			get;
			set;
		}

		/// <summary>
		/// OBillLength
		/// </summary>
		public double OBillLength
		{
			get;
			set;
		}

		/// <summary>
		/// InsertedBy
		/// </summary>
		public string InsertedBy
		{
			get;
			// The four audit properties have internal setters and are filled from the database by
			// Init. Save does not write them, so setting them has no effect on the stored row.
			internal set;
		}

		/// <summary>
		/// InsertedDateTime
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// LastChangedBy
		/// </summary>
		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// LastChangedDateTime
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			// This value is also a condition of the UPDATE: Save matches the row only where the
			// stored LastChangedDateTime still equals what this property holds.
			internal set;
		}

		/// <summary>
		/// LockActualTotal
		/// </summary>
		public bool LockActualTotal
		{
			get;
			set;
		}

		/// <summary>
		/// LockAllowedTotal
		/// </summary>
		public bool LockAllowedTotal
		{
			get;
			set;
		}

		/// <summary>
		/// TBD_Color
		/// </summary>
		public bool TBD_Color
		{
			get;
			set;
		}

		/// <summary>
		/// Special_POCost_Ref
		/// </summary>
		public string Special_POCost_Ref
		{
			get;
			set;
		}

		
		/// <summary>
		/// True if this object is saved to DB
		/// </summary>
		public override bool ExistsInDatabase
		{ 
			// A nonzero key is treated as proof that the row was saved; nothing checks the
			// database. A copy that kept its key, or an object whose row was deleted elsewhere,
			// still reports true.
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// True if this object needs to be inserted when save() called is called
		/// </summary>
		public override bool IsInsert
		{
			// Simply the inverse of ExistsInDatabase, so SeqNum 0 means insert and any other value
			// means update.
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// DefaultFriendlyIdentity
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Identity shown by the base class is the key as text, for example "0" for an
				// unsaved line.
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// DefaultFriendlyName
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				// Returns the table name, so the friendly name always matches TABLE.
				return TABLE;
			}
		}

		#endregion


		#region Save,Refresh,Delete methods

		/// <summary>
		/// Updates/Inserts record in the database
		/// </summary>
		/// <param name="skipValidation">true = skip validation</param>
		/// <returns></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch creates it, which the catch block relies on to decide
			// whether to build one itself.
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;

			try
			{
				// One command per Save. It is disposed when the block ends, including when an
				// exception sends control to the catch below.
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					// Chooses the operation from SeqNum alone. Update and insert share the same
					// steps: build the response list, PreSave, optional validation, the SQL if no
					// error so far, then PostSave.
					if (ExistsInDatabase)
					{
						// The operation type, the skip flag and this object are given to the
						// response list before anything runs, so PreSave and the validator can
						// record results on it.
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so values it sets are what the validator
						// checks and what the UPDATE compares.
						PreSave(operationResponseList, skipValidation);
						
						// validate
						if (!skipValidation)
						{
							// Validation is skipped when skipValidation is true. Any error it
							// records, or one recorded by PreSave, makes IsError true, and then no
							// SQL is built and PostSave is not called.
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}

						// build save operation
						if (!operationResponseList.IsError)
						{
							// firstData controls the comma: the first changed column is appended
							// without one and every later column with one. foundDataChanged
							// records whether any column was appended at all.
							bool firstData = true;
							// If this stays false, the command is never executed, so no query runs
							// for an unchanged object.
							bool foundDataChanged = false;
							// Every changed column appends its own "[column]=@column" fragment and
							// parameter. For example, if only AQty and Status changed, the text
							// becomes "UPDATE [dbo].[JeDtlWin] SET [AQty]=@AQty,[Status]=@Status
							// WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							sqlcommand.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";

							// String comparison with != compares contents, so assigning an equal
							// string does not count as a change. The blocks follow the column
							// order of BASE_QUERY, which fixes the order of the SET list.
							if (EstNum != _estNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_EstNum + "]=@EstNum";
								// String columns pass an explicit SqlDbType and length along with
								// the value processed by EvalSqlString(false, true, ...). The
								// INSERT uses the same call for each string column, so both paths
								// send identical string parameters.
								SqlHelper.AddWithValue(sqlcommand, "@EstNum", System.Data.SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true, EstNum));
								foundDataChanged = true;
								firstData = false;
							}
							if (SubNum != _subNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_SubNum + "]=@SubNum";
								SqlHelper.AddWithValue(sqlcommand, "@SubNum", SubNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (LineNum != _lineNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_LineNum + "]=@LineNum";
								SqlHelper.AddWithValue(sqlcommand, "@LineNum", LineNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (Area != _area)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Area + "]=@Area";
								SqlHelper.AddWithValue(sqlcommand, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
								foundDataChanged = true;
								firstData = false;
							}
							if (Pr_Code != _pr_Code)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Pr_Code + "]=@Pr_Code";
								SqlHelper.AddWithValue(sqlcommand, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
								foundDataChanged = true;
								firstData = false;
							}
							if (Style != _style)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Style + "]=@Style";
								SqlHelper.AddWithValue(sqlcommand, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
								foundDataChanged = true;
								firstData = false;
							}
							if (Color != _color)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Color + "]=@Color";
								SqlHelper.AddWithValue(sqlcommand, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
								foundDataChanged = true;
								firstData = false;
							}
							if (Item_Num != _item_Num)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Item_Num + "]=@Item_Num";
								SqlHelper.AddWithValue(sqlcommand, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, Item_Num));
								foundDataChanged = true;
								firstData = false;
							}
							// Doubles are compared exactly, so any difference at all from the
							// loaded value, however small, puts the column into the UPDATE.
							if (Alength != _alength)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Alength + "]=@Alength";
								SqlHelper.AddWithValue(sqlcommand, "@Alength", Alength);
								foundDataChanged = true;
								firstData = false;
							}
							if (AWidth != _aWidth)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AWidth + "]=@AWidth";
								SqlHelper.AddWithValue(sqlcommand, "@AWidth", AWidth);
								foundDataChanged = true;
								firstData = false;
							}
							if (AQty != _aQty)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AQty + "]=@AQty";
								SqlHelper.AddWithValue(sqlcommand, "@AQty", AQty);
								foundDataChanged = true;
								firstData = false;
							}
							if (APrice != _aPrice)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_APrice + "]=@APrice";
								SqlHelper.AddWithValue(sqlcommand, "@APrice", APrice);
								foundDataChanged = true;
								firstData = false;
							}
							if (AGp != _aGp)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AGp + "]=@AGp";
								SqlHelper.AddWithValue(sqlcommand, "@AGp", AGp);
								foundDataChanged = true;
								firstData = false;
							}
							if (ATotal != _aTotal)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ATotal + "]=@ATotal";
								SqlHelper.AddWithValue(sqlcommand, "@ATotal", ATotal);
								foundDataChanged = true;
								firstData = false;
							}
							if (Acost != _acost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Acost + "]=@Acost";
								SqlHelper.AddWithValue(sqlcommand, "@Acost", Acost);
								foundDataChanged = true;
								firstData = false;
							}
							if (OLength != _oLength)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OLength + "]=@OLength";
								SqlHelper.AddWithValue(sqlcommand, "@OLength", OLength);
								foundDataChanged = true;
								firstData = false;
							}
							if (OWidth != _oWidth)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OWidth + "]=@OWidth";
								SqlHelper.AddWithValue(sqlcommand, "@OWidth", OWidth);
								foundDataChanged = true;
								firstData = false;
							}
							if (OQty != _oQty)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OQty + "]=@OQty";
								SqlHelper.AddWithValue(sqlcommand, "@OQty", OQty);
								foundDataChanged = true;
								firstData = false;
							}
							if (OPrice != _oPrice)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OPrice + "]=@OPrice";
								SqlHelper.AddWithValue(sqlcommand, "@OPrice", OPrice);
								foundDataChanged = true;
								firstData = false;
							}
							if (OGp != _oGp)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OGp + "]=@OGp";
								SqlHelper.AddWithValue(sqlcommand, "@OGp", OGp);
								foundDataChanged = true;
								firstData = false;
							}
							if (OTotal != _oTotal)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OTotal + "]=@OTotal";
								SqlHelper.AddWithValue(sqlcommand, "@OTotal", OTotal);
								foundDataChanged = true;
								firstData = false;
							}
							if (OCost != _oCost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OCost + "]=@OCost";
								SqlHelper.AddWithValue(sqlcommand, "@OCost", OCost);
								foundDataChanged = true;
								firstData = false;
							}
							// Flag properties go to SqlHelper.AddWithValue as bool, although Init
							// reads these columns as bytes.
							if (Imported != _imported)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Imported + "]=@Imported";
								SqlHelper.AddWithValue(sqlcommand, "@Imported", Imported);
								foundDataChanged = true;
								firstData = false;
							}
							if (Units != _units)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Units + "]=@Units";
								SqlHelper.AddWithValue(sqlcommand, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
								foundDataChanged = true;
								firstData = false;
							}
							if (UseTaxLine != _useTaxLine)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_UseTaxLine + "]=@UseTaxLine";
								SqlHelper.AddWithValue(sqlcommand, "@UseTaxLine", UseTaxLine);
								foundDataChanged = true;
								firstData = false;
							}
							if (AFrt != _aFrt)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AFrt + "]=@AFrt";
								SqlHelper.AddWithValue(sqlcommand, "@AFrt", AFrt);
								foundDataChanged = true;
								firstData = false;
							}
							if (ADiscPrct != _aDiscPrct)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ADiscPrct + "]=@ADiscPrct";
								SqlHelper.AddWithValue(sqlcommand, "@ADiscPrct", ADiscPrct);
								foundDataChanged = true;
								firstData = false;
							}
							if (ANet != _aNet)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ANet + "]=@ANet";
								SqlHelper.AddWithValue(sqlcommand, "@ANet", ANet);
								foundDataChanged = true;
								firstData = false;
							}
							if (AUseTax != _aUseTax)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AUseTax + "]=@AUseTax";
								SqlHelper.AddWithValue(sqlcommand, "@AUseTax", AUseTax);
								foundDataChanged = true;
								firstData = false;
							}
							if (AOverHeadPrct != _aOverHeadPrct)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AOverHeadPrct + "]=@AOverHeadPrct";
								SqlHelper.AddWithValue(sqlcommand, "@AOverHeadPrct", AOverHeadPrct);
								foundDataChanged = true;
								firstData = false;
							}
							if (AOverHead != _aOverHead)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AOverHead + "]=@AOverHead";
								SqlHelper.AddWithValue(sqlcommand, "@AOverHead", AOverHead);
								foundDataChanged = true;
								firstData = false;
							}
							if (OFrt != _oFrt)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OFrt + "]=@OFrt";
								SqlHelper.AddWithValue(sqlcommand, "@OFrt", OFrt);
								foundDataChanged = true;
								firstData = false;
							}
							if (ODiscPrct != _oDiscPrct)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ODiscPrct + "]=@ODiscPrct";
								SqlHelper.AddWithValue(sqlcommand, "@ODiscPrct", ODiscPrct);
								foundDataChanged = true;
								firstData = false;
							}
							if (ONet != _oNet)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ONet + "]=@ONet";
								SqlHelper.AddWithValue(sqlcommand, "@ONet", ONet);
								foundDataChanged = true;
								firstData = false;
							}
							if (OUseTax != _oUseTax)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OUseTax + "]=@OUseTax";
								SqlHelper.AddWithValue(sqlcommand, "@OUseTax", OUseTax);
								foundDataChanged = true;
								firstData = false;
							}
							if (OOverHeadPrct != _oOverHeadPrct)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OOverHeadPrct + "]=@OOverHeadPrct";
								SqlHelper.AddWithValue(sqlcommand, "@OOverHeadPrct", OOverHeadPrct);
								foundDataChanged = true;
								firstData = false;
							}
							if (OOverHead != _oOverHead)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OOverHead + "]=@OOverHead";
								SqlHelper.AddWithValue(sqlcommand, "@OOverHead", OOverHead);
								foundDataChanged = true;
								firstData = false;
							}
							if (SerialNo != _serialNo)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_SerialNo + "]=@SerialNo";
								SqlHelper.AddWithValue(sqlcommand, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo));
								foundDataChanged = true;
								firstData = false;
							}
							if (Supplier != _supplier)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Supplier + "]=@Supplier";
								SqlHelper.AddWithValue(sqlcommand, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
								foundDataChanged = true;
								firstData = false;
							}
							if (TMPEventName != _tMPEventName)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_TMPEventName + "]=@TMPEventName";
								// Char with a literal length of 25; the INSERT uses the same type
								// and length.
								SqlHelper.AddWithValue(sqlcommand, "@TMPEventName", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, TMPEventName));
								foundDataChanged = true;
								firstData = false;
							}
							if (ABiasLock != _aBiasLock)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ABiasLock + "]=@ABiasLock";
								SqlHelper.AddWithValue(sqlcommand, "@ABiasLock", ABiasLock);
								foundDataChanged = true;
								firstData = false;
							}
							if (OBiasLock != _oBiasLock)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OBiasLock + "]=@OBiasLock";
								SqlHelper.AddWithValue(sqlcommand, "@OBiasLock", OBiasLock);
								foundDataChanged = true;
								firstData = false;
							}
							// The Date comparison uses whatever != means for the Date type. The
							// value is sent as it is, and may be null.
							if (EstStartDate != _estStartDate)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_EstStartDate + "]=@EstStartDate";
								SqlHelper.AddWithValue(sqlcommand, "@EstStartDate", EstStartDate);
								foundDataChanged = true;
								firstData = false;
							}
							if (EstCompDate != _estCompDate)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_EstCompDate + "]=@EstCompDate";
								SqlHelper.AddWithValue(sqlcommand, "@EstCompDate", EstCompDate);
								foundDataChanged = true;
								firstData = false;
							}
							if (TemplateNum != _templateNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_TemplateNum + "]=@TemplateNum";
								SqlHelper.AddWithValue(sqlcommand, "@TemplateNum", System.Data.SqlDbType.VarChar, TEMPLATENUM_SIZE, EvalSqlString(false, true, TemplateNum));
								foundDataChanged = true;
								firstData = false;
							}
							if (TemplateSubNum != _templateSubNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_TemplateSubNum + "]=@TemplateSubNum";
								SqlHelper.AddWithValue(sqlcommand, "@TemplateSubNum", TemplateSubNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (TemplateLine != _templateLine)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_TemplateLine + "]=@TemplateLine";
								SqlHelper.AddWithValue(sqlcommand, "@TemplateLine", System.Data.SqlDbType.VarChar, TEMPLATELINE_SIZE, EvalSqlString(false, true, TemplateLine));
								foundDataChanged = true;
								firstData = false;
							}
							if (ActualOnly != _actualOnly)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ActualOnly + "]=@ActualOnly";
								SqlHelper.AddWithValue(sqlcommand, "@ActualOnly", ActualOnly);
								foundDataChanged = true;
								firstData = false;
							}
							if (HeaSeqNum != _heaSeqNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_HeaSeqNum + "]=@HeaSeqNum";
								SqlHelper.AddWithValue(sqlcommand, "@HeaSeqNum", HeaSeqNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (DateExp != _dateExp)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_DateExp + "]=@DateExp";
								SqlHelper.AddWithValue(sqlcommand, "@DateExp", DateExp);
								foundDataChanged = true;
								firstData = false;
							}
							if (Status != _status)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Status + "]=@Status";
								// Status, and InventoryType just below, are Char parameters of
								// length 1; ImportedFrom uses length 2.
								SqlHelper.AddWithValue(sqlcommand, "@Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Status));
								foundDataChanged = true;
								firstData = false;
							}
							if (InventoryType != _inventoryType)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_InventoryType + "]=@InventoryType";
								SqlHelper.AddWithValue(sqlcommand, "@InventoryType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, InventoryType));
								foundDataChanged = true;
								firstData = false;
							}
							if (ImportedFrom != _importedFrom)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ImportedFrom + "]=@ImportedFrom";
								SqlHelper.AddWithValue(sqlcommand, "@ImportedFrom", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ImportedFrom));
								foundDataChanged = true;
								firstData = false;
							}
							if (InvSystemRefNum != _invSystemRefNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_InvSystemRefNum + "]=@InvSystemRefNum";
								SqlHelper.AddWithValue(sqlcommand, "@InvSystemRefNum", InvSystemRefNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (SupplierSeqNum != _supplierSeqNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_SupplierSeqNum + "]=@SupplierSeqNum";
								SqlHelper.AddWithValue(sqlcommand, "@SupplierSeqNum", SupplierSeqNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (Manufacturer != _manufacturer)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Manufacturer + "]=@Manufacturer";
								SqlHelper.AddWithValue(sqlcommand, "@Manufacturer", System.Data.SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
								foundDataChanged = true;
								firstData = false;
							}
							if (ManfSeqNum != _manfSeqNum)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ManfSeqNum + "]=@ManfSeqNum";
								SqlHelper.AddWithValue(sqlcommand, "@ManfSeqNum", ManfSeqNum);
								foundDataChanged = true;
								firstData = false;
							}
							if (nstallerFirstName != _nstallerFirstName)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_nstallerFirstName + "]=@nstallerFirstName";
								SqlHelper.AddWithValue(sqlcommand, "@nstallerFirstName", System.Data.SqlDbType.VarChar, NSTALLERFIRSTNAME_SIZE, EvalSqlString(false, true, nstallerFirstName));
								foundDataChanged = true;
								firstData = false;
							}
							if (nstallerLastName != _nstallerLastName)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_nstallerLastName + "]=@nstallerLastName";
								SqlHelper.AddWithValue(sqlcommand, "@nstallerLastName", System.Data.SqlDbType.VarChar, NSTALLERLASTNAME_SIZE, EvalSqlString(false, true, nstallerLastName));
								foundDataChanged = true;
								firstData = false;
							}
							if (PostedByProgram != _postedByProgram)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_PostedByProgram + "]=@PostedByProgram";
								SqlHelper.AddWithValue(sqlcommand, "@PostedByProgram", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, PostedByProgram));
								foundDataChanged = true;
								firstData = false;
							}
							if (User1 != _user1)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_User1 + "]=@User1";
								SqlHelper.AddWithValue(sqlcommand, "@User1", System.Data.SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false, true, User1));
								foundDataChanged = true;
								firstData = false;
							}
							if (User2 != _user2)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_User2 + "]=@User2";
								SqlHelper.AddWithValue(sqlcommand, "@User2", System.Data.SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false, true, User2));
								foundDataChanged = true;
								firstData = false;
							}
							if (ColorSequenceNumber != _colorSequenceNumber)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ColorSequenceNumber + "]=@ColorSequenceNumber";
								SqlHelper.AddWithValue(sqlcommand, "@ColorSequenceNumber", ColorSequenceNumber);
								foundDataChanged = true;
								firstData = false;
							}
							if (ForceZeroTotal != _forceZeroTotal)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ForceZeroTotal + "]=@ForceZeroTotal";
								SqlHelper.AddWithValue(sqlcommand, "@ForceZeroTotal", ForceZeroTotal);
								foundDataChanged = true;
								firstData = false;
							}
							if (Bundled != _bundled)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Bundled + "]=@Bundled";
								SqlHelper.AddWithValue(sqlcommand, "@Bundled", Bundled);
								foundDataChanged = true;
								firstData = false;
							}
							if (BundleName != _bundleName)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_BundleName + "]=@BundleName";
								SqlHelper.AddWithValue(sqlcommand, "@BundleName", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, BundleName));
								foundDataChanged = true;
								firstData = false;
							}
							if (BundleMaster != _bundleMaster)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_BundleMaster + "]=@BundleMaster";
								SqlHelper.AddWithValue(sqlcommand, "@BundleMaster", BundleMaster);
								foundDataChanged = true;
								firstData = false;
							}
							if (Reserved != _reserved)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Reserved + "]=@Reserved";
								// Char of length 234. The INSERT sends the same type and length.
								SqlHelper.AddWithValue(sqlcommand, "@Reserved", System.Data.SqlDbType.Char, 234, EvalSqlString(false, true, Reserved));
								foundDataChanged = true;
								firstData = false;
							}
							if (Store != _store)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Store + "]=@Store";
								SqlHelper.AddWithValue(sqlcommand, "@Store", Store);
								foundDataChanged = true;
								firstData = false;
							}
							// No block exists for SeqNum, so the key is never rewritten by an
							// UPDATE; it only selects the row in the WHERE clause.
							if (OLoad != _oLoad)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OLoad + "]=@OLoad";
								SqlHelper.AddWithValue(sqlcommand, "@OLoad", OLoad);
								foundDataChanged = true;
								firstData = false;
							}
							if (ALoad != _aLoad)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ALoad + "]=@ALoad";
								SqlHelper.AddWithValue(sqlcommand, "@ALoad", ALoad);
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigActualCost != _origActualCost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigActualCost + "]=@OrigActualCost";
								SqlHelper.AddWithValue(sqlcommand, "@OrigActualCost", OrigActualCost);
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigAllowedCost != _origAllowedCost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigAllowedCost + "]=@OrigAllowedCost";
								SqlHelper.AddWithValue(sqlcommand, "@OrigAllowedCost", OrigAllowedCost);
								foundDataChanged = true;
								firstData = false;
							}
							if (CurrentActualCost != _currentActualCost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_CurrentActualCost + "]=@CurrentActualCost";
								SqlHelper.AddWithValue(sqlcommand, "@CurrentActualCost", CurrentActualCost);
								foundDataChanged = true;
								firstData = false;
							}
							if (CurrentAllowedCost != _currentAllowedCost)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_CurrentAllowedCost + "]=@CurrentAllowedCost";
								SqlHelper.AddWithValue(sqlcommand, "@CurrentAllowedCost", CurrentAllowedCost);
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigPR_Code != _origPR_Code)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigPR_Code + "]=@OrigPR_Code";
								SqlHelper.AddWithValue(sqlcommand, "@OrigPR_Code", System.Data.SqlDbType.VarChar, ORIGPR_CODE_SIZE, EvalSqlString(false, true, OrigPR_Code));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigStyle != _origStyle)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigStyle + "]=@OrigStyle";
								SqlHelper.AddWithValue(sqlcommand, "@OrigStyle", System.Data.SqlDbType.VarChar, ORIGSTYLE_SIZE, EvalSqlString(false, true, OrigStyle));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigColor != _origColor)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigColor + "]=@OrigColor";
								SqlHelper.AddWithValue(sqlcommand, "@OrigColor", System.Data.SqlDbType.VarChar, ORIGCOLOR_SIZE, EvalSqlString(false, true, OrigColor));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigItem_Num != _origItem_Num)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigItem_Num + "]=@OrigItem_Num";
								SqlHelper.AddWithValue(sqlcommand, "@OrigItem_Num", System.Data.SqlDbType.VarChar, ORIGITEM_NUM_SIZE, EvalSqlString(false, true, OrigItem_Num));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigSerialNo != _origSerialNo)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigSerialNo + "]=@OrigSerialNo";
								SqlHelper.AddWithValue(sqlcommand, "@OrigSerialNo", System.Data.SqlDbType.VarChar, ORIGSERIALNO_SIZE, EvalSqlString(false, true, OrigSerialNo));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigSupplier != _origSupplier)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigSupplier + "]=@OrigSupplier";
								SqlHelper.AddWithValue(sqlcommand, "@OrigSupplier", System.Data.SqlDbType.VarChar, ORIGSUPPLIER_SIZE, EvalSqlString(false, true, OrigSupplier));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigManufacturer != _origManufacturer)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigManufacturer + "]=@OrigManufacturer";
								SqlHelper.AddWithValue(sqlcommand, "@OrigManufacturer", System.Data.SqlDbType.VarChar, ORIGMANUFACTURER_SIZE, EvalSqlString(false, true, OrigManufacturer));
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigColorSequenceNumber != _origColorSequenceNumber)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigColorSequenceNumber + "]=@OrigColorSequenceNumber";
								SqlHelper.AddWithValue(sqlcommand, "@OrigColorSequenceNumber", OrigColorSequenceNumber);
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigPricelistSequenceNumber != _origPricelistSequenceNumber)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigPricelistSequenceNumber + "]=@OrigPricelistSequenceNumber";
								SqlHelper.AddWithValue(sqlcommand, "@OrigPricelistSequenceNumber", OrigPricelistSequenceNumber);
								foundDataChanged = true;
								firstData = false;
							}
							if (OverheadFixed != _overheadFixed)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OverheadFixed + "]=@OverheadFixed";
								SqlHelper.AddWithValue(sqlcommand, "@OverheadFixed", OverheadFixed);
								foundDataChanged = true;
								firstData = false;
							}
							if (OrigUnit != _origUnit)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OrigUnit + "]=@OrigUnit";
								SqlHelper.AddWithValue(sqlcommand, "@OrigUnit", System.Data.SqlDbType.VarChar, ORIGUNIT_SIZE, EvalSqlString(false, true, OrigUnit));
								foundDataChanged = true;
								firstData = false;
							}
							if (PriceLocked != _priceLocked)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_PriceLocked + "]=@PriceLocked";
								SqlHelper.AddWithValue(sqlcommand, "@PriceLocked", PriceLocked);
								foundDataChanged = true;
								firstData = false;
							}
							if (PriceOverridden != _priceOverridden)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_PriceOverridden + "]=@PriceOverridden";
								SqlHelper.AddWithValue(sqlcommand, "@PriceOverridden", PriceOverridden);
								foundDataChanged = true;
								firstData = false;
							}
							if (IsContractProduct != _isContractProduct)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_IsContractProduct + "]=@IsContractProduct";
								SqlHelper.AddWithValue(sqlcommand, "@IsContractProduct", IsContractProduct);
								foundDataChanged = true;
								firstData = false;
							}
							if (AGSTIncl != _aGSTIncl)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_AGSTIncl + "]=@AGSTIncl";
								SqlHelper.AddWithValue(sqlcommand, "@AGSTIncl", AGSTIncl);
								foundDataChanged = true;
								firstData = false;
							}
							if (OGSTIncl != _oGSTIncl)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OGSTIncl + "]=@OGSTIncl";
								SqlHelper.AddWithValue(sqlcommand, "@OGSTIncl", OGSTIncl);
								foundDataChanged = true;
								firstData = false;
							}
							if (UseBillQty != _useBillQty)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_UseBillQty + "]=@UseBillQty";
								SqlHelper.AddWithValue(sqlcommand, "@UseBillQty", UseBillQty);
								foundDataChanged = true;
								firstData = false;
							}
							if (ABillQty != _aBillQty)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ABillQty + "]=@ABillQty";
								SqlHelper.AddWithValue(sqlcommand, "@ABillQty", ABillQty);
								foundDataChanged = true;
								firstData = false;
							}
							if (ABillLength != _aBillLength)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_ABillLength + "]=@ABillLength";
								SqlHelper.AddWithValue(sqlcommand, "@ABillLength", ABillLength);
								foundDataChanged = true;
								firstData = false;
							}
							if (OBillQty != _oBillQty)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OBillQty + "]=@OBillQty";
								SqlHelper.AddWithValue(sqlcommand, "@OBillQty", OBillQty);
								foundDataChanged = true;
								firstData = false;
							}
							if (OBillLength != _oBillLength)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_OBillLength + "]=@OBillLength";
								SqlHelper.AddWithValue(sqlcommand, "@OBillLength", OBillLength);
								foundDataChanged = true;
								firstData = false;
							}
							// No block exists for the four audit columns between OBillLength and
							// LockActualTotal, so UPDATE never changes InsertedBy,
							// InsertedDateTime, LastChangedBy or LastChangedDateTime.
							if (LockActualTotal != _lockActualTotal)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_LockActualTotal + "]=@LockActualTotal";
								SqlHelper.AddWithValue(sqlcommand, "@LockActualTotal", LockActualTotal);
								foundDataChanged = true;
								firstData = false;
							}
							if (LockAllowedTotal != _lockAllowedTotal)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_LockAllowedTotal + "]=@LockAllowedTotal";
								SqlHelper.AddWithValue(sqlcommand, "@LockAllowedTotal", LockAllowedTotal);
								foundDataChanged = true;
								firstData = false;
							}
							if (TBD_Color != _tBD_Color)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_TBD_Color + "]=@TBD_Color";
								SqlHelper.AddWithValue(sqlcommand, "@TBD_Color", TBD_Color);
								foundDataChanged = true;
								firstData = false;
							}
							if (Special_POCost_Ref != _special_POCost_Ref)
							{
								sqlcommand.CommandText += (firstData ? "" : ",") + "[" + CN_Special_POCost_Ref + "]=@Special_POCost_Ref";
								SqlHelper.AddWithValue(sqlcommand, "@Special_POCost_Ref", System.Data.SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, EvalSqlString(false, true, Special_POCost_Ref));
								foundDataChanged = true;
								firstData = false;
							}
							// The WHERE clause and @SeqNum are added even when no column changed;
							// the command is simply not executed in that case.
							sqlcommand.CommandText += " WHERE [" + CN_SeqNum + "]=@SeqNum ";
							SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);
							// A null held value needs IS NULL, because a comparison with NULL
							// using = is never true in SQL and would match no row. Either form
							// limits the update to a row whose timestamp is still the one loaded
							// into this object.
							if (!LastChangedDateTime.HasValue)
							{
								sqlcommand.CommandText += "AND [" + CN_LastChangedDateTime + "] IS NULL";
							}
							else
							{
								// If the stored timestamp differs from this value, the UPDATE
								// matches no row. The result then goes to
								// ExecuteUpdateWithErrorReporting, whose second argument here is
								// 1.
								sqlcommand.CommandText += "AND [" + CN_LastChangedDateTime + "]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlcommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// is save required
							if (foundDataChanged)
							{
								// The helper's result is recorded on the response list under
								// "Save" whether or not it reports an error.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlcommand, 1);
								operationResponseList.AddResult("Save", response);
								if (!response.IsError)
								{
									// Re-reading the row copies the stored values into both the
									// properties and the shadows, so a second Save finds no
									// changes. It also brings in whatever LastChangedDateTime the
									// row now holds, which the next UPDATE will match on.
									Refresh();
								}
							}
							// Called on every update that passed validation, including when no
							// column changed and no SQL ran.
							PostSave(operationResponseList, skipValidation);
						}
					}
					else // *** INSERT ***
					{
						// Insert path: the object has SeqNum 0, so every writable column is sent,
						// whatever the shadows hold.
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);

						// validate
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						// build insert operation
						if (!operationResponseList.IsError)
						{
							// The column list and the VALUES list must stay in the same order and
							// length. SeqNum and the four audit columns are left out, so the
							// database supplies the key and whatever audit values it assigns
							// itself.
							sqlcommand.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([" + CN_EstNum + "],[" + CN_SubNum + "],[" + CN_LineNum + "],[" + CN_Area + "],[" + CN_Pr_Code + "],[" + CN_Style + "],[" + CN_Color + "],[" + CN_Item_Num + "],[" + CN_Alength + "],[" + CN_AWidth + "],[" + CN_AQty + "],[" + CN_APrice + "],[" + CN_AGp + "],[" + CN_ATotal + "],[" + CN_Acost + "],[" + CN_OLength + "],[" + CN_OWidth + "],[" + CN_OQty + "],[" + CN_OPrice + "],[" + CN_OGp + "],[" + CN_OTotal + "],[" + CN_OCost + "],[" + CN_Imported + "],[" + CN_Units + "],[" + CN_UseTaxLine + "],[" + CN_AFrt + "],[" + CN_ADiscPrct + "],[" + CN_ANet + "],[" + CN_AUseTax + "],[" + CN_AOverHeadPrct + "],[" + CN_AOverHead + "],[" + CN_OFrt + "],[" + CN_ODiscPrct + "],[" + CN_ONet + "],[" + CN_OUseTax + "],[" + CN_OOverHeadPrct + "],[" + CN_OOverHead + "],[" + CN_SerialNo + "],[" + CN_Supplier + "],[" + CN_TMPEventName + "],[" + CN_ABiasLock + "],[" + CN_OBiasLock + "],[" + CN_EstStartDate + "],[" + CN_EstCompDate + "],[" + CN_TemplateNum + "],[" + CN_TemplateSubNum + "],[" + CN_TemplateLine + "],[" + CN_ActualOnly + "],[" + CN_HeaSeqNum + "],[" + CN_DateExp + "],[" + CN_Status + "],[" + CN_InventoryType + "],[" + CN_ImportedFrom + "],[" + CN_InvSystemRefNum + "],[" + CN_SupplierSeqNum + "],[" + CN_Manufacturer + "],[" + CN_ManfSeqNum + "],[" + CN_nstallerFirstName + "],[" + CN_nstallerLastName + "],[" + CN_PostedByProgram + "],[" + CN_User1 + "],[" + CN_User2 + "],[" + CN_ColorSequenceNumber + "],[" + CN_ForceZeroTotal + "],[" + CN_Bundled + "],[" + CN_BundleName + "],[" + CN_BundleMaster + "],[" + CN_Reserved + "],[" + CN_Store + "],[" + CN_OLoad + "],[" + CN_ALoad + "],[" + CN_OrigActualCost + "],[" + CN_OrigAllowedCost + "],[" + CN_CurrentActualCost + "],[" + CN_CurrentAllowedCost + "],[" + CN_OrigPR_Code + "],[" + CN_OrigStyle + "],[" + CN_OrigColor + "],[" + CN_OrigItem_Num + "],[" + CN_OrigSerialNo + "],[" + CN_OrigSupplier + "],[" + CN_OrigManufacturer + "],[" + CN_OrigColorSequenceNumber + "],[" + CN_OrigPricelistSequenceNumber + "],[" + CN_OverheadFixed + "],[" + CN_OrigUnit + "],[" + CN_PriceLocked + "],[" + CN_PriceOverridden + "],[" + CN_IsContractProduct + "],[" + CN_AGSTIncl + "],[" + CN_OGSTIncl + "],[" + CN_UseBillQty + "],[" + CN_ABillQty + "],[" + CN_ABillLength + "],[" + CN_OBillQty + "],[" + CN_OBillLength + "],[" + CN_LockActualTotal + "],[" + CN_LockAllowedTotal + "],[" + CN_TBD_Color + "],[" + CN_Special_POCost_Ref + "]) VALUES (@" + CN_EstNum + ",@" + CN_SubNum + ",@" + CN_LineNum + ",@" + CN_Area + ",@" + CN_Pr_Code + ",@" + CN_Style + ",@" + CN_Color + ",@" + CN_Item_Num + ",@" + CN_Alength + ",@" + CN_AWidth + ",@" + CN_AQty + ",@" + CN_APrice + ",@" + CN_AGp + ",@" + CN_ATotal + ",@" + CN_Acost + ",@" + CN_OLength + ",@" + CN_OWidth + ",@" + CN_OQty + ",@" + CN_OPrice + ",@" + CN_OGp + ",@" + CN_OTotal + ",@" + CN_OCost + ",@" + CN_Imported + ",@" + CN_Units + ",@" + CN_UseTaxLine + ",@" + CN_AFrt + ",@" + CN_ADiscPrct + ",@" + CN_ANet + ",@" + CN_AUseTax + ",@" + CN_AOverHeadPrct + ",@" + CN_AOverHead + ",@" + CN_OFrt + ",@" + CN_ODiscPrct + ",@" + CN_ONet + ",@" + CN_OUseTax + ",@" + CN_OOverHeadPrct + ",@" + CN_OOverHead + ",@" + CN_SerialNo + ",@" + CN_Supplier + ",@" + CN_TMPEventName + ",@" + CN_ABiasLock + ",@" + CN_OBiasLock + ",@" + CN_EstStartDate + ",@" + CN_EstCompDate + ",@" + CN_TemplateNum + ",@" + CN_TemplateSubNum + ",@" + CN_TemplateLine + ",@" + CN_ActualOnly + ",@" + CN_HeaSeqNum + ",@" + CN_DateExp + ",@" + CN_Status + ",@" + CN_InventoryType + ",@" + CN_ImportedFrom + ",@" + CN_InvSystemRefNum + ",@" + CN_SupplierSeqNum + ",@" + CN_Manufacturer + ",@" + CN_ManfSeqNum + ",@" + CN_nstallerFirstName + ",@" + CN_nstallerLastName + ",@" + CN_PostedByProgram + ",@" + CN_User1 + ",@" + CN_User2 + ",@" + CN_ColorSequenceNumber + ",@" + CN_ForceZeroTotal + ",@" + CN_Bundled + ",@" + CN_BundleName + ",@" + CN_BundleMaster + ",@" + CN_Reserved + ",@" + CN_Store + ",@" + CN_OLoad + ",@" + CN_ALoad + ",@" + CN_OrigActualCost + ",@" + CN_OrigAllowedCost + ",@" + CN_CurrentActualCost + ",@" + CN_CurrentAllowedCost + ",@" + CN_OrigPR_Code + ",@" + CN_OrigStyle + ",@" + CN_OrigColor + ",@" + CN_OrigItem_Num + ",@" + CN_OrigSerialNo + ",@" + CN_OrigSupplier + ",@" + CN_OrigManufacturer + ",@" + CN_OrigColorSequenceNumber + ",@" + CN_OrigPricelistSequenceNumber + ",@" + CN_OverheadFixed + ",@" + CN_OrigUnit + ",@" + CN_PriceLocked + ",@" + CN_PriceOverridden + ",@" + CN_IsContractProduct + ",@" + CN_AGSTIncl + ",@" + CN_OGSTIncl + ",@" + CN_UseBillQty + ",@" + CN_ABillQty + ",@" + CN_ABillLength + ",@" + CN_OBillQty + ",@" + CN_OBillLength + ",@" + CN_LockActualTotal + ",@" + CN_LockAllowedTotal + ",@" + CN_TBD_Color + ",@" + CN_Special_POCost_Ref + ")";
							
							// Parameter names are built from the CN_ constants, so they match the
							// "@" + CN_ names in the VALUES list above. Each named parameter must
							// be added exactly once.
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_EstNum, System.Data.SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true,EstNum));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_SubNum, SubNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_LineNum, LineNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Area, System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true,Area));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Pr_Code, System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true,Pr_Code));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Style, System.Data.SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true,Style));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Color, System.Data.SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true,Color));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Item_Num, System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true,Item_Num));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Alength, Alength);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AWidth, AWidth);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AQty, AQty);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_APrice, APrice);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AGp, AGp);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ATotal, ATotal);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Acost, Acost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OLength, OLength);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OWidth, OWidth);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OQty, OQty);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OPrice, OPrice);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OGp, OGp);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OTotal, OTotal);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OCost, OCost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Imported, Imported);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Units, System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true,Units));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_UseTaxLine, UseTaxLine);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AFrt, AFrt);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ADiscPrct, ADiscPrct);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ANet, ANet);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AUseTax, AUseTax);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AOverHeadPrct, AOverHeadPrct);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AOverHead, AOverHead);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OFrt, OFrt);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ODiscPrct, ODiscPrct);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ONet, ONet);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OUseTax, OUseTax);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OOverHeadPrct, OOverHeadPrct);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OOverHead, OOverHead);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_SerialNo, System.Data.SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true,SerialNo));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Supplier, System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true,Supplier));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_TMPEventName, System.Data.SqlDbType.Char, 25, EvalSqlString(false, true,TMPEventName));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ABiasLock, ABiasLock);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OBiasLock, OBiasLock);
							// The Date values, possibly null, are passed as they are, as in the
							// UPDATE.
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_EstStartDate, EstStartDate);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_EstCompDate, EstCompDate);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_TemplateNum, System.Data.SqlDbType.VarChar, TEMPLATENUM_SIZE, EvalSqlString(false, true,TemplateNum));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_TemplateSubNum, TemplateSubNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_TemplateLine, System.Data.SqlDbType.VarChar, TEMPLATELINE_SIZE, EvalSqlString(false, true,TemplateLine));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ActualOnly, ActualOnly);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_HeaSeqNum, HeaSeqNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_DateExp, DateExp);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Status, System.Data.SqlDbType.Char, 1, EvalSqlString(false, true,Status));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_InventoryType, System.Data.SqlDbType.Char, 1, EvalSqlString(false, true,InventoryType));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ImportedFrom, System.Data.SqlDbType.Char, 2, EvalSqlString(false, true,ImportedFrom));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_InvSystemRefNum, InvSystemRefNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_SupplierSeqNum, SupplierSeqNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Manufacturer, System.Data.SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true,Manufacturer));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ManfSeqNum, ManfSeqNum);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_nstallerFirstName, System.Data.SqlDbType.VarChar, NSTALLERFIRSTNAME_SIZE, EvalSqlString(false, true,nstallerFirstName));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_nstallerLastName, System.Data.SqlDbType.VarChar, NSTALLERLASTNAME_SIZE, EvalSqlString(false, true,nstallerLastName));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_PostedByProgram, System.Data.SqlDbType.Char, 5, EvalSqlString(false, true,PostedByProgram));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_User1, System.Data.SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false, true,User1));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_User2, System.Data.SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false, true,User2));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ColorSequenceNumber, ColorSequenceNumber);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ForceZeroTotal, ForceZeroTotal);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Bundled, Bundled);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_BundleName, System.Data.SqlDbType.Char, 20, EvalSqlString(false, true,BundleName));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_BundleMaster, BundleMaster);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Reserved, System.Data.SqlDbType.Char, 234, EvalSqlString(false, true,Reserved));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Store, Store);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OLoad, OLoad);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ALoad, ALoad);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigActualCost, OrigActualCost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigAllowedCost, OrigAllowedCost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_CurrentActualCost, CurrentActualCost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_CurrentAllowedCost, CurrentAllowedCost);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigPR_Code, System.Data.SqlDbType.VarChar, ORIGPR_CODE_SIZE, EvalSqlString(false, true,OrigPR_Code));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigStyle, System.Data.SqlDbType.VarChar, ORIGSTYLE_SIZE, EvalSqlString(false, true,OrigStyle));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigColor, System.Data.SqlDbType.VarChar, ORIGCOLOR_SIZE, EvalSqlString(false, true,OrigColor));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigItem_Num, System.Data.SqlDbType.VarChar, ORIGITEM_NUM_SIZE, EvalSqlString(false, true,OrigItem_Num));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigSerialNo, System.Data.SqlDbType.VarChar, ORIGSERIALNO_SIZE, EvalSqlString(false, true,OrigSerialNo));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigSupplier, System.Data.SqlDbType.VarChar, ORIGSUPPLIER_SIZE, EvalSqlString(false, true,OrigSupplier));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigManufacturer, System.Data.SqlDbType.VarChar, ORIGMANUFACTURER_SIZE, EvalSqlString(false, true,OrigManufacturer));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigColorSequenceNumber, OrigColorSequenceNumber);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigPricelistSequenceNumber, OrigPricelistSequenceNumber);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OverheadFixed, OverheadFixed);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OrigUnit, System.Data.SqlDbType.VarChar, ORIGUNIT_SIZE, EvalSqlString(false, true,OrigUnit));
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_PriceLocked, PriceLocked);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_PriceOverridden, PriceOverridden);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_IsContractProduct, IsContractProduct);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_AGSTIncl, AGSTIncl);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OGSTIncl, OGSTIncl);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_UseBillQty, UseBillQty);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ABillQty, ABillQty);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_ABillLength, ABillLength);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OBillQty, OBillQty);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_OBillLength, OBillLength);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_LockActualTotal, LockActualTotal);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_LockAllowedTotal, LockAllowedTotal);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_TBD_Color, TBD_Color);
							SqlHelper.AddWithValue(sqlcommand, "@" + CN_Special_POCost_Ref, System.Data.SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, EvalSqlString(false, true,Special_POCost_Ref));
	
							// The helper runs the insert and returns a response that carries the
							// new identity when it succeeds.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlcommand);
							operationResponseList.AddResult("Save", response);
							if(!response.IsError)
							{
								// The identity becomes the key; SeqNum is now nonzero, so
								// ExistsInDatabase turns true and later Saves take the update
								// path.
								SeqNum = response.Identity;
								// Loads the stored row, including audit values the INSERT did not
								// send, and sets every shadow to match. If the insert failed,
								// SeqNum stays 0 and no refresh happens.
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from validation, PreSave or PostSave, is logged and
				// returned as a result rather than thrown to the caller.
				LOG.Error(ex);
				// If the exception came before a response list was built, one is built here.
				// ExistsInDatabase is read again, which also covers an insert that already
				// assigned SeqNum before failing.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", ex);
			}

			// Always a response list: it holds validation results, the SQL response or the
			// exception, and callers check IsError on it.
			return operationResponseList;
		}

		/// <summary>
		/// Refreshes this object from the value in the database
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			// Reloads the row with the current SeqNum through Init, replacing unsaved edits and
			// the shadows together. Returns false when no row has that key, and then leaves the
			// object as it was.
			bool successful = false;

			try
			{
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					// Same WHERE clause as the single-row Get, appended to BASE_QUERY so Init sees
					// the column order it expects.
					sqlcommand.CommandText = BASE_QUERY + "WHERE [" + CN_SeqNum + "]=@SeqNum";

					SqlHelper.AddWithValue(sqlcommand,"@SeqNum",SeqNum);
					using (var rs=sqlcommand.ExecuteReader())
					{
						// Only the first row is read; SeqNum is the identity key, so the query
						// returns at most one.
						if (rs.Read())
						{
							// Overwrites every property and shadow, so afterwards the object shows
							// no pending changes.
							Init(rs);
							successful = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// An exception, for instance a NULL in a column read by a non-null getter, is
				// logged and reported only as false.
				successful = false;
			}

			return successful;
		}

		/// <summary>
		/// Gets data from database and returns it in an object
		/// </summary>
		public static JeDtlWin Get(int SeqNum)
		{
			// Returns null both when no row has this key and when the query throws, so callers
			// cannot tell the two cases apart from the result.
			JeDtlWin ret = null;

			try
			{
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					sqlcommand.CommandText = BASE_QUERY + "WHERE [" + CN_SeqNum + "]=@SeqNum";

					SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);
					using (var rs = sqlcommand.ExecuteReader())
					{
						if (rs.Read())
						{
							// Built through the reader constructor, so the object's shadows match
							// the row and it starts with no pending changes.
							ret = new JeDtlWin(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Logged above; any partly built object is discarded.
				ret = null;
			}

			return ret;
		}

		/// <summary>
		/// Gets data from database based on provided list of IDs and returns it as a list of objects
		/// </summary>
		public static List<JeDtlWin> Get(List<int> SeqNum)
		{
			// Rows come back in the order the database returns them, because no ORDER BY is added.
			// On any exception the list returned is empty, even if some rows had already been
			// read.
			List<JeDtlWin> ret = new List<JeDtlWin>();
			
			try
			{
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					// The WHERE clause is finished by SqlHelper.AddSqlInClause on the next line,
					// which adds the SeqNum condition and its parameters to the command.
					sqlcommand.CommandText = BASE_QUERY + "WHERE ";
					
					// The condition is built on [SeqNum] from the given ids with parameter names
					// based on "@Param".
					SqlHelper.AddSqlInClause<int>(sqlcommand, "@Param", "[" + CN_SeqNum + "]", SeqNum, false, false);

					using (var rs = sqlcommand.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes a separate object through the reader constructor,
							// so every one has its own shadows matching its row.
							ret.Add(new JeDtlWin(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// A new empty list replaces any rows already added before the exception.
				ret = new List<JeDtlWin>();
			}

			return ret;
		}

		/// <summary>
		/// Resets data back to what was freshly fetched from the DB last time (or at time of instantiation)
		/// </summary>
		public void ResetFromCached()
		{
			// Puts back the values last loaded or set by a constructor, discarding edits made
			// since then without touching the database. It restores SeqNum too, so it also brings
			// back a key changed after the last load.
			EstNum = _estNum;
			SubNum = _subNum;
			LineNum = _lineNum;
			this.Area = _area;
			Pr_Code = _pr_Code;
			Style = _style;
			Color = _color;
			Item_Num = _item_Num;
			Alength = _alength;
			AWidth = _aWidth;
			AQty = _aQty;
			APrice = _aPrice;
			AGp = _aGp;
			ATotal = _aTotal;
			Acost = _acost;
			OLength = _oLength;
			OWidth = _oWidth;
			OQty = _oQty;
			OPrice = _oPrice;
			OGp = _oGp;
			OTotal = _oTotal;
			OCost = _oCost;
			Imported = _imported;
			Units = _units;
			UseTaxLine = _useTaxLine;
			AFrt = _aFrt;
			ADiscPrct = _aDiscPrct;
			ANet = _aNet;
			AUseTax = _aUseTax;
			AOverHeadPrct = _aOverHeadPrct;
			AOverHead = _aOverHead;
			OFrt = _oFrt;
			ODiscPrct = _oDiscPrct;
			ONet = _oNet;
			OUseTax = _oUseTax;
			OOverHeadPrct = _oOverHeadPrct;
			OOverHead = _oOverHead;
			SerialNo = _serialNo;
			this.Supplier = _supplier;
			TMPEventName = _tMPEventName;
			ABiasLock = _aBiasLock;
			OBiasLock = _oBiasLock;
			EstStartDate = _estStartDate;
			EstCompDate = _estCompDate;
			TemplateNum = _templateNum;
			TemplateSubNum = _templateSubNum;
			TemplateLine = _templateLine;
			ActualOnly = _actualOnly;
			HeaSeqNum = _heaSeqNum;
			DateExp = _dateExp;
			Status = _status;
			InventoryType = _inventoryType;
			ImportedFrom = _importedFrom;
			InvSystemRefNum = _invSystemRefNum;
			SupplierSeqNum = _supplierSeqNum;
			this.Manufacturer = _manufacturer;
			ManfSeqNum = _manfSeqNum;
			nstallerFirstName = _nstallerFirstName;
			nstallerLastName = _nstallerLastName;
			PostedByProgram = _postedByProgram;
			User1 = _user1;
			User2 = _user2;
			ColorSequenceNumber = _colorSequenceNumber;
			ForceZeroTotal = _forceZeroTotal;
			Bundled = _bundled;
			BundleName = _bundleName;
			BundleMaster = _bundleMaster;
			Reserved = _reserved;
			this.Store = _store;
			// Because Delete zeroes _seqNum along with SeqNum, a reset after a successful delete
			// keeps the key at 0.
			SeqNum = _seqNum;
			OLoad = _oLoad;
			ALoad = _aLoad;
			OrigActualCost = _origActualCost;
			OrigAllowedCost = _origAllowedCost;
			CurrentActualCost = _currentActualCost;
			CurrentAllowedCost = _currentAllowedCost;
			OrigPR_Code = _origPR_Code;
			OrigStyle = _origStyle;
			OrigColor = _origColor;
			OrigItem_Num = _origItem_Num;
			OrigSerialNo = _origSerialNo;
			OrigSupplier = _origSupplier;
			OrigManufacturer = _origManufacturer;
			OrigColorSequenceNumber = _origColorSequenceNumber;
			OrigPricelistSequenceNumber = _origPricelistSequenceNumber;
			OverheadFixed = _overheadFixed;
			OrigUnit = _origUnit;
			PriceLocked = _priceLocked;
			PriceOverridden = _priceOverridden;
			IsContractProduct = _isContractProduct;
			AGSTIncl = _aGSTIncl;
			OGSTIncl = _oGSTIncl;
			UseBillQty = _useBillQty;
			ABillQty = _aBillQty;
			ABillLength = _aBillLength;
			OBillQty = _oBillQty;
			OBillLength = _oBillLength;
			// The audit fields are reset through their internal setters like the rest.
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			LockActualTotal = _lockActualTotal;
			LockAllowedTotal = _lockAllowedTotal;
			TBD_Color = _tBD_Color;
			Special_POCost_Ref = _special_POCost_Ref;
		}


		/// <summary>
		/// Delete the current object from the database
		/// </summary>
		/// <param name="skipValidation">Whether or not should the validation be skipped</param>
		/// <returns></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is built first, so both validation results and a caught exception
			// are recorded on it.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					// validate
					if (!skipValidation)
					{
						// Delete validation runs unless skipValidation is true; a validation error
						// stops the DELETE and leaves the object unchanged.
						validator = GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						// Deletes by key alone; unlike the UPDATE, no timestamp condition is
						// applied. With SeqNum 0 the statement targets key 0.
						sqlcommand.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [" + CN_SeqNum + "]=@SeqNum";

						SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlcommand);
						operationResponseList.AddResult("Delete", response);
						// PostDelete is called with the response before the local state is
						// cleared, so it still sees the old key and audit values.
						PostDelete(operationResponseList);
						if (!response.IsError)
						{
							// After a successful delete the key and audit fields are cleared in
							// both property and shadow. For example, a line with SeqNum 57 ends
							// with SeqNum 0, so a later Save inserts it as a new row with a new
							// identity. Other column values stay as they were.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;

						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				operationResponseList.AddResult("Delete", ex);
			}

			return operationResponseList;
		}

		#endregion
		
		
		#region Conventional methods: ToString, Equals, GetHashCode, GetDataValidator

		/// <summary>
		/// Return string representation of this object
		/// </summary>
		public override string ToString()
		{
			// A fixed literal equal to TABLE; it does not include the key.
			return "JeDtlWin";	// same as TABLE
		}

		/// <summary>
		/// Returns true only if the obj is JeDtlWin and if the comparison passes through all the fields 
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is JeDtlWin)
			{
				JeDtlWin jedtlwin = (JeDtlWin)obj;
				
				// Equality rests on the key alone, so two objects loaded from the same row are
				// equal whatever their other values, and any two unsaved objects (both SeqNum 0)
				// are equal to each other.
				return jedtlwin.SeqNum == SeqNum;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns 32-bit signed integer hash code
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the same key Equals compares, so equal objects hash alike. Both change when
			// SeqNum changes, as it does after an insert or a delete, so an object stored in a
			// hash-based collection before Save cannot be found there under its new key.
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Gets data validator for this object
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			// A new validator is created for each call and bound to this object; Save and Delete
			// each call this once per operation when validation is on.
			return new JeDtlWinValidator(this);
		}

		#endregion


		#region ICommentRecSeqnumProvider

		/// <summary>
		/// Comments are keyed by this line's SeqNum, so an unsaved line reports 0.
		/// </summary>
		public int CommentRecordSeqNum {
			get {
				return this.SeqNum;
			}
		}
		#endregion

		#region IAttachmentParameterProvider

		/// <summary>
		/// Attachments for every line use the same picture group; the line is told apart by the
		/// three parameters below.
		/// </summary>
		public PictureGroups AttachmentPictureGroup {
			get {
				return PictureGroups.JeLinePictures;
			}
		}

    /// <summary>
    /// Fixed to true, so the parameters are offered even for a line with empty EstNum or SubNum 0.
    /// </summary>
    public bool HasValidParams {
      get {
        return true;
      }
    }

    /// <summary>
    /// EstNum goes out as it is, with the whitespace handling Init applied when loading.
    /// </summary>
    public string AttachmentParam1 {
			get {
				return this.EstNum;
			}
		}

		/// <summary>
		/// The numeric parts are turned into text with ToString; for example EstNum "E1", SubNum 2,
		/// LineNum 15 give the parameters "E1", "2" and "15".
		/// </summary>
		public string AttachmentParam2 {
			get {
				return this.SubNum.ToString();
			}
		}
		
		/// <summary>
		/// LineNum here also appears as FriendlyIdentityOverride, so the attachment parameter and
		/// the displayed identity match.
		/// </summary>
		public string AttachmentParam3 {
			get {
				return this.LineNum.ToString();
			}
		}

		#endregion

		/// <summary>
		/// Fixed display name, used where the base class prefers an override over
		/// DefaultFriendlyName.
		/// </summary>
		public override string FriendlyNameOverride
		{
            get
            {
				return "Estimate Line";
            }
		}

		/// <summary>
		/// Shows the line number rather than the key used by DefaultFriendlyIdentity, so two lines
		/// from different estimates can show the same identity.
		/// </summary>
		public override string FriendlyIdentityOverride
		{
			get
			{
				return this.LineNum.ToString();
			}
    }

		/// <summary>
		/// A null or unsaved header (SeqNum 0 by its own ExistsInDatabase) gives an empty list
		/// without running a query, so a new estimate has no lines.
		/// </summary>
		public static List<JeDtlWin> GetLines(JeHdrWin header)
		{
			// The null check comes first so ExistsInDatabase is never read on a null header.
			if (header != null && header.ExistsInDatabase)
			{
				return GetLines(header.EstNum, header.SubNum);
			}
			else
			{
				return new List<JeDtlWin>();
			}
		}

		/// <summary>
		/// Loads every line matching the estimate number and sub-number, sorted by LineNum. Errors
		/// are not logged: any exception simply gives an empty list, just as no matching rows
		/// would.
		/// </summary>
		public static List<JeDtlWin> GetLines(string estimateNumber, byte subNumber)
		{
			List<JeDtlWin> ret = new List<JeDtlWin>();

			try
			{
				using (var sqlcommand = DbLogon.SqlCommand)
				{
					// BASE_QUERY already ends with a space, so the extra one before WHERE is
					// harmless. Sorting by LineNum ascending returns lines stored as 3, 1, 2 in
					// the order 1, 2, 3.
					sqlcommand.CommandText = BASE_QUERY + " WHERE [" + CN_EstNum
						+ "]=@EstNum AND [" + CN_SubNum
						+ "]=@SubNum "
						+ "ORDER BY [" + CN_LineNum + "] ASC";

					// EstNum and SubNum are added without an explicit SQL type or size, unlike in
					// Save, so SqlHelper.AddWithValue infers them from the string and byte values.
					SqlHelper.AddWithValue(sqlcommand, "@EstNum", estimateNumber);
					SqlHelper.AddWithValue(sqlcommand, "@SubNum", subNumber);
					using (var rs=sqlcommand.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each line is built through the reader constructor, so every object
							// starts with shadows equal to its row and no pending changes.
							ret.Add(new JeDtlWin(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				// Rows read before the failure are dropped, so callers receive either the full
				// ordered set or nothing.
				ret = new List<JeDtlWin>();
			}

			return ret;
		}
	}
}
