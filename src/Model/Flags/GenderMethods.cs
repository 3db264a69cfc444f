/*
 * Converts Gender to "M", "F" or "U" and back; unlisted values write "U", and reading upper-cases
 * a non-null string and sends any letter other than M or F to Unspecified.
 */
namespace Zenlavo.Model.Flags
{
    public static class GenderMethods
    {
        public static string GenderToString(Gender gender)
        {
            switch (gender)
            {
                case Gender.Male:
                    return "M";
                case Gender.Female:
                    return "F";
            }
            return "U";
        }

        public static Gender StringToGender(string genderString)
        {
            switch (genderString.ToUpper())
            {
                case "M":
                    return Gender.Male;
                case "F":
                    return Gender.Female;
                case "U":
                    return Gender.Unspecified;
            }
            return Gender.Unspecified;
        }
    }
}
