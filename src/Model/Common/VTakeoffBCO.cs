/*
 * Maps one row of the VTakeoffBCO table to an object that can be loaded, edited, inserted, updated
 * and deleted. Each column has a public property holding the current value and a private field
 * holding the value last loaded from the database. Init sets both copies, while callers and Merge
 * change only the property. Save compares each property with its field so that an update writes
 * only the changed columns, then calls Refresh, which reruns BASE_QUERY and Init so that both
 * copies match the stored row again. A FlexID of zero marks an object not yet stored, and that one
 * value chooses insert or update in Save, keys Refresh and Delete, and decides equality.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using NLog;

using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// PreSave, PostSave, PostDelete, GetDataValidator, AddOnInit and EvalSqlString are called here
    /// but defined outside this class; this class supplies the SQL text, parameters and column
    /// mapping.
    /// </summary>
    public class VTakeoffBCO : AbstractModel
    {
        //================================================================================================================================
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VTakeoffBCO).FullName);
        /// <summary>
        /// DefaultFriendlyName returns this name, and it matches the table that Save, Delete and
        /// BASE_QUERY use.
        /// </summary>
        public static readonly String TABLE = "VTakeoffBCO";

        /// <summary>
        /// Save and BASE_QUERY spell the column names literally and do not use these constants, so
        /// renaming a column means changing the SQL text as well as the constant.
        /// </summary>
        public static readonly String CN_FlexID = "FlexID";
        public static readonly String CN_ProjectID = "ProjectID";
        public static readonly String CN_PlanID = "PlanID";
        public static readonly String CN_BCOTakeoffID = "BCOTakeoffID";
        public static readonly String CN_BCOArea = "BCOArea";
        public static readonly String CN_RelatedTakeoffID = "RelatedTakeoffID";
        public static readonly String CN_RelatedArea = "RelatedArea";
        public static readonly String CN_UnusedString = "UnusedString";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";



        /// <summary>
        /// Save passes BCOAREA_SIZE and RELATEDAREA_SIZE as the VarChar parameter lengths for
        /// BCOArea and RelatedArea; Save never writes the two audit columns, so their sizes are not
        /// used in this class.
        /// </summary>
        public static readonly int BCOAREA_SIZE = 50;
        public static readonly int RELATEDAREA_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        //================================================================================================================================

        private Int32 _flexID = 0;
        /// <summary>
        /// The underscore fields hold the values of the last loaded row. Init, the constructors and
        /// Delete set them together with the property, Save compares against them to find changed
        /// columns, and ResetFromCached copies them back.
        /// </summary>
        private Int32 _projectID = 0;
        private Int32 _planID = 0;
        private Int32 _bCOTakeoffID = 0;
        private String _bCOArea = "";
        private Int32 _relatedTakeoffID = 0;
        private String _relatedArea = "";
        private String _unusedString = "";
        private String _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;

        //================================================================================================================================
        public VTakeoffBCO()
            : base()
        {
            // Property and cache both start at 0, empty string or null, so a new object has FlexID
            // 0 and counts as an insert.
            FlexID = _flexID = 0;
            ProjectID = _projectID = 0;
            PlanID = _planID = 0;
            BCOTakeoffID = _bCOTakeoffID = 0;
            BCOArea = _bCOArea = "";
            RelatedTakeoffID = _relatedTakeoffID = 0;
            RelatedArea = _relatedArea = "";
            UnusedString = _unusedString = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Passes true for a fresh object; the reader, copy and Merge paths later call
            // AddOnInit(false) after filling in values.
            AddOnInit(true);
        }

        //================================================================================================================================
        internal VTakeoffBCO(SqlDataReader rs)
            : this()
        {
            // Init runs after this(), so the stored row replaces the defaults in both the property
            // and the cache.
            Init(rs);
            AddOnInit(false);
        }

        //================================================================================================================================
        public VTakeoffBCO(VTakeoffBCO vtakeoffbco, bool clearPrimaryKey = true)
            : this()
        {
            if (vtakeoffbco != null)
            {
                // With the default clearPrimaryKey of true, FlexID stays 0 and the copy saves as a
                // new row; passing false keeps the source FlexID so the copy updates the same row.
                // All other columns, audit fields included, go into both property and cache, so
                // the copy starts with no pending changes.
                if (clearPrimaryKey == false) FlexID = _flexID = vtakeoffbco.FlexID;
                ProjectID = _projectID = vtakeoffbco.ProjectID;
                PlanID = _planID = vtakeoffbco.PlanID;
                BCOTakeoffID = _bCOTakeoffID = vtakeoffbco.BCOTakeoffID;
                BCOArea = _bCOArea = vtakeoffbco.BCOArea;
                RelatedTakeoffID = _relatedTakeoffID = vtakeoffbco.RelatedTakeoffID;
                RelatedArea = _relatedArea = vtakeoffbco.RelatedArea;
                UnusedString = _unusedString = vtakeoffbco.UnusedString;
                InsertedBy = _insertedBy = vtakeoffbco.InsertedBy;
                InsertedDateTime = _insertedDateTime = vtakeoffbco.InsertedDateTime;
                LastChangedBy = _lastChangedBy = vtakeoffbco.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = vtakeoffbco.LastChangedDateTime;
                // When the source is null, only the AddOnInit(true) from this() has run and the
                // object keeps its defaults.
                AddOnInit(false);
            }
        }

        //================================================================================================================================
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 11 follow the column order of BASE_QUERY, so adding or reordering a
            // column there needs the same change here.
            FlexID = _flexID = rs.GetInt32(0);
            ProjectID = _projectID = rs.GetInt32(1);
            PlanID = _planID = rs.GetInt32(2);
            BCOTakeoffID = _bCOTakeoffID = rs.GetInt32(3);
            BCOArea = _bCOArea = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            RelatedTakeoffID = _relatedTakeoffID = rs.GetInt32(5);
            RelatedArea = _relatedArea = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // The two date columns go through SqlHelper.GetNullableDate so that a NULL becomes a
            // null DateTime?; the other columns use GetInt32 and GetString, which need a non-NULL
            // value in the column.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }

        //================================================================================================================================
        public void Merge(VTakeoffBCO vtakeoffbco)
        {
            if (vtakeoffbco != null)
            {
                // Only properties change and FlexID is not copied, so the target keeps its
                // identity and cached values, and a later Save writes every merged column that
                // differs from what was loaded. The merged LastChangedDateTime also becomes the
                // value that the UPDATE checks against.
                ProjectID = vtakeoffbco.ProjectID;
                PlanID = vtakeoffbco.PlanID;
                BCOTakeoffID = vtakeoffbco.BCOTakeoffID;
                BCOArea = vtakeoffbco.BCOArea;
                RelatedTakeoffID = vtakeoffbco.RelatedTakeoffID;
                RelatedArea = vtakeoffbco.RelatedArea;
                UnusedString = vtakeoffbco.UnusedString;
                InsertedBy = vtakeoffbco.InsertedBy;
                InsertedDateTime = vtakeoffbco.InsertedDateTime;
                LastChangedBy = vtakeoffbco.LastChangedBy;
                LastChangedDateTime = vtakeoffbco.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        //================================================================================================================================
        public Int32 FlexID { get; internal set; }
        /// <summary>
        /// FlexID and the audit properties have internal setters and are set here only by loading,
        /// Save and Delete; the seven editable properties are the only values Save writes.
        /// </summary>
        public Int32 ProjectID { get; set; }
        public Int32 PlanID { get; set; }
        public Int32 BCOTakeoffID { get; set; }
        public String BCOArea { get; set; }
        public Int32 RelatedTakeoffID { get; set; }
        public String RelatedArea { get; set; }
        public String UnusedString { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        //===============================================================================================================================
        public override Boolean ExistsInDatabase { get { return FlexID != 0; } }

        //===============================================================================================================================
        public override Boolean IsInsert { get { return !ExistsInDatabase; } }

        //===============================================================================================================================
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object reports "0".
                return FlexID.ToString();
            }
        }

        //===============================================================================================================================
        public override String DefaultFriendlyName { get { return TABLE; } }

        //===============================================================================================================================
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Stays null until one of the two branches creates it, so the catch block can tell
            // whether it must build a list itself.
            OperationResponseList responseList = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A non-zero FlexID selects UPDATE and zero selects INSERT.
                    if (ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, and validation is skipped when
                        // skipValidation is true. If responseList then reports an error, no SQL
                        // runs and PostSave is not called.
                        PreSave(responseList, skipValidation);
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (responseList.IsError == false)
                        {
                            // firstPass decides whether a comma goes before the next assignment,
                            // and saveNeeded records whether any column changed. Example: if only
                            // PlanID and BCOArea differ from their cached values, the text becomes
                            // "UPDATE [dbo].[VTakeoffBCO] SET [PlanID]=@PlanID,[BCOArea]=@BCOArea
                            // WHERE [FlexID]=@FlexID AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            Boolean firstPass = true;
                            Boolean saveNeeded = false;
                            cmd.CommandText = "UPDATE [dbo].[VTakeoffBCO] SET ";

                            // Each editable column is compared with its cached value; FlexID and
                            // the audit columns are never checked, so they never appear in the SET
                            // list.
                            if (ProjectID != _projectID)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[ProjectID]=@ProjectID";
                                SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                                saveNeeded = true;
                                firstPass = false;
                            }
                            if (PlanID != _planID)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[PlanID]=@PlanID";
                                SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                                saveNeeded = true;
                                firstPass = false;
                            }
                            if (BCOTakeoffID != _bCOTakeoffID)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[BCOTakeoffID]=@BCOTakeoffID";
                                SqlHelper.AddWithValue(cmd, "@BCOTakeoffID", BCOTakeoffID);
                                saveNeeded = true;
                                firstPass = false;
                            }
                            // The != on strings is an ordinal, case-sensitive comparison, so a
                            // change of letter case alone counts as a change and is written.
                            if (BCOArea != _bCOArea)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[BCOArea]=@BCOArea";
                                SqlHelper.AddWithValue(cmd, "@BCOArea", SqlDbType.VarChar, BCOAREA_SIZE, EvalSqlString(false, true, BCOArea));
                                saveNeeded = true;
                                firstPass = false;
                            }
                            if (RelatedTakeoffID != _relatedTakeoffID)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[RelatedTakeoffID]=@RelatedTakeoffID";
                                SqlHelper.AddWithValue(cmd, "@RelatedTakeoffID", RelatedTakeoffID);
                                saveNeeded = true;
                                firstPass = false;
                            }
                            if (RelatedArea != _relatedArea)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[RelatedArea]=@RelatedArea";
                                SqlHelper.AddWithValue(cmd, "@RelatedArea", SqlDbType.VarChar, RELATEDAREA_SIZE, EvalSqlString(false, true, RelatedArea));
                                saveNeeded = true;
                                firstPass = false;
                            }
                            if (UnusedString != _unusedString)
                            {
                                cmd.CommandText += (firstPass ? "" : ",") + "[UnusedString]=@UnusedString";
                                // UnusedString is sent as a Char parameter of length 1.
                                SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
                                saveNeeded = true;
                                firstPass = false;
                            }

                            // The WHERE clause is appended even when no column changed; the SET
                            // list is then empty, but the command is never executed because
                            // saveNeeded stays false.
                            cmd.CommandText += " WHERE [FlexID]=@FlexID ";
                            SqlHelper.AddWithValue(cmd, "@FlexID", FlexID);

                            // The update matches only if the row's LastChangedDateTime still
                            // equals the value this object holds, or is still NULL when none is
                            // held. If another save changed it in between, no row matches and
                            // nothing is written.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += ("AND [LastChangedDateTime] IS NULL");
                            }
                            else
                            {
                                cmd.CommandText += ("AND [LastChangedDateTime]=@LastChangedDateTime");
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (saveNeeded == true)
                            {
                                // The outcome, success or error, is recorded under "Save" in
                                // responseList.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", response);
                                if (response.IsError == false)
                                {
                                    // Reloading brings the cache in line with the values just
                                    // written and reads back the audit columns from the table; the
                                    // boolean result of Refresh is ignored here.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not a write happened, including when no
                            // column changed.
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responseList, skipValidation);
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (responseList.IsError == false)
                        {

                            // Only the seven editable columns are supplied. FlexID comes back as
                            // the identity value, and the audit columns keep whatever the table
                            // gives them, which Refresh then reads back.
                            cmd.CommandText = "INSERT INTO [dbo].[VTakeoffBCO] ([ProjectID],[PlanID],[BCOTakeoffID],[BCOArea],[RelatedTakeoffID],[RelatedArea],[UnusedString])"+
                                " VALUES (@ProjectID,@PlanID,@BCOTakeoffID,@BCOArea,@RelatedTakeoffID,@RelatedArea,@UnusedString)";

                            SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                            SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                            SqlHelper.AddWithValue(cmd, "@BCOTakeoffID", BCOTakeoffID);
                            SqlHelper.AddWithValue(cmd, "@BCOArea", SqlDbType.VarChar, BCOAREA_SIZE, EvalSqlString(false, true, BCOArea));
                            SqlHelper.AddWithValue(cmd, "@RelatedTakeoffID", RelatedTakeoffID);
                            SqlHelper.AddWithValue(cmd, "@RelatedArea", SqlDbType.VarChar, RELATEDAREA_SIZE, EvalSqlString(false, true, RelatedArea));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

                            // The outcome, including any error, is recorded under "Save" in
                            // responseList.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", response);
                            if (response.IsError == false)
                            {
                                // Setting FlexID switches the object to update mode and gives
                                // Refresh its key; if the insert fails, FlexID stays 0 and the
                                // next Save tries to insert again.
                                FlexID = response.Identity;
                                Refresh();
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Exceptions are logged and returned in responseList, not thrown. A new list is
                // built here only when the failure happened before either branch created one, for
                // example while getting the command.
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }


        //================================================================================================================================
        public override Boolean Refresh()
        {
            Boolean results = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY reads with the NOLOCK table hint, so it does not wait on locks
                    // held by other transactions and can see their uncommitted data.
                    cmd.CommandText = BASE_QUERY + "WHERE [FlexID]=@FlexID";
                    SqlHelper.AddWithValue(cmd, "@FlexID", FlexID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, as after a delete or with FlexID 0, the object is
                        // left unchanged and the result is false; an exception is logged and also
                        // gives false.
                        if (rs.Read())
                        {
                            Init(rs);
                            results = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                results = false;
            }
            return results;
        }

        //================================================================================================================================
        public static VTakeoffBCO Get(Int32 FlexID)
        {
            // Returns null both when no row has this FlexID and when the query throws, so a caller
            // cannot tell the two cases apart.
            VTakeoffBCO results = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [FlexID]=@FlexID";
                    SqlHelper.AddWithValue(cmd, "@FlexID", FlexID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            results = new VTakeoffBCO(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                results = null;
            }
            return results;
        }

        //================================================================================================================================
        public static List<VTakeoffBCO> Get(List<Int32> FlexID)
        {
            // The rows come back in the order the reader returns them, which is not necessarily
            // the order of the input list, and ids with no row are simply absent.
            List<VTakeoffBCO> results = new List<VTakeoffBCO>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[FlexID]", FlexID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new VTakeoffBCO(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any exception discards the rows read so far and returns an empty list, the same
                // result as when nothing matched.
                results = new List<VTakeoffBCO>();
            }
            return results;
        }

        //================================================================================================================================
        public void ResetFromCached()
        {
            // Restores every property, FlexID and audit fields included, to the values from the
            // last load, discarding unsaved edits; for an object never loaded, that means the
            // constructor defaults.
            FlexID = _flexID;
            ProjectID = _projectID;
            PlanID = _planID;
            BCOTakeoffID = _bCOTakeoffID;
            BCOArea = _bCOArea;
            RelatedTakeoffID = _relatedTakeoffID;
            RelatedArea = _relatedArea;
            UnusedString = _unusedString;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        //================================================================================================================================
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Validates unless skipValidation is set, then matches the row by FlexID alone,
            // without the LastChangedDateTime condition that Save adds.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this); ;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (skipValidation == false)
                    {
                        validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (responseList.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[VTakeoffBCO] WHERE [FlexID]=@FlexID";
                        SqlHelper.AddWithValue(cmd, "@FlexID", FlexID);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", response);

                        // PostDelete runs after the SQL whether the delete succeeded or reported
                        // an error.
                        PostDelete(responseList);

                        if (response.IsError == false)
                        {
                            // On success, only FlexID and the audit fields return to their
                            // defaults. The editable columns stay in both property and cache, so a
                            // later Save inserts them as a new row.
                            FlexID = _flexID = 0;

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

        //================================================================================================================================
        public override String ToString()
        {
            // Returns the fixed table name, not any data from the row.
            return "VTakeoffBCO";
        }

        //================================================================================================================================
        public override Boolean Equals(object obj)
        {
            // Equality and the hash code depend only on FlexID. Two unsaved objects are therefore
            // equal, and an object's hash code changes when Save assigns its identity, so it
            // should not sit in a hash set or serve as a dictionary key across an insert.
            return (obj != null) && (obj is VTakeoffBCO) && (((VTakeoffBCO)obj).FlexID == FlexID);
        }

        //================================================================================================================================
        public override Int32 GetHashCode()
        {
            return FlexID.GetHashCode();
        }

        //================================================================================================================================
        internal static String BASE_QUERY = "SELECT [VTakeoffBCO].[FlexID],[VTakeoffBCO].[ProjectID],[VTakeoffBCO].[PlanID],"+
            "[VTakeoffBCO].[BCOTakeoffID],[VTakeoffBCO].[BCOArea],[VTakeoffBCO].[RelatedTakeoffID],[VTakeoffBCO].[RelatedArea],"+
            "[VTakeoffBCO].[UnusedString],[VTakeoffBCO].[InsertedBy],[VTakeoffBCO].[InsertedDateTime],[VTakeoffBCO].[LastChangedBy],"+
            "[VTakeoffBCO].[LastChangedDateTime] FROM [dbo].[VTakeoffBCO] WITH(NOLOCK) ";
    }
}
