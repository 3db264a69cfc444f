/*
 * Carries an RXE_TufTex record as a Json.NET object and maps it both ways with the model type.
 * Models come in via the copy constructor or ToJsonModel. GenerateModel writes back to the model
 * Get returns for SeqNum, or to a new one. LoadAmt is the only double here; everything else is
 * int, string or nullable date.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_TufTexJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Private constructor that Json.NET invokes through the attribute. LoadAmt and LoadType
        /// start at 0, the user names start empty and the timestamps start null whenever the JSON
        /// omits them.
        /// </summary>
        [JsonConstructor]
        RXE_TufTexJsonModel()
        {
			SeqNum = 0;
			LoadAmt = 0;
			LoadType = 0;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Chains to this() so a null model leaves those defaults.
		/// </summary>
		public RXE_TufTexJsonModel(Zenlavo.Model.Common.RXE_TufTex rxe_tuftex):this()
		{
			if ( rxe_tuftex != null )
			{
                SeqNum = rxe_tuftex.SeqNum;
                LoadAmt = rxe_tuftex.LoadAmt;
                LoadType = rxe_tuftex.LoadType;
                InsertedBy = rxe_tuftex.InsertedBy;
                InsertedDateTime = rxe_tuftex.InsertedDateTime;
                LastChangedBy = rxe_tuftex.LastChangedBy;
                LastChangedDateTime = rxe_tuftex.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public double LoadAmt { get; set; }
		
		[JsonProperty]
		public int LoadType { get; set; }
		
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
		/// Overwrites every field of the fetched or new model, so an omitted LoadAmt resets the
		/// stored amount to 0.
		/// </summary>
		public Zenlavo.Model.Common.RXE_TufTex GenerateModel()
		{
			Zenlavo.Model.Common.RXE_TufTex rxe_tuftex = Zenlavo.Model.Common.RXE_TufTex.Get ( SeqNum );
			rxe_tuftex = rxe_tuftex != null ? rxe_tuftex : new Zenlavo.Model.Common.RXE_TufTex();
			rxe_tuftex.SeqNum = SeqNum;
			rxe_tuftex.LoadAmt = LoadAmt;
			rxe_tuftex.LoadType = LoadType;
			rxe_tuftex.InsertedBy = InsertedBy;
			rxe_tuftex.InsertedDateTime = InsertedDateTime;
			rxe_tuftex.LastChangedBy = LastChangedBy;
			rxe_tuftex.LastChangedDateTime = LastChangedDateTime;
			return rxe_tuftex;
		}
		
		public override string ToString()
		{
			return "RXE_TufTexJsonModel";
		}

		/// <summary>
		/// Equal on SeqNum alone; differing LoadAmt or LoadType do not matter.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_TufTexJsonModel && ((RXE_TufTexJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Consistent with Equals by hashing only SeqNum.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Never returns null; a null input gives an empty list and null elements give default
		/// entries.
		/// </summary>
		public static List<RXE_TufTexJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_TufTex> models)
		{
			List<RXE_TufTexJsonModel> jsonModels = new List<RXE_TufTexJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_TufTex model in models){
	jsonModels.Add(new RXE_TufTexJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
