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
    /// <summary>
    /// A view for a takeoff for an estimate system.
    /// </summary>
    public class VTakeoffRSA : AbstractModel
    {
        #region Static members
        /// <summary>
        /// The logger instance
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VTakeoffRSA).FullName);

        /// <summary>
        /// The database table
        /// </summary>
        public static readonly string TABLE = "VTakeoffRSA";

        /// <summary>
        /// The SectionID column name
        /// </summary>
        public static readonly string CN_SectionID = "SectionID";
        /// <summary>
        /// The ProjectID column name
        /// </summary>
        public static readonly string CN_ProjectID = "ProjectID";
        /// <summary>
        /// The PlanID column name
        /// </summary>
        public static readonly string CN_PlanID = "PlanID";
        /// <summary>
        /// The WholeTakeoffID column name
        /// </summary>
        public static readonly string CN_WholeTakeoffID = "WholeTakeoffID";
        /// <summary>
        /// The WholeArea column name
        /// </summary>
        public static readonly string CN_WholeArea = "WholeArea";
        /// <summary>
        /// The WholeType column name
        /// </summary>
        public static readonly string CN_WholeType = "WholeType";
        /// <summary>
        /// The PartialTakeoffID column name
        /// </summary>
        public static readonly string CN_PartialTakeoffID = "PartialTakeoffID";
        /// <summary>
        /// The PartialArea column name
        /// </summary>
        public static readonly string CN_PartialArea = "PartialArea";
        /// <summary>
        /// The PartialType column name
        /// </summary>
        public static readonly string CN_PartialType = "PartialType";
        /// <summary>
        /// The UnusedString column name
        /// </summary>
        public static readonly string CN_UnusedString = "UnusedString";
        /// <summary>
        /// The InsertedBy column name
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// The InsertedDateTime column name
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// The LastChangedBy column name
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// The LastChangedDateTime column name
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// WholeArea field size in characters
        /// </summary>
        public static readonly int WHOLEAREA_SIZE = 50;
        /// <summary>
        /// WholeType field size in characters
        /// </summary>
        public static readonly int WHOLETYPE_SIZE = 3;
        /// <summary>
        /// PartialArea field size in characters
        /// </summary>
        public static readonly int PARTIALAREA_SIZE = 50;
        /// <summary>
        /// PartialType field size in characters
        /// </summary>
        public static readonly int PARTIALTYPE_SIZE = 3;
        /// <summary>
        /// InsertedBy field size in characters
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// LastChangedBy field size in characters
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// <b>INTERNAL USE ONLY</b> - The core query for this model.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [VTakeoffRSA].[SectionID],[VTakeoffRSA].[ProjectID],[VTakeoffRSA].[PlanID],[VTakeoffRSA].[WholeTakeoffID],[VTakeoffRSA].[WholeArea],[VTakeoffRSA].[WholeType],[VTakeoffRSA].[PartialTakeoffID],[VTakeoffRSA].[PartialArea],[VTakeoffRSA].[PartialType],[VTakeoffRSA].[UnusedString],[VTakeoffRSA].[InsertedBy],[VTakeoffRSA].[InsertedDateTime],[VTakeoffRSA].[LastChangedBy],[VTakeoffRSA].[LastChangedDateTime] FROM [dbo].[VTakeoffRSA] WITH(NOLOCK) ";
        #endregion Static members

        #region private vars
        /// <summary>
        /// The SectionID field cached value.
        /// </summary>
        private int _sectionID;
        /// <summary>
        /// The ProjectID field cached value.
        /// </summary>
        private int _projectID;
        /// <summary>
        /// The PlanID field cached value.
        /// </summary>
        private int _planID;
        /// <summary>
        /// The WholeTakeoffID field cached value.
        /// </summary>
        private int _wholeTakeoffID;
        /// <summary>
        /// The WholeArea field cached value.
        /// </summary>
        private string _wholeArea;
        /// <summary>
        /// The WholeType field cached value.
        /// </summary>
        private string _wholeType;
        /// <summary>
        /// The PartialTakeoffID field cached value.
        /// </summary>
        private int _partialTakeoffID;
        /// <summary>
        /// The PartialArea field cached value.
        /// </summary>
        private string _partialArea;
        /// <summary>
        /// The PartialType field cached value.
        /// </summary>
        private string _partialType;
        /// <summary>
        /// The UnusedString field cached value.
        /// </summary>
        private string _unusedString;
        /// <summary>
        /// The InsertedBy field cached value.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// The InsertedDateTime field cached value.
        /// </summary>
        private DateTime? _insertedDateTime;
        /// <summary>
        /// The LastChangedBy field cached value.
        /// </summary>
        private string _lastChangedBy;
        /// <summary>
        /// The LastChangedDateTime field cached value.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        #endregion private vars

        #region Constructors
        /// <summary>
        /// Empty Constructor.
        /// </summary>
        public VTakeoffRSA()
        {
            // Init nullables
            this.SectionID = _sectionID = 0;
            // Each property and its cached field start out the same. A new instance therefore has
            // no differences, and the insert path sends these defaults for any properties left
            // unset.
            this.ProjectID = _projectID = 0;
            this.PlanID = _planID = 0;
            this.WholeTakeoffID = _wholeTakeoffID = 0;
            this.WholeArea = _wholeArea = "";
            this.WholeType = _wholeType = "";
            this.PartialTakeoffID = _partialTakeoffID = 0;
            this.PartialArea = _partialArea = "";
            this.PartialType = _partialType = "";
            this.UnusedString = _unusedString = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // We are done
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor. Creates a new instance of this object that is a copy of the given instance.
        /// </summary>
        ///
        /// <param name="vtakeoffrsa">A VTakeoffRSA instance to use for initialization data.</param>
        /// <param name="clearPrimaryKey">Determines whether the primaryKey of the copied item. 
        ///                              If it's not clear, the new object will reference the same 
        ///                              item as the passed in object. Subsequent calls to refresh 
        ///                              will yield identical results.</param>
        public VTakeoffRSA(VTakeoffRSA vtakeoffrsa, bool clearPrimaryKey = true) : this()
        {
            // nullable clone
            if (vtakeoffrsa != null)
            {
                // With clearPrimaryKey left true, SectionID stays 0 from this(). Saving the copy
                // then inserts a new row instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    this.SectionID = _sectionID = vtakeoffrsa.SectionID;
                }
                // The cached fields are filled from the source's current property values, not from
                // the source's cached fields. Edits the source had not yet saved therefore do not
                // count as changes on the copy.
                this.ProjectID = _projectID = vtakeoffrsa.ProjectID;
                this.PlanID = _planID = vtakeoffrsa.PlanID;
                this.WholeTakeoffID = _wholeTakeoffID = vtakeoffrsa.WholeTakeoffID;
                this.WholeArea = _wholeArea = vtakeoffrsa.WholeArea;
                this.WholeType = _wholeType = vtakeoffrsa.WholeType;
                this.PartialTakeoffID = _partialTakeoffID = vtakeoffrsa.PartialTakeoffID;
                this.PartialArea = _partialArea = vtakeoffrsa.PartialArea;
                this.PartialType = _partialType = vtakeoffrsa.PartialType;
                this.UnusedString = _unusedString = vtakeoffrsa.UnusedString;
                this.InsertedBy = _insertedBy = vtakeoffrsa.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = vtakeoffrsa.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = vtakeoffrsa.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = vtakeoffrsa.LastChangedDateTime;

                // This only runs for a non-null source. A null source leaves the defaults that
                // were set by this().
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor. Creates a new instance of this object using a SqlDataReader instance.
        /// </summary>
        /// <param name="rs">An open data reader.</param>
        internal VTakeoffRSA(SqlDataReader rs) : this()
        {
            // Init
            Init(rs);

            // We are done
            AddOnInit(false);
        }

        /// <summary>
        /// Loads all of the data from the database into this instance.
        /// </summary>
        /// <param name="rs">An open data reader.</param>
        private void Init(SqlDataReader rs)
        {
            // These ordinals follow the column order in BASE_QUERY, so a column added to or moved
            // in the query must be moved here as well. Both the properties and the cached fields
            // are set, so a freshly loaded instance has no pending changes.
            this.SectionID = _sectionID = rs.GetInt32(0);
            this.ProjectID = _projectID = rs.GetInt32(1);
            this.PlanID = _planID = rs.GetInt32(2);
            this.WholeTakeoffID = _wholeTakeoffID = rs.GetInt32(3);
            // GetString is called directly on these columns, so a NULL value in any of them will
            // throw here.
            this.WholeArea = _wholeArea = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.WholeType = _wholeType = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.PartialTakeoffID = _partialTakeoffID = rs.GetInt32(6);
            this.PartialArea = _partialArea = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.PartialType = _partialType = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            // The date columns go through the nullable helper and can load as null. A null
            // LastChangedDateTime makes Save match the row with IS NULL.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
        }

        /// <summary>
        /// Merges another object instance with this one. The null values of the passed in instance will be ignored.
        /// </summary>
        ///
        /// <param name="vtakeoffrsa">The base to use for merging.</param>
        public void Merge(VTakeoffRSA vtakeoffrsa)
        {
            // nullable merge
            if (vtakeoffrsa != null)
            {
                // Every property except SectionID is overwritten, including empty strings and null
                // dates from the source. The cached fields are not touched, so the merged values
                // show up as changes on the next Save.
                this.ProjectID = vtakeoffrsa.ProjectID;
                this.PlanID = vtakeoffrsa.PlanID;
                this.WholeTakeoffID = vtakeoffrsa.WholeTakeoffID;
                this.WholeArea = vtakeoffrsa.WholeArea;
                this.WholeType = vtakeoffrsa.WholeType;
                this.PartialTakeoffID = vtakeoffrsa.PartialTakeoffID;
                this.PartialArea = vtakeoffrsa.PartialArea;
                this.PartialType = vtakeoffrsa.PartialType;
                this.UnusedString = vtakeoffrsa.UnusedString;
                this.InsertedBy = vtakeoffrsa.InsertedBy;
                this.InsertedDateTime = vtakeoffrsa.InsertedDateTime;
                this.LastChangedBy = vtakeoffrsa.LastChangedBy;
                this.LastChangedDateTime = vtakeoffrsa.LastChangedDateTime;
            }

            AddOnInit(false);
        }



        #endregion Constructors

        #region Public Properties
        /// <summary>
        /// The section ID
        /// </summary>
        public int SectionID { get; internal set; }

        /// <summary>
        /// Project ID
        /// </summary>
        public int ProjectID { get; set; }

        /// <summary>
        /// Plan ID
        /// </summary>
        public int PlanID { get; set; }

        /// <summary>
        /// Whole Takeoff ID
        /// </summary>
        public int WholeTakeoffID { get; set; }

        /// <summary>
        /// Whole Area
        /// </summary>
        public string WholeArea { get; set; }

        /// <summary>
        /// Whole Type
        /// </summary>
        public string WholeType { get; set; }

        /// <summary>
        /// Partial Takeoff ID
        /// </summary>
        public int PartialTakeoffID { get; set; }

        /// <summary>
        /// Partial Area
        /// </summary>
        public string PartialArea { get; set; }

        /// <summary>
        /// Partial Type
        /// </summary>
        public string PartialType { get; set; }

        /// <summary>
        /// Unused String
        /// </summary>
        public string UnusedString { get; set; }

        /// <summary>
        /// User that inserted this record into the database
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Date/time that this record was inserted to the database
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// User that last modified this record
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Date/time that this record was last updated
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// If true, this instance was either loaded from the database or has been saved to the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero marks an instance that is not yet saved. Identity values from the database
                // are taken to be non-zero.
                return SectionID != 0;
            }
        }

        /// <summary>
        /// If true, this instance has never been saved to the database yet.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// The default name used when representing this object to an end user in a friendly manner
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                /* 
                Build a friendly name based on primary key 
                Use in messages like: "'{FriendlyName}' has been updated by user {user}." 
                */
                // The friendly identity is the key as text, for example "42", and it is "0" before
                // the first save.
                return this.SectionID.ToString();
            }
        }

        /// <summary>
        /// A friendly name of this object's class and type of data stored in user friendly terms
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                string sb = VTakeoffRSA.TABLE;
                /* 
                create a friendly class name
                Use in messages like: "User {user} has edited {FriendlyClassName} '{FriendlyName}'."
                or 
                "A new {FriendlyClassName} has been added..."
                */
                return sb;
            }
        }

        /// <summary>
        /// Saves the data in this instance to the database whether it's an insert or an update operation.
        /// </summary>
        ///
        /// <param name="skipValidation">If true, all validation will be skipped.</param>
        ///             
        /// <returns>An OperationResponseList contining the results of the operation and reasons for any problems.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList listOP = null;
            IDataValidator iv = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Whether this is an insert or an update depends only on SectionID being
                    // non-zero. A copy made with a cleared key, or an instance after a successful
                    // Delete, therefore saves as a new row.
                    if (ExistsInDatabase) // its an update
                    {
                        listOP = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any changes it makes to the instance
                        // are the ones that get validated and saved. A validation error stops the
                        // write, and PostSave is then not called.
                        this.PreSave(listOP, skipValidation);
                        if (!skipValidation) // validate
                        {
                            iv = GetDataValidator();
                            listOP.Validation = iv.Validate(ModelOperation.Update);
                        }

                        if (!listOP.IsError) // save
                        {
                            // isFirst decides whether a comma goes before the next assignment, so
                            // the SET list never begins with a comma. mustSave records that at
                            // least one column is being written.
                            bool isFirst = true;
                            bool mustSave = false;

                            // Update Table 
                            cmd.CommandText = "UPDATE [dbo].[VTakeoffRSA] SET ";
                            // The private fields hold the values as last loaded from or written to
                            // the database. Each property is compared with its field, and only
                            // columns whose value differs go into the SET list. For example, if
                            // only PlanID changed, the command becomes "UPDATE ... SET
                            // [PlanID]=@PlanID WHERE ...".
                            if (this.ProjectID != _projectID) { cmd.CommandText += (isFirst ? "" : ",") + "[ProjectID]=@ProjectID"; SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID); mustSave = true; isFirst = false; }
                            if (this.PlanID != _planID) { cmd.CommandText += (isFirst ? "" : ",") + "[PlanID]=@PlanID"; SqlHelper.AddWithValue(cmd, "@PlanID", this.PlanID); mustSave = true; isFirst = false; }
                            if (this.WholeTakeoffID != _wholeTakeoffID) { cmd.CommandText += (isFirst ? "" : ",") + "[WholeTakeoffID]=@WholeTakeoffID"; SqlHelper.AddWithValue(cmd, "@WholeTakeoffID", this.WholeTakeoffID); mustSave = true; isFirst = false; }
                            if (this.WholeArea != _wholeArea) { cmd.CommandText += (isFirst ? "" : ",") + "[WholeArea]=@WholeArea"; SqlHelper.AddWithValue(cmd, "@WholeArea", SqlDbType.VarChar, WHOLEAREA_SIZE, EvalSqlString(false, true, this.WholeArea)); mustSave = true; isFirst = false; }
                            if (this.WholeType != _wholeType) { cmd.CommandText += (isFirst ? "" : ",") + "[WholeType]=@WholeType"; SqlHelper.AddWithValue(cmd, "@WholeType", SqlDbType.VarChar, WHOLETYPE_SIZE, EvalSqlString(false, true, this.WholeType)); mustSave = true; isFirst = false; }
                            if (this.PartialTakeoffID != _partialTakeoffID) { cmd.CommandText += (isFirst ? "" : ",") + "[PartialTakeoffID]=@PartialTakeoffID"; SqlHelper.AddWithValue(cmd, "@PartialTakeoffID", this.PartialTakeoffID); mustSave = true; isFirst = false; }
                            if (this.PartialArea != _partialArea) { cmd.CommandText += (isFirst ? "" : ",") + "[PartialArea]=@PartialArea"; SqlHelper.AddWithValue(cmd, "@PartialArea", SqlDbType.VarChar, PARTIALAREA_SIZE, EvalSqlString(false, true, this.PartialArea)); mustSave = true; isFirst = false; }
                            if (this.PartialType != _partialType) { cmd.CommandText += (isFirst ? "" : ",") + "[PartialType]=@PartialType"; SqlHelper.AddWithValue(cmd, "@PartialType", SqlDbType.VarChar, PARTIALTYPE_SIZE, EvalSqlString(false, true, this.PartialType)); mustSave = true; isFirst = false; }
                            // UnusedString is sent as a one-character Char, while the Area columns
                            // use VarChar 50 and the Type columns use VarChar 3. Only UnusedString
                            // has no *_SIZE constant.
                            if (this.UnusedString != _unusedString) { cmd.CommandText += (isFirst ? "" : ",") + "[UnusedString]=@UnusedString"; SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString)); mustSave = true; isFirst = false; }

                            // where ...
                            cmd.CommandText += " WHERE [SectionID]=@SectionID ";
                            SqlHelper.AddWithValue(cmd, "@SectionID", this.SectionID);
                            // The row is matched on both its key and the LastChangedDateTime it
                            // had when loaded. If another save has changed the row since then, no
                            // row matches and the update affects zero rows.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When nothing differs from the cached fields, no UPDATE is run and no
                            // refresh happens. The WHERE clause built above is then never used,
                            // and the response list holds only the validation result.
                            if (mustSave)
                            {
                                // do it
                                SqlResponse er = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                listOP.AddResult("Save", er);

                                // Refresh 
                                if (!er.IsError)
                                {
                                    // Refresh runs Init, which reloads both the properties and the
                                    // cached fields. This picks up the audit columns the database
                                    // maintains and makes the next Save compare against the values
                                    // just written.
                                    Refresh();
                                }
                            }

                            // Done
                            PostSave(listOP, skipValidation);
                        }
                    }
                    else // Insert
                    {
                        listOP = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(listOP, skipValidation);
                        if (!skipValidation) // validate
                        {
                            iv = GetDataValidator();
                            listOP.Validation = iv.Validate(ModelOperation.Insert);
                        }

                        if (!listOP.IsError) // save & get the new identity
                        {
                            // Insert 
                            cmd.CommandText = "INSERT INTO [dbo].[VTakeoffRSA] ([ProjectID],[PlanID],[WholeTakeoffID],[WholeArea],[WholeType],[PartialTakeoffID],[PartialArea],[PartialType],[UnusedString]) VALUES (@ProjectID,@PlanID,@WholeTakeoffID,@WholeArea,@WholeType,@PartialTakeoffID,@PartialArea,@PartialType,@UnusedString)";
                            SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
                            SqlHelper.AddWithValue(cmd, "@PlanID", this.PlanID);
                            SqlHelper.AddWithValue(cmd, "@WholeTakeoffID", this.WholeTakeoffID);
                            SqlHelper.AddWithValue(cmd, "@WholeArea", SqlDbType.VarChar, WHOLEAREA_SIZE, EvalSqlString(false, true, this.WholeArea));
                            SqlHelper.AddWithValue(cmd, "@WholeType", SqlDbType.VarChar, WHOLETYPE_SIZE, EvalSqlString(false, true, this.WholeType));
                            SqlHelper.AddWithValue(cmd, "@PartialTakeoffID", this.PartialTakeoffID);
                            SqlHelper.AddWithValue(cmd, "@PartialArea", SqlDbType.VarChar, PARTIALAREA_SIZE, EvalSqlString(false, true, this.PartialArea));
                            SqlHelper.AddWithValue(cmd, "@PartialType", SqlDbType.VarChar, PARTIALTYPE_SIZE, EvalSqlString(false, true, this.PartialType));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));

                            SqlResponse er = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            listOP.AddResult("Save", er);

                            // Refresh & Set ID
                            if (!er.IsError)
                            {
                                // The identity must be assigned before Refresh, because Refresh
                                // looks up the row by SectionID. Once it is set, ExistsInDatabase
                                // is true and later saves become updates.
                                this.SectionID = er.Identity;
                                Refresh();
                            }

                            // Done
                            PostSave(listOP, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (listOP == null) listOP = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                listOP.AddResult("Save", e);
            }

            return listOP;
        }

        /// <summary>
        /// Resets the instance variables to reflect the current state of the database for 
        /// this object's primary key. This assumes the data from the database was already loaded 
        /// when the instance was created.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // This looks up the row by the current SectionID. With SectionID 0 or a
                    // deleted row, no row is read, false is returned, and the instance is left
                    // unchanged.
                    cmd.CommandText = BASE_QUERY + "WHERE [SectionID]=@SectionID";
                    SqlHelper.AddWithValue(cmd, "@SectionID", this.SectionID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported only through the false return value, never
                // thrown.
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Gets a cached instance of VTakeoffRSA using its primary key. Returns null if not found.
        /// </summary>
        ///
        public static VTakeoffRSA Get(int SectionID)
        {
            VTakeoffRSA result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SectionID]=@SectionID";
                    SqlHelper.AddWithValue(cmd, "@SectionID", SectionID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor fills the cached fields as well, so the
                            // returned instance starts with nothing pending for Save.
                            result = new VTakeoffRSA(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A lookup error and a missing row both give null, so the caller cannot tell them
                // apart.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Gets a list of instances of VTakeoffRSA using its primary key.
        /// </summary>
        ///
        /// <param name="SectionID">SectionID to match - This field is required.</param>
        public static List<VTakeoffRSA> Get(List<int> SectionID)
        {
            List<VTakeoffRSA> result = new List<VTakeoffRSA>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // non-default method usage for handling parameterized 'IN' lists
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SectionID]", SectionID, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new VTakeoffRSA(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A query error gives an empty list rather than a partial one.
                result = new List<VTakeoffRSA>();
            }
            return result;
        }

        /// <summary>
        /// Resets all of this instance variables to match the cached values if available.
        /// </summary>
        public void ResetFromCached()
        {
            // SectionID and the audit fields are restored too, so this also undoes a key or audit
            // value that was set internally since the last load.
            this.SectionID = _sectionID;
            this.ProjectID = _projectID;
            this.PlanID = _planID;
            this.WholeTakeoffID = _wholeTakeoffID;
            this.WholeArea = _wholeArea;
            this.WholeType = _wholeType;
            this.PartialTakeoffID = _partialTakeoffID;
            this.PartialArea = _partialArea;
            this.PartialType = _partialType;
            this.UnusedString = _unusedString;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }


        /// <summary>
        /// Deletes this object from the database.
        /// </summary>
        ///
        /// <param name="skipValidation">If true, all validation will be skipped.</param>
        ///             
        /// <returns>An OperationResponseList contining the results of the operation and reasons for any problems.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList listOP = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator iv = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation) // validate
                    {
                        iv = GetDataValidator();
                        listOP.Validation = iv.Validate(ModelOperation.Delete);
                    }

                    if (!listOP.IsError) // delete everything
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[VTakeoffRSA] WHERE [SectionID]=@SectionID";
                        SqlHelper.AddWithValue(cmd, "@SectionID", this.SectionID);
                        SqlResponse er = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        listOP.AddResult("Delete", er);

                        // PostDelete runs whether or not the delete succeeded, and the response
                        // list records the outcome.
                        PostDelete(listOP);

                        if (!er.IsError)
                        {
                            // reset variables
                            this.SectionID = _sectionID = 0;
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
                listOP.AddResult("Delete", e);
            }

            return listOP;
        }
        #endregion Public Methods

        #region Overrides
        /// <summary>
        /// Returns a code generated string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            return "VTakeoffRSA";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality and the hash code depend only on SectionID. Any two unsaved instances,
            // which both have SectionID 0, compare equal and collide in sets and dictionaries.
            return obj != null && obj is VTakeoffRSA && ((VTakeoffRSA)obj).SectionID == this.SectionID;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return this.SectionID.GetHashCode();
        }
        #endregion Overrides
    }
}
