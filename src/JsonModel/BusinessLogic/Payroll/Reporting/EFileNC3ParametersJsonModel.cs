namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// Request body of the hosted payroll service's NC3 electronic-file call; the service
    /// defines its fields, none of which the library sets.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class EFileNC3ParametersJsonModel
    {
    }
}
