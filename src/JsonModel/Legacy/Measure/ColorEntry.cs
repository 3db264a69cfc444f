/*
 * Builds a JSON-serializable record of one product color, including its stock net of soft
 * reserves, attachment descriptors, a bundle flag and conversion factors. One public constructor
 * takes the color details as separate arguments and computes reserve figures itself from
 * SoftReserve.Find. The other copies figures already held on the product and looks up the bundle
 * flag. Both start from the private constructor's defaults, so any field a path skips keeps its
 * zero, empty or empty-list value. Equality and hashing depend only on SeqNum.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Core.Api;
using Zenlavo.Core.Api.Products;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Legacy.Measure;
using Zenlavo.Core.Api.Response;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy.Measure
{
    [JsonObject]
    public class ColorEntry
    {
        /// <summary>
        /// The defaults here are what Newtonsoft.Json starts from before filling properties. Both
        /// public constructors also rely on them for Lot, Used, Reserved and Available, which
        /// neither one assigns.
        /// </summary>
        [JsonConstructor]
        private ColorEntry()
        {
            this.SeqNum               = 0;
            this.Color                = "";
            this.ColorNum             = "";
            this.RollNum              = "";
            this.Sku                  = "";
            this.Lot                  = "";
            this.Used                 = 0;
            this.Reserved             = 0;
            this.Available            = 0;
            this.Active               = true;
            this.SoftReserves         = new List<SoftReserve>();
            this.AvailableWithReserves = 0;
            this.LengthWithReserves    = 0;
            this.HasBundle             = false;
            this.ProductInstanceColorID = "";
            this.BuyConversion         = 0;
            this.SellConversion        = 0;
            this.Attachments           = new List<LegacyAttachmentDescriptor>();
        }

        public ColorEntry(Product product, int seqNum, string color, string colorNum, string sku, bool active, bool hasBundle, bool includeAttachments, double buyConversion, double sellConversion) : this()
        {
            this.SeqNum                     = seqNum;
            this.Color                      = color;
            this.ColorNum                   = colorNum;
            this.RollNum                    = "";
            // Trim is called on sku directly, so a null sku throws here.
            this.Sku                        = sku.Trim();
            this.Active                     = active;
            this.ProductInstanceColorID     = product.ProductInstanceColorID;

            // For non-inventory products, SoftReserves stays an empty list and both reserve
            // figures stay 0.
            if (product.ProductType == ProductType.Inventory)
            {
                this.SoftReserves              = SoftReserve.Find(product);

                // The AmountReserved values are summed, so an empty reserve list leaves Available
                // unchanged apart from rounding.
                double totalSoftReserveLength = 0;
                foreach (SoftReserve softReserve in this.SoftReserves)
                {
                    totalSoftReserveLength += softReserve.AmountReserved;
                }

                // Subtracts the summed soft reserves from the product's Available and rounds to two
                // decimals. For example, an Available of 100 with reserves of 12.5 and 7.25 gives 80.25.
                this.AvailableWithReserves     = Math.Round(product.Available - totalSoftReserveLength, 2);

                if (product.IsRollGood)
                {
                    // Converts the net amount to a length by dividing by width. For example, 80.25
                    // / 12 = 6.6875, which rounds to 6.69. This is double division, so a width of
                    // 0 gives infinity or NaN rather than an exception.
                    this.LengthWithReserves = Math.Round(this.AvailableWithReserves / product.Width, 2);
                }
            }

            // Attachments are gathered only for inventory products when includeAttachments is
            // true; otherwise the list stays empty. Roll goods and item goods use different
            // descriptor lookups, both keyed by the color sequence number.
            if (product.ProductType == ProductType.Inventory)
            {
                if (includeAttachments)
                {
                    List<Zenlavo.Model.Common.Attachments.Attachment> attachmentDescriptors;

                    if (product.IsRollGood)
                    {
                        attachmentDescriptors = Zenlavo.Model.Common.Attachments.Attachment.GetRollProductColorAttachementDescriptors(seqNum);
                    }
                    else
                    {
                        attachmentDescriptors = Zenlavo.Model.Common.Attachments.Attachment.GetItemProductColorAttachementDescriptors(seqNum);
                    }

                    // Each model attachment is wrapped in a LegacyAttachmentDescriptor so that the
                    // serialized output uses the legacy shape.
                    foreach( Zenlavo.Model.Common.Attachments.Attachment attachmentDescriptor in attachmentDescriptors)
                    {
                        this.Attachments.Add(new LegacyAttachmentDescriptor(attachmentDescriptor));
                    }
                }
            }

            this.HasBundle                      = hasBundle;
            this.BuyConversion                  = buyConversion;
            this.SellConversion                 = sellConversion;
        }


        /// <summary>
        /// Unlike the other constructor, this one does no reserve arithmetic. It takes
        /// SoftReserves, AvailableWithReserves and LengthWithReserves as the product already holds
        /// them, and shares the product's reserve list rather than copying it.
        /// </summary>
        public ColorEntry(Product product, bool includeAttachments) : this()
        {
            this.SeqNum                     = product.ColorSeqNum;
            this.Color                      = product.ColorName;
            this.ColorNum                   = product.ColorNum;
            this.RollNum                    = product.RollNum;
            this.Sku                        = product.SupplierSku;
            this.Active                     = product.ColorActive;
            this.SoftReserves               = product.SoftReserves;
            this.AvailableWithReserves      = product.AvailableWithReserves;
            this.LengthWithReserves         = product.LengthWithReserves;      
            this.ProductInstanceColorID     = product.ProductInstanceColorID;



            if (product.ProductType == ProductType.Inventory)
            {
                if (includeAttachments)
                {
                    List<Zenlavo.Model.Common.Attachments.Attachment> attachmentDescriptors;

                    if (product.IsRollGood)
                    {
                        attachmentDescriptors = Zenlavo.Model.Common.Attachments.Attachment.GetRollProductColorAttachementDescriptors(product.ColorSeqNum);
                    }
                    else
                    {
                        attachmentDescriptors = Zenlavo.Model.Common.Attachments.Attachment.GetItemProductColorAttachementDescriptors(product.ColorSeqNum);
                    }

                    foreach (Zenlavo.Model.Common.Attachments.Attachment attachmentDescriptor in attachmentDescriptors)
                    {
                        this.Attachments.Add(new LegacyAttachmentDescriptor(attachmentDescriptor));
                    }
                }
            }

            // Bundle presence is looked up from the product and color sequence numbers instead of
            // being passed in.
            this.HasBundle = ProductBundle.HasBundle(product.SeqNum, product.ColorSeqNum);
            this.BuyConversion  = product.ColorBuyConversion;
            this.SellConversion = product.ColorSellConversion;
        }




        /// <summary>
        /// The private setters keep these values fixed after construction. The JsonProperty
        /// attributes still let Newtonsoft.Json assign them during deserialization.
        /// </summary>
        [JsonProperty]  public int        SeqNum                { get; private set; }
        [JsonProperty]  public string     Color                 { get; private set; }
        [JsonProperty]  public string     ColorNum              { get; private set; }
        [JsonProperty]  public string     RollNum               { get; private set; }
        [JsonProperty]  public string     Sku                   { get; private set; }
        [JsonProperty]  public string     Lot                   { get; private set; }
        [JsonProperty]  public double     Used                  { get; private set; }
        [JsonProperty]  public double     Reserved              { get; private set; }
        [JsonProperty]  public double     Available             { get; private set; }
        [JsonProperty]  public bool       Active                { get; private set; }
        [JsonProperty]  public List<SoftReserve> SoftReserves   { get; private set; }
        [JsonProperty]  public double     AvailableWithReserves { get; private set; }
        [JsonProperty]  public double     LengthWithReserves    { get; private set; }
        [JsonProperty]  public bool       HasBundle             { get; private set; }
        [JsonProperty]  public string     ProductInstanceColorID{ get; private set; }
        [JsonProperty]  public double     BuyConversion         { get; private set; }
        [JsonProperty]  public double     SellConversion        { get; private set; }
        [JsonProperty]  public List<LegacyAttachmentDescriptor> Attachments { get; private set; }
        


        public override string ToString()
        {
            // Returns the color name, so a null Color yields a null string.
            return this.Color;
        }
        public override bool Equals(object obj)
        {
            // Two entries with the same SeqNum are equal even if every other field differs. The
            // "is" check also accepts subclasses of ColorEntry.
            return obj != null && obj is ColorEntry && ((ColorEntry)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal entries land in the same
            // hash bucket.
            return this.SeqNum.GetHashCode();
        }
    }
}
