/*
 * Cache and change state from NotCached (0) to Delete (4); Insert is 2 here but 1 in ActionFlag.
 */
namespace Zenlavo.Model.Flags {
    public enum MeasureStatusFlag {
        NotCached,
        Cached,
        Insert,
        Update,
        Delete
    }
}
