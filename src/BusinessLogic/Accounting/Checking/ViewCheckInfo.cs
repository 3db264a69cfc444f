/*
 * Builds view models for one banking register row and for voiding checks. GetCheckInfo works by
 * transaction type: a check or online payment becomes one entry per remittance of the looked-up
 * check. A bank charge or deposit becomes a single entry built from journal lines that
 * GetAPDetails reads. GetTransferInfo reads a transfer's journal lines, using two account numbers
 * parsed from the row's payee text. VoidCheckParameters carries a void request, and its JSON model
 * converts to and from it.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;
using Zenlavo.Resolvers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
	/// <summary>
	/// One line of the check detail view, with a caption, a rounded amount and the payable details
	/// behind it.
	/// </summary>
	[JsonObject]
    public class ViewCheckInfo
    {
		[JsonProperty]
		public String DisplayString { get; set; }
		[JsonProperty]
		public Double Amount { get; set; }
		[JsonProperty]
		public Int32 PayableSeqNum { get; set; }
		[JsonProperty]
		public String Supplier { get; set; }
		[JsonProperty]
		public List<PayableDetailJsonModel> PayableDetails { get; set; }

		/// <summary>
		/// Starts with an empty details list, so callers can add to it without a null check.
		/// </summary>
		[JsonConstructor]
		public ViewCheckInfo()
		{
			this.DisplayString = String.Empty;
			this.Amount = 0.00;
			this.PayableSeqNum = 0;
			this.Supplier = "";
			this.PayableDetails = new List<PayableDetailJsonModel>();
		}

		/// <summary>
		/// Reads the journal lines behind a bank charge or deposit for one checking account. Bank
		/// charges match Trans_Type "D" and everything else matches "C". Any exception is passed
		/// on to the caller, so a failure can be told apart from having no rows.
		/// </summary>
		public static List<APDetail> GetAPDetails(Int32 seqNum, CheckTransType checkTransType, String inCheckingAccountNumber)
		{
			var details = new List<APDetail>();
			try
			{
				// The using blocks dispose the command and reader even when a read throws.
				using (var sqlCommand = Database.DbLogon.SqlCommand)
				{
					sqlCommand.CommandText =
						" Select [Journal].[Act_Code], [Journal].[Sub_Act], [Journal].[Trans_Amt], [Journal].[Store_Loc], [Journal].[APDetailComment], [Journal].[GSTCodeSeqNum] " +
						"From dbo.Journal " +
						"WHERE [BC_Dep_SeqNum] = @BC_Dep_SeqNum " +
						" AND [Trans_Type] = @TransType " +
						"AND [BC_Dep_XFerChkAct] = @BC_Dep_XFerChkAct";

					SqlHelper.AddWithValue(sqlCommand, "@BC_Dep_SeqNum", seqNum);
					SqlHelper.AddWithValue(sqlCommand, "@TransType", checkTransType == CheckTransType.BankCharge ? "D" : "C");
					SqlHelper.AddWithValue(sqlCommand, "@BC_Dep_XFerChkAct", inCheckingAccountNumber);
					using (var reader = sqlCommand.ExecuteReader())
					{
						// Each row becomes one APDetail; no matching rows give an empty list.
						while (reader.Read())
						{
							var apd = new APDetail();

							// The typed getters need each column to hold its exact SQL type and no
							// NULL, or they throw.
							apd.Act = reader.GetString(0);
							// The column order in the SELECT must match these ordinal reads.
							apd.Sub = reader.GetInt16(1);
							apd.Amt = reader.GetDouble(2);
							apd.Store_Loc = reader.GetInt32(3);
							apd.APDetailComment = reader.GetString(4);
							apd.GSTCodeSeqNum = reader.GetInt32(5);
							details.Add(apd);
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

			return details;
		}

		/// <summary>
		///  This function gets the check info that consists of check info and payable details
		/// </summary>
		public static Tuple<OperationResponseList, List<ViewCheckInfo>> GetCheckInfo(
			string inCheckingAccountNumber,
			BankingDataRow inBankingDataRow)
		{
			var viewCheckInfos = new List<ViewCheckInfo>();
			var operationResponseList = new OperationResponseList(ModelOperation.Get, false, "");

			// Checks and online payments are looked up by check number, with the row's
			// OnlineAPSeqNum passed along.
			if (inBankingDataRow.TransactionType == CheckTransType.Check || inBankingDataRow.TransactionType == CheckTransType.PaidOnline)
			{
				Check check = Check.GetCheck(inCheckingAccountNumber, inBankingDataRow.CheckNumber, true, RemittancePaidSelectorFlag.All, inBankingDataRow.OnlineAPSeqNum);
				if (check != null)
				{
					foreach (var remittance in check.Remittances)
					{
						var vci = new ViewCheckInfo();
						vci.DisplayString = remittance.InvoiceNumber;
						vci.Amount = MathHelper.Round(remittance.InvoiceTotal, 2);
						vci.PayableSeqNum = remittance.APSeqNum;
						vci.Supplier = remittance.Supplier;
						vci.PayableDetails = new List<PayableDetailJsonModel>();
						foreach (PayableDetailJsonModel remitDetail in remittance.RemitDetails)
						{
							vci.PayableDetails.Add(remitDetail);
						}
						viewCheckInfos.Add(vci);
					}

					// All details are pooled so ResolveValues runs once over the whole check. The
					// pool holds the same objects as the entries, so values it sets on them show
					// through viewCheckInfos.
					var payableDetails = new List<PayableDetailJsonModel>();
					foreach (var vci in viewCheckInfos)
					{
						foreach (var payableDetail in vci.PayableDetails)
						{
							payableDetails.Add(payableDetail);
						}
					}
					PayableDetailJsonModel.ResolveValues(payableDetails);
				}
				else
				{
					// A missing check is reported in the response and leaves the list empty.
					operationResponseList.AddResult("Get Check Information", "Check not found.");
				}
			}

			// A transaction type outside these four and the two above returns an empty list with
			// no message.
			if (inBankingDataRow.TransactionType == CheckTransType.BankCharge || inBankingDataRow.TransactionType == CheckTransType.Deposit)
			{
				List<APDetail> apDetail = GetAPDetails(inBankingDataRow.SeqNum, inBankingDataRow.TransactionType, inCheckingAccountNumber);
				var vci = new ViewCheckInfo();

				vci.PayableDetails = new List<PayableDetailJsonModel>();
				// The store and account lookups are fetched once, before the loop, and every
				// detail shares them.
				var store = StoreResolver.GetStoresDct();
				var accountCode = AccountCodeResolver.GetAccountCodesDct(null);
				var subAccountCodeDct = AccountCodeResolver.GetSubAccountCodesDct(null);

				foreach (APDetail detail in apDetail)
				{
					vci.PayableDetails.Add(new PayableDetailJsonModel(new PayableDetail(detail, true, true), store, accountCode, subAccountCodeDct));
				}

				vci.DisplayString = inBankingDataRow.TransactionType == CheckTransType.BankCharge ? "Bank Charge" : "Deposit";
				vci.Amount = MathHelper.Round(inBankingDataRow.Amount, 2);

				PayableDetailJsonModel.ResolveValues(vci.PayableDetails);
				viewCheckInfos.Add(vci);
			}

			return new Tuple<OperationResponseList, List<ViewCheckInfo>>(operationResponseList, viewCheckInfos);
		}
	} // end of ViewCheckInfo class

	/// <summary>
	///  This class gets the transfer info that consists of transfer info JSON model
	/// </summary>
    [JsonObject]
	public class ViewTransferInfo
    {
		[JsonConstructor]
		public ViewTransferInfo()
		{
			AccountCode = String.Empty;
			AccountCodeCaption = String.Empty;
			StoreCaptionShort = String.Empty;
			Description = String.Empty;
			TransactionType = JournalTranactionType.Unknown;
			Amount = 0.00;
		}

		[JsonProperty]
		public String AccountCode { get; set; }
		[JsonProperty]
		public String AccountCodeCaption { get; set; }
		[JsonProperty]
		public String StoreCaptionShort { get; set; }
		[JsonProperty]
		public String StoreCaptionLong { get; set; }
		[JsonProperty]
		public String Description { get; set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), JournalTranactionType.Unknown)]
		public JournalTranactionType TransactionType { get; set; }
		[JsonProperty]
		public Double Amount { get; set; }

		/// <summary>
		///  This function gets the transfer info based on input parameter and BankingDataRow
		/// </summary>
		public static List<ViewTransferInfo> GetTransferInfo(string inCheckingAccountNumber, BankingDataRow inBankingDataRow)
		{
			var viewTransferInfos = new List<ViewTransferInfo>();

			using (var sqlCommand = Database.DbLogon.SqlCommand)
			{
				// Selects the lines of every batch holding the transfer, keeping only TRANSFER
				// descriptions that are tied to either account and name either account number.
				sqlCommand.CommandText = "Select [Journal].[Act_Code], [Journal].[Store_Loc], [Journal].[Description], [Journal].[Trans_Type], [Journal].[Trans_Amt] " +
										 "From dbo.Journal with (NOLOCK) " +
										 "Where [BatchNum] In (Select [Journal].[BatchNum] From dbo.Journal With (NOLOCK) Where [TransferSeqNum] = @P1) " +
										 "AND [Description] Like 'TRANSFER%' " +
										 "AND ([BC_Dep_XFerChkAct] = @P2 OR [BC_Dep_XFerChkAct] = @P3) " +
										 "AND ([Description] Like '%' + @P4 + '%' OR [Description] Like '%' + @P5 + '%')";

				SqlHelper.AddWithValue(sqlCommand, "@P1", inBankingDataRow.SeqNum);
				
				// The payee text is split into two account numbers. TRANSFER 1001 TO 2002 becomes
				// 1001 | 2002 after the replacements and splits into 1001 and 2002 once trimmed.
				// Payee must yield at least two parts, or reading the second one throws.
				var accountNumbers = inBankingDataRow.Payee.Replace("TRANSFER", "").Replace("TO", "|").Replace("FROM", "|").Replace("  ", "").Split('|');

				SqlHelper.AddWithValue(sqlCommand, "@P2", accountNumbers[0].Trim());
				SqlHelper.AddWithValue(sqlCommand, "@P3", accountNumbers[1].Trim());
				SqlHelper.AddWithValue(sqlCommand, "@P4", accountNumbers[0].Trim());
				SqlHelper.AddWithValue(sqlCommand, "@P5", accountNumbers[1].Trim());
				
				// The lookups are loaded once and used for every row.
				var store = StoreResolver.GetStoresDct();
				var accountCode = AccountCodeResolver.GetAccountCodesDct(null);

				using (var reader = sqlCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						var vci = new ViewTransferInfo();

						vci.AccountCode = reader.GetString(0);
						vci.AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode(vci.AccountCode, accountCode, false);
						// Each row's store number is resolved to both its short and long captions.
						vci.StoreCaptionShort = StoreResolver.ResolveDisplayStore(reader.GetInt32(1), store, false).StoreCaptionShort;
						vci.StoreCaptionLong = StoreResolver.ResolveDisplayStore(reader.GetInt32(1), store, false).StoreCaptionLong;
						vci.Description = reader.GetString(2);
						vci.TransactionType = reader.GetString(3).FromDatabaseValue();
						vci.Amount = MathHelper.Round(reader.GetDouble(4), 2);
						viewTransferInfos.Add(vci);
					}
				}
			}

			return viewTransferInfos;
		}
	} // end of ViewTransferInfo class

	/// <summary>
	///  This class designes to delimit input parameter 
	/// </summary>
	public class VoidCheckParameters
	{
		/// <summary>
		/// Private, so a caller must use the public constructor, which chains here for the
		/// defaults.
		/// </summary>
		private VoidCheckParameters()
		{
			CheckingAccount = null;
			StartingCheckNumber = 0;
			EndingCheckNumber = 0;
			ReissuePayable = false;
		}

		/// <summary>
		/// EndingCheckNumber stays null when the caller does not pass it.
		/// </summary>
		public VoidCheckParameters(CheckingAccount checkingAccount, Boolean reissuePayable, Int32 startingCheckNumber, Int32? endingCheckNumber = null)
			: this()
		{
			this.CheckingAccount = checkingAccount;
			this.StartingCheckNumber = startingCheckNumber;
			this.EndingCheckNumber = endingCheckNumber;
			this.ReissuePayable = reissuePayable;
		}

		public CheckingAccount CheckingAccount { get; set; }
		public Int32 StartingCheckNumber { get; set; }
		public Int32? EndingCheckNumber { get; set; }
		public Boolean ReissuePayable { get; set; }
	} // end of VoidCheckParameters class

	/// <summary>
	///  This class provides void check checking account JSON model
	/// </summary>
	[JsonObject]
	public class VoidCheckParametersJsonModel
	{
		/// <summary>
		/// Private, but the JsonConstructor attribute lets Json.NET use it when deserializing.
		/// </summary>
		[JsonConstructor]
		private VoidCheckParametersJsonModel()
		{
			CheckingAccount = null;
			StartingCheckNumber = 0;
			EndingCheckNumber = null;
			ReissuePayable = false;
		}

		/// <summary>
		/// A null argument leaves every field at the defaults above, including a null
		/// CheckingAccount.
		/// </summary>
		public VoidCheckParametersJsonModel(VoidCheckParameters voidCheckParameters)
			: this()
		{
			if (voidCheckParameters != null)
			{
				this.CheckingAccount = new Zenlavo.JsonModel.Composite.CheckingAccountJsonModel(voidCheckParameters.CheckingAccount);
				this.StartingCheckNumber = voidCheckParameters.StartingCheckNumber;
				this.EndingCheckNumber = voidCheckParameters.EndingCheckNumber;
				this.ReissuePayable = voidCheckParameters.ReissuePayable;
			}
		}

		[JsonProperty]
		public CheckingAccountJsonModel CheckingAccount { get; set; }
		[JsonProperty]
		public Int32 StartingCheckNumber { get; set; }
		[JsonProperty]
		public Int32? EndingCheckNumber { get; set; }
		[JsonProperty]
		public Boolean ReissuePayable { get; set; }

		/// <summary>
		/// CheckingAccount is dereferenced here, so a model built from null parameters, or from
		/// JSON lacking it, throws a NullReferenceException.
		/// </summary>
		public VoidCheckParameters GetModel()
		{
			return new VoidCheckParameters(this.CheckingAccount.GenerateModel(), ReissuePayable, StartingCheckNumber, EndingCheckNumber);
		}
	} // end of VoidCheckParametersJsonModel class
} // end of namespace
