/*
 * Maps rows of the APDetail table to objects that callers can load, edit, insert, update and
 * delete. Each instance holds every column twice: in the public properties, which callers change,
 * and in the private underscore fields, which keep the values last read or written. Save compares
 * the two copies so an UPDATE sets only the changed columns, then Refresh rereads the row so both
 * copies match the database again. The static readers add a WHERE clause to BASE_QUERY and build
 * each object through the reader constructor and Init. Each database method catches its own
 * exceptions, logs them, and returns an empty list, null, false or an error entry instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
namespace Zenlavo.Model.Common {
  public class APDetail : AbstractModel {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(APDetail).FullName);
    /// <summary>
    /// Also returned by DefaultFriendlyName.
    /// </summary>
    public static readonly string TABLE = "APDetail";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_APSeqNum = "APSeqNum";

    public static readonly string CN_Act = "Act";

    public static readonly string CN_Sub = "Sub";

    public static readonly string CN_Amt = "Amt";

    public static readonly string CN_Store_Loc = "Store_Loc";

    public static readonly string CN_APDetailComment = "APDetailComment";

    public static readonly string CN_GSTCodeSeqNum = "GSTCodeSeqNum";

    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";

    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    public static readonly string CN_GSTAmt = "GSTAmt";

    /// <summary>
    /// The two sizes used in the shown code are the VarChar parameter lengths for Act and
    /// APDetailComment on both insert and update.
    /// </summary>
    public static readonly int ACT_SIZE = 6;
    public static readonly int APDETAILCOMMENT_SIZE = 75;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    /// <summary>
    /// Init reads columns by position, so the order of this select list must match the ordinals 0
    /// to 12 there. The query ends with a space so a WHERE clause can be appended directly.
    /// WITH(NOLOCK) lets these reads see uncommitted rows.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [APDetail].[SeqNum],[APDetail].[APSeqNum],[APDetail].[Act],[APDetail].[Sub],[APDetail].[Amt],[APDetail].[Store_Loc],[APDetail].[APDetailComment],[APDetail].[GSTCodeSeqNum],[APDetail].[InsertedBy],[APDetail].[InsertedDateTime],[APDetail].[LastChangedBy],[APDetail].[LastChangedDateTime],[APDetail].[GSTAmt] FROM [dbo].[APDetail] WITH(NOLOCK) ";

    /// <summary>
    /// Cached copies of the last loaded or saved values. Save diffs the properties against these,
    /// and ResetFromCached copies them back into the properties.
    /// </summary>
    private int _seqNum;
    private int _aPSeqNum;
    private string _act;
    private int _sub;
    private double _amt;
    private int _store_Loc;
    private string _aPDetailComment;
    private int _gSTCodeSeqNum;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;
    private double? _gSTAmt;
    //-------------------------------------------------------------
    // ITable Interface
    //-------------------------------------------------------------
    public override Validation.IDataValidator GetDataValidator() {
      // A new validator is built on each call. Save and Delete call this only when skipValidation
      // is false.
      return new APDetailValidator(this);
    }
    //-------------------------------------------------------------
    // Model Extension
    //-------------------------------------------------------------
    public override string FriendlyNameOverride {
      get { return "Payable Detail"; }
    }
    public override string FriendlyIdentityOverride {
      get { return ""; }
    }
    /// <summary>
    /// Returns every detail row whose APSeqNum matches, not whose SeqNum matches. If a row fails
    /// partway through the read, the rows already added are still returned and the error is only
    /// logged.
    /// </summary>
    public static List<APDetail> GetAPDetails(int inAPSeqNum) {
      List<APDetail> result = new List<APDetail>();
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [APSeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", inAPSeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              result.Add(new APDetail(rs));
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
      }

      return result;

    }
    /// <summary>
    /// Like GetAPDetails, but for several parents at once: the IN clause is built on [APSeqNum],
    /// not on [SeqNum].
    /// </summary>
    public static List<APDetail> List(List<int> inSeqNums) {
      List<APDetail> result = new List<APDetail>();
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + " WHERE";
          // The helper adds the IN clause after " WHERE", using parameter names built from "@P".
          SqlHelper.AddSqlInClause(cmd, "@P", "[APSeqNum]", inSeqNums);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              result.Add(new APDetail(rs));
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
      }

      return result;

    }
    //-------------------------------------------------------------
    // Constructors and Instance Initialization
    //-------------------------------------------------------------
    public APDetail()
      : base() {
      // Each value is written to both the property and the cached field, so a new object starts
      // with no pending changes. Its SeqNum of 0 makes a later Save insert it.
      this.SeqNum = _seqNum = 0; this.APSeqNum = _aPSeqNum = 0; this.Act = _act = ""; this.Sub = _sub = 0; this.Amt = _amt = 0.0; this.Store_Loc = _store_Loc = 0; this.APDetailComment = _aPDetailComment = ""; this.GSTCodeSeqNum = _gSTCodeSeqNum = 0; this.InsertedBy = _insertedBy = ""; this.InsertedDateTime = _insertedDateTime = null; this.LastChangedBy = _lastChangedBy = ""; this.LastChangedDateTime = _lastChangedDateTime = null; this.GSTAmt = _gSTAmt = null;
      // Runs after all fields are set. The true argument is passed only from this constructor.
      AddOnInit(true);
    }
    //-------------------------------------------------------------
    public APDetail(APDetail apdetail, bool clearPrimaryKey = true)
      : this() {
      // If the source is null, the object stays as this() left it.
      if (apdetail != null) {
        // By default SeqNum stays 0, so saving the copy inserts a new row instead of updating the
        // source row.
        if (!clearPrimaryKey) {
          this.SeqNum = _seqNum = apdetail.SeqNum;
        }
        // The audit fields are copied too, into both copies, so the new object starts with no
        // pending changes.
        this.APSeqNum = _aPSeqNum = apdetail.APSeqNum; this.Act = _act = apdetail.Act; this.Sub = _sub = apdetail.Sub; this.Amt = _amt = apdetail.Amt; this.Store_Loc = _store_Loc = apdetail.Store_Loc; this.APDetailComment = _aPDetailComment = apdetail.APDetailComment; this.GSTCodeSeqNum = _gSTCodeSeqNum = apdetail.GSTCodeSeqNum; this.InsertedBy = _insertedBy = apdetail.InsertedBy; this.InsertedDateTime = _insertedDateTime = apdetail.InsertedDateTime; this.LastChangedBy = _lastChangedBy = apdetail.LastChangedBy; this.LastChangedDateTime = _lastChangedDateTime = apdetail.LastChangedDateTime; this.GSTAmt = _gSTAmt = apdetail.GSTAmt;
        AddOnInit(false);
      }
    }
    //-------------------------------------------------------------
    internal APDetail(SqlDataReader rs)
      : this() {
      // this() has already run AddOnInit(true), so a loaded object runs AddOnInit twice: first
      // with true, then with false.
      this.Init(rs);
      AddOnInit(false);
    }
    //-------------------------------------------------------------
    private void Init(SqlDataReader rs) {
      // Loads both copies from the current row, so the object matches the database. Only columns
      // 9, 11 and 12 are read as nullable. A NULL in any other column makes GetInt32 or GetString
      // throw, and the caller's catch logs it.
      this.SeqNum = _seqNum = rs.GetInt32(0); this.APSeqNum = _aPSeqNum = rs.GetInt32(1); this.Act = _act = rs.GetString(2).EvalStringIgnoreTab(); this.Sub = _sub = rs.GetInt32(3); this.Amt = _amt = rs.GetDouble(4); this.Store_Loc = _store_Loc = rs.GetInt32(5); this.APDetailComment = _aPDetailComment = rs.GetString(6).EvalStringIgnoreTab(); this.GSTCodeSeqNum = _gSTCodeSeqNum = rs.GetInt32(7); this.InsertedBy = _insertedBy = rs.GetString(8).EvalStringIgnoreTab(); this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(9); this.LastChangedBy = _lastChangedBy = rs.GetString(10).EvalStringIgnoreTab(); this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(11); this.GSTAmt = _gSTAmt = rs.GetNullableDouble(12);
    }
    //-------------------------------------------------------------
    public void Merge(APDetail apdetail) {
      if (apdetail != null) {
        // Only the properties are set, not the cached fields, so every copied value that differs
        // from the loaded one is written by the next Save. SeqNum is not copied, so the update
        // still targets this object's own row. The copied LastChangedDateTime is the value the
        // UPDATE checks against.
        this.APSeqNum = apdetail.APSeqNum; this.Act = apdetail.Act; this.Sub = apdetail.Sub; this.Amt = apdetail.Amt; this.Store_Loc = apdetail.Store_Loc; this.APDetailComment = apdetail.APDetailComment; this.GSTCodeSeqNum = apdetail.GSTCodeSeqNum; this.InsertedBy = apdetail.InsertedBy; this.InsertedDateTime = apdetail.InsertedDateTime; this.LastChangedBy = apdetail.LastChangedBy; this.LastChangedDateTime = apdetail.LastChangedDateTime; this.GSTAmt = apdetail.GSTAmt;
      }
      // Runs even when the argument is null.
      AddOnInit(false);
    }
    //-------------------------------------------------------------
    // Methods and Properties
    //-------------------------------------------------------------
    public int SeqNum { get; internal set; }
    public int APSeqNum { get; set; }
    public string Act { get; set; }
    public int Sub { get; set; }
    public double Amt { get; set; }
    public int Store_Loc { get; set; }
    public string APDetailComment { get; set; }
    public int GSTCodeSeqNum { get; set; }
    /// <summary>
    /// The audit columns can only be set from inside the assembly. Save never writes them, so their
    /// values come only from Refresh, the constructors, Merge and Delete.
    /// </summary>
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }
    public double? GSTAmt { get; set; }
    //-------------------------------------------------------------
    public override bool ExistsInDatabase {
      // A SeqNum of 0 means the object has never been saved or was cleared by Delete.
      get { return this.SeqNum != 0; }
    }
    public override bool IsInsert {
      get { return !this.ExistsInDatabase; }
    }
    //-------------------------------------------------------------
    public override string DefaultFriendlyIdentity {
      get {
        return this.SeqNum.ToString();
      }
    }
    //-------------------------------------------------------------
    public override string DefaultFriendlyName {
      get { return APDetail.TABLE; }
    }
    //-------------------------------------------------------------
    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList result = null;

      Validation.IDataValidator validator = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // Builds an UPDATE when the object has a SeqNum, otherwise an INSERT. PreSave,
          // validation and PostSave run in the same order on both paths.
          if (this.ExistsInDatabase) {
            result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            this.PreSave(result, skipValidation);
            // With validation on, any validation error makes result.IsError true, which skips the
            // SQL and PostSave.
            if (!skipValidation) {
              validator = this.GetDataValidator();
              result.Validation = validator.Validate(ModelOperation.Update);
            }
            if (!result.IsError) {
              // first controls the commas between SET items. columnsToSave records whether any
              // column differs from its cached value.
              Boolean first = true;
              Boolean columnsToSave = false;
              cmd.CommandText = "UPDATE [dbo].[APDetail] SET ";
              // Example: if Amt was loaded as 10.0 and set to 12.5 with nothing else changed, the
              // text becomes "UPDATE [dbo].[APDetail] SET [Amt]=@Amt WHERE [SeqNum]=@SeqNum AND
              // [LastChangedDateTime]=@LastChangedDateTime".
              if (_aPSeqNum != APSeqNum) {
                cmd.CommandText += (first ? "" : ",") + "[APSeqNum]=@APSeqNum";
                SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum);
                columnsToSave = true;
                first = false;
              }
              if (_act != Act) {
                cmd.CommandText += (first ? "" : ",") + "[Act]=@Act";
                SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, Act));
                columnsToSave = true;
                first = false;
              }
              if (_sub != Sub) {
                cmd.CommandText += (first ? "" : ",") + "[Sub]=@Sub";
                SqlHelper.AddWithValue(cmd, "@Sub", Sub);
                columnsToSave = true;
                first = false;
              }
              // Doubles are compared for exact equality, so any difference in value, however
              // small, is written.
              if (_amt != Amt) {
                cmd.CommandText += (first ? "" : ",") + "[Amt]=@Amt";
                SqlHelper.AddWithValue(cmd, "@Amt", Amt);
                columnsToSave = true;
                first = false;
              }
              if (_store_Loc != Store_Loc) {
                cmd.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
                SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                columnsToSave = true;
                first = false;
              }
              if (_aPDetailComment != APDetailComment) {
                cmd.CommandText += (first ? "" : ",") + "[APDetailComment]=@APDetailComment";
                SqlHelper.AddWithValue(cmd, "@APDetailComment", SqlDbType.VarChar, APDETAILCOMMENT_SIZE, EvalSqlString(false, true, APDetailComment));
                columnsToSave = true;
                first = false;
              }
              if (_gSTCodeSeqNum != GSTCodeSeqNum) {
                cmd.CommandText += (first ? "" : ",") + "[GSTCodeSeqNum]=@GSTCodeSeqNum";
                SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", GSTCodeSeqNum);
                columnsToSave = true;
                first = false;
              }
              // On the nullable type, changing between null and a value also counts as a change.
              if (GSTAmt != _gSTAmt) {
                cmd.CommandText += (first ? "" : ",") + "[GSTAmt]=@GSTAmt";
                SqlHelper.AddWithValue(cmd, "@GSTAmt", GSTAmt);
                columnsToSave = true;
                first = false;
              }
              // This is appended even when no column changed. In that case the text is never
              // executed.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              // The row matches only if LastChangedDateTime still equals this object's value. If
              // the row has changed in that column since it was loaded, the WHERE matches no row.
              // A null value needs IS NULL, because = never matches NULL in SQL.
              if (this.LastChangedDateTime == null) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With nothing changed, no SQL runs and no "Save" result is added, but PostSave
              // still runs.
              if (columnsToSave) {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                result.AddResult("Save", response);
                if (!response.IsError) {
                  // Rereads the row, which resets the cached fields and picks up any audit values
                  // the database set.
                  Refresh();
                }
              }
              this.PostSave(result, skipValidation);
            }
          } else {
            result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            this.PreSave(result, skipValidation);
            if (!skipValidation) {
              validator = this.GetDataValidator();
              result.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!result.IsError) {
              // SeqNum and the four audit columns are left out. SeqNum comes back as the identity
              // value, and the audit columns are filled from the database by the Refresh below.
              cmd.CommandText = "INSERT INTO [dbo].[APDetail] ([APSeqNum],[Act],[Sub],[Amt],[Store_Loc],[APDetailComment],[GSTCodeSeqNum],[GSTAmt]) VALUES (@APSeqNum,@Act,@Sub,@Amt,@Store_Loc,@APDetailComment,@GSTCodeSeqNum,@GSTAmt)";
              SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum);
              SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, Act));
              SqlHelper.AddWithValue(cmd, "@Sub", Sub);
              SqlHelper.AddWithValue(cmd, "@Amt", Amt);
              SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
              SqlHelper.AddWithValue(cmd, "@APDetailComment", SqlDbType.VarChar, APDETAILCOMMENT_SIZE, EvalSqlString(false, true, APDetailComment));
              SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", GSTCodeSeqNum);
              SqlHelper.AddWithValue(cmd, "@GSTAmt", GSTAmt);
              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              result.AddResult("Save", response);
              if (!response.IsError) {
                // SeqNum must be set before Refresh, because Refresh looks the row up by SeqNum.
                // It also makes ExistsInDatabase true, so the next Save updates the row.
                this.SeqNum = response.Identity;
                this.Refresh();
              }
              this.PostSave(result, skipValidation);
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        // result is still null only if the exception came before either branch built one. The
        // operation is then chosen the same way the branches choose it.
        if (result == null) {
          result = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        result.AddResult("Save", e);
      }

      return result;
    }
    //-------------------------------------------------------------
    public override bool Refresh() {
      bool result = false;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // Returns false without changing anything if no row with this SeqNum exists, for example
          // after another user deleted it.
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              this.Init(rs);
              result = true;
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        result = false;
      }
      return result;
    }
    //-------------------------------------------------------------
    static public APDetail Get(int SeqNum) {
      // Returns null when no row matches or when the read fails.
      APDetail result = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              result = new APDetail(rs);
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        result = null;//some errors may force this...
      }
      return result;
    }
    //-------------------------------------------------------------
    static public List<APDetail> Get(List<int> SeqNum) {
      // Looks up by the primary key SeqNum. This differs from List, which matches on APSeqNum.
      List<APDetail> result = new List<APDetail>();
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              result.Add(new APDetail(rs));
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        // Unlike GetAPDetails, an error here discards any rows already read.
        result = new List<APDetail>();//some errors may force this...
      }
      return result;
    }
    //-------------------------------------------------------------
    public void ResetFromCached() {
      // Discards unsaved edits by copying the cached values back into the properties, SeqNum and
      // audit fields included.
      this.SeqNum = _seqNum; this.APSeqNum = _aPSeqNum; this.Act = _act; this.Sub = _sub; this.Amt = _amt; this.Store_Loc = _store_Loc; this.APDetailComment = _aPDetailComment; this.GSTCodeSeqNum = _gSTCodeSeqNum; this.InsertedBy = _insertedBy; this.InsertedDateTime = _insertedDateTime; this.LastChangedBy = _lastChangedBy; this.LastChangedDateTime = _lastChangedDateTime; this.GSTAmt = _gSTAmt;
    }
    //-------------------------------------------------------------
    public override OperationResponseList Delete(bool skipValidation = false) {
      OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      Validation.IDataValidator validator = null;

      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          if (!skipValidation) {
            validator = this.GetDataValidator();
            result.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!result.IsError) {
            // Deletes by SeqNum alone. There is no LastChangedDateTime check here, unlike in the
            // update.
            cmd.CommandText = "DELETE FROM [dbo].[APDetail] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            result.AddResult("Delete", response);
            // PostDelete runs whether or not the delete succeeded.
            this.PostDelete(result);
            if (!response.IsError) {
              // Clearing SeqNum makes the object count as new, so a later Save would insert its
              // remaining data as a new row.
              this.SeqNum = this._seqNum = 0;
              this.InsertedBy = this._insertedBy = ""; this.InsertedDateTime = this._insertedDateTime = null; this.LastChangedBy = this._lastChangedBy = ""; this.LastChangedDateTime = this._lastChangedDateTime = null;
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        result.AddResult("Delete", e);
      }
      return result;
    }
    //-------------------------------------------------------------
    public override string ToString() {
      return "APDetail";
    }
    //-------------------------------------------------------------
    public override bool Equals(Object obj) {
      // Equality depends only on SeqNum, so all unsaved instances (SeqNum 0) are equal to each
      // other. GetHashCode uses the same key to stay consistent with this.
      return obj != null && obj is APDetail && ((APDetail)obj).SeqNum == this.SeqNum;
    }
    //-------------------------------------------------------------
    public override int GetHashCode() {
      return this.SeqNum.GetHashCode();
    }
  }
}
