/*
 * Pay kinds from Subcontractor (0) through MiscEarnings (4), with Unknown last at 5.
 */
namespace Zenlavo.Model.Flags {
    public enum EmployeePayType {
        Subcontractor,
        Salary,
        SalaryAndCommissioned,
        Hourly,
        MiscEarnings,
        Unknown,
    }
}
