/*
 * Returns a new terminal API on each call. Bolt is the only recognized type and is built with the
 * terminal URL from system configuration; every other type yields null.
 */
namespace Zenlavo.CardConnectApi
{
    public static class CreditCardTerminalFactory
    {
        static CreditCardTerminalFactory()
        {

        }

        public static ICreditCardTerminalApi Get(Model.Flags.CreditCardTerminalType creditCardTerminalType)
        {
            ICreditCardTerminalApi creditCardObject = null;

            if (creditCardTerminalType == Model.Flags.CreditCardTerminalType.Bolt)
            {
                creditCardObject = new BoltTerminalApi(Database.DbLogon.SystemConfiguration.PaymentSettings.TerminalUrl);
            }

            return creditCardObject;
        }
    }
}
