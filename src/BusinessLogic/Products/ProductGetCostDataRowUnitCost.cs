/*
 * Presents a cost row's roll and special roll prices as unit and special unit costs for JSON
 * output; the default constructor sets both to zero.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.BusinessLogic.Products
{
    [JsonObject]
    public class ProductGetCostDataRowUnitCost
    {
        [JsonProperty]
        public Double UnitCost { get; set; }
        [JsonProperty]
        public Double SpecialUnit { get; set; }
    
        public ProductGetCostDataRowUnitCost()
        {
            this.UnitCost = this.SpecialUnit = 0;
        }

        public ProductGetCostDataRowUnitCost(ProductGetCostDataRow dataRow)
        {
            this.UnitCost = dataRow.RollCost;
            this.SpecialUnit = dataRow.SpecialRoll;
        }
    }
}
