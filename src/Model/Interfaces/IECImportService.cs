/*
 * Import entry points. Unlike IECImportStrategy, each call here passes its own
 * EcommerceImportParameters, and the force-match form also takes inDL and inProd.
 */
using Zenlavo.BusinessLogic.ECommerce.Importer;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Interfaces
{
    public interface IECImportService
    {
        void ImportToProducts(ECImportProcessType processType, EcommerceImportParameters importParameters);

        void ImportToProductsForceMatch(ECImportProcessType processType, EcommerceImportParameters importParameters, int inDL, int inProd);
    }
}
