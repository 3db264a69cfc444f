/*
 * Mirrors a Zenlavo.Model.Common.EC_ActCodeMap record as a Newtonsoft.Json object. The public
 * constructor copies from a model, and deserialization fills properties after the private
 * constructor sets defaults. GenerateModel writes every field back onto the model found by SeqNum,
 * or onto a new one.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObject]
	public class EC_ActCodeMapJsonModel
	{
		#region Constructors

		[Newtonsoft.Json.JsonConstructor]
		private EC_ActCodeMapJsonModel()
		{
			SeqNum= 0;
			Description= "";
			// Unlike the other numeric fields, Mapping defaults to 1. JSON that omits Mapping
			// yields 1 while an absent Sub yields 0, and a null model passed to the public
			// constructor also leaves Mapping at 1.
			Mapping= 1;
			ActCode= "";
			Sub= 0;
			InsertedBy= "";
			InsertedDateTime= null;
			LastChangedBy= "";
			LastChangedDateTime= null;
		}

		public EC_ActCodeMapJsonModel(Zenlavo.Model.Common.EC_ActCodeMap ec_actcodemap) : this()
		{
			if(ec_actcodemap != null)
			{
				SeqNum= ec_actcodemap.SeqNum;
				Description= ec_actcodemap.Description;
				Mapping= ec_actcodemap.Mapping;
				ActCode= ec_actcodemap.ActCode;
				Sub= ec_actcodemap.Sub;
				InsertedBy= ec_actcodemap.InsertedBy;
				InsertedDateTime= ec_actcodemap.InsertedDateTime;
				LastChangedBy= ec_actcodemap.LastChangedBy;
				LastChangedDateTime= ec_actcodemap.LastChangedDateTime;
			}
		}



		#endregion Constructors

		#region Public JsonProperties

		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Description { get; set; }

		/// <summary>
		/// Mapping is a byte, so only values from 0 to 255 fit.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public byte Mapping { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ActCode { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public int Sub { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }



		#endregion Public JsonProperties

		#region Public Methods

		public Zenlavo.Model.Common.EC_ActCodeMap GenerateModel()
		{
			// SeqNum is the lookup key; when Get returns null a new model is made and receives
			// every field, SeqNum included. Fields missing from the JSON overwrite stored values
			// with the defaults above.
			Zenlavo.Model.Common.EC_ActCodeMap model = Zenlavo.Model.Common.EC_ActCodeMap.Get(SeqNum);
			
			if(model == null)
				model = new Zenlavo.Model.Common.EC_ActCodeMap();

			model.SeqNum= SeqNum;
			model.Description= Description;
			model.Mapping= Mapping;
			model.ActCode= ActCode;
			model.Sub= Sub;
			model.InsertedBy= InsertedBy;
			model.InsertedDateTime= InsertedDateTime;
			model.LastChangedBy= LastChangedBy;
			model.LastChangedDateTime= LastChangedDateTime;
			
			return model;
		}

		public override string ToString()
		{
			return "EC_ActCodeMapJsonModel";
		}

		public override bool Equals(System.Object obj)
		{
			// Equality, like the hash below, depends on SeqNum alone.
			return obj != null && obj is EC_ActCodeMapJsonModel && ((EC_ActCodeMapJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		} //GetHashCode

		#endregion Public Methods

		#region Public Static Methods

		public static List<EC_ActCodeMapJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_ActCodeMap> models)
		{
			List<EC_ActCodeMapJsonModel> jsonmodellist = new List<EC_ActCodeMapJsonModel>();
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.EC_ActCodeMap model in models)
					jsonmodellist.Add(new EC_ActCodeMapJsonModel(model));
			}
			return jsonmodellist;
		} //ToJsonModel

		#endregion Public Static Methods
	} //EC_ActCodeMapJsonModel
} //Zenlavo.JsonModel.Common
