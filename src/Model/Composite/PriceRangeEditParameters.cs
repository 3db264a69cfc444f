/*
 * Carries the settings for one price-range edit: which products are chosen, a cost window,
 * rounding rules, and new formulas, prices and commissions keyed by formula slot. The constructor
 * fills every collection and sets defaults, so none of them starts out null.
 * LoadProductFindFromSeqNums turns the chosen price-list sequence numbers into a refresh-type
 * ProductFind. PriceCalculationResponse returns the recalculated prices for one price-list
 * sequence number.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    public class PriceRangeEditParameters
    {
        /// <summary>
        /// Defaults are no selection flag, actual-price rounding, regular dollar and cent rounding
        /// with zero limits, no commission editing and no automatic formulas.
        /// </summary>
        public PriceRangeEditParameters()
        {
            SeqNums = new List<int>();
            ProductFind = new ProductFind();
            FormulaToCalculateCost = null;
            CostFrom = 0;
            CostTo = 0;
            EditFlag = PriceRangeEditSelectFlag.None;
            EditCommissions = false;
            RoundFlag = RoundingFlag.ActualPrice;
            DollarRound = RoundToFlag.Regular;
            DollarsRoundHigh = 0;
            DollarsRoundLow = 0;
            CentRound = RoundToFlag.Regular;
            CentsRoundHigh = 0;
            CentsRoundLow = 0;
            NewFormulas = new Dictionary<ProductFormulaFlag, string>();
            NewPrices = new Dictionary<ProductFormulaFlag, double>();
            NewCommissions = new Dictionary<ProductFormulaFlag, double>();
            AutoGenBlankFormulas = false;
        }
        public List<int> SeqNums { get; set; }
        public ProductFind ProductFind { get; set; }
        /// <summary>
        /// Stays null unless a caller sets a formula; CostFrom and CostTo start at 0.
        /// </summary>
        public string FormulaToCalculateCost { get; set; }
        public double CostFrom { get; set; }
        public double CostTo { get; set; }
        public PriceRangeEditSelectFlag EditFlag { get; set; }
        public bool EditCommissions { get; set; }

        public RoundingFlag RoundFlag { get; set; }
        public RoundToFlag DollarRound { get; set; }
        public int DollarsRoundHigh { get; set; }
        public int DollarsRoundLow { get; set; }
        public RoundToFlag CentRound { get; set; }
        public int CentsRoundHigh { get; set; }
        public int CentsRoundLow { get; set; }

        /// <summary>
        /// The three dictionaries below share ProductFormulaFlag keys and start empty.
        /// </summary>
        public Dictionary<ProductFormulaFlag, string> NewFormulas { get; set; }

        public Dictionary<ProductFormulaFlag, double> NewPrices { get; set; }

        public Dictionary<ProductFormulaFlag, double> NewCommissions { get; set; }
        
        public bool AutoGenBlankFormulas { get; set; }

        /// <summary>
        /// Wraps each sequence number with a second argument of 0. If SeqNums is empty, the
        /// existing ProductFind is left unchanged; otherwise it is replaced by a new find whose
        /// refresh list holds those numbers in their original order.
        /// </summary>
        public void LoadProductFindFromSeqNums()
        {
            System.Collections.Generic.List<Zenlavo.BusinessLogic.Products.ProductSequenceNumber> ProdSeqs = new System.Collections.Generic.List<Zenlavo.BusinessLogic.Products.ProductSequenceNumber>();
            foreach (int SeqNum in this.SeqNums)
            {
                ProdSeqs.Add(new Zenlavo.BusinessLogic.Products.ProductSequenceNumber(SeqNum, 0));
            }
            if (ProdSeqs.Count > 0)
            {
                this.ProductFind = new ProductFind();
                this.ProductFind.ProductFindType = ProductFindType.Refresh;
                this.ProductFind.ProductRefreshList = ProdSeqs;
            }
        }
    }
    public class PriceCalculationResponse
    {
        public int PLSeqNum { get; set; }
        /// <summary>
        /// Starts empty, so a response that changed no prices still has a usable dictionary.
        /// </summary>
        public Dictionary<PriceType, double> UpdatedPrices { get; set; } = new Dictionary<PriceType, double>();
    }
}
