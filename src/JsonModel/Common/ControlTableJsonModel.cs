/*
 * Maps a ControlTable record to and from JSON. The public constructor and ToJsonModel copy model
 * values out, Newtonsoft fills this object through the private constructor, and GenerateModel
 * writes the values back onto the model that ControlTable.Get returns for SeqNum, or onto a new
 * one. FileCode and FSeqNum are plain integers copied both ways; only SeqNum takes part in the
 * lookup, equality and hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ControlTableJsonModel
    {
		#region Json Constructor

        /// <summary>
        /// Defaults used for absent JSON keys and for a null source model. Control starts as null
        /// while the other text properties start empty, so a payload without Control leaves it
        /// null.
        /// </summary>
        [JsonConstructor]
		private ControlTableJsonModel()
        {
			this.SeqNum = 0;
			this.FileCode = 0;
			this.FSeqNum = 0;
			this.Control = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
        }
		#endregion
		#region net object to json object

        public ControlTableJsonModel(Zenlavo.Model.Common.ControlTable controltable)
			: this()
        {
            // With a null model, every property keeps the default set above.
            if (controltable != null)
			{
				this.SeqNum = controltable.SeqNum;
				this.FileCode = controltable.FileCode;
				this.FSeqNum = controltable.FSeqNum;
				this.Control = controltable.Control;
				this.InsertedBy = controltable.InsertedBy;
				this.InsertedDateTime = controltable.InsertedDateTime;
				this.LastChangedBy = controltable.LastChangedBy;
				this.LastChangedDateTime = controltable.LastChangedDateTime;
            }
        }
		#endregion
        #region json property

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int FileCode { get; set; }

        [JsonProperty]
		public int FSeqNum { get; set; }

        [JsonProperty]
		public string Control { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		#region json object to net object

        /// <summary>
        /// Looks up the stored record by SeqNum and builds a new one only when that lookup returns
        /// null; no save call is made here.
        /// </summary>
        public Zenlavo.Model.Common.ControlTable GenerateModel()
        {
			var controltablemodel=Zenlavo.Model.Common.ControlTable.Get(this.SeqNum);
			if(controltablemodel==null)
			{
				controltablemodel=new Zenlavo.Model.Common.ControlTable();
			}
			// All properties, audit fields included, are overwritten, so an omitted key replaces
			// the stored value with its default, for example null for Control.
			controltablemodel.SeqNum = this.SeqNum;
			controltablemodel.FileCode = this.FileCode;
			controltablemodel.FSeqNum = this.FSeqNum;
			controltablemodel.Control = this.Control;
			controltablemodel.InsertedBy = this.InsertedBy;
			controltablemodel.InsertedDateTime = this.InsertedDateTime;
			controltablemodel.LastChangedBy = this.LastChangedBy;
			controltablemodel.LastChangedDateTime = this.LastChangedDateTime;
            return controltablemodel;
        }
		#endregion
		
        public override string ToString()
        {
            return "ControlTableJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only, so two records with SeqNum 3 but different FileCode values count
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ControlTableJsonModel && ((ControlTableJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
		
		#region collection trans

        public static List<ControlTableJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ControlTable> models)
        {
            var result = new List<ControlTableJsonModel>();
            // A null list gives an empty list; a null element becomes an all-default entry.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ControlTable model in models)
                {
                    result.Add(new ControlTableJsonModel(model));
                }
            }
            return result;
        }
		#endregion
    }
}
