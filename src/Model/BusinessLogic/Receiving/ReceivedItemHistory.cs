/*
 * Holds one received-item history line, either with fixed defaults or copied field by field from
 * its JSON model.
 */
using Zenlavo.Model.BusinessLogic.Receiving.JsonModel;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.BusinessLogic.Receiving
{
	public class ReceivedItemHistory
	{
		/// <summary>
		/// Starts with empty strings, zero numbers, Unknown status, a null transaction date and
		/// Original false, so a new instance has no null strings.
		/// </summary>
		public ReceivedItemHistory()
		{
			SeqNum = 0;
			ItemHistorySeqNum = 0;
			CustomerLineSeqNum = 0;
			Status = OrderLineStatus.Unknown;
			InitialItemNumber = "";
			ItemNumber = "";
			ItemSeqNum = 0;
			InvoiceNumber = "";
			LineNumber = 0;
			Supplier = "";
			TransactionDate = null;
			TransactionType = "";
			AmountOrdered = 0;
			AmountReceived = 0;
			AmountRemaining = 0;
			BillQuantity = 0;
			GrossCost = 0;
			PONumber = "";
			Original = false;
		}

		/// <summary>
		/// A null model leaves every default in place. Otherwise each value is copied as given, so
		/// null strings in the model replace the empty defaults.
		/// </summary>
		public ReceivedItemHistory(ReceivedItemHistoryJsonModel jsonModel): this()
		{
			if(jsonModel != null)
			{
				SeqNum = jsonModel.SeqNum;
				ItemHistorySeqNum = jsonModel.ItemHistorySeqNum;
				CustomerLineSeqNum = jsonModel.CustomerLineSeqNum;
				Status = jsonModel.Status;
				InitialItemNumber = jsonModel.InitialItemNumber;
				ItemNumber = jsonModel.ItemNumber;
				ItemSeqNum = jsonModel.ItemSeqNum;
				InvoiceNumber = jsonModel.InvoiceNumber;
				LineNumber = jsonModel.LineNumber;
				Supplier = jsonModel.Supplier;
				TransactionDate = jsonModel.TransactionDate;
				TransactionType = jsonModel.TransactionType;
				AmountOrdered = jsonModel.AmountOrdered;
				AmountReceived = jsonModel.AmountReceived;
				AmountRemaining = jsonModel.AmountRemaining;
				BillQuantity = jsonModel.BillQuantity;
				GrossCost = jsonModel.GrossCost;
				PONumber = jsonModel.PONumber;
				Original = jsonModel.Original;
			}
		}

		public int SeqNum { get; set; }
		public int ItemHistorySeqNum { get; set; }
		public int CustomerLineSeqNum { get; set; }
		public OrderLineStatus Status { get; set; }
		public string InitialItemNumber { get; set; }
		/// <summary>
		/// Not copied from the model and not set by either constructor, so it stays 0 until
		/// assigned.
		/// </summary>
		public int InitialItemSeqNum { get; set; }
		public string ItemNumber { get; set; }
		public int ItemSeqNum { get; set; }
		public string InvoiceNumber { get; set; }
		public int LineNumber { get; set; }
		public string Supplier { get; set; }
		/// <summary>
		/// The only field that defaults to null, so readers must handle a missing transaction date.
		/// </summary>
		public Date TransactionDate { get; set; }
		public string TransactionType { get; set; }
		public double AmountOrdered { get; set; }
		public double AmountReceived { get; set; }
		public double AmountRemaining { get; set; }
		public double BillQuantity { get; set; }
		public double GrossCost { get; set; }
		public string PONumber { get; set; }
		public bool Original { get; set; }
	}
}
