/*
 * Turns an employee's state tax deductions into percentage tax rate values.
 * GetAllStateTaxRatesForEmployee asks Deductions for that employee's rows of the StateTax type and
 * copies each row into a new PercentageTaxRates, one result per row. The key and the four audit
 * values have internal setters, so only code in this assembly, such as that mapping, can set them.
 * String properties start as "" rather than null, so a value built without a row still has empty
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One percentage tax rate of a tax rate group: a company rate read from the payroll settings,
    /// or an employee's state tax rate, kept as a Deductions row of type StateTax ("S").
    /// </summary>
    public class PercentageTaxRates : IPercentageTaxRates
    {
        /// <summary>
        /// Holds the SeqNum of the Deductions row the rate was copied from.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PersonnelSeqNum { get; set; }
        public string Type { get; set; } = "";
        public string Description { get; set; } = "";
        public string AccountCode { get; set; } = "";
        public short SubAccountCode { get; set; }
        public string PayCycle { get; set; } = "";
        public PayrollGrossToUse GrossToUse { get; set; }
        public double Rate { get; set; }
        public double Limit { get; set; }
        public double EmployerRate { get; set; }
        public double EmployerLimit { get; set; }
        public double MaxDeduction { get; set; }
        public bool LockMaxDeduction { get; set; }
        public bool LockDeducted { get; set; }
        public string TaxState { get; set; } = "";
        public PayrollExemptions Exemptions { get; set; }
        public string StateExempt { get; set; } = "";
        public bool Perpetual { get; set; }
        public string InsertedBy { get; internal set; } = "";
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; } = "";
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// The employee's state tax rates (Deductions of type StateTax); none when they can't be
        /// read.
        /// </summary>
        public static List<PercentageTaxRates> GetAllStateTaxRatesForEmployee(int personnelSeqNum)
        {
            // The type filter is the text form of DeductionType.StateTax. When
            // Deductions.GetByPersonnelSeqNum returns null, an empty list takes its place, so
            // callers get an empty list and never null.
            List<Deductions> deductions = Deductions.GetByPersonnelSeqNum(personnelSeqNum, DeductionTypeMethods.DeductionTypeToString(DeductionType.StateTax)) ?? new List<Deductions>();
            // Maps rows one to one and keeps their order. The numeric account is turned into text
            // with ToString, and the exemption value is cast straight to PayrollExemptions.
            return deductions.Select(d => new PercentageTaxRates
            {
                SeqNum = d.SeqNum,
                PersonnelSeqNum = d.PerSeqNum,
                Type = d.Type,
                Description = d.Desc,
                AccountCode = d.Act.ToString(),
                SubAccountCode = d.Sub,
                PayCycle = d.PayCycle,
                GrossToUse = d.GrossToUseEnum,
                Rate = d.Rate,
                Limit = d.Limit,
                EmployerRate = d.EmpRate,
                EmployerLimit = d.EmpLimit,
                MaxDeduction = d.MaxDeduction,
                LockMaxDeduction = d.LockMaxDeduction,
                LockDeducted = d.LockDeducted,
                TaxState = d.TaxState,
                Exemptions = (PayrollExemptions)d.Exempt,
                StateExempt = d.StateExempt,
                Perpetual = d.Perpetual,
                InsertedBy = d.InsertedBy,
                InsertedDateTime = d.InsertedDateTime,
                LastChangedBy = d.LastChangedBy,
                LastChangedDateTime = d.LastChangedDateTime
            }).ToList();
        }
    }
}
