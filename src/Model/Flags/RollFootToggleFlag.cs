/*
 * Roll order (0) or footage order (1); Unknown is 2, not the default.
 */
namespace Zenlavo.Model.Flags
{
	public enum RollFootToggleFlag
	{
		RollOrder = 0,
		FootageOrder = 1,
		Unknown = 2
	}
}
