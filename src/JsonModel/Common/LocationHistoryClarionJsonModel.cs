/*
 * Flattens a LocationHistory into two strings for the Clarion conversion: the location and a
 * local-time text of when it changed. It goes one way only, with no GenerateModel.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using System;

    using Zenlavo.Model.Common;

    #endregion

    /// <summary>
    /// Json model used for Clarion Conversion.
    /// </summary>
    [JsonObject]
    public class LocationHistoryClarionJsonModel
    {
        #region Properties

        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// local date and time formatted for Clarion
        /// </summary>
        [JsonProperty]
        public string Since { get; set; }

        #endregion

        #region Constructors

        [JsonConstructor]
        private LocationHistoryClarionJsonModel()
        {
            Location = "";
            Since = "";
        }

        public LocationHistoryClarionJsonModel(LocationHistory locationhistory)
            : this()
        {
            if (locationhistory != null)
            {
                Location = locationhistory.Location;
                // Without a change time, Since stays empty. ToLocalTime uses the machine's time
                // zone, and the text follows the current culture's short formats, with three
                // spaces between date and time.
                if (locationhistory.LocationChangeUTCDateTime.HasValue)
                {
                    DateTime value = locationhistory.LocationChangeUTCDateTime.Value.ToLocalTime();
                    Since = value.ToShortDateString() + "   " + value.ToShortTimeString();
                }
            }
        }

        #endregion
    }
}
