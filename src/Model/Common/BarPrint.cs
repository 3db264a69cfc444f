using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
public class BarPrint : AbstractModel
{
	private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BarPrint).FullName);

	/// <summary>
	/// These backing fields hold the values as last loaded or saved. Save compares each property
	/// against its field to decide which columns go into the UPDATE, and ResetFromCached restores
	/// from them.
	/// </summary>
	private string _origin;
	private bool _pR_Code;
	private string _barCode;
	private string _style;
	private string _color;
	private double _width;
	private short _noOfCopies;
	private double _price;
	private string _roll_Num;
	private int _store;
	private int _seqNum;
	private string _insertedBy;
	private DateTime? _insertedDateTime;
	private string _lastChangedBy;
	private DateTime? _lastChangedDateTime;

	/// <summary>
	/// Tablename
	/// </summary>
	public static readonly string TABLE = "BarPrint";
	/// <summary>
	/// Origin (String) varchar(1,0)
	/// </summary>
	public static readonly string CN_Origin = "Origin";
	/// <summary>
	/// PR_Code (Boolean) bit(0,0)
	/// </summary>
	public static readonly string CN_PR_Code = "PR_Code";
	/// <summary>
	/// BarCode (string) varchar(12,0)
	/// </summary>
	public static readonly string CN_BarCode = "BarCode";
	/// <summary>
	/// Style (String) varchar(80,0)
	/// </summary>
	public static readonly string CN_Style = "Style";
	/// <summary>
	/// Color (String) varchar(80,0)
	/// </summary>
	public static readonly string CN_Color = "Color";
	/// <summary>
	/// Width (double?) float(0,0)
	/// </summary>
	public static readonly string CN_Width = "Width";
	/// <summary>
	/// NoOfCopies (short?) smallint(0,0)
	/// </summary>
	public static readonly string CN_NoOfCopies = "NoOfCopies";
	/// <summary>
	/// Price (double?) float(0,0)
	/// </summary>
	public static readonly string CN_Price = "Price";
	/// <summary>
	/// Roll_Num (String) varchar(48,0)
	/// </summary>
	public static readonly string CN_Roll_Num = "Roll_Num";
	/// <summary>
	/// Store (int?) int(0,0)
	/// </summary>
	public static readonly string CN_Store = "Store";
	/// <summary>
	/// SeqNum (int) int(0,0)
	/// </summary>
	public static readonly string CN_SeqNum = "SeqNum";
	/// <summary>
	/// InsertedBy (String) varchar(100,0)
	/// </summary>
	public static readonly string CN_InsertedBy = "InsertedBy";
	/// <summary>
	/// InsertedBy Max Len: 100
	/// </summary>
	public static readonly int INSERTEDBY_SIZE = 100;

	/// <summary>
	/// InsertedDateTime (DateTime?) datetime(0,0)
	/// </summary>
	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	/// <summary>
	/// LastChangedBy (String) varchar(100,0)
	/// </summary>
	public static readonly string CN_LastChangedBy = "LastChangedBy";
	/// <summary>
	/// LastChangedBy Max Len: 100
	/// </summary>
	public static readonly int LASTCHANGEDBY_SIZE = 100;

	/// <summary>
	/// LastChangedDateTime (DateTime?) datetime(0,0)
	/// </summary>
	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

	/// <summary>
	/// Default Ctor
	/// </summary>
	public BarPrint() : base()
	{
		// The property and its backing field get the same value, so a new object has nothing
		// pending. SeqNum 0 marks it as not yet in the database.
		this.Origin = this._origin = "";
		this.PR_Code = this._pR_Code = false;
		this.BarCode = this._barCode = "";
		this.Style = this._style = "";
		this.Color = this._color = "";
		this.Width = this._width = 0d;
		this.NoOfCopies = this._noOfCopies = 0;
		this.Price = this._price = 0d;
		this.Roll_Num = this._roll_Num = "";
		this.Store = this._store = 0;
		this.SeqNum = this._seqNum = 0;
		this.InsertedBy = this._insertedBy = "";
		this.InsertedDateTime = this._insertedDateTime = null;
		this.LastChangedBy = this._lastChangedBy = "";
		this.LastChangedDateTime = this._lastChangedDateTime = null;
		base.AddOnInit(true);
	}
	/// <summary>
	/// Good to use this if wanting to create a new object based on an existing one
	/// </summary>
	/// <param name="barprint">Source Object</param>
	/// <param name="clearPrimaryKey">Clear Pk, OK to leave false if not saving to db</param>
	public BarPrint(Zenlavo.Model.Common.BarPrint barprint, bool clearPrimaryKey = true) : this()
	{
		if (barprint != null)
		{
			this.Origin = _origin = barprint.Origin;
			this.PR_Code = _pR_Code = barprint.PR_Code;
			this.BarCode = _barCode = barprint.BarCode;
			this.Style = _style = barprint.Style;
			this.Color = _color = barprint.Color;
			this.Width = _width = barprint.Width;
			this.NoOfCopies = _noOfCopies = barprint.NoOfCopies;
			this.Price = _price = barprint.Price;
			this.Roll_Num = _roll_Num = barprint.Roll_Num;
			this.Store = _store = barprint.Store;
			// Leaving the key out keeps SeqNum at 0, so saving the copy inserts a new row instead
			// of updating the source row. The copy still carries the source's audit values.
			if (!clearPrimaryKey)
			{
				this.SeqNum = _seqNum = barprint.SeqNum;
			}
			this.InsertedBy = _insertedBy = barprint.InsertedBy;
			this.InsertedDateTime = _insertedDateTime = barprint.InsertedDateTime;
			this.LastChangedBy = _lastChangedBy = barprint.LastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime = barprint.LastChangedDateTime;

			// With a null source, only the parameterless constructor's AddOnInit(true) has run.
			base.AddOnInit(false);
		}
	}
	/// <summary>
	/// For internal use only, this object is created with data from rs
	/// </summary>
	/// <param name="rs">Rs from db</param>
	internal BarPrint(SqlDataReader rs) : this()
	{
		this.Init(rs);

		base.AddOnInit(false);
	}
	/// <summary>
	/// Column ordinals 0 to 14 must follow the column order in BASE_QUERY. Adding or moving a
	/// column in one place without the other shifts every field after it. Each value goes to both
	/// the property and its backing field, so a freshly loaded object reports no changes.
	/// </summary>
	private void Init(SqlDataReader rs)
	{
		this.Origin = this._origin = Utilities.EvalStringIgnoreTab(rs.GetString(0));
		this.PR_Code = this._pR_Code = rs.GetBoolean(1);
		this.BarCode = this._barCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
		this.Style = this._style = Utilities.EvalStringIgnoreTab(rs.GetString(3));
		this.Color = this._color = Utilities.EvalStringIgnoreTab(rs.GetString(4));
		this.Width = this._width = rs.GetDouble(5);
		this.NoOfCopies = this._noOfCopies = rs.GetInt16(6);
		this.Price = this._price = rs.GetDouble(7);
		this.Roll_Num = this._roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(8));
		this.Store = this._store = rs.GetInt32(9);
		this.SeqNum = this._seqNum = rs.GetInt32(10);
		this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
		this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
		this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
		this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
	}

	/// <summary>
	/// Good to use when you only want to update certain properties
	/// Only values from the same type of object can be passed to merge
	/// </summary>
	/// <param name="barprint">Source Object</param>
	public void Merge(BarPrint barprint)
	{
		if (barprint != null)
		{
			this.Origin = barprint.Origin;
			this.PR_Code = barprint.PR_Code;
			this.BarCode = barprint.BarCode;
			this.Style = barprint.Style;
			this.Color = barprint.Color;
			this.Width = barprint.Width;
			this.NoOfCopies = barprint.NoOfCopies;
			this.Price = barprint.Price;
			this.Roll_Num = barprint.Roll_Num;
			this.Store = barprint.Store;
			this.InsertedBy = barprint.InsertedBy;
			this.InsertedDateTime = barprint.InsertedDateTime;
			this.LastChangedBy = barprint.LastChangedBy;
			this.LastChangedDateTime = barprint.LastChangedDateTime;
		}
		// Only the properties change here, not the backing fields, so merged values count as
		// changes on the next Save. SeqNum is never merged, so the target keeps its own row.
		// AddOnInit(false) runs even when the source is null.
		base.AddOnInit(false);
	}

	/// <summary>
	/// Origin varchar(1,0) (String)
	/// </summary>
	public string Origin { get; set; }
	/// <summary>
	/// PR_Code bit(0,0) (Boolean)
	/// </summary>
	public bool PR_Code { get; set; }
	/// <summary>
	/// BarCode varchar(12,0) (string)
	/// </summary>
	public string BarCode { get; set; }
	/// <summary>
	/// Style varchar(80,0) (String)
	/// </summary>
	public string Style { get; set; }
	/// <summary>
	/// Color varchar(80,0) (String)
	/// </summary>
	public string Color { get; set; }
	/// <summary>
	/// Width float(0,0) (double?)
	/// </summary>
	public double Width { get; set; }
	/// <summary>
	/// NoOfCopies smallint(0,0) (short?)
	/// </summary>
	public short NoOfCopies { get; set; }
	/// <summary>
	/// Price float(0,0) (double?)
	/// </summary>
	public double Price { get; set; }
	/// <summary>
	/// Roll_Num varchar(48,0) (String)
	/// </summary>
	public string Roll_Num { get; set; }
	/// <summary>
	/// Store int(0,0) (int?)
	/// </summary>
	public int Store { get; set; }
	/// <summary>
	/// SeqNum int(0,0) (int)
	/// </summary>
	public int SeqNum { get; internal set; }
	/// <summary>
	/// InsertedBy varchar(100,0) (String)
	/// </summary>
	public string InsertedBy { get; internal set; }
	/// <summary>
	/// InsertedDateTime datetime(0,0) (DateTime?)
	/// </summary>
	public DateTime? InsertedDateTime { get; internal set; }
	/// <summary>
	/// LastChangedBy varchar(100,0) (String)
	/// </summary>
	public string LastChangedBy { get; internal set; }
	/// <summary>
	/// LastChangedDateTime datetime(0,0) (DateTime?)
	/// </summary>
	public DateTime? LastChangedDateTime { get; internal set; }

	/// <summary>
	/// Checks the primary key to see if this object exists in the db
	/// </summary>
	public override bool ExistsInDatabase => this.SeqNum != 0;
	/// <summary>
	/// Checks if this object should be inserted on save instead of update
	/// </summary>
	public override bool IsInsert => !this.ExistsInDatabase;
	/// <summary>
	/// Gets the primary key text, can be used to identify this object in logged or for the operator
	/// </summary>
	public override string DefaultFriendlyIdentity { get { return this.SeqNum.ToString(); } }
	/// <summary>
	/// Gets the table name, can be used to identify this object in logged or for the operator
	/// </summary>
	public override string DefaultFriendlyName { get { return BarPrint.TABLE; } }
	/// <summary>
	/// Saves this object to the databse either by Updating or Inserting depending on if it already exists in the database.
	/// </summary>
	/// <param name="skipValidation">True to skip validation</param>
	/// <returns>Operation Response containing list of operations performed and any issues that might have occurred</returns>
	public override OperationResponseList Save(bool skipValidation = false)
	{
		OperationResponseList retVal = null;
		IDataValidator dataValidator = null;
		try
		{
			// Each call opens its own command and disposes of it when the call finishes.
			using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
			{
				// An insert or update is chosen only from SeqNum, without querying the table.
				if (this.ExistsInDatabase)
				{
					// Update Code
					retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);

					// PreSave
					this.PreSave(retVal, skipValidation);

					// Validate
					if (!skipValidation)
					{
						dataValidator = this.GetDataValidator();
						retVal.Validation = dataValidator.Validate(ModelOperation.Update);
					}

					// Save
					if (!retVal.IsError)
					{
						// isFirst adds the comma separator only between SET items. Only the ten
						// data columns can appear here; the audit columns are never written by
						// this class.
						bool isFirst = true;
						bool doSave = false;
						sqlCommand.CommandText = "UPDATE [dbo].[BarPrint] SET ";

						if (this.Origin != this._origin)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Origin]=@Origin";
							// Text values are sent as fixed-length Char parameters sized to each
							// column: 1, 12, 80, 80 and 48.
							SqlHelper.AddWithValue(sqlCommand, "@Origin", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Origin));
							doSave = true;
							isFirst = false;
						}
						if (this.PR_Code != this._pR_Code)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[PR_Code]=@PR_Code";
							SqlHelper.AddWithValue(sqlCommand, "@PR_Code", this.PR_Code);
							doSave = true;
							isFirst = false;
						}
						if (this.BarCode != this._barCode)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[BarCode]=@BarCode";
							SqlHelper.AddWithValue(sqlCommand, "@BarCode", System.Data.SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, this.BarCode));
							doSave = true;
							isFirst = false;
						}
						if (this.Style != this._style)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Style]=@Style";
							SqlHelper.AddWithValue(sqlCommand, "@Style", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Style));
							doSave = true;
							isFirst = false;
						}
						if (this.Color != this._color)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Color]=@Color";
							SqlHelper.AddWithValue(sqlCommand, "@Color", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Color));
							doSave = true;
							isFirst = false;
						}
						if (this.Width != this._width)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Width]=@Width";
							SqlHelper.AddWithValue(sqlCommand, "@Width", this.Width);
							doSave = true;
							isFirst = false;
						}
						if (this.NoOfCopies != this._noOfCopies)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[NoOfCopies]=@NoOfCopies";
							SqlHelper.AddWithValue(sqlCommand, "@NoOfCopies", this.NoOfCopies);
							doSave = true;
							isFirst = false;
						}
						if (this.Price != this._price)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Price]=@Price";
							SqlHelper.AddWithValue(sqlCommand, "@Price", this.Price);
							doSave = true;
							isFirst = false;
						}
						if (this.Roll_Num != this._roll_Num)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Roll_Num]=@Roll_Num";
							SqlHelper.AddWithValue(sqlCommand, "@Roll_Num", System.Data.SqlDbType.Char, 48, AbstractBaseModel.EvalSqlString(false, true, this.Roll_Num));
							doSave = true;
							isFirst = false;
						}
						if (this.Store != this._store)
						{
							sqlCommand.CommandText += (!isFirst ? "," : "") + "[Store]=@Store";
							SqlHelper.AddWithValue(sqlCommand, "@Store", this.Store);
							doSave = true;
							isFirst = false;
						}
						// PK
						sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);

						// The update only matches when LastChangedDateTime still equals the value
						// loaded with this object. If another writer has changed the row since, no
						// row matches. NULL needs IS NULL because "= NULL" never matches in SQL.
						if (!this.LastChangedDateTime.HasValue)
						{
							sqlCommand.CommandText += @"AND [LastChangedDateTime] IS NULL";
						}
						else
						{
							sqlCommand.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
							SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
						}
						// When no data column differs from its cached value, no statement runs at
						// all. PostSave is still called, and the response then has no "Save"
						// result.
						if (doSave)
						{
							// The 1 is the row count the update is expected to affect. A stale
							// LastChangedDateTime or a missing SeqNum gives 0 rows, and that
							// outcome is reported through the response.
							SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
							retVal.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// Reloading brings the cached backing fields back in line with the
								// row, including audit columns set outside this class. The next
								// Save then compares against what is stored now.
								this.Refresh();
							}
						}

						// PostSave
						this.PostSave(retVal, skipValidation);
					}
				}
				else
				{
					// Save as an Insert; ExistsInDatabase is false, so use Insert
					retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

					// PreSave
					this.PreSave(retVal, skipValidation);
					// Validate
					if (!skipValidation)
					{
						dataValidator = this.GetDataValidator();
						retVal.Validation = dataValidator.Validate(ModelOperation.Insert);
					}

					// Save item
					if (!retVal.IsError)
					{
						// Execute
						sqlCommand.CommandText = "INSERT INTO [dbo].[BarPrint] ([Origin],[PR_Code],[BarCode],[Style],[Color],[Width],[NoOfCopies],[Price],[Roll_Num],[Store]) VALUES (@Origin,@PR_Code,@BarCode,@Style,@Color,@Width,@NoOfCopies,@Price,@Roll_Num,@Store)";
						SqlHelper.AddWithValue(sqlCommand, "@Origin", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Origin));
						SqlHelper.AddWithValue(sqlCommand, "@PR_Code", this.PR_Code);
						SqlHelper.AddWithValue(sqlCommand, "@BarCode", System.Data.SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, this.BarCode));
						SqlHelper.AddWithValue(sqlCommand, "@Style", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Style));
						SqlHelper.AddWithValue(sqlCommand, "@Color", System.Data.SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.Color));
						SqlHelper.AddWithValue(sqlCommand, "@Width", this.Width);
						SqlHelper.AddWithValue(sqlCommand, "@NoOfCopies", this.NoOfCopies);
						SqlHelper.AddWithValue(sqlCommand, "@Price", this.Price);
						SqlHelper.AddWithValue(sqlCommand, "@Roll_Num", System.Data.SqlDbType.Char, 48, AbstractBaseModel.EvalSqlString(false, true, this.Roll_Num));
						SqlHelper.AddWithValue(sqlCommand, "@Store", this.Store);
						SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
						retVal.AddResult("Save", sqlResponse);

						if (!sqlResponse.IsError)
						{
							// SeqNum must be set before Refresh, because Refresh selects by
							// SeqNum. With SeqNum still 0 the reload finds no row.
							this.SeqNum = sqlResponse.Identity;
							this.Refresh();
						}
						// PostSave
						this.PostSave(retVal, skipValidation);
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			if (retVal == null)
			{
				retVal = new OperationResponseList(this.IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
			}
			retVal.AddResult("Save", ex);
		}
		return retVal;
	}
	/// <summary>
	/// Refreshes this object from the database, Must already exist in db
	/// </summary>
	/// <returns>True on success</returns>
	public override bool Refresh()
	{
		bool retVal = false;
		try
		{
			using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
			{
				// When no row has this SeqNum, the object stays as it was and false is returned.
				// Errors are logged and also return false.
				sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
				using (var rs = sqlCommand.ExecuteReader())
				{
					if (rs.Read())
					{
						this.Init(rs);
						retVal = true;
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			retVal = false;
		}
		return retVal;
	}

	/// <summary>
	/// This method is used for requesting a single object
	/// </summary>
	/// <param name="SeqNum">Pk, SeqNum</param>
	/// <returns>Populated object. Null if unable to find object</returns>
	public static Zenlavo.Model.Common.BarPrint Get(int SeqNum)
	{
		Zenlavo.Model.Common.BarPrint retVal = null;
		try
		{
			using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
			{
				sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
				using (var rs = sqlCommand.ExecuteReader())
				{
					if (rs.Read())
					{
						// A missing row gives null rather than an exception, and so does any
						// database error after it is logged.
						retVal = new BarPrint(rs);
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			retVal = null;
		}
		return retVal;
	}

	/// <summary>
	/// This method is used for requesting multiple objects
	/// </summary>
	/// <param name="SeqNum">Pk, SeqNum</param>
	/// <returns>List of Populated objects. Empty list if unable to find any</returns>
	public static List<Zenlavo.Model.Common.BarPrint> Get(List<int> SeqNum)
	{
		List<Zenlavo.Model.Common.BarPrint> retVal = new List<Zenlavo.Model.Common.BarPrint>();
		try
		{
			using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
			{
				sqlCommand.CommandText = BASE_QUERY + "WHERE ";
				// Each id in the list becomes its own parameter prefixed "@Param", matched against
				// SeqNum. Rows come back in database order, not list order. Ids that do not exist
				// are left out.
				SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);

				using (var rs = sqlCommand.ExecuteReader())
				{
					while (rs.Read())
					{
						retVal.Add(new BarPrint(rs));
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			// On error the caller gets an empty list, so it cannot tell a failure from no matches.
			retVal = new List<Zenlavo.Model.Common.BarPrint>();
		}
		return retVal;
	}

	/// <summary>
	/// Resets properties to their original values
	/// </summary>
	public new void ResetFromCached()
	{
		// Declared with "new", this method hides the base one. A call made through an
		// AbstractModel reference does not reach it.
		this.Origin = this._origin;
		this.PR_Code = this._pR_Code;
		this.BarCode = this._barCode;
		this.Style = this._style;
		this.Color = this._color;
		this.Width = this._width;
		this.NoOfCopies = this._noOfCopies;
		this.Price = this._price;
		this.Roll_Num = this._roll_Num;
		this.Store = this._store;
		// SeqNum is restored too, which undoes any key change made through the internal setter.
		this.SeqNum = this._seqNum;
		this.InsertedBy = this._insertedBy;
		this.InsertedDateTime = this._insertedDateTime;
		this.LastChangedBy = this._lastChangedBy;
		this.LastChangedDateTime = this._lastChangedDateTime;
	}

	/// <summary>
	/// Delete this object from the Database.
	/// Set SkipValidation for performace, this will call an extra select stmt if validation is not skipped
	/// </summary>
	/// <param name="skipValidation">True to skip validation</param>
	/// <returns>Operation Response containing list of operations performed and any issues that might have occurred</returns>
	public override OperationResponseList Delete(bool skipValidation = false)
	{
		// The response is created before the try block, so an exception is always recorded in it.
		OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
		IDataValidator dataValidator = null;
		try
		{
			using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
			{
				// Validate
				if (!skipValidation)
				{
					dataValidator = this.GetDataValidator();
					retVal.Validation = dataValidator.Validate(ModelOperation.Delete);
				}

				if (!retVal.IsError)
				{
					sqlCommand.CommandText = @"DELETE FROM [dbo].[BarPrint] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
					SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
					retVal.AddResult("Delete", sqlResponse);

					// PostDelete runs whatever the outcome of the delete.
					this.PostDelete(retVal);

					if (!sqlResponse.IsError)
					{
						// After a successful delete the key and audit values are cleared, but the
						// data fields are kept. A later Save inserts them as a new row.
						this.SeqNum = this._seqNum = 0;
						this.InsertedBy = this._insertedBy = "";
						this.InsertedDateTime = this._insertedDateTime = null;
						this.LastChangedBy = this._lastChangedBy = "";
						this.LastChangedDateTime = this._lastChangedDateTime = null;
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			retVal.AddResult("Delete", ex);
		}
		return retVal;
	}

	/// <summary>
	/// string representation of the object
	/// </summary>
	/// <returns>Info about this object useful for debugging</returns>
	public override string ToString()
	{
		return "BarPrint";
	}
	/// <summary>
	/// Test to see if both objects reference the same thing. Equals
	/// can be used to check if a returned object is the same as this one.
	/// </summary>
	/// <param name="obj">object to compare to</param>
	/// <returns>true if obj and this are the same</returns>
	public override bool Equals(object obj)
	{
		// Identity rests only on SeqNum, so any two unsaved objects (both 0) compare equal. Hash
		// codes follow the same rule.
		if (obj == null || !(obj is Zenlavo.Model.Common.BarPrint))
		{
			return false;
		}
		else
		{
			return ((Zenlavo.Model.Common.BarPrint)obj).SeqNum == this.SeqNum;
		}
	}
	/// <summary>
	/// unique hash code for this object.
	/// </summary>
	/// <returns>hash code</returns>
	public override int GetHashCode()
	{
		// SeqNum can change on insert or delete, so the hash code changes with it. An object
		// stored in a hash set before saving is then no longer found by lookup.
		return this.SeqNum.GetHashCode();
	}

	/// <summary>
	/// Base Query for this object. Includes all fields in the correct order for object initialization
	/// Can be used to add additional where clauses to the end.
	/// </summary>
	internal static string BASE_QUERY = "SELECT [BarPrint].[Origin],[BarPrint].[PR_Code],[BarPrint].[BarCode],[BarPrint].[Style],[BarPrint].[Color],[BarPrint].[Width],[BarPrint].[NoOfCopies],[BarPrint].[Price],[BarPrint].[Roll_Num],[BarPrint].[Store],[BarPrint].[SeqNum],[BarPrint].[InsertedBy],[BarPrint].[InsertedDateTime],[BarPrint].[LastChangedBy],[BarPrint].[LastChangedDateTime] FROM [dbo].[BarPrint] WITH(NOLOCK) ";
}
}
