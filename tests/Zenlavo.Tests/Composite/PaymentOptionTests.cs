/*
 * Checks PaymentOption.GetPaymentOptions and GetPreAuth against an order whose customer has three
 * saved cards, of which only one is usable. OrderWithCards builds the customer, the order and the
 * cards through the models. Each test then adds pre-authorisations or a receipt row and reads the
 * options back in the order they are offered. Passing true as the last argument of
 * GetPaymentOptions also offers the cards from the order's receipts.
 */
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class PaymentOptionTests
    {
        /// <summary>An order of a new customer with a saved card, an inactive and an internal-use one.</summary>
        private static Header OrderWithCards(string orderNumber, string card)
        {
            // Ensure makes the shared test store, which the customer and the order are saved
            // under.
            TestRows.Ensure();
            Customer customer = new Customer { Cust_Name = "PAYOPT/" + orderNumber, StoreCode = TestRows.Store };
            Saved.Check(customer.Save());
            Header order = new Header { Inv_Num = orderNumber, Inv_Type = "", Cust_Name = customer.Cust_Name, CustSeqNum = customer.SeqNum, Store = TestRows.Store };
            Saved.Check(order.Save(true));
            Saved.Check(new TokenInfo { CustSeqNum = customer.SeqNum, Token = card, Expiry = "1230", BillingZip = "55555" }.Save());
            // These two cards share the first twelve digits of the usable card but end in 0002 and
            // 0003, and they are marked inactive or internal-use. Neither is expected among the
            // options, so only the first card is offered.
            Saved.Check(new TokenInfo { CustSeqNum = customer.SeqNum, Token = card.Substring(0, 12) + "0002", Expiry = "1230", Inactive = true }.Save());
            Saved.Check(new TokenInfo { CustSeqNum = customer.SeqNum, Token = card.Substring(0, 12) + "0003", Expiry = "1230", InternalUse = true }.Save());
            return order;
        }

        [Fact]
        public void AnOrdersOptionsAreItsCustomersSavedCardsThenItsUnusedPreAuthorisation()
        {
            Header order = OrderWithCards("POPT0001", "9418594164541111");
            // The used pre-auth is left out. Only the unused one, 50 under RR-OPEN, is offered
            // after the card, and it is also what GetPreAuth returns for the order.
            Saved.Check(new PreAuth { DocType = (int)CreditCardDocumentType.Order, DocSeqNum = order.SeqNum, RetRef = "RR-USED", Amount = 20, Token = "9518594164545454", PreAuthUsed = true }.Save());
            Saved.Check(new PreAuth { DocType = (int)CreditCardDocumentType.Order, DocSeqNum = order.SeqNum, RetRef = "RR-OPEN", Amount = 50, Token = "9518594164545454" }.Save());

            var options = PaymentOption.GetPaymentOptions("POPT0001", 0, true, true, false);

            // DispalyInfo is trimmed before it is compared. The card's entry ends with the last
            // four digits of its token and shows the expiry 1230 as 12/30.
            Assert.Equal(new[] { "Token Visa - 1111    12/30", "OrderPreAuth Order pre-auth Mastercard - 5454" },
                options.Select(o => o.PaymentType + " " + o.DispalyInfo.Trim()));
            Assert.Equal((50.0, "RR-OPEN"), (options[1].PreAuthAmount, options[1].RetRef));
            Assert.Equal("RR-OPEN", PaymentOption.GetPreAuth("POPT0001").RetRef);
        }

        [Fact]
        public void AForcedCreditAlsoOffersTheCardsTheOrderWasPaidWith()
        {
            OrderWithCards("POPT0002", "9418594164541212");
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The receipt is written with plain SQL. Its card is offered only when a credit is
                // forced, where it comes second with the receipt's RetRef and SeqNum 0.
                cmd.CommandText = "INSERT INTO [dbo].[Receipt] ([SeqNum],[Inv_Num],[Card_Amt],[Tot_Amt],[Token],[RetRef],[Expiry]) VALUES (1,'POPT0002',40,40,'9518594164549999','RR-PAID','0129')";
                cmd.ExecuteNonQuery();
            }

            var payment = PaymentOption.GetPaymentOptions("POPT0002", 0, true, false, false);
            var credit = PaymentOption.GetPaymentOptions("POPT0002", 0, true, false, true);

            Assert.Equal(new[] { "9418594164541212" }, payment.Select(o => o.Token));
            Assert.Equal(new[] { "9418594164541212", "9518594164549999" }, credit.Select(o => o.Token));
            Assert.Equal(("RR-PAID", 0), (credit[1].RetRef, credit[1].SeqNum));
        }
    }
}
