/*
 * Models a calendar event as JSON and offers static calls that read, create, change, delete and
 * cancel one event on the signed-in user's calendar under the Graph base URL. Each call builds an
 * MSEndpointRequest with the caller's token and sends it. It then hands the reply, along with the
 * status code that operation expects, to MicrosoftResponse.Create. Any exception from building,
 * sending or reading is logged and wrapped in a MicrosoftResponse rather than thrown, so callers
 * inspect the response instead of catching. The same Event type is the body sent on create and the
 * type read back on get, create and update.
 */
using Zenlavo.Communication.MicrosoftSync.Common;
using Zenlavo.Http.Rest;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using System;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;

namespace Zenlavo.Communication.MicrosoftSync.Calendar
{
    [JsonObject]
    public class Event : Odata
    {
        /// <summary>
        /// One logger, named after Event's full type name, shared by all five endpoint calls.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Event).FullName);
        /// <summary>
        /// Scope text naming calendar read-write access; it is public and static so code outside
        /// the class can read it.
        /// </summary>
        public static string SCOPE = "calendars.readwrite";
        private string _id;
        private DateTimeTimeZone _start;
        private DateTimeTimeZone _end;
        private List<Attendee> _attendees;
        private List<string> _categories;
        private Importance _importance;
        private Sensitivity _sensitivity;
        private List<Event> _instances;
        private string _subject;
        private ItemBody _body;
        private string _bodyPreview;
        /// <summary>
        /// Null on a new object, which describes a single event; it holds a recurrence pattern only
        /// where one is set or read from JSON.
        /// </summary>
        private PatternedRecurrence _recurrence;
        private bool _hasAttachments;
        private bool _isAllDay;
        private bool _isCancelled;
        private bool _isOrganizer;
        private bool _isReminderOn;
        private Location _location;
        private string _onlineMeetingUrl;
        private Recipient _organizer;
        private string _originalEndTimeZone;
        private string _originalStartTimeZone;
        private int _reminderMinutesBeforeStart;
        private bool _responseRequested;
        private ResponseStatus _responseStatus;
        private string _seriesMasterId;
        private FreeBusyStatus _showAs;
        private EventType _type;
        private string _webLink;
        private string _changeKey;
        private DateTime? _createdDateTime;
        private DateTime? _lastModifiedDateTime;

        /// <summary>
        /// Start, End, Recurrence and the two timestamps stay null until set or read from JSON;
        /// every other field starts non-null. Lists start empty, strings start empty, and enums
        /// start at the same defaults that are handed to their converters.
        /// </summary>
        [JsonConstructor]
        public Event()
        {
            _id = "";
            _start = null;
            _end = null;
            _attendees = new List<Attendee>();
            _categories = new List<string>();
            _importance = Importance.Normal;
            _sensitivity = Sensitivity.Normal;
            _instances = new List<Event>();
            _subject = "";
            // A new event's body is empty HTML rather than null, so Body.Content can be read
            // without a null check.
            _body = new ItemBody(BodyType.HTML, "");
            _bodyPreview = "";
            _recurrence = null;
            _hasAttachments = false;
            _isAllDay = false;
            _isCancelled = false;
            _isOrganizer = false;
            _isReminderOn = false;
            _location = new Location();
            _onlineMeetingUrl = "";
            _organizer = new Recipient();
            _originalEndTimeZone = "";
            _originalStartTimeZone = "";
            _reminderMinutesBeforeStart = 0;
            _responseRequested = false;
            _responseStatus = new ResponseStatus();
            _seriesMasterId = "";
            _showAs = FreeBusyStatus.Unknown;
            _type = EventType.SingleInstance;
            _webLink = "";
            _changeKey = "";
            _createdDateTime = null;
            _lastModifiedDateTime = null;
        }

        /// <summary>
        /// Properties with private setters, such as Id, BodyPreview, HasAttachments, WebLink,
        /// ChangeKey and the timestamps, are set by Json.NET through JsonProperty when a reply is
        /// read. No code in this class sets them, so a locally built event keeps its constructor
        /// values.
        /// </summary>
        [JsonProperty]
        public string Id { get => _id; private set => _id = value; }
        [JsonProperty]
        public DateTimeTimeZone Start { get => _start; set => _start = value; }
        [JsonProperty]
        public DateTimeTimeZone End { get => _end; set => _end = value; }
        [JsonProperty]
        public List<Attendee> Attendees { get => _attendees; set => _attendees = value; }
        [JsonProperty]
        public List<string> Categories { get => _categories; set => _categories = value; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Importance.Normal)]
        public Importance Importance { get => _importance; set => _importance = value; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Sensitivity.Normal)]
        public Sensitivity Sensitivity { get => _sensitivity; set => _sensitivity = value; }
        /// <summary>
        /// Holds occurrences as nested Event objects with the same shape as this one; it stays
        /// empty unless a reply fills it.
        /// </summary>
        [JsonProperty]
        public List<Event> Instances { get => _instances; private set => _instances = value; }
        [JsonProperty]
        public string Subject { get => _subject; set => _subject = value; }
        [JsonProperty]
        public ItemBody Body { get => _body; set => _body = value; }
        [JsonProperty]
        public string BodyPreview { get => _bodyPreview; private set => _bodyPreview = value; }
        [JsonProperty]
        public PatternedRecurrence Recurrence { get => _recurrence; set => _recurrence = value; }
        [JsonProperty]
        public bool HasAttachments { get => _hasAttachments; private set => _hasAttachments = value; }
        [JsonProperty]
        public bool IsAllDay { get => _isAllDay; set => _isAllDay = value; }
        [JsonProperty]
        public bool IsCancelled { get => _isCancelled; set => _isCancelled = value; }
        [JsonProperty]
        public bool IsOrganizer { get => _isOrganizer; set => _isOrganizer = value; }
        [JsonProperty]
        public bool IsReminderOn { get => _isReminderOn; set => _isReminderOn = value; }
        [JsonProperty]
        public Location Location { get => _location; set => _location = value; }
        [JsonProperty]
        public string OnlineMeetingUrl { get => _onlineMeetingUrl; set => _onlineMeetingUrl = value; }
        [JsonProperty]
        public Recipient Organizer { get => _organizer; set => _organizer = value; }
        [JsonProperty]
        public string OriginalEndTimeZone { get => _originalEndTimeZone; set => _originalEndTimeZone = value; }
        [JsonProperty]
        public string OriginalStartTimeZone { get => _originalStartTimeZone; set => _originalStartTimeZone = value; }
        [JsonProperty]
        public int ReminderMinutesBeforeStart { get => _reminderMinutesBeforeStart; set => _reminderMinutesBeforeStart = value; }
        [JsonProperty]
        public bool ResponseRequested { get => _responseRequested; set => _responseRequested = value; }
        /// <summary>
        /// Read-only from outside and filled only from JSON; separate from the per-attendee status
        /// each Attendee carries.
        /// </summary>
        [JsonProperty]
        public ResponseStatus ResponseStatus { get => _responseStatus; private set => _responseStatus = value; }
        [JsonProperty]
        public string SeriesMasterId { get => _seriesMasterId; set => _seriesMasterId = value; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), FreeBusyStatus.Unknown)]
        public FreeBusyStatus ShowAs { get => _showAs; set => _showAs = value; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EventType.SingleInstance)]
        public EventType Type { get => _type; set => _type = value; }
        [JsonProperty]
        public string WebLink { get => _webLink; private set => _webLink = value; }
        [JsonProperty]
        public DateTime? CreatedDateTime { get => _createdDateTime; private set => _createdDateTime = value; }
        [JsonProperty]
        public DateTime? LastModifiedDateTime { get => _lastModifiedDateTime; private set => _lastModifiedDateTime = value; }
        [JsonProperty]
        public string ChangeKey { get => _changeKey; private set => _changeKey = value; }



        /// <summary>
        /// Reads one event by id with GET. The eventId is appended to the events path as given, and
        /// the expected 200 OK is passed to MicrosoftResponse.Create along with the reply.
        /// </summary>
        public static MicrosoftResponse<Event> Get(MSOauthToken oauthToken, string eventId)
        {
            MicrosoftResponse<Event> lreturn = null;
            try
            {
                MSEndpointRequest request = new MSEndpointRequest(oauthToken, HttpMethod.GET, Constants.BASE_URL_GRAPH + "/me/events/" + eventId, null, false);
                lreturn = MicrosoftResponse<Event>.Create(request.Send(), HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "365 Event Endpoint - Get Failed");
                // The exception is logged above and wrapped here, so the caller receives a
                // response object instead of a throw.
                lreturn= new MicrosoftResponse<Event>(ex);
            }
            return lreturn;
        }

        /// <summary>
        /// Posts the whole event object to the events collection. The expected status is 201
        /// Created rather than 200 because a new resource is made, and the reply is read back as an
        /// Event.
        /// </summary>
        public static MicrosoftResponse<Event> Create(MSOauthToken oauthToken, Event newEvent)
        {
            MicrosoftResponse<Event> lreturn = null;
            try
            {
                MSEndpointRequest request = new MSEndpointRequest(oauthToken, HttpMethod.POST, Constants.BASE_URL_GRAPH + "/me/events", newEvent, false);
                lreturn = MicrosoftResponse<Event>.Create(request.Send(), HttpStatusCode.Created);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "365 Event Endpoint - Create Failed");
                lreturn = new MicrosoftResponse<Event>(ex);
            }
            return lreturn;
        }

        /// <summary>
        /// Sends a PATCH whose body is the caller's JSON text of only the changed properties, not
        /// an Event object. It passes true as the request's last argument where the other calls
        /// pass false, and 200 OK is the expected status.
        /// </summary>
        public static MicrosoftResponse<Event> Update(MSOauthToken oauthToken, string eventId, string jsonChangedProperties)
        {
            MicrosoftResponse<Event> lreturn = null;
            try
            {
                MSEndpointRequest request = new MSEndpointRequest(oauthToken, HttpMethod.PATCH, Constants.BASE_URL_GRAPH + "/me/events/" + eventId, jsonChangedProperties, true);
                lreturn = MicrosoftResponse<Event>.Create(request.Send(), HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "365 Event Endpoint - Update Failed");
                lreturn = new MicrosoftResponse<Event>(ex);
            }
            return lreturn;
        }

        /// <summary>
        /// Deletes by id and expects 204 No Content; the result is typed object because no event
        /// body comes back.
        /// </summary>
        public static MicrosoftResponse<object> Delete(MSOauthToken oauthToken, string eventId)
        {
            MicrosoftResponse<object> lreturn = null;
            try
            {
                MSEndpointRequest request = new MSEndpointRequest(oauthToken, HttpMethod.DELETE, Constants.BASE_URL_GRAPH + "/me/events/" + eventId, null, false);
                lreturn = MicrosoftResponse<object>.Create(request.Send(), HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "365 Event Endpoint - Delete Failed");
                lreturn =new MicrosoftResponse<object>(ex);
            }
            return lreturn;
        }

        /// <summary>
        /// Posts with no body to the cancel path, which is the event id followed by /cancel, and
        /// expects 204 No Content like Delete.
        /// </summary>
        public static MicrosoftResponse<object> Cancel(MSOauthToken oauthToken, string eventId)
        {
            MicrosoftResponse<object> lreturn = null;
            try
            {
                MSEndpointRequest request = new MSEndpointRequest(oauthToken, HttpMethod.POST, Constants.BASE_URL_GRAPH + "/me/events/" + eventId + "/cancel", null, false);
                lreturn = MicrosoftResponse<object>.Create(request.Send(), HttpStatusCode.NoContent);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "365 Event Endpoint - Cancel Failed");
                lreturn = new MicrosoftResponse<object>(ex);
            }
            return lreturn;
        }
    }
}
