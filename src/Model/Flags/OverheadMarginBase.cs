/*
 * Overhead margin bases 0 to 2; UnKnown is 100, leaving a gap above MaterialAndLabor.
 */
namespace Zenlavo.Model.Flags
{
	public enum OverheadMarginBase
	{
		Material = 0, Labor = 1, MaterialAndLabor = 2, UnKnown = 100
	}
}
