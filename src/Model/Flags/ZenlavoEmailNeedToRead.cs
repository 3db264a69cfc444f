/*
 * Email read states 0 to 3; the zero default is Read.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ZenlavoEmailNeedToRead
    {
        Read = 0, NotRead = 1, Alerted = 2, Deleted = 3
    }
}
