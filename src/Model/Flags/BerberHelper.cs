/*
 * Maps between bool and BerberTypeFlag in both directions: true is Yes and false is No.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BerberHelper
    {
        public static BerberTypeFlag Get(bool value)
        {
            BerberTypeFlag retVal = BerberTypeFlag.No;

            if (value == false)
            {
                retVal = BerberTypeFlag.No;
            }
            else
            {
                retVal = BerberTypeFlag.Yes;
            }

            return retVal;
        }

        public static bool Get(BerberTypeFlag value)
        {
            bool retVal = false;

            // An enum value other than No or Yes keeps the initial false, the same answer as No.
            switch (value)
            {
                case BerberTypeFlag.No:
                    retVal = false;
                    break;
                case BerberTypeFlag.Yes:
                    retVal = true;
                    break;
            }

            return retVal;
        }
    }
}
