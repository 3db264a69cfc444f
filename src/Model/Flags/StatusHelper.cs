/*
 * Maps between bool and StatusFlag, with true meaning InActive and false meaning Active. The bool
 * therefore reads as an "inactive" flag, not an "active" one.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class StatusHelper
    {
        public static StatusFlag Get(bool value)
        {
            StatusFlag retVal = StatusFlag.Active;

            if (value == false)
            {
                retVal = StatusFlag.Active;
            }
            else
            {
                retVal = StatusFlag.InActive;
            }

            return retVal;
        }

        public static bool Get(StatusFlag value)
        {
            bool retVal = false;

            // A value other than Active or InActive is treated like Active and returns false.
            switch (value)
            {
                case StatusFlag.Active:
                    retVal = false;
                    break;
                case StatusFlag.InActive:
                    retVal = true;
                    break;
            }

            return retVal;
        }
    }
}
