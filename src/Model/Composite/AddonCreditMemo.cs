using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// An add-on ("A") or credit memo ("C") raised against an order: its header, read through the
    /// properties below, and the add-on/credit-memo note kept with that header.
    /// </summary>
    public class AddonCreditMemo
    {
        public AddonCreditMemo(Header header)
        {
            Header = header;
            Note = new CommentsBuffer(CommentType.AddonCreditMemoNote, header);
        }

        public Header Header { get; private set; }

        public CommentsBuffer Note { get; private set; }

        public int SeqNum => Header.SeqNum;

        public string OrderNumber => Header.Inv_Num;

        public Date OrderDate => Header.Inv_Date;

        /// <summary>
        /// Only an Inv_Type of "A" is an add-on; a credit memo keeps "A" in Orig_Inv_Type only.
        /// </summary>
        public bool IsAddOn => Header.Inv_Type == "A";

        public string PurchaseOrderNumber => Header.LongPONum;

        public double Material => Header.Mat_Only;

        public double Services => Header.Labor;

        public double MiscellaneousCharge => Header.MiscCharge;

        public double SalesTax => Header.CC_Tax;

        public double MiscellaneousTax => Header.MiscTax;

        public double OrderTotal => Header.Inv_Total;
    }
}
