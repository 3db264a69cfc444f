/*
 * Builds two kinds of sales summary, each comparing a current date range with the same range one
 * year earlier. SummaryPC runs one SQL query that totals invoice lines per product code for both
 * periods and pads the result with active product codes that had no sales. SummarySalesperson asks
 * SummarySales.GetSalesSummary for per-order summaries, replaces orders that name a second
 * salesperson with what SummarySales.SplitBySalesperson returns, and folds the results into one
 * row per salesperson. It then derives margins and percentage changes and appends an OVERALL row.
 * Both methods return lists ready for JSON, and GetPCBreakdown returns null if anything fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NLog;

using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Financials
{
	/// <summary>
	/// Summarized sales for Product Code sales
	/// 
	/// NOTE
	/// THESE CLASSES FACTOR SALES RETURNS INTO THE NET SALES FIGURE
	/// </summary>
	public class SummaryPC
	{
		//Logging
		private static readonly Logger LOG = LogManager.GetLogger( typeof(SummaryPC).FullName );

		
		#region static properties and methods


		private static string BASE_QUERY = "SELECT Coalesce(A.CurrentTotal,0), Coalesce(A.PC,'00'), Coalesce(B.PastTotal,0), Coalesce(B.PC,'00') " +
			"FROM (SELECT Sum(B.[Line_Tot]) AS CurrentTotal, B.[Pr_Code] AS PC " +
			"FROM dbo.[Header] A JOIN dbo.[CustLine] B " +
			"ON A.[Inv_Num] = B.[Inv_Num] " +
			"WHERE @DateField >= @DateFromCurrent AND @DateField <= @DateToCurrent AND @StoreField AND B.[Status] <> 'B' " +
			"AND A.[Inv_Type] IN @InvTypes " +
			"GROUP BY B.[Pr_Code]) A " +
			"FULL OUTER JOIN " +
			"(SELECT Sum(B.[Line_Tot]) AS PastTotal, B.[Pr_Code] AS PC " +
			"FROM dbo.[Header] A JOIN dbo.[CustLine] B " +
			"ON A.[Inv_Num] = B.[Inv_Num] " +
			"WHERE @DateField >= @DateFromPrevious AND @DateField <= @DateToPrevious AND @StoreField AND B.[Status] <> 'B' " +
            "AND A.[Inv_Type] IN @InvTypes " +
			"GROUP BY B.[Pr_Code]) B " +
            "ON A.PC = B.PC " +
            "ORDER BY A.PC, B.PC";


        private static string StoreField = "A.[Store] IN @Stores";

		
		#endregion

        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string ProductCodeDescription { get; set; }
        [JsonProperty]
        public double NetSales { get; set; }
        [JsonProperty]
        public double PreviousNetSales { get; set; }

		public SummaryPC()
		{
            ProductCode = "";
            NetSales = 0.0;
            PreviousNetSales = 0.0;
        }

        /// <summary>
        /// Reads one BASE_QUERY row: column 1 is the current-period code and column 3 the
        /// previous-period code. Example: a code sold only last year arrives as (0, '00', 125.5,
        /// 'X1') and becomes ProductCode 'X1' with NetSales 0 and PreviousNetSales 125.5.
        /// </summary>
        public SummaryPC( System.Data.SqlClient.SqlDataReader rs)
		{
            ProductCode = rs.GetString(1) != "00" ? rs.GetString(1) : rs.GetString(3);
            ProductCodeDescription = ProdCode.GetDescription(ProductCode);
            NetSales = MathHelper.Round(rs.GetDouble(0), 2);
            PreviousNetSales = MathHelper.Round(rs.GetDouble(2), 2);
        }

        /// <summary>
        /// Used to add zero rows for codes without sales; a blank or whitespace description falls
        /// back to ProdCode.GetDescription.
        /// </summary>
        public SummaryPC( string inPC, string inDescription = "")
        {
            ProductCode = inPC;
            if (string.IsNullOrWhiteSpace(inDescription))
            {
                ProductCodeDescription = ProdCode.GetDescription(ProductCode);
            }
            else {
                ProductCodeDescription = inDescription;
            }
            NetSales = 0.0;
            PreviousNetSales = 0.0;
        }

		#region static methods

            
        public static List<SummaryPC> GetPCBreakdown(SummaryFind inFind)
		{
            List<SummaryPC> retval = new List<SummaryPC>();
            SortedDictionary<string, SummaryPC> pcValues = new SortedDictionary<string, SummaryPC>();

			Date dateFromCurrent = inFind.DateRange.From;
			Date dateToCurrent = inFind.DateRange.To;
			// The previous period is From and To each shifted by Date.YearAgo, so both subqueries
			// cover ranges of matching shape.
			Date dateFromPrevious = Date.YearAgo(inFind.DateRange.From);
			Date dateToPrevious = Date.YearAgo(inFind.DateRange.To);


            List<ProdCodeDescriptor> activePCs = ProdCode.ListActiveProdCodes();
			
			// Delivered sales are filtered on the delivery date; every other SaleStatus uses the
			// invoice date.
			string dateField = inFind.SaleStatus == SaleStatus.Delivered ? "A.[Del_Date]" : "A.[Inv_Date]";

            List<string> typeList;
            // OrdersOnly selects types "", "O" and "W"; ClaimsOnly selects only "L"; any other
            // flag selects all four.
            switch (inFind.IncludeClaimsFlag)
			{
			case ClaimsFlag.OrdersOnly:
				typeList = new List<string>(new string[]{"", "O", "W"});// FULL only - Treated the same as FUNDS
				break;
			case ClaimsFlag.ClaimsOnly:
				typeList = new List<string>(new string[]{"L"});// FULL only
				break;
			default:
				typeList = new List<string>(new string[]{"", "L", "O", "W"});// FULL + CLAIMS
				break;
			}

            // string.Replace swaps every occurrence, so both subqueries get the same date column
            // and store filter.
            string query = BASE_QUERY.Replace("@DateField", dateField);

            if (inFind.Stores.Count > 0 )
            {
                query = query.Replace("@StoreField", StoreField);
            }
            else
            {
                query = query.Replace("@StoreField", "1=1");
            }

			try
			{
				using (var cmd = DbLogon.SqlCommand)
                {
					cmd.CommandText = query;

                    if (inFind.Stores.Count > 0)
                    {
                        // Added only in the branch that put @Stores into the text, so the
                        // parameter list always matches the query.
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inFind.Stores);
                    }
                    SqlHelper.InlineAddCommaDelimitedList(cmd, "@InvTypes", typeList);
                    SqlHelper.AddWithValue(cmd, "@DateFromCurrent", dateFromCurrent);
                    SqlHelper.AddWithValue(cmd, "@DateToCurrent", dateToCurrent);
                    SqlHelper.AddWithValue(cmd, "@DateFromPrevious", dateFromPrevious);
                    SqlHelper.AddWithValue(cmd, "@DateToPrevious", dateToPrevious);

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{                
                            SummaryPC pcSum = new SummaryPC(rs);

                            // Add throws on a duplicate key, so a second row with the same code
                            // lands in the catch and turns the whole result into null.
                            pcValues.Add(pcSum.ProductCode, pcSum);
                        }
					}
                }

                //pretty it up


                foreach (var pc in activePCs)
                {
                    // Active codes absent from both periods get a zero row; codes the query
                    // returned stay even if they are no longer active.
                    if (!pcValues.ContainsKey(pc.Pr_Code))
                    {
                        pcValues.Add(pc.Pr_Code, new SummaryPC(pc.Pr_Code, pc.Description));
                    }
                }

				// Enumerating the SortedDictionary yields rows ordered by product code under the
				// default string comparer.
				foreach (var pcPair in pcValues)
                {
                    retval.Add(pcPair.Value);
                }

            }
			catch (Exception lEx)
			{
				LOG.Error(lEx);
                // Any failure discards partial results, so callers must handle null rather than an
                // empty list.
                retval = null;
            }

            
			return retval;
		}

		#endregion

	}


    /// <summary>
    /// Produces one row per salesperson plus a final OVERALL row, reusing the totals and change
    /// fields inherited from SummarySales.
    /// </summary>
    public class SummarySalesperson : SummarySales
	{

		#region constructor

		public SummarySalesperson()
		{
			Salesperson = "";
            AverageOrder = 0.0;
            PreviousAverageOrder = 0.0;
            AverageOrderChange = 0.0;

            AveragePerSalesperson = 0.0;
            PreviousAveragePerSalesperson = 0.0;
            AveragePerSalespersonChange = 0.0;

            OrderCount = 0;
            PreviousOrderCount = 0;
        }


		#endregion

		#region properties

        [JsonProperty]
		public double AverageOrder { get; set; }
        /// <summary>
        /// The JsonIgnore fields only feed the change calculations and are left out of the output.
        /// </summary>
        [JsonIgnore]
        public double PreviousAverageOrder { get; set; }
        [JsonProperty]
        public double AverageOrderChange { get; set; }

        [JsonProperty]
        public double AveragePerSalesperson { get; set; }
        [JsonIgnore]
        public double PreviousAveragePerSalesperson { get; set; }
        [JsonProperty]
        public double AveragePerSalespersonChange { get; set; }

        [JsonIgnore]
        public int OrderCount { get; set; }
        [JsonIgnore]
        public int PreviousOrderCount { get; set; }

        #endregion

        #region static methods

        /// <summary>
        /// Each summary from GetSalesSummary is one order because of the SubTotaledBy setting, so
        /// OrderCount counts summaries per salesperson and period.
        /// </summary>
        public static List<SummarySalesperson> GetSummaryBySalesperson(SummaryFind inFind)
        { 
			List<SummarySalesperson> retval = new List<SummarySalesperson>();
            Dictionary<string, SummarySalesperson> dic = new Dictionary<string, SummarySalesperson>();

            // This changes the caller's find object, and the caller still sees OrderSeqNum after
            // the call returns.
            inFind.SubTotaledBy = SubTotalField.OrderSeqNum;

			List<SummarySales> sums = SummarySales.GetSalesSummary(inFind);

            List<SummarySales> sales2s = new List<SummarySales>();
            // Replacements and originals are collected first and applied after the loop, because
            // changing sums inside its own foreach would throw InvalidOperationException.
            List<SummarySales> needToRemove = new List<SummarySales>();

            int combined = 0;
            //split 2nd Sales Person sales in the list and add to the second sales person
            foreach (var sum in sums)
            {
                if (!string.IsNullOrWhiteSpace(sum.Salesperson2))
                {
                    var split = SummarySales.SplitBySalesperson(sum);
                    sales2s.AddRange(split);
                    needToRemove.Add(sum);
                }
            }
            if (sales2s.Count > 0)
            {
                sums.AddRange(sales2s);
            }
            if (needToRemove.Count > 0)
            {
                foreach (var rem in needToRemove)
                {
                    sums.Remove(rem);
                }
            }
            
			foreach (var s in sums)
			{
				SummarySalesperson spval;

				if ( dic.TryGetValue(s.Salesperson, out spval) )
				{
					// Current entries add to the current totals and recompute AverageOrder as the
					// running NetSales / OrderCount. Example: orders of 100 and 50 give 150 / 2 =
					// 75.
					if ( s.Period == SummaryPeriod.Current )
					{
						spval.NetSales += s.NetSales;
						spval.NetCost += s.NetCost;
						spval.OrderTotal += s.OrderTotal;
						spval.GrossProfit += s.GrossProfit;

						spval.OrderCount++;
						spval.AverageOrder = MathHelper.Round(spval.NetSales / spval.OrderCount, 2);
					}
				
					if ( s.Period == SummaryPeriod.Previous )
					{
						spval.PreviousNetSales += s.PreviousNetSales;
						spval.PreviousNetCost += s.PreviousNetCost;
						spval.PreviousOrderTotal += s.PreviousOrderTotal;
						spval.PreviousGrossProfit += s.PreviousGrossProfit;

						spval.PreviousOrderCount++;
						spval.PreviousAverageOrder = MathHelper.Round(spval.PreviousNetSales / spval.PreviousOrderCount, 2);
					}
				
					// Combined entries add to both periods but increment neither count, so the
					// averages reflect only Current and Previous entries.
					if ( s.Period == SummaryPeriod.Combined )
					{
						spval.NetSales += s.NetSales;
						spval.NetCost += s.NetCost;
						spval.OrderTotal += s.OrderTotal;
						spval.GrossProfit += s.GrossProfit;

						spval.PreviousNetSales += s.PreviousNetSales;
						spval.PreviousNetCost += s.PreviousNetCost;
						spval.PreviousOrderTotal += s.PreviousOrderTotal;
						spval.PreviousGrossProfit += s.PreviousGrossProfit;
					}

					// Only a mix of Current and Previous entries upgrades the stored Period to
					// Combined, and a Combined record is never downgraded.
					if ( spval.Period != SummaryPeriod.Combined )
					{
						//clean up
						if ( (s.Period == SummaryPeriod.Current && spval.Period == SummaryPeriod.Previous)
							|| (s.Period == SummaryPeriod.Previous && spval.Period == SummaryPeriod.Current)
						)
						{
							spval.Period = SummaryPeriod.Combined;
						}
					}

					dic[s.Salesperson] = spval;
				}
				else
				{
					// A first entry sets the new record's Period from that summary's Period.
					SummarySalesperson newGuy = new SummarySalesperson();

					if ( s.Period == SummaryPeriod.Current )
					{
                        newGuy.Period = SummaryPeriod.Current;
                        newGuy.NetSales += s.NetSales;
						newGuy.NetCost += s.NetCost;
						newGuy.OrderTotal += s.OrderTotal;
						newGuy.GrossProfit += s.GrossProfit;

						newGuy.OrderCount++;
						newGuy.AverageOrder = MathHelper.Round(newGuy.NetSales / newGuy.OrderCount, 2);
					}
				
					if ( s.Period == SummaryPeriod.Previous )
					{
                        newGuy.Period = SummaryPeriod.Previous;
                        newGuy.PreviousNetSales += s.PreviousNetSales;
						newGuy.PreviousNetCost += s.PreviousNetCost;
						newGuy.PreviousOrderTotal += s.PreviousOrderTotal;
						newGuy.PreviousGrossProfit += s.PreviousGrossProfit;

						newGuy.PreviousOrderCount++;
						newGuy.PreviousAverageOrder = MathHelper.Round(newGuy.PreviousNetSales / newGuy.PreviousOrderCount, 2);
					}
				
					if ( s.Period == SummaryPeriod.Combined )
					{
                        newGuy.Period = SummaryPeriod.Combined;
                        newGuy.NetSales += s.NetSales;
						newGuy.NetCost += s.NetCost;
						newGuy.OrderTotal += s.OrderTotal;
						newGuy.GrossProfit += s.GrossProfit;

						newGuy.PreviousNetSales += s.PreviousNetSales;
						newGuy.PreviousNetCost += s.PreviousNetCost;
						newGuy.PreviousOrderTotal += s.PreviousOrderTotal;
						newGuy.PreviousGrossProfit += s.PreviousGrossProfit;
					}

                    newGuy.Salesperson = s.Salesperson;
                    newGuy.SubTotalValue = s.Salesperson;

					dic.Add(s.Salesperson, newGuy);
				}
			}





			// Totals and order counts are summed across salespeople, and the OVERALL averages are
			// then recomputed from those sums rather than averaged from per-person averages.
			SummarySalesperson overallGuy = new SummarySalesperson();
			overallGuy.Salesperson = "OVERALL";
            overallGuy.SubTotalValue = "OVERALL";

            foreach (var v in dic )
			{
				overallGuy.NetSales += v.Value.NetSales;
				overallGuy.NetCost += v.Value.NetCost;
                overallGuy.OrderTotal += v.Value.OrderTotal;
                overallGuy.GrossProfit += v.Value.GrossProfit;

				overallGuy.PreviousNetSales += v.Value.PreviousNetSales;
				overallGuy.PreviousNetCost += v.Value.PreviousNetCost;
				overallGuy.PreviousOrderTotal += v.Value.PreviousOrderTotal;
				overallGuy.PreviousGrossProfit += v.Value.PreviousGrossProfit;

				overallGuy.OrderCount += v.Value.OrderCount;
				overallGuy.PreviousOrderCount += v.Value.PreviousOrderCount;

                //because a person with no sales shouldn't count
				if ( v.Value.Period == SummaryPeriod.Combined || v.Value.Period == SummaryPeriod.Previous )
				{
                    combined++;
                }

				//find percantages
				if ( v.Value.NetSales != 0.0 )
				{
					v.Value.GrossMargin = MathHelper.Round((v.Value.GrossProfit / v.Value.NetSales) * 100.0, 2);
				}
				else
				{
					v.Value.GrossMargin = 0.0;
				}
				if ( v.Value.PreviousNetSales != 0.0 )
				{
					v.Value.PreviousGrossMargin = MathHelper.Round((v.Value.PreviousGrossProfit / v.Value.PreviousNetSales) * 100.0, 2);
					}
				else
				{
					v.Value.PreviousGrossMargin = 0.0;
				}

				if ( v.Value.PreviousNetSales != 0.0 )
				{
					// This is a percentage change against the previous period. Example: 150 now
					// against 120 before gives 25.0.
					v.Value.NetSalesChange = MathHelper.Round((v.Value.NetSales - v.Value.PreviousNetSales) / v.Value.PreviousNetSales * 100.0, 2);
				}
				else
				{
					v.Value.NetSalesChange = 0.0;
				}

                if (v.Value.PreviousAverageOrder != 0.0)
                {
                    v.Value.AverageOrderChange = MathHelper.Round((v.Value.AverageOrder - v.Value.PreviousAverageOrder) / v.Value.PreviousAverageOrder * 100.0, 2);
                }
                else
                {
                    v.Value.AverageOrderChange = 0.0;
                }
				// GrossMarginChange is a difference in percentage points, and GrossProfitChange is
				// a plain difference in amount.
				v.Value.GrossMarginChange = MathHelper.Round(v.Value.GrossMargin - v.Value.PreviousGrossMargin, 2);
				v.Value.GrossProfitChange = MathHelper.Round(v.Value.GrossProfit - v.Value.PreviousGrossProfit, 2);



				// The per-person AveragePerSalesperson fields stay 0, because only the OVERALL row
				// computes them.
				retval.Add(v.Value);
			}

			//add the overall
			//find percantages in the overall
			if ( overallGuy.NetSales != 0.0 )
			{
				overallGuy.GrossMargin =  MathHelper.Round((overallGuy.GrossProfit / overallGuy.NetSales) * 100.0, 2);
			}
			else
			{
				overallGuy.GrossMargin = 0.0;
			}
			if ( overallGuy.PreviousNetSales != 0.0 )
			{
				overallGuy.PreviousGrossMargin = MathHelper.Round((overallGuy.PreviousGrossProfit / overallGuy.PreviousNetSales) * 100.0, 2);
			}
			else
			{
				overallGuy.PreviousGrossMargin = 0.0;
			}

            if (overallGuy.PreviousNetSales != 0.0)
            {
                overallGuy.NetSalesChange = MathHelper.Round((overallGuy.NetSales - overallGuy.PreviousNetSales) / overallGuy.PreviousNetSales * 100.0, 2);
            }
            else
            {
                overallGuy.NetSalesChange = 0.0;
            }
            overallGuy.GrossMarginChange = MathHelper.Round(overallGuy.GrossMargin - overallGuy.PreviousGrossMargin, 2);
			overallGuy.GrossProfitChange = MathHelper.Round(overallGuy.GrossProfit - overallGuy.PreviousGrossProfit, 2);

            if (overallGuy.OrderCount != 0)
            {
                overallGuy.AverageOrder = MathHelper.Round(overallGuy.NetSales / overallGuy.OrderCount, 2);
            }
            else
            {
                overallGuy.AverageOrder = 0.0;
            }
            if (overallGuy.PreviousOrderCount != 0)
            {
                overallGuy.PreviousAverageOrder = MathHelper.Round(overallGuy.PreviousNetSales / overallGuy.PreviousOrderCount, 2);
            }
            else
            {
                overallGuy.PreviousAverageOrder = 0.0;
            }
            if (overallGuy.PreviousAverageOrder != 0.0)
            {
                overallGuy.AverageOrderChange = MathHelper.Round((overallGuy.AverageOrder - overallGuy.PreviousAverageOrder) / overallGuy.PreviousAverageOrder * 100.0, 2);
            }
            else
            {
                overallGuy.AverageOrderChange = 0.0;
            }

            if (dic.Count != 0)
            {
                // This divides by every salesperson in dic, including those with only previous
                // sales, while the previous average divides only by combined.
                overallGuy.AveragePerSalesperson = MathHelper.Round(overallGuy.NetSales / dic.Count, 2);
            }
            else
            {
                overallGuy.AveragePerSalesperson = 0.0;
            }
            if (combined != 0)
            {
                overallGuy.PreviousAveragePerSalesperson = MathHelper.Round(overallGuy.PreviousNetSales / combined, 2);
                // The divisor cannot be 0 here, because combined is nonzero and PreviousNetSales
                // is then the sum of those people's previous sales, unless those sums cancel to 0.
                overallGuy.AveragePerSalespersonChange = MathHelper.Round( (overallGuy.AveragePerSalesperson - overallGuy.PreviousAveragePerSalesperson) / overallGuy.PreviousAveragePerSalesperson * 100.0 , 2);
            }
            else
            {
                overallGuy.PreviousAveragePerSalesperson = 0.0;
                if (overallGuy.AveragePerSalesperson != 0.0)
                {
                    // With no previous-period salespeople but a nonzero current average, the
                    // change is reported as 100.
                    overallGuy.AveragePerSalespersonChange = 100;
                }
                else
                {
                    overallGuy.AveragePerSalespersonChange = 0.0;
                }
            }

            if (dic.Count > 0)
            {
                // OVERALL is added only when at least one salesperson exists, and it is always the
                // last element.
                retval.Add(overallGuy);
            }

			return retval;
		}

		#endregion


        //For good JSON are ALWAYS send the properties when serializing salesperson
        public override bool ShouldSerializeSalesperson()
        {
            // Json.NET calls ShouldSerialize methods named after properties, so returning true
            // always includes Salesperson in the output.
            return true;
        }

        //For good JSON are ALWAYS send the properties when serializing previous net sales
        public override bool ShouldSerializePreviousNetSales()
        {
            // Always returning true keeps PreviousNetSales in the JSON regardless of the base
            // class's rule.
            return true;
        }

    }

    
}
