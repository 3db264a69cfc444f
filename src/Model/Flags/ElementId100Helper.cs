/*
 * Translates three-letter currency codes to the ElementId100 enum and back, using two mirror
 * switches that must be kept in step. Matching is exact and case-sensitive, so "usd" or a padded "
 * USD" gives Unknown, and null also falls to the default. Unknown, or an unlisted member, becomes
 * the empty string, which reads back as Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId100Helper
    {
        public static ElementId100 Get( string value )
        {
            ElementId100 output = ElementId100.Unknown;
            switch (value)
            {
                case "USD":
                    output = ElementId100.USDollar;
                    break;
                // CanadianDollar uses the text "CAN" in both directions, so a round trip keeps it;
                // any other spelling reads as Unknown.
                case "CAN":
                    output = ElementId100.CanadianDollar;
                    break;
                case "AUD":
                    output = ElementId100.AustralianDollar;
                    break;
                case "EUR":
                    output = ElementId100.Euro;
                    break;
                case "GBP":
                    output = ElementId100.BritishPound;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId100 value )
        {
            string output = "";
            switch (value)
            {
                case ElementId100.USDollar:
                    output = "USD";
                    break;
                case ElementId100.CanadianDollar:
                    output = "CAN";
                    break;
                case ElementId100.AustralianDollar:
                    output = "AUD";
                    break;
                case ElementId100.Euro:
                    output = "EUR";
                    break;
                case ElementId100.BritishPound:
                    output = "GBP";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
