/*
 * Computes balance-sheet and income ratios for a date range from general ledger summaries.
 * GetFinancialRatios runs the rf_GLSummary stored procedure four times on one SqlCommand, and each
 * run fills a separately named temp table. The four tables cover the requested period, the same
 * period a year earlier, and two windows ending on the period's end date. Each private Summary*
 * helper then turns that same command into a text query that sums the P1/P2 columns of one temp
 * table over an account-code range bounded by GLParams values. The sums are combined, rounded and
 * packed into one FinancialRatios object, or null if the computation fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Financials
{
	// ================================================================================
	public class FinancialRatios
	// ================================================================================
	{
		// ========================================================
		[JsonProperty]
		public double QuickRatio { get; private set; }
		[JsonProperty]
		public double DebtToWorth { get; private set; }
		[JsonProperty]
		public double CurrentRatio { get; private set; }
		/// <summary>
		/// ReturnOnAssets and InventoryTurnover are rounded to four places; QuickRatio, DebtToWorth
		/// and CurrentRatio to two.
		/// </summary>
		[JsonProperty]
		public double ReturnOnAssets { get; private set; }
		[JsonProperty]
		public double InventoryTurnover { get; private set; }
		/// <summary>
		/// The NetProfit, GrossMargin and Expenses groups hold percentages of sales income rounded
		/// to two places, and each *Change is this period minus the previous one in percentage
		/// points, not a relative change.
		/// </summary>
		[JsonProperty]
		public double NetProfit { get; private set; }
		[JsonProperty]
		public double NetProfitPrevious { get; private set; }
		[JsonProperty]
		public double NetProfitChange { get; private set; }
		[JsonProperty]
		public double GrossMargin { get; private set; }
		[JsonProperty]
		public double GrossMarginPrevious { get; private set; }
		[JsonProperty]
		public double GrossMarginChange { get; private set; }
		[JsonProperty]
		public double Expenses { get; private set; }
		[JsonProperty]
		public double ExpensesPrevious { get; private set; }
		[JsonProperty]
		public double ExpensesChange { get; private set; }
		/// <summary>
		/// End of the requested range; null after the parameterless constructor.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ThroughDate { get; private set; }
		// ========================================================

		// ========================================================
		public FinancialRatios()
		// ========================================================
		{
			// GetFinancialRatios never returns an instance built this way; it builds results with
			// the full constructor and returns null on failure.
			QuickRatio = 0;
			DebtToWorth = 0;
			CurrentRatio = 0;
			ReturnOnAssets = 0;
			InventoryTurnover = 0;
			NetProfit = 0;
			NetProfitPrevious = 0;
			NetProfitChange = 0;
			GrossMargin = 0;
			GrossMarginPrevious = 0;
			GrossMarginChange = 0;
			Expenses = 0;
			ExpensesPrevious = 0;
			ExpensesChange = 0;
			ThroughDate = null;
		}
		// ========================================================

		// ========================================================
		public FinancialRatios(double quickRatio, double debtToWorth, double currentRatio, double returnOnAssets, double inventoryTurnover,
							   double np, double npPrev, double npChange, double gm, double gmPrev, double gmChange,
							   double exp, double expPrev, double expChange, Date inDate)
		// ========================================================
		{
			// Values are stored exactly as given; GetFinancialRatios passes them already rounded.
			QuickRatio = quickRatio;
			DebtToWorth = debtToWorth;
			CurrentRatio = currentRatio;
			ReturnOnAssets = returnOnAssets;
			InventoryTurnover = inventoryTurnover;
			NetProfit = np;
			NetProfitPrevious = npPrev;
			NetProfitChange = npChange;
			GrossMargin = gm;
			GrossMarginPrevious = gmPrev;
			GrossMarginChange = gmChange;
			Expenses = exp;
			ExpensesPrevious = expPrev;
			ExpensesChange = expChange;
			ThroughDate = inDate;
		}
		// ========================================================

		// ========================================================
		public static FinancialRatios GetFinancialRatios(Model.Find.ValueRange<Model.Types.Date> inDates)
		// ========================================================
		{
			// Stays null when inDates is null or when anything inside the try block throws, so
			// callers must handle a null result.
			FinancialRatios FinancialRatios = null;
			if (inDates != null)
			{
				// This is the range's end date rebuilt through its string form, and it becomes
				// ThroughDate.
				Date idThroughDate = new Date(inDates.To.ToString());
				// One command object serves every stored procedure call and query below, so each
				// step must reset its text, type and parameters before use.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					try
					{
						cmd.CommandText = "rf_GLSummary";
						cmd.CommandType = CommandType.StoredProcedure;
						Date MTDBegDate = new Date(inDates.From.ToString());
						Date MTDEndDate = new Date(inDates.To.ToString());
						// Each rf_GLSummary call gets its own @GLName, so the helpers can later
						// query each of the summaries by that name.
						string MTD = Utility.SqlHelper.CreateTempTableName("GLSummary", true);
						// temp table name cannot include any punctuation other than the underscore, nor exceed 115 chars
						MTD = ScrubTempTableName(MTD);
						Utility.SqlHelper.AddWithValue(cmd, "@BegDate", MTDBegDate);
						Utility.SqlHelper.AddWithValue(cmd, "@EndDate", MTDEndDate);
						Utility.SqlHelper.AddWithValue(cmd, "@GLName", MTD);
						// After this call the table named in MTD holds the period's ledger summary
						// that the helpers read.
						Utility.SqlHelper.ExecuteNonQuery(cmd);

						// Clears the first call's parameters; without it the second @BegDate,
						// @EndDate and @GLName would be added alongside the first ones. Text and
						// type still name the stored procedure because no helper has run yet.
						cmd.Parameters.Clear();

						// Same range shifted back one year, used for last year's percentages.
						Date MTD1yrBegDate = new Date(inDates.From.AddYears(-1).ToString());
						Date MTD1yrEndDate = new Date(inDates.To.AddYears(-1).ToString());
						string MTD1yr = Utility.SqlHelper.CreateTempTableName("GLSummaryLastYear", true);
						// temp table name cannot include any punctuation other than the underscore, nor exceed 115 chars
						MTD1yr = ScrubTempTableName(MTD1yr);
						Utility.SqlHelper.AddWithValue(cmd, "@BegDate", MTD1yrBegDate);
						Utility.SqlHelper.AddWithValue(cmd, "@EndDate", MTD1yrEndDate);
						Utility.SqlHelper.AddWithValue(cmd, "@GLName", MTD1yr);
						Utility.SqlHelper.ExecuteNonQuery(cmd);

						// store total sales
						double MTDIS = SummarySalesIncome(cmd, MTD);
						// Each helper clears the parameters and switches the command to
						// CommandType.Text, so from here on the command no longer runs
						// rf_GLSummary until it is set up again.
						double MTD1yrIS = SummarySalesIncome(cmd, MTD1yr);
						// cost of goods
						double MTDGS = SummaryCGS(cmd, MTD);
						double MTD1yrGS = SummaryCGS(cmd, MTD1yr);
						// expenses
						double MTDEXP = SummaryExpenses(cmd, MTD);
						double MTD1yrEXP = SummaryExpenses(cmd, MTD1yr);
						// misc income
						double MTDMIS = SummaryMiscIncome(cmd, MTD);
						double MTD1yrMIS = SummaryMiscIncome(cmd, MTD1yr);
						// net profit for this year
						double MTD_NP = MTDIS - MTDGS - MTDEXP + MTDMIS;
						// net profit for last year
						double MTD1yr_NP = MTD1yrIS - MTD1yrGS - MTD1yrEXP + MTD1yrMIS;
						// 1 year chg in NP 
						double t_ptAfterTax = Utility.MathHelper.Round((MTD_NP / MTDIS) * 100, 2);
						// Both are percentages of sales rounded to two places. For example, sales
						// income 200000, cost of goods 120000, expenses 50000 and misc income 2000
						// give a net profit of 32000 and a percentage of 16.00. A zero sales total
						// makes the double division give infinity or NaN instead of throwing.
						double l_ptAfterTax = Utility.MathHelper.Round((MTD1yr_NP / MTD1yrIS) * 100, 2);
						// Difference in percentage points: 16.00 this year against 14.50 last year
						// gives 1.50.
						double ptAfterTaxChange = Utility.MathHelper.Round(t_ptAfterTax - l_ptAfterTax, 2);

						// 1 year chg in gross margin 
						double t_gm = Utility.MathHelper.Round(((MTDIS - MTDGS) / MTDIS) * 100, 2);
						// Gross margin is sales less cost of goods over sales; with the figures
						// above, (200000 - 120000) / 200000 * 100 = 40.00.
						double l_gm = Utility.MathHelper.Round(((MTD1yrIS - MTD1yrGS) / MTD1yrIS) * 100, 2);
						double gmChange = Utility.MathHelper.Round(t_gm - l_gm, 2);

						// 1 year chg in operating expenses
						double t_opExp = Utility.MathHelper.Round((MTDEXP / MTDIS) * 100, 2);
						// Expenses as a share of sales: 50000 / 200000 * 100 = 25.00.
						double l_opExp = Utility.MathHelper.Round((MTD1yrEXP / MTD1yrIS) * 100, 2);
						double opExpChange = Utility.MathHelper.Round(t_opExp - l_opExp, 2);

						// These balance-sheet figures come from the current-period table only.
						// Where the helper takes inP2Only, true makes it use P2 alone instead of
						// the P1/P2 average.
						double MTDcash = SummaryCash(cmd, MTD);
						double MTDar = SummaryAccountsReceivable(cmd, MTD);
						double MTDtotalLiabilities = SummaryTotalLiabilities(cmd, MTD, true);
						double MTDcurrentLiabilities = SummaryCurrentLiabilities(cmd, MTD, true);
						double MTDcapital = SummaryOwnersEquity(cmd, MTD);
						double MTDTotalAssets = SummaryAssets(cmd, MTD, true);

						// Quick ratio: (cash 30000 + receivables 20000) / current liabilities
						// 40000 = 1.25.
						double dQuick = Utility.MathHelper.Round((MTDcash + MTDar) / MTDcurrentLiabilities, 2);
						// Total liabilities over assets minus total liabilities: 60000 / (150000 -
						// 60000) = 0.67.
						double dDebt = Utility.MathHelper.Round(MTDtotalLiabilities / (MTDTotalAssets - MTDtotalLiabilities), 2);
						// Asset total over total liabilities: 150000 / 60000 = 2.50.
						double dCurrent = Utility.MathHelper.Round(MTDTotalAssets / MTDtotalLiabilities, 2);
						//-------------------------------------------------------------------------

						cmd.Parameters.Clear();

						// Text and type must be set again because the helpers above left the
						// command as a text query.
						cmd.CommandText = "rf_GLSummary";
						cmd.CommandType = CommandType.StoredProcedure;

						// This window and the next both end at MTDEndDate; their begin dates start
						// from it and differ only in the AddMonths call applied.
						Date beginDate1Full = new Date(MTDEndDate.ToString());
						beginDate1Full.AddMonths(-11);
						string yearFull1 = Utility.SqlHelper.CreateTempTableName("GLSummaryFullYear1", true);
						// temp table name cannot include any punctuation other than the underscore, nor exceed 115 chars
						yearFull1 = ScrubTempTableName(yearFull1);
						Utility.SqlHelper.AddWithValue(cmd, "@BegDate", beginDate1Full);
						Utility.SqlHelper.AddWithValue(cmd, "@EndDate", MTDEndDate);
						Utility.SqlHelper.AddWithValue(cmd, "@GLName", yearFull1);
						Utility.SqlHelper.ExecuteNonQuery(cmd);

						// Cost of goods and profit before taxes from this window feed
						// ReturnOnAssets and InventoryTurnover.
						double MTDcogs = SummaryCGS(cmd, yearFull1);
						double MTDprofitBeforeTax = SummaryProfitBeforeTaxes(cmd, yearFull1);

						//-------------------------------------------------------------------------
						cmd.Parameters.Clear();

						cmd.CommandText = "rf_GLSummary";
						cmd.CommandType = CommandType.StoredProcedure;

						Date beginDate2Full = new Date(MTDEndDate.ToString());
						beginDate2Full.AddMonths(-10);
						string yearFull2 = Utility.SqlHelper.CreateTempTableName("GLSummaryFullYear2", true);
						// temp table name cannot include any punctuation other than the underscore, nor exceed 115 chars
						yearFull2 = ScrubTempTableName(yearFull2);
						Utility.SqlHelper.AddWithValue(cmd, "@BegDate", beginDate2Full);
						Utility.SqlHelper.AddWithValue(cmd, "@EndDate", MTDEndDate);
						Utility.SqlHelper.AddWithValue(cmd, "@GLName", yearFull2);
						Utility.SqlHelper.ExecuteNonQuery(cmd);

						// Both figures here use the P1/P2 average: SummaryInventory always
						// averages, and SummaryAssets does so when inP2Only is false.
						double MTDinventory = SummaryInventory(cmd, yearFull2);
						double MTDTotalAssets2 = SummaryAssets(cmd, yearFull2, false);

						double dProfitAssets;
						// Inventory turnover is rounded to four places: cost of goods 360000 over
						// average inventory 90000 gives 4.0000.
						double dCOGSInv;
						// Profit before taxes over average assets, e.g. 24000 / 160000 = 0.1500.
						dProfitAssets = Utility.MathHelper.Round(MTDprofitBeforeTax / MTDTotalAssets2, 4);

						// inventory turnover
						dCOGSInv = Utility.MathHelper.Round(MTDcogs / MTDinventory, 4);
						// Reached only when every call above succeeded. The percentages are passed
						// as this year, last year and change, for net profit, gross margin and
						// expenses in that order.
						FinancialRatios = new FinancialRatios(dQuick, dDebt, dCurrent, dProfitAssets, dCOGSInv,
							t_ptAfterTax, l_ptAfterTax, ptAfterTaxChange, t_gm, l_gm, gmChange, t_opExp, l_opExp,
							opExpChange, idThroughDate);
					}
					catch (Exception)
					{
						// not overly concerned about bad values here, until someone complains...
					}
				}
			}
			return FinancialRatios;
		}
		// ========================================================

		// ========================================================
		static double SummaryCash(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable)
		// ========================================================
		{
			// Sums P2 over cash accounts, whose codes are taken from the names of tables starting
			// with CK with every CK removed, so a table CK1010 selects Act_Code 1010. IsNull turns
			// a sum over no rows into 0, so GetDouble never meets DBNull.
			double returnValue = 0;
			// Clearing drops the stored procedure's @BegDate, @EndDate and @GLName, which this
			// text query does not use.
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			// The temp table name is concatenated into the SQL text, which is why
			// GetFinancialRatios passes each name through ScrubTempTableName first.
			command.CommandText = " Select IsNull(Sum(P2),0) From " + currentGLSummaryTempTable + " Where Act_Code in (Select REPLACE(name,'CK','') From Sys.tables Where [Name] like 'CK%')";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryAccountsReceivable(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable)
		// ========================================================
		{
			// Reads the single account whose ChtActs SubstCode is REC. If no such row exists, the
			// equality compares with NULL, nothing matches and the result is 0.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(Sum(P2),0) From " + currentGLSummaryTempTable + " Where Act_Code =(Select ActCode From ChtActs where SubstCode='REC')";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryTotalLiabilities(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable, bool inP2Only)
		// ========================================================
		{
			// Covers codes from CurrentLiabilities up to, but not including, CapitalAccounts. The
			// sum is negated, so a ledger total of -60000 comes back as 60000. With inP2Only
			// false, P1 -50000 and P2 -70000 average to 60000 after negation.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			string nameClause;
			if (inP2Only)
				nameClause = "IsNull(-1*Sum(P2), 0)";
			else
				nameClause = "IsNull(-1*Sum(P2+P1)/2, 0)";
			command.CommandText = " Select " + nameClause + " From " + currentGLSummaryTempTable + " Where Act_Code >=(Select CurrentLiabilities From GLParams) and Act_Code < (Select CapitalAccounts From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryCurrentLiabilities(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable, bool inP2Only)
		// ========================================================
		{
			// Same as SummaryTotalLiabilities, but the range stops at LongTermLiabilities. The two
			// ranges nest only while the GLParams codes ascend as CurrentLiabilities,
			// LongTermLiabilities, CapitalAccounts.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			string nameClause = null;
			if (inP2Only)
				nameClause = "IsNull(-1*Sum(P2), 0)";
			else
				nameClause = "IsNull(-1*Sum(P2+P1)/2, 0)";
			command.CommandText = " Select " + nameClause + " From " + currentGLSummaryTempTable + " Where Act_Code >=(Select CurrentLiabilities From GLParams) and Act_Code < (Select LongTermLiabilities From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryOwnersEquity(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable)
		// ========================================================
		{
			// Equity spans CapitalAccounts up to SalesIncome and is negated like the liabilities.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(-1*Sum(P2),0) From " + currentGLSummaryTempTable + " Where Act_Code >=(Select CapitalAccounts From GLParams) and Act_Code < (Select SalesIncome From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryAssets(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable, bool inP2Only)
		// ========================================================
		{
			// Assets span CurrentAssets up to CurrentLiabilities, not negated. With inP2Only
			// false, P1 150000 and P2 170000 give 160000.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			string nameClause = null;
			if (inP2Only)
				nameClause = "IsNull(Sum(P2), 0)";
			else
				nameClause = "IsNull(Sum(P2+P1)/2, 0)";
			command.CommandText = " Select " + nameClause + " From " + currentGLSummaryTempTable + " Where Act_Code >=(Select CurrentAssets From GLParams) and Act_Code < (Select CurrentLiabilities From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryProfitBeforeTaxes(System.Data.SqlClient.SqlCommand command, string currentGLSummaryTempTable)
		// ========================================================
		{
			// Rebuilds net profit for one table from the same four ranges the other helpers use:
			// sales and misc income negated, cost of goods and expenses taken as they are. Only
			// CommandText changes between the queries, since parameters and type are set once
			// above.
			double returnValue = 0;
			double SalesIncC = 0;
			double COGC = 0;
			double ExpenseA = 0;
			double MiscC = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(-1*Sum(P2-P1),0) From " + currentGLSummaryTempTable + " Where Act_Code >=(Select SalesIncome From GLParams) and Act_Code < (Select CostOfSales From GLParams)";
			try
			{
				using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
				{
					if (Dr.Read())
					{
						SalesIncC = Dr.GetDouble(0);
					}
				}
				command.CommandText = " Select IsNull(Sum(P2-P1),0) From " + currentGLSummaryTempTable + " Where Act_Code >=(Select CostOfSales From GLParams) and Act_Code < (Select ExpenseAccount From GLParams)";
				using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
				{
					if (Dr.Read())
					{
						COGC = Dr.GetDouble(0);
					}
				}
				command.CommandText = " Select IsNull(Sum(P2-P1),0) From " + currentGLSummaryTempTable + " Where Act_Code >=(Select ExpenseAccount From GLParams) and Act_Code < (Select MiscIncome From GLParams)";
				using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
				{
					if (Dr.Read())
					{
						ExpenseA = Dr.GetDouble(0);
					}
				}
				command.CommandText = " Select IsNull(-1*Sum(P2-P1),0) From " + currentGLSummaryTempTable + " Where Act_Code >=(Select MiscIncome From GLParams) and Act_Code < (Select ProvisionForTax From GLParams)";
				using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
				{
					if (Dr.Read())
					{
						MiscC = Dr.GetDouble(0);
					}
				}

				returnValue = SalesIncC - COGC - ExpenseA + MiscC;
			}
			catch (Exception)
			{
				// Rethrown unchanged; inside GetFinancialRatios the outer catch turns it into a
				// null result.
				throw;
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryCGS(SqlCommand command, string inGLSummaryTempTable)
		// ========================================================
		{
			// Sums P2 minus P1 over CostOfSales up to ExpenseAccount, not negated.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(Sum(P2 - P1), 0) From " + inGLSummaryTempTable + " Where Act_Code >=(Select CostOfSales From GLParams) and Act_Code < (Select ExpenseAccount From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryInventory(System.Data.SqlClient.SqlCommand command, string inGLSummaryTempTable)
		// ========================================================
		{
			// Always the P1/P2 average of the single account with SubstCode INV; if no such
			// account exists, the result is 0.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(Sum(P2+P1)/2,0) From " + inGLSummaryTempTable + " Where Act_Code =(Select ActCode From ChtActs where SubstCode='INV')";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummarySalesIncome(System.Data.SqlClient.SqlCommand command, string inGLSummaryTempTable)
		// ========================================================
		{
			// Covers SalesIncome up to CostOfSales with P2 - P1 negated, so a sum of -200000
			// becomes 200000.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(-1*Sum(P2-P1),0) From " + inGLSummaryTempTable + " Where Act_Code >=(Select SalesIncome From GLParams) and Act_Code < (Select CostOfSales From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryExpenses(SqlCommand command, string inGLSummaryTempTable)
		// ========================================================
		{
			// Covers ExpenseAccount up to MiscIncome, with P2 - P1 taken as it is.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(Sum(P2-P1),0) From " + inGLSummaryTempTable + " Where Act_Code >=(Select ExpenseAccount From GLParams) and Act_Code < (Select MiscIncome From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static double SummaryMiscIncome(System.Data.SqlClient.SqlCommand command, string inGLSummaryTempTable)
		// ========================================================
		{
			// Covers MiscIncome up to ProvisionForTax, negated like sales; codes at or above
			// ProvisionForTax fall in none of the income ranges.
			double returnValue = 0;
			command.Parameters.Clear();
			command.CommandType = CommandType.Text;
			command.CommandText = " Select IsNull(-1*Sum(P2-P1),0) From " + inGLSummaryTempTable + " Where Act_Code >=(Select MiscIncome From GLParams) and Act_Code < (Select ProvisionForTax From GLParams)";
			using (SqlDataReader Dr = Utility.SqlHelper.ExecuteReader(command))
			{
				if (Dr.Read())
				{
					returnValue = Dr.GetDouble(0);
				}
			}
			return returnValue;
		}
		// ========================================================

		// ========================================================
		static string ScrubTempTableName(string inName)
		// ========================================================
		{
			// Replaces seven punctuation characters with underscores and cuts the result to 100
			// characters; e.g. GLSummary(1).a-b becomes GLSummary_1__a_b. Other characters, such
			// as spaces, are left unchanged, and a null name throws.
			string returnValue = inName;
			returnValue = returnValue.Replace("-", "_");
			returnValue = returnValue.Replace(".", "_");
			returnValue = returnValue.Replace("(", "_");
			returnValue = returnValue.Replace(")", "_");
			returnValue = returnValue.Replace(":", "_");
			returnValue = returnValue.Replace("/", "_");
			returnValue = returnValue.Replace("\\", "_");
			if (returnValue.Length > 100)
				returnValue = returnValue.Substring(0, 100);
			return returnValue;
		}
		// ========================================================
	}
	// ================================================================================
}
