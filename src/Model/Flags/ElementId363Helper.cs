/*
 * Converts the codes "PDS", "POB" and "SOB" to ElementId363 members and back, using two mirror
 * switches. Comparison is exact and case-sensitive. Unmatched or null text reads as Unknown, and
 * Unknown or an unlisted member writes as the empty string.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId363Helper
    {
        public static ElementId363 Get( string value )
        {
            ElementId363 output = ElementId363.Unknown;
            switch ( value )
            {
                case "PDS":
                  output = ElementId363.ProductSpecification;
                    break;
                case "POB":
                    output = ElementId363.PrimaryObservation;
                    break;
                case "SOB":
                    output = ElementId363.SecondaryObservation;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId363 value )
        {
            // The empty string marks a member with no code, and Get(string) turns it back into
            // Unknown, so the pair stays consistent.
            string output = "";
            switch ( value )
            {
                case ElementId363.ProductSpecification:
                    output = "PDS";
                    break;
                case ElementId363.PrimaryObservation:
                    output = "POB";
                    break;
                case ElementId363.SecondaryObservation:
                    output = "SOB";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
