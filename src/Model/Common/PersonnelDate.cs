/*
 * Maps one row of the PersonnelDate table to an object and reads, inserts, updates and deletes
 * that row through parameterized SqlCommand objects obtained from DbLogon. Each stored column is
 * held twice: once in a public property that callers edit, and once in a private underscore field
 * that records the value last read or written. Save compares the two copies so that an update
 * sends only the columns whose property differs from its cached copy. Rows are loaded by SysID or
 * SeqNum through BASE_QUERY and Init, and a successful insert or update ends with Refresh, which
 * reads the row back and resets both copies. Updates carry an optimistic check on
 * LastChangedDateTime, and four internal checks require each license, certificate or policy number
 * to come with an ordered pair of begin and end dates.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Zenlavo.Model.Types;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SysID is the row identity: zero means not yet stored, and ExistsInDatabase, Save, Refresh,
    /// Delete, Equals and GetHashCode all key off it. SeqNum is a separate column; GetBySeqNum
    /// looks rows up by it, and so does the update path of the Save overload that takes
    /// personnelSeqnum.
    /// </summary>
    public class PersonnelDate : AbstractModel, IPersonnelDate
    {
        /// <summary>
        /// Shared logger for the class. Every catch block below writes its exception here before
        /// turning the failure into a null, an empty list, false or an error entry in the result
        /// list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PersonnelDate).FullName);
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName as the display name for every instance.
        /// </summary>
        public static readonly string TABLE = "PersonnelDate";
        /// <summary>
        /// Column-name constants. Each string matches a bracketed column in BASE_QUERY and in the
        /// INSERT, UPDATE and DELETE texts below, which spell the names out as literals rather than
        /// reading these fields.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_TerminateDate = "TerminateDate";
        public static readonly string CN_BirthDate = "BirthDate";
        public static readonly string CN_UserDate1 = "UserDate1";
        public static readonly string CN_UserDate2 = "UserDate2";
        public static readonly string CN_UserDate3 = "UserDate3";
        public static readonly string CN_UserDate4 = "UserDate4";
        public static readonly string CN_UserDate5 = "UserDate5";
        public static readonly string CN_ContractorLic = "ContractorLic";
        public static readonly string CN_ContractorLicBegin = "ContractorLicBegin";
        public static readonly string CN_ContractorLicEnd = "ContractorLicEnd";
        public static readonly string CN_SpecialtyLic = "SpecialtyLic";
        public static readonly string CN_SpecialtyLicBegin = "SpecialtyLicBegin";
        public static readonly string CN_SpecialtyLicEnd = "SpecialtyLicEnd";
        public static readonly string CN_SelfInsCert = "SelfInsCert";
        public static readonly string CN_SelfInsCertBegin = "SelfInsCertBegin";
        public static readonly string CN_SelfInsCertEnd = "SelfInsCertEnd";
        public static readonly string CN_WorkCompPolicy = "WorkCompPolicy";
        public static readonly string CN_WorkCompPolicyBegin = "WorkCompPolicyBegin";
        public static readonly string CN_WorkCompPolicyEnd = "WorkCompPolicyEnd";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// SysID is the identity column; the INSERT never sends it, and the value comes back from
        /// the database after the insert.
        /// </summary>
        public static readonly string CN_SysID = "SysID";

        /// <summary>
        /// Width limits for the stored columns. The four license, certificate and policy sizes are
        /// passed as the VarChar length when those strings are bound in Save. The date parameters
        /// go through the AddWithValue overload that takes no size argument.
        /// </summary>
        public static readonly int TERMINATEDATE_SIZE = 9;
        public static readonly int BIRTHDATE_SIZE = 9;
        public static readonly int USERDATE1_SIZE = 8;
        public static readonly int USERDATE2_SIZE = 8;
        public static readonly int USERDATE3_SIZE = 8;
        public static readonly int USERDATE4_SIZE = 8;
        public static readonly int USERDATE5_SIZE = 8;
        public static readonly int CONTRACTORLIC_SIZE = 30;
        public static readonly int CONTRACTORLICBEGIN_SIZE = 8;
        public static readonly int CONTRACTORLICEND_SIZE = 8;
        public static readonly int SPECIALTYLIC_SIZE = 30;
        public static readonly int SPECIALTYLICBEGIN_SIZE = 8;
        public static readonly int SPECIALTYLICEND_SIZE = 8;
        public static readonly int SELFINSCERT_SIZE = 30;
        public static readonly int SELFINSCERTBEGIN_SIZE = 8;
        public static readonly int SELFINSCERTEND_SIZE = 8;
        public static readonly int WORKCOMPPOLICY_SIZE = 30;
        public static readonly int WORKCOMPPOLICYBEGIN_SIZE = 8;
        public static readonly int WORKCOMPPOLICYEND_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shared SELECT used by every reader in the class. Its column order fixes the ordinals
        /// that Init reads, from 0 for SeqNum up to 24 for SysID, so a column added or moved here
        /// must also be changed in Init. WITH(NOLOCK) reads without taking shared locks, which
        /// means a read may return data that another transaction has not yet committed. The
        /// trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PersonnelDate].[SeqNum],[PersonnelDate].[TerminateDate],[PersonnelDate].[BirthDate],[PersonnelDate].[UserDate1],[PersonnelDate].[UserDate2],[PersonnelDate].[UserDate3],[PersonnelDate].[UserDate4],[PersonnelDate].[UserDate5],[PersonnelDate].[ContractorLic],[PersonnelDate].[ContractorLicBegin],[PersonnelDate].[ContractorLicEnd],[PersonnelDate].[SpecialtyLic],[PersonnelDate].[SpecialtyLicBegin],[PersonnelDate].[SpecialtyLicEnd],[PersonnelDate].[SelfInsCert],[PersonnelDate].[SelfInsCertBegin],[PersonnelDate].[SelfInsCertEnd],[PersonnelDate].[WorkCompPolicy],[PersonnelDate].[WorkCompPolicyBegin],[PersonnelDate].[WorkCompPolicyEnd],[PersonnelDate].[InsertedBy],[PersonnelDate].[InsertedDateTime],[PersonnelDate].[LastChangedBy],[PersonnelDate].[LastChangedDateTime],[PersonnelDate].[SysID] FROM [dbo].[PersonnelDate] WITH(NOLOCK) ";
        /// <summary>
        /// Cached copies of the columns as last loaded, saved or constructed. Save compares each
        /// property with its cached field to decide which columns go into the UPDATE. The
        /// constructors, Init and Delete write these fields, and ResetFromCached copies them back
        /// into the properties.
        /// </summary>
        private int _seqNum;
        private Date _terminateDate;
        private Date _birthDate;
        private Date _userDate1;
        private Date _userDate2;
        private Date _userDate3;
        private Date _userDate4;
        private Date _userDate5;
        /// <summary>
        /// The four string columns hold license, certificate and policy numbers. Each one is paired
        /// with a begin date and an end date that the validity checks below compare.
        /// </summary>
        private string _contractorLic;
        private Date _contractorLicBegin;
        private Date _contractorLicEnd;
        private string _specialtyLic;
        private Date _specialtyLicBegin;
        private Date _specialtyLicEnd;
        private string _selfInsCert;
        private Date _selfInsCertBegin;
        private Date _selfInsCertEnd;
        private string _workCompPolicy;
        private Date _workCompPolicyBegin;
        private Date _workCompPolicyEnd;
        private string _insertedBy;
        /// <summary>
        /// Nullable audit timestamps. A null LastChangedDateTime turns the concurrency check in the
        /// UPDATE into IS NULL instead of a comparison with a bound parameter.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Cached identity value; zero marks an object that has no stored row.
        /// </summary>
        private int _sysID;

        /// <summary>
        /// Loads the first row whose SeqNum matches. It returns null both when nothing matches and
        /// when the query throws, so the two cases look the same to the caller, and the error
        /// appears only in the log.
        /// </summary>
        public static PersonnelDate GetBySeqNum(int SeqNum)
        {
            PersonnelDate objPersonneldate = null;
            try
            {
                // The command is disposed when the using block ends, together with the reader
                // opened on it.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The SeqNum value is bound as a parameter rather than spliced into the SQL
                    // text.
                    cmd.CommandText = PersonnelDate.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; if several rows share this SeqNum, the
                        // remaining rows are ignored.
                        if (rs.Read())
                        {
                            objPersonneldate = new PersonnelDate(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PersonnelDate.LOG.Error(e);
                objPersonneldate = null;
            }

            return objPersonneldate;
        }
        /// <summary>
        /// Batch form of GetBySeqNum. It returns one object per matching row, in whatever order the
        /// server sends the rows. An empty list comes back both when nothing matches and when
        /// anything throws.
        /// </summary>
        public static List<PersonnelDate> GetBySeqNum(List<int> SeqNum)
        {
            var objs = new List<PersonnelDate>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The text ends with WHERE followed by a space, so the next call can append
                    // the condition.
                    cmd.CommandText = PersonnelDate.BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause receives the prefix @Param, the column [SeqNum] and
                    // the list of values, and fills in the condition that follows the WHERE.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Each row becomes its own object through the reader constructor, which
                        // reads the columns by ordinal.
                        while (rs.Read())
                        {
                            objs.Add(new PersonnelDate(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rows read before the failure are discarded, so the caller never receives a
                // partial list.
                PersonnelDate.LOG.Error(e);
                objs = new List<PersonnelDate>();
            }

            return objs;
        }

        #region method
        /// <summary>
        /// Saves this row keyed to a personnel SeqNum. For an existing row (SysID not zero) it
        /// updates only the changed columns and finds the row by SeqNum instead of SysID; SeqNum
        /// itself is never in the SET list. For a new row it inserts with SeqNum set to
        /// personnelSeqnum, and the update path does not read that parameter. The returned list
        /// collects the validation result, the SQL response and any exception.
        /// </summary>
        public OperationResponseList Save(int personnelSeqnum, bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validatar = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch depends on SysID alone: zero inserts a row, and any other value
                    // updates one.
                    if ( ExistsInDatabase )
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before any SQL is built, on both the
                        // update path and the insert path.
                        PreSave(orl, skipValidation);

                        // When skipValidation is true, no validator is created and orl.Validation
                        // is not set.
                        if (!skipValidation)
                        { 
                            validatar = GetDataValidator();
                            orl.Validation = validatar.Validate(ModelOperation.Update);
                        }

                        // If orl already reports an error after PreSave and validation, both the
                        // SQL and PostSave are skipped.
                        if (!orl.IsError) 
                        {
                            // first decides whether a comma goes before the next SET item.
                            // atLeastOneParam records whether any column changed, because an
                            // UPDATE with an empty SET list would be invalid SQL.
                            bool first = true;
                            bool atLeastOneParam = false;
                            
                            // For example, if only BirthDate and ContractorLic differ from their
                            // cached copies, the text built below becomes SET
                            // [BirthDate]=@BirthDate,[ContractorLic]=@ContractorLic, followed by
                            // the WHERE clause.
                            cmd.CommandText = "UPDATE [dbo].[PersonnelDate] SET ";
                            // Each block below compares a property with its cached field using !=.
                            // When they differ, it appends one SET item and binds the matching
                            // parameter.
                            if (this.TerminateDate != _terminateDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TerminateDate]=@TerminateDate";
                                SqlHelper.AddWithValue(cmd, "@TerminateDate", TerminateDate);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.BirthDate != _birthDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BirthDate]=@BirthDate";
                                SqlHelper.AddWithValue(cmd, "@BirthDate", BirthDate);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate1 != _userDate1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate1]=@UserDate1";
                                SqlHelper.AddWithValue(cmd, "@UserDate1", UserDate1);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate2 != _userDate2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate2]=@UserDate2";
                                SqlHelper.AddWithValue(cmd, "@UserDate2", UserDate2);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate3 != _userDate3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate3]=@UserDate3";
                                SqlHelper.AddWithValue(cmd, "@UserDate3", UserDate3);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate4 != _userDate4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate4]=@UserDate4";
                                SqlHelper.AddWithValue(cmd, "@UserDate4", UserDate4);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate5 != _userDate5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate5]=@UserDate5";
                                SqlHelper.AddWithValue(cmd, "@UserDate5", UserDate5);
                                atLeastOneParam = true; first = false;
                            }
                            // String columns are bound as VarChar with their size constant, after
                            // the value passes through AbstractBaseModel.EvalSqlString. Date
                            // columns use the plain overload.
                            if (this.ContractorLic != _contractorLic)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLic]=@ContractorLic";
                                SqlHelper.AddWithValue(cmd, "@ContractorLic", SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, ContractorLic));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.ContractorLicBegin != _contractorLicBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLicBegin]=@ContractorLicBegin";
                                SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", ContractorLicBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.ContractorLicEnd != _contractorLicEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLicEnd]=@ContractorLicEnd";
                                SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", ContractorLicEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLic != _specialtyLic)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLic]=@SpecialtyLic";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLic", SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, SpecialtyLic));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLicBegin != _specialtyLicBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLicBegin]=@SpecialtyLicBegin";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", SpecialtyLicBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLicEnd != _specialtyLicEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLicEnd]=@SpecialtyLicEnd";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", SpecialtyLicEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCert != _selfInsCert)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCert]=@SelfInsCert";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCert", SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, SelfInsCert));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCertBegin != _selfInsCertBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCertBegin]=@SelfInsCertBegin";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", SelfInsCertBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCertEnd != _selfInsCertEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCertEnd]=@SelfInsCertEnd";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", SelfInsCertEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicy != _workCompPolicy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicy]=@WorkCompPolicy";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkCompPolicy));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicyBegin != _workCompPolicyBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicyBegin]=@WorkCompPolicyBegin";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", WorkCompPolicyBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicyEnd != _workCompPolicyEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicyEnd]=@WorkCompPolicyEnd";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", WorkCompPolicyEnd);
                                atLeastOneParam = true; first = false;
                            }
                            // This overload finds the row by SeqNum. The leading space separates
                            // the WHERE from the last SET item, and the trailing space separates
                            // it from the AND appended next.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency check: the UPDATE matches only if the stored
                            // LastChangedDateTime still equals the value this object holds, or is
                            // still NULL when the object holds none. If that column changed after
                            // this object loaded the row, no row matches.
                            if ( !LastChangedDateTime.HasValue )
                            {
                                // SQL equality never matches NULL, so a missing value needs IS
                                // NULL rather than a comparison with a bound parameter.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The timestamp is bound from .Value, which is safe here because
                                // the HasValue test above selected this branch.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, the command is never sent: orl gets no Save
                            // entry and Refresh is skipped, but PostSave below still runs.
                            if (atLeastOneParam)
                            {
                                // The SqlResponse is added to orl under the key Save whether or
                                // not it reports an error.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                orl.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reads the row back by SysID and replaces every
                                    // property and cached field with the stored values. The next
                                    // Save therefore compares against what the database now holds.
                                    Refresh();
                                }
                            }

                            // PostSave runs after the write attempt even when the SQL response is
                            // an error, as long as orl held no error before the SQL was built.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: the INSERT lists every column except SysID and the audit
                        // fields, so the statement is the same whichever properties were set.
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validatar = GetDataValidator();
                            orl.Validation = validatar.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // SysID and the four audit columns are left out of the column list.
                            // SysID is taken from the response after the insert, and Refresh reads
                            // back whatever the database stores in the audit columns.
                            cmd.CommandText = "INSERT INTO [dbo].[PersonnelDate] ([SeqNum],[TerminateDate],[BirthDate],[UserDate1],[UserDate2],[UserDate3],[UserDate4],[UserDate5],[ContractorLic],[ContractorLicBegin],[ContractorLicEnd],[SpecialtyLic],[SpecialtyLicBegin],[SpecialtyLicEnd],[SelfInsCert],[SelfInsCertBegin],[SelfInsCertEnd],[WorkCompPolicy],[WorkCompPolicyBegin],[WorkCompPolicyEnd]) VALUES (@SeqNum,@TerminateDate,@BirthDate,@UserDate1,@UserDate2,@UserDate3,@UserDate4,@UserDate5,@ContractorLic,@ContractorLicBegin,@ContractorLicEnd,@SpecialtyLic,@SpecialtyLicBegin,@SpecialtyLicEnd,@SelfInsCert,@SelfInsCertBegin,@SelfInsCertEnd,@WorkCompPolicy,@WorkCompPolicyBegin,@WorkCompPolicyEnd)";
                            // SeqNum takes personnelSeqnum, the value sent in the INSERT.
                            SeqNum = personnelSeqnum;
                            SqlHelper.AddWithValue(cmd, "@SeqNum", personnelSeqnum);
                            SqlHelper.AddWithValue(cmd, "@TerminateDate", TerminateDate);
                            SqlHelper.AddWithValue(cmd, "@BirthDate", BirthDate);
                            SqlHelper.AddWithValue(cmd, "@UserDate1", UserDate1);
                            SqlHelper.AddWithValue(cmd, "@UserDate2", UserDate2);
                            SqlHelper.AddWithValue(cmd, "@UserDate3", UserDate3);
                            SqlHelper.AddWithValue(cmd, "@UserDate4", UserDate4);
                            SqlHelper.AddWithValue(cmd, "@UserDate5", UserDate5);
                            SqlHelper.AddWithValue(cmd, "@ContractorLic", SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, ContractorLic));
                            SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", ContractorLicBegin);
                            SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", ContractorLicEnd);
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLic", SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, SpecialtyLic));
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", SpecialtyLicBegin);
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", SpecialtyLicEnd);
                            SqlHelper.AddWithValue(cmd, "@SelfInsCert", SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, SelfInsCert));
                            SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", SelfInsCertBegin);
                            SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", SelfInsCertEnd);
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkCompPolicy));
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", WorkCompPolicyBegin);
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", WorkCompPolicyEnd);

                            // On success, the response carries the identity value of the new row.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SysID must be set before Refresh, because Refresh looks the row
                                // up by SysID; with SysID still zero it would not find the new
                                // row.
                                SysID = sqlResponse.Identity;
                                // From here on SysID is non-zero, so a later Save on this object
                                // takes the update path.
                                Refresh();
                            }

                            // PostSave runs here whether the INSERT succeeded or failed.
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is both logged and added to orl, so callers learn of the failure
                // from the returned list and no exception escapes.
                PersonnelDate.LOG.Error(e);
                // If the failure happened before orl was created, a list is made here, and the
                // operation kind is read from SysID at this moment.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }

            return orl;
        }
        /// <summary>
        /// Validator used by both Save overloads and by Delete when skipValidation is false. A new
        /// PersonnelDateValidator is built on this object for each call.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new PersonnelDateValidator(this);
        }

        #region public
        /// <summary>
        /// Checks the contractor license group.
        /// </summary>
        internal bool IsContractorLicenseValid()
        {
            bool valid = false;
            // There are two valid states. In the first, the number is null or empty and both dates
            // are null. In the second, the number is non-empty, both dates are set and the end is
            // not before the begin. Any mix fails: a number without an end date, dates without a
            // number, or an end date earlier than the begin date. A begin date equal to the end
            // date passes, and a number made only of spaces is not empty, so it counts as present.
            if ( string.IsNullOrEmpty(ContractorLic) && ContractorLicBegin == null && ContractorLicEnd == null )
            {
                valid = true;
            }
            else if ( !string.IsNullOrEmpty(ContractorLic) && ContractorLicBegin != null && ContractorLicEnd != null && ContractorLicEnd >= ContractorLicBegin )
            {
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Same two valid states as IsContractorLicenseValid, applied to SpecialtyLic and its begin
        /// and end dates. For example, a number with both dates null returns false.
        /// </summary>
        internal bool IsSpecialityLicenseValid()
        {
            bool valid = false;
            if (string.IsNullOrEmpty(SpecialtyLic) && SpecialtyLicBegin == null && SpecialtyLicEnd == null)
            {
                valid = true;
            }
            else if (!string.IsNullOrEmpty(SpecialtyLic) && SpecialtyLicBegin != null && SpecialtyLicEnd != null && SpecialtyLicEnd >= SpecialtyLicBegin)
            {
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Same rule, applied to SelfInsCert and its dates. Dates that are set without a
        /// certificate number return false, even when they are in order.
        /// </summary>
        internal bool IsSelfInsuranceLicenseValid()
        {
            bool valid = false;
            if (string.IsNullOrEmpty(SelfInsCert) && SelfInsCertBegin == null && SelfInsCertEnd == null)
            {
                valid = true;
            }
            else if (!string.IsNullOrEmpty(SelfInsCert) && SelfInsCertBegin != null && SelfInsCertEnd != null && SelfInsCertEnd >= SelfInsCertBegin)
            {
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Same rule, applied to WorkCompPolicy and its dates. An empty policy number with both
        /// dates null is valid; a policy number whose end date is earlier than its begin date is
        /// not.
        /// </summary>
        internal bool IsWorkmanCompensationLicenseValid()
        {
            bool valid = false;
            if (string.IsNullOrEmpty(WorkCompPolicy) && WorkCompPolicyBegin == null && WorkCompPolicyEnd == null)
            {
                valid = true;
            }
            else if (!string.IsNullOrEmpty(WorkCompPolicy) && WorkCompPolicyBegin != null && WorkCompPolicyEnd != null && WorkCompPolicyEnd >= WorkCompPolicyBegin)
            {
                valid = true;
            }

            return valid;
        }

        #endregion

        #region constructors
        /// <summary>
        /// Gives every property and its cached copy the same starting value, so a property counts
        /// as changed only after it is set to something else.
        /// </summary>
        public PersonnelDate()
        {
            // SeqNum and SysID start at 0. SysID 0 makes ExistsInDatabase false, so the first Save
            // inserts a row.
            SeqNum = _seqNum = 0;
            TerminateDate = _terminateDate = null;
            BirthDate = _birthDate = null;
            UserDate1 = _userDate1 = null;
            UserDate2 = _userDate2 = null;
            UserDate3 = _userDate3 = null;
            UserDate4 = _userDate4 = null;
            UserDate5 = _userDate5 = null;
            // The four number strings and the audit names start as empty strings, not null, and
            // the dates start as null. This start matches the empty state that the validity checks
            // accept.
            ContractorLic = _contractorLic = "";
            ContractorLicBegin = _contractorLicBegin = null;
            ContractorLicEnd = _contractorLicEnd = null;
            SpecialtyLic = _specialtyLic = "";
            SpecialtyLicBegin = _specialtyLicBegin = null;
            SpecialtyLicEnd = _specialtyLicEnd = null;
            SelfInsCert = _selfInsCert = "";
            SelfInsCertBegin = _selfInsCertBegin = null;
            SelfInsCertEnd = _selfInsCertEnd = null;
            WorkCompPolicy = _workCompPolicy = "";
            WorkCompPolicyBegin = _workCompPolicyBegin = null;
            WorkCompPolicyEnd = _workCompPolicyEnd = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            SysID = _sysID = 0;

            // AddOnInit receives true only here; the copy constructor, the reader constructor and
            // Merge pass false.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copies another object field by field into both the properties and the caches. The caches
        /// take the source's current property values, not the source's own caches, so the copy
        /// starts with no pending changes. With clearPrimaryKey true, the default, SysID stays 0
        /// from this(), so the copy counts as new and its first Save inserts a row. Passing false
        /// keeps the source's SysID, so saving updates the same row.
        /// </summary>
        public PersonnelDate(PersonnelDate personneldate, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves all the defaults set by this() in place.
            if (personneldate != null)
            {
                SeqNum = _seqNum = personneldate.SeqNum;
                TerminateDate = _terminateDate = personneldate.TerminateDate;
                BirthDate = _birthDate = personneldate.BirthDate;
                UserDate1 = _userDate1 = personneldate.UserDate1;
                UserDate2 = _userDate2 = personneldate.UserDate2;
                UserDate3 = _userDate3 = personneldate.UserDate3;
                UserDate4 = _userDate4 = personneldate.UserDate4;
                UserDate5 = _userDate5 = personneldate.UserDate5;
                ContractorLic = _contractorLic = personneldate.ContractorLic;
                ContractorLicBegin = _contractorLicBegin = personneldate.ContractorLicBegin;
                ContractorLicEnd = _contractorLicEnd = personneldate.ContractorLicEnd;
                SpecialtyLic = _specialtyLic = personneldate.SpecialtyLic;
                SpecialtyLicBegin = _specialtyLicBegin = personneldate.SpecialtyLicBegin;
                SpecialtyLicEnd = _specialtyLicEnd = personneldate.SpecialtyLicEnd;
                SelfInsCert = _selfInsCert = personneldate.SelfInsCert;
                SelfInsCertBegin = _selfInsCertBegin = personneldate.SelfInsCertBegin;
                SelfInsCertEnd = _selfInsCertEnd = personneldate.SelfInsCertEnd;
                WorkCompPolicy = _workCompPolicy = personneldate.WorkCompPolicy;
                WorkCompPolicyBegin = _workCompPolicyBegin = personneldate.WorkCompPolicyBegin;
                WorkCompPolicyEnd = _workCompPolicyEnd = personneldate.WorkCompPolicyEnd;
                InsertedBy = _insertedBy = personneldate.InsertedBy;
                InsertedDateTime = _insertedDateTime = personneldate.InsertedDateTime;
                LastChangedBy = _lastChangedBy = personneldate.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = personneldate.LastChangedDateTime;

                if (!clearPrimaryKey)
                {
                   SysID = _sysID = personneldate.SysID;
                }

                // This call runs only when a source was given. For a null source, only the
                // AddOnInit(true) call made by this() happens.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row. The caller must already have called
        /// Read, and the reader must return columns in BASE_QUERY order.
        /// </summary>
        internal PersonnelDate(SqlDataReader rs) : this()
        {
            // Init overwrites every value set by this(), then AddOnInit runs with false.
            this.Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Fills both the properties and the caches from the current row, so Init leaves no pending
        /// changes. GetString and GetInt32 throw on a database NULL, so every column read with them
        /// must hold a value for the row to load. Only the two audit timestamps go through
        /// GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The ordinals here follow the column order of BASE_QUERY: 0 is SeqNum, 1 is
            // TerminateDate, and so on up to 24 for SysID.
            SeqNum = _seqNum = rs.GetInt32(0);
            // Date columns are stored as strings and turned into Date values by
            // Date.DateFromString.
            TerminateDate = _terminateDate = Date.DateFromString(rs.GetString(1));
            BirthDate = _birthDate = Date.DateFromString(rs.GetString(2));
            UserDate1 = _userDate1 = Date.DateFromString(rs.GetString(3));
            UserDate2 = _userDate2 = Date.DateFromString(rs.GetString(4));
            UserDate3 = _userDate3 = Date.DateFromString(rs.GetString(5));
            UserDate4 = _userDate4 = Date.DateFromString(rs.GetString(6));
            UserDate5 = _userDate5 = Date.DateFromString(rs.GetString(7));
            // Text columns pass through Utilities.EvalStringIgnoreTab before they are stored.
            ContractorLic = _contractorLic = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            ContractorLicBegin = _contractorLicBegin = Date.DateFromString(rs.GetString(9));
            ContractorLicEnd = _contractorLicEnd = Date.DateFromString(rs.GetString(10));
            SpecialtyLic = _specialtyLic = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            SpecialtyLicBegin = _specialtyLicBegin = Date.DateFromString(rs.GetString(12));
            SpecialtyLicEnd = _specialtyLicEnd = Date.DateFromString(rs.GetString(13));
            SelfInsCert = _selfInsCert = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            SelfInsCertBegin = _selfInsCertBegin = Date.DateFromString(rs.GetString(15));
            SelfInsCertEnd = _selfInsCertEnd = Date.DateFromString(rs.GetString(16));
            WorkCompPolicy = _workCompPolicy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            WorkCompPolicyBegin = _workCompPolicyBegin = Date.DateFromString(rs.GetString(18));
            WorkCompPolicyEnd = _workCompPolicyEnd = Date.DateFromString(rs.GetString(19));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            // Ordinals 21 and 23 are read through SqlHelper.GetNullableDate, which fills the
            // nullable DateTime properties.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
            // SysID is read from the row as well, so Refresh also takes the object's identity from
            // the stored row.
            SysID = _sysID = rs.GetInt32(24);
        }

        /// <summary>
        /// Copies the source's properties onto this object without touching the cached fields.
        /// Every copied value that differs from what was last loaded therefore becomes a pending
        /// change for the next Save. SysID is not copied, so the row targeted stays this object's
        /// own.
        /// </summary>
        public void Merge(PersonnelDate personneldate)
        {
            if (personneldate != null)
            {
                // SeqNum is copied too; only the parameterless Save writes a changed SeqNum to the
                // database.
                SeqNum = personneldate.SeqNum;
                TerminateDate = personneldate.TerminateDate;
                BirthDate = personneldate.BirthDate;
                UserDate1 = personneldate.UserDate1;
                UserDate2 = personneldate.UserDate2;
                UserDate3 = personneldate.UserDate3;
                UserDate4 = personneldate.UserDate4;
                UserDate5 = personneldate.UserDate5;
                ContractorLic = personneldate.ContractorLic;
                ContractorLicBegin = personneldate.ContractorLicBegin;
                ContractorLicEnd = personneldate.ContractorLicEnd;
                SpecialtyLic = personneldate.SpecialtyLic;
                SpecialtyLicBegin = personneldate.SpecialtyLicBegin;
                SpecialtyLicEnd = personneldate.SpecialtyLicEnd;
                SelfInsCert = personneldate.SelfInsCert;
                SelfInsCertBegin = personneldate.SelfInsCertBegin;
                SelfInsCertEnd = personneldate.SelfInsCertEnd;
                WorkCompPolicy = personneldate.WorkCompPolicy;
                WorkCompPolicyBegin = personneldate.WorkCompPolicyBegin;
                WorkCompPolicyEnd = personneldate.WorkCompPolicyEnd;
                // The update paths never write the audit columns. LastChangedDateTime, however,
                // feeds the concurrency check, so merging in a different timestamp changes which
                // stored state the UPDATE will match.
                InsertedBy = personneldate.InsertedBy;
                InsertedDateTime = personneldate.InsertedDateTime;
                LastChangedBy = personneldate.LastChangedBy;
                LastChangedDateTime = personneldate.LastChangedDateTime;
            }

            // AddOnInit(false) runs even when the source is null.
            AddOnInit(false);
        }
        #endregion
        #endregion

        #region trivial property

        /// <summary>
        /// Editable column values. Save writes them, and comparing each with its cached twin shows
        /// which ones changed.
        /// </summary>
        public int SeqNum { get; set; }
        public Date TerminateDate { get; set; }
        public Date BirthDate { get; set; }
        public Date UserDate1 { get; set; }
        public Date UserDate2 { get; set; }
        public Date UserDate3 { get; set; }
        public Date UserDate4 { get; set; }
        public Date UserDate5 { get; set; }
        public string ContractorLic { get; set; }
        public Date ContractorLicBegin { get; set; }
        public Date ContractorLicEnd { get; set; }
        public string SpecialtyLic { get; set; }
        public Date SpecialtyLicBegin { get; set; }
        public Date SpecialtyLicEnd { get; set; }
        public string SelfInsCert { get; set; }
        public Date SelfInsCertBegin { get; set; }
        public Date SelfInsCertEnd { get; set; }
        public string WorkCompPolicy { get; set; }
        public Date WorkCompPolicyBegin { get; set; }
        public Date WorkCompPolicyEnd { get; set; }
        /// <summary>
        /// The audit fields and SysID can be set only inside this assembly. None of the INSERT or
        /// UPDATE texts write them, so their values come from Init, the constructors, Delete and
        /// the SysID assignment after an insert.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public int SysID { get; internal set; }
        #endregion

        #region overrides
        /// <summary>
        /// A stored row is recognized only by a non-zero SysID. A copy made with clearPrimaryKey
        /// true reports false, and so does an object after a successful Delete.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SysID != 0;
            }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        /// <summary>
        /// Shows the identity number; an unsaved object shows 0.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get 
            {
                return SysID.ToString();
            }
        }

        /// <summary>
        /// Every instance returns the table name, whatever its contents.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return PersonnelDate.TABLE;
            }
        }
        #endregion
        #region withvalidation

        #region save
        /// <summary>
        /// Saves by SysID. The flow matches Save(int): PreSave, optional validation, SQL only when
        /// orl holds no error, Refresh after a successful write, then PostSave. On the update path
        /// it differs in two ways: SeqNum can be written like any other column, and the row is
        /// found by SysID. The insert path sends the SeqNum property as it stands.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validatar = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A non-zero SysID selects the update path.
                    if (this.ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validatar = GetDataValidator();
                            orl.Validation = validatar.Validate(ModelOperation.Update);
                        }

                        if (!orl.IsError)
                        {
                            bool first = true;
                            bool atLeastOneParam = false;

                            // The SET list is built the same way as in Save(int), one
                            // comma-separated item per changed column.
                            cmd.CommandText = "UPDATE [dbo].[PersonnelDate] SET ";
                            // Unlike Save(int), a changed SeqNum is written here, so moving a row
                            // to another SeqNum goes through this overload.
                            if (this.SeqNum != _seqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.TerminateDate != _terminateDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TerminateDate]=@TerminateDate";
                                SqlHelper.AddWithValue(cmd, "@TerminateDate", TerminateDate);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.BirthDate != _birthDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BirthDate]=@BirthDate";
                                SqlHelper.AddWithValue(cmd, "@BirthDate", BirthDate);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate1 != _userDate1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate1]=@UserDate1";
                                SqlHelper.AddWithValue(cmd, "@UserDate1", UserDate1);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate2 != _userDate2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate2]=@UserDate2";
                                SqlHelper.AddWithValue(cmd, "@UserDate2", UserDate2);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate3 != _userDate3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate3]=@UserDate3";
                                SqlHelper.AddWithValue(cmd, "@UserDate3", UserDate3);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate4 != _userDate4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate4]=@UserDate4";
                                SqlHelper.AddWithValue(cmd, "@UserDate4", UserDate4);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.UserDate5 != _userDate5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserDate5]=@UserDate5";
                                SqlHelper.AddWithValue(cmd, "@UserDate5", UserDate5);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.ContractorLic != _contractorLic)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLic]=@ContractorLic";
                                SqlHelper.AddWithValue(cmd, "@ContractorLic", SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, ContractorLic));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.ContractorLicBegin != _contractorLicBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLicBegin]=@ContractorLicBegin";
                                SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", ContractorLicBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.ContractorLicEnd != _contractorLicEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractorLicEnd]=@ContractorLicEnd";
                                SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", ContractorLicEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLic != _specialtyLic)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLic]=@SpecialtyLic";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLic", SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, SpecialtyLic));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLicBegin != _specialtyLicBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLicBegin]=@SpecialtyLicBegin";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", SpecialtyLicBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SpecialtyLicEnd != _specialtyLicEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialtyLicEnd]=@SpecialtyLicEnd";
                                SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", SpecialtyLicEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCert != _selfInsCert)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCert]=@SelfInsCert";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCert", SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, SelfInsCert));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCertBegin != _selfInsCertBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCertBegin]=@SelfInsCertBegin";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", SelfInsCertBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.SelfInsCertEnd != _selfInsCertEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SelfInsCertEnd]=@SelfInsCertEnd";
                                SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", SelfInsCertEnd);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicy != _workCompPolicy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicy]=@WorkCompPolicy";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkCompPolicy));
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicyBegin != _workCompPolicyBegin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicyBegin]=@WorkCompPolicyBegin";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", WorkCompPolicyBegin);
                                atLeastOneParam = true; first = false;
                            }
                            if (this.WorkCompPolicyEnd != _workCompPolicyEnd)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WorkCompPolicyEnd]=@WorkCompPolicyEnd";
                                SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", WorkCompPolicyEnd);
                                atLeastOneParam = true; first = false;
                            }
                            // The row is found by SysID. For example, with only TerminateDate
                            // changed and no LastChangedDateTime loaded, the full text is UPDATE
                            // [dbo].[PersonnelDate] SET [TerminateDate]=@TerminateDate WHERE
                            // [SysID]=@SysID AND [LastChangedDateTime] IS NULL.
                            cmd.CommandText += " WHERE [SysID]=@SysID ";
                            SqlHelper.AddWithValue(cmd, "@SysID", SysID);
                            // Same concurrency check as in Save(int): a missing timestamp becomes
                            // IS NULL, and a present one is bound and compared for equality.
                            if ( !LastChangedDateTime.HasValue )
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, the WHERE clause and its parameters are built
                            // but never sent, and Refresh does not run.
                            if (atLeastOneParam)
                            {
                                // The response is added to orl under Save, and only a successful
                                // update triggers Refresh.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    Refresh();
                                }
                            }

                            // PostSave runs even when the SQL failed or nothing changed, provided
                            // no error came from PreSave or validation.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: the SeqNum property is sent as it stands, so callers set it
                        // before saving a new object.
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validatar = GetDataValidator();
                            orl.Validation = validatar.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // Same column list as in Save(int); SysID and the audit columns are
                            // left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[PersonnelDate] ([SeqNum],[TerminateDate],[BirthDate],[UserDate1],[UserDate2],[UserDate3],[UserDate4],[UserDate5],[ContractorLic],[ContractorLicBegin],[ContractorLicEnd],[SpecialtyLic],[SpecialtyLicBegin],[SpecialtyLicEnd],[SelfInsCert],[SelfInsCertBegin],[SelfInsCertEnd],[WorkCompPolicy],[WorkCompPolicyBegin],[WorkCompPolicyEnd]) VALUES (@SeqNum,@TerminateDate,@BirthDate,@UserDate1,@UserDate2,@UserDate3,@UserDate4,@UserDate5,@ContractorLic,@ContractorLicBegin,@ContractorLicEnd,@SpecialtyLic,@SpecialtyLicBegin,@SpecialtyLicEnd,@SelfInsCert,@SelfInsCertBegin,@SelfInsCertEnd,@WorkCompPolicy,@WorkCompPolicyBegin,@WorkCompPolicyEnd)";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(cmd, "@TerminateDate", TerminateDate);
                            SqlHelper.AddWithValue(cmd, "@BirthDate", BirthDate);
                            SqlHelper.AddWithValue(cmd, "@UserDate1", UserDate1);
                            SqlHelper.AddWithValue(cmd, "@UserDate2", UserDate2);
                            SqlHelper.AddWithValue(cmd, "@UserDate3", UserDate3);
                            SqlHelper.AddWithValue(cmd, "@UserDate4", UserDate4);
                            SqlHelper.AddWithValue(cmd, "@UserDate5", UserDate5);
                            SqlHelper.AddWithValue(cmd, "@ContractorLic", SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, ContractorLic));
                            SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", ContractorLicBegin);
                            SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", ContractorLicEnd);
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLic", SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, SpecialtyLic));
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", SpecialtyLicBegin);
                            SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", SpecialtyLicEnd);
                            SqlHelper.AddWithValue(cmd, "@SelfInsCert", SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, SelfInsCert));
                            SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", SelfInsCertBegin);
                            SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", SelfInsCertEnd);
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkCompPolicy));
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", WorkCompPolicyBegin);
                            SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", WorkCompPolicyEnd);

                            // On success, the response carries the identity value of the new row.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The identity is stored before Refresh for the same reason as in
                                // Save(int): the read-back finds the row by SysID.
                                SysID = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // If the failure happened before orl was created, a list is built here, so a
                // non-null result comes back.
                PersonnelDate.LOG.Error(e);
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }

            return orl;
        }
        #endregion

        #region refresh
        /// <summary>
        /// Reads this row back by SysID. When the row is found, Init resets every property and
        /// cached field, discarding unsaved edits. The method returns false when no row has this
        /// SysID and also when the query throws. When no row matches, the object is left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY is reused, so the ordinals match Init.
                    cmd.CommandText = PersonnelDate.BASE_QUERY + "WHERE [SysID]=@SysID";
                    SqlHelper.AddWithValue(cmd, "@SysID", SysID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Only the first row is read; Init then overwrites both copies of
                            // every field.
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged, and the caller sees them only as a false result, the same
                // as when no row is found.
                PersonnelDate.LOG.Error(e);
                found = false;
            }

            return found;
        }
        #endregion

        /// <summary>
        /// Loads one row by SysID. It returns null when no row matches or when the query fails.
        /// </summary>
        public static PersonnelDate Get(int SysID)
        {
            PersonnelDate personneldate = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = PersonnelDate.BASE_QUERY + "WHERE [SysID]=@SysID";
                    SqlHelper.AddWithValue(cmd, "@SysID", SysID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            personneldate = new PersonnelDate(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PersonnelDate.LOG.Error(e);
                personneldate = null;
            }

            return personneldate;
        }

        /// <summary>
        /// Batch load by SysID, built the same way as GetBySeqNum(List&lt;int&gt;). Failures and
        /// lists with no match both return an empty list.
        /// </summary>
        public static List<PersonnelDate> Get(List<int> SysID)
        {
            var objs = new List<PersonnelDate>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = PersonnelDate.BASE_QUERY + "WHERE ";
                    // The condition on [SysID] for the listed values is appended after the WHERE
                    // in the text above.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SysID]", SysID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new PersonnelDate(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PersonnelDate.LOG.Error(e);
                objs = new List<PersonnelDate>();
            }

            return objs;
        }

        #region ResetFromCached
        /// <summary>
        /// Puts back the values from the last load, save or construction, undoing edits made since.
        /// Afterwards an update-path Save finds no changed column and sends nothing. SysID is
        /// restored as well, so the object keeps targeting the row it was last tied to.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            TerminateDate = _terminateDate;
            BirthDate = _birthDate;
            UserDate1 = _userDate1;
            UserDate2 = _userDate2;
            UserDate3 = _userDate3;
            UserDate4 = _userDate4;
            UserDate5 = _userDate5;
            ContractorLic = _contractorLic;
            ContractorLicBegin = _contractorLicBegin;
            ContractorLicEnd = _contractorLicEnd;
            SpecialtyLic = _specialtyLic;
            SpecialtyLicBegin = _specialtyLicBegin;
            SpecialtyLicEnd = _specialtyLicEnd;
            SelfInsCert = _selfInsCert;
            SelfInsCertBegin = _selfInsCertBegin;
            SelfInsCertEnd = _selfInsCertEnd;
            WorkCompPolicy = _workCompPolicy;
            WorkCompPolicyBegin = _workCompPolicyBegin;
            WorkCompPolicyEnd = _workCompPolicyEnd;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            SysID = _sysID;

        }
        #endregion

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validatar = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike Save, there is no pre-step before validation; only the validator
                    // runs.
                    if (!skipValidation)
                    {
                        validatar = GetDataValidator();
                        orl.Validation = validatar.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError)
                    {
                        // The DELETE matches on SysID alone, with no concurrency check on
                        // LastChangedDateTime.
                        cmd.CommandText = "DELETE FROM [dbo].[PersonnelDate] WHERE [SysID]=@SysID";
                        SqlHelper.AddWithValue(cmd, "@SysID", SysID);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sqlResponse);

                        // PostDelete runs after the delete result has been added to orl, whether
                        // the DELETE succeeded or failed.
                        PostDelete(orl);
                        // The other columns keep their values and caches after a successful
                        // delete.
                        if (!sqlResponse.IsError)
                        {
                            // The caches are cleared together with the properties so that the two
                            // copies stay equal, leaving no pending change on these fields.
                            SysID = _sysID = 0;
                            InsertedBy = _insertedBy = string.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = string.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PersonnelDate.LOG.Error(e);
                orl.AddResult("Delete", e);
            }

            return orl;
        }
        #endregion

        #region common overrides

        /// <summary>
        /// Returns the type name only, not an identity; DefaultFriendlyIdentity gives the SysID.
        /// </summary>
        public override string ToString()
        {
            return "PersonnelDate";
        }

        /// <summary>
        /// Two objects are equal when both are PersonnelDate instances with the same SysID,
        /// whatever their other values. Any two unsaved objects, both with SysID 0, are therefore
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (null != obj && obj is PersonnelDate && ((PersonnelDate)obj).SysID == SysID);
        }

        /// <summary>
        /// The hash code follows the same rule as Equals. An insert through Save or a successful
        /// Delete changes SysID and therefore the hash, so an object kept in a hashed collection
        /// across those calls stays filed under its old value.
        /// </summary>
        public override int GetHashCode()
        {
            return SysID.GetHashCode();            
        }
        #endregion
    }
}
