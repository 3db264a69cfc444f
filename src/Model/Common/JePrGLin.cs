/*
 * Maps one row of the JePrGLin table to an object and runs its insert, update, delete and reload.
 * Each column has a public property holding the current value and a private field holding the
 * value last loaded from or saved to the database. Save compares the two to build an UPDATE that
 * writes only changed columns, and uses LastChangedDateTime in the WHERE clause so that a row
 * changed by someone else since the last load is not updated. After a successful write, Refresh
 * rereads the row through Init, which overwrites both properties and cached fields, so the next
 * comparison starts from the stored state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model;

namespace Zenlavo.Model.Common
{
/// <summary>
/// A SysId of 0 marks an object with no database row, which is why Save chooses INSERT or UPDATE
/// from it.
/// </summary>
public class JePrGLin : AbstractModel
{
    #region STATIC_FIELDS

    static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JePrGLin).FullName);
    public static readonly String TABLE = "JePrGLin";
    public static readonly String CN_SysId = "SysId";
    public static readonly String CN_JPDSysId = "JPDSysId";
    public static readonly String CN_JPHSysId = "JPHSysId";
    public static readonly String CN_EstNum = "EstNum";
    public static readonly String CN_SubNum = "SubNum";
    public static readonly String CN_LineNum = "LineNum";
    public static readonly String CN_InsertedBy = "InsertedBy";
    public static readonly String CN_InsertedDateTime = "InsertedDateTime";
    public static readonly String CN_LastChangedBy = "LastChangedBy";
    public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// Used as the VarChar parameter length for EstNum in both the INSERT and the UPDATE.
    /// </summary>
    public static readonly int ESTNUM_SIZE = 8;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    #endregion

    #region LOCAL_FIELDS
    /// <summary>
    /// These cached fields are the baseline for change detection in Save and the values that
    /// ResetFromCached restores; assigning a property alone leaves them untouched.
    /// </summary>
    private int _sysId = 0;
    private int _jPDSysId = 0;
    private int _jPHSysId = 0;
    private string _estNum = "";
    private byte _subNum = 0;
    private int _lineNum = 0;
    private string _insertedBy = "";
    private DateTime? _insertedDateTime = null;
    private string _lastChangedBy = "";
    private DateTime? _lastChangedDateTime = null;
    #endregion

    #region CONSTRUCTORS

    public JePrGLin()
    {
        // Property and cached field are set together so a fresh object shows no pending changes.
        this.SysId = _sysId = 0;
        this.JPDSysId = _jPDSysId = 0;
        this.JPHSysId = _jPHSysId = 0;
        this.EstNum = _estNum = "";
        this.SubNum = _subNum = (byte)0;
        this.LineNum = _lineNum = 0;
        this.InsertedBy = _insertedBy = "";
        this.InsertedDateTime = _insertedDateTime = null;
        this.LastChangedBy = _lastChangedBy = "";
        this.LastChangedDateTime = _lastChangedDateTime = null;
        //BEGIN AddOnInit
        this.AddOnInit(true);
    }

    /// <summary>
    /// With clearPrimaryKey left true the copy keeps SysId 0, so saving it inserts a new row
    /// instead of updating the source row.
    /// </summary>
    public JePrGLin(JePrGLin jeprglin, bool clearPrimaryKey = true)
        : this()
    {
        // A null source leaves the defaults from this() in place and skips the AddOnInit(false)
        // call below.
        if (null != jeprglin)
        {
            if (!clearPrimaryKey) this.SysId = _sysId = jeprglin.SysId;
            this.JPDSysId = _jPDSysId = jeprglin.JPDSysId;
            this.JPHSysId = _jPHSysId = jeprglin.JPHSysId;
            this.EstNum = _estNum = jeprglin.EstNum;
            this.SubNum = _subNum = jeprglin.SubNum;
            this.LineNum = _lineNum = jeprglin.LineNum;
            this.InsertedBy = _insertedBy = jeprglin.InsertedBy;
            this.InsertedDateTime = _insertedDateTime = jeprglin.InsertedDateTime;
            this.LastChangedBy = _lastChangedBy = jeprglin.LastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime = jeprglin.LastChangedDateTime;
        	// BEGIN AddOnInit
            this.AddOnInit(false);
        }
    }

    /// <summary>
    /// The reader must be positioned on a row produced by BASE_QUERY, because Init reads columns by
    /// position.
    /// </summary>
    internal JePrGLin(SqlDataReader rs)
        : this()
    {
        Init(rs);
        //BEGIN AddOnInit
        this.AddOnInit(false);
    }

    /// <summary>
    /// Ordinals 0 to 9 follow the column order of BASE_QUERY; adding or reordering a column there
    /// means changing these indexes too.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
        this.SysId = _sysId = rs.GetInt32(0);
        this.JPDSysId = _jPDSysId = rs.GetInt32(1);
        this.JPHSysId = _jPHSysId = rs.GetInt32(2);
        this.EstNum = _estNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
        this.SubNum = _subNum = rs.GetByte(4);
        this.LineNum = _lineNum = rs.GetInt32(5);
        this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
        this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
        this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
        this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
    }

    /// <summary>
    /// Only the properties are copied, not the cached fields, so each differing value counts as a
    /// change on the next Save. SysId is not copied, so the target keeps its own row identity.
    /// </summary>
    public void Merge(JePrGLin jeprglin)
    {
        if (null != jeprglin)
        {
            this.JPDSysId = jeprglin.JPDSysId;
            this.JPHSysId = jeprglin.JPHSysId;
            this.EstNum = jeprglin.EstNum;
            this.SubNum = jeprglin.SubNum;
            this.LineNum = jeprglin.LineNum;
            this.InsertedBy = jeprglin.InsertedBy;
            this.InsertedDateTime = jeprglin.InsertedDateTime;
            this.LastChangedBy = jeprglin.LastChangedBy;
            this.LastChangedDateTime = jeprglin.LastChangedDateTime;
        }
        // Runs even when the source is null, unlike the copy constructor.
        this.AddOnInit(false);
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// The internal setter lets only Save and the loading paths assign the key, in this assembly.
    /// </summary>
    public Int32 SysId 
    {
        get;
        internal set;
    }

    public Int32 JPDSysId 
    {
        get;
        set;
    }

    public Int32 JPHSysId 
    {
        get;
        set;
    }

    public String EstNum 
    {
        get;
        set;
    }

    public Byte SubNum 
    {
        get;
        set;
    }

    public Int32 LineNum 
    {
        get;
        set;
    }

    /// <summary>
    /// The four audit properties are never written by Save; their values come only from the
    /// database, through Init.
    /// </summary>
    public String InsertedBy 
    {
        get;
        internal set;
    }

    public DateTime? InsertedDateTime 
    {
        get;
        internal set;
    }

    public String LastChangedBy 
    {
        get;
        internal set;
    }

    public DateTime? LastChangedDateTime 
    {
        get;
        internal set;
    }

    #endregion

    #region STATE_DATA_PROPERTIES

    /// <summary>
    /// A row counts as existing whenever SysId is nonzero, whether or not it is still present in
    /// the table.
    /// </summary>
    public override bool ExistsInDatabase
    {
        get { return (this.SysId != 0); }
    }

    public override bool IsInsert
    {
        get { return !this.ExistsInDatabase; }
    }

    /// <summary>
    /// Returns "0" for an object that has not been inserted yet.
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
        get 
        {
            return this.SysId.ToString();
        }
    }

    public override string DefaultFriendlyName
    {
        get { return TABLE; }
    }

    #endregion

    #region SAVE_REFRESH_DELETE

    public override OperationResponseList Save(bool skipValidation = false)
    {
        OperationResponseList returnVal = null;
        IDataValidator dataValidator = null;
        try
        {
            // The command is disposed at the end of the using block on every path, including the
            // early exits when validation fails.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                if (this.ExistsInDatabase)
                {
                    returnVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    this.PreSave(returnVal, skipValidation);
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        returnVal.Validation = dataValidator.Validate(ModelOperation.Update);
                    }
                    // When validation was skipped, IsError can only reflect what PreSave added to
                    // the list.
                    if (!returnVal.IsError)
                    {
                        bool first = true;
                        bool stuffChanged = false;
                        // Each changed column appends its assignment, with a comma before every
                        // one after the first. For example, changing only EstNum and LineNum
                        // yields "UPDATE [dbo].[JePrGLin] SET [EstNum]=@EstNum,[LineNum]=@LineNum
                        // WHERE [SysId]=@SysId AND [LastChangedDateTime]=@LastChangedDateTime".
                        cmd.CommandText = "UPDATE [dbo].[JePrGLin] SET ";
                        // JPDSysId
                        if (this.JPDSysId != _jPDSysId)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[JPDSysId]=@JPDSysId";
                            SqlHelper.AddWithValue(cmd, "@JPDSysId", this.JPDSysId);
                            stuffChanged = true;
                            first = false;
                        }
                        // JPHSysId
                        if (this.JPHSysId != _jPHSysId)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[JPHSysId]=@JPHSysId";
                            SqlHelper.AddWithValue(cmd, "@JPHSysId", this.JPHSysId);
                            stuffChanged = true;
                            first = false;
                        }
                        // EstNum
                        if (this.EstNum != _estNum)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[EstNum]=@EstNum";
                            SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EstNum));
                            stuffChanged = true;
                            first = false;
                        }
                        // SubNum
                        if (this.SubNum != _subNum)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[SubNum]=@SubNum";
                            SqlHelper.AddWithValue(cmd, "@SubNum", this.SubNum);
                            stuffChanged = true;
                            first = false;
                        }
                        // LineNum
                        if (this.LineNum != _lineNum)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[LineNum]=@LineNum";
                            SqlHelper.AddWithValue(cmd, "@LineNum", this.LineNum);
                            stuffChanged = true;
                            first = false;
                        }
                        // BEGIN Save
                        cmd.CommandText += " WHERE [SysId]=@SysId ";
                        SqlHelper.AddWithValue(cmd, "@SysId", this.SysId);
                        // A null timestamp needs IS NULL, because comparing NULL with = never
                        // matches a row.
                        if(!this.LastChangedDateTime.HasValue)
                            cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                        else
                        {
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                        }
                        if (stuffChanged)
                        {
                            // If another writer changed LastChangedDateTime since this object was
                            // loaded, the WHERE clause matches no row. The call is given 1, the
                            // single row the key can match.
                            SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            returnVal.AddResult("Save", updateResponse);
                            // Refresh reloads the timestamp and audit columns and resets the
                            // cached fields, so a second Save without edits changes nothing.
                            if(!updateResponse.IsError) this.Refresh();
                        }
                        // PostSave also runs when nothing changed or when the update reported an
                        // error.
                        this.PostSave(returnVal, skipValidation);
                    }
                    // update
                }
                else
                {
                    returnVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                    this.PreSave(returnVal, skipValidation);
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        returnVal.Validation = dataValidator.Validate(ModelOperation.Insert);
                    }
                    if (!returnVal.IsError)
                    {
                        // SysId and the audit columns are left out of the INSERT, so the database
                        // supplies them.
                        cmd.CommandText =
                        "INSERT INTO [dbo].[JePrGLin] ([JPDSysId],[JPHSysId],[EstNum],[SubNum],[LineNum]) VALUES " +
                        "(@JPDSysId,@JPHSysId,@EstNum,@SubNum,@LineNum)";
                        SqlHelper.AddWithValue(cmd, "@JPDSysId", this.JPDSysId);
                        SqlHelper.AddWithValue(cmd, "@JPHSysId", this.JPHSysId);
                        SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EstNum));
                        SqlHelper.AddWithValue(cmd, "@SubNum", this.SubNum);
                        SqlHelper.AddWithValue(cmd, "@LineNum", this.LineNum);
                        SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        returnVal.AddResult("Save", insertResponse);
                        if (!insertResponse.IsError)
                        {
                            // The identity assigned by the database becomes the key, and Refresh
                            // then loads the audit values written on insert.
                            this.SysId = insertResponse.Identity;
                            this.Refresh();
                        }
                        this.PostSave(returnVal, skipValidation);
                    }
                    // insert
                }
            }
        }
        catch (Exception ex)
        {
            // If the exception comes from DbLogon.SqlCommand before returnVal is assigned,
            // a list is created here to carry it.
            LOG.Error(ex);
            // The operation kind is taken from ExistsInDatabase at the time of the failure,
            // matching the branch the save would have entered.
            if (returnVal == null) returnVal = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            returnVal.AddResult("Save", ex);
        }
        return returnVal;
    }

    /// <summary>
    /// Returns false both when no row has this SysId and when an exception is logged. In either
    /// case the properties and cached fields keep their previous values.
    /// </summary>
    public override bool Refresh()
    {
        bool returnVal = false;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // BASE_QUERY ends with a space, which keeps "WHERE" separate from the table hint.
                cmd.CommandText = BASE_QUERY + "WHERE [SysId]=@SysId";
                SqlHelper.AddWithValue(cmd, "@SysId", this.SysId);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        this.Init(rs);
                        returnVal = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            returnVal = false;
        }
        return returnVal;
    }

    /// <summary>
    /// Returns null both when the key is not found and when the query fails; the two cases are
    /// distinguished only in the log.
    /// </summary>
    public static JePrGLin Get(int SysId)
    {
        JePrGLin returnVal = null;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE [SysId]=@SysId";
                SqlHelper.AddWithValue(cmd, "@SysId", SysId);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        returnVal = new JePrGLin(rs);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            returnVal = null;
        }
        return returnVal;
    }

    /// <summary>
    /// Results come back in whatever order the server returns them, with no ORDER BY. Keys that are
    /// not found are simply absent from the list.
    /// </summary>
    public static List<JePrGLin> Get(List<int> SysId)
    {
        List<JePrGLin> returnVal = new List<JePrGLin>();
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE ";
                // Appends the IN condition on [SysId] after the "WHERE " already in the command
                // text.
                SqlHelper.AddSqlInClause(cmd, "@Param", "[SysId]", SysId, false, false);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        returnVal.Add(new JePrGLin(rs));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            // On failure an empty list is returned, so callers cannot tell an error from a list of
            // keys that matched no rows.
            returnVal = new List<JePrGLin>();
        }
        return returnVal;
    }

    /// <summary>
    /// Discards unsaved edits, including a SysId set since the last load or save, by copying the
    /// cached fields back into the properties.
    /// </summary>
    public void ResetFromCached()
    {
        this.SysId = _sysId;
        this.JPDSysId = _jPDSysId;
        this.JPHSysId = _jPHSysId;
        this.EstNum = _estNum;
        this.SubNum = _subNum;
        this.LineNum = _lineNum;
        this.InsertedBy = _insertedBy;
        this.InsertedDateTime = _insertedDateTime;
        this.LastChangedBy = _lastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime;
    }

    public override OperationResponseList Delete(bool skipValidation = false)
    {
        // Unlike Save, the response list is created before the try block, so the catch can always
        // add the exception to it.
        OperationResponseList returnVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
        IDataValidator dataValidator = null;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // No PreDelete step runs here; validation is the only check before the DELETE.
                if (!skipValidation)
                {
                    dataValidator = this.GetDataValidator();
                    returnVal.Validation = dataValidator.Validate(ModelOperation.Delete);
                }
                if (!returnVal.IsError)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[JePrGLin] WHERE [SysId]=@SysId";
                    SqlHelper.AddWithValue(cmd, "@SysId", this.SysId);
                    SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    returnVal.AddResult("Delete", deleteResponse);
                    // PostDelete runs whether or not the delete reported an error.
                    this.PostDelete(returnVal);
                    if (!deleteResponse.IsError)
                    {
                        // Only the key and audit values are cleared. The data columns remain, so a
                        // later Save would insert them as a new row.
                        this.SysId = _sysId = 0;
                        this.InsertedBy = _insertedBy = "";
                        this.InsertedDateTime = _insertedDateTime = null;
                        this.LastChangedBy = _lastChangedBy = "";
                        this.LastChangedDateTime = _lastChangedDateTime = null;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            returnVal.AddResult("Delete", ex);
        }
        return returnVal;
    }

    #endregion

    #region MISC

    public override string ToString()
    {
        return "JePrGLin";
    }

    /// <summary>
    /// Equality depends only on SysId, so any two objects that have not been inserted yet (both
    /// with SysId 0) compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return (null != obj && obj is JePrGLin && ((JePrGLin)obj).SysId == this.SysId);
    }

    /// <summary>
    /// Based on the same SysId as Equals, so the hash of an object changes when an insert assigns
    /// its key.
    /// </summary>
    public override int GetHashCode()
    {
        return this.SysId.GetHashCode();
    }

    /// <summary>
    /// WITH(NOLOCK) reads without taking shared locks, so a query can see uncommitted changes from
    /// other transactions.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [JePrGLin].[SysId],[JePrGLin].[JPDSysId],[JePrGLin].[JPHSysId],[JePrGLin].[EstNum],[JePrGLin].[SubNum],[JePrGLin].[LineNum],[JePrGLin].[InsertedBy],[JePrGLin].[InsertedDateTime],[JePrGLin].[LastChangedBy],[JePrGLin].[LastChangedDateTime] FROM [dbo].[JePrGLin] WITH(NOLOCK) ";

    #endregion

}
}
