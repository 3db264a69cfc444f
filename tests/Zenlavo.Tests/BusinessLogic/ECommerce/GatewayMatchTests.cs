using Xunit;
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Tests.BusinessLogic.ECommerce
{
    [Collection("Database")]
    public class GatewayMatchTests
    {
        private static PriceList GatewayProduct(string styleNumber)
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "GW MILLS", StyleNum = styleNumber, Manufacturer = "GWMANF" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, EntryType = 6 }.Save(true));
            return product;
        }

        /// <summary>
        /// Before a price file's import, a product from the Gateway takes the link of the file's product of the
        /// same style number and manufacturer, so that the import updates it; one without such a product stays as
        /// it is.
        /// </summary>
        [Fact]
        public void AGatewayProductIsLinkedToThePriceFilesProductOfItsStyleNumber()
        {
            PriceList matched = GatewayProduct("GW-77"), unmatched = GatewayProduct("GW-78");
            Saved.Check(new EC_832Product { SenderID = "GWSEND", AccountNum = "GWACCT", ECUniqueID = "EC-GW-77", StyleNum = "GW-77", Manufacturer = "GWMANF",
                VersionType = "0", GS_Date = new Date(2031, 3, 2), GS_Time = new Time(9, 30, 0) }.Save(true));

            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                context.ExecuteECToGatewayStoredProcedure();
            }

            PriceEc link = PriceEc.GetForPriceListSeqNum(matched.SeqNum);
            Assert.Equal(("EC-GW-77", "GWSEND", "GWACCT"), (PriceList.Get(matched.SeqNum).ECUniqueID, link.SenderID, link.AcctNum));
            Assert.Equal(("", ""), (PriceList.Get(unmatched.SeqNum).ECUniqueID, PriceEc.GetForPriceListSeqNum(unmatched.SeqNum).SenderID));
        }
    }
}
