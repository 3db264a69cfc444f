/*
 * Message channels from Unknown (0) through PopUp (4), numbered implicitly.
 */
namespace Zenlavo.Model.Flags {
    public enum NotificationMessageType {
        Unknown,
        InterofficeMail,
        Email,
        TextMessage,
        PopUp,
    }
}
