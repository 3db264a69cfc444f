/*
 * Converts product URL records between Zenlavo.Model.Common.ProdURL and a flat shape that
 * Newtonsoft.Json serializes. The public constructor and ToJsonModel copy domain values out. After
 * deserialization, GenerateModel copies them back onto the stored record found by SeqNum, or onto
 * a new one. SeqNum therefore drives the lookup, Equals and GetHashCode alike.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ProdURLJsonModel
    {
        #region Constructors

        /// <summary>
        /// Newtonsoft.Json builds instances through this private constructor and then assigns only
        /// the properties present in the JSON. Anything missing keeps these defaults: zeros, empty
        /// strings, false and null timestamps.
        /// </summary>
        [JsonConstructor]
        private ProdURLJsonModel()
        {
            SeqNum = 0;
            ColorSeqNum = 0;
            Description = "";
            URL = "";
            Custom = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults constructor, so a null produrl gives a model with SeqNum 0 and
        /// empty strings instead of throwing.
        /// </summary>
        public ProdURLJsonModel(Zenlavo.Model.Common.ProdURL produrl)
            : this()
        {
            if (produrl != null)
            {
                SeqNum = produrl.SeqNum;
                ColorSeqNum = produrl.ColorSeqNum;
                Description = produrl.Description;
                URL = produrl.URL;
                Custom = produrl.Custom;
                InsertedBy = produrl.InsertedBy;
                InsertedDateTime = produrl.InsertedDateTime;
                LastChangedBy = produrl.LastChangedBy;
                LastChangedDateTime = produrl.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        
        [JsonProperty]
        public string Description { get; set; }
        
        [JsonProperty]
        public string URL { get; set; }
        
        [JsonProperty]
        public bool Custom { get; set; }
        
        [JsonProperty]
        public string InsertedBy { get; set; }
        
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        
        [JsonProperty]
        public string LastChangedBy { get; set; }
        
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        

        #endregion

        #region Methods

        /// <summary>
        /// Get runs before any copying because its result decides which object gets filled; when it
        /// returns null, a fresh ProdURL is used. All nine properties, including the audit fields,
        /// are then overwritten with this instance's values. For example, JSON without a URL writes
        /// an empty URL onto the fetched record.
        /// </summary>
        public Zenlavo.Model.Common.ProdURL GenerateModel()
        {
            Zenlavo.Model.Common.ProdURL produrl = Zenlavo.Model.Common.ProdURL.Get(SeqNum);

            if(produrl == null) {
                produrl = new Zenlavo.Model.Common.ProdURL();
            }

            produrl.SeqNum = SeqNum;
            produrl.ColorSeqNum = ColorSeqNum;
            produrl.Description = Description;
            produrl.URL = URL;
            produrl.Custom = Custom;
            produrl.InsertedBy = InsertedBy;
            produrl.InsertedDateTime = InsertedDateTime;
            produrl.LastChangedBy = LastChangedBy;
            produrl.LastChangedDateTime = LastChangedDateTime;

            return produrl;
        }

        public override string ToString()
        {
            return "ProdURLJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only. Two models with SeqNum 7 but different URLs are equal, and so are
        /// two default models that both hold SeqNum 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is ProdURLJsonModel) == true)
            {
                return ((ProdURLJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes SeqNum alone, so models that Equals treats as equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, never null. A null element still adds a default-filled
        /// model, because the constructor accepts null.
        /// </summary>
        public static List<ProdURLJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProdURL> models)
        {
            List<ProdURLJsonModel> jsonModel = new List<ProdURLJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ProdURL prod in models)
                {
                    jsonModel.Add(new ProdURLJsonModel(prod));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
