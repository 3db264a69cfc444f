/*
 * When email is required: NotRequired (0), NewOrderOnly (1) or AlwaysRequired (2).
 */
namespace Zenlavo.Model.Flags {
    public enum EmailRequired {
        NotRequired,
        NewOrderOnly,
        AlwaysRequired,
    }
}
