/*
 * Works out an invoice's costing totals and spreads freight and discount over inventory rows,
 * giving each row a per-unit freight and a net cost. The constructor copies amounts from
 * InventoryCostingParameters, rebuilds the rows from matched e-commerce lines when an e-commerce
 * invoice is present, and clears a discountable flag whenever its amount is zero. Calculate must
 * then be called. It gathers material totals, splits the invoice total into discountable and
 * non-discountable parts, and prices each row from those shared totals. With an e-commerce invoice
 * it writes the row results back to the invoice lines and drops its own row list.
 */
#region

using System;
using System.Collections.Generic;
using NLog;
using Zenlavo.BusinessLogic.ECommerce.Costing;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.BusinessLogic.Inventory
{
    public class CostingCalculateTotals
    {
        #region Machine Instance Private Fields

        /// <summary>
        /// Freight for the whole invoice, shared out across rows in proportion to each row's value.
        /// </summary>
        private double _invoiceFreight;
        private double _extraCosting1;
        private double _extraCosting2;
        private bool _freightDiscountable;
        private bool _extraCosting1Discountable;
        private bool _extraCosting2Discountable;
        /// <summary>
        /// Used as a fraction: the net-cost methods work with (1 - rate) or gross cost times rate,
        /// so 0.1 takes 10% off.
        /// </summary>
        private double _discountRate;

        /// <summary>
        /// When true, a row whose price list has product charges gets that FreightFactor added to
        /// its freight.
        /// </summary>
        private bool _applyProductFreightFactor;
        private List<InventoryDataRow> _dataRows;

        private bool _directPost;
        private ECInvoice _ecommerceInvoice;
        /// <summary>
        /// Extra charge from the e-commerce invoice; when a discount rate is set, SetTotalValues
        /// always counts it as non-discountable.
        /// </summary>
        private double _ecommerceAdditionalCharges;

        /// <summary>
        /// Product charges keyed by price list sequence number and looked up per row in
        /// AddChargesLoadFreighFactor.
        /// </summary>
        private Dictionary<int, ProductCharges> _productCharges;

        /// <summary>
        /// Filled by SetTotalValues; _totalRollMaterial and _totalRollQuantity cover only roll rows
        /// and feed the roll freight factor.
        /// </summary>
        private double _totalInvoiceValue;
        private double _totalMaterial;
        private double _totalRollMaterial;
        private double _totalRollQuantity;
        private double _totalDiscountable;
        private double _totalNonDiscountable;

        /// <summary>
        /// The e-commerce invoice total minus the computed invoice total, set by Calculate.
        /// </summary>
        private double ecommerceTotalDifference;
        #endregion

        #region Public Properties

        /// <summary>
        /// Null after Calculate when an e-commerce invoice is present.
        /// </summary>
        public List<InventoryDataRow> InventoryDatas => this._dataRows;
        public double TotalInvoiceValue => this._totalInvoiceValue;

        public double TotalFreightValue => this._invoiceFreight;

        public double EcommerceTotalDifference => this.ecommerceTotalDifference;

        public double TotalDiscountable => this._totalDiscountable;

        public double TotalNonDiscountable => this._totalNonDiscountable;

        public ECInvoice EcommerceInvoice => this._ecommerceInvoice;

        #endregion

        #region Constructors

        public CostingCalculateTotals()
        {
            this._invoiceFreight = 0d;
            this._freightDiscountable = false;
            this._extraCosting1 = 0d;
            this._extraCosting2 = 0d;
            this._discountRate = 0d;

            this._applyProductFreightFactor = false;
            this._extraCosting1Discountable = false;
            this._extraCosting2Discountable = false;
            this._directPost = false;

            this._dataRows = new List<InventoryDataRow>();
            this._ecommerceInvoice = null;
            this.ecommerceTotalDifference = 0d;
            this._ecommerceAdditionalCharges = 0d;

            this._productCharges = null;

            this._totalInvoiceValue = 0d;
            this._totalMaterial = 0d;
            this._totalRollMaterial = 0d;
            this._totalRollQuantity = 0d;
        }
        /// <summary>
        /// callingLocation matters only with an e-commerce invoice. From DocumentService, the
        /// invoice freight is replaced by the freight computed from the e-commerce charges; from
        /// any other location the parameter freight is kept.
        /// </summary>
        public CostingCalculateTotals(InventoryCostingParameters icp, CostingCallingLocation callingLocation = CostingCallingLocation.API) : this()
        {
            #region INPUT VALIDATION 
            this._invoiceFreight = icp.Freight;
            this._freightDiscountable = icp.FreightIsDiscountable;
            this._discountRate = icp.DiscountRate;
            this._applyProductFreightFactor = icp.ApplyProductFreightFactor;
            
            this._dataRows = icp.InventoryDataRows;

            this._extraCosting1 = icp.ExtraCost1;
            this._extraCosting1Discountable = icp.ExtraCost1IsDiscountable;
            this._extraCosting2 = icp.ExtraCost2;
            this._extraCosting2Discountable = icp.ExtraCost2IsDiscountable;
            this._ecommerceInvoice = icp.EcommerceInvoice;

            this._directPost = icp.DirectPost;
            // Built from the parameter rows, before an e-commerce invoice replaces _dataRows
            // below.
            this._productCharges = ProductCharges.GetAdditionalFreightFeesForCosting(this._dataRows);

            #endregion


            if (this._ecommerceInvoice != null)
            {
                bool arbitraryFreightIsAllowed = false;
                int firstStore = 0;
                // Rows come from the invoice's matched lines and replace whatever rows the
                // parameters carried. The first row's store, or 0 when there are no rows, is
                // passed on to the charge calculation.
                this._dataRows = InventoryCostingParameters.FillInventoryFromMatchedECLines(this._ecommerceInvoice.Details);
                if (this._dataRows != null && this._dataRows.Count > 0)
                {
                    firstStore = this._dataRows[0].Store;
                }

                // arbitraryFreightIsAllowed is false here, whereas the payable generator passes
                // true.
                InvoiceCalculateCharges calculateECCharges = new InvoiceCalculateCharges(this._ecommerceInvoice, firstStore, Model.Common.ChtActs.ChtActsDct, arbitraryFreightIsAllowed);
                if (callingLocation == CostingCallingLocation.DocumentService)
                {
                    this._invoiceFreight = calculateECCharges.Freight;
                }

                this._ecommerceAdditionalCharges = calculateECCharges.ExtraCharge;
            }
            
            // A zero amount cannot be discountable. Clearing these flags keeps zero amounts out of
            // the discountable branches of SetTotalValues and the net-cost methods.
            if (this._invoiceFreight == 0)
            {
                this._freightDiscountable = false;
            }

            if (this._extraCosting1 == 0)
            {
                this._extraCosting1Discountable = false;
            }

            if (this._extraCosting2 == 0)
            {
                this._extraCosting2Discountable = false;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Order matters: SetTotalValues must fill _totalMaterial and the roll totals before
        /// CalculateCharges divides by them.
        /// </summary>
        public void Calculate()
        {
            //reinitialize total columns to zero
            this._totalInvoiceValue = 0.0;
            this._totalMaterial = 0.0;
            this._totalRollMaterial = 0.0;
            this._totalRollQuantity = 0.0;
            SetTotalValues();

            CalculateCharges();

            if (this._ecommerceInvoice != null)
            {
                // The difference is taken before the rows are copied back. It compares the
                // invoice's stated total with the total computed from rows, freight, extra costs
                // and e-commerce charges.
                this.ecommerceTotalDifference = this._ecommerceInvoice.Inv_Tot - this._totalInvoiceValue;
                this._ecommerceInvoice.Details = InventoryCostingParameters.FillMatchedECLinesFromUpdatedInventory(this._ecommerceInvoice.Details, this._dataRows);
                this._ecommerceInvoice = ECommerce.Costing.CostingInvoiceLineTotalCalc.CostingMatchTotal(this._ecommerceInvoice);
                // The results now live in the invoice details, so InventoryDatas returns null from
                // here on.
                this._dataRows = null;
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Example: material 200, freight 20 (discountable), extra cost 1 of 5 (not discountable),
        /// extra cost 2 and e-commerce charges 0, rate 0.1. The invoice total is 225, discountable
        /// 220, non-discountable 5. With a zero rate, the whole 225 is non-discountable.
        /// </summary>
        private void SetTotalValues()
        {
            //establish the material total values
            if (this._dataRows.Count > 0)
            {
                var results = GatherInventoryValues(this._dataRows);

                this._totalMaterial = results.Item1;
                this._totalRollMaterial = results.Item2;
                this._totalRollQuantity = results.Item3;
            }
            else if (this._directPost)
            {
                // A direct post with no rows takes its material from the e-commerce lines, so it
                // needs an e-commerce invoice.
                this._totalMaterial = GatherInvoiceValues(this._ecommerceInvoice.Details);
            }

            // Rounded to cents after all components are summed.
            this._totalInvoiceValue = MathHelper.Round(this._totalMaterial + this._invoiceFreight + this._extraCosting1 + this._extraCosting2 + this._ecommerceAdditionalCharges, 2);

            if (this._discountRate != 0)
            {
                this._totalDiscountable = this._totalMaterial;
                if (this._freightDiscountable)
                {
                    this._totalDiscountable += this._invoiceFreight;
                }
                else
                {
                    this._totalNonDiscountable += this._invoiceFreight;
                }
                if (this._extraCosting1Discountable)
                {
                    this._totalDiscountable += this._extraCosting1;
                }
                else
                {
                    this._totalNonDiscountable += this._extraCosting1;
                }
                if (this._extraCosting2Discountable)
                {
                    this._totalDiscountable += this._extraCosting2;
                }
                else
                {
                    this._totalNonDiscountable += this._extraCosting2;
                }
                // E-commerce charges have no discountable flag and always go to the
                // non-discountable side.
                this._totalNonDiscountable += this._ecommerceAdditionalCharges;
            }
            else
            {
                this._totalNonDiscountable = this._totalInvoiceValue;
            }
        }


        /// <summary>
        /// Roll rows share one per-unit freight factor, while item rows get freight in proportion
        /// to their line value. Each row then gets a net cost. Only after that may the product
        /// freight factor be added to the row's freight, so that factor does not reach NetCost.
        /// </summary>
        private void CalculateCharges()
        {
            //precalculate the freight factor for roll materials
            double rollFreightFactor = 0.0;
            if (this._totalRollMaterial > 0)
            {
                // The roll share of material times the invoice freight, divided by roll quantity.
                // Example: roll material 100 of 200 total, freight 20, roll quantity 40: 0.5 × 20
                // = 10, and 10 / 40 = 0.25 freight per unit.
                rollFreightFactor = MathHelper.Round(MathHelper.Round(MathHelper.Round(this._totalRollMaterial / this._totalMaterial, 5) * this._invoiceFreight, 3) / this._totalRollQuantity, 4);
            }

            foreach (InventoryDataRow row in this._dataRows)
            {
                if (row.ProductCode.InvType() == InventoryType.Roll)
                {
                    row.Freight = MathHelper.Round(rollFreightFactor, 4);
                    row.NetCost = CalculateNetCostRoll(rollFreightFactor, row.GrossCost);
                }
                else
                {
                    row.Freight = CalculateFreightItem(row.TotalValue, row.Inital_Qty);
                    row.NetCost = CalculateNetCostItem(row.Freight, row.GrossCost);
                }
                row.Freight = AddChargesLoadFreighFactor(row.Freight, row.PriceListSeqNum, row.GrossCost);
            }
        }

        /// <summary>
        /// Returns (all material, roll material, roll quantity). Unless UseTotalValue is set, each
        /// roll or item row's TotalValue is recomputed in place as quantity times gross cost. Rows
        /// of any other type add their existing TotalValue to the material total only.
        /// </summary>
        private Tuple<double, double, double> GatherInventoryValues(List<InventoryDataRow> dataRows)
        {
            double totalMaterial = 0.0;
            double totalRollMaterial = 0.0;
            double totalRollQuantity = 0.0;
            foreach (InventoryDataRow row in dataRows)
            {
                if (row.ProductCode.InvType() == InventoryType.Roll)
                {
                    if (!row.UseTotalValue)
                    {
                        row.TotalValue = MathHelper.Round(row.Inital_Qty * row.GrossCost, 2);
                    }
                    totalRollMaterial += row.TotalValue;
                    totalRollQuantity += row.Inital_Qty;
                }

                if (row.ProductCode.InvType() == InventoryType.Item)
                {
                    if (!row.UseTotalValue)
                    {
                        row.TotalValue = MathHelper.Round(row.Inital_Qty * row.GrossCost, 2);
                    }
                }

                totalMaterial += row.TotalValue;
            }

            return new Tuple<double,double,double>(totalMaterial, totalRollMaterial, totalRollQuantity);
        }


        /// <summary>
        /// Each line adds quantity times unit price, rounded per line before summing.
        /// </summary>
        private double GatherInvoiceValues(List<ECInvoiceDetail> details)
        {
            double totalMaterial = 0.0;
            foreach (ECInvoiceDetail detail in details)
            {
                totalMaterial += MathHelper.Round(detail.Qty * detail.Unit_Price, 2);
            }

            return totalMaterial;
        }


        /// <summary>
        /// Returns the discounted unit cost plus unit freight, discounting the freight only when
        /// freight is discountable. Example: gross 10, freight factor 0.25, rate 0.1, freight
        /// discountable: 10 × 0.9 = 9 and 0.25 × 0.9 = 0.225, giving 9.225.
        /// </summary>
        private double CalculateNetCostRoll(double RollUnitFreight, double grossCost)
        {
            double rollNetFreight = 0.0;
            double rollDiscountAmount = 0.0;
            if (RollUnitFreight != 0)
            {
                if (this._freightDiscountable)
                {
                    rollNetFreight = MathHelper.Round(RollUnitFreight * (1 - MathHelper.Round(this._discountRate, 2)), 4);
                }
                else if (this._invoiceFreight != 0 && !this._freightDiscountable)
                {
                    rollNetFreight = RollUnitFreight;
                }
            }

            if (this._discountRate != 0)
            {
                rollDiscountAmount = MathHelper.Round(grossCost * (1 - MathHelper.Round(this._discountRate, 2)), 4);
            }
            else
            {
                rollDiscountAmount = grossCost;
            }

            return MathHelper.Round(rollDiscountAmount + rollNetFreight, 4);
        }

        /// <summary>
        /// Takes the line's share of the invoice freight, then turns it into a per-unit figure.
        /// Example: value 50 of 200 material, freight 20: 0.25 × 20 = 5, and a quantity of 10 gives
        /// 0.5 per unit. A quantity between 0 and 1 multiplies instead, so 0.5 gives 2.5.
        /// </summary>
        private double CalculateFreightItem(double totalValue, double initialQuantity)
        {
            double unitFreight = 0.0;
            double lineFreight = 0.0;

            unitFreight = MathHelper.Round(MathHelper.Round(totalValue / this._totalMaterial, 5) * this._invoiceFreight, 4);
            if (initialQuantity > 0 && initialQuantity < 1)
            {
                lineFreight = MathHelper.Round(unitFreight * initialQuantity, 4);
            }
            else
            {
                lineFreight = MathHelper.Round(unitFreight / initialQuantity, 4);
            }

            return lineFreight;
        }

        /// <summary>
        /// Returns gross cost plus freight, discounted when freight is discountable, minus gross
        /// cost times the rate. Example: gross 10, freight 0.5 (discountable), rate 0.1: 10 + 0.45
        /// - 1 = 9.45.
        /// </summary>
        private double CalculateNetCostItem(double lineFreight, double grossCost)
        {
            double netFreight = 0.0;
            double discountAmount = 0.0;

            if (this._invoiceFreight != 0)
            {
                 if (this._freightDiscountable)
                 {
                    netFreight = MathHelper.Round((1 - this._discountRate) * lineFreight, 4);
                 }
                 else if (this._invoiceFreight != 0 && !this._freightDiscountable)
                 {
                    netFreight = lineFreight;
                 }
            }

            if (this._discountRate != 0)
            {
                discountAmount = MathHelper.Round(grossCost * MathHelper.Round(this._discountRate, 2), 4);
            }
            else
            {
                discountAmount = 0;
            }

            return MathHelper.Round(grossCost + netFreight - discountAmount, 4);
        }

        /// <summary>
        /// Returns the freight unchanged when there are no product charges or none for this price
        /// list. With a match, FreightFactor is added only if _applyProductFreightFactor is set.
        /// </summary>
        private double AddChargesLoadFreighFactor(double freight, int PricelistSeqnum, double grossCost)
        {
            double updatedFreight = freight;

            ProductCharges charges = new ProductCharges();
            if (this._productCharges != null)
            {
                if (this._productCharges.TryGetValue(PricelistSeqnum, out charges))
                {
                    if (this._applyProductFreightFactor)
                    {
                        updatedFreight = MathHelper.Round(freight + charges.FreightFactor, 4);
                    }
                    else
                    {
                        updatedFreight = MathHelper.Round(freight, 4);
                    }
                }     
            }

            return updatedFreight;
        }

        #endregion


    }
}
