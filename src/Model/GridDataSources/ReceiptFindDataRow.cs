/*
 * Fetches receipt rows joined to their invoice header, discount account and receipt configuration,
 * for a receipt finder grid and for grouping receipts by invoice. List and BulkList both start
 * from the same SELECT with no WHERE, add their own conditions, run the query once and map each
 * reader row through the reader constructor. That constructor depends on the SELECT's column
 * order. Each call loads the store dictionary once and shares it across the rows it builds.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Resolvers;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
	/// <summary>
	/// The intended use of this class is to return data for the receipts datagridview (listed under Finder -> Receipts)
	/// <para>Update 03/29/22 properties use their full name instead of any abbreviations and converted StaticIntHelperDictionary removal with built in enum conversion</para>
	/// </summary>
	public class ReceiptFindDataRow
	{
		#region Fields

		/// <summary>
		/// The inner joins drop any receipt that has no matching Header (Inv_Type '', 'L', 'W' or
		/// 'O'), ChtActs account or ReceiptConfig entry. The ReceiptExtra join is outer, and its
		/// three columns are wrapped in IsNull so they come back as '' instead of NULL. BillRefNum
		/// appends characters 5-6 and then 3-4 of Pay_Date to the invoice number, so Inv_Num 1001
		/// with Pay_Date ABCDEFGH gives 1001-EFCD. The text ends before any WHERE, so each caller
		/// supplies its own conditions.
		/// </summary>
		private static string BASE_QUERY = @"Select [Receipt].[Cust_Name],
				[Receipt].[Recp_Num],
				[Receipt].[Pay_Date],
				[Receipt].[Inv_Num],
				[Receipt].[Inv_Date],
				[Receipt].[Del_Date],
				[Receipt].[Cash_Amt],
				[Receipt].[Check_Amt],
				[Receipt].[Card_Amt],
				[Receipt].[Beg_Bal],
				[Receipt].[Tot_Amt],
				[Receipt].[Disc_Amt],
				[Receipt].[Balance],
				[Receipt].[Store_Loc],
				[Receipt].[Ref_No],
				IsNull([ReceiptExtra].[ChkNum],''),
				[Receipt].[Comments],
				[Receipt].[Token],
				IsNull([ReceiptExtra].[ApprovalCode],''),
				IsNull([ReceiptExtra].[User],''),
				[Header].[Mat_Only],
				[Header].[Labor],
				[Header].[CC_Tax],
				[Header].[Inv_Total],
				[Header].[Disc_Amt],
				[Header].[Tot_Pay],
				[Header].[Balance],
				[Header].[Job_Name],
				[ChtActs].[ActName],
				[Receipt].[Disc_Act],
				[Receipt].[SeqNum],
				[ReceiptConfig].[Description],
				[Receipt].[Recp_Type],
				[Header].[Telephone1],
				[Receipt].[RetRef],
				[Receipt].[CreditCardFee],
				[Receipt].[FN_Charge],
				[Receipt].[Inv_Num] + '-' + SUBSTRING(Pay_Date, 5, 2) + SUBSTRING(Pay_Date, 3, 2) As BillRefNum
				FROM [dbo].[Receipt] WITH(NOLOCK)
					Left Outer JOIN [dbo].[ReceiptExtra] WITH(NOLOCK) ON [Receipt].[SystemRefNum] = [ReceiptExtra].[ReceiptRefNum]
					JOIN [dbo].[Header] WITH(NOLOCK) ON [Header].[Inv_Num] = [Receipt].[Inv_Num] AND [Header].[Inv_Type] IN ('','L','W','O')
					JOIN [dbo].[ChtActs] WITH(nolock) ON [Receipt].[Disc_Act] = [ChtActs].[ActCode]
					JOIN [dbo].[ReceiptConfig] WITH(nolock) ON [Receipt].[SeqNum] = [ReceiptConfig].[SeqNum]";

		#endregion

		#region Properties

		public string CustomerName { get; set; }
		public int ReceiptNumber { get; set; }
		public Date PayDate { get; set; }
		public string InvoiceNumber { get; set; }
		public Date OrderDate { get; set; }
		public Date DeliveryDate { get; set; }
		public double CashAmount { get; set; }
		public double CheckAmount { get; set; }
		public double CardAmount { get; set; }
		public double PreviousBalance { get; set; }
		public double TotalPayment { get; set; }
		public double DiscountAmount { get; set; }
		public double Balance { get; set; }
		public string Store { get; set; }
		public string Reference { get; set; }
		public string CheckNumber { get; set; }
		public string Comments { get; set; }
		public string Token { get; set; }
		public string ApprovalCode { get; set; }
		public string User { get; set; }
		public double MaterialOnly { get; set; }
		public double Labor { get; set; }
		public double SalesTax { get; set; }
		public double InvoiceTotal { get; set; }
		public double HeaderDiscountAmount { get; set; }
		public double HeaderTotalPayment { get; set; }
		public double HeaderBalance { get; set; }
		public string JobName { get; set; }

		//ActName and DiscAct only used in the background datarow, but needs to be here for interitance matters
		public string ActName { get; set; }
		public string DiscountAccount { get; set; }
		// ReceiptSeqNum and Description only used in reports, but needs to be here for interitance matters
		public int SeqNum { get; set; }
		public string ReceiptDescription { get; set; }

		//Used only in follow up reports, but needs to be here for inheritance matters
		public ReceiptType PaymentType { get; set; }
		public string Telephone1 { get; set; }
		public string RetRef { get; set; }
		public double CreditCardFee { get; set; }
		public double FinanceCharge { get; set; }
		public string BillReferenceNumber { get; set; }

		public string StoreCaptionLong { get; set; }
		public string StoreCaptionShort { get; set; }

		#endregion

		#region Constructors

		public ReceiptFindDataRow()
		{
			this.CustomerName = "";
			this.ReceiptNumber = 0;
			this.PayDate = null;
			this.InvoiceNumber = "";
			this.OrderDate = null;
			this.DeliveryDate = null;
			this.CashAmount = 0.0;
			this.CheckAmount = 0.0;
			this.CardAmount = 0.0;
			this.PreviousBalance = 0.0;
			this.TotalPayment = 0.0;
			this.DiscountAmount = 0.0;
			this.Balance = 0.0;
			this.Store = "";
			this.Reference = "";
			this.CheckNumber = "";
			this.Comments = "";
			this.Token = "";
			this.ApprovalCode = "";
			this.User = "";
			this.MaterialOnly = 0.0;
			this.Labor = 0.0;
			this.SalesTax = 0.0;
			this.InvoiceTotal = 0.0;
			this.HeaderDiscountAmount = 0.0;
			this.HeaderTotalPayment = 0.0;
			this.HeaderBalance = 0.0;
			this.JobName = "";

			this.ActName = "";
			this.DiscountAccount = "";
			this.ReceiptDescription = "";

			this.PaymentType = ReceiptType.Unknown;
			this.Telephone1 = "";
			this.RetRef = "";
			this.CreditCardFee = 0.0;
			this.FinanceCharge = 0.0;
			this.BillReferenceNumber = "";

			this.StoreCaptionLong = "";
			this.StoreCaptionShort = "";
		}

		/// <summary>
		/// Columns 0 through 37 are read by ordinal and must match the SELECT list. Names would not
		/// work here, because the IsNull columns and some expressions have none, and Disc_Amt and
		/// Balance come from both Receipt and Header. The typed getters throw on a database NULL.
		/// </summary>
		public ReceiptFindDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT, bool inCombineStores = false)
		{
			this.CustomerName = rs.GetString(0);
			this.ReceiptNumber = rs.GetInt32(1);
			this.PayDate = Date.DateFromString(rs.GetString(2));
			this.InvoiceNumber = rs.GetString(3);
			this.OrderDate = Date.DateFromString(rs.GetString(4));
			this.DeliveryDate = Date.DateFromString(rs.GetString(5));
			this.CashAmount = rs.GetDouble(6);
			this.CheckAmount = rs.GetDouble(7);
			this.CardAmount = rs.GetDouble(8);
			this.PreviousBalance = rs.GetDouble(9);
			this.TotalPayment = rs.GetDouble(10);
			this.DiscountAmount = rs.GetDouble(11);
			this.Balance = rs.GetDouble(12);
			// Store keeps the store number as text. The raw int is read again below for store
			// resolution.
			this.Store = rs.GetInt32(13).ToString();
			this.Reference = rs.GetString(14);
			this.CheckNumber = rs.GetString(15);
			this.Comments = rs.GetString(16);
			this.Token = rs.GetString(17);
			this.ApprovalCode = rs.GetString(18);
			this.User = rs.GetString(19);
			this.MaterialOnly = rs.GetDouble(20);
			this.Labor = rs.GetDouble(21);
			this.SalesTax = rs.GetDouble(22);
			this.InvoiceTotal = rs.GetDouble(23);
			this.HeaderDiscountAmount = rs.GetDouble(24);
			this.HeaderTotalPayment = rs.GetDouble(25);
			this.HeaderBalance = rs.GetDouble(26);
			this.JobName = rs.GetString(27);
			this.ActName = rs.GetString(28);
			this.DiscountAccount = rs.GetString(29);
			this.SeqNum = rs.GetInt32(30);
			// Column 30 is read twice. SeqNum keeps the number, and ReceiptDescription pads it to
			// at least three digits before the config description, so 7 and Cash give 007-Cash,
			// while 1234 stays 1234.
			this.ReceiptDescription = rs.GetInt32(30).ToString().PadLeft(3, '0') + "-" + rs.GetString(31);
			this.PaymentType = ReceiptTypeHelper.GetReceiptType(rs.GetString(32));
			this.Telephone1 = rs.GetString(33);
			this.RetRef = rs.GetString(34);
			this.CreditCardFee = rs.GetDouble(35);
			this.FinanceCharge = rs.GetDouble(36);
			this.BillReferenceNumber = rs.GetString(37);

			// inCombineStores is passed through to the resolver, and both captions are taken from
			// the StoreDisplay it returns.
			StoreDisplay distinctStore = StoreResolver.ResolveDisplayStore(rs.GetInt32(13), inStoreDCT, inCombineStores);
			this.StoreCaptionLong = distinctStore.StoreCaptionLong;
			this.StoreCaptionShort = distinctStore.StoreCaptionShort;
		}
		#endregion

		public void GetDataRows()
		{
		}

		/// <summary>
		/// Returns a List of all model objects from the database which match the specified
		/// ReceiptFind.
		/// </summary>
		/// <param name="receiptFind"></param>
		/// <returns></returns>
		public static List<ReceiptFindDataRow> List(ReceiptFind receiptFind, bool inCombineStores = false)
		{
			List<ReceiptFindDataRow> ret = new List<ReceiptFindDataRow>();
			// A null receiptFind returns an empty list without touching the database.
			if (receiptFind != null)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The command is attached to receiptFind and given the base text before
					// BuildFilter(false) runs. BuildFilter therefore works on this command, and
					// the reader below executes whatever text the command holds after that call.
					receiptFind.SqlCommand = cmd;
					receiptFind.SqlCommand.CommandText = BASE_QUERY;
					receiptFind.BuildFilter(false);

					// Grab stores
					Dictionary<int, StoreDisplay> inStoreDCT = StoreResolver.GetStoresDct();

					using (SqlDataReader rs = receiptFind.SqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new ReceiptFindDataRow(rs, inStoreDCT, inCombineStores));
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns a Dictionary of all model objects from the database which match any of the specified
		/// Payment Invoice Numbers.  Dictionary key will be the Invoice Number.
		/// </summary>
		/// <param name="invoices"></param>
		/// <returns></returns>
		public static Dictionary<string, List<ReceiptFindDataRow>> BulkList(List<string> invoices)
		{
			Dictionary<string, List<ReceiptFindDataRow>> ret = new Dictionary<string, List<ReceiptFindDataRow>>();

			// A null or empty invoices list returns an empty dictionary without running a query.
			if (invoices != null && invoices.Count > 0)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The text ends at WHERE, so the AddSqlInClause call must supply the whole
					// condition on [Receipt].[Inv_Num] for the given invoices.
					cmd.CommandText = BASE_QUERY + " WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@INV", "[Receipt].[Inv_Num]", invoices);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						ReceiptFindDataRow row = null;

						// Grab stores
						Dictionary<int, StoreDisplay> inStoreDCT = StoreResolver.GetStoresDct();
						// Receipts are grouped under their invoice number in reader order, and
						// they need not arrive next to each other. An invoice with no receipts
						// gets no key, so callers must check for the key before indexing.
						while (rs.Read())
						{
							// inCombineStores keeps its default of false here.
							row = new ReceiptFindDataRow(rs, inStoreDCT);

							//If inv # not already in dictionary, add it, then add the datarow to the list keyed by the inv #
							if (!ret.ContainsKey(row.InvoiceNumber))
							{
								ret.Add(row.InvoiceNumber, new List<ReceiptFindDataRow>());
							}
							ret[row.InvoiceNumber].Add(row);
						}
					}
				}
			}

			return ret;
		}
	}
}
