/*
 * Maps one row of the dbo.StandardNote table to an object and carries its reads, inserts, updates
 * and deletes against SQL Server. Each column has a public property and a private cached copy.
 * Constructors, Init and Refresh set both, while callers change only the properties, so Save can
 * compare the two and write just the edited columns. A SequenceNumber of zero marks a row not yet
 * stored, which steers Save to INSERT instead of UPDATE, and a successful Delete sets it back to
 * zero. The static Get, List and Query methods build objects through the SqlDataReader
 * constructor, whose reads by ordinal depend on the column order in BASE_QUERY.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using NLog;

/********************************************************************************
 * THIS CODE IS GENERATED AND SHOULD NOT BE MODIFIED. ALL CHANGES WILL BE LOST! *
 ********************************************************************************/
namespace Zenlavo.Model.Common
{
    public class StandardNote : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Delete and both Get overloads write caught exceptions to this logger
        /// before returning their fallback result.
        /// </summary>
        static private readonly Logger LOG = LogManager.GetLogger(typeof(StandardNote).FullName);

        /// <summary>
        /// Table name used in the SQL text's purpose; ToString and DefaultFriendlyName also return
        /// it.
        /// </summary>
        public static readonly string TABLE = "StandardNote";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_DescriptionNumber = "DescriptionNumber";
        public static readonly string CN_SequenceNumber = "SequenceNumber";
        public static readonly string CN_TheNote = "TheNote";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// DESCRIPTION_SIZE and THENOTE_SIZE become the VarChar parameter lengths that Save passes
        /// for Description and TheNote.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE=30;
        public static readonly int THENOTE_SIZE=5000;
        public static readonly int INSERTEDBY_SIZE=100;
        public static readonly int LASTCHANGEDBY_SIZE=100;

        // Private member variables for standardnote object
        private string _description;
        /// <summary>
        /// Together with _description above, these private copies hold each column as last loaded
        /// or set by a constructor. Save's UPDATE compares the properties against them, and
        /// ResetFromCached copies them back into the properties.
        /// </summary>
        private int _descriptionNumber;
        private int _sequenceNumber;
        private string _theNote;
        private string _insertedBy;
        /// <summary>
        /// Nullable because the timestamp columns are read with a nullable helper; a null
        /// LastChangedDateTime switches Save's WHERE clause to IS NULL.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
        /// <summary>
        /// Init reads these eight columns by ordinal 0 to 7, so reordering or adding a column here
        /// shifts every index there. WITH(NOLOCK) reads without taking shared locks, so a result
        /// can include uncommitted changes. The trailing space lets WHERE or ORDER BY be appended
        /// directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
                "[StandardNote].[Description],[StandardNote].[DescriptionNumber],[StandardNote].[SequenceNumber],[StandardNote].[TheNote],[StandardNote].[InsertedBy],[StandardNote].[InsertedDateTime],[StandardNote].[LastChangedBy],[StandardNote].[LastChangedDateTime] " +
            "FROM [dbo].[StandardNote] WITH(NOLOCK) ";
        
        // Constructors
        public StandardNote()
        {
            // Property and cache get the same value, so a new object has no pending changes, and
            // SequenceNumber 0 makes ExistsInDatabase false. TheNote starts as null while the
            // other strings start empty.
            Description = _description = "";
            DescriptionNumber = _descriptionNumber = 0;
            SequenceNumber = _sequenceNumber = 0;
            TheNote = _theNote = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// With clearPrimaryKey left true, SequenceNumber keeps the 0 set by this(), so saving the
        /// copy inserts a new row; passing false keeps the key so Save updates the source's row. A
        /// null source yields the same state as the default constructor.
        /// </summary>
        public StandardNote(StandardNote standardnote, bool clearPrimaryKey = true) : this()
        {
            if (standardnote != null)
            {
                Description = _description = standardnote.Description;
               DescriptionNumber = _descriptionNumber = standardnote.DescriptionNumber;
                if (!clearPrimaryKey)
                {
                    SequenceNumber = _sequenceNumber = standardnote.SequenceNumber;
                }
               TheNote = _theNote = standardnote.TheNote;
               InsertedBy = _insertedBy = standardnote.InsertedBy;
               InsertedDateTime = _insertedDateTime = standardnote.InsertedDateTime;
               LastChangedBy = _lastChangedBy = standardnote.LastChangedBy;
               LastChangedDateTime = _lastChangedDateTime = standardnote.LastChangedDateTime;
               AddOnInit(false);
            }
        }
        /// <summary>
        /// The reader must already be positioned on a row by Read; Get, List and Query call this
        /// once per row.
        /// </summary>
        internal StandardNote(SqlDataReader rs) : this()
        {
           Init(rs);
           AddOnInit(false);
        }
        /// <summary>
        /// Sets both each property and its cache, so a freshly loaded row counts as unchanged.
        /// Description, InsertedBy and LastChangedBy are read with GetString, while TheNote and the
        /// two timestamps go through the nullable helpers.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
           Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(0));
           DescriptionNumber = _descriptionNumber = rs.GetInt32(1);
           SequenceNumber = _sequenceNumber = rs.GetInt32(2);
           TheNote = _theNote = SqlHelper.GetNullableString(rs, 3);
           InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
           InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
           LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
           LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        // Public methods
        public void Merge(StandardNote standardnote)
        {
            // Copies into the properties only, not the cached fields, so the merged values show up
            // as changes on the next Save. SequenceNumber is not copied, so the update still
            // targets this object's row; the audit values copied here are not written by Save.
            if (standardnote != null)
            {
                Description = standardnote.Description;
                DescriptionNumber = standardnote.DescriptionNumber;
                TheNote = standardnote.TheNote;
                InsertedBy = standardnote.InsertedBy;
                InsertedDateTime = standardnote.InsertedDateTime;
                LastChangedBy = standardnote.LastChangedBy;
                LastChangedDateTime = standardnote.LastChangedDateTime;
            }
            AddOnInit(false);
        }
       public string Description { get; set; }
       public int DescriptionNumber { get; set; }
        /// <summary>
        /// The table's key, set by Init or from the identity returned by an insert; zero means not
        /// stored.
        /// </summary>
        public int SequenceNumber { get; internal set; }
       public string TheNote { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Decides whether Save runs an UPDATE or an INSERT.
        /// </summary>
        public override bool ExistsInDatabase { get { return SequenceNumber != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity { get { return ("" + SequenceNumber); } }
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Both branches run PreSave, then validation unless skipValidation is true, and only if
        /// responses holds no error do they build the SQL and call PostSave. Any exception is
        /// logged and added as a "Save" result instead of propagating.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!responses.IsError)
                        {
                            // first controls the comma and changed records whether any column
                            // differs. For example, if only Description and TheNote differ, the
                            // text becomes "UPDATE [dbo].[StandardNote] SET
                            // [Description]=@Description,[TheNote]=@TheNote" before the WHERE
                            // clause. Only these three columns are compared, so the audit columns
                            // never appear in SET.
                            bool first = true;
                            bool changed = false;
                            command.CommandText = "" +
                                "UPDATE [dbo].[StandardNote] SET ";
                            if (Description != _description)
                            {
                                command.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                changed = true; first = false;
                            }                           if (DescriptionNumber != _descriptionNumber)
                            {
                                command.CommandText += (first ? "" : ",") + "[DescriptionNumber]=@DescriptionNumber";
                                SqlHelper.AddWithValue(command, "@DescriptionNumber", DescriptionNumber);
                                changed = true; first = false;
                            }                           if (TheNote != _theNote)
                            {
                                command.CommandText += (first ? "" : ",") + "[TheNote]=@TheNote";
                                SqlHelper.AddWithValue(command, "@TheNote", SqlDbType.VarChar, THENOTE_SIZE, EvalSqlString(true, true, TheNote));
                                changed = true; first = false;
                            }
                            // Matching on the LastChangedDateTime loaded earlier as well as the
                            // key means that if the row was changed after this object read it, the
                            // UPDATE matches no row.
                            command.CommandText += " WHERE [SequenceNumber]=@SequenceNumber ";
                            SqlHelper.AddWithValue(command, "@SequenceNumber", SequenceNumber);
                            // SQL equality never matches NULL, so a null timestamp needs IS NULL
                            // to match the row.
                            if (LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column differs, no statement runs and no "Save" result is
                            // added, but PostSave still runs.
                            if (changed)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                responses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloading picks up the row's current audit values and resets
                                    // the caches, so the next Save sees no pending changes and
                                    // matches on the new LastChangedDateTime.
                                    Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError)
                        {
                            // Only three columns are supplied; the key comes back as the identity
                            // in the response.
                            command.CommandText = "" +
                                "INSERT INTO [dbo].[StandardNote] ([Description],[DescriptionNumber],[TheNote]) " +
                                "VALUES (@Description,@DescriptionNumber,@TheNote)";
                            SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                           SqlHelper.AddWithValue(command, "@DescriptionNumber", DescriptionNumber);
                           SqlHelper.AddWithValue(command, "@TheNote", SqlDbType.VarChar, THENOTE_SIZE, EvalSqlString(true, true, TheNote));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            responses.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // SequenceNumber and would otherwise look for 0.
                                SequenceNumber = response.Identity;
                                Refresh();
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception came before responses was assigned, for example while getting
                // the command, the list is created below to carry it.
                LOG.Error(ex);
                // If the exception comes before responses is assigned, for example while getting
                // the command, a list is created here to carry it.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", ex);
            }
            return responses;
        }
        /// <summary>
        /// Returns false and leaves the object unchanged when no row has this SequenceNumber, for
        /// example 0 or a deleted row, and also when an exception is caught.
        /// </summary>
        public override bool Refresh()
        {
            bool ok = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY +
                        "WHERE [SequenceNumber]=@SequenceNumber";
                    SqlHelper.AddWithValue(command, "@SequenceNumber", SequenceNumber);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ok = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ok = false;
            }
            return ok;
        }
        /// <summary>
        /// Returns null both when the key has no row and when the query throws, so a caller cannot
        /// tell the two apart.
        /// </summary>
        public static StandardNote Get(int SequenceNumber)
        {
            StandardNote standardnote = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY +
                        "WHERE [SequenceNumber]=@SequenceNumber";
                    SqlHelper.AddWithValue(command, "@SequenceNumber", SequenceNumber);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            standardnote = new StandardNote(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                standardnote = null;
            }
            return standardnote;
        }
        /// <summary>
        /// AddSqlInClause appends the condition after "WHERE ". Keys without a row are simply
        /// absent from the result, and no ORDER BY is given. Any exception yields an empty list.
        /// </summary>
        public static List<StandardNote> Get(List<int> SequenceNumber)
        {
            List<StandardNote> standardnotes = new List<StandardNote>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY +
                        "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", $"[SequenceNumber]", SequenceNumber, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            standardnotes.Add(new StandardNote(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                standardnotes = new List<StandardNote>();
            }
            return standardnotes;
        }
        /// <summary>
        /// Discards unsaved edits, including values brought in by Merge, and also restores
        /// SequenceNumber from its cache.
        /// </summary>
        public void ResetFromCached()
        {
            Description = _description;
            DescriptionNumber = _descriptionNumber;
            SequenceNumber = _sequenceNumber;
            TheNote = _theNote;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Unlike Save there is no PreSave step. PostDelete receives the responses even when the
        /// delete reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responses.IsError)
                    { 
                        command.CommandText = "" +
                            "DELETE FROM [dbo].[StandardNote] " +
                            "WHERE [SequenceNumber]=@SequenceNumber";
                        SqlHelper.AddWithValue(command, "@SequenceNumber", SequenceNumber);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        responses.AddResult("Delete", response);
                        PostDelete(responses);
                        if (!response.IsError)
                        {
                            // Only the key and audit fields are cleared. Description,
                            // DescriptionNumber and TheNote remain, so saving this object again
                            // inserts them as a new row.
                            SequenceNumber = _sequenceNumber = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }
            return responses;
        }
        public override string ToString()
        {
            return TABLE;
        }
        /// <summary>
        /// Identity is the key alone, so two unsaved notes, both with SequenceNumber 0, compare
        /// equal; GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is StandardNote) &&
               (((StandardNote)obj).SequenceNumber == SequenceNumber);
        }
        public override int GetHashCode()
        {
            return SequenceNumber.GetHashCode();   
        }

        /// <summary>
        /// Returns every row sorted by Description. An exception yields an empty list and is not
        /// logged.
        /// </summary>
        public static List<StandardNote> List()
        {
            List<StandardNote> standardnotes = new List<StandardNote>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY +
                        " ORDER BY [Description] ASC";
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            standardnotes.Add(new StandardNote(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                standardnotes = new List<StandardNote>();
            }
            return standardnotes;
        }
        public static List<StandardNote> Query(string description)
        {
            List<StandardNote> standardnotes = new List<StandardNote>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY +
                        " WHERE [Description] LIKE @Desc" +
                        " ORDER BY [Description] ASC";
                    // Each space becomes a % wildcard, so "late fee" becomes "late%fee" and
                    // matches descriptions with any text between the two words. A null description
                    // throws inside the try and yields an empty list.
                    SqlHelper.AddWithLikeValue(command, "@Desc", description.Replace(' ', '%'), true);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            standardnotes.Add(new StandardNote(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                standardnotes = new List<StandardNote>();
            }
            return standardnotes;
        }
    }
}
