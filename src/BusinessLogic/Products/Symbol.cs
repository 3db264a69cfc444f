/*
 * Declares an empty internal class with no members.
 */
namespace Zenlavo.BusinessLogic.Products
{
    internal class Symbol
    {
    }
}
