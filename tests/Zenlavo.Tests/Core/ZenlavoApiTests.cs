/*
 * Posts payables to ZenlavoApi.AddPayables as a client's JSON and checks what is saved: the
 * ActsPay header, its APDetail lines and the journal entries. The constructor ensures the ledger
 * account, store 1 and supplier ACME before each test. Payable builds one payable with a single
 * detail line of the given amount. NewInvoice gives each test a fresh invoice number, so rows from
 * earlier runs don't collide with it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.Core.Api;
using Zenlavo.Database;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ZenlavoApiTests
    {
        public ZenlavoApiTests()
        {
            TestData.Ledger("500000");
            TestData.Store(1);
            TestData.Supplier("ACME");
        }

        private static string NewInvoice() => "AP" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string Payable(string supplier, string invoice, double amount) =>
            "{\"InvoiceNumber\":\"" + invoice + "\",\"Supplier\":\"" + supplier + "\",\"InvoiceDate\":\"20240105\",\"DueDate\":\"20240204\","
            + "\"Discountable\":" + amount + ",\"PayableDetails\":[{\"Store\":1,\"Account\":\"500000\",\"SubAccount\":\"0\",\"Amount\":" + amount + ",\"Comment\":\"carpet\"}]}";

        private static LegacyPayableResponseList Post(params string[] payables) =>
            ZenlavoApi.AddPayables(JsonConvert.DeserializeObject<LegacyPayableList>("{\"Payables\":[" + string.Join(",", payables) + "]}"));

        [Fact]
        public void APostedPayableIsSavedWithItsDetailAndPostedToTheLedger()
        {
            string invoice = NewInvoice();
            LegacyPayableResponse response = Assert.Single(Post(Payable("ACME", invoice, 120.0)).Responses);
            Assert.False(response.IsError, response.Message);

            ActsPay saved = ActsPay.Get("ACME", invoice);
            Assert.Equal(120.0, saved.Inv_Tot);
            Assert.Equal(120.0, Assert.Single(APDetail.GetAPDetails(saved.SeqNum)).Amt);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The payable should leave one journal row on 294100 marked C and one on the
                // detail's account 500000 marked D, both for the full 120. Ordering by Act_Code
                // fixes the order of the list.
                cmd.CommandText = "SELECT [Act_Code] + ' ' + [Trans_Type] FROM [dbo].[Journal] WHERE [Supplier]=@Supplier AND [Inv_Num]=@Inv_Num AND [Trans_Amt]=120 ORDER BY [Act_Code]";
                cmd.AddWithValue("@Supplier", "ACME");
                cmd.AddWithValue("@Inv_Num", invoice);
                Assert.Equal(new List<string> { "294100 C", "500000 D" }, cmd.ExecuteList(""));
            }
        }

        [Fact]
        public void APayableThatFailsIsReportedAndTheOthersAreStillSaved()
        {
            string bad = NewInvoice(), good = NewInvoice();
            // The failing payable is posted first. Its error is reported in its own response, the
            // next payable is still saved, and nothing is stored under the unknown supplier.
            List<LegacyPayableResponse> responses = Post(Payable("NO SUCH SUPPLIER", bad, 50.0), Payable("ACME", good, 75.0)).Responses;

            Assert.Equal(2, responses.Count);
            Assert.True(responses[0].IsError);
            Assert.False(responses[1].IsError, responses[1].Message);
            Assert.Null(ActsPay.Get("NO SUCH SUPPLIER", bad));
            Assert.Equal(75.0, ActsPay.Get("ACME", good).Inv_Tot);
        }
    }
}
