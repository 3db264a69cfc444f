/*
 * Converts ElementId374 members to and from their code strings; five are three digits and one,
 * "PDA", is alphabetic. The digit codes are compared as strings, so the leading zeros in "007",
 * "015" and "016" must be present: "7" or "15" gives Unknown. Unknown and any unlisted member
 * write as the empty string, which reads back as Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId374Helper
    {
        public static ElementId374 Get( string value )
        {
            ElementId374 output = ElementId374.Unknown;
            switch (value)
            {
                case "197":
                    output = ElementId374.End;
                    break;
                case "PDA":
                    output = ElementId374.Discontinued;
                    break;
                case "007":
                    output = ElementId374.Effective;
                    break;
                case "015":
                    output = ElementId374.PromotionStart;
                    break;
                case "016":
                    output = ElementId374.PromotionEnd;
                    break;
                case "433":
                    output = ElementId374.Removed;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId374 value )
        {
            // Returning "" rather than a code keeps Unknown from being written out as one of the
            // real codes below; Get(string) maps "" back to Unknown.
            string output = "";
            switch (value)
            {
                case ElementId374.End:
                    output = "197";
                    break;
                case ElementId374.Discontinued:
                    output = "PDA";
                    break;
                case ElementId374.Effective:
                    output = "007";
                    break;
                case ElementId374.PromotionStart:
                    output = "015";
                    break;
                case ElementId374.PromotionEnd:
                    output = "016";
                    break;
                case ElementId374.Removed:
                    output = "433";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
