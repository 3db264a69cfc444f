using System;
using System.Linq;
using System.Web;
using System.Text;


namespace Zenlavo.Utility
{
    /// <summary>
    /// Converts between an int holding colour bytes in BGR order and RRGGBB hex text.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Zero and negative values return an empty string, so black (0) cannot be written out.
        /// </summary>
        public static string IntToHexString(int hexInt)
        {
            string rv = "";

            //
            // C# (??) seems to like the BGR format so we
            // have to switch the BGR back to RGB
            //
            if (hexInt > 0)
            {
                // After reversing, b[3] is the lowest byte; for 0x00332211 the result is "112233".
                byte[] b = BitConverter.GetBytes(hexInt);
                Array.Reverse(b);
                rv = b[3].ToString("X2");
                rv += b[2].ToString("X2");
                rv += b[1].ToString("X2");
            }
            else
            {
                rv = "";
            }

            return rv;
        }

        /// <summary>
        /// Short input is padded on the right with '0', so "AB" is read as "AB0000"; text longer
        /// than six characters is cut to the first six.
        /// </summary>
        public static int HexStringToInt(string hexString)
        {
            int rv = 0;

            //
            // C# (??) seems to like the BGR format so we
            // have to switch the RGB string to BGR
            //
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                if (hexString.Length < 6)
                {
                    hexString = hexString.PadRight(6, '0');
                }

                string tmp0 = hexString.Substring(0, 2);
                string tmp1 = hexString.Substring(2, 2);

                // Swaps the first and last byte pairs, so "112233" gives 0x332211.
                rv = int.Parse(
                    hexString.Substring(4, 2) + tmp1 + tmp0,
                    System.Globalization.NumberStyles.HexNumber);
            }

            return rv;
        }
    }
}
