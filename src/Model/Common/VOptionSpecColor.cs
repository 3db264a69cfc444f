/*
 * Maps one row of the VOptionSpecColor table to an object and reads, inserts, updates and deletes
 * that row. Each column is held twice: a public property with the current value and a private
 * underscore field with the last loaded or saved value. Save compares the two sets. If the row
 * already exists it writes only the changed columns in an UPDATE, and if the ID is zero it writes
 * an INSERT. After a successful write, Refresh reloads the row through BASE_QUERY and Init, which
 * brings both sets back in line. Failures are logged and returned as an OperationResponseList, or
 * as null, false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Utilities = Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    public class VOptionSpecColor : AbstractModel
    {
        /// <summary>
        /// Shared by every instance. Each catch block sends its exception here before turning it
        /// into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptionSpecColor).FullName);
        
        #region Field Names
        
        /// <summary>
        /// Used here only as DefaultFriendlyName. The SQL statements in this class write the table
        /// name out in full instead of using this constant.
        /// </summary>
        public static readonly string TABLE = "VOptionSpecColor";

        /// <summary>
        /// Column names of the table. The SQL text in this class spells these names out directly,
        /// so renaming a constant does not change any query.
        /// </summary>
        public static readonly string CN_OptionSpecColorID = "OptionSpecColorID";
        public static readonly string CN_ProjectID = "ProjectID";
        public static readonly string CN_OptionCategoryID = "OptionCategoryID";
        public static readonly string CN_OptionSpecID = "OptionSpecID";
        public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";
        public static readonly string CN_ZENLAVOColorID = "ZENLAVOColorID";
        public static readonly string CN_MillColor = "MillColor";
        public static readonly string CN_MillNumber = "MillNumber";
        public static readonly string CN_PrivateColor = "PrivateColor";
        public static readonly string CN_PrivateNumber = "PrivateNumber";
        public static readonly string CN_Use = "Use";
        public static readonly string CN_UnusedString = "UnusedString";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Field Sizes
        
        /// <summary>
        /// Parameter lengths for the VarChar columns, passed to SqlHelper when Save binds
        /// MillColor, MillNumber, PrivateColor and PrivateNumber.
        /// </summary>
        public static readonly int MILLCOLOR_SIZE = 80;
        public static readonly int MILLNUMBER_SIZE = 80;
        public static readonly int PRIVATECOLOR_SIZE = 80;
        public static readonly int PRIVATENUMBER_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Member Variables
        
        /// <summary>
        /// Snapshot of the values last loaded from or saved to the database. Save treats a property
        /// as changed only when it differs from its field here, and ResetFromCached copies these
        /// fields back onto the properties. Only constructors, Init and Delete write them.
        /// </summary>
        private int _optionSpecColorID;
        private int _projectID;
        private int _optionCategoryID;
        private int _optionSpecID;
        private int _zenlaVoProductID;
        private int _zenlaVoColorID;
        private string _millColor;
        private string _millNumber;
        private string _privateColor;
        private string _privateNumber;
        private bool _use;
        private string _unusedString;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Builds an unsaved object with ID 0, so ExistsInDatabase is false and the first Save
        /// inserts. Properties and snapshot start equal, with empty strings and null dates. This is
        /// the only place that calls AddOnInit with true.
        /// </summary>
        public VOptionSpecColor()
        {
            this.OptionSpecColorID = this._optionSpecColorID = 0;
            this.ProjectID = this._projectID = 0;
            this.OptionCategoryID = this._optionCategoryID = 0;
            this.OptionSpecID = this._optionSpecID = 0;
            this.ZENLAVOProductID = this._zenlaVoProductID = 0;
            this.ZENLAVOColorID = this._zenlaVoColorID = 0;
            this.MillColor = this._millColor = "";
            this.MillNumber = this._millNumber = "";
            this.PrivateColor = this._privateColor = "";
            this.PrivateNumber = this._privateNumber = "";
            this.Use = this._use = false;
            this.UnusedString = this._unusedString = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance, properties and snapshot alike. With the default clearPrimaryKey
        /// of true, the ID stays 0 from this(), so saving the copy inserts a new row instead of
        /// updating the source row. If the source is null, the object keeps its defaults and only
        /// the AddOnInit(true) from this() runs.
        /// </summary>
        public VOptionSpecColor(VOptionSpecColor voptionspeccolor, bool clearPrimaryKey = true) : this()
        {
            if (voptionspeccolor != null)
            {
                if (!clearPrimaryKey)
                {
                    this.OptionSpecColorID = this._optionSpecColorID = voptionspeccolor.OptionSpecColorID;
                }
                this.ProjectID = this._projectID = voptionspeccolor.ProjectID;
                this.OptionCategoryID = this._optionCategoryID = voptionspeccolor.OptionCategoryID;
                this.OptionSpecID = this._optionSpecID = voptionspeccolor.OptionSpecID;
                this.ZENLAVOProductID = this._zenlaVoProductID = voptionspeccolor.ZENLAVOProductID;
                this.ZENLAVOColorID = this._zenlaVoColorID = voptionspeccolor.ZENLAVOColorID;
                this.MillColor = this._millColor = voptionspeccolor.MillColor;
                this.MillNumber = this._millNumber = voptionspeccolor.MillNumber;
                this.PrivateColor = this._privateColor = voptionspeccolor.PrivateColor;
                this.PrivateNumber = this._privateNumber = voptionspeccolor.PrivateNumber;
                this.Use = this._use = voptionspeccolor.Use;
                this.UnusedString = this._unusedString = voptionspeccolor.UnusedString;
                this.InsertedBy = this._insertedBy = voptionspeccolor.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = voptionspeccolor.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = voptionspeccolor.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = voptionspeccolor.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Builds an instance from the current row of a reader that was opened with BASE_QUERY. Get
        /// and the list overload use it for each row they read.
        /// </summary>
        internal VOptionSpecColor(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position 0 to 15, so it depends on the exact column order of
        /// BASE_QUERY. Adding or reordering a selected column means changing these ordinals too. It
        /// sets the properties and the snapshot together, so any unsaved edits are lost. The two
        /// date columns go through GetNullableDate so they can be NULL. The int, string and byte
        /// reads expect non-null values, because the SqlDataReader getters throw on DBNull.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.OptionSpecColorID = this._optionSpecColorID = rs.GetInt32(0);
            this.ProjectID = this._projectID = rs.GetInt32(1);
            this.OptionCategoryID = this._optionCategoryID = rs.GetInt32(2);
            this.OptionSpecID = this._optionSpecID = rs.GetInt32(3);
            this.ZENLAVOProductID = this._zenlaVoProductID = rs.GetInt32(4);
            this.ZENLAVOColorID = this._zenlaVoColorID = rs.GetInt32(5);
            this.MillColor = this._millColor = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.MillNumber = this._millNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.PrivateColor = this._privateColor = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.PrivateNumber = this._privateNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // The Use column is read as a byte and converted to bool, with false as the fallback.
            // Save binds it back as a bool.
            this.Use = this._use = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(10), false);
            this.UnusedString = this._unusedString = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
            this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
        }
        
        #endregion

        #region Additional Construction
        
        public void Merge(VOptionSpecColor voptionspeccolor)
        {
            if (voptionspeccolor != null)
            {
                this.ProjectID = voptionspeccolor.ProjectID;
                this.OptionCategoryID = voptionspeccolor.OptionCategoryID;
                this.OptionSpecID = voptionspeccolor.OptionSpecID;
                this.ZENLAVOProductID = voptionspeccolor.ZENLAVOProductID;
                this.ZENLAVOColorID = voptionspeccolor.ZENLAVOColorID;
                this.MillColor = voptionspeccolor.MillColor;
                this.MillNumber = voptionspeccolor.MillNumber;
                this.PrivateColor = voptionspeccolor.PrivateColor;
                this.PrivateNumber = voptionspeccolor.PrivateNumber;
                this.Use = voptionspeccolor.Use;
                this.UnusedString = voptionspeccolor.UnusedString;
                this.InsertedBy = voptionspeccolor.InsertedBy;
                this.InsertedDateTime = voptionspeccolor.InsertedDateTime;
                this.LastChangedBy = voptionspeccolor.LastChangedBy;
                this.LastChangedDateTime = voptionspeccolor.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Non-zero means the row exists. The setter is internal: Save assigns the new identity
        /// after an insert, and Delete resets the ID to 0.
        /// </summary>
        public int OptionSpecColorID
        {
            get; internal set;
        }

        public int ProjectID
        {
            get; set;
        }
        
        public int OptionCategoryID
        {
            get; set;
        }
        
        public int OptionSpecID
        {
            get; set;
        }
        
        public int ZENLAVOProductID
        {
            get; set;
        }
        
        public int ZENLAVOColorID
        {
            get; set;
        }
        
        public string MillColor
        {
            get; set;
        }
        
        public string MillNumber
        {
            get; set;
        }
        
        public string PrivateColor
        {
            get; set;
        }
        
        public string PrivateNumber
        {
            get; set;
        }
        
        public bool Use
        {
            get; set;
        }
        
        public string UnusedString
        {
            get; set;
        }
        
        /// <summary>
        /// The audit values are never sent by Save. They change only through Init, the copy
        /// constructor, Merge, ResetFromCached and Delete.
        /// </summary>
        public string InsertedBy
        {
            get; internal set;
        }
        
        public DateTime? InsertedDateTime
        {
            get; internal set;
        }
        
        public string LastChangedBy
        {
            get; internal set;
        }
        
        /// <summary>
        /// Also serves as the optimistic concurrency token in the UPDATE's WHERE clause, so it must
        /// keep the value that was loaded with the row.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get; internal set;
        }
        /// <summary>
        /// A zero ID is the only sign of an unsaved object. IsInsert is its negation, and Save
        /// picks UPDATE or INSERT from it.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.OptionSpecColorID != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        
        /// <summary>
        /// The ID as text, which is "0" for an object that has not been saved yet.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return OptionSpecColorID.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return VOptionSpecColor.TABLE; }
        }
        #endregion

        #region Save/Delete
        
        /// <summary>
        /// Runs PreSave and then, unless skipValidation is set, the data validator for Update or
        /// Insert. SQL is built and executed only when the response holds no error. PostSave runs
        /// only on that path, so a validation error skips both the SQL and PostSave. Any exception,
        /// including one from DbLogon.SqlCommand, is logged and added to the response instead of
        /// being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponse.IsError)
                        {
                            // firstVal decides whether a comma goes before the next assignment.
                            // isAnyFieldDirty records whether any column was appended, because the
                            // SET list may end up empty.
                            bool firstVal = true;
                            bool isAnyFieldDirty = false;
                            // Only the properties that differ from their snapshot go into SET. For
                            // example, if only MillColor and Use changed, the statement becomes
                            // UPDATE [dbo].[VOptionSpecColor] SET
                            // [MillColor]=@MillColor,[Use]=@Use WHERE
                            // [OptionSpecColorID]=@OptionSpecColorID AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            command.CommandText = "UPDATE [dbo].[VOptionSpecColor] SET ";
                            if (this.ProjectID != this._projectID)
                            {
                                command.CommandText += (firstVal ? "":",") + "[ProjectID]=@ProjectID";
                                SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.OptionCategoryID != this._optionCategoryID)
                            {
                                command.CommandText += (firstVal ? "":",") + "[OptionCategoryID]=@OptionCategoryID";
                                SqlHelper.AddWithValue(command, "@OptionCategoryID", OptionCategoryID);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.OptionSpecID != this._optionSpecID)
                            {
                                command.CommandText += (firstVal ? "":",") + "[OptionSpecID]=@OptionSpecID";
                                SqlHelper.AddWithValue(command, "@OptionSpecID", OptionSpecID);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.ZENLAVOProductID != this._zenlaVoProductID)
                            {
                                command.CommandText += (firstVal ? "":",") + "[ZENLAVOProductID]=@ZENLAVOProductID";
                                SqlHelper.AddWithValue(command, "@ZENLAVOProductID", ZENLAVOProductID);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.ZENLAVOColorID != this._zenlaVoColorID)
                            {
                                command.CommandText += (firstVal ? "":",") + "[ZENLAVOColorID]=@ZENLAVOColorID";
                                SqlHelper.AddWithValue(command, "@ZENLAVOColorID", ZENLAVOColorID);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            // String != compares values, so a string with the same text counts as
                            // unchanged. An empty string compared with null counts as a change.
                            if (this.MillColor != this._millColor)
                            {
                                command.CommandText += (firstVal ? "":",") + "[MillColor]=@MillColor";
                                // The string columns are bound as VarChar with their declared size
                                // constant. The value first passes through the base class's
                                // EvalSqlString.
                                SqlHelper.AddWithValue(command, "@MillColor", SqlDbType.VarChar, MILLCOLOR_SIZE, EvalSqlString(false, true, MillColor));
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.MillNumber != this._millNumber)
                            {
                                command.CommandText += (firstVal ? "":",") + "[MillNumber]=@MillNumber";
                                SqlHelper.AddWithValue(command, "@MillNumber", SqlDbType.VarChar, MILLNUMBER_SIZE, EvalSqlString(false, true, MillNumber));
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.PrivateColor != this._privateColor)
                            {
                                command.CommandText += (firstVal ? "":",") + "[PrivateColor]=@PrivateColor";
                                SqlHelper.AddWithValue(command, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.PrivateNumber != this._privateNumber)
                            {
                                command.CommandText += (firstVal ? "":",") + "[PrivateNumber]=@PrivateNumber";
                                SqlHelper.AddWithValue(command, "@PrivateNumber", SqlDbType.VarChar, PRIVATENUMBER_SIZE, EvalSqlString(false, true, PrivateNumber));
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.Use != this._use)
                            {
                                command.CommandText += (firstVal ? "":",") + "[Use]=@Use";
                                SqlHelper.AddWithValue(command, "@Use", Use);
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            if (this.UnusedString != this._unusedString)
                            {
                                command.CommandText += (firstVal ? "":",") + "[UnusedString]=@UnusedString";
                                // This column is bound as a Char of length 1, unlike the four
                                // VarChar columns above.
                                SqlHelper.AddWithValue(command, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
                                isAnyFieldDirty = true;
                                firstVal = false;
                            }
                            // WHERE
                            command.CommandText += " WHERE [OptionSpecColorID]=@OptionSpecColorID ";
                            // The WHERE text ends with a space so the concurrency condition can
                            // follow directly.
                            SqlHelper.AddWithValue(command, "@OptionSpecColorID", OptionSpecColorID);
                            // OPTIMISTIC CONCURRENCY
                            if (LastChangedDateTime == null)
                            {
                                // SQL "= NULL" never matches, so a null token needs IS NULL. In
                                // both branches the row is updated only if its LastChangedDateTime
                                // still equals the value this object loaded. Otherwise no row
                                // matches the WHERE clause.
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // When nothing changed, the command is built but never executed, no
                            // Refresh happens, and PostSave still runs. Saving an unchanged object
                            // therefore costs no database write.
                            if (isAnyFieldDirty)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponse.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading copies the saved values into the snapshot, so a
                                    // second Save finds nothing dirty. It also picks up the row's
                                    // current audit values, including the LastChangedDateTime used
                                    // as the next concurrency token.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: all eleven editable columns are always sent. The identity
                        // and audit columns are left out of the INSERT.
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponse.IsError)
                        {
                            command.CommandText = "INSERT INTO [dbo].[VOptionSpecColor] ([ProjectID],[OptionCategoryID],[OptionSpecID],[ZENLAVOProductID],[ZENLAVOColorID],[MillColor],[MillNumber],[PrivateColor],[PrivateNumber],[Use],[UnusedString]) VALUES (@ProjectID,@OptionCategoryID,@OptionSpecID,@ZENLAVOProductID,@ZENLAVOColorID,@MillColor,@MillNumber,@PrivateColor,@PrivateNumber,@Use,@UnusedString)";
                            SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
                            SqlHelper.AddWithValue(command, "@OptionCategoryID", OptionCategoryID);
                            SqlHelper.AddWithValue(command, "@OptionSpecID", OptionSpecID);
                            SqlHelper.AddWithValue(command, "@ZENLAVOProductID", ZENLAVOProductID);
                            SqlHelper.AddWithValue(command, "@ZENLAVOColorID", ZENLAVOColorID);
                            SqlHelper.AddWithValue(command, "@MillColor", SqlDbType.VarChar, MILLCOLOR_SIZE, EvalSqlString(false, true, MillColor));
                            SqlHelper.AddWithValue(command, "@MillNumber", SqlDbType.VarChar, MILLNUMBER_SIZE, EvalSqlString(false, true, MillNumber));
                            SqlHelper.AddWithValue(command, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
                            SqlHelper.AddWithValue(command, "@PrivateNumber", SqlDbType.VarChar, PRIVATENUMBER_SIZE, EvalSqlString(false, true, PrivateNumber));
                            SqlHelper.AddWithValue(command, "@Use", Use);
                            SqlHelper.AddWithValue(command, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
                            // The helper returns the new identity in sqlResponse.Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponse.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The ID must be set before Refresh, because Refresh selects the
                                // row by this ID. It also flips ExistsInDatabase to true, so the
                                // next Save updates.
                                this.OptionSpecColorID = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Needed when the exception occurs before a response exists, for example while
                // creating the command. The operation type is taken from ExistsInDatabase at the
                // moment of the failure.
                if (operationResponse == null) operationResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", e);
            }
            return operationResponse;
        }

        /// <summary>
        /// Re-reads the row with the current ID and runs Init, which overwrites properties and
        /// snapshot alike and discards unsaved edits. If no row matches, it returns false and
        /// leaves every field as it was. Exceptions are logged and also give false.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = VOptionSpecColor.BASE_QUERY + "WHERE [OptionSpecColorID]=@OptionSpecColorID";
                    SqlHelper.AddWithValue(command, "@OptionSpecColorID", OptionSpecColorID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
}

        /// <summary>
        /// Returns null both when no row has the ID and when the query fails, so a caller cannot
        /// tell the two cases apart from the return value.
        /// </summary>
        public static VOptionSpecColor Get(int OptionSpecColorID)
        {
            VOptionSpecColor m = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = VOptionSpecColor.BASE_QUERY + "WHERE [OptionSpecColorID]=@OptionSpecColorID";
                    SqlHelper.AddWithValue(command, "@OptionSpecColorID", OptionSpecColorID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            m = new VOptionSpecColor(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                m = null;
            }
            return m;
        }
        
        public static List<VOptionSpecColor> Get(List<int> OptionSpecColorID)
        {
            List<VOptionSpecColor> l = new List<VOptionSpecColor>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = VOptionSpecColor.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(command, "@Param", "[OptionSpecColorID]", OptionSpecColorID, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            l.Add(new VOptionSpecColor(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                l = new List<VOptionSpecColor>();
            }
            return l;
}

        /// <summary>
        /// Throws away unsaved edits by copying the snapshot back onto every property, including
        /// the ID and audit values. After this, Save finds nothing dirty.
        /// </summary>
        public void ResetFromCached()
        {
            this.OptionSpecColorID = this._optionSpecColorID;
            this.ProjectID = this._projectID;
            this.OptionCategoryID = this._optionCategoryID;
            this.OptionSpecID = this._optionSpecID;
            this.ZENLAVOProductID = this._zenlaVoProductID;
            this.ZENLAVOColorID = this._zenlaVoColorID;
            this.MillColor = this._millColor;
            this.MillNumber = this._millNumber;
            this.PrivateColor = this._privateColor;
            this.PrivateNumber = this._privateNumber;
            this.Use = this._use;
            this.UnusedString = this._unusedString;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// The response is created up front, so the catch block can always add to it. Validation
        /// for Delete runs unless skipped, and the DELETE is keyed on the current ID. PostDelete
        /// runs after the SQL result is recorded, whether the delete succeeded or not.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (! operationResponse.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[VOptionSpecColor] WHERE [OptionSpecColorID]=@OptionSpecColorID";
                        SqlHelper.AddWithValue(command, "@OptionSpecColorID", OptionSpecColorID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);		
                        operationResponse.AddResult("Delete", sqlResponse);
                        PostDelete(operationResponse);
                        if (! sqlResponse.IsError)
                        {
                            // On success only the ID and audit values are cleared, on both sides.
                            // The object then counts as unsaved while keeping its data columns, so
                            // a later Save inserts a new row with the same values.
                            this.OptionSpecColorID = this._optionSpecColorID = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                operationResponse.AddResult( "Delete", e);
            }
            return operationResponse;
        }
        #endregion

        #region ToString(), Equals(), GetHashCode()
        
        public override string ToString()
        {
            // Returns the table name only, with no field values.
            return "VOptionSpecColor";
        }
        
        /// <summary>
        /// Equality depends on the ID alone. Two unsaved instances, both with ID 0, are equal, and
        /// so are two objects loaded from the same row even if their edits differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VOptionSpecColor && ((VOptionSpecColor)obj).OptionSpecColorID == this.OptionSpecColorID;
        }
        
        /// <summary>
        /// Matches Equals by hashing only the ID. The hash changes when Save assigns an identity or
        /// Delete clears it, so an instance stored in a hash-based collection across those calls
        /// will no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.OptionSpecColorID.GetHashCode();
        }
        #endregion

        #region SELECT Static Variables
        
        /// <summary>
        /// The column order here must match the ordinals in Init. The string ends with a space so
        /// callers can append "WHERE …". WITH(NOLOCK) reads without taking shared locks, so it can
        /// return rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = 
            "SELECT " + 
            "[VOptionSpecColor].[OptionSpecColorID]," + 
            "[VOptionSpecColor].[ProjectID]," + 
            "[VOptionSpecColor].[OptionCategoryID]," + 
            "[VOptionSpecColor].[OptionSpecID]," + 
            "[VOptionSpecColor].[ZENLAVOProductID]," + 
            "[VOptionSpecColor].[ZENLAVOColorID]," + 
            "[VOptionSpecColor].[MillColor]," + 
            "[VOptionSpecColor].[MillNumber]," + 
            "[VOptionSpecColor].[PrivateColor]," + 
            "[VOptionSpecColor].[PrivateNumber]," + 
            "[VOptionSpecColor].[Use]," + 
            "[VOptionSpecColor].[UnusedString]," + 
            "[VOptionSpecColor].[InsertedBy]," + 
            "[VOptionSpecColor].[InsertedDateTime]," + 
            "[VOptionSpecColor].[LastChangedBy]," + 
            "[VOptionSpecColor].[LastChangedDateTime]" + 
            " FROM [dbo].[VOptionSpecColor] WITH(NOLOCK) ";
        #endregion
    }
}
