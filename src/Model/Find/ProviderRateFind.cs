/*
 * Filters provider rate rows in ProvRates by store, provider, skill, service, product code, job
 * type and job location, plus rate type and the inactive flag. Each lookup field goes through
 * AddEqualsOrWildcard, which, unless Exact is set, also admits rows holding the column's wildcard
 * value. The four booleans are inclusion switches that default to false after Reset, and each one
 * left false appends an exclusion.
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
using System.Runtime.InteropServices.ComTypes;

namespace Zenlavo.Model.Find
{
	public class ProviderRateFind : AbstractFindFilter
	{
		public ProviderRateFind()
			: base(null, null, "PR", null)
		{
			this.Reset();
		}

		protected override string RefreshListColumn
		{
			get { return null; }
		}

		/// <summary>
		/// Hides any base-class member named Stores; ApplyFilters passes this list to
		/// ApplyFilteredStores.
		/// </summary>
		public new List<int> Stores { get; set; }
		public int? ProvSeqNum { get; set; }
		public int? SkillSeqNum { get; set; }
		public int? ServiceSeqNum { get; set; }
		public string PrCode { get; set; }
		public int? JobType { get; set; }
		public string JobCity { get; set; }
		public string JobState { get; set; }
		public string JobZip { get; set; }
		public bool General { get; set; }
		public bool Certified { get; set; }
		public bool Union { get; set; }
		public bool Active { get; set; }
		public bool Exact { get; set; }

		public override void Reset()
		{
			this.Stores = null;
			// ApplyFilters skips numeric fields set to zero, so zero means no filter on that
			// column.
			this.ProvSeqNum = 0;
			this.SkillSeqNum = 0;
			this.ServiceSeqNum = 0;
			this.PrCode = null;
			this.JobType = 0;
			this.JobCity = null;
			this.JobState = null;
			this.JobZip = null;
			this.General = false;
			this.Certified = false;
			this.Union = false;
			this.Active = false;
			this.Exact = false;
		}

		/// <summary>
		/// Adds the field's equals clause. Unless Exact is set, it is wrapped in parentheses together
		/// with " OR wildcard", so the OR groups with its own field rather than with the whole
		/// preceding AND chain.
		/// </summary>
		private void AddEqualsOrWildcard(string columnName, string wildcard, Action<string> addEqualsClause)
		{
			if (!this.Exact)
			{
				this.SqlCommand.CommandText += " AND (" + columnName + " = " + wildcard + " OR 1 = 1";
			}

			addEqualsClause(columnName);

			if (!this.Exact)
			{
				this.SqlCommand.CommandText += ")";
			}
		}

		protected override void ApplyFilters()
		{
			this.ApplyFilteredStores("[ProvRates].[StoreCode]", Stores, StoreVisibleType.All);

			// Numeric columns pass 0 and text columns pass '' as the wildcard. Without Exact, a
			// rate row holding that value matches any search value for the field.
			if (this.ProvSeqNum != 0)
			{
				AddEqualsOrWildcard("[ProvRates].[ProvSeqNum]", "0", column => AddEqualsClause(column, ProvSeqNum));
			}

			if (this.SkillSeqNum != 0)
			{
				AddEqualsOrWildcard("[ProvRates].[SkillSeqNum]", "0", column => AddEqualsClause(column, SkillSeqNum));
			}

			if (this.ServiceSeqNum != 0)
			{
				AddEqualsOrWildcard("[ProvRates].[ServiceSeqNum]", "0", column => AddEqualsClause(column, ServiceSeqNum));
			}

			if (this.PrCode != "")
			{
				AddEqualsOrWildcard("[ProvRates].[PrCode]", "''", column => AddEqualsClause(column, PrCode));
			}

			if(this.JobType != 0)
			{
				AddEqualsOrWildcard("[ProvRates].[JobType]", "0", column => AddEqualsClause(column, JobType));
			}

			if (this.JobCity != "")
			{
				AddEqualsOrWildcard("[ProvRates].[JobCity]", "''", column => AddEqualsClause(column, JobCity));
			}

			if (this.JobState != "")
			{
				AddEqualsOrWildcard("[ProvRates].[JobState]", "''", column => AddEqualsClause(column, JobState));
			}

			if (this.JobZip != "")
			{
				AddEqualsOrWildcard("[ProvRates].[JobZipCode]", "''", column => AddEqualsClause(column, JobZip));
			}

			// Each switch left false excludes one Type code: General 0, Certified 1, Union 2. With
			// all three false, rows of all those types are excluded.
			if(!this.General)
			{
				this.SqlCommand.CommandText += " AND [ProvRates].[Type] != 0";
				this.FilterActive = true;
			}

			if (!this.Certified)
			{
				this.SqlCommand.CommandText += " AND [ProvRates].[Type] != 1";
				this.FilterActive = true;
			}

			if (!this.Union)
			{
				this.SqlCommand.CommandText += " AND [ProvRates].[Type] != 2";
				this.FilterActive = true;
			}

			// With Active false, only rows flagged inactive are kept. With it true, nothing is
			// added, so active and inactive rows both appear.
			if(!this.Active)
			{
				this.SqlCommand.CommandText += " AND [ProvRates].[Inactive] = 1";
				this.FilterActive = true;
			}
		}
	}
}
