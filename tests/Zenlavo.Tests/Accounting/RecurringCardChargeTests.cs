/*
 * Saves one declined and one approved recurring card charge on the same day and checks that
 * listing the day's declined charges returns only the one with status "C".
 */
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class RecurringCardChargeTests
    {
        [Fact]
        public void TheDeclinedChargesOfADayAreListed()
        {
            Date day = new Date(2031, 2, 14);
            Saved.Check(new Recur_AR_CC { RecurSeqNum = 7, Inv_Num = "RCC001", Inv_Total = 50, DateToProcess = day, ResponseSatus = "C", ResponseMessage = "DECLINED" }.Save());
            Saved.Check(new Recur_AR_CC { RecurSeqNum = 7, Inv_Num = "RCC002", Inv_Total = 60, DateToProcess = day, ResponseSatus = "A", ResponseMessage = "" }.Save());

            // The day is passed as its string form; Trim is applied to the invoice numbers before
            // they are compared.
            Assert.Equal(new[] { "RCC001" }, Recur_AR_CC.ListDeclined(day.ToString(), false).Select(c => c.Inv_Num.Trim()));
        }
    }
}
