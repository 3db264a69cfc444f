/*
 * Maps one row of the RXE_Slots table to an object that can be loaded, inserted, updated and
 * deleted. Each column is held twice: a public property that callers edit, and a private field
 * holding the value last read from the database. Save compares the two to build an UPDATE that
 * sets only the changed columns, and its WHERE clause also matches LastChangedDateTime, so the row
 * is written only if that stored value still equals this object's value. Every read goes through
 * BASE_QUERY and Init, which depend on the same column order. After a successful write the object
 * reloads itself through Refresh, and a SeqNum of zero marks an object not yet stored.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    [Serializable]
    public class RXE_Slots : AbstractModel
    {
        /// <summary>
        /// TABLE is also what DefaultFriendlyName returns.
        /// </summary>
        public static readonly string TABLE = "RXE_Slots";
        /// <summary>
        /// Column names as they appear in the table. The SQL strings in this class spell the same
        /// names out literally, so renaming a column means editing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_RXE_DisplaySeqNum = "RXE_DisplaySeqNum";
        public static readonly string CN_SlotName = "SlotName";
        public static readonly string CN_CCA = "CCA";
        public static readonly string CN_DisplayID = "DisplayID";
        public static readonly string CN_SlotID = "SlotID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int SLOTNAME_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #region Variables
        /// <summary>
        /// These underscore fields keep the values last loaded or saved. Save compares each
        /// editable property against its field to detect changes, and ResetFromCached copies the
        /// fields back into the properties.
        /// </summary>
        private int _seqNum = 0;
        private int _rXE_DisplaySeqNum = 0;
        private String _slotName = "";
        private int _cCA = 0;
        private int _displayID = 0;
        private int _slotID = 0;
        private String _insertedBy = "";
        /// <summary>
        /// A null here means the column was NULL. A null LastChangedDateTime property makes the
        /// UPDATE match the row with IS NULL rather than with a parameter.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Sets each property and its cached field to the same default, so a new object has no
        /// pending changes. Its SeqNum of 0 makes ExistsInDatabase false, so the first Save
        /// inserts.
        /// </summary>
        public RXE_Slots() : base()
        {
            this.SeqNum = _seqNum = 0;
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = 0;
            this.SlotName = _slotName = "";
            this.CCA = _cCA = 0;
            this.DisplayID = _displayID = 0;
            this.SlotID = _slotID = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // This is the only constructor path that passes true to AddOnInit; the other
            // constructors, Merge and the reader path all pass false.
            this.AddOnInit(true);
        }
        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        /// new row. Passing false keeps the source's SeqNum, so saving the copy updates the
        /// source's row. A null source leaves the defaults from this() in place.
        /// </summary>
        public RXE_Slots(RXE_Slots rxe_slots, bool clearPrimaryKey=true) : this()
        {
            if (rxe_slots != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = rxe_slots.SeqNum;
                }

                // Each value goes into both the property and the cached field. For a copy that
                // keeps its key, a Save right away finds nothing to update.
                this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = rxe_slots.RXE_DisplaySeqNum;
                this.SlotName = _slotName = rxe_slots.SlotName;
                this.CCA = _cCA = rxe_slots.CCA;
                this.DisplayID = _displayID = rxe_slots.DisplayID;
                this.SlotID = _slotID = rxe_slots.SlotID;
                this.InsertedBy = _insertedBy = rxe_slots.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = rxe_slots.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = rxe_slots.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = rxe_slots.LastChangedDateTime;

                this.AddOnInit(false);
            }
        }
        /// <summary>
        /// The column order here fixes the ordinals 0 to 9 that Init reads. The trailing space lets
        /// callers append a WHERE clause directly.
        /// </summary>
        static internal string BASE_QUERY = "SELECT [RXE_Slots].[SeqNum],[RXE_Slots].[RXE_DisplaySeqNum],[RXE_Slots].[SlotName],[RXE_Slots].[CCA],[RXE_Slots].[DisplayID],[RXE_Slots].[SlotID],[RXE_Slots].[InsertedBy],[RXE_Slots].[InsertedDateTime],[RXE_Slots].[LastChangedBy],[RXE_Slots].[LastChangedDateTime] FROM [dbo].[RXE_Slots] WITH(NOLOCK) ";
        /// <summary>
        /// The reader must already be positioned on a row by Read; callers do this before
        /// constructing.
        /// </summary>
        internal RXE_Slots(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }
        /// <summary>
        /// Reads by ordinal, so any change to BASE_QUERY's column list must be mirrored here. Only
        /// the two date columns go through GetNullableDate; the GetInt32 and GetString calls assume
        /// their columns are never NULL. Both copies are overwritten, so any unsaved edits are
        /// discarded.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = rs.GetInt32(1);
            this.SlotName = _slotName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.CCA = _cCA = rs.GetInt32(3);
            this.DisplayID = _displayID = rs.GetInt32(4);
            this.SlotID = _slotID = rs.GetInt32(5);
            this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 9);
        }
        #endregion

        /// <summary>
        /// Copies every value except SeqNum into the properties only, leaving the cached fields
        /// alone. A later Save on a stored row therefore writes whichever of the five editable
        /// columns now differ. The merged LastChangedDateTime also becomes the value the UPDATE's
        /// WHERE clause matches. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(RXE_Slots rxe_slots)
        {
            if (rxe_slots != null)
            {
                this.RXE_DisplaySeqNum = rxe_slots.RXE_DisplaySeqNum;
                this.SlotName = rxe_slots.SlotName;
                this.CCA = rxe_slots.CCA;
                this.DisplayID = rxe_slots.DisplayID;
                this.SlotID = rxe_slots.SlotID;
                this.InsertedBy = rxe_slots.InsertedBy;
                this.InsertedDateTime = rxe_slots.InsertedDateTime;
                this.LastChangedBy = rxe_slots.LastChangedBy;
                this.LastChangedDateTime = rxe_slots.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }


        #region Properties
        /// <summary>
        /// Identity key assigned by the database; it is set from the insert's identity value and
        /// cleared to 0 after a delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int RXE_DisplaySeqNum { get; set; }
        public String SlotName { get; set; }
        public int CCA { get; set; }
        public int DisplayID { get; set; }
        public int SlotID { get; set; }
        /// <summary>
        /// The four audit properties are never written by INSERT or UPDATE. Their values come only
        /// from rows read back through Init.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// True if this model exists in the database.
        /// </summary>
        public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }

        /// <summary>
        /// True if calling Save and enter an INSERT statement.
        /// </summary>
        public override bool IsInsert { get { return !this.ExistsInDatabase; } }

        /// <summary>
        /// Friendly identity to display in UI as a screen title (should not include the friendly name).
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            // For an unsaved object this returns "0".
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Friendly type name to display in the UI as a screen title (should not include the identity).
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion

        #region Database
        /// <summary>
        /// Every database method logs its caught exceptions here instead of rethrowing.
        /// </summary>
        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_Slots).FullName);

        /// <summary>
        /// Save the current model to the database.  Specify whether to validate the model before the save operation.
        /// Do not skip validation unless specifically needed, there is a very small performance enhancement for skipping.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl stays null until a branch creates it, which is why the catch block builds one
            // when the failure happens earlier.
            OperationResponseList orl = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {

                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is validated too.
                        this.PreSave(orl, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // When validation or PreSave put an error on orl, no SQL runs and PostSave
                        // is not called.
                        if (!orl.IsError)
                        {
                            // first controls the comma between SET items, and didChange decides
                            // whether the UPDATE is executed at all.
                            Boolean first = true;
                            Boolean didChange = false;
                            cmd.CommandText = "UPDATE [dbo].[RXE_Slots] SET ";

                            // Only these five columns are compared. For example, if only SlotName
                            // and CCA differ, the text becomes "UPDATE [dbo].[RXE_Slots] SET
                            // [SlotName]=@SlotName,[CCA]=@CCA WHERE [SeqNum]=@SeqNum AND ...".
                            if (this.RXE_DisplaySeqNum != _rXE_DisplaySeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RXE_DisplaySeqNum]=@RXE_DisplaySeqNum";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RXE_DisplaySeqNum", this.RXE_DisplaySeqNum);
                                didChange = true;
                                first = false;
                            }
                            if (this.SlotName != _slotName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SlotName]=@SlotName";
                                // SlotName is passed through EvalSqlString and sent as VarChar
                                // with length SLOTNAME_SIZE, the same way as in the INSERT.
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SlotName", System.Data.SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SlotName));
                                didChange = true;
                                first = false;
                            }
                            if (this.CCA != _cCA)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CCA]=@CCA";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CCA", this.CCA);
                                didChange = true;
                                first = false;
                            }
                            if (this.DisplayID != _displayID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DisplayID]=@DisplayID";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DisplayID", this.DisplayID);
                                didChange = true;
                                first = false;
                            }
                            if (this.SlotID != _slotID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SlotID]=@SlotID";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SlotID", this.SlotID);
                                didChange = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when nothing changed. In that case
                            // the text is never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The check uses the property, not the cached field. A SQL comparison
                            // with = NULL never matches, so a null value needs IS NULL.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            if (didChange)
                            {
                                // The response is recorded under "Save". Only on success is the
                                // row reloaded, which refreshes the cached fields and the audit
                                // columns that the UPDATE did not set.
                                Zenlavo.Utility.SqlResponse ur = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", ur);
                                if (!ur.IsError)
                                {
                                    this.Refresh();
                                }
                            }

                            // PostSave runs even when no column changed or the update reported an
                            // error.
                            this.PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(orl, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // SeqNum and the audit columns are left out of the INSERT. SeqNum
                            // comes back as the identity value, and the rest are read back by
                            // Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[RXE_Slots] ([RXE_DisplaySeqNum],[SlotName],[CCA],[DisplayID],[SlotID]) VALUES (@RXE_DisplaySeqNum,@SlotName,@CCA,@DisplayID,@SlotID)";

                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RXE_DisplaySeqNum", this.RXE_DisplaySeqNum);
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SlotName", System.Data.SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SlotName));
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CCA", this.CCA);
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DisplayID", this.DisplayID);
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SlotID", this.SlotID);

                            Zenlavo.Utility.SqlResponse ir = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", ir);
                            if (!ir.IsError)
                            {
                                // The identity must be assigned before Refresh, because Refresh
                                // looks the row up by SeqNum.
                                this.SeqNum = ir.Identity;
                                Refresh();
                            }

                            this.PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Reached, for example, when creating the command throws before either branch
                // built orl. The exception is returned as a result, so Save reports failures
                // rather than throwing them.
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }

            return orl;
        }


        /// <summary>
        /// Refresh the data.
        /// </summary>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum or when an exception is logged. In either
            // case the object is left unchanged.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                             "WHERE [SeqNum]=@SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Replaces both copies with the stored row, so unsaved edits are lost
                            // and the object again reports no pending changes.
                            this.Init(rs);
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
        /// Get a specific record from the database.
        /// </summary>
        public static RXE_Slots Get(int SeqNum)
        {
            // A null result means either no matching row or a logged exception; callers cannot
            // tell which.
            RXE_Slots item = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                     cmd.CommandText = BASE_QUERY + 
                                       "WHERE [SeqNum]=@SeqNum";
                     Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                     using (SqlDataReader rs = cmd.ExecuteReader())
                     {
                         if (rs.Read())
                         {
                             item = new RXE_Slots(rs);
                         }
                     }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            return item;
        }

        /// <summary>
        /// Get a specific record from the database.
        /// </summary>
        public static List<RXE_Slots> Get(List<int> SeqNum)
        {
            // AddSqlInClause appends the condition on SeqNum after "WHERE ". Keys with no row are
            // simply absent from the result, and nothing here orders the rows to match the input.
            // On an exception an empty list is returned.
            List<RXE_Slots> ret = new List<RXE_Slots>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + 
                                     "WHERE ";
                    Zenlavo.Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new RXE_Slots(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<RXE_Slots>();
            }
            return ret;
        }
        /// <summary>
        /// Reset the current record back to default initial values.
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes edits made since the last load or save, including values brought in by Merge.
            this.SeqNum = _seqNum;
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum;
            this.SlotName = _slotName;
            this.CCA = _cCA;
            this.DisplayID = _displayID;
            this.SlotID = _slotID;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete the current record from the database.  Specify whether to validate the model before the save operation.
        /// Do not skip validation unless specifically needed, there is a very small performance enhancement for skipping.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, this path creates orl up front and calls no PreSave.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        orl.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError) {
                        // The row is matched by SeqNum alone, with no LastChangedDateTime
                        // condition as in the UPDATE.
                        cmd.CommandText = "DELETE FROM [dbo].[RXE_Slots] WHERE [SeqNum]=@SeqNum";

                        Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        Zenlavo.Utility.SqlResponse dr = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", dr);
                        // PostDelete is called before the result is checked, so it also runs when
                        // the delete reported an error.
                        this.PostDelete(orl);
                        if (!dr.IsError)
                        {
                            // After a successful delete the key and audit values are cleared, so
                            // ExistsInDatabase becomes false. The five editable columns keep their
                            // values, and a later Save would insert them as a new row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                                this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                                this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }

            return orl;
        }
        #endregion

        public override string ToString()
        {
            // Returns the table name only, with no key or column values.
            return "RXE_Slots";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum, so any two unsaved objects, both with SeqNum 0, are
            // equal.
            return obj != null && obj is RXE_Slots && ((RXE_Slots)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, which changes on a successful insert or delete. An object
            // should not stay in a hash-based collection across Save or Delete.
            return this.SeqNum.GetHashCode();
        }

        public override IDataValidator GetDataValidator()
        {
            // Each call builds a new validator around this object; Save and Delete each request
            // their own.
            return new RXE_SlotsValidator(this);
        }

        /// <summary>
        /// Returns null, not an empty list, when no row has this RXE_DisplaySeqNum or when an
        /// exception is logged. Callers must check for null, unlike with Get(List&lt;int&gt;),
        /// which returns an empty list.
        /// </summary>
        public static List<RXE_Slots> GetList(int DisplaySeqNum)
        {
            List<RXE_Slots> ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                             "WHERE [RXE_DisplaySeqNum] = @DisplaySeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DisplaySeqNum", DisplaySeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The list is created only when rows exist, which is what makes the
                        // no-match result null.
                        if (rs.HasRows)
                        {
                            ret = new List<RXE_Slots>();

                            while (rs.Read())
                            {
                                ret.Add(new RXE_Slots(rs));
                            }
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
    }
}
