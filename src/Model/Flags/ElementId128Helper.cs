/*
 * Maps the three ElementId128 members to their two-character codes "19", "6P" and "DM", and back.
 * "19" is compared as text, so a numeric-looking value must be passed exactly as written. Anything
 * else, null included, reads as Unknown, and Unknown writes as the empty string.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId128Helper
    {
        public static ElementId128 Get( string value )
        {
            ElementId128 output = ElementId128.Unknown;
            switch (value)
            {
                case "19":
                    output = ElementId128.Division;
                    break;
                case "6P":
                    output = ElementId128.GroupNumber;
                    break;
                case "DM":
                    output = ElementId128.AssociatedProduct;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId128 value )
        {
            // An empty result marks Unknown or any member without a code, and Get(string) turns it
            // back into Unknown.
            string output = "";
            switch (value)
            {
                case ElementId128.Division:
                    output = "19";
                    break;
                case ElementId128.GroupNumber:
                    output = "6P";
                    break;
                case ElementId128.AssociatedProduct:
                    output = "DM";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
