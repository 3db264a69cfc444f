/*
 * Reads a numeric flag as YesNo: 0 is No, 1 is Yes, and 2 or any other value, negatives included,
 * is DontKnow. The byte overload widens to int and reuses the int mapping.
 */
namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Helper class to convert byte or int to YesNo.
    /// </summary>
    public static class YesNoHelper
    {
        public static YesNo GetValue(byte value)
        {
            return GetValue((int)value);
        }

        public static YesNo GetValue(int value)
        {
            switch (value)
            {
                case 0:
                    return YesNo.No;

                case 1:
                    return YesNo.Yes;

                case 2:
                default:
                    return YesNo.DontKnow;
            }
        }
    }
}
