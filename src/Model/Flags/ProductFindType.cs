/*
 * Find modes: Standard 0 as the default, Refresh 1.
 */
namespace Zenlavo.Model.Flags
{
	public enum ProductFindType
	{
		Standard = 0, Refresh = 1
	}
}
