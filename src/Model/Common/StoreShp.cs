/*
 * Maps one row of the dbo.StoreShp table to an object and loads, inserts, updates and deletes it
 * through parameterized SQL commands. Each column is held twice: a public property holds the
 * working value and a private field holds the value last read or copied in. Save compares the two
 * to decide which columns an UPDATE sets, and Refresh rewrites both after a successful write. A
 * SeqNum of zero marks a record not yet in the table, so Save inserts it and takes the new
 * identity as SeqNum; a nonzero SeqNum means update, guarded by the stored LastChangedDateTime.
 * The static Get and GetForStoreCode methods build instances from BASE_QUERY rows, which Init
 * reads by column position. Database failures in the getters, Refresh, Save and Delete are logged
 * and reported as null, false, an empty list or an error entry rather than thrown.
 */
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
    /// Equality, hashing and the insert-or-update choice all depend on SeqNum alone, so a SeqNum of
    /// 0 means the record has not been written to the table.
    /// </summary>
    public class StoreShp : AbstractModel
    {
        /// <summary>
        /// These private fields are the snapshot of each column as last read from the table or
        /// copied in; the matching public properties hold the working values. Save's UPDATE writes
        /// only the columns where the two differ, and ResetFromCached copies the snapshot back.
        /// These fields should change only through construction, Init, Refresh or Delete, never
        /// through ordinary edits.
        /// </summary>
        private string _shipToName;
        private string _shipToAddr1;
        private string _shipToAddr2;
        private string _shipToCity;
        private string _shipToState;
        private string _shipToZip;
        private string _shipToCounty;
        private string _shipToContact;
        private string _shipToTelephone;
        private string _shipToFax;
        private string _shipToModem;
        private string _shipToEmail;
        private string _shipToEmail2;
        private string _storeEmail;
        private string _storeEmail2;
        private string _shipToComments;
        private string _storeDUNS;
        private string _xtra1;
        private int _store_Code;
        private string _insertedBy;
        /// <summary>
        /// The snapshot dates are nullable: null for a new or deleted record, or whatever
        /// SqlHelper.GetNullableDate returns for the stored column.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Snapshot of the identity key. It stays 0 until Init loads a row or a copy with
        /// clearPrimaryKey false sets it, and Delete puts it back to 0.
        /// </summary>
        private int _seqNum;

        /// <summary>
        /// Gives every column a default in both the snapshot field and the property: empty strings,
        /// 0 for ints and null for dates. Because the two sides start out equal, an update would
        /// see only the properties a caller changes afterwards.
        /// </summary>
        public StoreShp() : base()
        {
            {
                this._shipToName = "";
                this.ShipToName = this._shipToName;
            }

            {
                this._shipToAddr1 = "";
                this.ShipToAddr1 = this._shipToAddr1;
            }

            {
                this._shipToAddr2 = "";
                this.ShipToAddr2 = this._shipToAddr2;
            }

            {
                this._shipToCity = "";
                this.ShipToCity = this._shipToCity;
            }

            {
                this._shipToState = "";
                this.ShipToState = this._shipToState;
            }

            {
                this._shipToZip = "";
                this.ShipToZip = this._shipToZip;
            }

            {
                this._shipToCounty = "";
                this.ShipToCounty = this._shipToCounty;
            }

            {
                this._shipToContact = "";
                this.ShipToContact = this._shipToContact;
            }

            {
                this._shipToTelephone = "";
                this.ShipToTelephone = this._shipToTelephone;
            }

            {
                this._shipToFax = "";
                this.ShipToFax = this._shipToFax;
            }

            {
                this._shipToModem = "";
                this.ShipToModem = this._shipToModem;
            }

            {
                this._shipToEmail = "";
                this.ShipToEmail = this._shipToEmail;
            }

            {
                this._shipToEmail2 = "";
                this.ShipToEmail2 = this._shipToEmail2;
            }

            {
                this._storeEmail = "";
                this.StoreEmail = this._storeEmail;
            }

            {
                this._storeEmail2 = "";
                this.StoreEmail2 = this._storeEmail2;
            }

            {
                this._shipToComments = "";
                this.ShipToComments = this._shipToComments;
            }

            {
                this._storeDUNS = "";
                this.StoreDUNS = this._storeDUNS;
            }

            {
                this._xtra1 = "";
                this.Xtra1 = this._xtra1;
            }

            {
                this._store_Code = 0;
                this.Store_Code = this._store_Code;
            }

            {
                this._insertedBy = "";
                this.InsertedBy = this._insertedBy;
            }

            {
                // Dates start as null, which Save's update path turns into an IS NULL test on
                // LastChangedDateTime.
                this._insertedDateTime = null;
                this.InsertedDateTime = this._insertedDateTime;
            }

            {
                this._lastChangedBy = "";
                this.LastChangedBy = this._lastChangedBy;
            }

            {
                this._lastChangedDateTime = null;
                this.LastChangedDateTime = this._lastChangedDateTime;
            }

            {
                // SeqNum 0 makes ExistsInDatabase false, so a fresh instance is inserted on its
                // first Save.
                this._seqNum = 0;
                this.SeqNum = this._seqNum;
            }

            // AddOnInit runs only after every default is in place. This constructor passes true;
            // the other constructors and Merge pass false.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. this() runs first, so every column has its default before any value is
        /// copied from the source.
        /// </summary>
        public StoreShp(StoreShp storeshp, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() untouched and skips the second
            // AddOnInit call, so only AddOnInit(true) has run.
            if (storeshp != null)
            {
                {
                    // Each value goes into both the property and the snapshot, so the copy starts
                    // with nothing pending for an update. The audit columns are copied as well.
                    this.ShipToName = this._shipToName = storeshp.ShipToName;
                    this.ShipToAddr1 = this._shipToAddr1 = storeshp.ShipToAddr1;
                    this.ShipToAddr2 = this._shipToAddr2 = storeshp.ShipToAddr2;
                    this.ShipToCity = this._shipToCity = storeshp.ShipToCity;
                    this.ShipToState = this._shipToState = storeshp.ShipToState;
                    this.ShipToZip = this._shipToZip = storeshp.ShipToZip;
                    this.ShipToCounty = this._shipToCounty = storeshp.ShipToCounty;
                    this.ShipToContact = this._shipToContact = storeshp.ShipToContact;
                    this.ShipToTelephone = this._shipToTelephone = storeshp.ShipToTelephone;
                    this.ShipToFax = this._shipToFax = storeshp.ShipToFax;
                    this.ShipToModem = this._shipToModem = storeshp.ShipToModem;
                    this.ShipToEmail = this._shipToEmail = storeshp.ShipToEmail;
                    this.ShipToEmail2 = this._shipToEmail2 = storeshp.ShipToEmail2;
                    this.StoreEmail = this._storeEmail = storeshp.StoreEmail;
                    this.StoreEmail2 = this._storeEmail2 = storeshp.StoreEmail2;
                    this.ShipToComments = this._shipToComments = storeshp.ShipToComments;
                    this.StoreDUNS = this._storeDUNS = storeshp.StoreDUNS;
                    this.Xtra1 = this._xtra1 = storeshp.Xtra1;
                    this.Store_Code = this._store_Code = storeshp.Store_Code;
                    this.InsertedBy = this._insertedBy = storeshp.InsertedBy;
                    this.InsertedDateTime = this._insertedDateTime = storeshp.InsertedDateTime;
                    this.LastChangedBy = this._lastChangedBy = storeshp.LastChangedBy;
                    this.LastChangedDateTime = this._lastChangedDateTime = storeshp.LastChangedDateTime;
                    // With the default clearPrimaryKey true, SeqNum stays 0 and a later Save
                    // inserts a new row holding the copied data. Passing false makes the copy
                    // point at the source's row, so Save updates that row.
                    if (!clearPrimaryKey)
                    {
                        this.SeqNum = this._seqNum = storeshp.SeqNum;
                    }
                }

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the row the reader is on. The caller must already have called
        /// Read and selected the columns in BASE_QUERY order. this() sets the defaults, then Init
        /// overwrites all of them.
        /// </summary>
        internal StoreShp(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads the current row by ordinal, so ordinals 0 to 23 must match the column order of
        /// BASE_QUERY exactly; adding or moving a column means changing both. Each value lands in
        /// the property and the snapshot together, which clears any pending edits. The string
        /// columns and the two ints are read with GetString and GetInt32, which throw on a database
        /// NULL, so those columns are expected to be non-NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Every string column passes through Utilities.EvalStringIgnoreTab before it is
            // stored.
            this.ShipToName = this._shipToName = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            this.ShipToAddr1 = this._shipToAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.ShipToAddr2 = this._shipToAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.ShipToCity = this._shipToCity = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.ShipToState = this._shipToState = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.ShipToZip = this._shipToZip = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.ShipToCounty = this._shipToCounty = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.ShipToContact = this._shipToContact = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.ShipToTelephone = this._shipToTelephone = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.ShipToFax = this._shipToFax = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.ShipToModem = this._shipToModem = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.ShipToEmail = this._shipToEmail = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.ShipToEmail2 = this._shipToEmail2 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.StoreEmail = this._storeEmail = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.StoreEmail2 = this._storeEmail2 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.ShipToComments = this._shipToComments = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            this.StoreDUNS = this._storeDUNS = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.Xtra1 = this._xtra1 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            // Store_Code (ordinal 18) and SeqNum (ordinal 23) are read as 32-bit ints, matching
            // the int properties.
            this.Store_Code = this._store_Code = rs.GetInt32(18);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            // The two date columns, ordinals 20 and 22, go through SqlHelper.GetNullableDate so
            // they can come back as null.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
            this.SeqNum = this._seqNum = rs.GetInt32(23);
        }

        /// <summary>
        /// Copies the source's current values into this instance's properties only and leaves the
        /// snapshot fields alone. Any copied value that differs from this record's snapshot
        /// therefore becomes a pending change for the next Save. SeqNum is not copied, so the
        /// merged data is written to this instance's own row. LastChangedDateTime is copied too and
        /// feeds the update's WHERE test, so merging from a record loaded at another time changes
        /// which row version the update expects. A null source copies nothing, but AddOnInit(false)
        /// still runs.
        /// </summary>
        public void Merge(StoreShp storeshp)
        {
            if (storeshp != null)
            {
                this.ShipToName = storeshp.ShipToName;
                this.ShipToAddr1 = storeshp.ShipToAddr1;
                this.ShipToAddr2 = storeshp.ShipToAddr2;
                this.ShipToCity = storeshp.ShipToCity;
                this.ShipToState = storeshp.ShipToState;
                this.ShipToZip = storeshp.ShipToZip;
                this.ShipToCounty = storeshp.ShipToCounty;
                this.ShipToContact = storeshp.ShipToContact;
                this.ShipToTelephone = storeshp.ShipToTelephone;
                this.ShipToFax = storeshp.ShipToFax;
                this.ShipToModem = storeshp.ShipToModem;
                this.ShipToEmail = storeshp.ShipToEmail;
                this.ShipToEmail2 = storeshp.ShipToEmail2;
                this.StoreEmail = storeshp.StoreEmail;
                this.StoreEmail2 = storeshp.StoreEmail2;
                this.ShipToComments = storeshp.ShipToComments;
                this.StoreDUNS = storeshp.StoreDUNS;
                this.Xtra1 = storeshp.Xtra1;
                this.Store_Code = storeshp.Store_Code;
                this.InsertedBy = storeshp.InsertedBy;
                this.InsertedDateTime = storeshp.InsertedDateTime;
                this.LastChangedBy = storeshp.LastChangedBy;
                this.LastChangedDateTime = storeshp.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// The working values that callers edit. They are plain auto-properties with no checks;
        /// Save compares each one with its snapshot field to find changes.
        /// </summary>
        public string ShipToName { get; set; }

        public string ShipToAddr1 { get; set; }

        public string ShipToAddr2 { get; set; }

        public string ShipToCity { get; set; }

        public string ShipToState { get; set; }

        public string ShipToZip { get; set; }

        public string ShipToCounty { get; set; }

        public string ShipToContact { get; set; }

        public string ShipToTelephone { get; set; }

        public string ShipToFax { get; set; }

        public string ShipToModem { get; set; }

        public string ShipToEmail { get; set; }

        public string ShipToEmail2 { get; set; }

        public string StoreEmail { get; set; }

        public string StoreEmail2 { get; set; }

        public string ShipToComments { get; set; }

        public string StoreDUNS { get; set; }

        public string Xtra1 { get; set; }

        /// <summary>
        /// Save compares this as an int and passes it to the parameter without a type or size.
        /// </summary>
        public int Store_Code { get; set; }

        /// <summary>
        /// The audit columns and SeqNum have internal setters, so code outside this assembly can
        /// only read them. Save never writes the audit columns to the table; their stored values
        /// come back through Refresh after a successful write.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public int SeqNum { get; internal set; }

        /// <summary>
        /// A record counts as stored exactly when SeqNum is nonzero, so this test relies on no
        /// stored row having SeqNum 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (SeqNum != 0);
            }
        }

        /// <summary>
        /// Inverse of ExistsInDatabase; Save makes the same test to choose between INSERT and
        /// UPDATE.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return (!ExistsInDatabase);
            }
        }

        /// <summary>
        /// Shows the key as text, so an unsaved record reports "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns the table name constant for every instance.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return StoreShp.TABLE;
            }
        }

        /// <summary>
        /// Writes the record and returns an OperationResponseList describing the outcome. Both
        /// paths run PreSave, then validation unless skipValidation is true. When the list already
        /// reports an error, no SQL runs and PostSave is skipped. On success Refresh reloads the
        /// row so the snapshot, SeqNum and audit columns match the table. Any exception is logged
        /// and added to the list, and every path returns a non-null list.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator dataValidator = null;
            try
            {
                // DbLogon.SqlCommand supplies the command, and the using block disposes it
                // whichever path runs.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // This is an update
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is both validated
                        // and included in the changed-column test below.
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation check
                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // orl.IsError may already be true from PreSave or validation; then no SQL
                        // is built or run.
                        if (!orl.IsError)
                        {
                            // build the update statement
                            bool first = true;
                            // changed records whether any column needs writing. first controls the
                            // comma, so the SET list never starts with one.
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[StoreShp] SET ";
                            // String != compares values, so setting a property to an equal string
                            // does not count as a change.
                            if (this.ShipToName != this._shipToName)
                            {
                                // The first changed column is appended with no comma and later
                                // ones with a leading comma. For example, if only ShipToCity and
                                // ShipToZip differ from their snapshots, the text becomes UPDATE
                                // [dbo].[StoreShp] SET
                                // [ShipToCity]=@ShipToCity,[ShipToZip]=@ShipToZip, followed by the
                                // WHERE clause added below.
                                cmd.CommandText += (first ? "" : ",") + "[ShipToName]=@ShipToName";
                                SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, this.ShipToName));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToAddr1 != this._shipToAddr1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToAddr1]=@ShipToAddr1";
                                SqlHelper.AddWithValue(cmd, "@ShipToAddr1", SqlDbType.VarChar, SHIPTOADDR1_SIZE, EvalSqlString(false, true, this.ShipToAddr1));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToAddr2 != this._shipToAddr2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToAddr2]=@ShipToAddr2";
                                SqlHelper.AddWithValue(cmd, "@ShipToAddr2", SqlDbType.VarChar, SHIPTOADDR2_SIZE, EvalSqlString(false, true, this.ShipToAddr2));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToCity != this._shipToCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToCity]=@ShipToCity";
                                SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, this.ShipToCity));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToState != this._shipToState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToState]=@ShipToState";
                                SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, this.ShipToState));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToZip != this._shipToZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToZip]=@ShipToZip";
                                SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, this.ShipToZip));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToCounty != this._shipToCounty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToCounty]=@ShipToCounty";
                                SqlHelper.AddWithValue(cmd, "@ShipToCounty", SqlDbType.VarChar, SHIPTOCOUNTY_SIZE, EvalSqlString(false, true, this.ShipToCounty));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToContact != this._shipToContact)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToContact]=@ShipToContact";
                                // ShipToContact is sent as fixed-length Char with a literal size
                                // of 20, as are ShipToComments (50), StoreDUNS (9) and Xtra1 (80).
                                // No _SIZE constant exists for these, so a size change must be
                                // made here and in the insert path alike.
                                SqlHelper.AddWithValue(cmd, "@ShipToContact", SqlDbType.Char, 20, EvalSqlString(false, true, this.ShipToContact));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToTelephone != this._shipToTelephone)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToTelephone]=@ShipToTelephone";
                                SqlHelper.AddWithValue(cmd, "@ShipToTelephone", SqlDbType.VarChar, SHIPTOTELEPHONE_SIZE, EvalSqlString(false, true, this.ShipToTelephone));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToFax != this._shipToFax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToFax]=@ShipToFax";
                                SqlHelper.AddWithValue(cmd, "@ShipToFax", SqlDbType.VarChar, SHIPTOFAX_SIZE, EvalSqlString(false, true, this.ShipToFax));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToModem != this._shipToModem)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToModem]=@ShipToModem";
                                SqlHelper.AddWithValue(cmd, "@ShipToModem", SqlDbType.VarChar, SHIPTOMODEM_SIZE, EvalSqlString(false, true, this.ShipToModem));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToEmail != this._shipToEmail)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToEmail]=@ShipToEmail";
                                SqlHelper.AddWithValue(cmd, "@ShipToEmail", SqlDbType.VarChar, SHIPTOEMAIL_SIZE, EvalSqlString(false, true, this.ShipToEmail));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToEmail2 != this._shipToEmail2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToEmail2]=@ShipToEmail2";
                                SqlHelper.AddWithValue(cmd, "@ShipToEmail2", SqlDbType.VarChar, SHIPTOEMAIL2_SIZE, EvalSqlString(false, true, this.ShipToEmail2));
                                changed = true;
                                first = false;
                            }
                            if (this.StoreEmail != this._storeEmail)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StoreEmail]=@StoreEmail";
                                SqlHelper.AddWithValue(cmd, "@StoreEmail", SqlDbType.VarChar, STOREEMAIL_SIZE, EvalSqlString(false, true, this.StoreEmail));
                                changed = true;
                                first = false;
                            }
                            if (this.StoreEmail2 != this._storeEmail2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StoreEmail2]=@StoreEmail2";
                                SqlHelper.AddWithValue(cmd, "@StoreEmail2", SqlDbType.VarChar, STOREEMAIL2_SIZE, EvalSqlString(false, true, this.StoreEmail2));
                                changed = true;
                                first = false;
                            }
                            if (this.ShipToComments != this._shipToComments)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToComments]=@ShipToComments";
                                SqlHelper.AddWithValue(cmd, "@ShipToComments", SqlDbType.Char, 50, EvalSqlString(false, true, this.ShipToComments));
                                changed = true;
                                first = false;
                            }
                            if (this.StoreDUNS != this._storeDUNS)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StoreDUNS]=@StoreDUNS";
                                SqlHelper.AddWithValue(cmd, "@StoreDUNS", SqlDbType.Char, 9, EvalSqlString(false, true, this.StoreDUNS));
                                changed = true;
                                first = false;
                            }
                            if (this.Xtra1 != this._xtra1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Xtra1]=@Xtra1";
                                SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.Char, 80, EvalSqlString(false, true, this.Xtra1));
                                changed = true;
                                first = false;
                            }
                            if (this.Store_Code != this._store_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
                                // Store_Code goes through the AddWithValue overload that takes no
                                // type or size.
                                SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
                                changed = true;
                                first = false;
                            }

                            // finish the update statement
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The WHERE clause is appended even when no column changed, but in
                            // that case the command is never executed.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // Optimistic concurrency: the update matches the row only if its
                            // stored LastChangedDateTime still equals this instance's value, so a
                            // row changed elsewhere since it was loaded is not overwritten. A null
                            // value needs IS NULL, because = NULL never matches in SQL. The
                            // trailing space after @SeqNum separates the AND.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // Execute the update statement
                            if (changed)
                            {
                                // This runs only when at least one column differs. When nothing
                                // differs, no "Save" result is added and no Refresh happens, yet
                                // PostSave still runs below.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh rereads the row so the snapshot matches what was
                                    // written and the audit columns pick up the values the table
                                    // now holds. A failed Refresh only returns false, which Save
                                    // does not check.
                                    Refresh();
                                }
                            }

                            // PostSave runs after any passing validation, whether the update
                            // succeeded, failed or was skipped because nothing changed.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // This is an Insert
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert path mirrors the update path: PreSave, optional validation,
                        // then SQL only if the list holds no error.
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation check
                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // Build an Insert statement
                            cmd.CommandText = "INSERT INTO [dbo].[StoreShp] ([ShipToName],[ShipToAddr1],[ShipToAddr2],[ShipToCity],[ShipToState],[ShipToZip],[ShipToCounty],[ShipToContact],[ShipToTelephone],[ShipToFax],[ShipToModem],[ShipToEmail],[ShipToEmail2],[StoreEmail],[StoreEmail2],[ShipToComments],[StoreDUNS],[Xtra1],[Store_Code]) VALUES (@ShipToName,@ShipToAddr1,@ShipToAddr2,@ShipToCity,@ShipToState,@ShipToZip,@ShipToCounty,@ShipToContact,@ShipToTelephone,@ShipToFax,@ShipToModem,@ShipToEmail,@ShipToEmail2,@StoreEmail,@StoreEmail2,@ShipToComments,@StoreDUNS,@Xtra1,@Store_Code)";
                            // All 19 data columns are sent whatever has changed. SeqNum and the
                            // audit columns are left out of the INSERT, so their values come from
                            // the table and are read back by Refresh.
                            SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, this.ShipToName));
                            SqlHelper.AddWithValue(cmd, "@ShipToAddr1", SqlDbType.VarChar, SHIPTOADDR1_SIZE, EvalSqlString(false, true, this.ShipToAddr1));
                            SqlHelper.AddWithValue(cmd, "@ShipToAddr2", SqlDbType.VarChar, SHIPTOADDR2_SIZE, EvalSqlString(false, true, this.ShipToAddr2));
                            SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, this.ShipToCity));
                            SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, this.ShipToState));
                            SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, this.ShipToZip));
                            SqlHelper.AddWithValue(cmd, "@ShipToCounty", SqlDbType.VarChar, SHIPTOCOUNTY_SIZE, EvalSqlString(false, true, this.ShipToCounty));
                            SqlHelper.AddWithValue(cmd, "@ShipToContact", SqlDbType.Char, 20, EvalSqlString(false, true, this.ShipToContact));
                            SqlHelper.AddWithValue(cmd, "@ShipToTelephone", SqlDbType.VarChar, SHIPTOTELEPHONE_SIZE, EvalSqlString(false, true, this.ShipToTelephone));
                            SqlHelper.AddWithValue(cmd, "@ShipToFax", SqlDbType.VarChar, SHIPTOFAX_SIZE, EvalSqlString(false, true, this.ShipToFax));
                            SqlHelper.AddWithValue(cmd, "@ShipToModem", SqlDbType.VarChar, SHIPTOMODEM_SIZE, EvalSqlString(false, true, this.ShipToModem));
                            SqlHelper.AddWithValue(cmd, "@ShipToEmail", SqlDbType.VarChar, SHIPTOEMAIL_SIZE, EvalSqlString(false, true, this.ShipToEmail));
                            SqlHelper.AddWithValue(cmd, "@ShipToEmail2", SqlDbType.VarChar, SHIPTOEMAIL2_SIZE, EvalSqlString(false, true, this.ShipToEmail2));
                            SqlHelper.AddWithValue(cmd, "@StoreEmail", SqlDbType.VarChar, STOREEMAIL_SIZE, EvalSqlString(false, true, this.StoreEmail));
                            SqlHelper.AddWithValue(cmd, "@StoreEmail2", SqlDbType.VarChar, STOREEMAIL2_SIZE, EvalSqlString(false, true, this.StoreEmail2));
                            SqlHelper.AddWithValue(cmd, "@ShipToComments", SqlDbType.Char, 50, EvalSqlString(false, true, this.ShipToComments));
                            SqlHelper.AddWithValue(cmd, "@StoreDUNS", SqlDbType.Char, 9, EvalSqlString(false, true, this.StoreDUNS));
                            SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.Char, 80, EvalSqlString(false, true, this.Xtra1));
                            SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);

                            // Execute the Insert statement
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // The result is recorded under "Save" whether or not it reports an
                            // error.
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // The new identity becomes SeqNum before Refresh, because Refresh
                                // looks the row up by SeqNum; Init then also sets the snapshot
                                // _seqNum. If Refresh fails, the SeqNum property is still set, so
                                // the next Save updates the row rather than inserting again.
                                this.SeqNum = sr.Identity;
                                Refresh();
                            }

                            // PostSave runs here after the insert, whether or not the insert
                            // succeeded.
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from any step, including creating the command, end up here. If orl
                // was not yet created, one is built now, and ExistsInDatabase is read at this
                // point to choose Update or Insert.
                LOG.Error(e);
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }

            return orl;
        }

        /// <summary>
        /// Rereads this record's row by SeqNum and overwrites every property and snapshot field
        /// through Init, discarding unsaved edits. Returns false when no row matches, such as for
        /// SeqNum 0 or a deleted row, leaving the instance unchanged. It also returns false when an
        /// exception is caught and logged.
        /// </summary>
        public override bool Refresh()
        {
            bool returnValue = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so appending WHERE forms valid SQL. It reads
                    // WITH(NOLOCK), so it can see changes from transactions not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Loads one record by key. It returns null both when no row matches and when an error is
        /// logged, so callers cannot tell the two apart from the result.
        /// </summary>
        public static StoreShp Get(int SeqNum)
        {
            StoreShp returnValue = null;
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
                            returnValue = new StoreShp(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnValue = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Loads every record whose SeqNum is in the list, in the order the database returns them;
        /// keys with no row are simply absent. SqlHelper.AddSqlInClause builds the condition text
        /// that follows WHERE. On any exception the rows read so far are dropped and an empty list
        /// is returned.
        /// </summary>
        public static List<StoreShp> Get(List<int> SeqNum)
        {
            List<StoreShp> returnValue = new List<StoreShp>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new StoreShp(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnValue = new List<StoreShp>();
            }

            return returnValue;
        }

        /// <summary>
        /// Copies every snapshot field back into its property, undoing edits made since the last
        /// load, copy or Refresh. This includes changes to SeqNum, to the audit properties and to
        /// values brought in by Merge.
        /// </summary>
        public void ResetFromCached()
        {
            this.ShipToName = _shipToName;
            this.ShipToAddr1 = _shipToAddr1;
            this.ShipToAddr2 = _shipToAddr2;
            this.ShipToCity = _shipToCity;
            this.ShipToState = _shipToState;
            this.ShipToZip = _shipToZip;
            this.ShipToCounty = _shipToCounty;
            this.ShipToContact = _shipToContact;
            this.ShipToTelephone = _shipToTelephone;
            this.ShipToFax = _shipToFax;
            this.ShipToModem = _shipToModem;
            this.ShipToEmail = _shipToEmail;
            this.ShipToEmail2 = _shipToEmail2;
            this.StoreEmail = _storeEmail;
            this.StoreEmail2 = _storeEmail2;
            this.ShipToComments = _shipToComments;
            this.StoreDUNS = _storeDUNS;
            this.Xtra1 = _xtra1;
            this.Store_Code = _store_Code;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            this.SeqNum = _seqNum;
        }

        /// <summary>
        /// Deletes the row with this SeqNum after optional validation. Unlike Save it calls no
        /// PreSave, and the DELETE matches on SeqNum alone, without a LastChangedDateTime test.
        /// PostDelete runs whenever the statement was attempted, even when the result reports an
        /// error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list is created before the try so the catch block can always add the exception
            // to it.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        // Validation check
                        dataValidator = GetDataValidator();
                        orl.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError)
                    {
                        // Build a Delete statement.
                        cmd.CommandText = "DELETE FROM [dbo].[StoreShp] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        // Execute the Delete statement
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);
                        PostDelete(orl);
                        if (!sr.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // snapshot, so ExistsInDatabase turns false. A later Save then inserts
                            // the retained data as a new row with a new SeqNum. The data columns
                            // and their snapshots are left as they were.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            {
                                this._insertedDateTime = null;
                                this.InsertedDateTime = this._insertedDateTime;
                            }

                            _lastChangedBy = LastChangedBy = "";
                            {
                                this._lastChangedDateTime = null;
                                this.LastChangedDateTime = this._lastChangedDateTime;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }

            return orl;
        }

        /// <summary>
        /// Always returns the type name, whatever the data.
        /// </summary>
        public override String ToString()
        {
            return "StoreShp";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other fields
        /// hold. Two unsaved records both have SeqNum 0 and so compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool returnValue = false;
            if (obj != null && obj is StoreShp && ((StoreShp)obj).SeqNum == SeqNum)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum. Because inserting or deleting changes SeqNum, an
        /// instance's hash code changes as well, so it should not sit in a hashed collection across
        /// those calls.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns the first row whose Store_Code matches. The query has no ORDER BY, so if several
        /// rows share the code, the database decides which one comes back. Null means either no
        /// match or a logged error.
        /// </summary>
        public static StoreShp GetForStoreCode(int Store_Code)
        {
            StoreShp returnValue = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Store_Code]=@Store_Code";
                    SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnValue = new StoreShp(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnValue = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns every row whose Store_Code is any of the given codes. On error it returns an
        /// empty list, as Get(List&lt;int&gt;) does.
        /// </summary>
        public static List<StoreShp> GetForStoreCode(List<int> Store_Code)
        {
            List<StoreShp> returnValue = new List<StoreShp>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Store_Code]", Store_Code);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new StoreShp(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnValue = new List<StoreShp>();
            }

            return returnValue;
        }

        /// <summary>
        /// NLog logger named after this type's full name. It is shared by all instances and used by
        /// every catch block.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(StoreShp).FullName);

        /// <summary>
        /// Shared SELECT used by Refresh and all the getters. Its 24 columns are in the exact order
        /// Init reads by ordinal, and the trailing space lets callers append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [StoreShp].[ShipToName],[StoreShp].[ShipToAddr1],[StoreShp].[ShipToAddr2],[StoreShp].[ShipToCity],[StoreShp].[ShipToState],[StoreShp].[ShipToZip],[StoreShp].[ShipToCounty],[StoreShp].[ShipToContact],[StoreShp].[ShipToTelephone],[StoreShp].[ShipToFax],[StoreShp].[ShipToModem],[StoreShp].[ShipToEmail],[StoreShp].[ShipToEmail2],[StoreShp].[StoreEmail],[StoreShp].[StoreEmail2],[StoreShp].[ShipToComments],[StoreShp].[StoreDUNS],[StoreShp].[Xtra1],[StoreShp].[Store_Code],[StoreShp].[InsertedBy],[StoreShp].[InsertedDateTime],[StoreShp].[LastChangedBy],[StoreShp].[LastChangedDateTime],[StoreShp].[SeqNum] FROM [dbo].[StoreShp] WITH(NOLOCK) ";

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "StoreShp";
        public static readonly String CN_ShipToName = "ShipToName";
        public static readonly int SHIPTONAME_SIZE = 30;
        public static readonly String CN_ShipToAddr1 = "ShipToAddr1";
        public static readonly int SHIPTOADDR1_SIZE = 30;
        public static readonly String CN_ShipToAddr2 = "ShipToAddr2";
        public static readonly int SHIPTOADDR2_SIZE = 30;
        public static readonly String CN_ShipToCity = "ShipToCity";
        public static readonly int SHIPTOCITY_SIZE = 30;
        public static readonly String CN_ShipToState = "ShipToState";
        public static readonly int SHIPTOSTATE_SIZE = 5;
        public static readonly String CN_ShipToZip = "ShipToZip";
        public static readonly int SHIPTOZIP_SIZE = 10;
        public static readonly String CN_ShipToCounty = "ShipToCounty";
        public static readonly int SHIPTOCOUNTY_SIZE = 30;
        public static readonly String CN_ShipToContact = "ShipToContact";
        public static readonly String CN_ShipToTelephone = "ShipToTelephone";
        public static readonly int SHIPTOTELEPHONE_SIZE = 12;
        public static readonly String CN_ShipToFax = "ShipToFax";
        public static readonly int SHIPTOFAX_SIZE = 12;
        public static readonly String CN_ShipToModem = "ShipToModem";
        public static readonly int SHIPTOMODEM_SIZE = 12;
        public static readonly String CN_ShipToEmail = "ShipToEmail";
        public static readonly int SHIPTOEMAIL_SIZE = 100;
        public static readonly String CN_ShipToEmail2 = "ShipToEmail2";
        public static readonly int SHIPTOEMAIL2_SIZE = 100;
        public static readonly String CN_StoreEmail = "StoreEmail";
        public static readonly int STOREEMAIL_SIZE = 100;
        public static readonly String CN_StoreEmail2 = "StoreEmail2";
        public static readonly int STOREEMAIL2_SIZE = 100;
        public static readonly String CN_ShipToComments = "ShipToComments";
        public static readonly String CN_StoreDUNS = "StoreDUNS";
        public static readonly String CN_Xtra1 = "Xtra1";
        public static readonly String CN_Store_Code = "Store_Code";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_SeqNum = "SeqNum";
    }
}
