/*
 * Carries the inputs of a price update: an update type flag and the product search that selects
 * the products.
 */
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Composite
{
    public class PriceUpdateParameters
    {
        public UpdatePricesUpdateTypeFlag UpdateType { get; set; }
        public ProductFind ProductFind { get; set; }

        public PriceUpdateParameters()
        {
        }
    }
}
