/*
 * Carries a journal batch control record across JSON with Newtonsoft.Json. The public constructor
 * copies every field out of a Zenlavo.Model.Common.JournalBatchCtrl, and GenerateModel copies them
 * back onto the model fetched by BatchNum, or onto a new one. BatchNum is the identity used by
 * Get, Equals and GetHashCode. BatchDate and BatchTime go through the project's own Date and Time
 * converters, and ToJsonModel converts whole lists.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class JournalBatchCtrlJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this private constructor. It sets strings to empty and
        /// the date and time values to null, and any field absent from the incoming JSON keeps
        /// these defaults.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private JournalBatchCtrlJsonModel() 
		{
			this.BatchNum = 0;
			this.Flag = 0;
			this.BatchDate = null;
			this.BatchTime = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

        public JournalBatchCtrlJsonModel(Zenlavo.Model.Common.JournalBatchCtrl journalbatchctrl)
            : this()
        {
            // A null model leaves the defaults in place, so ToJsonModel turns a null list element
            // into a default instance instead of throwing.
            if (journalbatchctrl != null)
            {
				this.BatchNum = journalbatchctrl.BatchNum;
				this.Flag = journalbatchctrl.Flag;
				this.BatchDate = journalbatchctrl.BatchDate;
				this.BatchTime = journalbatchctrl.BatchTime;
				this.InsertedBy = journalbatchctrl.InsertedBy;
				this.InsertedDateTime = journalbatchctrl.InsertedDateTime;
				this.LastChangedBy = journalbatchctrl.LastChangedBy;
				this.LastChangedDateTime = journalbatchctrl.LastChangedDateTime;
            }
        }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 BatchNum {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.Int32 Flag {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(global::Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date BatchDate {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(global::Zenlavo.JsonModel.Converters.ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time BatchTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? InsertedDateTime {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy {get; set; }
	
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime? LastChangedDateTime {get; set; }
        
        public Zenlavo.Model.Common.JournalBatchCtrl GenerateModel()
        {
            // Get is tried first so that an existing record with this BatchNum is updated in
            // place. When Get returns null, a new model is filled instead. If the JSON left
            // BatchNum out, the lookup runs with 0.
            Zenlavo.Model.Common.JournalBatchCtrl model = Zenlavo.Model.Common.JournalBatchCtrl.Get(this.BatchNum);
            if (model == null)
                model = new Zenlavo.Model.Common.JournalBatchCtrl();
			model.BatchNum = this.BatchNum;
			model.Flag = this.Flag;
			model.BatchDate = this.BatchDate;
			model.BatchTime = this.BatchTime;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        public override String ToString()
        {
            return "JournalBatchCtrlJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their BatchNum values match, whatever their other fields
        /// hold. GetHashCode hashes only BatchNum so that it agrees with this.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is JournalBatchCtrlJsonModel && ((JournalBatchCtrlJsonModel)obj).BatchNum == this.BatchNum;
        }

        public override int GetHashCode()
        {
            return this.BatchNum.GetHashCode();
        }

        public static List<JournalBatchCtrlJsonModel> ToJsonModel(List<Zenlavo.Model.Common.JournalBatchCtrl> models)
        {
            List<JournalBatchCtrlJsonModel> jsonModels = new List<JournalBatchCtrlJsonModel>();
            // A null input list yields an empty list rather than null, and the input order is
            // kept.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.JournalBatchCtrl model in models)
                    jsonModels.Add(new JournalBatchCtrlJsonModel(model));
            }
            return jsonModels;
        }
    }
}
