/*
 * Mirrors a Zenlavo.Model.Common.EC_ASNHeader record as a flat Newtonsoft.Json object, copying
 * fields one to one in both directions. Data comes in two ways: the public constructor copies from
 * a loaded model, and deserialization runs the private constructor and then sets each property
 * found in the JSON. GenerateModel goes the other way, looking up an existing model by SeqNum and
 * overwriting all of its fields. Equals and GetHashCode rest on SeqNum alone, and ToJsonModel
 * converts whole lists.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObject]
	public class EC_ASNHeaderJsonModel
	{
		#region Constructors

		/// <summary>
		/// Newtonsoft.Json calls this constructor before filling properties, so any property
		/// missing from the incoming JSON keeps the default set here. Text gets an empty string,
		/// numbers get 0, and the Date, Time and DateTime? fields get null.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private EC_ASNHeaderJsonModel()
		{
			SeqNum= 0;
			BOL_Num= "";
			BOL_Date= null;
			BOL_Time= null;
			HL_IDnum= "";
			LadingQty= 0;
			Weight= 0;
			WeightUOM= "";
			SCAC= "";
			Carrier= "";
			Carrier_SH= "";
			AccountNum= "";
			DeptNum= "";
			DateShipped= null;
			ShipMethPay= "";
			FOBPoint= "";
			ShipToName= "";
			ShipToStoreNum= "";
			ShipToAdd1= "";
			ShipToAdd2= "";
			ShipToCity= "";
			ShipToState= "";
			ShipToZip= "";
			BillToName= "";
			BillToStoreNum= "";
			BillToAdd1= "";
			BillToAdd2= "";
			BillToCity= "";
			BillToState= "";
			BillToZip= "";
			SenderID= "";
			FileName= "";
			Status= 0;
			ShipIDNum= "";
			FedexUPS= "";
			InsertedBy= "";
			InsertedDateTime= null;
			LastChangedBy= "";
			LastChangedDateTime= null;
		}

		/// <summary>
		/// Chains to the private constructor first, so with a null argument the if is skipped and
		/// the defaults stay; a null element passed through ToJsonModel therefore becomes a default
		/// object rather than an exception.
		/// </summary>
		public EC_ASNHeaderJsonModel(Zenlavo.Model.Common.EC_ASNHeader ec_asnheader) : this()
		{
			if(ec_asnheader != null)
			{
				SeqNum= ec_asnheader.SeqNum;
				BOL_Num= ec_asnheader.BOL_Num;
				BOL_Date= ec_asnheader.BOL_Date;
				BOL_Time= ec_asnheader.BOL_Time;
				HL_IDnum= ec_asnheader.HL_IDnum;
				LadingQty= ec_asnheader.LadingQty;
				Weight= ec_asnheader.Weight;
				WeightUOM= ec_asnheader.WeightUOM;
				SCAC= ec_asnheader.SCAC;
				Carrier= ec_asnheader.Carrier;
				Carrier_SH= ec_asnheader.Carrier_SH;
				AccountNum= ec_asnheader.AccountNum;
				DeptNum= ec_asnheader.DeptNum;
				DateShipped= ec_asnheader.DateShipped;
				ShipMethPay= ec_asnheader.ShipMethPay;
				FOBPoint= ec_asnheader.FOBPoint;
				ShipToName= ec_asnheader.ShipToName;
				ShipToStoreNum= ec_asnheader.ShipToStoreNum;
				ShipToAdd1= ec_asnheader.ShipToAdd1;
				ShipToAdd2= ec_asnheader.ShipToAdd2;
				ShipToCity= ec_asnheader.ShipToCity;
				ShipToState= ec_asnheader.ShipToState;
				ShipToZip= ec_asnheader.ShipToZip;
				BillToName= ec_asnheader.BillToName;
				BillToStoreNum= ec_asnheader.BillToStoreNum;
				BillToAdd1= ec_asnheader.BillToAdd1;
				BillToAdd2= ec_asnheader.BillToAdd2;
				BillToCity= ec_asnheader.BillToCity;
				BillToState= ec_asnheader.BillToState;
				BillToZip= ec_asnheader.BillToZip;
				SenderID= ec_asnheader.SenderID;
				FileName= ec_asnheader.FileName;
				Status= ec_asnheader.Status;
				ShipIDNum= ec_asnheader.ShipIDNum;
				FedexUPS= ec_asnheader.FedexUPS;
				InsertedBy= ec_asnheader.InsertedBy;
				InsertedDateTime= ec_asnheader.InsertedDateTime;
				LastChangedBy= ec_asnheader.LastChangedBy;
				LastChangedDateTime= ec_asnheader.LastChangedDateTime;
			}
		}



		#endregion Constructors

		#region Public JsonProperties

		/// <summary>
		/// SeqNum is the key GenerateModel looks up and the only value Equals and GetHashCode use;
		/// JSON without it deserializes with SeqNum 0.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BOL_Num { get; set; }

		/// <summary>
		/// Date is a Zenlavo type rather than DateTime, so its JSON form comes from
		/// ZenlavoDateConverter; DateShipped uses the same converter and BOL_Time uses
		/// ZenlavoTimeConverter.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date BOL_Date { get; set; }

		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time BOL_Time { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string HL_IDnum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public int LadingQty { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public double Weight { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string WeightUOM { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string SCAC { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Carrier { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string Carrier_SH { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string AccountNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string DeptNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateShipped { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipMethPay { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string FOBPoint { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToName { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToStoreNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToAdd1 { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToAdd2 { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToCity { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToState { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipToZip { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToName { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToStoreNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToAdd1 { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToAdd2 { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToCity { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToState { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string BillToZip { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string SenderID { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string FileName { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public int Status { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string ShipIDNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string FedexUPS { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// The audit timestamps have no custom converter, so Newtonsoft.Json's own date handling
		/// reads and writes them, and a JSON null stays null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }



		#endregion Public JsonProperties

		#region Public Methods

		/// <summary>
		/// Reuses the model EC_ASNHeader.Get returns for SeqNum, or a new one when Get returns
		/// null, then assigns every property onto it.
		/// </summary>
		public Zenlavo.Model.Common.EC_ASNHeader GenerateModel()
		{
			Zenlavo.Model.Common.EC_ASNHeader model = Zenlavo.Model.Common.EC_ASNHeader.Get(SeqNum);
			
			if(model == null)
				model = new Zenlavo.Model.Common.EC_ASNHeader();

			// All fields are overwritten, audit fields included, so a property left out of the
			// JSON replaces the fetched value with its default; an absent InsertedBy, for example,
			// becomes an empty string. A newly created model also receives its SeqNum here.
			model.SeqNum= SeqNum;
			model.BOL_Num= BOL_Num;
			model.BOL_Date= BOL_Date;
			model.BOL_Time= BOL_Time;
			model.HL_IDnum= HL_IDnum;
			model.LadingQty= LadingQty;
			model.Weight= Weight;
			model.WeightUOM= WeightUOM;
			model.SCAC= SCAC;
			model.Carrier= Carrier;
			model.Carrier_SH= Carrier_SH;
			model.AccountNum= AccountNum;
			model.DeptNum= DeptNum;
			model.DateShipped= DateShipped;
			model.ShipMethPay= ShipMethPay;
			model.FOBPoint= FOBPoint;
			model.ShipToName= ShipToName;
			model.ShipToStoreNum= ShipToStoreNum;
			model.ShipToAdd1= ShipToAdd1;
			model.ShipToAdd2= ShipToAdd2;
			model.ShipToCity= ShipToCity;
			model.ShipToState= ShipToState;
			model.ShipToZip= ShipToZip;
			model.BillToName= BillToName;
			model.BillToStoreNum= BillToStoreNum;
			model.BillToAdd1= BillToAdd1;
			model.BillToAdd2= BillToAdd2;
			model.BillToCity= BillToCity;
			model.BillToState= BillToState;
			model.BillToZip= BillToZip;
			model.SenderID= SenderID;
			model.FileName= FileName;
			model.Status= Status;
			model.ShipIDNum= ShipIDNum;
			model.FedexUPS= FedexUPS;
			model.InsertedBy= InsertedBy;
			model.InsertedDateTime= InsertedDateTime;
			model.LastChangedBy= LastChangedBy;
			model.LastChangedDateTime= LastChangedDateTime;
			
			return model;
		}

		/// <summary>
		/// Returns the type name only, so log output does not tell instances apart.
		/// </summary>
		public override string ToString()
		{
			return "EC_ASNHeaderJsonModel";
		}

		/// <summary>
		/// Equal whenever SeqNum matches, whatever the other fields hold; two objects deserialized
		/// without SeqNum both hold 0 and compare equal.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			return obj != null && obj is EC_ASNHeaderJsonModel && ((EC_ASNHeaderJsonModel)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// Hashes SeqNum only, consistent with Equals, so instances sharing a SeqNum collapse to
		/// one entry in a dictionary or set.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		} //GetHashCode

		#endregion Public Methods

		#region Public Static Methods

		/// <summary>
		/// Keeps the input order; a null list yields an empty list rather than null.
		/// </summary>
		public static List<EC_ASNHeaderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_ASNHeader> models)
		{
			List<EC_ASNHeaderJsonModel> jsonmodellist = new List<EC_ASNHeaderJsonModel>();
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.EC_ASNHeader model in models)
					jsonmodellist.Add(new EC_ASNHeaderJsonModel(model));
			}
			return jsonmodellist;
		} //ToJsonModel

		#endregion Public Static Methods
	} //EC_ASNHeaderJsonModel
} //Zenlavo.JsonModel.Common
