/*
 * Maps one row of the EC_ActCodeMap table to an object that can be loaded, inserted, updated,
 * deleted and reverted. Rows come in through a data reader that fills both the public properties
 * and a set of private cached fields. Save compares each editable property with its cached copy,
 * so an update writes only changed columns and is guarded by the row's LastChangedDateTime. After
 * a successful insert or update, Refresh reloads the row, which brings both copies back into step.
 * The static Get and List methods read rows through the same shared SELECT text, and PreSave
 * clears the account fields for discount mappings before anything is validated or written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class EC_ActCodeMap : AbstractModel
    {
        #region Member Variables

        /// <summary>
        /// Save, Refresh, Get and List log every caught exception here and then return a failure
        /// value instead of throwing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_ActCodeMap).FullName);

        public static readonly string TABLE = "EC_ActCodeMap";

        /// <summary>
        /// Column-name constants for callers that build their own queries; the SQL in this class
        /// writes the bracketed names out literally.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Mapping = "Mapping";
        public static readonly string CN_ActCode = "ActCode";
        public static readonly string CN_Sub = "Sub";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Size Properties
        public static readonly int DESCRIPTION_SIZE = 40;
        public static readonly int ACTCODE_SIZE = 6;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here must match the ordinals read in Init (SeqNum is 0, LastChangedDateTime
        /// is 8), so adding or moving a column means changing both places. Every caller appends its
        /// WHERE clause or nothing, which is why the text ends in a space.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_ActCodeMap].[SeqNum],[EC_ActCodeMap].[Description],[EC_ActCodeMap].[Mapping],[EC_ActCodeMap].[ActCode],[EC_ActCodeMap].[Sub],[EC_ActCodeMap].[InsertedBy],[EC_ActCodeMap].[InsertedDateTime],[EC_ActCodeMap].[LastChangedBy],[EC_ActCodeMap].[LastChangedDateTime] FROM [dbo].[EC_ActCodeMap] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold the values as last loaded or saved. Save compares properties against
        /// them to find changed columns, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum = 0;
        private string _description = "";
        private byte _mapping = 0;
        private string _actCode = "";
        private int _sub = 0;



        private string _insertedBy = "";
        private Nullable<DateTime> _insertedDateTime = null;
        private string _lastChangedBy = "";
        private Nullable<DateTime> _lastChangedDateTime = null;


        #endregion

        #region Constructors

        public EC_ActCodeMap() : base()
        {
            // Each assignment sets the property and its cached field to the same value, so a fresh
            // object starts with no pending changes and SeqNum 0, which makes it an insert.
            SeqNum = _seqNum = 0;
            Description = _description = "";
            Mapping = _mapping = 0;
            ActCode = _actCode = "";
            Sub = _sub = 0;

            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, the copy keeps SeqNum 0 and its next Save inserts a new
        /// row. With false, it shares the source's key, and because the cached fields are also set
        /// equal, Save updates nothing until a property is changed.
        /// </summary>
        public EC_ActCodeMap(Zenlavo.Model.Common.EC_ActCodeMap ec_actcodemap, bool clearPrimaryKey = true) : this()
        {
            if (ec_actcodemap != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_actcodemap.SeqNum;
                }
                Description = _description = ec_actcodemap.Description;
                Mapping = _mapping = ec_actcodemap.Mapping;
                ActCode = _actCode = ec_actcodemap.ActCode;
                Sub = _sub = ec_actcodemap.Sub;

                InsertedBy = _insertedBy = ec_actcodemap.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_actcodemap.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_actcodemap.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_actcodemap.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        internal EC_ActCodeMap(SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal in BASE_QUERY's column order and overwrites both properties and cached
        /// fields, discarding any unsaved edits. The string and integer columns are read with
        /// direct typed getters, while the two dates go through the nullable helper.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Mapping = _mapping = rs.GetByte(2);
            ActCode = _actCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Sub = _sub = rs.GetInt32(4);

            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies properties only, not the cached fields and not SeqNum, so this object keeps its
        /// identity and the merged values count as changes on the next Save. AddOnInit(false) runs
        /// even when the argument is null.
        /// </summary>
        public void Merge(Zenlavo.Model.Common.EC_ActCodeMap ec_actcodemap)
        {
            if (ec_actcodemap != null)
            {
                Description = ec_actcodemap.Description;
                Mapping = ec_actcodemap.Mapping;
                ActCode = ec_actcodemap.ActCode;
                Sub = ec_actcodemap.Sub;

                InsertedBy = ec_actcodemap.InsertedBy;
                InsertedDateTime = ec_actcodemap.InsertedDateTime;
                LastChangedBy = ec_actcodemap.LastChangedBy;
                LastChangedDateTime = ec_actcodemap.LastChangedDateTime;

            }

            AddOnInit(false);
        }


        #endregion

        #region Properties - Designer

        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public byte Mapping { get; set; }
        public string ActCode { get; set; }
        public int Sub { get; set; }

        public string InsertedBy { get; internal set; }
        public Nullable<DateTime> InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        #endregion

        #region Properties - Override

        /// <summary>
        /// A key of 0 means "not saved", so any object with SeqNum 0, including one just deleted,
        /// is treated as an insert.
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
                return TABLE;
            }
        }

        #endregion

        #region Methods - Save

        /// <summary>
        /// Branches on ExistsInDatabase: an update when SeqNum is non-zero, an insert otherwise. In
        /// both branches PreSave runs before validation, so validators see the values PreSave
        /// adjusted. Skipping validation leaves Validation unset, and the save goes ahead unless
        /// PreSave reported an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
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
                            // first controls the comma between SET items, and atLeastOneChange
                            // decides whether any SQL is sent at all.
                            bool first = true;
                            bool atLeastOneChange = false;

                            cmd.CommandText = "UPDATE [dbo].[EC_ActCodeMap] SET ";

                            // Only the four editable columns are compared. Audit columns are never
                            // written by this UPDATE.
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));

                                atLeastOneChange = true;
                                first = false;
                            }

                            if (Mapping != _mapping)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Mapping]=@Mapping";
                                SqlHelper.AddWithValue(cmd, "@Mapping", Mapping);

                                atLeastOneChange = true;
                                first = false;
                            }

                            if (ActCode != _actCode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ActCode]=@ActCode";
                                SqlHelper.AddWithValue(cmd, "@ActCode", SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));

                                atLeastOneChange = true;
                                first = false;
                            }

                            if (Sub != _sub)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Sub]=@Sub";
                                SqlHelper.AddWithValue(cmd, "@Sub", Sub);

                                atLeastOneChange = true;
                                first = false;
                            }

                            // Example: if only Sub changed from 3 to 5 and LastChangedDateTime is
                            // set, the text becomes "UPDATE [dbo].[EC_ActCodeMap] SET [Sub]=@Sub
                            // WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Matching on the current LastChangedDateTime means a row changed by
                            // someone else since it was loaded matches no row, and the update
                            // affects nothing. SQL equality can't match NULL, so the null case
                            // needs IS NULL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // With no changed column, no SQL runs and Refresh is skipped, but
                            // PostSave below still runs.
                            if (atLeastOneChange)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                operationResponseList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Reloads the row so the cached fields match what was written
                                    // and the audit columns pick up their database values.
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
                            // Only the four editable columns are inserted. SeqNum comes back as
                            // the identity value, and the audit columns are read back by the
                            // Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_ActCodeMap] ([Description],[Mapping],[ActCode],[Sub]) VALUES (@Description,@Mapping,@ActCode,@Sub)";
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Mapping", Mapping);
                            SqlHelper.AddWithValue(cmd, "@ActCode", SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));
                            SqlHelper.AddWithValue(cmd, "@Sub", Sub);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, since Refresh looks the row
                                // up by it.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);

                // Covers an exception thrown before the response list was created, for example
                // while getting the command.
                if (operationResponseList == null)
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

                operationResponseList.AddResult("Save", exc);
            }

            return operationResponseList;
        }

        #endregion

        #region Methods - Refresh

        /// <summary>
        /// Returns false, with no change to the object, when no row has this SeqNum or the query
        /// fails. Both cases give the same result.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;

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
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                result = false;
            }

            return result;
        }

        #endregion

        #region Methods - Get One

        // SeqNum
        public static Zenlavo.Model.Common.EC_ActCodeMap Get(int SeqNum)
        {
            Zenlavo.Model.Common.EC_ActCodeMap ec_actcodemap = null;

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
                            ec_actcodemap = new EC_ActCodeMap(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ec_actcodemap = null;
            }

            return ec_actcodemap;
        }

        #endregion

        #region Methods - Get Many

        // SeqNum
        public static List<Zenlavo.Model.Common.EC_ActCodeMap> Get(List<int> SeqNum)
        {
            List<Zenlavo.Model.Common.EC_ActCodeMap> ec_actcodemap = new List<Zenlavo.Model.Common.EC_ActCodeMap>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_actcodemap.Add(new EC_ActCodeMap(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ec_actcodemap = new List<Zenlavo.Model.Common.EC_ActCodeMap>();
            }

            return ec_actcodemap;
        }

        #endregion

        #region Methods - Cache

        /// <summary>
        /// Discards unsaved edits by copying the cached snapshot back into every property,
        /// including SeqNum and the audit fields.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            Mapping = _mapping;
            ActCode = _actCode;
            Sub = _sub;

            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion

        #region Methods - Delete

        /// <summary>
        /// Unlike Save, this does not call PreSave and does not check ExistsInDatabase, so an
        /// unsaved object still sends a DELETE for SeqNum 0.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_ActCodeMap] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        operationResponseList.AddResult("Delete", sqlResponse);

                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(operationResponseList);

                        if (!sqlResponse.IsError)
                        {
                            // Only the key and audit fields are cleared. Description, Mapping,
                            // ActCode and Sub stay, so a later Save inserts them as a new row.
                            SeqNum = _seqNum = 0;

                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);

                operationResponseList.AddResult("Delete", exc);
            }

            return operationResponseList;
        }

        #endregion

        #region Methods - Maintenance Derived

        #endregion

        #region Methods - Object Class Derived

        public override string ToString()
        {
            return "EC_ActCodeMap";
        }

        /// <summary>
        /// Equality and the hash use SeqNum alone, so two different unsaved objects (both SeqNum 0)
        /// compare equal and collide in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is Zenlavo.Model.Common.EC_ActCodeMap) && (((Zenlavo.Model.Common.EC_ActCodeMap)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Custom Properties 
        /// <summary>
        /// Converts through the helper in both directions. Setting this rewrites Description, which
        /// Save then treats as a changed column.
        /// </summary>
        public Zenlavo.Model.Flags.InvoiceCharges DescriptionType
        {
            get
            { 
                return Zenlavo.Model.Flags.InvoiceChargeshelper.Get(this.Description);
            }
            set
            {
                this.Description = Zenlavo.Model.Flags.InvoiceChargeshelper.Get(value);
            }
        }
        /// <summary>
        /// Reads and writes the byte Mapping through the grouping helper. PreSave reads this getter
        /// to detect discount mappings.
        /// </summary>
        public Zenlavo.Model.Flags.InvoiceChargeGrouping MappingType
        {
            get
            {
                return Zenlavo.Model.Flags.InvoiceChargeGroupingHelper.Get(this.Mapping);
            }
            set
            {
                this.Mapping = Zenlavo.Model.Flags.InvoiceChargeGroupingHelper.Get(value);
            }
        }
        #endregion
        #region Custom Methods 
        /// <summary>
        /// Loads the whole table with no WHERE or ORDER BY, so row order is whatever the server
        /// returns. An exception yields an empty list.
        /// </summary>
        public static List<Zenlavo.Model.Common.EC_ActCodeMap> List()
        {
            List<Zenlavo.Model.Common.EC_ActCodeMap> ec_actCodeMapList = new List<Zenlavo.Model.Common.EC_ActCodeMap>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_actCodeMapList.Add(new EC_ActCodeMap(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ec_actCodeMapList = new List<Zenlavo.Model.Common.EC_ActCodeMap>();
            }

            return ec_actCodeMapList;
        }

        /// <summary>
        /// Discount mappings carry no account code. ActCode and Sub are cleared before validation
        /// and before the SQL is built, so on an update the cleared values differ from the cache
        /// and are written.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (MappingType == Flags.InvoiceChargeGrouping.ICG_Discount)
            {
                ActCode = "";
                Sub = 0;
            }

        }
        #endregion

    }
}
