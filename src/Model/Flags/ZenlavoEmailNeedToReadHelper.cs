/*
 * Casts ZenlavoEmailNeedToRead to and from a byte. The casts don't validate, so a byte with no
 * named member passes through as a raw enum value.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ZenlavoEmailNeedToReadHelper
    {
        public static byte ToDatabase(ZenlavoEmailNeedToRead needToRead)
        {
            return (byte)needToRead;
        }

        public static ZenlavoEmailNeedToRead ToFlag(byte needToRead)
        {
            return (ZenlavoEmailNeedToRead)needToRead;
        }
    }
}
