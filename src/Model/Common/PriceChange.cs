/*
 * Maps one row of the dbo.PriceChange table to an object and loads, inserts, updates and deletes
 * that row. Each data property has a private cached copy that is set whenever the object is built,
 * copied or read from the database, and Save compares properties with these copies to write only
 * the columns that changed, or inserts when SeqNum is 0. Init reads columns by position in
 * BASE_QUERY's order, and Save calls Refresh after a successful write so that properties and
 * cached copies match the stored row again. Updates also match on LastChangedDateTime, so a row
 * whose timestamp has moved since it was loaded is not overwritten. Database errors are caught,
 * logged and passed back as an OperationResponseList, null, false or an empty list.
 */
using Zenlavo.Model.Validation;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using System.Data;


namespace Zenlavo.Model.Common
{
    public class PriceChange : AbstractModel
    {
        #region Static Fields
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PriceChange).FullName);

        public static readonly string TABLE = "PriceChange";
        public static readonly string CN_Date = "Date";
        public static readonly string CN_Time = "Time";
        public static readonly string CN_Authorization = "Authorization";
        public static readonly string CN_PR_Code = "PR_Code";
        public static readonly string CN_Roll_Num = "Roll_Num";
        public static readonly string CN_OrigPrice = "OrigPrice";
        public static readonly string CN_NewPrice = "NewPrice";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The Authorization, Roll_Num and Inv_Num widths are passed as the VarChar lengths of
        /// their parameters in Save.
        /// </summary>
        public static readonly int DATE_SIZE = 9;
        public static readonly int TIME_SIZE = 6;
        public static readonly int AUTHORIZATION_SIZE = 10;
        public static readonly int ROLL_NUM_SIZE = 48;
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here must match the ordinals 0 to 12 that Init reads, so adding or
        /// moving a column means changing both. The trailing space lets callers append "WHERE ..."
        /// directly, and the NOLOCK hint means reads can see uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [PriceChange].[Date],[PriceChange].[Time],[PriceChange].[Authorization],[PriceChange].[PR_Code],[PriceChange].[Roll_Num],[PriceChange].[OrigPrice],[PriceChange].[NewPrice],[PriceChange].[Inv_Num],[PriceChange].[SeqNum],[PriceChange].[InsertedBy],[PriceChange].[InsertedDateTime],[PriceChange].[LastChangedBy],[PriceChange].[LastChangedDateTime] FROM [dbo].[PriceChange] WITH(NOLOCK) ";
        #endregion

        #region Fields

        // Cached values of all properties
        private Zenlavo.Model.Types.Date _date;
        private Zenlavo.Model.Types.Time _time;
        private string _authorization;
        private bool _pR_Code;
        private string _roll_Num;
        private double _origPrice;
        private double _newPrice;
        private string _inv_Num;
        private int _seqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Properties
        // Public properties for all database fields
        public Zenlavo.Model.Types.Date Date { get; set; }
        public Zenlavo.Model.Types.Time Time { get; set; }
        public string Authorization { get; set; }
        public bool PR_Code { get; set; }
        public string Roll_Num { get; set; }
        public double OrigPrice { get; set; }
        public double NewPrice { get; set; }
        public string Inv_Num { get; set; }
        /// <summary>
        /// SeqNum is the primary key and has an internal setter because it is only assigned from
        /// the database or by the copy constructor; 0 means the row has not been inserted, which is
        /// what ExistsInDatabase tests. The four audit properties below are never written by Save
        /// and only get values from a read.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets every property and its cached copy to the same default, so a new object starts with
        /// no pending changes and SeqNum 0, which makes its first Save an INSERT. This constructor
        /// calls AddOnInit(true), while the other constructors and Merge call AddOnInit(false).
        /// </summary>
        public PriceChange()
            : base()
        {
            // Date and Time start as null rather than as a default date or time.
            Date = _date = null;
            Time = _time = null;
            Authorization = _authorization = "";
            PR_Code = _pR_Code = false;
            Roll_Num = _roll_Num = "";
            OrigPrice = _origPrice = 0d;
            NewPrice = _newPrice = 0d;
            Inv_Num = _inv_Num = "";
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        // Copy constructor.  Set the new unsaved primary key to 0.
        public PriceChange(PriceChange pricechange, bool clearPrimaryKey = true)
            : this() // invoke constructor to initialize all internal members to default values
        {
            // With a null source the copy keeps the defaults from this() and skips
            // AddOnInit(false), so only the AddOnInit(true) from the default constructor has run.
            if (pricechange != null)
            {
                Date = _date = pricechange.Date;
                Time = _time = pricechange.Time;
                Authorization = _authorization = pricechange.Authorization;
                PR_Code = _pR_Code = pricechange.PR_Code;
                Roll_Num = _roll_Num = pricechange.Roll_Num;
                OrigPrice = _origPrice = pricechange.OrigPrice;
                NewPrice = _newPrice = pricechange.NewPrice;
                Inv_Num = _inv_Num = pricechange.Inv_Num;

                // By default the key stays 0, so saving the copy inserts a new row rather than
                // updating the source's row. With clearPrimaryKey false, the copy points at the
                // same row, and because its cached copies match the source's values, saving it
                // changes only what is edited afterwards.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = pricechange.SeqNum;
                }

                InsertedBy = _insertedBy = pricechange.InsertedBy;
                InsertedDateTime = _insertedDateTime = pricechange.InsertedDateTime;
                LastChangedBy = _lastChangedBy = pricechange.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = pricechange.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        // SqlDataReader constructor
        internal PriceChange(SqlDataReader rs) : this()
        {
            // Init fills both the properties and the cached copies from the current reader row, so
            // a freshly loaded object has no pending changes.
            Init(rs);
            AddOnInit(false);
        }
        #endregion

        #region Internal Methods
        private void Init(SqlDataReader rs)
        {
            // Columns are read by position, so each index must match BASE_QUERY; for example index
            // 3 is PR_Code and index 8 is SeqNum.
            Date = _date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(0));
            Time = _time = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(1), false);
            Authorization = _authorization = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // PR_Code is read as a byte and converted to bool, with false as the fallback given to
            // ConvertType.
            PR_Code = _pR_Code = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            Roll_Num = _roll_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            OrigPrice = _origPrice = rs.GetDouble(5);
            NewPrice = _newPrice = rs.GetDouble(6);
            Inv_Num = _inv_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            SeqNum = _seqNum = rs.GetInt32(8);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // The two audit timestamps may be NULL in the table, so they are read through the
            // nullable helper and stay null on this object.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }

        // Copies all data except for primary key.  Useful for detail tables.
        public void Merge(PriceChange pricechange)
        {
            // Merge assigns only the properties and leaves the cached copies alone, so every
            // merged value that differs from the loaded row counts as changed in the next Save.
            // SeqNum is not copied, so the target still saves against its own row, or inserts if
            // it has none. With a null argument nothing is copied, but AddOnInit(false) still
            // runs.
            if (pricechange != null)
            {
                Date = pricechange.Date;
                Time = pricechange.Time;
                Authorization = pricechange.Authorization;
                PR_Code = pricechange.PR_Code;
                Roll_Num = pricechange.Roll_Num;
                OrigPrice = pricechange.OrigPrice;
                NewPrice = pricechange.NewPrice;
                Inv_Num = pricechange.Inv_Num;
                InsertedBy = pricechange.InsertedBy;
                InsertedDateTime = pricechange.InsertedDateTime;
                LastChangedBy = pricechange.LastChangedBy;
                LastChangedDateTime = pricechange.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }
        #endregion

        #region Overrides
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0; // If the primary key field is not 0 then it exists and we call it an update.
            }
        }
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // For an unsaved object this is "0".
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;

            // Execute the database operation, updating if the PrimaryKey fields have values or Inserting if they do not.
            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    // SeqNum decides the branch: for example SeqNum 42 builds an UPDATE for row
                    // 42, while SeqNum 0 builds an INSERT.
                    if (this.ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, and validation runs only when
                        // skipValidation is false. If either leaves the response list in error, no
                        // SQL is built and PostSave is not called.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // first starts true so that the first changed column gets no
                            // leading comma. Each changed column sets it to false, so every column
                            // after it is prefixed with a comma.
                            bool first = true;
                            bool isChanged = false; // Use to cancel an update when no fields are modified

                            command.CommandText = "UPDATE [dbo].[PriceChange] SET ";

                            // Example: if only Authorization and NewPrice differ from their cached
                            // copies, the text becomes "UPDATE [dbo].[PriceChange] SET
                            // [Authorization]=@Authorization,[NewPrice]=@NewPrice WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            // SeqNum and the audit columns are never in the SET list.
                            if (Date != _date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Date]=@Date";
                                SqlHelper.AddWithValue(command, "@Date", this.Date);
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (Time != _time)
                            {
                                command.CommandText += (first ? "" : ",") + "[Time]=@Time";
                                SqlHelper.AddWithValue(command, "@Time", this.Time);
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (Authorization != _authorization)
                            {
                                command.CommandText += (first ? "" : ",") + "[Authorization]=@Authorization";
                                // String columns are sent as VarChar parameters sized by the width
                                // constants above, after passing through EvalSqlString.
                                SqlHelper.AddWithValue(command, "@Authorization", SqlDbType.VarChar, AUTHORIZATION_SIZE, EvalSqlString(false, true, this.Authorization));
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (PR_Code != _pR_Code)
                            {
                                command.CommandText += (first ? "" : ",") + "[PR_Code]=@PR_Code";
                                SqlHelper.AddWithValue(command, "@PR_Code", this.PR_Code);
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (Roll_Num != _roll_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Roll_Num]=@Roll_Num";
                                SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (OrigPrice != _origPrice)
                            {
                                command.CommandText += (first ? "" : ",") + "[OrigPrice]=@OrigPrice";
                                SqlHelper.AddWithValue(command, "@OrigPrice", this.OrigPrice);
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (NewPrice != _newPrice)
                            {
                                command.CommandText += (first ? "" : ",") + "[NewPrice]=@NewPrice";
                                SqlHelper.AddWithValue(command, "@NewPrice", this.NewPrice);
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            if (Inv_Num != _inv_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                                isChanged = true;
                                first = false;  // Force a comma to start all proceeding fields
                            }
                            // Define the the WHERE CLAUSE
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                            // This is the concurrency check: the UPDATE matches only if the row
                            // still has the LastChangedDateTime this object last read. A null
                            // value needs IS NULL, because "= NULL" never matches in SQL. If
                            // another writer has changed the timestamp, no row matches.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no statement is run, no "Save" result is
                            // added and Refresh is skipped, but PostSave still runs. The
                            // parameters that were already added are simply dropped with the
                            // command.
                            if (isChanged)
                            {
                                // The command is executed with 1 passed as the second argument,
                                // and its response is added to the list under "Save".
                                SqlResponse sqlresponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponseList.AddResult("Save", sqlresponse);

                                // Get the updated object if the update was successful
                                if (!sqlresponse.IsError)
                                {
                                    // Refresh rereads the row through Init, which resets the
                                    // cached copies, so the object is no longer dirty. It also
                                    // picks up whatever LastChangedDateTime the row now holds,
                                    // which the next update's WHERE clause needs.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else // (this.ExistsInDatabase == false)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // Only the eight data columns are inserted. SeqNum is taken from the
                            // identity the helper returns, and the audit columns are read back
                            // afterwards.
                            command.CommandText = "INSERT INTO [dbo].[PriceChange] ([Date],[Time],[Authorization],[PR_Code],[Roll_Num],[OrigPrice],[NewPrice],[Inv_Num]) VALUES (@Date,@Time,@Authorization,@PR_Code,@Roll_Num,@OrigPrice,@NewPrice,@Inv_Num)";
                            SqlHelper.AddWithValue(command, "@Date", this.Date);
                            SqlHelper.AddWithValue(command, "@Time", this.Time);
                            SqlHelper.AddWithValue(command, "@Authorization", SqlDbType.VarChar, AUTHORIZATION_SIZE, EvalSqlString(false, true, this.Authorization));
                            SqlHelper.AddWithValue(command, "@PR_Code", this.PR_Code);
                            SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                            SqlHelper.AddWithValue(command, "@OrigPrice", this.OrigPrice);
                            SqlHelper.AddWithValue(command, "@NewPrice", this.NewPrice);
                            SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));

                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum. Without it, Refresh would query SeqNum 0 and find
                                // nothing. Once set, ExistsInDatabase is true, so the next Save
                                // updates this row.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happened before the response list was created, for example
                // while getting the command, a list is built here. Its operation is chosen from
                // ExistsInDatabase, so an object with SeqNum 0 reports Insert.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }

            return operationResponseList;
        }

        // Refreshes all data fields from the database.  Returns true on success.
        public override bool Refresh()
        {
            bool returnValue = false;

            // Load the object's data by its primary key
            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    // This uses the same column list as Get, so Init's ordinals apply.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // If no row has this SeqNum, for example after another process deleted it,
                        // Refresh returns false and leaves every property and cached copy as it
                        // was.
                        if (rs.Read())
                        {
                            this.Init(rs);
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any exception, including one thrown part way through Init, is logged and
                // reported only as false. Some fields may already hold new values in that case.
                returnValue = false;
            }
            return returnValue;
        }
        #endregion

        #region Data Access Methods
        // Loads a PriceChange class object by primary key
        public static PriceChange Get(int SeqNum)
        {
            // The result is null both when no row matches and when the query throws, so callers
            // cannot tell the two cases apart from the return value.
            PriceChange returnValue = null;
            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnValue = new PriceChange(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnValue = null;
            }

            return returnValue;
        }
        // Loads a list of class objects by primary keys
        public static List<PriceChange> Get(List<int> SeqNum)
        {
            var returnValue = new List<PriceChange>();

            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause appends the IN condition for the given keys to the text after
                    // "WHERE ". Rows come back in whatever order the server returns them, and keys
                    // with no row are simply missing from the result.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new PriceChange(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the rows already read are discarded and an empty list is returned.
                returnValue = new List<PriceChange>();
            }
            return returnValue;
        }

        #endregion

        public void ResetFromCached()
        {
            // Restores every property, including SeqNum and the audit fields, to the values last
            // loaded, copied or saved, which discards unsaved edits. After this, Save finds no
            // changed columns.
            Date = _date;
            Time = _time;
            Authorization = _authorization;
            PR_Code = _pR_Code;
            Roll_Num = _roll_Num;
            OrigPrice = _origPrice;
            NewPrice = _newPrice;
            Inv_Num = _inv_Num;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    // Delete does not check ExistsInDatabase; with SeqNum 0 it still runs the
                    // statement, matching WHERE [SeqNum]=0.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[PriceChange] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        var result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        operationResponseList.AddResult("Delete", result);
                        // PostDelete runs whether or not the delete succeeded, after the result
                        // has been added to the list.
                        PostDelete(operationResponseList);
                        if (!result.IsError)
                        {
                            // After a successful delete, the key and audit fields and their cached
                            // copies go back to their defaults, so ExistsInDatabase becomes false
                            // and a later Save would insert the remaining data as a new row.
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
                // Exceptions are added under "Delete" on the list created at the start, so the
                // method always returns a non-null list.
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }

        public override string ToString()
        {
            // This returns the fixed text "PriceChange", not the key; DefaultFriendlyIdentity
            // gives the SeqNum.
            return "PriceChange";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum, so any two unsaved objects, both with SeqNum 0, are
            // equal even if all their data differs.
            return obj != null && obj is PriceChange && ((PriceChange)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum to stay consistent with Equals. Because Save on an insert
            // and a successful Delete both change SeqNum, an object kept in a hash-based set or
            // dictionary across those calls will have a different hash afterwards.
            return SeqNum.GetHashCode();
        }
    }
}
