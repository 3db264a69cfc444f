/*
 * Carries the inputs for a banking transfer between a source and a destination checking account
 * and store, bound from JSON. The transfer date is read through ZenlavoDateConverter.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    public class BankingTransferParameters
    {
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public double Amount { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BankingTransferDate { get; set; }
        [JsonProperty]
        public bool MarkReconciled { get; set; }
        [JsonProperty]
        public CheckingAccountJsonModel SourceCheckingAccount { get; set; }
        [JsonProperty]
        public int SourceStore { get; set; }
        [JsonProperty]
        public CheckingAccountJsonModel DestinationCheckingAccount { get; set; }
        [JsonProperty]
        public int DestinationStore { get; set; }
        [JsonProperty]
        public bool FutureDateOk { get; set; }

        /// <summary>
        /// The date and both accounts start out null until JSON supplies them. FutureDateOk is not
        /// set here, so it keeps the bool default of false.
        /// </summary>
        [JsonConstructor]
        public BankingTransferParameters()
        {
            Description = "";
            Amount = 0.0;
            BankingTransferDate = null;
            MarkReconciled = false;
            SourceCheckingAccount = null;
            SourceStore = 0;
            DestinationCheckingAccount = null;
            DestinationStore = 0;
            
        }
    }
}
