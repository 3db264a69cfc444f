/*
 * Wraps one OrderLine so an overage can edit its serial number, quantity, price, total and
 * total-lock flag, then copy those edits onto the matching line of the original order.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Composite
{
    public class OverageLine : ICommentRecSeqnumProvider
    {
        internal OverageLine(OrderLine orderLine)
        {
            this.OrderLine = orderLine;
        }

        public OrderLine OrderLine { get; private set; }

        #region Pass Through
        /// <summary>
        /// Passed through from the wrapped line; Merge does not copy it.
        /// </summary>
        public LineExtra LineExtra
        {
            get { return this.OrderLine.LineExtra; }
        }

        public LineProductInfo LineProductInfo
        {
            get { return this.OrderLine.LineProductInfo; }
        }

        public int CommentRecordSeqNum
        {
            get { return this.OrderLine.CommentRecordSeqNum; }
        }

        public int SeqNum
        {
            get { return this.OrderLine.SeqNum; }
        }

        public short LineNumber
        {
            get { return this.OrderLine.Line_Num; }
            set { this.OrderLine.Line_Num = value; }
        }

        public String SerialNo
        {
            get { return this.OrderLine.SerialNo; }
            set { this.OrderLine.SerialNo = value; }
        }

        public double Qty
        {
            get { return this.OrderLine.Qty; }
            set { this.OrderLine.Qty = value; }
        }

        public double Price
        {
            get { return this.OrderLine.Price; }
            set { this.OrderLine.Price = value; }
        }

        public double Line_Tot
        {
            get { return this.OrderLine.Line_Tot; }
            set { this.OrderLine.Line_Tot = value; }
        }

        /// <summary>
        /// The lock flag lives on the line's LineExtra, not on the order line itself; Merge copies
        /// it to the order line's LineLockFlag.
        /// </summary>
        public OrderLineLocked TotalLocked
        {
            get { return this.LineExtra.TotalLockedFlag; }
            set { this.LineExtra.TotalLockedFlag = value; }
        }

        public CommentsBuffer InternalNote
        {
            get { return this.OrderLine.InternalNote; }
        }

        public CommentsBuffer CustomNote
        {
            get { return this.OrderLine.CustomNote; }
        }

        #endregion

        /// <summary>
        /// Copies this overage line's values onto the given original order line. The line number,
        /// notes and product info are not copied.
        /// </summary>
        internal void Merge(OrderLine orderLine)
        {
            orderLine.SerialNo = this.SerialNo;
            orderLine.Qty = this.Qty;
            orderLine.Price = this.Price;
            orderLine.Line_Tot = this.Line_Tot;
            orderLine.LineLockFlag = this.TotalLocked;
        }

        /// <summary>
        /// Overage.Total calls this for each existing line before the order totaler runs.
        /// </summary>
        internal void Total()
        {
            // Rounded to 2 places: price 3.335 times quantity 3 gives 10.005, which is stored
            // rounded. A total locked by TotalLocked is kept as it was set.
            if (this.TotalLocked != OrderLineLocked.TotalLockedInitialSave && this.TotalLocked != OrderLineLocked.TotalLockedAlways)
            {
                Line_Tot = MathHelper.Round(this.Price * this.Qty, 2);
            }
        }
    }
}
