namespace Zenlavo.Model
{
    /// <summary>
    /// Table names for SQL built by the find classes.
    /// </summary>
    public static class SqlTableName
    {
        public const string ProdCode = "ProdCode";
        public const string Supplier = "Supplier";
    }
}
