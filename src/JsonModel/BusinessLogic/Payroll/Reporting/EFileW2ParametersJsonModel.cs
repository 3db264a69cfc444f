namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// Request body of the hosted payroll service's W2 electronic-file call; the service
    /// defines its fields, none of which the library sets.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class EFileW2ParametersJsonModel
    {
    }
}
