/*
 * Applies one bulk edit to estimate header rows in the JeHdrWin table, or only previews the SQL
 * for it. The constructor copies a Clarion-side parameter object into the edit values and into a
 * BidProRangeEditFind filter. EditEstimates builds an UPDATE for the chosen header field and binds
 * the matching parameters through AssignUpdateVariables. It then lets the filter add its
 * conditions, runs the command and records the edit in the audit log. PreviewSQL uses the same
 * filter to show the SELECT of matching SeqNum values without changing data.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find.BidPro
{
	public class BidProRangeEditEstimates
	{
		#region Properties
		/// <summary>
		/// Picks which header column group is rewritten. It drives the UPDATE text, the bound
		/// parameters and the OnlyFor column mapping, so all three switches must keep the same
		/// cases.
		/// </summary>
		public Zenlavo.Model.Flags.BidProRangeEditHeader FieldToChange { get; set; }
		public BidProRangeEditFind FindFilter { get; set; }
		/// <summary>
		/// When true, the edit is limited to rows whose mapped column equals OriginalString; the
		/// constructor copies this flag into FindFilter.
		/// </summary>
		public bool OnlyFor { get; set; }
		/// <summary>
		/// When true, EditEstimates returns the dumped SELECT text instead of executing the UPDATE.
		/// </summary>
		public bool IsPreview { get; set; }

		public string Name { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string ZIP { get; set; }
		/// <summary>
		/// A non-zero value means the name, address and phone values are read from that stored
		/// Customer record rather than from the string properties below. Zero means the typed
		/// strings are used.
		/// </summary>
		public int CustomerSeqNum { get; set; }
		public string Telephone1 { get; set; }
		public string Telephone2 { get; set; }

		public string OriginalString { get; set; }
		public string NewString { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Starts every string as empty rather than null, so the ToUpper calls in
		/// AssignUpdateVariables do not fail on a default instance. It also sets FieldToChange to
		/// Unknown, which produces an empty UPDATE.
		/// </summary>
		public BidProRangeEditEstimates()
		{
			FindFilter = new BidProRangeEditFind();
			this.FieldToChange = Model.Flags.BidProRangeEditHeader.Unknown;
			OnlyFor = false;
			IsPreview = false;
			Name = string.Empty;
			Address1 = string.Empty;
			Address2 = string.Empty;
			City = string.Empty;
			State = string.Empty;
			ZIP = string.Empty;
			CustomerSeqNum = 0;
			Telephone1 = string.Empty;
			Telephone2 = string.Empty;
			OriginalString = string.Empty;
			NewString = string.Empty;
		}

		/// <summary>
		/// Maps the positional NEWSTRING1..8 slots to named fields. NEWSTRING1 feeds both Name and
		/// NewString, so the same text is the new customer, project or overage name and the new
		/// value for single-column edits.
		/// </summary>
		public BidProRangeEditEstimates(Zenlavo.BusinessLogic.BidPro.RangeEditFromClarion inParams) : this()
		{
			FieldToChange = inParams.EditHeaderType;
			OnlyFor = inParams.ONLYFOR;
			IsPreview = inParams.ISPREVIEW;
			Name = inParams.NEWSTRING1;
			Address1 = inParams.NEWSTRING2;
			Address2 = inParams.NEWSTRING3;
			City = inParams.NEWSTRING4;
			State = inParams.NEWSTRING5;
			ZIP = inParams.NEWSTRING6;
			CustomerSeqNum = inParams.NEWCUSTOMERSEQNUM;
			Telephone1 = inParams.NEWSTRING7;
			Telephone2 = inParams.NEWSTRING8;
			OriginalString = inParams.ORIGINALSTRING1;
			NewString = inParams.NEWSTRING1;

			FindFilter.EstimateNumbers = inParams.ESTIMATENUMBER;
			FindFilter.Customers = inParams.CUSTOMERNAME;
			FindFilter.Project = inParams.PROJECTNAME;
			FindFilter.Model = inParams.MODEL;
			FindFilter.Stores = inParams.STORES;
			FindFilter.EstimateDate = new ValueRange<Model.Types.Date>(inParams.EstimateBeginDate, inParams.EstimateEndDate);
			FindFilter.OnlyFor = inParams.ONLYFOR;

			// For OnlyFor edits, the filter receives the original value and the qualified column
			// it must match. For example, JobPhone with ORIGINALSTRING1 "555" gives
			// OnlyForFieldName "[JeHdrWin].[SuperPhone]" and OnlyForFieldString "555".
			if (FindFilter.OnlyFor == true)
			{
				FindFilter.OnlyForFieldString = this.OriginalString;

				switch (this.FieldToChange)
				{
					// The multi-column groups set no OnlyForFieldName here, so the filter keeps
					// whatever column name it already had.
					case BidProRangeEditHeader.Customer:
					case BidProRangeEditHeader.CustomerType:
					case BidProRangeEditHeader.Project:
					case BidProRangeEditHeader.Overage:
						break;
					case BidProRangeEditHeader.JobName:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[JobSuper]";
						break;
					case BidProRangeEditHeader.JobPhone:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[SuperPhone]";
						break;
					case BidProRangeEditHeader.JobNumber:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[JobNumber]";
						break;
					case BidProRangeEditHeader.Model:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[Model]";
						break;
					case BidProRangeEditHeader.Salesperson1:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[SalesPer1]";
						break;
					case BidProRangeEditHeader.Salesperson2:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[SalesPer2]";
						break;
					case BidProRangeEditHeader.CustomerTelephone1:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[Telephone]";
						break;
					case BidProRangeEditHeader.CustomerTelephone2:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[CustTelephone2]";
						break;
					case BidProRangeEditHeader.UserDefindedHeaderLabel1:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[User1]";
						break;
					case BidProRangeEditHeader.UserDefindedHeaderLabel2:
						FindFilter.OnlyForFieldName = "[JeHdrWin].[User2]";
						break;
				}
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// The command text is set first and the parameters bound second, before
		/// FindFilter.BuildFilter runs on the same command. In preview mode, the customer or
		/// project parameters are still bound even though the SELECT does not use them.
		/// </summary>
		public string EditEstimates()
		{
			string result = "";
			String qryString = "Select Distinct([JeHdrWin].[SeqNum]) FROM JeHdrWin with (NoLock)  ";
			string updtStatement = BuildUpdateStatement(this.FieldToChange, this.CustomerSeqNum);

			// The command from DbLogon is disposed when this block ends. Both the preview dump and
			// the execution must happen inside it.
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				FindFilter.SqlCommand = cmd;
				if (IsPreview == true)
				{
					FindFilter.SqlCommand.CommandText = qryString;
				}
				else
				{
					FindFilter.SqlCommand.CommandText = updtStatement;
				}
				AssignUpdateVariables();
				FindFilter.BuildFilter(false);


				if (IsPreview == true)
				{
					result = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, showParams: true);
				}
				else
				{
					// The command is dumped before execution, but the dump's return value is
					// discarded; the caller gets only a status message.
					SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, showParams: true);
					// Any positive affected-row count reports success. Zero rows, for example when
					// the filter matches nothing, gives the "No records were updated" message.
					if (FindFilter.SqlCommand.ExecuteNonQuery() > 0)
					{
						result = "Edits were successfully applied.";
					}
					else
					{
						result = "No records were updated";
					}

					// The audit entry is written after execution whether or not any rows changed,
					// and receives this whole object with its filter and new values.
					PostToAuditLog(this);
				}
			}
			return result;
		}

		/// <summary>
		/// BuildFilter runs first, and the "Select Distinct(SeqNum) FROM JeHdrWin" prefix is placed
		/// in front of whatever text it left in CommandText. The resulting statement is returned as
		/// a dump with parameter values and is never executed.
		/// </summary>
		public string PreviewSQL()
		{
			string result = "";
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				this.FindFilter.SqlCommand = cmd;
				this.FindFilter.BuildFilter(false);

				FindFilter.SqlCommand.CommandText = SqlSelectSeqnum + " FROM JeHdrWin with (NoLock) " +
				                                    FindFilter.SqlCommand.CommandText;
				result = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, showParams: true);
			}
			return result;
		}

		private void PostToAuditLog(BidProRangeEditEstimates bidProRangeEditEstimates)
		{
			JERangeEditAuditLog.SaveEstimateRangeEdit(bidProRangeEditEstimates);
		}


		/// <summary>
		/// Builds an inline equality test with single quotes doubled and null treated as empty. For
		/// example, field "X" and value "O'Neil" give " X = 'O''Neil' ".
		/// </summary>
		private static string BuildForOnly(string field, string value)
		{
			return " " + field + " = '" + (value ?? string.Empty).Replace("'", "''") + "' ";
		}


		/// <summary>
		/// Joins conditions with " and " and adds no WHERE keyword. For example, "" plus "a=1"
		/// gives "a=1", and "a=1" plus "b=2" gives "a=1 and b=2".
		/// </summary>
		private static string AdditionalWhereClause(string Current, string Additional)
		{
			if (Current.Length == 0)
			{
				Current = Additional;
			}
			else
			{
				Current += (" and " + Additional);
			}

			return Current;
		}

		/// <summary>
		/// Adds a condition to a full WHERE clause. The placeholder "Where 1=0" is treated like an
		/// empty clause and replaced, so "Where 1=0" plus "x=1" gives "Where x=1". An empty
		/// Additional returns Current unchanged.
		/// </summary>
		private static string CombineWhereClause(string Current, string Additional)
		{
			string result = "";
			if (Additional.Length == 0)
			{
				result = Current;
			}

			if (Additional.Length > 0)
			{
				if (Current.Length == 0 || Current == "Where 1=0")
				{
					result = "Where " + Additional;
				}
				else
				{
					result = Current + " and " + Additional;
				}
			}
			return result;
		}

		/// <summary>
		/// Parameter names here must match the placeholders in BuildUpdateStatement for the same
		/// FieldToChange. Every value is upper-cased before binding, so edited columns are stored
		/// in upper case.
		/// </summary>
		private void AssignUpdateVariables()
		{
			switch (FieldToChange)
			{
				case BidProRangeEditHeader.Customer:
					// @CSN is bound only on this branch. This pairs with the Cust_SeqNumber clause
					// that BuildUpdateStatement appends only when customerSeqNum is non-zero.
					if (CustomerSeqNum != 0)
					{
						Customer customer = Customer.Get(CustomerSeqNum);

						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CN", customer.Cust_Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CA1", customer.Cust_Addr1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CA2", customer.Cust_Addr2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CC", customer.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CS", customer.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CZ", customer.Zip.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CT", customer.Telephone1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CT2", customer.Telephone2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CSN", this.CustomerSeqNum);
					}
					else
					{
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CN", this.Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CA1", this.Address1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CA2", this.Address2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CC", this.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CS", this.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CZ", this.ZIP.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CT", this.Telephone1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@CT2", this.Telephone2.ToUpper());
					}
					break;
				case BidProRangeEditHeader.Project:
					if (this.CustomerSeqNum != 0)
					{
						Customer customer = Customer.Get(this.CustomerSeqNum);
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PN", customer.Cust_Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PA1", customer.Cust_Addr1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PA2", customer.Cust_Addr2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PC", customer.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PS", customer.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PZ", customer.Zip.ToUpper());
						// Project edits take only the first telephone, which the UPDATE writes
						// into SuperPhone.
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PT", customer.Telephone1.ToUpper());
					}
					else
					{
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PN", this.Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PA1", this.Address1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PA2", this.Address2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PC", this.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PS", this.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PZ", this.ZIP.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@PT", this.Telephone1.ToUpper());
					}
					break;

				// Overage edits bind name and address only; no telephone parameter exists for this
				// group.
				case BidProRangeEditHeader.Overage:
					if (this.CustomerSeqNum != 0)
					{
						Customer customer = Customer.Get(this.CustomerSeqNum);
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@ON", customer.Cust_Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OA1", customer.Cust_Addr1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OA2", customer.Cust_Addr2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OC", customer.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OS", customer.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OZ", customer.Zip.ToUpper());
					}
					else
					{
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@ON", this.Name.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OA1", this.Address1.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OA2", this.Address2.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OC", this.City.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OS", this.State.ToUpper());
						SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@OZ", this.ZIP.ToUpper());
					}
					break;
				case BidProRangeEditHeader.JobName:
				case BidProRangeEditHeader.JobPhone:
				case BidProRangeEditHeader.JobNumber:
				case BidProRangeEditHeader.Model:
				case BidProRangeEditHeader.Salesperson1:
				case BidProRangeEditHeader.Salesperson2:
				case BidProRangeEditHeader.CustomerTelephone1:
				case BidProRangeEditHeader.CustomerTelephone2:
				case BidProRangeEditHeader.UserDefindedHeaderLabel1:
				case BidProRangeEditHeader.UserDefindedHeaderLabel2:
					// Each single-column edit shares the one @NewString parameter, because each of
					// their UPDATEs sets exactly one column to it.
					SqlHelper.AddWithValue(this.FindFilter.SqlCommand, "@NewString", this.NewString.ToUpper());
					break;
				case BidProRangeEditHeader.CustomerType:
					break;
				case BidProRangeEditHeader.Unknown:
					break;
			}
		}
		/// <summary>
		/// Returns only the SET part of the statement with a trailing space, so filter text can
		/// follow it. CustomerType and Unknown fall through with an empty string.
		/// </summary>
		private string BuildUpdateStatement(BidProRangeEditHeader fieldToChange, int customerSeqNum)
		{
			string result = "";
			switch (fieldToChange)
			{
				case BidProRangeEditHeader.Customer:
					// The customer group rewrites eight columns at once. The optional
					// Cust_SeqNumber assignment is appended after the telephone columns.
					result = "Update dbo.JeHdrWin Set [CustName] = @CN, CustAddr1 = @CA1, CustAddr2 = @CA2, CustCity = @CC, CustState = @CS, CustZip = @CZ, Telephone = @CT, CustTelephone2 = @CT2 ";
					if (customerSeqNum != 0)
					{
						result += ", Cust_SeqNumber = @CSN ";
					}
					break;
				case BidProRangeEditHeader.Project:
					result = "Update dbo.JeHdrWin Set [ProjName] = @PN, ProjAddr1 = @PA1, ProjAddr2 = @PA2, ProjCity = @PC, ProjST = @PS, ProjZip = @PZ, SuperPhone = @PT ";
					break;

				case BidProRangeEditHeader.Overage:
					result = "Update dbo.JeHdrWin Set [OverageName] = @ON, OverageAddr1 = @OA1, OverageAddr2 = @OA2, OverageCity = @OC, OverageState = @OS, OverageZip = @OZ ";
					break;

				case BidProRangeEditHeader.JobName:
					result = "Update dbo.JeHdrWin Set [JobSuper] = @NewString ";
					break;

				case BidProRangeEditHeader.JobPhone:
					result = "Update dbo.JeHdrWin Set [SuperPhone] = @NewString ";
					break;

				case BidProRangeEditHeader.JobNumber:
					result = "Update dbo.JeHdrWin Set [JobNumber] = @NewString ";
					break;

				case BidProRangeEditHeader.Model:
					result = "Update dbo.JeHdrWin Set [Model] = @NewString ";
					break;

				case BidProRangeEditHeader.Salesperson1:
					result = "Update dbo.JeHdrWin Set [SalesPer1] = @NewString ";
					break;

				case BidProRangeEditHeader.Salesperson2:
					result = "Update dbo.JeHdrWin Set [SalesPer2] = @NewString ";
					break;

				case BidProRangeEditHeader.CustomerTelephone1:
					result = "Update dbo.JeHdrWin Set [Telephone] = @NewString ";
					break;

				case BidProRangeEditHeader.CustomerTelephone2:
					result = "Update dbo.JeHdrWin Set [CustTelephone2] = @NewString ";
					break;

				case BidProRangeEditHeader.UserDefindedHeaderLabel1:
					result = "Update dbo.JeHdrWin Set [User1] = @NewString ";
					break;

				case BidProRangeEditHeader.UserDefindedHeaderLabel2:
					result = "Update dbo.JeHdrWin Set [User2] = @NewString ";
					break;

				case BidProRangeEditHeader.CustomerType:

					break;
				case BidProRangeEditHeader.Unknown:
					break;
			}
			return result;
		}
		#endregion

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);
		/// <summary>
		/// Holds the same SELECT text that EditEstimates writes inline, but without the FROM part.
		/// PreviewSQL supplies that part itself.
		/// </summary>
		static string SqlSelectSeqnum = "Select Distinct([JeHdrWin].[SeqNum]) ";
	}
}
