/*
 * Exposes accounting options (general ledger, GST, direct deposit, sales tax and aging) as
 * properties that each read a stored value through the inherited Get or GetPosConfig helpers,
 * passing a default as the last argument. Most values are cached in nullable fields on first read,
 * so null means "not yet loaded", and Reset clears them all to force a re-read. Setters update the
 * cache and write back through Set or SetPosConfig. JournalDate, GLLocked, GLLockedBy and
 * GLLockingModule read storage on every access instead. LockGL and UnlockGL coordinate a lock flag
 * under key 19.42 with an owner message under key 19.43.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Settings
{
  public class AccountingSettings : AbstractSettings
  {

    #region Fields
    //GENERAL LEDGER    
    int? _accountCodeLength;
    bool? _allowAbandoningPayables;

    bool? _generalLedgerInstalled;
    Date _generalLedgerDate;
    Date _journalDate;

    //GST
    bool? _useGSTCoding;
    List<string> _GSTCodes;

    /// <summary>
    /// Unlike the nullable fields, this is not a lazy cache: GLLocked overwrites it on every get,
    /// so it only holds the last value read or written.
    /// </summary>
    bool _glLocked;

    int? _nextDepositNumber;
    
    List<string> _checkingAccountsVisable;
    
    //DIRECT DEPOSIT
    bool? _usingAdvancedSetup_DD;
    bool? _BOA_DD;
    bool? _originTaxID_DD;
    string _prependTaxID_DD;
    bool? _unbalanced_DD;
    bool? _prenoteAll_DD;

    Zenlavo.Model.Types.Date _salesTaxAccountingValidAfter;
    Zenlavo.Model.Types.Date _salesTaxPostDate;

    int? _agingDescriptionType; //aging settings
    #endregion
    internal AccountingSettings(string username)
      : base(username)
    {
      // Reset runs here so every cache starts empty and the first access to each property reads
      // storage.
      Reset();
    }
    /// <summary>
    /// Calling Reset later discards every cached value, and the next access to each property reads
    /// it again. _glLocked goes back to false rather than null because it is not nullable.
    /// </summary>
    public override void Reset()
    {

      _accountCodeLength = null;
      _allowAbandoningPayables = null;

      _generalLedgerInstalled = null;
      _generalLedgerDate = null;
  
      _journalDate = null;

      //GST
      _useGSTCoding = null;
      _GSTCodes = null;

      _glLocked = false;

      _nextDepositNumber = null;

      _checkingAccountsVisable = null;
      
      //DIRECT DEPOSIT
      _usingAdvancedSetup_DD = null;
      _BOA_DD = null;
      _originTaxID_DD = null;
      _prependTaxID_DD = null;
      _unbalanced_DD = null;
      _prenoteAll_DD = null;

      _salesTaxAccountingValidAfter = null;
      _salesTaxPostDate = null;

      _agingDescriptionType = null;
    }

    public string CheckLabel
    {
      get
      {
        string retval = "Check";
        // The label depends only on the country code: the United States gets "Check" and every
        // other country gets "Cheque". It is computed on each access and not cached.
        if (DbLogon.SystemConfiguration.CommonSettings.CountryCode != Country.UnitedStates)
        {
          retval = "Cheque";
        }
        return retval;
      }
    }

    //GENERAL LEDGER
    /// <remarks>
    /// Posconfig should only exist fort version 2.0 data
    /// </remarks>
    public int AccountCodeLength
    {
      // Read once via GetPosConfig with 3 as the default and cached until Reset; there is no
      // setter.
      get
      {
        if (!_accountCodeLength.HasValue)
        {
          //read it from POSCONFIG
          _accountCodeLength = GetPosConfig<int>(PosEqu.ActCodeLength, 3);
        }
        return _accountCodeLength.Value;
      }
    }

    /// <remarks>
    /// Posconfig 254 should only exist fort version 2.0 data
    /// </remarks>
    public bool AllowAbandoningPayables
    {
      get
      {
        if (!_allowAbandoningPayables.HasValue)
        {
          //read it from POSCONFIG
          //used in UI
          _allowAbandoningPayables = Get<bool>(POSCONFIG, POSCONFIG, "254", false);
        }
        return _allowAbandoningPayables.Value;
      }
    }

    /// <summary>
    /// General Ledger Installed Yes/No
    /// </summary>
    public bool GeneralLedgerInstalled
    {
      get
      {
        //Zenlavo2.0 is blank -> no
        if (!_generalLedgerInstalled.HasValue)
        {
          // Cached after the first read with false as the default, so a change in storage is only
          // seen after Reset.
          _generalLedgerInstalled = GetPosConfig<bool>(PosEqu.GLInst, false);
        }
        return _generalLedgerInstalled.Value;
      }
    }

    /// <summary>
    /// General Ledger Date
    /// </summary>
    public Date GeneralLedgerDate
    {
      get
      {
          if (_generalLedgerDate == null)
          {
            // An unparsable or empty stored date falls back to Date.MinZenlavoDate, which then
            // stays cached until Reset.
            try
            {
              string dateString = GetPosConfig<string>(PosEqu.GLDate, "");
              _generalLedgerDate = new Date(dateString);
            }
            catch (Exception)
            {
              _generalLedgerDate = Date.MinZenlavoDate;
            }
          }
        return _generalLedgerDate;
      }
      set
      {
        // The cache is updated only when SetPosConfig reports success, so a failed write leaves
        // the previously read date in place.
        if (SetPosConfig(PosEqu.GLDate, value))
          _generalLedgerDate = value;
      } 
    }

    /// <summary>
    /// Journal date, minimum date if General Ledger is not installed
    /// </summary>
    public Date JournalDate
    {
      // Not cached: every get re-reads GeneralLedgerInstalled and, when it is true, the stored
      // journal date, overwriting _journalDate each time. When the ledger is not installed the
      // result is Date.MinZenlavoDate whatever is stored.
      get
      {
        if (GeneralLedgerInstalled)
        {
          _journalDate = GetPosConfig<Date>(PosEqu.JournalDate, null);
        }
        else
        {
          _journalDate = Date.MinZenlavoDate;
        }
        return _journalDate;
      }
      set
      {
        // The cache is updated only on a successful write, but the getter replaces it on the next
        // read anyway.
        if (SetPosConfig(PosEqu.JournalDate, value))
          _journalDate = value;
      }
    }     

    /// <summary>
    /// Is the accounting period closed
    /// </summary>
    public bool PeriodClosed(Date inDate)
    {
      bool r = false;
      // True only when the ledger is installed and the journal date is on or after inDate, so
      // every date up to and including the journal date counts as closed. With no ledger,
      // JournalDate is the minimum date and GeneralLedgerInstalled is false, so the result is
      // false.
      if ((JournalDate >= inDate) && GeneralLedgerInstalled)
      {
        r = true;
      }
      return r;
    }

    public bool UsingAdvancedSetup_DD
    {
      get
      {
        if (!_usingAdvancedSetup_DD.HasValue)
        {
          //This is only for USA version
          if (DbLogon.SystemConfiguration.CommonSettings.CountryCode != Country.UnitedStates)
          {
            _usingAdvancedSetup_DD = false;
          }
          else
          {
            _usingAdvancedSetup_DD = Get<bool>(GLOBAL, GLOBAL, "DD_UseAdvancedSetup", false);
          }
        }
        return _usingAdvancedSetup_DD.Value;
      }
      set
      {
        _usingAdvancedSetup_DD = value;
        Set(GLOBAL, GLOBAL, "DD_UseAdvancedSetup", _usingAdvancedSetup_DD);
      }
    }

    /// <summary>
    /// Gl_Locked_By
    /// </summary>
    public string GLLockedBy
    {
      get
      {
        // Key 19.43 holds the message written by LockGL: the username padded to 20 characters,
        // followed by a module digit. Only the first 20 characters are returned, still padded with
        // spaces; LockGL trims them before comparing.
        string r = Get<string>(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.43"
                                    , "");

        if (!string.IsNullOrWhiteSpace(r))
        {

          if (r.Length > 20)
          {
            r = r.Substring(0, 20);
          }
        }

        return r;
      }
    }

    public string GLLockingModule
    {
      get
      {
        string r = Get<string>(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.43"
                                    , "");
        
        // Returns whatever follows the first 20 characters, trimmed. For a 5-character username
        // LockGL stores 5 letters, 15 spaces and "1" (21 characters), so this yields "1". A
        // message exactly 20 long gives an empty string, and a shorter one is returned unchanged.
        if (r.Length >= 20)
        {
          r = r.Substring(20, r.Length-20).Trim();
        }

        return r;
      }
    }

    public bool LockGL()
    {
      bool success = false;
      // When unlocked, this sets the 19.42 flag, writes the owner message to 19.43 and returns
      // true. When already locked it returns true only if the trimmed owner equals the current
      // username and the module is "1"; any other owner or module returns false and changes
      // nothing.
      if (!GLLocked)
      {
        //lock it    
        GLLocked = true;
        success = true;

        //set the 19.43 for the locked module, 20 char username, then 'modulenumber'...
        //1= Account Payable
        //2= Account Receivable
        string newMessage = DbLogon.Username;
        // PadRight fixes the username field at 20 characters so GLLockedBy and GLLockingModule can
        // split the message at position 20.
        newMessage = newMessage.PadRight(20, ' ');
        newMessage = newMessage + "1";

        Set(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.43"
                                    , newMessage);

      }
      else if (GLLockedBy.Trim() == DbLogon.Username)
      {
        if (GLLockingModule == "1") // 1= Account Payable
        {
          success = true;
        }
      }
      return success;  
    }

    public void UnlockGL()
    {      
      // Write message 
      if (Set(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.43"
                                    , ""))
      {
        //Unlock
        GLLocked = false;
      }

    }

    //GST
    public bool UseGSTCoding
    {
      get
      {
        // Cached until Reset; the setter writes the new value back under the Global key.
        if (!_useGSTCoding.HasValue)
        {
          //This is a global setting
          _useGSTCoding = Get<bool>(AbstractSettings.GLOBAL
                        , "Global"
                        , "UseGSTCoding"
                        , false);
        }
        return _useGSTCoding.Value;
      }
      set
      {
        _useGSTCoding = value;
        Set(AbstractSettings.GLOBAL
                        , "Global"
                        , "UseGSTCoding"
                        , _useGSTCoding);
      }
    }

    public List<string> GSTOptions
    {
      get
      {
        // Built once and cached until Reset, and changing UseGSTCoding does not rebuild it. The
        // list is empty when GST coding is off. New Zealand gets a fixed list of three codes;
        // every other country gets the GSTCode of each record from GSTCodes.GetAll, in the order
        // returned.
        if (_GSTCodes == null)
        {
          _GSTCodes = new List<string>();
          if (UseGSTCoding)
          {
            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand)
            {
              _GSTCodes.Add("GST"); //Taxable
              _GSTCodes.Add("FRE"); //Exempt
              _GSTCodes.Add("TAXPD"); //Tax Included
            }
            else
            {
              IEnumerable<Zenlavo.Model.Common.GSTCodes> gstCodes = Zenlavo.Model.Common.GSTCodes.GetAll();
              foreach (Zenlavo.Model.Common.GSTCodes gstCode in gstCodes)
              {
                _GSTCodes.Add(gstCode.GSTCode);
              }
            }
          }
        }
        return _GSTCodes; 
      }
    }

    public bool GLLocked
    {
      get
      {
        // Read from key 19.42 on every access with false as the default, so a value written
        // elsewhere is seen at once.
        _glLocked = Get<bool>(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.42"
                                    , false);
        
        return _glLocked;
      }
      set
      {
        _glLocked = value;
        // Stores "Y" for true and "F" for false.
        Set(AbstractSettings.RSYSCONFIG
                                    , "RSysConfig"
                                    , "19.42"
                                    , (_glLocked ? "Y" : "F"));
      }
    }

    //Accounting settings
    public int NextDepositNumber
    {
      get
      {
        if (!_nextDepositNumber.HasValue)
        {
          // Defaults to 1 when nothing is stored, and is cached until Reset.
          _nextDepositNumber = GetPosConfig<int>(PosEqu.NextDepositNumber, 1);
        }
        return _nextDepositNumber.Value;
      }
      set
      {
        _nextDepositNumber = value;
        // The cache changes even if SetPosConfig fails, because its result is ignored here.
        SetPosConfig(PosEqu.NextDepositNumber, _nextDepositNumber.Value);
      }
    }

    public List<string> CheckingAccountsVisable
    {
      get
      {
        if (_checkingAccountsVisable == null)
        {
          _checkingAccountsVisable = new List<string>();          
          string s = Get<string>("AP"
                                        , "ListofCheckNumbers"
                                        , "CheckingAccountNumbers"
                                        , "");
          // The stored value is a pipe-separated list. One trailing pipe is removed before
          // splitting, so "A|B|" becomes the two entries A and B. An empty stored value yields an
          // empty list, while empty segments between pipes are kept as empty strings.
          if (s.EndsWith("|"))
          {
            s = s.Substring(0, s.Length - 1);
          }
          if (!string.IsNullOrEmpty(s))
          {
            foreach (string chkAcct in s.Split('|'))
            {
              _checkingAccountsVisable.Add(chkAcct);
            }
          }
        }
        return _checkingAccountsVisable;
      }
      set
      {
        // A null value is ignored, leaving both cache and storage unchanged. The list is joined
        // without a trailing pipe. The cache holds the caller's own list object, so later changes
        // to it show in the getter but are not written until the setter runs again.
        if (value != null)
        {
          _checkingAccountsVisable = value;
          string writeValue = string.Join("|", _checkingAccountsVisable);
          Set("AP"
                    , "ListofCheckNumbers"
                    , "CheckingAccountNumbers"
                    , writeValue);
        }
      }
    }
    
    #region GENERAL ACCOUNTING SETTINGS (AP/GL) - Direct Deposit
    public bool BOA_DD
    {
      get
      {
        if (!_BOA_DD.HasValue)
        {
          _BOA_DD = Get<bool>("DD"
                        , "BANKS"
                        , "BOA"
                        , false);
        }
        return _BOA_DD.Value;
      }
      set
      {
        _BOA_DD = value;
        Set("DD"
                        , "BANKS"
                        , "BOA"
                        , _BOA_DD);
      }
    }

    public bool OriginTaxID_DD
    {
      get
      {
        if (!_originTaxID_DD.HasValue)
        {
          // Unlike the other direct-deposit flags, this defaults to true when nothing is stored.
          _originTaxID_DD = Get<bool>("DD"
                        , "BANKS"
                        , "IMMEDORIGIN"
                        , true);
        }
        return _originTaxID_DD.Value;
      }
      set
      {
        _originTaxID_DD = value;
        Set("DD"
                        , "BANKS"
                        , "IMMEDORIGIN"
                        , _originTaxID_DD);
      }
    }

    public string PrependTaxID_DD
    {
      get
      {
        // A blank or whitespace-only cached value counts as not loaded. If storage holds nothing,
        // the value is looked up again on every get, with null as the default.
        if (string.IsNullOrWhiteSpace(_prependTaxID_DD ))
        {
          _prependTaxID_DD = Get<string>("DD"
                        , "BANKS"
                        , "PrePendtoTaxID"
                        , null);
        }
        return _prependTaxID_DD;
      }
      set
      {
        _prependTaxID_DD = value;
        Set("DD" , "BANKS"
                        , "PrePendtoTaxID"
                        , _prependTaxID_DD);
      }
    }

    public bool Unbalanced_DD
    {
      get
      {
        if (!_unbalanced_DD.HasValue)
        {
          _unbalanced_DD = Get<bool>("DD"
                        , "BANKS"
                        , "UNBALANCE"
                        , false);
        }
        return _unbalanced_DD.Value;
      }
      set
      {
        _unbalanced_DD = value;
        Set("DD"
                        , "BANKS"
                        , "UNBALANCE"
                        , _unbalanced_DD);
      }
    }

    public bool PreNoteAll_DD
    {
      get
      {
        if (!_prenoteAll_DD.HasValue)
        {
          // Read from the "PreNote" group rather than "BANKS" like the other direct-deposit flags.
          _prenoteAll_DD = Get<bool>("DD"
                                        , "PreNote"
                                        , "PrenoteALL"
                                        , false);
        }
        return _prenoteAll_DD.Value;
      }
      set
      {
        _prenoteAll_DD = value;
        Set("DD"
                        , "PreNote"
                        , "PrenoteALL"
                        , _prenoteAll_DD);
      }
    }
    #endregion

    #region TAX CODES (AP/GL)
    public Date SalesTaxAccountingValidAfter
    {
      get
      {
        // Null means both "not loaded" and "no valid date", so when the stored value is missing or
        // rejected, storage is read again on each get.
        if (_salesTaxAccountingValidAfter == null)
        {
           _salesTaxAccountingValidAfter = Get<Date>("BCOE"
                                        , "Order Entry"
                                        , "Sales Tax Accounting Setup"
                                        , null);

          if (_salesTaxAccountingValidAfter != null)
          {
            // The stored date is moved to the first day of its month before the cutoff test. Any
            // date in the cutoff's own month or earlier therefore falls before the cutoff and is
            // discarded as null, while a date in a later month is kept as that month's first day.
            _salesTaxAccountingValidAfter = Date.FirstDayOfMonth(_salesTaxAccountingValidAfter);

            //BCOE->Order Entry->Sales Tax Accounting Setup
            if (_salesTaxAccountingValidAfter < new Date("20141231"))
            {
              _salesTaxAccountingValidAfter = null;
            }
          }
        }
        return _salesTaxAccountingValidAfter;
      }
      set
      {
        _salesTaxAccountingValidAfter = value;

        // A non-null value is normalised to the first of its month before it is cached and
        // written; null is written as is. The getter's cutoff is not applied here, so an early
        // date is rejected only on the next fresh read.
        if (value != null)
        {
          _salesTaxAccountingValidAfter = Date.FirstDayOfMonth(value);
        }     
        Set("BCOE"
                    , "Order Entry"
                    , "Sales Tax Accounting Setup"
                    , _salesTaxAccountingValidAfter);
      }
    }

    public Date SalesTaxPostDate
    {
      get
      {
        // A null cache means "not loaded", so a missing stored date is looked up on every get.
        if (_salesTaxPostDate == null)
        {
          _salesTaxPostDate = Get<Date>(
            RSYSCONFIG
            , RSYSCONFIG
            , "32.40"
            , null);
        }
        return _salesTaxPostDate;
      }
      set
      {
        _salesTaxPostDate = value;
        Set(
          RSYSCONFIG
            , RSYSCONFIG
            , "32.40"
            , _salesTaxPostDate);
      }
    }

    #endregion

    public int AgingDescriptionType
    {
      get
      {
        if (!_agingDescriptionType.HasValue)
        {
          // Defaults to 0 when nothing is stored, and is cached until Reset.
          _agingDescriptionType = Get<int>("AP", "AgeingReport", "DescriptionType", 0);
        }
        return _agingDescriptionType.Value;
      }
      set
      {
        _agingDescriptionType = value;
        Set("AP", "AgeingReport", "DescriptionType", _agingDescriptionType);
      }
    }
  }
}
