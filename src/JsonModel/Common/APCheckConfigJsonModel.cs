/*
 * Carries a check print layout between a Zenlavo.Model.Common.APCheckConfig record and JSON
 * through Json.NET. Going out, the public constructor copies each field of a record, and
 * ToJsonModel does the same for a whole list. Coming in, Json.NET builds an instance through the
 * private constructor and fills its properties, and GenerateModel then writes them back onto a
 * record. SeqNum ties the two sides together: GenerateModel looks the record up by it, and Equals
 * and GetHashCode compare nothing else. Every property is a plain int, bool, string or nullable
 * DateTime, copied without checks in either direction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Any new property must also be added to the copying constructor and to GenerateModel.
    /// Otherwise its value is lost on the way out of the record or on the way back into it.
    /// </summary>
    [JsonObject]
    public class APCheckConfigJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor when reading JSON and then sets only the properties
        /// found in the text, so any property missing from the JSON keeps the default set here. For
        /// {"SeqNum":7}, every coordinate stays 0, every flag is false, both user names are "" and
        /// both timestamps are null.
        /// </summary>
        [JsonConstructor]
        private APCheckConfigJsonModel()
        {
            this.SeqNum = 0;
			this.TextX = 0;
            this.TextY = 0;
            this.AlphaX = 0;
            this.AlphaY = 0;
            this.DateX = 0;
            this.DateY = 0;
            this.AmtX = 0;
            this.AmtY = 0;
            this.NumX = 0;
            this.NumY = 0;
            this.StubType = 0;
			this.PrintDueDate = false;
			this.PrintCheckNum = false;
			this.VerboseDollars = false;
			this.ShowActNumOnCheck = false;
            this.ActNumX = 0;
            this.ActNumY = 0;
			this.ExtraPayee = false;
            this.ExtraPayeeX = 0;
            this.ExtraPayeeY = 0;
			this.HideCanadaDateLabel = false;
			this.HideDollarSign = false;
			this.PrintCoInfo = false;
            this.PrintCoInfoX = 0;
            this.PrintCoInfoY = 0;
			this.PrintMICR = false;
			this.PrintSignature = false;
            this.SignX = 0;
            this.SignY = 0;
			this.PrintBankName = false;
            this.PrintBankNameX = 0;
            this.PrintBankNameY = 0;
			this.PrintFR = false;
            this.PrintFRX = 0;
            this.PrintFRY = 0;
            this.InsertedBy = "";
            // The timestamps default to null rather than a date, so a JSON object without them
            // leaves them null, and GenerateModel then writes null onto the record's own
            // timestamps.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// This constructor chains to the private one first, so a null argument yields a default
        /// instance with SeqNum 0 instead of a null or an exception.
        /// </summary>
        public APCheckConfigJsonModel(Zenlavo.Model.Common.APCheckConfig apcheckconfig) : this()
        {
            if (apcheckconfig != null)
            {
                this.SeqNum = apcheckconfig.SeqNum;
                this.TextX = apcheckconfig.TextX;
                this.TextY = apcheckconfig.TextY;
                this.AlphaX = apcheckconfig.AlphaX;
                this.AlphaY = apcheckconfig.AlphaY;
                this.DateX = apcheckconfig.DateX;
                this.DateY = apcheckconfig.DateY;
                this.AmtX = apcheckconfig.AmtX;
                this.AmtY = apcheckconfig.AmtY;
                this.NumX = apcheckconfig.NumX;
                this.NumY = apcheckconfig.NumY;
                this.StubType = apcheckconfig.StubType;
				this.PrintDueDate = apcheckconfig.PrintDueDate;
				this.PrintCheckNum = apcheckconfig.PrintCheckNum;
				this.VerboseDollars = apcheckconfig.VerboseDollars;
				this.ShowActNumOnCheck = apcheckconfig.ShowActNumOnCheck;
                this.ActNumX = apcheckconfig.ActNumX;
                this.ActNumY = apcheckconfig.ActNumY;
				this.ExtraPayee = apcheckconfig.ExtraPayee;
                this.ExtraPayeeX = apcheckconfig.ExtraPayeeX;
                this.ExtraPayeeY = apcheckconfig.ExtraPayeeY;
				this.HideCanadaDateLabel = apcheckconfig.HideCanadaDateLabel;
				this.HideDollarSign = apcheckconfig.HideDollarSign;
				this.PrintCoInfo = apcheckconfig.PrintCoInfo;
                this.PrintCoInfoX = apcheckconfig.PrintCoInfoX;
                this.PrintCoInfoY = apcheckconfig.PrintCoInfoY;
				this.PrintMICR = apcheckconfig.PrintMICR;
				this.PrintSignature = apcheckconfig.PrintSignature;
                this.SignX = apcheckconfig.SignX;
                this.SignY = apcheckconfig.SignY;
				this.PrintBankName = apcheckconfig.PrintBankName;
                this.PrintBankNameX = apcheckconfig.PrintBankNameX;
                this.PrintBankNameY = apcheckconfig.PrintBankNameY;
				this.PrintFR = apcheckconfig.PrintFR;
                this.PrintFRX = apcheckconfig.PrintFRX;
                this.PrintFRY = apcheckconfig.PrintFRY;
                this.InsertedBy = apcheckconfig.InsertedBy;
                this.InsertedDateTime = apcheckconfig.InsertedDateTime;
                this.LastChangedBy = apcheckconfig.LastChangedBy;
                this.LastChangedDateTime = apcheckconfig.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the record key: GenerateModel fetches by it, and equality and hashing use only
        /// it, so two instances with SeqNum 3 count as equal even if every coordinate differs.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Each X and Y pair is an int passed through unchanged with no range check, so a negative
        /// or oversized position reaches the record as given.
        /// </summary>
        [JsonProperty]
        public int TextX { get; set; }
        [JsonProperty]
        public int TextY { get; set; }
        [JsonProperty]
        public int AlphaX { get; set; }
        [JsonProperty]
        public int AlphaY { get; set; }
        [JsonProperty]
        public int DateX { get; set; }
        [JsonProperty]
        public int DateY { get; set; }
        [JsonProperty]
        public int AmtX { get; set; }
        [JsonProperty]
        public int AmtY { get; set; }
        [JsonProperty]
        public int NumX { get; set; }
        [JsonProperty]
        public int NumY { get; set; }
        [JsonProperty]
        public int StubType { get; set; }
        [JsonProperty]
        public bool PrintDueDate { get; set; }
        [JsonProperty]
        public bool PrintCheckNum { get; set; }
        [JsonProperty]
        public bool VerboseDollars { get; set; }
        /// <summary>
        /// A flag and its coordinate pair are stored separately, so clearing the flag leaves
        /// ActNumX and ActNumY as they were. The same holds for the other flag and position groups
        /// below.
        /// </summary>
        [JsonProperty]
        public bool ShowActNumOnCheck { get; set; }
        [JsonProperty]
        public int ActNumX { get; set; }
        [JsonProperty]
        public int ActNumY { get; set; }
        [JsonProperty]
        public bool ExtraPayee { get; set; }
        [JsonProperty]
        public int ExtraPayeeX { get; set; }
        [JsonProperty]
        public int ExtraPayeeY { get; set; }
        [JsonProperty]
        public bool HideCanadaDateLabel { get; set; }
        [JsonProperty]
        public bool HideDollarSign { get; set; }
        [JsonProperty]
        public bool PrintCoInfo { get; set; }
        [JsonProperty]
        public int PrintCoInfoX { get; set; }
        [JsonProperty]
        public int PrintCoInfoY { get; set; }
        [JsonProperty]
        public bool PrintMICR { get; set; }
        [JsonProperty]
        public bool PrintSignature { get; set; }
        [JsonProperty]
        public int SignX { get; set; }
        [JsonProperty]
        public int SignY { get; set; }
        [JsonProperty]
        public bool PrintBankName { get; set; }
        [JsonProperty]
        public int PrintBankNameX { get; set; }
        [JsonProperty]
        public int PrintBankNameY { get; set; }
        [JsonProperty]
        public bool PrintFR { get; set; }
        [JsonProperty]
        public int PrintFRX { get; set; }
        [JsonProperty]
        public int PrintFRY { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Returns the record Get finds for SeqNum, or a new one, after overwriting every field
        /// with this instance's values. The object Get returned is changed and handed back, not a
        /// copy of it. Fields left at their defaults in the JSON (0, false, "", null) replace
        /// whatever the record held.
        /// </summary>
        public Zenlavo.Model.Common.APCheckConfig GenerateModel()
        {
            Zenlavo.Model.Common.APCheckConfig apcheckconfig = Zenlavo.Model.Common.APCheckConfig.Get(SeqNum);
            if (apcheckconfig == null)
            {
                apcheckconfig = new Zenlavo.Model.Common.APCheckConfig();
            }
            apcheckconfig.SeqNum = this.SeqNum;
            apcheckconfig.TextX = this.TextX;
            apcheckconfig.TextY = this.TextY;
            apcheckconfig.AlphaX = this.AlphaX;
            apcheckconfig.AlphaY = this.AlphaY;
            apcheckconfig.DateX = this.DateX;
            apcheckconfig.DateY = this.DateY;
            apcheckconfig.AmtX = this.AmtX;
            apcheckconfig.AmtY = this.AmtY;
            apcheckconfig.NumX = this.NumX;
            apcheckconfig.NumY = this.NumY;
            apcheckconfig.StubType = this.StubType;
			apcheckconfig.PrintDueDate = this.PrintDueDate;
			apcheckconfig.PrintCheckNum = this.PrintCheckNum;
			apcheckconfig.VerboseDollars = this.VerboseDollars;
			apcheckconfig.ShowActNumOnCheck = this.ShowActNumOnCheck;
            apcheckconfig.ActNumX = this.ActNumX;
            apcheckconfig.ActNumY = this.ActNumY;
			apcheckconfig.ExtraPayee = this.ExtraPayee;
            apcheckconfig.ExtraPayeeX = this.ExtraPayeeX;
            apcheckconfig.ExtraPayeeY = this.ExtraPayeeY;
			apcheckconfig.HideCanadaDateLabel = this.HideCanadaDateLabel;
			apcheckconfig.HideDollarSign = this.HideDollarSign;
			apcheckconfig.PrintCoInfo = this.PrintCoInfo;
            apcheckconfig.PrintCoInfoX = this.PrintCoInfoX;
            apcheckconfig.PrintCoInfoY = this.PrintCoInfoY;
			apcheckconfig.PrintMICR = this.PrintMICR;
			apcheckconfig.PrintSignature = this.PrintSignature;
            apcheckconfig.SignX = this.SignX;
            apcheckconfig.SignY = this.SignY;
			apcheckconfig.PrintBankName = this.PrintBankName;
            apcheckconfig.PrintBankNameX = this.PrintBankNameX;
            apcheckconfig.PrintBankNameY = this.PrintBankNameY;
			apcheckconfig.PrintFR = this.PrintFR;
            apcheckconfig.PrintFRX = this.PrintFRX;
            apcheckconfig.PrintFRY = this.PrintFRY;
            // The insert and change audit fields are taken from the JSON too, so the record ends
            // up with exactly what the caller sent, including "" or null.
            apcheckconfig.InsertedBy = this.InsertedBy;
            apcheckconfig.InsertedDateTime = this.InsertedDateTime;
            apcheckconfig.LastChangedBy = this.LastChangedBy;
            apcheckconfig.LastChangedDateTime = this.LastChangedDateTime;
            return apcheckconfig;
        }

        /// <summary>
        /// Returns a fixed type name with no field values, so a log line shows which kind of model
        /// this is but not which record.
        /// </summary>
        public override string ToString()
        {
            return "APCheckConfigJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, and the is check lets an instance of a derived type with the
        /// same SeqNum count as equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is APCheckConfigJsonModel))
                return false;
            return ((APCheckConfigJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal instances always share a
        /// hash. An int hashes to its own value, so SeqNum 42 hashes to 42.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// Converts the records one by one in list order; a null list gives an empty list, never
		/// null.
		/// </summary>
		public static List<APCheckConfigJsonModel> ToJsonModel(List<Zenlavo.Model.Common.APCheckConfig> models)
		{
			List<APCheckConfigJsonModel> jsonModels = new List<APCheckConfigJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.APCheckConfig model in models)
                {
                    // A null element does not throw: it becomes a default instance with SeqNum 0,
                    // so the result always has as many items as the input.
                    jsonModels.Add(new APCheckConfigJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
