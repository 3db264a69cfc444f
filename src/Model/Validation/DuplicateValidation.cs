using System.Data;

namespace Zenlavo.Model.Validation
{
    /// <summary>
    /// One column and value of a duplicate check; DuplicateHelper matches rows on all of them
    /// together.
    /// </summary>
    public class DuplicateValidation
    {
        public DuplicateValidation(string columnName, object value, SqlDbType type)
        {
            ColumnName = columnName;
            Value = value;
            Type = type;
        }

        public string ColumnName { get; private set; }
        public object Value { get; private set; }
        public SqlDbType Type { get; private set; }
    }
}
