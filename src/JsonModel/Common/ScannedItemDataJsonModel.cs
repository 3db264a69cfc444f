/*
 * Carries one scanned-item record between the Zenlavo.Model.Common.ScannedItemData entity and
 * JSON. The private constructor seeds defaults for Newtonsoft, and the public one copies an
 * entity. GenerateModel writes the values back onto the stored entity with the same SeqNum or a
 * new one, and ToJsonModel converts a list. Most fields are nullable, so a missing value stays
 * null instead of becoming empty or zero.
 */
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
	/// <summary> 
	///ScannedItemDataJsonModel object 
	/// </summary> 
	[Newtonsoft.Json.JsonObject]
	public class ScannedItemDataJsonModel
	{
		[Newtonsoft.Json.JsonConstructor]
		private ScannedItemDataJsonModel()
		{
			SeqNum = 0; 
			// Location, both barcode fields and BCType default to null rather than empty, so a
			// JSON body that omits them leaves them null. Only the audit user names default to
			// empty strings.
			Location = null;
			ZENLAVOBarcodeStr = null;
			ZENLAVOBarcode = null; 
			Qty = null; 
			IgnoreThisBarcode = null; 
			QtyProcessed = null; 
			LocationProcessed = null; 
			BCType = null;
			InsertedBy = "";
			InsertedDateTime = null; 
			LastChangedBy = "";
			LastChangedDateTime = null; 
		}
		public ScannedItemDataJsonModel(Zenlavo.Model.Common.ScannedItemData scanneditemdata) : this()
		{
			// A null entity returns an instance holding just the defaults, with SeqNum 0.
			if (scanneditemdata != null)
			{
				SeqNum = scanneditemdata.SeqNum;
				Location = scanneditemdata.Location;
				ZENLAVOBarcodeStr = scanneditemdata.ZENLAVOBarcodeStr;
				// ZENLAVOBarcode and ZENLAVOBarcodeStr are copied separately. Nothing here keeps
				// the two consistent.
				ZENLAVOBarcode = scanneditemdata.ZENLAVOBarcode;
				Qty = scanneditemdata.Qty;
				IgnoreThisBarcode = scanneditemdata.IgnoreThisBarcode;
				QtyProcessed = scanneditemdata.QtyProcessed;
				LocationProcessed = scanneditemdata.LocationProcessed;
				BCType = scanneditemdata.BCType;
				InsertedBy = scanneditemdata.InsertedBy;
				InsertedDateTime = scanneditemdata.InsertedDateTime;
				LastChangedBy = scanneditemdata.LastChangedBy;
				LastChangedDateTime = scanneditemdata.LastChangedDateTime;
			}
		}
		//SeqNum: int
		/// <summary> 
		///Primary Key
		/// </summary>
		[Newtonsoft.Json.JsonProperty] 
		public int SeqNum 
		{ 
			get; 
			set;
		} 
		//Location: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Location 
		{ 
			get; 
			set;
		} 
		//ZENLAVOBarcodeStr: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ZENLAVOBarcodeStr 
		{ 
			get; 
			set;
		} 
		//ZENLAVOBarcode: int
		[Newtonsoft.Json.JsonProperty] 
		public int? ZENLAVOBarcode 
		{ 
			get; 
			set;
		} 
		//Qty: real
		[Newtonsoft.Json.JsonProperty] 
		public double? Qty 
		{ 
			// The column comment says real, a single-precision SQL type, while the property is a
			// double?, so it can hold more precision than that type.
			get; 
			set;
		} 
		//IgnoreThisBarcode: bit
		[Newtonsoft.Json.JsonProperty] 
		public bool? IgnoreThisBarcode 
		{ 
			// Each of the three bit flags is tri-state here: null is distinct from false and is
			// copied through unchanged in both directions.
			get; 
			set;
		} 
		//QtyProcessed: bit
		[Newtonsoft.Json.JsonProperty] 
		public bool? QtyProcessed 
		{ 
			get; 
			set;
		} 
		//LocationProcessed: bit
		[Newtonsoft.Json.JsonProperty] 
		public bool? LocationProcessed 
		{ 
			get; 
			set;
		} 
		//BCType: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string BCType 
		{ 
			get; 
			set;
		} 
		//InsertedBy: varchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string InsertedBy 
		{ 
			get; 
			set;
		} 
		//InsertedDateTime: datetime
		[Newtonsoft.Json.JsonProperty] 
		public DateTime? InsertedDateTime 
		{ 
			get; 
			set;
		} 
		//LastChangedBy: varchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string LastChangedBy 
		{ 
			get; 
			set;
		} 
		//LastChangedDateTime: datetime
		[Newtonsoft.Json.JsonProperty] 
		public DateTime? LastChangedDateTime 
		{ 
			get; 
			set;
		} 
		public Zenlavo.Model.Common.ScannedItemData GenerateModel()
        {
			
			// The stored entity is looked up by SeqNum; if Get returns null, a new one is created.
			// Then every field, including both barcode forms, is overwritten from this object.
			Zenlavo.Model.Common.ScannedItemData model = Zenlavo.Model.Common.ScannedItemData.Get(SeqNum);
			if (model == null)
			{  
				model = new Zenlavo.Model.Common.ScannedItemData();
			}
			model.SeqNum  = SeqNum;
			model.Location  = Location;
			model.ZENLAVOBarcodeStr  = ZENLAVOBarcodeStr;
			model.ZENLAVOBarcode  = ZENLAVOBarcode;
			model.Qty  = Qty;
			model.IgnoreThisBarcode  = IgnoreThisBarcode;
			model.QtyProcessed  = QtyProcessed;
			model.LocationProcessed  = LocationProcessed;
			model.BCType  = BCType;
			model.InsertedBy  = InsertedBy;
			model.InsertedDateTime  = InsertedDateTime;
			model.LastChangedBy  = LastChangedBy;
			model.LastChangedDateTime  = LastChangedDateTime;
			return model;
		}
		public override string ToString()
		{
			return "ScannedItemDataJsonModel";
		}
		public override bool Equals(object obj)
		{
			// Equality and the hash use only SeqNum, so two scans with SeqNum 12 but different Qty
			// count as one key in a set.
			return (obj != null
				&& obj is ScannedItemDataJsonModel
				&& ((ScannedItemDataJsonModel)obj).SeqNum == this.SeqNum
				);
		}
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		public static List<ScannedItemDataJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ScannedItemData> models)
		{
			var json_models = new List<ScannedItemDataJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					json_models.Add(new ScannedItemDataJsonModel(model));
				}
			}
			return json_models;
		}
    }
}
