/*
 * Builds the JSON reply to an order save by copying header totals from either a composite order or
 * an existing legacy order, then pairing each result in an OperationResponseList with the legacy
 * order line that has the same SeqNum. Every public constructor first runs the private
 * parameterless one, which sets zero, empty or false defaults and a placeholder message, so any
 * field a path skips still serializes with a known value. IsError, OrderSaved and Message come
 * from the response list's error state, or from an exception or an explicit flag and text. Line
 * results are stored in LineSaveResponses, keyed by the legacy line's LineNumber.
 */
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Locking;
using System.Collections.Generic;


namespace Zenlavo.JsonModel.Legacy
{
    public class LegacyOrderSaveResponse
    {
        #region Constructors

        /// <summary>
        /// Newtonsoft calls this private constructor when deserializing and then overwrites the
        /// defaults with JSON values through the non-public setters that [JsonProperty] permits;
        /// the other constructors chain to it through : this().
        /// </summary>
        [JsonConstructor]
        private LegacyOrderSaveResponse()
        {
            SeqNum = 0;
            CustomerSeqNum = 0;
            IsQuote = false;
            InvoiceNumber = "";
            OrderSaved = false;
            MaterialOnly = 0;
            Labor = 0;
            MiscCharges = 0;
            SalesTax = 0;
            MiscTax = 0;
            InvoiceTotal = 0;
            GrandInvoiceTotal = 0;
            Balance = 0;
            ApplyRecycleFee = false;
            SqydCarpet = 0;
            RecycleFee = 0;
            // Placeholder message only; all four public constructors replace it.
            Message = new LegacyHeaderSaveResponse(true, "Default");
            Order = null;
            LineSaveResponses = new Dictionary<int, LegacyLineSaveResponse>();
        }

        /// <summary>
        /// Header totals are copied only when order is non-null, but the error state always comes
        /// from mor, which is read unconditionally and so must not be null. A null order gives
        /// zeroed totals, a null Order and no line entries.
        /// </summary>
        public LegacyOrderSaveResponse(OperationResponseList mor, Zenlavo.Model.Composite.Order order, LockEntry lockEntry)
            : this()
        {
            if (order != null)
            {
                SeqNum = order.SeqNum;
                CustomerSeqNum = order.CustSeqNum;
                IsQuote = order.IsQuote;
                InvoiceNumber = order.Inv_Num;
                MaterialOnly = order.Mat_Only;
                Labor = order.Labor;
                MiscCharges = order.MiscCharge;
                SalesTax = order.CC_Tax;
                MiscTax = order.MiscTax;
                InvoiceTotal = order.Inv_Total;
                GrandInvoiceTotal = order.Grand_Inv_Total;
                Balance = order.Balance;
                ApplyRecycleFee = order.ApplyCARecycleFee; 
                SqydCarpet = order.SqYdCarpet;
                RecycleFee = order.CA_RecycleFee;
                // The legacy order is built together with the lock entry, and its Lines are the
                // set that the results below are matched against.
                Order = new LegacyOrder(order, lockEntry);
            }
            IsError = mor.IsError;
            Message = new LegacyHeaderSaveResponse(mor.IsError, mor.AllMessages);
            // OrderSaved is always the inverse of mor.IsError, even when order is null.
            OrderSaved = !mor.IsError;

            // -1 stands for a model type that carries no line SeqNum; it can match only a legacy
            // line whose own SeqNum is also -1.
            int lineSeqNum = -1;
            if (Order != null)
            {
                // Each entry's Value is a collection of results, and every result that carries a
                // model is matched by SeqNum against the legacy lines.
                foreach (var list in mor.Results)
                {
                    foreach (var r in list.Value)
                    {
                        if (r.HasModel)
                        {
                            if (r.Model is OrderLine)
                            {
                                lineSeqNum = ((OrderLine)r.Model).SeqNum;
                            }
                            else if (r.Model is CustLine)
                            {
                                lineSeqNum = ((CustLine)r.Model).SeqNum;
                            }
                            else if (r.Model is Zenlavo.Model.Common.EstLine)
                            {
                                lineSeqNum = ((Zenlavo.Model.Common.EstLine)r.Model).SeqNum;
                            }
                            else
                            {
                                lineSeqNum = -1;
                            }

                            foreach (LegacyOrderLine legacyLine in Order.Lines)
                            {
                                if (legacyLine.SeqNum == lineSeqNum)
                                {
                                    if (LineSaveResponses.ContainsKey(legacyLine.LineNumber))
                                    {
                                        break;
                                    }

                                    LineSaveResponses.Add(legacyLine.LineNumber, new LegacyLineSaveResponse(mor, r, legacyLine));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Header fields and Order are taken from legacyOrder only when mor reports no error. Line
        /// matching still runs against legacyOrder's lines on error, so line responses can exist
        /// while Order is null.
        /// </summary>
        public LegacyOrderSaveResponse(OperationResponseList mor, LegacyOrder legacyOrder)
            : this()
        {
            if (legacyOrder != null && !mor.IsError)
            {
                SeqNum = legacyOrder.SeqNum;
                CustomerSeqNum = legacyOrder.CustomerSeqNum;
                IsQuote = legacyOrder.IsQuote;
                InvoiceNumber = legacyOrder.InvoiceNumber;
                // The Disp* values are used here, whereas the composite-order constructor reads
                // Mat_Only, Labor and MiscCharge.
                MaterialOnly = legacyOrder.DispMatOnly;
                Labor = legacyOrder.DispLabor;
                MiscCharges = legacyOrder.DispMiscCharge;
                SalesTax = legacyOrder.SalesTax;
                MiscTax = legacyOrder.MiscTax;
                InvoiceTotal = legacyOrder.InvoiceTotal;
                GrandInvoiceTotal = legacyOrder.GrandInvoiceTotal;
                Balance = legacyOrder.Balance;
                ApplyRecycleFee = legacyOrder.ApplyRecycleFee;
                SqydCarpet = legacyOrder.SqydCarpet;
                RecycleFee = legacyOrder.RecycleFee;
            }
            IsError = mor.IsError;
            Message = new LegacyHeaderSaveResponse(mor.IsError, mor.AllMessages);
            OrderSaved = !mor.IsError;
            if (!mor.IsError)
            {
                Order = legacyOrder;
            }
            else
            {
                Order = null;
            }

            // Unmatched results are stored under decreasing negative keys, -1, -2, -3 and so on,
            // so they never collide with each other. found records whether the current result was
            // stored under a real LineNumber.
            int unmatchedKey = -1;
            bool found = false;
            int orSeqNum = -1;

            foreach (var list in mor.Results)
            {
                foreach (var r in list.Value)
                {
                    if (r.HasModel)
                    {
                        #region Determine SeqNum for OrderLine/CustLine

                        if (r.Model is OrderLine)
                        {
                            orSeqNum = ((OrderLine)r.Model).SeqNum;
                        }
                        else if (r.Model is CustLine)
                        {
                            orSeqNum = ((CustLine)r.Model).SeqNum;
                        }
                        else if (r.Model is Zenlavo.Model.Common.EstLine)
                        {
                            orSeqNum = ((Zenlavo.Model.Common.EstLine)r.Model).SeqNum;
                        }
                        else
                        {
                            orSeqNum = -1;
                        }
                        #endregion

                        #region Find OrderLine Matching SeqNum

                        // Without a legacyOrder there are no lines to match, so the result is
                        // added under a negative key.
                        if (legacyOrder != null)
                        foreach (LegacyOrderLine legacyLine in legacyOrder.Lines)
                        {
                            if (legacyLine.SeqNum == orSeqNum)
                            {
                                if (LineSaveResponses.ContainsKey(legacyLine.LineNumber))
                                {
                                    break;
                                }

                                LineSaveResponses.Add(legacyLine.LineNumber, new LegacyLineSaveResponse(mor, r, legacyLine));
                                found = true;
                                break;
                            }
                        }

                        #endregion

                        #region If OrderLine Match Not Found, Create a New LegacyLineSaveResponse Without OrderLine

                        if (!found)
                        {
                            // The response is built with a null line. When legacyOrder is null,
                            // every model-carrying result reaches this point: three results give
                            // keys -1, -2 and -3.
                            LineSaveResponses.Add(unmatchedKey, new LegacyLineSaveResponse(mor, r, null));
                            unmatchedKey--;
                        }

                        #endregion

                        #region Reset found Flag

                        // found is declared outside the loops, so it must be cleared for each
                        // result; without this reset, one match would mark every later result as
                        // matched and skip the negative-key path.
                        found = false;

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Totals keep the zero defaults, Order stays null and LineSaveResponses stays empty.
        /// </summary>
        public LegacyOrderSaveResponse(System.Exception e)
            : this()
        {
            // OrderSaved stays false and IsError is set; Message reports the error.
            IsError = true;
            Message = new LegacyHeaderSaveResponse(true, e.Message);
        }

        /// <summary>
        /// IsError and Message both carry the given error state.
        /// </summary>
        public LegacyOrderSaveResponse(bool isError, string message)
            : this()
        {
            // OrderSaved is not derived here, so it stays false even when isError is false.
            IsError = isError;
            Message = new LegacyHeaderSaveResponse(isError, message);
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public int CustomerSeqNum { get; internal set; }

        [JsonProperty]
        public bool IsQuote { get; internal set; }

        [JsonProperty]
        public string InvoiceNumber { get; internal set; }

        [JsonProperty]
        public bool OrderSaved { get; internal set; }

        [JsonProperty]
        public bool IsError { get; internal set; }

        [JsonProperty]
        public double MaterialOnly { get; internal set; }

        [JsonProperty]
        public double Labor { get; internal set; }

        [JsonProperty]
        public double MiscCharges { get; internal set; }

        [JsonProperty]
        public double SalesTax { get; internal set; }

        [JsonProperty]
        public double MiscTax { get; internal set; }

        [JsonProperty]
        public double InvoiceTotal { get; internal set; }

        [JsonProperty]
        public double GrandInvoiceTotal { get; internal set; }

        [JsonProperty]
        public double Balance { get; internal set; }

        [JsonProperty]
        public bool ApplyRecycleFee { get; internal set; } 

        [JsonProperty]
        public double SqydCarpet { get; internal set; } 

        [JsonProperty]
        public double RecycleFee { get; internal set; }

        [JsonProperty]
        public LegacyHeaderSaveResponse Message { get; internal set; }

        /// <summary>
        /// Order is the only property with a public setter, so code outside the assembly can
        /// replace the attached order after construction.
        /// </summary>
        [JsonProperty]
        public LegacyOrder Order { get; set; }

        /// <summary>
        /// Keys are legacy LineNumbers, or negative numbers for results with no usable line, which
        /// only the LegacyOrder constructor produces.
        /// </summary>
        [JsonProperty]
        public Dictionary<int, LegacyLineSaveResponse> LineSaveResponses { get; internal set; }
        #endregion
    }
}
