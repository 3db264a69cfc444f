/*
 * Carries one Cut_Machine record across JSON in both directions with Json.NET. Going out, the
 * public constructor copies a model object field by field, and ToJsonModel does the same for a
 * whole list. Coming in, Json.NET builds the object through the private constructor and fills the
 * JsonProperty members. GenerateModel then writes those values onto the model record found by
 * SEQNUM, or onto a new one. SEQNUM is also the only identity that Equals and GetHashCode use.
 */
using Newtonsoft.Json;
using System; using System.Collections.Generic;
using Zenlavo.Model.Types;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;



namespace Zenlavo.JsonModel.Common 
{
	[JsonObject]
	public class Cut_MachineJsonModel
	{
		/// <summary>
		/// The JsonConstructor attribute lets Json.NET use this private constructor when
		/// deserializing. Any property missing from the incoming JSON keeps the value set here:
		/// strings become "" rather than null, numbers 0, flags false, and STORE and the dates
		/// null.
		/// </summary>
		[JsonConstructor]private Cut_MachineJsonModel()
		{
			SEQNUM = 0;
			COMPANYID = "";
			STORE = null;
			INV_NUM = "";
			WOLINE_NUM = 0;
			ITEMCODE = "";
			STYLE = "";
			COLOR = "";
			ROLL_NUM = "";
			CUTDYELOT = "";
			CUTUOM = "";
			CUTLENGTH = "";
			ACTUALLENGTHCUT = "";
			ROLLWIDTH = "";
			ROLLASSIGNEDTOCUT = "";
			ROLLASSIGNEDACCUT = "";
			CUSTOMERID = "";
			CUSTOMERNAME = "";
			CUSTOMERADDRESS = "";
			CUTSTATUS = false;
			EXPORT = "";
			CANCEL = "";
			MANUAL = "";
			CUTDATE = null;
			DELETEMSG = "";
			LOCATION = "";
			MANF = "";
			CURRENTROLLBALANCE = 0.00;
			POSTED = false;
			MATERIALTYPE = "";
			STORE_INV = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		 
		/// <summary>
		/// Runs the private constructor first, so a null cut_machine gives an object that holds
		/// only those starting values instead of throwing.
		/// </summary>
		public Cut_MachineJsonModel(Zenlavo.Model.Common.Cut_Machine cut_machine) : this()
		{
			if (cut_machine != null) {
				SEQNUM = cut_machine.SEQNUM;
				COMPANYID = cut_machine.COMPANYID;
				STORE = cut_machine.STORE;
				INV_NUM = cut_machine.INV_NUM;
				WOLINE_NUM = cut_machine.WOLINE_NUM;
				ITEMCODE = cut_machine.ITEMCODE;
				STYLE = cut_machine.STYLE;
				COLOR = cut_machine.COLOR;
				ROLL_NUM = cut_machine.ROLL_NUM;
				CUTDYELOT = cut_machine.CUTDYELOT;
				CUTUOM = cut_machine.CUTUOM;
				CUTLENGTH = cut_machine.CUTLENGTH;
				ACTUALLENGTHCUT = cut_machine.ACTUALLENGTHCUT;
				ROLLWIDTH = cut_machine.ROLLWIDTH;
				ROLLASSIGNEDTOCUT = cut_machine.ROLLASSIGNEDTOCUT;
				ROLLASSIGNEDACCUT = cut_machine.ROLLASSIGNEDACCUT;
				CUSTOMERID = cut_machine.CUSTOMERID;
				CUSTOMERNAME = cut_machine.CUSTOMERNAME;
				CUSTOMERADDRESS = cut_machine.CUSTOMERADDRESS;
				CUTSTATUS = cut_machine.CUTSTATUS;
				EXPORT = cut_machine.EXPORT;
				CANCEL = cut_machine.CANCEL;
				MANUAL = cut_machine.MANUAL;
				CUTDATE = cut_machine.CUTDATE;
				DELETEMSG = cut_machine.DELETEMSG;
				LOCATION = cut_machine.LOCATION;
				MANF = cut_machine.MANF;
				CURRENTROLLBALANCE = cut_machine.CURRENTROLLBALANCE;
				POSTED = cut_machine.POSTED;
				MATERIALTYPE = cut_machine.MATERIALTYPE;
				STORE_INV = cut_machine.STORE_INV;
				InsertedBy = cut_machine.InsertedBy;
				InsertedDateTime = cut_machine.InsertedDateTime;
				LastChangedBy = cut_machine.LastChangedBy;
				LastChangedDateTime = cut_machine.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SEQNUM
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string COMPANYID
		{
			get;
			set;
		}
		 
		/// <summary>
		/// This is the only nullable number in the class. It starts as null, not 0, so JSON without
		/// STORE passes null on to the model in GenerateModel.
		/// </summary>
		[JsonProperty]
		public int? STORE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string INV_NUM
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public short WOLINE_NUM
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ITEMCODE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string STYLE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string COLOR
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ROLL_NUM
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUTDYELOT
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUTUOM
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUTLENGTH
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ACTUALLENGTHCUT
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ROLLWIDTH
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ROLLASSIGNEDTOCUT
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ROLLASSIGNEDACCUT
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUSTOMERID
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUSTOMERNAME
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CUSTOMERADDRESS
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public bool CUTSTATUS
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string EXPORT
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CANCEL
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string MANUAL
		{
			get;
			set;
		}
		 
		/// <summary>
		/// Read and written through ZenlavoDateConverter, so the JSON form of this date follows
		/// that converter and not Json.NET's DateTime handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date CUTDATE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string DELETEMSG
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string LOCATION
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string MANF
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public double CURRENTROLLBALANCE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public bool POSTED
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string MATERIALTYPE
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int STORE_INV
		{
			get;
			set;
		}
		
		[JsonProperty]
		public string InsertedBy
		{
			get;
			set;
		}
		 
		/// <summary>
		/// These audit dates carry no converter attribute, unlike CUTDATE, so they use the
		/// serializer's own DateTime handling.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string LastChangedBy
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			set;
		}
		 
		/// <summary>
		/// Finds the target record through Get(SEQNUM), and when that returns null, builds a fresh
		/// Cut_Machine instead. It then returns the filled object without calling any save.
		/// </summary>
		public Zenlavo.Model.Common.Cut_Machine GenerateModel()
		{
			var cut_machine = Zenlavo.Model.Common.Cut_Machine.Get(SEQNUM);
			if(cut_machine == null)
			{
				cut_machine = new Zenlavo.Model.Common.Cut_Machine();
			}
				// Each property is overwritten, not just those present in the JSON, so a field
				// left out reaches the record as its default. Example: JSON holding only SEQNUM
				// 42, where record 42 exists, gives that record COMPANYID "", CUTSTATUS false and
				// CUTDATE null.
				cut_machine.SEQNUM = SEQNUM;
				cut_machine.COMPANYID = COMPANYID;
				cut_machine.STORE = STORE;
				cut_machine.INV_NUM = INV_NUM;
				cut_machine.WOLINE_NUM = WOLINE_NUM;
				cut_machine.ITEMCODE = ITEMCODE;
				cut_machine.STYLE = STYLE;
				cut_machine.COLOR = COLOR;
				cut_machine.ROLL_NUM = ROLL_NUM;
				cut_machine.CUTDYELOT = CUTDYELOT;
				cut_machine.CUTUOM = CUTUOM;
				cut_machine.CUTLENGTH = CUTLENGTH;
				cut_machine.ACTUALLENGTHCUT = ACTUALLENGTHCUT;
				cut_machine.ROLLWIDTH = ROLLWIDTH;
				cut_machine.ROLLASSIGNEDTOCUT = ROLLASSIGNEDTOCUT;
				cut_machine.ROLLASSIGNEDACCUT = ROLLASSIGNEDACCUT;
				cut_machine.CUSTOMERID = CUSTOMERID;
				cut_machine.CUSTOMERNAME = CUSTOMERNAME;
				cut_machine.CUSTOMERADDRESS = CUSTOMERADDRESS;
				cut_machine.CUTSTATUS = CUTSTATUS;
				cut_machine.EXPORT = EXPORT;
				cut_machine.CANCEL = CANCEL;
				cut_machine.MANUAL = MANUAL;
				cut_machine.CUTDATE = CUTDATE;
				cut_machine.DELETEMSG = DELETEMSG;
				cut_machine.LOCATION = LOCATION;
				cut_machine.MANF = MANF;
				cut_machine.CURRENTROLLBALANCE = CURRENTROLLBALANCE;
				cut_machine.POSTED = POSTED;
				cut_machine.MATERIALTYPE = MATERIALTYPE;
				cut_machine.STORE_INV = STORE_INV;
				cut_machine.InsertedBy = InsertedBy;
				cut_machine.InsertedDateTime = InsertedDateTime;
				cut_machine.LastChangedBy = LastChangedBy;
				cut_machine.LastChangedDateTime = LastChangedDateTime;
			return cut_machine;
		}
		
		/// <summary>
		/// Returns a fixed label, so any text built from this object shows the type name and none
		/// of the field values.
		/// </summary>
		public override string ToString()
		{
			return "Cut_MachineJsonModel";
		}
		
		/// <summary>
		/// Only SEQNUM is compared. Two objects built from null models both have SEQNUM 0, so they
		/// count as equal whatever their other fields hold.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null 
				&& obj is Cut_MachineJsonModel
				&& ((Cut_MachineJsonModel)obj).SEQNUM == SEQNUM);
		}
		
		/// <summary>
		/// Hashes the same single field that Equals compares, so equal objects get equal hash
		/// codes. SEQNUM should stay unchanged while the object sits in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}
		 
		/// <summary>
		/// Makes one JSON object per entry and keeps order and duplicates. A null list yields an
		/// empty list, and a null entry yields an object with only default values.
		/// </summary>
		public static List<Cut_MachineJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Cut_Machine> models)
		{
			List<Cut_MachineJsonModel> retVal = new List<Cut_MachineJsonModel>();
			if(models != null)
			{
				foreach(var m in models)
				{
					retVal.Add(new Cut_MachineJsonModel(m));
				}
			}
			return retVal;
		}
	}
} // Zenlavo.JsonModel.Common
