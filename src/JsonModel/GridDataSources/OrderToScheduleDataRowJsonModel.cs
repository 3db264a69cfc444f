/*
 * Moves one order-to-schedule grid row between the model row type and its JSON form. The private
 * parameterless constructor sets the defaults that Newtonsoft starts from. The model-taking
 * constructor chains to it and overwrites each field from the row. GetModel builds a new model row
 * from the current values, with the same thirteen fields crossing in each direction.
 */
using System;
using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
	/// <summary>
	/// JSON carrier for one order awaiting scheduling. Both dates pass through
	/// ZenlavoDateConverter, and the invoice type passes through ZenlavoEnumConverter.
	/// </summary>
	public class OrderToScheduleDataRowJsonModel
	{
		[JsonProperty]
		public string InvoiceNumber { get; set; }

		/// <summary>
		/// OriginalInvoice is handed to the converter's constructor as an argument, the same value
		/// the private constructor assigns by default.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter),Model.Flags.InvoiceType.OriginalInvoice)]
		public InvoiceType InvoiceType { get; set; }

		[JsonProperty]
		public string Store { get; set; }

		[JsonProperty]
		public string CustomerName { get; set; }

		[JsonProperty]
		public string Salesperson1 { get; set; }

		[JsonProperty]
		public string Salesperson2 { get; set; }

		[JsonProperty]
		public string ShipToName { get; set; }

		[JsonProperty]
		public string JobNumber { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EstimatedDeliveryDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date OrderDate { get; set; }

		[JsonProperty]
		public string Telephone1 { get; set; }

		[JsonProperty]
		public string Telephone2 { get; set; }

		[JsonProperty]
		public string HoldType { get; set; }

		/// <summary>
		/// Strings and dates start as null here, unlike the empty-string defaults of the credit
		/// status row. InvoiceType starts at OriginalInvoice, so a JSON object with no InvoiceType
		/// property still holds that value.
		/// </summary>
		[JsonConstructor]
		private OrderToScheduleDataRowJsonModel()
		{
			InvoiceNumber = null;
			InvoiceType = InvoiceType.OriginalInvoice;
			Store = null;
			CustomerName = null;
			Salesperson1 = null;
			Salesperson2 = null;
			EstimatedDeliveryDate = null;
			OrderDate = null;
			Telephone1 = null;
			Telephone2 = null;
			HoldType = null;
		}

		public OrderToScheduleDataRowJsonModel(Zenlavo.Model.GridDataSources.OrderToScheduleDataRow rs) : this()
		{
			// A null row leaves every field at the defaults from the private constructor instead
			// of throwing.
			if (rs != null)
			{
				InvoiceNumber = rs.InvoiceNumber;
				InvoiceType = rs.InvoiceType;
				Store = rs.Store;
				CustomerName = rs.CustomerName;
				Salesperson1 = rs.Salesperson1;
				Salesperson2 = rs.Salesperson2;
				ShipToName = rs.ShipToName;
				JobNumber = rs.JobNumber;
				EstimatedDeliveryDate = rs.EstimatedDeliveryDate;
				OrderDate = rs.OrderDate;
				Telephone1 = rs.Telephone1;
				Telephone2 = rs.Telephone2;
				HoldType = rs.HoldType;
			}
		}

		/// <summary>
		/// Returns a new model row on each call; the dates are assigned as they stand, so a date
		/// left null in JSON stays null in the model.
		/// </summary>
		public Zenlavo.Model.GridDataSources.OrderToScheduleDataRow GetModel()
		{
			return new Zenlavo.Model.GridDataSources.OrderToScheduleDataRow
			{
				InvoiceNumber = this.InvoiceNumber,
				InvoiceType = this.InvoiceType,
				Store = this.Store,
				CustomerName = this.CustomerName,
				Salesperson1 = this.Salesperson1,
				Salesperson2 = this.Salesperson2,
				ShipToName = this.ShipToName,
				JobNumber = this.JobNumber,
				EstimatedDeliveryDate = this.EstimatedDeliveryDate,
				OrderDate = this.OrderDate,
				Telephone1 = this.Telephone1,
				Telephone2 = this.Telephone2,
				HoldType = this.HoldType
			};
		}
	}
}
