/*
 * Holds a font's name, style, size, six-hex-digit colour text and underline and strike-out flags,
 * read from a '|'-separated string of name, size, colour integer and style bits. The string
 * constructor chains to the parameterless one for Courier New, size 10, Regular and "000000". It
 * overwrites these defaults only when the string has exactly four parts. Read-only properties
 * expose the fields as JSON properties.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Linq;
using System.Text;

using Newtonsoft.Json;

namespace Zenlavo.Model.Types
{
    [JsonObject]
    public class Font
    {
        private string _name;
        private FontStyle _style;
        private int _size;
        private string _color;
        private bool _strikeOut;
        private bool _underline;

        [JsonConstructor]
        internal Font()
        {
            _name = "Courier New";
            _style = FontStyle.Regular;
            _size = 10;
            _color = "000000";
            _strikeOut = false;
            _underline = false;
        }

        internal Font(string fontString) : this()
        {
            if (!string.IsNullOrWhiteSpace(fontString))
            {
                string[] font = fontString.Split('|');
                // Any other field count keeps every default.
                if (font.Length == 4)
                {
                    _name = font[0].Trim();
                    // 10 is the fallback given to ConvertType for the size field.
                    _size = Utilities.ConvertType<int>(font[1], 10);
                    int val = Utilities.ConvertType<int>(font[2], 0);
                    // A colour of 0 keeps "000000"; otherwise only the three low bytes are used
                    // and the highest byte is dropped.
                    if (val != 0)
                    {
                        // Bytes are reversed so that bytes[3] holds the lowest byte; hex digits
                        // are padded to two per byte, so 0x0A0B0C becomes "0C0B0A".
                        byte[] bytes = BitConverter.GetBytes(val);
                        Array.Reverse(bytes);
                        _color = bytes[3].ToString("X2");
                        _color += bytes[2].ToString("X2");
                        _color += bytes[1].ToString("X2");
                    }
                    else
                    {
                        _color = "000000";
                    }

                    // 400 is the fallback for the style field. It shares only some bits with
                    // 0x2BC, so the style stays Regular.
                    int styleVal = Utilities.ConvertType<int>(font[3], 400);
                    
                    // Bold needs every bit of 0x2BC, so 700 (0x2BC) sets it. The italic bit then
                    // turns Bold into BoldItalic or Regular into Italic, so 0x2BC | 0x1000 gives
                    // BoldItalic.
                    if ((styleVal & 0x000002BC) == 0x000002BC)
                    {
                        _style = FontStyle.Bold;
                    }
                    if ((styleVal & 0x00001000) == 0x00001000)
                    {
                        if (_style == FontStyle.Regular)
                        {
                            _style = FontStyle.Italic;
                        }
                        else
                        {
                            _style = FontStyle.BoldItalic;
                        }
                    }
                    if ((styleVal & 0x00002000) == 0x00002000)
                    {
                        _underline = true;
                    }
                    if ((styleVal & 0x00004000) == 0x00004000)
                    {
                        _strikeOut = true;
                    }
                }
            }
        }

        [JsonProperty]
        public string Name
        {
            get { return _name; }
        }

        [JsonProperty]
        public FontStyle Style
        {
            get { return _style; }
        }

        [JsonProperty]
        public int Size
        {
            get { return _size; }
        }

        [JsonProperty]
        public string Color
        {
            get { return _color; }
        }

        [JsonProperty]
        public bool StrikeOut
        {
            get { return _strikeOut; }
        }

        [JsonProperty]
        public bool Underline
        {
            get { return _underline; }
        }

        /// <summary>
        /// Only the name appears in text; style, size and colour are omitted.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
