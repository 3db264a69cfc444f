/*
 * Maps one row of the VOptionRelate table to an object that can load, insert, update and delete
 * that row. Each column has a public property and a private underscore field. The fields hold the
 * values last loaded or copied, and Save compares the properties against them so that an update
 * writes only the changed columns. Init fills both the properties and the fields from a reader
 * whose columns follow BASE_QUERY's order. Refresh runs Init again after each successful save, so
 * the fields once more match the stored row.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// RelateID is the identity key. Zero means the row is not yet stored, and the key decides
    /// between insert and update and drives equality and the hash code.
    /// </summary>
    public class VOptionRelate : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptionRelate).FullName);
        /// <summary>
        /// Also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "VOptionRelate";
        public static readonly string CN_RelateID = "RelateID";
        public static readonly string CN_ProjectID = "ProjectID";
        public static readonly string CN_PlanID = "PlanID";
        public static readonly string CN_PrimaryItemID = "PrimaryItemID";
        public static readonly string CN_PrimaryItemType = "PrimaryItemType";
        public static readonly string CN_RelatedItemID = "RelatedItemID";
        public static readonly string CN_RelatedItemType = "RelatedItemType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These two sizes are passed as the VarChar length of the item type parameters in Save.
        /// </summary>
        public static readonly int PRIMARYITEMTYPE_SIZE = 2;
        public static readonly int RELATEDITEMTYPE_SIZE = 2;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Lists the eleven columns in the exact order Init reads them by ordinal, so a column
        /// added or moved here must be matched in Init. The query ends with a space so callers can
        /// append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [VOptionRelate].[RelateID],[VOptionRelate].[ProjectID],[VOptionRelate].[PlanID],[VOptionRelate].[PrimaryItemID],[VOptionRelate].[PrimaryItemType],[VOptionRelate].[RelatedItemID],[VOptionRelate].[RelatedItemType],[VOptionRelate].[InsertedBy],[VOptionRelate].[InsertedDateTime],[VOptionRelate].[LastChangedBy],[VOptionRelate].[LastChangedDateTime] FROM [dbo].[VOptionRelate] WITH(NOLOCK) ";

        /// <summary>
        /// Set only inside the assembly: from the reader, from the identity returned on insert, or
        /// cleared to zero by Delete.
        /// </summary>
        public int RelateID { get; internal set; }

        public int ProjectID { get; set; }

        public int PlanID { get; set; }

        public int PrimaryItemID { get; set; }

        public string PrimaryItemType { get; set; }

        public int RelatedItemID { get; set; }

        public string RelatedItemType { get; set; }

        /// <summary>
        /// Save never writes the audit values. They come from the database through Init, or from
        /// another instance by copying or Merge.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Snapshot of the last loaded or copied values. Save's update compares each editable
        /// property with its field, and ResetFromCached copies the fields back. Merge and the
        /// property setters leave them untouched.
        /// </summary>
        private int _relateID;
        private int _projectID;
        private int _planID;
        private int _primaryItemID;
        private string _primaryItemType;
        private int _relatedItemID;
        private string _relatedItemType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts unsaved with RelateID 0, empty strings and null dates, so a new object's strings
        /// are empty rather than null.
        /// </summary>
        public VOptionRelate()
        {
            RelateID = _relateID = 0;
            ProjectID = _projectID = 0;
            PlanID = _planID = 0;
            PrimaryItemID = _primaryItemID = 0;
            PrimaryItemType = _primaryItemType = "";
            RelatedItemID = _relatedItemID = 0;
            RelatedItemType = _relatedItemType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance's values into both the properties and the snapshot. With
        /// clearPrimaryKey true the copy keeps RelateID 0, and Save inserts a new row. With false
        /// the copy points at the same row, and because the snapshot equals the properties, Save
        /// writes nothing until a property is changed. A null source leaves the defaults set by the
        /// chained constructor.
        /// </summary>
        public VOptionRelate(VOptionRelate voptionrelate, bool clearPrimaryKey = true) : this()
        {
            if (voptionrelate != null)
            {
                if (!clearPrimaryKey)
                {
                    RelateID = _relateID = voptionrelate.RelateID;
                }
                ProjectID = _projectID = voptionrelate.ProjectID;
                PlanID = _planID = voptionrelate.PlanID;
                PrimaryItemID = _primaryItemID = voptionrelate.PrimaryItemID;
                PrimaryItemType = _primaryItemType = voptionrelate.PrimaryItemType;
                RelatedItemID = _relatedItemID = voptionrelate.RelatedItemID;
                RelatedItemType = _relatedItemType = voptionrelate.RelatedItemType;
                InsertedBy = _insertedBy = voptionrelate.InsertedBy;
                InsertedDateTime = _insertedDateTime = voptionrelate.InsertedDateTime;
                LastChangedBy = _lastChangedBy = voptionrelate.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = voptionrelate.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds the object from the reader's current row, so the caller must already have called
        /// Read and got true.
        /// </summary>
        internal VOptionRelate(SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 10 in BASE_QUERY's order and resets the snapshot to the stored
        /// values, so after Init no property counts as changed. The string columns are read with
        /// GetString, which expects non-null values there. The two dates go through a helper that
        /// allows null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            RelateID = _relateID = rs.GetInt32(0);
            ProjectID = _projectID = rs.GetInt32(1);
            PlanID = _planID = rs.GetInt32(2);
            PrimaryItemID = _primaryItemID = rs.GetInt32(3);
            PrimaryItemType = _primaryItemType = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            RelatedItemID = _relatedItemID = rs.GetInt32(5);
            RelatedItemType = _relatedItemType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Copies every value except RelateID into the properties only and leaves the snapshot
        /// alone. For a stored row, a later Save therefore updates each editable column whose
        /// merged value differs from what was loaded. LastChangedDateTime is copied too, and Save
        /// uses it in its WHERE clause. AddOnInit(false) runs even when the source is null.
        /// </summary>
        public void Merge(VOptionRelate voptionrelate)
        {
            if (voptionrelate != null)
            {
                ProjectID = voptionrelate.ProjectID;
                PlanID = voptionrelate.PlanID;
                PrimaryItemID = voptionrelate.PrimaryItemID;
                PrimaryItemType = voptionrelate.PrimaryItemType;
                RelatedItemID = voptionrelate.RelatedItemID;
                RelatedItemType = voptionrelate.RelatedItemType;
                InsertedBy = voptionrelate.InsertedBy;
                InsertedDateTime = voptionrelate.InsertedDateTime;
                LastChangedBy = voptionrelate.LastChangedBy;
                LastChangedDateTime = voptionrelate.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        public override bool ExistsInDatabase
        {
            get
            {
                // A RelateID of zero is taken as not stored, so Save inserts. Any other value
                // makes Save update.
                return RelateID != 0;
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
                // Gives "0" for an unsaved instance.
                return RelateID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return VOptionRelate.TABLE;
            }
        }

        /// <summary>
        /// Returns a list that carries the operation, the validation result and the SQL outcome.
        /// Errors are logged and recorded in that list rather than thrown. Validation runs unless
        /// skipValidation is set. A failing result stops the SQL and PostSave but not PreSave,
        /// which has already run.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retVal = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(retVal, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!retVal.IsError)
                        {
                            // first starts true and is cleared after the first changed column,
                            // so only the second and later assignments get a leading comma. With
                            // only PlanID and RelatedItemType changed the text becomes "SET
                            // [PlanID]=@PlanID,[RelatedItemType]=@RelatedItemType".
                            Boolean first = true;
                            // Stays false when no editable property differs from its snapshot
                            // field. In that case no SQL runs, but PostSave still does.
                            Boolean didChange = false;

                            cmd.CommandText = "UPDATE [dbo].[VOptionRelate] SET ";

                            if (ProjectID != _projectID)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ProjectID]=@ProjectID";
                                SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                                didChange = true;
                                first = false;
                            }
                            if (PlanID != _planID)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[PlanID]=@PlanID";
                                SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                                didChange = true;
                                first = false;
                            }
                            if (PrimaryItemID != _primaryItemID)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[PrimaryItemID]=@PrimaryItemID";
                                SqlHelper.AddWithValue(cmd, "@PrimaryItemID", PrimaryItemID);
                                didChange = true;
                                first = false;
                            }
                            if (PrimaryItemType != _primaryItemType)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[PrimaryItemType]=@PrimaryItemType";
                                SqlHelper.AddWithValue(cmd, "@PrimaryItemType", SqlDbType.VarChar, PRIMARYITEMTYPE_SIZE, EvalSqlString(false, true, PrimaryItemType));
                                didChange = true;
                                first = false;
                            }
                            if (RelatedItemID != _relatedItemID)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RelatedItemID]=@RelatedItemID";
                                SqlHelper.AddWithValue(cmd, "@RelatedItemID", RelatedItemID);
                                didChange = true;
                                first = false;
                            }
                            if (RelatedItemType != _relatedItemType)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RelatedItemType]=@RelatedItemType";
                                SqlHelper.AddWithValue(cmd, "@RelatedItemType", SqlDbType.VarChar, RELATEDITEMTYPE_SIZE, EvalSqlString(false, true, RelatedItemType));
                                didChange = true;
                                first = false;
                            }

                            // The row is filtered by RelateID and by the LastChangedDateTime
                            // loaded with it. If the stored timestamp has changed since this
                            // object read it, no row matches.
                            cmd.CommandText += " WHERE [RelateID]=@RelateID ";
                            SqlHelper.AddWithValue(cmd, "@RelateID", RelateID);
                            // A null timestamp must be matched with IS NULL, because an equals
                            // comparison with NULL is never true in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            if (didChange)
                            {
                                // On success, Refresh reloads the row and resets the snapshot, so
                                // a second Save straight after writes nothing.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                retVal.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    Refresh();
                                }
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                    else
                    {
                        retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(retVal, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!retVal.IsError)
                        {
                            // Only the six editable columns are inserted. RelateID and the audit
                            // columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[VOptionRelate] ([ProjectID],[PlanID],[PrimaryItemID],[PrimaryItemType],[RelatedItemID],[RelatedItemType]) VALUES (@ProjectID,@PlanID,@PrimaryItemID,@PrimaryItemType,@RelatedItemID,@RelatedItemType)";

                            SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);

                            SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);

                            SqlHelper.AddWithValue(cmd, "@PrimaryItemID", PrimaryItemID);

                            SqlHelper.AddWithValue(cmd, "@PrimaryItemType", SqlDbType.VarChar, PRIMARYITEMTYPE_SIZE, EvalSqlString(false, true, PrimaryItemType));

                            SqlHelper.AddWithValue(cmd, "@RelatedItemID", RelatedItemID);

                            SqlHelper.AddWithValue(cmd, "@RelatedItemType", SqlDbType.VarChar, RELATEDITEMTYPE_SIZE, EvalSqlString(false, true, RelatedItemType));

                            // The new identity is stored in RelateID before Refresh, so that
                            // Refresh can find the row by key and load the audit columns and the
                            // snapshot.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            retVal.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                RelateID = sr.Identity;
                                Refresh();
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // retVal is still null if the exception came before the response list was created,
                // for example while getting the command. The operation is then chosen from
                // ExistsInDatabase.
                if (retVal == null) retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                retVal.AddResult("Save", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Reloads by RelateID and returns true only when a row was read. If no row is found, the
        /// properties and snapshot stay as they were and the method returns false. An error is
        /// logged and also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = VOptionRelate.BASE_QUERY + "WHERE [RelateID]=@RelateID";
                    SqlHelper.AddWithValue(cmd, "@RelateID", RelateID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VOptionRelate.LOG.Error(ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns null both when no row has that key and when the query fails, the latter after
        /// logging.
        /// </summary>
        public static VOptionRelate Get(Int32 RelateID)
        {
            VOptionRelate item = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = VOptionRelate.BASE_QUERY + "WHERE [RelateID]=@RelateID";
                    SqlHelper.AddWithValue(cmd, "@RelateID", RelateID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            item = new VOptionRelate(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                item = null;
            }

            return item;
        }

        /// <summary>
        /// Loads the rows whose RelateID is in the list, through an IN clause built by SqlHelper.
        /// Ids with no row are skipped, so the result can be shorter than the input, and with no
        /// ORDER BY its order is the database's. On failure the error is logged and an empty list
        /// is returned, just as when nothing matches.
        /// </summary>
        public static List<VOptionRelate> Get(List<Int32> RelateID)
        {
            List<VOptionRelate> retVal = new List<VOptionRelate>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = VOptionRelate.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<Int32>(cmd, "@Param", "[RelateID]", RelateID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new VOptionRelate(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = new List<VOptionRelate>();
            }

            return retVal;
        }

        /// <summary>
        /// Undoes unsaved edits by copying each snapshot field back to its property, including
        /// RelateID and the audit values.
        /// </summary>
        public void ResetFromCached()
        {
            //Primary Key
            RelateID = _relateID;

            ProjectID = _projectID;
            PlanID = _planID;
            PrimaryItemID = _primaryItemID;
            PrimaryItemType = _primaryItemType;
            RelatedItemID = _relatedItemID;
            RelatedItemType = _relatedItemType;

            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;


            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;

        }

        /// <summary>
        /// Deletes by RelateID after optional validation. PostDelete receives the result whether or
        /// not the delete itself reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        retVal.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!retVal.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[VOptionRelate] WHERE [RelateID]=@RelateID";

                        SqlHelper.AddWithValue(cmd, "@RelateID", RelateID);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        retVal.AddResult("Delete", sr);
                        PostDelete(retVal);
                        if (!sr.IsError)
                        {
                            // After a successful delete, the key and audit values are cleared in
                            // both property and snapshot while the editable values stay. A later
                            // Save therefore inserts them as a new row.
                            RelateID = _relateID = 0;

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
                retVal.AddResult("Delete", ex);
            }

            return retVal;
        }

        public override string ToString()
        {
            return "VOptionRelate";
        }

        public override Boolean Equals(object obj)
        {
            // Equality uses RelateID alone, so any two instances with RelateID 0, such as two
            // unsaved ones, are equal. Because Save and Delete change RelateID and the hash code
            // follows it, do not keep an instance in a hashed collection across those calls.
            return obj != null && obj is VOptionRelate && ((VOptionRelate)obj).RelateID == RelateID;
        }

        public override int GetHashCode()
        {
            return RelateID.GetHashCode();
        }
    }
}
