/*
 * Creates, loads and saves overage invoices, each tied to an original invoice that its header
 * names through Control_Num. Each Overage wraps one Header and loads that original Order when it
 * is constructed. Save works in one transaction while holding a record lock on the original order.
 * It totals the overage as the difference between the combined totals and the original header,
 * saves the header and notes, copies line edits and new lines onto the original order, then links
 * the overage headers through NextHead and PrevHead. The static factories return null or an empty
 * list rather than throw.
 */
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Zenlavo.Model.Composite
{
    public class Overage : ICommentRecSeqnumProvider, ILockable
    {
        /// <summary>
        /// Static, so one lock object is shared by every Overage in the running program.
        /// GenerateInvoiceNumber holds it across the whole stored-procedure call, so threads
        /// request numbers one at a time; separate processes are not coordinated by it.
        /// </summary>
        private static Object InvoiceNumberLock = new Object();

        #region Creators and Getters

        /// <summary>
        /// Leaves the header, original order and both note buffers null; the internal constructor
        /// chains here first and then sets all four.
        /// </summary>
        public Overage()
        {
            this.OverageHeader = null;
            this.OriginalOrder = null;

            this.InternalNote = null;
            this.CustomNote = null;
        }
        /// <summary>
        /// Loads the original order with Order.Get using the header's Control_Num, so Control_Num
        /// must already hold the original invoice number, and constructing an Overage reads the
        /// database. The flag is stored on that order as IsCreateFromBidProTemplate.
        /// </summary>
        internal Overage(Header header, bool isCreateFromBidProEstimate)
            : this()
        {
            this.OverageHeader = header;
            this.OriginalOrder = Order.Get(OrderTypeFlag.Order, this.OverageHeader.Control_Num, true, true);
            this.OriginalOrder.IsCreateFromBidProTemplate = isCreateFromBidProEstimate;

            // Both note buffers receive this object as their ICommentRecSeqnumProvider, so they
            // key off CommentRecordSeqNum, which comes from the overage header and not from the
            // original order.
            this.InternalNote = new CommentsBuffer(CommentType.OverageInternalNote, this);
            this.CustomNote = new CommentsBuffer(CommentType.OverageCustomNote, this);
        }

        #endregion

        #region Header Pass Through
        public Header OverageHeader { get; private set; }

        public Order OriginalOrder { get; private set; }

        /// <summary>
        /// Writes go straight to the header; the overage keeps no copy of its own.
        /// </summary>
        public int SeqNum
        {
            get { return this.OverageHeader.SeqNum; }
            set { this.OverageHeader.SeqNum = value; }
        }

        public int CommentRecordSeqNum
        {
            get { return this.OverageHeader.CommentRecordSeqNum; }
        }

        #region Locking
        /// <summary>
        /// LockType and the three lock values all come from the overage header, so locking this
        /// object locks the overage record; Save separately locks the original order.
        /// </summary>
        public LockType LockType
        {
            get { return this.OverageHeader.LockType; }
        }

        public object LockValue1
        {
            get { return this.OverageHeader.LockValue1; }
        }

        public object LockValue2
        {
            get { return this.OverageHeader.LockValue2; }
        }

        public object LockValue3
        {
            get { return this.OverageHeader.LockValue3; }
        }

        #endregion

        /// <summary>
        /// Mirrors the header's flag; Total uses it to choose how the charge and the two tax fields
        /// are filled.
        /// </summary>
        public bool IsInsert
        {
            get { return this.OverageHeader.IsInsert; }
        }

        #region Properties inside H_OVERAGE and not H_RECORD

        /// <summary>
        /// These fields are read from and written to the overage header only. Total overwrites the
        /// amounts from Mat_Only down to Date_Paid on each save that does not skip totaling.
        /// </summary>
        public int CustSeqNum
        {
            get { return this.OverageHeader.CustSeqNum; }
            set { this.OverageHeader.CustSeqNum = value; }
        }

        public String Cust_Name
        {
            get { return this.OverageHeader.Cust_Name; }
            set { this.OverageHeader.Cust_Name = value; }
        }
        public String Cust_Addr1
        {
            get { return this.OverageHeader.Cust_Addr1; }
            set { this.OverageHeader.Cust_Addr1 = value; }
        }
        public String Cust_Addr2
        {
            get { return this.OverageHeader.Cust_Addr2; }
            set { this.OverageHeader.Cust_Addr2 = value; }
        }
        public String Cust_City
        {
            get { return this.OverageHeader.Cust_City; }
            set { this.OverageHeader.Cust_City = value; }
        }
        public String Cust_State
        {
            get { return this.OverageHeader.Cust_State; }
            set { this.OverageHeader.Cust_State = value; }
        }
        public String Cust_Zip
        {
            get { return this.OverageHeader.Cust_Zip; }
            set { this.OverageHeader.Cust_Zip = value; }
        }

        public String Cust_County
        {
            get { return this.OverageHeader.Cust_County; }
            set { this.OverageHeader.Cust_County = value; }
        }

        public String Telephone1
        {
            get { return this.OverageHeader.Telephone1; }
            set { this.OverageHeader.Telephone1 = value; }
        }

        public String Telephone2
        {
            get { return this.OverageHeader.Telephone2; }
            set { this.OverageHeader.Telephone2 = value; }
        }

        public String Salesman1
        {
            get { return this.OverageHeader.Salesman1; }
            set { this.OverageHeader.Salesman1 = value; }
        }

        public String Salesman2
        {
            get { return this.OverageHeader.Salesman2; }
            set { this.OverageHeader.Salesman2 = value; }
        }

        public bool SalesRepLocked
        {
            get { return this.OverageHeader.SalesRepLocked; }
            set { this.OverageHeader.SalesRepLocked = value; }
        }

        public String LongPONum
        {
            get { return this.OverageHeader.LongPONum; }
            set { this.OverageHeader.LongPONum = value; }
        }

        /// <summary>
        /// After Total this holds only the overage's share: the combined material total minus the
        /// original header's Mat_Only. The other amounts below follow the same pattern.
        /// </summary>
        public double Mat_Only
        {
            get { return this.OverageHeader.Mat_Only; }
            set { this.OverageHeader.Mat_Only = value; }
        }

        public double Labor
        {
            get { return this.OverageHeader.Labor; }
            set { this.OverageHeader.Labor = value; }
        }

        public double MiscCharge
        {
            get { return this.OverageHeader.MiscCharge; }
            set { this.OverageHeader.MiscCharge = value; }
        }

        public double CC_Tax
        {
            get { return this.OverageHeader.CC_Tax; }
            set { this.OverageHeader.CC_Tax = value; }
        }

        public double MiscTax
        {
            get { return this.OverageHeader.MiscTax; }
            set { this.OverageHeader.MiscTax = value; }
        }

        public double Inv_Total
        {
            get { return this.OverageHeader.Inv_Total; }
            set { this.OverageHeader.Inv_Total = value; }
        }

        public double Grand_Inv_Total
        {
            get { return this.OverageHeader.Grand_Inv_Total; }
            set { this.OverageHeader.Grand_Inv_Total = value; }
        }

        public double Tot_Pay
        {
            get { return this.OverageHeader.Tot_Pay; }
            set { this.OverageHeader.Tot_Pay = value; }
        }

        public double Disc_Amt
        {
            get { return this.OverageHeader.Disc_Amt; }
            set { this.OverageHeader.Disc_Amt = value; }
        }

        public double FC_Current
        {
            get { return this.OverageHeader.FC_Current; }
            set { this.OverageHeader.FC_Current = value; }
        }

        public double Balance
        {
            get { return this.OverageHeader.Balance; }
            set { this.OverageHeader.Balance = value; }
        }

        public double DispMatOnly
        {
            get { return this.OverageHeader.DispMatOnly; }
            set { this.OverageHeader.DispMatOnly = value; }
        }

        public double DispLabor
        {
            get { return this.OverageHeader.DispLabor; }
            set { this.OverageHeader.DispLabor = value; }
        }

        public double DispMiscCharge
        {
            get { return this.OverageHeader.DispMiscCharge; }
            set { this.OverageHeader.DispMiscCharge = value; }
        }

        public bool ApplyCARecycleFee
        {
            get { return this.OverageHeader.ApplyCARecycleFee; }
            set { this.OverageHeader.ApplyCARecycleFee = value; }
        }

        public double CA_RecycleFee
        {
            get { return this.OverageHeader.CA_RecycleFee; }
            set { this.OverageHeader.CA_RecycleFee = value; }
        }

        public double SqYdCarpet
        {
            get { return this.OverageHeader.SqYdCarpet; }
            set { this.OverageHeader.SqYdCarpet = value; }
        }

        public Date Date_Paid
        {
            get { return this.OverageHeader.Date_Paid; }
            set { this.OverageHeader.Date_Paid = value; }
        }
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// The two note buffers, of types OverageInternalNote and OverageCustomNote; Save writes
        /// both only after the header saves without error.
        /// </summary>
        public CommentsBuffer InternalNote
        {
            get;
            private set;
        }

        public CommentsBuffer CustomNote
        {
            get;
            private set;
        }
        #endregion

        #region Save Methods

        /// <summary>
        /// Saves the overage and updates the original order in one transaction. existingLines is
        /// iterated by Total and by the merge loop, so a null list there ends in a caught
        /// exception; newOrderLines may be null. Exceptions are turned into entries of the returned
        /// list instead of being thrown.
        /// </summary>
        public OperationResponseList Save(List<OverageLine> existingLines, List<OrderLine> newOrderLines, bool skipTotaling = false)
        {
            // Captured before the header is saved, so later steps still know whether this call
            // began as an insert.
            bool isInsert = (this.OverageHeader.ExistsInDatabase == false);

            OperationResponseList results = new OperationResponseList((isInsert == true ? ModelOperation.Insert : default(ModelOperation)), false, "Overage");
            LockResults lockRslts = null;

            // The same command carries the transaction, the record lock, the unlock and the commit
            // or rollback.
            using (var cmd = DbLogon.SqlCommand)
            {
                try
                {
                    DbLogon.BeginTransation(cmd);

                    // If OwnLock comes back false, nothing below is written and the call returns
                    // the could-not-lock entry.
                    lockRslts = DbLogon.RecordLocking.Lock(this.OriginalOrder, true, cmd, false);

                    if (lockRslts.OwnLock)
                    {
                        if (isInsert == true)
                        {
                            // The number comes from GenerateInvoiceNumber, which runs on its own
                            // command and returns null if the stored procedure fails; that null is
                            // written to Inv_Num as is.
                            this.OverageHeader.Inv_Num = this.GenerateInvoiceNumber();
                            this.OverageHeader.DateEntered = Date.Now;

                            //* Set these fields with original order info so dates can be opened and see overage invoices.
                            this.OverageHeader.Job_Name = this.OriginalOrder.Job_Name;
                            this.OverageHeader.JobAddr1 = this.OriginalOrder.JobAddr1;
                            this.OverageHeader.JobAddr2 = this.OriginalOrder.JobAddr2;
                            this.OverageHeader.Job_City = this.OriginalOrder.Job_City;
                            this.OverageHeader.Job_State = this.OriginalOrder.Job_State;
                            this.OverageHeader.Job_Zip = this.OriginalOrder.Job_Zip;
                            this.OverageHeader.Job_County = this.OriginalOrder.Job_County;
                            this.OverageHeader.Telephone1 = this.Telephone1;
                            this.OverageHeader.Telephone2 = this.Telephone2;
                            this.OverageHeader.Job_Type = this.OriginalOrder.Job_Type;
                            //* Set these fields with original order info so dates can be opened and see overage invoices. -end

                            this.OverageHeader.Store = this.OriginalOrder.Store;
                            // Store, tax status and commission split are copied from the original
                            // order only on insert; later saves of this overage do not copy them
                            // again.
                            this.OverageHeader.Tax_Status = this.OriginalOrder.Tax_Status;
                            this.OverageHeader.CommSplitPerc = this.OriginalOrder.CommSplitPerc;
                        }


                        // An invoice date is filled only when missing, so an existing date
                        // survives every later save.
                        if (this.OverageHeader.Inv_Date == null)
                        {
                            this.OverageHeader.Inv_Date = Date.Now;
                        }

                        // With skipTotaling true, the amounts already on the header are saved
                        // unchanged and line totals are not recomputed either.
                        if (skipTotaling == false)
                        {
                            this.Total(this.OriginalOrder.Header, existingLines, newOrderLines);
                        }

                        // The header is saved with validation. An error here skips the notes, the
                        // line merge, the original order save and the chain linking, but the
                        // Refresh below still runs.
                        results.AddResults(this.OverageHeader.Save(skipValidation: false));

                        if (results.IsError == false)
                        {
                            // Only a newly inserted header is appended to the original order's
                            // Overages collection.
                            if (isInsert)
                                this.OriginalOrder.Overages.Add(this.OverageHeader);
                            results.AddResults(this.InternalNote.Save(false));
                            results.AddResults(this.CustomNote.Save(false));
                        }

                        // Refresh runs whatever the outcome so far, before new lines are appended
                        // to the original order and before its next line number is read.
                        this.OriginalOrder.Refresh();

                        if (results.IsError == false)
                        {
                            short lineNumber = this.OriginalOrder.GetNextOrderLineNumber();

                            if (newOrderLines != null)
                            {
                                foreach (var l in newOrderLines)
                                {
                                    // Only lines not yet in the database and flagged IsOrderLine
                                    // are taken. Each gets the original invoice number, not the
                                    // overage's, and joins the original order's lines, so it is
                                    // saved with that order.
                                    if (l.ExistsInDatabase == false && l.IsOrderLine == true)
                                    {
                                        l.Inv_Num = this.OriginalOrder.Inv_Num;
                                        l.Line_Num = lineNumber;
                                        ++lineNumber;
                                        this.OriginalOrder.Lines.Add(l);
                                    }
                                }
                            }

                            // Copies the overage's line edits onto the original order's lines,
                            // matching original Line_Num to overage LineNumber; original lines
                            // with no matching overage line are left alone.
                            foreach (var originalLine in this.OriginalOrder.Lines)
                            {
                                foreach (var overageLine in existingLines)
                                {
                                    if (originalLine.Line_Num == overageLine.LineNumber)
                                    {
                                        //* Does not add new lines.
                                        overageLine.Merge(originalLine);
                                        // Only the first overage line with this number is merged.
                                        break;
                                    }
                                }
                            }

                            // The original order is saved, with the merged and appended lines,
                            // inside the same transaction.
                            results.AddResults(this.OriginalOrder.Save(skipValidation: false));
                        }

                        //map the over-invoices.
                        if (results.IsError == false)
                        {
                            if (this.OriginalOrder != null)
                            {
                                // Overage headers are sorted by SeqNum, so the chain runs in
                                // ascending SeqNum.
                                var overageList = this.OriginalOrder.Overages.OrderBy(s => s.SeqNum).ToList();

                                // With none listed, the original order points at this overage
                                // through NextHead.
                                if (overageList.Count == 0)
                                {
                                    this.OriginalOrder.NextHead = this.OverageHeader.SeqNum;
                                    results.AddResults(this.OriginalOrder.Save(skipValidation: false));
                                }
                                else if (overageList.Count == 1)
                                {
                                    // With one overage, the original order's NextHead points to
                                    // it; PrevHead is not set on the overage here.
                                    this.OriginalOrder.NextHead = overageList[0].SeqNum;
                                    results.AddResults(this.OriginalOrder.Save(skipValidation: false));
                                }
                                else if (overageList.Count == 2)
                                {
                                    // With two, the first and second are linked both ways; the
                                    // original order's NextHead is not written in this branch.
                                    overageList[0].NextHead = overageList[1].SeqNum;
                                    overageList[1].PrevHead = overageList[0].SeqNum;
                                    results.AddResults(overageList[0].Save(skipValidation: false));
                                    results.AddResults(overageList[1].Save(skipValidation: false));
                                }
                                else
                                {
                                    // With three or more, only the last two are linked. Example:
                                    // SeqNums 40, 52 and 67 give 52.NextHead = 67 and 67.PrevHead
                                    // = 52, and the link between 40 and 52 is left as it is.
                                    int lastOnList = overageList.Count - 1;
                                    overageList[lastOnList - 1].NextHead = overageList[lastOnList].SeqNum;
                                    overageList[lastOnList].PrevHead = overageList[lastOnList - 1].SeqNum;
                                    results.AddResults(overageList[lastOnList].Save(skipValidation: false));
                                    results.AddResults(overageList[lastOnList - 1].Save(skipValidation: false));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when OwnLock is false; it is reported as an entry in the
                        // results, not as an exception.
                        results.AddResult("Save", "Could not lock original order");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the header or order saves, becomes an
                    // entry in the returned list instead of propagating.
                    results.AddResult("Save", ex);
                }
                finally
                {
                    // Commit happens only when no error was recorded, and the lock is released
                    // through the same command just before the commit. On error the transaction is
                    // rolled back without an explicit UnLock call.
                    if (results.IsError == false)
                    {
                        if (lockRslts != null && lockRslts.OwnLock == true)
                        {
                            DbLogon.RecordLocking.UnLock(lockRslts.LockEntry, cmd);
                        }

                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return results;
        }


        /// <summary>
        /// Computes the overage's amounts as the combined totals minus the original order's header
        /// values, after refreshing each existing overage line's total. Example: combined material
        /// 500 and original Mat_Only 350 leave Mat_Only 150 on the overage.
        /// </summary>
        private void Total(Header orderHeader, List<OverageLine> existingLines, List<OrderLine> newOrderLines)
        {
            // Line totals are refreshed first, so the totaler is given lines whose Line_Tot
            // matches Price times Qty unless the total is locked.
            foreach (var line in existingLines)
            {
                line.Total();
            }

            // OrderTotaler is built and run while Inv_Type is blank, and the type is set to O once
            // the totals are back.
            this.OverageHeader.Inv_Type = " ";
            var totaler = new Utility.OrderTotaler(this, existingLines, newOrderLines);
            var totals = totaler.Total();
            this.OverageHeader.Inv_Type = "O";

            // On insert, the charge and the two taxes are derived only while they are still 0, so
            // a nonzero value already set on the header before the first save is kept.
            if (this.IsInsert == true)
            {
                if (this.MiscCharge == 0)
                {
                    this.MiscCharge = totals.MiscCharge - orderHeader.MiscCharge;
                }

                if (this.CC_Tax == 0)
                {
                    this.CC_Tax = totals.SalesTax - orderHeader.CC_Tax;
                }

                if (this.MiscTax == 0)
                {
                    this.MiscTax = totals.MiscTax - orderHeader.MiscTax;
                }
            }
            else
            {
                // On update, each of the three is recomputed only when its current value differs
                // from what GetBackingFieldValue returns for that field, called with 0. When the
                // two match, the current value is kept.
                if (this.MiscCharge != this.OverageHeader.GetBackingFieldValue<double>("MiscCharge", 0))
                {
                    this.MiscCharge = totals.MiscCharge - orderHeader.MiscCharge;
                }

                if (this.CC_Tax != this.OverageHeader.GetBackingFieldValue<double>("CC_Tax", 0))
                {
                    this.CC_Tax = totals.SalesTax - orderHeader.CC_Tax;
                }

                if (this.MiscTax != this.OverageHeader.GetBackingFieldValue<double>("MiscTax", 0))
                {
                    this.MiscTax = totals.MiscTax - orderHeader.MiscTax;
                }
            }

            // These amounts are always replaced by the difference, whatever was set before.
            this.Mat_Only = totals.MatTotal - orderHeader.Mat_Only;
            this.Labor = totals.LaborTotal - orderHeader.Labor;
            this.Inv_Total = totals.InvTotal - orderHeader.Inv_Total;
            this.Grand_Inv_Total = totals.GrandInvTotal - orderHeader.Grand_Inv_Total;
            // Payments and AR deductions from the totals are added before the original's Tot_Pay
            // is subtracted. Example: 300 paid plus 50 deducted, against an original 200, gives
            // 150.
            this.Tot_Pay = totals.PaymentTotal + totals.ARDeductionTotal - orderHeader.Tot_Pay;
            this.Disc_Amt = totals.DiscountTotal - orderHeader.Disc_Amt;
            this.FC_Current = totals.FinanceChargeTotal - orderHeader.FC_Current;
            this.Balance = totals.Balance - orderHeader.Balance;
            this.DispMatOnly = totals.DispMat - orderHeader.DispMatOnly;
            this.DispLabor = totals.DispLabor - orderHeader.DispLabor;
            this.DispMiscCharge = totals.DispMiscCharge - orderHeader.DispMiscCharge;
            // The recycle-fee flag and Date_Paid are taken from the totals as they are, not as
            // differences.
            this.ApplyCARecycleFee = totals.CAApplyRecycleFee;
            this.CA_RecycleFee = totals.CARecycleFee - orderHeader.CA_RecycleFee;
            this.SqYdCarpet = totals.CASqYards - orderHeader.SqYdCarpet;
            this.Date_Paid = totals.Date_Paid;
        }
        /// <summary>
        /// Asks the GenInvNumberA stored procedure for a new invoice number for the overage's
        /// store, passing a blank invoice type and excludeChars as 1 or 0. Any exception yields
        /// null instead of an error.
        /// </summary>
        private String GenerateInvoiceNumber(bool excludeChars = true)
        {
            lock (InvoiceNumberLock)
            {
                String invoiceNumber = null;

                try
                {
                    using (var command = Database.DbLogon.SqlCommand)
                    {
                        command.CommandText = "GenInvNumberA";
                        command.CommandType = CommandType.StoredProcedure;
                        //- Setup parameters.
                        SqlHelper.AddWithValue(command, "@InStore", this.OverageHeader.Store);
                        SqlHelper.AddWithValue(command, "@Inv_Type", " ");
                        SqlHelper.AddWithValue(command, "@ExcludeChars", (excludeChars == true ? 1 : 0));
                        invoiceNumber = SqlHelper.ExecuteScalar<String>(command);
                    }
                }
                catch (Exception ex)
                {
                    invoiceNumber = null;
                }

                return invoiceNumber;
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Starts a new, unsaved overage from an original invoice. The header is built from the
        /// original; then customer details, every amount, Inv_Num and the chain links are cleared,
        /// and Control_Num is set to the original's invoice number. Returns null when the invoice
        /// is not found, is not an original invoice, or any exception occurs.
        /// </summary>
        public static Overage Create(String originalInvoiceNumber)
        {
            Overage overage = null;

            try
            {
                Header original = Header.Get(originalInvoiceNumber, InvoiceType.OriginalInvoice);

                // The type is checked again on the loaded header, so a number that resolves to
                // another invoice type gives null.
                if (original != null && InvoiceTypeMethods.GetInvoiceType(original.Inv_Type) == InvoiceType.OriginalInvoice)
                {
                    // Inv_Num stays empty until Save generates one on insert. Control_Num links
                    // the overage to the original and is what the constructor uses to load the
                    // original order.
                    Header header = new Header(original, true)
                    {
                        Inv_Num = "",
                        Inv_Type = "O",
                        Cust_Name = "",
                        Cust_Addr1 = "",
                        Cust_Addr2 = "",
                        Cust_City = "",
                        Cust_State = "",
                        Cust_Zip = "",
                        Cust_County = "",
                        CustSeqNum = 0,
                        Mat_Only = 0d,
                        Labor = 0d,
                        MiscCharge = 0d,
                        CC_Tax = 0d,
                        MiscTax = 0d,
                        Inv_Total = 0d,
                        Grand_Inv_Total = 0d,
                        Disc_Rate = 0d,
                        Disc_Amt = 0d,
                        Tot_FC_Charge = 0d,
                        FC_Current = 0d,
                        Tot_Pay = 0d,
                        Balance = 0d,
                        Control_Num = original.Inv_Num,
                        PrevHead = 0,
                        NextHead = 0,
                        Email = "",
                        DispMatOnly = 0d,
                        DispLabor = 0d,
                        DispMiscCharge = 0d,
                        OverHeadMarginPercent = 0d,
                        OverHeadMarginBase = ""
                    };

                    // The constructor loads the original order again by Control_Num, so creating
                    // an overage reads the database at least twice.
                    overage = new Overage(header, isCreateFromBidProEstimate: false);
                }
            }
            catch (Exception ex)
            {
                overage = null;
            }

            return overage;
        }

        /// <summary>
        /// Loads the order by invoice number and wraps each header in its Overages collection. Any
        /// exception, or a result that is not an order, gives an empty list; each wrapped overage
        /// loads the original order again in its constructor.
        /// </summary>
        public static List<Overage> List(String invoiceNumber)
        {
            List<Overage> overages = new List<Overage>();
            try
            {
                Order order = Order.Get(OrderTypeFlag.Order, invoiceNumber, false, false);

                if (order != null && order.IsOrder == true)
                {
                    foreach (var oh in order.Overages)
                    {
                        Overage newOverage = new Overage(oh, isCreateFromBidProEstimate: false);
                        overages.Add(newOverage);
                    }
                }
            }
            catch (Exception ex)
            {
                overages = new List<Overage>();
            }

            return overages;
        }

        /// <summary>
        /// Loads an overage by its own invoice number. Returns null when it is not found, when the
        /// loaded header is not of the overage type, or on any exception.
        /// </summary>
        public static Overage Get(String overageInvoiceNumber)
        {
            Overage overage = null;

            try
            {
                Header overageHeader = Header.Get(overageInvoiceNumber, InvoiceType.OriginalInvoice);

                if (overageHeader != null && InvoiceTypeMethods.GetInvoiceType(overageHeader.Inv_Type) == InvoiceType.Overage)
                {
                    overage = new Overage(overageHeader, isCreateFromBidProEstimate: false);
                }
            }
            catch (Exception ex)
            {
                overage = null;
            }

            return overage;
        }

        /// <summary>
        /// Same checks as the string lookup, keyed by the header's SeqNum.
        /// </summary>
        public static Overage Get(int seqnum)
        {
            Overage overage = null;

            try
            {
                Header overageHeader = Header.Get(seqnum);

                if (overageHeader != null && InvoiceTypeMethods.GetInvoiceType(overageHeader.Inv_Type) == InvoiceType.Overage)
                {
                    overage = new Overage(overageHeader, isCreateFromBidProEstimate: false);
                }
            }
            catch (Exception ex)
            {
                overage = null;
            }

            return overage;
        }
        #endregion
    }
}
