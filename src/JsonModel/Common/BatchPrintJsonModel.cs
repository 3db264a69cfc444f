/*
 * Maps a BatchPrint record, with upper-case names such as SEQNUM and INV_NUM, between the domain
 * model and JSON. The copy constructor takes values from the model, and Json.NET fills instances
 * through the private constructor. GenerateModel writes every value onto the model that
 * BatchPrint.Get returns for SEQNUM, or onto a new one. Four Date fields pass through
 * ZenlavoDateConverter, and SEQNUM is the key for the lookup, Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Unnamed [JsonProperty] attributes keep the C# casing in the JSON keys. Most keys are
    /// therefore upper case, while Store and the four audit keys are mixed case, unless serializer
    /// settings rename them.
    /// </summary>
    [JsonObject]
    public class BatchPrintJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor. The four Date fields default to null, and
        /// ZenlavoDateConverter handles them during serialization.
        /// </summary>
        [JsonConstructor]
        private BatchPrintJsonModel()
        {
            // Strings default to empty and STATUS to false, so a JSON body missing them
            // deserializes to those values rather than null.
            SEQNUM = 0;
            TYPE = "";
            INV_NUM = "";
            CUST_NAME = "";
            CUST_ZIP = "";
            JOB_NAME = "";
            JOB_ZIP = "";
            INV_DATE = null;
            INVPRTDATE = null;
            DEL_DATE = null;
            DATEENTERED = null;
            NAME = "";
            STATUS = false;
            USERNAME = "";
            Store = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies every value one-to-one, including the four Date fields, which may be null.
        /// </summary>
        public BatchPrintJsonModel(Zenlavo.Model.Common.BatchPrint batchprint)
            : this()
        {
            // A null batchprint leaves the defaults, so the result is a blank record with SEQNUM
            // 0.
            if (batchprint != null)
            {
                SEQNUM = batchprint.SEQNUM;
                TYPE = batchprint.TYPE;
                INV_NUM = batchprint.INV_NUM;
                CUST_NAME = batchprint.CUST_NAME;
                CUST_ZIP = batchprint.CUST_ZIP;
                JOB_NAME = batchprint.JOB_NAME;
                JOB_ZIP = batchprint.JOB_ZIP;
                INV_DATE = batchprint.INV_DATE;
                INVPRTDATE = batchprint.INVPRTDATE;
                DEL_DATE = batchprint.DEL_DATE;
                DATEENTERED = batchprint.DATEENTERED;
                NAME = batchprint.NAME;
                STATUS = batchprint.STATUS;
                USERNAME = batchprint.USERNAME;
                Store = batchprint.Store;
                InsertedBy = batchprint.InsertedBy;
                InsertedDateTime = batchprint.InsertedDateTime;
                LastChangedBy = batchprint.LastChangedBy;
                LastChangedDateTime = batchprint.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int SEQNUM { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string TYPE { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string INV_NUM { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string CUST_NAME { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string CUST_ZIP { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string JOB_NAME { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string JOB_ZIP { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date INV_DATE { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date INVPRTDATE { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DEL_DATE { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DATEENTERED { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string NAME { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public Boolean STATUS { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string USERNAME { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// Inserted by
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Last changed by
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// Last changed datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Generate a model from the JSON model
        /// </summary>
        public Zenlavo.Model.Common.BatchPrint GenerateModel()
        {
            // The lookup key is SEQNUM, matching the model's upper-case name; a default-built
            // object looks up 0.
            Zenlavo.Model.Common.BatchPrint model = Zenlavo.Model.Common.BatchPrint.Get(SEQNUM);

            // Only when Get returns null is a new BatchPrint made; it takes SEQNUM from the
            // assignment that follows.
            if (model == null)
            {
                model = new Zenlavo.Model.Common.BatchPrint();
            }

            // All values are overwritten, so a key absent from the JSON replaces the stored value
            // with its default. A stored STATUS of true turns false if the JSON lacks STATUS.
            model.SEQNUM = this.SEQNUM;
            model.TYPE = this.TYPE;
            model.INV_NUM = this.INV_NUM;
            model.CUST_NAME = this.CUST_NAME;
            model.CUST_ZIP = this.CUST_ZIP;
            model.JOB_NAME = this.JOB_NAME;
            model.JOB_ZIP = this.JOB_ZIP;
            // The Date values assigned here are as ZenlavoDateConverter read them, and a null here
            // clears the corresponding date on the model.
            model.INV_DATE = this.INV_DATE;
            model.INVPRTDATE = this.INVPRTDATE;
            model.DEL_DATE = this.DEL_DATE;
            model.DATEENTERED = this.DATEENTERED;
            model.NAME = this.NAME;
            model.STATUS = this.STATUS;
            model.USERNAME = this.USERNAME;
            model.Store = this.Store;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            // Returns the instance from Get when there was one, with its values replaced, rather
            // than a copy.
            return model;
        }

        public override String ToString()
        {
            // Returns a fixed type name only, without SEQNUM or any other value.
            return "BatchPrintJsonModel";
        }

        public override Boolean Equals(Object obj)
        {
            // Compares SEQNUM only, so two entries with different INV_NUM values but the same
            // SEQNUM are equal.
            return obj != null && obj is BatchPrintJsonModel && ((BatchPrintJsonModel)obj).SEQNUM == SEQNUM;
        }

        public override int GetHashCode()
        {
            // Hashing SEQNUM alone keeps this consistent with Equals; do not change SEQNUM while
            // the object is a key in a hashed collection.
            return SEQNUM.GetHashCode();
        }

        public static List<BatchPrintJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BatchPrint> models)
        {
            // A null input list gives this empty list back, never null.
            List<BatchPrintJsonModel> jsonModels = new List<BatchPrintJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BatchPrint model in models)
                {
                    // Keeps input order, one entry per element; a null element becomes a blank
                    // entry with SEQNUM 0.
                    jsonModels.Add(new BatchPrintJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
