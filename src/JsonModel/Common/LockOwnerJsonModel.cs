/*
 * Describes who holds a lock, built from either a LockOwner or a LockEntry, with a ready-made
 * Message for the client. Both constructors copy the same facts from differently named sources:
 * Owner, LockDate and IsWebApiLock on LockEntry. Both then call BuildMessage, which must run after
 * the copies because it reads them. The setters are private, but Json.NET still fills them because
 * each property carries JsonProperty.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using System;
    using Zenlavo.Locking;
    using Zenlavo.JsonModel.Converters;

    #endregion

    [JsonObject]
    public class LockOwnerJsonModel
    {
        #region Properties

        // User who owns the lock
        [JsonProperty]
        public string Username { get; private set; }
        [JsonProperty]
        public DateTime? Date { get; private set; }

        // Lock type and values
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), LockType.Unknown)]
        public LockType LockType { get; private set; }
        /// <summary>
        /// The Value properties are typed object and copied by reference, so their JSON form
        /// depends on whatever runtime type the lock stored.
        /// </summary>
        [JsonProperty]
        public object Value1 { get; private set; }
        [JsonProperty]
        public object Value2 { get; private set; }
        [JsonProperty]
        public object Value3 { get; private set; }

        // If the lock was a web lock
        [JsonProperty]
        public bool IsWebLock { get; private set; }

        // Client message about the lock
        [JsonProperty]
        public string Message { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// IsWebLock defaults to true. With a null source, BuildMessage is skipped, so Message
        /// stays empty and Username empty.
        /// </summary>
        [JsonConstructor]
        private LockOwnerJsonModel()
        {
            Username = "";
            Date = null;
            LockType = LockType.Unknown;
            Value1 = null;
            Value2 = null;
            Value3 = null;
            IsWebLock = true;
            Message = "";
        }

        public LockOwnerJsonModel(LockOwner lockOwner) : this()
        {
            if (lockOwner != null)
            {
                Username = lockOwner.Username;
                Date = lockOwner.Date;
                LockType = lockOwner.LockType;
                Value1 = lockOwner.Value1;
                Value2 = lockOwner.Value2;
                Value3 = lockOwner.Value3;
                IsWebLock = lockOwner.IsWebLock;
                BuildMessage();
            }
        }

        public LockOwnerJsonModel(LockEntry lockEntry) : this()
        {
            if (lockEntry != null)
            {
                Username = lockEntry.Owner;
                Date = lockEntry.LockDate;
                LockType = lockEntry.LockType;
                Value1 = lockEntry.Value1;
                Value2 = lockEntry.Value2;
                Value3 = lockEntry.Value3;
                IsWebLock = lockEntry.IsWebApiLock;
                BuildMessage();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// For example, IsWebLock true and Username user1 give the display string followed by " is
        /// web locked by user1". With IsWebLock false, the "web " part is dropped. An instance read
        /// from JSON keeps the payload's Message, since this method is not called then.
        /// </summary>
        private void BuildMessage()
        {
            Message = LockType.ToDisplayString() + " is " + (IsWebLock ? "web " : "") + "locked by " + Username;
        }

        #endregion
    }
}
