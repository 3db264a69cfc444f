/*
 * Choices for posting provider hours, 1 to 5; zero matches no member.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum PostProviderHoursValue
    {
        Never = 1,
        HourlyOnly = 2,
        Always = 3,
        FromMobile = 4,
        Overtime = 5,
    }
}
