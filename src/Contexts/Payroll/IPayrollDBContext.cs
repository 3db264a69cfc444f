/*
 * Contract for the payroll data context. Besides IDbContext, it exposes the system configuration,
 * one settable property per payroll repository, and payroll checks and actions. It is IDisposable,
 * so whoever holds an instance should dispose it when done. ITaxFormStrategy.GenerateTaxForms
 * receives an instance of this interface.
 */
namespace Zenlavo.Contexts.Payroll
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    using Zenlavo.Model.Composite;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Interfaces;
    using Zenlavo.Model.Types;
    using Zenlavo.Repositories;
    using Zenlavo.Settings;

    public interface IPayrollDBContext : IDbContext, IDisposable
    {
        SystemConfiguration SystemConfiguration { get; set; }

        #region Payroll Repositories

        /// <summary>
        /// Every repository property has a setter, so any of them can be replaced on an instance.
        /// </summary>
        AffordableCareAct1095CRepository AffordableCareAct1095CRepository { get; set; }
        ChtActsRepository ChtActsRepository { get; set; }
        DeductionRepository DeductionRepository { get; set; }
        EmployeeRepository EmployeeRepository { get; set; }
        EmployeePayrollRepository EmployeePayrollRepository { get; set; }
        InstallerRepository InstallerRepository { get; set; }
        JournalRepository JournalRepository { get; set; }
        PayHistoryRepository PayHistoryRepository { get; set; }
        PayHistMultiRepository PayHistMultiRepository { get; set; }
        PersonnelRepository PersonnelRepository { get; set; }
        PersonnelDeptRepository PersonnelDeptRepository { get; set; }
        PersonnelYTDRepository PersonnelYTDRepository { get; set; }
        PostProviderRepository PostProviderRepository { get; set; }
        PreparePayrollRepository PreparePayrollRepository { get; set; }
        StdDeductActRepository StdDeductActRepository { get; set; }
        TaxFormAPRepository TaxFormAPRepository { get; set; }
        TaxFormRepository TaxFormRepository { get; set; }
        TaxRatesRepository TaxRatesRepository { get; set; }

        #endregion Payroll Repositories

        // Business Logic
        bool AreActiveWorkersUnassigned();

        (bool isValid, string errorMessage) ArePercentageTaxRatesValid();

        /// <summary>
        /// Takes the user name and the employee type being processed.
        /// </summary>
        bool CheckPayrollAccess(string userName, PreparePayEmployeeType employeeTypeToProcess);

        /// <summary>
        /// Takes the pay date as the Date type together with the department sequence numbers to
        /// check.
        /// </summary>
        bool DoRecordsWithPayDateExist(Date payDateForPayroll, List<int> departmentSeqNums);

        void FixDatabaseMissingStructure();

        List<EmployeeLightweight> GetLightweightWorkerList();

        /// <summary>
        /// InAct is a long and InSub is a byte, so callers must pass values that fit those types;
        /// postorder is passed as a string.
        /// </summary>
        void PostProviderRecords(Model.Flags.EarningsType InEarnType, int InStore, double InAmount, long InAct, byte InSub, double InHours, string postorder, Model.Common.Personnel personnel);

        void ResetSettings(string userName);
    }
}
