/*
 * Maps one row of the CustomerTag table to an object and moves it to and from SQL Server through
 * parameterized commands. Each column has a public property for the current value and a private
 * field for the value as last read, copied or saved. Save's update path sends only the columns
 * whose property differs from its field. Refresh, called after a successful update or insert,
 * re-reads the row through Init so both sides match again. A TagSeqNum of zero marks an unsaved
 * object, which Save inserts before adopting the new identity as its key; any other key makes Save
 * update that row, matched also on LastChangedDateTime. Reads start from BASE_QUERY, whose column
 * order must match the ordinals Init reads. Save, Delete, Refresh and both Get methods log
 * exceptions and report them through their result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Zenlavo.Model.Common.
	/// </summary>
	public partial class CustomerTag : AbstractModel
	{
		/// <summary>
		/// Shared by every instance. Save, Refresh, Delete and both Get methods write caught
		/// exceptions here before turning them into a response entry, false, null or an empty list.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CustomerTag).FullName);

		// Some constants to make code more readable

		/** The database table associated with this object. */
		public static readonly String TABLE = "CustomerTag";

		/** Column name of internal instance variable Cust_Name */
		public static readonly String CN_Cust_Name = "Cust_Name";

		/** Column name of internal instance variable Cust_Addr1 */
		public static readonly String CN_Cust_Addr1 = "Cust_Addr1";

		/** Column name of internal instance variable Cust_Addr2 */
		public static readonly String CN_Cust_Addr2 = "Cust_Addr2";

		/** Column name of internal instance variable City */
		public static readonly String CN_City = "City";

		/** Column name of internal instance variable State */
		public static readonly String CN_State = "State";

		/** Column name of internal instance variable Zip */
		public static readonly String CN_Zip = "Zip";

		/** Column name of internal instance variable Country */
		public static readonly String CN_Country = "Country";

		/** Column name of internal instance variable Ship_Name */
		public static readonly String CN_Ship_Name = "Ship_Name";

		/** Column name of internal instance variable Ship_Addr1 */
		public static readonly String CN_Ship_Addr1 = "Ship_Addr1";

		/** Column name of internal instance variable Ship_Addr2 */
		public static readonly String CN_Ship_Addr2 = "Ship_Addr2";

		/** Column name of internal instance variable Ship_City */
		public static readonly String CN_Ship_City = "Ship_City";

		/** Column name of internal instance variable Ship_State */
		public static readonly String CN_Ship_State = "Ship_State";

		/** Column name of internal instance variable Ship_Zip */
		public static readonly String CN_Ship_Zip = "Ship_Zip";

		/** Column name of internal instance variable Ship_Country */
		public static readonly String CN_Ship_Country = "Ship_Country";

		/** Column name of internal instance variable Ship_Via */
		public static readonly String CN_Ship_Via = "Ship_Via";

		/** Column name of internal instance variable Telephone1 */
		public static readonly String CN_Telephone1 = "Telephone1";

		/** Column name of internal instance variable Telephone2 */
		public static readonly String CN_Telephone2 = "Telephone2";

		/** Column name of internal instance variable Telephone3 */
		public static readonly String CN_Telephone3 = "Telephone3";

		/** Column name of internal instance variable Salesman1 */
		public static readonly String CN_Salesman1 = "Salesman1";

		/** Column name of internal instance variable Salesman2 */
		public static readonly String CN_Salesman2 = "Salesman2";

		/** Column name of internal instance variable Account_ID */
		public static readonly String CN_Account_ID = "Account_ID";

		/** Column name of internal instance variable Tax_ID */
		public static readonly String CN_Tax_ID = "Tax_ID";

		/** Column name of internal instance variable Contact1 */
		public static readonly String CN_Contact1 = "Contact1";

		/** Column name of internal instance variable Contact2 */
		public static readonly String CN_Contact2 = "Contact2";

		/** Column name of internal instance variable Credit_Limit */
		public static readonly String CN_Credit_Limit = "Credit_Limit";

		/** Column name of internal instance variable Cust_Type */
		public static readonly String CN_Cust_Type = "Cust_Type";

		/** Column name of internal instance variable CustomerID */
		public static readonly String CN_CustomerID = "CustomerID";

		/** Column name of internal instance variable Terms */
		public static readonly String CN_Terms = "Terms";

		/** Column name of internal instance variable Change */
		public static readonly String CN_Change = "Change";

		/** Column name of internal instance variable SeqNum */
		public static readonly String CN_SeqNum = "SeqNum";

		/** Column name of internal instance variable RequirePO */
		public static readonly String CN_RequirePO = "RequirePO";

		/** Column name of internal instance variable TermDays */
		public static readonly String CN_TermDays = "TermDays";

		/** Column name of internal instance variable Temp */
		public static readonly String CN_Temp = "Temp";

		/** Column name of internal instance variable Status */
		public static readonly String CN_Status = "Status";

		/** Column name of internal instance variable P_Type */
		public static readonly String CN_P_Type = "P_Type";

		/** Column name of internal instance variable Classification */
		public static readonly String CN_Classification = "Classification";

		/** Column name of internal instance variable Sal_Sold */
		public static readonly String CN_Sal_Sold = "Sal_Sold";

		/** Column name of internal instance variable Bus_Sold */
		public static readonly String CN_Bus_Sold = "Bus_Sold";

		/** Column name of internal instance variable Sal_Ship */
		public static readonly String CN_Sal_Ship = "Sal_Ship";

		/** Column name of internal instance variable Bus_Ship */
		public static readonly String CN_Bus_Ship = "Bus_Ship";

		/** Column name of internal instance variable EMail */
		public static readonly String CN_EMail = "EMail";

		/** Column name of internal instance variable Tele4 */
		public static readonly String CN_Tele4 = "Tele4";

		/** Column name of internal instance variable Extension */
		public static readonly String CN_Extension = "Extension";

		/** Column name of internal instance variable Tele5 */
		public static readonly String CN_Tele5 = "Tele5";

		/** Column name of internal instance variable ReferringMember */
		public static readonly String CN_ReferringMember = "ReferringMember";

		/** Column name of internal instance variable PSMemberNumber */
		public static readonly String CN_PSMemberNumber = "PSMemberNumber";

		/** Column name of internal instance variable RenewalDate */
		public static readonly String CN_RenewalDate = "RenewalDate";

		/** Column name of internal instance variable Source */
		public static readonly String CN_Source = "Source";

		/** Column name of internal instance variable SS_FEIN */
		public static readonly String CN_SS_FEIN = "SS_FEIN";

		/** Column name of internal instance variable DL */
		public static readonly String CN_DL = "DL";

		/** Column name of internal instance variable DL_State */
		public static readonly String CN_DL_State = "DL_State";

		/** Column name of internal instance variable DOB */
		public static readonly String CN_DOB = "DOB";

		/** Column name of internal instance variable TaxType */
		public static readonly String CN_TaxType = "TaxType";

		/** Column name of internal instance variable TaxID */
		public static readonly String CN_TaxID = "TaxID";

		/** Column name of internal instance variable BusCard */
		public static readonly String CN_BusCard = "BusCard";

		/** Column name of internal instance variable AllowMail */
		public static readonly String CN_AllowMail = "AllowMail";

		/** Column name of internal instance variable PriceLevel */
		public static readonly String CN_PriceLevel = "PriceLevel";

		/** Column name of internal instance variable Default_Installer */
		public static readonly String CN_Default_Installer = "Default_Installer";

		/** Column name of internal instance variable DateEntered */
		public static readonly String CN_DateEntered = "DateEntered";

		/** Column name of internal instance variable DateEdited */
		public static readonly String CN_DateEdited = "DateEdited";

		/** Column name of internal instance variable Install_Status */
		public static readonly String CN_Install_Status = "Install_Status";

		/** Column name of internal instance variable Installer */
		public static readonly String CN_Installer = "Installer";

		/** Column name of internal instance variable Service1 */
		public static readonly String CN_Service1 = "Service1";

		/** Column name of internal instance variable Service2 */
		public static readonly String CN_Service2 = "Service2";

		/** Column name of internal instance variable Service3 */
		public static readonly String CN_Service3 = "Service3";

		/** Column name of internal instance variable Service4 */
		public static readonly String CN_Service4 = "Service4";

		/** Column name of internal instance variable Service5 */
		public static readonly String CN_Service5 = "Service5";

		/** Column name of internal instance variable Service6 */
		public static readonly String CN_Service6 = "Service6";

		/** Column name of internal instance variable Service7 */
		public static readonly String CN_Service7 = "Service7";

		/** Column name of internal instance variable Service8 */
		public static readonly String CN_Service8 = "Service8";

		/** Column name of internal instance variable Service9 */
		public static readonly String CN_Service9 = "Service9";

		/** Column name of internal instance variable Service10 */
		public static readonly String CN_Service10 = "Service10";

		/** Column name of internal instance variable MemberSince */
		public static readonly String CN_MemberSince = "MemberSince";

		/** Column name of internal instance variable LastOrderDate */
		public static readonly String CN_LastOrderDate = "LastOrderDate";

		/** Column name of internal instance variable LastDelDate */
		public static readonly String CN_LastDelDate = "LastDelDate";

		/** Column name of internal instance variable User1 */
		public static readonly String CN_User1 = "User1";

		/** Column name of internal instance variable User2 */
		public static readonly String CN_User2 = "User2";

		/** Column name of internal instance variable TagSeqNum */
		public static readonly String CN_TagSeqNum = "TagSeqNum";

		/** Column name of internal instance variable StoreCode */
		public static readonly String CN_StoreCode = "StoreCode";

		/** Column name of internal instance variable InsertedBy */
		public static readonly String CN_InsertedBy = "InsertedBy";

		/** Column name of internal instance variable InsertedDateTime */
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";

		/** Column name of internal instance variable LastChangedBy */
		public static readonly String CN_LastChangedBy = "LastChangedBy";

		/** Column name of internal instance variable LastChangedDateTime */
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		// Pack strings to DB size
		public static readonly int CUST_NAME_SIZE = 80;
		/// <summary>
		/// These sizes match the lengths passed for the string parameters in Save, for example 30
		/// for Cust_Addr1.
		/// </summary>
		public static readonly int CUST_ADDR1_SIZE = 30;
		/// <summary>
		/// Each width pairs with one column's parameter in both the INSERT and the UPDATE branches
		/// of Save, so a change here affects both statements at once.
		/// </summary>
		public static readonly int CUST_ADDR2_SIZE = 30;
		public static readonly int CITY_SIZE = 30;
		public static readonly int STATE_SIZE = 5;
		public static readonly int ZIP_SIZE = 10;
		public static readonly int COUNTRY_SIZE = 20;
		public static readonly int SHIP_NAME_SIZE = 80;
		public static readonly int SHIP_ADDR1_SIZE = 30;
		public static readonly int SHIP_ADDR2_SIZE = 30;
		public static readonly int SHIP_CITY_SIZE = 30;
		public static readonly int SHIP_STATE_SIZE = 5;
		public static readonly int SHIP_ZIP_SIZE = 10;
		public static readonly int SHIP_COUNTRY_SIZE = 20;
		public static readonly int SHIP_VIA_SIZE = 20;
		public static readonly int TELEPHONE1_SIZE = 12;
		public static readonly int TELEPHONE2_SIZE = 12;
		public static readonly int TELEPHONE3_SIZE = 12;
		public static readonly int SALESMAN1_SIZE = 25;
		public static readonly int SALESMAN2_SIZE = 25;
		public static readonly int ACCOUNT_ID_SIZE = 20;
		public static readonly int TAX_ID_SIZE = 20;
		public static readonly int CONTACT1_SIZE = 30;
		public static readonly int CONTACT2_SIZE = 30;
		public static readonly int CUSTOMERID_SIZE = 10;
		public static readonly int TERMS_SIZE = 10;
		public static readonly int P_TYPE_SIZE = 10;
		public static readonly int CLASSIFICATION_SIZE = 20;
		public static readonly int SAL_SOLD_SIZE = 5;
		public static readonly int BUS_SOLD_SIZE = 80;
		public static readonly int SAL_SHIP_SIZE = 5;
		public static readonly int BUS_SHIP_SIZE = 80;
		public static readonly int EMAIL_SIZE = 100;
		public static readonly int TELE4_SIZE = 12;
		public static readonly int EXTENSION_SIZE = 4;
		public static readonly int TELE5_SIZE = 12;
		public static readonly int RENEWALDATE_SIZE = 9;
		public static readonly int SOURCE_SIZE = 20;
		public static readonly int SS_FEIN_SIZE = 11;
		public static readonly int DL_SIZE = 15;
		public static readonly int DL_STATE_SIZE = 5;
		public static readonly int DOB_SIZE = 8;
		/// <summary>
		/// TAXID_SIZE belongs to the TaxID column and TAX_ID_SIZE to the separate Tax_ID column.
		/// Both are 20, and each Save call pairs its parameter with its own constant, so changing
		/// one leaves the other alone.
		/// </summary>
		public static readonly int TAXID_SIZE = 20;
		public static readonly int DATEENTERED_SIZE = 9;
		public static readonly int DATEEDITED_SIZE = 9;
		public static readonly int MEMBERSINCE_SIZE = 8;
		public static readonly int LASTORDERDATE_SIZE = 9;
		public static readonly int LASTDELDATE_SIZE = 9;
		public static readonly int USER1_SIZE = 30;
		public static readonly int USER2_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// ------------------------------
		// Instance members
		// ------------------------------
		private string _cust_Name;
		/// <summary>
		/// These private fields, together with _cust_Name above, hold the column values as last
		/// loaded, copied or saved, while the public auto-properties of the same names hold the
		/// current values. Save's update path compares each property against its field to decide
		/// which columns go into the SET list, and ResetFromCached copies the fields back onto the
		/// properties.
		/// </summary>
		private string _cust_Addr1;
		private string _cust_Addr2;
		private string _city;
		private string _state;
		private string _zip;
		private string _country;
		private string _ship_Name;
		private string _ship_Addr1;
		private string _ship_Addr2;
		private string _ship_City;
		private string _ship_State;
		private string _ship_Zip;
		private string _ship_Country;
		private string _ship_Via;
		private string _telephone1;
		private string _telephone2;
		private string _telephone3;
		private string _salesman1;
		private string _salesman2;
		private string _account_ID;
		private string _tax_ID;
		private string _contact1;
		private string _contact2;
		private double _credit_Limit;
		private int _cust_Type;
		private string _customerID;
		private string _terms;
		private double _change;
		private int _seqNum;
		private bool _requirePO;
		private int _termDays;
		private bool _temp;
		private bool _status;
		private string _p_Type;
		private string _classification;
		private string _sal_Sold;
		private string _bus_Sold;
		private string _sal_Ship;
		private string _bus_Ship;
		private string _eMail;
		private string _tele4;
		private string _extension;
		private string _tele5;
		private int _referringMember;
		private int _pSMemberNumber;
		private Model.Types.Date _renewalDate;
		private string _source;
		private string _sS_FEIN;
		private string _dL;
		private string _dL_State;
		private string _dOB;
		private string _taxType;
		private string _taxID;
		private bool _busCard;
		private bool _allowMail;
		private int _priceLevel;
		private int _default_Installer;
		private Model.Types.Date _dateEntered;
		private Model.Types.Date _dateEdited;
		private string _install_Status;
		private bool _installer;
		private bool _service1;
		private bool _service2;
		private bool _service3;
		private bool _service4;
		private bool _service5;
		private bool _service6;
		private bool _service7;
		private bool _service8;
		private bool _service9;
		private bool _service10;
		private string _memberSince;
		private Model.Types.Date _lastOrderDate;
		private Model.Types.Date _lastDelDate;
		private string _user1;
		private string _user2;
		/// <summary>
		/// Snapshot of the key. The update path never compares it, but ResetFromCached restores
		/// TagSeqNum from it, and Delete zeroes it together with the property.
		/// </summary>
		private int _tagSeqNum;
		private int _storeCode;
		private string _insertedBy;
		/// <summary>
		/// The two audit timestamps are nullable because Init reads them through
		/// SqlHelper.GetNullableDate. A null LastChangedDateTime makes Save's update match the row
		/// with IS NULL instead of by value.
		/// </summary>
		private Nullable<DateTime> _insertedDateTime;
		private string _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;

		/// <summary>
		/// Builds an unsaved object: every string becomes empty, every number zero, every flag
		/// false, and every date or timestamp null. Each value is set on both the property and its
		/// snapshot field, so no column counts as changed. TagSeqNum stays 0, so ExistsInDatabase
		/// is false and the first Save inserts.
		/// </summary>
		public CustomerTag() : base()
		{
			// The chained assignment writes the field first and then the property from the same
			// value. Every constructor and Init use this pattern so that property and snapshot
			// start equal.
			Cust_Name = _cust_Name = "";
			Cust_Addr1 = _cust_Addr1 = "";
			Cust_Addr2 = _cust_Addr2 = "";
			City = _city = "";
			State = _state = "";
			Zip = _zip = "";
			Country = _country = "";
			Ship_Name = _ship_Name = "";
			Ship_Addr1 = _ship_Addr1 = "";
			Ship_Addr2 = _ship_Addr2 = "";
			Ship_City = _ship_City = "";
			Ship_State = _ship_State = "";
			Ship_Zip = _ship_Zip = "";
			Ship_Country = _ship_Country = "";
			Ship_Via = _ship_Via = "";
			Telephone1 = _telephone1 = "";
			Telephone2 = _telephone2 = "";
			Telephone3 = _telephone3 = "";
			Salesman1 = _salesman1 = "";
			Salesman2 = _salesman2 = "";
			Account_ID = _account_ID = "";
			Tax_ID = _tax_ID = "";
			Contact1 = _contact1 = "";
			Contact2 = _contact2 = "";
			Credit_Limit = _credit_Limit = 0.0D;
			Cust_Type = _cust_Type = 0;
			CustomerID = _customerID = "";
			Terms = _terms = "";
			Change = _change = 0.0D;
			SeqNum = _seqNum = 0;
			RequirePO = _requirePO = false;
			TermDays = _termDays = 0;
			Temp = _temp = false;
			Status = _status = false;
			P_Type = _p_Type = "";
			Classification = _classification = "";
			Sal_Sold = _sal_Sold = "";
			Bus_Sold = _bus_Sold = "";
			Sal_Ship = _sal_Ship = "";
			Bus_Ship = _bus_Ship = "";
			EMail = _eMail = "";
			Tele4 = _tele4 = "";
			Extension = _extension = "";
			Tele5 = _tele5 = "";
			ReferringMember = _referringMember = 0;
			PSMemberNumber = _pSMemberNumber = 0;
			// Date columns default to null rather than to a date value. On insert these nulls go
			// straight to SqlHelper.AddWithValue, so how a null date is written is up to that
			// helper.
			RenewalDate = _renewalDate = null;
			Source = _source = "";
			SS_FEIN = _sS_FEIN = "";
			DL = _dL = "";
			DL_State = _dL_State = "";
			DOB = _dOB = "";
			TaxType = _taxType = "";
			TaxID = _taxID = "";
			BusCard = _busCard = false;
			AllowMail = _allowMail = false;
			PriceLevel = _priceLevel = 0;
			Default_Installer = _default_Installer = 0;
			DateEntered = _dateEntered = null;
			DateEdited = _dateEdited = null;
			Install_Status = _install_Status = "";
			Installer = _installer = false;
			Service1 = _service1 = false;
			Service2 = _service2 = false;
			Service3 = _service3 = false;
			Service4 = _service4 = false;
			Service5 = _service5 = false;
			Service6 = _service6 = false;
			Service7 = _service7 = false;
			Service8 = _service8 = false;
			Service9 = _service9 = false;
			Service10 = _service10 = false;
			MemberSince = _memberSince = "";
			LastOrderDate = _lastOrderDate = null;
			LastDelDate = _lastDelDate = null;
			User1 = _user1 = "";
			User2 = _user2 = "";
			// A key of 0 is what ExistsInDatabase treats as not yet stored.
			TagSeqNum = _tagSeqNum = 0;
			StoreCode = _storeCode = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// AddOnInit receives true only from this constructor; every other call in this class
			// passes false. The copy and reader constructors chain here first, so they call
			// AddOnInit twice: first with true, then with false. The copy constructor makes the
			// second call only when its argument is not null.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another object's column values into a new one. Both the property and the snapshot
		/// field are set from the source's current property values, so the copy starts with no
		/// pending changes even if the source had unsaved edits. For example, a source whose
		/// Cust_Name was read as "A" and then set to "B" yields a copy whose property and field are
		/// both "B". With the default clearPrimaryKey of true, TagSeqNum stays 0 and the copy saves
		/// as a new row. Passing false keeps the key, so the copy's Save updates the source's row.
		/// </summary>
		public CustomerTag(CustomerTag customertag, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from the chained constructor in place and skips
			// the second AddOnInit call.
			if (customertag != null)
			{
				Cust_Name = _cust_Name = customertag.Cust_Name;
				Cust_Addr1 = _cust_Addr1 = customertag.Cust_Addr1;
				Cust_Addr2 = _cust_Addr2 = customertag.Cust_Addr2;
				City = _city = customertag.City;
				State = _state = customertag.State;
				Zip = _zip = customertag.Zip;
				Country = _country = customertag.Country;
				Ship_Name = _ship_Name = customertag.Ship_Name;
				Ship_Addr1 = _ship_Addr1 = customertag.Ship_Addr1;
				Ship_Addr2 = _ship_Addr2 = customertag.Ship_Addr2;
				Ship_City = _ship_City = customertag.Ship_City;
				Ship_State = _ship_State = customertag.Ship_State;
				Ship_Zip = _ship_Zip = customertag.Ship_Zip;
				Ship_Country = _ship_Country = customertag.Ship_Country;
				Ship_Via = _ship_Via = customertag.Ship_Via;
				Telephone1 = _telephone1 = customertag.Telephone1;
				Telephone2 = _telephone2 = customertag.Telephone2;
				Telephone3 = _telephone3 = customertag.Telephone3;
				Salesman1 = _salesman1 = customertag.Salesman1;
				Salesman2 = _salesman2 = customertag.Salesman2;
				Account_ID = _account_ID = customertag.Account_ID;
				Tax_ID = _tax_ID = customertag.Tax_ID;
				Contact1 = _contact1 = customertag.Contact1;
				Contact2 = _contact2 = customertag.Contact2;
				Credit_Limit = _credit_Limit = customertag.Credit_Limit;
				Cust_Type = _cust_Type = customertag.Cust_Type;
				CustomerID = _customerID = customertag.CustomerID;
				Terms = _terms = customertag.Terms;
				Change = _change = customertag.Change;
				SeqNum = _seqNum = customertag.SeqNum;
				RequirePO = _requirePO = customertag.RequirePO;
				TermDays = _termDays = customertag.TermDays;
				Temp = _temp = customertag.Temp;
				Status = _status = customertag.Status;
				P_Type = _p_Type = customertag.P_Type;
				Classification = _classification = customertag.Classification;
				Sal_Sold = _sal_Sold = customertag.Sal_Sold;
				Bus_Sold = _bus_Sold = customertag.Bus_Sold;
				Sal_Ship = _sal_Ship = customertag.Sal_Ship;
				Bus_Ship = _bus_Ship = customertag.Bus_Ship;
				EMail = _eMail = customertag.EMail;
				Tele4 = _tele4 = customertag.Tele4;
				Extension = _extension = customertag.Extension;
				Tele5 = _tele5 = customertag.Tele5;
				ReferringMember = _referringMember = customertag.ReferringMember;
				PSMemberNumber = _pSMemberNumber = customertag.PSMemberNumber;
				RenewalDate = _renewalDate = customertag.RenewalDate;
				Source = _source = customertag.Source;
				SS_FEIN = _sS_FEIN = customertag.SS_FEIN;
				DL = _dL = customertag.DL;
				DL_State = _dL_State = customertag.DL_State;
				DOB = _dOB = customertag.DOB;
				TaxType = _taxType = customertag.TaxType;
				TaxID = _taxID = customertag.TaxID;
				BusCard = _busCard = customertag.BusCard;
				AllowMail = _allowMail = customertag.AllowMail;
				PriceLevel = _priceLevel = customertag.PriceLevel;
				Default_Installer = _default_Installer = customertag.Default_Installer;
				DateEntered = _dateEntered = customertag.DateEntered;
				DateEdited = _dateEdited = customertag.DateEdited;
				Install_Status = _install_Status = customertag.Install_Status;
				Installer = _installer = customertag.Installer;
				Service1 = _service1 = customertag.Service1;
				Service2 = _service2 = customertag.Service2;
				Service3 = _service3 = customertag.Service3;
				Service4 = _service4 = customertag.Service4;
				Service5 = _service5 = customertag.Service5;
				Service6 = _service6 = customertag.Service6;
				Service7 = _service7 = customertag.Service7;
				Service8 = _service8 = customertag.Service8;
				Service9 = _service9 = customertag.Service9;
				Service10 = _service10 = customertag.Service10;
				MemberSince = _memberSince = customertag.MemberSince;
				LastOrderDate = _lastOrderDate = customertag.LastOrderDate;
				LastDelDate = _lastDelDate = customertag.LastDelDate;
				User1 = _user1 = customertag.User1;
				User2 = _user2 = customertag.User2;
				// The key is the one column that depends on clearPrimaryKey. StoreCode and the
				// four audit columns after it are copied in either case, so a key-less copy still
				// carries the source's InsertedBy and timestamps until Save refreshes it from the
				// new row.
				if (clearPrimaryKey == false)
				{
					TagSeqNum = _tagSeqNum = customertag.TagSeqNum;
				}
				StoreCode = _storeCode = customertag.StoreCode;
				InsertedBy = _insertedBy = customertag.InsertedBy;
				InsertedDateTime = _insertedDateTime = customertag.InsertedDateTime;
				LastChangedBy = _lastChangedBy = customertag.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = customertag.LastChangedDateTime;
				// Runs after every value, including the key when it is kept, has been copied onto
				// both property and field.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the row the reader is currently positioned on, so the caller must
		/// already have called Read and received true, as both Get methods do. The chained
		/// constructor sets defaults, then Init overwrites every column on property and snapshot
		/// alike. The new object therefore has no pending changes and carries the row's TagSeqNum.
		/// </summary>
		internal CustomerTag(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Copies one result row into both the properties and the snapshot fields by column
		/// ordinal, 0 through 82. It therefore depends on the columns arriving in exactly the order
		/// BASE_QUERY lists them; adding, removing or reordering a column there shifts every
		/// ordinal after it here. Save reaches this method through Refresh after each successful
		/// write, which is what makes the snapshot match the stored row again.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// The typed SqlDataReader getters throw if the column is NULL or of a different SQL
			// type, so each string column read this way must be a non-NULL character column. The
			// text passes through Utilities.EvalStringIgnoreTab before it is stored.
			Cust_Name = _cust_Name = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			Cust_Addr1 = _cust_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Cust_Addr2 = _cust_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Country = _country = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Ship_Name = _ship_Name = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Ship_Addr1 = _ship_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			Ship_Addr2 = _ship_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Ship_City = _ship_City = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Ship_State = _ship_State = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Ship_Zip = _ship_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Ship_Country = _ship_Country = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Ship_Via = _ship_Via = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			Telephone1 = _telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			Telephone2 = _telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			Telephone3 = _telephone3 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			Salesman1 = _salesman1 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			Salesman2 = _salesman2 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			Account_ID = _account_ID = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Tax_ID = _tax_ID = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			Contact1 = _contact1 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Contact2 = _contact2 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			// GetDouble needs a SQL float column, because SqlDataReader does not convert between
			// numeric types. The same holds for GetInt32, which needs an int column such as
			// Cust_Type.
			Credit_Limit = _credit_Limit = rs.GetDouble(24);
			Cust_Type = _cust_Type = rs.GetInt32(25);
			CustomerID = _customerID = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			Terms = _terms = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			Change = _change = rs.GetDouble(28);
			SeqNum = _seqNum = rs.GetInt32(29);
			// Flag columns are read as single bytes with GetByte, which needs a tinyint column.
			// Utilities.ConvertType turns each byte into bool, with false passed as its second
			// argument. Temp, Status, BusCard, AllowMail, Installer and the ten Service flags
			// follow the same pattern.
			RequirePO = _requirePO = Utilities.ConvertType<bool>(rs.GetByte(30), false);
			TermDays = _termDays = rs.GetInt32(31);
			Temp = _temp = Utilities.ConvertType<bool>(rs.GetByte(32), false);
			Status = _status = Utilities.ConvertType<bool>(rs.GetByte(33), false);
			P_Type = _p_Type = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			Classification = _classification = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			Sal_Sold = _sal_Sold = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			Bus_Sold = _bus_Sold = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			Sal_Ship = _sal_Ship = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			Bus_Ship = _bus_Ship = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			EMail = _eMail = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			Tele4 = _tele4 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			Extension = _extension = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			Tele5 = _tele5 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			ReferringMember = _referringMember = rs.GetInt32(44);
			PSMemberNumber = _pSMemberNumber = rs.GetInt32(45);
			// Date columns arrive as strings and are turned into Model.Types.Date by
			// Types.Date.DateFromString. The column must still be non-NULL for GetString to
			// succeed.
			RenewalDate = _renewalDate = Types.Date.DateFromString(rs.GetString(46));
			Source = _source = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			SS_FEIN = _sS_FEIN = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			DL = _dL = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			DL_State = _dL_State = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			DOB = _dOB = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			TaxType = _taxType = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			TaxID = _taxID = Utilities.EvalStringIgnoreTab(rs.GetString(53));
			BusCard = _busCard = Utilities.ConvertType<bool>(rs.GetByte(54), false);
			AllowMail = _allowMail = Utilities.ConvertType<bool>(rs.GetByte(55), false);
			PriceLevel = _priceLevel = rs.GetInt32(56);
			Default_Installer = _default_Installer = rs.GetInt32(57);
			DateEntered = _dateEntered = Types.Date.DateFromString(rs.GetString(58));
			DateEdited = _dateEdited = Types.Date.DateFromString(rs.GetString(59));
			Install_Status = _install_Status = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			Installer = _installer = Utilities.ConvertType<bool>(rs.GetByte(61), false);
			Service1 = _service1 = Utilities.ConvertType<bool>(rs.GetByte(62), false);
			Service2 = _service2 = Utilities.ConvertType<bool>(rs.GetByte(63), false);
			Service3 = _service3 = Utilities.ConvertType<bool>(rs.GetByte(64), false);
			Service4 = _service4 = Utilities.ConvertType<bool>(rs.GetByte(65), false);
			Service5 = _service5 = Utilities.ConvertType<bool>(rs.GetByte(66), false);
			Service6 = _service6 = Utilities.ConvertType<bool>(rs.GetByte(67), false);
			Service7 = _service7 = Utilities.ConvertType<bool>(rs.GetByte(68), false);
			Service8 = _service8 = Utilities.ConvertType<bool>(rs.GetByte(69), false);
			Service9 = _service9 = Utilities.ConvertType<bool>(rs.GetByte(70), false);
			Service10 = _service10 = Utilities.ConvertType<bool>(rs.GetByte(71), false);
			MemberSince = _memberSince = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			LastOrderDate = _lastOrderDate = Types.Date.DateFromString(rs.GetString(73));
			LastDelDate = _lastDelDate = Types.Date.DateFromString(rs.GetString(74));
			User1 = _user1 = Utilities.EvalStringIgnoreTab(rs.GetString(75));
			User2 = _user2 = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			// The key sits at ordinal 77, between User2 and StoreCode, matching its place in
			// BASE_QUERY rather than first in the row.
			TagSeqNum = _tagSeqNum = rs.GetInt32(77);
			StoreCode = _storeCode = rs.GetInt32(78);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(79));
			// Only the two audit timestamps use SqlHelper.GetNullableDate, which takes the reader
			// and ordinal rather than a value read beforehand, and yields a nullable DateTime.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 80);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(81));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 82);
		}

		public void Merge(CustomerTag customertag)
		{
			// A null source changes nothing, but AddOnInit(false) below still runs because it sits
			// outside this check.
			if (customertag != null)
			{
				Cust_Name = customertag.Cust_Name;
				Cust_Addr1 = customertag.Cust_Addr1;
				Cust_Addr2 = customertag.Cust_Addr2;
				City = customertag.City;
				State = customertag.State;
				Zip = customertag.Zip;
				Country = customertag.Country;
				Ship_Name = customertag.Ship_Name;
				Ship_Addr1 = customertag.Ship_Addr1;
				Ship_Addr2 = customertag.Ship_Addr2;
				Ship_City = customertag.Ship_City;
				Ship_State = customertag.Ship_State;
				Ship_Zip = customertag.Ship_Zip;
				Ship_Country = customertag.Ship_Country;
				Ship_Via = customertag.Ship_Via;
				Telephone1 = customertag.Telephone1;
				Telephone2 = customertag.Telephone2;
				Telephone3 = customertag.Telephone3;
				Salesman1 = customertag.Salesman1;
				Salesman2 = customertag.Salesman2;
				Account_ID = customertag.Account_ID;
				Tax_ID = customertag.Tax_ID;
				Contact1 = customertag.Contact1;
				Contact2 = customertag.Contact2;
				Credit_Limit = customertag.Credit_Limit;
				Cust_Type = customertag.Cust_Type;
				CustomerID = customertag.CustomerID;
				Terms = customertag.Terms;
				Change = customertag.Change;
				SeqNum = customertag.SeqNum;
				RequirePO = customertag.RequirePO;
				TermDays = customertag.TermDays;
				Temp = customertag.Temp;
				Status = customertag.Status;
				P_Type = customertag.P_Type;
				Classification = customertag.Classification;
				Sal_Sold = customertag.Sal_Sold;
				Bus_Sold = customertag.Bus_Sold;
				Sal_Ship = customertag.Sal_Ship;
				Bus_Ship = customertag.Bus_Ship;
				EMail = customertag.EMail;
				Tele4 = customertag.Tele4;
				Extension = customertag.Extension;
				Tele5 = customertag.Tele5;
				ReferringMember = customertag.ReferringMember;
				PSMemberNumber = customertag.PSMemberNumber;
				RenewalDate = customertag.RenewalDate;
				Source = customertag.Source;
				SS_FEIN = customertag.SS_FEIN;
				DL = customertag.DL;
				DL_State = customertag.DL_State;
				DOB = customertag.DOB;
				TaxType = customertag.TaxType;
				TaxID = customertag.TaxID;
				BusCard = customertag.BusCard;
				AllowMail = customertag.AllowMail;
				PriceLevel = customertag.PriceLevel;
				Default_Installer = customertag.Default_Installer;
				DateEntered = customertag.DateEntered;
				DateEdited = customertag.DateEdited;
				Install_Status = customertag.Install_Status;
				Installer = customertag.Installer;
				Service1 = customertag.Service1;
				Service2 = customertag.Service2;
				Service3 = customertag.Service3;
				Service4 = customertag.Service4;
				Service5 = customertag.Service5;
				Service6 = customertag.Service6;
				Service7 = customertag.Service7;
				Service8 = customertag.Service8;
				Service9 = customertag.Service9;
				Service10 = customertag.Service10;
				MemberSince = customertag.MemberSince;
				LastOrderDate = customertag.LastOrderDate;
				LastDelDate = customertag.LastDelDate;
				User1 = customertag.User1;
				User2 = customertag.User2;
				// StoreCode and the four audit properties are merged too. Save never writes the
				// audit ones, so their merged values last only until Refresh reads the row again.
				// The LastChangedDateTime taken from the source is what the next UPDATE uses in
				// its WHERE clause.
				StoreCode = customertag.StoreCode;
				InsertedBy = customertag.InsertedBy;
				InsertedDateTime = customertag.InsertedDateTime;
				LastChangedBy = customertag.LastChangedBy;
				LastChangedDateTime = customertag.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Each auto-property holds the current, possibly edited value of its column, while the
		/// matching underscore field keeps the value last loaded or saved. Save's update path
		/// compares the two, and ResetFromCached copies the field back.
		/// </summary>
		public string Cust_Name { get; set; }
		public string Cust_Addr1 { get; set; }
		public string Cust_Addr2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Country { get; set; }
		public string Ship_Name { get; set; }
		public string Ship_Addr1 { get; set; }
		public string Ship_Addr2 { get; set; }
		public string Ship_City { get; set; }
		public string Ship_State { get; set; }
		public string Ship_Zip { get; set; }
		public string Ship_Country { get; set; }
		public string Ship_Via { get; set; }
		public string Telephone1 { get; set; }
		public string Telephone2 { get; set; }
		public string Telephone3 { get; set; }
		public string Salesman1 { get; set; }
		public string Salesman2 { get; set; }
		public string Account_ID { get; set; }
		public string Tax_ID { get; set; }
		public string Contact1 { get; set; }
		public string Contact2 { get; set; }
		public double Credit_Limit { get; set; }
		public int Cust_Type { get; set; }
		public string CustomerID { get; set; }
		public string Terms { get; set; }
		public double Change { get; set; }
		public int SeqNum { get; set; }
		public bool RequirePO { get; set; }
		public int TermDays { get; set; }
		public bool Temp { get; set; }
		public bool Status { get; set; }
		public string P_Type { get; set; }
		public string Classification { get; set; }
		public string Sal_Sold { get; set; }
		public string Bus_Sold { get; set; }
		public string Sal_Ship { get; set; }
		public string Bus_Ship { get; set; }
		public string EMail { get; set; }
		public string Tele4 { get; set; }
		public string Extension { get; set; }
		public string Tele5 { get; set; }
		public int ReferringMember { get; set; }
		public int PSMemberNumber { get; set; }
		public Model.Types.Date RenewalDate { get; set; }
		public string Source { get; set; }
		public string SS_FEIN { get; set; }
		public string DL { get; set; }
		public string DL_State { get; set; }
		public string DOB { get; set; }
		public string TaxType { get; set; }
		public string TaxID { get; set; }
		public bool BusCard { get; set; }
		public bool AllowMail { get; set; }
		public int PriceLevel { get; set; }
		public int Default_Installer { get; set; }
		public Model.Types.Date DateEntered { get; set; }
		public Model.Types.Date DateEdited { get; set; }
		public string Install_Status { get; set; }
		public bool Installer { get; set; }
		public bool Service1 { get; set; }
		public bool Service2 { get; set; }
		public bool Service3 { get; set; }
		public bool Service4 { get; set; }
		public bool Service5 { get; set; }
		public bool Service6 { get; set; }
		public bool Service7 { get; set; }
		public bool Service8 { get; set; }
		public bool Service9 { get; set; }
		public bool Service10 { get; set; }
		public string MemberSince { get; set; }
		public Model.Types.Date LastOrderDate { get; set; }
		public Model.Types.Date LastDelDate { get; set; }
		public string User1 { get; set; }
		public string User2 { get; set; }
		/// <summary>
		/// The key's setter is internal. Within this class it is set by the constructors, Init,
		/// Save after an insert, ResetFromCached and Delete.
		/// </summary>
		public int TagSeqNum { get; internal set; }
		public int StoreCode { get; set; }
		/// <summary>
		/// The audit properties are internal-set as well, and Save sends none of them. Their values
		/// come from Init when the row is read, from copying or merging another object, or from
		/// Delete clearing them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public Nullable<DateTime> InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }

		// --------------------------
		// AbstractModel
		// --------------------------

		public override bool ExistsInDatabase
		{
			// Zero is the only value that counts as not stored. Any nonzero key, including a
			// negative one or one whose row no longer exists, makes Save take the update path.
			get { return (TagSeqNum != 0); }
		}

		public override bool IsInsert
		{
			// Always the opposite of ExistsInDatabase, so it too turns on TagSeqNum being 0.
			get { return !ExistsInDatabase; }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Uses the key as the readable identity, so an unsaved object reports "0".
				return TagSeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			// Returns the table name constant, "CustomerTag".
			get { return TABLE; }
		}

		/// <summary>
		/// Writes the object to the database and returns the collected results instead of throwing.
		/// With a nonzero TagSeqNum it builds an UPDATE of only the changed columns; with 0 it runs
		/// an INSERT of all writable columns and adopts the new identity as the key. In both paths
		/// PreSave runs first and validation runs unless skipValidation is true. No SQL is sent,
		/// and PostSave does not run, when the response already holds an error. On success Refresh
		/// re-reads the row so properties and snapshot fields agree again.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the two paths creates it. The catch block relies on this to
			// tell whether it must build a response itself.
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				// One command object serves the whole save, with parameters added to it as the SQL
				// text grows. The using block disposes it on every path, including after an
				// exception.
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation and receives the response, so anything it
						// records there is already present when IsError is checked below.
						PreSave(response, skipValidation);

						// When skipValidation is true, no validator is created and
						// response.Validation is not assigned here.
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						// An error from PreSave or from validation stops the save here. No SQL
						// runs and PostSave is not called, but the response carrying that error is
						// still returned.
						if (!response.IsError)
						{
							// build dynamic SQL
							bool first = true;
							// first decides whether a comma goes before the next assignment, and
							// hasChanges whether anything will be sent at all. Both start as if no
							// column had changed.
							bool hasChanges = false;
							// Each changed column appends "[Column]=@Column" to this text and adds
							// its parameter, in the fixed order of the checks below. For example,
							// if only City and Zip differ from their snapshots and
							// LastChangedDateTime has a value, the finished text is UPDATE
							// [dbo].[CustomerTag] SET [City]=@City,[Zip]=@Zip WHERE
							// [TagSeqNum]=@TagSeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText = "UPDATE [dbo].[CustomerTag] SET ";
							// A string column counts as changed when its current value differs
							// from the snapshot by ordinal string equality, so changing "a" to "A"
							// is sent. A property set back to its snapshot value before saving is
							// not sent.
							if (Cust_Name != _cust_Name)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
								// The length given to each string parameter is the column width.
								SqlHelper.AddWithValue(cmd, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
								hasChanges = true;
								first = false;
							}
							if (Cust_Addr1 != _cust_Addr1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cust_Addr1]=@Cust_Addr1";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr1", System.Data.SqlDbType.VarChar, CUST_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Addr1));
								hasChanges = true;
								first = false;
							}
							if (Cust_Addr2 != _cust_Addr2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cust_Addr2]=@Cust_Addr2";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr2", System.Data.SqlDbType.VarChar, CUST_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Addr2));
								hasChanges = true;
								first = false;
							}
							if (City != _city)
							{
								cmd.CommandText += (first ? "" : ",") + "[City]=@City";
								SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
								hasChanges = true;
								first = false;
							}
							if (State != _state)
							{
								cmd.CommandText += (first ? "" : ",") + "[State]=@State";
								SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
								hasChanges = true;
								first = false;
							}
							if (Zip != _zip)
							{
								cmd.CommandText += (first ? "" : ",") + "[Zip]=@Zip";
								SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
								hasChanges = true;
								first = false;
							}
							if (Country != _country)
							{
								cmd.CommandText += (first ? "" : ",") + "[Country]=@Country";
								SqlHelper.AddWithValue(cmd, "@Country", System.Data.SqlDbType.VarChar, COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Country));
								hasChanges = true;
								first = false;
							}
							if (Ship_Name != _ship_Name)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Name]=@Ship_Name";
								SqlHelper.AddWithValue(cmd, "@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Name));
								hasChanges = true;
								first = false;
							}
							if (Ship_Addr1 != _ship_Addr1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Addr1]=@Ship_Addr1";
								SqlHelper.AddWithValue(cmd, "@Ship_Addr1", System.Data.SqlDbType.VarChar, SHIP_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Addr1));
								hasChanges = true;
								first = false;
							}
							if (Ship_Addr2 != _ship_Addr2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Addr2]=@Ship_Addr2";
								SqlHelper.AddWithValue(cmd, "@Ship_Addr2", System.Data.SqlDbType.VarChar, SHIP_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Addr2));
								hasChanges = true;
								first = false;
							}
							if (Ship_City != _ship_City)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_City]=@Ship_City";
								SqlHelper.AddWithValue(cmd, "@Ship_City", System.Data.SqlDbType.VarChar, SHIP_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_City));
								hasChanges = true;
								first = false;
							}
							if (Ship_State != _ship_State)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_State]=@Ship_State";
								SqlHelper.AddWithValue(cmd, "@Ship_State", System.Data.SqlDbType.VarChar, SHIP_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_State));
								hasChanges = true;
								first = false;
							}
							if (Ship_Zip != _ship_Zip)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Zip]=@Ship_Zip";
								SqlHelper.AddWithValue(cmd, "@Ship_Zip", System.Data.SqlDbType.VarChar, SHIP_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Zip));
								hasChanges = true;
								first = false;
							}
							if (Ship_Country != _ship_Country)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Country]=@Ship_Country";
								SqlHelper.AddWithValue(cmd, "@Ship_Country", System.Data.SqlDbType.VarChar, SHIP_COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Country));
								hasChanges = true;
								first = false;
							}
							if (Ship_Via != _ship_Via)
							{
								cmd.CommandText += (first ? "" : ",") + "[Ship_Via]=@Ship_Via";
								SqlHelper.AddWithValue(cmd, "@Ship_Via", System.Data.SqlDbType.VarChar, SHIP_VIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Via));
								hasChanges = true;
								first = false;
							}
							if (Telephone1 != _telephone1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Telephone1]=@Telephone1";
								SqlHelper.AddWithValue(cmd, "@Telephone1", System.Data.SqlDbType.VarChar, TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone1));
								hasChanges = true;
								first = false;
							}
							if (Telephone2 != _telephone2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Telephone2]=@Telephone2";
								SqlHelper.AddWithValue(cmd, "@Telephone2", System.Data.SqlDbType.VarChar, TELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone2));
								hasChanges = true;
								first = false;
							}
							if (Telephone3 != _telephone3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Telephone3]=@Telephone3";
								SqlHelper.AddWithValue(cmd, "@Telephone3", System.Data.SqlDbType.VarChar, TELEPHONE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone3));
								hasChanges = true;
								first = false;
							}
							if (Salesman1 != _salesman1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Salesman1]=@Salesman1";
								SqlHelper.AddWithValue(cmd, "@Salesman1", System.Data.SqlDbType.VarChar, SALESMAN1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman1));
								hasChanges = true;
								first = false;
							}
							if (Salesman2 != _salesman2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Salesman2]=@Salesman2";
								SqlHelper.AddWithValue(cmd, "@Salesman2", System.Data.SqlDbType.VarChar, SALESMAN2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman2));
								hasChanges = true;
								first = false;
							}
							if (Account_ID != _account_ID)
							{
								cmd.CommandText += (first ? "" : ",") + "[Account_ID]=@Account_ID";
								SqlHelper.AddWithValue(cmd, "@Account_ID", System.Data.SqlDbType.VarChar, ACCOUNT_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Account_ID));
								hasChanges = true;
								first = false;
							}
							if (Tax_ID != _tax_ID)
							{
								cmd.CommandText += (first ? "" : ",") + "[Tax_ID]=@Tax_ID";
								SqlHelper.AddWithValue(cmd, "@Tax_ID", System.Data.SqlDbType.VarChar, TAX_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tax_ID));
								hasChanges = true;
								first = false;
							}
							if (Contact1 != _contact1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Contact1]=@Contact1";
								SqlHelper.AddWithValue(cmd, "@Contact1", System.Data.SqlDbType.VarChar, CONTACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Contact1));
								hasChanges = true;
								first = false;
							}
							if (Contact2 != _contact2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Contact2]=@Contact2";
								SqlHelper.AddWithValue(cmd, "@Contact2", System.Data.SqlDbType.VarChar, CONTACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Contact2));
								hasChanges = true;
								first = false;
							}
							// Credit_Limit is compared with !=, so even a tiny difference between
							// the two double values puts the column into the UPDATE.
							if (Credit_Limit != _credit_Limit)
							{
								cmd.CommandText += (first ? "" : ",") + "[Credit_Limit]=@Credit_Limit";
								// Numeric, flag and date columns use the AddWithValue overload
								// without a SQL type or size, which leaves the parameter's type to
								// SqlHelper.
								SqlHelper.AddWithValue(cmd, "@Credit_Limit", Credit_Limit);
								hasChanges = true;
								first = false;
							}
							if (Cust_Type != _cust_Type)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cust_Type]=@Cust_Type";
								SqlHelper.AddWithValue(cmd, "@Cust_Type", Cust_Type);
								hasChanges = true;
								first = false;
							}
							if (CustomerID != _customerID)
							{
								cmd.CommandText += (first ? "" : ",") + "[CustomerID]=@CustomerID";
								SqlHelper.AddWithValue(cmd, "@CustomerID", System.Data.SqlDbType.VarChar, CUSTOMERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, CustomerID));
								hasChanges = true;
								first = false;
							}
							if (Terms != _terms)
							{
								cmd.CommandText += (first ? "" : ",") + "[Terms]=@Terms";
								SqlHelper.AddWithValue(cmd, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Terms));
								hasChanges = true;
								first = false;
							}
							if (Change != _change)
							{
								cmd.CommandText += (first ? "" : ",") + "[Change]=@Change";
								SqlHelper.AddWithValue(cmd, "@Change", Change);
								hasChanges = true;
								first = false;
							}
							// SeqNum is handled here like any other int column; the row is chosen
							// by TagSeqNum, not by this value.
							if (SeqNum != _seqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
								SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
								hasChanges = true;
								first = false;
							}
							// Flags are compared as bools, so only a true/false flip is sent. The
							// value Init read as a byte is written back through the bool property.
							if (RequirePO != _requirePO)
							{
								cmd.CommandText += (first ? "" : ",") + "[RequirePO]=@RequirePO";
								SqlHelper.AddWithValue(cmd, "@RequirePO", RequirePO);
								hasChanges = true;
								first = false;
							}
							if (TermDays != _termDays)
							{
								cmd.CommandText += (first ? "" : ",") + "[TermDays]=@TermDays";
								SqlHelper.AddWithValue(cmd, "@TermDays", TermDays);
								hasChanges = true;
								first = false;
							}
							if (Temp != _temp)
							{
								cmd.CommandText += (first ? "" : ",") + "[Temp]=@Temp";
								SqlHelper.AddWithValue(cmd, "@Temp", Temp);
								hasChanges = true;
								first = false;
							}
							if (Status != _status)
							{
								cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", Status);
								hasChanges = true;
								first = false;
							}
							if (P_Type != _p_Type)
							{
								cmd.CommandText += (first ? "" : ",") + "[P_Type]=@P_Type";
								SqlHelper.AddWithValue(cmd, "@P_Type", System.Data.SqlDbType.VarChar, P_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, P_Type));
								hasChanges = true;
								first = false;
							}
							if (Classification != _classification)
							{
								cmd.CommandText += (first ? "" : ",") + "[Classification]=@Classification";
								SqlHelper.AddWithValue(cmd, "@Classification", System.Data.SqlDbType.VarChar, CLASSIFICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Classification));
								hasChanges = true;
								first = false;
							}
							if (Sal_Sold != _sal_Sold)
							{
								cmd.CommandText += (first ? "" : ",") + "[Sal_Sold]=@Sal_Sold";
								SqlHelper.AddWithValue(cmd, "@Sal_Sold", System.Data.SqlDbType.VarChar, SAL_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sal_Sold));
								hasChanges = true;
								first = false;
							}
							if (Bus_Sold != _bus_Sold)
							{
								cmd.CommandText += (first ? "" : ",") + "[Bus_Sold]=@Bus_Sold";
								SqlHelper.AddWithValue(cmd, "@Bus_Sold", System.Data.SqlDbType.VarChar, BUS_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Bus_Sold));
								hasChanges = true;
								first = false;
							}
							if (Sal_Ship != _sal_Ship)
							{
								cmd.CommandText += (first ? "" : ",") + "[Sal_Ship]=@Sal_Ship";
								SqlHelper.AddWithValue(cmd, "@Sal_Ship", System.Data.SqlDbType.VarChar, SAL_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sal_Ship));
								hasChanges = true;
								first = false;
							}
							if (Bus_Ship != _bus_Ship)
							{
								cmd.CommandText += (first ? "" : ",") + "[Bus_Ship]=@Bus_Ship";
								SqlHelper.AddWithValue(cmd, "@Bus_Ship", System.Data.SqlDbType.VarChar, BUS_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Bus_Ship));
								hasChanges = true;
								first = false;
							}
							if (EMail != _eMail)
							{
								cmd.CommandText += (first ? "" : ",") + "[EMail]=@EMail";
								SqlHelper.AddWithValue(cmd, "@EMail", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail));
								hasChanges = true;
								first = false;
							}
							if (Tele4 != _tele4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Tele4]=@Tele4";
								SqlHelper.AddWithValue(cmd, "@Tele4", System.Data.SqlDbType.VarChar, TELE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tele4));
								hasChanges = true;
								first = false;
							}
							if (Extension != _extension)
							{
								cmd.CommandText += (first ? "" : ",") + "[Extension]=@Extension";
								SqlHelper.AddWithValue(cmd, "@Extension", System.Data.SqlDbType.VarChar, EXTENSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Extension));
								hasChanges = true;
								first = false;
							}
							if (Tele5 != _tele5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Tele5]=@Tele5";
								SqlHelper.AddWithValue(cmd, "@Tele5", System.Data.SqlDbType.VarChar, TELE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tele5));
								hasChanges = true;
								first = false;
							}
							if (ReferringMember != _referringMember)
							{
								cmd.CommandText += (first ? "" : ",") + "[ReferringMember]=@ReferringMember";
								SqlHelper.AddWithValue(cmd, "@ReferringMember", ReferringMember);
								hasChanges = true;
								first = false;
							}
							if (PSMemberNumber != _pSMemberNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[PSMemberNumber]=@PSMemberNumber";
								SqlHelper.AddWithValue(cmd, "@PSMemberNumber", PSMemberNumber);
								hasChanges = true;
								first = false;
							}
							// Dates are compared with !=, so whether an unchanged date is resent
							// depends on how Model.Types.Date defines that operator.
							if (RenewalDate != _renewalDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[RenewalDate]=@RenewalDate";
								SqlHelper.AddWithValue(cmd, "@RenewalDate", RenewalDate);
								hasChanges = true;
								first = false;
							}
							if (Source != _source)
							{
								cmd.CommandText += (first ? "" : ",") + "[Source]=@Source";
								SqlHelper.AddWithValue(cmd, "@Source", System.Data.SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Source));
								hasChanges = true;
								first = false;
							}
							if (SS_FEIN != _sS_FEIN)
							{
								cmd.CommandText += (first ? "" : ",") + "[SS_FEIN]=@SS_FEIN";
								SqlHelper.AddWithValue(cmd, "@SS_FEIN", System.Data.SqlDbType.VarChar, SS_FEIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, SS_FEIN));
								hasChanges = true;
								first = false;
							}
							if (DL != _dL)
							{
								cmd.CommandText += (first ? "" : ",") + "[DL]=@DL";
								SqlHelper.AddWithValue(cmd, "@DL", System.Data.SqlDbType.VarChar, DL_SIZE, AbstractBaseModel.EvalSqlString(false, true, DL));
								hasChanges = true;
								first = false;
							}
							if (DL_State != _dL_State)
							{
								cmd.CommandText += (first ? "" : ",") + "[DL_State]=@DL_State";
								SqlHelper.AddWithValue(cmd, "@DL_State", System.Data.SqlDbType.VarChar, DL_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, DL_State));
								hasChanges = true;
								first = false;
							}
							if (DOB != _dOB)
							{
								cmd.CommandText += (first ? "" : ",") + "[DOB]=@DOB";
								SqlHelper.AddWithValue(cmd, "@DOB", System.Data.SqlDbType.VarChar, DOB_SIZE, AbstractBaseModel.EvalSqlString(false, true, DOB));
								hasChanges = true;
								first = false;
							}
							if (TaxType != _taxType)
							{
								cmd.CommandText += (first ? "" : ",") + "[TaxType]=@TaxType";
								// TaxType and Install_Status are bound as Char with a literal
								// length of 1 instead of a size constant, unlike every other
								// string column.
								SqlHelper.AddWithValue(cmd, "@TaxType", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxType));
								hasChanges = true;
								first = false;
							}
							if (TaxID != _taxID)
							{
								cmd.CommandText += (first ? "" : ",") + "[TaxID]=@TaxID";
								SqlHelper.AddWithValue(cmd, "@TaxID", System.Data.SqlDbType.VarChar, TAXID_SIZE, AbstractBaseModel.EvalSqlString(false, true, TaxID));
								hasChanges = true;
								first = false;
							}
							if (BusCard != _busCard)
							{
								cmd.CommandText += (first ? "" : ",") + "[BusCard]=@BusCard";
								SqlHelper.AddWithValue(cmd, "@BusCard", BusCard);
								hasChanges = true;
								first = false;
							}
							if (AllowMail != _allowMail)
							{
								cmd.CommandText += (first ? "" : ",") + "[AllowMail]=@AllowMail";
								SqlHelper.AddWithValue(cmd, "@AllowMail", AllowMail);
								hasChanges = true;
								first = false;
							}
							if (PriceLevel != _priceLevel)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceLevel]=@PriceLevel";
								SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
								hasChanges = true;
								first = false;
							}
							if (Default_Installer != _default_Installer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Default_Installer]=@Default_Installer";
								SqlHelper.AddWithValue(cmd, "@Default_Installer", Default_Installer);
								hasChanges = true;
								first = false;
							}
							// DateEntered and DateEdited are written only from their properties;
							// nothing in Save fills them in.
							if (DateEntered != _dateEntered)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateEntered]=@DateEntered";
								SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
								hasChanges = true;
								first = false;
							}
							if (DateEdited != _dateEdited)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
								hasChanges = true;
								first = false;
							}
							if (Install_Status != _install_Status)
							{
								cmd.CommandText += (first ? "" : ",") + "[Install_Status]=@Install_Status";
								SqlHelper.AddWithValue(cmd, "@Install_Status", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Install_Status));
								hasChanges = true;
								first = false;
							}
							if (Installer != _installer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Installer]=@Installer";
								SqlHelper.AddWithValue(cmd, "@Installer", Installer);
								hasChanges = true;
								first = false;
							}
							if (Service1 != _service1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service1]=@Service1";
								SqlHelper.AddWithValue(cmd, "@Service1", Service1);
								hasChanges = true;
								first = false;
							}
							if (Service2 != _service2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service2]=@Service2";
								SqlHelper.AddWithValue(cmd, "@Service2", Service2);
								hasChanges = true;
								first = false;
							}
							if (Service3 != _service3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service3]=@Service3";
								SqlHelper.AddWithValue(cmd, "@Service3", Service3);
								hasChanges = true;
								first = false;
							}
							if (Service4 != _service4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service4]=@Service4";
								SqlHelper.AddWithValue(cmd, "@Service4", Service4);
								hasChanges = true;
								first = false;
							}
							if (Service5 != _service5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service5]=@Service5";
								SqlHelper.AddWithValue(cmd, "@Service5", Service5);
								hasChanges = true;
								first = false;
							}
							if (Service6 != _service6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service6]=@Service6";
								SqlHelper.AddWithValue(cmd, "@Service6", Service6);
								hasChanges = true;
								first = false;
							}
							if (Service7 != _service7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service7]=@Service7";
								SqlHelper.AddWithValue(cmd, "@Service7", Service7);
								hasChanges = true;
								first = false;
							}
							if (Service8 != _service8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service8]=@Service8";
								SqlHelper.AddWithValue(cmd, "@Service8", Service8);
								hasChanges = true;
								first = false;
							}
							if (Service9 != _service9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service9]=@Service9";
								SqlHelper.AddWithValue(cmd, "@Service9", Service9);
								hasChanges = true;
								first = false;
							}
							if (Service10 != _service10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Service10]=@Service10";
								SqlHelper.AddWithValue(cmd, "@Service10", Service10);
								hasChanges = true;
								first = false;
							}
							if (MemberSince != _memberSince)
							{
								cmd.CommandText += (first ? "" : ",") + "[MemberSince]=@MemberSince";
								SqlHelper.AddWithValue(cmd, "@MemberSince", System.Data.SqlDbType.VarChar, MEMBERSINCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MemberSince));
								hasChanges = true;
								first = false;
							}
							if (LastOrderDate != _lastOrderDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastOrderDate]=@LastOrderDate";
								SqlHelper.AddWithValue(cmd, "@LastOrderDate", LastOrderDate);
								hasChanges = true;
								first = false;
							}
							if (LastDelDate != _lastDelDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastDelDate]=@LastDelDate";
								SqlHelper.AddWithValue(cmd, "@LastDelDate", LastDelDate);
								hasChanges = true;
								first = false;
							}
							if (User1 != _user1)
							{
								cmd.CommandText += (first ? "" : ",") + "[User1]=@User1";
								SqlHelper.AddWithValue(cmd, "@User1", System.Data.SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, User1));
								hasChanges = true;
								first = false;
							}
							if (User2 != _user2)
							{
								cmd.CommandText += (first ? "" : ",") + "[User2]=@User2";
								SqlHelper.AddWithValue(cmd, "@User2", System.Data.SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, User2));
								hasChanges = true;
								first = false;
							}
							// StoreCode is the last column the UPDATE can set. TagSeqNum and the
							// four audit columns are never in the SET list, so changes to those
							// properties are not written by an update.
							if (StoreCode != _storeCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[StoreCode]=@StoreCode";
								SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
								hasChanges = true;
								first = false;
							}
							// finish SQL
							cmd.CommandText += " WHERE [TagSeqNum]=@TagSeqNum ";
							// The row is chosen by the current TagSeqNum property, not by the
							// _tagSeqNum snapshot.
							SqlHelper.AddWithValue(cmd, "@TagSeqNum", TagSeqNum);
							// The WHERE clause also requires the stored LastChangedDateTime to
							// equal the one this object holds. If the row's timestamp changed
							// after this object read it, the UPDATE matches no row. A null
							// timestamp has to be matched with IS NULL because = never matches
							// NULL in SQL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns the statement is never executed and Refresh
							// is skipped, so the snapshot stays as it was and the response gets no
							// "Save" result. PostSave below still runs.
							if (hasChanges == true)
							{
								// The command runs with 1 passed as the second argument. The
								// returned SqlResponse is recorded under "Save" whether it reports
								// an error or not.
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", r);
								if (!r.IsError)
								{
									// Refresh re-reads the row by key, which rewrites every
									// snapshot field, so the columns just sent stop counting as
									// changes. It also brings in the audit values the row now
									// holds. Its boolean result is not used here, so a reload that
									// finds no row leaves the previous snapshot in place.
									Refresh();
								}
							}

							// Receives the same response the caller gets back, both after an
							// update attempt and when nothing had changed.
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// The insert path keeps the update path's order: first the response as an
						// Insert operation, then PreSave, then optional validation with
						// ModelOperation.Insert, and SQL only if no error was recorded.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(response, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// Every column except TagSeqNum and the four audit columns is listed,
							// and each listed column gets a parameter below whether or not it
							// changed. The new row therefore takes all current property values,
							// including defaults such as empty strings and zeros. This statement
							// gives TagSeqNum and the audit columns no values.
							cmd.CommandText = "" +
								"INSERT INTO [dbo].[CustomerTag] " +
								"([Cust_Name],[Cust_Addr1],[Cust_Addr2],[City],[State],[Zip],[Country],[Ship_Name],[Ship_Addr1],[Ship_Addr2],[Ship_City],[Ship_State],[Ship_Zip],[Ship_Country],[Ship_Via],[Telephone1],[Telephone2],[Telephone3],[Salesman1],[Salesman2],[Account_ID],[Tax_ID],[Contact1],[Contact2],[Credit_Limit],[Cust_Type],[CustomerID],[Terms],[Change],[SeqNum],[RequirePO],[TermDays],[Temp],[Status],[P_Type],[Classification],[Sal_Sold],[Bus_Sold],[Sal_Ship],[Bus_Ship],[EMail],[Tele4],[Extension],[Tele5],[ReferringMember],[PSMemberNumber],[RenewalDate],[Source],[SS_FEIN],[DL],[DL_State],[DOB],[TaxType],[TaxID],[BusCard],[AllowMail],[PriceLevel],[Default_Installer],[DateEntered],[DateEdited],[Install_Status],[Installer],[Service1],[Service2],[Service3],[Service4],[Service5],[Service6],[Service7],[Service8],[Service9],[Service10],[MemberSince],[LastOrderDate],[LastDelDate],[User1],[User2],[StoreCode]) " +
								"VALUES (@Cust_Name,@Cust_Addr1,@Cust_Addr2,@City,@State,@Zip,@Country,@Ship_Name,@Ship_Addr1,@Ship_Addr2,@Ship_City,@Ship_State,@Ship_Zip,@Ship_Country,@Ship_Via,@Telephone1,@Telephone2,@Telephone3,@Salesman1,@Salesman2,@Account_ID,@Tax_ID,@Contact1,@Contact2,@Credit_Limit,@Cust_Type,@CustomerID,@Terms,@Change,@SeqNum,@RequirePO,@TermDays,@Temp,@Status,@P_Type,@Classification,@Sal_Sold,@Bus_Sold,@Sal_Ship,@Bus_Ship,@EMail,@Tele4,@Extension,@Tele5,@ReferringMember,@PSMemberNumber,@RenewalDate,@Source,@SS_FEIN,@DL,@DL_State,@DOB,@TaxType,@TaxID,@BusCard,@AllowMail,@PriceLevel,@Default_Installer,@DateEntered,@DateEdited,@Install_Status,@Installer,@Service1,@Service2,@Service3,@Service4,@Service5,@Service6,@Service7,@Service8,@Service9,@Service10,@MemberSince,@LastOrderDate,@LastDelDate,@User1,@User2,@StoreCode)";

							// The string parameters use the same sizes as in the update path.
							// Their order here need not follow the column list, since SqlCommand
							// binds parameters by name.
							SqlHelper.AddWithValue(cmd, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
							SqlHelper.AddWithValue(cmd, "@Cust_Addr1", System.Data.SqlDbType.VarChar, CUST_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Addr1));
							SqlHelper.AddWithValue(cmd, "@Cust_Addr2", System.Data.SqlDbType.VarChar, CUST_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Addr2));
							SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
							SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
							SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
							SqlHelper.AddWithValue(cmd, "@Country", System.Data.SqlDbType.VarChar, COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Country));
							SqlHelper.AddWithValue(cmd, "@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Name));
							SqlHelper.AddWithValue(cmd, "@Ship_Addr1", System.Data.SqlDbType.VarChar, SHIP_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Addr1));
							SqlHelper.AddWithValue(cmd, "@Ship_Addr2", System.Data.SqlDbType.VarChar, SHIP_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Addr2));
							SqlHelper.AddWithValue(cmd, "@Ship_City", System.Data.SqlDbType.VarChar, SHIP_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_City));
							SqlHelper.AddWithValue(cmd, "@Ship_State", System.Data.SqlDbType.VarChar, SHIP_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_State));
							SqlHelper.AddWithValue(cmd, "@Ship_Zip", System.Data.SqlDbType.VarChar, SHIP_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Zip));
							SqlHelper.AddWithValue(cmd, "@Ship_Country", System.Data.SqlDbType.VarChar, SHIP_COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Country));
							SqlHelper.AddWithValue(cmd, "@Ship_Via", System.Data.SqlDbType.VarChar, SHIP_VIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Ship_Via));
							SqlHelper.AddWithValue(cmd, "@Telephone1", System.Data.SqlDbType.VarChar, TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone1));
							SqlHelper.AddWithValue(cmd, "@Telephone2", System.Data.SqlDbType.VarChar, TELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone2));
							SqlHelper.AddWithValue(cmd, "@Telephone3", System.Data.SqlDbType.VarChar, TELEPHONE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone3));
							SqlHelper.AddWithValue(cmd, "@Salesman1", System.Data.SqlDbType.VarChar, SALESMAN1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman1));
							SqlHelper.AddWithValue(cmd, "@Salesman2", System.Data.SqlDbType.VarChar, SALESMAN2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Salesman2));
							SqlHelper.AddWithValue(cmd, "@Account_ID", System.Data.SqlDbType.VarChar, ACCOUNT_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Account_ID));
							SqlHelper.AddWithValue(cmd, "@Tax_ID", System.Data.SqlDbType.VarChar, TAX_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tax_ID));
							SqlHelper.AddWithValue(cmd, "@Contact1", System.Data.SqlDbType.VarChar, CONTACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Contact1));
							SqlHelper.AddWithValue(cmd, "@Contact2", System.Data.SqlDbType.VarChar, CONTACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Contact2));
							SqlHelper.AddWithValue(cmd, "@Credit_Limit", Credit_Limit);
							SqlHelper.AddWithValue(cmd, "@Cust_Type", Cust_Type);
							SqlHelper.AddWithValue(cmd, "@CustomerID", System.Data.SqlDbType.VarChar, CUSTOMERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, CustomerID));
							SqlHelper.AddWithValue(cmd, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Terms));
							SqlHelper.AddWithValue(cmd, "@Change", Change);
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlHelper.AddWithValue(cmd, "@RequirePO", RequirePO);
							SqlHelper.AddWithValue(cmd, "@TermDays", TermDays);
							SqlHelper.AddWithValue(cmd, "@Temp", Temp);
							SqlHelper.AddWithValue(cmd, "@Status", Status);
							SqlHelper.AddWithValue(cmd, "@P_Type", System.Data.SqlDbType.VarChar, P_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, P_Type));
							SqlHelper.AddWithValue(cmd, "@Classification", System.Data.SqlDbType.VarChar, CLASSIFICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Classification));
							SqlHelper.AddWithValue(cmd, "@Sal_Sold", System.Data.SqlDbType.VarChar, SAL_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sal_Sold));
							SqlHelper.AddWithValue(cmd, "@Bus_Sold", System.Data.SqlDbType.VarChar, BUS_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Bus_Sold));
							SqlHelper.AddWithValue(cmd, "@Sal_Ship", System.Data.SqlDbType.VarChar, SAL_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sal_Ship));
							SqlHelper.AddWithValue(cmd, "@Bus_Ship", System.Data.SqlDbType.VarChar, BUS_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Bus_Ship));
							SqlHelper.AddWithValue(cmd, "@EMail", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail));
							SqlHelper.AddWithValue(cmd, "@Tele4", System.Data.SqlDbType.VarChar, TELE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tele4));
							SqlHelper.AddWithValue(cmd, "@Extension", System.Data.SqlDbType.VarChar, EXTENSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Extension));
							SqlHelper.AddWithValue(cmd, "@Tele5", System.Data.SqlDbType.VarChar, TELE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Tele5));
							SqlHelper.AddWithValue(cmd, "@ReferringMember", ReferringMember);
							SqlHelper.AddWithValue(cmd, "@PSMemberNumber", PSMemberNumber);
							SqlHelper.AddWithValue(cmd, "@RenewalDate", RenewalDate);
							SqlHelper.AddWithValue(cmd, "@Source", System.Data.SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Source));
							SqlHelper.AddWithValue(cmd, "@SS_FEIN", System.Data.SqlDbType.VarChar, SS_FEIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, SS_FEIN));
							SqlHelper.AddWithValue(cmd, "@DL", System.Data.SqlDbType.VarChar, DL_SIZE, AbstractBaseModel.EvalSqlString(false, true, DL));
							SqlHelper.AddWithValue(cmd, "@DL_State", System.Data.SqlDbType.VarChar, DL_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, DL_State));
							SqlHelper.AddWithValue(cmd, "@DOB", System.Data.SqlDbType.VarChar, DOB_SIZE, AbstractBaseModel.EvalSqlString(false, true, DOB));
							SqlHelper.AddWithValue(cmd, "@TaxType", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxType));
							SqlHelper.AddWithValue(cmd, "@TaxID", System.Data.SqlDbType.VarChar, TAXID_SIZE, AbstractBaseModel.EvalSqlString(false, true, TaxID));
							SqlHelper.AddWithValue(cmd, "@BusCard", BusCard);
							SqlHelper.AddWithValue(cmd, "@AllowMail", AllowMail);
							SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
							SqlHelper.AddWithValue(cmd, "@Default_Installer", Default_Installer);
							SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
							SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(cmd, "@Install_Status", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Install_Status));
							SqlHelper.AddWithValue(cmd, "@Installer", Installer);
							SqlHelper.AddWithValue(cmd, "@Service1", Service1);
							SqlHelper.AddWithValue(cmd, "@Service2", Service2);
							SqlHelper.AddWithValue(cmd, "@Service3", Service3);
							SqlHelper.AddWithValue(cmd, "@Service4", Service4);
							SqlHelper.AddWithValue(cmd, "@Service5", Service5);
							SqlHelper.AddWithValue(cmd, "@Service6", Service6);
							SqlHelper.AddWithValue(cmd, "@Service7", Service7);
							SqlHelper.AddWithValue(cmd, "@Service8", Service8);
							SqlHelper.AddWithValue(cmd, "@Service9", Service9);
							SqlHelper.AddWithValue(cmd, "@Service10", Service10);
							SqlHelper.AddWithValue(cmd, "@MemberSince", System.Data.SqlDbType.VarChar, MEMBERSINCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MemberSince));
							SqlHelper.AddWithValue(cmd, "@LastOrderDate", LastOrderDate);
							SqlHelper.AddWithValue(cmd, "@LastDelDate", LastDelDate);
							SqlHelper.AddWithValue(cmd, "@User1", System.Data.SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, User1));
							SqlHelper.AddWithValue(cmd, "@User2", System.Data.SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, User2));
							SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);

							// r.Identity is taken as the new key when the insert succeeds. The
							// response records the result whether it succeeded or not.
							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", r);
							if (!r.IsError)
							{
								// The key must be set before Refresh, because Refresh selects the
								// row by TagSeqNum and would otherwise look for key 0. Once the
								// key is set, ExistsInDatabase turns true and the next Save takes
								// the update path.
								this.TagSeqNum = r.Identity;
								// Reloading replaces the snapshot with the stored row, so nothing
								// counts as changed afterwards. It also fills in the audit
								// properties this statement did not write.
								Refresh();
							}

							// If the insert failed, TagSeqNum stays 0, so calling Save again tries
							// another insert. PostSave runs either way.
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception x)
			{
				// Any exception raised between creating the command and PostSave ends up here; it
				// is logged and never rethrown.
				LOG.Error(x);
				if (response == null)
				{
					// A response already exists unless the failure came before either path created
					// one. In that case the operation is chosen from the key at this moment:
					// Update for a nonzero TagSeqNum, Insert for 0.
					response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", x);
			}
			// Never null: either a path built the response or the catch block did.
			return response;
		}
		/// <summary>
		/// Reloads this object's row by TagSeqNum and overwrites every property and snapshot field
		/// through Init, discarding any unsaved edits. It returns true only when a row was found.
		/// When no row comes back, the object is left untouched and the result is false; an
		/// exception is logged and also gives false.
		/// </summary>
		public override bool Refresh()
		{
			var result = false;
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space after its FROM clause, so the WHERE text can be
					// appended directly. The column order it selects is what Init's ordinals rely
					// on.
					cmd.CommandText = "" + 
						BASE_QUERY + 
						"WHERE [TagSeqNum]=@TagSeqNum";
					SqlHelper.AddWithValue(cmd, "@TagSeqNum", TagSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row returned is used.
						if (rs.Read())
						{
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				// An exception partway through Init can leave some columns reloaded and others
				// not; false is returned in that case too.
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns CustomerTag or null;
		/// </summary>
		/// <returns></returns>
		public static CustomerTag Get(int TagSeqNum)
		{
			// A row that is not found and a query that fails both come back as null, so the caller
			// cannot tell them apart; the failure shows only in the log.
			var result = default(CustomerTag);
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = "" + 
						BASE_QUERY + 
						"WHERE [TagSeqNum]=@TagSeqNum";
					SqlHelper.AddWithValue(cmd, "@TagSeqNum", TagSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor chains to the default constructor, runs Init
							// and then AddOnInit(false), so the returned object has no pending
							// changes.
							result = new CustomerTag(rs);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns a List&lt;CustomerTag&gt; never null;
		/// </summary>
		/// <returns></returns>
		public static List<CustomerTag> Get(List<int> TagSeqNum)
		{
			// The list starts empty, so a query that returns no rows yields an empty list rather
			// than null.
			var result = new List<CustomerTag>();
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = "" + 
						BASE_QUERY + 
						"WHERE ";
					// SqlHelper.AddSqlInClause completes the text after "WHERE " with a condition
					// on [TagSeqNum], naming its parameters from "@Param". With no ORDER BY, rows
					// come back in whatever order the database returns them, not the order of the
					// list, and a key that has no row is simply absent from the result.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[TagSeqNum]", TagSeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new CustomerTag(rs));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				// On failure any rows already added are dropped and a fresh empty list is
				// returned, so the caller never receives partial results.
				result = new List<CustomerTag>();
			}
			return result;
		}
		/// <summary>
		/// Undoes unsaved edits by copying every snapshot field back onto its property, including
		/// TagSeqNum and the audit values, without touching the database. After a Merge it restores
		/// the values from before the merge. After Delete the key and audit fields stay cleared,
		/// because Delete zeroed their snapshots too.
		/// </summary>
		public void ResetFromCached()
		{
			Cust_Name = _cust_Name;
			Cust_Addr1 = _cust_Addr1;
			Cust_Addr2 = _cust_Addr2;
			City = _city;
			State = _state;
			Zip = _zip;
			Country = _country;
			Ship_Name = _ship_Name;
			Ship_Addr1 = _ship_Addr1;
			Ship_Addr2 = _ship_Addr2;
			Ship_City = _ship_City;
			Ship_State = _ship_State;
			Ship_Zip = _ship_Zip;
			Ship_Country = _ship_Country;
			Ship_Via = _ship_Via;
			Telephone1 = _telephone1;
			Telephone2 = _telephone2;
			Telephone3 = _telephone3;
			Salesman1 = _salesman1;
			Salesman2 = _salesman2;
			Account_ID = _account_ID;
			Tax_ID = _tax_ID;
			Contact1 = _contact1;
			Contact2 = _contact2;
			Credit_Limit = _credit_Limit;
			Cust_Type = _cust_Type;
			CustomerID = _customerID;
			Terms = _terms;
			Change = _change;
			SeqNum = _seqNum;
			RequirePO = _requirePO;
			TermDays = _termDays;
			Temp = _temp;
			Status = _status;
			P_Type = _p_Type;
			Classification = _classification;
			Sal_Sold = _sal_Sold;
			Bus_Sold = _bus_Sold;
			Sal_Ship = _sal_Ship;
			Bus_Ship = _bus_Ship;
			EMail = _eMail;
			Tele4 = _tele4;
			Extension = _extension;
			Tele5 = _tele5;
			ReferringMember = _referringMember;
			PSMemberNumber = _pSMemberNumber;
			RenewalDate = _renewalDate;
			Source = _source;
			SS_FEIN = _sS_FEIN;
			DL = _dL;
			DL_State = _dL_State;
			DOB = _dOB;
			TaxType = _taxType;
			TaxID = _taxID;
			BusCard = _busCard;
			AllowMail = _allowMail;
			PriceLevel = _priceLevel;
			Default_Installer = _default_Installer;
			DateEntered = _dateEntered;
			DateEdited = _dateEdited;
			Install_Status = _install_Status;
			Installer = _installer;
			Service1 = _service1;
			Service2 = _service2;
			Service3 = _service3;
			Service4 = _service4;
			Service5 = _service5;
			Service6 = _service6;
			Service7 = _service7;
			Service8 = _service8;
			Service9 = _service9;
			Service10 = _service10;
			MemberSince = _memberSince;
			LastOrderDate = _lastOrderDate;
			LastDelDate = _lastDelDate;
			User1 = _user1;
			User2 = _user2;
			// Restoring the key from its snapshot keeps a copy made with clearPrimaryKey false
			// tied to its row, because that copy's _tagSeqNum was set along with the property.
			TagSeqNum = _tagSeqNum;
			StoreCode = _storeCode;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row with this object's key and reports the outcome in the returned response.
		/// The response is created up front, so the catch block never has to build one. Validation
		/// with ModelOperation.Delete runs unless skipValidation is true, and a validation error
		/// prevents the DELETE.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					// When skipValidation is true, no validator is created and the DELETE runs
					// without any check.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						// The row is matched by key alone, with no LastChangedDateTime condition
						// as in the update path.
						cmd.CommandText = "DELETE FROM [dbo].[CustomerTag] WHERE [TagSeqNum]=@TagSeqNum";
						SqlHelper.AddWithValue(cmd, "@TagSeqNum", TagSeqNum);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", r);
						// PostDelete receives the response right after the result is added and
						// before the success check, so it runs whether or not the DELETE
						// succeeded.
						PostDelete(response);
						if (!r.IsError)
						{
							// On success the key and audit values are cleared on both property and
							// snapshot, while every other column keeps its value. The object then
							// counts as unsaved, so calling Save afterwards inserts a new row with
							// those same values under a new key.
							TagSeqNum = _tagSeqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				// The exception is logged and recorded under "Delete". The key and audit fields
				// keep their values in that case.
				response.AddResult("Delete", x);
			}
			return response;
		}

		public override string ToString()
		{
			// Returns only the type name, with no key or column values.
			return "CustomerTag";
		}
		public override bool Equals(object obj)
		{
			// Two objects are equal when both are CustomerTag instances with the same TagSeqNum,
			// whatever their other values. Two unsaved objects, each with key 0, therefore compare
			// equal. Null or an object of another type never does.
			return (obj == null ? false : (obj is CustomerTag ? ((CustomerTag)obj).TagSeqNum == this.TagSeqNum : false));
		}

		public override int GetHashCode()
		{
			// Hashes only the key, so it agrees with Equals. Save sets the key on insert and
			// Delete resets it to 0, so an object's hash code changes at those points.
			return TagSeqNum.GetHashCode();
		}
	}
}
