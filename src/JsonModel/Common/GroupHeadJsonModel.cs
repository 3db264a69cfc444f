/*
 * Maps a GroupHead to and from a Json.NET-serializable object with the same fields. The public
 * constructor copies a GroupHead in, running the four contact phones through
 * JsonHelper.TelephoneToJson, and GenerateModel copies the fields back out, running the phones
 * through TelephoneFromJson. Json.NET builds instances through the private constructor, so any
 * field missing from incoming JSON keeps that constructor's default. Identity rests on SeqNum
 * alone: it drives Equals, GetHashCode and the GroupHead.Get lookup in GenerateModel, and
 * ToJsonModel converts whole lists.
 */
using Zenlavo.Model.Common;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;

using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each serialized field appears in three places: the default constructor, the copy constructor
    /// and GenerateModel. A field added to only some of them is silently dropped in one direction.
    /// </summary>
    [JsonObject]
    public class GroupHeadJsonModel
    {
		/// <summary>
		/// Json.NET can call this constructor although it is private, then overwrite any property
		/// present in the JSON, including with an explicit null. Strings default to "" rather than
		/// null, numbers and flags to zero or false, and dates to null.
		/// </summary>
		[JsonConstructor]
		private GroupHeadJsonModel ()
		{
			this.SeqNum = 0;
			this.PartialBillGroup = false;
			this.RetainagePercent = 0.0;
			this.RetainageAmount = 0.0;
			this.RetainageDays = 0;
			this.RetainageBilled = false;
			this.Description = "";
			this.PrimaryInvoice = 0;
			this.BillNo = 0;
			this.ContractDate = null;
			this.FinanceCharge = false;
			this.FinalBilled = false;
			this.ProjectNo = "";
			this.ContactName1 = "";
			this.ContactPhone1 = "";
			this.ContactEmail1 = "";
			this.ContactOther1 = "";
			this.ContactName2 = "";
			this.ContactPhone2 = "";
			this.ContactEmail2 = "";
			this.ContactOther2 = "";
			this.ContactName3 = "";
			this.ContactPhone3 = "";
			this.ContactEmail3 = "";
			this.ContactOther3 = "";
			this.ContactName4 = "";
			this.ContactPhone4 = "";
			this.ContactEmail4 = "";
			this.ContactOther4 = "";
			this.Contract = false;
			this.ContractAmount = 0.0;
			this.DateToContract = null;
			this.InsertedBy = "";
			this.InsertedDateTime  = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime  = null;
			this.SuspendTotalCalc = false;
		}

        /// <summary>
        /// The call to this() runs first, so every property already holds its default before any
        /// copying.
        /// </summary>
        public GroupHeadJsonModel(GroupHead grouphead)
			: this ()
        {
            // A null GroupHead yields an all-default model with SeqNum 0 rather than throwing.
            if (grouphead is null)
				return;

			this.SeqNum = grouphead.SeqNum;
			this.PartialBillGroup = grouphead.PartialBillGroup;
			this.RetainagePercent = grouphead.RetainagePercent;
			this.RetainageAmount = grouphead.RetainageAmount;
			this.RetainageDays = grouphead.RetainageDays;
			this.RetainageBilled = grouphead.RetainageBilled;
			this.Description = grouphead.Description;
			this.PrimaryInvoice = grouphead.PrimaryInvoice;
			this.BillNo = grouphead.BillNo;
			this.ContractDate = grouphead.ContractDate;
			this.FinanceCharge = grouphead.FinanceCharge;
			this.FinalBilled = grouphead.FinalBilled;
			this.ProjectNo = grouphead.ProjectNo;
			this.ContactName1 = grouphead.ContactName1;
			// Only the phone fields are reformatted on the way out. Every other value is assigned
			// as it stands.
			this.ContactPhone1 = JsonHelper.TelephoneToJson (grouphead.ContactPhone1);
			this.ContactEmail1 = grouphead.ContactEmail1;
			this.ContactOther1 = grouphead.ContactOther1;
			this.ContactName2 = grouphead.ContactName2;
			this.ContactPhone2 = JsonHelper.TelephoneToJson (grouphead.ContactPhone2);
			this.ContactEmail2 = grouphead.ContactEmail2;
			this.ContactOther2 = grouphead.ContactOther2;
			this.ContactName3 = grouphead.ContactName3;
			this.ContactPhone3 = JsonHelper.TelephoneToJson (grouphead.ContactPhone3);
			this.ContactEmail3 = grouphead.ContactEmail3;
			this.ContactOther3 = grouphead.ContactOther3;
			this.ContactName4 = grouphead.ContactName4;
			this.ContactPhone4 = JsonHelper.TelephoneToJson (grouphead.ContactPhone4);
			this.ContactEmail4 = grouphead.ContactEmail4;
			this.ContactOther4 = grouphead.ContactOther4;
			this.Contract = grouphead.Contract;
			this.ContractAmount = grouphead.ContractAmount;
			this.DateToContract = grouphead.DateToContract;
			this.InsertedBy = grouphead.InsertedBy;
			this.InsertedDateTime = grouphead.InsertedDateTime;
			this.LastChangedBy = grouphead.LastChangedBy;
			this.LastChangedDateTime = grouphead.LastChangedDateTime;
			this.SuspendTotalCalc = grouphead.SuspendTotalCalc;
		}




		
		/// <summary>
		/// SeqNum is the key that Equals, GetHashCode and GenerateModel's lookup all rely on.
		/// </summary>
		[ JsonProperty ]
        public int SeqNum { get; set; }
		
		[ JsonProperty ]
        public bool PartialBillGroup { get; set; }
		
		[ JsonProperty ]
        public double RetainagePercent { get; set; }
		
		[ JsonProperty ]
        public double RetainageAmount { get; set; }
		
		[ JsonProperty ]
        public int RetainageDays { get; set; }
		
		[ JsonProperty ]
        public bool RetainageBilled { get; set; }
		
		[ JsonProperty ]
        public string Description { get; set; }
		
		[ JsonProperty ]
        public int PrimaryInvoice { get; set; }
		
		[ JsonProperty ]
        public int BillNo { get; set; }
		
		/// <summary>
		/// Date is a project type rather than DateTime, so it needs ZenlavoDateConverter to read
		/// and write JSON.
		/// </summary>
		[ JsonProperty ]
		[JsonConverter (typeof (ZenlavoDateConverter))]
        public Date ContractDate { get; set; }
		
		[ JsonProperty ]
        public bool FinanceCharge { get; set; }
		
		[ JsonProperty ]
        public bool FinalBilled { get; set; }
		
		[ JsonProperty ]
        public string ProjectNo { get; set; }
		
		[ JsonProperty ]
        public string ContactName1 { get; set; }
		
		[ JsonProperty ]
        public string ContactPhone1 { get; set; }
		
		[ JsonProperty ]
        public string ContactEmail1 { get; set; }
		
		[ JsonProperty ]
        public string ContactOther1 { get; set; }
		
		[ JsonProperty ]
        public string ContactName2 { get; set; }
		
		[ JsonProperty ]
        public string ContactPhone2 { get; set; }
		
		[ JsonProperty ]
        public string ContactEmail2 { get; set; }
		
		[ JsonProperty ]
        public string ContactOther2 { get; set; }
		
		[ JsonProperty ]
        public string ContactName3 { get; set; }
		
		[ JsonProperty ]
        public string ContactPhone3 { get; set; }
		
		[ JsonProperty ]
        public string ContactEmail3 { get; set; }
		
		[ JsonProperty ]
        public string ContactOther3 { get; set; }
		
		[ JsonProperty ]
        public string ContactName4 { get; set; }
		
		[ JsonProperty ]
        public string ContactPhone4 { get; set; }
		
		[ JsonProperty ]
        public string ContactEmail4 { get; set; }
		
		[ JsonProperty ]
        public string ContactOther4 { get; set; }
		
		[ JsonProperty ]
        public bool Contract { get; set; }
		
		[ JsonProperty ]
        public double ContractAmount { get; set; }
		
		/// <summary>
		/// This uses the same converter as ContractDate for the same reason.
		/// </summary>
		[ JsonProperty ]
		[JsonConverter (typeof (ZenlavoDateConverter))]
        public Date DateToContract { get; set; }
		
		[ JsonProperty ]
        public string InsertedBy { get; set; }
		
		/// <summary>
		/// The audit timestamps are plain nullable DateTime values, so Json.NET's default date
		/// handling applies instead of ZenlavoDateConverter.
		/// </summary>
		[ JsonProperty ]
        public DateTime? InsertedDateTime { get; set; }
		
		[ JsonProperty ]
        public string LastChangedBy { get; set; }
		
		[ JsonProperty ]
        public DateTime? LastChangedDateTime { get; set; }
		
		[ JsonProperty ]
        public bool SuspendTotalCalc { get; set; }


		/// <summary>
		/// Writes every field onto the GroupHead that GroupHead.Get returns for SeqNum, or onto a
		/// new GroupHead when it returns null. With an existing one, the JSON values replace all of
		/// its fields in place, including the audit fields such as InsertedBy and
		/// LastChangedDateTime. For example, a model deserialized without a SeqNum looks up 0 and,
		/// if nothing is found, fills a fresh GroupHead.
		/// </summary>
		public GroupHead GenerateModel ()
		{
			GroupHead retval = GroupHead.Get(this.SeqNum);
			if (retval is null)
				retval = new GroupHead();

			// Needed for the new-object branch, so the created GroupHead carries the SeqNum this
			// model was keyed on.
			retval.SeqNum = this.SeqNum;
			retval.PartialBillGroup = this.PartialBillGroup;
			retval.RetainagePercent = this.RetainagePercent;
			retval.RetainageAmount = this.RetainageAmount;
			retval.RetainageDays = this.RetainageDays;
			retval.RetainageBilled = this.RetainageBilled;
			retval.Description = this.Description;
			retval.PrimaryInvoice = this.PrimaryInvoice;
			retval.BillNo = this.BillNo;
			retval.ContractDate = this.ContractDate;
			retval.FinanceCharge = this.FinanceCharge;
			retval.FinalBilled = this.FinalBilled;
			retval.ProjectNo = this.ProjectNo;
			retval.ContactName1 = this.ContactName1;
			// TelephoneFromJson reverses the TelephoneToJson conversion done in the copy
			// constructor, so the phones return in model form.
			retval.ContactPhone1 = JsonHelper.TelephoneFromJson  (this.ContactPhone1);
			retval.ContactEmail1 = this.ContactEmail1;
			retval.ContactOther1 = this.ContactOther1;
			retval.ContactName2 = this.ContactName2;
			retval.ContactPhone2 = JsonHelper.TelephoneFromJson  (this.ContactPhone2);
			retval.ContactEmail2 = this.ContactEmail2;
			retval.ContactOther2 = this.ContactOther2;
			retval.ContactName3 = this.ContactName3;
			retval.ContactPhone3 = JsonHelper.TelephoneFromJson  (this.ContactPhone3);
			retval.ContactEmail3 = this.ContactEmail3;
			retval.ContactOther3 = this.ContactOther3;
			retval.ContactName4 = this.ContactName4;
			retval.ContactPhone4 = JsonHelper.TelephoneFromJson  (this.ContactPhone4);
			retval.ContactEmail4 = this.ContactEmail4;
			retval.ContactOther4 = this.ContactOther4;
			retval.Contract = this.Contract;
			retval.ContractAmount = this.ContractAmount;
			retval.DateToContract = this.DateToContract;
			retval.InsertedBy = this.InsertedBy;
			retval.InsertedDateTime  = this.InsertedDateTime;
			retval.LastChangedBy = this.LastChangedBy;
			retval.LastChangedDateTime  = this.LastChangedDateTime;
			retval.SuspendTotalCalc = this.SuspendTotalCalc;
			
			return retval;
		}


		/// <summary>
		/// This returns a fixed label, not field values, so logs show only the type.
		/// </summary>
		public override string ToString ()
		{
			return "GroupHeadJsonModel";
		}

		/// <summary>
		/// Two models count as equal whenever their SeqNum matches, even if every other field
		/// differs. Two models with SeqNum 5 and different descriptions are equal, which matters
		/// for list lookups and deduplication.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is null) return false;
			// The pattern test also rejects any object that is not a GroupHeadJsonModel, so
			// comparing with a GroupHead returns false.
			if (!(obj is GroupHeadJsonModel other)) return false;
			
            return other.SeqNum == SeqNum;
		}

		/// <summary>
		/// This hashes the same single field Equals compares, so equal models always share a hash
		/// code.
		/// </summary>
		public override int GetHashCode ()
		{
			return SeqNum.GetHashCode();
		}




		/// <summary>
		/// A null list gives an empty list, never null, and order is kept. A null entry inside the
		/// list becomes a default model with SeqNum 0 through the copy constructor's null check.
		/// </summary>
		public static List<GroupHeadJsonModel> ToJsonModel (List<GroupHead> models)
		{
			var retval = new List<GroupHeadJsonModel>();
			if (!(models is null))
			{
				foreach (GroupHead model in models)
				{
					retval.Add (new GroupHeadJsonModel (model));
				}
			}
			return retval;
		}
	}
}
