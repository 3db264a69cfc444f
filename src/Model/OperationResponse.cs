/*
 * Holds the outcome of one operation on a model: the model, a Key built as "ModelName.name", a
 * message, any exceptions and extra data. The three public constructors chain to the private one
 * so the strings, the exception list and the data dictionary start non-null. They then fill in
 * from a plain message, a SqlResponse or an exception. ToString and GetHashCode both use Key.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model
{
  public class OperationResponse
  {
    private OperationResponse()
    {
      Model = null;
      ModelName = "";
      Name = "";
      Key = "";
      Message = "";
      Exceptions = new List<Exception>();
      Data = new Dictionary<string, object>();
    }


    public OperationResponse(object model, string modelName, string name, string message) : this()
    {
      Model = model;
      ModelName = modelName;
      Name = name;
      Key = ModelName + "." + name;
      Message = message;
    }


    public OperationResponse(object model, string modelName, string name, Utility.SqlResponse sqlResponse) : this()
    {
      Model = model;
      ModelName = modelName;
      Name = name;
      Key = ModelName + "." + name;

      if (sqlResponse.Exception != null)
      {
        // With an exception the response is a SQL error; without one the message says the row was
        // changed by another user. In both cases Identity and RowCount are kept in Data.
        Message = "Sql Error";
        Exceptions.Add(sqlResponse.Exception);
      }
      else
      {
        Message = "Changed By Another User";
      }

      Data.Add("Identity", sqlResponse.Identity);
      Data.Add("RowCount", sqlResponse.RowCount);
    }


    public OperationResponse(object model, string modelName, string name, Exception exception) : this()
    {
      Model = model;
      ModelName = modelName;
      // Name is fixed to "Exception" while Key still uses the passed name, e.g. model name
      // "Invoice" and name "Save" give Key "Invoice.Save"; a null exception throws
      // NullReferenceException on the next line.
      Name = "Exception";
      Key = ModelName + "." + name;
      Message = exception.Message;
      Exceptions.Add(exception);
    }


    public object Model { get; private set; }
    public string ModelName { get; private set; }
    public bool HasModel => Model != null;
    public string Name { get; private set; }
    public string Key { get; private set; }
    public string Message { get; private set; }
    /// <summary>
    /// True once any exception has been added, which only the SqlResponse and Exception
    /// constructors do.
    /// </summary>
    public bool IsException => Exceptions.Count > 0;
    public List<Exception> Exceptions { get; private set; }
    public Dictionary<string, object> Data { get; private set; }


    public override string ToString()
    {
      return Key;
    }


    public override bool Equals(object obj)
    {
      return obj != null && obj is ValidationResult && ((ValidationResult)obj).Key == Key;
    }


    public override int GetHashCode()
    {
      // Key always comes from string concatenation, so it is non-null even when modelName or name
      // was null, and this call does not throw.
      return Key.GetHashCode();
    }
  }
}
