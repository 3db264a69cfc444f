/*
 * Holds one received-roll history line, either with fixed defaults or copied field by field from
 * its JSON model, including roll lengths, amounts and related job and customer names.
 */
using Zenlavo.Model.BusinessLogic.Receiving.JsonModel;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.BusinessLogic.Receiving
{
	public class ReceivedRollHistory
	{
		/// <summary>
		/// Starts with empty strings, zero numbers and lengths, Unknown status and Original false.
		/// DeliveryDate, DateReceived and TransactionDate start as null, so readers must handle
		/// missing dates.
		/// </summary>
		public ReceivedRollHistory()
		{
			SeqNum = 0;
			Status = OrderLineStatus.Unknown;
			DeliveryDate = null;
			DateReceived = null;
			InvoiceNumber = "";
			LineNumber = 0;
			RollNumber = "";
			InitialRollNumber = "";
			RollHistoryRollNumber = "";
			JobName = "";
			CustomerName = "";
			BeginningLength = 0;
			AmountUsed = 0;
			AmountOrdered = 0;
			AmountReceived = 0;
			AmountRemaining = 0;
			Original = false;
			BillQuantity = 0;
			PONumber = "";
			RollHistoryBeginningLength = 0;
			CustLineSeqnum = 0;
			TransactionDate = null;
			GrossCost = 0;
		}

		/// <summary>
		/// A null model leaves every default in place. Otherwise all twenty-three values are copied
		/// as given, so null strings or dates in the model replace the defaults.
		/// </summary>
		public ReceivedRollHistory(ReceivedRollHistoryJsonModel jsonModel): this()
		{
			if(jsonModel != null)
			{
				SeqNum = jsonModel.SeqNum;
				Status = jsonModel.Status;
				DeliveryDate = jsonModel.DeliveryDate;
				DateReceived = jsonModel.DateReceived;
				InvoiceNumber = jsonModel.InvoiceNumber;
				LineNumber = jsonModel.LineNumber;
				RollNumber = jsonModel.RollNumber;
				InitialRollNumber = jsonModel.InitialRollNumber;
				RollHistoryRollNumber = jsonModel.RollHistoryRollNumber;
				JobName = jsonModel.JobName;
				CustomerName = jsonModel.CustomerName;
				BeginningLength = jsonModel.BeginningLength;
				AmountUsed = jsonModel.AmountUsed;
				AmountOrdered = jsonModel.AmountOrdered;
				AmountReceived = jsonModel.AmountReceived;
				AmountRemaining = jsonModel.AmountRemaining;
				Original = jsonModel.Original;
				BillQuantity = jsonModel.BillQuantity;
				PONumber = jsonModel.PONumber;
				RollHistoryBeginningLength = jsonModel.RollHistoryBeginningLength;
				CustLineSeqnum = jsonModel.CustLineSeqnum;
				TransactionDate = jsonModel.TransactionDate;
				GrossCost = jsonModel.GrossCost;
			}
		}

		public int SeqNum { get; set; }
		public OrderLineStatus Status { get; set; }
		public Date DeliveryDate { get; set; }
		public Date DateReceived { get; set; }
		public string InvoiceNumber { get; set; }
		public int LineNumber { get; set; }
		public string RollNumber { get; set; }
		public string InitialRollNumber { get; set; }
		/// <summary>
		/// Kept separate from RollNumber and InitialRollNumber; each is copied from the model
		/// independently.
		/// </summary>
		public string RollHistoryRollNumber { get; set; }
		public string JobName { get; set; }
		public string CustomerName { get; set; }
		public double BeginningLength { get; set; }
		public double AmountUsed { get; set; }
		public double AmountOrdered { get; set; }
		public double AmountReceived { get; set; }
		public double AmountRemaining { get; set; }
		public bool Original { get; set; }
		public double BillQuantity { get; set; }
		public string PONumber { get; set; }
		/// <summary>
		/// Kept separate from BeginningLength and copied from its own model value, so the two may
		/// differ.
		/// </summary>
		public double RollHistoryBeginningLength { get; set; }
		public int CustLineSeqnum { get; set; }
		public Date TransactionDate { get; set; }
		public double GrossCost { get; set; }
	}
}
