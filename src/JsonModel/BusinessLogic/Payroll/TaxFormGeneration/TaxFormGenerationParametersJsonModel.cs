using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// Tax Form Generation Settings
    /// </summary>
    [JsonObject]
    public class TaxFormGenerationParametersJsonModel
    {
        /// <summary>
        /// Tax year
        /// </summary>
        [JsonProperty]
        public int TaxYear { get; set; }

        /// <summary>
        /// Employee FICA limit
        /// </summary>
        [JsonProperty]
        public double EmployeeFICALimit { get; set; }

        /// <summary>
        /// Employee Medicare limit
        /// </summary>
        [JsonProperty]
        public double EmployeeMedicareLimit { get; set; }

        /// <summary>
        /// Locality Name #1
        /// </summary>
        [JsonProperty]
        public string LocalityName1 { get; set; } = string.Empty;

        /// <summary>
        /// Locality Name #2
        /// </summary>
        [JsonProperty]
        public string LocalityName2 { get; set; } = string.Empty;

        /// <summary>
        /// Is this a special date range?
        /// </summary>
        [JsonProperty]
        public bool IsSpecialDateRange { get; set; }

        /// <summary>
        /// Beginning date to report on
        /// </summary>
        [JsonProperty]
        public Date PeriodBegin { get; set; } = new Date();

        /// <summary>
        /// End date to report on
        /// </summary>
        [JsonProperty]
        public Date PeriodEnd { get; set; } = new Date();

        /// <summary>
        /// List of state abbreviations and their state id numbers
        /// </summary>
        [JsonProperty]
        public List<StateAccountInfoJsonModel> StateIdNumbers { get; set; } = new List<StateAccountInfoJsonModel>();

        /// <summary>
        /// Posting map for specially coded standard deduction, benefit, tax account lines
        /// </summary>
        [JsonProperty]
        public List<StdDeductActJsonModel> W2BatchPostings { get; set; } = new List<StdDeductActJsonModel>();

        /// <summary>
        /// Accounts that have been marked for omitting
        /// </summary>
        [JsonProperty]
        public List<EarningsExemptionsJsonModel> EarningsExemptions { get; set; } = new List<EarningsExemptionsJsonModel>();

        /// <summary>
        /// Excluding void payroll transactions?
        /// </summary>
        [JsonProperty]
        public bool IsExcludingVoids { get; set; } = true;

        /// <summary>
        /// Minimum payroll gross for employees to report on.
        /// </summary>
        [JsonProperty]
        public double MinimumGross { get; set; }

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private TaxFormGenerationParametersJsonModel()
        {

        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="tfParams">Business Logic model object</param>
        public TaxFormGenerationParametersJsonModel( Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormGenerationParameters tfParams ) : this()
        {
            // The business model holds states and exemptions in dictionaries; they are flattened
            // into lists below because the JSON form carries arrays.
            TaxYear = tfParams.TaxYear;
            EmployeeFICALimit = tfParams.EmployeeFICALimit;
            EmployeeMedicareLimit = tfParams.EmployeeMedicareLimit;
            LocalityName1 = tfParams.LocalityName1;
            LocalityName2 = tfParams.LocalityName2;
            IsSpecialDateRange = tfParams.IsSpecialDateRange;
            PeriodBegin = tfParams.PeriodBegin;
            PeriodEnd = tfParams.PeriodEnd;

            // Replaces the initialized default list so only entries from the business model
            // appear.
            StateIdNumbers = new List<StateAccountInfoJsonModel>();
            // List order follows the dictionary's enumeration order, which is not a defined sort.
            foreach ( KeyValuePair<string, Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo> pair in tfParams.StateIdNumbers )
            {
                StateIdNumbers.Add( new StateAccountInfoJsonModel( pair.Value ) );
            }

            W2BatchPostings = new List<StdDeductActJsonModel>();
            foreach( StdDeductAct deduction in tfParams.W2BatchPostings )
            {
                W2BatchPostings.Add( new StdDeductActJsonModel( deduction ) );
            }

            EarningsExemptions = new List<EarningsExemptionsJsonModel>();
            foreach ( KeyValuePair<string, Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions> pair in tfParams.EarningsExemptions )
            {
                EarningsExemptions.Add( new EarningsExemptionsJsonModel( pair.Value ) );
            }
            
            // MinimumGross and IsExcludingVoids are copied last; order does not matter because the
            // assignments are independent.
            MinimumGross = tfParams.MinimumGross;
            IsExcludingVoids = tfParams.IsExcludingVoids;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormGenerationParameters GenerateModel()
        {
            // Starts from the object returned by Get(), so any member this method does not assign
            // keeps its value from Get().
            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormGenerationParameters tfParams = Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.TaxFormGenerationParameters.Get();

            tfParams.TaxYear = TaxYear;
            tfParams.EmployeeFICALimit = EmployeeFICALimit;
            tfParams.EmployeeMedicareLimit = EmployeeMedicareLimit;
            tfParams.LocalityName1 = LocalityName1;
            tfParams.LocalityName2 = LocalityName2;
            tfParams.IsSpecialDateRange = IsSpecialDateRange;
            tfParams.PeriodBegin = PeriodBegin;
            tfParams.PeriodEnd = PeriodEnd;

            // The dictionary is rebuilt from scratch, so states absent from the JSON are dropped
            // rather than merged with earlier values.
            tfParams.StateIdNumbers = new Dictionary<string, Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo>();

            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo tfAccountInfo;
            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions earningExemptions;

            foreach ( StateAccountInfoJsonModel account in StateIdNumbers )
            {
                tfAccountInfo = account.GenerateModel();

                // On a duplicate state only the first entry is kept and later ones are silently
                // ignored, so Add never throws for duplicates. A null State still throws inside
                // ContainsKey.
                if ( !tfParams.StateIdNumbers.ContainsKey( tfAccountInfo.State ) )
                {
                    tfParams.StateIdNumbers.Add( tfAccountInfo.State, tfAccountInfo );
                }
            }

            // Postings are a plain list, so duplicates are kept in the order given.
            tfParams.W2BatchPostings = new List<StdDeductAct>();
            foreach ( StdDeductActJsonModel stdDeductAct in W2BatchPostings )
            {
                tfParams.W2BatchPostings.Add( stdDeductAct.GenerateModel() );
            }

            tfParams.EarningsExemptions = new Dictionary<string, Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.EarningsExemptions>();
            foreach ( EarningsExemptionsJsonModel earnings in EarningsExemptions )
            {
                earningExemptions = earnings.GenerateModel();

                // Same first-wins rule as states, keyed by AccountCode; a null AccountCode throws.
                if ( !tfParams.EarningsExemptions.ContainsKey( earningExemptions.AccountCode ) )
                {
                    tfParams.EarningsExemptions.Add( earningExemptions.AccountCode, earningExemptions );
                }
            }

            tfParams.MinimumGross = MinimumGross;
            tfParams.IsExcludingVoids = IsExcludingVoids;

            return tfParams;
        }
    }
}
