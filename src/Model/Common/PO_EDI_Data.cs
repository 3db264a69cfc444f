/*
 * Maps one row of the PO_EDI_Data table to an object and back: rows are read through BASE_QUERY
 * and Init, written through Save, and removed through Delete. Every column has a public property
 * that holds the current value and a private underscore field that holds the value as last loaded.
 * The constructor and Init set both, and Save compares them so that an UPDATE sends only the
 * changed columns. SeqNum is the key: zero means the object has no row yet, so Save inserts it and
 * takes the new identity, while a nonzero key leads to an update guarded by LastChangedDateTime.
 * After a successful write the object reloads its own row through Refresh, and failures in Save,
 * Delete, Refresh and Query are logged and returned as error results, false or an empty list.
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
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one purchase-order EDI line record.
    /// </summary>
    public class PO_EDI_Data : AbstractModel
    {
        /// <summary>
        /// Logger named after the full type name; the catch blocks in Save, Refresh, Query and
        /// Delete write each caught exception here before turning it into a result or a default
        /// return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PO_EDI_Data).FullName);

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName. The SQL strings in this class spell
        /// the table out themselves as [dbo].[PO_EDI_Data], so changing this constant alone
        /// redirects none of the queries here.
        /// </summary>
        public static readonly string TABLE = "PO_EDI_Data";
        /// <summary>
        /// Column names as they appear in the table. The SQL text in Save, Delete and BASE_QUERY
        /// writes the same names literally instead of reading these constants, so a renamed column
        /// has to be changed in the SQL text as well as here.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PONum = "PONum";
        public static readonly string CN_POLine = "POLine";
        public static readonly string CN_Control_Number = "Control_Number";
        public static readonly string CN_Duns_Number = "Duns_Number";
        public static readonly string CN_AcctNum_with_Vendor = "AcctNum_with_Vendor";
        public static readonly string CN_Vendor_Num = "Vendor_Num";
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
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_Supplier_Add_1 = "Supplier_Add_1";
        public static readonly string CN_Supplier_Add_2 = "Supplier_Add_2";
        public static readonly string CN_Supplier_City = "Supplier_City";
        public static readonly string CN_Supplier_State = "Supplier_State";
        public static readonly string CN_Supplier_Zip = "Supplier_Zip";
        public static readonly string CN_Supplier_Telephone = "Supplier_Telephone";
        public static readonly string CN_Supplier_Fax = "Supplier_Fax";
        public static readonly string CN_Department_Number = "Department_Number";
        public static readonly string CN_Creation_Date = "Creation_Date";
        public static readonly string CN_PO_Date = "PO_Date";
        public static readonly string CN_Class_of_Contract = "Class_of_Contract";
        public static readonly string CN_Total_Lines_on_PO = "Total_Lines_on_PO";
        public static readonly string CN_ShipTo_Name = "ShipTo_Name";
        public static readonly string CN_ShipTo_Address_1 = "ShipTo_Address_1";
        public static readonly string CN_ShipTo_Address_2 = "ShipTo_Address_2";
        public static readonly string CN_ShipTo_City = "ShipTo_City";
        public static readonly string CN_ShipTo_State = "ShipTo_State";
        public static readonly string CN_ShipTo_Zip = "ShipTo_Zip";
        public static readonly string CN_FOB_Ship_Point = "FOB_Ship_Point";
        public static readonly string CN_SupStyleItem = "SupStyleItem";
        public static readonly string CN_SupStyleItemNum = "SupStyleItemNum";
        public static readonly string CN_SuppColorDesc = "SuppColorDesc";
        public static readonly string CN_SupColorDescNum = "SupColorDescNum";
        public static readonly string CN_PrivStyleItem = "PrivStyleItem";
        public static readonly string CN_PrivStyleItemNum = "PrivStyleItemNum";
        public static readonly string CN_PrivColorDesc = "PrivColorDesc";
        public static readonly string CN_PrivColorDescNum = "PrivColorDescNum";
        public static readonly string CN_RollNum = "RollNum";
        public static readonly string CN_DyeLot = "DyeLot";
        public static readonly string CN_UPC = "UPC";
        public static readonly string CN_Manufacturer = "Manufacturer";
        public static readonly string CN_Amt_Ordered = "Amt_Ordered";
        public static readonly string CN_Unit_Code = "Unit_Code";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Min_Length = "Min_Length";
        public static readonly string CN_Max_Length = "Max_Length";
        public static readonly string CN_Material_Type = "Material_Type";
        public static readonly string CN_Ordered_By = "Ordered_By";
        public static readonly string CN_Sidemark = "Sidemark";
        public static readonly string CN_Comments = "Comments";
        public static readonly string CN_Ship_Date_Req_Line = "Ship_Date_Req_Line";
        public static readonly string CN_Ship_Date_Mand_Line = "Ship_Date_Mand_Line";
        public static readonly string CN_Ship_Not_Before_Line = "Ship_Not_Before_Line";
        public static readonly string CN_Delivery_Date_Line = "Delivery_Date_Line";
        public static readonly string CN_Cancel_Date_Line = "Cancel_Date_Line";
        public static readonly string CN_Ship_Line_Complete = "Ship_Line_Complete";
        public static readonly string CN_SCAC_Code = "SCAC_Code";
        public static readonly string CN_Ship_Line_Via = "Ship_Line_Via";
        public static readonly string CN_Unit_Price = "Unit_Price";
        public static readonly string CN_Basis_of_Unit_Price = "Basis_of_Unit_Price";
        public static readonly string CN_PO_Sent_Date = "PO_Sent_Date";
        public static readonly string CN_PO_Ack_Date = "PO_Ack_Date";
        public static readonly string CN_PO_Ship_Date = "PO_Ship_Date";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Store_Code = "Store_Code";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths used as the parameter size whenever Save binds a text value as
        /// SqlDbType.VarChar. Each must stay in step with the width of its column in the table,
        /// since the same constant serves both the insert and the update path.
        /// </summary>
        public static readonly int PONUM_SIZE = 50;
        public static readonly int DUNS_NUMBER_SIZE = 50;
        public static readonly int ACCTNUM_WITH_VENDOR_SIZE = 50;
        public static readonly int VENDOR_NUM_SIZE = 50;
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
        public static readonly int SUPPLIER_SIZE = 50;
        public static readonly int SUPPLIER_ADD_1_SIZE = 50;
        public static readonly int SUPPLIER_ADD_2_SIZE = 50;
        public static readonly int SUPPLIER_CITY_SIZE = 30;
        public static readonly int SUPPLIER_STATE_SIZE = 5;
        public static readonly int SUPPLIER_ZIP_SIZE = 10;
        public static readonly int SUPPLIER_TELEPHONE_SIZE = 14;
        public static readonly int SUPPLIER_FAX_SIZE = 14;
        public static readonly int DEPARTMENT_NUMBER_SIZE = 50;
        public static readonly int CLASS_OF_CONTRACT_SIZE = 50;
        public static readonly int SHIPTO_NAME_SIZE = 50;
        public static readonly int SHIPTO_ADDRESS_1_SIZE = 30;
        public static readonly int SHIPTO_ADDRESS_2_SIZE = 30;
        public static readonly int SHIPTO_CITY_SIZE = 30;
        public static readonly int SHIPTO_STATE_SIZE = 5;
        public static readonly int SHIPTO_ZIP_SIZE = 10;
        public static readonly int FOB_SHIP_POINT_SIZE = 50;
        public static readonly int SUPSTYLEITEM_SIZE = 50;
        public static readonly int SUPSTYLEITEMNUM_SIZE = 50;
        public static readonly int SUPPCOLORDESC_SIZE = 50;
        public static readonly int SUPCOLORDESCNUM_SIZE = 50;
        public static readonly int PRIVSTYLEITEM_SIZE = 50;
        public static readonly int PRIVSTYLEITEMNUM_SIZE = 50;
        public static readonly int PRIVCOLORDESC_SIZE = 50;
        public static readonly int PRIVCOLORDESCNUM_SIZE = 50;
        public static readonly int ROLLNUM_SIZE = 50;
        public static readonly int DYELOT_SIZE = 50;
        public static readonly int UPC_SIZE = 50;
        public static readonly int MANUFACTURER_SIZE = 50;
        public static readonly int UNIT_CODE_SIZE = 50;
        public static readonly int MIN_LENGTH_SIZE = 50;
        public static readonly int MAX_LENGTH_SIZE = 50;
        public static readonly int MATERIAL_TYPE_SIZE = 50;
        public static readonly int ORDERED_BY_SIZE = 100;
        public static readonly int SIDEMARK_SIZE = 50;
        public static readonly int COMMENTS_SIZE = 255;
        public static readonly int SHIP_NOT_BEFORE_LINE_SIZE = 50;
        public static readonly int SHIP_LINE_COMPLETE_SIZE = 50;
        public static readonly int SCAC_CODE_SIZE = 50;
        public static readonly int SHIP_LINE_VIA_SIZE = 50;
        public static readonly int BASIS_OF_UNIT_PRICE_SIZE = 50;
        public static readonly int STATUS_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last loaded, or the constructor defaults for a new object.
        /// Save reads these but never assigns them; the constructor, Init and Delete are the only
        /// places that set them. Save compares each property with its snapshot to choose the
        /// columns for the UPDATE. For example, after a row loads with Status "Open", setting
        /// Status to "Sent" makes Status differ from _status, so only [Status] is written.
        /// </summary>
        private int _seqNum;
        private string _pONum;
        private int _pOLine;
        private int _control_Number;
        private string _duns_Number;
        private string _acctNum_with_Vendor;
        private string _vendor_Num;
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
        private string _supplier;
        private string _supplier_Add_1;
        private string _supplier_Add_2;
        private string _supplier_City;
        private string _supplier_State;
        private string _supplier_Zip;
        private string _supplier_Telephone;
        private string _supplier_Fax;
        private string _department_Number;
        /// <summary>
        /// Date columns use the project's Date type and may be null; a new object starts with every
        /// one of them null.
        /// </summary>
        private Date _creation_Date;
        private Date _pO_Date;
        private string _class_of_Contract;
        private int _total_Lines_on_PO;
        private string _shipTo_Name;
        private string _shipTo_Address_1;
        private string _shipTo_Address_2;
        private string _shipTo_City;
        private string _shipTo_State;
        private string _shipTo_Zip;
        private string _fOB_Ship_Point;
        private string _supStyleItem;
        private string _supStyleItemNum;
        private string _suppColorDesc;
        private string _supColorDescNum;
        private string _privStyleItem;
        private string _privStyleItemNum;
        private string _privColorDesc;
        private string _privColorDescNum;
        private string _rollNum;
        private string _dyeLot;
        private string _uPC;
        private string _manufacturer;
        private double _amt_Ordered;
        private string _unit_Code;
        private double _width;
        private string _min_Length;
        private string _max_Length;
        private string _material_Type;
        private string _ordered_By;
        private string _sidemark;
        private string _comments;
        private Date _ship_Date_Req_Line;
        private Date _ship_Date_Mand_Line;
        /// <summary>
        /// Ship_Not_Before_Line is held as text rather than as a Date, even though the line dates
        /// around it are Dates, so it follows the string path in Init and Save.
        /// </summary>
        private string _ship_Not_Before_Line;
        private Date _delivery_Date_Line;
        private Date _cancel_Date_Line;
        private string _ship_Line_Complete;
        private string _sCAC_Code;
        private string _ship_Line_Via;
        private double _unit_Price;
        private string _basis_of_Unit_Price;
        private Date _pO_Sent_Date;
        private Date _pO_Ack_Date;
        private Date _pO_Ship_Date;
        private string _status;
        private int _store_Code;
        private string _insertedBy;
        /// <summary>
        /// Audit values are read from the row but never sent by Save. On a new object they stay
        /// empty or null until a successful Save reloads the row.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Builds an unsaved object. Every text value is an empty string, every number is zero and
        /// every date is null, and the same value goes into both the property and its snapshot, so
        /// a fresh object has no pending change against its own defaults. Because SeqNum is zero,
        /// ExistsInDatabase is false and the first Save takes the insert path. AddOnInit(true) is
        /// called last, once every default is in place.
        /// </summary>
        public PO_EDI_Data()
        {
            SeqNum = _seqNum = 0;
            PONum = _pONum = "";
            POLine = _pOLine = 0;
            Control_Number = _control_Number = 0;
            Duns_Number = _duns_Number = "";
            AcctNum_with_Vendor = _acctNum_with_Vendor = "";
            Vendor_Num = _vendor_Num = "";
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
            Supplier = _supplier = "";
            Supplier_Add_1 = _supplier_Add_1 = "";
            Supplier_Add_2 = _supplier_Add_2 = "";
            Supplier_City = _supplier_City = "";
            Supplier_State = _supplier_State = "";
            Supplier_Zip = _supplier_Zip = "";
            Supplier_Telephone = _supplier_Telephone = "";
            Supplier_Fax = _supplier_Fax = "";
            Department_Number = _department_Number = "";
            Creation_Date = _creation_Date = null;
            PO_Date = _pO_Date = null;
            Class_of_Contract = _class_of_Contract = "";
            Total_Lines_on_PO = _total_Lines_on_PO = 0;
            ShipTo_Name = _shipTo_Name = "";
            ShipTo_Address_1 = _shipTo_Address_1 = "";
            ShipTo_Address_2 = _shipTo_Address_2 = "";
            ShipTo_City = _shipTo_City = "";
            ShipTo_State = _shipTo_State = "";
            ShipTo_Zip = _shipTo_Zip = "";
            FOB_Ship_Point = _fOB_Ship_Point = "";
            SupStyleItem = _supStyleItem = "";
            SupStyleItemNum = _supStyleItemNum = "";
            SuppColorDesc = _suppColorDesc = "";
            SupColorDescNum = _supColorDescNum = "";
            PrivStyleItem = _privStyleItem = "";
            PrivStyleItemNum = _privStyleItemNum = "";
            PrivColorDesc = _privColorDesc = "";
            PrivColorDescNum = _privColorDescNum = "";
            RollNum = _rollNum = "";
            DyeLot = _dyeLot = "";
            UPC = _uPC = "";
            Manufacturer = _manufacturer = "";
            Amt_Ordered = _amt_Ordered = 0;
            Unit_Code = _unit_Code = "";
            Width = _width = 0;
            Min_Length = _min_Length = "";
            Max_Length = _max_Length = "";
            Material_Type = _material_Type = "";
            Ordered_By = _ordered_By = "";
            Sidemark = _sidemark = "";
            Comments = _comments = "";
            Ship_Date_Req_Line = _ship_Date_Req_Line = null;
            Ship_Date_Mand_Line = _ship_Date_Mand_Line = null;
            Ship_Not_Before_Line = _ship_Not_Before_Line = "";
            Delivery_Date_Line = _delivery_Date_Line = null;
            Cancel_Date_Line = _cancel_Date_Line = null;
            Ship_Line_Complete = _ship_Line_Complete = "";
            SCAC_Code = _sCAC_Code = "";
            Ship_Line_Via = _ship_Line_Via = "";
            Unit_Price = _unit_Price = 0;
            Basis_of_Unit_Price = _basis_of_Unit_Price = "";
            PO_Sent_Date = _pO_Sent_Date = null;
            PO_Ack_Date = _pO_Ack_Date = null;
            PO_Ship_Date = _pO_Ship_Date = null;
            Status = _status = "";
            Store_Code = _store_Code = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the current row of an open reader. The reader must already be
        /// positioned on a row whose columns follow BASE_QUERY's order, as Query and Refresh
        /// arrange. Chaining to this() means the full set of defaults and the AddOnInit(true) call
        /// come first.
        /// </summary>
        internal PO_EDI_Data(SqlDataReader rs) : this()
        {
            // Init runs after the defaults, so every value read from the row replaces its default
            // in both the property and the snapshot.
            Init(rs);
            // Second hook call for a loaded object, this time with the row's values already in
            // place; an object built from a reader therefore calls AddOnInit twice, first with
            // true and then with false.
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the reader's current row into each property and its snapshot by column ordinal,
        /// so the ordinals here must match the column order of BASE_QUERY exactly; adding a column
        /// means changing both together. Refresh also calls this on a live object, which resets
        /// every snapshot so that later Saves compare against the reloaded row.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Integer, text and double values are fetched with the reader's typed getters, which
            // throw on a database NULL or on a column of another type. Query and Refresh catch and
            // log that exception, so such a row ends Query's read or makes Refresh return false.
            SeqNum = _seqNum = rs.GetInt32(0);
            // Shows the pattern used for every text column: fetch with GetString, pass the result
            // through Utilities.EvalStringIgnoreTab, and store it in both the property and the
            // snapshot.
            PONum = _pONum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            POLine = _pOLine = rs.GetInt32(2);
            Control_Number = _control_Number = rs.GetInt32(3);
            Duns_Number = _duns_Number = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            AcctNum_with_Vendor = _acctNum_with_Vendor = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Vendor_Num = _vendor_Num = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Store_Name = _store_Name = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Store_Address_1 = _store_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Store_Address_2 = _store_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Store_City = _store_City = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Store_State = _store_State = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Store_Zip = _store_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Store_Telephone = _store_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Store_Fax = _store_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            BillTo_Name = _billTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            BillTo_Address_1 = _billTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            BillTo_Address_2 = _billTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            BillTo_City = _billTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            BillTo_State = _billTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            BillTo_Zip = _billTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Supplier_Add_1 = _supplier_Add_1 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            Supplier_Add_2 = _supplier_Add_2 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Supplier_City = _supplier_City = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Supplier_State = _supplier_State = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Supplier_Zip = _supplier_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Supplier_Telephone = _supplier_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Supplier_Fax = _supplier_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Department_Number = _department_Number = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            // Date columns are fetched with GetString, so the column must come back as text, and
            // that text is parsed by Date.DateFromString; every Date column in this method takes
            // the same path.
            Creation_Date = _creation_Date = Date.DateFromString(rs.GetString(30));
            PO_Date = _pO_Date = Date.DateFromString(rs.GetString(31));
            Class_of_Contract = _class_of_Contract = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Total_Lines_on_PO = _total_Lines_on_PO = rs.GetInt32(33);
            ShipTo_Name = _shipTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            ShipTo_Address_1 = _shipTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            ShipTo_Address_2 = _shipTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            ShipTo_City = _shipTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            ShipTo_State = _shipTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            ShipTo_Zip = _shipTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            FOB_Ship_Point = _fOB_Ship_Point = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            SupStyleItem = _supStyleItem = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            SupStyleItemNum = _supStyleItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            SuppColorDesc = _suppColorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            SupColorDescNum = _supColorDescNum = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            PrivStyleItem = _privStyleItem = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            PrivStyleItemNum = _privStyleItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            PrivColorDesc = _privColorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            PrivColorDescNum = _privColorDescNum = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            RollNum = _rollNum = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            DyeLot = _dyeLot = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            // Amt_Ordered, Width and Unit_Price use GetDouble, which does no conversion, so these
            // columns must come back as SQL float values for the read to succeed.
            Amt_Ordered = _amt_Ordered = rs.GetDouble(53);
            Unit_Code = _unit_Code = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            Width = _width = rs.GetDouble(55);
            Min_Length = _min_Length = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            Max_Length = _max_Length = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            Material_Type = _material_Type = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            Ordered_By = _ordered_By = Utilities.EvalStringIgnoreTab(rs.GetString(59));
            Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            Ship_Date_Req_Line = _ship_Date_Req_Line = Date.DateFromString(rs.GetString(62));
            Ship_Date_Mand_Line = _ship_Date_Mand_Line = Date.DateFromString(rs.GetString(63));
            // Takes the text path, unlike the date columns on either side of it, matching the
            // string type of this property.
            Ship_Not_Before_Line = _ship_Not_Before_Line = Utilities.EvalStringIgnoreTab(rs.GetString(64));
            Delivery_Date_Line = _delivery_Date_Line = Date.DateFromString(rs.GetString(65));
            Cancel_Date_Line = _cancel_Date_Line = Date.DateFromString(rs.GetString(66));
            Ship_Line_Complete = _ship_Line_Complete = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            SCAC_Code = _sCAC_Code = Utilities.EvalStringIgnoreTab(rs.GetString(68));
            Ship_Line_Via = _ship_Line_Via = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            Unit_Price = _unit_Price = rs.GetDouble(70);
            Basis_of_Unit_Price = _basis_of_Unit_Price = Utilities.EvalStringIgnoreTab(rs.GetString(71));
            PO_Sent_Date = _pO_Sent_Date = Date.DateFromString(rs.GetString(72));
            PO_Ack_Date = _pO_Ack_Date = Date.DateFromString(rs.GetString(73));
            PO_Ship_Date = _pO_Ship_Date = Date.DateFromString(rs.GetString(74));
            Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(75));
            // Store_Code is the last column that Save writes; ordinals 77 to 80 are the audit
            // columns.
            Store_Code = _store_Code = rs.GetInt32(76);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            // The two audit timestamps are the only columns read through
            // SqlHelper.GetNullableDate, which matches their DateTime? type and lets them stay
            // null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 78);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(79));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 80);
        }

        /// <summary>
        /// Current values that callers edit freely; Save compares them with the snapshot fields.
        /// SeqNum can be set only inside the assembly, and this class sets it after a successful
        /// insert and after a successful delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string PONum { get; set; }
        public int POLine { get; set; }
        public int Control_Number { get; set; }
        public string Duns_Number { get; set; }
        public string AcctNum_with_Vendor { get; set; }
        public string Vendor_Num { get; set; }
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
        public string Supplier { get; set; }
        public string Supplier_Add_1 { get; set; }
        public string Supplier_Add_2 { get; set; }
        public string Supplier_City { get; set; }
        public string Supplier_State { get; set; }
        public string Supplier_Zip { get; set; }
        public string Supplier_Telephone { get; set; }
        public string Supplier_Fax { get; set; }
        public string Department_Number { get; set; }
        public Date Creation_Date { get; set; }
        public Date PO_Date { get; set; }
        public string Class_of_Contract { get; set; }
        public int Total_Lines_on_PO { get; set; }
        public string ShipTo_Name { get; set; }
        public string ShipTo_Address_1 { get; set; }
        public string ShipTo_Address_2 { get; set; }
        public string ShipTo_City { get; set; }
        public string ShipTo_State { get; set; }
        public string ShipTo_Zip { get; set; }
        public string FOB_Ship_Point { get; set; }
        public string SupStyleItem { get; set; }
        public string SupStyleItemNum { get; set; }
        public string SuppColorDesc { get; set; }
        public string SupColorDescNum { get; set; }
        public string PrivStyleItem { get; set; }
        public string PrivStyleItemNum { get; set; }
        public string PrivColorDesc { get; set; }
        public string PrivColorDescNum { get; set; }
        public string RollNum { get; set; }
        public string DyeLot { get; set; }
        public string UPC { get; set; }
        public string Manufacturer { get; set; }
        public double Amt_Ordered { get; set; }
        public string Unit_Code { get; set; }
        public double Width { get; set; }
        public string Min_Length { get; set; }
        public string Max_Length { get; set; }
        public string Material_Type { get; set; }
        public string Ordered_By { get; set; }
        public string Sidemark { get; set; }
        public string Comments { get; set; }
        public Date Ship_Date_Req_Line { get; set; }
        public Date Ship_Date_Mand_Line { get; set; }
        public string Ship_Not_Before_Line { get; set; }
        public Date Delivery_Date_Line { get; set; }
        public Date Cancel_Date_Line { get; set; }
        public string Ship_Line_Complete { get; set; }
        public string SCAC_Code { get; set; }
        public string Ship_Line_Via { get; set; }
        public double Unit_Price { get; set; }
        public string Basis_of_Unit_Price { get; set; }
        public Date PO_Sent_Date { get; set; }
        public Date PO_Ack_Date { get; set; }
        public Date PO_Ship_Date { get; set; }
        public string Status { get; set; }
        public int Store_Code { get; set; }
        /// <summary>
        /// The audit properties have internal setters and are filled from the database row. Save
        /// neither writes nor compares them, and a successful Delete clears them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Becomes true once the object has a nonzero key, either from loading a row or from a
        /// successful insert. Save uses it to choose between UPDATE and INSERT, and a successful
        /// Delete makes it false again by clearing the key. A row stored with key 0 would be
        /// treated here as unsaved.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            // Simply the opposite of ExistsInDatabase.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text: "0" for an unsaved object and "42" for the row whose key is 42.
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            // The same value as TABLE.
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation recorded in the result is fixed here from the key, and validation
            // below uses ores.Operation. The write branch tests ExistsInDatabase again after
            // PreSave has run.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // A single command collects the parameters for whichever statement runs. The using
                // block disposes it even when an exception jumps to the catch below.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so anything it changes is validated and
                    // written by this same call.
                    PreSave(ores, skipValidation);
                    // With skipValidation true no validator runs, and the write proceeds unless
                    // PreSave has already recorded an error in ores.
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // An error from PreSave or from validation stops here: nothing is written, the
                    // object is not reloaded and PostSave does not run.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no changed column; the code after the
                        // branch uses that to tell that no statement was sent.
                        SqlResponse res = null;
                        // Tested on the key as it stands after PreSave, not on the operation
                        // stored in ores.
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Name]=@Name" here and adds its
                            // parameter to the command, so set starts with a comma when anything
                            // changed and stays empty when nothing did. For example, if only PONum
                            // and Status changed, set becomes ",[PONum]=@PONum,[Status]=@Status".
                            // Strings compare by value, so a property set back to its loaded text
                            // counts as unchanged.
                            string set = "";
                            // Text columns are bound as VarChar with their size constant after
                            // passing through EvalSqlString; every string column below repeats
                            // this pattern.
                            if (PONum != _pONum) { set += ",[PONum]=@PONum"; SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum)); }
                            // Integer columns go through the overload without a type or size,
                            // which leaves the parameter type to SqlHelper.AddWithValue.
                            if (POLine != _pOLine) { set += ",[POLine]=@POLine"; SqlHelper.AddWithValue(cmd, "@POLine", POLine); }
                            if (Control_Number != _control_Number) { set += ",[Control_Number]=@Control_Number"; SqlHelper.AddWithValue(cmd, "@Control_Number", Control_Number); }
                            if (Duns_Number != _duns_Number) { set += ",[Duns_Number]=@Duns_Number"; SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number)); }
                            if (AcctNum_with_Vendor != _acctNum_with_Vendor) { set += ",[AcctNum_with_Vendor]=@AcctNum_with_Vendor"; SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor)); }
                            if (Vendor_Num != _vendor_Num) { set += ",[Vendor_Num]=@Vendor_Num"; SqlHelper.AddWithValue(cmd, "@Vendor_Num", SqlDbType.VarChar, VENDOR_NUM_SIZE, EvalSqlString(false, true, Vendor_Num)); }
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
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier)); }
                            if (Supplier_Add_1 != _supplier_Add_1) { set += ",[Supplier_Add_1]=@Supplier_Add_1"; SqlHelper.AddWithValue(cmd, "@Supplier_Add_1", SqlDbType.VarChar, SUPPLIER_ADD_1_SIZE, EvalSqlString(false, true, Supplier_Add_1)); }
                            if (Supplier_Add_2 != _supplier_Add_2) { set += ",[Supplier_Add_2]=@Supplier_Add_2"; SqlHelper.AddWithValue(cmd, "@Supplier_Add_2", SqlDbType.VarChar, SUPPLIER_ADD_2_SIZE, EvalSqlString(false, true, Supplier_Add_2)); }
                            if (Supplier_City != _supplier_City) { set += ",[Supplier_City]=@Supplier_City"; SqlHelper.AddWithValue(cmd, "@Supplier_City", SqlDbType.VarChar, SUPPLIER_CITY_SIZE, EvalSqlString(false, true, Supplier_City)); }
                            if (Supplier_State != _supplier_State) { set += ",[Supplier_State]=@Supplier_State"; SqlHelper.AddWithValue(cmd, "@Supplier_State", SqlDbType.VarChar, SUPPLIER_STATE_SIZE, EvalSqlString(false, true, Supplier_State)); }
                            if (Supplier_Zip != _supplier_Zip) { set += ",[Supplier_Zip]=@Supplier_Zip"; SqlHelper.AddWithValue(cmd, "@Supplier_Zip", SqlDbType.VarChar, SUPPLIER_ZIP_SIZE, EvalSqlString(false, true, Supplier_Zip)); }
                            if (Supplier_Telephone != _supplier_Telephone) { set += ",[Supplier_Telephone]=@Supplier_Telephone"; SqlHelper.AddWithValue(cmd, "@Supplier_Telephone", SqlDbType.VarChar, SUPPLIER_TELEPHONE_SIZE, EvalSqlString(false, true, Supplier_Telephone)); }
                            if (Supplier_Fax != _supplier_Fax) { set += ",[Supplier_Fax]=@Supplier_Fax"; SqlHelper.AddWithValue(cmd, "@Supplier_Fax", SqlDbType.VarChar, SUPPLIER_FAX_SIZE, EvalSqlString(false, true, Supplier_Fax)); }
                            if (Department_Number != _department_Number) { set += ",[Department_Number]=@Department_Number"; SqlHelper.AddWithValue(cmd, "@Department_Number", SqlDbType.VarChar, DEPARTMENT_NUMBER_SIZE, EvalSqlString(false, true, Department_Number)); }
                            // Date columns are bound without a type or size, and the property is
                            // passed even when it is null. The change test uses the != operator as
                            // it applies to the Date type.
                            if (Creation_Date != _creation_Date) { set += ",[Creation_Date]=@Creation_Date"; SqlHelper.AddWithValue(cmd, "@Creation_Date", Creation_Date); }
                            if (PO_Date != _pO_Date) { set += ",[PO_Date]=@PO_Date"; SqlHelper.AddWithValue(cmd, "@PO_Date", PO_Date); }
                            if (Class_of_Contract != _class_of_Contract) { set += ",[Class_of_Contract]=@Class_of_Contract"; SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract)); }
                            if (Total_Lines_on_PO != _total_Lines_on_PO) { set += ",[Total_Lines_on_PO]=@Total_Lines_on_PO"; SqlHelper.AddWithValue(cmd, "@Total_Lines_on_PO", Total_Lines_on_PO); }
                            if (ShipTo_Name != _shipTo_Name) { set += ",[ShipTo_Name]=@ShipTo_Name"; SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.VarChar, SHIPTO_NAME_SIZE, EvalSqlString(false, true, ShipTo_Name)); }
                            if (ShipTo_Address_1 != _shipTo_Address_1) { set += ",[ShipTo_Address_1]=@ShipTo_Address_1"; SqlHelper.AddWithValue(cmd, "@ShipTo_Address_1", SqlDbType.VarChar, SHIPTO_ADDRESS_1_SIZE, EvalSqlString(false, true, ShipTo_Address_1)); }
                            if (ShipTo_Address_2 != _shipTo_Address_2) { set += ",[ShipTo_Address_2]=@ShipTo_Address_2"; SqlHelper.AddWithValue(cmd, "@ShipTo_Address_2", SqlDbType.VarChar, SHIPTO_ADDRESS_2_SIZE, EvalSqlString(false, true, ShipTo_Address_2)); }
                            if (ShipTo_City != _shipTo_City) { set += ",[ShipTo_City]=@ShipTo_City"; SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.VarChar, SHIPTO_CITY_SIZE, EvalSqlString(false, true, ShipTo_City)); }
                            if (ShipTo_State != _shipTo_State) { set += ",[ShipTo_State]=@ShipTo_State"; SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.VarChar, SHIPTO_STATE_SIZE, EvalSqlString(false, true, ShipTo_State)); }
                            if (ShipTo_Zip != _shipTo_Zip) { set += ",[ShipTo_Zip]=@ShipTo_Zip"; SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.VarChar, SHIPTO_ZIP_SIZE, EvalSqlString(false, true, ShipTo_Zip)); }
                            if (FOB_Ship_Point != _fOB_Ship_Point) { set += ",[FOB_Ship_Point]=@FOB_Ship_Point"; SqlHelper.AddWithValue(cmd, "@FOB_Ship_Point", SqlDbType.VarChar, FOB_SHIP_POINT_SIZE, EvalSqlString(false, true, FOB_Ship_Point)); }
                            if (SupStyleItem != _supStyleItem) { set += ",[SupStyleItem]=@SupStyleItem"; SqlHelper.AddWithValue(cmd, "@SupStyleItem", SqlDbType.VarChar, SUPSTYLEITEM_SIZE, EvalSqlString(false, true, SupStyleItem)); }
                            if (SupStyleItemNum != _supStyleItemNum) { set += ",[SupStyleItemNum]=@SupStyleItemNum"; SqlHelper.AddWithValue(cmd, "@SupStyleItemNum", SqlDbType.VarChar, SUPSTYLEITEMNUM_SIZE, EvalSqlString(false, true, SupStyleItemNum)); }
                            if (SuppColorDesc != _suppColorDesc) { set += ",[SuppColorDesc]=@SuppColorDesc"; SqlHelper.AddWithValue(cmd, "@SuppColorDesc", SqlDbType.VarChar, SUPPCOLORDESC_SIZE, EvalSqlString(false, true, SuppColorDesc)); }
                            if (SupColorDescNum != _supColorDescNum) { set += ",[SupColorDescNum]=@SupColorDescNum"; SqlHelper.AddWithValue(cmd, "@SupColorDescNum", SqlDbType.VarChar, SUPCOLORDESCNUM_SIZE, EvalSqlString(false, true, SupColorDescNum)); }
                            if (PrivStyleItem != _privStyleItem) { set += ",[PrivStyleItem]=@PrivStyleItem"; SqlHelper.AddWithValue(cmd, "@PrivStyleItem", SqlDbType.VarChar, PRIVSTYLEITEM_SIZE, EvalSqlString(false, true, PrivStyleItem)); }
                            if (PrivStyleItemNum != _privStyleItemNum) { set += ",[PrivStyleItemNum]=@PrivStyleItemNum"; SqlHelper.AddWithValue(cmd, "@PrivStyleItemNum", SqlDbType.VarChar, PRIVSTYLEITEMNUM_SIZE, EvalSqlString(false, true, PrivStyleItemNum)); }
                            if (PrivColorDesc != _privColorDesc) { set += ",[PrivColorDesc]=@PrivColorDesc"; SqlHelper.AddWithValue(cmd, "@PrivColorDesc", SqlDbType.VarChar, PRIVCOLORDESC_SIZE, EvalSqlString(false, true, PrivColorDesc)); }
                            if (PrivColorDescNum != _privColorDescNum) { set += ",[PrivColorDescNum]=@PrivColorDescNum"; SqlHelper.AddWithValue(cmd, "@PrivColorDescNum", SqlDbType.VarChar, PRIVCOLORDESCNUM_SIZE, EvalSqlString(false, true, PrivColorDescNum)); }
                            if (RollNum != _rollNum) { set += ",[RollNum]=@RollNum"; SqlHelper.AddWithValue(cmd, "@RollNum", SqlDbType.VarChar, ROLLNUM_SIZE, EvalSqlString(false, true, RollNum)); }
                            if (DyeLot != _dyeLot) { set += ",[DyeLot]=@DyeLot"; SqlHelper.AddWithValue(cmd, "@DyeLot", SqlDbType.VarChar, DYELOT_SIZE, EvalSqlString(false, true, DyeLot)); }
                            if (UPC != _uPC) { set += ",[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC)); }
                            if (Manufacturer != _manufacturer) { set += ",[Manufacturer]=@Manufacturer"; SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer)); }
                            // Doubles are compared with exact inequality, so any change to the
                            // stored value, however small, puts the column into the SET list.
                            if (Amt_Ordered != _amt_Ordered) { set += ",[Amt_Ordered]=@Amt_Ordered"; SqlHelper.AddWithValue(cmd, "@Amt_Ordered", Amt_Ordered); }
                            if (Unit_Code != _unit_Code) { set += ",[Unit_Code]=@Unit_Code"; SqlHelper.AddWithValue(cmd, "@Unit_Code", SqlDbType.VarChar, UNIT_CODE_SIZE, EvalSqlString(false, true, Unit_Code)); }
                            if (Width != _width) { set += ",[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", Width); }
                            if (Min_Length != _min_Length) { set += ",[Min_Length]=@Min_Length"; SqlHelper.AddWithValue(cmd, "@Min_Length", SqlDbType.VarChar, MIN_LENGTH_SIZE, EvalSqlString(false, true, Min_Length)); }
                            if (Max_Length != _max_Length) { set += ",[Max_Length]=@Max_Length"; SqlHelper.AddWithValue(cmd, "@Max_Length", SqlDbType.VarChar, MAX_LENGTH_SIZE, EvalSqlString(false, true, Max_Length)); }
                            if (Material_Type != _material_Type) { set += ",[Material_Type]=@Material_Type"; SqlHelper.AddWithValue(cmd, "@Material_Type", SqlDbType.VarChar, MATERIAL_TYPE_SIZE, EvalSqlString(false, true, Material_Type)); }
                            if (Ordered_By != _ordered_By) { set += ",[Ordered_By]=@Ordered_By"; SqlHelper.AddWithValue(cmd, "@Ordered_By", SqlDbType.VarChar, ORDERED_BY_SIZE, EvalSqlString(false, true, Ordered_By)); }
                            if (Sidemark != _sidemark) { set += ",[Sidemark]=@Sidemark"; SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark)); }
                            if (Comments != _comments) { set += ",[Comments]=@Comments"; SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments)); }
                            if (Ship_Date_Req_Line != _ship_Date_Req_Line) { set += ",[Ship_Date_Req_Line]=@Ship_Date_Req_Line"; SqlHelper.AddWithValue(cmd, "@Ship_Date_Req_Line", Ship_Date_Req_Line); }
                            if (Ship_Date_Mand_Line != _ship_Date_Mand_Line) { set += ",[Ship_Date_Mand_Line]=@Ship_Date_Mand_Line"; SqlHelper.AddWithValue(cmd, "@Ship_Date_Mand_Line", Ship_Date_Mand_Line); }
                            // Bound as VarChar because this line date is held as text; the Date
                            // columns around it are bound without a size.
                            if (Ship_Not_Before_Line != _ship_Not_Before_Line) { set += ",[Ship_Not_Before_Line]=@Ship_Not_Before_Line"; SqlHelper.AddWithValue(cmd, "@Ship_Not_Before_Line", SqlDbType.VarChar, SHIP_NOT_BEFORE_LINE_SIZE, EvalSqlString(false, true, Ship_Not_Before_Line)); }
                            if (Delivery_Date_Line != _delivery_Date_Line) { set += ",[Delivery_Date_Line]=@Delivery_Date_Line"; SqlHelper.AddWithValue(cmd, "@Delivery_Date_Line", Delivery_Date_Line); }
                            if (Cancel_Date_Line != _cancel_Date_Line) { set += ",[Cancel_Date_Line]=@Cancel_Date_Line"; SqlHelper.AddWithValue(cmd, "@Cancel_Date_Line", Cancel_Date_Line); }
                            if (Ship_Line_Complete != _ship_Line_Complete) { set += ",[Ship_Line_Complete]=@Ship_Line_Complete"; SqlHelper.AddWithValue(cmd, "@Ship_Line_Complete", SqlDbType.VarChar, SHIP_LINE_COMPLETE_SIZE, EvalSqlString(false, true, Ship_Line_Complete)); }
                            if (SCAC_Code != _sCAC_Code) { set += ",[SCAC_Code]=@SCAC_Code"; SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code)); }
                            if (Ship_Line_Via != _ship_Line_Via) { set += ",[Ship_Line_Via]=@Ship_Line_Via"; SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via)); }
                            if (Unit_Price != _unit_Price) { set += ",[Unit_Price]=@Unit_Price"; SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price); }
                            if (Basis_of_Unit_Price != _basis_of_Unit_Price) { set += ",[Basis_of_Unit_Price]=@Basis_of_Unit_Price"; SqlHelper.AddWithValue(cmd, "@Basis_of_Unit_Price", SqlDbType.VarChar, BASIS_OF_UNIT_PRICE_SIZE, EvalSqlString(false, true, Basis_of_Unit_Price)); }
                            if (PO_Sent_Date != _pO_Sent_Date) { set += ",[PO_Sent_Date]=@PO_Sent_Date"; SqlHelper.AddWithValue(cmd, "@PO_Sent_Date", PO_Sent_Date); }
                            if (PO_Ack_Date != _pO_Ack_Date) { set += ",[PO_Ack_Date]=@PO_Ack_Date"; SqlHelper.AddWithValue(cmd, "@PO_Ack_Date", PO_Ack_Date); }
                            if (PO_Ship_Date != _pO_Ship_Date) { set += ",[PO_Ship_Date]=@PO_Ship_Date"; SqlHelper.AddWithValue(cmd, "@PO_Ship_Date", PO_Ship_Date); }
                            if (Status != _status) { set += ",[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, EvalSqlString(false, true, Status)); }
                            // Store_Code is the last column checked for changes. SeqNum and the
                            // four audit columns are never added to the SET list.
                            if (Store_Code != _store_Code) { set += ",[Store_Code]=@Store_Code"; SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code); }
                            // When nothing changed, no UPDATE is sent: res stays null, no "Save"
                            // entry is added to ores and the row is not reloaded, but PostSave
                            // still runs below.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma. The row has to match both
                                // the key and the LastChangedDateTime read with it; a missing
                                // timestamp is matched with IS NULL, because an equality test
                                // against NULL is never true in SQL. For example, with key 42, a
                                // loaded timestamp and only Status changed, the text is UPDATE
                                // [dbo].[PO_EDI_Data] SET [Status]=@Status WHERE [SeqNum]=@SeqNum
                                // AND [LastChangedDateTime]=@LastChangedDateTime.
                                cmd.CommandText = "UPDATE [dbo].[PO_EDI_Data] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // Added after the SET parameters; named parameters bind by name,
                                // so their order in the collection does not matter.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The timestamp parameter is added only when the WHERE text refers
                                // to it, which keeps the parameter list and the SQL in step.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The command goes to the helper together with the argument 1, and
                                // the response, whether it is an error or not, becomes res for the
                                // handling shared with the insert path.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The INSERT lists every column except SeqNum and the four audit
                            // columns, and each @ name in VALUES needs a matching parameter added
                            // below. Unlike the update path, an insert writes every column
                            // whatever the snapshot fields hold, so an object cleared by Delete
                            // re-inserts all of its current values.
                            cmd.CommandText = "INSERT INTO [dbo].[PO_EDI_Data] ([PONum],[POLine],[Control_Number],[Duns_Number],[AcctNum_with_Vendor],[Vendor_Num],[Store_Name],[Store_Address_1],[Store_Address_2],[Store_City],[Store_State],[Store_Zip],[Store_Telephone],[Store_Fax],[BillTo_Name],[BillTo_Address_1],[BillTo_Address_2],[BillTo_City],[BillTo_State],[BillTo_Zip],[Supplier],[Supplier_Add_1],[Supplier_Add_2],[Supplier_City],[Supplier_State],[Supplier_Zip],[Supplier_Telephone],[Supplier_Fax],[Department_Number],[Creation_Date],[PO_Date],[Class_of_Contract],[Total_Lines_on_PO],[ShipTo_Name],[ShipTo_Address_1],[ShipTo_Address_2],[ShipTo_City],[ShipTo_State],[ShipTo_Zip],[FOB_Ship_Point],[SupStyleItem],[SupStyleItemNum],[SuppColorDesc],[SupColorDescNum],[PrivStyleItem],[PrivStyleItemNum],[PrivColorDesc],[PrivColorDescNum],[RollNum],[DyeLot],[UPC],[Manufacturer],[Amt_Ordered],[Unit_Code],[Width],[Min_Length],[Max_Length],[Material_Type],[Ordered_By],[Sidemark],[Comments],[Ship_Date_Req_Line],[Ship_Date_Mand_Line],[Ship_Not_Before_Line],[Delivery_Date_Line],[Cancel_Date_Line],[Ship_Line_Complete],[SCAC_Code],[Ship_Line_Via],[Unit_Price],[Basis_of_Unit_Price],[PO_Sent_Date],[PO_Ack_Date],[PO_Ship_Date],[Status],[Store_Code]) VALUES (@PONum,@POLine,@Control_Number,@Duns_Number,@AcctNum_with_Vendor,@Vendor_Num,@Store_Name,@Store_Address_1,@Store_Address_2,@Store_City,@Store_State,@Store_Zip,@Store_Telephone,@Store_Fax,@BillTo_Name,@BillTo_Address_1,@BillTo_Address_2,@BillTo_City,@BillTo_State,@BillTo_Zip,@Supplier,@Supplier_Add_1,@Supplier_Add_2,@Supplier_City,@Supplier_State,@Supplier_Zip,@Supplier_Telephone,@Supplier_Fax,@Department_Number,@Creation_Date,@PO_Date,@Class_of_Contract,@Total_Lines_on_PO,@ShipTo_Name,@ShipTo_Address_1,@ShipTo_Address_2,@ShipTo_City,@ShipTo_State,@ShipTo_Zip,@FOB_Ship_Point,@SupStyleItem,@SupStyleItemNum,@SuppColorDesc,@SupColorDescNum,@PrivStyleItem,@PrivStyleItemNum,@PrivColorDesc,@PrivColorDescNum,@RollNum,@DyeLot,@UPC,@Manufacturer,@Amt_Ordered,@Unit_Code,@Width,@Min_Length,@Max_Length,@Material_Type,@Ordered_By,@Sidemark,@Comments,@Ship_Date_Req_Line,@Ship_Date_Mand_Line,@Ship_Not_Before_Line,@Delivery_Date_Line,@Cancel_Date_Line,@Ship_Line_Complete,@SCAC_Code,@Ship_Line_Via,@Unit_Price,@Basis_of_Unit_Price,@PO_Sent_Date,@PO_Ack_Date,@PO_Ship_Date,@Status,@Store_Code)";
                            // Same binding as the update path: VarChar with the size constant for
                            // text, and no type for numbers and dates.
                            SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
                            SqlHelper.AddWithValue(cmd, "@POLine", POLine);
                            SqlHelper.AddWithValue(cmd, "@Control_Number", Control_Number);
                            SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number));
                            SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor));
                            SqlHelper.AddWithValue(cmd, "@Vendor_Num", SqlDbType.VarChar, VENDOR_NUM_SIZE, EvalSqlString(false, true, Vendor_Num));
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
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Add_1", SqlDbType.VarChar, SUPPLIER_ADD_1_SIZE, EvalSqlString(false, true, Supplier_Add_1));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Add_2", SqlDbType.VarChar, SUPPLIER_ADD_2_SIZE, EvalSqlString(false, true, Supplier_Add_2));
                            SqlHelper.AddWithValue(cmd, "@Supplier_City", SqlDbType.VarChar, SUPPLIER_CITY_SIZE, EvalSqlString(false, true, Supplier_City));
                            SqlHelper.AddWithValue(cmd, "@Supplier_State", SqlDbType.VarChar, SUPPLIER_STATE_SIZE, EvalSqlString(false, true, Supplier_State));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Zip", SqlDbType.VarChar, SUPPLIER_ZIP_SIZE, EvalSqlString(false, true, Supplier_Zip));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Telephone", SqlDbType.VarChar, SUPPLIER_TELEPHONE_SIZE, EvalSqlString(false, true, Supplier_Telephone));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Fax", SqlDbType.VarChar, SUPPLIER_FAX_SIZE, EvalSqlString(false, true, Supplier_Fax));
                            SqlHelper.AddWithValue(cmd, "@Department_Number", SqlDbType.VarChar, DEPARTMENT_NUMBER_SIZE, EvalSqlString(false, true, Department_Number));
                            SqlHelper.AddWithValue(cmd, "@Creation_Date", Creation_Date);
                            SqlHelper.AddWithValue(cmd, "@PO_Date", PO_Date);
                            SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract));
                            SqlHelper.AddWithValue(cmd, "@Total_Lines_on_PO", Total_Lines_on_PO);
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.VarChar, SHIPTO_NAME_SIZE, EvalSqlString(false, true, ShipTo_Name));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Address_1", SqlDbType.VarChar, SHIPTO_ADDRESS_1_SIZE, EvalSqlString(false, true, ShipTo_Address_1));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Address_2", SqlDbType.VarChar, SHIPTO_ADDRESS_2_SIZE, EvalSqlString(false, true, ShipTo_Address_2));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.VarChar, SHIPTO_CITY_SIZE, EvalSqlString(false, true, ShipTo_City));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.VarChar, SHIPTO_STATE_SIZE, EvalSqlString(false, true, ShipTo_State));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.VarChar, SHIPTO_ZIP_SIZE, EvalSqlString(false, true, ShipTo_Zip));
                            SqlHelper.AddWithValue(cmd, "@FOB_Ship_Point", SqlDbType.VarChar, FOB_SHIP_POINT_SIZE, EvalSqlString(false, true, FOB_Ship_Point));
                            SqlHelper.AddWithValue(cmd, "@SupStyleItem", SqlDbType.VarChar, SUPSTYLEITEM_SIZE, EvalSqlString(false, true, SupStyleItem));
                            SqlHelper.AddWithValue(cmd, "@SupStyleItemNum", SqlDbType.VarChar, SUPSTYLEITEMNUM_SIZE, EvalSqlString(false, true, SupStyleItemNum));
                            SqlHelper.AddWithValue(cmd, "@SuppColorDesc", SqlDbType.VarChar, SUPPCOLORDESC_SIZE, EvalSqlString(false, true, SuppColorDesc));
                            SqlHelper.AddWithValue(cmd, "@SupColorDescNum", SqlDbType.VarChar, SUPCOLORDESCNUM_SIZE, EvalSqlString(false, true, SupColorDescNum));
                            SqlHelper.AddWithValue(cmd, "@PrivStyleItem", SqlDbType.VarChar, PRIVSTYLEITEM_SIZE, EvalSqlString(false, true, PrivStyleItem));
                            SqlHelper.AddWithValue(cmd, "@PrivStyleItemNum", SqlDbType.VarChar, PRIVSTYLEITEMNUM_SIZE, EvalSqlString(false, true, PrivStyleItemNum));
                            SqlHelper.AddWithValue(cmd, "@PrivColorDesc", SqlDbType.VarChar, PRIVCOLORDESC_SIZE, EvalSqlString(false, true, PrivColorDesc));
                            SqlHelper.AddWithValue(cmd, "@PrivColorDescNum", SqlDbType.VarChar, PRIVCOLORDESCNUM_SIZE, EvalSqlString(false, true, PrivColorDescNum));
                            SqlHelper.AddWithValue(cmd, "@RollNum", SqlDbType.VarChar, ROLLNUM_SIZE, EvalSqlString(false, true, RollNum));
                            SqlHelper.AddWithValue(cmd, "@DyeLot", SqlDbType.VarChar, DYELOT_SIZE, EvalSqlString(false, true, DyeLot));
                            SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC));
                            SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
                            SqlHelper.AddWithValue(cmd, "@Amt_Ordered", Amt_Ordered);
                            SqlHelper.AddWithValue(cmd, "@Unit_Code", SqlDbType.VarChar, UNIT_CODE_SIZE, EvalSqlString(false, true, Unit_Code));
                            SqlHelper.AddWithValue(cmd, "@Width", Width);
                            SqlHelper.AddWithValue(cmd, "@Min_Length", SqlDbType.VarChar, MIN_LENGTH_SIZE, EvalSqlString(false, true, Min_Length));
                            SqlHelper.AddWithValue(cmd, "@Max_Length", SqlDbType.VarChar, MAX_LENGTH_SIZE, EvalSqlString(false, true, Max_Length));
                            SqlHelper.AddWithValue(cmd, "@Material_Type", SqlDbType.VarChar, MATERIAL_TYPE_SIZE, EvalSqlString(false, true, Material_Type));
                            SqlHelper.AddWithValue(cmd, "@Ordered_By", SqlDbType.VarChar, ORDERED_BY_SIZE, EvalSqlString(false, true, Ordered_By));
                            SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark));
                            SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
                            SqlHelper.AddWithValue(cmd, "@Ship_Date_Req_Line", Ship_Date_Req_Line);
                            SqlHelper.AddWithValue(cmd, "@Ship_Date_Mand_Line", Ship_Date_Mand_Line);
                            SqlHelper.AddWithValue(cmd, "@Ship_Not_Before_Line", SqlDbType.VarChar, SHIP_NOT_BEFORE_LINE_SIZE, EvalSqlString(false, true, Ship_Not_Before_Line));
                            SqlHelper.AddWithValue(cmd, "@Delivery_Date_Line", Delivery_Date_Line);
                            SqlHelper.AddWithValue(cmd, "@Cancel_Date_Line", Cancel_Date_Line);
                            SqlHelper.AddWithValue(cmd, "@Ship_Line_Complete", SqlDbType.VarChar, SHIP_LINE_COMPLETE_SIZE, EvalSqlString(false, true, Ship_Line_Complete));
                            SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code));
                            SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via));
                            SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
                            SqlHelper.AddWithValue(cmd, "@Basis_of_Unit_Price", SqlDbType.VarChar, BASIS_OF_UNIT_PRICE_SIZE, EvalSqlString(false, true, Basis_of_Unit_Price));
                            SqlHelper.AddWithValue(cmd, "@PO_Sent_Date", PO_Sent_Date);
                            SqlHelper.AddWithValue(cmd, "@PO_Ack_Date", PO_Ack_Date);
                            SqlHelper.AddWithValue(cmd, "@PO_Ship_Date", PO_Ship_Date);
                            SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, EvalSqlString(false, true, Status));
                            SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                            // Runs the insert; on success the new row's key is read from
                            // res.Identity below.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key makes ExistsInDatabase true, which lets the
                                // Refresh below find the new row and turns the next Save into an
                                // update. After a failed insert the key stays 0, so calling Save
                                // again tries a fresh insert.
                                SeqNum = res.Identity;
                            }
                        }
                        // res is null only in the update path when no column changed.
                        if (res != null)
                        {
                            // The outcome of the statement is added to ores under "Save" whether
                            // it succeeded or not, so the caller sees database errors in the
                            // returned list.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading copies the stored values back into the properties and
                                // the snapshot, including the audit columns this class never
                                // writes, so the snapshot again equals the row. The return value
                                // is not checked; if the reload fails, the failure is only logged
                                // inside Refresh.
                                Refresh();
                            }
                        }
                        // Runs after the write and the reload whether the write succeeded or
                        // reported an error, but only when PreSave and validation passed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the database, the helpers or the hooks is logged and recorded
                // under "Save", and the method returns ores instead of throwing.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object's row by key through BASE_QUERY and Init, replacing every property
        /// and snapshot. It returns true only when a row was read. When no row matches, for example
        /// after the row was deleted elsewhere, it returns false and leaves the object as it was.
        /// An exception is logged and also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; the key is expected to match a single row.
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
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static PO_EDI_Data Get(int seqNum)
        {
            // Goes through Query with the key bound as @P0 and takes the first object, or null
            // from an empty list.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<PO_EDI_Data> Query(string sql, params object[] values)
        {
            // The list is created outside the try block, so if reading fails partway through, the
            // objects already built are still returned alongside the logged error.
            List<PO_EDI_Data> list = new List<PO_EDI_Data>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind by position: values[0] becomes @P0, values[1] becomes @P1 and so
                    // on, so the SQL text must use exactly those names. For example,
                    // Query(BASE_QUERY + "WHERE [SeqNum]=@P0", 7) binds 7 to @P0. The parameters
                    // go through the overload without a type or size.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, so every object in the
                            // list has run both AddOnInit calls and starts with its snapshot equal
                            // to the row.
                            list.Add(new PO_EDI_Data(rs));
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
        /// Removes this object's row by key. The validator runs unless skipValidation is true, and
        /// any validation error stops the delete before a command is created. The method returns
        /// the collected results instead of throwing.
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
                        cmd.CommandText = "DELETE FROM [dbo].[PO_EDI_Data] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // Unlike the update path in Save, the DELETE has no LastChangedDateTime
                        // condition, so it removes the row whatever has been saved to it since
                        // this object loaded it.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // The result is recorded and PostDelete is called before the success
                        // check, so PostDelete runs whether or not the delete succeeded and still
                        // sees the old SeqNum.
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are reset. Every other property
                            // and snapshot keeps the deleted row's data, which the insert path
                            // writes in full on the next Save.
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
                // Exceptions, including those from validation or from PostDelete, are logged and
                // recorded under "Delete", and the method returns ores instead of throwing.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Returns the fixed text "PO_EDI_Data" for every instance, with no key or column value;
        /// DefaultFriendlyIdentity gives the key.
        /// </summary>
        public override string ToString()
        {
            return "PO_EDI_Data";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two boxed keys by value. Two separately loaded
            // copies of the same row are therefore equal even when their properties have since
            // been edited differently.
            return obj is PO_EDI_Data && Equals(((PO_EDI_Data)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, which keeps the two consistent. A
            // successful insert and a successful Delete both change SeqNum, so an object that is
            // stored in a hashed set or used as a dictionary key before such a call will hash
            // differently afterwards.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[PO_EDI_Data].[SeqNum]," + //0
            "[PO_EDI_Data].[PONum]," + //1
            "[PO_EDI_Data].[POLine]," + //2
            "[PO_EDI_Data].[Control_Number]," + //3
            "[PO_EDI_Data].[Duns_Number]," + //4
            "[PO_EDI_Data].[AcctNum_with_Vendor]," + //5
            "[PO_EDI_Data].[Vendor_Num]," + //6
            "[PO_EDI_Data].[Store_Name]," + //7
            "[PO_EDI_Data].[Store_Address_1]," + //8
            "[PO_EDI_Data].[Store_Address_2]," + //9
            "[PO_EDI_Data].[Store_City]," + //10
            "[PO_EDI_Data].[Store_State]," + //11
            "[PO_EDI_Data].[Store_Zip]," + //12
            "[PO_EDI_Data].[Store_Telephone]," + //13
            "[PO_EDI_Data].[Store_Fax]," + //14
            "[PO_EDI_Data].[BillTo_Name]," + //15
            "[PO_EDI_Data].[BillTo_Address_1]," + //16
            "[PO_EDI_Data].[BillTo_Address_2]," + //17
            "[PO_EDI_Data].[BillTo_City]," + //18
            "[PO_EDI_Data].[BillTo_State]," + //19
            "[PO_EDI_Data].[BillTo_Zip]," + //20
            "[PO_EDI_Data].[Supplier]," + //21
            "[PO_EDI_Data].[Supplier_Add_1]," + //22
            "[PO_EDI_Data].[Supplier_Add_2]," + //23
            "[PO_EDI_Data].[Supplier_City]," + //24
            "[PO_EDI_Data].[Supplier_State]," + //25
            "[PO_EDI_Data].[Supplier_Zip]," + //26
            "[PO_EDI_Data].[Supplier_Telephone]," + //27
            "[PO_EDI_Data].[Supplier_Fax]," + //28
            "[PO_EDI_Data].[Department_Number]," + //29
            "[PO_EDI_Data].[Creation_Date]," + //30
            "[PO_EDI_Data].[PO_Date]," + //31
            "[PO_EDI_Data].[Class_of_Contract]," + //32
            "[PO_EDI_Data].[Total_Lines_on_PO]," + //33
            "[PO_EDI_Data].[ShipTo_Name]," + //34
            "[PO_EDI_Data].[ShipTo_Address_1]," + //35
            "[PO_EDI_Data].[ShipTo_Address_2]," + //36
            "[PO_EDI_Data].[ShipTo_City]," + //37
            "[PO_EDI_Data].[ShipTo_State]," + //38
            "[PO_EDI_Data].[ShipTo_Zip]," + //39
            "[PO_EDI_Data].[FOB_Ship_Point]," + //40
            "[PO_EDI_Data].[SupStyleItem]," + //41
            "[PO_EDI_Data].[SupStyleItemNum]," + //42
            "[PO_EDI_Data].[SuppColorDesc]," + //43
            "[PO_EDI_Data].[SupColorDescNum]," + //44
            "[PO_EDI_Data].[PrivStyleItem]," + //45
            "[PO_EDI_Data].[PrivStyleItemNum]," + //46
            "[PO_EDI_Data].[PrivColorDesc]," + //47
            "[PO_EDI_Data].[PrivColorDescNum]," + //48
            "[PO_EDI_Data].[RollNum]," + //49
            "[PO_EDI_Data].[DyeLot]," + //50
            "[PO_EDI_Data].[UPC]," + //51
            "[PO_EDI_Data].[Manufacturer]," + //52
            "[PO_EDI_Data].[Amt_Ordered]," + //53
            "[PO_EDI_Data].[Unit_Code]," + //54
            "[PO_EDI_Data].[Width]," + //55
            "[PO_EDI_Data].[Min_Length]," + //56
            "[PO_EDI_Data].[Max_Length]," + //57
            "[PO_EDI_Data].[Material_Type]," + //58
            "[PO_EDI_Data].[Ordered_By]," + //59
            "[PO_EDI_Data].[Sidemark]," + //60
            "[PO_EDI_Data].[Comments]," + //61
            "[PO_EDI_Data].[Ship_Date_Req_Line]," + //62
            "[PO_EDI_Data].[Ship_Date_Mand_Line]," + //63
            "[PO_EDI_Data].[Ship_Not_Before_Line]," + //64
            "[PO_EDI_Data].[Delivery_Date_Line]," + //65
            "[PO_EDI_Data].[Cancel_Date_Line]," + //66
            "[PO_EDI_Data].[Ship_Line_Complete]," + //67
            "[PO_EDI_Data].[SCAC_Code]," + //68
            "[PO_EDI_Data].[Ship_Line_Via]," + //69
            "[PO_EDI_Data].[Unit_Price]," + //70
            "[PO_EDI_Data].[Basis_of_Unit_Price]," + //71
            "[PO_EDI_Data].[PO_Sent_Date]," + //72
            "[PO_EDI_Data].[PO_Ack_Date]," + //73
            "[PO_EDI_Data].[PO_Ship_Date]," + //74
            "[PO_EDI_Data].[Status]," + //75
            "[PO_EDI_Data].[Store_Code]," + //76
            "[PO_EDI_Data].[InsertedBy]," + //77
            "[PO_EDI_Data].[InsertedDateTime]," + //78
            "[PO_EDI_Data].[LastChangedBy]," + //79
            "[PO_EDI_Data].[LastChangedDateTime] " + //80
            "FROM [dbo].[PO_EDI_Data] WITH(NOLOCK) ";
    }
}
