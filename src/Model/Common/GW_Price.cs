/*
 * Maps one row of the dbo GW_Price table to an object and reads, inserts, updates and deletes that
 * row through parameterised SQL. Each column has a public property for edits and a private field
 * that holds the value last loaded from or copied into the object. Save compares the two to decide
 * which columns an UPDATE writes. After a successful write, Refresh reloads the row through Init,
 * which resets both sets of values. SeqNum is the identity key: zero marks an object whose row has
 * not been inserted yet, and Save, Delete, Equals and GetHashCode all depend on it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common{
public class GW_Price : AbstractModel
{
    private static readonly Logger  LOG = LogManager.GetLogger(typeof(GW_Price).FullName);

    /// <summary>
    /// Table and column names are kept as constants so callers can build queries against this table
    /// without retyping the identifiers.
    /// </summary>
    public static readonly string   TABLE                   = "GW_Price";
    public static readonly string   CN_SeqNum               = "SeqNum";
    public static readonly string   CN_RevelationStyleNumber = "RevelationStyleNumber";
    public static readonly string   CN_SizeID               = "SizeID";
    public static readonly string   CN_ColorID              = "ColorID";
    public static readonly string   CN_PriceTypeCode        = "PriceTypeCode";
    public static readonly string   CN_ZENLAVOPriceLevel       = "ZENLAVOPriceLevel";
    public static readonly string   CN_UnitCode             = "UnitCode";
    public static readonly string   CN_FromDate             = "FromDate";
    public static readonly string   CN_ToDate               = "ToDate";
    public static readonly string   CN_Price                = "Price";
    public static readonly string   CN_InsertedBy           = "InsertedBy";
    public static readonly string   CN_InsertedDateTime     = "InsertedDateTime";
    public static readonly string   CN_LastChangedBy        = "LastChangedBy";
    public static readonly string   CN_LastChangedDateTime  = "LastChangedDateTime";

    /// <summary>
    /// Column length limits of 100, matching the size 100 passed to every VarChar parameter in
    /// Save.
    /// </summary>
    public static readonly int      REVELATIONSTYLENUMBER_SIZE = 100;
    public static readonly int      SIZEID_SIZE              = 100;
    public static readonly int      COLORID_SIZE             = 100;
    public static readonly int      PRICETYPECODE_SIZE       = 100;
    public static readonly int      RFMSPRICELEVEL_SIZE      = 100;
    public static readonly int      UNITCODE_SIZE            = 100;
    public static readonly int      FROMDATE_SIZE            = 100;
    public static readonly int      TODATE_SIZE              = 100;
    public static readonly int      PRICE_SIZE               = 100;
    public static readonly int      INSERTEDBY_SIZE          = 100;
    public static readonly int      LASTCHANGEDBY_SIZE       = 100;

    /// <summary>
    /// The column order here fixes the ordinals Init reads, 0 for SeqNum through 13 for
    /// LastChangedDateTime, so reordering this list requires changing Init as well. WITH(NOLOCK)
    /// reads without taking shared locks, so a read may return uncommitted data. The trailing space
    /// lets callers append a WHERE clause directly.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [GW_Price].[SeqNum],[GW_Price].[RevelationStyleNumber],[GW_Price].[SizeID],[GW_Price].[ColorID],[GW_Price].[PriceTypeCode],[GW_Price].[ZENLAVOPriceLevel],[GW_Price].[UnitCode],[GW_Price].[FromDate],[GW_Price].[ToDate],[GW_Price].[Price],[GW_Price].[InsertedBy],[GW_Price].[InsertedDateTime],[GW_Price].[LastChangedBy],[GW_Price].[LastChangedDateTime] FROM [dbo].[GW_Price] WITH(NOLOCK) ";

    /// <summary>
    /// The underscore fields are not backing stores for the auto-properties beside them. They hold
    /// the last loaded or copied values, which Save compares against the properties to find changed
    /// columns and which ResetFromCached copies back.
    /// </summary>
    private int             _seqNum = 0;
    /// <summary>
    /// The key and the audit columns have internal setters because their values come from the
    /// database through Init, Save and Delete, not from callers.
    /// </summary>
    public int              SeqNum { get; internal set; }
    private string          _revelationStyleNumber;
    public string           RevelationStyleNumber { get; set; }
    private string          _sizeID;
    public string           SizeID { get; set; }
    private string          _colorID;
    public string           ColorID { get; set; }
    private string          _priceTypeCode;
    public string           PriceTypeCode { get; set; }
    private string          _zenlaVoPriceLevel;
    public string           ZENLAVOPriceLevel { get; set; }
    private string          _unitCode;
    public string           UnitCode { get; set; }
    /// <summary>
    /// FromDate and ToDate use the project's Date type, parsed from text in Init, while the audit
    /// timestamps are nullable DateTime.
    /// </summary>
    private Date            _fromDate = null;
    public Date             FromDate { get; set; }
    private Date            _toDate = null;
    public Date             ToDate { get; set; }
    private string          _price;
    public string           Price { get; set; }
    private string          _insertedBy;
    public string           InsertedBy { get; internal set; }
    private DateTime?       _insertedDateTime = null;
    public DateTime?        InsertedDateTime { get; internal set; }
    private string          _lastChangedBy;
    public string           LastChangedBy { get; internal set; }
    private DateTime?       _lastChangedDateTime = null;
    public DateTime?        LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Every property and its cached field start equal, with strings empty and dates null. SeqNum 0
    /// makes a new object count as not yet in the database, so its first Save inserts.
    /// </summary>
    public GW_Price() : base()
    {
        this.SeqNum             = _seqNum               = 0;
        this.RevelationStyleNumber = _revelationStyleNumber
                                                        = "";
        this.SizeID             = _sizeID               = "";
        this.ColorID            = _colorID              = "";
        this.PriceTypeCode      = _priceTypeCode        = "";
        this.ZENLAVOPriceLevel     = _zenlaVoPriceLevel       = "";
        this.UnitCode           = _unitCode             = "";
        this.FromDate           = _fromDate             = null;
        this.ToDate             = _toDate               = null;
        this.Price              = _price                = "";
        this.InsertedBy         = _insertedBy           = "";
        this.InsertedDateTime   = _insertedDateTime     = null;
        this.LastChangedBy      = _lastChangedBy        = "";
        this.LastChangedDateTime= _lastChangedDateTime  = null;
        AddOnInit(true);
    } // public GW_Price( ... ) 

    /// <summary>
    /// Copies another instance's values into both the properties and the cached fields. The copy's
    /// cache therefore equals the source's current properties, not the source's own cache.
    /// </summary>
    public GW_Price(GW_Price gw_price
        , bool clearPrimaryKey = true)
     : this()
    {
        // A null source leaves the defaults from this(), and AddOnInit(false) is not called on
        // this path.
        if (gw_price == null)
        {
            // Do nothing
        }
        else
        {
            // With the default clearPrimaryKey true, SeqNum stays 0, so saving the copy inserts a
            // new row instead of updating the source's row.
            if (clearPrimaryKey == false)
            {
                // Keeping the key makes the copy target the same row. Because its cache matches
                // its properties, a Save right after copying finds no changed columns.
                this.SeqNum = _seqNum   = gw_price.SeqNum;
            }
            this.RevelationStyleNumber                = _revelationStyleNumber
                                                    = gw_price.RevelationStyleNumber;
            this.SizeID              = _sizeID      = gw_price.SizeID;
            this.ColorID             = _colorID     = gw_price.ColorID;
            this.PriceTypeCode       = _priceTypeCode
                                                    = gw_price.PriceTypeCode;
            this.ZENLAVOPriceLevel      = _zenlaVoPriceLevel
                                                    = gw_price.ZENLAVOPriceLevel;
            this.UnitCode            = _unitCode    = gw_price.UnitCode;
            this.FromDate            = _fromDate    = gw_price.FromDate;
            this.ToDate              = _toDate      = gw_price.ToDate;
            this.Price               = _price       = gw_price.Price;
            this.InsertedBy          = _insertedBy  = gw_price.InsertedBy;
            this.InsertedDateTime    = _insertedDateTime
                                                    = gw_price.InsertedDateTime;
            this.LastChangedBy       = _lastChangedBy
                                                    = gw_price.LastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime
                                                    = gw_price.LastChangedDateTime;
            this.AddOnInit(false);
        }
    } // public GW_Price( ... ) 

    /// <summary>
    /// Used by the Get methods to build an instance from the reader's current row, which must
    /// follow the BASE_QUERY column order.
    /// </summary>
    internal GW_Price(SqlDataReader rs) : this()
    {
        Init(rs);
        AddOnInit(false);
    } // internal GW_Price( ... ) 


    /// <summary>
    /// Reads by ordinal and sets each property and its cached field to the same value, which makes
    /// the object "unchanged" from Save's point of view. GetString throws on a database NULL, so
    /// ordinals 1 to 10 and 12 must hold non-null text. Only the two audit timestamps go through
    /// SqlHelper.GetNullableDate.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
        this.SeqNum                 = _seqNum       = rs.GetInt32(0);
        this.RevelationStyleNumber  = _revelationStyleNumber
                                            = Utilities.EvalStringIgnoreTab(rs.GetString(1));
        this.SizeID                 = _sizeID       = Utilities.EvalStringIgnoreTab(rs.GetString(2));
        this.ColorID                = _colorID      = Utilities.EvalStringIgnoreTab(rs.GetString(3));
        this.PriceTypeCode          = _priceTypeCode= Utilities.EvalStringIgnoreTab(rs.GetString(4));
        this.ZENLAVOPriceLevel         = _zenlaVoPriceLevel
                                            = Utilities.EvalStringIgnoreTab(rs.GetString(5));
        this.UnitCode               = _unitCode     = Utilities.EvalStringIgnoreTab(rs.GetString(6));
        // The dates are stored as text in the table and converted to Date here. On write,
        // SqlHelper.AddWithValue receives the Date object.
        this.FromDate               = _fromDate     = Date.DateFromString(rs.GetString(7));
        this.ToDate                 = _toDate       = Date.DateFromString(rs.GetString(8));
        this.Price                  = _price        = Utilities.EvalStringIgnoreTab(rs.GetString(9));
        this.InsertedBy             = _insertedBy   = Utilities.EvalStringIgnoreTab(rs.GetString(10));
        this.InsertedDateTime       = _insertedDateTime
                                                    = SqlHelper.GetNullableDate(rs,11);
        this.LastChangedBy          = _lastChangedBy= Utilities.EvalStringIgnoreTab(rs.GetString(12));
        this.LastChangedDateTime    = _lastChangedDateTime
                                                    = SqlHelper.GetNullableDate(rs,13);
    }

    /// <summary>
    /// Overwrites every property except SeqNum with the other instance's values but leaves the
    /// cached fields untouched. Any merged value that differs from the cache is therefore written
    /// on the next Save, and ResetFromCached would undo the merge.
    /// </summary>
    public void Merge(GW_Price gw_price)
    {
        if (gw_price == null)
        {
            // Do nothing
        }
        else
        {
            this.RevelationStyleNumber= gw_price.RevelationStyleNumber;
            this.SizeID             = gw_price.SizeID;
            this.ColorID            = gw_price.ColorID;
            this.PriceTypeCode      = gw_price.PriceTypeCode;
            this.ZENLAVOPriceLevel     = gw_price.ZENLAVOPriceLevel;
            this.UnitCode           = gw_price.UnitCode;
            this.FromDate           = gw_price.FromDate;
            this.ToDate             = gw_price.ToDate;
            this.Price              = gw_price.Price;
            this.InsertedBy         = gw_price.InsertedBy;
            this.InsertedDateTime   = gw_price.InsertedDateTime;
            this.LastChangedBy      = gw_price.LastChangedBy;
            this.LastChangedDateTime= gw_price.LastChangedDateTime;
        }
        // Runs even when the source is null, unlike in the copy constructor.
        AddOnInit(false);
    } // public void Merge(GW_Price gw_price)


    /// <summary>
    /// Zero is the sentinel for a row not yet inserted. Save uses this property to choose between
    /// UPDATE and INSERT.
    /// </summary>
    public override bool ExistsInDatabase
    {
        get { return (this.SeqNum != 0); }
    } // public override bool ExistsInDatabase

    public override bool IsInsert
    {
        get { return !this.ExistsInDatabase; }
    } // public override bool IsInsert

    /// <summary>
    /// For an unsaved object this is "0".
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
        get
        {
            return SeqNum.ToString();
        }
    } // public String DefaultFriendlyIdentity
    public override string DefaultFriendlyName
    {
        get { return GW_Price.TABLE; }
    } // public String DefaultFriendlyName

    


    /// <summary>
    /// Chooses UPDATE or INSERT from ExistsInDatabase. Each path creates the response list and
    /// calls PreSave, runs the validator unless skipValidation is set, and stops before any SQL if
    /// the list reports an error. After a successful write it calls Refresh so the properties and
    /// cache reflect the stored row, then calls PostSave. Errors are returned inside the list
    /// rather than thrown.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
        OperationResponseList orl       = null;
        IDataValidator        validator = null;
        try
        {
            using (var mySqlCommand = DbLogon.SqlCommand)
            {
                if (this.ExistsInDatabase)
                {
                    orl             = new OperationResponseList(ModelOperation.Update, skipValidation,this);
                    // PreSave runs before validation, so anything it changes on the object is
                    // validated and, for an update, compared with the cache.
                    PreSave(orl,skipValidation);
                    if (!skipValidation)
                    {
                        validator   = GetDataValidator();
                        orl.Validation
                            = validator.Validate(ModelOperation.Update);
                    }

                    // An error recorded by PreSave or by validation skips the SQL and PostSave
                    // alike.
                    if (!orl.IsError)
                    {
                        // commaFlag is true until the first changed column has been appended, so
                        // only later columns get a leading comma. columnModified records whether
                        // any SET item was added.
                        bool commaFlag  = true;
                        bool columnModified
                        = false;
                        mySqlCommand.CommandText
                        = "UPDATE [dbo].[GW_Price] SET ";
                        // Only columns whose property differs from the cached value are written.
                        // Example: if only SizeID changed from "M" to "L" and Price from "10" to
                        // "12", the clause becomes SET [SizeID]=@SizeID,[Price]=@Price.
                        // InsertedBy, LastChangedBy and both timestamps are never written by this
                        // method.
                        if (this.RevelationStyleNumber
                            != _revelationStyleNumber)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[RevelationStyleNumber]=@RevelationStyleNumber";
                            SqlHelper.AddWithValue(mySqlCommand, "@RevelationStyleNumber", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.RevelationStyleNumber));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.SizeID != _sizeID)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[SizeID]=@SizeID";
                            SqlHelper.AddWithValue(mySqlCommand, "@SizeID", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.SizeID));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.ColorID != _colorID)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[ColorID]=@ColorID";
                            SqlHelper.AddWithValue(mySqlCommand, "@ColorID", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ColorID));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.PriceTypeCode != _priceTypeCode)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[PriceTypeCode]=@PriceTypeCode";
                            SqlHelper.AddWithValue(mySqlCommand, "@PriceTypeCode", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.PriceTypeCode));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.ZENLAVOPriceLevel != _zenlaVoPriceLevel)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[ZENLAVOPriceLevel]=@ZENLAVOPriceLevel";
                            SqlHelper.AddWithValue(mySqlCommand, "@ZENLAVOPriceLevel", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ZENLAVOPriceLevel));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.UnitCode   != _unitCode)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[UnitCode]=@UnitCode";
                            SqlHelper.AddWithValue(mySqlCommand, "@UnitCode", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.UnitCode));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        // FromDate and ToDate are compared with the Date type's != operator and
                        // passed to SqlHelper without the string conversion used for the text
                        // columns.
                        if (this.FromDate   != _fromDate)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[FromDate]=@FromDate";
                            SqlHelper.AddWithValue( mySqlCommand, "@FromDate", this.FromDate);
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.ToDate     != _toDate)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[ToDate]=@ToDate";
                            SqlHelper.AddWithValue( mySqlCommand, "@ToDate", this.ToDate);
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        if (this.Price      != _price)
                        {
                            mySqlCommand.CommandText
                            +=  (commaFlag? "": ",")
                                + "[Price]=@Price";
                            SqlHelper.AddWithValue(mySqlCommand, "@Price", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.Price));
                            columnModified  = true;
                            commaFlag       = false;
                        }
                        // The key plus the LastChangedDateTime this object last loaded must both
                        // match. If the stored timestamp has changed since the row was read, the
                        // UPDATE matches no row. A null timestamp needs IS NULL, because = never
                        // matches NULL in SQL.
                        mySqlCommand.CommandText
                            += " WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(mySqlCommand, "@SeqNum", this.SeqNum);
                        if (!this.LastChangedDateTime.HasValue)
                        {
                            mySqlCommand.CommandText
                                += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            mySqlCommand.CommandText
                                += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue( mySqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);

                        }
                        // If nothing changed, the assembled statement is never executed and no
                        // database call is made, but PostSave still runs.
                        if (columnModified)
                        {
                            SqlResponse sqlResponse
                            = SqlHelper.ExecuteUpdateWithErrorReporting(
                                mySqlCommand,1);
                            orl.AddResult("Save",sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Reloading replaces both the properties and the cache with the
                                // stored row, including audit values set by the database. A failed
                                // reload is only logged inside Refresh and does not change orl.
                                if (this.Refresh())
                               {
                                }
                                else
                                {
                                }
                            }
                        }
                        PostSave(orl,skipValidation);
                    }
                }
                else
                {
                    // The INSERT path always writes all nine editable columns regardless of the
                    // cache. The key and audit columns are left to the database.
                    orl             = new OperationResponseList(ModelOperation.Insert,skipValidation,this);
                        PreSave(orl,skipValidation);
                    if (!skipValidation)
                    {
                        validator   = GetDataValidator();
                        orl.Validation
                            = validator.Validate(ModelOperation.Insert);
                    }

                    if (!orl.IsError)
                    {
                        mySqlCommand.CommandText
                        = "INSERT INTO [dbo].[GW_Price] ([RevelationStyleNumber],[SizeID],[ColorID],[PriceTypeCode],[ZENLAVOPriceLevel],[UnitCode],[FromDate],[ToDate],[Price]) VALUES (@RevelationStyleNumber,@SizeID,@ColorID,@PriceTypeCode,@ZENLAVOPriceLevel,@UnitCode,@FromDate,@ToDate,@Price)";
                        SqlHelper.AddWithValue(mySqlCommand, "@RevelationStyleNumber", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.RevelationStyleNumber));
                        SqlHelper.AddWithValue(mySqlCommand, "@SizeID", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.SizeID));
                        SqlHelper.AddWithValue(mySqlCommand, "@ColorID", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ColorID));
                        SqlHelper.AddWithValue(mySqlCommand, "@PriceTypeCode", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.PriceTypeCode));
                        SqlHelper.AddWithValue(mySqlCommand, "@ZENLAVOPriceLevel", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ZENLAVOPriceLevel));
                        SqlHelper.AddWithValue(mySqlCommand, "@UnitCode", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.UnitCode));
                        SqlHelper.AddWithValue( mySqlCommand, "@FromDate", this.FromDate);
                        SqlHelper.AddWithValue( mySqlCommand, "@ToDate", this.ToDate);
                        SqlHelper.AddWithValue(mySqlCommand, "@Price", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.Price));
                        // The identity value returned for the new row becomes SeqNum. Refresh
                        // needs that value to reload the row, and from then on the object counts
                        // as existing.
                        SqlResponse sqlResponse
                            = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(
                                mySqlCommand);
                        orl.AddResult("Save",sqlResponse);
                        if (!sqlResponse.IsError)
                        {
                            this.SeqNum     = sqlResponse.Identity;
                            if (this.Refresh())
                            {
                            }
                            else
                            {
                            }
                        }
                        PostSave(orl,skipValidation);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // If the exception is thrown before the OperationResponseList is created, for
            // example while getting the command, a list is created here to carry it.
            LOG.Error(ex);
            // ExistsInDatabase is read here only to label the list with the operation that was
            // attempted.
            if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            orl.AddResult("Save",ex);
        }
        return orl;
    } // public OperationResponseList Save()

    /// <summary>
    /// Reloads the row for the current SeqNum into the properties and cache, discarding unsaved
    /// edits. It returns false if no row matches or if any exception occurs, and in both cases
    /// leaves the object as it was.
    /// </summary>
    public override bool Refresh()
    {
        bool success = false;
        try
        {
            using (var mySqlCommand = DbLogon.SqlCommand)
            {
                mySqlCommand.CommandText
                    = BASE_QUERY
                    + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(mySqlCommand, "@SeqNum", this.SeqNum);
                using (var sqlDataReader = mySqlCommand.ExecuteReader())
                {
                    // Only the first row is read. SeqNum is the key, so at most one row is
                    // expected.
                    if (sqlDataReader.Read())
                    {
                        Init(sqlDataReader);
                        success = true;
                    }
                    else // if (sqlDataReader.Read()) 
                    {
                    } // End of else of if (sqlDataReader.Read()) 
                } // using (var sqlDataReader = mySqlCommand.ExecuteReader()) 
            } // using (var mySqlCommand = DbLogon.SqlCommand)
        } // try 
        catch (Exception ex)
        {
            LOG.Error(ex);
            success = false;
        } // catch (Exception ex)
        return success;
    } // public bool Refresh()

    /// <summary>
    /// Returns null both when no row has this key and when the query throws, so callers cannot tell
    /// the two apart except through the log.
    /// </summary>
    public static GW_Price Get(
              int SeqNum)
    {
        GW_Price result = null;
        try
        {
            using (var mySqlCommand = DbLogon.SqlCommand)
            {
                mySqlCommand.CommandText
                    = BASE_QUERY
                    + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(mySqlCommand, "@SeqNum", SeqNum);
                using (var sqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (sqlDataReader.Read())
                    {
                        result = new GW_Price(sqlDataReader);
                    }
                    else // if (sqlDataReader.Read()) 
                    {
                        result = null;
                    } // End of else of if (sqlDataReader.Read()) 
                } // using (var sqlDataReader = mySqlCommand.ExecuteReader()) 
            } // using (var mySqlCommand = DbLogon.SqlCommand)
        } // try 
        catch (Exception ex)
        {
            LOG.Error(ex);
            result = null;
        } // catch (Exception ex)
        return result;
    } // public static GW_Price Get(...)

    /// <summary>
    /// Loads every row whose SeqNum is in the list. There is no ORDER BY, so the order of the
    /// result is not guaranteed to follow the input, and keys with no row are simply absent.
    /// </summary>
    public static List<GW_Price> Get(
              List<int> SeqNum)
    {
        List<GW_Price> result = new List<GW_Price>();
        try
        {
            using (var mySqlCommand = DbLogon.SqlCommand)
            {
                mySqlCommand.CommandText
                    = BASE_QUERY
                    + "WHERE ";
                // BASE_QUERY already ends with WHERE at this point, so SqlHelper.AddSqlInClause
                // supplies the whole condition on [SeqNum] for the given values.
                SqlHelper.AddSqlInClause( mySqlCommand, "@Param", "[SeqNum]", SeqNum, false, false) ;
                using (var sqlDataReader = mySqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        result.Add(new GW_Price(sqlDataReader));
                    }
                } // using (var sqlDataReader = mySqlCommand.ExecuteReader()) 
            } // using (var mySqlCommand = DbLogon.SqlCommand)
        } // try 
        catch (Exception ex)
        {
            // On any exception the rows already collected are discarded and an empty list is
            // returned, so a failure looks the same as finding no matches.
            LOG.Error(ex);
            result = new List<GW_Price>();
        } // catch (Exception ex)
        return result;
    } // public static List<GW_Price> Get(...)


    /// <summary>
    /// Restores every property, SeqNum included, to the values last loaded or copied, undoing edits
    /// and Merge calls made since.
    /// </summary>
    public void ResetFromCached()
    {
        this.SeqNum             = _seqNum;
        this.RevelationStyleNumber = _revelationStyleNumber;
        this.SizeID             = _sizeID;
        this.ColorID            = _colorID;
        this.PriceTypeCode      = _priceTypeCode;
        this.ZENLAVOPriceLevel     = _zenlaVoPriceLevel;
        this.UnitCode           = _unitCode;
        this.FromDate           = _fromDate;
        this.ToDate             = _toDate;
        this.Price              = _price;
        this.InsertedBy         = _insertedBy;
        this.InsertedDateTime   = _insertedDateTime;
        this.LastChangedBy      = _lastChangedBy;
        this.LastChangedDateTime= _lastChangedDateTime;
    } // public void ResetFromCached()

    /// <summary>
    /// Deletes by SeqNum alone, without the LastChangedDateTime check that updates use. Validation
    /// runs first unless skipValidation is set.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
        var orl          = new OperationResponseList(ModelOperation.Delete, skipValidation,this);
        IDataValidator    validator  = null;
        try
        {
            using (var mySqlCommand = DbLogon.SqlCommand)
            {
                if (!skipValidation)
                {
                    validator   = GetDataValidator();
                    orl.Validation
                        = validator.Validate(ModelOperation.Delete);
                }
                if (!orl.IsError)
                {
                    mySqlCommand.CommandText
                        = "DELETE FROM [dbo].[GW_Price] WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(mySqlCommand, "@SeqNum", this.SeqNum);
                    SqlResponse sqlResponse   =
                        SqlHelper.ExecuteDeleteWithErrorReporting(mySqlCommand);
                    orl.AddResult("Delete", sqlResponse);
                    // PostDelete runs before the error check, so it sees failed deletes as well as
                    // successful ones.
                    this.PostDelete(orl);
                    if (!sqlResponse.IsError)
                    {
                        // After a successful delete the key and audit fields are cleared but the
                        // editable values stay, so the object becomes a new one and a later Save
                        // would insert those values as a fresh row.
                        this.SeqNum = _seqNum = 0;
                        this.InsertedBy
                                            = _insertedBy = "";
                        this.InsertedDateTime
                                            = _insertedDateTime = null;
                        this.LastChangedBy  = _lastChangedBy = "";
                        this.LastChangedDateTime
                                            = _lastChangedDateTime = null;
                    }
                }
            }
        }
        catch(Exception ex)
        {
            LOG.Error( ex);
            orl.AddResult("Delete",ex);
        }
        return orl;
    } // public override OperationResponseList Delete()

    public override string ToString()
    {
        return "GW_Price";
    }

    /// <summary>
    /// Equality uses SeqNum alone. Two different unsaved objects both have SeqNum 0 and therefore
    /// compare equal.
    /// </summary>
    public override bool Equals(Object obj)
    {
        return (obj != null)
            && (obj is GW_Price)
            && (((GW_Price) obj).SeqNum == this.SeqNum)
            ;
    }

    /// <summary>
    /// Hashes the same single field Equals compares, so equal objects always produce equal hash
    /// codes. Because SeqNum changes on insert and delete, an instance's hash changes then too.
    /// </summary>
    public override int GetHashCode()
    {
        return this.SeqNum.GetHashCode();
    }
    
} // public class GW_Price : AbstractModel
} // namespace Zenlavo.Model.Common
