/*
 * Maps one row of the dbo.GW_UomException table to an object, and loads, saves and deletes that
 * row. Each column is held twice: a public property that callers edit, and a private cached field
 * holding the value last read from the database. Save compares the two so that an UPDATE sets only
 * the columns that changed. ResetFromCached copies the cache back over the properties. A Seqnum of
 * 0 marks an unsaved object, so Save inserts it, takes the new identity, and calls Refresh to
 * reload the row. Save, Delete, Refresh and both Get methods catch exceptions, log them, and
 * report them through their return values instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Only Category, Group, Attribute and UOM are ever written by Save. Seqnum and the four audit
    /// columns are read from the row and only cleared locally, by Delete.
    /// </summary>
    public class GW_UomException : AbstractModel
    {
        /*
         * Constructors
         */

        public GW_UomException()
        {
            // Setting each property and its cache to the same value leaves a new object with no
            // pending changes and with Seqnum 0, so ExistsInDatabase is false and the first Save
            // takes the insert branch.
            Seqnum = _seqnum = 0;
            Category = _category = "";
            Group = _group = "";
            Attribute = _attribute = "";
            UOM = _uOM = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only this constructor passes true here. The copy constructor, the reader constructor
            // and Merge all pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, the copy keeps Seqnum 0 and saving it inserts
        /// a new row. With false, the copy shares the source's Seqnum, compares equal to it, and a
        /// Save updates that same row. A null source leaves the blank object built by this().
        /// </summary>
        public GW_UomException(GW_UomException gw_uomexception, bool clearPrimaryKey = true) : this()
        {
            if (gw_uomexception != null)
            {
                if (!clearPrimaryKey)
                {
                    Seqnum = _seqnum = gw_uomexception.Seqnum;
                }

                // Copying into both the property and the cache means the copy starts with no
                // pending changes. So a copy that keeps its key does nothing on Save until a
                // property is edited.
                Category = _category = gw_uomexception.Category;
                Group = _group = gw_uomexception.Group;
                Attribute = _attribute = gw_uomexception.Attribute;
                UOM = _uOM = gw_uomexception.UOM;
                InsertedBy = _insertedBy = gw_uomexception.InsertedBy;
                InsertedDateTime = _insertedDateTime = gw_uomexception.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gw_uomexception.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gw_uomexception.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row, with its columns in BASE_QUERY order,
        /// because Init reads them by ordinal.
        /// </summary>
        internal GW_UomException(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns 0 to 8 by position, in the order BASE_QUERY selects them, so adding or
        /// reordering columns in that query has to be matched here. The string columns use
        /// GetString, which throws on a database NULL. Only the two date columns may be NULL here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Writing both the property and the cache discards any unsaved edits, so after Refresh
            // the object reports no changed columns.
            Seqnum = _seqnum = rs.GetInt32(0);
            Category = _category = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Group = _group = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Attribute = _attribute = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies only the properties, not the cached fields. The merged values therefore count as
        /// changes on the next Save, which updates this object's row because Seqnum is left as it
        /// was. The audit properties are copied too, but Save never writes them. AddOnInit(false)
        /// runs even when the source is null.
        /// </summary>
        public void Merge(GW_UomException gw_uomexception)
        {
            if (gw_uomexception != null)
            {
                Category = gw_uomexception.Category;
                Group = gw_uomexception.Group;
                Attribute = gw_uomexception.Attribute;
                UOM = gw_uomexception.UOM;
                InsertedBy = gw_uomexception.InsertedBy;
                InsertedDateTime = gw_uomexception.InsertedDateTime;
                LastChangedBy = gw_uomexception.LastChangedBy;
                LastChangedDateTime = gw_uomexception.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /*
        * Fields
        */
        private int _seqnum;
        /// <summary>
        /// The cached fields hold the values as last loaded or saved. Save compares each editable
        /// property against its field to decide which columns go into the UPDATE.
        /// </summary>
        private String _category;
        private String _group;
        private String _attribute;
        private String _uOM;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /*
         * Properties
         */

/// <summary>
/// Sequence Number { PK }
/// </summary>
        public int Seqnum { get; internal set; }

/// <summary>
/// Category
/// </summary>
        public String Category { get; set; }

/// <summary>
/// Group
/// </summary>
        public String Group { get; set; }

/// <summary>
/// Attribute
/// </summary>
        public String Attribute { get; set; }

/// <summary>
/// UOM
/// </summary>
        public String UOM { get; set; }

/// <summary>
/// Inserted By User ID { FK - [AppUser] }
/// </summary>
        public String InsertedBy { get; internal set; }
        /// <summary>
        /// Inserted Date Time
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

/// <summary>
/// Last Changed By User ID { FK - [AppUser] }
/// </summary>
        public String LastChangedBy { get; internal set; }
        /// <summary>
        /// Last Changed Date Time
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// This Model supports a single Database Column as its PK.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Any nonzero Seqnum counts as stored. Delete sets it back to 0, so a deleted
                // object is inserted again as a new row if it is saved.
                return  Seqnum != 0;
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
                // An unsaved object reports "0" here, because its Seqnum is still 0.
                return Seqnum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /*
         * Methods
         */

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends. Each branch below fills in
                // its text and parameters.
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    /*
                     * Does the record exist in the database already?
                     */
                    if (ExistsInDatabase)
                    {
                        #region Update

                        // responses is only assigned inside each branch; when an exception is
                        // thrown before this point, the catch block creates it to carry the
                        // error.
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation in both branches and receives the same
                        // response list.
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // If PreSave or validation has left an error in responses, no SQL runs and
                        // PostSave is skipped.
                        if (!responses.IsError)
                        {
                            // first decides whether a comma comes before the next assignment. For
                            // example, if only Group and UOM changed, the text becomes "UPDATE
                            // [dbo].[GW_UomException] SET [Group]=@Group,[UOM]=@UOM WHERE
                            // [Seqnum]=@Seqnum AND [LastChangedDateTime]=@LastChangedDateTime".
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[GW_UomException] SET ";

						    // Each editable column is compared with ordinary string equality
						    // against its cached value. A column whose value is unchanged is left
						    // out of SET and gets no parameter.
						    if (this.Category != _category)
                            {
                                cmd.CommandText += ((first ? "" : ",") + "[Category]=@Category");
                                SqlHelper.AddWithValue(cmd, "@Category", System.Data.SqlDbType.VarChar,CATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Category));

                                changed = true;
                                first = false;
                            }

						    if (this.Group != _group)
                            {
                                cmd.CommandText += ((first ? "" : ",") + "[Group]=@Group");
                                SqlHelper.AddWithValue(cmd, "@Group", System.Data.SqlDbType.VarChar,GROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Group));

                                changed = true;
                                first = false;
                            }

						    if (this.Attribute != _attribute)
                            {
                                cmd.CommandText += ((first ? "" : ",") + "[Attribute]=@Attribute");
                                SqlHelper.AddWithValue(cmd, "@Attribute", System.Data.SqlDbType.VarChar,ATTRIBUTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Attribute));

                                changed = true;
                                first = false;
                            }

						    if (this.UOM != _uOM)
                            {
                                cmd.CommandText += ((first ? "" : ",") + "[UOM]=@UOM");
                                SqlHelper.AddWithValue(cmd, "@UOM", System.Data.SqlDbType.VarChar,UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UOM));

                                changed = true;
                                first = false;
                            }


                            // The WHERE clause is appended even when nothing changed. That is
                            // harmless, because the command runs only when changed is true.
                            cmd.CommandText += " WHERE [Seqnum]=@Seqnum "; 
                            SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);

                            // SQL comparisons with NULL never match, so a row whose
                            // LastChangedDateTime has never been set has to be matched with IS
                            // NULL. If another writer has changed the timestamp since this object
                            // was loaded, no row matches and the update reports zero rows.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When no column differs, no statement runs, no Save result is added,
                            // and Refresh is skipped, but PostSave still runs.
                            if (changed)
                            {
                                /*
                                 * NOTE: We enforce an update count of [1] here as this column is a PK and we enforce the DB record was loaded 
                                 *      using the DateTime column as well. Therefore, it is impossible to update this record using this logic and
                                 *      update any other rows than this record. Expecting any other result is an error. (Also, if the "LastChangedDateTime"
                                 *      doesn't match, the database will return a [0] which is what we want, or if the seqnum doesn't match, the DB
                                 *      will return [0] which is what we want if the PK has changed. This will in turn generate an error and can then be
                                 *      handled gracefully.)
                                 */
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", updateResponse);
                               
                                // Refresh also rewrites the cached fields, so after a successful
                                // update the properties and the cache agree again.
                                if (!updateResponse.IsError)
                                {
                                    /*
                                     * NOTE: We refresh from the database for 1 reason.
                                     * 1) We want to make sure we have the latest DateTime Stamp for subsequent updates
                                     */
                                    Refresh();
                                }
                            }
                          
                            PostSave(responses, skipValidation);
                        }

                        #endregion
                    } 
                    else
                    {
                        #region Insert

                        // Insert branch: it follows the same PreSave, validation and PostSave
                        // sequence as the update, using ModelOperation.Insert.
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // Only the four editable columns are supplied. Seqnum comes back as
                            // the identity, and the audit columns are left to the database and
                            // picked up by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_UomException] ([Category],[Group],[Attribute],[UOM]) VALUES (@Category,@Group,@Attribute,@UOM)";
                            SqlHelper.AddWithValue(cmd, "@Category", System.Data.SqlDbType.VarChar, CATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Category));
			                SqlHelper.AddWithValue(cmd, "@Group", System.Data.SqlDbType.VarChar, GROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Group));
			                SqlHelper.AddWithValue(cmd, "@Attribute", System.Data.SqlDbType.VarChar, ATTRIBUTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Attribute));
			                SqlHelper.AddWithValue(cmd, "@UOM", System.Data.SqlDbType.VarChar, UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UOM));

                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                // Seqnum has to be set before Refresh, because Refresh selects by
                                // Seqnum. Without it, Refresh would query for 0 and find no row.
                                this.Seqnum = insertResponse.Identity;
                              
                                /*
                                 * NOTE: We refresh from the database for 1 reason.
                                 * 1) We want to make sure we have the latest DateTime Stamp for subsequent updates
                                 */
                                Refresh();
                            }
                          
                            PostSave(responses, skipValidation);
                        }

                        #endregion
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                // responses is still null if the exception came before either branch created it,
                // for example while getting the command. The operation type is then chosen from
                // ExistsInDatabase.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
            }

            return responses;
        }

        /// <summary>
        /// Returns true only when the row was found and reloaded. If no row matches, for example
        /// Seqnum 0 or a deleted row, the object is left unchanged and false is returned. An
        /// exception also returns false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                
                    SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);

                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) 
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                ret = false;
            }

            return ret;
        }

        /*
         * Static and 'Get' Methods
         */
    
        public static GW_UomException Get(int Seqnum)
        {
            // Returns null both when no row has that Seqnum and when the query fails, so the
            // caller cannot tell the two apart.
            GW_UomException model = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) 
                        {
                            model = new GW_UomException(rs);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                model = null;
            }

            return model;
        }

        /// <summary>
        /// Rows come back in whatever order the database returns them, and ids with no matching row
        /// are simply absent. Any exception discards rows already read and returns an empty list.
        /// </summary>
        public static List<GW_UomException> Get(List<int> Seqnum)
        {
            List<GW_UomException> ret = new List<GW_UomException>();

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause appends the Seqnum condition and its parameters, using @Param
                    // for the parameter names, directly after the "WHERE " already in the text.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Seqnum]", Seqnum);

                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read()) 
                        {
                            GW_UomException model = new  GW_UomException(rs);
                            ret.Add(model);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                ret = new List<GW_UomException>();
            }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by restoring every property, Seqnum included, to the values last
        /// loaded or saved.
        /// </summary>
        public void ResetFromCached()
        {
            Seqnum = _seqnum;
            Category = _category;
            Group = _group;
            Attribute = _attribute;
            UOM = _uOM;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, Delete has no pre-step: it validates, then deletes by Seqnum alone, without
        /// the LastChangedDateTime check that Save uses.
        /// </summary>
        public override OperationResponseList Delete (bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                
                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GW_UomException] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);
                
                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", deleteResponse);
                        
                        // PostDelete runs whether or not the delete reported an error, and before
                        // the key and audit fields are cleared.
                        PostDelete(responses);
                        if (!deleteResponse.IsError)
                        {
                            // Clearing both the key and its cache makes ExistsInDatabase false.
                            // Category, Group, Attribute and UOM are kept, so a later Save inserts
                            // a new row with those values.
                            _seqnum = 0;
                            Seqnum = 0;
                            _insertedBy = "";
                            InsertedBy = "";
                            _insertedDateTime = null;
                            InsertedDateTime = null;
                            _lastChangedBy = "";
                            LastChangedBy = "";
                            _lastChangedDateTime = null;
                            LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                responses.AddResult("Delete", e);
            }
            
            return responses;
        }

        public override String ToString()
        {
            // Returns the fixed type name, not any of the row's values.
            return "GW_UomException";
        }

        public override bool Equals(Object obj)
        {
            // Equality depends on Seqnum alone, so any two unsaved objects (both Seqnum 0) compare
            // equal. Because Save and Delete change Seqnum, an object's equality and hash code
            // change across those calls.
            return obj != null && obj is GW_UomException && ((GW_UomException) obj).Seqnum == this.Seqnum;
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only Seqnum.
            return this.Seqnum.GetHashCode();
        }

        /*
         * Constants
         */

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_UomException).FullName);
        /// <summary>
        /// TABLE is also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "GW_UomException";
        /* Column Name Constants */ 
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_Category = "Category";
        public static readonly string CN_Group = "Group";
        public static readonly string CN_Attribute = "Attribute";
        public static readonly string CN_UOM = "UOM";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /* Field Size Constants */ 
        public static readonly int CATEGORY_SIZE = 100;
        /// <summary>
        /// CATEGORY_SIZE through UOM_SIZE set the VarChar length declared for the matching
        /// parameters in both the INSERT and the UPDATE built by Save.
        /// </summary>
        public static readonly int GROUP_SIZE = 100;
        public static readonly int ATTRIBUTE_SIZE = 100;
        public static readonly int UOM_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The query ends with a space, so callers can append a WHERE clause directly. The column
        /// order must match the ordinals that Init reads. The NOLOCK hint lets these reads see
        /// changes that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[GW_UomException].[Seqnum]," +
            "[GW_UomException].[Category]," +
            "[GW_UomException].[Group]," +
            "[GW_UomException].[Attribute]," +
            "[GW_UomException].[UOM]," +
            "[GW_UomException].[InsertedBy]," +
            "[GW_UomException].[InsertedDateTime]," +
            "[GW_UomException].[LastChangedBy]," +
            "[GW_UomException].[LastChangedDateTime] " + 
            "FROM [dbo].[GW_UomException] WITH(NOLOCK) ";
    }
}
