/*
 * Loads an EC832Product by sequence number and keeps the ECProductImportContext passed to its
 * constructor.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Composite;

namespace Zenlavo.Repositories
{
    public class EC832ProductRepository
    {
        public EC832ProductRepository(ECProductImportContext dbContext)
        {
            DbContext = dbContext;
        }

        public ECProductImportContext DbContext { get; set; }

        /// <summary>
        /// Get EC832Product
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns>returns EC832Product matching seqnum</returns>
        public EC832Product Get(int SeqNum)
        {
            // The lookup goes through the model's static Get and does not use DbContext.
            return EC832Product.Get(SeqNum);
        }

    }
}
