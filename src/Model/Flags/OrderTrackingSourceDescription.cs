/*
 * Lists order-tracking source descriptions as consecutive codes 0 to 38, mostly in alphabetical
 * order of name, with 0 as Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum OrderTrackingSourceDescription
	{
		Unknown = 0,
		AddClaimforExistingOrder = 1,
		AddExistingOrdertoBillingGroup = 2,
		AddExistingOrdertoNewBillingGroup = 3,
		AddNewBillingGroupOrder = 4,
		AddNewOrder = 5,
		AddNewOrdertoBillingGroup = 6,
		AddNewQuote = 7,
		AppendBidProEstimateLinestoExistingOrder = 8,
		AppendQuoteLinestoExistingOrder = 9,
		CopyBidProEstimatetoNewEstimate = 10,
		CopyBidProEstimatetoNewSubEstimate = 11,
		CopyEstimateLinestoExistingEstimate = 12,
		CopyQuotetoNewQuote = 13,
		CreateNewOverageOrderForOrder = 14,
		CreateNewRecordFromCMMProject = 15,
		CreateNewRecordFromSalesLead = 16,
		CreateNewRecordFromUp = 17,
		ExportBidProEstimatetoNewOrder = 18,
		ExportQuotetoNewOrder = 19,
		/// <summary>
		/// These two names are all capitals, so ToString and case-sensitive Enum.Parse use this
		/// exact spelling.
		/// </summary>
		EXPORTTONEWESTIMATE = 20,
		EXPORTTONEWORDER = 21,
		ImportNewOrderfromNHMS = 22,
		ImportSalesLeadintoQuote = 23,
		InsertNewBillingGroupOrder = 24,
		InsertNewClaim = 25,
		InsertNewOverageOrder = 26,
		ManuallyInsertNewBidProEstimate = 27,
		ManuallyInsertNewEstimate = 28,
		MovedEstimateLinestoExistingEstimate = 29,
		MovedEstimateLinestoNewEstimate = 30,
		RelateSalesLeadtoExistingEstimate = 31,
		/// <summary>
		/// RelateSalesLeadtoExistingOrder (32) and RelateSalesLeadtoOrder (35) are distinct codes.
		/// </summary>
		RelateSalesLeadtoExistingOrder = 32,
		RelateSalesLeadtoExistingQuote = 33,
		RelateSalesLeadtoExistingRecord = 34,
		RelateSalesLeadtoOrder = 35,
		RelateUptoExistingRecord = 36,
		/// <summary>
		/// The alphabetical run ends here at 37.
		/// </summary>
		ZENLAVOLinkExport = 37,
		/// <summary>
		/// Takes the next number, 38, after the alphabetical run rather than its alphabetical
		/// place.
		/// </summary>
		UpdateHomeBuyersQtys = 38,
	}
}
