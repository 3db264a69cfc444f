namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Converts ContactRelatedTable to and from the byte stored in [CMCNTCTS].[RelatedTable]; the
    /// stored value is the enum value, and an unknown value reads as Unknown.
    /// </summary>
    public static class ContactRelatedTableHelper
    {
        public static ContactRelatedTable Get(byte value)
        {
            return System.Enum.IsDefined(typeof(ContactRelatedTable), (int)value) ? (ContactRelatedTable)value : ContactRelatedTable.Unknown;
        }

        public static byte Get(ContactRelatedTable value)
        {
            return (byte)value;
        }
    }
}
