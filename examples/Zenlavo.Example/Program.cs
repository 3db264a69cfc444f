/*
 * Opens the database, saves a set of linked records, then reads them back and prints them. The
 * order matters: the connection comes first, and the customer is created after the mailer source
 * so it can use the mailer's SeqNum. The Save helper prints every response and folds its success
 * into ok, which becomes the exit code.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Example
{
    /// <summary>
    /// Does a caller's part and no more: starts the library on the database the connection setting
    /// names (ZENLAVO_CONNECTION, or the "Zenlavo" connection string of the config file), saves a
    /// store, two advertising sources, a customer and an open invoice through the library's models,
    /// lists what the database gives back, and ages the invoice.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // This must run before any save or query; the Database and Server values printed next
            // are read after it.
            DbLogon.InitDatabase("example", AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("Connected to {0} on {1}", DbLogon.Database, DbLogon.Server);

            bool ok = Save(new Store { StoreNumber = 1, StoreName = "MAIN STREET" });
            AdSource radio = new AdSource { Source = "RADIO" };
            AdSource mailer = new AdSource { Source = "MAILER" };
            // The && short-circuits, so if radio fails to save, mailer is never saved and ok turns
            // false.
            ok &= Save(radio) && Save(mailer);
            // AdSourceID takes whatever SeqNum the mailer holds after its Save above, which ties
            // the customer to that source.
            ok &= Save(new Customer { Cust_Name = "SMITH, JANE", Telephone1 = "5551234567", StoreCode = 1, AdSourceID = mailer.SeqNum });
            // One date 45 days back serves as the invoice, delivery and age-from date, so the
            // invoice's age is a known 45 days.
            Date billed = Date.Now.AddDays(-45);
            ok &= Save(new Header { Inv_Num = "100001", Inv_Type = "", Cust_Name = "SMITH, JANE", Store = 1, Inv_Date = billed, Del_Date = billed, AgeFrom = billed, Inv_Total = 250, Grand_Inv_Total = 250, Balance = 250 });

            foreach (AdSource source in AdSource.List())
            {
                Console.WriteLine("Advertising source {0}: {1}", source.SeqNum, source.Source);
            }
            foreach (Customer customer in Customer.GetByLastChangedDate(DateTime.Now.AddDays(-1)))
            {
                Console.WriteLine("Customer {0}: {1}, {2}, store {3}, found through {4}", customer.SeqNum, customer.Cust_Name,
                    customer.Telephone1, customer.StoreCode, AdSource.GetName(customer.AdSourceID));
            }
            // The age-from range runs from 365 days ago to now, so it includes the invoice billed
            // 45 days back.
            ARDetailFindParameters aging = new ARDetailFindParameters
            {
                Report = ARDetailReportOption.BilledInvoicesWithBalances,
                CustomerName = "SMITH, JANE",
                AgeFrom = new ValueRange<Date>(Date.Now.AddDays(-365), Date.Now)
            };
            foreach (ARDataDetailRow row in ARDataDetailRow.Query(aging))
            {
                Console.WriteLine("Invoice {0}: balance {1:0.00}; 1-30 days {2:0.00}, 31-60 {3:0.00}, 61-90 {4:0.00}, over 90 {5:0.00}",
                    row.OrderNumber, row.Balance, row.P1Total, row.P2Total, row.P3Total, row.P4Total);
            }
            // Exit code 0 only when no attempted save reported an error, otherwise 1.
            return ok ? 0 : 1;
        }

        /// <summary>
        /// Prints the Key and Message of every response in every result group, whether or not it is
        /// an error, then reports success as the opposite of IsError.
        /// </summary>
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
