/*
 * Extension and static helpers that split strings into fixed-length chunks or quoted comma lists,
 * format names and quotes, and increment alphanumeric codes. Increment walks the characters right
 * to left, using the private char Increment and IsMaxChar, and carries only past '9', 'Z' or
 * non-alphanumeric characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.Utility
{
    /// <summary>
    /// String Helpers
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Splits a Concatenated SQL "IN" String into a list of strings
        /// </summary>
        /// <param name="str"></param>
        /// <param name="splitLength"></param>
        /// <returns></returns>
        public static IEnumerable<string> Split(this string str, int splitLength)
        {
            List<string> result = new List<string>();
            try
            {
                if (!string.IsNullOrWhiteSpace(str) && splitLength > 0)
                {
                    // Only whole chunks are taken: "abcdefg" with splitLength 3 gives "abc" and
                    // "def", and the trailing "g" is dropped.
                    result = Enumerable.Range(0, str.Length / splitLength).Select(i => str.Substring(i * splitLength, splitLength)).ToList();
                }
            }
            catch (Exception)
            {
                // Catch All
                result = new List<string>();
            }

            return result;
        }

        public static List<string> SplitOnComma(string input)
        {
            List<string> result = new List<string>();
            if (!string.IsNullOrWhiteSpace(input))
            {
                // Each ',' separator becomes a pipe, so 'a','b' becomes 'a|b' and the outer quotes
                // are stripped below; commas not surrounded by quotes are not split.
                input = input.Replace("','","|").Trim();
                string[] vals = input.Split('|');
                if (vals.Length > 0)
                {
                    if ( vals[0].StartsWith("'"))
                    {
                        vals[0] = vals[0].Substring(1);
                    }
                    if (vals[vals.Length - 1].EndsWith("'"))
                    {
                        vals[vals.Length - 1] = vals[vals.Length - 1].Substring(0, vals[vals.Length - 1].Length - 1);
                    }
                    result = new List<string>(vals);
                }
            }
            return result;
        }

        public static string ConcatName(string inFirst, string inLast)
        {
            string result;
            // Gives "Last, First" when both parts are non-empty, otherwise whichever part is
            // present.
            if (inFirst.Length > 0 && inLast.Length > 0)
            {
                result = inLast + ", " + inFirst;
            }
            else
            {
                result = inLast + inFirst;
            }
            return result;
        }

        public static string WrapInQuotes(string inString)
        {
            return "\"" + inString + "\"";
        }

        /// <summary>
        /// Returns a string incremented by 1, skipping the letters A, E, I, K, O and U; lower case letters are treated as upper case letters for the purposes of increment.
        /// example "A1" returns "A2" and "A9" returns "B0".
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Increment(string str)
        {
            char[] chars = str.ToUpper().ToCharArray();
            // Lower case was upper-cased above. For "Z9", '9' becomes '0' and carries, then 'Z'
            // wraps to 'A', which is skipped to 'B', giving "B0" with no added character. Other
            // characters become spaces and pass the carry on.
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                char ch = chars[i];
                chars[i] = Increment(chars[i]);
                // Tests the original character, because a wrapped result cannot show whether a
                // carry is due.
                if (!IsMaxChar(ch) && char.IsLetterOrDigit(ch))
                {
                    break;
                }
            }
            return new string(chars);
        }

        private static char Increment(char ch)
        {
            char result = ' ';
            if (char.IsDigit(ch))
            {
                // For '9': (57 + 1 - 48) % 10 + 48 gives '0'.
                result = (char)((ch + 1 - (int)'0') % 10 + (int)'0');
            }
            else if (char.IsUpper(ch))
            {
                result = (char)((ch + 1 - (int)'A') % 26 + (int)'A');
            }

            // Skipped letters recurse to the next one, so 'D' gives 'F' and 'Z' gives 'B'.
            switch (result)
            {
                case 'A':
                case 'E':
                case 'I':
                case 'K':
                case 'O':
                case 'U':
                    result = Increment(result);
                    break;
            }
            return result;
        }

        private static bool IsMaxChar(char ch)
        {
            return (ch == '9' || ch == 'Z');
        }

    }
}
