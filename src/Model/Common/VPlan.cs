/*
 * Maps one row of the VPlan table to an object and runs its database reads and writes through
 * SqlCommand objects from DbLogon. Each column is held twice: a public property that callers edit,
 * and a private underscore field that holds the last values read from or written to the database.
 * Save compares the two layers to build an UPDATE that sets only changed columns, or runs an
 * INSERT when PlanID is 0. After a successful write it calls Refresh, which reloads the row
 * through Init and so resets both layers. Init reads columns by position, so it must match the
 * column order of BASE_QUERY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This class represents a VPlan (database table = VPlan).
	/// </summary>
	public class VPlan : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete log each exception here and then return a
		/// fallback value instead of rethrowing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(VPlan).FullName);

		// Overall, common attributes...
		public static readonly String   TABLE							 = "VPlan";
		/// <summary>
		/// The SQL text in this class writes column names out as literals and does not use these
		/// constants, so renaming a column means changing both the constant and the SQL strings.
		/// </summary>
		public static readonly String   CN_PlanID                        = "PlanID";                        
		public static readonly String   CN_ProjectID                     = "ProjectID";                     
		public static readonly String   CN_PlanName                      = "PlanName";                      
		public static readonly String   CN_Units                         = "Units";                         
		public static readonly String   CN_Note                          = "Note";                          
		public static readonly String   CN_InternalNote                  = "InternalNote";                  
		public static readonly String   CN_ExternalNote                  = "ExternalNote";
		public static readonly String   CN_BlueprintDate                 = "BlueprintDate";                 
		public static readonly String   CN_FloorPlanFile                 = "FloorPlanFile";                 
		public static readonly String   CN_UnusedString                  = "UnusedString";
		public static readonly String   CN_CptMaxTSeam                   = "CptMaxTSeam";                   
		public static readonly String   CN_BrbrMaxTSeam                  = "BrbrMaxTSeam";                  
		public static readonly String   CN_SVMaxTSeam                    = "SVMaxTSeam";
		public static readonly String   CN_OrderQty50                    = "OrderQty50";                    
		public static readonly String   CN_OrderQty100                   = "OrderQty100";                   
		public static readonly String   CN_OrderQty150                   = "OrderQty150";                   
		public static readonly String   CN_OrderQty200                   = "OrderQty200";                   
		public static readonly String   CN_OrderQty300                   = "OrderQty300";                   
		public static readonly String   CN_OrderQtyOver300               = "OrderQtyOver300";
		public static readonly String   CN_InsertedBy                    = "InsertedBy";                    
		public static readonly String   CN_InsertedDateTime              = "InsertedDateTime";              
		public static readonly String   CN_LastChangedBy                 = "LastChangedBy";                 
		public static readonly String   CN_LastChangedDateTime           = "LastChangedDateTime";           
   		/// <summary>
   		/// The 35, 254, 200, 200 and 500 lengths also appear as literals in the VarChar parameters
   		/// built in Save, so a size change has to be made in both places.
   		/// </summary>
   		public static readonly int      PLANNAME_SIZE                    = 35;
		public static readonly int      NOTE_SIZE                        = 254;
		public static readonly int      INTERNALNOTE_SIZE                = 200;
		public static readonly int      EXTERNALNOTE_SIZE                = 200;
   		public static readonly int      BLUEPRINTDATE_SIZE               = 9;     // Size for Date class.
		public static readonly int      FLOORPLANFILE_SIZE               = 500;
		/// <summary>
		/// Save never writes InsertedBy or LastChangedBy, so these two sizes are not used by any
		/// statement in this class.
		/// </summary>
		public static readonly int      INSERTEDBY_SIZE                  = 100;
		public static readonly int      LASTCHANGEDBY_SIZE               = 100;

		// Cached (as persisted) values...
		private int _planID;
		/// <summary>
		/// These fields are the persisted snapshot that Save compares against. Only the
		/// constructors, Init and Delete assign them, so edits made through the properties stay
		/// pending until a save followed by a refresh.
		/// </summary>
		private int _projectID;
		private String _planName;
		private int _units;
		private String _note;
		private String _internalNote;
		private String _externalNote;
		/// <summary>
		/// Date is a reference type here, so null means no blueprint date has been set.
		/// </summary>
		private Date _blueprintDate;
		private String _floorPlanFile;
		private String _unusedString;
		private bool _cptMaxTSeam;
		private bool _brbrMaxTSeam;
		private bool _sVMaxTSeam;
		private double _orderQty50;
		private double _orderQty100;
		private double _orderQty150;
		private double _orderQty200;
		private double _orderQty300;
		private double _orderQtyOver300;
		private String _insertedBy;
		/// <summary>
		/// Both audit timestamps stay null on a new instance and are filled only when Init reads
		/// them from the row.
		/// </summary>
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Internal, class query attributes ...

		internal static String BASE_QUERY = "SELECT " +
											"[VPlan].[PlanID],[VPlan].[ProjectID],[VPlan].[PlanName],[VPlan].[Units],[VPlan].[Note],"  +
											"[VPlan].[InternalNote],[VPlan].[ExternalNote],[VPlan].[BlueprintDate],[VPlan].[FloorPlanFile],"  +
											"[VPlan].[UnusedString],[VPlan].[CptMaxTSeam],[VPlan].[BrbrMaxTSeam],[VPlan].[SVMaxTSeam],"  +
											"[VPlan].[OrderQty50],[VPlan].[OrderQty100],[VPlan].[OrderQty150],[VPlan].[OrderQty200],"  +
											"[VPlan].[OrderQty300],[VPlan].[OrderQtyOver300],[VPlan].[InsertedBy],"  +
											"[VPlan].[InsertedDateTime],[VPlan].[LastChangedBy],[VPlan].[LastChangedDateTime] " +
											"FROM [dbo].[VPlan] WITH(NOLOCK) ";


		/// <summary>
		/// Constructor for a new VPlan with nullable attributes set to null.
		/// </summary>
		public VPlan() : base()
		{
			// Both layers get the same defaults, so a fresh instance shows no difference between
			// properties and cache. An insert sends every column anyway, so this matters only if
			// PlanID is later set.
			_planID = 0;
			PlanID = _planID;
			_projectID = 0;
			ProjectID = _projectID;
			_planName = "";
			PlanName = _planName;
			_units = 0;
			Units = _units;
			_note = "";
			Note = _note;
			_internalNote = "";
			InternalNote = _internalNote;
			_externalNote = "";
			ExternalNote = _externalNote;
			_blueprintDate = null;
			BlueprintDate = _blueprintDate;
			_floorPlanFile = "";
			FloorPlanFile = _floorPlanFile;
			_unusedString = "";
			UnusedString = _unusedString;
			_cptMaxTSeam = false;
			CptMaxTSeam = _cptMaxTSeam;
			_brbrMaxTSeam = false;
			BrbrMaxTSeam = _brbrMaxTSeam;
			_sVMaxTSeam = false;
			SVMaxTSeam = _sVMaxTSeam;
			_orderQty50 = 0.0;
			OrderQty50 = _orderQty50;
			_orderQty100 = 0.0;
			OrderQty100 = _orderQty100;
			_orderQty150 = 0.0;
			OrderQty150 = _orderQty150;
			_orderQty200 = 0.0;
			OrderQty200 = _orderQty200;
			_orderQty300 = 0.0;
			OrderQty300 = _orderQty300;
			_orderQtyOver300 = 0.0;
			OrderQtyOver300 = _orderQtyOver300;
			_insertedBy = "";
			InsertedBy = _insertedBy;
			_insertedDateTime = null;
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = "";
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = null;
			LastChangedDateTime = _lastChangedDateTime;
			// Only the parameterless constructor passes true. The copy, reader and Merge paths
			// pass false after filling their values.
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor for a VPlan.
		/// </summary>
		/// <param name="vplan">The target VPlan to copy.</param>
		/// <param name="clearPrimaryKey">By default, we clear the Primary Key on copy, but the caller can choose to not do that.</param>
		public VPlan(VPlan vplan, bool clearPrimaryKey = true) : this()
		{
			// When the source is null, the copy keeps the defaults from this(), and only the
			// AddOnInit(true) call from that constructor has run.
			if (vplan != null) {
				if (!clearPrimaryKey) {
					// Keeping the key makes ExistsInDatabase true, so the copy's Save updates the
					// source's row instead of inserting a new one.
					PlanID = _planID = vplan.PlanID;
				}
				// Each value goes into both the property and the cache, so the copy starts with no
				// pending changes relative to the source. With the key kept, a later Save sends
				// only edits made after copying.
				ProjectID = _projectID = vplan.ProjectID;
				PlanName = _planName = vplan.PlanName;
				Units = _units = vplan.Units;
				Note = _note = vplan.Note;
				InternalNote = _internalNote = vplan.InternalNote;
				ExternalNote = _externalNote = vplan.ExternalNote;
				// The assignment copies the reference, so the copy and the source share the same
				// Date object.
				BlueprintDate = _blueprintDate = vplan.BlueprintDate;
				FloorPlanFile = _floorPlanFile = vplan.FloorPlanFile;
				UnusedString = _unusedString = vplan.UnusedString;
				CptMaxTSeam = _cptMaxTSeam = vplan.CptMaxTSeam;
				BrbrMaxTSeam = _brbrMaxTSeam = vplan.BrbrMaxTSeam;
				SVMaxTSeam = _sVMaxTSeam = vplan.SVMaxTSeam;
				OrderQty50 = _orderQty50 = vplan.OrderQty50;
				OrderQty100 = _orderQty100 = vplan.OrderQty100;
				OrderQty150 = _orderQty150 = vplan.OrderQty150;
				OrderQty200 = _orderQty200 = vplan.OrderQty200;
				OrderQty300 = _orderQty300 = vplan.OrderQty300;
				OrderQtyOver300 = _orderQtyOver300 = vplan.OrderQtyOver300;
				// The audit values are copied for display only; the INSERT branch of Save does not
				// write them.
				InsertedBy = _insertedBy = vplan.InsertedBy;
				InsertedDateTime = _insertedDateTime = vplan.InsertedDateTime;
				LastChangedBy = _lastChangedBy = vplan.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = vplan.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		// Build from a DataReader...
		internal VPlan(SqlDataReader rs) : this() {
			// The reader must already be positioned on a row, meaning Read returned true. Get and
			// Get(List) only call this after a successful Read.
			Init(rs);
			AddOnInit(false);
		}
		private void Init(SqlDataReader rs) {
			// Each read both sets the property and refreshes the cache, so after Init the object
			// has no pending changes. Ordinals follow BASE_QUERY, for example 7 is BlueprintDate
			// and 20 is InsertedDateTime.
			PlanID = _planID = rs.GetInt32(0);
			ProjectID = _projectID = rs.GetInt32(1);
			// SqlDataReader.GetString throws on a database NULL, so every column read this way
			// must hold a non-null value.
			PlanName = _planName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Units = _units = rs.GetInt32(3);
			Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InternalNote = _internalNote = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			ExternalNote = _externalNote = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			// The blueprint date is stored as text and parsed back into a Date.
			BlueprintDate = _blueprintDate = Date.DateFromString(rs.GetString(7));  // We assume it is persisted correctly because it IS a date.
			FloorPlanFile = _floorPlanFile = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			// The three flag columns are read as bytes and converted to bool, with false as the
			// fallback value passed to ConvertType.
			CptMaxTSeam = _cptMaxTSeam = Utilities.ConvertType<Boolean>(rs.GetByte(10),false);
			BrbrMaxTSeam = _brbrMaxTSeam = Utilities.ConvertType<Boolean>(rs.GetByte(11),false);
			SVMaxTSeam = _sVMaxTSeam = Utilities.ConvertType<Boolean>(rs.GetByte(12),false);
			OrderQty50 = _orderQty50 = rs.GetDouble(13);
			OrderQty100 = _orderQty100 = rs.GetDouble(14);
			OrderQty150 = _orderQty150 = rs.GetDouble(15);
			OrderQty200 = _orderQty200 = rs.GetDouble(16);
			OrderQty300 = _orderQty300 = rs.GetDouble(17);
			OrderQtyOver300 = _orderQtyOver300 = rs.GetDouble(18);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			// Only the two audit timestamps are read as nullable, and they match the DateTime?
			// fields.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
		}

		// Merge with in memory copy...
		public void Merge(VPlan vplan)
		{
			// Merge writes only the public properties and leaves the cache and PlanID alone. Any
			// value that differs from the cache therefore becomes a pending change for the next
			// Save's UPDATE.
			if (vplan != null) {
				ProjectID = vplan.ProjectID;
				PlanName = vplan.PlanName;
				Units = vplan.Units;
				Note = vplan.Note;
				InternalNote = vplan.InternalNote;
				ExternalNote = vplan.ExternalNote;
				BlueprintDate = vplan.BlueprintDate;
				FloorPlanFile = vplan.FloorPlanFile;
				UnusedString = vplan.UnusedString;
				CptMaxTSeam = vplan.CptMaxTSeam;
				BrbrMaxTSeam = vplan.BrbrMaxTSeam;
				SVMaxTSeam = vplan.SVMaxTSeam;
				OrderQty50 = vplan.OrderQty50;
				OrderQty100 = vplan.OrderQty100;
				OrderQty150 = vplan.OrderQty150;
				OrderQty200 = vplan.OrderQty200;
				OrderQty300 = vplan.OrderQty300;
				OrderQtyOver300 = vplan.OrderQtyOver300;
				// The audit properties are overwritten too. LastChangedDateTime feeds the
				// concurrency check in Save, so merging in another instance's timestamp changes
				// which row version the UPDATE will match.
				InsertedBy = vplan.InsertedBy;
				InsertedDateTime = vplan.InsertedDateTime;
				LastChangedBy = vplan.LastChangedBy;
				LastChangedDateTime = vplan.LastChangedDateTime;
			}
			// This call runs even when vplan is null, because it sits outside the null check.
			AddOnInit(false);
		}


		/// <summary>
		/// Passthrough for the VPlanID in the database.
		/// </summary>
		public int PlanID { get; internal set; }

		/// <summary>
		/// Accessor for the _ProjectID attribute.
		/// </summary>
		public int ProjectID { get; set; }

		/// <summary>
		/// Accessor for the _PlanName attribute.
		/// </summary>
		public String PlanName { get; set; }

		/// <summary>
		/// Accessor for the _Units attribute.
		/// </summary>
		public int Units { get; set; }

		/// <summary>
		/// Accessor for the _Note attribute.
		/// </summary>
		public String Note { get; set; }

		/// <summary>
		/// Accessor for the _InternalNote attribute.
		/// </summary>
		public String InternalNote { get; set; }

		/// <summary>
		/// Accessor for the _ExternalNote attribute.
		/// </summary>
		public String ExternalNote { get; set; }

		/// <summary>
		/// Accessor for the _BlueprintDate attribute.
		/// </summary>
		public Date BlueprintDate { get; set; }

		/// <summary>
		/// Accessor for the _FloorPlanFile attribute.
		/// </summary>
		public String FloorPlanFile { get; set; }

		/// <summary>
		/// Accessor for the _UnusedString attribute.
		/// </summary>
		public String UnusedString { get; set; }

		/// <summary>
		/// Accessor for the _CptMaxTSeam attribute.
		/// </summary>
		public bool CptMaxTSeam { get; set; }

		/// <summary>
		/// Accessor for the _BrbrMaxTSeam attribute.
		/// </summary>
		public bool BrbrMaxTSeam { get; set; }

		/// <summary>
		/// Accessor for the _SVMaxTSeam attribute.
		/// </summary>
		public bool SVMaxTSeam { get; set; }

		/// <summary>
		/// Accessor for the _OrderQty50 attribute.
		/// </summary>
		public double OrderQty50 { get; set; }

		/// <summary>
		/// Accessor for the _OrderQty100 attribute.
		/// </summary>
		public double OrderQty100 { get; set; }

		/// <summary>
		/// Accessor for the _OrderQty150 attribute.
		/// </summary>
		public double OrderQty150 { get; set; }

		/// <summary>
		/// Accessor for the _OrderQty200 attribute.
		/// </summary>
		public double OrderQty200 { get; set; }

		/// <summary>
		/// Accessor for the _OrderQty300 attribute.
		/// </summary>
		public double OrderQty300 { get; set; }

		/// <summary>
		/// Accessor for the _OrderQtyOver300 attribute.
		/// </summary>
		public double OrderQtyOver300 { get; set; }

		/// <summary>
		/// Accessor for the _InsertedBy attribute.
		/// </summary>
		public String InsertedBy { get; internal set; }

		/// <summary>
		/// Accessor for the _InsertedDateTime attribute.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Accessor for the _LastChangedBy attribute.
		/// </summary>
		public String LastChangedBy { get; internal set; }

		/// <summary>
		/// Accessor for the _LastChangedDateTime attribute.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A PlanID of 0 means the row has never been inserted, or was deleted through Delete,
		/// which resets the key to 0.
		/// </summary>
		public override bool ExistsInDatabase {
			get {
				return PlanID != 0;
			}
		}

		public override bool IsInsert {
			get {
				// Save uses ExistsInDatabase directly, and this property is its inverse: true
				// exactly when PlanID is 0.
				return !this.ExistsInDatabase;
			}
		}

		public override String DefaultFriendlyIdentity {
			get {
				// An unsaved instance reports "0".
				return PlanID.ToString();
			}
		}

		public override String DefaultFriendlyName {
			get {
				// Every instance returns the same table name, "VPlan".
				return VPlan.TABLE;
			}
		}

		
		/// <summary>
		/// Method to save (insert or update) a VPlan (it is saved to the database that is configured for the application).
		/// </summary>
		/// <param name="skipValidation">When true, the Valdiation is skipped.</param>
		/// <returns>An OperationResponseList</returns>
		/// <remarks>Must use Valdiation.AsString or Validation.ValidationErrorsForDisplay to get validation messages, not Operation.AsString!</remarks>
		public override OperationResponseList Save(bool skipValidation = false) {

			// retVal stays null until a branch picks Update or Insert, and the catch block relies
			// on that to build its own response.
			OperationResponseList retVal = null;
			IDataValidator validator = null;
			try {
				// The command is disposed when the using block ends, on both branches and when an
				// exception is thrown.
				using (SqlCommand cmd = DbLogon.SqlCommand) {

					if (ExistsInDatabase) {

						retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation and before any SQL is built, in both
						// branches.
						PreSave(retVal, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							// When skipValidation is true, no validator is created and
							// retVal.Validation is never assigned here.
							retVal.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!retVal.IsError) {

							// FirstUpdateValue decides whether a comma goes before the next
							// assignment, and NeedToSave records whether any column changed.
							bool FirstUpdateValue = true;
							bool NeedToSave = false;
							cmd.CommandText = "UPDATE [dbo].[VPlan] SET ";
							// Each block compares a property with its cached field and appends an
							// assignment only on a difference. For example, if only Units and Note
							// changed, the text becomes "UPDATE [dbo].[VPlan] SET
							// [Units]=@Units,[Note]=@Note" before the WHERE clause is added.
							if (this.ProjectID != _projectID) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[ProjectID]=@ProjectID";
								SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.PlanName != _planName) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[PlanName]=@PlanName";
								// String columns are sent as VarChar with the same length as the
								// matching _SIZE constant, for example 35 for PlanName.
								SqlHelper.AddWithValue(cmd, "@PlanName", SqlDbType.VarChar, 35, AbstractBaseModel.EvalSqlString(false, true, this.PlanName));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.Units != _units) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", this.Units);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.Note != _note) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[Note]=@Note";
								SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, 254, AbstractBaseModel.EvalSqlString(false, true, this.Note));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.InternalNote != _internalNote) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[InternalNote]=@InternalNote";
								SqlHelper.AddWithValue(cmd, "@InternalNote", SqlDbType.VarChar, 200, AbstractBaseModel.EvalSqlString(false, true, this.InternalNote));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.ExternalNote != _externalNote) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[ExternalNote]=@ExternalNote";
								SqlHelper.AddWithValue(cmd, "@ExternalNote", SqlDbType.VarChar, 200, AbstractBaseModel.EvalSqlString(false, true, this.ExternalNote));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							// Unlike the strings, the date is added without an explicit SqlDbType
							// or length.
							if (this.BlueprintDate != _blueprintDate) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[BlueprintDate]=@BlueprintDate";
								SqlHelper.AddWithValue(cmd, "@BlueprintDate", this.BlueprintDate);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.FloorPlanFile != _floorPlanFile) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[FloorPlanFile]=@FloorPlanFile";
								SqlHelper.AddWithValue(cmd, "@FloorPlanFile", SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString(false, true, this.FloorPlanFile));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.UnusedString != _unusedString) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[UnusedString]=@UnusedString";
								// UnusedString is sent as a one-character Char parameter.
								SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.CptMaxTSeam != _cptMaxTSeam) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[CptMaxTSeam]=@CptMaxTSeam";
								SqlHelper.AddWithValue(cmd, "@CptMaxTSeam", this.CptMaxTSeam);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.BrbrMaxTSeam != _brbrMaxTSeam) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[BrbrMaxTSeam]=@BrbrMaxTSeam";
								SqlHelper.AddWithValue(cmd, "@BrbrMaxTSeam", this.BrbrMaxTSeam);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.SVMaxTSeam != _sVMaxTSeam) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[SVMaxTSeam]=@SVMaxTSeam";
								SqlHelper.AddWithValue(cmd, "@SVMaxTSeam", this.SVMaxTSeam);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							// The order quantities are doubles, so any exact difference from the
							// cached value, however small, counts as a change.
							if (this.OrderQty50 != _orderQty50) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQty50]=@OrderQty50";
								SqlHelper.AddWithValue(cmd, "@OrderQty50", this.OrderQty50);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.OrderQty100 != _orderQty100) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQty100]=@OrderQty100";
								SqlHelper.AddWithValue(cmd, "@OrderQty100", this.OrderQty100);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.OrderQty150 != _orderQty150) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQty150]=@OrderQty150";
								SqlHelper.AddWithValue(cmd, "@OrderQty150", this.OrderQty150);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.OrderQty200 != _orderQty200) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQty200]=@OrderQty200";
								SqlHelper.AddWithValue(cmd, "@OrderQty200", this.OrderQty200);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.OrderQty300 != _orderQty300) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQty300]=@OrderQty300";
								SqlHelper.AddWithValue(cmd, "@OrderQty300", this.OrderQty300);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							if (this.OrderQtyOver300 != _orderQtyOver300) {
								cmd.CommandText += (FirstUpdateValue ? "" : ",") + "[OrderQtyOver300]=@OrderQtyOver300";
								SqlHelper.AddWithValue(cmd, "@OrderQtyOver300", this.OrderQtyOver300);
								FirstUpdateValue = false;
								NeedToSave = true;
							}
							// WHERE clause with an optimistic concurrency check on LastChangedDateTime.
							cmd.CommandText += " WHERE [PlanID]=@PlanID ";
							// The key parameter and WHERE clause are added whether or not anything
							// changed, but the command runs only when NeedToSave is true.
							SqlHelper.AddWithValue(cmd, "@PlanID", this.PlanID);
							// If another save changed the row's LastChangedDateTime since this
							// object loaded it, the WHERE clause matches no row. A null timestamp
							// needs IS NULL because "= NULL" never matches in SQL.
							if (LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When no column changed, no statement runs and no "Save" result is
							// added, but PostSave below still runs.
							if (NeedToSave) {
								SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								retVal.AddResult("Save", updateResult);
								if (!updateResult.IsError) {
									// Refresh reloads both layers from the row, so the cache
									// matches what was written and the audit columns take the
									// database values. Its return value is not checked.
									this.Refresh();
								}
							}
							PostSave(retVal, skipValidation);
						}

					} else {

						retVal = new OperationResponseList(ModelOperation.Insert,skipValidation,this);
						// As in the update branch, PreSave runs before validation and before the
						// SQL is built.
						PreSave(retVal, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							retVal.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!retVal.IsError) {

						// PlanID and the four audit columns are left out of the insert. PlanID
						// comes back as the identity value, and the audit columns are read back by
						// Refresh.
						cmd.CommandText = "INSERT INTO [dbo].[VPlan] (" +
							"[ProjectID],[PlanName],[Units],[Note],[InternalNote],[ExternalNote],[BlueprintDate],[FloorPlanFile],"+
							"[UnusedString],[CptMaxTSeam],[BrbrMaxTSeam],[SVMaxTSeam],[OrderQty50],[OrderQty100],[OrderQty150],[OrderQty200],"+
							"[OrderQty300],[OrderQtyOver300]" +
							") VALUES ("+
							"@ProjectID,@PlanName,@Units,@Note,@InternalNote,@ExternalNote,@BlueprintDate,@FloorPlanFile,"+
							"@UnusedString,@CptMaxTSeam,@BrbrMaxTSeam,@SVMaxTSeam,@OrderQty50,@OrderQty100,@OrderQty150,@OrderQty200,"+
							"@OrderQty300,@OrderQtyOver300)";
						// The insert sends every writable column, whatever the cache holds.
						SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
						SqlHelper.AddWithValue(cmd, "@PlanName", SqlDbType.VarChar, 35, AbstractBaseModel.EvalSqlString(false, true, PlanName));
						SqlHelper.AddWithValue(cmd, "@Units", Units);
						SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, 254, AbstractBaseModel.EvalSqlString(false, true, Note));
						SqlHelper.AddWithValue(cmd, "@InternalNote", SqlDbType.VarChar, 200, AbstractBaseModel.EvalSqlString(false, true, InternalNote));
						SqlHelper.AddWithValue(cmd, "@ExternalNote", SqlDbType.VarChar, 200, AbstractBaseModel.EvalSqlString(false, true, ExternalNote));
						SqlHelper.AddWithValue(cmd, "@BlueprintDate", BlueprintDate);
						SqlHelper.AddWithValue(cmd, "@FloorPlanFile", SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString(false, true, FloorPlanFile));
						SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, UnusedString));
						SqlHelper.AddWithValue(cmd, "@CptMaxTSeam", CptMaxTSeam);
						SqlHelper.AddWithValue(cmd, "@BrbrMaxTSeam", BrbrMaxTSeam);
						SqlHelper.AddWithValue(cmd, "@SVMaxTSeam", SVMaxTSeam);
						SqlHelper.AddWithValue(cmd, "@OrderQty50", OrderQty50);
						SqlHelper.AddWithValue(cmd, "@OrderQty100", OrderQty100);
						SqlHelper.AddWithValue(cmd, "@OrderQty150", OrderQty150);
						SqlHelper.AddWithValue(cmd, "@OrderQty200", OrderQty200);
						SqlHelper.AddWithValue(cmd, "@OrderQty300", OrderQty300);
						SqlHelper.AddWithValue(cmd, "@OrderQtyOver300", OrderQtyOver300);
	                    
							// The helper returns the generated identity, which becomes the new key
							// below.
							SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retVal.AddResult("Save",insertResult);
							if (!insertResult.IsError) {
								// PlanID must be set before Refresh, because Refresh selects by
								// PlanID. With PlanID still 0 it would find no row and leave the
								// cache at its defaults.
								this.PlanID = insertResult.Identity;
								this.Refresh();
							}

							PostSave(retVal, skipValidation);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				if (retVal == null) {
					// retVal is still null when the exception came before a branch created it, for
					// example while getting the command. ExistsInDatabase then picks the operation
					// to report.
					retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				retVal.AddResult("Save",ex);
			}
			return retVal;
		}
		/// <summary>
		/// Refresh returns true only when the row is found. It then overwrites both layers through
		/// Init, which discards any unsaved edits. When no row is found or an error is logged, it
		/// returns false and leaves the object unchanged.
		/// </summary>
		public override bool Refresh() {
			bool success = false;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = VPlan.BASE_QUERY + "WHERE " +
						"[PlanID]=@PlanID";
					SqlHelper.AddWithValue(cmd, "@PlanID", this.PlanID);

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read())
						{
							this.Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Get returns null both when no row has this PlanID and when the query throws. The
		/// exception is logged, so the two cases look the same to the caller.
		/// </summary>
		public static VPlan Get(int PlanID) {
			VPlan retVal = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = VPlan.BASE_QUERY + "WHERE " +
						"[PlanID]=@PlanID";
					SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							retVal = new VPlan(rs);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// Get(List) returns one VPlan per row read. The query has no ORDER BY, so the result order
		/// need not follow the input list.
		/// </summary>
		public static List<VPlan> Get(List<int> PlanID) {
			List<VPlan> retVal = new List<VPlan>();
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = VPlan.BASE_QUERY + "WHERE ";
					// The filter on [PlanID] is built from the list, with parameter names based on
					// "@Param".
					SqlHelper.AddSqlInClause(cmd, "@Param", "[PlanID]", PlanID);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							retVal.Add(new VPlan(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				// On an error, any rows already read are dropped and an empty list is returned.
				retVal = new List<VPlan>();
			}
			return retVal;
		}

		/// <summary>
		/// ResetFromCached puts every property, PlanID included, back to the last persisted
		/// snapshot, which discards pending edits and merged values.
		/// </summary>
		public void ResetFromCached()
		{
			PlanID = _planID;
			ProjectID = _projectID;
			PlanName = _planName;
			Units = _units;
			Note = _note;
			InternalNote = _internalNote;
			ExternalNote = _externalNote;
			BlueprintDate = _blueprintDate;
			FloorPlanFile = _floorPlanFile;
			UnusedString = _unusedString;
			CptMaxTSeam = _cptMaxTSeam;
			BrbrMaxTSeam = _brbrMaxTSeam;
			SVMaxTSeam = _sVMaxTSeam;
			OrderQty50 = _orderQty50;
			OrderQty100 = _orderQty100;
			OrderQty150 = _orderQty150;
			OrderQty200 = _orderQty200;
			OrderQty300 = _orderQty300;
			OrderQtyOver300 = _orderQtyOver300;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}


		public override OperationResponseList Delete(bool skipValidation = false) {
			// Unlike Save, the response list is created up front, so the catch block always has
			// one to add the exception to.
			OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						// Validation runs with the Delete operation and can stop the DELETE
						// through the IsError check below.
						retVal.Validation = validator.Validate(ModelOperation.Delete);
					}


					if (!retVal.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[VPlan] WHERE [PlanID]=@PlanID";
						SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
						SqlResponse delResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						retVal.AddResult("Delete",delResult);
						// PostDelete runs after the delete attempt whether or not the helper
						// reported an error.
						PostDelete(retVal);
						if (!delResult.IsError) {
							// Clearing the key makes ExistsInDatabase false. The non-key data
							// stays in place, so a later Save would insert it again as a new row
							// with a new PlanID.
							this.PlanID = _planID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				retVal.AddResult("Delete",ex);
			}
			return retVal;
		}

		public override String ToString() {
			// Every instance returns the same text, whatever its key.
			return "VPlan";
		}

		public override bool Equals(Object obj) {
			// Equality depends only on PlanID, so two instances that have never been saved, both
			// with key 0, compare as equal.
			return (obj != null && obj is VPlan && ((VPlan)obj).PlanID == PlanID);
		}

		public override int GetHashCode() {
			// The hash uses the same PlanID as Equals, so equal objects always hash alike. It
			// changes when Save inserts or Delete resets the key, so an instance should not be
			// moved through those calls while it sits in a hashed collection.
			return PlanID.GetHashCode();
		}

	}

}
