namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Key columns a find filter matches against its smart search view; being unqualified, the
    /// view's column of the same name is used.
    /// </summary>
    public static class CriteriaIDColumn
    {
        public const string SeqNum = "SeqNum";
        public const string SystemRefNum = "SystemRefNum";
    }
}
