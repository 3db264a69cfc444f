/*
 * Reads sample barcodes made of "S" followed by a sample number. The first test saves a price-list
 * product, its colour and a Sampinv row numbered 880001 that points at that colour, then checks
 * that the scan resolves to both. The second scans 880002, for which no Sampinv row is written,
 * and expects an invalid result.
 */
using Xunit;
using Zenlavo.BusinessLogic.Barcode;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.BusinessLogic.Barcode
{
    [Collection("Database")]
    public class BarcodeReaderTests
    {
        [Fact]
        public void ASampleScanGivesTheColourOfItsSample()
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "SAMPLE SCAN MILLS", Private_Style = "SCAN PLUSH", Roll_Price = 6, Price1 = 1, Round = "A" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));
            ColorDesc colour = new ColorDesc { SeqNum = product.SeqNum, PrivateColor = "SAND", ColorDescription = "SAND" };
            Saved.Check(colour.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = colour.ColorSeqNum }.Save(true));
            // Sampinv is written with raw SQL, linking sample number 880001 to the colour's
            // sequence number.
            TestSql.Execute("INSERT INTO [dbo].[Sampinv] ([SEQNUM],[RFMSCOLORSEQNUM]) VALUES (@P1,@P2)", 880001, colour.ColorSeqNum);

            BarcodeInfo info = BarcodeReader.Read("S880001");

            // Comparing tuples checks the product and the colour in one assertion, and the failure
            // message shows both values.
            Assert.Equal((product.SeqNum, colour.ColorSeqNum), (info.PriceListSeqNum, info.ColorSeqNum));
        }

        [Fact]
        public void ASampleScanWhoseColourIsNotFoundIsNotValid()
        {
            BarcodeInfo info = BarcodeReader.Read("S880002");

            Assert.False(info.IsValid);
        }
    }
}
