/*
 * Color move process modes 0 to 3; Unknown is the default.
 */
namespace Zenlavo.Model.Flags {
    public enum ECColorMoveProcess {
        Unknown,
        MultipleHeaders,
        MoveMatchedColors,
        UpdateMatchedAndInactivateMissingColors
    }
}
