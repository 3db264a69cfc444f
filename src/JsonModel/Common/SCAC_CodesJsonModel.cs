/*
 * Carries one SCAC code record between the Zenlavo.Model.Common.SCAC_Codes entity and JSON. Data
 * comes in one of two ways. Newtonsoft deserialization runs the private constructor and then fills
 * the properties, or the public constructor copies an entity field by field. GenerateModel sends
 * it back by loading the stored entity with the same SeqNum, or making a new one, and overwriting
 * every field. Equals and GetHashCode rest on SeqNum alone.
 */
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
	/// <summary> 
	///SCAC_CodesJsonModel object 
	/// </summary> 
	[Newtonsoft.Json.JsonObject]
	public class SCAC_CodesJsonModel
	{
		[Newtonsoft.Json.JsonConstructor]
		private SCAC_CodesJsonModel()
		{
			// These are the deserialization defaults. Any key missing from the JSON keeps them, so
			// strings read as empty and the two timestamps as null.
			SeqNum = 0; 
			SCAC = "";
			Company_Name = "";
			City = "";
			State = "";
			MC_Number = "";
			Participation_Type = "";
			InsertedBy = "";
			InsertedDateTime = null; 
			LastChangedBy = "";
			LastChangedDateTime = null; 
		}
		public SCAC_CodesJsonModel(Zenlavo.Model.Common.SCAC_Codes scac_codes) : this()
		{
			// A null entity leaves the defaults from this() in place instead of throwing. Non-null
			// source values are copied as-is, so a null string on the entity stays null here.
			if (scac_codes != null)
			{
				SeqNum = scac_codes.SeqNum;
				SCAC = scac_codes.SCAC;
				Company_Name = scac_codes.Company_Name;
				City = scac_codes.City;
				State = scac_codes.State;
				MC_Number = scac_codes.MC_Number;
				Participation_Type = scac_codes.Participation_Type;
				InsertedBy = scac_codes.InsertedBy;
				InsertedDateTime = scac_codes.InsertedDateTime;
				LastChangedBy = scac_codes.LastChangedBy;
				LastChangedDateTime = scac_codes.LastChangedDateTime;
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
		//SCAC: nvarchar(32)
		[Newtonsoft.Json.JsonProperty] 
		public string SCAC 
		{ 
			get; 
			set;
		} 
		//Company_Name: nvarchar(128)
		[Newtonsoft.Json.JsonProperty] 
		public string Company_Name 
		{ 
			get; 
			set;
		} 
		//City: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string City 
		{ 
			get; 
			set;
		} 
		//State: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string State 
		{ 
			get; 
			set;
		} 
		//MC_Number: nvarchar(32)
		[Newtonsoft.Json.JsonProperty] 
		public string MC_Number 
		{ 
			get; 
			set;
		} 
		//Participation_Type: nvarchar(32)
		[Newtonsoft.Json.JsonProperty] 
		public string Participation_Type 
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
		public Zenlavo.Model.Common.SCAC_Codes GenerateModel()
        {
			
			// When Get returns null, a new entity is built and receives this SeqNum below. The
			// audit fields are overwritten too, so the JSON values replace whatever was loaded,
			// and nothing in this method saves the result.
			Zenlavo.Model.Common.SCAC_Codes model = Zenlavo.Model.Common.SCAC_Codes.Get(SeqNum);
			if (model == null)
			{  
				model = new Zenlavo.Model.Common.SCAC_Codes();
			}
			model.SeqNum  = SeqNum;
			model.SCAC  = SCAC;
			model.Company_Name  = Company_Name;
			model.City  = City;
			model.State  = State;
			model.MC_Number  = MC_Number;
			model.Participation_Type  = Participation_Type;
			model.InsertedBy  = InsertedBy;
			model.InsertedDateTime  = InsertedDateTime;
			model.LastChangedBy  = LastChangedBy;
			model.LastChangedDateTime  = LastChangedDateTime;
			return model;
		}
		public override string ToString()
		{
			return "SCAC_CodesJsonModel";
		}
		public override bool Equals(object obj)
		{
			// Two instances with the same SeqNum are equal even if every other field differs, e.g.
			// SeqNum 4 with City empty equals SeqNum 4 with City filled.
			return (obj != null
				&& obj is SCAC_CodesJsonModel
				&& ((SCAC_CodesJsonModel)obj).SeqNum == this.SeqNum
				);
		}
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		public static List<SCAC_CodesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SCAC_Codes> models)
		{
			var json_models = new List<SCAC_CodesJsonModel>();
			// A null list yields an empty list, never null. Null elements become default-filled
			// entries with SeqNum 0.
			if (models != null)
			{
				foreach (var model in models)
				{
					json_models.Add(new SCAC_CodesJsonModel(model));
				}
			}
			return json_models;
		}
    }
}
