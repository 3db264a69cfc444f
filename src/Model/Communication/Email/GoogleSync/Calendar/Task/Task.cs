/*
 * Holds one task as a plain data object whose properties map one-to-one to JSON keys through
 * Newtonsoft.Json attributes, so a serializer can read or write it by key name. The constructor
 * sets every string to empty, every date to DateTime.MinValue, both flags to false and the links
 * to an empty list, so keys absent from parsed JSON keep these defaults instead of null. ToString
 * gives back only the title.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Communication.Email.GoogleSync.Calendar.Task
{
    public class Task
    {
        string _kind;
        string _id;
        string _etag;
        string _title;
        DateTime _updated;
        string _selfLink;
        string _parent;
        string _position;
        string _notes;
        string _status;
        DateTime _due;
        DateTime _completed;
        bool _deleted;
        bool _hidden;
        List<Task> _links;
        public Task()
        {
            _kind = "";
            _id = "";
            _etag = "";
            _title = "";
            // DateTime cannot be null, so an unset date holds DateTime.MinValue; compare against
            // it to tell whether Updated, Due or Completed was ever filled.
            _updated = DateTime.MinValue;
            _selfLink = "";
            _parent = "";
            _position = "";
            _notes = "";
            _status = "";
            _due = DateTime.MinValue;
            _completed = DateTime.MinValue;
            _deleted = false;
            _hidden = false;
            // Starting with an empty list lets callers iterate Links without a null check; each
            // entry is itself a Task, so nested items carry the same defaults.
            _links = new List<Task>();
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "kind")]
        public string Kind { get => _kind; set => _kind = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get => _id; set => _id = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "etag")]
        public string ETag { get => _etag; set => _etag = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "title")]
        public string Title { get => _title; set => _title = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "updated")]
        public DateTime Updated { get => _updated; set => _updated = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "selfLink")]
        public string SelfLink { get => _selfLink; set => _selfLink = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "parent")]
        public string Parent { get => _parent; set => _parent = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "position")]
        public string Position { get => _position; set => _position = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "notes")]
        public string Notes { get => _notes; set => _notes = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public string Status { get => _status; set => _status = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "due")]
        public DateTime Due { get => _due; set => _due = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "completed")]
        public DateTime Completed { get => _completed; set => _completed = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "deleted")]
        public bool Deleted { get => _deleted; set => _deleted = value; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "hidden")]
        public bool Hidden { get => _hidden; set => _hidden = value; }
        /// <summary>
        /// The setter swaps the whole list reference, so assigning null here would undo the
        /// non-null start the constructor gives.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "links")]
        public List<Task> Links { get => _links; set => _links = value; }

        /// <summary>
        /// A task built by the constructor and never given a title prints as an empty string, not
        /// as the type name.
        /// </summary>
        public override string ToString()
        {
            return _title;
        }
    }
}
