/*
 * Copies ReceiptExtra records field by field into a Json.NET class and back again. The public
 * constructor and ToJsonModel build instances from records. GenerateModel writes the values onto
 * the record Get returns for SeqNum, or onto a new one. SeqNum alone decides equality and hash
 * code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ReceiptExtraJsonModel
	{
		[JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public int ReceiptRefNum { get; set; }
		[JsonProperty] public string User { get; set; }
		[JsonProperty] public string ApprovalCode { get; set; }
		[JsonProperty] public string ChkNum { get; set; }
		[JsonProperty] public string EmptySpace { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Json.NET calls this when reading JSON, so each string the JSON omits, EmptySpace
		/// included, stays empty rather than null.
		/// </summary>
		[JsonConstructor]
		private ReceiptExtraJsonModel()
		{
			SeqNum = 0;
			ReceiptRefNum = 0;
			User = "";
			ApprovalCode = "";
			ChkNum = "";
			EmptySpace = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null record leaves the defaults from this() untouched.
		/// </summary>
		public ReceiptExtraJsonModel( Model.Common.ReceiptExtra receiptextra ) : this()
		{
			if( receiptextra != null )
			{
				this.SeqNum = receiptextra.SeqNum;
				this.ReceiptRefNum = receiptextra.ReceiptRefNum;
				this.User = receiptextra.User;
				this.ApprovalCode = receiptextra.ApprovalCode;
				this.ChkNum = receiptextra.ChkNum;
				this.EmptySpace = receiptextra.EmptySpace;
				this.InsertedBy = receiptextra.InsertedBy;
				this.InsertedDateTime = receiptextra.InsertedDateTime;
				this.LastChangedBy = receiptextra.LastChangedBy;
				this.LastChangedDateTime = receiptextra.LastChangedDateTime;
			}
		}

		public Model.Common.ReceiptExtra GenerateModel()
		{
			// A null from Get leads to a new record; every field below is then overwritten either
			// way, ReceiptRefNum included.
			Model.Common.ReceiptExtra receiptextra = Model.Common.ReceiptExtra.Get( SeqNum );
			if( receiptextra == null )
			{
				receiptextra = new Model.Common.ReceiptExtra();
			}

			receiptextra.SeqNum = this.SeqNum;
			receiptextra.ReceiptRefNum = this.ReceiptRefNum;
			receiptextra.User = this.User;
			receiptextra.ApprovalCode = this.ApprovalCode;
			receiptextra.ChkNum = this.ChkNum;
			receiptextra.EmptySpace = this.EmptySpace;
			receiptextra.InsertedBy = this.InsertedBy;
			receiptextra.InsertedDateTime = this.InsertedDateTime;
			receiptextra.LastChangedBy = this.LastChangedBy;
			receiptextra.LastChangedDateTime = this.LastChangedDateTime;
			return receiptextra;
		}

		public override string ToString()
		{
			// Gives the type name only, so logged instances cannot be told apart by their data.
			return "ReceiptExtraJsonModel";
		}

		public override bool Equals( object obj )
		{
			// Two instances with the same SeqNum compare equal whatever their other fields hold.
			return ( obj != null && obj is ReceiptExtraJsonModel && ( (ReceiptExtraJsonModel)obj ).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<ReceiptExtraJsonModel> ToJsonModel( List<Model.Common.ReceiptExtra> models )
		{
			// Returns an empty list for null input and a default instance for each null entry.
			List<ReceiptExtraJsonModel> ret = new List<ReceiptExtraJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new ReceiptExtraJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
