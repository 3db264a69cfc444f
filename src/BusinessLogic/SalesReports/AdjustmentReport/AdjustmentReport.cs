/*
 * Loads inventory adjustment rows from the InvAdj table into report objects and writes them out as
 * CSV records. Query puts the base SELECT on the find object's command, lets the find add its
 * filters, and runs the reader only when a filter is active. The reader constructor turns each row
 * into an AdjustmentReport, resolving store and product codes to display values with lookup
 * dictionaries loaded once per query. WriteRecord maps those display values back for the CSV
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;
using Newtonsoft.Json;
using Zenlavo.Resolvers;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.BusinessLogic.SalesReports.AdjustmentReport
{
	public class AdjustmentReport : ICSVWriter
	{
		/// <summary>
		/// The column order here is the ordinal order the reader constructor reads, so any change
		/// must be mirrored there. Column 10 is the new unit cost minus the old one, aliased as
		/// Unit_Cost, and rows with LogicalDelete set are left out.
		/// </summary>
		private static string BASE_QUERY = "Select [Store_Loc],[Adj_Date],[Supplier],[AP_Invoice_Num],[Adj_Desc],[Pr_Code],[StyleItem],[ColorDesc],[Invent_Num],[Invent_Rcvd_Date],[Unit_Cost] - [OldUnitCost] Unit_Cost,[Adj_Amt],[GrossMat]"
			+ "From [InvAdj] with (nolock) Where  LogicalDelete = 0";

		[JsonProperty]
		public string StoreCaptionLong { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date AdjustmentDate { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public string APInvoiceNumber { get; set; }

		[JsonProperty]
		public string AdjustmentType { get; set; }

		[JsonProperty]
		public string ProductCode { get; set; }

		[JsonProperty]
		public string StyleItem { get; set; }

		[JsonProperty]
		public string ColorDescription { get; set; }

		[JsonProperty]
		public string InventoryNumber { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date InvoiceDate { get; set; }

		[JsonProperty]
		public double UnitCost { get; set; }

		[JsonProperty]
		public double AdjustmentAmount { get; set; }

		[JsonProperty]
		public double GrossMaterial { get; set; }

		/// <summary>
		/// Strings start empty and dates start null, so properties missing from the JSON keep these
		/// values.
		/// </summary>
		[JsonConstructor]
		public AdjustmentReport()
		{
			StoreCaptionLong = "";
			AdjustmentDate = null;
			Supplier = "";
			APInvoiceNumber = "";
			AdjustmentType = "";
			ProductCode = "";
			StyleItem = "";
			ColorDescription = "";
			InventoryNumber = "";
			InvoiceDate = null;
			UnitCost = 0;
			AdjustmentAmount = 0;
			GrossMaterial = 0;
		}

		/// <summary>
		/// Each column is read by position with typed getters. GetString and GetDouble throw on a
		/// database NULL, and Query's catch then turns the whole result into null. Both dates are
		/// parsed from text by Date.DateFromString.
		/// </summary>
		public AdjustmentReport(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDct, Boolean combineStores, Dictionary<string, ProdCodeDescriptor> prodDct) : this()
		{
			this.StoreCaptionLong = Resolvers.StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDct, combineStores).StoreCaptionLong;
			this.AdjustmentDate = Date.DateFromString(rs.GetString(1));
			this.Supplier = rs.GetString(2);
			this.APInvoiceNumber = rs.GetString(3);
			this.AdjustmentType = rs.GetString(4);
			this.ProductCode = Resolvers.ProductCodeResolver.ResolveDisplayProdCode(rs.GetString(5), prodDct);
			this.StyleItem = rs.GetString(6);
			this.ColorDescription = rs.GetString(7);
			this.InventoryNumber = rs.GetString(8);
			this.InvoiceDate = Date.DateFromString(rs.GetString(9));
			this.UnitCost = rs.GetDouble(10);
			this.AdjustmentAmount = rs.GetDouble(11);
			this.GrossMaterial = rs.GetDouble(12);
		}

		public static List<AdjustmentReport> Query(AdjustmentReportFind inFind)
		{
			var storeDct = Resolvers.StoreResolver.GetStoresDct();
			var prodcodeDct = Resolvers.ProductCodeResolver.GetProdcodeDct();

			List<AdjustmentReport> dataList = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					inFind.SqlCommand = cmd;

					inFind.SqlCommand.CommandText = BASE_QUERY;

					// BuildFilter runs after CommandText holds the base query, so these two steps
					// must stay in this order. When no filter marks the find active, the reader
					// never runs and the method returns null rather than an empty list.
					inFind.BuildFilter(false);

					if (inFind.FilterActive)
					{
						dataList = new List<AdjustmentReport>();

						using (SqlDataReader rs = inFind.SqlCommand.ExecuteReader())
						{
							while (rs.Read())
							{
								dataList.Add(new AdjustmentReport(rs, storeDct, inFind.Combine, prodcodeDct));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one bad row, throws away the rows read so far and returns
				// null.
				dataList = null;
			}

			return dataList;
		}

		public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter row)
		{
			// The stored caption is the resolved display text, so it is turned back into a store
			// code for the CSV. PC_Desc is looked up from the product code that was already
			// resolved.
			CSVOutput.AddColumn("Store", Resolvers.StoreResolver.GetCSVStoreCodeFromResolvedString(this.StoreCaptionLong));
			CSVOutput.AddDateColumn("Adjustment Date", this.AdjustmentDate);
			CSVOutput.AddColumn("Supplier", this.Supplier);
			CSVOutput.AddColumn("InvoiceNum", this.APInvoiceNumber);
			CSVOutput.AddColumn("AdjustmentType", this.AdjustmentType);
			CSVOutput.AddColumn("PC", this.ProductCode);
			CSVOutput.AddColumn("PC_Desc", ProdCode.GetDescription(this.ProductCode));
			CSVOutput.AddColumn("Style/Item", this.StyleItem);
			CSVOutput.AddColumn("Color/Desc", this.ColorDescription);
			CSVOutput.AddColumn("InventoryNumber", this.InventoryNumber);
			CSVOutput.AddDateColumn("SupplierInvDate", this.InvoiceDate);
			CSVOutput.AddColumn("NewUC-OldUC", this.UnitCost);
			CSVOutput.AddColumn("AdjustmentAmount", this.AdjustmentAmount);
			CSVOutput.AddColumn("MaterialCost", this.GrossMaterial);
			CSVOutput.WriteRec();
		}

	}
}
