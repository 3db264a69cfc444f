/*
 * Wraps either a regular payable record (ActsPay) or a recurring one (RecurAP) behind one set of
 * properties, together with its detail lines, its optional order link (APTOINS), its note buffers
 * and its attachments. Each property forwards to whichever record is present, and a field that the
 * wrapped kind lacks reads as null or a fixed value and ignores writes. Init loads the lines,
 * computes totals and takes a snapshot of the key fields and lines. Save then works inside one
 * transaction: it writes the header, replaces or updates the lines, relinks inventory and the
 * order link, posts journal entries through PostJournal and, on commit, refreshes that snapshot.
 * Static helpers load many payables at once, find the payables paid by a check, and tag or untag
 * payables for check printing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using NLog;

using System.Data.SqlClient;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Implements the comment, attachment and lock interfaces by forwarding to the wrapped record,
    /// so notes, attachments and locks are keyed the same way as the header itself.
    /// </summary>
    public class Payable: AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
    {
        /// <summary>
        /// True while a payable is built from data that was already fetched. Init then skips the
        /// database reads for lines and the order link, and the bulk constructor clears the flag
        /// when it finishes.
        /// </summary>
        private bool _bulkLoading = false;

        /// <summary>
        /// Every public constructor sets exactly one of these two records. Which one is set decides
        /// IsRecurring and every forwarding property below.
        /// </summary>
        private ActsPay _actsPay = null;
        private RecurAP _recurAP = null;

        /// <summary>
        /// Snapshot of the lines as loaded or last saved. Save compares it with PayableDetails to
        /// decide whether to delete and reinsert every line, and PostJournal reverses these amounts
        /// before posting the current ones.
        /// </summary>
        private List<PayableDetail> _originalPayableDetails = null;
        /// <summary>
        /// The current, editable lines. Save writes them, PostJournal debits their amounts, and
        /// PayableDetailHasChanged compares them with the snapshot.
        /// </summary>
        private List<PayableDetail> _payableDetails = null;

        /// <summary>
        /// Static, so one lookup of the standard INV account code is shared by all instances.
        /// SetCodedToInventory fills it on first use, and InvAmountChanged compares line accounts
        /// with it.
        /// </summary>
        private static string _inventoryActCode = null;
        /// <summary>
        /// Sum of the amounts on lines coded to the inventory account, accumulated by
        /// SetCodedToInventory. InvAmountChanged compares the current sum with it.
        /// </summary>
        private double _initialInventoryAmt = 0;
        /// <summary>
        /// Set when any loaded line uses the inventory account. While it is unset, InvAmountChanged
        /// returns false without summing anything.
        /// </summary>
        private bool _codedToInventory = false;

        /// <summary>
        /// Table name that GetSeqNum builds its query from. The constructors set it.
        /// </summary>
        private string _tableName = null;
        private string _detailTableName = null;

        /// <summary>
        /// Discount rate rounded and multiplied by discountable amount rounded.
        /// </summary>
        private double _projectedDiscountAmt = 0;
        /// <summary>
        /// Amount expected to be paid: the discountable amount plus the non-discountable amount,
        /// minus the projected discount. CalculateAPTotals sets it unrounded. For example, 1000 +
        /// 50 - 20 gives 1030.
        /// </summary>
        private double _projectedCheckAmt = 0;

        /// <summary>
        /// Values captured by Init after totals are calculated, and again by each successful Save.
        /// KeyInfoHasChanged compares the live projected amounts with these.
        /// </summary>
        private double _projectedDiscountAmt_Save = 0;
        private double _projectedCheckAmt_Save = 0;

        /// <summary>
        /// Key fields as loaded or last saved. PostJournal uses them to reverse the old entries under
        /// the old supplier and invoice, and LinkInventories uses them to find stock still filed
        /// under the old key.
        /// </summary>
        private string _supplier_Save = "";
        private string _invoiceNumber_Save = "";
        private Date _dueDate_Save = null;
        private Date _invoiceDate_Save = null;

        /// <summary>
        /// Cleared at the start of every Save and set once an insert has posted its journal, so the
        /// later branches of the same Save do not post a second time.
        /// </summary>
        private bool _journalAlreadyPosted = false;

        /// <summary>
        /// Only the supplier and invoice constructor sets this. When it is true, PostJournal labels
        /// entries SINGLE CHECK POST, and after each store's payable credit it adds a payable debit
        /// carrying the check number and a credit to the check account.
        /// </summary>
        private bool _singleCheck = false;

        /// <summary>
        /// Link from this payable to an order. OrderAppliedTo reads the order's invoice number from
        /// it, and LinkOETie saves it under the current key.
        /// </summary>
        private APTOINS _apToIns = null;
        /// <summary>
        /// Resolved again each time GSTTaxActCode is assigned. GetDataValidator validates it only
        /// when it is non-null.
        /// </summary>
        private AccountCode _gstTaxAccountCode = null;

        /// <summary>
        /// Created by Init only when comments are loaded. Save and Refresh(skipLines, skipNotes)
        /// act on these buffers only when they are non-null.
        /// </summary>
        private CommentsBuffer _copyPayableAPNote = null;
        private CommentsBuffer _copyPayableRemitNote = null;

        /// <summary>
        /// Save sets this to Insert or Update from ExistsInDatabase before doing anything else.
        /// IsInsert reads it, and through IsInsert so do PayableDetailHasChanged, IsDuplicate and
        /// PostJournal.
        /// </summary>
        private ModelOperation _currentModelOperation;

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Payable).FullName);

        #region constructor(s)

        /// <summary>
        /// Common setup that every public constructor chains to. Both records start null and both
        /// line lists start empty, so later steps can add lines without checking for null.
        /// JournalBatchPostingsToUse starts null, so PostJournal posts its own batch unless a
        /// caller sets one.
        /// </summary>
        private Payable()
        {
            _actsPay = null;
            _recurAP = null;
            _originalPayableDetails = null;
            _payableDetails = null;
            Attachments = null;
            _apToIns = null;

            _payableDetails = new List<PayableDetail>();
            _originalPayableDetails = new List<PayableDetail>();

            JournalBatchPostingsToUse = null;
        }

        /// <summary>
        /// Wraps a regular payable. A null argument is replaced with a new ActsPay. With
        /// bulkLoading true, Init skips loading the lines and the order link, and the caller
        /// supplies them instead.
        /// </summary>
        public Payable(ActsPay actspay, bool loadComments = true, bool loadAttachments = true, bool bulkLoading = false): this()
        {
            _bulkLoading = bulkLoading;

            if( actspay != null)
            {
                _actsPay = actspay;
            }
            else
            {
                _actsPay = new ActsPay();
            }

            _tableName = "dbo.[ActsPay]";
            _detailTableName = "dbo.[APDetail]";

            Init(loadComments, loadAttachments);
        }

        /// <summary>
        /// Wraps a recurring payable. A null argument is replaced with a new RecurAP. Init then
        /// loads the lines from the recurring detail source when SeqNum is non-zero.
        /// </summary>
        public Payable(RecurAP recurap, bool loadComments = true, bool loadAttachments = true): this()
        {
            if (recurap != null)
            {
                _recurAP = recurap;
            }
            else
            {
                _recurAP = new RecurAP();
            }                

            _tableName = "dbo.[RecurAP]";
            _detailTableName = "dbo.[RecurAPDetail]";

            Init(loadComments, loadAttachments);
        }

        /// <summary>
        /// Sets the supplier and invoice number on a new record of the chosen kind, then runs Init.
        /// Whether Init reads stored lines depends on the SeqNum the new record reports, which this
        /// constructor never assigns.
        /// </summary>
        public Payable(string inSupplier, string inInvNum, bool IsRecurring = false, bool loadComments = true, bool loadAttachments = true, bool singleCheck = false): this()
        {
            if (IsRecurring)
            {
                _recurAP = new RecurAP();
            }
            else
            {
                _actsPay = new ActsPay();
            }
            
            Supplier = inSupplier;
            InvoiceNumber = inInvNum;

            _tableName = "dbo.[ActsPay]";
            _detailTableName = "dbo.[APDetail]";

            _singleCheck = singleCheck;

            Init(loadComments, loadAttachments);
        }

        /// <summary>
        /// Builds an unsaved payable of the chosen kind from another payable's header values and
        /// lines. SeqNum is reset to 0, the audit fields are cleared, the order link is dropped and
        /// attachments start as an empty list. Init is not called, so no note buffers exist and the
        /// key snapshot keeps its empty defaults. Setters for fields the target kind lacks, such as
        /// DueDate on a recurring copy, ignore the copied value.
        /// </summary>
        public Payable(Payable inPayableToCopy, bool IsRecurring) : this()
        {
            if (IsRecurring)
            {
                _recurAP = new RecurAP();
            }
            else
            {
                _actsPay = new ActsPay();
            }

            SeqNum = 0;
            ApToIns = null;
            Attachments = new List<Zenlavo.Model.Common.Attachments.Attachment>();

            CheckAccount = inPayableToCopy.CheckAccount;
            CheckNumber = inPayableToCopy.CheckNumber;
            DatePaid = inPayableToCopy.DatePaid;                        
            Discountable = inPayableToCopy.Discountable;
            DiscountRate = inPayableToCopy.DiscountRate;
            DueDate = inPayableToCopy.DueDate;
            EditedAfterCosting = false;
            ERRM = true;
            GSTIncluded = inPayableToCopy.GSTIncluded;
            GSTTaxActCode = inPayableToCopy.GSTTaxActCode;
            GSTTaxRate = inPayableToCopy.GSTTaxRate;
            InsertedBy = "";
            InsertedDateTime = null;
            InvoiceDate = inPayableToCopy.InvoiceDate;
            InvoiceNumber = inPayableToCopy.InvoiceNumber;
            InvoiceTotal = inPayableToCopy.InvoiceTotal;
            LastChangedBy = "";
            LastChangedDateTime = null;
            NonDiscountable = inPayableToCopy.NonDiscountable;
            OriginFlag = inPayableToCopy.OriginFlag;
            ProjectedCheckAmount = inPayableToCopy.ProjectedCheckAmount;
            ProjectedDiscountAmount = inPayableToCopy.ProjectedDiscountAmount;
            SeqNum = 0;
            StatusFlag = inPayableToCopy.StatusFlag;
            Supplier = inPayableToCopy.Supplier;
            Tagged = inPayableToCopy.Tagged;
            TransDate = inPayableToCopy.TransDate;

            // Each source line is wrapped in a new PayableDetail, so the copy holds its own line
            // objects rather than the source's.
            foreach (PayableDetail pDetail in inPayableToCopy.PayableDetails)
            {
                PayableDetails.Add(new PayableDetail(pDetail, IsRecurring));
            }
        }

        /// <summary>
        /// Used by List to build a regular payable from data fetched in bulk. The chained
        /// constructor runs in bulk mode with no notes or attachments, so its Init skips the
        /// database reads. The supplied lines and snapshot lines are then wrapped, and the
        /// inventory flag is computed. Init runs again so that totals, the projected snapshot, the
        /// flags and the key snapshot reflect the filled data. Bulk mode ends at the last step.
        /// </summary>
        public Payable(ActsPay actspay, List<Model.Common.APDetail> inDetails, List<Model.Common.APDetail> inOriginalDetails, APTOINS aPTOINS) : this(actspay, false, false, true)
        {
            foreach (Model.Common.APDetail dtl in inDetails)
            {
                PayableDetails.Add(new PayableDetail(dtl, true, true));
            }

            foreach (Model.Common.APDetail dtl in inOriginalDetails)
            {
                _originalPayableDetails.Add(new PayableDetail(dtl, true, true));
            }

            ApToIns = aPTOINS;

            // Computed here because Init skips SetCodedToInventory while bulk loading.
            SetCodedToInventory();
            Init(false, false);

            _bulkLoading = false;
        }

        #endregion constructor(s)

        #region properties

        /// <summary>
        /// Decided only by which record is wrapped, so it cannot change after construction.
        /// </summary>
        public bool IsRecurring
        {
            get
            {
                return (_recurAP != null);
            }
        }

        public ActsPay ActsPay
        {
            get
            {
                return _actsPay;
            }
        }

        public RecurAP RecurAP
        {
            get
            {
                return _recurAP;
            }
        }

        /// <summary>
        /// The setter replaces the whole list. PayableDetailHasChanged compares the list with the
        /// snapshot through Except, which relies on PayableDetail's equality.
        /// </summary>
        public List<PayableDetail> PayableDetails
        {
            get
            {
                return _payableDetails;
            }
            set
            {
                _payableDetails = value;
            }
        }

        /// <summary>
        /// Read-only access to the snapshot. Save replaces it after each commit, and Delete removes
        /// the rows it holds.
        /// </summary>
        public List<PayableDetail> OriginalPayableDetails
        {
            get
            {
                return _originalPayableDetails;
            }
        }
        public APTOINS ApToIns
        {
            get
            {
                return _apToIns;
            }
            set
            {
                _apToIns = value;
            }
        }

        /// <summary>
        /// Forwards to the wrapped record. Init treats 0 as not stored, and Equals compares
        /// payables by this value alone.
        /// </summary>
        public int SeqNum
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.SeqNum;
                }
                else
                {
                    return _actsPay.SeqNum;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.SeqNum = value;
                }
                else
                {
                    _actsPay.SeqNum = value;
                }
            }
        }
        public bool Tagged
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Tagged;
                }
                else
                {
                    return _actsPay.Tagged;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Tagged = value;
                }
                else
                {
                    _actsPay.Tagged = value;
                }
            }
        }
        public string InvoiceNumber
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Inv_Num;
                }
                else
                {
                    return _actsPay.Inv_Num;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Inv_Num = value;
                }
                else
                {
                    _actsPay.Inv_Num = value;
                }
            }
        }

        public Date InvoiceDate
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Inv_Date;
                }
                else
                {
                    return _actsPay.Inv_Date;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Inv_Date = value;
                }
                else
                {
                    _actsPay.Inv_Date = value;
                }
            }
        }

        public string Supplier
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Supplier;
                }
                else
                {
                    return _actsPay.Supplier;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Supplier = value;
                }
                else
                {
                    _actsPay.Supplier = value;
                }
            }
        }
        /// <summary>
        /// Recurring payables have no due date, so it reads as null and the setter ignores the
        /// value. CalculateAPTotals then leaves DaysUntilDue unchanged.
        /// </summary>
        public Date DueDate
        {
            get
            {
                if (IsRecurring)
                {
                    return null;
                }
                else
                {
                    return _actsPay.Due_Date;
                }
            }
            set
            {
                if (!IsRecurring)
                {
                    _actsPay.Due_Date = value;
                }
            }
        }
        /// <summary>
        /// Only recurring payables have a day of month. For regular ones it reads as null and the
        /// setter does nothing.
        /// </summary>
        public string DayOfMonth
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.DayOfMonth;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.DayOfMonth = value;
                }
            }
        }

        public double DiscountRate
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Disc_Rate;
                }
                else
                {
                    return _actsPay.Disc_Rate;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Disc_Rate = value;
                }
                else
                {
                    _actsPay.Disc_Rate = value;
                }
            }
        }
        /// <summary>
        /// Reads round to two places, while writes store the value as given. For example, a stored
        /// 12.3456 reads as 12.35.
        /// </summary>
        public double Discountable
        {
            get
            {
                if (IsRecurring)
                {
                    return MathHelper.Round(_recurAP.Discountable, 2);
                }
                else
                {
                    return MathHelper.Round(_actsPay.Discountable, 2);
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Discountable = value;
                }
                else
                {
                    _actsPay.Discountable = value;
                }
            }
        }
        /// <summary>
        /// The getter does not return the stored total. It adds the two rounded parts and rounds
        /// again: discountable 100.004 and non-discountable 20.004 read as 100.00 + 20.00 = 120.00.
        /// The setter writes the stored total, which CalculateAPTotals keeps in step.
        /// </summary>
        public double InvoiceTotal
        {
            get
            {
                if (IsRecurring)
                {
                    return MathHelper.Round(MathHelper.Round(_recurAP.Discountable, 2) + MathHelper.Round(_recurAP.Non_Disc, 2), 2);
                }
                else
                {
                    return MathHelper.Round(MathHelper.Round(_actsPay.Discountable, 2) + MathHelper.Round(_actsPay.Non_Disc, 2), 2);
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Inv_Tot = value;
                }
                else
                {
                    _actsPay.Inv_Tot = value;
                }
            }
        }
        public double NonDiscountable
        {
            get
            {
                if (IsRecurring)
                {
                    return MathHelper.Round(_recurAP.Non_Disc, 2);
                }
                else
                {
                    return MathHelper.Round(_actsPay.Non_Disc, 2);
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Non_Disc = value;
                }
                else
                {
                    _actsPay.Non_Disc = value;
                }
            }
        }
        /// <summary>
        /// Recurring payables read as null. Save checks this value to decide whether the header,
        /// lines and journal are written at all.
        /// </summary>
        public Date DatePaid
        {
            get
            {
                if (IsRecurring)
                {
                    return null;
                }
                else
                {
                    return _actsPay.Date_Paid;
                }
            }
            set
            {
                if (!IsRecurring)
                {
                    _actsPay.Date_Paid = value;
                }
            }
        }

        /// <summary>
        /// For recurring payables the stored NumberRemaining value holds the maximum. Init moves
        /// that value here and computes the live remaining count, and Save moves it back before
        /// writing.
        /// </summary>
        public string MaximumRecurrence
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.MaxRecurrance;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.MaxRecurrance = value;
                }
            }
        }

        public string CheckNumber
        {
            get
            {
                if (IsRecurring)
                {
                    return null;
                }
                else
                {
                    return _actsPay.Chk_Num;
                }
            }
            set
            {
                if (!IsRecurring)
                {
                    _actsPay.Chk_Num = value;
                }
            }
        }

        /// <summary>
        /// Recurring payables only. Init subtracts it from the maximum to get the remaining count.
        /// </summary>
        public string TimesPosted
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.TimesPosted;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.TimesPosted = value;
                }
            }
        }

        /// <summary>
        /// Stored status text. Init derives StatusFlag from it, together with Tagged and DatePaid,
        /// and Save writes it back from StatusFlag before validation.
        /// </summary>
        public string Status
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Status;
                }
                else
                {
                    return _actsPay.Status;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Status = value;
                }
                else
                {
                    _actsPay.Status = value;
                }
            }
        }
        public string CheckAccount
        {
            get
            {
                if (IsRecurring)
                {
                    return null;
                }
                else
                {
                    return _actsPay.Chk_Act;
                }
            }
            set
            {
                if (!IsRecurring)
                {
                    _actsPay.Chk_Act = value;
                }
            }
        }

        public string NumberRemaining
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.NumberRemaining;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.NumberRemaining = value;
                }
            }
        }
        public Date TransDate
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Trans_Date;
                }
                else
                {
                    return _actsPay.Trans_Date;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Trans_Date = value;
                }
                else
                {
                    _actsPay.Trans_Date = value;
                }
            }
        }
        public bool Source
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Source;
                }
                else
                {
                    return _actsPay.Source;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Source = value;
                }
                else
                {
                    _actsPay.Source = value;
                }
            }
        }
        /// <summary>
        /// PostJournal posts nothing unless this is true. New payables get true from Init, and
        /// copies get it from the copy constructor.
        /// </summary>
        public bool ERRM
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.ERRM;
                }
                else
                {
                    return _actsPay.ERRM;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.ERRM = value;
                }
                else
                {
                    _actsPay.ERRM = value;
                }
            }
        }
        /// <summary>
        /// Stored origin code. Init maps it to OriginFlag, and Save maps OriginFlag back to it.
        /// </summary>
        public int Origin
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.Origin;
                }
                else
                {
                    return _actsPay.Origin;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.Origin = value;
                }
                else
                {
                    _actsPay.Origin = value;
                }

            }
        }
        /// <summary>
        /// Save sets this to true for inventory-costing payables whose inventory-coded amount
        /// differs from the amount loaded.
        /// </summary>
        public bool EditedAfterCosting
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.EditedAfterCosting;
                }
                else
                {
                    return _actsPay.EditedAfterCosting;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.EditedAfterCosting = value;
                }
                else
                {
                    _actsPay.EditedAfterCosting = value;
                }
            }
        }
        
        public string InsertedBy
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.InsertedBy;
                }
                else
                {
                    return _actsPay.InsertedBy;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.InsertedBy = value;
                }
                else
                {
                    _actsPay.InsertedBy = value;
                }
            }
        }
        public DateTime? InsertedDateTime
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.InsertedDateTime;
                }
                else
                {
                    return _actsPay.InsertedDateTime;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.InsertedDateTime = value;
                }
                else
                {
                    _actsPay.InsertedDateTime = value;
                }
            }
        }
        public string LastChangedBy
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LastChangedBy;
                }
                else
                {
                    return _actsPay.LastChangedBy;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.LastChangedBy = value;
                }
                else
                {
                    _actsPay.LastChangedBy = value;
                }
            }
        }
        public DateTime? LastChangedDateTime
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LastChangedDateTime;
                }
                else
                {
                    return _actsPay.LastChangedDateTime;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.LastChangedDateTime = value;
                }
                else
                {
                    _actsPay.LastChangedDateTime = value;
                }
            }
        }
        public bool GSTIncluded
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.GSTIncluded;
                }
                else
                {
                    return _actsPay.GSTIncluded;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.GSTIncluded = value;
                }
                else
                {
                    _actsPay.GSTIncluded = value;
                }
            }
        }
        /// <summary>
        /// Besides storing the code, the setter looks up the matching account code and keeps it for
        /// validation. This lookup runs on every assignment, including the one in the copy
        /// constructor.
        /// </summary>
        public string GSTTaxActCode
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.GSTTaxActCode;
                }
                else
                {
                    return _actsPay.GSTTaxActCode;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.GSTTaxActCode = value;
                }
                else
                {
                    _actsPay.GSTTaxActCode = value;
                }

                _gstTaxAccountCode = AccountCode.Get(ChtActs.Get(value));
            }
        }
        public double GSTTaxRate
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.GSTTaxRate;
                }
                else
                {
                    return _actsPay.GSTTaxRate;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.GSTTaxRate = value;
                }
                else
                {
                    _actsPay.GSTTaxRate = value;
                }
            }
        }
        public PayableOrigin OriginFlag
        {
            get
            {
                if(IsRecurring)
                {
                    return _recurAP.OriginFlag;
                }
                else
                {
                    return _actsPay.OriginFlag;
                }
            }
            set
            {
                if (IsRecurring)
                {
                    _recurAP.OriginFlag = value;
                }
                else
                {
                    _actsPay.OriginFlag = value;
                }
            }
        }
        /// <summary>
        /// Recurring payables always read as Open, and the setter ignores writes for them.
        /// PostJournal and PreSavePayable branch on this value.
        /// </summary>
        public PayableStatus StatusFlag
        {
            get
            {
                if (IsRecurring)
                {
                    return PayableStatus.Open;
                }
                else
                {
                    return _actsPay.StatusFlag;
                }
            }
            set
            {
                if (!IsRecurring)
                {
                    _actsPay.StatusFlag = value;
                }
            }
        }
        /// <summary>
        /// Discount rate rounded and multiplied by discountable amount rounded.
        /// </summary>
        public double ProjectedDiscountAmount
        {
            get
            {
                return MathHelper.Round(_projectedDiscountAmt, 2);
            }
            set
            {
                _projectedDiscountAmt = MathHelper.Round(value, 2);
            }
        }
        /// <summary>
        /// Both the getter and the setter round to two places. CalculateAPTotals writes the field
        /// directly without rounding, and KeyInfoHasChanged rounds before it compares.
        /// </summary>
        public double ProjectedCheckAmount
        {
            get
            {
                return MathHelper.Round(_projectedCheckAmt, 2);
            }
            set
            {
                _projectedCheckAmt = MathHelper.Round(value, 2);
            }
        }
        /// <summary>
        /// Set by CalculateAPTotals only when both the invoice date and the due date are present.
        /// Otherwise it keeps its earlier value, which starts at 0.
        /// </summary>
        public int DaysUntilDue { get; set; }
        /// <summary>
        /// Unrounded sum of GST over the current lines. An empty list gives 0.
        /// </summary>
        public double GSTIncludedAmount
        {
            get
            {
                double retVal = 0;

                foreach(PayableDetail d in PayableDetails)
                {
                    retVal += d.GSTAmt;
                }

                return retVal;
            }
        }
        /// <summary>
        /// Empty when there is no order link. LinkOETie saves nothing while this is blank.
        /// </summary>
        public string OrderAppliedTo
        {
            get
            {
                string retval = "";
                if (_apToIns != null)
                {
                    retval = _apToIns.OEInv_Num;
                }
                return retval;
            }
        }
        /// <summary>
        /// Always false for recurring payables. A change to any key field, or a change in a rounded
        /// projected amount since load or the last save, makes Save update the ChkPrt row and post
        /// the journal again.
        /// </summary>
        public bool KeyInfoHasChanged
        {
            get
            {
                bool retVal = false;
                if (!IsRecurring)
                {
                    if (!retVal && Supplier != _supplier_Save) { retVal = true; }
                    if (!retVal && InvoiceNumber != _invoiceNumber_Save) { retVal = true; }
                    if (!retVal && DueDate != _dueDate_Save) { retVal = true; }
                    if (!retVal && InvoiceDate != _invoiceDate_Save) { retVal = true; }
                    // The projected amounts are compared after rounding, so a difference below a
                    // cent does not count. For example, 20.001 and 20.0 both round to 20.00.
                    if (!retVal && MathHelper.Round(_projectedDiscountAmt, 2) != MathHelper.Round(_projectedDiscountAmt_Save, 2)) { retVal = true; }
                    if (!retVal && MathHelper.Round(_projectedCheckAmt, 2) != MathHelper.Round(_projectedCheckAmt_Save, 2)) { retVal = true; }
                }
                return retVal;
            }
        }
        /// <summary>
        /// Checks the same key fields as KeyInfoHasChanged but leaves out the projected amounts.
        /// Save uses it so that a change only to the discount or check amount updates the ChkPrt
        /// row without reposting the journal, unless the lines changed too.
        /// </summary>
        public bool KeyJournalInfoHasChanged
        {
            get
            {
                bool retVal = false;
                if (!IsRecurring)
                {
                    if (!retVal && Supplier != _supplier_Save) { retVal = true; }
                    if (!retVal && InvoiceNumber != _invoiceNumber_Save) { retVal = true; }
                    if (!retVal && DueDate != _dueDate_Save) { retVal = true; }
                    if (!retVal && InvoiceDate != _invoiceDate_Save) { retVal = true; }
                }
                return retVal;
            }
        }

        /// <summary>
        /// False while the current operation is an insert. Otherwise the current lines and the
        /// snapshot are compared as sets with Except: a line that appears in only one list counts
        /// as a change. An edited line counts only if the edit changes PayableDetail's equality.
        /// </summary>
        public bool PayableDetailHasChanged
        {
            get
            {
                bool retVal = false;
                if (!IsInsert)
                {
                    List<PayableDetail> newDetails = PayableDetails.Except(_originalPayableDetails).ToList();
                    List<PayableDetail> removedDetails = _originalPayableDetails.Except(PayableDetails).ToList();

                    if (newDetails.Count > 0)
                    {
                        retVal = true;
                    }
                    else if (removedDetails.Count > 0)
                    {
                        retVal = true;
                    }
                }

                return retVal;
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return "Payable";
            }
        }
        /// <summary>
        /// The invoice number, or an empty string when none is set.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string retVal = "";

                if(InvoiceNumber != null)
                {
                    retVal = InvoiceNumber;
                }

                return retVal;
            }
        }

        /// <summary>
        /// communication counts
        /// </summary>
        public int HasAttachments { get; set; }
        /// <summary>
        /// Filled by Init from CommunicationsCenter.GetCounts. Save does not update these counts.
        /// </summary>
        public int HasNotes { get; set; }
        public int HasRemarks { get; set; }
        public int HasContacts { get; set; }
        public int HasPDFHistory { get; set; }
        public int HasOrderTracking { get; set; }
        public int HasInterofficeMail { get; set; }

        /// <summary>
        /// POSTING HINTS - These can be used to 'manipulate' the journal postings when certain kinds of payables are posted or edited.
        /// </summary>
        public bool SkipJournalPosting { get; set; }
        /// <summary>
        /// When set, PostJournal adds its entries to this batch and leaves posting to the caller.
        /// When null, PostJournal builds a batch of its own and posts it.
        /// </summary>
        public JournalBatchPostings JournalBatchPostingsToUse { get; set; }
        #endregion properties

        #region ICommentRecSeqnumProvider Members
        /// <summary>
        /// Forwards to the wrapped record. The note buffers created in Init receive this payable
        /// and so work against this record.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.CommentRecordSeqNum;
                }
                else
                {
                    return _actsPay.CommentRecordSeqNum;
                }
            }
        }
        #endregion

        #region IAttachmentParameterProvider Members

        /// <summary>
        /// Null unless Init loaded attachments or the copy constructor set an empty list.
        /// </summary>
        public List<Attachment> Attachments { get; private set; }

        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.AttachmentPictureGroup;
                }
                else
                {
                    return _actsPay.AttachmentPictureGroup;
                }
            }
        }
        public bool HasValidParams
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.HasValidParams;
                }
                else
                {
                    return _actsPay.HasValidParams;
                }
            }
        }

        public string AttachmentParam1
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.AttachmentParam1;
                }
                else
                {
                    return _actsPay.AttachmentParam1;
                }
            }
        }
        public string AttachmentParam2
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.AttachmentParam2;
                }
                else
                {
                    return _actsPay.AttachmentParam2;
                }
            }
        }
        public string AttachmentParam3
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.AttachmentParam3;
                }
                else
                {
                    return _actsPay.AttachmentParam3;
                }
            }
        }

        #endregion

        #region ILocking Members

        /// <summary>
        /// Lock details forward to the wrapped record, so locking a payable locks its header
        /// record.
        /// </summary>
        public LockType LockType
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LockType;
                }
                else
                {
                    return _actsPay.LockType;
                }
            }
        }
        public object LockValue1
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LockValue1;
                }
                else
                {
                    return _actsPay.LockValue1;
                }
            }
        }
        public object LockValue2
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LockValue2;
                }
                else
                {
                    return _actsPay.LockValue2;
                }
            }
        }
        public object LockValue3
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAP.LockValue3;
                }
                else
                {
                    return _actsPay.LockValue3;
                }
            }
        }

        #endregion ILocking Members

        #region abstract functions

        /// <summary>
        /// Sets the CodedToInventory Member to true if any APDetails are for inventory. 
        /// </summary>
        private void SetCodedToInventory()
        {
            // The cached code is looked up only while it is blank. After that, the first lookup
            // serves every instance.
            if (string.IsNullOrWhiteSpace(_inventoryActCode))
            {
                _inventoryActCode = Zenlavo.Model.Composite.AccountCode.GetStandardAccountCode("INV").ActCode;
            }

            foreach (Model.Composite.PayableDetail  detail in PayableDetails)
            {
                if (detail.Act == _inventoryActCode)
                {
                    _codedToInventory = true;
                    detail.IsCodedInventory = true;

                    // Amounts accumulate without a reset. Inventory lines of 300 and 200 give 500,
                    // and running this again over the same lines would add them again.
                    _initialInventoryAmt += detail.Amount;
                }
            }
        }

        /// <summary>
        /// Brings a newly wrapped record into a consistent state. For a stored record (SeqNum
        /// non-zero), it loads the lines and order link unless bulk loading, computes totals,
        /// derives the flags and records the projected amounts. A new record gets default values
        /// instead. In both cases it then snapshots the key fields, creates note buffers and loads
        /// attachments on request, and fetches the communication counts.
        /// </summary>
        private void Init(bool loadComments, bool loadAttachments)
        {
            if (SeqNum != 0)
            {
                if (!_bulkLoading)
                {
                    // Loaded by two separate calls. The first serves as the stored state for Save
                    // and PostJournal, and the second as the editable list.
                    _originalPayableDetails = Composite.PayableDetail.GetPayableDetails(SeqNum, IsRecurring);
                    PayableDetails = Composite.PayableDetail.GetPayableDetails(SeqNum, IsRecurring);
                    ApToIns = Zenlavo.Model.Common.APTOINS.Get(Supplier, InvoiceNumber);

                    SetCodedToInventory();
                }
                
                // Totals are computed before the projected amounts are snapshotted, so a freshly
                // loaded payable reports KeyInfoHasChanged as false.
                CalculateAPTotals();

                _projectedCheckAmt_Save = _projectedCheckAmt;
                _projectedDiscountAmt_Save = _projectedDiscountAmt;

                // The flags are derived from the stored text values. StatusFlag also depends on
                // Tagged and DatePaid.
                StatusFlag = PayableStatusHelper.Get(Status, Tagged, DatePaid);
                OriginFlag = PayableOriginHelper.Get(Origin);

                if (IsRecurring)
                {
                    // Swaps the stored maximum into MaximumRecurrence and computes the live count.
                    // For example, a stored NumberRemaining of "12" with TimesPosted "5" gives
                    // MaximumRecurrence "12" and NumberRemaining "7".
                    MaximumRecurrence = NumberRemaining;
                    NumberRemaining = (Utilities.ConvertType<int>(MaximumRecurrence, 0) - Utilities.ConvertType<int>(TimesPosted, 0)).ToString();
                }
            }
            else
            {
                // A new payable defaults to ERRM true, Open status, AP origin and today's
                // transaction date, with empty line lists.
                ERRM = true;
                _originalPayableDetails = new List<PayableDetail>();
                PayableDetails = new List<PayableDetail>();
                StatusFlag = PayableStatus.Open;
                OriginFlag = PayableOrigin.AP;
                TransDate = Date.Now;
            }

            // Taken in both branches. For a new payable it holds whatever supplier and invoice the
            // constructor set, and LinkInventories later looks stock up under that key.
            _supplier_Save = Supplier;
            _invoiceNumber_Save = InvoiceNumber;
            _invoiceDate_Save = InvoiceDate;
            _dueDate_Save = DueDate;

            // A regular payable loads the payable note types, and a recurring one the RecurAP ones.
            if (loadComments)
            {
                if (!IsRecurring)
                {
                    _copyPayableAPNote = new CommentsBuffer(CommentType.PayableNote, this);
                    _copyPayableRemitNote = new CommentsBuffer(CommentType.RemitNote, this);
                }
                else
                {
                    _copyPayableAPNote = new CommentsBuffer(CommentType.RecurAPNote, this);
                    _copyPayableRemitNote = new CommentsBuffer(CommentType.RecurAPRemitNote, this);
                }
            }

            if (loadAttachments)
            {
                Attachments = Attachment.List(this);
            }

            // Set communication counts
            CommunicationsCountsJsonModel counts = CommunicationsCenter.GetCounts(this);
            HasAttachments = counts.Attachments;
            HasNotes = counts.Notes;
            HasRemarks = counts.Remarks;
            HasContacts = counts.Contacts;
            HasPDFHistory = counts.PdfHistory;
            HasOrderTracking = counts.OrderTracking;
            HasInterofficeMail = counts.InterofficMail;
        }

        /// <summary>
        /// Any exception during construction is swallowed and null is returned, so callers must
        /// check for null.
        /// </summary>
        public static Payable Get(string inSupplier, string inInvNum, bool inIsRecurring = false, bool loadComments = true, bool loadAttachments = true)
        {
            Payable retVal = null;

            try
            {
                retVal = new Payable(inSupplier, inInvNum, inIsRecurring, loadComments, loadAttachments);
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Loads the record by SeqNum and wraps it. If the record lookup returns null rather than
        /// throwing, the constructor wraps a new empty record instead of failing. Exceptions give
        /// null.
        /// </summary>
        public static Payable Get(int inSeqNum, bool inIsRecurring = false, bool loadComments = true, bool loadAttachments = true)
        {
            Payable retVal = null;

            try
            {
                if (inIsRecurring)
                {
                    retVal = new Payable(RecurAP.Get(inSeqNum), loadComments, loadAttachments);
                }
                else
                {
                    retVal = new Payable(ActsPay.Get(inSeqNum), loadComments, loadAttachments);
                }

            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;

            
        }

        /// <summary>
        /// Combines the payable-level rules with the validators of the wrapped header, every
        /// current line, the order link if present and the GST account if resolved. Save validates
        /// with this composite and then saves each child with validation skipped.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            PayableValidator validator = new PayableValidator(this);

            if (_actsPay != null)
            {
                validator.AddValidator(_actsPay.GetDataValidator());
            }
            else
            {
                validator.AddValidator(_recurAP.GetDataValidator());
            }

            foreach (PayableDetail pDet in _payableDetails)
            {
                validator.AddValidator(pDet.GetDataValidator());    
            }

            if (_apToIns != null)
            {
                validator.AddValidator(_apToIns.GetDataValidator());
            }

            if (_gstTaxAccountCode != null)
            {
                validator.AddValidator(_gstTaxAccountCode.GetDataValidator());
            }

            return validator;
        }

        /// <summary>
        /// Forwards to whichever record is wrapped. Save reads it to choose between insert and
        /// update.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                if (_actsPay != null)
                {
                    return _actsPay.ExistsInDatabase;
                }
                else
                {
                    return _recurAP.ExistsInDatabase;
                }
            }
        }

        /// <summary>
        /// True only after a Save found no stored record. It stays true after that Save returns,
        /// until the next Save chooses the operation again.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (_currentModelOperation != ModelOperation.Insert)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Deletes the snapshot lines, which are the rows known to be stored, and then the header,
        /// collecting every result. Lines added but never saved are not in the snapshot. Notes,
        /// attachments, the order link and journal entries are not touched here.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            foreach (PayableDetail pDet in _originalPayableDetails)
            {
                retVal.AddResults(pDet.Delete(skipValidation));
            }

            if (IsRecurring)
            {
                retVal.AddResults(_recurAP.Delete(skipValidation));
            }
            else
            {
                retVal.AddResults(_actsPay.Delete(skipValidation));
            }

            return retVal;
        }

        /// <summary>
        /// Refreshes the header, the snapshot lines and the current lines. The &amp;= operator does
        /// not short-circuit, so every refresh runs even after one fails, and the result is true
        /// only if all of them succeed.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = true;

            if (IsRecurring)
            {
                retVal &= _recurAP.Refresh();
            }
            else
            {
                retVal &= _actsPay.Refresh();
            }

            foreach (PayableDetail pDet in _originalPayableDetails)
            {
                retVal &= pDet.Refresh();
            }

            foreach (PayableDetail pDet in _payableDetails)
            {
                retVal &= pDet.Refresh();
            }
            return retVal;
        }

        /// <summary>
        /// Refreshes the header and any loaded note buffers, and refreshes both line lists unless
        /// skipLines is set. PreSavePayable calls this to decide what is reloaded before a save.
        /// </summary>
        public bool Refresh(bool skipLines, bool skipNotes)
        {
            bool retVal = true;

            if (IsRecurring)
            {
                retVal &= _recurAP.Refresh();
            }
            else
            {
                retVal &= _actsPay.Refresh();
            }

            if (_copyPayableAPNote != null)
            {
                retVal &= _copyPayableAPNote.Refresh();
            }

            if (_copyPayableRemitNote != null)
            {
                retVal &= _copyPayableRemitNote.Refresh();
            }

            if (!skipLines)
            {
                foreach (PayableDetail pDet in _originalPayableDetails)
                {
                    retVal &= pDet.Refresh();
                }

                foreach (PayableDetail pDet in _payableDetails)
                {
                    retVal &= pDet.Refresh();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Order matters here. Totals, Status and Origin are derived before validation, so the
        /// validator sees the values that will be written. The header is saved before the lines so
        /// that they can take its SeqNum. Journal and link work follows the line writes, and the
        /// notes come last. Everything shares one transaction, which commits only when no result is
        /// an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            // Chosen first because IsInsert, PayableDetailHasChanged and PostJournal all read it
            // during this save.
            _currentModelOperation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList retVal = new OperationResponseList(_currentModelOperation, skipValidation, this);

            // Cleared so that a posting flag left by an earlier save cannot suppress this save's
            // journal.
            _journalAlreadyPosted = false;

            // Moves the in-memory maximum back into the stored NumberRemaining field, undoing the
            // swap done by Init.
            if (IsRecurring)
            {
                if (!string.IsNullOrWhiteSpace(MaximumRecurrence))
                {
                    NumberRemaining = MaximumRecurrence;
                    MaximumRecurrence = "";
                }
            }
            else
            {
                // Regular payables may be refreshed before saving when they are paid or fall in a
                // closed period.
                PreSavePayable();
            }

            // Recomputed after PreSavePayable, because its refresh can change the amounts the
            // totals come from.
            CalculateAPTotals();

            Status = PayableStatusHelper.Get(StatusFlag);
            Origin = PayableOriginHelper.Get(OriginFlag);

            // skipValidation only skips this composite validator. The child saves below always
            // skip their own validation, because this validator already includes them.
            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();
                retVal.Validation = validator.Validate(_currentModelOperation);
            }           

            if (!retVal.IsError)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    try
                    {
                        DbLogon.BeginTransation(cmd);

                        // The header, lines, links and journal are written only when no paid date
                        // is set, or when one is set but ActsPay's "_date_Paid" backing value is
                        // still null. Otherwise only the notes are saved. For recurring payables
                        // DatePaid reads null, so the first test short-circuits before _actsPay,
                        // which is null for them, is read.
                        if (DatePaid == null || (DatePaid != null && _actsPay.GetBackingFieldValue<Date>("_date_Paid", null) == null))
                        {
                            if (!IsRecurring)
                            {
                                //If there is any change to any InventoryObjects flag ActsPay.EditedAfterCosting
                                if (OriginFlag == PayableOrigin.Inventory_EC && InvAmountChanged())
                                {
                                    EditedAfterCosting = true;
                                }

                                retVal.AddResults(_actsPay.Save(true));
                            }
                            else
                            {
                                retVal.AddResults(_recurAP.Save(true));
                            }

                            if (!retVal.IsError)
                            {
                                // When the lines changed, every stored line is deleted and the
                                // current lines are written again, instead of each line being
                                // matched to a row.
                                if (PayableDetailHasChanged)
                                {
                                    foreach (PayableDetail pDet in _originalPayableDetails)
                                    {
                                        retVal.AddResults(pDet.Delete(true));
                                    }

                                    foreach (PayableDetail pDet1 in PayableDetails)
                                    {
                                        // Cleared so the current lines no longer refer to the rows
                                        // just deleted.
                                        pDet1.SeqNum = 0;
                                    }
                                }

                                foreach (PayableDetail pDet in PayableDetails)
                                {
                                    // Every line is tied to the header's SeqNum and saved after
                                    // the header itself has been saved.
                                    pDet.APSeqNum = SeqNum;
                                    retVal.AddResults(pDet.Save(true));
                                }
                            }

                            if (!retVal.IsError)
                            {
                                // A new payable links inventory for inventory-costing origin and
                                // the order link for provider origin. Regular payables also post
                                // their journal.
                                if (IsInsert)
                                {
                                    if (OriginFlag == PayableOrigin.Inventory_EC)
                                    {
                                        retVal.AddResults(LinkInventories(true));
                                    }

                                    if (OriginFlag == PayableOrigin.Providers)
                                    {
                                        retVal.AddResults(LinkOETie(true));
                                    }

                                    if (!IsRecurring)
                                    {
                                        retVal.AddResults(PostJournal());

                                        if (!retVal.IsError)
                                        {
                                            _journalAlreadyPosted = true;
                                        }
                                    }
                                }
                                else if (KeyInfoHasChanged)
                                {
                                    ChkPrt chkprt = null;

                                    if (!IsRecurring)
                                    {
                                        chkprt = ChkPrt.GetFromAPSeqnum(SeqNum);

                                        if (chkprt != null)
                                        {
                                            chkprt.SUPPLIER = Supplier;
                                            chkprt.INV_NUM = InvoiceNumber;
                                            chkprt.DISCAMT = _projectedDiscountAmt;
                                            chkprt.AMTTOPAY = _projectedCheckAmt;
                                            chkprt.DUE_DATE = DueDate;
                                            chkprt.INV_DATE = InvoiceDate;
                                            chkprt.APSeqNum = SeqNum;

                                            retVal.AddResults(chkprt.Save(true));
                                        }
                                    }

                                    if (!IsRecurring)
                                    {
                                        //Key Info has changed as in Payable form
                                        if (!_journalAlreadyPosted)
                                        {
                                            // A change that touches only the projected amounts
                                            // does not repost, because neither condition here sees
                                            // it.
                                            if (KeyJournalInfoHasChanged || PayableDetailHasChanged)
                                            {
                                                retVal.AddResults(PostJournal());
                                            }
                                        }

                                        retVal.AddResults(LinkInventories(true));
                                        retVal.AddResults(LinkOETie(true));
                                    }
                                }
                                else
                                {
                                    // With no key change, the journal is reposted only when the
                                    // set of lines changed.
                                    if (!IsRecurring)
                                    {
                                        if (!_journalAlreadyPosted && PayableDetailHasChanged)
                                        {
                                            // Details has changed as in POST form
                                            retVal.AddResults(PostJournal());
                                        }
                                    }
                                }
                            }
                        }

                        // The note buffers are saved in the same transaction. They are saved even
                        // when the paid-date test above skipped the other writes.
                        if (!retVal.IsError)
                        {
                            if (_copyPayableAPNote != null)
                            {
                                retVal.AddResults(_copyPayableAPNote.Save(true));
                            }

                            if (_copyPayableRemitNote != null)
                            {
                                retVal.AddResults(_copyPayableRemitNote.Save(true));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is recorded as an error result, so the finally block rolls
                        // back.
                        LOG.Error(ex);

                        retVal.AddResult("Save", ex);
                    }
                    finally
                    {
                        // Commit or rollback follows the accumulated results. A rollback keeps the
                        // old snapshot but leaves in-memory changes made during Save, such as
                        // reset line SeqNums and derived Status, in place.
                        if (!retVal.IsError)
                        {
                            DbLogon.Commit(cmd);

                            // What is now stored becomes the baseline the next save compares with,
                            // as Init sets it on load.
                            _originalPayableDetails = Composite.PayableDetail.GetPayableDetails(SeqNum, IsRecurring);
                            _supplier_Save = Supplier;
                            _invoiceNumber_Save = InvoiceNumber;
                            _invoiceDate_Save = InvoiceDate;
                            _dueDate_Save = DueDate;
                            _projectedCheckAmt_Save = _projectedCheckAmt;
                            _projectedDiscountAmt_Save = _projectedDiscountAmt;
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The SeqNum as text, so two unsaved payables both show "0".
        /// </summary>
        public override string ToString()
        {
            return this.SeqNum.ToString();
        }

        /// <summary>
        /// Payables compare equal by SeqNum alone, whether recurring or not. Two unsaved payables
        /// with SeqNum 0 are therefore equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Payable && ((Payable)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {            
            return base.GetHashCode();
        }

        #endregion

        #region admin

        /// <summary>
        /// Reads the ActCode of the chart-of-accounts row whose SubstCode is INV. A missing row or
        /// a failed query is logged and gives an empty string.
        /// </summary>
        private string GetInvActCode()
        {
            string retVal = "";

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select ActCode From dbo.ChtActs with (NOLOCK) Where SubstCode = @P1";

                    SqlHelper.AddWithValue(cmd, "@P1", "INV");

                    retVal = cmd.ExecuteScalar().ToString();
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Looks up the SeqNum for a supplier and invoice in _tableName. When no row matches,
        /// ExecuteScalar's result cannot be converted. That exception is logged, like any query
        /// failure, and 0 is returned.
        /// </summary>
        private int GetSeqNum(string inSupplier, string inInvNum)
        {
            int retVal = 0;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select SeqNum From " + _tableName + " Where Supplier = @Supplier and Inv_Num = @InvNum";

                    SqlHelper.AddWithValue(cmd, "@Supplier", inSupplier);
                    SqlHelper.AddWithValue(cmd, "@InvNum", inInvNum);
                    retVal = Convert.ToInt32( cmd.ExecuteScalar().ToString());
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Derives the total and the projected amounts from the rounded Discountable and
        /// NonDiscountable. The discount is the rate as rounded by RoundDiscountRate times the
        /// discountable amount. For example, 1000 discountable, 50 non-discountable and a rate of
        /// 0.02 give a total of 1050, a discount of 20 and a check amount of 1030.
        /// </summary>
        public void CalculateAPTotals()
        {
            InvoiceTotal = Discountable + NonDiscountable;
            _projectedDiscountAmt = MathHelper.RoundDiscountRate(DiscountRate) * Discountable ;
            _projectedCheckAmt = Discountable + NonDiscountable - _projectedDiscountAmt;

            if (InvoiceDate != null && DueDate != null)
            {
                DaysUntilDue = Date.CalculateTimeSpan(this.InvoiceDate, this.DueDate).Days;
            }
        }

        /// <summary>
        /// True when any line rounds to a non-zero amount. An empty list, or lines such as 0.004
        /// that round to 0.00, give false.
        /// </summary>
        private bool PayableHasValue()
        {
            bool retVal = false;

            for (int i = 0; i < PayableDetails.Count; i++)
            {
                if (MathHelper.Round(PayableDetails[i].Amount, 2) != 0.00)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Looks up a stored payable of the same kind by supplier and invoice. A match is a
        /// duplicate unless this is an update and the match is this payable's own record; during an
        /// insert, any match counts. A lookup failure is logged and reported as not duplicate.
        /// </summary>
        internal bool IsDuplicate()
        {
            bool retVal = false;

            try
            {
                if (IsRecurring)
                {
                    RecurAP rep = RecurAP.Get(this.Supplier, this.InvoiceNumber);

                    if (rep == null)
                    {
                        retVal = false;
                    }
                    else if (IsInsert == false && rep.SeqNum == this.SeqNum)
                    {
                        retVal = false;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                else
                {
                    ActsPay ap = ActsPay.Get(this.Supplier, this.InvoiceNumber);

                    if (ap == null)
                    {
                        retVal = false;
                    }
                    else if (IsInsert == false && ap.SeqNum == this.SeqNum)
                    {
                        retVal = false;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Compares the sum of the lines, each rounded to cents, with the rounded header total.
        /// Lines of 33.333, 33.333 and 33.334 sum to 99.99, so a 100.00 total does not balance.
        /// With no lines, the payable balances only when the total is 0.
        /// </summary>
        internal bool IsPayableBalanced()
        {
            bool retVal = false;
            double totalOfDetails = 0;

            for (int i = 0; i < PayableDetails.Count; i++)
            {
                totalOfDetails += MathHelper.Round(PayableDetails[i].Amount, 2);
            }

            if (MathHelper.Round(totalOfDetails, 2) == MathHelper.Round(Discountable + NonDiscountable, 2))
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Checks to see if amount coded to Inventory is different from what was initially coded.
        /// </summary>
        /// <returns></returns>
        private bool InvAmountChanged()
        {
            bool retVal = false;
            double invAmt = 0;

            if (_codedToInventory)
            {
                for (int i = 0; i < PayableDetails.Count; i++)
                {
                    if (PayableDetails[i].Act == _inventoryActCode)
                    {
                        invAmt += PayableDetails[i].Amount;
                    }
                }

                // The sums are compared unrounded. If no line was inventory-coded at load, this
                // stays false even when inventory lines were added later.
                if (invAmt != _initialInventoryAmt)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds journal entries into a batch. For an update whose key fields or lines changed, it
        /// first reverses every snapshot line under the old supplier, invoice and invoice date. It
        /// then debits each current line and credits PAY once per store with that store's total. If
        /// ERRM is false, no entries are built and only a result is added.
        /// </summary>
        private OperationResponseList PostJournal()
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Insert, false, this);
            JournalBatchPostings jbPost = null;

            if (JournalBatchPostingsToUse != null)
            {
                jbPost = JournalBatchPostingsToUse;
            }
            else
            {
                jbPost = new JournalBatchPostings();
            }

            Dictionary<int, double> locPosts = new Dictionary<int, double>();
            double amt;
            string comment = "";

            if (ERRM)
            {
                if (!IsInsert)
                {
                    // Reversal needs both the snapshot and the old key, so it runs only for
                    // updates with a key or line change. Inserts post only the current lines.
                    if (this.KeyInfoHasChanged || this.PayableDetailHasChanged)
                    {
                        foreach (PayableDetail originalPayableDetail in _originalPayableDetails)
                        {
                            Journal cjmo = new Journal();
                            cjmo.Supplier = _supplier_Save;
                            cjmo.Inv_Num = _invoiceNumber_Save;
                            cjmo.Trans_Date = _invoiceDate_Save;

                            if (!_singleCheck)
                            {
                                comment = "EDIT PAYABLE";
                            }
                            else
                            {
                                comment = "SINGLE CHECK POST";
                            }

                            cjmo.Comment = comment;
                            cjmo.Description = _actsPay.GetBackingFieldValue<string>("Supplier", "");

                            cjmo.Store_Loc = originalPayableDetail.Store;
                            cjmo.Act_Code = originalPayableDetail.Act;
                            cjmo.Sub_Act = Convert.ToInt16(originalPayableDetail.Sub);

                            if (GSTIncluded)
                            {
                                // Reversals negate the line amount, taken net of GST when GST is
                                // included. For example, a stored line of 110 with 10 GST reverses
                                // as -100.
                                cjmo.Trans_Amt = -1.0 * (originalPayableDetail.Amount - originalPayableDetail.GSTAmt);
                            }
                            else
                            {
                                cjmo.Trans_Amt = -1.0 * originalPayableDetail.Amount;
                            }

                            cjmo.Trans_Type = "D";
                            cjmo.APDetailComment = originalPayableDetail.APDetailComment;

                            jbPost.Add(cjmo);

                            // Amounts are summed per store so that each store gets one payable
                            // credit. Lines of -40 and -60 at the same store give a single credit
                            // of -100.
                            if (locPosts.TryGetValue(originalPayableDetail.Store, out amt))
                            {
                                locPosts[originalPayableDetail.Store] = cjmo.Trans_Amt + amt;
                            }
                            else
                            {
                                locPosts.Add(originalPayableDetail.Store, cjmo.Trans_Amt);
                            }
                        }

                        // For a voided payable with a real check number the PAY credits are left
                        // out. A void with a blank check number or "VOID" still gets them.
                        if (StatusFlag != PayableStatus.Void || (StatusFlag == PayableStatus.Void && ( string.IsNullOrWhiteSpace(CheckNumber) || CheckNumber == "VOID")))
                        {
                            foreach (KeyValuePair<int, double> kvp in locPosts)
                            {
                                Journal cjac = new Journal();   // Credit Journal - Accounts Payable
                                cjac.Supplier = _supplier_Save;
                                cjac.Inv_Num = _invoiceNumber_Save;
                                cjac.Trans_Date = _invoiceDate_Save;
                                cjac.Comment = comment;
                                cjac.Description = _supplier_Save;
                                cjac.APDetailComment = "";
                                cjac.Trans_Amt = kvp.Value;
                                cjac.Store_Loc = kvp.Key;
                                cjac.Act_Code = "PAY";
                                cjac.Trans_Type = "C";
                                cjac.Sub_Act = 0;

                                jbPost.Add(cjac);

                                // For a single-check post, each PAY credit is followed by a copy
                                // as a PAY debit carrying the check number and a copy crediting
                                // the check account.
                                if (_singleCheck)
                                {
                                    cjac = new Journal(cjac, true);
                                    cjac.Act_Code = "PAY";
                                    cjac.Trans_Type = "D";
                                    cjac.Chk_Num = CheckNumber;

                                    jbPost.Add(cjac);

                                    cjac = new Journal(cjac, true);
                                    cjac.Act_Code = CheckAccount;
                                    cjac.Trans_Type = "C";

                                    jbPost.Add(cjac);
                                }
                            }
                        }
                    }
                }

                // Cleared so that the reversal totals and the new totals stay separate.
                locPosts.Clear();
                foreach (PayableDetail currentPayableDetail in PayableDetails)
                {
                    Journal cjmn = new Journal();
                    cjmn.Supplier = Supplier;
                    cjmn.Inv_Num = InvoiceNumber;
                    cjmn.Trans_Date = InvoiceDate;

                    // Label choice: single-check posts are always SINGLE CHECK POST.
                    // Inventory-costing payables get VOID PAYABLE or COSTING. Others get ADD
                    // PAYABLE or EDIT PAYABLE, replaced by VOID PAYABLE when void.
                    if (!_singleCheck)
                    {
                        if (OriginFlag == PayableOrigin.Inventory_EC)
                        {
                            if (StatusFlag == PayableStatus.Void)
                            {
                                comment = "VOID PAYABLE";
                            }
                            else
                            {
                                comment = "COSTING";
                            }
                        }
                        else
                        {
                            if (IsInsert)
                            {
                                comment = "ADD PAYABLE";
                            }
                            else
                            {
                                comment = "EDIT PAYABLE";
                            }

                            if (StatusFlag == PayableStatus.Void)
                            {
                                comment = "VOID PAYABLE";
                            }
                        }
                    }
                    else
                    {
                        comment = "SINGLE CHECK POST";
                    }

                    cjmn.Comment = comment;
                    cjmn.Description = Supplier;

                    cjmn.Store_Loc = currentPayableDetail.Store;
                    cjmn.Act_Code = currentPayableDetail.Act;
                    cjmn.Sub_Act = Convert.ToInt16(currentPayableDetail.Sub);

                    // Only the net amount is debited when GST is included. A line of 110 with 10
                    // GST debits 100.
                    if (GSTIncluded)
                    {
                        cjmn.Trans_Amt = (currentPayableDetail.Amount - currentPayableDetail.GSTAmt);
                    }
                    else
                    {
                        cjmn.Trans_Amt = currentPayableDetail.Amount;
                    }

                    cjmn.Trans_Type = "D";
                    cjmn.APDetailComment = currentPayableDetail.APDetailComment;

                    jbPost.Add(cjmn);

                    if (locPosts.TryGetValue(currentPayableDetail.Store, out amt))
                    {
                        locPosts[currentPayableDetail.Store] = cjmn.Trans_Amt + amt;
                    }
                    else
                    {
                        locPosts.Add(currentPayableDetail.Store, cjmn.Trans_Amt);
                    }
                }

                if (StatusFlag != PayableStatus.Void || (StatusFlag == PayableStatus.Void && (string.IsNullOrWhiteSpace(CheckNumber) || CheckNumber == "VOID")))
                {
                    foreach (KeyValuePair<int, double> kvp in locPosts)
                    {
                        Journal cjap = new Journal();   // Credit Journal - Accounts Payable
                        cjap.Supplier = Supplier;
                        cjap.Inv_Num = InvoiceNumber;
                        cjap.Trans_Date = InvoiceDate;
                        cjap.Comment = comment;
                        cjap.Description = Supplier;
                        cjap.APDetailComment = "";
                        cjap.Trans_Amt = kvp.Value;
                        cjap.Store_Loc = kvp.Key;
                        cjap.Act_Code = "PAY";
                        cjap.Trans_Type = "C";
                        cjap.Sub_Act = 0;

                        jbPost.Add(cjap);

                        if (_singleCheck)
                        {
                            cjap = new Journal(cjap, true);
                            cjap.Act_Code = "PAY";
                            cjap.Trans_Type = "D";
                            cjap.Chk_Num = CheckNumber;

                            jbPost.Add(cjap);

                            cjap = new Journal(cjap, true);
                            cjap.Act_Code = CheckAccount;
                            cjap.Trans_Type = "C";

                            jbPost.Add(cjap);
                        }
                    }
                }

                // A caller-supplied batch is left for the caller to post, so entries from several
                // payables can be posted together.
                if (JournalBatchPostingsToUse == null)
                {
                    retVal.AddResults(jbPost.Post());
                }
            }
            else
            {
                retVal.AddResult("PostJournal", "Non-ERRM Payable");
            }

            return retVal;
        }

        /// <summary>
        /// Moves roll and item stock filed under the snapshot supplier and invoice onto the current
        /// ones and saves each record. The results of all saves are merged.
        /// </summary>
        private OperationResponseList LinkInventories(bool skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);

            foreach (Model.Common.RollInventory rInv in Model.Common.RollInventory.Get(_supplier_Save, _invoiceNumber_Save))
            {
                rInv.Supplier = Supplier;
                rInv.Inv_Num = InvoiceNumber;

                retVal.AddResults(rInv.Save(skipValidation));
            }

            foreach (Model.Common.ItemInventory iInv in Model.Common.ItemInventory.Get(_supplier_Save, _invoiceNumber_Save))
            {
                iInv.Supplier = Supplier;
                iInv.Inv_Num = InvoiceNumber;

                retVal.AddResults(iInv.Save(skipValidation));
            }

            return retVal;
        }

        /// <summary>
        /// Save calls this for provider-origin inserts and for key changes on regular payables.
        /// </summary>
        private OperationResponseList LinkOETie(bool skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);

            // Saves the order link the payable holds under its current supplier and invoice, so a
            // new payable's link is created and a loaded link moves with a key change. With no
            // link, or one that names no order, nothing is saved.
            if (ApToIns != null && !string.IsNullOrWhiteSpace(OrderAppliedTo))
            {
                ApToIns.Supplier = Supplier;
                ApToIns.APInv_Num = InvoiceNumber;

                retVal.AddResults(_apToIns.Save(skipValidation));
            }
            
            return retVal;
        }

        /// <summary>
        /// Counts matching regular payables only. Recurring payables are not checked.
        /// </summary>
        public static bool InvoiceExist(string supplier, string invoice)
        {
            bool ret_val = false;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [Supplier]=@P1 AND [Inv_Num]=@P2";
                SqlHelper.AddWithValue(cmd, "@P1", supplier);
                SqlHelper.AddWithValue(cmd, "@P2", invoice);
                ret_val = SqlHelper.ExecuteScalar<int>(cmd) > 0;
            }

            return ret_val;
        }

        /// <summary>
        /// Wraps the item inventory on the payable first, then the roll inventory, into one list.
        /// </summary>
        public static List<Inventory> InventoryOnPayable(string inSupplier, string inInvoiceNumber)
        {
            List<Inventory> retVal = new List<Inventory>();

            foreach (ItemInventory item in ItemInventory.GetItemsOnPayable(inSupplier, inInvoiceNumber))
            {
                retVal.Add(new Inventory(item, true, true, true));
            }

            foreach (RollInventory roll in RollInventory.GetRollsOnPayable(inSupplier, inInvoiceNumber))
            {
                retVal.Add(new Inventory(roll, true, true, true));
            }
            return retVal;
        }

        /// <summary>
        /// Loads many regular payables with a few bulk queries instead of one query per payable.
        /// Lines are fetched twice, once for the current lists and once for the snapshots. They are
        /// indexed in DataTables by APSeqNum, and order links by supplier and invoice. Each payable
        /// then selects its own rows and goes through the bulk constructor, and the note buffers
        /// are fetched in bulk at the end.
        /// </summary>
        public static List<Payable> List(List<int> inSeqNums)
        {
            List<ActsPay> aps = ActsPay.List(inSeqNums);
            List<Payable> retVal = new List<Payable>();
            DataTable payDets = new DataTable();
            payDets.Columns.Add(new DataColumn("APSeqNum", typeof(Int32)));
            payDets.Columns.Add(new DataColumn("Detail", typeof(APDetail)));

            DataTable payDetsOrigs = new DataTable();
            payDetsOrigs.Columns.Add(new DataColumn("APSeqNum", typeof(Int32)));
            payDetsOrigs.Columns.Add(new DataColumn("Detail", typeof(APDetail)));

            DataTable apToIns = new DataTable();
            apToIns.Columns.Add(new DataColumn("Supplier", typeof(string)));
            apToIns.Columns.Add(new DataColumn("APInv_Num", typeof(string)));
            apToIns.Columns.Add(new DataColumn("APTOINS", typeof(APTOINS)));

            List<APDetail> aplist = APDetail.List(inSeqNums);
            // A second, separate fetch, so the snapshot lines come from their own call rather than
            // sharing the objects used for the current lines.
            List<APDetail> aplistOrig = APDetail.List(inSeqNums);
            List<APTOINS> apToInss = APTOINS.List(inSeqNums);

            Zenlavo.Model.Find.FilterBuilder filter;
            List<APDetail> details;
            List<APDetail> detailsOrig;
            APTOINS apToIn;

            foreach (APDetail apd in aplist)
            {
                DataRow r = payDets.NewRow();
                r[0] = apd.APSeqNum;
                r[1] = apd;

                payDets.Rows.Add(r);
            }

            foreach (APDetail apd in aplistOrig)
            {
                DataRow r = payDetsOrigs.NewRow();
                r[0] = apd.APSeqNum;
                r[1] = apd;

                payDetsOrigs.Rows.Add(r);
            }

            foreach (APTOINS aptoin in apToInss)
            {
                DataRow r = apToIns.NewRow();
                r[0] = aptoin.Supplier;
                r[1] = aptoin.APInv_Num;
                r[2] = aptoin;

                apToIns.Rows.Add(r);
            }

            filter = new Zenlavo.Model.Find.FilterBuilder();
            details = new List<APDetail>();
            detailsOrig = new List<APDetail>();

            foreach (ActsPay ap in aps)
            {
                filter.Clear();
                filter.Add("APSeqNum = @P1");
                filter.AddParameter("@P1", ap.SeqNum);

                DataRow[] dRows = payDets.Select(filter.GetFilter());
                DataRow[] dOrigRows = payDetsOrigs.Select(filter.GetFilter());

                // Reusing these lists across payables works because the bulk constructor wraps
                // each element in a new PayableDetail rather than keeping the list.
                details.Clear();
                detailsOrig.Clear();

                foreach (DataRow dr in dRows)
                {
                    details.Add((APDetail)dr[1]);
                }

                foreach (DataRow dr in dOrigRows)
                {
                    detailsOrig.Add((APDetail)dr[1]);
                }

                filter.Clear();
                filter.Add("Supplier = @P1 AND APInv_Num = @P2");
                filter.AddParameter("@P1", ap.Supplier);
                filter.AddParameter("@P2", ap.Inv_Num);
                string fStr = filter.GetFilter();

                DataRow[] aptoinsRow = apToIns.Select(filter.GetFilter());
                // Only the first matching order link is used. With none, the payable gets a null
                // link.
                if (aptoinsRow.Length > 0)
                {
                    apToIn = (APTOINS)aptoinsRow[0][2];
                }
                else
                {
                    apToIn = null;
                }
                

                retVal.Add(new Payable(ap, details, detailsOrig, apToIn));
            }

            // Fetched here because the bulk constructor skips loading comments.
            CommentsBuffer.BulkFecth<Payable>(CommentType.PayableNote, retVal);
            CommentsBuffer.BulkFecth<Payable>(CommentType.RemitNote, retVal);

            return retVal;
        }

        /// <summary>
        /// Finds the regular payables paid by a check. With no online payable SeqNum on the check,
        /// it matches the check number and account; otherwise it takes that single SeqNum. A null
        /// check, or no match, gives an empty list without calling List.
        /// </summary>
        public static List<Payable> GetForCheck(Zenlavo.Model.Common.Check check)
        {
            List<Payable> ret_val = new List<Payable>();
            if (check != null)
            {
                List<int> seqnums = new List<int>();
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (check.OnlineAPSeqNum == 0)
                    {
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [Chk_Num]=@P1 AND [Chk_Act]=@P2";
                        SqlHelper.AddWithValue(cmd, "@P1", check.CheckNumber);
                        SqlHelper.AddWithValue(cmd, "@P2", check.AccountCode);
                    }
                    else
                    {
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [SeqNum]=@P1";
                        SqlHelper.AddWithValue(cmd, "@P1", check.OnlineAPSeqNum);
                    }

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            seqnums.Add(dr.GetInt32(0));
                        }
                    }
                }

                if (seqnums.Count > 0)
                {
                    ret_val = Payable.List(seqnums);
                }
            }
            return ret_val;
        }

        public static List<Model.GridDataSources.PayableDataRow> GetPayablesToFlag(PayableFind inFind)
        {
            return Zenlavo.Model.GridDataSources.PayableDataRow.List(inFind);
        }

        /// <summary>
        /// Sets Tagged on the listed payables and stops with an error result if that update fails.
        /// Untagging deletes their ChkPrt rows. Tagging inserts ChkPrt rows with a blank check
        /// number, Pay_To from the supplier, a discount of Round(discountable × rate, 2) and an
        /// amount to pay of the total less that discount. For example, 1000 at 0.02 plus 50 gives
        /// 20.00 and 1030.00.
        /// </summary>
        public static OperationResponseList FlagPayables(List<int> inPayables, bool inTag)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Update, false, "Payable");

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Update [ActsPay] Set [ActsPay].[Tagged] = @Tagged Where ";

                SqlHelper.AddWithValue(cmd, "@Tagged", inTag ? 1 : 0);
                SqlHelper.AddSqlInClause(cmd, "@P", "[ActsPay].[SeqNum]", inPayables);


                if (!SqlHelper.ExecuteNonQuery(cmd))
                {
                    retVal.AddResult("FlagPayables", "Error updating Payables");
                    return retVal;
                }

                if (!inTag)
                {
                    cmd.CommandText = "Delete [ChkPrt] Where 1=1";
                    SqlHelper.AddSqlInClause(cmd, "APSeqNum", "[APSeqNum]", inPayables, true);


                    SqlHelper.ExecuteNonQuery(cmd);
                }
                else
                {
                    cmd.CommandText = "Insert [ChkPrt] ([Supplier],[Inv_Num],[Pay_To],[Chk_Num],[DiscAmt],[AmtToPay],[Due_Date],[Inv_Date],[APSeqNum])(Select [ActsPay].[Supplier],[Inv_Num],[Pay_To], '', Round([Discountable] *[Disc_Rate], 2),Round(([Discountable] + [Non_Disc]) - Round([Discountable] *[Disc_Rate], 2),2),[Due_Date],[Inv_Date],[ActsPay].[SeqNum] From [ActsPay] Join [Supplier] On [ActsPay].[Supplier] = [Supplier].[Supplier] Where 1 = 1";

                    // The insert runs only for a non-empty list. The closing parenthesis is added
                    // after the IN clause.
                    if (inPayables != null && inPayables.Count > 0)
                    {
                        SqlHelper.AddSqlInClause(cmd, "APSeqNum", "[ActsPay].[SeqNum]", inPayables, true);
                        cmd.CommandText += ")"; //Close off the insert statement

                        SqlHelper.ExecuteNonQuery(cmd);
                    }
                } 
            }
            
            return retVal;
        }

        /// <summary>
        /// SeqNums of all regular payables currently tagged for check printing.
        /// </summary>
        public static List<int> GetFlaggedPayableSeqNums()
        {
            List<int> retVal = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select SeqNum From [ActsPay] with (NOLOCK) where Tagged = 1";

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        retVal.Add(dr.GetInt32(0));
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the lines of the supplier's stored payable with the highest SeqNum, each
        /// reloaded by its own SeqNum. An empty list is returned when the supplier has none.
        /// </summary>
        public static List<PayableDetail> GetLastAPDetailsForSupplier(string inSupplier)
        {
            List<PayableDetail> retVal = new List<PayableDetail>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select [SeqNum] from dbo.APDetail Where APSeqNum In (Select Top 1 [SeqNum] from dbo.ActsPay With (NOLOCK) Where [Supplier] = @Supplier Order By [SeqNum] DESC) ";

                SqlHelper.AddWithValue(cmd, "@Supplier", inSupplier);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        retVal.Add(new PayableDetail(Zenlavo.Model.Common.APDetail.Get(dr.GetInt32(0)), true, true) );
                    }
                }
            }

            foreach (Zenlavo.Model.Composite.PayableDetail aPDetail in retVal)
            {
                // Both keys are cleared so the lines can be attached to a new payable without
                // referring to the stored rows.
                aPDetail.SeqNum = 0;
                aPDetail.APSeqNum = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Runs before a regular payable is saved. A paid payable refreshes its header and notes,
        /// and also its lines when the invoice period is closed. An unpaid payable in a closed
        /// period whose invoice date is unchanged refreshes everything but restores the due date,
        /// rate and status afterwards. The result is the refresh result, or false when nothing was
        /// refreshed.
        /// </summary>
        public bool PreSavePayable()
        {
            bool retVal = false;

            if (StatusFlag == PayableStatus.Paid)
            {
                if (DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(InvoiceDate))
                {
                    retVal = Refresh(false, true); // We want the date to be the same as it is already.
                }
                else
                {
                    retVal = Refresh(true, true);
                }
            }
            else if (DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(InvoiceDate))
            {
                // We want the date to be the same as it is already.
                if (_actsPay.GetBackingFieldValue<Date>("Inv_Date", null) == this.InvoiceDate)
                {
                    // These three edits are held across the refresh and written back, so they
                    // survive while the other fields take the refreshed values.
                    Date saveDueDt = this.DueDate;
                    double saveDiscRate = this.DiscountRate;
                    PayableStatus saveStatus = this.StatusFlag;

                    retVal = Refresh(false, true);

                    this.DueDate = saveDueDt;
                    this.DiscountRate = saveDiscRate;
                    this.StatusFlag = saveStatus;
                }
            }

            return retVal;
        }
        #endregion admin
    }
}
