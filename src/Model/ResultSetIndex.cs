namespace Zenlavo.Model
{
    /// <summary>
    /// Column positions of a model's BASE_QUERY select list, one enum per table, in select order.
    /// </summary>
    public static class ResultSetIndex
    {
        public enum SV_Survey
        {
            SeqNum,
            Target,
            Value,
            Name,
            Order,
            FirstQuestion,
            Type,
            InsertedBy,
            InsertedDateTime,
            LastChangedBy,
            LastChangedDateTime,
        }
    }
}
