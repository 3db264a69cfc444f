/*
 * Maps one line record between Zenlavo.Model.Common.OEBLine and its JSON form. A model is copied
 * in through the public constructor, and Json.NET fills instances through the private one.
 * GenerateModel writes the values back onto the model found by SEQNUM, or onto a new one. Most
 * columns are nullable here, so a JSON null or missing key stays distinct from a real zero on the
 * way through. Equality and hashing depend on SEQNUM alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class OEBLineJsonModel
    {
        /// <summary>
        /// Unlike the string defaults in the neighbouring models, most properties start as null
        /// here. Only INV_NUM, InsertedBy and LastChangedBy start as "", and SEQNUM starts as 0. So
        /// JSON lacking PR_CODE leaves it null, but JSON lacking INV_NUM leaves it "".
        /// </summary>
        [JsonConstructor]
        private OEBLineJsonModel()
        {
            SEQNUM = 0;
            PR_CODE = null;
            INV_NUM = "";
            ROLL_ITEM_NUM = null;
            STYLE = null;
            COLOR = null;
            QTY = null;
            NET_COST = null;
            GRS_COST = null;
            FREIGHT = null;
            PRICE = null;
            LINE_TOT = null;
            WIDTH = null;
            PROF_PERC = null;
            ITEMSEQNUM = null;
            SUPPLIER = null;
            SERIALNUM = null;
            USETAXLINE = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// This chains to this() so the defaults above are in place first. With a null model the
        /// copy is skipped and those defaults remain.
        /// </summary>
        public OEBLineJsonModel(Zenlavo.Model.Common.OEBLine oebline)
            : this()
        {
            if (oebline != null)
            {
                SEQNUM = oebline.SEQNUM;
                PR_CODE = oebline.PR_CODE;
                INV_NUM = oebline.INV_NUM;
                ROLL_ITEM_NUM = oebline.ROLL_ITEM_NUM;
                STYLE = oebline.STYLE;
                COLOR = oebline.COLOR;
                QTY = oebline.QTY;
                NET_COST = oebline.NET_COST;
                GRS_COST = oebline.GRS_COST;
                FREIGHT = oebline.FREIGHT;
                PRICE = oebline.PRICE;
                LINE_TOT = oebline.LINE_TOT;
                WIDTH = oebline.WIDTH;
                PROF_PERC = oebline.PROF_PERC;
                ITEMSEQNUM = oebline.ITEMSEQNUM;
                SUPPLIER = oebline.SUPPLIER;
                SERIALNUM = oebline.SERIALNUM;
                USETAXLINE = oebline.USETAXLINE;
                InsertedBy = oebline.InsertedBy;
                InsertedDateTime = oebline.InsertedDateTime;
                LastChangedBy = oebline.LastChangedBy;
                LastChangedDateTime = oebline.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public int SEQNUM
        {
            get;
            set;
        }

        [JsonProperty]
        public string PR_CODE
        {
            get;
            set;
        }

        [JsonProperty]
        public string INV_NUM
        {
            get;
            set;
        }

        [JsonProperty]
        public string ROLL_ITEM_NUM
        {
            get;
            set;
        }

        [JsonProperty]
        public string STYLE
        {
            get;
            set;
        }

        [JsonProperty]
        public string COLOR
        {
            get;
            set;
        }

        /// <summary>
        /// The type is nullable so that a missing or JSON-null quantity stays null rather than
        /// becoming 0. The same holds for the cost, price, width and percentage values below.
        /// </summary>
        [JsonProperty]
        public System.Nullable<double> QTY
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> NET_COST
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> GRS_COST
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> FREIGHT
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> PRICE
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> LINE_TOT
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> WIDTH
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<double> PROF_PERC
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<int> ITEMSEQNUM
        {
            get;
            set;
        }

        [JsonProperty]
        public string SUPPLIER
        {
            get;
            set;
        }

        [JsonProperty]
        public string SERIALNUM
        {
            get;
            set;
        }

        /// <summary>
        /// This has three states: true, false, or null when the source gives no value.
        /// </summary>
        [JsonProperty]
        public System.Nullable<bool> USETAXLINE
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get;
            set;
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// Every property is copied onto the target, nulls included. A line read from JSON without
        /// FREIGHT therefore clears the stored FREIGHT to null instead of leaving it unchanged.
        /// </summary>
        public Zenlavo.Model.Common.OEBLine GenerateModel()
        {
            // SEQNUM is the lookup key. When Get returns null, a new OEBLine is created and filled
            // with the same values, so the result is never null.
            Zenlavo.Model.Common.OEBLine oebline = Zenlavo.Model.Common.OEBLine.Get(SEQNUM);

            if (oebline == null)
                oebline = new Zenlavo.Model.Common.OEBLine();

            oebline.SEQNUM = SEQNUM;
            oebline.PR_CODE = PR_CODE;
            oebline.INV_NUM = INV_NUM;
            oebline.ROLL_ITEM_NUM = ROLL_ITEM_NUM;
            oebline.STYLE = STYLE;
            oebline.COLOR = COLOR;
            oebline.QTY = QTY;
            oebline.NET_COST = NET_COST;
            oebline.GRS_COST = GRS_COST;
            oebline.FREIGHT = FREIGHT;
            oebline.PRICE = PRICE;
            oebline.LINE_TOT = LINE_TOT;
            oebline.WIDTH = WIDTH;
            oebline.PROF_PERC = PROF_PERC;
            oebline.ITEMSEQNUM = ITEMSEQNUM;
            oebline.SUPPLIER = SUPPLIER;
            oebline.SERIALNUM = SERIALNUM;
            oebline.USETAXLINE = USETAXLINE;
            oebline.InsertedBy = InsertedBy;
            oebline.InsertedDateTime = InsertedDateTime;
            oebline.LastChangedBy = LastChangedBy;
            oebline.LastChangedDateTime = LastChangedDateTime;

            return oebline;
        }

        /// <summary>
        /// Gives the constant type name, not the line's contents.
        /// </summary>
        public override string ToString()
        {
            return "OEBLineJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((SEQNUM = otherSEQNUM))
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two lines with SEQNUM 12 compare equal even if their QTY values are 1 and 40.
            return (obj != null && obj is OEBLineJsonModel && ((OEBLineJsonModel)obj).SEQNUM == SEQNUM);
        }

        public override int GetHashCode()
        {
            // This uses the same single field as Equals, which keeps the two consistent for
            // dictionaries and hash sets.
            return SEQNUM.GetHashCode();
        }

        /// <summary>
        /// Convert a list of OEBLine Models to a list of OEBLine JsonModels
        /// </summary>
        /// <param name="models">List of OEBLine Models to convert</param>
        public static List<OEBLineJsonModel> ToJsonModel(List<Zenlavo.Model.Common.OEBLine> models)
        {
            List<OEBLineJsonModel> jsonModels = new List<OEBLineJsonModel>();

            // Null input yields an empty list. Otherwise the output keeps the input order with one
            // entry per element, and a null element becomes a default instance.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.OEBLine model in models)
                {
                    jsonModels.Add(new OEBLineJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
