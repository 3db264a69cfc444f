/*
 * Reads and updates sample checkouts kept on estimate lines, using EstLine columns as the taken
 * flag (PBSeqNum), checkout date (CutDate), due date (InstallDate), return date (JobCostDate) and
 * deposit (Commission_Perc), joined to the estimate's customer details. Get and Query build
 * SELECTs on BASE_QUERY and map each row through the reader constructor, which reads columns by
 * position. CheckoutSample and ReturnSample take a quote lock when none is passed in and run a
 * guarded UPDATE that moves a line only from one state to the next. They release only a lock they
 * took themselves. Errors raised by the queries are caught and become null, an empty list or
 * false.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Locking;
using Zenlavo.Model.Query;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Types = Zenlavo.Model.Types;
using Common = Zenlavo.Model.Common;

namespace Zenlavo.Core.Api
{
	/// <summary>
	/// This is the basic retrieved sample information that's used to display the sample information.
	/// </summary>
	[JsonObject]
	public class SampleInfo
	{
		private int _seqNum;
		private string _invoiceNumber;
		private int _lineNumber;
		private bool _sampleTaken;
		private Types.Date _checkoutDate;
		private Types.Date _dueDate;
		private Types.Date _returnDate;
		private double _deposit;
		private string _productCode;
		private string _style;
		private string _color;
		private string _supplier;
		private string _firstName;
		private string _lastName;
		private string _address1;
		private string _address2;
		private string _city;
		private string _state;
		private string _zip;
		private string _phone1;
		private string _phone2;
		private string _email;
		/// <summary>
		/// The select list is in the exact order the reader constructor reads by index, so adding
		/// or moving a column means changing that constructor too. The string ends with WHERE, so
		/// every caller must append a condition before running it.
		/// </summary>
		private static string BASE_QUERY = "SELECT L.[SeqNum],L.[Inv_Num],L.[Line_Num],L.[PBSeqNum] AS [SampleTaken],L.[CutDate] AS [CheckoutDate],L.[InstallDate] AS [DueDate],L.[JobCostDate] AS [ReturnDate],L.[Commission_Perc] AS [Deposit],L.[PR_Code],L.[Style],L.[Color],L.[Supplier],E.[Cust_Name],E.[Cust_Addr1],E.[Cust_Addr2],E.[Cust_City],E.[Cust_State],E.[Cust_Zip],E.[Telephone1],E.[Telephone2],E.[Email] FROM [dbo].[EstLine] L WITH(NOLOCK) " +
			"JOIN [dbo].[Estimate] E WITH(NOLOCK) ON L.[Inv_Num]=E.[Inv_Num] JOIN [dbo].[rf_fv_Quote] Q ON E.[SeqNum]=Q.[SeqNum] WHERE ";

		/// <summary>
		/// Sets every string to empty and leaves the three dates null; the reader constructor runs
		/// this first and then overwrites each field.
		/// </summary>
		[JsonConstructor]
		private SampleInfo()
		{
			_seqNum = 0;
			_invoiceNumber = "";
			_lineNumber = 0;
			_sampleTaken = false;
			_checkoutDate = null;
			_dueDate = null;
			_returnDate = null;
			_deposit = 0.0d;
			_productCode = "";
			_style = "";
			_color = "";
			_supplier = "";
			_firstName = "";
			_lastName = "";
			_address1 = "";
			_address2 = "";
			_city = "";
			_state = "";
			_zip = "";
			_phone1 = "";
			_phone2 = "";
			_email = "";
		}

		/// <summary>
		/// Maps one BASE_QUERY row by position. Line_Num is read as a 16-bit value and widened, and
		/// the PBSeqNum flag goes through ConvertType to a bool. The date strings are parsed with
		/// Date.DateFromString, and the customer name is split by Common.Customer.Split, whose
		/// first two entries become the first and last name.
		/// </summary>
		private SampleInfo(SqlDataReader rs) : this()
		{
			_seqNum = rs.GetInt32(0);
			_invoiceNumber = rs.GetString(1);
			_lineNumber = Convert.ToInt32(rs.GetInt16(2));
			_sampleTaken = rs.GetInt32(3).ConvertType<bool>(false);
			_checkoutDate = Types.Date.DateFromString(rs.GetString(4));
			_dueDate = Types.Date.DateFromString(rs.GetString(5));
			_returnDate = Types.Date.DateFromString(rs.GetString(6));
			_deposit = rs.GetDouble(7);
			_productCode = rs.GetString(8);
			_style = rs.GetString(9);
			_color = rs.GetString(10);
			_supplier = rs.GetString(11);
			string[] name = Common.Customer.Split(rs.GetString(12));
			_firstName = name[0];
			_lastName = name[1];
			_address1 = rs.GetString(13);
			_address2 = rs.GetString(14);
			_city = rs.GetString(15);
			_state = rs.GetString(16);
			_zip = rs.GetString(17);
			_phone1 = rs.GetString(18);
			_phone2 = rs.GetString(19);
			_email = rs.GetString(20);
		}

		[JsonProperty]
		public int SeqNum
		{
			get { return _seqNum; }
		}

		[JsonProperty]
		public string InvoiceNumber
		{
			get { return _invoiceNumber; }
		}

		[JsonProperty]
		public int LineNumber
		{
			get { return _lineNumber; }
		}

		[JsonProperty]
		public bool SampleTaken
		{
			get { return _sampleTaken; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Types.Date CheckoutDate
		{
			get { return _checkoutDate; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Types.Date DueDate
		{
			get { return _dueDate; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Types.Date ReturnDate
		{
			get { return _returnDate; }
		}

		[JsonProperty]
		public double Deposit
		{
			get { return _deposit; }
		}

		[JsonProperty]
		public string ProductCode
		{
			get { return _productCode; }
		}

		[JsonProperty]
		public string Style
		{
			get { return _style; }
		}

		[JsonProperty]
		public string Color
		{
			get { return _color; }
		}

		[JsonProperty]
		public string Supplier
		{
			get { return _supplier; }
		}

		[JsonProperty]
		public string Firstname
		{
			get { return _firstName; }
		}

		[JsonProperty]
		public string Lastname
		{
			get { return _lastName; }
		}

		[JsonProperty]
		public string Address1
		{
			get { return _address1; }
		}

		[JsonProperty]
		public string Address2
		{
			get { return _address2; }
		}

		[JsonProperty]
		public string City
		{
			get { return _city; }
		}

		[JsonProperty]
		public string State
		{
			get { return _state; }
		}

		[JsonProperty]
		public string Zip
		{
			get { return _zip; }
		}

		[JsonProperty]
		public string Phone1
		{
			get { return _phone1; }
		}

		[JsonProperty]
		public string Phone2
		{
			get { return _phone2; }
		}

		[JsonProperty]
		public string Email
		{
			get { return _email; }
		}

		public override string ToString()
		{
			return $"{_invoiceNumber} - {_lineNumber}";
		}

		/// <summary>
		/// Identity is the EstLine SeqNum alone, so two reads of the same line compare equal even
		/// if their dates differ; GetHashCode hashes the same field to stay consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is SampleInfo && ((SampleInfo)obj).SeqNum == _seqNum;
		}

		public override int GetHashCode()
		{
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Returns the first matching row for the invoice, or the given line of it, or null when
		/// there is none or the query throws. Row order is not specified, so without a line number
		/// on a multi-line quote this is not tied to any particular line.
		/// </summary>
		public static SampleInfo Get(string invoiceNumber, int? lineNumber = null)
		{
			SampleInfo rtn = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					// Filters on the invoice number. The line filter is appended only when a line
					// number is given, and both values are passed as parameters rather than as
					// text.
					sqlCommand.CommandText = BASE_QUERY + "L.[Inv_Num]=@InvNum ";
					sqlCommand.Parameters.AddWithValue("@InvNum", invoiceNumber);
					if (lineNumber.HasValue)
					{
						sqlCommand.CommandText += "AND L.[Line_Num]=@LineNum ";
						sqlCommand.Parameters.AddWithValue("@LineNum", lineNumber.Value);
					}
					using (SqlDataReader results = sqlCommand.ExecuteReader())
					{
						if (results.Read())
						{
							rtn = new SampleInfo(results);
						}
					}
				}
			}
			catch (Exception)
			{
				rtn = null;
			}
			return rtn;
		}

		public static List<SampleInfo> Query(QueryParameters queryParameters)
		{
			List<SampleInfo> rtn = new List<SampleInfo>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Lists only lines flagged as taken and having a due date, whether or not they
					// have been returned.
					cmd.CommandText = BASE_QUERY + "L.[PBSeqNum]=1 AND L.[InstallDate]!='' ";
					// queryParameters adds its own conditions against Q.[FindCol] with @Find
					// parameter names, so this call must sit after the base filter and before the
					// ORDER BY.
					queryParameters.AddParametersToSql(cmd, "Q.[FindCol]", "@Find", true);
					cmd.CommandText += " ORDER BY L.[Line_Num] ASC";
					SqlHelper.DumpSqlCommand(cmd, false);
					using (SqlDataReader results = cmd.ExecuteReader())
					{
						while (results.Read())
						{
							rtn.Add(new SampleInfo(results));
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure, even one after some rows were read, yields an empty list rather
				// than a partial one.
				rtn = new List<SampleInfo>();
			}

			return rtn;
		}

		public static SampleInfo CheckoutSample(LockEntry lockInfo, string invoiceNumber, int lineNumber, int days, double deposit)
		{
			SampleInfo rtn = null;
			bool localLock = false;
			try
			{
				// A day count of zero or less falls back to two, so days 0 or -3 both give a due
				// date two days from today.
				if (days <= 0)
					days = 2;
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//Do we need to get a lock?
					if (lockInfo == null)
					{
						// A caller without a lock gets one on the quote here. If another holder
						// owns it, lockInfo stays null, the update is skipped and the method
						// returns null. localLock marks that this method must do the release.
						LockResults results = DbLogon.RecordLocking.Lock(LockType.Quote, invoiceNumber);
						if (results.OwnLock)
							lockInfo = results.LockEntry;
						localLock = true;
					}
					if (lockInfo != null)
					{
						// The guard matches only a line that was never checked out (flag 0 and all
						// three dates empty), so a second checkout of the same line updates
						// nothing and returns null.
						cmd.CommandText = "UPDATE [dbo].[EstLine] SET " +
							"[PBSeqNum]=1,[CutDate]=@DateOut,[InstallDate]=@DateBack,[Commission_Perc]=@Deposit " +
							"WHERE [Inv_Num]=@InvNum AND [Line_Num]=@Linenum AND [PBSeqNum]=0 AND [InstallDate]=''" +
							" AND [CutDate]=''AND [InstallDate]='' AND [JobCostDate]=''";
						cmd.Parameters.AddWithValue("@DateOut", Types.Date.Now.ToString());
						// The due date is today plus the days asked for.
						cmd.Parameters.AddWithValue("@DateBack", Types.Date.Now.AddDays(days).ToString());
						cmd.Parameters.AddWithValue("@Deposit", deposit);
						cmd.Parameters.AddWithValue("@InvNum", invoiceNumber);
						cmd.Parameters.AddWithValue("@Linenum", lineNumber);
						// The line is re-read with Get only after SqlHelper.ExecuteUpdate reports
						// success, so the result shows the stored values.
						if (SqlHelper.ExecuteUpdate(cmd))
						{
							rtn = Get(invoiceNumber, lineNumber);
						}
						//do we have to release our local lock.
						if (localLock)
						{
							// A lock passed in by the caller is left for the caller to release.
							DbLogon.RecordLocking.UnLock(lockInfo, null);
						}
					}
				}
			}
			catch (Exception)
			{
				rtn = null;
			}
			return rtn;
		}

		public static bool ReturnSample(LockEntry lockInfo, string invoiceNumber, List<int> lineNumbers, Types.Date returnDate)
		{
			bool rtn = false;
			bool localLock = false;
			// A null or empty line list returns false without locking or touching the database.
			if (lineNumbers != null && lineNumbers.Count > 0)
			{
				// A missing return date, or one equal to Date.MinZenlavoDate, is replaced by
				// today.
				if (returnDate is null || returnDate == Types.Date.MinZenlavoDate)
					returnDate = Types.Date.Now;
				// A lock is taken only when none is given and an invoice number exists. As in
				// CheckoutSample, not owning it leaves lockInfo null and skips the update.
				if (lockInfo == null && invoiceNumber != null)
				{
					//Get our local lock
					LockResults locked = DbLogon.RecordLocking.Lock(LockType.Quote, invoiceNumber);
					if (locked.OwnLock)
						lockInfo = locked.LockEntry;
					localLock = true;
				}
				try
				{
					using (SqlCommand cmd = DbLogon.SqlCommand)
					{
						if (lockInfo != null)
						{
							//will leave the checkout ones set as they are.
							cmd.CommandText = "UPDATE [dbo].[EstLine] SET " +
								"[JobCostDate]=@Date " +
								"WHERE [Inv_Num]=@InvNum AND [Line_Num] IN @Linenum AND [PBSeqNum]=1" +
								" AND [CutDate]!='' AND [InstallDate]!='' AND [JobCostDate]=''";
							// Only lines still out (flag 1, checkout and due dates set, no return
							// date) receive the date. SqlHelper.InlineAddCommaDelimitedList fills
							// the @Linenum list from lineNumbers, and the result covers the whole
							// batch.
							cmd.Parameters.AddWithValue("@Date", returnDate.ToString());
							cmd.Parameters.AddWithValue("@InvNum", invoiceNumber);
							SqlHelper.InlineAddCommaDelimitedList(cmd, "@Linenum", lineNumbers);
							rtn = SqlHelper.ExecuteUpdate(cmd);
							if (localLock)
							{
								DbLogon.RecordLocking.UnLock(lockInfo, null);
							}
						}
					}
				}
				catch (Exception)
				{
					rtn = false;
				}
			}
			return rtn;
		}
	}
}
