using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// A Strategy pattern interface that gives classes the ability to perform an
    /// eCommerce item catalog import using one of many different strategy implementations
    /// </summary>
    public interface IECImportStrategy
    {
        /// <summary>
        /// Imports all eCommerce product catalog items to the eCommerce staging tables, matches customers in dealer_link, and inserts/updates products in Windows ZENLAVO.
        /// </summary>
        void ImportToProducts(ECImportProcessType processType);

        /// <summary>
        /// Imports all eCommerce product catalog items to the eCommerce staging tables, performs a forced customer match in dealer_link, and inserts/updates products in Windows ZENLAVO.
        /// </summary>
        void ImportToProductsForceMatch(ECImportProcessType processType, int inDL, int inProd);
    }
}
