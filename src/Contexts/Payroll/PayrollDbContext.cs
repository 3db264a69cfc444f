/*
 * Gives payroll code one object that holds a unit of work, one instance of each payroll repository
 * and the SystemConfiguration in force. It also carries payroll checks, a schema patch routine and
 * the posting of provider amounts into a worker's earnings slots. The constructors build all of
 * these, taking settings from DbLogon or from a user name. BeginTransaction, Commit, RollBack and
 * Dispose pass straight through to the unit of work. The validation and access methods read
 * SystemConfiguration, and CheckPayrollAccess and ResetSettings replace it, so the order of those
 * calls decides which user's settings a later check sees. The direct SQL methods take their
 * commands from DbLogon rather than from the unit of work.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Repositories;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Contexts.Payroll
{
    /// <summary>
    /// Implements IPayrollDBContext as a holder object: one instance owns a unit of work and one
    /// instance of each repository, and callers reach data through the public repository properties
    /// or the helper methods below. Disposing the context disposes only the unit of work; the
    /// repositories are created and exposed but never disposed here.
    /// </summary>
    public class PayrollDbContext : IPayrollDBContext
    {
        #region FIELDS
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayrollDbContext).FullName);
        /// <summary>
        /// Set once the first Dispose call has done its work, so later Dispose calls return without
        /// disposing the unit of work a second time.
        /// </summary>
        private bool _disposedValue = false;
        #endregion

        #region CONSTRUCTOR
        public PayrollDbContext()
        {
            // The unit of work is private, so callers control its transaction only through
            // BeginTransaction, Commit and RollBack on this context.
            UnitOfWork = new UnitOfWork();

            // Each repository is created with no arguments, so none of them is handed this
            // context's unit of work or configuration at construction.
            AffordableCareAct1095CRepository = new AffordableCareAct1095CRepository();
            ChtActsRepository = new ChtActsRepository();
            DeductionRepository = new DeductionRepository();
            EmployeeRepository = new EmployeeRepository();
            EmployeePayrollRepository = new EmployeePayrollRepository();
            InstallerRepository = new InstallerRepository();
            JournalRepository = new JournalRepository();
            PayHistoryRepository = new PayHistoryRepository();
            PayHistMultiRepository = new PayHistMultiRepository();
            PersonnelRepository = new PersonnelRepository();
            PersonnelDeptRepository = new PersonnelDeptRepository();
            PersonnelYTDRepository = new PersonnelYTDRepository();
            PostProviderRepository = new PostProviderRepository();
            PreparePayrollRepository = new PreparePayrollRepository();
            StdDeductActRepository = new StdDeductActRepository();
            TaxFormAPRepository = new TaxFormAPRepository();
            TaxFormRepository = new TaxFormRepository();
            TaxRatesRepository = new TaxRatesRepository();

            // The default configuration is DbLogon's shared SystemConfiguration; the user-name
            // constructor and ResetSettings replace it with a new per-user instance.
            SystemConfiguration = DbLogon.SystemConfiguration;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so every repository and the unit of work
        /// exist, and then replaces the DbLogon configuration with one built for userName.
        /// </summary>
        public PayrollDbContext(string userName) : this()
        {
            SystemConfiguration = new SystemConfiguration(userName);
        }
        #endregion

        #region IPayrollDBContext
        #region PROPERTIES
        private IUnitOfWork UnitOfWork { get; set; }
        public AffordableCareAct1095CRepository AffordableCareAct1095CRepository { get; set; }
        public ChtActsRepository ChtActsRepository { get; set; }
        public DeductionRepository DeductionRepository { get; set; }
        public EmployeeRepository EmployeeRepository { get; set; }
        public EmployeePayrollRepository EmployeePayrollRepository { get; set; }
        public InstallerRepository InstallerRepository { get; set; }
        public JournalRepository JournalRepository { get; set; }
        public PayHistoryRepository PayHistoryRepository { get; set; }
        public PayHistMultiRepository PayHistMultiRepository { get; set; }
        public PersonnelRepository PersonnelRepository { get; set; }
        public PersonnelDeptRepository PersonnelDeptRepository { get; set; }
        public PersonnelYTDRepository PersonnelYTDRepository { get; set; }
        public PostProviderRepository PostProviderRepository { get; set; }
        public PreparePayrollRepository PreparePayrollRepository { get; set; }
        public StdDeductActRepository StdDeductActRepository { get; set; }
        public TaxFormAPRepository TaxFormAPRepository { get; set; }
        public TaxFormRepository TaxFormRepository { get; set; }
        public TaxRatesRepository TaxRatesRepository { get; set; }

        /// <summary>
        /// Read by ArePercentageTaxRatesValid for the tax rates and the country. It is replaced by
        /// the user-name constructor, ResetSettings and CheckPayrollAccess, so whichever of those
        /// ran last decides the settings later checks use.
        /// </summary>
        public SystemConfiguration SystemConfiguration { get; set; }
        #endregion PROPERTIES

        #region METHODS
        /// <summary>
        /// Delegates to the unit of work; pair it with Commit or RollBack.
        /// </summary>
        public void BeginTransaction()
        {
            UnitOfWork.BeginTransaction();
        }

        public void Commit()
        {
            UnitOfWork.Commit();
        }

        public void RollBack()
        {
            UnitOfWork.RollBack();
        }

        /// <summary>
        /// Passes true so the unit of work is released. The class has no finalizer, so the unit of
        /// work is only disposed when a caller invokes this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Guarded by _disposedValue so repeated calls do nothing. When disposing is false nothing
        /// is released, but the flag is still set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    UnitOfWork.Dispose();
                }

                _disposedValue = true;
            }
        }
        #endregion METHODS
        #endregion IPayrollDBContext

        #region ADDITIONAL PUBLIC FUNCTIONS
        /// <summary>
        /// Has the same effect as the user-name constructor on an existing context: the
        /// repositories and the unit of work are kept, and only the settings are rebuilt for
        /// userName.
        /// </summary>
        public void ResetSettings(string userName)
        {
            SystemConfiguration = new SystemConfiguration(userName);
        }

        /// <summary>
        /// Returns true if there are workers that have no department assigned
        /// and are still active
        /// </summary>
        public bool AreActiveWorkersUnassigned()
        {
            bool result = false;

            // The command comes from DbLogon rather than from the unit of work; the using block
            // disposes the command once the count has been read.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Counts joined Personnel and PersonnelMulti rows with Tax_Type '0' and Active 1
                // whose DeptSeqNum is 0. A worker with two such PersonnelMulti rows counts twice,
                // which does not change the true or false result.
                command.CommandText = @"SELECT COUNT(*) FROM Personnel A JOIN PersonnelMulti B ON (A.[SeqNum] = B.[PerSeqNum]) WHERE A.[Tax_Type] = '0' AND A.[Active] = 1 AND B.[DeptSeqNum] = 0";

                // Any count above zero gives true; a count of zero leaves the result false.
                if (SqlHelper.ExecuteScalar<int>(command, 0) > 0)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if all the percent rates are valid.
        /// For Canada and USA shows error for invalid tax account codes in the conditions below
        /// • A tax tracking account code is invalid and its rate != 0
        /// • A tax tracking account code is invalid and its limit != 0
        /// • A tax tracking account code is invalid and its employer rate != 0
        /// • A tax tracking account code is invalid and its employer limit != 0
        /// For Canada and USA also we check if global deductions have invalid account codes
        /// </summary>
        public (bool isValid, string errorMessage) ArePercentageTaxRatesValid()
        {
            // Starts true and is only ever cleared, so every failing check adds its message to
            // stringBuilder and the method does not stop at the first failure.
            bool rateValid = true;
            StringBuilder stringBuilder = new StringBuilder(250);


            // Are Account Codes repeated in the Fed section?
            TaxRateGroup taxRateGroup = SystemConfiguration.PayrollSettings.TaxRateGroup;
            // Assumes PercentageTaxRates has at least three entries. The three pairwise tests
            // cover every pair of indexes 0, 1 and 2, so codes 2100, 2200 and 2100, for example,
            // fail on the first-and-third test.
            if ((taxRateGroup.PercentageTaxRates[0].AccountCode == taxRateGroup.PercentageTaxRates[1].AccountCode)
                   || (taxRateGroup.PercentageTaxRates[0].AccountCode == taxRateGroup.PercentageTaxRates[2].AccountCode)
                   || (taxRateGroup.PercentageTaxRates[1].AccountCode == taxRateGroup.PercentageTaxRates[2].AccountCode))
            {
                // Fed Account Codes are repeated
                rateValid = false;
                stringBuilder.AppendLine("You have Federal Account Codes duplicated in the Federal section.");
            }

            // Are Account Codes repeated in the Prov /State Section?
            List<int> accountCodeList = new List<int>();
            // Convert.ToInt32 needs each of the three codes to be convertible to an int. The list
            // is passed to the deduction repository to learn whether any deduction already uses
            // one of these codes.
            accountCodeList.Add(Convert.ToInt32(taxRateGroup.PercentageTaxRates[0].AccountCode));
            accountCodeList.Add(Convert.ToInt32(taxRateGroup.PercentageTaxRates[1].AccountCode));
            accountCodeList.Add(Convert.ToInt32(taxRateGroup.PercentageTaxRates[2].AccountCode));
            if (DeductionRepository.DoesContainAccountCodes(accountCodeList)) // Duplicate State Account Codes
            {
                // Only the wording of the message depends on the country; the check itself runs
                // for every country.
                string locale = SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates ? "State" : "Province";
                rateValid = false;
                stringBuilder.AppendLine($"You have Federal Account Codes duplicated in the {locale} section.");
            }
            // The per-rate and deduction account checks below run only for the United States and
            // Canada; other countries get only the duplicate checks above.
            if (SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates || SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
            {
                for (int counter = 0; counter < 3; counter++)
                {
                    // An invalid code is reported only when that rate also carries a non-zero
                    // value. A rate with an invalid code and all four values at zero passes.
                    if (!ChtActsRepository.IsActCodeValid(taxRateGroup.PercentageTaxRates[counter].AccountCode))
                    {
                        if (taxRateGroup.PercentageTaxRates[counter].Rate != 0 ||
                           taxRateGroup.PercentageTaxRates[counter].Limit != 0 ||
                           taxRateGroup.PercentageTaxRates[counter].EmployerRate != 0 ||
                           taxRateGroup.PercentageTaxRates[counter].EmployerLimit != 0
                           )
                        {
                            rateValid = false;
                            stringBuilder.AppendLine($"Invalid account code {taxRateGroup.PercentageTaxRates[counter].AccountCode} for federal percentage tax rate {taxRateGroup.PercentageTaxRates[counter].Description.Trim()}.");
                        }
                    }
                }
                // Check Deductions...
                List<Deductions> deductionList = DeductionRepository.GetGlobalDeductions();
                foreach (Deductions deductions in deductionList)
                {
                    // Deduction codes are formatted through ChtActsRepository before validation,
                    // and the formatted form is the one shown in the message.
                    string formattedActCode = ChtActsRepository.FormatAccountCode(deductions.Act);
                    if (!ChtActsRepository.IsActCodeValid(formattedActCode))
                    {
                        rateValid = false;
                        stringBuilder.AppendLine($"Deduction {deductions.Desc.Trim()} has invalid account code {formattedActCode}.");
                    }
                }
            }
            // The message is empty when rateValid is true; each failure adds its own line, so two
            // failures give two lines.
            return (rateValid, stringBuilder.ToString());
        }

        /// <summary>
        /// Rebuilds SystemConfiguration for userName as a side effect, so after this call the whole
        /// context uses that user's settings. Access is granted when the user's setting equals the
        /// requested type or is AllWorkers; a zero setting, or any other mismatch, leaves access
        /// false.
        /// </summary>
        public bool CheckPayrollAccess(string userName, PreparePayEmployeeType employeeTypeToProcess)
        {
            bool access = false;

            this.SystemConfiguration = new SystemConfiguration(userName);
            PreparePayEmployeeType userSetPayEmployeeType = SystemConfiguration.PayrollSettings.PreparePayEmployeeTypeAccess;
            // Tested before the equality check, so a zero setting denies access even when
            // employeeTypeToProcess is also zero.
            if (userSetPayEmployeeType == 0)
            {
                access = false;
            }
            else if (userSetPayEmployeeType == employeeTypeToProcess)
            {
                access = true;
            }
            else if (userSetPayEmployeeType == PreparePayEmployeeType.AllWorkers)
            {
                access = true;
            }
            return access;
        }

        /// <summary>
        /// Returns true when any joined row in the given departments has a PayDate that differs
        /// from payDateForPayroll; rows already at that date do not count.
        /// </summary>
        public bool DoRecordsWithPayDateExist(Date payDateForPayroll, List<int> departmentSeqNums)
        {
            bool doExist = false;

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = @"SELECT COUNT(*) FROM Personnel A JOIN PersonnelMulti B ON (A.[SeqNum] = B.[PerSeqNum]) WHERE A.[PayDate] <> @PayDateForPayroll ";
                SqlHelper.AddWithValue(command, "@PayDateForPayroll", payDateForPayroll);
                // Restricts the count to departmentSeqNums through SqlHelper's IN-clause helper,
                // applied to B.[DeptSeqNum].
                SqlHelper.AddSqlInClause(command, "DeptSeqNums", "B.[DeptSeqNum]", departmentSeqNums, true, false);
                if (SqlHelper.ExecuteScalar<int>(command, 0) > 0)
                {
                    doExist = true;
                }
            }

            return doExist;
        }

        /// <summary>
        /// Brings a database up to the columns and triggers the payroll code expects. Each
        /// statement checks for its column, type or trigger before changing anything, so running it
        /// again on a patched database makes no changes. The statements run one after another on a
        /// single command, and an exception from any of them stops the rest.
        /// </summary>
        public void FixDatabaseMissingStructure()
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Adding a NOT NULL column with a DEFAULT fills existing rows with 0; without the
                // default the ALTER would fail on a table that already has rows.
                command.CommandText = @"IF COL_LENGTH('Personnel','Allowances') IS NULL
            BEGIN
              ALTER TABLE [dbo].Personnel ADD [Allowances] INT NOT NULL DEFAULT (0);
            END";

                command.ExecuteNonQuery();

                // Reads the current SQL type name of PersonnelState.Sub from the catalog views and
                // narrows it to TINYINT only when it is INT. Any other type, or a missing column,
                // leaves the table as it is.
                command.CommandText = @"DECLARE @SubType VARCHAR(20);
            SET @SubType = (SELECT UPPER(ty.[name]) AS [Name] FROM sys.columns c JOIN sys.tables t ON c.object_id = t.object_id JOIN sys.types ty on (c.system_type_id=ty.system_type_id) WHERE t.name LIKE 'PersonnelState' and c.name='Sub');
            IF @SubType = 'INT'
	          BEGIN
	            ALTER TABLE PersonnelState ALTER COLUMN [Sub] TINYINT;
	          END";

                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelState','Allowances') IS NULL
            BEGIN
              ALTER TABLE [dbo].PersonnelState ADD [Allowances] INT NOT NULL DEFAULT (0);
            END";

                command.ExecuteNonQuery();

                // The audit columns are added before the triggers below because the triggers write
                // to them. Existing rows get 'Not Known' in the user columns and NULL in the time
                // columns.
                command.CommandText = @"IF COL_LENGTH('PersonnelState','InsertedBy') IS NULL
            BEGIN
              ALTER TABLE [dbo].PersonnelState ADD [InsertedBy] [varchar](100) NOT NULL DEFAULT ('Not Known');
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelState','InsertedDateTime') IS NULL
            BEGIN
              ALTER TABLE [dbo].PersonnelState ADD [InsertedDateTime] [datetime] NULL;
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelState','LastChangedBy') IS NULL
            BEGIN
              ALTER TABLE [dbo].PersonnelState ADD [LastChangedBy] [varchar](100) NOT NULL DEFAULT ('Not Known');
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelState','LastChangedDateTime') IS NULL
            BEGIN
              ALTER TABLE [dbo].PersonnelState ADD [LastChangedDateTime] [datetime] NULL;
            END";
                command.ExecuteNonQuery();

                // CREATE TRIGGER must be the only statement in its batch, so it is run through
                // EXEC inside the existence check. The trigger stamps inserted rows with
                // HOST_NAME() and GETDATE(), matching rows to the Inserted pseudo-table by SeqNum.
                command.CommandText = @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE [name] = N'rf_AuditInsertTimeStampOnPersonnelState' AND [type] = 'TR')
            BEGIN
	            EXEC('Create Trigger [dbo].[rf_AuditInsertTimeStampOnPersonnelState] On [dbo].[PersonnelState] For Insert AS 
	                  Declare @UName VarChar(200), @TheTime DateTime,@X Int;
	                  Set @UName = (Select Host_Name());
	                  Set @TheTime = (Select GetDate());
	                  Update PersonnelState Set InsertedBy = @UName,InsertedDateTime = @TheTime From PersonnelState A Join Inserted B On (A.SeqNum = B.SeqNum)')

                    ALTER TABLE [dbo].[PersonnelState] ENABLE TRIGGER [rf_AuditInsertTimeStampOnPersonnelState];
             END";
                command.ExecuteNonQuery();

                // In an update trigger, Inserted holds the new row images, so the join by SeqNum
                // stamps each changed row with LastChangedBy and LastChangedDateTime.
                command.CommandText = @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE [name] = N'rf_AuditUpdateTimeStampOnPersonnelState' AND [type] = 'TR')
            BEGIN
	            EXEC('Create Trigger [dbo].[rf_AuditUpdateTimeStampOnPersonnelState] On [dbo].[PersonnelState] For Update AS 
	                  Declare @UName VarChar(200), @TheTime DateTime,@X Int;
	                  Set @UName = (Select Host_Name());
	                  Set @TheTime = (Select GetDate());
	                  Update PersonnelState Set LastChangedBy = @UName,LastChangedDateTime = @TheTime From PersonnelState A Join Inserted B On (A.SeqNum = B.SeqNum)')

	                  ALTER TABLE [dbo].[PersonnelState] ENABLE TRIGGER [rf_AuditUpdateTimeStampOnPersonnelState];
              END";
                command.ExecuteNonQuery();

                // PersonnelYTD gets the same four audit columns and the same pair of triggers as
                // PersonnelState, in the same column-before-trigger order.
                command.CommandText = @"IF COL_LENGTH('PersonnelYTD','InsertedBy') IS NULL
            BEGIN
              ALTER TABLE [dbo].[PersonnelYTD] ADD [InsertedBy] [varchar](100) NOT NULL DEFAULT ('Not Known');
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelYTD','InsertedDateTime') IS NULL
            BEGIN
              ALTER TABLE [dbo].[PersonnelYTD] ADD [InsertedDateTime] [datetime] NULL;
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelYTD','LastChangedBy') IS NULL
            BEGIN
              ALTER TABLE [dbo].[PersonnelYTD] ADD [LastChangedBy] [varchar](100) NOT NULL DEFAULT ('Not Known');
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF COL_LENGTH('PersonnelYTD','LastChangedDateTime') IS NULL
            BEGIN
              ALTER TABLE [dbo].[PersonnelYTD] ADD [LastChangedDateTime] [datetime] NULL;
            END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE [name] = N'rf_AuditInsertTimeStampOnPersonnelYTD' AND [type] = 'TR')
            BEGIN
	            EXEC('Create Trigger [dbo].[rf_AuditInsertTimeStampOnPersonnelYTD] On [dbo].[PersonnelYTD] For Insert AS 
	                  Declare @UName VarChar(200), @TheTime DateTime,@X Int;
	                  Set @UName = (Select Host_Name());
	                  Set @TheTime = (Select GetDate());
	                  Update PersonnelYTD Set InsertedBy = @UName,InsertedDateTime = @TheTime From PersonnelYTD A Join Inserted B On (A.SeqNum = B.SeqNum) ')

                    ALTER TABLE [dbo].[PersonnelYTD] ENABLE TRIGGER [rf_AuditInsertTimeStampOnPersonnelYTD];
                    END";
                command.ExecuteNonQuery();

                command.CommandText = @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE [name] = N'rf_AuditUpdateTimeStampOnPersonnelYTD' AND [type] = 'TR')
            BEGIN
	            EXEC('Create Trigger [dbo].[rf_AuditUpdateTimeStampOnPersonnelYTD] On [dbo].[PersonnelYTD] For Update AS 
	                  Declare @UName VarChar(200), @TheTime DateTime,@X Int;
	                  Set @UName = (Select Host_Name());
	                  Set @TheTime = (Select GetDate());
	                  Update PersonnelYTD Set LastChangedBy = @UName,LastChangedDateTime = @TheTime From PersonnelYTD A Join Inserted B On (A.SeqNum = B.SeqNum)')

	                  ALTER TABLE [dbo].[PersonnelYTD] ENABLE TRIGGER [rf_AuditUpdateTimeStampOnPersonnelYTD];
              END";
                command.ExecuteNonQuery();

                // The last step adds a FLOAT column to TaxForms with a default of 0, so existing
                // rows hold 0.
                command.CommandText = @"IF COL_LENGTH('TaxForms','_1099FishResale') IS NULL
            BEGIN
              ALTER TABLE [dbo].[TaxForms] ADD [_1099FishResale] [FLOAT] NOT NULL DEFAULT(0);
            END";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Goes through the static EmployeeLightweight.GetAll rather than through any repository or
        /// settings held by this context.
        /// </summary>
        public List<EmployeeLightweight> GetLightweightWorkerList()
        {
            return EmployeeLightweight.GetAll();
        }

        /// <summary>
        /// Finds one earnings slot on the worker and adds the provider amount to it, or the hours
        /// for the hour-based types. Slots are searched in this order: the same description and
        /// store, then any slot whose amount is zero or less, then any "-PROV" slot for the store
        /// when postorder is "A", then a zero or negative "EARNINGS" slot, then a blank
        /// description, then any zero or negative amount. When no slot qualifies, nothing is
        /// posted.
        /// </summary>
        public void PostProviderRecords(EarningsType InEarnType, int InStore, double InAmount,
                                        long InAct, byte InSub, double InHours, string postorder, Personnel personnel)
        {
            // Only the four listed earnings types get a provider description. Any other type
            // leaves it empty, so the first pass then matches blank-description slots on the same
            // store.
            string LvEarnDesc = "";
            switch (InEarnType)
            {
                case (EarningsType.YouSpecify):
                    LvEarnDesc = "EARNING-PROV";
                    break;

                case (EarningsType.RegularHours):
                    LvEarnDesc = "HOURS-PROV";
                    break;

                case (EarningsType.OvertimeHours):
                    LvEarnDesc = "OT HRS-PROV";
                    break;

                case (EarningsType.DoubletimeHours):
                    LvEarnDesc = "DBL HRS-PROV";
                    break;

            }

            // LvStore is read once and indexed with the same counter as the descriptions, so the
            // stores array must be at least as long as the descriptions array. When LvWrtOver is
            // 1, the chosen slot is reused for a new entry and its account, sub-account, exemption
            // and amount are reset.
            int[] LvStore = personnel.GetEarningsStores();
            int LvCount = 0;
            int LvEarnIdx = -1;
            int LvWrtOver = 0;
            foreach (string EarningsDescriptions in personnel.GetEarningsDescriptions())
            {
                // && binds tighter than ||, so a slot qualifies by matching both description and
                // store, or by having an amount of zero or less. Both tests run in one pass, so an
                // earlier empty slot is chosen before a later exact match.
                if (String.Equals(EarningsDescriptions, LvEarnDesc) && Object.Equals(LvStore[LvCount], InStore) || personnel.GetEarningsAmounts()[LvCount] <= 0)
                {
                    LvEarnIdx = LvCount;
                    // Only an exact description-and-store match keeps the slot's existing amount
                    // and account; a slot chosen for its amount alone is overwritten.
                    if (!(String.Equals(EarningsDescriptions, LvEarnDesc) && Object.Equals(LvStore[LvCount], InStore)))
                    {
                        LvWrtOver = 1;
                    }
                    break;
                }
                else
                {
                    // With postorder "A", a slot whose description contains "-PROV" for the same
                    // store is taken over even when it has a positive amount, so its amount is
                    // reset instead of added to.
                    if (String.Equals(postorder, "A"))
                    {
                        if (EarningsDescriptions.Contains("-PROV") && Object.Equals(LvStore[LvCount], InStore) || personnel.GetEarningsAmounts()[LvCount] <= 0)
                        {
                            LvEarnIdx = LvCount;
                            LvWrtOver = 1;
                            break;

                        }
                    }

                }
                LvCount += 1;
            }
            if (LvEarnIdx < 0)
            {
                LvCount = 0;
                foreach (string EarningsDescriptions in personnel.GetEarningsDescriptions())
                {
                    // This pass does not break, so the last qualifying "EARNINGS" slot wins. It
                    // also leaves LvWrtOver at 0, so that slot keeps its account settings.
                    if (String.Equals(EarningsDescriptions, "EARNINGS"))
                    {
                        if (personnel.GetEarningsAmounts()[LvCount] <= 0)
                        {
                            LvEarnIdx = LvCount;
                        }
                    }
                    LvCount += 1;
                }
            }
            if (LvEarnIdx < 0)
            {
                LvCount = 0;
                foreach (string EarningsDescriptions in personnel.GetEarningsDescriptions())
                {
                    // Blank descriptions are checked next, and the first one found is reused.
                    if (String.Equals(EarningsDescriptions, ""))
                    {
                        LvEarnIdx = LvCount;
                        LvWrtOver = 1;
                        break;
                    }
                    LvCount += 1;
                }
            }
            if (LvEarnIdx < 0)
            {
                LvCount = 0;
                foreach (string EarningsDescriptions in personnel.GetEarningsDescriptions())
                {
                    if (personnel.GetEarningsAmounts()[LvCount] <= 0)
                    {
                        LvEarnIdx = LvCount;
                        LvWrtOver = 1;
                        break;
                    }
                    LvCount += 1;
                }
            }
            // When no slot qualifies, the worker is left unchanged and the amount is dropped
            // without any error.
            if (LvEarnIdx < 0)
            {
                return;
            }
            // The reset happens before the add below, so a reused slot starts from 0.00; for
            // example, a slot holding -3.00 that receives 8 hours ends at 8.00.
            if (LvWrtOver == 1)
            {
                string[] LvAct = personnel.GetEarningsAccountCodes();
                LvAct[LvEarnIdx] = Convert.ToString(InAct);
                personnel.SetEarningsAccountCodes(LvAct);
                personnel.GetEarningsSubAccountCodes()[LvEarnIdx] = InSub;
                PayrollExemptions[] LvExempt = personnel.GetEarningsExemptions();
                LvExempt[LvEarnIdx] = PayrollExemptions.None;
                personnel.SetEarningsExemptions(LvExempt);
                double[] LvAmts = personnel.GetEarningsAmounts();
                LvAmts[LvEarnIdx] = 0.00;
                personnel.SetEarningsAmounts(LvAmts);
            }
            // Description, type and store are written for every chosen slot, including exact
            // matches, where they are rewritten with the same description and store.
            string[] LvDesc = personnel.GetEarningsDescriptions();
            LvDesc[LvEarnIdx] = LvEarnDesc;
            personnel.SetEarningsDescriptions(LvDesc);
            EarningsType[] LvType = personnel.GetEarningsTypes();
            LvType[LvEarnIdx] = InEarnType;
            personnel.SetEarningsTypes(LvType);
            int[] LvSt = personnel.GetEarningsStores();
            LvSt[LvEarnIdx] = InStore;
            personnel.SetEarningsStores(LvSt);

            // Amounts are read again after the possible reset, so the zeroed value is the base for
            // the sum.
            double[] LvAmounts = personnel.GetEarningsAmounts();
            // Only YouSpecify adds InAmount; the three hour types add InHours and ignore InAmount.
            // For example, an exact match holding 12.50 that receives 7.25 ends at 19.75, rounded
            // to two places.
            if (InEarnType == EarningsType.YouSpecify)
            {
                LvAmounts[LvEarnIdx] = MathHelper.Round(LvAmounts[LvEarnIdx] + InAmount, 2);
                personnel.SetEarningsAmounts(LvAmounts);
                return;
            }
            LvAmounts[LvEarnIdx] = MathHelper.Round(LvAmounts[LvEarnIdx] + InHours, 2);
            personnel.SetEarningsAmounts(LvAmounts);
        }
        #endregion ADDITIONAL PUBLIC FUNCTIONS
    }
}
