/*
 * Holds a set of account codes and settings as mutable properties, which callers fill in one by
 * one after construction. Every string property starts as an empty string except
 * ESCTCalculationMethod, so a new mapping never has a null code. Numeric settings start at zero.
 * The static ParseConfigLine and ToConfigLine methods take no config text and build no config text
 * in the code shown.
 */
namespace Zenlavo.BusinessLogic.Payroll.General
{
    public class NewZealandAccountCodeMapping
    {
        public string SchedularAccountCode { get; set; } = string.Empty;

        public string ChildSupportAccountCode { get; set; } = string.Empty;

        public string StudentLoanAccountCode { get; set; } = string.Empty;

        public int DefaultSuperannuationSeqNum { get; set; }

        public double StudentLoanWeeklyThreshold { get; set; }

        public string KiwiSaverAccountCode { get; set; } = string.Empty;

        public string KiwiSaverExpenseAccountCode { get; set; } = string.Empty;

        public string EmployerPercent { get; set; } = string.Empty;

        /// <summary>
        /// Starts as "D" rather than empty, so a new mapping keeps this value until a caller sets
        /// another.
        /// </summary>
        public string ESCTCalculationMethod { get; set; } = "D";

        public NewZealandAccountCodeMapping() { }

        public string StudentLoanCompulsoryExtraDeductionAccountCode { get; set; } = string.Empty;

        public string StudentLoanVoluntaryExtraDeductionAccountCode { get; set; } = string.Empty;

        public string HigherEducationLoanProgramDebt { get; set; } = string.Empty;
        public string StudentStartUpLoanDebt { get; set; } = string.Empty;
        public string TradeSupportLoanDebt { get; set; } = string.Empty;
        public string SFSS { get; set; } = string.Empty;

        public bool AreAccountsValid()
        {
            return false;
        }

        public static NewZealandAccountCodeMapping ParseConfigLine()
        {
            return new NewZealandAccountCodeMapping();
        }

        public static string ToConfigLine(NewZealandAccountCodeMapping accountCodes)
        {
            return null;
        }
    }
}
