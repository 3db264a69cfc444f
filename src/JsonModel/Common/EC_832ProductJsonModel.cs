/*
 * Converts EC_832Product records to a shape Json.NET can serialize, and back again. On the way
 * out, the public constructor first runs the private defaults constructor and then copies each
 * field from a record. On the way in, Json.NET calls the private constructor and fills in
 * whichever properties the payload contains. GenerateModel then loads the stored record by SeqNum,
 * or starts a new one, and overwrites its fields. ToJsonModel maps a list element by element
 * through the public constructor. Equality and hashing look only at SeqNum, so SeqNum is the key
 * that both GenerateModel and hashed collections rely on.
 */
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Transfer form of an EC_832Product record: carries every stored field, with dates and times
    /// passed through the Zenlavo converters, and turns back into a record through GenerateModel.
    /// </summary>
    [JsonObject]
    public class EC_832ProductJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor before it reads any properties, so a property absent
        /// from the payload keeps the value set here: empty text for strings, 0 for the numbers,
        /// and null for dates, times and audit timestamps. ContractPrice is the one string left
        /// null rather than empty, so a payload without it yields a null price, not "".
        /// </summary>
        [JsonConstructor]
        private EC_832ProductJsonModel()
        {
		  SeqNum = 0;
		  Tag = 0;
		  PrCode = "";
		  SenderID = "";
		  Test = "";
		  GS_Date = null;
		  GS_Time = null;
		  GS_ControlNum = "";
		  VersionType = "";
		  CurrencyCode = "";
		  AccountNum = "";
		  PricingGroup = "";
		  Manufacturer = "";
		  StyleNum = "";
		  Backing = "";
		  SizeCode = "";
		  ManufStyleNum = "";
		  ManufStyleName = "";
		  EffectiveDate = null;
		  PendingDate = null;
		  DroppedDate = null;
		  BuyingGroup = "";
		  ContractPrice = null;
		  SellingCompany = "";
		  AssocProdNum = "";
		  Guage = "";
		  Pid_StyleName = "";
		  Pid_ColorName = "";
		  Pid_ColorNum = "";
		  Pid_MaterClass = "";
		  Pid_Collection = "";
		  Pid_PrimComp = "";
		  Pid_Composition = "";
		  Pid_Type = "";
		  Pid_WarrantyCode = "";
		  Pid_WarrantyDecs = "";
		  Pid_WarrantyCondition = "";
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
		  Heigth_Qty = "";
		  Heigth_Uom = "";
		  ShippingWeight_Qty = "";
		  ShippingWeight_Uom = "";
		  FaceWeigth_Qty = "";
		  FaceWeigth_Uom = "";
		  SellingUnit_Qty = "";
		  SellingUnit_Uom = "";
		  PrivSupplier = "";
		  PrivStyle = "";
		  PrivStyleNum = "";
		  TransSetPur = "";
		  VendorName = "";
		  ErrorDate = null;
		  BuilderDesc = "";
		  BuilderResponse = "";
		  PatterDrop_Qty = "";
		  PatterDrop_UOM = "";
		  PatterLength_Qty = "";
		  PatterLength_UOM = "";
		  PatterWidth_Qty = "";
		  PatterWidth_UOM = "";
		  ECUniqueID = "";
		  InsertedBy = "";
		  InsertedDateTime = null;
		  LastChangedBy = "";
		  LastChangedDateTime = null;
		  RecoveryFee = 0;
		  RecoveryFeeUOM = "";
        }

        /// <summary>
        /// Chaining to the private constructor means a null record yields a fully defaulted model
        /// with SeqNum 0 instead of throwing. ToJsonModel depends on that for null list entries.
        /// </summary>
        public EC_832ProductJsonModel(EC_832Product ec_832product)
            : this()
        {
            // Each field is copied by plain assignment with no conversion or trimming, so a null
            // string on the record stays null here and is not replaced by the empty default.
            if (ec_832product != null) {
                SeqNum = ec_832product.SeqNum;
                Tag = ec_832product.Tag;
                PrCode = ec_832product.PrCode;
                SenderID = ec_832product.SenderID;
                Test = ec_832product.Test;
                GS_Date = ec_832product.GS_Date;
                GS_Time = ec_832product.GS_Time;
                GS_ControlNum = ec_832product.GS_ControlNum;
                VersionType = ec_832product.VersionType;
                CurrencyCode = ec_832product.CurrencyCode;
                AccountNum = ec_832product.AccountNum;
                PricingGroup = ec_832product.PricingGroup;
                Manufacturer = ec_832product.Manufacturer;
                StyleNum = ec_832product.StyleNum;
                Backing = ec_832product.Backing;
                SizeCode = ec_832product.SizeCode;
                ManufStyleNum = ec_832product.ManufStyleNum;
                ManufStyleName = ec_832product.ManufStyleName;
                EffectiveDate = ec_832product.EffectiveDate;
                PendingDate = ec_832product.PendingDate;
                DroppedDate = ec_832product.DroppedDate;
                BuyingGroup = ec_832product.BuyingGroup;
                ContractPrice = ec_832product.ContractPrice;
                SellingCompany = ec_832product.SellingCompany;
                AssocProdNum = ec_832product.AssocProdNum;
                Guage = ec_832product.Guage;
                Pid_StyleName = ec_832product.Pid_StyleName;
                Pid_ColorName = ec_832product.Pid_ColorName;
                Pid_ColorNum = ec_832product.Pid_ColorNum;
                Pid_MaterClass = ec_832product.Pid_MaterClass;
                Pid_Collection = ec_832product.Pid_Collection;
                Pid_PrimComp = ec_832product.Pid_PrimComp;
                Pid_Composition = ec_832product.Pid_Composition;
                Pid_Type = ec_832product.Pid_Type;
                Pid_WarrantyCode = ec_832product.Pid_WarrantyCode;
                Pid_WarrantyDecs = ec_832product.Pid_WarrantyDecs;
                Pid_WarrantyCondition = ec_832product.Pid_WarrantyCondition;
                PatternRepeat_Qty = ec_832product.PatternRepeat_Qty;
                PatternRepeat_Uom = ec_832product.PatternRepeat_Uom;
                StdLength_Qty = ec_832product.StdLength_Qty;
                StdLength_Uom = ec_832product.StdLength_Uom;
                StdWidth_Qty = ec_832product.StdWidth_Qty;
                StdWidth_Uom = ec_832product.StdWidth_Uom;
                ActLength_Qty = ec_832product.ActLength_Qty;
                ActLength_Uom = ec_832product.ActLength_Uom;
                ActWidth_Qty = ec_832product.ActWidth_Qty;
                ActWidth_Uom = ec_832product.ActWidth_Uom;
                Heigth_Qty = ec_832product.Heigth_Qty;
                Heigth_Uom = ec_832product.Heigth_Uom;
                ShippingWeight_Qty = ec_832product.ShippingWeight_Qty;
                ShippingWeight_Uom = ec_832product.ShippingWeight_Uom;
                FaceWeigth_Qty = ec_832product.FaceWeigth_Qty;
                FaceWeigth_Uom = ec_832product.FaceWeigth_Uom;
                SellingUnit_Qty = ec_832product.SellingUnit_Qty;
                SellingUnit_Uom = ec_832product.SellingUnit_Uom;
                PrivSupplier = ec_832product.PrivSupplier;
                PrivStyle = ec_832product.PrivStyle;
                PrivStyleNum = ec_832product.PrivStyleNum;
                TransSetPur = ec_832product.TransSetPur;
                VendorName = ec_832product.VendorName;
                ErrorDate = ec_832product.ErrorDate;
                BuilderDesc = ec_832product.BuilderDesc;
                BuilderResponse = ec_832product.BuilderResponse;
                PatterDrop_Qty = ec_832product.PatterDrop_Qty;
                PatterDrop_UOM = ec_832product.PatterDrop_UOM;
                PatterLength_Qty = ec_832product.PatterLength_Qty;
                PatterLength_UOM = ec_832product.PatterLength_UOM;
                PatterWidth_Qty = ec_832product.PatterWidth_Qty;
                PatterWidth_UOM = ec_832product.PatterWidth_UOM;
                ECUniqueID = ec_832product.ECUniqueID;
                InsertedBy = ec_832product.InsertedBy;
                InsertedDateTime = ec_832product.InsertedDateTime;
                LastChangedBy = ec_832product.LastChangedBy;
                LastChangedDateTime = ec_832product.LastChangedDateTime;
                RecoveryFee = ec_832product.RecoveryFee;
                RecoveryFeeUOM = ec_832product.RecoveryFeeUOM;
            }
        }

        /// <summary>
        /// SeqNum is the key. GenerateModel looks up the stored record by it, and Equals and
        /// GetHashCode use nothing else. A model that never received a SeqNum keeps 0.
        /// </summary>
        [JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Tag is a plain int that defaults to 0, so after deserialization an absent value cannot
		/// be told apart from an explicit 0.
		/// </summary>
		[JsonProperty]
		public int Tag { get; set; }

		[JsonProperty]
		public string PrCode { get; set; }

		[JsonProperty]
		public string SenderID { get; set; }

		[JsonProperty]
		public string Test { get; set; }

		/// <summary>
		/// The Date and Time properties are written and read only through the Zenlavo converters;
		/// a change to those converters changes the wire format of every date here.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date GS_Date { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time GS_Time { get; set; }

		[JsonProperty]
		public string GS_ControlNum { get; set; }

		[JsonProperty]
		public string VersionType { get; set; }

		[JsonProperty]
		public string CurrencyCode { get; set; }

		[JsonProperty]
		public string AccountNum { get; set; }

		[JsonProperty]
		public string PricingGroup { get; set; }

		[JsonProperty]
		public string Manufacturer { get; set; }

		[JsonProperty]
		public string StyleNum { get; set; }

		[JsonProperty]
		public string Backing { get; set; }

		[JsonProperty]
		public string SizeCode { get; set; }

		[JsonProperty]
		public string ManufStyleNum { get; set; }

		[JsonProperty]
		public string ManufStyleName { get; set; }

		/// <summary>
		/// EffectiveDate, PendingDate, DroppedDate and ErrorDate stay null when missing from the
		/// payload, and GenerateModel copies that null onto the record.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EffectiveDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PendingDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DroppedDate { get; set; }

		[JsonProperty]
		public string BuyingGroup { get; set; }

		/// <summary>
		/// ContractPrice is carried as text, not a number, so no parsing or rounding happens in
		/// either direction. A value such as "12.50" round-trips as exactly those characters.
		/// </summary>
		[JsonProperty]
		public string ContractPrice { get; set; }

		[JsonProperty]
		public string SellingCompany { get; set; }

		[JsonProperty]
		public string AssocProdNum { get; set; }

		[JsonProperty]
		public string Guage { get; set; }

		[JsonProperty]
		public string Pid_StyleName { get; set; }

		[JsonProperty]
		public string Pid_ColorName { get; set; }

		[JsonProperty]
		public string Pid_ColorNum { get; set; }

		[JsonProperty]
		public string Pid_MaterClass { get; set; }

		[JsonProperty]
		public string Pid_Collection { get; set; }

		[JsonProperty]
		public string Pid_PrimComp { get; set; }

		[JsonProperty]
		public string Pid_Composition { get; set; }

		[JsonProperty]
		public string Pid_Type { get; set; }

		[JsonProperty]
		public string Pid_WarrantyCode { get; set; }

		[JsonProperty]
		public string Pid_WarrantyDecs { get; set; }

		[JsonProperty]
		public string Pid_WarrantyCondition { get; set; }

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

		[JsonProperty]
		public string Heigth_Qty { get; set; }

		[JsonProperty]
		public string Heigth_Uom { get; set; }

		[JsonProperty]
		public string ShippingWeight_Qty { get; set; }

		[JsonProperty]
		public string ShippingWeight_Uom { get; set; }

		[JsonProperty]
		public string FaceWeigth_Qty { get; set; }

		[JsonProperty]
		public string FaceWeigth_Uom { get; set; }

		[JsonProperty]
		public string SellingUnit_Qty { get; set; }

		[JsonProperty]
		public string SellingUnit_Uom { get; set; }

		[JsonProperty]
		public string PrivSupplier { get; set; }

		[JsonProperty]
		public string PrivStyle { get; set; }

		[JsonProperty]
		public string PrivStyleNum { get; set; }

		[JsonProperty]
		public string TransSetPur { get; set; }

		[JsonProperty]
		public string VendorName { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ErrorDate { get; set; }

		[JsonProperty]
		public string BuilderDesc { get; set; }

		[JsonProperty]
		public string BuilderResponse { get; set; }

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
		public string ECUniqueID { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// The audit timestamps are plain nullable DateTime values and use the serializer's default
		/// date handling, not the Zenlavo converters.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// RecoveryFee is a double that defaults to 0, so a payload without it cannot be told apart
		/// from an explicit fee of 0 once it reaches GenerateModel.
		/// </summary>
		[JsonProperty]
		public double RecoveryFee { get; set; }

		[JsonProperty]
		public string RecoveryFeeUOM { get; set; }

        /// <summary>
        /// Starts from the stored record with the same SeqNum when Get finds one, otherwise from a
        /// new record, then assigns every property of this model onto it. For example, take a
        /// payload with SeqNum 57 whose only other field is Manufacturer. Every other listed field
        /// on record 57 is still set to the default from the private constructor, so an omitted
        /// field clears the stored value instead of keeping it.
        /// </summary>
        public EC_832Product GenerateModel()
        {
            EC_832Product model = EC_832Product.Get(SeqNum);
            // When Get returns null, the fields below go onto a fresh record and SeqNum is still
            // written onto it. The caller therefore cannot tell from the result alone whether a
            // stored record was found.
            if (model == null) { model = new EC_832Product(); }

			// SeqNum is set again even on a loaded record, where it already matches. On a new
			// record this is what carries the key over.
			model.SeqNum = SeqNum;
			model.Tag = Tag;
			model.PrCode = PrCode;
			model.SenderID = SenderID;
			model.Test = Test;
			model.GS_Date = GS_Date;
			model.GS_Time = GS_Time;
			model.GS_ControlNum = GS_ControlNum;
			model.VersionType = VersionType;
			model.CurrencyCode = CurrencyCode;
			model.AccountNum = AccountNum;
			model.PricingGroup = PricingGroup;
			model.Manufacturer = Manufacturer;
			model.StyleNum = StyleNum;
			model.Backing = Backing;
			model.SizeCode = SizeCode;
			model.ManufStyleNum = ManufStyleNum;
			model.ManufStyleName = ManufStyleName;
			model.EffectiveDate = EffectiveDate;
			model.PendingDate = PendingDate;
			model.DroppedDate = DroppedDate;
			model.BuyingGroup = BuyingGroup;
			model.ContractPrice = ContractPrice;
			model.SellingCompany = SellingCompany;
			model.AssocProdNum = AssocProdNum;
			model.Guage = Guage;
			model.Pid_StyleName = Pid_StyleName;
			model.Pid_ColorName = Pid_ColorName;
			model.Pid_ColorNum = Pid_ColorNum;
			model.Pid_MaterClass = Pid_MaterClass;
			model.Pid_Collection = Pid_Collection;
			model.Pid_PrimComp = Pid_PrimComp;
			model.Pid_Composition = Pid_Composition;
			model.Pid_Type = Pid_Type;
			model.Pid_WarrantyCode = Pid_WarrantyCode;
			model.Pid_WarrantyDecs = Pid_WarrantyDecs;
			model.Pid_WarrantyCondition = Pid_WarrantyCondition;
			model.PatternRepeat_Qty = PatternRepeat_Qty;
			model.PatternRepeat_Uom = PatternRepeat_Uom;
			model.StdLength_Qty = StdLength_Qty;
			model.StdLength_Uom = StdLength_Uom;
			model.StdWidth_Qty = StdWidth_Qty;
			model.StdWidth_Uom = StdWidth_Uom;
			model.ActLength_Qty = ActLength_Qty;
			model.ActLength_Uom = ActLength_Uom;
			model.ActWidth_Qty = ActWidth_Qty;
			model.ActWidth_Uom = ActWidth_Uom;
			model.Heigth_Qty = Heigth_Qty;
			model.Heigth_Uom = Heigth_Uom;
			model.ShippingWeight_Qty = ShippingWeight_Qty;
			model.ShippingWeight_Uom = ShippingWeight_Uom;
			model.FaceWeigth_Qty = FaceWeigth_Qty;
			model.FaceWeigth_Uom = FaceWeigth_Uom;
			model.SellingUnit_Qty = SellingUnit_Qty;
			model.SellingUnit_Uom = SellingUnit_Uom;
			model.PrivSupplier = PrivSupplier;
			model.PrivStyle = PrivStyle;
			model.PrivStyleNum = PrivStyleNum;
			model.TransSetPur = TransSetPur;
			model.VendorName = VendorName;
			model.ErrorDate = ErrorDate;
			model.BuilderDesc = BuilderDesc;
			model.BuilderResponse = BuilderResponse;
			model.PatterDrop_Qty = PatterDrop_Qty;
			model.PatterDrop_UOM = PatterDrop_UOM;
			model.PatterLength_Qty = PatterLength_Qty;
			model.PatterLength_UOM = PatterLength_UOM;
			model.PatterWidth_Qty = PatterWidth_Qty;
			model.PatterWidth_UOM = PatterWidth_UOM;
			model.ECUniqueID = ECUniqueID;
			// The audit fields from InsertedBy through LastChangedDateTime are taken from the JSON
			// as well. Whatever the payload holds, including null timestamps, replaces the values
			// Get returned.
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			model.RecoveryFee = RecoveryFee;
			model.RecoveryFeeUOM = RecoveryFeeUOM;

            // Only the members assigned above are set. Any other state a loaded record carries is
            // left as Get returned it.
            return model;
        }


        public override string ToString()
        {
            // Returns a fixed type name with no field values, so every instance prints the same
            // text regardless of its SeqNum.
            return "EC_832ProductJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two models are equal when their SeqNum values match, whatever their other fields
            // hold. For example, two defaulted models built from null records both have SeqNum 0
            // and compare equal, so a set or dictionary keeps only one of them.
            return obj != null && obj is EC_832ProductJsonModel && ((EC_832ProductJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, which keeps hashing consistent
            // with equality. Changing SeqNum on a model already in a hashed collection leaves it
            // filed under its old hash.
            return SeqNum.GetHashCode();
        }

        public static List<EC_832ProductJsonModel> ToJsonModel(List<EC_832Product> models)
        {
            // The list is created before the null check, so a null input returns an empty list,
            // never null.
            List<EC_832ProductJsonModel> jsonModelList = new List<EC_832ProductJsonModel>();
            if (models != null)
            {
                // Entries keep their input order and count. A null entry is not skipped; the
                // public constructor turns it into a defaulted model with SeqNum 0.
                foreach (EC_832Product model in models)
                {
                    jsonModelList.Add(new EC_832ProductJsonModel(model));
                }
            }
            return jsonModelList;
        }

    }
}
