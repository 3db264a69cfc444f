/*
 * Maps rows of the ColorType table to objects and lets callers load, insert, update and delete
 * them. Each instance keeps two copies of its values: public properties that callers edit, and
 * private underscore fields that hold the last values loaded or saved. Save compares the two
 * copies to decide which columns to update. It then reloads the row through Refresh, and Refresh
 * refreshes both copies through Init. Static Get, List and Verbose read rows through BASE_QUERY,
 * and Delete asks SupportTableHelper to clear references to the removed key.
 */
using NLog;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    public class ColorType : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ColorType).FullName);

        public static readonly string TABLE = "ColorType";
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The Description property is stored in the Color column, so this constant holds the
        /// column name rather than the property name.
        /// </summary>
        public static readonly string CN_Description = "Color";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int COLOR_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //Select all fields in the ColorType table
        internal static string BASE_QUERY = "SELECT "
        + "[ColorType].[SeqNum],"
        + "[ColorType].[Color],"
        + "[ColorType].[InsertedBy],"
        + "[ColorType].[InsertedDateTime],"
        + "[ColorType].[LastChangedBy],"
        + "[ColorType].[LastChangedDateTime] "
        + "FROM "
        + "[dbo].[ColorType] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold the values as last read from or written to the database. Save compares
        /// Description with _description to find changes, and ResetFromCached copies these values
        /// back over the properties.
        /// </summary>
        private int _seqNum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        public ColorType()
            : base()
        {
            // Each line sets the property and its cached field together, so a new object starts
            // with no pending changes. SeqNum 0 marks it as not yet stored.
            SeqNum = _seqNum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, SeqNum stays 0 from this(), so saving the copy inserts a
        /// new row instead of updating the source row. A null source gives the same result as the
        /// default constructor, and AddOnInit(false) is then not called.
        /// </summary>
        public ColorType(ColorType colortype, bool clearPrimaryKey = true)
            : this()
        {
            if (colortype != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = colortype.SeqNum;
                }
                Description = _description = colortype.Description;
                InsertedBy = _insertedBy = colortype.InsertedBy;
                InsertedDateTime = _insertedDateTime = colortype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = colortype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = colortype.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns are in BASE_QUERY order.
        /// </summary>
        internal ColorType(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, 0 to 5, so the column order in BASE_QUERY must not change without
        /// updating these indexes. The dates go through SqlHelper.GetNullableDate, while the three
        /// strings are read with GetString, which requires non-null values in those columns.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copies values into the properties only, leaving the cached fields alone, so a later Save
        /// treats a changed Description as an update. SeqNum is not copied, so the target row stays
        /// the same.
        /// </summary>
        public void Merge(ColorType colortype)
        {
            if (colortype != null)
            {
                Description = colortype.Description;
                InsertedBy = colortype.InsertedBy;
                InsertedDateTime = colortype.InsertedDateTime;
                LastChangedBy = colortype.LastChangedBy;
                LastChangedDateTime = colortype.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Only Description has a public setter; the key and audit values are set inside this
        /// assembly, from reads or saves.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // A key of 0 is the only signal for an unsaved object, and Delete sets it back to 0.
            get { return (SeqNum != 0); }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object reports "0".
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

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList mr = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Update path. PreSave runs before validation, and PostSave runs only when
                    // neither validation nor an earlier step has marked the response as an error.
                    if (ExistsInDatabase)
                    {
                        mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(mr, skipValidation);

                        //Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!mr.IsError)
                        {
                            bool isFirst = true;
                            //Determine if it doesn't need to execute the query
                            bool performQuery = false;
                            cmd.CommandText = "UPDATE [dbo].[ColorType] SET ";
                            // Description is the only column this update can write. If it equals
                            // the cached value, performQuery stays false, no SQL runs, and
                            // PostSave still runs without a "Save" result being added.
                            if (Description != _description)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Description));
                                performQuery = true;
                                isFirst = false;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            //this is important to check that the object being edited is the same object that was from the database
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            //only execute if something was updated
                            if (performQuery)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                mr.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh calls Init, which overwrites both the properties and
                                    // the cached fields, so after a successful update _description
                                    // equals Description and the new LastChangedDateTime is held
                                    // for the next save.
                                    Refresh(); 
                                }
                            }

                            PostSave(mr, skipValidation);
                        }
                    }
                    else
                    {
                        mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(mr, skipValidation);

                        //Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!mr.IsError)
                        {
                            // Only Color is inserted; SeqNum comes back as the identity value, and
                            // the other columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[ColorType] ([Color]) VALUES (@Color)";
                            SqlHelper.AddWithValue(cmd, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Description));
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            mr.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The new identity must be set before Refresh, because Refresh
                                // selects by SeqNum; with 0 it would find no row.
                                SeqNum = sqlResponse.Identity;
                                Refresh(); //Should upload default values for the record
                            }

                            PostSave(mr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // mr is still null if the exception happens before the response list is created,
                // for example while getting the command, so one is created here.
                if (mr == null)
                {
                    mr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                mr.AddResult("Save", ex);
            }

            return mr;
        }

        /// <summary>
        /// Returns false both when no row has the current SeqNum and when the query throws; in
        /// either case the object's values are left as they were.
        /// </summary>
        public override bool Refresh()
        {
            bool isSuccess = false;

            try
            {
                // BASE_QUERY ends with a space, so "WHERE" can be appended directly.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            isSuccess = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                isSuccess = false;
            }

            return isSuccess;
        }


        /*** STATIC  ***/
        public static ColorType Get(int SeqNum)
        {
            // Returns null when no row matches and also when an exception occurs, so callers
            // cannot tell the two cases apart.
            var color = default(ColorType);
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
                            color = new ColorType(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                color = null;
            }

            return color;
        }

        /// <summary>
        /// Rows come back in whatever order the database returns them, and only ids that exist
        /// produce objects. For example, ids 1, 2 and 99 give two objects if 99 has no row. Any
        /// exception is logged and yields an empty list.
        /// </summary>
        public static List<ColorType> Get(List<int> SeqNum)
        {
            var retval = new List<ColorType>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause supplies the condition on [SeqNum] that follows the
                    // "WHERE " already in the command text, using parameters named from "@Param".
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retval.Add(new ColorType(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retval = new List<ColorType>();
            }
            return retval;
        }

        /*** Reset To Cached ***/
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy ;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy ;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /*** DELETE ***/
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try block, so unlike Save the catch block
            // always has one to add to.
            OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //Validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        mr.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Delete runs no PreSave; validation is the only check before the DELETE
                    // statement.
                    if (!mr.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ColorType] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        mr.AddResult("Delete", sqlResponse);

                        // PostDelete runs before SeqNum is reset below, so it still sees the key
                        // of the removed row.
                        PostDelete(mr);

                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save on
                            // this object inserts a new row. Description is kept in both copies.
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
                mr.AddResult("Delete", exc);
            }

            return mr;
        }

        public override string ToString()
        {
            return "ColorType";
        }

        public override bool Equals(object obj)
        {
            // Equality uses only SeqNum, so two unsaved objects, both with key 0, compare equal
            // even when their descriptions differ.
            return (obj != null && obj is ColorType && ((ColorType)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// This matches Equals, so hashing collections treat objects with the same key as the same
        /// entry.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public override IDataValidator GetDataValidator()
        {
            return new ColorTypeValidator(this);
        }

        /* LIST */
        public static List<ColorType> List()
        {
            var retval = new List<ColorType>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // BASE_QUERY already ends with a space, so the leading space here only doubles it.
                cmd.CommandText = BASE_QUERY + " ORDER BY [Color] ASC";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retval.Add(new ColorType(rs));
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Matches the Color column exactly and returns the first row read. Because there is no
        /// ORDER BY, which row comes first is not fixed if several rows share a value. It returns
        /// null when nothing matches or on error.
        /// </summary>
        public static ColorType Get(string desc) 
        {
            var color = default(ColorType);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Color]=@Color";
                    // This overload of AddWithValue gives no explicit type or size, unlike the
                    // @Color parameters in Save.
                    SqlHelper.AddWithValue(cmd, "@Color", desc);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            color = new ColorType(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                color = null;
            }

            return color;
        }
        /*** STATIC HELPERS ***/
        public static string Verbose(int SeqNum)
        {
            string retval = "";
            ColorType color = Get(SeqNum);
            if (color != null)
            {
                retval = color.Description;
            }
            return retval;
        }
        protected override void PostDelete(OperationResponseList mr)
        {
            // References are removed only when neither validation nor the DELETE has put an error
            // in the response.
            if (!mr.IsError)
            {
                // Passes the table name, "ColorAdd", and the deleted key to
                // SupportTableHelper.RemoveRefsToDeletedRecord.
                SupportTableHelper.RemoveRefsToDeletedRecord("ColorType", "ColorAdd", SeqNum);
            }
        }
    }
}
