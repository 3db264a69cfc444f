#define UseAspNetLogger

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common {
  /// <summary>
  /// Instance of the generic StyleType class
  /// </summary>
  public partial class StyleType : AbstractModel {

    private static readonly Logger LOG = LogManager.GetLogger(typeof(StyleType).FullName);

    /// <summary>
    /// Table name in database; for table maintenance only
    /// </summary>
    public static readonly string TABLE = "StyleType";
    
    /// <summary>
    /// Column-name constants. Each must match a column in BASE_QUERY.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";

    public static readonly string CN_Style = "Style";

    public static readonly string CN_InsertedBy = "InsertedBy";

    public static readonly string CN_InsertedDateTime = "InsertedDateTime";

    public static readonly string CN_LastChangedBy = "LastChangedBy";

    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    #region FIELD SIZE CONSTANTS
    
    /// <summary>
    /// Length in bytes of Style in database (80)
    /// </summary>
    public static readonly int STYLE_SIZE = 80;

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
    /// Base query for GetByQuery; this does a 'SELECT * FROM StyleType WHERE...'
    /// </summary>
    internal static string BASE_QUERY = "SELECT " + "[StyleType].[SeqNum],[StyleType].[Style],[StyleType].[InsertedBy],[StyleType].[InsertedDateTime],[StyleType].[LastChangedBy],[StyleType].[LastChangedDateTime] FROM [dbo].[StyleType] WITH(NOLOCK) ";
    #endregion


    #region NEW INSTANCE CONSTRUCTORS AND INIT

    /// <summary>
    /// Default constructor
    /// </summary>
    public StyleType() {
      // The properties and their backing fields start out equal. Save compares the two to decide
      // which columns to update.

      // SeqNum 0 marks an instance that has not been saved, so ExistsInDatabase is false and Save
      // will insert.
      _seqNum = SeqNum = 0;
      _style = Style = "";
      _insertedBy = InsertedBy = "";
      _insertedDateTime = InsertedDateTime = null;
      _lastChangedBy = LastChangedBy = "";
      _lastChangedDateTime = LastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="styletype">StyleType to copy</param>
    /// <param name="clearPrimaryKey"> True to reset primary key </param>
    public StyleType(StyleType styletype, bool clearPrimaryKey = true) : this() {
      // A null source leaves the defaults from this() in place.
      if (styletype != null) {
        // By default the copy gets SeqNum 0, so saving it inserts a new row instead of updating
        // the source row.
        if (!clearPrimaryKey) {
          _seqNum = SeqNum = styletype.SeqNum;
        }
        // Backing fields are copied too, so the copy starts with no pending changes.
        _style = Style = styletype.Style;
        _insertedBy = InsertedBy = styletype.InsertedBy;
        _insertedDateTime = InsertedDateTime = styletype.InsertedDateTime;
        _lastChangedBy = LastChangedBy = styletype.LastChangedBy;
        _lastChangedDateTime = LastChangedDateTime = styletype.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Internal use constructed based a sql DataReader
    /// </summary>
    /// <param name="rs">SqlDataReader Recordset/Row</param>
    internal StyleType(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Init method called by Constructor; defining it this way to optionally allow it to be 'overridden'
    /// in the partial class
    /// </summary>
    /// <param name="rs"></param>
    private void Init(SqlDataReader rs) {
      // GetString throws on a database NULL, so the string columns here must be non-null. The
      // dates use the nullable helper and may be null.
      _seqNum = SeqNum = rs.GetInt32(0);
      _style = Style = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 3);
      _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
    }

    /// <summary>
    /// Init/Merge savemethod called by Constructor or others
    /// </summary>
    /// <param name="styletype"></param>
    public void Merge(StyleType styletype) {
      // Only the properties change, not the backing fields. Merged values therefore count as
      // changes on the next Save. SeqNum is never merged.
      if (styletype != null) {
        Style = styletype.Style;
        InsertedBy = styletype.InsertedBy;
        InsertedDateTime = styletype.InsertedDateTime;
        LastChangedBy = styletype.LastChangedBy;
        LastChangedDateTime = styletype.LastChangedDateTime;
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

    private string _style;
    /// <summary>
    /// Style VarChar(80)
    /// </summary>
    
    public string Style { get; set; }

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
    /// Save operation for StyleType; this method is similar to Insert but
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

              cmd.CommandText = "UPDATE [dbo].[StyleType] SET ";


              // Only columns whose property differs from the backing field go into SET. Style is
              // the only column this class ever writes on update.
              if( Style != _style ) {
                cmd.CommandText += (firstSet ? "" : ",") + "[Style]=@Style";
                SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.StyleType.STYLE_SIZE,
                      EvalSqlString(false, true, Style) ); //not null:undefined  allow empty:default/legacy 
                changesMade = true;
                firstSet = false;
              }

              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

              // Optimistic concurrency: the update only matches if LastChangedDateTime is still
              // what was read. A NULL value needs IS NULL, because "= NULL" never matches in SQL.
              if (!this.LastChangedDateTime.HasValue) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
              }

              // With no changed columns the UPDATE is never run, but PostSave still runs.
              if (changesMade) {
                // One affected row is expected. Zero rows means the row was changed by someone
                // else or deleted since it was read.
                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                mr.AddResult("Save", res);
                if (!res.IsError) {
                  // Reloading copies the new LastChangedDateTime and the other server-set values
                  // into both properties and backing fields. A later Save then compares against
                  // the saved state.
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
              // Only Style is inserted. SeqNum comes from the identity column, and the audit
              // columns are left to the database.
              cmd.CommandText = "INSERT INTO [dbo].[StyleType] ([Style]) VALUES (@Style)";

              SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, Zenlavo.Model.Common.StyleType.STYLE_SIZE,
                      EvalSqlString(false, true, Style) ); //not null:undefined  allow empty:default/legacy 

              SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              mr.AddResult("Save", res);
             if (!res.IsError) {
               // The new identity must be set before Refresh, because Refresh selects by SeqNum.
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
    /// Refreshes an instance of class StyleType from the database
    /// This will execute a query which selects itself based on the Primary Key (SeqNum)
    /// </summary>
    /// <returns>True if row was found in database, False otherwise</returns> 
    public override bool Refresh() {
      bool success = false;
      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          // If no row matches, nothing is changed and false is returned. Errors are logged and
          // also return false.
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
    /// Static method which returns instance of StyleType based on the Primary Key
    /// </summary>
    ///<param name="SeqNum">SeqNum</param>
    public static StyleType Get(int SeqNum) {
      // Returns null both when no row matches and when the query fails.
      StyleType res = null;

      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              res = new StyleType(rs);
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
    /// Static method which returns instances of StyleType based on a list of Primary Keys
    /// </summary>
    ///<param name="SeqNum">SeqNum</param>
    public static List<StyleType> Get( List<int> SeqNum ) {
      List<StyleType> res = new List<StyleType>();

      try {
        using( SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand ) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false );
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              res.Add( new StyleType(rs) );
            }
          }
        }
      } catch (Exception ex) {
        LOG.Error(ex);
        // On failure the result is an empty list, never null, so callers cannot tell an error from
        // no matches.
        res = new List<StyleType>();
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
      Style = _style;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;

    }
    /// <summary>
    /// Delete operation for StyleType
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

          // PostDelete runs whether or not the delete succeeded. Overrides must check mr.IsError
          // themselves.
          if (!mr.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[StyleType] WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

            SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            mr.AddResult("Delete", res);
            PostDelete(mr);
            if (!res.IsError) {
              // After a delete SeqNum is 0, so Style is kept and a later Save would insert it
              // again as a new row.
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
      return "StyleType";
    }

    /// <summary>
    /// This just compares the primary key SeqNum of both instances
    /// if it is an instance of type StyleType; otherwise, returns false
    /// </summary>
    /// <param name="obj">Another instance of type StyleType to compare</param>
    /// <returns>true if both instances have the same Primary Key SeqNum; false otherwise</returns>
    public override bool Equals(object obj) {
      // Equality is by key only. Every unsaved instance (SeqNum 0) equals every other unsaved one.
      return obj != null && obj is StyleType && ((StyleType) obj).SeqNum == SeqNum;
    } // End Equals

    /// <summary>
    /// GetHashCode override the base object HashCode and returns the hash code for the Primary Key for this instance
    /// </summary>
    /// <returns>int hashcode of the Primary Key</returns>
    public override int GetHashCode() {
      // Hash is consistent with Equals. SeqNum changes after insert, so don't hold unsaved
      // instances in hash sets across a Save.
      return SeqNum.GetHashCode();
    } // End GetHashCode

    /// <summary>
    /// GetDataValidator returns the validator for this model class
    /// </summary>
    /// <returns>The IDataValidator specific to the class StyleType</returns>
    public override Zenlavo.Model.Validation.IDataValidator GetDataValidator() {
      return new Zenlavo.Model.Validation.Common.StyleTypeValidator(this);
    }

  } // end class StyleType
} // end namespace Zenlavo.Model.Common
