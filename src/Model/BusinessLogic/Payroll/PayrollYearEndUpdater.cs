/*
 * Rolls payroll over to a new tax year. It downloads year-end tax data from a hosted API, keeps
 * this site's account settings on the first three percentage tax rates, and saves the new data. It
 * then rebuilds every worker's year-to-date totals from pay history, resets personal deduction
 * limits and restarts off-time accrual, all inside one database transaction.
 * UpdateSystemToNewTaxYear drives this sequence; on any failure it rolls back, logs the error and
 * returns its message. The YTD rebuild truncates the YTD table, sums each worker's pay history for
 * the fiscal range into the Personnel record, and builds typed PersonnelYTD rows. Those rows are
 * merged by worker, type, state, account and sub-account before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Zenlavo.BusinessLogic.Payroll;
using Zenlavo.BusinessLogic.Payroll.JsonModel;
using Zenlavo.BusinessLogic.Payroll.OffTimeAccrual;
using Zenlavo.BusinessLogic.Payroll.YearEnd;
using Zenlavo.Contexts.Payroll;
using static Zenlavo.Database.DbLogon;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Services.Interfaces;
using Zenlavo.Utility;

namespace Zenlavo.Model.BusinessLogic.Payroll
{
	public class PayrollYearEndUpdater
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(PayrollYearEndUpdater).FullName);

		private PayrollYearEndUpdater()
		{
		}

		/// <summary>
		/// Almost every method uses the payroll context, and the private parameterless constructor
		/// keeps outside code from creating an instance without these services.
		/// </summary>
		public PayrollYearEndUpdater(IRFMSAzureHostedApiService zenlavoAzureHostedApi, IPayrollDBContext payrollDBContext) : this()
		{
			_zenlavoAzureHostedApiService = zenlavoAzureHostedApi;
			_payrollDBContext = payrollDBContext;
		}

		private IRFMSAzureHostedApiService _zenlavoAzureHostedApiService { get; set; }
		private IPayrollDBContext _payrollDBContext { get; set; }
		/// <summary>
		/// Set by UpdateSystemToNewTaxYear from the hosted API and read by the later steps of that
		/// same call.
		/// </summary>
		private YearEndData YearEndData { get; set; }

		public int RetrieveCurrentTaxYearFromCloud(Country country)
		{
			return _zenlavoAzureHostedApiService.GetCurrentTaxYear(country);
		}

		/// <summary>
		/// Maps a tax year to the pay-date window used to select pay history. For Australia, year N
		/// gives 1 July N to 30 June N+1, and any country not listed gets the calendar year N. New
		/// Zealand ignores taxYear: the start is parsed from the first eight characters of the
		/// NewZealandESCT setting, and the end is 31 March of the following year.
		/// </summary>
		private (Date PayPeriodStart, Date PayPeriodEnd) GetCountryFiscalPeriodRange(Country country, int taxYear)
		{
			Date payPeriodStart;
			Date payPeriodEnd;

			switch (country)
			{
				case Country.Australia:
					payPeriodStart = new Date(taxYear, 7, 1);
					payPeriodEnd = new Date(taxYear + 1, 6, 30);
					break;
				case Country.NewZealand:
					payPeriodStart = new Date(SystemConfiguration.PayrollSettings.NewZealandESCT.Substring(0, 8));
					payPeriodEnd = new Date(payPeriodStart.Year + 1, 3, 31);
					break;
				default:
					payPeriodStart = new Date(taxYear, 1, 1);
					payPeriodEnd = new Date(taxYear, 12, 31);
					break;
			}

			return (payPeriodStart, payPeriodEnd);
		}

		/// <summary>
		/// Always returns a user-facing string. On success it is the country text from
		/// SetResponseMessage; on failure it is the exception message, after logging and rollback.
		/// Only the United States and Canada pass the country check, and any other country throws
		/// inside the try, so it comes back as a message rather than an exception.
		/// </summary>
		public string UpdateSystemToNewTaxYear(Country country, bool canResetAccrual)
		{
			string RetStr;

			try
			{
				YearEndData = RetrieveYearEndData();

				if (YearEndData != null)
				{
					_payrollDBContext.BeginTransaction();

					// The current local rate group is read before the downloaded data is saved, so
					// its account settings can be carried over.
					TaxRateGroup currentTaxRateGroup = _payrollDBContext.SystemConfiguration.PayrollSettings.TaxRateGroup;

					// Account code, sub-account and gross-to-use of the first three percentage
					// rates come from the current configuration rather than the downloaded data.
					// Both groups must hold at least three rates, or the indexing throws.
					if (country == Country.UnitedStates || country == Country.Canada)
					{
						YearEndData.TaxRateGroup.PercentageTaxRates[0].AccountCode = currentTaxRateGroup.PercentageTaxRates[0].AccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[0].SubAccountCode = currentTaxRateGroup.PercentageTaxRates[0].SubAccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[0].GrossToUse = currentTaxRateGroup.PercentageTaxRates[0].GrossToUse;

						YearEndData.TaxRateGroup.PercentageTaxRates[1].AccountCode = currentTaxRateGroup.PercentageTaxRates[1].AccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[1].SubAccountCode = currentTaxRateGroup.PercentageTaxRates[1].SubAccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[1].GrossToUse = currentTaxRateGroup.PercentageTaxRates[1].GrossToUse;

						YearEndData.TaxRateGroup.PercentageTaxRates[2].AccountCode = currentTaxRateGroup.PercentageTaxRates[2].AccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[2].SubAccountCode = currentTaxRateGroup.PercentageTaxRates[2].SubAccountCode;
						YearEndData.TaxRateGroup.PercentageTaxRates[2].GrossToUse = currentTaxRateGroup.PercentageTaxRates[2].GrossToUse;
					}
					else
					{
						throw new Exception($"Country {country} is not supported.");
					}

					// Saved before the resets, which all take the new TaxYear from this data.
					YearEndData.Save();

					(Date PayPeriodStart, Date PayPeriodEnd) = GetCountryFiscalPeriodRange(country, YearEndData.TaxRateGroup.TaxYear);

					// The YTD rebuild must run before ResetDeductions, because ResetDeductions
					// reads YTD amounts from the rebuilt PersonnelYTD table.
					ResetAllEmployeeYTDTotals(PayPeriodStart, PayPeriodEnd);
					ResetDeductions();
					Zenlavo.BusinessLogic.Payroll.OffTimeAccrual.OffTimeAccrual offTimeAccrual = new Zenlavo.BusinessLogic.Payroll.OffTimeAccrual.OffTimeAccrual(_payrollDBContext);
					// Off-time accrual is restarted last for the new tax year, still inside the
					// same transaction.
					offTimeAccrual.UpdateOffTimeYearStart(YearEndData.TaxRateGroup.TaxYear, 0, canResetAccrual);

					// Commit happens only after every step has finished; any throw above skips it
					// and lands in the rollback.
					_payrollDBContext.Commit();
					RetStr = SetResponseMessage(country);
				}
				else
				{
					// Thrown inside the try, so this text also becomes the returned message.
					throw new Exception("Unable to retrieve year end data for payroll update. Please contact ZENLAVO support.");
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				RetStr = e.Message;
				_payrollDBContext.RollBack();
			}

			return RetStr;
		}

		/// <summary>
		/// Sends the stored year-end parameters to the hosted API. The caller treats a null result
		/// as a failure.
		/// </summary>
		private YearEndData RetrieveYearEndData()
		{
			YearEndParametersJsonModel jsonModel = new YearEndParametersJsonModel(YearEndParameters.Get());
			return _zenlavoAzureHostedApiService.GetYearEndData(jsonModel);
		}

		/// <summary>
		/// Convenience overload that turns a country and tax year into the fiscal date window
		/// first.
		/// </summary>
		public void ResetAllEmployeeYTDTotals(Country country, int taxYear)
		{
			(Date PayPeriodStart, Date PayPeriodEnd) = GetCountryFiscalPeriodRange(country, taxYear);
			ResetAllEmployeeYTDTotals(PayPeriodStart, PayPeriodEnd);
		}

		/// <summary>
		/// Rebuilds the whole PersonnelYTD table. It is truncated first, so a worker with no pay
		/// history in the range ends with no rows. Each worker's summary fields are recalculated
		/// and saved. The detail rows from all workers are merged by CombineYTDRecords and saved in
		/// one batch. Save errors from both stages are collected and raised afterwards with their
		/// messages.
		/// </summary>
		public void ResetAllEmployeeYTDTotals(Date yearStart, Date yearEnd)
		{
			List<PersonnelYTD> newPersonnelYTDs = new List<PersonnelYTD>();
			List<PersonnelYTD> finalPersonnelYTDs = new List<PersonnelYTD>();
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Save, true, "PayrollYearEndUpdater");

			_payrollDBContext.PersonnelYTDRepository.Truncate();

			foreach(Personnel personnel in _payrollDBContext.PersonnelRepository.GetAll())
			{
				newPersonnelYTDs.AddRange(ResetPersonnelYTDTotals(personnel, yearStart, yearEnd));
				operationResponseList.AddResults(_payrollDBContext.PersonnelRepository.Save(personnel));
			}

			finalPersonnelYTDs.AddRange(CombineYTDRecords(newPersonnelYTDs));
			operationResponseList.AddResults(_payrollDBContext.PersonnelYTDRepository.Save(finalPersonnelYTDs));

			if (operationResponseList.IsError)
			{
				throw new Exception("Unable to reset worker YTD values. " + operationResponseList.ExceptionMessages);
			}
		}

		/// <summary>
		/// Zeros the worker's YTD fields, then adds each pay history in the date range for the
		/// worker's SSN and tax type, rounding after every addition. Pay histories without a
		/// PayHistMulti record are skipped entirely. YTD_SWH2 and YTD_Sta_Gross2 are only zeroed,
		/// never summed.
		/// </summary>
		private List<PersonnelYTD> ResetPersonnelYTDTotals(Personnel personnel, Date yearStart, Date yearEnd)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();
			double[] percentageTaxGrosses = new double[10];

			personnel.YTD_SWH1 = 0;
			personnel.YTD_SWH2 = 0;
			personnel.YTD_FWH = 0;
			personnel.YTD_LWH = 0;
			personnel.YTD_Net = 0;
			personnel.YTD_Sta_Gross1 = 0;
			personnel.YTD_Sta_Gross2 = 0;
			personnel.YTD_Gross = 0;
			personnel.YTD_Fed_Gross = 0;
			personnel.YTD_Fica_Gross = 0;
			personnel.YTD_Local_Gross = 0;
			// Storing the zeroed amounts first means a worker with no usable pay history ends with
			// all ten percentage amounts at zero.
			personnel.SetYTDPercentageTaxRateAmounts(percentageTaxGrosses);

			foreach(PayHistory payHistory in RetrieveEmployeePayHistoryRecords(personnel.SS_Number, personnel.TaxTypeEnum, yearStart, yearEnd))
			{
				PayHistMulti payHistMulti = _payrollDBContext.PayHistMultiRepository.Get(payHistory.PayHistMultSeqNum);

				if (payHistMulti != null)
				{
					double[] earningStateGrosses = payHistMulti.GetEarningsStateGrosses();
					double[] payHistPercentageTaxGrosses = payHistory.GetPercentageTaxRateAmounts();

					personnel.YTD_SWH1 = MathHelper.Round(personnel.YTD_SWH1 + payHistory.TotalSWH);
					personnel.YTD_FWH = MathHelper.Round(personnel.YTD_FWH + payHistory.FWH_Tax);
					personnel.YTD_LWH = MathHelper.Round(personnel.YTD_LWH + payHistory.LWH_Tax);
					personnel.YTD_Net = MathHelper.Round(personnel.YTD_Net + payHistory.Net_Amt);
					personnel.YTD_Gross = MathHelper.Round(personnel.YTD_Gross + payHistory.Gross_Amt);
					personnel.YTD_Fed_Gross = MathHelper.Round(personnel.YTD_Fed_Gross + payHistory.Fed_Gross);
					personnel.YTD_Fica_Gross = MathHelper.Round(personnel.YTD_Fica_Gross + payHistory.Fica_Gross);
					personnel.YTD_Local_Gross = MathHelper.Round(personnel.YTD_Local_Gross + payHistory.Local_Gross);

					// All ten state grosses are folded into the single YTD_Sta_Gross1 total, while
					// the ten percentage tax amounts stay in separate slots. Both source arrays
					// need at least ten entries.
					for (int subAccount = 0; subAccount < 10; subAccount++)
					{
						personnel.YTD_Sta_Gross1 = MathHelper.Round(personnel.YTD_Sta_Gross1 + earningStateGrosses[subAccount]);
						percentageTaxGrosses[subAccount] = MathHelper.Round(percentageTaxGrosses[subAccount] + payHistPercentageTaxGrosses[subAccount]);
					}

					// Detail rows are produced per pay history and may repeat the same key;
					// CombineYTDRecords merges them later.
					newPersonnelYTDRecords.AddRange(CreateEmployeeYTDRecords(personnel, payHistory, payHistMulti));
				}
			}

			personnel.SetYTDPercentageTaxRateAmounts(percentageTaxGrosses);

			return newPersonnelYTDRecords;
		}

		private List<PayHistory> RetrieveEmployeePayHistoryRecords(string ssn, EmployeeTaxType taxType, Date yearStart, Date yearEnd)
		{
			PayHistoryFind payHistoryFind = new PayHistoryFind();
			payHistoryFind.SSN = ssn;
			payHistoryFind.TaxType = taxType;
			payHistoryFind.PayDate.From = yearStart;
			payHistoryFind.PayDate.To = yearEnd;

			return _payrollDBContext.PayHistoryRepository.Get(payHistoryFind);
		}

		/// <summary>
		/// One pay history yields up to four row types: G for state gross, W for state withholding,
		/// P for percentage tax and D for miscellaneous deduction. Each builder skips empty slots.
		/// </summary>
		private List<PersonnelYTD> CreateEmployeeYTDRecords(Personnel personnel, PayHistory payHistory, PayHistMulti payHistMulti)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();

			newPersonnelYTDRecords.AddRange(CreateStateGrossYTDRecords(personnel.SeqNum, payHistMulti.GetEarningsStateGrosses(), payHistMulti.GetEarningsStates(), payHistory.GetEarningsAccountCodes(), payHistory.GetEarningsSubAccountCodes()));
			newPersonnelYTDRecords.AddRange(CreateStateWithholdingYTDRecords(personnel.SeqNum, payHistMulti.GetStateWithheldTaxes(), payHistMulti.GetTaxStates()));
			newPersonnelYTDRecords.AddRange(CreatePercentageTaxRateYTDRecords(personnel.SeqNum, payHistory.GetPercentageTaxRateAmounts(), payHistory.GetPercentageTaxRateAccountCodes(), payHistMulti.GetPercentageTaxRateSubAccountCodes()));
			newPersonnelYTDRecords.AddRange(CreateMiscellaneousDeductionYTDRecords(personnel.SeqNum, payHistory.GetMiscellaneousDeductionAmounts(), payHistory.GetMiscellaneousDeductionAccountCodes(), payHistory.GetMiscellaneousDeductionSubAccountCodes()));

			return newPersonnelYTDRecords;
		}

		/// <summary>
		/// Merges rows that share worker, type, state, account and sub-account into the first row
		/// seen, summing amounts with null taken as zero. Example: two G rows for the same worker,
		/// state, account 4000 and sub 1, with 100.25 and 50.10, become one row of 150.35. That
		/// first row object is itself changed, so items in the input list are modified too.
		/// </summary>
		private List<PersonnelYTD> CombineYTDRecords(List<PersonnelYTD> personnelYTDs)
		{
			Dictionary<string, PersonnelYTD> combinedPersonnelYTDs = new Dictionary<string, PersonnelYTD>();
			string uniqueKey;
			PersonnelYTD myPersonnelYTD = null;

			foreach (PersonnelYTD personnelYTD in personnelYTDs)
			{
				uniqueKey = string.Format("{0}|{1}|{2}|{3}|{4}", personnelYTD.PerSeqNum, personnelYTD.Type, personnelYTD.State, personnelYTD.Act, personnelYTD.Sub);

				if (combinedPersonnelYTDs.TryGetValue(uniqueKey, out myPersonnelYTD))
				{
					myPersonnelYTD.Amount = MathHelper.Round((myPersonnelYTD.Amount ?? 0) + (personnelYTD.Amount ?? 0));
				}
				else
				{
					combinedPersonnelYTDs.Add(uniqueKey, personnelYTD);
				}
			}

			return new List<PersonnelYTD>(combinedPersonnelYTDs.Values);
		}

		/// <summary>
		/// Any non-zero gross, negative included, yields a G row. Account and sub-account are
		/// converted with a default of 0. The state and code arrays must be index-aligned and at
		/// least as long as stateGrosses.
		/// </summary>
		private List<PersonnelYTD> CreateStateGrossYTDRecords(int personnelSeqNum, double[] stateGrosses, string[] earningsStates, string[] accountCodes, short[] subAccountCodes)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();
			PersonnelYTD personnelYTD;

			for(int i = 0; i < stateGrosses.Length; i++)
			{
				if(stateGrosses[i] != 0)
				{
					personnelYTD = new PersonnelYTD();
					personnelYTD.PerSeqNum = personnelSeqNum;
					personnelYTD.Type = "G";
					personnelYTD.State = earningsStates[i];
					personnelYTD.Act = Utilities.ConvertType<int>(accountCodes[i], 0);
					personnelYTD.Sub = Utilities.ConvertType<byte>(subAccountCodes[i], 0);
					personnelYTD.Amount = stateGrosses[i];
					newPersonnelYTDRecords.Add(personnelYTD);
				}
			}

			return newPersonnelYTDRecords;
		}

		/// <summary>
		/// A non-zero withheld amount becomes a W row only when the state has a withholding
		/// deduction, whose account and sub-account are used. Otherwise the amount is left out of
		/// the YTD rows.
		/// </summary>
		private List<PersonnelYTD> CreateStateWithholdingYTDRecords(int personnelSeqNum, double[] stateWithheldTaxes, string[] taxStates)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();
			PersonnelYTD personnelYTD;

			for (int i = 0; i < stateWithheldTaxes.Length; i++)
			{
				if (stateWithheldTaxes[i] != 0)
				{
					Deductions deduction = _payrollDBContext.DeductionRepository.GetWithHoldingForState(taxStates[i]);

					if (deduction != null)
					{
						personnelYTD = new PersonnelYTD();
						personnelYTD.PerSeqNum = personnelSeqNum;
						personnelYTD.Type = "W";
						personnelYTD.State = taxStates[i];
						personnelYTD.Act = deduction.Act;
						personnelYTD.Sub = deduction.Sub;
						personnelYTD.Amount = stateWithheldTaxes[i];
						newPersonnelYTDRecords.Add(personnelYTD);
					}
				}
			}

			return newPersonnelYTDRecords;
		}

		private List<PersonnelYTD> CreatePercentageTaxRateYTDRecords(int personnelSeqNum, double[] percentageTaxes, string[] accountCodes, byte[] subAccountCodes)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();
			PersonnelYTD personnelYTD;

			// Only the records after the first 3 are processed.
			for (int i = 3; i < percentageTaxes.Length; i++)
			{
				// Only positive amounts make P rows. They carry no state, and the sub-account byte
				// is used as is.
				if(percentageTaxes[i] > 0)
				{
					personnelYTD = new PersonnelYTD();
					personnelYTD.PerSeqNum = personnelSeqNum;
					personnelYTD.Type = "P";
					personnelYTD.State = string.Empty;
					personnelYTD.Act = Utilities.ConvertType<int>(accountCodes[i], 0);
					personnelYTD.Sub = subAccountCodes[i];
					personnelYTD.Amount = percentageTaxes[i];
					newPersonnelYTDRecords.Add(personnelYTD);
				}
			}

			return newPersonnelYTDRecords;
		}

		private List<PersonnelYTD> CreateMiscellaneousDeductionYTDRecords(int personnelSeqNum, double[] miscellaneousDeductions, string[] accountCodes, short[] subAccountCodes)
		{
			List<PersonnelYTD> newPersonnelYTDRecords = new List<PersonnelYTD>();
			PersonnelYTD personnelYTD;

			for (int i = 0; i < miscellaneousDeductions.Length; i++)
			{
				// Only positive deductions make D rows.
				if(miscellaneousDeductions[i] > 0)
				{
					personnelYTD = new PersonnelYTD();
					personnelYTD.PerSeqNum = personnelSeqNum;
					personnelYTD.Type = "D";
					personnelYTD.State = string.Empty;
					personnelYTD.Act = Utilities.ConvertType<int>(accountCodes[i], 0);
					personnelYTD.Sub = Utilities.ConvertType<byte>(subAccountCodes[i], 0);
					personnelYTD.Amount = miscellaneousDeductions[i];
					newPersonnelYTDRecords.Add(personnelYTD);
				}
			}

			return newPersonnelYTDRecords;
		}

		/// <summary>
		/// For each worker, clears Deducted on every non-perpetual personal deduction. Then, for
		/// each distinct account and sub-account among them, it spreads the worker's standard-type
		/// YTD amount over the matching deductions as EmpLimit. Each deduction takes up to its
		/// MaxDeduction, and any remainder is added to the last one. Example: YTD 500 over maximums
		/// 300 and 100 gives 300 and 100, and the leftover 100 raises the last to 200.
		/// </summary>
		private void ResetDeductions()
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Save, true, "PayrollYearEndUpdater");
			string uniqueKey;
			Dictionary<string, (int ActNum, byte SubActNum)> uniqueDeductions;
			Deductions lastDeduction;
			
			foreach (Personnel personnel in _payrollDBContext.PersonnelRepository.GetAll())
			{
				uniqueDeductions = new Dictionary<string, (int ActNum, byte SubActNum)>();

				#region Reset Standard and Personal Deductions
				foreach(Deductions deduction in RetrieveWorkerDeductions(personnel.SeqNum, DeductionType.Personal, false))
				{
					deduction.Deducted = 0;
					operationResponseList.AddResults(deduction.Save(true));

					// Each account pair is kept once, so a pair shared by several deductions is
					// distributed only a single time.
					uniqueKey = string.Format("{0}|{1}", deduction.Act, deduction.Sub);

					if(!uniqueDeductions.ContainsKey(uniqueKey))
					{
						uniqueDeductions.Add(uniqueKey, (deduction.Act, deduction.Sub));
					}
				}

				List<(int ActNum, byte SubActNum)> uniqueAccounts = uniqueDeductions.Values.ToList();

				foreach((int ActNum, byte SubActNum) deduceBy in uniqueAccounts)
				{
					// State is passed as null and the type as the Standard deduction code, read
					// from the freshly rebuilt YTD rows.
					double ytdAmount = _payrollDBContext.PersonnelYTDRepository.GetYTDAmt(personnel.SeqNum, DeductionTypeMethods.DeductionTypeToString(DeductionType.Standard), null, deduceBy.ActNum, deduceBy.SubActNum);
					int lastDeductionSeqNum = 0;

					foreach (Deductions deduction in RetrieveWorkerDeductions(personnel.SeqNum, DeductionType.Personal, $"{deduceBy.ActNum}", deduceBy.SubActNum, false))
					{
						if(ytdAmount >= deduction.MaxDeduction)
						{
							deduction.EmpLimit = deduction.MaxDeduction;
							ytdAmount = ytdAmount - deduction.MaxDeduction;
						}
						else
						{
							deduction.EmpLimit = ytdAmount;
							ytdAmount = 0;
						}

						operationResponseList.AddResults(deduction.Save(true));
						lastDeductionSeqNum = deduction.SeqNum;
					}

					// lastDeductionSeqNum stays 0 when no deduction matched, so nothing is
					// reloaded in that case.
					if(lastDeductionSeqNum != 0 && ytdAmount != 0)
					{
						lastDeduction = _payrollDBContext.DeductionRepository.Get(lastDeductionSeqNum);
						lastDeduction.EmpLimit = MathHelper.Round(lastDeduction.EmpLimit + ytdAmount);
						operationResponseList.AddResults(lastDeduction.Save(true));
					}
				}
				#endregion
			}

			// Save errors from all workers are gathered first, so one failure does not stop the
			// remaining saves from being attempted.
			if(operationResponseList.IsError)
			{
				throw new Exception("Unable to reset deduction amounts.");
			}
		}

		/// <summary>
		/// Overload without an account filter; the account code and sub-account are passed as null.
		/// </summary>
		private List<Deductions> RetrieveWorkerDeductions(int personnelSeqNum, DeductionType deductionType, bool isPerpetual)
		{
			return RetrieveWorkerDeductions(personnelSeqNum, deductionType, null, null, isPerpetual);
		}

		private List<Deductions> RetrieveWorkerDeductions(int personnelSeqNum, DeductionType deductionType, string accountCode, byte? subAccountCode, bool? isPerpetual)
		{
			DeductionFind deductionFind = new DeductionFind()
			{
				PersonnelSeqNum = personnelSeqNum,
				Type = deductionType,
				AccountCode = accountCode,
				SubAccountCode = subAccountCode,
				IsPerpetual = isPerpetual
			};

			return _payrollDBContext.DeductionRepository.Get(deductionFind);
		}

		/// <summary>
		/// Only reached for the United States or Canada, so the second text is the one Canada gets.
		/// </summary>
		private string SetResponseMessage(Country country)
		{
			string returnMessage;

			if (country == Country.UnitedStates)
			{
				returnMessage = "Federal and State Withholding Taxes have been updated.||If your State Unemployment or Disability taxes have changed,|you should Exit to update them now.";
			}
			else
			{
				returnMessage = "Federal and Provincial Taxes have been updated|If you wish to review these changes,|you should Exit now. ";
			}

			return returnMessage;
		}
	}
}
