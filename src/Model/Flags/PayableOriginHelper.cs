/*
 * Maps the payable origin between its integer code and the PayableOrigin enum; codes 0 to 6 map to
 * one member each in both directions, and -1 maps to Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class PayableOriginHelper
    {
        /// <summary>
        /// Any integer without a case, such as 7 or -2, keeps the initial AP rather than Unknown,
        /// so unrecognized codes read as AP and format back as 0. The default branch changes
        /// nothing.
        /// </summary>
        public static PayableOrigin Get(int inValue)
        {
            PayableOrigin theValue = PayableOrigin.AP;

            switch (inValue)
            {
                case 0:
                    theValue = PayableOrigin.AP;
                    break;
                case 1:
                    theValue = PayableOrigin.Banking;
                    break;
                case 2:
                    theValue = PayableOrigin.Providers;
                    break;
                case 3:
                    theValue = PayableOrigin.Claims;
                    break;
                case 4:
                    theValue = PayableOrigin.Inventory_EC;
                    break;
                case 5:
                    theValue = PayableOrigin.HR;
                    break;
                case 6:
                    theValue = PayableOrigin.ServicePO;
                    break;
                case -1:
                    theValue = PayableOrigin.Unknown;
                    break;
                default:
                    break;
            }

            return theValue;
        }

        /// <summary>
        /// Inverse of the int overload for every listed member. A value with no case, for example
        /// one cast from an out-of-range integer, returns 0, the AP code. Adding a member means
        /// adding a case to both overloads, or it will encode as AP.
        /// </summary>
        public static int Get(PayableOrigin inValue)
        {
            int theValue = 0;

            switch (inValue)
            {
                case PayableOrigin.AP:
                    theValue = 0;
                    break;
                case PayableOrigin.Banking:
                    theValue = 1;
                    break;
                case PayableOrigin.Providers:
                    theValue = 2;
                    break;
                case PayableOrigin.Claims:
                    theValue = 3;
                    break;
                case PayableOrigin.Inventory_EC:
                    theValue = 4;
                    break;
                case PayableOrigin.HR:
                    theValue = 5;
                    break;
                case PayableOrigin.ServicePO:
                    theValue = 6;
                    break;
                case PayableOrigin.Unknown:
                    theValue = -1;
                    break;
                default:
                    break;
            }

            return theValue;
        }
    }
}
