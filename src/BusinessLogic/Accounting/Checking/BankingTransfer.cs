/*
 * Records a transfer of money between two checking accounts as two register entries and a
 * balancing pair of journal entries. The source account gets a check-type entry and the
 * destination account gets a deposit-type entry. PostTransfer first validates the transfer unless
 * told to skip this. It then fills both Check objects from Parameters and from each account's next
 * check number and balance. Inside one database transaction it saves both checks, recalculates
 * running balances, and queues a credit/debit journal pair, committing only if no step reported an
 * error. Use the parameterised constructor: the empty one leaves Parameters and both checks null,
 * and PostTransfer and GetDataValidator need them.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Flags = Zenlavo.Model.Flags;
using Validation = Zenlavo.Model.Validation;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    using Journal = Zenlavo.Model.Common.Journal;

    /// <summary>
    /// Result of PostTransfer. Only the two register row lists are written to JSON; the response
    /// list and the checks are for callers in process.
    /// </summary>
    public class BankingTransferReturnData
    {
        /// <summary>
        /// List of BankingDataRows updated after Banking Transfer
        /// </summary>
        [JsonProperty]
        public List<BankingDataRow> SourceRows { get; set; }

        /// <summary>
        /// List of BankingDataRows created after Banking Transfer
        /// </summary>
        [JsonProperty]
        public List<BankingDataRow> DestinationRows { get; set; }

        /// <summary>
        /// Holds validation results and the result of every save, balance update and journal post.
        /// When IsError is false, the transaction was committed.
        /// </summary>
        [JsonIgnore]
        public OperationResponseList OperationResponseList { get; set; }

        /// <summary>
        /// The updated instance of the source Check.
        /// </summary>
        [JsonIgnore]
        public Check SourceCheck { get; set; }

        /// <summary>
        /// The created instance of the destination Check.
        /// </summary>
        [JsonIgnore]
        public Check DestinationCheck { get; set; }

        /// <summary>
        /// Every member starts null and is filled only by PostTransfer.
        /// </summary>
        [JsonConstructor]
        public BankingTransferReturnData()
        {
            OperationResponseList = null;
            SourceCheck = null;
            DestinationCheck = null;
            SourceRows = null;
            DestinationRows = null;
        }
    }

    /// <summary>
    /// Used to perform a banking transfer between two instance of BankingEntity.
    /// </summary>
    public class BankingTransfer
    {
        //NLog logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BankingDeposit).FullName);

        /// <summary>
        /// The parameters for a Banking Transfer.
        /// </summary>
        public BankingTransferParameters Parameters { get; set; }

        /// <summary>
        /// The source Check for the Banking Transfer.
        /// </summary>
        public Check SourceCheck { get; set; }

        /// <summary>
        /// The destination Check for the Banking Transfer.
        /// </summary>
        public Check DestinationCheck { get; set; }

        /// <summary>
        /// Starts as this instance's own batch and is replaced when the caller passes one in, so
        /// the journal pair always lands in journalBatch.
        /// </summary>
        JournalBatchPostings journalBatch = new JournalBatchPostings();
        /// <summary>
        /// True when journalBatch belongs to this instance and PostTransfer posts it. False when
        /// the caller supplied the batch and remains responsible for posting it.
        /// </summary>
        private bool PostJournalBatch = true;

        /// <summary>
        /// Constructor that generates a empty instance of BankingTransfer
        /// </summary>
        public BankingTransfer()
        {
            // SourceCheck and DestinationCheck also stay null here.
            Parameters = null;
        }

        /// <summary>
        /// Constructor that takes the Banking Transfer parameters, and an optional journal batch to add the postings to.
        /// </summary>
        /// <param name="inParameters">Parameters for the banking transfer.</param>
        public BankingTransfer(BankingTransferParameters inParameters, JournalBatchPostings inJC = null) : this()
        {
            Parameters = inParameters;

            // Each check is keyed by "CK" plus the account code, so account 1000 gives "CK1000".
            // Parameters and both checking accounts must be non-null at this point.
            SourceCheck = new Check("CK" + Parameters.SourceCheckingAccount.AccountCode);
            DestinationCheck = new Check("CK" + Parameters.DestinationCheckingAccount.AccountCode);

            //If the source journal batch is not set, use this instance, and post when done.
            if (inJC != null)
            {
                // A caller's batch only collects the two entries here. This lets several
                // operations be posted together later, inside or outside this transaction.
                journalBatch = inJC;
                PostJournalBatch = false;
            }
        }

        /// <summary>
        /// Returns an instance of IDataValidator that is derived from this instance.
        /// </summary>
        public Validation.IDataValidator GetDataValidator()
        {
            // Combines the transfer-level rules with each check's own validator, so one Validate
            // call covers all three. Within PostTransfer this runs before the check fields are
            // assigned.
            var validator = new Validation.BusinessLogic.BankingTransferValidator(this);
            var sourceCheckValidator = SourceCheck.GetDataValidator();
            var destinationCheckValidator = DestinationCheck.GetDataValidator();

            validator.AddValidator(sourceCheckValidator);
            validator.AddValidator(destinationCheckValidator);

            return validator;
        }

        /// <summary>
        /// Post this BankingTransfer
        /// </summary>
        /// <returns>The updated/inserted SourceCheck and DestinationCheck.</returns>
        public BankingTransferReturnData PostTransfer(bool skipValidation = false)
        {
            // Starts with no error, so IsError reflects only validation results and the results
            // added later.
            var operationResponseList = new OperationResponseList(ModelOperation.Save, false, this);

            // With skipValidation true, Validation is never set and only save-phase results can
            // make IsError true.
            if (!skipValidation)
            {
                var validator = GetDataValidator();
                operationResponseList.Validation = validator.Validate(ModelOperation.Save);
            }

            // On a validation error nothing is saved, but the return data and register rows are
            // still built below.
            if (!operationResponseList.IsError)
            {
                int sourceChkNum = 0;
                double sourceChkBalance = 0.0;

                int destChkNum = 0;
                double destChkBalance = 0.0;

                // Each call returns a tuple of (check number, current balance) for its account at
                // the transfer date, so the two sides are numbered independently.
                var scInfo = Check.GetCheckNumberForNonCheck(Parameters.SourceCheckingAccount.AccountCode, Parameters.BankingTransferDate);
                sourceChkNum = scInfo.Item1;
                sourceChkBalance = scInfo.Item2;

                var dcInfo = Check.GetCheckNumberForNonCheck(Parameters.DestinationCheckingAccount.AccountCode, Parameters.BankingTransferDate);
                destChkNum = dcInfo.Item1;
                destChkBalance = dcInfo.Item2;

                // For example, accounts 1000 and 2000 give "TRANSFER 1000 TO 2000", shown on both
                // entries.
                String payeeStr = "TRANSFER " + Parameters.SourceCheckingAccount.AccountCode + " TO " +
                   Parameters.DestinationCheckingAccount.AccountCode;

                SourceCheck.Date = Parameters.BankingTransferDate;
                SourceCheck.Trans_TypeFlag = Flags.CheckTransType.Check;
                SourceCheck.AmountTypeFlag = Flags.CheckAmountType.Check;
                SourceCheck.Supplier = Parameters.Description;
                SourceCheck.Payee = payeeStr;
                SourceCheck.CheckNumber = sourceChkNum;
                SourceCheck.Amount = Parameters.Amount;
                SourceCheck.Balance = sourceChkBalance - Parameters.Amount;
                // The reconcile date is stamped with the current date, not the transfer date.
                if (Parameters.MarkReconciled)
                {
                    SourceCheck.StatusFlag = Flags.CheckReconcileStatus.Reconciled;
                    SourceCheck.Reconcile_Date = Date.Now;
                    SourceCheck.StatusFlag = Flags.CheckReconcileStatus.Reconciled;
                }

                DestinationCheck.Date = Parameters.BankingTransferDate;
                DestinationCheck.Dep_Date = Parameters.BankingTransferDate;
                DestinationCheck.Trans_TypeFlag = Flags.CheckTransType.Deposit;
                DestinationCheck.AmountTypeFlag = Flags.CheckAmountType.Deposit;
                DestinationCheck.Supplier = Parameters.Description;
                DestinationCheck.Payee = payeeStr;
                DestinationCheck.CheckNumber = destChkNum;
                DestinationCheck.Amount = Parameters.Amount;
                DestinationCheck.Balance = destChkBalance + Parameters.Amount;
                if (Parameters.MarkReconciled)
                {
                    DestinationCheck.StatusFlag = Flags.CheckReconcileStatus.Reconciled;
                    DestinationCheck.Reconcile_Date = Date.Now;
                }

                // One command and transaction cover both saves, both balance updates and, when
                // this instance owns the batch, the journal post. Otherwise a failure could leave
                // a half-recorded transfer.
                using (var command = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(command);
                    try
                    {
                        // Each later step runs only while every earlier result is error-free, so
                        // the first failure stops the chain.
                        operationResponseList.AddResults(SourceCheck.Save(false));

                        if (!operationResponseList.IsError)
                        {
                            operationResponseList.AddResults(DestinationCheck.Save(false));
                        }

                        if (!operationResponseList.IsError)
                        {//Check.UpdateBalances
                            // Runs after both saves and uses each saved check's Chk_Num, Date,
                            // SeqNum, amount and amount type to recalculate that account's running
                            // balances.
                            operationResponseList.AddResults(Check.UpdateBalances(Parameters.SourceCheckingAccount.AccountCode, SourceCheck.Chk_Num, SourceCheck.Date, SourceCheck.SeqNum, SourceCheck.Amount, SourceCheck.AmountTypeFlag));

                            if (!operationResponseList.IsError)
                            {
                                operationResponseList.AddResults(Check.UpdateBalances(Parameters.DestinationCheckingAccount.AccountCode, DestinationCheck.Chk_Num, DestinationCheck.Date, DestinationCheck.SeqNum, DestinationCheck.Amount, DestinationCheck.AmountTypeFlag));
                            }

                            if (!operationResponseList.IsError)
                            {
                                // Source is credited and destination debited for the same amount,
                                // so the pair balances. TransferSeqNum ties each entry to its
                                // register row.
                                Journal journalEntry;

                                journalEntry = new Journal();
                                journalEntry.Act_Code = Parameters.SourceCheckingAccount.AccountCode;
                                journalEntry.Store_Loc = Parameters.SourceStore;
                                journalEntry.Trans_TypeFlag = Flags.JournalTranactionType.Credit;
                                journalEntry.Description = "TRANSFER TO " + Parameters.DestinationCheckingAccount.AccountCode;
                                journalEntry.Comment = journalEntry.Description;
                                journalEntry.Trans_Amt = Parameters.Amount;
                                journalEntry.Trans_Date = Parameters.BankingTransferDate;
                                journalEntry.TransferSeqNum = SourceCheck.SeqNum;
                                journalEntry.BC_Dep_XFerChkAct = Parameters.SourceCheckingAccount.AccountCode;
                                journalBatch.Add(journalEntry);

                                journalEntry = new Journal();
                                journalEntry.Act_Code = Parameters.DestinationCheckingAccount.AccountCode;
                                journalEntry.Store_Loc = Parameters.DestinationStore;
                                journalEntry.Trans_TypeFlag = Flags.JournalTranactionType.Debit;
                                journalEntry.Description = "TRANSFER FROM " + Parameters.SourceCheckingAccount.AccountCode;
                                journalEntry.Comment = journalEntry.Description;
                                journalEntry.Trans_Amt = Parameters.Amount;
                                journalEntry.Trans_Date = Parameters.BankingTransferDate;
                                journalEntry.TransferSeqNum = DestinationCheck.SeqNum;
                                journalEntry.BC_Dep_XFerChkAct = Parameters.DestinationCheckingAccount.AccountCode;
                                journalBatch.Add(journalEntry);
                                // An owned batch is posted inside the transaction, so a posting
                                // error rolls everything back.
                                if (PostJournalBatch)
                                {
                                    operationResponseList.AddResults(journalBatch.Post());
                                }
                            }

                            // Commit happens only if every save, balance update and owned post
                            // succeeded.
                            if (!operationResponseList.IsError)
                            {
                                DbLogon.Commit(command);
                            }
                        }
                    }
                    catch (Exception E)
                    {
                        // An exception rolls back, is logged, and is recorded as an error under
                        // "BankingTransfer", so the method returns instead of throwing.
                        DbLogon.RollBack(command);
                        LOG.Error(E, "Error posting transfer");
                        operationResponseList.AddResult("BankingTransfer", E);
                    }
                    finally
                    {
                        // Also rolls back when a step reported an error without throwing, such as
                        // a failed save.
                        if (operationResponseList.IsError)
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                }
            }

            // Built whether or not posting succeeded; callers must check
            // OperationResponseList.IsError.
            BankingTransferReturnData retVal = new BankingTransferReturnData()
            {
                OperationResponseList = operationResponseList,
                SourceCheck = SourceCheck,
                DestinationCheck = DestinationCheck
            };

            // Re-reads the register list of both accounts after the commit or rollback, so the
            // rows show what is actually stored.
            BankingFind findParameters = new BankingFind();
            findParameters.FindType = BankingFindType.RegisterList;
            retVal.SourceRows = BankingDataRow.List(Parameters.SourceCheckingAccount.GenerateModel(), findParameters);
            retVal.DestinationRows = BankingDataRow.List(Parameters.DestinationCheckingAccount.GenerateModel(), findParameters);

            return retVal;
        }
    }
}
