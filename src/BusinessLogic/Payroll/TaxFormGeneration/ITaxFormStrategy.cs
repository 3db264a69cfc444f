/*
 * Strategy contract for tax forms: GenerateTaxForms receives the payroll context and parameters
 * typed as object, so each implementation decides what it accepts.
 */
namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    using Zenlavo.Contexts.Payroll;
    using Zenlavo.Model;

    public interface ITaxFormStrategy
    {
        OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters);
    }
}
