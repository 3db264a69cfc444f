/*
 * Member kinds; Main is 0, and End_User is another name for Branch (1).
 */
namespace Zenlavo.Model.Flags {
    public enum MemberType {
        Main,
        Branch,
        Standalone,
        None,
        End_User = Branch,
    }
}
