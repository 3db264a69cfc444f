/*
 * Destination kinds: Unknown (0), Internal (1) or External (2).
 */
namespace Zenlavo.Model.Flags {
    public enum NotificationDestinationType {
        Unknown,
        Internal,
        External,
    }
}
