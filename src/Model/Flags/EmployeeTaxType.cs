/*
 * Tax classification: SubContractor (0, the default) or Employee (1).
 */
namespace Zenlavo.Model.Flags {
    public enum EmployeeTaxType {
        SubContractor,
        Employee,
    }
}
