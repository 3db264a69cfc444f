/*
 * Converts HD_MeasureComp objects to and from a JSON-serializable shape with twenty-four matching
 * properties. The public constructor and ToJsonModel copy a model in, and Json.NET builds
 * instances through the private constructor. GenerateModel copies values back onto the object that
 * HD_MeasureComp.Get returns for SeqNum, or onto a new one. Unlike the other values, PhoneNumber
 * is reshaped on the way out by JsonHelper.TelephoneToJson and on the way back by
 * JsonHelper.TelephoneFromJson. The three Date properties get their JSON text form through
 * ZenlavoDateConverter.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Data-transfer shape of a measurement request. PhoneNumber passes through JsonHelper in both
    /// directions, and the three Date fields use ZenlavoDateConverter for their JSON form.
    /// Equality uses SeqNum only.
    /// </summary>
    [JsonObject]
    public class HD_MeasureCompJsonModel
    {
        /// <summary>
        /// Json.NET starts here, so absent properties keep these defaults. XMLResult starts null
        /// while ErrorMessage and the other strings start "", so a response missing XMLResult gives
        /// null but one missing ErrorMessage gives "". The three Date properties and all timestamps
        /// start null.
        /// </summary>
        [JsonConstructor]
        private HD_MeasureCompJsonModel()
        {
            SeqNum                   = 0;
            Process                  = 0;
            MethodToCall             = "";
            INV_NUM                  = "";
            UserID                   = "";
            Password                 = "";
            InstallPO                = "";
            InstallOrderNumber       = "";
            MeasureNumber            = "";
            PhoneNumber              = "";
            StoreNumber              = 0;
            CalcDateTime             = null;
            Style                    = 0;
            ResetZero                = 0;
            ExpectedInstallDate      = null;
            InstallCompletedDate     = null;
            ErrorCode                = 0;
            ErrorMessage             = "";
            XMLResult                = null;
            XMLRtnDateTime           = null;
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// A null hd_measurecomp leaves the chained defaults untouched. Otherwise each value is
        /// copied as is, except PhoneNumber.
        /// </summary>
        public HD_MeasureCompJsonModel(HD_MeasureComp hd_measurecomp) : this()
        {
            if (hd_measurecomp != null)
            {
                SeqNum                   = hd_measurecomp.SeqNum;
                Process                  = hd_measurecomp.Process;
                MethodToCall             = hd_measurecomp.MethodToCall;
                INV_NUM                  = hd_measurecomp.INV_NUM;
                UserID                   = hd_measurecomp.UserID;
                Password                 = hd_measurecomp.Password;
                InstallPO                = hd_measurecomp.InstallPO;
                InstallOrderNumber       = hd_measurecomp.InstallOrderNumber;
                MeasureNumber            = hd_measurecomp.MeasureNumber;
                // The JSON value of PhoneNumber is whatever TelephoneToJson returns for the
                // model's value. GenerateModel applies TelephoneFromJson to reverse it, so
                // changing one side without the other breaks the round trip.
                PhoneNumber              = JsonHelper.TelephoneToJson(hd_measurecomp.PhoneNumber);
                StoreNumber              = hd_measurecomp.StoreNumber;
                CalcDateTime             = hd_measurecomp.CalcDateTime;
                Style                    = hd_measurecomp.Style;
                ResetZero                = hd_measurecomp.ResetZero;
                ExpectedInstallDate      = hd_measurecomp.ExpectedInstallDate;
                InstallCompletedDate     = hd_measurecomp.InstallCompletedDate;
                ErrorCode                = hd_measurecomp.ErrorCode;
                ErrorMessage             = hd_measurecomp.ErrorMessage;
                XMLResult                = hd_measurecomp.XMLResult;
                XMLRtnDateTime           = hd_measurecomp.XMLRtnDateTime;
                InsertedBy               = hd_measurecomp.InsertedBy;
                InsertedDateTime         = hd_measurecomp.InsertedDateTime;
                LastChangedBy            = hd_measurecomp.LastChangedBy;
                LastChangedDateTime      = hd_measurecomp.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int Process { get; set; }
        [JsonProperty]
        public string MethodToCall { get; set; }
        [JsonProperty]
        public string INV_NUM { get; set; }
        [JsonProperty]
        public string UserID { get; set; }
        [JsonProperty]
        public string Password { get; set; }
        [JsonProperty]
        public string InstallPO { get; set; }
        [JsonProperty]
        public string InstallOrderNumber { get; set; }
        [JsonProperty]
        public string MeasureNumber { get; set; }
        [JsonProperty]
        public string PhoneNumber { get; set; }
        [JsonProperty]
        public int StoreNumber { get; set; }
        /// <summary>
        /// The converter handles only how this value is written to and read from JSON text. Between
        /// model and JSON model, the Date object is assigned directly in both directions.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CalcDateTime { get; set; }
        [JsonProperty]
        public int Style { get; set; }
        [JsonProperty]
        public int ResetZero { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ExpectedInstallDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallCompletedDate { get; set; }
        [JsonProperty]
        public int ErrorCode { get; set; }
        [JsonProperty]
        public string ErrorMessage { get; set; }
        [JsonProperty]
        public string XMLResult { get; set; }
        /// <summary>
        /// XMLRtnDateTime and the audit timestamps are DateTime? without a converter, so Json.NET's
        /// default date handling applies to them rather than ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? XMLRtnDateTime { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Get by SeqNum must run before the copies because it picks the object to fill. Every
        /// property is overwritten, including Password, ErrorCode and the audit fields, so the
        /// result holds this instance's values only. Example: SeqNum 7 with Get returning null
        /// gives a new HD_MeasureComp with SeqNum 7 and every other value taken from here.
        /// </summary>
        public HD_MeasureComp GenerateModel()
        {
            HD_MeasureComp subject = HD_MeasureComp.Get(SeqNum);
            if (subject == null)
            {
                subject = new HD_MeasureComp();
            }
            
            subject.SeqNum                   = SeqNum;
            subject.Process                  = Process;
            subject.MethodToCall             = MethodToCall;
            subject.INV_NUM                  = INV_NUM;
            subject.UserID                   = UserID;
            subject.Password                 = Password;
            subject.InstallPO                = InstallPO;
            subject.InstallOrderNumber       = InstallOrderNumber;
            subject.MeasureNumber            = MeasureNumber;
            // This is the only value converted on the way back. It mirrors the TelephoneToJson
            // call in the copy constructor.
            subject.PhoneNumber              = JsonHelper.TelephoneFromJson(PhoneNumber);
            subject.StoreNumber              = StoreNumber;
            subject.CalcDateTime             = CalcDateTime;
            subject.Style                    = Style;
            subject.ResetZero                = ResetZero;
            subject.ExpectedInstallDate      = ExpectedInstallDate;
            subject.InstallCompletedDate     = InstallCompletedDate;
            subject.ErrorCode                = ErrorCode;
            subject.ErrorMessage             = ErrorMessage;
            subject.XMLResult                = XMLResult;
            subject.XMLRtnDateTime           = XMLRtnDateTime;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        /// <summary>
        /// Returns a constant with no field values, so printed instances cannot be told apart.
        /// </summary>
        public override string ToString() => "HD_MeasureCompJsonModel";

        public override bool Equals(object obj) => (obj != null) && (obj is HD_MeasureCompJsonModel) && (((HD_MeasureCompJsonModel)obj).SeqNum == this.SeqNum);

        public override int GetHashCode() => this.SeqNum.GetHashCode();

        /// <summary>
        /// A null list gives an empty list. Each element, null or not, produces one entry built by
        /// the copy constructor, so each PhoneNumber in the output has already gone through
        /// TelephoneToJson.
        /// </summary>
        public static List<HD_MeasureCompJsonModel> ToJsonModel(List<HD_MeasureComp> models)
        {
            List<HD_MeasureCompJsonModel> jsonModels = new List<HD_MeasureCompJsonModel>();
            if (models != null)
            {
                foreach (HD_MeasureComp subject in models)
                {
                    jsonModels.Add(new HD_MeasureCompJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
