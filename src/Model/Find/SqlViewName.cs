namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Names of the smart search views a find filter joins to.
    /// </summary>
    public static class SqlViewName
    {
        public const string rf_fv_InventoryRolls = "rf_fv_InventoryRolls";
        public const string rf_fv_PurchaseOrder = "rf_fv_PurchaseOrder";
    }
}
