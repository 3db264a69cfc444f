/*
 * Maps one row of the SV_Question table (a survey question with a title, text, position and size)
 * to an object that can load, insert, update and delete its own row. Each column has a public
 * property and a private cached copy holding the value last loaded, constructed or saved. Save
 * compares the two to write only the columns that differ, and ResetFromCached copies the cache
 * back over the properties. Init fills both from a reader whose column order is fixed by
 * BASE_QUERY, and Refresh, both Get overloads and the reader constructor all go through it. A
 * SeqNum of zero marks an unsaved object, which sends Save down the insert path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity, equality and the insert-or-update choice all rest on SeqNum. Outside code can read
    /// SeqNum but cannot set it; only Init and Save assign it.
    /// </summary>
    public class SV_Question : AbstractModel
    {
        #region static
        /// <summary>
        /// Shared logger. Every catch block in the class logs its exception here before turning it
        /// into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SV_Question).FullName);
        #region Table
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "SV_Question";
        #endregion

        #region Columns
        /// <summary>
        /// Column name constants. The SQL in this class writes these names out literally rather
        /// than building text from them.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_Survey = "Survey";
        public static readonly String CN_Title = "Title";
        public static readonly String CN_Text = "Text";
        public static readonly String CN_X = "X";
        public static readonly String CN_Y = "Y";
        public static readonly String CN_Width = "Width";
        public static readonly String CN_Height = "Height";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion
        /// <summary>
        /// The column order here is the ordinal contract for Init: SeqNum is read at 0 and
        /// LastChangedDateTime at 11, so adding or moving a column means changing Init as well. The
        /// text ends with a space after the FROM clause so callers can append WHERE directly.
        /// WITH(NOLOCK) lets these reads see uncommitted rows.
        /// </summary>
        internal static String BASE_QUERY = "SELECT "
                    + "[SV_Question].[SeqNum],"
                    + "[SV_Question].[Survey],"
                    + "[SV_Question].[Title],"
                    + "[SV_Question].[Text],"
                    + "[SV_Question].[X],"
                    + "[SV_Question].[Y],"
                    + "[SV_Question].[Width],"
                    + "[SV_Question].[Height],"
                    + "[SV_Question].[InsertedBy],"
                    + "[SV_Question].[InsertedDateTime],"
                    + "[SV_Question].[LastChangedBy],"
                    + "[SV_Question].[LastChangedDateTime] "
                    + "FROM [dbo].[SV_Question] WITH(NOLOCK) ";
        /// <summary>
        /// -1 is the ADO.NET size for a varchar(max) parameter, the same size Save passes for Title
        /// and Text.
        /// </summary>
        public static readonly int TITLE_SIZE = -1;
        public static readonly int TEXT_SIZE = -1;
        /// <summary>
        /// Length limits for the two audit name columns.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region PROPERTIES
        /// <summary>
        /// Zero means no row yet. After an insert, Save sets this from the identity the database
        /// returns.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Survey { get; set; }
        public String Title { get; set; }
        public String Text { get; set; }
        /// <summary>
        /// Position and size are doubles, and Save compares them with != against the cache, so any
        /// difference at all counts as an edit.
        /// </summary>
        public Double X { get; set; }
        public Double Y { get; set; }
        public Double Width { get; set; }
        public Double Height { get; set; }
        /// <summary>
        /// The audit fields are only ever read from the database. Save never sends them, so they
        /// change only through Init, Merge or the copy constructor.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        #region PROPS
        /// <summary>
        /// Each field mirrors its property as of the last load, construction or save. Save's change
        /// detection and ResetFromCached both depend on the two always being assigned together.
        /// </summary>
        private int _seqNum;
        private int _survey;
        private String _title;
        private String _text;
        private Double _x;
        private Double _y;
        private Double _width;
        private Double _height;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an unsaved question with zero numbers, empty strings and null dates, so Save on
        /// it inserts.
        /// </summary>
        public SV_Question()
            : base()
        {
            // Property and cache are set together so a new object reports no pending changes.
            SeqNum = _seqNum = 0;
            Survey = _survey = 0;
            Title = _title = "";
            Text = _text = "";
            X = _x = 0;
            Y = _y = 0;
            Width = _width = 0;
            Height = _height = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // This is the only call that passes true. The other constructors and Merge pass false
            // after copying data in.
            AddOnInit(true);
        }
        /// <summary>
        /// With the default clearPrimaryKey of true, the copy keeps SeqNum 0, so saving it inserts
        /// a new row instead of updating the source's row. A null source leaves the defaults from
        /// the parameterless constructor.
        /// </summary>
        public SV_Question(SV_Question sv_question, Boolean clearPrimaryKey = true)
            : this()
        {
            if (sv_question != null)
            {
                if (!clearPrimaryKey)
                {
                    // Keeping the key makes the copy address the same row, so its Save updates
                    // that row under the source's LastChangedDateTime.
                    SeqNum = _seqNum = sv_question.SeqNum;
                }
                Survey = _survey = sv_question.Survey;
                Title = _title = sv_question.Title;
                Text = _text = sv_question.Text;
                X = _x = sv_question.X;
                Y = _y = sv_question.Y;
                Width = _width = sv_question.Width;
                Height = _height = sv_question.Height;
                InsertedBy = _insertedBy = sv_question.InsertedBy;
                InsertedDateTime = _insertedDateTime = sv_question.InsertedDateTime;
                LastChangedBy = _lastChangedBy = sv_question.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = sv_question.LastChangedDateTime;

                // Runs only when a source was given; a null source skips this second call.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Used by both Get overloads to build one object per row. The reader must already be
        /// positioned on a row produced by BASE_QUERY.
        /// </summary>
        internal SV_Question(SqlDataReader rs)
            : this()
        {
            // Init with the data from this model...
            Init(rs);
            AddOnInit(false);
        }
        #endregion

        /// <summary>
        /// Reads the current row by ordinal into both property and cache, so after Init the object
        /// has no pending changes. String columns go through GetString, which throws on a database
        /// NULL; each caller's catch turns that into false, null or an empty list.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Survey = _survey = rs.GetInt32(1);
            Title = _title = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Text = _text = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            X = _x = rs.GetDouble(4);
            Y = _y = rs.GetDouble(5);
            Width = _width = rs.GetDouble(6);
            Height = _height = rs.GetDouble(7);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // The date helper takes the ordinal and yields a nullable value, which the IS NULL
            // branch in Save relies on.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }

        /// <summary>
        /// Copies every field except SeqNum onto the properties only and leaves the cache
        /// untouched. The copied values therefore show up as changes on the next Save, while this
        /// object keeps its own row. Copying LastChangedDateTime also changes which version the
        /// update's locking condition requires. AddOnInit runs even when the source is null.
        /// </summary>
        public void Merge(SV_Question sv_question)
        {
            if (sv_question != null)
            {
                Survey = sv_question.Survey;
                Title = sv_question.Title;
                Text = sv_question.Text;
                X = sv_question.X;
                Y = sv_question.Y;
                Width = sv_question.Width;
                Height = sv_question.Height;
                InsertedBy = sv_question.InsertedBy;
                InsertedDateTime = sv_question.InsertedDateTime;
                LastChangedBy = sv_question.LastChangedBy;
                LastChangedDateTime = sv_question.LastChangedDateTime;
            }

            //update on init
            AddOnInit(false);
        }

        /// <summary>
        /// Zero is the only value treated as unsaved. Any other SeqNum counts as existing, even one
        /// with no matching row, and takes the update path.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (SeqNum != 0); }
        }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        #region IModel
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // For example, SeqNum 42 gives "42".
                return SeqNum.ToString();
            }
        }
        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Updates when SeqNum is nonzero and inserts otherwise. Exceptions are caught and added to
        /// the result. An exception thrown before responseList is assigned (for example while
        /// getting the command) makes the catch block create the list before adding the result.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Null until a branch picks Update or Insert, which is why the catch block checks it.
            OperationResponseList responseList = null;
            IDataValidator validator = null;
            try
            {
                // One command serves the whole save. Parameters accumulate on it as changed
                // columns are found, and it is disposed when the block ends.
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so the validator sees whatever PreSave
                        // changes on this object.
                        PreSave(responseList, skipValidation);
                        
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Any error already in the list, such as a failed validation, skips both
                        // the write and PostSave, and the list is returned as it stands.
                        if (!responseList.IsError)
                        {
                            // Create the update statement to be executed manually...
                            Boolean first = true;
                            // first controls the comma between SET items, and execute records
                            // whether any column differs from the cache. If only Title and X
                            // changed, the text becomes UPDATE [dbo].[SV_Question] SET
                            // [Title]=@Title,[X]=@X, followed by the WHERE clause.
                            Boolean execute = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[SV_Question] SET ";
                            
                            #region UPDATE COLS
                            // Only these seven data columns are compared; an update never writes
                            // SeqNum or the audit fields.
                            if (Survey != _survey)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Survey]=@Survey";
                                SqlHelper.AddWithValue(sqlCommand, "@Survey", Survey);
                                execute = true;
                                first = false;
                            }
                            if (Title != _title)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Title]=@Title";
                                // Strings pass through EvalSqlString and are sent as varchar with
                                // size -1, the (max) size.
                                SqlHelper.AddWithValue(sqlCommand, "@Title", SqlDbType.VarChar, -1, EvalSqlString(false, true, Title));
                                execute = true;
                                first = false;
                            }
                            if (Text != _text)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Text]=@Text";
                                SqlHelper.AddWithValue(sqlCommand, "@Text", SqlDbType.VarChar, -1, EvalSqlString(false, true, Text));
                                execute = true;
                                first = false;
                            }
                            if (X != _x)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[X]=@X";
                                SqlHelper.AddWithValue(sqlCommand, "@X", X);
                                execute = true;
                                first = false;
                            }
                            if (Y != _y)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Y]=@Y";
                                SqlHelper.AddWithValue(sqlCommand, "@Y", Y);
                                execute = true;
                                first = false;
                            }
                            if (Width != _width)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(sqlCommand, "@Width", Width);
                                execute = true;
                                first = false;
                            }
                            if (Height != _height)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Height]=@Height";
                                SqlHelper.AddWithValue(sqlCommand, "@Height", Height);
                                execute = true;
                                first = false;
                            }
                            #endregion
                            // The leading space separates WHERE from the last SET item, and the
                            // trailing space separates it from the AND that follows.
                            sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                            
                            // Support optimistic locking
                            if (LastChangedDateTime == null)
                            {
                                // A null date must be matched with IS NULL, because = NULL never
                                // matches in SQL.
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The row matches only if it still carries the LastChangedDateTime
                                // this object holds. If another save changed it since, zero rows
                                // match and the expected count of 1 is not met.
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // If there are any changes to make, we perform the update!
                            // this ensures the updated time is not modified on calls when no changes
                            if (execute)
                            {
                                // Perform the update... 
                                // Validate that exactly 1 row was updated!!! otherwise throw an error!
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(
                                    sqlCommand, 1);
                                // A result is added only when a statement actually ran. With no
                                // changes nothing is added here, yet PostSave below still runs.
                                responseList.AddResult("Save", response);

                                // If no error occured and it got updated, we refresh the 
                                // object to get the latest state from the database for a 
                                // more accurate reflection!
                                if (!response.IsError)
                                    Refresh();
                            }

                            // PostSave runs whether the update succeeded, failed or was skipped
                            // for having no changes.
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path, taken whenever SeqNum is 0, including for copies made with
                        // clearPrimaryKey left true.
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // Every data column is sent regardless of the cache. SeqNum comes from
                            // the identity, and the audit columns are not listed.
                            sqlCommand.CommandText =
                                "INSERT INTO [dbo].[SV_Question] ([Survey],[Title],[Text],[X],[Y],[Width],[Height]) VALUES (@Survey,@Title,@Text,@X,@Y,@Width,@Height)";
                            
                            SqlHelper.AddWithValue(sqlCommand, "@Survey", Survey);
                            SqlHelper.AddWithValue(sqlCommand, "@Title", SqlDbType.VarChar, -1, EvalSqlString(false, true, Title));
                            SqlHelper.AddWithValue(sqlCommand, "@Text", SqlDbType.VarChar, -1, EvalSqlString(false, true, Text));
                            SqlHelper.AddWithValue(sqlCommand, "@X", X);
                            SqlHelper.AddWithValue(sqlCommand, "@Y", Y);
                            SqlHelper.AddWithValue(sqlCommand, "@Width", Width);
                            SqlHelper.AddWithValue(sqlCommand, "@Height", Height);

                            // Perform the insert...
                            // this method will update the 'SeqNum' in the response object!
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);

                            responseList.AddResult("Save", response);

                            // If no error occured and it got insertted, we refresh the 
                            // object to get the latest state from the database for a 
                            // more accurate reflection!
                            if (!response.IsError)
                            {
                                // The identity must be stored before Refresh, because Refresh
                                // selects by SeqNum. Refresh then fills the cache, so the object
                                // reads as saved with no pending changes; its return value is
                                // ignored here.
                                SeqNum = response.Identity;
                                Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while getting the command, is logged and
                // recorded under "Save" instead of being thrown, so callers must inspect the
                // returned list.
                LOG.Error(ex);
                // If the failure came before a branch created the list, one is made now, with the
                // operation again chosen from SeqNum.
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }

            return responseList;
        }

        /// <summary>
        /// Retrieves an updated record from the database and sets
        /// all of the values of all properties to match the values
        /// in the database.  Returns true if successful and false if
        /// the record is not found.
        /// If throws an exception: returns false...
        /// </summary>
        /// <returns></returns>
        public override Boolean Refresh()
        {
            Boolean found = false;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Selects by the current SeqNum, so this only makes sense once SeqNum holds a
                    // real key.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // When no row matches, Init is not called and the object keeps its current
                        // values, unsaved edits included.
                        if (rs.Read())
                        {
                            // Init overwrites properties and cache alike, which discards any
                            // unsaved edits.
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }

            return found;
        }



        #endregion
        #region Static Methods
        /// <summary>
        /// Returns null both when no row has this key and when the query throws; the caller sees
        /// the two cases the same way.
        /// </summary>
        public static SV_Question Get(int SeqNum)
        {
            SV_Question sv_question = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            sv_question = new SV_Question(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                sv_question = null;
            }

            return sv_question;
        }
        /// <summary>
        /// Reads every row whose SeqNum is in the list, building the condition through the helper
        /// after BASE_QUERY's trailing "WHERE ". Without an ORDER BY, rows come back in whatever
        /// order the database returns them.
        /// </summary>
        public static List<SV_Question> Get(List<int> SeqNum)
        {
            List<SV_Question> values = new List<SV_Question>();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            values.Add(new SV_Question(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any failure discards rows read so far, so an empty list can mean an error as
                // well as no matches.
                values = new List<SV_Question>();
            }

            return values;
        }
        #endregion
        #region Functions

        /// <summary>
        /// Discards unsaved edits by copying the cache back, including SeqNum and the audit fields.
        /// After Merge, this undoes the merge.
        /// </summary>
        public void ResetFromCached()
        {
            // Set all of the values from the cache
            SeqNum = _seqNum;
            Survey = _survey;
            Title = _title;
            Text = _text;
            X = _x;
            Y = _y;
            Width = _width;
            Height = _height;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Performs a delete of the record from the database based on the value of the
        /// Primary Key, resets all variables back to the default and returns an 
        /// OperationResponseList representation of the results.  Does proper handling of 
        /// triggering requisite validation and raising requisite triggers.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Unlike Save, the list is created up front, so the catch block can always add to it.
            // Delete has no counterpart to PreSave.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Initiate the commands for deletion validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        // Validation runs before the delete, and any error it records stops the
                        // delete.
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Initiate the command for the operation
                    if (!responseList.IsError)
                    {
                        // Delete the record from the current table...
                        sqlCommand.CommandText = "DELETE FROM [dbo].[SV_Question] WHERE [SeqNum]=@SeqNum";
                        // Deletes by key alone; there is no LastChangedDateTime check like the one
                        // in Save's update.
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);

                        responseList.AddResult("Delete", response);

                        // PostDelete runs whether the delete succeeded or failed.
                        PostDelete(responseList);

                        // reset variables back to default on successful delete...
                        if (!response.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save
                            // inserts a new row. The data columns Survey through Height and their
                            // cache keep their values.
                            SeqNum = _seqNum = 0;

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
                responseList.AddResult("Delete", ex);
            }

            return responseList;
        }
        public override String ToString()
        {
            // Returns the type name only, with no field values.
            return "SV_Question";
        }
        public override Boolean Equals(object obj)
        {
            // Equality is by SeqNum alone, so two unsaved instances, both with SeqNum 0, are
            // equal.
            return obj != null && obj is SV_Question && ((SV_Question)obj).SeqNum == SeqNum;

        }
        public override int GetHashCode()
        {
            // Consistent with Equals. Because Save sets SeqNum on insert and Delete clears it, the
            // hash changes across those calls.
            return SeqNum.GetHashCode();
        }

        #endregion
    }
}
