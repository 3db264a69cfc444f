/*
 * Converts price calculation settings between the pricing model and the JSON exchanged with
 * clients. The model-taking constructor flattens the model's price dictionary into a list of
 * ProductPriceLevelJsonModel entries. GenerateModel builds a new PriceCalculationParameters and
 * turns that list back into a dictionary keyed by each entry's PriceType. Rounding settings,
 * costs, labor, freight, load, rebates and product code travel both ways, with PurchaseRebate and
 * AdvertisingRebate here named PurRebate and AdvRebate in the model.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// Mirrors PriceCalculationParameters for the wire; LoadPercent is a percentage on the wire and
    /// a fraction in the model, and the Carton, Pallet, TruckLoad and Container
    /// values are never copied in either direction.
    /// </summary>
    [JsonObject]
    public class PriceCalculationParametersJsonModel
    {
        #region Constructors
        /// <summary>
        /// Json.NET builds incoming requests through this constructor. Any field the client omits
        /// stays at zero, ActualPrice rounding, Regular dollar and cent rounding, an empty product
        /// code or a null Prices list.
        /// </summary>
        [JsonConstructor]
        public PriceCalculationParametersJsonModel()
        {
            this.Round = RoundingFlag.ActualPrice;
            this.DollarRound = RoundToFlag.Regular;
            this.DollarsRoundHigh = 0;
            this.DollarsRoundLow = 0;
            this.CentRound = RoundToFlag.Regular;
            this.CentsRoundHigh = 0;
            this.CentsRoundLow = 0;
            this.RollCost = 0;
            this.CutCost = 0;
            this.ContractLabor = 0;
            this.RetailLabor = 0;
            this.FreightFactor = 0;
            this.Load = 0;
            this.LoadPercent = 0;
            this.PadCost = 0;
            this.SpecialRoll = 0;
            this.SpecialCut = 0;
            this.PurchaseRebate = 0;
            this.AdvertisingRebate = 0;
            ProductCode = "";
            Prices = null;
        }
        /// <summary>
        /// Multiplies LoadPercent by 100, while GenerateModel divides it by 100, so a model value of
        /// 0.05 goes out as 5 and comes back as 0.05.
        /// </summary>
        public PriceCalculationParametersJsonModel(PriceCalculationParameters inParams)
        {
            // This constructor does not chain to the default one, and it reads inParams without a
            // null check, so a null argument throws a NullReferenceException.
            this.Round = inParams.Round;
            this.DollarRound = inParams.DollarRound;
            this.DollarsRoundHigh = inParams.DollarsRoundHigh;
            this.DollarsRoundLow = inParams.DollarsRoundLow;
            this.CentRound = inParams.CentRound;
            this.CentsRoundHigh = inParams.CentsRoundHigh;
            this.CentsRoundLow = inParams.CentsRoundLow;
            this.RollCost = inParams.RollCost;
            this.CutCost = inParams.CutCost;
            this.ContractLabor = inParams.ContractLabor;
            this.RetailLabor = inParams.RetailLabor;
            this.FreightFactor = inParams.FreightFactor;
            this.Load = inParams.Load;
            this.LoadPercent = inParams.LoadPercent * 100;
            this.PadCost = inParams.PadCost;
            this.SpecialRoll = inParams.SpecialRoll;
            this.SpecialCut = inParams.SpecialCut;
            this.PurchaseRebate = inParams.PurRebate;
            this.AdvertisingRebate = inParams.AdvRebate;
            this.ProductCode = inParams.ProductCode;
            // Prices stays null when the model has no price dictionary or an empty one, so clients
            // see null rather than an empty list.
            if (inParams.Prices != null && inParams.Prices.Count > 0)
            {
                Prices = new List<ProductPriceLevelJsonModel>();
                foreach (var price in inParams.Prices)
                {
                    // Only the dictionary values are copied; the key is not needed because each
                    // price level carries its own PriceType.
                    Prices.Add(new ProductPriceLevelJsonModel(price.Value));
                }
            }
        }
        #endregion
        #region members
        [JsonProperty]
        public RoundingFlag Round { get; set; }
        [JsonProperty]
        public RoundToFlag DollarRound { get; set; }
        [JsonProperty]
        public int DollarsRoundHigh { get; set; }
        [JsonProperty]
        public int DollarsRoundLow { get; set; }
        [JsonProperty]
        public RoundToFlag CentRound { get; set; }
        [JsonProperty]
        public int CentsRoundHigh { get; set; }
        [JsonProperty]
        public int CentsRoundLow { get; set; }
        [JsonProperty]
        public double RollCost { get; set; }
        [JsonProperty]
        public double CutCost { get; set; }
        [JsonProperty]
        public double ContractLabor { get; set; }
        [JsonProperty]
        public double RetailLabor { get; set; }
        [JsonProperty]
        public double FreightFactor { get; set; }
        [JsonProperty]
        public double Load { get; set; }
        [JsonProperty]
        public double LoadPercent { get; set; }
        [JsonProperty]
        public double PadCost { get; set; }
        [JsonProperty]
        public double SpecialRoll { get; set; }
        [JsonProperty]
        public double SpecialCut { get; set; }
        [JsonProperty]
        public double PurchaseRebate { get; set; }
        [JsonProperty]
        public double AdvertisingRebate { get; set; }
        /// <summary>
        /// Because Carton through Container are never filled from the model, JSON built from a
        /// model always carries 0 for them.
        /// </summary>
        [JsonProperty]
        public double Carton { get; set; }
        [JsonProperty]
        public double Pallet { get; set; }
        [JsonProperty]
        public double TruckLoad { get; set; }
        [JsonProperty]
        public double Container { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public List<ProductPriceLevelJsonModel> Prices { get; set; }
        #endregion

        #region methods

        public PriceCalculationParameters GenerateModel()
        {
            // A new parameters object is created rather than a stored one being loaded, so nothing
            // from an existing record is merged in.
            PriceCalculationParameters calcParams = new PriceCalculationParameters()
            {
                AdvRebate = AdvertisingRebate,
                ContractLabor = ContractLabor,
                CutCost = CutCost,
                FreightFactor = FreightFactor,
                Load = Load,
                LoadPercent = LoadPercent / 100,
                PadCost = PadCost,
                PurRebate = PurchaseRebate,
                RetailLabor = RetailLabor,
                RollCost = RollCost,
                SpecialCut = SpecialCut,
                SpecialRoll = SpecialRoll,
                Round = Round,
                DollarRound = DollarRound,
                DollarsRoundHigh = DollarsRoundHigh,
                DollarsRoundLow = DollarsRoundLow,
                CentRound = CentRound,
                CentsRoundHigh = CentsRoundHigh,
                CentsRoundLow = CentsRoundLow,
                ProductCode = ProductCode
            };

            // A null or empty list leaves calcParams.Prices at the new object's own initial value
            // instead of creating an empty dictionary.
            if (Prices != null && Prices.Count > 0)
            {
                calcParams.Prices = new Dictionary<PriceType, Model.Composite.ProductPriceLevel>();
                foreach (var price in Prices)
                {
                    // Dictionary.Add throws ArgumentException when two entries share a PriceType,
                    // such as two levels both left at PriceType.None, so each price type may
                    // appear at most once.
                    calcParams.Prices.Add(price.PriceType, price.GenerateModel());
                }
            }

            return calcParams;
        }

        #endregion
    }
}
