// Stands in for Google.Apis.Calendar.v3 (CalendarService), which is not served here: the service
// and the scope the library names. Requests go to the initializer's BaseUri when one is set.
using System.Collections.Generic;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : BaseClientService
    {
        public CalendarService(Initializer initializer) : base(initializer) { }

        public override string Name => "calendar";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://www.googleapis.com/calendar/v3/");
        public override string BasePath => "calendar/v3/";
        public override string BatchUri => GetEffectiveUri(null, "https://www.googleapis.com/batch/calendar/v3");
        public override string BatchPath => "batch/calendar/v3";
        public override IList<string> Features => new string[0];

        public class Scope
        {
            /// <summary>View and edit events on all calendars.</summary>
            public const string CalendarEvents = "https://www.googleapis.com/auth/calendar.events";
        }
    }
}
