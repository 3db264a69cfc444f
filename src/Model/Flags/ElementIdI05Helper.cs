/*
 * Converts ElementIdI05 members to and from their two-character codes: "01", "02", "07", "12",
 * "14" and "ZZ". The digit codes are compared as text with their leading zeros, so "1" or "7"
 * reads as Unknown rather than Duns or GLN. Text with no case, including null, gives Unknown, and
 * Unknown or an unlisted member gives the empty string, which reads back as Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementIdI05Helper
    {
        public static ElementIdI05 Get( string value )
        {
            ElementIdI05 output = ElementIdI05.Unknown;
            switch (value)
            {
                case "01":
                    output = ElementIdI05.Duns;
                    break;
                case "02":
                    output = ElementIdI05.SCAC;
                    break;
                case "07":
                    output = ElementIdI05.GLN;
                    break;
                case "12":
                    output = ElementIdI05.Phone;
                    break;
                case "14":
                    // DunsPlusSuffix has its own code, "14", separate from Duns's "01", so the two
                    // round-trip as distinct members.
                    output = ElementIdI05.DunsPlusSuffix;
                    break;
                case "ZZ":
                    output = ElementIdI05.MutuallyDefined;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementIdI05 value )
        {
            string output = "";
            switch ( value )
            {
                case ElementIdI05.Duns:
                    output = "01";
                    break;
                case ElementIdI05.SCAC:
                    output = "02";
                    break;
                case ElementIdI05.GLN:
                    output = "07";
                    break;
                case ElementIdI05.Phone:
                    output = "12";
                    break;
                case ElementIdI05.DunsPlusSuffix:
                    output = "14";
                    break;
                case ElementIdI05.MutuallyDefined:
                    output = "ZZ";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
