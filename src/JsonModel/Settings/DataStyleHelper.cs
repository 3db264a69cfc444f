/*
 * Maps a free-text style name to a DataStyle value by upper-casing it and matching it against a
 * fixed set of names. Anything it cannot match gives DataStyle.Unknown.
 */
namespace Zenlavo.JsonModel.Settings
{
    public static class DataStyleHelper
    {
        /// <summary>
        /// Matching ignores case because the input is upper-cased first, but spaces are not
        /// trimmed. So "Browse" gives DataStyle.Browse while " browse" stays Unknown.
        /// </summary>
        public static DataStyle Get(string style)
        {
            DataStyle retval = DataStyle.Unknown;

            // Null, empty and all-whitespace input skip the switch and return Unknown.
            if (!string.IsNullOrWhiteSpace(style))
            {
                switch (style.ToUpper())
                {
                    case "BROWSE":
                        retval = DataStyle.Browse;
                        break;
                    case "CHECK":
                        retval = DataStyle.Check;
                        break;
                    case "COMPOSITE":
                        retval = DataStyle.Composite;
                        break;
                    case "FONT":
                        retval = DataStyle.Font;
                        break;
                    case "INTEGER":
                        retval = DataStyle.Integer;
                        break;
                    case "LIST":
                        retval = DataStyle.List;
                        break;
                    case "RADIO":
                        retval = DataStyle.Radio;
                        break;
                    // REAL and DOUBLE both give DataStyle.Double; this is the only style with two
                    // accepted spellings.
                    case "REAL":
                    case "DOUBLE":
                        retval = DataStyle.Double;
                        break;
                    case "SCREEN":
                        retval = DataStyle.Screen;
                        break;
                    case "STRING":
                        retval = DataStyle.String;
                        break;
                    case "TEXT":
                        retval = DataStyle.Text;
                        break;
                    case "PATH":
                        retval = DataStyle.Path;
                        break;
                    case "FILE":
                        retval = DataStyle.File;
                        break;
                    case "TABLE":
                        retval = DataStyle.Table;
                        break;
                }
            }

            return retval;
        }
    }
}
