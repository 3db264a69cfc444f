// Stands in for the hosted payroll service (IRFMSAzureHostedApiService), a server that can't be had
// here, for the members the year-end update (PayrollYearEndUpdater) calls. GetYearEndData answers
// with the year-end data given for the country asked (and, for Canada, for a Quebec client or not)
// through GiveYearEndData, as a copy carried through the library's JSON models the way the
// service's answer arrives, or with null when none was given; GetCurrentTaxYear answers with the
// tax year of the data given for that country. The service's other work (figuring pay, reports,
// electronic files and their validation, blob storage settings, tax-rate updates, its ping) is not
// stood in for: those members throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.JsonModel;
using Zenlavo.BusinessLogic.Payroll.YearEnd;
using Zenlavo.Http.Rest;
using Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Services.Interfaces;

namespace Zenlavo.Stubs.PayrollService
{
    public sealed class HostedPayrollService : IRFMSAzureHostedApiService
    {
        private const string NotStoodIn = "The hosted payroll stand-in serves only the year-end update.";

        private readonly Dictionary<(Country Country, bool IsQuebecClient), YearEndData> yearEnds = new Dictionary<(Country, bool), YearEndData>();

        /// <summary>The year-end data the service answers with for the country (isQuebecClient counts for Canada only).</summary>
        public HostedPayrollService GiveYearEndData(Country country, bool isQuebecClient, YearEndData yearEndData)
        {
            yearEnds[(country, country == Country.Canada && isQuebecClient)] = yearEndData;
            return this;
        }

        public YearEndData GetYearEndData(YearEndParametersJsonModel yearEndParametersJsonModel)
        {
            Country country = yearEndParametersJsonModel.Country;
            if (!yearEnds.TryGetValue((country, country == Country.Canada && yearEndParametersJsonModel.IsQuebecClient), out YearEndData given))
            {
                return null;
            }
            YearEndData answer = new YearEndData();
            answer.TaxRateGroup = Carried(new TaxRateGroupJsonModel(given.TaxRateGroup)).GenerateModel();
            answer.FederalTaxRates = given.FederalTaxRates.Select(rates => Carried(new TaxRatesJsonModel(rates)).GenerateModel()).ToList();
            return answer;
        }

        public int GetCurrentTaxYear(Country country)
        {
            YearEndData given = yearEnds.Where(y => y.Key.Country == country).Select(y => y.Value).FirstOrDefault();
            if (given == null)
            {
                throw new InvalidOperationException("No year-end data was given for " + country + ".");
            }
            return given.TaxRateGroup.TaxYear;
        }

        private static T Carried<T>(T model)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(model));
        }

        public IPayrollTotals FigurePayroll(IEmployeePayroll employeePayroll) => throw new NotSupportedException(NotStoodIn);

        public string GeneratePayrollReport(ReportRequestJsonModel reportRequestJsonModel) => throw new NotSupportedException(NotStoodIn);

        public RestResponse GenerateNC3ElectronicFiles(EFileNC3ParametersJsonModel parameters) => throw new NotSupportedException(NotStoodIn);

        public RestResponse GenerateW2ElectronicFiles(EFileW2ParametersJsonModel parameters) => throw new NotSupportedException(NotStoodIn);

        public RestResponse Generate1099ElectronicFiles(EFile1099ParametersJsonModel parameters) => throw new NotSupportedException(NotStoodIn);

        public RestResponse GenerateT619ElectronicFiles(EFileT619ParametersJsonModel parameters) => throw new NotSupportedException(NotStoodIn);

        public List<TaxRates> GetUpdatedTaxRates() => throw new NotSupportedException(NotStoodIn);

        public string Ping() => throw new NotSupportedException(NotStoodIn);

        public Dictionary<string, string> RetrieveBlobStorageSettings() => throw new NotSupportedException(NotStoodIn);

        public string ValidateCanadaElectronicFile(string blobUri) => throw new NotSupportedException(NotStoodIn);
    }
}
