using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    /// <summary>
    /// Report showing discounts taken between dates.
    /// </summary>
    [JsonObject]
    public class PayableDiscountTakenReport
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor for automatic JSON deserialization.
        /// </summary>
        [JsonConstructor]
        private PayableDiscountTakenReport()
        {
            // Strings start empty and dates null, so a row missing from JSON still leaves text
            // fields non-null.
            Supplier        = "";
            InvoiceNumber   = "";
            InvoiceDate     = null;
            DatePaid        = null;
            Discountable    = 0.0;
            NonDiscountable = 0.0;
            InvoiceTotal    = 0.0;
            DiscountRate    = 0.0;
            DiscountTaken   = 0.0;
        }

        /// <summary>
        /// Constructor for one row of a SQL data reader.
        /// </summary>
        /// <param name="rs">The data reader containing the query results.</param>
        private PayableDiscountTakenReport(SqlDataReader rs) : this()
        {
            // The columns are read by position, so they must match the SELECT order in List.
            this.Supplier        = rs.GetString(0);
            this.InvoiceNumber   = rs.GetString(1);
            // The dates come back as strings and are parsed by Date.DateFromString, which assumes
            // the stored text is in a format that method understands.
            this.InvoiceDate     = Date.DateFromString(rs.GetString(2));
            this.DatePaid        = Date.DateFromString(rs.GetString(3));
            this.Discountable    = rs.GetDouble(4);
            this.NonDiscountable = rs.GetDouble(5);
            this.InvoiceTotal    = rs.GetDouble(6);
            this.DiscountRate    = rs.GetDouble(7);
            this.DiscountTaken   = rs.GetDouble(8);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The supplier name associated with the invoice.
        /// </summary>
        [JsonProperty]
        public string Supplier { get; set; }

        /// <summary>
        /// The invoice number.
        /// </summary>
        [JsonProperty]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// The date that the invoice was issued.
        /// </summary>
        [JsonProperty]
        public Date InvoiceDate { get; set; }

        /// <summary>
        /// The date the invoice was paid.
        /// </summary>
        [JsonProperty]
        public Date DatePaid { get; set; }

        /// <summary>
        /// The portion that was eligible for discount.
        /// </summary>
        [JsonProperty]
        public double Discountable { get; set; }

        /// <summary>
        /// The portion that was not eligible for discount.
        /// </summary>
        [JsonProperty]
        public double NonDiscountable { get; set; }

        /// <summary>
        /// The total of the invoice.
        /// </summary>
        [JsonProperty]
        public double InvoiceTotal { get; set; }

        /// <summary>
        /// The rate of the discount.
        /// </summary>
        [JsonProperty]
        public double DiscountRate { get; set; }

        /// <summary>
        /// The discount amount that was taken.
        /// </summary>
        [JsonProperty]
        public double DiscountTaken { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Query for discount taken by date.
        /// </summary>
        /// <param name="date">A range of dates to search, inclusive.</param>
        /// <returns>A list of payable discount taken records within the specified range.</returns>
        public static List<PayableDiscountTakenReport> List(ValueRange<Date> date)
        {
            List<PayableDiscountTakenReport> data = new List<PayableDiscountTakenReport>();

            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                // Values are rounded to two places in SQL. The rate is reported as a percentage
                // but applied as a fraction: Discountable 200 at a rate of 0.02 gives a
                // DiscountRate of 2 and a DiscountTaken of 4. Voided rows ('V') are excluded.
                cmd.CommandText =
                        $@"Select [ActsPay].[Supplier],[ActsPay].[Inv_Num],[ActsPay].[Inv_Date],[ActsPay].[Date_Paid],
                         Round(Discountable,2),Round(Non_Disc,2),Round(Discountable+Non_Disc,2),Round(Disc_Rate*100,2),
                         Round(Discountable * Disc_Rate,2)
                         From [ActsPay] with (NOLOCK)
                         Where [ActsPay].[Date_Paid] Between @FromDate AND @ToDate AND [ActsPay].[Status] <> 'V'";
                // BETWEEN includes both ends, so payments made on the From and To dates are both
                // counted.
                Utility.SqlHelper.AddWithValue(cmd, "@FromDate", date.From);
                Utility.SqlHelper.AddWithValue(cmd, "@ToDate", date.To);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        data.Add(new PayableDiscountTakenReport(rs));
                    }
                }
            }

            return data;
        }

        #endregion
    }
}
