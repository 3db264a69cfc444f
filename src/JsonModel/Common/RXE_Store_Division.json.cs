/*
 * Serializes an RXE_Store_Division record through Json.NET and converts it both ways with the
 * matching model class. The copy constructor and ToJsonModel build instances from models.
 * GenerateModel applies this object's values to the model that Get returns for SeqNum, creating
 * one when Get returns null. Equals and GetHashCode consider SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_Store_DivisionJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Json.NET can call this private constructor because of the attribute. Defaults here are
        /// what a missing key leaves in place: Store 0, Division empty, Banded false, timestamps
        /// null.
        /// </summary>
        [JsonConstructor]
        RXE_Store_DivisionJsonModel()
        {
			SeqNum = 0;
			Store = 0;
			Division = "";
			Banded = Boolean.Parse("false");
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Defaults are set first, so a null model is accepted and copies nothing.
		/// </summary>
		public RXE_Store_DivisionJsonModel(Zenlavo.Model.Common.RXE_Store_Division rxe_store_division):this()
		{
			if ( rxe_store_division != null )
			{
                SeqNum = rxe_store_division.SeqNum;
                Store = rxe_store_division.Store;
                Division = rxe_store_division.Division;
                Banded = rxe_store_division.Banded;
                InsertedBy = rxe_store_division.InsertedBy;
                InsertedDateTime = rxe_store_division.InsertedDateTime;
                LastChangedBy = rxe_store_division.LastChangedBy;
                LastChangedDateTime = rxe_store_division.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int Store { get; set; }
		
		[JsonProperty]
		public string Division { get; set; }
		
		[JsonProperty]
		public bool Banded { get; set; }
		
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
		/// Fetches by SeqNum and updates that instance in place, or builds a new one if none comes
		/// back. Every field, including Banded, is assigned, so a JSON body without Banded stores
		/// false.
		/// </summary>
		public Zenlavo.Model.Common.RXE_Store_Division GenerateModel()
		{
			Zenlavo.Model.Common.RXE_Store_Division rxe_store_division = Zenlavo.Model.Common.RXE_Store_Division.Get ( SeqNum );
			rxe_store_division = rxe_store_division != null ? rxe_store_division : new Zenlavo.Model.Common.RXE_Store_Division();
			rxe_store_division.SeqNum = SeqNum;
			rxe_store_division.Store = Store;
			rxe_store_division.Division = Division;
			rxe_store_division.Banded = Banded;
			rxe_store_division.InsertedBy = InsertedBy;
			rxe_store_division.InsertedDateTime = InsertedDateTime;
			rxe_store_division.LastChangedBy = LastChangedBy;
			rxe_store_division.LastChangedDateTime = LastChangedDateTime;
			return rxe_store_division;
		}
		
		public override string ToString()
		{
			return "RXE_Store_DivisionJsonModel";
		}

		/// <summary>
		/// SeqNum alone decides equality; Store and Division are ignored.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_Store_DivisionJsonModel && ((RXE_Store_DivisionJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes SeqNum, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// A null list gives an empty result, and a null element gives a default entry.
		/// </summary>
		public static List<RXE_Store_DivisionJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_Store_Division> models)
		{
			List<RXE_Store_DivisionJsonModel> jsonModels = new List<RXE_Store_DivisionJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_Store_Division model in models){
	jsonModels.Add(new RXE_Store_DivisionJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
