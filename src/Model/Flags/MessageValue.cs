/*
 * Message levels start at 1; Stop is another name for Restrict (1), and zero names no member.
 */
namespace Zenlavo.Model.Flags {
    public enum MessageValue {
        Restrict = 1,
        Warning,
        NoMessage,
        Stop = Restrict,
    }
}
