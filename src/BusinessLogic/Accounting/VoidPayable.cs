/*
 * Voids an accounts-payable record and posts an offsetting negative payable. Void first collects
 * validation errors: an Order Entry tie that fails a date check, a flagged payable, a paid payable
 * when not voiding a check, or one already voided. With no errors, one transaction on a single
 * command marks the original Void and saves it, builds a negated copy under a new invoice number
 * from GetVoidInvNum, saves that, and flags linked items and rolls as AP_Voided. The caller gets
 * both payables in a VoidedPayable, plus the collected response.
 */
using System;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using Types = Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Accounting
{
    public class VoidPayable
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VoidPayable).FullName);

        /// <summary>
        /// Testing skips every Save call but still opens the transaction and ends it with a commit
        /// or rollback. inJournalPoster is attached to both the original and the negative copy, so
        /// their postings share one journal batch object.
        /// </summary>
        public static Tuple<VoidedPayable, OperationResponseList> Void(Payable APToVoid, bool voidingCheck, bool Testing = false, JournalBatchPostings inJournalPoster = null)
        {
            Payable APNeg = null;
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, nameof(Payable));

            response.Validation = new Zenlavo.Model.Validation.ValidationResultList(ModelOperation.Save, nameof(Payable));
            
            if (APToVoid != null)
            {
                APToVoid.JournalBatchPostingsToUse = inJournalPoster;
                
                if(APToVoid.ApToIns != null)
                {
                    Types.Date dateUsed;
                    using (SqlCommand query = DbLogon.SqlCommand)
                    {
                        query.CommandText = "Select Del_Date From dbo.Header with (NOLOCK) Where Inv_Num = @Inv_Num and Inv_Type = ''";
                        SqlHelper.AddWithValue(query, "@Inv_Num", APToVoid.ApToIns.OEInv_Num);

                        dateUsed = SqlHelper.ExecuteScalar<Types.Date>(query, null);
                    }

                    // The tie is allowed only when the order header has a delivery date on or
                    // before the journal date. A missing date or a later one blocks the void.
                    if(dateUsed == null || dateUsed > DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                    {
                        response.Validation.AddResult(nameof(Payable), $"Cannot void payable tied to Order Entry. Tied to Invoice Number: {APToVoid.ApToIns.OEInv_Num}. Remove tie and then void.");
                    }
                }
                
                if(APToVoid.Tagged)
                {
                    response.Validation.AddResult(nameof(Payable), "Cannot void a flagged payable");
                }
                
                if (voidingCheck == false && APToVoid.StatusFlag == PayableStatus.Paid)
                {
                    response.Validation.AddResult(nameof(Payable), "Cannot void a paid payable");
                }

                if (APToVoid.StatusFlag == PayableStatus.Void)
                {
                    response.Validation.AddResult(nameof(Payable), "Payable is voided already");
                }
                

                // Every check above adds to the response instead of returning early, so the caller
                // sees all failures at once. Any one of them skips the whole transaction.
                if (!response.IsError)
                {
                    using (SqlCommand query = DbLogon.SqlCommand)
                    {
                        DbLogon.BeginTransation(query);

                        Types.Date ApDate;

                        // When the invoice date falls in a closed period, today is used. ApDate is
                        // only applied to the negative copy when the loaded copy already has a
                        // paid date.
                        if (DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(APToVoid.InvoiceDate))
                        {
                            ApDate = Types.Date.Now;
                        }
                        else
                        {
                            ApDate = APToVoid.InvoiceDate;
                        }

                        // The copy is loaded before APToVoid's status and paid fields are changed
                        // below. The DatePaid test on APNeg therefore reflects the stored payable,
                        // not these edits.
                        APNeg = Payable.Get(APToVoid.SeqNum, false, false, false);
                        APNeg.JournalBatchPostingsToUse = inJournalPoster;

                        APToVoid.StatusFlag = PayableStatus.Void;

                        // An unpaid payable is closed out as paid by a VOID check on the standard
                        // CHK account, dated today. If the invoice date is still in the future,
                        // that date is used instead.
                        if (APToVoid.DatePaid == null)
                        {
                            if (APToVoid.InvoiceDate <= Types.Date.Now)
                            {
                                APToVoid.DatePaid = Types.Date.Now;
                            }
                            else
                            {
                                APToVoid.DatePaid = APToVoid.InvoiceDate;
                            }

                            APToVoid.CheckNumber = "VOID";
                            APToVoid.CheckAccount = AccountCode.GetStandardAccountCode("CHK").ActCode;
                        }

                        if (!Testing)
                            response.AddResults(APToVoid.Save(true));

                        // The negative copy is built only if saving the original added no error.
                        // An error still reaches the rollback below.
                        if (!response.IsError)
                        {
                            //clear out what we what we need to use for the negative reversing entry
                            APNeg.SeqNum = 0;
                            APNeg.InvoiceNumber = GetVoidInvNum(APNeg.InvoiceNumber, APNeg.Supplier);
                            
                            // For an unpaid payable whose invoice date has arrived, the copy is
                            // dated today when the invoice date is on or before the journal date.
                            // Otherwise it keeps the invoice date. For example, with a journal
                            // date of the 31st and an invoice on the 20th, the copy is dated
                            // today.
                            if (APNeg.DatePaid == null)
                            {
                                if (APToVoid.InvoiceDate <= Types.Date.Now)
                                {
                                    if(APToVoid.InvoiceDate <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                                    {
                                        APNeg.InvoiceDate = Types.Date.Now;
                                    }
                                    else
                                    {
                                        APNeg.InvoiceDate = APToVoid.InvoiceDate;
                                    }
                                    
                                    APNeg.DatePaid = Types.Date.Now;
                                }
                                else
                                {
                                    APNeg.InvoiceDate = APNeg.InvoiceDate;
                                    APNeg.DatePaid = APNeg.InvoiceDate;
                                }

                                APNeg.TransDate = Types.Date.Now;
                                APNeg.CheckNumber = "VOID";
                                APNeg.CheckAccount = AccountCode.GetStandardAccountCode("CHK").ActCode;
                            }
                            else
                            {
                                APNeg.InvoiceDate = ApDate;
                                APNeg.DatePaid = ApDate;
                                APNeg.TransDate = Types.Date.Now;
                            }

                            

                            // Header totals are negated so the copy offsets the original, e.g. an
                            // InvoiceTotal of 250.00 becomes -250.00.
                            APNeg.InvoiceTotal = APNeg.InvoiceTotal * -1;
                            APNeg.NonDiscountable = APNeg.NonDiscountable * -1;
                            APNeg.Discountable = APNeg.Discountable * -1;
                            APNeg.StatusFlag = PayableStatus.Void;

                            foreach (PayableDetail pd in APNeg.PayableDetails)
                            {
                                pd.SeqNum = 0;
                                pd.Amount = pd.Amount * -1;
                                // Detail amounts are always negated, but GSTAmt only for GST or
                                // CAP codes. Other codes keep their tax amount unchanged.
                                if (pd.GSTCode == "GST" || pd.GSTCode == "CAP")
                                {
                                    pd.GSTAmt = pd.GSTAmt * -1;
                                }
                            }

                            if (!Testing)
                            {
                                response.AddResults(APNeg.Save(true));

                                //mark any items or rolls on this payable as voided
                                foreach (var item in ItemInventory.GetItemsOnPayable(APToVoid.Supplier, APToVoid.InvoiceNumber))
                                {
                                    item.AP_Voided = true;

                                    response.AddResults(item.Save(true));
                                }

                                foreach (var roll in RollInventory.GetRollsOnPayable(APToVoid.Supplier, APToVoid.InvoiceNumber))
                                {
                                    roll.AP_Voided = true;

                                    response.AddResults(roll.Save(true));
                                }
                            }

                        }

                        // Commit happens only when no result in the response is an error. If the
                        // commit or rollback throws, the exception is logged, recorded in the
                        // response and followed by a rollback.
                        try
                        {
                            if (!response.IsError)
                            {
                                DbLogon.Commit(query);
                            }
                            else
                                DbLogon.RollBack(query);
                        }
                        catch (Exception ex)
                        {
                            LOG.Error(ex);
                            response.AddResult(nameof(Payable), ex);
                            DbLogon.RollBack(query);
                        }
                    }

                }
            }
            else
            {
                response.Validation.AddResult(nameof(Payable), "error finding payable to void");
            }

            // A tuple is returned on every path. NegativeAP is null when APToVoid was null or
            // validation failed, and VoidAP is null when no payable was passed.
            return new Tuple<VoidedPayable, OperationResponseList>( new VoidedPayable(APToVoid, APNeg), response);
        }
        
        /// <summary>
        /// Builds the first free void invoice number for the supplier. The base is cut to 15
        /// characters and "*VD-" plus a three-digit counter from 001 to 999 is appended, giving at
        /// most 22 characters. For example, "INV500" tries "INV500*VD-001" and then "INV500*VD-002"
        /// while a row with that number already exists.
        /// </summary>
        public static string GetVoidInvNum(string inInvNum, string inSupplier)
        {
            string invNum = "";
            using (SqlCommand CMD = DbLogon.SqlCommand)
            {
                string TempInvNum = (inInvNum.Length >= 15) ? inInvNum.Substring(0, 15) : inInvNum;
                for (int index = 1; index < 1000; index++)
                {
                    // One command is reused, so parameters are cleared each pass before being
                    // re-added.
                    CMD.Parameters.Clear();
                    invNum = TempInvNum + "*VD-" + index.ToString().PadLeft(3, '0');
                    CMD.CommandText = "Select Count(*) From [ActsPay] Where [Supplier] = @P1 AND [Inv_Num] = @P2";
                    SqlHelper.AddWithValue(CMD, "@P1", inSupplier);
                    SqlHelper.AddWithValue(CMD, "@P2", invNum);
                    // A null count reads as -1, which is treated as taken. If all 999 are taken,
                    // the loop ends and the last candidate, ending "*VD-999", is returned.
                    if (SqlHelper.ExecuteScalar<int>(CMD, -1) == 0)
                        break;
                }
            }
            return invNum;
            
        }
    }

    /// <summary>
    /// Holds the outcome of a void: the original payable after it was marked Void, and the negative
    /// reversing copy. The parameterless constructor fills both with new Payable objects built from
    /// ActsPay.Get(0). The other constructor keeps whatever it is given, including null.
    /// </summary>
    public class VoidedPayable
    {
        public Payable VoidAP { get; set; }
        public Payable NegativeAP { get; set; }

        public VoidedPayable()
        {
            VoidAP = new Payable(ActsPay.Get(0), true, true, false);
            NegativeAP = new Payable(ActsPay.Get(0), true, true, false);
        }
        public VoidedPayable(Payable voidAP, Payable negAP)
        {
            VoidAP = voidAP;
            NegativeAP = negAP;
        }
    }
}
