/*
 * Carries one ChtActs record between the model and JSON with Newtonsoft.Json. The public
 * constructor and ToJsonModel copy model values into the properties. GenerateModel looks up the
 * stored ChtActs by SeqNum, falls back to a new one, and writes every property onto it. All
 * values, including the thirteen nullable Budget fields, pass through unchanged in both
 * directions. No custom converters are attached, so Newtonsoft's default handling applies to the
 * doubles, the bool and the DateTime? values.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ChtActsJsonModel
       
    {
        #region Constructor

        /// <summary>
        /// Newtonsoft.Json calls this when deserializing and then sets only the keys present, and
        /// the public constructor chains here first, so these are the values of any missing field.
        /// DCBal, CarryFwdBal and CompareYTD are non-nullable and start at 0. SubstCode and Budget1
        /// to Budget13 start as null, which keeps an absent budget distinct from a zero one.
        /// </summary>
        [JsonConstructor]
        private ChtActsJsonModel()
        {
            ActCode ="";
            SubstCode =null;
            ActName ="";
            ActType ="";
            DCBal =0;
            CarryFwdBal =0;
            CompareYTD =0;
            Budget1 =null;
            Budget2 =null;
            Budget3 =null;
            Budget4 =null;
            Budget5 =null;
            Budget6 =null;
            Budget7 =null;
            Budget8 =null;
            Budget9 =null;
            Budget10 =null;
            Budget11 =null;
            Budget12 =null;
            Budget13 =null;
            InActive =false;
            CFSActType =0;
            SeqNum =0;
            GSTCodeSeqNum =0;
            InsertedBy ="";
            InsertedDateTime =null;
            LastChangedBy ="";
            LastChangedDateTime =null;
         
        }

        /// <summary>
        /// With a null chtacts nothing is copied and the defaults above remain.
        /// </summary>
        public ChtActsJsonModel(ChtActs chtacts) : this()
        {
            if (chtacts != null)
            {
                ActCode = chtacts.ActCode;
                SubstCode = chtacts.SubstCode;
                ActName = chtacts.ActName;
                ActType = chtacts.ActType;
                DCBal = chtacts.DCBal;
                CarryFwdBal = chtacts.CarryFwdBal;
                CompareYTD = chtacts.CompareYTD;
                Budget1 = chtacts.Budget1;
                Budget2 = chtacts.Budget2;
                Budget3 = chtacts.Budget3;
                Budget4 = chtacts.Budget4;
                Budget5 = chtacts.Budget5;
                Budget6 = chtacts.Budget6;
                Budget7 = chtacts.Budget7;
                Budget8 = chtacts.Budget8;
                Budget9 = chtacts.Budget9;
                Budget10 = chtacts.Budget10;
                Budget11 = chtacts.Budget11;
                Budget12 = chtacts.Budget12;
                Budget13 = chtacts.Budget13;
                InActive = chtacts.InActive;
                CFSActType = chtacts.CFSActType;
                SeqNum = chtacts.SeqNum;
                GSTCodeSeqNum = chtacts.GSTCodeSeqNum;
                InsertedBy = chtacts.InsertedBy;
                InsertedDateTime = chtacts.InsertedDateTime;
                LastChangedBy = chtacts.LastChangedBy;
                LastChangedDateTime = chtacts.LastChangedDateTime;
            }
        }

        #endregion Constructor


        [JsonProperty]
        public string ActCode
        { get; set; }

        [JsonProperty]
        public string SubstCode
        { get; set; }

        [JsonProperty]
        public string ActName
        { get; set; }

        [JsonProperty]
        public string ActType
        { get; set; }

        /// <summary>
        /// Unlike the Budget fields this is a plain double, so a JSON null cannot be stored in it,
        /// and Newtonsoft.Json reports an error under its default settings.
        /// </summary>
        [JsonProperty]
        public double DCBal
        { get; set; }

        [JsonProperty]
        public double CarryFwdBal
        { get; set; }

        [JsonProperty]
        public double CompareYTD
        { get; set; }

        /// <summary>
        /// Budget1 through Budget13 are double?, so a null survives the round trip to ChtActs
        /// instead of becoming 0.
        /// </summary>
        [JsonProperty]
        public double? Budget1
        { get; set; }

        [JsonProperty]
        public double? Budget2
        { get; set; }

        [JsonProperty]
        public double? Budget3
        { get; set; }

        [JsonProperty]
        public double? Budget4
        { get; set; }

        [JsonProperty]
        public double? Budget5
        { get; set; }

        [JsonProperty]
        public double? Budget6
        { get; set; }

        [JsonProperty]
        public double? Budget7
        { get; set; }

        [JsonProperty]
        public double? Budget8
        { get; set; }

        [JsonProperty]
        public double? Budget9
        { get; set; }

        [JsonProperty]
        public double? Budget10
        { get; set; }

        [JsonProperty]
        public double? Budget11
        { get; set; }

        [JsonProperty]
        public double? Budget12
        { get; set; }

        [JsonProperty]
        public double? Budget13
        { get; set; }

        [JsonProperty]
        public bool InActive
        { get; set; }

        /// <summary>
        /// CFSActType, SeqNum and GSTCodeSeqNum are plain ints that default to 0. SeqNum is also
        /// the lookup key for GenerateModel and the only field that Equals and GetHashCode use.
        /// </summary>
        [JsonProperty]
        public int CFSActType
        { get; set; }

        [JsonProperty]
        public int SeqNum
        { get; set; }

        [JsonProperty]
        public int GSTCodeSeqNum
        { get; set; }

        [JsonProperty]
        public string InsertedBy
        { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime
        { get; set; }

        [JsonProperty]
        public string LastChangedBy
        { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        { get; set; }

        #region ModelGenerator

        /// <summary>
        /// ChtActs.Get(SeqNum) supplies the stored record, and when it returns null a new ChtActs
        /// is populated instead, so one call covers both existing and new accounts. Nothing here
        /// saves the result; it only returns the filled object.
        /// </summary>
        public ChtActs GenerateModel()
        {
            ChtActs chtacts = ChtActs.Get(SeqNum);

            if (chtacts == null)
            {
                chtacts = new ChtActs();
            }

            chtacts.ActCode = ActCode;
            chtacts.SubstCode = SubstCode;
            chtacts.ActName = ActName;
            chtacts.ActType = ActType;
            chtacts.DCBal = DCBal;
            chtacts.CarryFwdBal = CarryFwdBal;
            chtacts.CompareYTD = CompareYTD;
            chtacts.Budget1 = Budget1;
            chtacts.Budget2 = Budget2;
            chtacts.Budget3 = Budget3;
            chtacts.Budget4 = Budget4;
            chtacts.Budget5 = Budget5;
            chtacts.Budget6 = Budget6;
            chtacts.Budget7 = Budget7;
            chtacts.Budget8 = Budget8;
            chtacts.Budget9 = Budget9;
            chtacts.Budget10 = Budget10;
            chtacts.Budget11 = Budget11;
            chtacts.Budget12 = Budget12;
            chtacts.Budget13 = Budget13;
            chtacts.InActive = InActive;
            chtacts.CFSActType = CFSActType;
            // Writing SeqNum back gives a newly created record the same key the lookup used.
            chtacts.SeqNum = SeqNum;
            chtacts.GSTCodeSeqNum = GSTCodeSeqNum;
            chtacts.InsertedBy = InsertedBy;
            chtacts.InsertedDateTime = InsertedDateTime;
            chtacts.LastChangedBy = LastChangedBy;
            chtacts.LastChangedDateTime = LastChangedDateTime;

            return chtacts;
        }

        #endregion ModelGenerator

        public override string ToString()
        {
            return "ChtActsJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two models with the same SeqNum are equal regardless of their other fields. For
            // example, two default-built models, both at 0, are equal and share a hash code.
            return obj != null && obj is ChtActsJsonModel && ((ChtActsJsonModel)obj).SeqNum== SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #region Static functions

        /// <summary>
        /// A null list yields an empty list. Null entries yield default-filled models, one per
        /// entry, in order.
        /// </summary>
        public static List<ChtActsJsonModel> ToJsonModel(List<ChtActs> models)
        {
            List<ChtActsJsonModel> result = new List<ChtActsJsonModel>();

            if (models != null)
            {
                foreach (ChtActs model in models)
                {
                    result.Add(new ChtActsJsonModel(model));
                }
            }
            return result;
        }

        #endregion Static functions
    }
}
