/*
 * Product kinds with Unkown as -1, so the zero default is Product.
 */
namespace Zenlavo.Model.Flags
{
	public enum ProductType
	{
		Unkown = -1,
		Product = 0,
		Service = 1,
        Inventory = 2,
        ProductService =3
	}
}
