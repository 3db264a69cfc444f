/*
 * Converts between ElementId738 members and their two- or three-letter codes, using mirror
 * switches with fifteen cases each. A code read by Get(string) and written back by
 * Get(ElementId738) comes out unchanged. Text not listed, whether lower case, padded or null,
 * reads as Unknown, and Unknown or an unlisted member writes as the empty string. New members need
 * a case in both switches to survive a round trip.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId738Helper
    {
        public static ElementId738 Get( string value )
        {
            ElementId738 output = ElementId738.Unknown;
            switch ( value )
            {
                case "B1":
                    output = ElementId738.BaseNumber;
                    break;
                case "HT":
                    output = ElementId738.Height;
                    break;
                // "LM" and "LN" differ by one letter but give different members, LengthMaximum and
                // Length. The same holds for "WM" and "WD" below.
                case "LM":
                    output = ElementId738.LengthMaximum;
                    break;
                case "LN":
                    output = ElementId738.Length;
                    break;
                case "TH":
                    output = ElementId738.Thickness;
                    break;
                // Here "WD" is Width, while ElementId750Helper reads "WD" as WarrantyDescription.
                // The helpers are independent tables, so a code means whatever the chosen helper
                // says.
                case "WD":
                    output = ElementId738.Width;
                    break;
                case "WM":
                    output = ElementId738.WidthMaximum;
                    break;
                case "WT":
                    output = ElementId738.Weight;
                    break;
                // The codes from here on are three letters, while those above are two. Both
                // lengths go through the same exact string comparison, and no padding or trimming
                // is applied.
                case "COV":
                    output = ElementId738.Coverage;
                    break;
                case "FAW":
                    output = ElementId738.FaceWeight;
                    break;
                // Here "PAL" is PatternLength, but ElementId103Helper reads it as Pail.
                case "PAL":
                    output = ElementId738.PatternLength;
                    break;
                case "PAW":
                    output = ElementId738.PatterWidth;
                    break;
                case "SHW":
                    output = ElementId738.ShippingWeight;
                    break;
                case "SLU":
                    output = ElementId738.SellingUnit;
                    break;
                case "VOL":
                    output = ElementId738.Volume;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId738 value )
        {
            // The empty string stands for Unknown or any member without a case below, and reads
            // back as Unknown.
            string output = "";
            switch ( value )
            {
                case ElementId738.BaseNumber:
                    output = "B1";
                    break;
                case ElementId738.Height:
                    output = "HT";
                    break;
                case ElementId738.LengthMaximum:
                    output = "LM";
                    break;
                case ElementId738.Length:
                    output = "LN";
                    break;
                case ElementId738.Thickness:
                    output = "TH";
                    break;
                case ElementId738.Width:
                    output = "WD";
                    break;
                case ElementId738.WidthMaximum:
                    output = "WM";
                    break;
                case ElementId738.Weight:
                    output = "WT";
                    break;
                case ElementId738.Coverage:
                    output = "COV";
                    break;
                case ElementId738.FaceWeight:
                    output = "FAW";
                    break;
                case ElementId738.PatternLength:
                    output = "PAL";
                    break;
                case ElementId738.PatterWidth:
                    output = "PAW";
                    break;
                case ElementId738.ShippingWeight:
                    output = "SHW";
                    break;
                case ElementId738.SellingUnit:
                    output = "SLU";
                    break;
                case ElementId738.Volume:
                    output = "VOL";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
