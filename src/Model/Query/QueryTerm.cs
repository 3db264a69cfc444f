/*
 * Holds one named search condition: a lower-cased name, a value, a comparison operation and a flag
 * for SQL use. QueryParameters builds terms while parsing or in AddParameter, reads them through
 * GetValue, and ToQueryString writes them back as text. Equality and hashing use the name alone,
 * so collections treat terms with the same name as one.
 */
using System;

using Zenlavo.Utility;

namespace Zenlavo.Model.Query
{
  public class QueryTerm
  {
    private string _name;
    private object _value;
    private QueryOperation _operation;
    private bool _useInSql;

    /***
     * Constructors
     * */
    internal QueryTerm()
    {
      _name = "";
      _value = null;
      _operation = QueryOperation.Equals;
      _useInSql = false;
    }

    internal QueryTerm(string operation, string name, object value)
      : this(Utilities.StringToEnum<QueryOperation>(operation, QueryOperation.Equals), name, value)
    { }
    /// <summary>
    /// A value wrapped in double quotes becomes an Exact term without them; Trim removes every
    /// leading and trailing quote, so a lone " becomes an empty Exact value.
    /// </summary>
    internal QueryTerm(QueryOperation operation, string name, object value)
      : this()
    {
      _name = name.ToLower();
      _value = value;
      _operation = operation;

      if (_value != null && _value.ToString().StartsWith("\"") && _value.ToString().EndsWith("\""))
      {
        _value = value.ToString().Trim('"');
        _operation = QueryOperation.Exact;
      }
    }

    internal QueryTerm(string operation, string name, object value, bool useInSql)
      : this(Utilities.StringToEnum<QueryOperation>(operation, QueryOperation.Equals), name, value) { _useInSql = useInSql; }

    /// <summary>
    /// Used by AddParameter; no quote check, so the operation stays Equals.
    /// </summary>
    internal QueryTerm(string name, object value)
      : this() { _name = name.ToLower(); _value = value; }

    /***
     * Properties
     * */
    public string Name
    {
      get { return _name; }
      // Stores the name as given, without lower-casing, and Equals compares names
      // case-sensitively.
      set { _name = value; }
    }

    public object Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public QueryOperation Operation
    {
      get { return _operation; }
      set { _operation = value; }
    }

    public bool UseInSql
    {
      get { return _useInSql; }
      set { _useInSql = value; }
    }

    /***
     * Methods
     * **/
    public T GetValue<T>(T defaultValue)
    {
      return Utilities.ConvertType<T>(_value, defaultValue);
    }

    public string ToQueryString()
    {
      string qs = "";

      // A null value produces an empty string; any other value is URL-encoded.
      if (_value != null)
      {
        // Exact terms are written back with ":" and the value in double quotes, so reparsing them
        // yields Exact again.
        if (_operation == QueryOperation.Exact)
          qs = _name + ":\"" + System.Web.HttpUtility.UrlEncode(_value.ToString()) + "\"";
        else
        {
          qs = _name;

          switch (_operation)
          {
            case QueryOperation.GreaterThan: qs += ">"; break;
            case QueryOperation.LessThan: qs += "<"; break;
            case QueryOperation.NotEquals: qs += "!"; break;
            case QueryOperation.Equals:
            default: qs += ":"; break;
          }

          qs += System.Web.HttpUtility.UrlEncode(_value.ToString());
        }
      }

      return qs;
    }

    /***
     * Overrides
     * **/
    public override string ToString()
    {
      return _name;
    }
    /// <summary>
    /// Compares only names, ignoring value and operation.
    /// </summary>
    public override bool Equals(Object obj)
    {
      return (obj != null && obj is QueryTerm && ((QueryTerm)obj).Name == _name) ? true : false;
    }
    public override int GetHashCode()
    {
      return _name.GetHashCode();
    }
  }
}
