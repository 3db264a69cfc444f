/*
 * Ages one receivable into day-range buckets for an aging report. The AgeAR constructor turns up
 * to four period start days into contiguous day ranges and a period count, and writes them back
 * into the same parameters object. GetARData then works in stages. It picks the date to age from
 * and takes billed retainage out of the balance. It places the balance in the range holding its
 * age in days, ages billed retainage on its own date, and fills an ARData result. A receivable
 * with no order age-from date is also aged as undelivered in fixed 30-day steps.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    public class AgeAR
    {
        /// <summary>
        /// Leaves Params null; GetARData reads Params without a null check, so Params must be
        /// assigned before that call.
        /// </summary>
        public AgeAR()
        {
            Params = null;
        }

        /// <summary>
        /// Each range runs from its own start to one day before the next start, and a zero start
        /// ends the chain, so the last range used runs to 9999. Starts 0, 31, 61, 91 give
        /// -10000..30, 31..60, 61..90 and 91..9999 with four periods. Starts 0, 31, 0, 91 give only
        /// -10000..30 and 31..9999 with two, since Period4Start is never read. A null argument
        /// leaves Params null.
        /// </summary>
        public AgeAR(AgeARParameters inAAP)
        {
            if (inAAP != null)
            {
                // Params refers to the caller's object, so the ranges and count computed below are
                // visible to whoever passed it in.
                Params = inAAP;
                if (Params.Period1Start == 0)
                {
                    // A zero first start becomes -10000, so negative ages still fall in the first
                    // period; an age is negative when the date aged from lies after the aging
                    // date.
                    Params.Period1Start = -10000;
                }
                Params.Period1Range.From = Params.Period1Start;
                if (Params.Period2Start != 0)
                {
                    Params.Period1Range.To = Params.Period2Start - 1;
                    Params.Period2Range.From = Params.Period2Start;
                    if (Params.Period3Start != 0)
                    {
                        Params.Period2Range.To = Params.Period3Start - 1;
                        Params.Period3Range.From = Params.Period3Start;
                        if (Params.Period4Start != 0)
                        {
                            Params.Period3Range.To = Params.Period4Start - 1;
                            Params.Period4Range.From = Params.Period4Start;
                            Params.Period4Range.To = 9999;
                            Params.HowManyPeriods = 4;
                        }
                        else
                        {
                            Params.Period3Range.To = 9999;
                            Params.HowManyPeriods = 3;
                        }
                    }
                    else
                    {
                        Params.Period2Range.To = 9999;
                        Params.HowManyPeriods = 2;
                    }
                }
                else
                {
                    Params.Period1Range.To = 9999;
                    Params.HowManyPeriods = 1;
                }
            }
        }

        public AgeARParameters Params
        {
            get;
            set;
        }

        /// <summary>
        /// The steps run in order: choose the date, then take out retainage, bucket the balance,
        /// bucket retainage, and fill the undelivered fields. The order matters because the later
        /// steps read Params.Balance after the retainage step has lowered it.
        /// </summary>
        public ARData GetARData()
        {
            var data = new ARData();
            Date ageFromDate = null;
            var useAgeFromDate = false;
            var ageRetainage = false;

            // An AgeByType outside these four cases leaves ageFromDate null, which the checks
            // below then treat as a missing date.
            switch (Params.AgeByType)
            {
                case AgeByType.DeliveredOrBilled:
                    ageFromDate = Params.OrderAgeFrom;
                    break;

                case AgeByType.Invoiced:
                    ageFromDate = Params.InvoicePrintDate;
                    break;

                case AgeByType.Due:
                    ageFromDate = Params.DueDate;
                    // Only this case sets useAgeFromDate, which later decides LastDeliveredDate
                    // for Due aging.
                    useAgeFromDate = true;
                    break;

                case AgeByType.Order:
                    ageFromDate = Params.InvoiceDate;
                    break;

                default:
                    break;
            }

            // When the chosen date is null and InvoicePrintDate is also null, aging falls back to
            // OrderAgeFrom; the next check does the same when DueDate is null. A null chosen date
            // with both of those dates present stays null and skips the balance buckets.
            if (ageFromDate == Params.InvoicePrintDate && Params.InvoicePrintDate == null)
            {
                ageFromDate = Params.OrderAgeFrom;
            }

            if (ageFromDate == Params.DueDate && Params.DueDate == null)
            {
                ageFromDate = Params.OrderAgeFrom;
            }

            data.AgeByType = Params.AgeByType;
            data.DiscountAmount = Params.DiscountAmount;

            // Retainage is handled only when AgeRetainage is on and a nonzero retainage amount
            // exists. The amount comes out of the balance, so the balance buckets hold only the
            // rest: Balance 1000 with retainage 200 leaves 800.
            if (Params.AgeRetainage && Params.RetainageInfo != null && Params.RetainageInfo.RetainageAmount != 0.00)
            {
                data.Balance = Params.Balance - Params.RetainageInfo.RetainageAmount;
                // Params.Balance is overwritten, so calling GetARData twice on the same parameters
                // subtracts the retainage a second time.
                Params.Balance = data.Balance;
                if (Params.RetainageInfo.FinalBilledDate != null)
                {
                    // Billed retainage is aged from RetainageDays after FinalBilledDate. With no
                    // FinalBilledDate, ageRetainage stays false and the balance is not clamped.
                    var adjRetUseDate = new Date(Params.RetainageInfo.FinalBilledDate);
                    adjRetUseDate = adjRetUseDate.AddDays(Params.RetainageInfo.RetainageDays);
                    // ageRetainage is set whenever RetainageBilled is true; the retainage is then
                    // aged on its own below instead of being reported in DeliveredARRetainage.
                    if (Params.RetainageInfo.RetainageBilled || (Params.RetainageInfo.RetainageBilled && Params.AgeFromDate <= adjRetUseDate))
                    {
                        ageRetainage = true;
                    }
                    else
                    {
                        ageRetainage = false;
                        // A negative balance after the subtraction means less is owed than the
                        // retainage, so the shortfall comes off the retainage and the balance is
                        // clamped to zero. For example, Balance 100 with retainage 150 gives -50,
                        // so the retainage becomes 100 and the balance 0.
                        if (Params.Balance < 0.00)
                        {
                            Params.RetainageInfo.RetainageAmount += Params.Balance;
                            Params.Balance = 0.00;
                            data.Balance = 0.00;
                        }
                    }
                }
            }

            // Without a date to age from, the balance goes in no bucket, and Balance and
            // LastDeliveredDate keep their defaults.
            if (ageFromDate != null)
            {
                // Ages are whole days from ageFromDate up to AgeFromDate, or up to today when
                // AgeFromDate is null. The cast drops any fraction, so 30.9 days counts as 30, and
                // a date after the aging date gives a negative age.
                var useDate = Params.AgeFromDate != null ? Params.AgeFromDate.ToDateTime() : Date.Now.ToDateTime();
                var delvOrBillDate = ageFromDate.ToDateTime();
                int deliveredOrBilledAge = (int)useDate.Subtract(delvOrBillDate).TotalDays;
                // The whole balance goes to the range that contains its age; with ascending starts
                // the ranges do not overlap, and an age outside every range leaves all four
                // buckets at zero. With ranges -10000..30, 31..60, 61..90 and 91..9999, an age of
                // 45 puts the balance in DeliveredAge2.
                if (Params.HowManyPeriods >= 1 && deliveredOrBilledAge >= Params.Period1Range.From && deliveredOrBilledAge <= Params.Period1Range.To)
                {
                    data.DeliveredAge1 = Params.Balance;
                }
                if (Params.HowManyPeriods >= 2 && deliveredOrBilledAge >= Params.Period2Range.From && deliveredOrBilledAge <= Params.Period2Range.To)
                {
                    data.DeliveredAge2 = Params.Balance;
                }
                if (Params.HowManyPeriods >= 3 && deliveredOrBilledAge >= Params.Period3Range.From && deliveredOrBilledAge <= Params.Period3Range.To)
                {
                    data.DeliveredAge3 = Params.Balance;
                }
                if (Params.HowManyPeriods == 4 && deliveredOrBilledAge >= Params.Period4Range.From && deliveredOrBilledAge <= Params.Period4Range.To)
                {
                    data.DeliveredAge4 = Params.Balance;
                }
                // Retainage that is not aged on its own is reported separately and kept out of
                // DeliveredARTotal.
                if (!ageRetainage && Params.RetainageInfo != null)
                {
                    data.DeliveredARRetainage = Params.RetainageInfo.RetainageAmount;
                }
                // At this point the total holds only the balance buckets; billed retainage is
                // added to it further down.
                data.DeliveredARTotal = data.DeliveredAge1 + data.DeliveredAge2 + data.DeliveredAge3 + data.DeliveredAge4;
                // For every AgeByType, LastDeliveredDate ends up as the date the balance was aged
                // from, since useAgeFromDate is true whenever the Due case ran.
                if (Params.AgeByType == AgeByType.Due)
                {
                    if (useAgeFromDate)
                    {
                        data.LastDeliveredDate = ageFromDate;
                    }
                    else
                    {
                        data.LastDeliveredDate = ageFromDate.AddDays(1000000);
                    }
                }
                else
                {
                    data.LastDeliveredDate = ageFromDate;
                }
                // Balance reports the amount left after any retainage subtraction or clamping
                // above.
                data.Balance = Params.Balance;
            }

            // Billed retainage is aged on its own date, FinalBilledDate plus RetainageDays, and
            // added on top of the balance buckets. Like the balance, it is aged to today when
            // AgeFromDate is null.
            if (ageRetainage)
            {
                ageFromDate = new Date(Params.RetainageInfo.FinalBilledDate).AddDays(Params.RetainageInfo.RetainageDays);
                var useDate = Params.AgeFromDate != null ? Params.AgeFromDate.ToDateTime() : Date.Now.ToDateTime();
                var delvOrBillDate = ageFromDate.ToDateTime();
                var deliveredOrBilledAge = (int)useDate.Subtract(delvOrBillDate).TotalDays;
                // The same ranges place the retainage, which is added to whatever the balance
                // already put in that bucket. Balance 800 and retainage 200 in the same range give
                // 1000 there. DeliveredARTotal grows by the retainage even when its age falls
                // outside every range.
                if ((Params.HowManyPeriods >= 1) && deliveredOrBilledAge >= Params.Period1Range.From && deliveredOrBilledAge <= Params.Period1Range.To)
                {
                    data.DeliveredAge1 += Params.RetainageInfo.RetainageAmount;
                }
                if ((Params.HowManyPeriods >= 2) && deliveredOrBilledAge >= Params.Period2Range.From && deliveredOrBilledAge <= Params.Period2Range.To)
                {
                    data.DeliveredAge2 += Params.RetainageInfo.RetainageAmount;
                }
                if ((Params.HowManyPeriods >= 3) && deliveredOrBilledAge >= Params.Period3Range.From && deliveredOrBilledAge <= Params.Period3Range.To)
                {
                    data.DeliveredAge3 += Params.RetainageInfo.RetainageAmount;
                }
                if ((Params.HowManyPeriods == 4) && deliveredOrBilledAge >= Params.Period4Range.From && deliveredOrBilledAge <= Params.Period4Range.To)
                {
                    data.DeliveredAge4 += Params.RetainageInfo.RetainageAmount;
                }
                data.DeliveredARTotal += Params.RetainageInfo.RetainageAmount;
            }

            // With no order age-from date, the whole balance is treated as undelivered. It is aged
            // from the invoice date in fixed 30/60/90-day buckets, and the configured periods are
            // not used; with no invoice date it lands in no bucket.
            if (Params.OrderAgeFrom == null)
            {
                // The balance here is the amount after the retainage step, while
                // UndeliveredARTotal takes the full invoice total.
                data.UndeliveredBalance = Params.Balance;
                data.UndeliveredAmountPaid = Params.AmountPaid;
                data.UndeliveredDiscountAmount = Params.DiscountAmount;
                data.UndeliveredARTotal = Params.InvoiceTotal;

                // Unlike delivered aging, this step needs an explicit AgeFromDate and does not
                // fall back to today.
                if (Params.AgeFromDate != null && Params.InvoiceDate != null)
                {
                    var useDate = Params.AgeFromDate.ToDateTime();
                    var delvOrBillDate = Params.InvoiceDate.ToDateTime();
                    var deliveredOrBilledAge = (int)useDate.Subtract(delvOrBillDate).TotalDays;
                    // Ages up to 30, including negative ones, go to the first bucket; 45 days goes
                    // to UndeliveredAge2 and 120 days to UndeliveredAge4.
                    if (deliveredOrBilledAge <= 30)
                    {
                        data.UndeliveredAge1 = data.UndeliveredBalance;
                    }
                    if (deliveredOrBilledAge >= 31 && deliveredOrBilledAge <= 60)
                    {
                        data.UndeliveredAge2 = data.UndeliveredBalance;
                    }
                    if (deliveredOrBilledAge >= 61 && deliveredOrBilledAge <= 90)
                    {
                        data.UndeliveredAge3 = data.UndeliveredBalance;
                    }
                    if (deliveredOrBilledAge >= 91)
                    {
                        data.UndeliveredAge4 = data.UndeliveredBalance;
                    }
                }
            }

            // Paid in full needs a nonzero billed total equal to paid plus discount; DaysToPay
            // counts whole days from OrderAgeFrom to ReceiptPayDate.
            if (data.TotalBilled != 0.00 && data.TotalBilled == data.TotalPaid + data.DiscountAmount && Params.OrderAgeFrom != null)
            {
                var orderDate = Params.OrderAgeFrom.ToDateTime();
                var receiptPayDate = Params.ReceiptPayDate.ToDateTime();
                data.DaysToPay = (int)receiptPayDate.Subtract(orderDate).TotalDays;
                data.PaidInFull = true;
            }

            return data;
        }
    }

    #region AgeAR - Classes to support class AgeAR

    /// <summary>
    /// Inputs to AgeAR, read from JSON. The serializer ignores the period ranges and
    /// HowManyPeriods, which only the AgeAR constructor fills.
    /// </summary>
    public class AgeARParameters
    {
        [JsonConstructor]
        public AgeARParameters()
        {
            this.AgeFromDate = null;
            this.DiscountAmount = 0.00;
            this.AmountPaid = 0.00;
            this.Balance = 0.00;
            this.DueDate = null;
            this.OrderAgeFrom = null;
            this.CurrentFinanceCharges = 0.00;
            this.InvoiceTotal = 0.00;
            this.InvoicePrintDate = null;
            this.InvoiceDate = null;
            this.InvoiceNumber = "";
            this.OrderSeqnum = 0;
            this.InvoiceType = InvoiceType.OriginalInvoice;
            this.IsPartialBill = false;
            this.TotalFinanceCharges = 0.00;
            // A zero period start means unset; the AgeAR constructor stops at the first zero after
            // Period1Start.
            this.Period1Start = 0;
            this.Period2Start = 0;
            this.Period3Start = 0;
            this.Period4Start = 0;
            this.AgeByType = AgeByType.Order;
            this.AgeClaims = false;
            this.AgeRetainage = false;
            this.ReceiptPayDate = null;
            this.RetainageInfo = null;
            // The ranges are created here so the AgeAR constructor can assign their bounds
            // directly.
            this.Period1Range = new ValueRange<int>();
            this.Period2Range = new ValueRange<int>();
            this.Period3Range = new ValueRange<int>();
            this.Period4Range = new ValueRange<int>();
            this.Period1Range.From = 0;
            this.Period1Range.To = 0;
            this.Period2Range.From = 0;
            this.Period2Range.To = 0;
            this.Period3Range.From = 0;
            this.Period3Range.To = 0;
            this.Period4Range.From = 0;
            this.Period4Range.To = 0;
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFromDate { get; set; }
        [JsonProperty]
        public Double DiscountAmount { get; set; }
        [JsonProperty]
        public Double AmountPaid { get; set; }
        [JsonProperty]
        public Double Balance { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderAgeFrom { get; set; }
        [JsonProperty]
        public Double CurrentFinanceCharges { get; set; }
        [JsonProperty]
        public Double InvoiceTotal { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoicePrintDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        public String InvoiceNumber { get; set; }
        [JsonProperty]
        public Int32 OrderSeqnum { get; set; }
        [JsonProperty]
        public InvoiceType InvoiceType { get; set; }
        [JsonProperty]
        public Boolean IsPartialBill { get; set; }
        [JsonProperty]
        public Double TotalFinanceCharges { get; set; }
        [JsonProperty]
        public Int32 Period1Start { get; set; }
        [JsonProperty]
        public Int32 Period2Start { get; set; }
        [JsonProperty]
        public Int32 Period3Start { get; set; }
        [JsonProperty]
        public Int32 Period4Start { get; set; }
        [JsonProperty]
        public AgeByType AgeByType { get; set; }
        [JsonProperty]
        public Boolean AgeClaims { get; set; }
        [JsonProperty]
        public Boolean AgeRetainage { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReceiptPayDate { get; set; }
        [JsonProperty]
        public RetainageInfo RetainageInfo { get; set; }

        [JsonIgnore]
        public ValueRange<Int32> Period1Range { get; set; }
        [JsonIgnore]
        public ValueRange<Int32> Period2Range { get; set; }
        [JsonIgnore]
        public ValueRange<Int32> Period3Range { get; set; }
        [JsonIgnore]
        public ValueRange<Int32> Period4Range { get; set; }
        [JsonIgnore]
        public Int32 HowManyPeriods { get; set; }
    }

    /// <summary>
    /// Result of GetARData, holding the delivered and undelivered buckets, totals and payment
    /// facts. Every field starts at zero, null or false, so a field the aging path does not reach
    /// reads as empty.
    /// </summary>
    public class ARData
    {
        public ARData()
        {
            this.Period1 = 0.00;
            this.Period2 = 0.00;
            this.Period3 = 0.00;
            this.Period4 = 0.00;
            this.UndeliveredAge1 = 0.00;
            this.UndeliveredAge2 = 0.00;
            this.UndeliveredAge3 = 0.00;
            this.UndeliveredAge4 = 0.00;
            this.DeliveredAge1 = 0.00;
            this.DeliveredAge2 = 0.00;
            this.DeliveredAge3 = 0.00;
            this.DeliveredAge4 = 0.00;
            this.TotalBilled = 0.00;
            this.TotalPaid = 0.00;
            this.DiscountAmount = 0.00;
            this.TotalFC = 0.00;
            this.CurrentFC = 0.00;
            this.Balance = 0.00;
            this.DaysToPay = 0;
            this.PaidInFull = false;
            // GetARData overwrites this with the parameter's AgeByType.
            this.AgeByType = AgeByType.DeliveredOrBilled;
            this.LastDeliveredDate = null;
            this.UndeliveredBalance = 0.00;
            this.UndeliveredAmountPaid = 0.00;
            this.UndeliveredDiscountAmount = 0.00;
            this.DeliveredARRetainage = 0.00;
            this.DeliveredARTotal = 0.00;
            this.UndeliveredARTotal = 0.00;
        }

        public Double Period1 { get; set; }
        public Double Period2 { get; set; }
        public Double Period3 { get; set; }
        public Double Period4 { get; set; }
        public Double UndeliveredAge1 { get; set; }
        public Double UndeliveredAge2 { get; set; }
        public Double UndeliveredAge3 { get; set; }
        public Double UndeliveredAge4 { get; set; }
        public Double DeliveredAge1 { get; set; }
        public Double DeliveredAge2 { get; set; }
        public Double DeliveredAge3 { get; set; }
        public Double DeliveredAge4 { get; set; }
        public Double TotalBilled { get; set; }
        public Double TotalPaid { get; set; }
        public Double DiscountAmount { get; set; }
        public Double TotalFC { get; set; }
        public Double CurrentFC { get; set; }
        public Double Balance { get; set; }
        public Int32 DaysToPay { get; set; }
        public Boolean PaidInFull { get; set; }
        public AgeByType AgeByType { get; set; }
        public Date LastDeliveredDate { get; set; }
        public Double UndeliveredBalance { get; set; }
        public Double UndeliveredAmountPaid { get; set; }
        public Double UndeliveredDiscountAmount { get; set; }
        public Double DeliveredARRetainage { get; set; }
        public Double DeliveredARTotal { get; set; }
        public Double UndeliveredARTotal { get; set; }
    }

    #endregion AgeAR - Classes to support class AgeAR
}
