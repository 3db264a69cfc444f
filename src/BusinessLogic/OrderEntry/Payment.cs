/*
 * Records one payment against an order and returns the save results together with the new balance
 * and receipt identifiers. MakePayment fills an OrderReceipt from the order and the PaymentInfo,
 * using the payment type to decide which amount, receipt file and account fields to set, and works
 * out the total and the remaining balance before touching the database. Inside one transaction it
 * saves the receipt, may store a card token, marks a pre-authorization as used, re-totals and
 * saves the order, adds journal lines, and updates salesman commission records, committing only if
 * no step reported an error. GetReceiptCfgForCC picks the receipt file for token-processor card
 * payments by trying a series of fallback queries.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public static class Payment
    {
        /// <summary>
        /// Cached discount account code, filled once by the static constructor and used only for
        /// finance-charge receipts.
        /// </summary>
        private static string _discountAccountCode;

        /// <summary>
        /// Runs once, before Payment is first used, so later changes to the "DIS" chart entry
        /// aren't seen until the process restarts.
        /// </summary>
        static Payment()
        {
            //Do this only once!
            _discountAccountCode = Model.Common.ChtActs.GetBySubstCode("DIS").ActCode;
        }

		public static Tuple<OperationResponseList, PaymentReturnInfo> MakePayment(Model.Composite.Order inOrder, PaymentInfo inPaymentInfo, JournalBatchPostings inJC = null)
		{
			// The batch that collects the journal lines. When the caller passes none, a private
			// batch is created and posted here; a caller's batch only receives lines, and the
			// caller must post it.
			JournalBatchPostings intJournalBatch = null;
			bool isJournalBatch = false;
			if(inJC == null)
			{
				intJournalBatch = new JournalBatchPostings();
				isJournalBatch = true;
			}
			else
			{
				intJournalBatch = inJC;
			}
			// Collects the results of every save so that the code below can check IsError and
			// choose between commit and rollback.
			OperationResponseList response = new OperationResponseList(ModelOperation.Insert, false, "Payment");
            PaymentReturnInfo returnInfo  = new OrderEntry.PaymentReturnInfo();

            // The receipt takes the token and user from PaymentInfo at the start; for check and
            // card payments the switch below may assign the token again.
            OrderReceipt orderReceipt = new OrderReceipt(new Receipt(), inOrder);
            orderReceipt.Token = inPaymentInfo.Token;
            orderReceipt.User = inPaymentInfo.User;

            //CardConnect and ObvitecPay have their own expiry column in receipt. 
            if ((DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.CardConnect &&
                DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.ObvitecPay) || inPaymentInfo.ManualPostCreditCardAmount)//this flag is set if credit card post was a manual payment without token integration, then the expiry should also be added to the comments.
            {
                // For processors that don't use the receipt's own expiry field, and for manual
                // card posts, a non-empty ExpDate replaces the payment comments, so both are never
                // stored.
                if (inPaymentInfo.ExpDate == "")
                    orderReceipt.Comments = inPaymentInfo.Comments;
                else
                    orderReceipt.Comments = inPaymentInfo.ExpDate;
            }

            orderReceipt.Inv_Date = inOrder.Inv_Date;
            orderReceipt.Inv_Num = inOrder.Inv_Num;
            orderReceipt.Cust_Name = inOrder.Cust_Name;
            // Beg_Bal keeps the order balance from before this payment, rounded to cents, for the
            // receipt's history.
            orderReceipt.Beg_Bal = MathHelper.Round(inOrder.Balance, 2);
            orderReceipt.Del_Date = inOrder.Del_Date;
            // A missing payment date defaults to the current date.
            if (inPaymentInfo.PaymentDate != null)
                orderReceipt.Pay_Date = inPaymentInfo.PaymentDate;
            else
                orderReceipt.Pay_Date = Model.Types.Date.Now;
            orderReceipt.Ref_No = inPaymentInfo.Ref_No;
            orderReceipt.Disc_Act = inPaymentInfo.Disc_Act;
            orderReceipt.Disc_Sub = inPaymentInfo.Disc_Sub;
            orderReceipt.Chk_Act = inPaymentInfo.Chk_Act;
            orderReceipt.Store_Loc = inOrder.Store;

            // Each case fills only the amount field that belongs to its type, so Tot_Amt below
            // adds up only what that type set.
            switch (inPaymentInfo.PaymentType)
            {
                case PaymentType.Cash:
                    // For most types the receipt file comes straight from ReceiptFileToPost, cast
                    // to int.
                    orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                    orderReceipt.Cash_Amt = inPaymentInfo.PaymentAmount;
                    orderReceipt.Recp_TypeFlag = ReceiptType.Payment;
                    break;
                case PaymentType.Check:
                    orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                    orderReceipt.Check_Amt = inPaymentInfo.PaymentAmount;
                    orderReceipt.ChkNum = inPaymentInfo.Check_Num;
                    orderReceipt.Recp_TypeFlag = ReceiptType.Payment;
                    // A check can carry a token, reference and billing zip when it was taken
                    // through the payment processor.
                    if (!string.IsNullOrWhiteSpace(inPaymentInfo.Token))
                    {
                        orderReceipt.Token = inPaymentInfo.Token;
                        orderReceipt.RetRef = inPaymentInfo.RetRef;
                        orderReceipt.BillingZip = inPaymentInfo.BillingZip;
                    }
                    break;
                case PaymentType.CreditCard:
                    // Card payments on the older processors store a masked reference made of
                    // asterisks and the last four digits, in place of Ref_No.
                    orderReceipt.Card_Amt = inPaymentInfo.PaymentAmount;
                    if (DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.CardConnect 
                                && DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.ObvitecPay)
                    {
                        orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                        orderReceipt.Ref_No = "*******" + inPaymentInfo.LastFour;
                    }
                    else
                    {
                        // For the two token processors, a manual post uses the chosen receipt
                        // file. Otherwise the file is looked up by GetReceiptCfgForCC from the
                        // token and the store.
                        if (inPaymentInfo.ManualPostCreditCardAmount)
                        {
                            orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                        }
                        else
                            orderReceipt.SeqNum = GetReceiptCfgForCC(inPaymentInfo, inOrder.Store);
                        orderReceipt.Token = inPaymentInfo.Token;
						orderReceipt.RetRef = inPaymentInfo.RetRef;
                        orderReceipt.Exipry = inPaymentInfo.Expiry;
                        orderReceipt.BillingZip = inPaymentInfo.BillingZip;
                        if(DbLogon.SystemConfiguration.PaymentSettings.Processor == CreditCardProcessor.ObvitecPay)
                        {
                            // Only the ObvitecPay processor records a card fee on the receipt.
                            orderReceipt.CreditCardFee = inPaymentInfo.CreditCardFee;
                        }
                    }
                    orderReceipt.ApprovalCode = inPaymentInfo.ApprovalCode;
                    orderReceipt.Recp_TypeFlag = ReceiptType.Payment;
                    break;
                case PaymentType.Discount:
                    orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                    orderReceipt.Disc_Amt = inPaymentInfo.PaymentAmount;
                    orderReceipt.Recp_TypeFlag = ReceiptType.Payment;
                    // An empty discount account falls back to the standard "DIS" account code,
                    // which is looked up on every call.
                    if (inPaymentInfo.Disc_Act == "")
                        orderReceipt.Disc_Act = AccountCode.GetStandardAccountCode("DIS").ActCode;
                    else
                        orderReceipt.Disc_Act = inPaymentInfo.Disc_Act;
                    break;
                case PaymentType.ARReduction:
                    orderReceipt.SeqNum = (int)inPaymentInfo.ReceiptFileToPost;
                    // An AR reduction sets no amount field here; its amount goes straight into
                    // Tot_Amt below.
                    orderReceipt.Recp_TypeFlag = ReceiptType.ARDeduction;
                    break;
                case PaymentType.FinanceCharge:
                    // A finance charge uses a fixed receipt number of 0 and sequence 1 rather than
                    // ReceiptFileToPost, and takes the cached discount account.
                    orderReceipt.Recp_Num = 0;
                    orderReceipt.SeqNum = 1;
                    orderReceipt.FN_Charge = inPaymentInfo.PaymentAmount;
                    orderReceipt.Recp_TypeFlag = ReceiptType.FinanceCharge;
                    orderReceipt.Disc_Act = _discountAccountCode;
                    break;
                default:
                    break;
            }

            if (inPaymentInfo.PaymentType != PaymentType.ARReduction)
            {
                // Tot_Amt is the tendered money. For example, a 300.00 check with the cash and
                // card amounts at zero gives 300.00. A discount-only receipt gives 0.
                orderReceipt.Tot_Amt = MathHelper.Round(orderReceipt.Cash_Amt + orderReceipt.Card_Amt + orderReceipt.Check_Amt, 2);
            }
            else
            {
                orderReceipt.Tot_Amt = MathHelper.Round(inPaymentInfo.PaymentAmount, 2);
            }
            // The discount lowers the balance but is not part of Tot_Amt. For example, a balance
            // of 500.00 and a 20.00 discount with Tot_Amt 0 leave a balance of 480.00.
            orderReceipt.Balance = MathHelper.Round((inOrder.Balance) - (orderReceipt.Tot_Amt + orderReceipt.Disc_Amt), 2);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                //BEGIN TRAN
                try
                {
					// Everything from here until Commit or RollBack runs in one transaction. Any
					// exception rolls back and is reported in the response, so callers must check
					// the response, not catch.
					DbLogon.BeginTransation(cmd);

                    // The receipt is saved first; each later step runs only while the response
                    // holds no error.
                    response.AddResults(orderReceipt.Save());

                    if (!response.IsError)
                    {
                        //We need to save the token and expiry for future use
                        
                        //CardConnect
                        //We only allowed to save a token if:
                        //1. Token is not blank.
                        //2. Save Card has been checked in payment form.
                        //3. CustSeqNum property from payment info is valid and set so that we know which customer this token should be attached to.
                        //4. If same token does not already exist for this customer.  CardConnect has a bug where the same token can be returned for the same card!
                        //   This causes errors were one token will expire when the sibling token expires.
                        if(DbLogon.SystemConfiguration.PaymentSettings.Processor == CreditCardProcessor.CardConnect 
                            && !string.IsNullOrEmpty(inPaymentInfo.Token) && inPaymentInfo.SaveToken && inPaymentInfo.CustSeqNum != 0)
                        {
                            // The token is saved only when no row exists yet for this customer and
                            // token.
                            if (Model.Common.TokenInfo.Get(inPaymentInfo.CustSeqNum, inPaymentInfo.Token) == null)
                                new Model.Common.TokenInfo() { CustSeqNum = inPaymentInfo.CustSeqNum, BillingZip = inPaymentInfo.BillingZip, Token = inPaymentInfo.Token, Expiry = inPaymentInfo.Expiry, Inactive = false }.Save();
                        }

                        if (!response.IsError)
                        {
                            //Mark the preauth as used. 
                            if(DbLogon.SystemConfiguration.PaymentSettings.Processor == CreditCardProcessor.CardConnect 
                                || DbLogon.SystemConfiguration.PaymentSettings.Processor == CreditCardProcessor.ObvitecPay)
                            {
                                // The pre-authorization is found by the payment's RetRef; when
                                // none exists, nothing is changed.
                                Model.Common.PreAuth p = Model.Common.PreAuth.Get(inPaymentInfo.RetRef);
								
								if (p != null)
                                {
                                    p.PreAuthUsed = true;
                                    response.AddResults(p.Save());
								}
                            }
                        }



                        // The receipt is added before TotalOrder so that the recomputed Balance,
                        // later returned as NewBalance, already includes this payment.
                        inOrder.Receipts.Add(orderReceipt);
                        inOrder.TotalOrder();
                        response.AddResults(inOrder.Save(true));


                        if (!response.IsError)
                        {
                            //Payment not Allocation
                            if (inOrder.ERRM && inPaymentInfo.PaymentType != PaymentType.ARReduction)
                            {
                                Journal journalEntry = new Journal();

                                //Debt
                                journalEntry.Act_Code = inPaymentInfo.PaymentType == PaymentType.FinanceCharge ? "REC" : "RND";
                                journalEntry.Sub_Act = 0;
                                // The debit is the tendered total, or the finance charge for that
                                // type. The discount gets its own line
                                // copied from this entry, so debit plus discount equals the
                                // balance reduction.
                                journalEntry.Trans_Amt = inPaymentInfo.PaymentType == PaymentType.FinanceCharge ? MathHelper.Round(orderReceipt.FN_Charge, 2) : orderReceipt.Tot_Amt; //we dont use discount here because this amount is printed on the invoice 
                                journalEntry.Trans_Type = "D";
                                journalEntry.Description = inPaymentInfo.PaymentType == PaymentType.FinanceCharge ? "CURRENT FN. CHARGE" : "Order: " + inOrder.Inv_Num;
                                journalEntry.Trans_Date = orderReceipt.Pay_Date;
                                journalEntry.Comment = inPaymentInfo.PaymentType == PaymentType.FinanceCharge ? inOrder.Inv_Num : "Receipt: " + orderReceipt.Recp_Num;
                                journalEntry.Store_Loc = orderReceipt.Store_Loc;
                                journalEntry.OEInv_Num = inOrder.Inv_Num;
                                journalEntry.JobNumber = inOrder.JobNumber;
                                intJournalBatch.Add(journalEntry);

                                // A discount line is added only when the discount rounds to a
                                // nonzero amount. It is built from the debit entry and then given
                                // the discount amount and account.
                                if (MathHelper.Round(orderReceipt.Disc_Amt, 2) != 0)
                                {
                                    //Discount
                                    Journal discountLine = new Journal(journalEntry, true);
                                    discountLine.Trans_Amt = orderReceipt.Disc_Amt;
                                    discountLine.Act_Code = orderReceipt.Disc_Act;
                                    discountLine.Sub_Act = Convert.ToInt16(orderReceipt.Disc_Sub);
                                    intJournalBatch.Add(discountLine);
                                }

                                //Credit
                                Journal creditLine = new Journal(journalEntry, true);
                                // The credit balances the debit and discount lines together. For
                                // example, a debit of 300.00 with a 20.00 discount gives a credit
                                // of 320.00.
                                creditLine.Trans_Amt = MathHelper.Round(journalEntry.Trans_Amt + orderReceipt.Disc_Amt, 2);
                                // The credit account is "MCD" for claims. Otherwise it is "REC"
                                // when AgeFrom is set, "CST" for other regular payments, and "FNC"
                                // for finance charges.
                                if (inOrder.IsClaim)
                                {
                                    creditLine.Act_Code = "MCD";
                                }
                                else if (inPaymentInfo.PaymentType != PaymentType.FinanceCharge)
                                {
                                    //Cash Accounts for different orders / receivables
                                    //Receivables
                                    if (inOrder.AgeFrom != null)
                                        creditLine.Act_Code = "REC";
                                    else //Regular Orders
                                        creditLine.Act_Code = "CST";
                                }
                                else //Finance Charge
                                {
                                    creditLine.Act_Code = "FNC";
                                }
                                creditLine.Trans_Type = "C";
                                intJournalBatch.Add(creditLine);

                                //Post Journal
                                if (isJournalBatch)
                                {
                                    // The batch is posted only when it was created in this call.
                                    response.AddResults(intJournalBatch.Post());
                                }
                            }

                            if (!response.IsError)
                            {
                                // The return info is filled only on success. Otherwise the caller
                                // gets an empty PaymentReturnInfo.
                                returnInfo.Inv_Num = inOrder.Inv_Num;
                                returnInfo.NewBalance = inOrder.Balance;
                                returnInfo.SystemRefNum = orderReceipt.SystemRefNum;
                                if(orderReceipt.SeqNum != null)
                                    returnInfo.ReceiptConfigSeqNum = orderReceipt.SeqNum ?? 0;
                                else 
                                    returnInfo.ReceiptConfigSeqNum = 0;
                                returnInfo.ReceiptNumber = orderReceipt.Recp_Num;

                                //update Salesmanpayment record
                                if (DbLogon.SystemConfiguration.OrderEntry.SlmnPayType != 0)
                                {
                                    int ShareSalesmanCount = 1;
                                    // A commission is split only when both Salesman1 and Salesman2
                                    // are non-empty.
                                    if (inOrder.Salesman1 != "" && inOrder.Salesman2 != "")
                                        ShareSalesmanCount = 2;

                                    bool fullPayment = false;
                                    // Every salesman is judged on the same order-wide balance and
                                    // total paid.
                                    double g_balance = inOrder.Grand_Inv_Balance;
                                    var bg = BillingGroup.GetForOrder(inOrder);
                                    double paymentAmount = inOrder.TotalPaid;
                                    foreach (var salesman in inOrder.SalesmanRecords)
                                    {
                                        fullPayment = false;
                                        // Without a billing group, a salesman is settled only when
                                        // the balance rounds to zero.
                                        if (bg == null)
                                        {
                                            // this is Order Entry (NOT OE/BG), therefore no fiancial items are added, only goods and service. no retainage or fn charges exist.
                                            if (MathHelper.Round(g_balance, 2) == 0)
                                                fullPayment = true;
                                        }
                                        else
                                        {
                                            //retainage payments can free up a salesman if retainage seperate on this bg
                                            if (MathHelper.Round(g_balance, 2) == 0 || (g_balance <= MathHelper.Round(inOrder.Grand_Inv_Total * bg.RetainagePercent, 2) && salesman.RetainageSeperate && !salesman.RetainageLine))
                                                fullPayment = true;
                                        }

                                        if (fullPayment)
                                        {
                                            salesman.Debt_Settled = true;

                                            if (inOrder.Date_Paid != null)
                                                salesman.Date_Paid = inOrder.Date_Paid;
                                            else
                                                salesman.Date_Paid = Model.Types.Date.Now;

                                            if (salesman.Comm_Base_TypeFlag == CommissionBaseType.DeliveredAndPaid ||
                                                salesman.Comm_Base_TypeFlag == CommissionBaseType.DeliveredAndPaidLessRetainage)
                                            {
                                                // Records whose customer name contains the
                                                // un-job-cost or reverse markers keep their existing
                                                // Com_Base.
                                                if (!salesman.Cust_Name.Contains(Salesman.UnJobCostStr) && !salesman.Cust_Name.Contains(Salesman.ReverseStr))
                                                {
                                                    // The commission base is the total paid minus
                                                    // CC_Tax, halved for a named salesman when there are
                                                    // two. For example, 1000.00 paid with 30.00 tax
                                                    // gives 970.00, or 485.00 each.
                                                    salesman.Com_Base = MathHelper.Round((paymentAmount - inOrder.CC_Tax), 2);
                                                    if (ShareSalesmanCount == 2)
                                                    {
                                                        if (salesman.SalesmanName == inOrder.Salesman1 || salesman.SalesmanName == inOrder.Salesman2)
                                                        {
                                                            salesman.Com_Base = MathHelper.Round(salesman.Com_Base / ShareSalesmanCount, 2);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A salesman who is not settled is reset to unpaid,
                                            // which reverses any earlier settlement.
                                            salesman.Date_Paid = null;
                                            salesman.Debt_Settled = false;
                                        }
                                        // The loop stops before the next save once any error has
                                        // been recorded.
                                        if (response.IsError)
                                            break;
                                        response.AddResults(salesman.Save());
                                    }
                                }
                            }
                        }
                    }


                    // The commit or rollback depends only on the collected results, not on
                    // exceptions.
                    if (!response.IsError)
                    {
						DbLogon.Commit(cmd);
                    }
                    else
                    {
						DbLogon.RollBack(cmd);
					}
                }
                catch (Exception ex)
                {
					// An exception is recorded in the response as well as rolled back, so the
					// caller sees it in the returned result.
					response.AddResult("Payment", ex);
					DbLogon.RollBack(cmd);
				}
            }

			var ret = new Tuple<OperationResponseList, PaymentReturnInfo>(response, returnInfo);

			if (isJournalBatch)
			{
				intJournalBatch = null;
			}

            return ret;
        }

		public static Tuple<OperationResponseList, PaymentReturnInfo> MakePayment(string InInvNum, PaymentInfo inPaymentInfo)
        {
            // Loads the order by invoice number and passes no journal batch, so any journal lines
            // are posted inside the call.
            return  MakePayment(new Model.Composite.Order(Model.Common.Header.Get(InInvNum), false, false), inPaymentInfo);
        }

        /// <summary>
        /// returns ReceiptConfig.SeqNum based on cardprefix, if cardprefix provided and is valid
        /// or default Receipt Config based on store
        /// or most recent receipt file used
        /// or initial receipt config
        /// or if none exist, 0
        /// </summary>
        private static int GetReceiptCfgForCC(PaymentInfo inPaymentInfo, int InStore)
        {
            int ret = 0;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                try
                {                   
                    // Matches a card prefix against the characters starting at the second position
                    // of @P1, limited to the store or to DefaultStore 0. For example, the value
                    // "9412" matches the prefix "41".
                    cmd.CommandText = "SELECT RecpSeq FROM CreditCardConf " +
                                       "WHERE SUBSTRING(@P1,2,LEN(RTRIM(CardPrefix))) = CardPrefix " +
                                       "AND ((DefaultStore = @P2) OR (DefaultStore = 0))";
                    // The older processors match on Ref_No, and the token processors match on the
                    // token.
                    if(DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.CardConnect &&
                        DbLogon.SystemConfiguration.PaymentSettings.Processor != CreditCardProcessor.ObvitecPay)
                        SqlHelper.AddWithValue (cmd, "@P1", inPaymentInfo.Ref_No);//obsolete cc prefix support--not used
                    else
                        SqlHelper.AddWithValue(cmd, "@P1", inPaymentInfo.Token);
                    SqlHelper.AddWithValue(cmd, "@P2", InStore);
                    SqlHelper.DumpSqlCommand(cmd, false);
                    ret = SqlHelper.ExecuteScalar<int>(cmd, 0);
                    
                    // Each fallback runs only while the result is still 0, reusing the same
                    // command and its parameters.
                    if (ret == 0)
                    {                        
                        // The lowest active receipt file set as the default for the store.
                        cmd.CommandText = "SELECT SeqNum FROM ReceiptConfig WHERE DefaultStore = @P2 AND InActive = 0 ORDER BY ReceiptConfig.SeqNum";
                        ret = SqlHelper.ExecuteScalar<int>(cmd, 0);                        
                    }
                    if (ret == 0)
                    {                       
                        // The lowest receipt file SeqNum already used on a receipt whose
                        // configuration is active.
                        cmd.CommandText = "SELECT TOP 1 SeqNum FROM Receipt WHERE SeqNum IN (SELECT SeqNum FROM ReceiptConfig WHERE InActive = 0) ORDER BY SeqNum";
                        ret = SqlHelper.ExecuteScalar<int>(cmd, 0);                        
                    }
                    if (ret == 0)
                    {                        
                        // The last fallback is the lowest active receipt configuration; if there
                        // is none, 0 is returned.
                        cmd.CommandText = "SELECT TOP 1 SeqNum FROM ReceiptConfig WHERE InActive = 0 ORDER BY SeqNum";
                        ret = SqlHelper.ExecuteScalar<int>(cmd, 0);                        
                    }
                }
                catch (Exception)
                {
                }
            }
            return ret;
        }

        
        public static string GetPreAuth(string inInv_Num)
        {
            string retStr = "";
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            }
            return retStr;
        }
    }
}
