/*
 * Casts ZenlavoMailPriority to and from int; an int with no named member becomes that raw enum
 * value unchecked.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ZenlavoMailPriorityHelper
    {
        public static int ToDatabase(ZenlavoMailPriority priority)
        {
            return (int)priority;
        }

        public static ZenlavoMailPriority ToFlag(int priority)
        {
            return (ZenlavoMailPriority)priority;
        }
    }
}
