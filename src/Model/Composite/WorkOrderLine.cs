/*
 * Wraps either an order work-order row (WoLine) or a quote work-order row (WOLineQ) behind one
 * model, plus a CommentsBuffer note. Every model property forwards to the order row when it is set
 * and otherwise to the quote row, so a line holding neither row throws NullReferenceException on
 * the first forwarded access. A line is built from a loaded row, copied from another line, or
 * derived from an OrderLine. Save and Delete act on the row first and touch the note only if that
 * step reported no error. Before a new row is saved, its WoLineNum is set to one past the highest
 * WoLineNum stored for the same Inv_Num.
 */
#region NameSpaces

using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.Model.Composite {
    /// <summary>
    /// The class implements ICommentRecSeqnumProvider and passes itself to each CommentsBuffer it
    /// creates; the CommentRecordSeqNum it offers comes from whichever row is held.
    /// </summary>
    public class WorkOrderLine : AbstractCompositeModel, ICommentRecSeqnumProvider {
        /// <summary>
        /// Order-side row; when non-null, every forwarding member uses it and ignores _woLineq.
        /// </summary>
        private WoLine _woline;
        /// <summary>
        /// Quote-side row, used only when _woline is null.
        /// </summary>
        private WOLineQ _woLineq;
        private CommentsBuffer _note;

        /// <summary>
        /// Every public constructor chains here, so both rows start null, Length and Width start at
        /// zero, and DeleteLine starts false before the constructor picks a row.
        /// </summary>
        private WorkOrderLine() {
            // force use of one of the aprpopriate constructors!
            _woline = null;
            _woLineq = null;

            Length = 0;
            Width = 0;
            DeleteLine = false;
            _note = null;
        }
        //
        // DbRow & skipCommentLoad: 
        //
        public WorkOrderLine(WoLine woline, bool skipCommentLoad = false) : this() {
            _woline = woline;

            // With skipCommentLoad the note stays null, and Merge then throws when it reaches it.
            // Save and Delete skip the note in that case.
            if (!skipCommentLoad) {
                _note = new CommentsBuffer(CommentType.OrderWorkOrderLineNote, this);
            }
        }
        /// <summary>
        /// Quote counterpart of the WoLine constructor; the note created here is typed
        /// QuoteWorkOrderLineNote rather than OrderWorkOrderLineNote.
        /// </summary>
        public WorkOrderLine(WOLineQ woLineq, bool skipCommentLoad = false) : this() {
            _woLineq = woLineq;

            if (!skipCommentLoad) {
                _note = new CommentsBuffer(CommentType.QuoteWorkOrderLineNote, this);
            }
        }
        //
        // Copy from workOrderLine
        //
        public WorkOrderLine(WorkOrderLine workOrderLine) : this() {
            // A null source skips the whole body, leaving both rows null, so every forwarding
            // member on the result throws.
            if (workOrderLine != null) {
                // The copy keeps the source's side: an order row is copied if present, otherwise
                // the quote row is copied.
                if (workOrderLine._woline != null) {
                    _woline = new Common.WoLine(workOrderLine._woline, true);
                } else {
                    _woLineq = new Common.WOLineQ(workOrderLine._woLineq, true);
                }

                Length = workOrderLine.Length;
                Width = workOrderLine.Width;
                // The note is copied with this new line as its provider, so it reads this line's
                // CommentRecordSeqNum rather than the source's.
                _note = new CommentsBuffer(workOrderLine._note, this);

                SeqNum = 0; // New Record
                // GetNextWoLineNum filters by Inv_Num, so the owner must set Inv_Num again before
                // Save, or the number is computed against the blank value.
                Inv_Num = ""; // Set Again From Owner
            }
        }
        //
        // Copy from OrderLine
        //
        public WorkOrderLine(OrderLine orderLine) : this() {
            // A row must be chosen before any property is assigned below, because each setter
            // writes straight into the row it finds.
            if (orderLine.IsOrderLine) {
                _woline = new Common.WoLine();
            } else {
                _woLineq = new Common.WOLineQ();
            }

            // Area starts blank rather than being taken from the order line.
            Area = "";
            Line_Num = orderLine.Line_Num;
            
            Inv_Num = orderLine.Inv_Num;
            InventNum = orderLine.Roll_Item_Num;
            WoLineNum = orderLine.GetNextWorkOrderLineNumber();   // HAVE TO WAIT UNTIL LINE_NUM IS SET SINCE THIS IS A UNIQUE INDEX
            
            Pr_Code = orderLine.Pr_Code;
            Units = orderLine.Units;
            Qty = orderLine.Qty;
            Style = orderLine.Style;
            Color = orderLine.Color;
            // The line's Rate comes from the order line's Grs_Cost.
            Rate = orderLine.Grs_Cost;

            // This must follow the Qty assignment, because a roll length is computed from
            // this.Qty.
            SetLengthWidth(orderLine);


            if (orderLine.IsQuoteLine) {
                _note = new CommentsBuffer(CommentType.QuoteWorkOrderLineNote, this);
            }
            else {
                _note = new CommentsBuffer(CommentType.OrderWorkOrderLineNote, this);
            }
        }

        //
        // Copy from OrderLine
        //
        public void SetLengthWidth(OrderLine orderLine) {
            // A null order line resets both dimensions to zero.
            if (orderLine == null) {
                Length = 0;
                Width = 0;
                return;
            }
            
            // Only roll inventory gets dimensions; for any other type, Length and Width keep
            // whatever values they already had (zero when called from the constructor).
            if (orderLine.InventoryTypeFlag == InventoryType.Roll) {
                // Length comes from the product code, this line's quantity and the order line's
                // width after GetWidth converts it.
                this.Length = UnitQuantityConversionHelper.GetLength(orderLine.Pr_Code, this.Qty, UnitQuantityConversionHelper.GetWidth(orderLine.Width));
                this.Width = orderLine.Width;
            }
        }

        /// <summary>
        /// Returns null unless this is a quote line and both the target order and the target line
        /// are on the order side. Otherwise it takes a new line from orderLine.AddWorkOrderLine and
        /// copies only the keys, Area, Qty and the note onto it; all other fields keep whatever
        /// AddWorkOrderLine gave them.
        /// </summary>
        public WorkOrderLine CopyQuoteWorkOrderLinesToOrderWorkOrderLine(Order owningOrder, OrderLine orderLine) {
            WorkOrderLine workOrderLine = null;

            if (owningOrder != null && orderLine != null && IsQuoteWorkOrderLine && owningOrder.IsOrder && orderLine.IsOrderLine) {
                workOrderLine = orderLine.AddWorkOrderLine();

                // SeqNum 0 marks the copy as a new record, distinct from the quote line's key.
                workOrderLine.SeqNum = 0;
                workOrderLine.Inv_Num = orderLine.Inv_Num;
                workOrderLine.Line_Num = orderLine.Line_Num;

                workOrderLine.Area = Area;
                workOrderLine.Qty = Qty;
                // The note is rebuilt as an order-type note from this quote line's note, owned by
                // the new line.
                workOrderLine.Note = new CommentsBuffer(CommentType.OrderWorkOrderLineNote, Note, workOrderLine);
            }

            return workOrderLine;
        }

        /// <summary>
        /// Area and the note text are always merged, while keys, product, units, style, rate,
        /// quantity and colour are merged only when the order is neither booked nor jobcosted.
        /// owningOrder is read without a null check whenever the changed line is non-null. The
        /// changed line must also have a note. Length, Width and SeqNum are never merged.
        /// </summary>
        public void Merge(Order owningOrder, WorkOrderLine changedWorkOrderLine) {
            if (changedWorkOrderLine != null) {
                Area = changedWorkOrderLine.Area;

                // NEVER MERGE SEQNUM ... It is unique key identity
                if (!owningOrder.IsBookedOrJobcosted) {
                    Line_Num = changedWorkOrderLine.Line_Num;
                    Inv_Num = changedWorkOrderLine.Inv_Num;
                    InventNum = changedWorkOrderLine.InventNum;
                    WoLineNum = changedWorkOrderLine.WoLineNum;

                    Pr_Code = changedWorkOrderLine.Pr_Code;

                    Units = changedWorkOrderLine.Units;
                    Style = changedWorkOrderLine.Style;
                    Rate = changedWorkOrderLine.Rate;
                    Qty = changedWorkOrderLine.Qty;
                    Color = changedWorkOrderLine.Color;
                }

                
                

                // For Reshipping
                _note.Html = changedWorkOrderLine.Note.Html;
            }
        }

        #region Public Properties --------------------------------------------
        /// <summary>
        /// Returns the held row's comment sequence number, which the note buffers read through
        /// ICommentRecSeqnumProvider.
        /// </summary>
        public int CommentRecordSeqNum {
            get {
                if (_woline != null) {
                    return _woline.CommentRecordSeqNum;
                } else {
                    return _woLineq.CommentRecordSeqNum;
                }
            }
        }

        /// <summary>
        /// Both this flag and IsQuoteWorkOrderLine are false when neither row is held.
        /// </summary>
        public bool IsOrderWorkOrderLine {
            get {
                return (_woline != null);
            }
        }

        public bool IsQuoteWorkOrderLine {
            get {
                return (_woLineq != null);
            }
        }

        public WoLine WoLine {
            get {
                return _woline;
            }
        }

        public WOLineQ WOLineQ {
            get {
                return _woLineq;
            }
        }

        public bool DeleteLine { get; set; }
        #endregion ----------------------------------------------------------ity

        #region Public Model Properties --------------------------------------
        /// <summary>
        /// The table name of the held row; GetNextWoLineNum uses it to query the right table for
        /// either side.
        /// </summary>
        public string TABLE {
            get {
                if (_woline != null) {
                    return WoLine.TABLE;
                } else {
                    return WOLineQ.TABLE;
                }
            }
        }

        public string Inv_Num {
            get {
                if (_woline != null) {
                    return _woline.Inv_Num;
                } else {
                    return _woLineq.Inv_Num;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Inv_Num = value;
                } else {
                    _woLineq.Inv_Num = value;
                }
            }
        }

        public short Line_Num {
            get {
                if (_woline != null) {
                    return _woline.Line_Num;
                } else {
                    return _woLineq.Line_Num;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Line_Num = value;
                } else {
                    _woLineq.Line_Num = value;
                }
            }
        }

        public string Area {
            get {
                if (_woline != null) {
                    return _woline.Area;
                } else {
                    return _woLineq.Area;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Area = value;
                } else {
                    _woLineq.Area = value;
                }
            }
        }

        public short WoLineNum {
            get {
                if (_woline != null) {
                    return _woline.WoLineNum;
                } else {
                    return _woLineq.WoLineNum;
                }
            }
            set {
                if (_woline != null) {
                    _woline.WoLineNum = value;
                } else {
                    _woLineq.WoLineNum = value;
                }
            }
        }

        /// <summary>
        /// The quote row stores Qty as a nullable value, so reading a quote line whose Qty is null
        /// throws InvalidOperationException.
        /// </summary>
        public double Qty {
            get {
                if (_woline != null) {
                    return _woline.Qty;
                } else {
                    return _woLineq.Qty.Value;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Qty = value;
                } else {
                    _woLineq.Qty = value;
                }
            }
        }

        public string Style {
            get {
                if (_woline != null) {
                    return _woline.Style;
                } else {
                    return _woLineq.Style;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Style = value;
                } else {
                    _woLineq.Style = value;
                }
            }
        }

        public string Units {
            get {
                if (_woline != null) {
                    return _woline.Units;
                } else {
                    return _woLineq.Units;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Units = value;
                } else {
                    _woLineq.Units = value;
                }
            }
        }

        public string Pr_Code {
            get {
                if (_woline != null) {
                    return _woline.Pr_Code;
                } else {
                    return _woLineq.Pr_Code;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Pr_Code = value;
                } else {
                    _woLineq.Pr_Code = value;
                }
            }
        }

        /// <summary>
        /// As with Qty, a null Rate on a quote row throws on read.
        /// </summary>
        public double Rate {
            get {
                if (_woline != null) {
                    return _woline.Rate;
                } else {
                    return _woLineq.Rate.Value;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Rate = value;
                } else {
                    _woLineq.Rate = value;
                }
            }
        }

        public string Color {
            get {
                if (_woline != null) {
                    return _woline.Color;
                } else {
                    return _woLineq.Color;
                }
            }
            set {
                if (_woline != null) {
                    _woline.Color = value;
                } else {
                    _woLineq.Color = value;
                }
            }
        }

        public string InventNum {
            get {
                if (_woline != null) {
                    return _woline.InventNum;
                } else {
                    return _woLineq.InventNum;
                }
            }
            set {
                if (_woline != null) {
                    _woline.InventNum = value;
                } else {
                    _woLineq.InventNum = value;
                }
            }
        }

        /// <summary>
        /// SeqNum is the record's identity key; Equals and GetHashCode rely on it, and Merge never
        /// copies it.
        /// </summary>
        public int SeqNum {
            get {
                if (_woline != null) {
                    return _woline.SeqNum;
                } else {
                    return _woLineq.SeqNum;
                }
            }
            set {
                if (_woline != null) {
                    _woline.SeqNum = value;
                } else {
                    _woLineq.SeqNum = value;
                }
            }
        }


        /// <summary>
        /// Length and Width live on this wrapper, not on either row, so neither row's Save receives
        /// them.
        /// </summary>
        public double Length { get; internal set; }
        public double Width { get; internal set; }

        /// <summary>
        /// This field and the three audit fields below forward to the held row like the other
        /// properties.
        /// </summary>
        public string InsertedBy {
            get {
                if (_woline != null) {
                    return _woline.InsertedBy;
                } else {
                    return _woLineq.InsertedBy;
                }
            }
            set {
                if (_woline != null) {
                    _woline.InsertedBy = value;
                } else {
                    _woLineq.InsertedBy = value;
                }
            }
        }


        public DateTime? InsertedDateTime {
            get {
                if (_woline != null) {
                    return _woline.InsertedDateTime;
                } else {
                    return _woLineq.InsertedDateTime;
                }
            }
            set {
                if (_woline != null) {
                    _woline.InsertedDateTime = value;
                } else {
                    _woLineq.InsertedDateTime = value;
                }
            }
        }

        public string LastChangedBy {
            get {
                if (_woline != null) {
                    return _woline.LastChangedBy;
                } else {
                    return _woLineq.LastChangedBy;
                }
            }
            set {
                if (_woline != null) {
                    _woline.LastChangedBy = value;
                } else {
                    _woLineq.LastChangedBy = value;
                }
            }
        }


        public DateTime? LastChangedDateTime {
            get {
                if (_woline != null) {
                    return _woline.LastChangedDateTime;
                } else {
                    return _woLineq.LastChangedDateTime;
                }
            }
            set {
                if (_woline != null) {
                    _woline.LastChangedDateTime = value;
                } else {
                    _woLineq.LastChangedDateTime = value;
                }
            }
        }

        #endregion

        #region AbstractCompositeModel implementation ------------------------
        /// <summary>
        /// The held row alone decides whether the line exists in the database; Save uses this to
        /// choose between insert and save.
        /// </summary>
        public override bool ExistsInDatabase {
            get {
                if (_woline != null) {
                    return _woline.ExistsInDatabase;
                } else {
                    return _woLineq.ExistsInDatabase;
                }
            }
        }

        /// <summary>
        /// IsInsert is the inverse of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert {
            get {
                if (ExistsInDatabase) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        public override string DefaultFriendlyName {
            get {
                if (_woline != null) {
                    return _woline.DefaultFriendlyName;
                } else {
                    return _woLineq.DefaultFriendlyName;
                }
            }
        }


        public override string DefaultFriendlyIdentity {
            get {
                if (_woline != null) {
                    return _woline.DefaultFriendlyIdentity;
                } else {
                    return _woLineq.DefaultFriendlyIdentity;
                }
            }
        }

        /// <summary>
        /// CommentsBuffer
        /// </summary>
        public CommentsBuffer Note { get { return _note; } internal set { _note = value; } }

        #region Support for Abstract Methods ---------------------------------
        /// <summary>
        /// Backing-field lookups go to the held row, so property names must match that row's
        /// fields.
        /// </summary>
        public override T GetBackingFieldValue<T>(string propertyName, T defaultValue) {
            if (_woline != null) {
                return _woline.GetBackingFieldValue<T>(propertyName, defaultValue);
            } else {
                return _woLineq.GetBackingFieldValue<T>(propertyName, defaultValue);
            }
        }

        /// <summary>
        /// The wrapper's own WorkOrderLineValidator is combined with the held row's validator, so
        /// one validation pass covers both.
        /// </summary>
        public override IDataValidator GetDataValidator() {
            WorkOrderLineValidator validator = new WorkOrderLineValidator(this);

            if (_woline != null) {
                validator.AddValidator(_woline.GetDataValidator());
            } else {
                validator.AddValidator(_woLineq.GetDataValidator());
            }

            return validator;
        }

        /// <summary>
        /// The operation kind is fixed from ExistsInDatabase before any key is assigned, and the
        /// response list is labelled "OrderLine" for both sides.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList responseList = new OperationResponseList(
                (ExistsInDatabase) ? ModelOperation.Save : ModelOperation.Insert,
                skipValidation,
                "OrderLine");   // TABLE

            if (!ExistsInDatabase) {
                // For a new line, the next number is the highest WoLineNum stored for this Inv_Num
                // plus one; for example, stored numbers 1, 2 and 4 give 5.
                WoLineNum = GetNextWoLineNum();
            }

            if (_woline != null) {
                // The row is numbered again by the same query just before it is saved.
                if (!_woline.ExistsInDatabase) {
                    _woline.WoLineNum = GetNextWoLineNum();
                }

                responseList.AddResults(_woline.Save(skipValidation));
            } else {
                if (!_woLineq.ExistsInDatabase) {
                    _woLineq.WoLineNum = GetNextWoLineNum();
                }

                responseList.AddResults(_woLineq.Save(skipValidation));
            }


            // The note is saved only if the row save reported no error, so a failed row save
            // leaves the note unsaved.
            if (!responseList.IsError && _note != null) {
                // A line built with skipCommentLoad has no note, so there is nothing to save.
                responseList.AddResults(_note.Save(false));
            }

            return responseList;
        }

        /// <summary>
        /// Only the held row and its note are deleted; the existing comment explains why nothing
        /// cascades upward.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            // NOTE: We cannot delete the parent because other work_order_lines may be referencing this OrderLine so we do not try to cascade up for this case
            if (_woline != null) {
                responseList.AddResults(_woline.Delete(skipValidation));
            }
            else {
                responseList.AddResults(_woLineq.Delete(skipValidation));
            }


            // The note is deleted only after the row delete reported no error.
            if (!responseList.IsError && _note != null) {
                // As with Save, a line built without its note skips this step.
                responseList.AddResults(_note.Delete(false));
            }

            return responseList;
        }

        /// <summary>
        /// Only the held row is reloaded; Length, Width and the note are left as they are.
        /// </summary>
        public override bool Refresh() {
            bool retVal = false;

            if (_woline != null) {
                retVal = _woline.Refresh();
            } else {
                retVal = _woLineq.Refresh();
            }

            return retVal;
        }
        #endregion
        #endregion ----------------------------------------------------------

        /// <summary>
        /// Reads the highest WoLineNum for this Inv_Num from the held row's table and adds one. The
        /// table name is concatenated into the SQL, and Inv_Num is passed as a parameter.
        /// </summary>
        private short GetNextWoLineNum() {
            short nextKey = Convert.ToInt16("0");

            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = "Select Max(WoLineNum) From " + TABLE + " with (NOLOCK) Where [Inv_Num] = @P1";
                SqlHelper.AddWithValue(cmd, "@P1", Inv_Num);
                // If the scalar comes back as the 0 passed as the fallback, the increment below
                // gives 1 for the first line of an invoice.
                nextKey = SqlHelper.ExecuteScalar<short>(cmd, 0);
                // In C#'s default unchecked context, a maximum of 32767 would wrap to -32768 here.
                nextKey++;
            }

            return nextKey;
        }

        #region Override of Object Base Class Methods  -----------------------
        /// <summary>
        /// The text form of a line is just its WoLineNum.
        /// </summary>
        public override string ToString() {
            return this.WoLineNum.ToString();
        }

        /// <summary>
        /// Equality is by SeqNum alone, so any two unsaved lines with SeqNum 0 compare equal, even
        /// across the order and quote sides.
        /// </summary>
        public override bool Equals(object obj) {
            return (obj != null && obj is WorkOrderLine && ((WorkOrderLine)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// The hash follows SeqNum, so changing SeqNum while the line sits in a hashed collection
        /// moves it to a different bucket.
        /// </summary>
        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }
        #endregion ----------------------------------------------------------
    }
}
