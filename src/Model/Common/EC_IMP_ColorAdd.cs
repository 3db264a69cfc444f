/*
 * Maps rows of the EC_IMP_ColorAdd SQL Server table to a model object and handles creating,
 * dropping, bulk-filling, loading, saving and deleting them. Each instance holds two copies of
 * every column: public properties that callers edit, and private cached fields that mirror the
 * last values read from or written to the database. Save compares the two to build an UPDATE of
 * only the changed columns, or INSERTs when SeqNum is 0, then calls Refresh so both copies match
 * the stored row again. The Get methods and Refresh share BASE_QUERY, whose column order is the
 * same order Init reads by ordinal. GenerateRecords fills the table in one set-based INSERT from
 * other tables, without going through model instances.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public class EC_IMP_ColorAdd: AbstractModel
    {
        #region Schema

        /// <summary>
        /// Table and column names used to build SQL text; TABLE is also used by DropTable and
        /// returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "EC_IMP_ColorAdd";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PIDColorNum = "PIDColorNum";
        public static readonly string CN_DroppedDate = "DroppedDate";
        public static readonly string CN_EC832ColorSeqNum = "EC832ColorSeqNum";
        public static readonly string CN_InActiveDate = "InActiveDate";
        public static readonly string CN_ColorNum = "ColorNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These widths match the VARCHAR sizes in CreateTable; the two date columns are stored as
        /// 9-character strings, not as DATETIME.
        /// </summary>
        public static readonly int PIDCOLORNUM_SIZE = 80;
        public static readonly int DROPPEDDATE_SIZE = 9;
        public static readonly int INACTIVEDATE_SIZE = 9;
        public static readonly int COLORNUM_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Cached Fields

        /// <summary>
        /// Cached copies of the stored row; Save detects changed columns by comparing each property
        /// with its cached field, so these must only be set when the database and the object are
        /// known to agree.
        /// </summary>
        private int _seqNum;
        private string _pIDColorNum;
        private Date _droppedDate;
        private int _eC832ColorSeqNum;
        private Date _inActiveDate;
        private string _colorNum;
        private int _colorSeqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates the table and indexes. Based on schema at time code in generated.
        /// </summary>
        public static void CreateTable()
        {
            // CREATE TABLE fails if the table already exists, so call DropTable first when
            // rebuilding.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // SeqNum is an IDENTITY starting at 1, which is why SeqNum 0 in the model means
                // "not yet stored". Columns without a DEFAULT (PIDColorNum, DroppedDate,
                // EC832ColorSeqNum) must be supplied on every insert; the audit columns fall back
                // to empty strings and the UTC time.
                command.CommandText = @"CREATE TABLE EC_IMP_ColorAdd (
                [SeqNum] INT NOT NULL IDENTITY(1,1),
                [PIDColorNum] VARCHAR(80) NOT NULL,
                [DroppedDate] VARCHAR(9) NOT NULL,
                [EC832ColorSeqNum] INT NOT NULL,
                [InActiveDate] VARCHAR(9) NOT NULL DEFAULT(''),
                [ColorNum] VARCHAR(80) NOT NULL DEFAULT(''),
                [ColorSeqNum] INT NOT NULL DEFAULT(0),
                [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''),
                [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()),
                [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''),
                [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())
                );";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Drops the table  Won't return error if table does not exist.
        /// </summary>
        public static void DropTable()
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // The OBJECT_ID check makes this a no-op when the table is missing, so it can run
                // before CreateTable on a fresh database.
                command.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Generated Methods

        /// <summary>
        /// Generates records based on the provided key values.
        /// </summary>
        public static void GenerateRecords(int dlSeqNum, int prdSeqNum)
        {
            // Copies rows into this table in a single statement on the server; no model objects
            // are created and the inserted rows are not returned.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Each EC_832Color row (A) for the given @DlSeqNum is joined to Sku by SKU and
                // then to ColorAdd (B) by ColorSeqNum. Because the WHERE clause tests
                // B.[PriceListSeqNum], only rows that found a ColorAdd match with that @PrdSeqNum
                // are kept, and of those only ones whose color number or dropped/inactive date
                // differ. The audit columns take their table defaults.
                command.CommandText = @"INSERT INTO dbo.EC_IMP_COLORADD (
    [PIDColorNum],
    [DroppedDate],
    [EC832ColorSeqNum],
    [InActiveDate],
    [ColorNum],
    [ColorSeqNum]
)
SELECT
    A.[Pid_ColorNum], 
    A.[DroppedDate],  
    A.[SeqNum],
    B.[InActiveDate],
    B.[ColorNum],
    B.[ColorSeqNum]
FROM
    EC_832Color A WITH(NOLOCK)
    LEFT OUTER JOIN Sku C WITH(NOLOCK) ON (C.[SKU] = A.[SKU])
    LEFT OUTER JOIN ColorAdd B WITH(NOLOCK) ON (B.[ColorSeqNum] = C.[ColorSeqNum])
WHERE 
    A.[ProdSeqNum] = @DlSeqNum
    AND B.[PriceListSeqNum] = @PrdSeqNum
    AND (A.[Pid_ColorNum] <> B.[ColorNum] OR A.[DroppedDate] <> B.[InActiveDate])
";

                // dlSeqNum is compared with EC_832Color.ProdSeqNum and prdSeqNum with
                // ColorAdd.PriceListSeqNum, as the SQL text above shows.
                command.AddWithValue("@DlSeqNum", dlSeqNum);
                command.AddWithValue("@PrdSeqNum", prdSeqNum);
            
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new non-persistent instance of the EC_IMP_ColorAdd class.
        /// </summary>
        public EC_IMP_ColorAdd()
        {
            // Property and cached field get the same default, so a fresh instance has no pending
            // changes and, with SeqNum 0, is treated as an insert.
            SeqNum = _seqNum = 0;
            PIDColorNum = _pIDColorNum = "";
            DroppedDate = _droppedDate = null;
            EC832ColorSeqNum = _eC832ColorSeqNum = 0;
            InActiveDate = _inActiveDate = null;
            ColorNum = _colorNum = "";
            ColorSeqNum = _colorSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true); // here to avoid base calls to virtual method
        }

        /// <summary>
        /// Initializes a new instance of the EC_IMP_ColorAdd class, copying values from another instance.
        /// </summary>
        /// <param name="ec_imp_coloradd">EC_IMP_ColorAdd instance from which to copy values.</param>
        /// <param name="clearPrimaryKey">If true the copied model will NOT have the primary key and will be a candidate for insert if saved</param>
        public EC_IMP_ColorAdd(EC_IMP_ColorAdd ec_imp_coloradd, bool clearPrimaryKey=true):this()
        {
            // A null source leaves the defaults from the chained constructor in place and skips
            // the second AddOnInit call.
            if (ec_imp_coloradd != null)
            {
                // With the default clearPrimaryKey true, SeqNum stays 0 so ExistsInDatabase is
                // false and Save will INSERT a new row with the copied values.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_imp_coloradd.SeqNum;
                }
                // Copying into the cached fields as well means the copy starts with no pending
                // changes relative to the source's values.
                PIDColorNum = _pIDColorNum = ec_imp_coloradd.PIDColorNum;
                DroppedDate = _droppedDate = ec_imp_coloradd.DroppedDate;
                EC832ColorSeqNum = _eC832ColorSeqNum = ec_imp_coloradd.EC832ColorSeqNum;
                InActiveDate = _inActiveDate = ec_imp_coloradd.InActiveDate;
                ColorNum = _colorNum = ec_imp_coloradd.ColorNum;
                ColorSeqNum = _colorSeqNum = ec_imp_coloradd.ColorSeqNum;
                InsertedBy = _insertedBy = ec_imp_coloradd.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_imp_coloradd.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_imp_coloradd.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_imp_coloradd.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Initializes a new instance of the EC_IMP_ColorAdd class for internal use by the Db package only
        /// </summary>
        /// <param name="rs">Db package provides open SqlDataReader</param>
        internal EC_IMP_ColorAdd(SqlDataReader rs): this()
        {
            // The reader must already be positioned on a row by the caller's Read call; Get and
            // the list Get do that before constructing.
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Loads both properties and cached fields from the current reader row, discarding any
        /// unsaved edits. Ordinals 0 to 10 rely on BASE_QUERY listing the columns in exactly this
        /// order; reordering either one breaks the mapping.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The string columns read with GetString are NOT NULL in the schema; only the two
            // DATETIME NULL columns go through the nullable helper.
            SeqNum = _seqNum = rs.GetInt32(0);
            PIDColorNum = _pIDColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // The date columns are VARCHAR(9) in the table and are parsed from that text into Date
            // values here.
            DroppedDate = _droppedDate = Date.DateFromString(rs.GetString(2));
            EC832ColorSeqNum = _eC832ColorSeqNum = rs.GetInt32(3);
            InActiveDate = _inActiveDate = Date.DateFromString(rs.GetString(4));
            ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ColorSeqNum = _colorSeqNum = rs.GetInt32(6);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,10);
        }

        /// <summary>
        /// Merge values not made from saving back to cached copy of model
        /// </summary>
        /// <param name="ec_imp_coloradd">The model to merge into this model</param>
        public void Merge(EC_IMP_ColorAdd ec_imp_coloradd)
        {
            // Only the properties are overwritten, not the cached fields, so merged values that
            // differ from the cached ones are written by the next Save. SeqNum is not copied, so
            // this object keeps its own row identity.
            if (ec_imp_coloradd != null)
            {
                PIDColorNum = ec_imp_coloradd.PIDColorNum;
                DroppedDate = ec_imp_coloradd.DroppedDate;
                EC832ColorSeqNum = ec_imp_coloradd.EC832ColorSeqNum;
                InActiveDate = ec_imp_coloradd.InActiveDate;
                ColorNum = ec_imp_coloradd.ColorNum;
                ColorSeqNum = ec_imp_coloradd.ColorSeqNum;
                InsertedBy = ec_imp_coloradd.InsertedBy;
                InsertedDateTime = ec_imp_coloradd.InsertedDateTime;
                LastChangedBy = ec_imp_coloradd.LastChangedBy;
                LastChangedDateTime = ec_imp_coloradd.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            this.AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only within the assembly: by Init, the constructors, Save after an insert, and
        /// Delete.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }

        public string PIDColorNum
        {
            get;
            set;
        }

        public Date DroppedDate
        {
            get;
            set;
        }

        public int EC832ColorSeqNum
        {
            get;
            set;
        }

        public Date InActiveDate
        {
            get;
            set;
        }

        public string ColorNum
        {
            get;
            set;
        }

        public int ColorSeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// The audit properties have internal setters and are never written by Save; their values
        /// come from the table defaults or from the database through Refresh.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #endregion

        #region State Properties

        /// <summary>
        /// True if a record exists in the database associated with this model instance; otherwise false.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Relies on the IDENTITY column never producing 0; a new, copied-without-key or
                // deleted instance reports false.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Returns true if Save will call an SQL INSERT; flase for an SQL UPDATE
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // Save uses ExistsInDatabase directly, so this always matches the branch Save
                // takes.
                return !ExistsInDatabase;
            }
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// Exceptions caught in Save, Refresh, Get and Delete are logged here instead of being
        /// rethrown.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_ColorAdd).FullName);

        /// <summary>
        /// String Identity based on primary key(s)
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // for primary keys just return the simple numeric value
                return (SeqNum).ToString();
            }
        }

        /// <summary>
        /// String name or description of this category of model
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return (TABLE);
            }
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Save the record to the database. If in the database will update based on primary keys. If not in 
        /// the database will insert a new record.
        /// </summary>
        /// <returns>Operation response list, success if none of the operations failed</returns>
        public override OperationResponseList Save(bool skipValidation=false)
        {
            // Stays null until a branch creates it; the catch block handles an exception thrown
            // before that.
            OperationResponseList oplist = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // SeqNum decides between UPDATE and INSERT.
                    if (this.ExistsInDatabase)
                    {
                        oplist = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is what gets
                        // validated and saved.
                        this.PreSave(oplist, skipValidation);

                        // With skipValidation true no validator runs, and only PreSave can put an
                        // error into oplist.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            oplist.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // Any validation error stops here: no SQL runs and PostSave is not called.
                        if (!oplist.IsError)
                        {
                            // first controls the comma between SET items; dirty records whether
                            // any column was added.
                            bool first = true;
                            bool dirty = false;

                            command.CommandText = "UPDATE [dbo].[EC_IMP_ColorAdd] SET ";

                            // Each block adds a column only when the property differs from its
                            // cached value. For example, if only ColorNum and ColorSeqNum changed,
                            // the text becomes "UPDATE [dbo].[EC_IMP_ColorAdd] SET
                            // [ColorNum]=@ColorNum,[ColorSeqNum]=@ColorSeqNum WHERE ...".
                            if (PIDColorNum != _pIDColorNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[PIDColorNum]=@PIDColorNum";
                                // The parameter is declared as VARCHAR(80), matching the column
                                // width in CreateTable.
                                command.AddWithValue("@PIDColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, true, PIDColorNum));
                                dirty = true;
                                first = false;
                            }
                            if (DroppedDate != _droppedDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[DroppedDate]=@DroppedDate";
                                command.AddWithValue("@DroppedDate", DroppedDate);
                                dirty = true;
                                first = false;
                            }
                            if (EC832ColorSeqNum != _eC832ColorSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[EC832ColorSeqNum]=@EC832ColorSeqNum";
                                command.AddWithValue("@EC832ColorSeqNum", EC832ColorSeqNum);
                                dirty = true;
                                first = false;
                            }
                            if (InActiveDate != _inActiveDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[InActiveDate]=@InActiveDate";
                                command.AddWithValue("@InActiveDate", InActiveDate);
                                dirty = true;
                                first = false;
                            }
                            if (ColorNum != _colorNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ColorNum]=@ColorNum";
                                command.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, true, ColorNum));
                                dirty = true;
                                first = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                command.AddWithValue("@ColorSeqNum", ColorSeqNum);
                                dirty = true;
                                first = false;
                            }

                            // The row is matched by key and also by the LastChangedDateTime this
                            // object last read. If the stored value has changed since then, the
                            // WHERE clause matches no row.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            command.AddWithValue("@SeqNum", SeqNum);

                            // SQL equality never matches NULL, so a missing timestamp must be
                            // tested with IS NULL instead of a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                command.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the SET list is empty and the statement is
                            // not executed; PostSave still runs.
                            if (dirty)
                            {
                                // The argument 1 is passed to the helper with the statement; its
                                // result is recorded in oplist under "Save".
                                SqlResponse result = command.ExecuteUpdateWithErrorReporting(1);
                                oplist.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Database stored procedures may have inserted, entry fields. resync with database.
                                    Refresh();
                                }
                            }

                            this.PostSave(oplist, skipValidation);
                        }
                    }
                    else
                    {
                        oplist = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(oplist, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            oplist.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!oplist.IsError)
                        {
                            // All six data columns are always sent on insert, whether or not they
                            // changed; SeqNum and the audit columns are left to the table's
                            // IDENTITY and defaults.
                            command.CommandText = "INSERT INTO [dbo].[EC_IMP_ColorAdd] (" +
                                "[PIDColorNum],[DroppedDate],[EC832ColorSeqNum],[InActiveDate],[ColorNum],[ColorSeqNum]"+
                                ") VALUES (" +
                                "@PIDColorNum,@DroppedDate,@EC832ColorSeqNum,@InActiveDate,@ColorNum,@ColorSeqNum)";
                            command.AddWithValue("@PIDColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, true, PIDColorNum));
                            command.AddWithValue("@DroppedDate", DroppedDate);
                            command.AddWithValue("@EC832ColorSeqNum", EC832ColorSeqNum);
                            command.AddWithValue("@InActiveDate", InActiveDate);
                            command.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, true, ColorNum));
                            command.AddWithValue("@ColorSeqNum", ColorSeqNum);

                            SqlResponse result = command.ExecuteInsertWithIdentityWithErrorReporting();
                            oplist.AddResult("Save", result);

                            if (!result.IsError)
                            {
                                // The new identity value is stored before Refresh, since Refresh
                                // looks the row up by SeqNum; without it Refresh would query
                                // SeqNum 0.
                                this.SeqNum = result.Identity;

                                // Database stored procedures may have inserted, entry fields. resync with database.
                                this.Refresh();
                            }

                            this.PostSave(oplist, skipValidation);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LOG.Error(e);
                // Chooses the operation from the current key, so an exception thrown before either
                // branch ran is still reported as an Update or Insert.
                if (oplist == null) oplist = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                oplist.AddResult("Save",e);
            }
            return oplist;
        }

        /// <summary>
        /// Refresh the model's cached database fields. This will not account for fields changed in the model since the last save/refresh. Not updated with any associated records in joined tables.
        /// </summary>
        /// <returns>True if the record has been refreshed from the database.</returns>
        public override bool Refresh()
        {
            // Stays false when no row has this SeqNum, in which case the properties and cached
            // fields are left untouched.
            bool retVal = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // A database error is logged and reported only as false, the same result as a
                // missing row.
                LOG.Error(e);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// GetByPrimaryKeys: Requires that all fields in the primary key are provided in the indicated order as strongly typed parameters
        /// </summary>
        public static EC_IMP_ColorAdd Get(
            int SeqNum
        )
        {
            // Returns null both when no row matches and when the query throws, so callers cannot
            // tell the two apart.
            EC_IMP_ColorAdd ec_imp_coloradd = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ec_imp_coloradd = new EC_IMP_ColorAdd(rs);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LOG.Error(e);
                ec_imp_coloradd = null;
            }

            return ec_imp_coloradd;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the given list; the result is in reader order, not
        /// list order, and holds one object per row found.
        /// </summary>
        public static List<EC_IMP_ColorAdd> Get(List<int> SeqNum)
        {
            List<EC_IMP_ColorAdd> list = new List<EC_IMP_ColorAdd>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The text ends with "WHERE ", and AddSqlInClause is passed the "@Param"
                    // prefix and the column name for the condition that follows.
                    command.CommandText = BASE_QUERY + "WHERE ";
                    command.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new EC_IMP_ColorAdd(rs));
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LOG.Error(e);
                // On any error, rows already read are discarded and an empty list is returned,
                // just as when nothing matches.
                list = new List<EC_IMP_ColorAdd>();
            }
            return list;
        }

        /// <summary>
        /// Reset's this instance to the version found in the database.
        /// </summary>
        public void ResetFromCached()
        {
            // Discards unsaved edits by copying every cached field back into its property, SeqNum
            // included, so the object again matches its last load or save.
            SeqNum = _seqNum;
            PIDColorNum = _pIDColorNum;
            DroppedDate = _droppedDate;
            EC832ColorSeqNum = _eC832ColorSeqNum;
            InActiveDate = _inActiveDate;
            ColorNum = _colorNum;
            ColorSeqNum = _colorSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete the object from the database, compares using SeqNum
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation=false)
        {
            // Created before the try block, so the catch always has a list to add the exception
            // to.
            OperationResponseList oplist = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Unlike Save, no PreSave step runs before the delete.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        oplist.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!oplist.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[EC_IMP_ColorAdd] WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", SeqNum);
                        // With the IDENTITY(1,1) column from CreateTable no row has SeqNum 0, so
                        // deleting an unsaved instance matches no row.
                        SqlResponse result = command.ExecuteDeleteWithErrorReporting();
                        oplist.AddResult("Delete", result);

                        // Called whether or not the delete succeeded; it can inspect oplist to
                        // tell.
                        this.PostDelete(oplist);

                        if (!result.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save
                            // inserts the kept data values as a new row. The audit values are
                            // reset because they belonged to the deleted row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LOG.Error(e);
                oplist.AddResult("Delete",e);
            }
            return oplist;
        }
	    
        /// <summary>
        /// Default string behavior more for debugging aid
        /// </summary>
        public override string ToString()
        {
            // Returns the same text for every instance; use DefaultFriendlyIdentity to tell rows
            // apart.
            return "EC_IMP_ColorAdd";
        }

        /// <summary>
        /// Returns true if obj is an instance of the EC_IMP_ColorAdd class and if it is based on the same database record
        /// </summary>
        /// <param name="obj">System.Object instance of the model class.</param>
        /// <returns>True in the object is this type of model with the same primary key; otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses only SeqNum, so any two unsaved instances (both 0) are equal, and two
            // objects loaded from the same row are equal even if their edits differ.
            return obj != null && obj is EC_IMP_ColorAdd && ((EC_IMP_ColorAdd)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Return the model's hash code.
        /// </summary>
        /// <returns>The primary key as a hash code.</returns>
        public override int GetHashCode()
        {
            // Matches Equals. Because SeqNum changes on insert and delete, an instance put in a
            // hash-based collection before saving or deleting can no longer be found there
            // afterwards.
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by Refresh and both Get methods; the column order here is the ordinal order Init
        /// reads, and the trailing space lets callers append a WHERE clause. WITH(NOLOCK) reads
        /// without taking shared locks, so uncommitted data from other transactions can be
        /// returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_IMP_ColorAdd].[SeqNum],[EC_IMP_ColorAdd].[PIDColorNum],[EC_IMP_ColorAdd].[DroppedDate],[EC_IMP_ColorAdd].[EC832ColorSeqNum],[EC_IMP_ColorAdd].[InActiveDate],[EC_IMP_ColorAdd].[ColorNum],[EC_IMP_ColorAdd].[ColorSeqNum],[EC_IMP_ColorAdd].[InsertedBy],[EC_IMP_ColorAdd].[InsertedDateTime],[EC_IMP_ColorAdd].[LastChangedBy],[EC_IMP_ColorAdd].[LastChangedDateTime] FROM [dbo].[EC_IMP_ColorAdd] WITH(NOLOCK) ";
        #endregion
    } // end of EC_IMP_ColorAdd class
} // end of namespace Zenlavo.Model.Common
