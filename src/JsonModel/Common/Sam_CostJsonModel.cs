/*
 * Moves Sam_Cost data between the domain model and a Newtonsoft.Json shape with matching
 * properties. A model is copied in through the public constructor, while incoming JSON lands
 * through the private constructor. GenerateModel then copies every property onto the Sam_Cost
 * stored under SeqNum, or onto a new one when none is found. ToJsonModel converts lists, and
 * identity for equality and hashing is SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Sam_CostJsonModel
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft uses this constructor when reading JSON. A payload without Cost or MinQty
        /// yields 0, and one without StartDate or EndDate leaves them null.
        /// </summary>
        [JsonConstructor]
        private Sam_CostJsonModel() { 
            SeqNum = 0;
            ProdSeqNum = 0;
            CostType = "";
            Cost = 0;
            MinQty = 0;
            StartDate = null;
            EndDate = null;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// Chains to the defaults first, so passing null gives a zeroed object; otherwise each
        /// field, the two dates included, is assigned as is.
        /// </summary>
        public Sam_CostJsonModel(Sam_Cost sam_cost) : this()
        {
            if (sam_cost != null)
            {
                SeqNum = sam_cost.SeqNum;
                ProdSeqNum = sam_cost.ProdSeqNum;
                CostType = sam_cost.CostType;
                Cost = sam_cost.Cost;
                MinQty = sam_cost.MinQty;
                StartDate = sam_cost.StartDate;
                EndDate = sam_cost.EndDate;
                InsertedBy = sam_cost.InsertedBy;
                InsertedDateTime = sam_cost.InsertedDateTime;
                LastChangedBy = sam_cost.LastChangedBy;
                LastChangedDateTime = sam_cost.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdSeqNum { get; set; }

        [JsonProperty]
        public string CostType { get; set; }

        [JsonProperty]
        public double Cost { get; set; }

        [JsonProperty]
        public double MinQty { get; set; }

        /// <summary>
        /// Both dates use ZenlavoDateConverter for their JSON form, and changing it affects both
        /// the sending and the reading side.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date StartDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date EndDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// SeqNum selects the existing Sam_Cost to update, and a null from Get gives a new model.
        /// All fields are overwritten, so a JSON body holding only SeqNum and Cost still resets
        /// MinQty to 0 and both dates to null on the stored record.
        /// </summary>
        public Sam_Cost GenerateModel()
        {
		    Sam_Cost model = Sam_Cost.Get(SeqNum);
		    if (model == null)
		    {
			    model = new Sam_Cost();
		    }
		    model.SeqNum = SeqNum;
		    model.ProdSeqNum = ProdSeqNum;
		    model.CostType = CostType;
		    model.Cost = Cost;
		    model.MinQty = MinQty;
		    model.StartDate = StartDate;
		    model.EndDate = EndDate;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        public override string ToString()
        {
            return "Sam_CostJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Compares SeqNum only, so two costs with different amounts but the same SeqNum are
            // equal.
            return (obj != null) && obj is Sam_CostJsonModel && ((Sam_CostJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// Null input gives an empty list, and null entries become default-valued objects in the
        /// same position.
        /// </summary>
        public static List<Sam_CostJsonModel> ToJsonModel(List<Sam_Cost> models)
        {
            List<Sam_CostJsonModel> jsonModels = new List<Sam_CostJsonModel>();
            if (models != null)
            {
                foreach (Sam_Cost model in models)
                {
                    jsonModels.Add(new Sam_CostJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
