/*
 * Builds per-worker pay preparation records. Prepare caches active departments once, then for each
 * worker checks for an assigned state, a PersonnelMulti record and an active department, recording
 * failures as OperationResponse results. It optionally posts provider records for each earnings
 * entry and copies the current-period earnings, deductions, leave and gross figures into a
 * PreparePayroll. The Get overloads either load personnel from PreparePayParameters and call
 * Prepare, or build an instance from three JSON groups through PreparePayrollJsonModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Contexts.Payroll;
using Zenlavo.BusinessLogic.Payroll.JsonModel;

namespace Zenlavo.BusinessLogic.Payroll.PreparePay
{
  public class PreparePayroll
  {
    /// <summary>
    /// Defaults leave Earnings and MiscDeductions as ten-slot arrays of nulls; Prepare replaces
    /// both with the arrays returned for the worker.
    /// </summary>
    private PreparePayroll()
    {
      this.PersonnelSeqNum = 0;
      this.EmployeeName = "";
      this.PayDate = new Zenlavo.Model.Types.Date();
      this.Earnings = new Zenlavo.Model.Common.Earnings[10];
      this.MiscDeductions = new MiscDeduction[10];
      this.Gross = 0;
      this.FederalEarnings = 0;
      this.FicaEarnings = 0;
      this.TotalStateEarnings = 0;
      this.LocalEarnings = 0;
      this.SalaryHours = 0;
      this.SickTime = 0;
      this.VacationTime = 0;
      this.HolidayTime = 0;
      this.OtherLeave = 0;
      this.isYTDAdjustment = false;
      this.AdjustmentAccountCode = string.Empty;
    }

    #region Properties
    public int PersonnelSeqNum { get; set; }

    public int WorkerId { get; private set; }

    public int DepartmentSeqnum { get; private set; }

    public string EmployeeName { get; set; }

    public Zenlavo.Model.Types.Date PayDate { get; set; }
    public Earnings[] Earnings { get; set; }
    public MiscDeduction[] MiscDeductions { get; set; }
    public double Gross { get; set; }
    public double FederalEarnings { get; set; }
    public double FicaEarnings { get; set; }
    public double TotalStateEarnings { get; set; }
    public double LocalEarnings { get; set; }
    public double SalaryHours { get; set; }
    public double SickTime { get; set; }
    public double VacationTime { get; set; }
    public double HolidayTime { get; set; }
    public double OtherLeave { get; set; }
    public bool isYTDAdjustment { get; set; }
    public string AdjustmentAccountCode { get; set; }
    #endregion


    #region
    public static PreparePayroll Get()
    {
      return new PreparePayroll();
    }
    /// <summary>
    /// Deserialization and assembly are delegated to PreparePayrollJsonModel; this overload runs no
    /// database call in its own code.
    /// </summary>
    public static PreparePayroll Get(string earningsGroupJson, 
                                     string miscDeductionGroupJson,
                                     string otherGroupJson)
    {
      PreparePayrollJsonModel prepayModel = new PreparePayrollJsonModel(earningsGroupJson,
                                                      miscDeductionGroupJson, otherGroupJson);
      return prepayModel.GenerateModel();
    }

    #endregion

    #region
        /// <summary>
        /// Returns one record per input worker, in input order, whatever the validation outcome.
        /// The result list is handed to the response list at construction and, when non-empty,
        /// added again through AddResults.
        /// </summary>
        private static OperationResponseList Prepare(List<Personnel> personnel, bool adjustYTD, Zenlavo.Model.Types.Date paidEndDate, bool postProviderRecords, PreparePayProviderPostOrder order)
    {
      List<PreparePayroll> retVal = new List<PreparePayroll>();
      OperationResponseList opResponses = new OperationResponseList(ModelOperation.Get, true, retVal);

      #region Cached Data
      List<PersonnelDept> departments = PersonnelDept.GetAllActive();

      // Indexes departments by SeqNum so each worker's check is a dictionary lookup rather than a
      // query. A department missing from GetAllActive counts as inactive, and a repeated SeqNum
      // keeps the last department.
      Dictionary<int, PersonnelDept> departmentList = new Dictionary<int, PersonnelDept>();

      foreach (PersonnelDept department in departments)
      {
        departmentList[department.SeqNum] = department;
      }
      #endregion

      foreach (Personnel worker in personnel)
      {
        PreparePayroll prepPayroll = new PreparePayroll();

        List<PersonnelState> personnelStates = PersonnelState.GetByPersonnelSeqNum(worker.SeqNum);
        PersonnelMulti personnelMulti = PersonnelMulti.GetByPersonnelSeqNum(worker.SeqNum);

        // A worker needs at least one state, a PersonnelMulti record and an active department;
        // otherwise an error result is added, but the record is still built and returned with only
        // pay figures filled.
        if (personnelStates.Count > 0)
        {
          if (personnelMulti != null)
          {
            // Adds an error result when the worker's department is not active.
            PersonnelDept personnelDept;
            if (!departmentList.TryGetValue(personnelMulti.DeptSeqNum, out personnelDept))
            {
              opResponses.AddResult(new OperationResponse(worker, "Personnel", "Active department does not exist for employee id: " + worker.WorkerID.ToString(), new Exception("PersonnelDept does not exists")));
            }
            else
            {
              // With UseWorkerNumber set, worker 42 gets a name starting "42-". In either case,
              // first name, last name and tax type follow with no separators.
              if (Zenlavo.Database.DbLogon.SystemConfiguration.PayrollSettings.UseWorkerNumber)
              {
                prepPayroll.EmployeeName = worker.WorkerID.ToString() + "-";
              }

              prepPayroll.EmployeeName = prepPayroll.EmployeeName + worker.FirstName + worker.LastName + worker.Tax_Type;

              prepPayroll.PersonnelSeqNum = worker.SeqNum;

              prepPayroll.WorkerId = worker.WorkerID;
              prepPayroll.DepartmentSeqnum = personnelDept.SeqNum;

              PostProvider.Save(prepPayroll.WorkerId, "not sure where this will come from");
            }
          }
          else
          {
            Exception ex = new Exception("PersonnelMulti does not exists");
          

            opResponses.AddResult(new OperationResponse(worker, "Personnel", "PersonnelMulti record does not exist for employee id: " + worker.WorkerID.ToString(), ex));
          }

        }
        else
        {
          Exception ex = new Exception("Worker does not have state tax rate assigned.");
         

          opResponses.AddResult(new OperationResponse(worker, "Personnel", "Worker is required to have a state tax rate assigned.",ex));
        }

        

        PayrollDbContext pdc = new PayrollDbContext();

        // Posting runs for every worker when requested, including those that failed the checks
        // above. Index j walks the parallel arrays from GetEarningsTypes, GetEarningsAmounts,
        // GetEarningsAccountCodes and GetEarningsSubAccountCodes, bounded by the descriptions
        // array, so all must be at least that long. Convert.ToByte throws OverflowException for
        // sub-account codes above 255, and that exception is not caught here.
        if (postProviderRecords)
        {
          for (int j = 0; j < worker.GetEarningsDescriptions().Length; j++)
          {
            // USING single store
            pdc.PostProviderRecords(worker.GetEarningsTypes()[j],
                DbLogon.SystemConfiguration.OrderEntry.SingleStore,
                worker.GetEarningsAmounts()[j],
                Convert.ToInt64(worker.GetEarningsAccountCodes()[j]),
                Convert.ToByte(worker.GetEarningsSubAccountCodes()[j]),
                worker.SalaryHours,
                PreparePayProviderPostOrderMethods.PreparePayProviderPostOrderToString(order), worker);
          }
        }

        // PersonnelMulti is passed as found, possibly null. The remaining values are the worker's
        // current-period figures, copied as is.
        prepPayroll.Earnings = Zenlavo.Model.Common.Earnings.Get(worker,personnelMulti);
        prepPayroll.MiscDeductions = MiscDeduction.Get(worker, personnelMulti);
        prepPayroll.HolidayTime = worker.Holiday_Time;
        prepPayroll.OtherLeave = worker.Other_Leave;
        prepPayroll.SalaryHours = worker.SalaryHours;
        prepPayroll.SickTime = worker.Sick_Time;
        prepPayroll.VacationTime = worker.Vacation_Time;
        prepPayroll.TotalStateEarnings = worker.TotalStateGross;
        prepPayroll.FederalEarnings = worker.Fed_Gross;
        prepPayroll.FicaEarnings = worker.Fica_Gross;
        prepPayroll.Gross = worker.Gross_Amt;
        prepPayroll.LocalEarnings = worker.Local_Gross;

        retVal.Add(prepPayroll);
      }

      if (retVal.Count > 0)
      {
        opResponses.AddResults(new OperationResponseList(ModelOperation.Get, true, retVal));
      }

      return opResponses;
    }

    /// <summary>
    /// Selects personnel from the parameters and forwards the adjustment, paid-end-date, posting
    /// and post-order settings to Prepare.
    /// </summary>
    public static OperationResponseList Get(PreparePayParameters prepareParameters)
    {
      return Prepare(Personnel.Get(prepareParameters), prepareParameters.AdjustYTD, 
            prepareParameters.PaidEndDate, prepareParameters.IsPostingProviderRecords,
            prepareParameters.ProviderPostOrder);
    }

    public static OperationResponseList Get(List<Personnel> personnel, bool adjustYTD, Zenlavo.Model.Types.Date paidEndDate, bool postProviderRecords, PreparePayProviderPostOrder order)
    {
      return Prepare(personnel, adjustYTD, paidEndDate, postProviderRecords, order);
    }
    #endregion
  }
}
