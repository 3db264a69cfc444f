#define UseAspNetLogger

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common {
  /// <summary>
  /// Instance of the generic SubAccount class
  /// </summary>
  public partial class SubAccount : AbstractModel {

    private static readonly Logger LOG = LogManager.GetLogger(typeof(SubAccount).FullName);

    /// <summary>
    /// Table name in database; for table maintenance only
    /// </summary>
    public static readonly string TABLE = "SubAccount";
    
    /// <summary>
    /// Column-name constants. Each must match a column in BASE_QUERY.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";

    public static readonly string CN_Act_Code = "Act_Code";

    public static readonly string CN_SubCode = "SubCode";

    public static readonly string CN_Description = "Description";

    public static readonly string CN_InsertedBy = "InsertedBy";

    public static readonly string CN_InsertedDateTime = "InsertedDateTime";

    public static readonly string CN_LastChangedBy = "LastChangedBy";

    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    #region FIELD SIZE CONSTANTS
    
    /// <summary>
    /// Length in bytes of Act_Code in database (6)
    /// </summary>
    public static readonly int ACT_CODE_SIZE = 6;

    /// <summary>
    /// Length in bytes of Description in database (40)
    /// </summary>
    public static readonly int DESCRIPTION_SIZE = 40;

    /// <summary>
    /// Length in bytes of InsertedBy in database (100)
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;

    /// <summary>
    /// Length in bytes of LastChangedBy in database (100)
    /// </summary>
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    #endregion

    #region BASE QUERY
    /// <summary>
    /// Base query for GetByQuery; this does a 'SELECT * FROM SubAccount WHERE...'
    /// </summary>
    internal static string BASE_QUERY = "SELECT " + "[SubAccount].[SeqNum],[SubAccount].[Act_Code],[SubAccount].[SubCode],[SubAccount].[Description],[SubAccount].[InsertedBy],[SubAccount].[InsertedDateTime],[SubAccount].[LastChangedBy],[SubAccount].[LastChangedDateTime] FROM [dbo].[SubAccount] WITH(NOLOCK) ";
    #endregion


    #region NEW INSTANCE CONSTRUCTORS AND INIT

    /// <summary>
    /// Default constructor
    /// </summary>
    public SubAccount() {
      // The properties and their backing fields start out equal. Save compares the two to decide
      // which columns to update.

      // SeqNum 0 marks an unsaved instance, so the next Save inserts.
      _seqNum = SeqNum = 0;
      _act_Code = Act_Code = "";
      _subCode = SubCode = 0;
      _description = Description = "";
      _insertedBy = InsertedBy = "";
      _insertedDateTime = InsertedDateTime = null;
      _lastChangedBy = LastChangedBy = "";
      _lastChangedDateTime = LastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="subaccount">SubAccount to copy</param>
    /// <param name="clearPrimaryKey"> True to reset primary key </param>
    public SubAccount(SubAccount subaccount, bool clearPrimaryKey = true) : this() {
      // A null source leaves the defaults from this() in place.
      if (subaccount != null) {
        // By default the copy gets SeqNum 0, so saving it inserts a new row.
        if (!clearPrimaryKey) {
          _seqNum = SeqNum = subaccount.SeqNum;
        }
        // Backing fields are copied too, so the copy starts with no pending changes.
        _act_Code = Act_Code = subaccount.Act_Code;
        _subCode = SubCode = subaccount.SubCode;
        _description = Description = subaccount.Description;
        _insertedBy = InsertedBy = subaccount.InsertedBy;
        _insertedDateTime = InsertedDateTime = subaccount.InsertedDateTime;
        _lastChangedBy = LastChangedBy = subaccount.LastChangedBy;
        _lastChangedDateTime = LastChangedDateTime = subaccount.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Internal use constructed based a sql DataReader
    /// </summary>
    /// <param name="rs">SqlDataReader Recordset/Row</param>
    internal SubAccount(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Init method called by Constructor; defining it this way to optionally allow it to be 'overridden'
    /// in the partial class
    /// </summary>
    /// <param name="rs"></param>
    private void Init(SqlDataReader rs) {
      // GetString and GetInt32 throw on a database NULL, so those columns must be non-null. Only
      // the two dates may be null.
      _seqNum = SeqNum = rs.GetInt32(0);
      _act_Code = Act_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      _subCode = SubCode = rs.GetInt32(2);
      _description = Description = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 5);
      _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
    }

    /// <summary>
    /// Init/Merge savemethod called by Constructor or others
    /// </summary>
    /// <param name="subaccount"></param>
    public void Merge(SubAccount subaccount) {
      // Only the properties change, not the backing fields. Merged values therefore count as
      // changes on the next Save. SeqNum is never merged.
      if (subaccount != null) {
        Act_Code = subaccount.Act_Code;
        SubCode = subaccount.SubCode;
        Description = subaccount.Description;
        InsertedBy = subaccount.InsertedBy;
        InsertedDateTime = subaccount.InsertedDateTime;
        LastChangedBy = subaccount.LastChangedBy;
        LastChangedDateTime = subaccount.LastChangedDateTime;
      }
      AddOnInit(false);
    }
    #endregion

    #region PROPERTIES
    private int _seqNum;
    /// <summary>
    /// SeqNum Int32
    /// </summary>
    
    public int SeqNum { get; internal set; }

    private string _act_Code;
    /// <summary>
    /// Act_Code VarChar(6)
    /// </summary>
    
    public string Act_Code { get; set; }

    private int _subCode;
    /// <summary>
    /// SubCode Int32
    /// </summary>
    
    public int SubCode { get; set; }

    private string _description;
    /// <summary>
    /// Description VarChar(40)
    /// </summary>
    
    public string Description { get; set; }

    private string _insertedBy;
    /// <summary>
    /// InsertedBy VarChar(100)
    /// </summary>
    
    public string InsertedBy { get; internal set; }

    private DateTime? _insertedDateTime;
    /// <summary>
    /// InsertedDateTime Date
    /// </summary>
    
    public DateTime? InsertedDateTime { get; internal set; }

    private string _lastChangedBy;
    /// <summary>
    /// LastChangedBy VarChar(100)
    /// </summary>
    
    public string LastChangedBy { get; internal set; }

    private DateTime? _lastChangedDateTime;
    /// <summary>
    /// LastChangedDateTime Date
    /// </summary>
    
    public DateTime? LastChangedDateTime { get; internal set; }
    #endregion

    #region CUSTOM PROPERTIES

    /// <summary>
    /// returns true if we successfully read the row from the database;
    /// this is used to determine if we should add a new record (save)
    /// or modify an existing one
    /// </summary>
    override public bool ExistsInDatabase {
      // Any non-zero key counts as persisted. A zero key always means the next Save inserts.
      get { return this.SeqNum != 0; }
    }

    /// <summary>
    /// returns true if we successfully read the row from the database;
    /// this is used to determine if we should add or modify
    /// </summary>

    override public bool IsInsert {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// default friendly identity; in this case a Primary Key, but must be a string
    /// </summary>
    override public string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    } // end DefaultFriendlyIdentity Property

    /// <summary>
    /// default friendly name of an instance
    /// </summary>
    override public string DefaultFriendlyName {
      get {
        return TABLE;
      }
    } // end DefaultFriendlyName property
    #endregion

    /// <summary>
    /// Save operation for SubAccount; this method is similar to Insert but
    /// returns an OperationResponseList whereas 'insert'
    /// returns a 'SqlResponse'
    /// </summary>
    /// <param name="skipValidation">Optionally skip validation on the save (default false)</param>
    /// <returns>A list of results of the operation</returns>
    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList mr = null;
      Zenlavo.Model.Validation.IDataValidator dv = null;

      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          if (this.ExistsInDatabase) {
            //if the data is already in the database, do an update
            mr = new OperationResponseList(ModelOperation.Update, skipValidation, this );
            // PreSave may already have flagged an error. In that case no SQL runs and PostSave is
            // skipped.
            PreSave(mr, skipValidation); // Note mr.IsError may be set here after calling PreSave.

            if (!skipValidation) {
              dv = this.GetDataValidator();
              mr.Validation = dv.Validate(ModelOperation.Update);
            }

            if (!mr.IsError) {
              bool firstSet = true;
              bool changesMade = false;

              // The SET list is built only from columns whose property differs from its backing
              // field. firstSet keeps commas between entries, e.g.
              // "[SubCode]=@SubCode,[Description]=@Description".
              cmd.CommandText = "UPDATE [dbo].[SubAccount] SET ";


              if( Act_Code != _act_Code ) {
                cmd.CommandText += (firstSet ? "" : ",") + "[Act_Code]=@Act_Code";
                // The value is sent as VarChar sized ACT_CODE_SIZE (6), matching the column.
                SqlHelper.AddWithValue(cmd, "@Act_Code", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.SubAccount.ACT_CODE_SIZE,
                      EvalSqlString(false, true, Act_Code) ); //not null:undefined  allow empty:default/legacy 
                changesMade = true;
                firstSet = false;
              }

              if( SubCode != _subCode ) {
                cmd.CommandText += (firstSet ? "" : ",") + "[SubCode]=@SubCode";
                SqlHelper.AddWithValue(cmd, "@SubCode", this.SubCode); // Int32
                changesMade = true;
                firstSet = false;
              }

              if( Description != _description ) {
                cmd.CommandText += (firstSet ? "" : ",") + "[Description]=@Description";
                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.SubAccount.DESCRIPTION_SIZE,
                      EvalSqlString(false, true, Description) ); //not null:undefined  allow empty:default/legacy 
                changesMade = true;
                firstSet = false;
              }

              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

              // Optimistic concurrency: the update only matches if LastChangedDateTime is
              // unchanged since the read. A NULL value needs IS NULL, because "= NULL" never
              // matches.
              if (!this.LastChangedDateTime.HasValue) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
              }

              // With no changed columns no statement runs, but PostSave still runs.
              if (changesMade) {
                // One affected row is expected. Zero rows means a concurrent change or a deleted
                // row.
                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                mr.AddResult("Save", res);
                if (!res.IsError) {
                  // Reloading brings in the server-set timestamps and resets the backing fields,
                  // so the next Save sees no pending changes.
                  Refresh();
                }
              }
              PostSave(mr, skipValidation);
            }
          } else {
            mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this );
            PreSave(mr, skipValidation); // Note mr.IsError may be set here after calling PreSave.

            if (!skipValidation) {
              dv = this.GetDataValidator();
              mr.Validation = dv.Validate(ModelOperation.Insert);
            }

            if (!mr.IsError) {
              // SeqNum comes from the identity column. The audit columns are left to the database.
              cmd.CommandText = "INSERT INTO [dbo].[SubAccount] ([Act_Code],[SubCode],[Description]) VALUES (@Act_Code,@SubCode,@Description)";

                        SqlHelper.AddWithValue(cmd, "@Act_Code", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.SubAccount.ACT_CODE_SIZE,
                      EvalSqlString(false, true, Act_Code) ); //not null:undefined  allow empty:default/legacy 
                        SqlHelper.AddWithValue(cmd, "@SubCode", this.SubCode); // Int32
                        SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.SubAccount.DESCRIPTION_SIZE,
                      EvalSqlString(false, true, Description) ); //not null:undefined  allow empty:default/legacy 

              SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              mr.AddResult("Save", res);
             if (!res.IsError) {
               // The identity must be set before Refresh, because Refresh selects by SeqNum.
               this.SeqNum = res.Identity;
               Refresh();
             }
             PostSave(mr, skipValidation);
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        if (mr == null) mr = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
        mr.AddResult("Save", ex);
      }
      return mr;
    } // end Save

    /// <summary>
    /// Refreshes an instance of class SubAccount from the database
    /// This will execute a query which selects itself based on the Primary Key (SeqNum)
    /// </summary>
    /// <returns>True if row was found in database, False otherwise</returns> 
    public override bool Refresh() {
      bool success = false;
      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          // If no row matches, the instance is left as is and false is returned. Errors are logged
          // and also return false.
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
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
    /// Static method which returns instance of SubAccount based on the Primary Key
    /// </summary>
    ///<param name="SeqNum">SeqNum</param>
    public static SubAccount Get(int SeqNum) {
      // Returns null both when no row matches and when the query fails.
      SubAccount res = null;

      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              res = new SubAccount(rs);
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        res = null;
      }
      return res;
    } // end Get PK

    /// <summary>
    /// Static method which returns instances of SubAccount based on a list of Primary Keys
    /// </summary>
    ///<param name="SeqNum">SeqNum</param>
    public static List<SubAccount> Get( List<int> SeqNum ) {
      List<SubAccount> res = new List<SubAccount>();

      try {
        using( SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand ) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false );
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              res.Add( new SubAccount(rs) );
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        // On failure the result is an empty list, never null.
        res = new List<SubAccount>();
      }
      return res;
    } // end Get PK

    /// <summary>
    /// Resets member variables to values of values when this
    /// instance is was constructed or saved
    /// </summary>
    public void ResetFromCached() {
      // Reverts unsaved edits to the values last read, saved or constructed.
      SeqNum = _seqNum;
      Act_Code = _act_Code;
      SubCode = _subCode;
      Description = _description;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;

    }
    /// <summary>
    /// Delete operation for SubAccount
    /// </summary>
    /// <param name="skipValidation">Optionally skip validation on the delete (default false)</param>
    /// <returns>A list of results of the operation</returns>

    public override OperationResponseList Delete(bool skipValidation = false) {
      OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this );
      Zenlavo.Model.Validation.IDataValidator dv = null;

      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {

          if (!skipValidation) {
            dv = this.GetDataValidator();
            mr.Validation = dv.Validate(ModelOperation.Delete);
          }

          // PostDelete runs whether or not the delete succeeded, so it must check mr.IsError
          // itself.
          if (!mr.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[SubAccount] WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

            SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            mr.AddResult("Delete", res);
            PostDelete(mr);
            if (!res.IsError) {
              // After a delete SeqNum is 0. Act_Code, SubCode and Description are kept, so a later
              // Save would insert them as a new row.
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
        mr.AddResult("Delete", ex);
      }
      return mr;
    } // end Delete

    /// <summary>
    /// ToString returns table name
    /// </summary>
    /// <returns>table name in String format</returns>
    public override string ToString() {
      return "SubAccount";
    }

    /// <summary>
    /// This just compares the primary key SeqNum of both instances
    /// if it is an instance of type SubAccount; otherwise, returns false
    /// </summary>
    /// <param name="obj">Another instance of type SubAccount to compare</param>
    /// <returns>true if both instances have the same Primary Key SeqNum; false otherwise</returns>
    public override bool Equals(object obj) {
      // Equality is by key only. All unsaved instances (SeqNum 0) are equal to each other.
      return obj != null && obj is SubAccount && ((SubAccount) obj).SeqNum == SeqNum;
    } // End Equals

    /// <summary>
    /// GetHashCode override the base object HashCode and returns the hash code for the Primary Key for this instance
    /// </summary>
    /// <returns>int hashcode of the Primary Key</returns>
    public override int GetHashCode() {
      // Hash is consistent with Equals. It changes when an insert assigns SeqNum.
      return SeqNum.GetHashCode();
    } // End GetHashCode

  } // end class SubAccount
} // end namespace Zenlavo.Model.Common
