/*
 * Carries the AR filter's criteria in a form Newtonsoft.Json can write and read, and turns them
 * back into an ArDueButtonFilter. The private JSON constructor sets the same defaults as the
 * filter's Reset, so properties absent from the JSON keep those values. Copying goes both ways by
 * plain assignment, so the Stores list is the same object in the filter and in the model.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find.AR
{
    [JsonObject]
    public class ArDueButtonJsonModel
    {
        [JsonConstructor]
        private ArDueButtonJsonModel()
        {
            ReportType = ArReportType.Unknown;
            CustomerFirstName = "";
            CustomerLastName = "";
            DateRange = new ValueRange<Zenlavo.Model.Types.Date>();
            Stores = null;
            Salesperson = "";
        }

        public ArDueButtonJsonModel(ArDueButtonFilter filter) : this()
        {
            // A null filter leaves the defaults from the private constructor in place.
            if (filter != null)
            {
                ReportType = filter.ReportType;
                CustomerFirstName = filter.CustomerFirstName;
                CustomerLastName = filter.CustomerLastName;
                DateRange = filter.DateRange;
                Stores = filter.Stores;
                Salesperson = filter.Salesperson;
            }
        }

        [JsonProperty]
        public ArReportType ReportType { get; set; }

        [JsonProperty]
        public string CustomerFirstName { get; set; }

        [JsonProperty]
        public string CustomerLastName { get; set; }

        [JsonProperty]
        public ValueRange<Date> DateRange { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public string Salesperson { get; set; }

        public ArDueButtonFilter GetModel()
        {
            // The filter's constructor runs Reset first, and the initializer then overwrites every
            // property.
            return new ArDueButtonFilter
            {
                ReportType = ReportType,
                CustomerFirstName = CustomerFirstName,
                CustomerLastName = CustomerLastName,
                DateRange = DateRange,
                Stores = Stores,
                Salesperson = Salesperson
            };
        }
    }
}
