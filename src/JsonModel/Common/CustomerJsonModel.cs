/*
 * Converts customer records between the Customer domain model and a flat Json.NET shape with one
 * property per Customer field. Outbound, the Customer constructor or the static ToJsonModel copies
 * each field across, passing the five telephone fields through JsonHelper.TelephoneToJson.
 * Inbound, Json.NET builds an instance through the private constructor, and GenerateModel copies
 * every property back onto the stored Customer for SeqNum, or onto a new one, undoing the
 * telephone step with TelephoneFromJson. The field lists in the private constructor, the Customer
 * constructor, the property declarations and GenerateModel must be kept in step, or a field is
 * silently dropped in one direction. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// Marks the class for Json.NET; each property below also carries JsonProperty, and only those
	/// properties take part in serialization, not the methods.
	/// </summary>
	[JsonObject]
	public class CustomerJsonModel
	{
		/// <summary>
		/// Json.NET calls this private constructor when deserializing and then sets only the
		/// properties present in the incoming JSON. Any property the JSON omits keeps the default
		/// assigned here: empty string for text, zero for numbers, false for flags and null for
		/// dates. An explicit JSON null still replaces a string default with null. The Customer
		/// constructor chains here too, so a null customer ends up with exactly these defaults.
		/// </summary>
		[JsonConstructor]
		private CustomerJsonModel()
		{
			SeqNum = 0;
			Cust_Name = "";
			Cust_Addr1 = "";
			Cust_Addr2 = "";
			City = "";
			State = "";
			Zip = "";
			Country = "";
			Ship_Name = "";
			Ship_Addr1 = "";
			Ship_Addr2 = "";
			Ship_City = "";
			Ship_State = "";
			Ship_Zip = "";
			Ship_Country = "";
			Ship_Via = "";
			Telephone1 = "";
			Telephone2 = "";
			Telephone3 = "";
			Salesman1 = "";
			Salesman2 = "";
			Account_ID = "";
			Tax_ID = "";
			Contact1 = "";
			Contact2 = "";
			Credit_Limit = 0;
			Cust_Type = 0;
			CustomerID = "";
			Terms = "";
			Change = 0;
			RequirePO = false;
			TermDays = 0;
			Temp = false;
			Status = false;
			P_Type = "";
			Classification = "";
			Sal_Sold = "";
			Bus_Sold = "";
			Sal_Ship = "";
			Bus_Ship = "";
			EMail = "";
			Tele4 = "";
			Extension = "";
			Tele5 = "";
			ReferringMember = 0;
			PSMemberNumber = 0;
			// Date fields start as null rather than an empty value, so a body that omits them
			// reaches GenerateModel with null dates.
			RenewalDate = null;
			Source = "";
			SS_FEIN = "";
			DL = "";
			DL_State = "";
			DOB = null;
			TaxType = "";
			TaxID = "";
			BusCard = false;
			AllowMail = false;
			PriceLevel = 0;
			Default_Installer = 0;
			DateEntered = null;
			DateEdited = null;
			Install_Status = "";
			Installer = false;
			Service1 = false;
			Service2 = false;
			Service3 = false;
			Service4 = false;
			Service5 = false;
			Service6 = false;
			Service7 = false;
			Service8 = false;
			Service9 = false;
			Service10 = false;
			MemberSince = null;
			LastOrderDate = null;
			LastDelDate = null;
			TaxExpireDate = null;
			RenewalAmt = 0;
			ExportSoldBus = "";
			ExportShipBus = "";
			RecurSeqNum = 0;
			ReferralCalc = "";
			User1 = "";
			User2 = "";
			StoreCode = 0;
			CMRecord = false;
			CMProspect = 0;
			CMSource = "";
			CMLocationID = 0;
			Gender = "";
			AgeGroup = "";
			MaritalStatus = "";
			Children = 0;
			Profession = "";
			AdSourceID = 0;
			PromoID = 0;
			LostReason = "";
			CMCreatedBy = "";
			CMEditedBy = "";
			CMViewingRights = 0;
			Affiliation = "";
			ProspectOutlook = 0;
			YearlyVolume = 0;
			InsertedBy = "";
			// The two audit timestamps default to null just like the Date fields, although they
			// are DateTime? values.
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			CommSplitPerc = 0;
			Owner = 0;
			InheritMainSoldTo = false;
			OwnerID = 0;
			MemberClientCredit = false;
			LMSID = "";
			NoBatchInvoice = false;
			EDIExportType = 0;
			StatementEMail = "";
			MaterialsEmail = "";
			AllowCalls = false;
			CreditHold = false;
			HoldTypeSeqNum = 0;
			CertType = "";
		}

		/// <summary>
		/// Copies a Customer into the JSON shape. A null customer is not an error: the chained
		/// constructor has already set every default, so the result serializes with SeqNum 0 and
		/// empty or false fields.
		/// </summary>
		public CustomerJsonModel(Customer customer) : this()
		{
			if (customer != null)
			{
				SeqNum = customer.SeqNum;
				Cust_Name = customer.Cust_Name;
				Cust_Addr1 = customer.Cust_Addr1;
				Cust_Addr2 = customer.Cust_Addr2;
				City = customer.City;
				State = customer.State;
				Zip = customer.Zip;
				Country = customer.Country;
				Ship_Name = customer.Ship_Name;
				Ship_Addr1 = customer.Ship_Addr1;
				Ship_Addr2 = customer.Ship_Addr2;
				Ship_City = customer.Ship_City;
				Ship_State = customer.Ship_State;
				Ship_Zip = customer.Ship_Zip;
				Ship_Country = customer.Ship_Country;
				Ship_Via = customer.Ship_Via;
				// Telephone values go through JsonHelper.TelephoneToJson instead of a plain copy;
				// GenerateModel applies TelephoneFromJson to the same five fields, so a telephone
				// field added here needs the matching inverse call there.
				Telephone1 = JsonHelper.TelephoneToJson(customer.Telephone1);
				Telephone2 = JsonHelper.TelephoneToJson(customer.Telephone2);
				Telephone3 = JsonHelper.TelephoneToJson(customer.Telephone3);
				Salesman1 = customer.Salesman1;
				Salesman2 = customer.Salesman2;
				Account_ID = customer.Account_ID;
				Tax_ID = customer.Tax_ID;
				Contact1 = customer.Contact1;
				Contact2 = customer.Contact2;
				Credit_Limit = customer.Credit_Limit;
				Cust_Type = customer.Cust_Type;
				CustomerID = customer.CustomerID;
				Terms = customer.Terms;
				Change = customer.Change;
				RequirePO = customer.RequirePO;
				TermDays = customer.TermDays;
				Temp = customer.Temp;
				Status = customer.Status;
				P_Type = customer.P_Type;
				Classification = customer.Classification;
				Sal_Sold = customer.Sal_Sold;
				Bus_Sold = customer.Bus_Sold;
				Sal_Ship = customer.Sal_Ship;
				Bus_Ship = customer.Bus_Ship;
				EMail = customer.EMail;
				// Tele4 and Tele5 get the same conversion as Telephone1 to Telephone3, while
				// Extension between them is copied unchanged.
				Tele4 = JsonHelper.TelephoneToJson(customer.Tele4);
				Extension = customer.Extension;
				Tele5 = JsonHelper.TelephoneToJson(customer.Tele5);
				ReferringMember = customer.ReferringMember;
				PSMemberNumber = customer.PSMemberNumber;
				RenewalDate = customer.RenewalDate;
				Source = customer.Source;
				SS_FEIN = customer.SS_FEIN;
				DL = customer.DL;
				DL_State = customer.DL_State;
				DOB = customer.DOB;
				TaxType = customer.TaxType;
				TaxID = customer.TaxID;
				BusCard = customer.BusCard;
				AllowMail = customer.AllowMail;
				PriceLevel = customer.PriceLevel;
				Default_Installer = customer.Default_Installer;
				DateEntered = customer.DateEntered;
				DateEdited = customer.DateEdited;
				Install_Status = customer.Install_Status;
				Installer = customer.Installer;
				Service1 = customer.Service1;
				Service2 = customer.Service2;
				Service3 = customer.Service3;
				Service4 = customer.Service4;
				Service5 = customer.Service5;
				Service6 = customer.Service6;
				Service7 = customer.Service7;
				Service8 = customer.Service8;
				Service9 = customer.Service9;
				Service10 = customer.Service10;
				MemberSince = customer.MemberSince;
				LastOrderDate = customer.LastOrderDate;
				LastDelDate = customer.LastDelDate;
				TaxExpireDate = customer.TaxExpireDate;
				RenewalAmt = customer.RenewalAmt;
				ExportSoldBus = customer.ExportSoldBus;
				ExportShipBus = customer.ExportShipBus;
				RecurSeqNum = customer.RecurSeqNum;
				ReferralCalc = customer.ReferralCalc;
				User1 = customer.User1;
				User2 = customer.User2;
				StoreCode = customer.StoreCode;
				CMRecord = customer.CMRecord;
				CMProspect = customer.CMProspect;
				CMSource = customer.CMSource;
				CMLocationID = customer.CMLocationID;
				Gender = customer.Gender;
				AgeGroup = customer.AgeGroup;
				MaritalStatus = customer.MaritalStatus;
				Children = customer.Children;
				Profession = customer.Profession;
				AdSourceID = customer.AdSourceID;
				PromoID = customer.PromoID;
				LostReason = customer.LostReason;
				CMCreatedBy = customer.CMCreatedBy;
				CMEditedBy = customer.CMEditedBy;
				CMViewingRights = customer.CMViewingRights;
				Affiliation = customer.Affiliation;
				ProspectOutlook = customer.ProspectOutlook;
				YearlyVolume = customer.YearlyVolume;
				InsertedBy = customer.InsertedBy;
				InsertedDateTime = customer.InsertedDateTime;
				LastChangedBy = customer.LastChangedBy;
				LastChangedDateTime = customer.LastChangedDateTime;
				CommSplitPerc = customer.CommSplitPerc;
				Owner = customer.Owner;
				InheritMainSoldTo = customer.InheritMainSoldTo;
				OwnerID = customer.OwnerID;
				MemberClientCredit = customer.MemberClientCredit;
				LMSID = customer.LMSID;
				NoBatchInvoice = customer.NoBatchInvoice;
				EDIExportType = customer.EDIExportType;
				StatementEMail = customer.StatementEMail;
				MaterialsEmail = customer.MaterialsEmail;
				AllowCalls = customer.AllowCalls;
				CreditHold = customer.CreditHold;
				HoldTypeSeqNum = customer.HoldTypeSeqNum;
				CertType = customer.CertType;
			}
		}

		/// <summary>
		/// Identity key for this model: Equals, GetHashCode and the Customer.Get lookup in
		/// GenerateModel all use it, and it stays 0 when the JSON omits it.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Cust_Name { get; set; }

		[JsonProperty]
		public string Cust_Addr1 { get; set; }

		[JsonProperty]
		public string Cust_Addr2 { get; set; }

		[JsonProperty]
		public string City { get; set; }

		[JsonProperty]
		public string State { get; set; }

		[JsonProperty]
		public string Zip { get; set; }

		[JsonProperty]
		public string Country { get; set; }

		[JsonProperty]
		public string Ship_Name { get; set; }

		[JsonProperty]
		public string Ship_Addr1 { get; set; }

		[JsonProperty]
		public string Ship_Addr2 { get; set; }

		[JsonProperty]
		public string Ship_City { get; set; }

		[JsonProperty]
		public string Ship_State { get; set; }

		[JsonProperty]
		public string Ship_Zip { get; set; }

		[JsonProperty]
		public string Ship_Country { get; set; }

		[JsonProperty]
		public string Ship_Via { get; set; }

		/// <summary>
		/// Holds the form produced by JsonHelper.TelephoneToJson, not the Customer's own telephone
		/// value; clients are expected to send it back in that form so TelephoneFromJson can read
		/// it.
		/// </summary>
		[JsonProperty]
		public string Telephone1 { get; set; }

		[JsonProperty]
		public string Telephone2 { get; set; }

		[JsonProperty]
		public string Telephone3 { get; set; }

		[JsonProperty]
		public string Salesman1 { get; set; }

		[JsonProperty]
		public string Salesman2 { get; set; }

		[JsonProperty]
		public string Account_ID { get; set; }

		[JsonProperty]
		public string Tax_ID { get; set; }

		[JsonProperty]
		public string Contact1 { get; set; }

		[JsonProperty]
		public string Contact2 { get; set; }

		[JsonProperty]
		public double Credit_Limit { get; set; }

		[JsonProperty]
		public int Cust_Type { get; set; }

		[JsonProperty]
		public string CustomerID { get; set; }

		[JsonProperty]
		public string Terms { get; set; }

		[JsonProperty]
		public double Change { get; set; }

		[JsonProperty]
		public bool RequirePO { get; set; }

		[JsonProperty]
		public int TermDays { get; set; }

		[JsonProperty]
		public bool Temp { get; set; }

		[JsonProperty]
		public bool Status { get; set; }

		[JsonProperty]
		public string P_Type { get; set; }

		[JsonProperty]
		public string Classification { get; set; }

		[JsonProperty]
		public string Sal_Sold { get; set; }

		[JsonProperty]
		public string Bus_Sold { get; set; }

		[JsonProperty]
		public string Sal_Ship { get; set; }

		[JsonProperty]
		public string Bus_Ship { get; set; }

		[JsonProperty]
		public string EMail { get; set; }

		[JsonProperty]
		public string Tele4 { get; set; }

		[JsonProperty]
		public string Extension { get; set; }

		[JsonProperty]
		public string Tele5 { get; set; }

		[JsonProperty]
		public int ReferringMember { get; set; }

		[JsonProperty]
		public int PSMemberNumber { get; set; }

		/// <summary>
		/// Date-typed fields are written and read through ZenlavoDateConverter and default to
		/// null. The two audit timestamps further down are DateTime? and use the serializer's
		/// normal handling instead.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date RenewalDate { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public string SS_FEIN { get; set; }

		[JsonProperty]
		public string DL { get; set; }

		[JsonProperty]
		public string DL_State { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DOB { get; set; }

		[JsonProperty]
		public string TaxType { get; set; }

		[JsonProperty]
		public string TaxID { get; set; }

		[JsonProperty]
		public bool BusCard { get; set; }

		[JsonProperty]
		public bool AllowMail { get; set; }

		[JsonProperty]
		public int PriceLevel { get; set; }

		[JsonProperty]
		public int Default_Installer { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateEntered { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateEdited { get; set; }

		[JsonProperty]
		public string Install_Status { get; set; }

		[JsonProperty]
		public bool Installer { get; set; }

		/// <summary>
		/// Service1 to Service10 are ten independent flags, each copied one-to-one in both
		/// directions.
		/// </summary>
		[JsonProperty]
		public bool Service1 { get; set; }

		[JsonProperty]
		public bool Service2 { get; set; }

		[JsonProperty]
		public bool Service3 { get; set; }

		[JsonProperty]
		public bool Service4 { get; set; }

		[JsonProperty]
		public bool Service5 { get; set; }

		[JsonProperty]
		public bool Service6 { get; set; }

		[JsonProperty]
		public bool Service7 { get; set; }

		[JsonProperty]
		public bool Service8 { get; set; }

		[JsonProperty]
		public bool Service9 { get; set; }

		[JsonProperty]
		public bool Service10 { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date MemberSince { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date LastOrderDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date LastDelDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date TaxExpireDate { get; set; }

		[JsonProperty]
		public double RenewalAmt { get; set; }

		[JsonProperty]
		public string ExportSoldBus { get; set; }

		[JsonProperty]
		public string ExportShipBus { get; set; }

		[JsonProperty]
		public int RecurSeqNum { get; set; }

		[JsonProperty]
		public string ReferralCalc { get; set; }

		[JsonProperty]
		public string User1 { get; set; }

		[JsonProperty]
		public string User2 { get; set; }

		[JsonProperty]
		public int StoreCode { get; set; }

		[JsonProperty]
		public bool CMRecord { get; set; }

		/// <summary>
		/// A byte, so CMProspect, like CMViewingRights and ProspectOutlook, only holds values from
		/// 0 to 255.
		/// </summary>
		[JsonProperty]
		public byte CMProspect { get; set; }

		[JsonProperty]
		public string CMSource { get; set; }

		[JsonProperty]
		public int CMLocationID { get; set; }

		[JsonProperty]
		public string Gender { get; set; }

		[JsonProperty]
		public string AgeGroup { get; set; }

		[JsonProperty]
		public string MaritalStatus { get; set; }

		[JsonProperty]
		public int Children { get; set; }

		[JsonProperty]
		public string Profession { get; set; }

		[JsonProperty]
		public int AdSourceID { get; set; }

		[JsonProperty]
		public int PromoID { get; set; }

		[JsonProperty]
		public string LostReason { get; set; }

		[JsonProperty]
		public string CMCreatedBy { get; set; }

		[JsonProperty]
		public string CMEditedBy { get; set; }

		[JsonProperty]
		public byte CMViewingRights { get; set; }

		[JsonProperty]
		public string Affiliation { get; set; }

		[JsonProperty]
		public byte ProspectOutlook { get; set; }

		[JsonProperty]
		public int YearlyVolume { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// GenerateModel copies this and LastChangedDateTime back onto the Customer exactly as
		/// received, the same as every other field.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public double CommSplitPerc { get; set; }

		[JsonProperty]
		public int Owner { get; set; }

		[JsonProperty]
		public bool InheritMainSoldTo { get; set; }

		[JsonProperty]
		public int OwnerID { get; set; }

		[JsonProperty]
		public bool MemberClientCredit { get; set; }

		[JsonProperty]
		public string LMSID { get; set; }

		[JsonProperty]
		public bool NoBatchInvoice { get; set; }

		[JsonProperty]
		public int EDIExportType { get; set; }

		[JsonProperty]
		public string StatementEMail { get; set; }

		[JsonProperty]
		public string MaterialsEmail { get; set; }

		[JsonProperty]
		public bool AllowCalls { get; set; }

		[JsonProperty]
		public bool CreditHold { get; set; }

		[JsonProperty]
		public int HoldTypeSeqNum { get; set; }

		[JsonProperty]
		public string CertType { get; set; }

		/// <summary>
		/// Turns the deserialized values into a Customer. It starts from whatever Customer.Get
		/// returns for SeqNum and then assigns every field, so nothing in the loaded record
		/// survives unless the JSON carried it. For example, a body holding only SeqNum 42 and a
		/// City leaves Cust_Name as the constructor's empty string, and record 42 comes back with
		/// its name replaced by that empty string. The result is returned to the caller; nothing in
		/// this method saves it.
		/// </summary>
		public Customer GenerateModel()
		{
			Customer model = Customer.Get(SeqNum);

			// Only a null lookup result leads to a fresh Customer, which still receives the
			// incoming SeqNum on the next line.
			if (model == null)
				model = new Customer();

			model.SeqNum = SeqNum;
			model.Cust_Name = Cust_Name;
			model.Cust_Addr1 = Cust_Addr1;
			model.Cust_Addr2 = Cust_Addr2;
			model.City = City;
			model.State = State;
			model.Zip = Zip;
			model.Country = Country;
			model.Ship_Name = Ship_Name;
			model.Ship_Addr1 = Ship_Addr1;
			model.Ship_Addr2 = Ship_Addr2;
			model.Ship_City = Ship_City;
			model.Ship_State = Ship_State;
			model.Ship_Zip = Ship_Zip;
			model.Ship_Country = Ship_Country;
			model.Ship_Via = Ship_Via;
			// TelephoneFromJson reverses the TelephoneToJson step from the Customer constructor,
			// here for Telephone1 to Telephone3 and below for Tele4 and Tele5.
			model.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
			model.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
			model.Telephone3 = JsonHelper.TelephoneFromJson(Telephone3);
			model.Salesman1 = Salesman1;
			model.Salesman2 = Salesman2;
			model.Account_ID = Account_ID;
			model.Tax_ID = Tax_ID;
			model.Contact1 = Contact1;
			model.Contact2 = Contact2;
			model.Credit_Limit = Credit_Limit;
			model.Cust_Type = Cust_Type;
			model.CustomerID = CustomerID;
			model.Terms = Terms;
			model.Change = Change;
			model.RequirePO = RequirePO;
			model.TermDays = TermDays;
			model.Temp = Temp;
			model.Status = Status;
			model.P_Type = P_Type;
			model.Classification = Classification;
			model.Sal_Sold = Sal_Sold;
			model.Bus_Sold = Bus_Sold;
			model.Sal_Ship = Sal_Ship;
			model.Bus_Ship = Bus_Ship;
			model.EMail = EMail;
			model.Tele4 = JsonHelper.TelephoneFromJson(Tele4);
			model.Extension = Extension;
			model.Tele5 = JsonHelper.TelephoneFromJson(Tele5);
			model.ReferringMember = ReferringMember;
			model.PSMemberNumber = PSMemberNumber;
			model.RenewalDate = RenewalDate;
			model.Source = Source;
			model.SS_FEIN = SS_FEIN;
			model.DL = DL;
			model.DL_State = DL_State;
			model.DOB = DOB;
			model.TaxType = TaxType;
			model.TaxID = TaxID;
			model.BusCard = BusCard;
			model.AllowMail = AllowMail;
			model.PriceLevel = PriceLevel;
			model.Default_Installer = Default_Installer;
			model.DateEntered = DateEntered;
			model.DateEdited = DateEdited;
			model.Install_Status = Install_Status;
			model.Installer = Installer;
			model.Service1 = Service1;
			model.Service2 = Service2;
			model.Service3 = Service3;
			model.Service4 = Service4;
			model.Service5 = Service5;
			model.Service6 = Service6;
			model.Service7 = Service7;
			model.Service8 = Service8;
			model.Service9 = Service9;
			model.Service10 = Service10;
			model.MemberSince = MemberSince;
			model.LastOrderDate = LastOrderDate;
			model.LastDelDate = LastDelDate;
			model.TaxExpireDate = TaxExpireDate;
			model.RenewalAmt = RenewalAmt;
			model.ExportSoldBus = ExportSoldBus;
			model.ExportShipBus = ExportShipBus;
			model.RecurSeqNum = RecurSeqNum;
			model.ReferralCalc = ReferralCalc;
			model.User1 = User1;
			model.User2 = User2;
			model.StoreCode = StoreCode;
			model.CMRecord = CMRecord;
			model.CMProspect = CMProspect;
			model.CMSource = CMSource;
			model.CMLocationID = CMLocationID;
			model.Gender = Gender;
			model.AgeGroup = AgeGroup;
			model.MaritalStatus = MaritalStatus;
			model.Children = Children;
			model.Profession = Profession;
			model.AdSourceID = AdSourceID;
			model.PromoID = PromoID;
			model.LostReason = LostReason;
			model.CMCreatedBy = CMCreatedBy;
			model.CMEditedBy = CMEditedBy;
			model.CMViewingRights = CMViewingRights;
			model.Affiliation = Affiliation;
			model.ProspectOutlook = ProspectOutlook;
			model.YearlyVolume = YearlyVolume;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			model.CommSplitPerc = CommSplitPerc;
			model.Owner = Owner;
			model.InheritMainSoldTo = InheritMainSoldTo;
			model.OwnerID = OwnerID;
			model.MemberClientCredit = MemberClientCredit;
			model.LMSID = LMSID;
			model.NoBatchInvoice = NoBatchInvoice;
			model.EDIExportType = EDIExportType;
			model.StatementEMail = StatementEMail;
			model.MaterialsEmail = MaterialsEmail;
			model.AllowCalls = AllowCalls;
			model.CreditHold = CreditHold;
			model.HoldTypeSeqNum = HoldTypeSeqNum;
			model.CertType = CertType;

			// When Get found a record, this is that same object, now changed in place.
			return model;
		}

		/// <summary>
		/// Returns a fixed type name and never any field values, so logging an instance shows no
		/// customer data.
		/// </summary>
		public override string ToString()
		{
			return "CustomerJsonModel";
		}

		/// <summary>
		/// Two models are equal when their SeqNum values match, whatever their other fields hold;
		/// for instance, two models built from null customers both carry SeqNum 0 and compare
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
					&& obj is CustomerJsonModel
					&& ((CustomerJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes only SeqNum to stay consistent with Equals. Since an int hashes to its own value,
		/// SeqNum 42 gives 42. A model used as a dictionary key or kept in a HashSet must not have
		/// its SeqNum changed while stored there.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Maps a list of Customers to JSON models, keeping their order. A null list gives an empty
		/// list rather than null, and a null element gives an all-default model instead of
		/// throwing, because the constructor accepts null.
		/// </summary>
		public static List<CustomerJsonModel> ToJsonModel(List<Customer> models)
		{
			List<CustomerJsonModel> jsonModels = new List<CustomerJsonModel>();

			if (models != null)
			{
				foreach (Customer model in models)
				{
					jsonModels.Add(new CustomerJsonModel(model));
				}
			}

			return jsonModels;
		}
	}
}
