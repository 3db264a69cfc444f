/*
 * Converts ECommerceInvoiceVarianceSetupRollLength to and from the integer codes 1–4, and turns an
 * ECommerceInvoiceVarianceSetup into the roll-length member of the same name. Codes 1–3 match
 * those of ECommerceInvoiceVarianceSetupHelper, and 4 is added for FollowMinMax, so an integer
 * stored by either helper reads back as the same-named member. As in that helper, Unknown is
 * written as 3 and reads back as Exact.
 */
namespace Zenlavo.Model.Flags
{
    public static class ECommerceInvoiceVarianceSetupRollLengthHelper
    {
        public static ECommerceInvoiceVarianceSetupRollLength Get(int value)
        {
            // Zero, negative numbers and anything above 4 fall through to Unknown.
            ECommerceInvoiceVarianceSetupRollLength setup = ECommerceInvoiceVarianceSetupRollLength.Unknown;
            switch (value)
            {
                case 1:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Discrete;
                    break;
                case 2:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Percentage;
                    break;
                case 3:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Exact;
                    break;
                case 4:
                    setup = ECommerceInvoiceVarianceSetupRollLength.FollowMinMax;
                    break;
                default:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Unknown;
                    break;
            }
            return setup;
        }

        public static int Get(ECommerceInvoiceVarianceSetupRollLength value)
        {
            // The default of 3 covers Unknown and unlisted enum values, so Get(Unknown) returns 3,
            // which Get(int) then turns into Exact.
            int setup = 3;
            switch (value)
            {
                case ECommerceInvoiceVarianceSetupRollLength.Discrete:
                    setup = 1;
                    break;
                case ECommerceInvoiceVarianceSetupRollLength.Percentage:
                    setup = 2;
                    break;
                case ECommerceInvoiceVarianceSetupRollLength.Exact:
                case ECommerceInvoiceVarianceSetupRollLength.Unknown:
                    setup = 3;
                    break;
                case ECommerceInvoiceVarianceSetupRollLength.FollowMinMax:
                    setup = 4;
                    break;
                default:
                    break;
            }
            return setup;
        }

        /// <summary>
        /// Each setup member maps to the roll-length member of the same name. FollowMinMax exists
        /// only on the roll-length side, so this conversion never yields it; Unknown and unlisted
        /// setup values both give Unknown.
        /// </summary>
        public static ECommerceInvoiceVarianceSetupRollLength Get(ECommerceInvoiceVarianceSetup value)
        {
            ECommerceInvoiceVarianceSetupRollLength setup = ECommerceInvoiceVarianceSetupRollLength.Unknown;
            switch (value)
            {
                case ECommerceInvoiceVarianceSetup.Discrete:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Discrete;
                    break;
                case ECommerceInvoiceVarianceSetup.Percentage:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Percentage;
                    break;
                case ECommerceInvoiceVarianceSetup.Exact:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Exact;
                    break;
                case ECommerceInvoiceVarianceSetup.Unknown:
                default:
                    setup = ECommerceInvoiceVarianceSetupRollLength.Unknown;
                    break;
            }
            return setup;
        }
    }
}
