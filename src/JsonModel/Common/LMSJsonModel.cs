/*
 * Maps a lead record (Zenlavo.Model.Common.LMS) to and from a Newtonsoft.Json shape, field by
 * field. The public constructor reads a model into this object, and GenerateModel writes this
 * object's values onto the model that LMS.Get returns for SeqNum, or onto a new one. ToJsonModel
 * applies the constructor across a list. Every field is copied unchanged except the three phone
 * numbers, which pass through JsonHelper.TelephoneToJson on the way out and
 * JsonHelper.TelephoneFromJson on the way back. SeqNum is the only value Equals and GetHashCode
 * look at.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class LMSJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor before filling properties. Any property missing
        /// from the JSON keeps the value set here: empty strings, false flags, zero numbers and
        /// null timestamps.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LMSJsonModel() 
		{
			this.SeqNum = 0;
			this.LMSID = "";
			this.CreatedDateTime = null;
			this.Cust_Name = "";
			this.Street = "";
			this.City = "";
			this.State = "";
			this.ZipCode = "";
			this.HomePhone = "";
			this.EMail = "";
			this.InterestedCarpet = false;
			this.InterestedHardwood = false;
			this.InterestedInstall = false;
			this.InterestedTile = false;
			this.InterestedVinyl = false;
			this.InterestedAreaRugs = false;
			this.InterestedCleaning = false;
			this.InterestedLaminate = false;
			this.OtherInterest = "";
			this.LeadSource = "";
			this.OtherSource = "";
			this.Level = "";
			this.LocationNumber = "";
			this.Marketing = "";
			this.RequestType = "";
			this.LeadStatus = "";
			this.RecordStatus = "";
			this.RecordStatusDetails = "";
			this.EditedDateTime = null;
			this.EditedBy = "";
			this.RelatedTable = false;
			this.RelatedTableID = 0;
			this.RelatedCusSeqNum = 0;
			this.MobilePhone = "";
			this.WorkPhone = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

        /// <summary>
        /// Copies a model into the JSON shape. With a null model, the defaults from the private
        /// constructor stay.
        /// </summary>
        public LMSJsonModel(Zenlavo.Model.Common.LMS lms)
            : this()
        {
            if (lms != null)
            {
				// Values are assigned exactly as they come from the model, so a null string on the
				// model replaces the empty-string default with null.
				this.SeqNum = lms.SeqNum;
				this.LMSID = lms.LMSID;
				this.CreatedDateTime = lms.CreatedDateTime;
				this.Cust_Name = lms.Cust_Name;
				this.Street = lms.Street;
				this.City = lms.City;
				this.State = lms.State;
				this.ZipCode = lms.ZipCode;
				// HomePhone, MobilePhone and WorkPhone are the only converted fields and all go
				// through TelephoneToJson. GenerateModel reverses each one with TelephoneFromJson,
				// so a new phone field needs both calls to stay paired.
				this.HomePhone = JsonHelper.TelephoneToJson(lms.HomePhone);
				this.EMail = lms.EMail;
				this.InterestedCarpet = lms.InterestedCarpet;
				this.InterestedHardwood = lms.InterestedHardwood;
				this.InterestedInstall = lms.InterestedInstall;
				this.InterestedTile = lms.InterestedTile;
				this.InterestedVinyl = lms.InterestedVinyl;
				this.InterestedAreaRugs = lms.InterestedAreaRugs;
				this.InterestedCleaning = lms.InterestedCleaning;
				this.InterestedLaminate = lms.InterestedLaminate;
				this.OtherInterest = lms.OtherInterest;
				this.LeadSource = lms.LeadSource;
				this.OtherSource = lms.OtherSource;
				this.Level = lms.Level;
				this.LocationNumber = lms.LocationNumber;
				this.Marketing = lms.Marketing;
				this.RequestType = lms.RequestType;
				this.LeadStatus = lms.LeadStatus;
				this.RecordStatus = lms.RecordStatus;
				this.RecordStatusDetails = lms.RecordStatusDetails;
				this.EditedDateTime = lms.EditedDateTime;
				this.EditedBy = lms.EditedBy;
				this.RelatedTable = lms.RelatedTable;
				this.RelatedTableID = lms.RelatedTableID;
				this.RelatedCusSeqNum = lms.RelatedCusSeqNum;
				this.MobilePhone = JsonHelper.TelephoneToJson(lms.MobilePhone);
				this.WorkPhone = JsonHelper.TelephoneToJson(lms.WorkPhone);
				this.InsertedBy = lms.InsertedBy;
				this.InsertedDateTime = lms.InsertedDateTime;
				this.LastChangedBy = lms.LastChangedBy;
				this.LastChangedDateTime = lms.LastChangedDateTime;
            }
        }

		/// <summary>
		/// SeqNum is the key: GenerateModel passes it to LMS.Get, and Equals and GetHashCode
		/// compare or hash nothing else.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LMSID {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? CreatedDateTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String Cust_Name {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String Street {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String City {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String State {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String ZipCode {get; set; }
	
		/// <summary>
		/// Holds the phone in whatever form TelephoneToJson produces, not in the model's own
		/// representation.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.String HomePhone {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String EMail {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedCarpet {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedHardwood {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedInstall {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedTile {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedVinyl {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedAreaRugs {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedCleaning {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean InterestedLaminate {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String OtherInterest {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LeadSource {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String OtherSource {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String Level {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LocationNumber {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String Marketing {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String RequestType {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LeadStatus {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String RecordStatus {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String RecordStatusDetails {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? EditedDateTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String EditedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Boolean RelatedTable {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Int32 RelatedTableID {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Int32 RelatedCusSeqNum {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String MobilePhone {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String WorkPhone {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? InsertedDateTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? LastChangedDateTime {get; set; }
        
        /// <summary>
        /// Builds the model to be saved from this object. LMS.Get is tried with SeqNum so that an
        /// existing record is overwritten field by field; if Get returns null, a new LMS is filled.
        /// When the JSON omitted SeqNum, the lookup runs with 0.
        /// </summary>
        public Zenlavo.Model.Common.LMS GenerateModel()
        {
            Zenlavo.Model.Common.LMS model = Zenlavo.Model.Common.LMS.Get(this.SeqNum);
            if (model == null)
                model = new Zenlavo.Model.Common.LMS();
			// Every field is written from this object, including InsertedBy, InsertedDateTime,
			// LastChangedBy and LastChangedDateTime. Values sent by the caller therefore replace
			// whatever the fetched model held.
			model.SeqNum = this.SeqNum;
			model.LMSID = this.LMSID;
			model.CreatedDateTime = this.CreatedDateTime;
			model.Cust_Name = this.Cust_Name;
			model.Street = this.Street;
			model.City = this.City;
			model.State = this.State;
			model.ZipCode = this.ZipCode;
			// The phone text is converted back through TelephoneFromJson before it is stored on
			// the model.
			model.HomePhone = JsonHelper.TelephoneFromJson(this.HomePhone);
			model.EMail = this.EMail;
			model.InterestedCarpet = this.InterestedCarpet;
			model.InterestedHardwood = this.InterestedHardwood;
			model.InterestedInstall = this.InterestedInstall;
			model.InterestedTile = this.InterestedTile;
			model.InterestedVinyl = this.InterestedVinyl;
			model.InterestedAreaRugs = this.InterestedAreaRugs;
			model.InterestedCleaning = this.InterestedCleaning;
			model.InterestedLaminate = this.InterestedLaminate;
			model.OtherInterest = this.OtherInterest;
			model.LeadSource = this.LeadSource;
			model.OtherSource = this.OtherSource;
			model.Level = this.Level;
			model.LocationNumber = this.LocationNumber;
			model.Marketing = this.Marketing;
			model.RequestType = this.RequestType;
			model.LeadStatus = this.LeadStatus;
			model.RecordStatus = this.RecordStatus;
			model.RecordStatusDetails = this.RecordStatusDetails;
			model.EditedDateTime = this.EditedDateTime;
			model.EditedBy = this.EditedBy;
			model.RelatedTable = this.RelatedTable;
			model.RelatedTableID = this.RelatedTableID;
			model.RelatedCusSeqNum = this.RelatedCusSeqNum;
			model.MobilePhone = JsonHelper.TelephoneFromJson(this.MobilePhone);
			model.WorkPhone = JsonHelper.TelephoneFromJson(this.WorkPhone);
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Returns the fixed type name, not any field values.
        /// </summary>
        public override String ToString()
        {
            return "LMSJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so two instances with the same SeqNum but different
        /// other fields count as equal, for example as keys in a HashSet. GetHashCode hashes the
        /// same key to match.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is LMSJsonModel && ((LMSJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Wraps each model with the converting constructor. A null list gives an empty list and a
        /// null element gives a default instance, so the result has one entry per input element, in
        /// the same order.
        /// </summary>
        public static List<LMSJsonModel> ToJsonModel(List<Zenlavo.Model.Common.LMS> models)
        {
            List<LMSJsonModel> jsonModels = new List<LMSJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.LMS model in models)
                    jsonModels.Add(new LMSJsonModel(model));
            }
            return jsonModels;
        }
    }
}
