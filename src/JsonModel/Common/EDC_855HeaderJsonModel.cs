/*
 * Converts one EDC_855Header record between its domain model and a Json.NET-serializable shape
 * that holds every field one for one, in both directions. On the way out, the public constructor
 * or the static ToJsonModel copies models into json models. On the way in, Json.NET builds
 * instances through the private constructor, and GenerateModel copies the values back.
 * GenerateModel first asks EDC_855Header.Get for the record with the same SeqNum and overwrites
 * it, creating a fresh model only when that lookup returns null. SeqNum is also the sole basis for
 * equality and hashing, so it acts as the record's key throughout.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// EDC_855Header json model
    /// </summary>
    [JsonObject]
	public class EDC_855HeaderJsonModel
	{
        /// <summary>
        /// Json.NET calls this private constructor because of the attribute and then assigns only
        /// the properties found in the input. Any key absent from the JSON keeps the value set
        /// here: 0 for the two ints, an empty string for text and null for the three date fields.
        /// Because GenerateModel copies every property, a missing key ends up as that default on
        /// the model too. For example, a payload without ISA_5 sets the looked-up record's ISA_5 to
        /// an empty string.
        /// </summary>
        [JsonConstructor]
		private EDC_855HeaderJsonModel()
		{
            // Set the properties that either aren't in the json or are nullable and set to null in the json to their default values.
            SeqNum = 0;
            EC850Header_SeqNum = 0;
            Inv_Num = "";
            ISA_1 = "";
            ISA_2 = "";
            ISA_3 = "";
            ISA_4 = "";
            ISA_5 = "";
            ISA_6 = "";
            ISA_7 = "";
            ISA_8 = "";
            ISA_9 = "";
            ISA_10 = "";
            ISA_11 = "";
            ISA_12 = "";
            ISA_13 = "";
            ISA_14 = "";
            ISA_15 = "";
            ISA_16 = "";
            GS_1 = "";
            GS_2 = "";
            GS_3 = "";
            GS_4 = "";
            GS_5 = "";
            GS_6 = "";
            GS_7 = "";
            GS_8 = "";
            ST_1 = "";
            ST_2 = "";
            BAK_1 = "";
            BAK_2 = "";
            BAK_3 = "";
            BAK_4 = "";
            Bak_7 = "";
            REF_1_Acct = "";
            REF_2_Acct = "";
            REF_1_Code = "";
            REF_2_Code = "";
            REF_1_Depart = "";
            REF_2_Depart = "";
            REF_1_Resv = "";
            REF_2_Resv = "";
            FOB_1 = "";
            FOB_2 = "";
            FOB_3 = "";
            CSH_1 = "";
            ITD_12 = "";
            DTM_1 = "";
            DTM_2 = "";
            TD5_2 = "";
            TD5_3 = "";
            TD4_1 = "";
            TD4_4 = "";
            N9_1 = "";
            N9_2 = "";
            MSG_1 = "";
            N1_1_BT = "";
            N1_2_BT = "";
            N1_3_BT = "";
            N1_4_BT = "";
            N3_1_BT = "";
            N3_2_BT = "";
            N4_1_BT = "";
            N4_2_BT = "";
            N4_3_BT = "";
            PER_1_OC = "";
            PER_2_OC = "";
            N1_1_ST = "";
            N1_2_ST = "";
            N3_1_ST = "";
            N3_2_ST = "";
            N4_1_ST = "";
            N4_2_ST = "";
            N4_3_ST = "";
            N1_1_OB = "";
            N1_2_OB = "";
            PER_1_DC = "";
            PER_3_DC = "";
            PER_4_DC = "";
            CTT_01 = "";
            SE_01 = "";
            SE_02 = "";
            GE_01 = "";
            GE_02 = "";
            IEA_01 = "";
            IEA_02 = "";
            InsertLocation = "";
            InsertedBy = "";
            // InsertDate is the custom Date type rather than DateTime?, yet it is reset to null
            // here in the same way as the two nullable DateTime properties.
            InsertDate = null;
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
		}

		/// <summary>
		/// Builds the outgoing shape from a loaded model. Chaining to this() first means a null
		/// argument still yields a usable instance with SeqNum 0, empty strings and null dates,
		/// instead of throwing.
		/// </summary>
		public EDC_855HeaderJsonModel (Zenlavo.Model.Common.EDC_855Header edc_855header)
            : this()
		{
			// Go through each of the properties and set them
			if (edc_855header != null)
			{
                // Each value is taken as the model holds it, with no trimming or conversion, and
                // whatever the model holds, null included, replaces the defaults from this().
                // Those defaults therefore survive only when the model itself is null.
                SeqNum = edc_855header.SeqNum;
                EC850Header_SeqNum = edc_855header.EC850Header_SeqNum;
                Inv_Num = edc_855header.Inv_Num;
                ISA_1 = edc_855header.ISA_1;
                ISA_2 = edc_855header.ISA_2;
                ISA_3 = edc_855header.ISA_3;
                ISA_4 = edc_855header.ISA_4;
                ISA_5 = edc_855header.ISA_5;
                ISA_6 = edc_855header.ISA_6;
                ISA_7 = edc_855header.ISA_7;
                ISA_8 = edc_855header.ISA_8;
                ISA_9 = edc_855header.ISA_9;
                ISA_10 = edc_855header.ISA_10;
                ISA_11 = edc_855header.ISA_11;
                ISA_12 = edc_855header.ISA_12;
                ISA_13 = edc_855header.ISA_13;
                ISA_14 = edc_855header.ISA_14;
                ISA_15 = edc_855header.ISA_15;
                ISA_16 = edc_855header.ISA_16;
                GS_1 = edc_855header.GS_1;
                GS_2 = edc_855header.GS_2;
                GS_3 = edc_855header.GS_3;
                GS_4 = edc_855header.GS_4;
                GS_5 = edc_855header.GS_5;
                GS_6 = edc_855header.GS_6;
                GS_7 = edc_855header.GS_7;
                GS_8 = edc_855header.GS_8;
                ST_1 = edc_855header.ST_1;
                ST_2 = edc_855header.ST_2;
                BAK_1 = edc_855header.BAK_1;
                BAK_2 = edc_855header.BAK_2;
                BAK_3 = edc_855header.BAK_3;
                BAK_4 = edc_855header.BAK_4;
                Bak_7 = edc_855header.Bak_7;
                REF_1_Acct = edc_855header.REF_1_Acct;
                REF_2_Acct = edc_855header.REF_2_Acct;
                REF_1_Code = edc_855header.REF_1_Code;
                REF_2_Code = edc_855header.REF_2_Code;
                REF_1_Depart = edc_855header.REF_1_Depart;
                REF_2_Depart = edc_855header.REF_2_Depart;
                REF_1_Resv = edc_855header.REF_1_Resv;
                REF_2_Resv = edc_855header.REF_2_Resv;
                FOB_1 = edc_855header.FOB_1;
                FOB_2 = edc_855header.FOB_2;
                FOB_3 = edc_855header.FOB_3;
                CSH_1 = edc_855header.CSH_1;
                ITD_12 = edc_855header.ITD_12;
                DTM_1 = edc_855header.DTM_1;
                DTM_2 = edc_855header.DTM_2;
                TD5_2 = edc_855header.TD5_2;
                TD5_3 = edc_855header.TD5_3;
                TD4_1 = edc_855header.TD4_1;
                TD4_4 = edc_855header.TD4_4;
                N9_1 = edc_855header.N9_1;
                N9_2 = edc_855header.N9_2;
                MSG_1 = edc_855header.MSG_1;
                N1_1_BT = edc_855header.N1_1_BT;
                N1_2_BT = edc_855header.N1_2_BT;
                N1_3_BT = edc_855header.N1_3_BT;
                N1_4_BT = edc_855header.N1_4_BT;
                N3_1_BT = edc_855header.N3_1_BT;
                N3_2_BT = edc_855header.N3_2_BT;
                N4_1_BT = edc_855header.N4_1_BT;
                N4_2_BT = edc_855header.N4_2_BT;
                N4_3_BT = edc_855header.N4_3_BT;
                PER_1_OC = edc_855header.PER_1_OC;
                PER_2_OC = edc_855header.PER_2_OC;
                N1_1_ST = edc_855header.N1_1_ST;
                N1_2_ST = edc_855header.N1_2_ST;
                N3_1_ST = edc_855header.N3_1_ST;
                N3_2_ST = edc_855header.N3_2_ST;
                N4_1_ST = edc_855header.N4_1_ST;
                N4_2_ST = edc_855header.N4_2_ST;
                N4_3_ST = edc_855header.N4_3_ST;
                N1_1_OB = edc_855header.N1_1_OB;
                N1_2_OB = edc_855header.N1_2_OB;
                PER_1_DC = edc_855header.PER_1_DC;
                PER_3_DC = edc_855header.PER_3_DC;
                PER_4_DC = edc_855header.PER_4_DC;
                CTT_01 = edc_855header.CTT_01;
                SE_01 = edc_855header.SE_01;
                SE_02 = edc_855header.SE_02;
                GE_01 = edc_855header.GE_01;
                GE_02 = edc_855header.GE_02;
                IEA_01 = edc_855header.IEA_01;
                IEA_02 = edc_855header.IEA_02;
                InsertLocation = edc_855header.InsertLocation;
                InsertedBy = edc_855header.InsertedBy;
                InsertDate = edc_855header.InsertDate;
                InsertedDateTime = edc_855header.InsertedDateTime;
                LastChangedBy = edc_855header.LastChangedBy;
                LastChangedDateTime = edc_855header.LastChangedDateTime;
            }
		}

		#region Json Serializeable Properties
#pragma warning disable 1591 // disable warnings for missing xml code comments

        /// <summary>
        /// Each property carries a bare JsonProperty attribute, so its JSON key is the property
        /// name as written, unless the serializer's settings rename keys. That includes mixed
        /// spellings such as Bak_7 next to BAK_1 through BAK_4. Renaming a property here changes
        /// the JSON keys read and written.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; } 
        [JsonProperty]
        public int EC850Header_SeqNum { get; set; } 
        [JsonProperty]
        public string Inv_Num { get; set; } 
        [JsonProperty]
        public string ISA_1 { get; set; } 
        [JsonProperty]
        public string ISA_2 { get; set; } 
        [JsonProperty]
        public string ISA_3 { get; set; } 
        [JsonProperty]
        public string ISA_4 { get; set; } 
        [JsonProperty]
        public string ISA_5 { get; set; } 
        [JsonProperty]
        public string ISA_6 { get; set; } 
        [JsonProperty]
        public string ISA_7 { get; set; } 
        [JsonProperty]
        public string ISA_8 { get; set; } 
        [JsonProperty]
        public string ISA_9 { get; set; } 
        [JsonProperty]
        public string ISA_10 { get; set; } 
        [JsonProperty]
        public string ISA_11 { get; set; } 
        [JsonProperty]
        public string ISA_12 { get; set; } 
        [JsonProperty]
        public string ISA_13 { get; set; } 
        [JsonProperty]
        public string ISA_14 { get; set; } 
        [JsonProperty]
        public string ISA_15 { get; set; } 
        [JsonProperty]
        public string ISA_16 { get; set; } 
        [JsonProperty]
        public string GS_1 { get; set; } 
        [JsonProperty]
        public string GS_2 { get; set; } 
        [JsonProperty]
        public string GS_3 { get; set; } 
        [JsonProperty]
        public string GS_4 { get; set; } 
        [JsonProperty]
        public string GS_5 { get; set; } 
        [JsonProperty]
        public string GS_6 { get; set; } 
        [JsonProperty]
        public string GS_7 { get; set; } 
        [JsonProperty]
        public string GS_8 { get; set; } 
        [JsonProperty]
        public string ST_1 { get; set; } 
        [JsonProperty]
        public string ST_2 { get; set; } 
        [JsonProperty]
        public string BAK_1 { get; set; } 
        [JsonProperty]
        public string BAK_2 { get; set; } 
        [JsonProperty]
        public string BAK_3 { get; set; } 
        [JsonProperty]
        public string BAK_4 { get; set; } 
        [JsonProperty]
        public string Bak_7 { get; set; } 
        [JsonProperty]
        public string REF_1_Acct { get; set; } 
        [JsonProperty]
        public string REF_2_Acct { get; set; } 
        [JsonProperty]
        public string REF_1_Code { get; set; } 
        [JsonProperty]
        public string REF_2_Code { get; set; } 
        [JsonProperty]
        public string REF_1_Depart { get; set; } 
        [JsonProperty]
        public string REF_2_Depart { get; set; } 
        [JsonProperty]
        public string REF_1_Resv { get; set; } 
        [JsonProperty]
        public string REF_2_Resv { get; set; } 
        [JsonProperty]
        public string FOB_1 { get; set; } 
        [JsonProperty]
        public string FOB_2 { get; set; } 
        [JsonProperty]
        public string FOB_3 { get; set; } 
        [JsonProperty]
        public string CSH_1 { get; set; } 
        [JsonProperty]
        public string ITD_12 { get; set; } 
        [JsonProperty]
        public string DTM_1 { get; set; } 
        [JsonProperty]
        public string DTM_2 { get; set; } 
        [JsonProperty]
        public string TD5_2 { get; set; } 
        [JsonProperty]
        public string TD5_3 { get; set; } 
        [JsonProperty]
        public string TD4_1 { get; set; } 
        [JsonProperty]
        public string TD4_4 { get; set; } 
        [JsonProperty]
        public string N9_1 { get; set; } 
        [JsonProperty]
        public string N9_2 { get; set; } 
        [JsonProperty]
        public string MSG_1 { get; set; } 
        [JsonProperty]
        public string N1_1_BT { get; set; } 
        [JsonProperty]
        public string N1_2_BT { get; set; } 
        [JsonProperty]
        public string N1_3_BT { get; set; } 
        [JsonProperty]
        public string N1_4_BT { get; set; } 
        [JsonProperty]
        public string N3_1_BT { get; set; } 
        [JsonProperty]
        public string N3_2_BT { get; set; } 
        [JsonProperty]
        public string N4_1_BT { get; set; } 
        [JsonProperty]
        public string N4_2_BT { get; set; } 
        [JsonProperty]
        public string N4_3_BT { get; set; } 
        [JsonProperty]
        public string PER_1_OC { get; set; } 
        [JsonProperty]
        public string PER_2_OC { get; set; } 
        [JsonProperty]
        public string N1_1_ST { get; set; } 
        [JsonProperty]
        public string N1_2_ST { get; set; } 
        [JsonProperty]
        public string N3_1_ST { get; set; } 
        [JsonProperty]
        public string N3_2_ST { get; set; } 
        [JsonProperty]
        public string N4_1_ST { get; set; } 
        [JsonProperty]
        public string N4_2_ST { get; set; } 
        [JsonProperty]
        public string N4_3_ST { get; set; } 
        [JsonProperty]
        public string N1_1_OB { get; set; } 
        [JsonProperty]
        public string N1_2_OB { get; set; } 
        [JsonProperty]
        public string PER_1_DC { get; set; } 
        [JsonProperty]
        public string PER_3_DC { get; set; } 
        [JsonProperty]
        public string PER_4_DC { get; set; } 
        [JsonProperty]
        public string CTT_01 { get; set; } 
        [JsonProperty]
        public string SE_01 { get; set; } 
        [JsonProperty]
        public string SE_02 { get; set; } 
        [JsonProperty]
        public string GE_01 { get; set; } 
        [JsonProperty]
        public string GE_02 { get; set; } 
        [JsonProperty]
        public string IEA_01 { get; set; } 
        [JsonProperty]
        public string IEA_02 { get; set; } 
        [JsonProperty]
        public string InsertLocation { get; set; } 
        [JsonProperty]
        public string InsertedBy { get; set; } 
        /// <summary>
        /// InsertDate is read and written through ZenlavoDateConverter rather than Json.NET's
        /// default handling, so its JSON form is whatever that converter produces. The two
        /// DateTime? properties that follow use Json.NET's built-in date handling instead.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InsertDate { get; set; } 
        /// <summary>
        /// Being nullable, this stays null when the JSON has null or omits the key, and
        /// GenerateModel then passes that null on to the model.
        /// </summary>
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
		/// Creates a EDC_855Header model based on this json model
		/// </summary>
		/// <returns>Model Based On This Json Model</returns>
		public Zenlavo.Model.Common.EDC_855Header GenerateModel()
		{
            // Looks up an existing model by SeqNum so the json values are applied to that record
            // rather than to a detached copy. A payload that omits SeqNum has the default of 0, so
            // the lookup becomes Get(0).
            Zenlavo.Model.Common.EDC_855Header edc_855header = Zenlavo.Model.Common.EDC_855Header.Get(SeqNum);
			// When the lookup finds nothing, a new model is created and the same assignments below
			// fill it, so the caller gets a populated model on both paths.
			if (edc_855header == null)
			{
				edc_855header = new Zenlavo.Model.Common.EDC_855Header();
			}

            // Every field is overwritten and nothing is merged: a value that is empty or null in
            // this json model replaces whatever the looked-up record held. To change one field,
            // send the full set of current values. SeqNum is assigned again so a newly created
            // model carries the key it was looked up by.
            edc_855header.SeqNum = SeqNum;
            edc_855header.EC850Header_SeqNum = EC850Header_SeqNum;
            edc_855header.Inv_Num = Inv_Num;
            edc_855header.ISA_1 = ISA_1;
            edc_855header.ISA_2 = ISA_2;
            edc_855header.ISA_3 = ISA_3;
            edc_855header.ISA_4 = ISA_4;
            edc_855header.ISA_5 = ISA_5;
            edc_855header.ISA_6 = ISA_6;
            edc_855header.ISA_7 = ISA_7;
            edc_855header.ISA_8 = ISA_8;
            edc_855header.ISA_9 = ISA_9;
            edc_855header.ISA_10 = ISA_10;
            edc_855header.ISA_11 = ISA_11;
            edc_855header.ISA_12 = ISA_12;
            edc_855header.ISA_13 = ISA_13;
            edc_855header.ISA_14 = ISA_14;
            edc_855header.ISA_15 = ISA_15;
            edc_855header.ISA_16 = ISA_16;
            edc_855header.GS_1 = GS_1;
            edc_855header.GS_2 = GS_2;
            edc_855header.GS_3 = GS_3;
            edc_855header.GS_4 = GS_4;
            edc_855header.GS_5 = GS_5;
            edc_855header.GS_6 = GS_6;
            edc_855header.GS_7 = GS_7;
            edc_855header.GS_8 = GS_8;
            edc_855header.ST_1 = ST_1;
            edc_855header.ST_2 = ST_2;
            edc_855header.BAK_1 = BAK_1;
            edc_855header.BAK_2 = BAK_2;
            edc_855header.BAK_3 = BAK_3;
            edc_855header.BAK_4 = BAK_4;
            edc_855header.Bak_7 = Bak_7;
            edc_855header.REF_1_Acct = REF_1_Acct;
            edc_855header.REF_2_Acct = REF_2_Acct;
            edc_855header.REF_1_Code = REF_1_Code;
            edc_855header.REF_2_Code = REF_2_Code;
            edc_855header.REF_1_Depart = REF_1_Depart;
            edc_855header.REF_2_Depart = REF_2_Depart;
            edc_855header.REF_1_Resv = REF_1_Resv;
            edc_855header.REF_2_Resv = REF_2_Resv;
            edc_855header.FOB_1 = FOB_1;
            edc_855header.FOB_2 = FOB_2;
            edc_855header.FOB_3 = FOB_3;
            edc_855header.CSH_1 = CSH_1;
            edc_855header.ITD_12 = ITD_12;
            edc_855header.DTM_1 = DTM_1;
            edc_855header.DTM_2 = DTM_2;
            edc_855header.TD5_2 = TD5_2;
            edc_855header.TD5_3 = TD5_3;
            edc_855header.TD4_1 = TD4_1;
            edc_855header.TD4_4 = TD4_4;
            edc_855header.N9_1 = N9_1;
            edc_855header.N9_2 = N9_2;
            edc_855header.MSG_1 = MSG_1;
            edc_855header.N1_1_BT = N1_1_BT;
            edc_855header.N1_2_BT = N1_2_BT;
            edc_855header.N1_3_BT = N1_3_BT;
            edc_855header.N1_4_BT = N1_4_BT;
            edc_855header.N3_1_BT = N3_1_BT;
            edc_855header.N3_2_BT = N3_2_BT;
            edc_855header.N4_1_BT = N4_1_BT;
            edc_855header.N4_2_BT = N4_2_BT;
            edc_855header.N4_3_BT = N4_3_BT;
            edc_855header.PER_1_OC = PER_1_OC;
            edc_855header.PER_2_OC = PER_2_OC;
            edc_855header.N1_1_ST = N1_1_ST;
            edc_855header.N1_2_ST = N1_2_ST;
            edc_855header.N3_1_ST = N3_1_ST;
            edc_855header.N3_2_ST = N3_2_ST;
            edc_855header.N4_1_ST = N4_1_ST;
            edc_855header.N4_2_ST = N4_2_ST;
            edc_855header.N4_3_ST = N4_3_ST;
            edc_855header.N1_1_OB = N1_1_OB;
            edc_855header.N1_2_OB = N1_2_OB;
            edc_855header.PER_1_DC = PER_1_DC;
            edc_855header.PER_3_DC = PER_3_DC;
            edc_855header.PER_4_DC = PER_4_DC;
            edc_855header.CTT_01 = CTT_01;
            edc_855header.SE_01 = SE_01;
            edc_855header.SE_02 = SE_02;
            edc_855header.GE_01 = GE_01;
            edc_855header.GE_02 = GE_02;
            edc_855header.IEA_01 = IEA_01;
            edc_855header.IEA_02 = IEA_02;
            edc_855header.InsertLocation = InsertLocation;
            edc_855header.InsertedBy = InsertedBy;
            edc_855header.InsertDate = InsertDate;
            edc_855header.InsertedDateTime = InsertedDateTime;
            edc_855header.LastChangedBy = LastChangedBy;
            edc_855header.LastChangedDateTime = LastChangedDateTime;

			// The model is only returned; nothing in this method saves it.
			return edc_855header;
		}

		#endregion

        /// <summary>
        /// Returns a fixed label, not field values, so logging an instance shows no record data.
        /// </summary>
        public override string ToString()
        {
            return "EDC_855HeaderJsonModel";
        }

        /// <summary>
        /// Identity rests on SeqNum alone. Two instances with the same SeqNum are equal even if
        /// every other field differs, and null or an object of another type is never equal.
        /// Instances deserialized without a SeqNum all hold 0, so they all compare equal to each
        /// other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is EDC_855HeaderJsonModel && ((EDC_855HeaderJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing only SeqNum. Since SeqNum has a public setter, keep it fixed
        /// while the instance is a set member or dictionary key, because lookups use the hash taken
        /// when it was added.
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
		public static List<EDC_855HeaderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_855Header> models)
		{
            // A new list is always returned, so callers get an empty list rather than null when
            // the input is null.
            List<EDC_855HeaderJsonModel> jsonModels = new List<EDC_855HeaderJsonModel>();

			if (models != null)
			{
				// Input order is kept and each entry maps to exactly one json model. A null entry
				// still produces an element through the constructor's null branch, so [a, null]
				// yields two items, the second with SeqNum 0 and empty strings.
				foreach (Zenlavo.Model.Common.EDC_855Header model in models)
				{
					jsonModels.Add(new EDC_855HeaderJsonModel(model));
				}
			}

			return jsonModels;
		}
    }
}
