namespace Zenlavo.JsonModel.Common
{
    #region
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Collections.Generic;
    #endregion
    /// <summary>
    /// (Json Object) Represents E810_997 object table.
    /// </summary>
    [JsonObject]
    public class E810_997JsonModel
    {
        #region Generated Constructors
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. Every segment field starts as
        /// an empty string, so any segment missing from the JSON becomes "" rather than null.
        /// </summary>
        [JsonConstructor]
        private E810_997JsonModel()
        {
            ISA = "";
            ISA_1 = "";
            ISA_2 = "";
            ISA_3 = "";
            ISA_4 = "";
            ISA_5 = "";
            ISA_6 = "";
            ISA_7 = "";
            ISA_8 = "";
            ISA_9 = "";
            ISA_10 = "";
            ISA_11 = "";
            ISA_12 = "";
            ISA_13 = "";
            ISA_14 = "";
            ISA_15 = "";
            ISA_16 = "";
            ISA_End = "";
            GS = "";
            GS_1 = "";
            GS_2 = "";
            GS_3 = "";
            GS_4 = "";
            GS_5 = "";
            GS_6 = "";
            GS_7 = "";
            GS_8 = "";
            GS_End = "";
            ST = "";
            ST_1 = "";
            ST_2 = "";
            ST_End = "";
            AK1 = "";
            AK1_1 = "";
            AK1_2 = "";
            AK1_End = "";
            AK9 = "";
            AK9_1 = "";
            AK9_2 = "";
            AK9_3 = "";
            AK9_4 = "";
            AK9_End = "";
            SE = "";
            SE_1 = "";
            SE_2 = "";
            SE_End = "";
            GE = "";
            GE_1 = "";
            GE_2 = "";
            GE_End = "";
            IEA = "";
            IEA_1 = "";
            IEA_2 = "";
            // The numeric fields and the key start at 0. A deserialized object without Seq_Num
            // therefore looks up key 0 in GenerateModel.
            DocType = 0;
            Direction = "";
            AuditDate = 0;
            AuditTime = 0;
            Seq_Num = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }
        /// <summary>
        /// A null record gives an object that holds only defaults: empty strings for all segments
        /// and zero for every number.
        /// </summary>
        public E810_997JsonModel(E810_997 e810_997) : this()
        {
            if (e810_997 != null)
            {
                ISA = e810_997.ISA;
                ISA_1 = e810_997.ISA_1;
                ISA_2 = e810_997.ISA_2;
                ISA_3 = e810_997.ISA_3;
                ISA_4 = e810_997.ISA_4;
                ISA_5 = e810_997.ISA_5;
                ISA_6 = e810_997.ISA_6;
                ISA_7 = e810_997.ISA_7;
                ISA_8 = e810_997.ISA_8;
                ISA_9 = e810_997.ISA_9;
                ISA_10 = e810_997.ISA_10;
                ISA_11 = e810_997.ISA_11;
                ISA_12 = e810_997.ISA_12;
                ISA_13 = e810_997.ISA_13;
                ISA_14 = e810_997.ISA_14;
                ISA_15 = e810_997.ISA_15;
                ISA_16 = e810_997.ISA_16;
                ISA_End = e810_997.ISA_End;
                GS = e810_997.GS;
                GS_1 = e810_997.GS_1;
                GS_2 = e810_997.GS_2;
                GS_3 = e810_997.GS_3;
                GS_4 = e810_997.GS_4;
                GS_5 = e810_997.GS_5;
                GS_6 = e810_997.GS_6;
                GS_7 = e810_997.GS_7;
                GS_8 = e810_997.GS_8;
                GS_End = e810_997.GS_End;
                ST = e810_997.ST;
                ST_1 = e810_997.ST_1;
                ST_2 = e810_997.ST_2;
                ST_End = e810_997.ST_End;
                AK1 = e810_997.AK1;
                AK1_1 = e810_997.AK1_1;
                AK1_2 = e810_997.AK1_2;
                AK1_End = e810_997.AK1_End;
                AK9 = e810_997.AK9;
                AK9_1 = e810_997.AK9_1;
                AK9_2 = e810_997.AK9_2;
                AK9_3 = e810_997.AK9_3;
                AK9_4 = e810_997.AK9_4;
                AK9_End = e810_997.AK9_End;
                SE = e810_997.SE;
                SE_1 = e810_997.SE_1;
                SE_2 = e810_997.SE_2;
                SE_End = e810_997.SE_End;
                GE = e810_997.GE;
                GE_1 = e810_997.GE_1;
                GE_2 = e810_997.GE_2;
                GE_End = e810_997.GE_End;
                IEA = e810_997.IEA;
                IEA_1 = e810_997.IEA_1;
                IEA_2 = e810_997.IEA_2;
                DocType = e810_997.DocType;
                Direction = e810_997.Direction;
                AuditDate = e810_997.AuditDate;
                AuditTime = e810_997.AuditTime;
                Seq_Num = e810_997.Seq_Num;
                InsertedBy = e810_997.InsertedBy;
                InsertedDateTime = e810_997.InsertedDateTime;
                LastChangedBy = e810_997.LastChangedBy;
                LastChangedDateTime = e810_997.LastChangedDateTime;
            }
        }
        #endregion
        #region Json Model Properties
        /// <summary>
        /// Represents the "ISA" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA { get; set; }
        /// <summary>
        /// Represents the "ISA_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_1 { get; set; }
        /// <summary>
        /// Represents the "ISA_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_2 { get; set; }
        /// <summary>
        /// Represents the "ISA_3" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_3 { get; set; }
        /// <summary>
        /// Represents the "ISA_4" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_4 { get; set; }
        /// <summary>
        /// Represents the "ISA_5" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_5 { get; set; }
        /// <summary>
        /// Represents the "ISA_6" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_6 { get; set; }
        /// <summary>
        /// Represents the "ISA_7" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_7 { get; set; }
        /// <summary>
        /// Represents the "ISA_8" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_8 { get; set; }
        /// <summary>
        /// Represents the "ISA_9" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_9 { get; set; }
        /// <summary>
        /// Represents the "ISA_10" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_10 { get; set; }
        /// <summary>
        /// Represents the "ISA_11" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_11 { get; set; }
        /// <summary>
        /// Represents the "ISA_12" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_12 { get; set; }
        /// <summary>
        /// Represents the "ISA_13" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_13 { get; set; }
        /// <summary>
        /// Represents the "ISA_14" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_14 { get; set; }
        /// <summary>
        /// Represents the "ISA_15" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_15 { get; set; }
        /// <summary>
        /// Represents the "ISA_16" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_16 { get; set; }
        /// <summary>
        /// Represents the "ISA_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ISA_End { get; set; }
        /// <summary>
        /// Represents the "GS" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS { get; set; }
        /// <summary>
        /// Represents the "GS_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_1 { get; set; }
        /// <summary>
        /// Represents the "GS_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_2 { get; set; }
        /// <summary>
        /// Represents the "GS_3" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_3 { get; set; }
        /// <summary>
        /// Represents the "GS_4" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_4 { get; set; }
        /// <summary>
        /// Represents the "GS_5" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_5 { get; set; }
        /// <summary>
        /// Represents the "GS_6" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_6 { get; set; }
        /// <summary>
        /// Represents the "GS_7" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_7 { get; set; }
        /// <summary>
        /// Represents the "GS_8" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_8 { get; set; }
        /// <summary>
        /// Represents the "GS_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GS_End { get; set; }
        /// <summary>
        /// Represents the "ST" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ST { get; set; }
        /// <summary>
        /// Represents the "ST_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ST_1 { get; set; }
        /// <summary>
        /// Represents the "ST_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ST_2 { get; set; }
        /// <summary>
        /// Represents the "ST_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string ST_End { get; set; }
        /// <summary>
        /// Represents the "AK1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK1 { get; set; }
        /// <summary>
        /// Represents the "AK1_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK1_1 { get; set; }
        /// <summary>
        /// Represents the "AK1_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK1_2 { get; set; }
        /// <summary>
        /// Represents the "AK1_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK1_End { get; set; }
        /// <summary>
        /// Represents the "AK9" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9 { get; set; }
        /// <summary>
        /// Represents the "AK9_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9_1 { get; set; }
        /// <summary>
        /// Represents the "AK9_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9_2 { get; set; }
        /// <summary>
        /// Represents the "AK9_3" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9_3 { get; set; }
        /// <summary>
        /// Represents the "AK9_4" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9_4 { get; set; }
        /// <summary>
        /// Represents the "AK9_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string AK9_End { get; set; }
        /// <summary>
        /// Represents the "SE" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string SE { get; set; }
        /// <summary>
        /// Represents the "SE_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string SE_1 { get; set; }
        /// <summary>
        /// Represents the "SE_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string SE_2 { get; set; }
        /// <summary>
        /// Represents the "SE_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string SE_End { get; set; }
        /// <summary>
        /// Represents the "GE" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GE { get; set; }
        /// <summary>
        /// Represents the "GE_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GE_1 { get; set; }
        /// <summary>
        /// Represents the "GE_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GE_2 { get; set; }
        /// <summary>
        /// Represents the "GE_End" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string GE_End { get; set; }
        /// <summary>
        /// Represents the "IEA" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string IEA { get; set; }
        /// <summary>
        /// Represents the "IEA_1" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string IEA_1 { get; set; }
        /// <summary>
        /// Represents the "IEA_2" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string IEA_2 { get; set; }
        /// <summary>
        /// Represents the "DocType" (int) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public int DocType { get; set; }
        /// <summary>
        /// Represents the "Direction" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string Direction { get; set; }
        /// <summary>
        /// Represents the "AuditDate" (int) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public int AuditDate { get; set; }
        /// <summary>
        /// Represents the "AuditTime" (int) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public int AuditTime { get; set; }
        /// <summary>
        /// Represents the "Seq_Num" (int) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public int Seq_Num { get; set; }
        /// <summary>
        /// Represents the "InsertedBy" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Represents the "InsertedDateTime" (DateTime?) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Represents the "LastChangedBy" (string) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Represents the "LastChangedDateTime" (DateTime?) in Json Model  for E810_997 object.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Generate Methods
        /// <summary>
        /// Generate the database model object E810_997 based on its current json model properties.
        /// </summary>
        public E810_997 GenerateModel()
        {
            // Seq_Num is the lookup key, not any of the segment values. A stored record with that
            // key is updated in place, and otherwise a new one is created. All 62 fields are then
            // overwritten, so empty strings from the JSON replace stored values.
            var model = E810_997.Get(Seq_Num);
            if (model == null)
            {
                model = new E810_997();
            }
            model.ISA = ISA;
            model.ISA_1 = ISA_1;
            model.ISA_2 = ISA_2;
            model.ISA_3 = ISA_3;
            model.ISA_4 = ISA_4;
            model.ISA_5 = ISA_5;
            model.ISA_6 = ISA_6;
            model.ISA_7 = ISA_7;
            model.ISA_8 = ISA_8;
            model.ISA_9 = ISA_9;
            model.ISA_10 = ISA_10;
            model.ISA_11 = ISA_11;
            model.ISA_12 = ISA_12;
            model.ISA_13 = ISA_13;
            model.ISA_14 = ISA_14;
            model.ISA_15 = ISA_15;
            model.ISA_16 = ISA_16;
            model.ISA_End = ISA_End;
            model.GS = GS;
            model.GS_1 = GS_1;
            model.GS_2 = GS_2;
            model.GS_3 = GS_3;
            model.GS_4 = GS_4;
            model.GS_5 = GS_5;
            model.GS_6 = GS_6;
            model.GS_7 = GS_7;
            model.GS_8 = GS_8;
            model.GS_End = GS_End;
            model.ST = ST;
            model.ST_1 = ST_1;
            model.ST_2 = ST_2;
            model.ST_End = ST_End;
            model.AK1 = AK1;
            model.AK1_1 = AK1_1;
            model.AK1_2 = AK1_2;
            model.AK1_End = AK1_End;
            model.AK9 = AK9;
            model.AK9_1 = AK9_1;
            model.AK9_2 = AK9_2;
            model.AK9_3 = AK9_3;
            model.AK9_4 = AK9_4;
            model.AK9_End = AK9_End;
            model.SE = SE;
            model.SE_1 = SE_1;
            model.SE_2 = SE_2;
            model.SE_End = SE_End;
            model.GE = GE;
            model.GE_1 = GE_1;
            model.GE_2 = GE_2;
            model.GE_End = GE_End;
            model.IEA = IEA;
            model.IEA_1 = IEA_1;
            model.IEA_2 = IEA_2;
            model.DocType = DocType;
            model.Direction = Direction;
            model.AuditDate = AuditDate;
            model.AuditTime = AuditTime;
            // The key is assigned after the segment fields, so a newly created record ends up with
            // the same Seq_Num that was used for the lookup.
            model.Seq_Num = Seq_Num;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }
        #endregion
        #region Conversions
        /// <summary>
        /// To the string to display the header name for E810_997 as a JsonModel object.
        /// </summary>
        public override string ToString()
        {
            // This returns the fixed type name only and does not include segment contents.
            return string.Format("E810_997JsonModel");
        }
        /// <summary>
        /// Overrides the Equals() for E810_997 as a JsonModel object.
        /// </summary>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // Two records with the same Seq_Num are equal even when every segment differs, so
            // de-duplicating a list keeps only one entry per key.
            return obj != null && obj is E810_997JsonModel && ((E810_997JsonModel)obj).Seq_Num == Seq_Num;
        }
        /// <summary>
        /// Gets the hashcode to compare for E810_997 as a JsonModel object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from Seq_Num alone, which is consistent with Equals.
            return Seq_Num.GetHashCode();
        }
        /// <summary>
        /// Transforms a list of E810_997 model objects to its corresponding JsonModel objects.
        /// </summary>
        public static List<E810_997JsonModel> ToJsonModel(List<E810_997> models)
        {
            // A null input gives an empty list rather than null. A null item becomes an object
            // that holds only defaults.
            List<E810_997JsonModel> jsonModels = new List<E810_997JsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new E810_997JsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
