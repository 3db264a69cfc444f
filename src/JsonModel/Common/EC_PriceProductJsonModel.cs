/*
 * Converts between the EC_PriceProduct domain object and a flat shape that Newtonsoft.Json can
 * serialize. Outbound, the public constructor copies every field from a model, and ToJsonModel
 * does that for a whole list. Inbound, the serializer builds an instance through the private
 * constructor and then sets the properties found in the JSON. GenerateModel then writes all of
 * them onto an existing EC_PriceProduct found by SeqNum, or onto a new one. SeqNum alone decides
 * equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class EC_PriceProductJsonModel {
        /// <summary>
        /// Newtonsoft.Json calls this constructor on deserialization, so properties absent from the
        /// JSON keep these defaults. Strings become "", numbers 0, and the two timestamps stay
        /// null.
        /// </summary>
        [JsonConstructor]
        private EC_PriceProductJsonModel() {
            SeqNum = 0;
            PrCode = "";
            SenderID = "";
            Round = "";
            RoundCent = 0;
            RoundCentsHigh = 0;
            RoundCentsLow = 0;
            RoundDollar = 0;
            RoundDollarsHigh = 0;
            RoundDollarsLow = 0;
            RoundToDollarReg = 0;
            RoundToCentReg = 0;
            Formula1 = "";
            Formula2 = "";
            Formula3 = "";
            Formula4 = "";
            Formula5 = "";
            Formula6 = "";
            Formula7 = "";
            Formula8 = "";
            Formula9 = "";
            Formula10 = "";
            Formula11 = "";
            Formula12 = "";
            SRP = "";
            Commission1 = 0;
            Commission2 = 0;
            Commission3 = 0;
            Commission4 = 0;
            Commission5 = 0;
            Commission6 = 0;
            Commission7 = 0;
            Commission8 = 0;
            Commission9 = 0;
            Commission10 = 0;
            Commission11 = 0;
            Commission12 = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() applies the defaults first, so a null argument yields a default
        /// instance with SeqNum 0 rather than an exception. With a non-null model, each value is
        /// copied as is, so a null string on the model replaces the "" default.
        /// </summary>
        public EC_PriceProductJsonModel(EC_PriceProduct ec_priceproduct) : this() {
            if (ec_priceproduct != null) {
                SeqNum = ec_priceproduct.SeqNum;
                PrCode = ec_priceproduct.PrCode;
                SenderID = ec_priceproduct.SenderID;
                Round = ec_priceproduct.Round;
                RoundCent = ec_priceproduct.RoundCent;
                RoundCentsHigh = ec_priceproduct.RoundCentsHigh;
                RoundCentsLow = ec_priceproduct.RoundCentsLow;
                RoundDollar = ec_priceproduct.RoundDollar;
                RoundDollarsHigh = ec_priceproduct.RoundDollarsHigh;
                RoundDollarsLow = ec_priceproduct.RoundDollarsLow;
                RoundToDollarReg = ec_priceproduct.RoundToDollarReg;
                RoundToCentReg = ec_priceproduct.RoundToCentReg;
                Formula1 = ec_priceproduct.Formula1;
                Formula2 = ec_priceproduct.Formula2;
                Formula3 = ec_priceproduct.Formula3;
                Formula4 = ec_priceproduct.Formula4;
                Formula5 = ec_priceproduct.Formula5;
                Formula6 = ec_priceproduct.Formula6;
                Formula7 = ec_priceproduct.Formula7;
                Formula8 = ec_priceproduct.Formula8;
                Formula9 = ec_priceproduct.Formula9;
                Formula10 = ec_priceproduct.Formula10;
                Formula11 = ec_priceproduct.Formula11;
                Formula12 = ec_priceproduct.Formula12;
                SRP = ec_priceproduct.SRP;
                Commission1 = ec_priceproduct.Commission1;
                Commission2 = ec_priceproduct.Commission2;
                Commission3 = ec_priceproduct.Commission3;
                Commission4 = ec_priceproduct.Commission4;
                Commission5 = ec_priceproduct.Commission5;
                Commission6 = ec_priceproduct.Commission6;
                Commission7 = ec_priceproduct.Commission7;
                Commission8 = ec_priceproduct.Commission8;
                Commission9 = ec_priceproduct.Commission9;
                Commission10 = ec_priceproduct.Commission10;
                Commission11 = ec_priceproduct.Commission11;
                Commission12 = ec_priceproduct.Commission12;
                InsertedBy = ec_priceproduct.InsertedBy;
                InsertedDateTime = ec_priceproduct.InsertedDateTime;
                LastChangedBy = ec_priceproduct.LastChangedBy;
                LastChangedDateTime = ec_priceproduct.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Identity key for Equals and GetHashCode, and the lookup key that GenerateModel passes to
        /// EC_PriceProduct.Get.
        /// </summary>
        [JsonProperty]
        public Int32 SeqNum { get; set; }

        [JsonProperty]
        public String PrCode { get; set; }

        [JsonProperty]
        public String SenderID { get; set; }

        [JsonProperty]
        public String Round { get; set; }

        [JsonProperty]
        public Int32 RoundCent { get; set; }

        [JsonProperty]
        public Double RoundCentsHigh { get; set; }

        [JsonProperty]
        public Double RoundCentsLow { get; set; }

        [JsonProperty]
        public Int32 RoundDollar { get; set; }

        [JsonProperty]
        public Int32 RoundDollarsHigh { get; set; }

        [JsonProperty]
        public Int32 RoundDollarsLow { get; set; }

        [JsonProperty]
        public Int32 RoundToDollarReg { get; set; }

        [JsonProperty]
        public Int32 RoundToCentReg { get; set; }

        /// <summary>
        /// Formula1 to Formula12 and Commission1 to Commission12 are plain numbered slots. Each one
        /// is listed separately in the private constructor, the copying constructor and
        /// GenerateModel, so adding or renaming a slot means editing all three.
        /// </summary>
        [JsonProperty]
        public String Formula1 { get; set; }

        [JsonProperty]
        public String Formula2 { get; set; }

        [JsonProperty]
        public String Formula3 { get; set; }

        [JsonProperty]
        public String Formula4 { get; set; }

        [JsonProperty]
        public String Formula5 { get; set; }

        [JsonProperty]
        public String Formula6 { get; set; }

        [JsonProperty]
        public String Formula7 { get; set; }

        [JsonProperty]
        public String Formula8 { get; set; }

        [JsonProperty]
        public String Formula9 { get; set; }

        [JsonProperty]
        public String Formula10 { get; set; }

        [JsonProperty]
        public String Formula11 { get; set; }

        [JsonProperty]
        public String Formula12 { get; set; }

        [JsonProperty]
        public String SRP { get; set; }

        /// <summary>
        /// Commissions are Double, so JSON numbers with fractions round-trip. A missing commission
        /// deserializes as 0, not null.
        /// </summary>
        [JsonProperty]
        public Double Commission1 { get; set; }

        [JsonProperty]
        public Double Commission2 { get; set; }

        [JsonProperty]
        public Double Commission3 { get; set; }

        [JsonProperty]
        public Double Commission4 { get; set; }

        [JsonProperty]
        public Double Commission5 { get; set; }

        [JsonProperty]
        public Double Commission6 { get; set; }

        [JsonProperty]
        public Double Commission7 { get; set; }

        [JsonProperty]
        public Double Commission8 { get; set; }

        [JsonProperty]
        public Double Commission9 { get; set; }

        [JsonProperty]
        public Double Commission10 { get; set; }

        [JsonProperty]
        public Double Commission11 { get; set; }

        [JsonProperty]
        public Double Commission12 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or a missing value leaves no timestamp rather than
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime{ get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Maps this instance back to a domain object. If Get(SeqNum) returns a record, that object
        /// is updated in place and returned. Otherwise a fresh EC_PriceProduct receives the values.
        /// For example, JSON that omits SeqNum arrives with SeqNum 0, so the branch depends on what
        /// Get(0) returns. The method makes no save call itself.
        /// </summary>
        public EC_PriceProduct GenerateModel()
        {
            EC_PriceProduct model = EC_PriceProduct.Get(SeqNum);
            if(model == null)
            {
                model = new EC_PriceProduct();
            }
            // Assigned even when the record was found, so a newly created object also carries the
            // key it was looked up by.
            model.SeqNum = SeqNum;
            model.PrCode = PrCode;
            model.SenderID = SenderID;
            model.Round = Round;
            model.RoundCent = RoundCent;
            model.RoundCentsHigh = RoundCentsHigh;
            model.RoundCentsLow = RoundCentsLow;
            model.RoundDollar = RoundDollar;
            model.RoundDollarsHigh = RoundDollarsHigh;
            model.RoundDollarsLow = RoundDollarsLow;
            model.RoundToDollarReg = RoundToDollarReg;
            model.RoundToCentReg = RoundToCentReg;
            model.Formula1 = Formula1;
            model.Formula2 = Formula2;
            model.Formula3 = Formula3;
            model.Formula4 = Formula4;
            model.Formula5 = Formula5;
            model.Formula6 = Formula6;
            model.Formula7 = Formula7;
            model.Formula8 = Formula8;
            model.Formula9 = Formula9;
            model.Formula10 = Formula10;
            model.Formula11 = Formula11;
            model.Formula12 = Formula12;
            model.SRP = SRP;
            model.Commission1 = Commission1;
            model.Commission2 = Commission2;
            model.Commission3 = Commission3;
            model.Commission4 = Commission4;
            model.Commission5 = Commission5;
            model.Commission6 = Commission6;
            model.Commission7 = Commission7;
            model.Commission8 = Commission8;
            model.Commission9 = Commission9;
            model.Commission10 = Commission10;
            model.Commission11 = Commission11;
            model.Commission12 = Commission12;
            // The audit fields are taken from the JSON as well, so whatever the incoming data
            // holds replaces the stored InsertedBy and LastChanged values.
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Returns the fixed type name, not the field values, so logs show no contents.
        /// </summary>
        public override string ToString()
        {
            return "EC_PriceProductJsonModel";
        }
        /// <summary>
        /// Only SeqNum is compared. Two instances with SeqNum 5 are equal even if every price field
        /// differs, and two unsaved instances that both carry 0 are equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_PriceProductJsonModel && ((EC_PriceProductJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Matches Equals by hashing only SeqNum, so equal instances always fall in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Keeps the order of the input list. A null list gives an empty list rather than null, and
        /// a null element becomes a default instance through the constructor's null check.
        /// </summary>
        public static List<EC_PriceProductJsonModel> ToJsonModel(List<EC_PriceProduct> models)
        {
            List<EC_PriceProductJsonModel>  jsonModels = new List<EC_PriceProductJsonModel>();
            if(models != null)
            {
                foreach(EC_PriceProduct model in models)
                {
                    jsonModels.Add(new EC_PriceProductJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
