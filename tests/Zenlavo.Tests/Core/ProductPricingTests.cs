/*
 * Tests product pricing and barcode lookups over price-list products with colours. Colour adds a
 * named colour to a product and links it. Contract gives a customer a contract that began six
 * months ago and ends on the given date, with one price for one product colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.Products;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ProductPricingTests
    {
        private static int Colour(PriceList product, string name)
        {
            ColorDesc colour = new ColorDesc { SeqNum = product.SeqNum, PrivateColor = name, ColorDescription = name };
            Saved.Check(colour.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = colour.ColorSeqNum }.Save(true));
            return colour.ColorSeqNum;
        }

        private static void Contract(int customer, PriceList product, int colour, double price, DateTime expires)
        {
            // The start is always six months back, so only the expiry decides whether the contract
            // runs today.
            PM_Contract contract = new PM_Contract { CompanySeqNum = customer, StartDate = new Date(DateTime.Today.AddMonths(-6)), ExpirationDate = new Date(expires) };
            Saved.Check(contract.Save(true));
            Saved.Check(new PM_ContractItem { ContractSeqNum = contract.SeqNum, PriceListSeqNum = product.SeqNum, ColorSeqNum = colour, Pr_Code = product.Pr_Code, ContractPrice = price }.Save(true));
        }

        /// <summary>The API's prices of a product give a colour the customer's price on a contract that is running.</summary>
        [Fact]
        public void AColourOnARunningContractOfTheCustomerHasItsContractPrice()
        {
            TestRows.Ensure();
            Customer customer = new Customer { Cust_Name = "CONTRACT/CORA", StoreCode = TestRows.Store };
            Saved.Check(customer.Save());
            PriceList product = new PriceList { Pr_Code = "10", Supplier = "CONTRACT MILLS", Private_Style = "CONTRACT TILE", Price1 = 9 };
            Saved.Check(product.Save(true));
            int white = Colour(product, "WHITE"), grey = Colour(product, "GREY");
            Contract(customer.SeqNum, product, white, 7.25, DateTime.Today.AddMonths(6));
            // GREY's contract ended yesterday; only WHITE's, which runs six more months, should
            // give a contract price.
            Contract(customer.SeqNum, product, grey, 6.5, DateTime.Today.AddDays(-1));

            // The customer's SeqNum is passed as both of the first two arguments; Single expects
            // one result for the one product asked for.
            ProductPricing pricing = Assert.Single(ProductPricing.GetProductPrices(customer.SeqNum, customer.SeqNum, Date.Now, new List<int> { product.SeqNum }));

            // Colour and contract price are joined as text; GREY is absent because its contract
            // has expired.
            Assert.Equal(new[] { "WHITE 7.25" }, pricing.ColorPricing.Select(c => c.Color + " " + c.ContractPrice));
        }

        /// <summary>A scan of a private style and colour number gives that style in that colour.</summary>
        [Fact]
        public void AStyleAndColourBarcodeGivesTheStyleInThatColour()
        {
            PriceList product = new PriceList { Pr_Code = "10", Supplier = "BARCODE MILLS", Private_Style = "BARCODE TILE", PrivStyleNum = "BC700", Price1 = 9 };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));
            int Numbered(string number)
            {
                ColorDesc colour = new ColorDesc { SeqNum = product.SeqNum, PrivateColor = "COLOUR " + number, ColorDescription = "COLOUR " + number };
                Saved.Check(colour.Save(true));
                Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = colour.ColorSeqNum, PrivColorNum = number }.Save(true));
                return colour.ColorSeqNum;
            }
            int scanned = Numbered("22");
            // A second numbered colour means the lookup must pick the colour by the number in the
            // scan.
            Numbered("11");

            // The scan holds the private style number BC700 and the colour number 22, separated by
            // a slash after a leading C.
            Product found = Assert.Single(Product.GetProductForBarcode("CBC700/22"));

            Assert.Equal(scanned, found.ColorSeqNum);
        }
    }
}
