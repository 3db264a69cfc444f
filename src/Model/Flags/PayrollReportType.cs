/*
 * Numbers payroll report kinds 1 to 32 with 0 as Unknown; many forms have Single, Test, FromAP or
 * Summary variants, each a separate consecutive code.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum PayrollReportType
	{
		Unknown = 0,
		W2 = 1,
		W2Single = 2,
		W2Test = 3,
		W3 = 4,
		W3Test = 5,
		MISC1099 = 6,
		MISC1099Single = 7,
		MISC1099Test = 8,
		MISC1099FromAP = 9,
		MISC1099FromAPTest = 10,
		NEC1099 = 11,
		NEC1099Single = 12,
		NEC1099Test = 13,
		NEC1099FromAP = 14,
		NEC1099FromAPTest = 15,
		AnnualSummary1096 = 16,
		AnnualSummary1096Test = 17,
		AffordableCareAct1095C = 18,
		Quarterly941 = 19,
		ScheduleB = 20,
		/// <summary>
		/// Codes from 21 onward carry T-prefixed form names.
		/// </summary>
		T4 = 21,
		T4Single = 22,
		T4Test = 23,
		T4Summary = 24,
		T4SummaryTest = 25,
		T5018 = 26,
		T5018Single = 27,
		T5018Test = 28,
		T5018FromAP = 29,
		T5018FromAPTest = 30,
		T5018Summary = 31,
		T5018SummaryTest = 32
	}
}
