/*
 * Builds the search filter for pay history rows. Reset clears every criterion and gives PayDate a
 * new range object. ApplyFilters matches record numbers and converts the pay and tax type enums to
 * their string forms. It passes the employee, SSN, pay date, check, net account and batch criteria
 * to the equality and range helpers without checking them first.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
	public class PayHistoryFind : AbstractFindFilter
	{
		//
		//Constructors
		//
		public PayHistoryFind() : base(null, null, "PAYF")
		{
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return null; } }

		//
		//Reset
		//
		public override void Reset()
		{
			SeqNums = null;
			PersonnelSeqNum = null;
			SSN = null;
			PayType = null;
			TaxType = null;
			Description = null;
			PayDate = new ValueRange<Date>();
			CheckNumber = null;
			NetAccountCode = null;
			BatchNumber = null;
		}

		protected override void ApplyFilters()
		{
			if (SeqNums != null && SeqNums.Count == 1)
			{
				// A single record number becomes a plain equality; any other list, whether null or
				// holding several values, goes to AddInClause.
				AddEqualsClause("[PayHistory].[SysID]", SeqNums[0]);
			}
			else
			{
				AddInClause("[PayHistory].[SysID]", SeqNums);
			}

			if(PayType != null)
			{
				// The nullable value is cast back to the enum, because the converter takes a
				// non-nullable EmployeePayType; the tax type below is handled the same way.
				AddEqualsClause("[PayHistory].[Pay_Type]", EmployeePayTypeMethods.EmployeePayTypeToString((EmployeePayType)PayType));
			}

			if(TaxType != null)
			{
				AddEqualsClause("[PayHistory].[Tax_Type]", EmployeeTaxTypeMethods.EmployeeTaxTypeToString((EmployeeTaxType)TaxType));
			}

			if (!String.IsNullOrWhiteSpace(Description))
			{
				AddNotEqualsClause("[PayHistory].[Pay_Type]", Description);
			}

			AddEqualsClause("[PayHistory].[SeqNum]", PersonnelSeqNum);
			AddEqualsClause("[PayHistory].[SS_Number]", SSN);
			AddRangeClause("[PayHistory].[PayDate]", PayDate);
			AddEqualsClause("[PayHistory].[Chk_Num]", CheckNumber);
			AddEqualsClause("[PayHistory].[Net_Act]", NetAccountCode);
			AddEqualsClause("[PayHistory].[BatchNo]", BatchNumber);
		}

		//
		//Values
		//
		public List<int> SeqNums { get; set; }
		public int? PersonnelSeqNum { get; set; }
		public string SSN;
		public EmployeePayType? PayType;
		public EmployeeTaxType? TaxType;
		public string Description { get; set; }
		public ValueRange<Date> PayDate;
		public string CheckNumber;
		public string NetAccountCode;
		public int? BatchNumber;
	}
}
