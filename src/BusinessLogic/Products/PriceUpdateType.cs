/*
 * Scope of a price update, from a single formula up to all products.
 */
namespace Zenlavo.BusinessLogic.Products
{
    public enum PriceUpdateType
    {
        SingleFormula,
        EntireProduct,
        ListOfProductsUpdateAll,
        AllProductsUpdateAll,
    }
}
