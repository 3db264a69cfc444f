/*
 * Holds purchase-order search criteria, and ApplyFilters turns them into clauses on the
 * purchase-order view using table-qualified column names. Store, product, text and date criteria
 * go through the inherited helpers. The requested ship date is first converted from dates to
 * integers and then filtered on a separate SKU column. The status flags are combined into one
 * parenthesized condition: an IN list of status codes ORed with extra tests that split status 'O'
 * rows by TakenBy and status 'S' rows by whether an E855Lines row is present. WillAdvise can
 * replace the status filter entirely or add a WillAdvise = 0 test to parts of it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Flags;
namespace Zenlavo.Model.Find
{
    public class PurchaseOrderFind : AbstractFindFilter
    {
        public PurchaseOrderFind() : base(SqlViewName.rf_fv_PurchaseOrder, "[PurOrder].[SeqNum]", "PO")
        {
            Reset();
        }
        /// <summary>
        /// Returns the same qualified SeqNum column that the constructor passes to the base as the
        /// criteria ID column.
        /// </summary>
        protected override string RefreshListColumn
        {
            get
            {
                return "[PurOrder].[SeqNum]";
            }
        }


      
        #region find conditions

        public List<int> Stores { get; set; }

        public List<string> ProductCodes { get; set; }

        public bool? ToBeOrdered { get; set; }
        public bool? Open { get; set; }
        public bool? BackOrdered { get; set; }
        public bool? Satisfied { get; set; }
        public bool? Canceled { get; set; }
        public bool? SentEC { get; set; }
        public bool? RejectedEC { get; set; }
        public bool? SatisfiedEC { get; set; }

        public string Supplier { get; set; }
		public string Sidemark { get; set; }
        public string Collection { get; set; }
		public string PrivateCollection { get; set; }
		public string ReferenceNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public ValueRange<Types.Date> OrderDate { get; set; }
        public ValueRange<Types.Date> RequestedShipDate { get; set; }
        public ValueRange<int?> ReqShipDate { get; set; }
        public ValueRange<Types.Date> PromiseDate { get; set; }
        public ValueRange<Types.Date> RequestedDeliveryDate { get; set; }
        public ValueRange<Types.Date> MeasureDate { get; set; }

        public Flags.WillAdviseType WillAdvise { get; set; }
        #endregion

        /// <summary>
        /// Date criteria are reset to new empty ranges rather than null. ReqShipDate has to be
        /// non-null here because ApplyFilters writes into it without a null check. WillAdvise goes
        /// back to Unknown, which adds no will-advise test at all.
        /// </summary>
        public override void Reset()
        {
            Stores = null;
            ProductCodes = null;
            ToBeOrdered = null;
			Open = null;
			BackOrdered = null;
			Satisfied = null;
			Canceled = null;
			SentEC = null;
			RejectedEC = null;
			SatisfiedEC = null;
			Supplier = null;
			Sidemark = null;
			Collection = null;
			PrivateCollection = null;
			ReferenceNumber = null;
            PurchaseOrderNumber = null;
            OrderDate = new ValueRange<Types.Date>();
            RequestedShipDate = new ValueRange<Types.Date>();
            PromiseDate = new ValueRange<Types.Date>();
            RequestedDeliveryDate = new ValueRange<Types.Date>();
            MeasureDate = new ValueRange<Types.Date>();
            WillAdvise = Flags.WillAdviseType.Unknown;
            ReqShipDate = new ValueRange<int?>();
        }

        protected override void ApplyFilters()
        {


            ApplyFilteredStores("[PurOrder].[" + Model.Common.PurOrder.CN_Store_Loc + "]", Stores, StoreVisibleType.All, false);
            ApplyFilteredProductCodes("[PurOrder].[" + Model.Common.PurOrder.CN_Pr_Code + "]", ProductCodes, InventoryTypeForFind.All, false);

			AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_Supplier + "]", Supplier, false, false);

			AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_SideMark + "]", Sidemark, false, false);
            AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_Collection + "]", Collection, false, false);
			AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_PrivCollection + "]", PrivateCollection, false, false);


			AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_PoNum + "]", PurchaseOrderNumber, false, false);
			AddLikeClause("[PurOrder].[" + Model.Common.PurOrder.CN_RefNum + "]", ReferenceNumber, false, false);
			AddRangeClause("[PurOrder].[" + Model.Common.PurOrder.CN_OrderDate + "]", OrderDate);
			// Only the ends that are set on RequestedShipDate are copied, so an end left from an
			// earlier call or set directly on ReqShipDate survives. The range is applied to
			// [Inv_SKU].[ReqShipDate] as integers from ToClarionInt. A null RequestedShipDate
			// skips this filter entirely.
			if (RequestedShipDate != null)
			{
				if (RequestedShipDate.From != null)
				{
					ReqShipDate.From = RequestedShipDate.From.ToClarionInt();
				}
				if (RequestedShipDate.To != null)
				{
					ReqShipDate.To = RequestedShipDate.To.ToClarionInt();
				}
				AddRangeClause("[Inv_SKU].[ReqShipDate]", ReqShipDate);

			}
			AddRangeClause("[PurOrder].[" + Model.Common.PurOrder.CN_PromiseDate + "]", PromiseDate);
			AddRangeClause("[PurOrder].[" + Model.Common.PurOrder.CN_ReqDelDate + "]", RequestedDeliveryDate);
			AddRangeClause("[Header].[" + Model.Common.Header.CN_MeasureDate + "]", MeasureDate);


			// Exclusive mode filters on WillAdvise = 1 and returns at once, so every status flag
			// is ignored; FilterActive is set here because the status path below never runs.
			if (WillAdvise == Flags.WillAdviseType.WillAdviseExclusive)
			{
				SqlCommand.CommandText += " AND [PurOrder].[WillAdvise] = 1";
				FilterActive = true;
				return;
			}

			// pre receives the finished status condition and post the optional WillAdvise = 0
			// test; the nullable flags read below treat null as false.
			string pre = "";
			string post = "";
			List<string> statuses = new List<string>();
			bool lToBeOrdered = ToBeOrdered ?? false;
			bool lOpen = Open ?? false;
            bool lSatisfied = Satisfied ?? false;
			bool lSatisfiedEC = SatisfiedEC ?? false;

            if (WillAdvise == Flags.WillAdviseType.ExcludeWillAdvise)
            {
                post = " AND [PurOrder].[WillAdvise] = 0";
            }

            // ToBeOrdered and Open together put the Open status code in the list. Exactly one of
            // them puts "Q" there instead, and an OR branch below adds status 'O' rows with an
            // empty TakenBy (ToBeOrdered) or a non-empty TakenBy (Open). With neither flag set,
            // this step adds nothing.
            if (lToBeOrdered)
			{
				if (lOpen)
				{
					statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.Open));
				}
			}
            if ((lToBeOrdered && !lOpen) || (!lToBeOrdered && lOpen))
            {
                statuses.Add("Q");
            }
			// Comparing with == true makes a null flag act like false.
			if (BackOrdered == true)
				statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.BackOrdered));


			if (Canceled == true)
				statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.Canceled));


			if (SentEC == true)
				statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.SentEC));


			if (RejectedEC == true)
				statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.RejectedEC));

			// Satisfied and SatisfiedEC follow the same pattern. Both together put the Satisfied
			// code in the list. Satisfied alone adds "W" plus status 'S' rows with no E855Lines
			// match, and SatisfiedEC alone adds "Q" plus status 'S' rows that have one. "Q" can
			// then appear twice in the list, which IN accepts.
			if (lSatisfied)
			{
				if (lSatisfiedEC)
				{
					statuses.Add(PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.Satisfied));
				}
			}
            if (lSatisfied && !lSatisfiedEC)
            {
                statuses.Add("W");
            }
            if (lSatisfied == false)
            {
                if (lSatisfiedEC)
                {
                    statuses.Add("Q");
                }
            }

			// Example with Open only and ExcludeWillAdvise: statuses is ["Q"] and the condition is
			// "([PurOrder].[Status] IN list AND [PurOrder].[WillAdvise] = 0) OR
			// (([PurOrder].[TakenBy] != '' AND [PurOrder].[Status] = 'O') AND
			// [PurOrder].[WillAdvise] = 0)". post goes only into the IN group and the Open-only
			// branch; the other OR branches do not carry it.
			if (statuses.Count > 0)
			{
				string incStr = ScheduleProFind.BuildCommaDelimitedList(statuses);
				string condition = "([PurOrder].[Status] IN " + incStr +post + ")";

				if (lToBeOrdered && !lOpen)
				{
					condition += " OR ([PurOrder].[TakenBy] = '' AND [PurOrder].[Status] = 'O')";
				}
				if (!lToBeOrdered) 
				{
					if (lOpen)
					{
                        condition += " OR (([PurOrder].[TakenBy] != '' AND [PurOrder].[Status] = 'O')" + post+")";
					}
				}
				if (lSatisfied == true && lSatisfiedEC == false)
				{
					condition += " OR ([PurOrder].[Status] = 'S' AND [E855Lines].SeqNum Is Null)";
				}
                if (lSatisfied == false)
                {
                    if (lSatisfiedEC == true)
                    {
                        condition += " OR ([PurOrder].[Status] = 'S' AND [E855Lines].SeqNum Is Not Null)";
                    }
                }
				// The outer parentheses keep the ORs inside one group, so the AND written before
				// it applies to the whole status test and not only its first branch.
				pre = "(" + condition + ")";
			}
			// pre is filled only when at least one status was listed. With no status flags set,
			// nothing is added, post is dropped and FilterActive is left unchanged.
			if (!String.IsNullOrEmpty(pre))
			{
				SqlCommand.CommandText += " AND " + pre;
				FilterActive = true;
			}
		}
    }
}
