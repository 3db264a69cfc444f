/*
 * Converts viewing rights to and from a stored byte. Only 0 is Private, and any nonzero byte reads
 * as Public.
 */
using System;
namespace Zenlavo.Model.Flags
{
    public static class ViewingRightsHelper
    {
        public static ViewingRights GetViewingRights(byte flag)
        {
            if (flag == 0)
                return ViewingRights.Private;
            else
                return ViewingRights.Public;
        }

        /// <summary>
        /// Any value other than Private, including Public or a cast value outside the enum, is
        /// written as 1.
        /// </summary>
        public static byte GetViewingRightsByte(ViewingRights viewingRights)
        {
            if (viewingRights == ViewingRights.Private)
                return 0;
            else
                return 1;
        }
    }
}
