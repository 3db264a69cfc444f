/*
 * Converts WasteRotationFlag to and from an integer code: None 0, Allow 1, DoNotAllow 2, NoReuse
 * 3.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class WasteRotationHelper
    {
        public static WasteRotationFlag Get(int value)
        {
            // None is preset, so negative numbers and codes above 3 read as None, the same as a
            // stored 0.
            WasteRotationFlag retVal = WasteRotationFlag.None;

            switch (value)
            {
                case 0:
                    retVal = WasteRotationFlag.None;
                    break;
                case 1:
                    retVal = WasteRotationFlag.Allow;
                    break;
                case 2:
                    retVal = WasteRotationFlag.DoNotAllow;
                    break;
                case 3:
                    retVal = WasteRotationFlag.NoReuse;
                    break;
            }

            return retVal;
        }

        public static int Get(WasteRotationFlag value)
        {
            // An unlisted flag is written as 0 and so reads back as None.
            int retVal = 0;

            switch (value)
            {
                case WasteRotationFlag.None:
                    retVal = 0;
                    break;
                case WasteRotationFlag.Allow:
                    retVal = 1;
                    break;
                case WasteRotationFlag.DoNotAllow:
                    retVal = 2;
                    break;
                case WasteRotationFlag.NoReuse:
                    retVal = 3;
                    break;
            }

            return retVal;
        }
    }
}
