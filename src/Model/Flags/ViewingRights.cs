/*
 * Private is zero, so an unset value is Private, not Public.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ViewingRights
    {
        Private = 0,
        Public = 1
    }
}
