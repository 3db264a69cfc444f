using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class GW_Import_Cost : AbstractModel
    {
        /// <summary>NLog Logger for Zenlavo.Model.Common.GW_Import_Cost.</summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(GW_Import_Cost).FullName);
        public static readonly string TABLE = "GW_Import_Cost";

        // primary key metadata
        public static readonly string CN_SeqNum = "SeqNum";

        // additional column metadata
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
        public static readonly int COSTTYPE_SIZE = 1;
        public static readonly int STARTDATE_SIZE = 8;
        public static readonly int ENDDATE_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // query string to retrieve an instance from a SqlDataReader
        internal static string BASE_QUERY = "SELECT [GW_Import_Cost].[SeqNum],[GW_Import_Cost].[ProdSeqNum],[GW_Import_Cost].[CostType],[GW_Import_Cost].[Cost],[GW_Import_Cost].[MinQty],[GW_Import_Cost].[StartDate],[GW_Import_Cost].[EndDate],[GW_Import_Cost].[InsertedBy],[GW_Import_Cost].[InsertedDateTime],[GW_Import_Cost].[LastChangedBy],[GW_Import_Cost].[LastChangedDateTime] FROM [dbo].[GW_Import_Cost] WITH(NOLOCK) ";

        #region Private Members
        // primary key
        private int _seqNum = 0;

        // additional columns
        private int _prodSeqNum = 0;
        private string _costType = "";
        private double _cost = 0D;
        private double _minQty = 0D;
        private Zenlavo.Model.Types.Date _startDate = null;
        private Zenlavo.Model.Types.Date _endDate = null;
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion

        /// <summary>
        /// Sets every property and its cached field to the same default, so a fresh instance shows
        /// no pending changes and SeqNum 0 marks it as not yet inserted.
        /// </summary>
        public GW_Import_Cost()
            : base()
        {
            // init primary key variables
            this.SeqNum = _seqNum = 0;

            // init non-nullable, non-string additional columns
            ProdSeqNum = _prodSeqNum = 0;

            // init non-nullable, string additional columns
            CostType = _costType = "";

            // init non-nullable, non-string additional columns
            Cost = _cost = 0D;

            // init non-nullable, non-string additional columns
            MinQty = _minQty = 0D;

            // init nullable, non-string additional columns
            StartDate = _startDate = null;

            // init nullable, non-string additional columns
            EndDate = _endDate = null;

            // init non-nullable, string additional columns
            InsertedBy = _insertedBy = "";

            // init nullable, non-string additional columns
            InsertedDateTime = _insertedDateTime = null;

            // init non-nullable, string additional columns
            LastChangedBy = _lastChangedBy = "";

            // init nullable, non-string additional columns
            LastChangedDateTime = _lastChangedDateTime = null;

            // add contructor hook
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// Creates a copy of the given model, using the values from the passed instance.
        /// </summary>
        /// <param name="gw_import_cost">the instance to copy</param>
        /// <param name="clearPrimaryKey">whether or not to include the primary key in the COPY,
        ///        by default the primary key will not be copied, meaning the returned instance will
        ///        represent a new row, and NOT an update to the given instance,
        ///        if false the COPY will have the same primary key as the given instance,
        ///        meaning the returned instance is a copy AND an update,
        ///        and calling Save() on the returned instance UPDATES the datbase row for the given instance.
        /// </param>
        public GW_Import_Cost(GW_Import_Cost gw_import_cost, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the result is simply a new default instance, and the
            // AddOnInit(false) hook is not called a second time.
            if (gw_import_cost != null)
            {
                // copy values using PROPERTIES as they will have
                // been validated by the given instance

                // primary key
                if (!clearPrimaryKey) SeqNum = _seqNum = gw_import_cost.SeqNum;

                // additional columns
                ProdSeqNum = _prodSeqNum = gw_import_cost.ProdSeqNum;
                CostType = _costType = gw_import_cost.CostType;
                Cost = _cost = gw_import_cost.Cost;
                MinQty = _minQty = gw_import_cost.MinQty;
                StartDate = _startDate = gw_import_cost.StartDate;
                EndDate = _endDate = gw_import_cost.EndDate;
                InsertedBy = _insertedBy = gw_import_cost.InsertedBy;
                InsertedDateTime = _insertedDateTime = gw_import_cost.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gw_import_cost.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gw_import_cost.LastChangedDateTime;

                // add contructor hook
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used for rows read with BASE_QUERY. The reader must already be positioned on a row.
        /// </summary>
        internal GW_Import_Cost(SqlDataReader rs)
            : this()
        {
            // init from the reader
            Init(rs);

            // add contructor hook
            AddOnInit(false);
        }

        /// <summary>
        /// Column ordinals 0 to 10 follow the SELECT list in BASE_QUERY exactly, so reordering that
        /// query requires changing these indexes. Each value is written to both the property and
        /// its cached field, making the loaded row the baseline for change detection.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // initialize all primary key columns
            SeqNum = _seqNum = rs.GetInt32(0);

            // initialize all non-nullable, non-string columns
            ProdSeqNum = _prodSeqNum = rs.GetInt32(1);

            // initialize all non-nullable, string columns
            CostType = _costType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));

            // initialize all non-nullable, non-string columns
            Cost = _cost = rs.GetDouble(3);

            // initialize all non-nullable, non-string columns
            MinQty = _minQty = rs.GetDouble(4);

            // initialize all nullable, non-string columns
            StartDate = _startDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetNullableString(5));

            // initialize all nullable, non-string columns
            EndDate = _endDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetNullableString(6));

            // initialize all non-nullable, string columns
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));

            // initialize all nullable, non-string columns
            InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 8);

            // initialize all non-nullable, string columns
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));

            // initialize all nullable, non-string columns
            LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Copies every column except SeqNum into the properties only. The cached fields keep their
        /// old values, so a following Save writes the merged values to this instance's own row. A
        /// null argument copies nothing, but the hook still runs.
        /// </summary>
        public void Merge(GW_Import_Cost gw_import_cost)
        {
            if (gw_import_cost != null)
            {
                // copy values using PROPERTIES as they will have
                // been validated by the given instance

                // additional columns
                ProdSeqNum = gw_import_cost.ProdSeqNum;
                CostType = gw_import_cost.CostType;
                Cost = gw_import_cost.Cost;
                MinQty = gw_import_cost.MinQty;
                StartDate = gw_import_cost.StartDate;
                EndDate = gw_import_cost.EndDate;
                InsertedBy = gw_import_cost.InsertedBy;
                InsertedDateTime = gw_import_cost.InsertedDateTime;
                LastChangedBy = gw_import_cost.LastChangedBy;
                LastChangedDateTime = gw_import_cost.LastChangedDateTime;
            }

            // add contructor hook
            AddOnInit(false);
        }

        #region Public Properties
        /// <summary>
        /// Gets the primary SeqNum for this GW_Import_Cost.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int ProdSeqNum { get ;set; }

        public string CostType { get ;set; }

        public double Cost { get ;set; }

        public double MinQty { get ;set; }

        public Zenlavo.Model.Types.Date StartDate { get ;set; }

        public Zenlavo.Model.Types.Date EndDate { get ;set; }

        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// gets a value indicating whether or not this instance exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Zero is the "not stored" marker. Delete resets SeqNum to 0, which is what makes a
            // deleted instance insertable again.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Gets whether this instance will cause an insert when Save() is called
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// gets the default friendly identity for this row
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// gets the default friendly NAME for this Model Object
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region UPDATE
                        // init result list
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // call pre save hook
                        PreSave(response, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            // get validator
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // and now save if there are no errors durring validation
                        if (!response.IsError)
                        {
                            // first controls the comma between SET items; doUpdate records whether
                            // any column differs from its cached value, so an UPDATE is only sent
                            // when something changed.
                            bool first = true;
                            bool doUpdate = false;
                            // start statement
                            cmd.CommandText = "UPDATE [dbo].[GW_Import_Cost] SET ";
                            
                            // check ProdSeqNum
                            if (ProdSeqNum != _prodSeqNum)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                                doUpdate = true;
                                first = false;
                            }

                            // check CostType
                            if (CostType != _costType)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CostType]=@CostType";
                                SqlHelper.AddWithValue(cmd, "@CostType", SqlDbType.VarChar, COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false,true,CostType));
                                doUpdate = true;
                                first = false;
                            }

                            // check Cost
                            if (Cost != _cost)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                                doUpdate = true;
                                first = false;
                            }

                            // check MinQty
                            if (MinQty != _minQty)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[MinQty]=@MinQty";
                                SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                                doUpdate = true;
                                first = false;
                            }

                            // check StartDate
                            if (StartDate != _startDate)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
                                doUpdate = true;
                                first = false;
                            }

                            // check EndDate
                            if (EndDate != _endDate)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                                doUpdate = true;
                                first = false;
                            }

                            // The key alone is not the whole filter. The LastChangedDateTime
                            // clause below makes the row match only if nobody changed it since it
                            // was read, so a stale copy updates no rows.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            
                            // A null timestamp cannot be matched with '=' in SQL, so it needs its
                            // own IS NULL test. Otherwise a row that was never changed could not
                            // be updated.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // If no column differs, nothing runs and no "Save" result is added,
                            // but PostSave is still called with the validation-only response.
                            if (doUpdate)
                            {
                                // execute
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                // add result
                                response.AddResult("Save", resp);

                                // refresh on success
                                if (!resp.IsError)
                                {
                                    // Reloading replaces both the properties and the cached fields
                                    // with the stored row. This picks up the new
                                    // LastChangedDateTime, so the next Save's concurrency check
                                    // matches, and it clears the change detection.
                                    Refresh();
                                }
                            }

                            // call post save hook
                            PostSave(response, skipValidation);
                        }
                        #endregion UPDATE
                    }
                    else
                    {
                        #region INSERT
                        // init result list
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // call pre save hook
                        PreSave(response, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            // get validator
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the editable columns are sent. SeqNum comes back as the
                            // identity, and the Inserted and LastChanged columns are not supplied
                            // here. Their values on this instance come from the Refresh after a
                            // successful insert.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_Import_Cost] ("
                                +"[ProdSeqNum]"
                                +",[CostType]"
                                +",[Cost]"
                                +",[MinQty]"
                                +",[StartDate]"
                                +",[EndDate]"
                                +") VALUES (@ProdSeqNum,@CostType,@Cost,@MinQty,@StartDate,@EndDate)";
                            
                            // SqlParameters
                            SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                            // Sent with the same type and size as in the UPDATE, so both paths
                            // pass CostType to SQL the same way.
                            SqlHelper.AddWithValue(cmd, "@CostType", SqlDbType.VarChar, COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false,true,CostType));
                            SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                            SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                            SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
                            SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);

                            // execute
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            // add result
                            response.AddResult("Save", resp);

                            // Refresh looks the row up by SeqNum, so the identity must be assigned
                            // before the call. On failure SeqNum stays 0 and the instance still
                            // counts as an insert.
                            if (!resp.IsError)
                            {
                                // set new id
                                this.SeqNum = resp.Identity;
                                // refresh from database
                                Refresh();
                            }

                            // call post save hook
                            PostSave(response, skipValidation);
                        }
                        #endregion INSERT
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }

            return response;
        }


        /// <summary>
        /// Returns false if the row no longer exists or the query fails. In either case the current
        /// values are left untouched.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // SeqNum is the key, so at most one row is expected.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns null both when no row has the key and when the query throws. The exception is
        /// only logged.
        /// </summary>
        public static GW_Import_Cost Get(int SeqNum)
        {
            GW_Import_Cost ret = null;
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
                            ret = new GW_Import_Cost(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Rows come back in database order, not the order of the given keys, and keys with no row
        /// are simply absent. Any exception yields an empty list instead of partial results.
        /// </summary>
        public static List<GW_Import_Cost> Get(List<int> SeqNum)
        {
            List<GW_Import_Cost> ret = new List<GW_Import_Cost>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    
                    // add SeqNum IN values
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new GW_Import_Cost(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<GW_Import_Cost>();
            }

            return ret;
        }

        /// <summary>
        /// Sets all PROPERTIES of this model to their original VALUES (as last read from the database)
        /// Thus undoing any changes to this model since it was read from the database
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum is restored too, so a copy that was given its key only through the property
            // goes back to its cached key.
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
        /// deletes this instance from the database
        /// 
        /// precondition: object is loaded and has a valid PK
        /// 
        /// deletes this row from the database
        /// after a sucessfull delete the PK of this instance is set to 0
        /// making it fully able to be re-inserted
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created before the try block so a failure can still be reported.
            // Unlike Save, no PreSave hook is called.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete,
                skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // get validator
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GW_Import_Cost] WHERE [SeqNum]=@SeqNum";
                        
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // execute
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        // add response
                        response.AddResult("Delete", resp);

                        // call hook
                        PostDelete(response);

                        if (!resp.IsError)
                        {
                            // reset PK
                            this.SeqNum = _seqNum = 0;
                            
                            // alse set inserted by, and last chaneged
                            // to null so .ExistsInDatabase is consistent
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
                response.AddResult("Delete", e);
            }

            return response;
        }

        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Identity is the key only. Two instances of the same row are equal even when their other
        /// values differ, and all unsaved instances, which share key 0, are equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (
                (obj != null && obj is GW_Import_Cost)
                &&
                (((GW_Import_Cost)obj).SeqNum == this.SeqNum)
                );
        }

        /// <summary>
        /// Kept consistent with Equals, so the hash depends only on SeqNum. It changes when an
        /// insert assigns the key, which matters for instances held in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
