/*
 * Maps one row of the RXE_Exceptions table to an object that can be loaded, inserted, updated and
 * deleted through commands from Database.DbLogon. Each column has a public property and a private
 * field set together whenever the row is loaded. Save compares property with field to decide what
 * to write, and ResetFromCached copies the fields back. A SeqNum of zero marks an object with no
 * row yet, which makes Save insert rather than update. Failures are logged and reported through an
 * OperationResponseList, or as null, false or an empty list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using System.Text;
using NLog;

namespace Zenlavo.Model.Common {

  /// <summary/>
  public class RXE_Exceptions : AbstractModel {

    /// <summary>
    /// Shared by the catch blocks of Save, Refresh, Delete and both Get overloads.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Exceptions).FullName);

    /// <summary/>
    public static readonly string TABLE = "RXE_Exceptions";
    
    /// <summary/>
    public static readonly string CN_SeqNum = "SeqNum";
    
    /// <summary/>
    public static readonly string CN_ExceptionName = "ExceptionName";
    
    /// <summary/>
    public static readonly string CN_InsertedBy = "InsertedBy";
    
    /// <summary/>
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    
    /// <summary/>
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    
    /// <summary/>
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    
    /// <summary/>
    public static readonly int EXCEPTIONNAME_SIZE = 30;
    
    /// <summary/>
    public static readonly int INSERTEDBY_SIZE = 100;
    
    /// <summary/>
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    
    

    /// <summary>
    /// Init reads columns by position 0 to 5, so this column order must match it. Callers append
    /// their WHERE clause directly, which is why the string ends with a space.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [RXE_Exceptions].[SeqNum],[RXE_Exceptions].[ExceptionName],[RXE_Exceptions].[InsertedBy],[RXE_Exceptions].[InsertedDateTime],[RXE_Exceptions].[LastChangedBy],[RXE_Exceptions].[LastChangedDateTime] FROM [dbo].[RXE_Exceptions] WITH(NOLOCK) ";

    /// <summary>
    /// These fields hold the values last loaded or assigned together with the properties; Save
    /// treats a property that differs from its field as a pending change.
    /// </summary>
    private int _seqNum;
    private string _exceptionName;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary/>
    public RXE_Exceptions() {
      // Setting property and field together leaves a fresh object with no pending changes.
      SeqNum = _seqNum = 0;
      ExceptionName = _exceptionName = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary/>
    public RXE_Exceptions(RXE_Exceptions rxe_exceptions, bool clearPrimaryKey = true) : this() {
      if (rxe_exceptions != null) {
        // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        // new row instead of updating the source's row.
        if(!clearPrimaryKey) {
          SeqNum = _seqNum = rxe_exceptions.SeqNum;
        }
        ExceptionName = _exceptionName = rxe_exceptions.ExceptionName;
        InsertedBy = _insertedBy = rxe_exceptions.InsertedBy;
        InsertedDateTime = _insertedDateTime = rxe_exceptions.InsertedDateTime;
        LastChangedBy = _lastChangedBy = rxe_exceptions.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = rxe_exceptions.LastChangedDateTime;
        // This follows the AddOnInit(true) already made by this(), so a non-null source leads to
        // both calls.
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Used by both Get overloads; the reader must already be positioned on a row selected with
    /// BASE_QUERY.
    /// </summary>
    internal RXE_Exceptions(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(false);
    }


    /// <summary>
    /// The string columns are read with GetString, so they must not be NULL in the row; only the
    /// two date columns go through SqlHelper.GetNullableDate and may be NULL.
    /// </summary>
    private void Init(SqlDataReader rs) {
      SeqNum = _seqNum = rs.GetInt32(0); 
      ExceptionName = _exceptionName = Utilities.EvalStringIgnoreTab(rs.GetString(1)); 
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2)); 
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3); 
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4)); 
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5); 
    }


    /// <summary>
    /// Only the properties are set, not the cached fields, so merged values become pending changes.
    /// For example, loaded "A", merged "B": the next Save writes ExceptionName "B". SeqNum is never
    /// copied, and AddOnInit(false) runs even for a null argument.
    /// </summary>
    public void Merge(RXE_Exceptions rxe_exceptions) {
      if (rxe_exceptions != null) {
        ExceptionName = rxe_exceptions.ExceptionName;
        InsertedBy = rxe_exceptions.InsertedBy;
        InsertedDateTime = rxe_exceptions.InsertedDateTime;
        LastChangedBy = rxe_exceptions.LastChangedBy;
        LastChangedDateTime = rxe_exceptions.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    /// <summary/>
    public int SeqNum { get; internal set; }

    /// <summary/>
    public string ExceptionName { get; set; }

    /// <summary/>
    public string InsertedBy { get; internal set; }

    /// <summary/>
    public DateTime? InsertedDateTime { get; internal set; }

    /// <summary/>
    public string LastChangedBy { get; internal set; }

    /// <summary/>
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// SeqNum is set only from the database identity or a loaded row, so zero means no row yet.
    /// </summary>
    public override bool ExistsInDatabase {
      get { return (SeqNum != 0); }
    }

    public override bool IsInsert {
      get { return !ExistsInDatabase; }
    }


    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }

    public override string DefaultFriendlyName {
      get {
        return "RXE_Exceptions";
      }
    }

    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList resultsResponse = null;
      Validation.IDataValidator dataValidator = null;
      try {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
          if (ExistsInDatabase) {
            // Update an existing record.
            resultsResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(resultsResponse, skipValidation);
            // A validation error makes IsError true, so neither the command nor PostSave runs.
            if (!skipValidation) { dataValidator = GetDataValidator(); resultsResponse.Validation = dataValidator.Validate(ModelOperation.Update); }
            if (!resultsResponse.IsError) {
              bool first = true;
              bool execute = false;
              cmd.CommandText = "UPDATE [dbo].[RXE_Exceptions] SET ";
              // ExceptionName is the only column this UPDATE can change. If it equals the cached
              // value, execute stays false, nothing is sent, and PostSave still runs.
              if (ExceptionName != _exceptionName) {
                cmd.CommandText += (first ? "" : ",") + "[ExceptionName]=@ExceptionName";
                SqlHelper.AddWithValue(cmd, "@ExceptionName", SqlDbType.VarChar, EXCEPTIONNAME_SIZE, EvalSqlString(false, true, ExceptionName));
                execute = true;
                first = false;
              }

              // The WHERE clause also requires LastChangedDateTime to equal this object's value.
              // If the row has been changed since it was loaded, no row matches and the update
              // does not apply.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              if (!LastChangedDateTime.HasValue) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }
              if (execute) {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                resultsResponse.AddResult("Save", response);
                // Refresh goes through Init, which resets the cached fields, so afterwards
                // property and field agree and a second Save sends nothing.
                if(!response.IsError) {
                  // Reload the record with what was actually saved to the db
                  Refresh();
                }
              }
              PostSave(resultsResponse, skipValidation);
            }
          } else {
            // Insert a new record.
            resultsResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(resultsResponse, skipValidation);
            if (!skipValidation) { dataValidator = GetDataValidator(); resultsResponse.Validation = dataValidator.Validate(ModelOperation.Insert); }
            if (!resultsResponse.IsError) {
              // Only ExceptionName is supplied; the remaining columns are read back by the Refresh
              // below.
              cmd.CommandText = "INSERT INTO [dbo].[RXE_Exceptions] ([ExceptionName]) VALUES (@ExceptionName)";
              SqlHelper.AddWithValue(cmd, "@ExceptionName", SqlDbType.VarChar, EXCEPTIONNAME_SIZE, EvalSqlString(false, true, ExceptionName));
              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              resultsResponse.AddResult("Save", response);
              if(!response.IsError) {
                // SeqNum must be assigned before Refresh, because Refresh looks the row up by
                // SeqNum and would otherwise query for 0.
                SeqNum = response.Identity;
                // Reload the record with what was actually saved to the db
                Refresh();
              }
              PostSave(resultsResponse, skipValidation);
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        // If the exception is thrown before resultsResponse is created, for example while
        // getting the command, a list is created here to carry it.
        if (resultsResponse == null) resultsResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        resultsResponse.AddResult("Save", ex);
      }
      return resultsResponse;
    }


    /// <summary>
    /// Refreshes the record with what is stored in the database; returns false on errors
    /// </summary>
    public override bool Refresh() {
      // Stays false when no row matches, in which case the object keeps its current values.
      bool success = false;
      try {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              Init(rs);
              success = true;
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        success = false;
      }
      return success;
    }



    /// <summary>
    /// Gets a single record by primary key; returns null on errors
    /// </summary>
    public static RXE_Exceptions Get(int SeqNum) {

      // Null covers both "no such row" and a failed query, so callers cannot tell the two apart.
      RXE_Exceptions result = null;
      try {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              result = new RXE_Exceptions(rs);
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
    /// Gets a list of records using IN (lookupValues); returns an empty List(of Exceptions) on errors
    /// </summary>
    public static List<RXE_Exceptions> Get(List<int> SeqNum) {
      // SqlHelper.AddSqlInClause builds the condition after "WHERE " from the given values. Rows
      // come back in whatever order the database returns them.
      List<RXE_Exceptions> result = new List<RXE_Exceptions>();
      try {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd,"@Param", "[SeqNum]", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              result.Add(new RXE_Exceptions(rs));
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        result = new List<RXE_Exceptions>();
      }
      return result;
    }

    /// <summary>
    /// Resets model to cached values
    /// </summary>
    public void ResetFromCached() {
      // Discards edits made to the properties since the last load, Refresh or construction.
      SeqNum = _seqNum;
      ExceptionName = _exceptionName;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary/>
    public override OperationResponseList Delete(bool skipValidation = false) {
      // Unlike Save, the response list is created before the try, so the catch block can always
      // add to it.
      OperationResponseList resultsResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      Validation.IDataValidator dataValidator = null;
      try {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
          if (!skipValidation) { dataValidator = GetDataValidator(); resultsResponse.Validation = dataValidator.Validate(ModelOperation.Delete); }
          if (!resultsResponse.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[RXE_Exceptions] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            resultsResponse.AddResult("Delete", response);
            // PostDelete runs before the result is checked, so it also sees failed deletes.
            PostDelete(resultsResponse);
            if (!response.IsError) {
              // ExceptionName is kept while the other values are cleared. SeqNum becomes 0, so a
              // later Save inserts a new row carrying the same name.
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        resultsResponse.AddResult("Delete", ex);
      }
      return resultsResponse;
    }




    /// <summary/>
    public override string ToString() {
      return "RXE_Exceptions";
    }

    /// <summary>
    /// Equals determination based on SeqNum
    /// </summary>
    public override bool Equals(object obj) {
      // Identity is SeqNum alone. Two unsaved objects, both 0, compare equal, and so does any
      // subclass instance with the same SeqNum.
      return (obj != null && obj is RXE_Exceptions && ((RXE_Exceptions)obj).SeqNum == SeqNum);
    }

    /// <summary/>
    public override int GetHashCode() {
      // Matches Equals, but the hash changes when an insert assigns SeqNum. An object added to a
      // hashed collection before its first Save is not found under its new hash afterwards.
      return SeqNum.GetHashCode();
    }
  }
}
