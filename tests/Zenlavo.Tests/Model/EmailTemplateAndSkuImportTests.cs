/*
 * Two database tests: an email template type saved with Status set loads back with it set, and a
 * SKU linked to a price list through its colour is gathered into EC_IMP_ProdInfo by the e-commerce
 * import context.
 */
using System;
using Xunit;
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class EmailTemplateAndSkuImportTests
    {
        /// <summary>Status is a bit column; a saved template type loads back with it set.</summary>
        [Fact]
        public void AnEmailTemplateTypeLoadsBack()
        {
            EmailTempTypes type = new EmailTempTypes { TemplateType = "INVOICE", Status = true };
            Saved.Check(type.Save(true));

            EmailTempTypes loaded = EmailTempTypes.Get(type.TypeID);
            Assert.NotNull(loaded);
            Assert.True(loaded.Status);
        }

        /// <summary>A product with no ProdAdd row still has its SKU gathered for the e-commerce import.</summary>
        [Fact]
        public void ASkuWithoutAProdAddRowIsGathered()
        {
            string sku = "NOADD-" + new Random().Next(100000, 999999);
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "NO ADD MILLS" };
            Saved.Check(product.Save(true));
            // ColorDesc.SeqNum takes the price list key, linking the colour to the product;
            // ColorAdd and SKU then use the colour's generated ColorSeqNum.
            ColorDesc color = new ColorDesc { SeqNum = product.SeqNum, ColorDescription = "SLATE" };
            Saved.Check(color.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = color.ColorSeqNum }.Save(true));
            Saved.Check(new SKU { ColorSeqNum = color.ColorSeqNum, SkuValue = sku }.Save(true));

            // The context is built over a new UnitOfWork and disposed by the using block once
            // gathering is done.
            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                context.ECTempTableRepo.GatherProductsInformation();
            }

            // Exactly one row for the random SKU is expected, so the product must be neither
            // missing nor duplicated.
            Assert.Equal(1, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[EC_IMP_ProdInfo] WHERE [SKU]=@P1", sku));
        }
    }
}
