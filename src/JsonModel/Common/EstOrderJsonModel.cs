/*
 * Moves an EstOrder record between the Zenlavo.Model.Common.EstOrder domain object and JSON
 * handled by Newtonsoft.Json. Going out, the public constructor or ToJsonModel copies each field
 * from the domain object. Coming in, Json.NET builds the model through the private constructor and
 * fills its properties, and GenerateModel then writes them onto the stored record with the same
 * SeqNum, or onto a new one. SeqNum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class EstOrderJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor when deserializing, so any property missing from
        /// the JSON keeps these defaults: empty strings for text, zero for the ids, and null for
        /// the dates.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private EstOrderJsonModel()
        {
            SeqNum = 0;
            EstimateNum = "";
            InvoiceNum = "";
            ExportDate = null;
            SourceID = 0;
            DestinationID = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Chaining to this() first sets the defaults, so a null estorder gives a model with SeqNum
        /// 0 and empty values instead of throwing.
        /// </summary>
        public EstOrderJsonModel(Zenlavo.Model.Common.EstOrder estorder) : this()
        {
            if (estorder != null)
            {
                SeqNum = estorder.SeqNum;
                EstimateNum = estorder.EstimateNum;
                InvoiceNum = estorder.InvoiceNum;
                ExportDate = estorder.ExportDate;
                SourceID = estorder.SourceID;
                DestinationID = estorder.DestinationID;
                InsertedBy = estorder.InsertedBy;
                InsertedDateTime = estorder.InsertedDateTime;
                LastChangedBy = estorder.LastChangedBy;
                LastChangedDateTime = estorder.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string EstimateNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InvoiceNum { get; set; }

        /// <summary>
        /// ExportDate uses the Date converter, not the default DateTime handling, because it is an
        /// Zenlavo.Model.Types.Date.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ExportDate { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int SourceID { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int DestinationID { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Looks up the record by SeqNum and creates a new EstOrder when Get returns null. Every
        /// field is then overwritten, so a property left out of the incoming JSON resets the stored
        /// value to the constructor default instead of keeping it.
        /// </summary>
        public Zenlavo.Model.Common.EstOrder GenerateModel()
        {
            Zenlavo.Model.Common.EstOrder estorder = Zenlavo.Model.Common.EstOrder.Get(SeqNum);
            if (estorder == null)
                estorder = new Zenlavo.Model.Common.EstOrder();

            estorder.SeqNum = SeqNum;
            estorder.EstimateNum = EstimateNum;
            estorder.InvoiceNum = InvoiceNum;
            estorder.ExportDate = ExportDate;
            estorder.SourceID = SourceID;
            estorder.DestinationID = DestinationID;
            estorder.InsertedBy = InsertedBy;
            estorder.InsertedDateTime = InsertedDateTime;
            estorder.LastChangedBy = LastChangedBy;
            estorder.LastChangedDateTime = LastChangedDateTime;
            return estorder;
        }

        /// <summary>
        /// Returns only the type name, so logging a model shows none of its field values.
        /// </summary>
        public override string ToString()
        {
            return "EstOrderJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, even if every other field differs;
        /// null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EstOrderJsonModel && ((EstOrderJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals, so a hash set keeps one model per
        /// SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, never null. A null element still adds a model, because
        /// the constructor skips copying and leaves the defaults, with SeqNum 0.
        /// </summary>
        public static List<EstOrderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EstOrder> models)
        {
            List<EstOrderJsonModel> retval = new List<EstOrderJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new EstOrderJsonModel(rec));

            return retval;
        }
    }
}
