/*
 * Carries a pair of cost values and their optional cost records across JSON, built from a
 * four-part tuple of unit cost, cut cost and two ProdCost records. Only members marked
 * JsonProperty are serialized. The parameterless constructor seeds zeros and nulls, so a partial
 * payload still leaves defined values.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.BusinessLogic.Products
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ActiveCostJsonModel
    {
        #region Constructors

        [JsonConstructor]
        public ActiveCostJsonModel()
        {
            this.UnitCost = 0;
            this.CutCost = 0;
            this.UnitCostRecord = null;
			this.CutCostRecord = null;
        }
        /// <summary>
        /// A null tuple keeps the defaults. A null third or fourth item leaves its record property
        /// null rather than wrapping a null in a ProdCostJsonModel.
        /// </summary>
        public ActiveCostJsonModel(Tuple<double, double, Model.Common.ProdCost, Model.Common.ProdCost> inTuple) : this()
        {
            if (inTuple != null)
            {
				this.UnitCost = inTuple.Item1;

				this.CutCost = inTuple.Item2;

				if (inTuple.Item3 != null)
				{
					this.UnitCostRecord = new Common.ProdCostJsonModel(inTuple.Item3);
				}

				if (inTuple.Item4 != null)
				{
					this.CutCostRecord = new Common.ProdCostJsonModel(inTuple.Item4);
				}
			}
		}
		#endregion


		#region Properties\Attributes
		[JsonProperty]
		public double UnitCost { get; set; }
		[JsonProperty]
		public double CutCost { get; set; }
		[JsonProperty]
        public ProdCostJsonModel UnitCostRecord { get; set; }
        [JsonProperty]
        public ProdCostJsonModel CutCostRecord { get; set; }
		#endregion
	}
}
