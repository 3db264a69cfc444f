/*
 * Maps rows of the dbo.RecurDesc table to objects and supports insert, update, delete, reload and
 * a cache shared across the process. Each instance holds two copies of its values: public
 * properties that callers edit, and private fields holding the last loaded or saved values. Save
 * compares the two to build an UPDATE of only the changed columns, and Refresh reloads both copies
 * by SeqNum. Static lookups go through List, which rebuilds the shared cache under LOCK when it is
 * empty or NeedToRefreshStaticList reports a change. Delete and ClearCachedData drop the cache so
 * that the next lookup reloads it.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using NLog;
using System.ServiceModel.Configuration;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
  public class RecurDesc : AbstractModel
  {
    static private readonly Logger LOG = NLog.LogManager.GetLogger(typeof(RecurDesc).FullName);

    public static readonly string TABLE = "RecurDesc";

    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_Description = "Description";
    public static readonly string CN_Default = "Default";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// Guards CACHE_TABLE. C# lock is reentrant on the same thread, so Get can call List while
    /// already holding it.
    /// </summary>
    private static object LOCK = new object();
    /// <summary>
    /// Keyed by SeqNum. Null means not loaded, and the next List call reloads it.
    /// </summary>
    private static Dictionary<int, RecurDesc> CACHE_TABLE = null;

    public static readonly int DESCRIPTION_SIZE = 20;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    #region Members

    /// <summary>
    /// Snapshot of the last loaded or saved values. Save compares the properties against these to
    /// decide which columns to write, and ResetFromCached copies them back.
    /// </summary>
    private int _seqNum;
    private string _description;
    private bool _default;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion
    #region Properties

    public int SeqNum { get; internal set; }
    public string Description { get; set; }
    public bool Default { get; set; }
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    #endregion
    #region Constructors

    /// <summary>
    /// SeqNum 0 marks a row not yet in the database, so ExistsInDatabase is false and Save will
    /// insert.
    /// </summary>
    public RecurDesc()
    {
      this.SeqNum = _seqNum = 0;
      this.Description = _description = "";
      this.Default = _default = false;
      this.InsertedBy = _insertedBy = "";
      this.InsertedDateTime = _insertedDateTime = null;
      this.LastChangedBy = _lastChangedBy = "";
      this.LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// By default the copy keeps SeqNum at 0, so saving it inserts a new row instead of updating
    /// the source. A null source leaves the defaults set by this().
    /// </summary>
    public RecurDesc(RecurDesc recurdesc, bool clearPrimaryKey = true) : this()
    {
      if (recurdesc != null)
      {
        if (!clearPrimaryKey)
        {
          this.SeqNum = _seqNum = recurdesc.SeqNum;
        }
        this.Description = _description = recurdesc.Description;
        this.Default = _default = recurdesc.Default;
        this.InsertedBy = _insertedBy = recurdesc.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = recurdesc.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = recurdesc.LastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime = recurdesc.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Expects the reader to be positioned on a row whose columns follow the order of BASE_QUERY.
    /// </summary>
    internal RecurDesc(SqlDataReader rs) : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Reads columns by ordinal, so the order must match BASE_QUERY: 0 SeqNum, 1 Description, 2
    /// Default, 3 InsertedBy, 4 InsertedDateTime, 5 LastChangedBy, 6 LastChangedDateTime. It sets
    /// both the property and the snapshot, so afterwards the object shows no pending changes.
    /// Default is read with GetByte, so that column must come back as a tinyint.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      this.SeqNum = _seqNum = rs.GetInt32(0);
      this.Description = _description = rs.GetString(1).EvalStringIgnoreTab();
      this.Default = _default = rs.GetByte(2).ConvertType<bool>(false);
      this.InsertedBy = _insertedBy = rs.GetString(3).EvalStringIgnoreTab();
      this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(4);
      this.LastChangedBy = _lastChangedBy = rs.GetString(5).EvalStringIgnoreTab();
      this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(6);
    }

    /// <summary>
    /// Copies only into the properties and leaves the snapshot untouched, so a later Save sees the
    /// merged values as changes. SeqNum is never copied, and AddOnInit(false) runs even when the
    /// argument is null.
    /// </summary>
    public void Merge(RecurDesc recurdesc)
    {
      if (recurdesc != null)
      {
      this.Description = recurdesc.Description;
      this.Default = recurdesc.Default;
      this.InsertedBy = recurdesc.InsertedBy;
      this.InsertedDateTime = recurdesc.InsertedDateTime;
      this.LastChangedBy = recurdesc.LastChangedBy;
      this.LastChangedDateTime = recurdesc.LastChangedDateTime;
    }
      AddOnInit(false);
    }

    #endregion
    #region Methods

    public override bool ExistsInDatabase
    {
      get { return (this.SeqNum != 0); }
    }

    public override bool IsInsert
    {
      get { return (!this.ExistsInDatabase); }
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
      get { return TABLE; }
    }


    /// <summary>
    /// Chooses UPDATE or INSERT from ExistsInDatabase. In each branch PreSave runs first, then
    /// validation unless it is skipped. The SQL and PostSave run only when the response holds no
    /// error.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {

      OperationResponseList response = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (this.ExistsInDatabase)
          {
            response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(response, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Update);
            }
            if (!response.IsError)
            {
              bool first = true;
              bool needsToSave = false;

              // Only Description and Default are ever written. The Inserted and LastChanged
              // columns are read back by Refresh but never set here.
              cmd.CommandText = "UPDATE [dbo].[RecurDesc] SET ";

              // A column is added only when its property differs from the snapshot. For example,
              // if only Default changed, the text becomes "UPDATE ... SET [Default]=@Default WHERE
              // ...".
              if (this.Description != this._description)
              {
                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
                needsToSave = true;
                first = false;
              }
              if (this.Default != this._default)
              {
                cmd.CommandText += (first ? "" : ",") + "[Default]=@Default";
                SqlHelper.AddWithValue(cmd, "@Default", this.Default);
                needsToSave = true;
                first = false;
              }
              // The WHERE clause is appended even when no column changed, but in that case
              // needsToSave stays false and the statement is never executed.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

              // Matching on the LastChangedDateTime that was loaded means that if the row changed
              // after this object read it, the WHERE matches no row and nothing is overwritten. A
              // null loaded value matches only a row whose column is still NULL.
              if (!this.LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
              }

              // With no changed columns there is no database call, but PostSave below still runs.
              if (needsToSave)
              {
                SqlResponse rowsAffectedResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                response.AddResult("Save", rowsAffectedResponse);
                if (!rowsAffectedResponse.IsError)
                {
                  // Reloading brings the properties and the snapshot back into line with the
                  // stored row, including its current LastChangedDateTime, which the next Save
                  // uses in its WHERE clause.
                  Refresh();
                }
              }
              PostSave(response, skipValidation);

            }

          }
          else
          {
            response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(response, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!response.IsError)
            {
              // SeqNum is not supplied because the database assigns it. It is read back from the
              // identity result below.
              cmd.CommandText = "INSERT INTO [dbo].[RecurDesc] " +
                                "([Description]" +
                                ",[Default])" +
                                "VALUES (" +
                                "@Description" +
                                ",@Default)";

              SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
              SqlHelper.AddWithValue(cmd, "@Default", this.Default);

              SqlResponse identityResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              response.AddResult("Save", identityResponse);
              if (!identityResponse.IsError)
              {
                // SeqNum must be assigned before Refresh, because Refresh looks the row up by
                // SeqNum.
                this.SeqNum = identityResponse.Identity;
                Refresh();
              }
              PostSave(response, skipValidation);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // If the failure happens before response is assigned, a list is created here to carry it.
        LOG.Error(ex);
        if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        response.AddResult("Save", ex);
      }
      return response;
    }


    /// <summary>
    /// The column order here is the ordinal order that Init relies on. Adding or reordering columns
    /// requires changing Init to match.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [RecurDesc].[SeqNum],[RecurDesc].[Description],[RecurDesc].[Default],[RecurDesc].[InsertedBy],[RecurDesc].[InsertedDateTime],[RecurDesc].[LastChangedBy],[RecurDesc].[LastChangedDateTime] FROM [dbo].[RecurDesc] WITH(NOLOCK) ";

    /// <summary>
    /// Returns false when no row has this SeqNum or when the query throws. In both cases the object
    /// keeps its current values.
    /// </summary>
    public override bool Refresh()
    {
      bool success = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY +
                            "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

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
      catch (Exception ex)
      {
        LOG.Error(ex);
        success = false;
      }
      return success;
    }

    #region static

    /// <summary>
    /// Collects the LastChangedDateTime of every cached row so that NeedToRefreshStaticList can
    /// judge whether the table has changed. The cache is rebuilt only when it is null or that check
    /// returns true.
    /// </summary>
    public static List<RecurDesc> List()
    {
      lock (LOCK)
      {
        List<DateTime?> lastModifiedDateList = new List<DateTime?>();
        if (CACHE_TABLE != null)
        {
          foreach (KeyValuePair<int, RecurDesc> kvp in CACHE_TABLE)
          {
            lastModifiedDateList.Add(kvp.Value.LastChangedDateTime);
          }
        }
        if (CACHE_TABLE == null || NeedToRefreshStaticList("RecurDesc", lastModifiedDateList))
        {
          // The dictionary is replaced before the query runs. If the query fails, the error is
          // logged and whatever rows were read so far remain as the non-null cache.
          CACHE_TABLE = new Dictionary<int, RecurDesc>();
          try
          {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
              cmd.CommandText = BASE_QUERY +
                                " ORDER BY [Description] ASC";

              using (SqlDataReader rs = cmd.ExecuteReader())
              {
                while (rs.Read())
                {
                  RecurDesc obj = new RecurDesc(rs);
                  CACHE_TABLE.Add(obj.SeqNum, obj);
                }
              }
            }
          }
          catch (Exception ex)
          {
            LOG.Error(ex);
          }
        }
        // Returns a new list each call, but its elements are the cached instances themselves. A
        // caller editing one therefore edits the shared cache entry.
        List<RecurDesc> refObjs = new List<RecurDesc>();
        foreach (KeyValuePair<int, RecurDesc> kvp in CACHE_TABLE)
        {
          refObjs.Add(kvp.Value);
        }
        return refObjs;
      }
    }

    public static RecurDesc Get(int seqNum)
    {
      RecurDesc obj = null;
      // Called for its side effect of loading or refreshing CACHE_TABLE; the lookup below happens
      // under the same lock.
      lock (LOCK)
      {
        List();
        if (CACHE_TABLE.ContainsKey(seqNum))
        {
          obj = CACHE_TABLE[seqNum];
        }
      }
      return obj;
    }

    /// <summary>
    /// Keeps the order of seqNums and skips keys that are not cached. A key repeated in the input
    /// appears repeatedly in the result. A null list throws.
    /// </summary>
    public static List<RecurDesc> Get(List<int> seqNums)
    {
      List<RecurDesc> objs = new List<RecurDesc>();
      lock (LOCK)
      {
        List();
        foreach (int seqNum in seqNums)
        {
          if (CACHE_TABLE.ContainsKey(seqNum))
          {
            objs.Add(CACHE_TABLE[seqNum]);
          }
        }
      }
      return objs;
    }

    /// <summary>
    /// Discards unsaved edits by copying the snapshot back into the properties, including SeqNum.
    /// </summary>
    public void ResetFromCached()
    {
      this.SeqNum = _seqNum;
      this.Description = _description;
      this.Default = _default;
      this.InsertedBy = _insertedBy;
      this.InsertedDateTime = _insertedDateTime;
      this.LastChangedBy = _lastChangedBy;
      this.LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Forces the next List, Get(int) or Get(List) call to reload from the database.
    /// </summary>
    public static void ClearCachedData()
    {
      lock (LOCK)
      {
        CACHE_TABLE = null;
      }
    }

    #endregion

    /// <summary>
    /// Validation runs unless it is skipped, and the DELETE runs only if the response holds no
    /// error.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            response.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!response.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[RecurDesc] " +
                              "WHERE [SeqNum]=@SeqNum";

            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

            SqlResponse rowsAffectedResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            response.AddResult("Delete", rowsAffectedResponse);
            // PostDelete runs before the success check, so it receives the response whether or not
            // the delete succeeded.
            PostDelete(response);
            if (!rowsAffectedResponse.IsError)
            {
              // Resetting the key and audit fields makes the object look new. Description and
              // Default are kept, so calling Save afterwards inserts a new row.
              this.SeqNum = this._seqNum = 0;
              this.InsertedBy = this._insertedBy = "";
              this.InsertedDateTime = this._insertedDateTime = null;
              this.LastChangedBy = this._lastChangedBy = "";
              this.LastChangedDateTime = this._lastChangedDateTime = null;
              // The deleted row may be in the cache, so the whole cache is dropped and rebuilt on
              // the next lookup.
              lock (LOCK)
              {
                CACHE_TABLE = null;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        response.AddResult("Delete", ex);
      }
      return response;
    }

    public override string ToString()
    {
      return "RecurDesc";
    }

    /// <summary>
    /// Equality and the hash depend only on SeqNum, so any two unsaved instances (SeqNum 0) compare
    /// equal. Changing SeqNum, as Save and Delete do, changes the hash of an object already stored
    /// in a hash-based collection.
    /// </summary>
    public override bool Equals(object obj)
    {
      return ((obj != null) && (obj is RecurDesc) && (((RecurDesc)obj).SeqNum == this.SeqNum));
    }

    public override int GetHashCode()
    {
      return (this.SeqNum.GetHashCode());
    }

    public override IDataValidator GetDataValidator()
    {
      return new RecurDescValidator(this);
    }

    #endregion

    #region static

    /// <summary>
    /// Queries the database directly instead of the cache and returns a new instance, not the
    /// cached one. It requires an exact Description match and takes the first row read. Null or
    /// whitespace input returns null, and query exceptions are not caught here.
    /// </summary>
    public static RecurDesc Get(string inRecurDesc)
    {
      RecurDesc obj = null;
      if (!String.IsNullOrWhiteSpace(inRecurDesc))
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY +
                            " WHERE [Description] = @RecurDesc";

          SqlHelper.AddWithValue(cmd, "@RecurDesc", inRecurDesc);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              obj = new RecurDesc(rs);
            }
          }
        }
      }

      return obj;
    }

    #endregion

  }
}
