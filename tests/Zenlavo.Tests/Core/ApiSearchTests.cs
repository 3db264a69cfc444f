/*
 * Saves orders, a quote, an estimate and customers under the shared test store. It then runs the
 * lightweight and legacy API queries with free-text QueryParameters and checks which records
 * match. Distinct prefixes in the job names and cities keep rows from other tests out of the
 * results.
 */
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.LightWeight;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ApiSearchTests
    {
        /// <summary>
        /// The API's order and quote searches match each word, its estimate search the text, against the words of the
        /// document's record.
        /// </summary>
        [Fact]
        public void AnOrderQuoteOrEstimateSearchMatchesTheWordsOfItsRecord()
        {
            TestRows.Ensure();
            foreach (var o in new[] { ("LWQ00001", "LWQMAPLE HOUSE"), ("LWQ00002", "LWQOAK HOUSE") })
            {
                Saved.Check(new Header { Inv_Num = o.Item1, Inv_Type = "", Cust_Name = "LIGHT/LARA", Job_Name = o.Item2, Store = TestRows.Store, Inv_Date = Date.Now }.Save(true));
            }
            Saved.Check(new Estimate { Inv_Num = "LWQ00003", Inv_Type = "", Cust_Name = "LIGHT/LARA", Job_Name = "LWQMAPLE HALL", Store = TestRows.Store, Inv_Date = Date.Now }.Save(true));
            Saved.Check(new JeHdrWin { EstNum = "LWQE0001", CustName = "LIGHT/LARA", ProjName = "LWQMAPLE LOFT", Store_Loc = TestRows.Store, EstDate = Date.Now }.Save(true));
            // Adding ORDER_TYPE Quote turns the same words to the row saved through the Estimate
            // model. LWQ00003 is found only by this query, and LWQ00001 only by the plain order
            // query.
            QueryParameters quotes = new QueryParameters("lwqmaple lara");
            quotes.AddParameter(ParameterNames.ORDER_TYPE, OrderTypeFlag.Quote);

            // LWQ00002 has lara but not lwqmaple, so every word must match. Lowercase words match
            // the uppercase stored values.
            Assert.Equal(new[] { "LWQ00001" }, LightWeightOrder.Query(new QueryParameters("lwqmaple lara")).Select(o => o.InvoiceNumber));
            Assert.Equal(new[] { "LWQ00003" }, LightWeightOrder.Query(quotes).Select(o => o.InvoiceNumber));
            Assert.Equal(new[] { "LWQE0001" }, LightWeightEstimate.Query(new QueryParameters("lwqmaple")).Select(e => e.EstimateNumber));
        }

        /// <summary>The API's customer search matches every word against the words of the customer's record.</summary>
        [Fact]
        public void ACustomerSearchMatchesTheWordsOfTheCustomersRecord()
        {
            TestRows.Ensure();
            Customer near = new Customer { Cust_Name = "LWQ/NORA", City = "LWQTOWN", EMail = "nora@lwq.example", StoreCode = TestRows.Store };
            Saved.Check(near.Save());
            Saved.Check(new Customer { Cust_Name = "LWQ/OTTO", City = "ELSEWHERE", StoreCode = TestRows.Store }.Save());

            // The second customer lacks lwqtown, so only the first customer's SeqNum comes back.
            Assert.Equal(new[] { near.SeqNum }, LegacyCustomer.Query(new QueryParameters("lwqtown lwq")).Select(c => c.SeqNum));
        }
    }
}
