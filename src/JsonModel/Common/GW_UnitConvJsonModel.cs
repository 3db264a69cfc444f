/*
 * Converts GW_UnitConv objects to and from a JSON-serializable shape that has the same twelve
 * properties. Model objects are copied in through the public constructor or ToJsonModel, and
 * Json.NET fills instances through the private constructor. GenerateModel writes the values back
 * onto the object that GW_UnitConv.Get returns for SeqNum, or onto a new one when Get gives null.
 * Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class GW_UnitConvJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so the defaults set here survive for any property absent
        /// from the incoming JSON. Strings stay "", not null, and timestamps stay null.
        /// </summary>
        [JsonConstructor]
        private GW_UnitConvJsonModel()
        {
            SeqNum                   = 0;
            RevelationStyleNumber    = "";
            SizeID                   = "";
            Factor                   = "";
            FromUnit                 = "";
            ToUnit                   = "";
            SellMultiple             = "";
            PurchaseMultiple         = "";
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// Runs the private constructor first, so passing null leaves every property at its default
        /// instead of throwing.
        /// </summary>
        public GW_UnitConvJsonModel(GW_UnitConv gw_unitconv) : this()
        {
            if (gw_unitconv != null)
            {
                SeqNum                   = gw_unitconv.SeqNum;
                RevelationStyleNumber    = gw_unitconv.RevelationStyleNumber;
                SizeID                   = gw_unitconv.SizeID;
                Factor                   = gw_unitconv.Factor;
                FromUnit                 = gw_unitconv.FromUnit;
                ToUnit                   = gw_unitconv.ToUnit;
                SellMultiple             = gw_unitconv.SellMultiple;
                PurchaseMultiple         = gw_unitconv.PurchaseMultiple;
                InsertedBy               = gw_unitconv.InsertedBy;
                InsertedDateTime         = gw_unitconv.InsertedDateTime;
                LastChangedBy            = gw_unitconv.LastChangedBy;
                LastChangedDateTime      = gw_unitconv.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string RevelationStyleNumber { get; set; }
        [JsonProperty]
        public string SizeID { get; set; }
        /// <summary>
        /// Factor is held as a string, so JSON carries it as text and nothing here parses or checks
        /// it as a number. The same holds for SellMultiple and PurchaseMultiple, and FromUnit and
        /// ToUnit are passed through unchanged.
        /// </summary>
        [JsonProperty]
        public string Factor { get; set; }
        [JsonProperty]
        public string FromUnit { get; set; }
        [JsonProperty]
        public string ToUnit { get; set; }
        [JsonProperty]
        public string SellMultiple { get; set; }
        [JsonProperty]
        public string PurchaseMultiple { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The lookup must come first because it picks the target object. Every property is then
        /// overwritten, the audit fields included, so values on the stored record are replaced
        /// rather than merged. Example: SeqNum 42 with Get returning null gives a new GW_UnitConv
        /// with SeqNum set to 42.
        /// </summary>
        public GW_UnitConv GenerateModel()
        {
            GW_UnitConv subject = GW_UnitConv.Get(SeqNum);
            if (subject == null)
            {
                subject = new GW_UnitConv();
            }
            
            subject.SeqNum                   = SeqNum;
            subject.RevelationStyleNumber    = RevelationStyleNumber;
            subject.SizeID                   = SizeID;
            subject.Factor                   = Factor;
            subject.FromUnit                 = FromUnit;
            subject.ToUnit                   = ToUnit;
            subject.SellMultiple             = SellMultiple;
            subject.PurchaseMultiple         = PurchaseMultiple;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        /// <summary>
        /// Returns the fixed type name with no field values, so text output cannot tell two
        /// instances apart.
        /// </summary>
        public override string ToString() => "GW_UnitConvJsonModel";

        /// <summary>
        /// Compares SeqNum alone. Two conversions with the same SeqNum but different Factor values
        /// count as equal, and all default instances (SeqNum 0) equal one another.
        /// </summary>
        public override bool Equals(object obj) => (obj != null) && (obj is GW_UnitConvJsonModel) && (((GW_UnitConvJsonModel)obj).SeqNum == this.SeqNum);

        public override int GetHashCode() => this.SeqNum.GetHashCode();

        /// <summary>
        /// A null input gives an empty list. Each element, even a null one, gives exactly one
        /// entry, in the same order.
        /// </summary>
        public static List<GW_UnitConvJsonModel> ToJsonModel(List<GW_UnitConv> models)
        {
            List<GW_UnitConvJsonModel> jsonModels = new List<GW_UnitConvJsonModel>();
            if (models != null)
            {
                foreach (GW_UnitConv subject in models)
                {
                    jsonModels.Add(new GW_UnitConvJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
