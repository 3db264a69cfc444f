/*
 * Models record locks stored as rows of an API_Locks table and the objects built around them.
 * LockEntry reads rows through BASE_QUERY into read-only properties, can load the model object a
 * lock points at from its type and values, and releases its lock on Dispose through
 * DbLogon.RecordLocking.UnLock. LockGroup collects entries and disposes each one, so one using
 * block can release several locks. LockResults pairs an entry with an owner and turns the outcome
 * into an OperationResponseList, while LockPair bundles an entry with its locked object for JSON.
 * Two entries compare equal by token and web-API flag alone.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Threading;

namespace Zenlavo.Locking
{
    public class LockPair
    {
        /// <summary>
        /// Used by Json.NET when deserializing; both properties stay null until the serializer sets
        /// them.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public LockPair()
        {
            LockEntry = null;
            LockedObject = null;
        }

        public LockPair(LockEntry inLockEntry, object inObject)
        {
            LockedObject = inObject;
            // Stores a copy of the given entry, so the pair holds its own LockEntry instance
            // rather than the caller's.
            LockEntry = new LockEntry(inLockEntry);
        }

        public LockPair(LockPair lockPair)
        {
            LockedObject = lockPair.LockedObject;

            // Does not copy lockPair.LockEntry; it looks the entry up again in the database by the
            // locked object's ToString text, so the result is whatever GetLockEntry finds there,
            // or an empty entry.
            LockEntry = LockEntry.GetLockEntry(lockPair.LockedObject);
        }

        [Newtonsoft.Json.JsonProperty]
        public LockEntry LockEntry { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public object LockedObject { get; set; }
    }

    public class LockResults
    {
        private LockResults()
        {
            LockEntry = null;
            LockOwner = null;
        }

        internal LockResults(LockEntry lockEntry, LockOwner lockOwner) : this()
        {
            LockEntry = lockEntry;
            LockOwner = lockOwner;
        }

        /// <summary>
        /// Always returns a Lock response; a "Locked By:" result is added only when the outcome is
        /// an error or the lock is not owned. Trace: entry null and owner set gives IsError false
        /// and OwnLock false, so the owner's Username is reported; both null gives IsError true and
        /// "Locked By: Unknown"; an entry present adds nothing.
        /// </summary>
        public static OperationResponseList LockResultToMOR(LockResults inLockResults)
        {
            OperationResponseList mor = new OperationResponseList(ModelOperation.Lock, false, nameof(LockResults));

            if (inLockResults.IsError || !inLockResults.OwnLock)
            {
                string owner = "Locked By: " + ((inLockResults.LockOwner != null)
                    ? inLockResults.LockOwner.Username : "Unknown");

                mor.AddResult(nameof(LockResultToMOR), owner);
            }

            return mor;
        }

        public LockEntry LockEntry { get; private set; }
        public LockOwner LockOwner { get; private set; }
        /// <summary>
        /// Error means neither an entry nor an owner came back.
        /// </summary>
        public bool IsError => LockEntry == null && LockOwner == null;
        /// <summary>
        /// Whenever IsError is false, at least one of the two is set, so Locked is then always
        /// true.
        /// </summary>
        public bool Locked => !IsError && (LockEntry != null || LockOwner != null);
        /// <summary>
        /// Works out to "an entry was returned": entry set gives true whatever the owner, while
        /// entry null with an owner set gives false.
        /// </summary>
        public bool OwnLock => !IsError && (LockEntry != null || LockOwner == null); 
    }

    public class LockGroup : IDisposable
    {
        public LockGroup(string name)
        {
            Name = name;
            Locks = new List<LockEntry>();
        }
        public string Name { get; private set; }
        public List<LockEntry> Locks { get; private set; }

        /// <summary>
        /// Each entry's Dispose unlocks it; nulls are skipped and exceptions are swallowed per
        /// entry, so one failed unlock does not stop the rest from being released.
        /// </summary>
        public void Dispose()
        {
            foreach (var entry in Locks)
            {
                try
                {
                    if(entry != null)
                        entry.Dispose();
                }
                catch( Exception )
                {
                    //intentionally ignored
                }
            }
        }
    }

    public class LockEntry : IDisposable
    {
        /// <summary>
        /// Column order fixes the ordinals read in Init: 0 Entity, 1 TheUser, 2 LockDate, 3 Seqnum,
        /// 4 Token, 5 TheValue. The NOLOCK hint reads without taking shared locks, so rows from
        /// uncommitted work can appear.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [API_Locks].[Entity], [API_Locks].[TheUser], [API_Locks].[LockDate], [API_Locks].[Seqnum], [API_Locks].[Token],[API_Locks].[TheValue] FROM [dbo].[API_Locks] with(NOLOCK)";

        private static readonly Logger LOG = LogManager.GetLogger(typeof(LockEntry).FullName);

        /// <summary>
        /// Builds the empty entry that GetLockEntry returns when no row matches or the query fails.
        /// </summary>
        private LockEntry()
        {
            LockType = LockType.Unknown;
            Owner = "";
            LockDate = null;
            Seqnum = 0;
            TokenOrLockFileName = "";
            ValueString = "";
            IsWebApiLock = false;
            Value1 = null;
            Value2 = null;
            Value3 = null;
        }

        /// <summary>
        /// Fills the properties from the reader's current row, then calls the AddOnInit hook with
        /// false.
        /// </summary>
        internal LockEntry(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// An empty virtual hook here; a subclass can override it to add setup after a row is
        /// loaded.
        /// </summary>
        protected virtual void AddOnInit(bool isDefaultConstructor)
        {
        }

        void Init(SqlDataReader rs)
        {
            if (rs != null)
            {
                LockType = rs.GetString(0).ConvertType(LockType.Unknown);
                Owner = rs.GetString(1).EvalStringIgnoreTab();
                LockDate = rs.GetNullableDate(2);
                Seqnum = rs.GetInt32(3);
                TokenOrLockFileName = rs.GetString(4).EvalStringIgnoreTab();
                ValueString = rs.GetString(5).EvalStringIgnoreTab();
                // Every entry loaded from a row is flagged as a web API lock, which takes part in
                // Equals.
                IsWebApiLock = true;
                // Value1 takes the raw TheValue column object, the same column ValueString comes
                // from; Value2 and Value3 are always null for entries read from rows.
                Value1 = rs.GetValue(5);
                Value2 = null;
                Value3 = null;
            }
        }

        /// <summary>
        /// Stores every argument exactly as given, with no defaults or checks.
        /// </summary>
        public LockEntry(LockType lockType, string owner, DateTime? lockDate,
                         int seqnum, string tokenOrlockFileName, string valueStr,
                         bool isWebApiLock,
                         object object1, object object2, object object3)
        {
            LockType = lockType;
            Owner = owner;
            LockDate = lockDate;
            Seqnum = seqnum;
            TokenOrLockFileName = tokenOrlockFileName;
            ValueString = valueStr;
            IsWebApiLock = isWebApiLock;
            Value1 = object1;
            Value2 = object2;
            Value3 = object3;
        }

        /// <summary>
        /// Copies each property; the Value objects are shared by reference, not cloned.
        /// </summary>
        public LockEntry(LockEntry lockE)
        {
            LockType = lockE.LockType;
            Owner = lockE.Owner;
            LockDate = lockE.LockDate;
            Seqnum = lockE.Seqnum;
            TokenOrLockFileName = lockE.TokenOrLockFileName;
            ValueString = lockE.ValueString;
            IsWebApiLock = lockE.IsWebApiLock;
            Value1 = lockE.Value1;
            Value2 = lockE.Value2;
            Value3 = lockE.Value3;
        }

        /// <summary>
        /// Releases this lock through RecordLocking.UnLock, passing null as the second argument;
        /// LockGroup.Dispose relies on this to free each entry in turn.
        /// </summary>
        public void Dispose()
        {
            DbLogon.RecordLocking.UnLock(this, null);
        }

        public LockType LockType { get; private set; }
        public string Owner { get; private set; }
        public DateTime? LockDate { get; private set; }
        public int Seqnum { get; private set; }
        public string TokenOrLockFileName { get; private set; }
        public string ValueString { get; private set; }
        public bool IsWebApiLock { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public object Value3 { get; private set; }

        /// <summary>
        /// Picks a loader by LockType, with Value1 as the key and, for Item and PO, Value2 as a
        /// second int key; Customer reads Value1 as an int. Types without a case, including Order
        /// and Estimate, give null, and any exception from a cast or a loader is caught and also
        /// gives null.
        /// </summary>
        public object GetLockedModel(bool loadNotes, bool loadAttachments)
        {
            object lockedObject = null;

            try
            {
                switch (LockType)
                {
                    case LockType.Header:
                        lockedObject = Order.Get(OrderTypeFlag.Order, (string)Value1, loadNotes, loadAttachments);
                        break;

                    case LockType.Quote:
                        lockedObject = Order.Get(OrderTypeFlag.Quote, (string)Value1, loadNotes, loadAttachments);
                        break;

                    case LockType.Claim:
                        lockedObject = Order.Get(OrderTypeFlag.Claim, (string)Value1, loadNotes, loadAttachments);
                        break;

                    case LockType.Item:
                        lockedObject = new Inventory(ItemInventory.Get((string)Value1, (int)Value2), false, loadNotes, loadAttachments);
                        break;

                    case LockType.Roll:
                        lockedObject = new Inventory(RollInventory.Get((string)Value1), false, loadNotes, loadAttachments);
                        break;

                    case LockType.PO:
                        lockedObject = PurchaseOrderComposite.Get((string)Value1, (int)Value2, loadNotes, loadAttachments);
                        break;

                    case LockType.Customer:
                        lockedObject = CustomerComposite.Get((int)Value1, loadNotes);
                        break;

                    default:
                        lockedObject = null;
                        break;
                }
            }
            catch (Exception)
            {
                lockedObject = null;
            }

            return lockedObject;
        }

        /// <summary>
        /// Queries rows whose TheValue matches lockedObject.ToString() with LIKE, so % or _ in that
        /// text act as wildcards. When several rows match, each replaces the one before, so the
        /// last row read is returned. No match, a null argument, or a database error all give the
        /// empty entry, and errors are logged first.
        /// </summary>
        public static LockEntry GetLockEntry(object lockedObject)
        {
            LockEntry lockEntry = new LockEntry();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY
                        + " Where [API_Locks].[TheValue] like @TheValue";
                    sqlCommand.Parameters.AddWithValue("@TheValue", lockedObject.ToString());

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            lockEntry = new LockEntry(rs);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                lockEntry = new LockEntry();
            }

            return lockEntry;
        }

        /// <summary>
        /// Wraps every lock row in a JSON model; if anything fails, the error is logged and an
        /// empty list replaces any rows already read.
        /// </summary>
        public new static List<LockEntryJsonModel> List()
        {
            List<LockEntryJsonModel> lockEntries = new List<LockEntryJsonModel>();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            lockEntries.Add(new LockEntryJsonModel(new LockEntry(rs)));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                lockEntries = new List<LockEntryJsonModel>();
            }

            return lockEntries;
        }

        /// <summary>
        /// The token (or lock file name) is the entry's text form.
        /// </summary>
        public override string ToString()
        {
            return TokenOrLockFileName;
        }

        /// <summary>
        /// Two entries are equal when both the web-API flag and the token match; type, owner, date
        /// and values are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is LockEntry)
            {
                LockEntry lockEntry = (LockEntry)obj;
                return lockEntry.IsWebApiLock == this.IsWebApiLock && lockEntry.TokenOrLockFileName == this.TokenOrLockFileName;
            }

            return false;
        }

        /// <summary>
        /// Hashes the token only, which keeps equal entries on equal hash codes, since Equals
        /// requires matching tokens.
        /// </summary>
        public override int GetHashCode()
        {
            return TokenOrLockFileName.GetHashCode();
        }
    }
}
