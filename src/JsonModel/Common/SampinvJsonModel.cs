/*
 * Maps Sampinv between the model and Newtonsoft.Json. Model data enters through the public
 * constructor. JSON enters through the private constructor, and GenerateModel copies every
 * property onto the Sampinv stored under SEQNUM or onto a new one. Nullable numbers let the JSON
 * carry null for counts and prices that have no value. ToJsonModel converts lists, and equality
 * and hashing follow SEQNUM alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SampinvJsonModel
    {
        #region Constructors
        /// <summary>
        /// Defaults for fields missing from incoming JSON are mixed. PRCODE, UNITS, PILE and WIDTH
        /// stay null, while STYLE, COLOR, MANUFACTOR, SUPPLIER and BACKING become empty strings.
        /// The nullable counts and prices stay null, but SEQNUM, SAMPLETYPESEQNUM and THEBARCODE
        /// become 0.
        /// </summary>
        [JsonConstructor]
        private SampinvJsonModel() { 
            SEQNUM = 0;
            PRCODE = null;
            STYLE = "";
            COLOR = "";
            MANUFACTOR = "";
            SUPPLIER = "";
            MAXNUMBERAVAIL = default(int?);
            CURRENTAVAIL = default(int?);
            DAYSALLOWEDOUT = default(int?);
            SAMPLETYPESEQNUM = 0;
            DEPOSITAMTREQ = default(double?);
            SELLINGPRICE = default(double?);
            UNITS = null;
            RFMSCOLORSEQNUM = default(int?);
            THEBARCODE = 0;
            PILE = null;
            BACKING = "";
            WIDTH = null;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// Starts from those defaults, so a null sampinv gives an object with SEQNUM 0. Otherwise
        /// each field is assigned as is, and a null CURRENTAVAIL on the model stays null rather
        /// than turning into 0.
        /// </summary>
        public SampinvJsonModel(Sampinv sampinv) : this()
        {
            if (sampinv != null)
            {
                SEQNUM = sampinv.SEQNUM;
                PRCODE = sampinv.PRCODE;
                STYLE = sampinv.STYLE;
                COLOR = sampinv.COLOR;
                MANUFACTOR = sampinv.MANUFACTOR;
                SUPPLIER = sampinv.SUPPLIER;
                MAXNUMBERAVAIL = sampinv.MAXNUMBERAVAIL;
                CURRENTAVAIL = sampinv.CURRENTAVAIL;
                DAYSALLOWEDOUT = sampinv.DAYSALLOWEDOUT;
                SAMPLETYPESEQNUM = sampinv.SAMPLETYPESEQNUM;
                DEPOSITAMTREQ = sampinv.DEPOSITAMTREQ;
                SELLINGPRICE = sampinv.SELLINGPRICE;
                UNITS = sampinv.UNITS;
                RFMSCOLORSEQNUM = sampinv.RFMSCOLORSEQNUM;
                THEBARCODE = sampinv.THEBARCODE;
                PILE = sampinv.PILE;
                BACKING = sampinv.BACKING;
                WIDTH = sampinv.WIDTH;
                InsertedBy = sampinv.InsertedBy;
                InsertedDateTime = sampinv.InsertedDateTime;
                LastChangedBy = sampinv.LastChangedBy;
                LastChangedDateTime = sampinv.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SEQNUM { get; set; }

        [JsonProperty]
        public string PRCODE { get; set; }

        [JsonProperty]
        public string STYLE { get; set; }

        [JsonProperty]
        public string COLOR { get; set; }

        [JsonProperty]
        public string MANUFACTOR { get; set; }

        [JsonProperty]
        public string SUPPLIER { get; set; }

        /// <summary>
        /// Nullable, so null passes through unchanged in both directions, unlike SAMPLETYPESEQNUM
        /// and THEBARCODE, which fall back to 0 when absent.
        /// </summary>
        [JsonProperty]
        public int? MAXNUMBERAVAIL { get; set; }

        [JsonProperty]
        public int? CURRENTAVAIL { get; set; }

        [JsonProperty]
        public int? DAYSALLOWEDOUT { get; set; }

        [JsonProperty]
        public int SAMPLETYPESEQNUM { get; set; }

        [JsonProperty]
        public double? DEPOSITAMTREQ { get; set; }

        [JsonProperty]
        public double? SELLINGPRICE { get; set; }

        [JsonProperty]
        public string UNITS { get; set; }

        [JsonProperty]
        public int? RFMSCOLORSEQNUM { get; set; }

        [JsonProperty]
        public int THEBARCODE { get; set; }

        [JsonProperty]
        public string PILE { get; set; }

        [JsonProperty]
        public string BACKING { get; set; }

        [JsonProperty]
        public string WIDTH { get; set; }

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
        /// Fetches the Sampinv stored under SEQNUM and builds a new one when Get returns null, then
        /// overwrites every field. A body without CURRENTAVAIL therefore nulls the stored count,
        /// while one without THEBARCODE writes 0, because only the nullable properties keep null.
        /// </summary>
        public Sampinv GenerateModel()
        {
		    Sampinv model = Sampinv.Get(SEQNUM);
		    if (model == null)
		    {
			    model = new Sampinv();
		    }
		    model.SEQNUM = SEQNUM;
		    model.PRCODE = PRCODE;
		    model.STYLE = STYLE;
		    model.COLOR = COLOR;
		    model.MANUFACTOR = MANUFACTOR;
		    model.SUPPLIER = SUPPLIER;
		    model.MAXNUMBERAVAIL = MAXNUMBERAVAIL;
		    model.CURRENTAVAIL = CURRENTAVAIL;
		    model.DAYSALLOWEDOUT = DAYSALLOWEDOUT;
		    model.SAMPLETYPESEQNUM = SAMPLETYPESEQNUM;
		    model.DEPOSITAMTREQ = DEPOSITAMTREQ;
		    model.SELLINGPRICE = SELLINGPRICE;
		    model.UNITS = UNITS;
		    model.RFMSCOLORSEQNUM = RFMSCOLORSEQNUM;
		    model.THEBARCODE = THEBARCODE;
		    model.PILE = PILE;
		    model.BACKING = BACKING;
		    model.WIDTH = WIDTH;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        public override string ToString()
        {
            return "SampinvJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal when both are SampinvJsonModel with the same SEQNUM; style, color, stock
            // counts and prices are ignored.
            return (obj != null) && obj is SampinvJsonModel && ((SampinvJsonModel)obj).SEQNUM == SEQNUM;
        }

        public override int GetHashCode()
        {
            // Hashes SEQNUM only, so it agrees with Equals.
            return SEQNUM.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// Returns an empty list for null input and otherwise one entry per element, in order, with
        /// null elements becoming default-valued objects.
        /// </summary>
        public static List<SampinvJsonModel> ToJsonModel(List<Sampinv> models)
        {
            List<SampinvJsonModel> jsonModels = new List<SampinvJsonModel>();
            if (models != null)
            {
                foreach (Sampinv model in models)
                {
                    jsonModels.Add(new SampinvJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
