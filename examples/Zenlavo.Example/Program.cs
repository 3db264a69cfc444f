using System;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.Example
{
    /// <summary>
    /// Does a caller's part and no more: starts the library on the database the connection setting
    /// names (ZENLAVO_CONNECTION, or the "Zenlavo" connection string of the config file), saves a
    /// store, two advertising sources and a customer through the library's models, and lists what
    /// the database gives back.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            DbLogon.InitDatabase("example", AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("Connected to {0} on {1}", DbLogon.Database, DbLogon.Server);

            bool ok = Save(new Store { StoreNumber = 1, StoreName = "MAIN STREET" });
            AdSource radio = new AdSource { Source = "RADIO" };
            AdSource mailer = new AdSource { Source = "MAILER" };
            ok &= Save(radio) && Save(mailer);
            ok &= Save(new Customer { Cust_Name = "SMITH, JANE", Telephone1 = "5551234567", StoreCode = 1, AdSourceID = mailer.SeqNum });

            foreach (AdSource source in AdSource.List())
            {
                Console.WriteLine("Advertising source {0}: {1}", source.SeqNum, source.Source);
            }
            foreach (Customer customer in Customer.GetByLastChangedDate(DateTime.Now.AddDays(-1)))
            {
                Console.WriteLine("Customer {0}: {1}, {2}, store {3}, found through {4}", customer.SeqNum, customer.Cust_Name,
                    customer.Telephone1, customer.StoreCode, AdSource.GetName(customer.AdSourceID));
            }
            return ok ? 0 : 1;
        }

        private static bool Save(IModel model)
        {
            OperationResponseList response = model.Save(false);
            foreach (KeyValuePair<string, List<OperationResponse>> result in response.Results)
            {
                result.Value.ForEach(r => Console.WriteLine("{0}: {1}", r.Key, r.Message));
            }
            return !response.IsError;
        }
    }
}
