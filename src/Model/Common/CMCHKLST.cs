/*
 * Maps one row of the dbo CMCHKLST table to an object and reads, inserts, updates and deletes that
 * row on SQL Server. Each column value is held twice: once in a public property and once in a
 * private field that keeps the value last read from the database. Save compares the two to build
 * an UPDATE that lists only the changed columns, and ResetFromCached copies the fields back over
 * the properties. Rows are loaded through Init, which the reader constructor, Refresh and Get all
 * use. Save and Delete validate first unless told to skip it, and they log exceptions and return
 * them in an OperationResponseList instead of throwing.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Zenlavo.Model.Common
{
    public class CMCHKLST : AbstractModel
    {
        private static readonly NLog.Logger LOG = LogManager.GetCurrentClassLogger();
        public static readonly string TABLE = "CMCHKLST";
        public static readonly string CN_ListID = "ListID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Item = "Item";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #region Column Widths
        /// <summary>
        /// CREATEDBY_SIZE, EDITEDBY_SIZE and ITEM_SIZE set the VarChar parameter lengths that Save
        /// passes for those three columns.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int ITEM_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        /// <summary>
        /// Init reads columns by position 0 to 11, so the order of this SELECT list must match it
        /// exactly. The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) reads
        /// without shared locks, so a read may see data from transactions that have not committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [CMCHKLST].[ListID],[CMCHKLST].[DateCreated],[CMCHKLST].[CreatedBy],[CMCHKLST].[DateEdited],[CMCHKLST].[EditedBy],[CMCHKLST].[Status],[CMCHKLST].[Item],[CMCHKLST].[RelatedTable],[CMCHKLST].[InsertedBy],[CMCHKLST].[InsertedDateTime],[CMCHKLST].[LastChangedBy],[CMCHKLST].[LastChangedDateTime] FROM [dbo].[CMCHKLST] WITH(NOLOCK) ";
        /// <summary>
        /// These fields hold the values as last loaded by Init, or as set by a constructor or
        /// Delete. Save compares the properties against them to find changes, and ResetFromCached
        /// restores them.
        /// </summary>
        private int _listID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private bool _status;
        private string _item;
        private byte _relatedTable;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Each property and its cached field get the same empty value, so a new object starts with
        /// no pending changes. ListID 0 marks it as not yet stored, which makes Save insert it.
        /// </summary>
        public CMCHKLST() : base()
        {
            ListID = _listID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            Status = _status = false;
            Item = _item = "";
            RelatedTable = _relatedTable = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(isDefaultConstructor: true);
        }
        /// <summary>
        /// With clearPrimaryKey true (the default), ListID stays 0, so Save inserts the copy as a
        /// new row; with false the key is kept and Save updates the source's row. The source's
        /// current property values, not its cached fields, become both the properties and the
        /// cached fields of the copy. A null source leaves the object as the default constructor
        /// made it.
        /// </summary>
        public CMCHKLST(CMCHKLST cmchklst, bool clearPrimaryKey = true) : this()
        {
            if (cmchklst != null)
            {
                if (!clearPrimaryKey)
                {
                    ListID = _listID = cmchklst.ListID;
                }
                DateCreated = _dateCreated = cmchklst.DateCreated;
                CreatedBy = _createdBy = cmchklst.CreatedBy;
                DateEdited = _dateEdited = cmchklst.DateEdited;
                EditedBy = _editedBy = cmchklst.EditedBy;
                Status = _status = cmchklst.Status;
                Item = _item = cmchklst.Item;
                RelatedTable = _relatedTable = cmchklst.RelatedTable;
                InsertedBy = _insertedBy = cmchklst.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmchklst.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmchklst.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmchklst.LastChangedDateTime;
                AddOnInit(isDefaultConstructor: false);
            }
        }
        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY order.
        /// AddOnInit runs twice: first with true through this(), then with false.
        /// </summary>
        internal CMCHKLST(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(isDefaultConstructor: false);
        }
        /// <summary>
        /// Only the properties are copied, not the cached fields, so the merged values become
        /// pending changes that the next Save writes to this object's own row. ListID is not
        /// copied. The four audit properties are copied as well, but Save never writes them.
        /// AddOnInit runs even when the source is null.
        /// </summary>
        public void Merge(CMCHKLST cmchklst)
        {
            if (cmchklst != null)
            {
                DateCreated = cmchklst.DateCreated;
                CreatedBy = cmchklst.CreatedBy;
                DateEdited = cmchklst.DateEdited;
                EditedBy = cmchklst.EditedBy;
                Status = cmchklst.Status;
                Item = cmchklst.Item;
                RelatedTable = cmchklst.RelatedTable;
                InsertedBy = cmchklst.InsertedBy;
                InsertedDateTime = cmchklst.InsertedDateTime;
                LastChangedBy = cmchklst.LastChangedBy;
                LastChangedDateTime = cmchklst.LastChangedDateTime;
            }
            AddOnInit(isDefaultConstructor: false);
        }
        public int ListID { get; internal set; }
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        public bool Status { get; set; }
        public string Item { get; set; }
        public byte RelatedTable { get; set; }
        /// <summary>
        /// Save never writes these four columns; they are filled only from reads.
        /// LastChangedDateTime also acts as the concurrency check in Save's UPDATE.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Existence depends only on ListID being non-zero. The database is not checked, so a row
        /// deleted by someone else still counts as existing here.
        /// </summary>
        public override bool ExistsInDatabase => ListID != 0;
        public override bool IsInsert => !ExistsInDatabase;
        public override string DefaultFriendlyIdentity { get { return ListID.ToString(); } }
        public override string DefaultFriendlyName => TABLE;
        /// <summary>
        /// Save chooses UPDATE or INSERT from ExistsInDatabase. PreSave runs before validation, so
        /// the validator sees the new edit stamps. A validation error stops the SQL and also skips
        /// PostSave. After a successful write, Refresh reloads the row.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // firstColumn decides whether a comma goes before each SET clause, and
                            // anyChange keeps the command from running when nothing differs. For
                            // example, if only Status and Item changed, the command becomes
                            // "UPDATE [dbo].[CMCHKLST] SET [Status]=@Status,[Item]=@Item WHERE
                            // [ListID]=@ListID AND ...".
                            bool firstColumn = true;
                            bool anyChange = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[CMCHKLST] SET ";
                            if (DateCreated != _dateCreated) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated); anyChange = true; firstColumn = false; }
                            if (CreatedBy != _createdBy) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[CreatedBy]=@CreatedBy"; SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy)); anyChange = true; firstColumn = false; }
                            if (DateEdited != _dateEdited) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[DateEdited]=@DateEdited"; SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited); anyChange = true; firstColumn = false; }
                            if (EditedBy != _editedBy) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[EditedBy]=@EditedBy"; SqlHelper.AddWithValue(sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy)); anyChange = true; firstColumn = false; }
                            if (Status != _status) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Status]=@Status"; SqlHelper.AddWithValue(sqlCommand, "@Status", Status); anyChange = true; firstColumn = false; }
                            if (Item != _item) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Item]=@Item"; SqlHelper.AddWithValue(sqlCommand, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item)); anyChange = true; firstColumn = false; }
                            if (RelatedTable != _relatedTable) { sqlCommand.CommandText += (firstColumn ? "" : ",") + "[RelatedTable]=@RelatedTable"; SqlHelper.AddWithValue(sqlCommand, "@RelatedTable", RelatedTable); anyChange = true; firstColumn = false; }
                            // The row matches only if LastChangedDateTime still equals the value
                            // last read. A null value needs IS NULL because "=" never matches NULL
                            // in SQL. If the stored value has changed, no row is updated; the 1
                            // passed below is the expected row count.
                            sqlCommand.CommandText += " WHERE [ListID]=@ListID ";
                            SqlHelper.AddWithValue(sqlCommand, "@ListID", ListID);
                            if (!LastChangedDateTime.HasValue) { sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL"; } else { sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value); }
                            // With no changed columns, no SQL runs and no "Save" result is added,
                            // but PostSave is still called.
                            if (anyChange)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads both the properties and the cached fields
                                    // from the database, including LastChangedDateTime, so the
                                    // next update checks against the stored value. Its boolean
                                    // result is not checked here.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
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
                            // ListID is omitted because its value comes back from
                            // ExecuteInsertWithIdentityWithErrorReporting. The four audit columns
                            // are also left out of the INSERT.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[CMCHKLST] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[Item],[RelatedTable]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@Item,@RelatedTable)";
                            SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                            SqlHelper.AddWithValue(sqlCommand, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
                            SqlHelper.AddWithValue(sqlCommand, "@RelatedTable", RelatedTable);
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The identity must be set before Refresh, because Refresh looks
                                // up the row by ListID.
                                ListID = sqlResponse.Identity;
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
                // If an exception is thrown before operationResponseList is assigned, it is still
                // null here, so one is created to carry the error.
                if (operationResponseList == null)
                {
                    // The operation recorded in the response follows ExistsInDatabase at the
                    // moment the exception is caught.
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }
        /// <summary>
        /// Reloads the row by ListID and returns true only if a row was found. If there is no row
        /// (for example ListID 0), or an exception is caught and logged, it returns false; when no
        /// row is found the object stays unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [ListID]=@ListID";
                    SqlHelper.AddWithValue(sqlCommand, "@ListID", ListID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            Init(sqlDataReader);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns null both when no row has this ListID and when an exception occurs. The
        /// exception is only logged, so callers cannot tell the two cases apart.
        /// </summary>
        public static CMCHKLST Get(int ListID)
        {
            CMCHKLST cMCHKLST = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [ListID]=@ListID";
                    SqlHelper.AddWithValue(sqlCommand, "@ListID", ListID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            cMCHKLST = new CMCHKLST(sqlDataReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                cMCHKLST = null;
            }
            return cMCHKLST;
        }
        /// <summary>
        /// AddSqlInClause appends the IN condition on ListID to the trailing "WHERE ". Rows come
        /// back in database order, not list order, and ids with no row are simply absent. Any
        /// exception discards the rows read so far and returns an empty list.
        /// </summary>
        public static List<CMCHKLST> Get(List<int> ListID)
        {
            List<CMCHKLST> list = new List<CMCHKLST>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[ListID]", ListID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlDataReader.Read())
                        {
                            list.Add(new CMCHKLST(sqlDataReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<CMCHKLST>();
            }
            return list;
        }
        /// <summary>
        /// Discards unsaved edits, including any change to ListID, by copying each cached field
        /// back into its property.
        /// </summary>
        public void ResetFromCached()
        {
            ListID = _listID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            Item = _item;
            RelatedTable = _relatedTable;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Unlike Save, no PreSave step runs. The DELETE matches on ListID alone, with no
        /// LastChangedDateTime check. PostDelete is called whether or not the SQL succeeded. On
        /// success only the key and the audit values are cleared; the other columns stay, so
        /// ExistsInDatabase becomes false and a later Save would insert them as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[CMCHKLST] WHERE [ListID]=@ListID";
                        SqlHelper.AddWithValue(sqlCommand, "@ListID", ListID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        operationResponseList.AddResult("Delete", sqlResponse);
                        PostDelete(operationResponseList);
                        if (!sqlResponse.IsError)
                        {
                            ListID = _listID = 0;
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
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }
        /// <summary>
        /// Returns the table name for every instance, not anything that identifies the row.
        /// </summary>
        public override string ToString()
        {
            return "CMCHKLST";
        }
        /// <summary>
        /// Equality uses only ListID, so any two unsaved objects (both with ListID 0) are equal.
        /// Saving one of them changes its ListID and therefore its hash code, which matters if it
        /// is held in a hash-based collection.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is CMCHKLST)
            {
                return ((CMCHKLST)obj).ListID == ListID;
            }
            return false;
        }
        public override int GetHashCode()
        {
            return ListID.GetHashCode();
        }
        /// <summary>
        /// Every save stamps EditedBy with the logged-on user and DateEdited with the current date.
        /// For a row not yet stored, the same values also go into CreatedBy and DateCreated, so on
        /// insert the created and edited stamps are identical.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }
        /// <summary>
        /// Sets each property and its cached field from the same column, so right after loading
        /// Save finds nothing to update. Columns are read by position in BASE_QUERY order.
        /// GetInt32, GetString and GetByte throw on a database NULL, so every column except 9 and
        /// 11 must hold a value.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            ListID = _listID = rs.GetInt32(0);
            // Both date columns are read as strings and parsed by Date.DateFromString.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // Status is read as a byte and converted to bool by ConvertType, which is given false
            // as its fallback value.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            Item = _item = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            RelatedTable = _relatedTable = rs.GetByte(7);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }
    }
}
