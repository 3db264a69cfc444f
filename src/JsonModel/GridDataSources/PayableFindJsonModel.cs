using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.Find;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.GridDataSources
{
	/// <summary>
	/// PayablesFind
	/// </summary>
	[JsonObject]
	public class PayableFindJsonModel : AbstractFindFilterJsonModel
	{
		/// <summary>
		/// Newtonsoft.Json calls this private constructor during deserialization; the base
		/// constructor runs first, then the filter defaults are set.
		/// </summary>
		[JsonConstructor]
		private PayableFindJsonModel() : base()
		{
			Stores = null;
			Supplier = "";

			InvoiceNumber = "";
			// InvoiceDate defaults to the full span from MinZenlavoDate to MaxZenlavoDate, while
			// the other date ranges default to null, so an unset invoice date still reaches
			// GetModel as a range.
			InvoiceDate = new ValueRange<Zenlavo.Model.Types.Date>() { From = Zenlavo.Model.Types.Date.MinZenlavoDate, To = Zenlavo.Model.Types.Date.MaxZenlavoDate };
			TransactionDate = null;
			DueDate = null;
			DatePaid = null;
			CheckNumber = null;
			PaidOnline = null;
			AccountCode = "";
			TiedToOrderNumber = "";
			// The nullable flags start as null, which is kept apart from an explicit false all the
			// way into GetModel.
			OpenPayablesOnly = null;
			IncludeFromPayables = null;
			IncludeFromBanking = null;
			IncludeFromProviders = null;
			IncludeFromClaims = null;
			IncludeFromCosting = null;
			IncludeFromPayroll = null;
			IncludeFromServicePO = null;
			EditedAfterCosting = null;
			RefreshList = null;
		}

		/// <summary>
		/// A null filter leaves the defaults above in place.
		/// </summary>
		public PayableFindJsonModel(PayableFind payableFind) : this()
		{
			if( payableFind != null )
			{
				SmartSearchString = payableFind.SmartSearchString;
				Stores = payableFind.Stores;
				Supplier = payableFind.Supplier;
				InvoiceNumber = payableFind.InvoiceNumber;
				InvoiceDate = payableFind.InvoiceDate;
				TransactionDate = payableFind.TransDate;
				DueDate = payableFind.DueDate;
				DatePaid = payableFind.DatePaid;
				CheckNumber = payableFind.CheckNumber;
				PaidOnline = payableFind.PaidOnline;
				AccountCode = payableFind.ActCode;
				TiedToOrderNumber = payableFind.TiedTo;
				OpenPayablesOnly = payableFind.OpenPayablesOnly;
				// IncludeFromServicePO and EditedAfterCosting are copied from the filter here,
				// so GetModel sends back the values the filter held.
				IncludeFromServicePO = payableFind.Origin_ServicePO;
				EditedAfterCosting = payableFind.EditedAfterCosting;
				IncludeFromPayables = payableFind.Origin_PostPayable;
				IncludeFromBanking = payableFind.Origin_Banking;
				IncludeFromProviders = payableFind.Origin_Providers;
				IncludeFromClaims = payableFind.Origin_Claims;
				IncludeFromCosting = payableFind.Origin_Costing;
				IncludeFromPayroll = payableFind.Origin_Payroll;
				// FindType and FlagType are set only on this path; after deserialization they take
				// the JSON value or the enum's default.
				FindType = payableFind.PayableFindType;
				RefreshList = payableFind.RefreshList;
				FlagType = payableFind.FlagType;
			}
		}

		/// <summary>
		/// Stores
		/// </summary>
		[JsonProperty]
		public System.Collections.Generic.List<int> Stores { get; set; }

		/// <summary>
		/// Supplier
		/// </summary>
		[JsonProperty]
		public string Supplier { get; set; }

		/// <summary>
		/// InvoiceNumber
		/// </summary>
		[JsonProperty]
		public string InvoiceNumber { get; set; }

		/// <summary>
		/// InvoiceDate
		/// </summary>
		[JsonProperty]
		public ValueRange<Zenlavo.Model.Types.Date> InvoiceDate { get; set; }

		/// <summary>
		/// TransDate
		/// </summary>
		[JsonProperty]
		public ValueRange<Zenlavo.Model.Types.Date> TransactionDate { get; set; }

		/// <summary>
		/// DueDate
		/// </summary>
		[JsonProperty]
		public ValueRange<Zenlavo.Model.Types.Date> DueDate { get; set; }

		/// <summary>
		/// DatePaid
		/// </summary>
		[JsonProperty]
		public ValueRange<Zenlavo.Model.Types.Date> DatePaid { get; set; }

		/// <summary>
		/// CheckNumber
		/// </summary>
		[JsonProperty]
		public ValueRange<string> CheckNumber { get; set; }

		/// <summary>
		/// PaidOnline
		/// </summary>
		[JsonProperty]
		public bool? PaidOnline { get; set; }

		/// <summary>
		/// AccountCode
		/// </summary>
		[JsonProperty]
		public string AccountCode { get; set; }

		/// <summary>
		/// TiedToOrderNumber
		/// </summary>
		[JsonProperty]
		public string TiedToOrderNumber { get; set; }

		/// <summary>
		/// OpenPayablesOnly
		/// </summary>
		[JsonProperty]
		public bool? OpenPayablesOnly { get; set; }

		/// <summary>
		/// IncludeFromPayables
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromPayables { get; set; }

		/// <summary>
		/// IncludeFromBanking
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromBanking { get; set; }

		/// <summary>
		/// IncludeFromProviders
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromProviders { get; set; }

		/// <summary>
		/// IncludeFromClaims
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromClaims { get; set; }

		/// <summary>
		/// IncludeFromCosting
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromCosting { get; set; }

		/// <summary>
		/// IncludeFromPayroll
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromPayroll { get; set; }

		/// <summary>
		/// IncludeFromServicePO
		/// </summary>
		[JsonProperty]
		public bool? IncludeFromServicePO { get; set; }

		/// <summary>
		/// EditedAfterCosting
		/// </summary>
		[JsonProperty]
		public bool? EditedAfterCosting { get; set; }

		/// <summary>
		/// FindType
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Find.PayableFindType.Standard)]
		public PayableFindType FindType { get; set; }

		/// <summary>
		/// FlagType
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), FlagType.All)]
		public FlagType FlagType { get; set; }

		/// <summary>
		/// Builds a new PayableFind, mapping each JSON name back to the model name, for example
		/// TransactionDate to TransDate and AccountCode to ActCode.
		/// </summary>
		public Zenlavo.Model.Find.PayableFind GetModel()
		{
			// Stores and the range objects are assigned by reference, not copied, so the returned
			// filter shares them with this object.
			return new Zenlavo.Model.Find.PayableFind()
			{
				SmartSearchString = SmartSearchString,
				Stores = Stores,
				Supplier = Supplier,
				InvoiceNumber = InvoiceNumber,
				InvoiceDate = InvoiceDate,
				TransDate = TransactionDate,
				DueDate = DueDate,
				DatePaid = DatePaid,
				CheckNumber = CheckNumber,
				PaidOnline = PaidOnline,
				ActCode = AccountCode,
				TiedTo = TiedToOrderNumber,
				OpenPayablesOnly = OpenPayablesOnly,
				Origin_PostPayable = IncludeFromPayables,
				Origin_Banking = IncludeFromBanking,
				Origin_Providers = IncludeFromProviders,
				Origin_Claims = IncludeFromClaims,
				Origin_Costing = IncludeFromCosting,
				Origin_Payroll = IncludeFromPayroll,
				Origin_ServicePO = IncludeFromServicePO,
				EditedAfterCosting = EditedAfterCosting,
				PayableFindType = FindType,
				FlagType = FlagType,
				RefreshList = RefreshList
			};
		}
	}
}
