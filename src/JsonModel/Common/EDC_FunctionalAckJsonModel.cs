/*
 * Carries an EDC_FunctionalAck record to and from JSON. Newtonsoft.Json builds instances through
 * the private parameterless constructor marked [JsonConstructor], then sets whatever properties
 * the payload contains. The public constructor copies an existing EDC_FunctionalAck field by
 * field. GenerateModel goes the other way: it starts from the stored record whose SeqNum matches,
 * or from a new one, and copies every property onto it. ToJsonModel maps whole lists, and equality
 * and hashing depend on SeqNum alone.
 */
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON model for use in service calls and other external uses.  Basic C# type conversion will be performed.
    /// </summary>
    [JsonObject]
    public class EDC_FunctionalAckJsonModel
    {
        /// <summary>
        /// Private constructor to set default values on properties
        /// </summary>
        [JsonConstructor]
        private EDC_FunctionalAckJsonModel()
        {
            // Deserialization runs this constructor before setting properties, so a property
            // missing from the JSON keeps the default here: "" for strings, 0 for SeqNum, null for
            // dates and times. A property sent as an explicit JSON null still becomes null.
            SeqNum = 0;
            ISA_AuthInfoQualifier = "";
            ISA_AuthInfo = "";
            ISA_SecurityQualifier = "";
            ISA_Security = "";
            ISA_SenderIDQualifier = "";
            ISA_SenderID = "";
            ISA_ReceiverIDQualifier = "";
            ISA_ReceiverID = "";
            // Date and time fields start as null rather than as some default Date or Time value,
            // so an unset date can be told apart from any real one.
            ISA_Date = null;
            ISA_Time = null;
            ISA_StandardsID = "";
            ISA_StandardsVerNum = "";
            // Control numbers and counts are stored as text, so nothing here parses them or checks
            // their range; "" stands for unset.
            ISA_ControlNum = "";
            ISA_AckRequested = "";
            ISA_Test = "";
            GS_SenderCode = "";
            GS_ReceiverCode = "";
            GS_Date = null;
            GS_Time = null;
            GS_ControlNum = "";
            GS_AgencyCode = "";
            GS_VersionCode = "";
            ST_TransSetCode = "";
            ST_TransSetControlNum = "";
            AK1_FunctionalID = "";
            AK1_ControlNum = "";
            AK9_ACKCode = "";
            AK9_TransSetNumber = "";
            AK9_TransSetReceived = "";
            AK9_TransSetAccepted = "";
            SE_SegmentCount = "";
            SE_ControlNum = "";
            GE_TransSetCount = "";
            GE_ControlNum = "";
            IEA_FunctSetCount = "";
            IEA_ControlNum = "";
            // The audit fields are plain data here: nothing in this class stamps them with a user
            // or the current time.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Store the EDC_FunctionalAck into the JSON model
        /// </summary>
        public EDC_FunctionalAckJsonModel(EDC_FunctionalAck edc_functionalack)
            : this()
        {
            // The : this() call has already run, so a null source leaves every default in place.
            // For example, new EDC_FunctionalAckJsonModel(null) yields SeqNum 0 with all strings
            // "".
            if (edc_functionalack != null)
            {
                // SeqNum is the key that Equals, GetHashCode and the lookup in GenerateModel
                // depend on.
                SeqNum = edc_functionalack.SeqNum;
                ISA_AuthInfoQualifier = edc_functionalack.ISA_AuthInfoQualifier;
                ISA_AuthInfo = edc_functionalack.ISA_AuthInfo;
                ISA_SecurityQualifier = edc_functionalack.ISA_SecurityQualifier;
                ISA_Security = edc_functionalack.ISA_Security;
                ISA_SenderIDQualifier = edc_functionalack.ISA_SenderIDQualifier;
                ISA_SenderID = edc_functionalack.ISA_SenderID;
                ISA_ReceiverIDQualifier = edc_functionalack.ISA_ReceiverIDQualifier;
                ISA_ReceiverID = edc_functionalack.ISA_ReceiverID;
                ISA_Date = edc_functionalack.ISA_Date;
                ISA_Time = edc_functionalack.ISA_Time;
                ISA_StandardsID = edc_functionalack.ISA_StandardsID;
                ISA_StandardsVerNum = edc_functionalack.ISA_StandardsVerNum;
                ISA_ControlNum = edc_functionalack.ISA_ControlNum;
                ISA_AckRequested = edc_functionalack.ISA_AckRequested;
                ISA_Test = edc_functionalack.ISA_Test;
                GS_SenderCode = edc_functionalack.GS_SenderCode;
                GS_ReceiverCode = edc_functionalack.GS_ReceiverCode;
                GS_Date = edc_functionalack.GS_Date;
                GS_Time = edc_functionalack.GS_Time;
                GS_ControlNum = edc_functionalack.GS_ControlNum;
                GS_AgencyCode = edc_functionalack.GS_AgencyCode;
                GS_VersionCode = edc_functionalack.GS_VersionCode;
                ST_TransSetCode = edc_functionalack.ST_TransSetCode;
                ST_TransSetControlNum = edc_functionalack.ST_TransSetControlNum;
                AK1_FunctionalID = edc_functionalack.AK1_FunctionalID;
                AK1_ControlNum = edc_functionalack.AK1_ControlNum;
                AK9_ACKCode = edc_functionalack.AK9_ACKCode;
                AK9_TransSetNumber = edc_functionalack.AK9_TransSetNumber;
                AK9_TransSetReceived = edc_functionalack.AK9_TransSetReceived;
                AK9_TransSetAccepted = edc_functionalack.AK9_TransSetAccepted;
                SE_SegmentCount = edc_functionalack.SE_SegmentCount;
                SE_ControlNum = edc_functionalack.SE_ControlNum;
                GE_TransSetCount = edc_functionalack.GE_TransSetCount;
                GE_ControlNum = edc_functionalack.GE_ControlNum;
                IEA_FunctSetCount = edc_functionalack.IEA_FunctSetCount;
                IEA_ControlNum = edc_functionalack.IEA_ControlNum;
                InsertedBy = edc_functionalack.InsertedBy;
                InsertedDateTime = edc_functionalack.InsertedDateTime;
                LastChangedBy = edc_functionalack.LastChangedBy;
                LastChangedDateTime = edc_functionalack.LastChangedDateTime;
            }
        }
        /// <summary>
        /// A payload without SeqNum arrives as 0, and GenerateModel passes that 0 to
        /// EDC_FunctionalAck.Get unchanged.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string ISA_AuthInfoQualifier { get; set; }
        [JsonProperty]
        public string ISA_AuthInfo { get; set; }
        [JsonProperty]
        public string ISA_SecurityQualifier { get; set; }
        [JsonProperty]
        public string ISA_Security { get; set; }
        [JsonProperty]
        public string ISA_SenderIDQualifier { get; set; }
        [JsonProperty]
        public string ISA_SenderID { get; set; }
        [JsonProperty]
        public string ISA_ReceiverIDQualifier { get; set; }
        [JsonProperty]
        public string ISA_ReceiverID { get; set; }

        /// <summary>
        /// Written and read through ZenlavoDateConverter rather than Newtonsoft's default handling,
        /// like GS_Date.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ISA_Date { get; set; }

        /// <summary>
        /// Written and read through ZenlavoTimeConverter, like GS_Time.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ISA_Time { get; set; }
        [JsonProperty]
        public string ISA_StandardsID { get; set; }
        [JsonProperty]
        public string ISA_StandardsVerNum { get; set; }
        [JsonProperty]
        public string ISA_ControlNum { get; set; }
        [JsonProperty]
        public string ISA_AckRequested { get; set; }
        [JsonProperty]
        public string ISA_Test { get; set; }
        [JsonProperty]
        public string GS_SenderCode { get; set; }
        [JsonProperty]
        public string GS_ReceiverCode { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date GS_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time GS_Time { get; set; }
        [JsonProperty]
        public string GS_ControlNum { get; set; }
        [JsonProperty]
        public string GS_AgencyCode { get; set; }
        [JsonProperty]
        public string GS_VersionCode { get; set; }
        [JsonProperty]
        public string ST_TransSetCode { get; set; }
        [JsonProperty]
        public string ST_TransSetControlNum { get; set; }
        [JsonProperty]
        public string AK1_FunctionalID { get; set; }
        [JsonProperty]
        public string AK1_ControlNum { get; set; }
        [JsonProperty]
        public string AK9_ACKCode { get; set; }
        [JsonProperty]
        public string AK9_TransSetNumber { get; set; }
        [JsonProperty]
        public string AK9_TransSetReceived { get; set; }
        [JsonProperty]
        public string AK9_TransSetAccepted { get; set; }
        [JsonProperty]
        public string SE_SegmentCount { get; set; }
        [JsonProperty]
        public string SE_ControlNum { get; set; }
        [JsonProperty]
        public string GE_TransSetCount { get; set; }
        [JsonProperty]
        public string GE_ControlNum { get; set; }
        [JsonProperty]
        public string IEA_FunctSetCount { get; set; }
        [JsonProperty]
        public string IEA_ControlNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Unlike the Date and Time fields, the audit timestamps are DateTime? with no custom
        /// converter, so Newtonsoft's default date handling applies to them.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generate the model based on the current model properties
        /// </summary>
        public EDC_FunctionalAck GenerateModel()
        {
            // Try to pull the model out of the database and if it does not exist then create a new one.
            EDC_FunctionalAck outModel = EDC_FunctionalAck.Get(this.SeqNum);
            // A null result means no stored record has this SeqNum. In that case a fresh
            // EDC_FunctionalAck receives every value below.
            if (outModel == null)
            {
                outModel = new EDC_FunctionalAck();
            }

            // Every field is overwritten, including ones the payload left at their defaults. For
            // example, JSON holding only SeqNum 5 and ISA_SenderID turns stored record 5 into one
            // whose other strings are "" and whose dates and times are null.
            outModel.SeqNum = SeqNum;
            outModel.ISA_AuthInfoQualifier = ISA_AuthInfoQualifier;
            outModel.ISA_AuthInfo = ISA_AuthInfo;
            outModel.ISA_SecurityQualifier = ISA_SecurityQualifier;
            outModel.ISA_Security = ISA_Security;
            outModel.ISA_SenderIDQualifier = ISA_SenderIDQualifier;
            outModel.ISA_SenderID = ISA_SenderID;
            outModel.ISA_ReceiverIDQualifier = ISA_ReceiverIDQualifier;
            outModel.ISA_ReceiverID = ISA_ReceiverID;
            outModel.ISA_Date = ISA_Date;
            outModel.ISA_Time = ISA_Time;
            outModel.ISA_StandardsID = ISA_StandardsID;
            outModel.ISA_StandardsVerNum = ISA_StandardsVerNum;
            outModel.ISA_ControlNum = ISA_ControlNum;
            outModel.ISA_AckRequested = ISA_AckRequested;
            outModel.ISA_Test = ISA_Test;
            outModel.GS_SenderCode = GS_SenderCode;
            outModel.GS_ReceiverCode = GS_ReceiverCode;
            outModel.GS_Date = GS_Date;
            outModel.GS_Time = GS_Time;
            outModel.GS_ControlNum = GS_ControlNum;
            outModel.GS_AgencyCode = GS_AgencyCode;
            outModel.GS_VersionCode = GS_VersionCode;
            outModel.ST_TransSetCode = ST_TransSetCode;
            outModel.ST_TransSetControlNum = ST_TransSetControlNum;
            outModel.AK1_FunctionalID = AK1_FunctionalID;
            outModel.AK1_ControlNum = AK1_ControlNum;
            outModel.AK9_ACKCode = AK9_ACKCode;
            outModel.AK9_TransSetNumber = AK9_TransSetNumber;
            outModel.AK9_TransSetReceived = AK9_TransSetReceived;
            outModel.AK9_TransSetAccepted = AK9_TransSetAccepted;
            outModel.SE_SegmentCount = SE_SegmentCount;
            outModel.SE_ControlNum = SE_ControlNum;
            outModel.GE_TransSetCount = GE_TransSetCount;
            outModel.GE_ControlNum = GE_ControlNum;
            outModel.IEA_FunctSetCount = IEA_FunctSetCount;
            outModel.IEA_ControlNum = IEA_ControlNum;
            // Audit values also come straight from this model; GenerateModel does not fill in a
            // user or a time itself.
            outModel.InsertedBy = InsertedBy;
            outModel.InsertedDateTime = InsertedDateTime;
            outModel.LastChangedBy = LastChangedBy;
            outModel.LastChangedDateTime = LastChangedDateTime;

            // No save is called here. The caller gets back the stored record, now updated in
            // memory, or the new one.
            return outModel;
        }

        public override string ToString()
        {
            // Returns a fixed type name with no field values, so two instances look identical in
            // logs.
            return "EDC_FunctionalAckJsonModel";
        }

        /// <summary>
        /// Equal if the primary keys are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only SeqNum is compared. Two models that differ in every other field, or two both
            // built from null (SeqNum 0), count as equal. The is test also accepts derived types.
            return obj != null && obj is EDC_FunctionalAckJsonModel && ((EDC_FunctionalAckJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Return the primary key hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Matches Equals by hashing SeqNum only. Changing SeqNum on an instance already held
            // in a HashSet or used as a dictionary key makes it unfindable there.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of EDC_FunctionalAck objects to a JSON model
        /// </summary>
        public static List<EDC_FunctionalAckJsonModel> ToJsonModel(List<EDC_FunctionalAck> models)
        {
            // A null input list yields an empty list, so callers never receive null.
            var jsonModels = new List<EDC_FunctionalAckJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    // A null entry becomes a default model with SeqNum 0 instead of being skipped,
                    // and the output keeps the input order.
                    jsonModels.Add(new EDC_FunctionalAckJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
