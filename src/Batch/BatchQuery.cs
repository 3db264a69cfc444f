/*
 * Turns a BatchParameters description (table, selected columns, filter groups, sort terms) into a
 * parameterized SQL Server SELECT and returns the rows as a BatchResults. BatchQuery.Execute
 * drives the work: the extension classes map each BatchTable and BatchColumn value to a physical
 * table or column name, then BatchFilter and BatchOrderBy append WHERE and ORDER BY fragments to
 * the one SqlCommand. A column-to-alias dictionary built while writing the SELECT list is read by
 * both later steps, so the order is fixed: SELECT and joins, then filters, then sorting, then
 * reading rows. The parameter and result classes carry Json.NET attributes so a query description
 * and its echo can travel as JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;
using Newtonsoft.Json;

namespace Zenlavo.Batch
{
    /// <summary>
    /// Extensions for BatchTable
    /// </summary>
    static class BatchTableExtension
    {
        /// <summary>
        /// Convert BatchTable to string
        /// </summary>
        /// <param name="batchTable">Table to convert to string</param>
        /// <returns>String version of BatchTable</returns>
        public static string AsString(this BatchTable batchTable)
        {
            // Each table maps to a fixed physical table name, and the enum name and SQL name can
            // differ: Quote reads from the Estimate table and Estimate reads from JeHdrWin. Any
            // other value, including None, yields an empty string.
            string result = "";
            switch (batchTable)
            {
                case BatchTable.Customer:
                    result = "Customer";
                    break;
                case BatchTable.Header:
                    result = "Header";
                    break;
                case BatchTable.Quote:
                    result = "Estimate";
                    break;
                case BatchTable.Estimate:
                    result = "JeHdrWin";
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// Exensions for BatchColumn
    /// </summary>
    static class BatchColumnExtension
    {
        /// <summary>
        /// Test if column requires joining another table
        /// </summary>
        /// <param name="batchColumn">BatchColumn to test</param>
        /// <returns>True if additional table is required</returns>
        public static bool RequireJoinTable(this BatchColumn batchColumn)
        {
            // Only CustomerType lives in a separate table. Every other column is read straight
            // from the base table, so Execute gives it alias A1 and no join.
            bool result = false;

            if(batchColumn == BatchColumn.CustomerType)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Create a join for a table
        /// </summary>
        /// <param name="batchColumn">BatchColumn</param>
        /// <param name="batchTable">BatchTable</param>
        /// <param name="tableAlias">Alias of the table to be joined</param>
        /// <param name="joinAlias">Alias for the joining table</param>
        /// <returns>SQL join string</returns>
        public static string CreateJoin(this BatchColumn batchColumn, BatchTable batchTable, string tableAlias, string joinAlias)
        {
            // Gives null for any column other than CustomerType, so call it only after
            // RequireJoinTable returns true, as Execute does.
            string result = null;

            if(batchColumn == BatchColumn.CustomerType)
            {
                // AsJoinString picks the base table's type key for each table, and that key is
                // matched to JobType.[JobType]. For example, Header with aliases A1 and A2 gives
                // LEFT OUTER JOIN [dbo].[JobType] A2 WITH(NOLOCK) ON A1.[Job_Type]=A2.[JobType].
                // The left outer join keeps base rows that have no matching type, and their type
                // name comes back null.
                result = "LEFT OUTER JOIN [dbo].[JobType] " + joinAlias + " WITH(NOLOCK) ON " + tableAlias + ".[" + batchColumn.AsJoinString(batchTable) + "]=" + joinAlias + ".[JobType]";
            }

            return result;
        }

        /// <summary>
        /// Convert Column to string
        /// </summary>
        /// <param name="batchColumn">Column to convert</param>
        /// <param name="batchTable">Table that contains column</param>
        /// <returns>String representation of column</returns>
        public static string AsString(this BatchColumn batchColumn, BatchTable batchTable)
        {
            // The table-specific switch runs first, and the shared names further down apply only
            // when it leaves the name empty. A column with no entry for the given table and no
            // shared name returns an empty string.
            string result = "";
            // specific
            if (batchTable == BatchTable.Customer)
            {
                switch (batchColumn)
                {
                    case BatchColumn.SeqNum:
                        result = "SeqNum";
                        break;
                    case BatchColumn.Store:
                        result = "StoreCode";
                        break;
                    case BatchColumn.CustomerName:
                        result = "Cust_Name";
                        break;
                    case BatchColumn.Address1:
                        result = "Cust_Address1";
                        break;
                    case BatchColumn.Address2:
                        result = "Cust_Address2";
                        break;
                    case BatchColumn.City:
                        result = "City";
                        break;
                    case BatchColumn.State:
                        result = "State";
                        break;
                    case BatchColumn.Zip:
                        result = "Zip";
                        break;
                    case BatchColumn.Email:
                        result = "Email";
                        break;
                    case BatchColumn.Telephone1:
                        result = "Telephone1";
                        break;
                    case BatchColumn.Telephone2:
                        result = "Telephone2";
                        break;
                }
            }
            else if (batchTable == BatchTable.Header || batchTable == BatchTable.Quote)
            {
                // Header and Quote use identical column names, so one switch serves both.
                switch (batchColumn)
                {
                    case BatchColumn.SeqNum:
                        result = "SeqNum";
                        break;
                    case BatchColumn.InvoiceNumber:
                        result = "Inv_Num";
                        break;
                    case BatchColumn.InvoiceType:
                        result = "Inv_Type";
                        break;
                    case BatchColumn.Store:
                        result = "Store";
                        break;
                    case BatchColumn.CustomerName:
                        result = "Cust_Name";
                        break;
                    case BatchColumn.Address1:
                        result = "Cust_Addr1";
                        break;
                    case BatchColumn.Address2:
                        result = "Cust_Addr2";
                        break;
                    case BatchColumn.City:
                        result = "Cust_City";
                        break;
                    case BatchColumn.State:
                        result = "Cust_State";
                        break;
                    case BatchColumn.Zip:
                        result = "Cust_Zip";
                        break;
                    case BatchColumn.InvoiceDate:
                        result = "Inv_Date";
                        break;
                    case BatchColumn.DeliveryDate:
                        result = "Del_Date";
                        break;
                    case BatchColumn.OrderType:
                        result = "OrderType";
                        break;
                    case BatchColumn.ServiceType:
                        result = "ServiceType";
                        break;
                    case BatchColumn.ContractType:
                        result = "ContractType";
                        break;
                    case BatchColumn.GrandInvoiceTotal:
                        result = "Grand_Inv_Total";
                        break;
                    case BatchColumn.Balance:
                        result = "Balance";
                        break;
                    case BatchColumn.Email:
                        result = "Email";
                        break;
                    case BatchColumn.Telephone1:
                        result = "Telephone1";
                        break;
                    case BatchColumn.Telephone2:
                        result = "Telephone2";
                        break;
                }
            }
            else if(batchTable == BatchTable.Estimate)
            {
                // The Estimate table spells most columns differently. For example, Store becomes
                // Store_Loc and Email becomes Cust_Email_Address.
                switch (batchColumn)
                {
                    case BatchColumn.SeqNum:
                        result = "SeqNum";
                        break;
                    case BatchColumn.EstimateNumber:
                        result = "EstNum";
                        break;
                    case BatchColumn.SubNumber:
                        result = "SubNum";
                        break;
                    case BatchColumn.EstimateDate:
                        result = "EstDate";
                        break;
                    case BatchColumn.Store:
                        result = "Store_Loc";
                        break;
                    case BatchColumn.CustomerName:
                        result = "CustName";
                        break;
                    case BatchColumn.Address1:
                        result = "CustAddr1";
                        break;
                    case BatchColumn.Address2:
                        result = "CustAddr2";
                        break;
                    case BatchColumn.City:
                        result = "CustCity";
                        break;
                    case BatchColumn.State:
                        result = "CustState";
                        break;
                    case BatchColumn.Zip:
                        result = "CustZip";
                        break;
                    case BatchColumn.Email:
                        result = "Cust_Email_Address";
                        break;
                    case BatchColumn.Telephone1:
                        result = "Telephone";
                        break;
                    case BatchColumn.JobTelephone:
                        result = "Job_Telephone1";
                        break;
                    case BatchColumn.EstimateTotal:
                        result = "EstTotal";
                        break;
                }
            }

            // Fallback for columns that have one name across tables. CustomerType maps to
            // JobTypeFullName, which is a column of the joined JobType table and not of the base
            // table, so Execute prefixes it with the join alias.
            if (result.Length == 0)
            {
                switch (batchColumn)
                {

                    case BatchColumn.CustomerType:
                        result = "JobTypeFullName";
                        break;
                    case BatchColumn.InsertDateTime:
                        result = "InsertedDateTime";
                        break;
                    case BatchColumn.UpdateDateTime:
                        result = "LastChangedDateTime";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Names the column in the base table that holds the key joined to JobType: Cust_Type for
        /// Customer, and Job_Type for Header, Quote and Estimate. Any other column or table gives
        /// an empty string, and CreateJoin places that result inside the ON clause.
        /// </summary>
        public static string AsJoinString(this BatchColumn batchColumn, BatchTable batchTable)
        {
            string result = "";
            // specific
            if (batchTable == BatchTable.Customer)
            {
                switch (batchColumn)
                {
                    case BatchColumn.CustomerType:
                        result = "Cust_Type";
                        break;
                }
            }
            else if (batchTable == BatchTable.Header || batchTable == BatchTable.Quote)
            {
                switch (batchColumn)
                {
                    case BatchColumn.CustomerType:
                        result = "Job_Type";
                        break;
                }
            }
            else if (batchTable == BatchTable.Estimate)
            {
                switch (batchColumn)
                {
                    case BatchColumn.CustomerType:
                        result = "Job_Type";
                        break;
                }
            }

            return result;
        }
    }

    static class BatchOperatorExtension
    {
        /// <summary>
        /// LIKE and IS NULL are padded with spaces so the words don't fuse with the bracketed
        /// column or the parameter name; the symbol operators need no padding. None and any
        /// unmapped value give an empty string, but BatchFilter.Apply never asks for None.
        /// </summary>
        public static string AsString(this BatchOperator batchOperator)
        {
            string result = "";

            switch(batchOperator)
            {
                case BatchOperator.Equal:
                    result = "=";
                    break;
                case BatchOperator.Like:
                    result = " LIKE ";
                    break;
                case BatchOperator.LessThan:
                    result = "<";
                    break;
                case BatchOperator.LessThanOrEqual:
                    result = "<=";
                    break;
                case BatchOperator.GreaterThan:
                    result = ">";
                    break;
                case BatchOperator.GreaterThanOrEqual:
                    result = ">=";
                    break;
                case BatchOperator.IsNull:
                    result = " IS NULL ";
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// One ORDER BY term. Json.NET uses the parameterless constructor, which defaults to no column
    /// and ascending order; the two-argument constructor chains to it and then overrides both
    /// values.
    /// </summary>
    [JsonObject]
    public class BatchOrderBy
    {
        private BatchColumn _field;
        private bool _ascending;

        [JsonConstructor]
        public BatchOrderBy()
        {
            _field = BatchColumn.None;
            _ascending = true;
        }

        public BatchOrderBy(BatchColumn field, bool ascending)            
            : this()
        {
            _field = field;
            _ascending = ascending;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BatchColumn.None)]
        public BatchColumn Field
        {
            get
            {
                return _field;
            }
            set
            {
                _field = value;
            }
        }

        [JsonProperty]
        public bool Ascending
        {
            get
            {
                return _ascending;
            }
            set
            {
                _ascending = value;
            }
        }

        /// <summary>
        /// Appends one sort term to the existing command text, so it must run after the WHERE
        /// clause is complete. The first call opens the clause, and each later call adds a
        /// comma-separated term.
        /// </summary>
        internal void Apply(SqlCommand command, BatchTable table, bool first, Dictionary<BatchColumn, string> aliases)
        {
            string alias = "";
            // The alias comes from the dictionary Execute built while writing the SELECT list. A
            // sort column that is also selected gets its table prefix (A1 or a join alias), and a
            // column that was not selected is written without a prefix.
            if(aliases.ContainsKey(_field)) alias = aliases[_field] + ".";

            if (first)
            {
                // Example: field Balance on Header with ascending false and alias A1 appends "
                // ORDER BY A1.[Balance] DESC".
                command.CommandText += " ORDER BY " + alias + "[" + _field.AsString(table) + "] " + (_ascending ? "ASC" : "DESC");
            }
            else
            {
                command.CommandText += "," + alias + "[" + _field.AsString(table) + "] " + (_ascending ? "ASC" : "DESC");
            }
        }
    }

    /// <summary>
    /// One predicate on a column. The comparison value is kept as a string and goes into the
    /// command only as a SQL parameter; only the column name and the operator become part of the
    /// command text.
    /// </summary>
    [JsonObject]
    public class BatchFilter
    {
        private BatchColumn _field;
        private bool _not;
        private BatchOperator _operator;
        private String _comparisonValue;

        /// <summary>
        /// Private constructor used by Json.NET. It starts with no column and no operator, so a
        /// deserialized filter that omits Operator is skipped by Apply.
        /// </summary>
        [JsonConstructor]
        private BatchFilter()
        {
            _field = BatchColumn.None;
            _not = false;
            _operator = BatchOperator.None;
            _comparisonValue = "";
        }

        public BatchFilter(BatchColumn field, bool not, BatchOperator batchOperator, string comparisonValue)
            : this()
        {
            _field = field;
            _not = not;
            _operator = batchOperator;
            _comparisonValue = comparisonValue;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BatchColumn.None)]
        public BatchColumn Field
        {
            get
            {
                return _field;
            }
            set
            {
                _field = value;
            }
        }

        [JsonProperty]
        public bool Not
        {
            get
            {
                return _not;
            }
            set
            {
                _not = value;
            }
        }
        
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BatchOperator.None)]
        public BatchOperator Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                _operator = value;
            }
        }

        [JsonProperty]
        public String ComparisonValue
        {
            get
            {
                return _comparisonValue;
            }
            set
            {
                _comparisonValue = value;
            }
        }

        /// <summary>
        /// Appends one predicate to the open WHERE group and registers its parameter. When the
        /// operator is None it writes nothing and returns false, which lets Execute keep treating
        /// the next filter as the first of its group. paramName must differ for each filter, and
        /// Execute ensures that with a running counter.
        /// </summary>
        internal bool Apply(bool first, string paramName, BatchAndOr andOr, SqlCommand command, BatchTable table, Dictionary<BatchColumn, string> aliases)
        {
            bool wasApplied = false;

            if (_operator != BatchOperator.None)
            {
                string alias = "";
                if (aliases.ContainsKey(_field)) alias = aliases[_field] + ".";

                if (first)
                {
                    // The first predicate in a group has no AND/OR connector because the group's
                    // opening parenthesis comes right before it. Example: Header, CustomerName,
                    // Not false and alias A1 append "  A1.[Cust_Name]".
                    command.CommandText += " " + (_not ? " NOT " : "") + " " + alias + "[" + _field.AsString(table) + "]";
                }
                else
                {
                    // Every later predicate is prefixed with the group's AndOr value, as rendered
                    // by Utilities.EnumToString.
                    command.CommandText += " " + Utilities.EnumToString<BatchAndOr>(andOr) + " " + (_not ? " NOT " : "") + " " + alias + "[" + _field.AsString(table) + "]";
                }
                // IS NULL takes no right-hand value, so no parameter is added and the comparison
                // value is ignored.
                if (_operator == BatchOperator.IsNull)
                {
                    command.CommandText += _operator.AsString();
                }
                else
                {
                    command.CommandText += _operator.AsString() + paramName;

                    if (_operator == BatchOperator.Like)
                    {
                        // Wraps the value in % on both sides to get a contains match. For example,
                        // comparison value Smi with @Param1 appends " LIKE @Param1" and binds
                        // %Smi%. Any % or _ inside the value keeps its wildcard meaning.
                        command.Parameters.AddWithValue(paramName, "%" + _comparisonValue + "%");
                    }
                    else
                    {
                        // AddWithValue infers the parameter type from the .NET value, which here
                        // is always a string, so comparisons against number or date columns rely
                        // on SQL Server converting the text.
                        command.Parameters.AddWithValue(paramName, _comparisonValue);
                    }
                }

                wasApplied = true;
            }

            return wasApplied;
        }
    }

    /// <summary>
    /// A parenthesized set of filters joined by one AndOr connector. Execute joins separate groups
    /// with AND, so OR logic between predicates has to be placed inside a single group.
    /// </summary>
    [JsonObject]
    public class BatchFilterGroup
    {
        private BatchAndOr _andOr;
        /// <summary>
        /// Filters whose operator is None stay in the list but produce no SQL. Execute skips a
        /// group that holds only such filters.
        /// </summary>
        private List<BatchFilter> _filters;

        /// <summary>
        /// Used by Json.NET. A group defaults to And with an empty filter list.
        /// </summary>
        [JsonConstructor]
        private BatchFilterGroup()
        {
            _andOr = BatchAndOr.And;
            _filters = new List<BatchFilter>();
        }

        public BatchFilterGroup(BatchAndOr andOr)
            : this()
        {
            _andOr = andOr;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BatchAndOr.And)]
        public BatchAndOr AndOr
        {
            get
            {
                return _andOr;
            }
            set
            {
                _andOr = value;
            }
        }

        [JsonProperty]
        public List<BatchFilter> Filters
        {
            get
            {
                return _filters;
            }
            set
            {
                _filters = value;
            }
        }
    }

    /// <summary>
    /// Full description of one query: the base table, the selected columns, the filter groups and
    /// the sort terms. Execute reads all four, and BatchResults keeps references to the same lists.
    /// </summary>
    [JsonObject]
    public class BatchParameters
    {
        private BatchTable _table;
        private List<BatchColumn> _columns;
        private List<BatchFilterGroup> _filterGroups;
        private List<BatchOrderBy> _orderBy;

        /// <summary>
        /// Json.NET uses this constructor. The lists start empty, so a description that leaves any
        /// of them out still passes through Execute's loops without adding clauses.
        /// </summary>
        [JsonConstructor]
        private BatchParameters()
        {
            _table = BatchTable.None;
            _columns = new List<BatchColumn>();
            _filterGroups = new List<BatchFilterGroup>();
            _orderBy = new List<BatchOrderBy>();
        }

        public BatchParameters(BatchTable table)
            : this()
        {
            _table = table;
        }

        /// <summary>
        /// Ignores a column that is already present. Uniqueness matters because Execute records
        /// each column in its alias dictionary with Dictionary.Add, which throws on a repeated key
        /// and turns the whole run into an error result. Lists assigned through the Columns setter
        /// or from JSON are not checked here.
        /// </summary>
        public void AddColumn(BatchColumn column)
        {
            if(!_columns.Contains(column))
            {
                _columns.Add(column);
            }
        }

        /// <summary>
        /// Execute builds a SELECT only when this count is above zero.
        /// </summary>
        internal int GetColumnCount()
        {
            return _columns.Count;
        }

        [JsonConverter(typeof(ZenlavoEnumConverter), BatchTable.None)]
        [JsonProperty]
        public BatchTable Table
        {
            get
            {
                return _table;
            }
            set
            {
                _table = value;
            }
        }

        /// <summary>
        /// Each column is written to JSON as its enum name rather than its number.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public List<BatchColumn> Columns
        {
            get
            {
                return _columns;
            }
            set
            {
                _columns = value;
            }
        }

        [JsonProperty]
        public List<BatchFilterGroup> FilterGroups
        {
            get
            {
                return _filterGroups;
            }
            set
            {
                _filterGroups = value;
            }
        }

        [JsonProperty]
        public List<BatchOrderBy> OrderBy
        {
            get
            {
                return _orderBy;
            }
            set
            {
                _orderBy = value;
            }
        }
    }

    /// <summary>
    /// Results from querying data
    /// </summary>
    [JsonObject]    
    public class BatchResults
    {
      /// <summary>
      /// _fields and _fieldStrings stay in step only through the FieldEnumerations setter.
      /// _fieldStrings holds the enum names that Fields exposes in JSON.
      /// </summary>
      private List<BatchColumn> _fields;
      private List<string> _fieldStrings;
      private List<BatchFilterGroup> _filterGroups;
      private List<BatchOrderBy> _orderBy;
      /// <summary>
      /// Set true when Execute catches any exception. Rows read before the failure remain in Rows.
      /// </summary>
      private bool _isError;
      /// <summary>
      /// Each inner list is one row, with values in SELECT-list order, so position i in a row
      /// matches Fields[i].
      /// </summary>
      private List<List<object>> _rows;

      /// <summary>
      /// Starts with empty lists and no error, so the object can be returned even if Execute fails
      /// before it reads rows.
      /// </summary>
      [JsonConstructor]
      private BatchResults()
      {        
        FieldEnumerations = new List<BatchColumn>();
        _filterGroups = new List<BatchFilterGroup>();
        _orderBy = new List<BatchOrderBy>();
        _isError = false;
        _rows = new List<List<object>>();
      }

      internal BatchResults(BatchParameters batchParameters)
        :this()
      {
          if (batchParameters != null)
          {
              // These assign the parameter object's own lists, not copies, so later changes to the
              // parameters' columns, filter groups or sort terms also show up here. Fields,
              // however, is computed once at this point from the column list.
              FieldEnumerations = batchParameters.Columns;
              _filterGroups = batchParameters.FilterGroups;
              _orderBy = batchParameters.OrderBy;
          }
      }

      /// <summary>
      /// List of field descriptions (contents of BatchColumn)
      /// </summary>
      [JsonProperty]
      public List<string> Fields { get { return _fieldStrings; } }

      /// <summary>
      /// List of fields
      /// </summary>
      [JsonIgnore]
      public List<BatchColumn> FieldEnumerations
      {
          get
          {
              return _fields;
          }
          // Rebuilds the name list on every assignment, so adding to the returned list afterwards
          // doesn't update Fields. Example: [CustomerName, Balance] gives Fields ["CustomerName",
          // "Balance"]. Assigning null throws inside the loop.
          set
          {
              _fields = value;
              _fieldStrings = new List<string>();
              foreach (BatchColumn b in _fields)
              {
                  _fieldStrings.Add(Enum.GetName(typeof(BatchColumn), b));
              }
          }
      }

        /// <summary>
        /// Filters used in results
        /// </summary>
        [JsonProperty]
      public List<BatchFilterGroup> FilterGroups { get { return _filterGroups; } set { _filterGroups = value; } }

      /// <summary>
      /// Order by set in results
      /// </summary>
      [JsonProperty]
      public List<BatchOrderBy> OrderBy { get { return _orderBy; } set { _orderBy = value; } }

      /// <summary>
      /// Total rows in result set, this can be more than number of rows returned
      /// </summary>
      [JsonProperty]
      public int Count { get { if (_rows == null) { return 0; } else { return _rows.Count; } } }

      /// <summary>
      /// Were there any errors with the results?
      /// </summary>
      [JsonProperty]
      public bool IsError { get { return _isError; } set { _isError = value; } }

      /// <summary>
      /// Data retrieved from query
      /// </summary>
      [JsonProperty]
      public List<List<object>> Rows { get { return _rows; } set { _rows = value; } }
    }

    /// <summary>
    /// Runs SQL queries and returns the results
    /// </summary>
    public class BatchQuery
    {
        /// <summary>
        /// Set only through the public constructor and read by Execute for the whole run.
        /// </summary>
        private BatchParameters _parameters;

        /// <summary>
        /// Alias prefix. The base table is always A1, and each joined table takes the next number,
        /// starting at A2.
        /// </summary>
        private static string ALIAS = "A";

        private BatchQuery()
        {
            _parameters = null;
        }

        public BatchQuery(BatchParameters parameters)
            :this()
        {
            _parameters = parameters;
        }

        public BatchResults Execute()
        {
            // The results object is created before the try block, so a failure still returns it
            // with the requested fields, filters and sort terms echoed back.
            BatchResults queryResults = new BatchResults(_parameters);
            // Counts the tables already given an alias, starting at 1 for the base table. The next
            // join alias is 1 + currentAlias.
            int currentAlias = 1;

            // Column-to-alias map written by the SELECT step and read by the WHERE and ORDER BY
            // steps.
            Dictionary<BatchColumn, string> aliases = new Dictionary<BatchColumn, string>();
            try
            {
                // The using block disposes the command obtained from DbLogon once the reader has
                // finished.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    StringBuilder fieldlist = new StringBuilder();
                    StringBuilder joingstr = new StringBuilder();

                    // fields
                    if (_parameters.GetColumnCount() > 0)
                    {
                        // Example: Header with columns CustomerName, CustomerType and Balance
                        // gives the list [A1].[Cust_Name],A2.[JobTypeFullName],[A1].[Balance] plus
                        // one join for A2, after which currentAlias is 2.
                        foreach (BatchColumn column in _parameters.Columns)
                        {
                            if(column.RequireJoinTable())
                            {
                                // Recording the alias makes filters and sort terms on this column
                                // read the joined table's JobTypeFullName.
                                aliases.Add(column, ALIAS + (1 + currentAlias).ToString());
                                fieldlist.Append(ALIAS + (1+currentAlias).ToString() + ".[" + column.AsString(_parameters.Table) + "],");
                                // The ON clause of every join refers to the base alias A1, and
                                // each join is placed on its own line.
                                joingstr.Append(column.CreateJoin(_parameters.Table, ALIAS + "1", ALIAS + (1 + currentAlias).ToString()) + System.Environment.NewLine);
                                currentAlias++;
                            }
                            else
                            {
                                // Base-table columns are recorded as plain A1 here but written as
                                // [A1] in the SELECT list; both forms refer to the same alias.
                                aliases.Add(column, ALIAS + "1");
                                fieldlist.Append("[" + ALIAS + "1].[" + column.AsString(_parameters.Table) + "],");
                            }
                        }

                        // Trim removes the trailing comma left by the loop. Continuing the
                        // example, the text becomes SELECT followed by that list, then FROM
                        // [dbo].[Header] A1 WITH(NOLOCK), then the join lines. WITH(NOLOCK) reads
                        // without taking shared locks, so rows from uncommitted transactions can
                        // appear.
                        command.CommandText = "SELECT " + fieldlist.ToString().Trim(',') + " FROM [dbo].[" + _parameters.Table.AsString() + "] " + ALIAS + "1 WITH(NOLOCK) " + Environment.NewLine + joingstr.ToString();
                    }

                    // With zero columns no SELECT is built above, so filters and sorting are added
                    // only if the command already carried some text.
                    if (command.CommandText.Length > 0)
                    {
                        // paramCount runs across all groups, so every parameter name is unique. It
                        // advances for every filter, including skipped ones, so names can have
                        // gaps such as @Param1 followed by @Param3.
                        int paramCount = 1;
                        // filter
                        bool firstFilter = true;
                        // firstFilter tracks whether WHERE has been written yet; first tracks
                        // whether the current group has received a predicate yet.
                        bool first = true;
                        foreach (BatchFilterGroup filterGroup in _parameters.FilterGroups)
                        {
                            // A group with no filters, or with only None-operator filters, adds
                            // nothing at all, not even empty parentheses.
                            if (!filterGroup.Filters.Any(f => f.Operator != BatchOperator.None)) continue;

                            // The first group that is kept opens the WHERE clause. Each later
                            // group is joined with AND whatever its own AndOr is, because AndOr
                            // only joins filters inside a group.
                            if(firstFilter)
                            {
                                command.CommandText += " WHERE ";
                                firstFilter = false;

                                if(filterGroup.Filters.Count > 0)
                                {
                                    command.CommandText += " ( ";
                                }                                
                            }
                            else if(filterGroup.Filters.Count > 0)
                            {
                                command.CommandText += " AND ( ";
                            }

                            // first stays true until Apply actually writes something, so a leading
                            // None filter doesn't leave the next real filter starting with a
                            // dangling connector.
                            first = true;
                            foreach (BatchFilter filter in filterGroup.Filters)
                            {
                                if (first)
                                {
                                    if (filter.Apply(first, "@Param" + paramCount.ToString(), filterGroup.AndOr, command, _parameters.Table, aliases))
                                    {
                                        first = false;
                                    }
                                }
                                else
                                {
                                    filter.Apply(false, "@Param" + paramCount.ToString(), filterGroup.AndOr, command, _parameters.Table, aliases);
                                }

                                paramCount++;
                            }

                            // Closes the group. Example: one And group with CustomerName Like Smi
                            // and Balance GreaterThan 0 becomes WHERE ( A1.[Cust_Name] LIKE
                            // @Param1, then the And connector, then A1.[Balance]>@Param2 ).
                            if (filterGroup.Filters.Count > 0)
                            {
                                command.CommandText += " ) ";
                            }
                        }

                        // orders
                        first = true;
                        // Sort terms are written in list order, with the first one opening ORDER
                        // BY. They are appended only after every filter group is closed, which
                        // keeps the clauses in valid order.
                        foreach (BatchOrderBy orderBy in _parameters.OrderBy)
                        {
                            orderBy.Apply(command, _parameters.Table, first, aliases);
                            first = false;
                        }
                    }

                    List<object> fielddata = new List<object>();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A fresh list is needed for each row because Rows stores each list by
                            // reference.
                            fielddata = new List<object>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object fieldValue = reader.GetValue(i);

                                // Only values read as double, which SQL float columns produce, are
                                // rounded to two places; decimal and money values come back
                                // unchanged. Math.Round rounds halves to even, so 10.125 becomes
                                // 10.12.
                                if(fieldValue is double)
                                {
                                    fieldValue = Math.Round((double)fieldValue, 2);
                                }

                                // Database nulls arrive as DBNull.Value and are stored as they
                                // are.
                                fielddata.Add(fieldValue);
                            }
                            queryResults.Rows.Add(fielddata);
                        }
                    }
                    queryResults.IsError = false;
                }
            }
            catch (Exception)
            {
                // Every failure, whether in building the text, opening the reader or reading rows,
                // is reported only through IsError. The exception itself is discarded, and any
                // rows already added stay in the result.
                queryResults.IsError = true;
            }

            return queryResults;
        }
    }
}
