/*
 * Maps one row of the HD_Zip table to an object and moves it to and from SQL Server. Each instance
 * keeps two copies of every column: public properties that callers edit, and private cached fields
 * holding the values as of the last load or save. The constructors and Init set both copies. Save
 * compares the two copies to choose between insert and update, and to write only the columns that
 * changed. ResetFromCached copies the cache back into the properties. The database methods catch
 * exceptions, log them, and report failure through an OperationResponseList, null, false or an
 * empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /*
	 * Auto generated based on the definition of table HD_Zip
	 */
    public class HD_Zip : AbstractModel
    {
        /// <summary>
        /// Logger named after the type's full name; every caught database exception in this class
        /// is written here before it is reported.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HD_Zip).FullName);

        /// <summary>
        /// Also returned by DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "HD_Zip";
        /// <summary>
        /// Column-name constants; the SQL text in this class spells the same names out directly.
        /// </summary>
        public static readonly string CN_Seq_Num = "Seq_Num";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_Location = "Location";
        public static readonly string CN_Xtra1 = "Xtra1";
        public static readonly string CN_PriceLocation = "PriceLocation";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Save passes LOCATION_SIZE and XTRA1_SIZE as the VarChar parameter lengths for Location
        /// and Xtra1.
        /// </summary>
        public static readonly int LOCATION_SIZE = 40;
        public static readonly int XTRA1_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cached copy of each column as of the last database trip. Save diffs the properties
        /// against these, and ResetFromCached copies them back.
        /// </summary>
        private int _seq_Num;
        private int _zip;
        private int _store;
        private string _location;
        private string _xtra1;
        private int _priceLocation;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The SELECT column order must match the ordinals Init reads, from 0 for Seq_Num through 9
        /// for LastChangedDateTime, so a new column needs both changed together. The trailing space
        /// lets callers append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [HD_Zip].[Seq_Num],[HD_Zip].[Zip],[HD_Zip].[Store],[HD_Zip].[Location],[HD_Zip].[Xtra1],[HD_Zip].[PriceLocation],[HD_Zip].[InsertedBy],[HD_Zip].[InsertedDateTime],[HD_Zip].[LastChangedBy],[HD_Zip].[LastChangedDateTime] FROM [dbo].[HD_Zip] WITH(NOLOCK) ";

        /// <summary>
        /// Seq_Num 0 marks an object with no row yet. Strings start empty rather than null and
        /// dates start null, with the property and the cache set equal. AddOnInit gets true only
        /// here; every other path passes false.
        /// </summary>
        public HD_Zip() : base()
        {
            Seq_Num = _seq_Num = 0;
            Zip = _zip = 0;
            Store = _store = 0;
            {
                Location = _location = "";
                Xtra1 = _xtra1 = "";
                PriceLocation = _priceLocation = 0;
                InsertedBy = _insertedBy = "";
                {
                    InsertedDateTime = _insertedDateTime = null;
                    LastChangedBy = _lastChangedBy = "";
                    {
                        LastChangedDateTime = _lastChangedDateTime = null;
                        { AddOnInit(true); }
                    }
                }
            }
        }
        /// <summary>
        /// With the default clearPrimaryKey the copy keeps Seq_Num 0, so saving it inserts a new
        /// row. The copy's cache takes the source's current properties, not the source's cache. For
        /// example, if the source's Zip was edited but not saved, a copy made with clearPrimaryKey
        /// false sees no pending change to Zip. A null source leaves the defaults and skips
        /// AddOnInit(false).
        /// </summary>
        public HD_Zip(HD_Zip hd_zip, bool clearPrimaryKey = true) : this()
        {
            if (hd_zip != null)
            {
                // Only the Seq_Num assignment depends on this test; the braced block below always
                // runs.
                if (!clearPrimaryKey)
                    Seq_Num = _seq_Num = hd_zip.Seq_Num;
                {
                    Zip = _zip = hd_zip.Zip;
                    Store = _store = hd_zip.Store;
                    {
                        Location = _location = hd_zip.Location;
                        Xtra1 = _xtra1 = hd_zip.Xtra1;
                        PriceLocation = _priceLocation = hd_zip.PriceLocation;
                        InsertedBy = _insertedBy = hd_zip.InsertedBy;
                        {
                            InsertedDateTime = _insertedDateTime = hd_zip.InsertedDateTime;
                            LastChangedBy = _lastChangedBy = hd_zip.LastChangedBy;
                            {
                                LastChangedDateTime = _lastChangedDateTime = hd_zip.LastChangedDateTime;
                                { AddOnInit(false); }
                            }
                        }
                    }
                }
            }
        }

        //Constructor to build from database contexts
        internal HD_Zip(SqlDataReader rs) : this() { Init(rs); AddOnInit(false); }

        /// <summary>
        /// Fills both the properties and the cache from the current reader row by ordinal. The
        /// integer and string columns must not be NULL, because GetInt32 and GetString throw on
        /// NULL; only the two date columns go through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Seq_Num = _seq_Num = rs.GetInt32(0);
            Zip = _zip = rs.GetInt32(1);
            Store = _store = rs.GetInt32(2);
            Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Xtra1 = _xtra1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            PriceLocation = _priceLocation = rs.GetInt32(5);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies every property except Seq_Num from another object into this one's properties
        /// only. The cache is left as is, so the next Save writes whichever columns now differ. The
        /// copied LastChangedDateTime becomes the value the update's concurrency check uses.
        /// AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(HD_Zip hd_zip)
        {
            if (hd_zip != null)
            {
                Zip = hd_zip.Zip;
                Store = hd_zip.Store;
                Location = hd_zip.Location;
                Xtra1 = hd_zip.Xtra1;
                PriceLocation = hd_zip.PriceLocation;
                InsertedBy = hd_zip.InsertedBy;
                InsertedDateTime = hd_zip.InsertedDateTime;
                LastChangedBy = hd_zip.LastChangedBy;
                LastChangedDateTime = hd_zip.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        /// <summary>
        /// Identity key, assigned from the insert result in Save and reset to 0 by Delete.
        /// </summary>
        public int Seq_Num { get; internal set; }

        public int Zip { get; set; }

        public int Store { get; set; }

        public string Location { get; set; }

        public string Xtra1 { get; set; }

        public int PriceLocation { get; set; }

        /// <summary>
        /// The audit properties have internal setters and are never written by Save; they change
        /// through Init, Merge, ResetFromCached, the constructors and Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Relies on the table's identity values never being 0.
        /// </summary>
        public override bool ExistsInDatabase{get{ return Seq_Num != 0; }}

        //This tells us whether to push this to the server as an insert or an update
        public override bool IsInsert{get{return !ExistsInDatabase;}}

        /// <summary>
        /// For example "0" for an object that has not been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return Seq_Num.ToString();
            }
        }

        public override string DefaultFriendlyName{get{return TABLE;}}

        /// <summary>
        /// Order: PreSave, then validation unless skipValidation is set, then the SQL, then
        /// PostSave. If PreSave or validation leaves an error, no statement runs and PostSave is
        /// skipped.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList opsResult = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if(ExistsInDatabase)
                    {
                        opsResult = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(opsResult, skipValidation);
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            opsResult.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if(!opsResult.IsError)
                        {
                            // The UPDATE text is built only from columns whose property differs
                            // from the cached value, so untouched columns are never written.
                            // first is true until the first SET clause is
                            // added; after that every clause is prefixed with a comma.
                            bool first = true;
                            // Stays false when no editable column differs from the cache. In that
                            // case no statement runs and no refresh happens, but PostSave still
                            // runs.
                            bool runCommand = false;
                            cmd.CommandText="UPDATE [dbo].[HD_Zip] SET ";
                            if(Zip != _zip)
                            {
                                cmd.CommandText=cmd.CommandText + (first?"":",") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(cmd, "@Zip", Zip);
                                runCommand = true;
                                first = false;
                            }
                            if(Store != _store)
                            {
                                cmd.CommandText=cmd.CommandText + (first?"":",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(cmd, "@Store", Store);
                                runCommand = true;
                                first = false;
                            }
                            // The string comparison is by value, so changing an empty Location to
                            // "" counts as no change.
                            if(Location != _location)
                            {
                                cmd.CommandText=cmd.CommandText + (first?"":",") + "[Location]=@Location";
                                SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Location));
                                runCommand = true;
                                first = false;
                            }
                            if(Xtra1 != _xtra1)
                            {
                                cmd.CommandText=cmd.CommandText + (first?"":",") + "[Xtra1]=@Xtra1";
                                SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Xtra1));
                                runCommand = true;
                                first = false;
                            }
                            if(PriceLocation != _priceLocation)
                            {
                                cmd.CommandText=cmd.CommandText + (first?"":",") + "[PriceLocation]=@PriceLocation";
                                SqlHelper.AddWithValue(cmd, "@PriceLocation", PriceLocation);
                                runCommand = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when no SET clause was added, but
                            // such text is never executed because runCommand is false.
                            cmd.CommandText+=" WHERE [Seq_Num]=@Seq_Num ";
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                            // Optimistic concurrency: the row matches only if LastChangedDateTime
                            // still equals the value this object holds. A NULL needs IS NULL,
                            // because comparing NULL with = never matches. If another writer
                            // changed the row, the update affects zero rows.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            if(runCommand)
                            {
                                // The update helper is given 1 alongside the command; how it
                                // reports a different affected-row count is decided inside
                                // SqlHelper.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                opsResult.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloads both copies from the row, so the audit columns Save
                                    // never writes and the new LastChangedDateTime become current,
                                    // and the next diff starts clean.
                                    Refresh();
                                }
                            }
                            PostSave(opsResult, skipValidation);
                        }
                    }
                    else
                    {
                        opsResult = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(opsResult, skipValidation);
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            opsResult.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if(!opsResult.IsError)
                        {
                            // Seq_Num and the four audit columns are left out; Seq_Num comes back
                            // as the identity.
                            cmd.CommandText=
                                "INSERT INTO [dbo].[HD_Zip] ([Zip],[Store],[Location],[Xtra1],[PriceLocation]) VALUES (@Zip,@Store,@Location,@Xtra1,@PriceLocation)";
                            SqlHelper.AddWithValue(cmd, "@Zip", Zip);
                            SqlHelper.AddWithValue(cmd, "@Store", Store);
                            SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Location));
                            SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Xtra1));
                            SqlHelper.AddWithValue(cmd, "@PriceLocation", PriceLocation);
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opsResult.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // Must be set before Refresh, because Refresh looks the row up by
                                // Seq_Num.
                                Seq_Num = result.Identity;
                                Refresh();
                            }
                            PostSave(opsResult, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception can come before opsResult exists, for example from
                // DbLogon.SqlCommand, so a result is built from IsInsert to carry the exception.
                if (opsResult == null)
                    opsResult = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
                opsResult.AddResult("Save", e);
            }
            return opsResult;
        }

        /// <summary>
        /// Returns true after reloading both copies, which discards unsaved edits. Returns false
        /// when no row matches, such as for Seq_Num 0 or a deleted row, or on an exception; in
        /// those cases the properties are left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails; the caller cannot tell
        /// the two apart, except through the log.
        /// </summary>
        public static HD_Zip Get(int Seq_Num)
        {
            HD_Zip retVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new HD_Zip(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Builds an IN clause over the given keys. Rows come back in whatever order the server
        /// returns, since there is no ORDER BY, and a key repeated in the list still yields one
        /// row. On an exception, any rows already read are dropped and an empty list is returned.
        /// </summary>
        public static List<HD_Zip> Get(List<int> Seq_Num)
        {
            List<HD_Zip> retVal = new List<HD_Zip>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new HD_Zip(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retVal = new List<HD_Zip>();
            }
            return retVal;
        }

        //Revert back to what was cached after the last database trip
        public void ResetFromCached()
        {
            // Also restores Seq_Num, so an object keeps the key of its last load or save.
            Seq_Num = _seq_Num;
            Zip = _zip;
            Store = _store;
            Location = _location;
            Xtra1 = _xtra1;
            PriceLocation = _priceLocation;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Runs validation unless skipped, then the DELETE, then PostDelete whether or not the
        /// delete succeeded; there is no PreDelete step. With Seq_Num 0 the statement matches no
        /// row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList opsResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if(!skipValidation)
                    {
                        validator = GetDataValidator();
                        opsResult.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if(!opsResult.IsError)
                    {
                        cmd.CommandText="DELETE FROM [dbo].[HD_Zip] WHERE [Seq_Num]=@Seq_Num";
                        SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        opsResult.AddResult("Delete", result);
                        PostDelete(opsResult);
                        if(!result.IsError)
                        {
                            // On success the key and audit fields are cleared in both copies, but
                            // Zip, Store, Location, Xtra1 and PriceLocation are kept.
                            // ExistsInDatabase then reads false, so a later Save inserts those
                            // values as a new row.
                            Seq_Num = _seq_Num = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                opsResult.AddResult("Delete", e);
            }
            return opsResult;
        }

        public override string ToString()
        {
            // Always the table name; no field values are included.
            return "HD_Zip";
        }
        /// <summary>
        /// Equality is by Seq_Num alone, so any two unsaved objects (both 0) are equal, and so is a
        /// copy made with clearPrimaryKey false and its source.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is HD_Zip && ((HD_Zip)obj).Seq_Num==Seq_Num);
        }
        public override int GetHashCode()
        {
            // Matches Equals. Save and Delete change Seq_Num and so the hash, so an object should
            // not be saved or deleted while it is stored in a hash-based collection.
            return Seq_Num.GetHashCode();
        }
    }
}
