/*
 * A language choice; English is zero and French is one, the same numbers T619Language uses.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum T5018LanguageChoice
    {
        English = 0,
        French = 1
    }
}
