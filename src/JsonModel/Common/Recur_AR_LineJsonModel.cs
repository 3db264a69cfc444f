/*
 * Converts a Recur_AR_Line record to and from a flat object that Newtonsoft.Json reads and writes.
 * Data from the model comes in through the public constructor, or through ToJsonModel for a whole
 * list. Data goes back through GenerateModel, which first looks the record up by SeqNum and then
 * overwrites its fields. The private constructor sets a zero, empty or null default on each
 * property, and both deserialization and the public constructor start from those defaults. Equals
 * and GetHashCode use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Recur_AR_LineJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing and then sets only the
        /// properties present in the JSON. Any key the payload leaves out keeps the default set
        /// here: strings are empty rather than null, numbers are zero, flags are false and dates
        /// are null.
        /// </summary>
        [JsonConstructor]
        private Recur_AR_LineJsonModel()
        {
            SeqNum = 0;
            HeadSeqNum = 0;
            Status = "";
            Pr_Code = 0;
            Units = "";
            Roll_Num = "";
            Style = "";
            Color = "";
            Line_Num = 0;
            Qty = 0;
            Net_Cost = 0;
            Grs_Cost = 0;
            Freight = 0;
            Price = 0;
            Line_Tot = 0;
            Width = 0;
            Length = 0;
            Prof_Perc = 0;
            Commission_Perc = 0;
            PBSeqNum = 0;
            ItemSeqNum = 0;
            JobCostDate = null;
            CutDate = null;
            Supplier = "";
            SerialNo = "";
            UseTaxLine = false;
            Change = 0;
            InstallDate = null;
            ColorSeqNum = 0;
            PriceListSeqNum = 0;
            UserReal1 = 0;
            TotalLocked = false;
            PriceLocked = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// This chains to the private constructor first, so a null argument gives an instance that
        /// holds only those defaults, with SeqNum 0, instead of throwing.
        /// </summary>
        public Recur_AR_LineJsonModel(Zenlavo.Model.Common.Recur_AR_Line recur_ar_line) : this()
        {
            if (recur_ar_line != null)
            {
                // Each field is assigned one for one under the same name. A field added to the
                // model must also be added here, in GenerateModel and as a property, or it will
                // not pass through JSON.
                this.SeqNum = recur_ar_line.SeqNum;
                this.HeadSeqNum = recur_ar_line.HeadSeqNum;
                this.Status = recur_ar_line.Status;
                this.Pr_Code = recur_ar_line.Pr_Code;
                this.Units = recur_ar_line.Units;
                this.Roll_Num = recur_ar_line.Roll_Num;
                this.Style = recur_ar_line.Style;
                this.Color = recur_ar_line.Color;
                this.Line_Num = recur_ar_line.Line_Num;
                this.Qty = recur_ar_line.Qty;
                this.Net_Cost = recur_ar_line.Net_Cost;
                this.Grs_Cost = recur_ar_line.Grs_Cost;
                this.Freight = recur_ar_line.Freight;
                this.Price = recur_ar_line.Price;
                this.Line_Tot = recur_ar_line.Line_Tot;
                this.Width = recur_ar_line.Width;
                this.Length = recur_ar_line.Length;
                this.Prof_Perc = recur_ar_line.Prof_Perc;
                this.Commission_Perc = recur_ar_line.Commission_Perc;
                this.PBSeqNum = recur_ar_line.PBSeqNum;
                this.ItemSeqNum = recur_ar_line.ItemSeqNum;
                this.JobCostDate = recur_ar_line.JobCostDate;
                this.CutDate = recur_ar_line.CutDate;
                this.Supplier = recur_ar_line.Supplier;
                this.SerialNo = recur_ar_line.SerialNo;
                this.UseTaxLine = recur_ar_line.UseTaxLine;
                this.Change = recur_ar_line.Change;
                this.InstallDate = recur_ar_line.InstallDate;
                this.ColorSeqNum = recur_ar_line.ColorSeqNum;
                this.PriceListSeqNum = recur_ar_line.PriceListSeqNum;
                this.UserReal1 = recur_ar_line.UserReal1;
                this.TotalLocked = recur_ar_line.TotalLocked;
                this.PriceLocked = recur_ar_line.PriceLocked;
                this.InsertedBy = recur_ar_line.InsertedBy;
                this.InsertedDateTime = recur_ar_line.InsertedDateTime;
                this.LastChangedBy = recur_ar_line.LastChangedBy;
                this.LastChangedDateTime = recur_ar_line.LastChangedDateTime;
            }
        }

        /// <summary>
        /// GenerateModel uses SeqNum to look up the stored record, and Equals and GetHashCode use
        /// it as the only key.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int HeadSeqNum { get; set; }
        [JsonProperty]
        public string Status { get; set; }
        /// <summary>
        /// Pr_Code is held as a byte, so a JSON number outside 0 to 255 cannot be stored in it.
        /// </summary>
        [JsonProperty]
        public byte Pr_Code { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string Roll_Num { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public int Line_Num { get; set; }
        [JsonProperty]
        public double Qty { get; set; }
        [JsonProperty]
        public double Net_Cost { get; set; }
        [JsonProperty]
        public double Grs_Cost { get; set; }
        [JsonProperty]
        public double Freight { get; set; }
        [JsonProperty]
        public double Price { get; set; }
        [JsonProperty]
        public double Line_Tot { get; set; }
        [JsonProperty]
        public double Width { get; set; }
        [JsonProperty]
        public double Length { get; set; }
        [JsonProperty]
        public double Prof_Perc { get; set; }
        [JsonProperty]
        public double Commission_Perc { get; set; }
        [JsonProperty]
        public int PBSeqNum { get; set; }
        [JsonProperty]
        public int ItemSeqNum { get; set; }
        /// <summary>
        /// The three Date properties are read and written through ZenlavoDateConverter. The audit
        /// DateTime? properties further down have no converter attribute, so they follow whatever
        /// date handling the serializer is configured with.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date JobCostDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date CutDate { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string SerialNo { get; set; }
        [JsonProperty]
        public bool UseTaxLine { get; set; }
        [JsonProperty]
        public double Change { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date InstallDate { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        [JsonProperty]
        public int PriceListSeqNum { get; set; }
        [JsonProperty]
        public double UserReal1 { get; set; }
        [JsonProperty]
        public bool TotalLocked { get; set; }
        [JsonProperty]
        public bool PriceLocked { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// This returns the stored record for SeqNum when Get finds one, or a new instance when Get
        /// returns null. Every field, including SeqNum and the audit fields, is overwritten from
        /// this object, and nothing is saved in this method. For example, an object with SeqNum 42
        /// and Qty 3 gives record 42 with Qty set to 3, and every other field is replaced as well,
        /// even ones the JSON left at their defaults.
        /// </summary>
        public Zenlavo.Model.Common.Recur_AR_Line GenerateModel()
        {
            Zenlavo.Model.Common.Recur_AR_Line model = Zenlavo.Model.Common.Recur_AR_Line.Get(this.SeqNum);

            if (model == null)
            {
                model = new Zenlavo.Model.Common.Recur_AR_Line();
            }

            model.SeqNum = this.SeqNum;
            model.HeadSeqNum = this.HeadSeqNum;
            model.Status = this.Status;
            model.Pr_Code = this.Pr_Code;
            model.Units = this.Units;
            model.Roll_Num = this.Roll_Num;
            model.Style = this.Style;
            model.Color = this.Color;
            model.Line_Num = this.Line_Num;
            model.Qty = this.Qty;
            model.Net_Cost = this.Net_Cost;
            model.Grs_Cost = this.Grs_Cost;
            model.Freight = this.Freight;
            model.Price = this.Price;
            model.Line_Tot = this.Line_Tot;
            model.Width = this.Width;
            model.Length = this.Length;
            model.Prof_Perc = this.Prof_Perc;
            model.Commission_Perc = this.Commission_Perc;
            model.PBSeqNum = this.PBSeqNum;
            model.ItemSeqNum = this.ItemSeqNum;
            model.JobCostDate = this.JobCostDate;
            model.CutDate = this.CutDate;
            model.Supplier = this.Supplier;
            model.SerialNo = this.SerialNo;
            model.UseTaxLine = this.UseTaxLine;
            model.Change = this.Change;
            model.InstallDate = this.InstallDate;
            model.ColorSeqNum = this.ColorSeqNum;
            model.PriceListSeqNum = this.PriceListSeqNum;
            model.UserReal1 = this.UserReal1;
            model.TotalLocked = this.TotalLocked;
            model.PriceLocked = this.PriceLocked;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// This returns a fixed type name, not any field values, so the text shows no record
        /// content.
        /// </summary>
        public override string ToString()
        {
            return "Recur_AR_LineJsonModel";
        }

        /// <summary>
        /// Two instances are equal when both are Recur_AR_LineJsonModel with the same SeqNum,
        /// whatever their other fields hold, so any two instances left at SeqNum 0 compare equal.
        /// GetHashCode uses the same key so that hash-based collections stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is Recur_AR_LineJsonModel) && ((Recur_AR_LineJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// The models are converted in order, one entry per item. A null list gives an empty list,
        /// duplicates are kept, and a null item gives a default-valued entry through the
        /// constructor's null check.
        /// </summary>
        public static List<Recur_AR_LineJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Recur_AR_Line> models)
        {
            List<Recur_AR_LineJsonModel> jsonModels = new List<Recur_AR_LineJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Recur_AR_Line model in models)
                {
                    jsonModels.Add(new Recur_AR_LineJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
