/*
 * Maps one row of the [dbo].[ECInvoiceH] table onto an object: each column has a public property
 * plus a private cached field holding the value last loaded from the database. Rows come in
 * through Get or Refresh, which run BASE_QUERY and hand the reader to Init, and Init fills the
 * properties and cached fields together by column ordinal. Callers edit the properties and call
 * Save. Save inserts when Seq_Num is 0; otherwise it builds an UPDATE naming only the properties
 * that differ from their cached fields, and checks LastChangedDateTime as a version. A successful
 * write is followed by Refresh so the cached fields match the row again, Delete removes the row by
 * Seq_Num and clears the key, and ResetFromCached throws away unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.Script.Serialization;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This represents the entity object for table 'ECInvoiceH'.
	/// </summary>
	public partial class ECInvoiceH : AbstractModel
	{
		/// <summary>
		/// Selects every mapped column in a fixed order, and Init reads the result by ordinal
		/// alone: position 0 is Header, 117 is Seq_Num and 141 is LastChangedDateTime. Adding,
		/// removing or reordering a column here therefore means renumbering every later GetXxx call
		/// in Init. The text ends with a space so Refresh and Get can append their WHERE clause
		/// directly. WITH(NOLOCK) is SQL Server's read-uncommitted table hint, so a read can return
		/// data another transaction has not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ECInvoiceH].[Header],[ECInvoiceH].[SenderID],[ECInvoiceH].[ReceiverID],[ECInvoiceH].[TransDate],[ECInvoiceH].[Control_Num],[ECInvoiceH].[Test_Prod],[ECInvoiceH].[Invoice_Date],[ECInvoiceH].[Invoice_Num],[ECInvoiceH].[PurOrder_Date],[ECInvoiceH].[PurOrder_Num],[ECInvoiceH].[OrderedBy],[ECInvoiceH].[Division],[ECInvoiceH].[Trans_Type],[ECInvoiceH].[CurrencyCode],[ECInvoiceH].[Account_Num],[ECInvoiceH].[Pay_Meth],[ECInvoiceH].[Ship_From],[ECInvoiceH].[Res_Num],[ECInvoiceH].[Sidemark],[ECInvoiceH].[Supp_Name],[ECInvoiceH].[Supp_Add1],[ECInvoiceH].[Supp_Add2],[ECInvoiceH].[Supp_City],[ECInvoiceH].[Supp_State],[ECInvoiceH].[Supp_Zip],[ECInvoiceH].[Supp_Country],[ECInvoiceH].[Store_Name],[ECInvoiceH].[Store_Add1],[ECInvoiceH].[Store_Add2],[ECInvoiceH].[Store_City],[ECInvoiceH].[Store_State],[ECInvoiceH].[Store_Zip],[ECInvoiceH].[Store_Country],[ECInvoiceH].[ShipTo_Name],[ECInvoiceH].[ShipTo_Add1],[ECInvoiceH].[ShipTo_Add2],[ECInvoiceH].[ShipTo_City],[ECInvoiceH].[ShipTo_State],[ECInvoiceH].[ShipTo_Zip],[ECInvoiceH].[ShipTo_Country],[ECInvoiceH].[ShipTo_Telephone],[ECInvoiceH].[BillTo_Name],[ECInvoiceH].[BillTo_Add1],[ECInvoiceH].[BillTo_Add2],[ECInvoiceH].[BillTo_City],[ECInvoiceH].[BillTo_State],[ECInvoiceH].[BillTo_Zip],[ECInvoiceH].[BillTo_Country],[ECInvoiceH].[BillTo_ChainStoreNum],[ECInvoiceH].[BillTo_Telephone],[ECInvoiceH].[Header_Notes],[ECInvoiceH].[Net_Due_Date],[ECInvoiceH].[Terms_Type_Code1],[ECInvoiceH].[Disc_Percent1],[ECInvoiceH].[Disc_Due_Date1],[ECInvoiceH].[Days_Due1],[ECInvoiceH].[Terms_Net_Days1],[ECInvoiceH].[Disc_Amount1],[ECInvoiceH].[Deferred_Due_Date1],[ECInvoiceH].[Deferred_Amt_Due1],[ECInvoiceH].[Terms_Type_Code2],[ECInvoiceH].[Disc_Percent2],[ECInvoiceH].[Disc_Due_Date2],[ECInvoiceH].[Days_Due2],[ECInvoiceH].[Terms_Net_Days2],[ECInvoiceH].[Disc_Amount2],[ECInvoiceH].[Deferred_Due_Date2],[ECInvoiceH].[Deferred_Amt_Due2],[ECInvoiceH].[Terms_Type_Code3],[ECInvoiceH].[Disc_Percent3],[ECInvoiceH].[Disc_Due_Date3],[ECInvoiceH].[Days_Due3],[ECInvoiceH].[Terms_Net_Days3],[ECInvoiceH].[Disc_Amount3],[ECInvoiceH].[Deferred_Due_Date3],[ECInvoiceH].[Deferred_Amt_Due3],[ECInvoiceH].[Terms_Type_Code4],[ECInvoiceH].[Disc_Percent4],[ECInvoiceH].[Disc_Due_Date4],[ECInvoiceH].[Days_Due4],[ECInvoiceH].[Terms_Net_Days4],[ECInvoiceH].[Disc_Amount4],[ECInvoiceH].[Deferred_Due_Date4],[ECInvoiceH].[Deferred_Amt_Due4],[ECInvoiceH].[Terms_Type_Code5],[ECInvoiceH].[Disc_Percent5],[ECInvoiceH].[Disc_Due_Date5],[ECInvoiceH].[Days_Due5],[ECInvoiceH].[Terms_Net_Days5],[ECInvoiceH].[Disc_Amount5],[ECInvoiceH].[Deferred_Due_Date5],[ECInvoiceH].[Deferred_Amt_Due5],[ECInvoiceH].[Terms_Type_Code6],[ECInvoiceH].[Disc_Percent6],[ECInvoiceH].[Disc_Due_Date6],[ECInvoiceH].[Days_Due6],[ECInvoiceH].[Terms_Net_Days6],[ECInvoiceH].[Disc_Amount6],[ECInvoiceH].[Deferred_Due_Date6],[ECInvoiceH].[Deferred_Amt_Due6],[ECInvoiceH].[Terms_Desc],[ECInvoiceH].[Inv_Tot],[ECInvoiceH].[Disc_Amt],[ECInvoiceH].[Ship_Date],[ECInvoiceH].[Ship_Charge],[ECInvoiceH].[Delivery_Charge],[ECInvoiceH].[Fuel_Charge],[ECInvoiceH].[Tax_Charge],[ECInvoiceH].[Freight],[ECInvoiceH].[Special_Finish],[ECInvoiceH].[Pallet_Charge],[ECInvoiceH].[Discount],[ECInvoiceH].[Advertising_Charge],[ECInvoiceH].[SCAC],[ECInvoiceH].[Carrier_Name],[ECInvoiceH].[BOL_Num],[ECInvoiceH].[Fill],[ECInvoiceH].[Seq_Num],[ECInvoiceH].[Status],[ECInvoiceH].[Terms_to_Use],[ECInvoiceH].[Total_Lines],[ECInvoiceH].[Tot_Paid_Amt],[ECInvoiceH].[Header_Note],[ECInvoiceH].[Date_Prepared],[ECInvoiceH].[Date_Processed],[ECInvoiceH].[ZENLAVO_Invoice_Num],[ECInvoiceH].[ZENLAVO_Supplier],[ECInvoiceH].[Original_FileName],[ECInvoiceH].[SeqNum_997],[ECInvoiceH].[Child_Acct_Num],[ECInvoiceH].[Filler],[ECInvoiceH].[InsertDateTime],[ECInvoiceH].[DLFileName],[ECInvoiceH].[SendDelNum],[ECInvoiceH].[CreditInv],[ECInvoiceH].[Orginal_InvNum],[ECInvoiceH].[Orginal_InvDate],[ECInvoiceH].[Recycle_Charge],[ECInvoiceH].[InsertedBy],[ECInvoiceH].[InsertedDateTime],[ECInvoiceH].[LastChangedBy],[ECInvoiceH].[LastChangedDateTime] FROM [dbo].[ECInvoiceH] WITH(NOLOCK) ";
		/// <summary>
		/// One logger for the class. Save, Refresh, both Get overloads and Delete write any caught
		/// exception here, then report the failure through their return value instead of rethrowing
		/// it.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECInvoiceH).FullName);

		//------------------------------------
		// Cached column values
		//------------------------------------
		private string _header;
		/// <summary>
		/// Each underscore field holds its column's value as last loaded by Init, or as set by a
		/// constructor or by Delete's reset. In the update branch, Save compares each public
		/// property with its field and writes only the columns that differ, and ResetFromCached
		/// copies the fields back into the properties. Setting a property never touches its field;
		/// only Init, the constructors, Delete and Refresh (through Init) move the two back into
		/// line.
		/// </summary>
		private string _senderID;
		private string _receiverID;
		/// <summary>
		/// Dates use the project's Date type rather than DateTime. Init builds most of them from an
		/// int column through Date.DateFromInt, and the empty constructor starts them at null.
		/// </summary>
		private Zenlavo.Model.Types.Date _transDate;
		private int _control_Num;
		private string _test_Prod;
		private Zenlavo.Model.Types.Date _invoice_Date;
		private string _invoice_Num;
		private Zenlavo.Model.Types.Date _purOrder_Date;
		private string _purOrder_Num;
		private string _orderedBy;
		private string _division;
		/// <summary>
		/// _trans_Type is a bool although Init reads its column with GetByte. Utilities.ConvertType
		/// turns the byte into the bool, and Save sends the bool itself back.
		/// </summary>
		private bool _trans_Type;
		private string _currencyCode;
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
		private string _shipTo_Telephone;
		private string _billTo_Name;
		private string _billTo_Add1;
		private string _billTo_Add2;
		private string _billTo_City;
		private string _billTo_State;
		private string _billTo_Zip;
		private string _billTo_Country;
		private string _billTo_ChainStoreNum;
		private string _billTo_Telephone;
		private string _header_Notes;
		private Zenlavo.Model.Types.Date _net_Due_Date;
		/// <summary>
		/// The six numbered terms groups, suffixes 1 to 6, share one eight-value layout: type code,
		/// discount percent, discount due date, days due, net days, discount amount, deferred due
		/// date and deferred amount. Their dates are read with DateFromInt(..., true) and written
		/// with AddWithValue(..., true). The header dates instead use false when read and no flag
		/// when written.
		/// </summary>
		private string _terms_Type_Code1;
		private double _disc_Percent1;
		private Zenlavo.Model.Types.Date _disc_Due_Date1;
		private int _days_Due1;
		private int _terms_Net_Days1;
		private double _disc_Amount1;
		private Zenlavo.Model.Types.Date _deferred_Due_Date1;
		private double _deferred_Amt_Due1;
		private string _terms_Type_Code2;
		private double _disc_Percent2;
		private Zenlavo.Model.Types.Date _disc_Due_Date2;
		private int _days_Due2;
		private int _terms_Net_Days2;
		private double _disc_Amount2;
		private Zenlavo.Model.Types.Date _deferred_Due_Date2;
		private double _deferred_Amt_Due2;
		private string _terms_Type_Code3;
		private double _disc_Percent3;
		private Zenlavo.Model.Types.Date _disc_Due_Date3;
		private int _days_Due3;
		private int _terms_Net_Days3;
		private double _disc_Amount3;
		private Zenlavo.Model.Types.Date _deferred_Due_Date3;
		private double _deferred_Amt_Due3;
		private string _terms_Type_Code4;
		private double _disc_Percent4;
		private Zenlavo.Model.Types.Date _disc_Due_Date4;
		private int _days_Due4;
		private int _terms_Net_Days4;
		private double _disc_Amount4;
		private Zenlavo.Model.Types.Date _deferred_Due_Date4;
		private double _deferred_Amt_Due4;
		private string _terms_Type_Code5;
		private double _disc_Percent5;
		private Zenlavo.Model.Types.Date _disc_Due_Date5;
		private int _days_Due5;
		private int _terms_Net_Days5;
		private double _disc_Amount5;
		private Zenlavo.Model.Types.Date _deferred_Due_Date5;
		private double _deferred_Amt_Due5;
		private string _terms_Type_Code6;
		private double _disc_Percent6;
		private Zenlavo.Model.Types.Date _disc_Due_Date6;
		private int _days_Due6;
		private int _terms_Net_Days6;
		private double _disc_Amount6;
		private Zenlavo.Model.Types.Date _deferred_Due_Date6;
		private double _deferred_Amt_Due6;
		private string _terms_Desc;
		/// <summary>
		/// Money amounts and percentages are held as double both here and in the properties. Init
		/// reads them with GetDouble, and Save compares them with exact equality.
		/// </summary>
		private double _inv_Tot;
		private double _disc_Amt;
		private Zenlavo.Model.Types.Date _ship_Date;
		private double _ship_Charge;
		private double _delivery_Charge;
		private double _fuel_Charge;
		private double _tax_Charge;
		private double _freight;
		private double _special_Finish;
		private double _pallet_Charge;
		private double _discount;
		private double _advertising_Charge;
		private string _sCAC;
		private string _carrier_Name;
		private string _bOL_Num;
		private string _fill;
		/// <summary>
		/// _seq_Num caches the identity key. It stays 0 until Init reads a row, and the copy
		/// constructor fills it only when clearPrimaryKey is false.
		/// </summary>
		private int _seq_Num;
		private string _status;
		/// <summary>
		/// _terms_to_Use is a byte read with GetByte and written back unconverted, unlike the two
		/// byte columns that become bools.
		/// </summary>
		private byte _terms_to_Use;
		private int _total_Lines;
		private double _tot_Paid_Amt;
		private string _header_Note;
		private Zenlavo.Model.Types.Date _date_Prepared;
		private Zenlavo.Model.Types.Date _date_Processed;
		private string _zenlaVo_Invoice_Num;
		private string _zenlaVo_Supplier;
		private string _original_FileName;
		/// <summary>
		/// _seqNum_997 is an ordinary int column, separate from the _seq_Num key, and Save writes
		/// it like any other column.
		/// </summary>
		private int _seqNum_997;
		private string _child_Acct_Num;
		private string _filler;
		/// <summary>
		/// InsertDateTime and the two audit timestamps below are the only DateTime? values in the
		/// class. Init fills them through SqlHelper.GetNullableDate rather than a direct reader
		/// getter, and the empty constructor starts them at null.
		/// </summary>
		private DateTime? _insertDateTime;
		private string _dLFileName;
		private string _sendDelNum;
		private bool _creditInv;
		private string _orginal_InvNum;
		private Zenlavo.Model.Types.Date _orginal_InvDate;
		private double _recycle_Charge;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		/// <summary>
		/// Caches the row's last-change time. Save's update matches the row by Seq_Num and by the
		/// LastChangedDateTime property, which normally equals this field because the property has
		/// an internal setter and Init sets both together.
		/// </summary>
		private DateTime? _lastChangedDateTime;
	
		//------------------------------------
		// Constructors
		//------------------------------------
		/// <summary>
		/// This is the empty constructor.
		/// </summary>
		public ECInvoiceH()
			: base()
		{
			// Every property and its cached field start from the same default (empty string, 0,
			// false or null), so a fresh object has no differences for an update to send. Because
			// Seq_Num also starts at 0, ExistsInDatabase is false and the first Save takes the
			// insert branch.
			_header = Header = "";
			_senderID = SenderID = "";
			_receiverID = ReceiverID = "";
			// Dates start as null in both places, so a date left unset never registers as a change
			// against its cached field.
			_transDate = TransDate = null;
			_control_Num = Control_Num = 0;
			_test_Prod = Test_Prod = "";
			_invoice_Date = Invoice_Date = null;
			_invoice_Num = Invoice_Num = "";
			_purOrder_Date = PurOrder_Date = null;
			_purOrder_Num = PurOrder_Num = "";
			_orderedBy = OrderedBy = "";
			_division = Division = "";
			// Bools start false here and again for CreditInv further down, matching a stored byte
			// of 0 after ConvertType.
			_trans_Type = Trans_Type = false;
			_currencyCode = CurrencyCode = "";
			_account_Num = Account_Num = "";
			_pay_Meth = Pay_Meth = "";
			_ship_From = Ship_From = "";
			_res_Num = Res_Num = "";
			_sidemark = Sidemark = "";
			_supp_Name = Supp_Name = "";
			_supp_Add1 = Supp_Add1 = "";
			_supp_Add2 = Supp_Add2 = "";
			_supp_City = Supp_City = "";
			_supp_State = Supp_State = "";
			_supp_Zip = Supp_Zip = "";
			_supp_Country = Supp_Country = "";
			_store_Name = Store_Name = "";
			_store_Add1 = Store_Add1 = "";
			_store_Add2 = Store_Add2 = "";
			_store_City = Store_City = "";
			_store_State = Store_State = "";
			_store_Zip = Store_Zip = "";
			_store_Country = Store_Country = "";
			_shipTo_Name = ShipTo_Name = "";
			_shipTo_Add1 = ShipTo_Add1 = "";
			_shipTo_Add2 = ShipTo_Add2 = "";
			_shipTo_City = ShipTo_City = "";
			_shipTo_State = ShipTo_State = "";
			_shipTo_Zip = ShipTo_Zip = "";
			_shipTo_Country = ShipTo_Country = "";
			_shipTo_Telephone = ShipTo_Telephone = "";
			_billTo_Name = BillTo_Name = "";
			_billTo_Add1 = BillTo_Add1 = "";
			_billTo_Add2 = BillTo_Add2 = "";
			_billTo_City = BillTo_City = "";
			_billTo_State = BillTo_State = "";
			_billTo_Zip = BillTo_Zip = "";
			_billTo_Country = BillTo_Country = "";
			_billTo_ChainStoreNum = BillTo_ChainStoreNum = "";
			_billTo_Telephone = BillTo_Telephone = "";
			_header_Notes = Header_Notes = "";
			_net_Due_Date = Net_Due_Date = null;
			_terms_Type_Code1 = Terms_Type_Code1 = "";
			_disc_Percent1 = Disc_Percent1 = 0;
			_disc_Due_Date1 = Disc_Due_Date1 = null;
			_days_Due1 = Days_Due1 = 0;
			_terms_Net_Days1 = Terms_Net_Days1 = 0;
			_disc_Amount1 = Disc_Amount1 = 0;
			_deferred_Due_Date1 = Deferred_Due_Date1 = null;
			_deferred_Amt_Due1 = Deferred_Amt_Due1 = 0;
			_terms_Type_Code2 = Terms_Type_Code2 = "";
			_disc_Percent2 = Disc_Percent2 = 0;
			_disc_Due_Date2 = Disc_Due_Date2 = null;
			_days_Due2 = Days_Due2 = 0;
			_terms_Net_Days2 = Terms_Net_Days2 = 0;
			_disc_Amount2 = Disc_Amount2 = 0;
			_deferred_Due_Date2 = Deferred_Due_Date2 = null;
			_deferred_Amt_Due2 = Deferred_Amt_Due2 = 0;
			_terms_Type_Code3 = Terms_Type_Code3 = "";
			_disc_Percent3 = Disc_Percent3 = 0;
			_disc_Due_Date3 = Disc_Due_Date3 = null;
			_days_Due3 = Days_Due3 = 0;
			_terms_Net_Days3 = Terms_Net_Days3 = 0;
			_disc_Amount3 = Disc_Amount3 = 0;
			_deferred_Due_Date3 = Deferred_Due_Date3 = null;
			_deferred_Amt_Due3 = Deferred_Amt_Due3 = 0;
			_terms_Type_Code4 = Terms_Type_Code4 = "";
			_disc_Percent4 = Disc_Percent4 = 0;
			_disc_Due_Date4 = Disc_Due_Date4 = null;
			_days_Due4 = Days_Due4 = 0;
			_terms_Net_Days4 = Terms_Net_Days4 = 0;
			_disc_Amount4 = Disc_Amount4 = 0;
			_deferred_Due_Date4 = Deferred_Due_Date4 = null;
			_deferred_Amt_Due4 = Deferred_Amt_Due4 = 0;
			_terms_Type_Code5 = Terms_Type_Code5 = "";
			_disc_Percent5 = Disc_Percent5 = 0;
			_disc_Due_Date5 = Disc_Due_Date5 = null;
			_days_Due5 = Days_Due5 = 0;
			_terms_Net_Days5 = Terms_Net_Days5 = 0;
			_disc_Amount5 = Disc_Amount5 = 0;
			_deferred_Due_Date5 = Deferred_Due_Date5 = null;
			_deferred_Amt_Due5 = Deferred_Amt_Due5 = 0;
			_terms_Type_Code6 = Terms_Type_Code6 = "";
			_disc_Percent6 = Disc_Percent6 = 0;
			_disc_Due_Date6 = Disc_Due_Date6 = null;
			_days_Due6 = Days_Due6 = 0;
			_terms_Net_Days6 = Terms_Net_Days6 = 0;
			_disc_Amount6 = Disc_Amount6 = 0;
			_deferred_Due_Date6 = Deferred_Due_Date6 = null;
			_deferred_Amt_Due6 = Deferred_Amt_Due6 = 0;
			_terms_Desc = Terms_Desc = "";
			_inv_Tot = Inv_Tot = 0;
			_disc_Amt = Disc_Amt = 0;
			_ship_Date = Ship_Date = null;
			_ship_Charge = Ship_Charge = 0;
			_delivery_Charge = Delivery_Charge = 0;
			_fuel_Charge = Fuel_Charge = 0;
			_tax_Charge = Tax_Charge = 0;
			_freight = Freight = 0;
			_special_Finish = Special_Finish = 0;
			_pallet_Charge = Pallet_Charge = 0;
			_discount = Discount = 0;
			_advertising_Charge = Advertising_Charge = 0;
			_sCAC = SCAC = "";
			_carrier_Name = Carrier_Name = "";
			_bOL_Num = BOL_Num = "";
			_fill = Fill = "";
			// Seq_Num of 0 is the marker ExistsInDatabase tests, and it is what routes Save to the
			// INSERT branch.
			_seq_Num = Seq_Num = 0;
			_status = Status = "";
			_terms_to_Use = Terms_to_Use = (byte) 0;
			_total_Lines = Total_Lines = 0;
			_tot_Paid_Amt = Tot_Paid_Amt = 0;
			_header_Note = Header_Note = "";
			_date_Prepared = Date_Prepared = null;
			_date_Processed = Date_Processed = null;
			_zenlaVo_Invoice_Num = ZENLAVO_Invoice_Num = "";
			_zenlaVo_Supplier = ZENLAVO_Supplier = "";
			_original_FileName = Original_FileName = "";
			_seqNum_997 = SeqNum_997 = 0;
			_child_Acct_Num = Child_Acct_Num = "";
			_filler = Filler = "";
			InsertDateTime = _insertDateTime = null;
			_dLFileName = DLFileName = "";
			_sendDelNum = SendDelNum = "";
			_creditInv = CreditInv = false;
			_orginal_InvNum = Orginal_InvNum = "";
			_orginal_InvDate = Orginal_InvDate = null;
			_recycle_Charge = Recycle_Charge = 0;
			// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have internal
			// setters, so only code in this assembly can assign them. In this class they come from
			// Init, the copy constructor, Merge, ResetFromCached, or Delete's reset.
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// AddOnInit(true) runs once every default is in place. The copy and reader
			// constructors reach this line through this() and later call AddOnInit(false), so the
			// hook can run twice for one object, first with true and then with false.
			AddOnInit(true);
		}

		/// <summary>
		/// This is a copy constructor.
		/// </summary>
		public ECInvoiceH(ECInvoiceH ecinvoiceh, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults set by this() and skips AddOnInit(false), so the
			// result is identical to an empty object.
			if (ecinvoiceh != null)
			{
				// Each line sets both the property and the cached field from the source's current
				// property, not the source's cached field. Edits the source had not saved
				// therefore look unchanged on the copy. An update through a copy that keeps the
				// key would not send them.
				Header = _header = ecinvoiceh.Header;
				SenderID = _senderID = ecinvoiceh.SenderID;
				ReceiverID = _receiverID = ecinvoiceh.ReceiverID;
				TransDate = _transDate = ecinvoiceh.TransDate;
				Control_Num = _control_Num = ecinvoiceh.Control_Num;
				Test_Prod = _test_Prod = ecinvoiceh.Test_Prod;
				Invoice_Date = _invoice_Date = ecinvoiceh.Invoice_Date;
				Invoice_Num = _invoice_Num = ecinvoiceh.Invoice_Num;
				PurOrder_Date = _purOrder_Date = ecinvoiceh.PurOrder_Date;
				PurOrder_Num = _purOrder_Num = ecinvoiceh.PurOrder_Num;
				OrderedBy = _orderedBy = ecinvoiceh.OrderedBy;
				Division = _division = ecinvoiceh.Division;
				Trans_Type = _trans_Type = ecinvoiceh.Trans_Type;
				CurrencyCode = _currencyCode = ecinvoiceh.CurrencyCode;
				Account_Num = _account_Num = ecinvoiceh.Account_Num;
				Pay_Meth = _pay_Meth = ecinvoiceh.Pay_Meth;
				Ship_From = _ship_From = ecinvoiceh.Ship_From;
				Res_Num = _res_Num = ecinvoiceh.Res_Num;
				Sidemark = _sidemark = ecinvoiceh.Sidemark;
				Supp_Name = _supp_Name = ecinvoiceh.Supp_Name;
				Supp_Add1 = _supp_Add1 = ecinvoiceh.Supp_Add1;
				Supp_Add2 = _supp_Add2 = ecinvoiceh.Supp_Add2;
				Supp_City = _supp_City = ecinvoiceh.Supp_City;
				Supp_State = _supp_State = ecinvoiceh.Supp_State;
				Supp_Zip = _supp_Zip = ecinvoiceh.Supp_Zip;
				Supp_Country = _supp_Country = ecinvoiceh.Supp_Country;
				Store_Name = _store_Name = ecinvoiceh.Store_Name;
				Store_Add1 = _store_Add1 = ecinvoiceh.Store_Add1;
				Store_Add2 = _store_Add2 = ecinvoiceh.Store_Add2;
				Store_City = _store_City = ecinvoiceh.Store_City;
				Store_State = _store_State = ecinvoiceh.Store_State;
				Store_Zip = _store_Zip = ecinvoiceh.Store_Zip;
				Store_Country = _store_Country = ecinvoiceh.Store_Country;
				ShipTo_Name = _shipTo_Name = ecinvoiceh.ShipTo_Name;
				ShipTo_Add1 = _shipTo_Add1 = ecinvoiceh.ShipTo_Add1;
				ShipTo_Add2 = _shipTo_Add2 = ecinvoiceh.ShipTo_Add2;
				ShipTo_City = _shipTo_City = ecinvoiceh.ShipTo_City;
				ShipTo_State = _shipTo_State = ecinvoiceh.ShipTo_State;
				ShipTo_Zip = _shipTo_Zip = ecinvoiceh.ShipTo_Zip;
				ShipTo_Country = _shipTo_Country = ecinvoiceh.ShipTo_Country;
				ShipTo_Telephone = _shipTo_Telephone = ecinvoiceh.ShipTo_Telephone;
				BillTo_Name = _billTo_Name = ecinvoiceh.BillTo_Name;
				BillTo_Add1 = _billTo_Add1 = ecinvoiceh.BillTo_Add1;
				BillTo_Add2 = _billTo_Add2 = ecinvoiceh.BillTo_Add2;
				BillTo_City = _billTo_City = ecinvoiceh.BillTo_City;
				BillTo_State = _billTo_State = ecinvoiceh.BillTo_State;
				BillTo_Zip = _billTo_Zip = ecinvoiceh.BillTo_Zip;
				BillTo_Country = _billTo_Country = ecinvoiceh.BillTo_Country;
				BillTo_ChainStoreNum = _billTo_ChainStoreNum = ecinvoiceh.BillTo_ChainStoreNum;
				BillTo_Telephone = _billTo_Telephone = ecinvoiceh.BillTo_Telephone;
				Header_Notes = _header_Notes = ecinvoiceh.Header_Notes;
				Net_Due_Date = _net_Due_Date = ecinvoiceh.Net_Due_Date;
				Terms_Type_Code1 = _terms_Type_Code1 = ecinvoiceh.Terms_Type_Code1;
				Disc_Percent1 = _disc_Percent1 = ecinvoiceh.Disc_Percent1;
				Disc_Due_Date1 = _disc_Due_Date1 = ecinvoiceh.Disc_Due_Date1;
				Days_Due1 = _days_Due1 = ecinvoiceh.Days_Due1;
				Terms_Net_Days1 = _terms_Net_Days1 = ecinvoiceh.Terms_Net_Days1;
				Disc_Amount1 = _disc_Amount1 = ecinvoiceh.Disc_Amount1;
				Deferred_Due_Date1 = _deferred_Due_Date1 = ecinvoiceh.Deferred_Due_Date1;
				Deferred_Amt_Due1 = _deferred_Amt_Due1 = ecinvoiceh.Deferred_Amt_Due1;
				Terms_Type_Code2 = _terms_Type_Code2 = ecinvoiceh.Terms_Type_Code2;
				Disc_Percent2 = _disc_Percent2 = ecinvoiceh.Disc_Percent2;
				Disc_Due_Date2 = _disc_Due_Date2 = ecinvoiceh.Disc_Due_Date2;
				Days_Due2 = _days_Due2 = ecinvoiceh.Days_Due2;
				Terms_Net_Days2 = _terms_Net_Days2 = ecinvoiceh.Terms_Net_Days2;
				Disc_Amount2 = _disc_Amount2 = ecinvoiceh.Disc_Amount2;
				Deferred_Due_Date2 = _deferred_Due_Date2 = ecinvoiceh.Deferred_Due_Date2;
				Deferred_Amt_Due2 = _deferred_Amt_Due2 = ecinvoiceh.Deferred_Amt_Due2;
				Terms_Type_Code3 = _terms_Type_Code3 = ecinvoiceh.Terms_Type_Code3;
				Disc_Percent3 = _disc_Percent3 = ecinvoiceh.Disc_Percent3;
				Disc_Due_Date3 = _disc_Due_Date3 = ecinvoiceh.Disc_Due_Date3;
				Days_Due3 = _days_Due3 = ecinvoiceh.Days_Due3;
				Terms_Net_Days3 = _terms_Net_Days3 = ecinvoiceh.Terms_Net_Days3;
				Disc_Amount3 = _disc_Amount3 = ecinvoiceh.Disc_Amount3;
				Deferred_Due_Date3 = _deferred_Due_Date3 = ecinvoiceh.Deferred_Due_Date3;
				Deferred_Amt_Due3 = _deferred_Amt_Due3 = ecinvoiceh.Deferred_Amt_Due3;
				Terms_Type_Code4 = _terms_Type_Code4 = ecinvoiceh.Terms_Type_Code4;
				Disc_Percent4 = _disc_Percent4 = ecinvoiceh.Disc_Percent4;
				Disc_Due_Date4 = _disc_Due_Date4 = ecinvoiceh.Disc_Due_Date4;
				Days_Due4 = _days_Due4 = ecinvoiceh.Days_Due4;
				Terms_Net_Days4 = _terms_Net_Days4 = ecinvoiceh.Terms_Net_Days4;
				Disc_Amount4 = _disc_Amount4 = ecinvoiceh.Disc_Amount4;
				Deferred_Due_Date4 = _deferred_Due_Date4 = ecinvoiceh.Deferred_Due_Date4;
				Deferred_Amt_Due4 = _deferred_Amt_Due4 = ecinvoiceh.Deferred_Amt_Due4;
				Terms_Type_Code5 = _terms_Type_Code5 = ecinvoiceh.Terms_Type_Code5;
				Disc_Percent5 = _disc_Percent5 = ecinvoiceh.Disc_Percent5;
				Disc_Due_Date5 = _disc_Due_Date5 = ecinvoiceh.Disc_Due_Date5;
				Days_Due5 = _days_Due5 = ecinvoiceh.Days_Due5;
				Terms_Net_Days5 = _terms_Net_Days5 = ecinvoiceh.Terms_Net_Days5;
				Disc_Amount5 = _disc_Amount5 = ecinvoiceh.Disc_Amount5;
				Deferred_Due_Date5 = _deferred_Due_Date5 = ecinvoiceh.Deferred_Due_Date5;
				Deferred_Amt_Due5 = _deferred_Amt_Due5 = ecinvoiceh.Deferred_Amt_Due5;
				Terms_Type_Code6 = _terms_Type_Code6 = ecinvoiceh.Terms_Type_Code6;
				Disc_Percent6 = _disc_Percent6 = ecinvoiceh.Disc_Percent6;
				Disc_Due_Date6 = _disc_Due_Date6 = ecinvoiceh.Disc_Due_Date6;
				Days_Due6 = _days_Due6 = ecinvoiceh.Days_Due6;
				Terms_Net_Days6 = _terms_Net_Days6 = ecinvoiceh.Terms_Net_Days6;
				Disc_Amount6 = _disc_Amount6 = ecinvoiceh.Disc_Amount6;
				Deferred_Due_Date6 = _deferred_Due_Date6 = ecinvoiceh.Deferred_Due_Date6;
				Deferred_Amt_Due6 = _deferred_Amt_Due6 = ecinvoiceh.Deferred_Amt_Due6;
				Terms_Desc = _terms_Desc = ecinvoiceh.Terms_Desc;
				Inv_Tot = _inv_Tot = ecinvoiceh.Inv_Tot;
				Disc_Amt = _disc_Amt = ecinvoiceh.Disc_Amt;
				Ship_Date = _ship_Date = ecinvoiceh.Ship_Date;
				Ship_Charge = _ship_Charge = ecinvoiceh.Ship_Charge;
				Delivery_Charge = _delivery_Charge = ecinvoiceh.Delivery_Charge;
				Fuel_Charge = _fuel_Charge = ecinvoiceh.Fuel_Charge;
				Tax_Charge = _tax_Charge = ecinvoiceh.Tax_Charge;
				Freight = _freight = ecinvoiceh.Freight;
				Special_Finish = _special_Finish = ecinvoiceh.Special_Finish;
				Pallet_Charge = _pallet_Charge = ecinvoiceh.Pallet_Charge;
				Discount = _discount = ecinvoiceh.Discount;
				Advertising_Charge = _advertising_Charge = ecinvoiceh.Advertising_Charge;
				SCAC = _sCAC = ecinvoiceh.SCAC;
				Carrier_Name = _carrier_Name = ecinvoiceh.Carrier_Name;
				BOL_Num = _bOL_Num = ecinvoiceh.BOL_Num;
				Fill = _fill = ecinvoiceh.Fill;
				// With the default clearPrimaryKey of true, Seq_Num stays 0 and the copy saves as
				// a new row. For example, copying row 42 gives a copy whose Save inserts and
				// receives a new identity. Passing false keeps 42, and the copy's Save updates row
				// 42.
				if (!clearPrimaryKey)
				{
					Seq_Num = _seq_Num = ecinvoiceh.Seq_Num;
				}
				Status = _status = ecinvoiceh.Status;
				Terms_to_Use = _terms_to_Use = ecinvoiceh.Terms_to_Use;
				Total_Lines = _total_Lines = ecinvoiceh.Total_Lines;
				Tot_Paid_Amt = _tot_Paid_Amt = ecinvoiceh.Tot_Paid_Amt;
				Header_Note = _header_Note = ecinvoiceh.Header_Note;
				Date_Prepared = _date_Prepared = ecinvoiceh.Date_Prepared;
				Date_Processed = _date_Processed = ecinvoiceh.Date_Processed;
				ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num = ecinvoiceh.ZENLAVO_Invoice_Num;
				ZENLAVO_Supplier = _zenlaVo_Supplier = ecinvoiceh.ZENLAVO_Supplier;
				Original_FileName = _original_FileName = ecinvoiceh.Original_FileName;
				SeqNum_997 = _seqNum_997 = ecinvoiceh.SeqNum_997;
				Child_Acct_Num = _child_Acct_Num = ecinvoiceh.Child_Acct_Num;
				Filler = _filler = ecinvoiceh.Filler;
				InsertDateTime = _insertDateTime = ecinvoiceh.InsertDateTime;
				DLFileName = _dLFileName = ecinvoiceh.DLFileName;
				SendDelNum = _sendDelNum = ecinvoiceh.SendDelNum;
				CreditInv = _creditInv = ecinvoiceh.CreditInv;
				Orginal_InvNum = _orginal_InvNum = ecinvoiceh.Orginal_InvNum;
				Orginal_InvDate = _orginal_InvDate = ecinvoiceh.Orginal_InvDate;
				Recycle_Charge = _recycle_Charge = ecinvoiceh.Recycle_Charge;
				// The audit values are copied even when the key is cleared. An inserted copy does
				// not send them, because the INSERT leaves out these four columns, and the Refresh
				// after the insert replaces them with whatever the new row holds.
				InsertedBy = _insertedBy = ecinvoiceh.InsertedBy;
				InsertedDateTime = _insertedDateTime = ecinvoiceh.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ecinvoiceh.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ecinvoiceh.LastChangedDateTime;
				// Runs the hook again now that the copied values are in place; the earlier call
				// from this() saw only the defaults.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the reader's current row. The reader must already be advanced with
		/// Read and must return columns in BASE_QUERY order, as Get and the list overload of Get
		/// ensure.
		/// </summary>
		internal ECInvoiceH(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Copies the current row into every property and its cached field by ordinal, so
		/// afterwards the object has no pending changes. Refresh reuses it to resync an existing
		/// object after Save. The reader's typed getters throw on SQL NULL, so apart from the three
		/// columns read through GetNullableDate, every column must be non-null. If one is null,
		/// Init stops partway, with the earlier values already overwritten.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Every column read as text, except the two date strings, goes through
			// Utilities.EvalStringIgnoreTab before being stored. The property and the cached field
			// then hold the same processed string and compare equal in Save.
			Header = _header = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ReceiverID = _receiverID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// TransDate, Invoice_Date, PurOrder_Date, Ship_Date, Date_Prepared and Date_Processed
			// are int columns converted with DateFromInt and false as the second argument.
			TransDate = _transDate = Date.DateFromInt(rs.GetInt32(3), false);
			Control_Num = _control_Num = rs.GetInt32(4);
			Test_Prod = _test_Prod = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Invoice_Date = _invoice_Date = Date.DateFromInt(rs.GetInt32(6), false);
			Invoice_Num = _invoice_Num = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			PurOrder_Date = _purOrder_Date = Date.DateFromInt(rs.GetInt32(8), false);
			PurOrder_Num = _purOrder_Num = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			OrderedBy = _orderedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Division = _division = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			// Ordinal 12 is read as a byte and turned into a bool through Utilities.ConvertType.
			// CreditInv at ordinal 134 is handled the same way.
			Trans_Type = _trans_Type = Utilities.ConvertType<bool>(rs.GetByte(12));
			CurrencyCode = _currencyCode = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Account_Num = _account_Num = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			Pay_Meth = _pay_Meth = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			Ship_From = _ship_From = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			Res_Num = _res_Num = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			Supp_Name = _supp_Name = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			Supp_Add1 = _supp_Add1 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Supp_Add2 = _supp_Add2 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			Supp_City = _supp_City = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Supp_State = _supp_State = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			Supp_Zip = _supp_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			Supp_Country = _supp_Country = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			Store_Name = _store_Name = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			Store_Add1 = _store_Add1 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			Store_Add2 = _store_Add2 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			Store_City = _store_City = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			Store_State = _store_State = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			Store_Zip = _store_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			Store_Country = _store_Country = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			ShipTo_Name = _shipTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			ShipTo_Add1 = _shipTo_Add1 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			ShipTo_Add2 = _shipTo_Add2 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			ShipTo_City = _shipTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			ShipTo_State = _shipTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			ShipTo_Zip = _shipTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			ShipTo_Country = _shipTo_Country = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			ShipTo_Telephone = _shipTo_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			BillTo_Name = _billTo_Name = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			BillTo_Add1 = _billTo_Add1 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			BillTo_Add2 = _billTo_Add2 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			BillTo_City = _billTo_City = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			BillTo_State = _billTo_State = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			BillTo_Zip = _billTo_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			BillTo_Country = _billTo_Country = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			BillTo_ChainStoreNum = _billTo_ChainStoreNum = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			BillTo_Telephone = _billTo_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			Header_Notes = _header_Notes = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			// Net_Due_Date comes from a string column parsed with Date.DateFromString, unlike the
			// int-coded dates around it. Orginal_InvDate at ordinal 136 is read the same way.
			Net_Due_Date = _net_Due_Date = Date.DateFromString(rs.GetString(51));
			Terms_Type_Code1 = _terms_Type_Code1 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			Disc_Percent1 = _disc_Percent1 = rs.GetDouble(53);
			// Within each terms group, the discount and deferred due dates are converted with true
			// as DateFromInt's second argument. This matches the true that Save passes when
			// writing them.
			Disc_Due_Date1 = _disc_Due_Date1 = Date.DateFromInt(rs.GetInt32(54), true);
			Days_Due1 = _days_Due1 = rs.GetInt32(55);
			Terms_Net_Days1 = _terms_Net_Days1 = rs.GetInt32(56);
			Disc_Amount1 = _disc_Amount1 = rs.GetDouble(57);
			Deferred_Due_Date1 = _deferred_Due_Date1 = Date.DateFromInt(rs.GetInt32(58), true);
			Deferred_Amt_Due1 = _deferred_Amt_Due1 = rs.GetDouble(59);
			Terms_Type_Code2 = _terms_Type_Code2 = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			Disc_Percent2 = _disc_Percent2 = rs.GetDouble(61);
			Disc_Due_Date2 = _disc_Due_Date2 = Date.DateFromInt(rs.GetInt32(62), true);
			Days_Due2 = _days_Due2 = rs.GetInt32(63);
			Terms_Net_Days2 = _terms_Net_Days2 = rs.GetInt32(64);
			Disc_Amount2 = _disc_Amount2 = rs.GetDouble(65);
			Deferred_Due_Date2 = _deferred_Due_Date2 = Date.DateFromInt(rs.GetInt32(66), true);
			Deferred_Amt_Due2 = _deferred_Amt_Due2 = rs.GetDouble(67);
			Terms_Type_Code3 = _terms_Type_Code3 = Utilities.EvalStringIgnoreTab(rs.GetString(68));
			Disc_Percent3 = _disc_Percent3 = rs.GetDouble(69);
			Disc_Due_Date3 = _disc_Due_Date3 = Date.DateFromInt(rs.GetInt32(70), true);
			Days_Due3 = _days_Due3 = rs.GetInt32(71);
			Terms_Net_Days3 = _terms_Net_Days3 = rs.GetInt32(72);
			Disc_Amount3 = _disc_Amount3 = rs.GetDouble(73);
			Deferred_Due_Date3 = _deferred_Due_Date3 = Date.DateFromInt(rs.GetInt32(74), true);
			Deferred_Amt_Due3 = _deferred_Amt_Due3 = rs.GetDouble(75);
			Terms_Type_Code4 = _terms_Type_Code4 = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			Disc_Percent4 = _disc_Percent4 = rs.GetDouble(77);
			Disc_Due_Date4 = _disc_Due_Date4 = Date.DateFromInt(rs.GetInt32(78), true);
			Days_Due4 = _days_Due4 = rs.GetInt32(79);
			Terms_Net_Days4 = _terms_Net_Days4 = rs.GetInt32(80);
			Disc_Amount4 = _disc_Amount4 = rs.GetDouble(81);
			Deferred_Due_Date4 = _deferred_Due_Date4 = Date.DateFromInt(rs.GetInt32(82), true);
			Deferred_Amt_Due4 = _deferred_Amt_Due4 = rs.GetDouble(83);
			Terms_Type_Code5 = _terms_Type_Code5 = Utilities.EvalStringIgnoreTab(rs.GetString(84));
			Disc_Percent5 = _disc_Percent5 = rs.GetDouble(85);
			Disc_Due_Date5 = _disc_Due_Date5 = Date.DateFromInt(rs.GetInt32(86), true);
			Days_Due5 = _days_Due5 = rs.GetInt32(87);
			Terms_Net_Days5 = _terms_Net_Days5 = rs.GetInt32(88);
			Disc_Amount5 = _disc_Amount5 = rs.GetDouble(89);
			Deferred_Due_Date5 = _deferred_Due_Date5 = Date.DateFromInt(rs.GetInt32(90), true);
			Deferred_Amt_Due5 = _deferred_Amt_Due5 = rs.GetDouble(91);
			Terms_Type_Code6 = _terms_Type_Code6 = Utilities.EvalStringIgnoreTab(rs.GetString(92));
			Disc_Percent6 = _disc_Percent6 = rs.GetDouble(93);
			Disc_Due_Date6 = _disc_Due_Date6 = Date.DateFromInt(rs.GetInt32(94), true);
			Days_Due6 = _days_Due6 = rs.GetInt32(95);
			Terms_Net_Days6 = _terms_Net_Days6 = rs.GetInt32(96);
			Disc_Amount6 = _disc_Amount6 = rs.GetDouble(97);
			Deferred_Due_Date6 = _deferred_Due_Date6 = Date.DateFromInt(rs.GetInt32(98), true);
			Deferred_Amt_Due6 = _deferred_Amt_Due6 = rs.GetDouble(99);
			Terms_Desc = _terms_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(100));
			Inv_Tot = _inv_Tot = rs.GetDouble(101);
			Disc_Amt = _disc_Amt = rs.GetDouble(102);
			// Ship_Date returns to the header form: an int column converted with false.
			Ship_Date = _ship_Date = Date.DateFromInt(rs.GetInt32(103), false);
			Ship_Charge = _ship_Charge = rs.GetDouble(104);
			Delivery_Charge = _delivery_Charge = rs.GetDouble(105);
			Fuel_Charge = _fuel_Charge = rs.GetDouble(106);
			Tax_Charge = _tax_Charge = rs.GetDouble(107);
			Freight = _freight = rs.GetDouble(108);
			Special_Finish = _special_Finish = rs.GetDouble(109);
			Pallet_Charge = _pallet_Charge = rs.GetDouble(110);
			Discount = _discount = rs.GetDouble(111);
			Advertising_Charge = _advertising_Charge = rs.GetDouble(112);
			SCAC = _sCAC = Utilities.EvalStringIgnoreTab(rs.GetString(113));
			Carrier_Name = _carrier_Name = Utilities.EvalStringIgnoreTab(rs.GetString(114));
			BOL_Num = _bOL_Num = Utilities.EvalStringIgnoreTab(rs.GetString(115));
			Fill = _fill = Utilities.EvalStringIgnoreTab(rs.GetString(116));
			// Ordinal 117 is the key. Storing it in both _seq_Num and Seq_Num is how an object
			// loaded here, or refreshed right after an insert, gets its cached key.
			Seq_Num = _seq_Num = rs.GetInt32(117);
			Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(118));
			// Terms_to_Use stays a byte; no ConvertType is applied here, unlike the two byte
			// columns mapped to bool.
			Terms_to_Use = _terms_to_Use = rs.GetByte(119);
			Total_Lines = _total_Lines = rs.GetInt32(120);
			Tot_Paid_Amt = _tot_Paid_Amt = rs.GetDouble(121);
			Header_Note = _header_Note = Utilities.EvalStringIgnoreTab(rs.GetString(122));
			Date_Prepared = _date_Prepared = Date.DateFromInt(rs.GetInt32(123), false);
			Date_Processed = _date_Processed = Date.DateFromInt(rs.GetInt32(124), false);
			ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num = Utilities.EvalStringIgnoreTab(rs.GetString(125));
			ZENLAVO_Supplier = _zenlaVo_Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(126));
			Original_FileName = _original_FileName = Utilities.EvalStringIgnoreTab(rs.GetString(127));
			// Ordinal 128 is SeqNum_997, an ordinary int column distinct from the Seq_Num key at
			// 117.
			SeqNum_997 = _seqNum_997 = rs.GetInt32(128);
			Child_Acct_Num = _child_Acct_Num = Utilities.EvalStringIgnoreTab(rs.GetString(129));
			Filler = _filler = Utilities.EvalStringIgnoreTab(rs.GetString(130));
			// InsertDateTime goes through SqlHelper.GetNullableDate with its ordinal rather than a
			// direct reader getter, as do the audit timestamps at 139 and 141.
			InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 131);
			DLFileName = _dLFileName = Utilities.EvalStringIgnoreTab(rs.GetString(132));
			SendDelNum = _sendDelNum = Utilities.EvalStringIgnoreTab(rs.GetString(133));
			CreditInv = _creditInv = Utilities.ConvertType<bool>(rs.GetByte(134));
			Orginal_InvNum = _orginal_InvNum = Utilities.EvalStringIgnoreTab(rs.GetString(135));
			// Same Date type and parsing as Net_Due_Date, written with the full namespace.
			Orginal_InvDate = _orginal_InvDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(136));
			Recycle_Charge = _recycle_Charge = rs.GetDouble(137);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(138));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 139);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(140));
			// Ordinal 141, the last column of BASE_QUERY, fills LastChangedDateTime, and the next
			// update uses this value in its WHERE clause.
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 141);
		}

		/// <summary>
		/// This copies in the values from the argument data object.
		/// </summary>
		public void Merge(ECInvoiceH ecinvoiceh)
		{
			// Copies every property from the argument except Seq_Num, leaving this object's key
			// and all cached fields untouched. Because the cached fields still hold this object's
			// loaded values, each merged value that differs is written by the next update Save. A
			// null argument copies nothing.
			if (ecinvoiceh != null)
			{
				Header = ecinvoiceh.Header;
				SenderID = ecinvoiceh.SenderID;
				ReceiverID = ecinvoiceh.ReceiverID;
				TransDate = ecinvoiceh.TransDate;
				Control_Num = ecinvoiceh.Control_Num;
				Test_Prod = ecinvoiceh.Test_Prod;
				Invoice_Date = ecinvoiceh.Invoice_Date;
				Invoice_Num = ecinvoiceh.Invoice_Num;
				PurOrder_Date = ecinvoiceh.PurOrder_Date;
				PurOrder_Num = ecinvoiceh.PurOrder_Num;
				OrderedBy = ecinvoiceh.OrderedBy;
				Division = ecinvoiceh.Division;
				Trans_Type = ecinvoiceh.Trans_Type;
				CurrencyCode = ecinvoiceh.CurrencyCode;
				Account_Num = ecinvoiceh.Account_Num;
				Pay_Meth = ecinvoiceh.Pay_Meth;
				Ship_From = ecinvoiceh.Ship_From;
				Res_Num = ecinvoiceh.Res_Num;
				Sidemark = ecinvoiceh.Sidemark;
				Supp_Name = ecinvoiceh.Supp_Name;
				Supp_Add1 = ecinvoiceh.Supp_Add1;
				Supp_Add2 = ecinvoiceh.Supp_Add2;
				Supp_City = ecinvoiceh.Supp_City;
				Supp_State = ecinvoiceh.Supp_State;
				Supp_Zip = ecinvoiceh.Supp_Zip;
				Supp_Country = ecinvoiceh.Supp_Country;
				Store_Name = ecinvoiceh.Store_Name;
				Store_Add1 = ecinvoiceh.Store_Add1;
				Store_Add2 = ecinvoiceh.Store_Add2;
				Store_City = ecinvoiceh.Store_City;
				Store_State = ecinvoiceh.Store_State;
				Store_Zip = ecinvoiceh.Store_Zip;
				Store_Country = ecinvoiceh.Store_Country;
				ShipTo_Name = ecinvoiceh.ShipTo_Name;
				ShipTo_Add1 = ecinvoiceh.ShipTo_Add1;
				ShipTo_Add2 = ecinvoiceh.ShipTo_Add2;
				ShipTo_City = ecinvoiceh.ShipTo_City;
				ShipTo_State = ecinvoiceh.ShipTo_State;
				ShipTo_Zip = ecinvoiceh.ShipTo_Zip;
				ShipTo_Country = ecinvoiceh.ShipTo_Country;
				ShipTo_Telephone = ecinvoiceh.ShipTo_Telephone;
				BillTo_Name = ecinvoiceh.BillTo_Name;
				BillTo_Add1 = ecinvoiceh.BillTo_Add1;
				BillTo_Add2 = ecinvoiceh.BillTo_Add2;
				BillTo_City = ecinvoiceh.BillTo_City;
				BillTo_State = ecinvoiceh.BillTo_State;
				BillTo_Zip = ecinvoiceh.BillTo_Zip;
				BillTo_Country = ecinvoiceh.BillTo_Country;
				BillTo_ChainStoreNum = ecinvoiceh.BillTo_ChainStoreNum;
				BillTo_Telephone = ecinvoiceh.BillTo_Telephone;
				Header_Notes = ecinvoiceh.Header_Notes;
				Net_Due_Date = ecinvoiceh.Net_Due_Date;
				Terms_Type_Code1 = ecinvoiceh.Terms_Type_Code1;
				Disc_Percent1 = ecinvoiceh.Disc_Percent1;
				Disc_Due_Date1 = ecinvoiceh.Disc_Due_Date1;
				Days_Due1 = ecinvoiceh.Days_Due1;
				Terms_Net_Days1 = ecinvoiceh.Terms_Net_Days1;
				Disc_Amount1 = ecinvoiceh.Disc_Amount1;
				Deferred_Due_Date1 = ecinvoiceh.Deferred_Due_Date1;
				Deferred_Amt_Due1 = ecinvoiceh.Deferred_Amt_Due1;
				Terms_Type_Code2 = ecinvoiceh.Terms_Type_Code2;
				Disc_Percent2 = ecinvoiceh.Disc_Percent2;
				Disc_Due_Date2 = ecinvoiceh.Disc_Due_Date2;
				Days_Due2 = ecinvoiceh.Days_Due2;
				Terms_Net_Days2 = ecinvoiceh.Terms_Net_Days2;
				Disc_Amount2 = ecinvoiceh.Disc_Amount2;
				Deferred_Due_Date2 = ecinvoiceh.Deferred_Due_Date2;
				Deferred_Amt_Due2 = ecinvoiceh.Deferred_Amt_Due2;
				Terms_Type_Code3 = ecinvoiceh.Terms_Type_Code3;
				Disc_Percent3 = ecinvoiceh.Disc_Percent3;
				Disc_Due_Date3 = ecinvoiceh.Disc_Due_Date3;
				Days_Due3 = ecinvoiceh.Days_Due3;
				Terms_Net_Days3 = ecinvoiceh.Terms_Net_Days3;
				Disc_Amount3 = ecinvoiceh.Disc_Amount3;
				Deferred_Due_Date3 = ecinvoiceh.Deferred_Due_Date3;
				Deferred_Amt_Due3 = ecinvoiceh.Deferred_Amt_Due3;
				Terms_Type_Code4 = ecinvoiceh.Terms_Type_Code4;
				Disc_Percent4 = ecinvoiceh.Disc_Percent4;
				Disc_Due_Date4 = ecinvoiceh.Disc_Due_Date4;
				Days_Due4 = ecinvoiceh.Days_Due4;
				Terms_Net_Days4 = ecinvoiceh.Terms_Net_Days4;
				Disc_Amount4 = ecinvoiceh.Disc_Amount4;
				Deferred_Due_Date4 = ecinvoiceh.Deferred_Due_Date4;
				Deferred_Amt_Due4 = ecinvoiceh.Deferred_Amt_Due4;
				Terms_Type_Code5 = ecinvoiceh.Terms_Type_Code5;
				Disc_Percent5 = ecinvoiceh.Disc_Percent5;
				Disc_Due_Date5 = ecinvoiceh.Disc_Due_Date5;
				Days_Due5 = ecinvoiceh.Days_Due5;
				Terms_Net_Days5 = ecinvoiceh.Terms_Net_Days5;
				Disc_Amount5 = ecinvoiceh.Disc_Amount5;
				Deferred_Due_Date5 = ecinvoiceh.Deferred_Due_Date5;
				Deferred_Amt_Due5 = ecinvoiceh.Deferred_Amt_Due5;
				Terms_Type_Code6 = ecinvoiceh.Terms_Type_Code6;
				Disc_Percent6 = ecinvoiceh.Disc_Percent6;
				Disc_Due_Date6 = ecinvoiceh.Disc_Due_Date6;
				Days_Due6 = ecinvoiceh.Days_Due6;
				Terms_Net_Days6 = ecinvoiceh.Terms_Net_Days6;
				Disc_Amount6 = ecinvoiceh.Disc_Amount6;
				Deferred_Due_Date6 = ecinvoiceh.Deferred_Due_Date6;
				Deferred_Amt_Due6 = ecinvoiceh.Deferred_Amt_Due6;
				Terms_Desc = ecinvoiceh.Terms_Desc;
				Inv_Tot = ecinvoiceh.Inv_Tot;
				Disc_Amt = ecinvoiceh.Disc_Amt;
				Ship_Date = ecinvoiceh.Ship_Date;
				Ship_Charge = ecinvoiceh.Ship_Charge;
				Delivery_Charge = ecinvoiceh.Delivery_Charge;
				Fuel_Charge = ecinvoiceh.Fuel_Charge;
				Tax_Charge = ecinvoiceh.Tax_Charge;
				Freight = ecinvoiceh.Freight;
				Special_Finish = ecinvoiceh.Special_Finish;
				Pallet_Charge = ecinvoiceh.Pallet_Charge;
				Discount = ecinvoiceh.Discount;
				Advertising_Charge = ecinvoiceh.Advertising_Charge;
				SCAC = ecinvoiceh.SCAC;
				Carrier_Name = ecinvoiceh.Carrier_Name;
				BOL_Num = ecinvoiceh.BOL_Num;
				Fill = ecinvoiceh.Fill;
				Status = ecinvoiceh.Status;
				Terms_to_Use = ecinvoiceh.Terms_to_Use;
				Total_Lines = ecinvoiceh.Total_Lines;
				Tot_Paid_Amt = ecinvoiceh.Tot_Paid_Amt;
				Header_Note = ecinvoiceh.Header_Note;
				Date_Prepared = ecinvoiceh.Date_Prepared;
				Date_Processed = ecinvoiceh.Date_Processed;
				ZENLAVO_Invoice_Num = ecinvoiceh.ZENLAVO_Invoice_Num;
				ZENLAVO_Supplier = ecinvoiceh.ZENLAVO_Supplier;
				Original_FileName = ecinvoiceh.Original_FileName;
				SeqNum_997 = ecinvoiceh.SeqNum_997;
				Child_Acct_Num = ecinvoiceh.Child_Acct_Num;
				Filler = ecinvoiceh.Filler;
				InsertDateTime = ecinvoiceh.InsertDateTime;
				DLFileName = ecinvoiceh.DLFileName;
				SendDelNum = ecinvoiceh.SendDelNum;
				CreditInv = ecinvoiceh.CreditInv;
				Orginal_InvNum = ecinvoiceh.Orginal_InvNum;
				Orginal_InvDate = ecinvoiceh.Orginal_InvDate;
				Recycle_Charge = ecinvoiceh.Recycle_Charge;
				InsertedBy = ecinvoiceh.InsertedBy;
				InsertedDateTime = ecinvoiceh.InsertedDateTime;
				LastChangedBy = ecinvoiceh.LastChangedBy;
				// LastChangedDateTime is merged along with the other audit values. Save's update
				// puts this property into its WHERE clause, so merging from an object loaded at
				// another time changes which stored version the update will match.
				LastChangedDateTime = ecinvoiceh.LastChangedDateTime;
			}
			// Runs even when the argument was null and nothing was copied.
			AddOnInit(false);
		}

		//------------------------------------
		// Class level columns!
		//------------------------------------
		public static readonly string TABLE = "ECInvoiceH";
		/// <summary>
		/// Each CN_ constant repeats a column name exactly as it appears in BASE_QUERY and in
		/// Save's SQL. That SQL spells the names out itself, so renaming a column means changing
		/// both places. TABLE, just above, is the value DefaultFriendlyName returns.
		/// </summary>
		public static readonly string CN_Header = "Header";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_ReceiverID = "ReceiverID";
		public static readonly string CN_TransDate = "TransDate";
		public static readonly string CN_Control_Num = "Control_Num";
		public static readonly string CN_Test_Prod = "Test_Prod";
		public static readonly string CN_Invoice_Date = "Invoice_Date";
		public static readonly string CN_Invoice_Num = "Invoice_Num";
		public static readonly string CN_PurOrder_Date = "PurOrder_Date";
		public static readonly string CN_PurOrder_Num = "PurOrder_Num";
		public static readonly string CN_OrderedBy = "OrderedBy";
		public static readonly string CN_Division = "Division";
		public static readonly string CN_Trans_Type = "Trans_Type";
		public static readonly string CN_CurrencyCode = "CurrencyCode";
		public static readonly string CN_Account_Num = "Account_Num";
		public static readonly string CN_Pay_Meth = "Pay_Meth";
		public static readonly string CN_Ship_From = "Ship_From";
		public static readonly string CN_Res_Num = "Res_Num";
		public static readonly string CN_Sidemark = "Sidemark";
		public static readonly string CN_Supp_Name = "Supp_Name";
		public static readonly string CN_Supp_Add1 = "Supp_Add1";
		public static readonly string CN_Supp_Add2 = "Supp_Add2";
		public static readonly string CN_Supp_City = "Supp_City";
		public static readonly string CN_Supp_State = "Supp_State";
		public static readonly string CN_Supp_Zip = "Supp_Zip";
		public static readonly string CN_Supp_Country = "Supp_Country";
		public static readonly string CN_Store_Name = "Store_Name";
		public static readonly string CN_Store_Add1 = "Store_Add1";
		public static readonly string CN_Store_Add2 = "Store_Add2";
		public static readonly string CN_Store_City = "Store_City";
		public static readonly string CN_Store_State = "Store_State";
		public static readonly string CN_Store_Zip = "Store_Zip";
		public static readonly string CN_Store_Country = "Store_Country";
		public static readonly string CN_ShipTo_Name = "ShipTo_Name";
		public static readonly string CN_ShipTo_Add1 = "ShipTo_Add1";
		public static readonly string CN_ShipTo_Add2 = "ShipTo_Add2";
		public static readonly string CN_ShipTo_City = "ShipTo_City";
		public static readonly string CN_ShipTo_State = "ShipTo_State";
		public static readonly string CN_ShipTo_Zip = "ShipTo_Zip";
		public static readonly string CN_ShipTo_Country = "ShipTo_Country";
		public static readonly string CN_ShipTo_Telephone = "ShipTo_Telephone";
		public static readonly string CN_BillTo_Name = "BillTo_Name";
		public static readonly string CN_BillTo_Add1 = "BillTo_Add1";
		public static readonly string CN_BillTo_Add2 = "BillTo_Add2";
		public static readonly string CN_BillTo_City = "BillTo_City";
		public static readonly string CN_BillTo_State = "BillTo_State";
		public static readonly string CN_BillTo_Zip = "BillTo_Zip";
		public static readonly string CN_BillTo_Country = "BillTo_Country";
		public static readonly string CN_BillTo_ChainStoreNum = "BillTo_ChainStoreNum";
		public static readonly string CN_BillTo_Telephone = "BillTo_Telephone";
		public static readonly string CN_Header_Notes = "Header_Notes";
		public static readonly string CN_Net_Due_Date = "Net_Due_Date";
		public static readonly string CN_Terms_Type_Code1 = "Terms_Type_Code1";
		public static readonly string CN_Disc_Percent1 = "Disc_Percent1";
		public static readonly string CN_Disc_Due_Date1 = "Disc_Due_Date1";
		public static readonly string CN_Days_Due1 = "Days_Due1";
		public static readonly string CN_Terms_Net_Days1 = "Terms_Net_Days1";
		public static readonly string CN_Disc_Amount1 = "Disc_Amount1";
		public static readonly string CN_Deferred_Due_Date1 = "Deferred_Due_Date1";
		public static readonly string CN_Deferred_Amt_Due1 = "Deferred_Amt_Due1";
		public static readonly string CN_Terms_Type_Code2 = "Terms_Type_Code2";
		public static readonly string CN_Disc_Percent2 = "Disc_Percent2";
		public static readonly string CN_Disc_Due_Date2 = "Disc_Due_Date2";
		public static readonly string CN_Days_Due2 = "Days_Due2";
		public static readonly string CN_Terms_Net_Days2 = "Terms_Net_Days2";
		public static readonly string CN_Disc_Amount2 = "Disc_Amount2";
		public static readonly string CN_Deferred_Due_Date2 = "Deferred_Due_Date2";
		public static readonly string CN_Deferred_Amt_Due2 = "Deferred_Amt_Due2";
		public static readonly string CN_Terms_Type_Code3 = "Terms_Type_Code3";
		public static readonly string CN_Disc_Percent3 = "Disc_Percent3";
		public static readonly string CN_Disc_Due_Date3 = "Disc_Due_Date3";
		public static readonly string CN_Days_Due3 = "Days_Due3";
		public static readonly string CN_Terms_Net_Days3 = "Terms_Net_Days3";
		public static readonly string CN_Disc_Amount3 = "Disc_Amount3";
		public static readonly string CN_Deferred_Due_Date3 = "Deferred_Due_Date3";
		public static readonly string CN_Deferred_Amt_Due3 = "Deferred_Amt_Due3";
		public static readonly string CN_Terms_Type_Code4 = "Terms_Type_Code4";
		public static readonly string CN_Disc_Percent4 = "Disc_Percent4";
		public static readonly string CN_Disc_Due_Date4 = "Disc_Due_Date4";
		public static readonly string CN_Days_Due4 = "Days_Due4";
		public static readonly string CN_Terms_Net_Days4 = "Terms_Net_Days4";
		public static readonly string CN_Disc_Amount4 = "Disc_Amount4";
		public static readonly string CN_Deferred_Due_Date4 = "Deferred_Due_Date4";
		public static readonly string CN_Deferred_Amt_Due4 = "Deferred_Amt_Due4";
		public static readonly string CN_Terms_Type_Code5 = "Terms_Type_Code5";
		public static readonly string CN_Disc_Percent5 = "Disc_Percent5";
		public static readonly string CN_Disc_Due_Date5 = "Disc_Due_Date5";
		public static readonly string CN_Days_Due5 = "Days_Due5";
		public static readonly string CN_Terms_Net_Days5 = "Terms_Net_Days5";
		public static readonly string CN_Disc_Amount5 = "Disc_Amount5";
		public static readonly string CN_Deferred_Due_Date5 = "Deferred_Due_Date5";
		public static readonly string CN_Deferred_Amt_Due5 = "Deferred_Amt_Due5";
		public static readonly string CN_Terms_Type_Code6 = "Terms_Type_Code6";
		public static readonly string CN_Disc_Percent6 = "Disc_Percent6";
		public static readonly string CN_Disc_Due_Date6 = "Disc_Due_Date6";
		public static readonly string CN_Days_Due6 = "Days_Due6";
		public static readonly string CN_Terms_Net_Days6 = "Terms_Net_Days6";
		public static readonly string CN_Disc_Amount6 = "Disc_Amount6";
		public static readonly string CN_Deferred_Due_Date6 = "Deferred_Due_Date6";
		public static readonly string CN_Deferred_Amt_Due6 = "Deferred_Amt_Due6";
		public static readonly string CN_Terms_Desc = "Terms_Desc";
		public static readonly string CN_Inv_Tot = "Inv_Tot";
		public static readonly string CN_Disc_Amt = "Disc_Amt";
		public static readonly string CN_Ship_Date = "Ship_Date";
		public static readonly string CN_Ship_Charge = "Ship_Charge";
		public static readonly string CN_Delivery_Charge = "Delivery_Charge";
		public static readonly string CN_Fuel_Charge = "Fuel_Charge";
		public static readonly string CN_Tax_Charge = "Tax_Charge";
		public static readonly string CN_Freight = "Freight";
		public static readonly string CN_Special_Finish = "Special_Finish";
		public static readonly string CN_Pallet_Charge = "Pallet_Charge";
		public static readonly string CN_Discount = "Discount";
		public static readonly string CN_Advertising_Charge = "Advertising_Charge";
		public static readonly string CN_SCAC = "SCAC";
		public static readonly string CN_Carrier_Name = "Carrier_Name";
		public static readonly string CN_BOL_Num = "BOL_Num";
		public static readonly string CN_Fill = "Fill";
		public static readonly string CN_Seq_Num = "Seq_Num";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Terms_to_Use = "Terms_to_Use";
		public static readonly string CN_Total_Lines = "Total_Lines";
		public static readonly string CN_Tot_Paid_Amt = "Tot_Paid_Amt";
		public static readonly string CN_Header_Note = "Header_Note";
		public static readonly string CN_Date_Prepared = "Date_Prepared";
		public static readonly string CN_Date_Processed = "Date_Processed";
		public static readonly string CN_ZENLAVO_Invoice_Num = "ZENLAVO_Invoice_Num";
		public static readonly string CN_ZENLAVO_Supplier = "ZENLAVO_Supplier";
		public static readonly string CN_Original_FileName = "Original_FileName";
		public static readonly string CN_SeqNum_997 = "SeqNum_997";
		public static readonly string CN_Child_Acct_Num = "Child_Acct_Num";
		public static readonly string CN_Filler = "Filler";
		public static readonly string CN_InsertDateTime = "InsertDateTime";
		public static readonly string CN_DLFileName = "DLFileName";
		public static readonly string CN_SendDelNum = "SendDelNum";
		public static readonly string CN_CreditInv = "CreditInv";
		public static readonly string CN_Orginal_InvNum = "Orginal_InvNum";
		public static readonly string CN_Orginal_InvDate = "Orginal_InvDate";
		public static readonly string CN_Recycle_Charge = "Recycle_Charge";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Save uses DLFILENAME_SIZE, SENDDELNUM_SIZE and ORGINAL_INVNUM_SIZE as parameter sizes
		/// for the three VarChar columns it writes. The Char columns instead carry their widths as
		/// literals in Save, such as 22 for Invoice_Num and 192 for Header_Note.
		/// </summary>
		public static readonly int DLFILENAME_SIZE = 15;
		public static readonly int SENDDELNUM_SIZE = 30;
		public static readonly int ORGINAL_INVNUM_SIZE = 30;
		public static readonly int ORGINAL_INVDATE_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		//------------------------------------
		// Instance level column properties
		//------------------------------------
		public string Header { get; set; }
		/// <summary>
		/// Each column property is a plain auto-property with no change tracking of its own.
		/// Changes are found only in Save, by comparing the property against the matching
		/// underscore field.
		/// </summary>
		public string SenderID { get; set; }
		public string ReceiverID { get; set; }
		public Zenlavo.Model.Types.Date TransDate { get; set; }
		public int Control_Num { get; set; }
		public string Test_Prod { get; set; }
		public Zenlavo.Model.Types.Date Invoice_Date { get; set; }
		public string Invoice_Num { get; set; }
		public Zenlavo.Model.Types.Date PurOrder_Date { get; set; }
		public string PurOrder_Num { get; set; }
		public string OrderedBy { get; set; }
		public string Division { get; set; }
		public bool Trans_Type { get; set; }
		public string CurrencyCode { get; set; }
		public string Account_Num { get; set; }
		public string Pay_Meth { get; set; }
		public string Ship_From { get; set; }
		public string Res_Num { get; set; }
		public string Sidemark { get; set; }
		public string Supp_Name { get; set; }
		public string Supp_Add1 { get; set; }
		public string Supp_Add2 { get; set; }
		public string Supp_City { get; set; }
		public string Supp_State { get; set; }
		public string Supp_Zip { get; set; }
		public string Supp_Country { get; set; }
		public string Store_Name { get; set; }
		public string Store_Add1 { get; set; }
		public string Store_Add2 { get; set; }
		public string Store_City { get; set; }
		public string Store_State { get; set; }
		public string Store_Zip { get; set; }
		public string Store_Country { get; set; }
		public string ShipTo_Name { get; set; }
		public string ShipTo_Add1 { get; set; }
		public string ShipTo_Add2 { get; set; }
		public string ShipTo_City { get; set; }
		public string ShipTo_State { get; set; }
		public string ShipTo_Zip { get; set; }
		public string ShipTo_Country { get; set; }
		public string ShipTo_Telephone { get; set; }
		public string BillTo_Name { get; set; }
		public string BillTo_Add1 { get; set; }
		public string BillTo_Add2 { get; set; }
		public string BillTo_City { get; set; }
		public string BillTo_State { get; set; }
		public string BillTo_Zip { get; set; }
		public string BillTo_Country { get; set; }
		public string BillTo_ChainStoreNum { get; set; }
		public string BillTo_Telephone { get; set; }
		public string Header_Notes { get; set; }
		public Zenlavo.Model.Types.Date Net_Due_Date { get; set; }
		public string Terms_Type_Code1 { get; set; }
		public double Disc_Percent1 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date1 { get; set; }
		public int Days_Due1 { get; set; }
		public int Terms_Net_Days1 { get; set; }
		public double Disc_Amount1 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date1 { get; set; }
		public double Deferred_Amt_Due1 { get; set; }
		public string Terms_Type_Code2 { get; set; }
		public double Disc_Percent2 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date2 { get; set; }
		public int Days_Due2 { get; set; }
		public int Terms_Net_Days2 { get; set; }
		public double Disc_Amount2 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date2 { get; set; }
		public double Deferred_Amt_Due2 { get; set; }
		public string Terms_Type_Code3 { get; set; }
		public double Disc_Percent3 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date3 { get; set; }
		public int Days_Due3 { get; set; }
		public int Terms_Net_Days3 { get; set; }
		public double Disc_Amount3 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date3 { get; set; }
		public double Deferred_Amt_Due3 { get; set; }
		public string Terms_Type_Code4 { get; set; }
		public double Disc_Percent4 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date4 { get; set; }
		public int Days_Due4 { get; set; }
		public int Terms_Net_Days4 { get; set; }
		public double Disc_Amount4 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date4 { get; set; }
		public double Deferred_Amt_Due4 { get; set; }
		public string Terms_Type_Code5 { get; set; }
		public double Disc_Percent5 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date5 { get; set; }
		public int Days_Due5 { get; set; }
		public int Terms_Net_Days5 { get; set; }
		public double Disc_Amount5 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date5 { get; set; }
		public double Deferred_Amt_Due5 { get; set; }
		public string Terms_Type_Code6 { get; set; }
		public double Disc_Percent6 { get; set; }
		public Zenlavo.Model.Types.Date Disc_Due_Date6 { get; set; }
		public int Days_Due6 { get; set; }
		public int Terms_Net_Days6 { get; set; }
		public double Disc_Amount6 { get; set; }
		public Zenlavo.Model.Types.Date Deferred_Due_Date6 { get; set; }
		public double Deferred_Amt_Due6 { get; set; }
		public string Terms_Desc { get; set; }
		/// <summary>
		/// Inv_Tot and the charges that follow are doubles, so a change check on them is an exact
		/// floating-point comparison.
		/// </summary>
		public double Inv_Tot { get; set; }
		public double Disc_Amt { get; set; }
		public Zenlavo.Model.Types.Date Ship_Date { get; set; }
		public double Ship_Charge { get; set; }
		public double Delivery_Charge { get; set; }
		public double Fuel_Charge { get; set; }
		public double Tax_Charge { get; set; }
		public double Freight { get; set; }
		public double Special_Finish { get; set; }
		public double Pallet_Charge { get; set; }
		public double Discount { get; set; }
		public double Advertising_Charge { get; set; }
		public string SCAC { get; set; }
		public string Carrier_Name { get; set; }
		public string BOL_Num { get; set; }
		public string Fill { get; set; }
		/// <summary>
		/// Seq_Num has an internal setter, so code outside the assembly cannot pick a key. In this
		/// class it is set by the constructors, Init, the returned insert identity, ResetFromCached
		/// and Delete's reset to 0.
		/// </summary>
		public int Seq_Num { get; internal set; }
		public string Status { get; set; }
		/// <summary>
		/// Terms_to_Use is the only byte-typed property; it is read and written as a byte with no
		/// conversion.
		/// </summary>
		public byte Terms_to_Use { get; set; }
		public int Total_Lines { get; set; }
		public double Tot_Paid_Amt { get; set; }
		public string Header_Note { get; set; }
		public Zenlavo.Model.Types.Date Date_Prepared { get; set; }
		public Zenlavo.Model.Types.Date Date_Processed { get; set; }
		public string ZENLAVO_Invoice_Num { get; set; }
		public string ZENLAVO_Supplier { get; set; }
		public string Original_FileName { get; set; }
		public int SeqNum_997 { get; set; }
		public string Child_Acct_Num { get; set; }
		public string Filler { get; set; }
		/// <summary>
		/// Unlike the similarly named InsertedDateTime below, InsertDateTime has a public setter
		/// and is written by both the INSERT and the UPDATE.
		/// </summary>
		public DateTime? InsertDateTime { get; set; }
		public string DLFileName { get; set; }
		public string SendDelNum { get; set; }
		public bool CreditInv { get; set; }
		public string Orginal_InvNum { get; set; }
		public Zenlavo.Model.Types.Date Orginal_InvDate { get; set; }
		public double Recycle_Charge { get; set; }
		/// <summary>
		/// The four audit properties have internal setters, and Save never writes any of them.
		/// Their values come from the row through Init, so after a successful Save and Refresh they
		/// hold whatever the database stored.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// This returns true if this data object exists in the database, false otherwise.
		/// </summary>
		[ScriptIgnore]
		public override bool ExistsInDatabase
		{
			// Seq_Num 0 means not yet saved. Any other value is treated as a stored row's key
			// without querying the database, so this stays true until Delete on this object resets
			// the key.
			get { return Seq_Num != 0; }
		}
		
		/// <summary>
		/// This returns true if this is an insert, false if it is an update (not a complete check though).
		/// </summary>
		[ScriptIgnore]
		public override bool IsInsert
		{
			// Simply the negation of ExistsInDatabase, so it reports an insert exactly when
			// Seq_Num is 0.
			get { return !ExistsInDatabase; }
		}
		
		/// <summary>
		/// This returns an identity for this object that can be used for logging.
		/// </summary>
		[ScriptIgnore]
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// For a saved row this is the key as text, for example "42"; an unsaved object
				// yields "0".
				return Seq_Num.ToString();
			}
		}
		
		/// <summary>
		/// This returns a name for this object that can be used for logging.
		/// </summary>
		[ScriptIgnore]
		public override string DefaultFriendlyName
		{
			// Always the table name from TABLE, so every instance reports the same name.
			get { return TABLE; }
		}

		/// <summary>
		/// This saves the contents of this data object by creating an insert or
		/// an update command (as appropriate) and executing it against the database.
		/// <para>The returned response list holds the validation and the result of the save.</para>
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// The response is created inside the using block, so it is still null if obtaining the
			// command throws; the catch then creates it.
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				// Both branches build their statement on this one command, adding parameters
				// through SqlHelper.AddWithValue. The using block disposes the command when Save
				// leaves it, whether normally or through an exception.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The branch is chosen by the key alone: a nonzero Seq_Num runs the update,
					// and 0 runs the insert.
					if (ExistsInDatabase)
					{
						// The response is tagged Update and tied to this object before PreSave and
						// validation add to it.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it sets on the object is
						// both validated and written. It still runs when validation is skipped.
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							// A fresh validator is fetched for every Save and its result stored on
							// the response. The IsError check that follows decides whether any SQL
							// is built; with skipValidation true this step does nothing.
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						// If the response already reports an error, no SQL is built or run and
						// PostSave is not called.
						if (!response.IsError)
						{
							// addComma puts a comma before every SET entry except the first, and
							// wasUpdated records whether any column differs. Both start false, and
							// each changed column sets both to true.
							bool addComma = false;
							bool wasUpdated = false;
							cmd.CommandText = "UPDATE [dbo].[ECInvoiceH] SET ";
							// Every column block follows this pattern: if the property differs
							// from its cached field, append [Column]=@Column to the SET list and
							// add a parameter with that name. For example, if only Invoice_Num and
							// Inv_Tot changed, the text becomes UPDATE [dbo].[ECInvoiceH] SET
							// [Invoice_Num]=@Invoice_Num,[Inv_Tot]=@Inv_Tot, followed by the WHERE
							// clause built below.
							if (Header != _header)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Header]=@Header";
								// Character columns go out as fixed-length Char parameters sized
								// to the column width, here 1, after EvalSqlString(false, true,
								// ...), the same call every string in Save passes through.
								SqlHelper.AddWithValue(cmd, "@Header", SqlDbType.Char, 1, EvalSqlString(false, true, Header));
								wasUpdated = true;
								addComma = true;
							}
							if (SenderID != _senderID)
							{
								cmd.CommandText += (addComma ? "," : "") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
								wasUpdated = true;
								addComma = true;
							}
							if (ReceiverID != _receiverID)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ReceiverID]=@ReceiverID";
								SqlHelper.AddWithValue(cmd, "@ReceiverID", SqlDbType.Char, 15, EvalSqlString(false, true, ReceiverID));
								wasUpdated = true;
								addComma = true;
							}
							// Date columns are compared with the Date type's != operator and
							// passed to the AddWithValue overload that takes the Date itself, with
							// no type or size.
							if (TransDate != _transDate)
							{
								cmd.CommandText += (addComma ? "," : "") + "[TransDate]=@TransDate";
								SqlHelper.AddWithValue(cmd, "@TransDate", TransDate);
								wasUpdated = true;
								addComma = true;
							}
							// Int, double and bool columns such as Control_Num use the
							// AddWithValue overload that takes just the name and the value.
							if (Control_Num != _control_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Control_Num]=@Control_Num";
								SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
								wasUpdated = true;
								addComma = true;
							}
							if (Test_Prod != _test_Prod)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Test_Prod]=@Test_Prod";
								SqlHelper.AddWithValue(cmd, "@Test_Prod", SqlDbType.Char, 1, EvalSqlString(false, true, Test_Prod));
								wasUpdated = true;
								addComma = true;
							}
							if (Invoice_Date != _invoice_Date)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Invoice_Date]=@Invoice_Date";
								SqlHelper.AddWithValue(cmd, "@Invoice_Date", Invoice_Date);
								wasUpdated = true;
								addComma = true;
							}
							if (Invoice_Num != _invoice_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Invoice_Num]=@Invoice_Num";
								SqlHelper.AddWithValue(cmd, "@Invoice_Num", SqlDbType.Char, 22, EvalSqlString(false, true, Invoice_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (PurOrder_Date != _purOrder_Date)
							{
								cmd.CommandText += (addComma ? "," : "") + "[PurOrder_Date]=@PurOrder_Date";
								SqlHelper.AddWithValue(cmd, "@PurOrder_Date", PurOrder_Date);
								wasUpdated = true;
								addComma = true;
							}
							if (PurOrder_Num != _purOrder_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[PurOrder_Num]=@PurOrder_Num";
								SqlHelper.AddWithValue(cmd, "@PurOrder_Num", SqlDbType.Char, 22, EvalSqlString(false, true, PurOrder_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (OrderedBy != _orderedBy)
							{
								cmd.CommandText += (addComma ? "," : "") + "[OrderedBy]=@OrderedBy";
								SqlHelper.AddWithValue(cmd, "@OrderedBy", SqlDbType.Char, 60, EvalSqlString(false, true, OrderedBy));
								wasUpdated = true;
								addComma = true;
							}
							if (Division != _division)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Division]=@Division";
								SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.Char, 60, EvalSqlString(false, true, Division));
								wasUpdated = true;
								addComma = true;
							}
							// Trans_Type goes out as the bool itself, while Init reads the same
							// column with GetByte.
							if (Trans_Type != _trans_Type)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Trans_Type]=@Trans_Type";
								SqlHelper.AddWithValue(cmd, "@Trans_Type", Trans_Type);
								wasUpdated = true;
								addComma = true;
							}
							if (CurrencyCode != _currencyCode)
							{
								cmd.CommandText += (addComma ? "," : "") + "[CurrencyCode]=@CurrencyCode";
								SqlHelper.AddWithValue(cmd, "@CurrencyCode", SqlDbType.Char, 3, EvalSqlString(false, true, CurrencyCode));
								wasUpdated = true;
								addComma = true;
							}
							if (Account_Num != _account_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Account_Num]=@Account_Num";
								SqlHelper.AddWithValue(cmd, "@Account_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Account_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (Pay_Meth != _pay_Meth)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Pay_Meth]=@Pay_Meth";
								SqlHelper.AddWithValue(cmd, "@Pay_Meth", SqlDbType.Char, 2, EvalSqlString(false, true, Pay_Meth));
								wasUpdated = true;
								addComma = true;
							}
							if (Ship_From != _ship_From)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Ship_From]=@Ship_From";
								SqlHelper.AddWithValue(cmd, "@Ship_From", SqlDbType.Char, 80, EvalSqlString(false, true, Ship_From));
								wasUpdated = true;
								addComma = true;
							}
							if (Res_Num != _res_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Res_Num]=@Res_Num";
								SqlHelper.AddWithValue(cmd, "@Res_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Res_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (Sidemark != _sidemark)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Sidemark]=@Sidemark";
								SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 30, EvalSqlString(false, true, Sidemark));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_Name != _supp_Name)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_Name]=@Supp_Name";
								SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.Char, 80, EvalSqlString(false, true, Supp_Name));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_Add1 != _supp_Add1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_Add1]=@Supp_Add1";
								SqlHelper.AddWithValue(cmd, "@Supp_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add1));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_Add2 != _supp_Add2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_Add2]=@Supp_Add2";
								SqlHelper.AddWithValue(cmd, "@Supp_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add2));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_City != _supp_City)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_City]=@Supp_City";
								SqlHelper.AddWithValue(cmd, "@Supp_City", SqlDbType.Char, 30, EvalSqlString(false, true, Supp_City));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_State != _supp_State)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_State]=@Supp_State";
								SqlHelper.AddWithValue(cmd, "@Supp_State", SqlDbType.Char, 2, EvalSqlString(false, true, Supp_State));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_Zip != _supp_Zip)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_Zip]=@Supp_Zip";
								SqlHelper.AddWithValue(cmd, "@Supp_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, Supp_Zip));
								wasUpdated = true;
								addComma = true;
							}
							if (Supp_Country != _supp_Country)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Supp_Country]=@Supp_Country";
								SqlHelper.AddWithValue(cmd, "@Supp_Country", SqlDbType.Char, 3, EvalSqlString(false, true, Supp_Country));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_Name != _store_Name)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_Name]=@Store_Name";
								SqlHelper.AddWithValue(cmd, "@Store_Name", SqlDbType.Char, 60, EvalSqlString(false, true, Store_Name));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_Add1 != _store_Add1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_Add1]=@Store_Add1";
								SqlHelper.AddWithValue(cmd, "@Store_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add1));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_Add2 != _store_Add2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_Add2]=@Store_Add2";
								SqlHelper.AddWithValue(cmd, "@Store_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add2));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_City != _store_City)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_City]=@Store_City";
								SqlHelper.AddWithValue(cmd, "@Store_City", SqlDbType.Char, 30, EvalSqlString(false, true, Store_City));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_State != _store_State)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_State]=@Store_State";
								SqlHelper.AddWithValue(cmd, "@Store_State", SqlDbType.Char, 2, EvalSqlString(false, true, Store_State));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_Zip != _store_Zip)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_Zip]=@Store_Zip";
								SqlHelper.AddWithValue(cmd, "@Store_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, Store_Zip));
								wasUpdated = true;
								addComma = true;
							}
							if (Store_Country != _store_Country)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Store_Country]=@Store_Country";
								SqlHelper.AddWithValue(cmd, "@Store_Country", SqlDbType.Char, 3, EvalSqlString(false, true, Store_Country));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Name != _shipTo_Name)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Name]=@ShipTo_Name";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.Char, 60, EvalSqlString(false, true, ShipTo_Name));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Add1 != _shipTo_Add1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Add1]=@ShipTo_Add1";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add1));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Add2 != _shipTo_Add2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Add2]=@ShipTo_Add2";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add2));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_City != _shipTo_City)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_City]=@ShipTo_City";
								SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.Char, 30, EvalSqlString(false, true, ShipTo_City));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_State != _shipTo_State)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_State]=@ShipTo_State";
								SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.Char, 2, EvalSqlString(false, true, ShipTo_State));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Zip != _shipTo_Zip)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Zip]=@ShipTo_Zip";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, ShipTo_Zip));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Country != _shipTo_Country)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Country]=@ShipTo_Country";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Country", SqlDbType.Char, 3, EvalSqlString(false, true, ShipTo_Country));
								wasUpdated = true;
								addComma = true;
							}
							if (ShipTo_Telephone != _shipTo_Telephone)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ShipTo_Telephone]=@ShipTo_Telephone";
								SqlHelper.AddWithValue(cmd, "@ShipTo_Telephone", SqlDbType.Char, 80, EvalSqlString(false, true, ShipTo_Telephone));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Name != _billTo_Name)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Name]=@BillTo_Name";
								SqlHelper.AddWithValue(cmd, "@BillTo_Name", SqlDbType.Char, 60, EvalSqlString(false, true, BillTo_Name));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Add1 != _billTo_Add1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Add1]=@BillTo_Add1";
								SqlHelper.AddWithValue(cmd, "@BillTo_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add1));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Add2 != _billTo_Add2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Add2]=@BillTo_Add2";
								SqlHelper.AddWithValue(cmd, "@BillTo_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add2));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_City != _billTo_City)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_City]=@BillTo_City";
								SqlHelper.AddWithValue(cmd, "@BillTo_City", SqlDbType.Char, 30, EvalSqlString(false, true, BillTo_City));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_State != _billTo_State)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_State]=@BillTo_State";
								SqlHelper.AddWithValue(cmd, "@BillTo_State", SqlDbType.Char, 2, EvalSqlString(false, true, BillTo_State));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Zip != _billTo_Zip)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Zip]=@BillTo_Zip";
								SqlHelper.AddWithValue(cmd, "@BillTo_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, BillTo_Zip));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Country != _billTo_Country)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Country]=@BillTo_Country";
								SqlHelper.AddWithValue(cmd, "@BillTo_Country", SqlDbType.Char, 3, EvalSqlString(false, true, BillTo_Country));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_ChainStoreNum != _billTo_ChainStoreNum)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_ChainStoreNum]=@BillTo_ChainStoreNum";
								SqlHelper.AddWithValue(cmd, "@BillTo_ChainStoreNum", SqlDbType.Char, 4, EvalSqlString(false, true, BillTo_ChainStoreNum));
								wasUpdated = true;
								addComma = true;
							}
							if (BillTo_Telephone != _billTo_Telephone)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BillTo_Telephone]=@BillTo_Telephone";
								SqlHelper.AddWithValue(cmd, "@BillTo_Telephone", SqlDbType.Char, 80, EvalSqlString(false, true, BillTo_Telephone));
								wasUpdated = true;
								addComma = true;
							}
							if (Header_Notes != _header_Notes)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Header_Notes]=@Header_Notes";
								SqlHelper.AddWithValue(cmd, "@Header_Notes", SqlDbType.Char, 80, EvalSqlString(false, true, Header_Notes));
								wasUpdated = true;
								addComma = true;
							}
							// Net_Due_Date is read from a string column but written through the
							// same Date overload as the int-coded dates.
							if (Net_Due_Date != _net_Due_Date)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Net_Due_Date]=@Net_Due_Date";
								SqlHelper.AddWithValue(cmd, "@Net_Due_Date", Net_Due_Date);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Type_Code1 != _terms_Type_Code1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code1]=@Terms_Type_Code1";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code1", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code1));
								wasUpdated = true;
								addComma = true;
							}
							// Doubles such as Disc_Percent1 are compared with exact equality, so
							// any bit difference, even one too small to show when printed, counts
							// as a change and is written.
							if (Disc_Percent1 != _disc_Percent1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent1]=@Disc_Percent1";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent1", Disc_Percent1);
								wasUpdated = true;
								addComma = true;
							}
							// Terms-group dates are written with true as the last argument,
							// matching the true they were read with in Init. Groups 2 to 6 repeat
							// this same eight-column sequence with their own suffixes.
							if (Disc_Due_Date1 != _disc_Due_Date1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date1]=@Disc_Due_Date1";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date1", Disc_Due_Date1, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due1 != _days_Due1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due1]=@Days_Due1";
								SqlHelper.AddWithValue(cmd, "@Days_Due1", Days_Due1);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days1 != _terms_Net_Days1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days1]=@Terms_Net_Days1";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days1", Terms_Net_Days1);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount1 != _disc_Amount1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount1]=@Disc_Amount1";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount1", Disc_Amount1);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date1 != _deferred_Due_Date1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date1]=@Deferred_Due_Date1";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date1", Deferred_Due_Date1, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due1 != _deferred_Amt_Due1)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due1]=@Deferred_Amt_Due1";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due1", Deferred_Amt_Due1);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Type_Code2 != _terms_Type_Code2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code2]=@Terms_Type_Code2";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code2", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code2));
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Percent2 != _disc_Percent2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent2]=@Disc_Percent2";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent2", Disc_Percent2);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Due_Date2 != _disc_Due_Date2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date2]=@Disc_Due_Date2";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date2", Disc_Due_Date2, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due2 != _days_Due2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due2]=@Days_Due2";
								SqlHelper.AddWithValue(cmd, "@Days_Due2", Days_Due2);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days2 != _terms_Net_Days2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days2]=@Terms_Net_Days2";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days2", Terms_Net_Days2);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount2 != _disc_Amount2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount2]=@Disc_Amount2";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount2", Disc_Amount2);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date2 != _deferred_Due_Date2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date2]=@Deferred_Due_Date2";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date2", Deferred_Due_Date2, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due2 != _deferred_Amt_Due2)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due2]=@Deferred_Amt_Due2";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due2", Deferred_Amt_Due2);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Type_Code3 != _terms_Type_Code3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code3]=@Terms_Type_Code3";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code3", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code3));
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Percent3 != _disc_Percent3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent3]=@Disc_Percent3";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent3", Disc_Percent3);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Due_Date3 != _disc_Due_Date3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date3]=@Disc_Due_Date3";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date3", Disc_Due_Date3, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due3 != _days_Due3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due3]=@Days_Due3";
								SqlHelper.AddWithValue(cmd, "@Days_Due3", Days_Due3);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days3 != _terms_Net_Days3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days3]=@Terms_Net_Days3";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days3", Terms_Net_Days3);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount3 != _disc_Amount3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount3]=@Disc_Amount3";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount3", Disc_Amount3);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date3 != _deferred_Due_Date3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date3]=@Deferred_Due_Date3";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date3", Deferred_Due_Date3, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due3 != _deferred_Amt_Due3)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due3]=@Deferred_Amt_Due3";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due3", Deferred_Amt_Due3);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Type_Code4 != _terms_Type_Code4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code4]=@Terms_Type_Code4";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code4", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code4));
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Percent4 != _disc_Percent4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent4]=@Disc_Percent4";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent4", Disc_Percent4);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Due_Date4 != _disc_Due_Date4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date4]=@Disc_Due_Date4";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date4", Disc_Due_Date4, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due4 != _days_Due4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due4]=@Days_Due4";
								SqlHelper.AddWithValue(cmd, "@Days_Due4", Days_Due4);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days4 != _terms_Net_Days4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days4]=@Terms_Net_Days4";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days4", Terms_Net_Days4);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount4 != _disc_Amount4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount4]=@Disc_Amount4";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount4", Disc_Amount4);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date4 != _deferred_Due_Date4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date4]=@Deferred_Due_Date4";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date4", Deferred_Due_Date4, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due4 != _deferred_Amt_Due4)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due4]=@Deferred_Amt_Due4";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due4", Deferred_Amt_Due4);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Type_Code5 != _terms_Type_Code5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code5]=@Terms_Type_Code5";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code5", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code5));
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Percent5 != _disc_Percent5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent5]=@Disc_Percent5";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent5", Disc_Percent5);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Due_Date5 != _disc_Due_Date5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date5]=@Disc_Due_Date5";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date5", Disc_Due_Date5, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due5 != _days_Due5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due5]=@Days_Due5";
								SqlHelper.AddWithValue(cmd, "@Days_Due5", Days_Due5);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days5 != _terms_Net_Days5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days5]=@Terms_Net_Days5";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days5", Terms_Net_Days5);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount5 != _disc_Amount5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount5]=@Disc_Amount5";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount5", Disc_Amount5);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date5 != _deferred_Due_Date5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date5]=@Deferred_Due_Date5";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date5", Deferred_Due_Date5, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due5 != _deferred_Amt_Due5)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due5]=@Deferred_Amt_Due5";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due5", Deferred_Amt_Due5);
								wasUpdated = true;
								addComma = true;
							}
							// Group 6 is the last terms group; the invoice totals and charges
							// follow it.
							if (Terms_Type_Code6 != _terms_Type_Code6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Type_Code6]=@Terms_Type_Code6";
								SqlHelper.AddWithValue(cmd, "@Terms_Type_Code6", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code6));
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Percent6 != _disc_Percent6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Percent6]=@Disc_Percent6";
								SqlHelper.AddWithValue(cmd, "@Disc_Percent6", Disc_Percent6);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Due_Date6 != _disc_Due_Date6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Due_Date6]=@Disc_Due_Date6";
								SqlHelper.AddWithValue(cmd, "@Disc_Due_Date6", Disc_Due_Date6, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Days_Due6 != _days_Due6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Days_Due6]=@Days_Due6";
								SqlHelper.AddWithValue(cmd, "@Days_Due6", Days_Due6);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Net_Days6 != _terms_Net_Days6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Net_Days6]=@Terms_Net_Days6";
								SqlHelper.AddWithValue(cmd, "@Terms_Net_Days6", Terms_Net_Days6);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amount6 != _disc_Amount6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amount6]=@Disc_Amount6";
								SqlHelper.AddWithValue(cmd, "@Disc_Amount6", Disc_Amount6);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Due_Date6 != _deferred_Due_Date6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Due_Date6]=@Deferred_Due_Date6";
								SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date6", Deferred_Due_Date6, true);
								wasUpdated = true;
								addComma = true;
							}
							if (Deferred_Amt_Due6 != _deferred_Amt_Due6)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Deferred_Amt_Due6]=@Deferred_Amt_Due6";
								SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due6", Deferred_Amt_Due6);
								wasUpdated = true;
								addComma = true;
							}
							if (Terms_Desc != _terms_Desc)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_Desc]=@Terms_Desc";
								SqlHelper.AddWithValue(cmd, "@Terms_Desc", SqlDbType.Char, 80, EvalSqlString(false, true, Terms_Desc));
								wasUpdated = true;
								addComma = true;
							}
							// From Inv_Tot through Advertising_Charge every amount is a double,
							// written whenever the stored double differs by any amount.
							if (Inv_Tot != _inv_Tot)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Inv_Tot]=@Inv_Tot";
								SqlHelper.AddWithValue(cmd, "@Inv_Tot", Inv_Tot);
								wasUpdated = true;
								addComma = true;
							}
							if (Disc_Amt != _disc_Amt)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Disc_Amt]=@Disc_Amt";
								SqlHelper.AddWithValue(cmd, "@Disc_Amt", Disc_Amt);
								wasUpdated = true;
								addComma = true;
							}
							if (Ship_Date != _ship_Date)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Ship_Date]=@Ship_Date";
								SqlHelper.AddWithValue(cmd, "@Ship_Date", Ship_Date);
								wasUpdated = true;
								addComma = true;
							}
							if (Ship_Charge != _ship_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Ship_Charge]=@Ship_Charge";
								SqlHelper.AddWithValue(cmd, "@Ship_Charge", Ship_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (Delivery_Charge != _delivery_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Delivery_Charge]=@Delivery_Charge";
								SqlHelper.AddWithValue(cmd, "@Delivery_Charge", Delivery_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (Fuel_Charge != _fuel_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Fuel_Charge]=@Fuel_Charge";
								SqlHelper.AddWithValue(cmd, "@Fuel_Charge", Fuel_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (Tax_Charge != _tax_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Tax_Charge]=@Tax_Charge";
								SqlHelper.AddWithValue(cmd, "@Tax_Charge", Tax_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (Freight != _freight)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Freight]=@Freight";
								SqlHelper.AddWithValue(cmd, "@Freight", Freight);
								wasUpdated = true;
								addComma = true;
							}
							if (Special_Finish != _special_Finish)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Special_Finish]=@Special_Finish";
								SqlHelper.AddWithValue(cmd, "@Special_Finish", Special_Finish);
								wasUpdated = true;
								addComma = true;
							}
							if (Pallet_Charge != _pallet_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Pallet_Charge]=@Pallet_Charge";
								SqlHelper.AddWithValue(cmd, "@Pallet_Charge", Pallet_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (Discount != _discount)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Discount]=@Discount";
								SqlHelper.AddWithValue(cmd, "@Discount", Discount);
								wasUpdated = true;
								addComma = true;
							}
							if (Advertising_Charge != _advertising_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Advertising_Charge]=@Advertising_Charge";
								SqlHelper.AddWithValue(cmd, "@Advertising_Charge", Advertising_Charge);
								wasUpdated = true;
								addComma = true;
							}
							if (SCAC != _sCAC)
							{
								cmd.CommandText += (addComma ? "," : "") + "[SCAC]=@SCAC";
								SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
								wasUpdated = true;
								addComma = true;
							}
							if (Carrier_Name != _carrier_Name)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Carrier_Name]=@Carrier_Name";
								SqlHelper.AddWithValue(cmd, "@Carrier_Name", SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name));
								wasUpdated = true;
								addComma = true;
							}
							if (BOL_Num != _bOL_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[BOL_Num]=@BOL_Num";
								SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (Fill != _fill)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Fill]=@Fill";
								SqlHelper.AddWithValue(cmd, "@Fill", SqlDbType.Char, 100, EvalSqlString(false, true, Fill));
								wasUpdated = true;
								addComma = true;
							}
							// Seq_Num has no SET block because the WHERE clause matches on it, so
							// Status follows Fill directly in the SET order.
							if (Status != _status)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
								wasUpdated = true;
								addComma = true;
							}
							// Terms_to_Use goes to AddWithValue as a byte, the same type Init read
							// it as.
							if (Terms_to_Use != _terms_to_Use)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Terms_to_Use]=@Terms_to_Use";
								SqlHelper.AddWithValue(cmd, "@Terms_to_Use", Terms_to_Use);
								wasUpdated = true;
								addComma = true;
							}
							if (Total_Lines != _total_Lines)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Total_Lines]=@Total_Lines";
								SqlHelper.AddWithValue(cmd, "@Total_Lines", Total_Lines);
								wasUpdated = true;
								addComma = true;
							}
							if (Tot_Paid_Amt != _tot_Paid_Amt)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Tot_Paid_Amt]=@Tot_Paid_Amt";
								SqlHelper.AddWithValue(cmd, "@Tot_Paid_Amt", Tot_Paid_Amt);
								wasUpdated = true;
								addComma = true;
							}
							if (Header_Note != _header_Note)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Header_Note]=@Header_Note";
								// Header_Note is the widest Char parameter here at 192. It is a
								// separate column from Header_Notes, which is 80 wide.
								SqlHelper.AddWithValue(cmd, "@Header_Note", SqlDbType.Char, 192, EvalSqlString(false, true, Header_Note));
								wasUpdated = true;
								addComma = true;
							}
							if (Date_Prepared != _date_Prepared)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Date_Prepared]=@Date_Prepared";
								SqlHelper.AddWithValue(cmd, "@Date_Prepared", Date_Prepared);
								wasUpdated = true;
								addComma = true;
							}
							if (Date_Processed != _date_Processed)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Date_Processed]=@Date_Processed";
								SqlHelper.AddWithValue(cmd, "@Date_Processed", Date_Processed);
								wasUpdated = true;
								addComma = true;
							}
							if (ZENLAVO_Invoice_Num != _zenlaVo_Invoice_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ZENLAVO_Invoice_Num]=@ZENLAVO_Invoice_Num";
								SqlHelper.AddWithValue(cmd, "@ZENLAVO_Invoice_Num", SqlDbType.Char, 12, EvalSqlString(false, true, ZENLAVO_Invoice_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (ZENLAVO_Supplier != _zenlaVo_Supplier)
							{
								cmd.CommandText += (addComma ? "," : "") + "[ZENLAVO_Supplier]=@ZENLAVO_Supplier";
								SqlHelper.AddWithValue(cmd, "@ZENLAVO_Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, ZENLAVO_Supplier));
								wasUpdated = true;
								addComma = true;
							}
							if (Original_FileName != _original_FileName)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Original_FileName]=@Original_FileName";
								SqlHelper.AddWithValue(cmd, "@Original_FileName", SqlDbType.Char, 40, EvalSqlString(false, true, Original_FileName));
								wasUpdated = true;
								addComma = true;
							}
							// SeqNum_997 is compared and written like any other int. Only Seq_Num
							// is kept out of the SET list.
							if (SeqNum_997 != _seqNum_997)
							{
								cmd.CommandText += (addComma ? "," : "") + "[SeqNum_997]=@SeqNum_997";
								SqlHelper.AddWithValue(cmd, "@SeqNum_997", SeqNum_997);
								wasUpdated = true;
								addComma = true;
							}
							if (Child_Acct_Num != _child_Acct_Num)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Child_Acct_Num]=@Child_Acct_Num";
								SqlHelper.AddWithValue(cmd, "@Child_Acct_Num", SqlDbType.Char, 20, EvalSqlString(false, true, Child_Acct_Num));
								wasUpdated = true;
								addComma = true;
							}
							if (Filler != _filler)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Filler]=@Filler";
								SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 180, EvalSqlString(false, true, Filler));
								wasUpdated = true;
								addComma = true;
							}
							// InsertDateTime is the only one of the four DateTime? properties that
							// Save writes; the other three are only read back.
							if (InsertDateTime != _insertDateTime)
							{
								cmd.CommandText += (addComma ? "," : "") + "[InsertDateTime]=@InsertDateTime";
								SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
								wasUpdated = true;
								addComma = true;
							}
							if (DLFileName != _dLFileName)
							{
								cmd.CommandText += (addComma ? "," : "") + "[DLFileName]=@DLFileName";
								// DLFileName is the first VarChar column. Its size comes from
								// DLFILENAME_SIZE, 15, rather than a literal.
								SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName));
								wasUpdated = true;
								addComma = true;
							}
							if (SendDelNum != _sendDelNum)
							{
								cmd.CommandText += (addComma ? "," : "") + "[SendDelNum]=@SendDelNum";
								SqlHelper.AddWithValue(cmd, "@SendDelNum", SqlDbType.VarChar, SENDDELNUM_SIZE, EvalSqlString(false, true, SendDelNum));
								wasUpdated = true;
								addComma = true;
							}
							// CreditInv goes out as a bool, while Init reads its column with
							// GetByte, the same as Trans_Type.
							if (CreditInv != _creditInv)
							{
								cmd.CommandText += (addComma ? "," : "") + "[CreditInv]=@CreditInv";
								SqlHelper.AddWithValue(cmd, "@CreditInv", CreditInv);
								wasUpdated = true;
								addComma = true;
							}
							if (Orginal_InvNum != _orginal_InvNum)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Orginal_InvNum]=@Orginal_InvNum";
								SqlHelper.AddWithValue(cmd, "@Orginal_InvNum", SqlDbType.VarChar, ORGINAL_INVNUM_SIZE, EvalSqlString(false, true, Orginal_InvNum));
								wasUpdated = true;
								addComma = true;
							}
							// Orginal_InvDate is written through the Date overload even though
							// Init reads it from a string column with DateFromString, like
							// Net_Due_Date.
							if (Orginal_InvDate != _orginal_InvDate)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Orginal_InvDate]=@Orginal_InvDate";
								SqlHelper.AddWithValue(cmd, "@Orginal_InvDate", Orginal_InvDate);
								wasUpdated = true;
								addComma = true;
							}
							// Recycle_Charge is the last column that can appear in the SET list.
							// No audit column has a block, so an update never changes them from
							// here.
							if (Recycle_Charge != _recycle_Charge)
							{
								cmd.CommandText += (addComma ? "," : "") + "[Recycle_Charge]=@Recycle_Charge";
								SqlHelper.AddWithValue(cmd, "@Recycle_Charge", Recycle_Charge);
								wasUpdated = true;
								addComma = true;
							}
							// The key condition is appended even when the SET list is empty. In
							// that case wasUpdated is false and the text is never run.
							cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
							SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
							// LastChangedDateTime serves as a version check: the update matches
							// the row only if the stored value still equals the one this object
							// holds, so a value changed since the last read matches nothing. SQL's
							// = never matches NULL, which is why a null value needs the separate
							// IS NULL form.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// .Value unwraps the DateTime?, which is known to be non-null in
								// this branch.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When no column changed, the command is not executed and no "Save"
							// result is added, though PostSave still runs.
							if (wasUpdated)
							{
								// The statement runs through
								// SqlHelper.ExecuteUpdateWithErrorReporting with 1 as its second
								// argument, and its outcome, success or error, is recorded on the
								// response under "Save".
								SqlResponse snippet = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", snippet);
								if (!snippet.IsError)
								{
									// Refresh reloads the row so the cached fields take the values
									// just written and whatever the audit columns now hold.
									// Without it, the next Save would compare against the old
									// cached values, resend the same columns and match on the old
									// LastChangedDateTime.
									Refresh();
								}
							}
							// PostSave runs after a successful statement, after a failed one, and
							// when no column changed.
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// An unsaved object passes through the same PreSave, validation and
						// IsError gate as an update, but its response is tagged Insert.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// The INSERT lists every column except Seq_Num and the four audit
							// columns, so the database supplies the key and whatever those columns
							// receive. The VALUES placeholders are matched to parameters by name,
							// so the order of the AddWithValue calls does not matter, but every
							// placeholder needs a matching parameter.
							cmd.CommandText = "INSERT INTO [dbo].[ECInvoiceH] ([Header],[SenderID],[ReceiverID],[TransDate],[Control_Num],[Test_Prod],[Invoice_Date],[Invoice_Num],[PurOrder_Date],[PurOrder_Num],[OrderedBy],[Division],[Trans_Type],[CurrencyCode],[Account_Num],[Pay_Meth],[Ship_From],[Res_Num],[Sidemark],[Supp_Name],[Supp_Add1],[Supp_Add2],[Supp_City],[Supp_State],[Supp_Zip],[Supp_Country],[Store_Name],[Store_Add1],[Store_Add2],[Store_City],[Store_State],[Store_Zip],[Store_Country],[ShipTo_Name],[ShipTo_Add1],[ShipTo_Add2],[ShipTo_City],[ShipTo_State],[ShipTo_Zip],[ShipTo_Country],[ShipTo_Telephone],[BillTo_Name],[BillTo_Add1],[BillTo_Add2],[BillTo_City],[BillTo_State],[BillTo_Zip],[BillTo_Country],[BillTo_ChainStoreNum],[BillTo_Telephone],[Header_Notes],[Net_Due_Date],[Terms_Type_Code1],[Disc_Percent1],[Disc_Due_Date1],[Days_Due1],[Terms_Net_Days1],[Disc_Amount1],[Deferred_Due_Date1],[Deferred_Amt_Due1],[Terms_Type_Code2],[Disc_Percent2],[Disc_Due_Date2],[Days_Due2],[Terms_Net_Days2],[Disc_Amount2],[Deferred_Due_Date2],[Deferred_Amt_Due2],[Terms_Type_Code3],[Disc_Percent3],[Disc_Due_Date3],[Days_Due3],[Terms_Net_Days3],[Disc_Amount3],[Deferred_Due_Date3],[Deferred_Amt_Due3],[Terms_Type_Code4],[Disc_Percent4],[Disc_Due_Date4],[Days_Due4],[Terms_Net_Days4],[Disc_Amount4],[Deferred_Due_Date4],[Deferred_Amt_Due4],[Terms_Type_Code5],[Disc_Percent5],[Disc_Due_Date5],[Days_Due5],[Terms_Net_Days5],[Disc_Amount5],[Deferred_Due_Date5],[Deferred_Amt_Due5],[Terms_Type_Code6],[Disc_Percent6],[Disc_Due_Date6],[Days_Due6],[Terms_Net_Days6],[Disc_Amount6],[Deferred_Due_Date6],[Deferred_Amt_Due6],[Terms_Desc],[Inv_Tot],[Disc_Amt],[Ship_Date],[Ship_Charge],[Delivery_Charge],[Fuel_Charge],[Tax_Charge],[Freight],[Special_Finish],[Pallet_Charge],[Discount],[Advertising_Charge],[SCAC],[Carrier_Name],[BOL_Num],[Fill],[Status],[Terms_to_Use],[Total_Lines],[Tot_Paid_Amt],[Header_Note],[Date_Prepared],[Date_Processed],[ZENLAVO_Invoice_Num],[ZENLAVO_Supplier],[Original_FileName],[SeqNum_997],[Child_Acct_Num],[Filler],[InsertDateTime],[DLFileName],[SendDelNum],[CreditInv],[Orginal_InvNum],[Orginal_InvDate],[Recycle_Charge]) VALUES (@Header,@SenderID,@ReceiverID,@TransDate,@Control_Num,@Test_Prod,@Invoice_Date,@Invoice_Num,@PurOrder_Date,@PurOrder_Num,@OrderedBy,@Division,@Trans_Type,@CurrencyCode,@Account_Num,@Pay_Meth,@Ship_From,@Res_Num,@Sidemark,@Supp_Name,@Supp_Add1,@Supp_Add2,@Supp_City,@Supp_State,@Supp_Zip,@Supp_Country,@Store_Name,@Store_Add1,@Store_Add2,@Store_City,@Store_State,@Store_Zip,@Store_Country,@ShipTo_Name,@ShipTo_Add1,@ShipTo_Add2,@ShipTo_City,@ShipTo_State,@ShipTo_Zip,@ShipTo_Country,@ShipTo_Telephone,@BillTo_Name,@BillTo_Add1,@BillTo_Add2,@BillTo_City,@BillTo_State,@BillTo_Zip,@BillTo_Country,@BillTo_ChainStoreNum,@BillTo_Telephone,@Header_Notes,@Net_Due_Date,@Terms_Type_Code1,@Disc_Percent1,@Disc_Due_Date1,@Days_Due1,@Terms_Net_Days1,@Disc_Amount1,@Deferred_Due_Date1,@Deferred_Amt_Due1,@Terms_Type_Code2,@Disc_Percent2,@Disc_Due_Date2,@Days_Due2,@Terms_Net_Days2,@Disc_Amount2,@Deferred_Due_Date2,@Deferred_Amt_Due2,@Terms_Type_Code3,@Disc_Percent3,@Disc_Due_Date3,@Days_Due3,@Terms_Net_Days3,@Disc_Amount3,@Deferred_Due_Date3,@Deferred_Amt_Due3,@Terms_Type_Code4,@Disc_Percent4,@Disc_Due_Date4,@Days_Due4,@Terms_Net_Days4,@Disc_Amount4,@Deferred_Due_Date4,@Deferred_Amt_Due4,@Terms_Type_Code5,@Disc_Percent5,@Disc_Due_Date5,@Days_Due5,@Terms_Net_Days5,@Disc_Amount5,@Deferred_Due_Date5,@Deferred_Amt_Due5,@Terms_Type_Code6,@Disc_Percent6,@Disc_Due_Date6,@Days_Due6,@Terms_Net_Days6,@Disc_Amount6,@Deferred_Due_Date6,@Deferred_Amt_Due6,@Terms_Desc,@Inv_Tot,@Disc_Amt,@Ship_Date,@Ship_Charge,@Delivery_Charge,@Fuel_Charge,@Tax_Charge,@Freight,@Special_Finish,@Pallet_Charge,@Discount,@Advertising_Charge,@SCAC,@Carrier_Name,@BOL_Num,@Fill,@Status,@Terms_to_Use,@Total_Lines,@Tot_Paid_Amt,@Header_Note,@Date_Prepared,@Date_Processed,@ZENLAVO_Invoice_Num,@ZENLAVO_Supplier,@Original_FileName,@SeqNum_997,@Child_Acct_Num,@Filler,@InsertDateTime,@DLFileName,@SendDelNum,@CreditInv,@Orginal_InvNum,@Orginal_InvDate,@Recycle_Charge)";
							// A new row has no cached values to compare against, so every listed
							// column is sent. The types and widths are the same as in the update
							// branch.
							SqlHelper.AddWithValue(cmd, "@Header", SqlDbType.Char, 1, EvalSqlString(false, true, Header));
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@ReceiverID", SqlDbType.Char, 15, EvalSqlString(false, true, ReceiverID));
							SqlHelper.AddWithValue(cmd, "@TransDate", TransDate);
							SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
							SqlHelper.AddWithValue(cmd, "@Test_Prod", SqlDbType.Char, 1, EvalSqlString(false, true, Test_Prod));
							SqlHelper.AddWithValue(cmd, "@Invoice_Date", Invoice_Date);
							SqlHelper.AddWithValue(cmd, "@Invoice_Num", SqlDbType.Char, 22, EvalSqlString(false, true, Invoice_Num));
							SqlHelper.AddWithValue(cmd, "@PurOrder_Date", PurOrder_Date);
							SqlHelper.AddWithValue(cmd, "@PurOrder_Num", SqlDbType.Char, 22, EvalSqlString(false, true, PurOrder_Num));
							SqlHelper.AddWithValue(cmd, "@OrderedBy", SqlDbType.Char, 60, EvalSqlString(false, true, OrderedBy));
							SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.Char, 60, EvalSqlString(false, true, Division));
							SqlHelper.AddWithValue(cmd, "@Trans_Type", Trans_Type);
							SqlHelper.AddWithValue(cmd, "@CurrencyCode", SqlDbType.Char, 3, EvalSqlString(false, true, CurrencyCode));
							SqlHelper.AddWithValue(cmd, "@Account_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Account_Num));
							SqlHelper.AddWithValue(cmd, "@Pay_Meth", SqlDbType.Char, 2, EvalSqlString(false, true, Pay_Meth));
							SqlHelper.AddWithValue(cmd, "@Ship_From", SqlDbType.Char, 80, EvalSqlString(false, true, Ship_From));
							SqlHelper.AddWithValue(cmd, "@Res_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Res_Num));
							SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 30, EvalSqlString(false, true, Sidemark));
							SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.Char, 80, EvalSqlString(false, true, Supp_Name));
							SqlHelper.AddWithValue(cmd, "@Supp_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add1));
							SqlHelper.AddWithValue(cmd, "@Supp_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, Supp_Add2));
							SqlHelper.AddWithValue(cmd, "@Supp_City", SqlDbType.Char, 30, EvalSqlString(false, true, Supp_City));
							SqlHelper.AddWithValue(cmd, "@Supp_State", SqlDbType.Char, 2, EvalSqlString(false, true, Supp_State));
							SqlHelper.AddWithValue(cmd, "@Supp_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, Supp_Zip));
							SqlHelper.AddWithValue(cmd, "@Supp_Country", SqlDbType.Char, 3, EvalSqlString(false, true, Supp_Country));
							SqlHelper.AddWithValue(cmd, "@Store_Name", SqlDbType.Char, 60, EvalSqlString(false, true, Store_Name));
							SqlHelper.AddWithValue(cmd, "@Store_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add1));
							SqlHelper.AddWithValue(cmd, "@Store_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, Store_Add2));
							SqlHelper.AddWithValue(cmd, "@Store_City", SqlDbType.Char, 30, EvalSqlString(false, true, Store_City));
							SqlHelper.AddWithValue(cmd, "@Store_State", SqlDbType.Char, 2, EvalSqlString(false, true, Store_State));
							SqlHelper.AddWithValue(cmd, "@Store_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, Store_Zip));
							SqlHelper.AddWithValue(cmd, "@Store_Country", SqlDbType.Char, 3, EvalSqlString(false, true, Store_Country));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Name", SqlDbType.Char, 60, EvalSqlString(false, true, ShipTo_Name));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add1));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, ShipTo_Add2));
							SqlHelper.AddWithValue(cmd, "@ShipTo_City", SqlDbType.Char, 30, EvalSqlString(false, true, ShipTo_City));
							SqlHelper.AddWithValue(cmd, "@ShipTo_State", SqlDbType.Char, 2, EvalSqlString(false, true, ShipTo_State));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, ShipTo_Zip));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Country", SqlDbType.Char, 3, EvalSqlString(false, true, ShipTo_Country));
							SqlHelper.AddWithValue(cmd, "@ShipTo_Telephone", SqlDbType.Char, 80, EvalSqlString(false, true, ShipTo_Telephone));
							SqlHelper.AddWithValue(cmd, "@BillTo_Name", SqlDbType.Char, 60, EvalSqlString(false, true, BillTo_Name));
							SqlHelper.AddWithValue(cmd, "@BillTo_Add1", SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add1));
							SqlHelper.AddWithValue(cmd, "@BillTo_Add2", SqlDbType.Char, 55, EvalSqlString(false, true, BillTo_Add2));
							SqlHelper.AddWithValue(cmd, "@BillTo_City", SqlDbType.Char, 30, EvalSqlString(false, true, BillTo_City));
							SqlHelper.AddWithValue(cmd, "@BillTo_State", SqlDbType.Char, 2, EvalSqlString(false, true, BillTo_State));
							SqlHelper.AddWithValue(cmd, "@BillTo_Zip", SqlDbType.Char, 15, EvalSqlString(false, true, BillTo_Zip));
							SqlHelper.AddWithValue(cmd, "@BillTo_Country", SqlDbType.Char, 3, EvalSqlString(false, true, BillTo_Country));
							SqlHelper.AddWithValue(cmd, "@BillTo_ChainStoreNum", SqlDbType.Char, 4, EvalSqlString(false, true, BillTo_ChainStoreNum));
							SqlHelper.AddWithValue(cmd, "@BillTo_Telephone", SqlDbType.Char, 80, EvalSqlString(false, true, BillTo_Telephone));
							SqlHelper.AddWithValue(cmd, "@Header_Notes", SqlDbType.Char, 80, EvalSqlString(false, true, Header_Notes));
							SqlHelper.AddWithValue(cmd, "@Net_Due_Date", Net_Due_Date);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code1", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code1));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent1", Disc_Percent1);
							// As in the update branch, the terms-group dates pass true as the last
							// argument.
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date1", Disc_Due_Date1, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due1", Days_Due1);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days1", Terms_Net_Days1);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount1", Disc_Amount1);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date1", Deferred_Due_Date1, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due1", Deferred_Amt_Due1);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code2", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code2));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent2", Disc_Percent2);
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date2", Disc_Due_Date2, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due2", Days_Due2);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days2", Terms_Net_Days2);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount2", Disc_Amount2);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date2", Deferred_Due_Date2, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due2", Deferred_Amt_Due2);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code3", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code3));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent3", Disc_Percent3);
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date3", Disc_Due_Date3, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due3", Days_Due3);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days3", Terms_Net_Days3);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount3", Disc_Amount3);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date3", Deferred_Due_Date3, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due3", Deferred_Amt_Due3);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code4", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code4));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent4", Disc_Percent4);
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date4", Disc_Due_Date4, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due4", Days_Due4);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days4", Terms_Net_Days4);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount4", Disc_Amount4);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date4", Deferred_Due_Date4, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due4", Deferred_Amt_Due4);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code5", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code5));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent5", Disc_Percent5);
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date5", Disc_Due_Date5, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due5", Days_Due5);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days5", Terms_Net_Days5);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount5", Disc_Amount5);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date5", Deferred_Due_Date5, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due5", Deferred_Amt_Due5);
							SqlHelper.AddWithValue(cmd, "@Terms_Type_Code6", SqlDbType.Char, 2, EvalSqlString(false, true, Terms_Type_Code6));
							SqlHelper.AddWithValue(cmd, "@Disc_Percent6", Disc_Percent6);
							SqlHelper.AddWithValue(cmd, "@Disc_Due_Date6", Disc_Due_Date6, true);
							SqlHelper.AddWithValue(cmd, "@Days_Due6", Days_Due6);
							SqlHelper.AddWithValue(cmd, "@Terms_Net_Days6", Terms_Net_Days6);
							SqlHelper.AddWithValue(cmd, "@Disc_Amount6", Disc_Amount6);
							SqlHelper.AddWithValue(cmd, "@Deferred_Due_Date6", Deferred_Due_Date6, true);
							SqlHelper.AddWithValue(cmd, "@Deferred_Amt_Due6", Deferred_Amt_Due6);
							SqlHelper.AddWithValue(cmd, "@Terms_Desc", SqlDbType.Char, 80, EvalSqlString(false, true, Terms_Desc));
							SqlHelper.AddWithValue(cmd, "@Inv_Tot", Inv_Tot);
							SqlHelper.AddWithValue(cmd, "@Disc_Amt", Disc_Amt);
							SqlHelper.AddWithValue(cmd, "@Ship_Date", Ship_Date);
							SqlHelper.AddWithValue(cmd, "@Ship_Charge", Ship_Charge);
							SqlHelper.AddWithValue(cmd, "@Delivery_Charge", Delivery_Charge);
							SqlHelper.AddWithValue(cmd, "@Fuel_Charge", Fuel_Charge);
							SqlHelper.AddWithValue(cmd, "@Tax_Charge", Tax_Charge);
							SqlHelper.AddWithValue(cmd, "@Freight", Freight);
							SqlHelper.AddWithValue(cmd, "@Special_Finish", Special_Finish);
							SqlHelper.AddWithValue(cmd, "@Pallet_Charge", Pallet_Charge);
							SqlHelper.AddWithValue(cmd, "@Discount", Discount);
							SqlHelper.AddWithValue(cmd, "@Advertising_Charge", Advertising_Charge);
							SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
							SqlHelper.AddWithValue(cmd, "@Carrier_Name", SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name));
							SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num));
							SqlHelper.AddWithValue(cmd, "@Fill", SqlDbType.Char, 100, EvalSqlString(false, true, Fill));
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
							SqlHelper.AddWithValue(cmd, "@Terms_to_Use", Terms_to_Use);
							SqlHelper.AddWithValue(cmd, "@Total_Lines", Total_Lines);
							SqlHelper.AddWithValue(cmd, "@Tot_Paid_Amt", Tot_Paid_Amt);
							SqlHelper.AddWithValue(cmd, "@Header_Note", SqlDbType.Char, 192, EvalSqlString(false, true, Header_Note));
							SqlHelper.AddWithValue(cmd, "@Date_Prepared", Date_Prepared);
							SqlHelper.AddWithValue(cmd, "@Date_Processed", Date_Processed);
							SqlHelper.AddWithValue(cmd, "@ZENLAVO_Invoice_Num", SqlDbType.Char, 12, EvalSqlString(false, true, ZENLAVO_Invoice_Num));
							SqlHelper.AddWithValue(cmd, "@ZENLAVO_Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, ZENLAVO_Supplier));
							SqlHelper.AddWithValue(cmd, "@Original_FileName", SqlDbType.Char, 40, EvalSqlString(false, true, Original_FileName));
							SqlHelper.AddWithValue(cmd, "@SeqNum_997", SeqNum_997);
							SqlHelper.AddWithValue(cmd, "@Child_Acct_Num", SqlDbType.Char, 20, EvalSqlString(false, true, Child_Acct_Num));
							SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 180, EvalSqlString(false, true, Filler));
							// InsertDateTime is sent from the property, including when it still
							// holds the null set by the constructor.
							SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
							SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName));
							SqlHelper.AddWithValue(cmd, "@SendDelNum", SqlDbType.VarChar, SENDDELNUM_SIZE, EvalSqlString(false, true, SendDelNum));
							SqlHelper.AddWithValue(cmd, "@CreditInv", CreditInv);
							SqlHelper.AddWithValue(cmd, "@Orginal_InvNum", SqlDbType.VarChar, ORGINAL_INVNUM_SIZE, EvalSqlString(false, true, Orginal_InvNum));
							SqlHelper.AddWithValue(cmd, "@Orginal_InvDate", Orginal_InvDate);
							SqlHelper.AddWithValue(cmd, "@Recycle_Charge", Recycle_Charge);
							// This helper returns the statement's outcome and, on success, the
							// identity the database assigned, read below from snippet.Identity.
							SqlResponse snippet = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", snippet);
							if (!snippet.IsError)
							{
								// Setting Seq_Num makes ExistsInDatabase true, so the next Save
								// updates. Refresh then loads the new row by this key, which also
								// sets _seq_Num. If Refresh fails, the property keeps the key but
								// _seq_Num stays 0.
								Seq_Num = snippet.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions from getting the command, PreSave, validation, building the
				// statement, executing it or PostSave end up here. Each one is logged and added to
				// the response under "Save".
				LOG.Error(e);
				// The response is null only if the failure happened before either branch created
				// it. The operation is then chosen from ExistsInDatabase at that moment.
				if (response == null)
				{
					response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", e);
			}
			// Failure reaches the caller as an error result inside this response rather than as an
			// exception.
			return response;
		}
		
		/// <summary>
		/// Reloads this object's row by its current Seq_Num and overwrites every property and
		/// cached field through Init, throwing away unsaved edits. Returns false when no row has
		/// that key or when an exception occurs. With no row found the object is left unchanged,
		/// but an exception inside Init can leave it partly overwritten.
		/// </summary>
		public override bool Refresh()
		{
			var result = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Uses the same BASE_QUERY as Get, so Init's ordinals line up; only the first
					// row returned is read.
					cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Loads one row by key into a new object. Returns null both when no row matches and when
		/// the query throws; only the log shows which happened.
		/// </summary>
		public static ECInvoiceH Get(int Seq_Num)
		{
			ECInvoiceH ecinvoiceh = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs Init on this row and then
							// AddOnInit(false).
							ecinvoiceh = new ECInvoiceH(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ecinvoiceh = null;
			}
			return ecinvoiceh;
		}

		/// <summary>
		/// Loads one object per returned row whose key is in the list. The query has no ORDER BY,
		/// so the rows come back in whatever order the server chooses. On an exception any partial
		/// list is discarded and an empty list returned, so an empty result can mean either no
		/// match or a failure.
		/// </summary>
		public static List<ECInvoiceH> Get(List<int> Seq_Num)
		{
			List<ECInvoiceH> list = new List<ECInvoiceH>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause completes the text after WHERE, building the
					// [Seq_Num] condition from the given list with "@Param" as the parameter name
					// it is passed.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new ECInvoiceH(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				list = new List<ECInvoiceH>();
			}
			return list;
		}

		/// <summary>
		/// Copies each cached field back into its property, including Seq_Num and the audit values,
		/// so unsaved edits are discarded and an update Save then finds nothing to send. After an
		/// insert whose Refresh failed, _seq_Num is still 0, so this also resets Seq_Num to 0 and
		/// makes the object look unsaved.
		/// </summary>
		public void ResetFromCached()
		{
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
			OrderedBy = _orderedBy;
			Division = _division;
			Trans_Type = _trans_Type;
			CurrencyCode = _currencyCode;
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
			ShipTo_Telephone = _shipTo_Telephone;
			BillTo_Name = _billTo_Name;
			BillTo_Add1 = _billTo_Add1;
			BillTo_Add2 = _billTo_Add2;
			BillTo_City = _billTo_City;
			BillTo_State = _billTo_State;
			BillTo_Zip = _billTo_Zip;
			BillTo_Country = _billTo_Country;
			BillTo_ChainStoreNum = _billTo_ChainStoreNum;
			BillTo_Telephone = _billTo_Telephone;
			Header_Notes = _header_Notes;
			Net_Due_Date = _net_Due_Date;
			Terms_Type_Code1 = _terms_Type_Code1;
			Disc_Percent1 = _disc_Percent1;
			Disc_Due_Date1 = _disc_Due_Date1;
			Days_Due1 = _days_Due1;
			Terms_Net_Days1 = _terms_Net_Days1;
			Disc_Amount1 = _disc_Amount1;
			Deferred_Due_Date1 = _deferred_Due_Date1;
			Deferred_Amt_Due1 = _deferred_Amt_Due1;
			Terms_Type_Code2 = _terms_Type_Code2;
			Disc_Percent2 = _disc_Percent2;
			Disc_Due_Date2 = _disc_Due_Date2;
			Days_Due2 = _days_Due2;
			Terms_Net_Days2 = _terms_Net_Days2;
			Disc_Amount2 = _disc_Amount2;
			Deferred_Due_Date2 = _deferred_Due_Date2;
			Deferred_Amt_Due2 = _deferred_Amt_Due2;
			Terms_Type_Code3 = _terms_Type_Code3;
			Disc_Percent3 = _disc_Percent3;
			Disc_Due_Date3 = _disc_Due_Date3;
			Days_Due3 = _days_Due3;
			Terms_Net_Days3 = _terms_Net_Days3;
			Disc_Amount3 = _disc_Amount3;
			Deferred_Due_Date3 = _deferred_Due_Date3;
			Deferred_Amt_Due3 = _deferred_Amt_Due3;
			Terms_Type_Code4 = _terms_Type_Code4;
			Disc_Percent4 = _disc_Percent4;
			Disc_Due_Date4 = _disc_Due_Date4;
			Days_Due4 = _days_Due4;
			Terms_Net_Days4 = _terms_Net_Days4;
			Disc_Amount4 = _disc_Amount4;
			Deferred_Due_Date4 = _deferred_Due_Date4;
			Deferred_Amt_Due4 = _deferred_Amt_Due4;
			Terms_Type_Code5 = _terms_Type_Code5;
			Disc_Percent5 = _disc_Percent5;
			Disc_Due_Date5 = _disc_Due_Date5;
			Days_Due5 = _days_Due5;
			Terms_Net_Days5 = _terms_Net_Days5;
			Disc_Amount5 = _disc_Amount5;
			Deferred_Due_Date5 = _deferred_Due_Date5;
			Deferred_Amt_Due5 = _deferred_Amt_Due5;
			Terms_Type_Code6 = _terms_Type_Code6;
			Disc_Percent6 = _disc_Percent6;
			Disc_Due_Date6 = _disc_Due_Date6;
			Days_Due6 = _days_Due6;
			Terms_Net_Days6 = _terms_Net_Days6;
			Disc_Amount6 = _disc_Amount6;
			Deferred_Due_Date6 = _deferred_Due_Date6;
			Deferred_Amt_Due6 = _deferred_Amt_Due6;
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
			Seq_Num = _seq_Num;
			Status = _status;
			Terms_to_Use = _terms_to_Use;
			Total_Lines = _total_Lines;
			Tot_Paid_Amt = _tot_Paid_Amt;
			Header_Note = _header_Note;
			Date_Prepared = _date_Prepared;
			Date_Processed = _date_Processed;
			ZENLAVO_Invoice_Num = _zenlaVo_Invoice_Num;
			ZENLAVO_Supplier = _zenlaVo_Supplier;
			Original_FileName = _original_FileName;
			SeqNum_997 = _seqNum_997;
			Child_Acct_Num = _child_Acct_Num;
			Filler = _filler;
			InsertDateTime = _insertDateTime;
			DLFileName = _dLFileName;
			SendDelNum = _sendDelNum;
			CreditInv = _creditInv;
			Orginal_InvNum = _orginal_InvNum;
			Orginal_InvDate = _orginal_InvDate;
			Recycle_Charge = _recycle_Charge;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// This deletes the correct record from the database.
		/// <para>The returned response list holds the validation and the result of the delete.</para>
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike in Save, the response is created up front, so the catch below always has one
			// to add to.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Validation runs only when not skipped. There is no pre-delete hook, and the
					// IsError check below decides whether the statement runs.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						// Removes by key alone, without the LastChangedDateTime check that Save's
						// update uses. For an unsaved object Seq_Num is 0, so the statement
						// targets key 0.
						cmd.CommandText = "DELETE FROM [dbo].[ECInvoiceH] WHERE [Seq_Num]=@Seq_Num";
						SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
						SqlResponse snippet = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", snippet);
						// PostDelete runs once the statement has been tried, before its result is
						// checked, so it sees both successful and failed deletes.
						PostDelete(response);
						if (!snippet.IsError)
						{
							// On success the key and audit values are cleared in both the property
							// and the cached field, so ExistsInDatabase becomes false. Every other
							// column keeps its value, so a later Save inserts them again as a new
							// row with a new key.
							Seq_Num = _seq_Num = 0;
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
				// Any exception is logged and recorded under "Delete", and the object's key and
				// audit values are left as they were.
				LOG.Error(e);
				response.AddResult("Delete", e);
			}
			return response;
		}

		public override string ToString()
		{
			// Always the bare class name, so it does not identify the row; DefaultFriendlyIdentity
			// gives the key.
			return "ECInvoiceH";
		}
		
		//------------------------------------
		// Overrides Equals()
		//------------------------------------
		public override bool Equals(object obj)
		{
			// Two instances are equal when both are ECInvoiceH with the same Seq_Num, whatever
			// their other values. For example, two objects each loaded with Get(42) are equal.
			// Every unsaved object has Seq_Num 0, so all unsaved objects are equal to one another.
			return obj != null && obj is ECInvoiceH && ((ECInvoiceH) obj).Seq_Num == Seq_Num;
		}
		
		//------------------------------------
		// Overrides GetHashCode()
		//------------------------------------
		public override int GetHashCode()
		{
			// Hashes the same key that Equals compares, so equal objects hash alike. The hash
			// changes when Save assigns a key or Delete clears it, so an object added to a
			// hash-based set before either call is not found under its new hash afterwards.
			return Seq_Num.GetHashCode();
		}
	}
}
