/*
 * Holds one payroll report request: the report type, a blob location URI and an untyped parameters
 * object, set through the constructor or the properties.
 */
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.BusinessLogic.Reporting
{
    public class ReportRequest
    {
        public PayrollReportType ReportType { get; set; }
        public Uri BlobLocation { get; set; }
        public object Parameters { get; set; }

        public ReportRequest()
        {

        }

        public ReportRequest(PayrollReportType reportType, Uri blobLocation, Object parameters)
        {
            this.ReportType = reportType;
            this.BlobLocation = blobLocation;
            this.Parameters = parameters;
        }
    }
}
