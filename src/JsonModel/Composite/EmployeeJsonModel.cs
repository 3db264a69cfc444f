/*
 * Converts employee records between the payroll model and a JSON shape for Newtonsoft.Json. The
 * public constructor copies an IEmployee into flat properties and child JSON models. GenerateModel
 * goes the other way: it either starts a new Model.Composite.Employee or loads an existing one by
 * SeqNum, then overwrites its values. Both directions, and the ShouldSerialize methods Json.NET
 * calls while writing, read the private _country captured from system configuration. As a result,
 * only the Canadian, Australian or New Zealand tax fields for that country are copied and emitted.
 * Earnings and miscellaneous deductions travel as fixed ten-slot arrays, and their null slots are
 * kept.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
	/// <summary>
	/// With the default opt-out member mode of [JsonObject()], public properties are serialized
	/// whether or not they carry [JsonProperty()], so Address1 is written too, while the private
	/// _country field is never written or read.
	/// </summary>
	[JsonObject()]
	public class EmployeeJsonModel
	{
		/// <summary>
		/// Decides which regional tax fields are copied and serialized; it is assigned once, in the
		/// parameterless constructor, so later configuration changes do not affect an instance that
		/// already exists.
		/// </summary>
		private Country _country;

		/// <summary>
		/// Json.NET uses this constructor when reading JSON, and the public constructor chains to
		/// it, so both paths start from these defaults before any key or source value overwrites
		/// them. The defaults are ten null Earnings and MiscDeductions slots, ten zero YTD
		/// percentage taxes, empty lists, null child models and a new Date for DateHired. Reading
		/// _country requires the database logon configuration to be reachable whenever an instance
		/// is built, deserialization included.
		/// </summary>
		[JsonConstructor()]
		private EmployeeJsonModel()
		{
			SeqNum = 0;
			DepartmentSeqNum = 0;
			SupplierSeqNum = 0;
			SSN = "";
			FirstName = string.Empty;
			LastName = string.Empty;
			BusinessName = "";
			Zip = "";
			State = "";
			City = "";
			Address2 = "";
			Address1 = "";
			Telephone = "";
			MobileTelephone = "";
			WorkerID = 0;
			Email = "";
			Active = true;
			PayCycle = PayCycle.Weekly;
			PayType = EmployeePayType.Unknown;
			TaxType = EmployeeTaxType.Employee;
			Marital = Marital.Single;
			DateHired = new Date();
			Dependents = 0;
			HourlyRate = 0;
			Earnings = new EarningsJsonModel[10];
			MiscDeductions = new MiscellaneousDeductionJsonModel[10];
			GrossEarnings = 0;
			FederalEarnings = 0;
			FICAEarnings = 0;
			TotalStateEarnings = 0;
			LocalEarnings = 0;
			YTDGrossEarnings = 0;
			YTDFederalEarnings = 0;
			YTDFICAEarnings = 0;
			YTDLocalEarnings = 0;
			YTDFederalWithheldTaxes = 0;
			YTDPercentageTaxes = new double[10];
			YTDNetEarnings = 0;
			TotalStateWithHolding = 0;
			Unused2 = "";
			SickTime = 0;
			HolidayTime = 0;
			VacationTime = 0;
			OtherLeaveTime = 0;
			SalaryHours = 0;
			TaxOnPayToDate = false;
			W4Step2C = false;
			W4OtherIncome = 0;
			W4Deductions = 0;
			W4Year = 0;
			W4ClaimDependents = 0;
			SuperannuationFund = "";
			KiwiSaverFund = "";
			TaxCode = "";
			ContributionPercent = 0;
			ProvinceForTax = string.Empty;
			ProvinceNetTaxCredit = 0;
			TotalEstimatedAnnualPay = 0;
			FederalFundsTaxCredit = 0;
			RegisteredPensionPlan = 0;
			AlimonyPayments = 0;
			DesignatedAreaDeduction = 0;
			DisabledDependentsAllowance = 0;
			AnnualDeductions = 0;
			TotalExpensesDeductions = 0;
			OtherFederalTaxCredits = 0;
			FederalNetTaxCredit = 0;
			UnionDuesAccountCode = string.Empty;
			ProvinceFundsTaxCredit = 0;
			SubcontractorAccountNumber = string.Empty;
			InsertedDateTime = null;
			InsertedBy = string.Empty;
			LastChangedDateTime = null;
			LastChangedBy = string.Empty;
			YTDTotals = new List<PersonnelYTDJsonModel>();
			AssignedStateTaxRates = new List<PersonnelStateJsonModel>();
			AssignedLocalTaxRate = null;
			Perpetuals = new List<PerpetualJsonModel>();
			PersonnelDate = null;
			Deductions = new List<DeductionsJsonModel>();
			PersonnelMulti = null;
			PersonnelExtra = null;
			PersonalTimeOff = null;
			_country = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.CountryCode;
		}
		/// <summary>
		/// Copies an IEmployee into this model; a null employee yields an instance holding only the
		/// constructor defaults. Scalars are assigned directly, telephone numbers go through
		/// JsonHelper.TelephoneToJson, and each child record or list entry is wrapped in its
		/// matching JSON model.
		/// </summary>
		public EmployeeJsonModel(IEmployee employee)
			: this()
		{
			if (employee != null)
			{
				SeqNum = employee.SeqNum;
				SupplierSeqNum = employee.SupplierSeqNum;
				SSN = employee.SSN;
				BusinessName = employee.BusinessName;
				Telephone = JsonHelper.TelephoneToJson(employee.Telephone);
				MobileTelephone = JsonHelper.TelephoneToJson(employee.MobileTelephone);
				WorkerID = employee.WorkerID;
				Active = employee.Active;
				FirstName = employee.FirstName;
				LastName = employee.LastName;
				Zip = employee.Zip;
				State = employee.State;
				City = employee.City;
				Email = employee.Email;
				Address2 = employee.Address2;
				Address1 = employee.Address1;
				PayCycle = employee.PayCycle;
				PayType = employee.PayType;
				TaxType = employee.TaxType;
				Marital = employee.Marital;
				DateHired = employee.DateHired;
				Dependents = employee.Dependents;
				HourlyRate = employee.HourlyRate;
				Earnings earning;
				Earnings[] earnings;
				earnings = employee.GetEarnings();
				// Indexes 0 to 9 are read without a length check, so GetEarnings must return at
				// least ten entries. A null entry stays a null slot, keeping positions: an
				// employee with earnings only in slot 3 yields nulls in the other nine slots.
				for (int i = 0; i < 10; i++)
				{
					Earnings[i] = null;
					earning = earnings[i];
					if (earning != null)
						Earnings[i] = new EarningsJsonModel(earning);
				}
				MiscDeduction deduction;
				MiscDeduction[] miscDeduction;
				miscDeduction = employee.GetMiscDeductions();
				// Same ten-slot rule as the earnings loop, applied to the array from
				// GetMiscDeductions.
				for (int i = 0; i < 10; i++)
				{
					MiscDeductions[i] = null;
					deduction = miscDeduction[i];
					if (deduction != null)
						MiscDeductions[i] = new MiscellaneousDeductionJsonModel(deduction);
				}
				GrossEarnings = employee.GrossEarnings;
				FederalEarnings = employee.FederalEarnings;
				FICAEarnings = employee.FICAEarnings;
				TotalStateEarnings = employee.TotalStateEarnings;
				LocalEarnings = employee.LocalEarnings;
				YTDGrossEarnings = employee.YTDGrossEarnings;
				YTDFederalEarnings = employee.YTDFederalEarnings;
				YTDFICAEarnings = employee.YTDFICAEarnings;
				YTDLocalEarnings = employee.YTDLocalEarnings;
				YTDFederalWithheldTaxes = employee.YTDFederalWithheldTaxes;
				// Replaces the ten-zero default array with whatever GetYTDPercentageTaxes returns,
				// so its length follows the employee rather than the constructor.
				YTDPercentageTaxes = employee.GetYTDPercentageTaxes();
				YTDNetEarnings = employee.YTDNetEarnings;
				TotalStateWithHolding = employee.TotalSWH;
				Unused2 = employee.Unused2;
				// The list was created empty by the parameterless constructor, so entries are
				// appended; a null source list leaves it empty rather than null.
				if (employee.YTDTotals != null)
				{
					foreach (PersonnelYTD one in employee.YTDTotals)
						YTDTotals.Add(new JsonModel.Common.PersonnelYTDJsonModel(one));
				}
				SickTime = employee.SickTime;
				HolidayTime = employee.HolidayTime;
				VacationTime = employee.VacationTime;
				OtherLeaveTime = employee.OtherLeaveTime;
				SalaryHours = employee.SalaryHours;
				if (employee.AssignedStateTaxRates != null)
				{
					foreach (PersonnelState one in employee.AssignedStateTaxRates)
						AssignedStateTaxRates.Add(new JsonModel.Common.PersonnelStateJsonModel(one));
				}
				// Stays null when the employee has no local tax rate.
				if (employee.AssignedLocalTaxRate != null)
					AssignedLocalTaxRate = new JsonModel.Common.PersonnelLocalJsonModel(employee.AssignedLocalTaxRate);
				TaxOnPayToDate = employee.TaxOnPayToDate;
				W4Step2C = employee.W4Step2C;
				W4OtherIncome = employee.W4OtherIncome;
				W4Deductions = employee.W4Deductions;
				W4Year = employee.W4Year;
				W4ClaimDependents = employee.W4ClaimDependents;
				ContributionPercent = employee.ContributionPercent;
				// Regional fields are copied only when the employee has a PersonnelExtra record,
				// and only the group matching _country. For any other country, or without
				// PersonnelExtra, they keep the constructor defaults: zero, false or empty
				// strings.
				if (employee.PersonnelExtra != null)
				{
					if (_country == Country.Canada)
					{
						ProvinceForTax = employee.ProvinceForTax;
						ProvinceNetTaxCredit = employee.ProvinceNetTaxCredit;
						TotalEstimatedAnnualPay = employee.TotalEstimatedAnnualPay;
						FederalFundsTaxCredit = employee.FederalFundsTaxCredit;
						RegisteredPensionPlan = employee.RegisteredPensionPlan;
						AlimonyPayments = employee.AlimonyPayments;
						DesignatedAreaDeduction = employee.DesignatedAreaDeduction;
						DisabledDependentsAllowance = employee.DisabledDependentsAllowance;
						AnnualDeductions = employee.AnnualDeductions;
						TotalExpensesDeductions = employee.TotalExpensesDeductions;
						OtherFederalTaxCredits = employee.OtherFederalTaxCredits;
						FederalNetTaxCredit = employee.FederalNetTaxCredit;
						UnionDuesAccountCode = employee.UnionDuesAccountCode;
						ProvinceFundsTaxCredit = employee.ProvinceFundsTaxCredit;
						SubcontractorAccountNumber = employee.SubcontractorAccountNumber;
					}
					else if (_country == Country.Australia)
					{
						IsValidAustralianTaxFileNumber = employee.IsValidAustralianTaxFileNumber;
						IsAustralianResident = employee.IsAustralianResident;
						IsClaimingTaxFreeThreshhold = employee.IsClaimingTaxFreeThreshhold;
						HasStudentLoanDebt = employee.HasStudentLoanDebt;
						HasFinancialSupplementDebt = employee.HasFinancialSupplementDebt;
						IsClaimingTaxOffset = employee.IsClaimingTaxOffset;
						TaxOffsetAmount = employee.TaxOffsetAmount;
						IsClaimingSeniorTaxOffset = employee.IsClaimingSeniorTaxOffset;
						IsClaimingSpouse = employee.IsClaimingSpouse;
						IsWeeklyIncomeLessThanTableARelevantAmount = employee.IsWeeklyIncomeLessThanTableARelevantAmount;
						SuperannuationFund = employee.SuperannuationFund;
					}
					else if (_country == Country.NewZealand)
					{
						IsTaxCodeDeclarationComplete = employee.IsTaxCodeDeclarationComplete;
						TaxCode = employee.TaxCode;
						KiwiSaverFund = employee.KiwiSaverFund;
					}
				}
				// Audit stamps are copied unchanged in both directions, and null dates remain
				// null.
				InsertedDateTime = employee.InsertedDateTime;
				InsertedBy = employee.InsertedBy;
				LastChangedDateTime = employee.LastChangedDateTime;
				LastChangedBy = employee.LastChangedBy;
				if (employee.PersonnelMulti != null)
					PersonnelMulti = new PersonnelMultiJsonModel(employee.PersonnelMulti);
				if (employee.Perpetuals != null)
				{
					foreach (Perpetual one in employee.Perpetuals)
						Perpetuals.Add(new JsonModel.Common.PerpetualJsonModel(one));
				}
				if (employee.Deductions != null)
				{
					foreach (Deductions one in employee.Deductions)
						Deductions.Add(new JsonModel.Common.DeductionsJsonModel(one));
				}
				if (employee.PersonnelDate != null)
					PersonnelDate = new PersonnelDateJsonModel(employee.PersonnelDate);
				if (employee.PersonnelExtra != null)
					PersonnelExtra = new PersonnelExtraJsonModel(employee.PersonnelExtra);
				// DepartmentSeqNum is taken only together with a PersonnelDept record; without one
				// it stays 0 and PersonnelDept stays null.
				if (employee.PersonnelDept != null)
				{
					PersonnelDept = new PersonnelDeptJsonModel(employee.PersonnelDept);
					DepartmentSeqNum = employee.DepartmentSeqNum;
				}
				if (employee.PersonalTimeOff != null)
					PersonalTimeOff = new PersonalTimeOffJsonModel(employee.PersonalTimeOff);
			}
		}
		#region Properties

		/// <summary>
		/// Identifies the record: GenerateModel treats a value below 1 as a new employee, and
		/// Equals and GetHashCode compare only this value.
		/// </summary>
		[JsonProperty()]
		public int SeqNum { get; set; }

		[JsonProperty()]
		public int DepartmentSeqNum { get; set; }

		[JsonProperty()]
		public int SupplierSeqNum { get; set; }

		[JsonProperty()]
		public string FirstName { get; set; }

		[JsonProperty()]
		public string LastName { get; set; }

		public string Address1 { get; set; }

		[JsonProperty()]
		public string Address2 { get; set; }

		[JsonProperty()]
		public string City { get; set; }

		[JsonProperty()]
		public string State { get; set; }

		[JsonProperty()]
		public string Zip { get; set; }

		[JsonProperty()]
		public string Telephone { get; set; }

		[JsonProperty()]
		public string MobileTelephone { get; set; }

		[JsonProperty()]
		public int WorkerID { get; set; }

		/// <summary>
		/// The private setter is still filled on deserialization because [JsonProperty()] lets
		/// Json.NET use non-public setters; in code it is set only by the IEmployee constructor.
		/// </summary>
		[JsonProperty()]
		public string Email { get; private set; }

		/// <summary>
		/// Same private-setter rule as Email; when the key is absent from the JSON it stays at the
		/// constructor default of true.
		/// </summary>
		[JsonProperty()]
		public bool Active { get; private set; }

		[JsonProperty()]
		public string SSN { get; set; }

		[JsonProperty()]
		public string BusinessName { get; set; }

		/// <summary>
		/// The pay cycle for this employee.
		/// </summary>
		[JsonProperty()]
		[JsonConverter(typeof(ZenlavoEnumConverter), PayCycle.Weekly)]
		public PayCycle PayCycle { get; set; }

		/// <summary>
		/// The pay type/method for this employee.
		/// </summary>
		[JsonProperty()]
		[JsonConverter(typeof(ZenlavoEnumConverter), EmployeePayType.Unknown)]
		public EmployeePayType PayType { get; set; }

		/// <summary>
		/// The converter's second argument is the same value the constructor assigns as the
		/// default.
		/// </summary>
		[JsonProperty()]
		[JsonConverter(typeof(ZenlavoEnumConverter), EmployeeTaxType.Employee)]
		public EmployeeTaxType TaxType { get; set; }

		[JsonProperty()]
		[JsonConverter(typeof(ZenlavoEnumConverter), Marital.Single)]
		public Marital Marital { get; set; }

		/// <summary>
		/// The date this employee was hired.
		/// </summary>
		[JsonProperty()]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateHired { get; set; }

		/// <summary>
		/// The number of dependents the employee has.
		/// </summary>
		[JsonProperty()]
		public short Dependents { get; set; }

		/// <summary>
		/// The hourly rate of this employee.
		/// </summary>
		[JsonProperty()]
		public double HourlyRate { get; set; }

		/// <summary>
		/// Holds ten slots by construction, but JSON may supply a shorter, longer or null array;
		/// GenerateModel reads only indexes 0 to 9 and treats missing ones as null.
		/// </summary>
		[JsonProperty()]
		public EarningsJsonModel[] Earnings { get; set; }

		[JsonProperty()]
		public MiscellaneousDeductionJsonModel[] MiscDeductions { get; set; }

		[JsonProperty()]
		public double GrossEarnings { get; set; }

		[JsonProperty()]
		public double FederalEarnings { get; set; }

		[JsonProperty()]
		public double FICAEarnings { get; set; }

		[JsonProperty()]
		public double TotalStateEarnings { get; set; }

		[JsonProperty()]
		public double LocalEarnings { get; set; }

		[JsonProperty()]
		public double YTDGrossEarnings { get; set; }

		[JsonProperty()]
		public double YTDFederalEarnings { get; set; }

		[JsonProperty()]
		public double YTDFICAEarnings { get; set; }

		[JsonProperty()]
		public double YTDLocalEarnings { get; set; }

		[JsonProperty()]
		public double YTDFederalWithheldTaxes { get; set; }

		[JsonProperty()]
		public double[] YTDPercentageTaxes { get; set; }

		[JsonProperty()]
		public double YTDNetEarnings { get; set; }

		/// <summary>
		/// Nullable, so a null read from JSON passes through to TotalSWH as null, although the
		/// constructor starts it at 0.
		/// </summary>
		[JsonProperty()]
		public double? TotalStateWithHolding { get; set; }

		[JsonProperty()]
		public string Unused2 { get; set; }

		[JsonProperty()]
		public List<PersonnelYTDJsonModel> YTDTotals { get; set; }

		[JsonProperty()]
		public double SickTime { get; set; }

		[JsonProperty()]
		public double HolidayTime { get; set; }

		[JsonProperty()]
		public double VacationTime { get; set; }

		[JsonProperty()]
		public double OtherLeaveTime { get; set; }

		[JsonProperty()]
		public double SalaryHours { get; set; }

		[JsonProperty()]
		public List<PersonnelStateJsonModel> AssignedStateTaxRates { get; set; }

		[JsonProperty()]
		public PersonnelLocalJsonModel AssignedLocalTaxRate { get; set; }

		[JsonProperty()]
		public bool TaxOnPayToDate { get; set; }

		[JsonProperty()]
		public bool W4Step2C { get; set; }

		[JsonProperty()]
		public double W4OtherIncome { get; set; }

		[JsonProperty()]
		public double W4Deductions { get; set; }

		[JsonProperty()]
		public int W4Year { get; set; }

		[JsonProperty()]
		public double W4ClaimDependents { get; set; }

		/// <summary>
		/// Copied for every country but written to JSON only for Australia and New Zealand. For any
		/// other country, a write-then-read round trip gives back the constructor's 0, which
		/// GenerateModel then assigns to the employee.
		/// </summary>
		[JsonProperty()]
		public double ContributionPercent { get; set; }

		/// <summary>
		/// The Canadian fields from here through SubcontractorAccountNumber are emitted only when
		/// _country is Canada, via their ShouldSerialize methods.
		/// </summary>
		[JsonProperty()]
		public string ProvinceForTax { get; set; }

		[JsonProperty()]
		public double ProvinceNetTaxCredit { get; set; }

		[JsonProperty()]
		public double TotalEstimatedAnnualPay { get; set; }

		[JsonProperty()]
		public double FederalFundsTaxCredit { get; set; }

		[JsonProperty()]
		public double RegisteredPensionPlan { get; set; }

		[JsonProperty()]
		public double AlimonyPayments { get; set; }

		[JsonProperty()]
		public double DesignatedAreaDeduction { get; set; }

		[JsonProperty()]
		public double DisabledDependentsAllowance { get; set; }

		[JsonProperty()]
		public double AnnualDeductions { get; set; }

		[JsonProperty()]
		public double TotalExpensesDeductions { get; set; }

		[JsonProperty()]
		public double OtherFederalTaxCredits { get; set; }

		[JsonProperty()]
		public double FederalNetTaxCredit { get; set; }

		[JsonProperty()]
		public string UnionDuesAccountCode { get; set; }

		[JsonProperty()]
		public double ProvinceFundsTaxCredit { get; set; }

		[JsonProperty()]
		public string SubcontractorAccountNumber { get; set; }

		/// <summary>
		/// The Australian fields from here through SuperannuationFund are emitted only when
		/// _country is Australia.
		/// </summary>
		[JsonProperty()]
		public bool IsValidAustralianTaxFileNumber { get; set; }

		[JsonProperty()]
		public bool IsAustralianResident { get; set; }

		[JsonProperty()]
		public bool IsClaimingTaxFreeThreshhold { get; set; }

		[JsonProperty()]
		public bool HasStudentLoanDebt { get; set; }

		[JsonProperty()]
		public bool HasFinancialSupplementDebt { get; set; }

		[JsonProperty()]
		public bool IsClaimingTaxOffset { get; set; }

		[JsonProperty()]
		public double TaxOffsetAmount { get; set; }

		[JsonProperty()]
		public bool IsClaimingSeniorTaxOffset { get; set; }

		[JsonProperty()]
		public bool IsClaimingSpouse { get; set; }

		[JsonProperty()]
		public bool IsWeeklyIncomeLessThanTableARelevantAmount { get; set; }

		[JsonProperty()]
		public string SuperannuationFund { get; set; }

		/// <summary>
		/// The New Zealand fields from here through KiwiSaverFund are emitted only when _country is
		/// New Zealand.
		/// </summary>
		[JsonProperty()]
		public bool IsTaxCodeDeclarationComplete { get; set; }

		[JsonProperty()]
		public string TaxCode { get; set; }

		[JsonProperty()]
		public string KiwiSaverFund { get; set; }

		[JsonProperty()]
		public List<PerpetualJsonModel> Perpetuals { get; set; }

		[JsonProperty()]
		public List<DeductionsJsonModel> Deductions { get; set; }

		[JsonProperty()]
		public PersonnelDateJsonModel PersonnelDate { get; set; }

		[JsonProperty()]
		public PersonnelMultiJsonModel PersonnelMulti { get; set; }

		[JsonProperty()]
		public PersonnelExtraJsonModel PersonnelExtra { get; set; }

		[JsonProperty()]
		public PersonalTimeOffJsonModel PersonalTimeOff { get; set; }

		[JsonProperty()]
		public PersonnelDeptJsonModel PersonnelDept { get; set; }

		[JsonProperty()]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty()]
		public string InsertedBy { get; set; }

		[JsonProperty()]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty()]
		public string LastChangedBy { get; set; }
		#endregion

		#region Generate Model

		/// <summary>
		/// Builds a Model.Composite.Employee from this JSON model. A SeqNum below 1 creates a new
		/// one with fresh Personnel, PersonnelExtra and PersonnelDept parts; otherwise
		/// Employee.Get(SeqNum) loads the stored one and overwrites it. Lists are always replaced,
		/// with an empty list when the JSON list is null, while single child models replace the
		/// loaded ones only when present. For example, JSON with SeqNum 42, null YTDTotals and null
		/// AssignedLocalTaxRate leaves employee 42 with no YTD totals but its existing local rate.
		/// </summary>
		public Model.Composite.Employee GenerateModel()
		{
			Model.Composite.Employee employee = null;
			// Covers the constructor default of 0 as well as any negative value.
			if (SeqNum < 1)
			{
				employee = Model.Composite.Employee.Get();
				// Because PersonnelExtra is attached here, a new employee always passes the
				// PersonnelExtra check before the regional fields further down.
				employee.Personnel = new Model.Common.Personnel();
				employee.PersonnelExtra = new Model.Common.PersonnelExtra();
				employee.PersonnelDept = new Model.Common.PersonnelDept();
			}
			else
				employee = Model.Composite.Employee.Get(SeqNum);

			// For a new employee this writes the JSON's value, such as 0, over whatever
			// Employee.Get() set.
			employee.SeqNum = SeqNum;
			employee.SupplierSeqNum = SupplierSeqNum;
			employee.BusinessName = BusinessName;
			// Reverses the JsonHelper.TelephoneToJson conversion used by the constructor.
			employee.Telephone = JsonHelper.TelephoneFromJson(Telephone);
			employee.MobileTelephone = JsonHelper.TelephoneFromJson(MobileTelephone);
			employee.WorkerID = WorkerID;
			employee.Email = Email;
			employee.Active = Active;
			employee.FirstName = FirstName;
			employee.LastName = LastName;
			employee.Zip = Zip;
			employee.State = State;
			employee.City = City;
			employee.Address2 = Address2;
			employee.Address1 = Address1;
			employee.PayCycle = PayCycle;
			employee.PayType = PayType;
			employee.TaxType = TaxType;
			employee.Marital = Marital;
			employee.DateHired = DateHired;
			employee.Dependents = Dependents;
			employee.HourlyRate = HourlyRate;
			employee.GrossEarnings = GrossEarnings;
			employee.FederalEarnings = FederalEarnings;
			employee.FICAEarnings = FICAEarnings;
			employee.TotalStateEarnings = TotalStateEarnings;
			employee.LocalEarnings = LocalEarnings;
			employee.YTDGrossEarnings = YTDGrossEarnings;
			employee.YTDFederalEarnings = YTDFederalEarnings;
			employee.YTDFICAEarnings = YTDFICAEarnings;
			employee.YTDLocalEarnings = YTDLocalEarnings;
			employee.YTDFederalWithheldTaxes = YTDFederalWithheldTaxes;
			// The deserialized array is passed on as is, with no length check here, so it is null
			// or not ten long whenever the JSON made it so.
			employee.SetYTDPercentageTaxes(YTDPercentageTaxes);
			employee.YTDNetEarnings = YTDNetEarnings;
			employee.TotalSWH = TotalStateWithHolding;
			employee.SickTime = SickTime;
			employee.HolidayTime = HolidayTime;
			employee.VacationTime = VacationTime;
			employee.OtherLeaveTime = OtherLeaveTime;
			employee.SalaryHours = SalaryHours;
			employee.SSN = SSN;
			employee.Unused2 = Unused2;
			// A null YTDTotals in the JSON clears the employee's totals to an empty list rather
			// than keeping the loaded ones.
			List<PersonnelYTD> ytdList = new List<PersonnelYTD>();
			if (YTDTotals != null)
			{
				foreach (PersonnelYTDJsonModel json in YTDTotals)
				{
					ytdList.Add(json.GenerateModel());
				}
			}
			employee.YTDTotals = ytdList;

			// The same replace-with-empty rule applies to state tax rates here and to deductions
			// and perpetuals below.
			List<PersonnelState> stateTaxList;
			stateTaxList = new List<PersonnelState>();
			if (AssignedStateTaxRates != null)
			{
				foreach (PersonnelStateJsonModel json in AssignedStateTaxRates)
				{
					stateTaxList.Add(json.GenerateModel());
				}
			}
			employee.AssignedStateTaxRates = stateTaxList;

			// Unlike the lists, a null here keeps whatever local tax rate the loaded employee
			// already has.
			if (AssignedLocalTaxRate != null)
				employee.AssignedLocalTaxRate = AssignedLocalTaxRate.GenerateModel();

			employee.TaxOnPayToDate = TaxOnPayToDate;
			employee.W4Step2C = W4Step2C;
			employee.W4OtherIncome = W4OtherIncome;
			employee.W4Deductions = W4Deductions;
			employee.W4Year = W4Year;
			employee.W4ClaimDependents = W4ClaimDependents;
			employee.ContributionPercent = ContributionPercent;
			// Checks the employee's PersonnelExtra, not this model's, so an existing employee
			// without that record skips the regional fields even when the JSON carries them.
			if (employee.PersonnelExtra != null)
			{
				if (_country == Country.Canada)
				{
					employee.ProvinceForTax = ProvinceForTax;
					employee.ProvinceNetTaxCredit = ProvinceNetTaxCredit;
					employee.TotalEstimatedAnnualPay = TotalEstimatedAnnualPay;
					employee.FederalFundsTaxCredit = FederalFundsTaxCredit;
					employee.RegisteredPensionPlan = RegisteredPensionPlan;
					employee.AlimonyPayments = AlimonyPayments;
					employee.DesignatedAreaDeduction = DesignatedAreaDeduction;
					employee.DisabledDependentsAllowance = DisabledDependentsAllowance;
					employee.AnnualDeductions = AnnualDeductions;
					employee.TotalExpensesDeductions = TotalExpensesDeductions;
					employee.OtherFederalTaxCredits = OtherFederalTaxCredits;
					employee.FederalNetTaxCredit = FederalNetTaxCredit;
					employee.UnionDuesAccountCode = UnionDuesAccountCode;
					employee.ProvinceFundsTaxCredit = ProvinceFundsTaxCredit;
					employee.SubcontractorAccountNumber = SubcontractorAccountNumber;
				}
				else if (_country == Country.Australia)
				{
					employee.IsValidAustralianTaxFileNumber = IsValidAustralianTaxFileNumber;
					employee.IsAustralianResident = IsAustralianResident;
					employee.IsClaimingTaxFreeThreshhold = IsClaimingTaxFreeThreshhold;
					employee.HasStudentLoanDebt = HasStudentLoanDebt;
					employee.HasFinancialSupplementDebt = HasFinancialSupplementDebt;
					employee.IsClaimingTaxOffset = IsClaimingTaxOffset;
					employee.TaxOffsetAmount = TaxOffsetAmount;
					employee.IsClaimingSeniorTaxOffset = IsClaimingSeniorTaxOffset;
					employee.IsClaimingSpouse = IsClaimingSpouse;
					employee.IsWeeklyIncomeLessThanTableARelevantAmount = IsWeeklyIncomeLessThanTableARelevantAmount;
					employee.SuperannuationFund = SuperannuationFund;
				}
				else if (_country == Country.NewZealand)
				{
					employee.IsTaxCodeDeclarationComplete = IsTaxCodeDeclarationComplete;
					employee.TaxCode = TaxCode;
					employee.KiwiSaverFund = KiwiSaverFund;
				}
			}
			employee.InsertedDateTime = InsertedDateTime;
			employee.InsertedBy = InsertedBy;
			employee.LastChangedDateTime = LastChangedDateTime;
			employee.LastChangedBy = LastChangedBy;

			// A null child model leaves the loaded employee's corresponding part in place.
			if (PersonnelDate != null)
				employee.PersonnelDate = PersonnelDate.GenerateModel();
			
			List<Deductions> deductionsList;
			deductionsList = new List<Deductions>();
			if (Deductions != null)
			{
				foreach (DeductionsJsonModel json in Deductions)
				{
					deductionsList.Add(json.GenerateModel());
				}
			}
			employee.Deductions = deductionsList;
			List<Perpetual> perpetualList;
			perpetualList = new List<Perpetual>();
			if (Perpetuals != null)
			{
				foreach (PerpetualJsonModel json in Perpetuals)
				{
					perpetualList.Add(json.GenerateModel());
				}
			}
			employee.Perpetuals = perpetualList;
			// Each of these parts is replaced only when the JSON supplied it.
			if (PersonnelMulti != null)
				employee.PersonnelMulti = PersonnelMulti.GenerateModel();
			if (PersonnelExtra != null)
				employee.PersonnelExtra = PersonnelExtra.GenerateModel();
			if (PersonnelDept != null)
				employee.PersonnelDept = PersonnelDept.GenerateModel();
			if (PersonalTimeOff != null)
				employee.PersonalTimeOff = PersonalTimeOff.GenerateModel();
			// A new ten-slot array is always passed to SetEarnings, so slots the JSON leaves null
			// clear the loaded employee's earnings in those positions instead of keeping them.
			Earnings[] earnings;
			earnings = new Earnings[10];
			// Reads indexes 0 to 9 of Earnings. A null or short deserialized array leaves the
			// missing slots null. A null slot in the JSON becomes a null slot in the model.
			for (int i = 0; i < 10; i++)
			{
				earnings[i] = null;
				EarningsJsonModel earningsJson = (Earnings != null && i < Earnings.Length) ? Earnings[i] : null;
				if (earningsJson != null)
					earnings[i] = earningsJson.GenerateModel();
			}
			employee.SetEarnings(earnings);
			// Built the same way as the earnings array, with the same bounds check and the same
			// clearing of null slots.
			MiscDeduction[] miscDeduction;
			miscDeduction = new MiscDeduction[10];
			for (int i = 0; i < 10; i++)
			{
				miscDeduction[i] = null;
				MiscellaneousDeductionJsonModel miscDeductionJson = (MiscDeductions != null && i < MiscDeductions.Length) ? MiscDeductions[i] : null;
				if (miscDeductionJson != null)
					miscDeduction[i] = miscDeductionJson.GenerateModel();
			}
			employee.SetMiscDeductions(miscDeduction);
			return employee;
		}
		#endregion

		/// <summary>
		/// Returns a fixed label rather than any field values.
		/// </summary>
		public override string ToString()
		{
			return "EmployeeJsonModel";
		}
		/// <summary>
		/// Equality depends only on SeqNum, so two unsaved models both holding 0 compare equal; the
		/// type check also accepts subclasses.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is EmployeeJsonModel) && (((EmployeeJsonModel)obj).SeqNum == this.SeqNum));
		}
		/// <summary>
		/// Hashes SeqNum alone to match Equals; since SeqNum has a public setter, it must not
		/// change while the instance is a key in a hash set or dictionary.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Private helpers comparing the captured _country; the ShouldSerialize methods below
		/// delegate to them.
		/// </summary>
		private bool ShowCanada()
		{
			return _country == Country.Canada;
		}
		private bool ShowAustralia()
		{
			return _country == Country.Australia;
		}
		private bool ShowNewZealand()
		{
			return _country == Country.NewZealand;
		}
		/// <summary>
		/// Json.NET calls a public bool method named ShouldSerialize plus a property name before
		/// writing that property, and skips the property on false. These methods affect writing
		/// only: a key present in incoming JSON still sets its property. This one keeps
		/// ContributionPercent for Australia and New Zealand.
		/// </summary>
		public bool ShouldSerializeContributionPercent()
		{
			return ShowAustralia() || ShowNewZealand();
		}
		/// <summary>
		/// Canadian group: each method from here through ShouldSerializeSubcontractorAccountNumber
		/// returns true only when _country is Canada.
		/// </summary>
		public bool ShouldSerializeProvinceForTax()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeFederalNetTaxCredit()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeFederalFundsTaxCredit()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeOtherFederalTaxCredits()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeTotalEstimatedAnnualPay()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeRegisteredPensionPlan()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeAlimonyPayments()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeDesignatedAreaDeduction()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeDisabledDependentsAllowance()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeAnnualDeductions()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeTotalExpensesDeductions()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeUnionDuesAccountCode()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeProvinceNetTaxCredit()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeProvinceFundsTaxCredit()
		{
			return ShowCanada();
		}
		public bool ShouldSerializeSubcontractorAccountNumber()
		{
			return ShowCanada();
		}
		/// <summary>
		/// Australian group: each method from here through ShouldSerializeSuperannuationFund
		/// returns true only when _country is Australia.
		/// </summary>
		public bool ShouldSerializeIsValidAustralianTaxFileNumber()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsAustralianResident()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsClaimingTaxFreeThreshhold()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeHasStudentLoanDebt()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeHasFinancialSupplementDebt()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsClaimingTaxOffset()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeTaxOffsetAmount()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsClaimingSeniorTaxOffset()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsClaimingSpouse()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeIsWeeklyIncomeLessThanTableARelevantAmount()
		{
			return ShowAustralia();
		}
		public bool ShouldSerializeSuperannuationFund()
		{
			return ShowAustralia();
		}
		/// <summary>
		/// New Zealand group: these three methods return true only when _country is New Zealand.
		/// </summary>
		public bool ShouldSerializeIsTaxCodeDeclarationComplete()
		{
			return ShowNewZealand();
		}
		public bool ShouldSerializeTaxCode()
		{
			return ShowNewZealand();
		}
		public bool ShouldSerializeKiwiSaverFund()
		{
			return ShowNewZealand();
		}
	}
}
