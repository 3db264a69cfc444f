/*
 * Maps one EC_ASNItem record to and from a flat JSON shape for Json.NET. Data comes in two ways:
 * deserialization, through the private constructor, which sets defaults before the JSON values are
 * applied, or the copy constructor, which reads from a model. Data goes back out through
 * GenerateModel, which takes the EC_ASNItem that Get returns for SeqNum, or a new one, and
 * overwrites every field. ToJsonModel wraps whole lists, and Equals and GetHashCode rest on SeqNum
 * alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_ASNItemJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor when deserializing, so any property missing from the
        /// incoming JSON keeps the value set here: zero for numbers, an empty string for text, and
        /// null for the two timestamps.
        /// </summary>
        [JsonConstructor]
        private EC_ASNItemJsonModel()
        {
            SeqNum = 0;
			HeaderSeqNum = 0;
			OrderSeqNum = 0;
			PackSeqNum = 0;
			HL_IDNum = @"";
			HL_ParentIDNum = @"";
			POLine = @"";
			SKU = @"";
			ColorNum = @"";
			RollNum = @"";
			DyeLot = @"";
			SizeCode = @"";
			ProdID = @"";
			StyleNum = @"";
			PartNum = @"";
			UPC = @"";
			Sidemark = @"";
			SellerLineNum =@"";
			NumShipped = 0f;
			UOMShip = @"";
			Length = @"";
			Width = @"";
			UOMPhy = @"";
			ManufID = @"";
			ProdType = @"";
			Style = @"";
			Color = @"";
			Barcode = @"";
			Status = 0;
			ZENLAVOPoNum = @"";
			ZENLAVOPoLine = 0;
			RcvdStatus = 0;
			ZENLAVOAmt = 0.0;
			NumOrdered = 0f;
			UOMOrdered = @"";
			Weight = 0f;
			UOMWeight = @"";
			InsertedBy = @"";
			InsertedDateTime = null;
			LastChangedBy = @"";
			LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null ec_asnitem yields a model with every
        /// default in place instead of throwing. Source values are copied as they are, so a null
        /// string on the source replaces the empty-string default with null.
        /// </summary>
        public EC_ASNItemJsonModel(EC_ASNItem ec_asnitem) : this()
        {
            if (ec_asnitem != null)
            {
                SeqNum = ec_asnitem.SeqNum;
				HeaderSeqNum = ec_asnitem.HeaderSeqNum;
				OrderSeqNum = ec_asnitem.OrderSeqNum;
				PackSeqNum = ec_asnitem.PackSeqNum;
				HL_IDNum = ec_asnitem.HL_IDNum;
				HL_ParentIDNum = ec_asnitem.HL_ParentIDNum;
				POLine = ec_asnitem.POLine;
				SKU = ec_asnitem.SKU;
				ColorNum = ec_asnitem.ColorNum;
				RollNum = ec_asnitem.RollNum;
				DyeLot = ec_asnitem.DyeLot;
				SizeCode = ec_asnitem.SizeCode;
				ProdID = ec_asnitem.ProdID;
				StyleNum = ec_asnitem.StyleNum;
				PartNum = ec_asnitem.PartNum;
				UPC = ec_asnitem.UPC;
				Sidemark = ec_asnitem.Sidemark;
				SellerLineNum = ec_asnitem.SellerLineNum;
				NumShipped = ec_asnitem.NumShipped;
				UOMShip = ec_asnitem.UOMShip;
				Length = ec_asnitem.Length;
				Width = ec_asnitem.Width;
				UOMPhy = ec_asnitem.UOMPhy;
				ManufID = ec_asnitem.ManufID;
				ProdType = ec_asnitem.ProdType;
				Style = ec_asnitem.Style;
				Color = ec_asnitem.Color;
				Barcode = ec_asnitem.Barcode;
				Status = ec_asnitem.Status;
				ZENLAVOPoNum = ec_asnitem.ZENLAVOPoNum;
				ZENLAVOPoLine = ec_asnitem.ZENLAVOPoLine;
				RcvdStatus = ec_asnitem.RcvdStatus;
				ZENLAVOAmt = ec_asnitem.ZENLAVOAmt;
				NumOrdered = ec_asnitem.NumOrdered;
				UOMOrdered = ec_asnitem.UOMOrdered;
				Weight = ec_asnitem.Weight;
				UOMWeight = ec_asnitem.UOMWeight;
				InsertedBy = ec_asnitem.InsertedBy;
				InsertedDateTime = ec_asnitem.InsertedDateTime;
				LastChangedBy = ec_asnitem.LastChangedBy;
				LastChangedDateTime = ec_asnitem.LastChangedDateTime;
			}
        }

		/// <summary>
		/// SeqNum drives both the lookup in GenerateModel and equality, so changing it changes
		/// which record GenerateModel fills and which models compare equal.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int HeaderSeqNum { get; set; }

		[JsonProperty]
		public int OrderSeqNum { get; set; }

		[JsonProperty]
		public int PackSeqNum { get; set; }

		[JsonProperty]
		public string HL_IDNum { get; set; }

		[JsonProperty]
		public string HL_ParentIDNum { get; set; }

		[JsonProperty]
		public string POLine { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string ColorNum { get; set; }

		[JsonProperty]
		public string RollNum { get; set; }

		[JsonProperty]
		public string DyeLot { get; set; }

		[JsonProperty]
		public string SizeCode { get; set; }

		[JsonProperty]
		public string ProdID { get; set; }

		[JsonProperty]
		public string StyleNum { get; set; }

		[JsonProperty]
		public string PartNum { get; set; }

		[JsonProperty]
		public string UPC { get; set; }

		[JsonProperty]
		public string Sidemark { get; set; }

		[JsonProperty]
		public string SellerLineNum { get; set; }

		/// <summary>
		/// NumShipped, NumOrdered and Weight are float while ZENLAVOAmt is double; all four pass
		/// through unconverted in both directions.
		/// </summary>
		[JsonProperty]
		public float NumShipped { get; set; }

		[JsonProperty]
		public string UOMShip { get; set; }

		[JsonProperty]
		public string Length { get; set; }

		[JsonProperty]
		public string Width { get; set; }

		[JsonProperty]
		public string UOMPhy { get; set; }

		[JsonProperty]
		public string ManufID { get; set; }

		[JsonProperty]
		public string ProdType { get; set; }

		[JsonProperty]
		public string Style { get; set; }

		[JsonProperty]
		public string Color { get; set; }

		[JsonProperty]
		public string Barcode { get; set; }

		[JsonProperty]
		public int Status { get; set; }

		[JsonProperty]
		public string ZENLAVOPoNum { get; set; }

		[JsonProperty]
		public int ZENLAVOPoLine { get; set; }

		[JsonProperty]
		public int RcvdStatus { get; set; }

		[JsonProperty]
		public double ZENLAVOAmt { get; set; }

		[JsonProperty]
		public float NumOrdered { get; set; }

		[JsonProperty]
		public string UOMOrdered { get; set; }

		[JsonProperty]
		public float Weight { get; set; }

		[JsonProperty]
		public string UOMWeight { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Takes the EC_ASNItem that Get returns for SeqNum and falls back to a new instance when
		/// Get returns null, then overwrites every field with this model's values. For example,
		/// with SeqNum 17 and Get returning an item, that same object comes back with all fields
		/// replaced; this method only returns it and does not store it.
		/// </summary>
		public EC_ASNItem GenerateModel()
        {
			EC_ASNItem item = EC_ASNItem.Get(SeqNum);
			if (item == null)
				item = new EC_ASNItem();

            // SeqNum is written back too, so an instance created by the fallback carries the
            // SeqNum used for the lookup that came back empty.
            item.SeqNum = SeqNum;
			item.HeaderSeqNum = HeaderSeqNum;
			item.OrderSeqNum = OrderSeqNum;
			item.PackSeqNum = PackSeqNum;
			item.HL_IDNum = HL_IDNum;
			item.HL_ParentIDNum = HL_ParentIDNum;
			item.POLine = POLine;
			item.SKU = SKU;
			item.ColorNum = ColorNum;
			item.RollNum = RollNum;
			item.DyeLot = DyeLot;
			item.SizeCode = SizeCode;
			item.ProdID = ProdID;
			item.StyleNum = StyleNum;
			item.PartNum = PartNum;
			item.UPC = UPC;
			item.Sidemark = Sidemark;
			item.SellerLineNum = SellerLineNum;
			item.NumShipped = NumShipped;
			item.UOMShip = UOMShip;
			item.Length = Length;
			item.Width = Width;
			item.UOMPhy = UOMPhy;
			item.ManufID = ManufID;
			item.ProdType = ProdType;
			item.Style = Style;
			item.Color = Color;
			item.Barcode = Barcode;
			item.Status = Status;
			item.ZENLAVOPoNum = ZENLAVOPoNum;
			item.ZENLAVOPoLine = ZENLAVOPoLine;
			item.RcvdStatus = RcvdStatus;
			item.ZENLAVOAmt = ZENLAVOAmt;
			item.NumOrdered = NumOrdered;
			item.UOMOrdered = UOMOrdered;
			item.Weight = Weight;
			item.UOMWeight = UOMWeight;
			item.InsertedBy = InsertedBy;
			item.InsertedDateTime = InsertedDateTime;
			item.LastChangedBy = LastChangedBy;
			item.LastChangedDateTime = LastChangedDateTime;

			return item;
        }

        /// <summary>
        /// Returns only the type name, with no field values.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(EC_ASNItemJsonModel)}";
        }
        /// <summary>
        /// Two models are equal when both are this type and share SeqNum, whatever their other
        /// fields hold. Two deserialized models whose JSON had no SeqNum both hold 0 and so compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_ASNItemJsonModel && ((EC_ASNItemJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals, so in a HashSet or a Dictionary key,
        /// models with the same SeqNum collapse to one entry.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list, not null. Otherwise one model is added per element in
        /// the same order, and a null element becomes an all-default model through the null check
        /// in the copy constructor.
        /// </summary>
        public static List<EC_ASNItemJsonModel> ToJsonModel(List<EC_ASNItem> models)
        {
            var jasns = new List<EC_ASNItemJsonModel>();

            if (models != null)
            {
                foreach (var asn in models)
                    jasns.Add(new EC_ASNItemJsonModel(asn));
            }
            return jasns;
        }
    }
}
