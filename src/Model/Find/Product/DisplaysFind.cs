/*
 * Narrows a search of RXE_Displays by display name, store, active flag and a color assigned to one
 * of the display's slots. The constructor takes the criteria directly and does not call Reset, and
 * Reset sets all four back to null.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find.Product
{
    public class DisplaysFind : AbstractFindFilter
    {
        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public string DisplayName { get; set; }
        public int? StoreCode { get; set; }
        public byte? Active { get; set; }
        public int? ColorSeqNum { get; set; }

        public DisplaysFind(string displayName = null, int? storeCode = null, bool? inactive = null, int? colorSeqNum = null)
            : base(null, null, "DF", null)
        {
            DisplayName = displayName;
            StoreCode = storeCode;
            // The inactive argument is stored in Active as it is: true becomes 1, false becomes 0,
            // and null leaves Active null.
            Active = inactive == null ? null : (byte?)System.Convert.ToByte(inactive);
            ColorSeqNum = colorSeqNum;
        }

        protected override void ApplyFilters()
        {
            // The name always gets a leading %, so a null DisplayName is passed on as just "%".
            AddLikeClause("[RXE_Displays].[DisplayName]", "%" + DisplayName, false, false, true);
            AddEqualsClause("[RXE_Displays].[Store]", StoreCode, false);
            AddEqualsClause("[RXE_Displays].[Active]", Active == null ? (int?)null : (int)(byte)Active, false);
            // Only a positive ColorSeqNum adds this condition, which keeps displays that have a
            // slot cross-referenced to that color.
            if (ColorSeqNum != null && ColorSeqNum > 0)
            {
                SqlCommand.CommandText += " AND ([RXE_Displays].[SeqNum] IN (Select Distinct RXE_DisplaySeqNum From RXE_Slot_Color_XRef X with (NoLock) "
                                    + " Left Outer Join RXE_Slots S with(NoLock) on X.RXE_SlotSeqNum = S.SeqNum "
                                    + " Where ColorSeqNum = @ColorSeqNum)) ";
                SqlHelper.AddWithValue(SqlCommand, "@ColorSeqNum", ColorSeqNum);
                FilterActive = true;
            }
        }

        public override void Reset()
        {
            DisplayName = null;
            StoreCode = null;
            Active = null;
            ColorSeqNum = null;
        }
    }
}
