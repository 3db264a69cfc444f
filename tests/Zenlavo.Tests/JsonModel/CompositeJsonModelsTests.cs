using System;
using Newtonsoft.Json;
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

        /// <summary>A roll product's JSON carries its price list and its roll section, and no item section.</summary>
        [Fact]
        public void ARollProductsJsonCarriesItsPriceListAndRollSection()
        {
            PriceList priceList = new PriceList { Supplier = "PJM MILLS", Units = "SY", Pr_Code = "01", Private_Style = "PJM PLUSH" };
            Saved.Check(priceList.Save(true));
            Saved.Check(new RollAdd { PriceListSeqNum = priceList.SeqNum, RollWidth = 12 }.Save(true));

            ProductJsonModel json = new ProductJsonModel(Product.Get(priceList.SeqNum));

            Assert.Equal(priceList.SeqNum, json.PriceList?.SeqNum);
            Assert.Equal(12, json.RollAdd?.RollWidth);
            Assert.Null(json.ProdAdd);
        }

        /// <summary>An inventory edit whose backing is given by its name, as the JSON shows it, not by its code, is an error instead of the stored record returned as if edited.</summary>
        [Fact]
        public void AnInventoryEditWhoseBackingIsNotACodeIsAnError()
        {
            ItemInventory item = new ItemInventory { Item_Num = "IJM-I1", SeqNum = 1, Pr_Code = "10", Style = "IJM TILE", Units = "EA", Store = 1 };
            Saved.Check(item.Save(true));
            InventoryJsonModel json = new InventoryJsonModel(new Inventory(item));
            JsonConvert.PopulateObject("{\"Sidemark\":\"SMITH\",\"Backing\":\"JUTE\"}", json);

            Assert.Throws<FormatException>(() => json.GenerateModel());
        }

        /// <summary>An installer rate whose JSON gives its fringe items as null is an error instead of a blank rate.</summary>
        [Fact]
        public void AnInstallerRateWithNullFringeItemsIsAnError()
        {
            ProviderRatesJsonModel json = JsonConvert.DeserializeObject<ProviderRatesJsonModel>("{\"BaseUnitRate\":14,\"FringeRecords\":null}");

            Assert.Throws<NullReferenceException>(() => json.GenerateModel());
        }

        /// <summary>A worker's JSON that gives no last name is an error instead of a blank worker in place of the edit.</summary>
        [Fact]
        public void AWorkerWithANullLastNameIsAnError()
        {
            EmployeeInfoJsonModel json = new EmployeeInfoJsonModel(EmployeeInfo.Get(SavedWorker("555-48-9901")));
            JsonConvert.PopulateObject("{\"FirstName\":\"HANNA\",\"LastName\":null}", json);

            Assert.Throws<NullReferenceException>(() => json.GenerateModel());
        }

        /// <summary>A stored worker without a business name, as a person's record is, keeps an edit through its JSON.</summary>
        [Fact]
        public void AWorkerWithoutABusinessNameKeepsAnEditThroughItsJson()
        {
            EmployeeInfoJsonModel json = new EmployeeInfoJsonModel(EmployeeInfo.Get(SavedWorker("555-48-9902")));
            json.FirstName = "Hanna";

            Assert.Equal("HANNA", json.GenerateModel().FirstName);
        }

        /// <summary>A new worker's JSON, which has no stored record behind it, gives the worker it names.</summary>
        [Fact]
        public void ANewWorkerIsMadeFromItsJson()
        {
            EmployeeInfoJsonModel json = new EmployeeInfoJsonModel(EmployeeInfo.Get());
            JsonConvert.PopulateObject("{\"FirstName\":\"Nora\",\"LastName\":\"Newhire\"}", json);

            EmployeeInfo worker = json.GenerateModel();

            Assert.Equal(("NORA", "NEWHIRE"), (worker.FirstName, worker.LastName));
        }

        /// <summary>Saves a worker with no business name through EmployeeInfo and gives its seqnum.</summary>
        private static int SavedWorker(string ssn)
        {
            EmployeeInfo worker = EmployeeInfo.Get();
            worker.SSN = ssn;
            worker.FirstName = "ANNA";
            worker.LastName = "EMPLOYEEJSON";
            Saved.Check(worker.Save(true));
            return worker.SeqNum;
        }
    }
}
