/*
 * Transfer states: Reserved (0, the default), Requested (1) or InTransit (2).
 */
namespace Zenlavo.Model.Flags {
    public enum InTransit {
        Reserved,
        Requested,
        InTransit,
    }
}
