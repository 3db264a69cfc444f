/*
 * Converts a customer record between the CustomerComposite domain object and a flat JSON shape,
 * and builds domain objects back from that JSON. The public constructor reads a CustomerComposite
 * and flattens it, turning telephones, tax status, hold actions and the stored price value into
 * JSON values and wrapping child records in their own JSON models. GetJsonModelInstance,
 * GetMergedModel and GetModel implement IPartialJsonMergeable: the first finds a base instance by
 * SeqNum, and the other two turn the deserialized values back into a CustomerComposite, either on
 * a fresh Customer or on the one loaded for SeqNum. The price and commission conversions read
 * SystemConfiguration at call time, so values round-trip only when both directions run under the
 * same UsePriceLevel setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Communication.Center;
using static Zenlavo.Database.DbLogon;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Composite
{
	/// <summary>
	/// Every property has a private setter, so once an instance is built its values change only
	/// through Json.NET deserialization, which writes private setters on members marked
	/// [JsonProperty].
	/// </summary>
	[JsonObject]
	public class CustomerCompositeJsonModel : ICommunicationsCounts, IPartialJsonMergeable
	{
		#region constructors
		/// <summary>
		/// Json.NET deserializes through this private constructor. It gives every scalar a default
		/// and every list an empty instance, so properties the incoming JSON omits keep these
		/// values and the loops in GetModel and GetMergedModel do not hit a null list.
		/// GetJsonModelInstance also returns an instance built here when no customer matches.
		/// </summary>
		[JsonConstructor]
		private CustomerCompositeJsonModel()
		{
			SeqNum = 0;
			Firstname = "";
			Lastname = "";
			Salutation = "";
			BusinessName = "";
			UseBusinessName = false;
			Address1 = "";
			Address2 = "";
			City = "";
			State = "";
			Zip = "";
			Country = "";
			ShipFirstname = "";
			ShipLastname = "";
			ShipSalutation = "";
			ShipBusinessName = "";
			UseShipBusinessName = false;
			ShipAddress1 = "";
			ShipAddress2 = "";
			ShipCity = "";
			ShipState = "";
			ShipZip = "";
			ShipCountry = "";
			ShipVia = "";
			Telephone1 = "";
			Telephone2 = "";
			Telephone3 = "";
			Telephone4 = "";
			Telephone5 = "";
			Extension = "";
			Email = "";
			Salesperson1 = "";
			Salesperson2 = "";
			BusinessLicense = "";
			TaxId = "";
			Contact1 = "";
			Contact2 = "";
			CreditLimit = 0.00;
			CustomerType = 0;
			Terms = "";
			// PriceLevel starts at the configured default rather than 0, the same fallback the
			// copy constructor applies when the stored level is zero or negative.
			PriceLevel = SystemConfiguration.OrderEntry.DefaultPriceLevel;
			PriceModifierPercent = 0.00;
			RequirePurchaseOrder = false;
			TermDays = 0;
			Temp = false;
			Active = false;
			// MemberType, TaxType, CMProspect and TaxMethod start at the same enum values that
			// their ZenlavoEnumConverter attributes are given.
			MemberType = MemberType.Standalone;
			Classification = "";
			ReferringMember = 0;
			ReferringMemberName = "";
			// Fields of type Date and DateTime? start as null, meaning no date is set.
			RenewalDate = null;
			Source = "";
			SSN = "";
			DriversLicense = "";
			DriversLicenseState = "";
			DateOfBirth = null;
			TaxType = TaxStatus.Tax;
			BusinessCard = false;
			AllowMail = false;
			ActiveSince = null;
			LastOrderDate = null;
			LastDeliveryDate = null;
			TaxExpireDate = null;
			RenewalAmount = 0.00;
			RenewalGroup = 0;
			ReferralCalculation = "";
			User1 = "";
			User2 = "";
			Store = 0;
			CMRecord = false;
			CMProspect = ProspectFlag.Customer;
			CMSource = "";
			CMLocationId = 0;
			Gender = "";
			AgeGroup = "";
			MaritalStatus = "";
			Children = 0;
			Profession = "";
			AdSource = 0;
			Promotion = null;
			LostReason = "";
			CMViewingRights = ViewingRights.Private;
			Affiliation = "";
			ProspectOutlook = 0;
			YearlyVolume = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			CommissionSplitPercent = 0;
			InheritMainSoldTo = false;
			OwnerId = 0;
			MemberClientCredit = false;
			LMSID = "";
			NoBatchInvoice = false;
			EDIExportType = 0;
			StatementEmail = "";
			MaterialsEmail = "";
			AllowCalls = false;
			HoldTypeSeqNum = 0;
			HoldTypeName = "";
			CertType = "";
			TaxMethod = TaxMethod.SalesTax;

			// These lists start empty because the copy constructor chains here and only appends to
			// them.
			AdditionalCommissions = new List<JCXTCommJsonModel>();
			CustomerTaxCertifications = new List<CertificationJsonModel>();
			CustShipComposites = new List<CustShipCompositeJsonModel>();
			Holds = new List<string>();
			CreditCardTokens = new List<TokenInfoJsonModel>();
			DiscountLevels = new List<DiscLevelJsonModel>();

			HasAttachments = 0;
			HasNotes = 0;
			HasRemarks = 0;
			HasContacts = 0;
			HasPDFHistory = 0;
			HasOrderTracking = 0;
			HasInterofficeMail = 0;

			Branches = new List<BranchDataRow>();
		}

		/// <summary>
		/// Flattens a loaded CustomerComposite. Because it chains to the private constructor, a
		/// null customer produces an instance holding only the defaults instead of throwing.
		/// </summary>
		public CustomerCompositeJsonModel(CustomerComposite customer) : this()
		{
			if (customer != null)
			{
				SeqNum = customer.SeqNum;
				Firstname = customer.Firstname;
				Lastname = customer.Lastname;
				Salutation = customer.Sal_Sold;
				BusinessName = customer.Bus_Sold;
				// The flag is true only when the stored export choice is
				// CustomerNameExport.Business. GetMergedModel and GetModel write it back as enum
				// value 1 for true and 0 for false.
				UseBusinessName = customer.UseSoldBusinessName == CustomerNameExport.Business;
				Address1 = customer.Cust_Addr1;
				Address2 = customer.Cust_Addr2;
				City = customer.City;
				State = customer.State;
				Zip = customer.Zip;
				Country = customer.Country;
				ShipFirstname = customer.ShipFirstname;
				ShipLastname = customer.ShipLastname;
				ShipSalutation = customer.Sal_Ship;
				ShipBusinessName = customer.Bus_Ship;
				UseShipBusinessName = customer.UseShipBusinessName == CustomerNameExport.Business;
				ShipAddress1 = customer.Ship_Addr1;
				ShipAddress2 = customer.Ship_Addr2;
				ShipCity = customer.Ship_City;
				ShipState = customer.Ship_State;
				ShipZip = customer.Ship_Zip;
				ShipCountry = customer.Ship_Country;
				ShipVia = customer.Ship_Via;
				// Telephones go through JsonHelper.TelephoneToJson here and through
				// TelephoneFromJson when a model is rebuilt. Tele4 and Tele5 feed Telephone4 and
				// Telephone5.
				Telephone1 = JsonHelper.TelephoneToJson(customer.Telephone1);
				Telephone2 = JsonHelper.TelephoneToJson(customer.Telephone2);
				Telephone3 = JsonHelper.TelephoneToJson(customer.Telephone3);
				Telephone4 = JsonHelper.TelephoneToJson(customer.Tele4);
				Telephone5 = JsonHelper.TelephoneToJson(customer.Tele5);
				Extension = customer.Extension;
				Email = customer.EMail;
				Salesperson1 = customer.Salesman1;
				Salesperson2 = customer.Salesman2;
				BusinessLicense = customer.BusinessLicenseNumber;
				TaxId = customer.Tax_ID;
				Contact1 = customer.Contact1;
				Contact2 = customer.Contact2;
				CreditLimit = customer.Credit_Limit;
				CustomerType = customer.Cust_Type;
				Terms = customer.Terms;
				// The single stored Change value holds either a price level or a fractional
				// modifier, depending on the global UsePriceLevel setting. In level mode it is
				// cast to int, which truncates toward zero, and a result of zero or less falls
				// back to the default level: Change 3 gives PriceLevel 3, while Change 0 or 0.5
				// gives the default. In modifier mode PriceLevel is 0 and the fraction becomes a
				// percentage, so Change 0.15 gives a PriceModifierPercent of about 15.
				if (SystemConfiguration.CommonSettings.UsePriceLevel != UsePriceLevel.PriceModifierPercent)
				{
					PriceLevel = (int)customer.Change;
					if (PriceLevel <= 0)
					{
						PriceLevel = SystemConfiguration.OrderEntry.DefaultPriceLevel;
					}
					PriceModifierPercent = 0.00;
				}
				else
				{
					PriceLevel = 0;
					PriceModifierPercent = customer.Change * 100;
				}
				RequirePurchaseOrder = customer.RequirePO;
				TermDays = customer.TermDays;
				Temp = customer.Temp;
				// Active is read from customer.Status, and both model builders write it back to
				// Status.
				Active = customer.Status;
				MemberType = customer.MemberType;
				Classification = customer.Classification;
				ReferringMember = customer.ReferringMember;
				ReferringMemberName = customer.ReferringMemberName;
				RenewalDate = customer.RenewalDate;
				Source = customer.Source;
				SSN = customer.SS_FEIN;
				DriversLicense = customer.DL;
				DriversLicenseState = customer.DL_State;
				DateOfBirth = customer.DOB;
				// TaxStatusHelper maps the stored tax type to the TaxStatus enum. Both model
				// builders reverse this with GetTaxStatusString.
				TaxType = TaxStatusHelper.GetTaxStatus(customer.TaxType);
				BusinessCard = customer.BusCard;
				AllowMail = customer.AllowMail;
				ActiveSince = customer.MemberSince;
				LastOrderDate = customer.LastOrderDate;
				LastDeliveryDate = customer.LastDelDate;
				TaxExpireDate = customer.TaxExpireDate;
				RenewalAmount = customer.RenewalAmt;
				RenewalGroup = customer.RecurSeqNum;
				ReferralCalculation = customer.ReferralCalc;
				User1 = customer.User1;
				User2 = customer.User2;
				Store = customer.StoreCode;
				CMRecord = customer.CMRecord;
				CMProspect = customer.CMProspect;
				CMSource = customer.CMSource;
				CMLocationId = customer.CMLocationID;
				Gender = customer.Gender;
				AgeGroup = customer.AgeGroup;
				MaritalStatus = customer.MaritalStatus;
				Children = customer.Children;
				Profession = customer.Profession;
				AdSource = customer.AdSourceID;
				// The promotion record is looked up by PromoID and embedded as a nested model, or
				// left null when no record comes back. On the way back only Promotion.SeqNum is
				// kept, and a null Promotion writes PromoID 0.
				CMPROMO promo = CMPROMO.Get(customer.PromoID);
				if (promo != null)
				{
					Promotion = new CMPROMOJsonModel(promo);
				}
				else
				{
					Promotion = null;
				}
				LostReason = customer.LostReason;
				CMViewingRights = customer.CMViewingRights;
				Affiliation = customer.Affiliation;
				ProspectOutlook = customer.ProspectOutlook;
				YearlyVolume = customer.YearlyVolume;
				InsertedBy = customer.InsertedBy;
				InsertedDateTime = customer.InsertedDateTime;
				LastChangedBy = customer.LastChangedBy;
				LastChangedDateTime = customer.LastChangedDateTime;
				// When neither salesperson is set, all three commission values are zero. Otherwise
				// CommissionPercent1 takes CommSplitPerc and CommissionPercent2 takes the
				// remainder of 1, so 0.6 gives 0.6 and 0.4. Only CommissionSplitPercent is written
				// back when a model is built.
				if (String.IsNullOrWhiteSpace(customer.Salesman1) && String.IsNullOrWhiteSpace(customer.Salesman2))
				{
					CommissionSplitPercent = 0;
					CommissionPercent1 = 0;
					CommissionPercent2 = 0;
				}
				else
				{
					CommissionSplitPercent = customer.CommSplitPerc;
					CommissionPercent1 = CommissionSplitPercent;
					CommissionPercent2 = 1 - CommissionPercent1;
				}
				InheritMainSoldTo = customer.InheritMainSoldTo;
				OwnerId = customer.OwnerID;
				MemberClientCredit = customer.MemberClientCredit;
				LMSID = customer.LMSID;
				NoBatchInvoice = customer.NoBatchInvoice;
				EDIExportType = customer.EDIExportType;
				StatementEmail = customer.StatementEMail;
				MaterialsEmail = customer.MaterialsEmail;
				AllowCalls = customer.AllowCalls;
				HoldTypeSeqNum = customer.HoldTypeSeqNum;
				// The full type name is required because, inside this class, Holds refers to the
				// List<string> property. The description is looked up from HoldTypeSeqNum, and the
				// model builders write back only the number.
				HoldTypeName = Zenlavo.Model.Common.Holds.GetHoldDescription(customer.HoldTypeSeqNum);
				CertType = customer.CertType;
				TaxMethod = customer.TaxMethod;

				// Each child record is wrapped in its JSON model and appended to a list created by
				// the private constructor. The customer's source lists must be non-null for these
				// loops to run.
				foreach (JCXTComm comm in customer.AdditionalCommissions)
				{
					AdditionalCommissions.Add(new JCXTCommJsonModel(comm));
				}
				foreach (Certification cert in customer.CustomerTaxCertifications)
				{
					CustomerTaxCertifications.Add(new CertificationJsonModel(cert));
				}
				foreach (CustShipComposite custShip in customer.CustShipComposites)
				{
					CustShipComposites.Add(new CustShipCompositeJsonModel(custShip));
				}
				// Hold actions are stored as their string names through Utilities.EnumToString.
				// Neither model builder converts them back.
				foreach (HoldAction action in customer.Holds)
				{
					Holds.Add(Utilities.EnumToString(action));
				}
				foreach (TokenInfo token in customer.CreditCardTokens)
				{
					CreditCardTokens.Add(new TokenInfoJsonModel(token));
				}
				foreach (var discountLevel in customer.DiscountLevels)
				{
					DiscountLevels.Add(new DiscLevelJsonModel(discountLevel));
				}

				// These counts are copied as plain integers, and neither model builder writes them
				// back.
				HasAttachments = customer.HasAttachments;
				HasNotes = customer.HasNotes;
				HasRemarks = customer.HasRemarks;
				HasContacts = customer.HasContacts;
				HasPDFHistory = customer.HasPDFHistory;
				HasOrderTracking = customer.HasOrderTracking;
				HasInterofficeMail = customer.HasInterofficeMail;
				// Branches is taken from the customer as it is and, like the counts, is not
				// written back.
				Branches = customer.Branches;
			}
		}
		#endregion

		#region JSON persisted properties
		/// <summary>
		/// SeqNum is the merge identity. GetJsonModelInstance and GetModel use it to load the
		/// stored customer, and GetModel matches child records by their own SeqNum in the same way.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public string Firstname { get; private set; }

		[JsonProperty]
		public string Lastname { get; private set; }

		[JsonProperty]
		public string Salutation { get; private set; }

		[JsonProperty]
		public string BusinessName { get; private set; }

		[JsonProperty]
		public bool UseBusinessName { get; private set; }

		[JsonProperty]
		public string Address1 { get; private set; }

		[JsonProperty]
		public string Address2 { get; private set; }

		[JsonProperty]
		public string City { get; private set; }

		[JsonProperty]
		public string State { get; private set; }

		[JsonProperty]
		public string Zip { get; private set; }

		[JsonProperty]
		public string Country { get; private set; }

		[JsonProperty]
		public string ShipFirstname { get; private set; }

		[JsonProperty]
		public string ShipLastname { get; private set; }

		[JsonProperty]
		public string ShipSalutation { get; private set; }

		[JsonProperty]
		public string ShipBusinessName { get; private set; }

		[JsonProperty]
		public bool UseShipBusinessName { get; private set; }

		[JsonProperty]
		public string ShipAddress1 { get; private set; }

		[JsonProperty]
		public string ShipAddress2 { get; private set; }

		[JsonProperty]
		public string ShipCity { get; private set; }

		[JsonProperty]
		public string ShipState { get; private set; }

		[JsonProperty]
		public string ShipZip { get; private set; }

		[JsonProperty]
		public string ShipCountry { get; private set; }

		[JsonProperty]
		public string ShipVia { get; private set; }

		[JsonProperty]
		public string Telephone1 { get; private set; }

		[JsonProperty]
		public string Telephone2 { get; private set; }

		[JsonProperty]
		public string Telephone3 { get; private set; }

		[JsonProperty]
		public string Telephone4 { get; private set; }

		[JsonProperty]
		public string Telephone5 { get; private set; }

		[JsonProperty]
		public string Extension { get; private set; }

		[JsonProperty]
		public string Email { get; private set; }

		[JsonProperty]
		public string Salesperson1 { get; private set; }

		[JsonProperty]
		public string Salesperson2 { get; private set; }

		[JsonProperty]
		public string BusinessLicense { get; private set; }

		[JsonProperty]
		public string TaxId { get; private set; }

		[JsonProperty]
		public string Contact1 { get; private set; }

		[JsonProperty]
		public string Contact2 { get; private set; }

		[JsonProperty]
		public double CreditLimit { get; private set; }

		[JsonProperty]
		public int CustomerType { get; private set; }

		[JsonProperty]
		public string Terms { get; private set; }

		/// <summary>
		/// PriceLevel and PriceModifierPercent are two views of the single stored Change value.
		/// Under the current UsePriceLevel setting only one of them carries a value and the other
		/// is 0.
		/// </summary>
		[JsonProperty]
		public int PriceLevel { get; private set; }

		[JsonProperty]
		public double PriceModifierPercent { get; private set; }

		[JsonProperty]
		public bool RequirePurchaseOrder { get; private set; }

		[JsonProperty]
		public int TermDays { get; private set; }

		[JsonProperty]
		public bool Temp { get; private set; }

		[JsonProperty]
		public bool Active { get; private set; }

		/// <summary>
		/// Enum properties are serialized through ZenlavoEnumConverter, which is given one enum
		/// value for each property as a constructor argument.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Standalone)]
		public MemberType MemberType { get; private set; }

		[JsonProperty]
		public string Classification { get; private set; }

		[JsonProperty]
		public int ReferringMember { get; private set; }

		/// <summary>
		/// The name is only read from the customer. The model builders set ReferringMember but not
		/// this name.
		/// </summary>
		[JsonProperty]
		public string ReferringMemberName { get; private set; }

		[JsonProperty]
		public Date RenewalDate { get; private set; }

		[JsonProperty]
		public string Source { get; private set; }

		[JsonProperty]
		public string SSN { get; private set; }

		[JsonProperty]
		public string DriversLicense { get; private set; }

		[JsonProperty]
		public string DriversLicenseState { get; private set; }

		[JsonProperty]
		public Date DateOfBirth { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), TaxStatus.Tax)]
		public TaxStatus TaxType { get; private set; }

		[JsonProperty]
		public bool BusinessCard { get; private set; }

		[JsonProperty]
		public bool AllowMail { get; private set; }

		[JsonProperty]
		public Date ActiveSince { get; private set; }

		[JsonProperty]
		public Date LastOrderDate { get; private set; }

		[JsonProperty]
		public Date LastDeliveryDate { get; private set; }

		[JsonProperty]
		public Date TaxExpireDate { get; private set; }

		[JsonProperty]
		public double RenewalAmount { get; private set; }

		[JsonProperty]
		public int RenewalGroup { get; private set; }

		[JsonProperty]
		public string ReferralCalculation { get; private set; }

		[JsonProperty]
		public string User1 { get; private set; }

		[JsonProperty]
		public string User2 { get; private set; }

		[JsonProperty]
		public int Store { get; private set; }

		[JsonProperty]
		public bool CMRecord { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ProspectFlag.Customer)]
		public ProspectFlag CMProspect { get; private set; }

		[JsonProperty]
		public string CMSource { get; private set; }

		[JsonProperty]
		public int CMLocationId { get; private set; }

		[JsonProperty]
		public string Gender { get; private set; }

		[JsonProperty]
		public string AgeGroup { get; private set; }

		[JsonProperty]
		public string MaritalStatus { get; private set; }

		[JsonProperty]
		public int Children { get; private set; }

		[JsonProperty]
		public string Profession { get; private set; }

		[JsonProperty]
		public int AdSource { get; private set; }

		[JsonProperty]
		public CMPROMOJsonModel Promotion { get; private set; }

		[JsonProperty]
		public string LostReason { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
		public ViewingRights CMViewingRights { get; private set; }

		[JsonProperty]
		public string Affiliation { get; private set; }

		[JsonProperty]
		public byte ProspectOutlook { get; private set; }

		[JsonProperty]
		public int YearlyVolume { get; private set; }

		[JsonProperty]
		public string InsertedBy { get; private set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; private set; }

		[JsonProperty]
		public string LastChangedBy { get; private set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; private set; }

		[JsonProperty]
		public double CommissionSplitPercent { get; private set; }

		/// <summary>
		/// CommissionPercent1 and CommissionPercent2 are derived from the split in the copy
		/// constructor and are never written back. The private constructor does not set them, so
		/// they stay at the language default of 0.
		/// </summary>
		[JsonProperty]
		public double CommissionPercent1 { get; private set; }

		[JsonProperty]
		public double CommissionPercent2 { get; private set; }

		[JsonProperty]
		public bool InheritMainSoldTo { get; private set; }

		[JsonProperty]
		public int OwnerId { get; private set; }

		[JsonProperty]
		public bool MemberClientCredit { get; private set; }

		[JsonProperty]
		public string LMSID { get; private set; }

		[JsonProperty]
		public bool NoBatchInvoice { get; private set; }

		[JsonProperty]
		public int EDIExportType { get; private set; }

		[JsonProperty]
		public string StatementEmail { get; private set; }

		[JsonProperty]
		public string MaterialsEmail { get; private set; }

		[JsonProperty]
		public bool AllowCalls { get; private set; }

		[JsonProperty]
		public int HoldTypeSeqNum { get; private set; }

		/// <summary>
		/// This is a display description. Only HoldTypeSeqNum reaches the rebuilt model.
		/// </summary>
		[JsonProperty]
		public string HoldTypeName { get; private set; }

		[JsonProperty]
		public string CertType { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
		public TaxMethod TaxMethod { get; private set; }
		#endregion

		#region list objects to persist as JSON
		/// <summary>
		/// GetModel reconciles AdditionalCommissions, CustomerTaxCertifications and
		/// CustShipComposites by SeqNum, while GetMergedModel appends only the first two.
		/// CreditCardTokens, DiscountLevels and Holds flow only from the customer into JSON.
		/// </summary>
		[JsonProperty]
		public List<JCXTCommJsonModel> AdditionalCommissions { get; private set; }

		[JsonProperty]
		public List<CertificationJsonModel> CustomerTaxCertifications { get; private set; }

		[JsonProperty]
		public List<CustShipCompositeJsonModel> CustShipComposites { get; private set; }

		[JsonProperty]
		public List<string> Holds { get; private set; }

		[JsonProperty]
		public List<TokenInfoJsonModel> CreditCardTokens { get; private set; }

		[JsonProperty]
		public List<DiscLevelJsonModel> DiscountLevels { get; private set; }
		#endregion

		#region count map integers
		/// <summary>
		/// These integers are filled only by the copy constructor and are not carried back into a
		/// model.
		/// </summary>
		[JsonProperty]
		public int HasAttachments { get; private set; }

		[JsonProperty]
		public int HasNotes { get; private set; }

		[JsonProperty]
		public int HasRemarks { get; private set; }

		[JsonProperty]
		public int HasContacts { get; private set; }

		[JsonProperty]
		public int HasPDFHistory { get; private set; }

		[JsonProperty]
		public int HasOrderTracking { get; private set; }

		[JsonProperty]
		public int HasInterofficeMail { get; private set; }
		#endregion

		#region non-persisted properties
		/// <summary>
		/// Branches is serialized like the other properties but is filled only from the customer.
		/// </summary>
		[JsonProperty]
		public List<BranchDataRow> Branches { get; private set; }
		#endregion

		#region IPartialJsonMergeable
		/// <summary>
		/// MergeIdentityName names the JSON key that carries this model's identity, and
		/// MergeIdentityValue returns the matching value. Both are marked JsonIgnore, so neither
		/// appears in serialized output.
		/// </summary>
		[JsonIgnore]
		public string MergeIdentityName { get { return "SeqNum"; } }
		[JsonIgnore]
		public object MergeIdentityValue { get { return SeqNum; } }
		/// <summary>
		/// Builds the base instance that partial JSON is merged into. It reads the SeqNum token
		/// from mergeData and loads that customer with CustomerComposite.Get. It returns a model
		/// flattened from that customer, or a default model when nothing is found. When mergeData
		/// is null or has no SeqNum token, it returns null, so callers must handle a null result.
		/// </summary>
		public object GetJsonModelInstance(Newtonsoft.Json.Linq.JObject mergeData)
		{
			CustomerCompositeJsonModel model = null;
			if (mergeData != null)
			{
				var tokenId = mergeData.GetToken(MergeIdentityName);
				if (tokenId != null)
				{
					CustomerComposite comp = Zenlavo.Model.Composite.CustomerComposite.Get(tokenId.Value<int>(), false);
					if (comp != null)
					{
						model = new CustomerCompositeJsonModel(comp);
					}
					else
					{
						model = new CustomerCompositeJsonModel();
					}
				}
			}
			return model;
		}
		/// <summary>
		/// Builds a CustomerComposite from this model's values on top of a new, empty Customer. It
		/// sets the same scalar fields as GetModel, using the same conversions, then appends each
		/// additional commission and tax certification through that child's own GetMergedModel.
		/// Ship-to composites, tokens, discount levels and holds are not carried over.
		/// </summary>
		public object GetMergedModel(object extraData = null)
		{
			// Basic properties for a new model. Since an instance of this class is always merged into a model, no need to obtain it from the database...
			CustomerComposite model = new CustomerComposite(new Customer(), false);

			// Update main model values.
			model.SeqNum = SeqNum;
			model.Firstname = Firstname;
			model.Lastname = Lastname;
			model.Sal_Sold = Salutation;
			model.Bus_Sold = BusinessName;
			// A true flag becomes enum value 1 and a false flag becomes 0.
			model.UseSoldBusinessName = (CustomerNameExport)(UseBusinessName ? 1 : 0);
			model.Cust_Addr1 = Address1;
			model.Cust_Addr2 = Address2;
			model.City = City;
			model.State = State;
			model.Zip = Zip;
			model.Country = Country;
			model.ShipFirstname = ShipFirstname;
			model.ShipLastname = ShipLastname;
			model.Sal_Ship = ShipSalutation;
			model.Bus_Ship = ShipBusinessName;
			model.UseShipBusinessName = (CustomerNameExport)(UseShipBusinessName ? 1 : 0);
			model.Ship_Addr1 = ShipAddress1;
			model.Ship_Addr2 = ShipAddress2;
			model.Ship_City = ShipCity;
			model.Ship_State = ShipState;
			model.Ship_Zip = ShipZip;
			model.Ship_Country = ShipCountry;
			model.Ship_Via = ShipVia;
			model.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
			model.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
			model.Telephone3 = JsonHelper.TelephoneFromJson(Telephone3);
			model.Tele4 = JsonHelper.TelephoneFromJson(Telephone4);
			model.Tele5 = JsonHelper.TelephoneFromJson(Telephone5);
			model.Extension = Extension;
			model.EMail = Email;
			model.Salesman1 = Salesperson1;
			model.Salesman2 = Salesperson2;
			model.BusinessLicenseNumber = BusinessLicense;
			model.Tax_ID = TaxId;
			model.Contact1 = Contact1;
			model.Contact2 = Contact2;
			model.Credit_Limit = CreditLimit;
			model.Cust_Type = CustomerType;
			model.Terms = Terms;
			// Reverses the constructor's price mapping under the current setting. In modifier
			// mode, 15 becomes Change 0.15. Otherwise the whole PriceLevel is stored, so 3 becomes
			// 3.
			if (SystemConfiguration.CommonSettings.UsePriceLevel == UsePriceLevel.PriceModifierPercent)
			{
				model.Change = PriceModifierPercent / 100;
			}
			else
			{
				model.Change = PriceLevel;
			}
			model.RequirePO = RequirePurchaseOrder;
			model.TermDays = TermDays;
			model.Temp = Temp;
			model.Status = Active;
			model.MemberType = MemberType;
			model.Classification = Classification;
			model.ReferringMember = ReferringMember;
			model.RenewalDate = RenewalDate;
			model.Source = Source;
			model.SS_FEIN = SSN;
			model.DL = DriversLicense;
			model.DL_State = DriversLicenseState;
			model.DOB = DateOfBirth;
			model.TaxType = TaxStatusHelper.GetTaxStatusString(TaxType);
			model.BusCard = BusinessCard;
			model.AllowMail = AllowMail;
			model.MemberSince = ActiveSince;
			model.LastOrderDate = LastOrderDate;
			model.LastDelDate = LastDeliveryDate;
			model.TaxExpireDate = TaxExpireDate;
			model.RenewalAmt = RenewalAmount;
			model.RecurSeqNum = RenewalGroup;
			model.ReferralCalc = ReferralCalculation;
			model.User1 = User1;
			model.User2 = User2;
			model.StoreCode = Store;
			model.CMRecord = CMRecord;
			model.CMProspect = CMProspect;
			model.CMSource = CMSource;
			model.CMLocationID = CMLocationId;
			model.Gender = Gender;
			model.AgeGroup = AgeGroup;
			model.MaritalStatus = MaritalStatus;
			model.Children = Children;
			model.Profession = Profession;
			model.AdSourceID = AdSource;
			// A null Promotion clears the link by writing 0.
			model.PromoID = (Promotion != null) ? Promotion.SeqNum : 0;
			model.LostReason = LostReason;
			model.CMViewingRights = CMViewingRights;
			model.Affiliation = Affiliation;
			model.ProspectOutlook = ProspectOutlook;
			model.YearlyVolume = YearlyVolume;
			// The split is reset to 0 whenever both salespersons are blank, whatever
			// CommissionSplitPercent the JSON carried.
			if (String.IsNullOrWhiteSpace(Salesperson1) && String.IsNullOrWhiteSpace(Salesperson2))
			{
				model.CommSplitPerc = 0;
			}
			else
			{
				model.CommSplitPerc = CommissionSplitPercent;
			}
			model.InheritMainSoldTo = InheritMainSoldTo;
			model.OwnerID = OwnerId;
			model.MemberClientCredit = MemberClientCredit;
			model.LMSID = LMSID;
			model.NoBatchInvoice = NoBatchInvoice;
			model.EDIExportType = EDIExportType;
			model.StatementEMail = StatementEmail;
			model.MaterialsEmail = MaterialsEmail;
			model.AllowCalls = AllowCalls;
			model.HoldTypeSeqNum = HoldTypeSeqNum;
			model.CertType = CertType;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;

			// Update related tables' values.
			foreach (JCXTCommJsonModel adComm in AdditionalCommissions)
			{
				// Each child's GetMergedModel result is cast to the domain type. If a child
				// returns any other type, the cast throws InvalidCastException.
				model.AdditionalCommissions.Add(((JCXTComm)adComm.GetMergedModel()));
			}
			foreach (CertificationJsonModel cert in CustomerTaxCertifications)
			{
				model.CustomerTaxCertifications.Add(((Certification)cert.GetMergedModel()));
			}
			return model;
		}
		/// <summary>
		/// Builds a CustomerComposite on top of the customer loaded by Customer.Get(SeqNum) and
		/// copies every scalar exactly as GetMergedModel does. It then reconciles three child lists
		/// against the children already on the new composite. Any change to a scalar conversion has
		/// to be made in both methods.
		/// </summary>
		public Zenlavo.Model.Composite.CustomerComposite GetModel()
		{
			CustomerComposite model = new CustomerComposite(Customer.Get(SeqNum), true);

			// Update main model values.
			model.SeqNum = SeqNum;
			model.Firstname = Firstname;
			model.Lastname = Lastname;
			model.Sal_Sold = Salutation;
			model.Bus_Sold = BusinessName;
			model.UseSoldBusinessName = (CustomerNameExport)(UseBusinessName ? 1 : 0);
			model.Cust_Addr1 = Address1;
			model.Cust_Addr2 = Address2;
			model.City = City;
			model.State = State;
			model.Zip = Zip;
			model.Country = Country;
			model.ShipFirstname = ShipFirstname;
			model.ShipLastname = ShipLastname;
			model.Sal_Ship = ShipSalutation;
			model.Bus_Ship = ShipBusinessName;
			model.UseShipBusinessName = (CustomerNameExport)(UseShipBusinessName ? 1 : 0);
			model.Ship_Addr1 = ShipAddress1;
			model.Ship_Addr2 = ShipAddress2;
			model.Ship_City = ShipCity;
			model.Ship_State = ShipState;
			model.Ship_Zip = ShipZip;
			model.Ship_Country = ShipCountry;
			model.Ship_Via = ShipVia;
			model.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
			model.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
			model.Telephone3 = JsonHelper.TelephoneFromJson(Telephone3);
			model.Tele4 = JsonHelper.TelephoneFromJson(Telephone4);
			model.Tele5 = JsonHelper.TelephoneFromJson(Telephone5);
			model.Extension = Extension;
			model.EMail = Email;
			model.Salesman1 = Salesperson1;
			model.Salesman2 = Salesperson2;
			model.BusinessLicenseNumber = BusinessLicense;
			model.Tax_ID = TaxId;
			model.Contact1 = Contact1;
			model.Contact2 = Contact2;
			model.Credit_Limit = CreditLimit;
			model.Cust_Type = CustomerType;
			model.Terms = Terms;
			if (SystemConfiguration.CommonSettings.UsePriceLevel == UsePriceLevel.PriceModifierPercent)
			{
				model.Change = PriceModifierPercent / 100;
			}
			else
			{
				model.Change = PriceLevel;
			}
			model.RequirePO = RequirePurchaseOrder;
			model.TermDays = TermDays;
			model.Temp = Temp;
			model.Status = Active;
			model.MemberType = MemberType;
			model.Classification = Classification;
			model.ReferringMember = ReferringMember;
			model.RenewalDate = RenewalDate;
			model.Source = Source;
			model.SS_FEIN = SSN;
			model.DL = DriversLicense;
			model.DL_State = DriversLicenseState;
			model.DOB = DateOfBirth;
			model.TaxType = TaxStatusHelper.GetTaxStatusString(TaxType);
			model.BusCard = BusinessCard;
			model.AllowMail = AllowMail;
			model.MemberSince = ActiveSince;
			model.LastOrderDate = LastOrderDate;
			model.LastDelDate = LastDeliveryDate;
			model.TaxExpireDate = TaxExpireDate;
			model.RenewalAmt = RenewalAmount;
			model.RecurSeqNum = RenewalGroup;
			model.ReferralCalc = ReferralCalculation;
			model.User1 = User1;
			model.User2 = User2;
			model.StoreCode = Store;
			model.CMRecord = CMRecord;
			model.CMProspect = CMProspect;
			model.CMSource = CMSource;
			model.CMLocationID = CMLocationId;
			model.Gender = Gender;
			model.AgeGroup = AgeGroup;
			model.MaritalStatus = MaritalStatus;
			model.Children = Children;
			model.Profession = Profession;
			model.AdSourceID = AdSource;
			model.PromoID = (Promotion != null) ? Promotion.SeqNum : 0;
			model.LostReason = LostReason;
			model.CMViewingRights = CMViewingRights;
			model.Affiliation = Affiliation;
			model.ProspectOutlook = ProspectOutlook;
			model.YearlyVolume = YearlyVolume;
			if (String.IsNullOrWhiteSpace(Salesperson1) && String.IsNullOrWhiteSpace(Salesperson2))
			{
				model.CommSplitPerc = 0;
			}
			else
			{
				model.CommSplitPerc = CommissionSplitPercent;
			}
			model.InheritMainSoldTo = InheritMainSoldTo;
			model.OwnerID = OwnerId;
			model.MemberClientCredit = MemberClientCredit;
			model.LMSID = LMSID;
			model.NoBatchInvoice = NoBatchInvoice;
			model.EDIExportType = EDIExportType;
			model.StatementEMail = StatementEmail;
			model.MaterialsEmail = MaterialsEmail;
			model.AllowCalls = AllowCalls;
			model.HoldTypeSeqNum = HoldTypeSeqNum;
			model.CertType = CertType;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;

			// Update related tables' values.
			bool valueUpdated = false;
			foreach (JCXTCommJsonModel adComm in AdditionalCommissions)
			{
				valueUpdated = false;
				// A JSON child whose SeqNum equals that of an existing child flagged
				// ExistsInDatabase is passed that child through Merge. The inner loop does not
				// stop at the first match, so every matching child is merged. With no match,
				// GenerateModel appends a new child, even when an entry with the same SeqNum
				// exists but is not yet in the database. Existing children missing from the JSON
				// stay in the list unchanged.
				foreach (JCXTComm modelAddlComm in model.AdditionalCommissions)
				{
					if (adComm.SeqNum == modelAddlComm.SeqNum && modelAddlComm.ExistsInDatabase)
					{
						valueUpdated = true;
						adComm.Merge(modelAddlComm);
					}
				}
				if (!valueUpdated)
				{
					model.AdditionalCommissions.Add(adComm.GenerateModel());
				}
			}
			// Tax certifications follow the same matching rule: merge into each stored child with
			// the same SeqNum, otherwise append a generated one.
			foreach (CertificationJsonModel cert in CustomerTaxCertifications)
			{
				valueUpdated = false;
				foreach (Certification modelCert in model.CustomerTaxCertifications)
				{
					if (cert.SeqNum == modelCert.SeqNum && modelCert.ExistsInDatabase)
					{
						valueUpdated = true;
						cert.Merge(modelCert);
					}
				}
				if (!valueUpdated)
				{
					model.CustomerTaxCertifications.Add(cert.GenerateModel());
				}
			}
			// Ship-to composites follow the same rule. This is the only place the list is
			// reconciled, because GetMergedModel skips it.
			foreach (CustShipCompositeJsonModel cscomp in CustShipComposites)
			{
				valueUpdated = false;
				foreach (CustShipComposite modelCompsite in model.CustShipComposites)
				{
					if (cscomp.SeqNum == modelCompsite.SeqNum && modelCompsite.ExistsInDatabase)
					{
						valueUpdated = true;
						cscomp.Merge(modelCompsite);
					}
				}
				if (!valueUpdated)
				{
					model.CustShipComposites.Add(cscomp.GenerateModel());
				}
			}
			return model;
		}
		#endregion
	}
}
