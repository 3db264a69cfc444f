/*
 * Maps a processor flag to a new ICreditCardApi on every call. CardConnect gets the gateway URL
 * read from system configuration at that moment, Clover needs no arguments, and any other flag
 * returns null, so callers must check the result.
 */
using System;

namespace Zenlavo.CardConnectApi
{
    public static class CreditCardServiceFactory
    {
        static CreditCardServiceFactory()
        {

        }

        public static ICreditCardApi Get(Model.Flags.CreditCardProcessor creditCardProcessor)
        {
            ICreditCardApi creditCardObject = null;

            if (creditCardProcessor == Model.Flags.CreditCardProcessor.CardConnect)
            {
                creditCardObject = new CardConnectApi(Database.DbLogon.SystemConfiguration.PaymentSettings.GatewayUrl);
            }

            if (creditCardProcessor == Model.Flags.CreditCardProcessor.Clover)
            {
                creditCardObject = new CloverApi();
            }

            return creditCardObject;
        }
    }
}
