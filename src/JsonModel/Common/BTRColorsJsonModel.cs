/*
 * Moves a BTRColors model between its model form and a JSON form that Json.NET reads and writes.
 * Model-to-JSON goes through the public constructor, or through ToJsonModel for a whole list.
 * JSON-to-model goes through Json.NET's use of the private constructor, then GenerateModel.
 * GenerateModel looks up an existing BTRColors by SeqNum and overwrites all fifteen properties on
 * it, creating a new one when the lookup gives null. Instances with the same SeqNum count as equal
 * whatever their other values.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BTRColorsJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this constructor, so properties absent from the JSON
        /// stay as these empty strings, zeros and nulls rather than unset.
        /// </summary>
        [JsonConstructorAttribute]
        private BTRColorsJsonModel()
        {
            this.SeqNum = 0;
            this.ProdSeqNum = 0;
            this.Color = "";
            this.PrivateColor = "";
            this.ColorNum = "";
            this.PrivColorNum = "";
            this.ColorType = "";
            this.SKU = "";
            this.UPC = "";
            this.Manf_SKU = "";
            this.Xtra = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the default constructor first, so a null btrcolors leaves every property at its
        /// default. A non-null model copies each value as it is, including any null strings it
        /// holds.
        /// </summary>
        public BTRColorsJsonModel(Zenlavo.Model.Common.BTRColors btrcolors) : this()
        {
            if (btrcolors != null)
            {
                this.SeqNum = btrcolors.SeqNum;
                this.ProdSeqNum = btrcolors.ProdSeqNum;
                this.Color = btrcolors.Color;
                this.PrivateColor = btrcolors.PrivateColor;
                this.ColorNum = btrcolors.ColorNum;
                this.PrivColorNum = btrcolors.PrivColorNum;
                this.ColorType = btrcolors.ColorType;
                this.SKU = btrcolors.SKU;
                this.UPC = btrcolors.UPC;
                this.Manf_SKU = btrcolors.Manf_SKU;
                this.Xtra = btrcolors.Xtra;
                this.InsertedBy = btrcolors.InsertedBy;
                this.InsertedDateTime = btrcolors.InsertedDateTime;
                this.LastChangedBy = btrcolors.LastChangedBy;
                this.LastChangedDateTime = btrcolors.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdSeqNum { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string PrivateColor { get; set; }

        [JsonProperty]
        public string ColorNum { get; set; }

        [JsonProperty]
        public string PrivColorNum { get; set; }

        [JsonProperty]
        public string ColorType { get; set; }

        /// <summary>
        /// SKU, UPC and Manf_SKU are strings, so leading zeros and non-digit characters in them
        /// survive the round trip unchanged.
        /// </summary>
        [JsonProperty]
        public string SKU { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        [JsonProperty]
        public string Manf_SKU { get; set; }

        [JsonProperty]
        public string Xtra { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Zenlavo.Model.Common.BTRColors GenerateModel()
        {
            // A null from Get is the only case that creates a new BTRColors. Otherwise the object
            // Get returned has its fields overwritten from this instance, and that same object is
            // returned.
            Zenlavo.Model.Common.BTRColors btrcolors = Zenlavo.Model.Common.BTRColors.Get(this.SeqNum);
            if (btrcolors == null)
            {
                btrcolors = new Zenlavo.Model.Common.BTRColors();
            }

            // Each property is assigned, so a value omitted from the JSON becomes its default
            // here, for example an empty Color, rather than keeping the value the looked-up object
            // had.
            btrcolors.SeqNum = this.SeqNum;
            btrcolors.ProdSeqNum = this.ProdSeqNum;
            btrcolors.Color = this.Color;
            btrcolors.PrivateColor = this.PrivateColor;
            btrcolors.ColorNum = this.ColorNum;
            btrcolors.PrivColorNum = this.PrivColorNum;
            btrcolors.ColorType = this.ColorType;
            btrcolors.SKU = this.SKU;
            btrcolors.UPC = this.UPC;
            btrcolors.Manf_SKU = this.Manf_SKU;
            btrcolors.Xtra = this.Xtra;
            btrcolors.InsertedBy = this.InsertedBy;
            btrcolors.InsertedDateTime = this.InsertedDateTime;
            btrcolors.LastChangedBy = this.LastChangedBy;
            btrcolors.LastChangedDateTime = this.LastChangedDateTime;

            return btrcolors;
        }

        public override string ToString()
        {
            return "BTRColorsJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality ignores every field but SeqNum and accepts any object that passes the is
            // test. For example, two instances with SeqNum 7 but different Color values are equal.
            return obj != null && obj is BTRColorsJsonModel &&
                ((BTRColorsJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input yields an empty list, never null, and each element, even a null one, produces
        /// exactly one entry in order.
        /// </summary>
        public static List<BTRColorsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BTRColors> models)
        {
            List<BTRColorsJsonModel> jsonModels = new List<BTRColorsJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BTRColors model in models)
                {
                    jsonModels.Add(new BTRColorsJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
