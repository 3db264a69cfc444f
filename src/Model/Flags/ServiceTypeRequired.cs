/*
 * Three requirement levels; NotRequired is zero, so an unset value is NotRequired.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ServiceTypeRequired
    {
        NotRequired = 0,
        NewOrdersOnly = 1,
        AlwaysRequired = 2,
    }

}
