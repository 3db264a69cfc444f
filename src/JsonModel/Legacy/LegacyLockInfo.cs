/*
 * Carries a lock entry's data in a JSON-friendly shape and rebuilds a LockEntry from it. The
 * LockEntry constructor first chains to the parameterless constructor so every property starts at
 * a default, then copies the entry's fields and derives OrderNumber and SubNumber from its values
 * according to the order type. GetModel turns the stored properties back into a LockEntry, and
 * equality rests on the sequence number alone.
 */
namespace Zenlavo.JsonModel.Legacy
{
    using Locking;
    using Model.Flags;
    using Newtonsoft.Json;
    using System;
    using System.Linq;

    /// <summary>
    /// DEPRECATED
    /// </summary>
    [JsonObject]
    public class LegacyLockInfo
    {
        #region Constructors

        /// <summary>
        /// The REST Service has a hard time deserializing this object, so we have to manually set it in the constructor.
        /// </summary>
        [JsonConstructor]
        LegacyLockInfo()
        {
            // These defaults remain for any property missing from the JSON, and they are all a
            // null LockEntry leaves behind.
            SeqNum = 0;
            OrderType = OrderTypeFlag.Unknown;
            OrderNumber = "";
            SubNumber = 0;
            LockTime = null;
            LockString = "";
            LockOwner = "";
            ValueString = "";
            Value1 = null;
            Value2 = null;
            Value3 = null;
        }

        /// <summary>
        /// Initializes a <see cref="LegacyLockInfo"/> from an existing <see cref="LockEntry"/>.
        /// </summary>
        public LegacyLockInfo( LockEntry lockEntry ) : this()
        {
            // With a null entry, LockTime stays null, so IsLocked reports false.
            if( lockEntry != null )
            {
                SeqNum = lockEntry.Seqnum;

                OrderType = lockEntry.LockType.GetOrderType();

                // For these four types only a string Value1 becomes OrderNumber; a non-string
                // Value1 such as an int leaves OrderNumber empty, though Value1 itself is still
                // copied below.
                if( OrderType == OrderTypeFlag.Order ||
                    OrderType == OrderTypeFlag.WebOrder ||
                    OrderType == OrderTypeFlag.Claim ||
                    OrderType == OrderTypeFlag.Quote )
                {
                    if( lockEntry.Value1 != null && lockEntry.Value1 is string )
                        OrderNumber = lockEntry.Value1.ToString();
                }
                else if( OrderType == OrderTypeFlag.Bid )
                {
                    if( lockEntry.Value1 != null && lockEntry.Value1 is string )
                        OrderNumber = lockEntry.Value1.ToString();

                    // Value2's text must parse as a byte from 0 to 255: "3" gives SubNumber 3,
                    // while "300" or "A" fails TryParse and SubNumber stays 0.
                    byte subNum = 0;
                    if( lockEntry.Value2 != null && byte.TryParse( lockEntry.Value2.ToString(), out subNum ) )
                        SubNumber = subNum;
                }

                // These copies run for every non-null entry, whatever its order type.
                IsWebApiLock = lockEntry.IsWebApiLock;
                ValueString = lockEntry.ValueString;
                Value1 = lockEntry.Value1;
                Value2 = lockEntry.Value2;
                Value3 = lockEntry.Value3;
                LockTime = lockEntry.LockDate;
                LockString = lockEntry.TokenOrLockFileName;
                LockOwner = lockEntry.Owner;
            }
        }

        #endregion Constructors



        #region Public Methods

        /// <summary>
        /// Returns a <see cref="LockEntry"/> that represents this object.
        /// </summary>
        public LockEntry GetModel()
        {
            // OrderNumber and SubNumber are not passed back; the entry is rebuilt from the order
            // type mapped to a lock type plus the raw values, so those two are derived views only.
            return new LockEntry(
                OrderType.GetLockType(),
                LockOwner,
                LockTime,
                SeqNum,
                LockString,
                ValueString,
                IsWebApiLock,
                Value1,
                Value2,
                Value3
            );
        }

        #endregion Public Methods



        #region Public Properties

        /// <summary>
        /// SeqNum is the only value Equals and GetHashCode compare.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }  // Sequence Number of LockEntry

        [JsonProperty]
        [JsonConverter( typeof( Converters.ZenlavoEnumConverter ), OrderTypeFlag.Unknown )]
        public OrderTypeFlag OrderType { get; private set; }

        [JsonProperty]
        public string OrderNumber { get; private set; }

        [JsonProperty]
        public byte SubNumber { get; private set; }

        [JsonProperty]
        public bool IsWebApiLock { get; private set; }

        [JsonProperty]
        public string ValueString { get; private set; }

        [JsonProperty]
        public object Value1 { get; private set; }

        [JsonProperty]
        public object Value2 { get; private set; }

        [JsonProperty]
        public object Value3 { get; private set; }

        /// <summary>Returns <c>true</c> if the lock time is set.</summary>
        [JsonProperty]
        public bool IsLocked => LockTime != null;

        /// <summary>DateTime of the lock.</summary>
        [JsonProperty]
        public DateTime? LockTime { get; private set; }

        /// <summary>Filename or Token of the lock.</summary>
        [JsonProperty]
        public string LockString { get; private set; }

        /// <summary>Name of the person/service that created the lock.</summary>
        [JsonProperty]
        public string LockOwner { get; private set; }

        #endregion Public Properties



        #region Object Method Overrides

        public override string ToString()
        {
            // This is the lock file name or token, empty by default.
            return LockString;
        }

        public override int GetHashCode()
        {
            // Hashing on SeqNum alone matches Equals, so equal objects share a hash.
            return SeqNum.GetHashCode();
        }

        public override bool Equals( object obj )
        {
            // Two instances with the same SeqNum are equal even if every other property differs,
            // and instances of derived types also pass the type check.
            return obj != null && obj is LegacyLockInfo && ((LegacyLockInfo) obj).SeqNum == SeqNum;
        }

        #endregion
    }
}
