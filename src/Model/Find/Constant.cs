namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Values the find filters compare columns with.
    /// </summary>
    public static class Constant
    {
        public static class String
        {
            /// <summary>
            /// The empty text, as blank columns such as [Header].[Del_Date] hold it.
            /// </summary>
            public const string EMPTY = "";
        }
    }
}
