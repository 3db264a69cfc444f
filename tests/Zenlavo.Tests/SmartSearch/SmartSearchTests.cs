/*
 * Checks the SmartSearch product index end to end: products are saved to the database, a new index
 * folder is chosen, LoadIndex builds the index, and Query must return exactly the product's
 * SeqNum. The order of calls matters. Products are saved before the first LoadIndex, and
 * BaseIndexPath is set before it. Later LoadIndex or UpdateProduct calls then apply changes to the
 * existing index. Search words come from NewWord, so a query matches only the rows the test itself
 * made, whatever earlier runs left behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.SmartSearch;
using Search = Zenlavo.SmartSearch.SmartSearch;

namespace Zenlavo.Tests.SmartSearch
{
    /// <summary>
    /// Runs in the Database collection, which keeps these database-backed tests from running in
    /// parallel with the other classes in it; BaseIndexPath is static and also shared.
    /// </summary>
    [Collection("Database")]
    public class SmartSearchTests
    {
        /// <summary>
        /// "W" followed by ten upper-case hex characters, new on each call.
        /// </summary>
        private static string NewWord() => "W" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();

        /// <summary>A product with one colour, its colour number and a SKU, saved as the product screens save them.</summary>
        private static PriceList NewProduct(string style, string color, string colorNumber, string sku)
        {
            // Saves in dependency order: the product first to get its SeqNum, then the colour
            // under that SeqNum to get a ColorSeqNum, then the colour number and SKU, which hang
            // off that ColorSeqNum.
            PriceList product = new PriceList { Supplier = "MOHAWK", PrivLabelCo = "MOHAWK", Units = "SY", Pr_Code = "01", Private_Style = style, PrivStyleNum = "S100" };
            Saved.Check(product.Save());
            ColorDesc colorDesc = new ColorDesc { SeqNum = product.SeqNum, PrivateColor = color, ColorDescription = color };
            Saved.Check(colorDesc.Save());
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = colorDesc.ColorSeqNum, PrivColorNum = colorNumber }.Save());
            Saved.Check(new SKU { ColorSeqNum = colorDesc.ColorSeqNum, SkuValue = sku }.Save());
            return product;
        }

        private static void UseNewIndex()
        {
            // Each test gets its own empty folder under the temp path, so LoadIndex builds from
            // scratch instead of reusing another test's index.
            Search.BaseIndexPath = Path.Combine(Path.GetTempPath(), "zenlavo-index-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void AnIndexedProductIsFoundByItsStyleColourAndSku()
        {
            string style = NewWord(), color = NewWord(), sku = NewWord();
            PriceList product = NewProduct(style + " Berber", color, "C101", sku);
            UseNewIndex();
            Search.LoadIndex();

            // Only the style's first word is queried, in lower case, so matching ignores case and
            // needs only part of the style.
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, style.ToLowerInvariant()).Results);
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, color + " " + sku).Results);
            // One unknown word beside a matching style gives no result, so every query word must
            // match.
            Assert.Empty(Search.Query(DocumentType.Product, style + " " + NewWord()).Results);
        }

        /// <summary>A style word holding a colon, such as ST:LOUIS, is found by typing it as it is written.</summary>
        [Fact]
        public void AWordWithAColonFindsTheProductStyledWithIt()
        {
            // Each hex digit 0–f is mapped to a letter A–P, so the part after "ST:" holds only
            // letters.
            string word = "ST:" + new string(Guid.NewGuid().ToString("N").Substring(0, 8).Select(c => (char)('A' + Convert.ToInt32(c.ToString(), 16))).ToArray());
            PriceList product = NewProduct(word + " Berber", NewWord(), "C106", NewWord());
            UseNewIndex();
            Search.LoadIndex();

            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, word).Results);
        }

        [Fact]
        public void ARebuiltIndexTakesOnlyTheChangedProduct()
        {
            string before = NewWord(), after = NewWord();
            PriceList product = NewProduct(before, NewWord(), "C102", NewWord());
            UseNewIndex();
            Search.LoadIndex();

            product.Private_Style = after;
            Saved.Check(product.Save());
            // After the save, the rebuild counts exactly one changed product; the next rebuild
            // finds nothing new and counts zero.
            Assert.Equal(1, Search.LoadIndex().ChangeCounts[DocumentType.Product]);
            Assert.Equal(0, Search.LoadIndex().ChangeCounts[DocumentType.Product]);

            // The old style must be gone from the index, not just joined by the new one.
            Assert.Empty(Search.Query(DocumentType.Product, before).Results);
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, after).Results);
        }

        /// <summary>A product of two colours is found by either colour.</summary>
        [Fact]
        public void AProductOfTwoColoursIsFoundByEither()
        {
            string first = NewWord(), second = NewWord();
            PriceList product = NewProduct(NewWord(), first, "C105", NewWord());
            // A second colour is added with a ColorDesc alone, with no colour number or SKU.
            Saved.Check(new ColorDesc { SeqNum = product.SeqNum, PrivateColor = second, ColorDescription = second }.Save());
            UseNewIndex();
            Search.LoadIndex();

            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, first).Results);
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, second).Results);
        }

        /// <summary>A changed product of two colours is still found by either colour after a rebuild.</summary>
        [Fact]
        public void ARebuiltIndexKeepsEveryColourOfTheChangedProduct()
        {
            string first = NewWord(), second = NewWord();
            PriceList product = NewProduct(NewWord(), first, "C103", NewWord());
            Saved.Check(new ColorDesc { SeqNum = product.SeqNum, PrivateColor = second, ColorDescription = second }.Save());
            UseNewIndex();
            Search.LoadIndex();

            // Changing the style number and rebuilding makes the index take this product again;
            // both colours must survive that re-index.
            product.PrivStyleNum = "S200";
            Saved.Check(product.Save());
            Search.LoadIndex();

            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, first).Results);
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, second).Results);
        }

        /// <summary>A product of two colours updated in the index is still found by either colour.</summary>
        [Fact]
        public void AnUpdatedProductKeepsEveryColour()
        {
            string first = NewWord(), second = NewWord();
            PriceList product = NewProduct(NewWord(), first, "C104", NewWord());
            Saved.Check(new ColorDesc { SeqNum = product.SeqNum, PrivateColor = second, ColorDescription = second }.Save());
            UseNewIndex();
            Search.LoadIndex();

            // The product is re-read in composite form and pushed into the index directly, without
            // a rebuild; both colour queries must still find it.
            Assert.True(Search.UpdateProduct(Zenlavo.Model.Composite.Product.Get(product.SeqNum), false));

            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, first).Results);
            Assert.Equal(new[] { product.SeqNum }, Search.Query(DocumentType.Product, second).Results);
        }
    }
}
