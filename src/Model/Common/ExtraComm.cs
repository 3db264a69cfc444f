/*
 * Maps one row of the dbo.ExtraComm table to an object and back, with static finders that run a
 * shared SELECT and build instances from the reader. Each column is held twice: a public property
 * that callers edit, and a private field holding the values last loaded from or written to the
 * row. Save compares the two sets and sends only the changed columns in an UPDATE, or sends an
 * INSERT when SeqNum is 0. It then calls Refresh so both sets again match the row. Delete removes
 * the row and clears the key, so the instance counts as unsaved again.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SeqNum is the primary key, and a value of 0 means the instance has no row yet. Equals and
    /// GetHashCode both use SeqNum alone.
    /// </summary>
    public class ExtraComm : AbstractModel
    {
  
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ExtraComm).FullName);
        /// <summary>
        /// TABLE is also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "ExtraComm";
        /// <summary>
        /// These column-name constants are for callers; the SQL in this class spells the names out
        /// instead of using them.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_RoleSeqNum = "RoleSeqNum";
        public static readonly string CN_Source = "Source";
        public static readonly string CN_Comm_Schd = "Comm_Schd";
        public static readonly string CN_Tele1 = "Tele1";
        public static readonly string CN_Tele2 = "Tele2";
        public static readonly string CN_Tele3 = "Tele3";
        public static readonly string CN_Tele4 = "Tele4";
        public static readonly string CN_EMail = "EMail";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These sizes match the lengths given to the VarChar parameters in Save: 80 for Name, 12
        /// for each Tele column and 100 for EMail. InsertedBy and LastChangedBy are never written
        /// by this class.
        /// </summary>
        public static readonly int NAME_SIZE = 80;
        public static readonly int TELE1_SIZE = 12;
        public static readonly int TELE2_SIZE = 12;
        public static readonly int TELE3_SIZE = 12;
        public static readonly int TELE4_SIZE = 12;
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Init reads columns by ordinal in this order, from SeqNum at 0 through
        /// LastChangedDateTime at 14, so adding or moving a column means changing both places. The
        /// trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) reads without
        /// taking shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ExtraComm].[SeqNum],[ExtraComm].[Name],[ExtraComm].[RoleSeqNum],"
          + "[ExtraComm].[Source],[ExtraComm].[Comm_Schd],[ExtraComm].[Tele1],[ExtraComm].[Tele2],[ExtraComm].[Tele3]"
          + ",[ExtraComm].[Tele4],[ExtraComm].[EMail],[ExtraComm].[Inactive],[ExtraComm].[InsertedBy],[ExtraComm].["
          + "InsertedDateTime],[ExtraComm].[LastChangedBy],[ExtraComm].[LastChangedDateTime] FROM [dbo].[ExtraComm]"
          + " WITH(NOLOCK) ";
        /// <summary>
        /// These snapshot fields hold the values last read from or written to the row. Save's
        /// change detection compares each property against its field, and ResetFromCached copies
        /// the fields back into the properties.
        /// </summary>
        private int _seqNum;
        private string _name;
        private int _roleSeqNum;
        private string _source;
        private int _comm_Schd;
        private string _tele1;
        private string _tele2;
        private string _tele3;
        private string _tele4;
        private string _eMail;
        private bool _inactive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Each property and its field get the same value, so a new instance starts with no pending
        /// changes. Tele1-4 and EMail start as null, while Name, Source and the audit names start
        /// as empty strings.
        /// </summary>
        public ExtraComm() : base()
        {
            SeqNum = _seqNum = 0;
            Name = _name = "";
            RoleSeqNum = _roleSeqNum = 0;
            Source = _source = "";
            Comm_Schd = _comm_Schd = 0;
            Tele1 = _tele1 = null;
            Tele2 = _tele2 = null;
            Tele3 = _tele3 = null;
            Tele4 = _tele4 = null;
            EMail = _eMail = null;
            Inactive = _inactive = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// With clearPrimaryKey true (the default), SeqNum stays 0, so saving the copy inserts a
        /// new row. With false, the copy updates the same row. Because the copy's fields are taken
        /// from the source's properties, edits not yet saved on the source are not seen as changes
        /// by the copy's Save.
        /// </summary>
        public ExtraComm(ExtraComm extracomm, bool clearPrimaryKey = true) : this()
        {
            if (extracomm != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = extracomm.SeqNum;
                }

                Name = _name = extracomm.Name;
                RoleSeqNum = _roleSeqNum = extracomm.RoleSeqNum;
                Source = _source = extracomm.Source;
                Comm_Schd = _comm_Schd = extracomm.Comm_Schd;
                Tele1 = _tele1 = extracomm.Tele1;
                Tele2 = _tele2 = extracomm.Tele2;
                Tele3 = _tele3 = extracomm.Tele3;
                Tele4 = _tele4 = extracomm.Tele4;
                EMail = _eMail = extracomm.EMail;
                Inactive = _inactive = extracomm.Inactive;
                InsertedBy = _insertedBy = extracomm.InsertedBy;
                InsertedDateTime = _insertedDateTime = extracomm.InsertedDateTime;
                LastChangedBy = _lastChangedBy = extracomm.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = extracomm.LastChangedDateTime;
                // AddOnInit runs here only when a source was given; for null, the default
                // constructor has already run it with true.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal ExtraComm(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads by ordinal, so it relies on BASE_QUERY's column order. It sets both the properties
        /// and the snapshot fields, which is how Refresh clears pending changes after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            // Non-null string columns go through EvalStringIgnoreTab. The nullable ones use
            // GetNullableString and can come back null.
            Name = _name = rs.GetString(1).EvalStringIgnoreTab();
            RoleSeqNum = _roleSeqNum = rs.GetInt32(2);
            Source = _source = rs.GetString(3).EvalStringIgnoreTab();
            Comm_Schd = _comm_Schd = rs.GetInt32(4);
            Tele1 = _tele1 = rs.GetNullableString(5);
            Tele2 = _tele2 = rs.GetNullableString(6);
            Tele3 = _tele3 = rs.GetNullableString(7);
            Tele4 = _tele4 = rs.GetNullableString(8);
            EMail = _eMail = rs.GetNullableString(9);
            // Inactive is read as a byte and converted with ConvertType, passing false.
            Inactive = _inactive = rs.GetByte(10).ConvertType(false);
            InsertedBy = _insertedBy = rs.GetString(11).EvalStringIgnoreTab();
            // Both audit timestamps may be null.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(12);
            LastChangedBy = _lastChangedBy = rs.GetString(13).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(14);
        }

        /// <summary>
        ///  Merge a new object into this one.
        /// </summary>
        /// <param name="extracomm"><see cref="ExtraComm"/> to merge in.</param>
        public void Merge(ExtraComm extracomm)
        {
            // Copies properties only, not the snapshot fields, so each merged value that differs
            // from the last loaded value becomes a pending change for the next Save. For example,
            // if this instance loaded Name "A" and extracomm has Name "B", the next Save includes
            // [Name]=@Name in its UPDATE. SeqNum is not copied, so this instance keeps its own
            // row.
            if (extracomm != null)
            {
                Name = extracomm.Name;
                RoleSeqNum = extracomm.RoleSeqNum;
                Source = extracomm.Source;
                Comm_Schd = extracomm.Comm_Schd;
                Tele1 = extracomm.Tele1;
                Tele2 = extracomm.Tele2;
                Tele3 = extracomm.Tele3;
                Tele4 = extracomm.Tele4;
                EMail = extracomm.EMail;
                Inactive = extracomm.Inactive;
                // The audit properties are copied, but Save never writes those columns. Refresh
                // after a successful save replaces them with the database values.
                InsertedBy = extracomm.InsertedBy;
                InsertedDateTime = extracomm.InsertedDateTime;
                LastChangedBy = extracomm.LastChangedBy;
                LastChangedDateTime = extracomm.LastChangedDateTime;


            }
            // Runs whether or not extracomm was null.
            AddOnInit(false);
        }


        /// <summary>
        /// The setter is internal: outside the assembly, the key changes only through loading,
        /// Save's insert or Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Name { get; set; }
        public int RoleSeqNum { get; set; }
        public string Source { get; set; }
        public int Comm_Schd { get; set; }
        public string Tele1 { get; set; }
        public string Tele2 { get; set; }
        public string Tele3 { get; set; }
        public string Tele4 { get; set; }
        public string EMail { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// Audit values come only from the database through Init; Save leaves them out of both the
        /// INSERT and the UPDATE.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// A row is assumed to exist exactly when SeqNum is nonzero, and this choice decides
        /// between INSERT and UPDATE in Save.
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
        /// <summary>
        /// Returns a response list on every path, and failures are recorded in it instead of
        /// thrown. In both branches PreSave runs before validation, and with skipValidation true
        /// the validator is not consulted. PostSave runs only when validation did not fail.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList modelOperationResponse = null;
            Validation.IDataValidator validator = null;
            try
            {
                // The command is disposed at the end of this block, and the statements below all
                // build on this one command.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        modelOperationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(modelOperationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            modelOperationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Validation errors stop the save here, leaving the object unchanged with
                        // the errors in the response.
                        if (!modelOperationResponse.IsError)
                        {
                            bool first = true; // This bool is to avoid having to call trim() on the end of the built query
                                               // to strip out a tailing `,`...alternatively a StringBuilder could be used.
                            bool needsUpdate = false; // Indicates we are trying to update an actual field in the database.
                            // Only columns whose property differs from its snapshot field are
                            // added to SET. For example, if only Tele2 and Inactive changed, the
                            // text becomes UPDATE [dbo].[ExtraComm] SET
                            // [Tele2]=@Tele2,[Inactive]=@Inactive WHERE ....
                            command.CommandText = "UPDATE [dbo].[ExtraComm] SET ";
                            if (Name != _name)
                            {
                                command.CommandText += (first ? "" : ",") + "[Name]=@Name";
                                command.AddWithValue("@Name", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Name));
                                needsUpdate = true;
                                first = false;
                            }
                            if (RoleSeqNum != _roleSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[RoleSeqNum]=@RoleSeqNum";
                                command.AddWithValue("@RoleSeqNum", RoleSeqNum);
                                needsUpdate = true;
                                first = false;
                            }
                            // Source is sent as a one-character Char parameter.
                            if (Source != _source)
                            {
                                command.CommandText += (first ? "" : ",") + "[Source]=@Source";
                                command.AddWithValue("@Source", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Source));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Comm_Schd != _comm_Schd)
                            {
                                command.CommandText += (first ? "" : ",") + "[Comm_Schd]=@Comm_Schd";
                                command.AddWithValue("@Comm_Schd", Comm_Schd);
                                needsUpdate = true;
                                first = false;
                            }
                            // The comparison is string equality, so null and "" count as
                            // different, and changing one to the other produces an update.
                            if (Tele1 != _tele1)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tele1]=@Tele1";
                                command.AddWithValue("@Tele1", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele1));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Tele2 != _tele2)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tele2]=@Tele2";
                                command.AddWithValue("@Tele2", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele2));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Tele3 != _tele3)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tele3]=@Tele3";
                                command.AddWithValue("@Tele3", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele3));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Tele4 != _tele4)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tele4]=@Tele4";
                                command.AddWithValue("@Tele4", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele4));
                                needsUpdate = true;
                                first = false;
                            }
                            if (EMail != _eMail)
                            {
                                command.CommandText += (first ? "" : ",") + "[EMail]=@EMail";
                                // EMail passes different flags to EvalSqlString than the Tele
                                // columns do.
                                command.AddWithValue("@EMail", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(true, false, EMail));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Inactive != _inactive)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
                                command.AddWithValue("@Inactive", Inactive);
                                needsUpdate = true;
                                first = false;
                            }
                            // The WHERE clause also matches the LastChangedDateTime this instance
                            // last loaded. If the row's timestamp has changed since, no row
                            // matches.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            command.AddWithValue("@SeqNum", SeqNum);
                            // Equality with NULL never matches in SQL, so a null timestamp needs
                            // IS NULL instead of a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                command.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, no statement runs and the object is not
                            // refreshed, but PostSave still runs.
                            if (needsUpdate)
                            {
                                // The helper is given 1 along with the command, and its result is
                                // added to the response under "Save".
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                modelOperationResponse.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloads the row so the properties and fields match the
                                    // stored values, including audit columns set by the database.
                                    // Refresh's return value is not checked.
                                    Refresh();
                                }
                            }
                            PostSave(modelOperationResponse, skipValidation);

                        }
                    }
                    else
                    {
                        modelOperationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(modelOperationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            modelOperationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!modelOperationResponse.IsError)
                        {
                            // Every editable column is sent whether or not it changed. SeqNum and
                            // the audit columns are left to the database.
                            command.CommandText = "INSERT INTO [dbo].[ExtraComm] ([Name],[RoleSeqNum],[Source],"
                  + "[Comm_Schd],[Tele1],[Tele2],[Tele3],[Tele4],[EMail],[Inactive]) VALUES (@Name,@RoleSeqNum,@Source,"
                  + "@Comm_Schd,@Tele1,@Tele2,@Tele3,@Tele4,@EMail,@Inactive)";
                            command.AddWithValue("@Name", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Name));
                            command.AddWithValue("@RoleSeqNum", RoleSeqNum);
                            command.AddWithValue("@Source", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Source));
                            command.AddWithValue("@Comm_Schd", Comm_Schd);
                            command.AddWithValue("@Tele1", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele1));
                            command.AddWithValue("@Tele2", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele2));
                            command.AddWithValue("@Tele3", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele3));
                            command.AddWithValue("@Tele4", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, Tele4));
                            command.AddWithValue("@EMail", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(true, false, EMail));
                            command.AddWithValue("@Inactive", Inactive);
                            // On success the new identity value is in sr.Identity.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            modelOperationResponse.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Fill in the primary key
                                SeqNum = sr.Identity;
                                // The reload fills the audit columns and resets the snapshot, so
                                // the next Save takes the UPDATE branch with no pending changes.
                                Refresh();
                            }
                            PostSave(modelOperationResponse, skipValidation);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from the database, PreSave or the validator, is logged
                // and becomes a result instead of being rethrown.
                LOG.Error(e);
                // If the exception occurs before a response list exists, one is created here to
                // carry it.
                if (modelOperationResponse == null) modelOperationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The response may already hold validation or write results from before the
                // exception.
                modelOperationResponse.AddResult("Save", e);
            }
            return modelOperationResponse;
        }
        /// <summary>
        /// Returns false when no row has this SeqNum or when the query fails; in both cases the
        /// properties and fields keep their current values. When a row is found, Init replaces
        /// both, which drops any unsaved edits.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                found = false;
            }
            return found;
        }


        /// <summary>
        /// Returns null both when no row matches and when the query fails; the error is only
        /// logged.
        /// </summary>
        public static ExtraComm Get(int SeqNum)
        {
            ExtraComm obj = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            obj = new ExtraComm(rs);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                obj = null;
            }
            return obj;
        }
        public static List<ExtraComm> Get(List<int> SeqNum)
        {
            List<ExtraComm> extraComm = new List<ExtraComm>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    command.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            extraComm.Add(new ExtraComm(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure discards any rows already read and returns an empty list, so an empty
                // result does not show whether an error occurred.
                LOG.Error(e);
                extraComm = new List<ExtraComm>();
            }
            return extraComm;
        }




        /// <summary>
        /// Discards unsaved edits, including a changed SeqNum, by copying each snapshot field back
        /// into its property; after this, Save sees no changes.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Name = _name;
            RoleSeqNum = _roleSeqNum;
            Source = _source;
            Comm_Schd = _comm_Schd;
            Tele1 = _tele1;
            Tele2 = _tele2;
            Tele3 = _tele3;
            Tele4 = _tele4;
            EMail = _eMail;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Creates the response up front, so exceptions are recorded in it. A validation failure
        /// skips the DELETE.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList modelOperationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        modelOperationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!modelOperationResponse.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[ExtraComm] WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        modelOperationResponse.AddResult("Delete", sr);
                        // PostDelete runs whether or not the delete succeeded.
                        PostDelete(modelOperationResponse);
                        if (!sr.IsError)
                        {
                            // Clearing the key and audit values makes ExistsInDatabase false. The
                            // other properties stay, so a later Save inserts them as a new row
                            // with a new SeqNum.
                            SeqNum = _seqNum = 0;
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
                modelOperationResponse.AddResult("Delete", e);
            }
            return modelOperationResponse;
        }
        /// <summary>
        /// Returns the table name for every instance, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "ExtraComm";
        }

        /// <summary>
        /// Compares only SeqNum, so two instances of the same row are equal while different rows
        /// never are. Any two unsaved instances (both 0) are also equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ExtraComm && ((ExtraComm)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Uses the same key as Equals, so an instance's hash changes when Save assigns a SeqNum or
        /// Delete clears it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Adds no extra setup for this type; the constructors and Merge call it.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {

        }
        /// <summary>
        /// This empty override is what Save calls after each attempt that passed validation.
        /// </summary>
        protected override void PostSave(OperationResponseList modelOperationResponse, bool skipValidation)
        {

        }


        /// <summary>
        /// Matches on Name, with no ORDER BY, so when several rows share a name the one returned
        /// depends on the order the database gives. Returns null when nothing matches or the query
        /// fails.
        /// </summary>
        public static ExtraComm Get(string name)
        {
            ExtraComm obj = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [Name]=@Name";
                    // Uses the two-argument form with no explicit type or size, unlike Save, which
                    // declares VarChar(80).
                    command.AddWithValue("@Name", name);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            obj = new ExtraComm(rs);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Works only when this instance has a nonzero SeqNum; otherwise it returns an empty
        /// response. The name argument, not this instance's key, chooses the rows: every row with
        /// that Name is deleted, and then this instance's key and audit fields are cleared.
        /// </summary>
        public OperationResponseList Delete(string name, bool skipValidation = false)
        {
            OperationResponseList modelOperationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            modelOperationResponse.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        if (!modelOperationResponse.IsError)
                        {

                            // Existence is checked with a separate query before the DELETE.
                            // Because that check returns false on a query error, an error also
                            // leads to the not-found message below.
                            if (ExtraCommExists(name))
                            {
                                command.CommandText = "DELETE FROM [dbo].[ExtraComm] WHERE [Name]=@Name";
                                command.AddWithValue("@Name", name);
                                SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                                modelOperationResponse.AddResult("Delete", sr);
                                PostDelete(modelOperationResponse);
                                if (!sr.IsError)
                                {
                                    SeqNum = _seqNum = 0;
                                    InsertedBy = _insertedBy = "";
                                    InsertedDateTime = _insertedDateTime = null;
                                    LastChangedBy = _lastChangedBy = "";
                                    LastChangedDateTime = _lastChangedDateTime = null;
                                }
                            }
                            else
                            {
                                modelOperationResponse.AddResult("Delete", "No ExtraComm record with that Name found.");
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    modelOperationResponse.AddResult("Delete", e);
                }
            }
            return modelOperationResponse;
        }


        /// <summary>
        /// Loads every row with no filter or ordering, and any error yields an empty list.
        /// </summary>
        public static List<ExtraComm> ListAll()
        {
            List<ExtraComm> extraComm = new List<ExtraComm>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            extraComm.Add(new ExtraComm(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                extraComm = new List<ExtraComm>();
            }
            return extraComm;
        }


        /// <summary>
        /// Returns false both when no row has the name and when the query fails, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static bool ExtraCommExists(string name)
        {
            bool exists = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [Name]=@Name";
                    command.AddWithValue("@Name", name);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            exists = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return exists;
        }

        /// <summary>
        /// Each call makes a new validator bound to this instance, so it checks the current
        /// property values.
        /// </summary>
        public override Validation.IDataValidator GetDataValidator()
        {
            return new Validation.Common.ExtraCommValidator(this);
        }
    }
}
