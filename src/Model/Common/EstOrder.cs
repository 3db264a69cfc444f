/*
 * Maps one row of the EstOrder table to an object and runs its reads, inserts, updates and deletes
 * against SQL Server. Each column has a public property plus a private cached copy. Loading from a
 * reader sets both, while callers change only the properties. Save compares each property with its
 * cache to pick the columns of an UPDATE, guarded by the row's LastChangedDateTime, or runs an
 * INSERT when SeqNum is 0. It then calls Refresh to reload properties and caches from the row.
 * ResetFromCached drops unsaved edits, and Delete clears the key so the object reads as new again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class EstOrder : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EstOrder).FullName);

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName; the CN_ constants below hold the
        /// column names of that table.
        /// </summary>
        public static readonly string TABLE = "EstOrder";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_EstimateNum = "EstimateNum";
        public static readonly string CN_InvoiceNum = "InvoiceNum";
        public static readonly string CN_ExportDate = "ExportDate";
        public static readonly string CN_SourceID = "SourceID";
        public static readonly string CN_DestinationID = "DestinationID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// ESTIMATENUM_SIZE and INVOICENUM_SIZE set the VarChar parameter lengths that Save passes
        /// for those two columns.
        /// </summary>
        public static readonly int ESTIMATENUM_SIZE = 8;
        public static readonly int INVOICENUM_SIZE = 8;
        public static readonly int EXPORTDATE_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column list is in the order Init reads by ordinal (0 = SeqNum through 9 =
        /// LastChangedDateTime), so any change here must be mirrored in Init. The query ends in a
        /// space so callers can append a WHERE clause directly, and the NOLOCK hint reads without
        /// taking shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EstOrder].[SeqNum],[EstOrder].[EstimateNum],[EstOrder].[InvoiceNum],[EstOrder].[ExportDate],[EstOrder].[SourceID],[EstOrder].[DestinationID],[EstOrder].[InsertedBy],[EstOrder].[InsertedDateTime],[EstOrder].[LastChangedBy],[EstOrder].[LastChangedDateTime] FROM [dbo].[EstOrder] WITH(NOLOCK) ";

        // -- Instance Variables --
        private int _seqNum;
        /// <summary>
        /// Cached column values, as last loaded or as set by a constructor. Save's UPDATE writes
        /// only the columns whose property differs from its cache, and ResetFromCached copies these
        /// values back.
        /// </summary>
        private string _estimateNum;
        private string _invoiceNum;
        private Date _exportDate;
        private int _sourceID;
        private int _destinationID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts every property and its cache at 0, empty string or null, so SeqNum is 0 and the
        /// object counts as not yet in the database. The other constructors run this first.
        /// </summary>
        public EstOrder()
        { 
            SeqNum = _seqNum = 0; 
            EstimateNum = _estimateNum = "";
            InvoiceNum = _invoiceNum = "";
            ExportDate = _exportDate = null;
            SourceID = _sourceID = 0;
            DestinationID = _destinationID = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both properties and caches. With the default
        /// clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a new row. A null
        /// source leaves the defaults set by this().
        /// </summary>
        public EstOrder(EstOrder estorder, bool clearPrimaryKey=true) : this()
        {
            if (estorder != null)
            {
                // Keeping the key makes the copy Equal to the source and turns its Save into an
                // UPDATE of the same row. Because the caches match, that UPDATE sends no SQL until
                // a property changes.
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = estorder.SeqNum;
                EstimateNum = _estimateNum = estorder.EstimateNum;
                InvoiceNum = _invoiceNum = estorder.InvoiceNum;
                ExportDate = _exportDate = estorder.ExportDate;
                SourceID = _sourceID = estorder.SourceID;
                DestinationID = _destinationID = estorder.DestinationID;
                InsertedBy = _insertedBy = estorder.InsertedBy;
                InsertedDateTime = _insertedDateTime = estorder.InsertedDateTime;
                LastChangedBy = _lastChangedBy = estorder.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = estorder.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row, so the caller must already have called
        /// Read on a query shaped like BASE_QUERY.
        /// </summary>
        internal EstOrder(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position into both property and cache, so right after a load or Refresh
        /// no column counts as changed. GetString and GetInt32 throw on a NULL value; only the two
        /// datetime columns go through the nullable helper.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            EstimateNum = _estimateNum = rs.GetString(1).EvalStringIgnoreTab();
            InvoiceNum = _invoiceNum = rs.GetString(2).EvalStringIgnoreTab();
            // ExportDate is read as a string column and parsed with Date.DateFromString.
            ExportDate = _exportDate = Date.DateFromString(rs.GetString(3));
            SourceID = _sourceID = rs.GetInt32(4);
            DestinationID = _destinationID = rs.GetInt32(5);
            InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies all fields from the passed estorder, EXCEPT the key field(s)!
        /// </summary>
        /// <param name="estorder">The estorder to copy fields from</param>
        public void Merge(EstOrder estorder)
        {
            // Unlike the copy constructor, this sets only the properties and leaves the caches
            // alone, so each merged value that differs from the loaded one is written by the next
            // Save. For example, loading InvoiceNum "A1" and merging one with "B2" makes Save emit
            // SET [InvoiceNum]=@InvoiceNum. The merged LastChangedDateTime also becomes the value
            // Save's concurrency guard compares against.
            if (estorder != null)
            {
                EstimateNum = estorder.EstimateNum;
                InvoiceNum = estorder.InvoiceNum;
                ExportDate = estorder.ExportDate;
                SourceID = estorder.SourceID;
                DestinationID = estorder.DestinationID;
                InsertedBy = estorder.InsertedBy;
                InsertedDateTime = estorder.InsertedDateTime;
                LastChangedBy = estorder.LastChangedBy;
                LastChangedDateTime = estorder.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        // -- Instance Properties -- 
        public int SeqNum { get; internal set; }
        public string EstimateNum { get; set; }
        public string InvoiceNum { get; set; }
        public Date ExportDate { get; set; }
        public int SourceID { get; set; }
        public int DestinationID { get; set; }
        /// <summary>
        /// Outside the assembly the audit properties are read-only. No statement in Save writes
        /// them; they change here only through constructors, Init, Merge and Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // -- Instance Calculated Properties --
        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 marks an unsaved row, and Save uses this to choose between INSERT and
            // UPDATE.
            get { return SeqNum != 0; }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        // -- Instance Methods --

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList errorList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // UPDATE
                        errorList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and receives errorList. If errorList
                        // reports an error after these steps, no SQL runs and PostSave is not
                        // called.
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            errorList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!errorList.IsError)
                        {
                            bool first = true;
                            bool needUpdate = false;
                            // Starts the SET list; each changed column appends its assignment,
                            // with a leading comma after the first. For example, with only
                            // InvoiceNum and SourceID changed, the text becomes SET
                            // [InvoiceNum]=@InvoiceNum,[SourceID]=@SourceID.
                            cmd.CommandText = "UPDATE [dbo].[EstOrder] SET ";
                            if (EstimateNum != _estimateNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EstimateNum]=@EstimateNum";
                                SqlHelper.AddWithValue(cmd, "@EstimateNum", SqlDbType.VarChar, ESTIMATENUM_SIZE, EvalSqlString(false, true, EstimateNum));
                                needUpdate = true;
                                first = false;
                            }
                            if (InvoiceNum != _invoiceNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InvoiceNum]=@InvoiceNum";
                                SqlHelper.AddWithValue(cmd, "@InvoiceNum", SqlDbType.VarChar, INVOICENUM_SIZE, EvalSqlString(false, true, InvoiceNum));
                                needUpdate = true;
                                first = false;
                            }
                            if (ExportDate != _exportDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ExportDate]=@ExportDate";
                                SqlHelper.AddWithValue(cmd, "@ExportDate", ExportDate);
                                needUpdate = true;
                                first = false;
                            }
                            if (SourceID != _sourceID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SourceID]=@SourceID";
                                SqlHelper.AddWithValue(cmd, "@SourceID", SourceID);
                                needUpdate = true;
                                first = false;
                            }
                            if (DestinationID != _destinationID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DestinationID]=@DestinationID";
                                SqlHelper.AddWithValue(cmd, "@DestinationID", DestinationID);
                                needUpdate = true;
                                first = false;
                            }
                            // The WHERE clause is built even when no column changed, but the
                            // command runs only when needUpdate is set.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row is updated only if its LastChangedDateTime still equals the
                            // value loaded into this object. A null needs IS NULL because = never
                            // matches NULL in SQL. If another writer changed the row in between,
                            // no row matches.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            if (needUpdate)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errorList.AddResult("Save", response);

                                // Do a refresh
                                if (!response.IsError)
                                {
                                    // Refresh reloads caches and audit columns, so the next Save
                                    // compares against the stored values and uses the new
                                    // LastChangedDateTime in its guard.
                                    Refresh();
                                }
                            }
                            // PostSave still runs when no column changed and no SQL was sent.
                            PostSave(errorList, skipValidation);
                        }
                    }
                    else
                    {
                        // INSERT
                        errorList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            errorList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!errorList.IsError)
                        {
                            // Only the five editable columns are sent. SeqNum comes back from the
                            // insert helper as the identity, and the audit columns are read back
                            // by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[EstOrder] ([EstimateNum],[InvoiceNum],[ExportDate],[SourceID],[DestinationID]) VALUES (@EstimateNum,@InvoiceNum,@ExportDate,@SourceID,@DestinationID)";
                            SqlHelper.AddWithValue(cmd, "@EstimateNum", SqlDbType.VarChar, ESTIMATENUM_SIZE, EvalSqlString(false, true, EstimateNum));
                            SqlHelper.AddWithValue(cmd, "@InvoiceNum", SqlDbType.VarChar, INVOICENUM_SIZE, EvalSqlString(false, true, InvoiceNum));
                            SqlHelper.AddWithValue(cmd, "@ExportDate", ExportDate);
                            SqlHelper.AddWithValue(cmd, "@SourceID", SourceID);
                            SqlHelper.AddWithValue(cmd, "@DestinationID", DestinationID);

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            errorList.AddResult("Save", response);
                            // Do a refresh
                            if (!response.IsError)
                            {
                                // The new key must be set before Refresh, which selects by SeqNum.
                                // It also makes ExistsInDatabase true, so a later Save updates the
                                // row instead of inserting again.
                                this.SeqNum = response.Identity;

                                Refresh();
                            }
                            PostSave(errorList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If an exception comes before errorList is assigned, a list is created here to
                // carry it.
                if (errorList == null) errorList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                errorList.AddResult("Save", ex);
            }
            return errorList;
        }

        /// <summary>
        /// Reloads this row by SeqNum, overwriting both properties and caches, so unsaved edits are
        /// lost. Returns false when no row has that key or when the query throws; exceptions are
        /// logged, not rethrown.
        /// </summary>
        public override bool Refresh()
        {
            bool ok = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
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

        // -- Static methods --

        public static EstOrder Get(int SeqNum)
        {
            // Returns null both when no row has the key and when the query fails; only the log
            // tells the two cases apart.
            EstOrder result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            result = new EstOrder(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Loads the listed keys through an IN clause that SqlHelper.AddSqlInClause appends after
        /// WHERE. With no ORDER BY, rows come back in the database's order, not the list's. Any
        /// failure yields an empty list rather than a partial one.
        /// </summary>
        public static List<EstOrder> Get(List<int> SeqNum)
        {
            List<EstOrder> result = new List<EstOrder>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            result.Add(new EstOrder(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<EstOrder>();
            }
            return result;
        }
        /// <summary>
        /// Restores the values last loaded or set by a constructor, discarding edits and merges.
        /// These are the same values Save uses as its baseline.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            EstimateNum = _estimateNum;
            InvoiceNum = _invoiceNum;
            ExportDate = _exportDate;
            SourceID = _sourceID;
            DestinationID = _destinationID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList errorList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // When validation runs and fails, the method returns errorList without
                    // deleting and without calling PostDelete.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        errorList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!errorList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EstOrder] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        errorList.AddResult("Delete", response);

                        // PostDelete is called after the statement runs, whether or not it
                        // reported an error.
                        PostDelete(errorList);

                        // Destroy the values, if necessary
                        if (!response.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false. Saving this object
                            // again then inserts a new row with the kept EstimateNum, InvoiceNum
                            // and other editable values.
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
                errorList.AddResult("Delete", ex);
            }
            return errorList;
        }

        public override string ToString()
        {
            return "EstOrder";
        }

        public override bool Equals(Object obj)
        {
            // Identity is by SeqNum alone, so any two unsaved instances, both with SeqNum 0, are
            // equal. A copy made with clearPrimaryKey false also equals its source.
            return ((obj != null) && (obj is EstOrder) && (((EstOrder)obj).SeqNum == SeqNum));

        }

        /// <summary>
        /// Matches Equals by hashing only SeqNum. Save and Delete change SeqNum, so an instance
        /// held as a hash key changes its hash after those calls.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
