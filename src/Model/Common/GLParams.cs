/*
 * Maps one row of dbo.GLParams to an object. The row holds nullable integer boundaries that split
 * general-ledger account codes into consecutive ranges. Every load path writes each value twice:
 * once to a public property and once to a private underscore field. The field is the last-known
 * database state, so Save sends an UPDATE only for properties that now differ from it. The UPDATE
 * is guarded by the loaded LastChangedDateTime, and Refresh then reloads both copies from the row.
 * Static members fetch rows by key, by key list or as the first row. BeginRange, EndRange and
 * GetAccountType keep that first row's values in static fields and classify an account code by the
 * boundary pair it falls between.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
  /* Global Params (GLParams) */
  public class GLParams : AbstractModel {

    // Variables
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GLParams).FullName);
    
    // Table Attributes
    public static readonly string TABLE = "GLParams";
    /// <summary>
    /// Column-name constants; they match the columns named in BASE_QUERY and in the UPDATE and
    /// INSERT text built by Save.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_CurrentAssets = "CurrentAssets";
    public static readonly string CN_FixedAssets = "FixedAssets";
    public static readonly string CN_OtherAssets = "OtherAssets";
    public static readonly string CN_CurrentLiabilities = "CurrentLiabilities";
    public static readonly string CN_LongTermLiabilities = "LongTermLiabilities";
    public static readonly string CN_OtherLiabilities = "OtherLiabilities";
    public static readonly string CN_CapitalAccounts = "CapitalAccounts";
    public static readonly string CN_SalesIncome = "SalesIncome";
    public static readonly string CN_CostOfSales = "CostOfSales";
    public static readonly string CN_ExpenseAccount = "ExpenseAccount";
    public static readonly string CN_MiscIncome = "MiscIncome";
    public static readonly string CN_MiscExpense = "MiscExpense";
    public static readonly string CN_ProvisionForTax = "ProvisionForTax";
    public static readonly string CN_EndingParam = "EndingParam";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    
    // Field Attributes
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    
    // Common Queries
    internal static string BASE_QUERY = "SELECT [GLParams].[SeqNum],[GLParams].[CurrentAssets],[GLParams].[FixedAssets],[GLParams].[OtherAssets],[GLParams].[CurrentLiabilities],[GLParams].[LongTermLiabilities],[GLParams].[OtherLiabilities],[GLParams].[CapitalAccounts],[GLParams].[SalesIncome],[GLParams].[CostOfSales],[GLParams].[ExpenseAccount],[GLParams].[MiscIncome],[GLParams].[MiscExpense],[GLParams].[ProvisionForTax],[GLParams].[EndingParam],[GLParams].[InsertedBy],[GLParams].[InsertedDateTime],[GLParams].[LastChangedBy],[GLParams].[LastChangedDateTime] FROM [dbo].[GLParams] WITH(NOLOCK) ";
    
    #region Constructors
    /// <summary>
    /// Starts every load path with SeqNum 0, so ExistsInDatabase is false and a Save of this object
    /// inserts. Each property and its snapshot field get the same empty value, so nothing yet
    /// counts as changed. AddOnInit receives true only here; the other load paths pass false.
    /// </summary>
    public GLParams() {
      SeqNum = _seqNum = 0;
      CurrentAssets = _currentAssets = default(int?);
      FixedAssets = _fixedAssets = default(int?);
      OtherAssets = _otherAssets = default(int?);
      CurrentLiabilities = _currentLiabilities = default(int?);
      LongTermLiabilities = _longTermLiabilities = default(int?);
      OtherLiabilities = _otherLiabilities = default(int?);
      CapitalAccounts = _capitalAccounts = default(int?);
      SalesIncome = _salesIncome = default(int?);
      CostOfSales = _costOfSales = default(int?);
      ExpenseAccount = _expenseAccount = default(int?);
      MiscIncome = _miscIncome = default(int?);
      MiscExpense = _miscExpense = default(int?);
      ProvisionForTax = _provisionForTax = default(int?);
      EndingParam = _endingParam = default(int?);
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = default(DateTime?);
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
      AddOnInit(true);
    }
    /// <summary>
    /// By default the copy keeps SeqNum 0, so saving it inserts a new row with the same boundaries.
    /// With clearPrimaryKey false it shares the source's key and would update that row. Values go
    /// into both the properties and the snapshots, so the copy starts with no pending changes. A
    /// null source leaves the default object, and the AddOnInit(false) call is skipped.
    /// </summary>
    public GLParams(GLParams glparams, bool clearPrimaryKey = true) : this() {
      if(glparams != null) {
        if (!clearPrimaryKey) {
          SeqNum = _seqNum = glparams.SeqNum;
        }
        CurrentAssets = _currentAssets = glparams.CurrentAssets;
        FixedAssets = _fixedAssets = glparams.FixedAssets;
        OtherAssets = _otherAssets = glparams.OtherAssets;
        CurrentLiabilities = _currentLiabilities = glparams.CurrentLiabilities;
        LongTermLiabilities = _longTermLiabilities = glparams.LongTermLiabilities;
        OtherLiabilities = _otherLiabilities = glparams.OtherLiabilities;
        CapitalAccounts = _capitalAccounts = glparams.CapitalAccounts;
        SalesIncome = _salesIncome = glparams.SalesIncome;
        CostOfSales = _costOfSales = glparams.CostOfSales;
        ExpenseAccount = _expenseAccount = glparams.ExpenseAccount;
        MiscIncome = _miscIncome = glparams.MiscIncome;
        MiscExpense = _miscExpense = glparams.MiscExpense;
        ProvisionForTax = _provisionForTax = glparams.ProvisionForTax;
        EndingParam = _endingParam = glparams.EndingParam;
        InsertedBy = _insertedBy = glparams.InsertedBy;
        InsertedDateTime = _insertedDateTime = glparams.InsertedDateTime;
        LastChangedBy = _lastChangedBy = glparams.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = glparams.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Expects the reader to be positioned on a row of BASE_QUERY's result; Init reads that row's
    /// columns by ordinal.
    /// </summary>
    internal GLParams(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Ordinals 0 to 18 must follow BASE_QUERY's column order exactly; reordering that SELECT
    /// without changing these indexes loads values into the wrong properties. Writing both the
    /// property and the snapshot discards any unsaved edits and makes the object match the row.
    /// </summary>
    private void Init(SqlDataReader rs) {
      SeqNum = _seqNum = rs.GetInt32(0);
      CurrentAssets = _currentAssets = SqlHelper.GetNullableInt(rs, 1);
      FixedAssets = _fixedAssets = SqlHelper.GetNullableInt(rs, 2);
      OtherAssets = _otherAssets = SqlHelper.GetNullableInt(rs, 3);
      CurrentLiabilities = _currentLiabilities = SqlHelper.GetNullableInt(rs, 4);
      LongTermLiabilities = _longTermLiabilities = SqlHelper.GetNullableInt(rs, 5);
      OtherLiabilities = _otherLiabilities = SqlHelper.GetNullableInt(rs, 6);
      CapitalAccounts = _capitalAccounts = SqlHelper.GetNullableInt(rs, 7);
      SalesIncome = _salesIncome = SqlHelper.GetNullableInt(rs, 8);
      CostOfSales = _costOfSales = SqlHelper.GetNullableInt(rs, 9);
      ExpenseAccount = _expenseAccount = SqlHelper.GetNullableInt(rs, 10);
      MiscIncome = _miscIncome = SqlHelper.GetNullableInt(rs, 11);
      MiscExpense = _miscExpense = SqlHelper.GetNullableInt(rs, 12);
      ProvisionForTax = _provisionForTax = SqlHelper.GetNullableInt(rs, 13);
      EndingParam = _endingParam = SqlHelper.GetNullableInt(rs, 14);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 16);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 18);
    }
    #endregion Constructors

    /// <summary>
    /// Copies only into the public properties, not the snapshots, so every merged boundary that
    /// differs from the loaded value becomes part of the next UPDATE. SeqNum is not copied. The
    /// four audit values are copied, but Save never writes them. AddOnInit(false) runs even when
    /// the source is null.
    /// </summary>
    public void Merge(GLParams glparams) {
      if (glparams != null) {
        CurrentAssets = glparams.CurrentAssets;
        FixedAssets = glparams.FixedAssets;
        OtherAssets = glparams.OtherAssets;
        CurrentLiabilities = glparams.CurrentLiabilities;
        LongTermLiabilities = glparams.LongTermLiabilities;
        OtherLiabilities = glparams.OtherLiabilities;
        CapitalAccounts = glparams.CapitalAccounts;
        SalesIncome = glparams.SalesIncome;
        CostOfSales = glparams.CostOfSales;
        ExpenseAccount = glparams.ExpenseAccount;
        MiscIncome = glparams.MiscIncome;
        MiscExpense = glparams.MiscExpense;
        ProvisionForTax = glparams.ProvisionForTax;
        EndingParam = glparams.EndingParam;
        InsertedBy = glparams.InsertedBy;
        InsertedDateTime = glparams.InsertedDateTime;
        LastChangedBy = glparams.LastChangedBy;
        LastChangedDateTime = glparams.LastChangedDateTime;
      }
      AddOnInit(false);
    }
    /// <summary>
    /// Identity key; 0 is the "not stored" marker used by ExistsInDatabase, Equals and the static
    /// range caches.
    /// </summary>
    public int SeqNum { get; internal set; }

    public int? CurrentAssets { get; set; }

    public int? FixedAssets { get; set; }

    public int? OtherAssets { get; set; }

    public int? CurrentLiabilities { get; set; }

    public int? LongTermLiabilities { get; set; }

    public int? OtherLiabilities { get; set; }

    public int? CapitalAccounts { get; set; }

    public int? SalesIncome { get; set; }

    public int? CostOfSales { get; set; }

    public int? ExpenseAccount { get; set; }

    public int? MiscIncome { get; set; }

    public int? MiscExpense { get; set; }

    public int? ProvisionForTax { get; set; }

    public int? EndingParam { get; set; }

    /// <summary>
    /// These four audit properties are only filled from the row by Init; neither the UPDATE nor the
    /// INSERT built in Save writes them.
    /// </summary>
    public string InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public string LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    // Properties
    public override bool ExistsInDatabase { get { return SeqNum != 0; } }

    /// <summary>
    /// An object whose SeqNum is 0 goes down Save's INSERT path.
    /// </summary>
    public override bool IsInsert { get { return !ExistsInDatabase; } }

    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }

    public override string DefaultFriendlyName { get { return TABLE; } }

    /// <summary>
    /// Snapshot fields hold the values as last loaded or saved. Save compares the properties
    /// against them to pick UPDATE columns, and ResetFromCached copies them back over the
    /// properties.
    /// </summary>
    private int _seqNum;
    private int? _currentAssets;
    private int? _fixedAssets;
    private int? _otherAssets;
    private int? _currentLiabilities;
    private int? _longTermLiabilities;
    private int? _otherLiabilities;
    private int? _capitalAccounts;
    private int? _salesIncome;
    private int? _costOfSales;
    private int? _expenseAccount;
    private int? _miscIncome;
    private int? _miscExpense;
    private int? _provisionForTax;
    private int? _endingParam;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #region Save/Refresh/Equals/etc.
    /// <summary>
    /// First picks UPDATE or INSERT from ExistsInDatabase, then follows the same order on both
    /// paths: PreSave, validation unless skipped, SQL, Refresh on success, PostSave. Any exception
    /// is logged and added to the returned list rather than thrown, so callers must inspect the
    /// result.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList retList = null;
      IDataValidator validator = null;
      try {
        using (SqlCommand command = DbLogon.SqlCommand) {
          if (ExistsInDatabase) {
            retList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(retList, skipValidation);
            if (!skipValidation) {
              validator = GetDataValidator();
              retList.Validation = validator.Validate(ModelOperation.Update);
            }
            // A validation or PreSave error stops here: no SQL runs and PostSave is not called.
            if (!retList.IsError) {
            // firstField decides whether a comma precedes the next assignment. updateRequired
            // records whether any column was added at all.
            bool firstField = true;
            bool updateRequired = false;
            command.CommandText = "UPDATE [dbo].[GLParams] SET ";
            // Lifted nullable comparison: null versus null counts as equal, and null versus a
            // value counts as different. Example: loaded 1000 and now 1100 makes the text "UPDATE
            // [dbo].[GLParams] SET [CurrentAssets]=@CurrentAssets".
            if (CurrentAssets != _currentAssets) {
              command.CommandText += (firstField ? "" : ",") + "[CurrentAssets]=@CurrentAssets";
              SqlHelper.AddWithValue(command, "@CurrentAssets", CurrentAssets);
              updateRequired = true;
              firstField = false;
            }
            if (FixedAssets != _fixedAssets) {
              command.CommandText += (firstField ? "" : ",") + "[FixedAssets]=@FixedAssets";
              SqlHelper.AddWithValue(command, "@FixedAssets", FixedAssets);
              updateRequired = true;
              firstField = false;
            }
            if (OtherAssets != _otherAssets) {
              command.CommandText += (firstField ? "" : ",") + "[OtherAssets]=@OtherAssets";
              SqlHelper.AddWithValue(command, "@OtherAssets", OtherAssets);
              updateRequired = true;
              firstField = false;
            }
            if (CurrentLiabilities != _currentLiabilities) {
              command.CommandText += (firstField ? "" : ",") + "[CurrentLiabilities]=@CurrentLiabilities";
              SqlHelper.AddWithValue(command, "@CurrentLiabilities", CurrentLiabilities);
              updateRequired = true;
              firstField = false;
            }
            if (LongTermLiabilities != _longTermLiabilities) {
              command.CommandText += (firstField ? "" : ",") + "[LongTermLiabilities]=@LongTermLiabilities";
              SqlHelper.AddWithValue(command, "@LongTermLiabilities", LongTermLiabilities);
              updateRequired = true;
              firstField = false;
            }
            if (OtherLiabilities != _otherLiabilities) {
              command.CommandText += (firstField ? "" : ",") + "[OtherLiabilities]=@OtherLiabilities";
              SqlHelper.AddWithValue(command, "@OtherLiabilities", OtherLiabilities);
              updateRequired = true;
              firstField = false;
            }
            if (CapitalAccounts != _capitalAccounts) {
              command.CommandText += (firstField ? "" : ",") + "[CapitalAccounts]=@CapitalAccounts";
              SqlHelper.AddWithValue(command, "@CapitalAccounts", CapitalAccounts);
              updateRequired = true;
              firstField = false;
            }
            if (SalesIncome != _salesIncome) {
              command.CommandText += (firstField ? "" : ",") + "[SalesIncome]=@SalesIncome";
              SqlHelper.AddWithValue(command, "@SalesIncome", SalesIncome);
              updateRequired = true;
              firstField = false;
            }
            if (CostOfSales != _costOfSales) {
              command.CommandText += (firstField ? "" : ",") + "[CostOfSales]=@CostOfSales";
              SqlHelper.AddWithValue(command, "@CostOfSales", CostOfSales);
              updateRequired = true;
              firstField = false;
            }
            if (ExpenseAccount != _expenseAccount) {
              command.CommandText += (firstField ? "" : ",") + "[ExpenseAccount]=@ExpenseAccount";
              SqlHelper.AddWithValue(command, "@ExpenseAccount", ExpenseAccount);
              updateRequired = true;
              firstField = false;
            }
            if (MiscIncome != _miscIncome) {
              command.CommandText += (firstField ? "" : ",") + "[MiscIncome]=@MiscIncome";
              SqlHelper.AddWithValue(command, "@MiscIncome", MiscIncome);
              updateRequired = true;
              firstField = false;
            }
            if (MiscExpense != _miscExpense) {
              command.CommandText += (firstField ? "" : ",") + "[MiscExpense]=@MiscExpense";
              SqlHelper.AddWithValue(command, "@MiscExpense", MiscExpense);
              updateRequired = true;
              firstField = false;
            }
            if (ProvisionForTax != _provisionForTax) {
              command.CommandText += (firstField ? "" : ",") + "[ProvisionForTax]=@ProvisionForTax";
              SqlHelper.AddWithValue(command, "@ProvisionForTax", ProvisionForTax);
              updateRequired = true;
              firstField = false;
            }
            if (EndingParam != _endingParam) {
              command.CommandText += (firstField ? "" : ",") + "[EndingParam]=@EndingParam";
              SqlHelper.AddWithValue(command, "@EndingParam", EndingParam);
              updateRequired = true;
              firstField = false;
            }
            // The WHERE clause is appended even when no column changed; in that case
            // updateRequired stays false and the command is never executed.
            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
            // SQL comparison with NULL is never true, so a null timestamp needs IS NULL. The row
            // matches only while its LastChangedDateTime still equals the loaded value, so an
            // intervening change by someone else leaves no row to update.
            if (LastChangedDateTime == null) {
              command.CommandText += "AND [LastChangedDateTime] IS NULL";
            }
            else {
              command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
              SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
            }
            // After a successful update, Refresh reloads properties and snapshots. The object then
            // mirrors the stored row, including audit columns this statement never sets.
            if (updateRequired) {
              SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
              retList.AddResult("Save", sqlResponse);
              if (!sqlResponse.IsError) {
                Refresh();
              }
            }
              // PostSave runs whether the UPDATE failed, succeeded or was skipped because nothing
              // changed.
              PostSave(retList, skipValidation);
            }
          }
          else {
            // The insert path sends all fourteen boundary columns, nulls included, and leaves
            // SeqNum and the audit columns to the database.
            retList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(retList, skipValidation);
            if (!skipValidation) {
              validator = GetDataValidator();
              retList.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!retList.IsError) {
              command.CommandText = "INSERT INTO [dbo].[GLParams] ([CurrentAssets],[FixedAssets],[OtherAssets],[CurrentLiabilities],[LongTermLiabilities],[OtherLiabilities],[CapitalAccounts],[SalesIncome],[CostOfSales],[ExpenseAccount],[MiscIncome],[MiscExpense],[ProvisionForTax],[EndingParam]) VALUES (@CurrentAssets,@FixedAssets,@OtherAssets,@CurrentLiabilities,@LongTermLiabilities,@OtherLiabilities,@CapitalAccounts,@SalesIncome,@CostOfSales,@ExpenseAccount,@MiscIncome,@MiscExpense,@ProvisionForTax,@EndingParam)";
              SqlHelper.AddWithValue(command, "@CurrentAssets", CurrentAssets);
              SqlHelper.AddWithValue(command, "@FixedAssets", FixedAssets);
              SqlHelper.AddWithValue(command, "@OtherAssets", OtherAssets);
              SqlHelper.AddWithValue(command, "@CurrentLiabilities", CurrentLiabilities);
              SqlHelper.AddWithValue(command, "@LongTermLiabilities", LongTermLiabilities);
              SqlHelper.AddWithValue(command, "@OtherLiabilities", OtherLiabilities);
              SqlHelper.AddWithValue(command, "@CapitalAccounts", CapitalAccounts);
              SqlHelper.AddWithValue(command, "@SalesIncome", SalesIncome);
              SqlHelper.AddWithValue(command, "@CostOfSales", CostOfSales);
              SqlHelper.AddWithValue(command, "@ExpenseAccount", ExpenseAccount);
              SqlHelper.AddWithValue(command, "@MiscIncome", MiscIncome);
              SqlHelper.AddWithValue(command, "@MiscExpense", MiscExpense);
              SqlHelper.AddWithValue(command, "@ProvisionForTax", ProvisionForTax);
              SqlHelper.AddWithValue(command, "@EndingParam", EndingParam);
              // SeqNum must take the new identity before Refresh, because Refresh selects by
              // SeqNum. Init then sets _seqNum from the reloaded row.
              SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
              retList.AddResult("Save", sqlResponse);
              if (!sqlResponse.IsError) {
                // Update variables with new data;
                SeqNum = sqlResponse.Identity;
                Refresh();
              }
              PostSave(retList, skipValidation);
            }
          }
        }
      }
      catch (Exception hwAn) {
        LOG.Error(hwAn);
        // Covers an exception thrown before retList existed, for example while obtaining the
        // command. The operation is then inferred from ExistsInDatabase.
        if (retList == null) retList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        retList.AddResult("Save", hwAn);
      }
      return retList;
    }

    /// <summary>
    /// Returns false when no row has this SeqNum, leaving the object untouched. It also returns
    /// false on any exception, which is logged. On success, unsaved edits are overwritten.
    /// </summary>
    public override bool Refresh() {
      bool retVal = false;
      try {
        using (SqlCommand command = DbLogon.SqlCommand) {
          command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
          using (SqlDataReader rs = command.ExecuteReader()) {
            if (rs.Read()) {
              Init(rs);
              retVal = true;
            }
          }
        }
      }
      catch (Exception hwAn) {
        LOG.Error(hwAn);
        retVal = false;
      }
      return retVal;
    }

    /// <summary>
    /// Returns null both for a missing row and for any error; errors are only logged, so callers
    /// cannot tell the two apart.
    /// </summary>
    public static GLParams Get(int SeqNum) {
      GLParams retVal = null;
      try {
        using (SqlCommand command = DbLogon.SqlCommand) {
          command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
          using (SqlDataReader rs = command.ExecuteReader()) {
            if (rs.Read()) {
              retVal = new GLParams(rs);
            }
          }
        }
      }
      catch (Exception hwAn) {
        LOG.Error(hwAn);
        retVal = null;
      }
      return retVal;
    }

    /// <summary>
    /// AddSqlInClause adds the condition on [SeqNum] for the supplied keys after "WHERE ". There is
    /// no ORDER BY, so result order is not tied to input order. On error an empty list comes back,
    /// the same as for no matches.
    /// </summary>
    public static List<GLParams> Get(List<int> SeqNum) {
      var retVal = new List<GLParams>();
      try {
        using (SqlCommand command = DbLogon.SqlCommand) {
          command.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum, false, false);
          using (SqlDataReader rs = command.ExecuteReader()) {
            while (rs.Read()) {
              retVal.Add(new GLParams(rs));
            }
          }
        }
      }
      catch (Exception hwAn) {
        LOG.Error(hwAn);
        retVal = new List<GLParams>();
      }
      return retVal;
    }

    /// <summary>
    /// Discards unsaved edits by copying every snapshot back. A Save right after finds no differing
    /// column and executes nothing.
    /// </summary>
    public void ResetFromCached() {
      SeqNum = _seqNum;
      CurrentAssets = _currentAssets;
      FixedAssets = _fixedAssets;
      OtherAssets = _otherAssets;
      CurrentLiabilities = _currentLiabilities;
      LongTermLiabilities = _longTermLiabilities;
      OtherLiabilities = _otherLiabilities;
      CapitalAccounts = _capitalAccounts;
      SalesIncome = _salesIncome;
      CostOfSales = _costOfSales;
      ExpenseAccount = _expenseAccount;
      MiscIncome = _miscIncome;
      MiscExpense = _miscExpense;
      ProvisionForTax = _provisionForTax;
      EndingParam = _endingParam;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Validation gates the DELETE. PostDelete runs once the result is recorded, whether or not the
    /// statement failed.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false) {
      OperationResponseList retList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using (SqlCommand command = DbLogon.SqlCommand) {
          if (!skipValidation) {
            validator = GetDataValidator();
            retList.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!retList.IsError) {

                // Add DELETE command text and parameters
          command.CommandText = "DELETE FROM [dbo].[GLParams] WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
          SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
          retList.AddResult("Delete", sqlResponse);
          PostDelete(retList);
          if (!sqlResponse.IsError) {
            // On success the key and audit values are cleared but the fourteen boundaries are
            // kept. A later Save therefore inserts a new row holding the same boundaries.
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = default(DateTime?);
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = default(DateTime?);

          }
            
          }
        }
      }
      catch (Exception hwAn) {
        LOG.Error(hwAn);
        retList.AddResult("Delete", hwAn);
      }
      return retList;
    }
    /// <summary>
    /// Returns the table name, not any field values.
    /// </summary>
    public override string ToString() {
      return "GLParams";
    }

    /// <summary>
    /// Identity is the key alone, so two unsaved objects (both SeqNum 0) are equal; GetHashCode
    /// agrees by hashing the same key.
    /// </summary>
    public override bool Equals(object obj) {
      return obj != null && obj is GLParams && ((GLParams)obj).SeqNum == SeqNum;
    }
    public override int GetHashCode() {
      return SeqNum.GetHashCode();
    }
    #endregion

    #region Custom

    #region Static Methods & Variables
    /// <summary>
    /// Caches the first row's CurrentAssets; 0 doubles as "not loaded". If that value is null, or
    /// the lookup yields nothing, the query repeats on every read.
    /// </summary>
    private static int _beginRange = 0;
    public static int BeginRange {
      get {
        if (_beginRange == 0) {
          GLParams glp = GLParams.Get();
          if (glp != null) {
            if (glp.CurrentAssets != null) {
              _beginRange = (int) glp.CurrentAssets;
            }
          }
        }
        return _beginRange;
      }
    }

    /// <summary>
    /// Same caching as BeginRange, using EndingParam as the upper bound of the whole account-code
    /// span.
    /// </summary>
    private static int _endRange = 0;
    public static int EndRange {
      get {
        if (_endRange == 0) {
          GLParams glp = GLParams.Get();
          if (glp != null) {
            if (glp.EndingParam != null) {
              _endRange = (int)glp.EndingParam;
            }
          }
        }
        return _endRange;
      }
    }

   

    #endregion Static Methods & Variables

    #region Misc Methods

    public override IDataValidator GetDataValidator() {
      return new GLParamsValidator(this);
    }

    #endregion Misc Methods

    #endregion Custom


    /// <summary>
    /// "Top 1" has no ORDER BY, so which row is chosen isn't fixed when several exist. On an empty
    /// table ExecuteScalar returns null, and unboxing it to int throws here uncaught. The second
    /// lookup goes through Get(int), which returns null on error.
    /// </summary>
    public static GLParams Get() {
      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = @"Select Top 1 [SeqNum] From GLParams";
        return Get((int)cmd.ExecuteScalar());

      }
    }

    /// <summary>
    /// Loaded once and kept for the process lifetime; later edits to GLParams are not seen by
    /// GetAccountType.
    /// </summary>
    private static GLParams _glParams = null;
    /// <summary>
    /// Each range runs from its boundary, inclusive, up to the next boundary, exclusive, and every
    /// check runs in turn, so a later match overwrites an earlier one. Any exception is swallowed:
    /// a non-numeric code, a null boundary's .Value, or a null _glParams. The method then returns
    /// whatever had been assigned, which is Unknown if nothing matched. Example: boundaries 1000,
    /// 1500 and 1800 give "1499" → CurrentAssets and "1500" → FixedAssets.
    /// </summary>
    public static AccountCodeType GetAccountType(String inActCode) {
      AccountCodeType retVal = AccountCodeType.Unknown;

      if (_glParams == null) {
        _glParams = GLParams.Get();
      }

      try {
        int acctCode = Convert.ToInt32(inActCode);

        // Value on a null boundary throws InvalidOperationException, ending classification at this
        // point with the current result.
        if ((acctCode >= _glParams.CurrentAssets.Value) && (acctCode < _glParams.FixedAssets.Value)) {
          retVal = AccountCodeType.CurrentAssets;
        }
        if ((acctCode >= _glParams.FixedAssets.Value) && (acctCode < _glParams.OtherAssets.Value)) {
          retVal = AccountCodeType.FixedAssets;
        }
        if ((acctCode >= _glParams.OtherAssets.Value) && (acctCode < _glParams.CurrentLiabilities.Value)) {
          retVal = AccountCodeType.OtherAssets;
        }
        if ((acctCode >= _glParams.CurrentLiabilities.Value) && (acctCode < _glParams.LongTermLiabilities.Value)) {
          retVal = AccountCodeType.CurrentLiabilities;
        }
        if ((acctCode >= _glParams.LongTermLiabilities.Value) && (acctCode < _glParams.OtherLiabilities.Value)) {
          retVal = AccountCodeType.LongTermLiabilities;
        }
        if ((acctCode >= _glParams.OtherLiabilities.Value) && (acctCode < _glParams.CapitalAccounts.Value)) {
          retVal = AccountCodeType.OtherLiabilities;
        }
        if ((acctCode >= _glParams.CapitalAccounts.Value) && (acctCode < _glParams.SalesIncome.Value)) {
          retVal = AccountCodeType.CapitalAccounts;
        }
        if ((acctCode >= _glParams.SalesIncome.Value) && (acctCode < _glParams.CostOfSales.Value)) {
          retVal = AccountCodeType.SalesIncome;
        }
        if ((acctCode >= _glParams.CostOfSales.Value) && (acctCode < _glParams.ExpenseAccount.Value)) {
          retVal = AccountCodeType.CostOfSales;
        }
        if ((acctCode >= _glParams.ExpenseAccount.Value) && (acctCode < _glParams.MiscIncome.Value)) {
          retVal = AccountCodeType.ExpenseAccount;
        }
        // The MiscIncome range ends at MiscExpense when it is nonzero, otherwise at
        // ProvisionForTax when that is nonzero, otherwise at EndingParam, exclusive. Example:
        // MiscIncome 8000, MiscExpense 0 and ProvisionForTax 9000 make 8500 MiscIncome.
        if (((_glParams.MiscExpense != null) && (_glParams.MiscExpense != 0))) {
          if ((acctCode >= _glParams.MiscIncome.Value) && (acctCode < _glParams.MiscExpense)) {
            retVal = AccountCodeType.MiscIncome;
          }
        }
        else if (((_glParams.ProvisionForTax != null) && (_glParams.ProvisionForTax != 0))) {
          if ((acctCode >= _glParams.MiscIncome.Value) && (acctCode < _glParams.ProvisionForTax)) {
            retVal = AccountCodeType.MiscIncome;
          }
        }
        else if ((acctCode >= _glParams.MiscIncome.Value) && (acctCode < _glParams.EndingParam.Value)) {
          retVal = AccountCodeType.MiscIncome;
        }
        // When ProvisionForTax is set, a nonzero MiscExpense runs up to it and ProvisionForTax runs to
        // EndingParam. Both final ranges include EndingParam itself, unlike every earlier range.
        if (((_glParams.ProvisionForTax != null) && (_glParams.ProvisionForTax != 0))) {
          // With ProvisionForTax set and MiscExpense null, this .Value throws and the caught
          // exception returns the earlier result. Example: with ProvisionForTax 9000 and
          // EndingParam 9999, code 9500 becomes ProvisionForTax.
          if ((_glParams.MiscExpense.Value != 0) && (acctCode >= _glParams.MiscExpense.Value) && (acctCode < _glParams.ProvisionForTax)) {
            retVal = AccountCodeType.MiscExpense;
          }
          if ((acctCode >= _glParams.ProvisionForTax) && (acctCode <= _glParams.EndingParam.Value)) {
            retVal = AccountCodeType.ProvisionForTax;
          }
        }
        else if (_glParams.MiscExpense.Value != 0) {
          if ((acctCode >= _glParams.MiscExpense.Value) && (acctCode <= _glParams.EndingParam.Value)) {
            retVal = AccountCodeType.MiscExpense;
          }
        }
      }
      catch (Exception ex) {
      }
      // Unknown comes back for codes outside every range, such as codes below CurrentAssets or
      // above EndingParam.
      return retVal;

    }

    // used for upgrade data conversion only
    public int? EndCurrentAssests {
      // Derived as the next range's start minus one, and null propagates through the lifted
      // subtraction. Example: FixedAssets 1500 gives 1499. The setter ignores assigned values.
      get { return FixedAssets - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndFixedAssets {
      // Ends one before OtherAssets, e.g. 1800 gives 1799; null if OtherAssets is null.
      get { return OtherAssets - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndOtherAssets {
      // Ends one before CurrentLiabilities; same null propagation as the other derived ends.
      get { return CurrentLiabilities - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndCurrentLiabilities {
      // Ends one before LongTermLiabilities.
      get { return LongTermLiabilities - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndLongTermLiabilities {
      // Ends one before OtherLiabilities.
      get { return OtherLiabilities - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndOtherLiabilities {
      // Ends one before CapitalAccounts.
      get { return CapitalAccounts - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndCapitalAccounts {
      // Ends one before SalesIncome.
      get { return SalesIncome - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndSalesIncome {
      // Ends one before CostOfSales.
      get { return CostOfSales - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndCostOfSales {
      // Ends one before ExpenseAccount.
      get { return ExpenseAccount - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndExpenseAccount {
      // Ends one before MiscIncome.
      get { return MiscIncome - 1; }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndMiscIncome {
      get {
        // A null MiscExpense is not equal to 0 under lifted comparison, so it takes the else
        // branch. Example: MiscExpense 8500 and ProvisionForTax 9000 give 8999; MiscExpense 0
        // gives EndingParam.
        if (MiscExpense == 0) {
          return EndingParam;
        }
        else {
          return ProvisionForTax - 1;
        }
      }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndMiscExpense {
      get {
        // Returns 0 rather than null when MiscExpense is null or 0. Otherwise the range ends one
        // before ProvisionForTax.
        if ((MiscExpense == null) || (MiscExpense == 0)) {
          return 0;
        }
        else {
          return ProvisionForTax - 1;
        }
      }
      set { }
    }

    // used for upgrade data conversion only
    public int? EndProvisionForTax {
      get {
        // The choice depends on MiscExpense, not ProvisionForTax. It gives 0 when MiscExpense is
        // null or 0, and otherwise EndingParam.
        if ((MiscExpense == null) || (MiscExpense == 0)) {
          return 0;
        }
        else {
          return EndingParam;
        }
      }
      set { }
    }



  }
}
