/*
 * Records customer pickups against an order. CustomerPickup wraps one pickup header and its detail
 * lines. Pickup applies the collected quantities: it saves cut-down lines, stamps the header and,
 * when some lines are only partly collected, saves a follow-up header whose details carry the
 * remainders. The outcome is reported per line number through a CustomerPickupResponse. The static
 * GetOpen and ListHistory methods build one CustomerPickup per header they receive, loading that
 * header's details at construction. Delete and Save are refused, so saving in this class happens
 * inside Pickup and DeleteLine.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Pickup
{
	/// <summary>
	/// Outcome of one Pickup call. Each tuple holds, in order, the recorded quantity, whether the
	/// line was satisfied, and the pickup detail SeqNum.
	/// </summary>
	public class CustomerPickupResponse
	{
		//Constructor
		internal CustomerPickupResponse(string invoiceNumber)
		{
			SeqNum = 0;

			OrderNumber = invoiceNumber;
			Lines = new Dictionary<int, Tuple<double, bool, int>>();
		}

		public int SeqNum { get; internal set; }

		//Properties
		public string OrderNumber { get; private set; }
		public Dictionary<int, Tuple<double, bool, int>> Lines { get; private set; }

		/// <summary>
		/// True when any line carries a negative quantity; an empty Lines gives false.
		/// </summary>
		public bool IsError
		{
			get
			{
				bool isError = false;
				foreach (KeyValuePair<int, Tuple<double, bool, int>> line in Lines)
					if (line.Value.Item1 < 0)
						isError = true;
				return isError;
			}
		}

		/// <summary>
		/// Needs no error and every line flagged satisfied. An empty Lines therefore counts as
		/// satisfied, while one negative quantity makes it false even if every flag is true.
		/// </summary>
		public bool IsSatisfied
		{
			get
			{
				bool isSatisfied = true;
				if (!IsError)
				{
					foreach (KeyValuePair<int, Tuple<double, bool, int>> line in Lines)
						if (!line.Value.Item2)
							isSatisfied = false;
				}
				else
					isSatisfied = false;
				return isSatisfied;
			}
		}

		//Public Methods
		public void AddPickup(int line, int pickupLineSeqNum, double quantity, bool satisfied)
		{
			// A repeated line number replaces the earlier entry, so the last report for a line
			// wins.
			if (Lines.ContainsKey(line))
				Lines[line] = new Tuple<double, bool, int>(quantity, satisfied, pickupLineSeqNum);
			else
				Lines.Add(line, new Tuple<double, bool, int>(quantity, satisfied, pickupLineSeqNum));
		}

		/// <summary>
		/// A null detail is ignored. Otherwise the detail's Qty at call time is what gets recorded.
		/// </summary>
		public void AddPickup(CustomerPickUpDetail pickupDetail, bool satisfied)
		{
			if (pickupDetail != null)
				AddPickup(pickupDetail.Line_Num, pickupDetail.SeqNum, pickupDetail.Qty, satisfied);
		}

		public override string ToString() { return OrderNumber; }
	}

	public class CustomerPickup : AbstractCompositeModel
	{
		#region Constructor

		private CustomerPickup()
		{
			InvoiceNumber = "";

			Header = null;
			Lines = new List<CustomerPickUpDetail>();
		}

		private CustomerPickup(string invoiceNumber, CustomerPickUpHeader header)
			: this()
		{
			InvoiceNumber = invoiceNumber;
			Header = header;
			Lines = CustomerPickUpDetail.GetForHeader(Header.SeqNum);
		}

		#endregion

		#region Properties

		public string InvoiceNumber { get; private set; }

		public CustomerPickUpHeader Header { get; private set; }
		public List<CustomerPickUpDetail> Lines { get; private set; }

		#endregion

		#region AbstractCompositeModel Overridden Properties

		public override string DefaultFriendlyName { get { return "Pickup"; } }

		public override string DefaultFriendlyIdentity
		{
			get
			{
				string id = "";
				if (InvoiceNumber != null)
					id = InvoiceNumber.ToString();
				return id;
			}
		}

		public override bool ExistsInDatabase
		{
			get
			{
				if (Header != null && Header.ExistsInDatabase)
					return true;
				else
					return false;
			}
		}

		public override bool IsInsert
		{
			get
			{
				if (Header != null && Header.IsInsert)
					return true;
				else
					return false;
			}
		}

		#endregion

		#region AbstractCompositeModel Overridden Methods

		/// <summary>
		/// Returns a "Not allowed" result without touching the database; Save below does the same.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, false, this);
			response.AddResult("Delete", "Not allowed");
			return response;
		}

		/// <summary>
		/// The &amp;= operator does not short-circuit, so every line is refreshed even after an
		/// earlier failure; the result is true only if all refreshes succeeded.
		/// </summary>
		public override bool Refresh()
		{
			bool success = true;

			success &= Header.Refresh();
			foreach (CustomerPickUpDetail line in Lines)
				success &= line.Refresh();

			return success;
		}

		public override OperationResponseList Save(bool skipValidation)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, this);
			response.AddResult("Save", "Not allowed");
			return response;
		}

		#endregion

		#region Public Operational Methods

		//Called by PickupViewModel
		public CustomerPickupResponse Pickup(Dictionary<int, double> lineQuantity, string pickupName, DateTime? pickupDateTime = null)
		{
			//SeqNumber - zero is error condition
			var liveResponse = new CustomerPickupResponse(InvoiceNumber);

			List<CustomerPickUpDetail> newLinesNew = new List<CustomerPickUpDetail>();

			bool isThereAtLeastOnePickup = false;

			// Collects the line numbers the caller left out. The caller's own lineQuantity
			// dictionary then gains a zero entry for each of them.
			List<int> initLines = new List<int>();
			foreach (CustomerPickUpDetail line in Lines)
				initLines.Add(line.Line_Num);

			// Removed initline numbers from lineQuantity lines.
			foreach (KeyValuePair<int, double> keyValPair in lineQuantity)
				initLines.Remove(keyValPair.Key);

			// What remains in initial line numbers should be zero in lineQuantity. 06/25/2024: this is because we can delivery partially. 
			//		Defaulted to zero for condition that pickup qty is greater than qty ordered.
			foreach (int lineNum in initLines)
				lineQuantity.Add(lineNum, 0.0);

			// Each pickup is matched to the details with the same line number; keys that match no
			// line are skipped. When WillQuantitySatisfy rejects the quantity, the line is cut
			// down. For example, with Qty 10 and 4 picked up, a copy holding 6 is set aside for
			// the follow-up header, and the line is saved with 4 and reported unsatisfied.
			// Otherwise the line is reported satisfied with its Qty unchanged and is not saved
			// here.
			foreach (KeyValuePair<int, double> pickup in lineQuantity)
				foreach (CustomerPickUpDetail line in Lines)
					if (line.Line_Num == pickup.Key)
					{
						// Because omitted lines were padded in, this is set whenever Lines is
						// non-empty. With no lines nothing is saved and the response SeqNum stays
						// zero.
						isThereAtLeastOnePickup = true;
						if (!line.WillQuantitySatisfy(pickup.Value))
						{
							CustomerPickUpDetail newLine = new CustomerPickUpDetail(line, true);
							newLine.Qty -= pickup.Value;
							newLinesNew.Add(newLine);
							line.Qty = pickup.Value;
							line.Save(false);
							liveResponse.AddPickup(line, false);
						}
						else
							liveResponse.AddPickup(line, true);
					}

			if (isThereAtLeastOnePickup)
			{
				//Replace Header
				Date pickupDate = Date.Now;
				Time pickupTime = Time.Now;
				// A supplied time replaces the current date and time; the time is stored as
				// centiseconds.
				if (pickupDateTime != null)
				{
					pickupDate = new Date(pickupDateTime.Value);
					pickupTime = new Time(pickupDateTime.Value);
				}

				Header.PickupName = pickupName;
				Header.PickUpDate = pickupDate;
				Header.PickupTime = pickupTime.ToCentiseconds();
				Header.Save(false);

				liveResponse.SeqNum = Header.SeqNum;

				if (newLinesNew.Count > 0)
				{
					// The follow-up header starts as a copy of the stamped one, with its SeqNum
					// and pickup fields reset before Save. The SeqNum it holds after Save is what
					// the new details are attached to.
					CustomerPickUpHeader newHeader = new CustomerPickUpHeader(Header, true);
					newHeader.SeqNum = 0;
					newHeader.PickupName = "";
					newHeader.PickUpDate = null;
					newHeader.PickupTime = 0;
					newHeader.Save(false);

					List<CustomerPickUpDetail> lc = new List<CustomerPickUpDetail>();

					bool InsertedDetail;

					// Builds one detail per original line, in Lines order: the remainder copy
					// where the line was partly collected, otherwise a copy with zero quantity.
					foreach (CustomerPickUpDetail line in Lines)
					{
						InsertedDetail = false;
						foreach (CustomerPickUpDetail la in newLinesNew)
						{
							if (line.Line_Num == la.Line_Num)
							{
								lc.Add(la);
								InsertedDetail = true;
								break;
							}
						}

						if (InsertedDetail == false)
						{
							CustomerPickUpDetail newLine = new CustomerPickUpDetail(line, true);
							newLine.Qty = 0;
							lc.Add(newLine);
						}
					}

					foreach (CustomerPickUpDetail line in lc)
					{
						line.PickupHeaderSeqNum = newHeader.SeqNum;
						line.Save(false);
					}
				}
			}

			return liveResponse;
		}

		#endregion

		public bool HasLine(int lineNumber)
		{
			return Lines.Exists(line => line.Line_Num == lineNumber);
		}

		/// <summary>
		/// Deletes the pickup detail of that order line and drops it from Lines once deleted.
		/// </summary>
		public OperationResponseList DeleteLine(int lineNumber)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, false, this);
			// FindAll iterates a separate list, so removing from Lines inside the loop is allowed.
			// A detail whose Delete reports an error stays in Lines, and every result is merged
			// into the one response.
			foreach (CustomerPickUpDetail line in Lines.FindAll(l => l.Line_Num == lineNumber))
			{
				OperationResponseList lineResponse = line.Delete(false);
				response.AddResults(lineResponse);
				if (!lineResponse.IsError)
				{
					Lines.Remove(line);
				}
			}
			return response;
		}

		#region Public Overridden Methods

		public override string ToString() { return InvoiceNumber; }

		#endregion

		#region Public Static Methods

		//Called by PickupAvailable
		public static List<CustomerPickup> GetOpen(string invoiceNumber)
		{
			List<CustomerPickup> customerPickup = new List<CustomerPickup>();

			foreach (CustomerPickUpHeader header in CustomerPickUpHeader.GetOpen(invoiceNumber))
				customerPickup.Add(new CustomerPickup(invoiceNumber, header));

			return customerPickup;
		}

		//Called by PickupAvailable
		public static List<CustomerPickup> GetOpen()
		{
			List<CustomerPickup> customerPickup = new List<CustomerPickup>();

			using (System.Data.SqlClient.SqlCommand Command = Database.DbLogon.SqlCommand)
			{
				Command.CommandText =
					"SELECT [Inv_Num]" +
					" FROM [dbo].[Header] WITH(NOLOCK)" +
					" WHERE [SeqNum]=@SeqNum";
				Command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SeqNum", System.Data.SqlDbType.Int));
				string invoiceNumber = "";
				// One command is reused for every open header, changing only the parameter value,
				// to look up each header's invoice number by its HeaderSeqNum.
				foreach (CustomerPickUpHeader header in CustomerPickUpHeader.GetOpen())
				{
					Command.Parameters["@SeqNum"].Value = header.HeaderSeqNum;
					invoiceNumber = SqlHelper.ExecuteScalar<string>(Command, "");
					customerPickup.Add(new CustomerPickup(invoiceNumber, header));
				}
			}

			return customerPickup;
		}

		//Called by PickupAvailable
		public static List<CustomerPickup> ListHistory(string invoiceNumber)
		{
			List<CustomerPickup> customerPickup = new List<CustomerPickup>();
			foreach (CustomerPickUpHeader header in CustomerPickUpHeader.ListHistory(invoiceNumber))
				customerPickup.Add(new CustomerPickup(invoiceNumber, header));
			return customerPickup;
		}

		#endregion
	}
}
