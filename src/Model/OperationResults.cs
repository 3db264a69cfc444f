/*
 * Pairs an OperationResponseList with a typed result object; IsError is true when the list is
 * missing or itself reports an error, so callers check it before trusting ResultObject.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;


namespace Zenlavo.Model
{
  public class OperationResults<T>
  {
    public OperationResults(OperationResponseList responseList, T resultObject)
    {
      ResponseList = responseList;
      ResultObject = resultObject;
    }


    public bool IsError => ResponseList == null || ResponseList.IsError;

    public OperationResponseList ResponseList { get; private set; }

    public T ResultObject { get; private set; }
  }
}
