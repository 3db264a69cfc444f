/*
 * Converts one EC_850Detail entity to and from a JSON-serializable shape, copying every value by
 * property name in both directions. Data comes in either through the public constructor, which
 * copies a loaded entity, or through Json.NET, which uses the private constructor and then sets
 * properties from the JSON. GenerateModel sends the data back by loading the stored entity with
 * the same SeqNum, or making a new one, and overwriting all of its values. SeqNum is the only
 * identity: equality, hashing and the lookup in GenerateModel all depend on it alone. ToJsonModel
 * applies the copying constructor to a whole list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    
    [JsonObject]
    public class EC_850DetailJsonModel
    {
        
        /// <summary>
        /// Json.NET calls this parameterless constructor, then assigns each property found in the
        /// JSON. Because of the defaults set here, a string property missing from the incoming JSON
        /// reads as "" rather than null, and the numbers read as 0. An explicit JSON null still
        /// replaces the "" with null.
        /// </summary>
        [JsonConstructor]
        private EC_850DetailJsonModel()
        {
            SeqNum = 0;
            EC_850Header_SeqNum = 0;
            Inv_Num = "";
            Lin_Num = 0;
            PO1_1 = "";
            PO1_2 = "";
            PO1_3 = "";
            PO1_4 = "";
            PO1_5 = "";
            PO1_6 = "";
            PO1_7 = "";
            PO1_8 = "";
            PO1_9 = "";
            PO1_10 = "";
            PO1_11 = "";
            PO1_14 = "";
            PO1_15 = "";
            PO1_16 = "";
            PO1_17 = "";
            PO1_18 = "";
            PO1_19 = "";
            PO1_20 = "";
            PO1_21 = "";
            PO1_22 = "";
            PO1_23 = "";
            MEA_01_1 = "";
            MEA_02_1 = "";
            MEA_03_1 = "";
            MEA_04_1 = "";
            MEA_05_1 = "";
            MEA_06_1 = "";
            MEA_07_1 = "";
            MEA_01_2 = "";
            MEA_02_2 = "";
            MEA_03_2 = "";
            MEA_04_2 = "";
            MEA_05_2 = "";
            MEA_06_2 = "";
            MEA_07_2 = "";
            PID_01_Struc = "";
            PID_03_Struc = "";
            PID_04_Struc = "";
            PID_05_Struc = "";
            REF_01_Move = "";
            REF_02_Move = "";
            REF_01_Promo = "";
            REF_02_Promo = "";
            MSG_01 = "";
            SAC_1 = "";
            SAC_4 = "";
            SAC_5 = "";
            SAC_15 = "";
            InsertedBy = "";
            // The two timestamps start as null, so a JSON document without them leaves them unset
            // rather than at DateTime.MinValue.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so a null entity yields a model of pure
        /// defaults with SeqNum 0 instead of throwing. Values are copied as they are, so a null
        /// string on the entity replaces the "" default, and a model built this way can carry nulls
        /// that the JSON path would not create.
        /// </summary>
        public EC_850DetailJsonModel(Zenlavo.Model.Common.EC_850Detail ec_850detail)
            : this()
        {
            // Without this guard every property read below would throw a NullReferenceException
            // when ToJsonModel passes a null list element through.
            if (ec_850detail != null)
            {
                SeqNum = ec_850detail.SeqNum;
                EC_850Header_SeqNum = ec_850detail.EC_850Header_SeqNum;
                Inv_Num = ec_850detail.Inv_Num;
                Lin_Num = ec_850detail.Lin_Num;
                PO1_1 = ec_850detail.PO1_1;
                PO1_2 = ec_850detail.PO1_2;
                PO1_3 = ec_850detail.PO1_3;
                PO1_4 = ec_850detail.PO1_4;
                PO1_5 = ec_850detail.PO1_5;
                PO1_6 = ec_850detail.PO1_6;
                PO1_7 = ec_850detail.PO1_7;
                PO1_8 = ec_850detail.PO1_8;
                PO1_9 = ec_850detail.PO1_9;
                PO1_10 = ec_850detail.PO1_10;
                PO1_11 = ec_850detail.PO1_11;
                PO1_14 = ec_850detail.PO1_14;
                PO1_15 = ec_850detail.PO1_15;
                PO1_16 = ec_850detail.PO1_16;
                PO1_17 = ec_850detail.PO1_17;
                PO1_18 = ec_850detail.PO1_18;
                PO1_19 = ec_850detail.PO1_19;
                PO1_20 = ec_850detail.PO1_20;
                PO1_21 = ec_850detail.PO1_21;
                PO1_22 = ec_850detail.PO1_22;
                PO1_23 = ec_850detail.PO1_23;
                MEA_01_1 = ec_850detail.MEA_01_1;
                MEA_02_1 = ec_850detail.MEA_02_1;
                MEA_03_1 = ec_850detail.MEA_03_1;
                MEA_04_1 = ec_850detail.MEA_04_1;
                MEA_05_1 = ec_850detail.MEA_05_1;
                MEA_06_1 = ec_850detail.MEA_06_1;
                MEA_07_1 = ec_850detail.MEA_07_1;
                MEA_01_2 = ec_850detail.MEA_01_2;
                MEA_02_2 = ec_850detail.MEA_02_2;
                MEA_03_2 = ec_850detail.MEA_03_2;
                MEA_04_2 = ec_850detail.MEA_04_2;
                MEA_05_2 = ec_850detail.MEA_05_2;
                MEA_06_2 = ec_850detail.MEA_06_2;
                MEA_07_2 = ec_850detail.MEA_07_2;
                PID_01_Struc = ec_850detail.PID_01_Struc;
                PID_03_Struc = ec_850detail.PID_03_Struc;
                PID_04_Struc = ec_850detail.PID_04_Struc;
                PID_05_Struc = ec_850detail.PID_05_Struc;
                REF_01_Move = ec_850detail.REF_01_Move;
                REF_02_Move = ec_850detail.REF_02_Move;
                REF_01_Promo = ec_850detail.REF_01_Promo;
                REF_02_Promo = ec_850detail.REF_02_Promo;
                MSG_01 = ec_850detail.MSG_01;
                SAC_1 = ec_850detail.SAC_1;
                SAC_4 = ec_850detail.SAC_4;
                SAC_5 = ec_850detail.SAC_5;
                SAC_15 = ec_850detail.SAC_15;
                InsertedBy = ec_850detail.InsertedBy;
                InsertedDateTime = ec_850detail.InsertedDateTime;
                LastChangedBy = ec_850detail.LastChangedBy;
                LastChangedDateTime = ec_850detail.LastChangedDateTime;
            }
        }

        
        /// <summary>
        /// Identity key for this record. Equals, GetHashCode and the lookup in GenerateModel all
        /// use this value, so changing it on a model makes that model target a different stored
        /// record.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        
        /// <summary>
        /// Copied unchanged in both directions. Nothing in this class checks that it refers to an
        /// existing record.
        /// </summary>
        [JsonProperty]
        public int EC_850Header_SeqNum { get; set; }
        
        [JsonProperty]
        public string Inv_Num { get; set; }
        
        /// <summary>
        /// Declared as short, so a JSON number outside -32768 to 32767 cannot be read into it, and
        /// deserialization fails instead of truncating the value.
        /// </summary>
        [JsonProperty]
        public short Lin_Num { get; set; }
        
        [JsonProperty]
        public string PO1_1 { get; set; }
        
        [JsonProperty]
        public string PO1_2 { get; set; }
        
        [JsonProperty]
        public string PO1_3 { get; set; }
        
        [JsonProperty]
        public string PO1_4 { get; set; }
        
        [JsonProperty]
        public string PO1_5 { get; set; }
        
        [JsonProperty]
        public string PO1_6 { get; set; }
        
        [JsonProperty]
        public string PO1_7 { get; set; }
        
        [JsonProperty]
        public string PO1_8 { get; set; }
        
        [JsonProperty]
        public string PO1_9 { get; set; }
        
        [JsonProperty]
        public string PO1_10 { get; set; }
        
        [JsonProperty]
        public string PO1_11 { get; set; }
        
        [JsonProperty]
        public string PO1_14 { get; set; }
        
        [JsonProperty]
        public string PO1_15 { get; set; }
        
        [JsonProperty]
        public string PO1_16 { get; set; }
        
        [JsonProperty]
        public string PO1_17 { get; set; }
        
        [JsonProperty]
        public string PO1_18 { get; set; }
        
        [JsonProperty]
        public string PO1_19 { get; set; }
        
        [JsonProperty]
        public string PO1_20 { get; set; }
        
        [JsonProperty]
        public string PO1_21 { get; set; }
        
        [JsonProperty]
        public string PO1_22 { get; set; }
        
        [JsonProperty]
        public string PO1_23 { get; set; }
        
        [JsonProperty]
        public string MEA_01_1 { get; set; }
        
        [JsonProperty]
        public string MEA_02_1 { get; set; }
        
        [JsonProperty]
        public string MEA_03_1 { get; set; }
        
        [JsonProperty]
        public string MEA_04_1 { get; set; }
        
        [JsonProperty]
        public string MEA_05_1 { get; set; }
        
        [JsonProperty]
        public string MEA_06_1 { get; set; }
        
        [JsonProperty]
        public string MEA_07_1 { get; set; }
        
        [JsonProperty]
        public string MEA_01_2 { get; set; }
        
        [JsonProperty]
        public string MEA_02_2 { get; set; }
        
        [JsonProperty]
        public string MEA_03_2 { get; set; }
        
        [JsonProperty]
        public string MEA_04_2 { get; set; }
        
        [JsonProperty]
        public string MEA_05_2 { get; set; }
        
        [JsonProperty]
        public string MEA_06_2 { get; set; }
        
        [JsonProperty]
        public string MEA_07_2 { get; set; }
        
        [JsonProperty]
        public string PID_01_Struc { get; set; }
        
        [JsonProperty]
        public string PID_03_Struc { get; set; }
        
        [JsonProperty]
        public string PID_04_Struc { get; set; }
        
        [JsonProperty]
        public string PID_05_Struc { get; set; }
        
        [JsonProperty]
        public string REF_01_Move { get; set; }
        
        [JsonProperty]
        public string REF_02_Move { get; set; }
        
        [JsonProperty]
        public string REF_01_Promo { get; set; }
        
        [JsonProperty]
        public string REF_02_Promo { get; set; }
        
        [JsonProperty]
        public string MSG_01 { get; set; }
        
        [JsonProperty]
        public string SAC_1 { get; set; }
        
        [JsonProperty]
        public string SAC_4 { get; set; }
        
        [JsonProperty]
        public string SAC_5 { get; set; }
        
        [JsonProperty]
        public string SAC_15 { get; set; }
        
        [JsonProperty]
        public string InsertedBy { get; set; }
        
        /// <summary>
        /// Nullable, so either a JSON null or a missing value leaves the timestamp empty.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        
        [JsonProperty]
        public string LastChangedBy { get; set; }
        
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from the stored entity when Get finds one, so any entity state that is not one of
        /// the properties copied below survives the round trip. Every copied property is then
        /// overwritten with this model's value, including the Inserted and LastChanged audit
        /// fields, so whatever the JSON supplied replaces the stored values, even a null or "".
        /// </summary>
        public Zenlavo.Model.Common.EC_850Detail GenerateModel()
        {
            Zenlavo.Model.Common.EC_850Detail ec_850detail = Zenlavo.Model.Common.EC_850Detail.Get(SeqNum);

            // Get returning null is treated as a record that does not exist yet, so a model whose
            // SeqNum matches nothing becomes a new entity with the same field values.
            if (ec_850detail == null)
            {
                ec_850detail = new Zenlavo.Model.Common.EC_850Detail();
            }

            // Assigned even on the entity that Get just returned, where it already matches, so
            // that a newly created entity carries the key the caller sent.
            ec_850detail.SeqNum = SeqNum;
            ec_850detail.EC_850Header_SeqNum = EC_850Header_SeqNum;
            ec_850detail.Inv_Num = Inv_Num;
            ec_850detail.Lin_Num = Lin_Num;
            ec_850detail.PO1_1 = PO1_1;
            ec_850detail.PO1_2 = PO1_2;
            ec_850detail.PO1_3 = PO1_3;
            ec_850detail.PO1_4 = PO1_4;
            ec_850detail.PO1_5 = PO1_5;
            ec_850detail.PO1_6 = PO1_6;
            ec_850detail.PO1_7 = PO1_7;
            ec_850detail.PO1_8 = PO1_8;
            ec_850detail.PO1_9 = PO1_9;
            ec_850detail.PO1_10 = PO1_10;
            ec_850detail.PO1_11 = PO1_11;
            ec_850detail.PO1_14 = PO1_14;
            ec_850detail.PO1_15 = PO1_15;
            ec_850detail.PO1_16 = PO1_16;
            ec_850detail.PO1_17 = PO1_17;
            ec_850detail.PO1_18 = PO1_18;
            ec_850detail.PO1_19 = PO1_19;
            ec_850detail.PO1_20 = PO1_20;
            ec_850detail.PO1_21 = PO1_21;
            ec_850detail.PO1_22 = PO1_22;
            ec_850detail.PO1_23 = PO1_23;
            ec_850detail.MEA_01_1 = MEA_01_1;
            ec_850detail.MEA_02_1 = MEA_02_1;
            ec_850detail.MEA_03_1 = MEA_03_1;
            ec_850detail.MEA_04_1 = MEA_04_1;
            ec_850detail.MEA_05_1 = MEA_05_1;
            ec_850detail.MEA_06_1 = MEA_06_1;
            ec_850detail.MEA_07_1 = MEA_07_1;
            ec_850detail.MEA_01_2 = MEA_01_2;
            ec_850detail.MEA_02_2 = MEA_02_2;
            ec_850detail.MEA_03_2 = MEA_03_2;
            ec_850detail.MEA_04_2 = MEA_04_2;
            ec_850detail.MEA_05_2 = MEA_05_2;
            ec_850detail.MEA_06_2 = MEA_06_2;
            ec_850detail.MEA_07_2 = MEA_07_2;
            ec_850detail.PID_01_Struc = PID_01_Struc;
            ec_850detail.PID_03_Struc = PID_03_Struc;
            ec_850detail.PID_04_Struc = PID_04_Struc;
            ec_850detail.PID_05_Struc = PID_05_Struc;
            ec_850detail.REF_01_Move = REF_01_Move;
            ec_850detail.REF_02_Move = REF_02_Move;
            ec_850detail.REF_01_Promo = REF_01_Promo;
            ec_850detail.REF_02_Promo = REF_02_Promo;
            ec_850detail.MSG_01 = MSG_01;
            ec_850detail.SAC_1 = SAC_1;
            ec_850detail.SAC_4 = SAC_4;
            ec_850detail.SAC_5 = SAC_5;
            ec_850detail.SAC_15 = SAC_15;
            ec_850detail.InsertedBy = InsertedBy;
            ec_850detail.InsertedDateTime = InsertedDateTime;
            ec_850detail.LastChangedBy = LastChangedBy;
            ec_850detail.LastChangedDateTime = LastChangedDateTime;

            return ec_850detail;
        }

        /// <summary>
        /// Returns only the type name and no field values, so logging a model this way shows
        /// nothing about its contents.
        /// </summary>
        public override string ToString()
        {
            return "EC_850DetailJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields hold.
        /// For example, two models built from null entities both have SeqNum 0 and compare equal,
        /// so a HashSet or Distinct keeps only one of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is test is false for null and for any other type, so the cast that follows
            // cannot fail.
            return (
              (obj != null)
              && (obj is EC_850DetailJsonModel)
              && (((EC_850DetailJsonModel)obj).SeqNum == SeqNum)
              );
        }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals: models that are equal always produce
        /// the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list produces an empty list rather than null, so callers can enumerate the result
        /// without a check. The order of the input is kept, one output per input element. A null
        /// element does not throw; for example, [a, null, b] becomes three models, and the middle
        /// one holds only the defaults, with SeqNum 0.
        /// </summary>
        public static List<EC_850DetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_850Detail> models)
        {
            List<EC_850DetailJsonModel> jsonModels = new List<EC_850DetailJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.EC_850Detail model in models)
                {
                    // Each element goes through the copying constructor, so the null and value
                    // rules described there apply here to each element.
                    jsonModels.Add(new EC_850DetailJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
