/*
 * Carries one ihColorDesc record between the domain model and JSON through Newtonsoft.Json,
 * copying all ten fields in each direction. The key is COLORSEQNUM, not SEQNUM: GenerateModel
 * looks the model up by COLORSEQNUM, and Equals and GetHashCode compare only it. SEQNUM travels as
 * ordinary data.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ihColorDescJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json keeps these defaults for fields absent from the JSON. COLORDESC and both
        /// reorder values start as null, while PRIVATECOLOR starts empty, so a missing description
        /// stays null rather than becoming empty text.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ihColorDescJsonModel()
        {
            this.COLORSEQNUM = 0;
            this.SEQNUM = 0;
            this.PRIVATECOLOR = "";
            this.COLORDESC = null;
            this.REORDERLEVEL = null;
            this.REORDERQTY = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies all fields from the model. A null model leaves the defaults in place, giving an
        /// object with COLORSEQNUM 0.
        /// </summary>
        public ihColorDescJsonModel(Model.Common.ihColorDesc ihcolordesc)
        : this()
        {
            if (ihcolordesc != null)
            {
                this.COLORSEQNUM = ihcolordesc.COLORSEQNUM;
                this.SEQNUM = ihcolordesc.SEQNUM;
                this.PRIVATECOLOR = ihcolordesc.PRIVATECOLOR;
                this.COLORDESC = ihcolordesc.COLORDESC;
                this.REORDERLEVEL = ihcolordesc.REORDERLEVEL;
                this.REORDERQTY = ihcolordesc.REORDERQTY;
                this.InsertedBy = ihcolordesc.InsertedBy;
                this.InsertedDateTime = ihcolordesc.InsertedDateTime;
                this.LastChangedBy = ihcolordesc.LastChangedBy;
                this.LastChangedDateTime = ihcolordesc.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int COLORSEQNUM { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int SEQNUM { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string PRIVATECOLOR { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string COLORDESC { get; set; }

        /// <summary>
        /// Nullable, so a missing reorder level or quantity is kept as null instead of becoming 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int? REORDERLEVEL { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int? REORDERQTY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Tries ihColorDesc.Get(COLORSEQNUM) and creates a new ihColorDesc when it returns null,
        /// then overwrites every property. SEQNUM therefore never affects which model is chosen.
        /// Example: COLORSEQNUM 5 with SEQNUM 9 looks up 5.
        /// </summary>
        public Model.Common.ihColorDesc GenerateModel()
        {
            Model.Common.ihColorDesc model = Model.Common.ihColorDesc.Get(COLORSEQNUM);
            if (null == model)
            {
                model = new Model.Common.ihColorDesc();
            }
            model.COLORSEQNUM = COLORSEQNUM;
            model.SEQNUM = SEQNUM;
            model.PRIVATECOLOR = PRIVATECOLOR;
            model.COLORDESC = COLORDESC;
            model.REORDERLEVEL = REORDERLEVEL;
            model.REORDERQTY = REORDERQTY;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "ihColorDescJsonModel";
        }

        /// <summary>
        /// Equal when both objects are ihColorDescJsonModel with the same COLORSEQNUM. SEQNUM and
        /// all other fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (null != obj) && (obj is ihColorDescJsonModel) && (((ihColorDescJsonModel)obj).COLORSEQNUM == COLORSEQNUM);
        }

        public override int GetHashCode()
        {
            // Hashes COLORSEQNUM only, consistent with Equals.
            return COLORSEQNUM.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and a null element becomes an object holding the
        /// defaults, so there is one output per input.
        /// </summary>
        public static List<ihColorDescJsonModel> ToJsonModel(List<Model.Common.ihColorDesc> models)
        {
            List<ihColorDescJsonModel> modellist = new List<ihColorDescJsonModel>();
            if (null != models)
            {
                foreach (Model.Common.ihColorDesc model in models)
                {
                    modellist.Add(new ihColorDescJsonModel(model));
                }
            }
            return modellist;
        }

    }
}
