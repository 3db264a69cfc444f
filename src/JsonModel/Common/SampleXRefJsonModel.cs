/*
 * Transfers cross-reference records between Zenlavo.Model.Common.SampleXRef and JSON through
 * Newtonsoft.Json. Each record carries PriceListSeqNum, SampleTypeSeqNum and the Using and
 * FlagForDelete flags. The constructors and ToJsonModel fill this shape, and GenerateModel writes
 * it back onto the record that SampleXRef.Get finds by SeqNum, or onto a new one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SampleXRefJsonModel
    {
        #region Constructors

        /// <summary>
        /// Chosen by Newtonsoft.Json for deserialization. Both flags start false, so JSON that
        /// omits Using or FlagForDelete leaves them false.
        /// </summary>
        [JsonConstructor]
        private SampleXRefJsonModel()
        {
            SeqNum = 0;
            PriceListSeqNum = 0;
            SampleTypeSeqNum = 0;
            Using = false;
            FlagForDelete = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the defaults constructor first; a null samplexref yields all zeros, false flags and
        /// empty strings.
        /// </summary>
        public SampleXRefJsonModel(Zenlavo.Model.Common.SampleXRef samplexref)
            : this()
        {
            if (samplexref != null)
            {
                SeqNum = samplexref.SeqNum;
                PriceListSeqNum = samplexref.PriceListSeqNum;
                SampleTypeSeqNum = samplexref.SampleTypeSeqNum;
                FlagForDelete = samplexref.FlagForDelete;
                Using = samplexref.Using;
                InsertedBy = samplexref.InsertedBy;
                InsertedDateTime = samplexref.InsertedDateTime;
                LastChangedBy = samplexref.LastChangedBy;
                LastChangedDateTime = samplexref.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        
        [JsonProperty]
        public int PriceListSeqNum { get; set; }
        
        [JsonProperty]
        public int SampleTypeSeqNum { get; set; }
        
        [JsonProperty]
        public bool Using { get; set; }

        [JsonProperty]
        public bool FlagForDelete { get; set; }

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
        /// Get supplies the object to update, and a null result is replaced by a new SampleXRef.
        /// Every property is then overwritten, including both flags. For example, a stored record
        /// with Using true becomes false if the JSON omitted Using. The two foreign seq numbers are
        /// copied as given and not checked here.
        /// </summary>
        public Zenlavo.Model.Common.SampleXRef GenerateModel()
        {
            Zenlavo.Model.Common.SampleXRef samplexref = Zenlavo.Model.Common.SampleXRef.Get(SeqNum);

            if(samplexref == null) {
                samplexref = new Zenlavo.Model.Common.SampleXRef();
            }

            samplexref.SeqNum = SeqNum;
            samplexref.PriceListSeqNum = PriceListSeqNum;
            samplexref.SampleTypeSeqNum = SampleTypeSeqNum;
            samplexref.Using = Using;
            samplexref.FlagForDelete = FlagForDelete;
            samplexref.InsertedBy = InsertedBy;
            samplexref.InsertedDateTime = InsertedDateTime;
            samplexref.LastChangedBy = LastChangedBy;
            samplexref.LastChangedDateTime = LastChangedDateTime;

            return samplexref;
        }

        public override string ToString()
        {
            return "SampleXRefJsonModel";
        }

        /// <summary>
        /// Compares only SeqNum. Two models with SeqNum 4 but different PriceListSeqNum values are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SampleXRefJsonModel) == true)
            {
                return ((SampleXRefJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the hash of SeqNum so that equal models share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list becomes an empty list. Each input element, null or not, adds exactly one
        /// model.
        /// </summary>
        public static List<SampleXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SampleXRef> models)
        {
            List<SampleXRefJsonModel> jsonModel = new List<SampleXRefJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SampleXRef sample in models)
                {
                    jsonModel.Add(new SampleXRefJsonModel(sample));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
