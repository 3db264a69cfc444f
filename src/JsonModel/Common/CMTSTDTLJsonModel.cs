/*
 * Maps one CMTSTDTL detail record, with its start and stop times and quantities, to and from a
 * JSON-serializable shape. The public constructor copies every field off the domain object for
 * output, and Json.NET builds instances from payloads through the private constructor.
 * GenerateModel copies all seventeen properties back onto a CMTSTDTL. TestDetailID is the identity
 * throughout: it keys the lookup in GenerateModel, equality and the hash code.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMTSTDTLJsonModel
    {
        /// <summary>
        /// Runs when Json.NET deserializes, so any key absent from the payload keeps the value set
        /// here: Date and Time fields stay null, quantities zero and strings empty.
        /// </summary>
        [JsonConstructor]
        private CMTSTDTLJsonModel()
        {
            TestDetailID = 0;
            TestID = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Number = false;
            Type = "";
            StartTime = null;
            StopTime = null;
            StartQty = 0;
            StopQty = 0;
            Completed = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// The this() call runs first, so passing null leaves every property at those defaults.
        /// </summary>
        public CMTSTDTLJsonModel(CMTSTDTL cmtstdtl) : this()
        {
            if (cmtstdtl != null)
            {
                TestDetailID = cmtstdtl.TestDetailID;
                TestID = cmtstdtl.TestID;
                DateCreated = cmtstdtl.DateCreated;
                CreatedBy = cmtstdtl.CreatedBy;
                DateEdited = cmtstdtl.DateEdited;
                EditedBy = cmtstdtl.EditedBy;
                Number = cmtstdtl.Number;
                Type = cmtstdtl.Type;
                StartTime = cmtstdtl.StartTime;
                StopTime = cmtstdtl.StopTime;
                StartQty = cmtstdtl.StartQty;
                StopQty = cmtstdtl.StopQty;
                Completed = cmtstdtl.Completed;
                InsertedBy = cmtstdtl.InsertedBy;
                InsertedDateTime = cmtstdtl.InsertedDateTime;
                LastChangedBy = cmtstdtl.LastChangedBy;
                LastChangedDateTime = cmtstdtl.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int TestDetailID { get; set; }
        /// <summary>
        /// TestID shares its name with the CMTSTHDR key that CMTSTHDRJsonModel exposes as SeqNum,
        /// and it is copied unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public int TestID { get; set; }
        /// <summary>
        /// The Date values go through ZenlavoDateConverter, and the Time values further down go
        /// through ZenlavoTimeConverter, instead of Json.NET's built-in handling. The DateTime?
        /// audit fields at the end use the built-in handling.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string EditedBy { get; set; }
        [JsonProperty]
        public bool Number { get; set; }
        [JsonProperty]
        public string Type { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StartTime { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StopTime { get; set; }
        [JsonProperty]
        public double StartQty { get; set; }
        [JsonProperty]
        public double StopQty { get; set; }
        [JsonProperty]
        public bool Completed { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public CMTSTDTL GenerateModel()
        {
            // When CMTSTDTL.Get finds TestDetailID, the stored object is reused and each field is
            // overwritten from this model. When it returns null, a new CMTSTDTL receives the same
            // values, including the key itself.
            CMTSTDTL model = CMTSTDTL.Get(TestDetailID);
            if (model == null)
            {
                model = new CMTSTDTL();
            }
            model.TestDetailID = TestDetailID;
            model.TestID = TestID;
            model.DateCreated = DateCreated;
            model.CreatedBy = CreatedBy;
            model.DateEdited = DateEdited;
            model.EditedBy = EditedBy;
            model.Number = Number;
            model.Type = Type;
            model.StartTime = StartTime;
            model.StopTime = StopTime;
            model.StartQty = StartQty;
            model.StopQty = StopQty;
            model.Completed = Completed;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "CMTSTDTLJsonModel";
        }

        /// <summary>
        /// Equality looks only at TestDetailID, so a model with ID 7 equals any other with ID 7
        /// even if its times or quantities differ; the hash uses that same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is CMTSTDTLJsonModel) && (((CMTSTDTLJsonModel)obj).TestDetailID == TestDetailID));
        }

        public override int GetHashCode()
        {
            return TestDetailID.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input and one model per element otherwise, in order; null
        /// elements become default-valued models through the constructor.
        /// </summary>
        public static List<CMTSTDTLJsonModel> ToJsonModel(List<CMTSTDTL> models)
        {
            List<CMTSTDTLJsonModel> result = new List<CMTSTDTLJsonModel>();
            if (models != null)
            {
                foreach (CMTSTDTL model in models)
                {
                    result.Add(new CMTSTDTLJsonModel(model));
                }
            }
            return result;
        }
    }
}
