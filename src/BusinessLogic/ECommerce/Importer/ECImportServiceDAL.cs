/*
 * Holds the ECProductImportContext passed to its constructor in a private property of the class.
 */
using Zenlavo.Contexts.EC;
namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class ECImportServiceDAL
    {
        public ECImportServiceDAL(ECProductImportContext ecProductImportContext)
        {
            ECProductImportContext = ecProductImportContext;
        }

        private ECProductImportContext ECProductImportContext { get; set; }
    }
}
