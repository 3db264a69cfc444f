/*
 * Turns a PictureGroups value into its integer text, such as 4 becoming "4".
 */
using Zenlavo.Utility;

namespace Zenlavo.Model.Common.Attachments
{
    public static class PictureGroupsHelper
    {
        public static string ToDatabaseString(this PictureGroups pictureGroups)
        {
            return ((int)pictureGroups).ToString();
        }
    }
}
