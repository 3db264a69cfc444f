/*
 * Maps one row of the EDC_810ITD table to an object. It loads rows through a shared SELECT, saves
 * new rows with an INSERT or existing rows with an UPDATE of changed columns only, and deletes
 * rows by Seqnum. Each column has a public property that callers edit and a private snapshot field
 * that holds the last value read from or written to the database. Save compares the two to decide
 * what to write, and then Refresh reloads both from the row. A zero Seqnum marks an object with no
 * row, and Save inserts it. Updates also match on LastChangedDateTime, so the row must not have
 * changed since it was loaded.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The properties carry the working values and the underscore fields carry the database
    /// snapshot. Constructors, Init and Refresh set both, while Merge and callers set only the
    /// properties.
    /// </summary>
    public class EDC_810ITD : AbstractModel
    {
        /// <summary>
        /// Every catch block in the database methods writes the exception here and then returns a
        /// failure value instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_810ITD).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName, and the same name is spelled out literally in
        /// every SQL statement below.
        /// </summary>
        public static readonly string TABLE = "EDC_810ITD";

        /// <summary>
        /// Column name constants; the SQL text in this class writes the bracketed names directly
        /// rather than building them from these.
        /// </summary>
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_ITD_1 = "ITD_1";
        public static readonly string CN_ITD_2 = "ITD_2";
        public static readonly string CN_ITD_3 = "ITD_3";
        public static readonly string CN_ITD_4 = "ITD_4";
        public static readonly string CN_ITD_5 = "ITD_5";
        public static readonly string CN_ITD_6 = "ITD_6";
        public static readonly string CN_ITD_7 = "ITD_7";
        public static readonly string CN_ITD_8 = "ITD_8";
        public static readonly string CN_ITD_12 = "ITD_12";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Save passes these as VarChar parameter lengths for the string columns; the numeric
        /// columns are added without a size.
        /// </summary>
        public static readonly int ITD_1_SIZE = 2;
        public static readonly int ITD_2_SIZE = 2;
        public static readonly int ITD_4_SIZE = 8;
        public static readonly int ITD_6_SIZE = 8;
        public static readonly int ITD_12_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The select list order fixes the ordinals Init reads (0 for Seqnum through 14 for
        /// LastChangedDateTime), so a column added or moved here must be mirrored there. The
        /// trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) means reads do
        /// not wait on locks and can see uncommitted data.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [EDC_810ITD].[Seqnum],[EDC_810ITD].[HeaderSeqNum],[EDC_810ITD].[ITD_1],[EDC_810ITD].[ITD_2],[EDC_810ITD].[ITD_3],[EDC_810ITD].[ITD_4],[EDC_810ITD].[ITD_5],[EDC_810ITD].[ITD_6],[EDC_810ITD].[ITD_7],[EDC_810ITD].[ITD_8],[EDC_810ITD].[ITD_12],[EDC_810ITD].[InsertedBy],[EDC_810ITD].[InsertedDateTime],[EDC_810ITD].[LastChangedBy],[EDC_810ITD].[LastChangedDateTime] FROM [dbo].[EDC_810ITD] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of the last loaded or saved values; Save's UPDATE writes a column only when its
        /// property differs from the matching field here.
        /// </summary>
        private int _seqnum;
        private int _headerSeqNum;
        private String _iTD_1;
        private String _iTD_2;
        private float _iTD_3;
        private String _iTD_4;
        private int _iTD_5;
        private String _iTD_6;
        private int _iTD_7;
        private float _iTD_8;
        private String _iTD_12;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets each property and its snapshot to the same default so a fresh object shows no
        /// pending changes; Seqnum 0 makes ExistsInDatabase false, so the first Save inserts.
        /// </summary>
        public EDC_810ITD() : base()
        {
            Seqnum = _seqnum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            ITD_1 = _iTD_1 = "";
            ITD_2 = _iTD_2 = "";
            ITD_3 = _iTD_3 = 0;
            ITD_4 = _iTD_4 = "";
            ITD_5 = _iTD_5 = 0;
            ITD_6 = _iTD_6 = "";
            ITD_7 = _iTD_7 = 0;
            ITD_8 = _iTD_8 = 0;
            ITD_12 = _iTD_12 = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps Seqnum 0 and would be saved as a
        /// new row. The snapshot takes the source's current property values, not the source's
        /// snapshot, so the source's unsaved edits count as unchanged on the copy. A null source
        /// leaves the defaults from this() and skips the second AddOnInit call.
        /// </summary>
        public EDC_810ITD(EDC_810ITD edc_810itd, Boolean clearPrimaryKey = true) : this()
        {
            if (edc_810itd != null)
            {
                if (!clearPrimaryKey) { Seqnum = _seqnum = edc_810itd.Seqnum; }
                HeaderSeqNum = _headerSeqNum = edc_810itd.HeaderSeqNum;
                ITD_1 = _iTD_1 = edc_810itd.ITD_1;
                ITD_2 = _iTD_2 = edc_810itd.ITD_2;
                ITD_3 = _iTD_3 = edc_810itd.ITD_3;
                ITD_4 = _iTD_4 = edc_810itd.ITD_4;
                ITD_5 = _iTD_5 = edc_810itd.ITD_5;
                ITD_6 = _iTD_6 = edc_810itd.ITD_6;
                ITD_7 = _iTD_7 = edc_810itd.ITD_7;
                ITD_8 = _iTD_8 = edc_810itd.ITD_8;
                ITD_12 = _iTD_12 = edc_810itd.ITD_12;
                InsertedBy = _insertedBy = edc_810itd.InsertedBy;
                InsertedDateTime = _insertedDateTime = edc_810itd.InsertedDateTime;
                LastChangedBy = _lastChangedBy = edc_810itd.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = edc_810itd.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row produced by BASE_QUERY, as Get does after
        /// rs.Read().
        /// </summary>
        internal EDC_810ITD(SqlDataReader rs)
          : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        #region Init

        /// <summary>
        /// Reads by ordinal in BASE_QUERY order and sets property and snapshot together, so the
        /// object shows no pending changes afterwards. Only the two date columns go through a
        /// null-aware helper. The string columns are passed through Utilities.EvalStringIgnoreTab
        /// before being stored.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Seqnum = _seqnum = rs.GetInt32(0);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
            ITD_1 = _iTD_1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ITD_2 = _iTD_2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ITD_3 = _iTD_3 = rs.GetFloat(4);
            ITD_4 = _iTD_4 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ITD_5 = _iTD_5 = rs.GetInt32(6);
            ITD_6 = _iTD_6 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ITD_7 = _iTD_7 = rs.GetInt32(8);
            ITD_8 = _iTD_8 = rs.GetFloat(9);
            ITD_12 = _iTD_12 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
        }

        /// <summary>
        /// Copies every property except Seqnum but leaves the snapshot fields alone, so the copied
        /// values count as pending changes on the next Save. The audit values are copied too. Save
        /// never writes them, but the merged LastChangedDateTime becomes the value the UPDATE's
        /// concurrency check compares against. AddOnInit(false) runs even when the argument is
        /// null.
        /// </summary>
        public void Merge(EDC_810ITD edc_810itd)
        {
            if (edc_810itd != null)
            {
                HeaderSeqNum = edc_810itd.HeaderSeqNum;
                ITD_1 = edc_810itd.ITD_1;
                ITD_2 = edc_810itd.ITD_2;
                ITD_3 = edc_810itd.ITD_3;
                ITD_4 = edc_810itd.ITD_4;
                ITD_5 = edc_810itd.ITD_5;
                ITD_6 = edc_810itd.ITD_6;
                ITD_7 = edc_810itd.ITD_7;
                ITD_8 = edc_810itd.ITD_8;
                ITD_12 = edc_810itd.ITD_12;
                InsertedBy = edc_810itd.InsertedBy;
                InsertedDateTime = edc_810itd.InsertedDateTime;
                LastChangedBy = edc_810itd.LastChangedBy;
                LastChangedDateTime = edc_810itd.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identity key; set from the insert's identity value in Save, reset to 0 by Delete, and
        /// the only field Equals and GetHashCode use.
        /// </summary>
        [JsonProperty("seqnum")]
        public int Seqnum { get; internal set; }

        [JsonProperty("headerSeqNum")]
        public int HeaderSeqNum { get; set; }

        [JsonProperty("iTD_1")]
        public String ITD_1 { get; set; }

        [JsonProperty("iTD_2")]
        public String ITD_2 { get; set; }

        [JsonProperty("iTD_3")]
        public float ITD_3 { get; set; }

        [JsonProperty("iTD_4")]
        public String ITD_4 { get; set; }

        [JsonProperty("iTD_5")]
        public int ITD_5 { get; set; }

        [JsonProperty("iTD_6")]
        public String ITD_6 { get; set; }

        [JsonProperty("iTD_7")]
        public int ITD_7 { get; set; }

        [JsonProperty("iTD_8")]
        public float ITD_8 { get; set; }

        [JsonProperty("iTD_12")]
        public String ITD_12 { get; set; }

        /// <summary>
        /// The audit properties have internal setters; Save never writes these columns, so their
        /// values come only from rows loaded through Init.
        /// </summary>
        [JsonProperty("insertedBy")]
        public String InsertedBy { get; internal set; }

        [JsonProperty("insertedDateTime")]
        public DateTime? InsertedDateTime { get; internal set; }

        [JsonProperty("lastChangedBy")]
        public String LastChangedBy { get; internal set; }

        [JsonProperty("lastChangedDateTime")]
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Save picks UPDATE or INSERT from this flag, which rests on Seqnum alone.
        /// </summary>
        public override Boolean ExistsInDatabase { get { return Seqnum != 0; } }
        public override Boolean IsInsert { get { return !ExistsInDatabase; } }
        public override String DefaultFriendlyIdentity { get { return Seqnum.ToString(); } }
        public override String DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region Database Operations

        /// <summary>
        /// Runs PreSave, then validation unless skipped, then the SQL, then PostSave. PostSave is
        /// reached only when neither PreSave nor validation left an error. SQL failures are added
        /// to the returned list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList responses = null;

            try
            {
                // The command is disposed when the using block ends, after either branch.
                using (var savecmd = DbLogon.SqlCommand)
                {
                    IDataValidator validator = null;

                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes on the object is
                        // what gets validated and written.
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // IsError covers both PreSave results and the validation result; if either
                        // failed, no SQL is built.
                        if (!responses.IsError)
                        {
                            // first controls the comma between SET items; needUpdate records
                            // whether any column differed from its snapshot.
                            var first = true;
                            var needUpdate = false;
                            savecmd.CommandText = "UPDATE [dbo].[EDC_810ITD] SET ";
                            // Each line appends its column only when the property differs from the
                            // snapshot. For example, with only ITD_3 and ITD_7 changed the text
                            // becomes "UPDATE [dbo].[EDC_810ITD] SET [ITD_3]=@ITD_3,[ITD_7]=@ITD_7
                            // WHERE ...". The float columns use exact equality, so any bit
                            // difference counts as a change.
                            if (HeaderSeqNum != _headerSeqNum) { savecmd.CommandText += (first ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum"; SqlHelper.AddWithValue(savecmd, "@HeaderSeqNum", HeaderSeqNum); needUpdate = true; first = false; }
                            // String columns are compared by value and sent as VarChar at the
                            // declared size after EvalSqlString.
                            if (ITD_1 != _iTD_1) { savecmd.CommandText += (first ? "" : ",") + "[ITD_1]=@ITD_1"; SqlHelper.AddWithValue(savecmd, "@ITD_1", SqlDbType.VarChar, ITD_1_SIZE, EvalSqlString(false, true, ITD_1)); needUpdate = true; first = false; }
                            if (ITD_2 != _iTD_2) { savecmd.CommandText += (first ? "" : ",") + "[ITD_2]=@ITD_2"; SqlHelper.AddWithValue(savecmd, "@ITD_2", SqlDbType.VarChar, ITD_2_SIZE, EvalSqlString(false, true, ITD_2)); needUpdate = true; first = false; }
                            if (ITD_3 != _iTD_3) { savecmd.CommandText += (first ? "" : ",") + "[ITD_3]=@ITD_3"; SqlHelper.AddWithValue(savecmd, "@ITD_3", ITD_3); needUpdate = true; first = false; }
                            if (ITD_4 != _iTD_4) { savecmd.CommandText += (first ? "" : ",") + "[ITD_4]=@ITD_4"; SqlHelper.AddWithValue(savecmd, "@ITD_4", SqlDbType.VarChar, ITD_4_SIZE, EvalSqlString(false, true, ITD_4)); needUpdate = true; first = false; }
                            if (ITD_5 != _iTD_5) { savecmd.CommandText += (first ? "" : ",") + "[ITD_5]=@ITD_5"; SqlHelper.AddWithValue(savecmd, "@ITD_5", ITD_5); needUpdate = true; first = false; }
                            if (ITD_6 != _iTD_6) { savecmd.CommandText += (first ? "" : ",") + "[ITD_6]=@ITD_6"; SqlHelper.AddWithValue(savecmd, "@ITD_6", SqlDbType.VarChar, ITD_6_SIZE, EvalSqlString(false, true, ITD_6)); needUpdate = true; first = false; }
                            if (ITD_7 != _iTD_7) { savecmd.CommandText += (first ? "" : ",") + "[ITD_7]=@ITD_7"; SqlHelper.AddWithValue(savecmd, "@ITD_7", ITD_7); needUpdate = true; first = false; }
                            if (ITD_8 != _iTD_8) { savecmd.CommandText += (first ? "" : ",") + "[ITD_8]=@ITD_8"; SqlHelper.AddWithValue(savecmd, "@ITD_8", ITD_8); needUpdate = true; first = false; }
                            if (ITD_12 != _iTD_12) { savecmd.CommandText += (first ? "" : ",") + "[ITD_12]=@ITD_12"; SqlHelper.AddWithValue(savecmd, "@ITD_12", SqlDbType.VarChar, ITD_12_SIZE, EvalSqlString(false, true, ITD_12)); needUpdate = true; first = false; }
                            // The WHERE clause is built even when nothing changed, but the command
                            // runs only if needUpdate is true.
                            savecmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
                            SqlHelper.AddWithValue(savecmd, "@Seqnum", Seqnum);
                            // Optimistic concurrency check. The UPDATE matches only if
                            // LastChangedDateTime still equals the loaded value, or is still NULL
                            // if it was loaded as NULL. A row changed by another writer since the
                            // load matches zero rows.
                            if (LastChangedDateTime == null)
                            {
                                savecmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                savecmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(savecmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns no SQL is sent and Refresh is skipped, but
                            // PostSave still runs.
                            if (needUpdate)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(savecmd, 1);
                                responses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads properties and snapshot, picking up audit
                                    // values the database set and clearing the pending-change
                                    // state.
                                    Refresh();
                                }
                            }

                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert branch: the audit columns are left out of the INSERT, and the
                        // values the row ends up with are read back by Refresh.
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // Unlike the UPDATE, the INSERT sends every data column whether or not
                            // it differs from the snapshot.
                            savecmd.CommandText = "INSERT INTO [dbo].[EDC_810ITD] ([HeaderSeqNum],[ITD_1],[ITD_2],[ITD_3],[ITD_4],[ITD_5],[ITD_6],[ITD_7],[ITD_8],[ITD_12]) VALUES (@HeaderSeqNum,@ITD_1,@ITD_2,@ITD_3,@ITD_4,@ITD_5,@ITD_6,@ITD_7,@ITD_8,@ITD_12)";
                            SqlHelper.AddWithValue(savecmd, "@HeaderSeqNum", HeaderSeqNum);
                            SqlHelper.AddWithValue(savecmd, "@ITD_1", SqlDbType.VarChar, ITD_1_SIZE, EvalSqlString(false, true, ITD_1));
                            SqlHelper.AddWithValue(savecmd, "@ITD_2", SqlDbType.VarChar, ITD_2_SIZE, EvalSqlString(false, true, ITD_2));
                            SqlHelper.AddWithValue(savecmd, "@ITD_3", ITD_3);
                            SqlHelper.AddWithValue(savecmd, "@ITD_4", SqlDbType.VarChar, ITD_4_SIZE, EvalSqlString(false, true, ITD_4));
                            SqlHelper.AddWithValue(savecmd, "@ITD_5", ITD_5);
                            SqlHelper.AddWithValue(savecmd, "@ITD_6", SqlDbType.VarChar, ITD_6_SIZE, EvalSqlString(false, true, ITD_6));
                            SqlHelper.AddWithValue(savecmd, "@ITD_7", ITD_7);
                            SqlHelper.AddWithValue(savecmd, "@ITD_8", ITD_8);
                            SqlHelper.AddWithValue(savecmd, "@ITD_12", SqlDbType.VarChar, ITD_12_SIZE, EvalSqlString(false, true, ITD_12));
                            // The helper returns the new identity value in response.Identity when
                            // the insert succeeds.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(savecmd);
                            responses.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Seqnum has to be set before Refresh, because Refresh selects by
                                // Seqnum; with 0 it would find no row.
                                Seqnum = response.Identity;
                                Refresh();
                            }

                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // responses is still null if the exception came before either branch created it,
                // for example while getting the command. The operation kind is then worked out
                // from ExistsInDatabase at that point.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
            }

            return responses;
        }

        /// <summary>
        /// Returns false when no row matches Seqnum or when an exception is logged. In both cases
        /// the properties and snapshot are left as they were.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean success = false;
            try
            {
                using (var refreshcmd = DbLogon.SqlCommand)
                {
                    refreshcmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(refreshcmd, "@Seqnum", Seqnum);
                    using (var rs = refreshcmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns null both when no row has this Seqnum and when the query throws, so callers
        /// cannot tell the two apart from the result.
        /// </summary>
        public static EDC_810ITD Get(int Seqnum)
        {
            EDC_810ITD edc_810itd = null;

            try
            {
                using (var getcmd = DbLogon.SqlCommand)
                {
                    getcmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(getcmd, "@Seqnum", Seqnum);
                    using (var rs = getcmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            edc_810itd = new EDC_810ITD(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                edc_810itd = null;
            }
            return edc_810itd;
        }

        /// <summary>
        /// Builds one IN clause over the given keys. Keys with no row are simply absent from the
        /// result, and without an ORDER BY the row order is whatever the server returns. On any
        /// exception the partial list is discarded and an empty list is returned.
        /// </summary>
        public static List<EDC_810ITD> Get(List<int> Seqnum)
        {
            var edc_810itd_List = new List<EDC_810ITD>();

            try
            {
                using (var getcmd = DbLogon.SqlCommand)
                {
                    getcmd.CommandText = BASE_QUERY + "WHERE ";

                    // The IN clause is appended after the trailing "WHERE " in the command text,
                    // using parameters named from the @Param prefix.
                    SqlHelper.AddSqlInClause(getcmd, "@Param", "[Seqnum]", Seqnum, false, false);

                    using (var rs = getcmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            edc_810itd_List.Add(new EDC_810ITD(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                edc_810itd_List = new List<EDC_810ITD>();
            }
            return edc_810itd_List;
        }

        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into every property, Seqnum
        /// included, so the object returns to its last loaded or saved state.
        /// </summary>
        public void ResetFromCached()
        {
            Seqnum = _seqnum;
            HeaderSeqNum = _headerSeqNum;
            ITD_1 = _iTD_1;
            ITD_2 = _iTD_2;
            ITD_3 = _iTD_3;
            ITD_4 = _iTD_4;
            ITD_5 = _iTD_5;
            ITD_6 = _iTD_6;
            ITD_7 = _iTD_7;
            ITD_8 = _iTD_8;
            ITD_12 = _iTD_12;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, Delete has no pre-hook. It validates unless told to skip, then deletes by
        /// Seqnum, and calls PostDelete whether or not the delete succeeded.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            var responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            try
            {
                using (var deletecmd = DbLogon.SqlCommand)
                {
                    IDataValidator validator = null;
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responses.IsError)
                    {
                        deletecmd.CommandText = "DELETE FROM [dbo].[EDC_810ITD] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(deletecmd, "@Seqnum", Seqnum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(deletecmd);
                        responses.AddResult("Delete", response);

                        PostDelete(responses);

                        // On success, Seqnum and the audit values are cleared in both property and
                        // snapshot, so a later Save would insert the remaining data columns as a
                        // new row.
                        if (!response.IsError)
                        {
                            Seqnum = _seqnum = 0;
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
                responses.AddResult("Delete", e);
            }
            return responses;
        }

        #endregion

        /// <summary>
        /// Returns only the table name and includes no key or field values.
        /// </summary>
        public override string ToString()
        {
            return "EDC_810ITD";
        }

        /// <summary>
        /// Equality and the hash use Seqnum only, so every unsaved object (Seqnum 0) equals every
        /// other. The hash changes when Save assigns Seqnum, so an object added to a hashed
        /// collection before inserting is not found by lookup afterwards.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EDC_810ITD && ((EDC_810ITD)obj).Seqnum == this.Seqnum;
        }

        public override int GetHashCode()
        {
            return this.Seqnum.GetHashCode();
        }
    }
}
