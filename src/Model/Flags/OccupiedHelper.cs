/*
 * Converts Occupied to and from its byte flag, where 0 is No, 1 is Yes and any other byte is
 * Unknown. The AsBoolean overloads treat only Yes or the byte 1 as true.
 */
namespace Zenlavo.Model.Flags
{
    public static class OccupiedHelper
    {
        public static Occupied Get(byte flag)
        {
            if (flag == 0)
            {
                return Occupied.No;
            }
            else if (flag == 1)
            {
                return Occupied.Yes;
            }
            else
            {
                return Occupied.Unknown;
            }
        }

        public static byte Get(Occupied occupied)
        {
            if (occupied == Occupied.No)
            {
                return 0;
            }
            else if (occupied == Occupied.Yes)
            {
                return 1;
            }
            else
            {
                // Unknown writes as 2. Get(byte) reads 2 back as Unknown, as it does every byte
                // from 2 to 255.
                return 2;
            }
        }

        public static bool AsBoolean(byte flag)
        {
            return flag == 1;
        }

        public static bool AsBoolean(Occupied occupied)
        {
            return occupied == Occupied.Yes;
        }
    }
}
