/*
 * Maps rows of the CMTSTDTL table to objects and writes changes back to it. Each column is held
 * twice: in a public property that callers edit, and in a private underscore field that keeps the
 * values last loaded or saved. The constructors, Init and Refresh set both copies. Save compares
 * the two to build an UPDATE that names only changed columns, or it runs an INSERT when
 * TestDetailID is 0. After a successful write, Refresh reloads both copies from the database;
 * ResetFromCached throws away edits, and Delete clears the key.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	public class CMTSTDTL : AbstractModel
	{

		#region Declarations/Attributes

		/// <summary>
		/// Every catch block in this class logs the exception here and returns a failure value
		/// instead of rethrowing it.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CMTSTDTL).FullName);

		/// <summary>
		/// Used in every statement and also returned as DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "CMTSTDTL";

		/// <summary>
		/// Column names used to build the SQL text and parameter names; each parameter is "@"
		/// followed by the column name.
		/// </summary>
		public static readonly string CN_TestDetailID = "TestDetailID";
		public static readonly string CN_TestID = "TestID";
		public static readonly string CN_DateCreated = "DateCreated";
		public static readonly int DATECREATED_SIZE = 8;

		public static readonly string CN_CreatedBy = "CreatedBy";
		/// <summary>
		/// CREATEDBY_SIZE, EDITEDBY_SIZE and TYPE_SIZE are the VarChar lengths given to the string
		/// parameters in Save.
		/// </summary>
		public static readonly int CREATEDBY_SIZE = 100;

		public static readonly string CN_DateEdited = "DateEdited";
		public static readonly int DATEEDITED_SIZE = 8;

		public static readonly string CN_EditedBy = "EditedBy";
		public static readonly int EDITEDBY_SIZE = 100;

		public static readonly string CN_Number = "Number";

		public static readonly string CN_Type = "Type";
		public static readonly int TYPE_SIZE = 30;

		public static readonly string CN_StartTime = "StartTime";
		public static readonly int STARTTIME_SIZE = 8;

		public static readonly string CN_StopTime = "StopTime";
		public static readonly int STOPTIME_SIZE = 8;

		public static readonly string CN_StartQty = "StartQty";

		public static readonly string CN_StopQty = "StopQty";

		public static readonly string CN_Completed = "Completed";

		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The order of these seventeen columns fixes the ordinals 0 to 16 that Init reads, so
		/// adding or reordering a column here means changing Init too. The text ends with a space
		/// so callers can append a WHERE clause directly. The NOLOCK hint makes SQL Server read
		/// without taking shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[" + TABLE + "].[" + CN_TestDetailID + "]" +
			",[" + TABLE + "].[" + CN_TestID + "]" +
			",[" + TABLE + "].[" + CN_DateCreated + "]" +
			",[" + TABLE + "].[" + CN_CreatedBy + "]" +
			",[" + TABLE + "].[" + CN_DateEdited + "]" +
			",[" + TABLE + "].[" + CN_EditedBy + "]" +
			",[" + TABLE + "].[" + CN_Number + "]" +
			",[" + TABLE + "].[" + CN_Type + "]" +
			",[" + TABLE + "].[" + CN_StartTime + "]" +
			",[" + TABLE + "].[" + CN_StopTime + "]" +
			",[" + TABLE + "].[" + CN_StartQty + "]" +
			",[" + TABLE + "].[" + CN_StopQty + "]" +
			",[" + TABLE + "].[" + CN_Completed + "]" +
			",[" + TABLE + "].[" + CN_InsertedBy + "]" +
			",[" + TABLE + "].[" + CN_InsertedDateTime + "]" +
			",[" + TABLE + "].[" + CN_LastChangedBy + "]" +
			",[" + TABLE + "].[" + CN_LastChangedDateTime + "]" +
			" " +
			"FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the values as last loaded or saved. Save compares the properties against
		/// these fields to choose which columns to update, and ResetFromCached copies them back.
		/// </summary>
		private int _testDetailID;
		private int _testID;
		private Date _dateCreated;
		private string _createdBy;
		private Date _dateEdited;
		private string _editedBy;
		private bool _number;
		private string _type;
		private Time _startTime;
		private Time _stopTime;
		private double _startQty;
		private double _stopQty;
		private bool _completed;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Sets both copies to empty defaults. A TestDetailID of 0 makes ExistsInDatabase false, so
		/// the first Save on a new object inserts it.
		/// </summary>
		public CMTSTDTL()
		{

			TestDetailID = _testDetailID = 0;
			TestID = _testID = 0;
			DateCreated = _dateCreated = null;
			CreatedBy = _createdBy = String.Empty;
			DateEdited = _dateEdited = null;
			EditedBy = _editedBy = String.Empty;
			Number = _number = false;
			Type = _type = String.Empty;
			StartTime = _startTime = null;
			StopTime = _stopTime = null;
			StartQty = _startQty = 0;
			StopQty = _stopQty = 0;
			Completed = _completed = false;

			InsertedBy = _insertedBy = String.Empty;
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = String.Empty;
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// Copies values and snapshot from another object. With the default clearPrimaryKey of
		/// true, TestDetailID stays 0 and saving the copy inserts a new row. With a null source,
		/// the object keeps the defaults from this().
		/// </summary>
		public CMTSTDTL(CMTSTDTL cmtstdtl, bool clearPrimaryKey = true)
			: this()
		{
			if (cmtstdtl != null)
			{

				if (!clearPrimaryKey)
				{
					TestDetailID = _testDetailID = cmtstdtl.TestDetailID;
				}
				TestID = _testID = cmtstdtl.TestID;
				DateCreated = _dateCreated = cmtstdtl.DateCreated;
				CreatedBy = _createdBy = cmtstdtl.CreatedBy;
				DateEdited = _dateEdited = cmtstdtl.DateEdited;
				EditedBy = _editedBy = cmtstdtl.EditedBy;
				Number = _number = cmtstdtl.Number;
				Type = _type = cmtstdtl.Type;
				StartTime = _startTime = cmtstdtl.StartTime;
				StopTime = _stopTime = cmtstdtl.StopTime;
				StartQty = _startQty = cmtstdtl.StartQty;
				StopQty = _stopQty = cmtstdtl.StopQty;
				Completed = _completed = cmtstdtl.Completed;

				InsertedBy = _insertedBy = cmtstdtl.InsertedBy;
				InsertedDateTime = _insertedDateTime = cmtstdtl.InsertedDateTime;
				LastChangedBy = _lastChangedBy = cmtstdtl.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = cmtstdtl.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Expects the reader to be on a row already, with the column order of BASE_QUERY.
		/// </summary>
		internal CMTSTDTL(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and assigns each value to both the property and the
		/// snapshot, so the object compares as unchanged right after loading. Date columns arrive
		/// as strings, and the InsertedDateTime and LastChangedDateTime columns may be NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			TestDetailID = _testDetailID = rs.GetInt32(0);
			TestID = _testID = rs.GetInt32(1);
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(2));
			CreatedBy = _createdBy = rs.GetString(3).EvalStringIgnoreTab();
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(4));
			EditedBy = _editedBy = rs.GetString(5).EvalStringIgnoreTab();
			// Number and Completed are stored as bytes and turned into bool here; Save passes them
			// back as bool.
			Number = _number = rs.GetByte(6).ConvertType(false);
			Type = _type = rs.GetString(7).EvalStringIgnoreTab();
			StartTime = _startTime = Time.TimeOrNullFromDatabase(rs.GetString(8), false);
			StopTime = _stopTime = Time.TimeOrNullFromDatabase(rs.GetString(9), false);
			StartQty = _startQty = rs.GetDouble(10);
			StopQty = _stopQty = rs.GetDouble(11);
			Completed = _completed = rs.GetByte(12).ConvertType(false);
			InsertedBy = _insertedBy = rs.GetString(13).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
			LastChangedBy = _lastChangedBy = rs.GetString(15).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies every value except TestDetailID into the properties only, not into the snapshot.
		/// A later Save therefore writes each merged value that differs from what was loaded,
		/// against this object's own row. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(CMTSTDTL cmtstdtl)
		{
			if (cmtstdtl != null)
			{
				TestID = cmtstdtl.TestID;
				DateCreated = cmtstdtl.DateCreated;
				CreatedBy = cmtstdtl.CreatedBy;
				DateEdited = cmtstdtl.DateEdited;
				EditedBy = cmtstdtl.EditedBy;
				Number = cmtstdtl.Number;
				Type = cmtstdtl.Type;
				StartTime = cmtstdtl.StartTime;
				StopTime = cmtstdtl.StopTime;
				StartQty = cmtstdtl.StartQty;
				StopQty = cmtstdtl.StopQty;
				Completed = cmtstdtl.Completed;

				InsertedBy = cmtstdtl.InsertedBy;
				InsertedDateTime = cmtstdtl.InsertedDateTime;
				LastChangedBy = cmtstdtl.LastChangedBy;
				LastChangedDateTime = cmtstdtl.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The setters for the key and the four audit properties are internal. INSERT and UPDATE
		/// never write the audit columns; they only come back through Init.
		/// </summary>
		public int TestDetailID { get; internal set; }
		public int TestID { get; set; }
		public Date DateCreated { get; set; }
		public string CreatedBy { get; set; }
		public Date DateEdited { get; set; }
		public string EditedBy { get; set; }
		public bool Number { get; set; }
		public string Type { get; set; }
		public Time StartTime { get; set; }
		public Time StopTime { get; set; }
		public double StartQty { get; set; }
		public double StopQty { get; set; }
		public bool Completed { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A nonzero key is the only test of whether a row exists, and Save uses it to choose
		/// between UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return TestDetailID != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return TestDetailID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion

		#region Save

		/// <summary>
		/// Stamps the audit values in PreSave, then validates unless skipValidation is set, and
		/// writes only if the response list holds no error. Both branches call PostSave only after
		/// that check passes. The returned list holds the validation and SQL results, or the caught
		/// exception.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						//update
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						
						if (!operationResponseList.IsError)
						{
							// first decides whether a comma goes before the next assignment, and
							// updated records whether any column was added. For example, if only
							// Type and StopQty changed, the text becomes "UPDATE [dbo].[CMTSTDTL]
							// SET [Type]=@Type,[StopQty]=@StopQty" before the WHERE clause.
							bool first = true;
							bool updated = false;

							cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
							if (TestID != _testID)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_TestID + "]=@" + CN_TestID;
								SqlHelper.AddWithValue(cmd, "@" + CN_TestID, TestID);
								updated = true;
								first = false;
							}
							if (DateCreated != _dateCreated)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_DateCreated + "]=@" + CN_DateCreated;
								SqlHelper.AddWithValue(cmd, "@" + CN_DateCreated, DateCreated);
								updated = true;
								first = false;
							}
							if (CreatedBy != _createdBy)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_CreatedBy + "]=@" + CN_CreatedBy;
								// String columns are sent as VarChar with the declared length,
								// after passing through EvalSqlString.
								SqlHelper.AddWithValue(cmd, "@" + CN_CreatedBy, System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
								updated = true;
								first = false;
							}
							if (DateEdited != _dateEdited)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_DateEdited + "]=@" + CN_DateEdited;
								SqlHelper.AddWithValue(cmd, "@" + CN_DateEdited, DateEdited);
								updated = true;
								first = false;
							}
							if (EditedBy != _editedBy)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_EditedBy + "]=@" + CN_EditedBy;
								SqlHelper.AddWithValue(cmd, "@" + CN_EditedBy, System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
								updated = true;
								first = false;
							}
							if (Number != _number)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_Number + "]=@" + CN_Number;
								SqlHelper.AddWithValue(cmd, "@" + CN_Number, Number);
								updated = true;
								first = false;
							}
							if (Type != _type)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_Type + "]=@" + CN_Type;
								SqlHelper.AddWithValue(cmd, "@" + CN_Type, System.Data.SqlDbType.VarChar, TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Type));
								updated = true;
								first = false;
							}
							if (StartTime != _startTime)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_StartTime + "]=@" + CN_StartTime;
								SqlHelper.AddWithValue(cmd, "@" + CN_StartTime, StartTime);
								updated = true;
								first = false;
							}
							if (StopTime != _stopTime)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_StopTime + "]=@" + CN_StopTime;
								SqlHelper.AddWithValue(cmd, "@" + CN_StopTime, StopTime);
								updated = true;
								first = false;
							}
							if (StartQty != _startQty)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_StartQty + "]=@" + CN_StartQty;
								SqlHelper.AddWithValue(cmd, "@" + CN_StartQty, StartQty);
								updated = true;
								first = false;
							}
							if (StopQty != _stopQty)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_StopQty + "]=@" + CN_StopQty;
								SqlHelper.AddWithValue(cmd, "@" + CN_StopQty, StopQty);
								updated = true;
								first = false;
							}
							if (Completed != _completed)
							{
								cmd.CommandText += (!first ? "," : "") + "[" + CN_Completed + "]=@" + CN_Completed;
								SqlHelper.AddWithValue(cmd, "@" + CN_Completed, Completed);
								updated = true;
								first = false;
							}

							//add where clause
							cmd.CommandText += " WHERE [" + CN_TestDetailID + "]=@" + CN_TestDetailID + " ";
							SqlHelper.AddWithValue(cmd, "@" + CN_TestDetailID, TestDetailID);
							// The WHERE clause also matches LastChangedDateTime as it was loaded.
							// If the row has changed since then, the statement matches nothing. A
							// null value needs IS NULL, because "= NULL" matches no row in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [" + CN_LastChangedDateTime + "] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [" + CN_LastChangedDateTime + "]=@" + CN_LastChangedDateTime;
								SqlHelper.AddWithValue(cmd, "@" + CN_LastChangedDateTime, LastChangedDateTime.Value);
							}

							// When no column differs from the snapshot, no statement runs, but
							// PostSave still does.
							if (updated)
							{
								// The 1 is passed to the helper along with the command; the
								// response goes into the list under "Save".
								SqlResponse rs = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", rs);
								if (!rs.IsError)
								{
									// Reloads the row so that the snapshot matches the stored
									// values and LastChangedDateTime is current for the next
									// concurrency check.
									Refresh();
								}
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						//insert
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{
							// Lists twelve columns. TestDetailID is left out because its value
							// comes back as the identity, and the four audit columns are not
							// written here.
							cmd.CommandText = ""
								+ "INSERT INTO [dbo].[" + TABLE + "]"
								+ " ("
								+ "[" + CN_TestID + "]"
								+ ",[" + CN_DateCreated + "]"
								+ ",[" + CN_CreatedBy + "]"
								+ ",[" + CN_DateEdited + "]"
								+ ",[" + CN_EditedBy + "]"
								+ ",[" + CN_Number + "]"
								+ ",[" + CN_Type + "]"
								+ ",[" + CN_StartTime + "]"
								+ ",[" + CN_StopTime + "]"
								+ ",[" + CN_StartQty + "]"
								+ ",[" + CN_StopQty + "]"
								+ ",[" + CN_Completed + "]"
								+ ")"
								+ " VALUES"
								+ " ("
								+ "@" + CN_TestID + ""
								+ ",@" + CN_DateCreated + ""
								+ ",@" + CN_CreatedBy + ""
								+ ",@" + CN_DateEdited + ""
								+ ",@" + CN_EditedBy + ""
								+ ",@" + CN_Number + ""
								+ ",@" + CN_Type + ""
								+ ",@" + CN_StartTime + ""
								+ ",@" + CN_StopTime + ""
								+ ",@" + CN_StartQty + ""
								+ ",@" + CN_StopQty + ""
								+ ",@" + CN_Completed + ""
								+ ")";

							SqlHelper.AddWithValue(cmd, "@" + CN_TestID + "", TestID);
							SqlHelper.AddWithValue(cmd, "@" + CN_DateCreated + "", DateCreated);
							SqlHelper.AddWithValue(cmd, "@" + CN_CreatedBy + "", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
							SqlHelper.AddWithValue(cmd, "@" + CN_DateEdited + "", DateEdited);
							SqlHelper.AddWithValue(cmd, "@" + CN_EditedBy + "", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
							SqlHelper.AddWithValue(cmd, "@" + CN_Number + "", Number);
							SqlHelper.AddWithValue(cmd, "@" + CN_Type + "", System.Data.SqlDbType.VarChar, TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Type));
							SqlHelper.AddWithValue(cmd, "@" + CN_StartTime + "", StartTime);
							SqlHelper.AddWithValue(cmd, "@" + CN_StopTime + "", StopTime);
							SqlHelper.AddWithValue(cmd, "@" + CN_StartQty + "", StartQty);
							SqlHelper.AddWithValue(cmd, "@" + CN_StopQty + "", StopQty);
							SqlHelper.AddWithValue(cmd, "@" + CN_Completed + "", Completed);

							// The key must be set from the returned identity before Refresh,
							// because Refresh looks the row up by TestDetailID.
							SqlResponse rs = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", rs);
							if (!rs.IsError)
							{
								TestDetailID = rs.Identity;
								Refresh();
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// If the failure happened before the response list was built, for example while
				// getting the command, a list is created here so the caller still receives the
				// exception.
				LOG.Error(e);
				if (operationResponseList == null)
				{
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", e);
			}

			return operationResponseList;
		}

		#endregion

		#region Refresh

		/// <summary>
		/// Returns false and leaves the object unchanged when no row matches or the query throws.
		/// On success, both the properties and the snapshot are replaced.
		/// </summary>
		public override bool Refresh()
		{
			bool retVal = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [" + CN_TestDetailID + "]=@" + CN_TestDetailID + "";
					SqlHelper.AddWithValue(cmd, "@" + CN_TestDetailID + "", TestDetailID);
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

		#endregion

		#region CMTSTDTL Get by

		/// <summary>
		/// Returns null both when no row has this key and when the query fails; only the log tells
		/// these cases apart.
		/// </summary>
		public static CMTSTDTL Get(int TestDetailID)
		{
			CMTSTDTL retVal = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [" + CN_TestDetailID + "]=@" + CN_TestDetailID + "";
					SqlHelper.AddWithValue(cmd, "@" + CN_TestDetailID + "", TestDetailID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							retVal = new CMTSTDTL(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// AddSqlInClause appends the IN condition and its parameters after "WHERE ". The query has
		/// no ORDER BY, so results need not follow the order of the input IDs. On any error the
		/// method returns an empty list, which looks the same as no matches.
		/// </summary>
		public static List<CMTSTDTL> Get(List<int> TestDetailID)
		{
			List<CMTSTDTL> retVal = new List<CMTSTDTL>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[" + CN_TestDetailID + "]", TestDetailID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retVal.Add(new CMTSTDTL(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = new List<CMTSTDTL>();
			}
			return retVal;
		}

		#endregion

		#region Reset From Cached

		/// <summary>
		/// Discards edits by copying the snapshot back into every property, including TestDetailID
		/// and the audit values.
		/// </summary>
		public void ResetFromCached()
		{
			TestDetailID = _testDetailID;
			TestID = _testID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			Number = _number;
			Type = _type;
			StartTime = _startTime;
			StopTime = _stopTime;
			StartQty = _startQty;
			StopQty = _stopQty;
			Completed = _completed;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion

		#region Delete

		/// <summary>
		/// Unlike Save, this does not call PreSave. PostDelete runs whether or not the delete
		/// statement reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [" + CN_TestDetailID + "]=@" + CN_TestDetailID + "";
						SqlHelper.AddWithValue(cmd, "@" + CN_TestDetailID + "", TestDetailID);

						SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", rs);

						PostDelete(operationResponseList);

						if (!rs.IsError)
						{
							// After a successful delete, only the key and audit values are
							// cleared. The other values remain, so a later Save on this object
							// inserts them as a new row.
							TestDetailID = _testDetailID = 0;

							InsertedBy = _insertedBy = String.Empty;
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = String.Empty;
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResponseList.AddResult("Delete", e);
			}

			return operationResponseList;
		}

		#endregion

		#region To String / Equals / Hash Code

		/// <summary>
		/// Returns the table name, not the key; use DefaultFriendlyIdentity for the ID.
		/// </summary>
		public override string ToString()
		{
			return ("CMTSTDTL");
		}

		/// <summary>
		/// Equality depends only on TestDetailID, so any two unsaved objects, whose keys are both
		/// 0, are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			if (obj != null && obj is CMTSTDTL)
			{
				retVal = ((CMTSTDTL)obj).TestDetailID == this.TestDetailID;
			}
			return retVal;
		}

		/// <summary>
		/// Hashes the same key that Equals compares, which keeps the two consistent for
		/// dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			return this.TestDetailID.GetHashCode();
		}

		#endregion

		#region Pre Save

		/// <summary>
		/// Runs before validation, so the validator sees the stamped values. Every save sets
		/// EditedBy to the logged-on user name and DateEdited to today; new rows also copy both
		/// values into CreatedBy and DateCreated.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			EditedBy = DbLogon.Username;
			DateEdited = Date.Now;
			if (!ExistsInDatabase)
			{
				CreatedBy = EditedBy;
				DateCreated = DateEdited;
			}
		}

		#endregion

	}
}
