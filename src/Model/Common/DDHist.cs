using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model object for a record of the [DDHist] table, a direct deposit history entry.
    /// </summary>
    [Serializable]
    public class DDHist: AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(DDHist).FullName);

        #region Schema Constants

        /// <summary>
        /// Table name in the database
        /// </summary>
        public static readonly string TABLE = "DDHist";

        /// <summary>
        /// Column name [SeqNum] that is a member of the primary key.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column name [SSNumber] that is not nullable and supports a maximum of 17 containing not nullable characters.
        /// </summary>
        public static readonly string CN_SSNumber = "SSNumber";
        /// <summary>
        /// Column name [PerSeqNum] that is not nullable.
        /// </summary>
        public static readonly string CN_PerSeqNum = "PerSeqNum";
        /// <summary>
        /// Column name [LastName] that is not nullable and supports a maximum of 80 containing not nullable characters.
        /// </summary>
        public static readonly string CN_LastName = "LastName";
        /// <summary>
        /// Column name [FirstName] that is not nullable and supports a maximum of 80 containing not nullable characters.
        /// </summary>
        public static readonly string CN_FirstName = "FirstName";
        /// <summary>
        /// Column name [ActNum] that is not nullable and supports a maximum of 17 containing not nullable characters.
        /// </summary>
        public static readonly string CN_ActNum = "ActNum";
        /// <summary>
        /// Column name [Amount] that is not nullable.
        /// </summary>
        public static readonly string CN_Amount = "Amount";
        /// <summary>
        /// Column name [DateAvail] that is not nullable.
        /// </summary>
        public static readonly string CN_DateAvail = "DateAvail";
        /// <summary>
        /// Column name [PDate] that is not nullable.
        /// </summary>
        public static readonly string CN_PDate = "PDate";
        /// <summary>
        /// Column name [Mode] that is not nullable and supports a maximum of 1 containing not nullable characters.
        /// </summary>
        public static readonly string CN_Mode = "Mode";
        /// <summary>
        /// Column name [Type] that is not nullable and supports a maximum of 1 containing not nullable characters.
        /// </summary>
        public static readonly string CN_Type = "Type";
        /// <summary>
        /// Column name [BankTr] that is not nullable.
        /// </summary>
        public static readonly string CN_BankTr = "BankTr";
        /// <summary>
        /// Column name [DummyPlaceHold] that is not nullable and supports a maximum of 16 containing not nullable characters.
        /// </summary>
        public static readonly string CN_DummyPlaceHold = "DummyPlaceHold";
        /// <summary>
        /// Column name [Status] that is not nullable and supports a maximum of 1 containing not nullable characters.
        /// </summary>
        public static readonly string CN_Status = "Status";
        /// <summary>
        /// Column name [XMitDate] that is not nullable.
        /// </summary>
        public static readonly string CN_XMitDate = "XMitDate";
        /// <summary>
        /// Column name [CustName] that is not nullable and supports a maximum of 80 containing not nullable characters.
        /// </summary>
        public static readonly string CN_CustName = "CustName";
        /// <summary>
        /// Column name [Inv_Num] that is not nullable and supports a maximum of 30 containing not nullable characters.
        /// </summary>
        public static readonly string CN_Inv_Num = "Inv_Num";
        /// <summary>
        /// Column name [InsertedBy] that is nullable and supports a maximum of 100 containing not nullable characters.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Column name [InsertedDateTime] that is nullable.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Column name [LastChangedBy] that is nullable and supports a maximum of 100 containing not nullable characters.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Column name [LastChangedDateTime] that is nullable.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


        /// <summary>
        /// Maximum storage size in the database for [CustName]
        /// </summary>
        public static readonly int CUSTNAME_SIZE = 80;

        /// <summary>
        /// Maximum storage size in the database for [Inv_Num]
        /// </summary>
        public static readonly int INV_NUM_SIZE = 30;


        /// <summary>
        /// Maximum storage size in the database for [InsertedBy]
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        
        /// <summary>
        /// Maximum storage size in the database for [LastChangedBy]
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion


        internal static string BASE_QUERY = "SELECT "
            + "[DDHist].[SeqNum]"
            + ",[DDHist].[SSNumber]"
            + ",[DDHist].[PerSeqNum]"
            + ",[DDHist].[LastName]"
            + ",[DDHist].[FirstName]"
            + ",[DDHist].[ActNum]"
            + ",[DDHist].[Amount]"
            + ",[DDHist].[DateAvail]"
            + ",[DDHist].[PDate]"
            + ",[DDHist].[Mode]"
            + ",[DDHist].[Type]"
            + ",[DDHist].[BankTr]"
            + ",[DDHist].[DummyPlaceHold]"
            + ",[DDHist].[Status]"
            + ",[DDHist].[XMitDate]"
            + ",[DDHist].[CustName]"
            + ",[DDHist].[Inv_Num]"
            + ",[DDHist].[InsertedBy]"
            + ",[DDHist].[InsertedDateTime]"
            + ",[DDHist].[LastChangedBy]"
            + ",[DDHist].[LastChangedDateTime] "
            + "FROM [dbo].[DDHist] WITH(NOLOCK) ";

        private int _seqNum;
        private string _sSNumber;
        private int _perSeqNum;
        private string _lastName;
        private string _firstName;
        private string _actNum;
        private double _amount;
        private Date _dateAvail;
        private Date _pDate;
        private string _mode;
        private string _type;
        private int _bankTr;
        private string _dummyPlaceHold;
        private string _status;
        private Date _xMitDate;
        private string _custName;
        private string _inv_Num;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Constructs a default model object.
        /// </summary>
        public DDHist()
        {
            // Each assignment sets both the public property and its cached twin. The cached fields
            // are the baseline Save compares against and ResetFromCached restores, so they must
            // always be set together whenever the object is loaded from or aligned with the
            // database.
            this.SeqNum = _seqNum = 0;
            this.SSNumber = _sSNumber = "";
            this.PerSeqNum = _perSeqNum = 0;
            this.LastName = _lastName = "";
            this.FirstName = _firstName = "";
            this.ActNum = _actNum = "";
            this.Amount = _amount = 0.0;
            // Dates start null; the INSERT and UPDATE pass them through SqlHelper.AddWithValue
            // with its flag set to true, as for every Date column.
            this.DateAvail = _dateAvail = null;
            this.PDate = _pDate = null;
            this.Mode = _mode = "";
            this.Type = _type = "";
            this.BankTr = _bankTr = 0;
            this.DummyPlaceHold = _dummyPlaceHold = "";
            this.Status = _status = "";
            this.XMitDate = _xMitDate = null;
            this.CustName = _custName = "";
            this.Inv_Num = _inv_Num = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // Called with true only here for a brand-new default object; every load or copy path
            // calls it with false afterwards.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Constructs a copy of the given DDHist object.
        /// </summary>
        /// <param name="ddhist">The DDHist object to copy.</param>
        /// <param name="clearPrimaryKey">True if the SeqNum should not be copied, otherwise false.</param>
        public DDHist(DDHist ddhist, bool clearPrimaryKey = true) : this()
        {
            if (ddhist != null)
            {
                // By default the key is dropped so the copy is treated as new: ExistsInDatabase is
                // false and Save inserts a new row instead of updating the source row.
                if (!clearPrimaryKey)
                    this.SeqNum = _seqNum = ddhist.SeqNum;
                // The copy's cached fields are set to the source's current values, including any
                // unsaved edits, so a later Save on a copy that kept its key only writes fields
                // changed after the copy was made, not the source's pending changes.
                this.SSNumber = _sSNumber = ddhist.SSNumber;
                this.PerSeqNum = _perSeqNum = ddhist.PerSeqNum;
                this.LastName = _lastName = ddhist.LastName;
                this.FirstName = _firstName = ddhist.FirstName;
                this.ActNum = _actNum = ddhist.ActNum;
                this.Amount = _amount = ddhist.Amount;
                this.DateAvail = _dateAvail = ddhist.DateAvail;
                this.PDate = _pDate = ddhist.PDate;
                this.Mode = _mode = ddhist.Mode;
                this.Type = _type = ddhist.Type;
                this.BankTr = _bankTr = ddhist.BankTr;
                this.DummyPlaceHold = _dummyPlaceHold = ddhist.DummyPlaceHold;
                this.Status = _status = ddhist.Status;
                this.XMitDate = _xMitDate = ddhist.XMitDate;
                this.CustName = _custName = ddhist.CustName;
                this.Inv_Num = _inv_Num = ddhist.Inv_Num;
                this.InsertedBy = _insertedBy = ddhist.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ddhist.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ddhist.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ddhist.LastChangedDateTime;

                // Reached only when a source object was given; a null source leaves the object as
                // built by the default constructor, which already ran this with true.
                this.AddOnInit(false);
            }
        }


        /// <summary>
        /// Expects a reader already positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal DDHist(SqlDataReader rs) : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so the order here must match the column list in BASE_QUERY exactly;
        /// reordering either one without the other silently maps values into the wrong fields.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = (int)rs.GetInt32(0);
            this.SSNumber = _sSNumber = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.PerSeqNum = _perSeqNum = (int)rs.GetInt32(2);
            this.LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.ActNum = _actNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.Amount = _amount = (double)rs.GetDouble(6);
            // The three date columns are stored as integers and converted through
            // Date.DateFromInt.
            this.DateAvail = _dateAvail = Date.DateFromInt(rs.GetInt32(7), true);
            this.PDate = _pDate = Date.DateFromInt(rs.GetInt32(8), true);
            this.Mode = _mode = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.BankTr = _bankTr = (int)rs.GetInt32(11);
            this.DummyPlaceHold = _dummyPlaceHold = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.XMitDate = _xMitDate = Date.DateFromInt(rs.GetInt32(14), true);
            this.CustName = _custName = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            this.Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            // InsertedBy and LastChangedBy are nullable columns; a database NULL is read as an
            // empty string.
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17, ""));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19, ""));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
        }

        /// <summary>
        /// Makes all the properties of this object equal the properties of the parameter ddhist
        /// except for those properties that can/should not be changed.
        /// </summary>
        /// <param name="ddhist">The object from which properties should be merged.</param>
        public void Merge(DDHist ddhist)
        {
            // Only the public properties change here; the cached fields keep their loaded values,
            // so a following Save sees every differing field as edited and writes it. SeqNum is
            // never merged, so the target keeps its own row identity.
            if (ddhist != null)
            {
                this.SSNumber = ddhist.SSNumber;
                this.PerSeqNum = ddhist.PerSeqNum;
                this.LastName = ddhist.LastName;
                this.FirstName = ddhist.FirstName;
                this.ActNum = ddhist.ActNum;
                this.Amount = ddhist.Amount;
                this.DateAvail = ddhist.DateAvail;
                this.PDate = ddhist.PDate;
                this.Mode = ddhist.Mode;
                this.Type = ddhist.Type;
                this.BankTr = ddhist.BankTr;
                this.DummyPlaceHold = ddhist.DummyPlaceHold;
                this.Status = ddhist.Status;
                this.XMitDate = ddhist.XMitDate;
                this.CustName = ddhist.CustName;
                this.Inv_Num = ddhist.Inv_Num;
                this.InsertedBy = ddhist.InsertedBy;
                this.InsertedDateTime = ddhist.InsertedDateTime;
                this.LastChangedBy = ddhist.LastChangedBy;
                this.LastChangedDateTime = ddhist.LastChangedDateTime;
            }
            // Runs even when the source is null.
            this.AddOnInit(false);
        }

        /// <summary>
        /// Property for the primary key for the table in the database.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Property for the column [SSNumber].
        /// </summary>
        public string SSNumber { get; set; }
        /// <summary>
        /// Property for the column [PerSeqNum].
        /// </summary>
        public int PerSeqNum { get; set; }
        /// <summary>
        /// Property for the column [LastName].
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Property for the column [FirstName].
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Property for the column [ActNum].
        /// </summary>
        public string ActNum { get; set; }
        /// <summary>
        /// Property for the column [Amount].
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// Property for the column [DateAvail].
        /// </summary>
        public Date DateAvail { get; set; }
        /// <summary>
        /// Property for the column [PDate].
        /// </summary>
        public Date PDate { get; set; }
        /// <summary>
        /// Property for the column [Mode].
        /// </summary>
        public string Mode { get; set; }
        /// <summary>
        /// Property for the column [Type].
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Property for the column [BankTr].
        /// </summary>
        public int BankTr { get; set; }
        /// <summary>
        /// Property for the column [DummyPlaceHold].
        /// </summary>
        public string DummyPlaceHold { get; set; }
        /// <summary>
        /// Property for the column [Status].
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Property for the column [XMitDate].
        /// </summary>
        public Date XMitDate { get; set; }
        /// <summary>
        /// Property for the column [CustName].
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// Property for the column [Inv_Num].
        /// </summary>
        public string Inv_Num { get; set; }

        /// <summary>
        /// Property for the column [InsertedBy].
        /// </summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// Property for the column [InsertedDateTime].
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Property for the column [LastChangedBy].
        /// </summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>
        /// Property for the column [LastChangedDateTime].
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// True if this object exists in the database, otherwise false.
        /// </summary>
        public override bool ExistsInDatabase
        { 
            // Zero means not yet stored; an identity from the database is expected never to be 0.
            // Delete resets SeqNum to 0, so a deleted object is saved again as a fresh insert.
            get { return this.SeqNum != 0; }
        }

        /// <summary>
        /// True if an insert operation on this object will be successful, otherwise false.
        /// </summary>
        public override bool IsInsert
        { 
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The default friendly identity for this object if the transaction fails.
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// The default friendly name for this object if the transaction fails.
        /// </summary>
        public override String DefaultFriendlyName
        {
            get { return DDHist.TABLE; }
        }

        /// <summary>
        /// Saves this object to the database.
        /// </summary>
        /// <param name="skipValidation">If true validation will be skipped.</param>
        /// <returns>An OperationResponseList object.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retObj = null;

            IDataValidator validator = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        retObj = new OperationResponseList(ModelOperation.Update, skipValidation, (object)this);
                        // PreSave runs before validation in both branches, so changes it makes to
                        // the object are validated and saved; PostSave only runs when validation
                        // passed.
                        PreSave(retObj, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retObj.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation error stops the statement from being built; the response
                        // then holds the validation result and no "Save" result.
                        if (!retObj.IsError)
                        {

                            bool firstField = true;
                            bool fieldEdited = false;
                            cmd.CommandText = "UPDATE [dbo].[DDHist] SET ";

                            // Each field is compared with the cached value captured at load, not
                            // with the database, so only columns this object changed are written.
                            // A column changed elsewhere but untouched here keeps the other
                            // writer's value.
                            if (this.SSNumber != _sSNumber)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[SSNumber]=@SSNumber";
                                SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 17, AbstractBaseModel.EvalSqlString(false, true, this.SSNumber));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.PerSeqNum != _perSeqNum)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PerSeqNum", this.PerSeqNum);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.LastName != _lastName)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[LastName]=@LastName";
                                SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.LastName));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.FirstName != _firstName)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[FirstName]=@FirstName";
                                SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.FirstName));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.ActNum != _actNum)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[ActNum]=@ActNum";
                                SqlHelper.AddWithValue(cmd, "@ActNum", SqlDbType.Char, 17, AbstractBaseModel.EvalSqlString(false, true, this.ActNum));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.Amount != _amount)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Amount]=@Amount";
                                SqlHelper.AddWithValue(cmd, "@Amount", this.Amount);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.DateAvail != _dateAvail)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[DateAvail]=@DateAvail";
                                SqlHelper.AddWithValue(cmd, "@DateAvail", this.DateAvail, true);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.PDate != _pDate)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[PDate]=@PDate";
                                SqlHelper.AddWithValue(cmd, "@PDate", this.PDate, true);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.Mode != _mode)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Mode]=@Mode";
                                SqlHelper.AddWithValue(cmd, "@Mode", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Mode));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.Type != _type)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.BankTr != _bankTr)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[BankTr]=@BankTr";
                                SqlHelper.AddWithValue(cmd, "@BankTr", this.BankTr);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.DummyPlaceHold != _dummyPlaceHold)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[DummyPlaceHold]=@DummyPlaceHold";
                                SqlHelper.AddWithValue(cmd, "@DummyPlaceHold", SqlDbType.Char, 16, AbstractBaseModel.EvalSqlString(false, true, this.DummyPlaceHold));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.Status != _status)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Status));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.XMitDate != _xMitDate)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[XMitDate]=@XMitDate";
                                SqlHelper.AddWithValue(cmd, "@XMitDate", this.XMitDate, true);
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.CustName != _custName)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[CustName]=@CustName";
                                // CustName and Inv_Num go as VarChar while the other text columns
                                // go as fixed Char with the column's size.
                                SqlHelper.AddWithValue(cmd, "@CustName", SqlDbType.VarChar, CUSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustName));
                                fieldEdited = true;
                                firstField = false;
                            }
                            if (this.Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Inv_Num));
                                fieldEdited = true;
                                firstField = false;
                            }

                            // The key and concurrency clause are appended only after the SET list,
                            // so the statement reads "UPDATE ... SET a=@a,b=@b WHERE
                            // [SeqNum]=@SeqNum AND ...".
                            cmd.CommandText += " WHERE " + "[SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            
                            // Optimistic concurrency: the WHERE also matches the
                            // LastChangedDateTime read at load time, so a row changed by someone
                            // else since then matches zero rows. A record never changed since
                            // insert carries NULL there, and "= NULL" never matches in SQL, so
                            // that case needs IS NULL instead of a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // The UPDATE text is only run when at least one column differs from
                            // its cached value; with no edits the SET list would be empty and the
                            // statement invalid, so an unchanged object skips the database and
                            // returns with no "Save" result added.
                            if (fieldEdited)
                            {
                                
                                // The expected count of 1 is what turns a zero-row match, caused
                                // by a concurrent edit or a deleted row, into an error result
                                // instead of a silent no-op.
                                SqlResponse update = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                retObj.AddResult("Save", update);
                                // Refresh reloads every field and the cache from the row, which
                                // picks up the new LastChangedDateTime; without it a second Save
                                // from this object would carry the stale timestamp and fail the
                                // concurrency check.
                                if (!update.IsError)
                                    Refresh();
                            }
                            PostSave(retObj, skipValidation);
                        }
                    }
                    else
                    {
                        retObj = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(retObj, skipValidation);
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            retObj.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (retObj.IsError == false)
                        {
                            // The audit columns are left out of the INSERT, so their values on the
                            // row come from the database side, not from this object; Refresh
                            // afterwards reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[DDHist] ([SSNumber],[PerSeqNum],[LastName],[FirstName],[ActNum],[Amount],[DateAvail],[PDate],[Mode],[Type],[BankTr],[DummyPlaceHold],[Status],[XMitDate],[CustName],[Inv_Num]) VALUES (@SSNumber,@PerSeqNum,@LastName,@FirstName,@ActNum,@Amount,@DateAvail,@PDate,@Mode,@Type,@BankTr,@DummyPlaceHold,@Status,@XMitDate,@CustName,@Inv_Num)";
                            SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 17, AbstractBaseModel.EvalSqlString(false, true, this.SSNumber));
                            SqlHelper.AddWithValue(cmd, "@PerSeqNum", this.PerSeqNum);
                            SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.LastName));
                            SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, this.FirstName));
                            SqlHelper.AddWithValue(cmd, "@ActNum", SqlDbType.Char, 17, AbstractBaseModel.EvalSqlString(false, true, this.ActNum));
                            SqlHelper.AddWithValue(cmd, "@Amount", this.Amount);
                            SqlHelper.AddWithValue(cmd, "@DateAvail", this.DateAvail, true);
                            SqlHelper.AddWithValue(cmd, "@PDate", this.PDate, true);
                            SqlHelper.AddWithValue(cmd, "@Mode", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Mode));
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));
                            SqlHelper.AddWithValue(cmd, "@BankTr", this.BankTr);
                            SqlHelper.AddWithValue(cmd, "@DummyPlaceHold", SqlDbType.Char, 16, AbstractBaseModel.EvalSqlString(false, true, this.DummyPlaceHold));
                            SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Status));
                            SqlHelper.AddWithValue(cmd, "@XMitDate", this.XMitDate, true);
                            SqlHelper.AddWithValue(cmd, "@CustName", SqlDbType.VarChar, CUSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustName));
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Inv_Num));

                            SqlResponse insert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            retObj.AddResult("Save", insert);
                            if (!insert.IsError)
                            {
                                // The identity must be set before Refresh because Refresh selects
                                // by SeqNum; with SeqNum still 0 it would find no row and the
                                // object would keep its cache empty of the audit columns.
                                this.SeqNum = insert.Identity;
                                Refresh();
                            }
                            PostSave(retObj, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (retObj == null)
                    retObj = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, (object)this);
                retObj.AddResult("Save", ex);
            }
            return retObj;
        }

        /// <summary>
        /// Refreshes this model object to its database state.
        /// </summary>
        /// <returns>True if the refresh succeeds, otherwise false.</returns>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY reads WITH(NOLOCK), so the row read here can reflect uncommitted
                    // changes from other transactions.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    // Refresh overwrites both the properties and the cache, so unsaved edits are
                    // lost on success. If no row matches, nothing is changed and false is
                    // returned.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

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
            catch (Exception ex)
            {
                // Errors are logged and reported as false; the object may then hold a mix of old
                // and new values if Init failed partway through.
                LOG.Error(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Used to get a particular DDHist from the database by primary key.
        /// </summary>
        /// <param name="SeqNum">The primary key of interest.</param>
        /// <returns>A DDHist if the query succeeds, otherwise null.</returns>
        public static DDHist Get(int SeqNum)
        {
            // Returns null both when no row has that key and when the query fails; callers cannot
            // tell the two apart.
            DDHist retrievedobject = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retrievedobject = new DDHist(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retrievedobject = null;
            }
            return retrievedobject;
        }

        /// <summary>
        /// Gets all DDHists from the database with a primary key matching a value in the given list.  This method does not guarantee 
        /// the order in which the models will be returned.
        /// </summary>
        /// <returns>A list of DDHists matching the provided primary keys.</returns>
        public static List<DDHist> Get(List<int> SeqNum)
        {
            // Any failure yields an empty list, never a partial one, so an error looks the same as
            // no matches.
            List<DDHist> retList = new List<DDHist>();
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The IN clause and its parameters are built by SqlHelper from the list; the
                    // result order is whatever the database returns.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retList.Add(new DDHist(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retList = new List<DDHist>();
            }
            return retList;
        }

        /// <summary>
        /// Resets this object back to its cached state.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores the values from the last load, save or copy, discarding edits since then;
            // this includes SeqNum, so an object whose key was changed internally is put back on
            // its original row.
            SeqNum = _seqNum;
            SSNumber = _sSNumber;
            PerSeqNum = _perSeqNum;
            LastName = _lastName;
            FirstName = _firstName;
            ActNum = _actNum;
            Amount = _amount;
            DateAvail = _dateAvail;
            PDate = _pDate;
            Mode = _mode;
            Type = _type;
            BankTr = _bankTr;
            DummyPlaceHold = _dummyPlaceHold;
            Status = _status;
            XMitDate = _xMitDate;
            CustName = _custName;
            Inv_Num = _inv_Num;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this model object from the database if it exists.
        /// </summary>
        /// <param name="skipValidation">If true validation will be skipped.</param>
        /// <returns>An OperationResponseList object.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retObj = new OperationResponseList(ModelOperation.Delete, skipValidation, (object)this);
            IDataValidator validator = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Delete has no PreSave step, unlike Save; PostDelete runs after the statement
                    // whether or not it failed.
                    if (skipValidation == false)
                    {
                        validator = GetDataValidator();
                        retObj.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (retObj.IsError == false)
                    {
                        // The delete matches only on SeqNum, without the LastChangedDateTime check
                        // used by Save, so it removes the row even if it changed after this object
                        // was loaded.
                        cmd.CommandText = "DELETE FROM [dbo].[DDHist] WHERE " + "[SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse delete = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        retObj.AddResult("Delete", delete);
                        PostDelete(retObj);
                        // Only on success is the object turned back into a new record: key and
                        // audit fields cleared in both property and cache. The data fields and
                        // their cache are kept, so a later Save inserts the same values again as a
                        // new row.
                        if (delete.IsError == false)
                        {
                            this.SeqNum = _seqNum = 0;
                            _insertedBy = "";
                            this.InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            this.InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            this.LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            this.LastChangedDateTime = _lastChangedDateTime;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retObj.AddResult("Delete", ex);
            }
            return retObj;
        }

        /// <summary>
        /// The string representation for this model.
        /// </summary>
        /// <returns>The string representation of this model.</returns>
        public override string ToString()
        {
            return "DDHist";
        }

        /// <summary>
        /// Tests this model for equality with the passed object.  Note that 
        /// only the [SeqNum] for each model is tested for equality.  The
        /// clients of this class must override this method if a more robust
        /// equality test is needed.
        /// </summary>
        /// <param name="obj">The object to compare for equality.</param>
        /// <returns>True if this model is equal to the passed model.</returns>
        public override bool Equals(Object obj)
        {
            // Equality uses only SeqNum, so every unsaved object (SeqNum 0) equals every other
            // unsaved DDHist. Hash sets and dictionary keys therefore merge new records, and an
            // object's hash changes once Save assigns its identity.
            return obj != null && obj is DDHist && ((DDHist)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Computes this model's hash code based on its [SeqNum] column 
        /// member.  The clients of this class must override this method if a 
        /// more robust hash code computation is needed.
        /// </summary>
        /// <returns>This models hash code.</returns>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    } // class
} // namespace
