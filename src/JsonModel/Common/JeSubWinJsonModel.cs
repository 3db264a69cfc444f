/*
 * Moves JeSubWin records between the domain model and JSON through Json.NET. A private constructor
 * fixes the defaults that both deserialization and the copying constructor start from. The copying
 * constructor fills the properties from a JeSubWin, and GenerateModel writes them back onto the
 * JeSubWin that Get returns for SeqNum, or onto a new one when Get returns null. SeqNum is the
 * only key, so equality and hashing ignore every other field. ToJsonModel maps a list of records
 * to a list of these models.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Only members marked JsonProperty take part in serialization; all 39 data properties below
    /// carry it, while ToString, Equals and GetHashCode play no part in the JSON.
    /// </summary>
    [JsonObject]
    public class JeSubWinJsonModel
    {
        /// <summary>
        /// Marked JsonConstructor, so Json.NET uses it despite being private and then sets the
        /// properties present in the JSON. Any property the JSON leaves out keeps the value
        /// assigned here; for example, a payload with only SeqNum 5 gives a model whose numbers are
        /// 0, strings empty and flags false.
        /// </summary>
        [JsonConstructor] private JeSubWinJsonModel()
        {
            this.SeqNum = 0;
            this.JDWEstNum = "";
            this.JDWLineNum = 0;
            this.LineNum = 0;
            this.Pr_Code = "";
            this.Style = "";
            this.Color = "";
            this.Item_Num = "";
            this.Alength = 0;
            this.AWidth = 0;
            this.AQty = 0;
            this.APrice = 0;
            this.AGp = 0;
            this.ATotal = 0;
            this.Acost = 0;
            this.OLength = 0;
            this.OWidth = 0;
            this.OQty = 0;
            this.OPrice = 0;
            this.OGp = 0;
            this.OTotal = 0;
            this.OCost = 0;
            // Imported and UseTaxLine are the only bool properties and start false, so a payload
            // without them yields false.
            this.Imported = false;
            this.Units = "";
            this.UseTaxLine = false;
            this.AFrt = 0;
            this.ANet = 0;
            this.AUseTax = 0;
            this.AOverHead = 0;
            this.OFrt = 0;
            this.ONet = 0;
            this.OUseTax = 0;
            this.OOverHead = 0;
            this.SerialNo = "";
            this.Supplier = "";
            this.InsertedBy = "";
            // Audit timestamps start with no value; they are plain nullable DateTime and go
            // through Json.NET's own date handling, not a custom converter.
            this.InsertedDateTime = new Nullable<DateTime>();
            this.LastChangedBy = "";
            this.LastChangedDateTime = new Nullable<DateTime>();
        }

        /// <summary>
        /// Chains to the private constructor before copying, so passing null returns a model of
        /// defaults with SeqNum 0 rather than throwing.
        /// </summary>
        public JeSubWinJsonModel(Model.Common.JeSubWin jesubwin)
        : this()
        {
            if (jesubwin != null)
            {
                // Copies every property one to one under the same name; none is validated, rounded
                // or converted on the way.
                this.SeqNum = jesubwin.SeqNum;
                this.JDWEstNum = jesubwin.JDWEstNum;
                this.JDWLineNum = jesubwin.JDWLineNum;
                this.LineNum = jesubwin.LineNum;
                this.Pr_Code = jesubwin.Pr_Code;
                this.Style = jesubwin.Style;
                this.Color = jesubwin.Color;
                this.Item_Num = jesubwin.Item_Num;
                this.Alength = jesubwin.Alength;
                this.AWidth = jesubwin.AWidth;
                this.AQty = jesubwin.AQty;
                this.APrice = jesubwin.APrice;
                this.AGp = jesubwin.AGp;
                this.ATotal = jesubwin.ATotal;
                this.Acost = jesubwin.Acost;
                this.OLength = jesubwin.OLength;
                this.OWidth = jesubwin.OWidth;
                this.OQty = jesubwin.OQty;
                this.OPrice = jesubwin.OPrice;
                this.OGp = jesubwin.OGp;
                this.OTotal = jesubwin.OTotal;
                this.OCost = jesubwin.OCost;
                this.Imported = jesubwin.Imported;
                this.Units = jesubwin.Units;
                this.UseTaxLine = jesubwin.UseTaxLine;
                this.AFrt = jesubwin.AFrt;
                this.ANet = jesubwin.ANet;
                this.AUseTax = jesubwin.AUseTax;
                this.AOverHead = jesubwin.AOverHead;
                this.OFrt = jesubwin.OFrt;
                this.ONet = jesubwin.ONet;
                this.OUseTax = jesubwin.OUseTax;
                this.OOverHead = jesubwin.OOverHead;
                this.SerialNo = jesubwin.SerialNo;
                this.Supplier = jesubwin.Supplier;
                this.InsertedBy = jesubwin.InsertedBy;
                this.InsertedDateTime = jesubwin.InsertedDateTime;
                this.LastChangedBy = jesubwin.LastChangedBy;
                this.LastChangedDateTime = jesubwin.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// SeqNum is the identity used by Equals, GetHashCode and the lookup in GenerateModel.
        /// </summary>
        [JsonProperty] public int SeqNum { get; set; }
        [JsonProperty] public string JDWEstNum { get; set; }
        [JsonProperty] public int JDWLineNum { get; set; }
        [JsonProperty] public int LineNum { get; set; }
        [JsonProperty] public string Pr_Code { get; set; }
        [JsonProperty] public string Style { get; set; }
        [JsonProperty] public string Color { get; set; }
        [JsonProperty] public string Item_Num { get; set; }
        /// <summary>
        /// The A-prefixed and O-prefixed values form matching sets (length, width, qty, price, gp,
        /// total, cost, freight, net, use tax, overhead). Each set is copied field by field with no
        /// arithmetic within or between them, so ATotal is never recomputed here from AQty and
        /// APrice.
        /// </summary>
        [JsonProperty] public double Alength { get; set; }
        [JsonProperty] public double AWidth { get; set; }
        [JsonProperty] public double AQty { get; set; }
        [JsonProperty] public double APrice { get; set; }
        [JsonProperty] public double AGp { get; set; }
        [JsonProperty] public double ATotal { get; set; }
        [JsonProperty] public double Acost { get; set; }
        [JsonProperty] public double OLength { get; set; }
        [JsonProperty] public double OWidth { get; set; }
        [JsonProperty] public double OQty { get; set; }
        [JsonProperty] public double OPrice { get; set; }
        [JsonProperty] public double OGp { get; set; }
        [JsonProperty] public double OTotal { get; set; }
        [JsonProperty] public double OCost { get; set; }
        [JsonProperty] public bool Imported { get; set; }
        [JsonProperty] public string Units { get; set; }
        [JsonProperty] public bool UseTaxLine { get; set; }
        [JsonProperty] public double AFrt { get; set; }
        [JsonProperty] public double ANet { get; set; }
        [JsonProperty] public double AUseTax { get; set; }
        [JsonProperty] public double AOverHead { get; set; }
        [JsonProperty] public double OFrt { get; set; }
        [JsonProperty] public double ONet { get; set; }
        [JsonProperty] public double OUseTax { get; set; }
        [JsonProperty] public double OOverHead { get; set; }
        [JsonProperty] public string SerialNo { get; set; }
        [JsonProperty] public string Supplier { get; set; }
        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }
       
        /// <summary>
        /// Starts from JeSubWin.Get(SeqNum), so an existing object is reused when Get finds one,
        /// and from a new JeSubWin when Get returns null. It then overwrites every property, SeqNum
        /// and the audit fields included. Nothing from the fetched object survives, so a field left
        /// at its default in the JSON replaces whatever value that object carried.
        /// </summary>
        public Model.Common.JeSubWin GenerateModel()
        {
            Model.Common.JeSubWin jesubwin = Model.Common.JeSubWin.Get(this.SeqNum);
            if (jesubwin == null)
            {
                jesubwin = new Model.Common.JeSubWin();
            }
            jesubwin.SeqNum = this.SeqNum;
            jesubwin.JDWEstNum = this.JDWEstNum;
            jesubwin.JDWLineNum = this.JDWLineNum;
            jesubwin.LineNum = this.LineNum;
            jesubwin.Pr_Code = this.Pr_Code;
            jesubwin.Style = this.Style;
            jesubwin.Color = this.Color;
            jesubwin.Item_Num = this.Item_Num;
            jesubwin.Alength = this.Alength;
            jesubwin.AWidth = this.AWidth;
            jesubwin.AQty = this.AQty;
            jesubwin.APrice = this.APrice;
            jesubwin.AGp = this.AGp;
            jesubwin.ATotal = this.ATotal;
            jesubwin.Acost = this.Acost;
            jesubwin.OLength = this.OLength;
            jesubwin.OWidth = this.OWidth;
            jesubwin.OQty = this.OQty;
            jesubwin.OPrice = this.OPrice;
            jesubwin.OGp = this.OGp;
            jesubwin.OTotal = this.OTotal;
            jesubwin.OCost = this.OCost;
            jesubwin.Imported = this.Imported;
            jesubwin.Units = this.Units;
            jesubwin.UseTaxLine = this.UseTaxLine;
            jesubwin.AFrt = this.AFrt;
            jesubwin.ANet = this.ANet;
            jesubwin.AUseTax = this.AUseTax;
            jesubwin.AOverHead = this.AOverHead;
            jesubwin.OFrt = this.OFrt;
            jesubwin.ONet = this.ONet;
            jesubwin.OUseTax = this.OUseTax;
            jesubwin.OOverHead = this.OOverHead;
            jesubwin.SerialNo = this.SerialNo;
            jesubwin.Supplier = this.Supplier;
            jesubwin.InsertedBy = this.InsertedBy;
            jesubwin.InsertedDateTime = this.InsertedDateTime;
            jesubwin.LastChangedBy = this.LastChangedBy;
            jesubwin.LastChangedDateTime = this.LastChangedDateTime;

            return jesubwin;
        }

        public override string ToString() { return "JeSubWinJsonModel"; }

        /// <summary>
        /// Equal exactly when the other object is a JeSubWinJsonModel with the same SeqNum; two
        /// lines with SeqNum 12 but different prices still count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is JeSubWinJsonModel
                && (((JeSubWinJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Uses only SeqNum, so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// A null list gives back an empty list. Otherwise the result has one model per input
        /// element in input order, and the constructor turns null elements into default models.
        /// </summary>
        public static List<JeSubWinJsonModel> ToJsonModel(List<Model.Common.JeSubWin> models)
        {
            List<JeSubWinJsonModel> jsonmodels = new List<JeSubWinJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.JeSubWin model in models)
                {
                    jsonmodels.Add(new JeSubWinJsonModel(model));
                }
            }
            return jsonmodels;
        }
    }
}
