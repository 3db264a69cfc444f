/*
 * Converts CostSourceFlag between its stored integer code and the enum, and also renders a display
 * label for each member. Both integer overloads use the same pairs for 0 to 18. Get(Get(flag))
 * returns the same flag for every listed member, and Get(Get(n)) returns n for every n from 0 to
 * 18. UNKNOWN sits at 0 and is the fallback in every direction, so unrecognised input on either
 * side collapses to it rather than throwing.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CostSourceHelper
    {
        /// <summary>
        /// Reads a stored integer code. The switch lists every code from 0 to 18, each paired with
        /// exactly one member.
        /// </summary>
        public static CostSourceFlag Get(int value)
        {
            // UNKNOWN is preset, so negative numbers and anything above 18 come back as UNKNOWN
            // instead of failing. A caller cannot tell such a value apart from a stored 0.
            CostSourceFlag retVal = CostSourceFlag.UNKNOWN;

            switch (value)
            {
                // Code 0 maps to the same UNKNOWN the preset already holds, so removing this case
                // would not change any result.
                case 0:
                    retVal = CostSourceFlag.UNKNOWN;
                    break;
                case 1:
                    retVal = CostSourceFlag.MANUAL;
                    break;
                case 2:
                    retVal = CostSourceFlag.ECOMMERCE;
                    break;
                case 3:
                    retVal = CostSourceFlag.PLIMPORT;
                    break;
                case 4:
                    retVal = CostSourceFlag.STANDARDIMP;
                    break;
                case 5:
                    retVal = CostSourceFlag.ABBEYASSIST;
                    break;
                case 6:
                    retVal = CostSourceFlag.FLOORCLUB;
                    break;
                case 7:
                    retVal = CostSourceFlag.FLOORSTOGO;
                    break;
                case 8:
                    retVal = CostSourceFlag.CARPETSPLUS;
                    break;
                case 9:
                    retVal = CostSourceFlag.CARPETLAND;
                    break;
                case 10:
                    retVal = CostSourceFlag.FLOORCOIMP;
                    break;
                case 11:
                    retVal = CostSourceFlag.SHAWIMP;
                    break;
                case 12:
                    retVal = CostSourceFlag.GCOIMP;
                    break;
                case 13:
                    retVal = CostSourceFlag.RUGDECOR;
                    break;
                case 14:
                    retVal = CostSourceFlag.PRICERIGHT;
                    break;
                case 15:
                    retVal = CostSourceFlag.GATEWAY;
                    break;
                case 16:
                    retVal = CostSourceFlag.SYSTEMADJ;
                    break;
                case 17:
                    retVal = CostSourceFlag.SYSTEMXADJ;
                    break;
                case 18:
                    retVal = CostSourceFlag.PIEIMPORT;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the integer code for a flag. The pairs must stay identical to those in Get(int);
        /// a member moved in one table but not the other would read back as a different source.
        /// </summary>
        public static int Get(CostSourceFlag value)
        {
            // A flag value outside the members listed below, such as one cast from an out-of-range
            // integer, falls through to 0, the same code as UNKNOWN.
            int retVal = 0;

            switch (value)
            {
                case CostSourceFlag.UNKNOWN:
                    retVal = 0;
                    break;
                case CostSourceFlag.MANUAL:
                    retVal = 1;
                    break;
                case CostSourceFlag.ECOMMERCE:
                    retVal = 2;
                    break;
                case CostSourceFlag.PLIMPORT:
                    retVal = 3;
                    break;
                case CostSourceFlag.STANDARDIMP:
                    retVal = 4;
                    break;
                case CostSourceFlag.ABBEYASSIST:
                    retVal = 5;
                    break;
                case CostSourceFlag.FLOORCLUB:
                    retVal = 6;
                    break;
                case CostSourceFlag.FLOORSTOGO:
                    retVal = 7;
                    break;
                case CostSourceFlag.CARPETSPLUS:
                    retVal = 8;
                    break;
                case CostSourceFlag.CARPETLAND:
                    retVal = 9;
                    break;
                case CostSourceFlag.FLOORCOIMP:
                    retVal = 10;
                    break;
                case CostSourceFlag.SHAWIMP:
                    retVal = 11;
                    break;
                case CostSourceFlag.GCOIMP:
                    retVal = 12;
                    break;
                case CostSourceFlag.RUGDECOR:
                    retVal = 13;
                    break;
                case CostSourceFlag.PRICERIGHT:
                    retVal = 14;
                    break;
                case CostSourceFlag.GATEWAY:
                    retVal = 15;
                    break;
                case CostSourceFlag.SYSTEMADJ:
                    retVal = 16;
                    break;
                case CostSourceFlag.SYSTEMXADJ:
                    retVal = 17;
                    break;
                case CostSourceFlag.PIEIMPORT:
                    retVal = 18;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Produces a human-readable label for display. No method here parses these labels back
        /// into a flag, so only the integer overloads give a round trip.
        /// </summary>
        public static string Get_Verbose(CostSourceFlag value)
        {
            string retVal = "";

            switch (value)
            {
                // Several labels add spaces or a hyphen to the member name: ECOMMERCE shows as
                // "E-COMMERCE" and SYSTEMXADJ as "SYSTEM X-ADJ". MANUAL and GATEWAY keep their
                // names unchanged.
                case CostSourceFlag.MANUAL:
                    retVal = "MANUAL";
                    break;
                case CostSourceFlag.ECOMMERCE:
                    retVal = "E-COMMERCE";
                    break;
                case CostSourceFlag.PLIMPORT:
                    retVal = "PLIMPORT";
                    break;
                case CostSourceFlag.STANDARDIMP:
                    retVal = "STANDARD IMP";
                    break;
                case CostSourceFlag.ABBEYASSIST:
                    retVal = "ABBEY ASSIST";
                    break;
                case CostSourceFlag.FLOORCLUB:
                    retVal = "FLOOR CLUB";
                    break;
                case CostSourceFlag.FLOORSTOGO:
                    retVal = "FLOORS TO GO";
                    break;
                case CostSourceFlag.CARPETSPLUS:
                    retVal = "CARPETS PLUS";
                    break;
                case CostSourceFlag.CARPETLAND:
                    retVal = "CARPETLAND";
                    break;
                case CostSourceFlag.FLOORCOIMP:
                    retVal = "FLOORCO IMP";
                    break;
                case CostSourceFlag.SHAWIMP:
                    retVal = "SHAW IMP";
                    break;
                case CostSourceFlag.GCOIMP:
                    retVal = "GCO IMP";
                    break;
                case CostSourceFlag.RUGDECOR:
                    retVal = "RUG DECOR";
                    break;
                case CostSourceFlag.PRICERIGHT:
                    retVal = "PRICE RIGHT";
                    break;
                case CostSourceFlag.GATEWAY:
                    retVal = "GATEWAY";
                    break;
                case CostSourceFlag.SYSTEMADJ:
                    retVal = "SYSTEM ADJ";
                    break;
                case CostSourceFlag.SYSTEMXADJ:
                    retVal = "SYSTEM X-ADJ";
                    break;
                case CostSourceFlag.PIEIMPORT:
                    retVal = "PIE IMPORT";
                    break;
                // UNKNOWN has no case of its own and lands here together with any unlisted value,
                // giving the label "UNKNOWN".
                default:
                    retVal = "UNKNOWN";
                    break;
            }

            return retVal;
        }
    }
}
