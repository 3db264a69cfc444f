/*
 * Builds the search filter for personnel rows and writes every clause against the [P] alias. Reset
 * sets the text criteria to empty strings and the rest to null. ApplyFilters skips blank text and
 * null values, so only the criteria a caller fills in narrow the search.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
	public class PersonnelFind : AbstractFindFilter
	{
		//
		//Constructors
		//

		public PersonnelFind() : base(null, null, "PERF")
		{
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return "[Personnel].[SeqNum]"; } }

		//
		//Reset
		//
		public override void Reset()
		{
			SeqNums = null;
			// These are empty rather than null, but both count as unset, because ApplyFilters
			// tests them with IsNullOrWhiteSpace.
			FirstName = "";
			LastName = "";
			SSN = "";
			Telephone = "";
			IsActive = null;
			PayType = null;
			TaxType = null;
			CanBatchPTOUpdate = null;
			SickUpdated = null;
			VacationUpdated = null;
			HolidayUpdated = null;
			OtherUpdated = null;
			PTOYear = null;
		}

		protected override void ApplyFilters()
		{
			if (SeqNums != null)
			{
				// This runs for any non-null list; its count is not checked.
				AddInClause("[P].[SeqNum]", SeqNums);
			}

			if (!String.IsNullOrWhiteSpace(FirstName))
			{
				AddLikeClause("[P].[FirstName]", FirstName, false, false, true);
			}

			if(!String.IsNullOrWhiteSpace(LastName))
			{
				AddLikeClause("[P].[LastName]", LastName, false, false, true);
			}

			if(!String.IsNullOrWhiteSpace(Telephone))
			{
				// The number may be in either column, so both go into one OR group in parentheses,
				// which keeps the OR from mixing with the AND conditions around it.
				var numbers = new List<String>();
				numbers.Add("[P].[Telephone]");
				numbers.Add("[P].[MobileTele]");

				AddParenthesisEnclosedORStatment(numbers, Telephone);
			}

			if(PayType != null)
			{
				AddEqualsClause("[P].[Pay_Type]", EmployeePayTypeMethods.EmployeePayTypeToString((EmployeePayType)PayType));
			}

			if(TaxType != null)
			{
				AddEqualsClause("[P].[Tax_Type]", EmployeeTaxTypeMethods.EmployeeTaxTypeToString((EmployeeTaxType)TaxType));
			}

			if(!String.IsNullOrWhiteSpace(SSN))
			{
				// SSN is matched exactly, unlike the LIKE used for the names.
				AddEqualsClause("[P].[SS_Number]", SSN);
			}

			if(IsActive != null)
			{
				// Each nullable flag filters on both true and false; null leaves its column
				// unfiltered.
				AddEqualsClause("[P].[Active]", IsActive);
			}

			if(CanBatchPTOUpdate != null)
			{
				AddEqualsClause("[P].[BatchPTOUpdate]", CanBatchPTOUpdate);
			}

			if(SickUpdated != null)
			{
				AddEqualsClause("[P].[SickUpdated]", SickUpdated);
			}

			if(VacationUpdated != null)
			{
				AddEqualsClause("[P].[VacationUpdated]", VacationUpdated);
			}

			if(HolidayUpdated != null)
			{
				AddEqualsClause("[P].[HolidayUpdated]", HolidayUpdated);
			}

			if(OtherUpdated != null)
			{
				AddEqualsClause("[P].[OtherUpdated]", OtherUpdated);
			}

			if(PTOYear != null)
			{
				AddEqualsClause("[P].[PTO_Year]", PTOYear);
			}
		}

		//
		//Values
		//
		public List<int> SeqNums;

		public String FirstName { get; set; }
		public String LastName { get; set; }
		public String SSN;
		public String Telephone { get; set; }

		public bool? IsActive;
		public EmployeePayType? PayType;
		public EmployeeTaxType? TaxType;
		public bool? CanBatchPTOUpdate;

		public bool? SickUpdated;
		public bool? VacationUpdated;
		public bool? HolidayUpdated;
		public bool? OtherUpdated;
		public int? PTOYear;

	}
}
