/*
 * Maps one row of the dbo.UWindowTypeColor table to an object that can be loaded, copied, edited,
 * saved and deleted. Each column has a public property holding the working value and a private
 * underscore field holding the value last loaded or copied. Init fills both sets from a reader
 * whose column order comes from BASE_QUERY. Save inserts when the key is 0 and otherwise updates
 * only the columns whose property differs from its cached field; after a successful write, Refresh
 * reloads the row into both sets. The static Get overloads build instances from the same query.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using System.Web;
	using System.Collections.Generic;

	using NLog;

    using Zenlavo.Database;
    using Zenlavo.Utility;
    using Zenlavo.Model;
	using Zenlavo.Model.Validation;
	using Zenlavo.Model.Validation.Common;
	using Zenlavo.Model.Common;
		
	/// <summary>
	/// A key of 0 means the object has no row yet; every database method below branches on that
	/// through ExistsInDatabase.
	/// </summary>
	public class UWindowTypeColor : AbstractModel
	{
		#region variables

		// logger
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UWindowTypeColor).FullName);

		// table/cols
		public static readonly string TABLE 					= "UWindowTypeColor";
		/// <summary>
		/// The constant names match the column names used in BASE_QUERY and the INSERT and UPDATE
		/// texts.
		/// </summary>
		public static readonly string CN_WINDOWTYPECOLORID 	= "WINDOWTYPECOLORID";
		public static readonly string CN_WINDOWTYPEID 	= "WINDOWTYPEID";
		public static readonly string CN_COLOR 	= "COLOR";
		public static readonly string CN_PRIVATECOLOR 	= "PRIVATECOLOR";
		public static readonly string CN_UNUSED 	= "UNUSED";
		public static readonly string CN_InsertedBy 				= "InsertedBy";
		public static readonly string CN_InsertedDateTime 		= "InsertedDateTime";		
		public static readonly string CN_LastChangedBy 			= "LastChangedBy";
		public static readonly string CN_LastChangedDateTime 	= "LastChangedDateTime";

		// sizes
		public static readonly int COLOR_SIZE = 20;
		/// <summary>
		/// COLOR_SIZE and PRIVATECOLOR_SIZE match the VarChar length of 20 given to the COLOR and
		/// PRIVATECOLOR parameters in Save.
		/// </summary>
		public static readonly int PRIVATECOLOR_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// cached values
		private int _wINDOWTYPECOLORID;
		/// <summary>
		/// These fields hold the values as last read or copied. Save compares each property with
		/// its field to decide which columns to write, and ResetFromCached copies the fields back
		/// into the properties.
		/// </summary>
		private int? _wINDOWTYPEID;
		private string _cOLOR;
		private string _pRIVATECOLOR;
		private string _uNUSED;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// base query for gets
		internal static string BASE_QUERY =
			"SELECT "
				+ "[UWindowTypeColor].[WINDOWTYPECOLORID],"
				+ "[UWindowTypeColor].[WINDOWTYPEID],"
				+ "[UWindowTypeColor].[COLOR],"
				+ "[UWindowTypeColor].[PRIVATECOLOR],"
				+ "[UWindowTypeColor].[UNUSED],"
				+ "[UWindowTypeColor].[InsertedBy],"
				+ "[UWindowTypeColor].[InsertedDateTime],"
				+ "[UWindowTypeColor].[LastChangedBy],"
				+ "[UWindowTypeColor].[LastChangedDateTime] "
			+ "FROM "
				+ "[dbo].[UWindowTypeColor] WITH(NOLOCK) ";

		#endregion

		//**************************************************************************
		// constructor
		//**************************************************************************
		public UWindowTypeColor()
        {
			// Properties and cached fields start out equal, so a new object has no pending
			// changes, and its key of 0 makes it count as not yet in the database.
			WINDOWTYPECOLORID = _wINDOWTYPECOLORID = 0; 
			WINDOWTYPEID = _wINDOWTYPEID = null;
			COLOR = _cOLOR = null;
			PRIVATECOLOR = _pRIVATECOLOR = null;
			UNUSED = _uNUSED = null;
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			
			// The default constructor passes true to AddOnInit, while the copy constructor, the
			// reader constructor and Merge pass false.
			AddOnInit(true);
		}

		// init from another object
		public UWindowTypeColor(
			UWindowTypeColor uwindowtypecolor,
			bool clearPrimaryKey = true
			)
        : this()
        {
			if (uwindowtypecolor != null)
            {
				// With the default clearPrimaryKey of true, the copy keeps key 0, so saving it
				// inserts a new row holding the same data. With false, the copy refers to the
				// source's row and saving it updates that row.
				if (!clearPrimaryKey)
                {
					WINDOWTYPECOLORID = _wINDOWTYPECOLORID = uwindowtypecolor.WINDOWTYPECOLORID;
                }
				WINDOWTYPEID = _wINDOWTYPEID = uwindowtypecolor.WINDOWTYPEID;
				COLOR = _cOLOR = uwindowtypecolor.COLOR;
				PRIVATECOLOR = _pRIVATECOLOR = uwindowtypecolor.PRIVATECOLOR;
				UNUSED = _uNUSED = uwindowtypecolor.UNUSED;
				
				InsertedBy = _insertedBy = uwindowtypecolor.InsertedBy;
				InsertedDateTime = _insertedDateTime = uwindowtypecolor.InsertedDateTime;
				LastChangedBy = _lastChangedBy = uwindowtypecolor.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = uwindowtypecolor.LastChangedDateTime;
                AddOnInit(false);
			}
		}

		// init from data reader
		internal UWindowTypeColor(SqlDataReader rs)
        : this()
        {
			// Init sets the cached fields along with the properties, so an object fresh from the
			// database has no pending changes.
			Init(rs);
            AddOnInit(false);
		}

		// initializes from reader
		private void Init(SqlDataReader rs)
		{
			// Columns are read by position, so the order here must match the column list in
			// BASE_QUERY. Index 0 is the key, index 4 is UNUSED and index 8 is
			// LastChangedDateTime.
			WINDOWTYPECOLORID = _wINDOWTYPECOLORID = rs.GetInt32(0);
			WINDOWTYPEID = _wINDOWTYPEID = SqlHelper.GetNullableInt(rs, 1);
			COLOR = _cOLOR = SqlHelper.GetNullableString(rs, 2);
			PRIVATECOLOR = _pRIVATECOLOR = SqlHelper.GetNullableString(rs, 3);
			UNUSED = _uNUSED = SqlHelper.GetNullableString(rs, 4);
			// InsertedBy and LastChangedBy are read with GetString and passed through
			// Utilities.EvalStringIgnoreTab instead of the nullable helpers used for the other
			// columns.
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		// merges in a shallow copy (leaves existing values intact)
		public void Merge(
			UWindowTypeColor uwindowtypecolor
			)
		{
			if (uwindowtypecolor != null)
			{
				// Every non-key property is overwritten, nulls included, while the cached fields
				// are left alone. A later Save of an existing row therefore writes each merged
				// column whose value differs from the one cached.
				WINDOWTYPEID = uwindowtypecolor.WINDOWTYPEID;
				COLOR = uwindowtypecolor.COLOR;
				PRIVATECOLOR = uwindowtypecolor.PRIVATECOLOR;
				UNUSED = uwindowtypecolor.UNUSED;
				InsertedBy = uwindowtypecolor.InsertedBy;
				InsertedDateTime = uwindowtypecolor.InsertedDateTime;
				LastChangedBy = uwindowtypecolor.LastChangedBy;
				LastChangedDateTime = uwindowtypecolor.LastChangedDateTime;
			}
            AddOnInit(false);
        }

		#region properties and methods

		// properties

		//  AUTO KEY - IDENTITY
		public int WINDOWTYPECOLORID { get; internal set; }

		/// <summary>
		/// Properties with a public setter are the ones Save writes. The key and the audit
		/// properties have internal setters and are filled only from the database or from another
		/// instance.
		/// </summary>
		public int? WINDOWTYPEID { get; set; }

		public string COLOR { get; set; }

		public string PRIVATECOLOR { get; set; }

		public string UNUSED { get; set; }
		
		public string InsertedBy { get; internal set; }
		
		public DateTime? InsertedDateTime { get; internal set; }
		
		public string LastChangedBy { get; internal set; }
		
		public DateTime? LastChangedDateTime { get; internal set; }
		
		/// <summary>
		/// IsInsert is simply the negation of ExistsInDatabase, so it depends only on whether the
		/// key is 0.
		/// </summary>
		public override bool IsInsert
        {
			get
            {
				return !(ExistsInDatabase);
			}
		}

        /// <summary>
        /// The key is used as the friendly identity, so an unsaved object reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return WINDOWTYPECOLORID.ToString();
            }
        }

		public override string DefaultFriendlyName
        {
            get
            {
				return TABLE;
            }
        }

		#region database operation methods

		//******************************************************************************
		// saves the object
		//******************************************************************************
		public override OperationResponseList Save(bool skipValidation = false)
        {
			// responseWrapper stays null until the insert or update branch is chosen; the catch
			// block relies on that to know whether it must build one.
			OperationResponseList responseWrapper = null;
			IDataValidator validator = null;
			try
            {
				using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					// insert/update
					if (this.ExistsInDatabase)
                    {
						// update
						responseWrapper = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// before
						PreSave(responseWrapper, skipValidation);

						// validate
						if (!skipValidation)
                        {
							validator = this.GetDataValidator();
							responseWrapper.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!responseWrapper.IsError)
                        {
							bool isFirst = true;
							// isFirst controls the comma before each SET entry. If no column
							// differs, dataChanged stays false, the statement with its empty SET
							// list is never executed, and PostSave still runs.
							bool dataChanged = false;
							cmd.CommandText = "UPDATE [dbo].[UWindowTypeColor] SET ";
							// Only the four data columns can be updated. The audit columns are
							// never written here, so changes to them made through Merge are not
							// saved.
							if (WINDOWTYPEID != _wINDOWTYPEID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[WINDOWTYPEID]=@WINDOWTYPEID";
								cmd.AddWithValue("@WINDOWTYPEID", WINDOWTYPEID);
								dataChanged = true;
								isFirst = false;
							}
							if (COLOR != _cOLOR)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[COLOR]=@COLOR";
								cmd.AddWithValue("@COLOR", SqlDbType.VarChar, 20, EvalSqlString(true, true, COLOR));
								dataChanged = true;
								isFirst = false;
							}
							if (PRIVATECOLOR != _pRIVATECOLOR)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[PRIVATECOLOR]=@PRIVATECOLOR";
								cmd.AddWithValue("@PRIVATECOLOR", SqlDbType.VarChar, 20, EvalSqlString(true, true, PRIVATECOLOR));
								dataChanged = true;
								isFirst = false;
							}
							if (UNUSED != _uNUSED)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[UNUSED]=@UNUSED";
								cmd.AddWithValue("@UNUSED", SqlDbType.Char, 1, EvalSqlString(true, true, UNUSED));
								dataChanged = true;
								isFirst = false;
							}
							// The WHERE clause also requires the stored LastChangedDateTime to
							// equal the one loaded with this object. If another writer has changed
							// the row since it was read, no row matches.
							cmd.CommandText += " WHERE [WINDOWTYPECOLORID]=@WINDOWTYPECOLORID ";
							cmd.AddWithValue("@WINDOWTYPECOLORID", WINDOWTYPECOLORID);
							// A null timestamp needs IS NULL, because a comparison with NULL using
							// = is never true in SQL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else 
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							
							// execute
							if (dataChanged)
                            {
								// A successful update calls Refresh, which reloads every column,
								// including the audit values held by the row, into both the
								// properties and the cached fields.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responseWrapper.AddResult("Save", response);
								if (!response.IsError)
                                {
								 	Refresh();
								}
							}
							
							// after
							PostSave(responseWrapper, skipValidation);
						}
					}
					else
                    {
						// insert
						responseWrapper = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// before
						PreSave(responseWrapper, skipValidation);
						
						// validate
						if (!skipValidation)
                        {
							validator = this.GetDataValidator();
							responseWrapper.Validation = validator.Validate(ModelOperation.Insert);
						}
						
						if (!responseWrapper.IsError)
                        {
							// Only the key and the four data columns are inserted. The audit
							// columns are left to whatever the table supplies, and the Refresh
							// after a successful insert reads them back.
							cmd.CommandText =
								"INSERT INTO [dbo].[UWindowTypeColor] "
								+ "([WINDOWTYPECOLORID],[WINDOWTYPEID],[COLOR],[PRIVATECOLOR],[UNUSED]) "
								+ "VALUES "
								+ "(@WINDOWTYPECOLORID,@WINDOWTYPEID,@COLOR,@PRIVATECOLOR,@UNUSED)";

							// The key is not generated by the database. It is taken as the current
							// maximum plus one before the insert, so a table whose highest key is
							// 41 gives the new row 42. The key is read and inserted in one
							// transaction, so a second insert waits and reads the next key.
							DbLogon.BeginTransation(cmd);
							// GetNextIdentity returns object, so the value is cast to int before
							// it becomes the key used in the parameter below.
							WINDOWTYPECOLORID = (int)GetNextIdentity();

							cmd.AddWithValue("@WINDOWTYPECOLORID",WINDOWTYPECOLORID);
							cmd.AddWithValue("@WINDOWTYPEID",WINDOWTYPEID);
							cmd.AddWithValue("@COLOR",SqlDbType.VarChar, 20,  EvalSqlString(true, true, COLOR));
							cmd.AddWithValue("@PRIVATECOLOR",SqlDbType.VarChar, 20,  EvalSqlString(true, true, PRIVATECOLOR));
							cmd.AddWithValue("@UNUSED",SqlDbType.Char, 1,  EvalSqlString(true, true, UNUSED));
							
							// execute
							SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							DbLogon.Commit(cmd);
							responseWrapper.AddResult("Save", response);
							if (!response.IsError)
                            {
								Refresh();
							}
							else
							{
								// After a failed insert the key goes back to 0, so the object
								// again counts as not in the database, and the next Save tries a
								// fresh insert with a newly read key.
								WINDOWTYPECOLORID = 0;
							}
							
							// after
							PostSave(responseWrapper, skipValidation);
						}
					}
				}
			}
			catch(Exception e)
            {
				LOG.Error(e);
				// If the exception came before a wrapper existed, one is built here with the
				// operation chosen from the key, so the caller receives the exception in a result
				// instead of null.
				if (responseWrapper == null) responseWrapper = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseWrapper.AddResult("Save", e);
			}
			return responseWrapper;
		}

		//******************************************************************************
		// refreshes the object from the database
		//******************************************************************************
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{				
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The lookup uses the current key property, not the cached one, so after a
					// failed insert (key 0) no row is found.
					cmd.CommandText = BASE_QUERY + "WHERE [WINDOWTYPECOLORID]=@WINDOWTYPECOLORID";
					cmd.AddWithValue("@WINDOWTYPECOLORID", WINDOWTYPECOLORID);
					using (var rs = cmd.ExecuteReader())
					{
						// When no row matches, the object is left untouched and false is returned.
						// An exception is logged and also gives false.
						if (rs.Read())
						{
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

		// Get

		//******************************************************************************
		// returns an instance of UWindowTypeColor for the WINDOWTYPECOLORID supplied
		//******************************************************************************
		public static UWindowTypeColor Get(int WINDOWTYPECOLORID)
		{
			// The parameter shadows the property of the same name, and the method is static, so
			// every use here refers to the argument.
			UWindowTypeColor zenlavo = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [WINDOWTYPECOLORID]=@WINDOWTYPECOLORID";
					cmd.AddWithValue("@WINDOWTYPECOLORID", WINDOWTYPECOLORID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// A missing row and a failed query both give null, so callers cannot tell
						// them apart.
						if (rs.Read())
						{
							zenlavo = new UWindowTypeColor(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				zenlavo = null;
			}
			return zenlavo;
		}
		
		//******************************************************************************
		// Returns a list of instances of UWindowTypeColor for the list supplied
		//******************************************************************************
		public static List<UWindowTypeColor> Get(List<int> WINDOWTYPECOLORID)
		{
			List<UWindowTypeColor> windowTypeColors = new List<UWindowTypeColor>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The column condition is appended after the "WHERE " already in the text,
					// using parameters named from the "@Param" prefix and built from the supplied
					// list.
					cmd.AddSqlInClause<int>("@Param", "[WINDOWTYPECOLORID]", WINDOWTYPECOLORID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							windowTypeColors.Add(new UWindowTypeColor(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On error the method returns an empty list rather than any rows read before the
				// failure.
				windowTypeColors = new List<UWindowTypeColor>();
			}
			return windowTypeColors;
		}

		//******************************************************************************
		// resets the values of the object from the cache (if any changes have
        // been made)
		//******************************************************************************
		public void ResetFromCached()
		{
			// The key is reset too. For an object whose insert failed this gives 0, since the
			// cached key is set only by the constructors, Init and Delete.
			WINDOWTYPECOLORID = _wINDOWTYPECOLORID;
			WINDOWTYPEID = _wINDOWTYPEID;
			COLOR = _cOLOR;
			PRIVATECOLOR = _pRIVATECOLOR;
			UNUSED = _uNUSED;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		
		//******************************************************************************
		// deletes the object
		//******************************************************************************
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, Delete builds its result first and calls no PreSave, only PostDelete.
			OperationResponseList responseWrapper = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// validate
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						responseWrapper.Validation = validator.Validate(ModelOperation.Delete);
					}
						
					// A validation error stops the delete before any SQL runs.
					if (!responseWrapper.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[UWindowTypeColor] WHERE [WINDOWTYPECOLORID]=@WINDOWTYPECOLORID";
						cmd.AddWithValue("@WINDOWTYPECOLORID", WINDOWTYPECOLORID);
						// execute
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseWrapper.AddResult("Delete", response);

						// after
						PostDelete(responseWrapper);
						
						// PostDelete has already run on both success and failure; only a
						// successful delete clears the identity below.
						if (!response.IsError)
						{
							// Clearing the key makes the object count as not in the database, so
							// saving it again inserts a new row. COLOR, PRIVATECOLOR and the other
							// data properties keep their values.
							WINDOWTYPECOLORID = _wINDOWTYPECOLORID = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				responseWrapper.AddResult("Delete", e);
			}
			return responseWrapper;
		}

		#endregion

		//******************************************************************************
		// To String
		//******************************************************************************
		public override string ToString()
		{
			return "UWindowTypeColor";
		}
		
		//******************************************************************************
		// Equals
		//******************************************************************************
		public override bool Equals(object obj)
		{
			// Equality compares only keys, so any two unsaved instances (both key 0) are equal,
			// and GetHashCode is based on the same key.
			return obj != null && obj is UWindowTypeColor && ((UWindowTypeColor)obj).WINDOWTYPECOLORID == WINDOWTYPECOLORID;
		}

		//******************************************************************************
		// Get Hash Code
		//******************************************************************************
		public override int GetHashCode()
		{
			return this.WINDOWTYPECOLORID.GetHashCode();
		}

		//******************************************************************************
		// check for existence in database
		//******************************************************************************
		public override bool ExistsInDatabase
        {
			get
            {
				// The code treats 0 as the marker for "no row". The constructors, Delete and a
				// failed insert all set the key to 0.
				return WINDOWTYPECOLORID != 0;
			}
		}

		//******************************************************************************
		// Get next primary key from database
		//******************************************************************************
		protected override object GetNextIdentity()
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// The locks are held to the end of Save's transaction, so no other insert reads
				// the same maximum.
				cmd.CommandText = "SELECT MAX([WINDOWTYPECOLORID]) + 1 FROM [dbo].[UWindowTypeColor] WITH(UPDLOCK, HOLDLOCK)";
				// The scalar is read as an int and returned boxed as object. Save casts it back to
				// int.
				return SqlHelper.ExecuteScalar<int>(cmd, 1);
			}
		}

        #endregion

	} // UWindowTypeColor
}
