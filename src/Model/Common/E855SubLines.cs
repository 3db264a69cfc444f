/*
 * Maps one row of the E855SubLines table to an object and writes it back. Each column value is
 * held twice: in a public property and in a private cached field. The constructors, Init and
 * Refresh set both copies, while callers change only the properties. Save compares the two copies
 * to build an UPDATE that sets only the changed columns, or builds an INSERT when SeqNum is 0, and
 * then calls Refresh so both copies agree again. The static Get, GetForLine and GetForLines
 * methods read rows through BASE_QUERY, and Init depends on that query's column order.
 */
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Common
{
	public class E855SubLines : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete log caught exceptions here instead of
		/// rethrowing them; GetForLine swallows them without logging.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(E855SubLines).FullName);

		#region TABLE / COLUMN INFO

		/// <summary>
		/// DefaultFriendlyName returns this value, so it also serves as the display name of the
		/// model.
		/// </summary>
		public static readonly String TABLE = "E855SubLines";

		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_E855_SeqNum = "E855_SeqNum";
		public static readonly String CN_ChangeCode = "ChangeCode";
		public static readonly String CN_PriceCode = "PriceCode";
		public static readonly String CN_UnitPrice = "UnitPrice";
		public static readonly String CN_BoU_PriceCode = "BoU_PriceCode";
		public static readonly String CN_Qty = "Qty";
		public static readonly String CN_BoU_QtyCode = "BoU_QtyCode";
		public static readonly String CN_Description = "Description";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";


		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion TABLE / COLUMN INFO

		#region CANONICAL QUERY

		/// <summary>
		/// Init reads columns by ordinal 0 to 12, so any edit to this column list must keep the
		/// same order. The trailing space lets callers append WHERE directly. WITH(NOLOCK) lets
		/// reads see rows from uncommitted transactions.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [E855SubLines].[SeqNum],[E855SubLines].[E855_SeqNum],[E855SubLines].[ChangeCode],[E855SubLines].[PriceCode],[E855SubLines].[UnitPrice],[E855SubLines].[BoU_PriceCode],[E855SubLines].[Qty],[E855SubLines].[BoU_QtyCode],[E855SubLines].[Description],[E855SubLines].[InsertedBy],[E855SubLines].[InsertedDateTime],[E855SubLines].[LastChangedBy],[E855SubLines].[LastChangedDateTime] FROM [dbo].[E855SubLines] WITH(NOLOCK) ";

		#endregion CANONICAL QUERY

		#region CACHED VALUES

		/// <summary>
		/// These fields hold the values as last loaded from or written to the database. Save
		/// compares each property with its field to decide which columns go into an UPDATE, and
		/// ResetFromCached copies the fields back into the properties.
		/// </summary>
		private int _seqNum;
		private int _e855_SeqNum;
		private String _changeCode;
		private String _priceCode;
		private float _unitPrice;
		private String _boU_PriceCode;
		private float _qty;
		private String _boU_QtyCode;
		private String _description;
		private String _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private String _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;

		#endregion CACHED VALUES

		#region CONSTRUCTORS

		/// <summary>
		/// SeqNum starts at 0, so ExistsInDatabase is false and a first Save inserts. Strings start
		/// as "" and the two dates as null.
		/// </summary>
		public E855SubLines() : base()
		{
			this.SeqNum = _seqNum = 0;
			this.E855_SeqNum = _e855_SeqNum = 0;
			this.ChangeCode = _changeCode = "";
			this.PriceCode = _priceCode = "";
			this.UnitPrice = _unitPrice = 0;
			this.BoU_PriceCode = _boU_PriceCode = "";
			this.Qty = _qty = 0;
			this.BoU_QtyCode = _boU_QtyCode = "";
			this.Description = _description = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			this.AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row. The audit fields are copied too, but the INSERT never writes them. A null
		/// source leaves the defaults and skips the second AddOnInit call.
		/// </summary>
		public E855SubLines(E855SubLines e855sublines, bool clearPrimaryKey = true)
			: this()
		{
			if (e855sublines != null)
			{
				if (!clearPrimaryKey) { this.SeqNum = _seqNum = e855sublines.SeqNum; }
				this.E855_SeqNum = _e855_SeqNum = e855sublines.E855_SeqNum;
				this.ChangeCode = _changeCode = e855sublines.ChangeCode;
				this.PriceCode = _priceCode = e855sublines.PriceCode;
				this.UnitPrice = _unitPrice = e855sublines.UnitPrice;
				this.BoU_PriceCode = _boU_PriceCode = e855sublines.BoU_PriceCode;
				this.Qty = _qty = e855sublines.Qty;
				this.BoU_QtyCode = _boU_QtyCode = e855sublines.BoU_QtyCode;
				this.Description = _description = e855sublines.Description;
				this.InsertedBy = _insertedBy = e855sublines.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = e855sublines.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = e855sublines.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = e855sublines.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be on a row, meaning Read returned true, and its columns must be
		/// in BASE_QUERY order.
		/// </summary>
		internal E855SubLines(SqlDataReader rs)
			: this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}

		/// <summary>
		/// Setting both the property and the cached field makes a freshly loaded object count as
		/// unchanged, so a Save right after loading issues no UPDATE. String and numeric columns
		/// use non-nullable getters, so a database NULL there raises an exception. Only the two
		/// date columns go through GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.E855_SeqNum = _e855_SeqNum = rs.GetInt32(1);
			this.ChangeCode = _changeCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.PriceCode = _priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			// The column is read as a double and narrowed to float, which keeps about 7
			// significant digits. For example, 1234567.891 becomes 1234567.875. The same narrowing
			// applies to Qty.
			this.UnitPrice = _unitPrice = (float)rs.GetDouble(4);
			this.BoU_PriceCode = _boU_PriceCode = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Qty = _qty = (float)rs.GetDouble(6);
			this.BoU_QtyCode = _boU_QtyCode = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
		}

		#endregion CONSTRUCTORS

		#region PRIMARY KEY

		/// <summary>
		///  DB: PRIMARY KEY | SqlDbType.Int | 10 | Name = SeqNum
		/// </summary>
		public int SeqNum { get; internal set; }

		#endregion PRIMARY KEY

		#region MERGE

		/// <summary>
		/// Only the properties are overwritten. The cached fields keep the loaded values, so a
		/// later Save on a stored row writes every merged difference as an update. The merged audit
		/// properties are never written by Save. AddOnInit(false) runs even when the argument is
		/// null.
		/// </summary>
		public void Merge(E855SubLines e855sublines)
		{
			if (e855sublines != null)
			{
				//SeqNum not mergeable
				this.E855_SeqNum = e855sublines.E855_SeqNum;
				this.ChangeCode = e855sublines.ChangeCode;
				this.PriceCode = e855sublines.PriceCode;
				this.UnitPrice = e855sublines.UnitPrice;
				this.BoU_PriceCode = e855sublines.BoU_PriceCode;
				this.Qty = e855sublines.Qty;
				this.BoU_QtyCode = e855sublines.BoU_QtyCode;
				this.Description = e855sublines.Description;
				this.InsertedBy = e855sublines.InsertedBy;
				this.InsertedDateTime = e855sublines.InsertedDateTime;
				this.LastChangedBy = e855sublines.LastChangedBy;
				this.LastChangedDateTime = e855sublines.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}

		#endregion MERGE

		#region PROPERTIES

		/// <summary>
		///  DB: Int | 10 | Name = E855_SeqNum
		/// </summary>
		public int E855_SeqNum { get; set; }
		/// <summary>
		///  DB: Char | 2 | Name = ChangeCode
		/// </summary>
		public String ChangeCode { get; set; }
		/// <summary>
		///  DB: Char | 3 | Name = PriceCode
		/// </summary>
		public String PriceCode { get; set; }
		/// <summary>
		///  DB: Float | 15 | Name = UnitPrice
		/// </summary>
		public float UnitPrice { get; set; }
		/// <summary>
		///  DB: Char | 2 | Name = BoU_PriceCode
		/// </summary>
		public String BoU_PriceCode { get; set; }
		/// <summary>
		///  DB: Float | 15 | Name = Qty
		/// </summary>
		public float Qty { get; set; }
		/// <summary>
		///  DB: Char | 2 | Name = BoU_QtyCode
		/// </summary>
		public String BoU_QtyCode { get; set; }
		/// <summary>
		///  DB: Char | 80 | Name = Description
		/// </summary>
		public String Description { get; set; }
		/// <summary>
		///  DB: NVarChar | 100 | Name = InsertedBy
		/// </summary>
		public String InsertedBy { get; internal set; }
		/// <summary>
		///  DB: DateTime | 23 | Name = InsertedDateTime
		/// </summary>
		public Nullable<DateTime> InsertedDateTime { get; internal set; }
		/// <summary>
		///  DB: NVarChar | 100 | Name = LastChangedBy
		/// </summary>
		public String LastChangedBy { get; internal set; }
		/// <summary>
		///  DB: DateTime | 23 | Name = LastChangedDateTime
		/// </summary>
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }

		#endregion PROPERTIES

		#region AbstractModel IMPLEMENTATION

		/// <summary>
		/// SeqNum 0 is the marker for a row that has not been saved. Save uses this to choose
		/// between INSERT and UPDATE.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		///  PK of the model object.
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get { return TABLE; }

		}

		#endregion AbstractModel IMPLEMENTATION

		#region ACTIONS

		/// <summary>
		/// INSERT OR UPDATE depending on ExistsInDatabase
		/// </summary>
		/// <returns>OperationResponseList of results</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operations = null;
			IDataValidator validator = null;
			try
			{
				// The command is disposed when this block ends, on success and on exception alike.
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// PreSave runs before validation in both branches. A validation error stops
					// the statement and skips PostSave.
					if (ExistsInDatabase)//UPDATE
					{
						operations = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(operations, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operations.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operations.IsError)
						{
							// addc stays true until the first column is appended and controls the
							// leading comma. weInserted records whether any column changed. For
							// example, if only Qty and Description changed, the text becomes
							// "UPDATE [dbo].[E855SubLines] SET
							// [Qty]=@Qty,[Description]=@Description WHERE ...".
							bool addc = true;
							bool weInserted = false;
							sqlCommand.CommandText = "UPDATE [dbo].[E855SubLines] SET ";
							// Each block below compares a property with its cached field and
							// appends a SET item only when they differ. InsertedBy, LastChangedBy
							// and the two dates are never set from here.
							if (this.E855_SeqNum != _e855_SeqNum)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[E855_SeqNum]=@E855_SeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@E855_SeqNum", this.E855_SeqNum);
								weInserted = true;
								addc = false;
							}
							if (this.ChangeCode != _changeCode)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[ChangeCode]=@ChangeCode";
								// Char parameters are sized to the column width documented on each
								// property: 2 for ChangeCode, 3 for PriceCode and 80 for
								// Description.
								SqlHelper.AddWithValue(sqlCommand, "@ChangeCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.ChangeCode));
								weInserted = true;
								addc = false;
							}
							if (this.PriceCode != _priceCode)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[PriceCode]=@PriceCode";
								SqlHelper.AddWithValue(sqlCommand, "@PriceCode", System.Data.SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.PriceCode));
								weInserted = true;
								addc = false;
							}
							if (this.UnitPrice != _unitPrice)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[UnitPrice]=@UnitPrice";
								SqlHelper.AddWithValue(sqlCommand, "@UnitPrice", this.UnitPrice);
								weInserted = true;
								addc = false;
							}
							if (this.BoU_PriceCode != _boU_PriceCode)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[BoU_PriceCode]=@BoU_PriceCode";
								SqlHelper.AddWithValue(sqlCommand, "@BoU_PriceCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.BoU_PriceCode));
								weInserted = true;
								addc = false;
							}
							if (this.Qty != _qty)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(sqlCommand, "@Qty", this.Qty);
								weInserted = true;
								addc = false;
							}
							if (this.BoU_QtyCode != _boU_QtyCode)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[BoU_QtyCode]=@BoU_QtyCode";
								SqlHelper.AddWithValue(sqlCommand, "@BoU_QtyCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.BoU_QtyCode));
								weInserted = true;
								addc = false;
							}
							if (this.Description != _description)
							{
								sqlCommand.CommandText += ((!addc) ? "," : "") + "[Description]=@Description";
								SqlHelper.AddWithValue(sqlCommand, "@Description", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Description));
								weInserted = true;
								addc = false;
							}
							// The WHERE matches the key and also the LastChangedDateTime seen at
							// load time. If the row has changed since then, no row matches. The
							// update call is passed 1 as the expected row count.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);

							// SQL comparison with = NULL never matches, so a null timestamp needs
							// IS NULL to find the row.
							if (this.LastChangedDateTime == null) { sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL"; }
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);

							}
							// When nothing changed, no statement runs and no "Save" result is
							// added, but PostSave still runs.
							if (weInserted)
							{
								SqlResponse update = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								operations.AddResult("Save", update);
								if (!update.IsError)
								{
									// Refresh reloads the row so that the cached fields match the
									// properties again. It also brings in the audit columns, which
									// this class never writes.
									this.Refresh();
								}
							}
							this.PostSave(operations, skipValidation);
						}
					}
					else//INSERT
					{
						operations = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(operations, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operations.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operations.IsError)
						{

							// SeqNum and the audit columns are not in the column list. SeqNum
							// comes back as the identity value of the inserted row.
							sqlCommand.CommandText = "INSERT INTO [dbo].[E855SubLines] ([E855_SeqNum],[ChangeCode],[PriceCode],[UnitPrice],[BoU_PriceCode],[Qty],[BoU_QtyCode],[Description]) VALUES (@E855_SeqNum,@ChangeCode,@PriceCode,@UnitPrice,@BoU_PriceCode,@Qty,@BoU_QtyCode,@Description)";
							SqlHelper.AddWithValue(sqlCommand, "@E855_SeqNum", this.E855_SeqNum);
							SqlHelper.AddWithValue(sqlCommand, "@ChangeCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.ChangeCode));
							SqlHelper.AddWithValue(sqlCommand, "@PriceCode", System.Data.SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.PriceCode));
							SqlHelper.AddWithValue(sqlCommand, "@UnitPrice", this.UnitPrice);
							SqlHelper.AddWithValue(sqlCommand, "@BoU_PriceCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.BoU_PriceCode));
							SqlHelper.AddWithValue(sqlCommand, "@Qty", this.Qty);
							SqlHelper.AddWithValue(sqlCommand, "@BoU_QtyCode", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.BoU_QtyCode));
							SqlHelper.AddWithValue(sqlCommand, "@Description", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Description));

							SqlResponse insert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							operations.AddResult("Save", insert);
							if (!insert.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by this key. From here on, ExistsInDatabase is true.
								this.SeqNum = (int)insert.Identity;
								this.Refresh();
							}
							this.PostSave(operations, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// operations is still null if the exception comes before either branch creates it,
				// for example while getting the command, so one is created here.
				LOG.Error(e);
				if (operations == null)
				{
					operations = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operations.AddResult("Save", e);
			}
			return operations;
		}

		/// <summary>
		/// <para>Returns TRUE if this instsance was Refreshed from the database.</para>
		/// <para>Returns FALSE if this primary key was not found in the database. No changes were made.</para>
		/// </summary>
		public override bool Refresh()
		{
			// Returns false both when no row has this key and when an exception is caught. In
			// either case the properties and cached fields are left as they were.
			bool refreshed = false;
			try
			{
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites the properties as well as the cached fields, so any
							// unsaved edits are discarded.
							this.Init(rs);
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
		/// Returns null both when no row matches and when the query fails, so callers cannot tell
		/// these two cases apart.
		/// </summary>
		public static E855SubLines Get(int SeqNum)
		{
			E855SubLines result = null;
			try
			{
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new E855SubLines(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = null;
			}
			return result;
		}

		public static List<E855SubLines> Get(List<int> SeqNum)
		{
			List<E855SubLines> list = new List<E855SubLines>();
			try
			{
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new E855SubLines(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<E855SubLines>();
			}
			return list;
		}

		/// <summary>
		/// Fills all fields to the instance fields. You can put a value, clear out some changed fields w/o saving then Reset them w/ this method.
		/// </summary>
		public void ResetFromCached()
		{
			// SeqNum is restored as well, so this also undoes a key change made through the
			// internal setter.
			this.SeqNum = _seqNum;
			this.E855_SeqNum = _e855_SeqNum;
			this.ChangeCode = _changeCode;
			this.PriceCode = _priceCode;
			this.UnitPrice = _unitPrice;
			this.BoU_PriceCode = _boU_PriceCode;
			this.Qty = _qty;
			this.BoU_QtyCode = _boU_QtyCode;
			this.Description = _description;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion ACTIONS

		#region DELETE

		/// <summary>
		/// <para>Deletes the instance from the database and reinits this instance back to default values.</para>
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The data properties and their cached fields are kept after a successful delete. A
			// Save that follows would therefore insert a new row with the same values.
			OperationResponseList operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						operations.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operations.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[E855SubLines] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
						SqlResponse delete = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						operations.AddResult("Delete", delete);
						// PostDelete runs before the key is cleared, so it still sees the deleted
						// row's SeqNum, whether or not the delete failed.
						this.PostDelete(operations);
						if (!delete.IsError)
						{
							// With SeqNum back at 0, ExistsInDatabase becomes false. Clearing the
							// timestamp matches the state of an object that has never been saved.
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operations.AddResult("Delete", e);
			}
			return operations;
		}

		#endregion DELETE

		#region OBJECT OVERRIDES

		public override String ToString()
		{
			return "E855SubLines";
		}
		/// <summary>
		/// Identity depends only on SeqNum, so any two unsaved instances, which both have SeqNum 0,
		/// compare equal. GetHashCode uses the same key to stay consistent.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is E855SubLines && ((E855SubLines)obj).SeqNum == this.SeqNum;
		}
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion OBJECT OVERRIDES		

		#region STATIC FUNCTIONS

		/// <summary>
		/// Returns the sub-lines whose E855_SeqNum equals the given line key, ordered by SeqNum.
		/// Errors give an empty list and are not logged.
		/// </summary>
		public static List<E855SubLines> GetForLine(int lineSeqNum)
		{
			List<E855SubLines> result = new List<E855SubLines>();
			try
			{
				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + " WHERE [E855_SeqNum]=@SeqNum ORDER BY [SeqNum] ASC";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", lineSeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new E855SubLines(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				result = new List<E855SubLines>();
			}
			return result;
		}

		/// <summary>
		/// There is no try/catch here, so database errors reach the caller. An empty list returns
		/// an empty dictionary without running a query. A line key that appears twice makes
		/// Dictionary.Add throw.
		/// </summary>
		public static Dictionary<int, List<E855SubLines>> GetForLines(List<E855Lines> lines)
		{
			List<int> linesToGet = new List<int>();
			Dictionary<int, List<E855SubLines>> result = new Dictionary<int, List<E855SubLines>>();

			if (lines.Count > 0)
			{
				foreach (E855Lines line in lines)
				{
					linesToGet.Add(line.SeqNum);
					// Every requested line gets an entry up front, so a line with no sub-lines
					// maps to an empty list rather than being absent.
					result.Add(line.SeqNum, new List<E855SubLines>());
				}

				using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + " WHERE ";
					// The parameter prefix here is "@SeqNum", and the clause filters on the parent
					// key [E855_SeqNum]. Within each list, rows keep the reader's order, because
					// this query has no ORDER BY.
					SqlHelper.AddSqlInClause<int>(sqlCommand, "@SeqNum", "[E855_SeqNum]", linesToGet, false, false);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							var subLine = new E855SubLines(rs);
							// Only rows whose parent key was requested are added.
							if (result.ContainsKey(subLine.E855_SeqNum))
							{
								result[subLine.E855_SeqNum].Add(subLine);
							}
						}
					}
				}
			}

			return result;
		}

		#endregion STATIC FUNCTIONS	
	}


}
