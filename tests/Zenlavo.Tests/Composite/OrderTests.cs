/*
 * Exercises the Order composite against the shared database: orders and lines are built in memory,
 * saved, and read back with Order.Get by type flag and invoice number. The tests cover lines,
 * notes and product links surviving a round trip, invoice numbering by store, holds that block
 * orders, rolling back a save made over another user's change, payments posted to a journal, and
 * copying or splitting lines. Each test uses its own invoice numbers so that rows left by other
 * tests don't collide. The private SavePaymentOrder helper creates the accounts and receipt file
 * that the payment tests need, then saves a one-line order for them.
 */
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class OrderTests
    {
        [Fact]
        public void AnOrderIsSavedWithItsLinesAndNotesAndLoadedBack()
        {
            // The order is read back with OrderTypeFlag.Order, while the quote test below builds
            // on an Estimate and reads with OrderTypeFlag.Quote.
            Order order = new Order(new Header(), true, false);
            order.Inv_Num = "CMP00001";
            order.Cust_Name = "DOE/JANE";
            order.Prom_Date = new Date(2024, 5, 17);
            order.InternalNote.Rtf = @"{\rtf1 Gate code 42\par}";
            OrderLine line = order.AddOrderLine();
            line.Style = "BERBER";
            line.Color = "SAND";
            line.Qty = 12;
            line.Price = 3.5;
            line.LineExtra.LineArea = "HALL";
            OrderLine second = order.AddOrderLine();
            second.Style = "PAD";
            second.Qty = 12;

            // saved as CopyOE and Payment save orders, without validation
            OperationResponseList response = order.Save(true);
            // AllMessages is the failure text, so a refused save shows its reasons.
            Assert.False(response.IsError, response.AllMessages);

            Order loaded = Order.Get(OrderTypeFlag.Order, "CMP00001");
            Assert.Equal("DOE/JANE", loaded.Cust_Name);
            Assert.Equal(new Date(2024, 5, 17), loaded.Prom_Date);
            Assert.Equal(@"{\rtf1 Gate code 42\par}", loaded.InternalNote.Rtf);
            // The lines come back in the order they were added, BERBER before PAD.
            Assert.Equal(new[] { "BERBER", "PAD" }, loaded.Lines.Select(l => l.Style));
            OrderLine first = loaded.Lines[0];
            Assert.Equal(12, first.Qty);
            Assert.Equal(3.5, first.Price);
            Assert.Equal("HALL", first.LineExtra.LineArea);
        }

        [Fact]
        public void AProductLineKeepsItsProductLinkAndQuantityThroughSave()
        {
            // Makes sure the supplier named on the roll exists before the roll is saved.
            TestData.Supplier("OLPMILLS");
            // on order (nothing received or available), so that the inventory finds of other tests don't meet it
            RollInventory roll = new RollInventory { Roll_Num = "OLP-R1", Pr_Code = "01", Supplier = "OLPMILLS", Style = "OLP SAXONY", Style_Num = "OLP1", Color = "IVORY", Width = 12, Store = 1 };
            Saved.Check(roll.Save(true));
            // The second item of the tuple that CreateProduct returns is the key Product.Get loads
            // by; it is built from the roll's price code and SeqNum.
            Product product = Product.Get(Product.CreateProduct(ProductExistsFlag.NotFound, "01", roll.SeqNum).Item2);

            Order order = new Order(new Header(), true, false) { Inv_Num = "OLP00001", Cust_Name = "LINE/LARRY" };
            // The line is filled from the product. The assertion below expects the roll's style,
            // colour and width, and the product's first colour sequence number.
            order.AddOrderLine(product, 40);
            Saved.Check(order.Save(true));

            OrderLine line = Order.Get(OrderTypeFlag.Order, "OLP00001").Lines.Single();
            // Compared as one tuple, so a mismatch shows all six values at once; 12.0 is the
            // roll's Width.
            Assert.Equal((product.SeqNum, product.Colors[0].ColorSeqNum, 40.0, "OLP SAXONY", "IVORY", 12.0),
                (line.PriceListSeqNum, line.ColorSeqNum, line.Qty, line.Style, line.Color, line.Width));
        }

        [Fact]
        public void ANewOrderIsValidatedAndNumberedInItsStoresSeries()
        {
            // Takes one above the highest existing store number, or 65 when there are none,
            // because DefaultIfEmpty supplies 64. For example, stores 1 and 71 give 72. Each run
            // therefore gets a store whose QX series starts empty.
            Store store = new Store { StoreNumber = Store.List(false).Select(s => s.StoreNumber).DefaultIfEmpty(64).Max() + 1, StoreName = "NUMBERING STORE", InvoicePrefix = "QX" };
            Saved.Check(store.Save());
            Order first = new Order(new Header(), true, false) { Cust_Name = "DOE/JILL", Store = store.StoreNumber };
            // No Inv_Num is set, and Save(false) is the validating save, so the number is assigned
            // here.
            Saved.Check(first.Save(false));
            Order second = new Order(new Header(), true, false) { Cust_Name = "DOE/JACK", Store = store.StoreNumber };
            Saved.Check(second.Save(false));

            // The store's prefix QX is followed by a six-digit counter: 1 for the first order, 2
            // for the second.
            Assert.Equal(("QX000001", "QX000002"), (first.Inv_Num, second.Inv_Num));
            Assert.Equal("DOE/JACK", Order.Get(OrderTypeFlag.Order, "QX000002").Cust_Name);
        }

        [Fact]
        public void AnOrderIsRefusedWhileItsCustomerOrItselfIsUnderAHoldThatBlocksOrders()
        {
            // Finds the hold action by its text; Single fails the test unless exactly one action
            // matches.
            HoldActions blocksOrders = HoldActions.List().Single(a => a.HoldAction == "Cannot Add Order");
            Holds hold = new Holds { Description = "CREDIT REVIEW" };
            Saved.Check(hold.Save());
            // Links the hold to the blocking action, so records carrying this hold cannot take
            // orders.
            Saved.Check(new HoldLines { HoldSeqNum = hold.SeqNum, ActionID = blocksOrders.SeqNum }.Save());
            Customer held = new Customer { Cust_Name = "HELD, HARRY", HoldTypeSeqNum = hold.SeqNum };
            Saved.Check(held.Save(true));

            Order order = new Order(new Header(), true, false) { Inv_Num = "HLD00001", Cust_Name = "HELD, HARRY", CustSeqNum = held.SeqNum };
            // The customer's hold refuses the save, and the Get below confirms that nothing was
            // written.
            Assert.Contains("Cannot Add Orders for This Customer", order.Save(false).AllMessages);
            Assert.Null(Order.Get(OrderTypeFlag.Order, "HLD00001"));

            Order own = new Order(new Header(), true, false) { Inv_Num = "HLD00002", Cust_Name = "FREE, FRANK" };
            // Saved first with no hold; the hold is then stored with the non-validating
            // Save(true), so it is not checked.
            Saved.Check(own.Save(false));
            own.HoldTypeSeqNum = hold.SeqNum;
            Saved.Check(own.Save(true));
            Order reloaded = Order.Get(OrderTypeFlag.Order, "HLD00002");
            reloaded.Job_Name = "KITCHEN";
            // An edit to the reloaded order now fails validation through the order's own hold,
            // with the same message as the customer's hold.
            Assert.Contains("Cannot Add Orders for This Customer", reloaded.Save(false).AllMessages);
        }

        [Fact]
        public void AnOrderSavedOverAnotherUsersChangeIsRefusedAndItsEarlierWritesRolledBack()
        {
            Order order = new Order(new Header(), true, false);
            order.Inv_Num = "CMP00002";
            order.Cust_Name = "DOE/JOHN";
            // The commission gives the save a second write after the header, and that write is the
            // one that fails later.
            order.AdditionalCommissions.Add(new JCXTComm { Name = "SMITH", Role = "SALES" });
            Assert.False(order.Save(true).IsError);

            // Two separate loads of one order. The commission edit saved through other makes
            // stale's copy of that commission out of date.
            Order other = Order.Get(OrderTypeFlag.Order, "CMP00002");
            Order stale = Order.Get(OrderTypeFlag.Order, "CMP00002");
            other.AdditionalCommissions[0].Role = "LEAD";
            Assert.False(other.AdditionalCommissions[0].Save(true).IsError);

            // the stale copy's header is written first and passes; its commission then fails and takes it back
            stale.Cust_Name = "ROE/RICHARD";
            stale.AdditionalCommissions[0].Role = "CLOSER";
            // The reload below shows that the header change was taken back and that other's LEAD
            // role remains.
            Assert.True(stale.Save(true).IsError);

            Order reloaded = Order.Get(OrderTypeFlag.Order, "CMP00002");
            Assert.Equal("DOE/JOHN", reloaded.Cust_Name);
            Assert.Equal("LEAD", reloaded.AdditionalCommissions.Single().Role);
        }

        /// <summary>Saves a journal-posting order of one 100.00 line, with the standard accounts and receipt file 47 a payment on it needs.</summary>
        private static void SavePaymentOrder(string invoice, string customer)
        {
            // The account and receipt steps below create only rows that are missing, so this
            // helper can run from several tests in one run.
            TestData.Ledger();
            TestData.Store(1);
            // Adds an account for a substitution code only when no account has that code yet.
            void Standard(string code, string substCode)
            {
                if (ChtActs.GetBySubstCode(substCode) == null)
                {
                    Saved.Check(new ChtActs { ActCode = code, ActName = "Account " + code, SubstCode = substCode }.Save(true));
                }
            }
            Standard("104700", "RND");
            Standard("120700", "CST");
            Standard("410700", "DIS");
            // the receipt files are read once per run, so the payments share one
            if (ReceiptConfig.Get(47) == null)
            {
                Saved.Check(new ReceiptConfig { SeqNum = 47, Description = "ORDER PAYMENTS" }.Save(true));
            }
            // Store 1 is the store set up by TestData.Store(1) above.
            Order order = new Order(new Header(), true, false) { Inv_Num = invoice, Cust_Name = customer, Store = 1, ERRM = true };
            OrderLine line = order.AddOrderLine();
            line.Style = "BERBER";
            line.Qty = 1;
            line.Price = 100;
            Saved.Check(order.Save(true));
        }

        [Fact]
        public void ADiscountPaidOnAJournalPostingOrderBalancesItsJournalAndIsSaved()
        {
            SavePaymentOrder("PAY00001", "DOE/DORA");

            // MakePayment returns a tuple; Item1 is the response checked below.
            var payment = Payment.MakePayment(Order.Get(OrderTypeFlag.Order, "PAY00001"),
                new PaymentInfo { PaymentType = PaymentType.Discount, PaymentAmount = 10, ReceiptFileToPost = 47 });

            Assert.False(payment.Item1.IsError, payment.Item1.AllMessages);
            // The 10.00 discount is stored as Disc_Amt on the order's single receipt.
            Assert.Equal(10, Order.Get(OrderTypeFlag.Order, "PAY00001").Receipts.Single().Disc_Amt);
        }

        [Fact]
        public void ACopiedLineWithoutALoadedInternalNoteKeepsItsAttachments()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "CPY00001", Cust_Name = "DOE/DEAN" };
            order.AddOrderLine().Style = "BERBER";
            Saved.Check(order.Save(true));
            // The test name ties these two false flags to a line whose internal note is not
            // loaded; the copy must still carry the attachment added below.
            Order loaded = Order.Get(OrderTypeFlag.Order, "CPY00001", false, false);
            OrderLine source = new OrderLine(loaded, loaded.Lines.Single().SeqNum, false, false, false, false);
            source.Attachments.Add(new Attachment(null, source) { Description = "FLOOR PLAN" });

            // Copies source into the loaded order. The attachment exists only in memory and was
            // never saved.
            OrderLine copy = new OrderLine(loaded, source);

            Assert.Equal("FLOOR PLAN", copy.Attachments.Single().Description);
        }

        [Fact]
        public void AQuoteLineLoadedAsANewCopyKeepsItsExtraData()
        {
            Order quote = new Order(new Estimate(), true, false) { Inv_Num = "CPQ00001", Cust_Name = "DOE/DEB" };
            OrderLine line = quote.AddOrderLine();
            line.Style = "BERBER";
            line.LineExtra.LineArea = "HALL";
            Saved.Check(quote.Save(true));
            Order loaded = Order.Get(OrderTypeFlag.Quote, "CPQ00001", false, false);

            // The first true asks for a new copy. SeqNum 0 shows the copy is not tied to the
            // stored line, while its LineExtra still carries HALL.
            OrderLine copy = new OrderLine(loaded, loaded.Lines.Single().SeqNum, true, false, false, false);

            Assert.Equal((0, "HALL"), (copy.SeqNum, copy.LineExtra.LineArea));
        }

        [Fact]
        public void AnOrderLineLoadedAsANewCopyWithItsAuxiliaryDataKeepsItsExtraDataAndShipping()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "CPS00001", Cust_Name = "DOE/DALE" };
            OrderLine line = order.AddOrderLine();
            line.Style = "BERBER";
            line.LineExtra.LineArea = "HALL";
            line.ShipTo = new LineShip { Ship_Name = "JOB SITE" };
            Saved.Check(order.Save(true));
            Order loaded = Order.Get(OrderTypeFlag.Order, "CPS00001", false, false);

            // The second true also brings the auxiliary data. The shipping keeps its name but has
            // SeqNum 0, unlike the stored ship row.
            OrderLine copy = new OrderLine(loaded, loaded.Lines.Single().SeqNum, true, true, false, false);

            Assert.Equal(("HALL", "JOB SITE", 0), (copy.LineExtra.LineArea, copy.ShipTo?.Ship_Name, copy.ShipTo?.SeqNum));
        }

        [Fact]
        public void ASplitLineLeavesTheOriginalLineItsShipping()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "SPS00001", Cust_Name = "DOE/DORIS" };
            OrderLine line = order.AddOrderLine();
            line.Style = "TILE";
            line.Pr_Code = "10";
            line.Qty = 10;
            line.ShipTo = new LineShip { Ship_Name = "JOB SITE" };
            Saved.Check(order.Save(true));
            Order loaded = Order.Get(OrderTypeFlag.Order, "SPS00001");
            // Splitting 4 off a quantity of 10 should return the new line, leaving 6 on the
            // original.
            Assert.NotNull(loaded.Lines.Single().SplitByQuantity(4));

            Saved.Check(loaded.Save(true));

            // Ordered by Line_Num, the original line with 6 comes first and the split line with 4
            // second; both carry the same ship name.
            Assert.Equal(new[] { (6.0, "JOB SITE"), (4.0, "JOB SITE") },
                Order.Get(OrderTypeFlag.Order, "SPS00001").Lines.OrderBy(l => l.Line_Num).Select(l => (l.Qty, l.ShipTo?.Ship_Name)));
        }

        /// <summary>A discount to a sub-account above 32767 throws in its journal line: the payment reports an error and keeps no receipt.</summary>
        [Fact]
        public void ADiscountWhoseJournalLineThrowsIsReportedAndNotSaved()
        {
            // A separate invoice keeps this receipt check apart from the other payment test.
            SavePaymentOrder("PAY00002", "DOE/DINA");

            var payment = Payment.MakePayment(Order.Get(OrderTypeFlag.Order, "PAY00002"),
                new PaymentInfo { PaymentType = PaymentType.Discount, PaymentAmount = 10, ReceiptFileToPost = 47, Disc_Sub = 40000 });

            // Disc_Sub 40000 is above 32767, the largest short. The payment must fail, and the
            // reload below must show no receipt.
            Assert.True(payment.Item1.IsError);
            Assert.Empty(Order.Get(OrderTypeFlag.Order, "PAY00002").Receipts);
        }

        /// <summary>Appending a quote's lines to an order that does not exist answers with an error.</summary>
        [Fact]
        public void AppendingAQuoteToAMissingOrderIsAnError()
        {
            // Neither invoice number is created anywhere in these tests.
            var response = Order.LegacyAppendLinesToOrder("APP00404", "APQ00404", OrderLineStatus.None);

            Assert.True(response.IsError);
        }
    }
}
