using System;

namespace Zenlavo.Model.Flags
{
    public static class RecurringEntryPostTypeHelper
    {
        /// <summary>
        /// Codes 0 to 2 are no limit, frequency and amount. Other codes give Unknown.
        /// </summary>
        public static RecurringEntryPostType Get(int inValue)
        {
            RecurringEntryPostType result = RecurringEntryPostType.Unknown;

            switch (inValue)
            {
                case 0:
                    result = RecurringEntryPostType.NoLimit;
                    break;
                case 1:
                    result = RecurringEntryPostType.Frequency;
                    break;
                case 2:
                    result = RecurringEntryPostType.Amount;
                    break;
            }

            return result;
        }

        public static int Get(RecurringEntryPostType inValue)
        {
            // This writes the enum's underlying number, so the enum values must stay 0, 1 and 2 to
            // match the reader.
            return (int)inValue;
        }
    }
}
