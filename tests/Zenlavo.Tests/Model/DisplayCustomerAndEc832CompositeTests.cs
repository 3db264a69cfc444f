using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Product;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class DisplayCustomerAndEc832CompositeTests
    {
        /// <summary>A display's slots load back with the display id stored on each slot, not its CCA.</summary>
        [Fact]
        public void ADisplaySlotLoadsBackWithItsDisplayId()
        {
            RXE_Displays display = new RXE_Displays { DisplayName = "B2 " + new Random().Next(100000, 999999), Store = 1, Active = true, CCA = 7, DisplayID = 41 };
            Saved.Check(display.Save());
            RXE_Slots slot = new RXE_Slots { RXE_DisplaySeqNum = display.SeqNum, SlotName = "A1", CCA = 7, DisplayID = 41, SlotID = 3 };
            Saved.Check(slot.Save());

            Displays loaded = new Displays(display.SeqNum);
            loaded.LoadSlots();

            Assert.Equal(41, loaded.Slots.Single().DisplayId);
        }

        /// <summary>A customer whose referring member has since been deleted opens with no referrer name.</summary>
        [Fact]
        public void ACustomerWhoseReferrerWasDeletedOpens()
        {
            TestRows.Ensure();
            Customer referrer = new Customer { Cust_Name = "GONE, GARY", StoreCode = TestRows.Store };
            Saved.Check(referrer.Save());
            Customer customer = new Customer { Cust_Name = "REFERRED, RITA", StoreCode = TestRows.Store, ReferringMember = referrer.SeqNum };
            Saved.Check(customer.Save());
            Saved.Check(referrer.Delete());

            CustomerComposite opened = new CustomerComposite(Customer.Get(customer.SeqNum), false);

            Assert.Null(opened.ReferringMemberName);
        }

        /// <summary>A listed 832 product carries its own SeqNum, so saving it again updates that row.</summary>
        [Fact]
        public void AListedProductKeepsItsSeqNum()
        {
            string style = "B2S" + new Random().Next(100000, 999999);
            int seqNum = TestSql.Scalar("INSERT INTO [dbo].[EC_832Product] ([StyleNum]) VALUES (@P1);"
                + " SELECT [SeqNum] FROM [dbo].[EC_832Product] WHERE [StyleNum] = @P1", style);

            EC832Product listed = EC832Product.List(new EC832Find { StyleNum = style }).Single();
            Assert.Equal(seqNum, listed.SeqNum);

            listed.PrCode = "QQ";
            Saved.Check(listed.Save());
            Assert.Equal("QQ", EC832Product.List(new EC832Find { StyleNum = style }).Single().PrCode);
        }

        /// <summary>
        /// Clearing a blocked import for one supplier leaves another supplier's block on the same
        /// account, and a block whose sender has no supplier is still listed.
        /// </summary>
        [Fact]
        public void ClearingOneSuppliersBlockLeavesTheOthersListed()
        {
            string tag = new Random().Next(100000, 999999).ToString();
            TestSql.Execute("INSERT INTO [dbo].[PO_EDI_Suppliers] ([Supplier],[Sender_ID]) VALUES (@P1,@P3), (@P2,@P4);"
                + " INSERT INTO [dbo].[EC_832NoImport] ([SenderID],[AcctNum]) VALUES (@P3,@P6), (@P4,@P6), (@P5,@P6)",
                "SUPA" + tag, "SUPB" + tag, "SNDA" + tag, "SNDB" + tag, "SNDC" + tag, "ACCT" + tag);

            Saved.Check(EC832DoNotImport.ClearDoNotImportList("SUPA" + tag, "ACCT" + tag));

            List<string> left = EC832DoNotImport.List().Where(r => r.AcctNum == "ACCT" + tag).Select(r => r.Supplier).OrderBy(s => s).ToList();
            Assert.Equal(new[] { "", "SUPB" + tag }, left);
        }
    }
}
