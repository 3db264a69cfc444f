/*
 * Records who holds a record lock and the outcome of an ownership check. OwnLockResults pairs an
 * ownership flag with a message. LockOwner is built internally from a database row or from an
 * in-memory LockEntry. Every LockOwner constructor first runs the private one, so a null source
 * leaves an empty username, a null date, an Unknown lock type and null values. IsWebLock is true
 * only when the row itself carries the lock type and the packed values.
 */
using System;
using System.Data.SqlClient;

using Zenlavo.Utility;

namespace Zenlavo.Locking
{
    public class OwnLockResults
    {
        /// <summary>
        /// The default state means "not checked": not owned, with a message saying so. The other
        /// constructors chain here and then overwrite both properties.
        /// </summary>
        public OwnLockResults()
        {
            this.OwnLock = false;
            this.ErrorMessage = "Lock was not checked";
        }

        /// <summary>
        /// A bare flag clears the message to empty, unlike the default constructor.
        /// </summary>
        public OwnLockResults(bool ownLock) : this()
        {
            this.OwnLock = ownLock;
            this.ErrorMessage = "";
        }

        public OwnLockResults(bool ownLock, string errorMessage) : this()
        {
            this.OwnLock = ownLock;
            this.ErrorMessage = errorMessage;
        }

        public bool OwnLock { get; private set; }
        public string ErrorMessage { get; private set; }
        /// <summary>
        /// Formats as flag then message, for example "False: Lock was not checked" for a default
        /// instance.
        /// </summary>
        public override string ToString()
        {
            return this.OwnLock.ToString() + ": " + this.ErrorMessage;
        }
    }

    public class LockOwner
    {
        /// <summary>
        /// Gives the empty state that each public-facing constructor starts from before filling in
        /// values.
        /// </summary>
        private LockOwner()
        {
            this.Username = "";
            this.Date = null;
            this.LockType = LockType.Unknown;
            this.Value1 = this.Value2 = this.Value3 = null;
            this.IsWebLock = false;
        }

        /// <summary>
        /// Reads a four-column row by ordinal: 0 is the username, 1 the date, 2 the lock type name
        /// (with Unknown passed as the fallback) and 3 the values joined by
        /// RecordLocking.VALUE_SEPARATOR. StringSplitOptions.None keeps empty segments. With
        /// separator S, "A{S}B" gives Value1 "A", Value2 "B" and Value3 null. Segments after the
        /// third are dropped.
        /// </summary>
        internal LockOwner(SqlDataReader rs) : this()
        {
            if (rs != null)
            {
                this.Username = rs.GetString(0);
                this.Date = SqlHelper.GetNullableDate(rs.GetDateTime(1));
                this.LockType = Utilities.StringToEnum<LockType>(rs.GetString(2), LockType.Unknown);
                string[] values = rs.GetString(3).Split(new string[] { RecordLocking.VALUE_SEPARATOR }, StringSplitOptions.None);
                this.Value1 = (values.Length > 0 ? values[0] : null);
                this.Value2 = (values.Length > 1 ? values[1] : null);
                this.Value3 = (values.Length > 2 ? values[2] : null);
                this.IsWebLock = true;
            }
        }

        internal LockOwner(LockEntry lockEntry) : this()
        {
            if (lockEntry != null)
            {
                this.Username = lockEntry.Owner;
                this.Date = lockEntry.LockDate;
                this.LockType = lockEntry.LockType;
                this.Value1 = lockEntry.Value1;
                this.Value2 = lockEntry.Value2;
                this.Value3 = lockEntry.Value3;
                this.IsWebLock = false;
            }
        }

        /// <summary>
        /// Takes only the username and date from the row. The lock type and values come from the
        /// caller, and the lock is marked as not a web lock.
        /// </summary>
        internal LockOwner(SqlDataReader rs, LockType lockType, object value1, object value2, object value3) : this()
        {
            if (rs != null)
            {
                this.Username = rs.GetString(0);
                this.Date = SqlHelper.GetNullableDate(rs.GetDateTime(1));
                this.LockType = lockType;
                this.Value1 = value1;
                this.Value2 = value2;
                this.Value3 = value3;
                this.IsWebLock = false;
            }

        }

        public string Username { get; private set; }
        public DateTime? Date { get; private set; }
        public LockType LockType { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public object Value3 { get; private set; }
        public bool IsWebLock { get; private set; }
    }
}
