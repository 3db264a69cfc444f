/*
 * Maps one ParComm record between Zenlavo.Model.Common.ParComm and JSON. The public constructor
 * copies a model, and Json.NET fills instances through the private constructor. GenerateModel
 * writes the values back onto the record found by SeqNum, or onto a new one. Prices and
 * percentages are plain double and the other numbers are non-nullable int, so a missing price and
 * a price of 0 end up the same. Equality and hashing rely on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ParCommJsonModel
    {
        /// <summary>
        /// Missing JSON keys keep these defaults. A payload with only SeqNum gives 0 for every
        /// price and commission, false for the bool, and "" for Name and Store.
        /// </summary>
        [JsonConstructor]
        private ParCommJsonModel()
        {
            SeqNum = 0;
            ProdSeqNum = 0;
            ColorSeqNum = 0;
            HighPrice = 0;
            HighComm = 0;
            LowPrice = 0;
            LowComm = 0;
            StdPadPrice = 0;
            PadUpPerc = 0;
            Name = "";
            B1 = false;
            Store = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// A null model is not an error; the instance just keeps the defaults from this().
        /// </summary>
        public ParCommJsonModel(Zenlavo.Model.Common.ParComm parcomm)
            : this()
        {
            if (parcomm != null)
            {
                SeqNum = parcomm.SeqNum;
                ProdSeqNum = parcomm.ProdSeqNum;
                ColorSeqNum = parcomm.ColorSeqNum;
                HighPrice = parcomm.HighPrice;
                HighComm = parcomm.HighComm;
                LowPrice = parcomm.LowPrice;
                LowComm = parcomm.LowComm;
                StdPadPrice = parcomm.StdPadPrice;
                PadUpPerc = parcomm.PadUpPerc;
                Name = parcomm.Name;
                B1 = parcomm.B1;
                Store = parcomm.Store;
                InsertedBy = parcomm.InsertedBy;
                InsertedDateTime = parcomm.InsertedDateTime;
                LastChangedBy = parcomm.LastChangedBy;
                LastChangedDateTime = parcomm.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public int ProdSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public int ColorSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public double HighPrice
        {
            get;
            set;
        }

        [JsonProperty]
        public double HighComm
        {
            get;
            set;
        }

        [JsonProperty]
        public double LowPrice
        {
            get;
            set;
        }

        [JsonProperty]
        public double LowComm
        {
            get;
            set;
        }

        [JsonProperty]
        public double StdPadPrice
        {
            get;
            set;
        }

        [JsonProperty]
        public double PadUpPerc
        {
            get;
            set;
        }

        [JsonProperty]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty]
        public bool B1
        {
            get;
            set;
        }

        [JsonProperty]
        public string Store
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
        /// All sixteen properties are assigned, so a JSON payload without HighPrice sets the stored
        /// HighPrice to 0 rather than keeping the old value.
        /// </summary>
        public Zenlavo.Model.Common.ParComm GenerateModel()
        {
            // When Get has no record for this SeqNum, a new ParComm receives the values, so
            // callers always get an object back.
            Zenlavo.Model.Common.ParComm parcomm = Zenlavo.Model.Common.ParComm.Get(SeqNum);

            if (parcomm == null)
                parcomm = new Zenlavo.Model.Common.ParComm();

            parcomm.SeqNum = SeqNum;
            parcomm.ProdSeqNum = ProdSeqNum;
            parcomm.ColorSeqNum = ColorSeqNum;
            parcomm.HighPrice = HighPrice;
            parcomm.HighComm = HighComm;
            parcomm.LowPrice = LowPrice;
            parcomm.LowComm = LowComm;
            parcomm.StdPadPrice = StdPadPrice;
            parcomm.PadUpPerc = PadUpPerc;
            parcomm.Name = Name;
            parcomm.B1 = B1;
            parcomm.Store = Store;
            parcomm.InsertedBy = InsertedBy;
            parcomm.InsertedDateTime = InsertedDateTime;
            parcomm.LastChangedBy = LastChangedBy;
            parcomm.LastChangedDateTime = LastChangedDateTime;

            return parcomm;
        }

        /// <summary>
        /// Returns the fixed type name, not the record's values.
        /// </summary>
        public override string ToString()
        {
            return "ParCommJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((SeqNum = otherSeqNum))
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two records with SeqNum 4 are equal even if one has HighPrice 100 and the other 250.
            return (obj != null && obj is ParCommJsonModel && ((ParCommJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the only field Equals compares, so equal instances share a hash code.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ParComm Models to a list of ParComm JsonModels
        /// </summary>
        /// <param name="models">List of ParComm Models to convert</param>
        public static List<ParCommJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ParComm> models)
        {
            List<ParCommJsonModel> jsonModels = new List<ParCommJsonModel>();

            // A null list returns empty rather than null. Each element, including a null one, adds
            // one entry in input order.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ParComm model in models)
                {
                    jsonModels.Add(new ParCommJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
