/*
 * Carries SampLines records between the model and Newtonsoft.Json, with one property for each
 * copied field and no conversion of any value. A model becomes this object through the public
 * constructor. JSON is read through the private constructor, after which GenerateModel copies
 * every property onto the SampLines stored under SeqNum or onto a new one. ToJsonModel handles
 * lists, and Equals and GetHashCode look only at SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SampLinesJsonModel
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft uses this constructor when reading JSON. CheckOutDate, DueDate and
        /// DateReturned are plain ints, so a payload without them yields 0 rather than null. The
        /// same holds for the IDs, AllowedOut, DepositAmt and TheBarcode.
        /// </summary>
        [JsonConstructor]
        private SampLinesJsonModel() { 
            SeqNum = 0;
            CustID = 0;
            SampID = 0;
            CheckOutDate = 0;
            AllowedOut = 0;
            DueDate = 0;
            PrCode = "";
            Style = "";
            Color = "";
            DepositAmt = 0;
            DateReturned = 0;
            TheBarcode = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// Runs the defaults first, so a null samplines produces an all-zero object. Otherwise the
        /// int date fields pass through as numbers with no date formatting.
        /// </summary>
        public SampLinesJsonModel(SampLines samplines) : this()
        {
            if (samplines != null)
            {
                SeqNum = samplines.SeqNum;
                CustID = samplines.CustID;
                SampID = samplines.SampID;
                CheckOutDate = samplines.CheckOutDate;
                AllowedOut = samplines.AllowedOut;
                DueDate = samplines.DueDate;
                PrCode = samplines.PrCode;
                Style = samplines.Style;
                Color = samplines.Color;
                DepositAmt = samplines.DepositAmt;
                DateReturned = samplines.DateReturned;
                TheBarcode = samplines.TheBarcode;
                InsertedBy = samplines.InsertedBy;
                InsertedDateTime = samplines.InsertedDateTime;
                LastChangedBy = samplines.LastChangedBy;
                LastChangedDateTime = samplines.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CustID { get; set; }

        [JsonProperty]
        public int SampID { get; set; }

        [JsonProperty]
        public int CheckOutDate { get; set; }

        [JsonProperty]
        public int AllowedOut { get; set; }

        [JsonProperty]
        public int DueDate { get; set; }

        [JsonProperty]
        public string PrCode { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public double DepositAmt { get; set; }

        [JsonProperty]
        public int DateReturned { get; set; }

        [JsonProperty]
        public int TheBarcode { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// Looks up the stored line by SeqNum and creates one when Get returns null. Each field is
        /// then overwritten, so a JSON body that sets only DateReturned still writes 0 into
        /// CheckOutDate, DueDate and the other numeric fields.
        /// </summary>
        public SampLines GenerateModel()
        {
		    SampLines model = SampLines.Get(SeqNum);
		    if (model == null)
		    {
			    model = new SampLines();
		    }
		    model.SeqNum = SeqNum;
		    model.CustID = CustID;
		    model.SampID = SampID;
		    model.CheckOutDate = CheckOutDate;
		    model.AllowedOut = AllowedOut;
		    model.DueDate = DueDate;
		    model.PrCode = PrCode;
		    model.Style = Style;
		    model.Color = Color;
		    model.DepositAmt = DepositAmt;
		    model.DateReturned = DateReturned;
		    model.TheBarcode = TheBarcode;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        public override string ToString()
        {
            return "SampLinesJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two lines with the same SeqNum are equal even when, say, CustID or DateReturned
            // differ.
            return (obj != null) && obj is SampLinesJsonModel && ((SampLinesJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing SeqNum alone.
            return SeqNum.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// Builds a new list in input order; null input gives an empty list, and a null element
        /// gives a zero-valued entry.
        /// </summary>
        public static List<SampLinesJsonModel> ToJsonModel(List<SampLines> models)
        {
            List<SampLinesJsonModel> jsonModels = new List<SampLinesJsonModel>();
            if (models != null)
            {
                foreach (SampLines model in models)
                {
                    jsonModels.Add(new SampLinesJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
