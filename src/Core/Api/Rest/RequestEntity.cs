/*
 * Records API requests as rows in an Azure Table Storage table named request, keyed by store plus
 * start day as partition and by message id as row. A static constructor reads the CloudStorage app
 * setting and prepares one shared table reference, and the static insert, update, find, query and
 * delete methods all run against it. The constructors fill in the request details and both keys;
 * the property setters convert times to local time and split Parameters on "||", which matters
 * because the storage library also goes through these setters when it reads rows back. Failures in
 * the storage methods become null or false return values.
 */
using Microsoft.WindowsAzure.Storage.Table;
using Microsoft.WindowsAzure.Storage;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Linq;

namespace Zenlavo.Core.Api.Rest
{
    [JsonObject]
    public class RequestEntity: TableEntity
    {
        /// <summary>
        /// Shared by all instances and static methods and assigned by Init; if Init throws partway
        /// they keep what they held, and later operations then throw inside their own try blocks
        /// and return null or false.
        /// </summary>
        private static CloudStorageAccount STORAGE_ACCOUNT;
        private static CloudTableClient TABLE_CLIENT;
        private static CloudTable TABLE;

        private string _requestorIpAddress;
        private string _store;
        private string _api;
        private string _authorization;
        private string _messageId;
        private string _username;
        private string _method;
        private string _parameters;
        private string _response;
        /// <summary>
        /// Nullable so a request can exist without an end time until it finishes.
        /// </summary>
        private DateTime? _startTime;
        private DateTime? _endTime;
        private bool _processed;
        private int _statusCode;

        /// <summary>
        /// Set only by the Parameters setter and exposed without a setter, so it is stored neither
        /// in the table nor in JSON; a reloaded entity recomputes it from the Parameters text read
        /// back.
        /// </summary>
        private bool _throughBlob;

        /// <summary>
        /// The table library and Json.NET build entities through this constructor; its defaults
        /// ("??" user, status 500, not processed) are what a request reports until it is updated.
        /// </summary>
        [JsonConstructor]
        public RequestEntity()
        {
            _requestorIpAddress = "";
            _store = "";
            _api = "";
            _authorization = "";
            _messageId = "";
            _username = "??";
            _method = "";
            _parameters = "";
            _response = "";
            _startTime = null;
            _endTime = null;
            _processed = false;
            _statusCode = 500;
            PartitionKey = "";
            RowKey = "";
            _throughBlob = false;
        }

        /// <summary>
        /// Stamps the start with the local clock and derives both keys from it, so the row's
        /// partition follows the local date at construction.
        /// </summary>
        public RequestEntity(string requestorIpAddress, string messageId, string store, string authorization): this()
        {
            _requestorIpAddress = requestorIpAddress;
            _messageId = messageId;
            _store = store;
            _authorization = authorization;
            _startTime = System.DateTime.Now;
            PartitionKey = MakePartitionKey(_store, _startTime);
            RowKey = _messageId;
        }

        /// <summary>
        /// Writes _parameters directly instead of through the Parameters setter, so a "||" in the
        /// given text is kept whole and ThroughBlob stays false until the property is assigned.
        /// </summary>
        public RequestEntity(string requestorIpAddress, string messageId, string store, string authorization, string api, string method, string parameters): this(requestorIpAddress, messageId, store, authorization)
        {
            _api = api;
            _method = method;
            _parameters = parameters;
            _response = "";
            _endTime = null;
            _processed = false;
        }

        /*
         * Class constructor
         */
        static RequestEntity()
        {
            // Runs once before the class is first used, so the shared table is prepared, or the
            // static fields left unset, before any static method executes.
            Init(ConfigurationManager.AppSettings.Get("CloudStorage"));
        }

        /*
         * Class methods
         */
        public static void Init(string cloudStorageAccount)
        {
            // CreateIfNotExists lets this run on every start without error when the table already
            // exists; calling Init again replaces the shared account, client and table with ones
            // built from the new connection string.
            try
            {
                STORAGE_ACCOUNT = CloudStorageAccount.Parse(cloudStorageAccount);
                TABLE_CLIENT = STORAGE_ACCOUNT.CreateCloudTableClient();
                TABLE = TABLE_CLIENT.GetTableReference("request");
                TABLE.CreateIfNotExists();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Example: store "S1" with any time on a given local day gives "S1-" followed by that day
        /// as yyyyMMdd; a null time uses today's local date, so lookups with a null date only see
        /// requests started today.
        /// </summary>
        private static string MakePartitionKey(string store, DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                return string.Format("{0}-{1}", store, dateTime.Value.ToString("yyyyMMdd"));
            }
            return string.Format("{0}-{1}", store, System.DateTime.Now.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// Insert throws, and this returns null, when a row with the same keys already exists, that
        /// is the same message id for the same store on the same day; otherwise the returned entity
        /// carries the ETag from the service response.
        /// </summary>
        public static RequestEntity InsertRequestEntity(RequestEntity requestEntity)
        {
            RequestEntity rv = null;
            try
            {
                // Create the TableOperation object that inserts the request entity.  
                TableOperation insertOperation = TableOperation.Insert(requestEntity);
                // Execute the insert operation.  
                TableResult result = TABLE.Execute(insertOperation);

                if (result.Result != null)
                {
                    rv = (RequestEntity)result.Result;
                }
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }
        /// <summary>
        /// Replace overwrites the whole row and needs the entity's ETag; an instance returned by
        /// InsertRequestEntity or FindRequestEntity has one, and a stale or missing ETag makes the
        /// call fail and return null.
        /// </summary>
        public static RequestEntity UpdateRequestEntity(RequestEntity requestEntity)
        {
            RequestEntity rv = null;
            try
            {
                // Create the TableOperation object that replaces the request entity.  
                TableOperation insertOperation = TableOperation.Replace(requestEntity);
                // Execute the replace operation.  
                TableResult result = TABLE.Execute(insertOperation);

                if (result.Result != null)
                {
                    rv = (RequestEntity)result.Result;
                }
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }

        /// <summary>
        /// Store and date must match those used at insert, because they rebuild the partition key;
        /// a null date looks only in today's partition.
        /// </summary>
        public static RequestEntity FindRequestEntity(string messageId, string store, DateTime? dateTime)
        {
            RequestEntity rv = null;
            try
            {
                var retrieveOperation = TableOperation.Retrieve<RequestEntity>(MakePartitionKey(store, dateTime), messageId);

                TableResult result = TABLE.Execute(retrieveOperation);
                if (result.Result != null)
                {
                    rv = (RequestEntity)result.Result;
                }
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }
        /// <summary>
        /// Reads one store-day partition and sorts it newest first in memory; returns null on
        /// failure, which callers must tell apart from an empty list meaning no requests that day.
        /// </summary>
        public static System.Collections.Generic.List<RequestEntity> FindRequestEntities(string store, DateTime? dateTime)
        {
            System.Collections.Generic.List<RequestEntity> rv = null;
            try
            {
                var query = new TableQuery<RequestEntity>().Where(TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, MakePartitionKey(store, dateTime)));
                rv = TABLE.ExecuteQuery(query).OrderByDescending(o=>o.StartTime).ToList();
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }
        /// <summary>
        /// The query has no filter, so every partition of the table is read into a single list.
        /// </summary>
        public static System.Collections.Generic.List<RequestEntity> AllRequestEntities()
        {
            System.Collections.Generic.List<RequestEntity> rv = null;
            try
            {
                var query = new TableQuery<RequestEntity>();
                rv = TABLE.ExecuteQuery(query).ToList();
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }
        /// <summary>
        /// Removes the one entity passed in, which must match a stored row by keys and ETag; true
        /// only means Execute did not throw.
        /// </summary>
        public static bool DeleteRequestEntities(RequestEntity requestEntity)
        {
            bool rv = false;
            try
            {
                // Create the TableOperation object that deletes the request entity.  
                TableOperation deleteOperation = TableOperation.Delete(requestEntity);
                // Execute the delete operation.  
                TableResult result = TABLE.Execute(deleteOperation);
                rv = true;
            }
            catch (Exception ex)
            {
                rv = false;
            }
            return rv;
        }

        /*
         * TableEntiry Properties
         */
        [JsonProperty]
        public string RequestorIpAddress { get { return _requestorIpAddress; } set { _requestorIpAddress = value; } }
        [JsonProperty]
        public string Store { get { return _store; } set { _store = value; } }
        [JsonProperty]
        public string Api { get { return _api; } set { _api = value; } }
        [JsonProperty]
        public string Authorization { get { return _authorization; } set { _authorization = value; } }
        [JsonProperty]
        public string MessageId { get { return _messageId; } set { _messageId = value; } }
        [JsonProperty]
        public string Username { get { return _username; } set { _username = value; } }
        [JsonProperty]
        public string Method { get { return _method; } set { _method = value; } }
        [JsonProperty]
        public string Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                // Example: "blob || abc" splits into two parts, so Parameters becomes "abc" and
                // ThroughBlob true; "a||b||c" gives three parts and is stored unchanged with
                // ThroughBlob false. A null value makes Split throw, and the catch stores null
                // with ThroughBlob false.
                try
                {
                    string[] values = value.Split(new string[] { "||" }, StringSplitOptions.None);
                    if (values.Length == 2)
                    {
                        _parameters = values[1].Trim();
                        _throughBlob = true;
                    }
                    else
                    {
                        _parameters = value;
                        _throughBlob = false;
                    }
                }
                catch (Exception ex)
                {
                    _parameters = value;
                    _throughBlob = false;
                }
            }
        }
        [JsonProperty]
        public string Response
        {
            get { return _response; }
            set
            {
                _response = value;
            }
        }
        [JsonProperty]
        public DateTime? StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                // Table storage hands DateTime values back in UTC, so both time setters convert to
                // local time to match the DateTime.Now values set by the constructor; a value
                // already marked local passes through ToLocalTime unchanged.
                if (value.HasValue)
                {
                    _startTime = value.Value.ToLocalTime();
                }
                else
                {
                    _startTime = value;
                }
            }
        }
        [JsonProperty]
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                if (value.HasValue)
                {
                    _endTime = value.Value.ToLocalTime();
                }
                else
                {
                    _endTime = value;
                }
            }
        }
        [JsonProperty]
        public bool Processed { get { return _processed; } set { _processed = value; } }
        [JsonProperty]
        public int StatusCode { get { return _statusCode; } set { _statusCode = value; } }
        [JsonIgnore]
        public bool ThroughBlob { get { return _throughBlob; } }

        public override string ToString()
        {
            return _messageId;
        }
        /// <summary>
        /// Equality and hashing use only MessageId, which the constructors also use as RowKey, so
        /// entries with the same message id in different stores or days compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is RequestEntity && ((RequestEntity)obj).MessageId == _messageId;
        }
        public override int GetHashCode()
        {
            return _messageId.GetHashCode();
        }
    }
}
