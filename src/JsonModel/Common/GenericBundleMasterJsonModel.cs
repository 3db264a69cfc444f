/*
 * Moves GenericBundleMaster records between the domain type and JSON handled by Newtonsoft.Json.
 * The constructor and ToJsonModel copy every field out of a domain object. GenerateModel writes
 * the fields back onto the object Get returns for SeqNum, or onto a new one when Get returns null.
 * Equality and hash codes depend on SeqNum only, so two copies of one bundle edited differently
 * still compare equal.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute]
	public class GenericBundleMasterJsonModel
	{
		/// <summary>
		/// Defaults differ by field for deserialization. BundleName, Width, Length, Source, Units,
		/// the supplier names and the audit names start empty. ProdCode, the style and color fields
		/// and both nullable sequence numbers start null. So an absent ProdCode comes back null,
		/// but an absent Width comes back empty.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private GenericBundleMasterJsonModel()
		{
			SeqNum = 0;
			BundleName = "";
			ProdCode = null;
			Style = null;
			PrivateStyle = null;
			StyleNumber = null;
			PrivateStyleNumber = null;
			ColorDesc = null;
			ColorNumber = null;
			// ColorSeqNum and PricelistSeqNum are nullable, so a JSON null and a missing property
			// both leave them null, which is distinct from an explicit 0.
			ColorSeqNum = null;
			PricelistSeqNum = null;
			Width = "";
			Length = "";
			// DefaultQty is a double and Store_Code an int, and both are zero when the JSON lacks
			// them.
			DefaultQty = 0;
			Store_Code = 0;
			Source = "";
			Units = "";
			Supplier = "";
			PrivateSupplier = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// With a null argument only the defaults remain. Otherwise each field, the nullable ones
		/// too, is taken as it is from the domain object.
		/// </summary>
		public GenericBundleMasterJsonModel(Zenlavo.Model.Common.GenericBundleMaster genericbundlemaster)
			:
				this()
		{
			if (genericbundlemaster != null)
			{
				SeqNum = genericbundlemaster.SeqNum;
				BundleName = genericbundlemaster.BundleName;
				ProdCode = genericbundlemaster.ProdCode;
				Style = genericbundlemaster.Style;
				PrivateStyle = genericbundlemaster.PrivateStyle;
				StyleNumber = genericbundlemaster.StyleNumber;
				PrivateStyleNumber = genericbundlemaster.PrivateStyleNumber;
				ColorDesc = genericbundlemaster.ColorDesc;
				ColorNumber = genericbundlemaster.ColorNumber;
				ColorSeqNum = genericbundlemaster.ColorSeqNum;
				PricelistSeqNum = genericbundlemaster.PricelistSeqNum;
				Width = genericbundlemaster.Width;
				Length = genericbundlemaster.Length;
				DefaultQty = genericbundlemaster.DefaultQty;
				Store_Code = genericbundlemaster.Store_Code;
				Source = genericbundlemaster.Source;
				Units = genericbundlemaster.Units;
				Supplier = genericbundlemaster.Supplier;
				PrivateSupplier = genericbundlemaster.PrivateSupplier;
				InsertedBy = genericbundlemaster.InsertedBy;
				InsertedDateTime = genericbundlemaster.InsertedDateTime;
				LastChangedBy = genericbundlemaster.LastChangedBy;
				LastChangedDateTime = genericbundlemaster.LastChangedDateTime;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String BundleName { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String ProdCode { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Style { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String PrivateStyle { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String StyleNumber { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String PrivateStyleNumber { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String ColorDesc { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String ColorNumber { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.Int32> ColorSeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.Int32> PricelistSeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Width { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Length { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Double DefaultQty { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 Store_Code { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Source { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Units { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Supplier { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String PrivateSupplier { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> LastChangedDateTime { get; set; }

		/// <summary>
		/// Every field is overwritten, so a null ColorSeqNum in the JSON clears a value the found
		/// record had, and a missing ProdCode sets it to null.
		/// </summary>
		public Zenlavo.Model.Common.GenericBundleMaster GenerateModel()
		{
			Zenlavo.Model.Common.GenericBundleMaster model = Zenlavo.Model.Common.GenericBundleMaster.Get(SeqNum);
			if (model == null)
				model = new Zenlavo.Model.Common.GenericBundleMaster();
			model.SeqNum = SeqNum;
			model.BundleName = BundleName;
			model.ProdCode = ProdCode;
			model.Style = Style;
			model.PrivateStyle = PrivateStyle;
			model.StyleNumber = StyleNumber;
			model.PrivateStyleNumber = PrivateStyleNumber;
			model.ColorDesc = ColorDesc;
			model.ColorNumber = ColorNumber;
			model.ColorSeqNum = ColorSeqNum;
			model.PricelistSeqNum = PricelistSeqNum;
			model.Width = Width;
			model.Length = Length;
			model.DefaultQty = DefaultQty;
			model.Store_Code = Store_Code;
			model.Source = Source;
			model.Units = Units;
			model.Supplier = Supplier;
			model.PrivateSupplier = PrivateSupplier;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "GenericBundleMasterJsonModel";
		}

		/// <summary>
		/// A bundle with SeqNum 12 equals any other instance with SeqNum 12, whatever its name,
		/// colors or sizes.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GenericBundleMasterJsonModel && ((GenericBundleMasterJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Null input gives an empty list. Each element becomes one entry, in order, and a null
		/// element becomes a defaults-only entry with SeqNum 0.
		/// </summary>
		public static List<Zenlavo.JsonModel.Common.GenericBundleMasterJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GenericBundleMaster> models)
		{
			List<Zenlavo.JsonModel.Common.GenericBundleMasterJsonModel> jsonModels = new List<Zenlavo.JsonModel.Common.GenericBundleMasterJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new Zenlavo.JsonModel.Common.GenericBundleMasterJsonModel(model));
				}
			}
			return jsonModels;
		}

	}
}
