/*
 * Holds one employee's payroll record as a flat set of fields: identity, address, tax settings,
 * leave balances, year-to-date totals, ten earnings slots and ten miscellaneous deduction slots.
 * The enum properties do not store anything of their own. They turn the stored string or byte
 * codes into typed values through helper method classes and write converted codes back. The array
 * helpers pack each slot group into a ten-element array and unpack such arrays back into the
 * fields. Index i means the same slot in every group. EarningsLine and TotalEarnings read the
 * types array and the amounts array together with Hour_Rate and the pay type to price earnings.
 * The record offers SeqNum as its only lock key and builds a PersonnelValidator when asked to
 * validate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
	public partial class Personnel : AbstractModel, IPersonnel, Zenlavo.Locking.ILockable
	{
		#region PrivateFields

		/// <summary>
		/// Record key. LockValue1 returns it through SeqNum as the only non-null lock value for
		/// this employee.
		/// </summary>
		private int _seqNum;
		private string _firstName;
		private string _lastName;
		private string _address1;
		private string _address2;
		private string _city;
		private string _state;
		private string _zip;
		private string _sS_Number;
		private short _dependents;
		/// <summary>
		/// Stored marital code. MaritalEnum parses it on read and rewrites it on assignment, so
		/// this string is the only state behind the enum.
		/// </summary>
		private string _marital;
		private bool _active;
		/// <summary>
		/// _pay_Type, _tax_Type and _pay_Cycle hold the codes behind PayTypeEnum, TaxTypeEnum and
		/// PayCycleEnum. In EarningsLine, the pay type decides whether leave lines are multiplied
		/// by Hour_Rate.
		/// </summary>
		private string _pay_Type;
		private string _tax_Type;
		private string _pay_Cycle;
		private bool _taxOnPayToDate;

		/// <summary>
		/// Ten earnings slots. Slot n here lines up with slot n of the Sub, Desc, Act, Type, Exempt
		/// and Store groups. The Get/Set array helpers map slot n to array index n-1, so every
		/// group must keep ten slots in the same order.
		/// </summary>
		private double _earnings1;
		private double _earnings2;
		private double _earnings3;
		private double _earnings4;
		private double _earnings5;
		private double _earnings6;
		private double _earnings7;
		private double _earnings8;
		private double _earnings9;
		private double _earnings10;

		private short _earnings_Sub1;
		private short _earnings_Sub2;
		private short _earnings_Sub3;
		private short _earnings_Sub4;
		private short _earnings_Sub5;
		private short _earnings_Sub6;
		private short _earnings_Sub7;
		private short _earnings_Sub8;
		private short _earnings_Sub9;
		private short _earnings_Sub10;

		private string _earningsDesc1;
		private string _earningsDesc2;
		private string _earningsDesc3;
		private string _earningsDesc4;
		private string _earningsDesc5;
		private string _earningsDesc6;
		private string _earningsDesc7;
		private string _earningsDesc8;
		private string _earningsDesc9;
		private string _earningsDesc10;

		private string _earningsAct1;
		private string _earningsAct2;
		private string _earningsAct3;
		private string _earningsAct4;
		private string _earningsAct5;
		private string _earningsAct6;
		private string _earningsAct7;
		private string _earningsAct8;
		private string _earningsAct9;
		private string _earningsAct10;

		/// <summary>
		/// Earnings type codes as strings. GetEarningsTypes parses them, and a null array passed to
		/// SetEarningsTypes writes "E" into every slot.
		/// </summary>
		private string _earnings_Type1;
		private string _earnings_Type2;
		private string _earnings_Type3;
		private string _earnings_Type4;
		private string _earnings_Type5;
		private string _earnings_Type6;
		private string _earnings_Type7;
		private string _earnings_Type8;
		private string _earnings_Type9;
		private string _earnings_Type10;

		/// <summary>
		/// Exemption bits per earnings line, kept as bytes. GetEarningsExemptions casts them to
		/// PayrollExemptions, and a null array passed to the setter clears them to 0.
		/// </summary>
		private byte _earnings_Exempt1;
		private byte _earnings_Exempt2;
		private byte _earnings_Exempt3;
		private byte _earnings_Exempt4;
		private byte _earnings_Exempt5;
		private byte _earnings_Exempt6;
		private byte _earnings_Exempt7;
		private byte _earnings_Exempt8;
		private byte _earnings_Exempt9;
		private byte _earnings_Exempt10;
		/// <summary>
		/// Rate that EarningsLine multiplies into regular, overtime and doubletime amounts, and
		/// into leave amounts only when the pay type is Hourly.
		/// </summary>
		private double _hour_Rate;
		private bool _earnInState1;
		private bool _earnInState2;

		private double _gross_Amt;
		private double _fed_Gross;
		private double _fica_Gross;
		private double _totalStateGross;
		private string _unused1;
		private double _local_Gross;
		private double _net_Amt;

		/// <summary>
		/// Ten miscellaneous deduction amounts, read by MaxMisc and
		/// GetMiscellaneousDeductionAmounts. Slot n matches slot n of the Desc, Code, Sub, Type,
		/// Exempt and Store groups below.
		/// </summary>
		private double _misc1;
		private double _misc2;
		private double _misc3;
		private double _misc4;
		private double _misc5;
		private double _misc6;
		private double _misc7;
		private double _misc8;
		private double _misc9;
		private double _misc10;

		private string _misc_Desc1;
		private string _misc_Desc2;
		private string _misc_Desc3;
		private string _misc_Desc4;
		private string _misc_Desc5;
		private string _misc_Desc6;
		private string _misc_Desc7;
		private string _misc_Desc8;
		private string _misc_Desc9;
		private string _misc_Desc10;

		private string _misc_Code1;
		private string _misc_Code2;
		private string _misc_Code3;
		private string _misc_Code4;
		private string _misc_Code5;
		private string _misc_Code6;
		private string _misc_Code7;
		private string _misc_Code8;
		private string _misc_Code9;
		private string _misc_Code10;

		private short _misc_Sub1;
		private short _misc_Sub2;
		private short _misc_Sub3;
		private short _misc_Sub4;
		private short _misc_Sub5;
		private short _misc_Sub6;
		private short _misc_Sub7;
		private short _misc_Sub8;
		private short _misc_Sub9;
		private short _misc_Sub10;

		private string _misc_Type1;
		private string _misc_Type2;
		private string _misc_Type3;
		private string _misc_Type4;
		private string _misc_Type5;
		private string _misc_Type6;
		private string _misc_Type7;
		private string _misc_Type8;
		private string _misc_Type9;
		private string _misc_Type10;

		private byte _misc_Exempt1;
		private byte _misc_Exempt2;
		private byte _misc_Exempt3;
		private byte _misc_Exempt4;
		private byte _misc_Exempt5;
		private byte _misc_Exempt6;
		private byte _misc_Exempt7;
		private byte _misc_Exempt8;
		private byte _misc_Exempt9;
		private byte _misc_Exempt10;
		private string _comp_Code;
		private bool _local_Tax;
		/// <summary>
		/// Nullable, unlike the other tax totals, so an unset value stays distinct from zero.
		/// </summary>
		private double? _totalSWH;
		private string _unused2;
		private double _yTD_SWH1;
		private double _yTD_SWH2;
		private double _fWH_Tax;
		private double _lWH_Tax;
		private double _yTD_FWH;
		private double _yTD_LWH;
		private double _yTD_Net;
		private double _yTD_Sta_Gross1;
		private double _yTD_Sta_Gross2;
		private double _yTD_Gross;
		private double _yTD_Fed_Gross;
		private double _yTD_Fica_Gross;
		private double _yTD_Local_Gross;
		private double _local_Rate;
		private string _percAct1;
		private string _percAct2;
		private string _percAct3;
		private string _percAct4;
		private string _percAct5;
		private string _percAct6;
		private string _percAct7;
		private string _percAct8;
		private string _percAct9;
		private string _percAct10;

		private double _percTaxes1;
		private double _percTaxes2;
		private double _percTaxes3;
		private double _percTaxes4;
		private double _percTaxes5;
		private double _percTaxes6;
		private double _percTaxes7;
		private double _percTaxes8;
		private double _percTaxes9;
		private double _percTaxes10;
		private double _yTD_PercTaxes1;
		private double _yTD_PercTaxes2;
		private double _yTD_PercTaxes3;
		private double _yTD_PercTaxes4;
		private double _yTD_PercTaxes5;
		private double _yTD_PercTaxes6;
		private double _yTD_PercTaxes7;
		private double _yTD_PercTaxes8;
		private double _yTD_PercTaxes9;
		private double _yTD_PercTaxes10;
		/// <summary>
		/// Pay and hire dates use the Date type, while the audit stamps further down use nullable
		/// DateTime.
		/// </summary>
		private Date _payDate;
		private Date _lastPayDate;
		private Date _lastPayRaise;
		private Date _hireDate;
		private string _stateHire1;
		private string _stateHire2;
		private string _chk_Num;
		private string _telephone;

		private double _sick_Time;
		private double _vacation_Time;
		private double _holiday_Time;
		private double _other_Leave;
		private double _rem_Sick_Time;
		private double _rem_Vacation_Tim;
		private double _rem_Holiday_Time;
		private double _rem_Other_Leave;

		private string _state_Subst1;
		private string _state_Subst2;
		private double _state_Rate1;
		private double _state_Rate2;
		private bool _state_Method1;
		private bool _state_Method2;
		private bool _state_Dependents1;
		private bool _sta_Exempt1;
		private bool _state_Dependents2;
		private bool _sta_Exempt2;

		private string _pD_Desc1;
		private string _pD_Desc2;
		private double _pD_Rate1;
		private double _pD_Rate2;
		private double _pD_Limit1;
		private double _pD_Limit2;
		private string _pD_Cycle1;
		private string _pD_Cycle2;
		private string _pD_Act1;
		private string _pD_Act2;
		private string _pD_GrossToUse1;
		private string _pD_GrossToUse2;
		private bool _pD_Exempt1;
		private bool _pD_Exempt2;

		private bool _union_;
		private bool _showInstaller;
		private bool _showScheduler;
		private bool _cleaning;
		private bool _apprentice;
		private double _commissionPerc;
		private double _equipRentalPerc;
		private bool _provider2HR;
		private string _mp2_UserName;
		private string _mp2_Password;
		private bool _autoPay;
		/// <summary>
		/// Stored gender code behind GenderEnum.
		/// </summary>
		private string _sex;
		private int _ethnicitySeqNum;
		private int _jobCatSeqNum;
		/// <summary>
		/// Store per earnings slot, packed into an array by GetEarningsStores and unpacked by
		/// SetEarningsStores.
		/// </summary>
		private int _earnings_Store1;
		private int _earnings_Store2;
		private int _earnings_Store3;
		private int _earnings_Store4;
		private int _earnings_Store5;
		private int _earnings_Store6;
		private int _earnings_Store7;
		private int _earnings_Store8;
		private int _earnings_Store9;
		private int _earnings_Store10;

		private int _misc_Store1;
		private int _misc_Store2;
		private int _misc_Store3;
		private int _misc_Store4;
		private int _misc_Store5;
		private int _misc_Store6;
		private int _misc_Store7;
		private int _misc_Store8;
		private int _misc_Store9;
		private int _misc_Store10;

		private int _workerID;
		private double _sta_Gross1;
		private double _sta_Gross2;
		private double _sWH_Tax1;
		private double _sWH_Tax2;
		/// <summary>
		/// Byte behind PayStatusEnum. PayrollPayStatusMethods converts it in both directions.
		/// </summary>
		private byte _doNotPay;
		private bool _doNotAccrue;
		private double _contributionPercent;
		private double _employerContribution;
		private double _employerVoluntary;
		private double _eSCTRate;
		private double _eSCTTax;
		private double _savingsAmount;

		private int _supplSeqNum;
		private string _eMail;
		private bool _emailStub;
		private string _employeeType;
		private bool _batchPTOUpdate;
		private MiscDeduction[] _miscDeductions;
		private List<PayHistory> _payHistory;
		/// <summary>
		/// Exposed through PersonnelYTDs, which hands out this same list instance.
		/// </summary>
		private List<PersonnelYTD> _personnelYTDs;
		private int _pTO_Year;
		private bool _sickUpdated;
		private bool _vacationUpdated;
		private bool _holidayUpdated;
		private bool _otherUpdated;
		private bool _aCA_All;
		private bool _aCA_Jan;
		private bool _aCA_Feb;
		private bool _aCA_Mar;
		private bool _aCA_Apr;
		private bool _aCA_May;
		private bool _aCA_Jun;
		private bool _aCA_Jul;
		private bool _aCA_Aug;
		private bool _aCA_Sept;
		private bool _aCA_Oct;
		private bool _aCA_Nov;
		private bool _aCA_Dec;

		private int _sickAccrual;
		private int _vacationAccrual;
		private int _holidayAccrual;
		private int _otherAccrual;
		private bool _otherPostCount;
		private bool _sickPostCount;
		private bool _vacationPostCount;
		private bool _holidayPostCount;
		private string _insertedBy;
		/// <summary>
		/// Audit stamps are nullable, so a stamp that was never set reads as null.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _gSTCalc;
		private string _mobileTele;
		private double _salaryHours;
		private string _businessName;
		private int _allowances;
		private bool _w4Step2C;
		private double _w4OtherIncome;
		private double _w4Deductions;
		/// <summary>
		/// Read as a flag by IsUsing2020W4: 1 reads as true and any other value as false.
		/// </summary>
		private int _w4Year;
		private double _w4ClaimDependents;
		#endregion
		/// <summary>
		/// Boolean view of W4Year. It is true only when W4Year equals 1. Assigning true stores 1
		/// and assigning false stores 0, so a stored 2 reads as false and becomes 0 if false is
		/// written back.
		/// </summary>
		public bool IsUsing2020W4
		{
			get => W4Year == 1;
			set => W4Year = value ? 1 : 0;
		}
        #region Read-Only Properties
        /// <summary>
        /// No setter, but callers get the stored list reference, so adding or removing entries
        /// changes this object's list. It returns null if the field was never assigned.
        /// </summary>
        public List<PersonnelYTD> PersonnelYTDs
		{
			get { return _personnelYTDs; }
		}
		#endregion

		#region Enum Properties
		/// <summary>
		/// Accessor for gender property.
		/// </summary>
		public Gender GenderEnum
		{
			// Each read parses the stored code again, and each write replaces the code. No
			// separate enum value is cached, so the enum and the string cannot drift apart.
			get { return GenderMethods.StringToGender(Sex); }
			set { Sex = GenderMethods.GenderToString(value); }
		}

		/// <summary>
		/// Accessor for marital property.
		/// </summary>
		public Marital MaritalEnum
		{
			get { return MaritalMethods.StringToMarital(Marital); }
			set { Marital = MaritalMethods.MaritalToString(value); }
		}

		/// <summary>
		/// Accessor for pay cycle property.
		/// </summary>
		public PayCycle PayCycleEnum
		{
			get { return PayCycleMethods.StringToPayCycle(Pay_Cycle); }
			set { Pay_Cycle = PayCycleMethods.PayCycleToString(value); }
		}

		/// <summary>
		/// Accessor for pay type property.
		/// </summary>
		public EmployeePayType PayTypeEnum
		{
			// EarningsLine reads this for every leave line, so changing Pay_Type changes how leave
			// amounts are priced.
			get { return EmployeePayTypeMethods.StringToEmployeePayType(Pay_Type); }
			set { Pay_Type = EmployeePayTypeMethods.EmployeePayTypeToString(value); }
		}

		/// <summary>
		/// Accessor for tax type property.
		/// </summary>
		public EmployeeTaxType TaxTypeEnum
		{
			get { return EmployeeTaxTypeMethods.StringToEmployeeTaxType(Tax_Type); }
			set { Tax_Type = EmployeeTaxTypeMethods.EmployeeTaxTypeToString(value); }
		}

		/// <summary>
		/// Accessor for pay status property.
		/// </summary>
		public PayrollPayStatus PayStatusEnum
		{
			// Pay status lives in the DoNotPay byte rather than a string, so the conversion goes
			// through byte helpers.
			get { return PayrollPayStatusMethods.ByteToPayrollPayStatus(DoNotPay); }
			set { DoNotPay = PayrollPayStatusMethods.PayrollPayStatusToByte(value); }
		}
		#endregion

		#region Other
		/// <summary>
		/// Returns the largest misc. deduction amount.
		/// </summary>
		public double MaxMisc
		{
			// Takes the largest of the ten amounts. The list always has ten items, so Max never
			// sees an empty sequence. With every slot at 0 the result is 0. A negative result is
			// possible only if all ten slots are negative.
			get { return (new List<double>() { Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 }).Max(); }
		}
		#endregion

		#region ILockable Members

		public Zenlavo.Locking.LockType LockType
		{
			// Locks taken on this record are of the Employee type and keyed by SeqNum alone.
			get { return Zenlavo.Locking.LockType.Employee; }
		}

		public object LockValue1
		{
			// SeqNum is boxed into a new object on each read, so callers comparing lock values
			// need Equals rather than reference equality.
			get { return SeqNum; }
		}

		public object LockValue2
		{
			// Only the first lock value is used. The second and third are always null.
			get { return null; }
		}

		public object LockValue3
		{
			get { return null; }
		}
		#endregion



		#region Earnings methods

		/// <summary>
		/// Calculates a line of earnings.
		/// </summary>
		/// <param name="index">The line index.</param>
		/// <returns>The earnings gross.</returns>
		public double EarningsLine(int index)
		{
			// Looks up the slot's type and amount. The index must be 0 to 9, or the array access
			// throws IndexOutOfRangeException. The branches are tried in this order. RegularHours
			// is amount × Hour_Rate for any pay type. The leave types (SickHours, VacationDays,
			// HolidayDays, OtherLeave) are amount × Hour_Rate for Hourly pay and the amount itself
			// otherwise. Overtime is amount × Hour_Rate × 1.5 and doubletime is amount × Hour_Rate
			// × 2.0. Any other type uses the amount unchanged. Every branch passes its result to
			// MathHelper.Round with 2 digits.
			double ret;

			// Both arrays are rebuilt on each call, so the result always reflects the current
			// field values.
			EarningsType[] types = GetEarningsTypes();
			double[] amounts = GetEarningsAmounts();

			// Example with Hour_Rate 20: 40 regular hours give 800, and 4 overtime hours give 4 ×
			// 20 × 1.5 = 120. Eight vacation units for a non-hourly pay type give 8, because the
			// amount is used unchanged.
			if (types[index] == EarningsType.RegularHours)
				ret = MathHelper.Round(amounts[index] * Hour_Rate, 2);
			else if (PayTypeEnum == EmployeePayType.Hourly
				&& (
				types[index] == EarningsType.SickHours ||
				types[index] == EarningsType.VacationDays ||
				types[index] == EarningsType.HolidayDays ||
				types[index] == EarningsType.OtherLeave))
				ret = MathHelper.Round(amounts[index] * Hour_Rate, 2);
			else if (PayTypeEnum != EmployeePayType.Hourly && (
				types[index] == EarningsType.SickHours ||
				types[index] == EarningsType.VacationDays ||
				types[index] == EarningsType.HolidayDays ||
				types[index] == EarningsType.OtherLeave))
				ret = MathHelper.Round(amounts[index], 2);
			else if (types[index] == EarningsType.OvertimeHours)
				ret = MathHelper.Round(amounts[index] * Hour_Rate * 1.5, 2);
			else if (types[index] == EarningsType.DoubletimeHours)
				ret = MathHelper.Round(amounts[index] * Hour_Rate * 2.0, 2);
			else
				ret = MathHelper.Round(amounts[index], 2);

			return ret;
		}

		/// <summary>
		/// returns the total employee earnings for the current records
		/// </summary>
		public double TotalEarnings()
		{
			// Adds EarningsLine for all ten slots, so each slot is rounded before the sum is
			// taken. A slot with amount 0 adds 0 under every branch.
			double total = 0;
			// The bound of 10 matches the fixed length of the arrays that EarningsLine indexes.
			for (int i = 0; i < 10; i++)
			{
				total += EarningsLine(i);
			}


			return total;
		}

		/// <summary>
		/// Returns if employee is an installer.
		/// </summary>
		public bool IsInstaller
		{
			get
			{
				// Scans the ten descriptions in order and stops at the first one that contains
				// "-PROV". string.Contains is ordinal and case-sensitive, so "-prov" does not
				// match. Each description reached must be non-null, or Contains throws.
				bool ret = false;
				if (EarningsDesc1.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc2.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc3.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc4.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc5.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc6.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc7.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc8.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc9.Contains("-PROV"))
					ret = true;
				else if (EarningsDesc10.Contains("-PROV"))
					ret = true;

				return ret;
			}
		}
		#endregion

		#region Validation
		public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		{
			// Builds a new validator bound to this instance on every call, so validation sees the
			// current field values.
			return new PersonnelValidator(this);
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Retrieves an array of earnings amounts for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings amounts.</returns>
		public double[] GetEarningsAmounts()
		{
			// Index 0 holds Earnings1 and index 9 holds Earnings10. The array is a fresh copy, so
			// writing into it changes nothing until it is passed to SetEarningsAmounts.
			return new double[] { Earnings1, Earnings2, Earnings3, Earnings4, Earnings5,
				Earnings6, Earnings7, Earnings8, Earnings9, Earnings10 };
		}
		/// <summary>
		/// Sets the earnings amounts using an array of earnings amounts.
		/// </summary>
		/// <param name="earningsAmounts">An array containing earnings amounts.</param>
		public void SetEarningsAmounts(double[] earningsAmounts)
		{
			// A non-null array needs at least ten elements. A shorter one throws
			// IndexOutOfRangeException after the earlier slots are already assigned. Elements past
			// index 9 are ignored, and a null array sets every slot to 0.
			if (earningsAmounts != null)
			{
				Earnings1 = earningsAmounts[0];
				Earnings2 = earningsAmounts[1];
				Earnings3 = earningsAmounts[2];
				Earnings4 = earningsAmounts[3];
				Earnings5 = earningsAmounts[4];
				Earnings6 = earningsAmounts[5];
				Earnings7 = earningsAmounts[6];
				Earnings8 = earningsAmounts[7];
				Earnings9 = earningsAmounts[8];
				Earnings10 = earningsAmounts[9];
			}
			else
			{
				Earnings1 = 0;
				Earnings2 = 0;
				Earnings3 = 0;
				Earnings4 = 0;
				Earnings5 = 0;
				Earnings6 = 0;
				Earnings7 = 0;
				Earnings8 = 0;
				Earnings9 = 0;
				Earnings10 = 0;
			}
		}

		/// <summary>
		/// Retrieves an array of earnings descriptions for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings descriptions.</returns>
		public string[] GetEarningsDescriptions()
		{
			// Values are trimmed on the way out, but SetEarningsDescriptions stores them as given,
			// so a round trip drops surrounding spaces. Every description must be non-null for
			// Trim to succeed.
			return new string[] { EarningsDesc1.Trim(), EarningsDesc2.Trim(), EarningsDesc3.Trim(), EarningsDesc4.Trim(), EarningsDesc5.Trim(),
				EarningsDesc6.Trim(), EarningsDesc7.Trim(), EarningsDesc8.Trim(), EarningsDesc9.Trim(), EarningsDesc10.Trim() };
		}
		/// <summary>
		/// Sets the earnings descriptions using an array of earnings descriptions.
		/// </summary>
		/// <param name="earningsDescriptions">An array containing earnings descriptions.</param>
		public void SetEarningsDescriptions(string[] earningsDescriptions)
		{
			// Same length rule as SetEarningsAmounts: ten or more elements, with extras ignored. A
			// null array resets all ten descriptions to string.Empty.
			if (earningsDescriptions != null)
			{
				EarningsDesc1 = earningsDescriptions[0];
				EarningsDesc2 = earningsDescriptions[1];
				EarningsDesc3 = earningsDescriptions[2];
				EarningsDesc4 = earningsDescriptions[3];
				EarningsDesc5 = earningsDescriptions[4];
				EarningsDesc6 = earningsDescriptions[5];
				EarningsDesc7 = earningsDescriptions[6];
				EarningsDesc8 = earningsDescriptions[7];
				EarningsDesc9 = earningsDescriptions[8];
				EarningsDesc10 = earningsDescriptions[9];
			}
			else
			{
				EarningsDesc1 = string.Empty;
				EarningsDesc2 = string.Empty;
				EarningsDesc3 = string.Empty;
				EarningsDesc4 = string.Empty;
				EarningsDesc5 = string.Empty;
				EarningsDesc6 = string.Empty;
				EarningsDesc7 = string.Empty;
				EarningsDesc8 = string.Empty;
				EarningsDesc9 = string.Empty;
				EarningsDesc10 = string.Empty;
			}
		}

		/// <summary>
		/// Retrieves an array of earnings account codes for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings account codes.</returns>
		public string[] GetEarningsAccountCodes()
		{
			// Trimmed like the descriptions, so each account code must be non-null.
			return new string[] { EarningsAct1.Trim(), EarningsAct2.Trim(), EarningsAct3.Trim(), EarningsAct4.Trim(), EarningsAct5.Trim(),
				EarningsAct6.Trim(), EarningsAct7.Trim(), EarningsAct8.Trim(), EarningsAct9.Trim(), EarningsAct10.Trim() };
		}
		/// <summary>
		/// Sets the earnings account codes using an array of earnings account codes.
		/// </summary>
		/// <param name="earningsAccountCodes">An array containing earnings account codes.</param>
		public void SetEarningsAccountCodes(string[] earningsAccountCodes)
		{
			// A null array resets every account code to string.Empty. Otherwise the first ten
			// elements are stored without trimming.
			if (earningsAccountCodes != null)
			{
				EarningsAct1 = earningsAccountCodes[0];
				EarningsAct2 = earningsAccountCodes[1];
				EarningsAct3 = earningsAccountCodes[2];
				EarningsAct4 = earningsAccountCodes[3];
				EarningsAct5 = earningsAccountCodes[4];
				EarningsAct6 = earningsAccountCodes[5];
				EarningsAct7 = earningsAccountCodes[6];
				EarningsAct8 = earningsAccountCodes[7];
				EarningsAct9 = earningsAccountCodes[8];
				EarningsAct10 = earningsAccountCodes[9];
			}
			else
			{
				EarningsAct1 = string.Empty;
				EarningsAct2 = string.Empty;
				EarningsAct3 = string.Empty;
				EarningsAct4 = string.Empty;
				EarningsAct5 = string.Empty;
				EarningsAct6 = string.Empty;
				EarningsAct7 = string.Empty;
				EarningsAct8 = string.Empty;
				EarningsAct9 = string.Empty;
				EarningsAct10 = string.Empty;
			}
		}

		/// <summary>
		/// Retrieves an array of earnings sub account codes for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings sub account codes.</returns>
		public short[] GetEarningsSubAccountCodes()
		{
			// Sub codes are shorts, so there is no trimming and no null case per slot.
			return new short[] { Earnings_Sub1, Earnings_Sub2, Earnings_Sub3, Earnings_Sub4, Earnings_Sub5,
				 Earnings_Sub6, Earnings_Sub7, Earnings_Sub8, Earnings_Sub9, Earnings_Sub10 };
		}
		/// <summary>
		/// Sets the earnings sub account codes using an array of earnings sub account codes.
		/// </summary>
		/// <param name="earningsSubAccountCodes">An array containing earnings sub account codes.</param>
		public void SetEarningsSubAccountCodes(short[] earningsSubAccountCodes)
		{
			// A null array sets all ten sub codes to 0. A shorter array throws after assigning
			// part of the slots.
			if (earningsSubAccountCodes != null)
			{
				Earnings_Sub1 = earningsSubAccountCodes[0];
				Earnings_Sub2 = earningsSubAccountCodes[1];
				Earnings_Sub3 = earningsSubAccountCodes[2];
				Earnings_Sub4 = earningsSubAccountCodes[3];
				Earnings_Sub5 = earningsSubAccountCodes[4];
				Earnings_Sub6 = earningsSubAccountCodes[5];
				Earnings_Sub7 = earningsSubAccountCodes[6];
				Earnings_Sub8 = earningsSubAccountCodes[7];
				Earnings_Sub9 = earningsSubAccountCodes[8];
				Earnings_Sub10 = earningsSubAccountCodes[9];
			}
			else
			{
				Earnings_Sub1 = 0;
				Earnings_Sub2 = 0;
				Earnings_Sub3 = 0;
				Earnings_Sub4 = 0;
				Earnings_Sub5 = 0;
				Earnings_Sub6 = 0;
				Earnings_Sub7 = 0;
				Earnings_Sub8 = 0;
				Earnings_Sub9 = 0;
				Earnings_Sub10 = 0;
			}
		}

		/// <summary>
		/// Retrieves an array of earnings stores for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings stores.</returns>
		public int[] GetEarningsStores()
		{
			// Fresh copy in slot order, index 0 for Earnings_Store1.
			return new int[] { Earnings_Store1, Earnings_Store2, Earnings_Store3, Earnings_Store4, Earnings_Store5,
				Earnings_Store6, Earnings_Store7, Earnings_Store8, Earnings_Store9, Earnings_Store10 };
		}
		/// <summary>
		/// Sets the earnings stores using an array of earnings stores.
		/// </summary>
		/// <param name="earningsStores">An array containing earnings stores.</param>
		public void SetEarningsStores(int[] earningsStores)
		{
			// A null array sets every store to 0. A non-null array needs at least ten elements.
			if (earningsStores != null)
			{
				Earnings_Store1 = earningsStores[0];
				Earnings_Store2 = earningsStores[1];
				Earnings_Store3 = earningsStores[2];
				Earnings_Store4 = earningsStores[3];
				Earnings_Store5 = earningsStores[4];
				Earnings_Store6 = earningsStores[5];
				Earnings_Store7 = earningsStores[6];
				Earnings_Store8 = earningsStores[7];
				Earnings_Store9 = earningsStores[8];
				Earnings_Store10 = earningsStores[9];
			}
			else
			{
				Earnings_Store1 = 0;
				Earnings_Store2 = 0;
				Earnings_Store3 = 0;
				Earnings_Store4 = 0;
				Earnings_Store5 = 0;
				Earnings_Store6 = 0;
				Earnings_Store7 = 0;
				Earnings_Store8 = 0;
				Earnings_Store9 = 0;
				Earnings_Store10 = 0;
			}
		}

		/// <summary>
		/// Retrieves an array of earnings types for easier parsing.
		/// </summary>
		/// <returns>An array containing earnings types.</returns>
		public EarningsType[] GetEarningsTypes()
		{
			// Parses each slot's code with EarningsTypeMethods.StringToEarningsType. EarningsLine
			// indexes this array by slot, alongside GetEarningsAmounts.
			return new EarningsType[] { EarningsTypeMethods.StringToEarningsType(Earnings_Type1), EarningsTypeMethods.StringToEarningsType(Earnings_Type2),
				EarningsTypeMethods.StringToEarningsType(Earnings_Type3), EarningsTypeMethods.StringToEarningsType(Earnings_Type4),
				EarningsTypeMethods.StringToEarningsType(Earnings_Type5), EarningsTypeMethods.StringToEarningsType(Earnings_Type6),
				EarningsTypeMethods.StringToEarningsType(Earnings_Type7), EarningsTypeMethods.StringToEarningsType(Earnings_Type8),
				EarningsTypeMethods.StringToEarningsType(Earnings_Type9), EarningsTypeMethods.StringToEarningsType(Earnings_Type10) };
		}
		/// <summary>
		/// Sets the earnings types using an array of earnings types.
		/// </summary>
		/// <param name="earningsTypes">An array containing earnings types.</param>
		public void SetEarningsTypes(EarningsType[] earningsTypes)
		{
			// Converts each type back to its code with EarningsTypeToString. A null array writes
			// "E" into all ten slots rather than an empty code.
			if (earningsTypes != null)
			{
				Earnings_Type1 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[0]);
				Earnings_Type2 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[1]);
				Earnings_Type3 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[2]);
				Earnings_Type4 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[3]);
				Earnings_Type5 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[4]);
				Earnings_Type6 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[5]);
				Earnings_Type7 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[6]);
				Earnings_Type8 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[7]);
				Earnings_Type9 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[8]);
				Earnings_Type10 = EarningsTypeMethods.EarningsTypeToString(earningsTypes[9]);
			}
			else
			{
				Earnings_Type1 = "E";
				Earnings_Type2 = "E";
				Earnings_Type3 = "E";
				Earnings_Type4 = "E";
				Earnings_Type5 = "E";
				Earnings_Type6 = "E";
				Earnings_Type7 = "E";
				Earnings_Type8 = "E";
				Earnings_Type9 = "E";
				Earnings_Type10 = "E";
			}
		}

		/// <summary>
		/// Gets earnings exemptions array for easier parsing
		/// </summary>
		public PayrollExemptions[] GetEarningsExemptions()
		{
			// Each byte is cast directly to PayrollExemptions without a range check, so any stored
			// bit pattern comes back unchanged.
			return new PayrollExemptions[] { (PayrollExemptions)Earnings_Exempt1, (PayrollExemptions)Earnings_Exempt2,
				(PayrollExemptions)Earnings_Exempt3, (PayrollExemptions)Earnings_Exempt4, (PayrollExemptions)Earnings_Exempt5,
				(PayrollExemptions)Earnings_Exempt6, (PayrollExemptions)Earnings_Exempt7, (PayrollExemptions)Earnings_Exempt8,
				(PayrollExemptions)Earnings_Exempt9, (PayrollExemptions)Earnings_Exempt10 };
		}

		/// <summary>
		/// Sets the earnings exemptions from a flag off an array of exemptions.
		/// </summary>
		public void SetEarningsExemptions(PayrollExemptions[] earningsExemptions)
		{
			// Each enum value is cast back to byte. A null array clears every exemption to 0.
			if (earningsExemptions != null)
			{
				Earnings_Exempt1 = (byte)earningsExemptions[0];
				Earnings_Exempt2 = (byte)earningsExemptions[1];
				Earnings_Exempt3 = (byte)earningsExemptions[2];
				Earnings_Exempt4 = (byte)earningsExemptions[3];
				Earnings_Exempt5 = (byte)earningsExemptions[4];
				Earnings_Exempt6 = (byte)earningsExemptions[5];
				Earnings_Exempt7 = (byte)earningsExemptions[6];
				Earnings_Exempt8 = (byte)earningsExemptions[7];
				Earnings_Exempt9 = (byte)earningsExemptions[8];
				Earnings_Exempt10 = (byte)earningsExemptions[9];
			}
			else
			{
				Earnings_Exempt1 = 0;
				Earnings_Exempt2 = 0;
				Earnings_Exempt3 = 0;
				Earnings_Exempt4 = 0;
				Earnings_Exempt5 = 0;
				Earnings_Exempt6 = 0;
				Earnings_Exempt7 = 0;
				Earnings_Exempt8 = 0;
				Earnings_Exempt9 = 0;
				Earnings_Exempt10 = 0;
			}
		}
		#endregion

		#region IMiscellaneousDeduction implementations

		public double[] GetMiscellaneousDeductionAmounts()
		{
			// Same slot order that MaxMisc reads: index 0 is Misc1 and index 9 is Misc10. The
			// returned array is a new copy.
			return new double[] { Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 };
		}

		public void SetMiscellaneousDeductionAmounts(double[] miscDeductionAmounts)
		{
			// A null array zeroes every deduction amount. A non-null array needs at least ten
			// elements, and any beyond index 9 are ignored.
			if (miscDeductionAmounts != null)
			{
				Misc1 = miscDeductionAmounts[0];
				Misc2 = miscDeductionAmounts[1];
				Misc3 = miscDeductionAmounts[2];
				Misc4 = miscDeductionAmounts[3];
				Misc5 = miscDeductionAmounts[4];
				Misc6 = miscDeductionAmounts[5];
				Misc7 = miscDeductionAmounts[6];
				Misc8 = miscDeductionAmounts[7];
				Misc9 = miscDeductionAmounts[8];
				Misc10 = miscDeductionAmounts[9];
			}
			else
			{
				Misc1 = 0;
				Misc2 = 0;
				Misc3 = 0;
				Misc4 = 0;
				Misc5 = 0;
				Misc6 = 0;
				Misc7 = 0;
				Misc8 = 0;
				Misc9 = 0;
				Misc10 = 0;
			}
		}

		public string[] GetMiscellaneousDeductionDescription()
		{
			// Trimmed on read, so every deduction description must be non-null.
			return new string[] { Misc_Desc1.Trim(), Misc_Desc2.Trim(), Misc_Desc3.Trim(), Misc_Desc4.Trim(), Misc_Desc5.Trim(),
				Misc_Desc6.Trim(), Misc_Desc7.Trim(), Misc_Desc8.Trim(), Misc_Desc9.Trim(), Misc_Desc10.Trim() };
		}

		public void SetMiscellaneousDeductionDescription(string[] miscDeductionDescriptions)
		{
			// A null array resets all ten descriptions to string.Empty. Otherwise values are
			// stored without trimming, so reading them back may differ in surrounding spaces.
			if (miscDeductionDescriptions != null)
			{
				Misc_Desc1 = miscDeductionDescriptions[0];
				Misc_Desc2 = miscDeductionDescriptions[1];
				Misc_Desc3 = miscDeductionDescriptions[2];
				Misc_Desc4 = miscDeductionDescriptions[3];
				Misc_Desc5 = miscDeductionDescriptions[4];
				Misc_Desc6 = miscDeductionDescriptions[5];
				Misc_Desc7 = miscDeductionDescriptions[6];
				Misc_Desc8 = miscDeductionDescriptions[7];
				Misc_Desc9 = miscDeductionDescriptions[8];
				Misc_Desc10 = miscDeductionDescriptions[9];
			}
			else
			{
				Misc_Desc1 = string.Empty;
				Misc_Desc2 = string.Empty;
				Misc_Desc3 = string.Empty;
				Misc_Desc4 = string.Empty;
				Misc_Desc5 = string.Empty;
				Misc_Desc6 = string.Empty;
				Misc_Desc7 = string.Empty;
				Misc_Desc8 = string.Empty;
				Misc_Desc9 = string.Empty;
				Misc_Desc10 = string.Empty;
			}
		}

		public string[] GetMiscellaneousDeductionAccountCodes()
		{
			// Deduction account codes come back trimmed in slot order, and each must be non-null
			// for Trim to succeed.
			return new string[] { Misc_Code1.Trim(), Misc_Code2.Trim(), Misc_Code3.Trim(), Misc_Code4.Trim(), Misc_Code5.Trim(),
				Misc_Code6.Trim(), Misc_Code7.Trim(), Misc_Code8.Trim(), Misc_Code9.Trim(), Misc_Code10.Trim() };
		}
		#endregion
	}
}
