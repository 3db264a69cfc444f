/*
 * Holds the ECProductImportContext passed to its constructor and has no other members.
 */
using Zenlavo.Contexts.EC;

namespace Zenlavo.Repositories
{
    public class EC832ColorRepository
    {
        public EC832ColorRepository(ECProductImportContext dbContext)
        {
            DbContext = dbContext;
        }
        public ECProductImportContext DbContext { get; set; }
    }
}
