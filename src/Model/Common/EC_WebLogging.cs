/*
 * Maps one row of the EC_WebLogging table, a stored web request and response with audit columns,
 * to an object that can load, insert, update and delete that row. Each property has a private
 * shadow field holding the value last read from or written to the database. Save compares
 * properties against shadows so that an UPDATE names only the changed columns. After a successful
 * write, Refresh reloads the row through BASE_QUERY and Init, which resets properties and shadows
 * together. Database failures are logged and returned as results, null or an empty list rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{

	/// <summary>
	/// Row object for one EC_WebLogging record; a SeqNum of 0 marks an object with no stored row,
	/// which is how ExistsInDatabase and IsInsert read it.
	/// </summary>
	public class EC_WebLogging : AbstractModel
	{

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_WebLogging).FullName);
		public static readonly string TABLE = "EC_WebLogging";

		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_WebRequest = "WebRequest";
		public static readonly string CN_WebResponse = "WebResponse";
		public static readonly string CN_InsertDateTime = "InsertDateTime";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Parameter sizes for the varchar columns; -1 is the SqlClient size for a max-length
		/// column, so WebResponse is sent unbounded while WebRequest is sent with a length of 8000.
		/// </summary>
		public static readonly int WEBREQUEST_SIZE = 8000;
		public static readonly int WEBRESPONSE_SIZE = -1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Shadow copies of the last loaded or saved values; Save compares each property against
		/// its shadow to pick the UPDATE columns, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private string _webRequest;
		private string _webResponse;
		private DateTime? _insertDateTime;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Sets each property and its shadow to the same default, so a fresh object shows no
		/// pending changes; the strings start empty except WebResponse, which starts null like the
		/// dates.
		/// </summary>
		public EC_WebLogging() : base()
		{
			SeqNum = _seqNum = 0;
			WebRequest = _webRequest = "";
			WebResponse = _webResponse = null;
			InsertDateTime = _insertDateTime = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor. With clearPrimaryKey true, the default, SeqNum stays 0, so the copy
		/// counts as new and a Save inserts another row instead of updating the source's row. A
		/// null source leaves the defaults from the parameterless constructor.
		/// </summary>
		public EC_WebLogging(EC_WebLogging ec_weblogging, bool clearPrimaryKey = true) : this()
		{
		    if(ec_weblogging != null)
		    {
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = ec_weblogging.SeqNum;
				}
				WebRequest = _webRequest = ec_weblogging.WebRequest;
				WebResponse = _webResponse = ec_weblogging.WebResponse;
				InsertDateTime = _insertDateTime = ec_weblogging.InsertDateTime;
				InsertedBy = _insertedBy = ec_weblogging.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_weblogging.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_weblogging.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_weblogging.LastChangedDateTime;
				AddOnInit(false);
		    }
		}

		/// <summary>
		/// Builds from the reader's current row, so the reader must already be positioned by Read
		/// and its columns must follow BASE_QUERY's order.
		/// </summary>
		internal EC_WebLogging(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column order here is the ordinal order Init reads, 0 for SeqNum through 7 for
		/// LastChangedDateTime. NOLOCK lets reads see uncommitted data. Callers append a WHERE
		/// clause, which is why the string ends with a space.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_WebLogging].[SeqNum],[EC_WebLogging].[WebRequest],[EC_WebLogging].[WebResponse],[EC_WebLogging].[InsertDateTime],[EC_WebLogging].[InsertedBy],[EC_WebLogging].[InsertedDateTime],[EC_WebLogging].[LastChangedBy],[EC_WebLogging].[LastChangedDateTime] FROM [dbo].[EC_WebLogging] WITH(NOLOCK) ";

		private void Init(SqlDataReader rs)
		{
			// Ordinals 1, 4 and 6 are read with GetString, which throws on a database NULL;
			// ordinals 2, 3, 5 and 7 go through the nullable helpers and yield null instead.
			SeqNum = _seqNum = rs.GetInt32(0);
			WebRequest = _webRequest = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			WebResponse = _webResponse = SqlHelper.GetNullableString(rs, 2);
			InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 3);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		/// Copies the editable values into the properties only and leaves the shadows alone, so a
		/// later Save sees the differences and writes them to this object's own SeqNum row. A null
		/// argument changes nothing.
		/// </summary>
		public void Merge(EC_WebLogging ec_weblogging)
		{
			if (ec_weblogging != null) 
			{
				WebRequest = ec_weblogging.WebRequest;
				WebResponse = ec_weblogging.WebResponse;
				InsertDateTime = ec_weblogging.InsertDateTime;
				InsertedBy = ec_weblogging.InsertedBy;
				InsertedDateTime = ec_weblogging.InsertedDateTime;
				LastChangedBy = ec_weblogging.LastChangedBy;
				LastChangedDateTime = ec_weblogging.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		public int SeqNum { get; internal set; }
		public string WebRequest { get; set; }
		public string WebResponse { get; set; }
		public DateTime? InsertDateTime { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return "EC_WebLogging";
			}
		}
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		/// <summary>
		/// Uses UPDATE when SeqNum is non-zero and INSERT otherwise. In both branches PreSave runs
		/// first, then validation unless skipped, and SQL runs only when the response list holds no
		/// error. Exceptions are logged and added to the returned list.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError)
						{
							// first decides whether a comma precedes the next SET item;
							// changesMade keeps a statement with an empty SET list from being run.
							// The audit columns never appear in the SET list.
							bool first = true;
							bool changesMade = false;

							cmd.CommandText = "UPDATE [dbo].[EC_WebLogging] SET ";

							// A column joins the SET list only when its property differs from its
							// shadow. Example: if only WebResponse changed, the text becomes
							// UPDATE [dbo].[EC_WebLogging] SET [WebResponse]=@WebResponse WHERE
							// [SeqNum]=@SeqNum AND ...
							if (WebRequest != _webRequest)
							{
								cmd.CommandText += (first ? "" : ",") + "[WebRequest]=@WebRequest";
								SqlHelper.AddWithValue(cmd, "@WebRequest", SqlDbType.VarChar, WEBREQUEST_SIZE, (object) EvalSqlString(false, true, WebRequest));
								changesMade = true;
								first = false;
							}
							if (WebResponse != _webResponse)
							{
								cmd.CommandText += (first ? "" : ",") + "[WebResponse]=@WebResponse";
								SqlHelper.AddWithValue(cmd, "@WebResponse", SqlDbType.VarChar, -1, (object) EvalSqlString(true, true, WebResponse));
								changesMade = true;
								first = false;
							}
							if (InsertDateTime != _insertDateTime)
							{
								cmd.CommandText += (first ? "" : ",") + "[InsertDateTime]=@InsertDateTime";
								SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
								changesMade = true;
								first = false;
							}
							// The WHERE matches both the key and the LastChangedDateTime this
							// object last read, so a row changed after that read matches nothing.
							// SQL treats = NULL as unknown, hence the separate IS NULL form.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns nothing is sent, but PostSave still runs.
							// After a successful update Refresh reloads the row, which also resets
							// the shadows and the audit values.
							if (changesMade)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
								operationResponseList.AddResult("Save", sr);
								if (!sr.IsError)
								{
									Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{
							// Only the three editable columns are sent; SeqNum comes back as the
							// identity value, and the audit values arrive with the reload.
							cmd.CommandText = "INSERT INTO [dbo].[EC_WebLogging] ([WebRequest],[WebResponse],[InsertDateTime]) VALUES (@WebRequest,@WebResponse,@InsertDateTime)";

							SqlHelper.AddWithValue(cmd, "@WebRequest", SqlDbType.VarChar, WEBREQUEST_SIZE, (object) EvalSqlString(false, true, WebRequest));
							SqlHelper.AddWithValue(cmd, "@WebResponse", SqlDbType.VarChar, -1, (object) EvalSqlString(true, true, WebResponse));
							SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh does nothing
								// while SeqNum is not positive.
								SeqNum = sr.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The exception can arrive before the list exists, for example when obtaining the
				// command fails, so one is built here to carry the error.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Reloads this object from its row, overwriting properties and shadows. Returns false with
		/// no query when SeqNum is 0 or negative, and also when no row matches or the query throws,
		/// which is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			if (SeqNum > 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							if (rs.Read())
							{
								Init(rs);
								success = true;
							}
						}
					}
				}
				catch (Exception x)
				{
					LOG.Error(x);
					success = false;
				}
			}
			return success;
		}

		/// <summary>
		/// Returns null both when no row matches and when the query fails; only the log tells the
		/// two apart.
		/// </summary>
		public static EC_WebLogging Get(int SeqNum)
		{
			EC_WebLogging retval = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							retval = new EC_WebLogging(rs);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Matches the given keys through an IN clause built by SqlHelper.AddSqlInClause. Keys with
		/// no row are simply absent from the result, and any failure yields an empty list.
		/// </summary>
		public static List<EC_WebLogging> Get(List<int> SeqNum)
		{
			List<EC_WebLogging> retval = new List<EC_WebLogging>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new EC_WebLogging(rs));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				retval = new List<EC_WebLogging>();
			}
			return retval;
		}

		/// <summary>
		/// Discards unsaved edits by copying every shadow back into its property, SeqNum and audit
		/// values included.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			WebRequest = _webRequest;
			WebResponse = _webResponse;
			InsertDateTime = _insertDateTime;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		/// <summary>
		/// Returns the empty response list without touching the database when SeqNum is 0. Once
		/// validation passes, PostDelete runs after the statement whether or not the delete
		/// succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			if (SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
						}
						if (!operationResponseList.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[EC_WebLogging] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							operationResponseList.AddResult("Delete", sr);
							PostDelete(operationResponseList);
							if (!sr.IsError)
							{
								// On success the key and audit values are cleared so the object
								// counts as new and a later Save inserts it again; WebRequest,
								// WebResponse and InsertDateTime are kept.
								SeqNum = _seqNum = 0;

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
					LOG.Error(e);
					operationResponseList.AddResult("Delete", e);
				}
			}
			return operationResponseList;
		}

		#region Default ToString, Equals, and GetHashCode methods
		public override string ToString()
		{
			return "EC_WebLogging";
		}

		/// <summary>
		/// Equality and hashing use SeqNum alone, so all unsaved objects with SeqNum 0 are equal to
		/// one another, and saving an object changes its hash code while it may sit in a hash-based
		/// collection.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && (obj is EC_WebLogging) && ((EC_WebLogging)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion
	}
}
