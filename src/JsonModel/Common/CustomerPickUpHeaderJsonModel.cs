/*
 * Maps a customer pick-up header between Zenlavo.Model.Common.CustomerPickUpHeader and JSON. The
 * constructor and ToJsonModel copy out of the model. Json.NET fills an instance through the
 * private constructor, and GenerateModel applies the values to the model with the same SeqNum, or
 * to a new one. PickUpDate alone goes through ZenlavoDateConverter; the two audit timestamps use
 * Json.NET's own DateTime handling.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustomerPickUpHeaderJsonModel
    {
        /// <summary>
        /// PickupSignature starts as null, unlike the other strings, so JSON that omits it leaves
        /// it null rather than "". PickUpDate and both timestamps also start null; PickupTime
        /// starts at 0.
        /// </summary>
        [JsonConstructor]
        private CustomerPickUpHeaderJsonModel()
        {
            this.SeqNum = 0;
            this.HeaderSeqNum = 0;
            this.PickUpDate = null;
            this.PickupTime = 0;
            this.PickupName = "";
            this.PickupSignature = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null header yields the defaults above. Otherwise each value, nulls included, replaces
        /// its default.
        /// </summary>
        public CustomerPickUpHeaderJsonModel(Zenlavo.Model.Common.CustomerPickUpHeader customerpickupheader): this()
        {
            if (customerpickupheader != null)
            {
                this.SeqNum = customerpickupheader.SeqNum;
                this.HeaderSeqNum = customerpickupheader.HeaderSeqNum;
                this.PickUpDate = customerpickupheader.PickUpDate;
                this.PickupTime = customerpickupheader.PickupTime;
                this.PickupName = customerpickupheader.PickupName;
                this.PickupSignature = customerpickupheader.PickupSignature;
                this.InsertedBy = customerpickupheader.InsertedBy;
                this.InsertedDateTime = customerpickupheader.InsertedDateTime;
                this.LastChangedBy = customerpickupheader.LastChangedBy;
                this.LastChangedDateTime = customerpickupheader.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int HeaderSeqNum { get; set; }
        /// <summary>
        /// The attribute makes Json.NET read and write this property through ZenlavoDateConverter
        /// instead of its default handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PickUpDate { get; set; }
        [JsonProperty]
        public int PickupTime { get; set; }
        [JsonProperty]
        public string PickupName { get; set; }
        [JsonProperty]
        public string PickupSignature { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The lookup is keyed by SeqNum, not HeaderSeqNum. A header with SeqNum 0 and HeaderSeqNum
        /// 40 is looked up as 0, and both numbers are then written onto the result.
        /// </summary>
        public Zenlavo.Model.Common.CustomerPickUpHeader GenerateModel()
        {
            Zenlavo.Model.Common.CustomerPickUpHeader item = Zenlavo.Model.Common.CustomerPickUpHeader.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.CustomerPickUpHeader();
            }

            item.SeqNum = this.SeqNum;
            item.HeaderSeqNum = this.HeaderSeqNum;
            item.PickUpDate = this.PickUpDate;
            item.PickupTime = this.PickupTime;
            item.PickupName = this.PickupName;
            item.PickupSignature = this.PickupSignature;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        /// <summary>
        /// This returns the fixed type name whatever the contents, so a logged instance shows no
        /// SeqNum or other value.
        /// </summary>
        public override string ToString()
        {
            return "CustomerPickUpHeaderJsonModel";
        }

        /// <summary>
        /// HeaderSeqNum plays no part here. Two headers with SeqNum 3 under different HeaderSeqNum
        /// values are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CustomerPickUpHeaderJsonModel && ((CustomerPickUpHeaderJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and a null element becomes a default-filled header.
        /// Order follows the input.
        /// </summary>
        public static List<CustomerPickUpHeaderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CustomerPickUpHeader> models)
        {
            List<CustomerPickUpHeaderJsonModel> ret = new List<CustomerPickUpHeaderJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CustomerPickUpHeader r in models)
                {
                    ret.Add(new CustomerPickUpHeaderJsonModel(r));
                }
            }
            return ret;
        }
    }
}
