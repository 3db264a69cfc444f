/*
 * Who may edit remarks: No (0), AdminOnly (1) or AllUsers (2).
 */
namespace Zenlavo.Model.Flags {
    public enum EditRemarks {
        No,
        AdminOnly,
        AllUsers,
    }
}
