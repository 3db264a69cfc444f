/*
 * Carries a bulk price-range edit request: the selected record SeqNums, a cost range with the
 * formula used to compute cost, which items to edit, rounding settings, and replacement formulas,
 * prices and commissions keyed by ProductFormulaFlag. The model-taking constructor and
 * GenerateModel each copy the SeqNums into a new list. The three replacement dictionaries are
 * assigned as they are rather than rebuilt.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    public class PriceRangeEditParametersJsonModel
    {
        #region Constructors
        [JsonConstructor]
        public PriceRangeEditParametersJsonModel()
        {
            // Starting with an empty list lets the model constructor, which chains here, append
            // into it directly.
            SeqNums = new List<int>();
        }
        public PriceRangeEditParametersJsonModel(PriceRangeEditParameters inParams)
            : this()
        {
            // Copying element by element keeps this list separate from the source's list, so later
            // edits to one do not show in the other. A null source list throws here.
            foreach (int seqNum in inParams.SeqNums)
            {
                SeqNums.Add(seqNum);
            }

            this.FormulaToCalculateCost = inParams.FormulaToCalculateCost;
            this.CostFrom = inParams.CostFrom;
            this.CostTo = inParams.CostTo;
            this.EditFlag = inParams.EditFlag;
            this.EditCommissions = inParams.EditCommissions;
            this.RoundFlag = inParams.RoundFlag;
            this.DollarRound = inParams.DollarRound;
            this.DollarsRoundHigh = inParams.DollarsRoundHigh;
            this.DollarsRoundLow = inParams.DollarsRoundLow;
            this.CentRound = inParams.CentRound;
            this.CentsRoundHigh = inParams.CentsRoundHigh;
            this.CentsRoundLow = inParams.CentsRoundLow;
            // Unlike SeqNums, these dictionaries are not rebuilt, so this model refers to whatever
            // dictionary objects the source properties return.
            this.NewFormulas = inParams.NewFormulas;
            this.NewPrices = inParams.NewPrices;
            this.NewCommissions = inParams.NewCommissions;
            this.AutoGenBlankFormulas = inParams.AutoGenBlankFormulas;
        }
        #endregion

        #region members
        [JsonProperty]
        public List<int> SeqNums { get; set; }
        [JsonProperty]
        public string FormulaToCalculateCost { get; set; }
        [JsonProperty]
        public double CostFrom { get; set; }
        [JsonProperty]
        public double CostTo { get; set; }

        [JsonProperty]
        public PriceRangeEditSelectFlag EditFlag { get; set; }
        [JsonProperty]
        public bool EditCommissions { get; set; }
        [JsonProperty]
        public RoundingFlag RoundFlag { get; set; }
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
        public Dictionary<ProductFormulaFlag, string> NewFormulas { get; set; }
        [JsonProperty]
        public Dictionary<ProductFormulaFlag, double> NewPrices { get; set; }
        [JsonProperty]
        public Dictionary<ProductFormulaFlag, double> NewCommissions { get; set; }

        [JsonProperty]
        public bool AutoGenBlankFormulas { get; set; }
        #endregion

        #region methods
        public PriceRangeEditParameters GenerateModel()
        {
            // A fresh list is built so the generated parameters never share a SeqNums list with
            // this JSON model. If incoming JSON set SeqNums to null, this loop throws.
            List<int> seqNums = new List<int>();
            foreach(int seqNum in SeqNums)
            {
                seqNums.Add(seqNum);
            }
            PriceRangeEditParameters prepParams = new PriceRangeEditParameters()
            {
                SeqNums = seqNums,
                FormulaToCalculateCost = this.FormulaToCalculateCost,
                CostFrom = this.CostFrom,
                CostTo = this.CostTo,
                EditFlag = this.EditFlag,
                EditCommissions = this.EditCommissions,
                RoundFlag = this.RoundFlag,
                DollarRound = this.DollarRound,
                DollarsRoundHigh = this.DollarsRoundHigh,
                DollarsRoundLow = this.DollarsRoundLow,
                CentRound = this.CentRound,
                CentsRoundHigh = this.CentsRoundHigh,
                CentsRoundLow = this.CentsRoundLow,
                NewFormulas = this.NewFormulas,
                NewPrices = this.NewPrices,
                NewCommissions = this.NewCommissions,
                AutoGenBlankFormulas = this.AutoGenBlankFormulas
            };

            return prepParams;
        }

        #endregion



    }
}
