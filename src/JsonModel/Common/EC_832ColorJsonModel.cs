/*
 * Carries one color record between the EC_832Color entity and JSON, in both directions. Outbound,
 * the public constructor copies every entity value onto a property of the same name, and
 * ToJsonModel does this for a whole list before Json.NET writes the properties out. Inbound,
 * Json.NET builds the object through the private constructor, which fills defaults, and then sets
 * whatever properties the JSON carries. GenerateModel then finds the stored entity by SeqNum, or
 * makes a new one, and overwrites all of its fields from this object. SeqNum alone drives that
 * lookup and also equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class EC_832ColorJsonModel
	{
		/// <summary>
		/// Json.NET calls this constructor because of JsonConstructor, even though it is private.
		/// Any property missing from the incoming JSON keeps the value set here: strings come out
		/// as "" rather than null, numbers as 0, and dates as null. The public constructor runs it
		/// first through this().
		/// </summary>
		[JsonConstructor]
		private EC_832ColorJsonModel()
		{
			SeqNum = 0;
			ProdSeqNum = 0;
			SKU = "";
			UPC = "";
			ManufPartNum = "";
			Sln_StyleNum = "";
			Sln_Backing = "";
			Sln_SizeCode = "";
			Sln_ManufStyleNum = "";
			Sln_ManufStyleName = "";
			Pid_StyleName = "";
			Pid_ColorName = "";
			Pid_ColorNum = "";
			PatternRepeat_Qty = "";
			PatternRepeat_Uom = "";
			StdLength_Qty = "";
			StdLength_Uom = "";
			StdWidth_Qty = "";
			StdWidth_Uom = "";
			ActLength_Qty = "";
			ActLength_Uom = "";
			ActWidth_Qty = "";
			ActWidth_Uom = "";
			EffectiveDate = null;
			PendingDate = null;
			DroppedDate = null;
			PrivColor = "";
			PrivColorNum = "";
			ErrorDate = null;
			PromoStartDate = null;
			PromoEndDate = null;
			PatterDrop_Qty = "";
			PatterDrop_UOM = "";
			PatterLength_Qty = "";
			PatterLength_UOM = "";
			PatterWidth_Qty = "";
			PatterWidth_UOM = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			RecoveryFee = 0;
			RecoveryFeeUOM = "";
			SellingUnit_Qty = "";
			SellingUnit_Uom = "";
		}

		/// <summary>
		/// A null entity leaves every default from the private constructor in place, so a null list
		/// element in ToJsonModel becomes a blank model with SeqNum 0 instead of throwing. Values
		/// are copied as they stand, so a null string on the entity replaces the "" default.
		/// </summary>
		public EC_832ColorJsonModel(EC_832Color ec_832color) : this()
		{
			if (ec_832color != null)
			{
				SeqNum = ec_832color.SeqNum;
				ProdSeqNum = ec_832color.ProdSeqNum;
				SKU = ec_832color.SKU;
				UPC = ec_832color.UPC;
				ManufPartNum = ec_832color.ManufPartNum;
				Sln_StyleNum = ec_832color.Sln_StyleNum;
				Sln_Backing = ec_832color.Sln_Backing;
				Sln_SizeCode = ec_832color.Sln_SizeCode;
				Sln_ManufStyleNum = ec_832color.Sln_ManufStyleNum;
				Sln_ManufStyleName = ec_832color.Sln_ManufStyleName;
				Pid_StyleName = ec_832color.Pid_StyleName;
				Pid_ColorName = ec_832color.Pid_ColorName;
				Pid_ColorNum = ec_832color.Pid_ColorNum;
				PatternRepeat_Qty = ec_832color.PatternRepeat_Qty;
				PatternRepeat_Uom = ec_832color.PatternRepeat_Uom;
				StdLength_Qty = ec_832color.StdLength_Qty;
				StdLength_Uom = ec_832color.StdLength_Uom;
				StdWidth_Qty = ec_832color.StdWidth_Qty;
				StdWidth_Uom = ec_832color.StdWidth_Uom;
				ActLength_Qty = ec_832color.ActLength_Qty;
				ActLength_Uom = ec_832color.ActLength_Uom;
				ActWidth_Qty = ec_832color.ActWidth_Qty;
				ActWidth_Uom = ec_832color.ActWidth_Uom;
				EffectiveDate = ec_832color.EffectiveDate;
				PendingDate = ec_832color.PendingDate;
				DroppedDate = ec_832color.DroppedDate;
				PrivColor = ec_832color.PrivColor;
				PrivColorNum = ec_832color.PrivColorNum;
				ErrorDate = ec_832color.ErrorDate;
				PromoStartDate = ec_832color.PromoStartDate;
				PromoEndDate = ec_832color.PromoEndDate;
				PatterDrop_Qty = ec_832color.PatterDrop_Qty;
				PatterDrop_UOM = ec_832color.PatterDrop_UOM;
				PatterLength_Qty = ec_832color.PatterLength_Qty;
				PatterLength_UOM = ec_832color.PatterLength_UOM;
				PatterWidth_Qty = ec_832color.PatterWidth_Qty;
				PatterWidth_UOM = ec_832color.PatterWidth_UOM;
				InsertedBy = ec_832color.InsertedBy;
				InsertedDateTime = ec_832color.InsertedDateTime;
				LastChangedBy = ec_832color.LastChangedBy;
				LastChangedDateTime = ec_832color.LastChangedDateTime;
				RecoveryFee = ec_832color.RecoveryFee;
				RecoveryFeeUOM = ec_832color.RecoveryFeeUOM;
				SellingUnit_Qty = ec_832color.SellingUnit_Qty;
				SellingUnit_Uom = ec_832color.SellingUnit_Uom;
			}
		}

		/// <summary>
		/// This key is what GenerateModel uses to find the stored entity, and it is the only field
		/// Equals and GetHashCode look at.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ProdSeqNum { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string UPC { get; set; }

		[JsonProperty]
		public string ManufPartNum { get; set; }

		[JsonProperty]
		public string Sln_StyleNum { get; set; }

		[JsonProperty]
		public string Sln_Backing { get; set; }

		[JsonProperty]
		public string Sln_SizeCode { get; set; }

		[JsonProperty]
		public string Sln_ManufStyleNum { get; set; }

		[JsonProperty]
		public string Sln_ManufStyleName { get; set; }

		[JsonProperty]
		public string Pid_StyleName { get; set; }

		[JsonProperty]
		public string Pid_ColorName { get; set; }

		[JsonProperty]
		public string Pid_ColorNum { get; set; }

		[JsonProperty]
		public string PatternRepeat_Qty { get; set; }

		[JsonProperty]
		public string PatternRepeat_Uom { get; set; }

		[JsonProperty]
		public string StdLength_Qty { get; set; }

		[JsonProperty]
		public string StdLength_Uom { get; set; }

		[JsonProperty]
		public string StdWidth_Qty { get; set; }

		[JsonProperty]
		public string StdWidth_Uom { get; set; }

		[JsonProperty]
		public string ActLength_Qty { get; set; }

		[JsonProperty]
		public string ActLength_Uom { get; set; }

		[JsonProperty]
		public string ActWidth_Qty { get; set; }

		[JsonProperty]
		public string ActWidth_Uom { get; set; }

		/// <summary>
		/// The date fields go through ZenlavoDateConverter, while InsertedDateTime and
		/// LastChangedDateTime use the serializer's default DateTime handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date EffectiveDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date PendingDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date DroppedDate { get; set; }

		[JsonProperty]
		public string PrivColor { get; set; }

		[JsonProperty]
		public string PrivColorNum { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date ErrorDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date PromoStartDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date PromoEndDate { get; set; }

		[JsonProperty]
		public string PatterDrop_Qty { get; set; }

		[JsonProperty]
		public string PatterDrop_UOM { get; set; }

		[JsonProperty]
		public string PatterLength_Qty { get; set; }

		[JsonProperty]
		public string PatterLength_UOM { get; set; }

		[JsonProperty]
		public string PatterWidth_Qty { get; set; }

		[JsonProperty]
		public string PatterWidth_UOM { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public double RecoveryFee { get; set; }

		[JsonProperty]
		public string RecoveryFeeUOM { get; set; }

		[JsonProperty]
		public string SellingUnit_Qty { get; set; }

		[JsonProperty]
		public string SellingUnit_Uom { get; set; }

		/// <summary>
		/// When EC_832Color.Get returns an entity for SeqNum, that record's fields are overwritten
		/// in place. A fresh entity is made only when Get returns null. Every field is assigned,
		/// including InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime, so a
		/// field left out of the JSON takes the private constructor's default instead of keeping
		/// the stored value. For example, JSON carrying only SeqNum 5 and a SKU sets UPC on record
		/// 5 to "". The method only assigns fields and returns the entity.
		/// </summary>
		public EC_832Color GenerateModel()
		{
			// The lookup uses SeqNum as deserialization left it, so JSON without a SeqNum looks up
			// 0.
			var ec_832color = EC_832Color.Get(SeqNum);
			if (ec_832color == null)
			{
				ec_832color = new EC_832Color();
			}

			// The existing entity already has this value; for a new entity, this assignment is
			// what carries the key over.
			ec_832color.SeqNum = SeqNum;
			ec_832color.ProdSeqNum = ProdSeqNum;
			ec_832color.SKU = SKU;
			ec_832color.UPC = UPC;
			ec_832color.ManufPartNum = ManufPartNum;
			ec_832color.Sln_StyleNum = Sln_StyleNum;
			ec_832color.Sln_Backing = Sln_Backing;
			ec_832color.Sln_SizeCode = Sln_SizeCode;
			ec_832color.Sln_ManufStyleNum = Sln_ManufStyleNum;
			ec_832color.Sln_ManufStyleName = Sln_ManufStyleName;
			ec_832color.Pid_StyleName = Pid_StyleName;
			ec_832color.Pid_ColorName = Pid_ColorName;
			ec_832color.Pid_ColorNum = Pid_ColorNum;
			ec_832color.PatternRepeat_Qty = PatternRepeat_Qty;
			ec_832color.PatternRepeat_Uom = PatternRepeat_Uom;
			ec_832color.StdLength_Qty = StdLength_Qty;
			ec_832color.StdLength_Uom = StdLength_Uom;
			ec_832color.StdWidth_Qty = StdWidth_Qty;
			ec_832color.StdWidth_Uom = StdWidth_Uom;
			ec_832color.ActLength_Qty = ActLength_Qty;
			ec_832color.ActLength_Uom = ActLength_Uom;
			ec_832color.ActWidth_Qty = ActWidth_Qty;
			ec_832color.ActWidth_Uom = ActWidth_Uom;
			ec_832color.EffectiveDate = EffectiveDate;
			ec_832color.PendingDate = PendingDate;
			ec_832color.DroppedDate = DroppedDate;
			ec_832color.PrivColor = PrivColor;
			ec_832color.PrivColorNum = PrivColorNum;
			ec_832color.ErrorDate = ErrorDate;
			ec_832color.PromoStartDate = PromoStartDate;
			ec_832color.PromoEndDate = PromoEndDate;
			ec_832color.PatterDrop_Qty = PatterDrop_Qty;
			ec_832color.PatterDrop_UOM = PatterDrop_UOM;
			ec_832color.PatterLength_Qty = PatterLength_Qty;
			ec_832color.PatterLength_UOM = PatterLength_UOM;
			ec_832color.PatterWidth_Qty = PatterWidth_Qty;
			ec_832color.PatterWidth_UOM = PatterWidth_UOM;
			ec_832color.InsertedBy = InsertedBy;
			ec_832color.InsertedDateTime = InsertedDateTime;
			ec_832color.LastChangedBy = LastChangedBy;
			ec_832color.LastChangedDateTime = LastChangedDateTime;
			ec_832color.RecoveryFee = RecoveryFee;
			ec_832color.RecoveryFeeUOM = RecoveryFeeUOM;
			ec_832color.SellingUnit_Qty = SellingUnit_Qty;
			ec_832color.SellingUnit_Uom = SellingUnit_Uom;

			return ec_832color;
		}

		/// <summary>
		/// Returns the fixed type name and no field values, so logging the object shows none of the
		/// record's contents.
		/// </summary>
		public override string ToString()
		{
			return "EC_832ColorJsonModel";
		}

		/// <summary>
		/// Two models count as equal when their SeqNum matches, whatever their other fields hold.
		/// For instance, two unsaved models that both kept the default SeqNum 0 compare equal and
		/// collapse to one entry in a HashSet.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is Zenlavo.JsonModel.Common.EC_832ColorJsonModel) && ((EC_832ColorJsonModel)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// Hashes only SeqNum, matching Equals, so models that compare equal always share a hash
		/// code.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list rather than null. Otherwise the result has one model per
		/// entry, in the same order, and null entries become blank models.
		/// </summary>
		public static List<EC_832ColorJsonModel> ToJsonModel(List<EC_832Color> models)
		{
			var result = new List<EC_832ColorJsonModel>();

			if (models != null)
			{
				foreach (var t in models)
				{
					result.Add(new EC_832ColorJsonModel(t));
				}
			}

			return result;
		}
	}
}
