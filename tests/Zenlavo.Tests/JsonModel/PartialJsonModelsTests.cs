using Newtonsoft.Json;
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

        /// <summary>A not-to-exceed tier read back from its JSON, which leaves its package out, keeps its stored package type, unit and quantity.</summary>
        [Fact]
        public void ANotToExceedTierKeepsItsPackageThroughTheJsonModel()
        {
            TieredCost tier = new TieredCost { PriceListSeqNum = 1, TieredCostTypeFlag = TieredCostTypeFlag.GatewayNTERoll, TieredCostPackageTypeFlag = TieredCostPackageTypeFlag.Pallet,
                PackageUOM = "SY", PackageQTY = 12, Cost = 5, MinQty = 3 };
            Saved.Check(tier.Save(true));

            string json = JsonConvert.SerializeObject(new TieredCostJsonModel(TieredCost.Get(tier.SeqNum)));
            TieredCost back = JsonConvert.DeserializeObject<TieredCostJsonModel>(json).GenerateModel();
            Assert.Equal((TieredCostPackageTypeFlag.Pallet, "SY", 12.0), (back.TieredCostPackageTypeFlag, back.PackageUOM, back.PackageQTY));
        }
    }
}
