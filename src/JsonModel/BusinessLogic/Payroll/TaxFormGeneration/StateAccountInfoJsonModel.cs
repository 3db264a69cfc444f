using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// This is the model that holds a state abbreviation and IdNumber
    /// </summary>
    [JsonObject]
    public class StateAccountInfoJsonModel
    {
        /// <summary>
        /// Holds the State abbreviation
        /// </summary>
        [JsonProperty]
        public string State { get; set; } = string.Empty;

        /// <summary>
        /// State account number
        /// </summary>
        [JsonProperty]
        public string AccountNumber { get; set; } = string.Empty;

        /// <summary>
        /// Is the state to be posting 1099?
        /// </summary>
        [JsonProperty]
        public bool IsPosting1099 { get; set; } = true;

        /// <summary>
        /// Cannot call a constructor here, this must remain
        /// a non-public constructor.  Only call GenerateModel to
        /// generate the model.
        /// </summary>
        [JsonConstructor]
        private StateAccountInfoJsonModel()
        {

        }

        /// <summary>
        /// Convert from model to JSON model
        /// </summary>
        /// <param name="accountInfo">Business Logic model object</param>
        public StateAccountInfoJsonModel( Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo accountInfo ) : this()
        {
            // A null State here later fails as a dictionary key when the parameters model is
            // rebuilt.
            State = accountInfo.State;
            AccountNumber = accountInfo.AccountNumber;
            // Overrides the true default; a JSON body without this field keeps the default of
            // true.
            IsPosting1099 = accountInfo.IsPosting1099;
        }

        /// <summary>
        /// Convert from a JSON model to a BL model
        /// </summary>
        /// <returns>BL Model object</returns>
        public Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo GenerateModel()
        {
            Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo accountInfo = new Zenlavo.BusinessLogic.Payroll.TaxFormGeneration.StateAccountInfo();

            // State is used as the key for de-duplicating state entries in the parameters model.
            accountInfo.State = State;
            accountInfo.AccountNumber = AccountNumber;
            accountInfo.IsPosting1099 = IsPosting1099;

            return accountInfo;
        }
    }
}
