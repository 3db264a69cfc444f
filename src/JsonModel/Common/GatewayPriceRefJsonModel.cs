/*
 * Moves a GatewayPriceRef record, one price entry keyed by RevelationID, RevSizeID and PriceLevel,
 * between its domain object and JSON handled by Newtonsoft.Json. The public constructor and
 * ToJsonModel copy every field outward. GenerateModel writes a deserialized model onto the stored
 * record with the same SeqNum, or onto a new one. Only SeqNum takes part in Equals and
 * GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class GatewayPriceRefJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor, so anything missing from the JSON keeps these defaults:
        /// empty strings, zero for PriceLevel and Price, and null dates.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private GatewayPriceRefJsonModel()
        {
            SeqNum = 0;
            RevelationID = "";
            RevSizeID = "";
            PriceLevel = 0;
            Price = 0.00f;
            GWFileName = "";
            CreatedDate = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Running this() first means a null gatewaypriceref leaves a model with SeqNum 0 and the
        /// defaults.
        /// </summary>
        public GatewayPriceRefJsonModel(Zenlavo.Model.Common.GatewayPriceRef gatewaypriceref) : this()
        {
            if (gatewaypriceref != null)
            {
                SeqNum = gatewaypriceref.SeqNum;
                RevelationID = gatewaypriceref.RevelationID;
                RevSizeID = gatewaypriceref.RevSizeID;
                PriceLevel = gatewaypriceref.PriceLevel;
                Price = gatewaypriceref.Price;
                GWFileName = gatewaypriceref.GWFileName;
                CreatedDate = gatewaypriceref.CreatedDate;
                InsertedBy = gatewaypriceref.InsertedBy;
                InsertedDateTime = gatewaypriceref.InsertedDateTime;
                LastChangedBy = gatewaypriceref.LastChangedBy;
                LastChangedDateTime = gatewaypriceref.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string RevelationID { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string RevSizeID { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int PriceLevel { get; set; }

        /// <summary>
        /// Price is a float in this model, so any value crossing the JSON boundary is stored at
        /// float precision.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public float Price { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string GWFileName { get; set; }

        /// <summary>
        /// CreatedDate is a plain DateTime? and uses Json.NET's default date handling, unlike the
        /// custom Date converter used in the other models.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public DateTime? CreatedDate { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Starts from the record that Get returns for SeqNum, or a new GatewayPriceRef when Get
        /// returns null, then overwrites every field. An omitted Price in the JSON therefore stores
        /// 0.
        /// </summary>
        public Zenlavo.Model.Common.GatewayPriceRef GenerateModel()
        {
            Zenlavo.Model.Common.GatewayPriceRef gatewaypriceref = Zenlavo.Model.Common.GatewayPriceRef.Get(SeqNum);
            if (gatewaypriceref == null)
                gatewaypriceref = new Zenlavo.Model.Common.GatewayPriceRef();

            gatewaypriceref.SeqNum = SeqNum;
            gatewaypriceref.RevelationID = RevelationID;
            gatewaypriceref.RevSizeID = RevSizeID;
            gatewaypriceref.PriceLevel = PriceLevel;
            gatewaypriceref.Price = Price;
            gatewaypriceref.GWFileName = GWFileName;
            gatewaypriceref.CreatedDate = CreatedDate;
            gatewaypriceref.InsertedBy = InsertedBy;
            gatewaypriceref.InsertedDateTime = InsertedDateTime;
            gatewaypriceref.LastChangedBy = LastChangedBy;
            gatewaypriceref.LastChangedDateTime = LastChangedDateTime;
            return gatewaypriceref;
        }

        public override string ToString()
        {
            return "GatewayPriceRefJsonModel";
        }

        /// <summary>
        /// Equality looks only at SeqNum, so two entries with different prices but the same SeqNum
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is GatewayPriceRefJsonModel && ((GatewayPriceRefJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input returns an empty list, and null elements turn into default models with SeqNum
        /// 0.
        /// </summary>
        public static List<GatewayPriceRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GatewayPriceRef> models)
        {
            List<GatewayPriceRefJsonModel> retval = new List<GatewayPriceRefJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new GatewayPriceRefJsonModel(rec));

            return retval;
        }
    }
}
