/*
 * Maps one row of the SV_QuestionOrder table, holding survey, question and parent numbers plus a
 * condition string, to an object that loads, inserts, updates and deletes its own row. Each column
 * has a public property and a private cached copy from the last load or save. Save writes only the
 * columns whose property differs from that copy, and ResetFromCached restores the copy. Init reads
 * rows in the column order set by BASE_QUERY and serves Refresh, the Get overloads and the reader
 * constructor. A SeqNum of zero means the object has no row yet, so Save inserts it.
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
    /// Identity, equality and the insert-or-update choice are all taken from SeqNum, which only
    /// Init and Save assign.
    /// </summary>
    public class SV_QuestionOrder : AbstractModel
    {
        #region static
        /// <summary>
        /// Logger used by every catch block in the class; errors are logged here and then converted
        /// into return values rather than rethrown.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SV_QuestionOrder).FullName);
        #region Table
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "SV_QuestionOrder";
        #endregion

        #region Columns
        /// <summary>
        /// Column name constants; the SQL below spells the names out rather than using them.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_Survey = "Survey";
        public static readonly String CN_Question = "Question";
        public static readonly String CN_Parent = "Parent";
        public static readonly String CN_Condition = "Condition";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion
        /// <summary>
        /// Init reads this column list by position: SeqNum at 0, Condition at 4 and
        /// LastChangedDateTime at 8. Any change to the list needs a matching change there. The
        /// trailing space lets callers append WHERE directly, and WITH(NOLOCK) allows uncommitted
        /// rows to be read.
        /// </summary>
        internal static String BASE_QUERY = "SELECT "
                    + "[SV_QuestionOrder].[SeqNum],"
                    + "[SV_QuestionOrder].[Survey],"
                    + "[SV_QuestionOrder].[Question],"
                    + "[SV_QuestionOrder].[Parent],"
                    + "[SV_QuestionOrder].[Condition],"
                    + "[SV_QuestionOrder].[InsertedBy],"
                    + "[SV_QuestionOrder].[InsertedDateTime],"
                    + "[SV_QuestionOrder].[LastChangedBy],"
                    + "[SV_QuestionOrder].[LastChangedDateTime] "
                    + "FROM [dbo].[SV_QuestionOrder] WITH(NOLOCK) ";
        /// <summary>
        /// -1 is the ADO.NET varchar(max) size; Save uses the same -1 for Condition.
        /// </summary>
        public static readonly int CONDITION_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region PROPERTIES
        /// <summary>
        /// Zero until the row exists. Save fills this from the returned identity after an insert.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Survey { get; set; }
        /// <summary>
        /// Question and Parent are plain integers here. This class does not check them against any
        /// other table.
        /// </summary>
        public int Question { get; set; }
        public int Parent { get; set; }
        public String Condition { get; set; }
        /// <summary>
        /// Audit fields come only from the database; Save never writes them.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        #region PROPS
        /// <summary>
        /// Cached copies, assigned together with their properties on load, construction and save.
        /// Save compares against them to find changed columns.
        /// </summary>
        private int _seqNum;
        private int _survey;
        private int _question;
        private int _parent;
        private String _condition;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an unsaved order entry with zero numbers, an empty condition and null dates, so
        /// Save inserts it.
        /// </summary>
        public SV_QuestionOrder()
            : base()
        {
            // Assigning property and cache together leaves nothing pending for Save to write.
            SeqNum = _seqNum = 0;
            Survey = _survey = 0;
            Question = _question = 0;
            Parent = _parent = 0;
            Condition = _condition = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The only call with true; the other constructors and Merge pass false after loading
            // values.
            AddOnInit(true);
        }
        /// <summary>
        /// With clearPrimaryKey left true, SeqNum stays 0 and saving the copy inserts a new row. A
        /// null source leaves the parameterless defaults in place.
        /// </summary>
        public SV_QuestionOrder(SV_QuestionOrder sv_questionorder, Boolean clearPrimaryKey = true)
            : this()
        {
            if (sv_questionorder != null)
            {
                if (!clearPrimaryKey)
                {
                    // Keeping the key points the copy at the same row, so its Save updates that
                    // row under the copied LastChangedDateTime.
                    SeqNum = _seqNum = sv_questionorder.SeqNum;
                }
                Survey = _survey = sv_questionorder.Survey;
                Question = _question = sv_questionorder.Question;
                Parent = _parent = sv_questionorder.Parent;
                Condition = _condition = sv_questionorder.Condition;
                InsertedBy = _insertedBy = sv_questionorder.InsertedBy;
                InsertedDateTime = _insertedDateTime = sv_questionorder.InsertedDateTime;
                LastChangedBy = _lastChangedBy = sv_questionorder.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = sv_questionorder.LastChangedDateTime;

                // Skipped when the source is null.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Called once per reader row by the Get overloads. The reader must already be on a row
        /// shaped by BASE_QUERY.
        /// </summary>
        internal SV_QuestionOrder(SqlDataReader rs)
            : this()
        {
            // Init with the data from this model...
            Init(rs);
            AddOnInit(false);
        }
        #endregion

        /// <summary>
        /// Fills property and cache from the current row by ordinal, leaving no pending changes.
        /// GetString throws on a NULL in Condition, InsertedBy or LastChangedBy, and the calling
        /// method's catch handles it.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Survey = _survey = rs.GetInt32(1);
            Question = _question = rs.GetInt32(2);
            Parent = _parent = rs.GetInt32(3);
            Condition = _condition = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            // The date helper takes the ordinal and yields a nullable value, which Save's IS NULL
            // branch depends on.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Sets the properties from the source but not the cache, so the copied values become
        /// pending changes for this object's own row. LastChangedDateTime is copied too, which
        /// alters the version the update will match against. AddOnInit runs even for a null source.
        /// </summary>
        public void Merge(SV_QuestionOrder sv_questionorder)
        {
            if (sv_questionorder != null)
            {
                Survey = sv_questionorder.Survey;
                Question = sv_questionorder.Question;
                Parent = sv_questionorder.Parent;
                Condition = sv_questionorder.Condition;
                InsertedBy = sv_questionorder.InsertedBy;
                InsertedDateTime = sv_questionorder.InsertedDateTime;
                LastChangedBy = sv_questionorder.LastChangedBy;
                LastChangedDateTime = sv_questionorder.LastChangedDateTime;
            }

            //update on init
            AddOnInit(false);
        }

        /// <summary>
        /// Only zero counts as unsaved; any other SeqNum takes the update path whether or not a row
        /// exists.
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
                // For example, SeqNum 7 gives "7".
                return SeqNum.ToString();
            }
        }
        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Update when SeqNum is nonzero, insert otherwise. If an exception occurs before
        /// responseList is assigned, the catch block creates it.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Stays null until a branch chooses Update or Insert; the catch block relies on that.
            OperationResponseList responseList = null;
            IDataValidator validator = null;
            try
            {
                // A single command collects text and parameters for the whole save and is disposed
                // at the end of the block.
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave comes before validation, so any changes it makes are what the
                        // validator checks.
                        PreSave(responseList, skipValidation);
                        
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // If the list already holds an error, such as failed validation, no SQL is
                        // sent and PostSave is skipped.
                        if (!responseList.IsError)
                        {
                            // Create the update statement to be executed manually...
                            Boolean first = true;
                            // first decides whether a comma goes before the next SET item, and
                            // execute notes that at least one column changed. If only Parent and
                            // Condition differ, the text becomes UPDATE [dbo].[SV_QuestionOrder]
                            // SET [Parent]=@Parent,[Condition]=@Condition.
                            Boolean execute = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[SV_QuestionOrder] SET ";
                            
                            #region UPDATE COLS
                            // Only Survey, Question, Parent and Condition are compared; the key
                            // and audit columns are never updated.
                            if (Survey != _survey)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Survey]=@Survey";
                                SqlHelper.AddWithValue(sqlCommand, "@Survey", Survey);
                                execute = true;
                                first = false;
                            }
                            if (Question != _question)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Question]=@Question";
                                SqlHelper.AddWithValue(sqlCommand, "@Question", Question);
                                execute = true;
                                first = false;
                            }
                            if (Parent != _parent)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Parent]=@Parent";
                                SqlHelper.AddWithValue(sqlCommand, "@Parent", Parent);
                                execute = true;
                                first = false;
                            }
                            if (Condition != _condition)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Condition]=@Condition";
                                // Condition goes through EvalSqlString and is sent as varchar with
                                // size -1, the (max) size.
                                SqlHelper.AddWithValue(sqlCommand, "@Condition", SqlDbType.VarChar, -1, EvalSqlString(false, true, Condition));
                                execute = true;
                                first = false;
                            }
                            #endregion
                            // The spaces around the WHERE clause keep it apart from the SET list
                            // and from the AND added next.
                            sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                            
                            // Support optimistic locking
                            if (LastChangedDateTime == null)
                            {
                                // = NULL never matches in SQL, so a null date is matched with IS
                                // NULL.
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The update matches only a row whose LastChangedDateTime equals
                                // the one held here. A concurrent change leaves zero matching
                                // rows, which fails the expected count of 1.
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
                                // Reached only when some column changed; a save with no changes
                                // adds no result here.
                                responseList.AddResult("Save", response);

                                // If no error occured and it got updated, we refresh the 
                                // object to get the latest state from the database for a 
                                // more accurate reflection!
                                if (!response.IsError)
                                    Refresh();
                            }

                            // Runs after a successful, failed or skipped update alike.
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path for any object with SeqNum 0.
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // All four data columns are inserted regardless of the cache; the key
                            // comes back as an identity and the audit columns are left out.
                            sqlCommand.CommandText =
                                "INSERT INTO [dbo].[SV_QuestionOrder] ([Survey],[Question],[Parent],[Condition]) VALUES (@Survey,@Question,@Parent,@Condition)";
                            
                            SqlHelper.AddWithValue(sqlCommand, "@Survey", Survey);
                            SqlHelper.AddWithValue(sqlCommand, "@Question", Question);
                            SqlHelper.AddWithValue(sqlCommand, "@Parent", Parent);
                            SqlHelper.AddWithValue(sqlCommand, "@Condition", SqlDbType.VarChar, -1, EvalSqlString(false, true, Condition));

                            // Perform the insert...
                            // this method will update the 'SeqNum' in the response object!
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);

                            responseList.AddResult("Save", response);

                            // If no error occured and it got insertted, we refresh the 
                            // object to get the latest state from the database for a 
                            // more accurate reflection!
                            if (!response.IsError)
                            {
                                // SeqNum is set first because Refresh selects by it. Refresh then
                                // reloads property and cache, and its result is not checked.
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
                // Exceptions are logged and recorded under "Save" rather than thrown.
                LOG.Error(ex);
                // If the exception came before a branch made the list, it is created here, with
                // Update or Insert again decided by SeqNum.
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
                    // Uses the current SeqNum, so this needs a saved key to find anything.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // With no matching row, the object's values stay as they were.
                        if (rs.Read())
                        {
                            // Overwrites properties and cache, dropping unsaved edits.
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
        /// Null means either no row with this key or a failed query; the two are not distinguished.
        /// </summary>
        public static SV_QuestionOrder Get(int SeqNum)
        {
            SV_QuestionOrder sv_questionorder = null;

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
                            sv_questionorder = new SV_QuestionOrder(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                sv_questionorder = null;
            }

            return sv_questionorder;
        }
        /// <summary>
        /// Loads all rows whose SeqNum appears in the list, with the helper appending the condition
        /// after BASE_QUERY's "WHERE ". No ORDER BY is applied.
        /// </summary>
        public static List<SV_QuestionOrder> Get(List<int> SeqNum)
        {
            List<SV_QuestionOrder> values = new List<SV_QuestionOrder>();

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
                            values.Add(new SV_QuestionOrder(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An error replaces the list with an empty one, hiding any rows already read.
                values = new List<SV_QuestionOrder>();
            }

            return values;
        }
        #endregion
        #region Functions

        /// <summary>
        /// Restores every property from the cache, undoing edits and any Merge since the last load
        /// or save.
        /// </summary>
        public void ResetFromCached()
        {
            // Set all of the values from the cache
            SeqNum = _seqNum;
            Survey = _survey;
            Question = _question;
            Parent = _parent;
            Condition = _condition;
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
            // Created before the try, so the catch block can always record an error in it.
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
                        // A validation error prevents the DELETE from running.
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Initiate the command for the operation
                    if (!responseList.IsError)
                    {
                        // Delete the record from the current table...
                        sqlCommand.CommandText = "DELETE FROM [dbo].[SV_QuestionOrder] WHERE [SeqNum]=@SeqNum";
                        // Matches on the key only; no LastChangedDateTime condition is added here.
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);

                        responseList.AddResult("Delete", response);

                        // Called after the delete whatever its outcome.
                        PostDelete(responseList);

                        // reset variables back to default on successful delete...
                        if (!response.IsError)
                        {
                            // With SeqNum back at 0, a later Save inserts a fresh row carrying the
                            // retained Survey, Question, Parent and Condition values.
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
            // Fixed type name; no field values are included.
            return "SV_QuestionOrder";
        }
        public override Boolean Equals(object obj)
        {
            // Compares SeqNum only, so any two unsaved instances are equal.
            return obj != null && obj is SV_QuestionOrder && ((SV_QuestionOrder)obj).SeqNum == SeqNum;

        }
        public override int GetHashCode()
        {
            // Follows Equals. The value changes when Save assigns SeqNum or Delete resets it.
            return SeqNum.GetHashCode();
        }

        #endregion
    }
}
