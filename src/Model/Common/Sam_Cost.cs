/*
 * Maps one row of the dbo.Sam_Cost table to an object, and loads, inserts, updates and deletes
 * that row through SqlCommand objects taken from DbLogon. Each column is held twice: in a public
 * property that callers edit, and in a private cached field that holds the value last read from
 * the database or set at construction. Save uses ExistsInDatabase (a nonzero SeqNum) to choose
 * INSERT or UPDATE. For an UPDATE it writes only the properties that differ from their cached
 * fields, guarded by the stored LastChangedDateTime. After a successful write, Refresh rereads the
 * row through Init, which sets both properties and caches so the next Save starts from a matching
 * state.
 */
namespace Zenlavo.Model.Common
{
    using Zenlavo.Database;
    using Zenlavo.Model.Types;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;


    public class Sam_Cost : AbstractModel
    {

        #region Variables
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Sam_Cost).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "Sam_Cost";
        /// <summary>
        /// Column-name strings that match, in order, the columns selected by BASE_QUERY.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        public static readonly string CN_CostType = "CostType";
        public static readonly string CN_Cost = "Cost";
        public static readonly string CN_MinQty = "MinQty";
        public static readonly string CN_StartDate = "StartDate";
        public static readonly string CN_EndDate = "EndDate";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Cached copies of the column values. Save compares each editable property with its cached
        /// field to decide which columns go into an UPDATE. ResetFromCached copies them back into
        /// the properties.
        /// </summary>
        private int _seqNum;
        private int _prodSeqNum;
        private string _costType;
        private double _cost;
        private double _minQty;
        private Zenlavo.Model.Types.Date _startDate;
        private Zenlavo.Model.Types.Date _endDate;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constants

        /// <summary>
        /// Passed as the parameter size when CostType is sent as VarChar in both INSERT and UPDATE.
        /// </summary>
        public static readonly int COSTTYPE_SIZE = 1;
        public static readonly int STARTDATE_SIZE = 8;
        public static readonly int ENDDATE_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion
        #endregion

        #region Init and Helpers
        /// <summary>
        /// The other constructors chain to this one through this(), so every instance starts with
        /// SeqNum 0, empty strings and null dates before any values are copied or read in.
        /// </summary>
        public Sam_Cost()
        {

            SeqNum = _seqNum = 0;
            ProdSeqNum = _prodSeqNum = 0;
            CostType = _costType = "";
            Cost = _cost = 0.0;
            MinQty = _minQty = 0.0;
            StartDate = _startDate = null;
            EndDate = _endDate = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);

        }

        /// <summary>
        /// With clearPrimaryKey left at its default of true, SeqNum stays 0, so the copy reports
        /// ExistsInDatabase false and its first Save inserts a new row. Passing false keeps the
        /// source SeqNum, so Save updates the same row. A null source leaves the zeroed defaults
        /// from this().
        /// </summary>
        public Sam_Cost(Sam_Cost sam_cost, bool clearPrimaryKey = true)
            : this()
        {
            if (sam_cost != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = sam_cost.SeqNum;
                }
                ProdSeqNum = _prodSeqNum = sam_cost.ProdSeqNum;
                CostType = _costType = sam_cost.CostType;
                Cost = _cost = sam_cost.Cost;
                MinQty = _minQty = sam_cost.MinQty;
                StartDate = _startDate = sam_cost.StartDate;
                EndDate = _endDate = sam_cost.EndDate;
                InsertedBy = _insertedBy = sam_cost.InsertedBy;
                InsertedDateTime = _insertedDateTime = sam_cost.InsertedDateTime;
                LastChangedBy = _lastChangedBy = sam_cost.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = sam_cost.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The caller must already have called Read on the reader so that it sits on a row.
        /// Otherwise the ordinal reads in Init fail.
        /// </summary>
        internal Sam_Cost(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal 0 to 10, so the column order in BASE_QUERY must stay exactly in
        /// step with these indexes. Setting both property and cache here is what makes a freshly
        /// loaded or refreshed object show no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
            CostType = _costType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Cost = _cost = rs.GetDouble(3);
            MinQty = _minQty = rs.GetDouble(4);
            StartDate = _startDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
            EndDate = _endDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only. The cached fields keep their
        /// old values, so any merged value that differs from them is written by the next Save of an
        /// existing row.
        /// </summary>
        public void Merge(Sam_Cost sam_cost)
        {
            if (sam_cost != null)
            {

                ProdSeqNum = sam_cost.ProdSeqNum;
                CostType = sam_cost.CostType;
                Cost = sam_cost.Cost;
                MinQty = sam_cost.MinQty;
                StartDate = sam_cost.StartDate;
                EndDate = sam_cost.EndDate;
                InsertedBy = sam_cost.InsertedBy;
                InsertedDateTime = sam_cost.InsertedDateTime;
                LastChangedBy = sam_cost.LastChangedBy;
                LastChangedDateTime = sam_cost.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter is internal, so code outside the assembly cannot move an object onto another
        /// row. Save assigns it from the identity returned after an INSERT.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int ProdSeqNum { get; set; }
        public string CostType { get; set; }
        public double Cost { get; set; }
        public double MinQty { get; set; }
        public Zenlavo.Model.Types.Date StartDate { get; set; }
        public Zenlavo.Model.Types.Date EndDate { get; set; }
        /// <summary>
        /// Audit columns are only loaded from the database. Neither the INSERT nor the UPDATE in
        /// Save writes them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero is the marker for an object that has not been inserted. A successful Save sets
        /// SeqNum from the returned identity, and a successful Delete sets it back to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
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
            get
            {
                return Sam_Cost.TABLE;
            }
        }


        /// <summary>
        /// Returns the OperationResponseList rather than throwing. Exceptions are logged and added
        /// to it as a Save result. PreSave runs before validation and PostSave runs after the
        /// database step, but both run only when validation reported no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {


            OperationResponseList Operations = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The choice between UPDATE and INSERT rests only on SeqNum being nonzero.
                    if (this.ExistsInDatabase)
                    {
                        Operations = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(Operations, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            Operations.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation error skips the SQL, PostSave and Refresh, and returns the
                        // list holding the validation result.
                        if (Operations.IsError == false)
                        {

                            bool first = true;
                            bool somethingChanged = false;
                            // Only properties that differ from their cached fields go into the SET
                            // list. first stays true until the first column is added, so a comma is
                            // placed before every column except the first.
                            cmd.CommandText = "UPDATE [dbo].[Sam_Cost] SET ";
                            // Example: if only Cost and MinQty were edited, the text becomes
                            // "UPDATE [dbo].[Sam_Cost] SET [Cost]=@Cost,[MinQty]=@MinQty WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            if (this.ProdSeqNum != _prodSeqNum)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
                                somethingChanged = true;
                                first = false;
                            }

                            if (this.CostType != _costType)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[CostType]=@CostType";
                                SqlHelper.AddWithValue(cmd, "@CostType", System.Data.SqlDbType.VarChar, Sam_Cost.COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CostType));
                                somethingChanged = true;
                                first = false;
                            }

                            if (this.Cost != _cost)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", this.Cost);
                                somethingChanged = true;
                                first = false;
                            }

                            if (this.MinQty != _minQty)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[MinQty]=@MinQty";
                                SqlHelper.AddWithValue(cmd, "@MinQty", this.MinQty);
                                somethingChanged = true;
                                first = false;
                            }

                            if (this.StartDate != _startDate)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate);
                                somethingChanged = true;
                                first = false;
                            }

                            if (this.EndDate != _endDate)
                            {

                                cmd.CommandText += (first ? "" : ",") + "[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(cmd, "@EndDate", this.EndDate);
                                somethingChanged = true;
                                first = false;
                            }
                            // The leading and trailing spaces separate WHERE from the SET list and
                            // from the AND clause appended next.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            //If the modified date field does not match then we want to return an optimistic locking error
                            if (this.LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no editable property differs from its cache, no SQL runs and
                            // Refresh is skipped, but PostSave is still called.
                            if (somethingChanged)
                            {

                                SqlResponse op = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                Operations.AddResult("Save", op);
                                if (op.IsError == false)
                                {
                                    // Rereads the row so that the caches take the saved values,
                                    // along with any audit columns as stored in the database.
                                    Refresh();
                                }
                            }

                            PostSave(Operations, skipValidation);
                        }
                    }
                    else
                    {
                        // New object
                        Operations = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(Operations, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            Operations.Validation = validator.Validate(ModelOperation.Insert);
                        }


                        if (Operations.IsError == false)
                        {

                            // Only the six editable columns are sent. SeqNum comes back as the
                            // identity, and the audit fields are picked up by the Refresh that
                            // follows.
                            cmd.CommandText = "INSERT INTO [dbo].[Sam_Cost] ([ProdSeqNum],[CostType],[Cost],[MinQty],[StartDate],[EndDate]) VALUES (@ProdSeqNum,@CostType,@Cost,@MinQty,@StartDate,@EndDate)";
                            SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CostType", System.Data.SqlDbType.VarChar, Sam_Cost.COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CostType));
                            SqlHelper.AddWithValue(cmd, "@Cost", this.Cost);
                            SqlHelper.AddWithValue(cmd, "@MinQty", this.MinQty);
                            SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate);
                            SqlHelper.AddWithValue(cmd, "@EndDate", this.EndDate);
                            SqlResponse op = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            Operations.AddResult("Save", op);
                            if (op.IsError == false)
                            {
                                // Must be set before Refresh, because Refresh selects the row by
                                // SeqNum.
                                this.SeqNum = op.Identity;
                                Refresh();
                            }
                            PostSave(Operations, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Operations is still null if the exception was thrown before the branch created
                // it, for example while getting the command. One is built here so the caller
                // always gets a list holding the error.
                if (Operations == null)
                {
                    Operations = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                Operations.AddResult("Save", ex);
            }
            return Operations;
        }

        #region SQL Helper Methods

        /// <summary>
        /// NOLOCK is a table hint in SQL Server that lets this read proceed without waiting on row
        /// locks held by other writers.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Sam_Cost].[SeqNum],[Sam_Cost].[ProdSeqNum],[Sam_Cost].[CostType],[Sam_Cost].[Cost],[Sam_Cost].[MinQty],[Sam_Cost].[StartDate],[Sam_Cost].[EndDate],[Sam_Cost].[InsertedBy],[Sam_Cost].[InsertedDateTime],[Sam_Cost].[LastChangedBy],[Sam_Cost].[LastChangedDateTime] FROM [dbo].[Sam_Cost] WITH(NOLOCK) ";


        /// <summary>
        /// Returns true only when a row with the current SeqNum was found and loaded. A missing row
        /// or an exception returns false and leaves the properties and caches unchanged.
        /// </summary>
        public override bool Refresh()
        {

            bool changes = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            changes = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                changes = false;
            }
            return changes;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query throws. The exception is only
        /// logged.
        /// </summary>
        public static Sam_Cost Get(int SeqNum)
        {
            Sam_Cost retSam_Cost = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retSam_Cost = new Sam_Cost(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retSam_Cost = null;
            }
            return retSam_Cost;
        }

        /// <summary>
        /// The WHERE clause is completed by SqlHelper.AddSqlInClause from the given ids. If any
        /// exception occurs, the rows read so far are discarded and an empty list is returned, so
        /// an empty result does not by itself mean that no rows matched.
        /// </summary>
        public static List<Sam_Cost> Get(List<int> SeqNum)
        {
            List<Sam_Cost> retSam_Costs = new List<Sam_Cost>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retSam_Costs.Add(new Sam_Cost(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retSam_Costs = new List<Sam_Cost>();
            }
            return retSam_Costs;
        }

        #endregion

        /// <summary>
        /// Discards unsaved edits by copying every cached field, SeqNum included, back into its
        /// property.
        /// </summary>
        public void ResetFromCached()
        {

            SeqNum = _seqNum;
            ProdSeqNum = _prodSeqNum;
            CostType = _costType;
            Cost = _cost;
            MinQty = _minQty;
            StartDate = _startDate;
            EndDate = _endDate;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, there is no PreSave step. PostDelete is called with the result whether or
        /// not the delete succeeded, and before the fields below are cleared.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList Operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        Operations.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (Operations.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Sam_Cost] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse op = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        Operations.AddResult("Delete", op);
                        PostDelete(Operations);
                        if (op.IsError == false)
                        {
                            // After a successful delete, clearing SeqNum makes the object report
                            // ExistsInDatabase false, so a later Save inserts it as a new row. The
                            // editable values are kept, while the audit values are cleared in both
                            // property and cache.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                Operations.AddResult("Delete", ex);
            }
            return Operations;
        }
        public override string ToString()
        {
            return "Sam_Cost";
        }
        /// <summary>
        /// Identity is the primary key alone. Two objects that point at the same row compare equal
        /// even if their other values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is Sam_Cost) && ((Sam_Cost)obj).SeqNum == this.SeqNum);
        }
        /// <summary>
        /// Hashes the same SeqNum that Equals compares, so objects that are equal also share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion


    }


}
