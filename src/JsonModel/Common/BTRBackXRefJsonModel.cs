/*
 * Carries a BTRBackXRef model to and from JSON through Json.NET. The public constructor and the
 * static ToJsonModel copy model fields into instances. Json.NET builds instances through the
 * private constructor and then fills the tagged properties. GenerateModel writes every property
 * back onto the object that BTRBackXRef.Get returns for SeqNum, or onto a new one. SeqNum alone
 * decides equality and hashing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BTRBackXRefJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor, so any property missing from the incoming JSON keeps
        /// these defaults: empty strings, zero numbers and null times.
        /// </summary>
        [JsonConstructorAttribute]
        private BTRBackXRefJsonModel()
        {
            this.SeqNum = 0;
            this.ProdSeqNum = 0;
            this.Backing = "";
            this.Xtra = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to the private constructor first means a null argument yields an instance
        /// holding only those defaults instead of throwing.
        /// </summary>
        public BTRBackXRefJsonModel(Zenlavo.Model.Common.BTRBackXRef btrbackxref) : this()
        {
            if (btrbackxref != null)
            {
                this.SeqNum = btrbackxref.SeqNum;
                this.ProdSeqNum = btrbackxref.ProdSeqNum;
                this.Backing = btrbackxref.Backing;
                this.Xtra = btrbackxref.Xtra;
                this.InsertedBy = btrbackxref.InsertedBy;
                this.InsertedDateTime = btrbackxref.InsertedDateTime;
                this.LastChangedBy = btrbackxref.LastChangedBy;
                this.LastChangedDateTime = btrbackxref.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdSeqNum { get; set; }

        [JsonProperty]
        public string Backing { get; set; }

        [JsonProperty]
        public string Xtra { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Zenlavo.Model.Common.BTRBackXRef GenerateModel()
        {
            // SeqNum is the lookup key. Every property, the audit fields included, is then
            // assigned onto whatever object comes back, so the JSON values replace what it held.
            Zenlavo.Model.Common.BTRBackXRef btrbackxref = Zenlavo.Model.Common.BTRBackXRef.Get(this.SeqNum);
            if (btrbackxref == null)
            {
                btrbackxref = new Zenlavo.Model.Common.BTRBackXRef();
            }

            btrbackxref.SeqNum = this.SeqNum;
            btrbackxref.ProdSeqNum = this.ProdSeqNum;
            btrbackxref.Backing = this.Backing;
            btrbackxref.Xtra = this.Xtra;
            btrbackxref.InsertedBy = this.InsertedBy;
            btrbackxref.InsertedDateTime = this.InsertedDateTime;
            btrbackxref.LastChangedBy = this.LastChangedBy;
            btrbackxref.LastChangedDateTime = this.LastChangedDateTime;

            return btrbackxref;
        }

        public override string ToString()
        {
            return "BTRBackXRefJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two instances both left at SeqNum 0 are equal. GetHashCode
        /// hashes the same field, so hashed collections stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is BTRBackXRefJsonModel &&
                ((BTRBackXRefJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// The result has one entry per input element, in the same order. A null list gives an
        /// empty list, and a null element gives an entry with default values.
        /// </summary>
        public static List<BTRBackXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BTRBackXRef> models)
        {
            List<BTRBackXRefJsonModel> jsonModels = new List<BTRBackXRefJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BTRBackXRef model in models)
                {
                    jsonModels.Add(new BTRBackXRefJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
