/*
 * Maps one row of the E855Lines table to an object and back. Query builds objects from BASE_QUERY
 * rows, Save either inserts or updates only the columns that changed, Refresh reloads the row, and
 * Delete removes it by its SeqNum key. Every data column is held twice: once in a public property
 * that callers edit, and once in a private field holding the value last read. Init and the
 * constructor set both together, so Save can compare them column by column. SeqNum zero marks an
 * object with no row yet, which sends Save down the INSERT path. The audit columns are read back
 * by Init but are never sent to the database by this class.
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
    /// Model for one line of an EDI 855 purchase-order acknowledgment.
    /// </summary>
    public class E855Lines : AbstractModel
    {
        /// <summary>
        /// One logger shared by every instance, named after the class's full name. Save, Refresh,
        /// Query and Delete each catch exceptions, log them here, and then turn them into a result
        /// entry, a false return or a shortened list instead of letting them propagate to the
        /// caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(E855Lines).FullName);

        /// <summary>
        /// Only DefaultFriendlyName reads this constant. The SQL strings below write
        /// [dbo].[E855Lines] out literally, and ToString returns its own literal, so changing this
        /// value does not change which table is read or written.
        /// </summary>
        public static readonly string TABLE = "E855Lines";
        /// <summary>
        /// Public column-name constants. None of the SQL in this class reads them: BASE_QUERY, the
        /// SET fragments in Save and the INSERT column list each spell the names out. A renamed
        /// column therefore has to be changed here and in all three places, or the constants and
        /// the SQL will disagree.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PONum = "PONum";
        public static readonly string CN_POLine = "POLine";
        public static readonly string CN_Control_Number = "Control_Number";
        public static readonly string CN_Date_Rcvd = "Date_Rcvd";
        public static readonly string CN_Duns_Number = "Duns_Number";
        public static readonly string CN_AcctNum_with_Vendor = "AcctNum_with_Vendor";
        public static readonly string CN_Vendors_Number = "Vendors_Number";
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
        public static readonly string CN_PO_Date = "PO_Date";
        public static readonly string CN_Promised_Shipping_Date = "Promised_Shipping_Date";
        public static readonly string CN_Promised_Delivery_Date = "Promised_Delivery_Date";
        public static readonly string CN_Ship_Order_Complete = "Ship_Order_Complete";
        public static readonly string CN_Ship_Via_Default = "Ship_Via_Default";
        public static readonly string CN_Acknowledgment = "Acknowledgment";
        public static readonly string CN_Class_of_Contract = "Class_of_Contract";
        public static readonly string CN_SellerRefNum = "SellerRefNum";
        public static readonly string CN_Total_Lines = "Total_Lines";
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
        public static readonly string CN_Amt_Shipped = "Amt_Shipped";
        public static readonly string CN_Amt_Pending = "Amt_Pending";
        public static readonly string CN_Unit_Code = "Unit_Code";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Length = "Length";
        public static readonly string CN_Material_Type = "Material_Type";
        public static readonly string CN_Ordered_By = "Ordered_By";
        public static readonly string CN_Sidemark = "Sidemark";
        public static readonly string CN_Comments = "Comments";
        public static readonly string CN_Line_Item_Acknowledgment = "Line_Item_Acknowledgment";
        public static readonly string CN_SCAC_Code = "SCAC_Code";
        public static readonly string CN_Ship_Line_Via = "Ship_Line_Via";
        public static readonly string CN_Unit_Price = "Unit_Price";
        public static readonly string CN_Basis_of_Unit_Price = "Basis_of_Unit_Price";
        public static readonly string CN_Status_Code = "Status_Code";
        public static readonly string CN_Status_Desc = "Status_Desc";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_Contract_Num = "Contract_Num";
        public static readonly string CN_Method_of_Payment = "Method_of_Payment";
        public static readonly string CN_Terms_Desc = "Terms_Desc";
        public static readonly string CN_ChainNum = "ChainNum";
        public static readonly string CN_Salesperson = "Salesperson";
        public static readonly string CN_Delivery_Tel = "Delivery_Tel";
        public static readonly string CN_Order_Qty = "Order_Qty";
        public static readonly string CN_Max_Pieces = "Max_Pieces";
        public static readonly string CN_InsertDateTime = "InsertDateTime";
        public static readonly string CN_DLFileName = "DLFileName";
        public static readonly string CN_BAK_PurposeCode = "BAK_PurposeCode";
        public static readonly string CN_PO1_ExistResvNum = "PO1_ExistResvNum";
        public static readonly string CN_PO1_SameDyeLot = "PO1_SameDyeLot";
        public static readonly string CN_PO1_PoLine_Org850 = "PO1_PoLine_Org850";
        public static readonly string CN_ACK_ProductionDate = "ACK_ProductionDate";
        public static readonly string CN_ACK_AllocationDate = "ACK_AllocationDate";
        public static readonly string CN_DTM_ShipDate = "DTM_ShipDate";
        public static readonly string CN_ACK_EstDeliveryDate = "ACK_EstDeliveryDate";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes that Save passes with SqlDbType.VarChar when it adds each string column's
        /// parameter, in both the UPDATE and the INSERT branch. For example, Comments goes out with
        /// 255, Ordered_By with 100 and Store_State with 5. Int, double and date columns have no
        /// size here and are added through the overload that takes only a name and a value.
        /// </summary>
        public static readonly int PONUM_SIZE = 50;
        public static readonly int DUNS_NUMBER_SIZE = 50;
        public static readonly int ACCTNUM_WITH_VENDOR_SIZE = 50;
        public static readonly int VENDORS_NUMBER_SIZE = 50;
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
        public static readonly int SHIP_ORDER_COMPLETE_SIZE = 50;
        public static readonly int SHIP_VIA_DEFAULT_SIZE = 50;
        public static readonly int ACKNOWLEDGMENT_SIZE = 50;
        public static readonly int CLASS_OF_CONTRACT_SIZE = 50;
        public static readonly int SELLERREFNUM_SIZE = 50;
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
        public static readonly int MATERIAL_TYPE_SIZE = 50;
        public static readonly int ORDERED_BY_SIZE = 100;
        public static readonly int SIDEMARK_SIZE = 50;
        public static readonly int COMMENTS_SIZE = 255;
        public static readonly int LINE_ITEM_ACKNOWLEDGMENT_SIZE = 50;
        public static readonly int SCAC_CODE_SIZE = 50;
        public static readonly int SHIP_LINE_VIA_SIZE = 50;
        public static readonly int BASIS_OF_UNIT_PRICE_SIZE = 50;
        public static readonly int STATUS_CODE_SIZE = 50;
        public static readonly int STATUS_DESC_SIZE = 50;
        public static readonly int SKU_SIZE = 50;
        public static readonly int CONTRACT_NUM_SIZE = 50;
        public static readonly int METHOD_OF_PAYMENT_SIZE = 50;
        public static readonly int TERMS_DESC_SIZE = 50;
        public static readonly int CHAINNUM_SIZE = 50;
        public static readonly int SALESPERSON_SIZE = 50;
        public static readonly int DELIVERY_TEL_SIZE = 50;
        public static readonly int MAX_PIECES_SIZE = 50;
        public static readonly int DLFILENAME_SIZE = 50;
        public static readonly int BAK_PURPOSECODE_SIZE = 50;
        public static readonly int PO1_EXISTRESVNUM_SIZE = 50;
        public static readonly int PO1_SAMEDYELOT_SIZE = 50;
        public static readonly int PO1_POLINE_ORG850_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last set by the constructor, Init or Delete; nothing else
        /// assigns these fields. Save compares each public property with its field and writes a
        /// column only when the two differ. So a property edited and then set back to its loaded
        /// value produces no write for that column.
        /// </summary>
        private int _seqNum;
        private string _pONum;
        private int _pOLine;
        private int _control_Number;
        /// <summary>
        /// Date columns use the project's Date type, filled in Init by converting the column's
        /// text. The nullable DateTime? type is used only for the three timestamp columns that Init
        /// reads through SqlHelper.GetNullableDate.
        /// </summary>
        private Date _date_Rcvd;
        private string _duns_Number;
        private string _acctNum_with_Vendor;
        private string _vendors_Number;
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
        private Date _pO_Date;
        private Date _promised_Shipping_Date;
        private Date _promised_Delivery_Date;
        private string _ship_Order_Complete;
        private string _ship_Via_Default;
        private string _acknowledgment;
        private string _class_of_Contract;
        private string _sellerRefNum;
        private int _total_Lines;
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
        /// <summary>
        /// Amounts, sizes, price and quantity are doubles. Init reads them with GetDouble, and Save
        /// compares them with exact != against the snapshot.
        /// </summary>
        private double _amt_Shipped;
        private double _amt_Pending;
        private string _unit_Code;
        private double _width;
        private double _length;
        private string _material_Type;
        private string _ordered_By;
        private string _sidemark;
        private string _comments;
        private string _line_Item_Acknowledgment;
        private string _sCAC_Code;
        private string _ship_Line_Via;
        private double _unit_Price;
        private string _basis_of_Unit_Price;
        private string _status_Code;
        private string _status_Desc;
        private string _sKU;
        private string _contract_Num;
        private string _method_of_Payment;
        private string _terms_Desc;
        private string _chainNum;
        private string _salesperson;
        private string _delivery_Tel;
        private double _order_Qty;
        private string _max_Pieces;
        /// <summary>
        /// InsertDateTime is an ordinary data column that Save sends in both the INSERT and the
        /// UPDATE. It is distinct from _insertedDateTime below, which belongs to the audit group
        /// that Save never writes.
        /// </summary>
        private DateTime? _insertDateTime;
        private string _dLFileName;
        private string _bAK_PurposeCode;
        private string _pO1_ExistResvNum;
        private string _pO1_SameDyeLot;
        private string _pO1_PoLine_Org850;
        private Date _aCK_ProductionDate;
        private Date _aCK_AllocationDate;
        private Date _dTM_ShipDate;
        private Date _aCK_EstDeliveryDate;
        /// <summary>
        /// Audit fields: filled from the row by Init and cleared by Delete, but absent from every
        /// SET and INSERT in Save. The LastChangedDateTime value read with the row is what Save's
        /// UPDATE matches on in its WHERE clause.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its snapshot field to the same default, so a fresh object has no
        /// column that counts as changed. Strings start empty, numbers start at zero and dates
        /// start at null. SeqNum zero makes ExistsInDatabase false, so the first Save on a new
        /// object inserts. AddOnInit(true) is called last, once all defaults are in place.
        /// </summary>
        public E855Lines()
        {
            // Each statement assigns the field and the property in one chain to keep the pair
            // equal. Assigning only the property here would make an untouched column look changed
            // to Save's comparison.
            SeqNum = _seqNum = 0;
            PONum = _pONum = "";
            POLine = _pOLine = 0;
            Control_Number = _control_Number = 0;
            // Dates start as null, not as some default date. A new object that is saved without
            // setting them inserts with these properties still null.
            Date_Rcvd = _date_Rcvd = null;
            Duns_Number = _duns_Number = "";
            AcctNum_with_Vendor = _acctNum_with_Vendor = "";
            Vendors_Number = _vendors_Number = "";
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
            PO_Date = _pO_Date = null;
            Promised_Shipping_Date = _promised_Shipping_Date = null;
            Promised_Delivery_Date = _promised_Delivery_Date = null;
            Ship_Order_Complete = _ship_Order_Complete = "";
            Ship_Via_Default = _ship_Via_Default = "";
            Acknowledgment = _acknowledgment = "";
            Class_of_Contract = _class_of_Contract = "";
            SellerRefNum = _sellerRefNum = "";
            Total_Lines = _total_Lines = 0;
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
            Amt_Shipped = _amt_Shipped = 0;
            Amt_Pending = _amt_Pending = 0;
            Unit_Code = _unit_Code = "";
            Width = _width = 0;
            Length = _length = 0;
            Material_Type = _material_Type = "";
            Ordered_By = _ordered_By = "";
            Sidemark = _sidemark = "";
            Comments = _comments = "";
            Line_Item_Acknowledgment = _line_Item_Acknowledgment = "";
            SCAC_Code = _sCAC_Code = "";
            Ship_Line_Via = _ship_Line_Via = "";
            Unit_Price = _unit_Price = 0;
            Basis_of_Unit_Price = _basis_of_Unit_Price = "";
            Status_Code = _status_Code = "";
            Status_Desc = _status_Desc = "";
            SKU = _sKU = "";
            Contract_Num = _contract_Num = "";
            Method_of_Payment = _method_of_Payment = "";
            Terms_Desc = _terms_Desc = "";
            ChainNum = _chainNum = "";
            Salesperson = _salesperson = "";
            Delivery_Tel = _delivery_Tel = "";
            Order_Qty = _order_Qty = 0;
            Max_Pieces = _max_Pieces = "";
            // InsertDateTime starts null like the audit timestamps further down. Unlike them, it
            // is part of both the INSERT and the change-tracked UPDATE.
            InsertDateTime = _insertDateTime = null;
            DLFileName = _dLFileName = "";
            BAK_PurposeCode = _bAK_PurposeCode = "";
            PO1_ExistResvNum = _pO1_ExistResvNum = "";
            PO1_SameDyeLot = _pO1_SameDyeLot = "";
            PO1_PoLine_Org850 = _pO1_PoLine_Org850 = "";
            ACK_ProductionDate = _aCK_ProductionDate = null;
            ACK_AllocationDate = _aCK_AllocationDate = null;
            DTM_ShipDate = _dTM_ShipDate = null;
            ACK_EstDeliveryDate = _aCK_EstDeliveryDate = null;
            // The audit properties start empty or null here and are only given real values when
            // Init reads a stored row.
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // This also runs when the reader constructor chains to this one. A loaded object
            // therefore gets AddOnInit(true) on its defaults first, then Init, then
            // AddOnInit(false).
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row. The reader must already have been
        /// advanced with Read, and its columns must come in BASE_QUERY order. The constructor is
        /// internal, so rows become objects only through code in this assembly, such as Query.
        /// </summary>
        internal E855Lines(SqlDataReader rs) : this()
        {
            // Init overwrites every default that this() has just set, including SeqNum. The result
            // counts as existing in the database whenever the row's key is nonzero.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies one row into both the properties and their snapshot fields by ordinal, 0 through
        /// 97. Afterwards no column counts as changed, and any unsaved edits are gone. Ordinals are
        /// fixed positions in BASE_QUERY: inserting a column in the middle of that list shifts
        /// every later ordinal here, and each read would then land on the wrong column.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32, GetString and GetDouble need a non-null value of the matching type at
            // their ordinal. Only the columns at ordinals 84, 95 and 97 go through
            // SqlHelper.GetNullableDate, which hands back a DateTime? instead.
            SeqNum = _seqNum = rs.GetInt32(0);
            // Every text column passes through Utilities.EvalStringIgnoreTab before it is stored.
            // The snapshot receives the same processed text, so Save compares edits against the
            // processed value rather than the raw column contents.
            PONum = _pONum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            POLine = _pOLine = rs.GetInt32(2);
            Control_Number = _control_Number = rs.GetInt32(3);
            // Date columns are fetched as text and converted with Date.DateFromString. The
            // converted object goes into both the property and its field, so until the property is
            // reassigned, Save compares that same object with itself.
            Date_Rcvd = _date_Rcvd = Date.DateFromString(rs.GetString(4));
            Duns_Number = _duns_Number = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            AcctNum_with_Vendor = _acctNum_with_Vendor = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Vendors_Number = _vendors_Number = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Store_Name = _store_Name = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Store_Address_1 = _store_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Store_Address_2 = _store_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Store_City = _store_City = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Store_State = _store_State = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Store_Zip = _store_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Store_Telephone = _store_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Store_Fax = _store_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            BillTo_Name = _billTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            BillTo_Address_1 = _billTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            BillTo_Address_2 = _billTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            BillTo_City = _billTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            BillTo_State = _billTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            BillTo_Zip = _billTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            Supplier_Add_1 = _supplier_Add_1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Supplier_Add_2 = _supplier_Add_2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Supplier_City = _supplier_City = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Supplier_State = _supplier_State = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Supplier_Zip = _supplier_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Supplier_Telephone = _supplier_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Supplier_Fax = _supplier_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Department_Number = _department_Number = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            // The purchase-order dates follow the same text-to-Date path as Date_Rcvd, at ordinals
            // 31 to 33.
            PO_Date = _pO_Date = Date.DateFromString(rs.GetString(31));
            Promised_Shipping_Date = _promised_Shipping_Date = Date.DateFromString(rs.GetString(32));
            Promised_Delivery_Date = _promised_Delivery_Date = Date.DateFromString(rs.GetString(33));
            Ship_Order_Complete = _ship_Order_Complete = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            Ship_Via_Default = _ship_Via_Default = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            Acknowledgment = _acknowledgment = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            Class_of_Contract = _class_of_Contract = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            SellerRefNum = _sellerRefNum = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            // Total_Lines is read as an int, so its column must hold an integer value at ordinal
            // 39.
            Total_Lines = _total_Lines = rs.GetInt32(39);
            ShipTo_Name = _shipTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            ShipTo_Address_1 = _shipTo_Address_1 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            ShipTo_Address_2 = _shipTo_Address_2 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            ShipTo_City = _shipTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            ShipTo_State = _shipTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            ShipTo_Zip = _shipTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            FOB_Ship_Point = _fOB_Ship_Point = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            SupStyleItem = _supStyleItem = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            SupStyleItemNum = _supStyleItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            SuppColorDesc = _suppColorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            SupColorDescNum = _supColorDescNum = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            PrivStyleItem = _privStyleItem = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            PrivStyleItemNum = _privStyleItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            PrivColorDesc = _privColorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            PrivColorDescNum = _privColorDescNum = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            RollNum = _rollNum = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            DyeLot = _dyeLot = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            // GetDouble does no conversion: the value at ordinals 59, 60, 62, 63, 71 and 82 must
            // already arrive as a double.
            Amt_Shipped = _amt_Shipped = rs.GetDouble(59);
            Amt_Pending = _amt_Pending = rs.GetDouble(60);
            Unit_Code = _unit_Code = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            Width = _width = rs.GetDouble(62);
            Length = _length = rs.GetDouble(63);
            Material_Type = _material_Type = Utilities.EvalStringIgnoreTab(rs.GetString(64));
            Ordered_By = _ordered_By = Utilities.EvalStringIgnoreTab(rs.GetString(65));
            Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(66));
            Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            Line_Item_Acknowledgment = _line_Item_Acknowledgment = Utilities.EvalStringIgnoreTab(rs.GetString(68));
            SCAC_Code = _sCAC_Code = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            Ship_Line_Via = _ship_Line_Via = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            Unit_Price = _unit_Price = rs.GetDouble(71);
            Basis_of_Unit_Price = _basis_of_Unit_Price = Utilities.EvalStringIgnoreTab(rs.GetString(72));
            Status_Code = _status_Code = Utilities.EvalStringIgnoreTab(rs.GetString(73));
            Status_Desc = _status_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(74));
            SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(75));
            Contract_Num = _contract_Num = Utilities.EvalStringIgnoreTab(rs.GetString(76));
            Method_of_Payment = _method_of_Payment = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            Terms_Desc = _terms_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(78));
            ChainNum = _chainNum = Utilities.EvalStringIgnoreTab(rs.GetString(79));
            Salesperson = _salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(80));
            Delivery_Tel = _delivery_Tel = Utilities.EvalStringIgnoreTab(rs.GetString(81));
            Order_Qty = _order_Qty = rs.GetDouble(82);
            Max_Pieces = _max_Pieces = Utilities.EvalStringIgnoreTab(rs.GetString(83));
            // A NULL InsertDateTime becomes a null DateTime? here instead of failing the read. The
            // same applies to the audit timestamps at ordinals 95 and 97.
            InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 84);
            DLFileName = _dLFileName = Utilities.EvalStringIgnoreTab(rs.GetString(85));
            BAK_PurposeCode = _bAK_PurposeCode = Utilities.EvalStringIgnoreTab(rs.GetString(86));
            PO1_ExistResvNum = _pO1_ExistResvNum = Utilities.EvalStringIgnoreTab(rs.GetString(87));
            PO1_SameDyeLot = _pO1_SameDyeLot = Utilities.EvalStringIgnoreTab(rs.GetString(88));
            PO1_PoLine_Org850 = _pO1_PoLine_Org850 = Utilities.EvalStringIgnoreTab(rs.GetString(89));
            // The acknowledgment and shipping dates at ordinals 90 to 93 use the same text
            // conversion as the header dates.
            ACK_ProductionDate = _aCK_ProductionDate = Date.DateFromString(rs.GetString(90));
            ACK_AllocationDate = _aCK_AllocationDate = Date.DateFromString(rs.GetString(91));
            DTM_ShipDate = _dTM_ShipDate = Date.DateFromString(rs.GetString(92));
            ACK_EstDeliveryDate = _aCK_EstDeliveryDate = Date.DateFromString(rs.GetString(93));
            // Audit values are read like any other column and stored in both places, even though
            // Save never writes them back.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(94));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 95);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(96));
            // Read last. Save's next UPDATE matches against this value, so its concurrency
            // condition uses the timestamp from the most recent Init, unless code in this assembly
            // has set the property since.
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 97);
        }

        /// <summary>
        /// SeqNum is the table key and the only identity this class uses: ExistsInDatabase, Equals,
        /// GetHashCode, Refresh and Delete all work from it. The setter is internal, so outside
        /// code cannot point an object at a different row. Save sets it from the new identity after
        /// an insert, and Delete sets it back to zero.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// The data properties are plain auto-properties with no checks of their own. Edits stay in
        /// memory until Save, where each property is compared with its snapshot field.
        /// </summary>
        public string PONum { get; set; }
        public int POLine { get; set; }
        public int Control_Number { get; set; }
        /// <summary>
        /// A Date-typed property may hold null. Save passes it to SqlHelper.AddWithValue as it
        /// stands.
        /// </summary>
        public Date Date_Rcvd { get; set; }
        public string Duns_Number { get; set; }
        public string AcctNum_with_Vendor { get; set; }
        public string Vendors_Number { get; set; }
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
        public Date PO_Date { get; set; }
        public Date Promised_Shipping_Date { get; set; }
        public Date Promised_Delivery_Date { get; set; }
        public string Ship_Order_Complete { get; set; }
        public string Ship_Via_Default { get; set; }
        public string Acknowledgment { get; set; }
        public string Class_of_Contract { get; set; }
        public string SellerRefNum { get; set; }
        public int Total_Lines { get; set; }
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
        public double Amt_Shipped { get; set; }
        public double Amt_Pending { get; set; }
        public string Unit_Code { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public string Material_Type { get; set; }
        public string Ordered_By { get; set; }
        public string Sidemark { get; set; }
        public string Comments { get; set; }
        public string Line_Item_Acknowledgment { get; set; }
        public string SCAC_Code { get; set; }
        public string Ship_Line_Via { get; set; }
        public double Unit_Price { get; set; }
        public string Basis_of_Unit_Price { get; set; }
        public string Status_Code { get; set; }
        public string Status_Desc { get; set; }
        public string SKU { get; set; }
        public string Contract_Num { get; set; }
        public string Method_of_Payment { get; set; }
        public string Terms_Desc { get; set; }
        public string ChainNum { get; set; }
        public string Salesperson { get; set; }
        public string Delivery_Tel { get; set; }
        public double Order_Qty { get; set; }
        public string Max_Pieces { get; set; }
        /// <summary>
        /// Unlike the audit timestamps below, this property has a public setter and is written by
        /// Save.
        /// </summary>
        public DateTime? InsertDateTime { get; set; }
        public string DLFileName { get; set; }
        public string BAK_PurposeCode { get; set; }
        public string PO1_ExistResvNum { get; set; }
        public string PO1_SameDyeLot { get; set; }
        public string PO1_PoLine_Org850 { get; set; }
        public Date ACK_ProductionDate { get; set; }
        public Date ACK_AllocationDate { get; set; }
        public Date DTM_ShipDate { get; set; }
        public Date ACK_EstDeliveryDate { get; set; }
        /// <summary>
        /// Audit properties can be set only from within this assembly, and Save neither inserts nor
        /// updates them. Their stored values reach the object only through Init, which Refresh runs
        /// after every successful write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// True once SeqNum is nonzero, meaning the object was loaded from a row or has just
        /// received an identity from an insert. A successful Delete sets SeqNum back to zero, which
        /// makes this false again.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase. A Save on an object with SeqNum zero inserts,
        /// and any other Save updates.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text: SeqNum 42 gives "42", and an unsaved object gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        /// <summary>
        /// Every instance shares this name, since it is the TABLE constant and not anything taken
        /// from the row.
        /// </summary>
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
            // The operation is fixed here, before PreSave runs, from whether SeqNum is nonzero.
            // Validation later reads it back through ores.Operation, so it checks the same
            // operation that the branch below performs.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The using block disposes the command when Save leaves it, including when an
                // exception is thrown. Every parameter for either branch is added to this single
                // command.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and before any property is compared with its
                    // snapshot, so anything it changes on the object is seen by both. It runs
                    // whether or not skipValidation is set.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // If ores reports an error at this point, the whole block is skipped: no SQL
                    // runs, PostSave is not called, and ores is returned as it stands.
                    if (!ores.IsError)
                    {
                        // res stays null when an update finds no changed column. The null check
                        // further down then skips AddResult and Refresh for that case.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // set collects one ",[Col]=@Col" fragment per changed column. Each
                            // parameter is added together with its fragment, so the command never
                            // carries parameters for unchanged columns.
                            string set = "";
                            // C# string != compares by value, so setting a property to text equal
                            // to the snapshot writes nothing. Null and an empty string are
                            // different values, so setting a loaded empty text to null counts as a
                            // change.
                            if (PONum != _pONum) { set += ",[PONum]=@PONum"; SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum)); }
                            // Int columns compare by value and are added through the untyped
                            // AddWithValue overload, with no size.
                            if (POLine != _pOLine) { set += ",[POLine]=@POLine"; SqlHelper.AddWithValue(cmd, "@POLine", POLine); }
                            if (Control_Number != _control_Number) { set += ",[Control_Number]=@Control_Number"; SqlHelper.AddWithValue(cmd, "@Control_Number", Control_Number); }
                            // Date columns use the Date type's != against the snapshot object and
                            // are added without a SqlDbType or size.
                            if (Date_Rcvd != _date_Rcvd) { set += ",[Date_Rcvd]=@Date_Rcvd"; SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd); }
                            if (Duns_Number != _duns_Number) { set += ",[Duns_Number]=@Duns_Number"; SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number)); }
                            if (AcctNum_with_Vendor != _acctNum_with_Vendor) { set += ",[AcctNum_with_Vendor]=@AcctNum_with_Vendor"; SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor)); }
                            if (Vendors_Number != _vendors_Number) { set += ",[Vendors_Number]=@Vendors_Number"; SqlHelper.AddWithValue(cmd, "@Vendors_Number", SqlDbType.VarChar, VENDORS_NUMBER_SIZE, EvalSqlString(false, true, Vendors_Number)); }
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
                            // The three header dates each take the same compare-then-add path, so
                            // each one is sent only when its property no longer equals the loaded
                            // Date.
                            if (PO_Date != _pO_Date) { set += ",[PO_Date]=@PO_Date"; SqlHelper.AddWithValue(cmd, "@PO_Date", PO_Date); }
                            if (Promised_Shipping_Date != _promised_Shipping_Date) { set += ",[Promised_Shipping_Date]=@Promised_Shipping_Date"; SqlHelper.AddWithValue(cmd, "@Promised_Shipping_Date", Promised_Shipping_Date); }
                            if (Promised_Delivery_Date != _promised_Delivery_Date) { set += ",[Promised_Delivery_Date]=@Promised_Delivery_Date"; SqlHelper.AddWithValue(cmd, "@Promised_Delivery_Date", Promised_Delivery_Date); }
                            if (Ship_Order_Complete != _ship_Order_Complete) { set += ",[Ship_Order_Complete]=@Ship_Order_Complete"; SqlHelper.AddWithValue(cmd, "@Ship_Order_Complete", SqlDbType.VarChar, SHIP_ORDER_COMPLETE_SIZE, EvalSqlString(false, true, Ship_Order_Complete)); }
                            if (Ship_Via_Default != _ship_Via_Default) { set += ",[Ship_Via_Default]=@Ship_Via_Default"; SqlHelper.AddWithValue(cmd, "@Ship_Via_Default", SqlDbType.VarChar, SHIP_VIA_DEFAULT_SIZE, EvalSqlString(false, true, Ship_Via_Default)); }
                            if (Acknowledgment != _acknowledgment) { set += ",[Acknowledgment]=@Acknowledgment"; SqlHelper.AddWithValue(cmd, "@Acknowledgment", SqlDbType.VarChar, ACKNOWLEDGMENT_SIZE, EvalSqlString(false, true, Acknowledgment)); }
                            if (Class_of_Contract != _class_of_Contract) { set += ",[Class_of_Contract]=@Class_of_Contract"; SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract)); }
                            if (SellerRefNum != _sellerRefNum) { set += ",[SellerRefNum]=@SellerRefNum"; SqlHelper.AddWithValue(cmd, "@SellerRefNum", SqlDbType.VarChar, SELLERREFNUM_SIZE, EvalSqlString(false, true, SellerRefNum)); }
                            // Total_Lines is compared as an int, so only a different whole number
                            // marks it as changed.
                            if (Total_Lines != _total_Lines) { set += ",[Total_Lines]=@Total_Lines"; SqlHelper.AddWithValue(cmd, "@Total_Lines", Total_Lines); }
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
                            // Doubles compare exactly. A loaded Width of 12 reassigned to 12.0 is
                            // equal and is not written, while a computed 0.1 + 0.2 differs from a
                            // loaded 0.3 and is written.
                            if (Amt_Shipped != _amt_Shipped) { set += ",[Amt_Shipped]=@Amt_Shipped"; SqlHelper.AddWithValue(cmd, "@Amt_Shipped", Amt_Shipped); }
                            if (Amt_Pending != _amt_Pending) { set += ",[Amt_Pending]=@Amt_Pending"; SqlHelper.AddWithValue(cmd, "@Amt_Pending", Amt_Pending); }
                            if (Unit_Code != _unit_Code) { set += ",[Unit_Code]=@Unit_Code"; SqlHelper.AddWithValue(cmd, "@Unit_Code", SqlDbType.VarChar, UNIT_CODE_SIZE, EvalSqlString(false, true, Unit_Code)); }
                            if (Width != _width) { set += ",[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", Width); }
                            if (Length != _length) { set += ",[Length]=@Length"; SqlHelper.AddWithValue(cmd, "@Length", Length); }
                            if (Material_Type != _material_Type) { set += ",[Material_Type]=@Material_Type"; SqlHelper.AddWithValue(cmd, "@Material_Type", SqlDbType.VarChar, MATERIAL_TYPE_SIZE, EvalSqlString(false, true, Material_Type)); }
                            // Ordered_By and Comments carry the largest sizes in this list, 100
                            // and 255; most other text columns pass 50.
                            if (Ordered_By != _ordered_By) { set += ",[Ordered_By]=@Ordered_By"; SqlHelper.AddWithValue(cmd, "@Ordered_By", SqlDbType.VarChar, ORDERED_BY_SIZE, EvalSqlString(false, true, Ordered_By)); }
                            if (Sidemark != _sidemark) { set += ",[Sidemark]=@Sidemark"; SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark)); }
                            if (Comments != _comments) { set += ",[Comments]=@Comments"; SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments)); }
                            if (Line_Item_Acknowledgment != _line_Item_Acknowledgment) { set += ",[Line_Item_Acknowledgment]=@Line_Item_Acknowledgment"; SqlHelper.AddWithValue(cmd, "@Line_Item_Acknowledgment", SqlDbType.VarChar, LINE_ITEM_ACKNOWLEDGMENT_SIZE, EvalSqlString(false, true, Line_Item_Acknowledgment)); }
                            if (SCAC_Code != _sCAC_Code) { set += ",[SCAC_Code]=@SCAC_Code"; SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code)); }
                            if (Ship_Line_Via != _ship_Line_Via) { set += ",[Ship_Line_Via]=@Ship_Line_Via"; SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via)); }
                            if (Unit_Price != _unit_Price) { set += ",[Unit_Price]=@Unit_Price"; SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price); }
                            if (Basis_of_Unit_Price != _basis_of_Unit_Price) { set += ",[Basis_of_Unit_Price]=@Basis_of_Unit_Price"; SqlHelper.AddWithValue(cmd, "@Basis_of_Unit_Price", SqlDbType.VarChar, BASIS_OF_UNIT_PRICE_SIZE, EvalSqlString(false, true, Basis_of_Unit_Price)); }
                            if (Status_Code != _status_Code) { set += ",[Status_Code]=@Status_Code"; SqlHelper.AddWithValue(cmd, "@Status_Code", SqlDbType.VarChar, STATUS_CODE_SIZE, EvalSqlString(false, true, Status_Code)); }
                            if (Status_Desc != _status_Desc) { set += ",[Status_Desc]=@Status_Desc"; SqlHelper.AddWithValue(cmd, "@Status_Desc", SqlDbType.VarChar, STATUS_DESC_SIZE, EvalSqlString(false, true, Status_Desc)); }
                            if (SKU != _sKU) { set += ",[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU)); }
                            if (Contract_Num != _contract_Num) { set += ",[Contract_Num]=@Contract_Num"; SqlHelper.AddWithValue(cmd, "@Contract_Num", SqlDbType.VarChar, CONTRACT_NUM_SIZE, EvalSqlString(false, true, Contract_Num)); }
                            if (Method_of_Payment != _method_of_Payment) { set += ",[Method_of_Payment]=@Method_of_Payment"; SqlHelper.AddWithValue(cmd, "@Method_of_Payment", SqlDbType.VarChar, METHOD_OF_PAYMENT_SIZE, EvalSqlString(false, true, Method_of_Payment)); }
                            if (Terms_Desc != _terms_Desc) { set += ",[Terms_Desc]=@Terms_Desc"; SqlHelper.AddWithValue(cmd, "@Terms_Desc", SqlDbType.VarChar, TERMS_DESC_SIZE, EvalSqlString(false, true, Terms_Desc)); }
                            if (ChainNum != _chainNum) { set += ",[ChainNum]=@ChainNum"; SqlHelper.AddWithValue(cmd, "@ChainNum", SqlDbType.VarChar, CHAINNUM_SIZE, EvalSqlString(false, true, ChainNum)); }
                            if (Salesperson != _salesperson) { set += ",[Salesperson]=@Salesperson"; SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson)); }
                            if (Delivery_Tel != _delivery_Tel) { set += ",[Delivery_Tel]=@Delivery_Tel"; SqlHelper.AddWithValue(cmd, "@Delivery_Tel", SqlDbType.VarChar, DELIVERY_TEL_SIZE, EvalSqlString(false, true, Delivery_Tel)); }
                            if (Order_Qty != _order_Qty) { set += ",[Order_Qty]=@Order_Qty"; SqlHelper.AddWithValue(cmd, "@Order_Qty", Order_Qty); }
                            if (Max_Pieces != _max_Pieces) { set += ",[Max_Pieces]=@Max_Pieces"; SqlHelper.AddWithValue(cmd, "@Max_Pieces", SqlDbType.VarChar, MAX_PIECES_SIZE, EvalSqlString(false, true, Max_Pieces)); }
                            // InsertDateTime compares as a DateTime?. Null against a value, or two
                            // different values, counts as a change; null against null does not.
                            if (InsertDateTime != _insertDateTime) { set += ",[InsertDateTime]=@InsertDateTime"; SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime); }
                            if (DLFileName != _dLFileName) { set += ",[DLFileName]=@DLFileName"; SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName)); }
                            if (BAK_PurposeCode != _bAK_PurposeCode) { set += ",[BAK_PurposeCode]=@BAK_PurposeCode"; SqlHelper.AddWithValue(cmd, "@BAK_PurposeCode", SqlDbType.VarChar, BAK_PURPOSECODE_SIZE, EvalSqlString(false, true, BAK_PurposeCode)); }
                            if (PO1_ExistResvNum != _pO1_ExistResvNum) { set += ",[PO1_ExistResvNum]=@PO1_ExistResvNum"; SqlHelper.AddWithValue(cmd, "@PO1_ExistResvNum", SqlDbType.VarChar, PO1_EXISTRESVNUM_SIZE, EvalSqlString(false, true, PO1_ExistResvNum)); }
                            if (PO1_SameDyeLot != _pO1_SameDyeLot) { set += ",[PO1_SameDyeLot]=@PO1_SameDyeLot"; SqlHelper.AddWithValue(cmd, "@PO1_SameDyeLot", SqlDbType.VarChar, PO1_SAMEDYELOT_SIZE, EvalSqlString(false, true, PO1_SameDyeLot)); }
                            if (PO1_PoLine_Org850 != _pO1_PoLine_Org850) { set += ",[PO1_PoLine_Org850]=@PO1_PoLine_Org850"; SqlHelper.AddWithValue(cmd, "@PO1_PoLine_Org850", SqlDbType.VarChar, PO1_POLINE_ORG850_SIZE, EvalSqlString(false, true, PO1_PoLine_Org850)); }
                            // The acknowledgment and ship dates are the last change-tracked
                            // columns. The audit columns after them have no fragment here at all.
                            if (ACK_ProductionDate != _aCK_ProductionDate) { set += ",[ACK_ProductionDate]=@ACK_ProductionDate"; SqlHelper.AddWithValue(cmd, "@ACK_ProductionDate", ACK_ProductionDate); }
                            if (ACK_AllocationDate != _aCK_AllocationDate) { set += ",[ACK_AllocationDate]=@ACK_AllocationDate"; SqlHelper.AddWithValue(cmd, "@ACK_AllocationDate", ACK_AllocationDate); }
                            if (DTM_ShipDate != _dTM_ShipDate) { set += ",[DTM_ShipDate]=@DTM_ShipDate"; SqlHelper.AddWithValue(cmd, "@DTM_ShipDate", DTM_ShipDate); }
                            if (ACK_EstDeliveryDate != _aCK_EstDeliveryDate) { set += ",[ACK_EstDeliveryDate]=@ACK_EstDeliveryDate"; SqlHelper.AddWithValue(cmd, "@ACK_EstDeliveryDate", ACK_EstDeliveryDate); }
                            // An empty set means every property equals its snapshot. The UPDATE is
                            // then not run at all, which avoids sending a SET clause with nothing
                            // in it.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma of the first fragment. If
                                // only PONum and Width changed, set is
                                // ",[PONum]=@PONum,[Width]=@Width" and the clause becomes "SET
                                // [PONum]=@PONum,[Width]=@Width". The WHERE uses IS NULL for a row
                                // whose LastChangedDateTime is NULL, because comparing a column
                                // with = to a NULL value never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[E855Lines] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key parameter belongs only to the UPDATE branch. The INSERT
                                // branch has no WHERE and gets its key from the identity instead.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // @LastChangedDateTime is added only when the WHERE text above
                                // refers to it, so the parameter list always matches the SQL that
                                // was built.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The helper returns a SqlResponse. Its IsError below decides
                                // whether the result counts as a successful write and whether the
                                // object is reloaded.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The INSERT lists every data column but leaves out SeqNum, whose
                            // value comes back as the identity, and the four audit columns. The
                            // column list and the VALUES list must name the same columns in the
                            // same order. The AddWithValue calls below bind by name, so their
                            // order does not matter.
                            cmd.CommandText = "INSERT INTO [dbo].[E855Lines] ([PONum],[POLine],[Control_Number],[Date_Rcvd],[Duns_Number],[AcctNum_with_Vendor],[Vendors_Number],[Store_Name],[Store_Address_1],[Store_Address_2],[Store_City],[Store_State],[Store_Zip],[Store_Telephone],[Store_Fax],[BillTo_Name],[BillTo_Address_1],[BillTo_Address_2],[BillTo_City],[BillTo_State],[BillTo_Zip],[Supplier],[Supplier_Add_1],[Supplier_Add_2],[Supplier_City],[Supplier_State],[Supplier_Zip],[Supplier_Telephone],[Supplier_Fax],[Department_Number],[PO_Date],[Promised_Shipping_Date],[Promised_Delivery_Date],[Ship_Order_Complete],[Ship_Via_Default],[Acknowledgment],[Class_of_Contract],[SellerRefNum],[Total_Lines],[ShipTo_Name],[ShipTo_Address_1],[ShipTo_Address_2],[ShipTo_City],[ShipTo_State],[ShipTo_Zip],[FOB_Ship_Point],[SupStyleItem],[SupStyleItemNum],[SuppColorDesc],[SupColorDescNum],[PrivStyleItem],[PrivStyleItemNum],[PrivColorDesc],[PrivColorDescNum],[RollNum],[DyeLot],[UPC],[Manufacturer],[Amt_Shipped],[Amt_Pending],[Unit_Code],[Width],[Length],[Material_Type],[Ordered_By],[Sidemark],[Comments],[Line_Item_Acknowledgment],[SCAC_Code],[Ship_Line_Via],[Unit_Price],[Basis_of_Unit_Price],[Status_Code],[Status_Desc],[SKU],[Contract_Num],[Method_of_Payment],[Terms_Desc],[ChainNum],[Salesperson],[Delivery_Tel],[Order_Qty],[Max_Pieces],[InsertDateTime],[DLFileName],[BAK_PurposeCode],[PO1_ExistResvNum],[PO1_SameDyeLot],[PO1_PoLine_Org850],[ACK_ProductionDate],[ACK_AllocationDate],[DTM_ShipDate],[ACK_EstDeliveryDate]) VALUES (@PONum,@POLine,@Control_Number,@Date_Rcvd,@Duns_Number,@AcctNum_with_Vendor,@Vendors_Number,@Store_Name,@Store_Address_1,@Store_Address_2,@Store_City,@Store_State,@Store_Zip,@Store_Telephone,@Store_Fax,@BillTo_Name,@BillTo_Address_1,@BillTo_Address_2,@BillTo_City,@BillTo_State,@BillTo_Zip,@Supplier,@Supplier_Add_1,@Supplier_Add_2,@Supplier_City,@Supplier_State,@Supplier_Zip,@Supplier_Telephone,@Supplier_Fax,@Department_Number,@PO_Date,@Promised_Shipping_Date,@Promised_Delivery_Date,@Ship_Order_Complete,@Ship_Via_Default,@Acknowledgment,@Class_of_Contract,@SellerRefNum,@Total_Lines,@ShipTo_Name,@ShipTo_Address_1,@ShipTo_Address_2,@ShipTo_City,@ShipTo_State,@ShipTo_Zip,@FOB_Ship_Point,@SupStyleItem,@SupStyleItemNum,@SuppColorDesc,@SupColorDescNum,@PrivStyleItem,@PrivStyleItemNum,@PrivColorDesc,@PrivColorDescNum,@RollNum,@DyeLot,@UPC,@Manufacturer,@Amt_Shipped,@Amt_Pending,@Unit_Code,@Width,@Length,@Material_Type,@Ordered_By,@Sidemark,@Comments,@Line_Item_Acknowledgment,@SCAC_Code,@Ship_Line_Via,@Unit_Price,@Basis_of_Unit_Price,@Status_Code,@Status_Desc,@SKU,@Contract_Num,@Method_of_Payment,@Terms_Desc,@ChainNum,@Salesperson,@Delivery_Tel,@Order_Qty,@Max_Pieces,@InsertDateTime,@DLFileName,@BAK_PurposeCode,@PO1_ExistResvNum,@PO1_SameDyeLot,@PO1_PoLine_Org850,@ACK_ProductionDate,@ACK_AllocationDate,@DTM_ShipDate,@ACK_EstDeliveryDate)";
                            // Unlike the UPDATE branch, every parameter is added whether or not it
                            // differs from the snapshot. A new row therefore receives all current
                            // property values, including untouched defaults such as empty strings
                            // and zeros.
                            SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
                            SqlHelper.AddWithValue(cmd, "@POLine", POLine);
                            SqlHelper.AddWithValue(cmd, "@Control_Number", Control_Number);
                            SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
                            SqlHelper.AddWithValue(cmd, "@Duns_Number", SqlDbType.VarChar, DUNS_NUMBER_SIZE, EvalSqlString(false, true, Duns_Number));
                            SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor));
                            SqlHelper.AddWithValue(cmd, "@Vendors_Number", SqlDbType.VarChar, VENDORS_NUMBER_SIZE, EvalSqlString(false, true, Vendors_Number));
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
                            SqlHelper.AddWithValue(cmd, "@PO_Date", PO_Date);
                            SqlHelper.AddWithValue(cmd, "@Promised_Shipping_Date", Promised_Shipping_Date);
                            SqlHelper.AddWithValue(cmd, "@Promised_Delivery_Date", Promised_Delivery_Date);
                            SqlHelper.AddWithValue(cmd, "@Ship_Order_Complete", SqlDbType.VarChar, SHIP_ORDER_COMPLETE_SIZE, EvalSqlString(false, true, Ship_Order_Complete));
                            SqlHelper.AddWithValue(cmd, "@Ship_Via_Default", SqlDbType.VarChar, SHIP_VIA_DEFAULT_SIZE, EvalSqlString(false, true, Ship_Via_Default));
                            SqlHelper.AddWithValue(cmd, "@Acknowledgment", SqlDbType.VarChar, ACKNOWLEDGMENT_SIZE, EvalSqlString(false, true, Acknowledgment));
                            SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract));
                            SqlHelper.AddWithValue(cmd, "@SellerRefNum", SqlDbType.VarChar, SELLERREFNUM_SIZE, EvalSqlString(false, true, SellerRefNum));
                            SqlHelper.AddWithValue(cmd, "@Total_Lines", Total_Lines);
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
                            SqlHelper.AddWithValue(cmd, "@Amt_Shipped", Amt_Shipped);
                            SqlHelper.AddWithValue(cmd, "@Amt_Pending", Amt_Pending);
                            SqlHelper.AddWithValue(cmd, "@Unit_Code", SqlDbType.VarChar, UNIT_CODE_SIZE, EvalSqlString(false, true, Unit_Code));
                            SqlHelper.AddWithValue(cmd, "@Width", Width);
                            SqlHelper.AddWithValue(cmd, "@Length", Length);
                            SqlHelper.AddWithValue(cmd, "@Material_Type", SqlDbType.VarChar, MATERIAL_TYPE_SIZE, EvalSqlString(false, true, Material_Type));
                            SqlHelper.AddWithValue(cmd, "@Ordered_By", SqlDbType.VarChar, ORDERED_BY_SIZE, EvalSqlString(false, true, Ordered_By));
                            SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark));
                            SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
                            SqlHelper.AddWithValue(cmd, "@Line_Item_Acknowledgment", SqlDbType.VarChar, LINE_ITEM_ACKNOWLEDGMENT_SIZE, EvalSqlString(false, true, Line_Item_Acknowledgment));
                            SqlHelper.AddWithValue(cmd, "@SCAC_Code", SqlDbType.VarChar, SCAC_CODE_SIZE, EvalSqlString(false, true, SCAC_Code));
                            SqlHelper.AddWithValue(cmd, "@Ship_Line_Via", SqlDbType.VarChar, SHIP_LINE_VIA_SIZE, EvalSqlString(false, true, Ship_Line_Via));
                            SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
                            SqlHelper.AddWithValue(cmd, "@Basis_of_Unit_Price", SqlDbType.VarChar, BASIS_OF_UNIT_PRICE_SIZE, EvalSqlString(false, true, Basis_of_Unit_Price));
                            SqlHelper.AddWithValue(cmd, "@Status_Code", SqlDbType.VarChar, STATUS_CODE_SIZE, EvalSqlString(false, true, Status_Code));
                            SqlHelper.AddWithValue(cmd, "@Status_Desc", SqlDbType.VarChar, STATUS_DESC_SIZE, EvalSqlString(false, true, Status_Desc));
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(cmd, "@Contract_Num", SqlDbType.VarChar, CONTRACT_NUM_SIZE, EvalSqlString(false, true, Contract_Num));
                            SqlHelper.AddWithValue(cmd, "@Method_of_Payment", SqlDbType.VarChar, METHOD_OF_PAYMENT_SIZE, EvalSqlString(false, true, Method_of_Payment));
                            SqlHelper.AddWithValue(cmd, "@Terms_Desc", SqlDbType.VarChar, TERMS_DESC_SIZE, EvalSqlString(false, true, Terms_Desc));
                            SqlHelper.AddWithValue(cmd, "@ChainNum", SqlDbType.VarChar, CHAINNUM_SIZE, EvalSqlString(false, true, ChainNum));
                            SqlHelper.AddWithValue(cmd, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                            SqlHelper.AddWithValue(cmd, "@Delivery_Tel", SqlDbType.VarChar, DELIVERY_TEL_SIZE, EvalSqlString(false, true, Delivery_Tel));
                            SqlHelper.AddWithValue(cmd, "@Order_Qty", Order_Qty);
                            SqlHelper.AddWithValue(cmd, "@Max_Pieces", SqlDbType.VarChar, MAX_PIECES_SIZE, EvalSqlString(false, true, Max_Pieces));
                            // InsertDateTime is sent on insert even when it is still null, because
                            // this branch does no change check.
                            SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                            SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName));
                            SqlHelper.AddWithValue(cmd, "@BAK_PurposeCode", SqlDbType.VarChar, BAK_PURPOSECODE_SIZE, EvalSqlString(false, true, BAK_PurposeCode));
                            SqlHelper.AddWithValue(cmd, "@PO1_ExistResvNum", SqlDbType.VarChar, PO1_EXISTRESVNUM_SIZE, EvalSqlString(false, true, PO1_ExistResvNum));
                            SqlHelper.AddWithValue(cmd, "@PO1_SameDyeLot", SqlDbType.VarChar, PO1_SAMEDYELOT_SIZE, EvalSqlString(false, true, PO1_SameDyeLot));
                            SqlHelper.AddWithValue(cmd, "@PO1_PoLine_Org850", SqlDbType.VarChar, PO1_POLINE_ORG850_SIZE, EvalSqlString(false, true, PO1_PoLine_Org850));
                            SqlHelper.AddWithValue(cmd, "@ACK_ProductionDate", ACK_ProductionDate);
                            SqlHelper.AddWithValue(cmd, "@ACK_AllocationDate", ACK_AllocationDate);
                            SqlHelper.AddWithValue(cmd, "@DTM_ShipDate", DTM_ShipDate);
                            SqlHelper.AddWithValue(cmd, "@ACK_EstDeliveryDate", ACK_EstDeliveryDate);
                            // The identity helper runs the INSERT and returns the generated key in
                            // res.Identity.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The cast to int matches the type of SeqNum. On an error SeqNum
                                // stays zero, so the object still counts as unsaved and the next
                                // Save attempts the insert again.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // Both branches reach this check. A null res means an update with nothing
                        // to write: the snapshot is left as it was and no Save result is added.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading after a successful write replaces the snapshot with
                                // the stored row, including its audit values and the
                                // LastChangedDateTime that the next UPDATE matches on. Without it
                                // the snapshot would still hold the values from before this Save,
                                // and a second Save would send the same columns again.
                                Refresh();
                            }
                        }
                        // PostSave runs after every write attempt, whether it failed or not, and
                        // also when no column had changed. It is skipped only when ores already
                        // reported an error before the write, or when an exception left the block
                        // early.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from PreSave, validation or the SQL helpers, is logged and
                // recorded in ores instead of propagating. Callers learn of failures only by
                // inspecting the returned list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object's row by SeqNum into both the properties and the snapshot,
        /// discarding unsaved edits. Returns true only when a row was found and read. When no row
        /// matches, the object is left unchanged; a logged exception also produces false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE can be appended directly. Its
                    // NOLOCK table hint applies to this read too, so a reload can see data from
                    // transactions that have not committed yet.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first returned row is used; any further rows are ignored.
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
        public static E855Lines Get(int seqNum)
        {
            // seqNum becomes @P0, the name Query gives the first value, so the placeholder in this
            // SQL must use that exact name.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<E855Lines> Query(string sql, params object[] values)
        {
            // Each value becomes a parameter named by its position: values[0] is @P0, values[1] is
            // @P1, and so on. For example, Query(BASE_QUERY + "WHERE [PONum]=@P0 AND
            // [POLine]=@P1", "A1", 3) binds "A1" and 3.
            List<E855Lines> list = new List<E855Lines>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        // No SqlDbType or size is given here, unlike Save's string parameters, so
                        // how each value is typed is left to SqlHelper.AddWithValue.
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the internal constructor, which runs the
                            // default constructor, then Init, then AddOnInit(false). The SQL must
                            // therefore return the BASE_QUERY columns in BASE_QUERY order.
                            list.Add(new E855Lines(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Rows added before it remain in the
                // list, so a failure partway through the read returns those rows rather than an
                // empty list.
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Deletes the row with this object's SeqNum after optional validation for the Delete
        /// operation, and records the outcome in the returned list instead of throwing. Properties
        /// other than the key and the audit values keep their data, and so do their snapshot
        /// fields, so the same object can later be saved again as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                // Unlike Save, no step runs before validation here, and the check is made against
                // ModelOperation.Delete.
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The DELETE matches on the key alone; LastChangedDateTime is not part of
                        // its WHERE as it is in the UPDATE. An object with SeqNum zero sends WHERE
                        // [SeqNum]=0.
                        cmd.CommandText = "DELETE FROM [dbo].[E855Lines] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs whether the DELETE succeeded or reported an error. It
                        // runs before the key is cleared, so it still sees the old SeqNum.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // The audit values are cleared together with their snapshot fields,
                            // because they described the row that was just removed.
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
                // Exceptions from validation, PostDelete or the SQL helper are logged and added to
                // ores, and the key is left unchanged.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Returns the same literal for every instance, with no key or data, so text built from it
        /// cannot tell rows apart. DefaultFriendlyIdentity gives the key instead.
        /// </summary>
        public override string ToString()
        {
            return "E855Lines";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals boxes both ints and compares them by value. Two objects
            // loaded separately from the same row are therefore equal even when their other
            // properties differ.
            return obj is E855Lines && Equals(((E855Lines)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the key alone, consistent with Equals. Insert and Delete both change SeqNum,
            // so an object stored in a hash-based collection gets a different hash afterwards and
            // can no longer be found there under its old one.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[E855Lines].[SeqNum]," + //0
            "[E855Lines].[PONum]," + //1
            "[E855Lines].[POLine]," + //2
            "[E855Lines].[Control_Number]," + //3
            "[E855Lines].[Date_Rcvd]," + //4
            "[E855Lines].[Duns_Number]," + //5
            "[E855Lines].[AcctNum_with_Vendor]," + //6
            "[E855Lines].[Vendors_Number]," + //7
            "[E855Lines].[Store_Name]," + //8
            "[E855Lines].[Store_Address_1]," + //9
            "[E855Lines].[Store_Address_2]," + //10
            "[E855Lines].[Store_City]," + //11
            "[E855Lines].[Store_State]," + //12
            "[E855Lines].[Store_Zip]," + //13
            "[E855Lines].[Store_Telephone]," + //14
            "[E855Lines].[Store_Fax]," + //15
            "[E855Lines].[BillTo_Name]," + //16
            "[E855Lines].[BillTo_Address_1]," + //17
            "[E855Lines].[BillTo_Address_2]," + //18
            "[E855Lines].[BillTo_City]," + //19
            "[E855Lines].[BillTo_State]," + //20
            "[E855Lines].[BillTo_Zip]," + //21
            "[E855Lines].[Supplier]," + //22
            "[E855Lines].[Supplier_Add_1]," + //23
            "[E855Lines].[Supplier_Add_2]," + //24
            "[E855Lines].[Supplier_City]," + //25
            "[E855Lines].[Supplier_State]," + //26
            "[E855Lines].[Supplier_Zip]," + //27
            "[E855Lines].[Supplier_Telephone]," + //28
            "[E855Lines].[Supplier_Fax]," + //29
            "[E855Lines].[Department_Number]," + //30
            "[E855Lines].[PO_Date]," + //31
            "[E855Lines].[Promised_Shipping_Date]," + //32
            "[E855Lines].[Promised_Delivery_Date]," + //33
            "[E855Lines].[Ship_Order_Complete]," + //34
            "[E855Lines].[Ship_Via_Default]," + //35
            "[E855Lines].[Acknowledgment]," + //36
            "[E855Lines].[Class_of_Contract]," + //37
            "[E855Lines].[SellerRefNum]," + //38
            "[E855Lines].[Total_Lines]," + //39
            "[E855Lines].[ShipTo_Name]," + //40
            "[E855Lines].[ShipTo_Address_1]," + //41
            "[E855Lines].[ShipTo_Address_2]," + //42
            "[E855Lines].[ShipTo_City]," + //43
            "[E855Lines].[ShipTo_State]," + //44
            "[E855Lines].[ShipTo_Zip]," + //45
            "[E855Lines].[FOB_Ship_Point]," + //46
            "[E855Lines].[SupStyleItem]," + //47
            "[E855Lines].[SupStyleItemNum]," + //48
            "[E855Lines].[SuppColorDesc]," + //49
            "[E855Lines].[SupColorDescNum]," + //50
            "[E855Lines].[PrivStyleItem]," + //51
            "[E855Lines].[PrivStyleItemNum]," + //52
            "[E855Lines].[PrivColorDesc]," + //53
            "[E855Lines].[PrivColorDescNum]," + //54
            "[E855Lines].[RollNum]," + //55
            "[E855Lines].[DyeLot]," + //56
            "[E855Lines].[UPC]," + //57
            "[E855Lines].[Manufacturer]," + //58
            "[E855Lines].[Amt_Shipped]," + //59
            "[E855Lines].[Amt_Pending]," + //60
            "[E855Lines].[Unit_Code]," + //61
            "[E855Lines].[Width]," + //62
            "[E855Lines].[Length]," + //63
            "[E855Lines].[Material_Type]," + //64
            "[E855Lines].[Ordered_By]," + //65
            "[E855Lines].[Sidemark]," + //66
            "[E855Lines].[Comments]," + //67
            "[E855Lines].[Line_Item_Acknowledgment]," + //68
            "[E855Lines].[SCAC_Code]," + //69
            "[E855Lines].[Ship_Line_Via]," + //70
            "[E855Lines].[Unit_Price]," + //71
            "[E855Lines].[Basis_of_Unit_Price]," + //72
            "[E855Lines].[Status_Code]," + //73
            "[E855Lines].[Status_Desc]," + //74
            "[E855Lines].[SKU]," + //75
            "[E855Lines].[Contract_Num]," + //76
            "[E855Lines].[Method_of_Payment]," + //77
            "[E855Lines].[Terms_Desc]," + //78
            "[E855Lines].[ChainNum]," + //79
            "[E855Lines].[Salesperson]," + //80
            "[E855Lines].[Delivery_Tel]," + //81
            "[E855Lines].[Order_Qty]," + //82
            "[E855Lines].[Max_Pieces]," + //83
            "[E855Lines].[InsertDateTime]," + //84
            "[E855Lines].[DLFileName]," + //85
            "[E855Lines].[BAK_PurposeCode]," + //86
            "[E855Lines].[PO1_ExistResvNum]," + //87
            "[E855Lines].[PO1_SameDyeLot]," + //88
            "[E855Lines].[PO1_PoLine_Org850]," + //89
            "[E855Lines].[ACK_ProductionDate]," + //90
            "[E855Lines].[ACK_AllocationDate]," + //91
            "[E855Lines].[DTM_ShipDate]," + //92
            "[E855Lines].[ACK_EstDeliveryDate]," + //93
            "[E855Lines].[InsertedBy]," + //94
            "[E855Lines].[InsertedDateTime]," + //95
            "[E855Lines].[LastChangedBy]," + //96
            "[E855Lines].[LastChangedDateTime] " + //97
            "FROM [dbo].[E855Lines] WITH(NOLOCK) ";
    }
}
