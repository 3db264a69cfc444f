namespace Zenlavo.BusinessLogic.Accounting.Payables
{
	using Newtonsoft.Json;
	using Zenlavo.Model;
	using Zenlavo.Model.Common;
	using Zenlavo.Model.Find;
	using Zenlavo.Model.Types;
	using Zenlavo.Utility;
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;

/// <summary>
/// Represents a total of payables for a period and a section.
/// </summary>
	[JsonObject]
	public class PayableTotal
	{
		#region Constructors

		/// <summary>
		/// Explicit parameterless constructor, required for automatic JSON deserialization.
		/// </summary>
		[JsonConstructor]
		protected PayableTotal()
		{
			// The property name BeginnigPeriod is serialized as it stands, so renaming it would
			// change the JSON key.
			BeginnigPeriod  = null;
			EndingPeriod    = null;
			InvoiceTotals   = 0.0;
			EligibleDiscounts = 0.0;
			NetDue          = 0.0;
			Title           = "";
			Section         = 0;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="beginningPeriod">The beginning date of the range.</param>
		/// <param name="endingPersiod">The ending date of the range.</param>
		/// <param name="title">Display value for the report.</param>
		/// <param name="section">A value representing group </param>
		private PayableTotal(Date beginningPeriod, Date endingPersiod, string title, int section) : this()
		{
			BeginnigPeriod = beginningPeriod;
			EndingPeriod   = endingPersiod;
			InvoiceTotals  = 0.0d;
			EligibleDiscounts   = 0.0d;
			NetDue         = 0.0d;
			Title          = title;
			Section        = section;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="beginningPeriod">The beginning date of the range.</param>
		/// <param name="endingPersiod">The ending date of the range.</param>
		/// <param name="title">Display value for the report.</param>
		/// <param name="section">A value representing group </param>
		/// <param name="invTotals">Total of all invoices in the date range and grouping.</param>
		/// <param name="discounts">Total of all discounts in the date range and grouping.</param>
		/// <param name="netDue">Total of all discountable and non-discountable amounts in the date range and grouping.</param>
		private PayableTotal(Date beginningPeriod, Date endingPersiod, string title, int section,
			double invTotals, double discounts, double netDue) : this()
		{
			BeginnigPeriod  = beginningPeriod;
			EndingPeriod    = endingPersiod;
			// Each total is stored rounded to two places, whatever precision the caller passes in.
			InvoiceTotals   = Utility.MathHelper.Round(invTotals, 2);
			EligibleDiscounts    = Utility.MathHelper.Round(discounts, 2);
			NetDue          = Utility.MathHelper.Round(netDue, 2);
			Title           = title;
			Section         = section;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The beginning date of the range.
		/// </summary>
		[JsonProperty]
		public Date BeginnigPeriod { get; private set; }

		/// <summary>
		/// The ending date of the range.
		/// </summary>
		[JsonProperty]
		public Date EndingPeriod { get; private set; }

		/// <summary>
		/// Total of all invoices in the date range and grouping..
		/// </summary>
		[JsonProperty]
		public double InvoiceTotals { get; private set; }

		/// <summary>
		/// Total of all discounts in the date range and grouping.
		/// </summary>
		[JsonProperty]
		public double EligibleDiscounts { get; private set; }

		/// <summary>
		/// Total of all discountable and non-discountable amounts in the date range and grouping.
		/// </summary>
		[JsonProperty]
		public double NetDue { get; private set; }

		/// <summary>
		/// Display value for the report.
		/// </summary>
		[JsonProperty]
		public string Title { get; private set; }

		/// <summary>
		/// A value representing group.
		/// </summary>
		[JsonProperty]
		public int Section { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Round the stored invoice total, eligible discounts and net due totals to two decmial places.
		/// </summary>
		private void Round()
		{
			InvoiceTotals     = Utility.MathHelper.Round(InvoiceTotals, 2);
			EligibleDiscounts = Utility.MathHelper.Round(EligibleDiscounts, 2);
			NetDue            = Utility.MathHelper.Round(NetDue, 2);
		}

		/// <summary>
		/// Extract values from current row of a data reader.
		/// </summary>
		/// <param name="rs">A data reader containing the values to be added.</param>
		private void AddValues(SqlDataReader rs)
		{
			// Each row value is rounded before it is added, so the sum is a total of cent amounts.
			// Round is still needed at the end to clear floating-point drift.
			InvoiceTotals      += Utility.MathHelper.Round(rs.GetDouble(0), 2);
			EligibleDiscounts  += Utility.MathHelper.Round(rs.GetDouble(1), 2);
			NetDue             += Utility.MathHelper.Round(rs.GetDouble(2), 2);
		}

		/// <summary>
		/// Get a list of payable totals.
		/// </summary>
		/// <param name="parameters">The periods to total.</param>
		/// <returns>The payable totals, or an empty list on failure.</returns>
		public static List<PayableTotal> GetTotals(PayableTotalParameters parameters)
		{
			List<PayableTotal> totals = new List<PayableTotal>();

			try
			{
				// NormalizePeriods must succeed before any query runs, and the PeriodN, MinDate,
				// MaxDate and FindPeriod values it sets are used below. If it fails, the result is
				// an empty list.
				if (parameters != null && parameters.NormalizePeriods())
				{
					PayableTotal curPeriodTotal;
					Tuple<double, double, double> rowValue;
					double runningInvoiceTotal = 0.0;
					double runningDiscountTotal = 0.0;
					double runningDueTotal = 0.0;
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						#region All payables due
						// Section 1 covers every unpaid payable with a blank status or status 'H'
						// and no check number. It is not added to the running grand total.
						cmd.CommandText = $@"SELECT [Discountable],[Non_Disc],[Disc_Rate] FROM [dbo].[ActsPay] " +
							$@"WITH(NOLOCK) WHERE [Due_Date]>='{Date.MinZenlavoDate.ToString()}' AND " +
							$@"[Due_Date]<='{Date.MaxZenlavoDate.ToString()}' " +
							$@"AND [Status] IN ('', 'H') AND [Chk_Num]=''";
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							double tmpInvTotal = 0.0;
							double tmpDiscountTotal = 0.0;
							double tmpDueTotal = 0.0;
							while (rs.Read())
							{
								rowValue = CalculateRowValue(rs);
								tmpInvTotal += rowValue.Item1;
								tmpDiscountTotal += rowValue.Item2;
								tmpDueTotal += rowValue.Item3;
							}

							tmpInvTotal = MathHelper.Round(tmpInvTotal, 2);
							tmpDiscountTotal = MathHelper.Round(tmpDiscountTotal, 2);
							tmpDueTotal = MathHelper.Round(tmpDueTotal, 2);
							totals.Add(new PayableTotal(Date.MinZenlavoDate, Date.MaxZenlavoDate,
								$"All Payables Due (including those with Hold Status)", 1,
								tmpInvTotal, tmpDiscountTotal, tmpDueTotal));
						}
						#endregion

						#region Total - All Payables
						// Section 21 covers unpaid, non-held payables due up to the day before
						// Period1 begins. It seeds the running totals, so the grand total counts
						// these earlier amounts once.
						cmd.CommandText = $@"SELECT [Discountable],[Non_Disc],[Disc_Rate] FROM [dbo].[ActsPay] " +
							$@"WITH(NOLOCK) WHERE [Due_Date]>='{Date.MinZenlavoDate.ToString()}' " +
							$@"AND [Due_Date]<=@EndDate AND [Status]='' AND [Chk_Num]=''";
						// Ending one day before Period1.From keeps this section from overlapping
						// period 1, so no payable is counted twice.
						Date tmpDate = new Date(parameters.Period1.From).AddDays(-1);
						SqlHelper.AddWithValue(cmd, "@EndDate", tmpDate);
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							double tmpInvTotal = 0.0;
							double tmpDiscountTotal = 0.0;
							double tmpDueTotal = 0.0;
							while (rs.Read())
							{
								rowValue = CalculateRowValue(rs);
								tmpInvTotal += rowValue.Item1;
								tmpDiscountTotal += rowValue.Item2;
								tmpDueTotal += rowValue.Item3;
							}

							tmpInvTotal = MathHelper.Round(tmpInvTotal, 2);
							tmpDiscountTotal = MathHelper.Round(tmpDiscountTotal, 2);
							tmpDueTotal = MathHelper.Round(tmpDueTotal, 2);
							curPeriodTotal = new PayableTotal(Date.MinZenlavoDate, tmpDate,
								$"All Payables Due (excluding those with Hold Status)", 21,
								tmpInvTotal, tmpDiscountTotal, tmpDueTotal);
							runningInvoiceTotal = curPeriodTotal.InvoiceTotals;
							runningDiscountTotal = curPeriodTotal.EligibleDiscounts;
							runningDueTotal = curPeriodTotal.NetDue;
							totals.Add(curPeriodTotal);
						}
						#endregion

						#region All Payables - Periods
						// Create a dictionary that maps period number to payable total.
						Dictionary<int, PayableTotal> periodTotals = new Dictionary<int, PayableTotal>();

						// Add a PayableTotal for each specified period.
						for (int i = 1; i <= parameters.PeriodCount; ++i)
						{
							switch (i)
							{
							case 1:
								periodTotals.Add(1, new PayableTotal(parameters.Period1.From, parameters.Period1.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 2:
								periodTotals.Add(2, new PayableTotal(parameters.Period2.From, parameters.Period2.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 3:
								periodTotals.Add(3, new PayableTotal(parameters.Period3.From, parameters.Period3.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 4:
								periodTotals.Add(4, new PayableTotal(parameters.Period4.From, parameters.Period4.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 5:
								periodTotals.Add(5, new PayableTotal(parameters.Period5.From, parameters.Period5.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 6:
								periodTotals.Add(6, new PayableTotal(parameters.Period6.From, parameters.Period6.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 7:
								periodTotals.Add(7, new PayableTotal(parameters.Period7.From, parameters.Period7.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 8:
								periodTotals.Add(8, new PayableTotal(parameters.Period8.From, parameters.Period8.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 9:
								periodTotals.Add(9, new PayableTotal(parameters.Period9.From, parameters.Period9.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;

							case 10:
								periodTotals.Add(10, new PayableTotal(parameters.Period10.From, parameters.Period10.To,
									$"All Payables Due (excluding those with Hold Status)", 22));
								break;
							}
						}

						// Query for values and assign to dictionary periods.
						cmd.Parameters.Clear();
						// SQL works out the invoice total, the discount and the net amount for
						// each row. For example, Discountable 100, Non_Disc 50 and a rate of 0.02
						// give 150, 2 and 148.
						cmd.CommandText = $@"SELECT ROUND([Discountable] + [Non_Disc], 2)," +
							$@"ROUND([Discountable] * [Disc_Rate], 2)," +
							$@"ROUND([Discountable] + [Non_Disc], 2)-ROUND([Discountable] * [Disc_Rate], 2)," +
							$@"[Due_Date] FROM [dbo].[ActsPay] " +
							$@"WITH(NOLOCK) WHERE [Due_Date]>=@StartDate AND [Due_Date]<=@EndDate " +
							$@"AND [Status]='' AND [Chk_Num]=''";
						SqlHelper.AddWithValue(cmd, "@StartDate", parameters.MinDate);
						SqlHelper.AddWithValue(cmd, "@EndDate", parameters.MaxDate);
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							int pd = 0;
							while (rs.Read())
							{
								pd = parameters.FindPeriod(Date.DateFromString(rs.GetString(3)));
								// Rows outside every period, or in a period without a bucket, are
								// left out of both the period totals and the grand total.
								if (pd != 0 && periodTotals.ContainsKey(pd))
								{
									periodTotals[pd].AddValues(rs);
									runningInvoiceTotal += MathHelper.Round(rs.GetDouble(0), 2);
									runningDiscountTotal += MathHelper.Round(rs.GetDouble(1), 2);
									runningDueTotal += MathHelper.Round(rs.GetDouble(2), 2);
								}
							}

							// Each period is rounded once, after all its rows are added, and
							// periods are appended in period order.
							for (int i = 1; i <= parameters.PeriodCount; ++i)
							{
								periodTotals[i].Round();
								totals.Add(periodTotals[i]);
							}

							// Section 3 is the earlier-dated section 21 plus every period row,
							// rounded by the constructor.
							totals.Add(new PayableTotal(Date.MinZenlavoDate, Date.MaxZenlavoDate,
								$"Total Payables Due", 3,
								runningInvoiceTotal, runningDiscountTotal, runningDueTotal));
						}
						#endregion
					}
				}
			}
			catch (Exception)
			{
				// Any failure throws away partial results, so callers get either a full report or
				// an empty list.
				totals = new List<PayableTotal>();
			}

			return totals;
		}

		/// <summary>
		/// Convert a row of data into usable values.
		/// </summary>
		/// <param name="rs">A data reader containing a row of values.</param>
		/// <returns>Invoice total, eligible discount, net total.</returns>
		protected static Tuple<double, double, double> CalculateRowValue(SqlDataReader rs)
		{
			// The columns must be Discountable, Non_Disc and Disc_Rate, in that order. The net is
			// worked out from the two rounded parts so that the net equals the total minus the
			// discount exactly.
			double InvoiceTotal = MathHelper.Round(rs.GetDouble(0) + rs.GetDouble(1), 2);
			double EligibleDiscount = MathHelper.Round(rs.GetDouble(0) * rs.GetDouble(2), 2);
			double NetDue = MathHelper.Round(rs.GetDouble(0) + rs.GetDouble(1), 2) - MathHelper.Round(rs.GetDouble(0) * rs.GetDouble(2), 2);
			return new Tuple<double, double, double>(InvoiceTotal, EligibleDiscount, NetDue);
		}

		/// <summary>
		/// Override the default ToString method.
		/// </summary>
		/// <returns>a formatted string.</returns>
		public override string ToString()
		{
			return BeginnigPeriod.ToShortDateString() + "  " + EndingPeriod.ToShortDateString() + "  " + InvoiceTotals.ToString() + "  " + EligibleDiscounts.ToString() + "  " + NetDue.ToString();
		}
		#endregion
	}
}
