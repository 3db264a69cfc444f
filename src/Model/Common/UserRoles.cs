/*
 * Maps one row of the dbo.UserRoles table to an object with a generated key SeqNum, a UserSeqNum,
 * a Level and four audit columns. Public properties hold the current values, while private
 * underscore fields cache what was last read from the database. Init sets both from a reader, and
 * Save compares them to decide which columns to write. Save inserts when SeqNum is 0, or otherwise
 * updates only the changed columns, guarded by LastChangedDateTime, then calls Refresh to reload
 * the row through the same query and Init. Static Get methods load rows by key, and Delete removes
 * the row and zeroes the key so the object reads as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class UserRoles : AbstractModel
    {
        /// <summary>
        /// A single logger shared by all instances; every database method catches its exceptions,
        /// logs them here and reports through its return value instead of throwing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(UserRoles).FullName);
        public static readonly string TABLE = "UserRoles";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_UserSeqNum = "UserSeqNum";
        public static readonly string CN_Level = "Level";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /**
         * Cache variables
         */
        private int _seqNum; // Default to 0, not null
        /// <summary>
        /// The underscore fields are the cached database values. They change only through the
        /// constructors, Init and Delete. Setting a property alone leaves them untouched, which is
        /// how Save spots a changed UserSeqNum or Level and how ResetFromCached can undo edits.
        /// </summary>
        private int _userSeqNum; // Default to 0, not null
        private int _level; // Default to 0, not null
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /**
         * Data access methods
         */

        internal static string BASE_QUERY = "SELECT [UserRoles].[SeqNum],[UserRoles].[UserSeqNum],[UserRoles].[Level],[UserRoles].[InsertedBy],[UserRoles].[InsertedDateTime],[UserRoles].[LastChangedBy],[UserRoles].[LastChangedDateTime] FROM [dbo].[UserRoles] WITH(NOLOCK) ";

        // Constructor for a new, empty object
        public UserRoles ()
        {
            // Default any non-null fields
            SeqNum = (_seqNum) = 0; // Default to 0, not null
            // SeqNum was zeroed on the line above, so a new object reads as not yet in the
            // database and its first Save inserts.
            UserSeqNum = (_userSeqNum) = 0; // Default to 0, not null
            Level = (_level) = 0; // Default to 0, not null
            // Strings start as empty rather than null, and dates as null, so they match a row
            // whose audit columns have not been filled yet.
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            // Only this constructor passes true; the copy and read constructors and Merge pass
            // false after loading values, so those paths call AddOnInit twice, first with true via
            // this().
            AddOnInit(true);
        }

        // Copy constructor
        public UserRoles (UserRoles userroles, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (userroles != null) {
                // Copy all values
                if (!clearPrimaryKey) {
                    // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                    // inserts a new row instead of updating the source's row.
                    SeqNum = (_seqNum) = userroles.SeqNum;
                }
                UserSeqNum = (_userSeqNum) = userroles.UserSeqNum;
                Level = (_level) = userroles.Level;
                InsertedBy = (_insertedBy) = userroles.InsertedBy;
                InsertedDateTime = (_insertedDateTime) = userroles.InsertedDateTime;
                LastChangedBy = (_lastChangedBy) = userroles.LastChangedBy;
                LastChangedDateTime = (_lastChangedDateTime) = userroles.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // Read constructor
        internal UserRoles (SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        // Reader init
        private void Init (SqlDataReader rs)
        {
            // Ordinals 0 to 6 follow the column order of BASE_QUERY, so reordering that SELECT
            // list changes what each line here reads.
            SeqNum = (_seqNum) = rs.GetInt32(0); // Default to 0, not null
            UserSeqNum = (_userSeqNum) = rs.GetInt32(1); // Default to 0, not null
            Level = (_level) = rs.GetInt32(2); // Default to 0, not null
            // Both the property and its cache field get the same value, so a freshly read object
            // has nothing to write on Save.
            InsertedBy = (_insertedBy) = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = (_insertedDateTime) = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = (_lastChangedBy) = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = (_lastChangedDateTime) = SqlHelper.GetNullableDate(rs, 6);
        }

        // Manually merge another UserRoles into this one
        public void Merge (UserRoles userroles)
        {
            // Only the properties are set, not the cache fields, so after a Merge the object keeps
            // its own key and row, and Save writes whichever of UserSeqNum and Level now differ
            // from the cached values.
            if (userroles != null) {
                // Copy everything except the primary key
                UserSeqNum = (userroles.UserSeqNum);
                Level = (userroles.Level);
                InsertedBy = (userroles.InsertedBy);
                InsertedDateTime = (userroles.InsertedDateTime);
                LastChangedBy = (userroles.LastChangedBy);
                LastChangedDateTime = (userroles.LastChangedDateTime);
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        /**
         * Accessors and lazy load methods
         */
        public int SeqNum { get; internal set; }

        /// <summary>
        /// UserSeqNum and Level are the only properties with public setters, and the only columns
        /// that Save ever writes.
        /// </summary>
        public int UserSeqNum { get; set; }

        public int Level { get; set; }

        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public override Boolean ExistsInDatabase {
            // A SeqNum of 0 is read as "not stored yet"; Save sets it from the new identity and
            // Delete sets it back to 0.
            get { return SeqNum != 0; }
        }

        public override Boolean IsInsert {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity {
            get {
                // The key as text, so an unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get { return TABLE; }
        }


        /**
         * DB Operations
         */

        // Insert or update depending on whether or not the object exists already
        public override OperationResponseList Save (bool skipValidation = false)
        {
            OperationResponseList list = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    // The branch is chosen by SeqNum, so an object whose row was deleted elsewhere
                    // still takes the update path and its WHERE matches no row.
                    if (ExistsInDatabase) {
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(list, skipValidation);
                        if (!skipValidation) { // Validate
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Update);
                        } // Validate
                        // A failed validation skips the SQL and PostSave, but PreSave has already
                        // run.
                        if (!list.IsError) {
                            // first decides whether a comma goes before the next SET assignment:
                            // changing Level alone gives "SET [Level]=@Level", while changing both
                            // gives "SET [UserSeqNum]=@UserSeqNum,[Level]=@Level".
                            Boolean first = true;
                            Boolean isDirty = false;
                            cmd.CommandText = "UPDATE [dbo].[UserRoles] SET ";

                            // Update
                            if (UserSeqNum != _userSeqNum) {
                                cmd.CommandText += ((first ? "" : ",") + "[UserSeqNum]=@UserSeqNum");
                                SqlHelper.AddWithValue(cmd, "@UserSeqNum", UserSeqNum);
                                isDirty = true;
                                first = false;
                            }
                            if (Level != _level) {
                                cmd.CommandText += ((first ? "" : ",") + "[Level]=@Level");
                                SqlHelper.AddWithValue(cmd, "@Level", Level);
                                isDirty = true;
                                first = false;
                            }
                            // Appended even when nothing changed, but that text runs only when
                            // isDirty is set, since an empty SET list would not be valid SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The stored LastChangedDateTime must still equal the value last read,
                            // so a row changed by another writer since the read matches nothing.
                            // IS NULL is needed because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }

                            // With no changed columns, no SQL runs and no Save result is added,
                            // yet PostSave still runs.
                            if (isDirty) {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                list.AddResult("Save", response);
                                if (!response.IsError) {
                                    // Reloads through Init, which also refreshes the cache fields,
                                    // so a second Save with no edits writes nothing.
                                    Refresh(); // Refresh to sync dbms-generated fields (e.g., exists flags)
                                }
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                    else {
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(list, skipValidation);
                        if (!skipValidation) { // Validate
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        } // Validate
                        if (!list.IsError) {
                            // Only UserSeqNum and Level are sent; SeqNum and the audit columns are
                            // left to the database and read back by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[UserRoles] ([UserSeqNum],[Level]) VALUES (@UserSeqNum,@Level)";
                            SqlHelper.AddWithValue(cmd, "@UserSeqNum", UserSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Level", Level);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            list.AddResult("Save", response);
                            if (!response.IsError) {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum.
                                SeqNum = response.Identity;
                                Refresh(); // Refresh to sync dbms-generated fields (e.g., exists flags)
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                }
            } catch (Exception sx) { LOG.Error(sx); if (list == null) list = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); list.AddResult("Save", sx); }
            return list;
        }

        // Refresh from fresh copy
        // @return true if refresh was successful (e.g., record exists), false otherwise
        public override Boolean Refresh ()
        {
            Boolean retVal = false;
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    // BASE_QUERY reads with NOLOCK, so the reloaded values may include data from
                    // transactions that are not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // When no row matches, the object is left as it was and false is returned.
                        if (rs.Read()) {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            } catch (Exception sx) { LOG.Error(sx); retVal = false; }
            return retVal;
        }

        // Retrieve from database
        public static UserRoles Get (Int32 SeqNum) // Primary Key
        {
            UserRoles retVal = null;
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            // Each row goes through the read constructor, so its properties and
                            // cache fields start equal.
                            retVal = new UserRoles(rs);
                        }
                    }
                }
            } catch (Exception sx) { LOG.Error(sx); retVal = null; }
            return retVal;
        }

        // Retrieve from database, specifying field values explicitly
        public static List<UserRoles> Get (List<Int32> SeqNum)
        {
            // Returns an empty list, never null, both on no matches and on failure.
            List<UserRoles> retVal = new List<UserRoles>();
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause appends the condition on [SeqNum] for the given keys to the
                    // text that ends in "WHERE ", naming its parameters from the "@Param" prefix.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            retVal.Add(new UserRoles(rs));
                        }
                    }
                }
            } catch (Exception sx) { LOG.Error(sx); retVal = new List<UserRoles>(); }
            return retVal;
        }


        // Reset to last cached values from database (if any)
        public void ResetFromCached ()
        {
            // Undoes unsaved property edits. After Merge or direct edits, this restores the values
            // from the last read or save.
            SeqNum = (_seqNum);
            UserSeqNum = (_userSeqNum);
            Level = (_level);
            InsertedBy = (_insertedBy);
            InsertedDateTime = (_insertedDateTime);
            LastChangedBy = (_lastChangedBy);
            LastChangedDateTime = (_lastChangedDateTime);
        }

        // Delete from database
        public override OperationResponseList Delete (bool skipValidation = false)
        {
            // Unlike Save, Delete has no PreSave-style hook before validation, and its list is
            // made up front, so the catch block always has one.
            OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    if (!skipValidation) { // Validate 
                        validator = GetDataValidator();
                        list.Validation = validator.Validate(ModelOperation.Delete);
                    } // Validate
                    if (!list.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[UserRoles] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        list.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete itself reported an error.
                        PostDelete(list);
                        // On success the key goes back to 0 so the object reads as unsaved and a
                        // later Save would insert; UserSeqNum and Level keep their values, and the
                        // cache fields for the two are not reset.
                        if (!response.IsError) {
                            // Reset
                            // Default any non-null fields
            SeqNum = (_seqNum) = 0; // Default to 0, not null
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception sx) { LOG.Error(sx); list.AddResult("Delete", sx); }
            return list;
        }

        public override String ToString ()
        {
            // Returns the table name for every instance, not any of its values.
            return "UserRoles";
        }

        public override Boolean Equals (object obj)
        {
            // Equality looks only at SeqNum, so any two unsaved instances, both with SeqNum 0,
            // compare equal.
            return (obj != null && obj is UserRoles && ((UserRoles)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode ()
        {
            // Uses the same single field as Equals, so equal objects get equal hash codes.
            return SeqNum.GetHashCode();
        }
    }
}
