/*
 * Converts InvoiceChargeGrouping to and from a small number: 1 for GroupWithFreight and 2 for
 * SeperateAccountCode. Both directions fall back to GroupWithFreight: any integer other than 2
 * reads as it, and any enum value without a case writes as 1. Get(int) takes an int while the
 * reverse returns a byte, so a stored byte widens implicitly when read back.
 */
namespace Zenlavo.Model.Flags
{
    public static class InvoiceChargeGroupingHelper
    {
        public static InvoiceChargeGrouping Get(int value)
        {
            InvoiceChargeGrouping setup = InvoiceChargeGrouping.GroupWithFreight;
            switch (value)
            {
                case 1:
                    setup = InvoiceChargeGrouping.GroupWithFreight;
                    break;
                case 2:
                    setup = InvoiceChargeGrouping.SeperateAccountCode;
                    break;
                default:
                    setup = InvoiceChargeGrouping.GroupWithFreight;
                    break;
            }
            return setup;
        }

        public static byte Get(InvoiceChargeGrouping value)
        {
            byte setup = 1;
            switch (value)
            {
                case InvoiceChargeGrouping.GroupWithFreight:
                    setup = 1;
                    break;
                case InvoiceChargeGrouping.SeperateAccountCode:
                    setup = 2;
                    break;
                default:
                    setup = 1;
                    break;
            }
            return setup;
        }
    }
}
