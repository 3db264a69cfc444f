/*
 * Converts PayrollReportType to and from text. Writing gives each member's own name as a string,
 * and reading matches those names after trimming and upper-casing, so every string
 * ReportTypeToString returns reads back as the same member. Neither direction has a fallback
 * value: an unlisted input throws NotImplementedException, so a member added to the enum has to be
 * added to both switches.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PayrollReportTypeMethods
    {
        /// <summary>
        /// Returns the member name spelled exactly as in the enum, for example "W2Single" for
        /// W2Single; the result is not upper-cased.
        /// </summary>
        public static string ReportTypeToString(PayrollReportType reportType)
        {
            // The Single, Test, FromAP and Summary variants each have their own string, so a
            // report kind and its test form never share text.
            switch (reportType)
            {
                case PayrollReportType.W2:
                    return "W2";
                case PayrollReportType.W2Single:
                    return "W2Single";
                case PayrollReportType.W2Test:
                    return "W2Test";
                case PayrollReportType.W3:
                    return "W3";
                case PayrollReportType.W3Test:
                    return "W3Test";
                case PayrollReportType.MISC1099:
                    return "MISC1099";
                case PayrollReportType.MISC1099Single:
                    return "MISC1099Single";
                case PayrollReportType.MISC1099Test:
                    return "MISC1099Test";
                case PayrollReportType.MISC1099FromAP:
                    return "MISC1099FromAP";
                case PayrollReportType.MISC1099FromAPTest:
                    return "MISC1099FromAPTest";
                case PayrollReportType.NEC1099:
                    return "NEC1099";
                case PayrollReportType.NEC1099Single:
                    return "NEC1099Single";
                case PayrollReportType.NEC1099Test:
                    return "NEC1099Test";
                case PayrollReportType.NEC1099FromAP:
                    return "NEC1099FromAP";
                case PayrollReportType.NEC1099FromAPTest:
                    return "NEC1099FromAPTest";
                // AnnualSummary1096 has a Test form but no Single form.
                case PayrollReportType.AnnualSummary1096:
                    return "AnnualSummary1096";
                case PayrollReportType.AnnualSummary1096Test:
                    return "AnnualSummary1096Test";
                case PayrollReportType.AffordableCareAct1095C:
                    return "AffordableCareAct1095C";
                // Quarterly941 and ScheduleB have no Test or Single variant in either direction.
                case PayrollReportType.Quarterly941:
                    return "Quarterly941";
                case PayrollReportType.ScheduleB:
                    return "ScheduleB";
                case PayrollReportType.T4:
                    return "T4";
                case PayrollReportType.T4Single:
                    return "T4Single";
                case PayrollReportType.T4Test:
                    return "T4Test";
                case PayrollReportType.T4Summary:
                    return "T4Summary";
                case PayrollReportType.T4SummaryTest:
                    return "T4SummaryTest";
                case PayrollReportType.T5018:
                    return "T5018";
                case PayrollReportType.T5018Single:
                    return "T5018Single";
                case PayrollReportType.T5018Test:
                    return "T5018Test";
                case PayrollReportType.T5018FromAP:
                    return "T5018FromAP";
                case PayrollReportType.T5018FromAPTest:
                    return "T5018FromAPTest";
                case PayrollReportType.T5018Summary:
                    return "T5018Summary";
                case PayrollReportType.T5018SummaryTest:
                    return "T5018SummaryTest";
                // Any value without a case, such as an integer cast into the enum, throws instead
                // of producing an empty string.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Input is normalized with Trim and ToUpper before matching, so " w2test " gives W2Test. A
        /// null string throws from Trim before the switch is reached.
        /// </summary>
        public static PayrollReportType StringToReportType(string reportTypeString)
        {
            // Every case label is written in upper case because it is compared with the
            // upper-cased input; a lower-case label here could never match.
            switch (reportTypeString.Trim().ToUpper())
            {
                // Two spellings lead to AffordableCareAct1095C: its full name and the short form
                // ACA1095C. Only the full name is ever produced by ReportTypeToString.
                case "AFFORDABLECAREACT1095C":
                case "ACA1095C":
                    return PayrollReportType.AffordableCareAct1095C;
                case "W2":
                    return PayrollReportType.W2;
                case "W2SINGLE":
                    return PayrollReportType.W2Single;
                case "W2TEST":
                    return PayrollReportType.W2Test;
                case "W3":
                    return PayrollReportType.W3;
                case "W3TEST":
                    return PayrollReportType.W3Test;
                // MISC1099 and NEC1099 each have plain, Single, Test, FromAP and FromAPTest
                // variants. Each spelling must match the whole trimmed string, so "NEC1099 TEST"
                // with an inner space does not match.
                case "MISC1099":
                    return PayrollReportType.MISC1099;
                case "MISC1099SINGLE":
                    return PayrollReportType.MISC1099Single;
                case "MISC1099TEST":
                    return PayrollReportType.MISC1099Test;
                case "MISC1099FROMAP":
                    return PayrollReportType.MISC1099FromAP;
                case "MISC1099FROMAPTEST":
                    return PayrollReportType.MISC1099FromAPTest;
                case "NEC1099":
                    return PayrollReportType.NEC1099;
                case "NEC1099SINGLE":
                    return PayrollReportType.NEC1099Single;
                case "NEC1099TEST":
                    return PayrollReportType.NEC1099Test;
                case "NEC1099FROMAP":
                    return PayrollReportType.NEC1099FromAP;
                case "NEC1099FROMAPTEST":
                    return PayrollReportType.NEC1099FromAPTest;
                case "ANNUALSUMMARY1096":
                    return PayrollReportType.AnnualSummary1096;
                case "ANNUALSUMMARY1096TEST":
                    return PayrollReportType.AnnualSummary1096Test;
                case "QUARTERLY941":
                    return PayrollReportType.Quarterly941;
                case "SCHEDULEB":
                    return PayrollReportType.ScheduleB;
                case "T4":
                    return PayrollReportType.T4;
                case "T4SINGLE":
                    return PayrollReportType.T4Single;
                case "T4TEST":
                    return PayrollReportType.T4Test;
                case "T4SUMMARY":
                    return PayrollReportType.T4Summary;
                case "T4SUMMARYTEST":
                    return PayrollReportType.T4SummaryTest;
                // T5018 has the widest set of variants: FromAP, FromAPTest, Summary and
                // SummaryTest in addition to the plain, Single and Test forms.
                case "T5018":
                    return PayrollReportType.T5018;
                case "T5018SINGLE":
                    return PayrollReportType.T5018Single;
                case "T5018TEST":
                    return PayrollReportType.T5018Test;
                case "T5018FROMAP":
                    return PayrollReportType.T5018FromAP;
                case "T5018FROMAPTEST":
                    return PayrollReportType.T5018FromAPTest;
                case "T5018SUMMARY":
                    return PayrollReportType.T5018Summary;
                case "T5018SUMMARYTEST":
                    return PayrollReportType.T5018SummaryTest;
                // Unrecognized text, including an empty or whitespace-only string, throws
                // NotImplementedException, so callers that take free text must catch it or check
                // the text first.
                default:
                    throw new NotImplementedException();
            }
        }

    }
}
