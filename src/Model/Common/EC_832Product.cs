/*
 * Maps one row of the EC_832Product table to an object and back, and adds one set-based step that
 * copies missing selling companies into the Supplier table. Each column has a private field that
 * caches the value last read from the database and a public property that holds the current value.
 * Save compares each property with its field and writes only the columns that differ; when SeqNum
 * is 0 it writes a full INSERT instead. Init fills both sides from a reader in BASE_QUERY's column
 * order, and Refresh, both Get overloads and the successful branches of Save all lead through it,
 * so the cache follows the stored row. ResetFromCached copies the fields back into the properties.
 * Merge copies another instance's properties in, and Delete clears the key and audit values after
 * removing the row.
 */
namespace Zenlavo.Model.Common
{

	using Zenlavo.Model.Types;

	using System;

    using System.Collections.Generic;

    using System.Data.SqlClient;

	using System.Data;

    using Zenlavo.Database;

	using Zenlavo.Utility;

	using NLog;

	using Zenlavo.Model.Validation;

	/// <summary>
	/// Each instance stands for one row, identified by SeqNum alone. The hooks called below
	/// (AddOnInit, PreSave, PostSave, PostDelete, GetDataValidator) are inherited, since the class
	/// is not partial and does not define them.
	/// </summary>
	public class EC_832Product : AbstractModel
	{

        /// <summary>
        /// Adds each distinct SellingCompany found in EC_832Product to Supplier when Supplier lacks
        /// it and the product row has no usable supplier cross-reference. The LEFT JOIN keeps
        /// product rows that have no matching EC_832SupplierXRef row, and for those SupplierSeqNum
        /// reads as NULL. So both "no cross-reference" and "cross-reference with SupplierSeqNum 0
        /// or NULL" qualify. Example: a product with SenderID A, AccountNum 1 and SellingCompany X,
        /// whose only cross-reference (A, 1) has SupplierSeqNum 0, adds X unless Supplier already
        /// holds X.
        /// </summary>
        public static void PostNewSuppliers()
        {
            // Unlike Save, this method has no try/catch, so a failing command throws straight to
            // the caller. The using block still disposes the command on that path.
            using (SqlCommand dbCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // The join needs both SenderID and AccountNum (AcctNum on the cross-reference
                // side) to match. A cross-reference for the same sender but another account
                // therefore leaves the product unmatched. DISTINCT folds many product rows with
                // the same company into one inserted row, and the NOT IN test skips names already
                // present, so running the method twice adds nothing the second time.
                dbCommand.CommandText = "INSERT INTO Supplier ([Supplier]) SELECT Distinct SellingCompany " +
                                        " FROM EC_832Product " +
                                        " LEFT JOIN EC_832SupplierXRef ON (EC_832Product.[SenderID] = EC_832SupplierXRef.[SenderID] AND EC_832Product.[AccountNum] = EC_832SupplierXRef.[AcctNum]) " +
                                        "WHERE [SellingCompany] NOT IN (SELECT [Supplier] FROM Supplier) " +
                                        "AND (EC_832SupplierXRef.[SupplierSeqNum] IS NULL OR EC_832SupplierXRef.[SupplierSeqNum] = 0)";

                // The number of affected rows is discarded, so callers cannot tell how many
                // suppliers were added. The statement reads the table itself, not any instance, so
                // unsaved SellingCompany values on objects are not seen.
                dbCommand.ExecuteNonQuery();
            }
        }
        

      	/// <summary>
      	/// The underscore fields are the cached copy of the row. The constructors and Init set
      	/// field and property together, and Delete's success branch does the same for the key and
      	/// audit pairs. Property setters, Merge and ResetFromCached change only one side. The
      	/// UPDATE in Save includes a column exactly when its property differs from its field, so
      	/// assigning a field directly would hide a real change or create a false one.
      	/// </summary>
      	private int _seqNum ;
		private int _tag ;
		private string _prCode ;
		private string _senderID ;
		private string _test ;
		/// <summary>
		/// The Date fields use the project's Date type, and Save compares them with !=, so what
		/// counts as a change depends on how that type defines the operator.
		/// </summary>
		private Date _gS_Date ;
		/// <summary>
		/// _gS_Time may hold null: the default constructor sets it so, and Init stores whatever
		/// Time.TimeOrNullFromDatabase returns.
		/// </summary>
		private Time _gS_Time ;
		private string _gS_ControlNum ;
		private string _versionType ;
		private string _currencyCode ;
		private string _accountNum ;
		private string _pricingGroup ;
		private string _manufacturer ;
		private string _styleNum ;
		private string _backing ;
		private string _sizeCode ;
		private string _manufStyleNum ;
		private string _manufStyleName ;
		/// <summary>
		/// The effective, pending, dropped and error dates start null and are loaded from text
		/// columns through Date.DateFromString.
		/// </summary>
		private Date _effectiveDate ;
		private Date _pendingDate ;
		private Date _droppedDate ;
		private string _buyingGroup ;
		/// <summary>
		/// _contractPrice is the only string field whose default is null rather than an empty
		/// string. This matches the nullable read in Init and the different first flag passed to
		/// EvalSqlString for this column in Save.
		/// </summary>
		private string _contractPrice ;
		private string _sellingCompany ;
		private string _assocProdNum ;
		private string _guage ;
		private string _pid_StyleName ;
		private string _pid_ColorName ;
		private string _pid_ColorNum ;
		private string _pid_MaterClass ;
		private string _pid_Collection ;
		private string _pid_PrimComp ;
		private string _pid_Composition ;
		private string _pid_Type ;
		private string _pid_WarrantyCode ;
		private string _pid_WarrantyDecs ;
		private string _pid_WarrantyCondition ;
		private string _patternRepeat_Qty ;
		private string _patternRepeat_Uom ;
		private string _stdLength_Qty ;
		private string _stdLength_Uom ;
		private string _stdWidth_Qty ;
		private string _stdWidth_Uom ;
		private string _actLength_Qty ;
		private string _actLength_Uom ;
		private string _actWidth_Qty ;
		private string _actWidth_Uom ;
		private string _heigth_Qty ;
		private string _heigth_Uom ;
		private string _shippingWeight_Qty ;
		private string _shippingWeight_Uom ;
		private string _faceWeigth_Qty ;
		private string _faceWeigth_Uom ;
		private string _sellingUnit_Qty ;
		private string _sellingUnit_Uom ;
		private string _privSupplier ;
		private string _privStyle ;
		private string _privStyleNum ;
		private string _transSetPur ;
		private string _vendorName ;
		private Date _errorDate ;
		private string _builderDesc ;
		private string _builderResponse ;
		private string _patterDrop_Qty ;
		private string _patterDrop_UOM ;
		private string _patterLength_Qty ;
		private string _patterLength_UOM ;
		private string _patterWidth_Qty ;
		private string _patterWidth_UOM ;
		private string _eCUniqueID ;
		/// <summary>
		/// The four audit fields (_insertedBy through _lastChangedDateTime) are never written by
		/// Save. Apart from the constructors, they change only through Init, and so through
		/// Refresh, and through Delete's reset.
		/// </summary>
		private string _insertedBy ;
		/// <summary>
		/// The two audit timestamps are nullable. _lastChangedDateTime is what ResetFromCached
		/// restores into LastChangedDateTime, which Save then matches in its WHERE clause.
		/// </summary>
		private DateTime? _insertedDateTime ;
		private string _lastChangedBy ;
		private DateTime? _lastChangedDateTime ;
		/// <summary>
		/// _recoveryFee is the only floating-point value. Save tests it with an exact !=, so any
		/// difference in the double, however small, marks it changed.
		/// </summary>
		private double _recoveryFee ;
		private string _recoveryFeeUOM ;


		/// <summary>
		/// One logger for the class. Save, Refresh, both Get overloads and Delete log caught
		/// exceptions here before turning them into a return value.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_832Product).FullName);

		/// <summary>
		/// TABLE is returned by DefaultFriendlyName. The SQL texts in this class spell the table
		/// name out, so renaming the table means changing both.
		/// </summary>
		public static readonly string TABLE = "EC_832Product";

		/// <summary>
		/// Each CN_ constant holds a column name exactly as it appears in brackets in BASE_QUERY
		/// and in the Save statements, so a column rename must change these strings too.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Tag = "Tag";
		public static readonly string CN_PrCode = "PrCode";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_Test = "Test";
		public static readonly string CN_GS_Date = "GS_Date";
		public static readonly string CN_GS_Time = "GS_Time";
		public static readonly string CN_GS_ControlNum = "GS_ControlNum";
		public static readonly string CN_VersionType = "VersionType";
		public static readonly string CN_CurrencyCode = "CurrencyCode";
		public static readonly string CN_AccountNum = "AccountNum";
		public static readonly string CN_PricingGroup = "PricingGroup";
		public static readonly string CN_Manufacturer = "Manufacturer";
		public static readonly string CN_StyleNum = "StyleNum";
		public static readonly string CN_Backing = "Backing";
		public static readonly string CN_SizeCode = "SizeCode";
		public static readonly string CN_ManufStyleNum = "ManufStyleNum";
		public static readonly string CN_ManufStyleName = "ManufStyleName";
		public static readonly string CN_EffectiveDate = "EffectiveDate";
		public static readonly string CN_PendingDate = "PendingDate";
		public static readonly string CN_DroppedDate = "DroppedDate";
		public static readonly string CN_BuyingGroup = "BuyingGroup";
		public static readonly string CN_ContractPrice = "ContractPrice";
		public static readonly string CN_SellingCompany = "SellingCompany";
		public static readonly string CN_AssocProdNum = "AssocProdNum";
		public static readonly string CN_Guage = "Guage";
		public static readonly string CN_Pid_StyleName = "Pid_StyleName";
		public static readonly string CN_Pid_ColorName = "Pid_ColorName";
		public static readonly string CN_Pid_ColorNum = "Pid_ColorNum";
		public static readonly string CN_Pid_MaterClass = "Pid_MaterClass";
		public static readonly string CN_Pid_Collection = "Pid_Collection";
		public static readonly string CN_Pid_PrimComp = "Pid_PrimComp";
		public static readonly string CN_Pid_Composition = "Pid_Composition";
		public static readonly string CN_Pid_Type = "Pid_Type";
		public static readonly string CN_Pid_WarrantyCode = "Pid_WarrantyCode";
		public static readonly string CN_Pid_WarrantyDecs = "Pid_WarrantyDecs";
		public static readonly string CN_Pid_WarrantyCondition = "Pid_WarrantyCondition";
		public static readonly string CN_PatternRepeat_Qty = "PatternRepeat_Qty";
		public static readonly string CN_PatternRepeat_Uom = "PatternRepeat_Uom";
		public static readonly string CN_StdLength_Qty = "StdLength_Qty";
		public static readonly string CN_StdLength_Uom = "StdLength_Uom";
		public static readonly string CN_StdWidth_Qty = "StdWidth_Qty";
		public static readonly string CN_StdWidth_Uom = "StdWidth_Uom";
		public static readonly string CN_ActLength_Qty = "ActLength_Qty";
		public static readonly string CN_ActLength_Uom = "ActLength_Uom";
		public static readonly string CN_ActWidth_Qty = "ActWidth_Qty";
		public static readonly string CN_ActWidth_Uom = "ActWidth_Uom";
		public static readonly string CN_Heigth_Qty = "Heigth_Qty";
		public static readonly string CN_Heigth_Uom = "Heigth_Uom";
		public static readonly string CN_ShippingWeight_Qty = "ShippingWeight_Qty";
		public static readonly string CN_ShippingWeight_Uom = "ShippingWeight_Uom";
		public static readonly string CN_FaceWeigth_Qty = "FaceWeigth_Qty";
		public static readonly string CN_FaceWeigth_Uom = "FaceWeigth_Uom";
		public static readonly string CN_SellingUnit_Qty = "SellingUnit_Qty";
		public static readonly string CN_SellingUnit_Uom = "SellingUnit_Uom";
		public static readonly string CN_PrivSupplier = "PrivSupplier";
		public static readonly string CN_PrivStyle = "PrivStyle";
		public static readonly string CN_PrivStyleNum = "PrivStyleNum";
		public static readonly string CN_TransSetPur = "TransSetPur";
		public static readonly string CN_VendorName = "VendorName";
		public static readonly string CN_ErrorDate = "ErrorDate";
		public static readonly string CN_BuilderDesc = "BuilderDesc";
		public static readonly string CN_BuilderResponse = "BuilderResponse";
		public static readonly string CN_PatterDrop_Qty = "PatterDrop_Qty";
		public static readonly string CN_PatterDrop_UOM = "PatterDrop_UOM";
		public static readonly string CN_PatterLength_Qty = "PatterLength_Qty";
		public static readonly string CN_PatterLength_UOM = "PatterLength_UOM";
		public static readonly string CN_PatterWidth_Qty = "PatterWidth_Qty";
		public static readonly string CN_PatterWidth_UOM = "PatterWidth_UOM";
		public static readonly string CN_ECUniqueID = "ECUniqueID";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_RecoveryFee = "RecoveryFee";
		public static readonly string CN_RecoveryFeeUOM = "RecoveryFeeUOM";


		/// <summary>
		/// The sizes below match the lengths bound in Save.
		/// </summary>
		public static readonly int SENDERID_SIZE = 15;
		public static readonly int TEST_SIZE = 1;
		public static readonly int GS_DATE_SIZE = 8;
		public static readonly int GS_TIME_SIZE = 6;
		public static readonly int GS_CONTROLNUM_SIZE = 9;
		public static readonly int VERSIONTYPE_SIZE = 15;
		public static readonly int CURRENCYCODE_SIZE = 3;
		public static readonly int ACCOUNTNUM_SIZE = 30;
		public static readonly int PRICINGGROUP_SIZE = 48;
		public static readonly int MANUFACTURER_SIZE = 48;
		public static readonly int STYLENUM_SIZE = 48;
		public static readonly int BACKING_SIZE = 48;
		public static readonly int SIZECODE_SIZE = 48;
		public static readonly int MANUFSTYLENUM_SIZE = 48;
		public static readonly int MANUFSTYLENAME_SIZE = 48;
		public static readonly int EFFECTIVEDATE_SIZE = 8;
		public static readonly int PENDINGDATE_SIZE = 8;
		public static readonly int DROPPEDDATE_SIZE = 8;
		public static readonly int BUYINGGROUP_SIZE = 30;
		public static readonly int CONTRACTPRICE_SIZE = 30;
		public static readonly int SELLINGCOMPANY_SIZE = 80;
		public static readonly int ASSOCPRODNUM_SIZE = 30;
		public static readonly int GUAGE_SIZE = 30;
		public static readonly int PID_STYLENAME_SIZE = 80;
		public static readonly int PID_COLORNAME_SIZE = 80;
		public static readonly int PID_COLORNUM_SIZE = 80;
		public static readonly int PID_MATERCLASS_SIZE = 7;
		public static readonly int PID_COLLECTION_SIZE = 80;
		public static readonly int PID_PRIMCOMP_SIZE = 80;
		public static readonly int PID_COMPOSITION_SIZE = 80;
		public static readonly int PID_TYPE_SIZE = 80;
		public static readonly int PID_WARRANTYCODE_SIZE = 12;
		public static readonly int PID_WARRANTYDECS_SIZE = 80;
		public static readonly int PID_WARRANTYCONDITION_SIZE = 1;
		/// <summary>
		/// The measurement columns come in pairs: a text quantity of width 20 and a unit of width
		/// 2. Quantities are kept and bound as strings, not numbers.
		/// </summary>
		public static readonly int PATTERNREPEAT_QTY_SIZE = 20;
		public static readonly int PATTERNREPEAT_UOM_SIZE = 2;
		public static readonly int STDLENGTH_QTY_SIZE = 20;
		public static readonly int STDLENGTH_UOM_SIZE = 2;
		public static readonly int STDWIDTH_QTY_SIZE = 20;
		public static readonly int STDWIDTH_UOM_SIZE = 2;
		public static readonly int ACTLENGTH_QTY_SIZE = 20;
		public static readonly int ACTLENGTH_UOM_SIZE = 2;
		public static readonly int ACTWIDTH_QTY_SIZE = 20;
		public static readonly int ACTWIDTH_UOM_SIZE = 2;
		public static readonly int HEIGTH_QTY_SIZE = 20;
		public static readonly int HEIGTH_UOM_SIZE = 2;
		public static readonly int SHIPPINGWEIGHT_QTY_SIZE = 20;
		public static readonly int SHIPPINGWEIGHT_UOM_SIZE = 2;
		public static readonly int FACEWEIGTH_QTY_SIZE = 20;
		public static readonly int FACEWEIGTH_UOM_SIZE = 2;
		public static readonly int SELLINGUNIT_QTY_SIZE = 20;
		public static readonly int SELLINGUNIT_UOM_SIZE = 2;
		public static readonly int PRIVSUPPLIER_SIZE = 80;
		public static readonly int PRIVSTYLE_SIZE = 80;
		public static readonly int PRIVSTYLENUM_SIZE = 48;
		public static readonly int TRANSSETPUR_SIZE = 2;
		public static readonly int VENDORNAME_SIZE = 60;
		public static readonly int ERRORDATE_SIZE = 8;
		public static readonly int BUILDERDESC_SIZE = 80;
		public static readonly int BUILDERRESPONSE_SIZE = 1;
		public static readonly int PATTERDROP_QTY_SIZE = 20;
		public static readonly int PATTERDROP_UOM_SIZE = 2;
		public static readonly int PATTERLENGTH_QTY_SIZE = 20;
		public static readonly int PATTERLENGTH_UOM_SIZE = 2;
		public static readonly int PATTERWIDTH_QTY_SIZE = 20;
		public static readonly int PATTERWIDTH_UOM_SIZE = 2;
		public static readonly int ECUNIQUEID_SIZE = 48;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// This size covers only the unit. RecoveryFee itself is a double bound without any size.
		/// </summary>
		public static readonly int RECOVERYFEEUOM_SIZE = 2;

		/// <summary>
		/// The column order here fixes the ordinals Init reads: SeqNum is 0, SellingCompany 23 and
		/// RecoveryFeeUOM 75. A column added or moved here must be mirrored in Init. In SQL Server,
		/// WITH(NOLOCK) reads without taking shared locks, so rows changed by uncommitted
		/// transactions can be returned. The text ends in a space so callers can append WHERE
		/// directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_832Product].[SeqNum],[EC_832Product].[Tag],[EC_832Product].[PrCode],[EC_832Product].[SenderID],[EC_832Product].[Test],[EC_832Product].[GS_Date],[EC_832Product].[GS_Time],[EC_832Product].[GS_ControlNum],[EC_832Product].[VersionType],[EC_832Product].[CurrencyCode],[EC_832Product].[AccountNum],[EC_832Product].[PricingGroup],[EC_832Product].[Manufacturer],[EC_832Product].[StyleNum],[EC_832Product].[Backing],[EC_832Product].[SizeCode],[EC_832Product].[ManufStyleNum],[EC_832Product].[ManufStyleName],[EC_832Product].[EffectiveDate],[EC_832Product].[PendingDate],[EC_832Product].[DroppedDate],[EC_832Product].[BuyingGroup],[EC_832Product].[ContractPrice],[EC_832Product].[SellingCompany],[EC_832Product].[AssocProdNum],[EC_832Product].[Guage],[EC_832Product].[Pid_StyleName],[EC_832Product].[Pid_ColorName],[EC_832Product].[Pid_ColorNum],[EC_832Product].[Pid_MaterClass],[EC_832Product].[Pid_Collection],[EC_832Product].[Pid_PrimComp],[EC_832Product].[Pid_Composition],[EC_832Product].[Pid_Type],[EC_832Product].[Pid_WarrantyCode],[EC_832Product].[Pid_WarrantyDecs],[EC_832Product].[Pid_WarrantyCondition],[EC_832Product].[PatternRepeat_Qty],[EC_832Product].[PatternRepeat_Uom],[EC_832Product].[StdLength_Qty],[EC_832Product].[StdLength_Uom],[EC_832Product].[StdWidth_Qty],[EC_832Product].[StdWidth_Uom],[EC_832Product].[ActLength_Qty],[EC_832Product].[ActLength_Uom],[EC_832Product].[ActWidth_Qty],[EC_832Product].[ActWidth_Uom],[EC_832Product].[Heigth_Qty],[EC_832Product].[Heigth_Uom],[EC_832Product].[ShippingWeight_Qty],[EC_832Product].[ShippingWeight_Uom],[EC_832Product].[FaceWeigth_Qty],[EC_832Product].[FaceWeigth_Uom],[EC_832Product].[SellingUnit_Qty],[EC_832Product].[SellingUnit_Uom],[EC_832Product].[PrivSupplier],[EC_832Product].[PrivStyle],[EC_832Product].[PrivStyleNum],[EC_832Product].[TransSetPur],[EC_832Product].[VendorName],[EC_832Product].[ErrorDate],[EC_832Product].[BuilderDesc],[EC_832Product].[BuilderResponse],[EC_832Product].[PatterDrop_Qty],[EC_832Product].[PatterDrop_UOM],[EC_832Product].[PatterLength_Qty],[EC_832Product].[PatterLength_UOM],[EC_832Product].[PatterWidth_Qty],[EC_832Product].[PatterWidth_UOM],[EC_832Product].[ECUniqueID],[EC_832Product].[InsertedBy],[EC_832Product].[InsertedDateTime],[EC_832Product].[LastChangedBy],[EC_832Product].[LastChangedDateTime],[EC_832Product].[RecoveryFee],[EC_832Product].[RecoveryFeeUOM] FROM [dbo].[EC_832Product] WITH(NOLOCK) ";



		//
		// Main constructor using default values
		//
		public EC_832Product()
		{
			// Every field/property pair starts equal, so a new instance has no pending changes.
			// With SeqNum 0, ExistsInDatabase is false and Save inserts.
			this._seqNum = SeqNum = 0;
			this._tag = Tag = 0;
			this._prCode = PrCode = "";
			this._senderID = SenderID = "";
			this._test = Test = "";
			// The dates, the time, ContractPrice and the two audit timestamps start null. Every
			// other string starts empty and the numbers start at 0.
			this._gS_Date = GS_Date = null;
			this._gS_Time = GS_Time = null;
			this._gS_ControlNum = GS_ControlNum = "";
			this._versionType = VersionType = "";
			this._currencyCode = CurrencyCode = "";
			this._accountNum = AccountNum = "";
			this._pricingGroup = PricingGroup = "";
			this._manufacturer = Manufacturer = "";
			this._styleNum = StyleNum = "";
			this._backing = Backing = "";
			this._sizeCode = SizeCode = "";
			this._manufStyleNum = ManufStyleNum = "";
			this._manufStyleName = ManufStyleName = "";
			this._effectiveDate = EffectiveDate = null;
			this._pendingDate = PendingDate = null;
			this._droppedDate = DroppedDate = null;
			this._buyingGroup = BuyingGroup = "";
			this._contractPrice = ContractPrice = null;
			this._sellingCompany = SellingCompany = "";
			this._assocProdNum = AssocProdNum = "";
			this._guage = Guage = "";
			this._pid_StyleName = Pid_StyleName = "";
			this._pid_ColorName = Pid_ColorName = "";
			this._pid_ColorNum = Pid_ColorNum = "";
			this._pid_MaterClass = Pid_MaterClass = "";
			this._pid_Collection = Pid_Collection = "";
			this._pid_PrimComp = Pid_PrimComp = "";
			this._pid_Composition = Pid_Composition = "";
			this._pid_Type = Pid_Type = "";
			this._pid_WarrantyCode = Pid_WarrantyCode = "";
			this._pid_WarrantyDecs = Pid_WarrantyDecs = "";
			this._pid_WarrantyCondition = Pid_WarrantyCondition = "";
			this._patternRepeat_Qty = PatternRepeat_Qty = "";
			this._patternRepeat_Uom = PatternRepeat_Uom = "";
			this._stdLength_Qty = StdLength_Qty = "";
			this._stdLength_Uom = StdLength_Uom = "";
			this._stdWidth_Qty = StdWidth_Qty = "";
			this._stdWidth_Uom = StdWidth_Uom = "";
			this._actLength_Qty = ActLength_Qty = "";
			this._actLength_Uom = ActLength_Uom = "";
			this._actWidth_Qty = ActWidth_Qty = "";
			this._actWidth_Uom = ActWidth_Uom = "";
			this._heigth_Qty = Heigth_Qty = "";
			this._heigth_Uom = Heigth_Uom = "";
			this._shippingWeight_Qty = ShippingWeight_Qty = "";
			this._shippingWeight_Uom = ShippingWeight_Uom = "";
			this._faceWeigth_Qty = FaceWeigth_Qty = "";
			this._faceWeigth_Uom = FaceWeigth_Uom = "";
			this._sellingUnit_Qty = SellingUnit_Qty = "";
			this._sellingUnit_Uom = SellingUnit_Uom = "";
			this._privSupplier = PrivSupplier = "";
			this._privStyle = PrivStyle = "";
			this._privStyleNum = PrivStyleNum = "";
			this._transSetPur = TransSetPur = "";
			this._vendorName = VendorName = "";
			this._errorDate = ErrorDate = null;
			this._builderDesc = BuilderDesc = "";
			this._builderResponse = BuilderResponse = "";
			this._patterDrop_Qty = PatterDrop_Qty = "";
			this._patterDrop_UOM = PatterDrop_UOM = "";
			this._patterLength_Qty = PatterLength_Qty = "";
			this._patterLength_UOM = PatterLength_UOM = "";
			this._patterWidth_Qty = PatterWidth_Qty = "";
			this._patterWidth_UOM = PatterWidth_UOM = "";
			this._eCUniqueID = ECUniqueID = "";
			this._insertedBy = InsertedBy = "";
			this._insertedDateTime = InsertedDateTime = null;
			this._lastChangedBy = LastChangedBy = "";
			this._lastChangedDateTime = LastChangedDateTime = null;
			this._recoveryFee = RecoveryFee = 0;
			this._recoveryFeeUOM = RecoveryFeeUOM = "";

			// Only this constructor passes true to AddOnInit. The copy and reader constructors run
			// this one first and then call AddOnInit(false), so they make two calls in total. The
			// exception is a copy from null, which returns before its second call.
			AddOnInit(true);
		}




		//
		// Constructors below will make copies of the parameter values in this constructor
		//
		public EC_832Product(EC_832Product ec_832product, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from this(), which has already run
			// AddOnInit(true).
			if (ec_832product == null)
				return;

			// With clearPrimaryKey true (the default), SeqNum stays 0, so the copy counts as new
			// and Save inserts it as another row. With false, the copy shares the source's key and
			// Save updates that same row.
			if (!clearPrimaryKey)
				this._seqNum = SeqNum = ec_832product.SeqNum;
			// Field and property get the same value, so the copy has no pending changes against
			// its own cache. Any unsaved edits in the source become the copy's baseline and are
			// not written by saving the copy. The audit values are copied as well.
			this._tag = Tag = ec_832product.Tag;
			this._prCode = PrCode = ec_832product.PrCode;
			this._senderID = SenderID = ec_832product.SenderID;
			this._test = Test = ec_832product.Test;
			this._gS_Date = GS_Date = ec_832product.GS_Date;
			this._gS_Time = GS_Time = ec_832product.GS_Time;
			this._gS_ControlNum = GS_ControlNum = ec_832product.GS_ControlNum;
			this._versionType = VersionType = ec_832product.VersionType;
			this._currencyCode = CurrencyCode = ec_832product.CurrencyCode;
			this._accountNum = AccountNum = ec_832product.AccountNum;
			this._pricingGroup = PricingGroup = ec_832product.PricingGroup;
			this._manufacturer = Manufacturer = ec_832product.Manufacturer;
			this._styleNum = StyleNum = ec_832product.StyleNum;
			this._backing = Backing = ec_832product.Backing;
			this._sizeCode = SizeCode = ec_832product.SizeCode;
			this._manufStyleNum = ManufStyleNum = ec_832product.ManufStyleNum;
			this._manufStyleName = ManufStyleName = ec_832product.ManufStyleName;
			this._effectiveDate = EffectiveDate = ec_832product.EffectiveDate;
			this._pendingDate = PendingDate = ec_832product.PendingDate;
			this._droppedDate = DroppedDate = ec_832product.DroppedDate;
			this._buyingGroup = BuyingGroup = ec_832product.BuyingGroup;
			this._contractPrice = ContractPrice = ec_832product.ContractPrice;
			this._sellingCompany = SellingCompany = ec_832product.SellingCompany;
			this._assocProdNum = AssocProdNum = ec_832product.AssocProdNum;
			this._guage = Guage = ec_832product.Guage;
			this._pid_StyleName = Pid_StyleName = ec_832product.Pid_StyleName;
			this._pid_ColorName = Pid_ColorName = ec_832product.Pid_ColorName;
			this._pid_ColorNum = Pid_ColorNum = ec_832product.Pid_ColorNum;
			this._pid_MaterClass = Pid_MaterClass = ec_832product.Pid_MaterClass;
			this._pid_Collection = Pid_Collection = ec_832product.Pid_Collection;
			this._pid_PrimComp = Pid_PrimComp = ec_832product.Pid_PrimComp;
			this._pid_Composition = Pid_Composition = ec_832product.Pid_Composition;
			this._pid_Type = Pid_Type = ec_832product.Pid_Type;
			this._pid_WarrantyCode = Pid_WarrantyCode = ec_832product.Pid_WarrantyCode;
			this._pid_WarrantyDecs = Pid_WarrantyDecs = ec_832product.Pid_WarrantyDecs;
			this._pid_WarrantyCondition = Pid_WarrantyCondition = ec_832product.Pid_WarrantyCondition;
			this._patternRepeat_Qty = PatternRepeat_Qty = ec_832product.PatternRepeat_Qty;
			this._patternRepeat_Uom = PatternRepeat_Uom = ec_832product.PatternRepeat_Uom;
			this._stdLength_Qty = StdLength_Qty = ec_832product.StdLength_Qty;
			this._stdLength_Uom = StdLength_Uom = ec_832product.StdLength_Uom;
			this._stdWidth_Qty = StdWidth_Qty = ec_832product.StdWidth_Qty;
			this._stdWidth_Uom = StdWidth_Uom = ec_832product.StdWidth_Uom;
			this._actLength_Qty = ActLength_Qty = ec_832product.ActLength_Qty;
			this._actLength_Uom = ActLength_Uom = ec_832product.ActLength_Uom;
			this._actWidth_Qty = ActWidth_Qty = ec_832product.ActWidth_Qty;
			this._actWidth_Uom = ActWidth_Uom = ec_832product.ActWidth_Uom;
			this._heigth_Qty = Heigth_Qty = ec_832product.Heigth_Qty;
			this._heigth_Uom = Heigth_Uom = ec_832product.Heigth_Uom;
			this._shippingWeight_Qty = ShippingWeight_Qty = ec_832product.ShippingWeight_Qty;
			this._shippingWeight_Uom = ShippingWeight_Uom = ec_832product.ShippingWeight_Uom;
			this._faceWeigth_Qty = FaceWeigth_Qty = ec_832product.FaceWeigth_Qty;
			this._faceWeigth_Uom = FaceWeigth_Uom = ec_832product.FaceWeigth_Uom;
			this._sellingUnit_Qty = SellingUnit_Qty = ec_832product.SellingUnit_Qty;
			this._sellingUnit_Uom = SellingUnit_Uom = ec_832product.SellingUnit_Uom;
			this._privSupplier = PrivSupplier = ec_832product.PrivSupplier;
			this._privStyle = PrivStyle = ec_832product.PrivStyle;
			this._privStyleNum = PrivStyleNum = ec_832product.PrivStyleNum;
			this._transSetPur = TransSetPur = ec_832product.TransSetPur;
			this._vendorName = VendorName = ec_832product.VendorName;
			this._errorDate = ErrorDate = ec_832product.ErrorDate;
			this._builderDesc = BuilderDesc = ec_832product.BuilderDesc;
			this._builderResponse = BuilderResponse = ec_832product.BuilderResponse;
			this._patterDrop_Qty = PatterDrop_Qty = ec_832product.PatterDrop_Qty;
			this._patterDrop_UOM = PatterDrop_UOM = ec_832product.PatterDrop_UOM;
			this._patterLength_Qty = PatterLength_Qty = ec_832product.PatterLength_Qty;
			this._patterLength_UOM = PatterLength_UOM = ec_832product.PatterLength_UOM;
			this._patterWidth_Qty = PatterWidth_Qty = ec_832product.PatterWidth_Qty;
			this._patterWidth_UOM = PatterWidth_UOM = ec_832product.PatterWidth_UOM;
			this._eCUniqueID = ECUniqueID = ec_832product.ECUniqueID;
			this._insertedBy = InsertedBy = ec_832product.InsertedBy;
			this._insertedDateTime = InsertedDateTime = ec_832product.InsertedDateTime;
			this._lastChangedBy = LastChangedBy = ec_832product.LastChangedBy;
			this._lastChangedDateTime = LastChangedDateTime = ec_832product.LastChangedDateTime;
			this._recoveryFee = RecoveryFee = ec_832product.RecoveryFee;
			this._recoveryFeeUOM = RecoveryFeeUOM = ec_832product.RecoveryFeeUOM;

			// This call comes after every value is copied, so the hook runs on the finished copy.
			AddOnInit(false);
		}




		//
		// special access constructor
		// this one is internal, only used by the loader create methods
		//
		internal EC_832Product(SqlDataReader rs) : this()
		{
			// The reader must already be on a row, which Get ensures by calling rs.Read() first.
			// Init overwrites the defaults from this() before the second AddOnInit call.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads columns by ordinal, not by name, so it depends on the select list of BASE_QUERY,
		/// which Refresh and both Get overloads use. Each value goes into both the field and the
		/// property. That is why a freshly loaded or refreshed instance has no pending changes and
		/// why any unsaved edits are lost.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// SqlDataReader's typed getters perform no conversion, so SeqNum and Tag must be int
			// columns and RecoveryFee a float column, or the read throws.
			this._seqNum = SeqNum = rs.GetInt32(0);
			this._tag = Tag = rs.GetInt32(1);
			// Text goes through Utilities.EvalStringIgnoreTab after GetString, and GetString does
			// not accept a database NULL. Only ContractPrice, InsertedDateTime and
			// LastChangedDateTime go through SqlHelper's nullable readers.
			this._prCode = PrCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this._senderID = SenderID = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this._test = Test = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// The dates come back as text read with GetString and are parsed by
			// Date.DateFromString.
			this._gS_Date = GS_Date = Date.DateFromString(rs.GetString(5));
			// Unlike the Date values, GS_Time is null-checked where Save binds it, so this call's
			// result may be null.
			this._gS_Time = GS_Time = Time.TimeOrNullFromDatabase(rs.GetString(6), true);
			this._gS_ControlNum = GS_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this._versionType = VersionType = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this._currencyCode = CurrencyCode = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this._accountNum = AccountNum = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this._pricingGroup = PricingGroup = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this._manufacturer = Manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this._styleNum = StyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this._backing = Backing = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this._sizeCode = SizeCode = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this._manufStyleNum = ManufStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this._manufStyleName = ManufStyleName = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this._effectiveDate = EffectiveDate = Date.DateFromString(rs.GetString(18));
			this._pendingDate = PendingDate = Date.DateFromString(rs.GetString(19));
			this._droppedDate = DroppedDate = Date.DateFromString(rs.GetString(20));
			this._buyingGroup = BuyingGroup = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			// ContractPrice is the only text column read through SqlHelper.GetNullableString
			// instead of EvalStringIgnoreTab.
			this._contractPrice = ContractPrice = SqlHelper.GetNullableString(rs, 22);
			// SellingCompany at ordinal 23 is the column that PostNewSuppliers copies into
			// Supplier.
			this._sellingCompany = SellingCompany = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this._assocProdNum = AssocProdNum = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this._guage = Guage = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this._pid_StyleName = Pid_StyleName = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			this._pid_ColorName = Pid_ColorName = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			this._pid_ColorNum = Pid_ColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			this._pid_MaterClass = Pid_MaterClass = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			this._pid_Collection = Pid_Collection = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			this._pid_PrimComp = Pid_PrimComp = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			this._pid_Composition = Pid_Composition = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			this._pid_Type = Pid_Type = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			this._pid_WarrantyCode = Pid_WarrantyCode = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			this._pid_WarrantyDecs = Pid_WarrantyDecs = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			this._pid_WarrantyCondition = Pid_WarrantyCondition = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			// Ordinals 37 to 54 are nine quantity/unit pairs in BASE_QUERY order, quantity first.
			// Swapping a pair here would silently put units into quantity properties, because both
			// are strings.
			this._patternRepeat_Qty = PatternRepeat_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this._patternRepeat_Uom = PatternRepeat_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			this._stdLength_Qty = StdLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			this._stdLength_Uom = StdLength_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			this._stdWidth_Qty = StdWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			this._stdWidth_Uom = StdWidth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			this._actLength_Qty = ActLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			this._actLength_Uom = ActLength_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			this._actWidth_Qty = ActWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			this._actWidth_Uom = ActWidth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			this._heigth_Qty = Heigth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			this._heigth_Uom = Heigth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			this._shippingWeight_Qty = ShippingWeight_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			this._shippingWeight_Uom = ShippingWeight_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			this._faceWeigth_Qty = FaceWeigth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			this._faceWeigth_Uom = FaceWeigth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			this._sellingUnit_Qty = SellingUnit_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(53));
			this._sellingUnit_Uom = SellingUnit_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			this._privSupplier = PrivSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			this._privStyle = PrivStyle = Utilities.EvalStringIgnoreTab(rs.GetString(56));
			this._privStyleNum = PrivStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(57));
			this._transSetPur = TransSetPur = Utilities.EvalStringIgnoreTab(rs.GetString(58));
			this._vendorName = VendorName = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			this._errorDate = ErrorDate = Date.DateFromString(rs.GetString(60));
			this._builderDesc = BuilderDesc = Utilities.EvalStringIgnoreTab(rs.GetString(61));
			this._builderResponse = BuilderResponse = Utilities.EvalStringIgnoreTab(rs.GetString(62));
			// Ordinals 63 to 68 are three more quantity/unit pairs: PatterDrop, PatterLength and
			// PatterWidth.
			this._patterDrop_Qty = PatterDrop_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(63));
			this._patterDrop_UOM = PatterDrop_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(64));
			this._patterLength_Qty = PatterLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(65));
			this._patterLength_UOM = PatterLength_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(66));
			this._patterWidth_Qty = PatterWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(67));
			this._patterWidth_UOM = PatterWidth_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(68));
			this._eCUniqueID = ECUniqueID = Utilities.EvalStringIgnoreTab(rs.GetString(69));
			this._insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(70));
			// The audit timestamps land in DateTime? properties. LastChangedDateTime read here
			// becomes the value Save's UPDATE matches in its WHERE clause.
			this._insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 71);
			this._lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			this._lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 73);
			this._recoveryFee = RecoveryFee = rs.GetDouble(74);
			this._recoveryFeeUOM = RecoveryFeeUOM = Utilities.EvalStringIgnoreTab(rs.GetString(75));
		}






		// load this instance with another instance values
		public void Merge(EC_832Product ec_832product)
		{
			// Copies every property except SeqNum from the argument through the setters only and
			// leaves the cached fields alone. On a stored row, the copied values that differ from
			// this row's cache become pending changes for the next Save. A null argument changes
			// no value and only runs AddOnInit(false).
			if (ec_832product == null)
			{
				AddOnInit(false);
				return;
			}

			// SeqNum is not copied, so a merge never changes which row this instance points to.
			this.Tag = ec_832product.Tag;
			this.PrCode = ec_832product.PrCode;
			this.SenderID = ec_832product.SenderID;
			this.Test = ec_832product.Test;
			this.GS_Date = ec_832product.GS_Date;
			this.GS_Time = ec_832product.GS_Time;
			this.GS_ControlNum = ec_832product.GS_ControlNum;
			this.VersionType = ec_832product.VersionType;
			this.CurrencyCode = ec_832product.CurrencyCode;
			this.AccountNum = ec_832product.AccountNum;
			this.PricingGroup = ec_832product.PricingGroup;
			this.Manufacturer = ec_832product.Manufacturer;
			this.StyleNum = ec_832product.StyleNum;
			this.Backing = ec_832product.Backing;
			this.SizeCode = ec_832product.SizeCode;
			this.ManufStyleNum = ec_832product.ManufStyleNum;
			this.ManufStyleName = ec_832product.ManufStyleName;
			this.EffectiveDate = ec_832product.EffectiveDate;
			this.PendingDate = ec_832product.PendingDate;
			this.DroppedDate = ec_832product.DroppedDate;
			this.BuyingGroup = ec_832product.BuyingGroup;
			this.ContractPrice = ec_832product.ContractPrice;
			this.SellingCompany = ec_832product.SellingCompany;
			this.AssocProdNum = ec_832product.AssocProdNum;
			this.Guage = ec_832product.Guage;
			this.Pid_StyleName = ec_832product.Pid_StyleName;
			this.Pid_ColorName = ec_832product.Pid_ColorName;
			this.Pid_ColorNum = ec_832product.Pid_ColorNum;
			this.Pid_MaterClass = ec_832product.Pid_MaterClass;
			this.Pid_Collection = ec_832product.Pid_Collection;
			this.Pid_PrimComp = ec_832product.Pid_PrimComp;
			this.Pid_Composition = ec_832product.Pid_Composition;
			this.Pid_Type = ec_832product.Pid_Type;
			this.Pid_WarrantyCode = ec_832product.Pid_WarrantyCode;
			this.Pid_WarrantyDecs = ec_832product.Pid_WarrantyDecs;
			this.Pid_WarrantyCondition = ec_832product.Pid_WarrantyCondition;
			this.PatternRepeat_Qty = ec_832product.PatternRepeat_Qty;
			this.PatternRepeat_Uom = ec_832product.PatternRepeat_Uom;
			this.StdLength_Qty = ec_832product.StdLength_Qty;
			this.StdLength_Uom = ec_832product.StdLength_Uom;
			this.StdWidth_Qty = ec_832product.StdWidth_Qty;
			this.StdWidth_Uom = ec_832product.StdWidth_Uom;
			this.ActLength_Qty = ec_832product.ActLength_Qty;
			this.ActLength_Uom = ec_832product.ActLength_Uom;
			this.ActWidth_Qty = ec_832product.ActWidth_Qty;
			this.ActWidth_Uom = ec_832product.ActWidth_Uom;
			this.Heigth_Qty = ec_832product.Heigth_Qty;
			this.Heigth_Uom = ec_832product.Heigth_Uom;
			this.ShippingWeight_Qty = ec_832product.ShippingWeight_Qty;
			this.ShippingWeight_Uom = ec_832product.ShippingWeight_Uom;
			this.FaceWeigth_Qty = ec_832product.FaceWeigth_Qty;
			this.FaceWeigth_Uom = ec_832product.FaceWeigth_Uom;
			this.SellingUnit_Qty = ec_832product.SellingUnit_Qty;
			this.SellingUnit_Uom = ec_832product.SellingUnit_Uom;
			this.PrivSupplier = ec_832product.PrivSupplier;
			this.PrivStyle = ec_832product.PrivStyle;
			this.PrivStyleNum = ec_832product.PrivStyleNum;
			this.TransSetPur = ec_832product.TransSetPur;
			this.VendorName = ec_832product.VendorName;
			this.ErrorDate = ec_832product.ErrorDate;
			this.BuilderDesc = ec_832product.BuilderDesc;
			this.BuilderResponse = ec_832product.BuilderResponse;
			this.PatterDrop_Qty = ec_832product.PatterDrop_Qty;
			this.PatterDrop_UOM = ec_832product.PatterDrop_UOM;
			this.PatterLength_Qty = ec_832product.PatterLength_Qty;
			this.PatterLength_UOM = ec_832product.PatterLength_UOM;
			this.PatterWidth_Qty = ec_832product.PatterWidth_Qty;
			this.PatterWidth_UOM = ec_832product.PatterWidth_UOM;
			this.ECUniqueID = ec_832product.ECUniqueID;
			// The audit values are copied too, although Save never writes them. After a successful
			// update, Refresh replaces them with the stored values.
			this.InsertedBy = ec_832product.InsertedBy;
			this.InsertedDateTime = ec_832product.InsertedDateTime;
			this.LastChangedBy = ec_832product.LastChangedBy;
			// The copied LastChangedDateTime is what the next UPDATE matches in its WHERE clause.
			// Merging from an instance loaded at another time therefore changes which version of
			// the row the update will accept.
			this.LastChangedDateTime = ec_832product.LastChangedDateTime;
			this.RecoveryFee = ec_832product.RecoveryFee;
			this.RecoveryFeeUOM = ec_832product.RecoveryFeeUOM;

			// Runs after the copy, so the hook sees the merged values.
			AddOnInit(false);
		}


		/// <summary>
		/// SeqNum
		/// int 
		/// source table: EC_832Product
		/// source column: SeqNum
		/// target table: EC_832Product
		/// target column: SeqNum
		/// PRIMARY KEY AUTOINC
		/// </summary>
		public int SeqNum
		{
			get;
			// The internal setter limits assignment to this assembly. In this class, Save sets
			// SeqNum from the new identity after an insert and Delete sets it to 0. Zero means not
			// stored; see ExistsInDatabase.
			internal set;
		}

		/// <summary>
		/// Tag
		/// int 
		/// source table: EC_832Product
		/// source column: Tag
		/// target table: EC_832Product
		/// target column: Tag
		/// </summary>
		public int Tag
		{
			get;
			// Tag defaults to 0 and is written by every insert. An update sets it only when it
			// differs from _tag, binding it as a plain int with no type or size.
			set;
		}

		/// <summary>
		/// PrCode
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: PrCode
		/// target table: EC_832Product
		/// target column: PrCode
		/// </summary>
		public string PrCode
		{
			get;
			// PrCode is bound as SqlDbType.Char with the literal length 2 and has no _SIZE
			// constant of its own.
			set;
		}

		/// <summary>
		/// SenderID
		/// string (15) Width:15 
		/// source table: EC_832Product
		/// source column: SenderID
		/// target table: EC_832Product
		/// target column: SenderID
		/// </summary>
		public string SenderID
		{
			get;
			// SenderID and AccountNum are the pair that PostNewSuppliers joins to
			// EC_832SupplierXRef on.
			set;
		}

		/// <summary>
		/// Test
		/// string (1) Width:1 
		/// source table: EC_832Product
		/// source column: Test
		/// target table: EC_832Product
		/// target column: Test
		/// </summary>
		public string Test
		{
			get;
			// Test is one character wide (TEST_SIZE) and is bound as VarChar of that length.
			set;
		}

		/// <summary>
		/// GS_Date
		/// Date 
		/// source table: EC_832Product
		/// source column: GS_Date
		/// target table: EC_832Product
		/// target column: GS_Date
		/// </summary>
		public Date GS_Date
		{
			get;
			set;
		}

		/// <summary>
		/// GS_Time
		/// Time 
		/// source table: EC_832Product
		/// source column: GS_Time
		/// target table: EC_832Product
		/// target column: GS_Time
		/// </summary>
		public Time GS_Time
		{
			get;
			set;
		}

		/// <summary>
		/// GS_ControlNum
		/// string (9) Width:9 
		/// source table: EC_832Product
		/// source column: GS_ControlNum
		/// target table: EC_832Product
		/// target column: GS_ControlNum
		/// </summary>
		public string GS_ControlNum
		{
			get;
			set;
		}

		/// <summary>
		/// VersionType
		/// string (15) Width:15 
		/// source table: EC_832Product
		/// source column: VersionType
		/// target table: EC_832Product
		/// target column: VersionType
		/// </summary>
		public string VersionType
		{
			get;
			set;
		}

		/// <summary>
		/// CurrencyCode
		/// string (3) Width:3 
		/// source table: EC_832Product
		/// source column: CurrencyCode
		/// target table: EC_832Product
		/// target column: CurrencyCode
		/// </summary>
		public string CurrencyCode
		{
			get;
			set;
		}

		/// <summary>
		/// AccountNum
		/// string (30) Width:30 
		/// source table: EC_832Product
		/// source column: AccountNum
		/// target table: EC_832Product
		/// target column: AccountNum
		/// </summary>
		public string AccountNum
		{
			get;
			set;
		}

		/// <summary>
		/// PricingGroup
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: PricingGroup
		/// target table: EC_832Product
		/// target column: PricingGroup
		/// </summary>
		public string PricingGroup
		{
			get;
			set;
		}

		/// <summary>
		/// Manufacturer
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: Manufacturer
		/// target table: EC_832Product
		/// target column: Manufacturer
		/// </summary>
		public string Manufacturer
		{
			get;
			set;
		}

		/// <summary>
		/// StyleNum
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: StyleNum
		/// target table: EC_832Product
		/// target column: StyleNum
		/// </summary>
		public string StyleNum
		{
			get;
			set;
		}

		/// <summary>
		/// Backing
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: Backing
		/// target table: EC_832Product
		/// target column: Backing
		/// </summary>
		public string Backing
		{
			get;
			set;
		}

		/// <summary>
		/// SizeCode
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: SizeCode
		/// target table: EC_832Product
		/// target column: SizeCode
		/// </summary>
		public string SizeCode
		{
			get;
			set;
		}

		/// <summary>
		/// ManufStyleNum
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: ManufStyleNum
		/// target table: EC_832Product
		/// target column: ManufStyleNum
		/// </summary>
		public string ManufStyleNum
		{
			get;
			set;
		}

		/// <summary>
		/// ManufStyleName
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: ManufStyleName
		/// target table: EC_832Product
		/// target column: ManufStyleName
		/// </summary>
		public string ManufStyleName
		{
			get;
			set;
		}

		/// <summary>
		/// EffectiveDate
		/// Date 
		/// source table: EC_832Product
		/// source column: EffectiveDate
		/// target table: EC_832Product
		/// target column: EffectiveDate
		/// </summary>
		public Date EffectiveDate
		{
			get;
			// Starts null on a new instance. It is read from text and written through the Date
			// overload of AddWithValue.
			set;
		}

		/// <summary>
		/// PendingDate
		/// Date 
		/// source table: EC_832Product
		/// source column: PendingDate
		/// target table: EC_832Product
		/// target column: PendingDate
		/// </summary>
		public Date PendingDate
		{
			get;
			set;
		}

		/// <summary>
		/// DroppedDate
		/// Date 
		/// source table: EC_832Product
		/// source column: DroppedDate
		/// target table: EC_832Product
		/// target column: DroppedDate
		/// </summary>
		public Date DroppedDate
		{
			get;
			set;
		}

		/// <summary>
		/// BuyingGroup
		/// string (30) Width:30 
		/// source table: EC_832Product
		/// source column: BuyingGroup
		/// target table: EC_832Product
		/// target column: BuyingGroup
		/// </summary>
		public string BuyingGroup
		{
			get;
			set;
		}

		/// <summary>
		/// ContractPrice
		/// string (30) Width:30 
		/// source table: EC_832Product
		/// source column: ContractPrice
		/// target table: EC_832Product
		/// target column: ContractPrice
		/// </summary>
		public string ContractPrice
		{
			get;
			// ContractPrice is the only string property that defaults to null. The constructors
			// and Merge pass a null through unchanged.
			set;
		}

		/// <summary>
		/// used to be SupplierNum
		/// </summary>
		public string SellingCompany
		{
			get;
			// PostNewSuppliers reads this column from the table, not from instances, so a value
			// here counts there only after it is saved.
			set;
		}

		/// <summary>
		/// AssocProdNum
		/// string (30) Width:30 
		/// source table: EC_832Product
		/// source column: AssocProdNum
		/// target table: EC_832Product
		/// target column: AssocProdNum
		/// </summary>
		public string AssocProdNum
		{
			get;
			set;
		}

		/// <summary>
		/// Guage
		/// string (30) Width:30 
		/// source table: EC_832Product
		/// source column: Guage
		/// target table: EC_832Product
		/// target column: Guage
		/// </summary>
		public string Guage
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_StyleName
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_StyleName
		/// target table: EC_832Product
		/// target column: Pid_StyleName
		/// </summary>
		public string Pid_StyleName
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_ColorName
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_ColorName
		/// target table: EC_832Product
		/// target column: Pid_ColorName
		/// </summary>
		public string Pid_ColorName
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_ColorNum
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_ColorNum
		/// target table: EC_832Product
		/// target column: Pid_ColorNum
		/// </summary>
		public string Pid_ColorNum
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_MaterClass
		/// string (7) Width:7 
		/// source table: EC_832Product
		/// source column: Pid_MaterClass
		/// target table: EC_832Product
		/// target column: Pid_MaterClass
		/// </summary>
		public string Pid_MaterClass
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_Collection
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_Collection
		/// target table: EC_832Product
		/// target column: Pid_Collection
		/// </summary>
		public string Pid_Collection
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_PrimComp
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_PrimComp
		/// target table: EC_832Product
		/// target column: Pid_PrimComp
		/// </summary>
		public string Pid_PrimComp
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_Composition
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_Composition
		/// target table: EC_832Product
		/// target column: Pid_Composition
		/// </summary>
		public string Pid_Composition
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_Type
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_Type
		/// target table: EC_832Product
		/// target column: Pid_Type
		/// </summary>
		public string Pid_Type
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_WarrantyCode
		/// string (12) Width:12 
		/// source table: EC_832Product
		/// source column: Pid_WarrantyCode
		/// target table: EC_832Product
		/// target column: Pid_WarrantyCode
		/// </summary>
		public string Pid_WarrantyCode
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_WarrantyDecs
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: Pid_WarrantyDecs
		/// target table: EC_832Product
		/// target column: Pid_WarrantyDecs
		/// </summary>
		public string Pid_WarrantyDecs
		{
			get;
			set;
		}

		/// <summary>
		/// Pid_WarrantyCondition
		/// string (1) Width:1 
		/// source table: EC_832Product
		/// source column: Pid_WarrantyCondition
		/// target table: EC_832Product
		/// target column: Pid_WarrantyCondition
		/// </summary>
		public string Pid_WarrantyCondition
		{
			get;
			set;
		}

		/// <summary>
		/// PatternRepeat_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: PatternRepeat_Qty
		/// target table: EC_832Product
		/// target column: PatternRepeat_Qty
		/// </summary>
		public string PatternRepeat_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// PatternRepeat_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: PatternRepeat_Uom
		/// target table: EC_832Product
		/// target column: PatternRepeat_Uom
		/// </summary>
		public string PatternRepeat_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// StdLength_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: StdLength_Qty
		/// target table: EC_832Product
		/// target column: StdLength_Qty
		/// </summary>
		public string StdLength_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// StdLength_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: StdLength_Uom
		/// target table: EC_832Product
		/// target column: StdLength_Uom
		/// </summary>
		public string StdLength_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// StdWidth_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: StdWidth_Qty
		/// target table: EC_832Product
		/// target column: StdWidth_Qty
		/// </summary>
		public string StdWidth_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// StdWidth_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: StdWidth_Uom
		/// target table: EC_832Product
		/// target column: StdWidth_Uom
		/// </summary>
		public string StdWidth_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// ActLength_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: ActLength_Qty
		/// target table: EC_832Product
		/// target column: ActLength_Qty
		/// </summary>
		public string ActLength_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// ActLength_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: ActLength_Uom
		/// target table: EC_832Product
		/// target column: ActLength_Uom
		/// </summary>
		public string ActLength_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// ActWidth_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: ActWidth_Qty
		/// target table: EC_832Product
		/// target column: ActWidth_Qty
		/// </summary>
		public string ActWidth_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// ActWidth_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: ActWidth_Uom
		/// target table: EC_832Product
		/// target column: ActWidth_Uom
		/// </summary>
		public string ActWidth_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// Heigth_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: Heigth_Qty
		/// target table: EC_832Product
		/// target column: Heigth_Qty
		/// </summary>
		public string Heigth_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// Heigth_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: Heigth_Uom
		/// target table: EC_832Product
		/// target column: Heigth_Uom
		/// </summary>
		public string Heigth_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// ShippingWeight_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: ShippingWeight_Qty
		/// target table: EC_832Product
		/// target column: ShippingWeight_Qty
		/// </summary>
		public string ShippingWeight_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// ShippingWeight_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: ShippingWeight_Uom
		/// target table: EC_832Product
		/// target column: ShippingWeight_Uom
		/// </summary>
		public string ShippingWeight_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// FaceWeigth_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: FaceWeigth_Qty
		/// target table: EC_832Product
		/// target column: FaceWeigth_Qty
		/// </summary>
		public string FaceWeigth_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// FaceWeigth_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: FaceWeigth_Uom
		/// target table: EC_832Product
		/// target column: FaceWeigth_Uom
		/// </summary>
		public string FaceWeigth_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// SellingUnit_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: SellingUnit_Qty
		/// target table: EC_832Product
		/// target column: SellingUnit_Qty
		/// </summary>
		public string SellingUnit_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// SellingUnit_Uom
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: SellingUnit_Uom
		/// target table: EC_832Product
		/// target column: SellingUnit_Uom
		/// </summary>
		public string SellingUnit_Uom
		{
			get;
			set;
		}

		/// <summary>
		/// PrivSupplier
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: PrivSupplier
		/// target table: EC_832Product
		/// target column: PrivSupplier
		/// </summary>
		public string PrivSupplier
		{
			get;
			set;
		}

		/// <summary>
		/// PrivStyle
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: PrivStyle
		/// target table: EC_832Product
		/// target column: PrivStyle
		/// </summary>
		public string PrivStyle
		{
			get;
			set;
		}

		/// <summary>
		/// PrivStyleNum
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: PrivStyleNum
		/// target table: EC_832Product
		/// target column: PrivStyleNum
		/// </summary>
		public string PrivStyleNum
		{
			get;
			set;
		}

		/// <summary>
		/// TransSetPur
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: TransSetPur
		/// target table: EC_832Product
		/// target column: TransSetPur
		/// </summary>
		public string TransSetPur
		{
			get;
			set;
		}

		/// <summary>
		/// VendorName
		/// string (60) Width:60 
		/// source table: EC_832Product
		/// source column: VendorName
		/// target table: EC_832Product
		/// target column: VendorName
		/// </summary>
		public string VendorName
		{
			get;
			set;
		}

		/// <summary>
		/// ErrorDate
		/// Date 
		/// source table: EC_832Product
		/// source column: ErrorDate
		/// target table: EC_832Product
		/// target column: ErrorDate
		/// </summary>
		public Date ErrorDate
		{
			get;
			// Like the other dates, ErrorDate starts null, is parsed from text in Init and is
			// bound without a size.
			set;
		}

		/// <summary>
		/// BuilderDesc
		/// string (80) Width:80 
		/// source table: EC_832Product
		/// source column: BuilderDesc
		/// target table: EC_832Product
		/// target column: BuilderDesc
		/// </summary>
		public string BuilderDesc
		{
			get;
			set;
		}

		/// <summary>
		/// BuilderResponse
		/// string (1) Width:1 
		/// source table: EC_832Product
		/// source column: BuilderResponse
		/// target table: EC_832Product
		/// target column: BuilderResponse
		/// </summary>
		public string BuilderResponse
		{
			get;
			set;
		}

		/// <summary>
		/// PatterDrop_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: PatterDrop_Qty
		/// target table: EC_832Product
		/// target column: PatterDrop_Qty
		/// </summary>
		public string PatterDrop_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// PatterDrop_UOM
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: PatterDrop_UOM
		/// target table: EC_832Product
		/// target column: PatterDrop_UOM
		/// </summary>
		public string PatterDrop_UOM
		{
			get;
			set;
		}

		/// <summary>
		/// PatterLength_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: PatterLength_Qty
		/// target table: EC_832Product
		/// target column: PatterLength_Qty
		/// </summary>
		public string PatterLength_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// PatterLength_UOM
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: PatterLength_UOM
		/// target table: EC_832Product
		/// target column: PatterLength_UOM
		/// </summary>
		public string PatterLength_UOM
		{
			get;
			set;
		}

		/// <summary>
		/// PatterWidth_Qty
		/// string (20) Width:20 
		/// source table: EC_832Product
		/// source column: PatterWidth_Qty
		/// target table: EC_832Product
		/// target column: PatterWidth_Qty
		/// </summary>
		public string PatterWidth_Qty
		{
			get;
			set;
		}

		/// <summary>
		/// PatterWidth_UOM
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: PatterWidth_UOM
		/// target table: EC_832Product
		/// target column: PatterWidth_UOM
		/// </summary>
		public string PatterWidth_UOM
		{
			get;
			set;
		}

		/// <summary>
		/// ECUniqueID
		/// string (48) Width:48 
		/// source table: EC_832Product
		/// source column: ECUniqueID
		/// target table: EC_832Product
		/// target column: ECUniqueID
		/// </summary>
		public string ECUniqueID
		{
			get;
			set;
		}

		/// <summary>
		/// InsertedBy
		/// string (100) Width:100 
		/// source table: EC_832Product
		/// source column: InsertedBy
		/// target table: EC_832Product
		/// target column: InsertedBy
		/// </summary>
		public string InsertedBy
		{
			get;
			// The internal setter does not make the value persistent. Save lists neither this nor
			// the other three audit columns in its INSERT or UPDATE, so an assignment changes only
			// this object until the next Refresh.
			internal set;
		}

		/// <summary>
		/// InsertedDateTime
		/// DateTime? 
		/// source table: EC_832Product
		/// source column: InsertedDateTime
		/// target table: EC_832Product
		/// target column: InsertedDateTime
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get;
			// A new instance holds null here until the Refresh after its first successful insert
			// loads whatever the row contains.
			internal set;
		}

		/// <summary>
		/// LastChangedBy
		/// string (100) Width:100 
		/// source table: EC_832Product
		/// source column: LastChangedBy
		/// target table: EC_832Product
		/// target column: LastChangedBy
		/// </summary>
		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// LastChangedDateTime
		/// DateTime? 
		/// source table: EC_832Product
		/// source column: LastChangedDateTime
		/// target table: EC_832Product
		/// target column: LastChangedDateTime
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			// Its value at Save time is matched in the UPDATE's WHERE clause. Null requires the
			// stored value to be NULL; any other value requires exact equality with the stored
			// timestamp.
			internal set;
		}

		/// <summary>
		/// RecoveryFee
		/// double 
		/// source table: EC_832Product
		/// source column: RecoveryFee
		/// target table: EC_832Product
		/// target column: RecoveryFee
		/// </summary>
		public double RecoveryFee
		{
			get;
			// Bound through the plain AddWithValue overload with no type or size, unlike the text
			// columns.
			set;
		}

		/// <summary>
		/// RecoveryFeeUOM
		/// string (2) Width:2 
		/// source table: EC_832Product
		/// source column: RecoveryFeeUOM
		/// target table: EC_832Product
		/// target column: RecoveryFeeUOM
		/// </summary>
		public string RecoveryFeeUOM
		{
			get;
			set;
		}
		public override bool ExistsInDatabase
		{
			get
			{
				// Any nonzero SeqNum counts as stored, and Save chooses UPDATE or INSERT from this
				// alone, without querying the table. An instance whose SeqNum refers to a deleted
				// row therefore updates no row instead of inserting.
				return SeqNum != 0;
			}
		}


		public override bool IsInsert
		{
			get
			{
				// Defined as the negation of ExistsInDatabase, so SeqNum 0 means insert.
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Concatenating with an empty string formats the int: SeqNum 57 gives "57", and an
				// unsaved instance gives "0".
				return "" + SeqNum;
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				// Returns the table name constant for every instance, not any value from the row.
				return EC_832Product.TABLE;
			}
		}

		/// <summary>
		/// Save will either insert or update the [EC_832Product] table in the database based upon whether
		/// the <paramref name="EC_832Product" /> object already exists in the database. This determination is made by checking
		/// the Primary Key(s)   If the database table has an Identity or AutoIncrement column,
		/// that column must be a single column Primary Key and the AutoInc property of the property
		/// mapped to that column must NOT be flagged as a Primary Key.  Only mark primary keys which are
		/// part of the business rules of the application as being a Primary Key.
		/// 
		/// Returns OperationResponseList
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// orl stays null until one of the branches creates it. The catch block relies on this
			// to tell whether the failure came before that point.
			OperationResponseList orl = null;
			IDataValidator validator = null;

			try
			{
				// One command serves the whole save. Its text and parameters are built up below,
				// and the using block disposes it on every path, including exceptions.
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					// The branch is decided here by SeqNum alone: nonzero updates, zero inserts.
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// The write below runs only if orl.IsError is false after both PreSave and
						// validation, so whatever either of them leaves in orl can stop the
						// statement.
						PreSave(orl, skipValidation);

						//
						// VALIDATE
						//
						if (!skipValidation)
						{
							// With skipValidation true, GetDataValidator is never called and
							// orl.Validation is not assigned here, so only PreSave can stop the
							// write.
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}

						//
						// UPDATE
						//
						if (!orl.IsError)
						{
							// first is true only until the first changed column is appended.
							// It decides whether a comma goes before the next "[Col]=@Col" pair.
							// For example, if Tag and Guage changed, the text is
							// "[Tag]=@Tag,[Guage]=@Guage".
							bool first = true;
							// actualChange records whether any SET pair was appended, and it
							// decides below whether the statement runs at all.
							bool actualChange = false;

							//
							// CREATE COMMAND
							//
							dbCommand.CommandText = "UPDATE [dbo].[EC_832Product] SET ";

							// Each check compares the current property with its cached field and
							// adds the matching parameter only when the column changed. The
							// parameters are therefore exactly those in the SET list plus the
							// WHERE values.
							if (Tag != _tag)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Tag]=@Tag";
								SqlHelper.AddWithValue(dbCommand, "@Tag", Tag);
								actualChange = true;
								first = false;
							}
							if (PrCode != _prCode)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PrCode]=@PrCode";
								// PrCode uses SqlDbType.Char with an inline length of 2. Every
								// other text column uses VarChar with its _SIZE constant.
								SqlHelper.AddWithValue(dbCommand, "@PrCode", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PrCode));
								actualChange = true;
								first = false;
							}
							if (SenderID != _senderID)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(dbCommand, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SenderID));
								actualChange = true;
								first = false;
							}
							if (Test != _test)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Test]=@Test";
								SqlHelper.AddWithValue(dbCommand, "@Test", SqlDbType.VarChar, TEST_SIZE, AbstractBaseModel.EvalSqlString(false, true, Test));
								actualChange = true;
								first = false;
							}
							// Date values are compared with the Date type's != operator, and a
							// change is bound through the Date overload without type or size.
							if (GS_Date != _gS_Date)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[GS_Date]=@GS_Date";
								SqlHelper.AddWithValue(dbCommand, "@GS_Date", GS_Date);
								actualChange = true;
								first = false;
							}
							if (GS_Time != _gS_Time)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[GS_Time]=@GS_Time";
								// Both the constructor and TimeOrNullFromDatabase can leave GS_Time
								// null, which is written as an empty string.
								SqlHelper.AddWithValue(dbCommand, "@GS_Time", SqlDbType.VarChar, GS_TIME_SIZE, GS_Time == null ? "" : GS_Time.ToHHMMSS());
								actualChange = true;
								first = false;
							}
							if (GS_ControlNum != _gS_ControlNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[GS_ControlNum]=@GS_ControlNum";
								SqlHelper.AddWithValue(dbCommand, "@GS_ControlNum", SqlDbType.VarChar, GS_CONTROLNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_ControlNum));
								actualChange = true;
								first = false;
							}
							if (VersionType != _versionType)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[VersionType]=@VersionType";
								SqlHelper.AddWithValue(dbCommand, "@VersionType", SqlDbType.VarChar, VERSIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, VersionType));
								actualChange = true;
								first = false;
							}
							if (CurrencyCode != _currencyCode)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[CurrencyCode]=@CurrencyCode";
								SqlHelper.AddWithValue(dbCommand, "@CurrencyCode", SqlDbType.VarChar, CURRENCYCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, CurrencyCode));
								actualChange = true;
								first = false;
							}
							if (AccountNum != _accountNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[AccountNum]=@AccountNum";
								SqlHelper.AddWithValue(dbCommand, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, AccountNum));
								actualChange = true;
								first = false;
							}
							if (PricingGroup != _pricingGroup)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PricingGroup]=@PricingGroup";
								SqlHelper.AddWithValue(dbCommand, "@PricingGroup", SqlDbType.VarChar, PRICINGGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, PricingGroup));
								actualChange = true;
								first = false;
							}
							if (Manufacturer != _manufacturer)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(dbCommand, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manufacturer));
								actualChange = true;
								first = false;
							}
							if (StyleNum != _styleNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[StyleNum]=@StyleNum";
								SqlHelper.AddWithValue(dbCommand, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StyleNum));
								actualChange = true;
								first = false;
							}
							if (Backing != _backing)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Backing]=@Backing";
								SqlHelper.AddWithValue(dbCommand, "@Backing", SqlDbType.VarChar, BACKING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Backing));
								actualChange = true;
								first = false;
							}
							if (SizeCode != _sizeCode)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[SizeCode]=@SizeCode";
								SqlHelper.AddWithValue(dbCommand, "@SizeCode", SqlDbType.VarChar, SIZECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeCode));
								actualChange = true;
								first = false;
							}
							if (ManufStyleNum != _manufStyleNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ManufStyleNum]=@ManufStyleNum";
								SqlHelper.AddWithValue(dbCommand, "@ManufStyleNum", SqlDbType.VarChar, MANUFSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ManufStyleNum));
								actualChange = true;
								first = false;
							}
							if (ManufStyleName != _manufStyleName)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ManufStyleName]=@ManufStyleName";
								SqlHelper.AddWithValue(dbCommand, "@ManufStyleName", SqlDbType.VarChar, MANUFSTYLENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ManufStyleName));
								actualChange = true;
								first = false;
							}
							if (EffectiveDate != _effectiveDate)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[EffectiveDate]=@EffectiveDate";
								SqlHelper.AddWithValue(dbCommand, "@EffectiveDate", EffectiveDate);
								actualChange = true;
								first = false;
							}
							if (PendingDate != _pendingDate)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PendingDate]=@PendingDate";
								SqlHelper.AddWithValue(dbCommand, "@PendingDate", PendingDate);
								actualChange = true;
								first = false;
							}
							if (DroppedDate != _droppedDate)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[DroppedDate]=@DroppedDate";
								SqlHelper.AddWithValue(dbCommand, "@DroppedDate", DroppedDate);
								actualChange = true;
								first = false;
							}
							if (BuyingGroup != _buyingGroup)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[BuyingGroup]=@BuyingGroup";
								SqlHelper.AddWithValue(dbCommand, "@BuyingGroup", SqlDbType.VarChar, BUYINGGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuyingGroup));
								actualChange = true;
								first = false;
							}
							if (ContractPrice != _contractPrice)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ContractPrice]=@ContractPrice";
								// ContractPrice is the only column whose first EvalSqlString
								// argument is true, and it is also the only string column that may
								// hold null.
								SqlHelper.AddWithValue(dbCommand, "@ContractPrice", SqlDbType.VarChar, CONTRACTPRICE_SIZE, AbstractBaseModel.EvalSqlString(true, true, ContractPrice));
								actualChange = true;
								first = false;
							}
							if (SellingCompany != _sellingCompany)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[SellingCompany]=@SellingCompany";
								SqlHelper.AddWithValue(dbCommand, "@SellingCompany", SqlDbType.VarChar, SELLINGCOMPANY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingCompany));
								actualChange = true;
								first = false;
							}
							if (AssocProdNum != _assocProdNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[AssocProdNum]=@AssocProdNum";
								SqlHelper.AddWithValue(dbCommand, "@AssocProdNum", SqlDbType.VarChar, ASSOCPRODNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, AssocProdNum));
								actualChange = true;
								first = false;
							}
							if (Guage != _guage)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Guage]=@Guage";
								SqlHelper.AddWithValue(dbCommand, "@Guage", SqlDbType.VarChar, GUAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Guage));
								actualChange = true;
								first = false;
							}
							if (Pid_StyleName != _pid_StyleName)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_StyleName]=@Pid_StyleName";
								SqlHelper.AddWithValue(dbCommand, "@Pid_StyleName", SqlDbType.VarChar, PID_STYLENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_StyleName));
								actualChange = true;
								first = false;
							}
							if (Pid_ColorName != _pid_ColorName)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_ColorName]=@Pid_ColorName";
								SqlHelper.AddWithValue(dbCommand, "@Pid_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_ColorName));
								actualChange = true;
								first = false;
							}
							if (Pid_ColorNum != _pid_ColorNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_ColorNum]=@Pid_ColorNum";
								SqlHelper.AddWithValue(dbCommand, "@Pid_ColorNum", SqlDbType.VarChar, PID_COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_ColorNum));
								actualChange = true;
								first = false;
							}
							if (Pid_MaterClass != _pid_MaterClass)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_MaterClass]=@Pid_MaterClass";
								SqlHelper.AddWithValue(dbCommand, "@Pid_MaterClass", SqlDbType.VarChar, PID_MATERCLASS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_MaterClass));
								actualChange = true;
								first = false;
							}
							if (Pid_Collection != _pid_Collection)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_Collection]=@Pid_Collection";
								SqlHelper.AddWithValue(dbCommand, "@Pid_Collection", SqlDbType.VarChar, PID_COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Collection));
								actualChange = true;
								first = false;
							}
							if (Pid_PrimComp != _pid_PrimComp)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_PrimComp]=@Pid_PrimComp";
								SqlHelper.AddWithValue(dbCommand, "@Pid_PrimComp", SqlDbType.VarChar, PID_PRIMCOMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_PrimComp));
								actualChange = true;
								first = false;
							}
							if (Pid_Composition != _pid_Composition)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_Composition]=@Pid_Composition";
								SqlHelper.AddWithValue(dbCommand, "@Pid_Composition", SqlDbType.VarChar, PID_COMPOSITION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Composition));
								actualChange = true;
								first = false;
							}
							if (Pid_Type != _pid_Type)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_Type]=@Pid_Type";
								SqlHelper.AddWithValue(dbCommand, "@Pid_Type", SqlDbType.VarChar, PID_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Type));
								actualChange = true;
								first = false;
							}
							if (Pid_WarrantyCode != _pid_WarrantyCode)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_WarrantyCode]=@Pid_WarrantyCode";
								SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyCode", SqlDbType.VarChar, PID_WARRANTYCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyCode));
								actualChange = true;
								first = false;
							}
							if (Pid_WarrantyDecs != _pid_WarrantyDecs)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_WarrantyDecs]=@Pid_WarrantyDecs";
								SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyDecs", SqlDbType.VarChar, PID_WARRANTYDECS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyDecs));
								actualChange = true;
								first = false;
							}
							if (Pid_WarrantyCondition != _pid_WarrantyCondition)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Pid_WarrantyCondition]=@Pid_WarrantyCondition";
								SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyCondition", SqlDbType.VarChar, PID_WARRANTYCONDITION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyCondition));
								actualChange = true;
								first = false;
							}
							if (PatternRepeat_Qty != _patternRepeat_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatternRepeat_Qty]=@PatternRepeat_Qty";
								SqlHelper.AddWithValue(dbCommand, "@PatternRepeat_Qty", SqlDbType.VarChar, PATTERNREPEAT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatternRepeat_Qty));
								actualChange = true;
								first = false;
							}
							if (PatternRepeat_Uom != _patternRepeat_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatternRepeat_Uom]=@PatternRepeat_Uom";
								SqlHelper.AddWithValue(dbCommand, "@PatternRepeat_Uom", SqlDbType.VarChar, PATTERNREPEAT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatternRepeat_Uom));
								actualChange = true;
								first = false;
							}
							if (StdLength_Qty != _stdLength_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[StdLength_Qty]=@StdLength_Qty";
								SqlHelper.AddWithValue(dbCommand, "@StdLength_Qty", SqlDbType.VarChar, STDLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdLength_Qty));
								actualChange = true;
								first = false;
							}
							if (StdLength_Uom != _stdLength_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[StdLength_Uom]=@StdLength_Uom";
								SqlHelper.AddWithValue(dbCommand, "@StdLength_Uom", SqlDbType.VarChar, STDLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdLength_Uom));
								actualChange = true;
								first = false;
							}
							if (StdWidth_Qty != _stdWidth_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[StdWidth_Qty]=@StdWidth_Qty";
								SqlHelper.AddWithValue(dbCommand, "@StdWidth_Qty", SqlDbType.VarChar, STDWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdWidth_Qty));
								actualChange = true;
								first = false;
							}
							if (StdWidth_Uom != _stdWidth_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[StdWidth_Uom]=@StdWidth_Uom";
								SqlHelper.AddWithValue(dbCommand, "@StdWidth_Uom", SqlDbType.VarChar, STDWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdWidth_Uom));
								actualChange = true;
								first = false;
							}
							if (ActLength_Qty != _actLength_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ActLength_Qty]=@ActLength_Qty";
								SqlHelper.AddWithValue(dbCommand, "@ActLength_Qty", SqlDbType.VarChar, ACTLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActLength_Qty));
								actualChange = true;
								first = false;
							}
							if (ActLength_Uom != _actLength_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ActLength_Uom]=@ActLength_Uom";
								SqlHelper.AddWithValue(dbCommand, "@ActLength_Uom", SqlDbType.VarChar, ACTLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActLength_Uom));
								actualChange = true;
								first = false;
							}
							if (ActWidth_Qty != _actWidth_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ActWidth_Qty]=@ActWidth_Qty";
								SqlHelper.AddWithValue(dbCommand, "@ActWidth_Qty", SqlDbType.VarChar, ACTWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActWidth_Qty));
								actualChange = true;
								first = false;
							}
							if (ActWidth_Uom != _actWidth_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ActWidth_Uom]=@ActWidth_Uom";
								SqlHelper.AddWithValue(dbCommand, "@ActWidth_Uom", SqlDbType.VarChar, ACTWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActWidth_Uom));
								actualChange = true;
								first = false;
							}
							if (Heigth_Qty != _heigth_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Heigth_Qty]=@Heigth_Qty";
								SqlHelper.AddWithValue(dbCommand, "@Heigth_Qty", SqlDbType.VarChar, HEIGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Heigth_Qty));
								actualChange = true;
								first = false;
							}
							if (Heigth_Uom != _heigth_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[Heigth_Uom]=@Heigth_Uom";
								SqlHelper.AddWithValue(dbCommand, "@Heigth_Uom", SqlDbType.VarChar, HEIGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Heigth_Uom));
								actualChange = true;
								first = false;
							}
							if (ShippingWeight_Qty != _shippingWeight_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ShippingWeight_Qty]=@ShippingWeight_Qty";
								SqlHelper.AddWithValue(dbCommand, "@ShippingWeight_Qty", SqlDbType.VarChar, SHIPPINGWEIGHT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingWeight_Qty));
								actualChange = true;
								first = false;
							}
							if (ShippingWeight_Uom != _shippingWeight_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ShippingWeight_Uom]=@ShippingWeight_Uom";
								SqlHelper.AddWithValue(dbCommand, "@ShippingWeight_Uom", SqlDbType.VarChar, SHIPPINGWEIGHT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingWeight_Uom));
								actualChange = true;
								first = false;
							}
							if (FaceWeigth_Qty != _faceWeigth_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[FaceWeigth_Qty]=@FaceWeigth_Qty";
								SqlHelper.AddWithValue(dbCommand, "@FaceWeigth_Qty", SqlDbType.VarChar, FACEWEIGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, FaceWeigth_Qty));
								actualChange = true;
								first = false;
							}
							if (FaceWeigth_Uom != _faceWeigth_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[FaceWeigth_Uom]=@FaceWeigth_Uom";
								SqlHelper.AddWithValue(dbCommand, "@FaceWeigth_Uom", SqlDbType.VarChar, FACEWEIGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, FaceWeigth_Uom));
								actualChange = true;
								first = false;
							}
							if (SellingUnit_Qty != _sellingUnit_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[SellingUnit_Qty]=@SellingUnit_Qty";
								SqlHelper.AddWithValue(dbCommand, "@SellingUnit_Qty", SqlDbType.VarChar, SELLINGUNIT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingUnit_Qty));
								actualChange = true;
								first = false;
							}
							if (SellingUnit_Uom != _sellingUnit_Uom)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[SellingUnit_Uom]=@SellingUnit_Uom";
								SqlHelper.AddWithValue(dbCommand, "@SellingUnit_Uom", SqlDbType.VarChar, SELLINGUNIT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingUnit_Uom));
								actualChange = true;
								first = false;
							}
							if (PrivSupplier != _privSupplier)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PrivSupplier]=@PrivSupplier";
								SqlHelper.AddWithValue(dbCommand, "@PrivSupplier", SqlDbType.VarChar, PRIVSUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivSupplier));
								actualChange = true;
								first = false;
							}
							if (PrivStyle != _privStyle)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PrivStyle]=@PrivStyle";
								SqlHelper.AddWithValue(dbCommand, "@PrivStyle", SqlDbType.VarChar, PRIVSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyle));
								actualChange = true;
								first = false;
							}
							if (PrivStyleNum != _privStyleNum)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(dbCommand, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyleNum));
								actualChange = true;
								first = false;
							}
							if (TransSetPur != _transSetPur)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[TransSetPur]=@TransSetPur";
								SqlHelper.AddWithValue(dbCommand, "@TransSetPur", SqlDbType.VarChar, TRANSSETPUR_SIZE, AbstractBaseModel.EvalSqlString(false, true, TransSetPur));
								actualChange = true;
								first = false;
							}
							if (VendorName != _vendorName)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[VendorName]=@VendorName";
								SqlHelper.AddWithValue(dbCommand, "@VendorName", SqlDbType.VarChar, VENDORNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, VendorName));
								actualChange = true;
								first = false;
							}
							if (ErrorDate != _errorDate)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ErrorDate]=@ErrorDate";
								SqlHelper.AddWithValue(dbCommand, "@ErrorDate", ErrorDate);
								actualChange = true;
								first = false;
							}
							if (BuilderDesc != _builderDesc)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[BuilderDesc]=@BuilderDesc";
								SqlHelper.AddWithValue(dbCommand, "@BuilderDesc", SqlDbType.VarChar, BUILDERDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuilderDesc));
								actualChange = true;
								first = false;
							}
							if (BuilderResponse != _builderResponse)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[BuilderResponse]=@BuilderResponse";
								SqlHelper.AddWithValue(dbCommand, "@BuilderResponse", SqlDbType.VarChar, BUILDERRESPONSE_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuilderResponse));
								actualChange = true;
								first = false;
							}
							if (PatterDrop_Qty != _patterDrop_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterDrop_Qty]=@PatterDrop_Qty";
								SqlHelper.AddWithValue(dbCommand, "@PatterDrop_Qty", SqlDbType.VarChar, PATTERDROP_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterDrop_Qty));
								actualChange = true;
								first = false;
							}
							if (PatterDrop_UOM != _patterDrop_UOM)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterDrop_UOM]=@PatterDrop_UOM";
								SqlHelper.AddWithValue(dbCommand, "@PatterDrop_UOM", SqlDbType.VarChar, PATTERDROP_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterDrop_UOM));
								actualChange = true;
								first = false;
							}
							if (PatterLength_Qty != _patterLength_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterLength_Qty]=@PatterLength_Qty";
								SqlHelper.AddWithValue(dbCommand, "@PatterLength_Qty", SqlDbType.VarChar, PATTERLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterLength_Qty));
								actualChange = true;
								first = false;
							}
							if (PatterLength_UOM != _patterLength_UOM)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterLength_UOM]=@PatterLength_UOM";
								SqlHelper.AddWithValue(dbCommand, "@PatterLength_UOM", SqlDbType.VarChar, PATTERLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterLength_UOM));
								actualChange = true;
								first = false;
							}
							if (PatterWidth_Qty != _patterWidth_Qty)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterWidth_Qty]=@PatterWidth_Qty";
								SqlHelper.AddWithValue(dbCommand, "@PatterWidth_Qty", SqlDbType.VarChar, PATTERWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterWidth_Qty));
								actualChange = true;
								first = false;
							}
							if (PatterWidth_UOM != _patterWidth_UOM)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[PatterWidth_UOM]=@PatterWidth_UOM";
								SqlHelper.AddWithValue(dbCommand, "@PatterWidth_UOM", SqlDbType.VarChar, PATTERWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterWidth_UOM));
								actualChange = true;
								first = false;
							}
							// ECUniqueID is an ordinary updatable column here. Only SeqNum
							// identifies the row in the WHERE clause.
							if (ECUniqueID != _eCUniqueID)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[ECUniqueID]=@ECUniqueID";
								SqlHelper.AddWithValue(dbCommand, "@ECUniqueID", SqlDbType.VarChar, ECUNIQUEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, ECUniqueID));
								actualChange = true;
								first = false;
							}
							// RecoveryFee is compared as a double and bound without a type or
							// size.
							if (RecoveryFee != _recoveryFee)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[RecoveryFee]=@RecoveryFee";
								SqlHelper.AddWithValue(dbCommand, "@RecoveryFee", RecoveryFee);
								actualChange = true;
								first = false;
							}
							// This is the last tracked column. SeqNum and the four audit columns
							// have no SET entry, so changing them through the internal setters
							// never reaches the row by UPDATE.
							if (RecoveryFeeUOM != _recoveryFeeUOM)
							{
								dbCommand.CommandText += (first ? "" : ",") + "[RecoveryFeeUOM]=@RecoveryFeeUOM";
								SqlHelper.AddWithValue(dbCommand, "@RecoveryFeeUOM", SqlDbType.VarChar, RECOVERYFEEUOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecoveryFeeUOM));
								actualChange = true;
								first = false;
							}

							dbCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// Both WHERE parameters are added before actualChange is checked, so a
							// save with no changes still builds a complete command that is never
							// executed.
							SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);

							// The row is updated only if its LastChangedDateTime still equals the
							// value this object holds. If another writer has changed the
							// timestamp, the statement matches no row and the row stays as it was.
							// In SQL, = never matches NULL, which is why a null value switches to
							// IS NULL.
							if (LastChangedDateTime == null)
								dbCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								dbCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// The cast unwraps the DateTime?, and this branch is reached only
								// when the value is not null.
								SqlHelper.AddWithValue(dbCommand, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
							}

							//
							// Only execute the update when at least one column has changed.
							//
							if (actualChange)
							{
								// The 1 is passed along with the command. The primary-key WHERE
								// clause can match at most one row, and none if the timestamp
								// check fails.
								SqlResponse sqlr = SqlHelper.ExecuteUpdateWithErrorReporting(dbCommand, 1);
								orl.AddResult("Save", sqlr);

								// Refresh runs only after a successful update. It reloads the row
								// through Init and resets every cached field to the stored values,
								// including the row's current LastChangedDateTime for the next
								// save. On failure nothing is reloaded, so the edits stay pending.
								if (!sqlr.IsError)
									Refresh();
							}
							// PostSave runs whenever the error gate passed, even when nothing
							// changed and no statement ran. In that case orl carries no Save
							// result.
							PostSave(orl, skipValidation);
						}
					}
					else
					{
						// Follows the same sequence as the update branch: create orl, run PreSave,
						// optionally validate, then write only if orl.IsError is false.
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);

						//
						// VALIDATE
						//
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}

						//
						// INSERT
						//
						if (!orl.IsError)
						{
							// The column list leaves out SeqNum, whose value comes from the
							// identity, and the four audit columns, which get no value from this
							// statement.
							dbCommand.CommandText = "INSERT INTO [dbo].[EC_832Product] ([Tag],[PrCode],[SenderID],[Test],[GS_Date],[GS_Time],[GS_ControlNum],[VersionType],[CurrencyCode],[AccountNum],[PricingGroup],[Manufacturer],[StyleNum],[Backing],[SizeCode],[ManufStyleNum],[ManufStyleName],[EffectiveDate],[PendingDate],[DroppedDate],[BuyingGroup],[ContractPrice],[SellingCompany],[AssocProdNum],[Guage],[Pid_StyleName],[Pid_ColorName],[Pid_ColorNum],[Pid_MaterClass],[Pid_Collection],[Pid_PrimComp],[Pid_Composition],[Pid_Type],[Pid_WarrantyCode],[Pid_WarrantyDecs],[Pid_WarrantyCondition],[PatternRepeat_Qty],[PatternRepeat_Uom],[StdLength_Qty],[StdLength_Uom],[StdWidth_Qty],[StdWidth_Uom],[ActLength_Qty],[ActLength_Uom],[ActWidth_Qty],[ActWidth_Uom],[Heigth_Qty],[Heigth_Uom],[ShippingWeight_Qty],[ShippingWeight_Uom],[FaceWeigth_Qty],[FaceWeigth_Uom],[SellingUnit_Qty],[SellingUnit_Uom],[PrivSupplier],[PrivStyle],[PrivStyleNum],[TransSetPur],[VendorName],[ErrorDate],[BuilderDesc],[BuilderResponse],[PatterDrop_Qty],[PatterDrop_UOM],[PatterLength_Qty],[PatterLength_UOM],[PatterWidth_Qty],[PatterWidth_UOM],[ECUniqueID],[RecoveryFee],[RecoveryFeeUOM]) VALUES (@Tag,@PrCode,@SenderID,@Test,@GS_Date,@GS_Time,@GS_ControlNum,@VersionType,@CurrencyCode,@AccountNum,@PricingGroup,@Manufacturer,@StyleNum,@Backing,@SizeCode,@ManufStyleNum,@ManufStyleName,@EffectiveDate,@PendingDate,@DroppedDate,@BuyingGroup,@ContractPrice,@SellingCompany,@AssocProdNum,@Guage,@Pid_StyleName,@Pid_ColorName,@Pid_ColorNum,@Pid_MaterClass,@Pid_Collection,@Pid_PrimComp,@Pid_Composition,@Pid_Type,@Pid_WarrantyCode,@Pid_WarrantyDecs,@Pid_WarrantyCondition,@PatternRepeat_Qty,@PatternRepeat_Uom,@StdLength_Qty,@StdLength_Uom,@StdWidth_Qty,@StdWidth_Uom,@ActLength_Qty,@ActLength_Uom,@ActWidth_Qty,@ActWidth_Uom,@Heigth_Qty,@Heigth_Uom,@ShippingWeight_Qty,@ShippingWeight_Uom,@FaceWeigth_Qty,@FaceWeigth_Uom,@SellingUnit_Qty,@SellingUnit_Uom,@PrivSupplier,@PrivStyle,@PrivStyleNum,@TransSetPur,@VendorName,@ErrorDate,@BuilderDesc,@BuilderResponse,@PatterDrop_Qty,@PatterDrop_UOM,@PatterLength_Qty,@PatterLength_UOM,@PatterWidth_Qty,@PatterWidth_UOM,@ECUniqueID,@RecoveryFee,@RecoveryFeeUOM)";
							// Unlike the update branch, every listed column is bound whether or
							// not it differs from its cached field, because a new row needs all
							// values. Parameters are matched by name, so the order of these calls
							// must only cover every name in the VALUES list.
							SqlHelper.AddWithValue(dbCommand, "@Tag", Tag);
							SqlHelper.AddWithValue(dbCommand, "@PrCode", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PrCode));
							SqlHelper.AddWithValue(dbCommand, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(dbCommand, "@Test", SqlDbType.VarChar, TEST_SIZE, AbstractBaseModel.EvalSqlString(false, true, Test));
							SqlHelper.AddWithValue(dbCommand, "@GS_Date", GS_Date);
							// GS_Time follows the same null-to-empty rule as in the update branch.
							SqlHelper.AddWithValue(dbCommand, "@GS_Time", SqlDbType.VarChar, GS_TIME_SIZE, GS_Time == null ? "" : GS_Time.ToHHMMSS());
							SqlHelper.AddWithValue(dbCommand, "@GS_ControlNum", SqlDbType.VarChar, GS_CONTROLNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_ControlNum));
							SqlHelper.AddWithValue(dbCommand, "@VersionType", SqlDbType.VarChar, VERSIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, VersionType));
							SqlHelper.AddWithValue(dbCommand, "@CurrencyCode", SqlDbType.VarChar, CURRENCYCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, CurrencyCode));
							SqlHelper.AddWithValue(dbCommand, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, AccountNum));
							SqlHelper.AddWithValue(dbCommand, "@PricingGroup", SqlDbType.VarChar, PRICINGGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, PricingGroup));
							SqlHelper.AddWithValue(dbCommand, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manufacturer));
							SqlHelper.AddWithValue(dbCommand, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StyleNum));
							SqlHelper.AddWithValue(dbCommand, "@Backing", SqlDbType.VarChar, BACKING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Backing));
							SqlHelper.AddWithValue(dbCommand, "@SizeCode", SqlDbType.VarChar, SIZECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeCode));
							SqlHelper.AddWithValue(dbCommand, "@ManufStyleNum", SqlDbType.VarChar, MANUFSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ManufStyleNum));
							SqlHelper.AddWithValue(dbCommand, "@ManufStyleName", SqlDbType.VarChar, MANUFSTYLENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ManufStyleName));
							SqlHelper.AddWithValue(dbCommand, "@EffectiveDate", EffectiveDate);
							SqlHelper.AddWithValue(dbCommand, "@PendingDate", PendingDate);
							SqlHelper.AddWithValue(dbCommand, "@DroppedDate", DroppedDate);
							SqlHelper.AddWithValue(dbCommand, "@BuyingGroup", SqlDbType.VarChar, BUYINGGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuyingGroup));
							// ContractPrice again gets true as the first EvalSqlString argument,
							// matching the update branch.
							SqlHelper.AddWithValue(dbCommand, "@ContractPrice", SqlDbType.VarChar, CONTRACTPRICE_SIZE, AbstractBaseModel.EvalSqlString(true, true, ContractPrice));
							SqlHelper.AddWithValue(dbCommand, "@SellingCompany", SqlDbType.VarChar, SELLINGCOMPANY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingCompany));
							SqlHelper.AddWithValue(dbCommand, "@AssocProdNum", SqlDbType.VarChar, ASSOCPRODNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, AssocProdNum));
							SqlHelper.AddWithValue(dbCommand, "@Guage", SqlDbType.VarChar, GUAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Guage));
							SqlHelper.AddWithValue(dbCommand, "@Pid_StyleName", SqlDbType.VarChar, PID_STYLENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_StyleName));
							SqlHelper.AddWithValue(dbCommand, "@Pid_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_ColorName));
							SqlHelper.AddWithValue(dbCommand, "@Pid_ColorNum", SqlDbType.VarChar, PID_COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_ColorNum));
							SqlHelper.AddWithValue(dbCommand, "@Pid_MaterClass", SqlDbType.VarChar, PID_MATERCLASS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_MaterClass));
							SqlHelper.AddWithValue(dbCommand, "@Pid_Collection", SqlDbType.VarChar, PID_COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Collection));
							SqlHelper.AddWithValue(dbCommand, "@Pid_PrimComp", SqlDbType.VarChar, PID_PRIMCOMP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_PrimComp));
							SqlHelper.AddWithValue(dbCommand, "@Pid_Composition", SqlDbType.VarChar, PID_COMPOSITION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Composition));
							SqlHelper.AddWithValue(dbCommand, "@Pid_Type", SqlDbType.VarChar, PID_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_Type));
							SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyCode", SqlDbType.VarChar, PID_WARRANTYCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyCode));
							SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyDecs", SqlDbType.VarChar, PID_WARRANTYDECS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyDecs));
							SqlHelper.AddWithValue(dbCommand, "@Pid_WarrantyCondition", SqlDbType.VarChar, PID_WARRANTYCONDITION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pid_WarrantyCondition));
							SqlHelper.AddWithValue(dbCommand, "@PatternRepeat_Qty", SqlDbType.VarChar, PATTERNREPEAT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatternRepeat_Qty));
							SqlHelper.AddWithValue(dbCommand, "@PatternRepeat_Uom", SqlDbType.VarChar, PATTERNREPEAT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatternRepeat_Uom));
							SqlHelper.AddWithValue(dbCommand, "@StdLength_Qty", SqlDbType.VarChar, STDLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdLength_Qty));
							SqlHelper.AddWithValue(dbCommand, "@StdLength_Uom", SqlDbType.VarChar, STDLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdLength_Uom));
							SqlHelper.AddWithValue(dbCommand, "@StdWidth_Qty", SqlDbType.VarChar, STDWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdWidth_Qty));
							SqlHelper.AddWithValue(dbCommand, "@StdWidth_Uom", SqlDbType.VarChar, STDWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, StdWidth_Uom));
							SqlHelper.AddWithValue(dbCommand, "@ActLength_Qty", SqlDbType.VarChar, ACTLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActLength_Qty));
							SqlHelper.AddWithValue(dbCommand, "@ActLength_Uom", SqlDbType.VarChar, ACTLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActLength_Uom));
							SqlHelper.AddWithValue(dbCommand, "@ActWidth_Qty", SqlDbType.VarChar, ACTWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActWidth_Qty));
							SqlHelper.AddWithValue(dbCommand, "@ActWidth_Uom", SqlDbType.VarChar, ACTWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActWidth_Uom));
							SqlHelper.AddWithValue(dbCommand, "@Heigth_Qty", SqlDbType.VarChar, HEIGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Heigth_Qty));
							SqlHelper.AddWithValue(dbCommand, "@Heigth_Uom", SqlDbType.VarChar, HEIGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Heigth_Uom));
							SqlHelper.AddWithValue(dbCommand, "@ShippingWeight_Qty", SqlDbType.VarChar, SHIPPINGWEIGHT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingWeight_Qty));
							SqlHelper.AddWithValue(dbCommand, "@ShippingWeight_Uom", SqlDbType.VarChar, SHIPPINGWEIGHT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingWeight_Uom));
							SqlHelper.AddWithValue(dbCommand, "@FaceWeigth_Qty", SqlDbType.VarChar, FACEWEIGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, FaceWeigth_Qty));
							SqlHelper.AddWithValue(dbCommand, "@FaceWeigth_Uom", SqlDbType.VarChar, FACEWEIGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, FaceWeigth_Uom));
							SqlHelper.AddWithValue(dbCommand, "@SellingUnit_Qty", SqlDbType.VarChar, SELLINGUNIT_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingUnit_Qty));
							SqlHelper.AddWithValue(dbCommand, "@SellingUnit_Uom", SqlDbType.VarChar, SELLINGUNIT_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellingUnit_Uom));
							SqlHelper.AddWithValue(dbCommand, "@PrivSupplier", SqlDbType.VarChar, PRIVSUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivSupplier));
							SqlHelper.AddWithValue(dbCommand, "@PrivStyle", SqlDbType.VarChar, PRIVSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyle));
							SqlHelper.AddWithValue(dbCommand, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyleNum));
							SqlHelper.AddWithValue(dbCommand, "@TransSetPur", SqlDbType.VarChar, TRANSSETPUR_SIZE, AbstractBaseModel.EvalSqlString(false, true, TransSetPur));
							SqlHelper.AddWithValue(dbCommand, "@VendorName", SqlDbType.VarChar, VENDORNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, VendorName));
							SqlHelper.AddWithValue(dbCommand, "@ErrorDate", ErrorDate);
							SqlHelper.AddWithValue(dbCommand, "@BuilderDesc", SqlDbType.VarChar, BUILDERDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuilderDesc));
							SqlHelper.AddWithValue(dbCommand, "@BuilderResponse", SqlDbType.VarChar, BUILDERRESPONSE_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuilderResponse));
							SqlHelper.AddWithValue(dbCommand, "@PatterDrop_Qty", SqlDbType.VarChar, PATTERDROP_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterDrop_Qty));
							SqlHelper.AddWithValue(dbCommand, "@PatterDrop_UOM", SqlDbType.VarChar, PATTERDROP_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterDrop_UOM));
							SqlHelper.AddWithValue(dbCommand, "@PatterLength_Qty", SqlDbType.VarChar, PATTERLENGTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterLength_Qty));
							SqlHelper.AddWithValue(dbCommand, "@PatterLength_UOM", SqlDbType.VarChar, PATTERLENGTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterLength_UOM));
							SqlHelper.AddWithValue(dbCommand, "@PatterWidth_Qty", SqlDbType.VarChar, PATTERWIDTH_QTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterWidth_Qty));
							SqlHelper.AddWithValue(dbCommand, "@PatterWidth_UOM", SqlDbType.VarChar, PATTERWIDTH_UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PatterWidth_UOM));
							SqlHelper.AddWithValue(dbCommand, "@ECUniqueID", SqlDbType.VarChar, ECUNIQUEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, ECUniqueID));
							SqlHelper.AddWithValue(dbCommand, "@RecoveryFee", RecoveryFee);
							SqlHelper.AddWithValue(dbCommand, "@RecoveryFeeUOM", SqlDbType.VarChar, RECOVERYFEEUOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecoveryFeeUOM));
							// On success, sqlr.Identity carries the key the database generated for
							// the new row.
							SqlResponse sqlr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbCommand);
							orl.AddResult("Save", sqlr);

							if (!sqlr.IsError)
							{
								// SeqNum must be set before Refresh because Refresh selects by the
								// SeqNum property. In the other order it would query with the old
								// value 0.
								SeqNum = sqlr.Identity;
								// Refresh's result is not checked. If the reload fails, SeqNum
								// holds the new key while _seqNum and the other cached fields keep
								// their pre-insert values, so the next Save takes the update
								// branch against that old cache.
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}

				}
			}
			catch (Exception e)
			{
				// Any exception, whether from PreSave, validation or the database call, is logged
				// and added to orl instead of thrown, so callers must inspect the returned list.
				LOG.Error(e);
				// orl is still null only if the failure came before either branch created it, for
				// example while obtaining the command. ExistsInDatabase then picks the operation
				// recorded in the new list.
				if (orl == null)
					orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}

			// The result is never null: each path builds orl either in a branch or in the catch
			// block.
			return orl;
		}

		/// <summary>
		/// Refresh will attempt to load the <paramref name="EC_832Product" > object with the current 
		/// values of the corresponding row in the [EC_832Product] table in the database based upon
		/// the value of the Primary Key(s).
		/// 
		/// Returns TRUE for success, FALSE for failure
		/// </summary>
		public override bool Refresh()
		{

			// success stays false when no row matches or when anything throws. In both cases this
			// instance is left as it was, except for any values Init had already assigned before
			// an exception.
			bool success = false;

			try
			{
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					// Selects by the current SeqNum property, not by _seqNum, which lets Save
					// point Refresh at a new row by setting SeqNum first.
					dbCommand.CommandText = EC_832Product.BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = dbCommand.ExecuteReader())
					{
						// SeqNum is the primary key, so at most one row can match, and only the
						// first row is read.
						if (rs.Read())
						{
							// Init overwrites both fields and properties, discarding unsaved
							// edits.
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Static method which creates a new <paramref name="EC_832Product" /> object and attempts to 
		/// Load it with the complete current values of the corresponding row in the [EC_832Product] table
		/// in the database based upon the primary key.
		/// 
		/// Returns null if the row being requested cannot be found.
		/// </summary>
		public static EC_832Product Get(int SeqNum)
		{
			// Returns null both when no row has this SeqNum and when the query throws. The two
			// cases differ only in what LOG records.
			EC_832Product ec_832product = null;

			try
			{
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					dbCommand.CommandText = EC_832Product.BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = dbCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							// The internal reader constructor applies the defaults, then Init,
							// then the hooks, for the current row.
							ec_832product = new EC_832Product(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ec_832product = null;
			}

			return ec_832product;
		}

		/// <summary>
		/// Static method which returns a List of <paramref name="EC_832Product" /> 
		/// object(s) matching the given primary keys. If none are found,
		/// an empty List is returned. This method CANNOT return null.
		/// </summary>
		public static List<EC_832Product> Get(List<int> SeqNum)
		{
			// The list starts empty and is replaced by a new empty list on exception, so a failure
			// part-way through reading drops the rows already read.
			List<EC_832Product> ec_832productList = new List<EC_832Product>();

			try
			{
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					dbCommand.CommandText = EC_832Product.BASE_QUERY;
					// BASE_QUERY ends in a space, so WHERE follows directly. AddSqlInClause then
					// receives the prefix @Param, the column [SeqNum] and the key list to complete
					// the condition.
					dbCommand.CommandText += "WHERE ";

					SqlHelper.AddSqlInClause(dbCommand, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = dbCommand.ExecuteReader())
					{
						// Without an ORDER BY, rows arrive in whatever order the database returns
						// them. Keys that have no row are simply absent from the result.
						while (rs.Read())
						{
							ec_832productList.Add(new EC_832Product(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ec_832productList = new List<EC_832Product>();
			}

			return ec_832productList;
		}

		/// <summary>
		/// Loads the values within the <paramref name="EC_832Product" /> object with original
		/// cached values as they were loaded from the database.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every cached field back into its property, including SeqNum and the audit
			// values. Unsaved edits and merged values are dropped, and an immediate Save on a
			// stored row then finds no changed column.
			this.SeqNum = _seqNum;
			this.Tag = _tag;
			this.PrCode = _prCode;
			this.SenderID = _senderID;
			this.Test = _test;
			this.GS_Date = _gS_Date;
			this.GS_Time = _gS_Time;
			this.GS_ControlNum = _gS_ControlNum;
			this.VersionType = _versionType;
			this.CurrencyCode = _currencyCode;
			this.AccountNum = _accountNum;
			this.PricingGroup = _pricingGroup;
			this.Manufacturer = _manufacturer;
			this.StyleNum = _styleNum;
			this.Backing = _backing;
			this.SizeCode = _sizeCode;
			this.ManufStyleNum = _manufStyleNum;
			this.ManufStyleName = _manufStyleName;
			this.EffectiveDate = _effectiveDate;
			this.PendingDate = _pendingDate;
			this.DroppedDate = _droppedDate;
			this.BuyingGroup = _buyingGroup;
			this.ContractPrice = _contractPrice;
			this.SellingCompany = _sellingCompany;
			this.AssocProdNum = _assocProdNum;
			this.Guage = _guage;
			this.Pid_StyleName = _pid_StyleName;
			this.Pid_ColorName = _pid_ColorName;
			this.Pid_ColorNum = _pid_ColorNum;
			this.Pid_MaterClass = _pid_MaterClass;
			this.Pid_Collection = _pid_Collection;
			this.Pid_PrimComp = _pid_PrimComp;
			this.Pid_Composition = _pid_Composition;
			this.Pid_Type = _pid_Type;
			this.Pid_WarrantyCode = _pid_WarrantyCode;
			this.Pid_WarrantyDecs = _pid_WarrantyDecs;
			this.Pid_WarrantyCondition = _pid_WarrantyCondition;
			this.PatternRepeat_Qty = _patternRepeat_Qty;
			this.PatternRepeat_Uom = _patternRepeat_Uom;
			this.StdLength_Qty = _stdLength_Qty;
			this.StdLength_Uom = _stdLength_Uom;
			this.StdWidth_Qty = _stdWidth_Qty;
			this.StdWidth_Uom = _stdWidth_Uom;
			this.ActLength_Qty = _actLength_Qty;
			this.ActLength_Uom = _actLength_Uom;
			this.ActWidth_Qty = _actWidth_Qty;
			this.ActWidth_Uom = _actWidth_Uom;
			this.Heigth_Qty = _heigth_Qty;
			this.Heigth_Uom = _heigth_Uom;
			this.ShippingWeight_Qty = _shippingWeight_Qty;
			this.ShippingWeight_Uom = _shippingWeight_Uom;
			this.FaceWeigth_Qty = _faceWeigth_Qty;
			this.FaceWeigth_Uom = _faceWeigth_Uom;
			this.SellingUnit_Qty = _sellingUnit_Qty;
			this.SellingUnit_Uom = _sellingUnit_Uom;
			this.PrivSupplier = _privSupplier;
			this.PrivStyle = _privStyle;
			this.PrivStyleNum = _privStyleNum;
			this.TransSetPur = _transSetPur;
			this.VendorName = _vendorName;
			this.ErrorDate = _errorDate;
			this.BuilderDesc = _builderDesc;
			this.BuilderResponse = _builderResponse;
			this.PatterDrop_Qty = _patterDrop_Qty;
			this.PatterDrop_UOM = _patterDrop_UOM;
			this.PatterLength_Qty = _patterLength_Qty;
			this.PatterLength_UOM = _patterLength_UOM;
			this.PatterWidth_Qty = _patterWidth_Qty;
			this.PatterWidth_UOM = _patterWidth_UOM;
			this.ECUniqueID = _eCUniqueID;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
			this.RecoveryFee = _recoveryFee;
			this.RecoveryFeeUOM = _recoveryFeeUOM;
		}


		// NON-DYNAMIC CODE

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, orl is created up front, so the catch block always has a list to add
			// to.
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

            try
            {
                using (SqlCommand dbCommand = DbLogon.SqlCommand)
                {
                    // Validation runs against the delete operation's rules. With skipValidation
                    // true, the DELETE is attempted straight away.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Delete does not check ExistsInDatabase, so with SeqNum 0 the statement still
                    // runs, targeting SeqNum 0.
                    if (!orl.IsError)
                    {
                        dbCommand.CommandText = "DELETE FROM [dbo].[EC_832Product] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);

                        SqlResponse sqlr = SqlHelper.ExecuteDeleteWithErrorReporting(dbCommand);
                        orl.AddResult("Delete", sqlr);

                        // PostDelete runs before the success check, so it sees the result whether
                        // or not the delete worked, and it sees SeqNum before it is cleared.
                        PostDelete(orl);
                        if (!sqlr.IsError)
                        {
                            // Clearing both the property and the field makes the object read as
                            // new. The data columns are kept, so a later Save inserts them as a
                            // new row with a new SeqNum.
                            SeqNum = _seqNum = 0;

                            // The audit pairs are cleared too because they belonged to the deleted
                            // row. An insert does not write them, and the Refresh after it reloads
                            // them.
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
			}
			catch (Exception e)
			{
				// As in Save, exceptions are logged and returned in orl instead of thrown.
				LOG.Error(e);
				orl.AddResult("Delete", e);
			}

			return orl;
		}

		public override string ToString()
		{
			// Returns the same text for every instance; DefaultFriendlyIdentity gives the key.
			return "EC_832Product";
		}

		public override bool Equals(object obj)
		{
			// Equality depends on SeqNum alone. Two instances with different data but the same key
			// are equal, and so are any two unsaved instances, since both have SeqNum 0. The is
			// test also accepts subclasses.
			return ( (obj != null) && (obj is EC_832Product) && (((EC_832Product) obj).SeqNum.Equals(this.SeqNum)));
		}

		public override int GetHashCode()
		{
			// Hashes only SeqNum, consistent with Equals. Because Save and Delete change SeqNum,
			// the hash code changes with them, so an instance held in a hash-based collection
			// across those calls stays filed under its old value.
			return SeqNum.GetHashCode();
		}

	}
}
