/*
 * Turns a RecurringPayableDataRow into a flat object that Json.NET writes and reads as a grid row.
 * The private constructor gives every property a default. The public constructor chains to it
 * before copying from the row, so a null row yields only the defaults, and any property the copy
 * skips keeps its default. The communication-count properties have private setters, so outside
 * code cannot change them. They are set only in the constructors or by Json.NET, which can use
 * those setters because the properties carry JsonProperty.
 */
using Newtonsoft.Json;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Communication.Center;
using System;

namespace Zenlavo.JsonModel.GridDataSources
{
	/// <summary>
	/// RecurringPayableDataRow
	/// </summary>
	public class RecurringPayableDataRowJsonModel : ICommunicationsCounts
	{
		/// <summary>
		/// The attribute makes Json.NET build instances through this private constructor rather
		/// than the public one, which needs a source row. Values read from the JSON then overwrite
		/// these defaults, and properties missing from the JSON keep them.
		/// </summary>
		[JsonConstructor]
		private RecurringPayableDataRowJsonModel()
		{
			SeqNum = 0;
			Supplier = "";
			IDNumber = "";
			DayofMonthDue = 0;
			MaximumRecurrence = 0;
			TimesPosted = 0;
			NumberRemaining = 0;
			InvoiceTotal = 0.00;
			Discountable = 0.00;
			NonDiscountable = 0.00;
			DiscountRate = 0.00;

			// HasNotes starts at -1, while HasRemarks and HasAttachments start at 0. The public
			// constructor replaces all three from the row when one is given.
			HasNotes = -1;
			HasRemarks = 0;
			HasAttachments = 0;

			// used in Communication center
			HasContacts = -1;
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = 0;

			InsertedBy = "";
			InsertedDateTime = null;

			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Chaining to this() sets every default first, so when r is null the object comes back
		/// holding those defaults unchanged.
		/// </summary>
		public RecurringPayableDataRowJsonModel(RecurringPayableDataRow r) : this()
		{
			if (r != null)
			{
				SeqNum = r.SeqNum;
				Supplier = r.Supplier;
				IDNumber = r.IDNumber;
				DayofMonthDue = r.DayofMonthDue;
				MaximumRecurrence = r.MaximumRecurrence;
				TimesPosted = r.TimesPosted;
				NumberRemaining = r.NumberRemaining;
				InvoiceTotal = r.InvoiceTotal;
				Discountable = r.Discountable;
				NonDiscountable = r.NonDiscountable;
				DiscountRate = r.DiscountRate;

				HasNotes = r.HasNotes;
				HasRemarks = r.HasRemarks;
				HasAttachments = r.HasAttachments;

				// used in Communication center
				HasContacts = -1;
				// HasContacts, HasPDFHistory and HasOrderTracking are set to -1 even when a row is
				// given, so these three never take a value from the row. Of the four communication
				// fields, only HasInterofficeMail is copied.
				HasPDFHistory = -1;
				HasOrderTracking = -1;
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
		/// IDNumber
		/// </summary>
		[JsonProperty]
		public string IDNumber { get; set; }

		/// <summary>
		/// DayofMonthDue
		/// </summary>
		[JsonProperty]
		public int DayofMonthDue { get; set; }

		/// <summary>
		/// MaximumRecurrence
		/// </summary>
		[JsonProperty]
		public int MaximumRecurrence { get; set; }

		/// <summary>
		/// TimesPosted
		/// </summary>
		[JsonProperty]
		public int TimesPosted { get; set; }

		/// <summary>
		/// NumberRemaining
		/// </summary>
		[JsonProperty]
		public int NumberRemaining { get; set; }

		/// <summary>
		/// InvoiceTotal
		/// </summary>
		[JsonProperty]
		public double InvoiceTotal { get; set; }

		/// <summary>
		/// Discountable
		/// </summary>
		[JsonProperty]
		public double Discountable { get; set; }

		/// <summary>
		/// NonDiscountable
		/// </summary>
		[JsonProperty]
		public double NonDiscountable { get; set; }

		/// <summary>
		/// DiscountRate
		/// </summary>
		[JsonProperty]
		public double DiscountRate { get; set; }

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
