/*
 * Carries a BillShip record, a row of invoice number, line number, item reference and several
 * flags, between the domain model and JSON. The copy constructor reads each model value, and
 * Json.NET fills instances through the private constructor. GenerateModel writes the values back
 * onto the model that BillShip.Get returns for SeqNum, or onto a new one. SeqNum sits after the
 * other data fields, yet it alone is the lookup key and the basis of Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BillShipJsonModel
    {
        [JsonConstructor]
        private BillShipJsonModel()
        {
            Inv_Num = "";
            Line_Num = 0;
            // Pr_Code here is a bool defaulting to false, unlike the string Pr_Code in
            // BaseLineJsonModel. Pr_Code, PickTicketPrinted and AIABilled all start false when the
            // JSON omits them.
            Pr_Code = false;
            Roll_Item_Num = "";
            ItemSeqNum = 0;
            PickTicketPrinted = false;
            AIABilled = false;
            SeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null billship leaves the defaults, giving a blank record with SeqNum 0; ToJsonModel
        /// uses this for null list entries.
        /// </summary>
        public BillShipJsonModel(Zenlavo.Model.Common.BillShip billship)
            : this()
        {
            if (billship != null)
            {
                Inv_Num = billship.Inv_Num;
                // Line_Num is a short, matching the Smallint noted in its summary.
                Line_Num = billship.Line_Num;
                Pr_Code = billship.Pr_Code;
                Roll_Item_Num = billship.Roll_Item_Num;
                ItemSeqNum = billship.ItemSeqNum;
                PickTicketPrinted = billship.PickTicketPrinted;
                AIABilled = billship.AIABilled;
                SeqNum = billship.SeqNum;
                InsertedBy = billship.InsertedBy;
                InsertedDateTime = billship.InsertedDateTime;
                LastChangedBy = billship.LastChangedBy;
                LastChangedDateTime = billship.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Char(10)
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Smallint
        /// </summary>
        [JsonProperty]
        public short Line_Num { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public bool Pr_Code { get; set; }

        /// <summary>
        /// Varchar(50)
        /// </summary>
        [JsonProperty]
        public string Roll_Item_Num { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int ItemSeqNum { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public bool PickTicketPrinted { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public bool AIABilled { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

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
        public Zenlavo.Model.Common.BillShip GenerateModel()
        {
            // Looks up by SeqNum, not by Inv_Num and Line_Num. A non-null result is updated in
            // place, and only a null result creates a new BillShip.
            Zenlavo.Model.Common.BillShip model = Zenlavo.Model.Common.BillShip.Get(SeqNum);

            if (model == null)
            {
                model = new Zenlavo.Model.Common.BillShip();
            }

            // Every value is overwritten, so a flag missing from the JSON is written back as
            // false: a stored AIABilled of true becomes false.
            model.Inv_Num = this.Inv_Num;
            model.Line_Num = this.Line_Num;
            model.Pr_Code = this.Pr_Code;
            model.Roll_Item_Num = this.Roll_Item_Num;
            model.ItemSeqNum = this.ItemSeqNum;
            model.PickTicketPrinted = this.PickTicketPrinted;
            model.AIABilled = this.AIABilled;
            // SeqNum is set here too, which gives a newly created model the key used for the
            // lookup.
            model.SeqNum = this.SeqNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override String ToString()
        {
            return "BillShipJsonModel";
        }

        public override Boolean Equals(Object obj)
        {
            // Equality ignores Inv_Num and Line_Num entirely: two rows with SeqNum 3 are equal
            // whatever their other values.
            return obj != null && obj is BillShipJsonModel && ((BillShipJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes SeqNum only, in line with Equals.
            return SeqNum.GetHashCode();
        }

        public static List<BillShipJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BillShip> models)
        {
            // Returns an empty list for null input and keeps input order, one entry per element.
            List<BillShipJsonModel> jsonModels = new List<BillShipJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BillShip model in models)
                {
                    jsonModels.Add(new BillShipJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
