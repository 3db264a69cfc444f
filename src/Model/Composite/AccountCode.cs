#region using
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
#endregion

namespace Zenlavo.Model.Composite
{

	/// <summary>Chart of account code with subcode objects.</summary>
	public class AccountCode : AbstractCompositeModel
	{

		#region private fields

		/// <summary>
		/// Backing record for every delegating property below; constructors replace it, and a
		/// lookup miss leaves it null until the static Get methods discard the object.
		/// </summary>
		private ChtActs _chtAct;

		#endregion

		#region Fields 

		public string ActCode
		{
			get
			{
				return _chtAct.ActCode;
			}
			set
			{
				_chtAct.ActCode = value;
			}
		}

		public string ActName
		{
			get
			{
				return _chtAct.ActName;
			}
			set
			{
				_chtAct.ActName = value;
			}
		}

		public AccountCodeType AccountType
		{
			get
			{
				return _chtAct.AccountType;
			}
		}

		public int GSTCodeSeqNum
		{
			get
			{
				return _chtAct.GSTCodeSeqNum;
			}
			set
			{
				_chtAct.GSTCodeSeqNum=value;
			}
		}

		public string GSTCode
		{
			get
			{
				return _chtAct.GSTCode;
			}
			set
			{
				_chtAct.GSTCode = value;
			}
		}

		/// <summary>
		/// Getter/Setter for _chtAct.InActive.
		/// </summary>
		public Boolean Active
		{
			get
			{
				// Stored as InActive in the record, so both accessors invert; true here means
				// InActive is false.
				return !_chtAct.InActive;
			}
			set
			{
				_chtAct.InActive = !value;
			}
		}

		/// <summary>
		/// Getter for ChtAct.InsertedBy.
		/// </summary>
		public string InsertedBy
		{
			get
			{
				return _chtAct.InsertedBy;
			}
		}

		/// <summary>
		/// Getter for ChtAct.InsertedDateTime.
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get
			{
				return _chtAct.InsertedDateTime;
			}
		}

		/// <summary>
		/// Getter for ChtAct.LastChangedBy.
		/// </summary>
		public string LastChangedBy
		{
			get
			{
				return _chtAct.LastChangedBy;
			}
		}

		/// <summary>
		/// Getter for ChtAct.LastChangedDateTime.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get
			{
				return _chtAct.LastChangedDateTime;
			}
		}

		public int SeqNum
		{
			get
			{
				return _chtAct.SeqNum;
			}
			set
			{
				_chtAct.SeqNum = value;
			}
		}

		public string SubstCode
		{
			get
			{
				return _chtAct.SubstCode;
			}
			set
			{
				_chtAct.SubstCode = value;
			}
		}

		public List<SubAccount> SubAccounts
		{
			get
			{
				return _subAccounts;
			}
			set
			{
				_subAccounts = value;
			}
		}
		/// <summary>
		/// Starts with 100 placeholder sub-accounts (sub codes 0 to 99) from the parameterless
		/// constructor; loading replaces the whole list.
		/// </summary>
		private List<SubAccount> _subAccounts = new List<SubAccount>();

		public bool? IsChecking
		{
			// Null until getAccountCodes sets it; the other load paths never assign it, so null
			// means "not checked", not "false".
			get; private set;
		}

		/// <summary>
		/// Name or Type call by user.
		/// </summary>
		public string ActName_Display
		{
			get
			{
				return _chtAct.ActName_Display;
			}
		}

		/// <summary>
		/// Name and Type call by user.
		/// </summary>
		public string ActNameType_Display
		{
			get
			{
				return _chtAct.ActNameType_Display;
			}
		}

		#endregion

		#region inherit abstract property

		/// <summary>
		/// True if SeqNum != 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// A SeqNum of 0 marks a record that has never been saved; Save uses this to choose
				// between Insert and Update.
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// True if <see cref="ExistsInDatabase"/> == false.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// = ChtActs.TABLE
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return ChtActs.TABLE;
			}
		}

		/// <summary>
		///  = Account code
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Falls back to an empty string when ActCode is null, so the identity is never
				// null.
				string identity = "";

				if (ActCode != null)
				{
					identity = ActCode;
				}


				return identity;
			}
		}

		#endregion

		#region ctor

		/// <summary>
		/// Empty account code.
		/// </summary>
		public AccountCode()
		{
			ChtActs chtActs = new ChtActs();
			// SubstCode starts as an empty string rather than null on a new account code.
			chtActs.SubstCode = "";
			_chtAct = chtActs;

			//Create empty subcodes (0-99)
			for (int subNum = 0; subNum <= 99; subNum++)
			{
				SubAccount sub = new SubAccount();

				sub.Act_Code = "";
				sub.Description = "";
				sub.SubCode = subNum;

				_subAccounts.Add(sub);
			}

		}

		/// <summary>
		/// Load account code by ActCode or SubstCode.
		/// </summary>
		public AccountCode(string inActCode, bool includeSubCodes) : this()
		{
			int numericAct;

			// A non-blank code that does not parse as an integer is treated as a substitute code,
			// so "12A" is looked up by SubstCode while "1200" goes to ChtActs.Get. Null or blank
			// input also goes to ChtActs.Get.
			if (!string.IsNullOrWhiteSpace(inActCode) && !int.TryParse(inActCode, out numericAct))
			{
				_chtAct = ChtActs.GetBySubstCode(inActCode);
			}
			else
			{
				_chtAct = ChtActs.Get(inActCode);
			}

			// When the lookup finds nothing, _chtAct is null and the 100 placeholder sub-accounts
			// from this() are kept.
			if (includeSubCodes && (_chtAct!=null))
			{
				_subAccounts = SubAccount.GetSubAccounts(ActCode);
			}



		}

		public AccountCode(ChtActs inChtActs, bool includeSubCodes) : this()
		{
			_chtAct = inChtActs;

			if (includeSubCodes && (_chtAct != null))
			{
				_subAccounts = SubAccount.GetSubAccounts(ActCode);
			}
		}

		#endregion

		#region abstract method

		public override IDataValidator GetDataValidator()
		{
			AccountCodeValidator validator = new AccountCodeValidator(this);
			// The chart record's validator and then each sub-account's validator are added after
			// the composite's own, so a single Validate call covers all of them.
			validator.AddValidator(_chtAct.GetDataValidator());
			foreach (var item in SubAccounts)
			{
				validator.AddValidator(item.GetDataValidator());
			}

			return validator;
		}

		public static AccountCode Get(string inActCode, bool includeSubCodes)
		{
			AccountCode accountCode = new AccountCode(inActCode, includeSubCodes);

			// A failed lookup still constructs the object, so a missing account code is reported
			// to the caller as null.
			if (accountCode._chtAct == null)
			{
				accountCode = null;
			}

			return accountCode;
		}

		public static AccountCode Get(ChtActs inChtActs)
		{
			AccountCode accountCode = new AccountCode(inChtActs, true);

			if (accountCode._chtAct == null)
			{
				accountCode = null;
			}

			return accountCode;
		}

		/// <summary>
		/// Account codes with sub accounts for a list of chart accounts.
		/// </summary>
		public static List<AccountCode> Get(List<ChtActs> inChtActs)
		{
			List<AccountCode> accountCodes = new List<AccountCode>();
			if (inChtActs != null)
			{
				foreach (ChtActs item in inChtActs)
				{
					AccountCode ret = new AccountCode(item, true);
					// Null entries in the list are skipped rather than returned as empty account
					// codes.
					if (ret._chtAct != null)
					{
						accountCodes.Add(ret);
					}
				}
			}

			return accountCodes;
		}

		private static List<AccountCode> getAccountCodes(bool includeSubCodes, bool IncludeInactive)
		{
			List<AccountCode> items = new List<AccountCode>();

			List<ChtActs> actses = ChtActs.GetChartActsList(IncludeInactive);
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// Lists tables named "CK" followed by a digit. An account code counts as checking
				// when a table named "CK" plus its ActCode exists; for example, ActCode "1010"
				// matches table CK1010.
				cmd.CommandText = "Select [Name] From sys.Tables where [Name] like 'CK[0-9]%'";
				//does associated account code table exist in database?
				Dictionary<string, string> checkCodeTables = new Dictionary<string, string>();
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						// Table names are unique within sys.Tables, so Add cannot hit a duplicate
						// key here.
						checkCodeTables.Add(reader.GetString(0), reader.GetString(0));
					}
					// This loop runs while the reader is still open on cmd, so the AccountCode
					// constructor must not issue commands on the same connection in this path.
					foreach (ChtActs acts in actses)
					{
						AccountCode accountCode = new AccountCode(acts, includeSubCodes);
						if (checkCodeTables.ContainsKey("CK" + accountCode.ActCode))
						{
							accountCode.IsChecking = true;
						}
						else
						{
							accountCode.IsChecking = false;
						}
						items.Add(accountCode);
					}
				}
			}

			return items;
		}

		public static List<AccountCode> GetAccountCodes(bool includeSubCodes, bool IncludeInactive = false)
		{
			return getAccountCodes(includeSubCodes, IncludeInactive);
		}

		#endregion

		#region inherit abstract method

		/// <summary>
		/// Reads the account again and each stored sub-account it holds; placeholder sub-accounts
		/// are left as they are.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = _chtAct != null && _chtAct.Refresh();
			foreach (SubAccount sub in _subAccounts)
			{
				if (sub.ExistsInDatabase)
				{
					refreshed &= sub.Refresh();
				}
			}
			return refreshed;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			try
            {
                operations.AddResults(_chtAct.Delete(false));
            }
            catch (Exception e)
            {
                LOG.Error(e);
				operations.AddResult("Delete", e);
			}
			return operations;
		}

		public override OperationResponseList Save(bool skipValidation = false)
		{
			ModelOperation op = (ExistsInDatabase == true) ? ModelOperation.Update : ModelOperation.Insert;
			OperationResponseList operations = new OperationResponseList(op, skipValidation, "AccountCode");

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				DbLogon.BeginTransation(cmd);
				try
				{
					if (!skipValidation)
					{
						IDataValidator validator = GetDataValidator();
                       operations.Validation = validator.Validate(op);
					}
                    
					if (!operations.IsError)
					{
						// Captured before saving, because the save assigns the key and would flip
						// ExistsInDatabase to true.
						bool existedInDatabase = this._chtAct.ExistsInDatabase;
						operations.AddResults(_chtAct.Save(skipValidation));
						if (!operations.IsError)
						{
							// Sub-accounts are saved only on update. After an insert, the list is
							// reloaded from the database so it holds the rows as stored.
							if (existedInDatabase)
							{
								foreach (SubAccount item in _subAccounts)
								{
									// Stops at the first failing sub-account; the finally block
									// then rolls back every change, including the chart record.
									if (operations.IsError)
									{
										break;
									}
									operations.AddResults(item.Save(skipValidation));
								}
							}
							else
							{
								_subAccounts = SubAccount.GetSubAccounts(_chtAct.ActCode);
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					operations.AddResult("Save", e);
				}
				finally
				{
					// Commit or rollback is decided only by IsError, which also covers a caught
					// exception because it is recorded as an error result.
					if (!operations.IsError)
					{
						DbLogon.Commit(cmd);
					}
					else
					{
						DbLogon.RollBack(cmd);
					}
				}
			}
			return operations;
		}

		/// <summary>
		/// Get <see cref="AccountCode"/> for a standard account code.
		/// </summary>
		/// <remarks><para>This method will get the <see cref="AccountCode"/> for the standard
		/// account code provided including all sub accounts.</para>
		/// <para>Throws an exception if the <see cref="AccountCode"/> does not refer to a standard
		/// account code.  Standard account codes are account codes that have a substitute code.</para></remarks>
		/// <param name="inSubstCode">Substitute code.</param>
		/// <returns>The <see cref="AccountCode"/>.  Null will be returned if the <see cref="AccountCode"/>
		/// does not exist.</returns>
		public static AccountCode GetStandardAccountCode(string inSubstCode)
		{
			// Dereferences the lookup result directly, so an unknown substitute code throws
			// instead of returning null.
			return Get(ChtActs.GetBySubstCode(inSubstCode).ActCode, false);
		}

		/// <summary>
		/// Get list of accountCodes for a list of Subscode.
		/// </summary>
		public static List<AccountCode> GetStandardAccountCode(List<string> inSubstCodes)
		{
			return Get(ChtActs.GetBySubstCode(inSubstCodes));
		}

        #endregion

		/// <summary>Class level logger.</summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(AccountCode).FullName);
    }
}
