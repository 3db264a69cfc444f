/*
 * Carries an EstLine across the JSON boundary as a flat Json.NET object. The public constructor
 * copies an EstLine's values in, Json.NET fills instances through the private constructor when
 * reading JSON, and GenerateModel copies the values back onto an EstLine. Date-typed fields go
 * through ZenlavoDateConverter, while the audit and picking timestamps are DateTime? fields left
 * to Json.NET's default handling. Equals and GetHashCode rest on SeqNum alone, and GenerateModel
 * uses the same SeqNum to choose between updating a looked-up EstLine and building a new one.
 * ToJsonModel maps a list of EstLine to a list of these models in the same order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each property below carries [JsonProperty] with no explicit name, so its JSON key comes from
    /// the property name, underscores included (Pr_Code, Inv_SysRefNum_Quote), as the serializer's
    /// naming rules treat it.
    /// </summary>
    [JsonObject]
    public class EstLineJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when reading JSON and then sets only the
        /// properties present in the input, so these values are what a missing key becomes: empty
        /// strings instead of null, 0 for numbers, false for flags, and null for Date and DateTime?
        /// fields. The public constructor runs it first to get the same defaults.
        /// </summary>
        [JsonConstructor]
        private EstLineJsonModel()
        {
            this.Status = "";
            this.Pr_Code = "";
            this.Units = "";
            this.Inv_Type = "";
            this.Inv_Num = "";
            this.Roll_Item_Num = "";
            this.Style = "";
            this.Color = "";
            this.Line_Num = 0;
            this.Qty = 0;
            this.Net_Cost = 0;
            this.Grs_Cost = 0;
            this.Freight = 0;
            this.Price = 0;
            this.Line_Tot = 0;
            this.Width = 0;
            this.Prof_Perc = 0;
            this.Commission_Perc = 0;
            this.PBSeqNum = 0;
            this.ItemSeqNum = 0;
            this.JobCostDate = null;
            this.CutDate = null;
            this.Supplier = "";
            this.SerialNo = "";
            this.UseTaxLine = false;
            this.Change = 0;
            this.InstallDate = null;
            this.Load = 0;
            this.SeqNum = 0;
            this.POCost = 0;
            this.GST = 0;
            this.DelTktDate = null;
            this.LineGroup = 0;
            this.Overhead = 0;
            this.UserReal1 = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.OverheadMarginPercent = 0;
            this.PriceLevel = 0;
            this.Notified = false;
            this.InTransit = 0;
            this.SkillSeqNum = 0;
            this.ProvRateDiff = 0;
            this.TBD_Color = false;
            this.Special_POCost = 0;
            this.Special_POCost_Ref = "";
            this.Inv_SysRefNum_Quote = 0;
            this.ReadyToProcessPT = false;
            this.PickedBy = "";
            this.PickedDateTimeUTC = null;
        }

        /// <summary>
        /// Copies every value of an EstLine into a new model. Because it chains to the private
        /// constructor, a null estline is accepted and yields a model holding only the defaults,
        /// with SeqNum 0.
        /// </summary>
        public EstLineJsonModel(EstLine estline)
            : this()
        {
            if (estline != null)
            {
                this.Status = estline.Status;
                this.Pr_Code = estline.Pr_Code;
                this.Units = estline.Units;
                this.Inv_Type = estline.Inv_Type;
                this.Inv_Num = estline.Inv_Num;
                this.Roll_Item_Num = estline.Roll_Item_Num;
                this.Style = estline.Style;
                this.Color = estline.Color;
                this.Line_Num = estline.Line_Num;
                this.Qty = estline.Qty;
                this.Net_Cost = estline.Net_Cost;
                this.Grs_Cost = estline.Grs_Cost;
                this.Freight = estline.Freight;
                this.Price = estline.Price;
                this.Line_Tot = estline.Line_Tot;
                this.Width = estline.Width;
                this.Prof_Perc = estline.Prof_Perc;
                this.Commission_Perc = estline.Commission_Perc;
                this.PBSeqNum = estline.PBSeqNum;
                this.ItemSeqNum = estline.ItemSeqNum;
                this.JobCostDate = estline.JobCostDate;
                this.CutDate = estline.CutDate;
                this.Supplier = estline.Supplier;
                this.SerialNo = estline.SerialNo;
                this.UseTaxLine = estline.UseTaxLine;
                this.Change = estline.Change;
                this.InstallDate = estline.InstallDate;
                this.Load = estline.Load;
                this.SeqNum = estline.SeqNum;
                this.POCost = estline.POCost;
                this.GST = estline.GST;
                this.DelTktDate = estline.DelTktDate;
                this.LineGroup = estline.LineGroup;
                this.Overhead = estline.Overhead;
                this.UserReal1 = estline.UserReal1;
                this.InsertedBy = estline.InsertedBy;
                this.InsertedDateTime = estline.InsertedDateTime;
                this.LastChangedBy = estline.LastChangedBy;
                this.LastChangedDateTime = estline.LastChangedDateTime;
                this.OverheadMarginPercent = estline.OverheadMarginPercent;
                this.PriceLevel = estline.PriceLevel;
                this.Notified = estline.Notified;
                this.InTransit = estline.InTransit;
                this.SkillSeqNum = estline.SkillSeqNum;
                this.ProvRateDiff = estline.ProvRateDiff;
                this.TBD_Color = estline.TBD_Color;
                this.Special_POCost = estline.Special_POCost;
                this.Special_POCost_Ref = estline.Special_POCost_Ref;
                this.Inv_SysRefNum_Quote = estline.Inv_SysRefNum_Quote;
                this.ReadyToProcessPT = estline.ReadyToProcessPT;
                this.PickedBy = estline.PickedBy;
                this.PickedDateTimeUTC = estline.PickedDateTimeUTC;
            }
        }

        [JsonProperty]
        public string Status { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string Inv_Type { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        [JsonProperty]
        public string Roll_Item_Num { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        /// <summary>
        /// Line_Num is a short, so it holds -32768 through 32767, and EstLine's Line_Num is
        /// assigned to and from it without a cast.
        /// </summary>
        [JsonProperty]
        public short Line_Num { get; set; }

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

        /// <summary>
        /// No value is derived in this class: Line_Tot is copied as given and is not recomputed
        /// from Qty, Price or the cost fields in either direction.
        /// </summary>
        [JsonProperty]
        public double Line_Tot { get; set; }

        [JsonProperty]
        public double Width { get; set; }

        [JsonProperty]
        public double Prof_Perc { get; set; }

        [JsonProperty]
        public double Commission_Perc { get; set; }

        [JsonProperty]
        public int PBSeqNum { get; set; }

        [JsonProperty]
        public int ItemSeqNum { get; set; }

        /// <summary>
        /// Date values go through ZenlavoDateConverter instead of the default serializer. The JSON
        /// shape of these fields is whatever that converter writes and reads.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date JobCostDate { get; set; }

        /// <summary>
        /// CutDate, InstallDate and DelTktDate go through the same converter as JobCostDate, so all
        /// four Date fields share one JSON format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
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
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallDate { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public double POCost { get; set; }

        [JsonProperty]
        public double GST { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DelTktDate { get; set; }

        [JsonProperty]
        public int LineGroup { get; set; }

        [JsonProperty]
        public double Overhead { get; set; }

        [JsonProperty]
        public double UserReal1 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps are plain DateTime? with no converter, so Json.NET's own date
        /// handling writes and reads them, unlike the Date fields above; a missing key leaves them
        /// null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public double OverheadMarginPercent { get; set; }

        /// <summary>
        /// PriceLevel and InTransit are bytes, so each is limited to 0 through 255.
        /// </summary>
        [JsonProperty]
        public byte PriceLevel { get; set; }

        [JsonProperty]
        public bool Notified { get; set; }

        [JsonProperty]
        public byte InTransit { get; set; }

        [JsonProperty]
        public int SkillSeqNum { get; set; }

        [JsonProperty]
        public double ProvRateDiff { get; set; }

        [JsonProperty]
        public bool TBD_Color { get; set; }

        [JsonProperty]
        public double Special_POCost { get; set; }

        [JsonProperty]
        public string Special_POCost_Ref { get; set; }

        [JsonProperty]
        public int Inv_SysRefNum_Quote { get; set; }

        [JsonProperty]
        public bool ReadyToProcessPT { get; set; }

        [JsonProperty]
        public string PickedBy { get; set; }

        /// <summary>
        /// Nothing in this class converts PickedDateTimeUTC to or from UTC; the value is copied as
        /// it is in both directions.
        /// </summary>
        [JsonProperty]
        public DateTime? PickedDateTimeUTC { get; set; }

        /// <summary>
        /// Turns the model back into an EstLine. EstLine.Get(SeqNum) is tried first, and a new
        /// EstLine is created only when it returns null. Every property is then overwritten, so a
        /// key missing from the JSON writes its constructor default over the stored value. Example:
        /// JSON {"SeqNum":42,"Qty":3} calls Get(42); if that returns a line, its Qty becomes 3, its
        /// Status becomes "" and its Price becomes 0. This method makes no save call.
        /// </summary>
        public EstLine GenerateModel()
        {
            var estLine = EstLine.Get(SeqNum);
            if (estLine == null)
            {
                estLine = new EstLine();
            }
            estLine.Status = Status;
            estLine.Pr_Code = Pr_Code;
            estLine.Units = Units;
            estLine.Inv_Type = Inv_Type;
            estLine.Inv_Num = Inv_Num;
            estLine.Roll_Item_Num = Roll_Item_Num;
            estLine.Style = Style;
            estLine.Color = Color;
            estLine.Line_Num = Line_Num;
            estLine.Qty = Qty;
            estLine.Net_Cost = Net_Cost;
            estLine.Grs_Cost = Grs_Cost;
            estLine.Freight = Freight;
            estLine.Price = Price;
            estLine.Line_Tot = Line_Tot;
            estLine.Width = Width;
            estLine.Prof_Perc = Prof_Perc;
            estLine.Commission_Perc = Commission_Perc;
            estLine.PBSeqNum = PBSeqNum;
            estLine.ItemSeqNum = ItemSeqNum;
            estLine.JobCostDate = JobCostDate;
            estLine.CutDate = CutDate;
            estLine.Supplier = Supplier;
            estLine.SerialNo = SerialNo;
            estLine.UseTaxLine = UseTaxLine;
            estLine.Change = Change;
            estLine.InstallDate = InstallDate;
            estLine.Load = Load;
            // On a line returned by Get this SeqNum already matches. On a new EstLine it carries
            // the requested SeqNum, which is 0 when the JSON had none.
            estLine.SeqNum = SeqNum;
            estLine.POCost = POCost;
            estLine.GST = GST;
            estLine.DelTktDate = DelTktDate;
            estLine.LineGroup = LineGroup;
            estLine.Overhead = Overhead;
            estLine.UserReal1 = UserReal1;
            estLine.InsertedBy = InsertedBy;
            estLine.InsertedDateTime = InsertedDateTime;
            estLine.LastChangedBy = LastChangedBy;
            estLine.LastChangedDateTime = LastChangedDateTime;
            estLine.OverheadMarginPercent = OverheadMarginPercent;
            estLine.PriceLevel = PriceLevel;
            estLine.Notified = Notified;
            estLine.InTransit = InTransit;
            estLine.SkillSeqNum = SkillSeqNum;
            estLine.ProvRateDiff = ProvRateDiff;
            estLine.TBD_Color = TBD_Color;
            estLine.Special_POCost = Special_POCost;
            estLine.Special_POCost_Ref = Special_POCost_Ref;
            estLine.Inv_SysRefNum_Quote = Inv_SysRefNum_Quote;
            estLine.ReadyToProcessPT = ReadyToProcessPT;
            estLine.PickedBy = PickedBy;
            estLine.PickedDateTimeUTC = PickedDateTimeUTC;
            return estLine;
        }

        /// <summary>
        /// Returns a fixed label, not field values, so logs and debugger views show neither the
        /// SeqNum nor any other data.
        /// </summary>
        public override string ToString()
        {
            return "EstLineJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields hold.
        /// All models with SeqNum 0, such as those built from a null EstLine, are equal to each
        /// other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EstLineJsonModel && ((EstLineJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, matching Equals. In a HashSet or as Dictionary keys, a second model
        /// with the same SeqNum counts as a duplicate even if its other fields differ.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Wraps each EstLine in list order. A null list gives an empty list, never null. A null
        /// element gives a default-filled model rather than an exception, because the constructor
        /// accepts null.
        /// </summary>
        public static List<EstLineJsonModel> ToJsonModel(List<EstLine> models)
        {
            var jsonModels = new List<EstLineJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EstLineJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
