/*
 * Carries Receipt records between the model and JSON, copying every field by name with no
 * calculation, so amounts such as Tot_Amt and Balance travel exactly as stored. The key here is
 * SystemRefNum: GenerateModel looks the record up by it, and Equals and GetHashCode compare it,
 * while SeqNum is a nullable field copied as is. The three Date properties go through
 * ZenlavoDateConverter. The public constructor and ToJsonModel build instances from records, and
 * GenerateModel writes them back.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ReceiptJsonModel
	{
		/// <summary>
		/// Identity of the receipt, used for the Get lookup in GenerateModel and for Equals and
		/// GetHashCode.
		/// </summary>
		[JsonProperty] public int SystemRefNum { get; set; }
		/// <summary>
		/// Nullable and null by default; a null stays null through both directions of the copy.
		/// </summary>
		[JsonProperty] public int? SeqNum { get; set; }
		[JsonProperty] public int Recp_Num { get; set; }
		/// <summary>
		/// Date is a model type, so it is read and written through ZenlavoDateConverter; the
		/// private constructor starts all three dates at null.
		/// </summary>
		[JsonProperty][JsonConverter( typeof( ZenlavoDateConverter ) )] public Date Inv_Date { get; set; }
		[JsonProperty][JsonConverter( typeof( ZenlavoDateConverter ) )] public Date Del_Date { get; set; }
		[JsonProperty][JsonConverter( typeof( ZenlavoDateConverter ) )] public Date Pay_Date { get; set; }
		[JsonProperty] public string Inv_Num { get; set; }
		[JsonProperty] public string Cust_Name { get; set; }
		/// <summary>
		/// Each amount is copied on its own and none is derived from the others here, so Tot_Amt is
		/// whatever the source held, not a sum of Check_Amt, Cash_Amt and Card_Amt.
		/// </summary>
		[JsonProperty] public double Check_Amt { get; set; }
		[JsonProperty] public double Cash_Amt { get; set; }
		[JsonProperty] public double Card_Amt { get; set; }
		[JsonProperty] public double Tot_Amt { get; set; }
		[JsonProperty] public double Beg_Bal { get; set; }
		[JsonProperty] public double Disc_Amt { get; set; }
		[JsonProperty] public double Balance { get; set; }
		[JsonProperty] public double FN_Charge { get; set; }
		[JsonProperty] public string Recp_Type { get; set; }
		[JsonProperty] public string Ref_No { get; set; }
		[JsonProperty] public string Disc_Act { get; set; }
		[JsonProperty] public string Comments { get; set; }
		[JsonProperty] public string Chk_Act { get; set; }
		[JsonProperty] public int Store_Loc { get; set; }
		[JsonProperty] public string Token { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty] public int Disc_Sub { get; set; }
		[JsonProperty] public string RetRef { get; set; }
		[JsonProperty] public string BillingZip { get; set; }
		[JsonProperty] public string Expiry { get; set; }
		[JsonProperty] public double CreditCardFee { get; set; }


		/// <summary>
		/// Json.NET builds instances through here, so properties absent from the JSON keep these
		/// values: null for SeqNum and the dates, empty strings, zero amounts.
		/// </summary>
		[JsonConstructor]
		private ReceiptJsonModel()
		{
			SystemRefNum = 0;
			SeqNum = null;
			Recp_Num = 0;
			Inv_Date = null;
			Del_Date = null;
			Pay_Date = null;
			Inv_Num = "";
			Cust_Name = "";
			Check_Amt = 0;
			Cash_Amt = 0;
			Card_Amt = 0;
			Tot_Amt = 0;
			Beg_Bal = 0;
			Disc_Amt = 0;
			Balance = 0;
			FN_Charge = 0;
			Recp_Type = "";
			Ref_No = "";
			Disc_Act = "";
			Comments = "";
			Chk_Act = "";
			Store_Loc = 0;
			Token = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;

			Disc_Sub = 0;
			RetRef = "";
			BillingZip = "";
			Expiry = "";
			CreditCardFee = 0.0;
		}

		/// <summary>
		/// Chains to this(), so a null receipt gives a default instance with SystemRefNum 0.
		/// </summary>
		public ReceiptJsonModel( Model.Common.Receipt receipt ) : this()
		{
			if( receipt != null )
			{
				this.SystemRefNum = receipt.SystemRefNum;
				this.SeqNum = receipt.SeqNum;
				this.Recp_Num = receipt.Recp_Num;
				this.Inv_Date = receipt.Inv_Date;
				this.Del_Date = receipt.Del_Date;
				this.Pay_Date = receipt.Pay_Date;
				this.Inv_Num = receipt.Inv_Num;
				this.Cust_Name = receipt.Cust_Name;
				this.Check_Amt = receipt.Check_Amt;
				this.Cash_Amt = receipt.Cash_Amt;
				this.Card_Amt = receipt.Card_Amt;
				this.Tot_Amt = receipt.Tot_Amt;
				this.Beg_Bal = receipt.Beg_Bal;
				this.Disc_Amt = receipt.Disc_Amt;
				this.Balance = receipt.Balance;
				this.FN_Charge = receipt.FN_Charge;
				this.Recp_Type = receipt.Recp_Type;
				this.Ref_No = receipt.Ref_No;
				this.Disc_Act = receipt.Disc_Act;
				this.Comments = receipt.Comments;
				this.Chk_Act = receipt.Chk_Act;
				this.Store_Loc = receipt.Store_Loc;
				this.Token = receipt.Token;
				this.InsertedBy = receipt.InsertedBy;
				this.InsertedDateTime = receipt.InsertedDateTime;
				this.LastChangedBy = receipt.LastChangedBy;
				this.LastChangedDateTime = receipt.LastChangedDateTime;

				this.Disc_Sub = receipt.Disc_Sub;
				this.RetRef = receipt.RetRef;
				this.BillingZip = receipt.BillingZip;
				this.Expiry = receipt.Expiry;
				this.CreditCardFee = receipt.CreditCardFee;
			}
		}

		public Model.Common.Receipt GenerateModel()
		{
			// Looked up by SystemRefNum, not SeqNum; a null from Get means a new Receipt is filled
			// instead.
			Model.Common.Receipt receipt = Model.Common.Receipt.Get( SystemRefNum );
			if( receipt == null )
			{
				receipt = new Model.Common.Receipt();
			}

			receipt.SystemRefNum = this.SystemRefNum;
			// Copies null as well, so a JSON SeqNum left out clears whatever SeqNum the stored
			// record had.
			receipt.SeqNum = this.SeqNum;
			receipt.Recp_Num = this.Recp_Num;
			receipt.Inv_Date = this.Inv_Date;
			receipt.Del_Date = this.Del_Date;
			receipt.Pay_Date = this.Pay_Date;
			receipt.Inv_Num = this.Inv_Num;
			receipt.Cust_Name = this.Cust_Name;
			receipt.Check_Amt = this.Check_Amt;
			receipt.Cash_Amt = this.Cash_Amt;
			receipt.Card_Amt = this.Card_Amt;
			receipt.Tot_Amt = this.Tot_Amt;
			receipt.Beg_Bal = this.Beg_Bal;
			receipt.Disc_Amt = this.Disc_Amt;
			receipt.Balance = this.Balance;
			receipt.FN_Charge = this.FN_Charge;
			receipt.Recp_Type = this.Recp_Type;
			receipt.Ref_No = this.Ref_No;
			receipt.Disc_Act = this.Disc_Act;
			receipt.Comments = this.Comments;
			receipt.Chk_Act = this.Chk_Act;
			receipt.Store_Loc = this.Store_Loc;
			receipt.Token = this.Token;
			receipt.InsertedBy = this.InsertedBy;
			receipt.InsertedDateTime = this.InsertedDateTime;
			receipt.LastChangedBy = this.LastChangedBy;
			receipt.LastChangedDateTime = this.LastChangedDateTime;

			receipt.Disc_Sub = this.Disc_Sub;
			receipt.RetRef = this.RetRef;
			receipt.BillingZip = this.BillingZip;
			receipt.Expiry = this.Expiry;
			receipt.CreditCardFee = this.CreditCardFee;
			return receipt;
		}

		public override string ToString()
		{
			// Returns a fixed name, not SystemRefNum or any other data.
			return "ReceiptJsonModel";
		}

		public override bool Equals( object obj )
		{
			// Equal SystemRefNum values make two instances equal; SeqNum and the amounts are
			// ignored.
			return ( obj != null && obj is ReceiptJsonModel && ( (ReceiptJsonModel)obj ).SystemRefNum == this.SystemRefNum );
		}

		public override int GetHashCode()
		{
			return this.SystemRefNum.GetHashCode();
		}

		public static List<ReceiptJsonModel> ToJsonModel( List<Model.Common.Receipt> models )
		{
			// Null input gives an empty list; each null entry gives a default instance.
			List<ReceiptJsonModel> ret = new List<ReceiptJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new ReceiptJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
