/*
 * Maps one row of the BatchPrint table to an object and handles loading, saving and deleting that
 * row. Each public column property has a private cached copy that holds the last values loaded
 * from or written to the database. Init fills both from a reader whose column order follows
 * BASE_QUERY. Save compares the properties with the cached copies so that an update writes only
 * the changed columns, then calls Refresh to reload the row and realign the copies. A SEQNUM of
 * zero marks an object with no row yet, and that choice decides whether Save inserts or updates.
 */
using NLog;
using Zenlavo.Model.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	public class BatchPrint : AbstractModel
	{
		#region Constructors

		/// <summary>
		/// Builds an unsaved object: SEQNUM is 0, so ExistsInDatabase is false and the first Save
		/// inserts. Properties and cached copies start equal, so nothing is pending as a change.
		/// </summary>
		public BatchPrint()
		{
			SEQNUM = _sEQNUM = 0;
			TYPE = _tYPE = string.Empty;
			INV_NUM = _iNV_NUM = string.Empty;
			CUST_NAME = _cUST_NAME = string.Empty;
			CUST_ZIP = _cUST_ZIP = string.Empty;
			JOB_NAME = _jOB_NAME = string.Empty;
			JOB_ZIP = _jOB_ZIP = string.Empty;
			INV_DATE = _iNV_DATE = null;
			INVPRTDATE = _iNVPRTDATE = null;
			DEL_DATE = _dEL_DATE = null;
			DATEENTERED = _dATEENTERED = null;
			NAME = _nAME = string.Empty;
			STATUS = _sTATUS = false;
			USERNAME = _uSERNAME = string.Empty;
			Store = _store = 0;
			InsertedBy = _insertedBy = string.Empty;
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = string.Empty;
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance. With the default clearPrimaryKey of true, SEQNUM stays 0 from
		/// this(), so saving the copy inserts a new row instead of updating the source row. If
		/// batchprint is null, the result is the same as the parameterless constructor.
		/// </summary>
		public BatchPrint(BatchPrint batchprint, Boolean clearPrimaryKey = true) : this()
		{
			if (batchprint != null)
			{
				if (clearPrimaryKey == false)
				{
					SEQNUM = _sEQNUM = batchprint.SEQNUM;
				}
				TYPE = _tYPE = batchprint.TYPE;
				INV_NUM = _iNV_NUM = batchprint.INV_NUM;
				CUST_NAME = _cUST_NAME = batchprint.CUST_NAME;
				CUST_ZIP = _cUST_ZIP = batchprint.CUST_ZIP;
				JOB_NAME = _jOB_NAME = batchprint.JOB_NAME;
				JOB_ZIP = _jOB_ZIP = batchprint.JOB_ZIP;
				INV_DATE = _iNV_DATE = batchprint.INV_DATE;
				INVPRTDATE = _iNVPRTDATE = batchprint.INVPRTDATE;
				DEL_DATE = _dEL_DATE = batchprint.DEL_DATE;
				DATEENTERED = _dATEENTERED = batchprint.DATEENTERED;
				NAME = _nAME = batchprint.NAME;
				STATUS = _sTATUS = batchprint.STATUS;
				USERNAME = _uSERNAME = batchprint.USERNAME;
				Store = _store = batchprint.Store;
				InsertedBy = _insertedBy = batchprint.InsertedBy;
				InsertedDateTime = _insertedDateTime = batchprint.InsertedDateTime;
				LastChangedBy = _lastChangedBy = batchprint.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = batchprint.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get methods to build an object from the current row of an open reader. The
		/// reader must already be positioned on a row by Read.
		/// </summary>
		internal BatchPrint(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads columns by ordinal, so 0 through 18 must stay in the same order as the SELECT list
		/// in BASE_QUERY. Adding or reordering a column there without changing this method shifts
		/// every later value. Both the property and its cached copy are set, so a freshly loaded
		/// object has no pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SEQNUM = _sEQNUM = rs.GetInt32(0);
			TYPE = _tYPE = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			CUST_NAME = _cUST_NAME = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			CUST_ZIP = _cUST_ZIP = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			JOB_NAME = _jOB_NAME = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			JOB_ZIP = _jOB_ZIP = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			INV_DATE = _iNV_DATE = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(7));
			INVPRTDATE = _iNVPRTDATE = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(8));
			DEL_DATE = _dEL_DATE = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
			DATEENTERED = _dATEENTERED = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(10));
			NAME = _nAME = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			// STATUS is read as a single byte and converted to bool, with false as the fallback
			// the call is given.
			STATUS = _sTATUS = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			USERNAME = _uSERNAME = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Store = _store = rs.GetInt32(14);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(16);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(18);
		}

		/// <summary>
		/// Copies values onto the public properties only and leaves the cached copies alone. Every
		/// merged value that differs from what was loaded therefore counts as a change, and the
		/// next Save writes it. SEQNUM is not copied, so the merged data is saved to this object's
		/// own row. AddOnInit(false) runs even when batchprint is null.
		/// </summary>
		public void Merge(BatchPrint batchprint)
		{
			if (batchprint != null)
			{
				TYPE = batchprint.TYPE;
				INV_NUM = batchprint.INV_NUM;
				CUST_NAME = batchprint.CUST_NAME;
				CUST_ZIP = batchprint.CUST_ZIP;
				JOB_NAME = batchprint.JOB_NAME;
				JOB_ZIP = batchprint.JOB_ZIP;
				INV_DATE = batchprint.INV_DATE;
				INVPRTDATE = batchprint.INVPRTDATE;
				DEL_DATE = batchprint.DEL_DATE;
				DATEENTERED = batchprint.DATEENTERED;
				NAME = batchprint.NAME;
				STATUS = batchprint.STATUS;
				USERNAME = batchprint.USERNAME;
				Store = batchprint.Store;
				InsertedBy = batchprint.InsertedBy;
				InsertedDateTime = batchprint.InsertedDateTime;
				LastChangedBy = batchprint.LastChangedBy;
				LastChangedDateTime = batchprint.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region Logger

		private static readonly Logger LOG = LogManager.GetLogger(typeof(BatchPrint).FullName);

		#endregion

		#region Table Info

		/// <summary>
		/// Table and column names, plus maximum lengths for some string columns. The lengths 8, 80,
		/// 10 and 64 are the same sizes passed to the string parameters in Save, so if a column
		/// width changes, update both places.
		/// </summary>
		public static readonly String TABLE = "BatchPrint";
		public static readonly String CN_SEQNUM = "SEQNUM";
		public static readonly String CN_TYPE = "TYPE";
		public static readonly int INV_NUM_SIZE = 8;
		public static readonly String CN_INV_NUM = "INV_NUM";
		public static readonly int CUST_NAME_SIZE = 80;
		public static readonly String CN_CUST_NAME = "CUST_NAME";
		public static readonly int CUST_ZIP_SIZE = 10;
		public static readonly String CN_CUST_ZIP = "CUST_ZIP";
		public static readonly int JOB_NAME_SIZE = 80;
		public static readonly String CN_JOB_NAME = "JOB_NAME";
		public static readonly int JOB_ZIP_SIZE = 10;
		public static readonly String CN_JOB_ZIP = "JOB_ZIP";
		public static readonly int INV_DATE_SIZE = 9;
		public static readonly String CN_INV_DATE = "INV_DATE";
		public static readonly int INVPRTDATE_SIZE = 9;
		public static readonly String CN_INVPRTDATE = "INVPRTDATE";
		public static readonly int DEL_DATE_SIZE = 9;
		public static readonly String CN_DEL_DATE = "DEL_DATE";
		public static readonly int DATEENTERED_SIZE = 9;
		public static readonly String CN_DATEENTERED = "DATEENTERED";
		public static readonly int NAME_SIZE = 64;
		public static readonly String CN_NAME = "NAME";
		public static readonly String CN_STATUS = "STATUS";
		public static readonly String CN_USERNAME = "USERNAME";
		public static readonly String CN_Store = "Store";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion

		#region Base Query

		/// <summary>
		/// Selects all 19 columns in the order Init reads them. The trailing space lets callers
		/// append a WHERE clause directly. WITH(NOLOCK) reads without taking shared locks, so a
		/// read can see data from transactions that have not committed yet.
		/// </summary>
		internal static String BASE_QUERY =
		"SELECT [BatchPrint].[SEQNUM],[BatchPrint].[TYPE],[BatchPrint].[INV_NUM],[BatchPrint].[CUST_NAME],[BatchPrint].[CUST_ZIP],[BatchPrint].[JOB_NAME],[BatchPrint].[JOB_ZIP],[BatchPrint].[INV_DATE],[BatchPrint].[INVPRTDATE],[BatchPrint].[DEL_DATE],[BatchPrint].[DATEENTERED],[BatchPrint].[NAME],[BatchPrint].[STATUS],[BatchPrint].[USERNAME],[BatchPrint].[Store],[BatchPrint].[InsertedBy],[BatchPrint].[InsertedDateTime],[BatchPrint].[LastChangedBy],[BatchPrint].[LastChangedDateTime] FROM [dbo].[BatchPrint] WITH(NOLOCK) ";

		#endregion

		#region Model Properties

		/// <summary>
		/// The identity key. The database assigns it when the row is inserted, and only Save,
		/// Delete and ResetFromCached change it inside this class.
		/// </summary>
		public int SEQNUM { get; internal set; }

		public String TYPE { get; set; }

		public String INV_NUM { get; set; }

		public String CUST_NAME { get; set; }

		public String CUST_ZIP { get; set; }

		public String JOB_NAME { get; set; }

		public String JOB_ZIP { get; set; }

		public Date INV_DATE { get; set; }

		public Date INVPRTDATE { get; set; }

		public Date DEL_DATE { get; set; }

		public Date DATEENTERED { get; set; }

		public String NAME { get; set; }

		public Boolean STATUS { get; set; }

		public String USERNAME { get; set; }

		public Int32 Store { get; set; }

		/// <summary>
		/// The audit columns are never written by Save. They change only when a row is read back
		/// through Init or when Delete clears them.
		/// </summary>
		public String InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public String LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region Cached Properties

		/// <summary>
		/// Cached copies of the properties: the values as last loaded or saved. Save uses them to
		/// detect changed columns, and ResetFromCached uses them to undo unsaved edits.
		/// </summary>
		private int _sEQNUM;
		private String _tYPE;
		private String _iNV_NUM;
		private String _cUST_NAME;
		private String _cUST_ZIP;
		private String _jOB_NAME;
		private String _jOB_ZIP;
		private Date _iNV_DATE;
		private Date _iNVPRTDATE;
		private Date _dEL_DATE;
		private Date _dATEENTERED;
		private String _nAME;
		private Boolean _sTATUS;
		private String _uSERNAME;
		private int _store;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region DB Management

		/// <summary>
		/// Any nonzero key is taken to mean the row exists. Only the key is checked; the database
		/// is not queried.
		/// </summary>
		public override bool ExistsInDatabase { get { return SEQNUM != 0; } }

		public override bool IsInsert { get { return !ExistsInDatabase; } }

		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SEQNUM.ToString();
			}
		}

		public override String DefaultFriendlyName{ get { return TABLE; } }

		/// <summary>
		/// Returns the list of outcomes instead of throwing. Validation errors, SQL errors and
		/// exceptions are all recorded in the returned OperationResponseList. PreSave runs before
		/// validation on both paths, and PostSave runs only when validation produced no error.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!orl.IsError)
						{
							// firstFlag controls whether a comma goes before each assignment. For
							// example, if only NAME and Store changed, the command becomes "UPDATE
							// [dbo].[BatchPrint] SET [NAME]=@NAME,[Store]=@Store WHERE ...".
							bool firstFlag = true;
							bool doUpdateOperation = false;
							sqlCommand.CommandText = "UPDATE [dbo].[BatchPrint] SET ";
							if (TYPE != _tYPE)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[TYPE]=@TYPE";
								// String values are passed with explicit SQL types and lengths,
								// such as Char(1) here. Those must match the column definitions.
								sqlCommand.AddWithValue("@TYPE", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TYPE));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (INV_NUM != _iNV_NUM)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[INV_NUM]=@INV_NUM";
								sqlCommand.AddWithValue("@INV_NUM", SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, INV_NUM));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (CUST_NAME != _cUST_NAME)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[CUST_NAME]=@CUST_NAME";
								sqlCommand.AddWithValue("@CUST_NAME", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, CUST_NAME));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (CUST_ZIP != _cUST_ZIP)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[CUST_ZIP]=@CUST_ZIP";
								sqlCommand.AddWithValue("@CUST_ZIP", SqlDbType.VarChar, 10, AbstractBaseModel.EvalSqlString(false, true, CUST_ZIP));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (JOB_NAME != _jOB_NAME)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[JOB_NAME]=@JOB_NAME";
								sqlCommand.AddWithValue("@JOB_NAME", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, JOB_NAME));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (JOB_ZIP != _jOB_ZIP)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[JOB_ZIP]=@JOB_ZIP";
								sqlCommand.AddWithValue("@JOB_ZIP", SqlDbType.VarChar, 10, AbstractBaseModel.EvalSqlString(false, true, JOB_ZIP));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (INV_DATE != _iNV_DATE)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[INV_DATE]=@INV_DATE";
								sqlCommand.AddWithValue("@INV_DATE", INV_DATE);
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (INVPRTDATE != _iNVPRTDATE)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[INVPRTDATE]=@INVPRTDATE";
								sqlCommand.AddWithValue("@INVPRTDATE", INVPRTDATE);
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (DEL_DATE != _dEL_DATE)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[DEL_DATE]=@DEL_DATE";
								sqlCommand.AddWithValue("@DEL_DATE", DEL_DATE);
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (DATEENTERED != _dATEENTERED)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[DATEENTERED]=@DATEENTERED";
								sqlCommand.AddWithValue("@DATEENTERED", DATEENTERED);
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (NAME != _nAME)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[NAME]=@NAME";
								sqlCommand.AddWithValue("@NAME", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, NAME));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (STATUS != _sTATUS)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[STATUS]=@STATUS";
								sqlCommand.AddWithValue("@STATUS", STATUS);
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (USERNAME != _uSERNAME)
							{
								sqlCommand.CommandText += (firstFlag ? "" : ",") + "[USERNAME]=@USERNAME";
								sqlCommand.AddWithValue("@USERNAME", SqlDbType.Char, 32, AbstractBaseModel.EvalSqlString(false, true, USERNAME));
								doUpdateOperation = true;
								firstFlag = false;
							}
							if (Store != _store)
							{
								sqlCommand.CommandText += (firstFlag ? "": ",") + "[Store]=@Store";
								sqlCommand.AddWithValue("@Store", Store);
								doUpdateOperation = true;
								firstFlag = false;
							}
							// The key alone would match the row. The extra LastChangedDateTime
							// condition is a concurrency check: if the row was changed elsewhere
							// after this object loaded it, the stored timestamp no longer matches
							// and no row is updated.
							sqlCommand.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
							sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
							// SQL equality never matches NULL, so a row that has never been
							// changed needs IS NULL here instead of a parameter.
							if (LastChangedDateTime == null)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								sqlCommand.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// The WHERE text is always built, but the command runs only when at
							// least one column changed. This keeps an empty SET list from reaching
							// the server. With no changes, nothing is refreshed, but PostSave
							// still runs.
							if (doUpdateOperation)
							{
								// 1 is passed as the second argument, next to the single-row WHERE
								// clause.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								orl.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloading from the database sets the cached copies to the
									// saved values. It also picks up audit columns that only the
									// database sets.
									Refresh();
								}
							}
							PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// The INSERT leaves out SEQNUM and the four audit columns. The key
							// comes back as the identity, and the audit values are loaded by the
							// Refresh that follows.
							sqlCommand.CommandText = "INSERT INTO [dbo].[BatchPrint] ([TYPE],[INV_NUM],[CUST_NAME],[CUST_ZIP],[JOB_NAME],[JOB_ZIP],[INV_DATE],[INVPRTDATE],[DEL_DATE],[DATEENTERED],[NAME],[STATUS],[USERNAME],[Store]) VALUES (@TYPE,@INV_NUM,@CUST_NAME,@CUST_ZIP,@JOB_NAME,@JOB_ZIP,@INV_DATE,@INVPRTDATE,@DEL_DATE,@DATEENTERED,@NAME,@STATUS,@USERNAME,@Store)";
							sqlCommand.AddWithValue("@TYPE", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TYPE));
							sqlCommand.AddWithValue("@INV_NUM", SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, INV_NUM));
							sqlCommand.AddWithValue("@CUST_NAME", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, CUST_NAME));
							sqlCommand.AddWithValue("@CUST_ZIP", SqlDbType.VarChar, 10, AbstractBaseModel.EvalSqlString(false, true, CUST_ZIP));
							sqlCommand.AddWithValue("@JOB_NAME", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, JOB_NAME));
							sqlCommand.AddWithValue("@JOB_ZIP", SqlDbType.VarChar, 10, AbstractBaseModel.EvalSqlString(false, true, JOB_ZIP));
							sqlCommand.AddWithValue("@INV_DATE", INV_DATE);
							sqlCommand.AddWithValue("@INVPRTDATE", INVPRTDATE);
							sqlCommand.AddWithValue("@DEL_DATE", DEL_DATE);
							sqlCommand.AddWithValue("@DATEENTERED", DATEENTERED);
							sqlCommand.AddWithValue("@NAME", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, NAME));
							sqlCommand.AddWithValue("@STATUS", STATUS);
							sqlCommand.AddWithValue("@USERNAME", SqlDbType.Char, 32, AbstractBaseModel.EvalSqlString(false, true, USERNAME));
							sqlCommand.AddWithValue("@Store", Store);
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							orl.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The key must be set before Refresh, because Refresh looks the
								// row up by SEQNUM. Setting it also switches the object to update
								// mode for later Saves.
								SEQNUM = sqlResponse.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				LOG.Error(ex);
				// orl is still null if the exception happened before either branch created it, for
				// example while getting the command. A response list is built here so the caller
				// always gets a non-null result.
				orl = orl ?? new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", ex);
			}
			return orl;
		}

		/// <summary>
		/// Reloads this object's row by SEQNUM. It returns false both when no row matches and when
		/// an exception is logged. In either case the properties keep their current values.
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean returnValue = false;
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							returnValue = true;
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				LOG.Error(ex);
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns null when no row has the given key and also when the query fails. The error is
		/// only logged, so callers cannot tell the two cases apart.
		/// </summary>
		public static BatchPrint Get(int SEQNUM)
		{
			BatchPrint returnValue = null;
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if(rs.Read())
						{
							returnValue = new BatchPrint(rs);
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				LOG.Error(ex);
				returnValue = null;
			}
			return returnValue;
		}

		/// <summary>
		/// AddSqlInClause adds the condition on [SEQNUM] after "WHERE ", using the given list of
		/// keys. The rows come back in the order the server returns them.
		/// </summary>
		public static List<BatchPrint> Get(List<int> SEQNUM)
		{
			List < BatchPrint > returnValue = new List<BatchPrint>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					sqlCommand.AddSqlInClause("@Param", "[SEQNUM]", SEQNUM, false, false);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							BatchPrint entry = new BatchPrint(rs);
							returnValue.Add(entry);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				LOG.Error(ex);
				// On any failure, rows already read are discarded and an empty list is returned. A
				// failed query and a query with no matches look the same to the caller.
				returnValue = new List<BatchPrint>();
			}
			return returnValue;
		}

		/// <summary>
		/// Undoes unsaved edits by copying the cached copies back onto the properties, key
		/// included. After this call, an update Save finds no changed columns.
		/// </summary>
		public void ResetFromCached()
		{
			SEQNUM = _sEQNUM;
			TYPE = _tYPE;
			INV_NUM = _iNV_NUM;
			CUST_NAME = _cUST_NAME;
			CUST_ZIP = _cUST_ZIP;
			JOB_NAME = _jOB_NAME;
			JOB_ZIP = _jOB_ZIP;
			INV_DATE = _iNV_DATE;
			INVPRTDATE = _iNVPRTDATE;
			DEL_DATE = _dEL_DATE;
			DATEENTERED = _dATEENTERED;
			NAME = _nAME;
			STATUS = _sTATUS;
			USERNAME = _uSERNAME;
			Store = _store;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

        /// <summary>
        /// Deletes by key only, with no concurrency check on LastChangedDateTime. PostDelete runs
        /// whether or not the SQL reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[BatchPrint] WHERE [SEQNUM]=@SEQNUM";
                        sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        orl.AddResult("Delete", sqlResponse);
                        PostDelete(orl);
                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, the key and audit fields are reset to
                            // their new-object defaults, while the other columns keep their
                            // values. A later Save on this object therefore inserts a new row with
                            // the same data.
                            SEQNUM = _sEQNUM = 0;
                            _insertedBy = string.Empty;
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = string.Empty;
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }

        #endregion

        #region Object Methods

        /// <summary>
        /// Returns a fixed label and does not include the key or any column values.
        /// </summary>
        override public string ToString()
        {
            return "BatchPrint";
        }

        /// <summary>
        /// Equality depends only on the key. Two objects with a SEQNUM of 0 are equal even when
        /// their data differs.
        /// </summary>
        override public bool Equals(object obj)
        {
            return (obj != null && obj is BatchPrint && ((BatchPrint)obj).SEQNUM == SEQNUM);
        }

        /// <summary>
        /// Matches Equals by hashing only the key. If an object is saved after being added to a
        /// hash-based collection, its hash changes once the key is assigned.
        /// </summary>
        override public int GetHashCode()
        {
            return SEQNUM.GetHashCode();
        }
        #endregion
    }
}
