/*
 * Converts Marital to "S", "M" or "H" and back, with Single as the fallback both ways; reading is
 * exact, so "m", null or any other text gives Single.
 */
namespace Zenlavo.Model.Flags
{
    public static class MaritalMethods
    {
        public static string MaritalToString(Marital marital)
        {
            switch (marital)
            {
                case Marital.Single:
                    return "S";
                case Marital.Married:
                    return "M";
                case Marital.HeadOfHouse:
                    return "H";
            }
            return "S";
        }

        public static Marital StringToMarital(string marital)
        {
            switch (marital)
            {
                case "S":
                    return Marital.Single;
                case "M":
                    return Marital.Married;
                case "H":
                    return Marital.HeadOfHouse;
            }
            return Marital.Single;
        }
    }
}
