/*
 * Holds up to ten date ranges used to group payable totals into reporting periods, and separately
 * sums open and held payables for one supplier. PayableTotalParameters is built either empty for
 * JSON deserialization or from a beginning date and interval. NormalizePeriods then drops empty or
 * reversed ranges, checks that the rest run forward without overlap, and packs them into the
 * lowest slots while recording the count and overall bounds. FindPeriod and FindValueRange map a
 * date to the first slot containing it. SupplierTotalPayable reads unpaid-status rows for a
 * supplier from ActsPay in its constructor and fills its Open, Hold and Total figures, which are
 * read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Newtonsoft.Json;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.BusinessLogic;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    /// <summary>
    /// Parameter object for validation
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PayableTotalParameters
    {
        /// <summary>
        /// Required by JsonConvert
        /// </summary>
        [JsonConstructor]
        public PayableTotalParameters()
        {
            // All ten slots start null, so periods absent from incoming JSON stay null and are
            // skipped by NormalizePeriods and the Find methods.
            this.Period1 = null;
            this.Period2 = null;
            this.Period3 = null;
            this.Period4 = null;
            this.Period5 = null;
            this.Period6 = null;
            this.Period7 = null;
            this.Period8 = null;
            this.Period9 = null;
            this.Period10 = null;

            // PeriodCount, MinDate and MaxDate are not serialized, so after deserialization they
            // keep these values until NormalizePeriods succeeds.
            this.PeriodCount = 0;
            this.MinDate = null;
            this.MaxDate = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="beginningDate">Beginning date of reporting period</param>
        /// <param name="interval">Interval in days</param>
        public PayableTotalParameters(Date beginningDate, int interval = 7)
            : this()
        {
            // An interval of 1 or less, including zero or negative values, falls back to 7 days.
            if (interval <= 1)
            {
                interval = 7;
            }

            // The end date is interval - 1 days after the start, so the range covers interval days
            // inclusive; with interval 7, a start on day 1 ends on day 7.
            this.Period1 = new ValueRange<Date>(new Date(beginningDate), new Date(beginningDate.AddDays(interval -1)));
            this.Period2 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period3 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period4 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period5 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period6 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period7 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period8 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period9 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.Period10 = new ValueRange<Date>(new Date(beginningDate.AddDays(1)), new Date(beginningDate.AddDays(interval - 1)));
            this.PeriodCount = 10;
            // The bounds are set directly from the slots here; NormalizePeriods recomputes them
            // from the ranges it keeps.
            this.MinDate = this.Period1.From;
            this.MaxDate = this.Period10.To;
        }

        /// <summary>
        /// Period 1
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period1 { get; set; }

        /// <summary>
        /// Period 2
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period2 { get; set; }

        /// <summary>
        /// Period 3
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period3 { get; set; }

        /// <summary>
        /// Period 4
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period4 { get; set; }

        /// <summary>
        /// Period 5
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period5 { get; set; }

        /// <summary>
        /// Period 6
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period6 { get; set; }

        /// <summary>
        /// Period 7
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period7 { get; set; }

        /// <summary>
        /// Period 8
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period8 { get; set; }

        /// <summary>
        /// Period 9
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period9 { get; set; }

        /// <summary>
        /// Period10
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> Period10 { get; set; }

        /// <summary>
        /// Period count
        /// </summary>
        [JsonIgnore]
        internal int PeriodCount { get; private set; }

        /// <summary>
        /// Minimum date
        /// </summary>
        [JsonIgnore]
        internal Date MinDate { get; private set; }

        /// <summary>
        /// Maximum date
        /// </summary>
        [JsonIgnore]
        internal Date MaxDate { get; private set; }

        /// <summary>
        /// Gets rid of user entered non sequential periods
        /// </summary>
        /// <returns>True if we have valid periods</returns>
        public bool NormalizePeriods()
        {
            bool valid = false;
            List<ValueRange<Date>> periods = new List<ValueRange<Date>>();
            periods.Add(this.Period1);
            periods.Add(this.Period2);
            periods.Add(this.Period3);
            periods.Add(this.Period4);
            periods.Add(this.Period5);
            periods.Add(this.Period6);
            periods.Add(this.Period7);
            periods.Add(this.Period8);
            periods.Add(this.Period9);
            periods.Add(this.Period10);
            // Null slots and ranges failing ValidatePeriod (a missing date or a start after the
            // end) are removed first, so gaps between entered periods close up while the remaining
            // ranges keep their slot order.
            periods.RemoveAll((o) => { return ((o == null) || !this.ValidatePeriod(o)); });

            bool sequential = true;
            Date minDate = null;
            Date maxDate = null;
            // The checks expect ranges in ascending order: each must start at least one whole day
            // after the latest end seen so far. Example: 1–7 then 8–14 gives a gap of 1 and
            // passes; 1–7 then 7–14 gives 0 and fails, as does any range placed before an earlier
            // one.
            if (periods.Count > 0)
            {
                minDate = new Date(periods[0].From);
                maxDate = new Date(periods[0].To);
                for (int i = 1; i < periods.Count; i++)
                {
                    // TimeSpan.Days counts whole days only, so a gap of under 24 hours counts as 0
                    // and fails.
                    TimeSpan gap = periods[i].From.ToDateTime() - maxDate.ToDateTime();
                    // can't have a range less than 1 day
                    if (gap.Days < 1)
                    {
                        sequential = false;
                        break;
                    }
                    gap = periods[i].To.ToDateTime() - periods[i].From.ToDateTime();
                    if (gap.Days < 0)
                    {
                        sequential = false;
                        break;
                    }
                    // Because each accepted range starts after the previous end, this running end
                    // is always the latest date seen and the first range's start is the earliest.
                    maxDate = new Date(periods[i].To);
                }
            }
            else
            {
                // With no usable range the method returns false and changes nothing.
                sequential = false;
            }

            // The properties are rewritten only when every kept range passes; on failure all ten
            // slots, the count and the bounds stay as they were.
            if (sequential)
            {
                this.Period1 = null;
                this.Period2 = null;
                this.Period3 = null;
                this.Period4 = null;
                this.Period5 = null;
                this.Period6 = null;
                this.Period7 = null;
                this.Period8 = null;
                this.Period9 = null;
                this.Period10 = null;

                // Kept ranges are packed into Period1 upward and slots above the count stay null.
                // Example: Period1 1–7, Period2 null, Period3 8–14 becomes Period1 1–7, Period2
                // 8–14, PeriodCount 2, MinDate day 1, MaxDate day 14.
                for (int i = 0; i < periods.Count; i++)
                {
                    switch (i)
                    {
                        case 0: this.Period1 = periods[0]; break;
                        case 1: this.Period2 = periods[1]; break;
                        case 2: this.Period3 = periods[2]; break;
                        case 3: this.Period4 = periods[3]; break;
                        case 4: this.Period5 = periods[4]; break;
                        case 5: this.Period6 = periods[5]; break;
                        case 6: this.Period7 = periods[6]; break;
                        case 7: this.Period8 = periods[7]; break;
                        case 8: this.Period9 = periods[8]; break;
                        case 9: this.Period10 = periods[9]; break;
                    }
                }

                this.PeriodCount = periods.Count;
                this.MinDate = minDate;
                this.MaxDate = maxDate;
                valid = sequential;
            }
            return valid;
        }

        /// <summary>
        /// A range whose start equals its end is valid and covers a single day.
        /// </summary>
        private bool ValidatePeriod(ValueRange<Date> period)
        {
            bool valid = true;

            // must have dates
            if ((period == null) || (period.From == null) || (period.To == null))
            {
                valid = false;
            }

            // from must be less than to
            if (valid && (period.From > period.To))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Finds which period the given date falls in
        /// </summary>
        /// <param name="date">Date</param>
        /// <returns>ValueRange</returns>
        public ValueRange<Date> FindValueRange(Date date)
        {
            // Slots are tested from Period1 to Period10 with both ends inclusive, and the first
            // containing the date wins; a null date, no match, or an exception during comparison
            // gives null.
            ValueRange<Date> vr = null;
            try
            {
                if (date != null)
                {
                    if ((this.Period1 != null) && (date >= this.Period1.From) && (date <= this.Period1.To))
                    {
                        vr = this.Period1;
                    }
                    else if ((this.Period2 != null) && (date >= this.Period2.From) && (date <= this.Period2.To))
                    {
                        vr = this.Period2;
                    }
                    else if ((this.Period3 != null) && (date >= this.Period3.From) && (date <= this.Period3.To))
                    {
                        vr = this.Period3;
                    }
                    else if ((this.Period4 != null) && (date >= this.Period4.From) && (date <= this.Period4.To))
                    {
                        vr = this.Period4;
                    }
                    else if ((this.Period5 != null) && (date >= this.Period5.From) && (date <= this.Period5.To))
                    {
                        vr = this.Period5;
                    }
                    else if ((this.Period6 != null) && (date >= this.Period6.From) && (date <= this.Period6.To))
                    {
                        vr = this.Period6;
                    }
                    else if ((this.Period7 != null) && (date >= this.Period7.From) && (date <= this.Period7.To))
                    {
                        vr = this.Period7;
                    }
                    else if ((this.Period8 != null) && (date >= this.Period8.From) && (date <= this.Period8.To))
                    {
                        vr = this.Period8;
                    }
                    else if ((this.Period9 != null) && (date >= this.Period9.From) && (date <= this.Period9.To))
                    {
                        vr = this.Period9;
                    }
                    else if ((this.Period10 != null) && (date >= this.Period10.From) && (date <= this.Period10.To))
                    {
                        vr = this.Period10;
                    }
                }
            }
            catch (Exception)
            {
                vr = null;
            }
            return vr;
        }

        /// <summary>
        /// Finds which period the given date falls in
        /// </summary>
        /// <param name="date">Date</param>
        /// <returns>period number</returns>
        public int FindPeriod(Date date)
        {
            // Uses the same order and inclusive bounds as FindValueRange but returns the slot
            // number 1 to 10; 0 means a null date, no matching slot, or an exception.
            int period = 0;
            try
            {
                if (date != null)
                {
                    if ((this.Period1 != null) && (date >= this.Period1.From) && (date <= this.Period1.To))
                    {
                        period = 1;
                    }
                    else if ((this.Period2 != null) && (date >= this.Period2.From) && (date <= this.Period2.To))
                    {
                        period = 2;
                    }
                    else if ((this.Period3 != null) && (date >= this.Period3.From) && (date <= this.Period3.To))
                    {
                        period = 3;
                    }
                    else if ((this.Period4 != null) && (date >= this.Period4.From) && (date <= this.Period4.To))
                    {
                        period = 4;
                    }
                    else if ((this.Period5 != null) && (date >= this.Period5.From) && (date <= this.Period5.To))
                    {
                        period = 5;
                    }
                    else if ((this.Period6 != null) && (date >= this.Period6.From) && (date <= this.Period6.To))
                    {
                        period = 6;
                    }
                    else if ((this.Period7 != null) && (date >= this.Period7.From) && (date <= this.Period7.To))
                    {
                        period = 7;
                    }
                    else if ((this.Period8 != null) && (date >= this.Period8.From) && (date <= this.Period8.To))
                    {
                        period = 8;
                    }
                    else if ((this.Period9 != null) && (date >= this.Period9.From) && (date <= this.Period9.To))
                    {
                        period = 9;
                    }
                    else if ((this.Period10 != null) && (date >= this.Period10.From) && (date <= this.Period10.To))
                    {
                        period = 10;
                    }
                }
            }
            catch (Exception)
            {
                period = 0;
            }
            return period;
        }
    }   //    Class PayableTotalParameters

    /// <summary>
    /// Object that containes Open and Paid totals for a supplier
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SupplierTotalPayable
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SupplierTotalPayable).FullName);

        /// <summary>
        /// Private, so outside code builds instances through the public constructors or JSON; every
        /// amount starts at zero because GetSupplierAPTotals adds to them.
        /// </summary>
        [JsonConstructor]
        private SupplierTotalPayable()
        {
            this.SupplierName = "";
            this.OpenAmount = 0.0;
            this.OpenDiscountAmount = 0.0;
            this.OpenPayAmount = 0.0;
            this.HoldAmount = 0.0;
            this.HoldDiscountAmount = 0.0;
            this.HoldPayAmount = 0.0;
            this.TotalAmount = 0.0;
            this.TotalDiscountAmount = 0.0;
            this.TotalPayAmount = 0.0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inSupplierSeqNum"></param>
        public SupplierTotalPayable(int inSupplierSeqNum)
            : this()
        {
            // When no supplier matches the number, the name stays empty and the totals query still
            // runs with that empty name.
            Supplier supplier = Supplier.Get(inSupplierSeqNum);
            if (supplier != null)
            {
                this.SupplierName = supplier.Description;
            }
            // get the open and held payable discount and net amounts
            this.GetSupplierAPTotals();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inSupplier"></param>
        public SupplierTotalPayable(SupplierComposite inSupplier)
            : this()
        {
            // The composite's Supplier value becomes the name the query matches against the
            // Supplier column.
            this.SupplierName = inSupplier.Supplier;
            // get the open and held payable discount and net amounts
            this.GetSupplierAPTotals();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inSupplierName"></param>
        public SupplierTotalPayable(string inSupplierName)
            : this()
        {
            this.SupplierName = inSupplierName;
            // get the open and held payable discount and net amounts
            this.GetSupplierAPTotals();
        }

        /// <summary>
        /// Name of supplier
        /// </summary>
        [JsonProperty]
        public string SupplierName { get; private set; }

        /// <summary>
        /// Sum of open amounts
        /// </summary>
        [JsonProperty]
        public double OpenAmount { get; private set; }

        /// <summary>
        /// Sum of open discount amounts
        /// </summary>
        [JsonProperty]
        public double OpenDiscountAmount { get; private set; }

        /// <summary>
        /// Sum of open pay amounts
        /// </summary>
        [JsonProperty]
        public double OpenPayAmount { get; private set; }

        /// <summary>
        /// Sum of held amounts
        /// </summary>
        [JsonProperty]
        public double HoldAmount { get; private set; }

        /// <summary>
        /// Sum of held discount amounts
        /// </summary>
        [JsonProperty]
        public double HoldDiscountAmount { get; private set; }

        /// <summary>
        /// Sum of held pay amounts
        /// </summary>
        [JsonProperty]
        public double HoldPayAmount { get; private set; }

        /// <summary>
        /// Sum of total amounts
        /// </summary>
        [JsonProperty]
        public double TotalAmount { get; private set; }

        /// <summary>
        /// Sum of total discount amounts
        /// </summary>
        [JsonProperty]
        public double TotalDiscountAmount { get; private set; }

        /// <summary>
        /// Sum of total pay amounts
        /// </summary>
        [JsonProperty]
        public double TotalPayAmount { get; private set; }

        /// <summary>
        /// Gets the sum of open and held payables for a supplier
        /// </summary>
        /// <returns></returns>
        private bool GetSupplierAPTotals()
        {
            bool success = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Only rows whose Date_Paid equals the empty string are read. The column order
                    // here fixes the ordinals used below: 0 Tagged, 1 Status, 2 Discountable, 3
                    // Non_Disc, 4 Disc_Rate.
                    command.CommandText = "SELECT [Tagged],[Status],[Discountable],[Non_Disc],[Disc_Rate] FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [Supplier]=@Supplier AND [Date_Paid] = ''";
                    SqlHelper.AddWithValue(command, "@Supplier", this.SupplierName);


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The status comes from the Status text and the Tagged byte converted
                            // to a bool; rows with any status other than Open, Flagged or Hold add
                            // nothing.
                            PayableStatus payableStatus = PayableStatusHelper.Get(dr.GetString(1), Utilities.ConvertType<bool>(dr.GetByte(0), false), null);
                            if (payableStatus == PayableStatus.Open || payableStatus == PayableStatus.Flagged)
                            {
                                // Each row adds its rounded discountable plus non-discountable
                                // amount, and its rounded discountable amount times the rate as
                                // discount. Example: Discountable 100, Non_Disc 20, Disc_Rate 0.02
                                // adds 120 and 2, giving a pay amount of 118.
                                this.OpenAmount += MathHelper.Round(dr.GetDouble(2) + dr.GetDouble(3));
                                this.OpenDiscountAmount += MathHelper.Round(dr.GetDouble(2) * dr.GetDouble(4));
                                // Recomputed from the running totals on every row, so after the
                                // loop it equals the total amount minus the total discount.
                                this.OpenPayAmount = this.OpenAmount - this.OpenDiscountAmount;
                            }
                            else if (payableStatus == PayableStatus.Hold)
                            {
                                this.HoldAmount += MathHelper.Round(dr.GetDouble(2) + dr.GetDouble(3));
                                this.HoldDiscountAmount += MathHelper.Round(dr.GetDouble(2) * dr.GetDouble(4));
                                this.HoldPayAmount = this.HoldAmount - this.HoldDiscountAmount;
                            }
                        }   //  while
                    }   //  using

                    // Totals are set only after the reader finishes, so each is the open figure
                    // plus the held figure.
                    this.TotalAmount = this.OpenAmount + this.HoldAmount;
                    this.TotalDiscountAmount = this.OpenDiscountAmount + this.HoldDiscountAmount;
                    this.TotalPayAmount = this.OpenPayAmount + this.HoldPayAmount;

                    success = true;
                }   //  using
            }
            catch (Exception e)
            {
                // Errors are logged and not thrown, so construction still completes; amounts added
                // before the failure remain, and the Total figures may be left unset.
                LOG.Error(e);
            }
            return success;
        }
    }   //  Class SupplierTotalPayable
}   //  Namespace Zenlavo.BusinessLogic.Accounting.Payables
