/*
 * Turns a URL-encoded search string into named query terms plus free-text words, and exposes
 * paging and flag settings taken from those terms. The constructor decodes the string, Tokenize
 * splits it into words and operator characters, and ParseQueryString pairs each
 * name-operator-value triple into a QueryTerm while leftover words go to _queryTokens. The
 * constructor then copies recognised terms into typed fields. Callers can later add or read terms
 * by case-insensitive name, and AddParametersToSql turns the free-text words into LIKE conditions
 * on one column.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.Model.Query
{


  /**
   * Query Parameters
   **/

  public class QueryParameters
	{
    /// <summary>
    /// Fallback page size for the constructor when the items-per-page term is absent or not above
    /// zero.
    /// </summary>
    public static int DEFAULT_ITEMS_PER_PAGE = 10;

    private Uri _requestUri;
    private string _host;
    /// <summary>
    /// Keys are trimmed, lower-cased names, both when parsed and when added through AddParameter.
    /// </summary>
    private Dictionary<string, QueryTerm> _parameters;
    /// <summary>
    /// Words that were not part of a name-operator-value triple, in input order; AddParametersToSql
    /// reads them.
    /// </summary>
    private List<string> _queryTokens; 
    private string _queryString;
    private bool _paginateResponse;
    private int _page;
    private int _itemsPerPage;
    private int _maxQueryRecords;
    private string _category;
    private bool _zip;
    private bool _lightweight;
    private bool _useMoeProductWithColors;

    /***
     * Constructors
     * */
    public QueryParameters()
      : this("", null, "") { }

    /// <summary>
    /// Runs after the chained constructor, which sets _paginateResponse to false, so the argument
    /// wins.
    /// </summary>
    public QueryParameters(bool paginateResponse)
      : this("", null, "") { _paginateResponse = paginateResponse; }

    public QueryParameters(string queryString)
      : this("", null, queryString) { }

    public QueryParameters(string host, Uri requestUri, string queryString)
		{
      _requestUri = requestUri;
      _host = host;
      _queryString = HttpUtility.UrlDecode(queryString);

      // Must exist before ParseQueryString runs, because parsing appends free words to it.
      _queryTokens = new List<string>();
      _parameters = ParseQueryString();

      _paginateResponse = false;
      _page = 1;
      _maxQueryRecords = 0;
      _itemsPerPage = DEFAULT_ITEMS_PER_PAGE;
      _category = null;
      _zip = false;
      _lightweight = false;
      _useMoeProductWithColors = false;

      // Copies recognised terms into typed fields; names match ignoring case, and unrecognised
      // terms stay only in _parameters.
      foreach(KeyValuePair<string, QueryTerm> pair in _parameters)
      {
        if (pair.Key.Equals(ParameterNames.PAGED.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._paginateResponse = pair.Value.GetValue<bool>(false);
        else if (pair.Key.Equals(ParameterNames.PAGE.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._page = pair.Value.GetValue<int>(1);
        else if (pair.Key.Equals(ParameterNames.ITEMS_PER_PAGE.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._itemsPerPage = pair.Value.GetValue<int>(DEFAULT_ITEMS_PER_PAGE);
        else if (pair.Key.Equals(ParameterNames.MAX_QUERY_RECORDS.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._maxQueryRecords = pair.Value.GetValue<int>(0);
        else if (pair.Key.Equals(ParameterNames.CATEGORY.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._category = pair.Value.GetValue<string>("");
        else if (pair.Key.Equals(ParameterNames.ZIP.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._zip = pair.Value.GetValue<bool>(false);
        else if (pair.Key.Equals(ParameterNames.LIGHTWEIGHT.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._lightweight = pair.Value.GetValue<bool>(false);
        else if (pair.Key.Equals(ParameterNames.USE_MOE_PRODUCTWITHCOLORS.Name(), StringComparison.InvariantCultureIgnoreCase))
          this._useMoeProductWithColors = pair.Value.GetValue<bool>(false);
      }
      // Only the value parsed here is corrected; the ItemsPerPage setter stores whatever it is
      // given.
      if(_itemsPerPage <= 0)
        _itemsPerPage = DEFAULT_ITEMS_PER_PAGE;
    }

    /***
     * Properties
     * */
    public int ResultIndex
    {
      // Zero-based offset of the first item on the page: page 3 with 10 per page gives 2 * 10 =
      // 20, and page 0 or below is treated as page 1, giving 0.
      get
      {
        int index = _page;
        index--;

        if (index < 0)
          index = 0;

        return index * _itemsPerPage;
      }
    }

    public Uri RequestUri
    {
      get { return _requestUri; }
    }

    public string NewRequestBaseUri
    {
      get 
      {
        // Combines the scheme, the supplied _host and the path, dropping the request's own
        // authority and query string.
        if (_requestUri != null)
          return _requestUri.Scheme + "://" + _host + _requestUri.LocalPath;
        else
          return null;
      }
    }

    public bool PaginateResposne
    {
      get { return _paginateResponse; }
      set { _paginateResponse = value; }
    }

    public int Page
    {
      get { return _page; }
      set { _page = value; }
    }

    public int ItemsPerPage
    {
      get 
      {
        return _itemsPerPage; 
      }
      set 
      { 
        _itemsPerPage = value;
      }
    }

    public int MaxQueryRecords
    {
      get { return _maxQueryRecords; }
      set
      {
        // Negative limits are stored as 0, the same value the constructor starts with.
        if (value < 0)
          _maxQueryRecords = 0;
        else
          _maxQueryRecords = value;
      }
    }

    public string Category
    {
      get { return _category; }
      set
      { 
        // Writes the term as well as the field, so Parameters and GetParameter see the change;
        // _queryString is not rebuilt, so ToString still returns the old text.
        AddParameter(ParameterNames.CATEGORY, value); 
        _category = value;
      }
    }

    public bool Zip
    {
      get { return _zip; }
      set 
      { 
        AddParameter(ParameterNames.ZIP, value);
        _zip = value;
      }
    }

    public bool Lightweight
    {
      get { return _lightweight; }
      set
      {
        AddParameter(ParameterNames.LIGHTWEIGHT, value);
        _lightweight = value;
      }
    }

    public bool UseMoeProductWithColors
    {
      get { return _useMoeProductWithColors; }
      set
      {
        AddParameter(ParameterNames.USE_MOE_PRODUCTWITHCOLORS, value);
        _useMoeProductWithColors = value;
      }
    }
    
    public int ParametersCount
    {
      get { return _parameters.Count; }
    }

    public string QueryString
    {
      get { return _queryString; }
      set 
      {
        // Reparses into a new token list and dictionary; typed fields such as _page and _zip keep
        // their values, since only the constructor reads them from terms.
        _queryString = HttpUtility.UrlDecode(value);
        _queryTokens =  new List<string>();
          _parameters = ParseQueryString();
      }
    }

    public Dictionary<string, QueryTerm> Parameters
    {
      get { return _parameters; }
    }

    public List<string> QueryStringTokens
    {
      get { return _queryTokens; }
    }


		/***
     * Methods
     * */
    public void AddParameter(ParameterNames name, object value)
    {
      AddParameter(name.Name(), value);
    }
    public void AddParameter(string name, object value)
    {
      // Trimming and lower-casing makes the key match those stored by parsing; an existing term
      // keeps its operator and only its Value is replaced.
      string lowerName = name.Trim().ToLower();

      if (_parameters.ContainsKey(lowerName))
      {
        _parameters[lowerName].Value = value;
      }
      else
      {
        _parameters.Add(lowerName , new QueryTerm(lowerName, value));
      }
    }

    public bool HasParameter(ParameterNames name)
    {
      return HasParameter(name.Name());
    }
		public bool HasParameter(string name)
    {
      return _parameters.ContainsKey(name.Trim().ToLower());
    }

    public T GetParameter<T>(ParameterNames name,  T defaultValue)
    {
      return GetParameter<T>(name.Name(), defaultValue);
    }
    /// <summary>
    /// Converts with Utilities.ConvertType; any exception, such as one from a null name, yields
    /// defaultValue.
    /// </summary>
    public T GetParameter<T>(string name, T defaultValue)
    {
      T value = defaultValue;
      
      try
      {
        string lowerName = name.Trim().ToLower();

        if (_parameters.ContainsKey(lowerName))
        {
          value = Utilities.ConvertType<T>(_parameters[lowerName].Value, defaultValue);
        }
      }
      catch (Exception) { value = defaultValue; }

      return value;
    }

    public bool AddParametersToSql(SqlCommand command, string column, string prefix, bool prependAnd)
    {
      bool addedParameters = false;

      try 
      {
        int count = 0;
        string parameterName;
        foreach (string qt in _queryTokens)
        {
          // Joins the new conditions to text already in the command; cleared so only the first
          // condition gets it.
          if (prependAnd)
          {
            command.CommandText += " AND ";
            prependAnd = false;
          }

          // Parameter names run prefix0, prefix1 and so on in word order; the column goes into the
          // text as given, while word values are passed only as parameters.
          parameterName = string.Format("{0}{1}", prefix, count);
          count++;

          if (count == 1) 
            command.CommandText += " " + column + " LIKE " + parameterName + " ";
          else
            command.CommandText += " AND " + column + " LIKE " + parameterName + " ";

          // Each word is wrapped in % by FormatSearchString, so it matches anywhere in the column.
          command.AddWithValue(parameterName, FormatSearchString(qt));
        }

        // With no free words nothing is appended and false is returned.
        addedParameters = (count > 0);
      }
      catch (Exception) { addedParameters = false; }

      return addedParameters;
    }

    /***
     * Privates 
     * */
    private Queue<string> Tokenize()
    {
      // Splits _queryString into words and single operator characters. Spaces separate words, each
      // of : < > ! becomes its own token, and text between | marks is one token with spaces and
      // operators kept. Example: "name:|big red| shoe" gives name, :, big red, shoe.
      try
      {
        bool exactTag = false;

        Queue<string> queue = null;

        if (!string.IsNullOrWhiteSpace(_queryString))
        {
          // The length is an upper bound on the number of tokens, since each token uses at least
          // one character.
          queue = new Queue<string>(_queryString.Length);

          int length = (_queryString == null) ? 0 : _queryString.Length;
          string token = null;
          StringBuilder builder = new StringBuilder();

          for (int index = 0; index < length; index++)
          {
            char c = _queryString[index];

            // An operator ends the word being built, then is queued on its own.
            if (!exactTag && IsOperator(c))
            {
              token = builder.ToString().Trim();
              if (token.Length > 0)
                queue.Enqueue(token);
              builder.Length = 0;

              queue.Enqueue("" + c);
            }
            else if (c == '|')// Quotes / exact value
            {
              // An unclosed | leaves the rest of the string literal; the final flush still queues
              // it.
              if (exactTag)
              {
                exactTag = false;
              }
              else
              {
                exactTag = true;
              }

              // Tokens are trimmed, so "| big red |" yields "big red".
              token = builder.ToString().Trim();
              if (token.Length > 0)
                queue.Enqueue(token);
              builder.Length = 0;
            }
            else if (!exactTag && c == ' ')
            {
              token = builder.ToString().Trim();
              if (token.Length > 0)
                queue.Enqueue(token);
              builder.Length = 0;
            }
            else
            {
              builder.Append(c);
            }
          }

          // Flushes the last word, which no separator follows.
          token = builder.ToString().Trim();
          if (token.Length > 0)
            queue.Enqueue(token);
        }
        else
        {
          queue = new Queue<string>(0);
        }

        return queue;
      }
      catch (Exception) { return new Queue<string>(); }
    }

    private bool IsOperator(char c)
    {
      if (c == ':' || c == '<' || c == '>' || c == '!')
        return true;
      else
        return false;
    }

    /// <summary>
    /// Walks tokens keeping one pending word in name. If the next token is an operator, the token
    /// after it becomes the value of a term for that name; otherwise the pending word moves to
    /// _queryTokens. Example: red name:bob shoe gives term name with value bob, and free words red
    /// and shoe.
    /// </summary>
    private Dictionary<string, QueryTerm> ParseQueryString()
    {
      Dictionary<string, QueryTerm> parameters = new Dictionary<string, QueryTerm>();
      
      try
      {
        Queue<string> tokenQueue = Tokenize();

        string token;
        string name = null;
        while (tokenQueue.Count > 0)
        {
          token = tokenQueue.Dequeue();
          
          if (name != null)
            if (token == ":" || token == "<" || token == ">" || token == "!")
            {
              // An operator as the last token makes Dequeue throw, and a repeated name makes Add
              // throw; either way the catch returns an empty dictionary while words already moved
              // to _queryTokens stay.
              parameters.Add(name.Trim().ToLower(), new QueryTerm(token, name.Trim().ToLower(), tokenQueue.Dequeue().Trim(), true));
              name = null;
              continue;
            }

          if (name != null)
          {
            // Add any non-operated tokens to the query tokens
            _queryTokens.Add(name);
            name = token;
          }
          else
          {
            name = token;
          }
        }
        
        // A trailing word with no operator after it is free text.
        if(name != null)
          _queryTokens.Add(name);
      }
      catch (Exception) { parameters = new Dictionary<string, QueryTerm>(); }

      return parameters;
    }

    /***
     * Overridden
     * */
    public override string ToString()
    {
      return _queryString;
    }

    /***
     * Statics
     * */
    public static string FormatSearchString(object obj)
    {
      if (obj != null)
        return FormatSearchString(obj.ToString());
      else
        return FormatSearchString(null);
    }
    /// <summary>
    /// " red " gives "%red%"; null, empty or blank input gives "%", which matches any value.
    /// </summary>
    public static string FormatSearchString(string searchValue)
    {
      if (searchValue == null)
        return "%";

      string trimmed = searchValue.Trim();
      if (trimmed.Length > 0)
        return "%" + trimmed + "%";
      else
        return "%";
    }

    /// <summary>
    /// Keeps digits from Customer.FormatTelephone and turns every other character into %, inside
    /// leading and trailing %. Example: a formatted "12-34" gives "%12%34%".
    /// </summary>
    public static string FormatTelephoneForSearch(string telephone)
    {
      StringBuilder sb = new StringBuilder("%");

      string formattedTelephone = Customer.FormatTelephone(telephone);
      for (int i = 0; i < formattedTelephone.Length; i++)
      {
        char c = formattedTelephone[i];

        if (Char.IsDigit(c))
          sb.Append(c);
        else
          sb.Append("%");
      }
      sb.Append("%");

      return sb.ToString();
    }
	}
}
