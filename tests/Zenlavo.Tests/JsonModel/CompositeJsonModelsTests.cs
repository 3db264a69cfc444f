using Xunit;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.JsonModel
{
    [Collection("Database")]
    public class CompositeJsonModelsTests
    {
        /// <summary>A pay run's JSON carries the sub-account codes of its percentage taxes.</summary>
        [Fact]
        public void APayRunsJsonCarriesItsPercentageTaxSubAccountCodes()
        {
            PayHistMulti multi = new PayHistMulti { PercSubAct1 = 7, PercSubAct2 = 3 };
            Saved.Check(multi.Save(true));
            PayHistory pay = new PayHistory { SeqNum = 1, Tax_Type = "1", PayDate = new Date(2040, 3, 6), PayHistMultSeqNum = multi.SeqNum };
            Saved.Check(pay.Save(true));

            byte[] codes = new PayrollHistoryJsonModel(PayrollHistory.Get(pay.SysID)).PercentageTaxRateSubAccountCodes;

            Assert.Equal(new byte[] { 7, 3, 0, 0, 0, 0, 0, 0, 0, 0 }, codes);
        }
    }
}
