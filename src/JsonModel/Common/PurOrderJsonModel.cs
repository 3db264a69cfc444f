/*
 * Maps the Zenlavo.Model.Common.PurOrder record to and from a Json.NET shape, and changes units
 * for three money and quantity fields on the way. The constructor and ToJsonModel turn stored
 * values into display values with UnitQuantityConversionHelper, keyed on Pr_Code. GenerateModel
 * applies the matching FromDisplay conversions and rounds the cost to two decimals. It loads the
 * existing record by SeqNum or creates one, then overwrites every field. Three date fields go
 * through ZenlavoDateConverter. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PurOrderJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor and then fills only the properties that appear in
        /// the JSON, so any property left out keeps these defaults. Pr_Code defaults to an empty
        /// string; in this type it is a string, unlike the byte Pr_Code on PROREFLNJsonModel.
        /// </summary>
        [JsonConstructor]
        private PurOrderJsonModel()
        {
			PoNum = ""; 
			PoLine = 0; 
			Supplier = ""; 
			OrderDate = null;
			StyleItem = ""; 
			ColorDesc = ""; 
			Manufacturer = ""; 
			AmtOrdered = 0; 
			AmtRecevied = 0; 
			Units = ""; 
			PromiseDate = null;
			Pr_Code = ""; 
			ItemNum = ""; 
			Width = 0; 
			PoLength = 0; 
			RollCut = "";
			OrderedBy = ""; 
			TakenBy = ""; 
			SideMark = ""; 
			Comments = ""; 
			QuotedPrice = 0; 
			Status = ""; 
			TimesPrinted = 0; 
			PrivateStyle = ""; 
			PrivateColor = ""; 
			PrivLabelCo = ""; 
			SerialNo = ""; 
			ItemSeqNum = 0; 
			SupStyleNum = ""; 
			SupColorNum = ""; 
			PrivStyleNum = ""; 
			PrivColorNum = ""; 
			RefNum = ""; 
			Store_Loc = 0; 
			ColorSeqNum = 0; 
			WillAdvise = 0; 
			ReqDelDate = null;
			Stock = false; 
			Count850 = 0; 
			EC855Update = false; 
			PriceListSeqNum = 0; 
			SeqNum = 0; 
			InsertedBy = ""; 
			InsertedDateTime = null;
			LastChangedBy = ""; 
			LastChangedDateTime = null;
			UserReal1 = 0; 
			IsECPO = false; 
			Collection = ""; 
			PrivCollection = ""; 
			ItemLength = ""; 
			ItemWidth = ""; 
			FreightCarrier = ""; 
			TrackingNumber = "";

		}

        /// <summary>
        /// Chaining to this() means a null purchase order produces an instance with the defaults
        /// above rather than a null reference.
        /// </summary>
        public PurOrderJsonModel(Zenlavo.Model.Common.PurOrder purorder) : this()
        {
            if (purorder != null)
            {
				this.PoNum = purorder.PoNum;
				this.PoLine = purorder.PoLine;
				this.Supplier = purorder.Supplier;
				this.OrderDate = purorder.OrderDate;
				this.StyleItem = purorder.StyleItem;
				this.ColorDesc = purorder.ColorDesc;
				this.Manufacturer = purorder.Manufacturer;
				// Both amounts pass through the display conversion for this line's Pr_Code, so the
				// JSON carries display units, not stored units. Copying the model values across
				// directly would skip that change and break the round trip through GenerateModel.
				this.AmtOrdered = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(purorder.Pr_Code, purorder.AmtOrdered);
				this.AmtRecevied = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(purorder.Pr_Code, purorder.AmtRecevied);
				this.Units = purorder.Units;
				this.PromiseDate = purorder.PromiseDate;
				this.Pr_Code = purorder.Pr_Code;
				this.ItemNum = purorder.ItemNum;
				this.Width = purorder.Width;
				this.PoLength = purorder.PoLength;
				this.RollCut = purorder.RollCut;
				this.OrderedBy = purorder.OrderedBy;
				this.TakenBy = purorder.TakenBy;
				this.SideMark = purorder.SideMark;
				this.Comments = purorder.Comments;
				// The quoted price is converted with the cost variant of the helper, keyed on the
				// same Pr_Code. GenerateModel reverses it with AdjustCostFromDisplay.
				this.QuotedPrice = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(purorder.Pr_Code, purorder.QuotedPrice);
				this.Status = purorder.Status;
				this.TimesPrinted = purorder.TimesPrinted;
				this.PrivateStyle = purorder.PrivateStyle;
				this.PrivateColor = purorder.PrivateColor;
				this.PrivLabelCo = purorder.PrivLabelCo;
				this.SerialNo = purorder.SerialNo;
				this.ItemSeqNum = purorder.ItemSeqNum;
				this.SupStyleNum = purorder.SupStyleNum;
				this.SupColorNum = purorder.SupColorNum;
				this.PrivStyleNum = purorder.PrivStyleNum;
				this.PrivColorNum = purorder.PrivColorNum;
				this.RefNum = purorder.RefNum;
				this.Store_Loc = purorder.Store_Loc;
				this.ColorSeqNum = purorder.ColorSeqNum;
				this.WillAdvise = purorder.WillAdvise;
				this.ReqDelDate = purorder.ReqDelDate;
				this.Stock = purorder.Stock;
				this.Count850 = purorder.Count850;
				this.EC855Update = purorder.EC855Update;
				this.PriceListSeqNum = purorder.PriceListSeqNum;
				this.SeqNum = purorder.SeqNum;
				this.InsertedBy = purorder.InsertedBy;
				this.InsertedDateTime = purorder.InsertedDateTime;
				this.LastChangedBy = purorder.LastChangedBy;
				this.LastChangedDateTime = purorder.LastChangedDateTime;
				this.UserReal1 = purorder.UserReal1;
				this.IsECPO = purorder.IsECPO;
				this.Collection = purorder.Collection;
				this.PrivCollection = purorder.PrivCollection;
				this.ItemLength = purorder.ItemLength;
				this.ItemWidth = purorder.ItemWidth;
				this.FreightCarrier = purorder.FreightCarrier;
				this.TrackingNumber = purorder.TrackingNumber;

			}
		}

		[JsonProperty]
		public string PoNum { get; set; }

		[JsonProperty]
		public int PoLine { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		/// <summary>
		/// Date is the project's own type, so it needs ZenlavoDateConverter. PromiseDate and
		/// ReqDelDate use the same attribute, while the audit timestamps are DateTime? and use
		/// Json.NET's default handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Date OrderDate { get; set; }

		[JsonProperty]
		public string StyleItem { get; set; }

		[JsonProperty]
		public string ColorDesc { get; set; }

		[JsonProperty]
		public string Manufacturer { get; set; }

		/// <summary>
		/// This is in display units, produced by AdjustQuantityToDisplay; AmtRecevied below follows
		/// the same rule.
		/// </summary>
		[JsonProperty]
		public double AmtOrdered { get; set; }

		[JsonProperty]
		public double AmtRecevied { get; set; }

		[JsonProperty]
		public string Units { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Date PromiseDate { get; set; }

		/// <summary>
		/// This code drives every unit conversion in both directions. If a client changes it,
		/// AmtOrdered, AmtRecevied and QuotedPrice are read back under the new code.
		/// </summary>
		[JsonProperty]
		public string Pr_Code { get; set; }

		[JsonProperty]
		public string ItemNum { get; set; }

		[JsonProperty]
		public double Width { get; set; }

		[JsonProperty]
		public double PoLength { get; set; }

		[JsonProperty]
		public string RollCut { get; set; }

		[JsonProperty]
		public string OrderedBy { get; set; }

		[JsonProperty]
		public string TakenBy { get; set; }

		[JsonProperty]
		public string SideMark { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		/// <summary>
		/// This is a display-unit cost, not the stored price.
		/// </summary>
		[JsonProperty]
		public double QuotedPrice { get; set; }

		[JsonProperty]
		public string Status { get; set; }

		[JsonProperty]
		public int TimesPrinted { get; set; }

		[JsonProperty]
		public string PrivateStyle { get; set; }

		[JsonProperty]
		public string PrivateColor { get; set; }

		[JsonProperty]
		public string PrivLabelCo { get; set; }

		[JsonProperty]
		public string SerialNo { get; set; }

		[JsonProperty]
		public int ItemSeqNum { get; set; }

		[JsonProperty]
		public string SupStyleNum { get; set; }

		[JsonProperty]
		public string SupColorNum { get; set; }

		[JsonProperty]
		public string PrivStyleNum { get; set; }

		[JsonProperty]
		public string PrivColorNum { get; set; }

		[JsonProperty]
		public string RefNum { get; set; }

		[JsonProperty]
		public int Store_Loc { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public int WillAdvise { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Date ReqDelDate { get; set; }

		[JsonProperty]
		public bool Stock { get; set; }

		[JsonProperty]
		public int Count850 { get; set; }

		[JsonProperty]
		public bool EC855Update { get; set; }

		[JsonProperty]
		public int PriceListSeqNum { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> LastChangedDateTime { get; set; }

		[JsonProperty]
		public double UserReal1 { get; set; }

		[JsonProperty]
		public bool IsECPO { get; set; }

		[JsonProperty]
		public string Collection { get; set; }

		[JsonProperty]
		public string PrivCollection { get; set; }

		[JsonProperty]
		public string ItemLength { get; set; }

		[JsonProperty]
		public string ItemWidth { get; set; }

		[JsonProperty]
		public string FreightCarrier { get; set; }

		[JsonProperty]
		public string TrackingNumber { get; set; }

		/// <summary>
		/// Fetches the stored order by SeqNum so edits land on the existing record, falling back to
		/// a new PurOrder when Get returns null. The method always returns a model populated from
		/// this instance, with the three converted fields mapped back to stored units.
		/// </summary>
		public Zenlavo.Model.Common.PurOrder GenerateModel()
        {
            Zenlavo.Model.Common.PurOrder model = Zenlavo.Model.Common.PurOrder.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.PurOrder();
            }

			model.PoNum = this.PoNum;
			model.PoLine = this.PoLine;
			model.Supplier = this.Supplier;
			model.OrderDate = this.OrderDate;
			model.StyleItem = this.StyleItem;
			model.ColorDesc = this.ColorDesc;
			model.Manufacturer = this.Manufacturer;
			// The conversion reads this.Pr_Code from the JSON, not the model's previous code, so
			// it does not depend on Pr_Code being assigned first.
			model.AmtOrdered = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.Pr_Code, this.AmtOrdered);
			model.AmtRecevied = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.Pr_Code, this.AmtRecevied);
			model.Units = this.Units;
			model.PromiseDate = this.PromiseDate;
			model.Pr_Code = this.Pr_Code;
			model.ItemNum = this.ItemNum;
			model.Width = this.Width;
			model.PoLength = this.PoLength;
			model.RollCut = this.RollCut;
			model.OrderedBy = this.OrderedBy;
			model.TakenBy = this.TakenBy;
			model.SideMark = this.SideMark;
			model.Comments = this.Comments;
			// The cost is converted back first and then rounded to two decimal places, so
			// precision past two places is lost on save. For example, a converted value of 12.3456
			// is stored as 12.35. The quantities above are not rounded.
			model.QuotedPrice = Zenlavo.Utility.MathHelper.Round(Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(this.Pr_Code, this.QuotedPrice), 2);
			model.Status = this.Status;
			model.TimesPrinted = this.TimesPrinted;
			model.PrivateStyle = this.PrivateStyle;
			model.PrivateColor = this.PrivateColor;
			model.PrivLabelCo = this.PrivLabelCo;
			model.SerialNo = this.SerialNo;
			model.ItemSeqNum = this.ItemSeqNum;
			model.SupStyleNum = this.SupStyleNum;
			model.SupColorNum = this.SupColorNum;
			model.PrivStyleNum = this.PrivStyleNum;
			model.PrivColorNum = this.PrivColorNum;
			model.RefNum = this.RefNum;
			model.Store_Loc = this.Store_Loc;
			model.ColorSeqNum = this.ColorSeqNum;
			model.WillAdvise = this.WillAdvise;
			model.ReqDelDate = this.ReqDelDate;
			model.Stock = this.Stock;
			model.Count850 = this.Count850;
			model.EC855Update = this.EC855Update;
			model.PriceListSeqNum = this.PriceListSeqNum;
			model.SeqNum = this.SeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model.UserReal1 = this.UserReal1;
			model.IsECPO = this.IsECPO;
			model.Collection = this.Collection;
			model.PrivCollection = this.PrivCollection;
			model.ItemLength = this.ItemLength;
			model.ItemWidth = this.ItemWidth;
			model.FreightCarrier = this.FreightCarrier;
			model.TrackingNumber = this.TrackingNumber;

			return model;
        }

        public override string ToString()
        {
            return "PurOrderJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so any two instances with SeqNum 0 are equal. GetHashCode uses
        /// the same key so that Dictionary and HashSet lookups stay consistent with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is PurOrderJsonModel)
            {
                return ((PurOrderJsonModel)obj).SeqNum == this.SeqNum;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list returns an empty list. A null element becomes a default-valued entry
        /// instead of being dropped.
        /// </summary>
        public static List<PurOrderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PurOrder> models)
        {
            List<PurOrderJsonModel> jsonModels = new List<PurOrderJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.PurOrder model in models)
                {
                    jsonModels.Add(new PurOrderJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
