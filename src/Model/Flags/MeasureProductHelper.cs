/*
 * Converts between byte codes 0 and 1 and No/Yes members: bytes go to MeasureProductFlag, and
 * CutSquareFlag values go to bytes.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class MeasureProductHelper
    {
        public static MeasureProductFlag Get(byte value)
        {
            MeasureProductFlag retVal = MeasureProductFlag.No;

            // Any byte other than 0 or 1 keeps the preset No.
            switch (value)
            {
                case 0:
                    retVal = MeasureProductFlag.No;
                    break;
                case 1:
                    retVal = MeasureProductFlag.Yes;
                    break;
            }

            return retVal;
        }

        public static byte Get(CutSquareFlag value)
        {
            byte retVal = 0;

            // A CutSquareFlag value other than No or Yes is written as 0.
            switch (value)
            {
                case CutSquareFlag.No:
                    retVal = 0;
                    break;
                case CutSquareFlag.Yes:
                    retVal = 1;
                    break;
            }

            return retVal;
        }
    }
}
