/*
 * Mirrors an RXE_ProductType model as a Json.NET object and maps it both ways. Model values come
 * in through the model constructor or ToJsonModel. They go back out through GenerateModel, which
 * updates the model found for SeqNum or makes a new one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_ProductTypeJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Private constructor that Json.NET uses because of the attribute. Absent JSON keys keep
        /// these values; note that ProductType starts null while the two user names start as empty
        /// strings.
        /// </summary>
        [JsonConstructor]
        RXE_ProductTypeJsonModel()
        {
			SeqNum = 0;
			ProductType = null;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// A null model leaves the defaults set by this().
		/// </summary>
		public RXE_ProductTypeJsonModel(Zenlavo.Model.Common.RXE_ProductType rxe_producttype):this()
		{
			if ( rxe_producttype != null )
			{
                SeqNum = rxe_producttype.SeqNum;
                ProductType = rxe_producttype.ProductType;
                InsertedBy = rxe_producttype.InsertedBy;
                InsertedDateTime = rxe_producttype.InsertedDateTime;
                LastChangedBy = rxe_producttype.LastChangedBy;
                LastChangedDateTime = rxe_producttype.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public string ProductType { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion
		
		#region Functions **********************************************************
		
		/// <summary>
		/// Get(SeqNum) picks which instance is written, and a new model is used only when it
		/// returns null. All six fields are then assigned from this object, so omitted JSON keys
		/// overwrite stored values with defaults.
		/// </summary>
		public Zenlavo.Model.Common.RXE_ProductType GenerateModel()
		{
			Zenlavo.Model.Common.RXE_ProductType rxe_producttype = Zenlavo.Model.Common.RXE_ProductType.Get ( SeqNum );
			rxe_producttype = rxe_producttype != null ? rxe_producttype : new Zenlavo.Model.Common.RXE_ProductType();
			rxe_producttype.SeqNum = SeqNum;
			rxe_producttype.ProductType = ProductType;
			rxe_producttype.InsertedBy = InsertedBy;
			rxe_producttype.InsertedDateTime = InsertedDateTime;
			rxe_producttype.LastChangedBy = LastChangedBy;
			rxe_producttype.LastChangedDateTime = LastChangedDateTime;
			return rxe_producttype;
		}
		
		public override string ToString()
		{
			return "RXE_ProductTypeJsonModel";
		}

		/// <summary>
		/// Identity is SeqNum alone; two objects differing only in ProductType are equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_ProductTypeJsonModel && ((RXE_ProductTypeJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			// Matches Equals by hashing only SeqNum.
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Never returns null: a null input yields an empty list, and null elements become
		/// default-valued entries.
		/// </summary>
		public static List<RXE_ProductTypeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_ProductType> models)
		{
			List<RXE_ProductTypeJsonModel> jsonModels = new List<RXE_ProductTypeJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_ProductType model in models){
	jsonModels.Add(new RXE_ProductTypeJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
