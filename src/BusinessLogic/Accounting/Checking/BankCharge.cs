/*
 * Posts checking-account transactions from JSON-bound parameter objects and returns the reloaded
 * register together with a response list of validation and save results. BankCharge turns
 * BankChargeParameters into a bank-charge row in the account's check table. It also updates
 * balances and posts balanced journal entries, all inside one database transaction.
 * BankingPostSingleCheck builds a payable and the check that pays it from
 * BankingPostSingleCheckParameters, also in one transaction, and generates an invoice number when
 * none is given. Both validate first unless told to skip, run each later step only while no error
 * has been reported, and fill a BankingTransactionReturnData only on success.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Accounting.Payables;
using Zenlavo.Database;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.BusinessLogic;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
    /// <summary>
    /// Request body for a bank-charge post. BankCharge reads every field directly except
    /// FutureDateOk, which it never reads itself.
    /// </summary>
    public class BankChargeParameters
    {
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date BankChargeDate { get; set; }

        /// <summary>
        /// The account code of this account names the check table ("CK" plus the code) and is the
        /// account credited by the journal lines.
        /// </summary>
        [JsonProperty]
        public CheckingAccountJsonModel CheckingAccount { get; set; }

        [JsonProperty]
        public string Description { get; set; }
        
        /// <summary>
        /// Charge amount. It is subtracted from the balance the charge follows to give the new
        /// row's running balance.
        /// </summary>
        [JsonProperty]
        public double Amount { get; set; }

        /// <summary>
        /// When true, the charge row is saved as reconciled and stamped with the current date
        /// rather than the charge date.
        /// </summary>
        [JsonProperty]
        public bool MarkReconciled { get; set; }

        /// <summary>
        /// Expense distribution. Each entry becomes one journal debit, and the entries' amounts
        /// summed per store become the credits. PostJournal enumerates this list, so it must be
        /// non-null at post time; an empty list adds no journal lines.
        /// </summary>
        [JsonProperty]
        public List<PayableDetailJsonModel> PayableDetails { get; set; }

        /// <summary>
        /// Exclude a validation for a future date.
        /// To set this flag, the future date must be confirmed by the user 
        /// prior to attempting a post.
        /// </summary>
        [JsonProperty]
        public bool FutureDateOk { get; set; }

        /// <summary>
        /// Defaults leave the account, date and distribution null. A post needs CheckingAccount
        /// set, because both the BankCharge constructor and PostBankCharge read its AccountCode.
        /// </summary>
        [JsonConstructor]
        public BankChargeParameters()
        {
            BankChargeDate = null;
            CheckingAccount = null;
            Description = "";
            Amount = 0.0;
            MarkReconciled = false;
            PayableDetails = null;
            FutureDateOk = false;
        }

    }

    /// <summary>
    /// Posts one bank charge as a non-check row in the account's check table, followed by the
    /// balance update and the journal entries that book it, committed or rolled back together.
    /// </summary>
    public class BankCharge
    {
        public BankChargeParameters Parameters { get; set; }
        public Check TheCheck { get; set; }
        /// <summary>
        /// CheckNumber and Balance are filled by PostBankCharge from
        /// Check.GetCheckNumberForNonCheck. Balance holds the figure before the charge is
        /// subtracted.
        /// </summary>
        public int CheckNumber { get; set; }
        public double Balance { get; set; }

        /// <summary>
        /// Leaves TheCheck unset. Parameters must be assigned before PostBankCharge is called, and
        /// PostBankCharge builds its own Check.
        /// </summary>
        public BankCharge()
        {
            this.Parameters = null;
            this.CheckNumber = 0;
            this.Balance = 0;
        }

        /// <summary>
        /// Throws if inParameters or its CheckingAccount is null, because the check table name is
        /// built here from the account code.
        /// </summary>
        public BankCharge(BankChargeParameters inParameters)
        {
            this.Parameters = inParameters;
            this.TheCheck = new Check("CK" + inParameters.CheckingAccount.AccountCode);
            this.CheckNumber = 0;
            this.Balance = 0;
        }

        /// <summary>
        /// Creates a bank charge validator.
        /// </summary>
        /// <returns>An IDataValidator to validate the bank charge.</returns>
        public IDataValidator GetDataValidator()
        {
            // The bank-charge rules and the Check's own rules are combined into one validator, so
            // a single Validate call reports both.
            BankChargeValidator validator = new BankChargeValidator(this);

            var checkValidator = this.TheCheck.GetDataValidator();
            validator.AddValidator(checkValidator);

            return validator;
        }

        public Tuple<BankingTransactionReturnData, OperationResponseList> PostBankCharge(bool skipValidation = false)
        {
            // The returned tuple holds these same objects. On a validation failure the caller gets
            // the validation results and an empty return data.
            OperationResponseList mainResponseList = new OperationResponseList(ModelOperation.Save, false, this);
            BankingTransactionReturnData operationData = new BankingTransactionReturnData();
            Tuple<BankingTransactionReturnData, OperationResponseList> returnTuple = 
                new Tuple<BankingTransactionReturnData, OperationResponseList>(operationData, mainResponseList);
   
            // Rebuilt on every post so that no values from an earlier call carry into the new row.
            TheCheck = new Check("CK" + Parameters.CheckingAccount.AccountCode);

            if (skipValidation == false)
            {
                var validator = GetDataValidator();

                mainResponseList.Validation = validator.Validate(ModelOperation.Save);
            }

            // When validation reports an error, nothing below touches the database and the initial
            // tuple is returned.
            if (!mainResponseList.IsError)
            {
                // Item1 is the number given to this non-check row, and Item2 is the account
                // balance the row follows.
                var checkNumberData = Check.GetCheckNumberForNonCheck(
                    Parameters.CheckingAccount.AccountCode,
                    Parameters.BankChargeDate);

                CheckNumber = checkNumberData.Item1;
                Balance = checkNumberData.Item2;

                TheCheck.Date = Parameters.BankChargeDate;
                TheCheck.Dep_Date = Parameters.BankChargeDate;
                TheCheck.Trans_TypeFlag = CheckTransType.BankCharge;
                TheCheck.Payee = "BANK CHARGE";
                TheCheck.Supplier = Parameters.Description;
                TheCheck.Amount = Parameters.Amount;
                TheCheck.AmountTypeFlag = CheckAmountType.Check;
                TheCheck.CheckNumber = CheckNumber;
                // Running balance after the charge. For example, a prior balance of 500.00 and a
                // charge of 25.00 give 475.00.
                TheCheck.Balance = Balance - Parameters.Amount;

                if (Parameters.MarkReconciled == true)
                {
                    TheCheck.StatusFlag = CheckReconcileStatus.Reconciled;
                    TheCheck.Reconcile_Date = Zenlavo.Model.Types.Date.Now;
                }

                // The row save, the balance update and the journal post share this command's
                // transaction, so a failed journal post also undoes the saved row and the balance
                // update.
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    Zenlavo.Database.DbLogon.BeginTransation(cmd);
                    try
                    {
                        // Save must run first, because it gives TheCheck the SeqNum that
                        // UpdateBalances and every journal line reference.
                        mainResponseList.AddResults(TheCheck.Save(true));
                        // Each later step runs only while no earlier step has reported an error.
                        if(!mainResponseList.IsError) mainResponseList.AddResults(Check.UpdateBalances(
                            Parameters.CheckingAccount.AccountCode,
                            TheCheck.Chk_Num,
                            TheCheck.Date,
                            TheCheck.SeqNum,
                            TheCheck.Amount,
                            TheCheck.AmountTypeFlag
                            ));

                        if (!mainResponseList.IsError) mainResponseList.AddResults(PostJournal());

                        // A commit is attempted only with no errors, and an exception in any step,
                        // the commit or the register reload is caught and rolled back.
                        if (!mainResponseList.IsError)
                        {
                            // The register is reloaded after the commit, so the rows returned to
                            // the caller are read once the charge is committed.
                            Zenlavo.Database.DbLogon.Commit(cmd);
                            List<BankingDataRow> dataRows = new List<BankingDataRow>();
                            BankingFind find = new BankingFind();
                            find.FindType = BankingFindType.RegisterList;
                            dataRows = BankingDataRow.List(Parameters.CheckingAccount.GenerateModel(), find);
                            operationData.BankingDataRows = Zenlavo.JsonModel.GridDataSources.
                                BankingDataRowJsonModel.ToJsonModel(dataRows);
                            operationData.TheCheck = new CheckJsonModel(TheCheck);
                            // A bank charge creates no payable, so the payable slot stays null.
                            operationData.ThePayable = null;
     
                        }
                        else
                        {
                            Zenlavo.Database.DbLogon.RollBack(cmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and also returned in the response list, so the
                        // caller receives it as a result instead of a throw.
                        LOG.Error(ex);
                        mainResponseList.AddResult("PostBankCharge", ex);
                        Zenlavo.Database.DbLogon.RollBack(cmd);
                    }
                }
                returnTuple = new Tuple<BankingTransactionReturnData, OperationResponseList>(operationData, mainResponseList);
            }

            return returnTuple;
        }

        /// <summary>
        /// Builds a balanced journal batch for the charge. It makes one debit per distribution line
        /// to that line's account, then one credit per store to the checking account for that
        /// store's debit total, so debits and credits match store by store. For example, lines of
        /// 10.00 and 15.00 for store 1 and 5.00 for store 2 give three debits and two credits,
        /// 25.00 for store 1 and 5.00 for store 2. It must run after TheCheck.Save so that SeqNum
        /// is set.
        /// </summary>
        private OperationResponseList PostJournal()
        {
            OperationResponseList returnResponseList = new OperationResponseList(ModelOperation.PostJournal, false, this);
            // Every line's comment is this prefix plus the check SeqNum left-padded with zeros to
            // six digits. For example, SeqNum 42 gives "BANK CHARGE-ID000042".
            string bankChargeComment = "BANK CHARGE-ID";

            JournalBatchPostings batchPostings = new JournalBatchPostings();
            // Running debit total for each store location, keyed by store.
            var storesDebitAmounts = new Dictionary<int, double>(); 

            double StoreDebitTotal;

            foreach (PayableDetailJsonModel distribution in Parameters.PayableDetails)
            {
                Zenlavo.Model.Common.Journal jr = new Zenlavo.Model.Common.Journal();

                jr.Trans_Date = Parameters.BankChargeDate;
                jr.Supplier = Parameters.Description;
                jr.Description = Parameters.Description;
                jr.Store_Loc = distribution.Store;
                jr.Act_Code = distribution.AccountCode;
                // Convert.ToInt16 throws if the sub-account does not fit a 16-bit integer. The
                // exception reaches PostBankCharge's catch, which rolls the whole post back.
                jr.Sub_Act = Convert.ToInt16(distribution.SubAccountCode);
                jr.Trans_Type = "D";
                jr.Trans_Amt = distribution.Amount;
                jr._Cycle = " ";
                jr.APDetailComment = distribution.PayableDetailComment;
                jr.Comment = bankChargeComment + TheCheck.SeqNum.ToString().PadLeft(6, '0');
                // The distribution's GST code is resolved here. The credit lines below leave this
                // field unset.
                jr.GSTCodeSeqNum = GSTCodes.ResolveGSTCode(distribution.GSTCode);
                jr.BC_Dep_SeqNum = TheCheck.SeqNum;
                jr.BC_Dep_XFerChkAct = Parameters.CheckingAccount.AccountCode;
                
                batchPostings.Add(jr);

                // The first line for a store starts its total, and later lines for the same store
                // add to it.
                if(storesDebitAmounts.TryGetValue(distribution.Store, out StoreDebitTotal))
                {
                    storesDebitAmounts[distribution.Store] = jr.Trans_Amt + StoreDebitTotal;
                }
                else
                {
                    storesDebitAmounts.Add(distribution.Store, jr.Trans_Amt);
                }
            }

            foreach (var storeDebit in storesDebitAmounts)
            {
                Zenlavo.Model.Common.Journal jr = new Zenlavo.Model.Common.Journal();

                jr.Trans_Date = Parameters.BankChargeDate;
                jr.Supplier = Parameters.Description;
                jr.Description = Parameters.Description;
                jr.Store_Loc = storeDebit.Key;
                jr.APDetailComment = "";
                jr.Comment = bankChargeComment + TheCheck.SeqNum.ToString().PadLeft(6, '0');
                jr.Trans_Amt = storeDebit.Value;
                jr.Trans_Type = "C";
                jr.Act_Code = Parameters.CheckingAccount.AccountCode;
                // The credit goes to the checking account itself, always with sub-account 0.
                jr.Sub_Act = 0;
                jr.BC_Dep_XFerChkAct = Parameters.CheckingAccount.AccountCode;
                jr.BC_Dep_SeqNum = TheCheck.SeqNum;
                batchPostings.Add(jr);
            }

            // The batch post's results are merged here, so an error from them makes PostBankCharge
            // roll back.
            returnResponseList.AddResults(batchPostings.Post());

            return returnResponseList;
        }
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BankCharge).FullName);
    }


    /// <summary>
    /// Request body for posting a single check with its payable. The constructor does not set
    /// PayableDistribution, and the BankingPostSingleCheck constructor reads its Count, so the
    /// caller must supply it.
    /// </summary>
    public class BankingPostSingleCheckParameters
    {
        [JsonConstructor]
        public BankingPostSingleCheckParameters()
        {
            // The account starts as a JSON model wrapped around a null CheckingAccount rather than
            // as null.
            CheckingAccount = new Zenlavo.JsonModel.Composite.CheckingAccountJsonModel((Zenlavo.Model.Common.CheckingAccount)null);
            Supplier = "";
            Payee = "";
            CheckNumber = 0;
            CheckDate = null;
            Amount = 0;
            InvoiceNumber = "";
            FutureDateOk = false;
        }

        [JsonProperty]
        public Zenlavo.JsonModel.Composite.CheckingAccountJsonModel CheckingAccount { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public int CheckNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date CheckDate { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        /// <summary>
        /// Leave this empty to have SaveRecord generate an invoice number. SaveRecord writes the
        /// generated number back into this property.
        /// </summary>
        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public List<PayableDetailJsonModel> PayableDistribution { get; set; }

        [JsonProperty]
        public string PayableNote { get; set; }

        [JsonProperty]
        public string RemittanceNote { get; set; }

        [JsonProperty]
        public bool FutureDateOk { get; set; }
    }

    /// <summary>
    /// Posts one written check in a single transaction: a payable for the supplier, the check row
    /// that pays it, and the balance update.
    /// </summary>
    public class BankingPostSingleCheck
    {
        public BankingPostSingleCheckParameters Parameters { get; set; }
        public CheckingAccount inCheckingAccount { get; set; }
        public List<PayableDetail> payableDetails { get; set; }
        public Check TheCheck { get; set; }

        public BankingPostSingleCheck()
        {
            Parameters = null;
            inCheckingAccount = null;
            payableDetails = null;
            TheCheck = null;
        }
        /// <summary>
        /// Converts the JSON account and distribution to model objects once. An empty distribution
        /// leaves payableDetails null, so the payable is saved with no detail list.
        /// </summary>
        public BankingPostSingleCheck(BankingPostSingleCheckParameters inParameters)
        {
            Parameters = inParameters;
            inCheckingAccount = Parameters.CheckingAccount.GenerateModel();

            // This check uses the "CK" table name, but SaveRecord replaces it with one built on
            // the account's CheckTableName.
            TheCheck = new Check("CK" + inParameters.CheckingAccount.AccountCode);
          
            if (Parameters.PayableDistribution.Count != 0)
            {
                payableDetails = new List<PayableDetail>();
                foreach (var payableDetail in Parameters.PayableDistribution)
                {
                    payableDetails.Add(payableDetail.GenerateModel(false));
                }
            }
        }

        /// <summary>
        /// Creates a single check data transaction validator.
        /// </summary>
        /// <returns>An IDataValidator to validate the single check data transaction.</returns>
        public IDataValidator GetDataValidator()
        {
            PostSingleCheckValidator validator = new PostSingleCheckValidator(this);

            var checkValidator = this.TheCheck.GetDataValidator();
            validator.AddValidator(checkValidator);

            return validator;
        }

        /// <summary>
        /// Saves the single check. DB errors are caught and added to the
        /// OperationResponseList within the input Tuple. Expected error
        /// conditions are also added to the response list with the raw
        /// error message from the query result. This allows a database
        /// error to be displayed directly to the user when needed.
        /// </summary>
        /// <param name="skipValidation">True to skip the validation before saving</param>
        /// <returns>An error on if the save failed - contains an array of errors</returns>
        public Tuple<BankingTransactionReturnData, OperationResponseList> SaveRecord(bool skipValidation = false)
        {
            BankingTransactionReturnData operationData = new BankingTransactionReturnData();
            OperationResponseList mainResponseList = new OperationResponseList(ModelOperation.Save, false, this);
            Tuple<BankingTransactionReturnData, OperationResponseList> returnTuple =
                new Tuple<BankingTransactionReturnData, OperationResponseList>(operationData, mainResponseList);

            // Each save starts from a fresh check on the account's own check table name.
            TheCheck = new Check(inCheckingAccount.CheckTableName);

            if (skipValidation == false)
            {
                var validator = GetDataValidator();

                mainResponseList.Validation = validator.Validate(ModelOperation.Save);
            }

            if (!mainResponseList.IsError)
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    double balance;
                    try
                    {
                        // Begun inside the try, so a failure to start the transaction is also
                        // recorded, and the finally then calls rollback.
                        Zenlavo.Database.DbLogon.BeginTransation(cmd);

                        // if invoice number is empty we are going to provide one
                        if (string.IsNullOrEmpty(Parameters.InvoiceNumber))
                        {
                            // Tries "SC-", then today's date as yyMMdd, then "-" and a counter of
                            // at least two digits starting at 01, stepping the counter until the
                            // supplier has no payable with that number. Past 99 the counter simply
                            // gets wider. The date is the current date, not the check date.
                            int index = 1;
                            bool accept = false;
                            string date = DateTime.Now.ToString("yyMMdd");
                            while (accept == false)
                            {
                                Parameters.InvoiceNumber = "SC-" + date + "-" + (index).ToString("D2");                            
                                bool exist = Zenlavo.Model.Composite.Payable.InvoiceExist(Parameters.Supplier, Parameters.InvoiceNumber);
                                if (exist)
                                {
                                    index++;
                                }
                                else
                                {
                                    accept = true;
                                }
                            }
                        }

                        // save the payable
                        TheCheck.CheckNumber = Parameters.CheckNumber;

                        var thePayable = new Zenlavo.Model.Composite.Payable(Parameters.Supplier, Parameters.InvoiceNumber, false, true, true,true);
                        thePayable.CheckAccount = inCheckingAccount.ActCode;
                        thePayable.CheckNumber = TheCheck.Chk_Num;
                        thePayable.InvoiceNumber = Parameters.InvoiceNumber;
                        thePayable.Supplier = Parameters.Supplier;
                        thePayable.TransDate = Zenlavo.Model.Types.Date.Now;
                        // The invoice, due and paid dates are all the check date, while TransDate
                        // is the moment of posting.
                        thePayable.DueDate = Parameters.CheckDate;
                        thePayable.InvoiceDate = Parameters.CheckDate;
                        // No discount applies: the whole amount is recorded as non-discountable.
                        thePayable.Discountable = 0.0;
                        thePayable.DiscountRate = 0.0;
                        thePayable.InvoiceTotal = Parameters.Amount;
                        thePayable.NonDiscountable = Parameters.Amount;
                        thePayable.DatePaid = Parameters.CheckDate;
                        thePayable.Status = " ";
                        thePayable.Origin = 1;
                        thePayable.ERRM = true;
                        thePayable.PayableDetails = payableDetails;

                        mainResponseList.AddResults(thePayable.Save(false));

                        if (!mainResponseList.IsError)
                        {
                            TheCheck.Date = Parameters.CheckDate;
                            TheCheck.Trans_TypeFlag = CheckTransType.Check;
                            TheCheck.Payee = Parameters.Payee;
                            TheCheck.Supplier = Parameters.Supplier;
                            TheCheck.Amount = Parameters.Amount;
                            TheCheck.AmountTypeFlag = CheckAmountType.Check;

                            // The returned balance is the one the new check follows. The same
                            // check number is passed for both number arguments.
                            balance = CheckWriting.AttachNonChecksToNewCheckAndGetBalanceToUse(inCheckingAccount.CheckTableName,
                                Parameters.CheckNumber, Parameters.CheckNumber, Parameters.CheckDate);

                            // For example, a returned balance of 1,000.00 and a 150.00 check leave
                            // 850.00.
                            TheCheck.Balance = balance - TheCheck.Amount;

                            if (!mainResponseList.IsError)
                            {
                                mainResponseList.AddResults(TheCheck.Save(false));
                            }
                            cmd.Parameters.Clear();
                            if (!mainResponseList.IsError)
                            {
                                mainResponseList.AddResults(Zenlavo.Model.Common.Check.UpdateBalances(
                                    inCheckingAccount.ActCode,
                                    TheCheck.Chk_Num,
                                    TheCheck.Date,
                                    TheCheck.SeqNum,
                                    TheCheck.Amount,
                                    TheCheck.AmountTypeFlag
                                ));
                            }
                        }

                        // Unlike PostBankCharge, this method reads the register before the commit,
                        // while the transaction is still open.
                        if (!mainResponseList.IsError) 
                        {
                            List<BankingDataRow> dataRows = new List<BankingDataRow>();
                            BankingFind find = new BankingFind();
                            find.FindType = BankingFindType.RegisterList;
                            dataRows = Zenlavo.Model.GridDataSources.BankingDataRow.List(inCheckingAccount, find);
                            operationData.BankingDataRows = BankingDataRowJsonModel.ToJsonModel(dataRows);
                            operationData.TheCheck = new CheckJsonModel(TheCheck);
                            operationData.ThePayable = new PayableJsonModel(thePayable);
                        }

                        returnTuple = new Tuple<BankingTransactionReturnData, OperationResponseList>(operationData, mainResponseList);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and stored in the response list, which the
                        // finally then checks.
                        LOG.Error(ex);
                        mainResponseList.AddResult("BankingPostSingleCheck", ex);
                    }
                    finally
                    {
                        // Commit or rollback is decided once, after every step and any exception,
                        // from the response list's error state.
                        if (!mainResponseList.IsError)
                        {
                            Zenlavo.Database.DbLogon.Commit(cmd);
                        }
                        else
                        {
                            Zenlavo.Database.DbLogon.RollBack(cmd);
                        }
                    }
                }
            }

            return returnTuple;
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(BankingDeposit).FullName);
    }

    /// <summary>
    /// Result payload of a banking post: the saved check, the payable if one was created, and the
    /// reloaded register rows.
    /// </summary>
    public class BankingTransactionReturnData
    {
        [JsonConstructor]
        public BankingTransactionReturnData()
        {
            TheCheck = null;
            ThePayable = null;
            BankingDataRows = null;
            TotalCreditCardFees = 0;
        }

        /// <summary>
        /// Wraps the model objects in their JSON models. TotalCreditCardFees keeps its default of
        /// 0.
        /// </summary>
        public BankingTransactionReturnData(Check inCheck, Zenlavo.Model.Composite.Payable inPayable, List<BankingDataRow> inDataRows)
        {
            TheCheck = new CheckJsonModel(inCheck);
            ThePayable = new PayableJsonModel(inPayable);
            BankingDataRows = BankingDataRowJsonModel.ToJsonModel(inDataRows);
        }

        [JsonProperty]
        public CheckJsonModel TheCheck { get; set; }

        [JsonProperty]
        public PayableJsonModel ThePayable { get; set; }

        [JsonProperty]
        public List<BankingDataRowJsonModel> BankingDataRows { get; set; }

        [JsonProperty]
        public double TotalCreditCardFees { get; set; }
    }


    /// <summary>
    /// Request body for a deposit post. Only its defaults are set here.
    /// </summary>
    public class BankingDepositParameters
    {
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date BankingDepositDate { get; set; }

        [JsonProperty]
        public CheckingAccountJsonModel CheckingAccount { get; set; }

        [JsonProperty]
        public string NonSalesDescription { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        public Boolean MarkReconciled { get; set; }

        [JsonProperty]
        public List<PayableDetailJsonModel> PayableDetails { get; set; }

        [JsonProperty]
        public Zenlavo.Model.Find.ValueRange<int?> ReceiptNumber { get; set; }

        [JsonProperty]
        public bool ForSalesIncome { get; set; }

        [JsonProperty]
        public int ReceiptRegister { get; set; }

        [JsonProperty]
        public bool AutoGenerateDepositNumber { get; set; }

        [JsonProperty]
        public string DepositNumber { get; set; }

        [JsonProperty]
        public bool OverrideDuplicateDeposits { get; set; }

        /// <summary>
        /// Exclude a validation for a future date.
        /// To set this flag, the future date must be confirmed by the user 
        /// prior to attempting a post.
        /// </summary>
        [JsonProperty]
        public bool FutureDateOk { get; set; }

        [JsonConstructor]
        public BankingDepositParameters()
        {
            // ReceiptNumber must be created before its bounds are set, and it starts as the range
            // 0 to 0.
            ReceiptNumber = new ValueRange<int?>();
            BankingDepositDate = null;
            CheckingAccount = null; 
            NonSalesDescription = "";
            Amount = 0;
            MarkReconciled = false;
            PayableDetails = null;
            ReceiptNumber.From = 0;
            ReceiptNumber.To = 0;
            ForSalesIncome = false;
            ReceiptRegister = 0;
            AutoGenerateDepositNumber = false;
            DepositNumber = "";
            OverrideDuplicateDeposits = false;
            FutureDateOk = false;
        }
    }
}
