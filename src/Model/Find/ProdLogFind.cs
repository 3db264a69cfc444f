/*
 * Builds the search filter for ProdLog rows by a range of execution times and by a list of action
 * flags. Each flag is turned into text for an IN clause on the Act column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Text.RegularExpressions;

namespace Zenlavo.Model.Find
{
    public class ProdLogFind : AbstractFindFilter
    {

		//
		//Constructors
		//
		public ProdLogFind() : base("rf_fv_ProdLog", "[ProdLog].[SeqNum]", "PF")
		{
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return null; } }

		//
		//Reset
		//
		public override void Reset()
		{
			ActionList = null;
			DateRange = new ValueRange<Date>();
		}

		protected override void ApplyFilters()
		{
			//identifiers
			AddRangeClause("[prodlog].[ExecTime]", DateRange);

			if(ActionList != null)
			{
				List<string> actList = new List<string>();
				for(int x = 0; x < ActionList.Count; x++)
				{
					// The regex puts a space wherever a lowercase letter is followed by an
					// uppercase one, so action text such as "LineAdded" becomes "Line Added"
					// before matching.
					actList.Add(Regex.Replace(ActionList.ElementAt(x).GetProdLogAct(), "([a-z])([A-Z])", "$1 $2"));
				}
				AddInClause("[prodlog].[Act]", actList);
			}
		}

		//
		//Info
		//
		public List<ProdLogActFlag> ActionList { get; set; }
		public ValueRange<Date> DateRange { get; set; }

	}
}
