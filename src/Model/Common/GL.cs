/*
 * Maps one row of the GL table to an object and writes changes back. Each instance holds every
 * column twice: public properties that callers edit, and private cached fields holding the values
 * last loaded or saved. Save compares each property with its cached field. It either issues an
 * UPDATE of only the changed columns, matched on SeqNum and LastChangedDateTime, or an INSERT when
 * SeqNum is zero. After a successful write, Refresh reloads the row through Init so both copies
 * agree again. The static Get methods read rows with the shared BASE_QUERY and build instances
 * from the reader.
 */
using NLog;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static Zenlavo.Database.DbLogon;
using static Zenlavo.Utility.SqlHelper;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Business entity (data transfer object) for a row in the [dbo].[GL] table, <see cref="GL.TABLE"/>
	/// </summary>
	public class GL : AbstractModel
	{
		//=================
		//==CACHED VALUES==
		//=================
		private int _seqNum;
		/// <summary>
		/// Each field mirrors the same-named property as of the last load, copy or save; Save
		/// treats a property that differs from its field as a changed column, and ResetFromCached
		/// copies the fields back over the properties.
		/// </summary>
		private Date _trans_Date;
		private short _period;
		private string _act_Code;
		private string _description;
		private double _beg_Bal;
		private double _debit;
		private double _credit;
		private double _end_Bal;
		private string _trans_Type;
		private int _store_Loc;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		//=================
		//==STATIC FIELDS==
		//=================

		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(GL).FullName);


		//SQL table and column names
		public static readonly string TABLE = "GL";
		/// <summary>
		/// These names match the columns selected by BASE_QUERY and written by the SQL that Save
		/// builds.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Trans_Date = "Trans_Date";
		public static readonly string CN_Period = "Period";
		public static readonly string CN_Act_Code = "Act_Code";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_Beg_Bal = "Beg_Bal";
		public static readonly string CN_Debit = "Debit";
		public static readonly string CN_Credit = "Credit";
		public static readonly string CN_End_Bal = "End_Bal";
		public static readonly string CN_Trans_Type = "Trans_Type";
		public static readonly string CN_Store_Loc = "Store_Loc";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//SQL column sizes
		public static readonly int TRANS_DATE_SIZE = 9;
		/// <summary>
		/// ACT_CODE_SIZE and DESCRIPTION_SIZE set the VarChar parameter lengths used by both the
		/// UPDATE and the INSERT in Save.
		/// </summary>
		public static readonly int ACT_CODE_SIZE = 6;
		public static readonly int DESCRIPTION_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		//================
		//==STATIC QUERY==
		//================
		internal static string BASE_QUERY = "SELECT [GL].[SeqNum],[GL].[Trans_Date],[GL].[Period],[GL].[Act_Code],[GL].[Description],[GL].[Beg_Bal],[GL].[Debit],[GL].[Credit],[GL].[End_Bal],[GL].[Trans_Type],[GL].[Store_Loc],[GL].[InsertedBy],[GL].[InsertedDateTime],[GL].[LastChangedBy],[GL].[LastChangedDateTime] FROM [dbo].[GL] WITH(NOLOCK) ";

		//======================
		//==DEFAULT CONSTRUCTOR=
		//======================
		public GL() : base()
		{
			// Each property starts equal to its cached field, so a new object has no pending
			// changes; with SeqNum 0, ExistsInDatabase is false and Save inserts.
			SeqNum = _seqNum = 0;
			Trans_Date = _trans_Date = null;
			Period = _period = 0;
			Act_Code = _act_Code = "";
			Description = _description = "";
			Beg_Bal = _beg_Bal = 0;
			Debit = _debit = 0;
			Credit = _credit = 0;
			End_Bal = _end_Bal = 0;
			Trans_Type = _trans_Type = "";
			Store_Loc = _store_Loc = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		//========================
		//=CONSTRUCTOR FROM CACHE=
		//========================
		public GL(GL gl, bool clearPrimaryKey = true) : this()
		{
			// With a null source the object keeps the defaults set by this(), and AddOnInit(false)
			// is not called.
			if (gl != null)
			{
				// By default the copy keeps SeqNum 0, so Save inserts it as a new row; passing
				// false keeps the key, so Save updates the source's row.
				if (!clearPrimaryKey)
					SeqNum = _seqNum = gl.SeqNum;

				// The cached fields take the source's current property values, not its cached
				// ones, so unsaved edits in gl become this copy's baseline and Save will not see
				// them as changes.
				Trans_Date = _trans_Date = gl.Trans_Date;
				Period = _period = gl.Period;
				Act_Code = _act_Code = gl.Act_Code;
				Description = _description = gl.Description;
				Beg_Bal = _beg_Bal = gl.Beg_Bal;
				Debit = _debit = gl.Debit;
				Credit = _credit = gl.Credit;
				End_Bal = _end_Bal = gl.End_Bal;
				Trans_Type = _trans_Type = gl.Trans_Type;
				Store_Loc = _store_Loc = gl.Store_Loc;
				InsertedBy = _insertedBy = gl.InsertedBy;
				InsertedDateTime = _insertedDateTime = gl.InsertedDateTime;
				LastChangedBy = _lastChangedBy = gl.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = gl.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		//======================
		//==SQLREADER CTOR/INIT=
		//======================
		internal GL(SqlDataReader rs) : this()
		{
			// Init sets both properties and cached fields from the row, so a freshly read object
			// has no pending changes.
			Init(rs);
			AddOnInit(false);
		}
		private void Init(SqlDataReader rs)
		{
			
			// Ordinals 0 to 14 follow the column order of the SELECT list in BASE_QUERY;
			// reordering that list means changing every index here.
			SeqNum = _seqNum = rs.GetInt32(0);
			// Trans_Date is stored as text in the row and parsed into a Date here.
			Trans_Date = _trans_Date = Date.DateFromString(rs.GetString(1));
			Period = _period = rs.GetInt16(2);
			Act_Code = _act_Code = rs.GetString(3).EvalStringIgnoreTab();
			Description = _description = rs.GetString(4).EvalStringIgnoreTab();
			Beg_Bal = _beg_Bal = rs.GetDouble(5);
			Debit = _debit = rs.GetDouble(6);
			Credit = _credit = rs.GetDouble(7);
			End_Bal = _end_Bal = rs.GetDouble(8);
			Trans_Type = _trans_Type = rs.GetString(9).EvalStringIgnoreTab();
			Store_Loc = _store_Loc = rs.GetInt32(10);
			InsertedBy = _insertedBy = rs.GetString(11).EvalStringIgnoreTab();
			// Only the two audit timestamps use a nullable accessor; the other typed Get calls
			// throw if their column holds NULL.
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(12);
			LastChangedBy = _lastChangedBy = rs.GetString(13).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(14);
		}

		//=========
		//==MERGE==
		//=========
		public void Merge(GL gl)
		{
			// Copies everything except SeqNum into the properties only; the cached fields keep
			// their old values, so merged values that differ show up as changes on the next Save.
			if (gl != null)
			{
				Trans_Date = gl.Trans_Date;
				Period = gl.Period;
				Act_Code = gl.Act_Code;
				Description = gl.Description;
				Beg_Bal = gl.Beg_Bal;
				Debit = gl.Debit;
				Credit = gl.Credit;
				End_Bal = gl.End_Bal;
				Trans_Type = gl.Trans_Type;
				Store_Loc = gl.Store_Loc;
				InsertedBy = gl.InsertedBy;
				InsertedDateTime = gl.InsertedDateTime;
				LastChangedBy = gl.LastChangedBy;
				LastChangedDateTime = gl.LastChangedDateTime;
			}
			// Runs even when gl is null.
			AddOnInit(false);
		}

		//=====================
		//==PUBLIC PROPERTIES==
		//=====================
		public int SeqNum { get; internal set; }
		public Date Trans_Date { get; set; }
		public short Period { get; set; }
		public string Act_Code { get; set; }
		public string Description { get; set; }
		public double Beg_Bal { get; set; }
		public double Debit { get; set; }
		public double Credit { get; set; }
		public double End_Bal { get; set; }
		public string Trans_Type { get; set; }
		public int Store_Loc { get; set; }
		/// <summary>
		/// The four audit properties have internal setters and are never written by Save; their
		/// values come from the database through Init.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum is nonzero only after a row was read, or an insert returned its identity,
				// or the copy constructor kept the key.
				return (SeqNum != 0);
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
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Save this object into the database. It will either perform an insert or an update
		/// depending on whether the primary key is populated.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opResponse = null;
			IDataValidator dataValidator = null;
			try
			{
				// The command is disposed when the block ends, on both the update and insert
				// paths.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					//======
					//==UPDATE
					//======
					if (ExistsInDatabase)
					{
						opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation, so anything it changes is what gets
						// validated.
						PreSave(opResponse, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponse.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!opResponse.IsError)
						{
							// first decides whether a comma is needed, and sqlUpdateCmd records
							// whether any column changed. For example, if only Period and Debit
							// differ from their cached values, the text becomes "UPDATE [dbo].[GL]
							// SET [Period]=@Period,[Debit]=@Debit WHERE [SeqNum]=@SeqNum AND ...".
							bool first = true;
							bool sqlUpdateCmd = false;
							cmd.CommandText = "UPDATE [dbo].[GL] SET ";
							//Start Build Cmd Text
							if (Trans_Date != _trans_Date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Trans_Date]=@Trans_Date";
								SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date);
								sqlUpdateCmd = true;
								first = false;
							}
							if (Period != _period)
							{
								cmd.CommandText += (first ? "" : ",") + "[Period]=@Period";
								SqlHelper.AddWithValue(cmd, "@Period", Period);
								sqlUpdateCmd = true;
								first = false;
							}
							// String != compares values, so an edit that restores the original
							// text counts as unchanged.
							if (Act_Code != _act_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Act_Code]=@Act_Code";
								SqlHelper.AddWithValue(cmd, "@Act_Code", SqlDbType.VarChar, ACT_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Act_Code));
								sqlUpdateCmd = true;
								first = false;
							}
							if (Description != _description)
							{
								cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
								sqlUpdateCmd = true;
								first = false;
							}
							// Doubles are compared exactly, so any difference in value, however
							// small, marks the column as changed.
							if (Beg_Bal != _beg_Bal)
							{
								cmd.CommandText += (first ? "" : ",") + "[Beg_Bal]=@Beg_Bal";
								SqlHelper.AddWithValue(cmd, "@Beg_Bal", Beg_Bal);
								sqlUpdateCmd = true;
								first = false;
							}
							if (Debit != _debit)
							{
								cmd.CommandText += (first ? "" : ",") + "[Debit]=@Debit";
								SqlHelper.AddWithValue(cmd, "@Debit", Debit);
								sqlUpdateCmd = true;
								first = false;
							}
							if (Credit != _credit)
							{
								cmd.CommandText += (first ? "" : ",") + "[Credit]=@Credit";
								SqlHelper.AddWithValue(cmd, "@Credit", Credit);
								sqlUpdateCmd = true;
								first = false;
							}
							if (End_Bal != _end_Bal)
							{
								cmd.CommandText += (first ? "" : ",") + "[End_Bal]=@End_Bal";
								SqlHelper.AddWithValue(cmd, "@End_Bal", End_Bal);
								sqlUpdateCmd = true;
								first = false;
							}
							if (Trans_Type != _trans_Type)
							{
								cmd.CommandText += (first ? "" : ",") + "[Trans_Type]=@Trans_Type";
								// Trans_Type is sent as a one-character Char parameter.
								SqlHelper.AddWithValue(cmd, "@Trans_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Trans_Type));
								sqlUpdateCmd = true;
								first = false;
							}
							if (Store_Loc != _store_Loc)
							{
								cmd.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
								SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
								sqlUpdateCmd = true;
								first = false;
							}
							//End Build Cmd Text

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Matching on LastChangedDateTime as loaded means that if the row was
							// changed elsewhere since this object read it, the UPDATE matches no
							// row.
							if (!LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column changed, no SQL runs and no "Save" result is added,
							// but PostSave still runs.
							if (sqlUpdateCmd)
							{
								SqlResponse srUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

								opResponse.AddResult("Save", srUpdate);
								// Refresh reloads properties and cached fields together, including
								// the database's current LastChangedDateTime, which the next
								// update's WHERE clause then uses.
								if (!srUpdate.IsError)
								{
									//Update this object with the most recent data
									Refresh();
								}
							}
							PostSave(opResponse, skipValidation);

						}

					}
					//======
					//==INSERT
					//======
					else
					{
						opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(opResponse, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!opResponse.IsError)
						{
							// Only the ten data columns are supplied; SeqNum comes back as the
							// identity, and the audit columns are not set by this statement.
							cmd.CommandText =
							"INSERT INTO [dbo].[GL] "
							+ "([Trans_Date],[Period],[Act_Code],[Description],[Beg_Bal],[Debit],[Credit],[End_Bal],[Trans_Type],[Store_Loc])"
							+ " VALUES "
							+ "(@Trans_Date,@Period,@Act_Code,@Description,@Beg_Bal,@Debit,@Credit,@End_Bal,@Trans_Type,@Store_Loc)";

							SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date); //2
							SqlHelper.AddWithValue(cmd, "@Period", Period); //3
							SqlHelper.AddWithValue(cmd, "@Act_Code", SqlDbType.VarChar, ACT_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Act_Code)); //4
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description)); //5
							SqlHelper.AddWithValue(cmd, "@Beg_Bal", Beg_Bal); //6
							SqlHelper.AddWithValue(cmd, "@Debit", Debit); //7
							SqlHelper.AddWithValue(cmd, "@Credit", Credit); //8
							SqlHelper.AddWithValue(cmd, "@End_Bal", End_Bal); //9
							SqlHelper.AddWithValue(cmd, "@Trans_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Trans_Type)); //10
							SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc); //11

							SqlResponse srInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opResponse.AddResult("Save", srInsert);
							// SeqNum must be set before Refresh, because Refresh looks the row up
							// by SeqNum and with 0 it would find nothing, leaving the cached
							// fields stale.
							if (!srInsert.IsError)
							{
								//Save newly created SeqNum
								SeqNum = srInsert.Identity;
								//Update this object with the most recent data
								Refresh();
							}
							PostSave(opResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// opResponse is still null if the exception came before either branch created it;
				// the operation recorded is chosen from ExistsInDatabase at that moment.
				if (opResponse == null) opResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResponse.AddResult("Save", e);
			}
			return opResponse;
		}

		/// <summary>
		/// Update this instantiated object to hold the most recent row data from the database.
		/// If row is no longer present in database, object remains unchanged and returns false.
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			// Returns false both when no row matches and when an exception occurs; the exception
			// is only logged.
			bool refreshed = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites the properties as well as the cached fields, so any
							// unsaved edits are discarded.
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Return object with specified SeqNum, or NULL if not found.
		/// </summary>
		/// <param name="SeqNum">SeqNum</param>
		/// <returns></returns>
		public static GL Get(int SeqNum)
		{
			// Returns null both when no row matches and when the query fails; callers cannot tell
			// the two apart.
			GL gl = null;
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
							gl = new GL(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				gl = null;
			}
			return gl;
		}

		/// <summary>
		/// Get List of GL based on a list of SeqNum.
		/// If list is empty of NULL, an empty list is returned.
		/// </summary>
		/// <param name="SeqNum">List<int> SeqNum</param>
		/// <returns></returns>
		public static List<GL> Get(List<int> SeqNum)
		{
			List<GL> gls = new List<GL>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// AddSqlInClause completes the WHERE clause with the [SeqNum] condition for
					// the given list.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							gls.Add(new GL(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// A failure partway through reading discards rows already read, so the caller gets
				// an empty list rather than a partial one.
				gls = new List<GL>();
			}
			return gls;
		}

		/// <summary>
		/// Restores every property, SeqNum included, to its cached value; afterwards Save finds no
		/// changed columns.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Trans_Date = _trans_Date;
			Period = _period;
			Act_Code = _act_Code;
			Description = _description;
			Beg_Bal = _beg_Bal;
			Debit = _debit;
			Credit = _credit;
			End_Bal = _end_Bal;
			Trans_Type = _trans_Type;
			Store_Loc = _store_Loc;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Delete GL from database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response is created before the try block, so the catch block can always add the
			// exception to it.
			OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						opResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!opResponse.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[GL] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse srDelete = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResponse.AddResult("Delete", srDelete);
						// PostDelete runs whether the delete succeeded or failed.
						PostDelete(opResponse);
						if (!srDelete.IsError)
						{
							// After a successful delete, SeqNum becomes 0, so ExistsInDatabase is
							// false and a later Save would insert the remaining data columns as a
							// new row.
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
				opResponse.AddResult("Delete", e);
			}
			return opResponse;
		}

		/// <summary>
		/// Returns the constant "GL" for every instance, so it does not identify the row.
		/// </summary>
		public override string ToString()
		{
			return "GL";
		}

		public override bool Equals(object obj)
		{
			// Equality depends only on SeqNum, so two unsaved objects, both with SeqNum 0, compare
			// equal whatever their other values.
			if (obj != null && obj is GL)
				return ((GL)obj).SeqNum == this.SeqNum;
			else
				return false;
		}

		public override int GetHashCode()
		{
			// Uses the same SeqNum as Equals, so objects that are equal always have the same hash
			// code.
			return SeqNum.GetHashCode();
		}
	}
}
