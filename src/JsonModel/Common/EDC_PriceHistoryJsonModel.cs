/*
 * Carries one price-history record between the Zenlavo.Model.Common.EDC_PriceHistory model and
 * JSON. The record holds twelve numbered prices, each with a nullable change date and a formula
 * string, plus further numeric cost fields and audit fields. Data leaves the model through the
 * copying constructor or the static ToJsonModel list helper. It comes back through Newtonsoft.Json
 * deserialization, which uses the private constructor, followed by GenerateModel. GenerateModel
 * finds the stored record by SeqNum and overwrites it, so SeqNum is the key that ties a JSON
 * object to its model and the only basis of Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property below carries an explicit JsonProperty attribute, so each one is included
    /// when the object is serialized or deserialized.
    /// </summary>
    [JsonObject]
    public class EDC_PriceHistoryJsonModel
    {
        /// <summary>
        /// Marked JsonConstructor so Newtonsoft.Json can create instances through this private
        /// constructor and then set properties from the JSON. Any property missing from the JSON
        /// keeps the default set here. The public constructor chains to it, so these defaults hold
        /// on both paths.
        /// </summary>
        [JsonConstructor]
        private EDC_PriceHistoryJsonModel()
        {
            // Numeric fields start at 0, so an object deserialized without SeqNum is looked up as
            // key 0 by GenerateModel.
            SeqNum = 0;
            PricelistSeqNum = 0;
            Price1 = 0;
            Price2 = 0;
            Price3 = 0;
            Price4 = 0;
            Price5 = 0;
            Price6 = 0;
            Price7 = 0;
            Price8 = 0;
            Price9 = 0;
            Price10 = 0;
            Price11 = 0;
            Price12 = 0;
            // Change dates start as null rather than a date value, which is why they are declared
            // DateTime?.
            LastPriceChangePrice1 = null;
            LastPriceChangePrice2 = null;
            LastPriceChangePrice3 = null;
            LastPriceChangePrice4 = null;
            LastPriceChangePrice5 = null;
            LastPriceChangePrice6 = null;
            LastPriceChangePrice7 = null;
            LastPriceChangePrice8 = null;
            LastPriceChangePrice9 = null;
            LastPriceChangePrice10 = null;
            LastPriceChangePrice11 = null;
            LastPriceChangePrice12 = null;
            // Formula strings start empty rather than null.
            Formula1 = "";
            Formula2 = "";
            Formula3 = "";
            Formula4 = "";
            Formula5 = "";
            Formula6 = "";
            Formula7 = "";
            Formula8 = "";
            Formula9 = "";
            Formula10 = "";
            Formula11 = "";
            Formula12 = "";
            // The remaining numeric cost fields also default to 0.
            Roll_Price = 0;
            Cut_Price = 0;
            Contract_Labor = 0;
            Retail_Labor = 0;
            Load = 0;
            FreeNumeric = 0;
            Freight_Factor = 0;
            PadCost = 0;
            SpecialRoll = 0;
            SpecialCut = 0;
            PurRebate = 0;
            AdvRebate = 0;
            // Audit fields follow the same scheme: names start empty and timestamps start null.
            // GenerateModel copies these defaults straight into the model when the JSON leaves
            // them out, replacing whatever the stored record held.
            RecordDate = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Builds the JSON form from a model. Chaining to this() first means a null argument yields
        /// an object holding only the defaults (SeqNum 0, prices 0, dates null, strings empty)
        /// instead of throwing.
        /// </summary>
        public EDC_PriceHistoryJsonModel(Zenlavo.Model.Common.EDC_PriceHistory edc_pricehistory) : this ()
        {
            if (edc_pricehistory != null)
            {
                // Every model field is copied one to one with no conversion. A field added to the
                // model must also be added here, to the properties and to GenerateModel, or it is
                // lost on the round trip.
                SeqNum = edc_pricehistory.SeqNum; 
                PricelistSeqNum = edc_pricehistory.PricelistSeqNum; 
                Price1 = edc_pricehistory.Price1; 
                Price2 = edc_pricehistory.Price2; 
                Price3 = edc_pricehistory.Price3; 
                Price4 = edc_pricehistory.Price4; 
                Price5 = edc_pricehistory.Price5; 
                Price6 = edc_pricehistory.Price6; 
                Price7 = edc_pricehistory.Price7; 
                Price8 = edc_pricehistory.Price8; 
                Price9 = edc_pricehistory.Price9; 
                Price10 = edc_pricehistory.Price10; 
                Price11 = edc_pricehistory.Price11; 
                Price12 = edc_pricehistory.Price12; 
                // A null change date on the model stays null here.
                LastPriceChangePrice1 = edc_pricehistory.LastPriceChangePrice1; 
                LastPriceChangePrice2 = edc_pricehistory.LastPriceChangePrice2; 
                LastPriceChangePrice3 = edc_pricehistory.LastPriceChangePrice3; 
                LastPriceChangePrice4 = edc_pricehistory.LastPriceChangePrice4; 
                LastPriceChangePrice5 = edc_pricehistory.LastPriceChangePrice5; 
                LastPriceChangePrice6 = edc_pricehistory.LastPriceChangePrice6; 
                LastPriceChangePrice7 = edc_pricehistory.LastPriceChangePrice7; 
                LastPriceChangePrice8 = edc_pricehistory.LastPriceChangePrice8; 
                LastPriceChangePrice9 = edc_pricehistory.LastPriceChangePrice9; 
                LastPriceChangePrice10 = edc_pricehistory.LastPriceChangePrice10; 
                LastPriceChangePrice11 = edc_pricehistory.LastPriceChangePrice11; 
                LastPriceChangePrice12 = edc_pricehistory.LastPriceChangePrice12; 
                // Strings are copied as they are, so a null formula on the model replaces the
                // empty default with null.
                Formula1 = edc_pricehistory.Formula1; 
                Formula2 = edc_pricehistory.Formula2; 
                Formula3 = edc_pricehistory.Formula3; 
                Formula4 = edc_pricehistory.Formula4; 
                Formula5 = edc_pricehistory.Formula5; 
                Formula6 = edc_pricehistory.Formula6; 
                Formula7 = edc_pricehistory.Formula7; 
                Formula8 = edc_pricehistory.Formula8; 
                Formula9 = edc_pricehistory.Formula9; 
                Formula10 = edc_pricehistory.Formula10; 
                Formula11 = edc_pricehistory.Formula11; 
                Formula12 = edc_pricehistory.Formula12; 
                Roll_Price = edc_pricehistory.Roll_Price; 
                Cut_Price = edc_pricehistory.Cut_Price; 
                Contract_Labor = edc_pricehistory.Contract_Labor; 
                Retail_Labor = edc_pricehistory.Retail_Labor; 
                Load = edc_pricehistory.Load; 
                FreeNumeric = edc_pricehistory.FreeNumeric; 
                Freight_Factor = edc_pricehistory.Freight_Factor; 
                PadCost = edc_pricehistory.PadCost; 
                SpecialRoll = edc_pricehistory.SpecialRoll; 
                SpecialCut = edc_pricehistory.SpecialCut; 
                PurRebate = edc_pricehistory.PurRebate; 
                AdvRebate = edc_pricehistory.AdvRebate; 
                RecordDate = edc_pricehistory.RecordDate; 
                InsertedBy = edc_pricehistory.InsertedBy; 
                InsertedDateTime = edc_pricehistory.InsertedDateTime; 
                LastChangedBy = edc_pricehistory.LastChangedBy; 
                LastChangedDateTime = edc_pricehistory.LastChangedDateTime; 
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PricelistSeqNum { get; set; }

        /// <summary>
        /// Prices are numbered 1 to 12, and the LastPriceChangePrice and Formula properties below
        /// use the same numbers.
        /// </summary>
        [JsonProperty]
        public Double Price1 { get; set; }

        [JsonProperty]
        public Double Price2 { get; set; }

        [JsonProperty]
        public Double Price3 { get; set; }

        [JsonProperty]
        public Double Price4 { get; set; }

        [JsonProperty]
        public Double Price5 { get; set; }

        [JsonProperty]
        public Double Price6 { get; set; }

        [JsonProperty]
        public Double Price7 { get; set; }

        [JsonProperty]
        public Double Price8 { get; set; }

        [JsonProperty]
        public Double Price9 { get; set; }

        [JsonProperty]
        public Double Price10 { get; set; }

        [JsonProperty]
        public Double Price11 { get; set; }

        [JsonProperty]
        public Double Price12 { get; set; }

        /// <summary>
        /// Nullable, so a price without a recorded change date is written as a JSON null.
        /// </summary>
        [JsonProperty]
        public DateTime? LastPriceChangePrice1 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice2 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice3 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice4 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice5 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice6 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice7 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice8 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice9 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice10 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice11 { get; set; }

        [JsonProperty]
        public DateTime? LastPriceChangePrice12 { get; set; }

        [JsonProperty]
        public string Formula1 { get; set; }

        [JsonProperty]
        public string Formula2 { get; set; }

        [JsonProperty]
        public string Formula3 { get; set; }

        [JsonProperty]
        public string Formula4 { get; set; }

        [JsonProperty]
        public string Formula5 { get; set; }

        [JsonProperty]
        public string Formula6 { get; set; }

        [JsonProperty]
        public string Formula7 { get; set; }

        [JsonProperty]
        public string Formula8 { get; set; }

        [JsonProperty]
        public string Formula9 { get; set; }

        [JsonProperty]
        public string Formula10 { get; set; }

        [JsonProperty]
        public string Formula11 { get; set; }

        [JsonProperty]
        public string Formula12 { get; set; }

        [JsonProperty]
        public Double Roll_Price { get; set; }

        [JsonProperty]
        public Double Cut_Price { get; set; }

        [JsonProperty]
        public Double Contract_Labor { get; set; }

        [JsonProperty]
        public Double Retail_Labor { get; set; }

        [JsonProperty]
        public Double Load { get; set; }

        [JsonProperty]
        public Double FreeNumeric { get; set; }

        [JsonProperty]
        public Double Freight_Factor { get; set; }

        [JsonProperty]
        public Double PadCost { get; set; }

        [JsonProperty]
        public Double SpecialRoll { get; set; }

        [JsonProperty]
        public Double SpecialCut { get; set; }

        [JsonProperty]
        public Double PurRebate { get; set; }

        [JsonProperty]
        public Double AdvRebate { get; set; }

        /// <summary>
        /// Nullable like the change dates, so an unset date is written as a JSON null.
        /// </summary>
        [JsonProperty]
        public DateTime? RecordDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Turns the JSON data back into a model. It fetches the stored record with
        /// EDC_PriceHistory.Get(SeqNum), starts a new one if none comes back, and then writes every
        /// property over it. The method returns the model without saving it itself.
        /// </summary>
        public Zenlavo.Model.Common.EDC_PriceHistory GenerateModel()
        {
            Zenlavo.Model.Common.EDC_PriceHistory edc_pricehistory = Zenlavo.Model.Common.EDC_PriceHistory.Get(SeqNum);
            // When Get finds nothing, a fresh model is created, so this one method serves both
            // updating a stored record and building a new one.
            if (edc_pricehistory == null)
            {
                edc_pricehistory = new Zenlavo.Model.Common.EDC_PriceHistory();
            }
            // SeqNum is written back even onto a fresh model. A new record built from JSON with
            // SeqNum 42 therefore carries 42 and not the new model's own starting value.
            edc_pricehistory.SeqNum = SeqNum; 
            edc_pricehistory.PricelistSeqNum = PricelistSeqNum; 
            edc_pricehistory.Price1 = Price1; 
            edc_pricehistory.Price2 = Price2; 
            edc_pricehistory.Price3 = Price3; 
            edc_pricehistory.Price4 = Price4; 
            edc_pricehistory.Price5 = Price5; 
            edc_pricehistory.Price6 = Price6; 
            edc_pricehistory.Price7 = Price7; 
            edc_pricehistory.Price8 = Price8; 
            edc_pricehistory.Price9 = Price9; 
            edc_pricehistory.Price10 = Price10; 
            edc_pricehistory.Price11 = Price11; 
            edc_pricehistory.Price12 = Price12; 
            edc_pricehistory.LastPriceChangePrice1 = LastPriceChangePrice1; 
            edc_pricehistory.LastPriceChangePrice2 = LastPriceChangePrice2; 
            edc_pricehistory.LastPriceChangePrice3 = LastPriceChangePrice3; 
            edc_pricehistory.LastPriceChangePrice4 = LastPriceChangePrice4; 
            edc_pricehistory.LastPriceChangePrice5 = LastPriceChangePrice5; 
            edc_pricehistory.LastPriceChangePrice6 = LastPriceChangePrice6; 
            edc_pricehistory.LastPriceChangePrice7 = LastPriceChangePrice7; 
            edc_pricehistory.LastPriceChangePrice8 = LastPriceChangePrice8; 
            edc_pricehistory.LastPriceChangePrice9 = LastPriceChangePrice9; 
            edc_pricehistory.LastPriceChangePrice10 = LastPriceChangePrice10; 
            edc_pricehistory.LastPriceChangePrice11 = LastPriceChangePrice11; 
            edc_pricehistory.LastPriceChangePrice12 = LastPriceChangePrice12; 
            edc_pricehistory.Formula1 = Formula1; 
            edc_pricehistory.Formula2 = Formula2; 
            edc_pricehistory.Formula3 = Formula3; 
            edc_pricehistory.Formula4 = Formula4; 
            edc_pricehistory.Formula5 = Formula5; 
            edc_pricehistory.Formula6 = Formula6; 
            edc_pricehistory.Formula7 = Formula7; 
            edc_pricehistory.Formula8 = Formula8; 
            edc_pricehistory.Formula9 = Formula9; 
            edc_pricehistory.Formula10 = Formula10; 
            edc_pricehistory.Formula11 = Formula11; 
            edc_pricehistory.Formula12 = Formula12; 
            edc_pricehistory.Roll_Price = Roll_Price; 
            edc_pricehistory.Cut_Price = Cut_Price; 
            edc_pricehistory.Contract_Labor = Contract_Labor; 
            edc_pricehistory.Retail_Labor = Retail_Labor; 
            edc_pricehistory.Load = Load; 
            edc_pricehistory.FreeNumeric = FreeNumeric; 
            edc_pricehistory.Freight_Factor = Freight_Factor; 
            edc_pricehistory.PadCost = PadCost; 
            edc_pricehistory.SpecialRoll = SpecialRoll; 
            edc_pricehistory.SpecialCut = SpecialCut; 
            edc_pricehistory.PurRebate = PurRebate; 
            edc_pricehistory.AdvRebate = AdvRebate; 
            edc_pricehistory.RecordDate = RecordDate; 
            // Audit fields are taken from this object too, not kept from the stored record. A JSON
            // object that leaves out InsertedBy therefore replaces the stored name with an empty
            // string.
            edc_pricehistory.InsertedBy = InsertedBy; 
            edc_pricehistory.InsertedDateTime = InsertedDateTime; 
            edc_pricehistory.LastChangedBy = LastChangedBy; 
            edc_pricehistory.LastChangedDateTime = LastChangedDateTime; 
            return edc_pricehistory;
        }

        /// <summary>
        /// Returns the fixed type name only, so logged instances show neither SeqNum nor any price.
        /// </summary>
        public override string ToString()
        {
            return "EDC_PriceHistoryJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other fields
        /// hold. For example, two objects with SeqNum 7 but different Price1 values compare equal,
        /// and so do two objects that both still hold the default SeqNum 0.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is EDC_PriceHistoryJsonModel && ((EDC_PriceHistoryJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals. SeqNum has a public setter, so it
        /// must not change while the object sits in a HashSet or serves as a Dictionary key, or
        /// later lookups will miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts models to JSON models in the same order. A null list yields an empty list
        /// rather than null. A null element yields a default-valued entry with SeqNum 0, so a list
        /// of three with one null gives three entries.
        /// </summary>
        public static List<EDC_PriceHistoryJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_PriceHistory> models)
        {
            var model_list = new List<EDC_PriceHistoryJsonModel>();
            if (models != null)
            {
                foreach(var model in models)
                {
                    model_list.Add(new EDC_PriceHistoryJsonModel(model));
                }
            }
            return model_list;
        }
    }
}
