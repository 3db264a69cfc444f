/*
 * Maps contract line items between the domain model and a JSON shape. Several members are renamed
 * on the way, such as Line_Num to LineNumber, PrGroup to ProductGroup and Pr_Code to ProductCode.
 * The constructor copies a model into these properties, and GenerateModel copies them back onto
 * the record that Get returns for SeqNum, or onto a new record. Identity for Equals and
 * GetHashCode is SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PM_ContractItemJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft for deserialization, so numeric fields start at zero and strings
        /// start empty when the JSON leaves them out.
        /// </summary>
        [JsonConstructor]
        private PM_ContractItemJsonModel()
        {
			SeqNum = 0;
			ContractSeqNum = 0;
			PriceListSeqNum = 0;
			ColorSeqNum = 0;
			LineNumber = 0;
			ProductGroup = 0;
			ProductCode = "";
			Supplier = "";
			Manufacturer = "";
			Style = "";
			StyleNumber = "";
			Color = "";
			ColorNumber = "";
			Units = "";
			ContractPrice = 0D;
			Cost = 0D;
			Store = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// If pm_contractitem is null, nothing is copied and the defaults from the private
        /// constructor remain.
        /// </summary>
        public PM_ContractItemJsonModel(Zenlavo.Model.Common.PM_ContractItem pm_contractitem) : this()
        {
            if (pm_contractitem != null)
            {
				SeqNum = pm_contractitem.SeqNum;
				ContractSeqNum = pm_contractitem.ContractSeqNum;
				PriceListSeqNum = pm_contractitem.PriceListSeqNum;
				ColorSeqNum = pm_contractitem.ColorSeqNum;
				// The JSON names differ from the model's columns. Line_Num, PrGroup, Pr_Code,
				// Style_Num and Color_Num map to LineNumber, ProductGroup, ProductCode,
				// StyleNumber and ColorNumber, and GenerateModel reverses each of these renames.
				LineNumber = pm_contractitem.Line_Num;
				ProductGroup = pm_contractitem.PrGroup;
				ProductCode = pm_contractitem.Pr_Code;
				Supplier = pm_contractitem.Supplier;
				Manufacturer = pm_contractitem.Manufacturer;
				Style = pm_contractitem.Style;
				StyleNumber = pm_contractitem.Style_Num;
				Color = pm_contractitem.Color;
				ColorNumber = pm_contractitem.Color_Num;
				Units = pm_contractitem.Units;
				ContractPrice = pm_contractitem.ContractPrice;
				Cost = pm_contractitem.Cost;
				Store = pm_contractitem.Store;
				InsertedBy = pm_contractitem.InsertedBy;
				InsertedDateTime = pm_contractitem.InsertedDateTime;
				LastChangedBy = pm_contractitem.LastChangedBy;
				LastChangedDateTime = pm_contractitem.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 SeqNum { get; set; }
		[JsonProperty] public Int32 ContractSeqNum { get; set; }
		[JsonProperty] public Int32 PriceListSeqNum { get; set; }
		[JsonProperty] public Int32 ColorSeqNum { get; set; }
		[JsonProperty] public Int32 LineNumber { get; set; }
		[JsonProperty] public Int32 ProductGroup { get; set; }
		[JsonProperty] public String ProductCode { get; set; }
		[JsonProperty] public String Supplier { get; set; }
		[JsonProperty] public String Manufacturer { get; set; }
		[JsonProperty] public String Style { get; set; }
		[JsonProperty] public String StyleNumber { get; set; }
		[JsonProperty] public String Color { get; set; }
		[JsonProperty] public String ColorNumber { get; set; }
		[JsonProperty] public String Units { get; set; }
		/// <summary>
		/// ContractPrice and Cost are doubles and are copied as-is in both directions, with no
		/// rounding.
		/// </summary>
		[JsonProperty] public Double ContractPrice { get; set; }
		[JsonProperty] public Double Cost { get; set; }
		[JsonProperty] public Int32 Store { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.PM_ContractItem GenerateModel()
        {
            // Existing items are updated in place when Get finds one for SeqNum. Otherwise a new
            // item is filled with every value from this JSON model, including the insert and
            // change audit fields.
            Zenlavo.Model.Common.PM_ContractItem pm_contractitem = Zenlavo.Model.Common.PM_ContractItem.Get(this.SeqNum) ?? new Zenlavo.Model.Common.PM_ContractItem();

            pm_contractitem.SeqNum = this.SeqNum;
            pm_contractitem.ContractSeqNum = this.ContractSeqNum;
            pm_contractitem.PriceListSeqNum = this.PriceListSeqNum;
            pm_contractitem.ColorSeqNum = this.ColorSeqNum;
            // Each assignment here reverses one rename made in the constructor, so adding a
            // property means editing both places.
            pm_contractitem.Line_Num = this.LineNumber;
            pm_contractitem.PrGroup = this.ProductGroup;
            pm_contractitem.Pr_Code = this.ProductCode;
            pm_contractitem.Supplier = this.Supplier;
            pm_contractitem.Manufacturer = this.Manufacturer;
            pm_contractitem.Style = this.Style;
            pm_contractitem.Style_Num = this.StyleNumber;
            pm_contractitem.Color = this.Color;
            pm_contractitem.Color_Num = this.ColorNumber;
            pm_contractitem.Units = this.Units;
            pm_contractitem.ContractPrice = this.ContractPrice;
            pm_contractitem.Cost = this.Cost;
            pm_contractitem.Store = this.Store;
            pm_contractitem.InsertedBy = this.InsertedBy;
            pm_contractitem.InsertedDateTime = this.InsertedDateTime;
            pm_contractitem.LastChangedBy = this.LastChangedBy;
            pm_contractitem.LastChangedDateTime = this.LastChangedDateTime;

            return pm_contractitem;
        }

		public override string ToString()
        {
        	return "PM_ContractItemJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared. For example, two items with SeqNum 12 but different Cost values
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is PM_ContractItemJsonModel)) return false;
            PM_ContractItemJsonModel mObj = (PM_ContractItemJsonModel)obj;

            return mObj.SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Otherwise there is one entry per element, in the
        /// same order.
        /// </summary>
        public static List<PM_ContractItemJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PM_ContractItem> models)
        {
            List<PM_ContractItemJsonModel> jsons = new List<PM_ContractItemJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new PM_ContractItemJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
