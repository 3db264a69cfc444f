/*
 * Delivers an order's lines, or for an ERRM pick ticket moves cut lines to staged, and records the
 * stock and accounting effects between a transaction begin and a commit or rollback. The
 * constructor picks candidate lines from a delivery ticket batch, from a list of line numbers, or
 * from the whole order, and fills in a missing delivery date. Deliver then validates and checks
 * each candidate's status against the mode. It updates lines, roll or item stock and history, and
 * queues debit and credit journals. Last, it saves the order, posts the journals, marks the batch
 * scanned and creates pickup records. Construct first, then call Deliver; Lines and Parameters are
 * the state shared by both and by the validator.
 */
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Database;
using System;
using System.Linq;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using Zenlavo.Model.Validation.BusinessLogic;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class DeliverLines
    {
        /// <summary>
        /// Candidate lines chosen by the constructor. Deliver checks each status again against its
        /// own set of statuses, so a line kept here may still be left unchanged there.
        /// </summary>
        internal List<OrderLine> Lines { get; private set; }
        internal DeliverLinesParameters Parameters { get; private set; }
        /// <summary>
        /// Batch loaded when a batch number is given, and kept so Deliver can mark it scanned after
        /// every other step has succeeded. It stays null on the selected-lines and all-lines paths.
        /// </summary>
        private DeliveryTicketBatch _dt { get; set; }
        /// <summary>
        /// Read from the order once at construction. It drives both the line filter here and the
        /// posting behaviour in Deliver.
        /// </summary>
        internal bool IsERRM { get; private set; }

        public DeliverLines(DeliverLinesParameters inParameters)
        {
            Lines = new List<OrderLine>();
            Parameters = inParameters;
            _dt = null;
            IsERRM = Parameters.Order.ERRM;

            // A missing delivery date is filled in before any line is chosen, so every later step
            // sees a date, including journals, history rows and the ticket date on lines.
            if (Parameters.DeliveryDate == null)
            {
                Parameters.DeliveryDate = EarliestDate();
            }
            // Zero means no batch. The three branches are exclusive and tried in this order, so a
            // batch number takes precedence over any selected line numbers.
            if (Parameters.DeliveryTicketBatchNumber != 0)
            {
                //Delivery Ticket
                _dt = DeliveryTicketBatch.Get(Parameters.DeliveryTicketBatchNumber);
                // A batch that is already scanned adds no lines, so Lines stays empty.
                if (_dt.Scanned == false)
                {
                    foreach (DelTicketBatchDetail del in _dt.BatchLines)
                    {
                        OrderLine line = Parameters.Order.GetLineBySeqNum(del.CustLineSeqNum);
                        // Batch rows whose sequence number matches no line on the order are
                        // skipped.
                        if (line!=null)
                        {
                            if (IsERRM)
                            {
                                // On ERRM orders, staged lines always qualify and cut lines
                                // qualify only in express mode; other orders take only cut lines.
                                // This path does not look at DoingPT.
                                if (line.StatusFlag == OrderLineStatus.Staged || (line.StatusFlag == OrderLineStatus.Cut && Parameters.DoingExpress))
                                {
                                    Lines.Add(line);
                                }
                            }
                            else if(line.StatusFlag == OrderLineStatus.Cut)
                            {
                                Lines.Add(line);
                            }
                        }
                    }
                }
            }
            else if (Parameters.SelectedLineNumbers != null && Parameters.SelectedLineNumbers.Count > 0)
            {
                //Deliver Selected Lines
                foreach (int i in Parameters.SelectedLineNumbers)
                {
                    OrderLine line = Parameters.Order.GetLine(i);

                    if (IsERRM)
                    {
                        // Same rule as the batch path, except that a pick ticket also admits cut
                        // lines.
                        if (line.StatusFlag == OrderLineStatus.Staged || (line.StatusFlag == OrderLineStatus.Cut && (Parameters.DoingExpress || Parameters.DoingPT)))
                        {
                            Lines.Add(line);
                        }
                    }
                    else if (line.StatusFlag == OrderLineStatus.Cut)
                    {
                        Lines.Add(line);
                    }
                }
            }
            else
            {
                //Deliver All Lines Cut or Staged
                foreach (OrderLine line in Parameters.Order.Lines)
                {
                    if (IsERRM)
                    {
                        // Same status rule as the selected-lines path, applied to every line on
                        // the order.
                        if ((line.StatusFlag == OrderLineStatus.Staged || (line.StatusFlag == OrderLineStatus.Cut && Parameters.DoingExpress))
                            || (line.StatusFlag == OrderLineStatus.Cut && Parameters.DoingPT))
                        {
                            Lines.Add(line);
                        }
                    }
                    else if (line.StatusFlag == OrderLineStatus.Cut)
                    {
                        Lines.Add(line);
                    }
                }
            }
        }

        //set the earliest possible delivery date where inv_Date can pull from TakeDelivery date when the order will leave inventory, or when it will leave customer domain to be considered delivered
        internal Date EarliestDate()
        {
            Date date = Parameters.Order.Inv_Date;
            // Starts from the order's Inv_Date. If that is on or before the accounting journal
            // date, the day after the journal date is used instead.
            if (Parameters.Order.Inv_Date <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
            {
                date = DbLogon.SystemConfiguration.AccountingSettings.JournalDate.AddDays(1);
            }
            // The chosen day is moved back to the first of its month. For example, a journal date
            // on the last day of a month gives the first of the following month.
            date = new Date(date.Year, date.Month, 1);
            return date;
        }

        public IDataValidator GetDataValidator()
        {
            // The validator gets this object so it can read Lines and Parameters.
            return new DeliverLinesValidator(this);
        }

        public OperationResponseList Deliver()
        {
            // Collects the result of every save; its IsError flag gates each later step.
            OperationResponseList resp = new OperationResponseList(ModelOperation.Update, false, this);
            List<OrderLine> processpickuplinelist = new List<OrderLine>();
            IDataValidator validator = GetDataValidator();

            // Validation runs before the transaction starts. An error here skips all updates, and
            // the finally block rolls back.
            resp.Validation = validator.Validate(ModelOperation.Update);

            JournalBatchPostings jbp = new JournalBatchPostings();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                bool completed = false;
                DbLogon.BeginTransation(cmd);

                try
                {



                    if (resp.IsError == false)
                    {
                        // Statuses Deliver acts on, used as a set because key and value are the
                        // same. ERRM without a pick ticket takes Staged, plus Cut in express mode;
                        // an ERRM pick ticket takes only Cut; other orders take only Cut.
                        Dictionary<OrderLineStatus, OrderLineStatus> qulifiedStatus = new Dictionary<OrderLineStatus, OrderLineStatus>();
                        if (IsERRM)
                        {
                            //if not doing a Pick Ticket
                            if (!Parameters.DoingPT)
                            {
                                qulifiedStatus.Add(OrderLineStatus.Staged, OrderLineStatus.Staged);
                                if (Parameters.DoingExpress)
                                {
                                    qulifiedStatus.Add(OrderLineStatus.Cut, OrderLineStatus.Cut);
                                }
                            }
                            else
                            {
                                qulifiedStatus.Add(OrderLineStatus.Cut, OrderLineStatus.Cut);
                            }
                        }
                        else
                        {
                            qulifiedStatus.Add(OrderLineStatus.Cut, OrderLineStatus.Cut);
                        }



                        foreach (OrderLine line in Lines)
                        {
                            if (qulifiedStatus.ContainsKey(line.StatusFlag))
                            {
                                // ERRM cut lines go to the pickup list in every mode, including
                                // pick ticket runs.
                                if (IsERRM && line.StatusFlag == OrderLineStatus.Cut)
                                {
                                    //we will need this for later
                                    processpickuplinelist.Add(line);
                                }

                                // An ERRM pick ticket only stages the line; no delivery date,
                                // journal or stock change is made.
                                if (Parameters.DoingPT && IsERRM)
                                {
                                    line.StatusFlag = OrderLineStatus.Staged;
                                }
                                else
                                {
                                    line.DoingDeliveryTicket = true;
                                    line.StatusFlag = OrderLineStatus.Delivered;
                                    line.DelTktDate = Parameters.DeliveryDate;

                                    // Only ERRM orders post journals and move stock here; a
                                    // delivered non-ERRM line goes to the pickup list in the else
                                    // branch instead.
                                    if (IsERRM)
                                    {
                                        Journal journal = new Journal();
                                        // Debit to the standard WIM account for cost times
                                        // quantity, rounded to 2 places. For example, Grs_Cost
                                        // 12.5 and Qty 3 give 37.5. The sub-account comes from the
                                        // line's product code.
                                        journal.Act_Code = AccountCode.GetStandardAccountCode("WIM").ActCode;
                                        try
                                        {
                                            journal.Sub_Act = Convert.ToInt16(line.Pr_Code);
                                        }
                                        catch (Exception)
                                        {
                                            // When Pr_Code can't be converted to a 16-bit integer,
                                            // the sub-account falls back to 0 and delivery goes
                                            // on.
                                            journal.Sub_Act = 0;
                                        }
                                        journal.Trans_Amt = Zenlavo.Utility.MathHelper.Round(line.Grs_Cost * line.Qty, 2);
                                        journal.Trans_Type = "D";
                                        journal.Description = string.Format("Order {0}", Parameters.Order.Inv_Num);
                                        journal.Trans_Date = Parameters.DeliveryDate;
                                        journal.Comment = "Delivery Ticket";
                                        journal.Store_Loc = Parameters.Order.Store;
                                        journal.RollItem_Num = line.Roll_Item_Num;
                                        journal.ItemSeqNum = line.ItemSeqNum;
                                        journal.OEInv_Num = line.Inv_Num;
                                        journal.OELine_Num = line.Line_Num;
                                        journal.JobNumber = Parameters.Order.JobNumber;
                                        //Routine: Inv_Del      
                                        jbp.Add(journal);
                                        // The credit side is built from the debit journal and then
                                        // given the INV account and type C. Both journals stay
                                        // queued in jbp and are posted only after the order saves.
                                        Journal creditJournal = new Journal(journal, true);
                                        creditJournal.Act_Code = AccountCode.GetStandardAccountCode("INV").ActCode;
                                        creditJournal.Trans_Type = "C";
                                        jbp.Add(creditJournal);
                                        if (line.InventoryTypeFlag == InventoryType.Roll)
                                        {
                                            RollInventory roll = RollInventory.Get(line.Roll_Item_Num);
                                            // The delivered length moves from reserved to used.
                                            // For example, used 100 and reserved 20 with
                                            // RollLength 20 give used 120 and reserved 0.
                                            roll.Amt_Used = Zenlavo.Utility.MathHelper.Round(roll.Amt_Used + line.RollLength, 2);
                                            roll.Amt_Resv = Zenlavo.Utility.UnitQuantityConversionHelper.ClosestInch(roll.Amt_Resv - line.RollLength);
                                            resp.AddResults(roll.Save(false));
                                            //Routine: Item_Del

                                            //check Rollhst

                                            foreach (RollHst rollHst in RollHst.Get(line.Roll_Item_Num, line.Inv_Num, 0))
                                            {
                                                // Only history rows for this customer line get the
                                                // ticket date. Once any save has failed, the
                                                // remaining rows are passed over without saving.
                                                if (resp.IsError == false)
                                                {
                                                    if (rollHst.CustLineSeqNum == line.SeqNum)
                                                    {
                                                        rollHst.DelTktDate = Parameters.DeliveryDate;
                                                        resp.AddResults(rollHst.Save(false));
                                                    }
                                                }
                                            }
                                        }
                                        if (line.InventoryTypeFlag == InventoryType.Item)
                                        {
                                            ItemInventory item = ItemInventory.Get(line.Roll_Item_Num, line.ItemSeqNum);
                                            // Same move from reserved to used for item stock, by
                                            // quantity, rounded according to the product code.
                                            item.Qty_Used = MathHelper.RoundQuantity(RoundType.Quanity, line.Pr_Code, item.Qty_Used + line.Qty);
                                            item.Qty_Resv = MathHelper.RoundQuantity(RoundType.Quanity, line.Pr_Code, item.Qty_Resv - line.Qty);
                                            resp.AddResults(item.Save(false));
                                            //check itemhst

                                            foreach (ItemHst ItemHst in ItemHst.Get(line.Roll_Item_Num, line.ItemSeqNum, line.Inv_Num))
                                            {
                                                if (resp.IsError == false)
                                                {
                                                    if (ItemHst.CustLineSeqNum == line.SeqNum)
                                                    {
                                                        ItemHst.DelTktDate = Parameters.DeliveryDate;
                                                        resp.AddResults(ItemHst.Save(false));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //add any lines that were not WITHIN the vbeginninglogic      
                                        processpickuplinelist.Add(line);
                                    }
                                }
                            }

                            // This runs for every line in Lines, qualifying or not, so skipped
                            // lines are also cleared for pick ticket processing and have their
                            // customer line saved.
                            line.CustLine.ReadyToProcessPT = false;

                            //record who picked the order if this is a pick ticket from green screen
                            if (Parameters.DoingPT)
                            {
                                line.CustLine.PickedBy = DbLogon.Username;
                                using (SqlCommand dt = DbLogon.SqlCommand)
                                {
                                    // The pick time comes from the database server's UTC clock,
                                    // not the local machine.
                                    dt.CommandText = "Select GetUTCDate()";
                                    line.CustLine.PickedDateTimeUTC = (DateTime)dt.ExecuteScalar();
                                }
                            }

                            resp.AddResults(line.CustLine.Save(false));

                        }
                    }
                    // The closing steps run in this order, each only when nothing has failed yet:
                    // order save, journal posting, batch marked scanned, pickup records.
                    if (resp.IsError == false)
                    {
                        resp.AddResults(Parameters.Order.Save(false));
                        if (resp.IsError == false)
                        {
                            resp.AddResults(jbp.Post());
                        }

                        //Only Record that the Delivery Ticket Batch Has Been Done
                        //We have already Added it to the Del History
                        if (resp.IsError == false && _dt != null)
                        {
                            _dt.Scanned = true;
                            resp.AddResults(_dt.Save(false));
                        }

                        //Processing into the database
                        if (resp.IsError == false)
                        {
                            // The list holds ERRM cut lines and delivered non-ERRM lines; on a
                            // pick ticket run these are the cut lines just staged.
                            resp.AddResults(ProcessPickupRecords.CreatePickUp(processpickuplinelist));
                        }

                    }
                    // An exception skips this line, so the finally block rolls back; with no
                    // catch, the exception still reaches the caller.
                    completed = true;
                }
                finally
                {
                    // Commit happens only when the try block ran to its end and no error was
                    // recorded; otherwise the transaction is rolled back.
                    if (completed && resp.IsError == false)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            // The response is returned whether the transaction was committed or rolled back;
            // callers check IsError.
            return resp;
        }
    }
}
