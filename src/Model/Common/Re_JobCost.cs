/*
 * Maps one row of the [dbo].[Re_JobCost] table to an object and reads, inserts, updates and
 * deletes that row through SqlCommand objects from DbLogon. Each column has a public property plus
 * a private field holding the value last loaded or saved. Init, the constructors and Refresh set
 * both, while callers and Merge change only the properties. Save issues an INSERT when SeqNum is 0
 * and otherwise an UPDATE of just the properties that differ from their stored copies, guarded by
 * LastChangedDateTime; after a successful write it reloads the row so properties and stored copies
 * match again. Reads go through BASE_QUERY, whose column order Init depends on.
 */
using Zenlavo.Database;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Table [dbo].[Re_JobCost] 
	/// </summary> 
	public class Re_JobCost : AbstractModel
	{
		/// <summary>
		/// Every catch block in this class logs the exception here before turning it into a return
		/// value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Re_JobCost).FullName);

		/// <summary>
		/// The SQL in this class spells the table and column names out literally rather than
		/// reading these fields, so renaming a column means changing both places.
		/// </summary>
		public static readonly string TABLE = "Re_JobCost";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Inv_Num = "Inv_Num";
		public static readonly string CN_Line_Num = "Line_Num";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_Roll_Item_Num = "Roll_Item_Num";
		public static readonly string CN_Style = "Style";
		public static readonly string CN_Color = "Color";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_ItemSeqNumber = "ItemSeqNumber";
		public static readonly string CN_Old_Gross_Cost = "Old_Gross_Cost";
		public static readonly string CN_Old_Net_Cost = "Old_Net_Cost";
		public static readonly string CN_Old_Freight = "Old_Freight";
		public static readonly string CN_New_Gross_Cost = "New_Gross_Cost";
		public static readonly string CN_New_Net_Cost = "New_Net_Cost";
		public static readonly string CN_New_Freight = "New_Freight";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


		/// <summary>
		/// Length limits for the two audit user columns; Save writes neither column, so these
		/// limits are not applied in this class.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;



		// Default constructor
		public Re_JobCost()
		{
			// Setting each property and its stored copy to the same default leaves a fresh object
			// with no pending changes and SeqNum 0, so ExistsInDatabase is false and the first
			// Save inserts.
			SeqNum = _seqNum = 0;
			Inv_Num = _inv_Num = "";
			Line_Num = _line_Num = 0;
			Status = _status = "";
			Pr_Code = _pr_Code = "";
			Roll_Item_Num = _roll_Item_Num = "";
			Style = _style = "";
			Color = _color = "";
			Supplier = _supplier = "";
			ItemSeqNumber = _itemSeqNumber = 0;
			Old_Gross_Cost = _old_Gross_Cost = 0;
			Old_Net_Cost = _old_Net_Cost = 0;
			Old_Freight = _old_Freight = 0;
			New_Gross_Cost = _new_Gross_Cost = 0;
			New_Net_Cost = _new_Net_Cost = 0;
			New_Freight = _new_Freight = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;   // default
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;   // default

			// Any additional initialization that your application might need should be done in
			// the AddOnInit method.  This method is called by the base object at the
			// appropriate time.  If the base object actually had a contructor, it will be called
			// before this code is executed.
			AddOnInit(true);	// True indicates the object is being created by the constructor.
		}

		// Create an object from an existing object, copy the underlying data.
		// Including the primary key.
		public Re_JobCost( Re_JobCost re_jobcost, bool clearPrimaryKey=true ) : this()
		{
			// A null source keeps the defaults from this() and skips AddOnInit(false), so only the
			// AddOnInit(true) call from the default constructor runs.
			if( re_jobcost != null )
			{
				// Copy the primary key?
				if( clearPrimaryKey == false )
				{
					// With the default clearPrimaryKey=true SeqNum stays 0, so saving the copy
					// inserts a new row instead of updating the source's row; passing false makes
					// both objects refer to the same row.
					SeqNum = _seqNum = re_jobcost.SeqNum;
				}

				// Stored copies are taken from the source's current properties, not its stored
				// copies, so unsaved edits in the source become the copy's baseline and would not
				// be sent by an UPDATE of the copy.
				Inv_Num = _inv_Num = re_jobcost.Inv_Num;
				Line_Num = _line_Num = re_jobcost.Line_Num;
				Status = _status = re_jobcost.Status;
				Pr_Code = _pr_Code = re_jobcost.Pr_Code;
				Roll_Item_Num = _roll_Item_Num = re_jobcost.Roll_Item_Num;
				Style = _style = re_jobcost.Style;
				Color = _color = re_jobcost.Color;
				Supplier = _supplier = re_jobcost.Supplier;
				ItemSeqNumber = _itemSeqNumber = re_jobcost.ItemSeqNumber;
				Old_Gross_Cost = _old_Gross_Cost = re_jobcost.Old_Gross_Cost;
				Old_Net_Cost = _old_Net_Cost = re_jobcost.Old_Net_Cost;
				Old_Freight = _old_Freight = re_jobcost.Old_Freight;
				New_Gross_Cost = _new_Gross_Cost = re_jobcost.New_Gross_Cost;
				New_Net_Cost = _new_Net_Cost = re_jobcost.New_Net_Cost;
				New_Freight = _new_Freight = re_jobcost.New_Freight;
				InsertedBy = _insertedBy = re_jobcost.InsertedBy;
				InsertedDateTime = _insertedDateTime = re_jobcost.InsertedDateTime;
				LastChangedBy = _lastChangedBy = re_jobcost.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = re_jobcost.LastChangedDateTime;
				AddOnInit(false);	// false indicates that caller that without polymorphism, the value of isNew is ambiguous.
			}
		}

		// Called by the static Get() call.
		internal Re_JobCost( SqlDataReader rs) : this()
		{
			// Init fills every property and stored copy from the reader's current row, so the
			// caller must already have called Read and found a row.
			Init(rs);
			AddOnInit(false);	// false indicates that caller that without polymorphism, the value of isNew is ambiguous.
		}

		// Initialize the object from the current row of a data reader
		private void Init( SqlDataReader rs )
		{
			// Columns are read by ordinal 0 to 19, matching the SELECT list in BASE_QUERY; adding
			// or reordering columns there shifts every index here. The string and number columns
			// are read without null checks, so they are expected to hold values; only the two date
			// columns go through GetNullableDate.
			SeqNum = _seqNum = rs.GetInt32(0);
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Line_Num = _line_Num = rs.GetInt32(2);
			Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Roll_Item_Num = _roll_Item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			ItemSeqNumber = _itemSeqNumber = rs.GetInt32(9);
			Old_Gross_Cost = _old_Gross_Cost = rs.GetDouble(10);
			Old_Net_Cost = _old_Net_Cost = rs.GetDouble(11);
			Old_Freight = _old_Freight = rs.GetDouble(12);
			New_Gross_Cost = _new_Gross_Cost = rs.GetDouble(13);
			New_Net_Cost = _new_Net_Cost = rs.GetDouble(14);
			New_Freight = _new_Freight = rs.GetDouble(15);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 17);   // Handle NULLs
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);   // Handle NULLs
		}

		/// <summary>
		/// Copies another object's column values onto the properties only, leaving SeqNum and the
		/// stored copies alone, so every merged value that differs from this object's stored copy
		/// is written by the next Save. The audit properties are merged too; Save never writes
		/// them, but a merged LastChangedDateTime does change the concurrency check in the UPDATE.
		/// </summary>
		public void Merge(Re_JobCost re_jobcost )
		{
			if( re_jobcost != null )
			{
				Inv_Num = re_jobcost.Inv_Num;
				Line_Num = re_jobcost.Line_Num;
				Status = re_jobcost.Status;
				Pr_Code = re_jobcost.Pr_Code;
				Roll_Item_Num = re_jobcost.Roll_Item_Num;
				Style = re_jobcost.Style;
				Color = re_jobcost.Color;
				Supplier = re_jobcost.Supplier;
				ItemSeqNumber = re_jobcost.ItemSeqNumber;
				Old_Gross_Cost = re_jobcost.Old_Gross_Cost;
				Old_Net_Cost = re_jobcost.Old_Net_Cost;
				Old_Freight = re_jobcost.Old_Freight;
				New_Gross_Cost = re_jobcost.New_Gross_Cost;
				New_Net_Cost = re_jobcost.New_Net_Cost;
				New_Freight = re_jobcost.New_Freight;
				InsertedBy = re_jobcost.InsertedBy;
				InsertedDateTime = re_jobcost.InsertedDateTime;
				LastChangedBy = re_jobcost.LastChangedBy;
				LastChangedDateTime = re_jobcost.LastChangedDateTime;
			}

			// Runs even when the argument is null and nothing was merged.
			AddOnInit(false);	// false indicates that caller that without polymorphism, the value of isNew is ambiguous.
		}

		// Stores the original values from the database, used to update just the changed fields
		private int _seqNum;
		/// <summary>
		/// Save compares these with the properties to choose the SET columns, and ResetFromCached
		/// copies them back; only Init, the constructors and Delete write them.
		/// </summary>
		private string _inv_Num;
		private int _line_Num;
		private string _status;
		private string _pr_Code;
		private string _roll_Item_Num;
		private string _style;
		private string _color;
		private string _supplier;
		private int _itemSeqNumber;
		private double _old_Gross_Cost;
		private double _old_Net_Cost;
		private double _old_Freight;
		private double _new_Gross_Cost;
		private double _new_Net_Cost;
		private double _new_Freight;
		private string _insertedBy;
		private System.DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private System.DateTime? _lastChangedDateTime;

		// Property accessors
		#region Property Accessors

		public int SeqNum { get; internal set; }
		public string Inv_Num { get; set; }
		public int Line_Num { get; set; }
		public string Status { get; set; }
		public string Pr_Code { get; set; }
		public string Roll_Item_Num { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public string Supplier { get; set; }
		public int ItemSeqNumber { get; set; }
		public double Old_Gross_Cost { get; set; }
		public double Old_Net_Cost { get; set; }
		public double Old_Freight { get; set; }
		public double New_Gross_Cost { get; set; }
		public double New_Net_Cost { get; set; }
		public double New_Freight { get; set; }
		/// <summary>
		/// The audit columns can only be set inside the assembly; this class fills them from the
		/// database and never sends them in an INSERT or UPDATE.
		/// </summary>
		public string InsertedBy  { get; internal set; } 
		public DateTime? InsertedDateTime  { get; internal set; }
		public string LastChangedBy  { get; internal set; }
		public DateTime? LastChangedDateTime  { get; internal set; } 
		#endregion

		#region Properties inherited from other classes (used when joining tables).
		#endregion

		#region Derived/Virtual Fields
		#endregion

		#region Overrides of AbstractModel

		public override bool ExistsInDatabase
		{
			// We assume that if the caller is asking us if the object exists, and
			// the primary key is not set, then it has not been loaded from the database.
			get
			{
				// Treats 0 as having no row: a new object, a copy made with clearPrimaryKey=true
				// and an object after a successful Delete all report false, so Save inserts them.
				return (SeqNum != 0);
			}
		}

		/// <summary>
		/// The exact opposite of ExistsInDatabase, so it also hinges only on SeqNum being 0.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Shows "0" for an object that has no row yet.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return Re_JobCost.TABLE;
			}
		}

		/// <summary>
		/// Errors from validation, SQL or exceptions are recorded in the returned
		/// OperationResponseList rather than thrown. With skipValidation=true no validator runs
		/// before the SQL step.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList retVal = null;
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// If our object exists in the database, then do an UPDATE
					if (ExistsInDatabase == true)
					{
						retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(retVal, skipValidation);

						// A validation error sets IsError, which skips both the SQL and PostSave.
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							retVal.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!retVal.IsError)
						{
							// first controls the comma before each SET item and hit records
							// whether any column changed; only the fifteen editable columns are
							// compared, never SeqNum or the audit columns.
							bool first = true;
							bool hit = false;

							cmd.CommandText = "UPDATE [dbo].[Re_JobCost] SET " ;
							// Example: if only Style and New_Freight differ from their stored
							// copies, the text becomes "UPDATE [dbo].[Re_JobCost] SET
							// [Style]=@Style,[New_Freight]=@New_Freight" and only those two value
							// parameters are added.
							if (Inv_Num != _inv_Num) { cmd.CommandText += (first == false ? "," : "") + "[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Inv_Num)); hit=true; first=false; }
							if (Line_Num != _line_Num) { cmd.CommandText += (first == false ? "," : "") + "[Line_Num]=@Line_Num";  SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num); hit=true; first=false; }
							if (Status != _status) { cmd.CommandText += (first == false ? "," : "") + "[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Status)); hit=true; first=false; }
							if (Pr_Code != _pr_Code) { cmd.CommandText += (first == false ? "," : "") + "[Pr_Code]=@Pr_Code"; SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, Pr_Code)); hit=true; first=false; }
							if (Roll_Item_Num != _roll_Item_Num) { cmd.CommandText += (first == false ? "," : "") + "[Roll_Item_Num]=@Roll_Item_Num"; SqlHelper.AddWithValue(cmd, "@Roll_Item_Num", SqlDbType.Char, 48, AbstractBaseModel.EvalSqlString(false, true, Roll_Item_Num)); hit=true; first=false; }
							if (Style != _style) { cmd.CommandText += (first == false ? "," : "") + "[Style]=@Style"; SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Style)); hit=true; first=false; }
							if (Color != _color) { cmd.CommandText += (first == false ? "," : "") + "[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Color)); hit=true; first=false; }
							if (Supplier != _supplier) { cmd.CommandText += (first == false ? "," : "") + "[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Supplier)); hit=true; first=false; }
							if (ItemSeqNumber != _itemSeqNumber) { cmd.CommandText += (first == false ? "," : "") + "[ItemSeqNumber]=@ItemSeqNumber";  SqlHelper.AddWithValue(cmd, "@ItemSeqNumber", ItemSeqNumber); hit=true; first=false; }
							// The cost columns are compared with exact double inequality, so any
							// difference, however small, puts the column in the SET list.
							if (Old_Gross_Cost != _old_Gross_Cost) { cmd.CommandText += (first == false ? "," : "") + "[Old_Gross_Cost]=@Old_Gross_Cost";  SqlHelper.AddWithValue(cmd, "@Old_Gross_Cost", Old_Gross_Cost); hit=true; first=false; }
							if (Old_Net_Cost != _old_Net_Cost) { cmd.CommandText += (first == false ? "," : "") + "[Old_Net_Cost]=@Old_Net_Cost";  SqlHelper.AddWithValue(cmd, "@Old_Net_Cost", Old_Net_Cost); hit=true; first=false; }
							if (Old_Freight != _old_Freight) { cmd.CommandText += (first == false ? "," : "") + "[Old_Freight]=@Old_Freight";  SqlHelper.AddWithValue(cmd, "@Old_Freight", Old_Freight); hit=true; first=false; }
							if (New_Gross_Cost != _new_Gross_Cost) { cmd.CommandText += (first == false ? "," : "") + "[New_Gross_Cost]=@New_Gross_Cost";  SqlHelper.AddWithValue(cmd, "@New_Gross_Cost", New_Gross_Cost); hit=true; first=false; }
							if (New_Net_Cost != _new_Net_Cost) { cmd.CommandText += (first == false ? "," : "") + "[New_Net_Cost]=@New_Net_Cost";  SqlHelper.AddWithValue(cmd, "@New_Net_Cost", New_Net_Cost); hit=true; first=false; }
							if (New_Freight != _new_Freight) { cmd.CommandText += (first == false ? "," : "") + "[New_Freight]=@New_Freight";  SqlHelper.AddWithValue(cmd, "@New_Freight", New_Freight); hit=true; first=false; }
							// The trailing space keeps this clause apart from the AND clause
							// appended below.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row only matches while its LastChangedDateTime still equals this
							// object's property, so if the row was changed since loading and that
							// change moved the timestamp, the UPDATE touches no row. A null
							// property is matched with IS NULL because "= NULL" never matches in
							// SQL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime" ;
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no changed column no SQL runs and Refresh is skipped, yet
							// PostSave still runs and the response holds no "Save" result.
							if( hit == true )
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								retVal.AddResult("Save", sqlResponse);

								if( !sqlResponse.IsError )
								{
									// Reloading resets the stored copies and takes
									// LastChangedDateTime as the database now holds it, so the
									// next Save compares against the saved values and the new
									// timestamp; Refresh's return value is ignored.
									Refresh();
								}
							}
							PostSave(retVal, skipValidation);
						}
					}
					else  // Otherwise doan an INSERT and retrieve any changes (for example generated primary key)
					{
						// An object without a key is inserted with all fifteen editable columns;
						// SeqNum and the audit columns are not in the column list.
						retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(retVal, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							retVal.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!retVal.IsError)
						{
							cmd.CommandText = "INSERT INTO [dbo].[Re_JobCost] ([Inv_Num],[Line_Num],[Status],[Pr_Code],[Roll_Item_Num],[Style],[Color],[Supplier],[ItemSeqNumber],[Old_Gross_Cost],[Old_Net_Cost],[Old_Freight],[New_Gross_Cost],[New_Net_Cost],[New_Freight]) VALUES (@Inv_Num,@Line_Num,@Status,@Pr_Code,@Roll_Item_Num,@Style,@Color,@Supplier,@ItemSeqNumber,@Old_Gross_Cost,@Old_Net_Cost,@Old_Freight,@New_Gross_Cost,@New_Net_Cost,@New_Freight)" ;
							
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Status));
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
							SqlHelper.AddWithValue(cmd, "@Roll_Item_Num", SqlDbType.Char, 48, AbstractBaseModel.EvalSqlString(false, true, Roll_Item_Num));
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@ItemSeqNumber", ItemSeqNumber);
							SqlHelper.AddWithValue(cmd, "@Old_Gross_Cost", Old_Gross_Cost);
							SqlHelper.AddWithValue(cmd, "@Old_Net_Cost", Old_Net_Cost);
							SqlHelper.AddWithValue(cmd, "@Old_Freight", Old_Freight);
							SqlHelper.AddWithValue(cmd, "@New_Gross_Cost", New_Gross_Cost);
							SqlHelper.AddWithValue(cmd, "@New_Net_Cost", New_Net_Cost);
							SqlHelper.AddWithValue(cmd, "@New_Freight", New_Freight);

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retVal.AddResult("Save", sqlResponse);

							if(!sqlResponse.IsError )
							{
								// Assigning the identity before Refresh is what lets Refresh find
								// the new row, and it makes ExistsInDatabase true so a later Save
								// updates instead of inserting again.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}

							PostSave(retVal, skipValidation);
						}
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error(e);
				// If the exception came before retVal was built, for example while getting the
				// command, a fresh response is made for the operation the key implies; after an
				// insert has already set SeqNum that is Update.
				if (retVal == null) retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				retVal.AddResult("Save", e);				
			}

			return retVal;
		}

		// Refresh the object's data from the database
		public override bool Refresh()
		{
			// Returns true only when a row with this SeqNum was found; a successful read
			// overwrites unsaved edits and stored copies alike, while no row leaves the object as
			// it was.
			bool retVal = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							retVal = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = false;
			}
			return retVal;
		}

		// Return a strongly typed object, given the primary key.
		internal static string BASE_QUERY = "SELECT [Re_JobCost].[SeqNum],[Re_JobCost].[Inv_Num],[Re_JobCost].[Line_Num],[Re_JobCost].[Status],[Re_JobCost].[Pr_Code],[Re_JobCost].[Roll_Item_Num],[Re_JobCost].[Style],[Re_JobCost].[Color],[Re_JobCost].[Supplier],[Re_JobCost].[ItemSeqNumber],[Re_JobCost].[Old_Gross_Cost],[Re_JobCost].[Old_Net_Cost],[Re_JobCost].[Old_Freight],[Re_JobCost].[New_Gross_Cost],[Re_JobCost].[New_Net_Cost],[Re_JobCost].[New_Freight],[Re_JobCost].[InsertedBy],[Re_JobCost].[InsertedDateTime],[Re_JobCost].[LastChangedBy],[Re_JobCost].[LastChangedDateTime] FROM [dbo].[Re_JobCost] WITH(NOLOCK) ";
		/// <summary>
		/// Returns null both when no row has this key and when the query throws, so the result
		/// alone cannot tell the two apart. BASE_QUERY reads WITH(NOLOCK) and ends in a space so a
		/// WHERE clause can be appended directly.
		/// </summary>
		public static Re_JobCost Get(int SeqNum)
		{
			Re_JobCost retVal = null;
			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							retVal = new Re_JobCost(rs);
						}
					} 
				}
			}
			catch( Exception e )
			{
				LOG.Error(e);
				retVal = null;
			}
			return retVal;
		}
		/// <summary>
		/// Loads the rows for all listed keys in one query; BASE_QUERY has no ORDER BY, so results
		/// follow the server's row order rather than the list's, and keys with no row are simply
		/// absent.
		/// </summary>
		public static List<Re_JobCost> Get( List<int> SeqNum )
		{
			List<Re_JobCost> retVal = new List<Re_JobCost>();
			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						while( rs.Read() )
						{							
							retVal.Add( new Re_JobCost(rs) );
						}
					} 
				}
			}
			catch( Exception e )
			{
				LOG.Error(e);
				// Any error discards rows already read and returns an empty list, the same as when
				// no key matched.
				retVal = new List<Re_JobCost>();
			}
			return retVal;
		}

		// Performs a shallow cache reset (doesn't refresh joined objects) to the last loaded or saved values
		public void ResetFromCached()
		{
			// Discards unsaved edits by copying the stored values back, SeqNum and the audit
			// fields included.
			SeqNum = _seqNum;
			Inv_Num = _inv_Num;
			Line_Num = _line_Num;
			Status = _status;
			Pr_Code = _pr_Code;
			Roll_Item_Num = _roll_Item_Num;
			Style = _style;
			Color = _color;
			Supplier = _supplier;
			ItemSeqNumber = _itemSeqNumber;
			Old_Gross_Cost = _old_Gross_Cost;
			Old_Net_Cost = _old_Net_Cost;
			Old_Freight = _old_Freight;
			New_Gross_Cost = _new_Gross_Cost;
			New_Net_Cost = _new_Net_Cost;
			New_Freight = _new_Freight;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete( bool skipValidation = false )
		{
			// The response is built before the try, so the catch below can always add to it.
			OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						retVal.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!retVal.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Re_JobCost] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						retVal.AddResult("Delete", sqlResponse);
						// PostDelete runs after the DELETE whether or not it reported an error.
						PostDelete(retVal);

						if (!sqlResponse.IsError)
						{
							// After a successful delete the key and audit fields are cleared in
							// both properties and stored copies, so ExistsInDatabase turns false
							// and a further Save would insert the remaining values as a new row.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error(e);
				retVal.AddResult("Delete", e);
			}
			return retVal;
		}
		#endregion
		/// <summary>
		/// Returns the table name, the same for every instance, with no row data.
		/// </summary>
		public override string ToString()
		{
			return "Re_JobCost";
		}

		// Overriden for paging support, this will be used with the collections when what may not work for complex keys...
		public override bool Equals(object obj)
		{
			// Two objects are equal when their SeqNum matches, so all unsaved objects with SeqNum
			// 0 equal one another.
			return (obj != null && obj is Re_JobCost && ((Re_JobCost)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// The hash follows SeqNum, so it changes when an insert assigns the key or a delete clears
		/// it; an object added to a hash set or dictionary before that will not be found under its
		/// new hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

	}
}
