/*
 * Mirrors a Zenlavo.Model.Common.EC_ActsPay record as a Newtonsoft.Json object. The private
 * constructor sets defaults that deserialization then overwrites with whatever properties the JSON
 * holds, and the public constructor copies from an existing model. GenerateModel copies the other
 * way, onto the model found by SeqNum or a new one. Its four Date fields use ZenlavoDateConverter,
 * while the audit timestamps stay plain nullable DateTime.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObject]
	public class EC_ActsPayJsonModel
	{
		#region Constructors

		[Newtonsoft.Json.JsonConstructor]
		private EC_ActsPayJsonModel()
		{
			// These are the defaults for properties missing from the JSON. Tagged and Source get
			// false, the rate and amount fields get 0, text gets an empty string, and every date,
			// Date_Paid included, gets null.
			SeqNum= 0;
			Tagged= false;
			Inv_Num= "";
			Inv_Date= null;
			Supplier= "";
			Due_Date= null;
			Disc_Rate= 0;
			Discountable= 0;
			Inv_Tot= 0;
			Non_Disc= 0;
			Date_Paid= null;
			Chk_Num= "";
			Status= "";
			Chk_Act= "";
			Trans_Date= null;
			Source= false;
			InsertedBy= "";
			InsertedDateTime= null;
			LastChangedBy= "";
			LastChangedDateTime= null;
		}

		/// <summary>
		/// With a null argument nothing is copied, so the result matches an empty deserialized
		/// object; this lets ToJsonModel accept null list elements.
		/// </summary>
		public EC_ActsPayJsonModel(Zenlavo.Model.Common.EC_ActsPay ec_actspay) : this()
		{
			if(ec_actspay != null)
			{
				SeqNum= ec_actspay.SeqNum;
				Tagged= ec_actspay.Tagged;
				Inv_Num= ec_actspay.Inv_Num;
				Inv_Date= ec_actspay.Inv_Date;
				Supplier= ec_actspay.Supplier;
				Due_Date= ec_actspay.Due_Date;
				Disc_Rate= ec_actspay.Disc_Rate;
				Discountable= ec_actspay.Discountable;
				Inv_Tot= ec_actspay.Inv_Tot;
				Non_Disc= ec_actspay.Non_Disc;
				Date_Paid= ec_actspay.Date_Paid;
				Chk_Num= ec_actspay.Chk_Num;
				Status= ec_actspay.Status;
				Chk_Act= ec_actspay.Chk_Act;
				Trans_Date= ec_actspay.Trans_Date;
				Source= ec_actspay.Source;
				InsertedBy= ec_actspay.InsertedBy;
				InsertedDateTime= ec_actspay.InsertedDateTime;
				LastChangedBy= ec_actspay.LastChangedBy;
				LastChangedDateTime= ec_actspay.LastChangedDateTime;
			}
		}



		#endregion Constructors

		#region Public JsonProperties

		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public bool Tagged { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Inv_Num { get; set; }

		/// <summary>
		/// The invoice dates use the Date type rather than DateTime, so each one carries
		/// ZenlavoDateConverter. Dropping the attribute leaves Newtonsoft.Json to handle the type
		/// itself.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Inv_Date { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Supplier { get; set; }

		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Due_Date { get; set; }

		/// <summary>
		/// The rate and the three amounts are doubles passed through unchanged by both constructors
		/// and GenerateModel; nothing here derives one from another.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Disc_Rate { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public double Discountable { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public double Inv_Tot { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public double Non_Disc { get; set; }

		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date_Paid { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Chk_Num { get; set; }

		/// <summary>
		/// Status here is a string, unlike the int Status on EC_ASNHeaderJsonModel.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Status { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Chk_Act { get; set; }

		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Trans_Date { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public bool Source { get; set; }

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

		public Zenlavo.Model.Common.EC_ActsPay GenerateModel()
		{
			// SeqNum selects which stored model is updated; an object whose JSON lacked SeqNum is
			// looked up with 0.
			Zenlavo.Model.Common.EC_ActsPay model = Zenlavo.Model.Common.EC_ActsPay.Get(SeqNum);
			
			if(model == null)
				model = new Zenlavo.Model.Common.EC_ActsPay();

			// All twenty fields are assigned, so the returned model reflects this object exactly,
			// defaults included.
			model.SeqNum= SeqNum;
			model.Tagged= Tagged;
			model.Inv_Num= Inv_Num;
			model.Inv_Date= Inv_Date;
			model.Supplier= Supplier;
			model.Due_Date= Due_Date;
			model.Disc_Rate= Disc_Rate;
			model.Discountable= Discountable;
			model.Inv_Tot= Inv_Tot;
			model.Non_Disc= Non_Disc;
			model.Date_Paid= Date_Paid;
			model.Chk_Num= Chk_Num;
			model.Status= Status;
			model.Chk_Act= Chk_Act;
			model.Trans_Date= Trans_Date;
			model.Source= Source;
			model.InsertedBy= InsertedBy;
			model.InsertedDateTime= InsertedDateTime;
			model.LastChangedBy= LastChangedBy;
			model.LastChangedDateTime= LastChangedDateTime;
			
			return model;
		}

		public override string ToString()
		{
			return "EC_ActsPayJsonModel";
		}

		/// <summary>
		/// Matches on SeqNum only, so two objects with different Inv_Num but the same SeqNum are
		/// equal and collapse to one entry in a HashSet.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			return obj != null && obj is EC_ActsPayJsonModel && ((EC_ActsPayJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		} //GetHashCode

		#endregion Public Methods

		#region Public Static Methods

		/// <summary>
		/// Returns a new list, empty when models is null, holding one converted object per element
		/// in the same order.
		/// </summary>
		public static List<EC_ActsPayJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_ActsPay> models)
		{
			List<EC_ActsPayJsonModel> jsonmodellist = new List<EC_ActsPayJsonModel>();
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.EC_ActsPay model in models)
					jsonmodellist.Add(new EC_ActsPayJsonModel(model));
			}
			return jsonmodellist;
		} //ToJsonModel

		#endregion Public Static Methods
	} //EC_ActsPayJsonModel
} //Zenlavo.JsonModel.Common
