/*
 * Module choice: Payroll (0, the default) or OrderEntry (1).
 */
namespace Zenlavo.Model.Flags {
    public enum ModuleType {
        Payroll,
        OrderEntry,
    }
}
