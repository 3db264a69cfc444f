/*
 * Maps one row of the ECInvExH SQL Server table to an object and moves it between memory and the
 * database. Each column has a public property and a private cached field. The cached field holds
 * the value last loaded, copied or saved. Save compares the two and builds an UPDATE that holds
 * only the changed columns, or, when Seq_Num is 0, a full INSERT under a key from GetNextIdentity.
 * Loading goes through BASE_QUERY and Init, which read columns by position, so the two must list
 * the columns in the same order. After a successful insert or update, Save calls Refresh, which
 * reloads the row by Seq_Num and resets both properties and cached fields; Get and Delete also
 * find the row by Seq_Num.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;
using System.Linq;

namespace Zenlavo.Model.Common
{
    //**********************************************************************/
    // ECInvExH Object
    //**********************************************************************/
    public class ECInvExH : AbstractModel
    {
        //**********************************************************************/
        // Constructors
        //**********************************************************************/
        public ECInvExH()
            : base()
        {
            // Each property and its cached field are set to the same value, and that is the state
            // Save's UPDATE path reads as unchanged. Strings start as empty text rather than null,
            // so the string comparisons and EvalSqlString calls in Save always see a string for a
            // fresh object.
            Header = _header = "";
            SenderID = _senderID = "";
            ReceiverID = _receiverID = "";
            TransDate = _transDate = "";
            Control_Num = _control_Num = "";
            Test_Prod = _test_Prod = "";
            // The Date-typed columns start as null, which shows Date is a type that takes null. On
            // insert they are bound through the AddWithValue overload that takes no SqlDbType or
            // size, unlike the text columns.
            Invoice_Date = _invoice_Date = null;
            Invoice_Num = _invoice_Num = "";
            PurOrder_Date = _purOrder_Date = null;
            PurOrder_Num = _purOrder_Num = "";
            Account_Num = _account_Num = "";
            Pay_Meth = _pay_Meth = "";
            Ship_From = _ship_From = "";
            Res_Num = _res_Num = "";
            Sidemark = _sidemark = "";
            Supp_Name = _supp_Name = "";
            Supp_Add1 = _supp_Add1 = "";
            Supp_Add2 = _supp_Add2 = "";
            Supp_City = _supp_City = "";
            Supp_State = _supp_State = "";
            Supp_Zip = _supp_Zip = "";
            Supp_Country = _supp_Country = "";
            Store_Name = _store_Name = "";
            Store_Add1 = _store_Add1 = "";
            Store_Add2 = _store_Add2 = "";
            Store_City = _store_City = "";
            Store_State = _store_State = "";
            Store_Zip = _store_Zip = "";
            Store_Country = _store_Country = "";
            ShipTo_Name = _shipTo_Name = "";
            ShipTo_Add1 = _shipTo_Add1 = "";
            ShipTo_Add2 = _shipTo_Add2 = "";
            ShipTo_City = _shipTo_City = "";
            ShipTo_State = _shipTo_State = "";
            ShipTo_Zip = _shipTo_Zip = "";
            ShipTo_Country = _shipTo_Country = "";
            BillTo_Name = _billTo_Name = "";
            BillTo_Add1 = _billTo_Add1 = "";
            BillTo_Add2 = _billTo_Add2 = "";
            BillTo_City = _billTo_City = "";
            BillTo_State = _billTo_State = "";
            BillTo_Zip = _billTo_Zip = "";
            BillTo_Country = _billTo_Country = "";
            Header_Notes = _header_Notes = "";
            Net_Due_Date = _net_Due_Date = null;
            Terms_Type_Code = _terms_Type_Code = "";
            Disc_Due_Date1 = _disc_Due_Date1 = null;
            Disc_Percent1 = _disc_Percent1 = "";
            Disc_Amount1 = _disc_Amount1 = "";
            Deferred_Due_Date1 = _deferred_Due_Date1 = null;
            Deferred_Amt_Due1 = _deferred_Amt_Due1 = "";
            Disc_Due_Date2 = _disc_Due_Date2 = null;
            Disc_Percent2 = _disc_Percent2 = "";
            Disc_Amount2 = _disc_Amount2 = "";
            Deferred_Due_Date2 = _deferred_Due_Date2 = null;
            Deferred_Amt_Due2 = _deferred_Amt_Due2 = "";
            Disc_Due_Date3 = _disc_Due_Date3 = null;
            Disc_Percent3 = _disc_Percent3 = "";
            Disc_Amount3 = _disc_Amount3 = "";
            Deferred_Due_Date3 = _deferred_Due_Date3 = null;
            Deferred_Amt_Due3 = _deferred_Amt_Due3 = "";
            Disc_Due_Date4 = _disc_Due_Date4 = null;
            Disc_Percent4 = _disc_Percent4 = "";
            Disc_Amount4 = _disc_Amount4 = "";
            Deferred_Due_Date4 = _deferred_Due_Date4 = null;
            Deferred_Amt_Due4 = _deferred_Amt_Due4 = "";
            Disc_Due_Date5 = _disc_Due_Date5 = null;
            Disc_Percent5 = _disc_Percent5 = "";
            Disc_Amount5 = _disc_Amount5 = "";
            Deferred_Due_Date5 = _deferred_Due_Date5 = null;
            Deferred_Amt_Due5 = _deferred_Amt_Due5 = "";
            Terms_Desc = _terms_Desc = "";
            Inv_Tot = _inv_Tot = "";
            Disc_Amt = _disc_Amt = "";
            Ship_Date = _ship_Date = null;
            Ship_Charge = _ship_Charge = "";
            Delivery_Charge = _delivery_Charge = "";
            Fuel_Charge = _fuel_Charge = "";
            Tax_Charge = _tax_Charge = "";
            Freight = _freight = "";
            Special_Finish = _special_Finish = "";
            Pallet_Charge = _pallet_Charge = "";
            Discount = _discount = "";
            Advertising_Charge = _advertising_Charge = "";
            SCAC = _sCAC = "";
            Carrier_Name = _carrier_Name = "";
            BOL_Num = _bOL_Num = "";
            Fill = _fill = "";
            // Seq_Num 0 marks a row not yet stored. ExistsInDatabase tests Seq_Num != 0, so a
            // fresh object takes the INSERT branch of Save and gets its key there from
            // GetNextIdentity.
            Seq_Num = _seq_Num = 0;
            Status = _status = "";
            // Terms_to_Use and Tot_Paid_Amt get value-type defaults. In the row, Terms_to_Use is a
            // byte column, which Init reads with GetByte, and Tot_Paid_Amt is a floating-point
            // column, which Init reads with GetDouble.
            Terms_to_Use = _terms_to_Use = false;
            Tot_Paid_Amt = _tot_Paid_Amt = 0.0;
            Header_Note = _header_Note = "";
            ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num = "";
            ZENLAVO_Supplier = _zenlaVo_Supplier = "";
            // The four audit values start empty or null. Save never lists them in its INSERT or
            // UPDATE text, so in this class they change only when Init reads them from the row, or
            // through the copy, reset, delete and merge code.
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit runs last, after every field holds its default. This path passes true; the
            // copy constructor, the reader constructor and Merge pass false.
            AddOnInit(true);
        }

        // Copy constructor
        public ECInvExH(ECInvExH ecinvexh, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source, the object keeps the defaults from this(), including Seq_Num 0.
            // AddOnInit(false) is then not called, so only the AddOnInit(true) from the default
            // constructor has run.
            if (ecinvexh != null)
            {
                // Each value goes to both the property and the cached field, so the copy starts
                // with no pending changes relative to its own cache, whatever edits the source had
                // not saved.
                Header = _header = ecinvexh.Header;
                SenderID = _senderID = ecinvexh.SenderID;
                ReceiverID = _receiverID = ecinvexh.ReceiverID;
                TransDate = _transDate = ecinvexh.TransDate;
                Control_Num = _control_Num = ecinvexh.Control_Num;
                Test_Prod = _test_Prod = ecinvexh.Test_Prod;
                Invoice_Date = _invoice_Date = ecinvexh.Invoice_Date;
                Invoice_Num = _invoice_Num = ecinvexh.Invoice_Num;
                PurOrder_Date = _purOrder_Date = ecinvexh.PurOrder_Date;
                PurOrder_Num = _purOrder_Num = ecinvexh.PurOrder_Num;
                Account_Num = _account_Num = ecinvexh.Account_Num;
                Pay_Meth = _pay_Meth = ecinvexh.Pay_Meth;
                Ship_From = _ship_From = ecinvexh.Ship_From;
                Res_Num = _res_Num = ecinvexh.Res_Num;
                Sidemark = _sidemark = ecinvexh.Sidemark;
                Supp_Name = _supp_Name = ecinvexh.Supp_Name;
                Supp_Add1 = _supp_Add1 = ecinvexh.Supp_Add1;
                Supp_Add2 = _supp_Add2 = ecinvexh.Supp_Add2;
                Supp_City = _supp_City = ecinvexh.Supp_City;
                Supp_State = _supp_State = ecinvexh.Supp_State;
                Supp_Zip = _supp_Zip = ecinvexh.Supp_Zip;
                Supp_Country = _supp_Country = ecinvexh.Supp_Country;
                Store_Name = _store_Name = ecinvexh.Store_Name;
                Store_Add1 = _store_Add1 = ecinvexh.Store_Add1;
                Store_Add2 = _store_Add2 = ecinvexh.Store_Add2;
                Store_City = _store_City = ecinvexh.Store_City;
                Store_State = _store_State = ecinvexh.Store_State;
                Store_Zip = _store_Zip = ecinvexh.Store_Zip;
                Store_Country = _store_Country = ecinvexh.Store_Country;
                ShipTo_Name = _shipTo_Name = ecinvexh.ShipTo_Name;
                ShipTo_Add1 = _shipTo_Add1 = ecinvexh.ShipTo_Add1;
                ShipTo_Add2 = _shipTo_Add2 = ecinvexh.ShipTo_Add2;
                ShipTo_City = _shipTo_City = ecinvexh.ShipTo_City;
                ShipTo_State = _shipTo_State = ecinvexh.ShipTo_State;
                ShipTo_Zip = _shipTo_Zip = ecinvexh.ShipTo_Zip;
                ShipTo_Country = _shipTo_Country = ecinvexh.ShipTo_Country;
                BillTo_Name = _billTo_Name = ecinvexh.BillTo_Name;
                BillTo_Add1 = _billTo_Add1 = ecinvexh.BillTo_Add1;
                BillTo_Add2 = _billTo_Add2 = ecinvexh.BillTo_Add2;
                BillTo_City = _billTo_City = ecinvexh.BillTo_City;
                BillTo_State = _billTo_State = ecinvexh.BillTo_State;
                BillTo_Zip = _billTo_Zip = ecinvexh.BillTo_Zip;
                BillTo_Country = _billTo_Country = ecinvexh.BillTo_Country;
                Header_Notes = _header_Notes = ecinvexh.Header_Notes;
                Net_Due_Date = _net_Due_Date = ecinvexh.Net_Due_Date;
                Terms_Type_Code = _terms_Type_Code = ecinvexh.Terms_Type_Code;
                Disc_Due_Date1 = _disc_Due_Date1 = ecinvexh.Disc_Due_Date1;
                Disc_Percent1 = _disc_Percent1 = ecinvexh.Disc_Percent1;
                Disc_Amount1 = _disc_Amount1 = ecinvexh.Disc_Amount1;
                Deferred_Due_Date1 = _deferred_Due_Date1 = ecinvexh.Deferred_Due_Date1;
                Deferred_Amt_Due1 = _deferred_Amt_Due1 = ecinvexh.Deferred_Amt_Due1;
                Disc_Due_Date2 = _disc_Due_Date2 = ecinvexh.Disc_Due_Date2;
                Disc_Percent2 = _disc_Percent2 = ecinvexh.Disc_Percent2;
                Disc_Amount2 = _disc_Amount2 = ecinvexh.Disc_Amount2;
                Deferred_Due_Date2 = _deferred_Due_Date2 = ecinvexh.Deferred_Due_Date2;
                Deferred_Amt_Due2 = _deferred_Amt_Due2 = ecinvexh.Deferred_Amt_Due2;
                Disc_Due_Date3 = _disc_Due_Date3 = ecinvexh.Disc_Due_Date3;
                Disc_Percent3 = _disc_Percent3 = ecinvexh.Disc_Percent3;
                Disc_Amount3 = _disc_Amount3 = ecinvexh.Disc_Amount3;
                Deferred_Due_Date3 = _deferred_Due_Date3 = ecinvexh.Deferred_Due_Date3;
                Deferred_Amt_Due3 = _deferred_Amt_Due3 = ecinvexh.Deferred_Amt_Due3;
                Disc_Due_Date4 = _disc_Due_Date4 = ecinvexh.Disc_Due_Date4;
                Disc_Percent4 = _disc_Percent4 = ecinvexh.Disc_Percent4;
                Disc_Amount4 = _disc_Amount4 = ecinvexh.Disc_Amount4;
                Deferred_Due_Date4 = _deferred_Due_Date4 = ecinvexh.Deferred_Due_Date4;
                Deferred_Amt_Due4 = _deferred_Amt_Due4 = ecinvexh.Deferred_Amt_Due4;
                Disc_Due_Date5 = _disc_Due_Date5 = ecinvexh.Disc_Due_Date5;
                Disc_Percent5 = _disc_Percent5 = ecinvexh.Disc_Percent5;
                Disc_Amount5 = _disc_Amount5 = ecinvexh.Disc_Amount5;
                Deferred_Due_Date5 = _deferred_Due_Date5 = ecinvexh.Deferred_Due_Date5;
                Deferred_Amt_Due5 = _deferred_Amt_Due5 = ecinvexh.Deferred_Amt_Due5;
                Terms_Desc = _terms_Desc = ecinvexh.Terms_Desc;
                Inv_Tot = _inv_Tot = ecinvexh.Inv_Tot;
                Disc_Amt = _disc_Amt = ecinvexh.Disc_Amt;
                Ship_Date = _ship_Date = ecinvexh.Ship_Date;
                Ship_Charge = _ship_Charge = ecinvexh.Ship_Charge;
                Delivery_Charge = _delivery_Charge = ecinvexh.Delivery_Charge;
                Fuel_Charge = _fuel_Charge = ecinvexh.Fuel_Charge;
                Tax_Charge = _tax_Charge = ecinvexh.Tax_Charge;
                Freight = _freight = ecinvexh.Freight;
                Special_Finish = _special_Finish = ecinvexh.Special_Finish;
                Pallet_Charge = _pallet_Charge = ecinvexh.Pallet_Charge;
                Discount = _discount = ecinvexh.Discount;
                Advertising_Charge = _advertising_Charge = ecinvexh.Advertising_Charge;
                SCAC = _sCAC = ecinvexh.SCAC;
                Carrier_Name = _carrier_Name = ecinvexh.Carrier_Name;
                BOL_Num = _bOL_Num = ecinvexh.BOL_Num;
                Fill = _fill = ecinvexh.Fill;

                // By default the key stays at the 0 set by this(). The copy then counts as new,
                // and its Save inserts it as another row under the next key. Passing false keeps
                // the source's Seq_Num, so the copy stands for the same row and Save updates that
                // row; Equals also treats the two objects as equal.
                if (!clearPrimaryKey)
                {
                    Seq_Num = _seq_Num = ecinvexh.Seq_Num;
                }

                // Status and the fields after it are copied whichever way clearPrimaryKey is set;
                // only Seq_Num depends on it.
                Status = _status = ecinvexh.Status;
                Terms_to_Use = _terms_to_Use = ecinvexh.Terms_to_Use;
                Tot_Paid_Amt = _tot_Paid_Amt = ecinvexh.Tot_Paid_Amt;
                Header_Note = _header_Note = ecinvexh.Header_Note;
                ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num = ecinvexh.ZENLAVO_Invoice_Num;
                ZENLAVO_Supplier = _zenlaVo_Supplier = ecinvexh.ZENLAVO_Supplier;
                // The audit values are copied even when the key is cleared. A cleared copy
                // therefore carries the source's InsertedBy and timestamps until its first
                // successful Save, whose Refresh reads them from the new row.
                InsertedBy = _insertedBy = ecinvexh.InsertedBy;
                InsertedDateTime = _insertedDateTime = ecinvexh.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ecinvexh.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ecinvexh.LastChangedDateTime;
                // AddOnInit(false) is reached only when a source was given.
                AddOnInit(false);
            }
        }

        //**********************************************************************/
        // Populating Constructor
        //**********************************************************************/
        internal ECInvExH(SqlDataReader rs)
            : this()
        {
            // The reader must already sit on a row whose columns follow BASE_QUERY's order,
            // because Init reads them by position. Get advances the reader with Read and then
            // calls this constructor once for each row.
            Init(rs);
            AddOnInit(false);
        }

        //**********************************************************************/
        // Static Variables 
        //**********************************************************************/
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvExH).FullName);

        //**********************************************************************/
        // TABLE and COLUMN Constants
        //**********************************************************************/

        public static readonly String TABLE = "ECInvExH";

        /// <summary>
        /// Column-name constants for use by callers. The SQL text in Save, Delete, Refresh, Get and
        /// BASE_QUERY spells the names out instead of using these, so a renamed column has to
        /// change in both places.
        /// </summary>
        public static readonly String CN_Header = "Header";
        public static readonly String CN_SenderID = "SenderID";
        public static readonly String CN_ReceiverID = "ReceiverID";
        public static readonly String CN_TransDate = "TransDate";
        public static readonly String CN_Control_Num = "Control_Num";
        public static readonly String CN_Test_Prod = "Test_Prod";
        public static readonly String CN_Invoice_Date = "Invoice_Date";
        public static readonly String CN_Invoice_Num = "Invoice_Num";
        public static readonly String CN_PurOrder_Date = "PurOrder_Date";
        public static readonly String CN_PurOrder_Num = "PurOrder_Num";
        public static readonly String CN_Account_Num = "Account_Num";
        public static readonly String CN_Pay_Meth = "Pay_Meth";
        public static readonly String CN_Ship_From = "Ship_From";
        public static readonly String CN_Res_Num = "Res_Num";
        public static readonly String CN_Sidemark = "Sidemark";
        public static readonly String CN_Supp_Name = "Supp_Name";
        public static readonly String CN_Supp_Add1 = "Supp_Add1";
        public static readonly String CN_Supp_Add2 = "Supp_Add2";
        public static readonly String CN_Supp_City = "Supp_City";
        public static readonly String CN_Supp_State = "Supp_State";
        public static readonly String CN_Supp_Zip = "Supp_Zip";
        public static readonly String CN_Supp_Country = "Supp_Country";
        public static readonly String CN_Store_Name = "Store_Name";
        public static readonly String CN_Store_Add1 = "Store_Add1";
        public static readonly String CN_Store_Add2 = "Store_Add2";
        public static readonly String CN_Store_City = "Store_City";
        public static readonly String CN_Store_State = "Store_State";
        public static readonly String CN_Store_Zip = "Store_Zip";
        public static readonly String CN_Store_Country = "Store_Country";
        public static readonly String CN_ShipTo_Name = "ShipTo_Name";
        public static readonly String CN_ShipTo_Add1 = "ShipTo_Add1";
        public static readonly String CN_ShipTo_Add2 = "ShipTo_Add2";
        public static readonly String CN_ShipTo_City = "ShipTo_City";
        public static readonly String CN_ShipTo_State = "ShipTo_State";
        public static readonly String CN_ShipTo_Zip = "ShipTo_Zip";
        public static readonly String CN_ShipTo_Country = "ShipTo_Country";
        public static readonly String CN_BillTo_Name = "BillTo_Name";
        public static readonly String CN_BillTo_Add1 = "BillTo_Add1";
        public static readonly String CN_BillTo_Add2 = "BillTo_Add2";
        public static readonly String CN_BillTo_City = "BillTo_City";
        public static readonly String CN_BillTo_State = "BillTo_State";
        public static readonly String CN_BillTo_Zip = "BillTo_Zip";
        public static readonly String CN_BillTo_Country = "BillTo_Country";
        public static readonly String CN_Header_Notes = "Header_Notes";
        public static readonly String CN_Net_Due_Date = "Net_Due_Date";
        public static readonly String CN_Terms_Type_Code = "Terms_Type_Code";
        public static readonly String CN_Disc_Due_Date1 = "Disc_Due_Date1";
        public static readonly String CN_Disc_Percent1 = "Disc_Percent1";
        public static readonly String CN_Disc_Amount1 = "Disc_Amount1";
        public static readonly String CN_Deferred_Due_Date1 = "Deferred_Due_Date1";
        public static readonly String CN_Deferred_Amt_Due1 = "Deferred_Amt_Due1";
        public static readonly String CN_Disc_Due_Date2 = "Disc_Due_Date2";
        public static readonly String CN_Disc_Percent2 = "Disc_Percent2";
        public static readonly String CN_Disc_Amount2 = "Disc_Amount2";
        public static readonly String CN_Deferred_Due_Date2 = "Deferred_Due_Date2";
        public static readonly String CN_Deferred_Amt_Due2 = "Deferred_Amt_Due2";
        public static readonly String CN_Disc_Due_Date3 = "Disc_Due_Date3";
        public static readonly String CN_Disc_Percent3 = "Disc_Percent3";
        public static readonly String CN_Disc_Amount3 = "Disc_Amount3";
        public static readonly String CN_Deferred_Due_Date3 = "Deferred_Due_Date3";
        public static readonly String CN_Deferred_Amt_Due3 = "Deferred_Amt_Due3";
        public static readonly String CN_Disc_Due_Date4 = "Disc_Due_Date4";
        public static readonly String CN_Disc_Percent4 = "Disc_Percent4";
        public static readonly String CN_Disc_Amount4 = "Disc_Amount4";
        public static readonly String CN_Deferred_Due_Date4 = "Deferred_Due_Date4";
        public static readonly String CN_Deferred_Amt_Due4 = "Deferred_Amt_Due4";
        public static readonly String CN_Disc_Due_Date5 = "Disc_Due_Date5";
        public static readonly String CN_Disc_Percent5 = "Disc_Percent5";
        public static readonly String CN_Disc_Amount5 = "Disc_Amount5";
        public static readonly String CN_Deferred_Due_Date5 = "Deferred_Due_Date5";
        public static readonly String CN_Deferred_Amt_Due5 = "Deferred_Amt_Due5";
        public static readonly String CN_Terms_Desc = "Terms_Desc";
        public static readonly String CN_Inv_Tot = "Inv_Tot";
        public static readonly String CN_Disc_Amt = "Disc_Amt";
        public static readonly String CN_Ship_Date = "Ship_Date";
        public static readonly String CN_Ship_Charge = "Ship_Charge";
        public static readonly String CN_Delivery_Charge = "Delivery_Charge";
        public static readonly String CN_Fuel_Charge = "Fuel_Charge";
        public static readonly String CN_Tax_Charge = "Tax_Charge";
        public static readonly String CN_Freight = "Freight";
        public static readonly String CN_Special_Finish = "Special_Finish";
        public static readonly String CN_Pallet_Charge = "Pallet_Charge";
        public static readonly String CN_Discount = "Discount";
        public static readonly String CN_Advertising_Charge = "Advertising_Charge";
        public static readonly String CN_SCAC = "SCAC";
        public static readonly String CN_Carrier_Name = "Carrier_Name";
        public static readonly String CN_BOL_Num = "BOL_Num";
        public static readonly String CN_Fill = "Fill";
        /// <summary>
        /// Seq_Num is the column that every WHERE clause in this class matches on: update, delete,
        /// Refresh and both Get overloads.
        /// </summary>
        public static readonly String CN_Seq_Num = "Seq_Num";
        public static readonly String CN_Status = "Status";
        public static readonly String CN_Terms_to_Use = "Terms_to_Use";
        public static readonly String CN_Tot_Paid_Amt = "Tot_Paid_Amt";
        public static readonly String CN_Header_Note = "Header_Note";
        public static readonly String CN_ZENLAVO_Invoice_Num = "ZENLAVO_Invoice_Num";
        public static readonly String CN_ZENLAVO_Supplier = "ZENLAVO_Supplier";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Width limits for the two audit-name columns. Nothing in this class reads them, and Save
        /// never writes those columns.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //**********************************************************************/
        // Class Variable Declarations.
        //**********************************************************************/
        private string _header;
        /// <summary>
        /// The cached fields hold the column values as last set by Init, a constructor or Delete.
        /// Save's UPDATE branch compares each property with its field and writes only the columns
        /// that differ. ResetFromCached copies these fields back into the properties to undo edits.
        /// </summary>
        private string _senderID;
        private string _receiverID;
        private string _transDate;
        private string _control_Num;
        private string _test_Prod;
        /// <summary>
        /// Date fields are filled by Date.DateFromString from the text that the reader returns.
        /// Save compares them with !=, so change detection follows whatever equality the Date type
        /// defines, or reference equality if it defines none.
        /// </summary>
        private Date _invoice_Date;
        private string _invoice_Num;
        private Date _purOrder_Date;
        private string _purOrder_Num;
        private string _account_Num;
        private string _pay_Meth;
        private string _ship_From;
        private string _res_Num;
        private string _sidemark;
        private string _supp_Name;
        private string _supp_Add1;
        private string _supp_Add2;
        private string _supp_City;
        private string _supp_State;
        private string _supp_Zip;
        private string _supp_Country;
        private string _store_Name;
        private string _store_Add1;
        private string _store_Add2;
        private string _store_City;
        private string _store_State;
        private string _store_Zip;
        private string _store_Country;
        private string _shipTo_Name;
        private string _shipTo_Add1;
        private string _shipTo_Add2;
        private string _shipTo_City;
        private string _shipTo_State;
        private string _shipTo_Zip;
        private string _shipTo_Country;
        private string _billTo_Name;
        private string _billTo_Add1;
        private string _billTo_Add2;
        private string _billTo_City;
        private string _billTo_State;
        private string _billTo_Zip;
        private string _billTo_Country;
        private string _header_Notes;
        private Date _net_Due_Date;
        private string _terms_Type_Code;
        private Date _disc_Due_Date1;
        private string _disc_Percent1;
        private string _disc_Amount1;
        private Date _deferred_Due_Date1;
        private string _deferred_Amt_Due1;
        private Date _disc_Due_Date2;
        private string _disc_Percent2;
        private string _disc_Amount2;
        private Date _deferred_Due_Date2;
        private string _deferred_Amt_Due2;
        private Date _disc_Due_Date3;
        private string _disc_Percent3;
        private string _disc_Amount3;
        private Date _deferred_Due_Date3;
        private string _deferred_Amt_Due3;
        private Date _disc_Due_Date4;
        private string _disc_Percent4;
        private string _disc_Amount4;
        private Date _deferred_Due_Date4;
        private string _deferred_Amt_Due4;
        private Date _disc_Due_Date5;
        private string _disc_Percent5;
        private string _disc_Amount5;
        private Date _deferred_Due_Date5;
        private string _deferred_Amt_Due5;
        private string _terms_Desc;
        private string _inv_Tot;
        private string _disc_Amt;
        private Date _ship_Date;
        private string _ship_Charge;
        private string _delivery_Charge;
        private string _fuel_Charge;
        private string _tax_Charge;
        private string _freight;
        private string _special_Finish;
        private string _pallet_Charge;
        private string _discount;
        private string _advertising_Charge;
        private string _sCAC;
        private string _carrier_Name;
        private string _bOL_Num;
        private string _fill;
        /// <summary>
        /// The cached key. Save's UPDATE branch never compares it and Merge never writes it. It
        /// changes only through Init, the constructors and Delete.
        /// </summary>
        private int _seq_Num;
        private string _status;
        /// <summary>
        /// Held as bool here but stored in the row as a byte. Init converts the byte with
        /// ConvertType&lt;bool&gt;.
        /// </summary>
        private bool _terms_to_Use;
        /// <summary>
        /// Compared with != in Save, so any change in the double's value, down to the last bit,
        /// counts as a change and causes the column to be written.
        /// </summary>
        private double _tot_Paid_Amt;
        private string _header_Note;
        private string _zenlaVo_Invoice_Num;
        private string _zenlaVo_Supplier;
        private string _insertedBy;
        /// <summary>
        /// The two datetime audit fields are the only ones Init reads with GetNullableDate. Every
        /// other column goes through GetString, GetInt32, GetByte or GetDouble, and these need a
        /// non-null value in the row.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        //**********************************************************************/
        // Properties
        //**********************************************************************/

        // Returns the Header
        public string Header
        {
            // The properties hold the current, possibly edited values as storage separate from the
            // cached fields. Setting a property alone, without its field, is what marks its column
            // for the next UPDATE.
            get;
            set;
        }
        // Returns the SenderID
        public string SenderID
        {
            get;
            set;
        }
        // Returns the ReceiverID
        public string ReceiverID
        {
            get;
            set;
        }
        // Returns the TransDate
        public string TransDate
        {
            get;
            set;
        }
        // Returns the Control_Num
        public string Control_Num
        {
            get;
            set;
        }
        // Returns the Test_Prod
        public string Test_Prod
        {
            get;
            set;
        }
        // Returns the Invoice_Date
        public Date Invoice_Date
        {
            // Like the other Date properties, this one takes null, which is the default for new
            // objects.
            get;
            set;
        }
        // Returns the Invoice_Num
        public string Invoice_Num
        {
            get;
            set;
        }
        // Returns the PurOrder_Date
        public Date PurOrder_Date
        {
            get;
            set;
        }
        // Returns the PurOrder_Num
        public string PurOrder_Num
        {
            get;
            set;
        }
        // Returns the Account_Num
        public string Account_Num
        {
            get;
            set;
        }
        // Returns the Pay_Meth
        public string Pay_Meth
        {
            get;
            set;
        }
        // Returns the Ship_From
        public string Ship_From
        {
            get;
            set;
        }
        // Returns the Res_Num
        public string Res_Num
        {
            get;
            set;
        }
        // Returns the Sidemark
        public string Sidemark
        {
            get;
            set;
        }
        // Returns the Supp_Name
        public string Supp_Name
        {
            get;
            set;
        }
        // Returns the Supp_Add1
        public string Supp_Add1
        {
            get;
            set;
        }
        // Returns the Supp_Add2
        public string Supp_Add2
        {
            get;
            set;
        }
        // Returns the Supp_City
        public string Supp_City
        {
            get;
            set;
        }
        // Returns the Supp_State
        public string Supp_State
        {
            get;
            set;
        }
        // Returns the Supp_Zip
        public string Supp_Zip
        {
            get;
            set;
        }
        // Returns the Supp_Country
        public string Supp_Country
        {
            get;
            set;
        }
        // Returns the Store_Name
        public string Store_Name
        {
            get;
            set;
        }
        // Returns the Store_Add1
        public string Store_Add1
        {
            get;
            set;
        }
        // Returns the Store_Add2
        public string Store_Add2
        {
            get;
            set;
        }
        // Returns the Store_City
        public string Store_City
        {
            get;
            set;
        }
        // Returns the Store_State
        public string Store_State
        {
            get;
            set;
        }
        // Returns the Store_Zip
        public string Store_Zip
        {
            get;
            set;
        }
        // Returns the Store_Country
        public string Store_Country
        {
            get;
            set;
        }
        // Returns the ShipTo_Name
        public string ShipTo_Name
        {
            get;
            set;
        }
        // Returns the ShipTo_Add1
        public string ShipTo_Add1
        {
            get;
            set;
        }
        // Returns the ShipTo_Add2
        public string ShipTo_Add2
        {
            get;
            set;
        }
        // Returns the ShipTo_City
        public string ShipTo_City
        {
            get;
            set;
        }
        // Returns the ShipTo_State
        public string ShipTo_State
        {
            get;
            set;
        }
        // Returns the ShipTo_Zip
        public string ShipTo_Zip
        {
            get;
            set;
        }
        // Returns the ShipTo_Country
        public string ShipTo_Country
        {
            get;
            set;
        }
        // Returns the BillTo_Name
        public string BillTo_Name
        {
            get;
            set;
        }
        // Returns the BillTo_Add1
        public string BillTo_Add1
        {
            get;
            set;
        }
        // Returns the BillTo_Add2
        public string BillTo_Add2
        {
            get;
            set;
        }
        // Returns the BillTo_City
        public string BillTo_City
        {
            get;
            set;
        }
        // Returns the BillTo_State
        public string BillTo_State
        {
            get;
            set;
        }
        // Returns the BillTo_Zip
        public string BillTo_Zip
        {
            get;
            set;
        }
        // Returns the BillTo_Country
        public string BillTo_Country
        {
            get;
            set;
        }
        // Returns the Header_Notes
        public string Header_Notes
        {
            get;
            set;
        }
        // Returns the Net_Due_Date
        public Date Net_Due_Date
        {
            get;
            set;
        }
        // Returns the Terms_Type_Code
        public string Terms_Type_Code
        {
            get;
            set;
        }
        // Returns the Disc_Due_Date1
        public Date Disc_Due_Date1
        {
            get;
            set;
        }
        // Returns the Disc_Percent1
        public string Disc_Percent1
        {
            get;
            set;
        }
        // Returns the Disc_Amount1
        public string Disc_Amount1
        {
            get;
            set;
        }
        // Returns the Deferred_Due_Date1
        public Date Deferred_Due_Date1
        {
            get;
            set;
        }
        // Returns the Deferred_Amt_Due1
        public string Deferred_Amt_Due1
        {
            get;
            set;
        }
        // Returns the Disc_Due_Date2
        public Date Disc_Due_Date2
        {
            get;
            set;
        }
        // Returns the Disc_Percent2
        public string Disc_Percent2
        {
            get;
            set;
        }
        // Returns the Disc_Amount2
        public string Disc_Amount2
        {
            get;
            set;
        }
        // Returns the Deferred_Due_Date2
        public Date Deferred_Due_Date2
        {
            get;
            set;
        }
        // Returns the Deferred_Amt_Due2
        public string Deferred_Amt_Due2
        {
            get;
            set;
        }
        // Returns the Disc_Due_Date3
        public Date Disc_Due_Date3
        {
            get;
            set;
        }
        // Returns the Disc_Percent3
        public string Disc_Percent3
        {
            get;
            set;
        }
        // Returns the Disc_Amount3
        public string Disc_Amount3
        {
            get;
            set;
        }
        // Returns the Deferred_Due_Date3
        public Date Deferred_Due_Date3
        {
            get;
            set;
        }
        // Returns the Deferred_Amt_Due3
        public string Deferred_Amt_Due3
        {
            get;
            set;
        }
        // Returns the Disc_Due_Date4
        public Date Disc_Due_Date4
        {
            get;
            set;
        }
        // Returns the Disc_Percent4
        public string Disc_Percent4
        {
            get;
            set;
        }
        // Returns the Disc_Amount4
        public string Disc_Amount4
        {
            get;
            set;
        }
        // Returns the Deferred_Due_Date4
        public Date Deferred_Due_Date4
        {
            get;
            set;
        }
        // Returns the Deferred_Amt_Due4
        public string Deferred_Amt_Due4
        {
            get;
            set;
        }
        // Returns the Disc_Due_Date5
        public Date Disc_Due_Date5
        {
            get;
            set;
        }
        // Returns the Disc_Percent5
        public string Disc_Percent5
        {
            get;
            set;
        }
        // Returns the Disc_Amount5
        public string Disc_Amount5
        {
            get;
            set;
        }
        // Returns the Deferred_Due_Date5
        public Date Deferred_Due_Date5
        {
            get;
            set;
        }
        // Returns the Deferred_Amt_Due5
        public string Deferred_Amt_Due5
        {
            get;
            set;
        }
        // Returns the Terms_Desc
        public string Terms_Desc
        {
            get;
            set;
        }
        // Returns the Inv_Tot
        public string Inv_Tot
        {
            get;
            set;
        }
        // Returns the Disc_Amt
        public string Disc_Amt
        {
            get;
            set;
        }
        // Returns the Ship_Date
        public Date Ship_Date
        {
            get;
            set;
        }
        // Returns the Ship_Charge
        public string Ship_Charge
        {
            get;
            set;
        }
        // Returns the Delivery_Charge
        public string Delivery_Charge
        {
            get;
            set;
        }
        // Returns the Fuel_Charge
        public string Fuel_Charge
        {
            get;
            set;
        }
        // Returns the Tax_Charge
        public string Tax_Charge
        {
            get;
            set;
        }
        // Returns the Freight
        public string Freight
        {
            get;
            set;
        }
        // Returns the Special_Finish
        public string Special_Finish
        {
            get;
            set;
        }
        // Returns the Pallet_Charge
        public string Pallet_Charge
        {
            get;
            set;
        }
        // Returns the Discount
        public string Discount
        {
            get;
            set;
        }
        // Returns the Advertising_Charge
        public string Advertising_Charge
        {
            get;
            set;
        }
        // Returns the SCAC
        public string SCAC
        {
            get;
            set;
        }
        // Returns the Carrier_Name
        public string Carrier_Name
        {
            get;
            set;
        }
        // Returns the BOL_Num
        public string BOL_Num
        {
            get;
            set;
        }
        // Returns the Fill
        public string Fill
        {
            get;
            set;
        }
        // Returns the Seq_Num
        public int Seq_Num
        {
            // Seq_Num is readable everywhere. Its setter is internal, so code outside the assembly
            // gets a key only by saving an object whose key is 0, or by loading one through Get or
            // Refresh.
            get;
            internal set;
        }
        // Returns the Status
        public string Status
        {
            get;
            set;
        }
        // Returns the Terms_to_Use
        public bool Terms_to_Use
        {
            // Bound in Save as a bool parameter without a size. Init reads the stored value as a
            // byte and converts it.
            get;
            set;
        }
        // Returns the Tot_Paid_Amt
        public double Tot_Paid_Amt
        {
            // Tot_Paid_Amt is the only floating-point column. It is bound as a double without a
            // size and read back with GetDouble.
            get;
            set;
        }
        // Returns the Header_Note
        public string Header_Note
        {
            get;
            set;
        }
        // Returns the ZENLAVO_Invoice_Num
        public string ZENLAVO_Invoice_Num
        {
            get;
            set;
        }
        // Returns the ZENLAVO_Supplier
        public string ZENLAVO_Supplier
        {
            get;
            set;
        }

        // returns the InsertedBy
        public string InsertedBy
        {
            // Outside code can read the audit values but not set them. Within this class they are
            // written by Init, the constructors, ResetFromCached, Delete and Merge.
            get;
            internal set;
        }

        // returns the InsertedDateTime
        public DateTime? InsertedDateTime
        {
            // Nullable because the row may hold NULL here; Init uses GetNullableDate for this
            // column.
            get;
            internal set;
        }

        // returns the LastChangedBy
        public string LastChangedBy
        {
            get;
            internal set;
        }

        // returns the LastChangedDateTime
        public DateTime? LastChangedDateTime
        {
            // This value is what Save's UPDATE matches in its WHERE clause. Init reloads it after
            // each successful save, so a second Save in a row matches the stored value again.
            get;
            internal set;
        }

        /// <summary>
        /// Is this an insert or an update?
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // The inverse of ExistsInDatabase. Save's catch block uses it to label the
                // response list when the error came before any branch built one.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Default friendly identity for the data object, used in error handling.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Used as the readable identity in error handling, so an unsaved object reports
                // "0" until an insert gives it a key.
                return Seq_Num.ToString();
            }
        }

        /// <summary>
        /// Default table/collection name for the data object, used in error handling.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Returns the same table name that the SQL text in this class targets.
                return TABLE;
            }
        }

        //**********************************************************************/
        // Public Instance Functions
        //**********************************************************************/

        /// <summary>
        /// Save this object.  If Exists, then update, otherwise insert.
        /// Returns the result of the save.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it. The catch block uses that to tell whether the
            // error came before any response list existed.
            OperationResponseList operationResponses = null;
            IDataValidator validator = null;

            try
            {
                // The command comes from DbLogon and is disposed when the using block ends, after
                // whichever branch ran.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch depends only on Seq_Num being non-zero; the table is not queried
                    // first. An object whose row was deleted elsewhere still takes the UPDATE
                    // path, and that update matches no row.
                    if (ExistsInDatabase)
                    {
                        // Update
                        operationResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the property-to-cache
                        // comparison below. Any property value it sets is therefore both validated
                        // and included in the change check.
                        PreSave(operationResponses, skipValidation);

                        // With skipValidation true, no validator is built and
                        // operationResponses.Validation is not assigned here.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // An error here stops the save before any SQL is built. PostSave sits
                        // inside this block, so it is skipped as well.
                        if (!operationResponses.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // colsToUpd records whether any column changed. Example: if only
                            // SenderID and Status differ from their cached values, the text
                            // becomes UPDATE [dbo].[ECInvExH] SET
                            // [SenderID]=@SenderID,[Status]=@Status WHERE [Seq_Num]=@Seq_Num AND
                            // followed by the LastChangedDateTime test.
                            Boolean first = true;
                            Boolean colsToUpd = false;

                            // Assignments are appended to this text one per changed column, and
                            // each parameter is added in the same block. The command therefore
                            // holds exactly the parameters its text names.
                            cmd.CommandText = "UPDATE [dbo].[ECInvExH] SET ";

                            // String != compares values, so a column is skipped when its text
                            // equals the loaded text, even if it was set again to the same value.
                            // An unchanged column is left out of SET, so a value another session
                            // stored there is not overwritten.
                            if (Header != _header)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Header]=@Header";
                                // The parameter is typed Char with the column's width, here 1. The
                                // value passes through EvalSqlString with the same arguments that
                                // the INSERT branch uses.
                                SqlHelper.AddWithValue(cmd, "@Header", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Header));
                                colsToUpd = true;
                                first = false;
                            }
                            // From here on, first is false only if an earlier column changed.
                            // Example: Header unchanged and SenderID changed gives SET
                            // [SenderID]=@SenderID with no leading comma.
                            if (SenderID != _senderID)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, SenderID));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ReceiverID != _receiverID)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ReceiverID]=@ReceiverID";
                                SqlHelper.AddWithValue(cmd, "@ReceiverID", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, ReceiverID));
                                colsToUpd = true;
                                first = false;
                            }
                            if (TransDate != _transDate)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[TransDate]=@TransDate";
                                // TransDate is kept as 6 characters of text, not as a date type,
                                // so no date parsing happens for it on either save path.
                                SqlHelper.AddWithValue(cmd, "@TransDate", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, TransDate));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Control_Num != _control_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Control_Num]=@Control_Num";
                                SqlHelper.AddWithValue(cmd, "@Control_Num", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, Control_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Test_Prod != _test_Prod)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Test_Prod]=@Test_Prod";
                                SqlHelper.AddWithValue(cmd, "@Test_Prod", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Test_Prod));
                                colsToUpd = true;
                                first = false;
                            }
                            // The date blocks use != on the Date type. A Date whose value is equal
                            // but which is a different instance counts as changed only if Date
                            // lacks its own equality operator.
                            if (Invoice_Date != _invoice_Date)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Invoice_Date]=@Invoice_Date";
                                // Dates are bound without an explicit SqlDbType or size, unlike
                                // the text columns around them.
                                SqlHelper.AddWithValue(cmd, "@Invoice_Date", Invoice_Date);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Invoice_Num != _invoice_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Invoice_Num]=@Invoice_Num";
                                // Invoice_Num and PurOrder_Num are both 22-character columns.
                                SqlHelper.AddWithValue(cmd, "@Invoice_Num", System.Data.SqlDbType.Char, 22, EvalSqlString(false, true, Invoice_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            if (PurOrder_Date != _purOrder_Date)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[PurOrder_Date]=@PurOrder_Date";
                                SqlHelper.AddWithValue(cmd, "@PurOrder_Date", PurOrder_Date);
                                colsToUpd = true;
                                first = false;
                            }
                            if (PurOrder_Num != _purOrder_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[PurOrder_Num]=@PurOrder_Num";
                                SqlHelper.AddWithValue(cmd, "@PurOrder_Num", System.Data.SqlDbType.Char, 22, EvalSqlString(false, true, PurOrder_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Account_Num != _account_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Account_Num]=@Account_Num";
                                SqlHelper.AddWithValue(cmd, "@Account_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Account_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Pay_Meth != _pay_Meth)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Pay_Meth]=@Pay_Meth";
                                SqlHelper.AddWithValue(cmd, "@Pay_Meth", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Pay_Meth));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Ship_From != _ship_From)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Ship_From]=@Ship_From";
                                SqlHelper.AddWithValue(cmd, "@Ship_From", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Ship_From));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Res_Num != _res_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Res_Num]=@Res_Num";
                                SqlHelper.AddWithValue(cmd, "@Res_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Res_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Sidemark != _sidemark)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Sidemark]=@Sidemark";
                                SqlHelper.AddWithValue(cmd, "@Sidemark", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Sidemark));
                                colsToUpd = true;
                                first = false;
                            }
                            // The supplier, store, ship-to and bill-to groups share one layout:
                            // name, two address lines of 55, city of 30, state of 2, zip of 15 and
                            // country of 3. Only the name width differs: 80 for the supplier and
                            // 60 for the other three.
                            if (Supp_Name != _supp_Name)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_Name]=@Supp_Name";
                                SqlHelper.AddWithValue(cmd, "@Supp_Name", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Supp_Name));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_Add1 != _supp_Add1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_Add1]=@Supp_Add1";
                                SqlHelper.AddWithValue(cmd, "@Supp_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add1));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_Add2 != _supp_Add2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_Add2]=@Supp_Add2";
                                SqlHelper.AddWithValue(cmd, "@Supp_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_City != _supp_City)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_City]=@Supp_City";
                                SqlHelper.AddWithValue(cmd, "@Supp_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Supp_City));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_State != _supp_State)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_State]=@Supp_State";
                                SqlHelper.AddWithValue(cmd, "@Supp_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Supp_State));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_Zip != _supp_Zip)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_Zip]=@Supp_Zip";
                                SqlHelper.AddWithValue(cmd, "@Supp_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Supp_Zip));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Supp_Country != _supp_Country)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Supp_Country]=@Supp_Country";
                                SqlHelper.AddWithValue(cmd, "@Supp_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Supp_Country));
                                colsToUpd = true;
                                first = false;
                            }
                            // The store group begins here with a 60-character name, against the
                            // supplier's 80.
                            if (Store_Name != _store_Name)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_Name]=@Store_Name";
                                SqlHelper.AddWithValue(cmd, "@Store_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, Store_Name));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_Add1 != _store_Add1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_Add1]=@Store_Add1";
                                SqlHelper.AddWithValue(cmd, "@Store_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add1));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_Add2 != _store_Add2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_Add2]=@Store_Add2";
                                SqlHelper.AddWithValue(cmd, "@Store_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_City != _store_City)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_City]=@Store_City";
                                SqlHelper.AddWithValue(cmd, "@Store_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Store_City));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_State != _store_State)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_State]=@Store_State";
                                SqlHelper.AddWithValue(cmd, "@Store_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Store_State));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_Zip != _store_Zip)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_Zip]=@Store_Zip";
                                SqlHelper.AddWithValue(cmd, "@Store_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Store_Zip));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Store_Country != _store_Country)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Store_Country]=@Store_Country";
                                SqlHelper.AddWithValue(cmd, "@Store_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Store_Country));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_Name != _shipTo_Name)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_Name]=@ShipTo_Name";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, ShipTo_Name));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_Add1 != _shipTo_Add1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_Add1]=@ShipTo_Add1";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add1));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_Add2 != _shipTo_Add2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_Add2]=@ShipTo_Add2";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_City != _shipTo_City)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_City]=@ShipTo_City";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, ShipTo_City));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_State != _shipTo_State)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_State]=@ShipTo_State";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ShipTo_State));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_Zip != _shipTo_Zip)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_Zip]=@ShipTo_Zip";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, ShipTo_Zip));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ShipTo_Country != _shipTo_Country)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ShipTo_Country]=@ShipTo_Country";
                                SqlHelper.AddWithValue(cmd, "@ShipTo_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ShipTo_Country));
                                colsToUpd = true;
                                first = false;
                            }
                            // The bill-to group repeats the ship-to widths exactly.
                            if (BillTo_Name != _billTo_Name)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_Name]=@BillTo_Name";
                                SqlHelper.AddWithValue(cmd, "@BillTo_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, BillTo_Name));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_Add1 != _billTo_Add1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_Add1]=@BillTo_Add1";
                                SqlHelper.AddWithValue(cmd, "@BillTo_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add1));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_Add2 != _billTo_Add2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_Add2]=@BillTo_Add2";
                                SqlHelper.AddWithValue(cmd, "@BillTo_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_City != _billTo_City)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_City]=@BillTo_City";
                                SqlHelper.AddWithValue(cmd, "@BillTo_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, BillTo_City));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_State != _billTo_State)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_State]=@BillTo_State";
                                SqlHelper.AddWithValue(cmd, "@BillTo_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, BillTo_State));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_Zip != _billTo_Zip)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_Zip]=@BillTo_Zip";
                                SqlHelper.AddWithValue(cmd, "@BillTo_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, BillTo_Zip));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BillTo_Country != _billTo_Country)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BillTo_Country]=@BillTo_Country";
                                SqlHelper.AddWithValue(cmd, "@BillTo_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, BillTo_Country));
                                colsToUpd = true;
                                first = false;
                            }
                            // Header_Notes, 80 characters, is a separate column from Header_Note
                            // further down, which is 200.
                            if (Header_Notes != _header_Notes)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Header_Notes]=@Header_Notes";
                                SqlHelper.AddWithValue(cmd, "@Header_Notes", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Header_Notes));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Net_Due_Date != _net_Due_Date)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Net_Due_Date]=@Net_Due_Date";
                                SqlHelper.AddWithValue(cmd, "@Net_Due_Date", Net_Due_Date);
                                colsToUpd = true;
                                first = false;
                            }
                            // Terms_Type_Code is two characters wide; its values are passed as
                            // text and not checked here.
                            if (Terms_Type_Code != _terms_Type_Code)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Terms_Type_Code]=@Terms_Type_Code";
                                SqlHelper.AddWithValue(cmd, "@Terms_Type_Code", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code));
                                colsToUpd = true;
                                first = false;
                            }
                            // The five numbered term groups repeat the same five columns with
                            // suffixes 1 to 5: a discount due date, a 6-character percent, a
                            // 10-character amount, a deferred due date and a 10-character deferred
                            // amount. Percents and amounts are stored as text.
                            if (Disc_Due_Date1 != _disc_Due_Date1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Due_Date1]=@Disc_Due_Date1";
                                SqlHelper.AddWithValue(cmd, "@Disc_Due_Date1", Disc_Due_Date1);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Percent1 != _disc_Percent1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Percent1]=@Disc_Percent1";
                                SqlHelper.AddWithValue(cmd, "@Disc_Percent1", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent1));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Amount1 != _disc_Amount1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amount1]=@Disc_Amount1";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amount1", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount1));
                                colsToUpd = true;
                                first = false;
                            }
                            // Deferred due dates are bound like the other dates, through the
                            // overload without a type or size.
                            if (Deferred_Due_Date1 != _deferred_Due_Date1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Due_Date1]=@Deferred_Due_Date1";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date1", Deferred_Due_Date1);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Amt_Due1 != _deferred_Amt_Due1)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Amt_Due1]=@Deferred_Amt_Due1";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due1", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due1));
                                colsToUpd = true;
                                first = false;
                            }
                            // Group 2 mirrors group 1 column for column, and groups 3 to 5 follow
                            // the same pattern.
                            if (Disc_Due_Date2 != _disc_Due_Date2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Due_Date2]=@Disc_Due_Date2";
                                SqlHelper.AddWithValue(cmd, "@Disc_Due_Date2", Disc_Due_Date2);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Percent2 != _disc_Percent2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Percent2]=@Disc_Percent2";
                                SqlHelper.AddWithValue(cmd, "@Disc_Percent2", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Amount2 != _disc_Amount2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amount2]=@Disc_Amount2";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amount2", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Due_Date2 != _deferred_Due_Date2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Due_Date2]=@Deferred_Due_Date2";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date2", Deferred_Due_Date2);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Amt_Due2 != _deferred_Amt_Due2)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Amt_Due2]=@Deferred_Amt_Due2";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due2", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due2));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Due_Date3 != _disc_Due_Date3)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Due_Date3]=@Disc_Due_Date3";
                                SqlHelper.AddWithValue(cmd, "@Disc_Due_Date3", Disc_Due_Date3);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Percent3 != _disc_Percent3)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Percent3]=@Disc_Percent3";
                                SqlHelper.AddWithValue(cmd, "@Disc_Percent3", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent3));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Amount3 != _disc_Amount3)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amount3]=@Disc_Amount3";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amount3", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount3));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Due_Date3 != _deferred_Due_Date3)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Due_Date3]=@Deferred_Due_Date3";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date3", Deferred_Due_Date3);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Amt_Due3 != _deferred_Amt_Due3)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Amt_Due3]=@Deferred_Amt_Due3";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due3", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due3));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Due_Date4 != _disc_Due_Date4)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Due_Date4]=@Disc_Due_Date4";
                                SqlHelper.AddWithValue(cmd, "@Disc_Due_Date4", Disc_Due_Date4);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Percent4 != _disc_Percent4)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Percent4]=@Disc_Percent4";
                                SqlHelper.AddWithValue(cmd, "@Disc_Percent4", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent4));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Amount4 != _disc_Amount4)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amount4]=@Disc_Amount4";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amount4", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount4));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Due_Date4 != _deferred_Due_Date4)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Due_Date4]=@Deferred_Due_Date4";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date4", Deferred_Due_Date4);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Amt_Due4 != _deferred_Amt_Due4)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Amt_Due4]=@Deferred_Amt_Due4";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due4", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due4));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Due_Date5 != _disc_Due_Date5)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Due_Date5]=@Disc_Due_Date5";
                                SqlHelper.AddWithValue(cmd, "@Disc_Due_Date5", Disc_Due_Date5);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Percent5 != _disc_Percent5)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Percent5]=@Disc_Percent5";
                                SqlHelper.AddWithValue(cmd, "@Disc_Percent5", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent5));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Disc_Amount5 != _disc_Amount5)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amount5]=@Disc_Amount5";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amount5", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount5));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Due_Date5 != _deferred_Due_Date5)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Due_Date5]=@Deferred_Due_Date5";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date5", Deferred_Due_Date5);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Deferred_Amt_Due5 != _deferred_Amt_Due5)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Deferred_Amt_Due5]=@Deferred_Amt_Due5";
                                SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due5", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due5));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Terms_Desc != _terms_Desc)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Terms_Desc]=@Terms_Desc";
                                SqlHelper.AddWithValue(cmd, "@Terms_Desc", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Terms_Desc));
                                colsToUpd = true;
                                first = false;
                            }
                            // Money columns such as Inv_Tot and the charges below are 15-character
                            // text. No numeric conversion or rounding happens in this class; only
                            // Tot_Paid_Amt is numeric.
                            if (Inv_Tot != _inv_Tot)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Inv_Tot]=@Inv_Tot";
                                SqlHelper.AddWithValue(cmd, "@Inv_Tot", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Inv_Tot));
                                colsToUpd = true;
                                first = false;
                            }
                            // Disc_Amt and the later Discount are separate 15-character columns,
                            // and each is compared and written on its own.
                            if (Disc_Amt != _disc_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Disc_Amt]=@Disc_Amt";
                                SqlHelper.AddWithValue(cmd, "@Disc_Amt", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Disc_Amt));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Ship_Date != _ship_Date)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Ship_Date]=@Ship_Date";
                                SqlHelper.AddWithValue(cmd, "@Ship_Date", Ship_Date);
                                colsToUpd = true;
                                first = false;
                            }
                            if (Ship_Charge != _ship_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Ship_Charge]=@Ship_Charge";
                                SqlHelper.AddWithValue(cmd, "@Ship_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Ship_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Delivery_Charge != _delivery_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Delivery_Charge]=@Delivery_Charge";
                                SqlHelper.AddWithValue(cmd, "@Delivery_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Delivery_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Fuel_Charge != _fuel_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Fuel_Charge]=@Fuel_Charge";
                                SqlHelper.AddWithValue(cmd, "@Fuel_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Fuel_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Tax_Charge != _tax_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Tax_Charge]=@Tax_Charge";
                                SqlHelper.AddWithValue(cmd, "@Tax_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Tax_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Freight != _freight)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Freight]=@Freight";
                                SqlHelper.AddWithValue(cmd, "@Freight", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Freight));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Special_Finish != _special_Finish)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Special_Finish]=@Special_Finish";
                                SqlHelper.AddWithValue(cmd, "@Special_Finish", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Special_Finish));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Pallet_Charge != _pallet_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Pallet_Charge]=@Pallet_Charge";
                                SqlHelper.AddWithValue(cmd, "@Pallet_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Pallet_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Discount != _discount)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Discount]=@Discount";
                                SqlHelper.AddWithValue(cmd, "@Discount", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Discount));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Advertising_Charge != _advertising_Charge)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Advertising_Charge]=@Advertising_Charge";
                                SqlHelper.AddWithValue(cmd, "@Advertising_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Advertising_Charge));
                                colsToUpd = true;
                                first = false;
                            }
                            // SCAC is a 4-character column.
                            if (SCAC != _sCAC)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[SCAC]=@SCAC";
                                SqlHelper.AddWithValue(cmd, "@SCAC", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
                                colsToUpd = true;
                                first = false;
                            }
                            if (Carrier_Name != _carrier_Name)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Carrier_Name]=@Carrier_Name";
                                SqlHelper.AddWithValue(cmd, "@Carrier_Name", System.Data.SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name));
                                colsToUpd = true;
                                first = false;
                            }
                            if (BOL_Num != _bOL_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[BOL_Num]=@BOL_Num";
                                SqlHelper.AddWithValue(cmd, "@BOL_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            // Fill is a 100-character text column.
                            if (Fill != _fill)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Fill]=@Fill";
                                SqlHelper.AddWithValue(cmd, "@Fill", System.Data.SqlDbType.Char, 100, EvalSqlString(false, true, Fill));
                                colsToUpd = true;
                                first = false;
                            }
                            // Seq_Num is not among the compared columns, which skip from Fill to
                            // Status, so an update never changes the key; the key appears only in
                            // the WHERE clause. Of the 95 columns the INSERT writes, 94 can be
                            // updated.
                            if (Status != _status)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Status));
                                colsToUpd = true;
                                first = false;
                            }
                            // Terms_to_Use is compared as a bool and bound without a type or size.
                            if (Terms_to_Use != _terms_to_Use)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Terms_to_Use]=@Terms_to_Use";
                                SqlHelper.AddWithValue(cmd, "@Terms_to_Use", Terms_to_Use);
                                colsToUpd = true;
                                first = false;
                            }
                            // An exact double comparison; 10.0 against 10.000000001 counts as a
                            // change.
                            if (Tot_Paid_Amt != _tot_Paid_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Tot_Paid_Amt]=@Tot_Paid_Amt";
                                SqlHelper.AddWithValue(cmd, "@Tot_Paid_Amt", Tot_Paid_Amt);
                                colsToUpd = true;
                                first = false;
                            }
                            // Header_Note is the widest text column at 200 characters.
                            if (Header_Note != _header_Note)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[Header_Note]=@Header_Note";
                                SqlHelper.AddWithValue(cmd, "@Header_Note", System.Data.SqlDbType.Char, 200, EvalSqlString(false, true, Header_Note));
                                colsToUpd = true;
                                first = false;
                            }
                            if (ZENLAVO_Invoice_Num != _zenlaVo_Invoice_Num)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ZENLAVO_Invoice_Num]=@ZENLAVO_Invoice_Num";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVO_Invoice_Num", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, ZENLAVO_Invoice_Num));
                                colsToUpd = true;
                                first = false;
                            }
                            // ZENLAVO_Supplier is 80 characters wide, the same as Supp_Name.
                            if (ZENLAVO_Supplier != _zenlaVo_Supplier)
                            {
                                cmd.CommandText += (first ? "" : ",");
                                cmd.CommandText += "[ZENLAVO_Supplier]=@ZENLAVO_Supplier";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVO_Supplier", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, ZENLAVO_Supplier));
                                colsToUpd = true;
                                first = false;
                            }


                            // The WHERE clause is appended even when nothing changed; the command
                            // is then not run. The leading space keeps it apart from the SET list,
                            // and the trailing space separates it from the AND that follows.
                            cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
                            // @Seq_Num is added in every case, since the WHERE text always names
                            // it.
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

                            // This is an optimistic check: the row matches only if its
                            // LastChangedDateTime still equals the value this object holds. If
                            // another save changed that column after this object loaded, no row
                            // matches and the update changes nothing. SQL's = never matches NULL,
                            // which is why a never-changed row needs the separate IS NULL text.
                            if( LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // .Value is read only in this branch, where the property is known
                                // to be non-null. The parameter carries the value last read by
                                // Init, or the one a Merge copied in.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no SQL runs, no "Save" result is added and
                            // Refresh is skipped, but PostSave still runs.
                            if (colsToUpd)
                            {
                                // The command and the count 1 are passed to
                                // ExecuteUpdateWithErrorReporting, and its SqlResponse carries the
                                // outcome.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // The response is added under "Save" whether or not it reports an
                                // error; the caller reads the outcome from the returned list.
                                operationResponses.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads the row, resetting every cached field and
                                    // audit value to what is stored, so the next Save compares
                                    // against the saved state. Its bool result is not checked
                                    // here.
                                    Refresh();
                                }
                            }

                            // PostSave runs after the SQL and after Refresh, so it sees the
                            // reloaded values when the update succeeded.
                            PostSave(operationResponses, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert
                        operationResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The INSERT branch follows the same order as the UPDATE branch: response
                        // list, PreSave, then optional validation.
                        PreSave(operationResponses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // The validator is told this is an Insert, so rules that differ
                            // between insert and update can apply.
                            operationResponses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // Validation errors stop the insert before a key is drawn or a transaction
                        // begins.
                        if (!operationResponses.IsError)
                        {
                            // The text lists 95 columns, Seq_Num among them, but not the four
                            // audit columns. SqlClient binds parameters by name, so the order of
                            // the AddWithValue calls below does not have to follow this list.
                            cmd.CommandText = @"INSERT INTO [dbo].[ECInvExH] ([Header],[SenderID],[ReceiverID],[TransDate],[Control_Num],[Test_Prod],[Invoice_Date],[Invoice_Num],[PurOrder_Date],[PurOrder_Num],[Account_Num],[Pay_Meth],[Ship_From],[Res_Num],[Sidemark],[Supp_Name],[Supp_Add1],[Supp_Add2],[Supp_City],[Supp_State],[Supp_Zip],[Supp_Country],[Store_Name],[Store_Add1],[Store_Add2],[Store_City],[Store_State],[Store_Zip],[Store_Country],[ShipTo_Name],[ShipTo_Add1],[ShipTo_Add2],[ShipTo_City],[ShipTo_State],[ShipTo_Zip],[ShipTo_Country],[BillTo_Name],[BillTo_Add1],[BillTo_Add2],[BillTo_City],[BillTo_State],[BillTo_Zip],[BillTo_Country],[Header_Notes],[Net_Due_Date],[Terms_Type_Code],[Disc_Due_Date1],[Disc_Percent1],[Disc_Amount1],[Deferred_Due_Date1],[Deferred_Amt_Due1],[Disc_Due_Date2],[Disc_Percent2],[Disc_Amount2],[Deferred_Due_Date2],[Deferred_Amt_Due2],[Disc_Due_Date3],[Disc_Percent3],[Disc_Amount3],[Deferred_Due_Date3],[Deferred_Amt_Due3],[Disc_Due_Date4],[Disc_Percent4],[Disc_Amount4],[Deferred_Due_Date4],[Deferred_Amt_Due4],[Disc_Due_Date5],[Disc_Percent5],[Disc_Amount5],[Deferred_Due_Date5],[Deferred_Amt_Due5],[Terms_Desc],[Inv_Tot],[Disc_Amt],[Ship_Date],[Ship_Charge],[Delivery_Charge],[Fuel_Charge],[Tax_Charge],[Freight],[Special_Finish],[Pallet_Charge],[Discount],[Advertising_Charge],[SCAC],[Carrier_Name],[BOL_Num],[Fill],[Seq_Num],[Status],[Terms_to_Use],[Tot_Paid_Amt],[Header_Note],[ZENLAVO_Invoice_Num],[ZENLAVO_Supplier]) VALUES (@Header,@SenderID,@ReceiverID,@TransDate,@Control_Num,@Test_Prod,@Invoice_Date,@Invoice_Num,@PurOrder_Date,@PurOrder_Num,@Account_Num,@Pay_Meth,@Ship_From,@Res_Num,@Sidemark,@Supp_Name,@Supp_Add1,@Supp_Add2,@Supp_City,@Supp_State,@Supp_Zip,@Supp_Country,@Store_Name,@Store_Add1,@Store_Add2,@Store_City,@Store_State,@Store_Zip,@Store_Country,@ShipTo_Name,@ShipTo_Add1,@ShipTo_Add2,@ShipTo_City,@ShipTo_State,@ShipTo_Zip,@ShipTo_Country,@BillTo_Name,@BillTo_Add1,@BillTo_Add2,@BillTo_City,@BillTo_State,@BillTo_Zip,@BillTo_Country,@Header_Notes,@Net_Due_Date,@Terms_Type_Code,@Disc_Due_Date1,@Disc_Percent1,@Disc_Amount1,@Deferred_Due_Date1,@Deferred_Amt_Due1,@Disc_Due_Date2,@Disc_Percent2,@Disc_Amount2,@Deferred_Due_Date2,@Deferred_Amt_Due2,@Disc_Due_Date3,@Disc_Percent3,@Disc_Amount3,@Deferred_Due_Date3,@Deferred_Amt_Due3,@Disc_Due_Date4,@Disc_Percent4,@Disc_Amount4,@Deferred_Due_Date4,@Deferred_Amt_Due4,@Disc_Due_Date5,@Disc_Percent5,@Disc_Amount5,@Deferred_Due_Date5,@Deferred_Amt_Due5,@Terms_Desc,@Inv_Tot,@Disc_Amt,@Ship_Date,@Ship_Charge,@Delivery_Charge,@Fuel_Charge,@Tax_Charge,@Freight,@Special_Finish,@Pallet_Charge,@Discount,@Advertising_Charge,@SCAC,@Carrier_Name,@BOL_Num,@Fill,@Seq_Num,@Status,@Terms_to_Use,@Tot_Paid_Amt,@Header_Note,@ZENLAVO_Invoice_Num,@ZENLAVO_Supplier)";
                            // The key is taken from GetNextIdentity before the parameters are
                            // built, because @Seq_Num below must carry it. If the insert then
                            // reports an error, the key is set back to 0 so a retry inserts again.
                            // The key is read and inserted in one transaction, so a second insert
                            // waits and reads the next key.
                            DbLogon.BeginTransation(cmd);
                            // GetNextIdentity returns an Int32 boxed as object, and this cast
                            // unboxes it. It must come before the @Seq_Num parameter is built
                            // further down.
                            Seq_Num = (int)GetNextIdentity();
                            // These calls use the same types and widths as the UPDATE branch.
                            // Changing one column's width means editing both branches and the
                            // matching UPDATE block.
                            SqlHelper.AddWithValue(cmd, "@Header", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Header));
                            SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(cmd, "@ReceiverID", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, ReceiverID));
                            SqlHelper.AddWithValue(cmd, "@TransDate", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, TransDate));
                            SqlHelper.AddWithValue(cmd, "@Control_Num", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, Control_Num));
                            SqlHelper.AddWithValue(cmd, "@Test_Prod", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Test_Prod));
                            // Null dates are passed as they are; the AddWithValue overload without
                            // a size receives them.
                            SqlHelper.AddWithValue(cmd, "@Invoice_Date", Invoice_Date);
                            SqlHelper.AddWithValue(cmd, "@Invoice_Num", System.Data.SqlDbType.Char, 22, EvalSqlString(false, true, Invoice_Num));
                            SqlHelper.AddWithValue(cmd, "@PurOrder_Date", PurOrder_Date);
                            SqlHelper.AddWithValue(cmd, "@PurOrder_Num", System.Data.SqlDbType.Char, 22, EvalSqlString(false, true, PurOrder_Num));
                            SqlHelper.AddWithValue(cmd, "@Account_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Account_Num));
                            SqlHelper.AddWithValue(cmd, "@Pay_Meth", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Pay_Meth));
                            SqlHelper.AddWithValue(cmd, "@Ship_From", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Ship_From));
                            SqlHelper.AddWithValue(cmd, "@Res_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Res_Num));
                            SqlHelper.AddWithValue(cmd, "@Sidemark", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Sidemark));
                            SqlHelper.AddWithValue(cmd, "@Supp_Name", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Supp_Name));
                            SqlHelper.AddWithValue(cmd, "@Supp_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add1));
                            SqlHelper.AddWithValue(cmd, "@Supp_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add2));
                            SqlHelper.AddWithValue(cmd, "@Supp_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Supp_City));
                            SqlHelper.AddWithValue(cmd, "@Supp_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Supp_State));
                            SqlHelper.AddWithValue(cmd, "@Supp_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Supp_Zip));
                            SqlHelper.AddWithValue(cmd, "@Supp_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Supp_Country));
                            SqlHelper.AddWithValue(cmd, "@Store_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, Store_Name));
                            SqlHelper.AddWithValue(cmd, "@Store_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add1));
                            SqlHelper.AddWithValue(cmd, "@Store_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add2));
                            SqlHelper.AddWithValue(cmd, "@Store_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, Store_City));
                            SqlHelper.AddWithValue(cmd, "@Store_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Store_State));
                            SqlHelper.AddWithValue(cmd, "@Store_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Store_Zip));
                            SqlHelper.AddWithValue(cmd, "@Store_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Store_Country));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, ShipTo_Name));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add1));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add2));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, ShipTo_City));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ShipTo_State));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, ShipTo_Zip));
                            SqlHelper.AddWithValue(cmd, "@ShipTo_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ShipTo_Country));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Name", System.Data.SqlDbType.Char, 60, EvalSqlString(false, true, BillTo_Name));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Add1", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add1));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Add2", System.Data.SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add2));
                            SqlHelper.AddWithValue(cmd, "@BillTo_City", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, BillTo_City));
                            SqlHelper.AddWithValue(cmd, "@BillTo_State", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, BillTo_State));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Zip", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, BillTo_Zip));
                            SqlHelper.AddWithValue(cmd, "@BillTo_Country", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, BillTo_Country));
                            SqlHelper.AddWithValue(cmd, "@Header_Notes", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Header_Notes));
                            SqlHelper.AddWithValue(cmd, "@Net_Due_Date", Net_Due_Date);
                            SqlHelper.AddWithValue(cmd, "@Terms_Type_Code", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code));
                            SqlHelper.AddWithValue(cmd, "@Disc_Due_Date1", Disc_Due_Date1);
                            SqlHelper.AddWithValue(cmd, "@Disc_Percent1", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent1));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amount1", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount1));
                            SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date1", Deferred_Due_Date1);
                            SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due1", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due1));
                            SqlHelper.AddWithValue(cmd, "@Disc_Due_Date2", Disc_Due_Date2);
                            SqlHelper.AddWithValue(cmd, "@Disc_Percent2", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent2));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amount2", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount2));
                            SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date2", Deferred_Due_Date2);
                            SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due2", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due2));
                            SqlHelper.AddWithValue(cmd, "@Disc_Due_Date3", Disc_Due_Date3);
                            SqlHelper.AddWithValue(cmd, "@Disc_Percent3", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent3));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amount3", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount3));
                            SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date3", Deferred_Due_Date3);
                            SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due3", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due3));
                            SqlHelper.AddWithValue(cmd, "@Disc_Due_Date4", Disc_Due_Date4);
                            SqlHelper.AddWithValue(cmd, "@Disc_Percent4", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent4));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amount4", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount4));
                            SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date4", Deferred_Due_Date4);
                            SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due4", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due4));
                            SqlHelper.AddWithValue(cmd, "@Disc_Due_Date5", Disc_Due_Date5);
                            SqlHelper.AddWithValue(cmd, "@Disc_Percent5", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, Disc_Percent5));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amount5", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Disc_Amount5));
                            SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date5", Deferred_Due_Date5);
                            SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due5", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Deferred_Amt_Due5));
                            SqlHelper.AddWithValue(cmd, "@Terms_Desc", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Terms_Desc));
                            SqlHelper.AddWithValue(cmd, "@Inv_Tot", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Inv_Tot));
                            SqlHelper.AddWithValue(cmd, "@Disc_Amt", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Disc_Amt));
                            SqlHelper.AddWithValue(cmd, "@Ship_Date", Ship_Date);
                            SqlHelper.AddWithValue(cmd, "@Ship_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Ship_Charge));
                            SqlHelper.AddWithValue(cmd, "@Delivery_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Delivery_Charge));
                            SqlHelper.AddWithValue(cmd, "@Fuel_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Fuel_Charge));
                            SqlHelper.AddWithValue(cmd, "@Tax_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Tax_Charge));
                            SqlHelper.AddWithValue(cmd, "@Freight", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Freight));
                            SqlHelper.AddWithValue(cmd, "@Special_Finish", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Special_Finish));
                            SqlHelper.AddWithValue(cmd, "@Pallet_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Pallet_Charge));
                            SqlHelper.AddWithValue(cmd, "@Discount", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Discount));
                            SqlHelper.AddWithValue(cmd, "@Advertising_Charge", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, Advertising_Charge));
                            SqlHelper.AddWithValue(cmd, "@SCAC", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
                            SqlHelper.AddWithValue(cmd, "@Carrier_Name", System.Data.SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name));
                            SqlHelper.AddWithValue(cmd, "@BOL_Num", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num));
                            SqlHelper.AddWithValue(cmd, "@Fill", System.Data.SqlDbType.Char, 100, EvalSqlString(false, true, Fill));
                            // @Seq_Num carries the key assigned just above from GetNextIdentity.
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                            SqlHelper.AddWithValue(cmd, "@Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Status));
                            // The bool and the double are bound without a type or size, as in the
                            // UPDATE branch.
                            SqlHelper.AddWithValue(cmd, "@Terms_to_Use", Terms_to_Use);
                            SqlHelper.AddWithValue(cmd, "@Tot_Paid_Amt", Tot_Paid_Amt);
                            SqlHelper.AddWithValue(cmd, "@Header_Note", System.Data.SqlDbType.Char, 200, EvalSqlString(false, true, Header_Note));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVO_Invoice_Num", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, ZENLAVO_Invoice_Num));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVO_Supplier", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, ZENLAVO_Supplier));
                            // The INSERT runs inside the transaction begun above, and the commit
                            // follows directly, so the key read and the new row are committed
                            // together.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            DbLogon.Commit(cmd);
                            // Recorded under "Save" either way; the branch below acts on whether
                            // it reports an error.
                            operationResponses.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // On success, Refresh reads the new row back by its Seq_Num and
                                // fills the audit columns and cached fields. ExistsInDatabase is
                                // then true, so the next Save takes the UPDATE branch.
                                Refresh();
                            }
                            else
                            {
                                // With the key back at 0, ExistsInDatabase is false and Equals and
                                // GetHashCode return to the unsaved value.
                                Seq_Num = 0;
                            }

                            // PostSave runs whether or not the insert succeeded, as long as
                            // validation passed.
                            PostSave(operationResponses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and returned inside the response list instead of being
                // thrown to the caller. This includes one from opening the command, from
                // GetNextIdentity, or from a reader inside Refresh.
                LOG.Error(ex);
                if (operationResponses == null)
                {
                    // This point is reached only when the error came before either branch built
                    // its list. IsInsert picks the operation label from the current key.
                    operationResponses = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
                }
                operationResponses.AddResult("Save", ex);
            }
            // The result is never null: each branch builds a list, and the catch builds one if
            // none exists.
            return operationResponses;
        }

        /// <summary>
        /// Refresh this object from the database.
        /// If no match in db, then result is false.
        /// </summary>
        public override bool Refresh()
        {
            // Stays false unless a row is read, so both no match and an error return false, and
            // the caller cannot tell them apart.
            Boolean result = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // Shares BASE_QUERY with Get, so Init's positional reads line up with the
                    // selected columns.
                    cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used. With no row, for example when no stored row
                        // has this Seq_Num, the object is left unchanged and false is returned.
                        if (rs.Read())
                        {
                            // Init overwrites properties and cached fields alike, so any unsaved
                            // property edits are discarded.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and reported only through the false result; the object's
                // values may be partly overwritten if the error came from inside Init.
                LOG.Error(ex);
                result = false;
            }

            return result;
        }

        //**********************************************************************/
        // Public Class Functions
        //**********************************************************************/

        /// <summary>
        /// Gets a ECInvExH by primary key
        /// Returns a null if no match.
        /// </summary>
        public static ECInvExH Get(int Seq_Num)
        {
            // null is the answer both for no matching row and for a query error.
            ECInvExH result = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Same query text as Refresh, so a row read here fills every field in the same
                    // way.
                    cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init, so the returned object's cached
                            // fields equal its properties, and Save on it changes nothing until a
                            // property is edited.
                            result = new ECInvExH(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the caller sees null just as for a missing row.
                LOG.Error(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Gets a List of ECInvExH objects by primary key(s)
        /// Returns empty List of no match.
        /// </summary>
        public static List<ECInvExH> Get(List<int> Seq_Num)
        {
            // Starts empty, so a query that matches nothing returns an empty list rather than
            // null.
            List<ECInvExH> results = new List<ECInvExH>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE joins it directly. AddSqlInClause is
                    // given the parameter prefix @Param, the column [Seq_Num] and the key list,
                    // and it supplies the rest of the clause and its parameters.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // There is no ORDER BY, so rows come in whatever order the server returns.
                        // A key with no row just yields no object, so the list can be shorter than
                        // the input.
                        while (rs.Read())
                        {
                            results.Add(new ECInvExH(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error, a fresh empty list replaces any rows already read, so the caller never
                // gets a partial list.
                results = new List<ECInvExH>();
            }
            return results;
        }

        /// <summary>
        /// Resets values from a previous fetch.
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes property edits made since the last load, copy or save by copying each cached
            // field back. Afterwards, Save's UPDATE branch would find no changed column.
            Header = _header;
            SenderID = _senderID;
            ReceiverID = _receiverID;
            TransDate = _transDate;
            Control_Num = _control_Num;
            Test_Prod = _test_Prod;
            Invoice_Date = _invoice_Date;
            Invoice_Num = _invoice_Num;
            PurOrder_Date = _purOrder_Date;
            PurOrder_Num = _purOrder_Num;
            Account_Num = _account_Num;
            Pay_Meth = _pay_Meth;
            Ship_From = _ship_From;
            Res_Num = _res_Num;
            Sidemark = _sidemark;
            Supp_Name = _supp_Name;
            Supp_Add1 = _supp_Add1;
            Supp_Add2 = _supp_Add2;
            Supp_City = _supp_City;
            Supp_State = _supp_State;
            Supp_Zip = _supp_Zip;
            Supp_Country = _supp_Country;
            Store_Name = _store_Name;
            Store_Add1 = _store_Add1;
            Store_Add2 = _store_Add2;
            Store_City = _store_City;
            Store_State = _store_State;
            Store_Zip = _store_Zip;
            Store_Country = _store_Country;
            ShipTo_Name = _shipTo_Name;
            ShipTo_Add1 = _shipTo_Add1;
            ShipTo_Add2 = _shipTo_Add2;
            ShipTo_City = _shipTo_City;
            ShipTo_State = _shipTo_State;
            ShipTo_Zip = _shipTo_Zip;
            ShipTo_Country = _shipTo_Country;
            BillTo_Name = _billTo_Name;
            BillTo_Add1 = _billTo_Add1;
            BillTo_Add2 = _billTo_Add2;
            BillTo_City = _billTo_City;
            BillTo_State = _billTo_State;
            BillTo_Zip = _billTo_Zip;
            BillTo_Country = _billTo_Country;
            Header_Notes = _header_Notes;
            Net_Due_Date = _net_Due_Date;
            Terms_Type_Code = _terms_Type_Code;
            Disc_Due_Date1 = _disc_Due_Date1;
            Disc_Percent1 = _disc_Percent1;
            Disc_Amount1 = _disc_Amount1;
            Deferred_Due_Date1 = _deferred_Due_Date1;
            Deferred_Amt_Due1 = _deferred_Amt_Due1;
            Disc_Due_Date2 = _disc_Due_Date2;
            Disc_Percent2 = _disc_Percent2;
            Disc_Amount2 = _disc_Amount2;
            Deferred_Due_Date2 = _deferred_Due_Date2;
            Deferred_Amt_Due2 = _deferred_Amt_Due2;
            Disc_Due_Date3 = _disc_Due_Date3;
            Disc_Percent3 = _disc_Percent3;
            Disc_Amount3 = _disc_Amount3;
            Deferred_Due_Date3 = _deferred_Due_Date3;
            Deferred_Amt_Due3 = _deferred_Amt_Due3;
            Disc_Due_Date4 = _disc_Due_Date4;
            Disc_Percent4 = _disc_Percent4;
            Disc_Amount4 = _disc_Amount4;
            Deferred_Due_Date4 = _deferred_Due_Date4;
            Deferred_Amt_Due4 = _deferred_Amt_Due4;
            Disc_Due_Date5 = _disc_Due_Date5;
            Disc_Percent5 = _disc_Percent5;
            Disc_Amount5 = _disc_Amount5;
            Deferred_Due_Date5 = _deferred_Due_Date5;
            Deferred_Amt_Due5 = _deferred_Amt_Due5;
            Terms_Desc = _terms_Desc;
            Inv_Tot = _inv_Tot;
            Disc_Amt = _disc_Amt;
            Ship_Date = _ship_Date;
            Ship_Charge = _ship_Charge;
            Delivery_Charge = _delivery_Charge;
            Fuel_Charge = _fuel_Charge;
            Tax_Charge = _tax_Charge;
            Freight = _freight;
            Special_Finish = _special_Finish;
            Pallet_Charge = _pallet_Charge;
            Discount = _discount;
            Advertising_Charge = _advertising_Charge;
            SCAC = _sCAC;
            Carrier_Name = _carrier_Name;
            BOL_Num = _bOL_Num;
            Fill = _fill;
            // Restoring Seq_Num from its cached field also decides which path the next Save takes,
            // since ExistsInDatabase reads it. After a failed insert, both hold 0 and the object
            // stays new.
            Seq_Num = _seq_Num;
            Status = _status;
            Terms_to_Use = _terms_to_Use;
            Tot_Paid_Amt = _tot_Paid_Amt;
            Header_Note = _header_Note;
            ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num;
            ZENLAVO_Supplier = _zenlaVo_Supplier;
            // The audit values are restored as well, including the LastChangedDateTime that the
            // UPDATE's WHERE clause matches.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this ECInvExH matching the current primary key.
        /// Returns the result of the delete.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response list is built before anything can fail, so the catch block
            // always has one to add to.
            OperationResponseList operationResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // With skipValidation false, the validator is asked about a Delete before any
                    // SQL is built.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponses.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // A validation error stops here, and neither the DELETE nor PostDelete runs.
                    if (!operationResponses.IsError)
                    {
                        // Update the database.
                        cmd.CommandText = "DELETE FROM [dbo].[ECInvExH] WHERE [Seq_Num]=@Seq_Num";
                        // The row is chosen by Seq_Num alone. An object with key 0 matches only a
                        // row stored under key 0.
                        SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                        // The outcome comes back as a SqlResponse and is added under "Delete".
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponses.AddResult("Delete", sqlResponse);

                        // PostDelete runs once the statement has been tried, whether or not it
                        // reported an error, and before the object is cleared below.
                        PostDelete(operationResponses);

                        // After a successful delete, the key and audit values are cleared in both
                        // property and cache, so the object counts as new. The other column values
                        // remain, so a later Save inserts them as a new row under the next key.
                        if (!sqlResponse.IsError)
                        {
                            // Update object
                            Seq_Num = _seq_Num = 0;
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
                // The exception is logged and added to the list under "Delete"; the object's key
                // is left as it was.
                LOG.Error(ex);
                operationResponses.AddResult("Delete", ex);
            }

            return operationResponses;
        }

        public override string ToString()
        {
            // Returns only the type name, not the key or any column value.
            return "ECInvExH";
        }

        public override bool Equals(Object obj)
        {
            // Two objects are equal when their Seq_Num values match, whatever their other values
            // are. Two unsaved objects, both with key 0, therefore compare equal.
            return obj != null && obj is ECInvExH && ((ECInvExH)obj).Seq_Num == Seq_Num;
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so equal objects hash alike. Seq_Num
            // changes on insert, on a failed insert and on delete, so an object's hash changes
            // then too; this matters while it sits in a hash-based collection.
            return Seq_Num.GetHashCode();
        }

        public override bool ExistsInDatabase
        {
            // Any non-zero key counts as stored. Save, IsInsert and the copy constructor's key
            // handling all depend on this test.
            get { return Seq_Num != 0; }
        }

        protected override object GetNextIdentity()
        {
            // Called from Save's insert branch after the transaction has begun. It uses a fresh
            // command from DbLogon and returns the scalar boxed as object to match the base
            // signature.
            using ( SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The next key is one above the current largest. For example, if the largest
                // stored Seq_Num is 41, the new row gets 42. The locks are held to the end of
                // Save's transaction, so no other insert reads the same maximum.
                cmd.CommandText = "SELECT MAX([Seq_Num])+1 FROM [dbo].[ECInvExH] WITH(UPDLOCK, HOLDLOCK)";
                // The count 1 is passed to ExecuteScalar with the command, and the Int32 result
                // goes back to Save.
                return SqlHelper.ExecuteScalar<Int32>(cmd, 1);
            }
        }

        /// <summary>
        /// The column order here fixes the ordinals that Init reads. Header is 0, Seq_Num is 88,
        /// Terms_to_Use 90, Tot_Paid_Amt 91, and the audit columns 95 to 98. Adding or moving a
        /// column means shifting Init's indexes to match. WITH(NOLOCK) lets these reads see rows
        /// that other transactions have not committed. The trailing space lets callers append WHERE
        /// directly.
        /// </summary>
        internal static string BASE_QUERY =
                         "SELECT " +
                         "[ECInvExH].[Header]" +
                         ",[ECInvExH].[SenderID]" +
                         ",[ECInvExH].[ReceiverID]" +
                         ",[ECInvExH].[TransDate]" +
                         ",[ECInvExH].[Control_Num]" +
                         ",[ECInvExH].[Test_Prod]" +
                         ",[ECInvExH].[Invoice_Date]" +
                         ",[ECInvExH].[Invoice_Num]" +
                         ",[ECInvExH].[PurOrder_Date]" +
                         ",[ECInvExH].[PurOrder_Num]" +
                         ",[ECInvExH].[Account_Num]" +
                         ",[ECInvExH].[Pay_Meth]" +
                         ",[ECInvExH].[Ship_From]" +
                         ",[ECInvExH].[Res_Num]" +
                         ",[ECInvExH].[Sidemark]" +
                         ",[ECInvExH].[Supp_Name]" +
                         ",[ECInvExH].[Supp_Add1]" +
                         ",[ECInvExH].[Supp_Add2]" +
                         ",[ECInvExH].[Supp_City]" +
                         ",[ECInvExH].[Supp_State]" +
                         ",[ECInvExH].[Supp_Zip]" +
                         ",[ECInvExH].[Supp_Country]" +
                         ",[ECInvExH].[Store_Name]" +
                         ",[ECInvExH].[Store_Add1]" +
                         ",[ECInvExH].[Store_Add2]" +
                         ",[ECInvExH].[Store_City]" +
                         ",[ECInvExH].[Store_State]" +
                         ",[ECInvExH].[Store_Zip]" +
                         ",[ECInvExH].[Store_Country]" +
                         ",[ECInvExH].[ShipTo_Name]" +
                         ",[ECInvExH].[ShipTo_Add1]" +
                         ",[ECInvExH].[ShipTo_Add2]" +
                         ",[ECInvExH].[ShipTo_City]" +
                         ",[ECInvExH].[ShipTo_State]" +
                         ",[ECInvExH].[ShipTo_Zip]" +
                         ",[ECInvExH].[ShipTo_Country]" +
                         ",[ECInvExH].[BillTo_Name]" +
                         ",[ECInvExH].[BillTo_Add1]" +
                         ",[ECInvExH].[BillTo_Add2]" +
                         ",[ECInvExH].[BillTo_City]" +
                         ",[ECInvExH].[BillTo_State]" +
                         ",[ECInvExH].[BillTo_Zip]" +
                         ",[ECInvExH].[BillTo_Country]" +
                         ",[ECInvExH].[Header_Notes]" +
                         ",[ECInvExH].[Net_Due_Date]" +
                         ",[ECInvExH].[Terms_Type_Code]" +
                         ",[ECInvExH].[Disc_Due_Date1]" +
                         ",[ECInvExH].[Disc_Percent1]" +
                         ",[ECInvExH].[Disc_Amount1]" +
                         ",[ECInvExH].[Deferred_Due_Date1]" +
                         ",[ECInvExH].[Deferred_Amt_Due1]" +
                         ",[ECInvExH].[Disc_Due_Date2]" +
                         ",[ECInvExH].[Disc_Percent2]" +
                         ",[ECInvExH].[Disc_Amount2]" +
                         ",[ECInvExH].[Deferred_Due_Date2]" +
                         ",[ECInvExH].[Deferred_Amt_Due2]" +
                         ",[ECInvExH].[Disc_Due_Date3]" +
                         ",[ECInvExH].[Disc_Percent3]" +
                         ",[ECInvExH].[Disc_Amount3]" +
                         ",[ECInvExH].[Deferred_Due_Date3]" +
                         ",[ECInvExH].[Deferred_Amt_Due3]" +
                         ",[ECInvExH].[Disc_Due_Date4]" +
                         ",[ECInvExH].[Disc_Percent4]" +
                         ",[ECInvExH].[Disc_Amount4]" +
                         ",[ECInvExH].[Deferred_Due_Date4]" +
                         ",[ECInvExH].[Deferred_Amt_Due4]" +
                         ",[ECInvExH].[Disc_Due_Date5]" +
                         ",[ECInvExH].[Disc_Percent5]" +
                         ",[ECInvExH].[Disc_Amount5]" +
                         ",[ECInvExH].[Deferred_Due_Date5]" +
                         ",[ECInvExH].[Deferred_Amt_Due5]" +
                         ",[ECInvExH].[Terms_Desc]" +
                         ",[ECInvExH].[Inv_Tot]" +
                         ",[ECInvExH].[Disc_Amt]" +
                         ",[ECInvExH].[Ship_Date]" +
                         ",[ECInvExH].[Ship_Charge]" +
                         ",[ECInvExH].[Delivery_Charge]" +
                         ",[ECInvExH].[Fuel_Charge]" +
                         ",[ECInvExH].[Tax_Charge]" +
                         ",[ECInvExH].[Freight]" +
                         ",[ECInvExH].[Special_Finish]" +
                         ",[ECInvExH].[Pallet_Charge]" +
                         ",[ECInvExH].[Discount]" +
                         ",[ECInvExH].[Advertising_Charge]" +
                         ",[ECInvExH].[SCAC]" +
                         ",[ECInvExH].[Carrier_Name]" +
                         ",[ECInvExH].[BOL_Num]" +
                         ",[ECInvExH].[Fill]" +
                         ",[ECInvExH].[Seq_Num]" +
                         ",[ECInvExH].[Status]" +
                         ",[ECInvExH].[Terms_to_Use]" +
                         ",[ECInvExH].[Tot_Paid_Amt]" +
                         ",[ECInvExH].[Header_Note]" +
                         ",[ECInvExH].[ZENLAVO_Invoice_Num]" +
                         ",[ECInvExH].[ZENLAVO_Supplier]" +
                         ",[ECInvExH].[InsertedBy]" +
                         ",[ECInvExH].[InsertedDateTime]" +
                         ",[ECInvExH].[LastChangedBy]" +
                         ",[ECInvExH].[LastChangedDateTime]" +
                         " FROM [dbo].[ECInvExH] WITH(NOLOCK) ";

        /// <summary>
        /// Needs a reader positioned on a row produced by BASE_QUERY. Each column is read by
        /// ordinal and set into the property and the cached field together, so right after Init no
        /// column counts as changed.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // SqlDataReader.GetString throws on a database NULL, so every column read this way
            // must hold a value in the row. The text is then passed through EvalStringIgnoreTab
            // before it is stored.
            Header = _header = rs.GetString(0).EvalStringIgnoreTab();
            SenderID = _senderID = rs.GetString(1).EvalStringIgnoreTab();
            ReceiverID = _receiverID = rs.GetString(2).EvalStringIgnoreTab();
            TransDate = _transDate = rs.GetString(3).EvalStringIgnoreTab();
            Control_Num = _control_Num = rs.GetString(4).EvalStringIgnoreTab();
            Test_Prod = _test_Prod = rs.GetString(5).EvalStringIgnoreTab();
            // Date columns come back from the reader as text and are parsed by
            // Date.DateFromString. GetString needs a non-null value here as well.
            Invoice_Date = _invoice_Date = Date.DateFromString(rs.GetString(6));
            Invoice_Num = _invoice_Num = rs.GetString(7).EvalStringIgnoreTab();
            PurOrder_Date = _purOrder_Date = Date.DateFromString(rs.GetString(8));
            PurOrder_Num = _purOrder_Num = rs.GetString(9).EvalStringIgnoreTab();
            Account_Num = _account_Num = rs.GetString(10).EvalStringIgnoreTab();
            Pay_Meth = _pay_Meth = rs.GetString(11).EvalStringIgnoreTab();
            Ship_From = _ship_From = rs.GetString(12).EvalStringIgnoreTab();
            Res_Num = _res_Num = rs.GetString(13).EvalStringIgnoreTab();
            Sidemark = _sidemark = rs.GetString(14).EvalStringIgnoreTab();
            Supp_Name = _supp_Name = rs.GetString(15).EvalStringIgnoreTab();
            Supp_Add1 = _supp_Add1 = rs.GetString(16).EvalStringIgnoreTab();
            Supp_Add2 = _supp_Add2 = rs.GetString(17).EvalStringIgnoreTab();
            Supp_City = _supp_City = rs.GetString(18).EvalStringIgnoreTab();
            Supp_State = _supp_State = rs.GetString(19).EvalStringIgnoreTab();
            Supp_Zip = _supp_Zip = rs.GetString(20).EvalStringIgnoreTab();
            Supp_Country = _supp_Country = rs.GetString(21).EvalStringIgnoreTab();
            Store_Name = _store_Name = rs.GetString(22).EvalStringIgnoreTab();
            Store_Add1 = _store_Add1 = rs.GetString(23).EvalStringIgnoreTab();
            Store_Add2 = _store_Add2 = rs.GetString(24).EvalStringIgnoreTab();
            Store_City = _store_City = rs.GetString(25).EvalStringIgnoreTab();
            Store_State = _store_State = rs.GetString(26).EvalStringIgnoreTab();
            Store_Zip = _store_Zip = rs.GetString(27).EvalStringIgnoreTab();
            Store_Country = _store_Country = rs.GetString(28).EvalStringIgnoreTab();
            ShipTo_Name = _shipTo_Name = rs.GetString(29).EvalStringIgnoreTab();
            ShipTo_Add1 = _shipTo_Add1 = rs.GetString(30).EvalStringIgnoreTab();
            ShipTo_Add2 = _shipTo_Add2 = rs.GetString(31).EvalStringIgnoreTab();
            ShipTo_City = _shipTo_City = rs.GetString(32).EvalStringIgnoreTab();
            ShipTo_State = _shipTo_State = rs.GetString(33).EvalStringIgnoreTab();
            ShipTo_Zip = _shipTo_Zip = rs.GetString(34).EvalStringIgnoreTab();
            ShipTo_Country = _shipTo_Country = rs.GetString(35).EvalStringIgnoreTab();
            BillTo_Name = _billTo_Name = rs.GetString(36).EvalStringIgnoreTab();
            BillTo_Add1 = _billTo_Add1 = rs.GetString(37).EvalStringIgnoreTab();
            BillTo_Add2 = _billTo_Add2 = rs.GetString(38).EvalStringIgnoreTab();
            BillTo_City = _billTo_City = rs.GetString(39).EvalStringIgnoreTab();
            BillTo_State = _billTo_State = rs.GetString(40).EvalStringIgnoreTab();
            BillTo_Zip = _billTo_Zip = rs.GetString(41).EvalStringIgnoreTab();
            BillTo_Country = _billTo_Country = rs.GetString(42).EvalStringIgnoreTab();
            Header_Notes = _header_Notes = rs.GetString(43).EvalStringIgnoreTab();
            Net_Due_Date = _net_Due_Date = Date.DateFromString(rs.GetString(44));
            Terms_Type_Code = _terms_Type_Code = rs.GetString(45).EvalStringIgnoreTab();
            Disc_Due_Date1 = _disc_Due_Date1 = Date.DateFromString(rs.GetString(46));
            Disc_Percent1 = _disc_Percent1 = rs.GetString(47).EvalStringIgnoreTab();
            Disc_Amount1 = _disc_Amount1 = rs.GetString(48).EvalStringIgnoreTab();
            Deferred_Due_Date1 = _deferred_Due_Date1 = Date.DateFromString(rs.GetString(49));
            Deferred_Amt_Due1 = _deferred_Amt_Due1 = rs.GetString(50).EvalStringIgnoreTab();
            Disc_Due_Date2 = _disc_Due_Date2 = Date.DateFromString(rs.GetString(51));
            Disc_Percent2 = _disc_Percent2 = rs.GetString(52).EvalStringIgnoreTab();
            Disc_Amount2 = _disc_Amount2 = rs.GetString(53).EvalStringIgnoreTab();
            Deferred_Due_Date2 = _deferred_Due_Date2 = Date.DateFromString(rs.GetString(54));
            Deferred_Amt_Due2 = _deferred_Amt_Due2 = rs.GetString(55).EvalStringIgnoreTab();
            Disc_Due_Date3 = _disc_Due_Date3 = Date.DateFromString(rs.GetString(56));
            Disc_Percent3 = _disc_Percent3 = rs.GetString(57).EvalStringIgnoreTab();
            Disc_Amount3 = _disc_Amount3 = rs.GetString(58).EvalStringIgnoreTab();
            Deferred_Due_Date3 = _deferred_Due_Date3 = Date.DateFromString(rs.GetString(59));
            Deferred_Amt_Due3 = _deferred_Amt_Due3 = rs.GetString(60).EvalStringIgnoreTab();
            Disc_Due_Date4 = _disc_Due_Date4 = Date.DateFromString(rs.GetString(61));
            Disc_Percent4 = _disc_Percent4 = rs.GetString(62).EvalStringIgnoreTab();
            Disc_Amount4 = _disc_Amount4 = rs.GetString(63).EvalStringIgnoreTab();
            Deferred_Due_Date4 = _deferred_Due_Date4 = Date.DateFromString(rs.GetString(64));
            Deferred_Amt_Due4 = _deferred_Amt_Due4 = rs.GetString(65).EvalStringIgnoreTab();
            Disc_Due_Date5 = _disc_Due_Date5 = Date.DateFromString(rs.GetString(66));
            Disc_Percent5 = _disc_Percent5 = rs.GetString(67).EvalStringIgnoreTab();
            Disc_Amount5 = _disc_Amount5 = rs.GetString(68).EvalStringIgnoreTab();
            Deferred_Due_Date5 = _deferred_Due_Date5 = Date.DateFromString(rs.GetString(69));
            Deferred_Amt_Due5 = _deferred_Amt_Due5 = rs.GetString(70).EvalStringIgnoreTab();
            Terms_Desc = _terms_Desc = rs.GetString(71).EvalStringIgnoreTab();
            Inv_Tot = _inv_Tot = rs.GetString(72).EvalStringIgnoreTab();
            Disc_Amt = _disc_Amt = rs.GetString(73).EvalStringIgnoreTab();
            Ship_Date = _ship_Date = Date.DateFromString(rs.GetString(74));
            Ship_Charge = _ship_Charge = rs.GetString(75).EvalStringIgnoreTab();
            Delivery_Charge = _delivery_Charge = rs.GetString(76).EvalStringIgnoreTab();
            Fuel_Charge = _fuel_Charge = rs.GetString(77).EvalStringIgnoreTab();
            Tax_Charge = _tax_Charge = rs.GetString(78).EvalStringIgnoreTab();
            Freight = _freight = rs.GetString(79).EvalStringIgnoreTab();
            Special_Finish = _special_Finish = rs.GetString(80).EvalStringIgnoreTab();
            Pallet_Charge = _pallet_Charge = rs.GetString(81).EvalStringIgnoreTab();
            Discount = _discount = rs.GetString(82).EvalStringIgnoreTab();
            Advertising_Charge = _advertising_Charge = rs.GetString(83).EvalStringIgnoreTab();
            SCAC = _sCAC = rs.GetString(84).EvalStringIgnoreTab();
            Carrier_Name = _carrier_Name = rs.GetString(85).EvalStringIgnoreTab();
            BOL_Num = _bOL_Num = rs.GetString(86).EvalStringIgnoreTab();
            Fill = _fill = rs.GetString(87).EvalStringIgnoreTab();
            // The key is read as a 32-bit integer, which matches the int cast Save applies to
            // GetNextIdentity's result.
            Seq_Num = _seq_Num = rs.GetInt32(88);
            Status = _status = rs.GetString(89).EvalStringIgnoreTab();
            // Read with GetByte, so the stored column must be a byte type. ConvertType<bool> then
            // turns it into the property's bool, with false passed as its second argument.
            Terms_to_Use = _terms_to_Use = rs.GetByte(90).ConvertType<bool>(false);
            // GetDouble needs the stored column to be a floating-point type that maps to double.
            Tot_Paid_Amt = _tot_Paid_Amt = rs.GetDouble(91);
            Header_Note = _header_Note = rs.GetString(92).EvalStringIgnoreTab();
            ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num = rs.GetString(93).EvalStringIgnoreTab();
            ZENLAVO_Supplier = _zenlaVo_Supplier = rs.GetString(94).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(95).EvalStringIgnoreTab();
            // The two datetime audit columns use GetNullableDate, so a NULL here gives a null
            // DateTime? instead of an exception.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(96);
            LastChangedBy = _lastChangedBy = rs.GetString(97).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(98);
        }

        /// <summary>
        /// Copies another object's values into this one's properties and leaves the cached fields
        /// untouched. On an object that exists in the database, the next Save then updates every
        /// column whose merged value differs from the loaded one.
        /// </summary>
        public void Merge(ECInvExH ecinvexh)
        {
            // A null source changes no property, but AddOnInit(false) below still runs.
            if (ecinvexh != null)
            {
                Header = ecinvexh.Header;
                SenderID = ecinvexh.SenderID;
                ReceiverID = ecinvexh.ReceiverID;
                TransDate = ecinvexh.TransDate;
                Control_Num = ecinvexh.Control_Num;
                Test_Prod = ecinvexh.Test_Prod;
                Invoice_Date = ecinvexh.Invoice_Date;
                Invoice_Num = ecinvexh.Invoice_Num;
                PurOrder_Date = ecinvexh.PurOrder_Date;
                PurOrder_Num = ecinvexh.PurOrder_Num;
                Account_Num = ecinvexh.Account_Num;
                Pay_Meth = ecinvexh.Pay_Meth;
                Ship_From = ecinvexh.Ship_From;
                Res_Num = ecinvexh.Res_Num;
                Sidemark = ecinvexh.Sidemark;
                Supp_Name = ecinvexh.Supp_Name;
                Supp_Add1 = ecinvexh.Supp_Add1;
                Supp_Add2 = ecinvexh.Supp_Add2;
                Supp_City = ecinvexh.Supp_City;
                Supp_State = ecinvexh.Supp_State;
                Supp_Zip = ecinvexh.Supp_Zip;
                Supp_Country = ecinvexh.Supp_Country;
                Store_Name = ecinvexh.Store_Name;
                Store_Add1 = ecinvexh.Store_Add1;
                Store_Add2 = ecinvexh.Store_Add2;
                Store_City = ecinvexh.Store_City;
                Store_State = ecinvexh.Store_State;
                Store_Zip = ecinvexh.Store_Zip;
                Store_Country = ecinvexh.Store_Country;
                ShipTo_Name = ecinvexh.ShipTo_Name;
                ShipTo_Add1 = ecinvexh.ShipTo_Add1;
                ShipTo_Add2 = ecinvexh.ShipTo_Add2;
                ShipTo_City = ecinvexh.ShipTo_City;
                ShipTo_State = ecinvexh.ShipTo_State;
                ShipTo_Zip = ecinvexh.ShipTo_Zip;
                ShipTo_Country = ecinvexh.ShipTo_Country;
                BillTo_Name = ecinvexh.BillTo_Name;
                BillTo_Add1 = ecinvexh.BillTo_Add1;
                BillTo_Add2 = ecinvexh.BillTo_Add2;
                BillTo_City = ecinvexh.BillTo_City;
                BillTo_State = ecinvexh.BillTo_State;
                BillTo_Zip = ecinvexh.BillTo_Zip;
                BillTo_Country = ecinvexh.BillTo_Country;
                Header_Notes = ecinvexh.Header_Notes;
                Net_Due_Date = ecinvexh.Net_Due_Date;
                Terms_Type_Code = ecinvexh.Terms_Type_Code;
                Disc_Due_Date1 = ecinvexh.Disc_Due_Date1;
                Disc_Percent1 = ecinvexh.Disc_Percent1;
                Disc_Amount1 = ecinvexh.Disc_Amount1;
                Deferred_Due_Date1 = ecinvexh.Deferred_Due_Date1;
                Deferred_Amt_Due1 = ecinvexh.Deferred_Amt_Due1;
                Disc_Due_Date2 = ecinvexh.Disc_Due_Date2;
                Disc_Percent2 = ecinvexh.Disc_Percent2;
                Disc_Amount2 = ecinvexh.Disc_Amount2;
                Deferred_Due_Date2 = ecinvexh.Deferred_Due_Date2;
                Deferred_Amt_Due2 = ecinvexh.Deferred_Amt_Due2;
                Disc_Due_Date3 = ecinvexh.Disc_Due_Date3;
                Disc_Percent3 = ecinvexh.Disc_Percent3;
                Disc_Amount3 = ecinvexh.Disc_Amount3;
                Deferred_Due_Date3 = ecinvexh.Deferred_Due_Date3;
                Deferred_Amt_Due3 = ecinvexh.Deferred_Amt_Due3;
                Disc_Due_Date4 = ecinvexh.Disc_Due_Date4;
                Disc_Percent4 = ecinvexh.Disc_Percent4;
                Disc_Amount4 = ecinvexh.Disc_Amount4;
                Deferred_Due_Date4 = ecinvexh.Deferred_Due_Date4;
                Deferred_Amt_Due4 = ecinvexh.Deferred_Amt_Due4;
                Disc_Due_Date5 = ecinvexh.Disc_Due_Date5;
                Disc_Percent5 = ecinvexh.Disc_Percent5;
                Disc_Amount5 = ecinvexh.Disc_Amount5;
                Deferred_Due_Date5 = ecinvexh.Deferred_Due_Date5;
                Deferred_Amt_Due5 = ecinvexh.Deferred_Amt_Due5;
                Terms_Desc = ecinvexh.Terms_Desc;
                Inv_Tot = ecinvexh.Inv_Tot;
                Disc_Amt = ecinvexh.Disc_Amt;
                Ship_Date = ecinvexh.Ship_Date;
                Ship_Charge = ecinvexh.Ship_Charge;
                Delivery_Charge = ecinvexh.Delivery_Charge;
                Fuel_Charge = ecinvexh.Fuel_Charge;
                Tax_Charge = ecinvexh.Tax_Charge;
                Freight = ecinvexh.Freight;
                Special_Finish = ecinvexh.Special_Finish;
                Pallet_Charge = ecinvexh.Pallet_Charge;
                Discount = ecinvexh.Discount;
                Advertising_Charge = ecinvexh.Advertising_Charge;
                SCAC = ecinvexh.SCAC;
                Carrier_Name = ecinvexh.Carrier_Name;
                BOL_Num = ecinvexh.BOL_Num;
                Fill = ecinvexh.Fill;
                // Seq_Num is skipped between Fill and Status, so the target keeps its own key and
                // row. Merging never turns an update into an insert or the reverse.
                Status = ecinvexh.Status;
                Terms_to_Use = ecinvexh.Terms_to_Use;
                Tot_Paid_Amt = ecinvexh.Tot_Paid_Amt;
                Header_Note = ecinvexh.Header_Note;
                ZENLAVO_Invoice_Num = ecinvexh.ZENLAVO_Invoice_Num;
                ZENLAVO_Supplier = ecinvexh.ZENLAVO_Supplier;
                // The audit properties are copied too. Save does not write them, but the
                // LastChangedDateTime taken from the source is the value the UPDATE's WHERE clause
                // then checks against the row.
                InsertedBy = ecinvexh.InsertedBy;
                InsertedDateTime = ecinvexh.InsertedDateTime;
                LastChangedBy = ecinvexh.LastChangedBy;
                LastChangedDateTime = ecinvexh.LastChangedDateTime;
            }
            // AddOnInit(false) runs even when the source is null, unlike in the copy constructor,
            // where it is called only after a real copy.
            AddOnInit(false);
        }
    }
}
