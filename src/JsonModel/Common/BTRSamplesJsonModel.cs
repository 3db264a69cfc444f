/*
 * Carries a BTRSamples record to and from JSON, keyed by Seqnum. Outgoing data is built from
 * domain records by the public constructor or by ToJsonModel. Incoming JSON is materialised
 * through the private constructor. GenerateModel then copies every field onto the stored record
 * that Get finds for Seqnum, or onto a new one. Equality and hashing use Seqnum alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    [JsonObject]
    public class BTRSamplesJsonModel {

        /// <summary>
        /// Newtonsoft.Json calls this before setting properties, so a field missing from the
        /// incoming JSON keeps these values: empty strings, zero and null dates.
        /// </summary>
        [JsonConstructor]
        private BTRSamplesJsonModel() {
            Seqnum = default(int);
            ProdSeqNum = default(int);
            Sample = "";
            Xtra = "";
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public BTRSamplesJsonModel(BTRSamples btrsamples) : this() {

            // A null source leaves the defaults, e.g. Seqnum 0 and an empty Sample; strings from a
            // real source are copied as they are, null included.
            if (btrsamples != null) {
                Seqnum = btrsamples.Seqnum;
                ProdSeqNum = btrsamples.ProdSeqNum;
                Sample = btrsamples.Sample;
                Xtra = btrsamples.Xtra;
                InsertedBy = btrsamples.InsertedBy;
                InsertedDateTime = btrsamples.InsertedDateTime;
                LastChangedBy = btrsamples.LastChangedBy;
                LastChangedDateTime = btrsamples.LastChangedDateTime;
            }
        }     

        [JsonProperty]
        public int Seqnum { get; set; }
        [JsonProperty]
        public int ProdSeqNum { get; set; }
        [JsonProperty]
        public string Sample { get; set; }
        [JsonProperty]
        public string Xtra { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public BTRSamples GenerateModel() {

            // Reusing the record from Get makes this an update when Seqnum exists; a miss returns
            // null and a fresh record is filled instead. Nothing here saves it.
            BTRSamples model = BTRSamples.Get(Seqnum);

            if (model == null) {
                model = new BTRSamples();
            }

            model.Seqnum = Seqnum;
            model.ProdSeqNum = ProdSeqNum;
            model.Sample = Sample;
            model.Xtra = Xtra;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString() {
            return "BTRSamplesJsonModel";
        }

        public override bool Equals(object obj) {
            // Only Seqnum is compared, so two instances with Seqnum 7 but different Sample text
            // are equal, and a HashSet keeps just one of them.
            return (obj != null && obj is BTRSamplesJsonModel && ((BTRSamplesJsonModel)obj).Seqnum == Seqnum);
        }

        public override int GetHashCode() {
            return Seqnum.GetHashCode();
        }

        public static List<BTRSamplesJsonModel> ToJsonModel(List<BTRSamples> models) {
            List<BTRSamplesJsonModel> jsonModels = new List<BTRSamplesJsonModel>();
            if (models != null) {
                foreach (BTRSamples model in models) {
                    jsonModels.Add(new BTRSamplesJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
