/*
 * Converts a DDHist record to and from JSON with Json.NET. The record holds personal and account
 * fields, an Amount and three dates. The public constructor and ToJsonModel copy model objects
 * outward. Incoming JSON is built through the private constructor, and GenerateModel then applies
 * it to the record that Get(SeqNum) returns, or to a new DDHist when that is null. SeqNum is the
 * only field used for equality and hashing.
 */
using Newtonsoft.Json;
using System; using System.Collections.Generic;
using Zenlavo.Model.Types;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;



namespace Zenlavo.JsonModel.Common 
{
	[JsonObject]
	public class DDHistJsonModel
	{
		/// <summary>
		/// Json.NET uses this constructor, so any property missing from the JSON keeps these
		/// values: "" for text, 0 for SeqNum, PerSeqNum and BankTr, 0.00 for Amount, and null for
		/// the three converter dates and the audit dates.
		/// </summary>
		[JsonConstructor]private DDHistJsonModel()
		{
			SeqNum = 0;
			SSNumber = "";
			PerSeqNum = 0;
			LastName = "";
			FirstName = "";
			ActNum = "";
			Amount = 0.00;
			DateAvail = null;
			PDate = null;
			Mode = "";
			Type = "";
			BankTr = 0;
			DummyPlaceHold = "";
			Status = "";
			XMitDate = null;
			CustName = "";
			Inv_Num = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		 
		/// <summary>
		/// A null ddhist leaves the object at the defaults above rather than throwing.
		/// </summary>
		public DDHistJsonModel(Zenlavo.Model.Common.DDHist ddhist) : this()
		{
			if (ddhist != null) {
				SeqNum = ddhist.SeqNum;
				SSNumber = ddhist.SSNumber;
				PerSeqNum = ddhist.PerSeqNum;
				LastName = ddhist.LastName;
				FirstName = ddhist.FirstName;
				ActNum = ddhist.ActNum;
				Amount = ddhist.Amount;
				DateAvail = ddhist.DateAvail;
				PDate = ddhist.PDate;
				Mode = ddhist.Mode;
				Type = ddhist.Type;
				BankTr = ddhist.BankTr;
				DummyPlaceHold = ddhist.DummyPlaceHold;
				Status = ddhist.Status;
				XMitDate = ddhist.XMitDate;
				CustName = ddhist.CustName;
				Inv_Num = ddhist.Inv_Num;
				InsertedBy = ddhist.InsertedBy;
				InsertedDateTime = ddhist.InsertedDateTime;
				LastChangedBy = ddhist.LastChangedBy;
				LastChangedDateTime = ddhist.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string SSNumber
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int PerSeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string LastName
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string FirstName
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ActNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public double Amount
		{
			get;
			set;
		}
		 
		/// <summary>
		/// DateAvail, PDate and XMitDate all go through ZenlavoDateConverter, so their JSON form
		/// is whatever that converter writes.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateAvail
		{
			get;
			set;
		}
		 
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date PDate
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string Mode
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string Type
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int BankTr
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string DummyPlaceHold
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string Status
		{
			get;
			set;
		}
		 
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date XMitDate
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string CustName
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string Inv_Num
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
		/// Unlike the three dates above, these audit dates have no converter attribute.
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
		/// Copies all 21 properties onto the target, so fields absent from the JSON reach the
		/// record as defaults. Example: JSON with SeqNum 7 and Amount 12.5 alone sets Amount to
		/// 12.5 on record 7, and also sets LastName to "" and PDate to null.
		/// </summary>
		public Zenlavo.Model.Common.DDHist GenerateModel()
		{
			var ddhist = Zenlavo.Model.Common.DDHist.Get(SeqNum);
			if(ddhist == null)
			{
				ddhist = new Zenlavo.Model.Common.DDHist();
			}
				ddhist.SeqNum = SeqNum;
				ddhist.SSNumber = SSNumber;
				ddhist.PerSeqNum = PerSeqNum;
				ddhist.LastName = LastName;
				ddhist.FirstName = FirstName;
				ddhist.ActNum = ActNum;
				ddhist.Amount = Amount;
				ddhist.DateAvail = DateAvail;
				ddhist.PDate = PDate;
				ddhist.Mode = Mode;
				ddhist.Type = Type;
				ddhist.BankTr = BankTr;
				ddhist.DummyPlaceHold = DummyPlaceHold;
				ddhist.Status = Status;
				ddhist.XMitDate = XMitDate;
				ddhist.CustName = CustName;
				ddhist.Inv_Num = Inv_Num;
				ddhist.InsertedBy = InsertedBy;
				ddhist.InsertedDateTime = InsertedDateTime;
				ddhist.LastChangedBy = LastChangedBy;
				ddhist.LastChangedDateTime = LastChangedDateTime;
			return ddhist;
		}
		
		public override string ToString()
		{
			return "DDHistJsonModel";
		}
		
		/// <summary>
		/// Compares only SeqNum. Two objects with the same SeqNum but different Amount or names
		/// count as equal.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null 
				&& obj is DDHistJsonModel
				&& ((DDHistJsonModel)obj).SeqNum == SeqNum);
		}
		
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		 
		/// <summary>
		/// Returns one object per entry, in the same order. A null list gives an empty list, and a
		/// null entry gives an all-default object.
		/// </summary>
		public static List<DDHistJsonModel> ToJsonModel(List<Zenlavo.Model.Common.DDHist> models)
		{
			List<DDHistJsonModel> retVal = new List<DDHistJsonModel>();
			if(models != null)
			{
				foreach(var m in models)
				{
					retVal.Add(new DDHistJsonModel(m));
				}
			}
			return retVal;
		}
	}
} // Zenlavo.JsonModel.Common
