using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Communication.MicrosoftSync.Common;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/followupflag?view=graph-rest-1.0
     */
    [JsonObject]
    public class FollowupFlag
    {
        //<summary>NOT SUPPORTED - The date and time that the follow-up was completed. Read-only.</summary>
        private DateTimeTimeZone _completedDateTime;
        
        //<summary>NOT SUPPORTED - The date and time that the follow-up is to be finished. Note: To set the due date, you must also specify the startDateTime</summary>
        private DateTimeTimeZone _dueDateTime;
        
        //<summary>The status for follow-up for an item. Possible values are notFlagged, complete, and flagged. Required. </summary>
        private FollowupFlagStatus _flagStatus;

        //<summary>The date and time that the follow-up is to begin.</summary>
        private DateTimeTimeZone _startDateTime;

        /// <summary>
        /// Newtonsoft.Json builds instances through this private constructor, so outside code can
        /// only obtain a flag by deserializing a response. Every setter is private for the same
        /// reason.
        /// </summary>
        [JsonConstructor]
        private FollowupFlag()
        {
            // The three date fields start as null so that, with NullValueHandling.Ignore, they are
            // left out of any serialized output unless the JSON supplied them.
            _completedDateTime = null;
            _dueDateTime = null;
            // This matches the default passed to ZenlavoEnumConverter on FlagStatus, so an absent
            // flagStatus and the converter's fallback yield the same value.
            _flagStatus = FollowupFlagStatus.notFlagged;
            _startDateTime = null;
        }


        #region Properties
        /// <summary>NOT SUPPORTED - The date and time that the follow-up was completed. Read-only.</summary>
        [JsonProperty(PropertyName = "completedDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeTimeZone CompletedDateTime
        {
            get { return _completedDateTime; }
            private set { _completedDateTime = value; }
        }

        /// <summary>NOT SUPPORTED - The date and time that the follow-up is to be finished. Note: To set the due date, you must also specify the startDateTime</summary>
        [JsonProperty(PropertyName = "dueDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeTimeZone DueDateTime
        {
            get { return _dueDateTime; }
            private set { _dueDateTime = value; }
        }

        /// <summary>The status for follow-up for an item. Possible values are notFlagged, complete, and flagged. Required. </summary>
        [JsonProperty(PropertyName = "flagStatus", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), FollowupFlagStatus.notFlagged)]
        public FollowupFlagStatus FlagStatus
        {
            get { return _flagStatus; }
            private set { _flagStatus = value; }
        }

        /// <summary>The date and time that the follow-up is to begin.</summary>
        [JsonProperty(PropertyName = "startDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeTimeZone StartDateTime
        {
            get { return _startDateTime; }
            private set { _startDateTime = value; }
        }
        #endregion
    }
}
