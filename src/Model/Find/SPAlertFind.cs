/*
 * Builds the search filter for alert rows in XBCOE, with conditions also on Header and CustLine
 * columns of the query. ApplyFilters writes the alert-type OR group, the job type subquery and the
 * salesperson group straight into SqlCommand.CommandText and passes the rest to the inherited
 * helpers. It sets FilterActive for an alert-type selection. It also sets it for a job type or
 * salesperson selection whose count differs from the full list, so choosing everything still
 * filters but is not reported as active. Reset clears every list, text field and date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
	public class SPAlertFind : AbstractFindFilter
	{
		//
		//Constructors
		//

		public SPAlertFind() : base(null, null, "SPALERT")
		{
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return "[XBCOE].[RecordID]"; } }

		//
		//Reset
		//
		public override void Reset()
		{
			AlertTypes = null;
			Stores = null;
			JobTypes = null;
			Salespersons = null;

			PromiseDate = new ValueRange<Date>();
			OrderDate = new ValueRange<Date>();
			ActionDate = new ValueRange<Date>();
			NextActionDate = new ValueRange<Date>();

			JobNumber = null;
			OrderNumber = null;
			CustomerName = null;
			Phase = null;
			Block = null;
			Tract = null;
			Lot = null;
			Action = null;
			ActionBy = null;
			NextAction = null;
			NextActionBy = null;
		}

		protected override void ApplyFilters()
		{
			//Alert Type
			if (AlertTypes != null && AlertTypes.Count > 0 && !ScheduleProAlertTypeHelper.ListContainsAll(AlertTypes))
			{
				// Example: AlertTypes of LineAdded and OrderVoided gives " AND ([XBCOE].LineAdded
				// = 1 OR [XBCOE].OrderVoided = 1)". The operator is empty for the first term and "
				// OR " after it.
				string typeClause = " AND (";
				string logicalOperator = "";

				foreach (ScheduleProAlertType type in AlertTypes)
				{
					switch (type)
					{
						case ScheduleProAlertType.LineAdded:
							typeClause += logicalOperator + "[XBCOE].LineAdded = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.LineDeleted:
							typeClause += logicalOperator + "[XBCOE].LineDeleted = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.LineEdited:
							typeClause += logicalOperator + "[XBCOE].LineEdit = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.LineEditedQuantity:
							typeClause += logicalOperator + "[XBCOE].LineEditQty = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.LineEditedStatus:
							typeClause += logicalOperator + "[XBCOE].LineEditStatus = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.OrderVoided:
							typeClause += logicalOperator + "[XBCOE].OrderVoided = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.ToBeScheduled:
							typeClause += logicalOperator + "[XBCOE].NewOrder = 1";
							logicalOperator = " OR ";
							break;
						case ScheduleProAlertType.TrackingNote:
							// TrackingNote is matched on RecordType rather than on a flag column
							// of its own.
							typeClause += logicalOperator + "[XBCOE].RecordType = 1";
							logicalOperator = " OR ";
							break;
					}
				}
				typeClause += ")";

				// All selected types share one group in parentheses, so a row passes if any chosen
				// flag is set, and the group is ANDed with the rest of the conditions.
				SqlCommand.CommandText += typeClause;
				FilterActive = true;
			}

			// Called on every search, whatever Stores holds, with the OrderEntry visibility set
			// and the extra argument false.
			ApplyFilteredStores("[Header].[Store]", Stores, StoreVisibleType.OrderEntry, false);

			//Job Types
			if (JobTypes != null && JobTypes.Count > 0)
			{
				// Job types match through product codes: a line row qualifies when its product
				// code belongs to a material type in the list bound to @MaterialTypes.
				SqlCommand.CommandText += " AND [CustLine].[Pr_Code] In (SELECT [Pr_Code] FROM [XMATPC] WHERE MaterialType In @MaterialTypes)";
				SqlHelper.InlineAddCommaDelimitedList(SqlCommand, "@MaterialTypes", JobTypes);
				// Selecting every job type still adds the subquery but does not mark the filter
				// active.
				if (JobTypes.Count != JobType.List(true).Count)
				{
				FilterActive = true;
				}
			}

			//Salesperson
			if (Salespersons != null && Salespersons.Count > 0)
			{
				// The parentheses group the two IN clauses, so an order matches when either
				// salesman column is in the list, and the OR does not split the surrounding AND
				// chain.
				SqlCommand.CommandText += " AND (";
				AddInClause("[Header].[Salesman1]", Salespersons);
				SqlCommand.CommandText += " OR ";
				AddInClause("[Header].[Salesman2]", Salespersons);
				SqlCommand.CommandText += ")";

				// As with job types, a full salesperson selection still filters but leaves
				// FilterActive unchanged.
				if (Salespersons.Count != SlmnMast.List(true).Count)
				{
					FilterActive = true;
				}
			}

			//identifiers
			AddRangeClause("[Header].[Prom_Date]", "[Header].[Prom_Date]", PromiseDate);
			AddRangeClause("[Header].[Inv_Date]", "[Header].[Inv_Date]", OrderDate);
			AddRangeClause("[XBCOE].[ActionDate]", "[XBCOE].[ActionDate]", ActionDate);
			AddRangeClause("[XBCOE].[NextActionDate]", "[XBCOE].[NextActionDate]", NextActionDate);

			// The identifier text fields use LIKE, while ActionBy and NextActionBy below need an
			// exact match.
			AddLikeClause("[Header].[JobNumber]", JobNumber, false, false, true);
			AddLikeClause("[Header].[Inv_Num]", OrderNumber, false, false, true);
			AddLikeClause("[Header].[Cust_Name]", CustomerName, false, false, true);
			AddLikeClause("[Header].[Phase]", Phase, false, false, true);
			AddLikeClause("[Header].[Block]", Block, false, false, true);
			AddLikeClause("[Header].[Tract]", Tract, false, false, true);
			AddLikeClause("[Header].[Lot]", Lot, false, false, true);
			AddLikeClause("[XBCOE].[Action]", Action, false, false, true);
			AddEqualsClause("[XBCOE].[ActionBy]", ActionBy);
			AddLikeClause("[XBCOE].[NextAction]", NextAction, false, false, true);
			AddEqualsClause("[XBCOE].[NextActionBy]", NextActionBy);
		}

		//
		//Info
		//
		public List<ScheduleProAlertType> AlertTypes { get; set; }
		public List<int> Stores { get; set; }
		public List<string> JobTypes { get; set; }
		public List<string> Salespersons { get; set; }
		public ValueRange<Date> PromiseDate { get; set; }
		public ValueRange<Date> OrderDate { get; set; }
		public ValueRange<Date> ActionDate { get; set; }
		public ValueRange<Date> NextActionDate { get; set; }
		public string JobNumber { get; set; }
		public string OrderNumber { get; set; }
		public string CustomerName { get; set; }
		public string Phase { get; set; }
		public string Block { get; set; }
		public string Tract { get; set; }
		public string Lot { get; set; }
		public string Action { get; set; }
		public string ActionBy { get; set; }
		public string NextAction { get; set; }
		public string NextActionBy { get; set; }
	}
}
