/*
 * Holds a color as separate red, green and blue bytes and converts it to and from a packed integer
 * whose low byte is red, then green, then blue (0x00BBGGRR), and to a "#RRGGBB" hex string. The
 * constructors start from white and then apply an integer, or an octal string parsed to one.
 * Equality and hashing both go through the packed integer, so two instances with the same three
 * bytes are equal.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.Model.Types
{
    public class Color
    {
        private byte _red;
        private byte _green;
        private byte _blue;

        public Color()
        {
            _red = 0xFF;
            _green = 0xFF;
            _blue = 0xFF;
        }

        /// <summary>
        /// Octal parsing means "377" becomes 255, which sets red to FF and leaves green and blue at
        /// 0; a non-octal digit makes Convert.ToInt32 throw.
        /// </summary>
        public Color(string zenlavoColor)
            : this()
        {
            // Convert Octal base as used by older Access objects
            this.ZenlavoColor = Convert.ToInt32(zenlavoColor, 8);
        }

        public Color(int zenlavoColor)
            : this()
        {
            this.ZenlavoColor = zenlavoColor;
        }

        public int ZenlavoColor
        {
            get
            {
                // Reversing {0, B, G, R} gives {R, G, B, 0}, which BitConverter reads low byte
                // first on little-endian hosts, so red=1, green=2, blue=3 yields 0x030201.
                byte[] buffer = new byte[] { 0x00, _blue, _green, _red };
                Array.Reverse(buffer);

                return BitConverter.ToInt32(buffer, 0);
            }
            set
            {
                // Zero or negative input resets to white instead of unpacking, so black cannot be
                // set through this property.
                if (value > 0)
                {
                    // GetBytes on 0x030201 gives {01, 02, 03, 00} on little-endian; after
                    // reversing, index 3 is red, 2 is green and 1 is blue, matching the getter.
                    byte[] buffer = BitConverter.GetBytes(value);
                    Array.Reverse(buffer);

                    _red = buffer[3];
                    _green = buffer[2];
                    _blue = buffer[1];
                }
                else
                {
                    _red = 0xFF;
                    _green = 0xFF;
                    _blue = 0xFF;
                }
            }
        }

        public byte Red
        {
            get
            {
                return _red;
            }
            set
            {
                _red = value;
            }
        }

        public byte Green
        {
            get
            {
                return _green;
            }
            set
            {
                _green = value;
            }
        }

        public byte Blue
        {
            get
            {
                return _blue;
            }
            set
            {
                _blue = value;
            }
        }

        public string WebColor
        {
            get
            {
                return "#" + _red.ToString("X2") + _green.ToString("X2") + _blue.ToString("X2");
            }
        }

        public override string ToString()
        {
            return this.WebColor;
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is Color && ((Color)obj).ZenlavoColor == this.ZenlavoColor;
        }

        public override int GetHashCode()
        {
            return this.ZenlavoColor.GetHashCode();
        }
    }
}
