/*
 * Maps one row of [dbo].[UserCountNew] to an object that can load, insert, update and delete
 * itself. Each column has a public property for the current value and a private underscore field
 * for the value last read or saved. Init fills both, and Save's update compares them so it sends
 * only changed columns. Save inserts or updates depending on whether UserNo is non-zero, and after
 * a successful write it calls Refresh so both sets of values match the stored row. On insert the
 * key comes from GetNextIdentity, not from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Web.Script.Serialization;
using Zenlavo.Model;
using System.Linq;using System.Xml.Serialization;


namespace Zenlavo.Model.Common {
  public class UserCountNew: AbstractModel {
    private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(UserCountNew).FullName);

    /// <summary>
    /// Snapshot fields: each holds the column value as last loaded, copied or saved, and the update
    /// branch of Save diffs the matching property against it. Only ResetFromCached copies them back
    /// into the properties.
    /// </summary>
    private int _userNo;
    private string _userName;
    private bool _processCount;
    private int _checkInDateSeq;
    private int _checkInTimeSeq;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Builds an unsaved object. With key 0, ExistsInDatabase is false, so the first Save inserts.
    /// Properties and snapshot start equal. AddOnInit gets true here and false in every other
    /// construction path.
    /// </summary>
    public UserCountNew() {
      UserNo = _userNo = 0;
      _userName = UserName =  string.Empty;
      ProcessCount = _processCount = (bool)false;
      CheckInDateSeq = _checkInDateSeq = 0;
      CheckInTimeSeq = _checkInTimeSeq = 0;
      _insertedBy = InsertedBy =  string.Empty;
      _insertedDateTime = InsertedDateTime = default(DateTime?);
      _lastChangedBy = LastChangedBy =  string.Empty;
      _lastChangedDateTime = LastChangedDateTime = default(DateTime?);
      AddOnInit(true);
    }

    // Copy/Clone Constructor
    public UserCountNew(UserCountNew usercountnew, bool clearPrimaryKey = true): this() {
      // With clearPrimaryKey left true, UserNo stays 0, so saving the copy inserts a new row. The
      // source's current property values, including its unsaved edits, become both the copy's
      // values and its snapshot, so an update on the copy will not resend them. A null source
      // gives a plain new object without the AddOnInit(false) call.
      if(usercountnew != null) {
        if(!clearPrimaryKey) UserNo = _userNo = usercountnew.UserNo;
        UserName = _userName = usercountnew.UserName;
        ProcessCount = _processCount = usercountnew.ProcessCount;
        CheckInDateSeq = _checkInDateSeq = usercountnew.CheckInDateSeq;
        CheckInTimeSeq = _checkInTimeSeq = usercountnew.CheckInTimeSeq;
        InsertedBy = _insertedBy = usercountnew.InsertedBy;
        InsertedDateTime = _insertedDateTime = usercountnew.InsertedDateTime;
        LastChangedBy = _lastChangedBy = usercountnew.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = usercountnew.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    // Reader Constructor (internal)
    internal UserCountNew(SqlDataReader rs): this() {
      // Used by the Get methods for the reader's current row. The this() defaults are set first,
      // then Init overwrites every one of them.
      Init(rs);
      AddOnInit(false);
    }

    // Data Output Columns
    public static readonly string TABLE = "UserCountNew";
    /// <summary>
    /// Column order here fixes the ordinals Init reads (0 to 8), so adding or moving a column means
    /// changing Init too. The trailing space lets callers append WHERE directly, and WITH(NOLOCK)
    /// reads without shared locks, so uncommitted data can be returned.
    /// </summary>
    internal static string BASE_QUERY = "SELECT "
      + "[UserCountNew].[UserNo],"
      + "[UserCountNew].[UserName],"
      + "[UserCountNew].[ProcessCount],"
      + "[UserCountNew].[CheckInDateSeq],"
      + "[UserCountNew].[CheckInTimeSeq],"
      + "[UserCountNew].[InsertedBy],"
      + "[UserCountNew].[InsertedDateTime],"
      + "[UserCountNew].[LastChangedBy],"
      + "[UserCountNew].[LastChangedDateTime] "
      + "FROM [dbo].[UserCountNew] WITH(NOLOCK) ";

    /// <summary>
    /// Column names as strings for code that refers to columns by name; nothing in this class reads
    /// them.
    /// </summary>
    public static readonly string CN_UserNo = "UserNo";
    public static readonly string CN_UserName = "UserName";
    public static readonly string CN_ProcessCount = "ProcessCount";
    public static readonly string CN_CheckInDateSeq = "CheckInDateSeq";
    public static readonly string CN_CheckInTimeSeq = "CheckInTimeSeq";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    // Properties
    public int UserNo { get; internal set; }
    public static readonly int USERNAME_SIZE = 41;
    public string UserName { get; set; }
    public bool ProcessCount { get; set; }
    public int CheckInDateSeq { get; set; }
    public int CheckInTimeSeq { get; set; }
    /// <summary>
    /// The audit columns InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are
    /// never written by this class's SQL, only read back through Init.
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// True while UserNo is 0, that is, before the first successful insert or after a successful
    /// Delete.
    /// </summary>
    public override bool IsInsert {
      get { return !ExistsInDatabase; }
    }

    public override string DefaultFriendlyIdentity {
      get {
        // Gives "0" for an object that is not stored.
        return UserNo.ToString();
      }
    }
    public override string DefaultFriendlyName { get { return TABLE; } }

    /// <summary>
    /// Returns the collected validation and SQL results instead of throwing; any exception is
    /// logged and added to the list. On both branches PreSave runs before validation, and PostSave
    /// runs only when no error was recorded before the SQL step.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList errors = null;
      IDataValidator validator = null;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          // Is update or insert
          if(ExistsInDatabase) {
            // Update operation
            errors = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(errors, skipValidation);
            if(!skipValidation) {
              validator = this.GetDataValidator();
              errors.Validation = validator.Validate(ModelOperation.Update);
            }
            if(!errors.IsError) {
              // isFirst decides whether a comma goes before the next SET item, and isChanged
              // records whether any column differs from its snapshot. Example: if only
              // ProcessCount and CheckInTimeSeq changed, the text becomes SET
              // [ProcessCount]=@ProcessCount,[CheckInTimeSeq]=@CheckInTimeSeq.
              bool isFirst = true;
              bool isChanged = false;
              cmd.CommandText = "UPDATE [dbo].[UserCountNew] SET ";
              if(UserName != _userName) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[UserName]=@UserName";
                SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                isChanged = true;
                isFirst = false;
              }
              if(ProcessCount != _processCount) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[ProcessCount]=@ProcessCount";
                SqlHelper.AddWithValue(cmd, "@ProcessCount", ProcessCount);
                isChanged = true;
                isFirst = false;
              }
              if(CheckInDateSeq != _checkInDateSeq) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[CheckInDateSeq]=@CheckInDateSeq";
                SqlHelper.AddWithValue(cmd, "@CheckInDateSeq", CheckInDateSeq);
                isChanged = true;
                isFirst = false;
              }
              if(CheckInTimeSeq != _checkInTimeSeq) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[CheckInTimeSeq]=@CheckInTimeSeq";
                SqlHelper.AddWithValue(cmd, "@CheckInTimeSeq", CheckInTimeSeq);
                isChanged = true;
                isFirst = false;
              }
              // Appended even when nothing changed; in that case the command is built but never
              // run.
              cmd.CommandText += " WHERE [UserNo]=@UserNo ";
              SqlHelper.AddWithValue(cmd, "@UserNo", UserNo);

              // Concurrency check: the row matches only if its LastChangedDateTime still equals
              // the value this object loaded. IS NULL is used when none was loaded, because =
              // never matches NULL in SQL. If the stored value differs, no row is updated.
              if(!LastChangedDateTime.HasValue) 
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              };
              // With no changed column no SQL runs and no Save result is added, but PostSave still
              // runs. After a successful update, Refresh reloads the row so properties and
              // snapshot both hold the stored values.
              if(isChanged) {
                var uResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                errors.AddResult("Save", uResponse);
                if(!uResponse.IsError) Refresh();
              }
              PostSave(errors, skipValidation);
            }
          } else {
            // Insert operation
            errors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(errors, skipValidation);
            if(!skipValidation) {
              validator = this.GetDataValidator();
              errors.Validation = validator.Validate(ModelOperation.Insert);
            }
            if(!errors.IsError) {
              // Only the key and the four data columns are in the column list.
              cmd.CommandText = "INSERT INTO [dbo].[UserCountNew] ([UserNo],[UserName],[ProcessCount],[CheckInDateSeq],[CheckInTimeSeq]) VALUES (@UserNo,@UserName,@ProcessCount,@CheckInDateSeq,@CheckInTimeSeq)";
              // The key is taken from GetNextIdentity before the parameters are added. UserNo is
              // put back to 0 if the insert then fails.
              UserNo = (int)GetNextIdentity();
              SqlHelper.AddWithValue(cmd, "@UserNo", UserNo);
              SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
              SqlHelper.AddWithValue(cmd, "@ProcessCount", ProcessCount);
              SqlHelper.AddWithValue(cmd, "@CheckInDateSeq", CheckInDateSeq);
              SqlHelper.AddWithValue(cmd, "@CheckInTimeSeq", CheckInTimeSeq);
              var response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
              errors.AddResult("Save", response);
              // Refresh reads the row back by the assigned UserNo, filling the audit values and
              // the snapshot.
              if(!response.IsError) Refresh();
              else UserNo = 0;
              PostSave(errors, skipValidation);
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        // errors can still be null here only if the exception came before either branch created
        // it. The operation is then chosen from the key as it stands at that point.
        if(errors == null) errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        errors.AddResult("Save", ex);
      }
      return errors;
    }

    /// <summary>
    /// Reloads from the row with the current UserNo and overwrites unsaved edits. Returns false
    /// both when no row matches and when an exception was logged. When no row matches, the
    /// properties are left unchanged.
    /// </summary>
    public override bool Refresh() {
      bool found = false;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [UserNo]=@UserNo";
          SqlHelper.AddWithValue(cmd,"@UserNo",(UserNo));
          using(var rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              Init(rs);
              found = true;
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        found = false;
      }
      return found;
    }

    /// <summary>
    /// Returns null both when no row has this key and when the query fails; the failure is only
    /// logged.
    /// </summary>
    public static UserCountNew Get(int UserNo) {
      UserCountNew rv = null;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [UserNo]=@UserNo";
          SqlHelper.AddWithValue(cmd,"@UserNo",(UserNo));
          using(var rs = cmd.ExecuteReader()) {
            if(rs.Read()) rv = new UserCountNew(rs);
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        rv = null;
      }
      return rv;
    }

    /// <summary>
    /// AddSqlInClause supplies the [UserNo] condition for the listed keys after WHERE. Keys with no
    /// row are just missing from the result, and with no ORDER BY the rows need not follow the
    /// list's order. On an exception an empty list comes back, the same as no matches.
    /// </summary>
    public static List<UserCountNew> Get(List<int> UserNo) {
      List<UserCountNew> rv = new List<UserCountNew>();
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[UserNo]", UserNo, false, false);
          using(var rs = cmd.ExecuteReader()) {
            while(rs.Read()) {
              rv.Add(new UserCountNew(rs));
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        rv = new List<UserCountNew>();
      }
      return rv;
    }

    // Data Reader Init
    private void Init(SqlDataReader rs) {
      // Reads by ordinal in BASE_QUERY's order and sets each property and its snapshot field to
      // the same value, so a freshly loaded object has no pending changes. ProcessCount is read as
      // a byte and converted to bool.
      UserNo = _userNo = rs.GetInt32(0);
      UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      ProcessCount = _processCount = (bool)Utilities.ConvertType<bool>(rs.GetByte(2), false);
      CheckInDateSeq = _checkInDateSeq = rs.GetInt32(3);
      CheckInTimeSeq = _checkInTimeSeq = rs.GetInt32(4);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
    }

    // Data Merger
    public void Merge(UserCountNew usercountnew) {
      // Copies every non-key value into the properties only, not the snapshot, so a later Save on
      // a stored row sends the differing columns as changes. LastChangedDateTime is copied too,
      // which changes the value the update's concurrency check uses. AddOnInit(false) runs even
      // when the argument is null.
      if(usercountnew != null) {
        UserName = usercountnew.UserName;
        ProcessCount = usercountnew.ProcessCount;
        CheckInDateSeq = usercountnew.CheckInDateSeq;
        CheckInTimeSeq = usercountnew.CheckInTimeSeq;
        InsertedBy = usercountnew.InsertedBy;
        InsertedDateTime = usercountnew.InsertedDateTime;
        LastChangedBy = usercountnew.LastChangedBy;
        LastChangedDateTime = usercountnew.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    // Cache Cleanup
    public void ResetFromCached() {
      // Discards unsaved edits by copying each snapshot field, key included, back into its
      // property.
      UserNo = _userNo;
      UserName = _userName;
      ProcessCount = _processCount;
      CheckInDateSeq = _checkInDateSeq;
      CheckInTimeSeq = _checkInTimeSeq;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    // Delete
    public override OperationResponseList Delete(bool skipValidation = false) {
      // No PreSave runs here, the DELETE matches on UserNo alone with no LastChangedDateTime
      // check, and PostDelete gets the results whether or not the DELETE reported an error. On
      // success the key and audit values are cleared, so a later Save would insert the remaining
      // data values under a new UserNo.
      OperationResponseList errors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          if(!skipValidation) {
            validator = this.GetDataValidator();
            errors.Validation = validator.Validate(ModelOperation.Delete);
          }
          if(!errors.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[UserCountNew] WHERE [UserNo]=@UserNo";
            SqlHelper.AddWithValue(cmd,"@UserNo",(UserNo));
            var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            errors.AddResult("Delete", response);
            PostDelete(errors);
            if(!response.IsError) {
              UserNo = _userNo = 0;
              _insertedBy = InsertedBy =  string.Empty;
              _insertedDateTime = InsertedDateTime = default(DateTime?);
              _lastChangedBy = LastChangedBy =  string.Empty;
              _lastChangedDateTime = LastChangedDateTime = default(DateTime?);
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        errors.AddResult("Delete", ex);
      }
      return errors;
    }

    // ToString
    public override string ToString() {
      // Returns only the table name, never any values.
      return "UserCountNew";
    }

    // Overrides
    public override bool Equals (object obj) {
      // Equality and hash use only UserNo, so any two unsaved objects (key 0) are equal, and the
      // hash changes when Save assigns a key or Delete clears it.
      return ((obj != null) && (obj is UserCountNew) && (((UserCountNew)obj).UserNo == UserNo));
    }

    public override int GetHashCode () {
      return this.UserNo.GetHashCode();
    }

    public override bool ExistsInDatabase {
      get {
        // Save, Delete and the copy constructor all rely on 0 meaning "not stored".
        return UserNo != 0;
      }
    }

    /// <summary>
    /// Proposes the next key as one more than the largest stored UserNo; for example, it gives 42
    /// when the highest is 41. On an empty table MAX returns NULL, so the query itself yields NULL.
    /// </summary>
    protected override object GetNextIdentity() {
      using(SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = "SELECT MAX([UserNo]) + 1 FROM [dbo].[UserCountNew] WITH(NOLOCK)";
        return cmd.ExecuteScalar<int>(1);
      }
    }

  }
}
