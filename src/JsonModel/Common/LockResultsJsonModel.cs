/*
 * Wraps a LockResults for JSON. It converts the nested entry and owner into their own JSON models
 * and copies the three outcome flags.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using Zenlavo.Locking;

    #endregion

    [JsonObject]
    public class LockResultsJsonModel
    {
        #region Properties

        // The lock entry
        [JsonProperty]
        public LockEntryJsonModel LockEntry { get; private set; }

        // Information about the lock's owner
        [JsonProperty]
        public LockOwnerJsonModel LockOwner { get; private set; }

        // If any errors occured when trying to lock
        [JsonProperty]
        public bool IsError { get; private set; }

        // If the item was already locked
        [JsonProperty]
        public bool Locked { get; private set; }

        // If this user already owns the lock
        [JsonProperty]
        public bool OwnLock { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// IsError defaults to true, so a null lockResults, or JSON lacking IsError, reads as an
        /// error rather than a success.
        /// </summary>
        [JsonConstructor]
        private LockResultsJsonModel()
        {
            LockEntry = null;
            LockOwner = null;
            IsError = true;
            Locked = false;
            OwnLock = false;
        }

        public LockResultsJsonModel(LockResults lockResults) : this()
        {
            if (lockResults != null)
            {
                // Each nested model is built only when the source has one. Otherwise LockEntry or
                // LockOwner stays null in the output, and clients must allow for that.
                if(lockResults.LockEntry != null)
                    LockEntry = new LockEntryJsonModel(lockResults.LockEntry);
                if (lockResults.LockOwner != null)
                    LockOwner = new LockOwnerJsonModel(lockResults.LockOwner);
                IsError = lockResults.IsError;
                Locked = lockResults.Locked;
                OwnLock = lockResults.OwnLock;
            }
        }

        #endregion
    }
}
