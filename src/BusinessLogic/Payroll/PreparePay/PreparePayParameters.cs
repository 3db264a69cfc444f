/*
 * Holds the settings for a pay-preparation run and turns them into a worker search filter. An
 * instance comes from one of two places. Get reads payroll settings, the journal date and
 * paid-provider dates from the payroll context, derives each pay cycle's begin date from
 * PeriodEndDate and collects the departments the user can see. The public constructor instead
 * copies a JSON model sent by a client. ApplyFilters then turns the employee type, period end,
 * chosen pay cycles and the user's locked departments into clauses on the AbstractFindFilter base.
 * Reset puts every property back to the values the private constructor sets.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Common;

namespace Zenlavo.BusinessLogic.Payroll.PreparePay
{
	/// <summary>
	/// Passes empty program identifiers to AbstractFindFilter; the query itself is shaped by
	/// ApplyFilters and RefreshListColumn.
	/// </summary>
	public class PreparePayParameters : AbstractFindFilter
	{
		#region Constructors

		/// <summary>
		/// Called only by Get. It sets PeriodEndDate to the current date so Get can derive the
		/// cycle begin dates from it; every other value matches what Reset restores.
		/// </summary>
		private PreparePayParameters()
			: base(
				   string.Empty, //ProgramId
				   string.Empty, //ProgramDataFileName
				   string.Empty, //ProgramViewFileName
				   string.Empty  //ProgramDbTableSourceName
				)
		{
			EmployeeTypeToProcess = PreparePayEmployeeType.AllWorkers;
			AreActiveWorkersUnassigned = false;
			DoRecordsWithPayDateExist = false;
			IsOkToResetExistingPayDate = false;
			IsProcessingWeekly = false;
			IsProcessingBiWeekly = false;
			IsProcessingSemiMonthly = false;
			IsProcessingMonthly = false;
			IsProcessingQuarterly = false;
			JournalDate = Model.Types.Date.MinZenlavoDate;
			PeriodEndDate = Model.Types.Date.Now;
			PeriodWeeklyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodBiWeeklyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodSemiMonthlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodMonthlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodQuarterlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PaidBeginDate = Model.Types.Date.MinZenlavoDate;
			PaidEndDate = Model.Types.Date.MinZenlavoDate;
			StartingWorkerSeqNum = 0;
			IsPostingProviderRecords = false;
			SpecialPeriod = PreparePaySpecialPeriod.Exclude;
			ProviderPostOrder = PreparePayProviderPostOrder.AvailableSlots;
			Departments = new List<PersonnelDept>();
			UserName = string.Empty;
			AdjustYTD = false;
			UseWorkerNumber = false;
            TermName = "";
        }

		/// <summary>
		/// Builds parameters from a client's JSON model; the two flags about existing pay dates
		/// come from the caller rather than the model. JournalDate and UserName are read from the
		/// current DbLogon session, and AreActiveWorkersUnassigned is always false. UseWorkerNumber
		/// and TermName are not assigned here, so they keep false and null.
		/// </summary>
		public PreparePayParameters(PreparePayParametersJsonModel p, bool doRecordsWithPayDateExist, bool isOkToResetExistingPayDate)
			: base(
				   string.Empty, //ProgramId
				   string.Empty, //ProgramDataFileName
				   string.Empty, //ProgramViewFileName
				   string.Empty  //ProgramDbTableSourceName
				)
		{
			EmployeeTypeToProcess = p.EmployeeTypeToProcess;
			AreActiveWorkersUnassigned = false;
			DoRecordsWithPayDateExist = doRecordsWithPayDateExist;
			IsOkToResetExistingPayDate = isOkToResetExistingPayDate;
			IsProcessingWeekly = p.IsProcessingWeekly;
			IsProcessingBiWeekly = p.IsProcessingBiWeekly;
			IsProcessingSemiMonthly = p.IsProcessingSemiMonthly;
			IsProcessingMonthly = p.IsProcessingMonthly;
			IsProcessingQuarterly = p.IsProcessingQuarterly;
			JournalDate = DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
			PeriodEndDate = p.PeriodEndDate;
			PeriodWeeklyBeginDate = p.PeriodWeeklyBeginDate;
			PeriodBiWeeklyBeginDate = p.PeriodBiWeeklyBeginDate;
			PeriodSemiMonthlyBeginDate = p.PeriodSemiMonthlyBeginDate;
			PeriodMonthlyBeginDate = p.PeriodMonthlyBeginDate;
			PeriodQuarterlyBeginDate = p.PeriodQuarterlyBeginDate;
			PaidBeginDate = p.PaidBeginDate;
			PaidEndDate = p.PaidEndDate;
			StartingWorkerSeqNum = p.StartingWorkerSeqNum;
			IsPostingProviderRecords = p.IsPostingProviderRecords;
			SpecialPeriod = p.SpecialPeriod;
			ProviderPostOrder = p.ProviderPostOrder;
			// Converts the JSON department list to model objects; ApplyFilters later keeps only
			// those locked to UserName.
			Departments = PersonnelDeptJsonModel.ToModel(p.Departments);
			UserName = DbLogon.Username;
			AdjustYTD = p.AdjustYTD;
		}

		#endregion

		#region Public Properties

		public PreparePayEmployeeType EmployeeTypeToProcess { get; set; }

		public bool AreActiveWorkersUnassigned { get; set; }

		public bool DoRecordsWithPayDateExist { get; set; }

		public bool IsOkToResetExistingPayDate { get; set; }

		public bool IsProcessingWeekly { get; set; }

		public bool IsProcessingBiWeekly { get; set; }

		public bool IsProcessingSemiMonthly { get; set; }

		public bool IsProcessingMonthly { get; set; }

		public bool IsProcessingQuarterly { get; set; }

		public Date JournalDate { get; set; }

		public Date PeriodEndDate { get; set; }

		public Date PeriodWeeklyBeginDate { get; set; }

		public Date PeriodBiWeeklyBeginDate { get; set; }

		public Date PeriodSemiMonthlyBeginDate { get; set; }

		public Date PeriodMonthlyBeginDate { get; set; }

		public Date PeriodQuarterlyBeginDate { get; set; }

		public Date PaidBeginDate { get; set; }

		public Date PaidEndDate { get; set; }

		public int StartingWorkerSeqNum { get; set; }

		public bool IsPostingProviderRecords { get; set; }

		public PreparePaySpecialPeriod SpecialPeriod { get; set; }

		public PreparePayProviderPostOrder ProviderPostOrder { get; set; }

		public List<PersonnelDept> Departments { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// Set only inside this class, by the JSON constructor and by Reset.
		/// </summary>
		public bool AdjustYTD { get; private set; }

		/// <summary>
		/// Internal setter; Get copies it from the payroll settings.
		/// </summary>
		public bool UseWorkerNumber { get; internal set; }

        /// <summary>
        /// Only ever set to an empty string, by the private constructor and Reset.
        /// </summary>
        public string TermName { get; private set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Gives the base class the Personnel sequence-number column as its refresh-list column.
        /// </summary>
        protected override string RefreshListColumn
		{
			get { return "[Personnel].[SeqNum]"; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds defaults for a new run. The private constructor leaves PeriodEndDate at now,
		/// settings are then read from the payroll context, and each cycle's begin date is derived
		/// from that end date. ResetSettings runs before AreActiveWorkersUnassigned is read. When
		/// the settings hold no PaidBeginDate, both paid dates fall back to the last paid provider
		/// date, or to today if none is found.
		/// </summary>
		public static PreparePayParameters Get(IPayrollDBContext payrollDbContext, string userName, PreparePayEmployeeType employeeTypeToProcess)
		{
			var result = new PreparePayParameters();

			result.EmployeeTypeToProcess = employeeTypeToProcess;

			//usefull for the following step:
			result.UseWorkerNumber = payrollDbContext.SystemConfiguration.PayrollSettings.UseWorkerNumber;

			//set the bools, etc
			payrollDbContext.ResetSettings(userName);
			result.AreActiveWorkersUnassigned = payrollDbContext.AreActiveWorkersUnassigned();


			result.JournalDate = payrollDbContext.SystemConfiguration.AccountingSettings.JournalDate;
			result.IsProcessingWeekly = payrollDbContext.SystemConfiguration.PayrollSettings.PreparationParameterIsProcessingWeekly;
			result.IsProcessingBiWeekly = payrollDbContext.SystemConfiguration.PayrollSettings.PreparationParameterIsProcessingBiWeekly;
			result.IsProcessingSemiMonthly = payrollDbContext.SystemConfiguration.PayrollSettings.PreparationParameterIsProcessingSemiMonthly;
			result.IsProcessingMonthly = payrollDbContext.SystemConfiguration.PayrollSettings.PreparationParameterIsProcessingMonthly;
			result.IsProcessingQuarterly = payrollDbContext.SystemConfiguration.PayrollSettings.PreparationParameterIsProcessingQuarterly;

			// All five begin dates come from the same PeriodEndDate, whichever cycles are switched
			// on.
			result.PeriodWeeklyBeginDate = SetWeeklyDate(result.PeriodEndDate);
			result.PeriodBiWeeklyBeginDate = SetBiWeeklyDate(result.PeriodEndDate);
			result.PeriodSemiMonthlyBeginDate = SetSemiMonthlyDate(result.PeriodEndDate);
			result.PeriodMonthlyBeginDate = SetMonthlyDate(result.PeriodEndDate);
			result.PeriodQuarterlyBeginDate = SetQuarterlyDate(result.PeriodEndDate);

            result.IsPostingProviderRecords = payrollDbContext.SystemConfiguration.PayrollSettings.IsPostingProviderRecords;

            result.PaidBeginDate = payrollDbContext.SystemConfiguration.PayrollSettings.PaidBeginDate;
            result.PaidEndDate = payrollDbContext.SystemConfiguration.PayrollSettings.PaidEndDate;

            //if there is no paid provider date
            if (result.PaidBeginDate == null)
            {
                // Today's date is what GetLastPaidProviderDate returns when the repository finds
                // no date.
                var todayDate = new Date(System.DateTime.Now);
                result.PaidBeginDate = GetLastPaidProviderDate(payrollDbContext, todayDate);
                // The paid range becomes a single day.
                result.PaidEndDate = result.PaidBeginDate;
            }

            result.ProviderPostOrder = PreparePayProviderPostOrder.AvailableSlots;

			result.SpecialPeriod = PreparePaySpecialPeriod.Exclude;

			// TagDepartments fills the list with the active departments this user can see.
			result.Departments = new List<PersonnelDept>();
			TagDepartments(payrollDbContext, userName, result.Departments);

			return result;
		}

		/// <summary>
		/// Returns the repository's last paid date, or defaultDate when the query yields null.
		/// </summary>
		private static Date GetLastPaidProviderDate(IPayrollDBContext payrollDbContext, Date defaultDate)
		{
			var lastPaidDate = payrollDbContext.InstallerRepository.GetLastPaidDate();

			//something is wrong with the query or the query does not work with Installer data
			//set a default date
			if (lastPaidDate == null)
			{
				lastPaidDate = defaultDate;
			}

			return lastPaidDate;
		}

		/// <summary>
		/// Adds to unlockedDepartments every active department that is unlocked (empty UserName) or
		/// locked by userName, compared case-insensitively. A department locked by this user is
		/// tagged. On every pass before the first such lock is met, the loop also tags each listed
		/// department whose SeqNum is in the DefaultDepartments setting, and those tags stay set
		/// even if a lock is found later. Departments locked by other users are left out.
		/// </summary>
		private static void TagDepartments(IPayrollDBContext payrollDbContext, string userName, List<PersonnelDept> unlockedDepartments)
		{
			var isTaggingDoneByLock = false;

			var activeList = payrollDbContext.PersonnelDeptRepository.GetActiveList();
			foreach (var dept in activeList)
			{
				// Every active department starts untagged, including the ones this method then
				// leaves out.
				dept.IsTagged = false;

				if (dept.UserName == String.Empty || dept.UserName.ToUpper() == userName.ToUpper())
				{
					if (!String.IsNullOrEmpty(dept.UserName))
					{
						dept.IsTagged = true;
						isTaggingDoneByLock = true;
					}
					unlockedDepartments.Add(dept);
				}

				if (!isTaggingDoneByLock)
				{
					var taggedIds = payrollDbContext.SystemConfiguration.PayrollSettings.DefaultDepartments;
					foreach (int deptid in taggedIds)
					{
						foreach (var d in unlockedDepartments)
						{
							if (deptid == d.SeqNum)
							{
								d.IsTagged = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a begin date one week before the end date: an end on day 20 of a month gives day
		/// 13. AddDays works on a fresh Date built from the end date's parts, not on periodEndDate.
		/// </summary>
		private static Date SetWeeklyDate(Date periodEndDate)
		{
			Date result = new Date(periodEndDate.Year, periodEndDate.Month, periodEndDate.Day);
			result.AddDays(-7);

			return new Date(result.Year, result.Month, result.Day);
		}

		/// <summary>
		/// Same as the weekly case with a 14-day step: an end on day 20 gives day 6 of the same
		/// month.
		/// </summary>
		private static Date SetBiWeeklyDate(Date periodEndDate)
		{
			Date result = new Date(periodEndDate.Year, periodEndDate.Month, periodEndDate.Day);
			result.AddDays(-14);

			return new Date(result.Year, result.Month, result.Day);
		}

		/// <summary>
		/// Day 15 or earlier gives the 1st of the end date's month, and later days give the 15th.
		/// So an end on the 15th begins on the 1st, and an end on the 16th begins on the 15th.
		/// </summary>
		private static Date SetSemiMonthlyDate(Date periodEndDate)
		{
			Date result;

			if (periodEndDate.Day <= 15)
			{
				result = new Date(periodEndDate.Year, periodEndDate.Month, 1);
			}
			else
			{
				result = new Date(periodEndDate.Year, periodEndDate.Month, 15);
			}

			return result;
		}

		/// <summary>
		/// Goes one month back, then one day forward, so an end on day 20 begins on day 21 of the
		/// previous month and consecutive periods do not share a day.
		/// </summary>
		private static Date SetMonthlyDate(Date periodEndDate)
		{
			Date result = new Date(periodEndDate.Year, periodEndDate.Month, periodEndDate.Day);
			result.AddMonths(-1);
			result.AddDays(1);

			return result;
		}

		/// <summary>
		/// Steps one day past the end date and back three months. If adding 7 days to that date
		/// crosses into the next month, it snaps to the 1st of that next month. An end on day 30 of
		/// a 30-day month gives day 1 three months earlier, while a result on day 27 of a 31-day
		/// month moves to day 1 of the following month.
		/// </summary>
		private static Date SetQuarterlyDate(Date periodEndDate)
		{
			Date result = new Date(periodEndDate.Year, periodEndDate.Month, periodEndDate.Day);

			//this is just an ugly way to get around rfmslib's bugs
			result.AddDays(1);
			result.AddMonths(-3);
			Date cp = new Date(result.Year, result.Month, result.Day);
			cp.AddDays(7);
			if (result.Month != cp.Month)//got the 7th day of the quarter but not the 7 day of the month
			{
				result = new Date(cp.Year, cp.Month, 1);
			}

			return result;
		}

		#endregion

		#region Get List Filters

		/// <summary>
		/// Builds the worker query. Pay_Type must equal the employee type, and LastPayDate must
		/// equal PeriodEndDate when that is set. Pay_Cycle must be one of the switched-on cycles;
		/// with no cycle flag set, no Pay_Cycle clause is added. The department limit is described
		/// below.
		/// </summary>
		protected override void ApplyFilters()
		{
			//employee type
			AddEqualsClause("[Personnel].[Pay_Type]", (int)this.EmployeeTypeToProcess);

			//period ending
			if (this.PeriodEndDate != null)
			{
				AddEqualsClause("[Personnel].[LastPayDate]", this.PeriodEndDate.ToString(), false);
			}

			//processing flags
			if ((this.IsProcessingWeekly) || (this.IsProcessingBiWeekly) || (this.IsProcessingSemiMonthly) || (this.IsProcessingMonthly) || (this.IsProcessingQuarterly))
			{
				string lowCaseColumnName = "[Personnel].[Pay_Cycle]";

				List<string> inClauseValues = new List<string>();
				if (this.IsProcessingWeekly)
				{
					inClauseValues.Add(PayCycleMethods.PayCycleToString(PayCycle.Weekly));
				}
				if (this.IsProcessingBiWeekly)
				{
					inClauseValues.Add(PayCycleMethods.PayCycleToString(PayCycle.BiWeekly));
				}
				if (this.IsProcessingSemiMonthly)
				{
					inClauseValues.Add(PayCycleMethods.PayCycleToString(PayCycle.SemiMonthly));
				}
				if (this.IsProcessingMonthly)
				{
					inClauseValues.Add(PayCycleMethods.PayCycleToString(PayCycle.Monthly));
				}
				if (this.IsProcessingQuarterly)
				{
					inClauseValues.Add(PayCycleMethods.PayCycleToString(PayCycle.Quarterly));
				}

				// Never empty inside this block, since reaching it needs at least one flag set.
				if (inClauseValues.Count > 0)
				{
					AddInClause<string>(lowCaseColumnName, inClauseValues);
				}
			}

			//departments
			if (this.Departments != null)
			{
				List<int> inClauseValues = new List<int>();
				foreach (PersonnelDept d in this.Departments)
				{
					// Each department is read again by SeqNum, so its current lock owner decides
					// the match.
					PersonnelDept pd = PersonnelDept.Get(d.SeqNum);

					//This criteria will only restrict departments if a user has locked deptartments and other users have
					//locked other departments that the current user cannot see.
					//Currently, if a user locks departments, the locks are removed when the user leaves the form.
					//After the locks, we lost the original selections of departments.
					//All the departments were saved in the original selection.
					//So if we save and keep track of what is selected here, we can filter on selected departments rather than 
					//all unlocked departments
					if (String.Equals(UserName, pd.UserName, StringComparison.CurrentCultureIgnoreCase))
					{
						// Keeps only departments locked to UserName, ignoring case. An unlocked
						// department matches only when UserName is empty too.
						inClauseValues.Add(pd.SeqNum);
					}
				}
				// When no department is locked to this user, no department clause is added, and
				// workers in every department pass.
				if (inClauseValues.Count > 0)
				{
					AddInClause<int>("[PersonnelMulti].[DeptSeqNum]", inClauseValues);
				}
			}
		}

		#endregion

		#region Resetters

		/// <summary>
		/// Restores the private constructor's values, including PeriodEndDate at the current date
		/// and an empty department list.
		/// </summary>
		public override void Reset()
		{
			EmployeeTypeToProcess = PreparePayEmployeeType.AllWorkers;
			AreActiveWorkersUnassigned = false;
			DoRecordsWithPayDateExist = false;
			IsOkToResetExistingPayDate = false;
			IsProcessingWeekly = false;
			IsProcessingBiWeekly = false;
			IsProcessingSemiMonthly = false;
			IsProcessingMonthly = false;
			IsProcessingQuarterly = false;
			JournalDate = Model.Types.Date.MinZenlavoDate;
			PeriodEndDate = Model.Types.Date.Now;
			PeriodWeeklyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodBiWeeklyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodSemiMonthlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodMonthlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PeriodQuarterlyBeginDate = Model.Types.Date.MinZenlavoDate;
			PaidBeginDate = Model.Types.Date.MinZenlavoDate;
			PaidEndDate = Model.Types.Date.MinZenlavoDate;
			StartingWorkerSeqNum = 0;
			IsPostingProviderRecords = false;
			SpecialPeriod = PreparePaySpecialPeriod.Exclude;
			ProviderPostOrder = PreparePayProviderPostOrder.AvailableSlots;
			Departments = new List<PersonnelDept>();
			UserName = string.Empty;
			AdjustYTD = false;
			UseWorkerNumber = false;
            TermName = "";
        }

        #endregion
    }
}
