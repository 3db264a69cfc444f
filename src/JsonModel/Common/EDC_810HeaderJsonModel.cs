/*
 * Converts invoice header records of type Zenlavo.Model.Common.EDC_810Header to and from a flat
 * object that Newtonsoft.Json can serialize and deserialize, copying each field one for one by the
 * same name. When JSON is read, the private constructor first sets every field to an empty string,
 * zero or null, and then the parser overwrites the fields that the JSON contains. The public
 * constructor and ToJsonModel build instances from model objects for output. GenerateModel goes
 * the other way: it looks up a model by SeqNum, or creates a new one, and copies every field back
 * onto it. Equality and hashing both use SeqNum alone, so two instances with the same SeqNum count
 * as the same header.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// A flat carrier for one header record. Properties are grouped by name prefix: routing and
    /// control numbers first, then prefix groups such as BIG, REF, N1/N3/N4, PER, DTM, FOB, TDS and
    /// CAD, then trailing counts and control values, and finally audit fields. The same property
    /// list appears in four places: the private constructor, the copying constructor, the property
    /// block and GenerateModel. A property added to only some of them will be silently skipped in
    /// one direction.
    /// </summary>
    [JsonObject]
    public class EDC_810HeaderJsonModel
    {

        #region constructors

        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing, then sets only the properties
        /// that appear in the JSON. Any field missing from the JSON therefore keeps the value set
        /// here rather than the CLR default. For example, a payload that omits REF_1_BOL yields ""
        /// instead of null. It also serves as the base for the public constructor through : this().
        /// </summary>
        [JsonConstructor]
        private EDC_810HeaderJsonModel()
        {
            // non-nullable properties must be set all empty or zero values.
            SeqNum = 0;

            SenderID_Qualifier = "";

            SenderID = "";

            ReceiverID_Qualifier = "";

            ReceiverID = "";

            InterChangeControlNum = "";

            GroupControlNum = "";

            TransactionSetControlNum = "";

            BIG_1 = "";

            BIG_2 = "";

            BIG_3 = "";

            BIG_4 = "";

            BIG_7 = "";

            CUR_1 = "";

            CUR_2 = "";

            REF_1_ManNum = "";

            REF_2_ManNum = "";

            REF_1_BOL = "";

            REF_2_BOL = "";

            REF_1_DelOrder = "";

            REF_2_DelOrder = "";

            REF_1_OrgInvDate = "";

            REF_2_OrgInvDate = "";

            REF_1_OrgInvNum = "";

            REF_2_OrgInvNum = "";

            REF_1_Acct = "";

            REF_2_Acct = "";

            REF_1_Div = "";

            REF_2_Div = "";

            REF_1_VendNum = "";

            REF_2_VendNum = "";

            REF_1_Depart = "";

            REF_2_Depart = "";

            N1_1_BuyGroup = "";

            N1_2_BuyGroup = "";

            N1_1_BillTo = "";

            N1_2_BillTo = "";

            N1_3_BillTo = "";

            N1_4_BillTo = "";

            N3_1_BillTo = "";

            N3_2_BillTo = "";

            N4_1_BillTo = "";

            N4_2_BillTo = "";

            N4_3_BillTo = "";

            PER_1_Order = "";

            PER_2_Order = "";

            PER_3_Order = "";

            PER_4_Order = "";

            N1_1_ShipTo = "";

            N1_2_ShipTo = "";

            N3_1_ShipTo = "";

            N3_2_ShipTo = "";

            N4_1_ShipTo = "";

            N4_2_ShipTo = "";

            N4_3_ShipTo = "";

            N1_1_OrderBy = "";

            N1_2_OrderBy = "";

            PER_1_Delivery = "";

            PER_2_Delivery = "";

            PER_3_Delivery = "";

            PER_4_Delivery = "";

            N1_1_RemitTo = "";

            N1_2_RemitTo = "";

            N3_1_RemitTo = "";

            N3_2_RemitTo = "";

            N4_1_RemitTo = "";

            N4_2_RemitTo = "";

            N4_3_RemitTo = "";

            DTM_1_ShipDate = "";

            DTM_2_ShipDate = "";

            FOB_1 = "";

            FOB_2 = "";

            FOB_3 = "";

            // TDS_1 to TDS_4 are doubles, so the integer literal 0 is widened to 0.0 here.
            TDS_1 = 0;

            TDS_2 = 0;

            TDS_3 = 0;

            TDS_4 = 0;

            CAD_1 = "";

            CAD_4 = "";

            CAD_5 = "";

            CAD_7 = "";

            CAD_8 = "";

            // CTT_1 and the SE, GE and IEA counts are ints, so they start at 0, not at an empty
            // string. Their paired second values are strings.
            CTT_1 = 0;

            SE_1 = 0;

            SE_2 = "";

            GE_1 = 0;

            GE_2 = "";

            IEA_1 = 0;

            IEA_2 = "";

            InsertedBy = "";

            // The two timestamps are nullable, so their "empty" value is null rather than a
            // default DateTime. A header built from JSON with no timestamps therefore carries no
            // date at all.
            InsertedDateTime = null;

            LastChangedBy = "";

            LastChangedDateTime = null;
        }
        /// <summary>
        /// Builds a serializable copy of an existing model by running the private constructor
        /// first, so every field already holds its empty default. It then overwrites each field
        /// with the model's value. Passing null is allowed and yields an instance with SeqNum 0,
        /// empty strings and null timestamps, which ToJsonModel relies on for null list entries.
        /// </summary>
        public EDC_810HeaderJsonModel(Zenlavo.Model.Common.EDC_810Header edc_810header)
            : this()
        {
            // When the source is null, the defaults set by this() are left in place and no
            // exception is raised.
            if (edc_810header != null)
            {
                // SeqNum is copied first because it is the key used later by Equals, GetHashCode
                // and GenerateModel's lookup. A copy made from a model with SeqNum 42 will compare
                // equal to any other instance holding 42.
                SeqNum = edc_810header.SeqNum;
                SenderID_Qualifier = edc_810header.SenderID_Qualifier;
                SenderID = edc_810header.SenderID;
                ReceiverID_Qualifier = edc_810header.ReceiverID_Qualifier;
                ReceiverID = edc_810header.ReceiverID;
                InterChangeControlNum = edc_810header.InterChangeControlNum;
                GroupControlNum = edc_810header.GroupControlNum;
                TransactionSetControlNum = edc_810header.TransactionSetControlNum;
                BIG_1 = edc_810header.BIG_1;
                BIG_2 = edc_810header.BIG_2;
                BIG_3 = edc_810header.BIG_3;
                BIG_4 = edc_810header.BIG_4;
                BIG_7 = edc_810header.BIG_7;
                CUR_1 = edc_810header.CUR_1;
                CUR_2 = edc_810header.CUR_2;
                REF_1_ManNum = edc_810header.REF_1_ManNum;
                REF_2_ManNum = edc_810header.REF_2_ManNum;
                REF_1_BOL = edc_810header.REF_1_BOL;
                REF_2_BOL = edc_810header.REF_2_BOL;
                REF_1_DelOrder = edc_810header.REF_1_DelOrder;
                REF_2_DelOrder = edc_810header.REF_2_DelOrder;
                REF_1_OrgInvDate = edc_810header.REF_1_OrgInvDate;
                REF_2_OrgInvDate = edc_810header.REF_2_OrgInvDate;
                REF_1_OrgInvNum = edc_810header.REF_1_OrgInvNum;
                REF_2_OrgInvNum = edc_810header.REF_2_OrgInvNum;
                REF_1_Acct = edc_810header.REF_1_Acct;
                REF_2_Acct = edc_810header.REF_2_Acct;
                REF_1_Div = edc_810header.REF_1_Div;
                REF_2_Div = edc_810header.REF_2_Div;
                REF_1_VendNum = edc_810header.REF_1_VendNum;
                REF_2_VendNum = edc_810header.REF_2_VendNum;
                REF_1_Depart = edc_810header.REF_1_Depart;
                REF_2_Depart = edc_810header.REF_2_Depart;
                N1_1_BuyGroup = edc_810header.N1_1_BuyGroup;
                N1_2_BuyGroup = edc_810header.N1_2_BuyGroup;
                N1_1_BillTo = edc_810header.N1_1_BillTo;
                N1_2_BillTo = edc_810header.N1_2_BillTo;
                N1_3_BillTo = edc_810header.N1_3_BillTo;
                N1_4_BillTo = edc_810header.N1_4_BillTo;
                N3_1_BillTo = edc_810header.N3_1_BillTo;
                N3_2_BillTo = edc_810header.N3_2_BillTo;
                N4_1_BillTo = edc_810header.N4_1_BillTo;
                N4_2_BillTo = edc_810header.N4_2_BillTo;
                N4_3_BillTo = edc_810header.N4_3_BillTo;

                // The PER groups follow the same two-step pattern as the N1/N3/N4 groups. The
                // suffix after the prefix (_Order, _Delivery) picks which group a value belongs
                // to, and the numeric part picks its position within the group.
                PER_1_Order = edc_810header.PER_1_Order;
                PER_2_Order = edc_810header.PER_2_Order;
                PER_3_Order = edc_810header.PER_3_Order;
                PER_4_Order = edc_810header.PER_4_Order;

                N1_1_ShipTo = edc_810header.N1_1_ShipTo;
                N1_2_ShipTo = edc_810header.N1_2_ShipTo;
                N3_1_ShipTo = edc_810header.N3_1_ShipTo;
                N3_2_ShipTo = edc_810header.N3_2_ShipTo;
                N4_1_ShipTo = edc_810header.N4_1_ShipTo;
                N4_2_ShipTo = edc_810header.N4_2_ShipTo;
                N4_3_ShipTo = edc_810header.N4_3_ShipTo;
                N1_1_OrderBy = edc_810header.N1_1_OrderBy;
                N1_2_OrderBy = edc_810header.N1_2_OrderBy;

                PER_1_Delivery = edc_810header.PER_1_Delivery;
                PER_2_Delivery = edc_810header.PER_2_Delivery;
                PER_3_Delivery = edc_810header.PER_3_Delivery;
                PER_4_Delivery = edc_810header.PER_4_Delivery;

                N1_1_RemitTo = edc_810header.N1_1_RemitTo;
                N1_2_RemitTo = edc_810header.N1_2_RemitTo;
                N3_1_RemitTo = edc_810header.N3_1_RemitTo;
                N3_2_RemitTo = edc_810header.N3_2_RemitTo;
                N4_1_RemitTo = edc_810header.N4_1_RemitTo;
                N4_2_RemitTo = edc_810header.N4_2_RemitTo;
                N4_3_RemitTo = edc_810header.N4_3_RemitTo;
                DTM_1_ShipDate = edc_810header.DTM_1_ShipDate;
                DTM_2_ShipDate = edc_810header.DTM_2_ShipDate;
                FOB_1 = edc_810header.FOB_1;
                FOB_2 = edc_810header.FOB_2;
                FOB_3 = edc_810header.FOB_3;
                // The TDS values are copied as doubles. They are not rounded or formatted here, so
                // any precision the model holds passes straight into the JSON.
                TDS_1 = edc_810header.TDS_1;
                TDS_2 = edc_810header.TDS_2;
                TDS_3 = edc_810header.TDS_3;
                TDS_4 = edc_810header.TDS_4;
                CAD_1 = edc_810header.CAD_1;
                CAD_4 = edc_810header.CAD_4;
                CAD_5 = edc_810header.CAD_5;
                CAD_7 = edc_810header.CAD_7;
                CAD_8 = edc_810header.CAD_8;
                CTT_1 = edc_810header.CTT_1;
                SE_1 = edc_810header.SE_1;
                SE_2 = edc_810header.SE_2;
                GE_1 = edc_810header.GE_1;
                GE_2 = edc_810header.GE_2;
                IEA_1 = edc_810header.IEA_1;
                IEA_2 = edc_810header.IEA_2;
                // The audit fields are copied like any other field. Whatever who-and-when values
                // the model holds go out in the JSON, and they come back through GenerateModel
                // unchanged unless the client alters them.
                InsertedBy = edc_810header.InsertedBy;
                InsertedDateTime = edc_810header.InsertedDateTime;
                LastChangedBy = edc_810header.LastChangedBy;
                LastChangedDateTime = edc_810header.LastChangedDateTime;
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Record key for this header. It drives equality, hashing and the lookup in GenerateModel.
        /// A value of 0 is what a fresh or null-sourced instance carries.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }//: 0,
        [JsonProperty]
        public string SenderID_Qualifier { get; set; }//: "",
        [JsonProperty]
        public string SenderID { get; set; }//: "",
        [JsonProperty]
        public string ReceiverID_Qualifier { get; set; }//: "",
        [JsonProperty]
        public string ReceiverID { get; set; }//: "",
        [JsonProperty]
        public string InterChangeControlNum { get; set; }//: "",
        [JsonProperty]
        public string GroupControlNum { get; set; }//: "",
        [JsonProperty]
        public string TransactionSetControlNum { get; set; }//: "",
        [JsonProperty]
        public string BIG_1 { get; set; }//: "",
        [JsonProperty]
        public string BIG_2 { get; set; }//: "",
        [JsonProperty]
        public string BIG_3 { get; set; }//: "",
        [JsonProperty]
        public string BIG_4 { get; set; }//: "",
        [JsonProperty]
        public string BIG_7 { get; set; }//: "",
        [JsonProperty]
        public string CUR_1 { get; set; }//: "",
        [JsonProperty]
        public string CUR_2 { get; set; }//: "",
        [JsonProperty]
        public string REF_1_ManNum { get; set; }//: "",
        [JsonProperty]
        public string REF_2_ManNum { get; set; }//: "",
        [JsonProperty]
        public string REF_1_BOL { get; set; }//: "",
        [JsonProperty]
        public string REF_2_BOL { get; set; }//: "",
        [JsonProperty]
        public string REF_1_DelOrder { get; set; }//: "",
        [JsonProperty]
        public string REF_2_DelOrder { get; set; }//: "",
        [JsonProperty]
        public string REF_1_OrgInvDate { get; set; }//: "",
        [JsonProperty]
        public string REF_2_OrgInvDate { get; set; }//: "",
        [JsonProperty]
        public string REF_1_OrgInvNum { get; set; }//: "",
        [JsonProperty]
        public string REF_2_OrgInvNum { get; set; }//: "",
        [JsonProperty]
        public string REF_1_Acct { get; set; }//: "",
        [JsonProperty]
        public string REF_2_Acct { get; set; }//: "",
        [JsonProperty]
        public string REF_1_Div { get; set; }//: "",
        [JsonProperty]
        public string REF_2_Div { get; set; }//: "",
        [JsonProperty]
        public string REF_1_VendNum { get; set; }//: "",
        [JsonProperty]
        public string REF_2_VendNum { get; set; }//: "",
        [JsonProperty]
        public string REF_1_Depart { get; set; }//: "",
        [JsonProperty]
        public string REF_2_Depart { get; set; }//: "",
        [JsonProperty]
        public string N1_1_BuyGroup { get; set; }//: "",
        [JsonProperty]
        public string N1_2_BuyGroup { get; set; }//: "",
        [JsonProperty]
        public string N1_1_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N1_2_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N1_3_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N1_4_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N3_1_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N3_2_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N4_1_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N4_2_BillTo { get; set; }//: "",
        [JsonProperty]
        public string N4_3_BillTo { get; set; }//: "",
        [JsonProperty]
        public string PER_1_Order { get; set; }//: "",
        [JsonProperty]
        public string PER_2_Order { get; set; }//: "",
        [JsonProperty]
        public string PER_3_Order { get; set; }//: "",
        [JsonProperty]
        public string PER_4_Order { get; set; }//: "",
        [JsonProperty]
        public string N1_1_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N1_2_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N3_1_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N3_2_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N4_1_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N4_2_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N4_3_ShipTo { get; set; }//: "",
        [JsonProperty]
        public string N1_1_OrderBy { get; set; }//: "",
        [JsonProperty]
        public string N1_2_OrderBy { get; set; }//: "",
        [JsonProperty]
        public string PER_1_Delivery { get; set; }//: "",
        [JsonProperty]
        public string PER_2_Delivery { get; set; }//: "",
        [JsonProperty]
        public string PER_3_Delivery { get; set; }//: "",
        [JsonProperty]
        public string PER_4_Delivery { get; set; }//: "",
        [JsonProperty]
        public string N1_1_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N1_2_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N3_1_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N3_2_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N4_1_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N4_2_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string N4_3_RemitTo { get; set; }//: "",
        [JsonProperty]
        public string DTM_1_ShipDate { get; set; }//: "",
        [JsonProperty]
        public string DTM_2_ShipDate { get; set; }//: "",
        [JsonProperty]
        public string FOB_1 { get; set; }//: "",
        [JsonProperty]
        public string FOB_2 { get; set; }//: "",
        [JsonProperty]
        public string FOB_3 { get; set; }//: "",
        /// <summary>
        /// Stored as double, unlike the integer counts further down, so fractional amounts survive
        /// the round trip through JSON.
        /// </summary>
        [JsonProperty]
        public double TDS_1 { get; set; }//: 0,
        [JsonProperty]
        public double TDS_2 { get; set; }//: 0,
        [JsonProperty]
        public double TDS_3 { get; set; }//: 0,
        [JsonProperty]
        public double TDS_4 { get; set; }//: 0,
        [JsonProperty]
        public string CAD_1 { get; set; }//: "",
        [JsonProperty]
        public string CAD_4 { get; set; }//: "",
        [JsonProperty]
        public string CAD_5 { get; set; }//: "",
        [JsonProperty]
        public string CAD_7 { get; set; }//: "",
        [JsonProperty]
        public string CAD_8 { get; set; }//: "",
        /// <summary>
        /// CTT_1, SE_1, GE_1 and IEA_1 are integers. JSON that supplies a non-integer or
        /// non-numeric value for them will fail during deserialization, not fall back to 0.
        /// </summary>
        [JsonProperty]
        public int CTT_1 { get; set; }//: 0,
        [JsonProperty]
        public int SE_1 { get; set; }//: 0,
        [JsonProperty]
        public string SE_2 { get; set; }//: "",
        [JsonProperty]
        public int GE_1 { get; set; }//: 0,
        [JsonProperty]
        public string GE_2 { get; set; }//: "",
        [JsonProperty]
        public int IEA_1 { get; set; }//: 0,
        [JsonProperty]
        public string IEA_2 { get; set; }//: "",
        [JsonProperty]
        public string InsertedBy { get; set; }//: "",
        /// <summary>
        /// Nullable, so JSON may send null or omit the field, and both cases leave the value null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }//: null,
        [JsonProperty]
        public string LastChangedBy { get; set; }//: "",
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }//: null
        #endregion

        #region public methods
        /// <summary>
        /// Generate Zenlavo.Model.Common.EDC_810Header based on this object.
        /// </summary>
        /// <returns></returns>
        public Zenlavo.Model.Common.EDC_810Header GenerateModel()
        {
            // First tries to reuse an existing model for this SeqNum through EDC_810Header.Get, so
            // the result updates that record rather than always producing a new one. With SeqNum
            // 0, as on a freshly deserialized object with no key, this depends entirely on what
            // Get returns for 0.
            Zenlavo.Model.Common.EDC_810Header model = Zenlavo.Model.Common.EDC_810Header.Get(SeqNum);

            // No existing model was found, so a new one is created and then filled by the same
            // assignments below. Both paths therefore end with identical field values.
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EDC_810Header();
            }

            // Every field is assigned, including SeqNum and the audit fields, so the returned
            // model mirrors this object completely. For example, if the JSON omitted
            // LastChangedDateTime, the private constructor left it null. That null is written over
            // whatever the fetched model held, rather than keeping the old value.
            model.SeqNum = SeqNum;
            model.SenderID_Qualifier = SenderID_Qualifier;
            model.SenderID = SenderID;
            model.ReceiverID_Qualifier = ReceiverID_Qualifier;
            model.ReceiverID = ReceiverID;
            model.InterChangeControlNum = InterChangeControlNum;
            model.GroupControlNum = GroupControlNum;
            model.TransactionSetControlNum = TransactionSetControlNum;
            model.BIG_1 = BIG_1;
            model.BIG_2 = BIG_2;
            model.BIG_3 = BIG_3;
            model.BIG_4 = BIG_4;
            model.BIG_7 = BIG_7;
            model.CUR_1 = CUR_1;
            model.CUR_2 = CUR_2;
            model.REF_1_ManNum = REF_1_ManNum;
            model.REF_2_ManNum = REF_2_ManNum;
            model.REF_1_BOL = REF_1_BOL;
            model.REF_2_BOL = REF_2_BOL;
            model.REF_1_DelOrder = REF_1_DelOrder;
            model.REF_2_DelOrder = REF_2_DelOrder;
            model.REF_1_OrgInvDate = REF_1_OrgInvDate;
            model.REF_2_OrgInvDate = REF_2_OrgInvDate;
            model.REF_1_OrgInvNum = REF_1_OrgInvNum;
            model.REF_2_OrgInvNum = REF_2_OrgInvNum;
            model.REF_1_Acct = REF_1_Acct;
            model.REF_2_Acct = REF_2_Acct;
            model.REF_1_Div = REF_1_Div;
            model.REF_2_Div = REF_2_Div;
            model.REF_1_VendNum = REF_1_VendNum;
            model.REF_2_VendNum = REF_2_VendNum;
            model.REF_1_Depart = REF_1_Depart;
            model.REF_2_Depart = REF_2_Depart;
            model.N1_1_BuyGroup = N1_1_BuyGroup;
            model.N1_2_BuyGroup = N1_2_BuyGroup;
            model.N1_1_BillTo = N1_1_BillTo;
            model.N1_2_BillTo = N1_2_BillTo;
            model.N1_3_BillTo = N1_3_BillTo;
            model.N1_4_BillTo = N1_4_BillTo;
            model.N3_1_BillTo = N3_1_BillTo;
            model.N3_2_BillTo = N3_2_BillTo;
            model.N4_1_BillTo = N4_1_BillTo;
            model.N4_2_BillTo = N4_2_BillTo;
            model.N4_3_BillTo = N4_3_BillTo;
            model.PER_1_Order = PER_1_Order;
            model.PER_2_Order = PER_2_Order;
            model.PER_3_Order = PER_3_Order;
            model.PER_4_Order = PER_4_Order;
            model.N1_1_ShipTo = N1_1_ShipTo;
            model.N1_2_ShipTo = N1_2_ShipTo;
            model.N3_1_ShipTo = N3_1_ShipTo;
            model.N3_2_ShipTo = N3_2_ShipTo;
            model.N4_1_ShipTo = N4_1_ShipTo;
            model.N4_2_ShipTo = N4_2_ShipTo;
            model.N4_3_ShipTo = N4_3_ShipTo;
            model.N1_1_OrderBy = N1_1_OrderBy;
            model.N1_2_OrderBy = N1_2_OrderBy;
            model.PER_1_Delivery = PER_1_Delivery;
            model.PER_2_Delivery = PER_2_Delivery;
            model.PER_3_Delivery = PER_3_Delivery;
            model.PER_4_Delivery = PER_4_Delivery;
            model.N1_1_RemitTo = N1_1_RemitTo;
            model.N1_2_RemitTo = N1_2_RemitTo;
            model.N3_1_RemitTo = N3_1_RemitTo;
            model.N3_2_RemitTo = N3_2_RemitTo;
            model.N4_1_RemitTo = N4_1_RemitTo;
            model.N4_2_RemitTo = N4_2_RemitTo;
            model.N4_3_RemitTo = N4_3_RemitTo;
            model.DTM_1_ShipDate = DTM_1_ShipDate;
            model.DTM_2_ShipDate = DTM_2_ShipDate;
            model.FOB_1 = FOB_1;
            model.FOB_2 = FOB_2;
            model.FOB_3 = FOB_3;
            model.TDS_1 = TDS_1;
            model.TDS_2 = TDS_2;
            model.TDS_3 = TDS_3;
            model.TDS_4 = TDS_4;
            model.CAD_1 = CAD_1;
            model.CAD_4 = CAD_4;
            model.CAD_5 = CAD_5;
            model.CAD_7 = CAD_7;
            model.CAD_8 = CAD_8;
            model.CTT_1 = CTT_1;
            model.SE_1 = SE_1;
            model.SE_2 = SE_2;
            model.GE_1 = GE_1;
            model.GE_2 = GE_2;
            model.IEA_1 = IEA_1;
            model.IEA_2 = IEA_2;
            // The audit values come straight from this object. Nothing here stamps a current user
            // or time, so any such stamping has to happen before this call or after it returns.
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Returns a fixed label and no field values, so log output of an instance shows only the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return "EDC_810HeaderJsonModel";
        }

        /// <summary>
        /// Two headers are equal when their SeqNum values match, whatever their other fields hold.
        /// Two objects with SeqNum 7 but different ReceiverID values count as equal, so a HashSet
        /// or dictionary keyed on these objects keeps only one of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type test limits equality to this exact class hierarchy. A model object with a
            // matching SeqNum is never equal to a JSON model.
            if (obj != null && obj is EDC_810HeaderJsonModel)
            {
                return (((EDC_810HeaderJsonModel)obj).SeqNum == SeqNum);
            }
            return false;
        }

        /// <summary>
        /// The hash uses the same single field as Equals, which keeps the two consistent. Changing
        /// SeqNum after adding an instance to a hashed collection puts it in the wrong bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Converts a list of models into a new list of JSON objects in the same order, one entry
        /// per input element.
        /// </summary>
        public static List<EDC_810HeaderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_810Header> models)
        {
            List<EDC_810HeaderJsonModel> jsonModel = new List<EDC_810HeaderJsonModel>();

            // A null input list produces an empty list rather than null, so callers can iterate
            // the result without a null check.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.EDC_810Header model in models)
                {
                    // A null element is not skipped. It becomes a default instance with SeqNum 0
                    // through the constructor's null check, so the output always has the same
                    // count as the input.
                    jsonModel.Add(new EDC_810HeaderJsonModel(model));
                }
            }

            return jsonModel;
        }
        #endregion
    }
}
