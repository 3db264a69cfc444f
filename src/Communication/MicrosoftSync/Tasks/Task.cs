/*
 * Models an Outlook task and calls the Microsoft Graph beta /me/outlook/tasks endpoint. Each
 * static method builds an MSEndpointRequest with the caller's token, sends it, and passes the
 * RestResponse to MicrosoftResponse.Create with the success status: 200 for Get and Update, 201
 * for Create, 204 for Delete. Exceptions are logged and returned as error responses, so none of
 * these methods throw. Server-owned fields such as Id, timestamps and ChangeKey have private
 * setters and are filled only when Json.NET reads a Graph reply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using NLog;

using Newtonsoft.Json;

using Zenlavo.Http.Rest;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;

using Zenlavo.Communication.MicrosoftSync.Common;

namespace Zenlavo.Communication.MicrosoftSync.Tasks
{
    [JsonObject]
    public class Task : Common.Odata
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( Task ).FullName );

        #region JsonProperties

        string _id;
        string _parentFolderId;
        string _owner;
        string _assignedTo;
        string _subject;
        ItemBody _body;
        Importance _importance;
        TaskStatus _status;
        Common.Sensitivity _sensitivity;
        Boolean _isReminderOn;
        Boolean _hasAttachments;
        List<string> _categories;

        DateTimeTimeZone _startDateTime;
        DateTimeTimeZone _dueDateTime;
        DateTimeTimeZone _reminderDateTime;
        DateTimeTimeZone _completedDateTime;

        PatternedRecurrence _recurrence;

        /// <summary>
        /// These are nullable, so a task not yet saved has no creation or change time rather than
        /// DateTime.MinValue.
        /// </summary>
        DateTime? _createdDateTime;
        DateTime? _lastModifiedDateTime;
        string _changeKey;

        #endregion JsonProperties

        /// <summary>
        /// Json.NET builds instances here; the defaults are an empty HTML body, Normal importance
        /// and sensitivity, NotStarted status and no dates, and JSON values then overwrite them.
        /// </summary>
        [JsonConstructor]
        private Task()
        {
            _id = "";
            _parentFolderId = "";
            _owner = "";
            _assignedTo = "";
            _subject = "";
            _body = new ItemBody(BodyType.HTML,"");
            _importance = Importance.Normal;
            _status = TaskStatus.NotStarted;
            _sensitivity = Common.Sensitivity.Normal;
            _isReminderOn = false;
            _hasAttachments = false;
            _categories = new List<string>();

            _startDateTime = null;
            _dueDateTime = null;
            _reminderDateTime = null;
            _completedDateTime = null;

            _recurrence = null;
            _createdDateTime = null;
            _lastModifiedDateTime = null;
            _changeKey = "";
        }

        /// <summary>
        /// New tasks start from the same defaults with only the subject and body text set; Id stays
        /// empty until Create returns the stored task in Value.
        /// </summary>
        public Task( string subject, string body ) : this()
        {
            _subject = subject;
            _body.Content = body;
        }

        /// <summary>
        /// Properties have no explicit names, so they serialize with their C# names such as
        /// Subject; Json.NET ignores case when matching names on read, so Graph's subject binds
        /// here.
        /// </summary>
        [JsonProperty]
        public string Id { get { return _id; } private set { _id = value; } }

        [JsonProperty]
        public string ParentFolderId { get { return _parentFolderId; } private set { _parentFolderId = value; } }

        [JsonProperty]
        public string Owner { get { return _owner; } private set { _owner = value; } }

        [JsonProperty]
        public string AssignedTo { get { return _assignedTo; } private set { _assignedTo = value; } }

        [JsonProperty]
        public string Subject { get { return _subject; } set { _subject = value; } }

        [JsonProperty]
        public ItemBody Body { get { return _body; } set { _body = value; } }

        /// <summary>
        /// Each enum uses ZenlavoEnumConverter, given the same value the private constructor uses
        /// as its default.
        /// </summary>
        [JsonProperty]
        [JsonConverter( typeof( ZenlavoEnumConverter ), Common.Importance.Normal )]
        public Importance Importance { get { return _importance; } set { _importance = value; } }

        [JsonProperty]
        [JsonConverter( typeof( ZenlavoEnumConverter ), TaskStatus.NotStarted )]
        public TaskStatus Status { get { return _status; } set { _status = value; } }

        [JsonProperty]
        [JsonConverter( typeof( ZenlavoEnumConverter ), Common.Sensitivity.Normal )]
        public Sensitivity Sensitivity { get { return _sensitivity; } set { _sensitivity = value; } }

        [JsonProperty]
        public Boolean IsReminderOn { get { return _isReminderOn; } set { _isReminderOn = value; } }

        [JsonProperty]
        public Boolean HasAttachments { get { return _hasAttachments; } private set { _hasAttachments = value; } }

        [JsonProperty]
        public List<string> Categories { get { return _categories; } set { _categories = value; } }

        [JsonProperty]
        public DateTimeTimeZone StartDateTime { get { return _startDateTime; } set { _startDateTime = value; } }

        [JsonProperty]
        public DateTimeTimeZone DueDateTime { get { return _dueDateTime; } set { _dueDateTime = value; } }

        [JsonProperty]
        public DateTimeTimeZone ReminderDateTime { get { return _reminderDateTime; } set { _reminderDateTime = value; } }

        [JsonProperty]
        public DateTimeTimeZone CompletedDateTime { get { return _completedDateTime; } set { _completedDateTime = value; } }

        [JsonProperty]
        public PatternedRecurrence Recurrence { get { return _recurrence; } set { _recurrence = value; } }

        [JsonProperty]
        public DateTime? CreatedDateTime { get { return _createdDateTime; } private set { _createdDateTime = value; } }

        [JsonProperty]
        public DateTime? LastModifiedDateTime { get { return _lastModifiedDateTime; } private set { _lastModifiedDateTime = value; } }

        [JsonProperty]
        public string ChangeKey { get { return _changeKey; } private set { _changeKey = value; } }

        /// <summary>
        /// Graph permission scope covering the read and write calls below.
        /// </summary>
        public static string SCOPE = "tasks.readwrite";

        public static MicrosoftResponse<Task> Get( MSOauthToken oauthToken, string taskId )
        {
            MicrosoftResponse<Task> v_return = null; 
            try
            {
                // The task id goes inside tasks('…') as given; a 200 reply is read directly as one
                // Task.
                MSEndpointRequest request = new MSEndpointRequest( oauthToken, HttpMethod.GET, Constants.BASE_URL_GRAPH_BETA + "/me/outlook/tasks('" + taskId + "')", null, false );

                // Any other reply is read as an error envelope: a 404 for an unknown id, for
                // example, gives IsError true with Graph's error code.
                v_return = MicrosoftResponse<Task>.Create( request.Send(), System.Net.HttpStatusCode.OK );
            }
            catch( Exception ex ) 
            {
                // Logged here and also returned as an error response whose Error.Message is the
                // exception text.
                LOG.Error( ex, "365 Task Endpoint - Get Failed" );
                v_return = new MicrosoftResponse<Task>( ex );
            }

            return v_return;
        }

        public static MicrosoftResponse<Task> Create( MSOauthToken oauthToken, Task newTask )
        {
            MicrosoftResponse<Task> v_return = null;
            try
            {
                // The task object is passed unserialized, so RestRequest serializes it; success is
                // 201 Created, and Value then holds the task as Graph stored it.
                MSEndpointRequest request = new MSEndpointRequest( oauthToken, HttpMethod.POST, Constants.BASE_URL_GRAPH_BETA + "/me/outlook/tasks", newTask, false );

                v_return = MicrosoftResponse<Task>.Create( request.Send(), System.Net.HttpStatusCode.Created );
            }
            catch ( Exception ex )
            {
                LOG.Error( ex, "365 Task Endpoint - Create Failed" );
                v_return = new MicrosoftResponse<Task>( ex );
            }

            return v_return;
        }

        public static MicrosoftResponse<Task> Update( MSOauthToken oauthToken, string taskId, string jsonChangedProperties )
        {
            MicrosoftResponse<Task> v_return = null;
            try
            {
                // The body is JSON the caller already serialized and is sent as is, so only the
                // listed properties change: {"subject":"New title"} renames the task and leaves
                // the rest untouched.
                MSEndpointRequest request = new MSEndpointRequest( oauthToken, HttpMethod.PATCH, Constants.BASE_URL_GRAPH_BETA + "/me/outlook/tasks('" + taskId + "')", jsonChangedProperties, true );

                v_return = MicrosoftResponse<Task>.Create( request.Send(), System.Net.HttpStatusCode.OK );
            }
            catch ( Exception ex )
            {
                LOG.Error( ex, "365 Task Endpoint - Update Failed" );
                v_return = new MicrosoftResponse<Task>( ex );
            }

            return v_return;
        }

        public static MicrosoftResponse<object> Delete( MSOauthToken oauthToken, string taskId )
        {
            MicrosoftResponse<object> v_return = null;
            try
            {
                // Delete returns no task, so T is object and success is judged by the 204 status
                // alone.
                MSEndpointRequest request = new MSEndpointRequest( oauthToken, HttpMethod.DELETE, Constants.BASE_URL_GRAPH_BETA + "/me/outlook/tasks('" + taskId + "')", null, false );

                v_return = MicrosoftResponse<object>.Create( request.Send(), System.Net.HttpStatusCode.NoContent );
            }
            catch ( Exception ex )
            {
                LOG.Error( ex, "365 Task Endpoint - Delete Failed" );
                v_return = new MicrosoftResponse<object>( ex );
            }

            return v_return;
        }
    }
}
