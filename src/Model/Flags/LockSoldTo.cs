/*
 * Sold-to lock modes: NoLock (0), AfterInitialSave (1) or AfterEverySave (2).
 */
namespace Zenlavo.Model.Flags {
    public enum LockSoldTo {
        NoLock,
        AfterInitialSave,
        AfterEverySave,
    }
}
