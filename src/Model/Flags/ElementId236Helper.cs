/*
 * Converts between ElementId236 and its codes "LPR" and "PRP", with one overload for each
 * direction. Only those two exact strings are recognised: other text, lower case and null give
 * Unknown. Unknown gives the empty string, so an unrecognised code survives a round trip only as
 * Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId236Helper
    {
        public static ElementId236 Get( string value )
        {
            ElementId236 output = ElementId236.Unknown;
            switch (value)
            {
                case "LPR":
                    output = ElementId236.ListPrice;
                    break;
                case "PRP":
                    output = ElementId236.PromotionalPrice;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId236 value )
        {
            string output = "";
            switch (value)
            {
                case ElementId236.ListPrice:
                    output = "LPR";
                    break;
                case ElementId236.PromotionalPrice:
                    output = "PRP";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
