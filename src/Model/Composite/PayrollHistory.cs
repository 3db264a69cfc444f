using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One stored pay run of an employee: its PayHistory row with the PayHistMulti row that holds
    /// the state, department and net-deduction slots of the same run. SeqNum is the PayHistory
    /// record number (SysID).
    /// </summary>
    public class PayrollHistory : AbstractCompositeModel
    {
        private readonly PayHistory _payHistory;

        private PayrollHistory(PayHistory payHistory)
        {
            _payHistory = payHistory;
        }

        /// <summary>
        /// The multi row linked through PayHistMultSeqNum, or an empty one when the run has none.
        /// </summary>
        private PayHistMulti Multi => _payHistory.PayHistMulti ?? new PayHistMulti();

        /// <summary>
        /// A new, unsaved pay run.
        /// </summary>
        public static PayrollHistory Get()
        {
            return new PayrollHistory(new PayHistory());
        }

        /// <summary>
        /// The pay run with the given record number, or null when there is none.
        /// </summary>
        public static PayrollHistory Get(int seqNum)
        {
            List<PayHistory> found = PayHistory.Get(new PayHistoryFind() { SeqNums = new List<int>() { seqNum } });
            return (found != null && found.Count > 0) ? new PayrollHistory(found[0]) : null;
        }

        public int SeqNum => _payHistory.SysID;
        public int PersonnelSeqNum => _payHistory.SeqNum;
        public int SupplierSeqNum => _payHistory.SupplSeqNum;
        public int EthnicitySeqNum => _payHistory.EthnicitySeqNum;
        public int JobCategorySeqNum => _payHistory.JobCatSeqNum ?? 0;
        public string FirstName => _payHistory.FirstName;
        public string LastName => _payHistory.LastName;
        public string SSN => _payHistory.SS_Number;
        public EmployeeTaxType TaxType => _payHistory.TaxTypeEnum;
        public Date PayDate => _payHistory.PayDate;
        public string CheckNumber => _payHistory.Chk_Num;
        public EmployeePayType PayType => _payHistory.PayTypeEnum;
        public PayCycle PayCycle => _payHistory.PayCycleEnum;
        public double HourlyRate => _payHistory.Hour_Rate;
        public double GrossAmount => _payHistory.Gross_Amt;
        public double FederalGross => _payHistory.Fed_Gross;
        public double FicaGross => _payHistory.Fica_Gross;
        public double TotalStateGross => _payHistory.TotalStateGross;
        public double LocalGross => _payHistory.Local_Gross;
        public double FWHTax => _payHistory.FWH_Tax;
        public double TotalSWHTax => _payHistory.TotalSWH;
        public double LWHTax => _payHistory.LWH_Tax;
        public string LWHAccountCode => _payHistory.LWH_Act;
        public double NetAmount => _payHistory.Net_Amt;
        public string NetAccountCode => _payHistory.Net_Act;
        public string CompensationCode => _payHistory.Comp_Code;
        public double CompensationAmount => _payHistory.Comp_Amt;
        public string Description => _payHistory.Description;
        public double SalaryHours => _payHistory.SalaryHours;
        public double SickTime => _payHistory.SickTime;
        public double VacationTime => _payHistory.Vacation_Time;
        public double HolidayTime => _payHistory.Holiday_Time;
        public double OtherLeave => _payHistory.Other_Leave;
        public bool IsUnion => _payHistory.Union_;
        public double StateGross1 => _payHistory.Sta_Gross1;
        public double StateGross2 => _payHistory.Sta_Gross2;
        public double SWHTax1 => _payHistory.SWH_Tax1;
        public double SWHTax2 => _payHistory.SWH_Tax2;
        public int BatchNumber => _payHistory.BatchNo;
        public double ContributionPercent => _payHistory.ContributionPercent;
        public double EmployerContribution => _payHistory.EmployerContribution;
        public double EmployerVoluntary => _payHistory.EmployerVoluntary;
        public double ESCTRate => _payHistory.ESCTRate;
        public double ESCTTax => _payHistory.ESCTTax;
        public double SavingsAmount => _payHistory.SavingsAmount;
        public string PayHistoryInsertedBY => _payHistory.InsertedBy;
        public DateTime? PayHistoryInsertedDateTime => _payHistory.InsertedDateTime;
        public string PayHistoryLastChangedBy => _payHistory.LastChangedBy;
        public DateTime? PayHistoryLastChangedDateTime => _payHistory.LastChangedDateTime;
        public int DepartmentSeqNum => Multi.DeptSeqNum;
        public string PayHistoryMultiInsertedBY => Multi.InsertedBy;
        public DateTime? PayHistoryMultiInsertedDateTime => Multi.InsertedDateTime;
        public string PayHistoryMultiLastChangedBy => Multi.LastChangedBy;
        public DateTime? PayHistoryMultiLastChangedDateTime => Multi.LastChangedDateTime;

        /// <summary>
        /// The ten earnings lines, with their states from the multi row.
        /// </summary>
        public Earnings[] GetEarnings() => Earnings.Get(_payHistory, Multi);

        /// <summary>
        /// The ten miscellaneous deduction lines, with their exempt states from the multi row.
        /// </summary>
        public MiscDeduction[] GetMiscDeductions() => MiscDeduction.Get(_payHistory, Multi);

        public double[] GetPercentageTaxRateAmounts() => _payHistory.GetPercentageTaxRateAmounts();

        public string[] GetPercentageTaxRateAccountCodes() => _payHistory.GetPercentageTaxRateAccountCodes();

        public byte[] GetPercentageTaxRateSubAccountCodes() => Multi.GetPercentageTaxRateSubAccountCodes();

        public byte[] GetMiscellaneousNetDeduction() => Multi.GetMiscellaneousNetDeduction();

        public override bool ExistsInDatabase => _payHistory.ExistsInDatabase;

        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyName => "PayrollHistory";

        public override string DefaultFriendlyIdentity => SeqNum.ToString();

        /// <summary>
        /// Saves the pay history row and its linked multi row, in one transaction.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            List<IModel> parts = new List<IModel>() { _payHistory };
            if (_payHistory.PayHistMulti != null) parts.Add(_payHistory.PayHistMulti);
            OperationResponseList results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            return CompositeTransaction.Run(results, parts, part => part.Save(skipValidation));
        }

        /// <summary>
        /// Deletes the linked multi row and then the pay history row, in one transaction.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            List<IModel> parts = new List<IModel>();
            if (_payHistory.PayHistMulti != null) parts.Add(_payHistory.PayHistMulti);
            parts.Add(_payHistory);
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            return CompositeTransaction.Run(results, parts, part => part.Delete(skipValidation));
        }

        /// <summary>
        /// Reads the pay history row and its multi row again.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = _payHistory.Refresh();
            if (_payHistory.PayHistMulti != null)
            {
                refreshed &= _payHistory.PayHistMulti.Refresh();
            }
            return refreshed;
        }
    }
}
