/*
 * Builds the search filter for deduction records. Reset nulls every criterion. ApplyFilters adds a
 * clause only for the criteria that are set: an IN list of record numbers, and equality on type,
 * employee, account, sub-account and the perpetual flag.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;


namespace Zenlavo.Model.Find
{
	public class DeductionFind : AbstractFindFilter
	{
		//
		//Constructors 
		//
		public DeductionFind() : base(null, null, "DEDF")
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
			AccountCode = null;
			SubAccountCode = null;
			IsPerpetual = null;
			Type = null;
		}

		protected override void ApplyFilters()
		{
			if (SeqNums != null && SeqNums.Count > 0)
			{
				// A null or empty list adds no clause, so this criterion then does not narrow the
				// search at all.
				AddInClause("[Deductions].[SeqNum]", SeqNums);
			}

			if (Type != null)
			{
				// The nullable type goes through its string converter, so the column is compared
				// with the converter's text form rather than the enum number.
				AddEqualsClause("[Deductions].[Type]", DeductionTypeMethods.NullableDeductionTypeToString(Type));
			}

			//[Deductions].[PerSeqNum]
			if (PersonnelSeqNum != null)
			{
				//This is needed because the default value in SQL is 0, not null
				if (PersonnelSeqNum > 0)
				{
					AddEqualsClause("[Deductions].[PerSeqNum]", PersonnelSeqNum);
				}
			}

			if(!String.IsNullOrWhiteSpace(AccountCode))
			{
				AddEqualsClause("[Deductions].[Act]", AccountCode);
			}

			if(SubAccountCode != null)
			{
				// Any non-null sub-account adds a clause, including 0; unlike PersonnelSeqNum,
				// zero is not treated as unset here.
				AddEqualsClause("[Deductions].[Sub]", SubAccountCode);
			}

			if(IsPerpetual != null)
			{
				AddEqualsClause("[Deductions].[Perpetual]", IsPerpetual);
			}
		}

		//
		//Values
		//
		public List<int> SeqNums { get; set; }
		public int? PersonnelSeqNum { get; set; }
		public string AccountCode { get; set; }
		public byte? SubAccountCode { get; set; }
		public bool? IsPerpetual { get; set; }
		public DeductionType? Type { get; set; }
	}
}
