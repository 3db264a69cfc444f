/*
 * Maps ReceiptConfig records to a JSON shape and back, renaming and reshaping some fields on the
 * way. The JSON SeqNum holds the record's SystemRefNum while ReceiptConfigNumber holds the
 * record's SeqNum. Active is the negation of InActive, and PaymentType is the record's byte turned
 * into the ReceiptConfigPaymentType enum. GenerateModel reverses each of these onto the record
 * that Get returns for the JSON SeqNum, or onto a new one, and ToJsonModel maps a list. Equality
 * and hashing use the JSON SeqNum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ReceiptConfigJsonModel
	{
		/// <summary>
		/// Holds the record's SystemRefNum, not its SeqNum, and is both the key GenerateModel looks
		/// up and the value Equals compares.
		/// </summary>
		[JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public int? DefaultStore { get; set; }
		[JsonProperty] public string Description { get; set; }
		[JsonProperty] public bool Active { get; set; }
		[JsonProperty] public int LastReceiptNumber { get; set; }
		/// <summary>
		/// Holds the record's SeqNum; GenerateModel writes it back there.
		/// </summary>
		[JsonProperty] public int ReceiptConfigNumber { get; set; }
		[JsonProperty] public int BeginningDepositReceiptNumber { get; set; }
		[JsonProperty] public int EndingDepositReceiptNumber { get; set; }
		/// <summary>
		/// ZenlavoEnumConverter is given Any as its constructor argument, and Any is also the
		/// default when the JSON omits this property.
		/// </summary>
		[JsonProperty][JsonConverter( typeof( ZenlavoEnumConverter ), ReceiptConfigPaymentType.Any )] public ReceiptConfigPaymentType PaymentType { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Kept out of JSON, so after deserialising these stay empty and GenerateModel keeps the
		/// stored values of the record.
		/// </summary>
		[JsonIgnore] public string Rec_Type { get; set; }
		[JsonIgnore] public string DefaultReg { get; set; }

		/// <summary>
		/// Defaults for Json.NET; Active starts false, so JSON without Active produces a record
		/// marked InActive.
		/// </summary>
		[JsonConstructor]
		private ReceiptConfigJsonModel()
		{
			ReceiptConfigNumber = 0;
			Rec_Type = "";
			DefaultReg = "";
			LastReceiptNumber = 0;
			Description = "";
			DefaultStore = null;
			SeqNum = 0;
			Active = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			PaymentType = ReceiptConfigPaymentType.Any;
			BeginningDepositReceiptNumber = 0;
			EndingDepositReceiptNumber = 0;
		}

		public ReceiptConfigJsonModel( Model.Common.ReceiptConfig receiptconfig ) : this()
		{
			if( receiptconfig != null )
			{
				this.ReceiptConfigNumber = receiptconfig.SeqNum;
				this.Rec_Type = receiptconfig.Rec_Type;
				this.DefaultReg = receiptconfig.DefaultReg;
				this.LastReceiptNumber = receiptconfig.LastRecp;
				this.Description = receiptconfig.Description;
				this.DefaultStore = receiptconfig.DefaultStore;
				this.SeqNum = receiptconfig.SystemRefNum;
				this.Active = !receiptconfig.InActive;
				this.InsertedBy = receiptconfig.InsertedBy;
				this.InsertedDateTime = receiptconfig.InsertedDateTime;
				this.LastChangedBy = receiptconfig.LastChangedBy;
				this.LastChangedDateTime = receiptconfig.LastChangedDateTime;
				// Byte to enum here and enum back to byte in GenerateModel, so the stored number
				// round-trips unchanged.
				this.PaymentType = (ReceiptConfigPaymentType)receiptconfig.PaymentType;
				this.BeginningDepositReceiptNumber = receiptconfig.BeginningDepositReceiptNumber;
				this.EndingDepositReceiptNumber = receiptconfig.EndingDepositReceiptNumber;
			}
		}

		public Model.Common.ReceiptConfig GenerateModel()
		{
			Model.Common.ReceiptConfig receiptconfig = Model.Common.ReceiptConfig.Get( SeqNum );
			if( receiptconfig == null )
			{
				receiptconfig = new Model.Common.ReceiptConfig();
			}

			receiptconfig.SeqNum = this.ReceiptConfigNumber;
			// Skipped when empty, so a value copied in from a record is written back, while an
			// empty one leaves the record as Get or new ReceiptConfig() gave it.
			if( !string.IsNullOrEmpty( this.Rec_Type ) )
			{
				receiptconfig.Rec_Type = this.Rec_Type;
			}
			if( !string.IsNullOrEmpty( this.DefaultReg ) )
			{
				receiptconfig.DefaultReg = this.DefaultReg;
			}
			receiptconfig.LastRecp = this.LastReceiptNumber;
			receiptconfig.Description = this.Description;
			receiptconfig.DefaultStore = this.DefaultStore;
			receiptconfig.SystemRefNum = this.SeqNum;
			// Reverses the constructor: Active true becomes InActive false, and Active false
			// becomes InActive true.
			receiptconfig.InActive = !this.Active;
			receiptconfig.InsertedBy = this.InsertedBy;
			receiptconfig.InsertedDateTime = this.InsertedDateTime;
			receiptconfig.LastChangedBy = this.LastChangedBy;
			receiptconfig.LastChangedDateTime = this.LastChangedDateTime;
			receiptconfig.PaymentType = (byte)this.PaymentType;
			receiptconfig.BeginningDepositReceiptNumber = this.BeginningDepositReceiptNumber;
			receiptconfig.EndingDepositReceiptNumber = this.EndingDepositReceiptNumber;
			return receiptconfig;
		}

		public override string ToString()
		{
			return "ReceiptConfigJsonModel";
		}

		public override bool Equals( object obj )
		{
			return ( obj != null && obj is ReceiptConfigJsonModel && ( (ReceiptConfigJsonModel)obj ).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<ReceiptConfigJsonModel> ToJsonModel( List<Model.Common.ReceiptConfig> models )
		{
			// A null list returns empty, and a null entry becomes a default instance with
			// PaymentType Any and Active false.
			List<ReceiptConfigJsonModel> ret = new List<ReceiptConfigJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new ReceiptConfigJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
