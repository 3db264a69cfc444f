/*
 * Finds inventory rows that can be consolidated with one target inventory record, leaving out rows
 * the caller has already picked. An instance holds the target reference and the previously picked
 * references. The static GetConsolidatableList uses them in three steps. It runs a refresh query
 * to load the target row, then a consolidate query keyed on that row's product code, roll item
 * number, style item, color description and store. Finally it drops rows whose reference is
 * already in the picked list.
 */
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;

using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate
{
    public class ConsolidateGetInventory
    {
        #region Fields & Constructor

        private string _targetInventory;

        private List<string> _previouslySelectedInventory;

        public ConsolidateGetInventory()
        {
            _targetInventory = "";
            _previouslySelectedInventory = null;
        }

        public ConsolidateGetInventory(string inTarget, List<string> inPSI) : this()
        {
            _targetInventory = inTarget;
            _previouslySelectedInventory = inPSI;
        }

        #endregion

        #region Properties

        public string TargetInventory
        {
            get
            {
                return _targetInventory ;
            }
        }

        public List<string> PreviouslySelectedInventory
        {
            get
            {
                return _previouslySelectedInventory;
            }
        }

        #endregion

        #region Method

        public static List<InventoryDataRow> GetConsolidatableList(ConsolidateGetInventory inCGI)
        {
            List<InventoryDataRow> retValue = new List<InventoryDataRow>();

            List<InventoryDataRow> targetItems = InventoryDataRow.Query(new InventoryFind { InventoryFindType = InventoryFindType.Refresh, RefreshListString = new List<string> { inCGI.TargetInventory } });
            // If the target reference matches no row, the consolidate query is skipped and the
            // result is an empty list.
            if (targetItems.Count > 0)
            {
                InventoryFind ifnd = new InventoryFind();
                // Only the first matching row supplies the consolidate keys.
                InventoryDataRow idr = targetItems[0];
                ifnd.InventoryFindType = InventoryFindType.Consolidate;
                ifnd.ProductCodes = new List<string> { idr.ProductCode };
                ifnd.RollItemNumber = idr.RollItemNumber;
                ifnd.StyleItem = idr.StyleItem;
                ifnd.ColorDescription = idr.ColorDescription;
                ifnd.Stores = new List<int> { idr.Store };

                retValue = InventoryDataRow.Query(ifnd);
            }

            // Keeps rows whose reference differs from every picked entry, so an empty picked list
            // keeps everything; for example, results A, B, C with picked [B] give A, C.
            // PreviouslySelectedInventory must be non-null here because All enumerates it.
            return retValue.Where(inv => inCGI.PreviouslySelectedInventory.All(ps => inv.FindSystemReferenceNumber != ps)).ToList();
        }

        #endregion
    }
}
