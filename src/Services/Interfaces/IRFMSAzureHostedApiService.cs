/*
 * Declares remote payroll operations. These cover figuring payroll totals, generating reports and
 * electronic filing files in several formats, and fetching the current tax year, updated tax
 * rates, year-end data and blob storage settings, along with a ping and Canadian electronic-file
 * validation.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Payroll.JsonModel;
using Zenlavo.BusinessLogic.Payroll.YearEnd;
using Zenlavo.Http.Rest;
using Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Services.Interfaces
{
    public interface IRFMSAzureHostedApiService
    {
        IPayrollTotals FigurePayroll(IEmployeePayroll employeePayroll);
        string GeneratePayrollReport(ReportRequestJsonModel reportRequestJsonModel);
        /// <summary>
        /// Each electronic-file method takes its own parameter model and returns a RestResponse,
        /// while GeneratePayrollReport returns a string.
        /// </summary>
        RestResponse GenerateNC3ElectronicFiles(EFileNC3ParametersJsonModel parameters);
        RestResponse GenerateW2ElectronicFiles(EFileW2ParametersJsonModel parameters);
        RestResponse Generate1099ElectronicFiles(EFile1099ParametersJsonModel parameters);
        RestResponse GenerateT619ElectronicFiles(EFileT619ParametersJsonModel parameters);
        int GetCurrentTaxYear(Country country);
        List<TaxRates> GetUpdatedTaxRates();
        YearEndData GetYearEndData(YearEndParametersJsonModel yearEndParametersJsonModel);
        string Ping();
        Dictionary<string, string> RetrieveBlobStorageSettings();
        string ValidateCanadaElectronicFile(string blobUri);
    }
}
