/*
 * Maps rows of the ChtActs table to objects, keeping each instance's loaded values in private
 * shadow fields beside its public properties. Init reads a row by column position into both, so
 * Save can compare properties with shadows and UPDATE only the changed columns, or INSERT when
 * SeqNum is 0. After a successful write, Refresh re-reads the row so the shadows match the
 * database again. A static cache keyed by SeqNum and guarded by LOCK backs List and Get(int);
 * Delete and ClearCachedData drop it so the next List reloads. Equality and hashing use SeqNum
 * only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  public partial class ChtActs:AbstractModel
  {
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ChtActs).FullName);

    /// <summary>
    /// Table name used as DefaultFriendlyName and passed to NeedToRefreshStaticList when List
    /// checks whether the cache is stale.
    /// </summary>
    public static readonly string TABLE = "ChtActs";
    public static readonly string CN_ActCode = "ActCode";
    public static readonly string CN_SubstCode = "SubstCode";
    public static readonly string CN_ActName = "ActName";
    public static readonly string CN_ActType = "ActType";
    public static readonly string CN_DCBal = "DCBal";
    public static readonly string CN_CarryFwdBal = "CarryFwdBal";
    public static readonly string CN_CompareYTD = "CompareYTD";
    public static readonly string CN_Budget1 = "Budget1";
    public static readonly string CN_Budget2 = "Budget2";
    public static readonly string CN_Budget3 = "Budget3";
    public static readonly string CN_Budget4 = "Budget4";
    public static readonly string CN_Budget5 = "Budget5";
    public static readonly string CN_Budget6 = "Budget6";
    public static readonly string CN_Budget7 = "Budget7";
    public static readonly string CN_Budget8 = "Budget8";
    public static readonly string CN_Budget9 = "Budget9";
    public static readonly string CN_Budget10 = "Budget10";
    public static readonly string CN_Budget11 = "Budget11";
    public static readonly string CN_Budget12 = "Budget12";
    public static readonly string CN_Budget13 = "Budget13";
    public static readonly string CN_InActive = "InActive";
    public static readonly string CN_CFSActType = "CFSActType";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_GSTCodeSeqNum = "GSTCodeSeqNum";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// ACTCODE_SIZE, SUBSTCODE_SIZE, ACTNAME_SIZE and ACTTYPE_SIZE set the VarChar parameter
    /// lengths that Save declares for those four columns.
    /// </summary>
    public static readonly int ACTCODE_SIZE = 6;
    public static readonly int SUBSTCODE_SIZE = 4;
    public static readonly int ACTNAME_SIZE = 30;
    public static readonly int ACTTYPE_SIZE = 2;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// The column order here fixes the ordinals Init reads, from ActCode at 0 to
    /// LastChangedDateTime at 27, so adding or reordering a column means changing Init as well. The
    /// trailing space lets callers append WHERE or ORDER BY directly. NOLOCK makes SQL Server read
    /// without shared locks, so a read can see rows from uncommitted transactions.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [ChtActs].[ActCode],[ChtActs].[SubstCode],[ChtActs].[ActName],[ChtActs].[ActType],[ChtActs].[DCBal],[ChtActs].[CarryFwdBal],[ChtActs].[CompareYTD],[ChtActs].[Budget1],[ChtActs].[Budget2],[ChtActs].[Budget3],[ChtActs].[Budget4],[ChtActs].[Budget5],[ChtActs].[Budget6],[ChtActs].[Budget7],[ChtActs].[Budget8],[ChtActs].[Budget9],[ChtActs].[Budget10],[ChtActs].[Budget11],[ChtActs].[Budget12],[ChtActs].[Budget13],[ChtActs].[InActive],[ChtActs].[CFSActType],[ChtActs].[SeqNum],[ChtActs].[GSTCodeSeqNum],[ChtActs].[InsertedBy],[ChtActs].[InsertedDateTime],[ChtActs].[LastChangedBy],[ChtActs].[LastChangedDateTime] FROM [dbo].[ChtActs] WITH(NOLOCK) ";

    /// <summary>
    /// Shadow fields hold each value as last loaded or stored. Save treats a property as changed
    /// when it differs from its shadow, and ResetFromCached copies the shadows back into the
    /// properties.
    /// </summary>
    private string _actCode;
    private string _substCode;
    private string _actName;
    private string _actType;
    private Double _dCBal;
    private Double _carryFwdBal;
    private Double _compareYTD;
    private Double? _budget1;
    private Double? _budget2;
    private Double? _budget3;
    private Double? _budget4;
    private Double? _budget5;
    private Double? _budget6;
    private Double? _budget7;
    private Double? _budget8;
    private Double? _budget9;
    private Double? _budget10;
    private Double? _budget11;
    private Double? _budget12;
    private Double? _budget13;
    private bool _inActive;
    private int _cFSActType;
    private int _seqNum;
    private int _gSTCodeSeqNum;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// this() runs first, so a null source yields a default object. For a non-null source,
    /// properties and shadows are both copied, so the copy starts with no pending changes.
    /// AddOnInit then runs a second time with false.
    /// </summary>
    public ChtActs(ChtActs chtacts, bool clearPrimaryKey=true) : this()
    {
      if (chtacts != null)
      {
        ActCode = _actCode = chtacts.ActCode;
        SubstCode = _substCode = chtacts.SubstCode;
        ActName = _actName = chtacts.ActName;
        ActType = _actType = chtacts.ActType;
        DCBal = _dCBal = chtacts.DCBal;
        CarryFwdBal = _carryFwdBal = chtacts.CarryFwdBal;
        CompareYTD = _compareYTD = chtacts.CompareYTD;
        Budget1 = _budget1 = chtacts.Budget1;
        Budget2 = _budget2 = chtacts.Budget2;
        Budget3 = _budget3 = chtacts.Budget3;
        Budget4 = _budget4 = chtacts.Budget4;
        Budget5 = _budget5 = chtacts.Budget5;
        Budget6 = _budget6 = chtacts.Budget6;
        Budget7 = _budget7 = chtacts.Budget7;
        Budget8 = _budget8 = chtacts.Budget8;
        Budget9 = _budget9 = chtacts.Budget9;
        Budget10 = _budget10 = chtacts.Budget10;
        Budget11 = _budget11 = chtacts.Budget11;
        Budget12 = _budget12 = chtacts.Budget12;
        Budget13 = _budget13 = chtacts.Budget13;
        InActive = _inActive = chtacts.InActive;
        CFSActType = _cFSActType = chtacts.CFSActType;
        // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        // new row. Passing false keeps SeqNum, so a Save updates the source's row.
        if (!clearPrimaryKey) SeqNum = _seqNum = chtacts.SeqNum;
        GSTCodeSeqNum = _gSTCodeSeqNum = chtacts.GSTCodeSeqNum;
        InsertedBy = _insertedBy = chtacts.InsertedBy;
        InsertedDateTime = _insertedDateTime = chtacts.InsertedDateTime;
        LastChangedBy = _lastChangedBy = chtacts.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = chtacts.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Runs the default constructor first, then overwrites every field from the current reader row.
    /// The reader must already be positioned by Read.
    /// </summary>
    internal ChtActs(SqlDataReader rs) : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    private void Init(SqlDataReader rs)
    {
      // GetString throws on a NULL value, so ActCode, ActName, ActType, InsertedBy and
      // LastChangedBy must be non-null in the table. SubstCode, the budgets and the dates go
      // through the nullable helpers.
      ActCode = _actCode = Utilities.EvalStringIgnoreTab(rs.GetString(0));
      SubstCode = _substCode = SqlHelper.GetNullableString(rs, 1);
      ActName = _actName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      ActType = _actType = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      DCBal = _dCBal = rs.GetDouble(4);
      CarryFwdBal = _carryFwdBal = rs.GetDouble(5);
      CompareYTD = _compareYTD = rs.GetDouble(6);
      Budget1 = _budget1 = SqlHelper.GetNullableDouble(rs, 7);
      Budget2 = _budget2 = SqlHelper.GetNullableDouble(rs, 8);
      Budget3 = _budget3 = SqlHelper.GetNullableDouble(rs, 9);
      Budget4 = _budget4 = SqlHelper.GetNullableDouble(rs, 10);
      Budget5 = _budget5 = SqlHelper.GetNullableDouble(rs, 11);
      Budget6 = _budget6 = SqlHelper.GetNullableDouble(rs, 12);
      Budget7 = _budget7 = SqlHelper.GetNullableDouble(rs, 13);
      Budget8 = _budget8 = SqlHelper.GetNullableDouble(rs, 14);
      Budget9 = _budget9 = SqlHelper.GetNullableDouble(rs, 15);
      Budget10 = _budget10 = SqlHelper.GetNullableDouble(rs, 16);
      Budget11 = _budget11 = SqlHelper.GetNullableDouble(rs, 17);
      Budget12 = _budget12 = SqlHelper.GetNullableDouble(rs, 18);
      Budget13 = _budget13 = SqlHelper.GetNullableDouble(rs, 19);
      // The InActive column is read as a byte and converted to bool, with false as the fallback
      // value.
      InActive = _inActive = Utilities.ConvertType<bool>(rs.GetByte(20),false);
      CFSActType = _cFSActType = rs.GetInt32(21);
      SeqNum = _seqNum = rs.GetInt32(22);
      GSTCodeSeqNum = _gSTCodeSeqNum = rs.GetInt32(23);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 25);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 27);
    }

    /// <summary>
    /// Unlike the copy constructor, this sets only the properties, so each merged value that
    /// differs from its shadow becomes a change for the next Save. SeqNum is not copied, so that
    /// Save still targets this object's own row.
    /// </summary>
    public void Merge(ChtActs chtacts)
    {
      if (chtacts != null)
      {
        ActCode = chtacts.ActCode;
        SubstCode = chtacts.SubstCode;
        ActName = chtacts.ActName;
        ActType = chtacts.ActType;
        DCBal = chtacts.DCBal;
        CarryFwdBal = chtacts.CarryFwdBal;
        CompareYTD = chtacts.CompareYTD;
        Budget1 = chtacts.Budget1;
        Budget2 = chtacts.Budget2;
        Budget3 = chtacts.Budget3;
        Budget4 = chtacts.Budget4;
        Budget5 = chtacts.Budget5;
        Budget6 = chtacts.Budget6;
        Budget7 = chtacts.Budget7;
        Budget8 = chtacts.Budget8;
        Budget9 = chtacts.Budget9;
        Budget10 = chtacts.Budget10;
        Budget11 = chtacts.Budget11;
        Budget12 = chtacts.Budget12;
        Budget13 = chtacts.Budget13;
        InActive = chtacts.InActive;
        CFSActType = chtacts.CFSActType;
        GSTCodeSeqNum = chtacts.GSTCodeSeqNum;
        InsertedBy = chtacts.InsertedBy;
        InsertedDateTime = chtacts.InsertedDateTime;
        LastChangedBy = chtacts.LastChangedBy;
        LastChangedDateTime = chtacts.LastChangedDateTime;
      }
      // Placed outside the null check, so AddOnInit(false) runs even when chtacts is null.
      AddOnInit(false);
    }

    #region Properties

    public string ActCode { get; set; }
    public string SubstCode { get; set; }
    public string ActName { get; set; }
    public string ActType { get; set; }
    public Double DCBal { get; set; }
    public Double CarryFwdBal { get; set; }
    public Double CompareYTD { get; set; }
    public Double? Budget1 { get; set; }
    public Double? Budget2 { get; set; }
    public Double? Budget3 { get; set; }
    public Double? Budget4 { get; set; }
    public Double? Budget5 { get; set; }
    public Double? Budget6 { get; set; }
    public Double? Budget7 { get; set; }
    public Double? Budget8 { get; set; }
    public Double? Budget9 { get; set; }
    public Double? Budget10 { get; set; }
    public Double? Budget11 { get; set; }
    public Double? Budget12 { get; set; }
    public Double? Budget13 { get; set; }
    public bool InActive { get; set; }
    public int CFSActType { get; set; }
    /// <summary>
    /// SeqNum and the audit columns have internal setters: the database assigns them, and they are
    /// never written by INSERT or UPDATE.
    /// </summary>
    public int SeqNum { get; internal set; }
    public int GSTCodeSeqNum { get; set; }
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// SeqNum 0 means the row has not been stored. Save branches on this, and a successful Delete
    /// sets it back to 0.
    /// </summary>
    public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
    public override bool IsInsert { get { return !(ExistsInDatabase); } }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return SeqNum.ToString();
      }
    }

    public override string DefaultFriendlyName { get { return TABLE; } }

    #endregion

    /// <summary>
    /// PreSave runs first, then validation unless skipValidation is set. Either one can leave
    /// operationResponseList in error, which stops all SQL. When no error is set, the method runs
    /// the SQL, records the outcome under "Save", calls Refresh after success and finally PostSave.
    /// Exceptions are logged and added to the returned list rather than rethrown.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = null;
      Zenlavo.Model.Validation.IDataValidator validator = null;
      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(operationResponseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Update);
            }
            if (!operationResponseList.IsError)
            {
              bool isFirstColumn = true;
              bool hasColumnsToUpdate = false;

              // Each changed column appends "[Col]=@Col", with a leading comma after the first.
              // For example, if only ActName and DCBal changed, the text becomes "UPDATE
              // [dbo].[ChtActs] SET [ActName]=@ActName,[DCBal]=@DCBal", followed by the WHERE
              // clause.
              sqlCommand.CommandText = "UPDATE [dbo].[ChtActs] SET ";

              if (ActCode != _actCode)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[ActCode]=@ActCode";
                SqlHelper.AddWithValue(sqlCommand, "@ActCode", SqlDbType.VarChar, ACTCODE_SIZE, EvalSqlString(false, true, ActCode));
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              // SubstCode is the only string column read as nullable in Init, and it passes true
              // as EvalSqlString's first flag, where the other string columns pass false.
              if (SubstCode != _substCode)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[SubstCode]=@SubstCode";
                SqlHelper.AddWithValue(sqlCommand, "@SubstCode", SqlDbType.VarChar, SUBSTCODE_SIZE, EvalSqlString(true, true, SubstCode));
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (ActName != _actName)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[ActName]=@ActName";
                SqlHelper.AddWithValue(sqlCommand, "@ActName", SqlDbType.VarChar, ACTNAME_SIZE, EvalSqlString(false, true, ActName));
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (ActType != _actType)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[ActType]=@ActType";
                SqlHelper.AddWithValue(sqlCommand, "@ActType", SqlDbType.VarChar, ACTTYPE_SIZE, EvalSqlString(false, true, ActType));
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              // Doubles are compared exactly, so any difference in the value, however small, marks
              // the column as changed.
              if (DCBal != _dCBal)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[DCBal]=@DCBal";
                SqlHelper.AddWithValue(sqlCommand, "@DCBal", DCBal);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (CarryFwdBal != _carryFwdBal)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[CarryFwdBal]=@CarryFwdBal";
                SqlHelper.AddWithValue(sqlCommand, "@CarryFwdBal", CarryFwdBal);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (CompareYTD != _compareYTD)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[CompareYTD]=@CompareYTD";
                SqlHelper.AddWithValue(sqlCommand, "@CompareYTD", CompareYTD);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              // Lifted nullable comparison: two nulls count as equal, and a null on one side only
              // counts as a change. This makes null against 0 a change.
              if (Budget1 != _budget1)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget1]=@Budget1";
                SqlHelper.AddWithValue(sqlCommand, "@Budget1", Budget1);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget2 != _budget2)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget2]=@Budget2";
                SqlHelper.AddWithValue(sqlCommand, "@Budget2", Budget2);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget3 != _budget3)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget3]=@Budget3";
                SqlHelper.AddWithValue(sqlCommand, "@Budget3", Budget3);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget4 != _budget4)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget4]=@Budget4";
                SqlHelper.AddWithValue(sqlCommand, "@Budget4", Budget4);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget5 != _budget5)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget5]=@Budget5";
                SqlHelper.AddWithValue(sqlCommand, "@Budget5", Budget5);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget6 != _budget6)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget6]=@Budget6";
                SqlHelper.AddWithValue(sqlCommand, "@Budget6", Budget6);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget7 != _budget7)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget7]=@Budget7";
                SqlHelper.AddWithValue(sqlCommand, "@Budget7", Budget7);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget8 != _budget8)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget8]=@Budget8";
                SqlHelper.AddWithValue(sqlCommand, "@Budget8", Budget8);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget9 != _budget9)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget9]=@Budget9";
                SqlHelper.AddWithValue(sqlCommand, "@Budget9", Budget9);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget10 != _budget10)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget10]=@Budget10";
                SqlHelper.AddWithValue(sqlCommand, "@Budget10", Budget10);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget11 != _budget11)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget11]=@Budget11";
                SqlHelper.AddWithValue(sqlCommand, "@Budget11", Budget11);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget12 != _budget12)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget12]=@Budget12";
                SqlHelper.AddWithValue(sqlCommand, "@Budget12", Budget12);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (Budget13 != _budget13)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[Budget13]=@Budget13";
                SqlHelper.AddWithValue(sqlCommand, "@Budget13", Budget13);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (InActive != _inActive)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[InActive]=@InActive";
                SqlHelper.AddWithValue(sqlCommand, "@InActive", InActive);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (CFSActType != _cFSActType)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[CFSActType]=@CFSActType";
                SqlHelper.AddWithValue(sqlCommand, "@CFSActType", CFSActType);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              if (GSTCodeSeqNum != _gSTCodeSeqNum)
              {
                sqlCommand.CommandText += (isFirstColumn ? "" : ",") + "[GSTCodeSeqNum]=@GSTCodeSeqNum";
                SqlHelper.AddWithValue(sqlCommand, "@GSTCodeSeqNum", GSTCodeSeqNum);
                hasColumnsToUpdate = true;
                isFirstColumn = false;
              }
              // The row is matched by SeqNum and by the LastChangedDateTime it had when loaded. If
              // the stored timestamp has changed since then, the UPDATE matches no row.
              sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

              // SQL "=" never matches NULL, so a null timestamp needs an IS NULL test instead of a
              // parameter.
              if (LastChangedDateTime == null)
                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
              else
              {
                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
              }
              // At least one column has changed
              if (hasColumnsToUpdate)
              {
                // Runs only when at least one column changed. A successful update is followed by
                // Refresh, which reloads the shadows and any values the database set.
                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);

                operationResponseList.AddResult("Save", sqlResponse);
                if (!sqlResponse.IsError)
                  Refresh();
              }
              // PostSave runs even when nothing changed and no SQL was sent.
              PostSave(operationResponseList, skipValidation);
            }
          }
          else
          {
            operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(operationResponseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!operationResponseList.IsError)
            {         
              // SeqNum and the four audit columns are left out of the INSERT. SeqNum comes back as
              // the identity value, and Refresh then reads the audit columns as the database
              // stored them.
              sqlCommand.CommandText = "INSERT INTO [dbo].[ChtActs] "
                                     + "([ActCode],[SubstCode],[ActName],[ActType],[DCBal],[CarryFwdBal],[CompareYTD],[Budget1],[Budget2],[Budget3],[Budget4],[Budget5],[Budget6],[Budget7],[Budget8],[Budget9],[Budget10],[Budget11],[Budget12],[Budget13],[InActive],[CFSActType],[GSTCodeSeqNum]) "
                                     + "VALUES "
                                     + "(@ActCode,@SubstCode,@ActName,@ActType,@DCBal,@CarryFwdBal,@CompareYTD,@Budget1,@Budget2,@Budget3,@Budget4,@Budget5,@Budget6,@Budget7,@Budget8,@Budget9,@Budget10,@Budget11,@Budget12,@Budget13,@InActive,@CFSActType,@GSTCodeSeqNum)";

              SqlHelper.AddWithValue(sqlCommand, "@ActCode", SqlDbType.VarChar, ACTCODE_SIZE, EvalSqlString(false, true, ActCode));
              SqlHelper.AddWithValue(sqlCommand, "@SubstCode", SqlDbType.VarChar, SUBSTCODE_SIZE, EvalSqlString(true, true, SubstCode));
              SqlHelper.AddWithValue(sqlCommand, "@ActName", SqlDbType.VarChar, ACTNAME_SIZE, EvalSqlString(false, true, ActName));
              SqlHelper.AddWithValue(sqlCommand, "@ActType", SqlDbType.VarChar, ACTTYPE_SIZE, EvalSqlString(false, true, ActType));
              SqlHelper.AddWithValue(sqlCommand, "@DCBal", DCBal);
              SqlHelper.AddWithValue(sqlCommand, "@CarryFwdBal", CarryFwdBal);
              SqlHelper.AddWithValue(sqlCommand, "@CompareYTD", CompareYTD);
              SqlHelper.AddWithValue(sqlCommand, "@Budget1", Budget1);
              SqlHelper.AddWithValue(sqlCommand, "@Budget2", Budget2);
              SqlHelper.AddWithValue(sqlCommand, "@Budget3", Budget3);
              SqlHelper.AddWithValue(sqlCommand, "@Budget4", Budget4);
              SqlHelper.AddWithValue(sqlCommand, "@Budget5", Budget5);
              SqlHelper.AddWithValue(sqlCommand, "@Budget6", Budget6);
              SqlHelper.AddWithValue(sqlCommand, "@Budget7", Budget7);
              SqlHelper.AddWithValue(sqlCommand, "@Budget8", Budget8);
              SqlHelper.AddWithValue(sqlCommand, "@Budget9", Budget9);
              SqlHelper.AddWithValue(sqlCommand, "@Budget10", Budget10);
              SqlHelper.AddWithValue(sqlCommand, "@Budget11", Budget11);
              SqlHelper.AddWithValue(sqlCommand, "@Budget12", Budget12);
              SqlHelper.AddWithValue(sqlCommand, "@Budget13", Budget13);
              SqlHelper.AddWithValue(sqlCommand, "@InActive", InActive);
              SqlHelper.AddWithValue(sqlCommand, "@CFSActType", CFSActType);
              SqlHelper.AddWithValue(sqlCommand, "@GSTCodeSeqNum", GSTCodeSeqNum);

              SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
              operationResponseList.AddResult("Save", sqlResponse);
              if (!sqlResponse.IsError)
              {
                // SeqNum must be set before Refresh, because Refresh finds the row by SeqNum. This
                // assignment is also what makes ExistsInDatabase true.
                SeqNum = sqlResponse.Identity;

                Refresh();
              }
              PostSave(operationResponseList, skipValidation);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        // operationResponseList is only assigned inside the try. An exception thrown before that
        // assignment reaches this block with it still null, so a list is created here.
        if (operationResponseList == null)
          operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        operationResponseList.AddResult("Save", ex);
      }
      return operationResponseList;
    }

    /// <summary>
    /// Re-reads the row by SeqNum. Init overwrites both the properties and the shadows, so unsaved
    /// edits are lost. Returns false when no row matches or the query fails; in both cases the
    /// object is left unchanged. AddOnInit is not called here.
    /// </summary>
    public override bool Refresh()
    {
      bool result = false;
      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          sqlCommand.CommandText = BASE_QUERY
            + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

          using (SqlDataReader rs = sqlCommand.ExecuteReader())
          {
            if (rs.Read())
            {
              Init(rs);
              result = true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = false;
      }
      return result;
    }

    #region Static Methods
    /// <summary>
    /// Guards CACHE_TABLE. List, both Get overloads, ClearCachedData and Delete take this lock.
    /// </summary>
    private static object LOCK = new object();
    /// <summary>
    /// Maps SeqNum to instance. It stays null until the first List call and goes back to null after
    /// ClearCachedData or a successful Delete.
    /// </summary>
    private static Dictionary<int, ChtActs> CACHE_TABLE = null;

    /// <summary>
    /// Returns a new list on each call, but its items are the cached instances themselves, so a
    /// caller that edits one changes what every later List or Get returns.
    /// </summary>
    public static List<ChtActs> List()
    {
      lock (LOCK)
      {
        // The cached rows' LastChangedDateTime values are passed to NeedToRefreshStaticList, which
        // decides from them whether the table has changed since the load.
        List<DateTime?> LastChangedDateTimeList = new List<DateTime?>();

        if (CACHE_TABLE != null)
        {
          foreach (KeyValuePair<int, ChtActs> kvp in CACHE_TABLE)
            LastChangedDateTimeList.Add(kvp.Value.LastChangedDateTime);
        }
        if ((CACHE_TABLE == null) || (NeedToRefreshStaticList(TABLE, LastChangedDateTimeList)))
        {
          // The new empty dictionary replaces the old one before the query runs. If the query
          // fails partway, the cache keeps only the rows read so far, and it stays non-null.
          CACHE_TABLE = new Dictionary<int, ChtActs>();

          try
          {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
              sqlCommand.CommandText = BASE_QUERY
                + " ORDER BY [ActCode] ASC";
                                                      
              using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
              {
                while (sqlDataReader.Read())
                {
                  ChtActs entry = new ChtActs(sqlDataReader);
                  CACHE_TABLE.Add(entry.SeqNum, entry);
                }
              }
            }
          }
          catch (Exception ex)
          {
            // The error is only logged, so callers get the partial or empty cache contents instead
            // of an exception.
            LOG.Error(ex);
          }
        }
        List<ChtActs> result = new List<ChtActs>();
        foreach (KeyValuePair<int, ChtActs> kvp in CACHE_TABLE)
          result.Add(kvp.Value);

        return result;
      }
    }

    /// <summary>
    /// Returns null when no cached row has that SeqNum. List takes LOCK again inside this lock;
    /// Monitor locks are re-entrant on the same thread, so the nesting does not deadlock.
    /// </summary>
    public static ChtActs Get(int seqNum)
    {
      ChtActs result = null;

      // List is called only to fill or refresh the cache. CACHE_TABLE is then read under the
      // same lock.
      lock (LOCK)
      {
        List();
        if (CACHE_TABLE.ContainsKey(seqNum))
          result = CACHE_TABLE[seqNum];
      }

      return result;
    }

    /// <summary>
    /// Keeps the order of seqNums, skips values with no cached row, and returns an entry once for
    /// each time its SeqNum appears in the input.
    /// </summary>
    public static List<ChtActs> Get(List<int> seqNums)
    {
      List<ChtActs> result = new List<ChtActs>();

      lock (LOCK)
      {
        List();
        foreach (int seqNum in seqNums)
        {
          if (CACHE_TABLE.ContainsKey(seqNum))
            result.Add(CACHE_TABLE[seqNum]);
        }
      }
      return result;
    }

    #endregion

    /// <summary>
    /// Discards unsaved edits by copying the shadow fields, the values last loaded or stored, back
    /// into the properties. It does not read the static cache.
    /// </summary>
    public void ResetFromCached()
    {
      ActCode = _actCode;
      SubstCode = _substCode;
      ActName = _actName;
      ActType = _actType;
      DCBal = _dCBal;
      CarryFwdBal = _carryFwdBal;
      CompareYTD = _compareYTD;
      Budget1 = _budget1;
      Budget2 = _budget2;
      Budget3 = _budget3;
      Budget4 = _budget4;
      Budget5 = _budget5;
      Budget6 = _budget6;
      Budget7 = _budget7;
      Budget8 = _budget8;
      Budget9 = _budget9;
      Budget10 = _budget10;
      Budget11 = _budget11;
      Budget12 = _budget12;
      Budget13 = _budget13;
      InActive = _inActive;
      CFSActType = _cFSActType;
      SeqNum = _seqNum;
      GSTCodeSeqNum = _gSTCodeSeqNum;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Forces the next List, Get(int) or Get(List&lt;int&gt;) call to reload the table. The ActCode
    /// dictionary built in the static constructor is not affected.
    /// </summary>
    public static void ClearCachedData()
    {
      lock (LOCK)
        CACHE_TABLE = null;
    }

    /// <summary>
    /// Builds the response list up front, unlike Save, so the catch block can always add the
    /// exception to it. Failed validation skips the DELETE, and PostDelete is then not called.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      Zenlavo.Model.Validation.IDataValidator validator = null;

      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!operationResponseList.IsError)
          {
            sqlCommand.CommandText = "DELETE FROM [dbo].[ChtActs] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
            operationResponseList.AddResult("Delete", sqlResponse);
            // PostDelete runs whether or not the DELETE succeeded, and before the reset below, so
            // it still sees the original SeqNum.
            PostDelete(operationResponseList);
            if (!sqlResponse.IsError)
            {
              // Clearing SeqNum and the audit values makes the object look new, so a later Save
              // inserts it again as a fresh row.
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;

              // Drops the whole cache so the deleted row no longer appears in List or Get.
              lock (LOCK)
                CACHE_TABLE = null;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        operationResponseList.AddResult("Delete", ex);
      }
      return operationResponseList;
    }

    public override string ToString()
    {
      return "ChtActs";
    }

    /// <summary>
    /// Two instances are equal when their SeqNums match, whatever their other values. Two unsaved
    /// objects, both with SeqNum 0, therefore compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj != null) && (obj is ChtActs) && (((ChtActs)obj).SeqNum == SeqNum);
    }

    public override int GetHashCode()
    {
      // Matches Equals by hashing only SeqNum. An object used as a key in a dictionary or set
      // changes hash when Save assigns its SeqNum.
      return SeqNum.GetHashCode();
    }
  }

}
