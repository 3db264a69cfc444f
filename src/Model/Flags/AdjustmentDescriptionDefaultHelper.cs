namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// The [AdjustmentType].[AdjDesc] text of the default adjustment types; descriptions are
    /// stored upper-case.
    /// </summary>
    public static class AdjustmentDescriptionDefaultHelper
    {
        public static string Get(AdjustmentDescriptionDefault adjustmentDescription)
        {
            return adjustmentDescription.ToString().ToUpper();
        }
    }
}
