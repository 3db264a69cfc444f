/*
 * Explicit values with gaps, leaving 3 and 4 unused. Unkown is 99 and Imported (0) is the default.
 */
namespace Zenlavo.Core.Api.Products
{
    public enum ProductEntryType
    {
        Imported = 0,
        Manual = 1,
        ImportedWithXref = 2,

        ECommerce = 5,
        Gateway = 6,
        ZENLAVOCreated = 7,
        Unkown = 99,
    }
}
