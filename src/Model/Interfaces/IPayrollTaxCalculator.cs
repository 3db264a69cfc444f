namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// Works out payroll tax on an annualized basis from named groups, with inputs and result
    /// passed as strings.
    /// </summary>
    public interface IPayrollTaxCalculator
    {
        /// <summary>
        /// Calculates an annualized payroll tax from an earnings group, deductions group, and a miscellaneous group.
        /// </summary>
        /// <param name="earningsGroup">A <see cref="string"/> that represents the earnings group for the calculation.</param>
        /// <param name="miscDeductionGroup">A <see cref="string"/> that represents the miscellaneous deduction group for the calculation.</param>
        /// <param name="otherGroup">A <see cref="string"/> that represents the other deduction group for the calculation.</param>
        /// <returns>A <see cref="string"/> that represents the total annualized payroll tax for the current payroll period. This is the original tax before the annualization.</returns>
        string CalculateAnnualizedPayrollTax(string earningsGroup, string miscDeductionGroup, string otherGroup);
    }
}
