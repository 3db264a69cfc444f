/*
 * Maps one row of [dbo].[UserGroup] to an object that loads, inserts, updates and deletes itself,
 * keyed by SeqNum. Each column has a property for the current value and a private underscore field
 * for the last loaded or saved value. Save's update sends only the columns whose property differs
 * from that field. On insert the key is not sent: the database assigns it, the returned identity
 * goes into SeqNum, and Refresh then reloads the row. Reads go through BASE_QUERY, and Init fills
 * properties and fields by column position.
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
  public class UserGroup: AbstractModel {
    private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(UserGroup).FullName);

    /// <summary>
    /// Snapshot fields, diffed against the properties by the update branch of Save and copied back
    /// into them only by ResetFromCached.
    /// </summary>
    private int _seqNum;
    private int _userSeqNum;
    private int _userToImitate;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Builds an unsaved object. SeqNum 0 makes the first Save an insert, and properties and
    /// snapshot start equal.
    /// </summary>
    public UserGroup() {
      SeqNum = _seqNum = 0;
      UserSeqNum = _userSeqNum = 0;
      UserToImitate = _userToImitate = 0;
      _insertedBy = InsertedBy =  string.Empty;
      _insertedDateTime = InsertedDateTime = default(DateTime?);
      _lastChangedBy = LastChangedBy =  string.Empty;
      _lastChangedDateTime = LastChangedDateTime = default(DateTime?);
      AddOnInit(true);
    }

    // Copy/Clone Constructor
    public UserGroup(UserGroup usergroup, bool clearPrimaryKey = true): this() {
      // With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row. The
      // source's current values, unsaved edits included, become the copy's snapshot too, so an
      // update on the copy will not resend them.
      if(usergroup != null) {
        if(!clearPrimaryKey) SeqNum = _seqNum = usergroup.SeqNum;
        UserSeqNum = _userSeqNum = usergroup.UserSeqNum;
        UserToImitate = _userToImitate = usergroup.UserToImitate;
        InsertedBy = _insertedBy = usergroup.InsertedBy;
        InsertedDateTime = _insertedDateTime = usergroup.InsertedDateTime;
        LastChangedBy = _lastChangedBy = usergroup.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = usergroup.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    // Reader Constructor (internal)
    internal UserGroup(SqlDataReader rs): this() {
      // Init overwrites every default set by this().
      Init(rs);
      AddOnInit(false);
    }

    // Data Output Columns
    public static readonly string TABLE = "UserGroup";
    /// <summary>
    /// Init reads these columns by ordinal 0 to 6, so their order and Init must change together.
    /// The trailing space lets WHERE be appended, and NOLOCK can return uncommitted data.
    /// </summary>
    internal static string BASE_QUERY = "SELECT "
      + "[UserGroup].[SeqNum],"
      + "[UserGroup].[UserSeqNum],"
      + "[UserGroup].[UserToImitate],"
      + "[UserGroup].[InsertedBy],"
      + "[UserGroup].[InsertedDateTime],"
      + "[UserGroup].[LastChangedBy],"
      + "[UserGroup].[LastChangedDateTime] "
      + "FROM [dbo].[UserGroup] WITH(NOLOCK) ";

    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_UserSeqNum = "UserSeqNum";
    public static readonly string CN_UserToImitate = "UserToImitate";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    // Properties
    public int SeqNum { get; internal set; }
    public int UserSeqNum { get; set; }
    public int UserToImitate { get; set; }
    /// <summary>
    /// No SQL in this class writes the audit columns; they are only read back through Init.
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    public override bool ExistsInDatabase {
      get {
        // Save, Delete and the copy constructor depend on 0 meaning "not stored".
        return SeqNum != 0;
      }
    }

    public override bool IsInsert {
      get { return !ExistsInDatabase; }
    }

    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }
    public override string DefaultFriendlyName { get { return TABLE; } }

    /// <summary>
    /// Results are collected rather than thrown, and exceptions are logged and added to the list.
    /// PostSave runs only when no error was recorded before the SQL step.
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
              // Example: if only UserToImitate changed, the command becomes SET
              // [UserToImitate]=@UserToImitate WHERE [SeqNum]=@SeqNum followed by the
              // LastChangedDateTime check.
              bool isFirst = true;
              bool isChanged = false;
              cmd.CommandText = "UPDATE [dbo].[UserGroup] SET ";
              if(UserSeqNum != _userSeqNum) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[UserSeqNum]=@UserSeqNum";
                SqlHelper.AddWithValue(cmd, "@UserSeqNum", UserSeqNum);
                isChanged = true;
                isFirst = false;
              }
              if(UserToImitate != _userToImitate) {
                cmd.CommandText += ((!isFirst) ? ("," ) : ("" )) + "[UserToImitate]=@UserToImitate";
                SqlHelper.AddWithValue(cmd, "@UserToImitate", UserToImitate);
                isChanged = true;
                isFirst = false;
              }
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

              // The row matches only while LastChangedDateTime equals the loaded value; IS NULL is
              // used when none was loaded, because = never matches NULL.
              if(!LastChangedDateTime.HasValue) 
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              };
              // With nothing changed the built command is never run, yet PostSave is still called.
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
              // SeqNum is left out because the database assigns it.
              cmd.CommandText = "INSERT INTO [dbo].[UserGroup] ([UserSeqNum],[UserToImitate]) VALUES (@UserSeqNum,@UserToImitate)";
              SqlHelper.AddWithValue(cmd, "@UserSeqNum", UserSeqNum);
              SqlHelper.AddWithValue(cmd, "@UserToImitate", UserToImitate);
              var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              errors.AddResult("Save", response);
              // SeqNum is set from the returned identity before Refresh, because Refresh looks the
              // row up by SeqNum. On failure SeqNum stays 0, so the object remains an insert.
              if(!response.IsError) {
                SeqNum = response.Identity;
                Refresh();
              }
              PostSave(errors, skipValidation);
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        // errors can be null here only if the exception came before either branch created it.
        if(errors == null) errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        errors.AddResult("Save", ex);
      }
      return errors;
    }

    /// <summary>
    /// Overwrites unsaved edits with the stored row. False means either no row matched, in which
    /// case nothing changes, or an exception was logged.
    /// </summary>
    public override bool Refresh() {
      bool found = false;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd,"@SeqNum",(SeqNum));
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
    /// A null result means either that the row is missing or that the query failed.
    /// </summary>
    public static UserGroup Get(int SeqNum) {
      UserGroup rv = null;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd,"@SeqNum",(SeqNum));
          using(var rs = cmd.ExecuteReader()) {
            if(rs.Read()) rv = new UserGroup(rs);
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        rv = null;
      }
      return rv;
    }

    /// <summary>
    /// Missing keys are simply absent, the order is not tied to the list, and a failure gives an
    /// empty list.
    /// </summary>
    public static List<UserGroup> Get(List<int> SeqNum) {
      List<UserGroup> rv = new List<UserGroup>();
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
          using(var rs = cmd.ExecuteReader()) {
            while(rs.Read()) {
              rv.Add(new UserGroup(rs));
            }
          }
        }
      } catch(Exception ex) {
        LOG.Error(ex);
        rv = new List<UserGroup>();
      }
      return rv;
    }

    // Data Reader Init
    private void Init(SqlDataReader rs) {
      // Sets each property and its snapshot field from the same ordinal, so a loaded object has no
      // pending changes.
      SeqNum = _seqNum = rs.GetInt32(0);
      UserSeqNum = _userSeqNum = rs.GetInt32(1);
      UserToImitate = _userToImitate = rs.GetInt32(2);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(4);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(6);
    }

    // Data Merger
    public void Merge(UserGroup usergroup) {
      // Fills the properties only, so the differences count as changes on the next Save. The
      // copied LastChangedDateTime becomes the concurrency value, and AddOnInit(false) runs even
      // for a null argument.
      if(usergroup != null) {
        UserSeqNum = usergroup.UserSeqNum;
        UserToImitate = usergroup.UserToImitate;
        InsertedBy = usergroup.InsertedBy;
        InsertedDateTime = usergroup.InsertedDateTime;
        LastChangedBy = usergroup.LastChangedBy;
        LastChangedDateTime = usergroup.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    // Cache Cleanup
    public void ResetFromCached() {
      // Discards unsaved edits by restoring every snapshot value, key included.
      SeqNum = _seqNum;
      UserSeqNum = _userSeqNum;
      UserToImitate = _userToImitate;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    // Delete
    public override OperationResponseList Delete(bool skipValidation = false) {
      // Matches on SeqNum only, and PostDelete gets the results even when the DELETE failed. On
      // success the key and audit values are cleared, so the object can be saved again as a new
      // row.
      OperationResponseList errors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using(SqlCommand cmd = DbLogon.SqlCommand) {
          if(!skipValidation) {
            validator = this.GetDataValidator();
            errors.Validation = validator.Validate(ModelOperation.Delete);
          }
          if(!errors.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[UserGroup] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd,"@SeqNum",(SeqNum));
            var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            errors.AddResult("Delete", response);
            PostDelete(errors);
            if(!response.IsError) {
              SeqNum = _seqNum = 0;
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
      return "UserGroup";
    }

    // Overrides
    public override bool Equals (object obj) {
      // Two unsaved groups (SeqNum 0) compare equal, and the hash changes when an insert assigns
      // SeqNum or Delete clears it.
      return ((obj != null) && (obj is UserGroup) && (((UserGroup)obj).SeqNum == SeqNum));
    }

    public override int GetHashCode () {
      return this.SeqNum.GetHashCode();
    }

  }
}
