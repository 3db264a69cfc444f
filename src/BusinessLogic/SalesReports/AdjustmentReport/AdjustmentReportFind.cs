using System;
using System.Collections.Generic;
using Zenlavo.JsonModel;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Resolvers;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.SalesReports.AdjustmentReport
{
	/// <summary>
	/// A filter for the adjustment report. It always adds a date-range clause on Adj_Date and a
	/// store clause on Store_Loc.
	/// </summary>
	public class AdjustmentReportFind : AbstractReportFindFilter
	{
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public AdjustmentReportFind() : base()
        {
			Reset();
        }

		/// <summary>
		/// Gets or sets the filter date range
		/// </summary>
		/// <value>The filter date range.</value>
		public ValueRange<Date> Date { get; set; }

		public List<Int32> Stores { get; set; }

		public Boolean Combine { get; set; }

		/// <summary>
		/// Gets the name of the column to refresh in the list
		/// </summary>
		/// <value>The name of the column to refresh in the list.</value>
		protected override string RefreshListColumn
		{
			get { return null;  }
		}

		/// <summary>
		/// Reset this instance.
		/// </summary>
		public override void Reset()
		{
			// Reset leaves Date non-null. As a result, ApplyFilters always adds the date clause
			// and sets FilterActive, which Query requires before it reads any rows.
			Date = new ValueRange<Date>();
			Stores = Stores = new List<int>();
			Combine = false;
		}

		protected override void ApplyFilters()
		{
			if (this.Date != null)
			{
				AddRangeClause("[Adj_Date]", "[Adj_Date]", this.Date, false);
				this.FilterActive = true;
			}

			// The column is qualified with the table name so that the store clause binds to
			// InvAdj.
			ApplyFilteredStores("[InvAdj].[Store_Loc]", this.Stores, StoreVisibleType.All, false);
		}

	}
}
