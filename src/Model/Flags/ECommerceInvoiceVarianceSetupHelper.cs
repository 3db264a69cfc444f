/*
 * Maps the integer codes 1, 2 and 3 to ECommerceInvoiceVarianceSetup and back. The mapping does
 * not fully round-trip: an integer outside 1–3 reads as Unknown, but Unknown is written out as 3
 * and so comes back as Exact.
 */
namespace Zenlavo.Model.Flags
{
    public static class ECommerceInvoiceVarianceSetupHelper
    {
        public static ECommerceInvoiceVarianceSetup Get(int value)
        {
            ECommerceInvoiceVarianceSetup setup = ECommerceInvoiceVarianceSetup.Unknown;
            switch (value)
            {
                case 1:
                    setup = ECommerceInvoiceVarianceSetup.Discrete;
                    break;
                case 2:
                    setup = ECommerceInvoiceVarianceSetup.Percentage;
                    break;
                case 3:
                    setup = ECommerceInvoiceVarianceSetup.Exact;
                    break;
                default:
                    setup = ECommerceInvoiceVarianceSetup.Unknown;
                    break;
            }
            return setup;
        }

        public static int Get(ECommerceInvoiceVarianceSetup value)
        {
            // Starts at 3 so that Unknown, and any enum value with no case, is stored the same way
            // as Exact. For example, Get(Unknown) gives 3 and Get(3) gives Exact.
            int setup = 3;
            switch (value)
            {
                case ECommerceInvoiceVarianceSetup.Discrete:
                    setup = 1;
                    break;
                case ECommerceInvoiceVarianceSetup.Percentage:
                    setup = 2;
                    break;
                case ECommerceInvoiceVarianceSetup.Exact:
                case ECommerceInvoiceVarianceSetup.Unknown:
                    setup = 3;
                    break;
                default:
                    break;
            }
            return setup;
        }
    }
}
