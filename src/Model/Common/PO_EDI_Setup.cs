/*
 * Maps one row of the PO_EDI_Setup table to an object and back. BASE_QUERY selects 44 columns, and
 * Init copies each one by ordinal into both a property and a private field; Query, Get, List and
 * Refresh all reach that path. The private fields keep the values as last loaded, while the
 * properties hold what callers change. Save compares the two and, on update, writes only the
 * changed columns. For an object whose key is still zero it inserts every column, then calls
 * Refresh so both copies match again. Delete removes the row by key and zeroes the key and audit
 * values, so the same object can be saved again as a new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A store's purchase-order EDI settings: its own, bill-to and ship-to addresses, carrier defaults
    /// and the dates sent with an order.
    /// </summary>
    public class PO_EDI_Setup : AbstractModel
    {
        /// <summary>
        /// Shared by Save, Refresh, Query and Delete, whose catch blocks log the exception here
        /// instead of letting it reach the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PO_EDI_Setup).FullName);

        /// <summary>
        /// Used as DefaultFriendlyName; the SQL text in this class writes the table name out as
        /// [dbo].[PO_EDI_Setup] and does not read this value.
        /// </summary>
        public static readonly string TABLE = "PO_EDI_Setup";
        /// <summary>
        /// The column-name constants are not used by the SQL built in this class, which spells
        /// every column out, so renaming a constant changes no query here.
        /// </summary>
        public static readonly string CN_SQL_SeqNum = "SQL_SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_Store_Name = "Store_Name";
        public static readonly string CN_Store_Address_1 = "Store_Address_1";
        public static readonly string CN_Store_Address_2 = "Store_Address_2";
        public static readonly string CN_Store_City = "Store_City";
        public static readonly string CN_Store_State = "Store_State";
        public static readonly string CN_Store_Zip = "Store_Zip";
        public static readonly string CN_Store_Telephone = "Store_Telephone";
        public static readonly string CN_Store_Fax = "Store_Fax";
        public static readonly string CN_BillTo_Name = "BillTo_Name";
        public static readonly string CN_BillTo_Address_1 = "BillTo_Address_1";
        public static readonly string CN_BillTo_Address_2 = "BillTo_Address_2";
        public static readonly string CN_BillTo_City = "BillTo_City";
        public static readonly string CN_BillTo_State = "BillTo_State";
        public static readonly string CN_BillTo_Zip = "BillTo_Zip";
        public static readonly string CN_Class_of_Contract = "Class_of_Contract";
        public static readonly string CN_SCAC_Code_Default = "SCAC_Code_Default";
        public static readonly string CN_Ship_Via_Default = "Ship_Via_Default";
        public static readonly string CN_ShipTo_Name = "ShipTo_Name";
        public static readonly string CN_ShipTo_Address_1 = "ShipTo_Address_1";
        public static readonly string CN_ShipTo_Address_2 = "ShipTo_Address_2";
        public static readonly string CN_ShipTo_City = "ShipTo_City";
        public static readonly string CN_ShipTo_State = "ShipTo_State";
        public static readonly string CN_ShipTo_Zip = "ShipTo_Zip";
        public static readonly string CN_FOB_Ship_Point = "FOB_Ship_Point";
        public static readonly string CN_Min_Length = "Min_Length";
        public static readonly string CN_Max_Length = "Max_Length";
        public static readonly string CN_SCAC_Code = "SCAC_Code";
        public static readonly string CN_Ship_Line_Via = "Ship_Line_Via";
        public static readonly string CN_Ship_Date_Req = "Ship_Date_Req";
        public static readonly string CN_Ship_Date_Mand = "Ship_Date_Mand";
        public static readonly string CN_Ship_Not_Before = "Ship_Not_Before";
        public static readonly string CN_Delivery_Date = "Delivery_Date";
        public static readonly string CN_Cancel_Date = "Cancel_Date";
        public static readonly string CN_Duns_Number = "Duns_Number";
        public static readonly string CN_ID_Qualifier = "ID_Qualifier";
        public static readonly string CN_Sender_ID = "Sender_ID";
        public static readonly string CN_ShipTo_FileCode = "ShipTo_FileCode";
        public static readonly string CN_Extra = "Extra";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each size is passed as the VarChar parameter length in both the insert and the update
        /// path, so a column whose width changes needs its constant changed to match.
        /// </summary>
        public static readonly int STORE_NAME_SIZE = 50;
        public static readonly int STORE_ADDRESS_1_SIZE = 30;
        public static readonly int STORE_ADDRESS_2_SIZE = 30;
        public static readonly int STORE_CITY_SIZE = 30;
        public static readonly int STORE_STATE_SIZE = 5;
        public static readonly int STORE_ZIP_SIZE = 10;
        public static readonly int STORE_TELEPHONE_SIZE = 14;
        public static readonly int STORE_FAX_SIZE = 14;
        public static readonly int BILLTO_NAME_SIZE = 50;
        public static readonly int BILLTO_ADDRESS_1_SIZE = 30;
        public static readonly int BILLTO_ADDRESS_2_SIZE = 30;
        public static readonly int BILLTO_CITY_SIZE = 30;
        public static readonly int BILLTO_STATE_SIZE = 5;
        public static readonly int BILLTO_ZIP_SIZE = 10;
        public static readonly int CLASS_OF_CONTRACT_SIZE = 50;
        public static readonly int SCAC_CODE_DEFAULT_SIZE = 50;
        public static readonly int SHIP_VIA_DEFAULT_SIZE = 50;
        public static readonly int SHIPTO_NAME_SIZE = 50;
        public static readonly int SHIPTO_ADDRESS_1_SIZE = 30;
        public static readonly int SHIPTO_ADDRESS_2_SIZE = 30;
        public static readonly int SHIPTO_CITY_SIZE = 30;
        public static readonly int SHIPTO_STATE_SIZE = 5;
        public static readonly int SHIPTO_ZIP_SIZE = 10;
        public static readonly int FOB_SHIP_POINT_SIZE = 50;
        public static readonly int MIN_LENGTH_SIZE = 50;
        public static readonly int MAX_LENGTH_SIZE = 50;
        public static readonly int SCAC_CODE_SIZE = 50;
        public static readonly int SHIP_LINE_VIA_SIZE = 50;
        public static readonly int DUNS_NUMBER_SIZE = 50;
        public static readonly int ID_QUALIFIER_SIZE = 50;
        public static readonly int SENDER_ID_SIZE = 50;
        public static readonly int EXTRA_SIZE = 50;
        /// <summary>
        /// The two audit-name sizes are declared but no parameter in this class uses them, since
        /// Save never writes the audit columns.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The underscore fields are the snapshot of the row as last loaded. Save compares each
        /// property with its field to decide which columns an update sets, and only the
        /// constructor, Init and Delete write to them.
        /// </summary>
        private int _sQL_SeqNum;
        private int _store;
        private string _store_Name;
        private string _store_Address_1;
        private string _store_Address_2;
        private string _store_City;
        private string _store_State;
        private string _store_Zip;
        private string _store_Telephone;
        private string _store_Fax;
        private string _billTo_Name;
        private string _billTo_Address_1;
        private string _billTo_Address_2;
        private string _billTo_City;
        private string _billTo_State;
        private string _billTo_Zip;
        private string _class_of_Contract;
        private string _sCAC_Code_Default;
        private string _ship_Via_Default;
        private string _shipTo_Name;
        private string _shipTo_Address_1;
        private string _shipTo_Address_2;
        private string _shipTo_City;
        private string _shipTo_State;
        private string _shipTo_Zip;
        private string _fOB_Ship_Point;
        private string _min_Length;
        private string _max_Length;
        private string _sCAC_Code;
        private string _ship_Line_Via;
        /// <summary>
        /// These five are plain integers read with GetInt32 and written as int parameters; no date
        /// conversion happens in this class.
        /// </summary>
        private int _ship_Date_Req;
        private int _ship_Date_Mand;
        private int _ship_Not_Before;
        private int _delivery_Date;
        private int _cancel_Date;
        private string _duns_Number;
        private string _iD_Qualifier;
        private string _sender_ID;
        /// <summary>
        /// Read with GetByte, which requires the column to arrive as a byte value; any other column
        /// type makes the read throw.
        /// </summary>
        private byte _shipTo_FileCode;
        private string _extra;
        private string _insertedBy;
        /// <summary>
        /// The two DateTime snapshots are nullable because their columns are read through
        /// SqlHelper.GetNullableDate. LastChangedDateTime drives the concurrency check in the
        /// update's WHERE clause.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new validator is built on each call and bound to this object, so Save and Delete
        /// always validate the current property values.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new PO_EDI_SetupValidator(this);
        }

        /// <summary>
        /// Sets every property and its snapshot field to the same default, so a fresh object starts
        /// with no pending changes. Strings start as "" rather than null, which keeps the !=
        /// comparisons in Save and the calls to EvalSqlString working on non-null text.
        /// AddOnInit(true) runs last, after all defaults are in place.
        /// </summary>
        public PO_EDI_Setup()
        {
            SQL_SeqNum = _sQL_SeqNum = 0;
            Store = _store = 0;
            Store_Name = _store_Name = "";
            Store_Address_1 = _store_Address_1 = "";
            Store_Address_2 = _store_Address_2 = "";
            Store_City = _store_City = "";
            Store_State = _store_State = "";
            Store_Zip = _store_Zip = "";
            Store_Telephone = _store_Telephone = "";
            Store_Fax = _store_Fax = "";
            BillTo_Name = _billTo_Name = "";
            BillTo_Address_1 = _billTo_Address_1 = "";
            BillTo_Address_2 = _billTo_Address_2 = "";
            BillTo_City = _billTo_City = "";
            BillTo_State = _billTo_State = "";
            BillTo_Zip = _billTo_Zip = "";
            Class_of_Contract = _class_of_Contract = "";
            SCAC_Code_Default = _sCAC_Code_Default = "";
            Ship_Via_Default = _ship_Via_Default = "";
            ShipTo_Name = _shipTo_Name = "";
            ShipTo_Address_1 = _shipTo_Address_1 = "";
            ShipTo_Address_2 = _shipTo_Address_2 = "";
            ShipTo_City = _shipTo_City = "";
            ShipTo_State = _shipTo_State = "";
            ShipTo_Zip = _shipTo_Zip = "";
            FOB_Ship_Point = _fOB_Ship_Point = "";
            Min_Length = _min_Length = "";
            Max_Length = _max_Length = "";
            SCAC_Code = _sCAC_Code = "";
            Ship_Line_Via = _ship_Line_Via = "";
            Ship_Date_Req = _ship_Date_Req = 0;
            Ship_Date_Mand = _ship_Date_Mand = 0;
            Ship_Not_Before = _ship_Not_Before = 0;
            Delivery_Date = _delivery_Date = 0;
            Cancel_Date = _cancel_Date = 0;
            Duns_Number = _duns_Number = "";
            ID_Qualifier = _iD_Qualifier = "";
            Sender_ID = _sender_ID = "";
            ShipTo_FileCode = _shipTo_FileCode = 0;
            Extra = _extra = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Chaining to this() means the defaults and AddOnInit(true) run first. Init then
        /// overwrites everything from the current reader row, and AddOnInit(false) follows, so a
        /// loaded object passes through AddOnInit twice.
        /// </summary>
        internal PO_EDI_Setup(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads the reader's current row by ordinal and sets each property and its snapshot
        /// together, which clears any pending changes. Both the row constructor and Refresh rely on
        /// this reset. GetInt32 and GetString throw on a database NULL, so only ordinals 41 and 43
        /// may hold NULL here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key; each ordinal below must match the column position in
            // BASE_QUERY.
            SQL_SeqNum = _sQL_SeqNum = rs.GetInt32(0);
            Store = _store = rs.GetInt32(1);
            // Every string column passes through Utilities.EvalStringIgnoreTab before being
            // stored, and the same result goes to both copies, so property and snapshot start
            // equal.
            Store_Name = _store_Name = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Store_Address_1 = _store_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Store_Address_2 = _store_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Store_City = _store_City = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Store_State = _store_State = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Store_Zip = _store_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Store_Telephone = _store_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Store_Fax = _store_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            BillTo_Name = _billTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            BillTo_Address_1 = _billTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            BillTo_Address_2 = _billTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            BillTo_City = _billTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            BillTo_State = _billTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            BillTo_Zip = _billTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Class_of_Contract = _class_of_Contract = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            SCAC_Code_Default = _sCAC_Code_Default = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Ship_Via_Default = _ship_Via_Default = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            ShipTo_Name = _shipTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            ShipTo_Address_1 = _shipTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            ShipTo_Address_2 = _shipTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            ShipTo_City = _shipTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            ShipTo_State = _shipTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            ShipTo_Zip = _shipTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            FOB_Ship_Point = _fOB_Ship_Point = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Min_Length = _min_Length = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Max_Length = _max_Length = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            SCAC_Code = _sCAC_Code = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Ship_Line_Via = _ship_Line_Via = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Ship_Date_Req = _ship_Date_Req = rs.GetInt32(30);
            Ship_Date_Mand = _ship_Date_Mand = rs.GetInt32(31);
            Ship_Not_Before = _ship_Not_Before = rs.GetInt32(32);
            Delivery_Date = _delivery_Date = rs.GetInt32(33);
            Cancel_Date = _cancel_Date = rs.GetInt32(34);
            Duns_Number = _duns_Number = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            ID_Qualifier = _iD_Qualifier = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            Sender_ID = _sender_ID = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            // Ordinal 38 is the only byte column and must stay paired with the byte field and
            // property.
            ShipTo_FileCode = _shipTo_FileCode = rs.GetByte(38);
            Extra = _extra = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            // The two audit timestamps are the only columns read through GetNullableDate, so a
            // NULL there becomes a null DateTime instead of an exception.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 41);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 43);
        }

        /// <summary>
        /// The key can be set only inside the assembly. Save assigns it from the insert identity,
        /// and Delete resets it to zero.
        /// </summary>
        public int SQL_SeqNum { get; internal set; }
        public int Store { get; set; }
        public string Store_Name { get; set; }
        public string Store_Address_1 { get; set; }
        public string Store_Address_2 { get; set; }
        public string Store_City { get; set; }
        public string Store_State { get; set; }
        public string Store_Zip { get; set; }
        public string Store_Telephone { get; set; }
        public string Store_Fax { get; set; }
        public string BillTo_Name { get; set; }
        public string BillTo_Address_1 { get; set; }
        public string BillTo_Address_2 { get; set; }
        public string BillTo_City { get; set; }
        public string BillTo_State { get; set; }
        public string BillTo_Zip { get; set; }
        public string Class_of_Contract { get; set; }
        public string SCAC_Code_Default { get; set; }
        public string Ship_Via_Default { get; set; }
        public string ShipTo_Name { get; set; }
        public string ShipTo_Address_1 { get; set; }
        public string ShipTo_Address_2 { get; set; }
        public string ShipTo_City { get; set; }
        public string ShipTo_State { get; set; }
        public string ShipTo_Zip { get; set; }
        public string FOB_Ship_Point { get; set; }
        public string Min_Length { get; set; }
        public string Max_Length { get; set; }
        public string SCAC_Code { get; set; }
        public string Ship_Line_Via { get; set; }
        public int Ship_Date_Req { get; set; }
        public int Ship_Date_Mand { get; set; }
        public int Ship_Not_Before { get; set; }
        public int Delivery_Date { get; set; }
        public int Cancel_Date { get; set; }
        public string Duns_Number { get; set; }
        public string ID_Qualifier { get; set; }
        public string Sender_ID { get; set; }
        public byte ShipTo_FileCode { get; set; }
        public string Extra { get; set; }
        /// <summary>
        /// The audit values have internal setters and are never sent by Save; they change only
        /// through Init, on load or Refresh, and through the reset in Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A key of zero marks an object that has not been inserted. Save uses this to choose
        /// between update and insert, and Delete sets the key back to zero.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SQL_SeqNum != 0; }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase, so a zero key means the next Save inserts.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, for example "0" for an object not yet saved.
            get { return SQL_SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here, before PreSave runs, from whether the key is non-zero.
            // A PreSave that changed the key would not change the operation recorded in the
            // response.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command object collects all parameters for this save and is disposed at the
                // end of the block.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so any property it changes is both validated
                    // and included in the change comparison below.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // With skipValidation false, the validator's result is stored on the
                        // response, and a failing result stops the write through the IsError check
                        // below.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When validation failed, no SQL runs and PostSave is not called; the response
                    // carries only the validation result.
                    if (!ores.IsError)
                    {
                        // Stays null on an update where no column changed, which skips both
                        // AddResult and Refresh below.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and its parameter. For
                            // example, if only Store and Extra changed, set ends as
                            // ",[Store]=@Store,[Extra]=@Extra", and Substring(1) below drops the
                            // leading comma.
                            string set = "";
                            // Integer and byte columns are compared by value and sent without a
                            // size.
                            if (Store != _store) { set += ",[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", Store); }
                            // String != compares contents, so setting a property to the same text
                            // it was loaded with is not a change and writes nothing.
                            if (Store_Name != _store_Name) { set += ",[Store_Name]=@Store_Name"; SqlHelper.AddWithValue(cmd, "@Store_Name", SqlDbType.VarChar, STORE_NAME_SIZE, EvalSqlString(false, true, Store_Name)); }
                            if (Store_Address_1 != _store_Address_1) { set += ",[Store_Address_1]=@Store_Address_1"; SqlHelper.AddWithValue(cmd, "@Store_Address_1", SqlDbType.VarChar, STORE_ADDRESS_1_SIZE, EvalSqlString(false, true, Store_Address_1)); }
                            if (Store_Address_2 != _store_Address_2) { set += ",[Store_Address_2]=@Store_Address_2"; SqlHelper.AddWithValue(cmd, "@Store_Address_2", SqlDbType.VarChar, STORE_ADDRESS_2_SIZE, EvalSqlString(false, true, Store_Address_2)); }
                            if (Store_City != _store_City) { set += ",[Store_City]=@Store_City"; SqlHelper.AddWithValue(cmd, "@Store_City", SqlDbType.VarChar, STORE_CITY_SIZE, EvalSqlString(false, true, Store_City)); }
                            if (Store_State != _store_State) { set += ",[Store_State]=@Store_State"; SqlHelper.AddWithValue(cmd, "@Store_State", SqlDbType.VarChar, STORE_STATE_SIZE, EvalSqlString(false, true, Store_State)); }
                            if (Store_Zip != _store_Zip) { set += ",[Store_Zip]=@Store_Zip"; SqlHelper.AddWithValue(cmd, "@Store_Zip", SqlDbType.VarChar, STORE_ZIP_SIZE, EvalSqlString(false, true, Store_Zip)); }
                            if (Store_Telephone != _store_Telephone) { set += ",[Store_Telephone]=@Store_Telephone"; SqlHelper.AddWithValue(cmd, "@Store_Telephone", SqlDbType.VarChar, STORE_TELEPHONE_SIZE, EvalSqlString(false, true, Store_Telephone)); }
                            if (Store_Fax != _store_Fax) { set += ",[Store_Fax]=@Store_Fax"; SqlHelper.AddWithValue(cmd, "@Store_Fax", SqlDbType.VarChar, STORE_FAX_SIZE, EvalSqlString(false, true, Store_Fax)); }
                            if (BillTo_Name != _billTo_Name) { set += ",[BillTo_Name]=@BillTo_Name"; SqlHelper.AddWithValue(cmd, "@BillTo_Name", SqlDbType.VarChar, BILLTO_NAME_SIZE, EvalSqlString(false, true, BillTo_Name)); }
                            if (BillTo_Address_1 != _billTo_Address_1) { set += ",[BillTo_Address_1]=@BillTo_Address_1"; SqlHelper.AddWithValue(cmd, "@BillTo_Address_1", SqlDbType.VarChar, BILLTO_ADDRESS_1_SIZE, EvalSqlString(false, true, BillTo_Address_1)); }
                            if (BillTo_Address_2 != _billTo_Address_2) { set += ",[BillTo_Address_2]=@BillTo_Address_2"; SqlHelper.AddWithValue(cmd, "@BillTo_Address_2", SqlDbType.VarChar, BILLTO_ADDRESS_2_SIZE, EvalSqlString(false, true, BillTo_Address_2)); }
                            if (BillTo_City != _billTo_City) { set += ",[BillTo_City]=@BillTo_City"; SqlHelper.AddWithValue(cmd, "@BillTo_City", SqlDbType.VarChar, BILLTO_CITY_SIZE, EvalSqlString(false, true, BillTo_City)); }
                            if (BillTo_State != _billTo_State) { set += ",[BillTo_State]=@BillTo_State"; SqlHelper.AddWithValue(cmd, "@BillTo_State", SqlDbType.VarChar, BILLTO_STATE_SIZE, EvalSqlString(false, true, BillTo_State)); }
                            if (BillTo_Zip != _billTo_Zip) { set += ",[BillTo_Zip]=@BillTo_Zip"; SqlHelper.AddWithValue(cmd, "@BillTo_Zip", SqlDbType.VarChar, BILLTO_ZIP_SIZE, EvalSqlString(false, true, BillTo_Zip)); }
                            if (Class_of_Contract != _class_of_Contract) { set += ",[Class_of_Contract]=@Class_of_Contract"; SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract)); }
                            if (SCAC_Code_Default != _sCAC_Code_Default) { set += ",[SCAC_Code_Default]=@SCAC_Code_Default"; SqlHelper.AddWithValue(cmd, "@SCAC_Code_Default", SqlDbType.VarChar, SCAC_CODE_DEFAULT_SIZE, EvalSqlString(false, true, SCAC_Code_Default)); }
                            if (Ship_Via_Default != _ship_Via_Default) { set += ",[Ship_Via_Default]=@Ship_Via_Default"; SqlHelper.AddWithValue(cmd, "@Ship_Via_Default", SqlDbType.VarChar, SHIP_VIA_DEFAULT_SIZE, EvalSqlString(false, true, Ship_Via_Default)); }
                            if (ShipTo_Name != _shipTo_Name) { set += ",[ShipTo_Name]=@ShipTo_Name"; SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.VarChar, SHIPTO_NAME_SIZE, EvalSqlString(false, true, ShipTo_Name)); }
                            if (ShipTo_Address_1 != _shipTo_Address_1) { set += ",[ShipTo_Address_1]=@ShipTo_Address_1"; SqlHelper.AddWithValue(cmd, "@ShipTo_Address_1", SqlDbType.VarChar, SHIPTO_ADDRESS_1_SIZE, EvalSqlString(false, true, ShipTo_Address_1)); }
                            if (ShipTo_Address_2 != _shipTo_Address_2) { set += ",[ShipTo_Address_2]=@ShipTo_Address_2"; SqlHelper.AddWithValue(cmd, "@ShipTo_Address_2", SqlDbType.VarChar, SHIPTO_ADDRESS_2_SIZE, EvalSqlString(false, true, ShipTo_Address_2)); }
                            if (ShipTo_City != _shipTo_City) { set += ",[ShipTo_City]=@ShipTo_City"; SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.VarChar, SHIPTO_CITY_SIZE, EvalSqlString(false, true, ShipTo_City)); }
                            if (ShipTo_State != _shipTo_State) { set += ",[ShipTo_State]=@ShipTo_State"; SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.VarChar, SHIPTO_STATE_SIZE, EvalSqlString(false, true, ShipTo_State)); }
                            if (ShipTo_Zip != _shipTo_Zip) { set += ",[ShipTo_Zip]=@ShipTo_Zip"; SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.VarChar, SHIPTO_ZIP_SIZE, EvalSqlString(false, true, ShipTo_Zip)); }
                            if (FOB_Ship_Point != _fOB_Ship_Point) { set += ",[FOB_Ship_Point]=@FOB_Ship_Point"; SqlHelper.AddWithValue(cmd, "@FOB_Ship_Point", SqlDbType.VarChar, FOB_SHIP_POINT_SIZE, EvalSqlString(false, true, FOB_Ship_Point)); }
                            if (Min_Length != _min_Length) { set += ",[Min_Length]=@Min_Length"; SqlHelper.AddWithValue(cmd, "@Min_Length", SqlDbType.VarChar, MIN_LENGTH_SIZE, EvalSqlString(false, true, Min_Length)); }
                            if (Max_Length != _max_Length) { set += ",[Max_Length]=@Max_Length"; SqlHelper.AddWithValue(cmd, "@Max_Length", SqlDbType.VarChar, MAX_LENGTH_SIZE, EvalSqlString(false, true, Max_Length)); }
                            if (SCAC_Code != _sCAC_Code) { set += ",[SCAC_Code]=@SCAC_Code"; SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code)); }
                            if (Ship_Line_Via != _ship_Line_Via) { set += ",[Ship_Line_Via]=@Ship_Line_Via"; SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via)); }
                            // The five integer columns are sent as plain int parameters, with no
                            // size or string handling.
                            if (Ship_Date_Req != _ship_Date_Req) { set += ",[Ship_Date_Req]=@Ship_Date_Req"; SqlHelper.AddWithValue(cmd, "@Ship_Date_Req", Ship_Date_Req); }
                            if (Ship_Date_Mand != _ship_Date_Mand) { set += ",[Ship_Date_Mand]=@Ship_Date_Mand"; SqlHelper.AddWithValue(cmd, "@Ship_Date_Mand", Ship_Date_Mand); }
                            if (Ship_Not_Before != _ship_Not_Before) { set += ",[Ship_Not_Before]=@Ship_Not_Before"; SqlHelper.AddWithValue(cmd, "@Ship_Not_Before", Ship_Not_Before); }
                            if (Delivery_Date != _delivery_Date) { set += ",[Delivery_Date]=@Delivery_Date"; SqlHelper.AddWithValue(cmd, "@Delivery_Date", Delivery_Date); }
                            if (Cancel_Date != _cancel_Date) { set += ",[Cancel_Date]=@Cancel_Date"; SqlHelper.AddWithValue(cmd, "@Cancel_Date", Cancel_Date); }
                            if (Duns_Number != _duns_Number) { set += ",[Duns_Number]=@Duns_Number"; SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number)); }
                            if (ID_Qualifier != _iD_Qualifier) { set += ",[ID_Qualifier]=@ID_Qualifier"; SqlHelper.AddWithValue(cmd, "@ID_Qualifier", SqlDbType.VarChar, ID_QUALIFIER_SIZE, EvalSqlString(false, true, ID_Qualifier)); }
                            if (Sender_ID != _sender_ID) { set += ",[Sender_ID]=@Sender_ID"; SqlHelper.AddWithValue(cmd, "@Sender_ID", SqlDbType.VarChar, SENDER_ID_SIZE, EvalSqlString(false, true, Sender_ID)); }
                            if (ShipTo_FileCode != _shipTo_FileCode) { set += ",[ShipTo_FileCode]=@ShipTo_FileCode"; SqlHelper.AddWithValue(cmd, "@ShipTo_FileCode", ShipTo_FileCode); }
                            if (Extra != _extra) { set += ",[Extra]=@Extra"; SqlHelper.AddWithValue(cmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra)); }
                            // An empty set means nothing changed since the last load, so no UPDATE
                            // is sent. PostSave still runs after this branch.
                            if (set.Length > 0)
                            {
                                // Matching on the LastChangedDateTime that was read with the row
                                // makes the update miss when the row has been saved since. For
                                // example, if loaded at 10:00 and another save set it to 10:05,
                                // the WHERE finds no row. A null value needs IS NULL, because =
                                // NULL matches nothing in SQL.
                                cmd.CommandText = "UPDATE [dbo].[PO_EDI_Setup] SET " + set.Substring(1) + " WHERE [SQL_SeqNum]=@SQL_SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // Parameters are bound by name, so adding the key and timestamp
                                // after the SET parameters does not affect the statement.
                                SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                                // The timestamp parameter is added only in the branch where the
                                // WHERE text refers to it.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The 1 passed here goes with a WHERE that names a single key.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The insert lists 39 columns, all but the key and the four audit
                            // columns. It sends every current property value whether or not it
                            // changed, so the snapshot fields play no part on this path.
                            cmd.CommandText = "INSERT INTO [dbo].[PO_EDI_Setup] ([Store],[Store_Name],[Store_Address_1],[Store_Address_2],[Store_City],[Store_State],[Store_Zip],[Store_Telephone],[Store_Fax],[BillTo_Name],[BillTo_Address_1],[BillTo_Address_2],[BillTo_City],[BillTo_State],[BillTo_Zip],[Class_of_Contract],[SCAC_Code_Default],[Ship_Via_Default],[ShipTo_Name],[ShipTo_Address_1],[ShipTo_Address_2],[ShipTo_City],[ShipTo_State],[ShipTo_Zip],[FOB_Ship_Point],[Min_Length],[Max_Length],[SCAC_Code],[Ship_Line_Via],[Ship_Date_Req],[Ship_Date_Mand],[Ship_Not_Before],[Delivery_Date],[Cancel_Date],[Duns_Number],[ID_Qualifier],[Sender_ID],[ShipTo_FileCode],[Extra]) VALUES (@Store,@Store_Name,@Store_Address_1,@Store_Address_2,@Store_City,@Store_State,@Store_Zip,@Store_Telephone,@Store_Fax,@BillTo_Name,@BillTo_Address_1,@BillTo_Address_2,@BillTo_City,@BillTo_State,@BillTo_Zip,@Class_of_Contract,@SCAC_Code_Default,@Ship_Via_Default,@ShipTo_Name,@ShipTo_Address_1,@ShipTo_Address_2,@ShipTo_City,@ShipTo_State,@ShipTo_Zip,@FOB_Ship_Point,@Min_Length,@Max_Length,@SCAC_Code,@Ship_Line_Via,@Ship_Date_Req,@Ship_Date_Mand,@Ship_Not_Before,@Delivery_Date,@Cancel_Date,@Duns_Number,@ID_Qualifier,@Sender_ID,@ShipTo_FileCode,@Extra)";
                            SqlHelper.AddWithValue(cmd, "@Store", Store);
                            SqlHelper.AddWithValue(cmd, "@Store_Name", SqlDbType.VarChar, STORE_NAME_SIZE, EvalSqlString(false, true, Store_Name));
                            SqlHelper.AddWithValue(cmd, "@Store_Address_1", SqlDbType.VarChar, STORE_ADDRESS_1_SIZE, EvalSqlString(false, true, Store_Address_1));
                            SqlHelper.AddWithValue(cmd, "@Store_Address_2", SqlDbType.VarChar, STORE_ADDRESS_2_SIZE, EvalSqlString(false, true, Store_Address_2));
                            SqlHelper.AddWithValue(cmd, "@Store_City", SqlDbType.VarChar, STORE_CITY_SIZE, EvalSqlString(false, true, Store_City));
                            SqlHelper.AddWithValue(cmd, "@Store_State", SqlDbType.VarChar, STORE_STATE_SIZE, EvalSqlString(false, true, Store_State));
                            SqlHelper.AddWithValue(cmd, "@Store_Zip", SqlDbType.VarChar, STORE_ZIP_SIZE, EvalSqlString(false, true, Store_Zip));
                            SqlHelper.AddWithValue(cmd, "@Store_Telephone", SqlDbType.VarChar, STORE_TELEPHONE_SIZE, EvalSqlString(false, true, Store_Telephone));
                            SqlHelper.AddWithValue(cmd, "@Store_Fax", SqlDbType.VarChar, STORE_FAX_SIZE, EvalSqlString(false, true, Store_Fax));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Name", SqlDbType.VarChar, BILLTO_NAME_SIZE, EvalSqlString(false, true, BillTo_Name));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Address_1", SqlDbType.VarChar, BILLTO_ADDRESS_1_SIZE, EvalSqlString(false, true, BillTo_Address_1));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Address_2", SqlDbType.VarChar, BILLTO_ADDRESS_2_SIZE, EvalSqlString(false, true, BillTo_Address_2));
                            SqlHelper.AddWithValue(cmd, "@BillTo_City", SqlDbType.VarChar, BILLTO_CITY_SIZE, EvalSqlString(false, true, BillTo_City));
                            SqlHelper.AddWithValue(cmd, "@BillTo_State", SqlDbType.VarChar, BILLTO_STATE_SIZE, EvalSqlString(false, true, BillTo_State));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Zip", SqlDbType.VarChar, BILLTO_ZIP_SIZE, EvalSqlString(false, true, BillTo_Zip));
                            SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract));
                            SqlHelper.AddWithValue(cmd, "@SCAC_Code_Default", SqlDbType.VarChar, SCAC_CODE_DEFAULT_SIZE, EvalSqlString(false, true, SCAC_Code_Default));
                            SqlHelper.AddWithValue(cmd, "@Ship_Via_Default", SqlDbType.VarChar, SHIP_VIA_DEFAULT_SIZE, EvalSqlString(false, true, Ship_Via_Default));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.VarChar, SHIPTO_NAME_SIZE, EvalSqlString(false, true, ShipTo_Name));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Address_1", SqlDbType.VarChar, SHIPTO_ADDRESS_1_SIZE, EvalSqlString(false, true, ShipTo_Address_1));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Address_2", SqlDbType.VarChar, SHIPTO_ADDRESS_2_SIZE, EvalSqlString(false, true, ShipTo_Address_2));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.VarChar, SHIPTO_CITY_SIZE, EvalSqlString(false, true, ShipTo_City));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.VarChar, SHIPTO_STATE_SIZE, EvalSqlString(false, true, ShipTo_State));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.VarChar, SHIPTO_ZIP_SIZE, EvalSqlString(false, true, ShipTo_Zip));
                            SqlHelper.AddWithValue(cmd, "@FOB_Ship_Point", SqlDbType.VarChar, FOB_SHIP_POINT_SIZE, EvalSqlString(false, true, FOB_Ship_Point));
                            SqlHelper.AddWithValue(cmd, "@Min_Length", SqlDbType.VarChar, MIN_LENGTH_SIZE, EvalSqlString(false, true, Min_Length));
                            SqlHelper.AddWithValue(cmd, "@Max_Length", SqlDbType.VarChar, MAX_LENGTH_SIZE, EvalSqlString(false, true, Max_Length));
                            SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code));
                            SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via));
                            SqlHelper.AddWithValue(cmd, "@Ship_Date_Req", Ship_Date_Req);
                            SqlHelper.AddWithValue(cmd, "@Ship_Date_Mand", Ship_Date_Mand);
                            SqlHelper.AddWithValue(cmd, "@Ship_Not_Before", Ship_Not_Before);
                            SqlHelper.AddWithValue(cmd, "@Delivery_Date", Delivery_Date);
                            SqlHelper.AddWithValue(cmd, "@Cancel_Date", Cancel_Date);
                            SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number));
                            SqlHelper.AddWithValue(cmd, "@ID_Qualifier", SqlDbType.VarChar, ID_QUALIFIER_SIZE, EvalSqlString(false, true, ID_Qualifier));
                            SqlHelper.AddWithValue(cmd, "@Sender_ID", SqlDbType.VarChar, SENDER_ID_SIZE, EvalSqlString(false, true, Sender_ID));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_FileCode", ShipTo_FileCode);
                            SqlHelper.AddWithValue(cmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
                            // The helper returns the new identity value in res, which becomes the
                            // key on success.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Only the property is set here; Refresh below reloads the row by
                                // this key and Init then sets the snapshot key and all other
                                // snapshots.
                                SQL_SeqNum = res.Identity;
                            }
                        }
                        // res is null only when an update found nothing to change.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading after a successful write pulls in the values the
                                // database holds, including the audit columns that Save never
                                // sends. It also resets every snapshot, so a second Save with no
                                // further edits writes nothing.
                                Refresh();
                            }
                        }
                        // Runs whenever validation passed, even if the write reported an error or
                        // no update was needed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any step inside the try is logged and returned in the response
                // instead of being thrown to the caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only when a row with the current key was found and loaded. When no row is
        /// found, or the query throws, every property and snapshot keeps its value and false is
        /// returned.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after the FROM clause, so the WHERE can be
                    // appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SQL_SeqNum]=@SQL_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The key selects at most one row, so only the first read is used.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller sees just the false result.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static PO_EDI_Setup Get(int sQL_SeqNum)
        {
            // The key becomes parameter @P0 through Query, and FirstOrDefault turns an empty list
            // into null.
            return Query(BASE_QUERY + "WHERE [SQL_SeqNum]=@P0", sQL_SeqNum).FirstOrDefault();
        }

        public static List<PO_EDI_Setup> List()
        {
            // Returns every row in the table, ordered by the Store column, with no filter.
            return Query(BASE_QUERY + "ORDER BY [Store]");
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<PO_EDI_Setup> Query(string sql, params object[] values)
        {
            // The list is created before the try, so the method returns a list even when the
            // command or the reader fails.
            List<PO_EDI_Setup> list = new List<PO_EDI_Setup>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values are bound by position, so the first value is @P0, the second @P1, and
                    // the SQL text must use those names.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, so every object
                            // returned starts with no pending changes. An exception here ends the
                            // loop through the catch below, and rows added before it stay in the
                            // returned list.
                            list.Add(new PO_EDI_Setup(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validates with the Delete operation unless skipValidation is set, then deletes by the
        /// current key alone. Unlike an update, there is no timestamp check.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Deletes by key only. A row changed by another save since this object was
                        // loaded is still removed.
                        cmd.CommandText = "DELETE FROM [dbo].[PO_EDI_Setup] WHERE [SQL_SeqNum]=@SQL_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the reset below, whether or not the delete
                        // succeeded, so it still sees the old key and audit values.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SQL_SeqNum = _sQL_SeqNum = 0;
                            // The other properties and their snapshots are kept, so a later Save
                            // inserts the same settings as a new row.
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
                // As in Save, an exception is logged and added to the response, and the object's
                // key is left as it was.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Returns the same text for every instance; DefaultFriendlyIdentity gives the key when
            // an object must be told apart.
            return "PO_EDI_Setup";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two keys as boxed integers, so two objects
            // loaded from the same row are equal.
            return obj is PO_EDI_Setup && Equals(((PO_EDI_Setup)obj).SQL_SeqNum, SQL_SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing the key alone. The hash therefore changes when Save
            // assigns a key or Delete resets it, so an object used as a hash key across those
            // calls will not be found again.
            return SQL_SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[PO_EDI_Setup].[SQL_SeqNum]," + //0
            "[PO_EDI_Setup].[Store]," + //1
            "[PO_EDI_Setup].[Store_Name]," + //2
            "[PO_EDI_Setup].[Store_Address_1]," + //3
            "[PO_EDI_Setup].[Store_Address_2]," + //4
            "[PO_EDI_Setup].[Store_City]," + //5
            "[PO_EDI_Setup].[Store_State]," + //6
            "[PO_EDI_Setup].[Store_Zip]," + //7
            "[PO_EDI_Setup].[Store_Telephone]," + //8
            "[PO_EDI_Setup].[Store_Fax]," + //9
            "[PO_EDI_Setup].[BillTo_Name]," + //10
            "[PO_EDI_Setup].[BillTo_Address_1]," + //11
            "[PO_EDI_Setup].[BillTo_Address_2]," + //12
            "[PO_EDI_Setup].[BillTo_City]," + //13
            "[PO_EDI_Setup].[BillTo_State]," + //14
            "[PO_EDI_Setup].[BillTo_Zip]," + //15
            "[PO_EDI_Setup].[Class_of_Contract]," + //16
            "[PO_EDI_Setup].[SCAC_Code_Default]," + //17
            "[PO_EDI_Setup].[Ship_Via_Default]," + //18
            "[PO_EDI_Setup].[ShipTo_Name]," + //19
            "[PO_EDI_Setup].[ShipTo_Address_1]," + //20
            "[PO_EDI_Setup].[ShipTo_Address_2]," + //21
            "[PO_EDI_Setup].[ShipTo_City]," + //22
            "[PO_EDI_Setup].[ShipTo_State]," + //23
            "[PO_EDI_Setup].[ShipTo_Zip]," + //24
            "[PO_EDI_Setup].[FOB_Ship_Point]," + //25
            "[PO_EDI_Setup].[Min_Length]," + //26
            "[PO_EDI_Setup].[Max_Length]," + //27
            "[PO_EDI_Setup].[SCAC_Code]," + //28
            "[PO_EDI_Setup].[Ship_Line_Via]," + //29
            "[PO_EDI_Setup].[Ship_Date_Req]," + //30
            "[PO_EDI_Setup].[Ship_Date_Mand]," + //31
            "[PO_EDI_Setup].[Ship_Not_Before]," + //32
            "[PO_EDI_Setup].[Delivery_Date]," + //33
            "[PO_EDI_Setup].[Cancel_Date]," + //34
            "[PO_EDI_Setup].[Duns_Number]," + //35
            "[PO_EDI_Setup].[ID_Qualifier]," + //36
            "[PO_EDI_Setup].[Sender_ID]," + //37
            "[PO_EDI_Setup].[ShipTo_FileCode]," + //38
            "[PO_EDI_Setup].[Extra]," + //39
            "[PO_EDI_Setup].[InsertedBy]," + //40
            "[PO_EDI_Setup].[InsertedDateTime]," + //41
            "[PO_EDI_Setup].[LastChangedBy]," + //42
            "[PO_EDI_Setup].[LastChangedDateTime] " + //43
            "FROM [dbo].[PO_EDI_Setup] WITH(NOLOCK) ";
    }
}
