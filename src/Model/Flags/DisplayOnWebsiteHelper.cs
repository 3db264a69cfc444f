/*
 * Converts DisplayOnWebsite to and from an integer code: 0 for DoNotDisplay, 1 for
 * DisplayWithoutStock and 2 for DisplayWithStock.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class DisplayOnWebsiteHelper
    {
        public static DisplayOnWebsite Get(int value)
        {
            DisplayOnWebsite retVal = DisplayOnWebsite.DoNotDisplay;

            // DoNotDisplay has no case of its own. It comes from the preset, which also covers
            // negative numbers and anything above 2.
            switch (value)
            {
                case 1:
                    retVal = DisplayOnWebsite.DisplayWithoutStock;
                    break;
                case 2:
                    retVal = DisplayOnWebsite.DisplayWithStock;
                    break;
            }

            return retVal;
        }

        public static int Get(DisplayOnWebsite value)
        {
            int retVal = 0;

            // DoNotDisplay, and any unlisted value, is written as 0 through the preset.
            switch (value)
            {
                case DisplayOnWebsite.DisplayWithoutStock:
                    retVal = 1;
                    break;
                case DisplayOnWebsite.DisplayWithStock:
                    retVal = 2;
                    break;
            }

            return retVal;
        }
    }
}
