/*
 * Converts an EDC_Customer record between its domain model and a Json.NET-serializable shape with
 * the same fields, in both directions. Models go out through the public constructor or
 * ToJsonModel, and JSON comes in through the private constructor. GenerateModel writes the values
 * onto the record that EDC_Customer.Get returns for the same SeqNum, or onto a new one when that
 * returns null. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// EDC_Customer json model
    /// </summary>
    [JsonObject]
	public class EDC_CustomerJsonModel
	{
        /// <summary>
        /// Json.NET uses this constructor for deserialization, and keys missing from the input keep
        /// these defaults. That means 0 for every int (the three cost and three ControlNum fields
        /// among them), false for the five flags, empty strings for text and null for the two
        /// timestamps. GenerateModel then copies them, so a payload without ControlNum810 sets the
        /// record's ControlNum810 to 0, and one without InvoiceDoc sets it to false.
        /// </summary>
        [JsonConstructor]
		private EDC_CustomerJsonModel()
		{
            // Set the properties that either aren't in the json or are nullable and set to null in the json to their default values.
            SeqNum = 0;
            ZENLAVOCustSeqNum = 0;
            AccountNum = "";
            SenderID = "";
            SenderIDQualifier = "";
            FTPFolder = "";
            FtpUserName = "";
            FtpPassword = "";
            RollCost = 0;
            CutCost = 0;
            ItemCost = 0;
            ProdCatalogDoc = false;
            PurOrderDoc = false;
            AdvShipDoc = false;
            InvoiceDoc = false;
            ControlNum832 = 0;
            ControlNum810 = 0;
            ControlNum856 = 0;
            FlagFull832 = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
		}

		/// <summary>
		/// Chains to this() so a null customer gives an all-default instance rather than an
		/// exception; otherwise every value, null included, replaces the default.
		/// </summary>
		public EDC_CustomerJsonModel (Zenlavo.Model.Common.EDC_Customer edc_customer)
            : this()
		{
			// Go through each of the properties and set them
			if (edc_customer != null)
			{
                SeqNum = edc_customer.SeqNum;
                ZENLAVOCustSeqNum = edc_customer.ZENLAVOCustSeqNum;
                AccountNum = edc_customer.AccountNum;
                SenderID = edc_customer.SenderID;
                SenderIDQualifier = edc_customer.SenderIDQualifier;
                FTPFolder = edc_customer.FTPFolder;
                FtpUserName = edc_customer.FtpUserName;
                FtpPassword = edc_customer.FtpPassword;
                RollCost = edc_customer.RollCost;
                CutCost = edc_customer.CutCost;
                ItemCost = edc_customer.ItemCost;
                ProdCatalogDoc = edc_customer.ProdCatalogDoc;
                PurOrderDoc = edc_customer.PurOrderDoc;
                AdvShipDoc = edc_customer.AdvShipDoc;
                InvoiceDoc = edc_customer.InvoiceDoc;
                ControlNum832 = edc_customer.ControlNum832;
                ControlNum810 = edc_customer.ControlNum810;
                ControlNum856 = edc_customer.ControlNum856;
                FlagFull832 = edc_customer.FlagFull832;
                InsertedBy = edc_customer.InsertedBy;
                InsertedDateTime = edc_customer.InsertedDateTime;
                LastChangedBy = edc_customer.LastChangedBy;
                LastChangedDateTime = edc_customer.LastChangedDateTime;
            }
		}

		#region Json Serializeable Properties
#pragma warning disable 1591 // disable warnings for missing xml code comments

        [JsonProperty]
        public int SeqNum { get; set; } 
        [JsonProperty]
        public int ZENLAVOCustSeqNum { get; set; } 
        [JsonProperty]
        public string AccountNum { get; set; } 
        [JsonProperty]
        public string SenderID { get; set; } 
        [JsonProperty]
        public string SenderIDQualifier { get; set; } 
        [JsonProperty]
        public string FTPFolder { get; set; } 
        [JsonProperty]
        public string FtpUserName { get; set; } 
        [JsonProperty]
        public string FtpPassword { get; set; } 
        [JsonProperty]
        public int RollCost { get; set; } 
        [JsonProperty]
        public int CutCost { get; set; } 
        [JsonProperty]
        public int ItemCost { get; set; } 
        [JsonProperty]
        public bool ProdCatalogDoc { get; set; } 
        [JsonProperty]
        public bool PurOrderDoc { get; set; } 
        [JsonProperty]
        public bool AdvShipDoc { get; set; } 
        [JsonProperty]
        public bool InvoiceDoc { get; set; } 
        [JsonProperty]
        public int ControlNum832 { get; set; } 
        [JsonProperty]
        public int ControlNum810 { get; set; } 
        [JsonProperty]
        public int ControlNum856 { get; set; } 
        [JsonProperty]
        public bool FlagFull832 { get; set; } 
        [JsonProperty]
        public string InsertedBy { get; set; } 
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; } 
        [JsonProperty]
        public string LastChangedBy { get; set; } 
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; } 
#pragma warning restore 1591 // enable warnings for missing xml code comments
		#endregion

		#region Model Generation

		/// <summary>
		/// Creates a EDC_Customer model based on this json model
		/// </summary>
		/// <returns>Model Based On This Json Model</returns>
		public Zenlavo.Model.Common.EDC_Customer GenerateModel()
		{
            // Fetches the existing record keyed by SeqNum so the json values update it; only a
            // null result leads to a new model.
            Zenlavo.Model.Common.EDC_Customer edc_customer = Zenlavo.Model.Common.EDC_Customer.Get(SeqNum);
			if (edc_customer == null)
			{
				edc_customer = new Zenlavo.Model.Common.EDC_Customer();
			}

            // All fields are overwritten, so the json model must carry every value the record
            // should keep, including FtpPassword and the ControlNum counters, not just the ones
            // being changed.
            edc_customer.SeqNum = SeqNum;
            edc_customer.ZENLAVOCustSeqNum = ZENLAVOCustSeqNum;
            edc_customer.AccountNum = AccountNum;
            edc_customer.SenderID = SenderID;
            edc_customer.SenderIDQualifier = SenderIDQualifier;
            edc_customer.FTPFolder = FTPFolder;
            edc_customer.FtpUserName = FtpUserName;
            edc_customer.FtpPassword = FtpPassword;
            edc_customer.RollCost = RollCost;
            edc_customer.CutCost = CutCost;
            edc_customer.ItemCost = ItemCost;
            edc_customer.ProdCatalogDoc = ProdCatalogDoc;
            edc_customer.PurOrderDoc = PurOrderDoc;
            edc_customer.AdvShipDoc = AdvShipDoc;
            edc_customer.InvoiceDoc = InvoiceDoc;
            edc_customer.ControlNum832 = ControlNum832;
            edc_customer.ControlNum810 = ControlNum810;
            edc_customer.ControlNum856 = ControlNum856;
            edc_customer.FlagFull832 = FlagFull832;
            edc_customer.InsertedBy = InsertedBy;
            edc_customer.InsertedDateTime = InsertedDateTime;
            edc_customer.LastChangedBy = LastChangedBy;
            edc_customer.LastChangedDateTime = LastChangedDateTime;

			return edc_customer;
		}

		#endregion

        /// <summary>
        /// Returns a fixed label only; no field values appear.
        /// </summary>
        public override string ToString()
        {
            return "EDC_CustomerJsonModel";
        }

        /// <summary>
        /// Equal when SeqNum matches, whatever the other fields hold; null and other types are
        /// never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is EDC_CustomerJsonModel && ((EDC_CustomerJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Uses only SeqNum, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
		/// Takes a list of models and returns the json model equivalent
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<EDC_CustomerJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_Customer> models)
		{
            // Always returns a list, empty when models is null. A null element still becomes an
            // all-default entry, and input order is kept.
            List<EDC_CustomerJsonModel> jsonModels = new List<EDC_CustomerJsonModel>();

			if (models != null)
			{
				foreach (Zenlavo.Model.Common.EDC_Customer model in models)
				{
					jsonModels.Add(new EDC_CustomerJsonModel(model));
				}
			}

			return jsonModels;
		}
    }
}
