/*
 * Chooses a country-specific tax form strategy from the configured country code and runs it. Each
 * constructor stores the payroll context. For a supported country it also creates the matching
 * strategy and keeps the parameters as an untyped object. GenerateTaxFormRecords then passes the
 * context and the parameters to the strategy's GenerateTaxForms. The partial strategy classes in
 * this file each declare a logger named after their type and an empty constructor.
 */
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    public class TaxFormContext
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TaxFormContext).FullName);

        #region Member Variables

        /// <summary>
        /// Chosen once in the constructor; stays null when the country matches no branch.
        /// </summary>
        ITaxFormStrategy _taxFormStrategy;
        IPayrollDBContext _payrollDbContext;
        /// <summary>
        /// Held as object so both parameter types fit one field and reach GenerateTaxForms as
        /// given.
        /// </summary>
        object _parameters;

        #endregion

        #region Constructors
        
        /// <summary>
        /// For AP forms only the United States and Canada select a strategy; any other country
        /// leaves _taxFormStrategy and _parameters null.
        /// </summary>
        public TaxFormContext(IPayrollDBContext payrollDbContext, TaxFormAPGenerationParameters taxFormAPGenParameters)
        {
            _payrollDbContext = payrollDbContext;
            if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
            {
                _taxFormStrategy = new USAAPTaxFormStrategy();
                _parameters = taxFormAPGenParameters;
            }
            else if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
            {
                _taxFormStrategy = new CanadaAPTaxFormStrategy();
                _parameters = taxFormAPGenParameters;
            }
        }

        /// <summary>
        /// Covers the United States, Canada, Australia and New Zealand; any other country leaves
        /// the strategy and parameters null.
        /// </summary>
        public TaxFormContext(IPayrollDBContext payrollDbContext, TaxFormGenerationParameters taxFormGenParameters)
        {
            _payrollDbContext = payrollDbContext;
            if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
            {
                _taxFormStrategy = new USATaxFormStrategy();
                _parameters = taxFormGenParameters;
            }
            else if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
            {
                _taxFormStrategy = new CanadaTaxFormStrategy();
                _parameters = taxFormGenParameters;
            }
            else if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.Australia)
            {
                _taxFormStrategy = new AUTaxFormStrategy();
                _parameters = taxFormGenParameters;
            }
            else if (_payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand)
            {
                _taxFormStrategy = new NZTaxFormStrategy();
                _parameters = taxFormGenParameters;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Hands the stored context and parameters to the chosen strategy, so the constructor must
        /// have matched a country for this call to reach a strategy.
        /// </summary>
        public OperationResponseList GenerateTaxFormRecords()
        {
            return _taxFormStrategy.GenerateTaxForms(_payrollDbContext, _parameters);
        }
        #endregion
    }//endclass

    public partial class USATaxFormStrategy : ITaxFormStrategy
    {
        /// <summary>
        /// Each strategy class keeps its own static logger named after its full type name.
        /// </summary>
        static private readonly Logger LOG = LogManager.GetLogger(typeof(USATaxFormStrategy).FullName);

        #region Constructors
        /// <summary>
        /// base() calls the object constructor; nothing else is set up when a strategy is created.
        /// </summary>
        public USATaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass

    public partial class USAAPTaxFormStrategy : ITaxFormStrategy
    {
        static private readonly Logger LOG = LogManager.GetLogger(typeof(USAAPTaxFormStrategy).FullName);

        #region Constructors
        public USAAPTaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass

    public partial class CanadaTaxFormStrategy : ITaxFormStrategy
    {
        static private readonly Logger LOG = LogManager.GetLogger(typeof(CanadaTaxFormStrategy).FullName);

        #region Constructors
        public CanadaTaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass

    public partial class CanadaAPTaxFormStrategy : ITaxFormStrategy
    {
        static private readonly Logger LOG = LogManager.GetLogger(typeof(CanadaAPTaxFormStrategy).FullName);

        #region Constructors
        public CanadaAPTaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass

    public partial class AUTaxFormStrategy : ITaxFormStrategy
    {
        static private readonly Logger LOG = LogManager.GetLogger(typeof(AUTaxFormStrategy).FullName);

        #region Constructors
        public AUTaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass

    public partial class NZTaxFormStrategy : ITaxFormStrategy
    {
        static private readonly Logger LOG = LogManager.GetLogger(typeof(NZTaxFormStrategy).FullName);

        #region Constructors
        public NZTaxFormStrategy()
            : base()
        {

        }//end explicit constructor
        #endregion
    }//endclass
}
