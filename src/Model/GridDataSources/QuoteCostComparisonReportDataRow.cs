/*
 * Builds the rows of a quote cost comparison report, one per quote line whose quoted cost is below
 * the current price-list cost, with the gap as a percent and as an amount. List writes filter text
 * into a fixed two-part UNION query, binds the parameters, runs it, and turns each reader row into
 * an object through the reader constructor, which reads columns by position. One store dictionary
 * is loaded before reading, and every row resolves its store captions against it.
 */
using Zenlavo.Database;
using Zenlavo.Resolvers;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
	/// <summary>
	/// The intended use of this class is to return data for the Quote Cost Comparison Report (listed under Reports -> Quote -> Quote Cost Comparison)
	/// <para>Update 03/28/22 properties use their full name instead of any abbreviations</para>
	/// </summary>
	public class QuoteCostComparisonReportDataRow
	{
		#region Fields

		private static string BASE_QUERY = @"Select [Estimate].[Store],
								[Estimate].[Salesman1],
								[Estimate].[Inv_Num],
								[Estimate].[Cust_Name],
								[EstLine].[Pr_Code],
								[EstLine].[Line_Num],
								[EstLine].[Style],
								[EstLine].[Color],
								[EstLine].[Roll_Item_Num],
								[EstLine].[Qty],
								Round([EstLine].[Grs_Cost],3) as [QuoteCost],
								Round([PriceList].[Cut_Price],3) as [ProductCost],
								Case When Round(Grs_Cost,3) != 0 
									Then Round((Round([PriceList].[Cut_Price],3)-Round([EstLine].[Grs_Cost],3))/Round([EstLine].[Grs_Cost],3) * 100,2) 
									Else 0 End As [PercentChange],
								Round((Round([PriceList].[Cut_Price],3)-Round([EstLine].[Grs_Cost],3)) * [EstLine].[Qty],2) As [AmountChange]
								From [Estimate] Join [EstLine] On [Estimate].[Inv_Num] = [EstLine].[Inv_Num] 
									Join [LineExtra] On [EstLine].[Inv_Num] = [LineExtra].[Inv_Num] AND [EstLine].[Line_Num] = [LineExtra].[Line_Num]
									Join [PriceList] On [LineExtra].[PriceListSeqNum] = [PriceList].[SeqNum] Left Outer Join [RollAdd] On [PriceList].[SeqNum] = [RollAdd].[PriceListSeqNum]
								Where @export 
										AND [EstLine].[Inv_SysRefNum_Quote] = 0 
										AND [EstLine].[Special_POCost] = 0
										AND [EstLine].[Grs_Cost] != 0 
										AND [EstLine].[Pr_Code] >= '03' 
										AND Round([EstLine].[Grs_Cost],3) < Round([PriceList].[Roll_Price],3) 
										AND  Round([EstLine].[Grs_Cost],3) < Round([PriceList].[Cut_Price],3) 
										AND [Estimate].[Inv_Date] >= @BeginningQuoteDate 
										@ReplaceStr
								Union
								Select [Estimate].[Store],
								[Estimate].[Salesman1],
								[Estimate].[Inv_Num],
								[Estimate].[Cust_Name],
								[EstLine].[Pr_Code],
								[EstLine].[Line_Num],
								[EstLine].[Style],
								[EstLine].[Color], 
								[EstLine].[Roll_Item_Num],
								[EstLine].[Qty],
								Round([EstLine].[Grs_Cost],3) as [QuoteCost], 
								Case When Round([EstLine].[Qty] * 9 / [EstLine].[Width],2) < [RollAdd].[RollLength] 
									Then Round([PriceList].[Cut_Price],3) 
									Else Round([PriceList].[Roll_Price],3) End As [ProductCost], 
								Case When Round([EstLine].[Grs_Cost],3) != 0 
									Then Case When Round([EstLine].[Qty] * 9 / [EstLine].[Width],2) < [RollAdd].[RollLength] 
										Then Round((Round([PriceList].[Cut_Price],3) - Round([EstLine].[Grs_Cost],3))/ Round([EstLine].[Grs_Cost],3) * 100,2) 
										Else Round((Round([PriceList].[Roll_Price],3) - Round([EstLine].[Grs_Cost],3))/ Round([EstLine].[Grs_Cost],3) * 100,2) End 
									Else 0 End As [PercentChange], 
								Case When Round([EstLine].[Qty] * 9 / [EstLine].[Width],2) < [RollAdd].[RollLength] 
									Then Round((Round([PriceList].[Cut_Price],3) - Round([EstLine].[Grs_Cost],3)) * [EstLine].[Qty],2) 
									Else Round((Round([PriceList].[Roll_Price],3) - Round([EstLine].[Grs_Cost],3)) * [EstLine].[Qty],2) End As 
									[AmountChange]		
								From [Estimate] Join [EstLine] On [Estimate].[Inv_Num] = [EstLine].[Inv_Num] 
									Join [LineExtra] On [EstLine].[Inv_Num] = [LineExtra].[Inv_Num] AND [EstLine].[Line_Num] = [LineExtra].[Line_Num]
									Join [PriceList] On [LineExtra].[PriceListSeqNum] = [PriceList].[SeqNum] Left Outer Join [RollAdd] On [PriceList].[SeqNum] = [RollAdd].[PriceListSeqNum]
								Where @export 
									AND [EstLine].[Inv_SysRefNum_Quote] = 0 
									AND [EstLine].[Special_POCost] = 0
									AND [EstLine].[Pr_Code] <= '02' 
									AND [EstLine].[Width] != 0  
									AND [EstLine].[Grs_Cost] != 0 
									AND ((Round([EstLine].[Qty] * 9 / [EstLine].[Width],2) < [RollAdd].[RollLength] AND Round([EstLine].[Grs_Cost],3) < Round([PriceList].[Cut_Price],3)) 
										OR (Round([EstLine].[Qty] * 9 / [EstLine].[Width],2) >= [RollAdd].[RollLength] AND Round([EstLine].[Grs_Cost],3) < Round([PriceList].[Roll_Price],3))) 
									AND [Estimate].[Inv_Date] >= @BeginningQuoteDate 
									@ReplaceStr";

		#endregion

		#region Properties

		public int Store { get; set; }
		public string SalesPerson { get; set; }
		public string QuoteNumber { get; set; }
		public string Customer { get; set; }
		public string ProductCode { get; set; }
		public int LineNumber { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public string ItemNumber { get; set; }
		public double Quantity { get; set; }
		public double QuoteCost { get; set; }
		public double ProductCost { get; set; }
		public double PercentIncrease { get; set; }
		public double AmountChange { get; set; }

		public string StoreCaptionLong { get; set; }
		public string StoreCaptionShort { get; set; }

		#endregion

		#region Constructors

		public QuoteCostComparisonReportDataRow()
		{
			this.Store = 0;
			this.SalesPerson = "";
			this.QuoteNumber = "";
			this.Customer = "";
			this.ProductCode = "";
			this.LineNumber = 0;
			this.Style = "";
			this.Color = "";
			this.ItemNumber = "";
			this.Quantity = 0;
			this.QuoteCost = 0.0;
			this.ProductCost = 0.0;
			this.PercentIncrease = 0;
			this.AmountChange = 0.0;

			this.StoreCaptionLong = "";
			this.StoreCaptionShort = "";
		}

		/// <summary>
		/// Reads the fourteen columns by ordinal, so both query halves must keep this column order.
		/// The typed getters throw on a database NULL or on another column type, so LineNumber
		/// needs a smallint column and Store needs an int column.
		/// </summary>
		public QuoteCostComparisonReportDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT)
		{
			this.Store = rs.GetInt32(0);
			this.SalesPerson = rs.GetString(1);
			this.QuoteNumber = rs.GetString(2);
			this.Customer = rs.GetString(3);
			this.ProductCode = rs.GetString(4);
			this.LineNumber = rs.GetInt16(5);
			this.Style = rs.GetString(6);
			this.Color = rs.GetString(7);
			this.ItemNumber = rs.GetString(8);
			this.Quantity = rs.GetDouble(9);
			this.QuoteCost = rs.GetDouble(10);
			this.ProductCost = rs.GetDouble(11);
			// This is 0 when Grs_Cost is nonzero but rounds to 0.000, such as 0.0004, because the
			// query's WHERE drops exact zeros before its CASE runs.
			this.PercentIncrease = rs.GetDouble(12);
			this.AmountChange = rs.GetDouble(13);

			// Captions come from the dictionary List loads once. The third argument is false here,
			// where ReceiptFindDataRow passes its caller's inCombineStores.
			var distinctStore = StoreResolver.ResolveDisplayStore(this.Store, inStoreDCT, false);
			this.StoreCaptionLong = distinctStore.StoreCaptionLong;
			this.StoreCaptionShort = distinctStore.StoreCaptionShort;
		}
		#endregion

		/// <summary>
		/// inStores and inSalespeople must not be null, because their Count is read. An empty list,
		/// like a blank inQuoteNumber, leaves that filter out. An empty result gives an empty list.
		/// </summary>
		public static List<QuoteCostComparisonReportDataRow> List(List<int> inStores, List<string> inSalespeople, string inQuoteNumber, Date inBeginningQuoteDate, bool includeNotExportedRelated)
		{
			List<QuoteCostComparisonReportDataRow> ret = new List<QuoteCostComparisonReportDataRow>();

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				//Build out the where's accordingly
				string replaceStr = "";
				string replaceExport = "";
				// In the second half, lines with Pr_Code '02' or below compare Round(Qty * 9 /
				// Width, 2) with RollAdd.RollLength. Below it they use Cut_Price, otherwise
				// Roll_Price, and a line is kept only if its cost is under that price. Example:
				// Qty 30 and Width 12 give 22.5, so with RollLength 100 the Cut_Price is used. A
				// line with no RollAdd match compares against NULL, so neither OR branch holds and
				// the line drops out.
				cmd.CommandText = BASE_QUERY;

				// The same tests below decide whether each parameter gets bound, so every name
				// written into the text here also gets a value.
				if (inStores.Count != 0)
				{
					replaceStr = " AND [Estimate].[Store] in @Stores";
				}
				if (inSalespeople.Count != 0)
				{
					replaceStr += " AND [Estimate].[Salesman1] in @Salesman";
				}
				if (!string.IsNullOrWhiteSpace(inQuoteNumber))
				{
					replaceStr += " AND [Estimate].[Inv_Num] = @QuoteNumber";
				}
				// The export condition is always written, so @export never stays in the text.
				// Without includeNotExportedRelated, a quote needs Exported = 0 and an empty
				// Del_Date. With it, any Exported = 0 quote qualifies, and so does an Exported = 1
				// quote with an empty Del_Date.
				if (!(includeNotExportedRelated))
				{
					replaceExport += " [Estimate].[Exported] = 0 AND [Estimate].[Del_Date] = '' ";
				}
				else
				{
					replaceExport += " ([Estimate].[Exported] = 0 or ([Estimate].[Exported] = 1 AND [Estimate].[Del_Date] = '')) ";
				}

				// The replacement must come before the parameters are added, because @Stores,
				// @Salesman and @QuoteNumber exist in the text only after this step.
				cmd.CommandText = cmd.CommandText.Replace("@ReplaceStr", replaceStr);
				cmd.CommandText = cmd.CommandText.Replace("@export", replaceExport);

				//Add parameters
				if (inStores.Count != 0)
				{
					SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
				}
				if (inSalespeople.Count != 0)
				{
					SqlHelper.InlineAddCommaDelimitedList(cmd, "@Salesman", inSalespeople);
				}
				if (!string.IsNullOrWhiteSpace(inQuoteNumber))
				{
					SqlHelper.AddWithValue(cmd, "@QuoteNumber", inQuoteNumber);
				}
				// Always bound, because both halves compare Inv_Date against it.
				SqlHelper.AddWithValue(cmd, "@BeginningQuoteDate", inBeginningQuoteDate);

				//Dump the SQL Command to the Log file
				SqlHelper.DumpSqlCommand(cmd, false);

				// Grab stores
				Dictionary<int, StoreDisplay> inStoreDCT = StoreResolver.GetStoresDct();

				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						ret.Add(new QuoteCostComparisonReportDataRow(rs, inStoreDCT));
					}
				}
			}
			return ret;
		}
	}
}
