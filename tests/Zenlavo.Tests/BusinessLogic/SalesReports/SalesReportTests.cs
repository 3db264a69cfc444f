/*
 * Checks that each line of the sales report carries the collection, style and received quantity of
 * the stock it was sold from: one line sold from a roll, one from an item.
 */
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.SalesReports
{
    [Collection("Database")]
    public class SalesReportTests
    {
        [Fact]
        public void TheSalesReportShowsEachLineWithTheStockItWasSoldFrom()
        {
            Saved.Check(new RollInventory { Roll_Num = "SRPROLL1", Style = "PLUSH", Collection = "ROLL COLLECTION", Beg_Length = 100 }.Save(true));
            ItemInventory item = new ItemInventory { Item_Num = "SRPITEM1", Style = "TILE", Collection = "ITEM COLLECTION", Qty_Rcvd = 40 };
            Saved.Check(item.Save(true));
            Saved.Check(new Header { Inv_Num = "SRP00001", Inv_Type = " ", Cust_Name = "REPORT, RITA", Inv_Date = new Date(2024, 6, 3), Del_Date = new Date(2024, 6, 10) }.Save(true));
            Saved.Check(new CustLine { Inv_Num = "SRP00001", Inv_Type = " ", Line_Num = 1, Pr_Code = "1", Roll_Item_Num = "SRPROLL1", Qty = 12 }.Save(true));
            // The roll line gives only the roll number; this line also gives the item's SeqNum.
            Saved.Check(new CustLine { Inv_Num = "SRP00001", Inv_Type = " ", Line_Num = 2, Pr_Code = "10", Roll_Item_Num = "SRPITEM1", ItemSeqNum = item.SeqNum, Qty = 8 }.Save(true));

            SalesReportsGenerator report = new SalesReportsGenerator(new SalesReportsParameters { Report = WhichReport.SalesReport, InvoiceNumber = "SRP00001" });

            // The last value is the stock's received quantity, the roll's Beg_Length of 100 and
            // the item's Qty_Rcvd of 40; rows are ordered by line number because the report's own
            // order is not checked.
            Assert.Equal(new[] { (1, "ROLL COLLECTION", "PLUSH", 100.0), (2, "ITEM COLLECTION", "TILE", 40.0) },
                report.ReportDataRows.OrderBy(r => r.Line_Num).Select(r => (r.Line_Num, r.Collection, r.InvStyle, r.Qty_Rcvd)));
        }
    }
}
