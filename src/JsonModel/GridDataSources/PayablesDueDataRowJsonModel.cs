/*
 * Maps one payables-due grid row between the model row type and JSON. The constructor taking a
 * model row copies its eight fields over the defaults, and GetModel writes them back into a new
 * model row.
 */
using Newtonsoft.Json;

using Zenlavo.Model;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
	public class PayablesDueDataRowJsonModel
	{
		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date InvoiceDate { get; set; }

		[JsonProperty]
		public double GrossAmount { get; set; }

		[JsonProperty]
		public double DiscountPercent { get; set; }

		[JsonProperty]
		public double NetAmount { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DueDate { get; set; }

		/// <summary>
		/// Status is a plain string rather than the PayableStatus enum, so no enum converter
		/// applies and any text passes through unchanged.
		/// </summary>
		[JsonProperty]
		public string Status { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonConstructor]
		public PayablesDueDataRowJsonModel()
		{
			InvoiceNumber = "";
			InvoiceDate = null;
			GrossAmount = 0;
			DiscountPercent = 0;
			NetAmount = 0;
			DueDate = null;
			// Enum ToString gives the member name, so the default Status is "Open". A null source
			// row keeps that value along with an empty InvoiceNumber and Supplier.
			Status = PayableStatus.Open.ToString();
			Supplier = "";
		}

		public PayablesDueDataRowJsonModel(Zenlavo.Model.GridDataSources.PayablesDueDataRow p) : this()
		{
			if (p != null)
			{
				this.InvoiceNumber = p.InvoiceNumber;
				this.InvoiceDate = p.InvoiceDate;
				this.GrossAmount = p.GrossAmount;
				this.DiscountPercent = p.DiscountPercent;
				this.NetAmount = p.NetAmount;
				this.DueDate = p.DueDate;
				this.Status = p.Status;
				this.Supplier = p.Supplier;
			}
		}

		public Zenlavo.Model.GridDataSources.PayablesDueDataRow GetModel()
		{
			return new Zenlavo.Model.GridDataSources.PayablesDueDataRow
			{
				InvoiceNumber = this.InvoiceNumber,
				InvoiceDate = this.InvoiceDate,
				GrossAmount = this.GrossAmount,
				DiscountPercent = this.DiscountPercent,
				NetAmount = this.NetAmount,
				DueDate = this.DueDate,
				Status = this.Status,
				Supplier = this.Supplier
			};
		}
	}
}
