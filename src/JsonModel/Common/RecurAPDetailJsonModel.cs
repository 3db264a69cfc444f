/*
 * Maps RecurAPDetail records to a Json.NET class and back, one property per field with matching
 * names. Records come in through the public constructor, or as a list through ToJsonModel.
 * GenerateModel writes the values onto the record Get returns for SeqNum, or onto a new one.
 * SeqNum alone drives Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RecurAPDetailJsonModel
	{
		[JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public int APSeqNum { get; set; }
		[JsonProperty] public string Act { get; set; }
		[JsonProperty] public int Sub { get; set; }
		[JsonProperty] public double Amt { get; set; }
		[JsonProperty] public int Store_Loc { get; set; }
		[JsonProperty] public string APDetailComment { get; set; }
		[JsonProperty] public int GSTCodeSeqNum { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }
		/// <summary>
		/// Nullable, unlike Amt: null, the default, is kept distinct from zero and passes through
		/// both copies unchanged.
		/// </summary>
		[JsonProperty] public double? GSTAmt { get; set; }

		/// <summary>
		/// Defaults for Json.NET deserialising: missing numbers become 0, missing strings empty,
		/// and GSTAmt and the dates null.
		/// </summary>
		[JsonConstructor]
		private RecurAPDetailJsonModel()
		{
			SeqNum = 0;
			APSeqNum = 0;
			Act = "";
			Sub = 0;
			Amt = 0.0;
			Store_Loc = 0;
			APDetailComment = "";
			GSTCodeSeqNum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			GSTAmt = null;
		}

		/// <summary>
		/// A null record keeps the defaults set by this().
		/// </summary>
		public RecurAPDetailJsonModel( Model.Common.RecurAPDetail recurapdetail ) : this()
		{
			if( recurapdetail != null )
			{
				this.SeqNum = recurapdetail.SeqNum;
				this.APSeqNum = recurapdetail.APSeqNum;
				this.Act = recurapdetail.Act;
				this.Sub = recurapdetail.Sub;
				this.Amt = recurapdetail.Amt;
				this.Store_Loc = recurapdetail.Store_Loc;
				this.APDetailComment = recurapdetail.APDetailComment;
				this.GSTCodeSeqNum = recurapdetail.GSTCodeSeqNum;
				this.InsertedBy = recurapdetail.InsertedBy;
				this.InsertedDateTime = recurapdetail.InsertedDateTime;
				this.LastChangedBy = recurapdetail.LastChangedBy;
				this.LastChangedDateTime = recurapdetail.LastChangedDateTime;
				this.GSTAmt = recurapdetail.GSTAmt;
			}
		}

		public Model.Common.RecurAPDetail GenerateModel()
		{
			// Get is consulted first and a new record is created on null. In both cases all
			// thirteen fields are overwritten, so a JSON GSTAmt left out clears the stored one.
			Model.Common.RecurAPDetail recurapdetail = Model.Common.RecurAPDetail.Get( SeqNum );
			if( recurapdetail == null )
			{
				recurapdetail = new Model.Common.RecurAPDetail();
			}

			recurapdetail.SeqNum = this.SeqNum;
			recurapdetail.APSeqNum = this.APSeqNum;
			recurapdetail.Act = this.Act;
			recurapdetail.Sub = this.Sub;
			recurapdetail.Amt = this.Amt;
			recurapdetail.Store_Loc = this.Store_Loc;
			recurapdetail.APDetailComment = this.APDetailComment;
			recurapdetail.GSTCodeSeqNum = this.GSTCodeSeqNum;
			recurapdetail.InsertedBy = this.InsertedBy;
			recurapdetail.InsertedDateTime = this.InsertedDateTime;
			recurapdetail.LastChangedBy = this.LastChangedBy;
			recurapdetail.LastChangedDateTime = this.LastChangedDateTime;
			recurapdetail.GSTAmt = this.GSTAmt;
			return recurapdetail;
		}

		public override string ToString()
		{
			// Returns a fixed label, never field values.
			return "RecurAPDetailJsonModel";
		}

		public override bool Equals( object obj )
		{
			// Instances with the same SeqNum are equal regardless of Amt, Act or other fields.
			return ( obj != null && obj is RecurAPDetailJsonModel && ( (RecurAPDetailJsonModel)obj ).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<RecurAPDetailJsonModel> ToJsonModel( List<Model.Common.RecurAPDetail> models )
		{
			// Null input yields an empty list; a null element yields a default instance.
			List<RecurAPDetailJsonModel> ret = new List<RecurAPDetailJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new RecurAPDetailJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
