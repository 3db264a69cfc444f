/*
 * Presents an order, web order, claim, overage or quote as one model: it wraps either a Header
 * record or an Estimate record, and every field read or write goes to whichever one is set, so
 * IsQuote is simply the absence of a Header. The constructors that take a record call Init, which
 * bulk-loads lines, line extras, work order lines, notes, receipts, job costs, providers,
 * commissions and referral data, joining them to lines by line number. Save runs in one
 * transaction through insert defaults, flagged deletions, validation, totals, the record,
 * propagated child headers, lines, commissions, notes and referrals, and commits only if no error
 * was recorded. Static members look up, classify, export and process orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.BusinessLogic.Assign;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Core.Api.Response;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Defines an Order Entry order, quote, claim, web order, or overage.
    /// </summary>
    public class Order : AbstractCompositeModel, ILockable, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        #region Private Members
        /// <summary>
        /// Static monitor shared by every Order in the process. GenerateInvoiceNumber holds it for
        /// the whole stored-procedure call, so two saves running in this process ask for numbers
        /// one at a time. Being a plain in-memory object, it has no effect on other processes that
        /// call the same procedure.
        /// </summary>
        static object InvoiceNumberLock;
        /// <summary>
        /// Class-wide NLog logger. Save, Delete, IsInvoice, the number lookups and several legacy
        /// helpers write caught exceptions here before turning them into response entries or
        /// fallback values.
        /// </summary>
        private static readonly NLog.Logger LOG;

        /// <summary>
        /// The static constructor runs once, before the first instance is made or any static member
        /// is used, so the logger and the invoice-number lock exist before any method can need
        /// them.
        /// </summary>
        static Order()
        {
            LOG = NLog.LogManager.GetLogger(typeof(Order).FullName);
            InvoiceNumberLock = new object();
        }

        /// <summary>Header object that this order is based from.</summary>
        private Header _header;

        /// <summary>Estimate object that this order is based from.</summary>
        private Estimate _estimate;

        /// <summary>
        /// HoldSystem for the customer associated with this order
        /// </summary>
        private Zenlavo.BusinessLogic.OrderEntry.HoldSystem _holdSystem;

        /// <summary>
        /// CustomerComposite object for the customer of this order.
        /// </summary>
        private Zenlavo.Model.Composite.CustomerComposite _customerComposite;

        /// <summary>
        /// Parent customer of this customer
        /// </summary>
        private Zenlavo.Model.Composite.CustomerComposite _referringMember;

        /// <summary>
        /// ProRef object
        /// </summary>
        private ProRef _referralRecord;

        /// <summary>
        /// List of salesman records for the order
        /// </summary>
        private List<Salesman> _salesmanRecords;
        #endregion

        #region Lifetime Management
        /// <summary>
        /// Shared starting state for every public constructor. Both backing records start null and
        /// every child collection starts as an empty list, so Init, Save, Refresh and the totalling
        /// members can loop over children without null checks. Note buffers stay null until Init, a
        /// copy or an export assigns them, and Save skips any buffer that is still null. The
        /// tracking defaults describe a new order from an unknown source.
        /// </summary>
        private Order()
        {
            _header = null;
            _estimate = null;
            _holdSystem = null;
            // Both flags live only in memory and are never written by Save. ExportQuote and
            // LegacyCreateFromQuote set IsExportFromQuote on the order they build.
            IsCreateFromBidProTemplate = false;
            IsExportFromQuote = false;
            InternalNote = null;
            CustomNote = null;
            WorkOrderNote = null;
            PickingTicketNote = null;
            Attachments = new List<Attachment>();

            Overages = new List<Header>();
            Claims = new List<Header>();
            ChangeOrders = new List<Header>();
            Lines = new List<OrderLine>();
            Receipts = new List<OrderReceipt>();
            JobCostRecords = new List<Zenlavo.Model.Common.JobCost>();
            Providers = new List<Provider>();
            AdditionalCommissions = new List<JCXTComm>();

            // Stays null unless Init runs with referrals enabled and finds a PROREFHD row.
            // TotalOrder and Save touch it only after a null check, so a missing row just skips
            // the referral-header steps.
            PROREFHD = null;

            // A new model starts as a New tracking type from an Unknown source; Save turns Unknown
            // into fixed defaults when it fills the tracking row on insert.
            OrderTrackingType = Zenlavo.Model.Flags.OrderTrackingType.New;
            OrderTrackingSource = Zenlavo.Model.Flags.OrderTrackingSourceDestination.Unknown;
            OrderTrackingPostOnUpdate = false;
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public Order(bool isQuote) : this()
        {
            // The flag alone chooses the backing record: a blank Estimate for a quote, a blank
            // Header for anything else. Init is not called, so the model starts with no lines,
            // children or notes, and Save will skip the note buffers because they stay null.
            if (isQuote)
            {
                _estimate = new Estimate();
            }
            else
            {
                _header = new Header();
            }
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public Order(Header header, bool loadComments = true, bool loadAttachments = true) : this()
        {
            // A null header is replaced with a new empty Header, so this constructor always yields
            // an order-side model. Init then loads children keyed on the header's Inv_Num, loading
            // comments and attachments only when the flags ask for them.
            if (header != null)
            {
                _header = header;
            }
            else
            {
                _header = new Header();
            }
            // Clearing the estimate keeps IsQuote false, because nearly every member in the class
            // decides which record to use by testing _header or _estimate for null.
            _estimate = null;
            Init(loadComments, loadAttachments);
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public Order(Estimate estimate, bool loadComments = true, bool loadAttachments = true) : this()
        {
            // Mirror of the header constructor: _header stays null, which is exactly what makes
            // IsQuote true, and a null estimate becomes a blank Estimate before Init loads the
            // quote-side children.
            _header = null;
            if (estimate != null)
            {
                _estimate = estimate;
            }
            else
            {
                _estimate = new Estimate();
            }
            Init(loadComments, loadAttachments);
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public Order(Order order, bool inExport = false) : this()
        {
            // The copy never calls Init, so receipts, job costs, providers, commissions, claims
            // and referral data start empty; only the backing record, overages, change orders,
            // attachments, notes and lines are carried over. A null source leaves both backing
            // records null.
            if (order != null)
            {
                // The header path is taken for a plain copy of an order, or for an export of a
                // quote (inExport with an estimate source). Every other case falls to the estimate
                // path: a plain copy of a quote, or an export whose source has only a header.
                if ((order._header != null && !inExport) ||
                    (inExport && order._estimate != null))
                {
                    if (inExport)
                    {
                        // Quote-to-order direction: the new Header is built from the source
                        // Estimate, so the copy is order-side even though the source was a quote.
                        _header = new Header(order._estimate);
                    }
                    else
                    {
                        // Plain copy: the source Header is cloned through the Header copy
                        // constructor with its flag set to true.
                        _header = new Header(order._header, true);
                    }
                    // Overages and change orders are cloned only on the header path. On an export
                    // from a quote these lists come from the source's empty ones, because Init
                    // never loads them for an estimate.
                    foreach (Header over in order.Overages)
                    {
                        Header newOver = new Header(over, true);
                        Overages.Add(newOver);
                        // Clearing SeqNum and Inv_Num after the Add still changes the listed
                        // clone, because the list holds the same reference.
                        newOver.SeqNum = 0;
                        newOver.Inv_Num = "";
                    }
                    foreach (Header chg in order.ChangeOrders)
                    {
                        Header newChg = new Header(chg, true);
                        // Same reset for change orders; during Save, PropagateOrderInformation
                        // copies the new header's Inv_Num into each one.
                        ChangeOrders.Add(newChg);
                        newChg.SeqNum = 0;
                        newChg.Inv_Num = "";
                    }
                    // The new header loses SeqNum, Inv_Num and Control_Num. On an insert Save
                    // generates a number when Inv_Num is blank (or always, under the
                    // computer-generated setting) and then sets Control_Num from it.
                    _header.SeqNum = 0;
                    _header.Inv_Num = "";
                    _header.Control_Num = "";
                }
                else
                {
                    // Reached for an export whose source has a header, which turns that header
                    // into a new Estimate; otherwise the source estimate is cloned with the flag
                    // set to true.
                    if (order._header != null & inExport != false)
                    {
                        _estimate = new Estimate(order._header);
                    }
                    else
                    {
                        _estimate = new Estimate(order._estimate, true);
                    }
                    // Identity is cleared as on the header path; on insert Save also sets
                    // OrigQuoteNum to the new number because the model is a quote.
                    _estimate.SeqNum = 0;
                    _estimate.Inv_Num = "";
                    _estimate.Control_Num = "";
                }
                // Attachments and note buffers are rebuilt with this new order as owner instead of
                // being shared with the source.
                foreach (Attachment att in order.Attachments)
                {
                    Attachments.Add(new Attachment(att,this));
                }
                // Only notes the source actually has are copied; a note left null here is skipped
                // by Save.
                if (order.InternalNote != null)
                {
                    InternalNote = new CommentsBuffer(order.InternalNote,this);
                }
                if (order.CustomNote != null)
                {
                    CustomNote = new CommentsBuffer(order.CustomNote,this);
                }
                if (order.WorkOrderNote != null)
                {
                    WorkOrderNote = new CommentsBuffer(order.WorkOrderNote,this);
                }
                if (order.PickingTicketNote != null)
                {
                    PickingTicketNote = new CommentsBuffer(order.PickingTicketNote,this);
                }
                // inExport is passed on so that each OrderLine converts between quote and order
                // line records in the same direction as the header.
                foreach (OrderLine line in order.Lines)
                {
                    Lines.Add(new OrderLine(this, line, inExport));
                }
            }
        }

        /// <summary>
        /// Loads everything attached to the backing record and joins it to the lines. The order of
        /// steps matters: lines enter the local dictionary first, keyed by Line_Num, so extras,
        /// work order lines, referral lines and inventory info can find their line; line notes are
        /// bulk-fetched only after Lines and the flattened work order lines exist; pricing runs
        /// last, on fully built lines.
        /// </summary>
        private void Init(bool loadComments, bool loadAttachments)
        {
            OrderLine orderLine = null;
            // Keyed by Line_Num. Dictionary.Add throws ArgumentException if two line records share
            // a number, and any extra, work order, referral or inventory record whose Line_Num is
            // not a key is silently dropped.
            Dictionary<int, OrderLine> lines = new Dictionary<int, OrderLine>();

            if (_header != null)
            {
                if (loadComments)
                {
                    // Claims use their own comment types and get no picking ticket note; every
                    // other header type uses the order types and also gets a picking ticket note.
                    if (Inv_Type == InvoiceType.Claim)
                    {
                        InternalNote = new CommentsBuffer(CommentType.ClaimInternalNote, this);
                        CustomNote = new CommentsBuffer(CommentType.ClaimCustomNote, this);
                        WorkOrderNote = new CommentsBuffer(CommentType.ClaimWorkOrderCustomNote, this);
                    }
                    else
                    {
                        InternalNote = new CommentsBuffer(CommentType.OrderInternalNote, this);
                        CustomNote = new CommentsBuffer(CommentType.OrderCustomNote, this);
                        WorkOrderNote = new CommentsBuffer(CommentType.OrderWorkOrderCustomNote, this);
                        PickingTicketNote = new CommentsBuffer(CommentType.PickingTicketCustomNote, this);
                    }
                }
                // Overages, claims and change orders are separate header rows found through this
                // order's invoice number, and they replace the empty lists from the private
                // constructor.
                Overages = Header.GetOverages(_header.Inv_Num);
                Claims = Header.GetClaims(_header.Inv_Num);
                ChangeOrders = Header.GetChangeOrders(_header.Inv_Num);

                // Shipment info is loaded once for the whole order, keyed by short line number, so
                // each line costs a dictionary lookup instead of its own query.
                Dictionary<short, LineShip> shipmentInfo = LineShip.BulkLoad(_header.Inv_Num, Inv_Type);

                foreach (CustLine custLine in CustLine.Get(_header.Inv_Num))
                {
                    // Each line is built from its stored record with the false flag and the
                    // caller's load options, before extras, so the loops below can attach to it by
                    // number.
                    orderLine = new OrderLine(this, custLine, false, loadComments, loadAttachments);
                    // Lines without a shipment record keep whatever ShipTo the OrderLine
                    // constructor gave them.
                    if (shipmentInfo.ContainsKey(orderLine.Line_Num))
                    {
                        orderLine.ShipTo = shipmentInfo[orderLine.Line_Num];
                    }
                    lines.Add(custLine.Line_Num, orderLine);
                }

                // Extras are matched by line number; an extra whose line is missing is ignored
                // rather than failing the load.
                foreach (LineExtra lineExtra in LineExtra.Get(_header.Inv_Num))
                {
                    if (lines.ContainsKey(lineExtra.Line_Num))
                    {
                        lines[lineExtra.Line_Num].LineExtra = lineExtra;
                    }
                }
                // Each stored work order record is wrapped and appended to its line's list, so one
                // line can collect several.
                foreach (WoLine woLine in WoLine.Get(_header.Inv_Num))
                {
                    if (lines.ContainsKey(woLine.Line_Num))
                    {
                        lines[woLine.Line_Num].WorkOrderLines.Add(new WorkOrderLine(woLine, true));
                    }
                }

                // Receipts, job costs and providers are loaded only for header-based models; a
                // quote keeps these lists empty.
                foreach (OrderReceipt orderReceipt in OrderReceipt.GetOrderReceipts(this))
                {
                    Receipts.Add(orderReceipt);
                }
                foreach (JobCost jobCost in JobCost.GetJobCostForOrder(_header))
                {
                    JobCostRecords.Add(jobCost);
                }
                foreach (Provider provide in Provider.GetProviders(this))
                {
                    Providers.Add(provide);
                }
                // Commissions are listed by this model's SeqNum under the order type, the same
                // pair Save writes onto each commission.
                foreach (JCXTComm addComm in JCXTComm.List(SeqNum, AddCommOrderType.Order))
                {
                    AdditionalCommissions.Add(addComm);
                }
            }
            else if (_estimate != null)
            {
                // Quote branch: no overages, claims, change orders, receipts, job costs or
                // providers are loaded, so the totals and profit members see empty lists for a
                // quote.
                if (loadComments)
                {
                    InternalNote = new CommentsBuffer(CommentType.QuoteInternalNote, this);
                    CustomNote = new CommentsBuffer(CommentType.QuoteCustomNote, this);
                    WorkOrderNote = new CommentsBuffer(CommentType.QuoteWorkOrderCustomNote, this);
                    PickingTicketNote = new CommentsBuffer(CommentType.PickingTicketCustomNote, this);
                }
                // Quote lines come from estimate line records and are keyed by line number exactly
                // like order lines.
                foreach (EstLine estLine in EstLine.Get(_estimate.Inv_Num))
                {
                    lines.Add(estLine.Line_Num, new OrderLine(this, estLine, false, loadComments, loadAttachments));
                }
                foreach (LineExtra lineExtra in LineExtra.Get(_estimate.Inv_Num))
                {
                    if (lines.ContainsKey(lineExtra.Line_Num))
                    {
                        lines[lineExtra.Line_Num].LineExtra = lineExtra;
                    }
                }
                // Quote work order lines come from their own record type but are wrapped in the
                // same WorkOrderLine class, so later code treats both alike.
                foreach (WOLineQ woLine in WOLineQ.Get(_estimate.Inv_Num))
                {
                    if (lines.ContainsKey(woLine.Line_Num))
                    {
                        lines[woLine.Line_Num].WorkOrderLines.Add(new WorkOrderLine(woLine, true));
                    }
                }
                // Quote commissions are listed under the quote type for the same SeqNum.
                foreach (JCXTComm addComm in JCXTComm.List(SeqNum, AddCommOrderType.Quote))
                {
                    AdditionalCommissions.Add(addComm);
                }
            }

            // Lines is filled from the dictionary values, so every loaded line appears once.
            foreach (KeyValuePair<int, OrderLine> kvp in lines)
            {
                Lines.Add(kvp.Value);
            }

            // When attachments are not loaded the list is still replaced with an empty one, so the
            // copy constructor and export code can always iterate it.
            if (loadAttachments)
            {
                Attachments = Attachment.List(this);
            }
            else
            {
                Attachments = new List<Attachment>();
            }

            // Work order lines from every line are flattened into one list so their notes can be
            // fetched in a single bulk call.
            List<WorkOrderLine> workOrderLines = new List<WorkOrderLine>();
            foreach (OrderLine line in Lines)
            {
                workOrderLines.AddRange(line.WorkOrderLines);
            }

            Dictionary<int, CommentsBuffer> lineInternal;
            Dictionary<int, CommentsBuffer> lineCustom;
            Dictionary<int, CommentsBuffer> workOrder;

            lineInternal = new Dictionary<int, CommentsBuffer>();
            lineCustom = new Dictionary<int, CommentsBuffer>();
            workOrder = new Dictionary<int, CommentsBuffer>();


            if (_header != null)
            {
                // Line note types follow the same claim-versus-order split as the order notes,
                // while work order line notes use the order type for claims too.
                if (Inv_Type == InvoiceType.Claim)
                {
                    lineInternal = CommentsBuffer.BulkFecth<OrderLine>(CommentType.ClaimLineInternalNote, Lines);
                    lineCustom = CommentsBuffer.BulkFecth<OrderLine>(CommentType.ClaimLineCustomNote, Lines);
                }
                else
                {
                    lineInternal = CommentsBuffer.BulkFecth<OrderLine>(CommentType.OrderLineInternalNote, Lines);
                    lineCustom = CommentsBuffer.BulkFecth<OrderLine>(CommentType.OrderLineCustomNote, Lines);
                }
                workOrder = CommentsBuffer.BulkFecth<WorkOrderLine>(CommentType.OrderWorkOrderLineNote, workOrderLines);
            }
            else if (_estimate != null)
            {
                // Quotes use the quote note types for all three line-level lookups.
                lineInternal = CommentsBuffer.BulkFecth<OrderLine>(CommentType.QuoteLineInternalNote, Lines);
                lineCustom = CommentsBuffer.BulkFecth<OrderLine>(CommentType.QuoteLineCustomNote, Lines);
                workOrder = CommentsBuffer.BulkFecth<WorkOrderLine>(CommentType.QuoteWorkOrderLineNote, workOrderLines);
            }

            // Line notes are assigned even when loadComments is false. The indexers require
            // BulkFecth to return an entry for every line's and work order line's
            // CommentRecordSeqNum; a missing key throws KeyNotFoundException and aborts
            // construction.
            foreach (OrderLine line in Lines)
            {
                line.InternalNote = lineInternal[line.CommentRecordSeqNum];
                line.CustomNote = lineCustom[line.CommentRecordSeqNum];
                foreach (WorkOrderLine worderLine in line.WorkOrderLines)
                {
                    worderLine.Note = workOrder[worderLine.CommentRecordSeqNum];
                }
            }

            // Referral data is loaded only when the system setting is on; otherwise ReferralRecord
            // stays null and PROREFHD keeps the null the constructor gave it.
            if (DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
            {
                ReferralRecord = ProRef.Get(Inv_Num);
                // A missing ProRef is replaced by an unsaved one bound to this invoice number, so
                // ReferralAmount and TotalOrder can write into it and Save can insert it.
                if (ReferralRecord == null)
                {
                    ReferralRecord = new ProRef();
                    ReferralRecord.Inv_Num = Inv_Num;
                }

                // Referral line records are joined by line number through the local dictionary,
                // because Lines itself has no key.
                foreach (PROREFLN temp in Zenlavo.Model.Common.PROREFLN.GetForInvoice(Inv_Num))
                {
                    if (lines.ContainsKey(temp.Line_Num))
                    {
                        lines[temp.Line_Num].PROREFLN = temp;
                    }
                }

                // May come back null; TotalOrder and Save check it before use.
                PROREFHD = Zenlavo.Model.Common.PROREFHD.GetForInvoice(Inv_Num);
            }

            // Product reference info is checked for all lines in one call; Save repeats the same
            // call after deletions, before validating.
            LineProductInfo.CheckProductReferenceInfo(Zenlavo.Model.Interfaces.IProductReferenceHelper.GetProductReferences(Lines));

            // Inventory info is bulk-fetched by invoice number and the quote flag, then matched to
            // lines by line number.
            foreach (KeyValuePair<int, LineInvInfo> kvp in LineInvInfo.GetBulk(Inv_Num, IsQuote))
            {
                if (lines.ContainsKey(kvp.Key))
                {
                    lines[kvp.Key].LineInvInfo = kvp.Value;
                }
            }

            // Make sure the lines either contain all the information needed or
            // the information is set correctly.
            foreach (OrderLine line in Lines)
            {
                // A line without a price list SeqNum gets its reference info filled in, so the
                // pricing lookup below has a key to use.
                if (line.PriceListSeqNum == 0)
                {
                    LineReference.SetReferenceInfo(line);
                }
            }
            // Customer pricing is fetched once for the order's customer, keyed by price list
            // SeqNum.
            Dictionary<int, CustPricing> custPricingRecords = CustPricing.GetForCustomer(this.CustSeqNum);
            CustPricing custPricingRecord;
            foreach (OrderLine line in Lines)
            {
                // Lines without product info are skipped entirely: their work order lines keep
                // their sizes and no customer pricing is attached.
                if (line.LineProductInfo != null)
                {
                    foreach (WorkOrderLine workOrderLine in line.WorkOrderLines)
                    {
                        // Each work order line takes its length and width from its parent line.
                        workOrderLine.SetLengthWidth(line);
                    }

                    // TryGetValue leaves CustPricing unchanged when the customer has no record for
                    // the line's price list.
                    if (custPricingRecords.TryGetValue(line.LineProductInfo.PriceListSeqNum, out custPricingRecord))
                    {
                        line.CustPricing = custPricingRecord;
                    }
                }
            }
        }
        #endregion

        #region Public Composed Record Properties
        /// <summary>The unique table row identifier token</summary>
        public Int32 CommentRecordSeqNum
        {
            // Comment key used by the order-level note buffers, which receive this order as their
            // owner; it comes from whichever backing record is set.
            get
            {
                if (_header != null)
                {
                    return _header.CommentRecordSeqNum;
                }
                else
                {
                    return _estimate.CommentRecordSeqNum;
                }
            }
        }

        /// <summary>
        /// The attachment members test IsQuote, which is the same _header null test the other
        /// members use, so they always read the same record.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                if (IsQuote)
                {
                    return _estimate.AttachmentPictureGroup;
                }
                else
                {
                    return _header.AttachmentPictureGroup;
                }
            }
        }

        /// <summary>
        /// Whether the attachment parameters are usable is decided by the backing record alone.
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                if (IsQuote)
                {
                    return _estimate.HasValidParams;
                }
                else
                {
                    return _header.HasValidParams;
                }
            }
        }

        /// <summary>
        /// First attachment lookup parameter, from the estimate for quotes and from the header
        /// otherwise.
        /// </summary>
        public String AttachmentParam1
        {
            get
            {
                if (IsQuote)
                {
                    return _estimate.AttachmentParam1;
                }
                else
                {
                    return _header.AttachmentParam1;
                }
            }
        }

        /// <summary>
        /// Second attachment parameter, chosen the same way as the first.
        /// </summary>
        public String AttachmentParam2
        {
            get
            {
                if (IsQuote)
                {
                    return _estimate.AttachmentParam2;
                }
                else
                {
                    return _header.AttachmentParam2;
                }
            }
        }

        /// <summary>
        /// Third attachment parameter, chosen the same way.
        /// </summary>
        public String AttachmentParam3
        {
            get
            {
                if (IsQuote)
                {
                    return _estimate.AttachmentParam3;
                }
                else
                {
                    return _header.AttachmentParam3;
                }
            }
        }
        #endregion

        #region ILockable Members
        /// <summary>lock type</summary>
        public LockType LockType
        {
            // The lock members test _estimate first, the reverse of the other members; because
            // each constructor sets only one record, both orders give the same answer.
            get 
            {
                if (_estimate != null)
                {
                    return _estimate.LockType; 
                }
                else
                {
                    return _header.LockType;
                }
            }
        }

        /// <summary>lock value 1</summary>
        public object LockValue1
        {
            // Lock key values come from the backing record, so locking an Order locks its header
            // or estimate row.
            get
            {
                if (_estimate != null)
                {
                    return _estimate.LockValue1;
                }
                else
                {
                    return _header.LockValue1;
                }
            }
        }
        /// <summary>lock value 2</summary>
        public object LockValue2
        {
            // Second lock key, from the same record.
            get
            {
                if (_estimate != null)
                {
                    return _estimate.LockValue2;
                }
                else
                {
                    return _header.LockValue2;
                }
            }
        }
        /// <summary>lock value 3</summary>
        public object LockValue3
        {
            // Third lock key, from the same record.
            get
            {
                if (_estimate != null)
                {
                    return _estimate.LockValue3;
                }
                else
                {
                    return _header.LockValue3;
                }
            }
        }
        #endregion

        #region Public Order Properties
        /// <summary>Header object that this order is based from.</summary>
        public Header Header { get { return _header; } }

        /// <summary>Estimate object that this order is based from.</summary>
        public Estimate Estimate { get { return _estimate; } }

        /// <summary>Returns a readable type of the order.</summary>
        public string DocumentType
        {
            // Web orders also report "Order"; add-ons and credit memos match none of these checks
            // and yield an empty string.
            get
            {
                if (IsOrder || IsWebOrder)
                {
                    return "Order";
                }
                else if (IsQuote)
                {
                    return "Quote";
                }
                else if (IsClaim)
                {
                    return "Claim";
                }
                else if (IsOverage)
                {
                    return "Overage";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>Returns TRUE if this is a quote.</summary>
        public bool IsQuote { get { return _header == null; } }

        /// <summary>Returns TRUE if this is an order.</summary>
        public bool IsOrder { get { return (_header != null && Inv_Type == InvoiceType.OriginalInvoice); } }

        /// <summary>Returns TRUE if this is a web order.</summary>
        public bool IsWebOrder { get { return (_header != null && Inv_Type == InvoiceType.WebOrder); } }

        /// <summary>Returns TRUE if this is a claim.</summary>
        public bool IsClaim { get { return (_header != null && Inv_Type == InvoiceType.Claim); } }

        /// <summary>Returns TRUE if this is an overage.</summary>
        public bool IsOverage { get { return (_header != null && Inv_Type == InvoiceType.Overage); } }

        /// <summary>Returns TRUE if this is an add on.</summary>
        public bool IsAddOn { get { return (_header != null && Inv_Type == InvoiceType.AddOn); } }

        /// <summary>Returns TRUE if this is a credit memo.</summary>
        public bool IsCreditMemo { get { return (_header != null && Inv_Type == InvoiceType.CreditMemo); } }

        /// <summary>Bool not saved flag that indicates the entire order is created from a BidPro import or if new printer's should be added.</summary>
        public bool IsCreateFromBidProTemplate { get; set; }

        /// <summary>Bool not saved flag that indicates the entire order is created from a Quote Export or the exported quote order should not be Exported</summary>
        public bool IsExportFromQuote { get; set; }

        #region CustomerFirstName
        /// <summary>
        /// Gets the CustomerFirstName.
        /// </summary>
        public String CustomerFirstName
        {
            // Read-only pass-through; there is no setter at this level, so the name is changed
            // through the backing record.
            get
            {
                if (_header != null)
                {
                    return _header.CustomerFirstName;
                }
                else
                {
                    return _estimate.CustomerFirstName;
                }
            }
        }
        #endregion
        #region CustomerLastName
        /// <summary>
        /// Gets the CustomerLastName.
        /// </summary>
        public String CustomerLastName
        {
            // Read-only pass-through, like CustomerFirstName.
            get
            {
                if (_header != null)
                {
                    return _header.CustomerLastName;
                }
                else
                {
                    return _estimate.CustomerLastName;
                }
            }
        }
        #endregion
        #region ShipToFirstName
        /// <summary>
        /// Gets the ShipToFirstName.
        /// </summary>
        public String ShipToFirstName
        {
            // Read-only ship-to first name from the backing record.
            get
            {
                if (_header != null)
                {
                    return _header.ShipToFirstName;
                }
                else
                {
                    return _estimate.ShipToFirstName;
                }
            }
        }
        #endregion
        #region ShipToLastName
        /// <summary>
        /// Gets the ShipToLastName.
        /// </summary>
        public String ShipToLastName
        {
            // Read-only ship-to last name from the backing record.
            get
            {
                if (_header != null)
                {
                    return _header.ShipToLastName;
                }
                else
                {
                    return _estimate.ShipToLastName;
                }
            }
        }
        #endregion

        /// <summary>Returns true may or may not be specified to be a claim then the job is booked
        /// but needs to be job costed</summary>
        public bool IsJobCosted
        {
            // Always false for quotes. For header types the order's own dates are tested first,
            // and the claims only when that fails.
            get
            {
                bool ret = false;

                if (_header != null)
                {
                    // Only original invoices, web orders and claims can qualify through their own
                    // dates; overages, add-ons and credit memos can qualify only through the claim
                    // loop.
                    if (Inv_Type == InvoiceType.OriginalInvoice ||
                        Inv_Type == InvoiceType.WebOrder ||
                        Inv_Type == InvoiceType.Claim)
                    {
                        // ERRM picks the marker: with ERRM a Closed date is required, without it a
                        // Del_Date is enough. Example: ERRM on, Del_Date set and Closed null gives
                        // false at this step.
                        if ((ERRM && Closed != null) ||
                            (!ERRM && Del_Date != null))
                        {
                            ret = true;
                        }
                    }
                    // The fallback test runs once per claim and checks that claim's AgeFrom,
                    // so any billed claim counts as job costed.
                    if (!ret)
                    {
                        // Claims is filled only by Init; on a copied or newly constructed order it
                        // is empty and this loop adds nothing.
                        foreach (Header claim in Claims)
                        {
                            if (claim.AgeFrom != null)
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }

                return ret;
            }
        }

        #region SeqNum
        /// <summary>
        /// Gets or sets the SeqNum.
        /// </summary>
        public Int32 SeqNum
        {
            // Database key of the backing record; Equals, GetHashCode, commission lookups,
            // tracking rows, pre-authorization and the hold system all use it.
            get
            {
                if (_header != null)
                {
                    return _header.SeqNum;
                }
                else
                {
                    return _estimate.SeqNum;
                }
            }
            // Internal, so only this assembly can point the model at a different row.
            internal set 
            {
                if (_header != null)
                {
                    _header.SeqNum = value;
                }
                else
                {
                    _estimate.SeqNum = value;
                }
            }
        }
        #endregion
        #region Inv_Num
        /// <summary>
        /// Gets or sets the Inv_Num.
        /// </summary>
        public String Inv_Num
        {
            // Invoice number used to load children, generate and propagate numbers, build queries
            // and as ToString output.
            get
            {
                if (_header != null)
                {
                    return _header.Inv_Num;
                }
                else
                {
                    return _estimate.Inv_Num;
                }
            }
            // Writing the number also rewrites every line's Inv_Num so lines stay tied to the same
            // invoice; lines added later get it from AddOrderLine or from Save.
            set
            {
                if (_header != null)
                {
                    _header.Inv_Num = value;
                }
                else
                {
                    _estimate.Inv_Num = value;
                }
                foreach (OrderLine line in Lines)
                {
                    line.Inv_Num = value;
                }
            }
        }
        #endregion
        #region Inv_Type
        /// <summary>
        /// Gets or sets the Inv_Type.
        /// </summary>
        public InvoiceType Inv_Type
        {
            // Parses the stored type string of the header into the enum.
            get
            {
                if (_header != null)
                {
                    return InvoiceTypeMethods.GetInvoiceType(_header.Inv_Type);
                }
                else
                {
                    // An estimate whose stored string parses as OriginalInvoice is reported as
                    // Quote; any other parsed value passes through unchanged.
                    InvoiceType ret = InvoiceTypeMethods.GetInvoiceType(_estimate.Inv_Type);
                    if (ret == InvoiceType.OriginalInvoice)
                    {
                        ret = InvoiceType.Quote;
                    }
                    return ret;
                }
            }
            // The setter does not undo the Quote mapping; it stores whatever string
            // GetInvoiceTypeString gives for the value.
            set
            {
                if (_header != null)
                {
                    _header.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(value);
                }
                else
                {
                    _estimate.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(value);
                }
            }
        }
        #endregion
        #region Inv_Date
        /// <summary>
        /// Gets or sets the Inv_Date.
        /// </summary>
        public Date Inv_Date
        {
            // Invoice date; Save fills it with today on insert when it is null, and the legacy
            // queries filter on it.
            get
            {
                if (_header != null)
                {
                    return _header.Inv_Date;
                }
                else
                {
                    return _estimate.Inv_Date;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Inv_Date = value;
                }
                else
                {
                    _estimate.Inv_Date = value;
                }
            }
        }
        #endregion
        #region Del_Date
        /// <summary>
        /// Gets or sets the Del_Date.
        /// </summary>
        public Date Del_Date
        {
            // Delivery date. IsBooked, and IsJobCosted when ERRM is off, test it for null;
            // MarkAsExported stamps it on a quote, and both export paths clear it on the new
            // order.
            get
            {
                if (_header != null)
                {
                    return _header.Del_Date;
                }
                else
                {
                    return _estimate.Del_Date;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Del_Date = value;
                }
                else
                {
                    _estimate.Del_Date = value;
                }
            }
        }
        #endregion
        #region Prom_Date
        /// <summary>
        /// Gets or sets the Prom_Date.
        /// </summary>
        public Date Prom_Date
        {
            // Promised date, copied to overages and change orders by PropagateOrderInformation.
            get
            {
                if (_header != null)
                {
                    return _header.Prom_Date;
                }
                else
                {
                    return _estimate.Prom_Date;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Prom_Date = value;
                }
                else
                {
                    _estimate.Prom_Date = value;
                }
            }
        }
        #endregion
        #region Due_Date
        /// <summary>
        /// Gets or sets the Due_Date.
        /// </summary>
        public Date Due_Date
        {
            // Due date, passed through; nothing else in this class reads it.
            get
            {
                if (_header != null)
                {
                    return _header.Due_Date;
                }
                else
                {
                    return _estimate.Due_Date;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Due_Date = value;
                }
                else
                {
                    _estimate.Due_Date = value;
                }
            }
        }
        #endregion
        #region Date_Paid
        /// <summary>
        /// Gets or sets the Date_Paid.
        /// </summary>
        public Date Date_Paid
        {
            // Paid date, overwritten by TotalOrder from the totaler whether or not the order is
            // booked.
            get
            {
                if (_header != null)
                {
                    return _header.Date_Paid;
                }
                else
                {
                    return _estimate.Date_Paid;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Date_Paid = value;
                }
                else
                {
                    _estimate.Date_Paid = value;
                }
            }
        }
        #endregion
        #region DateEntered
        /// <summary>
        /// Gets or sets the DateEntered.
        /// </summary>
        public Date DateEntered
        {
            // Entry date; Save overwrites it with today on every insert.
            get
            {
                if (_header != null)
                {
                    return _header.DateEntered;
                }
                else
                {
                    return _estimate.DateEntered;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.DateEntered = value;
                }
                else
                {
                    _estimate.DateEntered = value;
                }
            }
        }
        #endregion
        #region Cust_Name
        /// <summary>
        /// Gets or sets the Cust_Name.
        /// </summary>
        public String Cust_Name
        {
            // Customer name; copied to change orders and receipts on save, and reverted to its
            // stored value when ShipToLocked is set, except on a voided header.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_Name;
                }
                else
                {
                    return _estimate.Cust_Name;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_Name = value;
                }
                else
                {
                    _estimate.Cust_Name = value;
                }
            }
        }
        #endregion
        #region Cust_Addr1
        /// <summary>
        /// Gets or sets the Cust_Addr1.
        /// </summary>
        public String Cust_Addr1
        {
            // First customer address line; reverted on save when ShipToLocked is set on an
            // existing record, and copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_Addr1;
                }
                else
                {
                    return _estimate.Cust_Addr1;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_Addr1 = value;
                }
                else
                {
                    _estimate.Cust_Addr1 = value;
                }
            }
        }
        #endregion
        #region Cust_Addr2
        /// <summary>
        /// Gets or sets the Cust_Addr2.
        /// </summary>
        public String Cust_Addr2
        {
            // Second address line, handled like the first.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_Addr2;
                }
                else
                {
                    return _estimate.Cust_Addr2;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_Addr2 = value;
                }
                else
                {
                    _estimate.Cust_Addr2 = value;
                }
            }
        }
        #endregion
        #region Cust_City
        /// <summary>
        /// Gets or sets the Cust_City.
        /// </summary>
        public String Cust_City
        {
            // Customer city, handled like the address lines.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_City;
                }
                else
                {
                    return _estimate.Cust_City;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_City = value;
                }
                else
                {
                    _estimate.Cust_City = value;
                }
            }
        }
        #endregion
        #region Cust_State
        /// <summary>
        /// Gets or sets the Cust_State.
        /// </summary>
        public String Cust_State
        {
            // Customer state, handled like the address lines.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_State;
                }
                else
                {
                    return _estimate.Cust_State;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_State = value;
                }
                else
                {
                    _estimate.Cust_State = value;
                }
            }
        }
        #endregion
        #region Cust_Zip
        /// <summary>
        /// Gets or sets the Cust_Zip.
        /// </summary>
        public String Cust_Zip
        {
            // Customer postal code, handled like the address lines.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_Zip;
                }
                else
                {
                    return _estimate.Cust_Zip;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_Zip = value;
                }
                else
                {
                    _estimate.Cust_Zip = value;
                }
            }
        }
        #endregion
        #region Cust_County
        /// <summary>
        /// Gets or sets the Cust_County.
        /// </summary>
        public String Cust_County
        {
            // Customer county, handled like the address lines.
            get
            {
                if (_header != null)
                {
                    return _header.Cust_County;
                }
                else
                {
                    return _estimate.Cust_County;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Cust_County = value;
                }
                else
                {
                    _estimate.Cust_County = value;
                }
            }
        }
        #endregion
        #region CustPONum
        /// <summary>
        /// Gets or sets the CustPONum.
        /// </summary>
        public String CustPONum
        {
            // Customer PO number, passed through with no propagation to child headers.
            get
            {
                if (_header != null)
                {
                    return _header.CustPONum;
                }
                else
                {
                    return _estimate.CustPONum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.CustPONum = value;
                }
                else
                {
                    _estimate.CustPONum = value;
                }
            }
        }
        #endregion
        #region Telephone1
        /// <summary>
        /// Gets or sets the Telephone1.
        /// </summary>
        public String Telephone1
        {
            // First telephone, copied to change orders on save.
            get
            {
                if (_header != null)
                {
                    return _header.Telephone1;
                }
                else
                {
                    return _estimate.Telephone1;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Telephone1 = value;
                }
                else
                {
                    _estimate.Telephone1 = value;
                }
            }
        }
        #endregion
        #region Job_Name
        /// <summary>
        /// Gets or sets the Job_Name.
        /// </summary>
        public String Job_Name
        {
            // Job name, copied to change orders along with the job address fields that follow.
            get
            {
                if (_header != null)
                {
                    return _header.Job_Name;
                }
                else
                {
                    return _estimate.Job_Name;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_Name = value;
                }
                else
                {
                    _estimate.Job_Name = value;
                }
            }
        }
        #endregion
        #region JobAddr1
        /// <summary>
        /// Gets or sets the JobAddr1.
        /// </summary>
        public String JobAddr1
        {
            // Job address line, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.JobAddr1;
                }
                else
                {
                    return _estimate.JobAddr1;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.JobAddr1 = value;
                }
                else
                {
                    _estimate.JobAddr1 = value;
                }
            }
        }
        #endregion
        #region JobAddr2
        /// <summary>
        /// Gets or sets the JobAddr2.
        /// </summary>
        public String JobAddr2
        {
            // Second job address line, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.JobAddr2;
                }
                else
                {
                    return _estimate.JobAddr2;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.JobAddr2 = value;
                }
                else
                {
                    _estimate.JobAddr2 = value;
                }
            }
        }
        #endregion
        #region Job_City
        /// <summary>
        /// Gets or sets the Job_City.
        /// </summary>
        public String Job_City
        {
            // Job city, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Job_City;
                }
                else
                {
                    return _estimate.Job_City;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_City = value;
                }
                else
                {
                    _estimate.Job_City = value;
                }
            }
        }
        #endregion
        #region Job_State
        /// <summary>
        /// Gets or sets the Job_State.
        /// </summary>
        public String Job_State
        {
            // Job state, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Job_State;
                }
                else
                {
                    return _estimate.Job_State;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_State = value;
                }
                else
                {
                    _estimate.Job_State = value;
                }
            }
        }
        #endregion
        #region Job_Zip
        /// <summary>
        /// Gets or sets the Job_Zip.
        /// </summary>
        public String Job_Zip
        {
            // Job postal code, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Job_Zip;
                }
                else
                {
                    return _estimate.Job_Zip;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_Zip = value;
                }
                else
                {
                    _estimate.Job_Zip = value;
                }
            }
        }
        #endregion
        #region Job_County
        /// <summary>
        /// Gets or sets the Job_County.
        /// </summary>
        public String Job_County
        {
            // Job county, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Job_County;
                }
                else
                {
                    return _estimate.Job_County;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_County = value;
                }
                else
                {
                    _estimate.Job_County = value;
                }
            }
        }
        #endregion
        #region Telephone2
        /// <summary>
        /// Gets or sets the Telephone2.
        /// </summary>
        public String Telephone2
        {
            // Second telephone, copied to change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Telephone2;
                }
                else
                {
                    return _estimate.Telephone2;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Telephone2 = value;
                }
                else
                {
                    _estimate.Telephone2 = value;
                }
            }
        }
        #endregion
        #region JobNumber
        /// <summary>
        /// Gets or sets the JobNumber.
        /// </summary>
        public String JobNumber
        {
            // Job number; copied to overages and change orders and written on each journal entry
            // by LegacyProcessDeliveryTicket.
            get
            {
                if (_header != null)
                {
                    return _header.JobNumber;
                }
                else
                {
                    return _estimate.JobNumber;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.JobNumber = value;
                }
                else
                {
                    _estimate.JobNumber = value;
                }
            }
        }
        #endregion
        #region Job_Type
        /// <summary>
        /// Gets or sets the Job_Type.
        /// </summary>
        public Int32 Job_Type
        {
            // Job type key; copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Job_Type;
                }
                else
                {
                    return _estimate.Job_Type;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Job_Type = value;
                }
                else
                {
                    _estimate.Job_Type = value;
                }
            }
        }
        #endregion
        #region Job_TypeObject
        /// <summary>
        /// Selects the JobType record for this object.
        /// </summary>
        public JobType Job_TypeObject
        {
            // Looks the JobType up on every read; nothing is cached.
            get
            {
                return JobType.Get(Job_Type);
            }
            set
            {
                // A null value clears the key to 0.
                if (value == null)
                {
                    Job_Type = 0;
                }
                else
                {
                    Job_Type = value.JobTypeId;
                }
            }
        }
        #endregion
        #region Mat_Only
        /// <summary>
        /// Gets or sets the Mat_Only.
        /// </summary>
        public Double Mat_Only
        {
            // Material total; TotalOrder overwrites it only while the order is neither booked nor
            // job costed.
            get
            {
                if (_header != null)
                {
                    return _header.Mat_Only;
                }
                else
                {
                    return _estimate.Mat_Only;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Mat_Only = value;
                }
                else
                {
                    _estimate.Mat_Only = value;
                }
            }
        }
        #endregion
        #region Labor
        /// <summary>
        /// Gets or sets the Labor.
        /// </summary>
        public Double Labor
        {
            // Labor total, written by TotalOrder under the same rule.
            get
            {
                if (_header != null)
                {
                    return _header.Labor;
                }
                else
                {
                    return _estimate.Labor;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Labor = value;
                }
                else
                {
                    _estimate.Labor = value;
                }
            }
        }
        #endregion
        #region MiscCharge
        /// <summary>
        /// Gets or sets the MiscCharge.
        /// </summary>
        public Double MiscCharge
        {
            // Misc charge, written by TotalOrder under the same rule.
            get
            {
                if (_header != null)
                {
                    return _header.MiscCharge;
                }
                else
                {
                    return _estimate.MiscCharge;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.MiscCharge = value;
                }
                else
                {
                    _estimate.MiscCharge = value;
                }
            }
        }
        #endregion
        #region CC_Tax
        /// <summary>
        /// Gets or sets the CC_Tax.
        /// </summary>
        public Double CC_Tax
        {
            // Sales tax; TotalOrder writes it on unbooked orders, and NetSale and GrossProfit both
            // subtract it.
            get
            {
                if (_header != null)
                {
                    return _header.CC_Tax;
                }
                else
                {
                    return _estimate.CC_Tax;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.CC_Tax = value;
                }
                else
                {
                    _estimate.CC_Tax = value;
                }
            }
        }
        #endregion
        #region MiscTax
        /// <summary>
        /// Gets or sets the MiscTax.
        /// </summary>
        public Double MiscTax
        {
            // Misc tax, written like the sales tax and subtracted by NetSale and GrossProfit.
            get
            {
                if (_header != null)
                {
                    return _header.MiscTax;
                }
                else
                {
                    return _estimate.MiscTax;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.MiscTax = value;
                }
                else
                {
                    _estimate.MiscTax = value;
                }
            }
        }
        #endregion
        #region Inv_Total
        /// <summary>
        /// Gets or sets the Inv_Total.
        /// </summary>
        public Double Inv_Total
        {
            // Invoice total from the most recent TotalOrder on an unbooked order.
            get
            {
                if (_header != null)
                {
                    return _header.Inv_Total;
                }
                else
                {
                    return _estimate.Inv_Total;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Inv_Total = value;
                }
                else
                {
                    _estimate.Inv_Total = value;
                }
            }
        }
        #endregion
        #region Grand_Inv_Total
        /// <summary>
        /// Gets or sets the Grand_Inv_Total.
        /// </summary>
        public Double Grand_Inv_Total
        {
            // Grand total; the base of NetSale, GrossProfit and the booked-order balance rebuilt
            // in TotalOrder.
            get
            {
                if (_header != null)
                {
                    return _header.Grand_Inv_Total;
                }
                else
                {
                    return _estimate.Grand_Inv_Total;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Grand_Inv_Total = value;
                }
                else
                {
                    _estimate.Grand_Inv_Total = value;
                }
            }
        }
        #endregion
        #region Grand_Inv_Balance
        /// <summary>
        /// Gets the Grand_Inv_Balance.
        /// </summary>
        public Double Grand_Inv_Balance
        {
            // Adds this order's balance to every overage and change order balance, each rounded to
            // two places before adding. Example: 100.004 + 50.006 + 10 becomes 100.00 + 50.01 +
            // 10.00 = 160.01. Claims are not included, and a quote returns only its own rounded
            // balance.
            get
            {
                if (_header != null)
                {
                    double total = MathHelper.Round(Balance, 2);
                    foreach (Header over in Overages)
                    {
                        total += MathHelper.Round(over.Balance, 2);
                    }
                    foreach (Header over in ChangeOrders)
                    {
                        total += MathHelper.Round(over.Balance, 2);
                    }
                    return total;
                }
                else
                {
                    return MathHelper.Round(Balance, 2);
                }
            }
        }
        #endregion
        /// <summary>Returns the total amount paid from the receipts associated with this order.</summary>
        /// <remarks>This is not based on SeqNum.  This could change!!!</remarks>
        public Double TotalPaid
        {
            // Adds only receipts whose type is Payment; other receipt types are left out. A quote
            // or a copied order has no receipts, so it returns 0.
            get
            {
                double totalPaid = 0.0;
                foreach (OrderReceipt receipt in Receipts)
                {
                    if (receipt.Recp_TypeFlag == ReceiptType.Payment)
                    {
                        totalPaid += receipt.Tot_Amt;
                    }
                }
                return totalPaid;
            }
        }
        #region Disc_Rate
        /// <summary>
        /// Gets or sets the Disc_Rate.
        /// </summary>
        public Double Disc_Rate
        {
            // Discount rate, passed through; TotalOrder writes the discount amount, not this rate.
            get
            {
                if (_header != null)
                {
                    return _header.Disc_Rate;
                }
                else
                {
                    return _estimate.Disc_Rate;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Disc_Rate = value;
                }
                else
                {
                    _estimate.Disc_Rate = value;
                }
            }
        }
        #endregion
        #region Disc_Amt
        /// <summary>
        /// Gets or sets the Disc_Amt.
        /// </summary>
        public Double Disc_Amt
        {
            // Discount amount, written by TotalOrder in both of its branches.
            get
            {
                if (_header != null)
                {
                    return _header.Disc_Amt;
                }
                else
                {
                    return _estimate.Disc_Amt;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Disc_Amt = value;
                }
                else
                {
                    _estimate.Disc_Amt = value;
                }
            }
        }
        #endregion
        #region Tot_FC_Charge
        /// <summary>
        /// Gets or sets the Tot_FC_Charge.
        /// </summary>
        public Double Tot_FC_Charge
        {
            // Total finance charge, passed through with no other use here.
            get
            {
                if (_header != null)
                {
                    return _header.Tot_FC_Charge;
                }
                else
                {
                    return _estimate.Tot_FC_Charge;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Tot_FC_Charge = value;
                }
                else
                {
                    _estimate.Tot_FC_Charge = value;
                }
            }
        }
        #endregion
        #region FC_Current
        /// <summary>
        /// Gets or sets the FC_Current.
        /// </summary>
        public Double FC_Current
        {
            // Current finance charge, written by TotalOrder in both branches.
            get
            {
                if (_header != null)
                {
                    return _header.FC_Current;
                }
                else
                {
                    return _estimate.FC_Current;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.FC_Current = value;
                }
                else
                {
                    _estimate.FC_Current = value;
                }
            }
        }
        #endregion
        #region Tot_Pay
        /// <summary>
        /// Gets or sets the Tot_Pay.
        /// </summary>
        public Double Tot_Pay
        {
            // Total paid; TotalOrder sets it to payments plus AR deductions in both branches.
            get
            {
                if (_header != null)
                {
                    return _header.Tot_Pay;
                }
                else
                {
                    return _estimate.Tot_Pay;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Tot_Pay = value;
                }
                else
                {
                    _estimate.Tot_Pay = value;
                }
            }
        }
        #endregion
        #region Balance
        /// <summary>
        /// Gets or sets the Balance.
        /// </summary>
        public Double Balance
        {
            // Balance; taken from the totaler on unbooked orders and rebuilt from Grand_Inv_Total
            // on booked or job costed ones.
            get
            {
                if (_header != null)
                {
                    return _header.Balance;
                }
                else
                {
                    return _estimate.Balance;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Balance = value;
                }
                else
                {
                    _estimate.Balance = value;
                }
            }
        }
        #endregion
        #region Control_Num
        /// <summary>
        /// Gets or sets the Control_Num.
        /// </summary>
        public String Control_Num
        {
            // Control number; Save sets it equal to Inv_Num on insert, and the copy constructor
            // clears it.
            get
            {
                if (_header != null)
                {
                    return _header.Control_Num;
                }
                else
                {
                    return _estimate.Control_Num;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Control_Num = value;
                }
                else
                {
                    _estimate.Control_Num = value;
                }
            }
        }
        #endregion
        #region Orig_Inv_Type
        /// <summary>
        /// Gets or sets the Orig_Inv_Type.
        /// </summary>
        public String Orig_Inv_Type
        {
            // Original invoice type string, passed through unchanged.
            get
            {
                if (_header != null)
                {
                    return _header.Orig_Inv_Type;
                }
                else
                {
                    return _estimate.Orig_Inv_Type;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Orig_Inv_Type = value;
                }
                else
                {
                    _estimate.Orig_Inv_Type = value;
                }
            }
        }
        #endregion
        #region PrevHead
        /// <summary>
        /// Gets or sets the PrevHead.
        /// </summary>
        public Int32 PrevHead
        {
            // Previous header link; Save resets it to 0 on every insert.
            get
            {
                if (_header != null)
                {
                    return _header.PrevHead;
                }
                else
                {
                    return _estimate.PrevHead;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PrevHead = value;
                }
                else
                {
                    _estimate.PrevHead = value;
                }
            }
        }
        #endregion
        #region NextHead
        /// <summary>
        /// Gets or sets the NextHead.
        /// </summary>
        public Int32 NextHead
        {
            // Next header link; Save resets it to 0 on every insert.
            get
            {
                if (_header != null)
                {
                    return _header.NextHead;
                }
                else
                {
                    return _estimate.NextHead;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.NextHead = value;
                }
                else
                {
                    _estimate.NextHead = value;
                }
            }
        }
        #endregion
        #region Incl_CM
        /// <summary>
        /// Gets or sets the Incl_CM.
        /// </summary>
        public Int32 Incl_CM
        {
            // Pass-through integer; nothing else in this class reads it.
            get
            {
                if (_header != null)
                {
                    return _header.Incl_CM;
                }
                else
                {
                    return _estimate.Incl_CM;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Incl_CM = value;
                }
                else
                {
                    _estimate.Incl_CM = value;
                }
            }
        }
        #endregion
        #region Incl_Add_On
        /// <summary>
        /// Gets or sets the Incl_Add_On.
        /// </summary>
        public Int32 Incl_Add_On
        {
            // Pass-through integer; nothing else in this class reads it.
            get
            {
                if (_header != null)
                {
                    return _header.Incl_Add_On;
                }
                else
                {
                    return _estimate.Incl_Add_On;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Incl_Add_On = value;
                }
                else
                {
                    _estimate.Incl_Add_On = value;
                }
            }
        }
        #endregion
        #region Terms
        /// <summary>
        /// Gets or sets the Terms.
        /// </summary>
        public String Terms
        {
            // Terms string, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Terms;
                }
                else
                {
                    return _estimate.Terms;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Terms = value;
                }
                else
                {
                    _estimate.Terms = value;
                }
            }
        }
        #endregion
        #region Tax_Status
        /// <summary>
        /// Gets or sets the Tax_Status.
        /// </summary>
        public String Tax_Status
        {
            // Raw tax status string; Tax_StatusFlag converts it to and from the enum.
            get
            {
                if (_header != null)
                {
                    return _header.Tax_Status;
                }
                else
                {
                    return _estimate.Tax_Status;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Tax_Status = value;
                }
                else
                {
                    _estimate.Tax_Status = value;
                }
            }
        }
        #endregion
        #region Tax_StatusFlag
        /// <summary>
        /// Gets or sets the Tax_StatusFlag.
        /// </summary>
        public TaxStatus Tax_StatusFlag
        {
            // Parsed on every read; a write goes back through Tax_Status so the string and the
            // flag never disagree.
            get
            {
                return TaxStatusHelper.GetTaxStatus(Tax_Status);
            }
            set
            {
                Tax_Status = TaxStatusHelper.GetTaxStatusString(value);
            }
        }
        #endregion
        #region PartialBill
        /// <summary>
        /// Gets or sets the PartialBill.
        /// </summary>
        public Int32 PartialBill
        {
            // Partial billing value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.PartialBill;
                }
                else
                {
                    return _estimate.PartialBill;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PartialBill = value;
                }
                else
                {
                    _estimate.PartialBill = value;
                }
            }
        }
        #endregion
        #region OrigPBDate
        /// <summary>
        /// Gets or sets the OrigPBDate.
        /// </summary>
        public Date OrigPBDate
        {
            // Original partial billing date, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.OrigPBDate;
                }
                else
                {
                    return _estimate.OrigPBDate;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OrigPBDate = value;
                }
                else
                {
                    _estimate.OrigPBDate = value;
                }
            }
        }
        #endregion
        #region PBDate
        /// <summary>
        /// Gets or sets the PBDate.
        /// </summary>
        public Date PBDate
        {
            // Partial billing date, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.PBDate;
                }
                else
                {
                    return _estimate.PBDate;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PBDate = value;
                }
                else
                {
                    _estimate.PBDate = value;
                }
            }
        }
        #endregion
        #region PBSeqNum
        /// <summary>
        /// Gets or sets the PBSeqNum.
        /// </summary>
        public Int32 PBSeqNum
        {
            // Partial billing sequence value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.PBSeqNum;
                }
                else
                {
                    return _estimate.PBSeqNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PBSeqNum = value;
                }
                else
                {
                    _estimate.PBSeqNum = value;
                }
            }
        }
        #endregion
        #region PerRetainage
        /// <summary>
        /// Gets or sets the PerRetainage.
        /// </summary>
        public Double PerRetainage
        {
            // Retainage percent, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.PerRetainage;
                }
                else
                {
                    return _estimate.PerRetainage;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PerRetainage = value;
                }
                else
                {
                    _estimate.PerRetainage = value;
                }
            }
        }
        #endregion
        #region RetainageTerms
        /// <summary>
        /// Gets or sets the RetainageTerms.
        /// </summary>
        public Int32 RetainageTerms
        {
            // Retainage terms, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.RetainageTerms;
                }
                else
                {
                    return _estimate.RetainageTerms;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.RetainageTerms = value;
                }
                else
                {
                    _estimate.RetainageTerms = value;
                }
            }
        }
        #endregion
        #region RetainageBilled
        /// <summary>
        /// Gets or sets the RetainageBilled.
        /// </summary>
        public Int32 RetainageBilled
        {
            // Retainage billed value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.RetainageBilled;
                }
                else
                {
                    return _estimate.RetainageBilled;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.RetainageBilled = value;
                }
                else
                {
                    _estimate.RetainageBilled = value;
                }
            }
        }
        #endregion
        #region InvPrtDate
        /// <summary>
        /// Gets or sets the InvPrtDate.
        /// </summary>
        public Date InvPrtDate
        {
            // Invoice print date, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.InvPrtDate;
                }
                else
                {
                    return _estimate.InvPrtDate;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.InvPrtDate = value;
                }
                else
                {
                    _estimate.InvPrtDate = value;
                }
            }
        }
        #endregion
        #region TimesInvPrinted
        /// <summary>
        /// Gets or sets the TimesInvPrinted.
        /// </summary>
        public Int32 TimesInvPrinted
        {
            // Print count, passed through; nothing here increments it.
            get
            {
                if (_header != null)
                {
                    return _header.TimesInvPrinted;
                }
                else
                {
                    return _estimate.TimesInvPrinted;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TimesInvPrinted = value;
                }
                else
                {
                    _estimate.TimesInvPrinted = value;
                }
            }
        }
        #endregion
        #region Salesman1
        /// <summary>
        /// Gets or sets the Salesman1.
        /// </summary>
        public String Salesman1
        {
            // First salesman; on insert Save uses it with Salesman2 to decide the commission
            // split, and it is copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Salesman1;
                }
                else
                {
                    return _estimate.Salesman1;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Salesman1 = value;
                }
                else
                {
                    _estimate.Salesman1 = value;
                }
            }
        }
        #endregion
        #region Salesman2
        /// <summary>
        /// Gets or sets the Salesman2.
        /// </summary>
        public String Salesman2
        {
            // Second salesman; ExportQuote always overwrites it from its parameters, even with a
            // blank value.
            get
            {
                if (_header != null)
                {
                    return _header.Salesman2;
                }
                else
                {
                    return _estimate.Salesman2;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Salesman2 = value;
                }
                else
                {
                    _estimate.Salesman2 = value;
                }
            }
        }
        #endregion
        #region Hold
        /// <summary>
        /// Gets or sets the Hold.
        /// </summary>
        public Int32 Hold
        {
            // Hold value of the record; the HoldSystem members decide permissions from the
            // customer and SeqNum, not from this value.
            get
            {
                if (_header != null)
                {
                    return _header.Hold;
                }
                else
                {
                    return _estimate.Hold;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Hold = value;
                }
                else
                {
                    _estimate.Hold = value;
                }
            }
        }
        #endregion
        #region MeasureDate
        /// <summary>
        /// Gets or sets the MeasureDate.
        /// </summary>
        public Date MeasureDate
        {
            // Measure date, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.MeasureDate;
                }
                else
                {
                    return _estimate.MeasureDate;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.MeasureDate = value;
                }
                else
                {
                    _estimate.MeasureDate = value;
                }
            }
        }
        #endregion
        #region LongPONum
        /// <summary>
        /// Gets or sets the LongPONum.
        /// </summary>
        public String LongPONum
        {
            // Long PO number, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.LongPONum;
                }
                else
                {
                    return _estimate.LongPONum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.LongPONum = value;
                }
                else
                {
                    _estimate.LongPONum = value;
                }
            }
        }
        #endregion
        #region TimeID
        /// <summary>
        /// Gets or sets the TimeID.
        /// </summary>
        public byte TimeID
        {
            // Time key; TimeIDObject looks it up.
            get
            {
                if (_header != null)
                {
                    return _header.TimeID;
                }
                else
                {
                    return _estimate.TimeID;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TimeID = value;
                }
                else
                {
                    _estimate.TimeID = value;
                }
            }
        }
        #endregion
        #region TimeIDObject
        /// <summary>
        /// Selects the XTIME record for this object.
        /// </summary>
        public XTIME TimeIDObject
        {
            get
            {
                // Looks the XTIME record up on every read.
                return Zenlavo.Model.Common.XTIME.Get(TimeID);
            }
            set
            {
                // A null value clears the key to 0.
                if (value == null)
                {
                    TimeID = 0;
                }
                else
                {
                    TimeID = value.TimeID;
                }
            }
        }
        #endregion
        #region Occupied
        /// <summary>
        /// Gets or sets the Occupied.
        /// </summary>
        public Zenlavo.Model.Flags.Occupied Occupied
        {
            // Maps to the records' OccupiedFlag enum rather than a raw column value.
            get
            {
                if (_header != null)
                {
                    return _header.OccupiedFlag;
                }
                else
                {
                    return _estimate.OccupiedFlag;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OccupiedFlag = value;
                }
                else
                {
                    _estimate.OccupiedFlag = value;
                }
            }
        }
        #endregion
        #region SignatureLast
        /// <summary>
        /// Gets or sets the SignatureLast.
        /// </summary>
        public String SignatureLast
        {
            // Signature last name, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.SignatureLast;
                }
                else
                {
                    return _estimate.SignatureLast;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.SignatureLast = value;
                }
                else
                {
                    _estimate.SignatureLast = value;
                }
            }
        }
        #endregion
        #region Store
        /// <summary>
        /// Gets or sets the Store.
        /// </summary>
        public Int32 Store
        {
            // Store number; sent to GenerateInvoiceNumber, used as the default and sometimes
            // forced value of InstallStore, written as the journal store on delivery tickets, and
            // copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Store;
                }
                else
                {
                    return _estimate.Store;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Store = value;
                }
                else
                {
                    _estimate.Store = value;
                }
            }
        }
        #endregion
        #region StoreObject
        /// <summary>
        /// Selects the Store record for this object.
        /// </summary>
        public Store StoreObject
        {
            get
            {
                // Looks the store up by number on every read.
                return Zenlavo.Model.Common.Store.GetByStoreNumber(Store);
            }
            set
            {
                // A null value clears the store to 0.
                if (value == null)
                {
                    Store = 0;
                }
                else
                {
                    Store = value.StoreNumber;
                }
            }
        }
        #endregion
        #region Map
        /// <summary>
        /// Gets or sets the Map.
        /// </summary>
        public String Map
        {
            // Map value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Map;
                }
                else
                {
                    return _estimate.Map;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Map = value;
                }
                else
                {
                    _estimate.Map = value;
                }
            }
        }
        #endregion
        #region Zone
        /// <summary>
        /// Gets or sets the Zone.
        /// </summary>
        public String Zone
        {
            // Zone value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Zone;
                }
                else
                {
                    return _estimate.Zone;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Zone = value;
                }
                else
                {
                    _estimate.Zone = value;
                }
            }
        }
        #endregion
        #region SalesRepLocked
        /// <summary>
        /// Gets or sets the SalesRepLocked.
        /// </summary>
        public Boolean SalesRepLocked
        {
            // Save sets it on insert when the LockSalesRep setting is on; nothing in this class
            // clears it.
            get
            {
                if (_header != null)
                {
                    return _header.SalesRepLocked;
                }
                else
                {
                    return _estimate.SalesRepLocked;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.SalesRepLocked = value;
                }
                else
                {
                    _estimate.SalesRepLocked = value;
                }
            }
        }
        #endregion
        #region Phase
        /// <summary>
        /// Gets or sets the Phase.
        /// </summary>
        public String Phase
        {
            // Phase, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Phase;
                }
                else
                {
                    return _estimate.Phase;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Phase = value;
                }
                else
                {
                    _estimate.Phase = value;
                }
            }
        }
        #endregion
        #region Tract
        /// <summary>
        /// Gets or sets the Tract.
        /// </summary>
        public String Tract
        {
            // Tract, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Tract;
                }
                else
                {
                    return _estimate.Tract;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Tract = value;
                }
                else
                {
                    _estimate.Tract = value;
                }
            }
        }
        #endregion
        #region Block
        /// <summary>
        /// Gets or sets the Block.
        /// </summary>
        public String Block
        {
            // Block, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Block;
                }
                else
                {
                    return _estimate.Block;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Block = value;
                }
                else
                {
                    _estimate.Block = value;
                }
            }
        }
        #endregion
        #region Lot
        /// <summary>
        /// Gets or sets the Lot.
        /// </summary>
        public String Lot
        {
            // Lot, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Lot;
                }
                else
                {
                    return _estimate.Lot;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Lot = value;
                }
                else
                {
                    _estimate.Lot = value;
                }
            }
        }
        #endregion
        #region Email
        /// <summary>
        /// Gets or sets the Email.
        /// </summary>
        public String Email
        {
            // Email address, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Email;
                }
                else
                {
                    return _estimate.Email;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Email = value;
                }
                else
                {
                    _estimate.Email = value;
                }
            }
        }
        #endregion
        #region AdSource
        /// <summary>
        /// Gets or sets the AdSource.
        /// </summary>
        public Int32 AdSource
        {
            // Ad source key, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.AdSource;
                }
                else
                {
                    return _estimate.AdSource;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.AdSource = value;
                }
                else
                {
                    _estimate.AdSource = value;
                }
            }
        }
        #endregion
        #region AdSourceObject
        /// <summary>
        /// Selects the AdSource record for this object.
        /// </summary>
        public AdSource AdSourceObject
        {
            get
            {
                // Looks the ad source up on every read; the setter stores its SeqNum, or 0 for
                // null.
                return Zenlavo.Model.Common.AdSource.Get(AdSource);
            }
            set
            {
                if (value == null)
                {
                    AdSource = 0;
                }
                else
                {
                    AdSource = value.SeqNum;
                }
            }
        }
        #endregion
        #region TaxStatusLocked
        /// <summary>
        /// Gets or sets the TaxStatusLocked.
        /// </summary>
        public Boolean TaxStatusLocked
        {
            // Save sets it on insert when the LockTaxStatus setting is on.
            get
            {
                if (_header != null)
                {
                    return _header.TaxStatusLocked;
                }
                else
                {
                    return _estimate.TaxStatusLocked;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TaxStatusLocked = value;
                }
                else
                {
                    _estimate.TaxStatusLocked = value;
                }
            }
        }
        #endregion
        #region OrderType
        /// <summary>
        /// Gets or sets the OrderType.
        /// </summary>
        public Int32 OrderType
        {
            // Order type key, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.OrderType;
                }
                else
                {
                    return _estimate.OrderType;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OrderType = value;
                }
                else
                {
                    _estimate.OrderType = value;
                }
            }
        }
        #endregion
        #region OrderTypeObject
        /// <summary>
        /// Selects the OrderType record for this object.
        /// </summary>
        public OrderType OrderTypeObject
        {
            get
            {
                // Looks the order type up on every read; the setter stores its SeqNum, or 0 for
                // null.
                return Zenlavo.Model.Common.OrderType.Get(OrderType);
            }
            set
            {
                if (value == null)
                {
                    OrderType = 0;
                }
                else
                {
                    OrderType = value.SeqNum;
                }
            }
        }
        #endregion
        #region ServiceType
        /// <summary>
        /// Gets or sets the ServiceType.
        /// </summary>
        public Int32 ServiceType
        {
            // Service type key, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.ServiceType;
                }
                else
                {
                    return _estimate.ServiceType;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.ServiceType = value;
                }
                else
                {
                    _estimate.ServiceType = value;
                }
            }
        }
        #endregion
        #region ServiceTypeObject
        /// <summary>
        /// Selects the ServiceType record for this object.
        /// </summary>
        public ServiceType ServiceTypeObject
        {
            get
            {
                // Looks the service type up on every read; the setter stores its SeqNum, or 0 for
                // null.
                return Zenlavo.Model.Common.ServiceType.Get(ServiceType);
            }
            set
            {
                if (value == null)
                {
                    ServiceType = 0;
                }
                else
                {
                    ServiceType = value.SeqNum;
                }
            }
        }
        #endregion
        #region ContractType
        /// <summary>
        /// Gets or sets the ContractType.
        /// </summary>
        public Int32 ContractType
        {
            // Contract type key, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.ContractType;
                }
                else
                {
                    return _estimate.ContractType;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.ContractType = value;
                }
                else
                {
                    _estimate.ContractType = value;
                }
            }
        }
        #endregion
        #region ContractTypeObject
        /// <summary>
        /// Selects the ContractType record for this object.
        /// </summary>
        public ContractType ContractTypeObject
        {
            get
            {
                // Looks the contract type up on every read; the setter stores its SeqNum, or 0 for
                // null.
                return Zenlavo.Model.Common.ContractType.Get(ContractType);
            }
            set
            {
                if (value == null)
                {
                    ContractType = 0;
                }
                else
                {
                    ContractType = value.SeqNum;
                }
            }
        }
        #endregion
        #region ERRM
        /// <summary>
        /// Gets or sets the ERRM.
        /// </summary>
        public Boolean ERRM
        {
            // ERRM switches IsBilled, IsBooked and IsClosed (all false without it), the date test
            // inside IsJobCosted, and which branch LegacyProcessDeliveryTicket takes.
            get
            {
                if (_header != null)
                {
                    return _header.ERRM;
                }
                else
                {
                    return _estimate.ERRM;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.ERRM = value;
                }
                else
                {
                    _estimate.ERRM = value;
                }
            }
        }
        #endregion
        #region Closed
        /// <summary>
        /// Gets or sets the Closed.
        /// </summary>
        public Date Closed
        {
            // Closed date; IsClosed tests it, and so does IsJobCosted when ERRM is on.
            get
            {
                if (_header != null)
                {
                    return _header.Closed;
                }
                else
                {
                    return _estimate.Closed;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Closed = value;
                }
                else
                {
                    _estimate.Closed = value;
                }
            }
        }
        #endregion
        #region AgeFrom
        /// <summary>
        /// Gets or sets the AgeFrom.
        /// </summary>
        public Date AgeFrom
        {
            // AgeFrom date; IsBilled tests it on this order, and IsJobCosted tests it on each
            // claim.
            get
            {
                if (_header != null)
                {
                    return _header.AgeFrom;
                }
                else
                {
                    return _estimate.AgeFrom;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.AgeFrom = value;
                }
                else
                {
                    _estimate.AgeFrom = value;
                }
            }
        }
        #endregion
        #region Completed
        /// <summary>
        /// Gets or sets the Completed.
        /// </summary>
        public String Completed
        {
            // Completion string, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Completed;
                }
                else
                {
                    return _estimate.Completed;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Completed = value;
                }
                else
                {
                    _estimate.Completed = value;
                }
            }
        }
        #endregion
        #region DispMatOnly
        /// <summary>
        /// Gets or sets the DispMatOnly.
        /// </summary>
        public Double DispMatOnly
        {
            // Display material total, written by TotalOrder on unbooked orders.
            get
            {
                if (_header != null)
                {
                    return _header.DispMatOnly;
                }
                else
                {
                    return _estimate.DispMatOnly;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.DispMatOnly = value;
                }
                else
                {
                    _estimate.DispMatOnly = value;
                }
            }
        }
        #endregion
        #region DispLabor
        /// <summary>
        /// Gets or sets the DispLabor.
        /// </summary>
        public Double DispLabor
        {
            // Display labor total, written by TotalOrder on unbooked orders.
            get
            {
                if (_header != null)
                {
                    return _header.DispLabor;
                }
                else
                {
                    return _estimate.DispLabor;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.DispLabor = value;
                }
                else
                {
                    _estimate.DispLabor = value;
                }
            }
        }
        #endregion
        #region DispMiscCharge
        /// <summary>
        /// Gets or sets the DispMiscCharge.
        /// </summary>
        public Double DispMiscCharge
        {
            // Display misc charge, written by TotalOrder on unbooked orders.
            get
            {
                if (_header != null)
                {
                    return _header.DispMiscCharge;
                }
                else
                {
                    return _estimate.DispMiscCharge;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.DispMiscCharge = value;
                }
                else
                {
                    _estimate.DispMiscCharge = value;
                }
            }
        }
        #endregion
        #region BidProHeaderSeqNum
        /// <summary>
        /// Gets or sets the BidProHeaderSeqNum.
        /// </summary>
        public Int32 BidProHeaderSeqNum
        {
            // BidPro header key, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.BidProHeaderSeqNum;
                }
                else
                {
                    return _estimate.BidProHeaderSeqNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.BidProHeaderSeqNum = value;
                }
                else
                {
                    _estimate.BidProHeaderSeqNum = value;
                }
            }
        }
        #endregion
        #region OverHeadMarginPercent
        /// <summary>
        /// Gets or sets the OverHeadMarginPercent.
        /// </summary>
        public Double OverHeadMarginPercent
        {
            // On insert a zero value is replaced by the configured standard margin times 0.01; a
            // setting of 20 becomes 0.2.
            get
            {
                if (_header != null)
                {
                    return _header.OverHeadMarginPercent;
                }
                else
                {
                    return _estimate.OverHeadMarginPercent;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OverHeadMarginPercent = value;
                }
                else
                {
                    _estimate.OverHeadMarginPercent = value;
                }
            }
        }
        #endregion
        #region OverHeadMarginBase
        /// <summary>
        /// Gets or sets the OverHeadMarginBase.
        /// </summary>
        public String OverHeadMarginBase
        {
            // Raw overhead margin base string; OverHeadMarginBaseFlag converts it.
            get
            {
                if (_header != null)
                {
                    return _header.OverHeadMarginBase;
                }
                else
                {
                    return _estimate.OverHeadMarginBase;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OverHeadMarginBase = value;
                }
                else
                {
                    _estimate.OverHeadMarginBase = value;
                }
            }
        }
        #endregion
        #region OverHeadMarginBaseFlag
        /// <summary>
        /// Gets or sets the OverHeadMarginBaseFlag.
        /// </summary>
        public OverheadMarginBase OverHeadMarginBaseFlag
        {
            get
            {
                // Parsed on every read; Save overwrites the flag on insert and again whenever it
                // parses as UnKnown on an unbooked order.
                return OverheadMarginBaseHelper.GetOverheadMarginType(OverHeadMarginBase);
            }
            set
            {
                OverHeadMarginBase = OverheadMarginBaseHelper.OverheadMarginBaseName(value);
            }
        }
        #endregion
        #region InsertedBy
        /// <summary>
        /// Gets or sets the InsertedBy.
        /// </summary>
        public String InsertedBy
        {
            // Inserting user, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.InsertedBy;
                }
                else
                {
                    return _estimate.InsertedBy;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.InsertedBy = value;
                }
                else
                {
                    _estimate.InsertedBy = value;
                }
            }
        }
        #endregion
        #region InsertedDateTime
        /// <summary>
        /// Gets or sets the InsertedDateTime.
        /// </summary>
        public DateTime? InsertedDateTime
        {
            // Insert timestamp; RFMSBUSSetAzureMessageId reloads it from the header row after its
            // update.
            get
            {
                if (_header != null)
                {
                    return _header.InsertedDateTime;
                }
                else
                {
                    return _estimate.InsertedDateTime;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.InsertedDateTime = value;
                }
                else
                {
                    _estimate.InsertedDateTime = value;
                }
            }
        }
        #endregion
        #region LastChangedBy
        /// <summary>
        /// Gets or sets the LastChangedBy.
        /// </summary>
        public String LastChangedBy
        {
            // Last changing user, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.LastChangedBy;
                }
                else
                {
                    return _estimate.LastChangedBy;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.LastChangedBy = value;
                }
                else
                {
                    _estimate.LastChangedBy = value;
                }
            }
        }
        #endregion
        #region LastChangedDateTime
        /// <summary>
        /// Gets or sets the LastChangedDateTime.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            // Last change timestamp; RFMSBUSSetAzureMessageId reloads it from the header row after
            // its update.
            get
            {
                if (_header != null)
                {
                    return _header.LastChangedDateTime;
                }
                else
                {
                    return _estimate.LastChangedDateTime;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.LastChangedDateTime = value;
                }
                else
                {
                    _estimate.LastChangedDateTime = value;
                }
            }
        }
        #endregion
        #region TaxCode
        /// <summary>
        /// Gets or sets the TaxCode.
        /// </summary>
        public String TaxCode
        {
            // Tax code, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.TaxCode;
                }
                else
                {
                    return _estimate.TaxCode;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TaxCode = value;
                }
                else
                {
                    _estimate.TaxCode = value;
                }
            }
        }
        #endregion
        #region CommSplitPerc
        /// <summary>
        /// Gets or sets the CommSplitPerc.
        /// </summary>
        public Double CommSplitPerc
        {
            // On insert: zero with both salesmen set takes the customer's split, and if it is
            // still zero it becomes 1.
            get
            {
                if (_header != null)
                {
                    return _header.CommSplitPerc;
                }
                else
                {
                    return _estimate.CommSplitPerc;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.CommSplitPerc = value;
                }
                else
                {
                    _estimate.CommSplitPerc = value;
                }
            }
        }
        #endregion
        #region ShipToLocked
        /// <summary>
        /// Gets or sets the ShipToLocked.
        /// </summary>
        public Boolean ShipToLocked
        {
            // Save may set it from the LockSoldTo setting; when it is true on an existing record,
            // the customer fields are reverted before saving.
            get
            {
                if (_header != null)
                {
                    return _header.ShipToLocked;
                }
                else
                {
                    return _estimate.ShipToLocked;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.ShipToLocked = value;
                }
                else
                {
                    _estimate.ShipToLocked = value;
                }
            }
        }
        #endregion
        #region Origin
        /// <summary>
        /// Gets or sets the Origin.
        /// </summary>
        public Int32 Origin
        {
            // Origin value, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Origin;
                }
                else
                {
                    return _estimate.Origin;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Origin = value;
                }
                else
                {
                    _estimate.Origin = value;
                }
            }
        }
        #endregion
        #region SubQuote
        /// <summary>
        /// Gets or sets the SubQuote.
        /// </summary>
        public Boolean SubQuote
        {
            // ReleateQuotes writes this column directly in the database; a loaded model does not
            // see that change until reloaded.
            get
            {
                if (_header != null)
                {
                    return _header.SubQuote;
                }
                else
                {
                    return _estimate.SubQuote;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.SubQuote = value;
                }
                else
                {
                    _estimate.SubQuote = value;
                }
            }
        }
        #endregion
        #region Voided
        /// <summary>
        /// Gets or sets the Voided.
        /// </summary>
        public Boolean Voided
        {
            // A voided header keeps an edited Cust_Name through the ShipToLocked revert; the other
            // customer fields are still reverted.
            get
            {
                if (_header != null)
                {
                    return _header.Voided;
                }
                else
                {
                    return _estimate.Voided;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Voided = value;
                }
                else
                {
                    _estimate.Voided = value;
                }
            }
        }
        #endregion
        #region Model
        /// <summary>
        /// Gets or sets the Model.
        /// </summary>
        public String Model
        {
            // Model value, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Model;
                }
                else
                {
                    return _estimate.Model;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Model = value;
                }
                else
                {
                    _estimate.Model = value;
                }
            }
        }
        #endregion
        #region OrigQuoteNum
        /// <summary>
        /// Gets or sets the OrigQuoteNum.
        /// </summary>
        public String OrigQuoteNum
        {
            // On a quote insert Save sets it to the new Inv_Num; exports set it on the new order
            // to the quote number, and MarkAsExported uses it to find sibling quotes.
            get
            {
                if (_header != null)
                {
                    return _header.OrigQuoteNum;
                }
                else
                {
                    return _estimate.OrigQuoteNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.OrigQuoteNum = value;
                }
                else
                {
                    _estimate.OrigQuoteNum = value;
                }
            }
        }
        #endregion
        #region CA_RecycleFee
        /// <summary>
        /// Gets or sets the CA_RecycleFee.
        /// </summary>
        public Double CA_RecycleFee
        {
            // Recycle fee from TotalOrder, subtracted by NetSale and GrossProfit.
            get
            {
                if (_header != null)
                {
                    return _header.CA_RecycleFee;
                }
                else
                {
                    return _estimate.CA_RecycleFee;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.CA_RecycleFee = value;
                }
                else
                {
                    _estimate.CA_RecycleFee = value;
                }
            }
        }
        #endregion
        #region SqYdCarpet
        /// <summary>
        /// Gets or sets the SqYdCarpet.
        /// </summary>
        public Double SqYdCarpet
        {
            // Square yard figure written by TotalOrder on unbooked orders.
            get
            {
                if (_header != null)
                {
                    return _header.SqYdCarpet;
                }
                else
                {
                    return _estimate.SqYdCarpet;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.SqYdCarpet = value;
                }
                else
                {
                    _estimate.SqYdCarpet = value;
                }
            }
        }
        #endregion
        #region ApplyCARecycleFee
        /// <summary>
        /// Gets or sets the ApplyCARecycleFee.
        /// </summary>
        public Boolean ApplyCARecycleFee
        {
            // Recycle fee flag written by TotalOrder on unbooked orders.
            get
            {
                if (_header != null)
                {
                    return _header.ApplyCARecycleFee;
                }
                else
                {
                    return _estimate.ApplyCARecycleFee;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.ApplyCARecycleFee = value;
                }
                else
                {
                    _estimate.ApplyCARecycleFee = value;
                }
            }
        }
        #endregion
        #region Unit
        /// <summary>
        /// Gets or sets the Unit.
        /// </summary>
        public String Unit
        {
            // Unit value, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.Unit;
                }
                else
                {
                    return _estimate.Unit;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Unit = value;
                }
                else
                {
                    _estimate.Unit = value;
                }
            }
        }
        #endregion
        #region Exported
        /// <summary>
        /// Gets or sets the Exported.
        /// </summary>
        public Boolean Exported
        {
            // Set true in memory by MarkAsExported and set false on the order built by either
            // export path.
            get
            {
                if (_header != null)
                {
                    return _header.Exported;
                }
                else
                {
                    return _estimate.Exported;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Exported = value;
                }
                else
                {
                    _estimate.Exported = value;
                }
            }
        }
        #endregion
        #region LMSID
        /// <summary>
        /// Gets or sets the LMSID.
        /// </summary>
        public String LMSID
        {
            // LMS identifier, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.LMSID;
                }
                else
                {
                    return _estimate.LMSID;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.LMSID = value;
                }
                else
                {
                    _estimate.LMSID = value;
                }
            }
        }
        #endregion
        #region LockTax
        /// <summary>
        /// Gets or sets the LockTax.
        /// </summary>
        public Boolean LockTax
        {
            // Tax lock flag, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.LockTax;
                }
                else
                {
                    return _estimate.LockTax;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.LockTax = value;
                }
                else
                {
                    _estimate.LockTax = value;
                }
            }
        }
        #endregion
        #region PriceLevel
        /// <summary>
        /// Gets or sets the PriceLevel.
        /// </summary>
        public byte PriceLevel
        {
            // Price level, copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.PriceLevel;
                }
                else
                {
                    return _estimate.PriceLevel;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.PriceLevel = value;
                }
                else
                {
                    _estimate.PriceLevel = value;
                }
            }
        }
        #endregion
        #region Contact
        /// <summary>
        /// Gets or sets the Contact.
        /// </summary>
        public String Contact
        {
            // Contact name, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.Contact;
                }
                else
                {
                    return _estimate.Contact;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.Contact = value;
                }
                else
                {
                    _estimate.Contact = value;
                }
            }
        }
        #endregion
        #region TaxInclusive
        /// <summary>
        /// Gets or sets the TaxInclusive.
        /// </summary>
        public Boolean TaxInclusive
        {
            // LegacyCreateFromQuote reads it to mark order and quote lines as already totaled.
            get
            {
                if (_header != null)
                {
                    return _header.TaxInclusive;
                }
                else
                {
                    return _estimate.TaxInclusive;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TaxInclusive = value;
                }
                else
                {
                    _estimate.TaxInclusive = value;
                }
            }
        }
        #endregion
        #region InstallStore
        /// <summary>
        /// Gets or sets the InstallStore.
        /// </summary>
        public Int32 InstallStore
        {
            // Set to Store on insert when 0, forced to Store on every save when
            // AlwaysShowInstallStore is off, and copied to overages and change orders.
            get
            {
                if (_header != null)
                {
                    return _header.InstallStore;
                }
                else
                {
                    return _estimate.InstallStore;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.InstallStore = value;
                }
                else
                {
                    _estimate.InstallStore = value;
                }
            }
        }
        #endregion
        #region InstallStoreObject
        /// <summary>
        /// Selects the Store record for this object.
        /// </summary>
        public Store InstallStoreObject
        {
            get
            {
                // Looks the install store up by number on every read.
                return Zenlavo.Model.Common.Store.GetByStoreNumber(InstallStore);
            }
            set
            {
                // A null value clears the install store to 0.
                if (value == null)
                {
                    InstallStore = 0;
                }
                else
                {
                    InstallStore = value.StoreNumber;
                }
            }
        }
        #endregion
        #region InstallStoreLocked
        /// <summary>
        /// Gets or sets the InstallStoreLocked.
        /// </summary>
        public Boolean InstallStoreLocked
        {
            // Install store lock flag, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.InstallStoreLocked;
                }
                else
                {
                    return _estimate.InstallStoreLocked;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.InstallStoreLocked = value;
                }
                else
                {
                    _estimate.InstallStoreLocked = value;
                }
            }
        }
        #endregion
        #region APILock
        /// <summary>
        /// Gets or sets the APILock.
        /// </summary>
        public String APILock
        {
            // API lock string, passed through.
            get
            {
                if (_header != null)
                {
                    return _header.APILock;
                }
                else
                {
                    return _estimate.APILock;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.APILock = value;
                }
                else
                {
                    _estimate.APILock = value;
                }
            }
        }
        #endregion
        #region CustSeqNum
        /// <summary>
        /// Gets or sets the CustSeqNum.
        /// </summary>
        public Int32 CustSeqNum
        {
            // Customer key; CustomerComposite, the hold system, customer pricing in Init and the
            // pre-authorization checks all build on it.
            get
            {
                if (_header != null)
                {
                    return _header.CustSeqNum;
                }
                else
                {
                    return _estimate.CustSeqNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.CustSeqNum = value;
                }
                else
                {
                    _estimate.CustSeqNum = value;
                }
                // Only the hold system cache is cleared, so the next hold check is built for the
                // new customer; _customerComposite and _referringMember keep whatever they already
                // hold.
                _holdSystem = null;
            }
        }
        #endregion
        #region HoldTypeSeqNum
        /// <summary>
        /// Gets or sets the HoldTypeSeqNum.
        /// </summary>
        public Int32 HoldTypeSeqNum
        {
            // Hold type key; HoldTypeObject reads and writes the same field.
            get
            {
                if (_header != null)
                {
                    return _header.HoldTypeSeqNum;
                }
                else
                {
                    return _estimate.HoldTypeSeqNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.HoldTypeSeqNum = value;
                }
                else
                {
                    _estimate.HoldTypeSeqNum = value;
                }
            }
        }
        #endregion
        #region HoldTypeObject
        /// <summary>
        /// Selects the Holds record for this object.
        /// </summary>
        public Holds HoldTypeObject
        {
            get
            {
                if (_header != null)
                {
                    // Looks the hold record up on every read.
                    return Holds.Get(_header.HoldTypeSeqNum);
                }
                else
                {
                    return Holds.Get(_estimate.HoldTypeSeqNum);
                }
            }
            set
            {
                // A null value stores 0.
                int holdSeqNum = 0;
                if (value != null)
                {
                    holdSeqNum = value.SeqNum;
                }
                if (_header != null)
                {
                    _header.HoldTypeSeqNum = holdSeqNum;
                }
                else
                {
                    _estimate.HoldTypeSeqNum = holdSeqNum;
                }
            }
        }
        #endregion
        #region TaxCertSeqNum
        /// <summary>
        /// Gets or sets the TaxCertSeqNum.
        /// </summary>
        public Int32 TaxCertSeqNum
        {
            // Tax certificate key; TaxCertObject reads and writes the same field.
            get
            {
                if (_header != null)
                {
                    return _header.TaxCertSeqNum;
                }
                else
                {
                    return _estimate.TaxCertSeqNum;
                }
            }
            set
            {
                if (_header != null)
                {
                    _header.TaxCertSeqNum = value;
                }
                else
                {
                    _estimate.TaxCertSeqNum = value;
                }
            }
        }
        #endregion
        #region TaxCertObject
        /// <summary>
        /// Selects the Certification record for this object.
        /// </summary>
        public Certification TaxCertObject
        {
            get
            {
                if (_header != null)
                {
                    // Looks the certificate up on every read.
                    return Certification.Get(_header.TaxCertSeqNum);
                }
                else
                {
                    return Certification.Get(_estimate.TaxCertSeqNum);
                }
            }
            set
            {
                // A null value stores 0.
                int taxCertSeqNum = 0;
                if (value != null)
                {
                    taxCertSeqNum = value.SeqNum;
                }
                if (_header != null)
                {
                    _header.TaxCertSeqNum = taxCertSeqNum;
                }
                else
                {
                    _estimate.TaxCertSeqNum = taxCertSeqNum;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns TRUE if the underlying header or estimate record exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Decides Save's insert or update path, IsInsert, and the export preconditions.
            get
            {
                if (_header != null)
                {
                    return _header.ExistsInDatabase;
                }
                else
                {
                    return _estimate.ExistsInDatabase;
                }
            }
        }
        #endregion

        #region Private Child Collections
        /// <summary>List of Header object</summary>
        public List<Header> Overages { get; private set; }
        /// <summary>List of Change Order objects</summary>
        public List<Header> ChangeOrders { get; private set; }
        /// <summary>List of Header object</summary>
        public List<Header> Claims { get; private set; }
        /// <summary>OrderLine object collection</summary>
        /// <remarks>
        /// Please note:
        /// All items in the collection will get saved when the Order Save() method is called.  If the item contains a
        /// WorkOrderLine object in the WorkOrderLine property, those items will get automatically updated when the Save
        /// method of the parent is called.  WorkOrderLine items are required to have a parent OrderLine associated with
        /// them when the Save method of the child is called.  If the WorkOrderLine objects are added to the WorkOrderLine
        /// collection of the OrderLine object, this association will automatically be made when the Order Save() method
        /// is called.  If the Save method of the child object is called separately the association must be setup manually
        /// with the BindParentLineInfo method.
        /// </remarks>
        public List<OrderLine> Lines { get; private set; }
        /// <summary>Attachment object collection.</summary>
        public List<Attachment> Attachments { get; private set; }
        /// <summary>OrderReceipt object collection</summary>
        public List<OrderReceipt> Receipts { get; private set; }
        /// <summary>List of JobCost object collection</summary>
        public List<Zenlavo.Model.Common.JobCost> JobCostRecords { get; private set; }
        /// <summary>List of Provider object.</summary>
        public List<Provider> Providers { get; private set; }
        /// <summary>ProRef object</summary>
        public Zenlavo.Model.Common.ProRef ReferralRecord
        {
            // Referral record for the order; Init, ReferralLocked, ReferralAmount and TotalOrder
            // may create one in memory, and Save writes it when referrals are enabled and the
            // order is not booked.
            get
            {
                return _referralRecord;
            }
            set
            {
                _referralRecord = value;
            }
        }

        /// <summary>
        /// Extra commission rows; Save deletes flagged ones, may import customer defaults on
        /// insert, then binds each to this SeqNum and type before saving.
        /// </summary>
        public List<Zenlavo.Model.Common.JCXTComm> AdditionalCommissions { get; private set; }
        /// <summary>CommentsBuffer object.</summary>
        public CommentsBuffer InternalNote { get; private set; }
        /// <summary>CommentsBuffer object.</summary>
        public CommentsBuffer CustomNote { get; private set; }
        /// <summary>CommentsBuffer object.</summary>
        public CommentsBuffer WorkOrderNote { get; private set; }
        /// <summary>CommentsBuffer object.</summary>
        public CommentsBuffer PickingTicketNote { get; private set; }

        public List<Salesman> SalesmanRecords
        {
            get
            {
                // Loaded on first read and cached; a null from GetForOrder is retried on the next
                // read, and a later change to Inv_Num does not reload the list.
                if (_salesmanRecords == null)
                {
                    _salesmanRecords = Salesman.GetForOrder(Inv_Num);
                }
                return _salesmanRecords;
            }
        }
        #endregion

        #region Properties related to CustomerComposite
        /// <summary>
        /// Gets the CustomerComposite object associated with this order.
        /// </summary>
        /// <remarks>
        /// This object will not include information about past orders.
        /// </remarks>
        public Zenlavo.Model.Composite.CustomerComposite CustomerComposite
        {
            get
            {
                // Loaded lazily from CustSeqNum with past orders excluded, then cached; a null
                // result is retried on the next read.
                if (_customerComposite == null)
                {
                    _customerComposite = Zenlavo.Model.Composite.CustomerComposite.Get(Zenlavo.Model.Common.Customer.Get(CustSeqNum), false);
                }
                return _customerComposite;
            }
            private set
            {
                _customerComposite = value;
            }
        }

        /// <summary>
        /// Gets the CustomerComposite object of the account that this customer is a member of.
        /// </summary>
        public Zenlavo.Model.Composite.CustomerComposite ReferringMember
        {
            get
            {
                // Resolved from the customer's ReferringMember key on first use; stays null while
                // there is no customer composite.
                if (_referringMember == null && CustomerComposite != null)
                {
                    _referringMember = Zenlavo.Model.Composite.CustomerComposite.Get(Zenlavo.Model.Common.Customer.Get(CustomerComposite.ReferringMember), false);
                }
                return _referringMember;
            }
        }

        /// <summary>
        /// Gets the MemberType of the customer in this order
        /// </summary>
        public Zenlavo.Model.Flags.MemberType MemberType
        {
            get
            {
                // Standalone is the fallback whenever no customer composite can be loaded.
                MemberType ret = MemberType.Standalone;
                if (CustomerComposite != null)
                {
                    ret = CustomerComposite.MemberType;
                }
                return ret;
            }
        }

        /// <summary>Indicates that the customer on this order is different from the hidden field value.</summary>
        public bool CustomerChanged
        {
            // Change flag kept by the backing record.
            get
            {
                if (_header != null)
                {
                    return _header.CustomerChanged;
                }
                else
                {
                    return _estimate.CustomerChanged;
                }
            }
        }

        /// <summary>Returns the pre-authorization associated with this object or null if there is none.</summary>
        public Zenlavo.Model.Common.PreAuth PreAuthorization
        {
            get
            {
                //Determine what type of object this is
                Zenlavo.Model.Flags.CreditCardDocumentType doctype = Zenlavo.Model.Flags.CreditCardDocumentType.Unknown;
                // Only quotes and original invoices map to a document type; web orders, claims and
                // overages query with Unknown.
                if (IsQuote)
                {
                    doctype = Zenlavo.Model.Flags.CreditCardDocumentType.Quote;
                }
                else if (IsOrder)
                {
                    doctype = Zenlavo.Model.Flags.CreditCardDocumentType.Order;
                }
                return Zenlavo.Model.Common.PreAuth.Get(doctype, SeqNum);
            }
        }

        /// <summary>Returns true IF there is a hold system defined or if the hold system permits adding paperwork to the invoice.</summary>
        public bool HoldSystemCanAdd
        {
            get
            {
                bool ret = true;
                // Non-order types skip the hold system and return true; the hold system is built
                // once and cached until CustSeqNum changes.
                if (IsOrder || IsWebOrder)
                {
                    if (_holdSystem == null)
                    {
                        _holdSystem = new Zenlavo.BusinessLogic.OrderEntry.HoldSystem(CustSeqNum, SeqNum);
                    }
                    ret = _holdSystem.CanDoAction(HoldAction.Orders);
                }
                return ret;
            }
        }

        /// <summary>Returns true IF there is a hold system defined or if the hold system permits adding line items to the invoice.</summary>
        public bool HoldSystemCanAddLines
        {
            get
            {
                bool ret = true;
                // Same rule as HoldSystemCanAdd, for adding lines.
                if (IsOrder || IsWebOrder)
                {
                    if (_holdSystem == null)
                    {
                        _holdSystem = new Zenlavo.BusinessLogic.OrderEntry.HoldSystem(CustSeqNum, SeqNum);
                    }
                    ret = _holdSystem.CanDoAction(HoldAction.Lines);
                }
                return ret;
            }
        }

        /// <summary>Returns true IF there is a hold system defined or if the hold system permits adding PO.</summary>
        public bool HoldSystemCanAddPO
        {
            get
            {
                // Unlike the two checks above, this one applies to every type, quotes included.
                if (_holdSystem == null)
                {
                    _holdSystem = new Zenlavo.BusinessLogic.OrderEntry.HoldSystem(CustSeqNum, SeqNum);
                }
                return _holdSystem.CanDoAction(HoldAction.PurchaseOrder);
            }
        }

        /// <summary>Returns true IF there is a hold system defined or if the hold system permits running a picking ticket.</summary>
        public bool HoldSystemCanRunPickingTicket
        {
            get
            {
                // Picking ticket permission, checked for every type; LegacyProcessDeliveryTicket
                // depends on it for orders without ERRM.
                if (_holdSystem == null)
                {
                    _holdSystem = new Zenlavo.BusinessLogic.OrderEntry.HoldSystem(CustSeqNum, SeqNum);
                }
                return _holdSystem.CanDoAction(HoldAction.PickingTicket);
            }
        }

        /// <summary>Returns true IF there is a hold system defined or if the hold system permits scheduling.</summary>
        public bool HoldSystemCanSchedule
        {
            get
            {
                // Scheduling permission, checked for every type.
                if (_holdSystem == null)
                {
                    _holdSystem = new Zenlavo.BusinessLogic.OrderEntry.HoldSystem(CustSeqNum, SeqNum);
                }
                return _holdSystem.CanDoAction(HoldAction.Schedule);
            }
        }
        #endregion

        #region Other properties

        /// <summary>The total overhead cost(Lines to inventory + provider)</summary>
        public double TotalOverhead
        {
            get
            {
                // Each line adds overhead times quantity, and each provider with an AP link adds
                // its computed overhead; the sum is rounded to four places. Example: one line with
                // overhead 2.5 and quantity 10 plus a provider overhead of 7.125 gives 32.125.
                double total = 0.0;
                foreach (OrderLine line in Lines)
                {
                    total += line.Overhead * line.Qty;
                }
                foreach (Provider temp in Providers)
                {
                    if (temp.APLink != null)
                    {
                        total += Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(temp);
                    }
                }
                return MathHelper.Round(total, 4);
            }
        }

        /// <summary>The total load.</summary>
        public double TotalLoad
        {
            get
            {
                // Load times quantity over all lines, rounded to four places.
                double total = 0.0;
                foreach (OrderLine line in Lines)
                {
                    total += line.Load * line.Qty;
                }
                return MathHelper.Round(total, 4);
            }
        }

        /// <summary>The total material gross cost</summary>
        public double TotalMaterialGrossCost
        {
            get
            {
                // Every line not typed as Service counts as material: gross cost times quantity,
                // rounded to four places.
                double total = 0.0;
                foreach (OrderLine line in Lines)
                {
                    if (line.InventoryTypeFlag != InventoryType.Service)
                    {
                        total += line.Grs_Cost * line.Qty;
                    }
                }
                return MathHelper.Round(total, 4);
            }
        }

        /// <summary>The total labor gross cost</summary>
        public double TotalLaborGrossCost
        {
            get
            {
                // The complement of the material total: only Service lines count as labor, so each
                // line lands in exactly one of the two.
                double total = 0.0;
                foreach (OrderLine line in Lines)
                {
                    if (line.InventoryTypeFlag == InventoryType.Service)
                    {
                        total += line.Grs_Cost * line.Qty;
                    }
                }
                return MathHelper.Round(total, 4);
            }
        }

        /// <summary>The total freight gross cost</summary>
        public double TotalFreightCost
        {
            get
            {
                // Freight times quantity over all lines, rounded to four places.
                double total = 0.0;
                foreach (OrderLine line in Lines)
                {
                    total += line.Freight * line.Qty;
                }
                return MathHelper.Round(total, 4);
            }
        }

        /// <summary>Returns the extra misc cost</summary>
        public Double MiscExtraCost
        {
            get
            {
                // Takes the value from the first non-voided job cost record in list order only; 0
                // when all are voided or there are none.
                Double temp = 0;
                foreach (JobCost jobCost in JobCostRecords)
                {
                    if (!jobCost.Voided)
                    {
                        temp = jobCost.MiscExtraCost;
                        break;
                    }
                }

                return (MathHelper.Round(temp, 4));
            }
        }

        public bool ReferralLocked
        {
            // False when there is no referral record.
            get
            {
                return (ReferralRecord != null && ReferralRecord.Locked);
            }
            set
            {
                // Setting the lock creates an unsaved referral record bound to this invoice when
                // none exists.
                if (ReferralRecord == null)
                {
                    ReferralRecord = new ProRef();
                    ReferralRecord.Inv_Num = Inv_Num;
                }
                ReferralRecord.Locked = value;
            }
        }

        public double ReferralAmount
        {
            get 
            {
                double amount = 0.0;
                // Before job costing the amount is the referral record's; after it, the first
                // provider flagged as referral supplies it, and 0 when none is flagged.
                if (!IsJobCosted)
                {
                    if (ReferralRecord != null)
                    {
                        amount = ReferralRecord.Referral;
                    }
                }
                else
                {
                    if (Providers != null)
                    {
                        foreach (Provider provider in Providers)
                        {
                            if (provider.IsReferral)
                            {
                                amount = provider.ReferralAmount;
                                break;
                            }
                        }
                    }
                }
                return amount;
            }
            set
            {
                // Writes are ignored once the order is job costed, since the amount then comes
                // from providers.
                if (!IsJobCosted)
                {
                    if (ReferralRecord == null)
                    {
                        ReferralRecord = new ProRef();
                        ReferralRecord.Inv_Num = this.Inv_Num;
                    }
                    ReferralRecord.Referral = value;
                }
            }
        }
        #endregion

        #region More Read Only Properties
        public JobCost CurrentJobCostRecord
        {
            get
            {
                // Null unless the order is booked or job costed; then the first non-voided job
                // cost record in list order.
                Zenlavo.Model.Common.JobCost current = null;
                if (IsBookedOrJobcosted)
                {
                    foreach (Zenlavo.Model.Common.JobCost record in JobCostRecords)
                    {
                        if (!record.Voided)
                        {
                            current = record;
                            break;
                        }
                    }
                }
                return current;
            }
        }

        public double GrossProfit
        {
            get
            {
                double taxAmount = 0.0;
                // Booked or job costed orders take use tax from the current job cost record;
                // others run the totaler.
                if (IsBookedOrJobcosted)
                {
                    taxAmount = CurrentJobCostRecord.UseTax;
                }
                else
                {
                    Zenlavo.Utility.OrderTotaler calculator = new Zenlavo.Utility.OrderTotaler(this);
                    taxAmount = calculator.Total().UseTax;
                }

                double paidToProvider = 0.0;
                // Only providers with an AP link count as paid out.
                foreach (Provider prov in Providers)
                {
                    if (prov.APLink != null)
                    {
                        paidToProvider += prov.Earnings;
                    }
                }
                // Example: grand total 1000 minus material 400, labor 200, providers 50, freight
                // 10, load 5, overhead 20, misc extra 0, sales tax 80, misc tax 0, use tax 5 and
                // recycle fee 0 gives 1000 − 770 = 230.00.
                return MathHelper.Round(Grand_Inv_Total - TotalMaterialGrossCost - TotalLaborGrossCost - paidToProvider - TotalFreightCost - TotalLoad - TotalOverhead - MiscExtraCost - CC_Tax - MiscTax - taxAmount - CA_RecycleFee, 2);
            }
        }

        public double NetSale
        {
            get
            {
                // Example: grand total 1000 with sales tax 80, misc tax 0 and recycle fee 0 gives
                // 920.00.
                return MathHelper.Round(Grand_Inv_Total - CC_Tax - MiscTax - CA_RecycleFee, 2);
            }
        }

        public double GrossProfitPercent
        {
            get
            {
                double per = 0;
                // A zero net sale returns 0 instead of dividing. Example: gross profit 230 over
                // net sale 920 gives 0.25, rounded to four places.
                if (MathHelper.Round(NetSale, 2) != 0.0)
                {
                    per = MathHelper.Round(GrossProfit / NetSale, 4);
                }
                return per;
            }
        }
        #endregion

        #region AbstractCompositeModel Members
        public override string FriendlyNameOverride
        {
            // Fixed label used by the base model wherever a friendly name is shown.
            get { return "Order"; }
        }

        public override string FriendlyIdentityOverride
        {
            // The invoice number serves as the friendly identity.
            get { return Inv_Num; }
        }

        #endregion

        #region Old Order Tracking Properties
        /// <summary>The ordertype source pertains to tpe orignal source table, not order form destination</summary>
        public SourceDestinationTable OrderTrackingSourceTable { get; set; }
        /// <summary>Type of order tracking</summary>
        public OrderTrackingSourceDescription OrderTrackingSourceDescription { get; set; }
        /// <summary>The database id of the original source table</summary>
        public int OrderTrackingSourceID { get; set; }
        /// <summary>Type of order tracking</summary>
        public OrderTrackingType OrderTrackingType { get; set; }
        /// <summary>This is for which program is the source, not what source it came from (BidPro, etc.)(Port source)</summary>
        public OrderTrackingSourceDestination OrderTrackingSource { get; set; }
        /// <summary>used for web diary order tracking, needs to be decoupled from model</summary>
        public bool OrderTrackingPostOnUpdate { get; set; }
        #endregion

        #region Public Methods
        /// <summary>Returns TRUE if this record doesn't exist in the database BUT not NKEY0.</summary>
        public override bool IsInsert
        {
            get
            {
                // The negation of ExistsInDatabase and nothing more.
                if (ExistsInDatabase)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>Returns a list of Comment Remarks associated with this record.</summary>
        public List<CMNOTES> GetRemarks()
        {
            // Remarks come from the backing record.
            if (_header != null)
            {
                return _header.GetRemarks();
            }
            else
            {
                return _estimate.GetRemarks();
            }
        }

        /// <summary>Returns TRUE if the order has been billed (AgeFrom not empty).</summary>
        public bool IsBilled
        {
            get
            {
                // Without ERRM every order reads as unbilled regardless of AgeFrom.
                return ERRM && AgeFrom != null;
            }
        }

        /// <summary>Returns TRUE if the order has been booked (Del_Date not empty).</summary>
        public bool IsBooked
        {
            get
            {
                // Booked needs ERRM plus a delivery date; IsJobCosted instead uses Del_Date only
                // when ERRM is off.
                return ERRM && Del_Date != null;
            }
        }

        /// <summary>PROREFHD object</summary>
        public Zenlavo.Model.Common.PROREFHD PROREFHD { get; set; }

        /// <summary>Returns TRUE if the order has been closed (collected).</summary>
        public bool IsClosed
        {
            get
            {
                // Closed needs ERRM plus a Closed date.
                return ERRM && Closed != null;
            }
        }

        /// <summary>Returns if order is fully booked</summary>
        public bool IsBookedOrJobcosted
        {
            get
            {
                // The gate for most edits: AddOrderLine, TotalOrder, Save's deletions and line
                // saving, and the referral saves all test it.
                return IsJobCosted || IsBooked;
            }
        }

        /// <summary>
        /// Gets the status of this order
        /// </summary>
        public string BillingStatus
        {
            get
            {
                // The first matching state wins, from Closed down to Open. Example: ERRM on,
                // Del_Date set and Closed null reports Booked; ERRM off with Del_Date set on an
                // original invoice reports JobCosted.
                string ret = "";
                if (IsClosed)
                {
                    ret = "Closed";
                }
                else if (IsJobCosted)
                {
                    ret = "JobCosted";
                }
                else if (IsBooked)
                {
                    ret = "Booked";
                }
                else if (IsBilled)
                {
                    ret = "Billed";
                }
                else
                {
                    ret = "Open";
                }
                return ret;
            }
        }

        public TaxMethod TaxMethod
        {
            get
            {
                // Runs a full total on every read without writing anything back.
                Zenlavo.Utility.OrderTotaler temp = new Zenlavo.Utility.OrderTotaler(this);
                return temp.Total().OrderTaxMethod;
            }
        }

        public double UseTaxAmount
        {
            get
            {
                // Also a full total per read; GrossProfit makes the same call for unbooked orders.
                Zenlavo.Utility.OrderTotaler temp = new Zenlavo.Utility.OrderTotaler(this);
                return temp.Total().UseTax;
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                // Default friendly name from the backing record.
                if (_header != null)
                {
                    return _header.DefaultFriendlyName;
                }
                else
                {
                    return _estimate.DefaultFriendlyName;
                }
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Default friendly identity from the backing record.
                if (_header != null)
                {
                    return _header.DefaultFriendlyIdentity;
                }
                else
                {
                    return _estimate.DefaultFriendlyIdentity;
                }
            }
        }

        /// <summary>
        /// Gets the value of a field in the backing object.  This object is saved to the database when the uses
        /// calls the Save method of that object.  This method can be used to access information about the backing
        /// object of the model that is in the database when debugging applications or when completing actions needed
        /// when it is not known about the backing table of the model.
        /// </summary>
        /// <param name="propertyName">the name of the property to get the value of</param>
        /// <returns>the value of the property or defaultValue if the property does not exist in the backing object</returns>
        public override T GetBackingFieldValue<T>(string propertyName, T defaultValue)
        {
            // Reads the named field from the backing record only; lines and other children are not
            // searched.
            if (_header != null)
            {
                return _header.GetBackingFieldValue<T>(propertyName, defaultValue);
            }
            else
            {
                return _estimate.GetBackingFieldValue<T>(propertyName, defaultValue);
            }
        }

        /// <summary>
        /// Used to add orderline objects to an order.  The object is saved to the database when the
        /// MyOrder.OrderLines.Save method is called.  The OrderLine object is not meant to be created manually
        /// but instead through this method.
        /// </summary>
        public OrderLine AddOrderLine()
        {
            OrderLine temp = null;
            // Booked or job costed orders refuse new lines and the method returns null, so callers
            // must check the result.
            if (!IsBookedOrJobcosted)
            {
                if (!IsQuote)
                {
                    // The line's record type follows the model: a CustLine for header models and
                    // an EstLine for quotes.
                    temp = new OrderLine(this, new CustLine(), true, true, false);
                }
                else
                {
                    temp = new OrderLine(this, new EstLine(), true, true, false);
                }
                // Inv_Num is set now so the line matches the order before Save sets it again.
                temp.Inv_Num = Inv_Num;
                Lines.Add(temp);
            }
            return temp;
        }

        /// <summary>
        /// Used to add orderline objects to an order.  The object is saved to the database when the
        /// MyOrder.OrderLines.Save method is called.  The OrderLine object is not meant to be created manually
        /// but instead through this method.
        /// </summary>
        /// <param name="product">A product record for the line, this must be managed exturnally or from a SelectProduct() result.</param>
        /// <param name="quantity">The quantity of the line</param>
        public OrderLine AddOrderLine(Product product, Double quantity)
        {
            OrderLine temp = null;
            // Same booked check; the product and quantity go straight to the OrderLine
            // constructor.
            if (!IsBookedOrJobcosted)
            {
                temp = new OrderLine(this, product, quantity);
                temp.Inv_Num = Inv_Num;
                Lines.Add(temp);
            }
            return temp;
        }
        #endregion

        #region Legacy helper methods
        /// <summary>
        /// Generates a invoice number for an order
        /// </summary>
        /// <param name="excludeChars">exclude use of JIO when generating the invoice number</param>
        /// <returns>invoice number</returns>
        private string GenerateInvoiceNumber(bool excludeChars = true)
        {
            // The lock spans the whole procedure call, so concurrent saves in this process receive
            // numbers one at a time.
            lock (InvoiceNumberLock)
            {
                string tempInvoiceNumber = null;

                // A one-character type code is sent: E for quotes, L for claims, and a space for
                // every other type.
                string invType = " ";
                if (IsQuote)
                {
                    invType = "E";
                }
                else if (IsClaim)
                {
                    invType = "L";
                }

                // ExecuteScalar logs a failed call and gives null; an exception while the command is
                // made propagates to Save, which logs and records it and rolls back.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "GenInvNumberA";
                    command.CommandType = CommandType.StoredProcedure;
                    SqlHelper.AddWithValue(command, "@InStore", Store);
                    SqlHelper.AddWithValue(command, "@Inv_Type", invType);
                    // The flag is sent as 1 or 0.
                    SqlHelper.AddWithValue(command, "@ExcludeChars", excludeChars ? 1 : 0);
                    tempInvoiceNumber = SqlHelper.ExecuteScalar<String>(command, null);
                }
                return tempInvoiceNumber;
            }
        }
        #endregion
        #region Legacy functions
        /// <summary>
        /// Highest line number across stored and in-memory lines, so unsaved lines are counted too.
        /// </summary>
        public short GetMaxOrderLineNumber()
        {
            short LineNumber = 0;

            // Quotes read the estimate line table, everything else the order line table.
            string tableToQuery = CustLine.TABLE;
            if (IsQuote)
            {
                tableToQuery = EstLine.TABLE;
            }

            using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT MAX([Line_Num]) FROM [dbo].[" + tableToQuery + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
                command.Parameters.AddWithValue("@InvNum", Inv_Num);
                // 0 is the fallback given to ExecuteScalar, so an invoice with no stored lines
                // starts from 0.
                LineNumber = SqlHelper.ExecuteScalar<short>(command, 0);
            }

            // Example: a stored maximum of 5 and an unsaved line numbered 7 gives 7.
            foreach (OrderLine temp in Lines)
            {
                if (temp.Line_Num > LineNumber)
                {
                    LineNumber = temp.Line_Num;
                }
            }                

            return LineNumber;
        }
        public short GetNextOrderLineNumber()
        {
            // Adds one to the maximum, so 7 gives 8. The int sum is cast to short, so in an
            // unchecked context 32767 would wrap to -32768.
            return (short)(GetMaxOrderLineNumber() + 1);
        }
        public OrderLine GetLine(int inLineNum)
        {
            // First line whose Line_Num matches, or null.
            OrderLine returnLine = null;
            foreach (OrderLine line in Lines)
            {
                if (line.Line_Num == inLineNum)
                {
                    returnLine = line;
                    break;
                }
            }
            return returnLine;
        }
        public OrderLine GetLineBySeqNum(int inLineSeqNum)
        {
            // First line with the given SeqNum, or null.
            OrderLine returnLine = null;

            foreach (OrderLine line in Lines)
            {
                if (line.SeqNum == inLineSeqNum)
                {
                    returnLine = line;
                    break;
                }
            }
            return returnLine;
        }

        public void TotalOrder()
        {
            // Totals are computed even for booked orders; the state decides which fields get
            // written.
            Zenlavo.Utility.OrderTotaler calculator = new Zenlavo.Utility.OrderTotaler(this);
            Zenlavo.Utility.TotalInfo total = calculator.Total();

            // Unbooked: every total is written from the totaler, then referrals are recalculated.
            if (!IsBookedOrJobcosted)
            {
                this.Mat_Only = total.MatTotal;
                this.Labor = total.LaborTotal;
                this.MiscCharge = total.MiscCharge;
                this.CC_Tax = total.SalesTax;
                this.MiscTax = total.MiscTax;
                this.Inv_Total = total.InvTotal;
                this.Grand_Inv_Total = total.GrandInvTotal;
                // Payments and AR deductions together make Tot_Pay. Example: 300 paid plus 20
                // deducted gives 320.
                this.Tot_Pay = total.PaymentTotal + total.ARDeductionTotal;
                this.Disc_Amt = total.DiscountTotal;
                this.FC_Current = total.FinanceChargeTotal;
                this.Balance = total.Balance;
                this.DispMatOnly = total.DispMat;
                this.DispLabor = total.DispLabor;
                this.DispMiscCharge = total.DispMiscCharge;
                this.ApplyCARecycleFee = total.CAApplyRecycleFee;
                this.CA_RecycleFee = total.CARecycleFee;
                this.SqYdCarpet = total.CASqYards;
                this.Date_Paid = total.Date_Paid;

                // Referral totals are recalculated only while not job costed and with referrals
                // enabled; a missing record is created first.
                if (!IsJobCosted && DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
                {
                    if (ReferralRecord == null)
                    {
                        ReferralRecord = new ProRef();
                    }
                    ReferralRecord.Inv_Num = Inv_Num;
                    Zenlavo.BusinessLogic.OrderEntry.ReferralTotaler refCalc = new Zenlavo.BusinessLogic.OrderEntry.ReferralTotaler(this);
                    // Goes through the ReferralAmount setter, which writes into ReferralRecord.
                    ReferralAmount = refCalc.TotalReferrals();

                    if (PROREFHD != null)
                    {
                        // The referral header's total is kept in step when that header exists.
                        PROREFHD.ReferralTotal = ReferralAmount;
                    }
                }
            }
            else
            {
                // Booked or job costed: stored amounts stay, and only payments, discount, finance
                // charge, balance and paid date change.
                this.Tot_Pay = total.PaymentTotal + total.ARDeductionTotal;
                this.Disc_Amt = total.DiscountTotal;
                this.FC_Current = total.FinanceChargeTotal;
                // The balance is rebuilt from the stored grand total. Example: 1000 − 300 paid −
                // 20 discount − 30 deductions + 5 finance charge = 655.00.
                this.Balance = MathHelper.Round((Grand_Inv_Total - total.PaymentTotal - total.DiscountTotal - total.ARDeductionTotal + total.FinanceChargeTotal), 2);
                this.Date_Paid = total.Date_Paid;
            }
        }

        /// <summary>
        /// Pushes header values to related rows after the header saves, so it is called only when
        /// _header is set. Each group starts only if no error is recorded yet, but inside a group
        /// every row is saved even after one of them fails.
        /// </summary>
        private void PropagateOrderInformation(Zenlavo.Model.OperationResponseList responseList)
        {
            if (!responseList.IsError)
            {
                foreach (Zenlavo.Model.Common.Header temp in Overages)
                {
                    // Overages point to the parent through Control_Num and inherit store,
                    // scheduling, sales, classification and lot fields.
                    temp.Control_Num = this._header.Inv_Num;
                    temp.Store = this._header.Store;
                    temp.JobNumber = this._header.JobNumber;
                    temp.Prom_Date = this._header.Prom_Date;
                    temp.MeasureDate = this._header.MeasureDate;
                    temp.Salesman1 = this._header.Salesman1;
                    temp.Salesman2 = this._header.Salesman2;
                    temp.Job_Type = this._header.Job_Type;
                    temp.PriceLevel = this._header.PriceLevel;
                    temp.AdSource = this._header.AdSource;
                    temp.OrderType = this._header.OrderType;
                    temp.ContractType = this._header.ContractType;
                    temp.ServiceType = this._header.ServiceType;
                    temp.Phase = this._header.Phase;
                    temp.Tract = this._header.Tract;
                    temp.Block = this._header.Block;
                    temp.Lot = this._header.Lot;
                    temp.Model = this._header.Model;
                    temp.Unit = this._header.Unit;
                    temp.InstallStore = this._header.InstallStore;
                    responseList.AddResults(temp.Save(true));
                }
            }

            if (!responseList.IsError)
            {
                foreach (Zenlavo.Model.Common.Header temp in ChangeOrders)
                {
                    // Change orders take the parent's invoice number, point to it through
                    // Control_Num, and inherit the overage fields plus the customer and job
                    // addresses.
                    temp.Inv_Num = this._header.Inv_Num;
                    temp.Control_Num = this._header.Control_Num;
                    temp.Control_Num = this._header.Inv_Num;
                    temp.Store = this._header.Store;
                    temp.JobNumber = this._header.JobNumber;
                    temp.Prom_Date = this._header.Prom_Date;
                    temp.MeasureDate = this._header.MeasureDate;
                    temp.Salesman1 = this._header.Salesman1;
                    temp.Salesman2 = this._header.Salesman2;
                    temp.Job_Type = this._header.Job_Type;
                    temp.PriceLevel = this._header.PriceLevel;
                    temp.AdSource = this._header.AdSource;
                    temp.OrderType = this._header.OrderType;
                    temp.ContractType = this._header.ContractType;
                    temp.ServiceType = this._header.ServiceType;
                    temp.Phase = this._header.Phase;
                    temp.Tract = this._header.Tract;
                    temp.Block = this._header.Block;
                    temp.Lot = this._header.Lot;
                    temp.Model = this._header.Model;
                    temp.Unit = this._header.Unit;
                    temp.InstallStore = this._header.InstallStore;
                    temp.Cust_Name = this._header.Cust_Name;
                    temp.Cust_Addr1 = this._header.Cust_Addr1;
                    temp.Cust_Addr2 = this._header.Cust_Addr2;
                    temp.Cust_City = this._header.Cust_City;
                    temp.Cust_State = this._header.Cust_State;
                    temp.Cust_Zip = this._header.Cust_Zip;
                    temp.Cust_County = this._header.Cust_County;
                    temp.Telephone1 = this._header.Telephone1;
                    temp.Telephone2 = this._header.Telephone2;
                    temp.Job_Name = this._header.Job_Name;
                    temp.JobAddr1 = this._header.JobAddr1;
                    temp.JobAddr2 = this._header.JobAddr2;
                    temp.Job_City = this._header.Job_City;
                    temp.Job_State = this._header.Job_State;
                    temp.Job_Zip = this._header.Job_Zip;
                    temp.Job_County = this._header.Job_County;
                    responseList.AddResults(temp.Save(true));
                }
            }
            if (!responseList.IsError)
            {
                foreach (Zenlavo.Model.Common.Header temp in Claims)
                {
                    // Claims only get their Control_Num pointed at this invoice.
                    temp.Control_Num = this._header.Inv_Num;
                    temp.Control_Num = this._header.Inv_Num;
                    responseList.AddResults(temp.Save(true));
                }
            }

            if (!responseList.IsError)
            {
                foreach (OrderReceipt temp in Receipts)
                {
                    // Receipts only take the customer name.
                    temp.Cust_Name = this._header.Cust_Name;
                    responseList.AddResults(temp.Save(true));
                }
            }
        }
        private void MarkAsExported(string exportedInvNum)
        {
            // Does nothing for order-side models.
            if (IsQuote)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The same date goes to the database and to the in-memory Del_Date, so both
                    // match.
                    Date currentDate = Date.Now;
                    SqlHelper.AddWithValue(command, "@Date", currentDate);
                    SqlHelper.AddWithValue(command, "@InvNum", Inv_Num);
                    SqlHelper.AddWithValue(command, "@ExortedInvNum", exportedInvNum);

                    // Step one stamps this quote's delivery date.
                    command.CommandText = "UPDATE [dbo].[Estimate] SET [Del_Date]=@Date WHERE [Inv_Num]=@InvNum";
                    SqlHelper.ExecuteUpdate(command);

                    // Step two marks every estimate sharing this quote's OrigQuoteNum as exported,
                    // this quote included.
                    command.CommandText = "UPDATE [dbo].[Estimate] SET [Exported]=1 WHERE [Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Estimate] WHERE [OrigQuoteNum] IN (SELECT [OrigQuoteNum] FROM [dbo].[Estimate] WHERE [Inv_Num]=@InvNum))";
                    SqlHelper.ExecuteUpdate(command);

                    // Step three records the quote number on the new order's header.
                    command.CommandText = "UPDATE [dbo].[Header] SET [OrigQuoteNum]=@InvNum WHERE [Inv_Num]=@ExortedInvNum";
                    SqlHelper.ExecuteUpdate(command);

                    // Updates memory to match what was just written.
                    Exported = true;
                    Del_Date = currentDate;
                }
            }
        }
        #endregion

        #region AbstractCompositeModel Members
        /// <summary>Returns an IDataValidator instance that can validate this object.</summary>
        /// <returns>an IDataValidator instance that can validate this object</returns>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            // One composite validator covers the order, its backing record, each commission and
            // each line.
            OrderValidator validator = new OrderValidator(this);
            if (_estimate != null)
            {
                validator.AddValidator(_estimate.GetDataValidator());
            }
            else if(_header != null)
            {
                validator.AddValidator(_header.GetDataValidator());
            }
            foreach (Zenlavo.Model.Common.JCXTComm temp in AdditionalCommissions)
            {
                validator.AddValidator(temp.GetDataValidator());
            }
            foreach (OrderLine temp in Lines)
            {
                validator.AddValidator(temp.GetDataValidator());
            }
            return validator;
        }

        /// <summary>Saves the object to the database and returns the result of the save operation.</summary>
        /// <param name="skipValidation">set this to true if you are sure the object does not need validation because of performance reasons</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Update versus insert is decided once here and passed on to validation.
            ModelOperation operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList responseList = new OperationResponseList(operation, skipValidation, this);
            bool itemsToCheck = false;
            bool isInsert = false;

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Every step below shares this transaction, which is committed or rolled back in
                // finally.
                DbLogon.BeginTransation(command);
                try
                {
                    // Insert path: identity and defaults are filled in before anything is
                    // validated or saved.
                    if (!ExistsInDatabase)
                    {
                        isInsert = true;
                        // Under the computer-generated setting every insert gets a new number;
                        // otherwise only a blank Inv_Num is replaced and a typed number is kept.
                        if (DbLogon.SystemConfiguration.OrderEntry.ComputerGeneratedInvoiceQuoteNumbersOnly)
                        {
                            //Generate the invoice number for the object
                            Inv_Num = GenerateInvoiceNumber();
                        }
                        else if(String.IsNullOrWhiteSpace(Inv_Num))
                        {
                            //Generate the invoice number for the object
                            Inv_Num = GenerateInvoiceNumber();
                        }
                        // A new record is its own control number and has no previous or next
                        // header links.
                        Control_Num = Inv_Num;
                        PrevHead = 0;
                        NextHead = 0;

                        // With both salesmen set and no split, the customer's split is copied; a
                        // null name counts as set here, because only empty strings are excluded.
                        if (Salesman1 != "" && Salesman2 != "" && CommSplitPerc == 0.0)
                        {
                            if (CustomerComposite != null)
                            {
                                CommSplitPerc = CustomerComposite.CommSplitPerc;
                            }
                        }

                        // A split still at 0 becomes 1.
                        if (CommSplitPerc == 0.0)
                        {
                            CommSplitPerc = 1;
                        }
                        if (Inv_Date == null)
                        {
                            Inv_Date = Date.Now;
                        }
                        // An unset install store falls back to the selling store.
                        if (InstallStore == 0)
                        {
                            InstallStore = Store;
                        }
                        // A new quote is its own original quote number, which MarkAsExported later
                        // uses to group sibling quotes.
                        if (IsQuote)
                        {
                            OrigQuoteNum = Inv_Num;
                        }
                        DateEntered = Date.Now;

                        // Example: a configured margin of 15 becomes 0.15.
                        if (OverHeadMarginPercent == 0.0)
                        {
                            OverHeadMarginPercent = (double)DbLogon.SystemConfiguration.OrderEntry.StandardOverheadMargin * 0.01;
                        }
                        // The overhead base is reset to the configured setup on every insert.
                        OverHeadMarginBaseFlag = DbLogon.SystemConfiguration.OrderEntry.OverheadSetup;

                        itemsToCheck = true;

                        // The lock flags are only ever turned on here, never off.
                        if (DbLogon.SystemConfiguration.OrderEntry.LockSalesRep)
                        {
                            SalesRepLocked = true;
                        }
                        if (DbLogon.SystemConfiguration.OrderEntry.LockTaxStatus)
                        {
                            TaxStatusLocked = true;
                        }
                    }
                    // Runs on every save: with the setting off, the install store always follows
                    // the store.
                    if (!DbLogon.SystemConfiguration.OrderEntry.AlwaysShowInstallStore)
                    {
                        InstallStore = Store;
                    }

                    // Lines take the final invoice number before deletions, validation and totals.
                    foreach (OrderLine line in Lines)
                    {
                        line.Inv_Num = Inv_Num;
                    }

                    // Booked or job costed orders skip overhead defaults, ship-to locking,
                    // deletions and line saving.
                    if (!IsBookedOrJobcosted)
                    {
                        if (OverHeadMarginBaseFlag == OverheadMarginBase.UnKnown)
                        {
                            OverHeadMarginBaseFlag = DbLogon.SystemConfiguration.OrderEntry.OverheadSetup;
                        }
                        LockSoldTo sold = DbLogon.SystemConfiguration.OrderEntry.LockSoldTo;
                        // ExistsInDatabase is still false on an insert here, so new orders follow
                        // the initial-save rule and existing ones lock only under AfterEverySave.
                        if (!ExistsInDatabase)
                        {
                            if (sold == LockSoldTo.AfterInitialSave || sold == LockSoldTo.AfterEverySave)
                            {
                                ShipToLocked = true;
                            }
                            else
                            {
                                ShipToLocked = false;
                            }
                        }
                        else if (sold == LockSoldTo.AfterEverySave)
                        {
                            ShipToLocked = true;
                        }
                    }
                    
                    // A locked ship-to on an existing record discards customer edits by reverting
                    // each field to its stored value before the save.
                    if (ExistsInDatabase && ShipToLocked)
                    {
                        if (_header != null)
                        {
                            // A voided header keeps its edited name; an estimate always reverts
                            // it.
                            if (!_header.Voided)
                            {
                                _header.RevertValue("Cust_Name");
                            }
                            _header.RevertValue("Cust_Addr1");
                            _header.RevertValue("Cust_Addr2");
                            _header.RevertValue("Cust_City");
                            _header.RevertValue("Cust_State");
                            _header.RevertValue("Cust_Zip");
                            _header.RevertValue("Cust_County");
                            _header.RevertValue("CustSeqNum");
                        }
                        else
                        {
                            _estimate.RevertValue("Cust_Name");
                            _estimate.RevertValue("Cust_Addr1");
                            _estimate.RevertValue("Cust_Addr2");
                            _estimate.RevertValue("Cust_City");
                            _estimate.RevertValue("Cust_State");
                            _estimate.RevertValue("Cust_Zip");
                            _estimate.RevertValue("Cust_County");
                            _estimate.RevertValue("CustSeqNum");
                        }
                    }

                    // Deletion runs in phases: flagged items are collected, removed from memory,
                    // then their rows are deleted, children first.
                    if (!IsBookedOrJobcosted)
                    {
                        List<OrderLine> linesToDelete = new List<OrderLine>();
                        List<WorkOrderLine> workOrderLinesToDelete = new List<WorkOrderLine>();
                        List<Zenlavo.Model.Common.JCXTComm> addCommToDelete = new List<Zenlavo.Model.Common.JCXTComm>();

                        foreach (OrderLine line in Lines)
                        {
                            // Deleting a line takes all of its work order lines; surviving lines
                            // contribute only their own flagged work order lines.
                            if (line.DeleteLine)
                            {
                                linesToDelete.Add(line);
                                foreach (WorkOrderLine workOrderLine in line.WorkOrderLines)
                                {
                                    workOrderLinesToDelete.Add(workOrderLine);
                                }
                            }
                            else
                            {
                                foreach (WorkOrderLine workOrderLine in line.WorkOrderLines)
                                {
                                    if (workOrderLine.DeleteLine)
                                    {
                                        workOrderLinesToDelete.Add(workOrderLine);
                                    }
                                }
                            }
                        }

                        foreach (JCXTComm addCommRecord in AdditionalCommissions)
                        {
                            if(addCommRecord.DeleteFlag)
                            {
                                addCommToDelete.Add(addCommRecord);
                            }
                        }

                        if (!responseList.IsError)
                        {
                            // Removing items from memory before validation keeps them out of
                            // validation, totals and the line saves.
                            foreach (OrderLine line in linesToDelete)
                            {
                                Lines.Remove(line);
                            }
                            // Each work order line is removed from the first line whose list
                            // contains it.
                            foreach (WorkOrderLine workOrderLine in workOrderLinesToDelete)
                            {
                                foreach (OrderLine line in Lines)
                                {
                                    if (line.WorkOrderLines.Remove(workOrderLine))
                                    {
                                        break;
                                    }
                                }
                            }
                            foreach (Zenlavo.Model.Common.JCXTComm comm in addCommToDelete)
                            {
                                AdditionalCommissions.Remove(comm);
                            }
                        }

                        // Work order lines are deleted before their lines; only rows that exist
                        // are deleted, and the loop stops at the first error.
                        foreach (WorkOrderLine workOrderLine in workOrderLinesToDelete)
                        {
                            if (workOrderLine.ExistsInDatabase)
                            {
                                responseList.AddResults(workOrderLine.Delete(skipValidation));
                            }
                            if (responseList.IsError)
                            {
                                break;
                            }
                        }

                        // Lines, then commissions, are deleted only while no error is recorded.
                        if (!responseList.IsError)
                        {
                            foreach (OrderLine line in linesToDelete)
                            {
                                if (line.ExistsInDatabase)
                                {
                                    responseList.AddResults(line.Delete(skipValidation));
                                }
                                if (responseList.IsError)
                                {
                                    break;
                                }
                            }
                        }
                        if (!responseList.IsError)
                        {
                            // Commissions are deleted without an ExistsInDatabase check.
                            foreach (Zenlavo.Model.Common.JCXTComm comm in addCommToDelete)
                            {
                                responseList.AddResults(comm.Delete(skipValidation));
                                if (responseList.IsError)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Reference info is checked again after deletions so it covers the final line
                    // set.
                    LineProductInfo.CheckProductReferenceInfo(Zenlavo.Model.Interfaces.IProductReferenceHelper.GetProductReferences(Lines));

                    // Make sure the lines either contain all the information needed or
                    // the information is set correctly.
                    foreach (OrderLine line in Lines)
                    {
                        if (line.PriceListSeqNum == 0)
                        {
                            LineReference.SetReferenceInfo(line);
                        }
                    }

                    // Validation runs after defaults and deletions, so it sees the order as it
                    // will be stored.
                    if (!skipValidation)
                    {
                        Zenlavo.Model.Validation.IDataValidator validator = GetDataValidator();
                        responseList.Validation = validator.Validate(operation);
                    }
                    // A validation error skips every save below, and the finally block rolls back.
                    if (!responseList.IsError)
                    {
                        // TotalOrder runs in both branches; it decides on its own which fields a
                        // booked order may change.
                        if (!IsBookedOrJobcosted)
                        {
                            TotalOrder();
                        }
                        else
                        {
                            TotalOrder();
                        }

                        // Saved the parent record
                        if (_header != null)
                        {
                            // The backing record saves first so its SeqNum and invoice number
                            // exist for children and tracking.
                            responseList.AddResults(_header.Save(true));

                            // Save the child Corresponding Overage's parent information
                            if (!responseList.IsError)
                            {
                                // Child headers and receipts receive the parent values only after
                                // the header saved cleanly.
                                PropagateOrderInformation(responseList);
                            }

                            // Save the order tracking record.
                            if (!responseList.IsError && isInsert)
                            {
                                // On insert an existing tracking row for the new header is looked
                                // up and filled in; when none is found, nothing is created here.
                                Zenlavo.Model.Common.OrderTracking record = Zenlavo.Model.Common.OrderTracking.Get(Zenlavo.Model.Flags.SourceDestinationTable.Header, SeqNum);
                                if (record != null)
                                {
                                    record.TypeFlag = OrderTrackingType;
                                    record.SourceTable = (byte)OrderTrackingSourceTable;
                                    record.SourceID = OrderTrackingSourceID;
                                    // An Unknown description becomes the add-new-order value, and
                                    // an Unknown source is written as the fixed value 2.
                                    if (OrderTrackingSourceDescription == OrderTrackingSourceDescription.Unknown)
                                    {
                                        record.SourceDescriptionFlag = OrderTrackingSourceDescription.AddNewOrder;
                                    }
                                    else
                                    {
                                        record.SourceDescriptionFlag = OrderTrackingSourceDescription;
                                    }
                                    if (OrderTrackingSource == OrderTrackingSourceDestination.Unknown)
                                    {
                                        record.Source = 2;
                                    }
                                    else
                                    {
                                        record.Source = (byte)OrderTrackingSource;
                                    }
                                    record.DestinationTable = (byte)SourceDestinationTable.Header;
                                    record.DestinationID = SeqNum;
                                    record.DestinationDescription = "ZENLAVO ORDER";
                                    responseList.AddResults(record.Save(true));
                                }
                            }
                        }
                        else
                        {
                            // Quotes save the estimate and fill a quote tracking row the same way,
                            // except that a known description is left as found.
                            responseList.AddResults(_estimate.Save(true));

                            // Save the order tracking record.
                            if (!responseList.IsError && isInsert)
                            {
                                Zenlavo.Model.Common.OrderTracking record = Zenlavo.Model.Common.OrderTracking.Get(Zenlavo.Model.Flags.SourceDestinationTable.Quote, SeqNum);
                                if (record != null)
                                {
                                    record.TypeFlag = OrderTrackingType;
                                    record.SourceTable = (byte)OrderTrackingSourceTable;
                                    record.SourceID = OrderTrackingSourceID;
                                    if (OrderTrackingSourceDescription == OrderTrackingSourceDescription.Unknown)
                                    {
                                        record.SourceDescriptionFlag = OrderTrackingSourceDescription.AddNewQuote;
                                    }
                                    if (OrderTrackingSource == OrderTrackingSourceDestination.Unknown)
                                    {
                                        record.Source = 2;
                                    }
                                    record.DestinationTable = (byte)SourceDestinationTable.Quote;
                                    record.DestinationID = SeqNum;
                                    record.DestinationDescription = "ZENLAVO QUOTE";
                                    responseList.AddResults(record.Save(true));
                                }
                            }
                        }

                        //Save the lines and work order lines
                        if (!responseList.IsError && !IsBookedOrJobcosted)
                        {
                            // Lines are saved only for unbooked orders, and each takes the invoice
                            // number again.
                            foreach (OrderLine line in Lines)
                            {
                                line.Inv_Num = Inv_Num;
                                // A roll line with no width is given 12.0 before it is saved.
                                if (line.InventoryTypeFlag == InventoryType.Roll && line.Width == 0.0)
                                {
                                    line.Width = 12.0;
                                }
                                // Work order lines are balanced against their line before the line
                                // saves them.
                                line.BalanceWorkOrderLines();
                                responseList.AddResults(line.Save(true));
                            }
                            // On insert, with automatic extra commissions on, the customer's
                            // defaults are added for quotes, orders and web orders, skipping any
                            // that match an existing commission.
                            if (isInsert && DbLogon.SystemConfiguration.CommonSettings.AutomaticExtraCommissions)
                            {
                                if (IsQuote || IsOrder || IsWebOrder)
                                {
                                    foreach (Zenlavo.Model.Common.JCXTComm newComm in Zenlavo.Model.Common.JCXTComm.ImportCustomerExtraCommissions(this))
                                    {
                                        bool isNew = true;
                                        foreach (Zenlavo.Model.Common.JCXTComm existingComm in AdditionalCommissions)
                                        {
                                            if (Zenlavo.Model.Common.JCXTComm.AreTheSameForNewOrder(newComm, existingComm))
                                            {
                                                isNew = false;
                                                break;
                                            }
                                        }
                                        if (isNew)
                                        {
                                            AdditionalCommissions.Add(newComm);
                                        }
                                    }                                
                                }
                            }
                            // Every commission is retargeted to this model's type and SeqNum
                            // before saving, so commissions copied from a quote attach to the new
                            // order.
                            foreach (Zenlavo.Model.Common.JCXTComm comm in AdditionalCommissions)
                            {
                                comm.OrderTypeFlag = IsQuote ? AddCommOrderType.Quote : AddCommOrderType.Order;
                                comm.HeadSeqNum = SeqNum;
                                responseList.AddResults(comm.Save(true));
                            }
                        }

                        // Save the Comments Buffers
                        if (!responseList.IsError)
                        {
                            // Each note saves only when its buffer exists.
                            if (InternalNote != null)
                            {
                                responseList.AddResults(InternalNote.Save(true));
                            }
                            if (CustomNote != null)
                            {
                                responseList.AddResults(CustomNote.Save(true));
                            }
                            if (WorkOrderNote != null)
                            {
                                responseList.AddResults(WorkOrderNote.Save(true));
                            }
                            // Picking ticket notes are not saved for quotes or claims, even though
                            // Init creates one for quotes.
                            if (PickingTicketNote != null && !IsQuote && !IsClaim)
                            {
                                responseList.AddResults(PickingTicketNote.Save(true));
                            }
                        }

                        // Save the ProRef record
                        if (!responseList.IsError && !IsBookedOrJobcosted && DbLogon.SystemConfiguration.CommonSettings.UseReferrals && ReferralRecord != null)
                        {
                            // The referral record is bound to the final invoice number and saved
                            // with validation.
                            ReferralRecord.Inv_Num = Inv_Num;
                            responseList.AddResults(ReferralRecord.Save(false));
                        }

                        if (!responseList.IsError && !IsBookedOrJobcosted && PROREFHD != null && DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
                        {
                            // The referral header is kept only for branch members with at least
                            // one line under the tracing setting; otherwise it is deleted.
                            if (DbLogon.SystemConfiguration.OrderEntry.PSReferralTracing && MemberType == Zenlavo.Model.Flags.MemberType.Branch && Lines.Count > 0)
                            {
                                PROREFHD.Inv_Num = Inv_Num;
                                PROREFHD.ReferFeeMethod = "";
                                responseList.AddResults(PROREFHD.Save(false));
                            }
                            else
                            {
                                PROREFHD.Delete(false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and added as an error, which makes finally roll
                    // back.
                    LOG.Error(ex);
                    responseList.AddResult("Save", ex);
                }
                finally
                {
                    // Commit happens only if no step recorded an error.
                    if (!responseList.IsError)
                    {
                        DbLogon.Commit(command);
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                    }
                }
            }
            // A successful save reloads the backing record and children so database-filled values
            // are visible.
            if (!responseList.IsError)
            {
                Refresh();
            }
            return responseList;
        }

        /// <summary>Deletes the object to the database and returns the result of the delete operation.</summary>
        /// <param name="skipValidation">set this to true if you are sure the object does not need validation because of performance reasons</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Deletes the record with its overages, change orders, commissions and lines in one
            // transaction; claims, receipts, notes and referral rows are not deleted by this
            // method.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                try
                {
                    DbLogon.BeginTransation(command);

                    // Validation does not stop the deletes; its errors still make the finally
                    // block roll back.
                    if (!skipValidation)
                    {
                        Zenlavo.Model.Validation.IDataValidator validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (_header != null)
                    {
                        // Overages and change orders are deleted before their parent header.
                        foreach (Header over in Overages)
                        {
                            responseList.AddResults(over.Delete(true));
                        }
                        foreach (Header chg in ChangeOrders)
                        {
                            responseList.AddResults(chg.Delete(true));
                        }
                        responseList.AddResults(_header.Delete(true));
                    }
                    else
                    {
                        responseList.AddResults(_estimate.Delete(true));
                    }

                    // Commissions and lines are deleted for quotes and orders alike, and every
                    // delete is attempted even after an earlier one failed.
                    foreach (JCXTComm addComm in AdditionalCommissions)
                    {
                        responseList.AddResults(addComm.Delete(true));
                    }

                    foreach (OrderLine temp in Lines)
                    {
                        responseList.AddResults(temp.Delete(true));
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    responseList.AddResult("Delete", ex);
                }
                finally
                {
                    // All or nothing: any recorded error rolls back every delete.
                    if (!responseList.IsError)
                    {
                        DbLogon.Commit(command);
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                    }
                }
            }
            return responseList;
        }

        /// <summary>Refreshes the models data from the database and returns true if the object was refreshed.</summary>
        /// <returns>true if the object was refreshed</returns>
        public override bool Refresh()
        {
            // Starts true and ANDs in each result; the compound &= still calls every Refresh after
            // a failure, so all children are refreshed. Claims, providers and attachments are not
            // refreshed.
            bool ret = true;

            if (_header != null)
            {
                ret &= _header.Refresh();
                foreach (Header temp in Overages)
                {
                    ret &= temp.Refresh();
                }
                foreach (Header temp in ChangeOrders)
                {
                    ret &= temp.Refresh();
                }
            }
            else
            {
                ret &= _estimate.Refresh();
            }

            foreach (Zenlavo.Model.Common.JCXTComm temp in AdditionalCommissions)
            {
                ret &= temp.Refresh();
            }

            foreach (OrderLine temp in Lines)
            {
                ret &= temp.Refresh();
            }
            
            foreach (OrderReceipt temp in Receipts)
            {
                ret &= temp.Refresh();
            }

            foreach (JobCost temp in JobCostRecords)
            {
                ret &= temp.Refresh();
            }

            if (InternalNote != null)
            {
                ret &= InternalNote.Refresh();
            }
            if (CustomNote != null)
            {
                ret &= CustomNote.Refresh();
            }
            if (WorkOrderNote != null)
            {
                ret &= WorkOrderNote.Refresh();
            }
            if (PickingTicketNote != null)
            {
                ret &= PickingTicketNote.Refresh();
            }

            return ret;
        }

        /// <summary>
        /// Totals the current order and returns the information.
        /// </summary>
        public Zenlavo.Utility.TotalInfo GetCurrentTotal()
        {
            // Returns fresh totals without writing them into the order, unlike TotalOrder.
            Zenlavo.Utility.OrderTotaler calculator = new Zenlavo.Utility.OrderTotaler(this);
            return calculator.Total();
        }

        /// <summary>
        /// Gets the Inv_Num field
        /// </summary>
        /// <returns>the Inv_Num</returns>
        public override string ToString()
        {
            // Returns the invoice number as it stands.
            return Inv_Num;
        }

        /// <summary>
        /// Returns true if the object is equal to this object.
        /// </summary>
        /// <param name="obj">an object to test for equality</param>
        /// <returns>true if the object is the same order as this order</returns>
        public override bool Equals(object obj)
        {
            // Identity is SeqNum alone: two unsaved orders with the same SeqNum compare equal, and
            // so do a quote and an order whose records share a number.
            if (obj != null && obj is Order)
            {
                return ((Order)obj).SeqNum == this.SeqNum;
            }
            return false;
        }

        /// <summary>
        /// Obtains a unique hash for the object
        /// </summary>
        /// <returns>a unique hash for the object</returns>
        public override int GetHashCode()
        {
            // The hash matches Equals by using SeqNum; changing SeqNum while the order is in a
            // hash set or dictionary makes it unreachable there.
            return SeqNum.GetHashCode();
        }
        #endregion

        #region Public Static Methods
        /// <summary>Returns a new Order composite class from the specified number.</summary>
        /// <param name="which">the database storage of the order to retrieve</param>
        /// <param name="invoiceNumber">the database invoice number storage of the order to retrieve</param>
        /// <param name="loadComments">TRUE to load the comments for this model</param>
        /// <param name="loadAttachments">true to load attachments for this model</param>
        /// <returns>The created model, null is returned if the number does not specify a valid order</returns>
        public static Order Get(OrderTypeFlag which, String invoiceNumber, bool loadComments = true, bool loadAttachments = true)
        {
            // Returns null for a missing record, for any exception, and for flags the branches do
            // not list.
            Order order = null;
            try
            {
                if (which == OrderTypeFlag.Quote)
                {
                    Estimate forOrder = Estimate.Get(invoiceNumber);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Order ||
                         which == OrderTypeFlag.WebOrder ||
                         which == OrderTypeFlag.OrderWebOrder)
                {
                    // Order, web order and the combined flag all look the number up as an original
                    // invoice.
                    Header forOrder = Header.Get(invoiceNumber, InvoiceType.OriginalInvoice);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Claim)
                {
                    // Claims look up their own invoice type.
                    Header forOrder = Header.Get(invoiceNumber, InvoiceType.Claim);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Overage)
                {
                    // Overages look up their own invoice type.
                    Header forOrder = Header.Get(invoiceNumber, InvoiceType.Overage);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
            }
            catch (Exception)
            {
                order = null;
            }
            return order;
        }

        /// <summary>Returns a new Order composite class from the specified number.</summary>
        /// <param name="which">the database storage of the order to retrieve</param>
        /// <param name="seqnum">the database sequence number storage of the order to retrieve/param>
        /// <param name="loadComments">TRUE to load the comments for this model/param>
        /// <param name="loadAttachments">true to load attachments for this model</param>
        /// <returns>The created model, null is returned if the number does not specify a valid order</returns>
        public static Order Get(OrderTypeFlag which, int seqnum, bool loadComments = true, bool loadAttachments = true)
        {
            // Same shape as the number overload, but here the flag only chooses Estimate or
            // Header.
            Order order = null;
            try
            {
                if (which == OrderTypeFlag.Quote)
                {
                    Estimate forOrder = Estimate.Get(seqnum);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Order ||
                         which == OrderTypeFlag.WebOrder ||
                         which == OrderTypeFlag.OrderWebOrder)
                {
                    // Header flags fetch the row by SeqNum alone, with no invoice-type filter, so
                    // the result may be any header type.
                    Header forOrder = Header.Get(seqnum);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Claim)
                {
                    Header forOrder = Header.Get(seqnum);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
                else if (which == OrderTypeFlag.Overage)
                {
                    Header forOrder = Header.Get(seqnum);
                    if (forOrder != null)
                    {
                        order = new Order(forOrder, loadComments, loadAttachments);
                    }
                }
            }
            catch (Exception)
            {
                order = null;
            }
            return order;
        }

        /// <summary>
        /// Determines if the inv number is for a claim.
        /// </summary>
        /// <param name="number">invoice number for the order to check for</param>
        /// <returns>TRUE mean the inv num refers to an claim</returns>
        public static bool IsAClaim(String number) 
        {
            // True when at least one header row has the number and the claim type string.
            bool isClaim = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.Claim) + "'";
                SqlHelper.AddWithValue(command, "@Inv_Num", number);
                isClaim = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isClaim;
        }

        /// <summary>
        /// Determines if the sequence number is for a claim.
        /// </summary>
        /// <param name="seqnum">header object database sequence number for the order to check for</param>
        /// <returns>TRUE mean the sequence number refers to an claim</returns>
        public static bool IsAClaim(int seqnum)
        {
            // Same claim test, by SeqNum.
            bool isClaim = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.Claim) + "'";
                SqlHelper.AddWithValue(command, "@SeqNum", seqnum);
                isClaim = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isClaim;
        }

        /// <summary>
        /// Determines if the inv number is for an overage.
        /// </summary>
        /// <param name="number">invoice number for the order to check for</param>
        /// <returns>TRUE mean the inv num refers to an overage</returns>
        public static bool IsAOverage(String number)
        {
            // Overage test by invoice number.
            bool isOverage = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.Overage) + "'";
                SqlHelper.AddWithValue(command, "@Inv_Num", number);
                isOverage = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isOverage;
        }

        /// <summary>
        /// Determines if the sequence number is for a overage.
        /// </summary>
        /// <param name="seqnum">header object database sequence number for the order to check for</param>
        /// <returns>TRUE mean the sequence number refers to an overage</returns>
        public static bool IsAOverage(int seqnum)
        {
            // Overage test by SeqNum.
            bool isOverage = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.Overage) + "'";
                SqlHelper.AddWithValue(command, "@SeqNum", seqnum);
                isOverage = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isOverage;
        }

        /// <summary>
        /// Determines if the inv number is for an order.
        /// </summary>
        /// <param name="number">invoice number for the order to check for/param>
        /// <returns>TRUE mean the inv num refers to an order</returns>
        public static bool IsAOrder(String number)
        {
            // Original invoice test by number; web orders do not count.
            bool isOrder = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.OriginalInvoice) + "'";
                SqlHelper.AddWithValue(command, "@Inv_Num", number);
                isOrder = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isOrder;
        }

        /// <summary>
        /// Determines if the sequence number is for a order.
        /// </summary>
        /// <param name="seqnum">header object database sequence number for the order to check for</param>
        /// <returns>TRUE mean the sequence number refers to an order</returns>
        public static bool IsAOrder(int seqnum)
        {
            // Original invoice test by SeqNum.
            bool isOrder = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum AND[Inv_Type]='" + Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.OriginalInvoice) + "'";
                SqlHelper.AddWithValue(command, "@SeqNum", seqnum);
                isOrder = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return isOrder;
        }

        /// <summary>If the first character in the invoice is an invoice prefix then TRUE is returned, if the first character is a quote
        /// prefix then false is returned, if the first character does not match a prefix then TRUE is returned.</summary>
        /// <param name="number">the number to test based on the carpet prefix</param>
        /// <returns>See summary</returns>
        public static bool IsInvoice(String number)
        {
            // Defaults to true; only a quote prefix match, with no earlier invoice prefix match,
            // makes it false.
            bool task = true;
            try
            {
                List<string> invoicePrefix = new List<string>();
                List<string> quotePrefix = new List<string>();
                // A built-in prefix pair is checked along with the pairs from every store.
                invoicePrefix.Add("CG");
                quotePrefix.Add("ES");
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [InvoicePrefix],[QuotePrefix] FROM [dbo].[Store] WITH(NOLOCK)";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Prefixes are trimmed and upper-cased; a NULL column makes GetString
                            // throw, and the catch turns that into true.
                            invoicePrefix.Add(reader.GetString(0).Trim().ToUpper());
                            quotePrefix.Add(reader.GetString(1).Trim().ToUpper());
                        }
                    }
                    // The number is upper-cased too, so matching ignores case; a null number
                    // throws and also yields true.
                    number = number.ToUpper();

                    bool found = false;
                    // Invoice prefixes are tried first. Example: invoice prefix A and quote prefix
                    // AB make AB100 an invoice.
                    foreach (string temp in invoicePrefix)
                    {
                        if (temp != null && temp.Length > 0 && number.StartsWith(temp))
                        {
                            task = true;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        foreach (string temp in quotePrefix)
                        {
                            // Empty prefixes are skipped so they cannot match every number.
                            if (temp != null && temp.Length > 0 && number.StartsWith(temp))
                            {
                                task = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure logs and falls back to true.
                LOG.Error(ex, "IsInvoice");
                task = true;
            }
            return task;
        }

        /// <summary>Returns the Estimate SeqNum based on the provided Inv_Num, 0 is returned if no records are found.</summary>
        /// <param name="quoteNumber">estimate object invoice number to get the database seqnum for</param>
        /// <returns>the Estimate SeqNum based on the provided Inv_Num, 0 is returned if no records are found</returns>
        public static int GetQuoteNumber(string quoteNumber)
        {
            // 0 means not found, both when no row matches and on error.
            int task = 0;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [SeqNum] FROM [dbo].[Estimate] WITH(NOLOCK) WHERE [Inv_Num]=@Num";
                    command.Parameters.AddWithValue("@Num", quoteNumber);
                    task = SqlHelper.ExecuteScalar<int>(command, 0);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "GetQuoteNumber");
                task = 0;
            }

            return task;
        }

        /// <summary>Returns the Header SeqNum based on the provided Inv_Num, a negative number is returned if no records are found.</summary>
        /// <param name="invoiceNumber">the invoice number to get the database seqnum for</param>
        /// <returns>the Header SeqNum based on the provided Inv_Num, a negative number is returned if no records are found</returns>
        public static int GetInvoiceNumber(string invoiceNumber)
        {
            // -1 means not found or error, unlike the quote lookup's 0.
            int task = 0;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Num";
                    command.Parameters.AddWithValue("@Num", invoiceNumber);
                    task = SqlHelper.ExecuteScalar<int>(command, -1);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "GetInvoiceNumber");
                task = -1;
            }

            return task;
        }

        /// <summary>
        /// Gets the inv number of an order from the database seq num
        /// </summary>
        /// <param name="invoiceSeqNum">order header database seqnum</param>
        /// <returns>invoice number</returns>
        public static String GetInvoiceNumber(int invoiceSeqNum)
        {
            // An empty string means not found or error.
            String task = "";

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [Inv_Num] FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    command.Parameters.AddWithValue("@SeqNum", invoiceSeqNum);
                    task = SqlHelper.ExecuteScalar<String>(command, "");
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "GetInvoiceNumber");
                task = "";
            }

            return task;
        }
        /// <summary>
        /// Returns the Inv SeqNum for either a Quote or order based on the inv number
        /// </summary>
        /// <param name="number">either an estimate or order inv number</param>
        /// <returns>the Inv SeqNum for either a Quote or order based on the inv number</returns>
        public static int GetQuoteInvoiceNumber(string number)
        {
            // IsInvoice chooses the table; -1 means not found or error.
            int task = 0;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (IsInvoice(number))
                    {
                        command.CommandText = "SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Num";
                    }
                    else
                    {
                        command.CommandText = "SELECT [SeqNum] FROM [dbo].[Estimate] WITH(NOLOCK) WHERE [Inv_Num]=@Num";
                    }
                    command.Parameters.AddWithValue("@Num", number);
                    task = SqlHelper.ExecuteScalar<int>(command, -1);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "GetQuoteInvoiceNumber");
                task = -1;
            }

            return task;
        }

        /// <summary>
        /// Updates two quotes on current inventory in prep for sold to swap
        /// </summary>
        /// <param name="parentQuoteNum">inv number of the quote which will be the parent</param>
        /// <param name="childQuoteNum">inv number of the quote which will be the child and derived from the parent</param>
        /// <returns>model operation response</returns>
        public static OperationResponseList ReleateQuotes(string parentQuoteNum, string childQuoteNum)
        {
            // Runs both updates in one transaction; each update applies only while that quote's
            // SubQuote is 0.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "Order");

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                try
                {
                    DbLogon.BeginTransation(command);

                    // The parent gets itself as OrigQuoteNum and SubQuote 1.
                    command.CommandText = "Update Estimate Set OrigQuoteNum = @OrigQuoteNum, SubQuote = 1 Where Inv_Num = @OrigQuoteNum AND SubQuote = 0";
                    SqlHelper.AddWithValue(command, "@OrigQuoteNum", parentQuoteNum);

                    // The child update runs only when the parent update reports success.
                    if (SqlHelper.ExecuteNonQuery(command))
                    {
                        // Same command, so @OrigQuoteNum still holds the parent number and the
                        // child gets the parent as its original quote.
                        command.CommandText = "Update Estimate Set OrigQuoteNum = @OrigQuoteNum, SubQuote = 1 Where Inv_Num = @Inv_Num AND SubQuote = 0";
                        SqlHelper.AddWithValue(command, "@Inv_Num", childQuoteNum);
                        if (!SqlHelper.ExecuteNonQuery(command))
                        {
                            response.AddResult("ReleateQuotes", "Update Child Failed");
                        }
                    }
                    else
                    {
                        response.AddResult("ReleateQuotes", "Update Parent Failed");
                    }

                    // Either failure message rolls back both updates.
                    if (!response.IsError)
                    {
                        DbLogon.Commit(command);
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                    }
                }
                catch (Exception wex)
                {
                    // On an exception, rollback happens only if the command has a transaction.
                    response.AddResult("ReleateQuotes", wex);
                    if (command.Transaction != null)
                    {
                        DbLogon.RollBack(command);
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Exports an existing quote to a new invoice in the system.  Adding extra setup to the quote object before
        /// exporting use the save routine to export the quote.  Pass an ExportQuoteParameters object to define
        /// what the exported quote will look like.  Return the OperationResponseList to determine the resulting response
        /// from the export attempt.  The quoteToExport object will be produced with the updated information
        /// about the just exported quote.
        /// </summary>
        /// <param name="quoteToExport">the quote to export or NULL if no attempt should be made</param>
        /// <returns>The list of messages associated with trying to export the quote</returns>
        public static Zenlavo.Model.OperationResults<Zenlavo.Model.Composite.Order> ExportQuote(Zenlavo.Model.Composite.Order quoteToExport, Zenlavo.BusinessLogic.OrderEntry.ExportQuoteParameters exportParameters)
        {
            // Builds a new order from a saved quote, saves it, stamps the quote exported and
            // copies its attachments, all in one transaction; the order is returned only when
            // nothing failed.
            Zenlavo.Model.Composite.Order order = null;
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Insert, false, "Order");
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(command);
                try
                {
                    // Only an existing quote qualifies; anything else adds an error.
                    if (quoteToExport != null && quoteToExport.IsQuote && quoteToExport.ExistsInDatabase)
                    {
                        // The estimate becomes a new Header, and Init runs without comments or
                        // attachments; notes and lines are copied below instead.
                        order = new Zenlavo.Model.Composite.Order(new Zenlavo.Model.Common.Header(quoteToExport.Estimate), false, false);

                        order.Exported = false;
                        order.IsExportFromQuote = true;

                        // The parameters choose web order or original invoice.
                        if (exportParameters.AsWebOrder)
                        {
                            order.Inv_Type = InvoiceType.WebOrder;
                        }
                        else
                        {
                            order.Inv_Type = InvoiceType.OriginalInvoice;
                        }
                        // The new order remembers its quote, and Del_Date is cleared so it does
                        // not start booked.
                        order.OrigQuoteNum = quoteToExport.Inv_Num;
                        order.Del_Date = null;

                        // Save reads these tracking values when it fills the tracking row on
                        // insert.
                        order.OrderTrackingSourceTable = SourceDestinationTable.Quote;
                        order.OrderTrackingSourceDescription = OrderTrackingSourceDescription.ExportQuotetoNewOrder;
                        order.OrderTrackingSourceID = quoteToExport.SeqNum;
                        order.OrderTrackingType = OrderTrackingType.New;
                        order.OrderTrackingSource = OrderTrackingSourceDestination.Web;

                        // Each note is copied under the order type for the same kind of note.
                        if (quoteToExport.InternalNote != null)
                        {
                            order.InternalNote = new CommentsBuffer(CommentType.OrderInternalNote, quoteToExport.InternalNote, order);
                        }
                        if (quoteToExport.CustomNote != null)
                        {
                            order.CustomNote = new CommentsBuffer(CommentType.OrderCustomNote, quoteToExport.CustomNote, order);
                        }
                        if (quoteToExport.WorkOrderNote != null)
                        {
                            order.WorkOrderNote = new CommentsBuffer(CommentType.OrderWorkOrderCustomNote, quoteToExport.WorkOrderNote, order);
                        }
                        if (quoteToExport.PickingTicketNote != null)
                        {
                            order.PickingTicketNote = new CommentsBuffer(CommentType.PickingTicketCustomNote, quoteToExport.PickingTicketNote, order);
                        }


                        foreach (OrderLine line in quoteToExport.Lines)
                        {
                            // A null line list exports every line; otherwise only the listed line
                            // numbers.
                            if (exportParameters.Lines == null || exportParameters.Lines.Contains(line.Line_Num))
                            {
                                //Create the order line to go with this line
                                OrderLine orderLine = new OrderLine(order, new CustLine(line.EstLine), false, false, false);
                                // Lines keep their quoted totals.
                                orderLine.AlreadyTotaled = true;

                                // A line with a quote inventory reference gets no status;
                                // otherwise non-service lines take the configured default and
                                // service lines none.
                                if (orderLine.Inv_SysRefNum_Quote != 0)
                                {
                                    orderLine.StatusFlag = OrderLineStatus.None;
                                }
                                else
                                {
                                    if (Zenlavo.Model.Flags.ProductTypeHelper.GetType(orderLine.Pr_Code) != Zenlavo.Model.Flags.ProductType.Service)
                                    {
                                        orderLine.StatusFlag = DbLogon.SystemConfiguration.OrderEntry.DefaultLineStatus;
                                    }
                                    else
                                    {
                                        orderLine.StatusFlag = Zenlavo.Model.Flags.OrderLineStatus.None;
                                    }
                                }
                                // Line notes and work order lines are copied under order types;
                                // line attachments are copied after the save.
                                order.Lines.Add(orderLine);

                                if (line.InternalNote != null)
                                {
                                    orderLine.InternalNote = new CommentsBuffer(CommentType.OrderLineInternalNote, line.InternalNote, orderLine);
                                }
                                if (line.CustomNote != null)
                                {
                                    orderLine.CustomNote = new CommentsBuffer(CommentType.OrderLineCustomNote, line.CustomNote, orderLine);
                                }

                                foreach (WorkOrderLine wol in line.WorkOrderLines)
                                {
                                    // Each quote work order line becomes an order work order line,
                                    // with its note retyped.
                                    WorkOrderLine newWol = new WorkOrderLine(new WoLine(wol.WOLineQ), true);
                                    if (wol.Note != null)
                                    {
                                        newWol.Note = new CommentsBuffer(CommentType.OrderWorkOrderLineNote, wol.Note, newWol);
                                    }
                                    orderLine.WorkOrderLines.Add(newWol);
                                }
                            }
                        }

                        // Salesman 1 is replaced only by a non-blank value; Salesman 2 is always
                        // taken from the parameters.
                        if (!string.IsNullOrWhiteSpace(exportParameters.SalesPerson1))
                        {
                            order.Salesman1 = exportParameters.SalesPerson1;
                        }
                        order.Salesman2 = exportParameters.SalesPerson2;

                        // The Inv_Num setter also pushes the number to every line; a blank number
                        // makes Save generate one.
                        if (!string.IsNullOrWhiteSpace(exportParameters.InvoiceNumber))
                        {
                            order.Inv_Num = exportParameters.InvoiceNumber;
                        }
                        else
                        {
                            order.Inv_Num = "";
                        }

                        // Save is called with its default, so validation runs.
                        responseList.AddResults(order.Save());

                        if (!responseList.IsError)
                        {
                            // After a clean save the quote is stamped exported with the new
                            // order's number, then its attachments are copied.
                            quoteToExport.MarkAsExported(order.Inv_Num);
                            foreach (Attachment att in quoteToExport.Attachments)
                            {
                                att.CopyTo(order,att.PaperlessDocumentTypeId);
                            }
                            // Line attachments are matched by line number between quote lines and
                            // order lines.
                            foreach(OrderLine oLine in quoteToExport.Lines)
                            {
                                foreach (OrderLine nLine in order.Lines)
                                {
                                    if (oLine.Line_Num == nLine.Line_Num)
                                    {
                                        foreach (Attachment att in oLine.Attachments)
                                        {
                                            att.CopyTo(nLine,att.PaperlessDocumentTypeId);
                                        }
                                        break;
                                    }
                                }
                            
                            }
                            
                        }
                    }
                    else
                    {
                        // Reported when the input is null, not a quote, or not saved.
                        responseList.AddResult("ExportQuote", "Could not export quote");
                    }
                }
                catch (Exception ex)
                {
                    responseList.AddResult("ExportQuote", ex);
                }
                finally
                {
                    // Any error rolls back the whole export.
                    if (responseList.IsError)
                    {
                        DbLogon.RollBack(command);
                    }
                    else
                    {
                        DbLogon.Commit(command);
                    }
                }
            }
            OperationResults<Zenlavo.Model.Composite.Order> results;
            // The order is returned only on success.
            if (responseList.IsError)
            {
                results = new OperationResults<Order>(responseList, null);
            }
            else
            {
                results = new OperationResults<Order>(responseList, order);
            }
            return results;
        }

        /// <summary>
        /// Sets the Azure message id
        /// </summary>
        /// <param name="messageId">azure service bus message id</param>
        /// <returns>true if worked</returns>
        public bool RFMSBUSSetAzureMessageId(string messageId)
        {
            // Writes the message id to the header row for this invoice and reloads its two
            // timestamps; false on any failure or for an unsaved order.
            bool ret = false;
            try
            {
                if (ExistsInDatabase)
                {
                    using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = "UPDATE [dbo].[header] SET [az_MessageId]=@MessageId WHERE [Inv_Num]=@InvNum";
                        command.Parameters.AddWithValue("@MessageId", messageId);
                        command.Parameters.AddWithValue("@InvNum", this.Inv_Num);
                        ret = SqlHelper.ExecuteUpdate(command);
                        // Timestamps are read back only after a successful update.
                        if (ret)
                        {
                            command.CommandText = "SELECT [InsertedDateTime],[LastChangedDateTime] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
                            using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    // Copies the row's timestamps into memory so they match the
                                    // database.
                                    InsertedDateTime = SqlHelper.GetNullableDate(reader, 0);
                                    LastChangedDateTime = SqlHelper.GetNullableDate(reader, 1);
                                }
                                else
                                {
                                    // A missing row after the update also gives false.
                                    ret = false;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Exceptions become false without being logged.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Creates an order from an existing quote (exports an order from a quote) returns the of the operations, a quote object and
        /// the constructed order with the line number changed to match the passed in order (LinesToImport).  If orders are created
        /// and there are errors, the orders are deleted on a best effort basis.  This should work if there is a problem saved the
        /// newly created order.
        /// </summary>
        /// <param name="InQuote_Num">the quote number to create from</param>
        /// <param name="LinesToImport">the lines to import, this should be an accurate line number number from the quote that will import and be renumberedin the order.  NULL means import all lines and don't renumber them.</param>
        /// <param name="asWebOrder">TRUE means the order is create as a web order - this is a legacy feature and should no longer be used.  FALSE means the order will be created as a normal order.</param>
        /// <param name="InInv_Num">the new invoice number to use or an empty string is passed</param>
        /// <returns>The order in the tuple is null if the operation did not complete</returns>
        public static Tuple<Zenlavo.Model.OperationResponseList, Zenlavo.Model.Composite.Order, Zenlavo.Model.Composite.Order> LegacyCreateFromQuote(string InQuote_Num, List<int> LinesToImport, bool asWebOrder, OrderLineStatus orderLineStatus, Dictionary<int, bool> lockLineTotal = null, String InInv_Num = null)
        {
            // Copies a quote into a new order through the JSON model, saves it, stamps the quote,
            // and copies attachments after commit.
            Tuple<Zenlavo.Model.OperationResponseList, Zenlavo.Model.Composite.Order, Zenlavo.Model.Composite.Order> ret;

            Zenlavo.Model.OperationResponseList responseList = new OperationResponseList(ModelOperation.Insert, false, "Order");
            Zenlavo.Model.Composite.Order quote = null;
            Zenlavo.Model.Composite.Order order = null;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(command);
                try
                {
                    // A missing quote gives a blank Estimate that is not in the database, which
                    // leads to the not-found message.
                    quote = new Order(Estimate.Get(InQuote_Num), true, true);
                    order = null;

                    if (quote.ExistsInDatabase)
                    {
                        // Lines not listed are removed from the loaded quote before conversion.
                        if (LinesToImport != null)
                        {
                            Dictionary<int, int> linesToKeep = new Dictionary<int, int>();
                            foreach (int lineNumber in LinesToImport)
                            {
                                // A duplicate number in the list throws ArgumentException, which
                                // is caught and reported.
                                linesToKeep.Add(lineNumber, 0);
                            }

                            List<OrderLine> linesToRemove = new List<OrderLine>();
                            foreach (OrderLine line in quote.Lines)
                            {
                                if (!linesToKeep.ContainsKey(line.Line_Num))
                                {
                                    linesToRemove.Add(line);
                                }
                            }
                            foreach (OrderLine line in linesToRemove)
                            {
                                quote.Lines.Remove(line);
                            }
                        }

                        // Converting to JSON and preparing it as new gives the copy a fresh
                        // identity; the number passed in may be empty.
                        Zenlavo.JsonModel.Composite.OrderJsonModel orderJson = new Zenlavo.JsonModel.Composite.OrderJsonModel(quote);
                        orderJson.PrepareForInsertAsNew(InInv_Num, false);

                        // Type and web order flag are set together.
                        if (asWebOrder)
                        {
                            orderJson.IsWebOrder = true;
                            orderJson.InvoiceType = InvoiceType.WebOrder;
                        }
                        else
                        {
                            orderJson.IsWebOrder = false;
                            orderJson.InvoiceType = InvoiceType.OriginalInvoice;
                        }
                        orderJson.OriginalQuoteNum = InQuote_Num;
                        orderJson.DeliveryDate = null;

                        foreach (Zenlavo.JsonModel.Composite.OrderLineJsonModel line in orderJson.Lines)
                        {
                            // Same status rule as ExportQuote, with the caller's status in place
                            // of the configured default.
                            if(line.InvSysRefNumQuote != 0)
                            {
                                line.Status = Zenlavo.Model.Flags.OrderLineStatus.None;
                            }
                            else
                            {
                                if (Zenlavo.Model.Flags.ProductTypeHelper.GetType(line.ProductCode) != Zenlavo.Model.Flags.ProductType.Service)
                                {
                                    line.Status = orderLineStatus;
                                }
                                else
                                {
                                    line.Status = Zenlavo.Model.Flags.OrderLineStatus.None;
                                }
                            }
                            // Only lines named in lockLineTotal get a lock state: true locks the
                            // total at initial save, false unlocks it.
                            if(lockLineTotal != null && lockLineTotal.ContainsKey(line.LineNumber))
                            {
                                if(lockLineTotal[line.LineNumber])
                                {
                                    line.LineExtra.TotalLocked = Zenlavo.Model.Flags.OrderLineLocked.TotalLockedInitialSave;
                                }
                                else
                                {
                                    line.LineExtra.TotalLocked = Zenlavo.Model.Flags.OrderLineLocked.Unlocked;
                                }
                            }
                        }

                        // The JSON model produces the Order that is saved.
                        order = orderJson.GenerateModel();
                        order.Exported = false;
                        order.IsExportFromQuote = true;

                        order.OrderTrackingSourceTable = SourceDestinationTable.Quote;
                        order.OrderTrackingSourceDescription = OrderTrackingSourceDescription.ExportQuotetoNewOrder;
                        order.OrderTrackingSourceID = quote.SeqNum;
                        order.OrderTrackingType = OrderTrackingType.New;
                        order.OrderTrackingSource = OrderTrackingSourceDestination.Web;

                        // Tax-inclusive orders keep the quoted line totals.
                        if (order.TaxInclusive)
                        {
                            foreach (OrderLine line in order.Lines)
                            {
                                line.AlreadyTotaled = true;
                            }
                        }

                        // Commissions are copied from the quote; Save later binds them to the new
                        // order.
                        foreach (JCXTComm comm in quote.AdditionalCommissions)
                        {
                            order.AdditionalCommissions.Add(new JCXTComm(comm, true));
                        }

                        // Saved with validation.
                        responseList.AddResults(order.Save(false));

                        if (!responseList.IsError)
                        {
                            // The quote is loaded again, with every line, before it is stamped;
                            // the first copy may have had lines removed.
                            quote = new Order(Estimate.Get(InQuote_Num), true, true);

                            quote.MarkAsExported(order.Inv_Num);
                            if (order.TaxInclusive)
                            {
                                foreach (OrderLine line in quote.Lines)
                                {
                                    line.AlreadyTotaled = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        responseList.AddResult("LegacyCreateFromQuote", "Quote " + InQuote_Num + " not found");
                    }
                }
                catch (Exception ex)
                {
                    responseList.AddResult("LegacyCreateFromQuote", ex);
                    // The finally block builds the result again, so this value is replaced.
                    ret = new Tuple<OperationResponseList, Order, Order>(responseList, null, null);
                }
                finally
                {
                    // On error the result holds the responses with a null order and a null quote.
                    if (responseList.IsError)
                    {
                        DbLogon.RollBack(command);
                        ret = new Tuple<OperationResponseList, Order, Order>(responseList, null, null);
                    }
                    else
                    {
                        DbLogon.Commit(command);
                        ret = new Tuple<OperationResponseList, Order, Order>(responseList, order, quote);
                    }
                }
            }
            // Attachments are copied only after commit, from the reloaded quote to the new order
            // and its matching lines.
            if (!ret.Item1.IsError)
            {
                // migrate the attachments to the new order.    
                foreach (Attachment att in ret.Item3.Attachments)
                {
                    att.CopyTo(ret.Item2,att.PaperlessDocumentTypeId);
                }
                foreach (OrderLine oLine in ret.Item3.Lines)
                {
                    foreach (OrderLine nLine in ret.Item2.Lines)
                    {
                        if (oLine.Line_Num == nLine.Line_Num)
                        {
                            foreach (Attachment att in oLine.Attachments)
                            {
                                att.CopyTo(nLine,att.PaperlessDocumentTypeId);
                            }
                            break;
                        }
                    }
                }

                // reload the order with attachements that were just copied over.
                ret = new Tuple<OperationResponseList, Order,Order>(ret.Item1, new Order(Header.Get(ret.Item2.SeqNum),true,true), ret.Item3);
            }
            // On success the returned order is the one reloaded from the database after the
            // attachment copies.
            return ret;
        }

        /// <summary>
        /// Processes either an estimate or an order for delivery ticketing
        /// </summary>
        /// <returns>result of the transaction</returns>
        public Zenlavo.Model.OperationResponseList LegacyProcessDeliveryTicket(bool inExpress, List<int> inlinesToProcess = null, Date inDtDate = null)
        {
            //Move the lines to process into a dictionary
            Dictionary<int, int> lines = new Dictionary<int, int>();
            // Line numbers to process go into a dictionary; duplicates in the list are ignored,
            // and with no list every line is chosen.
            if (inlinesToProcess != null)
            {
                foreach (int number in inlinesToProcess)
                {
                    if (!lines.ContainsKey(number))
                    {
                        lines.Add(number, number);
                    }
                }
            }
            else
            {
                // Two lines sharing a number would make Add throw here.
                foreach (OrderLine line in this.Lines)
                {
                    lines.Add(line.Line_Num, line.Line_Num);
                }
            }
            //Create the response list
            Zenlavo.Model.OperationResponseList responseList = new Zenlavo.Model.OperationResponseList(ModelOperation.Update, false, this);
            //Determine the date the finance charge will be calculated from
            Date date = inDtDate;
            // No date means today.
            if (date == null)
            {
                date = Date.Now;
            }
            //If this is an quote, don't do anything
            if (!IsQuote)
            {
                // The date must come after the accounting journal date; otherwise the call is
                // refused.
                if (date > DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                {
                    //If a date is specified, make sure it is before any lines that already have a delivery ticket date
                    foreach (OrderLine line in this.Lines)
                    {
                        // Selected Staged lines received after the given date fail the check; the
                        // selection is used only here, and the status loops below walk every line.
                        if (lines.ContainsKey(line.Line_Num))
                        {
                            if (line.StatusFlag == Zenlavo.Model.Flags.OrderLineStatus.Staged)
                            {
                                if (line.Date_Rcvd > date)
                                {
                                    responseList.AddResult("LegacyProcessDeliveryTicket", "Transaction Date Error for line number " + line.Line_Num.ToString());
                                }
                            }
                        }
                    }
                    if (!responseList.IsError)
                    {
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            try
                            {
                                // Status changes, history updates and journal posting share this
                                // transaction.
                                DbLogon.BeginTransation(command);

                                //Update the line statuses
                                if (this.ERRM)
                                {
                                    // Express mode first promotes cut non-service lines to Staged
                                    // and saves, so they are delivered below.
                                    if (inExpress)
                                    {
                                        foreach (OrderLine line in this.Lines)
                                        {
                                            if (line.StatusFlag == OrderLineStatus.Cut && line.InventoryTypeFlag != InventoryType.Service)
                                            {
                                                line.StatusFlag = OrderLineStatus.Staged;
                                            }
                                        }
                                        responseList.AddResults(Save());
                                    }
                                    if (!responseList.IsError)
                                    {
                                        // Journal entries are collected here and posted only after
                                        // the order saves.
                                        JournalBatchPostings journaling = new JournalBatchPostings();
                                        foreach (OrderLine line in this.Lines)
                                        {
                                            // Each staged non-service line becomes Delivered with
                                            // the ticket date.
                                            if (line.StatusFlag == OrderLineStatus.Staged && line.InventoryTypeFlag != InventoryType.Service)
                                            {
                                                line.StatusFlag = OrderLineStatus.Delivered;
                                                line.DelTktDate = date;

                                                // Roll lines update their roll history rows; other
                                                // lines update item history rows that belong to this
                                                // line.
                                                if (line.InventoryTypeFlag == InventoryType.Roll)
                                                {
                                                    //Update all ratio based rolls that may have been assigned to this line
                                                    foreach (RollHst rollHistory in Zenlavo.Model.Common.RollHst.Get(line.Roll_Item_Num, this.Inv_Num, line.Line_Num))
                                                    {
                                                        rollHistory.DelTktDate = line.DelTktDate;
                                                        responseList.AddResults(rollHistory.Save());
                                                        if (responseList.IsError)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    //Update all cut rolls that may have been assigned to this order
                                                    foreach (Zenlavo.Model.Common.ItemHst itemHistory in Zenlavo.Model.Common.ItemHst.Get(line.Roll_Item_Num, line.ItemSeqNum, this.Inv_Num))
                                                    {
                                                        // Item history is filtered to rows tied to this
                                                        // line's SeqNum.
                                                        if (itemHistory.CustLineSeqNum == line.SeqNum)
                                                        {
                                                            itemHistory.DelTktDate = line.DelTktDate;
                                                            responseList.AddResults(itemHistory.Save());
                                                            if (responseList.IsError)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                if (!responseList.IsError)
                                                {
                                                    //Write out the journal transaction for this line
                                                    Zenlavo.Model.Common.Journal journal = new Zenlavo.Model.Common.Journal();
                                                    // Each delivered line adds a debit and a matching
                                                    // credit of gross cost times quantity.
                                                    journal.Act_Code = "WIM";
                                                    short temp;
                                                    // Sub_Act is set only when the product code parses
                                                    // as a short.
                                                    if (short.TryParse(line.Pr_Code, out temp))
                                                    {
                                                        journal.Sub_Act = temp;
                                                    }
                                                    // Example: gross cost 12.345 times quantity 2 gives
                                                    // 24.69.
                                                    journal.Trans_Amt = MathHelper.Round(line.Grs_Cost * line.Qty, 2);
                                                    journal.Trans_TypeFlag = JournalTranactionType.Debit;
                                                    journal.Trans_Date = date;
                                                    journal.Comment = "Delivery Ticket";
                                                    journal.Store_Loc = this.Store;
                                                    journal.RollItem_Num = line.Roll_Item_Num;
                                                    journal.ItemSeqNum = line.ItemSeqNum;
                                                    journal.OEInv_Num = this.Inv_Num;
                                                    journal.OELine_Num = line.Line_Num;
                                                    journal.JobNumber = this.JobNumber;
                                                    journaling.Add(journal);

                                                    // The credit entry is copied from the debit and
                                                    // changes only the account and direction.
                                                    Zenlavo.Model.Common.Journal journal2 = new Zenlavo.Model.Common.Journal(journal, true);
                                                    journal2.Act_Code = "INV";
                                                    journal2.Trans_TypeFlag = JournalTranactionType.Credit;

                                                    journaling.Add(journal2);
                                                }
                                            }
                                        }

                                        // The order saves before the journal posts, so a save
                                        // error skips posting.
                                        if (!responseList.IsError)
                                        {
                                            //Save the header
                                            responseList.AddResults(Save());

                                            if (!responseList.IsError)
                                            {
                                                //Post the journal
                                                responseList.AddResults(journaling.Post());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without ERRM the hold system must allow a picking ticket;
                                    // then every Cut line, service or not, becomes Delivered and
                                    // the order saves.
                                    if (this.HoldSystemCanRunPickingTicket)
                                    {
                                        foreach (OrderLine line in this.Lines)
                                        {
                                            if (line.StatusFlag == OrderLineStatus.Cut)
                                            {
                                                line.StatusFlag = OrderLineStatus.Delivered;
                                            }
                                        }

                                        responseList.AddResults(Save());
                                    }
                                    else
                                    {
                                        responseList.AddResult("LegacyProcessDeliveryTicket", "Hold system blocking Picking Ticket");
                                    }
                                }

                                // Commit or rollback covers every step in this branch.
                                if (!responseList.IsError)
                                {
                                    DbLogon.Commit(command);
                                }
                                else
                                {
                                    DbLogon.RollBack(command);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception is reported and rolled back.
                                responseList.AddResult("LegacyProcessDeliveryTicket", ex);
                                DbLogon.RollBack(command);
                            }
                        }
                    }
                }
                else
                {
                    // Reported when the date is not after the journal date.
                    responseList.AddResult("LegacyProcessDeliveryTicket", "Journal Closed for Delivery Ticket Date");
                }
            }
            else
            {
                // Quotes are refused.
                responseList.AddResult("LegacyProcessDeliveryTicket", "Not allowed on Quotes");
            }

            return responseList;
        }

        /// <summary>
        /// Searches the database using the QueryParameters class see Zenlavo.Model.Query.
        /// </summary>
        /// <returns>a list of Order that meet the specified criteria</returns>
        public static System.Collections.Generic.List<Zenlavo.Model.Composite.Order> LegcyQuery(Zenlavo.Model.Query.QueryParameters queryParameters)
        {
            // Each matching SeqNum loads a full Order with comments and attachments.
            System.Collections.Generic.List<Zenlavo.Model.Composite.Order> matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            try
            {
                string tableToSearch = "rf_fv_Quote";
                string tableJoin = "estimate";

                // Missing parameters default to Order, no dates, and both billed states.
                Zenlavo.Model.Flags.OrderTypeFlag type = queryParameters.GetParameter<Zenlavo.Model.Flags.OrderTypeFlag>(Zenlavo.Model.Query.ParameterNames.ORDER_TYPE, Zenlavo.Model.Flags.OrderTypeFlag.Order);
                Date invDateFrom = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_FROM, null);
                Date invDateTo = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_TO, null);
                Zenlavo.Model.Flags.Billed unbilledOrBilled = queryParameters.GetParameter<Zenlavo.Model.Flags.Billed>(Zenlavo.Model.Query.ParameterNames.BILLED, Zenlavo.Model.Flags.Billed.Both);

                // Order, web order and claim types search the header view; others search the quote
                // view.
                if (Zenlavo.Model.Flags.OrderTypeFlagHelper.IsOrderWebOrderClaim(type))
                {
                    tableToSearch = "rf_fv_Header";
                    tableJoin = "header";
                }

                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Filters added before WHERE extend the inner join's ON condition, which
                    // narrows rows the same way a WHERE would.
                    command.CommandText = "SELECT Q.[SeqNum] FROM [dbo].[" + tableToSearch + "] Q WITH(NOLOCK) JOIN [dbo].[" + tableJoin + "] H WITH(NOLOCK) ON Q.[SeqNum]=H.[SeqNum] ";

                    if (invDateFrom != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]>=@InvDateFrom ";
                        // Dates are sent as VarChar strings from Date.ToString.
                        SqlHelper.AddWithValue(command, "@InvDateFrom", SqlDbType.VarChar, invDateFrom.ToString());
                    }

                    if (invDateTo != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]<=@InvDateTo ";
                        SqlHelper.AddWithValue(command, "@InvDateTo", SqlDbType.VarChar, invDateTo.ToString());
                    }

                    // Billed filtering applies only to order and web order types: billed means
                    // AgeFrom is not empty.
                    if (Zenlavo.Model.Flags.OrderTypeFlagHelper.IsOrderWebOrder(type))
                    {
                        if (unbilledOrBilled != Zenlavo.Model.Flags.Billed.Both)
                        {
                            if (unbilledOrBilled == Zenlavo.Model.Flags.Billed.Billed)
                            {
                                command.CommandText += " AND H.[AgeFrom]!='' ";
                            }
                            else if (unbilledOrBilled == Zenlavo.Model.Flags.Billed.Unbilled)
                            {
                                command.CommandText += " AND H.[AgeFrom]='' ";
                            }
                        }
                    }

                    // The combined flag matches both original and web types; other non-quote flags
                    // match their single type.
                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.ORDER_TYPE) && type == Zenlavo.Model.Flags.OrderTypeFlag.OrderWebOrder)
                    {
                        command.CommandText += " AND (H.[Inv_Type]=@InvType1 OR H.[Inv_Type]=@InvType2) ";
                        SqlHelper.AddWithValue(command, "@InvType1", SqlDbType.VarChar, Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.OriginalInvoice));
                        SqlHelper.AddWithValue(command, "@InvType2", SqlDbType.VarChar, Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.WebOrder));
                    }
                    else if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.ORDER_TYPE) && !Zenlavo.Model.Flags.OrderTypeFlagHelper.IsQuote(type))
                    {
                        command.CommandText += " AND H.[Inv_Type]=@InvType ";
                        SqlHelper.AddWithValue(command, "@InvType", SqlDbType.VarChar, Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceTypeMethods.GetFromOrderType(type)));
                    }

                    // A customer filter applies only for a positive key.
                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM))
                    {
                        int customerSeqNum = queryParameters.GetParameter<int>(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM, 0);
                        if (customerSeqNum > 0)
                        {
                            command.CommandText += " AND H.[CustSeqNum]=@CustSeqNum ";
                            SqlHelper.AddWithValue(command, "@CustSeqNum", SqlDbType.Int, customerSeqNum);
                        }
                    }

                    // Visible stores restrict the results.
                    SqlHelper.AddSqlInClause(command, "@Vis", "H.[Store]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true);
                    // The search terms follow WHERE and apply to the view's find column.
                    command.CommandText += " WHERE ";
                    queryParameters.AddParametersToSql(command, "Q.[FindCol]", "@SearchTerm", false);
                    
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows load as headers or estimates, matching the table searched.
                            if (Zenlavo.Model.Flags.OrderTypeFlagHelper.IsOrderWebOrderClaim(type))
                            {
                                matches.Add(new Zenlavo.Model.Composite.Order(Zenlavo.Model.Common.Header.Get(reader.GetInt32(0)), true, true));
                            }
                            else
                            {
                                matches.Add(new Zenlavo.Model.Composite.Order(Zenlavo.Model.Common.Estimate.Get(reader.GetInt32(0)), true, true));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty list.
                matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            }
            return matches;
        }

        /// <summary>
        /// Searches the database using the QueryParameters class see Zenlavo.Model.Query.  These are limited to estimates only.
        /// </summary>
        /// <returns>a list of Order that meet the specified criteria</returns>
        public static List<Zenlavo.Model.Composite.Order> LegcyQueryOpenQuotes(Zenlavo.Model.Query.QueryParameters queryParameters)
        {
            // Open quotes only: no delivery date and not exported, newest first.
            System.Collections.Generic.List<Zenlavo.Model.Composite.Order> matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            try
            {
                Date invDateFrom = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_FROM, null);
                Date invDateTo = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_TO, null);
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The base WHERE keeps only quotes with an empty Del_Date and Exported 0.
                    command.CommandText = "SELECT Q.[SeqNum] FROM [dbo].[rf_fv_Quote] Q WITH(NOLOCK) JOIN [dbo].[estimate] H WITH(NOLOCK) ON Q.[SeqNum]=H.[SeqNum] WHERE (H.[Del_Date]='' AND [Exported]=0) ";
                    if (invDateFrom != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]>=@InvDateFrom ";
                        command.Parameters.AddWithValue("@InvDateFrom", invDateFrom.ToString());
                    }
                    if (invDateTo != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]<=@InvDateTo ";
                        command.Parameters.AddWithValue("@InvDateTo", invDateTo.ToString());
                    }

                    SqlHelper.AddSqlInClause(command, "@Vis", "H.[Store]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true);

                    // A non-empty salesman narrows the results to Salesman1.
                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.SALESMAN))
                    {
                        String salesman = queryParameters.GetParameter<String>(Zenlavo.Model.Query.ParameterNames.SALESMAN, "");
                        if (salesman.Length > 0)
                        {
                            command.CommandText += " AND H.[Salesman1]=@Salesman ";
                            command.Parameters.AddWithValue("@Salesman", salesman);
                        }
                    }

                    queryParameters.AddParametersToSql(command, "Q.[FindCol]", "@SearchTerm",true);

                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM))
                    {
                        int customerSeqNum = queryParameters.GetParameter<int>(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM, 0);
                        if (customerSeqNum > 0)
                        {
                            command.CommandText += " AND H.[CustSeqNum]=@CustSeqNum ";
                            command.Parameters.AddWithValue("@CustSeqNum", customerSeqNum);
                        }
                    }

                    // Newest quotes first.
                    command.CommandText += " ORDER BY H.[Inv_Date] DESC";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            matches.Add(new Zenlavo.Model.Composite.Order(Zenlavo.Model.Common.Estimate.Get(reader.GetInt32(0)), true, true));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty list.
                matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            }
            return matches;
        }

        /// <summary>
        /// Appends a quote's lines to an existing order under record locks and one transaction,
        /// then stamps the quote and writes a tracking row.
        /// </summary>
        public static Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse LegacyAppendLinesToOrder(string existingOrderNumber, string quoteNumber, OrderLineStatus orderLineStatus)
        {
            Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse response = null;
            Zenlavo.Locking.LockEntry orderEntry = null;
            Zenlavo.Locking.LockEntry quoteEntry = null;

            using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                Zenlavo.Database.DbLogon.BeginTransation(command);
                try
                {
                    // Order.Get returns null on failure, which the check below catches.
                    Zenlavo.Model.Composite.Order order = Order.Get(Zenlavo.Model.Flags.OrderTypeFlag.Order, existingOrderNumber);
                    Zenlavo.Model.Composite.Order quote = Order.Get(Zenlavo.Model.Flags.OrderTypeFlag.Quote, quoteNumber);
                    if (order != null && quote != null && order.ExistsInDatabase && quote.ExistsInDatabase)
                    {
                        // Web orders are refused.
                        if (!order.IsWebOrder)
                        {
                            // Both records are locked; if either lock is missing, nothing changes.
                            orderEntry = Zenlavo.Database.DbLogon.RecordLocking.Lock(order, true).LockEntry;
                            quoteEntry = Zenlavo.Database.DbLogon.RecordLocking.Lock(quote, true).LockEntry;

                            if (orderEntry != null && quoteEntry != null)
                            {
                                // Only GeneratePurchaseOrder or None is allowed; anything else
                                // becomes None.
                                if (orderLineStatus != OrderLineStatus.GeneratePurchaseOrder && orderLineStatus != OrderLineStatus.None)
                                {
                                    orderLineStatus = OrderLineStatus.None;
                                }

                                foreach (OrderLine line in quote.Lines)
                                {
                                    OrderLineStatus status;
                                    // Lines with a quote inventory reference or a TBD color get
                                    // None; others get the chosen status.
                                    if (line.Inv_SysRefNum_Quote != 0)
                                    {
                                        status = OrderLineStatus.None;
                                    }
                                    else
                                    {
                                        if (line.TBD_Color)
                                        {
                                            status = OrderLineStatus.None;
                                        }
                                        else
                                        {
                                            status = orderLineStatus;
                                        }
                                    }

                                    // Each quote line is copied into the order.
                                    line.CopyQuoteLineToOrderLine(order, status);
                                }
                                
                                // The full order save runs, with validation.
                                OperationResponseList orderSave = order.Save();
                                if (!orderSave.IsError)
                                {
                                    // After a clean save the quote is stamped and a tracking row
                                    // links it to the order.
                                    quote.MarkAsExported(order.Inv_Num);

                                    // save the tracking record
                                    OrderTracking tracking = new OrderTracking(
                                        DbLogon.MachineName,
                                        DbLogon.Username);
                                    tracking.TypeFlag = OrderTrackingType.Existing;
                                    tracking.TypeFlag = OrderTrackingType.Existing;
                                    tracking.SourceFlag = OrderTrackingSourceDestination.Web;
                                    tracking.SourceTableFlag = SourceDestinationTable.Quote;
                                    tracking.SourceID = quote.SeqNum;
                                    tracking.SourceDescriptionFlag = OrderTrackingSourceDescription.AppendQuoteLinestoExistingOrder;
                                    tracking.DestinationFlag = OrderTrackingSourceDestination.Web;
                                    tracking.DestinationTableFlag = SourceDestinationTable.Header;
                                    tracking.DestinationID = order.SeqNum;
                                    tracking.DestinationDescription = "ZENLAVO ORDER";
                                    orderSave.AddResults(tracking.Save());
                                }
                                // The response carries the save results and a legacy view built
                                // from the saved order.
                                response = new Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse(orderSave, new Zenlavo.JsonModel.Legacy.LegacyOrder(order, null));
                            }
                            else
                            {
                                response = new Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse(true, "Failed lock quote or order");
                            }
                        }
                        else
                        {
                            response = new Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse(true, "Cannot append lines to a web order");
                        }
                    }
                    else
                    {
                        response = new Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse(true, "Failed to load quote or order");
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    response = new Zenlavo.JsonModel.Legacy.LegacyOrderSaveResponse(true, "Append failed, " + ex.Message);
                }
                finally
                {
                    // Both locks are released in finally, whether or not they were taken.
                    DbLogon.RecordLocking.UnLock(quoteEntry);
                    DbLogon.RecordLocking.UnLock(orderEntry);
                    // A null or error response rolls back.
                    if (response == null || response.IsError)
                    {
                        Zenlavo.Database.DbLogon.RollBack(command);
                    }
                    else
                    {
                        Zenlavo.Database.DbLogon.Commit(command);
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Searches the database using the QueryParameters class see Zenlavo.Model.Query.  These are limited to estimates only.
        /// </summary>
        /// <returns>a list of Order that meet the specified criteria</returns>
        public static List<Zenlavo.Model.Composite.Order> LegacyQueryOpenQuotes(Zenlavo.Model.Query.QueryParameters queryParameters)
        {
            // Same query and results as LegcyQueryOpenQuotes.
            System.Collections.Generic.List<Zenlavo.Model.Composite.Order> matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            try
            {
                Date invDateFrom = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_FROM, null);
                Date invDateTo = queryParameters.GetParameter<Date>(Zenlavo.Model.Query.ParameterNames.DATE_TO, null);
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The base WHERE keeps only quotes with an empty Del_Date and Exported 0.
                    command.CommandText = "SELECT Q.[SeqNum] FROM [dbo].[rf_fv_Quote] Q WITH(NOLOCK) JOIN [dbo].[estimate] H WITH(NOLOCK) ON Q.[SeqNum]=H.[SeqNum] WHERE (H.[Del_Date]='' AND [Exported]=0) ";
                    if (invDateFrom != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]>=@InvDateFrom ";
                        command.Parameters.AddWithValue("@InvDateFrom", invDateFrom.ToString());
                    }
                    if (invDateTo != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]<=@InvDateTo ";
                        command.Parameters.AddWithValue("@InvDateTo", invDateTo.ToString());
                    }

                    SqlHelper.AddSqlInClause(command, "@Vis", "H.[Store]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true);

                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.SALESMAN))
                    {
                        String salesman = queryParameters.GetParameter<String>(Zenlavo.Model.Query.ParameterNames.SALESMAN, "");
                        if (salesman.Length > 0)
                        {
                            command.CommandText += " AND H.[Salesman1]=@Salesman ";
                            command.Parameters.AddWithValue("@Salesman", salesman);
                        }
                    }

                    // Search terms are added before the customer filter and the ordering.
                    queryParameters.AddParametersToSql(command, "Q.[FindCol]", "@SearchTerm", true);

                    if (queryParameters.HasParameter(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM))
                    {
                        int customerSeqNum = queryParameters.GetParameter<int>(Zenlavo.Model.Query.ParameterNames.CUSTOMER_SEQNUM, 0);
                        if (customerSeqNum > 0)
                        {
                            command.CommandText += " AND H.[CustSeqNum]=@CustSeqNum ";
                            command.Parameters.AddWithValue("@CustSeqNum", customerSeqNum);
                        }
                    }

                    command.CommandText += " ORDER BY H.[Inv_Date] DESC";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            matches.Add(new Zenlavo.Model.Composite.Order(Zenlavo.Model.Common.Estimate.Get(reader.GetInt32(0)), true, true));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty list.
                matches = new System.Collections.Generic.List<Zenlavo.Model.Composite.Order>();
            }
            return matches;
        }

        /// <summary>
        /// Toggles the status of a PO to non/Genpo
        /// </summary>
        /// <param name="lineNumber">the order line to be toggled</param>
        /// <param name="setToGenPo">true to set the line to generate a purchase order</param>
        /// <returns>the results</returns>
        public Zenlavo.Core.Api.Response.AbstractResponse LegacySwitchNoneGenPo(int lineNumber, bool setToGenPo)
        {
            // Only this line is saved, not the order; the result reports success or the save
            // messages.
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            Zenlavo.Model.Composite.OrderLine line = GetLine(lineNumber);
            if (line != null)
            {
                if (setToGenPo)
                {
                    line.StatusFlag = OrderLineStatus.GeneratePurchaseOrder;
                }
                else
                {
                    line.StatusFlag = OrderLineStatus.None;
                }

                OperationResponseList saveResults = line.Save();
                if (!saveResults.IsError)
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line status changed");
                    temp.IsError = false;

                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                    temp.IsError = true;
                }
            }
            else
            {
                // A missing line is reported through an exception message.
                temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + lineNumber + " not found"));
            }
            return temp;
        }
        public Zenlavo.Core.Api.Response.AbstractResponse LegacyReserveInventory(Zenlavo.BusinessLogic.Assign.ReserveInventory reserveInventory)
        {
            // A null request gives a null result.
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            if (reserveInventory != null)
            {
                Zenlavo.Model.Composite.OrderLine line = GetLine(reserveInventory.LineNumber);
                if (line != null)
                {
                    // The line is pointed at the given roll and item, marked Reserved, and saved
                    // alone.
                    line.Roll_Item_Num = reserveInventory.RollItemNumber;
                    line.ItemSeqNum = reserveInventory.ItemSeqNum;
                    line.StatusFlag = OrderLineStatus.Reserved;

                    OperationResponseList saveResults = line.Save();
                    if (!saveResults.IsError)
                    {
                        // The message adds an on-order note when the saved line's status reads
                        // OnOrder.
                        temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line " + line.Line_Num + ": Assigned" + (line.StatusFlag == OrderLineStatus.OnOrder ? ":On Order" : ""));
                        temp.IsError = false;
                    }
                    else
                    {
                        temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                        temp.IsError = true;
                    }
                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + reserveInventory.LineNumber + " not found"));
                }
            }
            return temp;
        }

        public List<Zenlavo.Core.Api.Response.AbstractResponse> LegacyReserveInventory(List<Zenlavo.BusinessLogic.Assign.ReserveInventory> reserveInventory)
        {
            // Requests are handled in turn; a request for a missing line adds no entry, so the
            // result can be shorter than the input.
            List<Zenlavo.Core.Api.Response.AbstractResponse> calcResults = new List<Zenlavo.Core.Api.Response.AbstractResponse>();
            if (reserveInventory != null)
            {
                Zenlavo.Core.Api.Response.AbstractResponse temp = null;
                foreach (Zenlavo.BusinessLogic.Assign.ReserveInventory inventory in reserveInventory)
                {
                    Zenlavo.Model.Composite.OrderLine line = GetLine(inventory.LineNumber);
                    if (line != null)
                    {
                        line.Roll_Item_Num = inventory.RollItemNumber;
                        line.ItemSeqNum = inventory.ItemSeqNum;
                        line.StatusFlag = OrderLineStatus.Reserved;

                        OperationResponseList saveResults = line.Save();
                        if (!saveResults.IsError)
                        {
                            temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line " + line.Line_Num + ": Assigned" + (line.StatusFlag == OrderLineStatus.OnOrder ? ":On Order" : ""));
                            temp.IsError = false;
                            calcResults.Add(temp);
                        }
                        else
                        {
                            temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                            temp.IsError = true;
                            calcResults.Add(temp);
                        }
                    }
                }
            }
            return calcResults;
        }
        public Zenlavo.Core.Api.Response.AbstractResponse LegacyCutInventory(Zenlavo.BusinessLogic.Assign.CutInventory cutInventory)
        {
            // A null request gives a null result; otherwise the line is marked Cut with the given
            // roll and item and saved alone.
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            if (cutInventory != null)
            {
                Zenlavo.Model.Composite.OrderLine line = GetLine(cutInventory.LineNumber);
                if (line != null)
                {
                    line.StatusFlag = OrderLineStatus.Cut;
                    line.Roll_Item_Num = cutInventory.RollItemNumber;
                    line.ItemSeqNum = cutInventory.ItemSeqNum;

                    OperationResponseList saveResults = line.Save();
                    if (!saveResults.IsError)
                    {
                        temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line " + line.Line_Num + ": Assigned");
                        temp.IsError = false;
                    }
                    else
                    {
                        temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                        temp.IsError = true;
                    }
                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + cutInventory.LineNumber + " not found"));
                }
            }
            return temp;
        }
        public List<Zenlavo.Core.Api.Response.AbstractResponse> LegacyCutInventory(List<Zenlavo.BusinessLogic.Assign.CutInventory> cutInventory)
        {
            List<Zenlavo.Core.Api.Response.AbstractResponse> calcResults = new List<Zenlavo.Core.Api.Response.AbstractResponse>();
            // Same per-request loop as the reserve list, marking lines Cut.
            if (cutInventory != null)
            {
                foreach (Zenlavo.BusinessLogic.Assign.CutInventory inventory in cutInventory)
                {
                    Zenlavo.Model.Composite.OrderLine line = GetLine(inventory.LineNumber);
                    if (line != null)
                    {
                        line.Roll_Item_Num = inventory.RollItemNumber;
                        line.ItemSeqNum = inventory.ItemSeqNum;
                        line.StatusFlag = OrderLineStatus.Cut;

                        OperationResponseList saveResults = line.Save();
                        if (!saveResults.IsError)
                        {
                            Zenlavo.Core.Api.Response.AbstractResponse temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line " + line.Line_Num + ": Assigned");
                            temp.IsError = false;
                            calcResults.Add(temp);
                        }
                        else
                        {
                            Zenlavo.Core.Api.Response.AbstractResponse temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                            temp.IsError = true;
                            calcResults.Add(temp);
                        }
                    }
                }
            }
            return calcResults;
        }
        public Zenlavo.Core.Api.Response.AbstractResponse LegacyUnReserveInventory(int lineNumber)
        {
            // Clearing a reservation sets the status to None and saves the line.
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            Zenlavo.Model.Composite.OrderLine line = GetLine(lineNumber);
            if (line != null)
            {
                line.StatusFlag = OrderLineStatus.None;
                
                OperationResponseList saveResults = line.Save();
                if (!saveResults.IsError)
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line status changed");
                    temp.IsError = false;
                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                    temp.IsError = true;
                }
            }
            else
            {
                temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + lineNumber + " not found"));
            }
            return temp;
        }
        public Zenlavo.Core.Api.Response.AbstractResponse LegacyUnCutInventory(int lineNumber)
        {
            // Undoing a cut also sets None and saves the line.
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            Zenlavo.Model.Composite.OrderLine line = GetLine(lineNumber);
            if (line != null)
            {
                line.StatusFlag = OrderLineStatus.None;
                
                OperationResponseList saveResults = line.Save();
                if (!saveResults.IsError)
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line status changed");
                    temp.IsError = false;
                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse(saveResults.AllMessages);
                    temp.IsError = true;
                }
            }
            else
            {
                temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + lineNumber + " not found"));
            }
            return temp;
        }

        /// <summary>
        /// Processes lines that are Cut.
        /// </summary>
        /// <param name="lockInfo">the object to lock the order with before processing</param>
        /// <returns>a response</returns>
        public static Zenlavo.Core.Api.Response.AbstractResponse LegacyProcessDeliveryTicket(Zenlavo.JsonModel.Legacy.LegacyLockInfo lockInfo)
        {
            // Delivers every Cut line of an original invoice through DeliverLines once the caller
            // proves it owns the order's lock.
            Zenlavo.Core.Api.Response.AbstractResponse response = null;

            try
            {
                Zenlavo.Locking.LockEntry lockEntry = null;
                if (lockInfo != null)
                {
                    // The lock entry comes from the caller's lock info.
                    lockEntry = lockInfo.GetModel();
                }
                // Only original invoices are looked up; without a header the result stays null.
                Zenlavo.Model.Common.Header header = Zenlavo.Model.Common.Header.Get(lockInfo.OrderNumber, Zenlavo.Model.Flags.InvoiceType.OriginalInvoice);
                if (header != null)
                {
                    // Nothing runs unless the caller owns the lock.
                    Zenlavo.Locking.OwnLockResults lockResults = Zenlavo.Database.DbLogon.RecordLocking.OwnLock(lockEntry, header);
                    if (lockResults.OwnLock)
                    {
                        // The order loads in full so DeliverLines sees every line.
                        Zenlavo.Model.Composite.Order order = new Zenlavo.Model.Composite.Order(header, true, true);
                        List<int> cutLines = new List<int>();
                        foreach (Zenlavo.Model.Composite.OrderLine line in order.Lines)
                        {
                            if (line.StatusFlag == Zenlavo.Model.Flags.OrderLineStatus.Cut)
                            {
                                cutLines.Add(line.Line_Num);
                            }
                        }
                        if (cutLines.Count > 0)
                        {
                            // Cut lines are delivered today with batch number 0.
                            Zenlavo.BusinessLogic.OrderEntry.DeliverLines deliverLines = new Zenlavo.BusinessLogic.OrderEntry.DeliverLines(new Zenlavo.BusinessLogic.OrderEntry.DeliverLinesParameters() { 
                                DeliveryDate = Date.Now, 
                                Order = order, 
                                DeliveryTicketBatchNumber = 0,
                                SelectedLineNumbers = cutLines
                            });
                            Zenlavo.Model.OperationResponseList deliveryResults = deliverLines.Deliver();
                            if (!deliveryResults.IsError)
                            {
                                response = new Zenlavo.Core.Api.Response.AbstractResponse("Cut Lines Processed");
                                response.IsError = false;
                            }
                            else
                            {
                                response = new Zenlavo.Core.Api.Response.AbstractResponse(deliveryResults.AllMessages);
                                response.IsError = true;
                            }
                        }
                        else
                        {
                            // No cut lines is reported as success.
                            response = new Zenlavo.Core.Api.Response.AbstractResponse("No Lines Were Processed");
                            response.IsError = false;
                        }
                    }
                    else
                    {
                        response = new Zenlavo.Core.Api.Response.AbstractResponse(lockResults.ErrorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as a response.
                LOG.Error(ex);
                response = new Zenlavo.Core.Api.Response.AbstractResponse(ex);
            }

            return response;
        }

        public Zenlavo.Core.Api.Response.AbstractResponse LegacyUnDeliverLine(int lineNumber)
        {
            Zenlavo.Core.Api.Response.AbstractResponse temp = null;
            Zenlavo.Model.Composite.OrderLine line = GetLine(lineNumber);
            if (line != null)
            {
                // Undeliver does the work; only success or failure is reported.
                if (!line.Undeliver().IsError)
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line status changed");
                    temp.IsError = false;
                }
                else
                {
                    temp = new Zenlavo.Core.Api.Response.AbstractResponse("Line status not changed");
                    temp.IsError = true;
                }
            }
            else
            {
                temp = new Zenlavo.Core.Api.Response.AbstractResponse(new Exception("Line " + lineNumber + " not found"));
            }
            return temp;
        }
        #endregion
    }
}
