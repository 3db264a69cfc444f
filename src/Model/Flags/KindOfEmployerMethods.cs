/*
 * Converts KindOfEmployer to one-letter codes and back, with NoneApply and "N" as the fallback
 * both ways. Reading upper-cases its argument, so "t" gives NonGovernment501C. The argument must
 * not be null, since ToUpper is called on it.
 */
namespace Zenlavo.Model.Flags
{
    public static class KindOfEmployerMethods
    {
        /// <summary>
        /// An enum value with no case here is stored as "N", so it reads back as NoneApply.
        /// </summary>
        public static string KindOfEmployerToString(KindOfEmployer kindOfEmployer)
        {
            switch (kindOfEmployer)
            {
                case KindOfEmployer.FederalGovernment:
                    return "F";
                case KindOfEmployer.StateOrLocalNon501C:
                    return "S";
                case KindOfEmployer.NonGovernment501C:
                    return "T";
                case KindOfEmployer.StateOrLocal501C:
                    return "Y";
                case KindOfEmployer.NoneApply:
                    return "N";
            }
            return "N";
        }

        public static KindOfEmployer StringToKindOfEmployer(string kindOfEmployerString)
        {
            switch (kindOfEmployerString.ToUpper())
            {
                case "F":
                    return KindOfEmployer.FederalGovernment;
                case "S":
                    return KindOfEmployer.StateOrLocalNon501C;
                case "T":
                    return KindOfEmployer.NonGovernment501C;
                case "Y":
                    return KindOfEmployer.StateOrLocal501C;
                case "N":
                    return KindOfEmployer.NoneApply;
            }
            return KindOfEmployer.NoneApply;
        }
    }
}
