/*
 * Converts three-letter packaging codes to ElementId103 members and back, using two mirror tables
 * of twelve entries each. A code read by Get(string) and written by Get(ElementId103) comes back
 * identical. Text not in the table, including lower-case, padded or null input, gives Unknown, and
 * Unknown or any member without a case gives the empty string. Adding a member needs a case in
 * both methods; otherwise it reads as Unknown or writes as "".
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId103Helper
    {
        public static ElementId103 Get( string value )
        {
            ElementId103 output = ElementId103.Unknown;
            switch (value)
            {
                case "BAG":
                    output = ElementId103.Bag;
                    break;
                case "BOT":
                    output = ElementId103.Bottle;
                    break;
                case "BOX":
                    output = ElementId103.Box;
                    break;
                // Bucket's code is "BXT", which is not taken from the member name, so it can only
                // be found through this table.
                case "BXT":
                    output = ElementId103.Bucket;
                    break;
                // Here "CAN" means Can. The same text means CanadianDollar in ElementId100Helper
                // and AbbreviatedColorName in ElementId750Helper, so the caller must choose the
                // helper that fits the field being read.
                case "CAN":
                    output = ElementId103.Can;
                    break;
                case "CAS":
                    output = ElementId103.Case;
                    break;
                case "CNT":
                    output = ElementId103.Container;
                    break;
                case "CTN":
                    output = ElementId103.Carton;
                    break;
                // In this table "PAL" is Pail, while ElementId738Helper reads the same text as
                // PatternLength.
                case "PAL":
                    output = ElementId103.Pail;
                    break;
                case "PCS":
                    output = ElementId103.Pieces;
                    break;
                case "PKG":
                    output = ElementId103.Package;
                    break;
                case "SPL":
                    output = ElementId103.Spool;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId103 value )
        {
            string output = "";
            switch (value)
            {
                case ElementId103.Bag:
                    output = "BAG";
                    break;
                case ElementId103.Bottle:
                    output = "BOT";
                    break;
                case ElementId103.Box:
                    output = "BOX";
                    break;
                case ElementId103.Bucket:
                    output = "BXT";
                    break;
                case ElementId103.Can:
                    output = "CAN";
                    break;
                case ElementId103.Case:
                    output = "CAS";
                    break;
                case ElementId103.Container:
                    output = "CNT";
                    break;
                case ElementId103.Carton:
                    output = "CTN";
                    break;
                case ElementId103.Pail:
                    output = "PAL";
                    break;
                case ElementId103.Pieces:
                    output = "PCS";
                    break;
                case ElementId103.Package:
                    output = "PKG";
                    break;
                case ElementId103.Spool:
                    output = "SPL";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
