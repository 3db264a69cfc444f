/*
 * A report kind; Original is zero, so an unset value is Original.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum T619ReportType
    {
        Original = 0,
        Amended = 1
    }
}
