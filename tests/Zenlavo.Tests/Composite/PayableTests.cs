using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.Core.Api;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class PayableTests
    {
        /// <summary>Sends one payable (two detail lines on expense accounts) as a client's JSON does.</summary>
        private static LegacyPayableResponse Add(string invoice, double discountable, double detailAmount)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [GLParams]";
                if ((int)cmd.ExecuteScalar() == 0)
                {
                    Assert.False(new GLParams { CurrentAssets = 1000, FixedAssets = 1500, OtherAssets = 1800, CurrentLiabilities = 2000, LongTermLiabilities = 2500,
                        OtherLiabilities = 2800, CapitalAccounts = 3000, SalesIncome = 4000, CostOfSales = 5000, ExpenseAccount = 6000, MiscIncome = 8000,
                        MiscExpense = 8500, ProvisionForTax = 9000, EndingParam = 9999 }.Save().IsError);
                }
            }
            if (Store.GetByStoreNumber(71) == null)
            {
                OperationResponseList store = new Store { StoreNumber = 71, StoreName = "PAYABLE TEST STORE" }.Save();
                Assert.False(store.IsError, store.AllMessages);
            }
            if (Supplier.Get("CMPSUP") == null)
            {
                OperationResponseList supplier = new Supplier { Description = "CMPSUP", Pay_To = "CMP SUPPLY" }.Save();
                Assert.False(supplier.IsError, supplier.AllMessages);
            }
            // the payables and inventory accounts a payable posts to and loads with, and two expense accounts
            foreach (var (code, subst) in new[] { ("2941", "PAY"), ("1341", "INV"), ("6941", ""), ("6942", "") })
            {
                if (ChtActs.Get(code) == null && (subst == "" || ChtActs.GetBySubstCode(subst) == null))
                {
                    OperationResponseList saved = new ChtActs { ActCode = code, SubstCode = subst, ActName = "PAYABLE TEST " + code, ActType = "E" }.Save();
                    Assert.False(saved.IsError, saved.AllMessages);
                }
            }
            string json = "{\"Payables\":[{\"InvoiceNumber\":\"" + invoice + "\",\"InvoiceDate\":\"20240503\",\"Supplier\":\"CMPSUP\","
                + "\"DueDate\":\"20240602\",\"DiscountRate\":0.02,\"Discountable\":" + discountable + ",\"NonDiscountable\":20.0,\"PayableDetails\":["
                + "{\"Store\":71,\"Account\":\"6941\",\"SubAccount\":\"2\",\"Amount\":" + detailAmount + ",\"Comment\":\"CARPET\"},"
                + "{\"Store\":71,\"Account\":\"6942\",\"SubAccount\":\"\",\"Amount\":20.0,\"Comment\":\"FREIGHT\"}]}]}";
            return ZenlavoApi.AddPayables(JsonConvert.DeserializeObject<LegacyPayableList>(json)).Responses.Single();
        }

        [Fact]
        public void APayableSentAsJsonIsSavedAndItsJsonModelGivesItBack()
        {
            LegacyPayableResponse response = Add("CMP-1", 100.0, 100.0);
            Assert.False(response.IsError, response.Message);

            Payable saved = Payable.Get(ActsPay.Get("CMPSUP", "CMP-1").SeqNum);
            Assert.Equal(new Date(2024, 5, 3), saved.InvoiceDate);
            Assert.Equal(new Date(2024, 6, 2), saved.DueDate);
            Assert.Equal(120.0, saved.InvoiceTotal);
            Assert.Equal(new[] { ("6941", 2, 100.0, "CARPET"), ("6942", 0, 20.0, "FREIGHT") },
                saved.PayableDetails.Select(d => (d.Act, d.Sub, d.Amount, d.APDetailComment)).OrderBy(d => d.Act));

            // edited as a client does: the payable's JSON model, sent back with a new due date
            PayableJsonModel model = JsonConvert.DeserializeObject<PayableJsonModel>(JsonConvert.SerializeObject(new PayableJsonModel(saved)));
            model.DueDate = new Date(2024, 6, 30);
            OperationResponseList edited = model.GenerateModel().Save(false);
            Assert.False(edited.IsError, edited.AllMessages);

            Payable reloaded = Payable.Get(saved.SeqNum);
            Assert.Equal(new Date(2024, 6, 30), reloaded.DueDate);
            Assert.Equal(new Date(2024, 5, 3), reloaded.InvoiceDate);
            Assert.Equal(0.02, reloaded.DiscountRate);
            Assert.Equal(saved.StatusFlag, reloaded.StatusFlag);
            Assert.Equal(new[] { ("6941", 2, 100.0), ("6942", 0, 20.0) }, reloaded.PayableDetails.Select(d => (d.Act, d.Sub, d.Amount)).OrderBy(d => d.Act));
        }
    }
}
