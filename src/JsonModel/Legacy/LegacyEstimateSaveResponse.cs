/*
 * Builds the JSON reply sent after an estimate save. On success it copies the saved
 * BidProEstimate's header totals, wraps the estimate as a LegacyEstimate, and adds one
 * TLineSaveResponse per line. On error it carries only the joined messages. Both classes have
 * private JSON constructors that set defaults and private setters, so their values come only from
 * these constructors or from deserialization.
 */
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    #region EstimateSaveResponse
    [Newtonsoft.Json.JsonObject]
    public class LegacyEstimateSaveResponse
    {
        #region Constuctors
        /// <summary>
        /// The dictionary is created here, so LineSaveResponses is never null, even in an error
        /// reply. Saved stays false and Estimate stays null unless the success branch runs.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacyEstimateSaveResponse()
        {
            this.SeqNum = 0;
            this.CustomerSeqNum = 0;
            this.EstimateNumber = "";
            this.SubNumber = 0;
            this.Saved = false;
            this.MaterialOnly = 0.00;
            this.MiscCharge = 0.00;
            this.SalesTax = 0.00;
            this.MiscTax = 0.00;
            this.EstimateTotal = 0.00;
            this.Message = "";
            this.Estimate = null;
            this.LineSaveResponses = new Dictionary<int, TLineSaveResponse>();
        }

        /// <summary>
        /// Only the success branch reads estimate, so estimate is not dereferenced when mor.IsError
        /// is true. In the error branch only Message changes, and every other property keeps the
        /// value set by the parameterless constructor.
        /// </summary>
        internal LegacyEstimateSaveResponse(ActionFlag headerActionFlag, OperationResponseList mor, BidProEstimate estimate)
            : this()
        {
            if(!mor.IsError)
            {
                this.SeqNum = estimate.SeqNum;
                this.CustomerSeqNum = estimate.CustomerSeqNum;
                this.EstimateNumber = estimate.EstimateNumber;
                this.SubNumber = estimate.SubNumber;
                this.Saved = true;
                this.MaterialOnly = estimate.Material;
                this.MiscCharge = estimate.MiscellaneousCharge;
                this.SalesTax = estimate.SalesTax;
                // MiscTax is not taken from the estimate; it is always 0 in a successful reply.
                this.MiscTax = 0.00;
                this.EstimateTotal = estimate.Total;
                // The cast gives the null argument the type LockEntry so the compiler can choose
                // the constructor overload. The header action flag is passed through to the
                // wrapped estimate.
                this.Estimate = new LegacyEstimate(headerActionFlag, estimate, (LockEntry)null);
                foreach(BidProLine line in estimate.Lines)
                {
                    // Entries are keyed by LineNumber, so two lines with the same number make
                    // Dictionary.Add throw out of this constructor. Every line is marked Insert,
                    // whatever headerActionFlag is. !mor.IsError is always true in this branch, so
                    // every line reports Saved.
                    this.LineSaveResponses.Add(line.LineNumber, new TLineSaveResponse(ActionFlag.Insert, !mor.IsError, line));
                }
            }
            else
            {
                // Only Message is filled on error; the totals stay 0 and LineSaveResponses stays
                // empty.
                this.Message = mor.AllMessages;
            }

        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int CustomerSeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string EstimateNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public byte SubNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool Saved { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double MaterialOnly { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double MiscCharge { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double SalesTax { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double MiscTax { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double EstimateTotal { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Message { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public LegacyEstimate Estimate { get; private set; }

        /// <summary>
        /// The key duplicates each entry's LineNumber, so a client can look up a line's result by
        /// its number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public Dictionary<int, TLineSaveResponse> LineSaveResponses { get; private set; }
        #endregion Properties
    }
    #endregion EstimateSaveResponse

    #region TLineSaveResponse
    /// <summary>
    /// Holds one estimate line's save result: its SeqNum and LineNumber, the allowed total, the
    /// action taken and a message.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class TLineSaveResponse
    {
        #region Constuctors
        /// <summary>
        /// Message starts as "Default Constructor" and the line constructor clears it to "". A
        /// deserialized object whose JSON has no Message therefore keeps that text.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private TLineSaveResponse()
        {
            this.Saved = false;
            this.SeqNum = 0;
            this.LineNumber = 0;
            this.ATotal = 0.0;
            this.ActionFlag = ActionFlag.None;
            this.Message = "Default Constructor";
        }
        internal TLineSaveResponse(ActionFlag lineActionFlag, bool saved, BidProLine bidProLine)
            : this()
        {
            this.Saved = saved;
            this.SeqNum = bidProLine.SeqNum;
            this.LineNumber = bidProLine.LineNumber;
            // ATotal is the line's AllowedTotal.
            this.ATotal = bidProLine.AllowedTotal;
            this.ActionFlag = lineActionFlag;
            this.Message = "";
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int LineNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool Saved { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double ATotal { get; private set; }

        /// <summary>
        /// StringEnumConverter writes the enum by name, for example "Insert" rather than its
        /// numeric value, and reads it back the same way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ActionFlag ActionFlag { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Message { get; private set; }
        #endregion Properties
    }
    #endregion TLineSaveResponse
}
