/*
 * Converts between a boolean and CutSquareFlag. Only true maps to Yes and only Yes maps back to
 * true.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CutSquareHelper
    {
        public static CutSquareFlag Get(bool value)
        {
            // A bool has only two values, so both branches below set the result. This starting No
            // is never what comes back.
            CutSquareFlag result = CutSquareFlag.No;

            if(value == false)
            {
                result = CutSquareFlag.No;
            }
            else
            {
                result = CutSquareFlag.Yes;
            }

            return result;
        }

        public static bool Get(CutSquareFlag value)
        {
            bool result = false;

            // Unknown, No and any cast value outside the enum all return false. A flag of Unknown
            // therefore becomes No when it goes through both conversions.
            switch(value)
            {
                case CutSquareFlag.Unknown:
                    result = false;
                    break;
                case CutSquareFlag.Yes:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }
    }
}
