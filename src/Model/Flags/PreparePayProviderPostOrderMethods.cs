/*
 * Gives the one-letter code for the three PreparePayProviderPostOrder choices: A for available
 * slots, T for top slots and B for bottom slots. Any other value returns the empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PreparePayProviderPostOrderMethods
    {
        public static string PreparePayProviderPostOrderToString(PreparePayProviderPostOrder value)
        {
            string val = "";
            switch (value)
            {
                case PreparePayProviderPostOrder.AvailableSlots:
                    val = "A";
                    break;

                case PreparePayProviderPostOrder.TopSlots:
                    val = "T";
                    break;

                case PreparePayProviderPostOrder.BottomSlots:
                    val = "B";
                    break;
            }

            return val;
        }
    }
}
