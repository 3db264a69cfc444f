using Zenlavo.BusinessLogic.Payroll.YearEnd;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Payroll.JsonModel
{
    /// <summary>
    /// Serialized form of the year-end parameters sent to the hosted payroll service.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class YearEndParametersJsonModel
    {
        [Newtonsoft.Json.JsonConstructor]
        public YearEndParametersJsonModel()
        {
        }

        public YearEndParametersJsonModel(YearEndParameters parameters)
        {
            Country = parameters.Country;
            IsQuebecClient = parameters.IsQuebecClient;
        }

        public Country Country { get; set; }

        public bool IsQuebecClient { get; set; }
    }
}
