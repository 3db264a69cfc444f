/*
 * Holds one task list as a flat data object whose six properties map to JSON keys through
 * Newtonsoft.Json attributes. The constructor gives each string an empty value and Updated
 * DateTime.MinValue, so keys missing from parsed JSON keep those defaults; ToString gives the
 * title.
 */
using System;

namespace Zenlavo.Model.Communication.Email.GoogleSync.Calendar.Task
{
    /// <summary>
    /// Also known as TaskList
    /// 
    /// https://developers.google.com/tasks/reference/rest/v1/tasklists
    /// {
    ///    "kind": tasks#taskList,
    ///    "id": string,
    ///    "etag": etag,
    ///    "title": string,
    ///    "updated": datetime,
    ///    "selfLink": string
    ///  }
    /// </summary>
    public class TaskList
    {
        string _kind;
        string _id;
        string _etag;
        string _title;
        DateTime _updated;
        string _selfLink;
        public TaskList()
        {
            _kind = "";
            _id = "";
            _etag = "";
            _title = "";
            // DateTime.MinValue marks an Updated value that was never set, since the field cannot
            // hold null.
            _updated = DateTime.MinValue;
            _selfLink = "";
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "kind")]
        public string Kind { get => _kind; set => _kind = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get => _id; set => _id = value; }
        /// <summary>
        /// The property is named Etag here but ETag on Task; both map to the same "etag" JSON key,
        /// so serialization reads them alike.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "etag")]
        public string Etag { get => _etag; set => _etag = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "title")]
        public string Title { get => _title; set => _title = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "updated")]
        public DateTime Updated { get => _updated; set => _updated = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "selfLink")]
        public string SelfLink { get => _selfLink; set => _selfLink = value; }

        public override string ToString()
        {
            return _title;
        }
    }
}
