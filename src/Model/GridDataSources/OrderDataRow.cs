using NLog;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Database;
using Zenlavo.Model.Find.Order;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
	/// <summary>
	/// Datasource for invoice and quote search grids... INV, EST and ARI windows.
	/// 
	/// The datasource for the grid needs to generate a lot of line items on the fly and it was 
	/// bogging down and timing out.  This data source object is the first step in solving this.
	/// Instead of using a dataset query the grid will have to determine the datasourse app,
	/// find the relavent table, flags and join the realtive extra tables for associations like
	/// Customer type etc.
	/// Alghough not specified:  Beahvior of the ARI window grid should be tied to 
	/// detectting if the invoice is received via an ARI query vs an INV query.
	///	Instead of quering al the may joins with a ton of dynamic data, the grid(s) will start using
	///	this object/query to get a cleaner list of data rows for the invoice and quote windows.  The
	///	intent of this object/query is to quicken the return of a list within ZENLAVO.
	/// </summary>
	public class OrderDataRow : Zenlavo.Communication.Center.ICommunicationsCounts
	{
		//Logger for the class.
		private static readonly Logger LOG = LogManager.GetLogger(typeof(OrderDataRow).FullName);

		//This is the main base query we run against this data set.  To prevent having two inherited classes 
		//for invoice and quote we query which primary table {0} to run this query against and which line table
		//{1}y.
		//Also turned out to be a flag {2} that differed between the INV (003) and the EST (070).  
		//On top of that claims needed to be included in the ARI window so {0}, {1}, {2] gained a third
		//variation {3} - the claim variation.
		public static string BASE_QUERY = "SELECT "
			 + "[{0}].[SeqNum] " //0
			 + ",[{0}].[Inv_Num] " //1
			 + ",[{0}].[Cust_Name] " //2
			 + ",[{0}].[Cust_Addr1] " //3
			 + ",[{0}].[Cust_Addr2] " //4
			 + ",[{0}].[Cust_City] " //5
			 + ",[{0}].[Cust_State] " //6
			 + ",[{0}].[Cust_Zip] " //7
			 + ",[{0}].[Cust_County] " //8
			 + ",[{0}].[Job_Name] " //9
			 + ",[{0}].[JobAddr1] " //10
			 + ",[{0}].[JobAddr2] " //11
			 + ",[{0}].[Job_City] " //12
			 + ",[{0}].[Job_State] " //13
			 + ",[{0}].[Job_Zip] " //14
			 + ",[{0}].[Job_County] " //15
			 + ",[{0}].[Del_Date] " //16
			 + ",[{0}].[LongPONum] " //17
			 + ",[{0}].[Inv_Type] " //18
			 + ",[{0}].[JobNumber] " //19
			 + ",[{0}].[Telephone1] " //20
			 + ",[{0}].[Telephone2] " //21
			 + ",Coalesce([JobType].[JobTypeFullName],'') " //22
			 + ",[{0}].[Inv_Date] " //23
			 + ",[{0}].[Prom_Date] " //24
			 + ",[{0}].[DateEntered] " //25
			 + ",Coalesce([AdSource].[Source],'') " //26
			 + ",COALESCE([OrderType].[Description],'') " //27
			 + ",Coalesce([ContractType].[Description],'') " //28
			 + ",COALESCE([ServiceType].[Description],'') " //29
			 + ",[{0}].[Balance] " //30
			 + ",[{0}].[Inv_Total] " //31
			 + ",[{0}].[CustSeqNum] " //32
			 + ",[{0}].[MeasureDate] " //33
			 + ",[{0}].[Salesman1] " //34
			 + ",[{0}].[Salesman2] " //35
			 + ",[{0}].[Store] " //36
			 + ",[{0}].[Grand_Inv_Total] "//37
			 + ",[{0}].[Tot_Pay] " //38
			 + ",[{0}].[InvPrtDate] " //39
			 + ",[{0}].[Incl_CM] " //40
			 + ",[{0}].[Incl_Add_On] " //41
			 + ",[{0}].[Hold] " //42
			 + ",[{0}].[Occupied] " //43
			 + ",[{0}].[ERRM] " //44
			 + ",[{0}].[Closed] " //45
			 + ",[{0}].[AgeFrom] " //46
			 + ",[{0}].[Voided] " //47
			 + ",[{0}].[EMail] " //48
			 + ",(SELECT COALESCE(Count(*),0) "
				+ " FROM [dbo].[{1}] "
				+ " WHERE [{1}].[Inv_Num]=[{0}].[Inv_Num]) AS [HasLines] " //49
			 + ",(SELECT COALESCE(Count(*),0) "
				+ " FROM [dbo].[JobCost] "
				+ " WHERE [JobCost].[Inv_Num]=[{0}].[Inv_Num]) AS [HasJobCost] " //50
			 + ",(SELECT COALESCE(Count(*),0) "
				+ " FROM [dbo].[Receipt] "
				+ " WHERE [Receipt].[Inv_Num]=[{0}].[Inv_Num]) AS [HasReceipts] " //51
			 + ",(SELECT COALESCE(Count(*),0) "
				+ " FROM [dbo].[Comments]"
				+ " WHERE [Comments].[RecSeqNum] = [{0}].[SeqNum] "
				+ " AND [FileCode]={2}) AS [HasNotes] " //52
			 + ",(SELECT COALESCE(Count(*),0) "
				+ " FROM [dbo].[ZenlavoPict]"
				+ " WHERE [ZenlavoPict].[ParamOne]=[{0}].[SeqNum]"
				+ " AND InvType={3}) AS [HasAttachments] " //53
          + ", [{0}].[Disc_Amt], [{0}].[Due_Date], [{0}].[Tot_FC_Charge]," //54, 55, 56
          + "COALESCE((SELECT DISTINCT GH.[SeqNum] " //57
          + "FROM[dbo].[GroupHead] GH WITH(NOLOCK) "
          + "JOIN [dbo].[GroupDetail] D ON GH.[SeqNum]=D.[GroupHeadSeqNum] "
          + "WHERE GH.[PrimaryInvoice]=[{0}].[SeqNum] "
          + "OR D.[HeaderSeqNum]=[{0}].[SeqNum]), 0),"
		    //58
		    + "[{0}].[Exported] "
			 + "FROM [dbo].[{0}] WITH(NOLOCK) "
			 + " LEFT OUTER JOIN [dbo].[JobType] WITH(NOLOCK) "
			 + " ON [{0}].[Job_Type]=[JobType].[JobType] "
			 + " LEFT OUTER JOIN [dbo].[AdSource] WITH(NOLOCK) "
			 + " ON [{0}].[AdSource]=[AdSource].[SeqNum]"
			 + " LEFT OUTER JOIN [dbo].[OrderType] WITH(NOLOCK) "
			 + " ON [{0}].[OrderType]=[OrderType].[SeqNum]"
			 + " LEFT OUTER JOIN [dbo].[ContractType] WITH(NOLOCK) "
			 + " ON [{0}].[ContractType]=[ContractType].[SeqNum]"
			 + " LEFT OUTER JOIN [dbo].[ServiceType] WITH(NOLOCK) "
			 + " ON [{0}].[ServiceType]=[ServiceType].[SeqNum]";

		#region Constructors
		//Private Constructor - set all props so no nulls.
		private OrderDataRow()
		{
			// Numbers
			SeqNum = 0;
			OrderNumber = "";
			// Strings
			CustomerName = "";
			CustomerAddress1 = "";
			CustomerAddress2 = "";
			CustomerCity = "";
			CustomerState = "";
			CustomerZip = "";
			CustomerCounty = "";
			ShipToName = "";
			ShipToAddress1 = "";
			ShipToAddress2 = "";
			ShipToCity = "";
			ShipToState = "";
			ShipToZip = "";
			ShipCounty = "";
			DeliveryDate = null;
			PONumber = "";
			InvoiceType = InvoiceType.OriginalInvoice;
			JobNumber = "";
			Telephone1 = "";
			Telephone2 = "";
			CustomerType = "";
			OrderDate = null;
			EstimatedDeliveryDate = null;
			DateEntered = null;
			AdSource = "";
			OrderType = "";
			ContractType = "";
			ServiceType = "";
			Balance = 0;
			OrderTotal = 0;
			CustomerSeqNum = 0;
			MeasureDate = null;
			SalesPerson1 = "";
			SalesPerson2 = "";
			Store = 0;
			GrandOrderTotal = 0;
			TotalPaid = 0;
			InvoiceDate = null;
			IncludesCreditMemos = false;
			IncludesAddOns = false;
			OnHold = false;
			Occupied = false;
			ERRM = false;
			ClosedDate = null;
			AgeFrom = null;
			Voided = false;
			Email = "";
			HasLines = false;
			HasJobCost = false;
			HasReceipts = false;
			HasNotes = -1;
			HasRemarks = -1;
			HasAttachments = -1;
			HasContacts = -1;
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = -1;
			StoreCaptionLong = "";
			StoreCaptionShort = "";
			DiscountAmount = 0;
			DueDate = null;
			TotalFinanceCharge = 0;
			BillingGroup = 0;
			Exported = false;
		}

		//Cosntructor fills the props from an existing sqldatareader.
		private OrderDataRow(
			SqlDataReader rs, bool isQuote,
			Dictionary<int, StoreDisplay> inStoresDCT)
			:this()
		{
		//Do all the member assignment in the pivate constructor - this one first.

		// Numbers
			SeqNum = rs.GetInt32(0);
			// Every value is read by ordinal, so each index here must match the column order of
			// BASE_QUERY; adding or moving a column there shifts every read after it.
			OrderNumber = rs.GetString(1);
			// Strings
			CustomerName = rs.GetString(2);
			CustomerAddress1 = rs.GetString(3);
			CustomerAddress2 = rs.GetString(4);
			CustomerCity = rs.GetString(5);
			CustomerState = rs.GetString(6);
			CustomerZip = rs.GetString(7);
			CustomerCounty = rs.GetString(8);
			ShipToName = rs.GetString(9);
			ShipToAddress1 = rs.GetString(10);
			ShipToAddress2 = rs.GetString(11);
			ShipToCity = rs.GetString(12);
			ShipToState = rs.GetString(13);
			ShipToZip = rs.GetString(14);
			ShipCounty = rs.GetString(15);
			// Date columns are read as strings and parsed, so the underlying columns are expected
			// to be text.
			DeliveryDate = Date.DateFromString(rs.GetString(16));
			PONumber = rs.GetString(17);
			// A quote row carries no usable invoice type of its own, so the Quote flag is forced
			// rather than parsed from column 18.
			if (isQuote)
			{
				InvoiceType = global::Zenlavo.Model.Flags.InvoiceType.Quote;
			}
			else
			{
				InvoiceType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(18));
			}
			JobNumber = rs.GetString(19);
			Telephone1 = rs.GetString(20);
			Telephone2 = rs.GetString(21);
			CustomerType = rs.GetString(22);
			OrderDate = Date.DateFromString(rs.GetString(23));
			EstimatedDeliveryDate = Date.DateFromString(rs.GetString(24));
			DateEntered = Date.DateFromString(rs.GetString(25));
			AdSource = rs.GetString(26);
			OrderType = rs.GetString(27);
			ContractType = rs.GetString(28);
			ServiceType = rs.GetString(29);
			// Numbres
			Balance = rs.GetDouble(30);
			OrderTotal = rs.GetDouble(31);
			CustomerSeqNum = rs.GetInt32(32);
			MeasureDate = Date.DateFromString(rs.GetString(33));
			SalesPerson1 = rs.GetString(34);
			SalesPerson2 = rs.GetString(35);
			Store = rs.GetInt32(36);
			GrandOrderTotal = rs.GetDouble(37);
			TotalPaid = rs.GetDouble(38);
			InvoiceDate = Date.DateFromString(rs.GetString(39));
			// These flag columns are read as ints, while columns 43, 44 and 47 are read as bytes;
			// a column type change in the table throws an invalid cast here.
			IncludesCreditMemos = rs.GetInt32(40)>0;
			IncludesAddOns = rs.GetInt32(41) > 0;
			OnHold = rs.GetInt32(42) > 0;
			Occupied = rs.GetByte(43) > 0;
			ERRM = rs.GetByte(44) > 0;
			ClosedDate = Date.DateFromString(rs.GetString(45));
			AgeFrom = Date.DateFromString(rs.GetString(46));
			Voided = rs.GetByte(47) > 0;
			Email = rs.GetString(48);
			// Columns 49 to 51 are COUNT subqueries, reduced to whether any row exists.
			HasLines = rs.GetInt32(49)>0;
			HasJobCost = rs.GetInt32(50) > 0;
			HasReceipts = rs.GetInt32(51) > 0;
			// Notes and attachments keep the raw count rather than a bool; -1 from the private
			// constructor marks a count that was never queried.
			HasNotes = rs.GetInt32(52);
			HasAttachments = rs.GetInt32(53);
         DiscountAmount = rs.GetDouble(54);
         DueDate = Date.DateFromString(rs.GetString(55));
         TotalFinanceCharge = rs.GetDouble(56);
         // Column 57 is the billing group SeqNum, or 0 when the order belongs to no group. The
         // DISTINCT subquery must yield one value; an order tied to two groups makes the query
         // fail.
         BillingGroup = rs.GetInt32(57);
         Exported = Utilities.ConvertType(rs.GetByte(58), false);

         // The store captions come from the preloaded store dictionary, so no extra query is run
         // per row.
         StoreDisplay storeDisplay =
				StoreResolver.ResolveDisplayStore(Store, inStoresDCT, false);
			StoreCaptionLong = storeDisplay.StoreCaptionLong;
			StoreCaptionShort = storeDisplay.StoreCaptionShort;
		}
		#endregion Constructors.

		#region Properties
		public int SeqNum { get; private set; }
		public string OrderNumber { get; private set; }
		public string CustomerName { get; private set; }
		public string CustomerAddress1 { get; private set; }
		public string CustomerAddress2 { get; private set; }
		public string CustomerCity { get; private set; }
		public string CustomerState { get; private set; }
		public string CustomerZip { get; private set; }
		public string CustomerCounty { get; private set; }
		public string ShipToName { get; private set; }
		public string ShipToAddress1 { get; private set; }
		public string ShipToAddress2 { get; private set; }
		public string ShipToCity { get; private set; }
		public string ShipToState { get; private set; }
		public string ShipToZip { get; private set; }
		public string ShipCounty { get; private set; }
		public Date DeliveryDate { get; private set; }
		public string PONumber { get; private set; }
		public InvoiceType InvoiceType { get; private set; }
		public string JobNumber { get; private set; }
		public string Telephone1 { get; private set; }
		public string Telephone2 { get; private set; }
		public string CustomerType { get; private set; }
		public Date OrderDate { get; private set; }
		public Date EstimatedDeliveryDate { get; private set; }
		public Date DateEntered { get; private set; }
		public string AdSource { get; private set; }
		public string OrderType { get; private set; }
		public string ContractType { get; private set; }
		public string ServiceType { get; private set; }
		public double Balance { get; private set; }
		public double OrderTotal { get; private set; }
		public int CustomerSeqNum { get; private set; }
		public Date MeasureDate { get; private set; }
		public string SalesPerson1 { get; private set; }
		public string SalesPerson2 { get; private set; }
		public int Store { get; private set; }
		public double GrandOrderTotal { get; private set; }
		public double TotalPaid { get; private set; }
		public Date InvoiceDate { get; private set; }
		public bool IncludesCreditMemos { get; private set; }
		public bool IncludesAddOns { get; private set; }
		public bool OnHold { get; private set; }
		public bool Occupied { get; private set; }
		public bool ERRM { get; private set; }
		public Date ClosedDate { get; private set; }
		public Date AgeFrom { get; private set; }
		public bool Voided { get; private set; }
		public string Email { get; private set; }
		public bool HasLines { get; private set; }
		public bool HasJobCost { get; private set; }
		public bool HasReceipts { get; private set; }
		public int HasNotes { get; private set; }
		public int HasRemarks { get; private set; }
		public int HasAttachments { get; private set; }
		public int HasContacts { get; private set; }
		public int HasPDFHistory { get; private set; }
		public int HasOrderTracking { get; private set; }
		public int HasInterofficeMail { get; private set; }
		public string StoreCaptionLong { get; private set; }
		public string StoreCaptionShort { get; private set; }
		public double DiscountAmount { get; private set;  }
		public Date DueDate { get; private set;  }
		public double TotalFinanceCharge { get; private set; }
		public int BillingGroup { get; private set; }
		public bool Exported { get; private set;  }
		#endregion Properties.

		public override string ToString()
		{
			return OrderNumber;
		}

		/// <summary>
		/// Rows are equal when their order numbers match, so the same order number in two tables
		/// counts as one row in sets and lookups.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null) 
				&& ( obj is OrderDataRow ) 
				&& (((OrderDataRow)obj).OrderNumber==OrderNumber);
		}

		public override int GetHashCode()
		{
			return OrderNumber.GetHashCode();
		}

		/// <summary>
		/// Getter method will run the query that populates the class.
		/// </summary>
		/// <param name="orderFind">
		/// The ordder find object that tells us what order type to find. 
		/// Should be returended from the INV or EST windws and any part of the code that uses those.
		/// </param>
		/// <returns>A list of our object for grdviews to bind to.</returns>
		public static List<OrderDataRow> Query(OrderFind orderFind)
		{
			var rsstRet = new List<OrderDataRow>();
			try
			{
				if (orderFind != null)
				{
					// The command is assigned to the find object so BuildFilter can append the
					// WHERE clause and parameters to it; disposing ends its life after the read.
					using (orderFind.SqlCommand = DbLogon.SqlCommand)
					{
						if (orderFind.OrderSearchType == OrderSearchType.Quote)
						{
							// The arguments fill {0} primary table, {1} line table, {2} Comments
							// FileCode and {3} ZenlavoPict InvType. For example, a quote reads
							// Estimate and EstLine with file code 070 and attachment type 6.
							orderFind.SqlCommand.CommandText =
								string.Format(BASE_QUERY, "Estimate", "EstLine", "070", 6);
						}
						else if (orderFind.OrderSearchType == OrderSearchType.Claim)
						{
							// Claims share the invoice tables and differ only in the notes file
							// code 072 and attachment type 8.
							orderFind.SqlCommand.CommandText =
								string.Format(BASE_QUERY, "Header", "CustLine", "072", 8);
						}
						else
						{
							orderFind.SqlCommand.CommandText =
								string.Format(BASE_QUERY, "Header", "CustLine", "003", 4);
						}
						// The filter must be built after CommandText is set, since it appends to
						// the base query.
						orderFind.BuildFilter(false);
						var storeDct = StoreResolver.GetStoresDct();
						using (var reader = orderFind.SqlCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								rsstRet.Add(
									new OrderDataRow(
											reader,
											orderFind.OrderSearchType == OrderSearchType.Quote,
											storeDct));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged, and the caller gets an empty list rather than partial
				// rows.
				LOG.Error(ex);
				rsstRet = new List<OrderDataRow>();
			}
			return rsstRet;
		}

		public static List<OrderDataRow> Query(AROrderFind orderFind)
		{
			var rsstRet = new List<OrderDataRow>();
			try
			{
				if (orderFind != null)
				{
					using (orderFind.SqlCommand = DbLogon.SqlCommand)
					{
						// The AR search always uses the invoice variation. Claims and quotes are
						// not reachable through this overload.
						orderFind.SqlCommand.CommandText =
							string.Format(BASE_QUERY, "Header", "CustLine", "003", 4);
						orderFind.BuildFilter(false);
						var storeDct = StoreResolver.GetStoresDct();
						// The command is dumped before execution so the final SQL with its filter
						// can be traced.
						SqlHelper.DumpSqlCommand(orderFind.SqlCommand);
						using (var reader = orderFind.SqlCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								rsstRet.Add(
									new OrderDataRow(
											reader,
											false,
											storeDct));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rsstRet = new List<OrderDataRow>();
			}
			return rsstRet;
		}

	}
}
