/*
 * Holds an RXE_ProductTypeXRef row for JSON transport and converts it to and from the model class
 * of that name. The model constructor and ToJsonModel fill it from models. GenerateModel pushes
 * its values onto the model returned by Get for SeqNum, or onto a new instance, and returns that.
 * Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_ProductTypeXRefJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Json.NET calls this private constructor because of the attribute, then sets only the
        /// keys present. Both SeqNum fields therefore default to 0 and Pr_Code to null when absent.
        /// </summary>
        [JsonConstructor]
        RXE_ProductTypeXRefJsonModel()
        {
			SeqNum = 0;
			XE_ProductType_SeqNum = 0;
			Pr_Code = null;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Defaults are applied first via this(), so passing null is allowed and yields a default
		/// object.
		/// </summary>
		public RXE_ProductTypeXRefJsonModel(Zenlavo.Model.Common.RXE_ProductTypeXRef rxe_producttypexref):this()
		{
			if ( rxe_producttypexref != null )
			{
                SeqNum = rxe_producttypexref.SeqNum;
                XE_ProductType_SeqNum = rxe_producttypexref.XE_ProductType_SeqNum;
                Pr_Code = rxe_producttypexref.Pr_Code;
                InsertedBy = rxe_producttypexref.InsertedBy;
                InsertedDateTime = rxe_producttypexref.InsertedDateTime;
                LastChangedBy = rxe_producttypexref.LastChangedBy;
                LastChangedDateTime = rxe_producttypexref.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int XE_ProductType_SeqNum { get; set; }
		
		[JsonProperty]
		public string Pr_Code { get; set; }
		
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
		/// When Get returns an instance it is modified in place and returned; otherwise a new model
		/// receives the values. Both XE_ProductType_SeqNum and Pr_Code are always overwritten, even
		/// if the JSON omitted them.
		/// </summary>
		public Zenlavo.Model.Common.RXE_ProductTypeXRef GenerateModel()
		{
			Zenlavo.Model.Common.RXE_ProductTypeXRef rxe_producttypexref = Zenlavo.Model.Common.RXE_ProductTypeXRef.Get ( SeqNum );
			rxe_producttypexref = rxe_producttypexref != null ? rxe_producttypexref : new Zenlavo.Model.Common.RXE_ProductTypeXRef();
			rxe_producttypexref.SeqNum = SeqNum;
			rxe_producttypexref.XE_ProductType_SeqNum = XE_ProductType_SeqNum;
			rxe_producttypexref.Pr_Code = Pr_Code;
			rxe_producttypexref.InsertedBy = InsertedBy;
			rxe_producttypexref.InsertedDateTime = InsertedDateTime;
			rxe_producttypexref.LastChangedBy = LastChangedBy;
			rxe_producttypexref.LastChangedDateTime = LastChangedDateTime;
			return rxe_producttypexref;
		}
		
		public override string ToString()
		{
			return "RXE_ProductTypeXRefJsonModel";
		}

		/// <summary>
		/// Objects with equal SeqNum are equal regardless of XE_ProductType_SeqNum or Pr_Code.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_ProductTypeXRefJsonModel && ((RXE_ProductTypeXRefJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Kept consistent with Equals by hashing SeqNum only.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Converts in order; null input gives an empty list, and a null element gives a default
		/// entry.
		/// </summary>
		public static List<RXE_ProductTypeXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_ProductTypeXRef> models)
		{
			List<RXE_ProductTypeXRefJsonModel> jsonModels = new List<RXE_ProductTypeXRefJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_ProductTypeXRef model in models){
	jsonModels.Add(new RXE_ProductTypeXRefJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
