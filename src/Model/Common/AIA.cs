/*
 * Maps one row of the dbo.AIA table to an object that can be read, inserted, updated and deleted
 * through SqlCommand objects from DbLogon. Each column has a public property and a private
 * snapshot field that hold the last loaded or saved value. Constructors, Init and Refresh set both
 * together. Save compares the two so that an UPDATE sends only the changed columns, and it uses
 * LastChangedDateTime as a concurrency guard. After a successful write, Refresh reloads the row so
 * the snapshots match the database again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Whether the row is new is decided only by SEQNUM: zero means it is not yet in the database,
	/// so Save inserts it. Any other value makes Save update the row with that key.
	/// </summary>
	public class AIA : AbstractModel
	{
	
		#region Constructors and Initialization
		public AIA()
		{
			// Each property and its snapshot get the same default, so a new object starts with no
			// pending changes. With SEQNUM 0, Save will insert.
			SEQNUM = _sEQNUM = 0;
			BILLINGGROUPSEQNUM = _bILLINGGROUPSEQNUM = 0;
			DATECREATED = _dATECREATED = null;
			TIMECREATED = _tIMECREATED = 0;
			PERIODTO = _pERIODTO = "";
			APPLICATIONNUMBER = _aPPLICATIONNUMBER = 0;
			APPLICATIONDATE = _aPPLICATIONDATE = null;
			ApprovedDate = _approvedDate = null;
			ApprovedBy = _approvedBy = null;
			PrintDate = _printDate = null;
			DeletedDate = _deletedDate = null;
			FinalAIA = _finalAIA = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// The default constructor passes true to AddOnInit, while the copy, database and Merge
			// paths pass false.
			AddOnInit(true);
		}
		
		/// <summary>
		/// With the default clearPrimaryKey of true, the copy keeps SEQNUM 0, so saving it inserts
		/// a new row instead of updating the source row.
		/// </summary>
		public AIA(AIA aia, bool clearPrimaryKey = true) : this()
		{
			if (aia != null)
			{
				if (!clearPrimaryKey)
				{
					SEQNUM = _sEQNUM = aia.SEQNUM;
				}
				// The snapshots are set from the source's current properties, not from its
				// snapshots. Unsaved edits on the source therefore become the copy's baseline and
				// are not pending changes on the copy.
				BILLINGGROUPSEQNUM = _bILLINGGROUPSEQNUM = aia.BILLINGGROUPSEQNUM;
				DATECREATED = _dATECREATED = aia.DATECREATED;
				TIMECREATED = _tIMECREATED = aia.TIMECREATED;
				PERIODTO = _pERIODTO = aia.PERIODTO;
				APPLICATIONNUMBER = _aPPLICATIONNUMBER = aia.APPLICATIONNUMBER;
				APPLICATIONDATE = _aPPLICATIONDATE = aia.APPLICATIONDATE;
				ApprovedDate = _approvedDate = aia.ApprovedDate;
				ApprovedBy = _approvedBy = aia.ApprovedBy;
				PrintDate = _printDate = aia.PrintDate;
				DeletedDate = _deletedDate = aia.DeletedDate;
				FinalAIA = _finalAIA = aia.FinalAIA;
				InsertedBy = _insertedBy = aia.InsertedBy;
				InsertedDateTime = _insertedDateTime = aia.InsertedDateTime;
				LastChangedBy = _lastChangedBy = aia.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = aia.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		// Database Constructor
		internal AIA(SqlDataReader rs) : this()
		{
			// Init fills both properties and snapshots from the current reader row, so a loaded
			// object has no pending changes.
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Reads columns by position 0 to 15, which must match the column order in BASE_QUERY.
		/// Reordering that SELECT without changing these ordinals would load values into the wrong
		/// properties.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SEQNUM = _sEQNUM = rs.GetInt32(0);
			BILLINGGROUPSEQNUM = _bILLINGGROUPSEQNUM = rs.GetInt32(1);
			// The date columns are read as strings and converted with Date.DateFromString.
			DATECREATED = _dATECREATED = Date.DateFromString(rs.GetString(2));
			TIMECREATED = _tIMECREATED = rs.GetInt32(3);
			PERIODTO = _pERIODTO = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			APPLICATIONNUMBER = _aPPLICATIONNUMBER = rs.GetInt32(5);
			APPLICATIONDATE = _aPPLICATIONDATE = Date.DateFromString(rs.GetString(6));
			ApprovedDate = _approvedDate = Date.DateFromString(rs.GetString(7));
			// ApprovedBy is the only string column read through SqlHelper.GetNullableString. The
			// other strings go through Utilities.EvalStringIgnoreTab.
			ApprovedBy = _approvedBy = SqlHelper.GetNullableString(rs, 8);
			PrintDate = _printDate = Date.DateFromString(rs.GetString(9));
			DeletedDate = _deletedDate = Date.DateFromString(rs.GetString(10));
			// FinalAIA is read as a byte and converted to bool with Utilities.ConvertType.
			FinalAIA = _finalAIA = Utilities.ConvertType<bool>(rs.GetByte(11), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		}
		
		/// <summary>
		/// Only the properties are assigned, not the snapshots, so merged values that differ become
		/// pending changes that the next Save writes. SEQNUM is not copied, so the object keeps its
		/// own row identity.
		/// </summary>
		public void Merge(AIA aia)
		{
			if (aia != null)
			{
				BILLINGGROUPSEQNUM = aia.BILLINGGROUPSEQNUM;
				DATECREATED = aia.DATECREATED;
				TIMECREATED = aia.TIMECREATED;
				PERIODTO = aia.PERIODTO;
				APPLICATIONNUMBER = aia.APPLICATIONNUMBER;
				APPLICATIONDATE = aia.APPLICATIONDATE;
				ApprovedDate = aia.ApprovedDate;
				ApprovedBy = aia.ApprovedBy;
				PrintDate = aia.PrintDate;
				DeletedDate = aia.DeletedDate;
				FinalAIA = aia.FinalAIA;
				InsertedBy = aia.InsertedBy;
				InsertedDateTime = aia.InsertedDateTime;
				LastChangedBy = aia.LastChangedBy;
				LastChangedDateTime = aia.LastChangedDateTime;
			}
			// Runs even when aia is null.
			AddOnInit(false);
		}
	
		#endregion Constructors and Initialization
		#region Properties

		/// <summary>
		/// -2147483648 to 2147483647
		/// </summary>
		public int SEQNUM { get; internal set; }

		/// <summary>
		/// -2147483648 to 2147483647
		/// </summary>
		public int BILLINGGROUPSEQNUM { get; set; }

		/// <summary>
		/// Nullable
		/// </summary>
		public Date DATECREATED { get; set; }

		public int TIMECREATED { get; set; }

		/// <summary>
		/// Max Length = 8
		/// </summary>
		public string PERIODTO { get; set; }

		public int APPLICATIONNUMBER { get; set; }

		/// <summary>
		/// Nullable | Max Length = 9
		/// </summary>
		public Date APPLICATIONDATE { get; set; }

		/// <summary>
		/// Nullable | Max Length = 8
		/// </summary>
		public Date ApprovedDate { get; set; }

		/// <summary>
		/// Nullable | Max Length = 50
		/// </summary>
		public string ApprovedBy { get; set; }

		/// <summary>
		/// Nullable | Max Length = 8
		/// </summary>
		public Date PrintDate { get; set; }

		/// <summary>
		/// Nullable | Max Length = 8
		/// </summary>
		public Date DeletedDate { get; set; }

		public bool FinalAIA { get; set; }

		/// <summary>
		/// Max Length = 100
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Max Length = 100
		/// </summary>
		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SEQNUM is set only by the constructors, Init, the insert path of Save, Delete and
		/// ResetFromCached. Assigning it through the internal setter switches Save between insert
		/// and update.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SEQNUM != 0;
			}
		}
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Before the first insert this returns "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SEQNUM.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion Properties
		#region Save

		/// <summary>
		/// Returns the response list instead of throwing. Exceptions are logged and added to the
		/// list under "Save". If validation reports errors, no SQL runs and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList responseList = null;
			try
			{
				// Create SQL Command
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Perform an update if the primary key is set
					if (ExistsInDatabase)
					{
						// Create the response list object
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// Perform any one-time pre save activities
						PreSave(responseList, skipValidation);
						// If skipValidation is true, no validator is used and
						// responseList.Validation is left unset.
						Validation.IDataValidator validator = null;
						// Only validate if the skip flag is false
						if (!skipValidation)
						{
							// Get the assigned validator
							validator = GetDataValidator();
							// Validate the object
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}
						// Check for errors
						if (!responseList.IsError)
						{							
							// firstCol controls whether a comma is placed before the next
							// assignment. generateUpdate records whether any column differs from
							// its snapshot.
							bool firstCol = true;
							bool generateUpdate = false;
							// Set the SQL Command
							cmd.CommandText = "UPDATE [dbo].[AIA] SET ";
							
							// Each column is compared with its snapshot and added only when it
							// differs. If only PERIODTO changed, the text becomes "UPDATE
							// [dbo].[AIA] SET [PERIODTO]=@PERIODTO WHERE [SEQNUM]=@SEQNUM AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							if (BILLINGGROUPSEQNUM != _bILLINGGROUPSEQNUM)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[BILLINGGROUPSEQNUM]=@BILLINGGROUPSEQNUM";
								SqlHelper.AddWithValue(cmd, "@BILLINGGROUPSEQNUM", BILLINGGROUPSEQNUM);
								generateUpdate = true;
								firstCol = false;
							}
							// Date values are compared with != on the Date type.
							if (DATECREATED != _dATECREATED)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[DATECREATED]=@DATECREATED";
								SqlHelper.AddWithValue(cmd, "@DATECREATED", DATECREATED);
								generateUpdate = true;
								firstCol = false;
							}
							if (TIMECREATED != _tIMECREATED)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[TIMECREATED]=@TIMECREATED";
								SqlHelper.AddWithValue(cmd, "@TIMECREATED", TIMECREATED);
								generateUpdate = true;
								firstCol = false;
							}
							if (PERIODTO != _pERIODTO)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PERIODTO]=@PERIODTO";
								// The parameter is sized to PERIODTO_SIZE (8). Its value passes
								// through EvalSqlString with the flags false and true, while
								// ApprovedBy below uses true and true.
								SqlHelper.AddWithValue(cmd, "@PERIODTO", System.Data.SqlDbType.VarChar, PERIODTO_SIZE, EvalSqlString(true == false, true == true, PERIODTO));
								generateUpdate = true;
								firstCol = false;
							}
							if (APPLICATIONNUMBER != _aPPLICATIONNUMBER)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[APPLICATIONNUMBER]=@APPLICATIONNUMBER";
								SqlHelper.AddWithValue(cmd, "@APPLICATIONNUMBER", APPLICATIONNUMBER);
								generateUpdate = true;
								firstCol = false;
							}
							if (APPLICATIONDATE != _aPPLICATIONDATE)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[APPLICATIONDATE]=@APPLICATIONDATE";
								SqlHelper.AddWithValue(cmd, "@APPLICATIONDATE", APPLICATIONDATE);
								generateUpdate = true;
								firstCol = false;
							}
							if (ApprovedDate != _approvedDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ApprovedDate]=@ApprovedDate";
								SqlHelper.AddWithValue(cmd, "@ApprovedDate", ApprovedDate);
								generateUpdate = true;
								firstCol = false;
							}
							if (ApprovedBy != _approvedBy)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ApprovedBy]=@ApprovedBy";
								SqlHelper.AddWithValue(cmd, "@ApprovedBy", System.Data.SqlDbType.VarChar, APPROVEDBY_SIZE, EvalSqlString(true == true, true == true, ApprovedBy));
								generateUpdate = true;
								firstCol = false;
							}
							if (PrintDate != _printDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrintDate]=@PrintDate";
								SqlHelper.AddWithValue(cmd, "@PrintDate", PrintDate);
								generateUpdate = true;
								firstCol = false;
							}
							if (DeletedDate != _deletedDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[DeletedDate]=@DeletedDate";
								SqlHelper.AddWithValue(cmd, "@DeletedDate", DeletedDate);
								generateUpdate = true;
								firstCol = false;
							}
							// The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
							// LastChangedDateTime are never written here. Their values only come
							// back through Refresh.
							if (FinalAIA != _finalAIA)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FinalAIA]=@FinalAIA";
								SqlHelper.AddWithValue(cmd, "@FinalAIA", FinalAIA);
								generateUpdate = true;
								firstCol = false;
							}

							// Set the predicate
							cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
							// The WHERE clause and its parameters are added even when no column
							// changed. In that case the command is never executed.
							SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

							//Concurrency Check
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";								
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// Perform the update
							if (generateUpdate)
							{
								// The expected-count argument is 1. The result is recorded before
								// Refresh runs.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responseList.AddResult("Save", sqlResponse);
								// Check for errors
								if (!sqlResponse.IsError)
								{
									// Refresh the object
									Refresh();
								}
							}
							// Perform any one-time post save activities
							PostSave(responseList, skipValidation);
						}
					}
					// Insert
					else
					{
						// Create the response list object
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// Perform any one-time pre save activities
						PreSave(responseList, skipValidation);
						// The insert path mirrors the update path, except that every writable
						// column is sent and no concurrency check is made.
						Validation.IDataValidator validator = null;
						// Only validate if the skip flag is false
						if (!skipValidation)
						{
							// Get the assigned validator
							validator = GetDataValidator();
							// Validate the object
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						// Check for errors
						if (!responseList.IsError)
						{	
							// Set the SQL Command
							cmd.CommandText = "INSERT INTO [dbo].[AIA] ([BILLINGGROUPSEQNUM],[DATECREATED],[TIMECREATED],[PERIODTO],[APPLICATIONNUMBER],[APPLICATIONDATE],[ApprovedDate],[ApprovedBy],[PrintDate],[DeletedDate],[FinalAIA]) VALUES (@BILLINGGROUPSEQNUM,@DATECREATED,@TIMECREATED,@PERIODTO,@APPLICATIONNUMBER,@APPLICATIONDATE,@ApprovedDate,@ApprovedBy,@PrintDate,@DeletedDate,@FinalAIA)";
							
							SqlHelper.AddWithValue(cmd, "@BILLINGGROUPSEQNUM", BILLINGGROUPSEQNUM);
							SqlHelper.AddWithValue(cmd, "@DATECREATED", DATECREATED);
							SqlHelper.AddWithValue(cmd, "@TIMECREATED", TIMECREATED);
							SqlHelper.AddWithValue(cmd, "@PERIODTO", System.Data.SqlDbType.VarChar, PERIODTO_SIZE, EvalSqlString(true == false, true == true, PERIODTO));
							SqlHelper.AddWithValue(cmd, "@APPLICATIONNUMBER", APPLICATIONNUMBER);
							SqlHelper.AddWithValue(cmd, "@APPLICATIONDATE", APPLICATIONDATE);
							SqlHelper.AddWithValue(cmd, "@ApprovedDate", ApprovedDate);
							SqlHelper.AddWithValue(cmd, "@ApprovedBy", System.Data.SqlDbType.VarChar, APPROVEDBY_SIZE, EvalSqlString(true == true, true == true, ApprovedBy));
							SqlHelper.AddWithValue(cmd, "@PrintDate", PrintDate);
							SqlHelper.AddWithValue(cmd, "@DeletedDate", DeletedDate);
							SqlHelper.AddWithValue(cmd, "@FinalAIA", FinalAIA);
							
							// Perform the insert
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responseList.AddResult("Save", sqlResponse);
							// Check for errors
							if (!sqlResponse.IsError)
							{
								// Assign the Primary Key / Identity
								SEQNUM = sqlResponse.Identity;
								// Refresh the object
								Refresh();
							}
							// Perform any one-time post save activities
							PostSave(responseList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// The list may be null if the exception happened before it was created, for
				// example while getting the command. The operation is then chosen from the current
				// ExistsInDatabase.
				if (responseList == null) { responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
				responseList.AddResult("Save", ex);
			}
			return responseList;
		}

		/// <summary>
		/// Reloads this object's row by SEQNUM through Init, overwriting any unsaved edits. Returns
		/// false without changing anything when no row matches, and also returns false when an
		/// error occurs, which is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool rtn = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							rtn = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = false;
			}
			return rtn;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails. Callers cannot tell
		/// these cases apart from the return value alone.
		/// </summary>
		public static AIA Get(int SEQNUM)
		{
			AIA rtn = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							rtn = new AIA(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = null;
			}
			return rtn;
		}
		
		/// <summary>
		/// The keys are expanded into an IN condition on SEQNUM by SqlHelper.AddSqlInClause,
		/// appended after "WHERE ". Rows come back in database order, and keys with no row are
		/// simply missing from the result.
		/// </summary>
		public static List<AIA> Get(List<int> SEQNUM)
		{
			List<AIA> rtn = new List<AIA>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							rtn.Add(new AIA(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any error the rows already read are discarded, so the caller gets an empty
				// list.
				rtn = new List<AIA>();
			}
			return rtn;
		}
		/// <summary>
		/// Discards all unsaved edits by copying every snapshot back into its property, including
		/// SEQNUM and the audit fields.
		/// </summary>
		public void ResetFromCached()
		{
			SEQNUM = _sEQNUM;
			BILLINGGROUPSEQNUM = _bILLINGGROUPSEQNUM;
			DATECREATED = _dATECREATED;
			TIMECREATED = _tIMECREATED;
			PERIODTO = _pERIODTO;
			APPLICATIONNUMBER = _aPPLICATIONNUMBER;
			APPLICATIONDATE = _aPPLICATIONDATE;
			ApprovedDate = _approvedDate;
			ApprovedBy = _approvedBy;
			PrintDate = _printDate;
			DeletedDate = _deletedDate;
			FinalAIA = _finalAIA;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion Save
		#region Delete

		/// <summary>
		/// Validation runs before the DELETE, and a validation error stops it. Exceptions are
		/// logged and recorded under "Delete" instead of being thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;
			try
			{
				// Create SQL Command
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Only validate if the skip flag is false
					if (!skipValidation)
					{
						// Get the assigned validator
						validator = GetDataValidator();
						// Validate the object
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					// Check for errors
					if (!responseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[AIA] WHERE [SEQNUM]=@SEQNUM";
						SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", sqlResponse);
						// PostDelete is called once the result is recorded, whether or not the
						// DELETE succeeded.
						PostDelete(responseList);
						if (!sqlResponse.IsError)
						{
							// Reset the Primary Key / Identity
							SEQNUM = _sEQNUM = 0;
							// Reinitialize
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				responseList.AddResult("Delete", ex);
			}
			return responseList;
		}

		#endregion Delete
		#region Object Methods

		public override string ToString()
		{
			// Returns the fixed text "AIA" for every instance.
			return "AIA";
		}
		/// <summary>
		/// Equality uses SEQNUM only. Two different unsaved objects both have SEQNUM 0 and so
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) { return false; }
			if (!(obj is AIA)) { return false; }
			return ((AIA)obj).SEQNUM==this.SEQNUM;
		}
		/// <summary>
		/// Uses SEQNUM, matching Equals, so hashing stays consistent with equality.
		/// </summary>
		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}
		#endregion Object Methods
		#region Class Fields

		private static readonly Logger LOG = LogManager.GetLogger(typeof(AIA).FullName);



		/// <summary>
		/// TABLE is returned by DefaultFriendlyName. The CN_ constants give the column names as
		/// spelled in the SQL above.
		/// </summary>
		public static readonly string TABLE = "AIA";
		public static readonly string CN_SEQNUM = "SEQNUM";
		public static readonly string CN_BILLINGGROUPSEQNUM = "BILLINGGROUPSEQNUM";
		public static readonly string CN_DATECREATED = "DATECREATED";
		public static readonly string CN_TIMECREATED = "TIMECREATED";
		public static readonly string CN_PERIODTO = "PERIODTO";
		public static readonly string CN_APPLICATIONNUMBER = "APPLICATIONNUMBER";
		public static readonly string CN_APPLICATIONDATE = "APPLICATIONDATE";
		public static readonly string CN_ApprovedDate = "ApprovedDate";
		public static readonly string CN_ApprovedBy = "ApprovedBy";
		public static readonly string CN_PrintDate = "PrintDate";
		public static readonly string CN_DeletedDate = "DeletedDate";
		public static readonly string CN_FinalAIA = "FinalAIA";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// These sizes match the Max Length values in the property summaries. PERIODTO_SIZE and
		/// APPROVEDBY_SIZE set the VarChar parameter sizes in Save.
		/// </summary>
		public static readonly int DATECREATED_SIZE = 9;
		public static readonly int PERIODTO_SIZE = 8;
		public static readonly int APPLICATIONDATE_SIZE = 9;
		public static readonly int APPROVEDDATE_SIZE = 8;
		public static readonly int APPROVEDBY_SIZE = 50;
		public static readonly int PRINTDATE_SIZE = 8;
		public static readonly int DELETEDDATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion Class Fields
		#region Backing Fields

		/// <summary>
		/// The snapshot fields hold each column's value as last loaded, saved or reset. Save
		/// compares against them to find changed columns, and ResetFromCached restores from them.
		/// </summary>
		private int _sEQNUM;
		private int _bILLINGGROUPSEQNUM;
		private Date _dATECREATED;
		private int _tIMECREATED;
		private string _pERIODTO;
		private int _aPPLICATIONNUMBER;
		private Date _aPPLICATIONDATE;
		private Date _approvedDate;
		private string _approvedBy;
		private Date _printDate;
		private Date _deletedDate;
		private bool _finalAIA;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion Backing Fields
		#region Base Queries
		/// <summary>
		/// Lists the sixteen columns in the order Init reads them. The trailing space lets callers
		/// append a WHERE clause directly. WITH(NOLOCK) reads without taking shared locks, so reads
		/// may see uncommitted rows.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [AIA].[SEQNUM],[AIA].[BILLINGGROUPSEQNUM],[AIA].[DATECREATED],[AIA].[TIMECREATED],[AIA].[PERIODTO],[AIA].[APPLICATIONNUMBER],[AIA].[APPLICATIONDATE],[AIA].[ApprovedDate],[AIA].[ApprovedBy],[AIA].[PrintDate],[AIA].[DeletedDate],[AIA].[FinalAIA],[AIA].[InsertedBy],[AIA].[InsertedDateTime],[AIA].[LastChangedBy],[AIA].[LastChangedDateTime] FROM [dbo].[AIA] WITH(NOLOCK) ";
		#endregion Base Queries
	}
}
