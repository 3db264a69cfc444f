/*
 * Maps a Supplier, with its addresses, contacts, payment terms, flags, licence and insurance
 * periods and audit fields, to and from JSON through Newtonsoft.Json. Most values are copied as
 * they are. Six telephone and fax fields go through JsonHelper.TelephoneToJson when building from
 * a model and through TelephoneFromJson in GenerateModel. Eight date-period fields use
 * ZenlavoDateConverter for their JSON form. GenerateModel overwrites every field of the supplier
 * found by SeqNum, or of a new one. Equality and hashing depend on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class SupplierJsonModel
	{
		/// <summary>
		/// Strings start as "", numbers at 0, the boolean flags at false and every nullable date at
		/// null. Newtonsoft.Json begins from these values, so any property the JSON omits keeps
		/// them and GenerateModel later writes them onto the supplier.
		/// </summary>
		[JsonConstructor]
		private SupplierJsonModel()
		{
			SeqNum = 0;
			Description = "";
			Supl_Address1 = "";
			Supl_Address2 = "";
			Supl_City_State = "";
			Supl_Cont = "";
			Supl_Cont_Phone = "";
			Pay_To = "";
			Address1 = "";
			Address2 = "";
			City_State = "";
			Payee_Cont = "";
			Payee_Cont_Phone = "";
			Terms_Days = 0;
			Disc_Perc = 0d;
			Ytd_Purch_Grs = 0d;
			Ytd_Purch_Net = 0d;
			Account_No = "";
			SS_Number = "";
			EMail = "";
			Load = 0d;
			Supl_Cont_FaxNumber = "";
			FaxNumber = "";
			OrderDesk = "";
			CustomerService = "";
			SalesRepPhone = "";
			SalesRepCell = "";
			SalesRepEMail = "";
			DistrictManager = "";
			CreditDept = "";
			BankActNumber = "";
			TRNumber = "";
			Type = "";
			PreNote = false;
			InActive = false;
			DoNotPay = 0;
			DoNotAccrue = false;
			RemittanceEMail = "";
			LodgementRef = "";
			NoTaxDoc = false;
			ContractorLic = "";
			// Licence and policy periods default to null, so an absent begin or end date stays
			// empty instead of taking a placeholder value.
			ContractorLicBegin = null;
			ContractorLicEnd = null;
			SpecialtyLic = "";
			SpecialtyLicBegin = null;
			SpecialtyLicEnd = null;
			SelfInsCert = "";
			SelfInsCertBegin = null;
			SelfInsCertEnd = null;
			WorkCompPolicy = "";
			WorkCompPolicyBegin = null;
			WorkCompPolicyEnd = null;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			GST_Number = "";
		}

		/// <summary>
		/// A null supplier gives an object with only the defaults. Otherwise each field is copied,
		/// and the telephone-type values pass through JsonHelper first.
		/// </summary>
		public SupplierJsonModel(Supplier supplier)
			: this()
		{
			if (supplier != null)
			{
				SeqNum = supplier.SeqNum;
				Description = supplier.Description;
				Supl_Address1 = supplier.Supl_Address1;
				Supl_Address2 = supplier.Supl_Address2;
				Supl_City_State = supplier.Supl_City_State;
				Supl_Cont = supplier.Supl_Cont;
				// The phone values pass through TelephoneToJson here and TelephoneFromJson in
				// GenerateModel. A field added to either list without the other would come back
				// converted only one way.
				Supl_Cont_Phone = JsonHelper.TelephoneToJson(supplier.Supl_Cont_Phone);
				Pay_To = supplier.Pay_To;
				Address1 = supplier.Address1;
				Address2 = supplier.Address2;
				City_State = supplier.City_State;
				Payee_Cont = supplier.Payee_Cont;
				Payee_Cont_Phone = JsonHelper.TelephoneToJson(supplier.Payee_Cont_Phone);
				Terms_Days = supplier.Terms_Days;
				Disc_Perc = supplier.Disc_Perc;
				Ytd_Purch_Grs = supplier.Ytd_Purch_Grs;
				Ytd_Purch_Net = supplier.Ytd_Purch_Net;
				Account_No = supplier.Account_No;
				SS_Number = supplier.SS_Number;
				EMail = supplier.EMail;
				Load = supplier.Load;
				// Both fax numbers take the same telephone conversion as the phone fields.
				Supl_Cont_FaxNumber = JsonHelper.TelephoneToJson(supplier.Supl_Cont_FaxNumber);
				FaxNumber = JsonHelper.TelephoneToJson(supplier.FaxNumber);
				// OrderDesk and CustomerService are copied unconverted, unlike the telephone
				// fields around them, and GenerateModel likewise writes them back unchanged.
				OrderDesk = supplier.OrderDesk;
				CustomerService = supplier.CustomerService;
				SalesRepPhone = JsonHelper.TelephoneToJson(supplier.SalesRepPhone);
				SalesRepCell = JsonHelper.TelephoneToJson(supplier.SalesRepCell);
				SalesRepEMail = supplier.SalesRepEMail;
				DistrictManager = supplier.DistrictManager;
				CreditDept = supplier.CreditDept;
				BankActNumber = supplier.BankActNumber;
				TRNumber = supplier.TRNumber;
				Type = supplier.Type;
				PreNote = supplier.PreNote;
				InActive = supplier.InActive;
				DoNotPay = supplier.DoNotPay;
				DoNotAccrue = supplier.DoNotAccrue;
				RemittanceEMail = supplier.RemittanceEMail;
				LodgementRef = supplier.LodgementRef;
				NoTaxDoc = supplier.NoTaxDoc;
				ContractorLic = supplier.ContractorLic;
				ContractorLicBegin = supplier.ContractorLicBegin;
				ContractorLicEnd = supplier.ContractorLicEnd;
				SpecialtyLic = supplier.SpecialtyLic;
				SpecialtyLicBegin = supplier.SpecialtyLicBegin;
				SpecialtyLicEnd = supplier.SpecialtyLicEnd;
				SelfInsCert = supplier.SelfInsCert;
				SelfInsCertBegin = supplier.SelfInsCertBegin;
				SelfInsCertEnd = supplier.SelfInsCertEnd;
				WorkCompPolicy = supplier.WorkCompPolicy;
				WorkCompPolicyBegin = supplier.WorkCompPolicyBegin;
				WorkCompPolicyEnd = supplier.WorkCompPolicyEnd;
				InsertedBy = supplier.InsertedBy;
				InsertedDateTime = supplier.InsertedDateTime;
				LastChangedBy = supplier.LastChangedBy;
				LastChangedDateTime = supplier.LastChangedDateTime;
				GST_Number = supplier.GST_Number;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string Supl_Address1 { get; set; }

		[JsonProperty]
		public string Supl_Address2 { get; set; }

		[JsonProperty]
		public string Supl_City_State { get; set; }

		[JsonProperty]
		public string Supl_Cont { get; set; }

		[JsonProperty]
		public string Supl_Cont_Phone { get; set; }

		[JsonProperty]
		public string Pay_To { get; set; }

		[JsonProperty]
		public string Address1 { get; set; }

		[JsonProperty]
		public string Address2 { get; set; }

		[JsonProperty]
		public string City_State { get; set; }

		[JsonProperty]
		public string Payee_Cont { get; set; }

		[JsonProperty]
		public string Payee_Cont_Phone { get; set; }

		/// <summary>
		/// Terms_Days is a short, so it holds -32768 to 32767, and JSON must supply a whole number
		/// in that range.
		/// </summary>
		[JsonProperty]
		public short Terms_Days { get; set; }

		[JsonProperty]
		public double Disc_Perc { get; set; }

		[JsonProperty]
		public double Ytd_Purch_Grs { get; set; }

		[JsonProperty]
		public double Ytd_Purch_Net { get; set; }

		[JsonProperty]
		public string Account_No { get; set; }

		[JsonProperty]
		public string SS_Number { get; set; }

		[JsonProperty]
		public string EMail { get; set; }

		[JsonProperty]
		public double Load { get; set; }

		[JsonProperty]
		public string Supl_Cont_FaxNumber { get; set; }

		[JsonProperty]
		public string FaxNumber { get; set; }

		[JsonProperty]
		public string OrderDesk { get; set; }

		[JsonProperty]
		public string CustomerService { get; set; }

		[JsonProperty]
		public string SalesRepPhone { get; set; }

		[JsonProperty]
		public string SalesRepCell { get; set; }

		[JsonProperty]
		public string SalesRepEMail { get; set; }

		[JsonProperty]
		public string DistrictManager { get; set; }

		[JsonProperty]
		public string CreditDept { get; set; }

		[JsonProperty]
		public string BankActNumber { get; set; }

		[JsonProperty]
		public string TRNumber { get; set; }

		[JsonProperty]
		public string Type { get; set; }

		[JsonProperty]
		public bool PreNote { get; set; }

		[JsonProperty]
		public bool InActive { get; set; }

		/// <summary>
		/// DoNotPay is a byte holding 0 to 255, unlike the bool flags beside it, so its JSON form
		/// is a number rather than true or false.
		/// </summary>
		[JsonProperty]
		public byte DoNotPay { get; set; }

		[JsonProperty]
		public bool DoNotAccrue { get; set; }

		[JsonProperty]
		public string RemittanceEMail { get; set; }

		[JsonProperty]
		public string LodgementRef { get; set; }

		[JsonProperty]
		public bool NoTaxDoc { get; set; }

		[JsonProperty]
		public string ContractorLic { get; set; }

		/// <summary>
		/// Dates of the Zenlavo Date type need ZenlavoDateConverter, because Newtonsoft.Json has
		/// no built-in handling for them.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date ContractorLicBegin { get; set; }

		/// <summary>
		/// Each begin and end date, not only ContractorLicBegin, carries the converter, so all
		/// eight period dates share one JSON format.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date ContractorLicEnd { get; set; }

		[JsonProperty]
		public string SpecialtyLic { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date SpecialtyLicBegin { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date SpecialtyLicEnd { get; set; }

		[JsonProperty]
		public string SelfInsCert { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date SelfInsCertBegin { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date SelfInsCertEnd { get; set; }

		[JsonProperty]
		public string WorkCompPolicy { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date WorkCompPolicyBegin { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date WorkCompPolicyEnd { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public string GST_Number { get; set; }

		public Supplier GenerateModel()
		{
			// The same SeqNum lookup decides between updating an existing supplier and creating a
			// new one. A SeqNum of 0, which the JSON gets when it omits the field, is passed to
			// Get like any other value.
			Supplier supplier = Supplier.Get(SeqNum);
			if (supplier == null)
			{
				supplier = new Supplier();
			}

			supplier.SeqNum = SeqNum;
			supplier.Description = Description;
			supplier.Supl_Address1 = Supl_Address1;
			supplier.Supl_Address2 = Supl_Address2;
			supplier.Supl_City_State = Supl_City_State;
			supplier.Supl_Cont = Supl_Cont;
			// TelephoneFromJson reverses the conversion applied in the constructor, so a phone
			// value moves from model to JSON and back through the matching helper pair.
			supplier.Supl_Cont_Phone = JsonHelper.TelephoneFromJson(Supl_Cont_Phone);
			supplier.Pay_To = Pay_To;
			supplier.Address1 = Address1;
			supplier.Address2 = Address2;
			supplier.City_State = City_State;
			supplier.Payee_Cont = Payee_Cont;
			supplier.Payee_Cont_Phone = JsonHelper.TelephoneFromJson(Payee_Cont_Phone);
			supplier.Terms_Days = Terms_Days;
			supplier.Disc_Perc = Disc_Perc;
			supplier.Ytd_Purch_Grs = Ytd_Purch_Grs;
			supplier.Ytd_Purch_Net = Ytd_Purch_Net;
			supplier.Account_No = Account_No;
			supplier.SS_Number = SS_Number;
			supplier.EMail = EMail;
			supplier.Load = Load;
			supplier.Supl_Cont_FaxNumber = JsonHelper.TelephoneFromJson(Supl_Cont_FaxNumber);
			supplier.FaxNumber = JsonHelper.TelephoneFromJson(FaxNumber);
			supplier.OrderDesk = OrderDesk;
			supplier.CustomerService = CustomerService;
			supplier.SalesRepPhone = JsonHelper.TelephoneFromJson(SalesRepPhone);
			supplier.SalesRepCell = JsonHelper.TelephoneFromJson(SalesRepCell);
			supplier.SalesRepEMail = SalesRepEMail;
			supplier.DistrictManager = DistrictManager;
			supplier.CreditDept = CreditDept;
			supplier.BankActNumber = BankActNumber;
			supplier.TRNumber = TRNumber;
			supplier.Type = Type;
			supplier.PreNote = PreNote;
			supplier.InActive = InActive;
			supplier.DoNotPay = DoNotPay;
			supplier.DoNotAccrue = DoNotAccrue;
			supplier.RemittanceEMail = RemittanceEMail;
			supplier.LodgementRef = LodgementRef;
			supplier.NoTaxDoc = NoTaxDoc;
			supplier.ContractorLic = ContractorLic;
			// The Date values are assigned directly with no conversion in this method, because the
			// property and the model field share the Zenlavo Date type.
			supplier.ContractorLicBegin = ContractorLicBegin;
			supplier.ContractorLicEnd = ContractorLicEnd;
			supplier.SpecialtyLic = SpecialtyLic;
			supplier.SpecialtyLicBegin = SpecialtyLicBegin;
			supplier.SpecialtyLicEnd = SpecialtyLicEnd;
			supplier.SelfInsCert = SelfInsCert;
			supplier.SelfInsCertBegin = SelfInsCertBegin;
			supplier.SelfInsCertEnd = SelfInsCertEnd;
			supplier.WorkCompPolicy = WorkCompPolicy;
			supplier.WorkCompPolicyBegin = WorkCompPolicyBegin;
			supplier.WorkCompPolicyEnd = WorkCompPolicyEnd;
			// The audit fields come from the JSON as well, so whatever InsertedBy and
			// InsertedDateTime the payload holds replace the values on an existing supplier.
			supplier.InsertedBy = InsertedBy;
			supplier.InsertedDateTime = InsertedDateTime;
			supplier.LastChangedBy = LastChangedBy;
			supplier.LastChangedDateTime = LastChangedDateTime;
			supplier.GST_Number = GST_Number;
			return supplier;
		}

		public override string ToString()
		{
			return "SupplierJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Only SeqNum is compared, so two payloads for supplier 12 with different descriptions
			// are equal and hash alike.
			return obj != null && obj is SupplierJsonModel && ((SupplierJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}


		/// <summary>
		/// Returns an empty list for null input, and wraps each supplier in order, applying the
		/// telephone conversion to every one.
		/// </summary>
		public static List<SupplierJsonModel> ToJsonModel(List<Supplier> models)
		{
			List<SupplierJsonModel> jsonModels = new List<SupplierJsonModel>();
			if (models != null)
			{
				foreach (Supplier model in models)
				{
					jsonModels.Add(new SupplierJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
