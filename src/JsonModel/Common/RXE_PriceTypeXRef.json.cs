/*
 * Carries one RXE_PriceTypeXRef record in a shape Json.NET can read and write, and converts it
 * both ways with the model type of the same name. The model constructor and the static ToJsonModel
 * copy model values in for output. GenerateModel copies them back onto the model that Get finds
 * for SeqNum, or onto a new one. SeqNum is the only identity: equality and hashing look at nothing
 * else.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_PriceTypeXRefJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Json.NET can use this private constructor because of the attribute. It seeds every
        /// property, so any key missing from incoming JSON keeps these values: numbers 0, flags
        /// false, both user names empty strings and both timestamps null.
        /// </summary>
        [JsonConstructor]
        RXE_PriceTypeXRefJsonModel()
        {
			SeqNum = 0;
			Store = 0;
			ProdTypeSeqNum = 0;
			PriceLevelMapSeqNum = 0;
			RoundMethod = Boolean.Parse("false");
			RoundDollars = Boolean.Parse("false");
			DollarHigh = 0;
			DollarLow = 0;
			RoundCents = Boolean.Parse("false");
			CentsHigh = 0;
			CentsLow = 0;
			Cents3 = 0;
			Cents4 = 0;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Chains to the default constructor first, so a null model yields an object holding only
		/// those defaults instead of throwing.
		/// </summary>
		public RXE_PriceTypeXRefJsonModel(Zenlavo.Model.Common.RXE_PriceTypeXRef rxe_pricetypexref):this()
		{
			if ( rxe_pricetypexref != null )
			{
                // Copies field for field; GenerateModel copies the same seventeen fields back, so
                // the two lists must stay in step for a round trip to keep all data.
                SeqNum = rxe_pricetypexref.SeqNum;
                Store = rxe_pricetypexref.Store;
                ProdTypeSeqNum = rxe_pricetypexref.ProdTypeSeqNum;
                PriceLevelMapSeqNum = rxe_pricetypexref.PriceLevelMapSeqNum;
                RoundMethod = rxe_pricetypexref.RoundMethod;
                RoundDollars = rxe_pricetypexref.RoundDollars;
                DollarHigh = rxe_pricetypexref.DollarHigh;
                DollarLow = rxe_pricetypexref.DollarLow;
                RoundCents = rxe_pricetypexref.RoundCents;
                CentsHigh = rxe_pricetypexref.CentsHigh;
                CentsLow = rxe_pricetypexref.CentsLow;
                Cents3 = rxe_pricetypexref.Cents3;
                Cents4 = rxe_pricetypexref.Cents4;
                InsertedBy = rxe_pricetypexref.InsertedBy;
                InsertedDateTime = rxe_pricetypexref.InsertedDateTime;
                LastChangedBy = rxe_pricetypexref.LastChangedBy;
                LastChangedDateTime = rxe_pricetypexref.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int Store { get; set; }
		
		[JsonProperty]
		public int ProdTypeSeqNum { get; set; }
		
		[JsonProperty]
		public int PriceLevelMapSeqNum { get; set; }
		
		[JsonProperty]
		public bool RoundMethod { get; set; }
		
		[JsonProperty]
		public bool RoundDollars { get; set; }
		
		[JsonProperty]
		public int DollarHigh { get; set; }
		
		[JsonProperty]
		public int DollarLow { get; set; }
		
		[JsonProperty]
		public bool RoundCents { get; set; }
		
		[JsonProperty]
		public int CentsHigh { get; set; }
		
		[JsonProperty]
		public int CentsLow { get; set; }
		
		[JsonProperty]
		public int Cents3 { get; set; }
		
		[JsonProperty]
		public int Cents4 { get; set; }
		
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
		/// Fetches by SeqNum, and builds a fresh model only when Get returns null. Every field is
		/// then overwritten, so a JSON body that left out a key writes the constructor default over
		/// the fetched value; for example, a missing RoundCents becomes false.
		/// </summary>
		public Zenlavo.Model.Common.RXE_PriceTypeXRef GenerateModel()
		{
			Zenlavo.Model.Common.RXE_PriceTypeXRef rxe_pricetypexref = Zenlavo.Model.Common.RXE_PriceTypeXRef.Get ( SeqNum );
			rxe_pricetypexref = rxe_pricetypexref != null ? rxe_pricetypexref : new Zenlavo.Model.Common.RXE_PriceTypeXRef();
			rxe_pricetypexref.SeqNum = SeqNum;
			rxe_pricetypexref.Store = Store;
			rxe_pricetypexref.ProdTypeSeqNum = ProdTypeSeqNum;
			rxe_pricetypexref.PriceLevelMapSeqNum = PriceLevelMapSeqNum;
			rxe_pricetypexref.RoundMethod = RoundMethod;
			rxe_pricetypexref.RoundDollars = RoundDollars;
			rxe_pricetypexref.DollarHigh = DollarHigh;
			rxe_pricetypexref.DollarLow = DollarLow;
			rxe_pricetypexref.RoundCents = RoundCents;
			rxe_pricetypexref.CentsHigh = CentsHigh;
			rxe_pricetypexref.CentsLow = CentsLow;
			rxe_pricetypexref.Cents3 = Cents3;
			rxe_pricetypexref.Cents4 = Cents4;
			rxe_pricetypexref.InsertedBy = InsertedBy;
			rxe_pricetypexref.InsertedDateTime = InsertedDateTime;
			rxe_pricetypexref.LastChangedBy = LastChangedBy;
			rxe_pricetypexref.LastChangedDateTime = LastChangedDateTime;
			return rxe_pricetypexref;
		}
		
		/// <summary>
		/// Returns the type name alone, with no field values.
		/// </summary>
		public override string ToString()
		{
			return "RXE_PriceTypeXRefJsonModel";
		}

		/// <summary>
		/// Compares SeqNum only, so SeqNum 5 with Store 1 equals SeqNum 5 with Store 2.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_PriceTypeXRefJsonModel && ((RXE_PriceTypeXRefJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes SeqNum alone to match Equals; since SeqNum is settable, changing it while the
		/// object is a dictionary key strands it under the old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// A null list gives an empty list, and a null element becomes an entry of defaults rather
		/// than being skipped; order is kept.
		/// </summary>
		public static List<RXE_PriceTypeXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_PriceTypeXRef> models)
		{
			List<RXE_PriceTypeXRefJsonModel> jsonModels = new List<RXE_PriceTypeXRefJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_PriceTypeXRef model in models){
	jsonModels.Add(new RXE_PriceTypeXRefJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
