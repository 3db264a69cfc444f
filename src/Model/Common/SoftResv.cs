/*
 * Maps rows of the dbo.SoftResv table to objects that can be read, changed, saved and deleted.
 * Rows are read with BASE_QUERY and turned into objects by Init, which sets each public property
 * and also a private snapshot field holding the last value loaded from the database. Save compares
 * the properties with that snapshot. For a stored row it updates only the changed columns, guarded
 * by the row's LastChangedDateTime; for a new object it inserts the row and takes the identity as
 * SeqNum. After a successful write, Refresh reloads the row so properties and snapshot match the
 * database again. Static Get overloads and GetSoftReserveTotal look up rows by key or by product
 * code, roll number and item sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The public properties are auto-implemented, so the underscore fields are a separate copy of
	/// the values last loaded or saved, not the properties' storage; every change-tracking step in
	/// this class relies on the two differing only when the caller has edited a property.
	/// </summary>
	public class SoftResv : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SoftResv).FullName);

		// TABLE COLUMNS
		#region Fields
		public static readonly string TABLE = "SoftResv";
		/// <summary>
		/// Column name constants; the same names appear written out in BASE_QUERY and in the SQL
		/// built by Save, Refresh, Get and Delete.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PR_Code = "PR_Code";
		public static readonly string CN_Roll_Num = "Roll_Num";
		public static readonly string CN_ItemSeqNum = "ItemSeqNum";
		public static readonly string CN_Cust_Name = "Cust_Name";
		public static readonly string CN_Salesman = "Salesman";
		public static readonly string CN_Amt_Resv = "Amt_Resv";
		public static readonly string CN_Resv_Period = "Resv_Period";
		public static readonly string CN_Beg_Date = "Beg_Date";
		public static readonly string CN_Exp_Date = "Exp_Date";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion
		
		// FIELD SIZES
		#region Sizes
		public static readonly int PR_CODE_SIZE = 2;
		/// <summary>
		/// These sizes are passed as the VarChar parameter lengths in Save, for both the insert and
		/// the update path.
		/// </summary>
		public static readonly int ROLL_NUM_SIZE = 48;
		public static readonly int CUST_NAME_SIZE = 80;
		public static readonly int SALESMAN_SIZE = 25;
		/// <summary>
		/// Both dates are kept as 9-character strings in the table, which is why Init reads them
		/// with GetString and parses them with Date.DateFromString.
		/// </summary>
		public static readonly int BEG_DATE_SIZE = 9;
		public static readonly int EXP_DATE_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		// THE BASE_QEURY FOR THIS TABLE - a simple select *
		#region BASE_QUERY
		internal static string BASE_QUERY = 
			"SELECT [SoftResv].[SeqNum],[SoftResv].[PR_Code],[SoftResv].[Roll_Num],[SoftResv].[ItemSeqNum]," + 
			"[SoftResv].[Cust_Name],[SoftResv].[Salesman],[SoftResv].[Amt_Resv],[SoftResv].[Resv_Period]," + 
			"[SoftResv].[Beg_Date],[SoftResv].[Exp_Date],[SoftResv].[InsertedBy],[SoftResv].[InsertedDateTime]," + 
			"[SoftResv].[LastChangedBy],[SoftResv].[LastChangedDateTime] FROM [dbo].[SoftResv] WITH(NOLOCK) ";
		#endregion

		// CONSTRUCTORS
		#region Constructors

		public SoftResv()
		{
			// Every property and its snapshot field start equal, so a new object has no pending
			// changes, and SeqNum 0 marks it as not yet stored.
			SeqNum = _seqNum = 0;
			PR_Code = _pR_Code = "";
			Roll_Num = _roll_Num = "";
			ItemSeqNum = _itemSeqNum = 0;
			Cust_Name = _cust_Name = "";
			Salesman = _salesman = "";
			Amt_Resv = _amt_Resv = 0;
			Resv_Period = _resv_Period = 0;
			Beg_Date = _beg_Date = null;
			Exp_Date = _exp_Date = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}
		
		/// <summary>
		/// With clearPrimaryKey left at true, SeqNum stays 0 from this(), so saving the copy
		/// inserts a new row instead of updating the source row.
		/// </summary>
		public SoftResv(SoftResv softresv, bool clearPrimaryKey = true) : this() 
		{
			if (null != softresv)
			{
				if (false == clearPrimaryKey)
				{
					SeqNum = _seqNum = softresv.SeqNum;
				}
				PR_Code = _pR_Code = softresv.PR_Code;
				Roll_Num = _roll_Num = softresv.Roll_Num;
				ItemSeqNum = _itemSeqNum = softresv.ItemSeqNum;
				Cust_Name = _cust_Name = softresv.Cust_Name;
				Salesman = _salesman = softresv.Salesman;
				Amt_Resv = _amt_Resv = softresv.Amt_Resv;
				Resv_Period = _resv_Period = softresv.Resv_Period;
				Beg_Date = _beg_Date = softresv.Beg_Date;
				Exp_Date = _exp_Date = softresv.Exp_Date;
				InsertedBy = _insertedBy = softresv.InsertedBy;
				InsertedDateTime = _insertedDateTime = softresv.InsertedDateTime;
				LastChangedBy = _lastChangedBy = softresv.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = softresv.LastChangedDateTime;
				// AddOnInit(true) has already run in this(); this second call runs only when a
				// source object was given.
				AddOnInit(false);
			}
		}
		
		// called by rs implementation - MUST BE CONSISTANT WITH accepted ORDER BY fields
		internal SoftResv(SqlDataReader rs) : this()
		{
			// Init fills both the properties and the snapshot from the current reader row, so an
			// object read from the database starts with no pending changes.
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// The ordinals 0 to 13 follow the column order of BASE_QUERY, so adding, removing or
		/// reordering a column there means changing these indexes too. Only columns 11 and 13 go
		/// through GetNullableDate; the others are read with GetString or GetInt32 directly.
		/// </summary>
		private void Init(SqlDataReader rs) 
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			PR_Code = _pR_Code = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Roll_Num = _roll_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ItemSeqNum = _itemSeqNum = rs.GetInt32(3);
			Cust_Name = _cust_Name = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Salesman = _salesman = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Amt_Resv = _amt_Resv = rs.GetDouble(6);
			Resv_Period = _resv_Period = rs.GetInt32(7);
			Beg_Date = _beg_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(8));
			Exp_Date = _exp_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
		}
		
		/// <summary>
		/// Copies every value except SeqNum into the properties only, leaving the snapshot
		/// untouched, so the next Save on a stored object writes each merged value that differs
		/// from the loaded one.
		/// </summary>
		public void Merge(SoftResv softresv) 
		{
			if (null != softresv)
			{
				PR_Code = softresv.PR_Code;
				Roll_Num = softresv.Roll_Num;
				ItemSeqNum = softresv.ItemSeqNum;
				Cust_Name = softresv.Cust_Name;
				Salesman = softresv.Salesman;
				Amt_Resv = softresv.Amt_Resv;
				Resv_Period = softresv.Resv_Period;
				Beg_Date = softresv.Beg_Date;
				Exp_Date = softresv.Exp_Date;
				InsertedBy = softresv.InsertedBy;
				InsertedDateTime = softresv.InsertedDateTime;
				LastChangedBy = softresv.LastChangedBy;
				LastChangedDateTime = softresv.LastChangedDateTime;
			}
			// This call runs even when softresv is null.
			AddOnInit(false);
		}
		#endregion
		
		// GETTER/SETTER
		#region GetterSetter
		private int _seqNum;
		/// <summary>
		/// SeqNum is the identity key; its setter is internal, so code outside the assembly cannot
		/// change which row an object points at.
		/// </summary>
		public int SeqNum
		{ 
			get; 
			internal set; 
		}

		private string _pR_Code;
		public string PR_Code
		{ 
			get; 
			set; 
		}

		private string _roll_Num;
		public string Roll_Num
		{ 
			get; 
			set; 
		}

		private int _itemSeqNum;
		public int ItemSeqNum
		{ 
			get; 
			set; 
		}

		private string _cust_Name;
		public string Cust_Name
		{ 
			get; 
			set; 
		}

		private string _salesman;
		public string Salesman
		{ 
			get; 
			set; 
		}

		private double _amt_Resv;
		public double Amt_Resv
		{ 
			get; 
			set; 
		}

		private int _resv_Period;
		public int Resv_Period
		{ 
			get; 
			set; 
		}

		private Zenlavo.Model.Types.Date _beg_Date;
		public Zenlavo.Model.Types.Date Beg_Date
		{ 
			get; 
			set; 
		}

		private Zenlavo.Model.Types.Date _exp_Date;
		public Zenlavo.Model.Types.Date Exp_Date
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// The four audit properties have internal setters and are never written by Save; their
		/// values come only from the database through Refresh or Init.
		/// </summary>
		private string _insertedBy;
		public string InsertedBy
		{ 
			get; 
			internal set; 
		}

		private DateTime? _insertedDateTime;
		public DateTime? InsertedDateTime
		{ 
			get; 
			internal set; 
		}

		private string _lastChangedBy;
		public string LastChangedBy
		{ 
			get; 
			internal set; 
		}

		private DateTime? _lastChangedDateTime;
		public DateTime? LastChangedDateTime
		{ 
			get; 
			internal set; 
		}
		#endregion

		// IDataModel Abstract Method Implementation & other Standard Implementation
		#region AbstractModel Implementation
		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

		/// <summary>
		/// SeqNum 0 is the only sign of a new object: Save inserts when it is 0 and updates
		/// otherwise.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		public override string DefaultFriendlyIdentity
		{
			get 
			{ 
				// An unsaved object reports "0" here.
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
		/// Returns the validation and SQL results in an OperationResponseList rather than throwing.
		/// When validation reports an error, no SQL is run and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList resultList = null;
			
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(resultList, skipValidation);
						if (!skipValidation)
						{
							Zenlavo.Model.Validation.IDataValidator validator = GetDataValidator();
							resultList.Validation = (validator.Validate(ModelOperation.Update));
						}

						if (!resultList.IsError)
						{
							// first decides whether a comma goes before the next assignment.
							// fieldWasModified stops an UPDATE with an empty SET list from
							// running.
							bool first = true;
							bool fieldWasModified = false;

							sqlCommand.CommandText = "UPDATE [dbo].[SoftResv] SET ";

							// Each column is added only when its property differs from the
							// snapshot. For example, if only Cust_Name changed, the text becomes
							// "UPDATE [dbo].[SoftResv] SET [Cust_Name]=@Cust_Name WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
							if (PR_Code != _pR_Code)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PR_Code]=@PR_Code";
								SqlHelper.AddWithValue(sqlCommand, "@PR_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PR_Code));
								fieldWasModified = true;
								first = false;
							}
							if (Roll_Num != _roll_Num)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Roll_Num]=@Roll_Num";
								SqlHelper.AddWithValue(sqlCommand, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Num));
								fieldWasModified = true;
								first = false;
							}
							if (ItemSeqNum != _itemSeqNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@ItemSeqNum", ItemSeqNum);
								fieldWasModified = true;
								first = false;
							}
							if (Cust_Name != _cust_Name)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
								SqlHelper.AddWithValue(sqlCommand, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
								fieldWasModified = true;
								first = false;
							}
							if (Salesman != _salesman)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Salesman]=@Salesman";
								SqlHelper.AddWithValue(sqlCommand, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman));
								fieldWasModified = true;
								first = false;
							}
							if (Amt_Resv != _amt_Resv)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Amt_Resv]=@Amt_Resv";
								SqlHelper.AddWithValue(sqlCommand, "@Amt_Resv", Amt_Resv);
								fieldWasModified = true;
								first = false;
							}
							if (Resv_Period != _resv_Period)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Resv_Period]=@Resv_Period";
								SqlHelper.AddWithValue(sqlCommand, "@Resv_Period", Resv_Period);
								fieldWasModified = true;
								first = false;
							}
							// Beg_Date and Exp_Date are compared with != on the Date type, so
							// whether an equal but separate Date counts as a change depends on how
							// that type defines the operator.
							if (Beg_Date != _beg_Date)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Beg_Date]=@Beg_Date";
								SqlHelper.AddWithValue(sqlCommand, "@Beg_Date", Beg_Date);
								fieldWasModified = true;
								first = false;
							}
							if (Exp_Date != _exp_Date)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Exp_Date]=@Exp_Date";
								SqlHelper.AddWithValue(sqlCommand, "@Exp_Date", Exp_Date);
								fieldWasModified = true;
								first = false;
							}
							// Besides the key, the WHERE clause requires LastChangedDateTime to
							// still equal the loaded value. If another writer has changed the row
							// since it was loaded, no row matches. A null timestamp needs IS NULL,
							// because "= NULL" never matches in SQL.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
							if (LastChangedDateTime == null)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							

							if (fieldWasModified)
							{
								// The 1 passed here goes with the single row that the key and
								// timestamp select.
								SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								resultList.AddResult("Save", updateResponse);
								if (!updateResponse.IsError)
								{
									// Refresh reloads the row, including the LastChangedDateTime
									// the database now holds, so that a later update's concurrency
									// check compares against the new value and not the old one.
									Refresh();
								}
							}
							
							// PostSave runs even when nothing changed and no UPDATE was sent; in
							// that case no "Save" result is added to the list.
							PostSave(resultList, skipValidation);
						}
					}
					else
					{
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							Zenlavo.Model.Validation.IDataValidator validator = GetDataValidator();
							resultList.Validation=(validator.Validate(ModelOperation.Insert));
						}

						if (!resultList.IsError)
						{
							// Only the nine data columns are inserted. SeqNum is an identity, and
							// the audit columns are left for the database to fill, then picked up
							// by Refresh.
							sqlCommand.CommandText = "INSERT INTO [dbo].[SoftResv] (" +
								"[PR_Code],[Roll_Num],[ItemSeqNum],[Cust_Name],[Salesman],[Amt_Resv],[Resv_Period],[Beg_Date],[Exp_Date]) VALUES (" +
								"@PR_Code,@Roll_Num,@ItemSeqNum,@Cust_Name,@Salesman,@Amt_Resv,@Resv_Period,@Beg_Date,@Exp_Date)";
							SqlHelper.AddWithValue(sqlCommand, "@PR_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PR_Code));
							SqlHelper.AddWithValue(sqlCommand, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Num));
							SqlHelper.AddWithValue(sqlCommand, "@ItemSeqNum", ItemSeqNum);
							SqlHelper.AddWithValue(sqlCommand, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
							SqlHelper.AddWithValue(sqlCommand, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman));
							SqlHelper.AddWithValue(sqlCommand, "@Amt_Resv", Amt_Resv);
							SqlHelper.AddWithValue(sqlCommand, "@Resv_Period", Resv_Period);
							SqlHelper.AddWithValue(sqlCommand, "@Beg_Date", Beg_Date);
							SqlHelper.AddWithValue(sqlCommand, "@Exp_Date", Exp_Date);
							SqlResponse insertSqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							resultList.AddResult("Save", insertSqlResponse);
							
							if (!insertSqlResponse.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh finds the row
								// by SeqNum; this also makes ExistsInDatabase true, so the next
								// Save updates.
								SeqNum = insertSqlResponse.Identity;
								Refresh();
							}
							PostSave(resultList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception happened before resultList was built (for example while getting
				// the command), a new list is made, choosing the operation from whether SeqNum is
				// set.
				if (resultList == null) resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				resultList.AddResult("Save", e);
			}

			return resultList;
		}

		/// <summary>
		/// Returns true only when a row with the current SeqNum was found; then properties and
		/// snapshot are both replaced. If there is no row or an exception occurs, it returns false
		/// and leaves the object unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool rv = false;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
					{
						if (dataReader.Read())
						{
							Init(dataReader);
							rv = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				rv = false;
			}

			return rv;
		}

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails; the failure is
		/// only logged.
		/// </summary>
		public static SoftResv Get(int SeqNum)
		{
			SoftResv rv = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
					{
						if (dataReader.Read())
						{
							rv = new SoftResv(dataReader);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				rv = null;
			}

			return rv;
		}
		
		/// <summary>
		/// AddSqlInClause appends the condition on [SeqNum] and its parameters after "WHERE ". Rows
		/// come back in the database's order, and a failure yields an empty list, just as no
		/// matches would.
		/// </summary>
		public static List<SoftResv> Get(List<int> SeqNum)
		{
			List<SoftResv> rv = new List<SoftResv>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							rv.Add(new SoftResv(dataReader));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				rv = new List<SoftResv>();
			}

			return rv;

		}

		/// <summary>
		/// Puts every property, SeqNum included, back to the snapshot, discarding edits not yet
		/// saved, so a following Save sends no data-column changes.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			PR_Code = _pR_Code;
			Roll_Num = _roll_Num;
			ItemSeqNum = _itemSeqNum;
			Cust_Name = _cust_Name;
			Salesman = _salesman;
			Amt_Resv = _amt_Resv;
			Resv_Period = _resv_Period;
			Beg_Date = _beg_Date;
			Exp_Date = _exp_Date;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, this path has no PreSave step.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;

			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						resultList.Validation=(validator.Validate(ModelOperation.Delete));
					}

					if (!resultList.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[SoftResv] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
						SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						resultList.AddResult("Delete", deleteResponse);
						// PostDelete runs whether or not the DELETE reported an error, but not
						// when an exception is caught below.
						PostDelete(resultList);

						if (!deleteResponse.IsError)
						{
							// After a successful delete only the key and audit values are cleared,
							// in both properties and snapshot. The data values remain, so calling
							// Save again would insert them as a new row with a new SeqNum.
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
				resultList.AddResult("Delete", e);
			}

			return resultList;
		}

		public override string ToString()
		{
			return "SoftResv";
		}

		/// <summary>
		/// Equality uses SeqNum alone, so any two unsaved objects (both with SeqNum 0) are equal.
		/// Because Save sets SeqNum, an object's hash code changes after its first insert.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((null != obj) && obj is SoftResv && ((SoftResv)obj).SeqNum == SeqNum)
				return true;
			return false;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

		// Extra User Defined Methods
		#region Extra User Defined Methods
		public static List<SoftResv> Get(string productCode, string rollItemNumber, int itemSeqNum = 0)
		{
			// Unlike the other Get methods, exceptions here are not logged; they just produce an
			// empty list. Expired reservations are included.
			List<SoftResv> res = new List<SoftResv>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// With the default itemSeqNum of 0, this matches only rows whose ItemSeqNum is
					// 0, not every item sequence.
					cmd.CommandText = BASE_QUERY + " WHERE [PR_Code]=@PrCode AND [Roll_Num]=@RollNum AND [ItemSeqNum]=@ItemSeq ";
					SqlHelper.AddWithValue(cmd, "@PrCode", productCode);
					SqlHelper.AddWithValue(cmd, "@RollNum", rollItemNumber);
					SqlHelper.AddWithValue(cmd, "@ItemSeq", itemSeqNum);
					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
							res.Add(new SoftResv(dr));
					}
				}
			}
			catch (Exception)
			{
				res = new List<SoftResv>();
			}
			return res;
		}

		public static List<SoftResv> Get(Zenlavo.Model.Composite.Inventory inventory)
		{
			// Takes the three lookup values from the inventory record; a null inventory gives an
			// empty list with no query.
			if (inventory != null)
				return Get(inventory.ProductCode, inventory.Roll_Item_Number, inventory.ItemSeqNum);

			return new List<SoftResv>();
		}

		/// <summary>
		/// Adds up Amt_Resv (ordinal 6 of BASE_QUERY) over reservations whose Exp_Date is on or
		/// after today. For example, active rows of 10.5 and 4.5 plus an expired row of 3 give
		/// 15.0. A failed query returns 0, the same as having no reservations.
		/// </summary>
		public static double GetSoftReserveTotal(string productCode, string rollItemNumber, int itemSeqNum = 0)
		{
			double total = 0;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [PR_Code]=@PrCode AND [Roll_Num]=@RollNum AND [ItemSeqNum]=@ItemSeq AND [Exp_Date]>=@Today ";
					SqlHelper.AddWithValue(cmd, "@PrCode", productCode);
					SqlHelper.AddWithValue(cmd, "@RollNum", rollItemNumber);
					SqlHelper.AddWithValue(cmd, "@ItemSeq", itemSeqNum);
					// Exp_Date is a string column, so this check depends on how the database
					// compares the Date.Now parameter with those stored strings.
					SqlHelper.AddWithValue(cmd, "@Today", Zenlavo.Model.Types.Date.Now);

					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
							total += dr.GetDouble(6);
					}
				}
			}
			catch (Exception)
			{
				total = 0;
			}
			return total;
		}
		#endregion

		/// <summary>
		/// Save and Delete call this only when validation is not skipped; each call makes a new
		/// validator bound to this object's current values.
		/// </summary>
		public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		{
			return new Validation.Common.SoftResvValidator(this);
		}
	}
}
