/*
 * Holds the fields of one inventory adjustment or transfer as a Newtonsoft.Json object, with every
 * property opted in through JsonProperty and the date sent through a custom converter. The
 * parameterless constructor gives each field a starting value: strings are empty, numbers are
 * zero, TransferType is Unknown and the date is null. Any field missing from the JSON keeps that
 * value.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Inventory.Adjustments
{

	/// <summary>
	/// Parameters passed from port to the http request (from the react form fields).
	/// </summary>
	[JsonObject]
	public class InventoryAdjustmentParameters
	{
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string ProductCode { get; set; }

		[JsonProperty]
		public string RollItemNum { get; set; }

		[JsonProperty]
		public int ItemSeqNum { get; set; }

		/// <summary>
		/// The date is read and written through ZenlavoDateConverter rather than the default
		/// DateTime handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date AdjustmentDate { get; set; }

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		public double AdjustmentAmount { get; set; }

		[JsonProperty]
		public double NewAmountAvailable { get; set; }

		[JsonProperty]
		public int AdjustmentTypeSequenceNumber { get; set; }

		[JsonProperty]
		public TransferType TransferType { get; set; }

		[JsonProperty]
		public string LadingNumber { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public string TransferProductCode { get; set; }

		[JsonProperty]
		public string ItemNumber { get; set; }

		[JsonProperty]
		public string SerialNumber { get; set; }

		[JsonProperty]
		public string Location { get; set; }

		[JsonProperty]
		public double UnitPrice { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		[JsonProperty]
		public int TransferToStoreStore { get; set; }

		[JsonProperty]
		public string TransferToStoreRollNumber { get; set; }

		[JsonProperty]
		public string TransferToRollRollNumber { get; set; }

		[JsonProperty]
		public double TransferToRollGrossCost { get; set; }


        /// <summary>
        /// Json.NET builds the object through this constructor and then assigns only the properties
        /// present in the JSON, so these defaults decide what absent fields hold.
        /// </summary>
        [JsonConstructor]
        public InventoryAdjustmentParameters()
        {
            SeqNum = 0;
            // Strings start empty rather than null, but a JSON null for the property would still
            // overwrite this with null.
            ProductCode = "";
            RollItemNum = "";
            ItemSeqNum = 0;
            // Unlike the other fields, the date is left null, so code reading a payload without a
            // date must handle a null AdjustmentDate.
            AdjustmentDate = null;
            InvoiceNumber = "";
            AdjustmentAmount = 0;
            NewAmountAvailable = 0;
            AdjustmentTypeSequenceNumber = 0;
            // A payload that names no transfer type leaves TransferType as Unknown.
            TransferType = TransferType.Unknown;
            LadingNumber = "";
            Store = 0;
            TransferProductCode = "";
            ItemNumber = "";
            SerialNumber = "";
            Location = "";
            UnitPrice = 0;
            Comments = "";
            TransferToStoreStore = 0;
            TransferToStoreRollNumber = "";
            TransferToRollRollNumber = "";
            TransferToRollGrossCost = 0;
        }
	}
}
