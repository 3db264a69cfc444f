/*
 * Maps each country's tax-form strategy onto one of two shared routines. The US, Canada, Australia
 * and New Zealand employee strategies call Employees, and the US and Canada contractor strategies
 * call Contractors. Each routine casts the untyped parameters to its own parameter class, copies
 * the fields it needs into a find object, and returns the repository's Generate result unchanged.
 */
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model;
using Zenlavo.Model.Find;

namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// Employee forms (W-2, T4, payment summaries) are built by TaxForms.Generate and contractor
    /// forms (1099, T5018) by TaxFormAP.Generate, both of which handle each country themselves;
    /// the strategies hand them the run's parameters through the payroll context's repositories.
    /// </summary>
    internal static class TaxFormGenerator
    {
        /// <summary>
        /// Copies the period dates, tax year, void handling, the employee FICA and Medicare limits
        /// and the two locality names into the find; the repository does the rest.
        /// </summary>
        internal static OperationResponseList Employees(IPayrollDBContext payrollDbContext, object parameters)
        {
            // The direct cast throws InvalidCastException if the caller passes a different
            // parameter type. A null passes the cast and then fails on the first property read.
            var p = (TaxFormGenerationParameters)parameters;
            var find = new GenerateTaxFormFind
            {
                BeginDate = p.PeriodBegin,
                EndDate = p.PeriodEnd,
                TaxYear = p.TaxYear,
                IgnoreVoids = p.IsExcludingVoids,
                FicaLimit = p.EmployeeFICALimit,
                MedicareLimit = p.EmployeeMedicareLimit,
                Locality1 = p.LocalityName1,
                Locality2 = p.LocalityName2,
            };
            return payrollDbContext.TaxFormRepository.Generate(find);
        }

        /// <summary>
        /// Only the tax-ID requirement and the begin and end dates reach the contractor find;
        /// nothing else from the parameters is used.
        /// </summary>
        internal static OperationResponseList Contractors(IPayrollDBContext payrollDbContext, object parameters)
        {
            // This cast must match what the contractor strategies are given: a
            // TaxFormAPGenerationParameters, otherwise InvalidCastException.
            var p = (TaxFormAPGenerationParameters)parameters;
            var find = new GenerateTaxFormAPFind { HasTaxId = p.IsTaxIdRequired, BeginDate = p.BeginDate, EndDate = p.EndDate };
            return payrollDbContext.TaxFormAPRepository.Generate(find);
        }
    }

    public partial class USATaxFormStrategy
    {
        /// <summary>
        /// The employee strategies for the US, Canada, Australia and New Zealand differ only in
        /// class; all four make this same call.
        /// </summary>
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Employees(payrollDbContext, parameters);
        }
    }

    public partial class USAAPTaxFormStrategy
    {
        /// <summary>
        /// Both contractor strategies, US and Canada, share this call to Contractors.
        /// </summary>
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Contractors(payrollDbContext, parameters);
        }
    }

    public partial class CanadaTaxFormStrategy
    {
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Employees(payrollDbContext, parameters);
        }
    }

    public partial class CanadaAPTaxFormStrategy
    {
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Contractors(payrollDbContext, parameters);
        }
    }

    public partial class AUTaxFormStrategy
    {
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Employees(payrollDbContext, parameters);
        }
    }

    public partial class NZTaxFormStrategy
    {
        public OperationResponseList GenerateTaxForms(IPayrollDBContext payrollDbContext, object parameters)
        {
            return TaxFormGenerator.Employees(payrollDbContext, parameters);
        }
    }
}
