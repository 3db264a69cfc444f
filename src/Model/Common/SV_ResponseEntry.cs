/*
 * Maps one row of the SV_ResponseEntry table to an object and loads, saves, reloads and deletes
 * it. Each column is held twice: a public property that callers edit, and a private cached field
 * holding the value last read from the database or copied in. Save compares the two copies to
 * build an UPDATE that sets only changed columns, and ResetFromCached copies the cached fields
 * back to discard edits. A SeqNum of zero marks an unsaved entry, so Save inserts it, and a
 * successful save then calls Refresh so both copies match the stored row. The audit columns
 * (InsertedBy, LastChangedBy and their times) are only read here; Save never writes them.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace Zenlavo.Model.Common {
  public class SV_ResponseEntry : AbstractModel {

    #region Constants

    /// <summary>
    /// Every catch block in this class logs here and reports failure through its return value
    /// instead of rethrowing.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(SV_ResponseEntry).FullName);

    public static readonly string TABLE = "SV_ResponseEntry";

    /// <summary>
    /// The SQL in this class spells out its column names directly, so editing these constants does
    /// not change any query.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_ResponseSeqNum = "ResponseSeqNum";
    public static readonly string CN_Order = "Order";
    public static readonly string CN_Title = "Title";
    public static readonly string CN_Question = "Question";
    public static readonly string CN_Response = "Response";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// A size of -1 matches the -1 length that Save passes for these VarChar parameters, which
    /// ADO.NET treats as varchar(max).
    /// </summary>
    public static readonly int TITLE_SIZE = -1;
    public static readonly int QUESTION_SIZE = -1;
    public static readonly int RESPONSE_SIZE = -1;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    #endregion

    #region Default Constructor

    /// <summary>
    /// Setting each property and its cached field to the same value means a new object has no
    /// pending changes. A SeqNum of 0 makes ExistsInDatabase false, so the first Save inserts.
    /// </summary>
    public SV_ResponseEntry() {
      SeqNum = _seqNum = 0;
      ResponseSeqNum = _responseSeqNum = 0;
      Order = _order = 0;
      _title = Title = string.Empty;
      _question = Question = string.Empty;
      _response = Response = string.Empty;
      _insertedBy = InsertedBy = string.Empty;
      _insertedDateTime = InsertedDateTime = null;
      _lastChangedBy = LastChangedBy = string.Empty;
      _lastChangedDateTime = LastChangedDateTime = null;
      AddOnInit(true);
    }

    #endregion

    #region Net Constructor (shallow copy)

    /// <summary>
    /// With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy inserts a new
    /// row. Passing false keeps the key, so the copy updates the same row. A null source leaves the
    /// defaults and skips AddOnInit(false).
    /// </summary>
    public SV_ResponseEntry(SV_ResponseEntry sv_responseentry, bool clearPrimaryKey = true)
      : this() {
      if (sv_responseentry != null) {
        if (!clearPrimaryKey) {
          SeqNum = _seqNum = sv_responseentry.SeqNum;
        }
        ResponseSeqNum = _responseSeqNum = sv_responseentry.ResponseSeqNum;
        Order = _order = sv_responseentry.Order;
        Title = _title = sv_responseentry.Title;
        Question = _question = sv_responseentry.Question;
        Response = _response = sv_responseentry.Response;
        InsertedBy = _insertedBy = sv_responseentry.InsertedBy;
        InsertedDateTime = _insertedDateTime = sv_responseentry.InsertedDateTime;
        LastChangedBy = _lastChangedBy = sv_responseentry.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = sv_responseentry.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    #endregion

    #region SqlDataReader Constructor

    /// <summary>
    /// Used by both Get overloads; the reader must already be positioned on a row returned by
    /// BASE_QUERY.
    /// </summary>
    internal SV_ResponseEntry(SqlDataReader rs)
      : this() {
      Init(rs);
      AddOnInit(false);
    }

    #endregion

    #region Init From Reader

    /// <summary>
    /// Ordinals 0 to 9 follow the column order in BASE_QUERY, so reordering either one breaks the
    /// other. Only the two date columns allow DB NULL here, because GetString throws on NULL.
    /// Setting the cached fields as well clears any pending changes, which is what Refresh relies
    /// on.
    /// </summary>
    private void Init(SqlDataReader rs) {
      SeqNum = _seqNum = rs.GetInt32(0);
      ResponseSeqNum = _responseSeqNum = rs.GetInt32(1);
      Order = _order = rs.GetInt32(2);
      Title = _title = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      Question = _question = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      Response = _response = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
    }

    #endregion

    #region Merge (shallow copy)

    /// <summary>
    /// Used to update a speculative model with values from one that is fully populated.
    /// This should be done with great care. The SeqNum (PK) is not copied.
    /// </summary>
    public void Merge(SV_ResponseEntry sv_responseentry) {
      // Only the properties are set, not the cached fields, so the merged values count as changes
      // and the next Save writes them. LastChangedDateTime is copied too, so the source's
      // timestamp becomes the one checked by Save's concurrency test. AddOnInit(false) runs even
      // for a null source.
      if (sv_responseentry != null) {
        ResponseSeqNum = sv_responseentry.ResponseSeqNum;
        Order = sv_responseentry.Order;
        Title = sv_responseentry.Title;
        Question = sv_responseentry.Question;
        Response = sv_responseentry.Response;
        InsertedBy = sv_responseentry.InsertedBy;
        InsertedDateTime = sv_responseentry.InsertedDateTime;
        LastChangedBy = sv_responseentry.LastChangedBy;
        LastChangedDateTime = sv_responseentry.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Identity key. Its setter is internal, and inside this class it is assigned only on load,
    /// copy, insert and delete.
    /// </summary>
    public int SeqNum { get; internal set; }
    public int ResponseSeqNum { get; set; }
    public int Order { get; set; }
    public string Title { get; set; }
    public string Question { get; set; }
    public string Response { get; set; }
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    #endregion

    #region Internal

    /// <summary>
    /// The trailing space lets callers append a WHERE clause directly. NOLOCK reads may see
    /// uncommitted data.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [SV_ResponseEntry].[SeqNum],[SV_ResponseEntry].[ResponseSeqNum],[SV_ResponseEntry].[Order],[SV_ResponseEntry].[Title],[SV_ResponseEntry].[Question],[SV_ResponseEntry].[Response],[SV_ResponseEntry].[InsertedBy],[SV_ResponseEntry].[InsertedDateTime],[SV_ResponseEntry].[LastChangedBy],[SV_ResponseEntry].[LastChangedDateTime] FROM [dbo].[SV_ResponseEntry] WITH(NOLOCK) ";


    #endregion

    #region Private

    /// <summary>
    /// Snapshot of the values last loaded or copied in. Save compares the properties against these,
    /// and ResetFromCached restores from them.
    /// </summary>
    private int _seqNum;
    private int _responseSeqNum;
    private int _order;
    private string _title;
    private string _question;
    private string _response;
    private string _insertedBy;
    private Nullable<DateTime> _insertedDateTime;
    private string _lastChangedBy;
    private Nullable<DateTime> _lastChangedDateTime;


    #endregion

    #region Predicates

    /// <summary>
    /// Only the key is checked, so any object with SeqNum 0 is treated as not yet stored.
    /// </summary>
    public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

    public override bool IsInsert { get { return (!ExistsInDatabase); } }

    public override string DefaultFriendlyIdentity {
      get {
        string result = string.Empty;
        result = SeqNum.ToString();
        return result;
      }
    }

    public override string DefaultFriendlyName { get { return TABLE; } }

    #endregion

    #region Save/Get/Refresh/Delete functions
    #region Save

    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList result = null;
      IDataValidator validator = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // Update path: pre-save hook, optional validation, then an UPDATE built from the changed
          // columns only.
          if (ExistsInDatabase) {
            result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(result, skipValidation);
            if (!skipValidation) {
              validator = GetDataValidator();
              result.Validation = validator.Validate(ModelOperation.Update);
            }
            if (!result.IsError) {
              // first decides whether a comma goes before the next SET item; dirty records whether
              // any column was added.
              bool first = true;
              bool dirty = false;
              cmd.CommandText = "UPDATE [dbo].[SV_ResponseEntry] SET ";
              #region Compare
              // Example: if only Order changed from 2 to 3, the text becomes UPDATE
              // [dbo].[SV_ResponseEntry] SET [Order]=@Order followed by the WHERE clause below.
              if (ResponseSeqNum != _responseSeqNum) {
                cmd.CommandText += (first ? "" : ",") + "[ResponseSeqNum]=@ResponseSeqNum";
                SqlHelper.AddWithValue(cmd, "@ResponseSeqNum", ResponseSeqNum); first = false;
                dirty = true;
              }
              if (Order != _order) {
                cmd.CommandText += (first ? "" : ",") + "[Order]=@Order";
                SqlHelper.AddWithValue(cmd, "@Order", Order); first = false;
                dirty = true;
              }
              if (Title != _title) {
                cmd.CommandText += (first ? "" : ",") + "[Title]=@Title";
                SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, -1, EvalSqlString(false, true, Title)); first = false;
                dirty = true;
              }
              if (Question != _question) {
                cmd.CommandText += (first ? "" : ",") + "[Question]=@Question";
                SqlHelper.AddWithValue(cmd, "@Question", SqlDbType.VarChar, -1, EvalSqlString(false, true, Question)); first = false;
                dirty = true;
              }
              if (Response != _response) {
                cmd.CommandText += (first ? "" : ",") + "[Response]=@Response";
                SqlHelper.AddWithValue(cmd, "@Response", SqlDbType.VarChar, -1, EvalSqlString(false, true, Response)); first = false;
                dirty = true;
              }

              #endregion

              // The WHERE clause also requires LastChangedDateTime to equal the value this object
              // holds, so the update fails to match if the row changed since it was loaded. A null
              // value needs IS NULL, because = NULL never matches in SQL.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              if (LastChangedDateTime == null) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // When no column changed, no SQL runs and no result is added, but PostSave still
              // runs.
              if (dirty) {
                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                result.AddResult(MethodBase.GetCurrentMethod().Name, response);
                if (!response.IsError) {
                  // Reloading brings in the stored LastChangedDateTime and resets the caches.
                  // Without it, the next Save would compare against stale values.
                  Refresh();
                }
              }
              PostSave(result, skipValidation);
            }
          } else {
            // Insert path: only the five editable columns are sent; SeqNum comes back as the
            // identity value.
            result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(result, skipValidation);
            if (!skipValidation) {
              validator = GetDataValidator();
              result.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!result.IsError) {
              cmd.CommandText = "INSERT INTO [dbo].[SV_ResponseEntry] ([ResponseSeqNum],[Order],[Title],[Question],[Response]) VALUES (@ResponseSeqNum,@Order,@Title,@Question,@Response)";
              SqlHelper.AddWithValue(cmd, "@ResponseSeqNum", ResponseSeqNum);
              SqlHelper.AddWithValue(cmd, "@Order", Order);
              SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, -1, EvalSqlString(false, true, Title));
              SqlHelper.AddWithValue(cmd, "@Question", SqlDbType.VarChar, -1, EvalSqlString(false, true, Question));
              SqlHelper.AddWithValue(cmd, "@Response", SqlDbType.VarChar, -1, EvalSqlString(false, true, Response));

              var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              result.AddResult(MethodBase.GetCurrentMethod().Name, response);
              if (!response.IsError) {
                // SeqNum must be set before Refresh, because Refresh looks the row up by it.
                SeqNum = response.Identity;
                Refresh();
              }
              PostSave(result, skipValidation);
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        // result is still null only if the exception happened before either branch created it,
        // such as while getting the command.
        if (result == null) {
          result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        result.AddResult(MethodBase.GetCurrentMethod().Name, ex);
      }
      return result;
    }

    #endregion

    #region Refresh

    /// <summary>
    /// Returns false both when no row matches and on error. When no row matches, the object's
    /// values stay as they were.
    /// </summary>
    public override bool Refresh() {
      bool result = false;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (var rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              Init(rs);
              result = true;
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        result = false;
      }
      return result;
    }

    #endregion

    #region Get

    /// <summary>
    /// Returns null both for a missing row and on error, so callers cannot tell the two apart.
    /// </summary>
    public static SV_ResponseEntry Get(int SeqNum) {
      SV_ResponseEntry result = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (var rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              result = new SV_ResponseEntry(rs);
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// AddSqlInClause completes the WHERE with a condition on [SeqNum] over the given values. Keys
    /// with no row are simply absent from the result. There is no ORDER BY, so the order of the
    /// results is not guaranteed. On error the result is an empty list, not a partial one.
    /// </summary>
    public static List<SV_ResponseEntry> Get(List<int> SeqNum) {
      List<SV_ResponseEntry> result = new List<SV_ResponseEntry>();
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
          using (var rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              result.Add(new SV_ResponseEntry(rs));
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        result = new List<SV_ResponseEntry>();
      }
      return result;
    }

    #endregion

    #region ResetFromCached

    /// <summary>
    /// Discards unsaved edits by copying the snapshot back into the properties, including SeqNum
    /// and the audit values.
    /// </summary>
    public void ResetFromCached() {
      SeqNum = _seqNum;
      ResponseSeqNum = _responseSeqNum;
      Order = _order;
      Title = _title;
      Question = _question;
      Response = _response;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    #endregion
		
    #region Delete

    /// <summary>
    /// Unlike Save, there is no pre-delete hook and no check of LastChangedDateTime; the row is
    /// deleted by key alone.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false) {
      OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          if (!skipValidation) {
            validator = GetDataValidator();
            result.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!result.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[SV_ResponseEntry] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            result.AddResult(MethodBase.GetCurrentMethod().Name, response);

            // PostDelete must run before the clearing below so it still sees the SeqNum. It runs
            // even if the delete reported an error.
            PostDelete(result); //do this before we wipe the object out!

            // After a successful delete, only the key and audit values are cleared. The editable
            // values remain, so a later Save would insert them as a new row.
            if (!response.IsError) {
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = string.Empty;
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = string.Empty;
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        result.AddResult(MethodBase.GetCurrentMethod().Name, ex);
      }
      return result;
    }

    #endregion
    #endregion

    #region object function overrides

    /// <summary>
    /// Returns the table name for every instance and carries no row data.
    /// </summary>
    public override string ToString() { return "SV_ResponseEntry"; }

    /// <summary>
    /// Equality uses SeqNum only, so all unsaved entries with SeqNum 0 compare equal to each other.
    /// </summary>
    public override bool Equals(object obj) {
      return (obj != null && obj is SV_ResponseEntry && ((SV_ResponseEntry)obj).SeqNum == SeqNum);
    }

    /// <summary>
    /// Follows SeqNum to stay consistent with Equals. It therefore changes when an insert assigns
    /// the key.
    /// </summary>
    public override int GetHashCode() { return (SeqNum.GetHashCode()); }

    #endregion
  }
}
