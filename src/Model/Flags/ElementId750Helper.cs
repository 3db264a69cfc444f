/*
 * Translates ElementId750 members to and from their code strings, a mix of two-digit, two-letter
 * and three-letter codes, using two mirror switches of twelve cases each. Lookups are exact string
 * matches: "12" and "78" are text, not numbers, and lower-case, padded or null input reads as
 * Unknown. Unknown and unlisted members write as the empty string, which reads back as Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ElementId750Helper
    {
        public static ElementId750 Get( string value )
        {
            ElementId750 output = ElementId750.Unknown;
            switch (value)
            {
                case "12":
                    output = ElementId750.ExpandedProductDescription;
                    break;
                case "78":
                    output = ElementId750.PatternDescription;
                    break;
                case "CN":
                    output = ElementId750.CollectionName;
                    break;
                case "LA":
                    output = ElementId750.LabelName;
                    break;
                // Here "WD" is WarrantyDescription, while ElementId738Helper reads the same text
                // as Width.
                case "WD":
                    output = ElementId750.WarrantyDescription;
                    break;
                case "MAC":
                    output = ElementId750.MaterialClassification;
                    break;
                case "PRC":
                    output = ElementId750.PrimaryComponent;
                    break;
                case "TRN":
                    output = ElementId750.TradeName;
                    break;
                // C# rejects duplicate case labels, so each code here maps to a single member. The
                // reverse switch below must be kept in step by hand, so that "35" and Color, for
                // example, stay paired both ways.
                case "35":
                    output = ElementId750.Color;
                    break;
                case "73":
                    output = ElementId750.ColorDescription;
                    break;
                case "CG":
                    output = ElementId750.ColorGroup;
                    break;
                // In this table "CAN" is AbbreviatedColorName, while ElementId103Helper and
                // ElementId100Helper read the same text as Can and CanadianDollar.
                case "CAN":
                    output = ElementId750.AbbreviatedColorName;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( ElementId750 value )
        {
            // Stays empty when the member has no case, and Get(string) turns that back into
            // Unknown.
            string output = "";
            switch (value)
            {
                case ElementId750.ExpandedProductDescription:
                    output = "12";
                    break;
                case ElementId750.PatternDescription:
                    output = "78";
                    break;
                case ElementId750.CollectionName:
                    output = "CN";
                    break;
                case ElementId750.LabelName:
                    output = "LA";
                    break;
                case ElementId750.WarrantyDescription:
                    output = "WD";
                    break;
                case ElementId750.MaterialClassification:
                    output = "MAC";
                    break;
                case ElementId750.PrimaryComponent:
                    output = "PRC";
                    break;
                case ElementId750.TradeName:
                    output = "TRN";
                    break;
                case ElementId750.Color:
                    output = "35";
                    break;
                case ElementId750.ColorDescription:
                    output = "73";
                    break;
                case ElementId750.ColorGroup:
                    output = "CG";
                    break;
                case ElementId750.AbbreviatedColorName:
                    output = "CAN";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
