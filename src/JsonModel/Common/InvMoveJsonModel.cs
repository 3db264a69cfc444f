/*
 * Carries one InvMove record across the JSON boundary as a flat set of properties that Json.NET
 * serializes. The public constructor copies a domain InvMove into this shape, and ToJsonModel does
 * the same for a whole list. GenerateModel goes the other way: it asks InvMove.Get for the record
 * whose key equals FileSeqNum and overwrites every field on it. FileSeqNum is the only value
 * Equals and GetHashCode use. A field added here must be copied in both the constructor and
 * GenerateModel, or it is lost on a round trip.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class InvMoveJsonModel
	{
		/// <summary>
		/// Json.NET calls this private constructor when deserializing and then assigns only the
		/// properties present in the JSON. A missing string property therefore stays "" and a
		/// missing date stays null, except Units, which starts as null rather than "". The public
		/// constructor chains here first so it starts from the same defaults.
		/// </summary>
		[JsonConstructor]
		private InvMoveJsonModel()
		{
			Trans_Num = 0;
            Prod_Code = "";
            ItemNum = "";
            SeqNum = 0;
            Width = 0;
            Length = 0;
            Quantity = 0;
            Move_Date = 0;
            Receive_Date = 0;
            From_Loc = "";
            To_Loc = "";
            Style_Name = "";
            Color_Desc = "";
            Units = null;
            Status = false;
            Note = "";
            Rcvd_By = "";
            Extra = "";
            FileSeqNum = 0;
            From_Store = 0;
            To_Store = 0;
            BCOE = false;
            EstDelDate = null;
            TruckSeqNum = 0;
            CustLineSeqNum = 0;
            Tagged = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
		
		public InvMoveJsonModel(InvMove invmove) : this()
		{
			// A null source is accepted and yields an object holding only the defaults, including
			// FileSeqNum 0.
			if (invmove != null)
			{
				this.Trans_Num = invmove.Trans_Num;
				this.Prod_Code = invmove.Prod_Code;
				this.ItemNum = invmove.ItemNum;
				this.SeqNum = invmove.SeqNum;
				this.Width = invmove.Width;
				this.Length = invmove.Length;
				this.Quantity = invmove.Quantity;
				this.Move_Date = invmove.Move_Date;
				this.Receive_Date = invmove.Receive_Date;
				this.From_Loc = invmove.From_Loc;
				this.To_Loc = invmove.To_Loc;
				this.Style_Name = invmove.Style_Name;
				this.Color_Desc = invmove.Color_Desc;
				this.Units = invmove.Units;
				this.Status = invmove.Status;
				this.Note = invmove.Note;
				this.Rcvd_By = invmove.Rcvd_By;
				this.Extra = invmove.Extra;
				this.FileSeqNum = invmove.FileSeqNum;
				this.From_Store = invmove.From_Store;
				this.To_Store = invmove.To_Store;
				this.BCOE = invmove.BCOE;
				this.EstDelDate = invmove.EstDelDate;
				this.TruckSeqNum = invmove.TruckSeqNum;
				this.CustLineSeqNum = invmove.CustLineSeqNum;
				this.Tagged = invmove.Tagged;
				this.InsertedBy = invmove.InsertedBy;
				this.InsertedDateTime = invmove.InsertedDateTime;
				this.LastChangedBy = invmove.LastChangedBy;
				this.LastChangedDateTime = invmove.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int Trans_Num { get; set; }
		
		[JsonProperty]
		public string Prod_Code { get; set; }
		
		[JsonProperty]
		public string ItemNum { get; set; }
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public double Width { get; set; }
		
		[JsonProperty]
		public double Length { get; set; }
		
		[JsonProperty]
		public double Quantity { get; set; }
		
		[JsonProperty]
		public int Move_Date { get; set; }
		
		[JsonProperty]
		public int Receive_Date { get; set; }
		
		[JsonProperty]
		public string From_Loc { get; set; }
		
		[JsonProperty]
		public string To_Loc { get; set; }
		
		[JsonProperty]
		public string Style_Name { get; set; }
		
		[JsonProperty]
		public string Color_Desc { get; set; }
		
		[JsonProperty]
		public string Units { get; set; }
		
		[JsonProperty]
		public bool Status { get; set; }
		
		[JsonProperty]
		public string Note { get; set; }
		
		[JsonProperty]
		public string Rcvd_By { get; set; }
		
		[JsonProperty]
		public string Extra { get; set; }
		
		[JsonProperty]
		public int FileSeqNum { get; set; }
		
		[JsonProperty]
		public int From_Store { get; set; }
		
		[JsonProperty]
		public int To_Store { get; set; }
		
		[JsonProperty]
		public bool BCOE { get; set; }
		
		/// <summary>
		/// Date is not a JSON primitive; ZenlavoDateConverter handles reading and writing it, and
		/// removing the attribute changes the wire format.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EstDelDate { get; set; }
		
		[JsonProperty]
		public int TruckSeqNum { get; set; }
		
		[JsonProperty]
		public int CustLineSeqNum { get; set; }
		
		[JsonProperty]
		public int Tagged { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Builds the domain object to hand back: when InvMove.Get(FileSeqNum) returns a record,
		/// that instance is updated in place, otherwise a new InvMove is filled. Every field is
		/// overwritten, so the values held here, including defaults left by a partial JSON payload,
		/// replace whatever the fetched record held.
		/// </summary>
		public InvMove GenerateModel()
		{
			InvMove invmove = InvMove.Get(FileSeqNum);
			if (invmove == null)
			{
				invmove = new InvMove();
			}
			invmove.Trans_Num = this.Trans_Num;
			invmove.Prod_Code = this.Prod_Code;
			invmove.ItemNum = this.ItemNum;
			invmove.SeqNum = this.SeqNum;
			invmove.Width = this.Width;
			invmove.Length = this.Length;
			invmove.Quantity = this.Quantity;
			invmove.Move_Date = this.Move_Date;
			invmove.Receive_Date = this.Receive_Date;
			invmove.From_Loc = this.From_Loc;
			invmove.To_Loc = this.To_Loc;
			invmove.Style_Name = this.Style_Name;
			invmove.Color_Desc = this.Color_Desc;
			invmove.Units = this.Units;
			invmove.Status = this.Status;
			invmove.Note = this.Note;
			invmove.Rcvd_By = this.Rcvd_By;
			invmove.Extra = this.Extra;
			// On a fetched record this already equals the lookup key; on a new record it is what
			// carries the key from JSON into the domain object.
			invmove.FileSeqNum = this.FileSeqNum;
			invmove.From_Store = this.From_Store;
			invmove.To_Store = this.To_Store;
			invmove.BCOE = this.BCOE;
			invmove.EstDelDate = this.EstDelDate;
			invmove.TruckSeqNum = this.TruckSeqNum;
			invmove.CustLineSeqNum = this.CustLineSeqNum;
			invmove.Tagged = this.Tagged;
			invmove.InsertedBy = this.InsertedBy;
			invmove.InsertedDateTime = this.InsertedDateTime;
			invmove.LastChangedBy = this.LastChangedBy;
			invmove.LastChangedDateTime = this.LastChangedDateTime;
			return invmove;
		}

		public override string ToString()
		{
			// Returns the same fixed text for every instance, with no field values.
			return "InvMoveJsonModel";
		}

		/// <summary>
		/// Instances are equal when FileSeqNum matches, whatever their other fields hold; for
		/// example two models with FileSeqNum 42 but different Quantity compare equal and keep only
		/// one entry in a HashSet.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is InvMoveJsonModel && ((InvMoveJsonModel) obj).FileSeqNum == this.FileSeqNum;
		}

		public override int GetHashCode()
		{
			// Hashes the single key that Equals compares, so the two stay consistent in
			// dictionaries and sets.
			return FileSeqNum.GetHashCode();
		}

		/// <summary>
		/// Maps each InvMove in list order; a null list gives an empty list, and a null element
		/// gives a default-valued entry because the constructor accepts null.
		/// </summary>
		public static List<InvMoveJsonModel> ToJsonModel(List<InvMove> models) 
		{
			List<InvMoveJsonModel> retVal = new List<InvMoveJsonModel>();
			if (models != null)
			{
				foreach (InvMove model in models)
				{
					retVal.Add(new InvMoveJsonModel(model));
				}
			}
			return retVal;
		}
	}
}
