/*
 * Turns one payable grid row model into a JSON row and back again. The public constructor copies
 * each column from a PayableDataRow and renames several on the way: DiscRate becomes DiscountRate,
 * NonDisc becomes NonDiscountable, TransDate becomes TransactionDate, StatusFlag becomes Status
 * and OriginFlag becomes Origin. GetModel reverses that mapping. The private constructor seeds the
 * defaults that a null row or a partial JSON payload leaves in place. InvoiceDate, DueDate and
 * DatePaid are written with ZenlavoDateConverter, and the two audit timestamps are plain nullable
 * DateTime values.
 */
using System;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
	public class PayableDataRowJsonModel : Zenlavo.Communication.Center.ICommunicationsCounts
    {
		/// <summary>
		/// Newtonsoft uses this private constructor for JSON input. Origin, OrderAppliedTo and
		/// CanEFT are not set here, so they keep the language defaults: the enum's zero value, null
		/// and false.
		/// </summary>
		[JsonConstructor]
		private PayableDataRowJsonModel()
		{
			SeqNum = 0;
			// Tagged starts null, not false, and stays null for a payload that omits it until
			// GetModel turns null into false.
			Tagged = null;
			InvoiceNumber = "";
			InvoiceDate = null;
			Supplier = "";
			DueDate = null;
			DiscountRate = 0;
			Discountable = 0;
			InvoiceTotal = 0;
			NonDiscountable = 0;
			DatePaid = null;
			CheckNumber = "";
			Status = PayableStatus.Open;
			CheckAccount = "";
			EditedAfterCosting = false;
			CheckAmount = 0;
			Payee = "";
			TransactionDate = null;
			HasInventory = false;
			// The indicator counts do not share one default. HasAttachments, HasRemarks and
			// HasInterofficeMail start at 0, while HasNotes, HasContacts, HasPDFHistory and
			// HasOrderTracking start at -1; a row from the model overwrites all seven.
			HasAttachments = 0;
			HasNotes = -1;
			HasRemarks = 0;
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
		/// A null row leaves the defaults from this() in place. Otherwise every property is taken
		/// from the row, including the three that the private constructor skips.
		/// </summary>
		public PayableDataRowJsonModel(PayableDataRow r): this()
		{
			if (r != null)
			{
				SeqNum = r.SeqNum;
				Tagged = r.Tagged;
				InvoiceNumber = r.InvoiceNumber;
				InvoiceDate = r.InvoiceDate;
				Supplier = r.Supplier;
				DueDate = r.DueDate;
				// The renamed members map one to one, so when one side is renamed, this
				// constructor and GetModel must be kept in step.
				DiscountRate = r.DiscRate;
				Discountable = r.Discountable;
				InvoiceTotal = r.InvoiceTotal;
				NonDiscountable = r.NonDisc;
				DatePaid = r.DatePaid;
				CheckNumber = r.CheckNumber;
				Origin = r.OriginFlag;
				Status = r.StatusFlag;
				CheckAccount = r.CheckAccount;
				OrderAppliedTo = r.OrderAppliedTo;
				CheckAmount = r.CheckAmount;
				Payee = r.Payee;
				TransactionDate = r.TransDate;
				EditedAfterCosting = r.EditedAfterCosting;
				HasInventory = r.HasInventory;
				HasAttachments = r.HasAttachments;
				HasNotes = r.HasNotes;
				HasRemarks = r.HasRemarks;
				HasContacts = r.HasContacts;
                HasPDFHistory = r.HasPDFHistory;
                HasOrderTracking = r.HasOrderTracking;
                HasInterofficeMail = r.HasInterofficeMail;
                InsertedBy = r.InsertedBy;
				InsertedDateTime = r.InsertedDateTime;
				LastChangedBy = r.LastChangedBy;
				LastChangedDateTime = r.LastChangedDateTime;
				CanEFT = r.CanEFT;
			}
		}

		/// <summary>
		/// Builds a new PayableDataRow with the model's names restored. The only value that changes
		/// on the way is Tagged: JSON sent with "Tagged": null, or without Tagged at all, yields a
		/// model row with Tagged false.
		/// </summary>
		public PayableDataRow GetModel()
		{
			return new PayableDataRow
			{
				SeqNum = SeqNum,
				Tagged = Tagged ?? false,
				InvoiceNumber = InvoiceNumber,
				InvoiceDate = InvoiceDate,
				Supplier = Supplier,
				DueDate = DueDate,
				DiscRate = DiscountRate,
				Discountable = Discountable,
				NonDisc = NonDiscountable,
				InvoiceTotal = InvoiceTotal,
				DatePaid = DatePaid,
				CheckNumber = CheckNumber,
				StatusFlag = Status,
				CheckAccount = CheckAccount,
				TransDate = TransactionDate,
				OriginFlag = Origin,
				EditedAfterCosting = EditedAfterCosting,
				OrderAppliedTo = OrderAppliedTo,
				CheckAmount = CheckAmount,
				Payee = Payee,
				HasInventory = HasInventory,
				HasAttachments = HasAttachments,
				HasNotes = HasNotes,
				HasRemarks = HasRemarks,
				HasContacts = HasContacts,
                HasPDFHistory = HasPDFHistory,
                HasOrderTracking = HasOrderTracking,
                HasInterofficeMail = HasInterofficeMail,
                InsertedBy = InsertedBy,
				InsertedDateTime = InsertedDateTime,
				LastChangedBy = LastChangedBy,
				LastChangedDateTime = LastChangedDateTime,
				CanEFT = CanEFT
			};
		}

		/// <summary>
		/// SeqNum is copied unchanged in both directions and is 0 when the JSON omits it.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }
		//1) Tagged, boolean
		[JsonProperty]
		public bool? Tagged { get; set; }
		//2) InvNum, varchar
		[JsonProperty]
		public string InvoiceNumber { get; set; }
		//3) InvDate, Date
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date InvoiceDate { get; set; }
		//4) PayFrom, varchar
		[JsonProperty]
		public string Supplier { get; set; }
		//5) DueDate, date
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DueDate { get; set; }
		//6) DiscRate, decimal
		[JsonProperty]
		public double DiscountRate { get; set; }
		//7) Discountable, money
		[JsonProperty]
		public double Discountable { get; set; }
		//8) Total, money
		[JsonProperty]
		public double InvoiceTotal { get; set; }
		//9) NonDisc, money
		[JsonProperty]
		public double NonDiscountable { get; set; }
		//10) DatePaid, date
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DatePaid { get; set; }
		//11) Check, varchar(10),
		[JsonProperty]
		public string CheckNumber { get; set; }
		//12) Status, varchar,
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), PayableStatus.Open)]
		public PayableStatus Status { get; set; }
		//13) ChkAcct, varchar,
		[JsonProperty]
		public string CheckAccount { get; set; }
		//14) Origin, varchar,
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), PayableOrigin.Unknown)]
		public PayableOrigin Origin { get; set; }
		//15) EditedAfterCosting, varchar,
		[JsonProperty]
		public bool EditedAfterCosting { get; set; }
		//16) OrdApplyTo, varchar,
		[JsonProperty]
		public string OrderAppliedTo { get; set; }
		//17) ChkAmt, money,
		[JsonProperty]
		public double CheckAmount { get; set; }
		//18) Payee, varchar,
		[JsonProperty]
		public string Payee { get; set; }
		//19) TranDate, date
		[JsonProperty]
		public Zenlavo.Model.Types.Date TransactionDate { get; set; }
		//20) HasInventory, bit,
		[JsonProperty]
		public bool HasInventory { get; set; }
		//21) HasAttachments, int,
		[JsonProperty]
		public int HasAttachments { get; set; }
		//22) HasNotes, int,
		[JsonProperty]
		public int HasNotes { get; set; }
		//23) HasRemarks, int,
		[JsonProperty]
		public int HasRemarks { get; set; }
		//24) HasContacts, int,
		[JsonProperty]
		public int HasContacts { get; set; }
		//25) HasPDFHistory, int,
		[JsonProperty]
		public int HasPDFHistory { get; set; }
		//26) HasOrderTracking, int,
		[JsonProperty]
		public int HasOrderTracking { get; set; }
		//27) HasInterofficeMail, int,
		[JsonProperty]
		public int HasInterofficeMail { get; set; }
		//28) InsertedBy, varchar,
		[JsonProperty]
		public string InsertedBy { get; set; }
		//29) InsertedDateTime, datetime,
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		//30) LastChangedBy  varchar,
		[JsonProperty]
		public string LastChangedBy { get; set; }
		//31) LastChangedDateTime datetime
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		/// <summary>
		/// CanEFT has no numbered column note and no default in the private constructor, so JSON
		/// without it deserializes as false. Like the other properties, it is copied in both
		/// directions.
		/// </summary>
		[JsonProperty]
		public bool CanEFT { get; set; }
	}

}
