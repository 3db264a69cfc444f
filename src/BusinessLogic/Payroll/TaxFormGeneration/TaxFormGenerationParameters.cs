/*
 * Collects the settings used to generate tax forms for the year before the configured payroll tax
 * year. Get with a context reads that year, state account numbers, standard deduction postings,
 * earnings exemptions and the first two percentage tax limits. It then fixes the period to the
 * whole tax year and logs, then rethrows, any failure. LoadStateAccountNumbers adds a placeholder
 * entry for each withholding state not already in the settings.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    public class TaxFormGenerationParameters
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TaxFormGenerationParameters).FullName);

        #region Constructors
        /// <summary>
        /// These assignments run after the property initializers. So instances built here start
        /// with IsExcludingVoids false and with PeriodBegin and PeriodEnd null, not the initializer
        /// values.
        /// </summary>
        private TaxFormGenerationParameters()
        {
            TaxYear = 0;

            EmployeeFICALimit = 0;
            EmployeeMedicareLimit = 0;

            LocalityName1 = "";
            LocalityName2 = "";

            IsSpecialDateRange = false;
            PeriodBegin = null;
            PeriodEnd = null;

            StateIdNumbers = new Dictionary<string, StateAccountInfo>();

            W2BatchPostings = new List<StdDeductAct>();

            EarningsExemptions = new Dictionary<string, TaxFormGeneration.EarningsExemptions>();

            MinimumGross = 0;

            IsExcludingVoids = false;
        }//end default constructor
        #endregion

        #region Properties
        public int TaxYear { get; set; }

        public double EmployeeFICALimit { get; set; }

        public double EmployeeMedicareLimit { get; set; }

        public string LocalityName1 { get; set; } = string.Empty;

        public string LocalityName2 { get; set; } = string.Empty;

        public bool IsSpecialDateRange { get; set; }

        public Date PeriodBegin { get; set; } = new Date();

        public Date PeriodEnd { get; set; } = new Date();

        public Dictionary<string, StateAccountInfo> StateIdNumbers { get; set; } = new Dictionary<string, TaxFormGeneration.StateAccountInfo>();

        public List<StdDeductAct> W2BatchPostings { get; set; } = new List<StdDeductAct>();

        public Dictionary<string, EarningsExemptions> EarningsExemptions { get; set; } = new Dictionary<string, TaxFormGeneration.EarningsExemptions>();

        public double MinimumGross { get; set; }

        /// <summary>
        /// The true initializer is overwritten with false by the constructor, and Get also sets
        /// false.
        /// </summary>
        public bool IsExcludingVoids { get; set; } = true;
        #endregion

        #region Methods
        public static TaxFormGenerationParameters Get()
        {
            return new TaxFormGenerationParameters();
        }

        public static TaxFormGenerationParameters Get(IPayrollDBContext payrollDbContext)
        {
            var result = new TaxFormGenerationParameters();

            try
            {
                // Takes one year before the configured payroll tax year: a setting of Y gives
                // forms for Y - 1.
                result.TaxYear = payrollDbContext.SystemConfiguration.PayrollSettings.TaxYear - 1;
                result.StateIdNumbers = LoadStateAccountNumbers(payrollDbContext);
                result.W2BatchPostings = payrollDbContext.StdDeductActRepository.GetAll();
                result.EarningsExemptions = payrollDbContext.SystemConfiguration.PayrollSettings.EarningsExemptions;

                TaxRateGroup trg = payrollDbContext.SystemConfiguration.PayrollSettings.TaxRateGroup;
                // Entry 0 of the percentage rates is taken as the FICA limit and entry 1 as the
                // Medicare limit, so the group needs at least two entries.
                result.EmployeeFICALimit = trg.PercentageTaxRates[0].Limit;
                result.EmployeeMedicareLimit = trg.PercentageTaxRates[1].Limit;

                result.LocalityName1 = "";
                result.LocalityName2 = "";

                // The first posting for box 18B in state CA sets the second locality name to
                // CA-SDI and ends the search; without such a posting it stays empty.
                foreach (StdDeductAct p in result.W2BatchPostings)
                {
                    if ((p.W2BoxNo == "18B") && (p.State == "CA"))
                    {
                        result.LocalityName2 = "CA-SDI";
                        break;
                    }//end if
                }//end foreach

                result.IsSpecialDateRange = false;

                // The period is the whole of TaxYear, the year the forms are for.
                int tax_year = result.TaxYear;

                result.PeriodBegin = new Date(tax_year, 1, 1);
                result.PeriodEnd = new Date(tax_year, 12, 31);

                result.MinimumGross = 600;
                result.IsExcludingVoids = false;
            }
            catch (Exception ex)
            {
                // Logs the exception, then rethrows it with throw; so the original stack trace is
                // kept.
                LOG.Error(ex); 

                throw;
            }

            return result;
        }

        /// <summary>
        /// Starts from the state account dictionary in the payroll settings. It adds an entry for
        /// each state withholding deduction whose tax state is non-empty and not yet a key, with an
        /// empty account number and posting switched on. Existing entries keep their account
        /// numbers, and a state repeated among the deductions is added once.
        /// </summary>
        private static Dictionary<string, StateAccountInfo> LoadStateAccountNumbers(IPayrollDBContext payrollDbContext)
        {
            var result = payrollDbContext.SystemConfiguration.PayrollSettings.StateAccountInformation;

            List<Deductions> deductions = payrollDbContext.DeductionRepository.GetStateWithholdingDeductions();
            foreach (var deduct in deductions)
            {
                if ((!String.IsNullOrEmpty(deduct.TaxState)) && (!result.ContainsKey(deduct.TaxState)))
                {
                    var info = new StateAccountInfo();
                    info.State = deduct.TaxState;
                    info.AccountNumber = String.Empty;
                    info.IsPosting1099 = true;
                    result.Add(info.State, info);
                }//end if
            }//end foreach

            return result;
        }
        #endregion
    }//endclass
}
