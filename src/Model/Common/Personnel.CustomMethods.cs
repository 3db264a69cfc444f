using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.BusinessLogic.Payroll.PreparePay;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public partial class Personnel : AbstractModel, IPersonnel, ILockable
	{
		#region Custom Methods

		/// <summary>
		/// Easy method to set the Miscellaneous Deduction Account Codes
		/// </summary>
		/// <param name="miscDeductionAccountCodes">string[10]</param>
		public void SetMiscellaneousDeductionAccountCodes (string[] miscDeductionAccountCodes) {
			// A non-null array must hold at least ten entries or an IndexOutOfRange is thrown. A
			// null array clears all ten codes to empty.
			if (miscDeductionAccountCodes != null) {
				this.Misc_Code1 = miscDeductionAccountCodes[0];
				this.Misc_Code2 = miscDeductionAccountCodes[1];
				this.Misc_Code3 = miscDeductionAccountCodes[2];
				this.Misc_Code4 = miscDeductionAccountCodes[3];
				this.Misc_Code5 = miscDeductionAccountCodes[4];
				this.Misc_Code6 = miscDeductionAccountCodes[5];
				this.Misc_Code7 = miscDeductionAccountCodes[6];
				this.Misc_Code8 = miscDeductionAccountCodes[7];
				this.Misc_Code9 = miscDeductionAccountCodes[8];
				this.Misc_Code10 = miscDeductionAccountCodes[9];
			} else {
				this.Misc_Code1 = string.Empty;
				this.Misc_Code2 = string.Empty;
				this.Misc_Code3 = string.Empty;
				this.Misc_Code4 = string.Empty;
				this.Misc_Code5 = string.Empty;
				this.Misc_Code6 = string.Empty;
				this.Misc_Code7 = string.Empty;
				this.Misc_Code8 = string.Empty;
				this.Misc_Code9 = string.Empty;
				this.Misc_Code10 = string.Empty;
			}
		}

		/// <summary>
		/// Easy method to get the Miscellaneous Deduction Sub Account Codes
		/// </summary>
		/// <returns>short[10]</returns>
		public short[] GetMiscellaneousDeductionSubAccountCodes () {
			return new short[] { this.Misc_Sub1, this.Misc_Sub2, this.Misc_Sub3, this.Misc_Sub4, this.Misc_Sub5, this.Misc_Sub6, this.Misc_Sub7, this.Misc_Sub8, this.Misc_Sub9, this.Misc_Sub10 };
		}

		/// <summary>
		/// Easy method to set the Miscellaneous Deduction Sub Account Codes
		/// </summary>
		/// <param name="miscDeductionSubAccountCodes">short[10]</param>
		public void SetMiscellaneousDeductionSubAccountCodes (short[] miscDeductionSubAccountCodes) {
			// A non-null array needs at least ten entries. Null resets every sub account code to
			// 0.
			if (miscDeductionSubAccountCodes != null) {
				this.Misc_Sub1 = miscDeductionSubAccountCodes[0];
				this.Misc_Sub2 = miscDeductionSubAccountCodes[1];
				this.Misc_Sub3 = miscDeductionSubAccountCodes[2];
				this.Misc_Sub4 = miscDeductionSubAccountCodes[3];
				this.Misc_Sub5 = miscDeductionSubAccountCodes[4];
				this.Misc_Sub6 = miscDeductionSubAccountCodes[5];
				this.Misc_Sub7 = miscDeductionSubAccountCodes[6];
				this.Misc_Sub8 = miscDeductionSubAccountCodes[7];
				this.Misc_Sub9 = miscDeductionSubAccountCodes[8];
				this.Misc_Sub10 = miscDeductionSubAccountCodes[9];
			} else {
				this.Misc_Sub1 = 0;
				this.Misc_Sub2 = 0;
				this.Misc_Sub3 = 0;
				this.Misc_Sub4 = 0;
				this.Misc_Sub5 = 0;
				this.Misc_Sub6 = 0;
				this.Misc_Sub7 = 0;
				this.Misc_Sub8 = 0;
				this.Misc_Sub9 = 0;
				this.Misc_Sub10 = 0;
			}
		}

		/// <summary>
		/// Easy method to get the Miscellaneous Deduction Store Numbers
		/// </summary>
		/// <returns>Int32[10]</returns>
		public Int32[] GetMiscellaneousDeductionStore () {
			return new Int32[] { this.Misc_Store1, this.Misc_Store2, this.Misc_Store3, this.Misc_Store4, this.Misc_Store5, this.Misc_Store6, this.Misc_Store7, this.Misc_Store8, this.Misc_Store9, this.Misc_Store10 };
		}

		/// <summary>
		/// Easy method to set the Miscellaneous Deduction Store Numbers
		/// </summary>
		/// <param name="miscDeductionStores">Int32[10]</param>
		public void SetMiscellaneousDeductionStore (Int32[] miscDeductionStores) {
			// A non-null array needs at least ten entries. Null resets every store number to 0.
			if (miscDeductionStores != null) {
				this.Misc_Store1 = miscDeductionStores[0];
				this.Misc_Store2 = miscDeductionStores[1];
				this.Misc_Store3 = miscDeductionStores[2];
				this.Misc_Store4 = miscDeductionStores[3];
				this.Misc_Store5 = miscDeductionStores[4];
				this.Misc_Store6 = miscDeductionStores[5];
				this.Misc_Store7 = miscDeductionStores[6];
				this.Misc_Store8 = miscDeductionStores[7];
				this.Misc_Store9 = miscDeductionStores[8];
				this.Misc_Store10 = miscDeductionStores[9];
			} else {
				this.Misc_Store1 = 0;
				this.Misc_Store2 = 0;
				this.Misc_Store3 = 0;
				this.Misc_Store4 = 0;
				this.Misc_Store5 = 0;
				this.Misc_Store6 = 0;
				this.Misc_Store7 = 0;
				this.Misc_Store8 = 0;
				this.Misc_Store9 = 0;
				this.Misc_Store10 = 0;
			}
		}

		/// <summary>
		/// Easy method to get the Miscellaneous Deduction Types
		/// </summary>
		/// <returns>MiscDeductionType[10]</returns>
		public MiscDeductionType[] GetMiscellaneousDeductionType () {
			return new MiscDeductionType[] {
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type1),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type2),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type3),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type4),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type5),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type6),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type7),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type8),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type9),
				MiscDeductionTypeMethods.StringToMiscDeductionType(this.Misc_Type10)
			};
		}

		/// <summary>
		/// Easy method to set the Miscellaneous Deduction Types
		/// </summary>
		/// <param name="miscDeductionTypes">MiscDeductionType[10]</param>
		public void SetMiscellaneousDeductionType (MiscDeductionType[] miscDeductionTypes) {
			// Each type is stored as its string form. Null stores empty strings, which the getter
			// converts back through StringToMiscDeductionType.
			if (miscDeductionTypes != null) {
				this.Misc_Type1 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[0]);
				this.Misc_Type2 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[1]);
				this.Misc_Type3 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[2]);
				this.Misc_Type4 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[3]);
				this.Misc_Type5 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[4]);
				this.Misc_Type6 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[5]);
				this.Misc_Type7 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[6]);
				this.Misc_Type8 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[7]);
				this.Misc_Type9 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[8]);
				this.Misc_Type10 = MiscDeductionTypeMethods.MiscDeductionTypeToString(miscDeductionTypes[9]);
			} else {
				this.Misc_Type1 = string.Empty;
				this.Misc_Type2 = string.Empty;
				this.Misc_Type3 = string.Empty;
				this.Misc_Type4 = string.Empty;
				this.Misc_Type5 = string.Empty;
				this.Misc_Type6 = string.Empty;
				this.Misc_Type7 = string.Empty;
				this.Misc_Type8 = string.Empty;
				this.Misc_Type9 = string.Empty;
				this.Misc_Type10 = string.Empty;
			}
		}

		/// <summary>
		/// Easy method to get the Miscellaneous Deduction Exemptions
		/// </summary>
		/// <returns>PayrollExemptions[10]</returns>
		public PayrollExemptions[] GetMiscellaneousDeductionExemptions () {
			return new PayrollExemptions[] {
				(PayrollExemptions)this.Misc_Exempt1,
				(PayrollExemptions)this.Misc_Exempt2,
				(PayrollExemptions)this.Misc_Exempt3,
				(PayrollExemptions)this.Misc_Exempt4,
				(PayrollExemptions)this.Misc_Exempt5,
				(PayrollExemptions)this.Misc_Exempt6,
				(PayrollExemptions)this.Misc_Exempt7,
				(PayrollExemptions)this.Misc_Exempt8,
				(PayrollExemptions)this.Misc_Exempt9,
				(PayrollExemptions)this.Misc_Exempt10
			};
		}

		/// <summary>
		/// Easy method to set the Miscellaneous Deduction Exemptions
		/// </summary>
		/// <param name="miscExemptions">PayrollExemptions[10]</param>
		public void SetMiscellaneousDeductionExemptions (PayrollExemptions[] miscExemptions) {
			// Each flag set is stored as a byte, so only the low eight bits of each exemption
			// value are kept. Null clears all the flags.
			if (miscExemptions != null) {
				this.Misc_Exempt1 = (byte)miscExemptions[0];
				this.Misc_Exempt2 = (byte)miscExemptions[1];
				this.Misc_Exempt3 = (byte)miscExemptions[2];
				this.Misc_Exempt4 = (byte)miscExemptions[3];
				this.Misc_Exempt5 = (byte)miscExemptions[4];
				this.Misc_Exempt6 = (byte)miscExemptions[5];
				this.Misc_Exempt7 = (byte)miscExemptions[6];
				this.Misc_Exempt8 = (byte)miscExemptions[7];
				this.Misc_Exempt9 = (byte)miscExemptions[8];
				this.Misc_Exempt10 = (byte)miscExemptions[9];
			} else {
				this.Misc_Exempt1 = 0;
				this.Misc_Exempt2 = 0;
				this.Misc_Exempt3 = 0;
				this.Misc_Exempt4 = 0;
				this.Misc_Exempt5 = 0;
				this.Misc_Exempt6 = 0;
				this.Misc_Exempt7 = 0;
				this.Misc_Exempt8 = 0;
				this.Misc_Exempt9 = 0;
				this.Misc_Exempt10 = 0;
			}
		}

		/// <summary>
		/// Easy method to get the Percentage Tax Rate Amounts
		/// </summary>
		/// <returns>double[10]</returns>
		public double[] GetPercentageTaxRateAmounts () {
			return new double[] { this.PercTaxes1, this.PercTaxes2, this.PercTaxes3, this.PercTaxes4, this.PercTaxes5, this.PercTaxes6, this.PercTaxes7, this.PercTaxes8, this.PercTaxes9, this.PercTaxes10 };
		}

		/// <summary>
		/// Easy method to set the Percentage Tax Rate Amounts
		/// </summary>
		/// <param name="percentageTaxRateAmounts">double[10]</param>
		public void SetPercentageTaxRateAmounts (double[] percentageTaxRateAmounts) {
			// A non-null array needs at least ten entries. Null zeroes every rate.
			if (percentageTaxRateAmounts != null) {
				this.PercTaxes1 = percentageTaxRateAmounts[0];
				this.PercTaxes2 = percentageTaxRateAmounts[1];
				this.PercTaxes3 = percentageTaxRateAmounts[2];
				this.PercTaxes4 = percentageTaxRateAmounts[3];
				this.PercTaxes5 = percentageTaxRateAmounts[4];
				this.PercTaxes6 = percentageTaxRateAmounts[5];
				this.PercTaxes7 = percentageTaxRateAmounts[6];
				this.PercTaxes8 = percentageTaxRateAmounts[7];
				this.PercTaxes9 = percentageTaxRateAmounts[8];
				this.PercTaxes10 = percentageTaxRateAmounts[9];
			} else {
				this.PercTaxes1 = 0;
				this.PercTaxes2 = 0;
				this.PercTaxes3 = 0;
				this.PercTaxes4 = 0;
				this.PercTaxes5 = 0;
				this.PercTaxes6 = 0;
				this.PercTaxes7 = 0;
				this.PercTaxes8 = 0;
				this.PercTaxes9 = 0;
				this.PercTaxes10 = 0;
			}
		}

		/// <summary>
		/// Easy method to get the Percentage Tax Rate Account Codes
		/// </summary>
		/// <returns>string[10]</returns>
		public string[] GetPercentageTaxRateAccountCodes () {
			// Each code is trimmed on the way out. A null PercAct slot throws
			// NullReferenceException here.
			return new string[] { this.PercAct1.Trim(), this.PercAct2.Trim(), this.PercAct3.Trim(), this.PercAct4.Trim(), this.PercAct5.Trim(), this.PercAct6.Trim(), this.PercAct7.Trim(), this.PercAct8.Trim(), this.PercAct9.Trim(), this.PercAct10.Trim() };
		}

		/// <summary>
		/// Easy method to set the Percentage Tax Rate Account Codes
		/// </summary>
		/// <param name="percentageTaxRateAccountCodes">string[10]</param>
		public void SetPercentageTaxRateAccountCodes (string[] percentageTaxRateAccountCodes) {
			// The codes are stored untrimmed. Null stores empty strings.
			if (percentageTaxRateAccountCodes != null) {
				this.PercAct1 = percentageTaxRateAccountCodes[0];
				this.PercAct2 = percentageTaxRateAccountCodes[1];
				this.PercAct3 = percentageTaxRateAccountCodes[2];
				this.PercAct4 = percentageTaxRateAccountCodes[3];
				this.PercAct5 = percentageTaxRateAccountCodes[4];
				this.PercAct6 = percentageTaxRateAccountCodes[5];
				this.PercAct7 = percentageTaxRateAccountCodes[6];
				this.PercAct8 = percentageTaxRateAccountCodes[7];
				this.PercAct9 = percentageTaxRateAccountCodes[8];
				this.PercAct10 = percentageTaxRateAccountCodes[9];
			} else {
				this.PercAct1 = string.Empty;
				this.PercAct2 = string.Empty;
				this.PercAct3 = string.Empty;
				this.PercAct4 = string.Empty;
				this.PercAct5 = string.Empty;
				this.PercAct6 = string.Empty;
				this.PercAct7 = string.Empty;
				this.PercAct8 = string.Empty;
				this.PercAct9 = string.Empty;
				this.PercAct10 = string.Empty;
			}
		}

		/// <summary>
		/// Easy method to get the YTD Percentage Tax Rate Amounts
		/// </summary>
		/// <returns>double[10]</returns>
		public double[] GetYTDPercentageTaxRateAmounts () {
			return new double[] { this.YTD_PercTaxes1, this.YTD_PercTaxes2, this.YTD_PercTaxes3, this.YTD_PercTaxes4, this.YTD_PercTaxes5, this.YTD_PercTaxes6, this.YTD_PercTaxes7, this.YTD_PercTaxes8, this.YTD_PercTaxes9, this.YTD_PercTaxes10 };
		}

		/// <summary>
		/// Easy method to set the YTD Percentage Tax Rate Amounts
		/// </summary>
		/// <param name="ytdPercentageTaxRateAmounts">double[10]</param>
		public void SetYTDPercentageTaxRateAmounts (double[] ytdPercentageTaxRateAmounts) {
			// A non-null array needs at least ten entries. Null zeroes the year-to-date totals.
			if (ytdPercentageTaxRateAmounts != null) {
				this.YTD_PercTaxes1 = ytdPercentageTaxRateAmounts[0];
				this.YTD_PercTaxes2 = ytdPercentageTaxRateAmounts[1];
				this.YTD_PercTaxes3 = ytdPercentageTaxRateAmounts[2];
				this.YTD_PercTaxes4 = ytdPercentageTaxRateAmounts[3];
				this.YTD_PercTaxes5 = ytdPercentageTaxRateAmounts[4];
				this.YTD_PercTaxes6 = ytdPercentageTaxRateAmounts[5];
				this.YTD_PercTaxes7 = ytdPercentageTaxRateAmounts[6];
				this.YTD_PercTaxes8 = ytdPercentageTaxRateAmounts[7];
				this.YTD_PercTaxes9 = ytdPercentageTaxRateAmounts[8];
				this.YTD_PercTaxes10 = ytdPercentageTaxRateAmounts[9];
			} else {
				this.YTD_PercTaxes1 = 0;
				this.YTD_PercTaxes2 = 0;
				this.YTD_PercTaxes3 = 0;
				this.YTD_PercTaxes4 = 0;
				this.YTD_PercTaxes5 = 0;
				this.YTD_PercTaxes6 = 0;
				this.YTD_PercTaxes7 = 0;
				this.YTD_PercTaxes8 = 0;
				this.YTD_PercTaxes9 = 0;
				this.YTD_PercTaxes10 = 0;
			}
		}

		/// <summary>
		/// Counts other workers that already use this WorkerID. The current row is left out by
		/// SeqNum, so saving a worker with its own ID does not count as a clash.
		/// </summary>
		private int WorkerIDCount () {
			int retVal = 0;
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = "SELECT COUNT(*) FROM dbo.Personnel WHERE [SeqNum]<>@SeqNum AND [WorkerId]=@WorkerId; ";
					// Set the Parameters
					SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
					SqlHelper.AddWithValue(command, "@WorkerId", this.WorkerID);
					// Execute the SqlCommand
					retVal = SqlHelper.ExecuteScalar<int>(command, 0);
				}
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				// On a query failure the count is forced to 1, so IsWorkerIDValid reports the ID
				// as taken rather than letting an unchecked ID through.
				retVal = 1;
			}
			// Return the retVal for the required value
			return retVal;
		}

		/// <summary>
		/// Returns the largest WorkerId plus one. On an empty table the scalar falls back to 0, so
		/// the first ID handed out is 1. The value is read and not reserved, so two callers at the
		/// same moment can receive the same number.
		/// </summary>
		public static int GetNextAvailableWorkerID () {
			int retVal = 0;
			// Initialize the SqlCommand object
			using (SqlCommand command = DbLogon.SqlCommand) {
				// Set the query
				command.CommandText = "SELECT max([workerId]) FROM dbo.Personnel";
				// Execute the SqlCommand
				retVal = SqlHelper.ExecuteScalar<int>(command, 0);
				retVal += 1;
			}
			// Return the retVal for the required value
			return retVal;
		}

		/// <summary>
		/// Easy method to clear misc deduction values 1 - 10
		/// </summary>
		public void ClearMisc () {
			// Each assignment copies the slot above it, so the zero set on Misc10 and Misc9
			// carries down the chain to Misc1. The order matters: reversing it would copy old
			// values instead of zero.
			this.Misc9 = this.Misc10 = 0;
			this.Misc8 = this.Misc9;
			this.Misc7 = this.Misc8;
			this.Misc6 = this.Misc7;
			this.Misc5 = this.Misc6;
			this.Misc4 = this.Misc5;
			this.Misc3 = this.Misc4;
			this.Misc2 = this.Misc3;
			this.Misc1 = this.Misc2;
		}

		/// <summary>
		/// Easy method to total misc deductions from a specific account code
		/// </summary>
		/// <param name="actCode">String - The account code</param>
		/// <returns>Double - Total of Misc Deductions from the Account Code</returns>
		public Double TotalActFromMisc (string actCode) {
			Double cost = 0;
			string[] deductionAccountCodes = this.GetMiscellaneousDeductionAccountCodes();
			Double[] deductionAmounts = this.GetMiscellaneousDeductionAmounts();

			// Compares all ten slots by exact string equality, with no trimming. Every slot whose
			// code matches adds its amount, so two slots with the same code are both counted.
			for (int j = 0; j < 10; j++) {
				if (deductionAccountCodes[j] == actCode) {
					cost += deductionAmounts[j];
				}
			}
			return cost;
		}

		/// <summary>
		/// Easy method to get the value indicated by the PayrollExemption to an Earnings Exemption flag
		/// </summary>
		/// <param name="index">Int switch statement.  Pass in 0 - 5 for Reg, OT, DT, Sick, Holiday, and Vacation.</param>
		/// <param name="exemptionFlag">PayrollExemptions enumeration</param>
		/// <returns>Boolean</returns>
		public bool IsEarningsExempt (int index, PayrollExemptions exemptionFlag) {
			PayrollExemptions[] exemptions = this.GetEarningsExemptions();
			// True when any bit of exemptionFlag is set for that earnings slot. The index must be
			// 0 to 5; other values throw IndexOutOfRange.
			return (exemptions[index] & exemptionFlag) != PayrollExemptions.None;
		}

		/// <summary>
		/// Easy method to get the value indicated by the PayrollExemption to a Misc Deduction Exemption flag
		/// </summary>
		/// <param name="index">Int switch statement.  Pass in 0 - 9.</param>
		/// <param name="exemptionFlag">PayrollExemptions enumeration</param>
		/// <returns>Boolean</returns>
		public bool IsMiscDeductionReduced (int index, PayrollExemptions exemptionFlag) {
			PayrollExemptions[] exemptions = this.GetMiscellaneousDeductionExemptions();
			// The same bit test for the ten misc deduction slots. The index must be 0 to 9.
			return (exemptions[index] & exemptionFlag) != PayrollExemptions.None;
		}

		public void GetPayHistory (Date startDate, Date endDate) {
			this._payHistory = PayHistory.GetByPersonnelSeqNum(this.SeqNum, startDate, endDate);
		}

		/// <summary>
		/// An index outside 0 to 9 falls through the switch and returns 0 rather than throwing.
		/// </summary>
		public double GetYTDPercTax (int index) {
			double ytdPerc = 0;
			switch (index) {
				case 0:
					ytdPerc = this.YTD_PercTaxes1;
					break;
				case 1:
					ytdPerc = this.YTD_PercTaxes2;
					break;
				case 2:
					ytdPerc = this.YTD_PercTaxes3;
					break;
				case 3:
					ytdPerc = this.YTD_PercTaxes4;
					break;
				case 4:
					ytdPerc = this.YTD_PercTaxes5;
					break;
				case 5:
					ytdPerc = this.YTD_PercTaxes6;
					break;
				case 6:
					ytdPerc = this.YTD_PercTaxes7;
					break;
				case 7:
					ytdPerc = this.YTD_PercTaxes8;
					break;
				case 8:
					ytdPerc = this.YTD_PercTaxes9;
					break;
				case 9:
					ytdPerc = this.YTD_PercTaxes10;
					break;
			}
			return ytdPerc;
		}

		/// <summary>
		/// An index outside 0 to 9 changes nothing.
		/// </summary>
		public void SetYTDPercTax (int index, double value) {
			switch (index) {
				case 0:
					this.YTD_PercTaxes1 = value;
					break;
				case 1:
					this.YTD_PercTaxes2 = value;
					break;
				case 2:
					this.YTD_PercTaxes3 = value;
					break;
				case 3:
					this.YTD_PercTaxes4 = value;
					break;
				case 4:
					this.YTD_PercTaxes5 = value;
					break;
				case 5:
					this.YTD_PercTaxes6 = value;
					break;
				case 6:
					this.YTD_PercTaxes7 = value;
					break;
				case 7:
					this.YTD_PercTaxes8 = value;
					break;
				case 8:
					this.YTD_PercTaxes9 = value;
					break;
				case 9:
					this.YTD_PercTaxes10 = value;
					break;
			}
		}

		#region Specialized methods ported from VBLB

		/// <summary>
		/// Resets the accrual hours on every call. Earnings, account codes and A/R deductions are
		/// cleared only when the stored PayDate equals paydate. The record is saved in both cases.
		/// </summary>
		private OperationResponseList ClearExistingPay (Date paydate) {

			// Reset the Accrual Time Amounts
			this.Sick_Time = 0;
			this.Vacation_Time = 0;
			this.Holiday_Time = 0;
			this.Other_Leave = 0;

			// The getters here return arrays that are built fresh by each call. Changes made to
			// these arrays are not written back to the slot properties unless a matching setter is
			// called.
			double[] otherEarningsAmounts = this.GetEarningsAmounts();
			string[] otherEarningsDesc = this.GetEarningsDescriptions();
			EarningsType[] otherEarningsType = this.GetEarningsTypes();
			string[] deductionAccountCodes = this.GetMiscellaneousDeductionAccountCodes();

			//Clear existing earnings...
			if (this.PayDate == paydate) {
				//The Earnings_Amt and Earnings_Desc
				for (int k = 0; k < otherEarningsAmounts.Length; k++) {
					deductionAccountCodes[k] = "";
					otherEarningsAmounts[k] = 0;
					// The test reads EarningsDesc1 on every pass, not the description at index k,
					// so all slots get the same decision.
					if (Utilities.Inlist(this.EarningsDesc1, "S", "V", "H", "Z")) {
						otherEarningsType[k] = EarningsType.YouSpecify;
						// A "-PROV" description becomes "EARNINGS". Any other description in these
						// slots is blanked.
						if (string.Equals(otherEarningsDesc[k], "-PROV")) {
							otherEarningsDesc[k] = "EARNINGS";
						} else {
							otherEarningsDesc[k] = "";
						}
					}
				}
				this.SetEarningsAmounts(otherEarningsAmounts);
				this.SetEarningsDescriptions(otherEarningsDesc);
				this.SetEarningsTypes(otherEarningsType);

				// Clear A/R
				string[] miscDescriptions = this.GetMiscellaneousDeductionDescription();
				Double[] miscAmounts = this.GetMiscellaneousDeductionAmounts();
				MiscDeductionType[] miscTypes = this.GetMiscellaneousDeductionType();
				for (int j = 0; j < miscDescriptions.Length; j++) {
					// Only deductions described exactly "A/R" are zeroed and set to type None. The
					// comparison is case-sensitive.
					if (string.Equals(miscDescriptions[j], "A/R")) {
						miscAmounts[j] = 0;
						miscTypes[j] = MiscDeductionType.None;
					}
				}
				this.SetMiscellaneousDeductionAmounts(miscAmounts);
				this.SetMiscellaneousDeductionType(miscTypes);

				// Clearing PayDate means a later call with the same date leaves earnings and
				// deductions alone and resets only the accrual hours.
				this.PayDate = null;
			}

			return this.Save(false);
		}

		/// <summary>
		/// Clears prepared pay for every listed worker inside one transaction. If any worker
		/// reports an error, all of the changes roll back; otherwise they commit together.
		/// </summary>
		public static OperationResponseList ClearExistingPay (List<Personnel> personnel, Date paydate) {
			OperationResponseList orl = new OperationResponseList(ModelOperation.Save, false, personnel);
			using (SqlCommand command = DbLogon.SqlCommand) {
				// The transaction starts before the loop so that each per-worker Save happens
				// within it.
				DbLogon.BeginTransation(command);
				foreach (Personnel p in personnel) {
					orl.AddResults(p.ClearExistingPay(paydate));
				}
				if (orl.IsError) {
					DbLogon.RollBack(command);
				} else {
					DbLogon.Commit(command);
				}
			};
			return orl;
		}

		#endregion

		#region Validation

		/// <summary>
		/// Method to validate that the email has an @ and a .
		/// </summary>
		/// <returns>Returns true if the email is valid, otherwise false.</returns>
		internal bool IsEmailValid () {
			bool retVal = false;
			try {
				int atIndex = -1;
				string domainName = string.Empty;
				int dotIndex = -1;
				// When EmailStub is false the address is not checked at all and always passes.
				if (!this.EmailStub) {
					retVal = true;
				} else {
					// With no "@", atIndex is -1, the whole address becomes domainName, and the
					// atIndex > 0 test fails. An address starting with "@" fails the same test.
					atIndex = this.EMail.IndexOf("@");
					domainName = this.EMail.Substring(atIndex + 1, this.EMail.Length - atIndex - 1);
					dotIndex = domainName.IndexOf(".");
					if (atIndex > 0 && domainName.Length > 0 && dotIndex > 0 && dotIndex < domainName.Length) {
						retVal = true;
					}
				}
			} catch (Exception ex) {
				// Any exception while checking, such as a null EMail, is logged and treated as
				// invalid.
				LOG.Error(ex);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Method to validate that the WorkerID is unique.
		/// </summary>
		/// <returns>True if valid, false if not valid</returns>
		internal bool IsWorkerIDValid () {
			bool retVal = false;
			// A WorkerID of 0 skips the database check, so any number of workers may hold 0.
			if (this.WorkerID == 0) {
				retVal = true;
			} else {
				// Valid only when no other row holds the same WorkerID. A failed query returns 1
				// and so makes the ID invalid.
				if (this.WorkerIDCount() == 0) {
					retVal = true;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Checks that no other worker in the database has the same SSN and tax type.
		/// </summary>
		/// <param name="seqNum">Int - The worker's seqnum, which is allowed to match</param>
		/// <returns>True if the worker is unique.  False if another worker already exists.</returns>
		internal bool IsWorkerUnique (int seqNum, string ssn, EmployeeTaxType taxType) {
			// Starts as unique. Every row that shares the SSN and tax type is read, and only a row
			// whose SeqNum differs from seqNum makes the worker a duplicate. A query failure is
			// reported as not unique.
			bool retVal = true;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = "SELECT [SeqNum] FROM dbo.Personnel WHERE [SS_Number]=@SSNumber AND [Tax_Type]=@TaxType; ";
					// Set the Parameters
					SqlHelper.AddWithValue(command, "@SSNumber", ssn);
					SqlHelper.AddWithValue(command, "@TaxType", EmployeeTaxTypeMethods.EmployeeTaxTypeToString(taxType));
					// Execute the SqlCommand
					using (SqlDataReader reader = command.ExecuteReader()) {
						int existingSeqNum = 0;
						while (reader.Read()) {
							existingSeqNum = SqlHelper.GetInt32(reader, 0, 0);
							// A match on the caller's own SeqNum is skipped, so an existing worker
							// can be saved again without clashing with itself.
							if (seqNum != existingSeqNum) {
								retVal = false;
								break;// Breaks out of the reader
							}
						}
					}// reader closed
				}// command closed
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				retVal = false;
			}
			// Return the retVal for the required value
			return retVal;
		}

		#endregion
		#region Business Logic

		public void UnpostPayroll (PayHistory pay) {
		}

		#endregion

		/// <summary>
		/// Returns the first row that matches the SSN and tax type, or null when there is no match.
		/// Any error also gives null and is not logged.
		/// </summary>
		public static Personnel Get (string ssn, EmployeeTaxType taxType) {
			Personnel personnel = null;
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = BASE_QUERY + " WHERE [SS_Number]=@SSN AND [Tax_Type]=@TaxType";
					// Set the Parameters
					SqlHelper.AddWithValue(command, "@SSN", ssn);
					SqlHelper.AddWithValue(command, "@TaxType", EmployeeTaxTypeMethods.EmployeeTaxTypeToString(taxType));
					// Execute the SqlCommand
					using (SqlDataReader reader = command.ExecuteReader()) {
						if (reader.Read()) {
							personnel = new Personnel(reader);
						}
					}// reader closed
				}// command closed
			} catch (Exception) {
				personnel = null;
			}
			return personnel;
		}


		/// <summary>
		/// Easy method to get a list of personnel matching the find criteria
		/// </summary>
		/// <returns>List (Personnel)</returns>
		public static List<Personnel> Get (PersonnelFind personnelFind) {
			List<Personnel> retVal = new List<Personnel>();
			try {
				// A null find object returns an empty list and no query is run.
				if (personnelFind != null) {
					// Initialize the SqlCommand object
					using (SqlCommand command = DbLogon.SqlCommand) {
						personnelFind.SqlCommand = command;
						// The find filters on the alias [P], which EmployeeLightweight's query gives
						// the table; here the rows are read through a derived table of that name.
						personnelFind.SqlCommand.CommandText = "SELECT * FROM (" + BASE_QUERY + ") [P] ";
						personnelFind.BuildFilter(false);
						// Execute the SqlCommand
						using (SqlDataReader dr = personnelFind.SqlCommand.ExecuteReader()) {
							while (dr.Read()) {
								retVal.Add(new Personnel(dr));
							}
						}// dr closed
					}// command closed
				}
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				// On failure the list is replaced, so callers never see a partly filled result.
				retVal = new List<Personnel>();
			}
			return retVal;
		}

		/// <summary>
		/// Easy method to get a list of personnel filtered from the PayrollRefine Panels
		/// </summary>
		/// <returns>List (Personnel)</returns>
		public static List<Personnel> Get (PreparePayParameters preparePayParameters) {
			List<Personnel> personnel = new List<Personnel>();
			// The command is assigned to the parameters object so that BuildFilter can append its
			// conditions and parameters before the query runs.
			using (SqlCommand command = preparePayParameters.SqlCommand = DbLogon.SqlCommand) {
				preparePayParameters.SqlCommand.CommandText = BASE_QUERY + " Join [PersonnelMulti] on [Personnel].[Seqnum] = [PersonnelMulti].[PerSeqnum]";
				preparePayParameters.BuildFilter(true);
				using (SqlDataReader dr = SqlHelper.ExecuteReader(preparePayParameters.SqlCommand)) {
					// No exception handler is used here; a null reader simply yields an empty
					// list.
					if (dr != null) {
						while (dr.Read()) {
							personnel.Add(new Personnel(dr));
						}
					}
				}// dr closed
			}// command closed
			return personnel;
		}

		/// <summary>
		/// Easy method to get a list of all personnel
		/// </summary>
		/// <returns>List (Personnel)</returns>
		public static List<Personnel> GetAll () {
			List<Personnel> retVal = new List<Personnel>();
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = BASE_QUERY;
					// Execute the SqlCommand
					using (SqlDataReader dr = command.ExecuteReader()) {
						while (dr.Read()) {
							retVal.Add(new Personnel(dr));
						}
					}// dr closed
				}// command closed
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				retVal = new List<Personnel>();
			}
			return retVal;
		}

		/// <summary>
		/// Easy method to get a list of personnel who have not had their accruals updated for a pay year.
		/// </summary>
		/// <param name="personnelSeqNum">Filter by SeqNum.  If 0 or less, all personnel will be returned.</param>
		/// <param name="payrollYear">Only accrual years up to and including this pay year are returned.</param>
		/// <returns>List (Personnel)</returns>
		public static List<Personnel> GetPersonnelToResetAccrualValues (int personnelSeqNum, int payrollYear) {
			List<Personnel> retVal = new List<Personnel>();
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					string whereClause = personnelSeqNum > 0 ? string.Format("[SeqNum]={0} AND", personnelSeqNum) : "";
					// All must be tax type 1, active, flagged to be updated, and have at least one accrual not yet updated
					command.CommandText = BASE_QUERY + string.Format(" WHERE [Tax_Type] = 1 AND [Active] = 1 AND [BatchPTOUpdate] = 1 AND {0} [PTO_Year] <= {1} AND ([SickUpdated] = 0 OR [VacationUpdated] = 0 OR [HolidayUpdated] = 0 OR [OtherUpdated] = 0)", whereClause, payrollYear);
					// Execute the SqlCommand
					using (SqlDataReader dr = command.ExecuteReader()) {
						while (dr.Read()) {
							retVal.Add(new Personnel(dr));
						}
					}// dr closed
				}// command closed
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				// On failure an empty list is returned, which looks the same as having no workers
				// to reset.
				retVal = new List<Personnel>();
			}
			return retVal;
		}

		/// <summary>
		/// Easy method to get a count of all personnel
		/// </summary>
		/// <returns>Int - The number of personnel records</returns>
		public static int RecordCount () {
			int retVal = 0;
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = "SELECT COUNT(*) FROM dbo.Personnel ";
					// Execute the SqlCommand
					retVal = SqlHelper.ExecuteScalar<int>(command, 0);
				}// command closed
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				// A failed count is reported as 0, which cannot be told apart from an empty table.
				retVal = 0;
			}
			return retVal;
		}

		/// <summary>
		/// Counts workers whose PayDate equals paydate and who belong to a department tied to the
		/// given username. Errors are reported as 0.
		/// </summary>
		public static int DoesWorkerHaveMatchingPayDate (Date paydate, string username) {
			int retVal = 0;
			try {
				// Initialize the SqlCommand object
				using (SqlCommand command = DbLogon.SqlCommand) {
					// Set the query
					command.CommandText = "SELECT COUNT(*) FROM dbo.Personnel A JOIN PersonnelMulti B ON (A.SeqNum = B.PerSeqNum) JOIN PersonnelDept C ON (B.DeptSeqNum = C.SeqNum) where A.PayDate = @paydate and C.username = @termname";
					// Set the Parameters
					SqlHelper.AddWithValue(command, "@paydate", paydate);
					SqlHelper.AddWithValue(command, "@termname", username);
					// Execute the SqlCommand
					retVal = SqlHelper.ExecuteScalar<int>(command, 0);
				}// command closed
			} catch (Exception ex) {
				// Log all errors
				LOG.Error(ex);
				retVal = 0;
			}
			return retVal;
		}
		/// <summary>
		/// Compares the current name and SSN with the values held in the backing fields. The
		/// comparison is ordinal and case-sensitive, so a change in case alone counts as a change.
		/// </summary>
		public bool HasNameOrSSNChanged () {
			bool retVal = false;

			if (this.FirstName != this._firstName) {
				retVal = true;
			}
			if (this.LastName != this._lastName) {
				retVal = true;
			}
			if (this.SS_Number != this._sS_Number) {
				retVal = true;
			}

			return retVal;
		}

		#endregion
	}
}
