/*
 * Converts a BaseLine record of quantities, costs, prices and item text, carrying the link numbers
 * HeaderSeqNum, BaseHeadSeqNum, LineSeqNum and ItemSeqNum, to and from JSON. The public
 * constructor copies model fields in, and Json.NET fills instances through the private
 * constructor. GenerateModel pushes every field back onto the model found by SeqNum or onto a new
 * one. SeqNum drives the lookup, Equals and GetHashCode, so it must be right before GenerateModel
 * runs or before instances go into hashed collections.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BaseLineJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so strings absent from the JSON are empty rather than
        /// null, numbers are 0, UseTaxLine is false and the audit timestamps are null.
        /// </summary>
        [JsonConstructor]
        private BaseLineJsonModel()
        {
            SeqNum = 0;
            Pr_Code = "";
            Inv_Num = "";
            Roll_Item_Num = "";
            Style = "";
            Color = "";
            Qty = 0;
            Net_Cost = 0;
            Grs_Cost = 0;
            Freight = 0;
            Price = 0;
            Line_Tot = 0;
            Width = 0;
            Prof_Perc = 0;
            ItemSeqNum = 0;
            Supplier = "";
            SerialNum = "";
            UseTaxLine = false;
            Overhead = 0;
            LineLoad = 0;
            LineSeqNum = 0;
            HeaderSeqNum = 0;
            BaseHeadSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Fields copy straight across. Line_Tot is taken as stored, not recomputed from Qty and
        /// Price, and strings are not checked against the column sizes in the summaries.
        /// </summary>
        public BaseLineJsonModel(Zenlavo.Model.Common.BaseLine baseline)
            : this()
        {
            // A null baseline yields a blank record with SeqNum 0, which ToJsonModel uses for null
            // entries in its input.
            if (baseline != null)
            {
                SeqNum = baseline.SeqNum;
                Pr_Code = baseline.Pr_Code;
                Inv_Num = baseline.Inv_Num;
                Roll_Item_Num = baseline.Roll_Item_Num;
                Style = baseline.Style;
                Color = baseline.Color;
                Qty = baseline.Qty;
                Net_Cost = baseline.Net_Cost;
                Grs_Cost = baseline.Grs_Cost;
                Freight = baseline.Freight;
                Price = baseline.Price;
                Line_Tot = baseline.Line_Tot;
                Width = baseline.Width;
                Prof_Perc = baseline.Prof_Perc;
                ItemSeqNum = baseline.ItemSeqNum;
                Supplier = baseline.Supplier;
                SerialNum = baseline.SerialNum;
                UseTaxLine = baseline.UseTaxLine;
                Overhead = baseline.Overhead;
                LineLoad = baseline.LineLoad;
                LineSeqNum = baseline.LineSeqNum;
                // HeaderSeqNum and BaseHeadSeqNum are copied as plain integers; nothing here
                // checks that a matching header exists.
                HeaderSeqNum = baseline.HeaderSeqNum;
                BaseHeadSeqNum = baseline.BaseHeadSeqNum;
                InsertedBy = baseline.InsertedBy;
                InsertedDateTime = baseline.InsertedDateTime;
                LastChangedBy = baseline.LastChangedBy;
                LastChangedDateTime = baseline.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Char(1)
        /// </summary>
        [JsonProperty]
        public string Pr_Code { get; set; }

        /// <summary>
        /// Char(10)
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string Roll_Item_Num { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string Style { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string Color { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Qty { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Net_Cost { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Grs_Cost { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Freight { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Price { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Line_Tot { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Width { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Prof_Perc { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int ItemSeqNum { get; set; }

        /// <summary>
        /// Char(32)
        /// </summary>
        [JsonProperty]
        public string Supplier { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string SerialNum { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public Boolean UseTaxLine { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Overhead { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double LineLoad { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int LineSeqNum { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int HeaderSeqNum { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int BaseHeadSeqNum { get; set; }

        /// <summary>
        /// Inserted by
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Last changed by
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// Last changed datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Generate a model from the JSON model
        /// </summary>
        public Zenlavo.Model.Common.BaseLine GenerateModel()
        {
            // The lookup uses SeqNum only, so JSON carrying another line's SeqNum overwrites that
            // line's model; a default object looks up 0.
            Zenlavo.Model.Common.BaseLine model = Zenlavo.Model.Common.BaseLine.Get(SeqNum);

            // On a null result a new BaseLine is made, and it receives SeqNum and all other values
            // from the assignments below.
            if (model == null)
            {
                model = new Zenlavo.Model.Common.BaseLine();
            }

            // Every property is written, so an omitted key resets the stored value: a stored Qty
            // of 12 becomes 0 if the JSON has no Qty.
            model.SeqNum = this.SeqNum;
            model.Pr_Code = this.Pr_Code;
            model.Inv_Num = this.Inv_Num;
            model.Roll_Item_Num = this.Roll_Item_Num;
            model.Style = this.Style;
            model.Color = this.Color;
            model.Qty = this.Qty;
            model.Net_Cost = this.Net_Cost;
            model.Grs_Cost = this.Grs_Cost;
            model.Freight = this.Freight;
            model.Price = this.Price;
            // Line_Tot, Prof_Perc, Overhead and LineLoad are copied as sent, with no arithmetic
            // linking them to Qty, Net_Cost or Price.
            model.Line_Tot = this.Line_Tot;
            model.Width = this.Width;
            model.Prof_Perc = this.Prof_Perc;
            model.ItemSeqNum = this.ItemSeqNum;
            model.Supplier = this.Supplier;
            model.SerialNum = this.SerialNum;
            model.UseTaxLine = this.UseTaxLine;
            model.Overhead = this.Overhead;
            model.LineLoad = this.LineLoad;
            model.LineSeqNum = this.LineSeqNum;
            model.HeaderSeqNum = this.HeaderSeqNum;
            model.BaseHeadSeqNum = this.BaseHeadSeqNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            // The instance Get returned, when non-null, comes back with its fields replaced rather
            // than as a copy.
            return model;
        }

        public override String ToString()
        {
            // Gives only the type name, with no field values.
            return "BaseLineJsonModel";
        }

        public override Boolean Equals(Object obj)
        {
            // Only SeqNum is compared, so two lines with SeqNum 7 but different Qty are equal, as
            // are any two default instances with SeqNum 0.
            return obj != null && obj is BaseLineJsonModel && ((BaseLineJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes SeqNum alone to stay consistent with Equals; SeqNum must not change while the
            // object is held in a hashed collection.
            return SeqNum.GetHashCode();
        }

        public static List<BaseLineJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BaseLine> models)
        {
            // Starts empty, so a null models list returns an empty list instead of null.
            List<BaseLineJsonModel> jsonModels = new List<BaseLineJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BaseLine model in models)
                {
                    // One entry per input element in the same order; a null element becomes a
                    // default-valued entry.
                    jsonModels.Add(new BaseLineJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
