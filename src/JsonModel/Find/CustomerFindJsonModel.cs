/*
 * Moves customer search criteria between JSON and a CustomerFind. Json.NET creates instances
 * through the private parameterless constructor. The public constructor chains to it and then
 * copies every filter from an existing CustomerFind, and GetModel builds a new CustomerFind from
 * the current values. Flags, lists and text start as null, while the four date ranges and two zip
 * ranges start as empty ValueRange objects. GetModel also passes on SmartSearchString and
 * RefreshList, which live in the base filter class; the constructor does not read them from the
 * CustomerFind.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class CustomerFindJsonModel : AbstractFindFilterJsonModel
	{
		/// <summary>
		/// This runs before Json.NET fills the properties, so any filter missing from the JSON
		/// keeps the value set here. That is null for nullable flags, lists and strings, and a new
		/// empty ValueRange for each range, so those properties are not null when omitted.
		/// </summary>
		[JsonConstructor]
		private CustomerFindJsonModel() : base()
		{
			ShowMain = null;
			ShowBranch = null;
			ShowStandAlone = null;
			Stores = null;
			SalesPerson = null;
			ActiveOnly = null;
			MailingCustomersOnly = null;
			IncludeProspects = null;
			RecentEditedOnly = null;
			RecentAddedOnly = null;
			DateEntered = new ValueRange<Date>();
			MemberSince = new ValueRange<Date>();
			RenewalDate = new ValueRange<Date>();
			LastPurchase = new ValueRange<Date>();
			CustomerTypes = null;
			BusinessSold = null;
			BusinessShip = null;
			CustomerName = null;
			CustomerAddress1 = null;
			CustomerAddress2 = null;
			CustomerCity = null;
			CustomerState = null;
			CustomerCountry = null;
			CustomerZip = new ValueRange<string>();
			ShipName = null;
			ShipAddress1 = null;
			ShipAddress2 = null;
			ShipCity = null;
			ShipState = null;
			ShipCountry = null;
			ShipZip = new ValueRange<string>();
			Telephone1 = null;
			Telephone2 = null;
			Telephone3 = null;
			Telephone4 = null;
			Telephone5 = null;
			Email = null;
			Contact1 = null;
			Contact2 = null;
			OwnerID = null;
			MemberID = null;
		}

		public CustomerFindJsonModel(CustomerFind customerFind) : this()
		{
			// A null customerFind copies nothing and leaves every default from the parameterless
			// constructor in place.
			if (customerFind != null)
			{
				ShowMain = customerFind.ShowMain;
				ShowBranch = customerFind.ShowBranch;
				ShowStandAlone = customerFind.ShowStandAlone;
				// Stores and CustomerTypes are List<int> references, so this object and the source
				// CustomerFind share the same list instances; adding to one list changes what both
				// see.
				Stores = customerFind.Stores;
				SalesPerson = customerFind.SalesPerson;
				ActiveOnly = customerFind.ActiveOnly;
				MailingCustomersOnly = customerFind.MailingCustomersOnly;
				IncludeProspects = customerFind.IncludeProspects;
				RecentEditedOnly = customerFind.RecentEditedOnly;
				RecentAddedOnly = customerFind.RecentAddedOnly;
				DateEntered = customerFind.DateEntered;
				MemberSince = customerFind.MemberSince;
				RenewalDate = customerFind.RenewalDate;
				LastPurchase = customerFind.LastPurchase;
				CustomerTypes = customerFind.CustomerTypes;
				BusinessSold = customerFind.BusinessSold;
				BusinessShip = customerFind.BusinessShip;
				CustomerName = customerFind.CustomerName;
				CustomerAddress1 = customerFind.CustomerAddress1;
				CustomerAddress2 = customerFind.CustomerAddress2;
				CustomerCity = customerFind.CustomerCity;
				CustomerState = customerFind.CustomerState;
				CustomerCountry = customerFind.CustomerCountry;
				CustomerZip = customerFind.CustomerZip;
				ShipName = customerFind.ShipName;
				ShipAddress1 = customerFind.ShipAddress1;
				ShipAddress2 = customerFind.ShipAddress2;
				ShipCity = customerFind.ShipCity;
				ShipState = customerFind.ShipState;
				ShipCountry = customerFind.ShipCountry;
				ShipZip = customerFind.ShipZip;
				Telephone1 = customerFind.Telephone1;
				Telephone2 = customerFind.Telephone2;
				Telephone3 = customerFind.Telephone3;
				Telephone4 = customerFind.Telephone4;
				Telephone5 = customerFind.Telephone5;
				Email = customerFind.Email;
				Contact1 = customerFind.Contact1;
				Contact2 = customerFind.Contact2;
				OwnerID = customerFind.OwnerID;
				MemberID = customerFind.MemberID;
			}
		}

		#region JsonProperty

		[JsonProperty]
		public bool? ShowMain { get; set; }

		[JsonProperty]
		public bool? ShowBranch { get; set; }

		[JsonProperty]
		public bool? ShowStandAlone { get; set; }

		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public string SalesPerson { get; set; }

		[JsonProperty]
		public bool? ActiveOnly { get; set; }

		[JsonProperty]
		public bool? MailingCustomersOnly { get; set; }

		/// <summary>
		/// This is a nullable int rather than a nullable bool like the neighbouring filters, and it
		/// passes to and from the model without conversion.
		/// </summary>
		[JsonProperty]
		public int? IncludeProspects { get; set; }

		[JsonProperty]
		public bool? RecentEditedOnly { get; set; }

		[JsonProperty]
		public bool? RecentAddedOnly { get; set; }

		/// <summary>
		/// The date filters are ranges, and the parameterless constructor gives each one its own
		/// new instance rather than sharing one.
		/// </summary>
		[JsonProperty]
		public ValueRange<Date> DateEntered { get; set; }

		[JsonProperty]
		public ValueRange<Date> MemberSince { get; set; }

		[JsonProperty]
		public ValueRange<Date> RenewalDate { get; set; }

		[JsonProperty]
		public ValueRange<Date> LastPurchase { get; set; }

		[JsonProperty]
		public List<int> CustomerTypes { get; set; }

		[JsonProperty]
		public string BusinessSold { get; set; }

		[JsonProperty]
		public string BusinessShip { get; set; }

		[JsonProperty]
		public string CustomerName { get; set; }

		[JsonProperty]
		public string CustomerAddress1 { get; set; }

		[JsonProperty]
		public string CustomerAddress2 { get; set; }

		[JsonProperty]
		public string CustomerCity { get; set; }

		[JsonProperty]
		public string CustomerState { get; set; }

		[JsonProperty]
		public string CustomerCountry { get; set; }

		/// <summary>
		/// Zip codes are filtered as a range of strings, both here and for the ship-to address
		/// below.
		/// </summary>
		[JsonProperty]
		public ValueRange<string> CustomerZip { get; set; }

		[JsonProperty]
		public string ShipName { get; set; }

		[JsonProperty]
		public string ShipAddress1 { get; set; }

		[JsonProperty]
		public string ShipAddress2 { get; set; }

		[JsonProperty]
		public string ShipCity { get; set; }

		[JsonProperty]
		public string ShipState { get; set; }

		[JsonProperty]
		public string ShipCountry { get; set; }

		[JsonProperty]
		public ValueRange<string> ShipZip { get; set; }

		/// <summary>
		/// Up to five telephone filters and two contact filters are kept as separate string
		/// properties, and each is copied one to one in both directions.
		/// </summary>
		[JsonProperty]
		public string Telephone1 { get; set; }

		[JsonProperty]
		public string Telephone2 { get; set; }

		[JsonProperty]
		public string Telephone3 { get; set; }

		[JsonProperty]
		public string Telephone4 { get; set; }

		[JsonProperty]
		public string Telephone5 { get; set; }

		[JsonProperty]
		public string Email { get; set; }

		[JsonProperty]
		public string Contact1 { get; set; }

		[JsonProperty]
		public string Contact2 { get; set; }

		/// <summary>
		/// OwnerID and MemberID stay null unless set, and GetModel passes null through, so the
		/// model receives the same unset value.
		/// </summary>
		[JsonProperty]
		public int? OwnerID { get; set; }

		[JsonProperty]
		public int? MemberID { get; set; }

		#endregion

		/// <summary>
		/// Builds a fresh CustomerFind on each call. The lists are handed over by reference rather
		/// than cloned, so the model and this object share them.
		/// </summary>
		public CustomerFind GetModel()
		{
			CustomerFind cf = new CustomerFind()
			{
				SmartSearchString = SmartSearchString,
				ShowMain = ShowMain,
				ShowBranch = ShowBranch,
				ShowStandAlone = ShowStandAlone,
				Stores = Stores,
				SalesPerson = SalesPerson,
				ActiveOnly = ActiveOnly,
				MailingCustomersOnly = MailingCustomersOnly,
				IncludeProspects = IncludeProspects,
				RecentEditedOnly = RecentEditedOnly,
				RecentAddedOnly = RecentAddedOnly,
				DateEntered = DateEntered,
				MemberSince = MemberSince,
				RenewalDate = RenewalDate,
				LastPurchase = LastPurchase,
				CustomerTypes = CustomerTypes,
				BusinessSold = BusinessSold,
				BusinessShip = BusinessShip,
				CustomerName = CustomerName,
				CustomerAddress1 = CustomerAddress1,
				CustomerAddress2 = CustomerAddress2,
				CustomerCity = CustomerCity,
				CustomerState = CustomerState,
				CustomerCountry = CustomerCountry,
				CustomerZip = CustomerZip,
				ShipName = ShipName,
				ShipAddress1 = ShipAddress1,
				ShipAddress2 = ShipAddress2,
				ShipCity = ShipCity,
				ShipState = ShipState,
				ShipCountry = ShipCountry,
				ShipZip = ShipZip,
				Telephone1 = Telephone1,
				Telephone2 = Telephone2,
				Telephone3 = Telephone3,
				Telephone4 = Telephone4,
				Telephone5 = Telephone5,
				Email = Email,
				Contact1 = Contact1,
				Contact2 = Contact2,
				OwnerID = OwnerID,
				MemberID = MemberID,
				RefreshList = RefreshList
			};

			return cf;
		}
	}
}
