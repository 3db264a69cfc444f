/*
 * Maps one row of [dbo].[VOptionTakeoff] to an object that can be loaded, edited, saved and
 * deleted through ADO.NET. Each column is held twice: a public property with the current value,
 * and a private underscore field with the value last loaded or set at construction. Save compares
 * the two so that an UPDATE sends only the changed columns. Rows come in through the SqlDataReader
 * constructor or through Refresh, and both call Init, which sets property and cache from the
 * reader by ordinal. A nonzero ItemID marks a stored row: Save inserts when it is zero, takes back
 * the identity and reloads through Refresh, while Delete sets ItemID back to zero.
 */
namespace Zenlavo.Model.Common {
	using Zenlavo.Utility;
	using Zenlavo.Database;

	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using NLog;
	using Zenlavo.Model.Validation;

	/// <summary>
    /// Table: [dbo].[VOptionTakeoff]
    /// Primary Key(s): ItemID
    ///  Has Identity column: ItemID
	/// </summary>
	public class VOptionTakeoff : AbstractModel {
		//
		// PUBLIC CONSTANTS
		//

		public static readonly string TABLE="VOptionTakeoff";

		/// <summary>
		/// Column names of the row, spelled as they appear in BASE_QUERY and in the SQL that Save
		/// and Delete build.
		/// </summary>
		public static readonly string CN_ItemID="ItemID";
		public static readonly string CN_ProjectID="ProjectID";
		public static readonly string CN_PlanID="PlanID";
		public static readonly string CN_Option="Option";
		public static readonly string CN_Item="Item";
		public static readonly string CN_StandardOptionCategoryID="StandardOptionCategoryID";
		public static readonly string CN_StandardOptionCategory="StandardOptionCategory";
		public static readonly string CN_Measure="Measure";
		public static readonly string CN_Size="Size";
		public static readonly string CN_Sort="Sort";
		public static readonly string CN_UnusedString="UnusedString";
		public static readonly string CN_StandardPriceMaterial="StandardPriceMaterial";
		public static readonly string CN_StandardPriceLabor="StandardPriceLabor";
		public static readonly string CN_StandardDeductMaterial="StandardDeductMaterial";
		public static readonly string CN_StandardDeductLabor="StandardDeductLabor";
		public static readonly string CN_TakeoffID="TakeoffID";
		public static readonly string CN_StandardOptionSpecID="StandardOptionSpecID";
		public static readonly string CN_OptionType="OptionType";
		public static readonly string CN_OptionGroup="OptionGroup";
		public static readonly string CN_InsertedBy="InsertedBy";
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		public static readonly string CN_LastChangedBy="LastChangedBy";
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";
		/// <summary>
		/// Character lengths passed as parameter sizes for the VarChar columns in both the UPDATE
		/// and the INSERT paths of Save; a value longer than its size is sent with that declared
		/// length.
		/// </summary>
		public static readonly int OPTION_SIZE=50;
		public static readonly int ITEM_SIZE=50;
		public static readonly int STANDARDOPTIONCATEGORY_SIZE=30;
		public static readonly int MEASURE_SIZE=3;
		public static readonly int OPTIONTYPE_SIZE=3;
		public static readonly int INSERTEDBY_SIZE=100;
		public static readonly int LASTCHANGEDBY_SIZE=100;

		//
		// STATIC
		//

		private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptionTakeoff).FullName);

		/// <summary>
		/// Column list in the exact order Init reads by ordinal (ItemID is 0, LastChangedDateTime
		/// is 22), so adding or reordering a column here requires the same change in Init. The
		/// trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) makes SQL
		/// Server read without shared locks, so a read can see rows from uncommitted transactions.
		/// </summary>
		internal static string BASE_QUERY="SELECT [VOptionTakeoff].[ItemID],[VOptionTakeoff].[ProjectID],[VOptionTakeoff].[PlanID],[VOptionTakeoff].[Option],[VOptionTakeoff].[Item],[VOptionTakeoff].[StandardOptionCategoryID],[VOptionTakeoff].[StandardOptionCategory],[VOptionTakeoff].[Measure],[VOptionTakeoff].[Size],[VOptionTakeoff].[Sort],[VOptionTakeoff].[UnusedString],[VOptionTakeoff].[StandardPriceMaterial],[VOptionTakeoff].[StandardPriceLabor],[VOptionTakeoff].[StandardDeductMaterial],[VOptionTakeoff].[StandardDeductLabor],[VOptionTakeoff].[TakeoffID],[VOptionTakeoff].[StandardOptionSpecID],[VOptionTakeoff].[OptionType],[VOptionTakeoff].[OptionGroup],[VOptionTakeoff].[InsertedBy],[VOptionTakeoff].[InsertedDateTime],[VOptionTakeoff].[LastChangedBy],[VOptionTakeoff].[LastChangedDateTime] FROM [dbo].[VOptionTakeoff] WITH(NOLOCK) ";

		//
		// PRIVATE CACHED DATA
		//

		private int			_itemID;
		/// <summary>
		/// Cached copies of the column values as last loaded, constructed or copied; Save compares
		/// each property against its field to decide which columns go into the UPDATE, and
		/// ResetFromCached copies them back.
		/// </summary>
		private int			_projectID;
		private int			_planID;
		private string			_option;
		private string			_item;
		private int			_standardOptionCategoryID;
		private string			_standardOptionCategory;
		private string			_measure;
		private double			_size;
		private int			_sort;
		private string			_unusedString;
		private double			_standardPriceMaterial;
		private double			_standardPriceLabor;
		private double			_standardDeductMaterial;
		private double			_standardDeductLabor;
		private int			_takeoffID;
		private int			_standardOptionSpecID;
		private string			_optionType;
		private bool			_optionGroup;
		private string			_insertedBy;
		private DateTime? 			_insertedDateTime;
		private string			_lastChangedBy;
		private DateTime? 			_lastChangedDateTime;

		//
		// ~CONSTRUCTORS/DESTRUCTORS/FINALIZERS
		//

		public VOptionTakeoff() : base() {
			// Property and cache get the same default, so a new object has no pending changes and,
			// with ItemID 0, counts as not yet in the database.
			this.ItemID=this._itemID=0;
			this.ProjectID=this._projectID=0;
			this.PlanID=this._planID=0;
			this.Option=this._option="";
			this.Item=this._item="";
			this.StandardOptionCategoryID=this._standardOptionCategoryID=0;
			this.StandardOptionCategory=this._standardOptionCategory="";
			this.Measure=this._measure="";
			this.Size=this._size=0d;
			this.Sort=this._sort=0;
			this.UnusedString=this._unusedString="";
			this.StandardPriceMaterial=this._standardPriceMaterial=0d;
			this.StandardPriceLabor=this._standardPriceLabor=0d;
			this.StandardDeductMaterial=this._standardDeductMaterial=0d;
			this.StandardDeductLabor=this._standardDeductLabor=0d;
			this.TakeoffID=this._takeoffID=0;
			this.StandardOptionSpecID=this._standardOptionSpecID=0;
			this.OptionType=this._optionType="";
			this.OptionGroup=this._optionGroup=false;
			this.InsertedBy=this._insertedBy="";
			this.InsertedDateTime=this._insertedDateTime=null;
			this.LastChangedBy=this._lastChangedBy="";
			this.LastChangedDateTime=this._lastChangedDateTime=null;
			// Called with true only from this parameterless constructor; the other constructors
			// and Merge pass false after setting their values.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance into a new one; with the default clearPrimaryKey=true the ItemID
		/// stays 0, so saving the copy inserts a new row instead of updating the source row.
		/// </summary>
		public VOptionTakeoff(VOptionTakeoff voptiontakeoff, Boolean clearPrimaryKey=true) : this() {
			if (voptiontakeoff!=null) {
				if (!clearPrimaryKey) {
					// Keeping the source ItemID makes the copy address the same row, so a later
					// Save updates that row.
					this.ItemID=this._itemID=voptiontakeoff.ItemID;
				}
				this.ProjectID=this._projectID=voptiontakeoff.ProjectID;
				this.PlanID=this._planID=voptiontakeoff.PlanID;
				this.Option=this._option=voptiontakeoff.Option;
				this.Item=this._item=voptiontakeoff.Item;
				this.StandardOptionCategoryID=this._standardOptionCategoryID=voptiontakeoff.StandardOptionCategoryID;
				this.StandardOptionCategory=this._standardOptionCategory=voptiontakeoff.StandardOptionCategory;
				this.Measure=this._measure=voptiontakeoff.Measure;
				this.Size=this._size=voptiontakeoff.Size;
				this.Sort=this._sort=voptiontakeoff.Sort;
				this.UnusedString=this._unusedString=voptiontakeoff.UnusedString;
				this.StandardPriceMaterial=this._standardPriceMaterial=voptiontakeoff.StandardPriceMaterial;
				this.StandardPriceLabor=this._standardPriceLabor=voptiontakeoff.StandardPriceLabor;
				this.StandardDeductMaterial=this._standardDeductMaterial=voptiontakeoff.StandardDeductMaterial;
				this.StandardDeductLabor=this._standardDeductLabor=voptiontakeoff.StandardDeductLabor;
				this.TakeoffID=this._takeoffID=voptiontakeoff.TakeoffID;
				this.StandardOptionSpecID=this._standardOptionSpecID=voptiontakeoff.StandardOptionSpecID;
				this.OptionType=this._optionType=voptiontakeoff.OptionType;
				this.OptionGroup=this._optionGroup=voptiontakeoff.OptionGroup;
				this.InsertedBy=this._insertedBy=voptiontakeoff.InsertedBy;
				this.InsertedDateTime=this._insertedDateTime=voptiontakeoff.InsertedDateTime;
				this.LastChangedBy=this._lastChangedBy=voptiontakeoff.LastChangedBy;
				this.LastChangedDateTime=this._lastChangedDateTime=voptiontakeoff.LastChangedDateTime;
				// When the source is null this call is skipped and the object keeps only the
				// defaults from the parameterless constructor.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by Get to build an object from the current row of an open reader; the reader must
		/// already be positioned by Read and must return the columns in BASE_QUERY order.
		/// </summary>
		internal VOptionTakeoff(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		//
		// ~METHODS
		//

		private void Init(SqlDataReader rs) {
			// Sets every property and its cached field from the reader by ordinal, which clears
			// any pending edits. GetInt32, GetString and GetDouble expect non-null values in these
			// columns, because SqlDataReader throws on a NULL read through them. Only the two date
			// columns go through a nullable helper.
			this.ItemID=this._itemID=rs.GetInt32(0);
			this.ProjectID=this._projectID=rs.GetInt32(1);
			this.PlanID=this._planID=rs.GetInt32(2);
			this.Option=this._option=Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Item=this._item=Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.StandardOptionCategoryID=this._standardOptionCategoryID=rs.GetInt32(5);
			this.StandardOptionCategory=this._standardOptionCategory=Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Measure=this._measure=Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Size=this._size=rs.GetDouble(8);
			this.Sort=this._sort=rs.GetInt32(9);
			this.UnusedString=this._unusedString=Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.StandardPriceMaterial=this._standardPriceMaterial=rs.GetDouble(11);
			this.StandardPriceLabor=this._standardPriceLabor=rs.GetDouble(12);
			this.StandardDeductMaterial=this._standardDeductMaterial=rs.GetDouble(13);
			this.StandardDeductLabor=this._standardDeductLabor=rs.GetDouble(14);
			this.TakeoffID=this._takeoffID=rs.GetInt32(15);
			this.StandardOptionSpecID=this._standardOptionSpecID=rs.GetInt32(16);
			this.OptionType=this._optionType=Utilities.EvalStringIgnoreTab(rs.GetString(17));
			// OptionGroup is read as a byte (tinyint) and converted to bool, with false passed as
			// the default to ConvertType.
			this.OptionGroup=this._optionGroup=Utilities.ConvertType<bool>(rs.GetByte(18), false);
			this.InsertedBy=this._insertedBy=Utilities.EvalStringIgnoreTab(rs.GetString(19));
			// The audit dates may be NULL and stay null in the object; a null LastChangedDateTime
			// changes the concurrency check in Save to IS NULL.
			this.InsertedDateTime=this._insertedDateTime=SqlHelper.GetNullableDate(rs, 20);
			this.LastChangedBy=this._lastChangedBy=Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.LastChangedDateTime=this._lastChangedDateTime=SqlHelper.GetNullableDate(rs, 22);
		}

		/// <summary>
		/// Copies every value except ItemID into the properties only, leaving the cached fields
		/// unchanged. A later Save therefore treats each differing value as a change and writes it
		/// to this object's own row. A null argument changes nothing but still calls AddOnInit.
		/// </summary>
		public void Merge(VOptionTakeoff voptiontakeoff) {
			if (voptiontakeoff!=null) {
				this.ProjectID=voptiontakeoff.ProjectID;
				this.PlanID=voptiontakeoff.PlanID;
				this.Option=voptiontakeoff.Option;
				this.Item=voptiontakeoff.Item;
				this.StandardOptionCategoryID=voptiontakeoff.StandardOptionCategoryID;
				this.StandardOptionCategory=voptiontakeoff.StandardOptionCategory;
				this.Measure=voptiontakeoff.Measure;
				this.Size=voptiontakeoff.Size;
				this.Sort=voptiontakeoff.Sort;
				this.UnusedString=voptiontakeoff.UnusedString;
				this.StandardPriceMaterial=voptiontakeoff.StandardPriceMaterial;
				this.StandardPriceLabor=voptiontakeoff.StandardPriceLabor;
				this.StandardDeductMaterial=voptiontakeoff.StandardDeductMaterial;
				this.StandardDeductLabor=voptiontakeoff.StandardDeductLabor;
				this.TakeoffID=voptiontakeoff.TakeoffID;
				this.StandardOptionSpecID=voptiontakeoff.StandardOptionSpecID;
				this.OptionType=voptiontakeoff.OptionType;
				this.OptionGroup=voptiontakeoff.OptionGroup;
				this.InsertedBy=voptiontakeoff.InsertedBy;
				this.InsertedDateTime=voptiontakeoff.InsertedDateTime;
				this.LastChangedBy=voptiontakeoff.LastChangedBy;
				this.LastChangedDateTime=voptiontakeoff.LastChangedDateTime;
			}
			// Runs whether or not the argument was null.
			AddOnInit(false);
		}

		//
		// PUBLIC PROPERTIES
		//

		public int ItemID {get; internal set;}
		/// <summary>
		/// Plain current values; setting them alone writes nothing, and Save detects a change by
		/// comparing against the matching cached field.
		/// </summary>
		public int ProjectID {get; set;}
		public int PlanID {get; set;}
		public string Option {get; set;}
		public string Item {get; set;}
		public int StandardOptionCategoryID {get; set;}
		public string StandardOptionCategory {get; set;}
		public string Measure {get; set;}
		public double Size {get; set;}
		public int Sort {get; set;}
		public string UnusedString {get; set;}
		public double StandardPriceMaterial {get; set;}
		public double StandardPriceLabor {get; set;}
		public double StandardDeductMaterial {get; set;}
		public double StandardDeductLabor {get; set;}
		public int TakeoffID {get; set;}
		public int StandardOptionSpecID {get; set;}
		public string OptionType {get; set;}
		public bool OptionGroup {get; set;}
		/// <summary>
		/// The audit columns have internal setters and are never written by Save; they are filled
		/// only from the database, through Init.
		/// </summary>
		public string InsertedBy {get; internal set;}
		public System.DateTime? InsertedDateTime {get; internal set;}
		public string LastChangedBy {get; internal set;}
		public System.DateTime? LastChangedDateTime {get; internal set;}

		/// <summary>
		/// Is this an existing object in the database?
		/// </summary>
		public override Boolean ExistsInDatabase {
			get {
				// ItemID 0 is the marker for an unsaved row; Save relies on this to choose between
				// UPDATE and INSERT.
				return (ItemID!=0);
			}
		}

		/// <summary>
		/// Is this a newly added object?
		/// </summary>
		public override Boolean IsInsert {
			get {
				// True exactly when ItemID is 0.
				return (!ExistsInDatabase);
			}
		}

		public override string DefaultFriendlyIdentity {
			get {
				// Returns "0" for an object that has not been saved yet.
				return ItemID.ToString();
			}
		}

		public override string DefaultFriendlyName {
			get {
				// Returns the table name constant, the same for every instance.
				return TABLE;
			}
		}

		//
		// PUBLIC METHODS
		//

		/// <summary>
		/// Save this bean to the database if any values exist that do not equal default (null) values.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false) {
			// orl stays null until a branch creates it; the catch block relies on this to build a
			// response when the failure happens earlier.
			OperationResponseList orl = null;
			IDataValidator vou = null;
			try {
				// The command is disposed when the block ends, whether the save succeeds or
				// throws.
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Branch on ItemID: nonzero updates the existing row, zero inserts a new one.
					if (ExistsInDatabase) {
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, and any error it or the validator
						// records in orl stops the write below.
						PreSave(orl, skipValidation);
						if (!skipValidation) {
							vou = GetDataValidator();
							orl.Validation = vou.Validate(ModelOperation.Update);
						}
						// When validation fails, neither the UPDATE nor PostSave runs, and orl
						// carries the validation result back.
						if (!orl.IsError) {
							// first controls the comma before each SET item, and hasChanges
							// records whether any column differed. For example, if only PlanID and
							// Sort changed, the text becomes "UPDATE ... SET
							// [PlanID]=@PlanID,[Sort]=@Sort".
							Boolean first = true;
							Boolean hasChanges = false;
							command.CommandText="UPDATE [dbo].[VOptionTakeoff] SET ";
							// Each column is added only when its property differs from its cached
							// value, so columns that were not edited are not touched by the
							// UPDATE.
							if (ProjectID!=this._projectID) {
								command.CommandText+= ((first) ? "" : ",")+ "[ProjectID]=@ProjectID";
								SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
								hasChanges=true;
								first=false;
							}
							if (PlanID!=this._planID) {
								command.CommandText+= ((first) ? "" : ",")+ "[PlanID]=@PlanID";
								SqlHelper.AddWithValue(command, "@PlanID", PlanID);
								hasChanges=true;
								first=false;
							}
							// C# string != compares by value (ordinal), so any difference in case
							// or whitespace counts as a change.
							if (Option!=this._option) {
								command.CommandText+= ((first) ? "" : ",")+ "[Option]=@Option";
								SqlHelper.AddWithValue(command, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
								hasChanges=true;
								first=false;
							}
							if (Item!=this._item) {
								command.CommandText+= ((first) ? "" : ",")+ "[Item]=@Item";
								SqlHelper.AddWithValue(command, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
								hasChanges=true;
								first=false;
							}
							if (StandardOptionCategoryID!=this._standardOptionCategoryID) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardOptionCategoryID]=@StandardOptionCategoryID";
								SqlHelper.AddWithValue(command, "@StandardOptionCategoryID", StandardOptionCategoryID);
								hasChanges=true;
								first=false;
							}
							if (StandardOptionCategory!=this._standardOptionCategory) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardOptionCategory]=@StandardOptionCategory";
								SqlHelper.AddWithValue(command, "@StandardOptionCategory", SqlDbType.VarChar, STANDARDOPTIONCATEGORY_SIZE, EvalSqlString(false, true, StandardOptionCategory));
								hasChanges=true;
								first=false;
							}
							if (Measure!=this._measure) {
								command.CommandText+= ((first) ? "" : ",")+ "[Measure]=@Measure";
								SqlHelper.AddWithValue(command, "@Measure", SqlDbType.VarChar, MEASURE_SIZE, EvalSqlString(false, true, Measure));
								hasChanges=true;
								first=false;
							}
							// Doubles are compared exactly, so any difference at all in the value
							// is written.
							if (Size!=this._size) {
								command.CommandText+= ((first) ? "" : ",")+ "[Size]=@Size";
								SqlHelper.AddWithValue(command, "@Size", Size);
								hasChanges=true;
								first=false;
							}
							if (Sort!=this._sort) {
								command.CommandText+= ((first) ? "" : ",")+ "[Sort]=@Sort";
								SqlHelper.AddWithValue(command, "@Sort", Sort);
								hasChanges=true;
								first=false;
							}
							if (UnusedString!=this._unusedString) {
								command.CommandText+= ((first) ? "" : ",")+ "[UnusedString]=@UnusedString";
								// This column is sent as a one-character Char parameter, not
								// VarChar.
								SqlHelper.AddWithValue(command, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
								hasChanges=true;
								first=false;
							}
							if (StandardPriceMaterial!=this._standardPriceMaterial) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardPriceMaterial]=@StandardPriceMaterial";
								SqlHelper.AddWithValue(command, "@StandardPriceMaterial", StandardPriceMaterial);
								hasChanges=true;
								first=false;
							}
							if (StandardPriceLabor!=this._standardPriceLabor) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardPriceLabor]=@StandardPriceLabor";
								SqlHelper.AddWithValue(command, "@StandardPriceLabor", StandardPriceLabor);
								hasChanges=true;
								first=false;
							}
							if (StandardDeductMaterial!=this._standardDeductMaterial) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardDeductMaterial]=@StandardDeductMaterial";
								SqlHelper.AddWithValue(command, "@StandardDeductMaterial", StandardDeductMaterial);
								hasChanges=true;
								first=false;
							}
							if (StandardDeductLabor!=this._standardDeductLabor) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardDeductLabor]=@StandardDeductLabor";
								SqlHelper.AddWithValue(command, "@StandardDeductLabor", StandardDeductLabor);
								hasChanges=true;
								first=false;
							}
							if (TakeoffID!=this._takeoffID) {
								command.CommandText+= ((first) ? "" : ",")+ "[TakeoffID]=@TakeoffID";
								SqlHelper.AddWithValue(command, "@TakeoffID", TakeoffID);
								hasChanges=true;
								first=false;
							}
							if (StandardOptionSpecID!=this._standardOptionSpecID) {
								command.CommandText+= ((first) ? "" : ",")+ "[StandardOptionSpecID]=@StandardOptionSpecID";
								SqlHelper.AddWithValue(command, "@StandardOptionSpecID", StandardOptionSpecID);
								hasChanges=true;
								first=false;
							}
							if (OptionType!=this._optionType) {
								command.CommandText+= ((first) ? "" : ",")+ "[OptionType]=@OptionType";
								SqlHelper.AddWithValue(command, "@OptionType", SqlDbType.VarChar, OPTIONTYPE_SIZE, EvalSqlString(false, true, OptionType));
								hasChanges=true;
								first=false;
							}
							if (OptionGroup!=this._optionGroup) {
								command.CommandText+= ((first) ? "" : ",")+ "[OptionGroup]=@OptionGroup";
								SqlHelper.AddWithValue(command, "@OptionGroup", OptionGroup);
								hasChanges=true;
								first=false;
							}
							// The row is matched by ItemID, and also by LastChangedDateTime below.
							// If another save changed the row after this object loaded it, no row
							// matches.
							command.CommandText+=" WHERE [ItemID]=@ItemID ";
							SqlHelper.AddWithValue(command, "@ItemID", ItemID);
							// SQL "= NULL" never matches, so a null timestamp must be tested with
							// IS NULL.
							if (LastChangedDateTime==null) {
								command.CommandText+="AND [LastChangedDateTime] IS NULL";
							}
							else {
								command.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When nothing changed, the incomplete "SET  WHERE" text is never
							// executed and the object is not refreshed, but PostSave still runs.
							if (hasChanges) {
								// The 1 passed here is given along with the command to the update
								// helper; the helper's result is recorded under "Save".
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								orl.AddResult("Save", r);
								if (!r.IsError) {
									// Reloading replaces both properties and cache with the stored
									// row, including audit columns the database may have set, so
									// the object again has no pending changes.
									Refresh();
								}
							}
							// Runs after the update attempt whether it succeeded, failed or was
							// skipped for lack of changes.
							PostSave(orl, skipValidation);
						}
					}
					else {
						// Insert path: the same PreSave and validation steps as an update, using
						// the Insert operation.
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation) {
							vou = GetDataValidator();
							orl.Validation = vou.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError) {
							// ItemID is left out because it is the identity column, and the four
							// audit columns are left out of the insert as well. Every other column
							// is sent, whether or not it was edited.
							command.CommandText="INSERT INTO [dbo].[VOptionTakeoff] ([ProjectID],[PlanID],[Option],[Item],[StandardOptionCategoryID],[StandardOptionCategory],[Measure],[Size],[Sort],[UnusedString],[StandardPriceMaterial],[StandardPriceLabor],[StandardDeductMaterial],[StandardDeductLabor],[TakeoffID],[StandardOptionSpecID],[OptionType],[OptionGroup]) VALUES (@ProjectID,@PlanID,@Option,@Item,@StandardOptionCategoryID,@StandardOptionCategory,@Measure,@Size,@Sort,@UnusedString,@StandardPriceMaterial,@StandardPriceLabor,@StandardDeductMaterial,@StandardDeductLabor,@TakeoffID,@StandardOptionSpecID,@OptionType,@OptionGroup)";
							SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
							SqlHelper.AddWithValue(command, "@PlanID", PlanID);
							SqlHelper.AddWithValue(command, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
							SqlHelper.AddWithValue(command, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
							SqlHelper.AddWithValue(command, "@StandardOptionCategoryID", StandardOptionCategoryID);
							SqlHelper.AddWithValue(command, "@StandardOptionCategory", SqlDbType.VarChar, STANDARDOPTIONCATEGORY_SIZE, EvalSqlString(false, true, StandardOptionCategory));
							SqlHelper.AddWithValue(command, "@Measure", SqlDbType.VarChar, MEASURE_SIZE, EvalSqlString(false, true, Measure));
							SqlHelper.AddWithValue(command, "@Size", Size);
							SqlHelper.AddWithValue(command, "@Sort", Sort);
							SqlHelper.AddWithValue(command, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
							SqlHelper.AddWithValue(command, "@StandardPriceMaterial", StandardPriceMaterial);
							SqlHelper.AddWithValue(command, "@StandardPriceLabor", StandardPriceLabor);
							SqlHelper.AddWithValue(command, "@StandardDeductMaterial", StandardDeductMaterial);
							SqlHelper.AddWithValue(command, "@StandardDeductLabor", StandardDeductLabor);
							SqlHelper.AddWithValue(command, "@TakeoffID", TakeoffID);
							SqlHelper.AddWithValue(command, "@StandardOptionSpecID", StandardOptionSpecID);
							SqlHelper.AddWithValue(command, "@OptionType", SqlDbType.VarChar, OPTIONTYPE_SIZE, EvalSqlString(false, true, OptionType));
							SqlHelper.AddWithValue(command, "@OptionGroup", OptionGroup);
							// Runs the insert and returns the new identity value in r.Identity
							// when it succeeds.
							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							orl.AddResult("Save", r);
							if (!r.IsError) {
								// The new identity must be set before Refresh, because Refresh
								// looks the row up by ItemID; setting it also makes
								// ExistsInDatabase true.
								ItemID=r.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				// Covers exceptions thrown before orl was created, such as a failure to obtain the
				// command; the operation is chosen from the ItemID at the time of the failure.
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}
			return orl;
		}

		/// <summary>
		/// Force the object to refresh from the database
		/// </summary>
		public override Boolean Refresh() {
			// Returns true only when the row was found and loaded. Both a missing row and an
			// exception give false.
			Boolean rv = false;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Looks up the row by the current ItemID property, not by the cached field.
					command.CommandText=BASE_QUERY+"WHERE [ItemID]=@ItemID";
					SqlHelper.AddWithValue(command, "@ItemID", ItemID);
					using (SqlDataReader rs = command.ExecuteReader()) {
						// On success, Init overwrites all properties and cache, which discards
						// unsaved edits. When no row matches, the object is left as it was.
						if (rs.Read()) {
							Init(rs);
							rv = true;
						}
					}
				}
			}
			catch (Exception e) {
				// The exception is logged and not rethrown, so callers learn of it only through
				// the false result.
				LOG.Error(e);
				rv = false;
			}
			return rv;
		}

		/// <summary>
		/// Get a bean from the database.
		/// </summary>
		public static VOptionTakeoff Get(int ItemID) {
			// Returns null both when no row has this ItemID and when the query throws; the two
			// cases look the same to the caller.
			VOptionTakeoff voptiontakeoff = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText=BASE_QUERY+"WHERE [ItemID]=@ItemID";
					SqlHelper.AddWithValue(command, "@ItemID", ItemID);
					using (SqlDataReader rs = command.ExecuteReader()) {
						if (rs.Read()) {
							voptiontakeoff = new VOptionTakeoff(rs);
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				// Any partly built object is dropped, so a failure always gives null.
				voptiontakeoff = null;
			}
			return voptiontakeoff;
		}

		/// <summary>
		/// Get a list of beans from the database from a provided list of id's.
		/// </summary>
		public static List<VOptionTakeoff> Get(List<int> ItemID) {
			// Rows come back in the order the database returns them, since the query has no ORDER
			// BY.
			List<VOptionTakeoff> voptiontakeoffs = new List<VOptionTakeoff>();
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText=BASE_QUERY+"WHERE ";
					// The helper appends the condition on [ItemID] to the "WHERE " text, using
					// parameters whose names start with "@Param".
					SqlHelper.AddSqlInClause<int>(command, "@Param", "[ItemID]", ItemID, false, false);
					using (SqlDataReader rs = command.ExecuteReader()) {
						while (rs.Read()) {
							voptiontakeoffs.Add(new VOptionTakeoff(rs));
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				// On an exception the whole result becomes an empty list, even if some rows were
				// already read, so a failure cannot be told apart from no matches.
				voptiontakeoffs = new List<VOptionTakeoff>();
			}
			return voptiontakeoffs;
		}

		/// <summary>
		/// Reset all properties from cached values to "undo" property changes.
		/// </summary>
		public void ResetFromCached() {
			// Copies every cached field back into its property, ItemID and audit columns included,
			// so a Save right after this sends no UPDATE.
			ItemID = this._itemID;
			ProjectID = this._projectID;
			PlanID = this._planID;
			Option = this._option;
			Item = this._item;
			StandardOptionCategoryID = this._standardOptionCategoryID;
			StandardOptionCategory = this._standardOptionCategory;
			Measure = this._measure;
			Size = this._size;
			Sort = this._sort;
			UnusedString = this._unusedString;
			StandardPriceMaterial = this._standardPriceMaterial;
			StandardPriceLabor = this._standardPriceLabor;
			StandardDeductMaterial = this._standardDeductMaterial;
			StandardDeductLabor = this._standardDeductLabor;
			TakeoffID = this._takeoffID;
			StandardOptionSpecID = this._standardOptionSpecID;
			OptionType = this._optionType;
			OptionGroup = this._optionGroup;
			InsertedBy = this._insertedBy;
			InsertedDateTime = this._insertedDateTime;
			LastChangedBy = this._lastChangedBy;
			LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// Delete this object from the database.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation=false) {
			// orl is created before anything else here, unlike in Save, so the catch block always
			// has one to report into.
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator vou = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (!skipValidation) {
						vou = GetDataValidator();
						orl.Validation = vou.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError) {
						command.CommandText="DELETE FROM [dbo].[VOptionTakeoff] WHERE [ItemID]=@ItemID";
						SqlHelper.AddWithValue(command, "@ItemID", ItemID);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						orl.AddResult("Delete", r);
						// PostDelete runs after every executed delete, whether the database call
						// succeeded or failed.
						PostDelete(orl);
						if (!r.IsError) {
							// Clearing ItemID makes ExistsInDatabase false, and the audit fields
							// are cleared in both property and cache. The other values stay as
							// they were, so a later Save inserts them as a new row with a new
							// identity.
							this.ItemID=this._itemID=0;
							this._insertedBy=this.InsertedBy="";
							this._insertedDateTime=this.InsertedDateTime=null;
							this._lastChangedBy=this.LastChangedBy="";
							this._lastChangedDateTime=this.LastChangedDateTime=null;
						}
					}
				}
			}
			catch (Exception e) {
				LOG.Error(e);
				orl.AddResult("Delete", e);
			}
			return orl;
		}

		//
		// Object METHODS
		//

		public override string ToString() {
			// Returns the table name for every instance, without any key.
			return "VOptionTakeoff";
		}

		public override bool Equals(object obj) {
			// Equality uses only ItemID, so two different unsaved objects (both with ItemID 0)
			// compare equal.
			return (obj!=null && obj is VOptionTakeoff && ((VOptionTakeoff) obj).ItemID==ItemID);
		}

		public override int GetHashCode() {
			// Matches Equals. The hash changes when Save assigns an identity or Delete clears it,
			// so an object added to a hashed collection before such a change is stored under its
			// old value.
			return ItemID.GetHashCode();			
		}
	}
}
