/*
 * Builds a supplier row for JSON that keeps the SupplierDataRow column names, such as
 * Supl_Address1, Pay_To and Account_No, instead of renaming them. It carries only the contact,
 * payee, terms, active, note and discount fields. The public constructor chains to the private
 * one, which sets empty or zero defaults, and then copies from the row, so a null row yields those
 * defaults. Unlike SupplierDataRowJsonModel, it sends phone and fax text exactly as the row holds
 * it. It also has no license, year-to-date, communication-count or audit properties.
 */
using Newtonsoft.Json;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.JsonModel.GridDataSources
{

	[JsonObject]
	public class SupplierDataRowJsonModel_Clarion
	{
		/// <summary>
		/// Unlike the other row models, this private constructor carries no JsonConstructor
		/// attribute. It sets the defaults that the public constructor chains to.
		/// </summary>
		private SupplierDataRowJsonModel_Clarion()
		{
			SeqNum = 0;
			Supplier = "";
			Supl_Address1 = "";
			Supl_Address2 = "";
			Supl_City_State = "";
			Supl_Cont = "";
			Supl_Cont_Phone = "";
			FaxNumber = "";
			EMail = "";
			SalesRepEMail = "";
			Account_No = "";
			Pay_To = "";
			Address1 = "";
			Address2 = "";
			City_State = "";
			Payee_Cont = "";
			Payee_Cont_Phone = "";
			Supl_Cont_FaxNumber = "";
			Terms_Days = 0;
			Active = false;
			HasNote = false;
			DefaultDiscountPercent = 0.00;
		}

		public SupplierDataRowJsonModel_Clarion(SupplierDataRow r) : this()
		{
			if (r != null)
			{
				SeqNum = r.SeqNum;
				Supplier = r.Supplier;
				Supl_Address1 = r.Supl_Address1;
				Supl_Address2 = r.Supl_Address2;
				Supl_City_State = r.Supl_City_State;
				Supl_Cont = r.Supl_Cont;
				Supl_Cont_Phone = r.Supl_Cont_Phone;
				FaxNumber = r.FaxNumber;
				// EMail takes the row's SupplierEMail, and DefaultDiscountPercent below takes
				// Disc_Perc. The other copied columns keep their source names.
				EMail = r.SupplierEMail;
				SalesRepEMail = r.SalesRepEMail;
				Account_No = r.Account_No;
				Pay_To = r.Pay_To;
				Address1 = r.Address1;
				Address2 = r.Address2;
				City_State = r.City_State;
				Payee_Cont = r.Payee_Cont;
				Payee_Cont_Phone = r.Payee_Cont_Phone;
				Supl_Cont_FaxNumber = r.Supl_Cont_FaxNumber;
				// Terms_Days is an int here, while SupplierDataRowJsonModel holds the same column
				// as a short.
				Terms_Days = r.Terms_Days;
				Active = r.Active;
				// HasNote is true only when the row's HasNotes count is above zero: a count of 2
				// gives true, and 0 or -1 gives false. The count itself is not sent.
				HasNote = r.HasNotes > 0;
				DefaultDiscountPercent = r.Disc_Perc;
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
		/// Supl_Address1
		/// </summary>
		[JsonProperty]
		public string Supl_Address1 { get; set; }

		/// <summary>
		/// Supl_Address2
		/// </summary>
		[JsonProperty]
		public string Supl_Address2 { get; set; }

		/// <summary>
		/// Supl_City_State
		/// </summary>
		[JsonProperty]
		public string Supl_City_State { get; set; }

		/// <summary>
		/// Supl_Cont
		/// </summary>
		[JsonProperty]
		public string Supl_Cont { get; set; }

		/// <summary>
		/// Supl_Cont_Phone
		/// </summary>
		[JsonProperty]
		public string Supl_Cont_Phone { get; set; }

		/// <summary>
		/// FaxNumber
		/// </summary>
		[JsonProperty]
		public string FaxNumber { get; set; }

		/// <summary>
		/// EMail
		/// </summary>
		[JsonProperty]
		public string EMail { get; set; }

		/// <summary>
		/// SalesRepEMail
		/// </summary>
		[JsonProperty]
		public string SalesRepEMail { get; set; }

		/// <summary>
		/// Account_No
		/// </summary>
		[JsonProperty]
		public string Account_No { get; set; }

		/// <summary>
		/// Pay_To
		/// </summary>
		[JsonProperty]
		public string Pay_To { get; set; }

		/// <summary>
		/// Address1
		/// </summary>
		[JsonProperty]
		public string Address1 { get; set; }

		/// <summary>
		/// Address2
		/// </summary>
		[JsonProperty]
		public string Address2 { get; set; }

		/// <summary>
		/// City_State
		/// </summary>
		[JsonProperty]
		public string City_State { get; set; }

		/// <summary>
		/// Payee_Cont
		/// </summary>
		[JsonProperty]
		public string Payee_Cont { get; set; }

		/// <summary>
		/// Payee_Cont_Phone
		/// </summary>
		[JsonProperty]
		public string Payee_Cont_Phone { get; set; }

		/// <summary>
		/// Supl_Cont_FaxNumber
		/// </summary>
		[JsonProperty]
		public string Supl_Cont_FaxNumber { get; set; }

		/// <summary>
		/// Terms_Days
		/// </summary>
		[JsonProperty]
		public int Terms_Days { get; set; }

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
	};
}
