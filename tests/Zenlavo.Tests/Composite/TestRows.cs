using System.Linq;
using Newtonsoft.Json;
using Zenlavo.Core.Api;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Composite
{
    /// <summary>
    /// The set-up rows the payable and find tests share (a store, a supplier, the ledger settings and
    /// the accounts payables post to), each made once per run through the models.
    /// </summary>
    internal static class TestRows
    {
        public const int Store = 71;
        public const string Supplier = "CMPSUP";

        public static void Ensure()
        {
            TestData.Ledger("694100", "694200");
            if (Zenlavo.Model.Common.Store.GetByStoreNumber(Store) == null)
            {
                Saved.Check(new Store { StoreNumber = Store, StoreName = "COMPOSITE TEST STORE" }.Save());
            }
            if (Zenlavo.Model.Common.Supplier.Get(Supplier) == null)
            {
                Saved.Check(new Supplier { Description = Supplier, Pay_To = "CMP SUPPLY" }.Save());
            }
        }

        /// <summary>Sends one payable (two detail lines on expense accounts) as a client's JSON does.</summary>
        public static LegacyPayableResponse AddPayable(string invoice, double discountable, double detailAmount)
        {
            Ensure();
            string json = "{\"Payables\":[{\"InvoiceNumber\":\"" + invoice + "\",\"InvoiceDate\":\"20240503\",\"Supplier\":\"" + Supplier + "\","
                + "\"DueDate\":\"20240602\",\"DiscountRate\":0.02,\"Discountable\":" + discountable + ",\"NonDiscountable\":20.0,\"PayableDetails\":["
                + "{\"Store\":" + Store + ",\"Account\":\"694100\",\"SubAccount\":\"2\",\"Amount\":" + detailAmount + ",\"Comment\":\"CARPET\"},"
                + "{\"Store\":" + Store + ",\"Account\":\"694200\",\"SubAccount\":\"\",\"Amount\":20.0,\"Comment\":\"FREIGHT\"}]}]}";
            return ZenlavoApi.AddPayables(JsonConvert.DeserializeObject<LegacyPayableList>(json)).Responses.Single();
        }
    }
}
