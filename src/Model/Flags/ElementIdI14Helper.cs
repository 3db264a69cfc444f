/*
 * Maps the single letters "T" and "P" to ElementIdI14's Test and Production, and back. Matching is
 * case-sensitive, so "t" or "p" reads as Unknown, as do null and empty text; Unknown writes as the
 * empty string.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementIdI14Helper
    {
        public static ElementIdI14 Get( string value )
        {
            ElementIdI14 output = ElementIdI14.Unknown;
            switch (value)
            {
                case "T":
                    output = ElementIdI14.Test;
                    break;
                case "P":
                    output = ElementIdI14.Production;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementIdI14 value )
        {
            // Stays empty for Unknown, so no letter is written when the value is not known.
            string output = "";
            switch (value)
            {
                case ElementIdI14.Test:
                    output = "T";
                    break;
                case ElementIdI14.Production:
                    output = "P";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
