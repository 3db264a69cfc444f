/*
 * Translates payroll tax codes in two steps. SubstCodeToTaxMethod reads the two-letter prefix of a
 * subst_code and returns the matching PayrollTaxMethod. PayrollTaxMethodToOldMethod turns a
 * PayrollTaxMethod into a small numeric code. Both are switch tables with no shared state, and
 * both throw NotImplementedException for anything they do not list rather than returning a
 * default. The second table also accepts two percentage methods that the first one never returns.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PayrollTaxMethodMethods
    {
        /// <summary>
        /// Maps the first two characters of a subst_code to its payroll tax method.
        /// For country: US, the state code (FD for federal).
        /// For Canada: CN and province ID. Example: ON
        /// </summary>
        public static PayrollTaxMethod SubstCodeToTaxMethod(string substCode)
        {
            // Only null and the empty string are rejected here; a whitespace-only code passes this
            // check and then fails the lookup below.
            if (String.IsNullOrEmpty(substCode))
            {
                // Thrown as a plain Exception, not NotImplementedException, so a caller catching
                // only the unknown-code case will not catch an empty code.
                throw new Exception("Can not assign PayrollTaxMethod when given empty subst_code.");
            }

            // Declared without a value; every case assigns it or the default throws, and the
            // compiler's definite-assignment check holds any new case to the same rule.
            PayrollTaxMethod payrollTaxMethod;
            // Substring(0, 2) needs at least two characters, so a one-character code throws
            // ArgumentOutOfRangeException instead of the message above. Only the prefix matters
            // and case is ignored: "ca12" becomes "CA" and maps to California.
            string code = substCode.Substring(0, 2).ToUpper();
            // Each two-letter code appears once across all countries, so the order of the cases
            // has no effect on the result.
            switch (code)
            {
                // United States 
                case "FD":
                    // FD is the United States federal entry; the states that follow use their
                    // postal abbreviations.
                    payrollTaxMethod = PayrollTaxMethod.UnitedStatesFederal;
                    break;

                case "AL":
                    payrollTaxMethod = PayrollTaxMethod.Alabama;
                    break;

                case "AK":
                    payrollTaxMethod = PayrollTaxMethod.Alaska;
                    break;

                case "AZ":
                    payrollTaxMethod = PayrollTaxMethod.Arizona;
                    break;

                case "AR":
                    payrollTaxMethod = PayrollTaxMethod.Arkansas;
                    break;

                // CA means California here; Canada's federal entry uses CN further down.
                case "CA":
                    payrollTaxMethod = PayrollTaxMethod.California;
                    break;

                case "CO":
                    payrollTaxMethod = PayrollTaxMethod.Colorado;
                    break;

                case "CT":
                    payrollTaxMethod = PayrollTaxMethod.Connecticut;
                    break;

                // DC is accepted alongside the states and maps to its own method.
                case "DC":
                    payrollTaxMethod = PayrollTaxMethod.DistrictOfColumbia;
                    break;

                case "DE":
                    payrollTaxMethod = PayrollTaxMethod.Delaware;
                    break;

                case "FL":
                    payrollTaxMethod = PayrollTaxMethod.Florida;
                    break;

                case "GA":
                    payrollTaxMethod = PayrollTaxMethod.Georgia;
                    break;

                case "HI":
                    payrollTaxMethod = PayrollTaxMethod.Hawaii;
                    break;

                case "ID":
                    payrollTaxMethod = PayrollTaxMethod.Idaho;
                    break;

                case "IL":
                    payrollTaxMethod = PayrollTaxMethod.Illinois;
                    break;

                case "IN":
                    payrollTaxMethod = PayrollTaxMethod.Indiana;
                    break;

                case "IA":
                    payrollTaxMethod = PayrollTaxMethod.Iowa;
                    break;

                case "KS":
                    payrollTaxMethod = PayrollTaxMethod.Kansas;
                    break;

                case "KY":
                    payrollTaxMethod = PayrollTaxMethod.Kentucky;
                    break;

                case "LA":
                    payrollTaxMethod = PayrollTaxMethod.Louisiana;
                    break;

                case "ME":
                    payrollTaxMethod = PayrollTaxMethod.Maine;
                    break;

                case "MD":
                    payrollTaxMethod = PayrollTaxMethod.Maryland;
                    break;

                case "MA":
                    payrollTaxMethod = PayrollTaxMethod.Massachusetts;
                    break;

                case "MI":
                    payrollTaxMethod = PayrollTaxMethod.Michigan;
                    break;

                case "MN":
                    payrollTaxMethod = PayrollTaxMethod.Minnesota;
                    break;

                case "MS":
                    payrollTaxMethod = PayrollTaxMethod.Mississippi;
                    break;

                case "MO":
                    payrollTaxMethod = PayrollTaxMethod.Missouri;
                    break;

                case "MT":
                    payrollTaxMethod = PayrollTaxMethod.Montana;
                    break;

                // NE is Nebraska; the Canadian codes NF and NB below start with the same letter
                // but do not collide with it.
                case "NE":
                    payrollTaxMethod = PayrollTaxMethod.Nebraska;
                    break;

                case "NV":
                    payrollTaxMethod = PayrollTaxMethod.Nevada;
                    break;

                case "NH":
                    payrollTaxMethod = PayrollTaxMethod.NewHampshire;
                    break;

                case "NJ":
                    payrollTaxMethod = PayrollTaxMethod.NewJersey;
                    break;

                case "NM":
                    payrollTaxMethod = PayrollTaxMethod.NewMexico;
                    break;

                case "NY":
                    payrollTaxMethod = PayrollTaxMethod.NewYork;
                    break;

                case "NC":
                    payrollTaxMethod = PayrollTaxMethod.NorthCarolina;
                    break;

                case "ND":
                    payrollTaxMethod = PayrollTaxMethod.NorthDakota;
                    break;

                case "OH":
                    payrollTaxMethod = PayrollTaxMethod.Ohio;
                    break;

                case "OK":
                    payrollTaxMethod = PayrollTaxMethod.Oklahoma;
                    break;

                case "OR":
                    payrollTaxMethod = PayrollTaxMethod.Oregon;
                    break;

                case "PA":
                    payrollTaxMethod = PayrollTaxMethod.Pennsylvania;
                    break;

                case "RI":
                    payrollTaxMethod = PayrollTaxMethod.RhodeIsland;
                    break;

                case "SC":
                    payrollTaxMethod = PayrollTaxMethod.SouthCarolina;
                    break;

                case "SD":
                    payrollTaxMethod = PayrollTaxMethod.SouthDakota;
                    break;

                case "TN":
                    payrollTaxMethod = PayrollTaxMethod.Tennessee;
                    break;

                case "TX":
                    payrollTaxMethod = PayrollTaxMethod.Texas;
                    break;

                case "UT":
                    payrollTaxMethod = PayrollTaxMethod.Utah;
                    break;

                case "VT":
                    payrollTaxMethod = PayrollTaxMethod.Vermont;
                    break;

                case "VA":
                    payrollTaxMethod = PayrollTaxMethod.Virginia;
                    break;

                case "WA":
                    payrollTaxMethod = PayrollTaxMethod.Washington;
                    break;

                case "WV":
                    payrollTaxMethod = PayrollTaxMethod.WestVirginia;
                    break;

                case "WI":
                    payrollTaxMethod = PayrollTaxMethod.Wisconsin;
                    break;

                // Wyoming closes the US block; every case below is Canadian, Australian or New
                // Zealand.
                case "WY":
                    payrollTaxMethod = PayrollTaxMethod.Wyoming;
                    break;

                // Canada. Some names are not correct and confusing.
                case "CN":
                    // Only the first two characters are read, so any code starting with CN gives
                    // the federal method, whatever follows.
                    payrollTaxMethod = PayrollTaxMethod.CanadaFederal;
                    break;

                // Province ID "NF" = This is for Newfoundland  
                case "NF":
                    // NL is not listed and would reach the default throw.
                    payrollTaxMethod = PayrollTaxMethod.Newfoundland;
                    break;

                case "NS":
                    payrollTaxMethod = PayrollTaxMethod.NovaScotia;
                    break;

                case "PE":
                    payrollTaxMethod = PayrollTaxMethod.PrinceEdwardIsland;
                    break;

                case "NB":
                    payrollTaxMethod = PayrollTaxMethod.NewBrunswick;
                    break;

                // Quebec is matched by PQ; QC is not listed and throws.
                case "PQ":
                    payrollTaxMethod = PayrollTaxMethod.Quebec;
                    break;

                case "ON":
                    payrollTaxMethod = PayrollTaxMethod.Ontario;
                    break;

                case "MB":
                    payrollTaxMethod = PayrollTaxMethod.Manitoba;
                    break;

                case "SK":
                    payrollTaxMethod = PayrollTaxMethod.Saskatchewan;
                    break;

                // AB is Alberta, distinct from AL (Alabama) above.
                case "AB":
                    payrollTaxMethod = PayrollTaxMethod.Alberta;
                    break;

                // Province ID "BC" = British Columbia 
                case "BC":
                    payrollTaxMethod = PayrollTaxMethod.BritishColumbia;
                    break;

                case "NT":
                    payrollTaxMethod = PayrollTaxMethod.NorthwestTerritories;
                    break;

                // Province ID "YT" = Yukon Territories, not Yukon Territory 
                case "YT":
                    payrollTaxMethod = PayrollTaxMethod.YukonTerritory;
                    break;

                //Province ID "ZZ" = OUTSIDE CANADA & PROVINCES 
                case "ZZ":
                    payrollTaxMethod = PayrollTaxMethod.OutsideCanadaAndProvinces;
                    break;

                // Nunavut is matched by NN; NU is not listed.
                case "NN":
                    payrollTaxMethod = PayrollTaxMethod.Nunavut;
                    break;

                // Australia  
                case "AU":
                    // Australia and New Zealand have one federal entry each, with no state or
                    // regional codes.
                    payrollTaxMethod = PayrollTaxMethod.AustraliaFederal;
                    break;

                // New Zealand 
                case "NZ":
                    payrollTaxMethod = PayrollTaxMethod.NewZealandFederal;
                    break;

                default:
                    // Any other prefix, including whitespace or digits, throws with the
                    // upper-cased two characters in the message; for example, "xy9" reports XY.
                    throw new NotImplementedException(string.Format(String.Format("PayrollTaxMethod not implemented for method: {0}", code)));
            }
            return payrollTaxMethod;
        }

        /// <summary>
        /// Maps a payroll tax method to its old numeric method code.
        /// </summary>
        public static byte PayrollTaxMethodToOldMethod(PayrollTaxMethod payrollTaxMethod)
        {
            byte result;

            // The mapping is many-to-one and cannot be inverted. US federal, Alaska, Florida,
            // Nevada, Texas, Australia and New Zealand, among others, give 0. Twelve methods give
            // 1, and pairs such as Michigan and Pennsylvania (2) or New York and Virginia (3)
            // share values.
            switch (payrollTaxMethod)
            {
                // Both percentage methods give 0. SubstCodeToTaxMethod does not produce either
                // one, so a percentage value reaching this switch did not come from a subst_code.
                case PayrollTaxMethod.Percentage:
                case PayrollTaxMethod.PercentageTaxMethod:
                    result = 0; break;
                case PayrollTaxMethod.UnitedStatesFederal: result = 0; break;
                // The US values do not follow alphabetical order: Alabama is 7 and Arizona is 28,
                // so no value can be computed from a state's position.
                case PayrollTaxMethod.Alabama: result = 7; break;
                case PayrollTaxMethod.Alaska: result = 0; break;
                case PayrollTaxMethod.Arizona: result = 28; break;
                case PayrollTaxMethod.Arkansas: result = 8; break;
                case PayrollTaxMethod.California: result = 5; break;
                case PayrollTaxMethod.Colorado: result = 30; break;
                case PayrollTaxMethod.Connecticut: result = 22; break;
                case PayrollTaxMethod.DistrictOfColumbia: result = 1; break;
                case PayrollTaxMethod.Delaware: result = 4; break;
                case PayrollTaxMethod.Florida: result = 0; break;
                case PayrollTaxMethod.Georgia: result = 27; break;
                case PayrollTaxMethod.Hawaii: result = 1; break;
                case PayrollTaxMethod.Idaho: result = 1; break;
                case PayrollTaxMethod.Illinois: result = 29; break;
                case PayrollTaxMethod.Indiana: result = 18; break;
                case PayrollTaxMethod.Iowa: result = 13; break;
                case PayrollTaxMethod.Kansas: result = 1; break;
                case PayrollTaxMethod.Kentucky: result = 26; break;
                case PayrollTaxMethod.Louisiana: result = 25; break;
                case PayrollTaxMethod.Maine: result = 11; break;
                case PayrollTaxMethod.Maryland: result = 6; break;
                case PayrollTaxMethod.Massachusetts: result = 9; break;
                case PayrollTaxMethod.Michigan: result = 2; break;
                case PayrollTaxMethod.Minnesota: result = 1; break;
                case PayrollTaxMethod.Mississippi: result = 23; break;
                case PayrollTaxMethod.Missouri: result = 17; break;
                case PayrollTaxMethod.Montana: result = 1; break;
                case PayrollTaxMethod.Nebraska: result = 1; break;
                case PayrollTaxMethod.Nevada: result = 0; break;
                case PayrollTaxMethod.NewHampshire: result = 0; break;
                case PayrollTaxMethod.NewJersey: result = 1; break;
                case PayrollTaxMethod.NewMexico: result = 31; break;
                case PayrollTaxMethod.NewYork: result = 3; break;
                case PayrollTaxMethod.NorthCarolina: result = 24; break;
                case PayrollTaxMethod.NorthDakota: result = 1; break;
                // Ohio's 33 is the largest US value; the Canadian values start at 50, so the US
                // and Canadian ranges do not overlap.
                case PayrollTaxMethod.Ohio: result = 33; break;
                case PayrollTaxMethod.Oklahoma: result = 1; break;
                case PayrollTaxMethod.Oregon: result = 19; break;
                case PayrollTaxMethod.Pennsylvania: result = 2; break;
                case PayrollTaxMethod.RhodeIsland: result = 32; break;
                case PayrollTaxMethod.SouthCarolina: result = 12; break;
                case PayrollTaxMethod.SouthDakota: result = 0; break;
                case PayrollTaxMethod.Tennessee: result = 0; break;
                case PayrollTaxMethod.Texas: result = 0; break;
                case PayrollTaxMethod.Utah: result = 14; break;
                case PayrollTaxMethod.Vermont: result = 1; break;
                case PayrollTaxMethod.Virginia: result = 3; break;
                case PayrollTaxMethod.Washington: result = 0; break;
                case PayrollTaxMethod.WestVirginia: result = 1; break;
                case PayrollTaxMethod.Wisconsin: result = 21; break;
                case PayrollTaxMethod.Wyoming: result = 0; break;
                // Canada uses a consecutive block: federal is 50, then 51 through 64 follow the
                // same order as the Canadian cases in SubstCodeToTaxMethod, from Newfoundland to
                // Nunavut.
                case PayrollTaxMethod.CanadaFederal: result = 50; break;
                case PayrollTaxMethod.Newfoundland: result = 51; break;
                case PayrollTaxMethod.NovaScotia: result = 52; break;
                case PayrollTaxMethod.PrinceEdwardIsland: result = 53; break;
                case PayrollTaxMethod.NewBrunswick: result = 54; break;
                case PayrollTaxMethod.Quebec: result = 55; break;
                case PayrollTaxMethod.Ontario: result = 56; break;
                case PayrollTaxMethod.Manitoba: result = 57; break;
                case PayrollTaxMethod.Saskatchewan: result = 58; break;
                case PayrollTaxMethod.Alberta: result = 59; break;
                case PayrollTaxMethod.BritishColumbia: result = 60; break;
                case PayrollTaxMethod.NorthwestTerritories: result = 61; break;
                case PayrollTaxMethod.YukonTerritory: result = 62; break;
                case PayrollTaxMethod.OutsideCanadaAndProvinces: result = 63; break;
                case PayrollTaxMethod.Nunavut: result = 64; break;
                // Australia and New Zealand give 0, the same value as US federal.
                case PayrollTaxMethod.AustraliaFederal: result = 0; break;
                case PayrollTaxMethod.NewZealandFederal: result = 0; break;
                // Any value without a case, such as an integer cast to PayrollTaxMethod that names
                // no member, throws with that value in the message.
                default:
                    throw new NotImplementedException(string.Format(String.Format("PayrollTaxMethod not implemented for method: {0}", payrollTaxMethod)));
            }

            return result;
        }
    }
}
