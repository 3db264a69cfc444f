/*
 * Mutable holder for one store, product code and summed value. CostingGeneratePayable keeps one
 * per store-and-product-code key, adds each matching row's value to TotalValue, and posts one
 * inventory payable line from each. The parameterless constructor starts with an empty code, store
 * 0 and value 0.
 */
#region

using NLog;

#endregion

namespace Zenlavo.BusinessLogic.Inventory
{
    public class InventoryCostingTotalsDataRow
    {
        private string _productCode;
        private int _store;
        private double _totalValue;

        public InventoryCostingTotalsDataRow()
        {
            this._productCode = "";
            this._store = 0;
            this._totalValue = 0d;
        }

        public InventoryCostingTotalsDataRow(int inStore, string inPC, double inTotalValue) : this()
        {
            this._productCode = inPC;
            this._store = inStore;
            this._totalValue = inTotalValue;
        }

        public string ProductCode
        {
            get { return this._productCode; }
            set { this._productCode = value; }
        }

        public int Store
        {
            get { return this._store; }
            set { this._store = value; }
        }

        public double TotalValue
        {
            get { return this._totalValue; }
            set { this._totalValue = value; }
        }
    }
}
