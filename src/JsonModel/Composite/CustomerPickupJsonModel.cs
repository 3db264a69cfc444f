/*
 * Builds a JSON view of a customer pickup: the header fields plus one line model for each pickup
 * detail. While building, it reads the invoice's rows from CustLine. For each line whose product
 * code is roll goods, it changes the units and quantity to their display form through
 * UnitQuantityConversionHelper. Both classes have private JSON constructors and non-public
 * setters, so values come from a CustomerPickup or from deserialization.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Pickup;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class CusotmerPickupJsonModel
    {
        /// <summary>
        /// Private, so other code must build instances from a CustomerPickup. Json.NET can still
        /// use it because of the JsonConstructor attribute. Dates and times start null, and Lines
        /// starts empty.
        /// </summary>
        [JsonConstructor]
        private CusotmerPickupJsonModel()
        {
            SeqNum = 0;
            HeaderSeqNum = 0;
            InvoiceNumber = "";
            PickupDate = null;
            PickupTime = null;
            PickupName = "";
            Lines = new List<CustomerPickupLineJsonModel>();
        }

        public CusotmerPickupJsonModel(CustomerPickup customerPickup)
            :this()
        {
            // Both the pickup and its Header are required. Otherwise the defaults stay in place
            // and no database query runs.
            if (customerPickup != null && customerPickup.Header != null)
            {
                SeqNum = customerPickup.Header.SeqNum;
                HeaderSeqNum = customerPickup.Header.HeaderSeqNum;
                InvoiceNumber = customerPickup.InvoiceNumber;
                PickupDate = customerPickup.Header.PickUpDate;
                // A stored time of zero or less means no time was recorded and becomes null. A
                // positive value is wrapped in a Time.
                PickupTime = customerPickup.Header.PickupTime > 0 ? new Time(customerPickup.Header.PickupTime) : null;
                PickupName = customerPickup.Header.PickupName;

                // Lines are keyed by line number so that the database rows below can find their
                // line. Line numbers must be unique, because Dictionary.Add throws
                // ArgumentException on a duplicate key.
                Dictionary<int, CustomerPickupLineJsonModel> dict = new Dictionary<int, CustomerPickupLineJsonModel>();
                CustomerPickupLineJsonModel jsonLine;

                foreach (CustomerPickUpDetail detail in customerPickup.Lines)
                {
                    jsonLine = new CustomerPickupLineJsonModel(detail);
                    dict.Add(jsonLine.LineNumber, jsonLine);
                }

                int lineNum = 0;
                string prcode = "";
                // The command comes from DbLogon.SqlCommand, and the using block disposes it once
                // the rows are read.
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT C.[Line_Num],C.[Pr_Code],C.[Width] FROM [dbo].[CustLine] C WITH(NOLOCK) WHERE C.[Inv_Num]=@Inv_Num";
                    // The invoice number is sent as a parameter, not joined into the SQL text.
                    SqlHelper.AddWithValue(cmd, "@Inv_Num", InvoiceNumber);
                    using (System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // GetInt16 and GetString need Line_Num to be a smallint and Pr_Code to
                            // be a non-null string; otherwise the reader throws.
                            lineNum = rdr.GetInt16(0);
                            prcode = rdr.GetString(1);
                            // Only rows whose line exists in this pickup and whose product is roll
                            // goods change anything. Other CustLine rows for the invoice are
                            // ignored.
                            if(dict.ContainsKey(lineNum) && UnitQuantityConversionHelper.IsRollGoods(prcode))
                            {
                                dict[lineNum].Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(prcode, dict[lineNum].Units);
                                dict[lineNum].QuantityLength = UnitQuantityConversionHelper.AdjustQuantityToDisplay(prcode, dict[lineNum].QuantityLength);
                            }
                        }
                    }
                }


                // The line models are moved into Lines only after every adjustment has been made,
                // so Lines holds the display values.
                foreach (KeyValuePair<int, CustomerPickupLineJsonModel> kvp in dict)
                {
                    Lines.Add(kvp.Value);
                }
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int HeaderSeqNum { get; private set; }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PickupDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time PickupTime { get; private set; }

        [JsonProperty]
        public string PickupName { get; private set; }

        [JsonProperty]
        public List<CustomerPickupLineJsonModel> Lines { get; private set; }

        public override string ToString()
        {
            return this.InvoiceNumber;
        }
    }

    [JsonObject]
    public class CustomerPickupLineJsonModel
    {
        [JsonConstructor]
        private CustomerPickupLineJsonModel()
        {
            SeqNum = 0;
            PickupHeaderSeqNum = 0;
            LineNumber = 0;
            Style = "";
            Color = "";
            RollNumber = "";
            ItemSeqNum = 0;
            QuantityLength = 0;
            Units = "";
            Location = "";
        }

        /// <summary>
        /// Internal, so only code in this assembly builds lines from details. A null detail leaves
        /// the defaults. Location is copied as it is, while Style, Color, Roll_Num and Units go
        /// through Utilities.EvalString.
        /// </summary>
        internal CustomerPickupLineJsonModel(CustomerPickUpDetail detail)
            :this()
        {
            if(detail !=null)
            {
                SeqNum = detail.SeqNum;
                PickupHeaderSeqNum = detail.PickupHeaderSeqNum;
                LineNumber = detail.Line_Num;
                Style = Utilities.EvalString(detail.Style, false);
                Color = Utilities.EvalString(detail.Color, false);
                RollNumber = Utilities.EvalString(detail.Roll_Num, false);
                ItemSeqNum = detail.ItemSeqNum;
                QuantityLength = detail.Qty;
                Units = Utilities.EvalString(detail.Units, false);
                Location = detail.Location;
            }
        }

        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public int PickupHeaderSeqNum { get; internal set; }

        [JsonProperty]
        public int LineNumber { get; internal set; }

        [JsonProperty]
        public string Style { get; internal set; }

        [JsonProperty]
        public string Color { get; internal set; }

        [JsonProperty]
        public string RollNumber { get; internal set; }

        [JsonProperty]
        public int ItemSeqNum { get; internal set; }

        /// <summary>
        /// For roll goods, the pickup constructor replaces this and Units after construction, which
        /// is why both have internal setters.
        /// </summary>
        [JsonProperty]
        public double QuantityLength { get; internal set; }

        [JsonProperty]
        public string Units { get; internal set; }

        /// <summary>
        /// Unlike the other line properties, Location has a public setter, so any caller can change
        /// it.
        /// </summary>
        [JsonProperty]
        public string Location { get; set; }

        public override string ToString()
        {
            return LineNumber.ToString();
        }
    }
}
