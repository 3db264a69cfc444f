/*
 * Implicit values Low 0, Normal 1, High 2; the default is Low, not Normal.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ZenlavoMailPriority 
    {
        Low, Normal, High
    }

  
}
