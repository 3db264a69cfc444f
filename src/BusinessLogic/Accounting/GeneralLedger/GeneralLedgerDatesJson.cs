/*
 * Carries a GeneralLedgerDates snapshot across the JSON boundary, with most dates written through
 * ZenlavoDateConverter. The public constructor copies each value from a GeneralLedgerDates. The
 * private constructor gives Json.NET an instance with empty defaults to fill during
 * deserialization.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.BusinessLogic.Accounting.GeneralLedger
{
    [JsonObject]
    public class GeneralLedgerDatesJson
    {
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date GeneralLedgerDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date JournalDate { get; set; }

        [JsonProperty]
        public bool GLLocked { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date NextCloseMonth { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date NextCloseMonthGL { get; set; }

        [JsonProperty]
        public bool SoftCloseRequired { get; set; }

        [JsonProperty]
        public ValidationResultList ReceiptsNotPostedMessage { get; set; }

        [JsonProperty]
        public String GLLockUser { get; set; }

        [JsonProperty]
        public Date DoNotShowTaxLiabilityAfter { get; set; }

        /// <summary>
        /// Private, so only Json.NET uses this defaulting form, through the JsonConstructor
        /// attribute.
        /// </summary>
        [JsonConstructor]
        private GeneralLedgerDatesJson()
        {
            GeneralLedgerDate = null;
            JournalDate = null;
            GLLocked = false;
            NextCloseMonth = null;
            NextCloseMonthGL = null;
            SoftCloseRequired = false;
            ReceiptsNotPostedMessage = null;
            GLLockUser = "";
            DoNotShowTaxLiabilityAfter = null;
        }

        /// <summary>
        /// A null glDates leaves every property at its language default. GLLockUser is then null,
        /// not the empty string the private constructor sets.
        /// </summary>
        public GeneralLedgerDatesJson(GeneralLedgerDates glDates)
        {
            if (glDates != null)
            {
                GeneralLedgerDate = glDates.GeneralLedgerDate;
                JournalDate = glDates.JournalDate;
                GLLocked = glDates.GLLocked;
                NextCloseMonth = glDates.NextCloseMonth;
                NextCloseMonthGL = glDates.NextCloseMonthGL;
                SoftCloseRequired = glDates.SoftCloseRequired;
                ReceiptsNotPostedMessage = glDates.ReceiptsNotPostedMessage;
                GLLockUser = glDates.GLLockUser;
                // Reading this property makes GeneralLedgerDates re-read the setting from the
                // accounting configuration.
                DoNotShowTaxLiabilityAfter = glDates.DoNotShowTaxLiabilityAfter;
            }
        }
    }
}
