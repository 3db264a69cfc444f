/*
 * Treats one billing group as a single unit: a head record plus a list of detail records, each
 * detail tying one order's header to the group. Most scalar properties pass straight through to
 * the head, while details load lazily by the head's sequence number the first time they are read.
 * Saving writes the head first, then stamps its sequence number onto every detail inside one
 * transaction, committing only if no step reported an error. Static helpers find groups by
 * sequence number, description or order, create a group around a first order, and detach an order,
 * promoting another member when the primary one leaves.
 */
using System;
using System.Collections.Generic;
using NLog;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class BillingGroup : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BillingGroup).FullName);

        /// <summary>
        /// Backing store for GroupDetails; null means not loaded yet, and the getter fills it from
        /// the database on first read.
        /// </summary>
        private List<GroupDetail> _groupDetails;

        /// <summary>
        /// Leaves both head and details null; only the static Create methods use it, and they
        /// assign GroupHead before doing anything else.
        /// </summary>
        private BillingGroup() : base()
        {
            GroupHead = null;
            _groupDetails = null;
        }

        /// <summary>
        /// Wraps an existing head; details are not fetched until GroupDetails is first read.
        /// </summary>
        public BillingGroup(GroupHead groupHead) : this()
        {
            GroupHead = groupHead;
        }

        /// <summary>
        /// These properties read and write the head directly with no null check, so touching any of
        /// them while GroupHead is null throws a NullReferenceException.
        /// </summary>
        public int SeqNum { get { return GroupHead.SeqNum; } set { GroupHead.SeqNum = value; } }
        public int BillNo { get { return GroupHead.BillNo; } set { GroupHead.BillNo = value; } }

        public string ContactEmail1 { get { return GroupHead.ContactEmail1; } set { GroupHead.ContactEmail1 = value; } }
        public string ContactEmail2 { get { return GroupHead.ContactEmail2; } set { GroupHead.ContactEmail2 = value; } }
        public string ContactEmail3 { get { return GroupHead.ContactEmail3; } set { GroupHead.ContactEmail3 = value; } }
        public string ContactEmail4 { get { return GroupHead.ContactEmail4; } set { GroupHead.ContactEmail4 = value; } }
        public string ContactName1 { get { return GroupHead.ContactName1; } set { GroupHead.ContactName1 = value; } }
        public string ContactName2 { get { return GroupHead.ContactName2; } set { GroupHead.ContactName2 = value; } }
        public string ContactName3 { get { return GroupHead.ContactName3; } set { GroupHead.ContactName3 = value; } }
        public string ContactName4 { get { return GroupHead.ContactName4; } set { GroupHead.ContactName4 = value; } }
        public string ContactOther1 { get { return GroupHead.ContactOther1; } set { GroupHead.ContactOther1 = value; } }
        public string ContactOther2 { get { return GroupHead.ContactOther2; } set { GroupHead.ContactOther2 = value; } }
        public string ContactOther3 { get { return GroupHead.ContactOther3; } set { GroupHead.ContactOther3 = value; } }
        public string ContactOther4 { get { return GroupHead.ContactOther4; } set { GroupHead.ContactOther4 = value; } }
        public string ContactPhone1 { get { return GroupHead.ContactPhone1; } set { GroupHead.ContactPhone1 = value; } }
        public string ContactPhone2 { get { return GroupHead.ContactPhone2; } set { GroupHead.ContactPhone2 = value; } }
        public string ContactPhone3 { get { return GroupHead.ContactPhone3; } set { GroupHead.ContactPhone3 = value; } }
        public string ContactPhone4 { get { return GroupHead.ContactPhone4; } set { GroupHead.ContactPhone4 = value; } }
        public bool Contract { get { return GroupHead.Contract; } set { GroupHead.Contract = value; } }
        public double ContractAmount { get { return GroupHead.ContractAmount; } set { GroupHead.ContractAmount = value; } }
        public Date ContractDate { get { return GroupHead.ContractDate; } set { GroupHead.ContractDate = value; } }
        public Date DateToContract { get { return GroupHead.DateToContract; } set { GroupHead.DateToContract = value; } }
        public string Description { get { return GroupHead.Description; } set { GroupHead.Description = value; } }
        public bool FinalBilled { get { return GroupHead.FinalBilled; } set { GroupHead.FinalBilled = value; } }
        public bool FinanceCharge { get { return GroupHead.FinanceCharge; } set { GroupHead.FinanceCharge = value; } }
        /// <summary>
        /// The audit fields are read-only here because the head maintains them.
        /// </summary>
        public string InsertedBy { get { return GroupHead.InsertedBy; } }
        public DateTime? InsertedDateTime { get { return GroupHead.InsertedDateTime; } }
        public string LastChangedBy { get { return GroupHead.LastChangedBy; } }
        public DateTime? LastChangedDateTime { get { return GroupHead.LastChangedDateTime; } }
        public bool PartialBillGroup { get { return GroupHead.PartialBillGroup; } set { GroupHead.PartialBillGroup = value; } }
        public int PrimaryInvoice { get { return GroupHead.PrimaryInvoice; } set { GroupHead.PrimaryInvoice = value; } }
        public string ProjectNo { get { return GroupHead.ProjectNo; } set { GroupHead.ProjectNo = value; } }
        public double RetainageAmount { get { return GroupHead.RetainageAmount; } set { GroupHead.RetainageAmount = value; } }
        public bool RetainageBilled { get { return GroupHead.RetainageBilled; } set { GroupHead.RetainageBilled = value; } }
        public int RetainageDays { get { return GroupHead.RetainageDays; } set { GroupHead.RetainageDays = value; } }
        public double RetainagePercent { get { return GroupHead.RetainagePercent; } set { GroupHead.RetainagePercent = value; } }
        public bool SuspendTotalCalc { get { return GroupHead.SuspendTotalCalc; } set { GroupHead.SuspendTotalCalc = value; } }

        /// <summary>
        /// Set only by the constructors and the Create factories; every load, save and delete path
        /// goes through it.
        /// </summary>
        public GroupHead GroupHead { get; private set; }
        public List<GroupDetail> GroupDetails
        {
            get
            {
                // Loads once and then caches, so details added or removed elsewhere after the
                // first read are not seen until the list is replaced through the internal setter.
                if (this._groupDetails == null)
                {
                    this._groupDetails = GroupDetail.GetDetails(this.GroupHead.SeqNum);
                }
                return this._groupDetails;
            }
            internal set { this._groupDetails = value; }
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // True only when the head exists and every loaded detail also exists; a stored
                // head with an empty detail list counts as existing, and reading this property
                // triggers the lazy detail load.
                bool result = this.GroupHead != null && this.GroupHead.ExistsInDatabase;
                if (result)
                {
                    foreach (GroupDetail d in this.GroupDetails)
                    {
                        result &= d.ExistsInDatabase;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Derived from ExistsInDatabase, so a stored head with even one unsaved detail reports as
        /// an insert.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyName => "Billing Group";

        /// <summary>
        /// Identifies the group to users by its bill number rather than its sequence number.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.BillNo.ToString();
            }
        }

        /// <summary>
        /// Returns a lock group holding one record lock per order header in the group, or null if
        /// any header cannot be locked or an exception occurs, so callers get either every lock or
        /// none.
        /// </summary>
        public LockGroup Lock()
        {
            LockGroup lockGrp = new LockGroup("BillingGroup");
            try
            {
                // Collects the header sequence number of each detail so that all headers can be
                // fetched in one Header.Get call.
                List<int> order_numbers = new List<int>();
                foreach (GroupDetail gd in this.GroupDetails)
                {
                    order_numbers.Add(gd.HeaderSeqNum);
                }
                foreach (Header hdr in Header.Get(order_numbers))
                {
                    LockResults results = DbLogon.RecordLocking.Lock(hdr, true, null, false);
                    if (results.Locked)
                    {
                        lockGrp.Locks.Add(results.LockEntry);
                    }
                    else
                    {
                        // On the first failure the partial group is disposed and the loop stops;
                        // for headers 101, 102 and 103, a refused lock on 102 disposes the group
                        // holding 101's lock and 103 is never tried.
                        lockGrp.Dispose();
                        lockGrp = null;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // lockGrp is already null here if the failure happened after the refusal branch,
                // so Dispose is guarded.
                if (lockGrp != null)
                {
                    lockGrp.Dispose();
                }
                lockGrp = null;
            }

            return lockGrp;
        }

        /// <summary>
        /// Delegates all arithmetic to BillingGroupTotaler, which receives this whole group.
        /// </summary>
        public BillingGroupTotalInfo GetTotals()
        {
            return BillingGroupTotaler.Total(this);
        }

        /// <summary>
        /// Builds one composite validator whose children are the head's validator followed by one
        /// validator per detail, which forces the details to load.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            BillingGroupValidator answer = new BillingGroupValidator(this);
            answer.AddValidator(GroupHead.GetDataValidator());
            foreach (GroupDetail gd in GroupDetails)
            {
                answer.AddValidator(gd.GetDataValidator());
            }
            return answer;
        }
        public override OperationResponseList Save(bool skipValidation = false)
        {

            // Chooses insert or update from ExistsInDatabase before anything is written, so a mix
            // of stored and new records is labelled an insert.
            OperationResponseList results = new OperationResponseList(this.ExistsInDatabase
                ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

            using (SqlCommand sqlcmd = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(sqlcmd);
                try
                    {
                    using (DbLogon.SqlCommand)
                    {
                        // The head is saved first because its sequence number must be known before
                        // the details can point at it.
                        results.AddResults(GroupHead.Save(skipValidation));
                        if (!results.IsError)
                        {
                            // Details are skipped entirely when the head save reports an error,
                            // and the transaction is then rolled back.
                            foreach (GroupDetail gd in this.GroupDetails)
                            {
                                // Stamps the head's sequence number onto each detail so new
                                // details link to a newly inserted head.
                                gd.GroupHeadSeqNum = GroupHead.SeqNum;
                                results.AddResults(gd.Save(skipValidation));
                            }
                        }
                    }
                }
                finally
                {
                    // Commit or rollback depends only on the accumulated error flag, so one
                    // failing detail undoes the head save and every other detail save.
                    if (!results.IsError)
                    {
                        DbLogon.Commit(sqlcmd);
                    }
                    else
                    {
                        DbLogon.RollBack(sqlcmd);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Deletes details before the head, with each result collected into one response list.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            using (SqlCommand sqlcmd = DbLogon.SqlCommand)
            {

                foreach (GroupDetail gd in this.GroupDetails)
                {
                    // Each detail's delete runs even if an earlier one reported an error.
                    results.AddResults(gd.Delete(skipValidation));
                }

                // The head may be absent only for a group built without one; details are still
                // deleted in that case.
                if (GroupHead != null)
                {
                    results.AddResults(GroupHead.Delete(skipValidation));
                }
            }
            return results;
        }

        /// <summary>
        /// Returns true only when every detail and the head refresh successfully.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = true;

            foreach (GroupDetail gd in this.GroupDetails)
            {
                // Uses &= rather than && so every detail is refreshed even after one returns
                // false.
                ret &= gd.Refresh();
            }

            if (GroupHead != null)
            {
                ret &= GroupHead.Refresh();
            }

            return ret;
        }

        /// <summary>
        /// A null order yields null without touching the details.
        /// </summary>
        public GroupDetail Add(Order order)
        {
            GroupDetail result = null;
            if (order != null)
            {
                result = Add(order.SeqNum);
            }

            return result;
        }

        /// <summary>
        /// Returns the new detail, or null when the number is not an order or is already recorded
        /// in some billing group.
        /// </summary>
        public GroupDetail Add(int orderSeqnum)
        {
            GroupDetail result = null;

            // The membership check queries stored head and detail records, not the in-memory list,
            // so a detail added here and not yet saved is not counted by it.
            if (Order.IsAOrder(orderSeqnum) && !IsInBillingGroup(orderSeqnum))
            {
                result = new GroupDetail(orderSeqnum);
                // When the details were never loaded, a fresh list is started instead of loading
                // the stored ones, so for an existing group GroupDetails will then hold only the
                // details added since.
                if (this._groupDetails == null)
                {
                    this._groupDetails = new List<GroupDetail>();
                }
                // The new detail is in memory only until Save is called.
                this._groupDetails.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Deletes the detail for one order at once and drops it from the in-memory list, but
        /// refuses when that order is the group's primary invoice.
        /// </summary>
        public OperationResponseList Remove(int inOrderSeqNum)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, false, "BillingGroup");
            using (SqlCommand sqlcmd = DbLogon.SqlCommand)
            {
                // PrimaryInvoice holds an order header sequence number, the same kind of value as
                // HeaderSeqNum, so the two can be compared directly.
                if (GroupHead.PrimaryInvoice != inOrderSeqNum)
                {
                    int index = -1;
                    // Only the first detail matching the order is removed; if none matches, the
                    // response is returned with nothing added.
                    for (int i = 0; i < this.GroupDetails.Count; i++)
                    {
                        if (this.GroupDetails[i].HeaderSeqNum == inOrderSeqNum)
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index >= 0)
                    {
                        retVal.AddResults(this.GroupDetails[index].Delete(false));
                        // The list entry is removed only after the database delete succeeds,
                        // keeping memory and storage in step.
                        if (!retVal.IsError)
                        {
                            this.GroupDetails.RemoveAt(index);
                        }
                    }
                }
                else
                {
                    // The primary order cannot be removed here; RemoveOrder handles that case by
                    // promoting another member.
                    retVal.AddResult("Remove", "Cannot delete");
                }
            }
            return retVal;
        }



        public override string ToString()
        {
            if (GroupHead != null)
            {
                return GroupHead.Description;
            }
            return "";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on the head sequence number, so two wrappers loaded separately
            // for the same group are equal.
            return (obj != null && obj is BillingGroup && ((BillingGroup)obj).GroupHead.SeqNum == GroupHead.SeqNum);
        }

        public override int GetHashCode()
        {
            // A group without a head hashes to 0; otherwise the hash follows the head sequence
            // number, matching Equals.
            int ret = 0;
            if (this.GroupHead != null)
            {
                ret = this.GroupHead.SeqNum.GetHashCode();
            }
            return ret;
        }

        public static bool GroupDescriptionExists(string description)
        {
            return GroupHead.GroupDescriptionExists(description);
        }

        /// <summary>
        /// Returns null unless the order is a real, numbered order not already in any group; the
        /// head is built from the order's sequence and invoice numbers and the order becomes its
        /// first detail.
        /// </summary>
        public static BillingGroup Create(Order order, string billingGroupName = "")
        {
            BillingGroup result = null;
            if (order != null && order.IsOrder && (order.SeqNum != 0) && !IsInBillingGroup(order))
            {
                result = new BillingGroup();
                result.GroupHead = new GroupHead(order.SeqNum, order.Inv_Num, billingGroupName);
                result.Add(order);
                // Creation counts only if the save succeeds; on any save error the unsaved group
                // is discarded and null is returned.
                if (result.Save(false).IsError)
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Same rules as the other Create overload, but uses a head the caller has already built
        /// instead of building one from the order.
        /// </summary>
        public static BillingGroup Create(Order order , GroupHead groupHead)
        {
            BillingGroup result = null;
            if (order != null && order.IsOrder && (order.SeqNum != 0) && !IsInBillingGroup(order))
            {
                result = new BillingGroup {GroupHead = groupHead};
                result.Add(order);
                if (result.Save(false).IsError)
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when no head has this sequence number; details are not read until needed.
        /// </summary>
        public static BillingGroup Get(int seqnum)
        {
            BillingGroup result = null;
            GroupHead gheader = GroupHead.Get(seqnum);
            if (gheader != null)
            {
                result = new BillingGroup(gheader);
            }
            return result;
        }


        public static BillingGroup Get(string description)
        {
            BillingGroup results = null;
            GroupHead gheader = GroupHead.GetForDescription(description);
            if (gheader != null)
            {
                results = new BillingGroup(gheader);
            }
            return results;
        }


        /// <summary>
        /// The GetForOrder overloads differ only in how the order is identified; each returns null
        /// when the order belongs to no group.
        /// </summary>
        public static BillingGroup GetForOrder(Order order)
        {
            BillingGroup result = null;
            GroupHead gheader = GroupHead.GetForOrder(order);
            if (gheader != null)
            {
                result = new BillingGroup(gheader);
            }
            return result;
        }

        public static BillingGroup GetForOrder(int primarySeqnum)
        {
            BillingGroup result = null;
            GroupHead gheader = GroupHead.GetForOrder(primarySeqnum);
            if (gheader != null)
            {
                result = new BillingGroup(gheader);
            }
            return result;
        }

        public static BillingGroup GetForOrder(string primaryInvoiceNum)
        {
            BillingGroup result = null;
            GroupHead gheader = GroupHead.GetForOrder(primaryInvoiceNum);
            if (gheader != null)
            {
                result = new BillingGroup(gheader);
            }
            return result;
        }

        /// <summary>
        /// Returns an error flag and the group left afterwards; the flag starts true, so an invoice
        /// that is in no group, or any failed step, reports an error with a null group.
        /// </summary>
        public static (bool, BillingGroup) RemoveOrder(string invoiceNumber)
        {
            (bool removeIsError, BillingGroup billingGroup) result = (true, null);
            
            if (BillingGroup.IsInBillingGroup(invoiceNumber))
            {
                // Removing the primary order needs several writes, so this branch runs them in one
                // transaction.
                if (GroupHead.IsGroupHead(invoiceNumber))
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        DbLogon.BeginTransation(cmd);

                        GroupHead head = GroupHead.Get(invoiceNumber);
                        GroupDetail detail = GroupDetail.Get(invoiceNumber);
                        if (head != null && detail != null)
                        {
                            if (!detail.Delete(false).IsError)
                            {
                                // Picks a remaining detail to become the new primary; with none
                                // left, the group is empty and its head is deleted.
                                GroupDetail bestMatch = GroupDetail.GetTopDetail(head.SeqNum);
                                if (bestMatch != null)
                                {
                                    head.PrimaryInvoice = bestMatch.HeaderSeqNum;
                                    if (!head.Save(false).IsError)
                                    {
                                        // The group is reloaded after the head save so the caller
                                        // gets fresh head and detail data.
                                        result = (false, Get(head.SeqNum));
                                    }
                                }
                                else
                                {
                                    if (!head.Delete(false).IsError)
                                    {
                                        // A successful result with a null group means the group
                                        // was dissolved because its last order left.
                                        result = (false, null);
                                    }
                                }
                            }
                            else
                            {
                                result = (true, null);
                            }
                        }
                        // Any path that did not set the flag to false, including a missing head or
                        // detail, rolls back the detail delete as well.
                        if (result.removeIsError)
                        {
                            DbLogon.RollBack(cmd);
                        }
                        else
                        {
                            DbLogon.Commit(cmd);
                        }
                    }
                }
                else
                {
                    // A non-primary order needs only its detail deleted, so no transaction is
                    // opened here.
                    GroupDetail detail = GroupDetail.Get(invoiceNumber);
                    if (detail != null)
                    {
                        GroupHead head = GroupHead.GetForOrder(invoiceNumber);
                        if (!detail.Delete(false).IsError)
                        {
                            // The head was looked up before the delete because afterwards the
                            // order no longer leads to the group.
                            result = (false, Get(head.SeqNum));
                        }
                    }
                }
            }
            return result;
        }

        public static bool IsInBillingGroup(Order order)
        {
            bool results = false;
            if (order != null)
            {
                results = IsInBillingGroup(order.SeqNum);
            }
            return results;
        }

        /// <summary>
        /// True when the number is either a group's primary order or appears in any group detail.
        /// </summary>
        public static bool IsInBillingGroup(int headerSeqnum)
        {
            
            if (GroupHead.IsGroupHead(headerSeqnum) || GroupDetail.IsGroupDetail(headerSeqnum))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same test as the numeric overload, but keyed by invoice number.
        /// </summary>
        public static bool IsInBillingGroup(string invoiceNumber)
        {
            if (GroupHead.IsGroupHead(invoiceNumber) || GroupDetail.IsGroupDetail(invoiceNumber))
            {
                return true;
            }
            return false;
        }
    }
}
