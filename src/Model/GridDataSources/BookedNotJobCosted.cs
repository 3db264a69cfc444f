/*
 * Builds the rows of a report on open invoices (Closed = '') and writes each row to CSV. List puts
 * the base query on the find's command and lets the find build its filter. It reads each result
 * row into an object through the reader constructor, sharing one store dictionary across all rows.
 * It then runs a second query and sets each row's JobCostedReady flag by invoice number.
 * WriteRecord emits one CSV record per object.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
      	public class BookedNotJobCosted : ICSVWriter
      	{
		/// <summary>
		/// Column order here must match the ordinal reads in the reader constructor, which reads
		/// columns 0 through 8.
		/// </summary>
		private static String BASE_QUERY = @" Select Store,Inv_Num,Cust_Name, agefrom, Del_Date,Salesman1,Salesman2, Grand_Inv_Total, Cust_Addr1  "
										   + " from Header Where Closed = ''";

		public string StoreCaptionLong { get; set; }
		public string InvoiceNumber { get; set; }
		public string CustomerName { get; set; }
		public Date BilledDate { get; set; }
		public Date BookedDate { get; set; }
		public string SalesPerson1 { get; set; }
		public string SalesPerson2 { get; set; }
		public double GrandTotal { get; set; }
		public bool JobCostedReady { get; set; }
		public string CustomerAddress1 { get; set; }

	public BookedNotJobCosted()
		{
			StoreCaptionLong = "";
			InvoiceNumber = "";
			CustomerName = "";
			BilledDate = null;
			BookedDate = null;
			SalesPerson1 = "";
			SalesPerson2 = "";
			GrandTotal = 0;
			JobCostedReady = false;
		}

              	/// <summary>
              	/// Loads the store dictionary itself only when given null. List passes one
              	/// preloaded dictionary so the lookup is not repeated per row. agefrom becomes
              	/// BilledDate and Del_Date becomes BookedDate.
              	/// </summary>
              	public BookedNotJobCosted(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoresDct, bool inCombineStores)
              	{
			if(inStoresDct == null)
			{
				inStoresDct = StoreResolver.GetStoresDct();
			}

			StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetInt32(0),inStoresDct,inCombineStores).StoreCaptionLong;
			InvoiceNumber = rs.GetString(1);
			CustomerName = rs.GetString(2);
			BilledDate = new Date(rs.GetString(3));
			BookedDate = new Date(rs.GetString(4));
			SalesPerson1 = rs.GetString(5);
			SalesPerson2 = rs.GetString(6);
			GrandTotal = rs.GetDouble(7);
			CustomerAddress1 = rs.GetString(8);
		}
		
	public static List<BookedNotJobCosted> List(Zenlavo.Model.Find.BookedNotJobCostedFind find)
		{
			List<BookedNotJobCosted> bookList = new List<BookedNotJobCosted>();

			Dictionary<int, StoreDisplay> StoresDct = StoreResolver.GetStoresDct();

			// The command is held both on the find and in a local, so the finally block disposes
			// it even if filtering or reading throws.
			SqlCommand command = find.SqlCommand = DbLogon.SqlCommand;

			try
			{
				find.SqlCommand.CommandText = BASE_QUERY;
				find.BuildFilter(false);

				using (SqlDataReader rs = SqlHelper.ExecuteReader(find.SqlCommand))
				{
					if (rs != null)
					{
						while (rs.Read())
						{
							bookList.Add(new BookedNotJobCosted(rs, StoresDct, false));

						}
					}
				}

				Dictionary<string,bool> results = IsJobCostReady();

				foreach(BookedNotJobCosted owj in bookList)
				{
					if(results.ContainsKey(owj.InvoiceNumber))
					{
						owj.JobCostedReady = results[owj.InvoiceNumber];
					}
					else
					{
						owj.JobCostedReady = false;
					}
				}
			}
			finally
			{
				if(command != null)
					command.Dispose();
			}

			return bookList;
		}

		/// <summary>
		/// Returns a true if the job is ready to be costed.  If they have inventory items that
		/// have no sent dates then they're not ready.  The test really is for if all inventory items
		/// and rolls have a sent date.
		/// </summary>
		private static Dictionary<string, bool> IsJobCostReady()
		{
			Dictionary<string, bool> results = new Dictionary<string, bool>();

			using(SqlCommand command = DbLogon.SqlCommand)
			{
				// Per invoice, Min over the coalesced item or roll inventory date is '' if any
				// qualifying line has neither date. For example, with three lines of which one has
				// no date, the result is 0 and the invoice is not ready.
				command.CommandText = @"Select 
											A.Inv_Num,
											Case When Min(Coalesce(C.Inv_Date,D.Inv_Date,'')) = '' Then 0 Else 1 End  
										From CustLine A 
										Join Header B On A.Inv_Num = B.Inv_Num AND B.Inv_Type in ('') 
										Left Outer Join ItemInventory C On A.Roll_Item_Num = C.Item_Num 
											AND A.ItemSeqNum = C.SeqNum 
											AND dbo.InvType(A.Pr_Code) = 'I' 
										Left Outer Join RollInventory D On A.Roll_Item_Num = D.Roll_Num AND dbo.InvType(A.Pr_Code) = 'R' 
										Where B.Closed = '' and B.Del_Date >= '20150101' and dbo.InvType(A.Pr_Code) in ('I', 'R') 
											Group By A.Inv_Num ";

				using(SqlDataReader dr = SqlHelper.ExecuteReader(command))
				{
					if(dr != null)
					{
						while(dr.Read())
						{
							// Convert.ToBoolean maps 0 to false and 1 to true. Group By yields one
							// row per invoice, so no key is written twice.
							results[dr.GetString(0)] = Convert.ToBoolean(dr.GetInt32(1));
						}
					}
				}
			}

			return results;
		}

		public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
		{
			// Converts the resolved store caption back to a store code for the CSV.
			CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(StoreCaptionLong));
			CSVOutput.AddColumn("Invoice", InvoiceNumber);
			CSVOutput.AddColumn("Customer", CustomerName);
			CSVOutput.AddColumn("Address 1", CustomerAddress1);
			CSVOutput.AddDateColumn("Bill Date", BilledDate);
			CSVOutput.AddDateColumn("Booked Date", BookedDate);
			CSVOutput.AddColumn("Sales Person 1", SalesPerson1);
			CSVOutput.AddColumn("Sales Person 2", SalesPerson2);
			CSVOutput.AddColumn("Grand Total", GrandTotal);
			CSVOutput.AddColumn("Job Cost Ready", JobCostedReady);

			// WriteRec closes the record after all columns are added, so the AddColumn calls above
			// set the CSV column order.
			CSVOutput.WriteRec();
		}
	}
}
