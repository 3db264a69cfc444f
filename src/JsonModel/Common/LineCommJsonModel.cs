/*
 * Moves a Zenlavo.Model.Common.LineComm record between the domain model and a Newtonsoft.Json
 * object. Pr_Code, six Price values, six Commission values, TransDate and the inserted and changed
 * fields are copied without conversion. The public constructor reads a model, GenerateModel writes
 * back onto the record that LineComm.Get returns for Seqnum or onto a new one, and ToJsonModel
 * maps lists. Seqnum, declared last, is the key for lookup, equality and hashing.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class LineCommJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor. It gives numbers 0, strings empty and TransDate
        /// and the timestamps null, and these values remain for any property missing from the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LineCommJsonModel() 
		{
			this.Pr_Code = 0;
			this.Price1 = 0;
			this.Price2 = 0;
			this.Price3 = 0;
			this.Price4 = 0;
			this.Price5 = 0;
			this.Price6 = 0;
			this.Commission1 = 0;
			this.Commission2 = 0;
			this.Commission3 = 0;
			this.Commission4 = 0;
			this.Commission5 = 0;
			this.Commission6 = 0;
			this.TransDate = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
			this.Seqnum = 0;
		}

        public LineCommJsonModel(Zenlavo.Model.Common.LineComm linecomm)
            : this()
        {
            // With a null model the constructor leaves every default in place, so a null list
            // element still becomes an instance.
            if (linecomm != null)
            {
				this.Pr_Code = linecomm.Pr_Code;
				this.Price1 = linecomm.Price1;
				this.Price2 = linecomm.Price2;
				this.Price3 = linecomm.Price3;
				this.Price4 = linecomm.Price4;
				this.Price5 = linecomm.Price5;
				this.Price6 = linecomm.Price6;
				this.Commission1 = linecomm.Commission1;
				this.Commission2 = linecomm.Commission2;
				this.Commission3 = linecomm.Commission3;
				this.Commission4 = linecomm.Commission4;
				this.Commission5 = linecomm.Commission5;
				this.Commission6 = linecomm.Commission6;
				this.TransDate = linecomm.TransDate;
				this.InsertedBy = linecomm.InsertedBy;
				this.InsertedDateTime = linecomm.InsertedDateTime;
				this.LastChangedBy = linecomm.LastChangedBy;
				this.LastChangedDateTime = linecomm.LastChangedDateTime;
				this.Seqnum = linecomm.Seqnum;
            }
        }

		/// <summary>
		/// Pr_Code is an Int16, so a JSON number outside -32768 to 32767 cannot be read into it.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.Int16 Pr_Code {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price1 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price2 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price3 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price4 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price5 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Price6 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission1 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission2 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission3 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission4 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission5 {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Double Commission6 {get; set; }
	
		/// <summary>
		/// TransDate is read and written by ZenlavoDateConverter instead of Json.NET's default
		/// handling, and GenerateModel passes the Date object through as is.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(global::Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date TransDate {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? InsertedDateTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? LastChangedDateTime {get; set; }
	
		/// <summary>
		/// Seqnum is the key: GenerateModel passes it to LineComm.Get, and Equals and GetHashCode
		/// use nothing else.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.Int32 Seqnum {get; set; }
        
        public Zenlavo.Model.Common.LineComm GenerateModel()
        {
            // When Get finds a LineComm with this Seqnum, that record is updated in place;
            // otherwise a new model is filled. A Seqnum left out of the JSON is 0 here, so the
            // lookup runs with 0.
            Zenlavo.Model.Common.LineComm model = Zenlavo.Model.Common.LineComm.Get(this.Seqnum);
            if (model == null)
                model = new Zenlavo.Model.Common.LineComm();
			model.Pr_Code = this.Pr_Code;
			model.Price1 = this.Price1;
			model.Price2 = this.Price2;
			model.Price3 = this.Price3;
			model.Price4 = this.Price4;
			model.Price5 = this.Price5;
			model.Price6 = this.Price6;
			model.Commission1 = this.Commission1;
			model.Commission2 = this.Commission2;
			model.Commission3 = this.Commission3;
			model.Commission4 = this.Commission4;
			model.Commission5 = this.Commission5;
			model.Commission6 = this.Commission6;
			model.TransDate = this.TransDate;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model.Seqnum = this.Seqnum;
            return model;
        }

        public override String ToString()
        {
            return "LineCommJsonModel";
        }

        /// <summary>
        /// Two instances compare equal whenever their Seqnum values match, regardless of prices or
        /// commissions. GetHashCode hashes only Seqnum to stay consistent.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is LineCommJsonModel && ((LineCommJsonModel)obj).Seqnum == this.Seqnum;
        }

        public override int GetHashCode()
        {
            return this.Seqnum.GetHashCode();
        }

        public static List<LineCommJsonModel> ToJsonModel(List<Zenlavo.Model.Common.LineComm> models)
        {
            List<LineCommJsonModel> jsonModels = new List<LineCommJsonModel>();
            // A null list yields an empty list rather than null, and the input order is kept.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.LineComm model in models)
                    jsonModels.Add(new LineCommJsonModel(model));
            }
            return jsonModels;
        }
    }
}
