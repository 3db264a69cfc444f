/*
 * Carries one row of color search results as a JSON shape. The private parameterless constructor,
 * which Json.NET uses when reading, fills every property with a default. The public constructor
 * chains to it and then overwrites those defaults with values taken from a ColorFindDataRow. The
 * Has* communication counts have private setters, so outside this class they are set only by the
 * two constructors or from JSON through their JsonProperty marks.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class ColorFindDataRowJsonModel : Communication.Center.ICommunicationsCounts
	{
		/// <summary>
		/// Defaults used when deserializing: strings start empty rather than null, numbers start at
		/// zero, both dates start null, and the three enums start at the same values their
		/// converters name as fallbacks.
		/// </summary>
		[JsonConstructor]
		private ColorFindDataRowJsonModel()
		{
			PriceListSeqNum = 0;
			ColorSeqNum = 0;
			SupplierDescription = "";
			PrivateDescription = "";
			SupplierDescriptionNumber = "";
			PrivateDescriptionNumber = "";
			SKU = "";
			ManufacturerSKU = "";
			EntryType = EntryTypeFlag.Manual;
			RecoveryFee = 0;
			GatewayColorId = "";
			ColorType = "";
			BuyConversion = 0;
			SellConversion = 0;
			ShowOnWeb = DisplayOnWebsite.DoNotDisplay;
			ReOrderLevel = 0;
			ReOrderQuantity = 0;
			InactiveDate = null;
			TransactionDate = null;
			Status = StatusFlag.Active;

			// Every communication count starts at -1 except HasAttachments, which starts at 0; a
			// row built from a null source keeps these values.
			HasNotes = -1;
			HasRemarks = -1;
			HasAttachments = 0;
			HasContacts = -1;
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = -1;
		}

		/// <summary>
		/// Constructor to convert from a ColorFindDataRow object to JsonModel object
		/// </summary>
		/// <param name="dr"></param>
		public ColorFindDataRowJsonModel(ColorFindDataRow dr) : this()
		{
			// With a null row nothing is copied, and the object keeps the defaults set by the
			// parameterless constructor.
			if (dr != null)
			{
				PriceListSeqNum = dr.PriceListSeqNum;
				ColorSeqNum = dr.ColorSeqNum;
				SupplierDescription = dr.SupplierDescription;
				PrivateDescription = dr.PrivateDescription;
				SupplierDescriptionNumber = dr.SupplierDescriptionNumber;
				PrivateDescriptionNumber = dr.PrivateDescriptionNumber;
				SKU = dr.SKU;
				ManufacturerSKU = dr.ManufacturerSKU;
				EntryType = dr.EntryType;
				RecoveryFee = dr.RecoveryFee;
				GatewayColorId = dr.GatewayColorId;
				ColorType = dr.ColorType;
				BuyConversion = dr.BuyConversion;
				SellConversion = dr.SellConversion;
				ShowOnWeb = dr.ShowOnWeb;
				ReOrderLevel = dr.ReOrderLevel;
				ReOrderQuantity = dr.ReOrderQuantity;
				// InactiveDate and Status are not read from the row: after conversion they are
				// always null and Active, whatever the source holds.
				InactiveDate = null;
				TransactionDate = dr.TransactionDate;
				Status = StatusFlag.Active;

				HasNotes = dr.HasNotes;
				HasRemarks = dr.HasRemarks;
				HasAttachments = dr.HasAttachments;
				HasContacts = dr.HasContacts;
				HasPDFHistory = dr.HasPDFHistory;
				HasOrderTracking = dr.HasOrderTracking;
				HasInterofficeMail = dr.HasInterofficeMail;
			}
		}

		#region JsonProperty

		[JsonProperty]
		public int PriceListSeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public string SupplierDescription { get; set; }

		[JsonProperty]
		public string PrivateDescription { get; set; }

		[JsonProperty]
		public string SupplierDescriptionNumber { get; set; }

		[JsonProperty]
		public string PrivateDescriptionNumber { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string ManufacturerSKU { get; set; }

		/// <summary>
		/// The converter is given Manual as its fallback, which matches the default set in the
		/// parameterless constructor.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), EntryTypeFlag.Manual)]
		public EntryTypeFlag EntryType { get; set; }

		[JsonProperty]
		public double RecoveryFee { get; set; }

		[JsonProperty]
		public string GatewayColorId { get; set; }

		[JsonProperty]
		public string ColorType { get; set; }

		[JsonProperty]
		public double BuyConversion { get; set; }

		[JsonProperty]
		public double SellConversion { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), DisplayOnWebsite.DoNotDisplay)]
		public DisplayOnWebsite ShowOnWeb { get; set; }

		[JsonProperty]
		public double ReOrderLevel { get; set; }

		[JsonProperty]
		public double ReOrderQuantity { get; set; }

		[JsonProperty]
		public Model.Types.Date InactiveDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), StatusFlag.Active)]
		public StatusFlag Status { get; set; }

		[JsonProperty]
		public Model.Types.Date TransactionDate { get; set; }

		/// <summary>
		/// The constructors write this value, and Json.NET can also fill it when reading because
		/// the property carries JsonProperty.
		/// </summary>
		[JsonProperty]
		public int HasNotes { get; private set; }

		[JsonProperty]
		public int HasRemarks { get; private set; }

		[JsonProperty]
		public int HasAttachments { get; private set; }

		[JsonProperty]
		public int HasContacts { get; private set; }

		[JsonProperty]
		public int HasPDFHistory { get; private set; }

		[JsonProperty]
		public int HasOrderTracking { get; private set; }

		[JsonProperty]
		public int HasInterofficeMail { get; private set; }

		#endregion
	}
}
