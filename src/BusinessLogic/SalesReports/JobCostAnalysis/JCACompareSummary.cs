/*
 * Builds a comparison summary of job cost rows, grouped by a chosen mode, and writes it as CSV.
 * GetReport calls JobCostAnalysisDetailExtendedAndAbbreviatedDataRow.Get twice with the same find
 * object and groups each row set by a string key that GetKey derives from the SummarizeBy mode. It
 * sums invoice total, net sales and profit into the current fields from the first set and into the
 * Previous fields from the second. SetKeyFields copies onto each group the label fields that match
 * the mode. After both passes the totals are rounded and the gross profit percentages recomputed,
 * and GetCsvOutput writes one CSV record per group.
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
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.BusinessLogic.SalesReports.JobCostAnalysis
{
	[JsonObject]
	public class JCACompareSummary : ICSVWriter
	{
		[JsonProperty]
		public string StoreCaptionLong { get; set; }

		[JsonProperty]
		public string SalesPerson { get; set; }

		[JsonProperty]
		public string CustomerType { get; set; }

		[JsonProperty]
		public string Customer { get; set; }

		[JsonProperty]
		public string JobID { get; set; }

		[JsonProperty]
		public double InvoiceTotal { get; set; }

		[JsonProperty]
		public double NetSales { get; set; }

		[JsonProperty]
		public double Profit { get; set; }

		[JsonProperty]
		public double GrossProfitPercent { get; set; }

		[JsonProperty]
		public double PreviousInvoiceTotal { get; set; }

		[JsonProperty]
		public double PreviousNetSales { get; set; }

		[JsonProperty]
		public double PreviousProfit { get; set; }

		[JsonProperty]
		public double PreviousGrossProfitPercent { get; set; }

		[JsonProperty]
		public string BillingGroupName { get; set; }

		[JsonProperty]
		public int MemberNumber { get; set; }

		[JsonProperty]
		public string ReferringMemberName { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Main)]
		public MemberType MemberType { get; set; }

		[JsonProperty]
		public string PrimaryInvoiceNumber { get; set; }

		[JsonProperty]
		public string ProjectNumber { get; set; }

		[JsonProperty]
		public string Adsource { get; set; }

		[JsonProperty]
		public string ContractType { get; set; }

		[JsonProperty]
		public string OrderType { get; set; }

		[JsonProperty]
		public string ServiceType { get; set; }

		/// <summary>
		/// Label strings default to null and all figures to zero, so labels outside the chosen mode
		/// stay null in the output.
		/// </summary>
		public JCACompareSummary()
		{
			StoreCaptionLong = null;
			SalesPerson = null;
			CustomerType = null;
			Customer = null;
			JobID = null;
			InvoiceTotal = 0;
			NetSales = 0;
			Profit = 0;
			GrossProfitPercent = 0;
			PreviousInvoiceTotal = 0;
			PreviousNetSales = 0;
			PreviousProfit = 0;
			PreviousGrossProfitPercent = 0;
			BillingGroupName = null;
			MemberNumber = 0;
			ReferringMemberName = null;
			MemberType = MemberType.Main;
			PrimaryInvoiceNumber = null;
			ProjectNumber = null;
			Adsource = null;
			ContractType = null;
			OrderType = null;
			ServiceType = null;
		}

		/// <summary>
		/// Seeds a group from its first row by copying the store caption and the four figures, then
		/// the mode's label fields. The copied GrossProfitPercent is only a placeholder, because
		/// GetReport recomputes it from the summed totals.
		/// </summary>
		public JCACompareSummary(JobCostAnalysisDetailExtendedAndAbbreviatedDataRow inDataRow, SummarizeBy inSummarizeBy) : this()
		{
			StoreCaptionLong = inDataRow.StoreCaptionLong;
			InvoiceTotal = inDataRow.InvoiceTotal;
			NetSales = inDataRow.NetSales;
			Profit = inDataRow.Profit;
			GrossProfitPercent = inDataRow.GrossProfitPercent;
			SetKeyFields(inDataRow, inSummarizeBy);
		}

		public static List<JCACompareSummary> GetReport(JobCostAnalysisDetailExtendedAndAbbreviatedFind inFind)
		{
			List<JCACompareSummary> data = null;

			try
			{
				// A null find returns null without querying. Any exception below also ends in
				// null, so callers must check before passing the result to GetCsvOutput.
				if (inFind != null)
				{
					data = new List<JCACompareSummary>();
					List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> inRows = null;
					Dictionary<String, JCACompareSummary> dct = new Dictionary<string, JCACompareSummary>();
					// This sets the flag on the caller's find object. It stays set for the second
					// query and after the method returns.
					inFind.SplitSalesPerson = true;
					inRows = JobCostAnalysisDetailExtendedAndAbbreviatedDataRow.Get(inFind);

					inFind.Date.From.AddYears(-1);
					inFind.Date.To.AddYears(-1);

					List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> inRows2 = null;
					// The second fetch reuses the same find object, and its rows feed only the
					// Previous figures.
					inRows2 = JobCostAnalysisDetailExtendedAndAbbreviatedDataRow.Get(inFind);

					foreach (JobCostAnalysisDetailExtendedAndAbbreviatedDataRow row in inRows)
					{
						// In billing-group mode, rows whose BillingGroupName is blank or
						// whitespace are skipped in both passes. Every other mode keeps all rows.
						if (inFind.SummarizeByFlag != SummarizeBy.StoreCustomerBillingGroupCustomerType || !String.IsNullOrWhiteSpace(row.BillingGroupName))
						{
							string key = GetKey(row, inFind.SummarizeByFlag);

							// Rows with the same key add into the group created by the first such
							// row. Example: two rows for one group with net sales of 100 and 50
							// and profit of 25 and 5 leave NetSales at 150 and Profit at 30.
							if (dct.ContainsKey(key))
							{
								dct[key].InvoiceTotal += row.InvoiceTotal;
								dct[key].NetSales += row.NetSales;
								dct[key].Profit += row.Profit;
							}
							else
							{
								JCACompareSummary data1 = new JCACompareSummary(row, inFind.SummarizeByFlag);
								dct.Add(key, data1);
							}
						}
					}

					foreach (JobCostAnalysisDetailExtendedAndAbbreviatedDataRow row2 in inRows2)
					{
						if (inFind.SummarizeByFlag != SummarizeBy.StoreCustomerBillingGroupCustomerType || !String.IsNullOrWhiteSpace(row2.BillingGroupName))
						{
							string key = GetKey(row2, inFind.SummarizeByFlag);

							if (dct.ContainsKey(key))
							{
								dct[key].PreviousInvoiceTotal += row2.InvoiceTotal;
								dct[key].PreviousNetSales += row2.NetSales;
								dct[key].PreviousProfit += row2.Profit;
							}
							else
							{
								// A key seen only in the second set still becomes a group. The
								// constructor puts this row's figures into the current fields, so
								// they are moved into the Previous fields and the current ones set
								// to zero. The group's labels come from this row.
								JCACompareSummary data1 = new JCACompareSummary(row2, inFind.SummarizeByFlag);

								data1.PreviousInvoiceTotal = data1.InvoiceTotal;
								data1.PreviousNetSales = data1.NetSales;
								data1.PreviousProfit = data1.Profit;
								data1.InvoiceTotal = 0;
								data1.NetSales = 0;
								data1.Profit = 0;

								dct.Add(key, data1);
							}
						}
					}

					foreach (KeyValuePair<String, JCACompareSummary> kvp in dct)
					{
						// Totals are rounded before the percentage is taken, so the percentage
						// uses the rounded values.
						kvp.Value.InvoiceTotal = Zenlavo.Utility.MathHelper.Round(kvp.Value.InvoiceTotal, 2);
						kvp.Value.NetSales = Zenlavo.Utility.MathHelper.Round(kvp.Value.NetSales, 2);
						kvp.Value.Profit = Zenlavo.Utility.MathHelper.Round(kvp.Value.Profit, 2);

						// Zero net sales gives a percentage of 0 instead of dividing by zero.
						// Continuing the example, 30 / 150 * 100 gives 20.
						if (kvp.Value.NetSales != 0)
						{
							kvp.Value.GrossProfitPercent = Zenlavo.Utility.MathHelper.Round((kvp.Value.Profit / kvp.Value.NetSales) * 100, 3);
						}
						else
						{
							kvp.Value.GrossProfitPercent = 0.0;
						}

						kvp.Value.PreviousInvoiceTotal = Zenlavo.Utility.MathHelper.Round(kvp.Value.PreviousInvoiceTotal, 2);
						kvp.Value.PreviousNetSales = Zenlavo.Utility.MathHelper.Round(kvp.Value.PreviousNetSales, 2);
						kvp.Value.PreviousProfit = Zenlavo.Utility.MathHelper.Round(kvp.Value.PreviousProfit, 2);

						// The same rule applies to the Previous figures: zero previous net sales
						// yields 0.
						if (kvp.Value.PreviousNetSales != 0)
						{
							kvp.Value.PreviousGrossProfitPercent = Zenlavo.Utility.MathHelper.Round((kvp.Value.PreviousProfit / kvp.Value.PreviousNetSales) * 100, 3);
						}
						else
						{
							kvp.Value.PreviousGrossProfitPercent = 0.0;
						}

						// Groups are added in the dictionary's enumeration order, and no sort is
						// applied here.
						data.Add(kvp.Value);
					}
				}
			}
			catch (Exception ex)
			{
				data = null;
			}

			return data;
		}

		/// <summary>
		/// Builds the grouping key from the store caption and the fields named by the mode, in that
		/// order, joined with "|". A mode not listed here would return null, and a null key makes
		/// the dictionary lookup throw inside GetReport.
		/// </summary>
		public static string GetKey(JobCostAnalysisDetailExtendedAndAbbreviatedDataRow inRow, SummarizeBy inSummarizeBy)
		{
			// C# string concatenation treats a null field as empty text, so a null value and an
			// empty value for the same field give the same key. In StoreCustomerType mode, a
			// caption of Store 1 with customer type Retail yields the key Store 1|Retail.
			string rs = null;
			string delim = "|";

			switch (inSummarizeBy)
			{
				case SummarizeBy.Store:

					rs = inRow.StoreCaptionLong;
					break;

				case SummarizeBy.StoreAdsource:

					rs = inRow.StoreCaptionLong + delim + inRow.AdSource;
					break;

				case SummarizeBy.StoreContractType:

					rs = inRow.StoreCaptionLong + delim + inRow.ContractType;
					break;

				case SummarizeBy.StoreCustomerBillingGroupCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.Customer + delim + inRow.BillingGroupName + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.Customer + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerShipToAddr1:

					rs = inRow.StoreCaptionLong + delim + inRow.Customer + delim + inRow.ShipAddress1;
					break;

				case SummarizeBy.StoreCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerTypeSalesPerson:

					rs = inRow.StoreCaptionLong + delim + inRow.CustomerType + delim + inRow.SalesPerson1;
					break;

				case SummarizeBy.StoreJobIDCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.JobID + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreMemberNumberPersonTypeCustomer:

					rs = inRow.StoreCaptionLong + delim + inRow.MemberNumber + delim + inRow.MemberType + delim + inRow.Customer;
					break;

				case SummarizeBy.StoreOrderType:

					rs = inRow.StoreCaptionLong + delim + inRow.OrderType;
					break;

				case SummarizeBy.StoreSalesPersonCustomerCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.SalesPerson1 + delim + inRow.Customer + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreSalesPersonCustomerType:

					rs = inRow.StoreCaptionLong + delim + inRow.SalesPerson1 + delim + inRow.CustomerType;
					break;

				case SummarizeBy.StoreServiceType:

					rs = inRow.StoreCaptionLong + delim + inRow.ServiceType;
					break;

				default:

					break;
			}

			return rs;
		}

		/// <summary>
		/// Copies only label fields that appear in the mode's key. The store caption is set by the
		/// constructor, so Store mode sets nothing here, and unknown modes leave every label at its
		/// default.
		/// </summary>
		public void SetKeyFields(JobCostAnalysisDetailExtendedAndAbbreviatedDataRow inRow, SummarizeBy inSummarizeBy)
		{
			switch (inSummarizeBy)
			{
				case SummarizeBy.Store:

					break;

				case SummarizeBy.StoreAdsource:

					Adsource = inRow.AdSource;
					break;

				case SummarizeBy.StoreContractType:

					ContractType = inRow.ContractType;
					break;

				case SummarizeBy.StoreCustomerBillingGroupCustomerType:

					Customer = inRow.Customer;
					BillingGroupName = inRow.BillingGroupName;
					CustomerType = inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerCustomerType:

					Customer = inRow.Customer;
					CustomerType = inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerShipToAddr1:

					Customer = inRow.Customer;
					break;

				case SummarizeBy.StoreCustomerType:

					CustomerType = inRow.CustomerType;
					break;

				case SummarizeBy.StoreCustomerTypeSalesPerson:

					CustomerType = inRow.CustomerType;
					SalesPerson = inRow.SalesPerson1;
					break;

				case SummarizeBy.StoreJobIDCustomerType:

					JobID = inRow.JobID;
					CustomerType = inRow.CustomerType;
					break;

				case SummarizeBy.StoreMemberNumberPersonTypeCustomer:

					MemberNumber = inRow.MemberNumber;
					MemberType = inRow.MemberType;
					Customer = inRow.Customer;
					break;

				case SummarizeBy.StoreOrderType:

					OrderType = inRow.OrderType;
					break;

				case SummarizeBy.StoreSalesPersonCustomerCustomerType:

					CustomerType = inRow.CustomerType;
					SalesPerson = inRow.SalesPerson1;
					Customer = inRow.Customer;
					break;

				case SummarizeBy.StoreSalesPersonCustomerType:

					CustomerType = inRow.CustomerType;
					SalesPerson = inRow.SalesPerson1;
					break;

				case SummarizeBy.StoreServiceType:

					ServiceType = inRow.ServiceType;
					break;

				default:

					break;
			}
		}

		/// <summary>
		/// Writes all 23 columns in a fixed order for every mode, so columns the chosen mode does
		/// not fill carry their constructor defaults. The member type is written in its database
		/// string form.
		/// </summary>
		public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
		{
			CSVOutput.AddColumn("Store", StoreCaptionLong);
			CSVOutput.AddColumn("Salesperson", SalesPerson);
			CSVOutput.AddColumn("Customer Type", CustomerType);
			CSVOutput.AddColumn("Customer", Customer);
			CSVOutput.AddColumn("Job ID", JobID);
			CSVOutput.AddColumn("Inv Total", InvoiceTotal);
			CSVOutput.AddColumn("Net Sales", NetSales);
			CSVOutput.AddColumn("Profit", Profit);
			CSVOutput.AddColumn("PG Percent", GrossProfitPercent);
			CSVOutput.AddColumn("Prev Inv Total", PreviousInvoiceTotal);
			CSVOutput.AddColumn("Prev Net Sales", PreviousNetSales);
			CSVOutput.AddColumn("Prev Profit", PreviousProfit);
			CSVOutput.AddColumn("Prev GP Percent", PreviousGrossProfitPercent);
			CSVOutput.AddColumn("Billing Group", BillingGroupName);
			CSVOutput.AddColumn("Member Number", MemberNumber);
			CSVOutput.AddColumn("Ref Member Name", ReferringMemberName);
			CSVOutput.AddColumn("P Type", MemberType.ToDatabaseString(null));
			CSVOutput.AddColumn("Primary Inv", PrimaryInvoiceNumber);
			CSVOutput.AddColumn("Proj_No", ProjectNumber);
			CSVOutput.AddColumn("Adsource", Adsource);
			CSVOutput.AddColumn("Contract Type", ContractType);
			CSVOutput.AddColumn("Order Type", OrderType);
			CSVOutput.AddColumn("Service Type", ServiceType);
			CSVOutput.WriteRec();
		}

		/// <summary>
		/// Writes one record per element, in list order, into a new output. A null list throws at
		/// the foreach.
		/// </summary>
		public static CSVOutputClass GetCsvOutput(List<JCACompareSummary> data)
		{
			CSVOutputClass output = new CSVOutputClass();

			foreach (ICSVWriter t in data)
			{
				t.WriteRecord(output,t);
			}

			return output;
		}
	}
}
