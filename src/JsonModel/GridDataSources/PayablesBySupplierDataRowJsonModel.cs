/*
 * Converts one row of the payables-by-supplier grid between the model row type and JSON. The
 * public parameterless constructor, also used by Newtonsoft, sets the defaults. The model-taking
 * constructor chains to it and copies all thirteen fields from the row, and GetModel copies the
 * same thirteen into a new model row. Amounts such as AmountDue and DiscountAmount are carried as
 * given; none is computed from another here.
 */
using Newtonsoft.Json;

using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.GridDataSources
{
	/// <summary>
	/// JSON carrier for one payable in the by-supplier grid. Dates go through ZenlavoDateConverter
	/// and Status goes through ZenlavoEnumConverter.
	/// </summary>
	public class PayablesBySupplierDataRowJsonModel
	{
		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date InvoiceDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date TransactionDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DueDate { get; set; }

		[JsonProperty]
		public double InvoiceAmount { get; set; }

		[JsonProperty]
		public double DiscountPercent { get; set; }

		[JsonProperty]
		public double DiscountAmount { get; set; }

		[JsonProperty]
		public double NonDiscountAmount { get; set; }

		[JsonProperty]
		public double AmountDue { get; set; }

		/// <summary>
		/// PayableStatus.Open is passed to the converter's constructor, matching the Status default
		/// set in the parameterless constructor.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), PayableStatus.Open)]
		public PayableStatus Status { get; set; }

		[JsonProperty]
		public bool Tagged { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DatePaid { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		/// <summary>
		/// Being public, this constructor also lets callers build an empty row directly: strings
		/// start empty, amounts at zero, Status at Open, Tagged false and all four dates null.
		/// </summary>
		[JsonConstructor]
		public PayablesBySupplierDataRowJsonModel()
		{
			InvoiceNumber = "";
			InvoiceDate = null;
			TransactionDate = null;
			DueDate = null;
			InvoiceAmount = 0;
			DiscountPercent = 0;
			DiscountAmount = 0;
			NonDiscountAmount = 0;
			AmountDue = 0;
			Status = PayableStatus.Open;
			Tagged = false;
			DatePaid = null;
			Supplier = "";
		}

		public PayablesBySupplierDataRowJsonModel(Zenlavo.Model.GridDataSources.PayablesBySupplierDataRow r) : this()
		{
			// With a null row the result is the default row, for example InvoiceNumber "",
			// AmountDue 0 and Status Open.
			if (r != null)
			{
				this.InvoiceNumber = r.InvoiceNumber;
				this.InvoiceDate = r.InvoiceDate;
				this.TransactionDate = r.TransactionDate;
				this.DueDate = r.DueDate;
				this.InvoiceAmount = r.InvoiceAmount;
				this.DiscountPercent = r.DiscountPercent;
				this.DiscountAmount = r.DiscountAmount;
				this.NonDiscountAmount = r.NonDiscountAmount;
				this.AmountDue = r.AmountDue;
				this.Status = r.Status;
				this.Tagged = r.Tagged;
				this.DatePaid = r.DatePaid;
				this.Supplier = r.Supplier;
			}
		}

		/// <summary>
		/// Each call yields a separate model row, so reassigning that row's properties does not
		/// change this carrier.
		/// </summary>
		public Zenlavo.Model.GridDataSources.PayablesBySupplierDataRow GetModel()
		{
			return new Model.GridDataSources.PayablesBySupplierDataRow
			{
				InvoiceNumber = this.InvoiceNumber,
				InvoiceDate = this.InvoiceDate,
				TransactionDate = this.TransactionDate,
				DueDate = this.DueDate,
				InvoiceAmount = this.InvoiceAmount,
				DiscountPercent = this.DiscountPercent,
				DiscountAmount = this.DiscountAmount,
				NonDiscountAmount = this.NonDiscountAmount,
				AmountDue = this.AmountDue,
				Status = this.Status,
				Tagged = this.Tagged,
				DatePaid = this.DatePaid,
				Supplier = this.Supplier
			};
		}
	}
}
