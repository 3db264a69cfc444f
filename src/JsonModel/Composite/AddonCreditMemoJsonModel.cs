/*
 * Converts an add-on or credit-memo invoice between a Header record, the composite AddonCreditMemo
 * model and a flat JSON shape. Both public constructors chain to the private one for defaults and
 * then copy fields in; Json.NET uses that private constructor too and fills the private setters
 * marked JsonProperty. GetModel goes the other way: it finds or builds a Header, writes the dates
 * and amounts back onto it, and wraps it in a new AddonCreditMemo whose Note takes this object's
 * HTML.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class AddonCreditMemoJsonModel
    {

        /// <summary>
        /// Because of JsonConstructor, Json.NET calls this during deserialization. The public
        /// constructors also run it first, so any field they leave unset keeps these defaults.
        /// </summary>
        [JsonConstructor]
        private AddonCreditMemoJsonModel()
        {
            this.SeqNum = 0; // Default to 0, ie. a new header
            this.OrderNumber = "";
            this.OrderDate = null;
            this.IsAddOn = false;
            this.PurchaseOrderNumber = "";
            this.Material = 0.0;
            this.Services = 0.0;
            this.MiscellaneousCharge = 0.0;
            this.SalesTax = 0.0;
            this.MiscellaneousTax = 0.0;
            this.OrderTotal = 0.0;
            this.Note = "";
        }


        public AddonCreditMemoJsonModel(Header header)
            : this()
        {
            if (header != null)
            {
                // A header that is neither a credit memo nor an add-on leaves every field at its
                // default, including SeqNum 0.
                if (header.IsCreditMemo || header.IsAddon)
                {
                    this.SeqNum = header.SeqNum;
                    this.OrderNumber = header.Inv_Num;
                    this.OrderDate = header.Inv_Date;
                    // Only Inv_Type "A" counts as an add-on; "C" or any other value gives false.
                    this.IsAddOn = header.Inv_Type=="A"?true:false;
                    this.PurchaseOrderNumber = header.LongPONum;
                    this.Material = header.Mat_Only;
                    this.Services = header.Labor;
                    this.MiscellaneousCharge = header.MiscCharge;
                    this.SalesTax = header.CC_Tax;
                    this.MiscellaneousTax = header.MiscTax;
                    this.OrderTotal = header.Inv_Total;
                    // The note is built from the header's AddonCreditMemoNote comments and kept as
                    // HTML.
                    this.Note = new CommentsBuffer(CommentType.AddonCreditMemoNote, header).Html;
                }   
            }
        }


        public AddonCreditMemoJsonModel(Zenlavo.Model.Composite.AddonCreditMemo addOnCreditMemo)
        : this()
        {
            if (addOnCreditMemo != null)
            {
                this.SeqNum = addOnCreditMemo.SeqNum;
                this.OrderNumber = addOnCreditMemo.OrderNumber;
                this.OrderDate = addOnCreditMemo.OrderDate;
                this.IsAddOn = addOnCreditMemo.IsAddOn;
                this.PurchaseOrderNumber = addOnCreditMemo.PurchaseOrderNumber;
                this.Material = addOnCreditMemo.Material;
                this.Services = addOnCreditMemo.Services;
                this.MiscellaneousCharge = addOnCreditMemo.MiscellaneousCharge;
                this.SalesTax = addOnCreditMemo.SalesTax;
                this.MiscellaneousTax = addOnCreditMemo.MiscellaneousTax;
                this.OrderTotal = addOnCreditMemo.OrderTotal;
                this.Note = addOnCreditMemo.Note.Html;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public string OrderNumber { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; private set; }

        [JsonProperty]
        public bool IsAddOn { get; private set; }

        [JsonProperty]
        public string PurchaseOrderNumber { get; private set; }

        [JsonProperty]
        public double Material { get; private set; }

        [JsonProperty]
        public double Services { get; private set; }

        [JsonProperty]
        public double MiscellaneousCharge { get; private set; }

        [JsonProperty]
        public double SalesTax { get; private set; }

        [JsonProperty]
        public double MiscellaneousTax { get; private set; }

        [JsonProperty]
        public double OrderTotal { get; private set; }

        [JsonProperty]
        public string Note { get; private set; }

        public Zenlavo.Model.Composite.AddonCreditMemo GetModel()
        {

            // An existing header found by SeqNum is updated in place.
            Header header = Header.Get(this.SeqNum); // Try to use existing if available
            if(header==null)
            {
                // When no header is found, the original invoice with the same OrderNumber is
                // loaded and copied through new Header(header, true). The lines below then clear
                // the copy's balance, grand total, previous and next links, sales-rep lock, email
                // and overhead margin.
                header = Header.Get(this.OrderNumber, InvoiceType.OriginalInvoice);
                header = new Header(header,true);
                header.Balance = 0.0;
                header.Grand_Inv_Total = 0.0;
                header.PrevHead = 0;
                header.NextHead = 0;
                header.SalesRepLocked = false;
                header.Email = "";
                header.OverHeadMarginPercent = 0.0;
                header.OverHeadMarginBase = "";
            }
            if (header != null)
            {
                // A null OrderDate becomes the current date.
                header.Inv_Date = this.OrderDate == null ? Zenlavo.Model.Types.Date.Now : this.OrderDate;
                header.LongPONum = this.PurchaseOrderNumber;
                header.Mat_Only = this.Material;
                header.Labor = this.Services;
                header.MiscCharge = this.MiscellaneousCharge;
                header.CC_Tax = this.SalesTax;
                header.MiscTax = this.MiscellaneousTax;
                // The type follows the header's existing Inv_Total, not this object's OrderTotal
                // or IsAddOn, since neither is copied onto the header. For example, 25.0 or 0.0
                // gives "A", while -25.0 gives "C" with Orig_Inv_Type "A".
                if(header.Inv_Total>=0.0)
                {
                    header.Inv_Type = "A";
                }
                else
                {
                    header.Inv_Type = "C";
                    header.Orig_Inv_Type = "A";
                }
            }

            Zenlavo.Model.Composite.AddonCreditMemo addOnCreditMemo = new Zenlavo.Model.Composite.AddonCreditMemo(header);
            // Note is set after construction, so the returned object carries the JSON's HTML note.
            addOnCreditMemo.Note.Html = this.Note;
            return addOnCreditMemo;
        }
    }
}
