/*
 * Converts MeasureStatusFlag to and from a byte code, and gives a sentence describing each state.
 * The codes run 0 to 4 in the order NotCached, Cached, Insert, Update, Delete. Both numeric
 * overloads use the same pairs, so each listed flag survives a round trip through its byte.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class MeasureStatusHelper
    {
        public static MeasureStatusFlag Get(byte value)
        {
            // NotCached is preset, so codes 5 to 255 read as NotCached, the same result as a
            // stored 0.
            MeasureStatusFlag retval = MeasureStatusFlag.NotCached;

            switch (value)
            {
                case 0:
                    retval = MeasureStatusFlag.NotCached;
                    break;
                case 1:
                    retval = MeasureStatusFlag.Cached;
                    break;
                case 2:
                    retval = MeasureStatusFlag.Insert;
                    break;
                case 3:
                    retval = MeasureStatusFlag.Update;
                    break;
                case 4:
                    retval = MeasureStatusFlag.Delete;
                    break;
            }

            return retval;
        }

        public static byte Get(MeasureStatusFlag value)
        {
            // Any flag outside the five listed is written as 0 and reads back as NotCached.
            byte retval = 0;

            switch (value)
            {
                case MeasureStatusFlag.NotCached:
                    retval = 0;
                    break;
                case MeasureStatusFlag.Cached:
                    retval = 1;
                    break;
                case MeasureStatusFlag.Insert:
                    retval = 2;
                    break;
                case MeasureStatusFlag.Update:
                    retval = 3;
                    break;
                case MeasureStatusFlag.Delete:
                    retval = 4;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Returns descriptive text only; no method here turns the text back into a flag. An
        /// unlisted flag gives the empty string.
        /// </summary>
        public static string Get_Verbose(MeasureStatusFlag value)
        {
            string retVal = "";

            switch (value)
            {
                case MeasureStatusFlag.NotCached:
                    retVal = "Do Not Cache";
                    break;
                case MeasureStatusFlag.Cached:
                    retVal = "The product has been cached.";
                    break;
                case MeasureStatusFlag.Insert:
                    retVal = "The user has selected to cache the product; Add";
                    break;
                case MeasureStatusFlag.Update:
                    retVal = "The product is cached but some data as changed; Update";
                    break;
                case MeasureStatusFlag.Delete:
                    retVal = "The product should not longer be cached; Delete.";
                    break;
            }

            return retVal;
        }
    }
}
