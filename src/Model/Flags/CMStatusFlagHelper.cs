/*
 * Converts CMStatusFlag to and from its database byte, and offers an Active extension that treats
 * every status except Inactive, SystemGenerated included, as active.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CMStatusFlagHelper
    {
        public static bool Active(this CMStatusFlag status)
        {
            if (status == CMStatusFlag.Inactive)
                return false;

            return true;
        }

        public static byte ToDatabase(CMStatusFlag status)
        {
            // Writes the enum's raw underlying value. FromDatabase recognizes only 0x01 and 0x09
            // and reads every other byte as Active.
            return (byte)status;
        }

        public static CMStatusFlag FromDatabase(byte status)
        {
            if (status == 0x01)
                return CMStatusFlag.Inactive;

            if (status == 0x09)
                return CMStatusFlag.SystemGenerated;

            return CMStatusFlag.Active;
        }
    }
}
