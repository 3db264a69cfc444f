using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
    public class PersonalTimeOff : AbstractModel
    {
        /// <summary>
        /// Column names of the table; the SELECT list, the INSERT and the UPDATE statements below
        /// spell these names out again as literals, so renaming a column means editing those
        /// strings too.
        /// </summary>
        public static readonly String TABLE="PersonalTimeOff";
        public static readonly String CN_SeqNum="SeqNum";
        public static readonly String CN_PerSeqNum="PerSeqNum";
        public static readonly String CN_Type="Type";
        public static readonly String CN_Date="Date";
        public static readonly String CN_DaysOff="DaysOff";
        public static readonly String CN_Reason="Reason";
        public static readonly String CN_InsertedBy="InsertedBy";
        public static readonly String CN_InsertedDateTime="InsertedDateTime";
        public static readonly String CN_LastChangedBy="LastChangedBy";
        public static readonly String CN_LastChangedDateTime="LastChangedDateTime";

        public static readonly int REASON_SIZE=30;
        public static readonly int INSERTEDBY_SIZE=100;
        public static readonly int LASTCHANGEDBY_SIZE=100;

        private static readonly Logger LOG=LogManager.GetLogger(typeof(PersonalTimeOff).FullName);

        #region Base Query
        /// <summary>
        /// Column order here is a contract with Init, which reads by ordinal 0 to 9, so inserting
        /// or reordering a column shifts every index there. The string ends in a space so callers
        /// can append a WHERE clause directly.
        /// </summary>
        internal static String BASE_QUERY="SELECT "+
            "[PersonalTimeOff].[SeqNum],"+
            "[PersonalTimeOff].[PerSeqNum],"+
            "[PersonalTimeOff].[Type],"+
            "[PersonalTimeOff].[Date],"+
            "[PersonalTimeOff].[DaysOff],"+
            "[PersonalTimeOff].[Reason],"+
            "[PersonalTimeOff].[InsertedBy],"+
            "[PersonalTimeOff].[InsertedDateTime],"+
            "[PersonalTimeOff].[LastChangedBy],"+
            "[PersonalTimeOff].[LastChangedDateTime] "+
            "FROM [dbo].[PersonalTimeOff] WITH(NOLOCK) ";
        #endregion

        #region Cached Values
        // Used to cache values from database - initialize to default values
        private int _seqNum=0;
        /// <summary>
        /// Each underscore field holds the value last loaded or saved. Save compares each editable
        /// property with its field to decide which columns go into the UPDATE, and ResetFromCached
        /// copies these fields back into the properties.
        /// </summary>
        private int _perSeqNum=0;
        private String _type="";
        private Date _date=null;
        private double _daysOff=0.0;
        private String _reason="";
        private String _insertedBy="";
        private DateTime? _insertedDateTime=null;
        private String _lastChangedBy="";
        private DateTime? _lastChangedDateTime=null;
        #endregion

        #region Constructor

        /// <summary>
        /// Sets every property and its cached field to the same default, so a new instance has no
        /// pending changes and counts as not yet in the database, because SeqNum is 0.
        /// </summary>
        public PersonalTimeOff()
            : base()
        {
            // Always initialize the integers to 0
            SeqNum= _seqNum=0;
            PerSeqNum= _perSeqNum=0;
            // Initialize all strings blank - CACHED used in Refresh
            Type=_type="";
            Date=_date=null;
            DaysOff=_daysOff=0.0;
            Reason=_reason="";
            InsertedBy=_insertedBy="";
            InsertedDateTime=_insertedDateTime=null;
            LastChangedBy=_lastChangedBy="";
            LastChangedDateTime=_lastChangedDateTime=null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey=true, SeqNum stays 0, so the copy is treated as new and
        /// Save inserts it as another row. With false, the copy targets the same row, and because
        /// the cache is filled too, a Save with no further edits sends no UPDATE. A null source
        /// leaves the defaults from this().
        /// </summary>
        public PersonalTimeOff(PersonalTimeOff personaltimeoff, bool clearPrimaryKey=true)
            : this()
        {
            if (personaltimeoff!=null) {
                if (!clearPrimaryKey) SeqNum=_seqNum=personaltimeoff.SeqNum;
                PerSeqNum= _perSeqNum=personaltimeoff.PerSeqNum;
                Type=_type=personaltimeoff.Type;
                Date=_date=personaltimeoff.Date;
                DaysOff=_daysOff=personaltimeoff.DaysOff;
                Reason=_reason=personaltimeoff.Reason;
                InsertedBy=_insertedBy=personaltimeoff.InsertedBy;
                InsertedDateTime=_insertedDateTime=personaltimeoff.InsertedDateTime;
                LastChangedBy=_lastChangedBy=personaltimeoff.LastChangedBy;
                LastChangedDateTime=_lastChangedDateTime=personaltimeoff.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// this() runs first to set defaults, then Init overwrites them from the current reader
        /// row, so the reader must already be positioned on a row by Read().
        /// </summary>
        internal PersonalTimeOff(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal in BASE_QUERY order and fills each property and its cache together, so
        /// the loaded row counts as unchanged. Only columns 7 and 9 go through GetNullableDate. The
        /// other columns use typed getters with no null check, so those columns must hold values.
        /// Date is read as text and parsed by Date.DateFromString.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum=_seqNum=rs.GetInt32(0);
            PerSeqNum= _perSeqNum=rs.GetInt32(1);
            Type=_type=Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Date=_date=Date.DateFromString(rs.GetString(3));
            DaysOff=_daysOff=rs.GetDouble(4);
            Reason=_reason=Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedBy=_insertedBy=Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime=_insertedDateTime=SqlHelper.GetNullableDate(rs,7);
            LastChangedBy=_lastChangedBy=Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime=_lastChangedDateTime=SqlHelper.GetNullableDate(rs,9);
        }

        /// <summary>
        /// Copies values into the properties only, leaving the cached fields and SeqNum alone. Any
        /// value that differs from the cache becomes a pending change, and the next Save writes it
        /// to this instance's own row. LastChangedDateTime is copied as well, and Save uses it in
        /// its WHERE check, so the source's timestamp must match the stored one for the update to
        /// apply.
        /// </summary>
        public void Merge(PersonalTimeOff personaltimeoff) {
            if (personaltimeoff!=null) {
                PerSeqNum= personaltimeoff.PerSeqNum;
                Type=personaltimeoff.Type;
                Date=personaltimeoff.Date;
                DaysOff=personaltimeoff.DaysOff;
                Reason=personaltimeoff.Reason;
                InsertedBy=personaltimeoff.InsertedBy;
                InsertedDateTime=personaltimeoff.InsertedDateTime;
                LastChangedBy=personaltimeoff.LastChangedBy;
                LastChangedDateTime=personaltimeoff.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Column Properties

        /// <summary>
        /// The setter is internal so outside code cannot re-point an instance at another row. Save
        /// sets it from the new identity, and Delete resets it to 0.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int PerSeqNum { get; set; }

        public String Type { get; set; }

        public Date Date { get; set; }

        public double DaysOff { get; set; }

        public String Reason { get; set; }

        /// <summary>
        /// The four audit properties are never written by Save. Their values come only from the
        /// database through Init, or from another instance through the copy constructor or Merge.
        /// </summary>
        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Model Properties

        public override bool ExistsInDatabase
        {
            // SeqNum 0 means no row yet. Save uses this to choose between UPDATE and INSERT.
            get { return SeqNum!=0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        // Get the Friendly identification string for this instance
        public override String DefaultFriendlyIdentity
        {
            get {
                return SeqNum.ToString();
            }
        }

        // Get the Friendly Name of the Table
        public override String DefaultFriendlyName
        {
            get { return PersonalTimeOff.TABLE; }
        }
        #endregion

        #region Save (Update/Insert)

        /// <summary>
        /// Branches on ExistsInDatabase. Each branch runs PreSave, then validation unless skipped,
        /// then the SQL only if the response holds no error, then PostSave. On success it calls
        /// Refresh, so the properties and cache then mirror the stored row, including the audit
        /// columns set outside this class.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation=false)
        {
            OperationResponseList response=null;
            try {
                IDataValidator validator=null;
                using (SqlCommand cmd=DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {    // Update
                        response=new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            validator=GetDataValidator();
                            response.Validation=validator.Validate(ModelOperation.Update);
                        }
                        // Save only if Validation did not fail
                        if (!response.IsError) {
                            // first stays true until the first changed column is appended, so only
                            // later columns get a leading comma and the SET list never starts with
                            // one.
                            bool first=true;
                            bool changes=false;
                            cmd.CommandText="UPDATE [dbo].[PersonalTimeOff] SET ";
                            // Only these five editable columns are compared. For example, if just
                            // DaysOff and Reason differ from the cache, the text becomes "UPDATE
                            // [dbo].[PersonalTimeOff] SET [DaysOff]=@DaysOff,[Reason]=@Reason
                            // WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (PerSeqNum!=_perSeqNum) { cmd.CommandText+=(!first ? ",":"")+"[PerSeqNum]=@PerSeqNum"; SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum); changes=true; first=false; }
                            if (Type!=_type) { cmd.CommandText+=(!first ? ",":"")+"[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, PersonalTimeOff.EvalSqlString(false, true, Type)); changes=true; first=false; }
                            if (Date!=_date) { cmd.CommandText+=(!first ? ",":"")+"[Date]=@Date"; SqlHelper.AddWithValue(cmd, "@Date", Date); changes=true; first=false; }
                            if (DaysOff!=_daysOff) { cmd.CommandText+=(!first ? ",":"")+"[DaysOff]=@DaysOff"; SqlHelper.AddWithValue(cmd, "@DaysOff", DaysOff); changes=true; first=false; }
                            if (Reason!=_reason) { cmd.CommandText+=(!first ? ",":"")+"[Reason]=@Reason"; SqlHelper.AddWithValue(cmd, "@Reason", SqlDbType.VarChar, REASON_SIZE, PersonalTimeOff.EvalSqlString(false, true, Reason)); changes=true; first=false; }
                            // The WHERE clause and its parameters are added even when nothing
                            // changed; the changes flag below keeps such a statement from running.
                            cmd.CommandText+=" WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Matching the stored LastChangedDateTime means that if the row was
                            // changed after this instance was loaded, the WHERE matches nothing. A
                            // null timestamp must be matched with IS NULL, because "=" never
                            // matches a null.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // Execute the statement
                            if (changes) {
                                // With no changed column the statement is skipped and Refresh does
                                // not run, but PostSave below still does.
                                SqlResponse sr=SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sr);
                                if (!sr.IsError) {
                                    // Refresh to get the cached row
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    } else {    // Insert
                        response=new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            validator=GetDataValidator();
                            response.Validation=validator.Validate(ModelOperation.Insert);
                        }
                        // Save only if Validation did not have an Exception
                        if (!response.IsError) {
                            // The audit columns are left out of the INSERT. Refresh after the
                            // insert reads back whatever the database stored for them.
                            cmd.CommandText="INSERT INTO [dbo].[PersonalTimeOff] ([PerSeqNum],[Type],[Date],[DaysOff],[Reason]) VALUES (@PerSeqNum,@Type,@Date,@DaysOff,@Reason)";
                            SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, PersonalTimeOff.EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(cmd, "@Date", Date);
                            SqlHelper.AddWithValue(cmd, "@DaysOff", DaysOff);
                            SqlHelper.AddWithValue(cmd, "@Reason", SqlDbType.VarChar, REASON_SIZE, PersonalTimeOff.EvalSqlString(false, true, Reason));
                            SqlResponse sr=SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);
                            // Set our Identity and Refresh
                            if (!sr.IsError) {
                                // SeqNum must be set before Refresh, because Refresh selects the
                                // row by SeqNum.
                                SeqNum=sr.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }  // using
            } catch (Exception e) {
                // If the exception came before response was created, a list is created here to
                // carry it.
                LOG.Error(e);
                // ExistsInDatabase is read again here, so if the insert already set SeqNum when
                // the exception came, the response is labelled as an Update.
                if (response == null) response=new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Reloads the row by the current SeqNum and overwrites both the properties and the cache,
        /// discarding unsaved edits. Returns false if no row matches or on any exception; in that
        /// case the instance keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool success=false;
            try {
                using (SqlCommand cmd=DbLogon.SqlCommand) {
                    cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using(SqlDataReader rs=cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs); // Cache the values
                            success=true;
                        }
                    } // Close rs
                }  // using
            } catch (Exception e) {
                LOG.Error(e);
                success=false;
            }
            return success;
        }

        #endregion

        #region Get Static

        /// <summary>
        /// Returns null both when no row has this key and when the query throws, so a caller cannot
        /// tell the two apart; the exception is only logged.
        /// </summary>
        public static PersonalTimeOff Get(int SeqNum)
        {
            PersonalTimeOff personaltimeoff=null;
            try {
                using (SqlCommand cmd=DbLogon.SqlCommand) {
                    cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using(SqlDataReader rs=cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            personaltimeoff=new PersonalTimeOff(rs); // Read all the values from the DB
                        }
                    } // Close rs
                }  // using
            } catch (Exception e) {
                LOG.Error(e);
                personaltimeoff=null;
            }
            return personaltimeoff;
        }
        /// <summary>
        /// Keys with no matching row are simply absent from the result. Any exception discards rows
        /// already read and returns an empty list, never null.
        /// </summary>
        public static List<PersonalTimeOff> Get(List<int> SeqNum) {
            List<PersonalTimeOff> personaltimeoffs=new List<PersonalTimeOff>();
            try {
                using (SqlCommand cmd=DbLogon.SqlCommand) {
                    cmd.CommandText=BASE_QUERY+"WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using(SqlDataReader rs=cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            personaltimeoffs.Add(new PersonalTimeOff(rs)); // Read all the values from the DB
                        }
                    } // Close rs
                }  // using
            } catch (Exception e) {
                LOG.Error(e);
                personaltimeoffs=new List<PersonalTimeOff>();
            }
            return personaltimeoffs;
        }

        #endregion

        #region Reset from Cached

        /// <summary>
        /// Restores every property, SeqNum included, from the values last loaded or saved, without
        /// touching the database.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum=_seqNum;
            PerSeqNum= _perSeqNum;
            Type=_type;
            Date=_date;
            DaysOff=_daysOff;
            Reason=_reason;
            InsertedBy=_insertedBy;
            InsertedDateTime=_insertedDateTime;
            LastChangedBy=_lastChangedBy;
            LastChangedDateTime=_lastChangedDateTime;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Validation runs unless skipped, and the DELETE only if it raised no error. PostDelete
        /// runs whether or not the statement failed.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation=false)
        {
            OperationResponseList response=new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator=null;
            try {
                using (SqlCommand cmd=DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator=GetDataValidator();
                        response.Validation=validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError) {
                        cmd.CommandText="DELETE FROM [dbo].[PersonalTimeOff] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr=SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        PostDelete(response);
                        // After a successful delete the key and audit values are cleared in both
                        // properties and cache, but the editable values stay. ExistsInDatabase
                        // then becomes false, so a later Save inserts the same data as a new row.
                        if (!sr.IsError) {
                            SeqNum=_seqNum=0;
                            InsertedBy=_insertedBy="";
                            InsertedDateTime=_insertedDateTime=null;
                            LastChangedBy=_lastChangedBy="";
                            LastChangedDateTime=_lastChangedDateTime=null;
                        }
                    }
                }  // using
            } catch (Exception e) {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }

        #endregion

        #region ToString / Equals / GetHashCode
        public override String ToString() {
            // Returns fixed text; the key and column values are not included.
            return "PersonalTimeOff";
        }

        /// <summary>
        /// Equality depends only on SeqNum, so any two unsaved instances, both with SeqNum 0,
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj!=null && obj is PersonalTimeOff && (((PersonalTimeOff)obj).SeqNum==this.SeqNum);
        }

        public override int GetHashCode() {
            // The hash follows SeqNum, which changes when an insert sets it or a delete resets it.
            // An instance held in a hashed collection across those calls will no longer be found
            // under its old hash.
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
