/*
 * Converts three domain entities (EC_WebDiscover, EComm2 and EDC_810Detail) to and from flat
 * objects that Json.NET can serialize. Outbound, each public constructor copies every field of an
 * entity into a new model. Inbound, Json.NET builds the model through its private constructor and
 * fills in the properties; GenerateModel then looks up the stored entity by the model's key
 * through the entity's static Get, falls back to a new entity when that returns null, and
 * overwrites every field from the model. Equality and hash codes use only that key, and the static
 * ToJsonModel helpers turn entity lists into model lists, giving an empty list for null.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Opt-in serialization means only members marked JsonProperty are written or read, so a
    /// property added without the attribute is silently left out of the JSON in both directions.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EC_WebDiscoverJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, before it assigns the values
        /// found in the JSON. Any property missing from the payload therefore keeps these defaults
        /// (empty string, 0, false or null) instead of the bare type defaults, where strings would
        /// be null.
        /// </summary>
        [JsonConstructor]
        private EC_WebDiscoverJsonModel()
        {
            SeqNum = 0;
            WebSetupSeqNum = 0;
            Method = "";
            // Active, MethodDate and the two audit timestamps start as null rather than a concrete
            // value, so an absent flag or date stays distinguishable from false or a real date.
            Active = null;
            Description = "";
            DefaultNamespace = "";
            InputSchema = "";
            OutputSchema = "";
            OutputSchemaLocaton = "";
            HTTPRequestPath = "";
            HTTPSRequestPath = "";
            MethodVersion = "";
            MethodDate = null;
            AnonymousAccess = false;
            ZENLAVOSupported = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() first means a null entity gives a model that holds only the defaults,
        /// for example SeqNum 0, Method "" and Active null, rather than throwing.
        /// </summary>
        public EC_WebDiscoverJsonModel(
            EC_WebDiscover ec_webdiscover
            )
            : this()
        {
            // Each property is copied straight across under the same name, so the model mirrors
            // the entity at the moment of construction and later entity changes are not seen.
            if (ec_webdiscover != null)
            {
                SeqNum = ec_webdiscover.SeqNum;
                WebSetupSeqNum = ec_webdiscover.WebSetupSeqNum;
                Method = ec_webdiscover.Method;
                Active = ec_webdiscover.Active;
                Description = ec_webdiscover.Description;
                DefaultNamespace = ec_webdiscover.DefaultNamespace;
                InputSchema = ec_webdiscover.InputSchema;
                OutputSchema = ec_webdiscover.OutputSchema;
                OutputSchemaLocaton = ec_webdiscover.OutputSchemaLocaton;
                HTTPRequestPath = ec_webdiscover.HTTPRequestPath;
                HTTPSRequestPath = ec_webdiscover.HTTPSRequestPath;
                MethodVersion = ec_webdiscover.MethodVersion;
                MethodDate = ec_webdiscover.MethodDate;
                AnonymousAccess = ec_webdiscover.AnonymousAccess;
                ZENLAVOSupported = ec_webdiscover.ZENLAVOSupported;
                InsertedBy = ec_webdiscover.InsertedBy;
                InsertedDateTime = ec_webdiscover.InsertedDateTime;
                LastChangedBy = ec_webdiscover.LastChangedBy;
                LastChangedDateTime = ec_webdiscover.LastChangedDateTime;
            }
        }

        #region json properties
        /// <summary>
        /// SeqNum is the key: GenerateModel looks the entity up by it, and Equals and GetHashCode
        /// compare only this value.
        /// </summary>
        [JsonProperty]
        public Int32 SeqNum { get; set; }
        [JsonProperty]
        public Int32 WebSetupSeqNum { get; set; }
        [JsonProperty]
        public String Method { get; set; }
        /// <summary>
        /// Nullable, so a JSON null and false stay distinct and both pass unchanged through the
        /// constructor and GenerateModel.
        /// </summary>
        [JsonProperty]
        public Nullable<Boolean> Active { get; set; }
        [JsonProperty]
        public String Description { get; set; }
        [JsonProperty]
        public String DefaultNamespace { get; set; }
        [JsonProperty]
        public String InputSchema { get; set; }
        [JsonProperty]
        public String OutputSchema { get; set; }
        /// <summary>
        /// The spelling OutputSchemaLocaton is the JSON key name as well, and it matches the entity
        /// property it is copied to and from.
        /// </summary>
        [JsonProperty]
        public String OutputSchemaLocaton { get; set; }
        [JsonProperty]
        public String HTTPRequestPath { get; set; }
        [JsonProperty]
        public String HTTPSRequestPath { get; set; }
        [JsonProperty]
        public String MethodVersion { get; set; }
        /// <summary>
        /// MethodDate uses the project's Date type, so it goes through ZenlavoDateConverter; the
        /// converter alone decides its JSON form.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date MethodDate { get; set; }
        [JsonProperty]
        public Boolean AnonymousAccess { get; set; }
        [JsonProperty]
        public Boolean ZENLAVOSupported { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        /// <summary>
        /// Audit timestamps are plain nullable DateTime values with Json.NET's default date
        /// handling, unlike MethodDate.
        /// </summary>
        [JsonProperty]
        public Nullable<DateTime> InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public Nullable<DateTime> LastChangedDateTime { get; set; }
        #endregion

        /// <summary>
        /// Builds or updates the entity from this model. Every field is overwritten, audit fields
        /// included, so a value left out of the incoming JSON ends up as the constructor default.
        /// For example, a payload holding only SeqNum 5 and Method "X" sets entity 5's Description
        /// to "" and its Active to null. The method only assigns properties and returns the entity;
        /// any saving is left to the caller.
        /// </summary>
        public EC_WebDiscover GenerateModel()
        {
            // When Get returns null, for instance for a key it does not find, a fresh entity is
            // used instead, so the caller always gets a non-null result whose SeqNum is then set
            // from the model.
            var ec_webdiscover = EC_WebDiscover.Get(SeqNum) ?? new EC_WebDiscover();
            
            // The key is assigned even on the entity found by the same key, so the new-entity
            // branch also receives this model's SeqNum.
            ec_webdiscover.SeqNum = SeqNum;
            ec_webdiscover.WebSetupSeqNum = WebSetupSeqNum;
            ec_webdiscover.Method = Method;
            ec_webdiscover.Active = Active;
            ec_webdiscover.Description = Description;
            ec_webdiscover.DefaultNamespace = DefaultNamespace;
            ec_webdiscover.InputSchema = InputSchema;
            ec_webdiscover.OutputSchema = OutputSchema;
            ec_webdiscover.OutputSchemaLocaton = OutputSchemaLocaton;
            ec_webdiscover.HTTPRequestPath = HTTPRequestPath;
            ec_webdiscover.HTTPSRequestPath = HTTPSRequestPath;
            ec_webdiscover.MethodVersion = MethodVersion;
            ec_webdiscover.MethodDate = MethodDate;
            ec_webdiscover.AnonymousAccess = AnonymousAccess;
            ec_webdiscover.ZENLAVOSupported = ZENLAVOSupported;
            ec_webdiscover.InsertedBy = InsertedBy;
            ec_webdiscover.InsertedDateTime = InsertedDateTime;
            ec_webdiscover.LastChangedBy = LastChangedBy;
            ec_webdiscover.LastChangedDateTime = LastChangedDateTime;

            return ec_webdiscover;
        }

        /// <summary>
        /// Returns a fixed type name and no field values, so logging an instance does not show
        /// which record it holds.
        /// </summary>
        public override string ToString()
        {
            return "EC_WebDiscoverJsonModel";
        }

        /// <summary>
        /// Two models are equal whenever their SeqNum matches, even if every other field differs;
        /// null or an object that is not this model type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            EC_WebDiscoverJsonModel objEC_WebDiscoverJsonModel = obj as EC_WebDiscoverJsonModel;
            return objEC_WebDiscoverJsonModel != null
                && objEC_WebDiscoverJsonModel.SeqNum == SeqNum
                ;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal models always share a hash
        /// and sets or dictionary keys stay consistent; for an Int32 the hash is the value itself.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }

    /// <summary>
    /// Unlike the other two models, this one renames several entity members, for example SQL_SeqNum
    /// becomes SQLSeqNum and PSE_Store becomes Store. The JSON keys follow these model names, not
    /// the entity names.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EComm2JsonModel
    {
        /// <summary>
        /// Same defaulting role as the other private constructors: properties missing from the JSON
        /// end up as 0, "", false or null.
        /// </summary>
        [JsonConstructor]
        private EComm2JsonModel()
        {
            SQLSeqNum = 0;
            ECommSeqNum = 0;
            Store = 0;
            AccountNumber = "";
            PrivateSupplier = "";
            SeqNum = 0;
            Xtra = "";
            RecState = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null entity again yields a model holding only the defaults; otherwise each renamed
        /// member is copied into its model counterpart.
        /// </summary>
        public EComm2JsonModel(
            EComm2 ecomm2
            )
            : this()
        {
            if (ecomm2 != null)
            {
                // The mapping here must stay the exact reverse of the one in GenerateModel, or a
                // round trip through JSON will move values between fields.
                SQLSeqNum = ecomm2.SQL_SeqNum;
                ECommSeqNum = ecomm2.EComm_Seq_Num;
                Store = ecomm2.PSE_Store;
                AccountNumber = ecomm2.Account_Num;
                PrivateSupplier = ecomm2.Priv_Supplier;
                SeqNum = ecomm2.Seq_Num;
                Xtra = ecomm2.Xtra;
                RecState = ecomm2.RecState;
                InsertedBy = ecomm2.InsertedBy;
                InsertedDateTime = ecomm2.InsertedDateTime;
                LastChangedBy = ecomm2.LastChangedBy;
                LastChangedDateTime = ecomm2.LastChangedDateTime;
            }
        }

        #region json properties
        /// <summary>
        /// SQLSeqNum, not SeqNum, is this model's key: it drives the lookup in GenerateModel and
        /// the equality and hash.
        /// </summary>
        [JsonProperty]
        public Int32 SQLSeqNum { get; set; }
        [JsonProperty]
        public Int32 ECommSeqNum { get; set; }
        [JsonProperty]
        public Int32 Store { get; set; }
        [JsonProperty]
        public String AccountNumber { get; set; }
        [JsonProperty]
        public String PrivateSupplier { get; set; }
        /// <summary>
        /// SeqNum here is ordinary data copied to Seq_Num; changing it does not change which entity
        /// GenerateModel loads or how models compare.
        /// </summary>
        [JsonProperty]
        public Int32 SeqNum { get; set; }
        [JsonProperty]
        public String Xtra { get; set; }
        /// <summary>
        /// RecState is a non-nullable Boolean, so a JSON payload without it yields false on the
        /// entity after GenerateModel.
        /// </summary>
        [JsonProperty]
        public Boolean RecState { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        [JsonProperty]
        public Nullable<DateTime> InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public Nullable<DateTime> LastChangedDateTime { get; set; }
        #endregion

        /// <summary>
        /// Loads the entity by SQLSeqNum, or creates one when Get returns null, and then overwrites
        /// every mapped field, so omitted JSON values become the constructor defaults on the stored
        /// entity.
        /// </summary>
        public EComm2 GenerateModel()
        {
            var ecomm2 = EComm2.Get(SQLSeqNum) ?? new EComm2();
            
            ecomm2.SQL_SeqNum = SQLSeqNum;
            ecomm2.EComm_Seq_Num = ECommSeqNum;
            ecomm2.PSE_Store = Store;
            ecomm2.Account_Num = AccountNumber;
            ecomm2.Priv_Supplier = PrivateSupplier;
            ecomm2.Seq_Num = SeqNum;
            ecomm2.Xtra = Xtra;
            ecomm2.RecState = RecState;
            ecomm2.InsertedBy = InsertedBy;
            ecomm2.InsertedDateTime = InsertedDateTime;
            ecomm2.LastChangedBy = LastChangedBy;
            ecomm2.LastChangedDateTime = LastChangedDateTime;

            return ecomm2;
        }

        public override string ToString()
        {
            return "EComm2JsonModel";
        }

        /// <summary>
        /// Equality depends on SQLSeqNum alone; two models with SQLSeqNum 3 are equal even when
        /// their Store or AccountNumber differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            EComm2JsonModel objEComm2JsonModel = obj as EComm2JsonModel;
            return objEComm2JsonModel != null
                && objEComm2JsonModel.SQLSeqNum == SQLSeqNum
                ;
        }

        /// <summary>
        /// Matches Equals by hashing only SQLSeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return SQLSeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of entities in order, one model per element. A null list gives an empty
        /// list, not null, and a null element gives a default-only model because the constructor
        /// accepts null.
        /// </summary>
        public static List<EComm2JsonModel> ToJsonModel(List<EComm2> models)
        {
            List<EComm2JsonModel> jsonModels = new List<EComm2JsonModel>();
            if (models != null)
            {
                foreach (EComm2 model in models)
                {
                    jsonModels.Add(new EComm2JsonModel(model));
                }
            }
            return jsonModels;
        }
    }

    /// <summary>
    /// Every property here has the same name on the entity and in the JSON, so the mapping is one
    /// to one. The numeric fields mix Int32 and Single types, which must match the entity's types
    /// for the assignments in both directions.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EDC_810DetailJsonModel
    {
        /// <summary>
        /// Numeric fields, Int32 and Single alike, default to 0 and string fields to "", so a
        /// sparse JSON payload still yields a fully populated model.
        /// </summary>
        [JsonConstructor]
        private EDC_810DetailJsonModel()
        {
            SeqNum = 0;
            HeaderSeqNum = 0;
            IT1_1 = 0;
            IT1_2 = 0;
            IT1_3 = "";
            IT1_4 = 0;
            IT1_5 = "";
            IT1_6 = "";
            IT1_7 = "";
            IT1_8 = "";
            IT1_9 = 0;
            IT1_10 = "";
            IT1_11 = "";
            IT1_12 = "";
            IT1_13 = "";
            IT1_14 = "";
            IT1_15 = "";
            IT1_16 = "";
            IT1_17 = "";
            IT1_18 = "";
            IT1_19 = "";
            IT1_20 = "";
            IT1_21 = "";
            IT1_22 = "";
            IT1_23 = "";
            IT1_24 = "";
            IT1_25 = "";
            PAM_4 = "";
            PAM_5 = 0;
            PAM_13 = "";
            PAM_14 = 0;
            PID_2_Style = "";
            PID_5_Style = "";
            PID_2_ColorNum = "";
            PID_5_ColorNum = "";
            PID_2_ColorName = "";
            PID_5_ColorName = "";
            PID_2_MaterClass = "";
            PID_5_MaterClass = "";
            PID_2_ManufCode = "";
            PID_5_ManufCode = "";
            PO4_10 = 0;
            PO4_11 = 0;
            PO4_13 = "";
            REF_1_SideMark = "";
            REF_2_SideMark = "";
            REF_1_PriceListNum = "";
            REF_2_PriceListNum = "";
            REF_1_MaterGrade = "";
            REF_2_MaterGrade = "";
            REF_1_JobNum = "";
            REF_2_JobNum = "";
            CAD_1 = "";
            CAD_4 = "";
            CAD_5 = "";
            CAD_7 = "";
            CAD_8 = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// With a null entity the model keeps every default, including SeqNum 0 and HeaderSeqNum 0.
        /// </summary>
        public EDC_810DetailJsonModel(
            EDC_810Detail edc_810detail
            )
            : this()
        {
            // Fields are copied in the same order as they are declared, which keeps this block
            // easy to check against GenerateModel when a field is added.
            if (edc_810detail != null)
            {
                SeqNum = edc_810detail.SeqNum;
                HeaderSeqNum = edc_810detail.HeaderSeqNum;
                IT1_1 = edc_810detail.IT1_1;
                IT1_2 = edc_810detail.IT1_2;
                IT1_3 = edc_810detail.IT1_3;
                IT1_4 = edc_810detail.IT1_4;
                IT1_5 = edc_810detail.IT1_5;
                IT1_6 = edc_810detail.IT1_6;
                IT1_7 = edc_810detail.IT1_7;
                IT1_8 = edc_810detail.IT1_8;
                IT1_9 = edc_810detail.IT1_9;
                IT1_10 = edc_810detail.IT1_10;
                IT1_11 = edc_810detail.IT1_11;
                IT1_12 = edc_810detail.IT1_12;
                IT1_13 = edc_810detail.IT1_13;
                IT1_14 = edc_810detail.IT1_14;
                IT1_15 = edc_810detail.IT1_15;
                IT1_16 = edc_810detail.IT1_16;
                IT1_17 = edc_810detail.IT1_17;
                IT1_18 = edc_810detail.IT1_18;
                IT1_19 = edc_810detail.IT1_19;
                IT1_20 = edc_810detail.IT1_20;
                IT1_21 = edc_810detail.IT1_21;
                IT1_22 = edc_810detail.IT1_22;
                IT1_23 = edc_810detail.IT1_23;
                IT1_24 = edc_810detail.IT1_24;
                IT1_25 = edc_810detail.IT1_25;
                PAM_4 = edc_810detail.PAM_4;
                PAM_5 = edc_810detail.PAM_5;
                PAM_13 = edc_810detail.PAM_13;
                PAM_14 = edc_810detail.PAM_14;
                PID_2_Style = edc_810detail.PID_2_Style;
                PID_5_Style = edc_810detail.PID_5_Style;
                PID_2_ColorNum = edc_810detail.PID_2_ColorNum;
                PID_5_ColorNum = edc_810detail.PID_5_ColorNum;
                PID_2_ColorName = edc_810detail.PID_2_ColorName;
                PID_5_ColorName = edc_810detail.PID_5_ColorName;
                PID_2_MaterClass = edc_810detail.PID_2_MaterClass;
                PID_5_MaterClass = edc_810detail.PID_5_MaterClass;
                PID_2_ManufCode = edc_810detail.PID_2_ManufCode;
                PID_5_ManufCode = edc_810detail.PID_5_ManufCode;
                PO4_10 = edc_810detail.PO4_10;
                PO4_11 = edc_810detail.PO4_11;
                PO4_13 = edc_810detail.PO4_13;
                REF_1_SideMark = edc_810detail.REF_1_SideMark;
                REF_2_SideMark = edc_810detail.REF_2_SideMark;
                REF_1_PriceListNum = edc_810detail.REF_1_PriceListNum;
                REF_2_PriceListNum = edc_810detail.REF_2_PriceListNum;
                REF_1_MaterGrade = edc_810detail.REF_1_MaterGrade;
                REF_2_MaterGrade = edc_810detail.REF_2_MaterGrade;
                REF_1_JobNum = edc_810detail.REF_1_JobNum;
                REF_2_JobNum = edc_810detail.REF_2_JobNum;
                CAD_1 = edc_810detail.CAD_1;
                CAD_4 = edc_810detail.CAD_4;
                CAD_5 = edc_810detail.CAD_5;
                CAD_7 = edc_810detail.CAD_7;
                CAD_8 = edc_810detail.CAD_8;
                InsertedBy = edc_810detail.InsertedBy;
                InsertedDateTime = edc_810detail.InsertedDateTime;
                LastChangedBy = edc_810detail.LastChangedBy;
                LastChangedDateTime = edc_810detail.LastChangedDateTime;
            }
        }

        #region json properties
        /// <summary>
        /// SeqNum is the key used by GenerateModel, Equals and GetHashCode.
        /// </summary>
        [JsonProperty]
        public Int32 SeqNum { get; set; }
        /// <summary>
        /// HeaderSeqNum is copied as data only; it plays no part in the lookup or in equality.
        /// </summary>
        [JsonProperty]
        public Int32 HeaderSeqNum { get; set; }
        [JsonProperty]
        public Int32 IT1_1 { get; set; }
        /// <summary>
        /// Single fields hold about seven significant digits, so a JSON number such as 12345678.9
        /// is read back as 12345679.
        /// </summary>
        [JsonProperty]
        public Single IT1_2 { get; set; }
        [JsonProperty]
        public String IT1_3 { get; set; }
        [JsonProperty]
        public Single IT1_4 { get; set; }
        [JsonProperty]
        public String IT1_5 { get; set; }
        [JsonProperty]
        public String IT1_6 { get; set; }
        [JsonProperty]
        public String IT1_7 { get; set; }
        [JsonProperty]
        public String IT1_8 { get; set; }
        [JsonProperty]
        public Int32 IT1_9 { get; set; }
        [JsonProperty]
        public String IT1_10 { get; set; }
        [JsonProperty]
        public String IT1_11 { get; set; }
        [JsonProperty]
        public String IT1_12 { get; set; }
        [JsonProperty]
        public String IT1_13 { get; set; }
        [JsonProperty]
        public String IT1_14 { get; set; }
        [JsonProperty]
        public String IT1_15 { get; set; }
        [JsonProperty]
        public String IT1_16 { get; set; }
        [JsonProperty]
        public String IT1_17 { get; set; }
        [JsonProperty]
        public String IT1_18 { get; set; }
        [JsonProperty]
        public String IT1_19 { get; set; }
        [JsonProperty]
        public String IT1_20 { get; set; }
        [JsonProperty]
        public String IT1_21 { get; set; }
        [JsonProperty]
        public String IT1_22 { get; set; }
        [JsonProperty]
        public String IT1_23 { get; set; }
        [JsonProperty]
        public String IT1_24 { get; set; }
        [JsonProperty]
        public String IT1_25 { get; set; }
        [JsonProperty]
        public String PAM_4 { get; set; }
        [JsonProperty]
        public Single PAM_5 { get; set; }
        [JsonProperty]
        public String PAM_13 { get; set; }
        [JsonProperty]
        public Single PAM_14 { get; set; }
        [JsonProperty]
        public String PID_2_Style { get; set; }
        [JsonProperty]
        public String PID_5_Style { get; set; }
        [JsonProperty]
        public String PID_2_ColorNum { get; set; }
        [JsonProperty]
        public String PID_5_ColorNum { get; set; }
        [JsonProperty]
        public String PID_2_ColorName { get; set; }
        [JsonProperty]
        public String PID_5_ColorName { get; set; }
        [JsonProperty]
        public String PID_2_MaterClass { get; set; }
        [JsonProperty]
        public String PID_5_MaterClass { get; set; }
        [JsonProperty]
        public String PID_2_ManufCode { get; set; }
        [JsonProperty]
        public String PID_5_ManufCode { get; set; }
        [JsonProperty]
        public Single PO4_10 { get; set; }
        [JsonProperty]
        public Single PO4_11 { get; set; }
        [JsonProperty]
        public String PO4_13 { get; set; }
        [JsonProperty]
        public String REF_1_SideMark { get; set; }
        [JsonProperty]
        public String REF_2_SideMark { get; set; }
        [JsonProperty]
        public String REF_1_PriceListNum { get; set; }
        [JsonProperty]
        public String REF_2_PriceListNum { get; set; }
        [JsonProperty]
        public String REF_1_MaterGrade { get; set; }
        [JsonProperty]
        public String REF_2_MaterGrade { get; set; }
        [JsonProperty]
        public String REF_1_JobNum { get; set; }
        [JsonProperty]
        public String REF_2_JobNum { get; set; }
        [JsonProperty]
        public String CAD_1 { get; set; }
        [JsonProperty]
        public String CAD_4 { get; set; }
        [JsonProperty]
        public String CAD_5 { get; set; }
        [JsonProperty]
        public String CAD_7 { get; set; }
        [JsonProperty]
        public String CAD_8 { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        [JsonProperty]
        public Nullable<DateTime> InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public Nullable<DateTime> LastChangedDateTime { get; set; }
        #endregion

        /// <summary>
        /// Looks up the entity by SeqNum, or creates one when Get returns null, and then overwrites
        /// every field, audit values included. Any field omitted from the incoming JSON becomes ""
        /// or 0 on the entity.
        /// </summary>
        public EDC_810Detail GenerateModel()
        {
            // Even with the default key 0 the result is never null, because of the fallback to a
            // new entity.
            var edc_810detail = EDC_810Detail.Get(SeqNum) ?? new EDC_810Detail();

            edc_810detail.SeqNum = SeqNum;
            edc_810detail.HeaderSeqNum = HeaderSeqNum;
            edc_810detail.IT1_1 = IT1_1;
            edc_810detail.IT1_2 = IT1_2;
            edc_810detail.IT1_3 = IT1_3;
            edc_810detail.IT1_4 = IT1_4;
            edc_810detail.IT1_5 = IT1_5;
            edc_810detail.IT1_6 = IT1_6;
            edc_810detail.IT1_7 = IT1_7;
            edc_810detail.IT1_8 = IT1_8;
            edc_810detail.IT1_9 = IT1_9;
            edc_810detail.IT1_10 = IT1_10;
            edc_810detail.IT1_11 = IT1_11;
            edc_810detail.IT1_12 = IT1_12;
            edc_810detail.IT1_13 = IT1_13;
            edc_810detail.IT1_14 = IT1_14;
            edc_810detail.IT1_15 = IT1_15;
            edc_810detail.IT1_16 = IT1_16;
            edc_810detail.IT1_17 = IT1_17;
            edc_810detail.IT1_18 = IT1_18;
            edc_810detail.IT1_19 = IT1_19;
            edc_810detail.IT1_20 = IT1_20;
            edc_810detail.IT1_21 = IT1_21;
            edc_810detail.IT1_22 = IT1_22;
            edc_810detail.IT1_23 = IT1_23;
            edc_810detail.IT1_24 = IT1_24;
            edc_810detail.IT1_25 = IT1_25;
            edc_810detail.PAM_4 = PAM_4;
            edc_810detail.PAM_5 = PAM_5;
            edc_810detail.PAM_13 = PAM_13;
            edc_810detail.PAM_14 = PAM_14;
            edc_810detail.PID_2_Style = PID_2_Style;
            edc_810detail.PID_5_Style = PID_5_Style;
            edc_810detail.PID_2_ColorNum = PID_2_ColorNum;
            edc_810detail.PID_5_ColorNum = PID_5_ColorNum;
            edc_810detail.PID_2_ColorName = PID_2_ColorName;
            edc_810detail.PID_5_ColorName = PID_5_ColorName;
            edc_810detail.PID_2_MaterClass = PID_2_MaterClass;
            edc_810detail.PID_5_MaterClass = PID_5_MaterClass;
            edc_810detail.PID_2_ManufCode = PID_2_ManufCode;
            edc_810detail.PID_5_ManufCode = PID_5_ManufCode;
            edc_810detail.PO4_10 = PO4_10;
            edc_810detail.PO4_11 = PO4_11;
            edc_810detail.PO4_13 = PO4_13;
            edc_810detail.REF_1_SideMark = REF_1_SideMark;
            edc_810detail.REF_2_SideMark = REF_2_SideMark;
            edc_810detail.REF_1_PriceListNum = REF_1_PriceListNum;
            edc_810detail.REF_2_PriceListNum = REF_2_PriceListNum;
            edc_810detail.REF_1_MaterGrade = REF_1_MaterGrade;
            edc_810detail.REF_2_MaterGrade = REF_2_MaterGrade;
            edc_810detail.REF_1_JobNum = REF_1_JobNum;
            edc_810detail.REF_2_JobNum = REF_2_JobNum;
            edc_810detail.CAD_1 = CAD_1;
            edc_810detail.CAD_4 = CAD_4;
            edc_810detail.CAD_5 = CAD_5;
            edc_810detail.CAD_7 = CAD_7;
            edc_810detail.CAD_8 = CAD_8;
            edc_810detail.InsertedBy = InsertedBy;
            edc_810detail.InsertedDateTime = InsertedDateTime;
            edc_810detail.LastChangedBy = LastChangedBy;
            edc_810detail.LastChangedDateTime = LastChangedDateTime;

            return edc_810detail;
        }

        public override string ToString()
        {
            return "EDC_810DetailJsonModel";
        }

        /// <summary>
        /// Models with the same SeqNum are equal regardless of their line values, so a HashSet
        /// keeps only the first of two details that share a SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            EDC_810DetailJsonModel objEDC_810DetailJsonModel = obj as EDC_810DetailJsonModel;
            return objEDC_810DetailJsonModel != null
                && objEDC_810DetailJsonModel.SeqNum == SeqNum
                ;
        }

        /// <summary>
        /// Hashes only SeqNum, in step with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list; otherwise each entity becomes one model, in the original
        /// order, and null elements become default-only models.
        /// </summary>
        public static List<EDC_810DetailJsonModel> ToJsonModel(List<EDC_810Detail> models)
        {
            List<EDC_810DetailJsonModel> jsonModels = new List<EDC_810DetailJsonModel>();
            if (models != null)
            {
                foreach (EDC_810Detail model in models)
                {
                    jsonModels.Add(new EDC_810DetailJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
