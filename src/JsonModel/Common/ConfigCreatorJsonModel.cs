/*
 * Carries one ConfigCreator record between the domain type Zenlavo.Model.Common.ConfigCreator and
 * JSON handled by Newtonsoft.Json. Going out, the public constructor copies a model's values into
 * this object, and ToJsonModel does the same for each item of a list. Coming in, Newtonsoft builds
 * the object through the private constructor, and GenerateModel writes its values onto the stored
 * model found by SeqNum, or onto a new one. SeqNum is the only key: it drives that lookup and is
 * the one value Equals and GetHashCode compare. Every property is a plain field copy in both
 * directions, with no validation or conversion.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ConfigCreatorJsonModel
    {
		#region Json Constructor

        /// <summary>
        /// Newtonsoft calls this constructor before it applies the JSON, so any property missing
        /// from the input keeps the value set here: empty string for text, 0 for numbers, false for
        /// flags and null for the timestamps. The public constructor also chains here, so a null
        /// source model ends up with the same defaults.
        /// </summary>
        [JsonConstructor]
		private ConfigCreatorJsonModel()
        {
			this.SeqNum = 0;
			this.Store = 0;
			this.ConfigType = "";
			this.ConfigName = "";
			this.LogoAlign = "";
			this.LogoPath = "";
			this.CompInfoAlign = "";
			this.UseCustomCompInfo = false;
			this.CustomCompInfo = "";
			this.HeaderFieldsCount = 0;
			this.HeaderField1 = "";
			this.HeaderField1Title = "";
			this.HeaderField2 = "";
			this.HeaderField2Title = "";
			this.HeaderField3 = "";
			this.HeaderField3Title = "";
			this.HeaderField4 = "";
			this.HeaderField4Title = "";
			this.HeaderField5 = "";
			this.HeaderField5Title = "";
			this.UseCustomTerms = false;
			this.TermDays = 0;
			this.FinChargeAmt = 0;
			this.UseTearOffSlip = false;
			this.TearOffSlipTitle = "";
			this.UseCashPmtOption = false;
			this.UseCheckPmtOption = false;
			this.UseEFTPmtOption = false;
			this.UseVisaPmtOption = false;
			this.UseMastercardPmtOption = false;
			this.UseCustomPmtOption = false;
			this.CustomPmtOptionTitle = "";
			this.UseTermsPage = false;
			this.TermsPath = "";
			// EFTBankDetails is the one text property that starts as null rather than empty, so
			// code that reads it after deserialization must allow for null when the key was
			// absent.
			this.EFTBankDetails = null;
			this.UseRTFPage = false;
			this.RTFPath = "";
			this.TermDaysOption = false;
			this.TermDaysFrom = 0;
			this.UseCustomMessage = false;
			this.CustomMessage = "";
			this.LineAreaColumns = "";
			this.UseCustomDocTitle = false;
			this.CustomDocumentTitle = "";
			this.ExcludeGroupSubtotal = false;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
        }
		#endregion
		#region net object to json object

        /// <summary>
        /// Copies each value from the domain model as it is, so a null string on the model replaces
        /// the empty-string default from the chained constructor and these strings can be null
        /// here.
        /// </summary>
        public ConfigCreatorJsonModel(Zenlavo.Model.Common.ConfigCreator configcreator)
			: this()
        {
            // A null model is not an error: the object keeps all defaults, including SeqNum 0.
            if (configcreator != null)
			{
				this.SeqNum = configcreator.SeqNum;
				this.Store = configcreator.Store;
				this.ConfigType = configcreator.ConfigType;
				this.ConfigName = configcreator.ConfigName;
				this.LogoAlign = configcreator.LogoAlign;
				this.LogoPath = configcreator.LogoPath;
				this.CompInfoAlign = configcreator.CompInfoAlign;
				this.UseCustomCompInfo = configcreator.UseCustomCompInfo;
				this.CustomCompInfo = configcreator.CustomCompInfo;
				this.HeaderFieldsCount = configcreator.HeaderFieldsCount;
				this.HeaderField1 = configcreator.HeaderField1;
				this.HeaderField1Title = configcreator.HeaderField1Title;
				this.HeaderField2 = configcreator.HeaderField2;
				this.HeaderField2Title = configcreator.HeaderField2Title;
				this.HeaderField3 = configcreator.HeaderField3;
				this.HeaderField3Title = configcreator.HeaderField3Title;
				this.HeaderField4 = configcreator.HeaderField4;
				this.HeaderField4Title = configcreator.HeaderField4Title;
				this.HeaderField5 = configcreator.HeaderField5;
				this.HeaderField5Title = configcreator.HeaderField5Title;
				this.UseCustomTerms = configcreator.UseCustomTerms;
				this.TermDays = configcreator.TermDays;
				this.FinChargeAmt = configcreator.FinChargeAmt;
				this.UseTearOffSlip = configcreator.UseTearOffSlip;
				this.TearOffSlipTitle = configcreator.TearOffSlipTitle;
				this.UseCashPmtOption = configcreator.UseCashPmtOption;
				this.UseCheckPmtOption = configcreator.UseCheckPmtOption;
				this.UseEFTPmtOption = configcreator.UseEFTPmtOption;
				this.UseVisaPmtOption = configcreator.UseVisaPmtOption;
				this.UseMastercardPmtOption = configcreator.UseMastercardPmtOption;
				this.UseCustomPmtOption = configcreator.UseCustomPmtOption;
				this.CustomPmtOptionTitle = configcreator.CustomPmtOptionTitle;
				this.UseTermsPage = configcreator.UseTermsPage;
				this.TermsPath = configcreator.TermsPath;
				this.EFTBankDetails = configcreator.EFTBankDetails;
				this.UseRTFPage = configcreator.UseRTFPage;
				this.RTFPath = configcreator.RTFPath;
				this.TermDaysOption = configcreator.TermDaysOption;
				this.TermDaysFrom = configcreator.TermDaysFrom;
				this.UseCustomMessage = configcreator.UseCustomMessage;
				this.CustomMessage = configcreator.CustomMessage;
				this.LineAreaColumns = configcreator.LineAreaColumns;
				this.UseCustomDocTitle = configcreator.UseCustomDocTitle;
				this.CustomDocumentTitle = configcreator.CustomDocumentTitle;
				this.ExcludeGroupSubtotal = configcreator.ExcludeGroupSubtotal;
				this.InsertedBy = configcreator.InsertedBy;
				this.InsertedDateTime = configcreator.InsertedDateTime;
				this.LastChangedBy = configcreator.LastChangedBy;
				this.LastChangedDateTime = configcreator.LastChangedDateTime;
            }
        }
		#endregion
        #region json property

        /// <summary>
        /// Key of the record: GenerateModel looks up the stored model by it, and Equals and
        /// GetHashCode use nothing else.
        /// </summary>
        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int Store { get; set; }

        [JsonProperty]
		public string ConfigType { get; set; }

        [JsonProperty]
		public string ConfigName { get; set; }

        [JsonProperty]
		public string LogoAlign { get; set; }

        [JsonProperty]
		public string LogoPath { get; set; }

        [JsonProperty]
		public string CompInfoAlign { get; set; }

        [JsonProperty]
		public bool UseCustomCompInfo { get; set; }

        [JsonProperty]
		public string CustomCompInfo { get; set; }

        /// <summary>
        /// Copied separately from the five HeaderFieldN and HeaderFieldNTitle pairs; nothing in
        /// this class keeps the count and the filled pairs in step, so a count of 2 with five
        /// filled pairs passes through unchanged.
        /// </summary>
        [JsonProperty]
		public int HeaderFieldsCount { get; set; }

        [JsonProperty]
		public string HeaderField1 { get; set; }

        [JsonProperty]
		public string HeaderField1Title { get; set; }

        [JsonProperty]
		public string HeaderField2 { get; set; }

        [JsonProperty]
		public string HeaderField2Title { get; set; }

        [JsonProperty]
		public string HeaderField3 { get; set; }

        [JsonProperty]
		public string HeaderField3Title { get; set; }

        [JsonProperty]
		public string HeaderField4 { get; set; }

        [JsonProperty]
		public string HeaderField4Title { get; set; }

        [JsonProperty]
		public string HeaderField5 { get; set; }

        [JsonProperty]
		public string HeaderField5Title { get; set; }

        [JsonProperty]
		public bool UseCustomTerms { get; set; }

        [JsonProperty]
		public int TermDays { get; set; }

        [JsonProperty]
		public double FinChargeAmt { get; set; }

        [JsonProperty]
		public bool UseTearOffSlip { get; set; }

        [JsonProperty]
		public string TearOffSlipTitle { get; set; }

        [JsonProperty]
		public bool UseCashPmtOption { get; set; }

        [JsonProperty]
		public bool UseCheckPmtOption { get; set; }

        [JsonProperty]
		public bool UseEFTPmtOption { get; set; }

        [JsonProperty]
		public bool UseVisaPmtOption { get; set; }

        [JsonProperty]
		public bool UseMastercardPmtOption { get; set; }

        [JsonProperty]
		public bool UseCustomPmtOption { get; set; }

        [JsonProperty]
		public string CustomPmtOptionTitle { get; set; }

        [JsonProperty]
		public bool UseTermsPage { get; set; }

        [JsonProperty]
		public string TermsPath { get; set; }

        [JsonProperty]
		public string EFTBankDetails { get; set; }

        [JsonProperty]
		public bool UseRTFPage { get; set; }

        [JsonProperty]
		public string RTFPath { get; set; }

        [JsonProperty]
		public bool TermDaysOption { get; set; }

        [JsonProperty]
		public int TermDaysFrom { get; set; }

        [JsonProperty]
		public bool UseCustomMessage { get; set; }

        [JsonProperty]
		public string CustomMessage { get; set; }

        [JsonProperty]
		public string LineAreaColumns { get; set; }

        [JsonProperty]
		public bool UseCustomDocTitle { get; set; }

        [JsonProperty]
		public string CustomDocumentTitle { get; set; }

        [JsonProperty]
		public bool ExcludeGroupSubtotal { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        /// <summary>
        /// Nullable, so a record with no timestamp is written as JSON null rather than as a default
        /// DateTime.
        /// </summary>
        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		#region json object to net object

        /// <summary>
        /// Turns the deserialized values back into a domain model. It first asks ConfigCreator.Get
        /// for the record with this SeqNum, so that an existing instance is updated in place, and
        /// it builds a new instance only when Get returns null; no save call is made here.
        /// </summary>
        public Zenlavo.Model.Common.ConfigCreator GenerateModel()
        {
			var configcreatormodel=Zenlavo.Model.Common.ConfigCreator.Get(this.SeqNum);
			if(configcreatormodel==null)
			{
				configcreatormodel=new Zenlavo.Model.Common.ConfigCreator();
			}
			// Every property, audit fields included, is overwritten from this object, so a key the
			// JSON left out writes the constructor default over the stored value; for example, a
			// payload without InsertedBy sets the model's InsertedBy to an empty string.
			configcreatormodel.SeqNum = this.SeqNum;
			configcreatormodel.Store = this.Store;
			configcreatormodel.ConfigType = this.ConfigType;
			configcreatormodel.ConfigName = this.ConfigName;
			configcreatormodel.LogoAlign = this.LogoAlign;
			configcreatormodel.LogoPath = this.LogoPath;
			configcreatormodel.CompInfoAlign = this.CompInfoAlign;
			configcreatormodel.UseCustomCompInfo = this.UseCustomCompInfo;
			configcreatormodel.CustomCompInfo = this.CustomCompInfo;
			configcreatormodel.HeaderFieldsCount = this.HeaderFieldsCount;
			configcreatormodel.HeaderField1 = this.HeaderField1;
			configcreatormodel.HeaderField1Title = this.HeaderField1Title;
			configcreatormodel.HeaderField2 = this.HeaderField2;
			configcreatormodel.HeaderField2Title = this.HeaderField2Title;
			configcreatormodel.HeaderField3 = this.HeaderField3;
			configcreatormodel.HeaderField3Title = this.HeaderField3Title;
			configcreatormodel.HeaderField4 = this.HeaderField4;
			configcreatormodel.HeaderField4Title = this.HeaderField4Title;
			configcreatormodel.HeaderField5 = this.HeaderField5;
			configcreatormodel.HeaderField5Title = this.HeaderField5Title;
			configcreatormodel.UseCustomTerms = this.UseCustomTerms;
			configcreatormodel.TermDays = this.TermDays;
			configcreatormodel.FinChargeAmt = this.FinChargeAmt;
			configcreatormodel.UseTearOffSlip = this.UseTearOffSlip;
			configcreatormodel.TearOffSlipTitle = this.TearOffSlipTitle;
			configcreatormodel.UseCashPmtOption = this.UseCashPmtOption;
			configcreatormodel.UseCheckPmtOption = this.UseCheckPmtOption;
			configcreatormodel.UseEFTPmtOption = this.UseEFTPmtOption;
			configcreatormodel.UseVisaPmtOption = this.UseVisaPmtOption;
			configcreatormodel.UseMastercardPmtOption = this.UseMastercardPmtOption;
			configcreatormodel.UseCustomPmtOption = this.UseCustomPmtOption;
			configcreatormodel.CustomPmtOptionTitle = this.CustomPmtOptionTitle;
			configcreatormodel.UseTermsPage = this.UseTermsPage;
			configcreatormodel.TermsPath = this.TermsPath;
			configcreatormodel.EFTBankDetails = this.EFTBankDetails;
			configcreatormodel.UseRTFPage = this.UseRTFPage;
			configcreatormodel.RTFPath = this.RTFPath;
			configcreatormodel.TermDaysOption = this.TermDaysOption;
			configcreatormodel.TermDaysFrom = this.TermDaysFrom;
			configcreatormodel.UseCustomMessage = this.UseCustomMessage;
			configcreatormodel.CustomMessage = this.CustomMessage;
			configcreatormodel.LineAreaColumns = this.LineAreaColumns;
			configcreatormodel.UseCustomDocTitle = this.UseCustomDocTitle;
			configcreatormodel.CustomDocumentTitle = this.CustomDocumentTitle;
			configcreatormodel.ExcludeGroupSubtotal = this.ExcludeGroupSubtotal;
			configcreatormodel.InsertedBy = this.InsertedBy;
			configcreatormodel.InsertedDateTime = this.InsertedDateTime;
			configcreatormodel.LastChangedBy = this.LastChangedBy;
			configcreatormodel.LastChangedDateTime = this.LastChangedDateTime;
            return configcreatormodel;
        }
		#endregion
		
        /// <summary>
        /// Returns the fixed type name, not any field values, so log output shows the type but not
        /// which record.
        /// </summary>
        public override string ToString()
        {
            return "ConfigCreatorJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone: two objects with SeqNum 12 but different ConfigName
        /// values are equal, and any two objects left at the default SeqNum 0 are equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ConfigCreatorJsonModel && ((ConfigCreatorJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes only SeqNum to match Equals; if SeqNum changes while the object is held in a
        /// hash-based set or used as a dictionary key, the entry stays filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
		
		#region collection trans

        /// <summary>
        /// Maps a list of domain models one by one and keeps their order.
        /// </summary>
        public static List<ConfigCreatorJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ConfigCreator> models)
        {
            var result = new List<ConfigCreatorJsonModel>();
            // A null list gives an empty list, never null.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ConfigCreator model in models)
                {
                    // A null element is not skipped: the constructor turns it into an all-default
                    // entry with SeqNum 0.
                    result.Add(new ConfigCreatorJsonModel(model));
                }
            }
            return result;
        }
		#endregion
    }
}
