/*
 * Search field choices numbered 0 to 11; None is zero, so an unset field holds None.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum SearchBy
    {
        None = 0,
        Name = 1,
        Number = 2,
        Phone = 3,
        Email = 4,
        Address = 5,
        State = 6,
        County = 7,
        Zip = 8,
        Estimate = 9,
        Project = 10,
        Model = 11
    }
}
