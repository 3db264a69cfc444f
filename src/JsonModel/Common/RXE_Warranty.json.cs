/*
 * Represents an RXE_Warranty record for Json.NET and converts it to and from the model of the same
 * name. The copy constructor and ToJsonModel fill it from models. GenerateModel copies values onto
 * the model Get finds for SeqNum, or onto a new one. SeqNum is the sole basis of equality and
 * hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_WarrantyJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Json.NET uses this private constructor through the attribute. CCAName and the user names
        /// default to empty strings, WarrantyRank to 0 and the timestamps to null when keys are
        /// absent.
        /// </summary>
        [JsonConstructor]
        RXE_WarrantyJsonModel()
        {
			SeqNum = 0;
			CCAName = "";
			WarrantyRank = 0;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Defaults come first, so a null model gives a default object.
		/// </summary>
		public RXE_WarrantyJsonModel(Zenlavo.Model.Common.RXE_Warranty rxe_warranty):this()
		{
			if ( rxe_warranty != null )
			{
                SeqNum = rxe_warranty.SeqNum;
                CCAName = rxe_warranty.CCAName;
                WarrantyRank = rxe_warranty.WarrantyRank;
                InsertedBy = rxe_warranty.InsertedBy;
                InsertedDateTime = rxe_warranty.InsertedDateTime;
                LastChangedBy = rxe_warranty.LastChangedBy;
                LastChangedDateTime = rxe_warranty.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public string CCAName { get; set; }
		
		[JsonProperty]
		public int WarrantyRank { get; set; }
		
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
		/// Only when Get(SeqNum) returns null is a new model built. All seven fields are then
		/// assigned, so a body lacking WarrantyRank stores 0.
		/// </summary>
		public Zenlavo.Model.Common.RXE_Warranty GenerateModel()
		{
			Zenlavo.Model.Common.RXE_Warranty rxe_warranty = Zenlavo.Model.Common.RXE_Warranty.Get ( SeqNum );
			rxe_warranty = rxe_warranty != null ? rxe_warranty : new Zenlavo.Model.Common.RXE_Warranty();
			rxe_warranty.SeqNum = SeqNum;
			rxe_warranty.CCAName = CCAName;
			rxe_warranty.WarrantyRank = WarrantyRank;
			rxe_warranty.InsertedBy = InsertedBy;
			rxe_warranty.InsertedDateTime = InsertedDateTime;
			rxe_warranty.LastChangedBy = LastChangedBy;
			rxe_warranty.LastChangedDateTime = LastChangedDateTime;
			return rxe_warranty;
		}
		
		public override string ToString()
		{
			return "RXE_WarrantyJsonModel";
		}

		/// <summary>
		/// Two warranties with the same SeqNum are equal even if CCAName differs.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_WarrantyJsonModel && ((RXE_WarrantyJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes SeqNum only, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Keeps input order; null input returns an empty list, and a null element becomes a
		/// default entry.
		/// </summary>
		public static List<RXE_WarrantyJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_Warranty> models)
		{
			List<RXE_WarrantyJsonModel> jsonModels = new List<RXE_WarrantyJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_Warranty model in models){
	jsonModels.Add(new RXE_WarrantyJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
