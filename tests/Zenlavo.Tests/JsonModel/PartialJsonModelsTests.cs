using Xunit;
using Zenlavo.Database;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.JsonModel
{
    [Collection("Database")]
    public class PartialJsonModelsTests
    {
        /// <summary>A roll line's extra read with its product code and saved back keeps its stored bill quantity under square-foot units.</summary>
        [Fact]
        public void ARollLinesExtraKeepsItsBillQuantityThroughTheJsonModel()
        {
            Saved.Check(new LineExtra { Inv_Num = "PJM00001", Line_Num = 1, BillQty = 20 }.Save(true));
            DbLogon.RollUnitOverride = RollUnitOverrides.SquareFoot;
            try
            {
                Assert.Equal(20, LineExtraJsonModel.Get("PJM00001", 1, "01").GenerateModel().BillQty);
            }
            finally
            {
                DbLogon.RollUnitOverride = RollUnitOverrides.UseDefaults;
            }
        }
    }
}
