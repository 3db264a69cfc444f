/*
 * Adds chart-of-accounts lookups and display helpers to the ChtActs row class. Lookups come two
 * ways: GetBySubstCode, Get(string) and GetChartActsList query the table on every call, while
 * GetActCodes, GetAccountCodeDct and ChtActsDct are built from the cached List(). Display
 * properties left-pad ActCode with zeros to the configured AccountCodeLength. The static
 * constructor fills ChtActsDct once, when the type is first used, and nothing in the class writes
 * to it afterwards, so later inserts, edits, deletes or ClearCachedData do not show up in it.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
  public partial class ChtActs:AbstractModel
  {
    private static Dictionary<string, ChtActs> _substCodeDCT = new Dictionary<string, ChtActs>();
    private static Dictionary<string, ChtActs> _chtActsDct = new Dictionary<string, ChtActs>();
    /// <summary>
    /// Shared by every instance and loaded only once, by the first AddOnInit call that finds it
    /// still null.
    /// </summary>
    protected static GLParams _gLParams;

    /// <summary>
    /// Runs List(), which reads the whole table into the SeqNum cache, then keys each row by
    /// ActCode. Dictionary.Add throws on a repeated ActCode, and an exception inside a static
    /// constructor surfaces as a TypeInitializationException on every later use of ChtActs.
    /// </summary>
    static ChtActs()
    {
      if (_chtActsDct.Count == 0)
      {
        foreach (ChtActs chtAct in List())
          _chtActsDct.Add(chtAct.ActCode, chtAct);
      }
    }

    public bool IsChecking { get; set; }

    #region Friendly Properties

    public override string FriendlyNameOverride
    {
      get { return "Account Code"; }
    }

    public override string FriendlyIdentityOverride
    {
      get { return ActCode; }
    }

    /// <summary>
    /// Pads with zeros only, never truncates: with an AccountCodeLength of 6, 42 becomes "000042",
    /// and 1234567 stays "1234567".
    /// </summary>
    public static string FormatAccountCode(int accountCode)
    {
      return accountCode.ToString().PadLeft(DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength, '0');
    }

    public string ActCode_Display
    {
      get
      {
        return ActCode.PadLeft(DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength, '0');
      }
    }

    public static Dictionary<string, ChtActs> ChtActsDct
    {
      get { return _chtActsDct; }
    }

    public string ActName_Display
    {
      get
      {
        // With an AccountCodeLength of 6, ActCode "42" and ActName "Cash" give "000042 - Cash".
        return (ActCode.PadLeft(DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength, '0') + " - " + ActName);
      }
    }

    public string ActNameType_Display
    {
      get
      {
        // Same text as ActName_Display with the account type appended in parentheses, so each read
        // also runs the AccountType lookup.
        return (ActCode.PadLeft(DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength, '0') + " - " + ActName + " (" + AccountCodeTypeHelper.GetAccountCodeType(AccountType) + ")");
      }
    }

    /// <summary>
    /// Inverse view of InActive: both read and write the same stored flag, so setting Active to
    /// false makes InActive true.
    /// </summary>
    public bool Active
    {
      get
      {
        return (!InActive);
      }
      set
      {
        InActive = !value;
      }
    }

    /// <summary>
    /// Stores only GSTCodeSeqNum. The getter maps the sequence number to a code and the setter maps
    /// a code back to its sequence number, both through GSTCodes.ResolveGSTCode.
    /// </summary>
    public string GSTCode
    {
      get
      {
        return GSTCodes.ResolveGSTCode(GSTCodeSeqNum);
      }
      set
      {
        GSTCodeSeqNum = GSTCodes.ResolveGSTCode(value);
      }
    }

    #endregion

    public Flags.AccountCodeType AccountType
    {
      // Derived from ActCode on each read through GLParams rather than stored, so changing ActCode
      // changes the type.
      get { return GLParams.GetAccountType(ActCode); }
    }

    public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
    {
      return new ChtActsValidator(this);
    }

    /// <summary>
    /// Runs after every constructor and after Merge. It loads GLParams only while the shared field
    /// is still null.
    /// </summary>
    protected override void AddOnInit(bool isDefaultConstructor)
    {
      base.AddOnInit(isDefaultConstructor);

      if (_gLParams == null)
        _gLParams = GLParams.Get();
    }

    /// <summary>
    /// Queries the table directly, bypassing the cache. If several rows share the SubstCode, only
    /// the first row read is returned. A missing row and a database error both give null; the error
    /// is only logged.
    /// </summary>
    public static ChtActs GetBySubstCode(string SubstCode)
    {
      ChtActs result = null;

      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          sqlCommand.CommandText = BASE_QUERY
            + "WHERE [SubstCode] = @SubstCode";
          SqlHelper.AddWithValue(sqlCommand, "@SubstCode", SubstCode);

          using (SqlDataReader rs = sqlCommand.ExecuteReader())
          {
            if (rs.Read())
              result = new ChtActs(rs);
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// A call with one bool argument, such as GetChartActsList(true), binds to this overload
    /// because it needs no default parameter filled. Inactive rows are excluded unless
    /// IncludeInactive is true.
    /// </summary>
    public static List<ChtActs> GetChartActsList(bool IncludeInactive = false)
    {
      List<ChtActs> chartActs = new List<ChtActs>();

      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {
        sqlCommand.CommandText = BASE_QUERY;
        if (!IncludeInactive)
        {
          sqlCommand.CommandText += " Where Inactive = 0";
        }
        // The reader here is disposed, as in the other queries in this class. Exceptions are
        // not caught, so callers see them.
        using (SqlDataReader rs = sqlCommand.ExecuteReader())
        {
          while (rs.Read())
          {
            chartActs.Add(new ChtActs(rs));
          }
        }
      }
      return chartActs;
    }

    /// <summary>
    /// leadIn starts as " where " and becomes " AND " once a first condition is added, so the
    /// filters chain correctly. With both filters on, the text appended is " where   Inactive = 0
    /// AND  'CK' + ActCode Not in (...)".
    /// </summary>
    public static List<ChtActs> GetChartActsList(bool excludedIfUsedInChecking, bool IncludeInactive = false)
    {
      List<ChtActs> chartActs = new List<ChtActs>();

      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {
        sqlCommand.CommandText = BASE_QUERY;
        string leadIn = " where ";
        if (!IncludeInactive)
        {
          sqlCommand.CommandText += leadIn + "  Inactive = 0 ";
          leadIn = " AND ";
        }
        if (excludedIfUsedInChecking)
        {
          // Drops each account for which a table named "CK" followed by its ActCode exists. For
          // ActCode "1010" this looks for a table named CK1010 among tables whose names start with
          // CK and a digit.
          sqlCommand.CommandText += leadIn + " 'CK' + ActCode Not in (Select [Name] From [sys].[Tables] where [Name] like 'CK[0-9]%')";
        }
        using (SqlDataReader rs = sqlCommand.ExecuteReader())
        {
          while (rs.Read())
          {
            chartActs.Add(new ChtActs(rs));
          }
        }
      }
      return chartActs;
    }

    /// <summary>
    /// Builds an IN clause over SubstCodeList through SqlHelper. Rows come back in database order,
    /// not list order. An error is logged and gives null rather than an empty list, so callers must
    /// check for null.
    /// </summary>
    public static List<ChtActs> GetBySubstCode(List<string> SubstCodeList)
    {
      List<ChtActs> result = new List<ChtActs>();

      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          sqlCommand.CommandText = BASE_QUERY
            + "WHERE ";

          SqlHelper.AddSqlInClause<string>(sqlCommand, "@Param", "[SubstCode]", SubstCodeList, false, false);

          using (SqlDataReader rs = sqlCommand.ExecuteReader())
          {
            while (rs.Read())
              result.Add(new ChtActs(rs));
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Looks the account up by ActCode with a direct query, not by SeqNum through the cache. A
    /// missing row and a database error both give null.
    /// </summary>
    public static ChtActs Get(string ActCode)
    {
      ChtActs result = null;

      try
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          sqlCommand.CommandText = BASE_QUERY
            + "WHERE [ActCode]=@ActCode";
          SqlHelper.AddWithValue(sqlCommand, "@ActCode", ActCode);

          using (SqlDataReader rs = sqlCommand.ExecuteReader())
          {
            if (rs.Read())
              result = new ChtActs(rs);
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Returns false when no row has the code, when the row is inactive, or when the validator
    /// reports an error under ModelOperation.Update. Get already turns database errors into null,
    /// so those also give false.
    /// </summary>
    public static bool IsActCodeValid(string actCode)
    {
      bool result = true;

      try
      {
        ChtActs chartActs = Get(actCode);

        if (chartActs == null)
          result = false;
        else if (chartActs.InActive == true)
          result = false;
        else if (chartActs.GetDataValidator().Validate(ModelOperation.Update).IsError)
          result = false;
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = false;
      }
      return result;
    }

    public static bool IsAccountsReceivableAccountCode(string actCode)
    {
      bool result = true;

      try
      {
        // Logs the code at warning level on every call. The result is true only when SubstCode is
        // exactly "REC"; the comparison is case-sensitive, and a null SubstCode gives false.
        LOG.Warn(actCode);
        ChtActs chartActs = Get(actCode);

        if (chartActs == null)
          result = false;
        else if (chartActs.SubstCode != "REC")
          result = false;
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// The source list holds every account, inactive ones and those used in checking included, so
    /// every code gets its name. The key check skips duplicate ActCodes.
    /// </summary>
    public static Dictionary<string, string> GetAccountNames()
    {
      Dictionary<string, string> result = new Dictionary<string, string>();
      foreach (ChtActs co in GetChartActsList(true))
      {
        if(!result.ContainsKey(co.ActCode))
        result.Add(co.ActCode, co.ActName_Display);
        }

      return result;
    }

    /// <summary>
    /// Reads from the cached List() rather than querying the table. When activeOnly is false the
    /// condition is always true, so every code is returned.
    /// </summary>
    public static List<string> GetActCodes(bool activeOnly=true)
    {
      List<string> result = new List<string>();
      foreach (ChtActs chtAct in List())
        {
        if(chtAct.Active || !activeOnly)
        result.Add(chtAct.ActCode);
        }

      return result;
    }

    /// <summary>
    /// Builds a new dictionary on each call from the cached rows. Unlike GetAccountNames, it uses
    /// Add without a key check, so two rows with the same ActCode make it throw.
    /// </summary>
    public static Dictionary<string, ChtActs> GetAccountCodeDct()
    {
      Dictionary<string, ChtActs> result = new Dictionary<string, ChtActs>();
      foreach (ChtActs chtAct in List())
      {
        result.Add(chtAct.ActCode, chtAct);
      }

      return result;
    }


    /// <summary>
    /// Sets each property and its shadow field to the same value, so a new object carries no
    /// pending changes. SeqNum is 0, so ExistsInDatabase is false and Save will INSERT.
    /// </summary>
    public ChtActs()
    {
      ActCode = _actCode = "";
      SubstCode = _substCode = null;
      ActName = _actName = "";
      ActType = _actType = "";
      DCBal = _dCBal = 0;
      CarryFwdBal = _carryFwdBal = 0;
      CompareYTD = _compareYTD = 0;
      Budget1 = _budget1 = null;
      Budget2 = _budget2 = null;
      Budget3 = _budget3 = null;
      Budget4 = _budget4 = null;
      Budget5 = _budget5 = null;
      Budget6 = _budget6 = null;
      Budget7 = _budget7 = null;
      Budget8 = _budget8 = null;
      Budget9 = _budget9 = null;
      Budget10 = _budget10 = null;
      Budget11 = _budget11 = null;
      Budget12 = _budget12 = null;
      Budget13 = _budget13 = null;
      InActive = _inActive = false;
      CFSActType = _cFSActType = 0;
      SeqNum = _seqNum = 0;
      GSTCodeSeqNum = _gSTCodeSeqNum = 0;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }
  }
}
