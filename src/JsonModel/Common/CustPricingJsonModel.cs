/*
 * Carries one customer pricing record between the domain CustPricing type and JSON. The public
 * constructor copies a CustPricing into flat properties, renaming some fields on the way
 * (CupSeqNum to SeqNum, Pr_Code to ProductCode, DescColor to ColorDescription). GenerateModel
 * copies the properties back onto the record loaded by SeqNum, or onto a new one. Newtonsoft.Json
 * builds instances through the private constructor and then fills in the properties found in the
 * payload. Equality and hashing rest on SeqNum alone, and ToJsonModel converts a whole list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustPricingJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. Because it takes no
        /// parameters, the serializer calls it first and then sets each property present in the
        /// JSON. Any property missing from the payload keeps the default set here: 0 for numbers,
        /// an empty string for text and null for dates.
        /// </summary>
        [JsonConstructor]
        private CustPricingJsonModel()
        {
            this.SeqNum = 0;
            this.CustomerSeqNum = 0;
            this.StyleName = "";
            this.StyleItemNumber = "";
            this.Price1 = 0;
            this.Formula1 = "";
            this.Price2 = 0;
            this.Formula2 = "";
            this.ItemPrice = 0;
            this.Formula3 = "";
            this.SpecialItemPrice = 0;
            this.Formula4 = "";
            this.Formula5 = "";
            this.Formula6 = "";
            this.Price3 = 0;
            this.Price4 = 0;
            this.Price5 = 0;
            this.Price6 = 0;
            this.ProductCode = "";
            this.PriceListSeqNum = 0;
            this.Level = "";
            // Dates start as null rather than as a placeholder date, so a date left out of the
            // JSON stays null on the model.
            this.BeginDate = null;
            this.EndDate = null;
            this.Spare1 = "";
            this.Spare2 = "";
            this.ColorDescription = "";
            this.ColorSeqNum = 0;
            this.ProjectSeqNum = 0;
            this.DateEntered = null;
            this.DateModified = null;
            this.EnteredBy = "";
            this.Flags = 0;
            this.ProdType = 0;
            this.Completed = "";
            this.Units = "";
            this.Commission1 = 0;
            this.Commission2 = 0;
            this.Commission3 = 0;
            this.Commission4 = 0;
            this.Commission5 = 0;
            this.Commission6 = 0;
            this.LineTotal = 0;
            this.Width = "";
            this.Length = "";
            this.Quantity = "";
            this.PadStyleName = "";
            this.PadColorDescription = "";
            this.PadSeqNum = 0;
            this.PadPrice = 0;
            this.UnitPrice = 0;
            this.Comments = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Builds the JSON form from a domain record. Chaining to the private constructor first
        /// means a null argument yields an instance holding only the defaults, such as SeqNum 0 and
        /// empty strings, instead of throwing.
        /// </summary>
        public CustPricingJsonModel(CustPricing custpricing)
            : this()
        {
            if (custpricing != null)
            {
                // The keys are renamed between the two sides: CupSeqNum becomes SeqNum and
                // CusSeqNum becomes CustomerSeqNum. GenerateModel reverses each pairing, so
                // renaming one side needs the matching change in both methods.
                this.SeqNum = custpricing.CupSeqNum;
                this.CustomerSeqNum = custpricing.CusSeqNum;
                this.StyleName = custpricing.StyleName;
                this.StyleItemNumber = custpricing.StyleItemNo;
                this.Price1 = custpricing.Price1;
                this.Formula1 = custpricing.Formula1;
                this.Price2 = custpricing.Price2;
                this.Formula2 = custpricing.Formula2;
                this.ItemPrice = custpricing.ItemPrice;
                this.Formula3 = custpricing.Formula3;
                this.SpecialItemPrice = custpricing.SpecialItemPrice;
                this.Formula4 = custpricing.Formula4;
                this.Formula5 = custpricing.Formula5;
                this.Formula6 = custpricing.Formula6;
                this.Price3 = custpricing.Price3;
                this.Price4 = custpricing.Price4;
                this.Price5 = custpricing.Price5;
                this.Price6 = custpricing.Price6;
                // Pr_Code and PRISeqNum are exposed as ProductCode and PriceListSeqNum.
                this.ProductCode = custpricing.Pr_Code;
                this.PriceListSeqNum = custpricing.PRISeqNum;
                this.Level = custpricing.Level;
                this.BeginDate = custpricing.BeginDate;
                this.EndDate = custpricing.EndDate;
                this.Spare1 = custpricing.Spare1;
                this.Spare2 = custpricing.Spare2;
                // DescColor is exposed as ColorDescription and PrjSeqNum as ProjectSeqNum.
                this.ColorDescription = custpricing.DescColor;
                this.ColorSeqNum = custpricing.ColorSeqNum;
                this.ProjectSeqNum = custpricing.PrjSeqNum;
                this.DateEntered = custpricing.DateEntered;
                this.DateModified = custpricing.DateModified;
                this.EnteredBy = custpricing.EnteredBy;
                // Flags and ProdType are copied as raw numbers, with no conversion in either
                // direction.
                this.Flags = custpricing.Flags;
                this.ProdType = custpricing.ProdType;
                this.Completed = custpricing.Completed;
                this.Units = custpricing.Units;
                this.Commission1 = custpricing.Commission1;
                this.Commission2 = custpricing.Commission2;
                this.Commission3 = custpricing.Commission3;
                this.Commission4 = custpricing.Commission4;
                this.Commission5 = custpricing.Commission5;
                this.Commission6 = custpricing.Commission6;
                this.LineTotal = custpricing.LineTotal;
                this.Width = custpricing.Width;
                this.Length = custpricing.Length;
                this.Quantity = custpricing.Quantity;
                this.PadStyleName = custpricing.PadStyleName;
                // PadDescColor is exposed as PadColorDescription. The other pad fields keep their
                // names.
                this.PadColorDescription = custpricing.PadDescColor;
                this.PadSeqNum = custpricing.PadSeqNum;
                this.PadPrice = custpricing.PadPrice;
                this.UnitPrice = custpricing.UnitPrice;
                this.Comments = custpricing.Comments;
                this.InsertedBy = custpricing.InsertedBy;
                this.InsertedDateTime = custpricing.InsertedDateTime;
                this.LastChangedBy = custpricing.LastChangedBy;
                this.LastChangedDateTime = custpricing.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the key. GenerateModel looks up the existing record with it, and Equals and
        /// GetHashCode compare only this value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CustomerSeqNum { get; set; }

        [JsonProperty]
        public string StyleName { get; set; }

        [JsonProperty]
        public string StyleItemNumber { get; set; }

        [JsonProperty]
        public double Price1 { get; set; }

        [JsonProperty]
        public string Formula1 { get; set; }

        [JsonProperty]
        public double Price2 { get; set; }

        [JsonProperty]
        public string Formula2 { get; set; }

        [JsonProperty]
        public double ItemPrice { get; set; }

        [JsonProperty]
        public string Formula3 { get; set; }

        [JsonProperty]
        public double SpecialItemPrice { get; set; }

        [JsonProperty]
        public string Formula4 { get; set; }

        [JsonProperty]
        public string Formula5 { get; set; }

        [JsonProperty]
        public string Formula6 { get; set; }

        [JsonProperty]
        public double Price3 { get; set; }

        [JsonProperty]
        public double Price4 { get; set; }

        [JsonProperty]
        public double Price5 { get; set; }

        [JsonProperty]
        public double Price6 { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public string Level { get; set; }

        /// <summary>
        /// Date is the model's own date type, not DateTime. ZenlavoDateConverter handles its JSON
        /// form for this and the other Date properties.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BeginDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }

        [JsonProperty]
        public string Spare1 { get; set; }

        [JsonProperty]
        public string Spare2 { get; set; }

        [JsonProperty]
        public string ColorDescription { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public int ProjectSeqNum { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateModified { get; set; }

        [JsonProperty]
        public string EnteredBy { get; set; }

        /// <summary>
        /// Kept as a plain int in JSON, with no flag enum applied.
        /// </summary>
        [JsonProperty]
        public int Flags { get; set; }

        /// <summary>
        /// Declared as a byte, so it can hold only 0 to 255.
        /// </summary>
        [JsonProperty]
        public byte ProdType { get; set; }

        [JsonProperty]
        public string Completed { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public double Commission1 { get; set; }

        [JsonProperty]
        public double Commission2 { get; set; }

        [JsonProperty]
        public double Commission3 { get; set; }

        [JsonProperty]
        public double Commission4 { get; set; }

        [JsonProperty]
        public double Commission5 { get; set; }

        [JsonProperty]
        public double Commission6 { get; set; }

        [JsonProperty]
        public double LineTotal { get; set; }

        /// <summary>
        /// Width, Length and Quantity are text rather than numbers, so they pass through unparsed
        /// in both directions.
        /// </summary>
        [JsonProperty]
        public string Width { get; set; }

        [JsonProperty]
        public string Length { get; set; }

        [JsonProperty]
        public string Quantity { get; set; }

        [JsonProperty]
        public string PadStyleName { get; set; }

        [JsonProperty]
        public string PadColorDescription { get; set; }

        [JsonProperty]
        public int PadSeqNum { get; set; }

        [JsonProperty]
        public double PadPrice { get; set; }

        [JsonProperty]
        public double UnitPrice { get; set; }

        [JsonProperty]
        public string Comments { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// InsertedDateTime and LastChangedDateTime are DateTime? values. They use Newtonsoft's
        /// default date handling, not ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Turns the JSON values back into a domain record. It first asks CustPricing.Get for the
        /// record with this SeqNum and creates a new CustPricing only when Get returns null. It
        /// then overwrites every mapped property from this instance. A property absent from the
        /// incoming JSON still holds its constructor default, and that default is written over the
        /// stored value; for example, an omitted Price1 stores 0 and an omitted StyleName stores an
        /// empty string. The record is returned, not saved, here.
        /// </summary>
        public CustPricing GenerateModel()
        {
            CustPricing custPricing = CustPricing.Get(this.SeqNum);

            if (custPricing == null)
            {
                custPricing = new CustPricing();
            }

            custPricing.CupSeqNum = this.SeqNum;
            custPricing.CusSeqNum = this.CustomerSeqNum;
            custPricing.StyleName = this.StyleName;
            custPricing.StyleItemNo = this.StyleItemNumber;
            custPricing.Price1 = this.Price1;
            custPricing.Formula1 = this.Formula1;
            custPricing.Price2 = this.Price2;
            custPricing.Formula2 = this.Formula2;
            custPricing.ItemPrice = this.ItemPrice;
            custPricing.Formula3 = this.Formula3;
            custPricing.SpecialItemPrice = this.SpecialItemPrice;
            custPricing.Formula4 = this.Formula4;
            custPricing.Formula5 = this.Formula5;
            custPricing.Formula6 = this.Formula6;
            custPricing.Price3 = this.Price3;
            custPricing.Price4 = this.Price4;
            custPricing.Price5 = this.Price5;
            custPricing.Price6 = this.Price6;
            // These lines reverse the renames made in the constructor: ProductCode goes back to
            // Pr_Code and PriceListSeqNum to PRISeqNum.
            custPricing.Pr_Code = this.ProductCode;
            custPricing.PRISeqNum = this.PriceListSeqNum;
            custPricing.Level = this.Level;
            custPricing.BeginDate = this.BeginDate;
            custPricing.EndDate = this.EndDate;
            custPricing.Spare1 = this.Spare1;
            custPricing.Spare2 = this.Spare2;
            // ColorDescription returns to DescColor and ProjectSeqNum to PrjSeqNum.
            custPricing.DescColor = this.ColorDescription;
            custPricing.ColorSeqNum = this.ColorSeqNum;
            custPricing.PrjSeqNum = this.ProjectSeqNum;
            custPricing.DateEntered = this.DateEntered;
            custPricing.DateModified = this.DateModified;
            custPricing.EnteredBy = this.EnteredBy;
            custPricing.Flags = this.Flags;
            custPricing.ProdType = this.ProdType;
            custPricing.Completed = this.Completed;
            custPricing.Units = this.Units;
            custPricing.Commission1 = this.Commission1;
            custPricing.Commission2 = this.Commission2;
            custPricing.Commission3 = this.Commission3;
            custPricing.Commission4 = this.Commission4;
            custPricing.Commission5 = this.Commission5;
            custPricing.Commission6 = this.Commission6;
            custPricing.LineTotal = this.LineTotal;
            custPricing.Width = this.Width;
            custPricing.Length = this.Length;
            custPricing.Quantity = this.Quantity;
            custPricing.PadStyleName = this.PadStyleName;
            // PadColorDescription returns to PadDescColor.
            custPricing.PadDescColor = this.PadColorDescription;
            custPricing.PadSeqNum = this.PadSeqNum;
            custPricing.PadPrice = this.PadPrice;
            custPricing.UnitPrice = this.UnitPrice;
            custPricing.Comments = this.Comments;
            custPricing.InsertedBy = this.InsertedBy;
            custPricing.InsertedDateTime = this.InsertedDateTime;
            custPricing.LastChangedBy = this.LastChangedBy;
            custPricing.LastChangedDateTime = this.LastChangedDateTime;

            return custPricing;
        }

        /// <summary>
        /// Returns only the fixed type name, so log output built from it shows none of the record's
        /// values.
        /// </summary>
        public override string ToString()
        {
            return "CustPricingJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever the other fields hold.
        /// For example, two unsaved records that both have SeqNum 0 compare equal. Null, or an
        /// object of another type, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var result = false;

            if (obj != null && obj is CustPricingJsonModel)
            {
                result = ((CustPricingJsonModel)obj).SeqNum == this.SeqNum;
            }

            return result;
        }


        /// <summary>
        /// The hash comes from SeqNum only, which keeps it consistent with Equals. As a result,
        /// models with the same SeqNum count as one entry in a HashSet or as a single dictionary
        /// key.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps each CustPricing, in order, to a new model. A null list gives an empty list, and a
        /// null element gives a default-valued model because the constructor tolerates null.
        /// </summary>
        public static List<CustPricingJsonModel> ToJsonModel(List<CustPricing> models)
        {
            List<CustPricingJsonModel> result = new List<CustPricingJsonModel>();

            if (models != null)
            {
                foreach (CustPricing cp in models)
                {
                    result.Add(new CustPricingJsonModel(cp));
                }
            }

            return result;
        }
    }
}
