/*
 * Converts order origin records between Zenlavo.Model.Common.OrderOrigin and JSON. The public
 * constructor copies from a model, and Json.NET uses the private constructor when reading.
 * GenerateModel writes back onto the record found by SeqNum, or onto a new one. Equality and
 * hashing rest on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class OrderOriginJsonModel
    {
        /// <summary>
        /// These defaults apply to any property the JSON omits, so {"SeqNum":3} gives Origin "" and
        /// null date-times.
        /// </summary>
        [JsonConstructor]
        private OrderOriginJsonModel()
        {
            SeqNum = 0;
            Origin = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// A null model leaves the instance at the defaults set by this().
        /// </summary>
        public OrderOriginJsonModel(Zenlavo.Model.Common.OrderOrigin orderorigin)
            : this()
        {
            if (orderorigin != null)
            {
                SeqNum = orderorigin.SeqNum;
                Origin = orderorigin.Origin;
                InsertedBy = orderorigin.InsertedBy;
                InsertedDateTime = orderorigin.InsertedDateTime;
                LastChangedBy = orderorigin.LastChangedBy;
                LastChangedDateTime = orderorigin.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string Origin
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get;
            set;
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// All six properties are written, so an Origin missing from the JSON overwrites the stored
        /// Origin with "".
        /// </summary>
        public Zenlavo.Model.Common.OrderOrigin GenerateModel()
        {
            Zenlavo.Model.Common.OrderOrigin orderorigin = Zenlavo.Model.Common.OrderOrigin.Get(SeqNum);

            // If Get finds no match, a new OrderOrigin is filled, so the result is never null.
            if (orderorigin == null)
                orderorigin = new Zenlavo.Model.Common.OrderOrigin();

            orderorigin.SeqNum = SeqNum;
            orderorigin.Origin = Origin;
            orderorigin.InsertedBy = InsertedBy;
            orderorigin.InsertedDateTime = InsertedDateTime;
            orderorigin.LastChangedBy = LastChangedBy;
            orderorigin.LastChangedDateTime = LastChangedDateTime;

            return orderorigin;
        }

        /// <summary>
        /// Returns the fixed type name only.
        /// </summary>
        public override string ToString()
        {
            return "OrderOriginJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((SeqNum = otherSeqNum))
        /// </summary>
        public override bool Equals(object obj)
        {
            // SeqNum 3 with Origin "Web" equals SeqNum 3 with Origin "Phone".
            return (obj != null && obj is OrderOriginJsonModel && ((OrderOriginJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the field that Equals compares, keeping the two consistent.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of OrderOrigin Models to a list of OrderOrigin JsonModels
        /// </summary>
        /// <param name="models">List of OrderOrigin Models to convert</param>
        public static List<OrderOriginJsonModel> ToJsonModel(List<Zenlavo.Model.Common.OrderOrigin> models)
        {
            List<OrderOriginJsonModel> jsonModels = new List<OrderOriginJsonModel>();

            // Null input returns an empty list, and a null element becomes a default instance with
            // SeqNum 0.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.OrderOrigin model in models)
                {
                    jsonModels.Add(new OrderOriginJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
