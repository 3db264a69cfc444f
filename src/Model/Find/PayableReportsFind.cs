/*
 * Builds the filter for payable reports over rf_fv_AP keyed by [ActsPay].[SeqNum], with
 * PayableReportFindType choosing the rules. Flagged-only mode adds just the Tagged test. The other
 * modes add date ranges and the supplier, exclude void payables, and then add mode-specific open
 * and hold conditions. They also add a store restriction through APDetail and, for open payables
 * due, a Tagged test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
	public class PayableReportsFind : AbstractFindFilter
	{
		public PayableReportsFind()
			: base("rf_fv_AP", "[ActsPay].[SeqNum]", "PRF", null)
		{
			this.Reset();
		}

		protected override string RefreshListColumn
		{
			get { return null; }
		}

		public ValueRange<Date> DueDate { get; set; }
		public ValueRange<Date> TransactionDate { get; set; }
		public ValueRange<Date> InvoiceDate { get; set; }
		public List<int> Stores { get; set; }
		public bool? OpenOnly { get; set; }
		public bool? IncludeHold { get; set; }
		public string Supplier { get; set; }
		public PayableReportFindType PayableReportFindType { get; set; }

		public override void Reset()
		{
			this.DueDate = new ValueRange<Date>();
			this.TransactionDate = new ValueRange<Date>();
			this.InvoiceDate = new ValueRange<Date>();
			this.Stores = null;
			this.OpenOnly = false;
			this.IncludeHold = false;
			this.Supplier = null;
			this.PayableReportFindType = PayableReportFindType.BySupplier;
		}

		protected override void ApplyFilters()
		{
			if (this.PayableReportFindType == PayableReportFindType.FlaggedPayablesOnly)
            {
				this.AddEqualsClause("[ActsPay].[Tagged]", 1);
            }
			else
			{
				this.AddRangeClause("[ActsPay].[Due_Date]", this.DueDate);

				// In payables-due mode, a due-date upper bound always marks the filter active.
				if (this.DueDate != null && this.DueDate.To != null && this.PayableReportFindType == PayableReportFindType.PayablesDue)
				{
					this.FilterActive = true;
				}
				this.AddRangeClause("[ActsPay].[Trans_Date]", this.TransactionDate);
				this.AddRangeClause("[ActsPay].[Inv_Date]", this.InvoiceDate);
				this.AddLikeClause("[ActsPay].[Supplier]", this.Supplier);
				this.SqlCommand.CommandText += " AND [Status] != '" + PayableStatusHelper.Get(PayableStatus.Void) + "' ";

				if (this.PayableReportFindType == PayableReportFindType.BySupplier)
				{
					// In by-supplier mode, IncludeHold false (the Reset default) removes held
					// payables. True adds nothing, so held payables appear alongside the rest.
					if (this.OpenOnly != null)
					{
						if (this.OpenOnly == true)
						{
							this.SqlCommand.CommandText += " AND [Date_Paid] = '' ";
							this.FilterActive = true;
						}
					}

					if (this.IncludeHold != null)
					{
						if (this.IncludeHold != true)
						{
							this.SqlCommand.CommandText += " AND [Status] != 'H'";
						}
					}
				}
				else if (this.PayableReportFindType == PayableReportFindType.PayablesDue)
				{
					// Records whether the combined open-and-held clause was written, so the
					// separate open and hold clauses below are skipped. Example: OpenOnly and
					// IncludeHold both true give unpaid rows with Status '' or 'H'. OpenOnly alone
					// gives unpaid rows with Status ''.
					bool openWithHold = false;

					if (this.OpenOnly != null)
					{
						if (this.OpenOnly == true)
						{
							if (this.IncludeHold != null)
							{
								if (this.IncludeHold == true)
								{
									this.SqlCommand.CommandText += " AND [Date_Paid] = '' AND ([Status] = '' OR [Status] = 'H')";
									this.FilterActive = true;
									openWithHold = true;
								}
							}
						}
					}

					if (!openWithHold && this.OpenOnly != null)
					{
						if (this.OpenOnly == true)
						{
							this.SqlCommand.CommandText += " AND [Date_Paid] = '' AND [Status] = ''";
							this.FilterActive = true;
						}
					}

					// This is skipped when the combined clause above was written; on its own,
					// IncludeHold narrows the result to held items only.
					if (!openWithHold && this.IncludeHold != null)
					{
						if (this.IncludeHold == true)
						{
							this.SqlCommand.CommandText += " AND [Status] = 'H'";
							this.FilterActive = true;
						}
					}
				}		

				// A store list as long as the full store list counts as no restriction. An empty
				// list adds 1 = 0, so nothing matches. Otherwise a payable matches when any of its
				// APDetail rows is in one of the stores.
				if ((this.Stores != null) && (this.Stores.Count != Store.List().Count))
				{
					if ((this.Stores != null) && (this.Stores.Count > 0))
					{
						this.SqlCommand.CommandText += " AND [ActsPay].[SeqNum] in (Select [APSeqNum] From [APDetail] Where [APDetail].[Store_Loc] in (" + string.Join(",", this.Stores) + "))";

						this.FilterActive = true;
					}
					else
					{
						this.SqlCommand.CommandText += " AND 1 = 0";

						this.FilterActive = true;
					}
				}

				// Open payables due are further limited to tagged ones.
				if (this.PayableReportFindType == PayableReportFindType.PayablesDue && this.OpenOnly == true)
				{
					this.AddEqualsClause("[ActsPay].[Tagged]", 1);
				}
			}
		}
	}
}
