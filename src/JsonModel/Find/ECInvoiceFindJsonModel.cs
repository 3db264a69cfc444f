/*
 * Carries electronic invoice search criteria between JSON and an ECInvoiceFind. Both constructors
 * are private, so outside the class instances come from Json.NET through the one marked
 * JsonConstructor. GenerateModel copies every filter, plus SmartSearchString and RefreshList from
 * the base class, into a new ECInvoiceFind.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class ECInvoiceFindJsonModel : AbstractFindFilterJsonModel
	{
		#region JsonProperty

		/// <summary>
		/// Unknown is both the converter's fallback and the default set by the parameterless
		/// constructor.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ECInvoiceStatus.Unknown)]
		public ECInvoiceStatus Status { get; set; }

		[JsonProperty]
		public string SenderID { get; set; }

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		public ValueRange<Date> InvoiceDate { get; set; }

		[JsonProperty]
		public string PurchaseOrderNumber { get; set; }

		[JsonProperty]
		public ValueRange<Date> PurchaseOrderDate { get; set; }

		[JsonProperty]
		public string AccountNumber { get; set; }

		[JsonProperty]
		public string ShipToName { get; set; }

		[JsonProperty]
		public string BillOfLading { get; set; }

		[JsonProperty]
		public ValueRange<Date> DueDate { get; set; }

		#endregion

		#region JsonConstructors

		/// <summary>
		/// Text filters start null, and each of the three date ranges gets its own empty
		/// ValueRange, so omitted ranges are not null.
		/// </summary>
		[JsonConstructor]
		private ECInvoiceFindJsonModel() : base()
		{
			Status = ECInvoiceStatus.Unknown;
			SenderID = null;
			InvoiceNumber = null;
			InvoiceDate = new ValueRange<Date>();
			PurchaseOrderNumber = null;
			PurchaseOrderDate = new ValueRange<Date>();
			AccountNumber = null;
			ShipToName = null;
			BillOfLading = null;
			DueDate = new ValueRange<Date>();
		}

		/// <summary>
		/// This constructor does not chain to the parameterless one. With a null inFind, every
		/// property keeps its C# type default instead of the values set there.
		/// </summary>
		private ECInvoiceFindJsonModel(ECInvoiceFind inFind)
		{
			if(inFind != null)
			{
				Status = inFind.Status;
				SenderID = inFind.SenderID;
				InvoiceNumber = inFind.InvoiceNumber;
				InvoiceDate = inFind.InvoiceDate;
				PurchaseOrderNumber = inFind.PurchaseOrderNumber;
				PurchaseOrderDate = inFind.PurchaseOrderDate;
				AccountNumber = inFind.AccountNumber;
				ShipToName = inFind.ShipToName;
				BillOfLading = inFind.BillOfLading;
				DueDate = inFind.DueDate;
			}
		}

		#endregion

		public ECInvoiceFind GenerateModel()
		{
			ECInvoiceFind ecInvoiceFind = new ECInvoiceFind()
			{
				SmartSearchString = SmartSearchString,
				Status = Status,
				SenderID = SenderID,
				InvoiceNumber = InvoiceNumber,
				InvoiceDate = InvoiceDate,
				PurchaseOrderNumber = PurchaseOrderNumber,
				PurchaseOrderDate = PurchaseOrderDate,
				AccountNumber = AccountNumber,
				ShipToName = ShipToName,
				BillOfLading = BillOfLading,
				DueDate = DueDate,
				RefreshList = RefreshList
			};
			return ecInvoiceFind;
		}
	}
}
