namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Names of the database tables the find filters write into their column names, e.g.
    /// $"[{SqlTableName.Supplier}].[SeqNum]".
    /// </summary>
    public static class SqlTableName
    {
        public const string ProdCode = "ProdCode";
        public const string Supplier = "Supplier";
    }
}
