/*
 * Converts fcB2BUOMType units of measure to and from two-character codes such as "EA", "SF" and
 * "RL", and also gives a readable description for each unit. The three methods are parallel
 * switches over the same forty-three members: Get(string) reads a code, Get(fcB2BUOMType) writes
 * the same code back, and GetDesc gives display text. A code that is read and written back comes
 * out unchanged. Anything not listed, including lower-case, padded or null text, reads as Unknown,
 * and Unknown or an unlisted member gives the empty string from both string-returning methods.
 */
namespace Zenlavo.Model.Flags
{
    public static class fcB2BUOMHelper
    {
        public static fcB2BUOMType Get( string value )
        {
            // Left as Unknown when no case matches, which also covers null and empty text.
            fcB2BUOMType output = fcB2BUOMType.Unknown;
            switch (value)
            {
                // Codes are matched as exact, case-sensitive strings, and the digit-led codes
                // "1V", "37", "3G" and "3I" are text too. So "37" must arrive as those two
                // characters, and "1v" reads as Unknown.
                case "1V":
                    output = fcB2BUOMType.Slab;
                    break;
                case "37":
                    output = fcB2BUOMType.OuncesPerSquareFoot;
                    break;
                case "3G":
                    output = fcB2BUOMType.PoundsPerPiece;
                    break;
                case "3I":
                    output = fcB2BUOMType.KilogramsPerPiece;
                    break;
                // "BD" and "BO" differ only in the second letter yet give Bundle and Bottle, so a
                // one-character change in the input selects a different unit rather than Unknown.
                case "BD":
                    output = fcB2BUOMType.Bundle;
                    break;
                case "BO":
                    output = fcB2BUOMType.Bottle;
                    break;
                case "BG":
                    output = fcB2BUOMType.Bag;
                    break;
                case "BX":
                    output = fcB2BUOMType.Box;
                    break;
                // "CA" is Case and "CT" is Carton. They are separate members, so the two codes
                // never read as the same unit.
                case "CA":
                    output = fcB2BUOMType.Case;
                    break;
                // Here "CG" is Card, while ElementId750Helper reads the same text as ColorGroup.
                // Each helper is its own table, so the field being parsed decides which one to
                // call.
                case "CG":
                    output = fcB2BUOMType.Card;
                    break;
                case "CM":
                    output = fcB2BUOMType.Centimeter;
                    break;
                case "CT":
                    output = fcB2BUOMType.Carton;
                    break;
                case "EA":
                    output = fcB2BUOMType.Each;
                    break;
                // DecimalFeet has its own code, "EZ", distinct from Foot's "FT" and LinearFoot's
                // "LF", so the three stay separate members in both directions.
                case "EZ":
                    output = fcB2BUOMType.DecimalFeet;
                    break;
                case "FO":
                    output = fcB2BUOMType.FluidOunce;
                    break;
                case "FP":
                    output = fcB2BUOMType.PoundsPerSquareFoot;
                    break;
                case "FT":
                    output = fcB2BUOMType.Foot;
                    break;
                case "GA":
                    output = fcB2BUOMType.Gallon;
                    break;
                case "GE":
                    output = fcB2BUOMType.PoundsPerGallon;
                    break;
                case "GR":
                    output = fcB2BUOMType.Gram;
                    break;
                case "IN":
                    output = fcB2BUOMType.Inch;
                    break;
                // "GR", "KG" and "LB" name separate mass units. The helper only maps codes to
                // names and does not convert amounts between units.
                case "KG":
                    output = fcB2BUOMType.Kilogram;
                    break;
                case "LB":
                    output = fcB2BUOMType.Pound;
                    break;
                case "LF":
                    output = fcB2BUOMType.LinearFoot;
                    break;
                // Here "LM" is LinearMeter, but ElementId738Helper reads it as LengthMaximum.
                case "LM":
                    output = fcB2BUOMType.LinearMeter;
                    break;
                case "LT":
                    output = fcB2BUOMType.Liter;
                    break;
                case "ML":
                    output = fcB2BUOMType.Milliliter;
                    break;
                // Millimeter is "MM" and Meter is "MR". Only the exact codes listed here are
                // recognised, so a guessed code such as "ME" reads as Unknown.
                case "MM":
                    output = fcB2BUOMType.Millimeter;
                    break;
                case "MR":
                    output = fcB2BUOMType.Meter;
                    break;
                case "ON":
                    output = fcB2BUOMType.OuncesPerSquareYard;
                    break;
                // "PA" is Pail and "PL" is Pallet. The three-letter "PAL" that ElementId103Helper
                // uses for Pail is not accepted here and reads as Unknown.
                case "PA":
                    output = fcB2BUOMType.Pail;
                    break;
                case "PC":
                    output = fcB2BUOMType.Piece;
                    break;
                case "PK":
                    output = fcB2BUOMType.Package;
                    break;
                case "PL":
                    output = fcB2BUOMType.Pallet;
                    break;
                // "PT" and "QT" sit beside "GA", "LT", "ML" and "FO" as separate volume units,
                // with no relation computed between them.
                case "PT":
                    output = fcB2BUOMType.Pint;
                    break;
                case "QT":
                    output = fcB2BUOMType.Quart;
                    break;
                case "RL":
                    output = fcB2BUOMType.Roll;
                    break;
                case "SF":
                    output = fcB2BUOMType.SquareFoot;
                    break;
                case "SH":
                    output = fcB2BUOMType.Sheet;
                    break;
                case "SM":
                    output = fcB2BUOMType.SquareMeter;
                    break;
                // "ST" is Set and "SY" is SquareYard, while "SF" and "SM" above give the other
                // area units, SquareFoot and SquareMeter.
                case "ST":
                    output = fcB2BUOMType.Set;
                    break;
                case "SY":
                    output = fcB2BUOMType.SquareYard;
                    break;
                // "TC" is the last listed code. Any other text, such as "EACH" or "ea", reaches
                // the default and stays Unknown.
                case "TC":
                    output = fcB2BUOMType.Truckload;
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string Get( fcB2BUOMType value )
        {
            // Empty when the member has no case, such as Unknown. Get(string) turns "" back into
            // Unknown, so writing and rereading an unknown unit keeps it Unknown.
            string output = "";
            switch (value)
            {
                // Each case must give the code that Get(string) maps to this member; otherwise a
                // unit written out here would read back as another unit or as Unknown. For
                // example, Roll writes "RL" and "RL" reads as Roll.
                case fcB2BUOMType.Slab:
                    output = "1V";
                    break;
                case fcB2BUOMType.OuncesPerSquareFoot:
                    output = "37";
                    break;
                case fcB2BUOMType.PoundsPerPiece:
                    output = "3G";
                    break;
                case fcB2BUOMType.KilogramsPerPiece:
                    output = "3I";
                    break;
                case fcB2BUOMType.Bundle:
                    output = "BD";
                    break;
                // Bag and Bottle are in the opposite order from Get(string). Order has no effect,
                // because C# allows each member only one case label.
                case fcB2BUOMType.Bag:
                    output = "BG";
                    break;
                case fcB2BUOMType.Bottle:
                    output = "BO";
                    break;
                case fcB2BUOMType.Box:
                    output = "BX";
                    break;
                case fcB2BUOMType.Case:
                    output = "CA";
                    break;
                case fcB2BUOMType.Card:
                    output = "CG";
                    break;
                case fcB2BUOMType.Centimeter:
                    output = "CM";
                    break;
                case fcB2BUOMType.Carton:
                    output = "CT";
                    break;
                case fcB2BUOMType.Each:
                    output = "EA";
                    break;
                case fcB2BUOMType.DecimalFeet:
                    output = "EZ";
                    break;
                case fcB2BUOMType.FluidOunce:
                    output = "FO";
                    break;
                case fcB2BUOMType.PoundsPerSquareFoot:
                    output = "FP";
                    break;
                case fcB2BUOMType.Foot:
                    output = "FT";
                    break;
                case fcB2BUOMType.Gallon:
                    output = "GA";
                    break;
                case fcB2BUOMType.PoundsPerGallon:
                    output = "GE";
                    break;
                case fcB2BUOMType.Gram:
                    output = "GR";
                    break;
                case fcB2BUOMType.Inch:
                    output = "IN";
                    break;
                case fcB2BUOMType.Kilogram:
                    output = "KG";
                    break;
                case fcB2BUOMType.Pound:
                    output = "LB";
                    break;
                case fcB2BUOMType.LinearFoot:
                    output = "LF";
                    break;
                case fcB2BUOMType.LinearMeter:
                    output = "LM";
                    break;
                case fcB2BUOMType.Liter:
                    output = "LT";
                    break;
                case fcB2BUOMType.Milliliter:
                    output = "ML";
                    break;
                case fcB2BUOMType.Millimeter:
                    output = "MM";
                    break;
                case fcB2BUOMType.Meter:
                    output = "MR";
                    break;
                case fcB2BUOMType.OuncesPerSquareYard:
                    output = "ON";
                    break;
                case fcB2BUOMType.Pail:
                    output = "PA";
                    break;
                case fcB2BUOMType.Piece:
                    output = "PC";
                    break;
                case fcB2BUOMType.Package:
                    output = "PK";
                    break;
                case fcB2BUOMType.Pallet:
                    output = "PL";
                    break;
                case fcB2BUOMType.Pint:
                    output = "PT";
                    break;
                case fcB2BUOMType.Quart:
                    output = "QT";
                    break;
                case fcB2BUOMType.Roll:
                    output = "RL";
                    break;
                case fcB2BUOMType.SquareFoot:
                    output = "SF";
                    break;
                case fcB2BUOMType.Sheet:
                    output = "SH";
                    break;
                case fcB2BUOMType.SquareMeter:
                    output = "SM";
                    break;
                case fcB2BUOMType.Set:
                    output = "ST";
                    break;
                case fcB2BUOMType.SquareYard:
                    output = "SY";
                    break;
                case fcB2BUOMType.Truckload:
                    output = "TC";
                    break;
                default:
                    break;
            }
            return output;
        }

        public static string GetDesc( fcB2BUOMType value )
        {
            // Same fallback as Get(fcB2BUOMType): Unknown, or a member without a case, gives "".
            string output = "";
            switch (value)
            {
                // Descriptions are for display only, and Get(string) does not accept them back. So
                // "Each" reads as Unknown, while "EA" reads as Each, and GetDesc(Each) gives
                // "Each".
                case fcB2BUOMType.Slab:
                    output = "Slab";
                    break;
                case fcB2BUOMType.OuncesPerSquareFoot:
                    output = "Ounces Per Square Foot";
                    break;
                case fcB2BUOMType.PoundsPerPiece:
                    output = "Pounds Pe rPiece";
                    break;
                case fcB2BUOMType.KilogramsPerPiece:
                    output = "Kilograms Per Piece";
                    break;
                case fcB2BUOMType.Bundle:
                    output = "Bundle";
                    break;
                case fcB2BUOMType.Bag:
                    output = "Bag";
                    break;
                case fcB2BUOMType.Bottle:
                    output = "Bottle";
                    break;
                case fcB2BUOMType.Box:
                    output = "Box";
                    break;
                case fcB2BUOMType.Case:
                    output = "Case";
                    break;
                case fcB2BUOMType.Card:
                    output = "Card";
                    break;
                case fcB2BUOMType.Centimeter:
                    output = "Centimeter";
                    break;
                case fcB2BUOMType.Carton:
                    output = "Carton";
                    break;
                case fcB2BUOMType.Each:
                    output = "Each";
                    break;
                case fcB2BUOMType.DecimalFeet:
                    output = "Decimal Feet";
                    break;
                case fcB2BUOMType.FluidOunce:
                    output = "Fluid Ounce";
                    break;
                case fcB2BUOMType.PoundsPerSquareFoot:
                    output = "Pounds Per Square Foot";
                    break;
                case fcB2BUOMType.Foot:
                    output = "Foot";
                    break;
                case fcB2BUOMType.Gallon:
                    output = "Gallon";
                    break;
                case fcB2BUOMType.PoundsPerGallon:
                    output = "Pounds Per Gallon";
                    break;
                case fcB2BUOMType.Gram:
                    output = "Gram";
                    break;
                case fcB2BUOMType.Inch:
                    output = "Inch";
                    break;
                case fcB2BUOMType.Kilogram:
                    output = "Kilogram";
                    break;
                case fcB2BUOMType.Pound:
                    output = "Pound";
                    break;
                case fcB2BUOMType.LinearFoot:
                    output = "Linear Foot";
                    break;
                case fcB2BUOMType.LinearMeter:
                    output = "Linear Meter";
                    break;
                case fcB2BUOMType.Liter:
                    output = "Liter";
                    break;
                case fcB2BUOMType.Milliliter:
                    output = "Milliliter";
                    break;
                case fcB2BUOMType.Millimeter:
                    output = "Millimeter";
                    break;
                case fcB2BUOMType.Meter:
                    output = "Meter";
                    break;
                case fcB2BUOMType.OuncesPerSquareYard:
                    output = "Ounces Per Square Yard";
                    break;
                case fcB2BUOMType.Pail:
                    output = "Pail";
                    break;
                case fcB2BUOMType.Piece:
                    output = "Piece";
                    break;
                case fcB2BUOMType.Package:
                    output = "Package";
                    break;
                case fcB2BUOMType.Pallet:
                    output = "Pallet";
                    break;
                case fcB2BUOMType.Pint:
                    output = "Pint";
                    break;
                case fcB2BUOMType.Quart:
                    output = "Quart";
                    break;
                case fcB2BUOMType.Roll:
                    output = "Roll";
                    break;
                case fcB2BUOMType.SquareFoot:
                    output = "Square Foot";
                    break;
                case fcB2BUOMType.Sheet:
                    output = "Sheet";
                    break;
                case fcB2BUOMType.SquareMeter:
                    output = "Square Meter";
                    break;
                case fcB2BUOMType.Set:
                    output = "Set";
                    break;
                case fcB2BUOMType.SquareYard:
                    output = "Square Yard";
                    break;
                // Truckload is the last of the forty-three units in all three switches. A new unit
                // needs a case here, in Get(string) and in Get(fcB2BUOMType); otherwise its
                // description comes out empty.
                case fcB2BUOMType.Truckload:
                    output = "Truckload";
                    break;
                default:
                    break;
            }
            return output;
        }

    }
}
