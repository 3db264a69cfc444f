/*
 * Splits one payable into two: the original keeps part of its amounts and a clone receives the
 * rest, in proportion to the requested new amount. Split picks the clone's invoice number by
 * adding or incrementing a two-digit "/Snn" suffix. It divides the discountable, non-discountable
 * and per-detail amount and GST figures with AmountSplitter, validates through
 * SplitPayableValidator and saves both payables in one transaction. The returned tuple carries the
 * response, the original and the clone, whose in-memory amounts reflect the split even when the
 * save is rolled back.
 */
using System;
using System.Data.SqlClient;

using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.BusinessLogic;
using Zenlavo.Model.Composite;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    public class SplitPayable
    {
        internal Payable _payable;
        internal double _oldAmount;
        internal double _newAmount;
        internal Date _invoiceDate;
        internal Date _dueDate;

        /// <summary>
        /// The old amount is read only when a payable is given; a null due date means the clone
        /// keeps the original's due date.
        /// </summary>
        public SplitPayable(Payable inPayable, double inNewAmount, Date inDueDate)
        {
            this._payable = inPayable;
            if (this._payable != null)
            {
                this._oldAmount = this._payable.InvoiceTotal;
            }
            this._newAmount = inNewAmount;
            this._dueDate = inDueDate;
        }
        public Tuple<OperationResponseList, Payable, Payable> Split()
        {
            // The clone is taken here, before any amount on the original changes.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "SplitPayable");
            
            // clone the existing payable into a new one
            Payable newp = new Payable(this._payable, false);
            IDataValidator iv = this.GetDataValidator();

            // find the next invoice number
            string newInvNumber = "";
            if (!response.IsError)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "Select Max(Inv_Num) From dbo.ActsPay with (NOLOCK) Where Supplier = @P1 and Inv_Num Like @P2";
                    SqlHelper.AddWithValue(command, "@P1", this._payable.Supplier);
                    // The prefix is at most the first 17 characters of the invoice number, and the
                    // pattern matches it followed by "/S" and two digits. MAX over strings finds
                    // the highest suffix because the suffix is always two digits.
                    SqlHelper.AddWithValue(command, "@P2", this._payable.InvoiceNumber.Substring(0, (this._payable.InvoiceNumber.Length >= 17) ? 17 : this._payable.InvoiceNumber.Length) + "/S[0-9][0-9]");
                    newInvNumber = SqlHelper.ExecuteScalar<string>(command, "");
                    try
                    {
                        // Example: for INV100 with INV100/S03 already saved, the next number is
                        // INV100/S04; with no match the query gives an empty string and the result
                        // is INV100/S01.
                        if (!newInvNumber.Contains("/S"))
                        {
                            newInvNumber = this._payable.InvoiceNumber.Substring(0, (this._payable.InvoiceNumber.Length >= 17) ? 17 : this._payable.InvoiceNumber.Length) + "/S01";
                        }
                        else
                        {
                            int num = Convert.ToInt32(newInvNumber.Substring(newInvNumber.Length - 2, 2)) + 1;
                            if (num < 100)
                            {
                                newInvNumber = newInvNumber.Substring(0, newInvNumber.Length - 2) + num.ToString("00");
                            }
                            else
                            {
                                // A suffix that would reach 100 after /S99 stops the split with an
                                // error, and nothing is saved.
                                response.AddResult("SplitPayable", "Invoice Number overflow");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // If the last two characters are not digits, "/S01" is appended to
                        // whatever the query returned.
                        newInvNumber += "/S01";
                    }

                    if (!response.IsError)
                    {
                        // we use this ratio to figure out the split amounts
                        double ratio = this._newAmount / this._payable.InvoiceTotal;
                        // split each amount using the same ratio
                        AmountSplitter discSplit = new AmountSplitter(this._payable.Discountable);
                        // Example: an invoice total of 1000 and a new amount of 250 give a ratio
                        // of 0.25; the clone takes the split share and the original keeps the
                        // leftover.
                        discSplit.Split(ratio);
                        AmountSplitter nonDiscSplit = new AmountSplitter(this._payable.NonDiscountable);
                        nonDiscSplit.Split(ratio);

                        // step 1: set the new invoice 
                        newp.Supplier = this._payable.Supplier;
                        newp.InvoiceNumber = newInvNumber;
                        newp.InvoiceDate = this._payable.InvoiceDate;
                        if (this._dueDate == null)
                        {
                            newp.DueDate = this._payable.DueDate;
                        }
                        else
                        {
                            newp.DueDate = this._dueDate;
                        }
                        newp.NonDiscountable = nonDiscSplit.SplitAmount;
                        this._payable.NonDiscountable = nonDiscSplit.LeftOverAmount;
                        newp.Discountable = discSplit.SplitAmount;
                        this._payable.Discountable = discSplit.LeftOverAmount;

                        // step 2: figure out payable details
                        foreach (PayableDetail pd in this._payable.PayableDetails)
                        {
                            AmountSplitter aspd = new AmountSplitter(pd.Amount);
                            AmountSplitter agstpd = new AmountSplitter(pd.GSTAmt);
                            aspd.Split(ratio);
                            // Original details keep the leftover share, while the loop below gives
                            // the clone's details the split share at the same ratio.
                            pd.Amount = aspd.LeftOverAmount;
                            agstpd.Split(ratio);
                            pd.GSTAmt = agstpd.LeftOverAmount;
                        }
                        foreach (PayableDetail pd in newp.PayableDetails)
                        {
                            AmountSplitter aspd = new AmountSplitter(pd.Amount);
                            AmountSplitter agstpd = new AmountSplitter(pd.GSTAmt);
                            aspd.Split(ratio);
                            pd.Amount = aspd.SplitAmount;
                            agstpd.Split(ratio);
                            pd.GSTAmt = agstpd.SplitAmount;
                        }
                        // validate the input data
                        response.Validation = iv.Validate(ModelOperation.Save);
                        // Validation runs after the amounts are set but before the transaction
                        // opens, so a failing split saves nothing.
                        if (!response.IsError)
                        {
                            bool saveCompleted = false;
                            try
                            {
                                DbLogon.BeginTransation(command);
                                response.AddResults(this._payable.Save(true));
                                if (!response.IsError)
                                {
                                    response.AddResults(newp.Save(true));
                                }
                                // If either Save throws, this flag stays false and the finally
                                // block rolls back before the exception reaches the caller.
                                saveCompleted = true;
                            }
                            finally
                            {
                                if (saveCompleted && !response.IsError)
                                {
                                    DbLogon.Commit(command);
                                }
                                else
                                {
                                    DbLogon.RollBack(command);
                                }
                            }

                        }
                    }
                }
            }
            return new Tuple<OperationResponseList, Payable, Payable>(response, this._payable, newp);
        }

        /// <summary>
        /// The validator receives this instance and can read its internal fields.
        /// </summary>
        public IDataValidator GetDataValidator()
        {
            return new SplitPayableValidator(this);
        }
    }   //  Class SplitPayable
}   //  Namespace Zenlavo.BusinessLogic.Accounting.Payables
