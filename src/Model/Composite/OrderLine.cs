/*
 * Wraps one sales line that is backed by either an order record (CustLine) or a quote record
 * (EstLine), and forwards most of its properties to whichever of the two is set, checking CustLine
 * first. Around that record it holds the line's extra data, per-line shipping for order lines,
 * inventory and product reference data, work order lines, notes and attachments, which the
 * constructors load through Init. Save runs in a database transaction: it returns the inventory
 * held by the stored version of the line (UnAssign), takes inventory for the current values
 * (Assign), recomputes status, costs, load, overhead and lock flags, then saves the record and its
 * children, and rolls back when any step reports an error. Split and Combine move quantities
 * between lines. The two Receive methods apply received stock, splitting off the received part
 * when a receipt is partial.
 */
namespace Zenlavo.Model.Composite
{
  using System;
  using System.Collections.Generic;
  using System.Data.SqlClient;
  using System.Linq;
  using Zenlavo.BusinessLogic.OrderEntry;
  using Zenlavo.Database;
  using Zenlavo.JsonModel.Composite;
  using Zenlavo.JsonModel.Legacy;
  using Zenlavo.Locking;
  using Zenlavo.Model.BusinessLogic.Receiving;
  using Zenlavo.Model.Common;
  using Zenlavo.Model.Common.Attachments;
  using Zenlavo.Model.Flags;
  using Zenlavo.Model.Interfaces;
  using Zenlavo.Model.Types;
  using Zenlavo.Model.Validation;
  using Zenlavo.Model.Validation.Composite;
  using Zenlavo.Utility;

  /// <summary>
  /// The comment and attachment interface members forward to the underlying CustLine or EstLine, so
  /// a line with neither record set cannot supply them.
  /// </summary>
  public class OrderLine : AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, IProductReference
  {
    private static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Order this line belongs to. Save, Split, Receive, Assign and UnAssign read its booked state,
    /// ERRM flag, stores, customer and job names and its Lines list, so every path that saves or
    /// splits needs it set.
    /// </summary>
    private Order _owningOrder;

    /// <summary>
    /// The constructors that build a record set one of these two fields. Whichever is non-null
    /// decides between IsOrderLine and IsQuoteLine, and it is the record that every forwarding
    /// property reads and writes.
    /// </summary>
    private CustLine _custLine;
    private EstLine _estLine;

    private CustPricing _custPricing;
    /// <summary>
    /// Per-line shipping, loaded only for order lines and reached through ShipTo, which hides it
    /// for quote lines.
    /// </summary>
    private LineShip _lineShip;
    /// <summary>
    /// Invoice type the line was built for: the order's type for order lines and Quote for quote
    /// lines. Merge resets it from the incoming line's Inv_Type.
    /// </summary>
    private InvoiceType _invoiceType;
    /// <summary>
    /// Referral record. Save writes or deletes it and Delete removes it, both only when referrals
    /// are enabled in the system configuration.
    /// </summary>
    private PROREFLN _pROREFLN;

    /// <summary>
    /// Result of the most recent Assign or UnAssign. Each resets it to null on entry and stores its
    /// response only when it ran past the mode check, so it stays null for lines in receiving or
    /// delivery-ticket mode.
    /// </summary>
    private OperationResponseList _assignResponse;

    #region Constructors

    /// <summary>
    /// Every other constructor chains here for defaults. LineExtra starts as an empty object rather
    /// than null, so the Line_Num setter, LineLockFlag and the price-list and color properties work
    /// before any data is loaded. LineInvInfo and LineProductInfo start null, which RetailPrice and
    /// ReferenceInfo treat as no reference.
    /// </summary>
    private OrderLine(Order order)
    {
      this._owningOrder = order;

      this._custLine = null;
      this._estLine = null;
      this.InReceiving = false;

      this.DeleteLine = false;

      this._custPricing = null;
      this._invoiceType = InvoiceType.OriginalInvoice;
      this._lineShip = null;


      this.LineExtra = new LineExtra();
      this.LineInvInfo = null;
      this.LineProductInfo = null;
      this.Attachments = new List<Attachment>();
      this.InternalNote = null;
      this.CustomNote = null;
      this.WorkOrderLines = new List<WorkOrderLine>();

      // Unknown tells Save to apply the configured default line status on the first save of a new
      // non-service order line. Any other value set before that save is used instead.
      this.InitalLineStatus = OrderLineStatus.Unknown;


      this.DoingDeliveryTicket = false;
      this.UnReferenceReason = new Dictionary<string, string>();

      this.LoadPercent = 0;
      this.InCosting = false;
    }

    /// <summary>
    /// Wraps an existing order record without loading extra data, notes or attachments. The order's
    /// invoice type is stamped onto the CustLine because Init looks up shipping with the CustLine's
    /// own InvoiceType.
    /// </summary>
    internal OrderLine(Order order, CustLine custLine)
      : this(order)
    {
      this._custLine = custLine;
      this._invoiceType = order.Inv_Type;
      this._custLine.InvoiceType = order.Inv_Type;
    }

    /// <summary>
    /// Wraps an existing quote record. Quote lines are typed Quote whatever the order passed in.
    /// </summary>
    internal OrderLine(Order order, EstLine estLine)
      : this(order)
    {
      this._estLine = estLine;
      this._invoiceType = InvoiceType.Quote;
    }

    /// <summary>
    /// Same as the wrapping constructor, followed by Init for the requested shipping and extra
    /// data, notes and attachments. Get and Combine build lines this way. Assign and UnAssign also
    /// do so, passing every flag false to get a bare copy of the stored record for comparison.
    /// </summary>
    internal OrderLine(Order order, CustLine custLine, bool loadAuxiliaryData, bool loadComments, bool loadAttachments)
      : this(order)
    {
      this._custLine = custLine;
      this._invoiceType = order.Inv_Type;
      this._custLine.InvoiceType = order.Inv_Type;
      this.Init(order, loadAuxiliaryData, loadComments, loadAttachments);
    }

    /// <summary>
    /// Quote counterpart of the constructor above. Init gives quote lines extra data and quote note
    /// buffers but no shipping.
    /// </summary>
    internal OrderLine(Order order, EstLine estLine, bool loadAuxiliaryData, bool loadComments, bool loadAttachments)
      : this(order)
    {
      this._estLine = estLine;
      this._invoiceType = InvoiceType.Quote;
      this.Init(order, loadAuxiliaryData, loadComments, loadAttachments);
    }

    /// <summary>
    /// Deep copy used for splitting and for exports. With inExport, a quote line becomes an order
    /// line and an order line becomes a quote line. Without it, the line keeps its kind. Shipping
    /// is copied as a new record, and the unreference map is the same dictionary instance.
    /// </summary>
    public OrderLine(Order order, OrderLine orderLine, bool inExport = false)
      : this(order)
    {
      // A null source leaves the line with neither record set, so properties that forward to a
      // record cannot be read on it.
      if (orderLine != null)
      {
        // The invoice type is copied unchanged, including when inExport switches the line between
        // order and quote.
        this._invoiceType = orderLine._invoiceType;
        // Trace of the branches: an order line without export, or a quote line with export, gets a
        // CustLine here. An order line with export falls to the next branch and becomes an
        // EstLine. A quote line without export reaches the last branch and stays a quote line.
        if ((orderLine._custLine != null && !inExport) || (inExport && orderLine._estLine != null))
        {
          if (inExport)
          {
            this._custLine = new CustLine(orderLine._estLine);
          }
          else
          {
            this._custLine = new CustLine(orderLine._custLine, true);
          }

          // Shipping is copied only when the result is an order line. ShipTo on a quote source
          // returns null, so an exported quote gets no shipping.
          this._lineShip = orderLine.ShipTo != null ? new LineShip(orderLine.ShipTo) : null;
        }
        else if (orderLine._custLine != null && inExport != false)
        {
          this._estLine = new EstLine(orderLine._custLine);
        }
        else
        {
          this._estLine = new EstLine(orderLine._estLine, true);
        }

        // Extra data, inventory info and product info are built as new objects from the source.
        // Later edits on the copy, such as the lock and bill quantity changes in Split, therefore
        // stay off the source.
        this.LineExtra = new LineExtra(orderLine.LineExtra, true);
        this.LineInvInfo = new LineInvInfo(orderLine.LineInvInfo);
        this.LineProductInfo = new LineProductInfo(orderLine.LineProductInfo);
        // Work order lines are deep copied. Split replaces this list with an empty one right after
        // construction.
        foreach (WorkOrderLine wol in orderLine.WorkOrderLines)
        {
          this.WorkOrderLines.Add(new WorkOrderLine(wol));
        }

        // When the source has no internal note, Init runs with only loadComments set. It creates
        // fresh internal and custom note buffers for this line's type and replaces Attachments
        // with a new empty list.
        if (orderLine.InternalNote != null)
        {
          this.InternalNote = new CommentsBuffer(orderLine.InternalNote, this);
        }
        else
        {
          this.Init(order, false, true, false);
        }

        // Attachments are copied after the Init call above because Init replaces the Attachments
        // list and would drop copies added earlier.
        foreach (Attachment attach in orderLine.Attachments)
        {
          this.Attachments.Add(new Attachment(attach, this));
        }

        // When the source has a custom note, its copy replaces any buffer that Init created above.
        if (orderLine.CustomNote != null)
        {
          this.CustomNote = new CommentsBuffer(orderLine.CustomNote, this);
        }

        this.UnReferenceReason = orderLine.UnReferenceReason;
      }
    }

    /// <summary>
    /// Loads a line by sequence number. With clearPrimaryKeyInfo, every key on the line, its extra
    /// data, its shipping and its work order lines is blanked so the copy saves as new records.
    /// </summary>
    public OrderLine(
      Order order,
      int inSeqNum,
      bool clearPrimaryKeyInfo,
      bool loadAuxiliaryData,
      bool loadComments,
      bool loadAttachments)
      : this(order)
    {
      // The record table is chosen from the order's IsQuote, not from the stored line, so the
      // sequence number is looked up in the quote table for quotes and in the order table
      // otherwise.
      if (order.IsQuote)
      {
        this._estLine = EstLine.Get(inSeqNum);
        // When no record matches the sequence number, no data is loaded and the line keeps neither
        // record.
        if (this._estLine != null)
        {
          // Extra data is keyed by invoice and line number, so it is read before those keys are
          // blanked further down.
          this.LineExtra = LineExtra.Get(this._estLine.Inv_Num, this._estLine.Line_Num);

          // Work around for copies that don't clear SeqNums
          if (clearPrimaryKeyInfo)
          {
            this.LineExtra.SeqNum = 0;
            this.LineExtra.Inv_Num = "";
          }

          this.LineInvInfo = LineInvInfo.Get(this._estLine.SeqNum);
          // A quote line whose inventory info is not found by sequence number, but which carries a
          // quote system reference number, gets a second lookup based on the line itself.
          if (this.LineInvInfo == null && this.IsQuoteLine && this.Inv_SysRefNum_Quote != 0)
          {
            this.LineInvInfo = LineInvInfo.Get(this);
          }

          this.LineProductInfo = LineProductInfo.Get(this._estLine.SeqNum, true);
          // Quote work order lines come from the quote table and are keyed by invoice and line
          // number. When clearPrimaryKeyInfo is set, each one has all four keys blanked before it
          // is wrapped.
          List<WOLineQ> wolList = WOLineQ.Get(this._estLine.Inv_Num, this._estLine.Line_Num);
          foreach (WOLineQ wolq in wolList)
          {
            // Work around for copies that don't clear SeqNums

            if (clearPrimaryKeyInfo)
            {
              wolq.SeqNum = 0;
              wolq.WoLineNum = 0;
              wolq.Inv_Num = "";
              wolq.Line_Num = 0;
            }

            this.WorkOrderLines.Add(new WorkOrderLine(wolq, false));
          }

          // Work around for copies that don't clear SeqNums
          if (clearPrimaryKeyInfo)
          {
            // The quote line's own keys are blanked last because every lookup above reads them.
            this._estLine.Inv_Num = "";
            this._estLine.SeqNum = 0;
            this._estLine.Line_Num = 0;
          }
        }
      }
      else
      {
        // The order branch mirrors the quote branch using CustLine and WoLine, and it also reads
        // per-line shipping.
        this._custLine = CustLine.Get(inSeqNum);
        if (this._custLine != null)
        {
          this.LineExtra = LineExtra.Get(this._custLine.Inv_Num, this._custLine.Line_Num);
          // Work around for copies that don't clear SeqNums
          if (clearPrimaryKeyInfo)
          {
            this.LineExtra.Inv_Num = "";
            this.LineExtra.SeqNum = 0;
          }

          this.LineInvInfo = LineInvInfo.Get(this._custLine.SeqNum);
          this.LineProductInfo = LineProductInfo.Get(this._custLine.SeqNum, false);
          List<WoLine> wolList = WoLine.Get(this._custLine.Inv_Num, this._custLine.Line_Num);
          foreach (WoLine wol in wolList)
          {
            // Work around for copies that don't clear SeqNums
            if (clearPrimaryKeyInfo)
            {
              wol.SeqNum = 0;
              wol.WoLineNum = 0;
              wol.Inv_Num = "";
              wol.Line_Num = 0;
            }

            this.WorkOrderLines.Add(new WorkOrderLine(wol, false));
          }

          // Shipping is read with the order's invoice type, before the keys it depends on are
          // cleared below.
          this._lineShip = LineShip.Get(this._custLine.Inv_Num, this._custLine.Line_Num, order.Inv_Type);

          // Work around for copies that don't clear SeqNums
          if (clearPrimaryKeyInfo)
          {
            this._custLine.SeqNum = 0;
            this._custLine.Line_Num = 0;
            this._custLine.Inv_Num = "";
            if (this._lineShip != null)
            {
              this._lineShip.SeqNum = 0;
              this._lineShip.Inv_Num = "";
            }
          }
        }
      }

      // Extra data and shipping are already read above; reading them again by the blanked keys
      // would replace them with empty lookups.
      this.Init(order, loadAuxiliaryData && !clearPrimaryKeyInfo, loadComments, loadAttachments);
    }

    /// <summary>
    /// Default constructor for use exclusively during initial creation or line from product or roll
    /// </summary>
    internal OrderLine(Order order, Product product, double quantity)
      : this(order)
    {
      // The record is created empty for the order's kind. Init with loadAuxiliaryData then fetches
      // extra data, and shipping for order lines, using the keys the new record starts with.
      if (!order.IsQuote)
      {
        this._custLine = new CustLine();
        this._invoiceType = order.Inv_Type;
        this._custLine.InvoiceType = order.Inv_Type;
      }
      else
      {
        this._estLine = new EstLine();
        this._invoiceType = InvoiceType.Quote;
      }

      // Init runs before the product fields are set. The PriceListSeqNum and ColorSeqNum writes
      // below go into the LineExtra object that Init assigns, so moving Init after them would lose
      // those values.
      this.Init(order, true, true, false);
      this.Pr_Code = product.Pr_Code;
      this.Supplier = product.Supplier;
      this.Style = product.Private_Style;
      // Roll products start with a blank roll/item number. Other products take the product's
      // PrivStyleNum.
      this.Roll_Item_Num = product.InventoryType == InventoryType.Roll ? "" : product.PrivStyleNum;
      // Only the product's first color is taken. A product with no colors leaves Color and
      // ColorSeqNum at their defaults.
      if (product.Colors.Count > 0)
      {
        this.Color = product.Colors[0].PrivateColor;
        this.ColorSeqNum = product.Colors[0].ColorSeqNum;
      }

      this.PriceListSeqNum = product.SeqNum;
      this.Units = product.Units;
      this.Width = product.RollWidth;
      this.Qty = quantity;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Loads the pieces that depend on the line's keys. Order lines get shipping, looked up with
    /// the CustLine's invoice type, and extra data. Their note buffers are of the claim or order
    /// type, chosen by the order's invoice type. Quote lines get extra data and quote note buffers
    /// but no shipping. A line with neither record loads only attachments.
    /// </summary>
    private void Init(Order order, bool loadAuxiliaryData, bool loadComments, bool loadAttachments)
    {
      if (this._custLine != null)
      {
        if (loadAuxiliaryData)
        {
          // Shipping and extra data are fetched by the record's current invoice and line numbers,
          // so blank keys give lookups for blank keys.
          this._lineShip = LineShip.Get(this._custLine.Inv_Num, this._custLine.Line_Num, this._custLine.InvoiceType);
          this.LineExtra = LineExtra.Get(this._custLine.Inv_Num, this._custLine.Line_Num);
        }

        if (loadComments)
        {
          // The note type follows the owning order's invoice type, not the line's own
          // _invoiceType.
          if (order.Inv_Type == InvoiceType.Claim)
          {
            this.InternalNote = new CommentsBuffer(CommentType.ClaimLineInternalNote, this);
            this.CustomNote = new CommentsBuffer(CommentType.ClaimLineCustomNote, this);
          }
          else
          {
            this.InternalNote = new CommentsBuffer(CommentType.OrderLineInternalNote, this);
            this.CustomNote = new CommentsBuffer(CommentType.OrderLineCustomNote, this);
          }
        }
      }
      else if (this._estLine != null)
      {
        if (loadAuxiliaryData)
        {
          this.LineExtra = LineExtra.Get(this._estLine.Inv_Num, this._estLine.Line_Num);
        }

        if (loadComments)
        {
          this.InternalNote = new CommentsBuffer(CommentType.QuoteLineInternalNote, this);
          this.CustomNote = new CommentsBuffer(CommentType.QuoteLineCustomNote, this);
        }
      }

      // Attachments are always replaced: either loaded for this line or set to a new empty list,
      // which discards any list already present.
      if (loadAttachments)
      {
        this.Attachments = Attachment.List(this);
      }
      else
      {
        this.Attachments = new List<Attachment>();
      }
    }
    #endregion

    #region Public properties

    /// <summary>
    /// The interface members below forward to CustLine when it is set and to EstLine otherwise,
    /// like most properties of this class.
    /// </summary>
    public int CommentRecordSeqNum
    {
      get { return this._custLine != null ? this._custLine.CommentRecordSeqNum : this._estLine.CommentRecordSeqNum; }
    }

    public PictureGroups AttachmentPictureGroup
    {
      get { return (this._custLine != null ? this._custLine.AttachmentPictureGroup : this._estLine.AttachmentPictureGroup); }
    }

    public bool HasValidParams
    {
      get { return this._custLine != null ? this._custLine.HasValidParams : this._estLine.HasValidParams; }
    }

    public string AttachmentParam1
    {
      get { return (this._custLine != null ? this._custLine.AttachmentParam1 : this._estLine.AttachmentParam1); }
    }

    public string AttachmentParam2
    {
      get { return (this._custLine != null ? this._custLine.AttachmentParam2 : this._estLine.AttachmentParam2); }
    }

    public string AttachmentParam3
    {
      get { return (this._custLine != null ? this._custLine.AttachmentParam3 : this._estLine.AttachmentParam3); }
    }


    public CustLine CustLine
    {
      get { return this._custLine; }
    }

    public EstLine EstLine
    {
      get { return this._estLine; }
    }

    /// <summary>
    /// Quote lines report no shipping and ignore assignments. Callers that test ShipTo for null
    /// therefore skip shipping work for quotes even if a LineShip object is held.
    /// </summary>
    public LineShip ShipTo
    {
      get
      {
        if (this.IsOrderLine)
        {
          return this._lineShip;
        }

        return null;
      }

      set
      {
        if (this.IsOrderLine)
        {
          this._lineShip = value;
        }
      }
    }

    /// <summary>
    /// Set by the receiving paths and by UpdateFromPurchaseOrder, and left set afterwards. While it
    /// is true, Save skips inventory UnAssign and Assign, the Reserved-to-OnOrder promotion, the
    /// default status on insert, the commission lookup and the special PO cost override.
    /// </summary>
    internal bool InReceiving
    {
      get;
      set;
    }

    /// <summary>
    /// While true, Assign and UnAssign return an empty response without touching inventory.
    /// </summary>
    internal bool DoingDeliveryTicket
    {
      get;
      set;
    }

    /// <summary>
    /// Carried over from incoming data by Merge and MergeLegacy. The methods here only copy it.
    /// </summary>
    public bool DeleteLine
    {
      get;
      set;
    }

    /// <summary>
    /// Table name of the underlying record type. GetNextLineNum splices it into its SQL text.
    /// </summary>
    public string TABLE
    {
      get { return (this._custLine == null ? EstLine.TABLE : CustLine.TABLE); }
    }

    public Order OwningOrder
    {
      get
      {
        return this._owningOrder;
      }

      internal set
      {
        this._owningOrder = value;
      }
    }

    public bool IsQuoteLine
    {
      get { return (this._estLine != null); }
    }

    public bool IsOrderLine
    {
      get { return (this._custLine != null); }
    }

    public bool IsUseTaxLine
    {
      get { return (this._custLine != null ? this._custLine.IsUseTaxLine : this._estLine.IsUseTaxLine); }
    }

    /// <summary>
    /// True when the status is Billing or when the style ends with "% BILLING".
    /// </summary>
    public bool IsBillingLine
    {
      get
      {
        // The offset comes from the trimmed length but is applied to the untrimmed Style. For
        // "TILE % BILLING" (14 characters) it takes Substring(5, 9), which is "% BILLING". A style
        // shorter than nine characters after trimming can only match through the status.
        if (this.StatusFlag == OrderLineStatus.Billing ||
          (this.Style.Trim().Length >= 9 ? this.Style.Substring(this.Style.Trim().Length - 9, 9) == "% BILLING" : this.Style == "% BILLING"))
        {
          return true;
        }

        return false;
      }
    }

    public bool IsLaborLine
    {
      get { return (this._custLine != null ? this._custLine.IsLaborLine : this._estLine.IsLaborLine); }
    }

    public bool IsZeroRevenueLine
    {
      get { return (this._custLine != null ? this._custLine.IsZeroRevenueLine : this._estLine.IsZeroRevenueLine); }
    }

    /// <summary>
    /// Status is the stored text code. StatusFlag below is the enum form that Save and the
    /// inventory logic test.
    /// </summary>
    public string Status
    {
      get { return (this._custLine != null ? this._custLine.Status : this._estLine.Status); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Status = value;
        }
        else
        {
          this._estLine.Status = value;
        }
      }
    }

    /// <summary>
    /// Status requested for the line's first save. Save uses it for new non-service order lines,
    /// Merge copies it from incoming data and CopyQuoteLineToOrderLine sets it.
    /// </summary>
    public OrderLineStatus InitalLineStatus
    {
      get;
      set;
    }

    public OrderLineStatus StatusFlag
    {
      get { return (this._custLine != null ? this._custLine.StatusFlag : this._estLine.StatusFlag); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.StatusFlag = value;
        }
        else
        {
          this._estLine.StatusFlag = value;
        }
      }
    }

    /// <summary>
    /// Reads Status through GetBackingFieldValue with "XX" as the default and converts the text to
    /// the enum.
    /// </summary>
    internal OrderLineStatus BackingFieldStatus
    {
      get
      {
        OrderLineStatus backingFieldStatus;
        if (this._custLine != null)
        {
          backingFieldStatus = this._custLine.GetBackingFieldValue("Status", "XX").StringToOrderLineStatus();
        }
        else
        {
          backingFieldStatus = this._estLine.GetBackingFieldValue("Status", "XX").StringToOrderLineStatus();
        }

        return backingFieldStatus;
      }
    }

    public CustPricing CustPricing
    {
      get { return this._custPricing; }
      set { this._custPricing = value; }
    }

    public OperationResponseList AssignResponse
    {
      get { return this._assignResponse; }
    }

    public string Pr_Code
    {
      get { return this._custLine != null ? this._custLine.Pr_Code : this._estLine.Pr_Code; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Pr_Code = value;
        }
        else
        {
          this._estLine.Pr_Code = value;
        }
      }
    }

    public string Units
    {
      get { return (this._custLine != null ? this._custLine.Units : this._estLine.Units); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Units = value;
        }
        else
        {
          this._estLine.Units = value;
        }
      }
    }

    public RollGoodUnits UnitsFlag
    {
      get { return (this._custLine != null ? this._custLine.UnitsFlag : this._estLine.UnitsFlag); }
    }

    /// <summary>
    /// Order lines also push the new type onto their shipping record, and Save repeats this before
    /// saving.
    /// </summary>
    public string Inv_Type
    {
      get { return (this._custLine != null ? this._custLine.Inv_Type : this._estLine.Inv_Type); }

      set
      {
        if (this._custLine != null)
        {
          this._custLine.Inv_Type = value;
        }
        else
        {
          this._estLine.Inv_Type = value;
        }

        if (this.ShipTo != null)
        {
          this.ShipTo.Inv_Type = value;
        }
      }
    }

    public InventoryType InventoryTypeFlag
    {
      get { return (this._custLine != null ? this._custLine.InventoryTypeFlag : this._estLine.InventoryTypeFlag); }
    }

    /// <summary>
    /// Works back from the selling price to a retail price. When any referral or discount-level
    /// feature is on, Price is divided by one minus the client discount for the line's product
    /// code: a Price of 80 with a 0.2 discount gives 80 / 0.8 = 100.00. In the standard mode of
    /// that setting the level-one or level-two discount is used. With none of these, the inventory
    /// price, then a product price level, then the level discounts are tried.
    /// </summary>
    public double RetailPrice
    {
      get
      {
        // isFlagOne marks product codes that are listed as level-one discount codes. In both
        // discount branches it selects level one over level two.
        bool isFlagOne = false;
        foreach (string code in DbLogon.SystemConfiguration.OrderEntry.LevelOneDiscountCodes)
        {
          if (code == this.Pr_Code)
          {
            isFlagOne = true;
            break;
          }
        }

        // Built on every read, whichever branch is taken.
        ReferralTotaler referralTotaler = new ReferralTotaler(this.OwningOrder);

        double retailPrice = 0;
        if (DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable
          || DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable
          || DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral
          || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus)
        {
          retailPrice =
            MathHelper.Round(this.Price / (1 - referralTotaler.ClientDiscountFromDiscountLevels(this.Pr_Code)), 2);
        }
        else if (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Standard)
        {
          if (isFlagOne)
          {
            retailPrice = MathHelper.Round(this.Price / (1 - referralTotaler.PSClientLevelOneDisc), 2);
          }
          else
          {
            retailPrice = MathHelper.Round(this.Price / (1 - referralTotaler.PSClientLevelTwoDisc), 2);
          }
        }
        else
        {
          // Inventory info takes precedence when present, and its Price is returned without
          // rounding.
          if (this.LineInvInfo != null)
          {
            retailPrice = this.LineInvInfo.Price;
          }
          else if (this.LineProductInfo != null)
          {
            // Price level 1 is used unless price levels are enabled, in which case the configured
            // default level applies. Anything outside 1 to 13 falls back to 1, so a configured
            // level of 14 returns Price1, while 13 returns MSRP.
            int priceLevel = 1;
            if (DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel != UsePriceLevel.DoNotUse)
            {
              priceLevel = DbLogon.SystemConfiguration.OrderEntry.DefaultPriceLevel;
            }

            if (priceLevel < 1 || priceLevel > 13)
            {
              priceLevel = 1;
            }

            switch (priceLevel)
            {
              case 1:
                retailPrice = this.LineProductInfo.Price1;
                break;
              case 2:
                retailPrice = this.LineProductInfo.Price2;
                break;
              case 3:
                retailPrice = this.LineProductInfo.Price3;
                break;
              case 4:
                retailPrice = this.LineProductInfo.Price4;
                break;
              case 5:
                retailPrice = this.LineProductInfo.Price5;
                break;
              case 6:
                retailPrice = this.LineProductInfo.Price6;
                break;
              case 7:
                retailPrice = this.LineProductInfo.Price7;
                break;
              case 8:
                retailPrice = this.LineProductInfo.Price8;
                break;
              case 9:
                retailPrice = this.LineProductInfo.Price9;
                break;
              case 10:
                retailPrice = this.LineProductInfo.Price10;
                break;
              case 11:
                retailPrice = this.LineProductInfo.Price11;
                break;
              case 12:
                retailPrice = this.LineProductInfo.Price12;
                break;
              case 13:
                retailPrice = this.LineProductInfo.MSRP;
                break;
              default:
                break;
            }
          }
          else
          {
            // With no inventory or product reference, the discount formula of the standard branch
            // is used.
            if (isFlagOne)
            {
              retailPrice = MathHelper.Round(this.Price / (1 - referralTotaler.PSClientLevelOneDisc), 2);
            }
            else
            {
              retailPrice = MathHelper.Round(this.Price / (1 - referralTotaler.PSClientLevelTwoDisc), 2);
            }
          }
        }

        return retailPrice;
      }
    }


    public Dictionary<string, string> UnReferenceReason { get; set; }

    /// <summary>
    /// Inventory is reported when inventory info exists and either the status is other than Unknown
    /// and GeneratePurchaseOrder or the quote line has a system reference. Otherwise product info
    /// gives Products. An order line in GeneratePurchaseOrder status with both infos loaded
    /// therefore reports Products.
    /// </summary>
    public LineReferenceType ReferenceInfo
    {
      get
      {
        LineReferenceType result = LineReferenceType.UnReferenced;

        if (this.LineInvInfo != null
                && ((this.StatusFlag != OrderLineStatus.Unknown
                  && this.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
                  || (this.IsQuoteLine && this.Inv_SysRefNum_Quote != 0)))
        {
          result = LineReferenceType.Inventory;
        }
        else if (this.LineProductInfo != null)
        {
          result = LineReferenceType.Products;
        }

        return result;
      }
    }


    public string Inv_Num
    {
      get { return this._custLine != null ? this._custLine.Inv_Num : this._estLine.Inv_Num; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Inv_Num = value;
        }
        else
        {
          this._estLine.Inv_Num = value;
        }

        // Setting the invoice number cascades to extra data, to shipping (order lines only,
        // through ShipTo) and to every work order line, so their keys stay matched to the line.
        if (this.LineExtra != null)
        {
          this.LineExtra.Inv_Num = value;
        }

        if (this.ShipTo != null)
        {
          this.ShipTo.Inv_Num = value;
        }

        foreach (WorkOrderLine wol in this.WorkOrderLines)
        {
          wol.Inv_Num = value;
        }
      }
    }

    public string Roll_Item_Num
    {
      get { return this._custLine != null ? this._custLine.Roll_Item_Num : this._estLine.Roll_Item_Num; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Roll_Item_Num = value;
        }
        else
        {
          this._estLine.Roll_Item_Num = value;
        }
      }
    }

    public string Style
    {
      get { return this._custLine != null ? this._custLine.Style : this._estLine.Style; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Style = value;
        }
        else
        {
          this._estLine.Style = value;
        }
      }
    }

    public string Color
    {
      get { return this._custLine != null ? this._custLine.Color : this._estLine.Color; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Color = value;
        }
        else
        {
          this._estLine.Color = value;
        }
      }
    }

    public short Line_Num
    {
      get { return this._custLine != null ? this._custLine.Line_Num : this._estLine.Line_Num; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Line_Num = value;
        }
        else
        {
          this._estLine.Line_Num = value;
        }

        // Unlike Inv_Num, this assignment has no null check, so the setter requires LineExtra to
        // be set. The cascade then updates shipping and every work order line.
        this.LineExtra.Line_Num = value;
        if (this.ShipTo != null)
        {
          this.ShipTo.Line_Num = this.Line_Num;
        }

        foreach (WorkOrderLine wol in this.WorkOrderLines)
        {
          wol.Line_Num = value;
        }
      }
    }

    public double Qty
    {
      get { return this._custLine != null ? this._custLine.Qty : this._estLine.Qty; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Qty = value;
        }
        else
        {
          this._estLine.Qty = value;
        }
      }
    }

    public double Net_Cost
    {
      get { return (this._custLine != null ? this._custLine.Net_Cost : this._estLine.Net_Cost); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Net_Cost = value;
        }
        else
        {
          this._estLine.Net_Cost = value;
        }
      }
    }

    public double Grs_Cost
    {
      get { return (this._custLine != null ? this._custLine.Grs_Cost : this._estLine.Grs_Cost); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Grs_Cost = value;
        }
        else
        {
          this._estLine.Grs_Cost = value;
        }
      }
    }

    public double Freight
    {
      get { return this._custLine != null ? this._custLine.Freight : this._estLine.Freight; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Freight = value;
        }
        else
        {
          this._estLine.Freight = value;
        }
      }
    }

    public double Price
    {
      get { return this._custLine != null ? this._custLine.Price : this._estLine.Price; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Price = value;
        }
        else
        {
          this._estLine.Price = value;
        }
      }
    }

    public double Line_Tot
    {
      get { return (this._custLine != null ? this._custLine.Line_Tot : this._estLine.Line_Tot); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Line_Tot = value;
        }
        else
        {
          this._estLine.Line_Tot = value;
        }
      }
    }

    public double Width
    {
      get { return (this._custLine != null ? this._custLine.Width : this._estLine.Width); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Width = value;
        }
        else
        {
          this._estLine.Width = value;
        }
      }
    }

    public double Prof_Perc
    {
      get { return this._custLine != null ? this._custLine.Prof_Perc : this._estLine.Prof_Perc; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Prof_Perc = value;
        }
        else
        {
          this._estLine.Prof_Perc = value;
        }
      }
    }

    public double Commission_Perc
    {
      get { return (this._custLine != null ? this._custLine.Commission_Perc : this._estLine.Commission_Perc); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Commission_Perc = value;
        }
        else
        {
          this._estLine.Commission_Perc = value;
        }
      }
    }

    public int PBSeqNum // (Used For "Sample Taken" Field)
    {
      get { return (this._custLine != null ? this._custLine.PBSeqNum : this._estLine.PBSeqNum); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.PBSeqNum = value;
        }
        else
        {
          this._estLine.PBSeqNum = value;
        }
      }
    }

    public int ItemSeqNum
    {
      get { return this._custLine != null ? this._custLine.ItemSeqNum : this._estLine.ItemSeqNum; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.ItemSeqNum = value;
        }
        else
        {
          this._estLine.ItemSeqNum = value;
        }
      }
    }

    public Date JobCostDate
    {
      get { return (this._custLine != null ? this._custLine.JobCostDate : this._estLine.JobCostDate); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.JobCostDate = value;
        }
        else
        {
          this._estLine.JobCostDate = value;
        }
      }
    }

    /// <summary>
    /// Reads directly from inventory info, so it requires LineInvInfo to be loaded.
    /// </summary>
    public Date Date_Rcvd
    {
      get { return this.LineInvInfo.Date_Rcvd; }
    }

    public Date CutDate
    {
      get { return (this._custLine != null ? this._custLine.CutDate : this._estLine.CutDate); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.CutDate = value;
        }
        else
        {
          this._estLine.CutDate = value;
        }
      }
    }

    public string Supplier
    {
      get { return (this._custLine != null ? this._custLine.Supplier : this._estLine.Supplier); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Supplier = value;
        }
        else
        {
          this._estLine.Supplier = value;
        }
      }
    }

    public string SerialNo
    {
      get { return (this._custLine != null ? this._custLine.SerialNo : this._estLine.SerialNo); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.SerialNo = value;
        }
        else
        {
          this._estLine.SerialNo = value;
        }
      }
    }

    public bool UseTaxLine
    {
      get { return (this._custLine != null ? this._custLine.UseTaxLine : this._estLine.UseTaxLine); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.UseTaxLine = value;
        }
        else
        {
          this._estLine.UseTaxLine = value;
        }
      }
    }

    public double Change
    {
      get { return (this._custLine != null ? this._custLine.Change : this._estLine.Change); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Change = value;
        }
        else
        {
          this._estLine.Change = value;
        }
      }
    }

    public Date InstallDate
    {
      get { return (this._custLine != null ? this._custLine.InstallDate : this._estLine.InstallDate); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.InstallDate = value;
        }
        else
        {
          this._estLine.InstallDate = value;
        }
      }
    }

    public double Load
    {
      get { return (this._custLine != null ? this._custLine.Load : this._estLine.Load); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Load = value;
        }
        else
        {
          this._estLine.Load = value;
        }
      }
    }

    /// <summary>
    /// Identity of the line. Equals and GetHashCode compare this value, and Assign and UnAssign use
    /// it to reload the stored record.
    /// </summary>
    public int SeqNum
    {
      get { return (this._custLine != null ? this._custLine.SeqNum : this._estLine.SeqNum); }
      internal set
      {
        if (this._custLine != null)
        {
          this._custLine.SeqNum = value;
        }
        else
        {
          this._estLine.SeqNum = value;
        }
      }
    }

    public double POCost
    {
      get { return (this._custLine != null ? this._custLine.POCost : this._estLine.POCost); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.POCost = value;
        }
        else
        {
          this._estLine.POCost = value;
        }
      }
    }

    public double GST
    {
      get { return (this._custLine != null ? this._custLine.GST : this._estLine.GST); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.GST = value;
        }
        else
        {
          this._estLine.GST = value;
        }
      }
    }

    public Date DelTktDate
    {
      get { return (this._custLine != null ? this._custLine.DelTktDate : this._estLine.DelTktDate); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.DelTktDate = value;
        }
        else
        {
          this._estLine.DelTktDate = value;
        }
      }
    }

    public int LineGroup
    {
      get { return (this._custLine != null ? this._custLine.LineGroup : this._estLine.LineGroup); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.LineGroup = value;
        }
        else
        {
          this._estLine.LineGroup = value;
        }
      }
    }

    public double Overhead
    {
      get { return (this._custLine != null ? this._custLine.Overhead : this._estLine.Overhead); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Overhead = value;
        }
        else
        {
          this._estLine.Overhead = value;
        }
      }
    }

    public double UserReal1
    {
      get { return (this._custLine != null ? this._custLine.UserReal1 : this._estLine.UserReal1); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.UserReal1 = value;
        }
        else
        {
          this._estLine.UserReal1 = value;
        }
      }
    }

    public string InsertedBy
    {
      get { return this._custLine != null ? this._custLine.InsertedBy : this._estLine.InsertedBy; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.InsertedBy = value;
        }
        else
        {
          this._estLine.InsertedBy = value;
        }
      }
    }

    public DateTime? InsertedDateTime
    {
      get { return (this._custLine != null ? this._custLine.InsertedDateTime : this._estLine.InsertedDateTime); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.InsertedDateTime = value;
        }
        else
        {
          this._estLine.InsertedDateTime = value;
        }
      }
    }

    public string LastChangedBy
    {
      get { return this._custLine != null ? this._custLine.LastChangedBy : this._estLine.LastChangedBy; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.LastChangedBy = value;
        }
        else
        {
          this._estLine.LastChangedBy = value;
        }
      }
    }

    public DateTime? LastChangedDateTime
    {
      get { return (this._custLine != null ? this._custLine.LastChangedDateTime : this._estLine.LastChangedDateTime); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.LastChangedDateTime = value;
        }
        else
        {
          this._estLine.LastChangedDateTime = value;
        }
      }
    }

    public double OverheadMarginPercent
    {
      get
      {
        return (this._custLine != null ? this._custLine.OverheadMarginPercent : this._estLine.OverheadMarginPercent);
      }

      set
      {
        if (this._custLine != null)
        {
          this._custLine.OverheadMarginPercent = value;
        }
        else
        {
          this._estLine.OverheadMarginPercent = value;
        }
      }
    }

    public byte PriceLevel
    {
      get { return (this._custLine != null ? this._custLine.PriceLevel : this._estLine.PriceLevel); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.PriceLevel = value;
        }
        else
        {
          this._estLine.PriceLevel = value;
        }
      }
    }

    /// <summary>
    /// The lock lives on LineExtra for both kinds of line, so both branches read and write the same
    /// field.
    /// </summary>
    public OrderLineLocked LineLockFlag
    {
      get
      {
        OrderLineLocked lineLockFlag;
        if (this._custLine != null)
        {
          lineLockFlag = this.LineExtra.TotalLockedFlag;
        }
        else
        {
          lineLockFlag = this.LineExtra.TotalLockedFlag;
        }

        return lineLockFlag;
      }

      set
      {
        if (this._custLine != null)
        {
          this.LineExtra.TotalLockedFlag = value;
        }
        else
        {
          this.LineExtra.TotalLockedFlag = value;
        }
      }
    }

    /// <summary>
    /// Stored as a byte on the record. Reads convert it with IntToEnum, passing Reserved as the
    /// default value.
    /// </summary>
    public InTransit InTransit
    {
      get
      {
        return (this._custLine != null
            ? ((int)this._custLine.InTransit).IntToEnum(InTransit.Reserved)
            : ((int)this._estLine.InTransit).IntToEnum(InTransit.Reserved));
      }

      set
      {
        if (this._custLine != null)
        {
          this._custLine.InTransit = (byte)value;
        }
        else
        {
          this._estLine.InTransit = (byte)value;
        }
      }
    }

    public bool Notified
    {
      get { return (this._custLine != null ? this._custLine.Notified : this._estLine.Notified); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Notified = value;
        }
        else
        {
          this._estLine.Notified = value;
        }
      }
    }

    public int SkillSeqNum
    {
      get { return (this._custLine != null ? this._custLine.SkillSeqNum : this._estLine.SkillSeqNum); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.SkillSeqNum = value;
        }
        else
        {
          this._estLine.SkillSeqNum = value;
        }
      }
    }

    public double ProvRateDiff
    {
      get { return (this._custLine != null ? this._custLine.ProvRateDiff : this._estLine.ProvRateDiff); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.ProvRateDiff = value;
        }
        else
        {
          this._estLine.ProvRateDiff = value;
        }
      }
    }

    public bool TBD_Color
    {
      get { return (this._custLine != null ? this._custLine.TBD_Color : this._estLine.TBD_Color); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.TBD_Color = value;
        }
        else
        {
          this._estLine.TBD_Color = value;
        }
      }
    }

    public double Special_POCost
    {
      get { return this._custLine != null ? this._custLine.Special_POCost : this._estLine.Special_POCost; }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Special_POCost = value;
        }
        else
        {
          this._estLine.Special_POCost = value;
        }
      }
    }

    public string Special_POCost_Ref
    {
      get
      {
        return this._custLine != null ? this._custLine.Special_POCost_Ref : this._estLine.Special_POCost_Ref;
      }

      set
      {
        if (this._custLine != null)
        {
          this._custLine.Special_POCost_Ref = value;
        }
        else
        {
          this._estLine.Special_POCost_Ref = value;
        }
      }
    }

    public int Inv_SysRefNum_Quote
    {
      get { return (this._custLine != null ? this._custLine.Inv_SysRefNum_Quote : this._estLine.Inv_SysRefNum_Quote); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.Inv_SysRefNum_Quote = value;
        }
        else
        {
          this._estLine.Inv_SysRefNum_Quote = value;
        }
      }
    }

    /// <summary>
    /// Extra, product and inventory data held beside the record. LineProductInfo and LineInvInfo
    /// stay null until loaded, and Save and Merge fetch them on demand.
    /// </summary>
    public LineExtra LineExtra { get; internal set; }
    public LineProductInfo LineProductInfo { get; set; }
    public LineInvInfo LineInvInfo { get; internal set; }

    public override bool ExistsInDatabase
    {
      get
      {
        return this._custLine != null ? this._custLine.ExistsInDatabase : this._estLine.ExistsInDatabase;
      }
    }

    /// <summary>
    /// A line is an insert whenever its record does not yet exist in the database.
    /// </summary>
    public override bool IsInsert
    {
      get
      {
        if (this.ExistsInDatabase)
        {
          return false;
        }

        return true;
      }
    }

    public double RollLength
    {
      get { return (this._custLine != null ? this._custLine.RollLength : this._estLine.RollLength); }
      set
      {
        if (this._custLine != null)
        {
          this._custLine.RollLength = value;
        }
        else
        {
          this._estLine.RollLength = value;
        }
      }
    }


    /// <summary>
    /// Price-list, color and bill quantity live on LineExtra rather than on the record. They need
    /// LineExtra to be set and are saved with it.
    /// </summary>
    public int PriceListSeqNum
    {
      get
      {
        return this.LineExtra.PriceListSeqNum;
      }

      set
      {
        this.LineExtra.PriceListSeqNum = value;
      }
    }

    public int ColorSeqNum
    {
      get
      {
        return this.LineExtra.ColorSeqNum;
      }

      set
      {
        this.LineExtra.ColorSeqNum = value;
      }
    }

    public double BillQty
    {
      get
      {
        return this.LineExtra.BillQty;
      }

      set
      {
        this.LineExtra.BillQty = value;
      }
    }

    public PROREFLN PROREFLN
    {
      get { return this._pROREFLN; }
      set { this._pROREFLN = value; }
    }

    public bool SampleTaken
    {
      get
      {
        bool sampleTaken = false;
        // Sample-taken status is encoded on quote lines as a nonzero PBSeqNum. Order lines always
        // report false.
        if (this.IsQuoteLine && this.PBSeqNum != 0)
        {
          sampleTaken = true;
        }

        return sampleTaken;
      }

      // For quote lines, setting the flag writes 1 or 0 into PBSeqNum. For order lines it does
      // nothing.
      set
      {
        if (this.IsQuoteLine)
        {
          if (value)
          {
            this.PBSeqNum = 1;
          }
          else
          {
            this.PBSeqNum = 0;
          }
        }
      }
    }

    /// <summary>
    /// Set to true by Split and, on every line of the order, by the receiving paths.
    /// </summary>
    public bool AlreadyTotaled
    {
      get;
      set;
    }




    /// <summary> Gets or sets the internal note. </summary>
    public CommentsBuffer InternalNote { get; internal set; }

    /// <summary> Gets or sets the custom note. </summary>
    public CommentsBuffer CustomNote { get; internal set; }

    /// <summary> Gets or sets the attachments. </summary>
    public List<Attachment> Attachments { get; internal set; }

    /// <summary> Gets or sets the workorder lines. </summary>
    public List<WorkOrderLine> WorkOrderLines { get; internal set; }
    public bool InventoryInfoHasChanged
    {
      get
      {
        bool result = false;
        if (this.IsOrderLine)
        {
          // Compares the backing values of Roll_Item_Num, ItemSeqNum and Pr_Code with the current
          // ones, defaulting to "", 0 and "00" when none is held. Any difference means the line
          // now points at different inventory.
          if (this._custLine.GetBackingFieldValue("Roll_Item_Num", "") != this.Roll_Item_Num
            || this._custLine.GetBackingFieldValue("ItemSeqNum", 0) != this.ItemSeqNum
            || this._custLine.GetBackingFieldValue("Pr_Code", "00") != this.Pr_Code)
          {
            result = true;
          }
        }
        else
        {
          if (this._estLine.GetBackingFieldValue("Roll_Item_Num", "") != this.Roll_Item_Num
            || this._estLine.GetBackingFieldValue("ItemSeqNum", 0) != this.ItemSeqNum
            || this._estLine.GetBackingFieldValue("Pr_Code", "00") != this.Pr_Code)
          {
            result = true;
          }
        }

        return result;
      }
    }

    /// <summary>
    /// Load percentage applied by Load.CalculateLoad in Save. Save resets it to 0 after use, except
    /// where it is taken from product info.
    /// </summary>
    public double LoadPercent { get; set; }

    #region ProductionTracking

    /// <summary>
    /// Production-tracking values exist only on order records. Quote lines report false and an
    /// empty name.
    /// </summary>
    public bool ReadyToProcessPT
    {
      get
      {
        return this._custLine != null && this._custLine.ReadyToProcessPT;
      }
    }

    public string PickedBy
    {
      get
      {
        return (this._custLine != null) ? this._custLine.PickedBy : "";
      }
    }

    /// <summary>
    /// When set, Save still validates, recalculates overhead and saves the order record for lines
    /// on booked or job-costed orders and for billing lines, which the main path skips.
    /// </summary>
    internal bool InCosting { get; set; }
    #endregion
    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the backing field value.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="defaultValue">The default value.</param>
    public override T GetBackingFieldValue<T>(string propertyName, T defaultValue)
    {
      // Backing values come from whichever underlying record is set.
      if (this._custLine != null)
      {
        return this._custLine.GetBackingFieldValue(propertyName, defaultValue);
      }
      else
      {
        return this._estLine.GetBackingFieldValue(propertyName, defaultValue);
      }
    }

    /// <summary>
    /// Shows the line number of the underlying record.
    /// </summary>
    public override string ToString()
    {
      if (this._custLine != null)
      {
        return this._custLine.Line_Num.ToString();
      }

      return this._estLine.Line_Num.ToString();
    }

    /// <summary>
    /// Equality uses SeqNum alone, so any two lines with the same SeqNum compare equal, including
    /// two with SeqNum 0. Combine relies on this to recognise the surviving line among the reloaded
    /// copies.
    /// </summary>
    public override bool Equals(object obj)
    {
      return
          (obj != null && (obj is OrderLine) && ((OrderLine)obj).SeqNum == this.SeqNum);
    }

    /// <summary>
    /// The hash uses SeqNum to match Equals, so a line's hash changes when its SeqNum is assigned
    /// or cleared.
    /// </summary>
    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public override IDataValidator GetDataValidator()
    {
      // Builds one validator that combines the record, shipping for order lines, extra data and
      // each work order line. Save calls it twice, before and after recalculating the line.
      OrderLineValidator validator = new OrderLineValidator(this);

      if (this.IsOrderLine)
      {
        validator.AddValidator(this._custLine.GetDataValidator());
        if (this.ShipTo != null)
        {
          validator.AddValidator(this.ShipTo.GetDataValidator());
        }
      }
      else
      {
        validator.AddValidator(this._estLine.GetDataValidator());
      }

      validator.AddValidator(this.LineExtra.GetDataValidator());

      foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
      {
        validator.AddValidator(workOrderLine.GetDataValidator());
      }

      return validator;
    }

    /// <summary>
    /// Returns the first work order line with that line number, or null when none matches.
    /// </summary>
    public WorkOrderLine GetWorkOrderLine(int inLineNum)
    {
      WorkOrderLine workOrderLine = null;
      foreach (WorkOrderLine wol in this.WorkOrderLines)
      {
        if (wol.Line_Num == inLineNum)
        {
          workOrderLine = wol;
          break;
        }
      }

      return workOrderLine;
    }

    #region Splitting Apart Lines

    /// <summary>
    /// Works only for roll-good product codes and returns null otherwise. The line's current length
    /// and the requested length are each multiplied by Width and divided by 9, then rounded to the
    /// product's digits, before Split is called. A Width of 12 and a splitLength of 30 give 30 * 12
    /// / 9 = 40.
    /// </summary>
    public OrderLine SplitByLength(double splitLength)
    {
      // only rolled and projectedRolled
      OrderLine splitLine = null;

      if (UnitQuantityConversionHelper.IsRollGoods(this.Pr_Code))
      {
        double originalLength = MathHelper.Round(UnitQuantityConversionHelper.GetLength(this.Pr_Code, this.Qty, this.Width) * this.Width / 9,
                                UnitQuantityConversionHelper.RoundingDigits(this.Pr_Code));

        double splitFeet = MathHelper.Round(splitLength * this.Width / 9,
                                UnitQuantityConversionHelper.RoundingDigits(this.Pr_Code));

        // Split checks the converted split amount against Qty before splitting.
        splitLine = this.Split(originalLength, splitFeet);
      }

      return splitLine;
    }

    /// <summary>
    /// Splits by plain quantity only when roll goods are measured in linear meters or the product
    /// is not a roll good. In other cases it returns null, and roll goods go through SplitByLength.
    /// </summary>
    public OrderLine SplitByQuantity(double splitQuantity)
    {
      OrderLine splitLine = null;

      if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter
        || !UnitQuantityConversionHelper.IsRollGoods(this.Pr_Code))
      {
        splitLine = this.Split(this.Qty, splitQuantity);
      }

      return splitLine;
    }
    #endregion

    /// <summary>
    /// Merges the lines with the given sequence numbers into the first one. The first number
    /// selects the line and its order (a quote, or an original invoice), and the list must not be
    /// empty because element 0 is read first. Quantities, line totals, GST and bill quantity are
    /// summed, while price and change are averaged: lines with Qty 5 and 3 and prices 10 and 12
    /// give Qty 8 and Price 11.00. Returns the response together with the combined line, which is
    /// null when the first line or its order is not found.
    /// </summary>
    public static Tuple<OperationResponseList, OrderLine> Combine(List<int> inLineSeqNums, OrderTypeFlag inInvType = OrderTypeFlag.Order)
    {
      OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "OrderLine");
      CustLine lineToLoad = null;
      EstLine estLineToLoad = null;
      Order orderToLoad = null;
      OrderLine combinedLine = null;
      double totalQty = 0;
      double totalPrice = 0;
      double totalLineTotal = 0;
      double totalChange = 0;
      double totalGST = 0;
      double totalBillQty = 0;

      if (inInvType == OrderTypeFlag.Quote)
      {
        estLineToLoad = EstLine.Get(inLineSeqNums[0]);
        if (estLineToLoad != null)
        {
          orderToLoad = new Order(Estimate.Get(estLineToLoad.Inv_Num), true, true);
        }
        else
        {
          response.AddResult("Combine", "Error finding line");
        }

        if (orderToLoad != null)
        {
          // The combined line is built with extra data but without notes or attachments. The order
          // branch below does the same.
          combinedLine = new OrderLine(orderToLoad, estLineToLoad, true, false, false);
        }
        else
        {
          response.AddResult("Combine", "Error finding order");
        }
      }
      else
      {
        lineToLoad = CustLine.Get(inLineSeqNums[0]);
        if (lineToLoad != null)
        {
          orderToLoad = new Order(Header.Get(lineToLoad.Inv_Num, InvoiceType.OriginalInvoice), true, true);
        }
        else
        {
          response.AddResult("Combine", "Error finding line");
        }

        if (orderToLoad != null)
        {
          combinedLine = new OrderLine(orderToLoad, lineToLoad, true, false, false);
        }
        else
        {
          response.AddResult("Combine", "Error finding order");
        }
      }


      if (combinedLine != null)
      {
        // The first line is checked before the transaction starts. The same check is repeated for
        // each line inside it.
        if (combinedLine.InventoryTypeFlag == InventoryType.Service && combinedLine.StatusFlag == OrderLineStatus.OnOrder)
        {
          response.AddResult("Combine", "Cannot combine On Order Service lines");
        }

        if (!response.IsError)
        {
          // All changes share one transaction, which is committed only if no step reported an
          // error.
          using (SqlCommand sqlCommand = DbLogon.SqlCommand)
          {
            DbLogon.BeginTransation(sqlCommand);

            // The lines are reloaded as separate objects, the first one included. Its work order
            // lines are handled through this copy, while combinedLine receives the totals.
            List<OrderLine> linesToProcess = OrderLine.Get(orderToLoad, inLineSeqNums, true, false, false);
            foreach (OrderLine linesToProcessItem in linesToProcess)
            {
              // An on-order service line stops the loop. The totals stay partial, but the error in
              // the response makes the transaction roll back after the save below.
              if (linesToProcessItem.InventoryTypeFlag == InventoryType.Service
                && linesToProcessItem.StatusFlag == OrderLineStatus.OnOrder)
              {
                response.AddResult("Combine", "Cannot combine On Order Service lines");
                break;
              }

              totalQty += linesToProcessItem.Qty;
              totalPrice += linesToProcessItem.Price;
              totalLineTotal += linesToProcessItem.Line_Tot;
              totalChange += linesToProcessItem.Change;
              totalGST += linesToProcessItem.GST;
              totalBillQty += linesToProcessItem.BillQty;

              // The work order lines of every line are renumbered to the combined line's number
              // and saved, so they outlive the deletion of their own line.
              foreach (WorkOrderLine wol in linesToProcessItem.WorkOrderLines)
              {
                wol.Line_Num = combinedLine.Line_Num;
                response.AddResults(wol.Save(false));
              }

              // The surviving line is recognised by SeqNum through Equals. The other lines have
              // their work order lines cleared first, so Delete does not remove the rows that were
              // just moved.
              if (!linesToProcessItem.Equals(combinedLine))
              {
                linesToProcessItem.WorkOrderLines.Clear();
                response.AddResults(linesToProcessItem.Delete(false));
              }
            }

            combinedLine.Qty = totalQty;
            combinedLine.BillQty = totalBillQty;
            combinedLine.Line_Tot = totalLineTotal;
            combinedLine.GST = totalGST;
            // Price and Change are averaged over the line count, not weighted by quantity.
            combinedLine.Price = MathHelper.Round(totalPrice / linesToProcess.Count, 2);
            combinedLine.Change = MathHelper.Round(totalChange / linesToProcess.Count, 2);

            response.AddResults(combinedLine.Save(false));
            if (!response.IsError)
            {
              DbLogon.Commit(sqlCommand);
            }
            else
            {
              DbLogon.RollBack(sqlCommand);
            }
          }
        }
      }

      return new Tuple<OperationResponseList, OrderLine>(response, combinedLine);
    }

    /// <summary>
    /// Splits the specified original quantity.
    /// </summary>
    /// <param name="originalQuantity">The original quantity.</param>
    /// <param name="splitLineQuanity">The split line quanity.</param>
    private OrderLine Split(double originalQuantity, double splitLineQuanity)
    {
      // Moves splitLineQuanity into a new line appended to the owning order and leaves
      // originalQuantity minus that amount on this line. The split amount must be above 0 and
      // below Qty; otherwise null is returned and nothing changes. Neither line is saved here.
      OrderLine newOrderLine = null;
      double tempOldQty;
      double orgQty = this.Qty;
      tempOldQty = this.BillQty;

      if (splitLineQuanity > 0 && splitLineQuanity < this.Qty)
      {
        double locLineTot = this.Line_Tot;
        double tempGST = this.GST;

        // The copy keeps its kind and all values. It gets the order's next line number and starts
        // with no work order lines.
        newOrderLine = new OrderLine(this.OwningOrder, this, false);
        newOrderLine.Line_Num = this.OwningOrder.GetNextOrderLineNumber();
        newOrderLine.WorkOrderLines = new List<WorkOrderLine>();
        this.OwningOrder.Lines.Add(newOrderLine);


        double locOrigQty = MathHelper.Round(originalQuantity,
                                UnitQuantityConversionHelper.RoundingDigits(this.Pr_Code));

        double locQtyA = originalQuantity - splitLineQuanity;

        this.Qty = MathHelper.Round(locQtyA, UnitQuantityConversionHelper.RoundingDigits(this.Pr_Code));

        // Bill quantity is shared in proportion. With Qty 10, BillQty 20 and a split of 4, this
        // line keeps 20 - 4/10 * 20 = 12, and the new line, which copied 20, keeps 20 - 12 = 8.
        if (this.LineExtra.BillQty != 0)
        {
          this.LineExtra.BillQty -= (splitLineQuanity / locOrigQty) * this.LineExtra.BillQty;
        }

        locOrigQty = newOrderLine.Qty;
        // The new quantity is originalQuantity minus the remaining part, which is the split amount
        // rounded to the product's digits: 10 - 6 = 4.
        newOrderLine.Qty = MathHelper.Round(originalQuantity - locQtyA,
                                UnitQuantityConversionHelper.RoundingDigits(this.Pr_Code));
        if (newOrderLine.LineExtra.BillQty != 0)
        {
          newOrderLine.LineExtra.BillQty -= this.LineExtra.BillQty;
        }

        // Both lines get the configured lock mode and are marked AlreadyTotaled.
        this.LineExtra.TotalLockedFlag = DbLogon.SystemConfiguration.OrderEntry.LineLock;
        this.AlreadyTotaled = true;
        // GST and the line total are divided in proportion to quantity. With Qty 10 split by 4,
        // GST 5, Price 15 and Line_Tot 150, this line gets 5 / (10 / 6) = 3.00 and 15 * 6 = 90.00.
        // The new line gets 5 - 3 = 2.00 and 150 - 90 = 60.00, so the pair adds up to the
        // original.
        this.GST = MathHelper.Round(tempGST / (orgQty / locQtyA), 2);
        this.Line_Tot = MathHelper.Round(this.Price * locQtyA, 2);

        newOrderLine.LineExtra.TotalLockedFlag = DbLogon.SystemConfiguration.OrderEntry.LineLock;
        newOrderLine.AlreadyTotaled = true;
        newOrderLine.Price = this.Price;
        newOrderLine.GST = MathHelper.Round(tempGST - (tempGST / (orgQty / locQtyA)), 2);
        newOrderLine.Line_Tot = MathHelper.Round(locLineTot - (this.Price * locQtyA), 2);
      }

      return newOrderLine;
    }

    public void Merge(Order owningOrder, OrderLineJsonModel changedJsonLineModel, OrderLine changedOrderLine)
    {
      // Applies a changed line from the client. On orders that are not booked or job costed, the
      // records, DeleteLine, invoice type and extra data are taken from changedOrderLine. On
      // booked orders those are kept, and only shipping, notes, the initial status and existing
      // work order lines are merged. Both note buffers must be set on this line and on
      // changedOrderLine.
      if (changedOrderLine != null)
      {
        if (!owningOrder.IsBookedOrJobcosted)
        {
          this._owningOrder = owningOrder;

          this._estLine = changedOrderLine.EstLine;
          this._custLine = changedOrderLine.CustLine;
          this.DeleteLine = changedOrderLine.DeleteLine;
          this._invoiceType = changedOrderLine.Inv_Type.GetInvoiceType();

          this.LineExtra.Merge(changedOrderLine.LineExtra);
        }

        // Absent reference data is fetched after the record swap, so the lookups use the incoming
        // keys.
        if (this.LineInvInfo == null)
        {
          this.LineInvInfo = LineInvInfo.Get(this);
        }

        if (this.LineProductInfo == null)
        {
          this.LineProductInfo = LineProductInfo.Get(this.Inv_Num, this.Line_Num, owningOrder.IsQuote);
        }

        if (this.ShipTo != null)
        {
          this.ShipTo.Merge(changedOrderLine.ShipTo);
        }

        // Note text is copied even on booked orders.
        this.InternalNote.Html = changedOrderLine.InternalNote.Html;
        this.CustomNote.Html = changedOrderLine.CustomNote.Html;

        this.InitalLineStatus = changedOrderLine.InitalLineStatus;

        bool garbed = false;
        List<WorkOrderLine> newWorkOrderLines = new List<WorkOrderLine>();
        // Incoming work order lines are matched by SeqNum. A match is merged in place whatever the
        // order's state, while an unmatched line is added only on editable orders. Because
        // matching is by SeqNum, an incoming line with SeqNum 0 merges into the first existing
        // line with SeqNum 0 instead of being added. Existing lines absent from the incoming data
        // are kept.
        foreach (WorkOrderLineJsonModel changedWorkOrderLineJsonModel in changedJsonLineModel.WorkOrderLines)
        {
          garbed = false;

          foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
          {
            if (workOrderLine.SeqNum == changedWorkOrderLineJsonModel.SeqNum)
            {
              WorkOrderLine changedWorkOrderLine = changedWorkOrderLineJsonModel.GetModel();
              workOrderLine.Merge(owningOrder, changedWorkOrderLine);
              workOrderLine.DeleteLine = changedWorkOrderLine.DeleteLine;
              garbed = true;
              break;
            }
          }

          if (!owningOrder.IsBookedOrJobcosted)
          {
            if (!garbed)
            {
              newWorkOrderLines.Add(changedWorkOrderLineJsonModel.GetModel());
            }
          }
        }

        // New lines are added after the loop, so they are never scanned as match candidates while
        // WorkOrderLines is being enumerated.
        this.WorkOrderLines.AddRange(newWorkOrderLines);
      }
    }

    internal void MergeLegacy(Order owningOrder, LegacyOrderLine changedLegacyOrderLine, OrderLine changedOrderLine)
    {
      if (changedOrderLine != null)
      {
        // Legacy-format counterpart of Merge. It differs in keeping audit fields and in replacing
        // shipping instead of merging it.
        if (!owningOrder.IsBookedOrJobcosted)
        {
          this._owningOrder = owningOrder;

          this._estLine = changedOrderLine.EstLine;
          this._custLine = changedOrderLine.CustLine;
          this.DeleteLine = changedOrderLine.DeleteLine;
          this._invoiceType = changedOrderLine.Inv_Type.GetInvoiceType();

          // The current audit fields are written onto the incoming extra data before merging, so
          // LineExtra.Merge keeps this line's inserted and changed stamps instead of the legacy
          // values.
          changedOrderLine.LineExtra.InsertedBy = this.LineExtra.InsertedBy;
          changedOrderLine.LineExtra.InsertedDateTime = this.LineExtra.InsertedDateTime;
          changedOrderLine.LineExtra.LastChangedBy = this.LineExtra.LastChangedBy;
          changedOrderLine.LineExtra.LastChangedDateTime = this.LineExtra.LastChangedDateTime;
          this.LineExtra.Merge(changedOrderLine.LineExtra);
        }

        if (this.LineInvInfo == null)
        {
          this.LineInvInfo = LineInvInfo.Get(this);
        }

        if (this.LineProductInfo == null)
        {
          this.LineProductInfo = LineProductInfo.Get(this.Inv_Num, this.Line_Num, owningOrder.IsQuote);
        }

        this.InternalNote.Html = changedOrderLine.InternalNote.Html;
        this.CustomNote.Html = changedOrderLine.CustomNote.Html;
        this.InitalLineStatus = changedOrderLine.InitalLineStatus;

        bool garbed = false;
        List<WorkOrderLine> newWorkOrderLines = new List<WorkOrderLine>();
        foreach (LegacyWorkOrderLine changedLegacyWorkOrderLine in changedLegacyOrderLine.WorkOrderLines)
        {
          garbed = false;

          foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
          {
            if (workOrderLine.SeqNum == changedLegacyWorkOrderLine.SeqNum)
            {
              WorkOrderLine changedWorkOrderLine = changedLegacyWorkOrderLine.GetModel(owningOrder, this);
              // Each matched work order line gets the same audit-field preservation.
              changedWorkOrderLine.InsertedBy = workOrderLine.InsertedBy;
              changedWorkOrderLine.InsertedDateTime = workOrderLine.InsertedDateTime;
              changedWorkOrderLine.LastChangedBy = workOrderLine.LastChangedBy;
              changedWorkOrderLine.LastChangedDateTime = workOrderLine.LastChangedDateTime;
              workOrderLine.Merge(owningOrder, changedWorkOrderLine);
              workOrderLine.DeleteLine = changedWorkOrderLine.DeleteLine;

              garbed = true;
              break;
            }
          }

          if (!garbed)
          {
            if (!owningOrder.IsBookedOrJobcosted)
            {
              newWorkOrderLines.Add(changedLegacyWorkOrderLine.GetModel(owningOrder, this));
            }
          }
        }

        // For order lines the incoming shipping object replaces the current one. Quote lines
        // ignore it through the ShipTo setter.
        if (this.IsOrderLine)
        {
          this.ShipTo = changedOrderLine.ShipTo;
        }

        this.WorkOrderLines.AddRange(newWorkOrderLines);
      }
    }

    public OperationResponseList Undeliver()
    {
      // Returns a line to Cut status and removes its pickup records in one transaction. The Save
      // inside sees the status change against the stored record, so its UnAssign and Assign rebook
      // the inventory for the Cut status.
      OperationResponseList response = new OperationResponseList(ModelOperation.Update, true, this);
      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {
        DbLogon.BeginTransation(sqlCommand);
        try
        {
          this.StatusFlag = OrderLineStatus.Cut;
          // Save's response replaces the initial one, and pickup removal runs only when the save
          // succeeded.
          response = this.Save(false);
          if (!response.IsError)
          {
            response.AddResults(ProcessPickupRecords.RemovePickUp(this));
          }
        }
        finally
        {
          // The commit decision depends only on errors recorded in the response.
          if (!response.IsError)
          {
            DbLogon.Commit(sqlCommand);
          }
          else
          {
            DbLogon.RollBack(sqlCommand);
          }
        }
      }
      return response;
    }


    /// <summary>
    /// Updates the line from purchase order.
    /// </summary>
    /// <param name="purOrder">The pur order.</param>
    /// <param name="setOnOrder">if set to <c>true</c> [set on order].</param>
    internal void UpdateFromPurchaseOrder(PurOrder purOrder, bool setOnOrder)
    {
      // Copies the purchase order's product, cost, price-list and color values onto the line and
      // its work order lines. InReceiving is set and stays set, so a later Save on this object
      // leaves inventory assignment alone. Nothing is saved here.
      if (purOrder != null)
      {
        this.InReceiving = true;
        this.Pr_Code = purOrder.Pr_Code;
        this.Net_Cost = purOrder.QuotedPrice;
        this.Grs_Cost = purOrder.QuotedPrice;
        // Overhead is recomputed after both costs are set, since it is derived from the line.
        this.Overhead = Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(this);
        this.PriceListSeqNum = purOrder.PriceListSeqNum;
        this.ColorSeqNum = purOrder.ColorSeqNum;

        // Only item inventory keeps the purchase order's ItemSeqNum; roll and service lines get 0.
        // Other inventory types leave the roll/item number unchanged.
        if (this.InventoryTypeFlag == InventoryType.Roll)
        {
          this.Roll_Item_Num = purOrder.ItemNum;
          this.ItemSeqNum = 0;
        }
        else if (this.InventoryTypeFlag == InventoryType.Item)
        {
          this.Roll_Item_Num = purOrder.ItemNum;
          this.ItemSeqNum = purOrder.ItemSeqNum;
        }
        else if (this.InventoryTypeFlag == InventoryType.Service)
        {
          this.Roll_Item_Num = purOrder.ItemNum;
          this.ItemSeqNum = 0;
        }

        this.Style = purOrder.PrivateStyle;
        this.Color = purOrder.PrivateColor;

        // Status becomes OnOrder only when requested. Otherwise it is left as it is.
        if (setOnOrder)
        {
          this.StatusFlag = OrderLineStatus.OnOrder;
        }

        // Workorderlines
        foreach (WorkOrderLine wol in this.WorkOrderLines)
        {
          wol.Style = purOrder.PrivateStyle;
          wol.Units = purOrder.Units;
          wol.Pr_Code = purOrder.Pr_Code;
          wol.Color = purOrder.PrivateColor;
          wol.InventNum = purOrder.ItemNum;
        }
      }
    }

    /// <summary>
    /// Adds the work order line.
    /// </summary>
    /// <returns>Work Order Line</returns>
    public WorkOrderLine AddWorkOrderLine()
    {
      // A new work order line starts with Qty 0 and is saved with the order line by Save.
      WorkOrderLine workOrderLine = new WorkOrderLine(this);
      workOrderLine.Qty = 0;
      this.WorkOrderLines.Add(workOrderLine);

      return workOrderLine;
    }

    /// <summary>
    /// Gets the max work order line number.
    /// </summary>
    public short GetMaxWorkOrderLineNumber()
    {
      // Takes the highest work order line number for the whole invoice from the database, or 0
      // when there is none, and raises it to any higher number held in memory. A stored maximum of
      // 4 and an unsaved line numbered 6 give 6, and GetNextWorkOrderLineNumber then returns 7.
      short result = 0;

      // In case workorderlines are trackable/saveable, check the the db first
      string baseTableName = WoLine.TABLE;
      // Quote lines read the quote work order table.
      if (this.IsQuoteLine)
      {
        baseTableName = WOLineQ.TABLE;
      }

      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {
        // The query filters on the invoice only, so the numbers are unique across all lines of the
        // invoice rather than per order line. NOLOCK lets the read go ahead without waiting on
        // other transactions.
        sqlCommand.CommandText = "SELECT MAX([Line_Num]) FROM [dbo].[" + baseTableName + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
        sqlCommand.Parameters.AddWithValue("@InvNum", this.Inv_Num);
        result = sqlCommand.ExecuteScalar<short>(0);
      }

      foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
      {
        if (workOrderLine.Line_Num > result)
        {
          result = workOrderLine.Line_Num;
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the next work order line number.
    /// </summary>
    public short GetNextWorkOrderLineNumber()
    {
      return (short)(this.GetMaxWorkOrderLineNumber() + 1);
    }

    public void BalanceWorkOrderLines()
    {
      // Makes the work order lines add up to the line. When there are none, one line is added. For
      // an unsaved line it copies keys, product details and the full Qty, while for a saved line
      // it only gets the "COMPUTER GENERATED" area.
      if (this.WorkOrderLines.Count == 0)
      {
        WorkOrderLine workOrderLine = new WorkOrderLine(this);
        if (this.IsInsert)
        {
          workOrderLine.Inv_Num = this.Inv_Num;
          workOrderLine.Line_Num = this.Line_Num;
          workOrderLine.InventNum = this.Roll_Item_Num;
          workOrderLine.Pr_Code = this.Pr_Code;
          workOrderLine.Units = this.Units;
          workOrderLine.Style = this.Style;
          workOrderLine.Color = this.Color;
          workOrderLine.Qty = this.Qty;
        }
        else
        {
          workOrderLine.Area = "COMPUTER GENERATED";
        }

        this.WorkOrderLines.Add(workOrderLine);
      }
      else
      {
        // Existing lines are brought into step with the line's keys and product details, with the
        // gross cost as their rate.
        foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
        {
          workOrderLine.Inv_Num = this.Inv_Num;
          workOrderLine.Line_Num = this.Line_Num;
          workOrderLine.InventNum = this.Roll_Item_Num;
          workOrderLine.Pr_Code = this.Pr_Code;
          workOrderLine.Units = this.Units;
          workOrderLine.Style = this.Style;
          workOrderLine.Color = this.Color;
          workOrderLine.Rate = this.Grs_Cost;
        }

        // A single work order line takes the line's Qty.
        if (this.WorkOrderLines.Count == 1)
        {
          this.WorkOrderLines[0].Qty = this.Qty;
        }
        else
        {
          double total = 0;
          foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
          {
            total += workOrderLine.Qty;
          }

          // With several lines, the rounded shortfall is added as a computer-generated line: Qty
          // 100 against 60 and 30 adds 10, and against 60 and 50 adds -10. The added line gets
          // only what the WorkOrderLine(this) constructor supplies, plus the area and quantity.
          double difference = MathHelper.Round(this.Qty - total, 2);
          if (difference != 0)
          {
            WorkOrderLine workOrderLine = new WorkOrderLine(this);
            workOrderLine.Area = "COMPUTER GENERATED";
            workOrderLine.Qty = difference;

            this.WorkOrderLines.Add(workOrderLine);
          }
        }
      }
    }

    private short GetNextLineNum()
    {
      // Returns one more than the highest line number stored for this invoice in the record's
      // table, or 1 when there are none. Lines added in memory but not yet saved are not counted.
      // Save calls it only when Line_Num is 0.
      short nextNum = 0;
      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {

        sqlCommand.CommandText = "Select Max(Line_Num) From " + this.TABLE + " Where Inv_Num = @P1";
        sqlCommand.AddWithValue("@P1", this.Inv_Num);
        nextNum = sqlCommand.ExecuteScalar<short>(0);
      }

      return (short)(nextNum + 1);
    }


    #region Retrieval

    /// <summary>
    /// Gets OrderLines for an Order
    /// </summary>
    /// <param name="inOrder">Order</param>
    /// <param name="inSeqNums">SeqNum for an Order</param>
    /// <param name="loadAuxliaryData">Loads Additional Data Into the Model</param>
    /// <param name="inLoadComments">Loads Comments</param>
    /// <param name="inLoadAttachments">Loads Attachments</param>
    /// <returns>List of OrderLines</returns>
    public static List<OrderLine> Get(
      Order inOrder,
      List<int> inSeqNums,
      bool loadAuxliaryData,
      bool inLoadComments = true,
      bool inLoadAttachments = true)
    {
      // Returns an empty list for a null order or an empty list of sequence numbers. Otherwise it
      // loads the records for the order's kind in one call and wraps each one with the requested
      // extra data, notes and attachments.
      List<OrderLine> orderLines = new List<OrderLine>();

      if (inOrder != null && inSeqNums.Count > 0)
      {
        if (inOrder.IsQuote)
        {
          foreach (EstLine line in EstLine.Get(inSeqNums))
          {
            OrderLine orderLine = new OrderLine(inOrder, line, loadAuxliaryData, inLoadComments, inLoadAttachments);
            orderLines.Add(orderLine);
          }
        }
        else
        {
          foreach (CustLine line in CustLine.Get(inSeqNums))
          {
            OrderLine orderLine = new OrderLine(inOrder, line, loadAuxliaryData, inLoadComments, inLoadAttachments);
            orderLines.Add(orderLine);
          }
        }
      }

      return orderLines;
    }
    #endregion


    #region persistence
    /// <summary>
    /// Saves the specified orderLine.
    /// </summary>
    /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Insert or update is decided once, before anything is written. The same value drives
      // validation, UnAssign and Assign.
      ModelOperation currentModelOperation = (this.ExistsInDatabase)
                  ? ModelOperation.Update
                  : ModelOperation.Insert;

      OperationResponseList response = new OperationResponseList(currentModelOperation, skipValidation, this);

      // A line number is assigned before the transaction starts, because shipping, extra data and
      // work order lines below are keyed by it.
      if (this.Line_Num == 0)
      {
        this.Line_Num = this.GetNextLineNum();
      }

      using (SqlCommand sqlCommand = DbLogon.SqlCommand)
      {
        try
        {
          // Everything below runs in one transaction on this command. Exceptions are caught into
          // the response, and the finally block commits only when the response holds no error.
          DbLogon.BeginTransation(sqlCommand);
          // Inventory info is refreshed for any status that has inventory assigned.
          if (this.StatusFlag != OrderLineStatus.Unknown && this.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
          {
            this.LineInvInfo = LineInvInfo.Get(this);
          }

          // Shipping keys and type are copied from the line before validation.
          if (this.ShipTo != null)
          {
            this.ShipTo.Inv_Num = this.Inv_Num;
            this.ShipTo.Line_Num = this.Line_Num;
            this.ShipTo.Inv_Type = this.Inv_Type;
          }

          if (this.SerialNo == null)
          {
            this.SerialNo = "";
          }

          // Outside receiving, billing and booked or job-costed orders, a Reserved line whose
          // inventory is still on order is moved to OnOrder.
          if (!this.InReceiving && this.StatusFlag != OrderLineStatus.Billing && !this.OwningOrder.IsBookedOrJobcosted)
          {
            if (this.StatusFlag == OrderLineStatus.Reserved)
            {
              if (this.LineInvInfo != null)
              {
                if (this.LineInvInfo.IsOnOrder)
                {
                  this.StatusFlag = OrderLineStatus.OnOrder;
                }
              }
            }
          }

          // Only the invoice number is copied to the extra data here. Its line number is set just
          // before it is saved.
          this.LineExtra.Inv_Num = this.Inv_Num;

          foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
          {
            workOrderLine.Inv_Num = this.Inv_Num;
            workOrderLine.Line_Num = this.Line_Num;
          }

          // First validation, on the values as edited. A second validation runs after the
          // recalculations below and replaces this result.
          if (!skipValidation)
          {
            IDataValidator validator = this.GetDataValidator();
            response.Validation = validator.Validate(currentModelOperation);
          }

          if (!response.IsError)
          {
            // Main path for editable lines. Lines on booked or job-costed orders, and billing
            // lines, go to the InCosting branch instead or skip the record save altogether.
            if (this.OwningOrder.IsBookedOrJobcosted == false && this.StatusFlag != OrderLineStatus.Billing)
            {
              // The inventory held by the stored version is returned before any is taken for the
              // current values, so Assign checks availability against stock that no longer counts
              // this line's old allocation.
              response.AddResults(this.UnAssign(currentModelOperation));
              if (!response.IsError)
              {
                if (this.IsOrderLine)
                {
                  // New order lines outside receiving get their starting status here. Service
                  // products get None. Other products get InitalLineStatus, or the configured
                  // default when that is Unknown, unless the order is an export from a quote, in
                  // which case the current status is kept.
                  if (!this.ExistsInDatabase)
                  {
                    if (!this.InReceiving)
                    {
                      if (ProductTypeHelper.GetType(this.Pr_Code) != ProductType.Service)
                      {
                        if (this.OwningOrder.IsExportFromQuote == false)
                        {
                          if (this.InitalLineStatus == OrderLineStatus.Unknown)
                          {
                            this.StatusFlag = DbLogon.SystemConfiguration.OrderEntry.DefaultLineStatus;
                          }
                          else
                          {
                            this.StatusFlag = this.InitalLineStatus;
                          }
                        }
                      }
                      else
                      {
                        this.StatusFlag = OrderLineStatus.None;
                      }
                    }

                    // A new order line with no install date takes the order's promise date.
                    // SampleTaken is always false for order lines, so only an absent promise date
                    // leaves the install date empty.
                    if (this.InstallDate == null)
                    {
                      if (this.OwningOrder.Prom_Date != null && this.SampleTaken == false)
                      {
                        this.InstallDate = this.OwningOrder.Prom_Date;
                      }
                    }
                  }

                  // A to-be-determined color forces None status and clears the color reference
                  // before Assign, so no inventory is taken for it.
                  if (this.TBD_Color)
                  {
                    this.StatusFlag = OrderLineStatus.None;
                    this.ColorSeqNum = 0;
                  }

                  // Assign runs after the status is final. InTransit is then derived from the
                  // order's stores, the status and the inventory's store.
                  response.AddResults(this.Assign(currentModelOperation));
                  if (this.LineInvInfo != null)
                  {
                    this.InTransit = InTransitHelper.ReceivingInTransit(this.OwningOrder.Store, this.OwningOrder.InstallStore, this.StatusFlag, this.LineInvInfo.InventoryStore);
                  }
                }
                else
                {
                  // Quote lines are always set to None on this path, so Assign is not reached for
                  // them.
                  this.StatusFlag = OrderLineStatus.None;
                }
              }

              if (!response.IsError)
              {
                // Reference data still absent is fetched now. Inventory info is fetched only for
                // statuses that hold inventory or for quote lines with a system reference.
                if (this.LineProductInfo == null)
                {
                  this.LineProductInfo = LineProductInfo.Get(this);
                }

                if (this.LineInvInfo == null)
                {
                  if (this.StatusFlag != OrderLineStatus.Unknown && this.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
                  {
                    this.LineInvInfo = LineInvInfo.Get(this);
                  }
                  else if (this.IsQuoteLine && this.Inv_SysRefNum_Quote != 0)
                  {
                    this.LineInvInfo = LineInvInfo.Get(this);
                  }
                }

                // Cost, load and overhead are left alone once a line is job costed.
                if (this.StatusFlag != OrderLineStatus.JobCosted)
                {
                  if (!this.InReceiving && DbLogon.SystemConfiguration.CommonSettings.UseCommmission
                && !DbLogon.SystemConfiguration.CommonSettings.LineCommDollars
                && !DbLogon.SystemConfiguration.CommonSettings.EditCommmission)
                  {
                    // Commission is looked up only when commission is on, entered as a percent and
                    // not editable, and only for new lines or when Price differs from its backing
                    // value.
                    if (this.IsInsert || this.GetBackingFieldValue("Price", this.Price) != this.Price)
                    {
                      using (SqlCommand commissionCommand = DbLogon.SqlCommand)
                      {
                        // Takes the commission of the highest price break that does not exceed the
                        // line's price, comparing at cents. With breaks at 10.00 and 20.00, a
                        // price of 15.00 takes the 10.00 row. 0.0 is passed as the fallback value.
                        commissionCommand.CommandText = "SELECT TOP 1 [Comm] FROM [dbo].[rf_vcommissions] WHERE [SeqNum]=@SeqNum AND ROUND([Price],2)<=ROUND(@Price,2) ORDER BY [Price] DESC";
                        commissionCommand.AddWithValue("@SeqNum", this.PriceListSeqNum);
                        commissionCommand.AddWithValue("@Price", this.Price);

                        this.Commission_Perc = commissionCommand.ExecuteScalar(0.0);
                      }
                    }
                  }

                  // The placeholder color text is written to the line and its work order lines
                  // only for an unassigned line with no color reference. Otherwise the
                  // to-be-determined flag is cleared.
                  if (this.TBD_Color && this.ColorSeqNum == 0 && this.StatusFlag == OrderLineStatus.Unknown)
                  {
                    this.Color = "TO BE DETERMINED";
                    foreach (WorkOrderLine wol in this.WorkOrderLines)
                    {
                      wol.Color = this.Color;
                    }
                  }
                  else
                  {
                    this.TBD_Color = false;
                  }

                  if (this.IsOrderLine)
                  {
                    if (this.CutDate == null)
                    {
                      // Order lines get a cut date the first time they reach Cut, Delivered or
                      // Staged. They lose it when they return to Unknown, GeneratePurchaseOrder or
                      // Reserved.
                      if (this.StatusFlag == OrderLineStatus.Cut || this.StatusFlag == OrderLineStatus.Delivered
                        || this.StatusFlag == OrderLineStatus.Staged)
                      {
                        this.CutDate = Date.Now;
                      }
                    }
                    else if (this.StatusFlag == OrderLineStatus.Unknown || this.StatusFlag == OrderLineStatus.GeneratePurchaseOrder
                        || this.StatusFlag == OrderLineStatus.Reserved)
                    {
                      this.CutDate = null;
                    }
                  }

                  if (this.InventoryTypeFlag != InventoryType.Service)
                  {
                    // With no special PO cost, costs come from inventory and product data. A
                    // special PO cost instead replaces the gross, net and PO cost outright in the
                    // else branch.
                    if (this.Special_POCost == 0)
                    {
                      if (this.LineInvInfo != null)
                      {
                        if (this.StatusFlag != OrderLineStatus.Unknown && this.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
                        {
                          this.Grs_Cost = this.LineInvInfo.Grs_Cost;
                          // Freight is taken from inventory except on OnOrder lines, which keep
                          // their current freight.
                          if (this.StatusFlag != OrderLineStatus.OnOrder)
                          {
                            this.Freight = this.LineInvInfo.Freight;
                          }

                          // Load is recomputed from the inventory load with a zero percent, and
                          // LoadPercent is cleared.
                          this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.LineInvInfo.Load, 0, this.Grs_Cost);
                          this.LoadPercent = 0;
                        }
                        else if (this.IsQuoteLine && this.Inv_SysRefNum_Quote != 0)
                        {
                          this.Grs_Cost = this.LineInvInfo.Grs_Cost;
                          if (this.StatusFlag != OrderLineStatus.OnOrder)
                          {
                            this.Freight = this.LineInvInfo.Freight;
                          }

                          this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.LineInvInfo.Load, 0, this.Grs_Cost);
                          this.LoadPercent = 0;
                        }
                      }

                      //Only do This if status is not JobCosted, and not from a BidPro Template
                      //When bringing in a BidPro Template, POCost is already saved with specific values,
                      //and it can either match Grs_Cost or not, so we don't want to change it on any of these
                      if (!this.OwningOrder.IsCreateFromBidProTemplate)
                      {
                        // While the line is unassigned, PO cost follows gross cost.
                        if (this.StatusFlag == OrderLineStatus.Unknown || this.StatusFlag == OrderLineStatus.GeneratePurchaseOrder)
                        {
                          this.POCost = this.Grs_Cost;
                        }
                      }

                      //###########
                      //Calculate Cut Price If Applicable
                      //###########
                      if (this.InventoryTypeFlag == InventoryType.Roll)
                      {
                        // Cut-versus-roll pricing for roll lines, which are order lines or quote
                        // lines referenced to products. It replaces only a cost that currently
                        // equals the product's cut or roll price, so a hand-entered cost is kept.
                        if (!this.IsQuoteLine || (this.IsQuoteLine && this.ReferenceInfo == LineReferenceType.Products))
                        {
                          bool referenceDidntChange = true;
                          double currentPrice = this.Grs_Cost;

                          if (!this.OwningOrder.IsCreateFromBidProTemplate)
                          {
                            if (this.StatusFlag == OrderLineStatus.GeneratePurchaseOrder || this.StatusFlag == OrderLineStatus.Unknown)
                            {
                              if (this.LineProductInfo != null && MathHelper.Round(this.LineProductInfo.Roll_Price, 4) != 0)
                              {
                                if (MathHelper.Round(this.Grs_Cost, 4) == MathHelper.Round(this.LineProductInfo.Cut_Price, 4)
                                  || MathHelper.Round(this.Grs_Cost, 4) == MathHelper.Round(this.LineProductInfo.Roll_Price, 4))
                                {
                                  // The roll price applies when RollLength reaches the product's
                                  // standard roll length, and the cut price applies otherwise.
                                  // With a cut price of 2.50, a roll price of 2.00 and a standard
                                  // length of 100, a length of 120 costs 2.00 and a length of 40
                                  // costs 2.50.
                                  if (this.LineProductInfo.StandardRollLength != 0 && MathHelper.Round(this.RollLength, 2) >= MathHelper.Round(this.LineProductInfo.StandardRollLength, 2))
                                  {
                                    if (MathHelper.Round(this.Grs_Cost, 4) == MathHelper.Round(this.LineProductInfo.Cut_Price, 4)
                                          || MathHelper.Round(this.Grs_Cost, 4) == MathHelper.Round(this.LineProductInfo.Roll_Price, 4))
                                    {
                                      this.Grs_Cost = MathHelper.Round(this.LineProductInfo.Roll_Price, 4);
                                    }
                                  }
                                  else
                                  {
                                    this.Grs_Cost = MathHelper.Round(this.LineProductInfo.Cut_Price, 4);
                                  }

                                  // A switch between the two prices counts as a changed reference,
                                  // which reloads freight and load from product info below.
                                  if (MathHelper.Round(currentPrice, 4) != MathHelper.Round(this.Grs_Cost, 4))
                                  {
                                    referenceDidntChange = false;
                                  }

                                  // All three costs are set to the chosen price.
                                  this.POCost = this.Net_Cost = this.Grs_Cost;
                                }
                              }
                            }
                          }

                          if (!this.OwningOrder.IsCreateFromBidProTemplate)
                          {
                            // After a price switch, freight, load and load percent come from
                            // product info. Without a switch, the existing load is recomputed
                            // against the current cost and the percent is cleared.
                            if (!referenceDidntChange)
                            {
                              if (this.LineProductInfo != null)
                              {
                                this.Freight = this.LineProductInfo.Freight_Factor;
                                this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.LineProductInfo.Load, this.LineProductInfo.LoadPercent, this.Grs_Cost);
                                this.LoadPercent = this.LineProductInfo.LoadPercent;
                              }
                            }
                          }

                          if (!this.OwningOrder.IsCreateFromBidProTemplate)
                          {
                            if (referenceDidntChange)
                            {
                              this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.Load, this.LoadPercent, this.Grs_Cost);
                              this.LoadPercent = 0;
                            }
                          }
                        }
                      }

                      // Item lines recompute load from the current load and percent against the
                      // current cost.
                      if (this.InventoryTypeFlag == InventoryType.Item)
                      {
                        if (!this.IsQuoteLine || (this.IsQuoteLine && this.ReferenceInfo == LineReferenceType.Products))
                        {
                          this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.Load, this.LoadPercent, this.Grs_Cost);
                          this.LoadPercent = 0;
                        }
                      }
                    }
                    else
                    {
                      if (!this.InReceiving && this.OwningOrder.IsCreateFromBidProTemplate == false)
                      {
                        //Special POCost Is Being Used
                        this.POCost = this.Net_Cost = this.Grs_Cost = this.Special_POCost;
                      }
                    }
                  }

                  // Service lines take the load percent and load from product info, except on
                  // orders exported from a quote.
                  if (this.LineProductInfo != null && this.InventoryTypeFlag == InventoryType.Service && this.OwningOrder.IsExportFromQuote == false)
                  {
                    if (this.IsQuoteLine == false || (this.IsQuoteLine == true && this.ReferenceInfo == LineReferenceType.Products))
                    {
                      this.LoadPercent = this.LineProductInfo.LoadPercent;
                      this.Load = Zenlavo.BusinessLogic.OrderEntry.Load.CalculateLoad(this.LineProductInfo.Load, this.LoadPercent, this.Grs_Cost);
                    }
                  }

                  // Net cost follows gross cost while the line is unassigned.
                  if (this.StatusFlag == OrderLineStatus.Unknown || this.StatusFlag == OrderLineStatus.GeneratePurchaseOrder)
                  {
                    this.Net_Cost = this.Grs_Cost;
                  }

                  // A line without its own overhead margin inherits the order's margin.
                  if (this.OverheadMarginPercent == 0 && this.OwningOrder.OverHeadMarginPercent != 0)
                  {
                    this.OverheadMarginPercent = this.OwningOrder.OverHeadMarginPercent;
                  }

                  // Overhead is computed last, from the final costs and margin.
                  this.Overhead = Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(this);
                }

                // Lock modes that apply on the initial save set the flag only on the first save of
                // an unlocked line. Later saves leave the flag as it is.
                if (!this.ExistsInDatabase)
                {
                  // Initial save only
                  if ((DbLogon.SystemConfiguration.OrderEntry.LineLock == OrderLineLocked.TotalLockedInitialSave
                            || DbLogon.SystemConfiguration.OrderEntry.LineLock
                                                      == OrderLineLocked.UnitPriceLockedInitialSave)
                            && this.LineLockFlag == OrderLineLocked.Unlocked)
                  {
                    this.LineExtra.TotalLockedFlag = DbLogon.SystemConfiguration.OrderEntry.LineLock;
                  }
                }

                // Lock modes that always apply relock any unlocked line on every save.
                if (this.LineLockFlag == OrderLineLocked.Unlocked)
                {
                  if (DbLogon.SystemConfiguration.OrderEntry.LineLock == OrderLineLocked.TotalLockedAlways
                            || DbLogon.SystemConfiguration.OrderEntry.LineLock
                                                      == OrderLineLocked.UnitPriceLockedAlways)
                  {
                    this.LineExtra.TotalLockedFlag = DbLogon.SystemConfiguration.OrderEntry.LineLock;
                  }
                }

                // Second validation, on the recalculated values. Its result decides whether the
                // record is written.
                if (!skipValidation)
                {
                  IDataValidator validator = this.GetDataValidator();
                  response.Validation = validator.Validate(currentModelOperation);
                }

                if (!response.IsError)
                {
                  // The record is saved before shipping, extra data, notes and work order lines,
                  // each of which is saved only while no error has been recorded.
                  if (!this.IsQuoteLine)
                  {
                    response.AddResults(this._custLine.Save());
                  }
                  else
                  {
                    response.AddResults(this._estLine.Save());
                  }
                }
              }
            }
            else if (this.InCosting)
            {
              // Costing path for lines on booked or job-costed orders and for billing lines:
              // validate, recompute overhead and save order records only.
              if (!skipValidation)
              {
                IDataValidator validator = this.GetDataValidator();
                response.Validation = validator.Validate(currentModelOperation);
              }

              if (!response.IsError && !this.IsQuoteLine)
              {
                this.Overhead = Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(this);
                response.AddResults(this._custLine.Save());
              }
            }
          }

          if (!response.IsError)
          {
            if (this.IsOrderLine && this.ShipTo != null)
            {
              // A shipping record marked for deletion is deleted and dropped from the line.
              // Otherwise it is saved.
              if (this.ShipTo.DeleteShipTo)
              {
                response.AddResults(this.ShipTo.Delete());
                this.ShipTo = null;
              }
              else
              {
                response.AddResults(this.ShipTo.Save());
              }
            }
          }

          // Extra data is saved only on the main editable path, with both keys synced first.
          if (!this.OwningOrder.IsBookedOrJobcosted && this.StatusFlag != OrderLineStatus.Billing)
          {
            if (!response.IsError)
            {
              this.LineExtra.Inv_Num = this.Inv_Num;
              this.LineExtra.Line_Num = this.Line_Num;
              response.AddResults(this.LineExtra.Save());
            }

            // With referrals enabled, the PROREFLN record is saved with the line's keys when
            // referral tracing is on and the order is for a branch member. Otherwise it is
            // deleted.
            if (!response.IsError && this._pROREFLN != null && DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
            {
              if (DbLogon.SystemConfiguration.OrderEntry.PSReferralTracing && this.OwningOrder.MemberType == MemberType.Branch)
              {
                this.PROREFLN.Inv_Num = this.Inv_Num;
                this.PROREFLN.Line_Num = this.Line_Num;
                this.PROREFLN.Save();
              }
              else
              {
                this.PROREFLN.Delete();
              }
            }
          }

          // Notes are saved whenever they are present and nothing has failed, including on booked
          // orders.
          if (!response.IsError)
          {
            if (this.InternalNote != null)
            {
              response.AddResults(this.InternalNote.Save());
            }

            if (this.CustomNote != null)
            {
              response.AddResults(this.CustomNote.Save());
            }
          }

          // Work order lines are saved for every line except billing lines, with their keys synced
          // again first.
          if (this.StatusFlag != OrderLineStatus.Billing && !response.IsError)
          {
            foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
            {
              workOrderLine.Inv_Num = this.Inv_Num;
              workOrderLine.Line_Num = this.Line_Num;
              response.AddResults(workOrderLine.Save());
            }
          }
        }
        catch (Exception err)
        {
          // An exception becomes an error entry, which makes the finally block roll back.
          response.AddResult("OrderLine.Save", err);
        }
        finally
        {
          if (response.IsError)
          {
            DbLogon.RollBack(sqlCommand);
          }
          else
          {
            DbLogon.Commit(sqlCommand);
          }
        }
      }

      return response;
    }

    /// <summary>
    /// Deletes the OrderLine associated with this model.
    /// </summary>
    /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
    /// <returns>
    /// Operation Response List
    /// </returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      // Deletes the line's children and then the record: work order lines, extra data, notes and
      // the referral record, then the inventory return and the order record for order lines, or
      // the quote record for quote lines. Most steps are skipped once an error is recorded. No
      // transaction is opened here; Combine calls it inside one. Both note buffers must be set.
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

      foreach (WorkOrderLine workOrderLine in this.WorkOrderLines)
      {
        response.AddResults(workOrderLine.Delete(skipValidation));
        if (response.IsError)
        {
          break;
        }
      }

      if (!response.IsError)
      {
        response.AddResults(this.LineExtra.Delete(skipValidation));

        if (!response.IsError)
        {
          response.AddResults(this.InternalNote.Delete(false));
          response.AddResults(this.CustomNote.Delete(false));
        }

        if (!response.IsError && this._pROREFLN != null
                  && DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
        {
          response.AddResults(this._pROREFLN.Delete(skipValidation));
        }

        if (this._custLine != null)
        {
          // The inventory held by the stored record is returned before the record is deleted,
          // because UnAssign reloads that record by SeqNum.
          response.AddResults(this.UnAssign(ModelOperation.Delete));
          if (!response.IsError)
          {
            response.AddResults(this._custLine.Delete(skipValidation));
          }

          // Shipping is deleted whether or not the earlier steps reported an error.
          if (this.ShipTo != null)
          {
            response.AddResults(this.ShipTo.Delete(skipValidation));
          }
        }
        else
        {
          response.AddResults(this._estLine.Delete(skipValidation));
        }
      }

      return response;
    }

    public override bool Refresh()
    {
      // Every part is refreshed even after a failure because &= does not short-circuit. The result
      // is true only if all refreshes succeeded.
      bool result = true;

      if (this._custLine != null)
      {
        result &= this._custLine.Refresh();
      }
      else
      {
        result &= this._estLine.Refresh();
      }

      result &= this.LineExtra.Refresh();

      foreach (WorkOrderLine wol in this.WorkOrderLines)
      {
        result &= wol.Refresh();
      }

      return result;
    }

    #endregion

    #region Misc Functions



    private bool LineDataChanged(OrderLine OriginalLine, OrderLine NewLine)
    {
      // Reports whether a stored line differs from this instance in status, roll/item number, item
      // sequence, quantity or line number. An original that is not in the database counts as
      // unchanged. The comparison reads this instance directly, and callers pass it as NewLine as
      // well. A stored Qty of 10 against a current 12 gives true.
      bool retVal = false;

      if (OriginalLine.ExistsInDatabase == false)
      {
        retVal = false;
      }
      else
      {
        if (OriginalLine.StatusFlag != this.StatusFlag ||
        OriginalLine.Roll_Item_Num != this.Roll_Item_Num ||
        OriginalLine.ItemSeqNum != this.ItemSeqNum ||
        OriginalLine.Qty != this.Qty ||
        OriginalLine.Line_Num != this.Line_Num)
        {
          retVal = true;
        }
      }

      return retVal;
    }

    private bool PostInventoryHistory(OrderLine OriginalLine, OrderLine NewLine)
    {
      // Decides whether a new history row is needed. A null original or a different product code
      // always needs one. When the status stays the same, Reserved moves to Cut, Staged or
      // Reserved, or Cut, Staged or Delivered moves to Cut, Delivered or Reserved, a row is needed
      // only if the line number, roll/item number, item sequence or quantity changed. Any other
      // transition needs one. Reserved to Cut at the same quantity therefore returns false, while
      // Reserved to OnOrder returns true.
      bool retVal = false;

      if (OriginalLine != null)
      {
        if (OriginalLine.Pr_Code == NewLine.Pr_Code)
        {
          if (OriginalLine.StatusFlag == NewLine.StatusFlag || (OriginalLine.StatusFlag == OrderLineStatus.Reserved && (NewLine.StatusFlag == OrderLineStatus.Cut || NewLine.StatusFlag == OrderLineStatus.Staged || NewLine.StatusFlag == OrderLineStatus.Reserved)) || ((OriginalLine.StatusFlag == OrderLineStatus.Cut || OriginalLine.StatusFlag == OrderLineStatus.Staged || OriginalLine.StatusFlag == OrderLineStatus.Delivered) && (NewLine.StatusFlag == OrderLineStatus.Cut || NewLine.StatusFlag == OrderLineStatus.Delivered || NewLine.StatusFlag == OrderLineStatus.Reserved)))
          {
            if (OriginalLine.Line_Num == NewLine.Line_Num && OriginalLine.Roll_Item_Num == NewLine.Roll_Item_Num && OriginalLine.ItemSeqNum == NewLine.ItemSeqNum && OriginalLine.Qty == NewLine.Qty)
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
            retVal = true;
          }
        }
        else
        {
          retVal = true;
        }
      }
      else
      {
        retVal = true;
      }

      return retVal;
    }

    /// <summary>
    /// Copies a Quote Line to an Order Line
    /// </summary>
    /// <returns>New OrderLine if any, if owing order not an order or quote line not a quote line return null</returns>
    /// <param name="owningOrder">The New Order Line Will Get Added To This Order</param>
    /// <param name="lineStatus">Status of the new order lines</param>
    public OrderLine CopyQuoteLineToOrderLine(Order owningOrder, OrderLineStatus lineStatus)
    {
      // Creates an order line on owningOrder from this quote line and saves it. It returns null
      // unless this is a quote line and owningOrder is an order, and the save's response is not
      // returned.
      OrderLine newLine = null;
      if (owningOrder != null && this.IsQuoteLine && owningOrder.IsOrder)
      {
        // The line comes from the order's AddOrderLine. Its record is then replaced by an order
        // record built from this quote's EstLine.
        newLine = owningOrder.AddOrderLine();
        newLine.InitalLineStatus = lineStatus;
        newLine._invoiceType = this._invoiceType;
        newLine._custLine = new CustLine(this._estLine);

        // Setting Inv_Num cascades to the new line's extra data and work order lines, but
        // LineExtra is replaced just below. Save later writes the order's invoice and line numbers
        // onto it.
        newLine.Inv_Num = owningOrder.Inv_Num;
        newLine.Line_Num = owningOrder.GetNextOrderLineNumber();

        newLine.LineExtra = new LineExtra(this.LineExtra, true);
        newLine.LineInvInfo = new LineInvInfo(this.LineInvInfo);
        newLine.LineProductInfo = new LineProductInfo(this.LineProductInfo);

        // The quote notes are copied into order note types owned by the new line.
        newLine.InternalNote = new CommentsBuffer(CommentType.OrderLineInternalNote, this.InternalNote, newLine);
        newLine.CustomNote = new CommentsBuffer(CommentType.OrderLineCustomNote, this.CustomNote, newLine);

        // The unreference map is shared with the quote line, not copied.
        newLine.UnReferenceReason = this.UnReferenceReason;

        // Each quote work order line copies itself onto the new line.
        foreach (WorkOrderLine wol in this.WorkOrderLines)
        {
          wol.CopyQuoteWorkOrderLinesToOrderWorkOrderLine(owningOrder, newLine);
        }

        newLine.Save();

        // A quote line marked as sample taken is stamped with today's job cost date and saved
        // without validation.
        if (this.SampleTaken)
        {
          this.JobCostDate = Date.Now;
          this.Save(true);
        }

        // Attachments are copied and saved only after the new line has been saved.
        foreach (Attachment attachment in this.Attachments)
        {
          Attachment at = new Attachment(attachment, newLine);
          at.Save();
          newLine.Attachments.Add(at);
        }
      }

      return newLine;
    }



    /// <summary>
    /// UnAssigns Inventory for the Inventory info that is currently in the database, then uses assign to un assign the new information
    /// </summary>
    private OperationResponseList UnAssign(ModelOperation InOperation)
    {
      // Returns to inventory what the stored version of this line holds. Nothing happens in
      // receiving or delivery-ticket mode or on an insert. Otherwise the stored line is reloaded
      // by SeqNum. If the operation is a delete or the line's data changed, and the stored status
      // held inventory (not None or GeneratePurchaseOrder), its roll length or quantity is given
      // back under a record lock.
      this._assignResponse = null;
      OrderLine originalLine;
      OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, this);

      if (!this.InReceiving && !this.DoingDeliveryTicket)
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          if (InOperation != ModelOperation.Insert)
          {
            if (this.IsOrderLine)
            {
              originalLine = new OrderLine(this.OwningOrder, CustLine.Get(this.SeqNum), false, false, false);
            }
            else
            {
              originalLine = new OrderLine(this.OwningOrder, EstLine.Get(this.SeqNum), false, false, false);
            }


            if (originalLine.ExistsInDatabase)
            {
              // The check uses the stored line's status and inventory type, so the allocation
              // released is the one that was saved even if the line now points elsewhere.
              if ((InOperation == ModelOperation.Delete || this.LineDataChanged(originalLine, this)) && originalLine.StatusFlag != OrderLineStatus.None && originalLine.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
              {
                LockEntry unassignLock = null;
                switch (originalLine.InventoryTypeFlag)
                {
                  // Nothing to unassign
                  case InventoryType.Service:
                    break;

                  case InventoryType.Roll:
                    // The roll is locked by its number while it is read and updated, and unlocked
                    // at the end of the branch. A failure to lock adds an error.
                    unassignLock = DbLogon.RecordLocking.Lock(LockType.Roll, originalLine.Roll_Item_Num, null, null).LockEntry;
                    if (unassignLock != null)
                    {
                      RollInventory originalInventory = RollInventory.Get(originalLine.Roll_Item_Num);
                      if (originalInventory != null)
                      {
                        // Reserved and OnOrder lines, and Staged or Cut lines on ERRM orders, were
                        // counted as reserved; anything else was counted as used. With Amt_Resv
                        // 30, Amt_Avail 50 and a reserved length of 12, the roll ends with 18
                        // reserved and 62 available.
                        if (originalLine.StatusFlag == OrderLineStatus.Reserved
                          || originalLine.StatusFlag == OrderLineStatus.OnOrder
                          || (this.OwningOrder.ERRM
                          && (originalLine.StatusFlag == OrderLineStatus.Staged
                                  || originalLine.StatusFlag == OrderLineStatus.Cut)))
                        {
                          originalInventory.Amt_Resv = MathHelper.Round(
                                          (originalInventory.Amt_Resv - originalLine.RollLength), 2);
                        }
                        else
                        {
                          originalInventory.Amt_Used = MathHelper.Round(
                                          (originalInventory.Amt_Used - originalLine.RollLength), 2);
                        }

                        originalInventory.Amt_Avail = UnitQuantityConversionHelper.ClosestInch(
                                                    originalInventory.Amt_Avail + originalLine.RollLength);

                        response.AddResults(originalInventory.Save());

                        if (!response.IsError)
                        {
                          // History is posted on a delete or when PostInventoryHistory says the
                          // change needs it.
                          if (InOperation == ModelOperation.Delete || this.PostInventoryHistory(originalLine, this))
                          {
                            // For stock on hand, a negative Returned row is added. Its Beg_Length
                            // is the availability before the return: 62 - 12 = 50 in the example
                            // above.
                            if (originalInventory.IsOnOrder == false)
                            {
                              RollHst history = new RollHst();
                              history.Roll_Num = originalInventory.Roll_Num;
                              history.Amt_Used = MathHelper.Round((originalLine.RollLength * -1), 2);
                              history.Inv_Num = originalLine.Inv_Num;
                              history.Cust_Name = this.OwningOrder.Cust_Name;
                              history.Job_Name = this.OwningOrder.Job_Name;
                              history.Date_Rcvd = Date.Now;
                              history.Line_Num = originalLine.Line_Num;
                              history.Beg_Length = UnitQuantityConversionHelper.ClosestInch(originalInventory.Amt_Avail - originalLine.RollLength);
                              history.StatusFlag = RollHistoryStatusFlag.Returned;
                              history.CustLineSeqNum = this.SeqNum;
                              history.DelTktDate = originalLine.DelTktDate;
                              history.Trans_Date = Date.Now;
                              history.Grs_Cost = originalInventory.Grs_Cost;
                              response.AddResults(history.Save());
                            }
                            else
                            {
                              // For rolls still on order, the first history row for this roll and
                              // invoice with the same length and with this line's sequence number,
                              // or none, is deleted instead.
                              foreach (RollHst rollHist in RollHst.Get(originalLine.Roll_Item_Num, originalLine.Inv_Num, 0))
                              {
                                if (rollHist.Amt_Used == originalLine.RollLength)
                                {
                                  if (rollHist.CustLineSeqNum == originalLine.SeqNum || rollHist.CustLineSeqNum == 0)
                                  {
                                    response.AddResults(rollHist.Delete());
                                    break;
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        // When the roll no longer exists, it is recreated from the stored line.
                        if (RollInventory.RecreateRoll(originalLine) == null)
                        {
                          response.AddResult("UnAssign", "Could not recreate roll");
                        }
                      }

                      DbLogon.RecordLocking.UnLock(unassignLock);
                    }
                    else
                    {
                      response.AddResult("UnAssign", "Could not lock roll");
                    }

                    break;

                  // Items follow the roll logic with Qty in place of length, locked by item number
                  // and sequence.
                  case InventoryType.Item:
                    unassignLock = DbLogon
                                   .RecordLocking
                                   .Lock(LockType.Item, originalLine.Roll_Item_Num, originalLine.ItemSeqNum, null)
                                   .LockEntry;
                    if (unassignLock != null)
                    {
                      ItemInventory originalInventory = ItemInventory.Get(originalLine.Roll_Item_Num, originalLine.ItemSeqNum);
                      if (originalInventory != null)
                      {
                        if (originalLine.StatusFlag == OrderLineStatus.Reserved || originalLine.StatusFlag == OrderLineStatus.OnOrder
                            || (this.OwningOrder.ERRM && (originalLine.StatusFlag == OrderLineStatus.Staged
                            || originalLine.StatusFlag == OrderLineStatus.Cut)))
                        {
                          originalInventory.Qty_Resv = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                      originalInventory.Qty_Resv - originalLine.Qty);
                        }
                        else
                        {
                          originalInventory.Qty_Used = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                      originalInventory.Qty_Used - originalLine.Qty);
                        }

                        originalInventory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                    originalInventory.Qty_Avail + originalLine.Qty);

                        response.AddResults(originalInventory.Save());

                        if (!response.IsError)
                        {
                          // Unlike the roll branch, a delete alone does not force history here;
                          // PostInventoryHistory decides.
                          if (this.PostInventoryHistory(originalLine, this))
                          {
                            if (originalInventory.IsOnOrder == false)
                            {
                              ItemHst history = new ItemHst();
                              history.Item_Num = originalInventory.Item_Num;
                              history.Inv_Number = originalLine.Inv_Num;
                              history.Supplier = this.OwningOrder.Cust_Name;
                              history.Trans_Date = Date.Now;
                              history.Trans_TypeFlag = ItemHistoryStatusFlag.Returned;
                              history.Qty = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                              (originalLine.Qty * -1));
                              history.Grs_Cost = originalInventory.Grs_Cost;
                              history.Qty_Avail = originalInventory.Qty_Avail;
                              history.CurrentValue = MathHelper.Round(history.Qty_Avail * history.Grs_Cost, 2);
                              history.SeqNum = originalInventory.SeqNum;
                              history.CustLineSeqNum = this.SeqNum;
                              history.DelTktDate = originalLine.DelTktDate;
                              response.AddResults(history.Save());
                            }
                            else
                            {
                              // For items on order, the first Sold history row with the same
                              // rounded quantity and with this line's sequence number, or zero, is
                              // deleted.
                              foreach (ItemHst itemHist in ItemHst.Get(originalLine.Roll_Item_Num, originalLine.ItemSeqNum, originalLine.Inv_Num))
                              {
                                double quanity1 = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code, itemHist.Qty);
                                double quanity2 = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                    originalLine.Qty);

                                if (quanity1 == quanity2)
                                {
                                  if (itemHist.CustLineSeqNum == originalLine.SeqNum || itemHist.CustLineSeqNum == 0)
                                  {
                                    if (itemHist.Trans_TypeFlag == ItemHistoryStatusFlag.Sold)
                                    {
                                      response.AddResults(itemHist.Delete());
                                      break;
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        if (ItemInventory.RecreateItem(originalLine) == null)
                        {
                          response.AddResult("UnAssign", "Cannot recreate item");
                        }
                      }

                      DbLogon.RecordLocking.UnLock(unassignLock);
                    }
                    else
                    {
                      response.AddResult("UnAssign", "Cannot Lock item");
                    }

                    break;

                  default:
                    break;
                }
              }
            }
            else
            {
              response.AddResult("UnAssign", "Original line not found");
            }
          }

          // The response is kept in AssignResponse only when the method ran past the mode check.
          this._assignResponse = response;
        }
      }

      return response;
    }

    /// <summary>
    /// Assigns Inventory For The Line. Will Unassign Pervious Inventory if Already Saved In Database
    /// </summary>
    private OperationResponseList Assign(ModelOperation InOperation)
    {
      // Takes inventory for the current values of the line. On an update the stored line is
      // reloaded for comparison; on an insert there is none. It acts only for inserts or changed
      // data, and only for statuses that hold inventory. UnAssign has already run and the record
      // is rewritten only after Assign, so both methods compare against the same stored line.
      OrderLine originalLine = null;
      this._assignResponse = null;

      OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, this);

      if (!this.InReceiving && !this.DoingDeliveryTicket)
      {
        using (SqlCommand sqlCommand = DbLogon.SqlCommand)
        {
          if (InOperation == ModelOperation.Update)
          {
            if (this.IsOrderLine)
            {
              originalLine = new OrderLine(this.OwningOrder, CustLine.Get(this.SeqNum), false, false, false);
            }
            else
            {
              originalLine = new OrderLine(this.OwningOrder, EstLine.Get(this.SeqNum), false, false, false);
            }
          }

          if (originalLine != null || InOperation == ModelOperation.Insert)
          {
            if ((InOperation == ModelOperation.Insert || this.LineDataChanged(originalLine, this)) &&
              this.StatusFlag != OrderLineStatus.None && this.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
            {
              LockEntry assignLock = null;
              switch (this.InventoryTypeFlag)
              {
                // Nothing to assign
                case InventoryType.Service:
                  break;

                case InventoryType.Roll:
                  // Roll assignment runs under a lock on the roll number. The roll length moves
                  // from available to reserved or used, and the line copies the roll's gross and
                  // net cost, freight and load.
                  assignLock = DbLogon.RecordLocking.Lock(LockType.Roll, this.Roll_Item_Num, null, null).LockEntry;
                  if (assignLock != null)
                  {
                    RollInventory rollInventory = RollInventory.Get(this.Roll_Item_Num);

                    // When over-assignment is disabled and the roll has less available than
                    // RollLength, an error is added and the roll is treated as not found, which
                    // adds a second error.
                    if (DbLogon.SystemConfiguration.InventorySettings.AllowOverAssignOfInventory == false
                            && rollInventory != null && rollInventory.Amt_Avail < this.RollLength)
                    {
                      response.AddResult("Assign", "Roll " + this.Roll_Item_Num + " Would Be Over Assigned");
                      rollInventory = null;
                    }

                    if (rollInventory != null)
                    {
                      if (this.StatusFlag == OrderLineStatus.Reserved
                              || this.StatusFlag == OrderLineStatus.OnOrder
                              || (this.OwningOrder.ERRM && (this.StatusFlag == OrderLineStatus.Staged
                              || this.StatusFlag == OrderLineStatus.Cut)))
                      {
                        rollInventory.Amt_Resv = MathHelper.Round(rollInventory.Amt_Resv + this.RollLength, 2);
                      }
                      else
                      {
                        rollInventory.Amt_Used = MathHelper.Round(rollInventory.Amt_Used + this.RollLength, 2);
                      }

                      // With Amt_Avail 62 and a length of 12, availability drops to 50, rounded to
                      // the closest inch, and the history row below records a beginning length of
                      // 62.
                      rollInventory.Amt_Avail = UnitQuantityConversionHelper.ClosestInch(rollInventory.Amt_Avail - this.RollLength);
                      // These costs can be replaced later in Save, whose cost block runs after
                      // Assign and reads inventory info.
                      this.Grs_Cost = rollInventory.Grs_Cost;
                      this.Net_Cost = rollInventory.Net_Cost;
                      this.Freight = rollInventory.Freight;
                      this.Load = rollInventory.Load;

                      response.AddResults(rollInventory.Save());

                      if (!response.IsError)
                      {
                        RollHistoryStatusFlag rollStatus;
                        // The history status follows the line status. Statuses without a case,
                        // such as Staged, are recorded as Sold.
                        switch (this.StatusFlag)
                        {
                          case OrderLineStatus.OnOrder:
                            rollStatus = RollHistoryStatusFlag.OnOrder;
                            break;

                          case OrderLineStatus.Cut:
                          case OrderLineStatus.Delivered:
                            rollStatus = RollHistoryStatusFlag.Cut_Del;
                            break;

                          case OrderLineStatus.Reserved:
                            rollStatus = RollHistoryStatusFlag.Reserved;
                            break;

                          case OrderLineStatus.JobCosted:
                            rollStatus = RollHistoryStatusFlag.JobCosted;
                            break;

                          default:
                            rollStatus = RollHistoryStatusFlag.Sold;
                            break;
                        }

                        // A new history row is written when PostInventoryHistory requires one.
                        // Otherwise, on an update with a different status, the first matching row
                        // for this roll and invoice is restamped with the new status and date.
                        if (this.PostInventoryHistory(originalLine, this))
                        {
                          RollHst history = new RollHst();
                          history.Roll_Num = rollInventory.Roll_Num;
                          history.Amt_Used = MathHelper.Round(this.RollLength, 2);
                          history.Inv_Num = this.Inv_Num;
                          history.Cust_Name = this.OwningOrder.Cust_Name;
                          history.Job_Name = this.OwningOrder.Job_Name;
                          history.Date_Rcvd = Date.Now;
                          history.Line_Num = this.Line_Num;
                          history.Beg_Length = UnitQuantityConversionHelper.ClosestInch(rollInventory.Amt_Avail + this.RollLength);
                          history.CustLineSeqNum = this.SeqNum;
                          history.DelTktDate = this.DelTktDate;
                          history.Trans_Date = Date.Now;
                          history.Grs_Cost = rollInventory.Grs_Cost;
                          history.StatusFlag = rollStatus;
                          response.AddResults(history.Save());
                        }
                        else if (InOperation == ModelOperation.Update && (originalLine.StatusFlag != this.StatusFlag))
                        {
                          foreach (RollHst rollHist in RollHst.Get(this.Roll_Item_Num, this.Inv_Num, 0))
                          {
                            if (rollHist.Amt_Used == this.RollLength)
                            {
                              if (rollHist.CustLineSeqNum == this.SeqNum || rollHist.CustLineSeqNum == 0)
                              {
                                rollHist.StatusFlag = rollStatus;
                                rollHist.Date_Rcvd = Date.Now;
                                response.AddResults(rollHist.Save());
                                break;
                              }
                            }
                          }
                        }
                      }
                    }
                    else
                    {
                      response.AddResult("Assign", "Roll Not Found");
                    }

                    DbLogon.RecordLocking.UnLock(assignLock);
                  }
                  else
                  {
                    response.AddResult("Assign", "Cannot Lock Roll");
                  }

                  break;

                case InventoryType.Item:
                  // Item assignment mirrors the roll case with quantities, locked by item number
                  // and sequence. It has no branch for updating an existing history row.
                  assignLock = DbLogon.RecordLocking.Lock(LockType.Item, this.Roll_Item_Num, this.ItemSeqNum, null).LockEntry;
                  if (assignLock != null)
                  {
                    ItemInventory itemInventory = ItemInventory.Get(this.Roll_Item_Num, this.ItemSeqNum);
                    if (DbLogon.SystemConfiguration.InventorySettings.AllowOverAssignOfInventory == false
                            && itemInventory != null && itemInventory.Qty_Avail < this.Qty)
                    {
                      response.AddResult("Assign",
                              "Item " + this.Roll_Item_Num + "|" + this.ItemSeqNum.ToString() + " Would Be Over Assigned");
                      itemInventory = null;
                    }
                    if (itemInventory != null)
                    {
                      if (this.StatusFlag == OrderLineStatus.Reserved
                              || this.StatusFlag == OrderLineStatus.OnOrder
                              || (this.OwningOrder.ERRM && (this.StatusFlag == OrderLineStatus.Staged
                              || this.StatusFlag == OrderLineStatus.Cut)))
                      {
                        itemInventory.Qty_Resv = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                itemInventory.Qty_Resv + this.Qty);
                      }
                      else
                      {
                        itemInventory.Qty_Used = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                itemInventory.Qty_Used + this.Qty);
                      }

                      itemInventory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code,
                                                itemInventory.Qty_Avail - this.Qty);
                      this.Grs_Cost = itemInventory.Grs_Cost;
                      this.Net_Cost = itemInventory.Net_Cost;
                      this.Freight = itemInventory.Freight;
                      this.Load = itemInventory.Load;

                      response.AddResults(itemInventory.Save());

                      if (this.PostInventoryHistory(originalLine, this))
                      {
                        if (!response.IsError)
                        {
                          ItemHst history = new ItemHst();
                          history.Item_Num = itemInventory.Item_Num;
                          history.Inv_Number = this.Inv_Num;
                          history.Supplier = this.OwningOrder.Cust_Name;
                          history.Trans_Date = Date.Now;

                          // On-order lines are recorded as SoldOnOrder and all others as Sold.
                          if (this.StatusFlag == OrderLineStatus.OnOrder)
                          {
                            history.Trans_TypeFlag = ItemHistoryStatusFlag.SoldOnOrder;
                          }
                          else
                          {
                            history.Trans_TypeFlag = ItemHistoryStatusFlag.Sold;
                          }

                          history.Qty = MathHelper.RoundQuantity(RoundType.Quanity, this.Pr_Code, this.Qty);
                          history.Grs_Cost = itemInventory.Grs_Cost;
                          history.Qty_Avail = itemInventory.Qty_Avail;
                          history.CurrentValue = MathHelper.Round(history.Qty_Avail * history.Grs_Cost, 2);
                          history.SeqNum = itemInventory.SeqNum;
                          history.CustLineSeqNum = this.SeqNum;
                          history.DelTktDate = this.DelTktDate;
                          response.AddResults(history.Save());
                        }
                      }
                    }
                    else
                    {
                      response.AddResult("Assign", "Item Not Found");
                    }

                    DbLogon.RecordLocking.UnLock(assignLock);
                  }
                  else
                  {
                    response.AddResult("Assign", "Cannot Lock Item");
                  }
                  break;
              }
            }
          }
          else
          {
            response.AddResult("Assign", "Original line not found");
          }

          this._assignResponse = response;
        }
      }

      return response;
    }
    #endregion

    #region receiving

    /// <summary>
    /// Applies received item stock to this line. A full receipt, or one with nothing received,
    /// updates this line alone, while a partial receipt splits the received quantity into a new
    /// line. Returns this line paired with the split line, or with null when there is no split, and
    /// returns null when a save fails. Every save here skips validation.
    /// </summary>
    internal Tuple<OrderLine, OrderLine> Receive(
      ReceivingOperation receivingOperation,
      ReceivedRollItem receivedRollItem,
      ReceivedItemHistory receivedItemHistory,
      PurchaseOrderComposite purchaseOrder,
      ItemInventory itemInventory)
    {
      Tuple<OrderLine, OrderLine> result = null;

      // InReceiving makes the saves below skip inventory assignment.
      this.InReceiving = true;
      this.Pr_Code = itemInventory.Pr_Code;
      this.Units = itemInventory.Units;
      this.SerialNo = receivedRollItem.SerialNumber;

      // With color crossover on, style and color are taken from stock only when the purchase
      // order's product has no crossover link. Otherwise the line keeps its own style and color.
      if (DbLogon.SystemConfiguration.OrderEntry.ColorCrossOver)
      {
        if (!ProdLink.HasCrossover(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.Supplier,
                  purchaseOrder.PurchaseOrder.PrivateStyle, purchaseOrder.PurchaseOrder.PrivateColor, purchaseOrder.PurchaseOrder.ItemNum))
        {
          this.Style = itemInventory.Style;
          this.Color = itemInventory.Color;
        }
      }
      else
      {
        this.Style = itemInventory.Style;
        this.Color = itemInventory.Color;
      }

      this.Net_Cost = itemInventory.Net_Cost;
      this.Grs_Cost = itemInventory.Grs_Cost;
      this.Overhead = Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(this);

      // PO cost is set from stock only when receiving from a bill of lading or an invoice.
      if (receivingOperation == ReceivingOperation.ReceiveFromBillOfLading
        || receivingOperation == ReceivingOperation.ReceiveFromInvoice)
      {
        this.POCost = itemInventory.Grs_Cost;
      }

      // The full path is taken when the received amount, rounded to four places, covers the
      // ordered amount, or when nothing was received. With 10 ordered, receiving 10 is full,
      // receiving 0 leaves the line OnOrder, and receiving 4 goes to the split path.
      if (Math.Round(receivedItemHistory.AmountOrdered, 4) <= Math.Round(receivedItemHistory.AmountReceived, 4)
          || (receivedItemHistory.AmountOrdered > receivedItemHistory.AmountReceived
            && receivedItemHistory.AmountReceived == 0))
      {
        if (receivedItemHistory.AmountReceived == 0)
        {
          this.StatusFlag = OrderLineStatus.OnOrder;
        }
        else
        {
          // A received line points at the new stock. Order lines received as Cut get a cut date,
          // and all others become Reserved.
          this.Roll_Item_Num = itemInventory.Item_Num;
          this.ItemSeqNum = itemInventory.SeqNum;
          if (this.IsOrderLine && receivedItemHistory.Status == OrderLineStatus.Cut)
          {
            this.StatusFlag = OrderLineStatus.Cut;
            this.CutDate = Date.Now;
          }
          else
          {
            this.StatusFlag = OrderLineStatus.Reserved;
            this.CutDate = null;
          }
        }

        if (this.StatusFlag == OrderLineStatus.OnOrder)
        {
          this.InTransit = InTransit.Reserved;
        }

        // InTransit is derived from the order, the line and the stock's store, replacing the
        // Reserved value set just above.
        this.InTransit = InTransitHelper.ReceivingInTransit(this.OwningOrder, this, itemInventory.Store);
        this.LineExtra.PriceListSeqNum = itemInventory.PriceListSeqNum;
        this.LineExtra.ColorSeqNum = itemInventory.ColorSeqNum;

        foreach (WorkOrderLine wol in this.WorkOrderLines)
        {
          wol.Style = this.Style;
          wol.Units = this.Units;
          wol.Pr_Code = this.Pr_Code;
          wol.Color = this.Color;
          wol.InventNum = this.Roll_Item_Num;
        }

        // Every line of the order is marked as totaled and in receiving, and stays marked after
        // this method returns.
        foreach (OrderLine line in this.OwningOrder.Lines)
        {
          line.AlreadyTotaled = true;
          line.InReceiving = true;
        }

        if (this.Save(true).IsError)
        {
          result = null;
        }
        else
        {
          result = new Tuple<OrderLine, OrderLine>(this, null);
        }
      }
      else
      {
        this.InReceiving = true;
        // The received quantity is split off. The lines below use the result directly, so the
        // received amount must be above 0 and below Qty.
        OrderLine splitLine = this.SplitByQuantity(receivedItemHistory.AmountReceived);
        splitLine.InReceiving = true;

        splitLine.Roll_Item_Num = itemInventory.Item_Num;
        splitLine.ItemSeqNum = itemInventory.SeqNum;
        // The new line points at the received stock, while this line returns to the roll and
        // sequence numbers it started with and stays OnOrder.
        this.Roll_Item_Num = receivedRollItem.InitialRollNum;
        this.ItemSeqNum = receivedRollItem.InitialSeqNum;

        splitLine.LineExtra.PriceListSeqNum = itemInventory.PriceListSeqNum;
        splitLine.LineExtra.ColorSeqNum = itemInventory.ColorSeqNum;

        this.LineExtra.PriceListSeqNum = itemInventory.PriceListSeqNum;
        this.LineExtra.ColorSeqNum = itemInventory.ColorSeqNum;
        if (receivedItemHistory.Status == OrderLineStatus.Cut)
        {
          splitLine.StatusFlag = OrderLineStatus.Cut;
          splitLine.CutDate = Date.Now;
        }
        else
        {
          splitLine.StatusFlag = OrderLineStatus.Reserved;
          splitLine.CutDate = null;
        }

        splitLine.InTransit = InTransitHelper.ReceivingInTransit(this.OwningOrder, splitLine, itemInventory.Store);
        this.StatusFlag = OrderLineStatus.OnOrder;
        this.CutDate = null;

        // Rebalancing every line of the order gives the new split line, which starts without work
        // order lines, its own work order line.
        foreach (OrderLine line in this.OwningOrder.Lines)
        {
          line.AlreadyTotaled = true;
          line.InReceiving = true;
          line.BalanceWorkOrderLines();
        }

        // The split line is saved first. If that save fails, this line is not saved, because ||
        // stops at the first true operand.
        if (splitLine.Save(true).IsError || this.Save(true).IsError)
        {
          result = null;
        }
        else
        {
          result = new Tuple<OrderLine, OrderLine>(this, splitLine);
        }
      }

      return result;
    }

    /// <summary>
    /// Roll counterpart of the item Receive. It also copies freight, load, width and supplier from
    /// the roll, and it decides between a full and a partial receipt by the remaining amount
    /// instead of comparing the ordered and received amounts.
    /// </summary>
    internal Tuple<OrderLine, OrderLine> Receive(ReceivingOperation receivingOperation, ReceivedRollItem receivedRollItem, ReceivedRollHistory receivedRollHistory, PurchaseOrderComposite purchaseOrder, RollInventory rollInventory)
    {
      Tuple<OrderLine, OrderLine> result = null;

      int locTotalLocked;

      this.InReceiving = true;
      this.Pr_Code = rollInventory.Pr_Code;
      this.SerialNo = receivedRollItem.SerialNumber;

      if (DbLogon.SystemConfiguration.OrderEntry.ColorCrossOver)
      {
        if (!ProdLink.HasCrossover(purchaseOrder.PurchaseOrder.Pr_Code, purchaseOrder.PurchaseOrder.Supplier,
                  purchaseOrder.PurchaseOrder.PrivateStyle, purchaseOrder.PurchaseOrder.PrivateColor, purchaseOrder.PurchaseOrder.ItemNum))
        {
          this.Style = rollInventory.Style;
          this.Color = rollInventory.Color;
        }
      }
      else
      {
        this.Style = rollInventory.Style;
        this.Color = rollInventory.Color;
      }

      this.Net_Cost = rollInventory.Net_Cost;
      this.Grs_Cost = rollInventory.Grs_Cost;
      this.Overhead = Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(this);
      // The lock value before receiving is kept so it can be restored below when the receipt
      // carries a bill quantity.
      locTotalLocked = this.LineExtra.TotalLocked;

      if (receivingOperation == ReceivingOperation.ReceiveFromBillOfLading
        || receivingOperation == ReceivingOperation.ReceiveFromInvoice)
      {
        this.POCost = Math.Round(rollInventory.Grs_Cost, 4);
      }

      this.Freight = rollInventory.Freight;
      this.Load = rollInventory.Load;
      this.Width = rollInventory.Width;
      // ItemSeqNum is cleared for rolls. The full-receipt path sets it again from the received
      // item.
      this.ItemSeqNum = 0;
      this.Supplier = rollInventory.Supplier;

      // A positive remaining amount splits off the received part. Otherwise the whole line is
      // received.
      if (receivedRollHistory.AmountRemaining > 0)
      {
        this.InReceiving = true;
        OrderLine splitLine = null;

        //geting the right amount left - to split by length or by quanitity
        if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter)
        {
          // In linear-meter mode the received amount is converted from display units and split as
          // a quantity. Otherwise it is split by length through SplitByLength, which requires a
          // roll-good product code. Either way the result is used directly below, so the split has
          // to succeed.
          splitLine = this.SplitByQuantity(UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.Pr_Code, receivedRollHistory.AmountReceived));
        }
        else
        {
          splitLine = this.SplitByLength(receivedRollHistory.AmountReceived);
        }

        splitLine.InReceiving = true;

        splitLine.Roll_Item_Num = rollInventory.Roll_Num;

        this.StatusFlag = OrderLineStatus.OnOrder;
        this.CutDate = null;
        if (receivedRollHistory.Status == OrderLineStatus.Cut)
        {
          splitLine.StatusFlag = OrderLineStatus.Cut;
          splitLine.CutDate = Date.Now;
        }
        else
        {
          splitLine.StatusFlag = OrderLineStatus.Reserved;
          splitLine.CutDate = null;
        }

        splitLine.InTransit = InTransitHelper.ReceivingInTransit(this.OwningOrder, splitLine, rollInventory.Store);
        // The split line's PO cost is this line's gross cost, which was set from the roll above.
        splitLine.POCost = this.Grs_Cost;
        splitLine.ItemSeqNum = 0;
        splitLine.LineExtra.PriceListSeqNum = rollInventory.PriceListSeqNum;
        splitLine.LineExtra.ColorSeqNum = rollInventory.ColorSeqNum;

        this.LineExtra.PriceListSeqNum = rollInventory.PriceListSeqNum;
        this.LineExtra.ColorSeqNum = rollInventory.ColorSeqNum;

        foreach (OrderLine line in this.OwningOrder.Lines)
        {
          line.AlreadyTotaled = true;
          line.InReceiving = true;
          line.BalanceWorkOrderLines();
        }

        if (splitLine.Save(true).IsError || this.Save(true).IsError)
        {
          result = null;
        }
        else
        {
          result = new Tuple<OrderLine, OrderLine>(this, splitLine);
        }
      }
      else
      {
        this.LineExtra.PriceListSeqNum = rollInventory.PriceListSeqNum;
        this.LineExtra.ColorSeqNum = rollInventory.ColorSeqNum;

        this.Roll_Item_Num = rollInventory.Roll_Num;
        this.ItemSeqNum = receivedRollItem.InitialSeqNum;

        // Qty is rebuilt from the received amount: by quantity conversion in linear-meter mode,
        // otherwise from length and width. When the beginning length differs from the amount used,
        // the length-and-width form is applied in either mode.
        if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter)
        {
          this.Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.Pr_Code, receivedRollHistory.AmountReceived);
        }
        else
        {
          this.Qty = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(rollInventory.Pr_Code, receivedRollHistory.AmountReceived, UnitQuantityConversionHelper.GetWidth(this.Width), 0);
        }

        if (receivedRollHistory.BeginningLength != receivedRollHistory.AmountUsed)
        {
          this.Qty = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(rollInventory.Pr_Code, receivedRollHistory.AmountReceived, UnitQuantityConversionHelper.GetWidth(this.Width), 0);
        }

        // PO cost is reset to the gross cost taken from the roll, whatever the receiving
        // operation.
        this.POCost = this.Grs_Cost;

        if (this.StatusFlag == OrderLineStatus.OnOrder)
        {
          this.InTransit = InTransit.Reserved;
        }

        if (receivedRollHistory.Status == OrderLineStatus.Cut)
        {
          this.StatusFlag = OrderLineStatus.Cut;
          this.CutDate = Date.Now;
        }
        else
        {
          this.StatusFlag = OrderLineStatus.Reserved;
          this.CutDate = null;
        }

        this.InTransit = InTransitHelper.ReceivingInTransit(this.OwningOrder, this, rollInventory.Store);

        // Work order lines are updated only when the system is configured to use them.
        if (DbLogon.SystemConfiguration.OrderEntry.UseWorkOrderLines)
        {
          foreach (WorkOrderLine wol in this.WorkOrderLines)
          {
            wol.Style = this.Style;
            wol.Units = this.Units;
            wol.Pr_Code = this.Pr_Code;
            wol.Color = this.Color;
            wol.InventNum = this.Roll_Item_Num;
          }
        }

        //If We Have Bill Qty Let That Remain The Same By Setting Total Locked To It's Original Value
        if (receivedRollHistory.BillQuantity > 0)
        {
          this.LineExtra.TotalLocked = (byte)locTotalLocked;
        }

        foreach (OrderLine line in this.OwningOrder.Lines)
        {
          line.AlreadyTotaled = true;
          line.InReceiving = true;
        }

        if (this.Save(true).IsError)
        {
          result = null;
        }
        else
        {
          result = new Tuple<OrderLine, OrderLine>(this, null);
        }
      }

      return result;
    }
    #endregion

    #endregion

    #region INotable Members

    /// <summary>
    /// The display name and identity come from the underlying record, the order record when set and
    /// the quote record otherwise.
    /// </summary>
    public override string DefaultFriendlyName
    {
      get
      {
        if (this._custLine != null)
        {
          return this._custLine.DefaultFriendlyName;
        }

        return this._estLine.DefaultFriendlyName;
      }
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        if (this._custLine != null)
        {
          return this._custLine.DefaultFriendlyIdentity;
        }

        return this._estLine.DefaultFriendlyIdentity;
      }
    }

    #endregion
  }
}
