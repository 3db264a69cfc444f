/*
 * Maps one row of the RXE_GWProcessError table to an object and back. Rows are read through
 * BASE_QUERY and loaded by Init in a fixed column order. Each column has a public property and a
 * private cached copy of the value last loaded. Save uses SeqNum to choose the statement: when it
 * is zero it inserts, otherwise it updates only the columns whose property differs from its cached
 * copy. Every successful write ends with Refresh, which reloads the row so properties and caches
 * match again. Failures are logged and reported through OperationResponseList, or a null or empty
 * return, rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// SeqNum is the only key used for lookup, update, delete and equality.
	/// </summary>
	public class RXE_GWProcessError : AbstractModel
	{
		/// <summary>
		/// Receives every exception caught in Save, Refresh, Get and Delete, since none of them
		/// rethrow.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_GWProcessError).FullName);

		// Table
		public static readonly string TABLE = "RXE_GWProcessError";
		// Columns
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PackageNumber = "PackageNumber";
		public static readonly string CN_Process_DateTime = "Process_DateTime";
		public static readonly string CN_Location = "Location";
		public static readonly string CN_Details = "Details";
		public static readonly string CN_JobNumber = "JobNumber";
		public static readonly string CN_ReportToCCA = "ReportToCCA";
		public static readonly string CN_ProcessListSeqNum = "ProcessListSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		// Column max sizes
		public static readonly int PACKAGENUMBER_SIZE = 255;
		/// <summary>
		/// Maximum lengths passed as VarChar parameter sizes for the string columns in both the
		/// INSERT and the UPDATE branch of Save.
		/// </summary>
		public static readonly int LOCATION_SIZE = 100;
		public static readonly int DETAILS_SIZE = 1000;
		public static readonly int JOBNUMBER_SIZE = 255;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region Members

		/// <summary>
		/// Snapshot of the values as last loaded or saved. Save compares each property against its
		/// field here to decide which columns go into the UPDATE, and ResetFromCached copies these
		/// back.
		/// </summary>
		private int _seqNum;
		private string _packageNumber;
		private DateTime? _process_DateTime;
		private string _location;
		private string _details;
		private string _jobNumber;
		private bool _reportToCCA;
		private int _processListSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Gives every property and its cached copy the same default, so a fresh object has no
		/// pending changes. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
		/// </summary>
		public RXE_GWProcessError() : base()
		{
			_seqNum = 0;
			SeqNum = _seqNum;
			_packageNumber = "";
			PackageNumber = _packageNumber;
			_process_DateTime = null;
			Process_DateTime = _process_DateTime;
			_location = "";
			Location = _location;
			_details = "";
			Details = _details;
			_jobNumber = "";
			JobNumber = _jobNumber;
			_reportToCCA = false;
			ReportToCCA = _reportToCCA;
			_processListSeqNum = 0;
			ProcessListSeqNum = _processListSeqNum;
			_insertedBy = "";
			InsertedBy = _insertedBy;
			_insertedDateTime = null;
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = "";
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = null;
			LastChangedDateTime = _lastChangedDateTime;
			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey true (the default) SeqNum stays 0, so saving the copy inserts a new
		/// row. With false, the caches are copied too, so a later Save updates only fields changed
		/// after copying. AddOnInit(false) runs only when the source is non-null.
		/// </summary>
		public RXE_GWProcessError(RXE_GWProcessError rxe_gwprocesserror, bool clearPrimaryKey = true) : this()
		{
			if (rxe_gwprocesserror != null)
			{
				if (!clearPrimaryKey)
					SeqNum = _seqNum = rxe_gwprocesserror.SeqNum;
				PackageNumber = _packageNumber = rxe_gwprocesserror.PackageNumber;
				Process_DateTime = _process_DateTime = rxe_gwprocesserror.Process_DateTime;
				Location = _location = rxe_gwprocesserror.Location;
				Details = _details = rxe_gwprocesserror.Details;
				JobNumber = _jobNumber = rxe_gwprocesserror.JobNumber;
				ReportToCCA = _reportToCCA = rxe_gwprocesserror.ReportToCCA;
				ProcessListSeqNum = _processListSeqNum = rxe_gwprocesserror.ProcessListSeqNum;
				InsertedBy = _insertedBy = rxe_gwprocesserror.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_gwprocesserror.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_gwprocesserror.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_gwprocesserror.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal RXE_GWProcessError(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		#endregion

		#region Init / Merge

		/// <summary>
		/// Ordinals 0 to 11 follow the column order of BASE_QUERY, so the two must be changed
		/// together. Setting both the property and its cache marks the loaded row as unchanged.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			PackageNumber = _packageNumber = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Process_DateTime = _process_DateTime = SqlHelper.GetNullableDate(rs, 2);
			Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			// ReportToCCA is a bit column, which the reader returns as a bool.
			ReportToCCA = _reportToCCA = rs.GetBoolean(6);
			ProcessListSeqNum = _processListSeqNum = rs.GetInt32(7);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
		}

		/// <summary>
		/// Copies properties only, not the caches or SeqNum. A following Save therefore writes the
		/// merged values as changes to this object's own row. Of the audit values, InsertedBy,
		/// InsertedDateTime and LastChangedBy are never written, while the merged
		/// LastChangedDateTime becomes the concurrency value in the UPDATE's WHERE.
		/// AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(RXE_GWProcessError rxe_gwprocesserror)
		{
			if (rxe_gwprocesserror != null)
			{
				PackageNumber = rxe_gwprocesserror.PackageNumber;
				Process_DateTime = rxe_gwprocesserror.Process_DateTime;
				Location = rxe_gwprocesserror.Location;
				Details = rxe_gwprocesserror.Details;
				JobNumber = rxe_gwprocesserror.JobNumber;
				ReportToCCA = rxe_gwprocesserror.ReportToCCA;
				ProcessListSeqNum = rxe_gwprocesserror.ProcessListSeqNum;
				InsertedBy = rxe_gwprocesserror.InsertedBy;
				InsertedDateTime = rxe_gwprocesserror.InsertedDateTime;
				LastChangedBy = rxe_gwprocesserror.LastChangedBy;
				LastChangedDateTime = rxe_gwprocesserror.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#endregion

		#region Fields

		/// <summary>
		/// Part of PK
		/// </summary>
		public int SeqNum { get; internal set; }
		public string PackageNumber { get; set; }
		public DateTime? Process_DateTime { get; set; }
		public string Location { get; set; }
		public string Details { get; set; }
		public string JobNumber { get; set; }
		public bool ReportToCCA { get; set; }
		public int ProcessListSeqNum { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A nonzero SeqNum comes from a load or from the identity returned by an insert.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;
		public override bool IsInsert => !ExistsInDatabase;
		/// <summary>
		/// SeqNum as text, e.g. 42 becomes "42".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return ""+SeqNum;
			}
		}
		public override string DefaultFriendlyName => TABLE;

		#endregion

		/// <summary>
		/// PreSave runs before validation in both branches. PostSave runs only when validation
		/// passed, and it also runs when the database call itself reported an error.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResult = null;
			IDataValidator validator = null;
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						operationResult = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResult, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResult.Validation = validator.Validate(ModelOperation.Update);
						}
						if (operationResult.IsError == false)
						{
							// first decides whether a comma is needed before the next assignment,
							// and changed records whether any column was added. E.g. if only
							// Location and ReportToCCA differ, the text becomes "UPDATE
							// [dbo].[RXE_GWProcessError] SET
							// [Location]=@Location,[ReportToCCA]=@ReportToCCA WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
							var first = true;
							var changed = false;
							sqlCommand.CommandText = "UPDATE [dbo].[RXE_GWProcessError] SET ";
							if (PackageNumber != _packageNumber)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[PackageNumber]=@PackageNumber";
								SqlHelper.AddWithValue(sqlCommand, "@PackageNumber", SqlDbType.VarChar, PACKAGENUMBER_SIZE, EvalSqlString(false, true, PackageNumber));
								changed = true;
								first = false;
							}
							if (Process_DateTime != _process_DateTime)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[Process_DateTime]=@Process_DateTime";
								SqlHelper.AddWithValue(sqlCommand, "@Process_DateTime", Process_DateTime);
								changed = true;
								first = false;
							}
							if (Location != _location)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[Location]=@Location";
								SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));
								changed = true;
								first = false;
							}
							if (Details != _details)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[Details]=@Details";
								SqlHelper.AddWithValue(sqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
								changed = true;
								first = false;
							}
							if (JobNumber != _jobNumber)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(sqlCommand, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
								changed = true;
								first = false;
							}
							if (ReportToCCA != _reportToCCA)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[ReportToCCA]=@ReportToCCA";
								SqlHelper.AddWithValue(sqlCommand, "@ReportToCCA", ReportToCCA);
								changed = true;
								first = false;
							}
							if (ProcessListSeqNum != _processListSeqNum)
							{
								sqlCommand.CommandText += (!first ? "," : "") + "[ProcessListSeqNum]=@ProcessListSeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@ProcessListSeqNum", ProcessListSeqNum);
								changed = true;
								first = false;
							}
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
							// The row matches only if its LastChangedDateTime still equals the
							// value this object holds. If another writer changed the row since it
							// was loaded, the UPDATE finds no row. A null value needs IS NULL,
							// because = NULL never matches.
							if (LastChangedDateTime == null)
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column no statement is sent and no Refresh occurs,
							// but PostSave below still runs.
							if (changed)
							{
								var result = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								operationResult.AddResult("Save", result);
								if (!result.IsError)
									Refresh();
							}
							PostSave(operationResult, skipValidation);
						}
					}
					else
					{
						operationResult = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResult, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResult.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResult.IsError)
						{
							// SeqNum and the four audit columns are not in the column list, so
							// this object's values for them are not written. Refresh afterwards
							// reads back whatever the new row holds.
							sqlCommand.CommandText = "INSERT INTO [dbo].[RXE_GWProcessError] ([PackageNumber],[Process_DateTime],[Location],[Details],[JobNumber],[ReportToCCA],[ProcessListSeqNum]) VALUES (@PackageNumber,@Process_DateTime,@Location,@Details,@JobNumber,@ReportToCCA,@ProcessListSeqNum)";
							SqlHelper.AddWithValue(sqlCommand, "@PackageNumber", SqlDbType.VarChar, PACKAGENUMBER_SIZE, EvalSqlString(false, true, PackageNumber));
							SqlHelper.AddWithValue(sqlCommand, "@Process_DateTime", Process_DateTime);
							SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));
							SqlHelper.AddWithValue(sqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
							SqlHelper.AddWithValue(sqlCommand, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
							SqlHelper.AddWithValue(sqlCommand, "@ReportToCCA", ReportToCCA);
							SqlHelper.AddWithValue(sqlCommand, "@ProcessListSeqNum", ProcessListSeqNum);
							var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							operationResult.AddResult("Save", result);
							if (!result.IsError)
							{
								// SeqNum must be assigned before Refresh, which looks the row up
								// by SeqNum.
								SeqNum = result.Identity;
								Refresh();
							}
							PostSave(operationResult, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// The exception may come before operationResult exists, e.g. from obtaining the
				// command. In that case one is built here, with the operation chosen from the
				// current SeqNum.
				LOG.Error(e);
				if (operationResult == null)
					operationResult = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResult.AddResult("Save", e);
			}
			return operationResult;
		}

		/// <summary>
		/// Reloads the row by SeqNum into both properties and caches, discarding unsaved edits. It
		/// returns false when no row matches, leaving the object as it was, or when an exception
		/// occurs.
		/// </summary>
		public override bool Refresh()
		{
			var isFound = false;
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (var rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							isFound = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				isFound = false;
			}
			return isFound;
		}

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails.
		/// </summary>
		public static RXE_GWProcessError Get(int SeqNum)
		{
			RXE_GWProcessError rxe_gwprocesserror = null;
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (var rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
							rxe_gwprocesserror = new RXE_GWProcessError(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				rxe_gwprocesserror = null;
			}
			return rxe_gwprocesserror;
		}

		/// <summary>
		/// AddSqlInClause appends the condition on [SeqNum] for the given ids after "WHERE ". Ids
		/// with no row are simply absent from the result. On any exception the whole result is an
		/// empty list, never a partial one.
		/// </summary>
		public static List<RXE_GWProcessError> Get(List<int> SeqNum)
		{
			var rxe_gwprocesserror = new List<RXE_GWProcessError>();
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = RXE_GWProcessError.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
					using (var rs = sqlCommand.ExecuteReader())
						while (rs.Read())
							rxe_gwprocesserror.Add(new RXE_GWProcessError(rs));
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				rxe_gwprocesserror = new List<RXE_GWProcessError>();
			}
			return rxe_gwprocesserror;
		}

		/// <summary>
		/// Undoes unsaved edits by copying every cached value back to its property, including
		/// SeqNum and the audit fields.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			PackageNumber = _packageNumber;
			Process_DateTime = _process_DateTime;
			Location = _location;
			Details = _details;
			JobNumber = _jobNumber;
			ReportToCCA = _reportToCCA;
			ProcessListSeqNum = _processListSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// PostDelete runs after every attempted delete, failed or not. Only a successful delete
		/// clears SeqNum and the audit fields, which makes the object count as new again. A later
		/// Save would then insert a fresh row carrying the remaining data.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var operationResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						operationResult.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResult.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[RXE_GWProcessError] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
						var result = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						operationResult.AddResult("Delete", result);
						PostDelete(operationResult);
						if (!result.IsError)
						{
							_seqNum = 0;
							SeqNum = _seqNum;
							_insertedBy = "";
							InsertedBy = _insertedBy;
							_insertedDateTime = null;
							InsertedDateTime = _insertedDateTime;
							_lastChangedBy = "";
							LastChangedBy = _lastChangedBy;
							_lastChangedDateTime = null;
							LastChangedDateTime = _lastChangedDateTime;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResult.AddResult("Delete", e);
			}
			return operationResult;
		}
		
	    public override string ToString()
		{
			return "RXE_GWProcessError";
		}

		/// <summary>
		/// Identity is SeqNum alone, so any two unsaved objects (both 0) are equal. GetHashCode
		/// uses the same key to stay consistent.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return (obj != null && obj is RXE_GWProcessError && ((RXE_GWProcessError)obj).SeqNum == SeqNum);
		}
			
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#region SQL Query

		/// <summary>
		/// The column order here is the ordinal order that Init reads. The trailing space lets
		/// callers append "WHERE ..." directly. WITH(NOLOCK) reads without taking shared locks, so
		/// rows from uncommitted transactions can be returned.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [RXE_GWProcessError].[SeqNum],[RXE_GWProcessError].[PackageNumber],[RXE_GWProcessError].[Process_DateTime],[RXE_GWProcessError].[Location],[RXE_GWProcessError].[Details],[RXE_GWProcessError].[JobNumber],[RXE_GWProcessError].[ReportToCCA],[RXE_GWProcessError].[ProcessListSeqNum],[RXE_GWProcessError].[InsertedBy],[RXE_GWProcessError].[InsertedDateTime],[RXE_GWProcessError].[LastChangedBy],[RXE_GWProcessError].[LastChangedDateTime] FROM [dbo].[RXE_GWProcessError] WITH(NOLOCK) ";

		#endregion
	}
}
