/*
 * Builds the JSON shape of one supplier grid row from a SupplierDataRow. It renames the row's
 * short column names into spelled-out properties and passes the phone and fax numbers through
 * JsonHelper.TelephoneToJson. The private constructor, which Json.NET uses when reading, sets
 * every property to an empty, zero or null default. The public constructor chains to it and then
 * overwrites from the row, so a null row gives all defaults and any property the copy skips keeps
 * its default. The communication-count properties have private setters and change only in the
 * constructors or when Json.NET fills them, which JsonProperty allows.
 */
using Newtonsoft.Json;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Communication.Center;
using System;
using Date = Zenlavo.Model.Types.Date;

namespace Zenlavo.JsonModel.GridDataSources
{

	[JsonObject]
	public class SupplierDataRowJsonModel : ICommunicationsCounts
	{
		/// <summary>
		/// This attribute makes Json.NET create instances through this constructor. Deserialized
		/// values then replace these defaults, and properties absent from the JSON keep them.
		/// </summary>
		[JsonConstructor]
		private SupplierDataRowJsonModel()
		{
			SeqNum = 0;
			Supplier = "";
			SupplierAddress1 = "";
			SupplierAddress2 = "";
			SupplierCityState = "";
			SupplierContact = "";
			SupplierContactPhone = "";
			SupplierFaxNumber = "";
			SupplierEMail = "";
			SalesRepEMail = "";
			AccountNumber = "";
			Payee = "";
			PayeeAddress1 = "";
			PayeeAddress2 = "";
			PayeeCityState = "";
			PayeeContact = "";
			PayeeContactPhone = "";
			PayeeFaxNumber = "";
			TermsDays = 0;
			Active = false;
			HasNote = false;
			DefaultDiscountPercent = 0.0;
			ContractorLicense = "";
			// The license, certificate and policy dates default to null rather than a fixed date,
			// so a row without them sends null for both ends of each span.
			ContractorLicenseBegin = null;
			ContractorLicenseEnd = null;
			SpecialtyLicense = "";
			SpecialtyLicenseBegin = null;
			SpecialtyLicenseEnd = null;
			SelfInsuranceCertificate = "";
			SelfInsuranceCertificateBegin = null;
			SelfInsuranceCertificateEnd = null;
			WorkersCompensationPolicy = "";
			WorkersCompensationPolicyBegin = null;
			WorkersCompensationPolicyEnd = null;
			YTDGross = 0.00;
			YTDNet = 0.00;

			HasNotes = 0;
			HasRemarks = 0;
			HasAttachments = 0;

			// used in Communication center
			HasContacts = 0;
			// HasPDFHistory and HasOrderTracking start at -1, and the public constructor never
			// assigns them, so every instance built from a row still sends -1 for both.
			// HasContacts starts at 0 here and is later copied from the row, which the
			// recurring-payable row does not do.
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = 0;

			InsertedBy = "";
			InsertedDateTime = null;

			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Chaining to this() applies the defaults before the copy, so a null r returns an object
		/// holding only those defaults.
		/// </summary>
		public SupplierDataRowJsonModel(SupplierDataRow r) : this()
		{
			if (r != null)
			{
				SeqNum = r.SeqNum;
				Supplier = r.Supplier;
				// Row columns with a Supl_ prefix map to the Supplier... properties. The
				// unprefixed Pay_To, Address1, Address2 and City_State columns map to the Payee...
				// properties.
				SupplierAddress1 = r.Supl_Address1;
				SupplierAddress2 = r.Supl_Address2;
				SupplierCityState = r.Supl_City_State;
				SupplierContact = r.Supl_Cont;
				// The two supplier numbers and the two payee numbers all go through
				// JsonHelper.TelephoneToJson, so these four properties hold that method's output
				// rather than the raw row text.
				SupplierContactPhone = JsonHelper.TelephoneToJson(r.Supl_Cont_Phone);
				SupplierFaxNumber = JsonHelper.TelephoneToJson(r.FaxNumber);
				SupplierEMail = r.SupplierEMail;
				SalesRepEMail = r.SalesRepEMail;
				AccountNumber = r.Account_No;
				Payee = r.Pay_To;
				PayeeAddress1 = r.Address1;
				PayeeAddress2 = r.Address2;
				PayeeCityState = r.City_State;
				PayeeContact = r.Payee_Cont;
				PayeeContactPhone = JsonHelper.TelephoneToJson(r.Payee_Cont_Phone);
				// PayeeFaxNumber is filled from the row's Supl_Cont_FaxNumber column, while
				// SupplierFaxNumber above comes from FaxNumber. Check both lines together when
				// changing either mapping.
				PayeeFaxNumber = JsonHelper.TelephoneToJson(r.Supl_Cont_FaxNumber);
				// TermsDays is a short, so this line compiles only while the row's Terms_Days
				// converts to short implicitly.
				TermsDays = r.Terms_Days;
				Active = r.Active;
				// HasNote reduces the row's integer HasNotes to a flag: a count of 3 gives true,
				// while 0 or -1 gives false. The same integer is also copied unchanged into
				// HasNotes below, so the JSON carries both forms.
				HasNote = r.HasNotes > 0;
				DefaultDiscountPercent = r.Disc_Perc;
				ContractorLicense = r.ContractorLicense;
				ContractorLicenseBegin = r.ContractorLicenseBegin;
				ContractorLicenseEnd = r.ContractorLicenseEnd;
				SpecialtyLicense = r.SpecialtyLicense;
				SpecialtyLicenseBegin = r.SpecialtyLicenseBegin;
				SpecialtyLicenseEnd = r.SpecialtyLicenseEnd;
				SelfInsuranceCertificate = r.SelfInsuranceCertificate;
				SelfInsuranceCertificateBegin = r.SelfInsuranceCertificateBegin;
				SelfInsuranceCertificateEnd = r.SelfInsuranceCertificateEnd;
				WorkersCompensationPolicy = r.WorkersCompensationPolicy;
				WorkersCompensationPolicyBegin = r.WorkersCompensationPolicyBegin;
				WorkersCompensationPolicyEnd = r.WorkersCompensationPolicyEnd;
				YTDGross = r.YTDGross;
				YTDNet = r.YTDNet;

				// HasNotes, HasRemarks and HasAttachments are copied as raw integers, so their
				// defaults are replaced by whatever value the row holds.
				HasNotes = r.HasNotes;
				HasRemarks = r.HasRemarks;
				HasAttachments = r.HasAttachments;

				// used in Communication center
				HasContacts = r.HasContacts;
				HasInterofficeMail = r.HasInterofficeMail;

				InsertedBy = r.InsertedBy;
				InsertedDateTime = r.InsertedDateTime;

				LastChangedBy = r.LastChangedBy;
				LastChangedDateTime = r.LastChangedDateTime;
			}
		}

		/// <summary>
		/// SeqNum
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Supplier
		/// </summary>
		[JsonProperty]
		public string Supplier { get; set; }

		/// <summary>
		/// SupplierAddress1
		/// </summary>
		[JsonProperty]
		public string SupplierAddress1 { get; set; }

		/// <summary>
		/// SupplierAddress2
		/// </summary>
		[JsonProperty]
		public string SupplierAddress2 { get; set; }

		/// <summary>
		/// SupplierCityState
		/// </summary>
		[JsonProperty]
		public string SupplierCityState { get; set; }

		/// <summary>
		/// SupplierContact
		/// </summary>
		[JsonProperty]
		public string SupplierContact { get; set; }

		/// <summary>
		/// SupplierContactPhone
		/// </summary>
		[JsonProperty]
		public string SupplierContactPhone { get; set; }

		/// <summary>
		/// SupplierFaxNumber
		/// </summary>
		[JsonProperty]
		public string SupplierFaxNumber { get; set; }

		/// <summary>
		/// SupplierEMail
		/// </summary>
		[JsonProperty]
		public string SupplierEMail { get; set; }

		/// <summary>
		/// SalesRepEMail
		/// </summary>
		[JsonProperty]
		public string SalesRepEMail { get; set; }

		/// <summary>
		/// AccountNumber
		/// </summary>
		[JsonProperty]
		public string AccountNumber { get; set; }

		/// <summary>
		/// Payee
		/// </summary>
		[JsonProperty]
		public string Payee { get; set; }

		/// <summary>
		/// PayeeAddress1
		/// </summary>
		[JsonProperty]
		public string PayeeAddress1 { get; set; }

		/// <summary>
		/// PayeeAddress2
		/// </summary>
		[JsonProperty]
		public string PayeeAddress2 { get; set; }

		/// <summary>
		/// PayeeCityState
		/// </summary>
		[JsonProperty]
		public string PayeeCityState { get; set; }

		/// <summary>
		/// PayeeContact
		/// </summary>
		[JsonProperty]
		public string PayeeContact { get; set; }

		/// <summary>
		/// PayeeContactPhone
		/// </summary>
		[JsonProperty]
		public string PayeeContactPhone { get; set; }

		/// <summary>
		/// PayeeFaxNumber
		/// </summary>
		[JsonProperty]
		public string PayeeFaxNumber { get; set; }

		/// <summary>
		/// TermsDays
		/// </summary>
		[JsonProperty]
		public short TermsDays { get; set; }

		/// <summary>
		/// Active
		/// </summary>
		[JsonProperty]
		public bool Active { get; set; }

		/// <summary>
		/// HasNote
		/// </summary>
		[JsonProperty]
		public bool HasNote { get; set; }

		/// <summary>
		/// DefaultDiscountPercent
		/// </summary>
		[JsonProperty]
		public double DefaultDiscountPercent { get; set; }

		/// <summary>
		/// ContractorLicense
		/// </summary>
		[JsonProperty]
		public string ContractorLicense { get; set; }

		/// <summary>
		/// ContractorLicenseBegin
		/// </summary>
		[JsonProperty]
		public Date ContractorLicenseBegin { get; set; }

		/// <summary>
		/// ContractorLicenseEnd
		/// </summary>
		[JsonProperty]
		public Date ContractorLicenseEnd { get; set; }

		/// <summary>
		/// SpecialtyLicense
		/// </summary>
		[JsonProperty]
		public string SpecialtyLicense { get; set; }

		/// <summary>
		/// SpecialtyLicenseBegin
		/// </summary>
		[JsonProperty]
		public Date SpecialtyLicenseBegin { get; set; }

		/// <summary>
		/// SpecialtyLicenseEnd
		/// </summary>
		[JsonProperty]
		public Date SpecialtyLicenseEnd { get; set; }

		/// <summary>
		/// SelfInsuranceCertificate
		/// </summary>
		[JsonProperty]
		public string SelfInsuranceCertificate { get; set; }

		/// <summary>
		/// SelfInsuranceCertificateBegin
		/// </summary>
		[JsonProperty]
		public Date SelfInsuranceCertificateBegin { get; set; }

		/// <summary>
		/// SelfInsuranceCertificateEnd
		/// </summary>
		[JsonProperty]
		public Date SelfInsuranceCertificateEnd { get; set; }

		/// <summary>
		/// WorkersCompensationPolicy
		/// </summary>
		[JsonProperty]
		public string WorkersCompensationPolicy { get; set; }

		/// <summary>
		/// WorkersCompensationPolicyBegin
		/// </summary>
		[JsonProperty]
		public Date WorkersCompensationPolicyBegin { get; set; }

		/// <summary>
		/// WorkersCompensationPolicyEnd
		/// </summary>
		[JsonProperty]
		public Date WorkersCompensationPolicyEnd { get; set; }

		/// <summary>
		/// YTDGross
		/// </summary>
		[JsonProperty]
		public double YTDGross { get; set; }

		/// <summary>
		/// YTDNet
		/// </summary>
		[JsonProperty]
		public double YTDNet { get; set; }

		/// <summary>
		/// HasNotes
		/// </summary>
		[JsonProperty]
		public int HasNotes { get; private set; }

		/// <summary>
		/// HasRemarks
		/// </summary>
		[JsonProperty]
		public int HasRemarks { get; private set; }

		/// <summary>
		/// HasAttachments
		/// </summary>
		[JsonProperty]
		public int HasAttachments { get; private set; }

		/// <summary>
		/// HasContacts
		/// </summary>
		[JsonProperty]
		public int HasContacts { get; private set; }

		/// <summary>
		/// HasPDFHistory
		/// </summary>
		[JsonProperty]
		public int HasPDFHistory { get; private set; }

		/// <summary>
		/// HasOrderTracking
		/// </summary>
		[JsonProperty]
		public int HasOrderTracking { get; private set; }

		/// <summary>
		/// HasInterofficeMail
		/// </summary>
		[JsonProperty]
		public int HasInterofficeMail { get; private set; }

		/// <summary>
		/// InsertedBy
		/// </summary>
		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// InsertedDateTime
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		/// <summary>
		/// LastChangedBy
		/// </summary>
		[JsonProperty]
		public string LastChangedBy { get; set; }

		/// <summary>
		/// LastChangedDateTime
		/// </summary>
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
	}
}
