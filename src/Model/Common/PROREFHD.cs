namespace Zenlavo.Model.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using NLog;
    using System.Data.SqlClient;
    using Zenlavo.Database;
    using Zenlavo.Utility;
    using Zenlavo.Model;
    using Zenlavo.Model.Validation;

    /// <summary>
    /// The model object for the PROREFHD table.
    /// </summary>
    public class PROREFHD : AbstractModel
    {

        private static readonly Logger LOG = LogManager.GetLogger(typeof(PROREFHD).FullName);
        /// <summary>
        /// The TABLE constant value is set to PROREFHD.
        /// </summary>
        public static readonly string TABLE = "PROREFHD";
        /// <summary>
        /// The CN_Inv_Num constant value is set to Inv_Num.
        /// </summary>
        public static readonly string CN_Inv_Num = "Inv_Num";
        /// <summary>
        /// The CN_ReferralTotal constant value is set to ReferralTotal.
        /// </summary>
        public static readonly string CN_ReferralTotal = "ReferralTotal";
        /// <summary>
        /// The CN_MemberNo constant value is set to MemberNo.
        /// </summary>
        public static readonly string CN_MemberNo = "MemberNo";
        /// <summary>
        /// The CN_MemberLevelOneDisc constant value is set to MemberLevelOneDisc.
        /// </summary>
        public static readonly string CN_MemberLevelOneDisc = "MemberLevelOneDisc";
        /// <summary>
        /// The CN_MemberLevelTwoDisc constant value is set to MemberLevelTwoDisc.
        /// </summary>
        public static readonly string CN_MemberLevelTwoDisc = "MemberLevelTwoDisc";
        /// <summary>
        /// The CN_ClientLevelOneDisc constant value is set to ClientLevelOneDisc.
        /// </summary>
        public static readonly string CN_ClientLevelOneDisc = "ClientLevelOneDisc";
        /// <summary>
        /// The CN_ClientLevelTwoDisc constant value is set to ClientLevelTwoDisc.
        /// </summary>
        public static readonly string CN_ClientLevelTwoDisc = "ClientLevelTwoDisc";
        /// <summary>
        /// The CN_ReferFeeMethod constant value is set to ReferFeeMethod.
        /// </summary>
        public static readonly string CN_ReferFeeMethod = "ReferFeeMethod";
        /// <summary>
        /// The CN_Locked constant value is set to Locked.
        /// </summary>
        public static readonly string CN_Locked = "Locked";
        /// <summary>
        /// The CN_InsertedBy constant value is set to InsertedBy.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// The CN_InsertedDateTime constant value is set to InsertedDateTime.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// The CN_LastChangedBy constant value is set to LastChangedBy.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// The CN_LastChangedDateTime constant value is set to LastChangedDateTime.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// The CN_SeqNum constant value is set to SeqNum.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The InsertedBy field has a limited size of 100, use this to enforce size limits.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// The LastChangedBy field has a limited size of 100, use this to enforce size limits.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Reads use WITH(NOLOCK), so selects can see uncommitted data from other transactions.
        /// Callers append their own WHERE clause after the trailing space.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [PROREFHD].[Inv_Num],[PROREFHD].[ReferralTotal],[PROREFHD].[MemberNo],[PROREFHD].[MemberLevelOneDisc],[PROREFHD].[MemberLevelTwoDisc],[PROREFHD].[ClientLevelOneDisc],[PROREFHD].[ClientLevelTwoDisc],[PROREFHD].[ReferFeeMethod],[PROREFHD].[Locked],[PROREFHD].[InsertedBy],[PROREFHD].[InsertedDateTime],[PROREFHD].[LastChangedBy],[PROREFHD].[LastChangedDateTime],[PROREFHD].[SeqNum] FROM [dbo].[PROREFHD] WITH(NOLOCK) ";

        private String _inv_Num;
        private double _referralTotal;
        private int _memberNo;
        private double _memberLevelOneDisc;
        private double _memberLevelTwoDisc;
        private double _clientLevelOneDisc;
        private double _clientLevelTwoDisc;
        private String _referFeeMethod;
        private bool _locked;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _seqNum;

        /// <summary>
        /// Default constructor for this model.
        /// </summary>
        public PROREFHD()
        {
            // Value type properties with default values.
            // The private fields hold the values as last loaded from the database and are what
            // Save compares against and ResetFromCached restores from; both copies start equal so
            // a new model has no pending changes.
            Inv_Num = _inv_Num = "";
            ReferralTotal = _referralTotal = 0d;
            MemberNo = _memberNo = 0;
            MemberLevelOneDisc = _memberLevelOneDisc = 0d;
            MemberLevelTwoDisc = _memberLevelTwoDisc = 0d;
            ClientLevelOneDisc = _clientLevelOneDisc = 0d;
            ClientLevelTwoDisc = _clientLevelTwoDisc = 0d;
            ReferFeeMethod = _referFeeMethod = "";
            Locked = _locked = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            SeqNum = _seqNum = 0;
            // Perform any Add On Inits specified in the partial class Initialization method.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor for the <see cref="PROREFHD"/> table model {see cref="PROREFHD"/>.
        /// </summary>
        /// <param name="prorefhd">The <see cref="PROREFHD"/> model that a new <see cref="PROREFHD"/> model will be created from.</param>
        /// <param name="clearPrimaryKey">if set to <c>true</c> primary identity column of the copy of the model 
        /// should be set to NULL to force a new insert.</param>
        public PROREFHD(PROREFHD prorefhd, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the default values from this() in place and skips
            // AddOnInit(false), so only AddOnInit(true) has run.
            if (prorefhd != null)
            {
                Inv_Num = _inv_Num = prorefhd.Inv_Num;
                ReferralTotal = _referralTotal = prorefhd.ReferralTotal;
                MemberNo = _memberNo = prorefhd.MemberNo;
                MemberLevelOneDisc = _memberLevelOneDisc = prorefhd.MemberLevelOneDisc;
                MemberLevelTwoDisc = _memberLevelTwoDisc = prorefhd.MemberLevelTwoDisc;
                ClientLevelOneDisc = _clientLevelOneDisc = prorefhd.ClientLevelOneDisc;
                ClientLevelTwoDisc = _clientLevelTwoDisc = prorefhd.ClientLevelTwoDisc;
                ReferFeeMethod = _referFeeMethod = prorefhd.ReferFeeMethod;
                Locked = _locked = prorefhd.Locked;
                InsertedBy = _insertedBy = prorefhd.InsertedBy;
                InsertedDateTime = _insertedDateTime = prorefhd.InsertedDateTime;
                LastChangedBy = _lastChangedBy = prorefhd.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = prorefhd.LastChangedDateTime;
                // By default SeqNum stays zero from the default constructor, so the copy is
                // treated as a new row and Save inserts it rather than updating the source row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = prorefhd.SeqNum;
                }
                // Perform any Add On Inits specified in the partial class Initialization method.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Construct a populated <see cref="PROREFHD"/> model from a SqlDataReader object.
        /// </summary>
        /// <param name="rs">The <see cref="SqlDataReader"/> using the correct select clause provided by the BASE_QUERY constant in the <see cref="PROREFHD"/> clas.</param>
        internal PROREFHD(SqlDataReader rs) : this()
        {
            Init(rs);
            // Perform any Add On Inits specified in the partial class Initialization method.
            AddOnInit(false);
        }

        /// <summary>
        /// Sets both the public property and its private cached copy, so after a load the model
        /// reports no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 13 follow the column order of BASE_QUERY exactly; adding or reordering
            // a column there means updating every index here.
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            ReferralTotal = _referralTotal = rs.GetDouble(1);
            MemberNo = _memberNo = rs.GetInt32(2);
            MemberLevelOneDisc = _memberLevelOneDisc = rs.GetDouble(3);
            MemberLevelTwoDisc = _memberLevelTwoDisc = rs.GetDouble(4);
            ClientLevelOneDisc = _clientLevelOneDisc = rs.GetDouble(5);
            ClientLevelTwoDisc = _clientLevelTwoDisc = rs.GetDouble(6);
            ReferFeeMethod = _referFeeMethod = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // Locked is read as a byte from column 8 and converted, falling back to false when
            // conversion fails.
            Locked = _locked = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
            SeqNum = _seqNum = rs.GetInt32(13);
        }

        /// <summary>
        /// Merge the values from the provided <see cref="PROREFHD"/> model into this model. All values of
        /// this model will be overwritten.
        /// </summary>
        /// <param name="prorefhd">The <see cref="PROREFHD"/> model that a new <see cref="PROREFHD"/> model will be created from.</param>
        public void Merge(PROREFHD prorefhd)
        {
            if (prorefhd != null)
            {
                Inv_Num = prorefhd.Inv_Num;
                ReferralTotal = prorefhd.ReferralTotal;
                MemberNo = prorefhd.MemberNo;
                MemberLevelOneDisc = prorefhd.MemberLevelOneDisc;
                MemberLevelTwoDisc = prorefhd.MemberLevelTwoDisc;
                ClientLevelOneDisc = prorefhd.ClientLevelOneDisc;
                ClientLevelTwoDisc = prorefhd.ClientLevelTwoDisc;
                ReferFeeMethod = prorefhd.ReferFeeMethod;
                Locked = prorefhd.Locked;
                InsertedBy = prorefhd.InsertedBy;
                InsertedDateTime = prorefhd.InsertedDateTime;
                LastChangedBy = prorefhd.LastChangedBy;
                LastChangedDateTime = prorefhd.LastChangedDateTime;
            }
            // AddOnInit runs even when the source is null. SeqNum is not merged and the private
            // cached copies are untouched, so merged values count as changes on the next Save.
            AddOnInit(false);
        }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table Inv_Num column value.
        /// </summary>
        public String Inv_Num { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table ReferralTotal column value.
        /// </summary>
        public double ReferralTotal { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table MemberNo column value.
        /// </summary>
        public int MemberNo { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table MemberLevelOneDisc column value.
        /// </summary>
        public double MemberLevelOneDisc { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table MemberLevelTwoDisc column value.
        /// </summary>
        public double MemberLevelTwoDisc { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table ClientLevelOneDisc column value.
        /// </summary>
        public double ClientLevelOneDisc { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table ClientLevelTwoDisc column value.
        /// </summary>
        public double ClientLevelTwoDisc { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table ReferFeeMethod column value.
        /// </summary>
        public String ReferFeeMethod { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table Locked column value.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table InsertedBy column value.
        /// </summary>
        public String InsertedBy { get; internal set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table InsertedDateTime column value.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table LastChangedBy column value.
        /// </summary>
        public String LastChangedBy { get; internal set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table LastChangedDateTime column value.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Get or set the <see cref="PROREFHD"/> table SeqNum column value.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Get a boolean indicating if the data exists in the database. This is currently determined if the
        /// identity primary key is zero or not. If it is zero this returns false, if it is not zero it returns true.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>
        /// Get a boolean indicating this model will be inserted into the database with a call to the Save
        /// method. This value is determined by calling ExistsInDatabase.
        /// </summary>
        public override bool IsInsert { get { return !this.ExistsInDatabase; } }

        /// <summary>
        /// Get the default friendly identity from the first available primary key to the table.
        /// </summary>
        public override string DefaultFriendlyIdentity 
        { 
            get 
            { 
                return SeqNum.ToString();
            } 
        }

        /// <summary>
        /// Get the default friendly name of this model.
        /// </summary>
        public override String DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Save the current state of this <see cref="PROREFHD"/> to the database. If the primary key identity value
        /// is zero a new row is inserted into the database with the current state and the resulting identity
        /// primary key will be non-zero. If the primary key identity value is non-zero an update statement is
        /// called for the row with matching identity value. If the resulting update is successful all values are
        /// refreshed from the database.
        /// </summary>
        /// <param name="skipValidation">set this paramter to true to skip the post save 
        /// validation check. The validation check checks to ensure the foreign key constraints 
        /// are valid as a pre-emptive measure before the database 
        /// is even queried. This validation should almost always be on unless you have very specific 
        /// requirements and fully understand the risks.</param>
        /// <returns>an <see cref="OperationResponseList"/> object containing all the pertinent results.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList result = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!result.IsError)
                        {
                            bool firstColumn = true;
                            bool isChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[PROREFHD] SET ";
                            // Each column is only added to the SET list when the property differs
                            // from the private cached copy taken at load or refresh time, so
                            // unchanged columns are not written. The firstColumn flag decides
                            // whether a comma separator is needed.
                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                // Inv_Num is sent as CHAR(8), and ReferFeeMethod below as
                                // CHAR(10); these lengths must match the column definitions, and
                                // the same sizes are used in the insert.
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (ReferralTotal != _referralTotal)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ReferralTotal]=@ReferralTotal";
                                SqlHelper.AddWithValue(cmd, "@ReferralTotal", ReferralTotal);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (MemberNo != _memberNo)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[MemberNo]=@MemberNo";
                                SqlHelper.AddWithValue(cmd, "@MemberNo", MemberNo);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (MemberLevelOneDisc != _memberLevelOneDisc)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[MemberLevelOneDisc]=@MemberLevelOneDisc";
                                SqlHelper.AddWithValue(cmd, "@MemberLevelOneDisc", MemberLevelOneDisc);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (MemberLevelTwoDisc != _memberLevelTwoDisc)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[MemberLevelTwoDisc]=@MemberLevelTwoDisc";
                                SqlHelper.AddWithValue(cmd, "@MemberLevelTwoDisc", MemberLevelTwoDisc);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (ClientLevelOneDisc != _clientLevelOneDisc)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ClientLevelOneDisc]=@ClientLevelOneDisc";
                                SqlHelper.AddWithValue(cmd, "@ClientLevelOneDisc", ClientLevelOneDisc);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (ClientLevelTwoDisc != _clientLevelTwoDisc)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ClientLevelTwoDisc]=@ClientLevelTwoDisc";
                                SqlHelper.AddWithValue(cmd, "@ClientLevelTwoDisc", ClientLevelTwoDisc);
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (ReferFeeMethod != _referFeeMethod)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ReferFeeMethod]=@ReferFeeMethod";
                                SqlHelper.AddWithValue(cmd, "@ReferFeeMethod", SqlDbType.Char, 10, AbstractBaseModel.EvalSqlString(false, true, ReferFeeMethod));
                                isChanged = true;
                                firstColumn = false;
                            }
                            if (Locked != _locked)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Locked]=@Locked";
                                SqlHelper.AddWithValue(cmd, "@Locked", Locked);
                                isChanged = true;
                                firstColumn = false;
                            }
                            // The update is guarded by both SeqNum and the LastChangedDateTime
                            // loaded into this model, so if another writer changed the row since
                            // it was read, zero rows match and the expected count of 1 passed
                            // below is not met. This is how concurrent edits are kept from
                            // overwriting each other.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a row whose LastChangedDateTime
                            // was never set needs IS NULL here; using the parameter form with a
                            // null value would match no row and the update would always fail.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no tracked column differs from its cached value, no statement
                            // is executed and no Save result is added, so the SET clause built
                            // above is never sent empty. PostSave still runs in that case.
                            if (isChanged)
                            {
                                // The second argument is the number of rows the update is expected
                                // to affect; a concurrency mismatch from the WHERE clause shows up
                                // here as an error response.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                result.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads every column and resets the cached copies,
                                    // so later change detection compares against what the database
                                    // now holds, including audit columns the UPDATE itself never
                                    // sets.
                                    Refresh();
                                }
                            }
                            PostSave(result, skipValidation);
                        }
                    }
                    else
                    {
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!result.IsError)
                        {
                            // SeqNum and the audit columns are not listed, so their values come
                            // from the database side; the identity returned by the insert is read
                            // back into SeqNum before Refresh so the refresh can find the new row.
                            cmd.CommandText = "INSERT INTO [dbo].[PROREFHD] ([Inv_Num],[ReferralTotal],[MemberNo],[MemberLevelOneDisc],[MemberLevelTwoDisc],[ClientLevelOneDisc],[ClientLevelTwoDisc],[ReferFeeMethod],[Locked]) VALUES (@Inv_Num,@ReferralTotal,@MemberNo,@MemberLevelOneDisc,@MemberLevelTwoDisc,@ClientLevelOneDisc,@ClientLevelTwoDisc,@ReferFeeMethod,@Locked)";
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@ReferralTotal", ReferralTotal);
                            SqlHelper.AddWithValue(cmd, "@MemberNo", MemberNo);
                            SqlHelper.AddWithValue(cmd, "@MemberLevelOneDisc", MemberLevelOneDisc);
                            SqlHelper.AddWithValue(cmd, "@MemberLevelTwoDisc", MemberLevelTwoDisc);
                            SqlHelper.AddWithValue(cmd, "@ClientLevelOneDisc", ClientLevelOneDisc);
                            SqlHelper.AddWithValue(cmd, "@ClientLevelTwoDisc", ClientLevelTwoDisc);
                            SqlHelper.AddWithValue(cmd, "@ReferFeeMethod", SqlDbType.Char, 10, AbstractBaseModel.EvalSqlString(false, true, ReferFeeMethod));
                            SqlHelper.AddWithValue(cmd, "@Locked", Locked);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // Refresh selects by SeqNum, so this assignment must happen before
                                // it or the reload would query for SeqNum zero and find nothing.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happens before result is assigned, for example while obtaining
                // the command, a list is created here to carry it.
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ex);
            }
            return result;
        }

        /// <summary>
        /// Refresh all values from the database for this particular model based on the primary identity key.
        /// </summary>
        /// <returns>true if one row was found and pulled, false if no row or multiple rows where found.</returns>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = PROREFHD.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used; with no row the model is left unchanged and
                        // false is returned. Exceptions are logged and also return false.
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Get a single <see cref="PROREFHD"/> model based on a matching primary key identity.
        /// </summary>
        /// <param name="SeqNum">The table unique identity with which to pull data from the table.</param>
        /// <returns>The <see cref="PROREFHD"/> model, or null if the row was not found.</returns>
        public static PROREFHD Get(int SeqNum)
        {
            PROREFHD prorefhd = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = PROREFHD.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            prorefhd = new PROREFHD(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                prorefhd = null;
            }
            return prorefhd;
        }

        /// <summary>
        /// Get a list of <see cref="PROREFHD"/> models for a specific list of Sequence Numbers
        /// </summary>
        /// <param name="SeqNum">The table unique identity with which to pull data from the table.</param>
        /// <returns>The <see cref="PROREFHD"/> model list</returns>
        public static List<PROREFHD> Get(List<int> SeqNum)
        {
            List<PROREFHD> prorefhd = new List<PROREFHD>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = PROREFHD.BASE_QUERY + "WHERE ";
                    // The IN clause is appended to the trailing WHERE, so an empty list depends on
                    // how AddSqlInClause handles it. Any failure is logged and yields an empty
                    // list rather than a partial one.
                    Zenlavo.Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            prorefhd.Add(new PROREFHD(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                prorefhd = new List<PROREFHD>();
            }
            return prorefhd;
        }

        /// <summary>
        /// Refresh all of the values of this model from the cached copy of the model. This will revert any
        /// *unsaved* changes in the model back to what they where when it was fist queried from the database
        /// or when refresh was last called.
        /// </summary>
        public void ResetFromCached()
        {
            // Setting SeqNum from the cache also undoes an identity assigned since the last load.
            Inv_Num = _inv_Num;
            ReferralTotal = _referralTotal;
            MemberNo = _memberNo;
            MemberLevelOneDisc = _memberLevelOneDisc;
            MemberLevelTwoDisc = _memberLevelTwoDisc;
            ClientLevelOneDisc = _clientLevelOneDisc;
            ClientLevelTwoDisc = _clientLevelTwoDisc;
            ReferFeeMethod = _referFeeMethod;
            Locked = _locked;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            SeqNum = _seqNum;
        }

        /// <summary>
        /// Deletes the row from the database that matches this models primary key identity. After deletion is complete
        /// its primary key identity value is set to 0 and the audit fields are cleared.
        /// </summary>
        /// <param name="skipValidation">set this paramter to true to skip the post save 
        /// validation check. The validation check checks to ensure the foreign key constraints 
        /// are valid as a pre-emptive measure to catch FK errors before the database 
        /// is even queried. This validation should almost always be on unless you have very specific 
        /// requirements and fully understand the risks.</param>
        /// <returns>an <see cref="OperationResponseList"/> object containing the results of the delete operation.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!result.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[PROREFHD] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", response);
                        PostDelete(result);
                        // Key and audit fields are only cleared when the delete succeeded, so
                        // ExistsInDatabase turns false and a later Save inserts a new row. The
                        // other column values stay as they were. PostDelete runs before this
                        // clearing, so it still sees the old SeqNum.
                        if (!response.IsError)
                        {
                            SeqNum = _seqNum = 0;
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
                result.AddResult("Delete", ex);
            }
            return result;
        }

        public override string ToString()
        {
            return "PROREFHD";
        }

        /// <summary>
        /// Equality uses only SeqNum, so any two unsaved models (SeqNum zero) compare equal and
        /// share a hash code, whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is PROREFHD && ((PROREFHD)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Unlike the other readers this has no try/catch, so database errors propagate to the
        /// caller. If several rows share the invoice number, the last one read is returned; with
        /// none, null is returned.
        /// </summary>
        public static PROREFHD GetForInvoice(String inInv_Num)
        {
            PROREFHD prorefhd = null;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The parameter is added without an explicit type or length, unlike the CHAR(8)
                // binding used for Inv_Num in Save.
                cmd.CommandText = PROREFHD.BASE_QUERY + " Where Inv_Num = @P1";
                SqlHelper.AddWithValue(cmd, "@P1", inInv_Num);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        prorefhd = new PROREFHD(rs);
                    }
                }
            }

            return prorefhd;
        }

    }
}
