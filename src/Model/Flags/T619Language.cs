/*
 * Has the same numbers as T5018LanguageChoice, but it is a separate type, so converting between
 * them needs a cast.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum T619Language
    {
        English = 0,
        French = 1
    }
}
