/*
 * Converts HD_Line objects to and from a JSON-serializable shape with twenty-one matching
 * properties. The public constructor and ToJsonModel copy a model into this shape, and Json.NET
 * builds instances through the private constructor. GenerateModel writes every value back onto the
 * object that HD_Line.Get returns for Seq_Num, or onto a new HD_Line. Seq_Num alone drives lookup,
 * equality and hashing. Header_SeqNum and the other sequence-number fields are carried as plain
 * values.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class HD_LineJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so properties missing from the JSON keep these defaults:
        /// strings "", Qty 0, DivBy9 false, every integer 0, and timestamps null.
        /// </summary>
        [JsonConstructor]
        private HD_LineJsonModel()
        {
            HD_Text                  = "";
            Pr_Code                  = "";
            ItemNum                  = "";
            Name                     = "";
            Description              = "";
            Units                    = "";
            Qty                      = 0F;
            DivBy9                   = false;
            Xtra1                    = "";
            Header_SeqNum            = 0;
            Seq_Num                  = 0;
            HD_Store_Num             = 0;
            PriceListSeqNum          = 0;
            ColorSeqNum              = 0;
            RetailPercent            = 0;
            CostPercent              = 0;
            PriceLocation            = 0;
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// A null hd_line leaves every property at the defaults set by the chained constructor.
        /// Otherwise each of the twenty-one values is copied as is, with no conversion.
        /// </summary>
        public HD_LineJsonModel(HD_Line hd_line) : this()
        {
            if (hd_line != null)
            {
                HD_Text                  = hd_line.HD_Text;
                Pr_Code                  = hd_line.Pr_Code;
                ItemNum                  = hd_line.ItemNum;
                Name                     = hd_line.Name;
                Description              = hd_line.Description;
                Units                    = hd_line.Units;
                Qty                      = hd_line.Qty;
                DivBy9                   = hd_line.DivBy9;
                Xtra1                    = hd_line.Xtra1;
                Header_SeqNum            = hd_line.Header_SeqNum;
                Seq_Num                  = hd_line.Seq_Num;
                HD_Store_Num             = hd_line.HD_Store_Num;
                PriceListSeqNum          = hd_line.PriceListSeqNum;
                ColorSeqNum              = hd_line.ColorSeqNum;
                RetailPercent            = hd_line.RetailPercent;
                CostPercent              = hd_line.CostPercent;
                PriceLocation            = hd_line.PriceLocation;
                InsertedBy               = hd_line.InsertedBy;
                InsertedDateTime         = hd_line.InsertedDateTime;
                LastChangedBy            = hd_line.LastChangedBy;
                LastChangedDateTime      = hd_line.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public string HD_Text { get; set; }
        [JsonProperty]
        public string Pr_Code { get; set; }
        [JsonProperty]
        public string ItemNum { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        /// <summary>
        /// Qty is a float, so JSON numbers are held to single precision. For example, 0.1 read from
        /// JSON is stored as the nearest float, about 0.100000001.
        /// </summary>
        [JsonProperty]
        public float Qty { get; set; }
        [JsonProperty]
        public bool DivBy9 { get; set; }
        [JsonProperty]
        public string Xtra1 { get; set; }
        /// <summary>
        /// Header_SeqNum is copied but plays no part in the lookup or in Equals. Lines that share a
        /// Header_SeqNum stay distinct as long as their Seq_Num values differ.
        /// </summary>
        [JsonProperty]
        public int Header_SeqNum { get; set; }
        [JsonProperty]
        public int Seq_Num { get; set; }
        [JsonProperty]
        public int HD_Store_Num { get; set; }
        [JsonProperty]
        public int PriceListSeqNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        /// <summary>
        /// RetailPercent and CostPercent are integers, so a fractional value such as 12.5 cannot be
        /// held here.
        /// </summary>
        [JsonProperty]
        public int RetailPercent { get; set; }
        [JsonProperty]
        public int CostPercent { get; set; }
        [JsonProperty]
        public int PriceLocation { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Get by Seq_Num must run first because it chooses the target object. Every one of the
        /// twenty-one properties is then overwritten, including Header_SeqNum and the audit fields,
        /// so the stored line takes this instance's values rather than a merge. Example: Seq_Num 0
        /// with Get returning null gives a new HD_Line with Seq_Num 0.
        /// </summary>
        public HD_Line GenerateModel()
        {
            HD_Line subject = HD_Line.Get(Seq_Num);
            if (subject == null)
            {
                subject = new HD_Line();
            }
            
            subject.HD_Text                  = HD_Text;
            subject.Pr_Code                  = Pr_Code;
            subject.ItemNum                  = ItemNum;
            subject.Name                     = Name;
            subject.Description              = Description;
            subject.Units                    = Units;
            subject.Qty                      = Qty;
            subject.DivBy9                   = DivBy9;
            subject.Xtra1                    = Xtra1;
            subject.Header_SeqNum            = Header_SeqNum;
            subject.Seq_Num                  = Seq_Num;
            subject.HD_Store_Num             = HD_Store_Num;
            subject.PriceListSeqNum          = PriceListSeqNum;
            subject.ColorSeqNum              = ColorSeqNum;
            subject.RetailPercent            = RetailPercent;
            subject.CostPercent              = CostPercent;
            subject.PriceLocation            = PriceLocation;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        public override string ToString() => "HD_LineJsonModel";

        /// <summary>
        /// Only Seq_Num is compared. Two lines with the same Seq_Num but different Qty or ItemNum
        /// are equal, and every default instance equals every other.
        /// </summary>
        public override bool Equals(object obj) => (obj != null) && (obj is HD_LineJsonModel) && (((HD_LineJsonModel)obj).Seq_Num == this.Seq_Num);

        public override int GetHashCode() => this.Seq_Num.GetHashCode();

        /// <summary>
        /// A null input gives an empty list, never null. A null element still adds one
        /// default-valued entry, so the output count matches the input count.
        /// </summary>
        public static List<HD_LineJsonModel> ToJsonModel(List<HD_Line> models)
        {
            List<HD_LineJsonModel> jsonModels = new List<HD_LineJsonModel>();
            if (models != null)
            {
                foreach (HD_Line subject in models)
                {
                    jsonModels.Add(new HD_LineJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
