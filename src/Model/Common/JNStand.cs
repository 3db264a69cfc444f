/*
 * Maps one row of the dbo.JNStand table to an object and moves it to and from SQL Server through
 * ADO.NET. Every column has a public property for the working value and a private field holding
 * the value last read or written. Save compares the two to send only changed columns in an UPDATE,
 * or sends a full INSERT when RecNo is 0. Get and Refresh run BASE_QUERY and fill both copies
 * through Init by column position, so BASE_QUERY's column order and Init's ordinals must stay in
 * step. Merge and ResetFromCached move values between the two copies, and Delete clears the key
 * and audit values. UnPostBatchEntries is a separate set-based update that rolls back posted
 * totals and dates for every row last posted on a given date.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// JNStand model.
    /// </summary>
    public class JNStand : AbstractModel
    {
        /// <summary><para>Table Column Name: RecNo</para><para>Column Header Text: RecNo</para><para>Column Description: RecNo</para><para>Column Help Text: RecNo</para></summary>
        public int RecNo { get; internal set; }
        /// <summary>
        /// Each private field below mirrors the public property above it and holds that value as
        /// last loaded from or saved to the database. Save's UPDATE path treats a property as
        /// changed only when it differs from its field, and ResetFromCached copies the fields back
        /// into the properties. A property written without its field therefore counts as a pending
        /// change.
        /// </summary>
        private int _recNo;
        /// <summary><para>Table Column Name: Act_Code</para><para>Column Header Text: Act_Code</para><para>Column Description: Act_Code</para><para>Column Help Text: Act_Code</para></summary>
        public string Act_Code { get; set; }
        private string _act_Code;
        /// <summary><para>Table Column Name: Act_Name</para><para>Column Header Text: Act_Name</para><para>Column Description: Act_Name</para><para>Column Help Text: Act_Name</para></summary>
        public string Act_Name { get; set; }
        private string _act_Name;
        /// <summary><para>Table Column Name: Sub_Act</para><para>Column Header Text: Sub_Act</para><para>Column Description: Sub_Act</para><para>Column Help Text: Sub_Act</para></summary>
        public int Sub_Act { get; set; }
        private int _sub_Act;
        /// <summary><para>Table Column Name: Debit</para><para>Column Header Text: Debit</para><para>Column Description: Debit</para><para>Column Help Text: Debit</para></summary>
        public double Debit { get; set; }
        private double _debit;
        /// <summary><para>Table Column Name: Credit</para><para>Column Header Text: Credit</para><para>Column Description: Credit</para><para>Column Help Text: Credit</para></summary>
        public double Credit { get; set; }
        private double _credit;
        /// <summary><para>Table Column Name: Description</para><para>Column Header Text: Description</para><para>Column Description: Description</para><para>Column Help Text: Description</para></summary>
        public string Description { get; set; }
        private string _description;
        /// <summary><para>Table Column Name: Op_ID</para><para>Column Header Text: Op_ID</para><para>Column Description: Op_ID</para><para>Column Help Text: Op_ID</para></summary>
        public string Op_ID { get; set; }
        private string _op_ID;
        /// <summary><para>Table Column Name: Trans_Date</para><para>Column Header Text: Trans_Date</para><para>Column Description: Trans_Date</para><para>Column Help Text: Trans_Date</para></summary>
        public Date Trans_Date { get; set; }
        private Date _trans_Date;
        /// <summary><para>Table Column Name: Comment</para><para>Column Header Text: Comment</para><para>Column Description: Comment</para><para>Column Help Text: Comment</para></summary>
        public string Comment { get; set; }
        private string _comment;
        /// <summary><para>Table Column Name: Store_Loc</para><para>Column Header Text: Store_Loc</para><para>Column Description: Store_Loc</para><para>Column Help Text: Store_Loc</para></summary>
        public int Store_Loc { get; set; }
        private int _store_Loc;
        /// <summary><para>Table Column Name: RecOrder</para><para>Column Header Text: RecOrder</para><para>Column Description: RecOrder</para><para>Column Help Text: RecOrder</para></summary>
        public int? RecOrder { get; set; }
        /// <summary>
        /// RecOrder is the only nullable business column; Init fills it through
        /// SqlHelper.GetNullableInt.
        /// </summary>
        private int? _recOrder;
        /// <summary><para>Table Column Name: PostType</para><para>Column Header Text: PostType</para><para>Column Description: PostType</para><para>Column Help Text: PostType</para></summary>
        public int PostType { get; set; }
        private int _postType;
        /// <summary><para>Table Column Name: ControlPostAmtDebit</para><para>Column Header Text: ControlPostAmtDebit</para><para>Column Description: ControlPostAmtDebit</para><para>Column Help Text: ControlPostAmtDebit</para></summary>
        public double ControlPostAmtDebit { get; set; }
        private double _controlPostAmtDebit;
        /// <summary><para>Table Column Name: ControlPostAmtCredit</para><para>Column Header Text: ControlPostAmtCredit</para><para>Column Description: ControlPostAmtCredit</para><para>Column Help Text: ControlPostAmtCredit</para></summary>
        public double ControlPostAmtCredit { get; set; }
        private double _controlPostAmtCredit;
        /// <summary><para>Table Column Name: LastPostedAmtDebit</para><para>Column Header Text: LastPostedAmtDebit</para><para>Column Description: LastPostedAmtDebit</para><para>Column Help Text: LastPostedAmtDebit</para></summary>
        public double LastPostedAmtDebit { get; set; }
        private double _lastPostedAmtDebit;
        /// <summary><para>Table Column Name: LastPostedAmtCredit</para><para>Column Header Text: LastPostedAmtCredit</para><para>Column Description: LastPostedAmtCredit</para><para>Column Help Text: LastPostedAmtCredit</para></summary>
        public double LastPostedAmtCredit { get; set; }
        private double _lastPostedAmtCredit;
        /// <summary><para>Table Column Name: TotalPostedAmtDebit</para><para>Column Header Text: TotalPostedAmtDebit</para><para>Column Description: TotalPostedAmtDebit</para><para>Column Help Text: TotalPostedAmtDebit</para></summary>
        public double TotalPostedAmtDebit { get; set; }
        private double _totalPostedAmtDebit;
        /// <summary><para>Table Column Name: TotalPostedAmtCredit</para><para>Column Header Text: TotalPostedAmtCredit</para><para>Column Description: TotalPostedAmtCredit</para><para>Column Help Text: TotalPostedAmtCredit</para></summary>
        public double TotalPostedAmtCredit { get; set; }
        private double _totalPostedAmtCredit;
        /// <summary><para>Table Column Name: PostFreq</para><para>Column Header Text: PostFreq</para><para>Column Description: PostFreq</para><para>Column Help Text: PostFreq</para></summary>
        public int PostFreq { get; set; }
        private int _postFreq;
        /// <summary><para>Table Column Name: PostedCount</para><para>Column Header Text: PostedCount</para><para>Column Description: PostedCount</para><para>Column Help Text: PostedCount</para></summary>
        public int PostedCount { get; set; }
        private int _postedCount;
        /// <summary><para>Table Column Name: LastPostedDate</para><para>Column Header Text: LastPostedDate</para><para>Column Description: LastPostedDate</para><para>Column Help Text: LastPostedDate</para></summary>
        public Date LastPostedDate { get; set; }
        private Date _lastPostedDate;
        /// <summary><para>Table Column Name: StartDate</para><para>Column Header Text: StartDate</para><para>Column Description: StartDate</para><para>Column Help Text: StartDate</para></summary>
        public Date StartDate { get; set; }
        private Date _startDate;
        /// <summary><para>Table Column Name: InsertedBy</para><para>Column Header Text: InsertedBy</para><para>Column Description: InsertedBy</para><para>Column Help Text: InsertedBy</para></summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are never sent by
        /// Save's INSERT or UPDATE. They get values only from a database read through Init, from a
        /// copy, from a Merge, or from Delete's reset.
        /// </summary>
        private string _insertedBy;
        /// <summary><para>Table Column Name: InsertedDateTime</para><para>Column Header Text: InsertedDateTime</para><para>Column Description: InsertedDateTime</para><para>Column Help Text: InsertedDateTime</para></summary>
        public DateTime? InsertedDateTime { get; internal set; }
        private DateTime? _insertedDateTime;
        /// <summary><para>Table Column Name: LastChangedBy</para><para>Column Header Text: LastChangedBy</para><para>Column Description: LastChangedBy</para><para>Column Help Text: LastChangedBy</para></summary>
        public string LastChangedBy { get; internal set; }
        private string _lastChangedBy;
        /// <summary><para>Table Column Name: LastChangedDateTime</para><para>Column Header Text: LastChangedDateTime</para><para>Column Description: LastChangedDateTime</para><para>Column Help Text: LastChangedDateTime</para></summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// The UPDATE's WHERE clause reads the public LastChangedDateTime property, not this cached
        /// field. Whatever the property holds at save time therefore decides which row version the
        /// update can match.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        /// <summary>Initialize a new JNStand.</summary>
        public JNStand()
        {
            // Both copies start equal: strings as empty text, and dates and nullable values as
            // null. A new object therefore has no pending changes, and RecNo 0 marks it as not yet
            // in the database.
            this._recNo = default;
            this.RecNo = default;
            this._act_Code = "";
            this.Act_Code = "";
            this._act_Name = "";
            this.Act_Name = "";
            this._sub_Act = default;
            this.Sub_Act = default;
            this._debit = default;
            this.Debit = default;
            this._credit = default;
            this.Credit = default;
            this._description = "";
            this.Description = "";
            this._op_ID = "";
            this.Op_ID = "";
            this._trans_Date = null;
            this.Trans_Date = null;
            this._comment = "";
            this.Comment = "";
            this._store_Loc = default;
            this.Store_Loc = default;
            this._recOrder = null;
            this.RecOrder = null;
            this._postType = default;
            this.PostType = default;
            this._controlPostAmtDebit = default;
            this.ControlPostAmtDebit = default;
            this._controlPostAmtCredit = default;
            this.ControlPostAmtCredit = default;
            this._lastPostedAmtDebit = default;
            this.LastPostedAmtDebit = default;
            this._lastPostedAmtCredit = default;
            this.LastPostedAmtCredit = default;
            this._totalPostedAmtDebit = default;
            this.TotalPostedAmtDebit = default;
            this._totalPostedAmtCredit = default;
            this.TotalPostedAmtCredit = default;
            this._postFreq = default;
            this.PostFreq = default;
            this._postedCount = default;
            this.PostedCount = default;
            this._lastPostedDate = null;
            this.LastPostedDate = null;
            this._startDate = null;
            this.StartDate = null;
            this._insertedBy = "";
            this.InsertedBy = "";
            this._insertedDateTime = null;
            this.InsertedDateTime = null;
            this._lastChangedBy = "";
            this.LastChangedBy = "";
            this._lastChangedDateTime = null;
            this.LastChangedDateTime = null;

            // Called with true only here, for a freshly built object. The copy, reader and Merge
            // paths call it again with false after they fill in values.
            AddOnInit(true);
        }

        /// <summary>Initialize a new JNStand.</summary>
        /// <param name="jnstand">The copy from.</param>
        /// <param name="clearPrimaryKey">True to clear the primary key, false to copy the primary key.</param>
        public JNStand(JNStand jnstand, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (jnstand != null)
            {
                // With the default clearPrimaryKey of true, RecNo stays 0, so ExistsInDatabase is
                // false and a later Save inserts a new row. With false, the copy keeps the
                // source's RecNo and Save would update that row.
                if (clearPrimaryKey == false) this.RecNo = this._recNo = jnstand.RecNo;
                // Each value is written to both the property and its cached field. The source's
                // current values, including edits it has not saved, become the copy's unchanged
                // baseline, so an UPDATE from the copy sends only edits made after copying.
                this.Act_Code = this._act_Code = jnstand.Act_Code;
                this.Act_Name = this._act_Name = jnstand.Act_Name;
                this.Sub_Act = this._sub_Act = jnstand.Sub_Act;
                this.Debit = this._debit = jnstand.Debit;
                this.Credit = this._credit = jnstand.Credit;
                this.Description = this._description = jnstand.Description;
                this.Op_ID = this._op_ID = jnstand.Op_ID;
                this.Trans_Date = this._trans_Date = jnstand.Trans_Date;
                this.Comment = this._comment = jnstand.Comment;
                this.Store_Loc = this._store_Loc = jnstand.Store_Loc;
                this.RecOrder = this._recOrder = jnstand.RecOrder;
                this.PostType = this._postType = jnstand.PostType;
                this.ControlPostAmtDebit = this._controlPostAmtDebit = jnstand.ControlPostAmtDebit;
                this.ControlPostAmtCredit = this._controlPostAmtCredit = jnstand.ControlPostAmtCredit;
                this.LastPostedAmtDebit = this._lastPostedAmtDebit = jnstand.LastPostedAmtDebit;
                this.LastPostedAmtCredit = this._lastPostedAmtCredit = jnstand.LastPostedAmtCredit;
                this.TotalPostedAmtDebit = this._totalPostedAmtDebit = jnstand.TotalPostedAmtDebit;
                this.TotalPostedAmtCredit = this._totalPostedAmtCredit = jnstand.TotalPostedAmtCredit;
                this.PostFreq = this._postFreq = jnstand.PostFreq;
                this.PostedCount = this._postedCount = jnstand.PostedCount;
                this.LastPostedDate = this._lastPostedDate = jnstand.LastPostedDate;
                this.StartDate = this._startDate = jnstand.StartDate;
                this.InsertedBy = this._insertedBy = jnstand.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = jnstand.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = jnstand.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = jnstand.LastChangedDateTime;

                // AddOnInit(false) runs after every value is copied, so it sees the filled-in
                // state.
                AddOnInit(false);
            }
        }

        /// <summary>Initialize a new JNStand from a data reader.</summary>
        /// <param name="rs">The data reader.</param>
        internal JNStand(SqlDataReader rs) : this()
        {
            // Init fills both copies from the reader's current row, so the caller must already
            // have called Read and gotten true.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>Fill this JNStand with data from a data reader.</summary>
        /// <param name="rs">The data reader.</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 through 26 follow the column order of BASE_QUERY. Adding, removing or
            // reordering a column there needs the same change here, or values land in the wrong
            // fields or a getter throws on a type mismatch.
            this.RecNo = this._recNo = rs.GetInt32(0); // RecNo
            // The text columns, and the date columns stored as text, are read with GetString; the
            // int and double columns use GetInt32 and GetDouble. These getters throw on a NULL
            // value, so those columns are expected to be non-NULL. Only RecOrder and the two audit
            // times go through nullable helpers.
            this.Act_Code = this._act_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1)); // Act_Code
            this.Act_Name = this._act_Name = Utilities.EvalStringIgnoreTab(rs.GetString(2)); // Act_Name
            this.Sub_Act = this._sub_Act = rs.GetInt32(3); // Sub_Act
            this.Debit = this._debit = rs.GetDouble(4); // Debit
            this.Credit = this._credit = rs.GetDouble(5); // Credit
            this.Description = this._description = Utilities.EvalStringIgnoreTab(rs.GetString(6)); // Description
            this.Op_ID = this._op_ID = Utilities.EvalStringIgnoreTab(rs.GetString(7)); // Op_ID
            // Trans_Date, LastPostedDate and StartDate are held as text in the table and are
            // turned into Date values by Date.DateFromString.
            this.Trans_Date = this._trans_Date = Date.DateFromString(rs.GetString(8)); // Trans_Date
            this.Comment = this._comment = Utilities.EvalStringIgnoreTab(rs.GetString(9)); // Comment
            this.Store_Loc = this._store_Loc = rs.GetInt32(10); // Store_Loc
            this.RecOrder = this._recOrder = SqlHelper.GetNullableInt(rs, 11); // RecOrder
            this.PostType = this._postType = rs.GetInt32(12); // PostType
            this.ControlPostAmtDebit = this._controlPostAmtDebit = rs.GetDouble(13); // ControlPostAmtDebit
            this.ControlPostAmtCredit = this._controlPostAmtCredit = rs.GetDouble(14); // ControlPostAmtCredit
            this.LastPostedAmtDebit = this._lastPostedAmtDebit = rs.GetDouble(15); // LastPostedAmtDebit
            this.LastPostedAmtCredit = this._lastPostedAmtCredit = rs.GetDouble(16); // LastPostedAmtCredit
            this.TotalPostedAmtDebit = this._totalPostedAmtDebit = rs.GetDouble(17); // TotalPostedAmtDebit
            this.TotalPostedAmtCredit = this._totalPostedAmtCredit = rs.GetDouble(18); // TotalPostedAmtCredit
            this.PostFreq = this._postFreq = rs.GetInt32(19); // PostFreq
            this.PostedCount = this._postedCount = rs.GetInt32(20); // PostedCount
            this.LastPostedDate = this._lastPostedDate = Date.DateFromString(rs.GetString(21)); // LastPostedDate
            this.StartDate = this._startDate = Date.DateFromString(rs.GetString(22)); // StartDate
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23)); // InsertedBy
            // The audit times are read as nullable DateTime values. A NULL LastChangedDateTime
            // later makes Save's WHERE clause use IS NULL.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 24); // InsertedDateTime
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25)); // LastChangedBy
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 26); // LastChangedDateTime
        }

        /// <summary>Merge another JNStand.</summary>
        /// <param name="jnstand">The JNStand to merge.</param>
        public void Merge(JNStand jnstand)
        {
            // Merge writes only the public properties and leaves every cached field alone. After a
            // Merge, each value that differs from the loaded row counts as changed and is sent by
            // the next Save's UPDATE; ResetFromCached undoes it. RecNo is not taken, so the merged
            // values stay on this object's own row.
            if (jnstand != null)
            {
                this.Act_Code = jnstand.Act_Code;
                this.Act_Name = jnstand.Act_Name;
                this.Sub_Act = jnstand.Sub_Act;
                this.Debit = jnstand.Debit;
                this.Credit = jnstand.Credit;
                this.Description = jnstand.Description;
                this.Op_ID = jnstand.Op_ID;
                this.Trans_Date = jnstand.Trans_Date;
                this.Comment = jnstand.Comment;
                this.Store_Loc = jnstand.Store_Loc;
                this.RecOrder = jnstand.RecOrder;
                this.PostType = jnstand.PostType;
                this.ControlPostAmtDebit = jnstand.ControlPostAmtDebit;
                this.ControlPostAmtCredit = jnstand.ControlPostAmtCredit;
                this.LastPostedAmtDebit = jnstand.LastPostedAmtDebit;
                this.LastPostedAmtCredit = jnstand.LastPostedAmtCredit;
                this.TotalPostedAmtDebit = jnstand.TotalPostedAmtDebit;
                this.TotalPostedAmtCredit = jnstand.TotalPostedAmtCredit;
                this.PostFreq = jnstand.PostFreq;
                this.PostedCount = jnstand.PostedCount;
                this.LastPostedDate = jnstand.LastPostedDate;
                this.StartDate = jnstand.StartDate;
                // The audit values are merged too. Save never writes them, but LastChangedDateTime
                // feeds the UPDATE's WHERE clause, so merging from another object also changes
                // which row version the update can match.
                this.InsertedBy = jnstand.InsertedBy;
                this.InsertedDateTime = jnstand.InsertedDateTime;
                this.LastChangedBy = jnstand.LastChangedBy;
                this.LastChangedDateTime = jnstand.LastChangedDateTime;
            }

            // This runs even when the argument is null and nothing was merged.
            AddOnInit(false);
        }

        /// <summary>Returns true if this JNStand exists in the database.</summary>
        public override bool ExistsInDatabase
        {
            // RecNo 0 is the only sign of a new object. The constructors leave it 0, a successful
            // insert sets it from the identity, and a successful Delete sets it back to 0.
            get { return this.RecNo != 0; }
        }

        /// <summary>Returns true if this JNStand is not yet in the database.</summary>
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>Get the default friendly identity.</summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // For an object not yet saved this gives "0".
                return this.RecNo.ToString();
            }
        }

        /// <summary>Get the default friendly name.</summary>
        public override string DefaultFriendlyName
        {
            // Uses the TABLE constant, so every JNStand has the same friendly name whatever its
            // values.
            get { return JNStand.TABLE; }
        }

        /// <summary>Save this JNStand to the database.</summary>
        /// <param name="skipValidation">True if the validation should be skipped, false to run validation.</param>
        /// <returns>An operation response list with any success, errors, warnings.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ret stays null until the insert or update branch builds it; the catch block checks
            // for that.
            OperationResponseList ret = null;
            Validation.IDataValidator validator = null;
            try
            {
                // DbLogon.SqlCommand supplies the command, and the using block disposes it once
                // either branch is done.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen from RecNo through ExistsInDatabase: non-zero updates
                    // the existing row, zero inserts a new one.
                    if (this.ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so anything it changes on the object or
                        // adds to ret is seen by the validator and by the IsError check below.
                        PreSave(ret, skipValidation);

                        // With skipValidation true no validator is built, and only what PreSave
                        // put into ret can stop the save.
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When PreSave or validation reports an error, nothing is sent to the
                        // database and PostSave is not called.
                        if (!ret.IsError)
                        {
                            // firstColumn is true while no column has been appended yet. The first
                            // match adds no comma and sets it to false. For example, if only
                            // Act_Code and Debit changed, the text becomes "SET
                            // [Act_Code]=@Act_Code,[Debit]=@Debit".
                            Boolean firstColumn = true;
                            // changed records whether any column made it into the SET list. With
                            // none, the text would read "SET  WHERE ...", so the command runs only
                            // when changed is true.
                            Boolean changed = false;

                            // Each column from Act_Code to StartDate is compared with its cached
                            // field, and only the differing ones are appended, each with a
                            // parameter. RecNo and the four audit columns are never in the SET
                            // list.
                            cmd.CommandText = "UPDATE [dbo].[JNStand] SET ";

                            if (this.Act_Code != this._act_Code)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Act_Code]=@Act_Code";
                                // String columns are sent as VarChar parameters sized by the
                                // matching size constant, after passing through EvalSqlString.
                                // Numeric, nullable and date columns use the AddWithValue overload
                                // without a type or size.
                                SqlHelper.AddWithValue(cmd, "@Act_Code", SqlDbType.VarChar, ACT_CODE_SIZE, EvalSqlString(false, true, this.Act_Code)); changed = true;
                                firstColumn = false;
                            }
                            if (this.Act_Name != this._act_Name)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Act_Name]=@Act_Name";
                                SqlHelper.AddWithValue(cmd, "@Act_Name", SqlDbType.VarChar, ACT_NAME_SIZE, EvalSqlString(false, true, this.Act_Name)); changed = true;
                                firstColumn = false;
                            }
                            if (this.Sub_Act != this._sub_Act)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Sub_Act]=@Sub_Act";
                                SqlHelper.AddWithValue(cmd, "@Sub_Act", this.Sub_Act); changed = true;
                                firstColumn = false;
                            }
                            // Doubles are compared exactly, so any difference, however small,
                            // counts as a change and is written.
                            if (this.Debit != this._debit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Debit]=@Debit";
                                SqlHelper.AddWithValue(cmd, "@Debit", this.Debit); changed = true;
                                firstColumn = false;
                            }
                            if (this.Credit != this._credit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Credit]=@Credit";
                                SqlHelper.AddWithValue(cmd, "@Credit", this.Credit); changed = true;
                                firstColumn = false;
                            }
                            // C#'s != on strings compares contents, so a string that was edited
                            // and then set back to its loaded text is not sent.
                            if (this.Description != this._description)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description)); changed = true;
                                firstColumn = false;
                            }
                            if (this.Op_ID != this._op_ID)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Op_ID]=@Op_ID";
                                SqlHelper.AddWithValue(cmd, "@Op_ID", SqlDbType.VarChar, OP_ID_SIZE, EvalSqlString(false, true, this.Op_ID)); changed = true;
                                firstColumn = false;
                            }
                            if (this.Trans_Date != this._trans_Date)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Trans_Date]=@Trans_Date";
                                SqlHelper.AddWithValue(cmd, "@Trans_Date", this.Trans_Date); changed = true;
                                firstColumn = false;
                            }
                            if (this.Comment != this._comment)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Comment]=@Comment";
                                SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, true, this.Comment)); changed = true;
                                firstColumn = false;
                            }
                            if (this.Store_Loc != this._store_Loc)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[Store_Loc]=@Store_Loc";
                                SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc); changed = true;
                                firstColumn = false;
                            }
                            // For int?, null against a number counts as a change, while null
                            // against null and equal numbers do not.
                            if (this.RecOrder != this._recOrder)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[RecOrder]=@RecOrder";
                                SqlHelper.AddWithValue(cmd, "@RecOrder", this.RecOrder); changed = true;
                                firstColumn = false;
                            }
                            if (this.PostType != this._postType)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[PostType]=@PostType";
                                SqlHelper.AddWithValue(cmd, "@PostType", this.PostType); changed = true;
                                firstColumn = false;
                            }
                            if (this.ControlPostAmtDebit != this._controlPostAmtDebit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[ControlPostAmtDebit]=@ControlPostAmtDebit";
                                SqlHelper.AddWithValue(cmd, "@ControlPostAmtDebit", this.ControlPostAmtDebit); changed = true;
                                firstColumn = false;
                            }
                            if (this.ControlPostAmtCredit != this._controlPostAmtCredit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[ControlPostAmtCredit]=@ControlPostAmtCredit";
                                SqlHelper.AddWithValue(cmd, "@ControlPostAmtCredit", this.ControlPostAmtCredit); changed = true;
                                firstColumn = false;
                            }
                            if (this.LastPostedAmtDebit != this._lastPostedAmtDebit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[LastPostedAmtDebit]=@LastPostedAmtDebit";
                                SqlHelper.AddWithValue(cmd, "@LastPostedAmtDebit", this.LastPostedAmtDebit); changed = true;
                                firstColumn = false;
                            }
                            if (this.LastPostedAmtCredit != this._lastPostedAmtCredit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[LastPostedAmtCredit]=@LastPostedAmtCredit";
                                SqlHelper.AddWithValue(cmd, "@LastPostedAmtCredit", this.LastPostedAmtCredit); changed = true;
                                firstColumn = false;
                            }
                            if (this.TotalPostedAmtDebit != this._totalPostedAmtDebit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[TotalPostedAmtDebit]=@TotalPostedAmtDebit";
                                SqlHelper.AddWithValue(cmd, "@TotalPostedAmtDebit", this.TotalPostedAmtDebit); changed = true;
                                firstColumn = false;
                            }
                            if (this.TotalPostedAmtCredit != this._totalPostedAmtCredit)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[TotalPostedAmtCredit]=@TotalPostedAmtCredit";
                                SqlHelper.AddWithValue(cmd, "@TotalPostedAmtCredit", this.TotalPostedAmtCredit); changed = true;
                                firstColumn = false;
                            }
                            if (this.PostFreq != this._postFreq)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[PostFreq]=@PostFreq";
                                SqlHelper.AddWithValue(cmd, "@PostFreq", this.PostFreq); changed = true;
                                firstColumn = false;
                            }
                            if (this.PostedCount != this._postedCount)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[PostedCount]=@PostedCount";
                                SqlHelper.AddWithValue(cmd, "@PostedCount", this.PostedCount); changed = true;
                                firstColumn = false;
                            }
                            if (this.LastPostedDate != this._lastPostedDate)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[LastPostedDate]=@LastPostedDate";
                                SqlHelper.AddWithValue(cmd, "@LastPostedDate", this.LastPostedDate); changed = true;
                                firstColumn = false;
                            }
                            if (this.StartDate != this._startDate)
                            {
                                cmd.CommandText += (!firstColumn ? "," : "") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate); changed = true;
                                firstColumn = false;
                            }
                            // The row is selected by RecNo and by the LastChangedDateTime the
                            // object holds. A row whose LastChangedDateTime has changed since it
                            // was read is not matched, and no row is updated.
                            cmd.CommandText += " WHERE [RecNo]=@RecNo ";
                            SqlHelper.AddWithValue(cmd, "@RecNo", this.RecNo);
                            // SQL's = never matches NULL, so a row with no change time has to be
                            // matched with IS NULL instead of through a parameter.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // If nothing changed, no command runs and no Save result is added.
                            // PostSave below still runs in every case, whether the update was
                            // skipped, succeeded or failed, and it gets the same ret.
                            if (changed)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // After a successful update, Refresh reloads the row. That
                                    // brings in the database's values for the columns Save does
                                    // not write, such as the audit columns, and resets every
                                    // cached field so no changes remain pending. Refresh's return
                                    // value is not checked.
                                    Refresh();
                                }
                            }

                            // Post operations
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch builds ret for Insert and uses the same PreSave and
                        // validation gate as the update branch.
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Pre-operations
                        PreSave(ret, skipValidation);

                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ret.IsError)
                        {
                            // All 22 business columns are sent whether or not they were edited.
                            // RecNo and the four audit columns are not in the column list.
                            cmd.CommandText = "INSERT INTO [dbo].[JNStand] ([Act_Code],[Act_Name],[Sub_Act],[Debit],[Credit],[Description],[Op_ID],[Trans_Date],[Comment],[Store_Loc],[RecOrder],[PostType],[ControlPostAmtDebit],[ControlPostAmtCredit],[LastPostedAmtDebit],[LastPostedAmtCredit],[TotalPostedAmtDebit],[TotalPostedAmtCredit],[PostFreq],[PostedCount],[LastPostedDate],[StartDate]) VALUES (@Act_Code,@Act_Name,@Sub_Act,@Debit,@Credit,@Description,@Op_ID,@Trans_Date,@Comment,@Store_Loc,@RecOrder,@PostType,@ControlPostAmtDebit,@ControlPostAmtCredit,@LastPostedAmtDebit,@LastPostedAmtCredit,@TotalPostedAmtDebit,@TotalPostedAmtCredit,@PostFreq,@PostedCount,@LastPostedDate,@StartDate)";
                            SqlHelper.AddWithValue(cmd, "@Act_Code", SqlDbType.VarChar, ACT_CODE_SIZE, EvalSqlString(false, true, this.Act_Code));
                            SqlHelper.AddWithValue(cmd, "@Act_Name", SqlDbType.VarChar, ACT_NAME_SIZE, EvalSqlString(false, true, this.Act_Name));
                            SqlHelper.AddWithValue(cmd, "@Sub_Act", this.Sub_Act);
                            SqlHelper.AddWithValue(cmd, "@Debit", this.Debit);
                            SqlHelper.AddWithValue(cmd, "@Credit", this.Credit);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
                            SqlHelper.AddWithValue(cmd, "@Op_ID", SqlDbType.VarChar, OP_ID_SIZE, EvalSqlString(false, true, this.Op_ID));
                            SqlHelper.AddWithValue(cmd, "@Trans_Date", this.Trans_Date);
                            SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, true, this.Comment));
                            SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc);
                            SqlHelper.AddWithValue(cmd, "@RecOrder", this.RecOrder);
                            SqlHelper.AddWithValue(cmd, "@PostType", this.PostType);
                            SqlHelper.AddWithValue(cmd, "@ControlPostAmtDebit", this.ControlPostAmtDebit);
                            SqlHelper.AddWithValue(cmd, "@ControlPostAmtCredit", this.ControlPostAmtCredit);
                            SqlHelper.AddWithValue(cmd, "@LastPostedAmtDebit", this.LastPostedAmtDebit);
                            SqlHelper.AddWithValue(cmd, "@LastPostedAmtCredit", this.LastPostedAmtCredit);
                            SqlHelper.AddWithValue(cmd, "@TotalPostedAmtDebit", this.TotalPostedAmtDebit);
                            SqlHelper.AddWithValue(cmd, "@TotalPostedAmtCredit", this.TotalPostedAmtCredit);
                            SqlHelper.AddWithValue(cmd, "@PostFreq", this.PostFreq);
                            SqlHelper.AddWithValue(cmd, "@PostedCount", this.PostedCount);
                            SqlHelper.AddWithValue(cmd, "@LastPostedDate", this.LastPostedDate);
                            SqlHelper.AddWithValue(cmd, "@StartDate", this.StartDate);



                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", sqlResponse);
                            // On failure RecNo stays 0, so the object is still treated as new and
                            // another Save would try a fresh INSERT.
                            if (!sqlResponse.IsError)
                            {
                                // The identity is stored before Refresh because Refresh selects by
                                // RecNo, and from now on ExistsInDatabase is true, so the next
                                // Save updates this row. For example, an insert that gets identity
                                // 57 leaves RecNo at 57, and Refresh loads row 57 into both
                                // copies, audit values included.
                                this.RecNo = sqlResponse.Identity;
                                Refresh();
                            }

                            // Post operations
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // An exception from PreSave, validation, the command or PostSave in either branch
                // is logged and added to ret instead of being thrown.
                LOG.Error(x);
                // ret is still null only when the failure came before a branch created it. The
                // operation is then chosen from ExistsInDatabase as it stands when the exception
                // is caught.
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", x);
            }
            return ret;
        }

        /// <summary>Refresh or reload this JNStand.</summary>
        /// <returns>True if the refresh was successful, otherwise false.</returns>
        public override bool Refresh()
        {
            // Refresh returns false both when no row has the current RecNo and when an exception
            // occurs. When no row matches, the object's values are left as they were.
            Boolean ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    // Its NOLOCK hint reads without taking shared locks, so it can see rows other
                    // transactions have not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [RecNo]=@RecNo";
                    SqlHelper.AddWithValue(cmd, "@RecNo", this.RecNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites both the properties and the cached fields, so any
                            // unsaved edits are discarded.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                ret = false;
            }
            return ret;
        }

        /// <summary>Get a JNStand from the database.</summary>
        /// <param name="RecNo">The RecNo.</param>
        /// <returns>The JNStand, else null.</returns>
        public static JNStand Get(int RecNo)
        {
            // Returns null both when no row has this RecNo and when the query throws. Callers
            // cannot tell a missing row from a failure except through the log.
            JNStand ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [RecNo]=@RecNo";
                    SqlHelper.AddWithValue(cmd, "@RecNo", RecNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs the default constructor, fills both
                            // copies from the row and calls AddOnInit(false).
                            ret = new JNStand(rs);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                ret = null;
            }
            return ret;
        }

        /// <summary>Get a list of JNStand from the database.</summary>
        /// <param name="RecNo">The list of RecNo.</param>
        /// <returns>The list of JNStand, else empty.</returns>
        public static List<JNStand> Get(List<int> RecNo)
        {
            // Any exception discards the rows already read and returns an empty list, so a partial
            // result is never returned.
            List<JNStand> ret = new List<JNStand>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The text so far ends in "WHERE ", and SqlHelper.AddSqlInClause completes it
                    // with the condition on [RecNo] for the given list, using "@Param" as the
                    // parameter name.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[RecNo]", RecNo, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows are added in the order the reader returns them. The query has no
                        // ORDER BY, so that order need not follow the input list.
                        while (rs.Read())
                        {
                            ret.Add(new JNStand(rs));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                ret = new List<JNStand>();
            }
            return ret;
        }

        /// <summary>Reset this JNStand from the cached version.</summary>
        public void ResetFromCached()
        {
            // Every cached field, RecNo and the audit values included, is copied back into its
            // property. This drops all edits made since the cached fields were last written, so a
            // Save right after it finds nothing changed and runs no command.
            this.RecNo = this._recNo;
            this.Act_Code = this._act_Code;
            this.Act_Name = this._act_Name;
            this.Sub_Act = this._sub_Act;
            this.Debit = this._debit;
            this.Credit = this._credit;
            this.Description = this._description;
            this.Op_ID = this._op_ID;
            this.Trans_Date = this._trans_Date;
            this.Comment = this._comment;
            this.Store_Loc = this._store_Loc;
            this.RecOrder = this._recOrder;
            this.PostType = this._postType;
            this.ControlPostAmtDebit = this._controlPostAmtDebit;
            this.ControlPostAmtCredit = this._controlPostAmtCredit;
            this.LastPostedAmtDebit = this._lastPostedAmtDebit;
            this.LastPostedAmtCredit = this._lastPostedAmtCredit;
            this.TotalPostedAmtDebit = this._totalPostedAmtDebit;
            this.TotalPostedAmtCredit = this._totalPostedAmtCredit;
            this.PostFreq = this._postFreq;
            this.PostedCount = this._postedCount;
            this.LastPostedDate = this._lastPostedDate;
            this.StartDate = this._startDate;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Delete this JNStand from the database.
        /// </summary>
        /// <param name="skipValidation">True if the validation should be skipped, false to run validation.</param>
        /// <returns>An operation response list with any success, errors, warnings.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, ret is created before the try, so the catch block can always add to
            // it.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // There is no PreDelete step, so only validation, unless skipped, can stop the
                    // delete.
                    if (skipValidation == false)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[JNStand] WHERE [RecNo]=@RecNo";
                        // The command uses the current RecNo without checking ExistsInDatabase.
                        SqlHelper.AddWithValue(cmd, "@RecNo", RecNo);

                        // PostDelete runs right after the result is recorded, before the object is
                        // reset, whether or not the database reported an error.
                        SqlResponse sqlResponse =  SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", sqlResponse);

                        // Post operations
                        PostDelete(ret);

                        if (!sqlResponse.IsError)
                        {
                            // On success, RecNo and the audit values are cleared in both copies,
                            // which turns the object back into an insert candidate. The other
                            // column values stay, so a later Save would insert them as a new row
                            // with a new RecNo.
                            this.RecNo = this._recNo = default;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                // The exception is recorded under "Delete" and the object is left unchanged, since
                // the reset happens only after a successful result.
                ret.AddResult("Delete", x);
            }
            return ret;
        }

        /// <summary>Returns the string representation of JNStand.</summary>
        /// <returns>The string representation of JNStand.</returns>
        public override string ToString()
        {
            // Always the class name, with no column values.
            return "JNStand";
        }

        /// <summary>Returns true if the given object is equal to this JNStand.</summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if they are equal, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality rests on RecNo alone. Any two JNStand objects not yet saved (both RecNo 0)
            // are equal, and an object of a derived type with the same RecNo also counts as equal.
            return obj != null && obj is JNStand && ((JNStand)obj).RecNo == this.RecNo;
        }

        /// <summary>Returns the hash code for JNStand.</summary>
        /// <returns>The hash code for JNStand.</returns>
        public override int GetHashCode()
        {
            // Hashes RecNo to match Equals. A successful insert or Delete changes RecNo and so
            // changes the hash, so an object kept in a hash-based collection across those calls is
            // no longer found under its old hash.
            return this.RecNo.GetHashCode();
        }

        /// <summary>Get the data validator for this JNStand.</summary>
        /// <returns>The data validator.</returns>
        public override Validation.IDataValidator GetDataValidator()
        {
            // A new validator is built on every call; Save and Delete each ask for one before
            // running any SQL.
            return new Validation.Common.JNStandValidator(this);
        }

        /// <summary>UnPost Batch journal Entries after the General Ledger has been posted</summary>
        /// <param name="KillDate">Date of Journal entries to be unposted</param>
        /// <param name="NewDate">Revert posted entries to incomplete jn data</param>
        public static void UnPostBatchEntries(Date KillDate, Date NewDate)
        {
            // Unlike the other database methods, this one has no try/catch, so errors reach the
            // caller. The first statement takes PostType 1 rows last posted on KillDate and lowers
            // PostedCount by one. SQL Server evaluates every SET expression against the row's old
            // values, so the CASE sees the count before the decrement. A row with PostedCount 3
            // ends at 2 with LastPostedDate set to NewDate; a row with PostedCount 1 ends at 0
            // with LastPostedDate cleared to empty text.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The three updates (frequency entries, then the debit and the credit side of amount
                // entries) go to the database as one batch.
                cmd.CommandText = "Update dbo.JNStand Set LastPostedDate = Case When PostedCount = 1 Then '' Else @NewDate End , PostedCount = PostedCount -1 Where PostType = 1 AND LastPostedDate = @KillDate";
                // The second statement takes PostType 2 rows last posted on KillDate whose debit
                // control amount, rounded to two places, is not zero, and removes the last debit
                // posting from the running total. With TotalPostedAmtDebit 300 and
                // LastPostedAmtDebit 100, the total becomes 200, LastPostedAmtDebit becomes the
                // row's Debit and the date becomes NewDate. With 100 and 100 the remainder is 0,
                // so the total and LastPostedAmtDebit become 0 and the date is cleared.
                cmd.CommandText += "; Update dbo.JNStand Set LastPostedDate = Case When Round(TotalPostedAmtDebit - LastPostedAmtDebit,2) = 0 Then '' Else @NewDate End, LastPostedAmtDebit = Case When Round(TotalPostedAmtDebit - LastPostedAmtDebit,2) = 0  Then 0 Else Debit End, TotalPostedAmtDebit = Round(TotalPostedAmtDebit - LastPostedAmtDebit,2) Where PostType =2 AND LastPostedDate = @KillDate AND Round(ControlPostAmtDebit,2) <> 0";
                // The credit statement mirrors the debit one and runs after it. A row whose debit
                // side was just moved off KillDate no longer matches LastPostedDate = @KillDate
                // here unless NewDate equals KillDate, so its credit side stays as it was.
                cmd.CommandText += "; Update dbo.JNStand Set LastPostedDate = Case When Round(TotalPostedAmtCredit - LastPostedAmtCredit,2) = 0 Then '' Else @NewDate End, LastPostedAmtCredit = Case When Round(TotalPostedAmtCredit - LastPostedAmtCredit,2)  = 0 Then 0  ELse Credit End, TotalPostedAmtCredit = Round(TotalPostedAmtCredit - LastPostedAmtCredit,2) where PostType = 2 AND LastPostedDate = @KillDate And Round(ControlPostAmtCredit,2) <> 0";
                SqlHelper.AddWithValue(cmd, "@NewDate", NewDate);
                SqlHelper.AddWithValue(cmd, "@KillDate", KillDate);
                cmd.ExecuteNonQuery();
            }
        }

        #region "Logger"
        /// <summary>
        /// One NLog logger for the class, named after its full type name; each catch block in the
        /// class writes its exception here.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(JNStand).FullName);
        #endregion

        #region "Column Names"
        /// <summary>The real table name that represents JNStand.</summary>
        public static readonly string TABLE = "JNStand";

        /// <summary>The real column name for RecNo.</summary>
        public static readonly string CN_RecNo = "RecNo";
        /// <summary>The real column name for Act_Code.</summary>
        public static readonly string CN_Act_Code = "Act_Code";
        /// <summary>The real column name for Act_Name.</summary>
        public static readonly string CN_Act_Name = "Act_Name";
        /// <summary>The real column name for Sub_Act.</summary>
        public static readonly string CN_Sub_Act = "Sub_Act";
        /// <summary>The real column name for Debit.</summary>
        public static readonly string CN_Debit = "Debit";
        /// <summary>The real column name for Credit.</summary>
        public static readonly string CN_Credit = "Credit";
        /// <summary>The real column name for Description.</summary>
        public static readonly string CN_Description = "Description";
        /// <summary>The real column name for Op_ID.</summary>
        public static readonly string CN_Op_ID = "Op_ID";
        /// <summary>The real column name for Trans_Date.</summary>
        public static readonly string CN_Trans_Date = "Trans_Date";
        /// <summary>The real column name for Comment.</summary>
        public static readonly string CN_Comment = "Comment";
        /// <summary>The real column name for Store_Loc.</summary>
        public static readonly string CN_Store_Loc = "Store_Loc";
        /// <summary>The real column name for RecOrder.</summary>
        public static readonly string CN_RecOrder = "RecOrder";
        /// <summary>The real column name for PostType.</summary>
        public static readonly string CN_PostType = "PostType";
        /// <summary>The real column name for ControlPostAmtDebit.</summary>
        public static readonly string CN_ControlPostAmtDebit = "ControlPostAmtDebit";
        /// <summary>The real column name for ControlPostAmtCredit.</summary>
        public static readonly string CN_ControlPostAmtCredit = "ControlPostAmtCredit";
        /// <summary>The real column name for LastPostedAmtDebit.</summary>
        public static readonly string CN_LastPostedAmtDebit = "LastPostedAmtDebit";
        /// <summary>The real column name for LastPostedAmtCredit.</summary>
        public static readonly string CN_LastPostedAmtCredit = "LastPostedAmtCredit";
        /// <summary>The real column name for TotalPostedAmtDebit.</summary>
        public static readonly string CN_TotalPostedAmtDebit = "TotalPostedAmtDebit";
        /// <summary>The real column name for TotalPostedAmtCredit.</summary>
        public static readonly string CN_TotalPostedAmtCredit = "TotalPostedAmtCredit";
        /// <summary>The real column name for PostFreq.</summary>
        public static readonly string CN_PostFreq = "PostFreq";
        /// <summary>The real column name for PostedCount.</summary>
        public static readonly string CN_PostedCount = "PostedCount";
        /// <summary>The real column name for LastPostedDate.</summary>
        public static readonly string CN_LastPostedDate = "LastPostedDate";
        /// <summary>The real column name for StartDate.</summary>
        public static readonly string CN_StartDate = "StartDate";
        /// <summary>The real column name for InsertedBy.</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>The real column name for InsertedDateTime.</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>The real column name for LastChangedBy.</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>The real column name for LastChangedDateTime.</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region "Column Sizes"
        /// <summary>The ACT_CODE column size.</summary>
        public static readonly int ACT_CODE_SIZE = 6;
        /// <summary>The ACT_NAME column size.</summary>
        public static readonly int ACT_NAME_SIZE = 30;
        /// <summary>The DESCRIPTION column size.</summary>
        public static readonly int DESCRIPTION_SIZE = 20;
        /// <summary>The OP_ID column size.</summary>
        public static readonly int OP_ID_SIZE = 3;
        /// <summary>The TRANS_DATE column size.</summary>
        public static readonly int TRANS_DATE_SIZE = 9;
        /// <summary>The COMMENT column size.</summary>
        public static readonly int COMMENT_SIZE = 75;
        /// <summary>The LASTPOSTEDDATE column size.</summary>
        public static readonly int LASTPOSTEDDATE_SIZE = 8;
        /// <summary>The STARTDATE column size.</summary>
        public static readonly int STARTDATE_SIZE = 8;
        /// <summary>The INSERTEDBY column size.</summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>The LASTCHANGEDBY column size.</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region "Base Query"
        /// <summary>The base query for JNStand.</summary>
        internal static String BASE_QUERY = "SELECT [JNStand].[RecNo],[JNStand].[Act_Code],[JNStand].[Act_Name],[JNStand].[Sub_Act],[JNStand].[Debit],[JNStand].[Credit],[JNStand].[Description],[JNStand].[Op_ID],[JNStand].[Trans_Date],[JNStand].[Comment],[JNStand].[Store_Loc],[JNStand].[RecOrder],[JNStand].[PostType],[JNStand].[ControlPostAmtDebit],[JNStand].[ControlPostAmtCredit],[JNStand].[LastPostedAmtDebit],[JNStand].[LastPostedAmtCredit],[JNStand].[TotalPostedAmtDebit],[JNStand].[TotalPostedAmtCredit],[JNStand].[PostFreq],[JNStand].[PostedCount],[JNStand].[LastPostedDate],[JNStand].[StartDate],[JNStand].[InsertedBy],[JNStand].[InsertedDateTime],[JNStand].[LastChangedBy],[JNStand].[LastChangedDateTime] FROM [dbo].[JNStand] WITH(NOLOCK) ";
        #endregion
    }
}
