/*
 * Wraps a ReportRequest for JSON: a report type, a blob Uri and an untyped parameters object.
 * These are copied across in the public constructor and back out in GenerateModel.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Reporting;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class ReportRequestJsonModel
    {
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollReportType.Unknown)]
        public PayrollReportType ReportType { get; set; }

        [JsonProperty]
        public Uri BlobLocation { get; set; }

        /// <summary>
        /// Typed as object, so with Json.NET's default settings a deserialized value arrives as a
        /// JObject or other JToken, not as the parameter class first supplied. GenerateModel hands
        /// that token on unchanged.
        /// </summary>
        [JsonProperty]
        public Object Parameters { get; set; }


        /// <summary>
        /// Required by Json.NET
        /// </summary>
        [JsonConstructor]
        private ReportRequestJsonModel()
        {
            ReportType = PayrollReportType.Unknown;
            BlobLocation = null;
            Parameters = null;
        }

        public ReportRequestJsonModel(ReportRequest reportRequest)
        {
            ReportType = reportRequest.ReportType;
            BlobLocation = reportRequest.BlobLocation;
            Parameters = reportRequest.Parameters;
        }

        public ReportRequest GenerateModel()
        {
            return new ReportRequest()
            {
                ReportType = ReportType,
                BlobLocation = BlobLocation,
                Parameters = Parameters
            };
        }
    }
}
