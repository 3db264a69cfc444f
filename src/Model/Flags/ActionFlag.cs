/*
 * Record change actions Insert (1), Update (2) and Delete (3), with None as the zero default.
 */
namespace Zenlavo.Model.Flags {

    public enum ActionFlag {
        None,
        Insert,
        Update,
        Delete,
    }
}
