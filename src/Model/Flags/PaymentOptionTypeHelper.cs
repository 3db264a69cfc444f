/*
 * Converts payment option types between the PaymentOptionType enum and integer codes 1 to 5, with
 * 0 standing for anything else.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PaymentOptionTypeHelper
    {
        /// <summary>
        /// The initial 1 is always overwritten, since every path through the switch assigns pt;
        /// members without a case, such as Unknown, yield 0.
        /// </summary>
        public static int GetPaymentOptionType(PaymentOptionType inType)
        {
            int pt = 1;

            switch (inType)
            {
                case PaymentOptionType.Terminal:
                    pt = 1;
                    break;
                case PaymentOptionType.Token:
                    pt = 2;
                    break;
                case PaymentOptionType.QuotePreAuth:
                    pt = 3;
                    break;
                case PaymentOptionType.OrderPreAuth:
                    pt = 4;
                    break;
                case PaymentOptionType.EstimatePreAuth:
                    pt = 5;
                    break;
                default:
                    pt = 0;
                    break;
            }
            return pt;
        }

        /// <summary>
        /// Any integer outside 1 to 5, including 0, gives Unknown, so Unknown round trips through 0
        /// and back. Example: 4 gives OrderPreAuth, which the other overload turns back into 4.
        /// </summary>
        public static PaymentOptionType GetPaymentOptionType(int inInt)
        {
            PaymentOptionType theValue = PaymentOptionType.Unknown;

            switch (inInt)
            {
                case 1:
                    theValue = PaymentOptionType.Terminal;
                    break;
                case 2:
                    theValue = PaymentOptionType.Token;
                    break;
                case 3:
                    theValue = PaymentOptionType.QuotePreAuth;
                    break;
                case 4:
                    theValue = PaymentOptionType.OrderPreAuth;
                    break;
                case 5:
                    theValue = PaymentOptionType.EstimatePreAuth;
                    break;
                default:
                    break;
            }
            return theValue;
        }
    }
}
