/*
 * Converts EntryTypeFlag to and from a numeric code, and turns a list of flags into a list of
 * integer codes. The codes are 0, 1, 2, 5, 6 and 7; codes 3 and 4 are paired with no member.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Flags
{
    public static class EntryTypeHelper
    {
        public static EntryTypeFlag Get(int value)
        {
            // Manual is the preset, so an unlisted code such as 3, 4, 8 or -1 reads as Manual,
            // indistinguishable from a stored 1.
            EntryTypeFlag retVal = EntryTypeFlag.Manual;

            switch (value)
            {
                case 0:
                    retVal = EntryTypeFlag.Imported;
                    break;
                case 1:
                    retVal = EntryTypeFlag.Manual;
                    break;
                case 2:
                    retVal = EntryTypeFlag.ImportedXref;
                    break;
                case 5:
                    retVal = EntryTypeFlag.ECommerce;
                    break;
                case 6:
                    retVal = EntryTypeFlag.Gateway;
                    break;
                case 7:
                    retVal = EntryTypeFlag.ZENLAVOCreated;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns a byte although Get(int) reads an int; every code fits in a byte. A flag not
        /// listed becomes 0, which reads back as Imported, not Manual.
        /// </summary>
        public static byte Get(EntryTypeFlag value)
        {
            byte retVal = 0;

            switch (value)
            {
                case EntryTypeFlag.Imported:
                    retVal = 0;
                    break;
                case EntryTypeFlag.Manual:
                    retVal = 1;
                    break;
                case EntryTypeFlag.ImportedXref:
                    retVal = 2;
                    break;
                case EntryTypeFlag.ECommerce:
                    retVal = 5;
                    break;
                case EntryTypeFlag.Gateway:
                    retVal = 6;
                    break;
                case EntryTypeFlag.ZENLAVOCreated:
                    retVal = 7;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Keeps the input order and length, one integer per flag, duplicates included. A null list
        /// throws when the loop starts, and an empty list yields an empty list.
        /// </summary>
        public static List<int> ConvertEntryTypesToInts(List<EntryTypeFlag> entryTypes)
        {
            List<int> retVal = new List<int>();

            foreach (EntryTypeFlag curFlag in entryTypes)
            {
                // The byte from Get(EntryTypeFlag) widens to int implicitly before it is added.
                retVal.Add(Get(curFlag));
            }

            return retVal;
        }
    }
}
