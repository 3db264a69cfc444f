/*
 * Applies one bulk edit to a set of products and returns the refreshed find rows. A caller fills
 * SeqNums, FieldName and NewValue, then calls Update. Update maps the field name to a column write
 * on PriceList, ProdAdd, RollAdd, ColorDesc or PRODUCTS, or to a copy operation, and collects the
 * results in an OperationResponseList. If no error is recorded, the same sequence numbers are
 * reloaded through a refresh-type ProductFind so the caller gets the current rows.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Flags;

using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;

namespace Zenlavo.BusinessLogic.Products
{
    public class RangeEdit
    {
        #region properties

        /// <summary>
        /// Sequence numbers of the products to edit; each one goes to the update call and is then
        /// reused as the price-list sequence number in the refresh.
        /// </summary>
        public List<int> SeqNums { get; set; }

        /// <summary>
        /// Chooses the column or operation that Update performs; None has no case, so it goes to
        /// the default branch, which writes nothing.
        /// </summary>
        public ProductRangeEditFieldNames FieldName { get; set; }

        /// <summary>
        /// Untyped new value, converted to double, int, bool or string inside Update depending on
        /// the field; some operations never read it.
        /// </summary>
        public Object NewValue { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Starts with an empty list, no value and FieldName None, so calling Update before setting
        /// FieldName only records the incorrect-fieldname message.
        /// </summary>
        public RangeEdit()
        {
            this.SeqNums = new List<int>();
            this.NewValue = null;
            this.FieldName = ProductRangeEditFieldNames.None;
        }

        #endregion


        /// <summary>
        /// Runs one update chosen by FieldName and then one refresh query; both use the same
        /// SeqNums, which are not checked for emptiness or duplicates.
        /// </summary>
        public Tuple<OperationResponseList, List<ProductFindDataRow>> Update()
        {
            // create a new response to add results to
            Model.OperationResponseList response = new Model.OperationResponseList(ModelOperation.RangeEdit, false, this);

            // Stays null unless the refresh below runs.
            List<ProductFindDataRow> list = null;

            // The catch below handles any exception from a conversion or from the update call
            // itself, so Update does not throw for these.
            try
            {
                switch (this.FieldName)
                {
                    case ProductRangeEditFieldNames.AdvertisingRebate:
                        response.AddResults(PriceList.Update(PriceList.CN_AdvRebate, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.ContractLabor:
                        response.AddResults(PriceList.Update(PriceList.CN_Contract_Labor, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.Freight:
                        response.AddResults(PriceList.Update(PriceList.CN_Freight_Factor, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    // Writes the same freight column as Freight, but passes true as the last
                    // argument.
                    case ProductRangeEditFieldNames.FreightAsPercentOfCost:
                        response.AddResults(PriceList.Update(PriceList.CN_Freight_Factor, Convert.ToDouble(this.NewValue), this.SeqNums, true));
                        break;
                    case ProductRangeEditFieldNames.Load:
                        response.AddResults(PriceList.Update(PriceList.CN_Load, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.LoadAsPercentOfCost:
                        response.AddResults(PriceList.Update(PriceList.CN_Load, Convert.ToDouble(this.NewValue), this.SeqNums, true));
                        break;
                    // Writes the CN_FreeNumeric column, not CN_Load.
                    case ProductRangeEditFieldNames.LoadPercent:
                        response.AddResults(PriceList.Update(PriceList.CN_FreeNumeric, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.PadCost:
                        response.AddResults(PriceList.Update(PriceList.CN_PadCost, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.PurchaseRebate:
                        response.AddResults(PriceList.Update(PriceList.CN_PurRebate, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.RetailLabor:
                        response.AddResults(PriceList.Update(PriceList.CN_Retail_Labor, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.SpecialRoll:
                        response.AddResults(PriceList.Update(PriceList.CN_SpecialRoll, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.SpecialCut:
                        response.AddResults(PriceList.Update(PriceList.CN_SpecialCut, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    // Writes the same CN_SpecialRoll column as SpecialRoll.
                    case ProductRangeEditFieldNames.SpecialItem:
                        response.AddResults(PriceList.Update(PriceList.CN_SpecialRoll, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    // Stored through ColorDesc, with no trailing flag argument.
                    case ProductRangeEditFieldNames.RecoveryFee:
                        response.AddResults(ColorDesc.Update(ColorDesc.CN_RecoveryFee, Convert.ToDouble(this.NewValue), this.SeqNums));
                        break;
                    // Text fields call NewValue.ToString(), so a null NewValue throws and ends in
                    // the catch message instead of writing an empty value.
                    case ProductRangeEditFieldNames.Supplier:
                        response.AddResults(PriceList.Update(PriceList.CN_Supplier, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.SupplierStyle:
                        response.AddResults(PriceList.Update(PriceList.CN_Supplier_Style, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.StyleNumber:
                        response.AddResults(PriceList.Update(PriceList.CN_StyleNum, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.Collection:
                        // Collection and the private collection, private serial and FOB fields are
                        // written through ProdAdd; toxicity, cut increment, cut gap and cut-gap
                        // type go through RollAdd.
                        response.AddResults(ProdAdd.Update(ProdAdd.CN_Collection, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.SerialNumber:
                        response.AddResults(PriceList.Update(PriceList.CN_SerialNo, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.ToxicityNumber:
                        response.AddResults(RollAdd.Update(RollAdd.CN_ToxicityNum, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PrivateSupplier:
                        response.AddResults(PriceList.Update(PriceList.CN_PrivLabelCo, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PrivateStyle:
                        response.AddResults(PriceList.Update(PriceList.CN_Private_Style, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PrivateStyleNumber:
                        response.AddResults(PriceList.Update(PriceList.CN_PrivStyleNum, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PrivateCollection:
                        response.AddResults(ProdAdd.Update(ProdAdd.CN_PrivCollection, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PrivateSerialNumber:
                        response.AddResults(ProdAdd.Update(ProdAdd.CN_PrivSerialNo, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.FOB:
                        response.AddResults(ProdAdd.Update(ProdAdd.CN_FOBPoint, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.Manufacturer:
                        response.AddResults(PriceList.Update(PriceList.CN_Manufacturer, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.ProductCode:
                        response.AddResults(PriceList.Update(PriceList.CN_Pr_Code, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.UserLabel:
                        response.AddResults(PriceList.Update(PriceList.CN_FreeText_, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.FiberType:
                        response.AddResults(PriceList.Update(PriceList.CN_FiberType, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.UnitOfMeasure:
                        response.AddResults(PriceList.Update(PriceList.CN_Units, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.Construction:
                        response.AddResults(PriceList.Update(PriceList.CN_Construction, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.PriceCode:
                        response.AddResults(PriceList.Update(PriceList.CN_PriceCode, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CutIncrement:
                        // Integer fields use Convert.ToInt32, which rounds a double but throws on
                        // text that is not a whole number, such as "2.5"; that throw ends in the
                        // catch message.
                        response.AddResults(RollAdd.Update(RollAdd.CN_CutIncrement, Convert.ToInt32(this.NewValue), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.Sample:
                        response.AddResults(PriceList.Update(PriceList.CN_SampleType, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CutGap:
                        response.AddResults(RollAdd.Update(RollAdd.CN_CutGap, Convert.ToInt32(this.NewValue), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.MaxTSeams:
                        response.AddResults(PriceList.Update(PriceList.CN_TSeams, Convert.ToInt32(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.WasteFactor:
                        response.AddResults(PriceList.Update(PriceList.CN_WasteFactor, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.WasteFactorType:
                        response.AddResults(PriceList.Update(PriceList.CN_WasteFactorType, this.NewValue.ToString(), this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.UserNumber:
                        response.AddResults(PriceList.Update(PriceList.CN_UserReal1, Convert.ToDouble(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.CutGapType:
                        response.AddResults(RollAdd.Update(RollAdd.CN_CutGapType, this.NewValue.ToString(), this.SeqNums));
                        break;
                    // This copy operation and those below take only SeqNums; NewValue is not read.
                    case ProductRangeEditFieldNames.CopySupplierToPrivate:
                        response.AddResults(PriceList.CopySupplierToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyStyleToPrivate:
                        response.AddResults(PriceList.CopyStyleToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyStyleNumberToPrivate:
                        response.AddResults(ProdAdd.CopyStyleNumberToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyServicalNumberToPrivate:
                        // CopyServicalNumberToPrivate is carried out by
                        // ProdAdd.CopyItemIdToPrivate.
                        response.AddResults(ProdAdd.CopyItemIdToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyCollectionToPrivate:
                        response.AddResults(ProdAdd.CopyCollectionToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyColorDescriptionToPrivate:
                        response.AddResults(ColorDesc.CopyColorDescToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.CopyColorNumberToPrivate:
                        response.AddResults(ColorAdd.CopyColorNumToPrivate(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.MinimumPlankLength:
                        response.AddResults(PriceList.Update(PriceList.CN_MinPlank_Length, Convert.ToInt32(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.WasteRotation:
                        response.AddResults(PriceList.Update(PriceList.CN_WasteRotation, Convert.ToInt32(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.ActiveStatus:
                        // Convert.ToBoolean turns null into false, accepts a bool or the text
                        // "True" or "False", and throws on other text, which ends in the catch.
                        response.AddResults(PRODUCTS.UpdateActiveStatus(this.SeqNums, Convert.ToBoolean(this.NewValue)));
                        break;
                    case ProductRangeEditFieldNames.MeasureProduct:
                        // Takes only SeqNums; NewValue is not read.
                        response.AddResults(PriceList.UpdateMeasureProduct(this.SeqNums));
                        break;
                    case ProductRangeEditFieldNames.RemoveSamples:
                        // Writes the same CN_SampleType column as Sample, but as an integer
                        // through the numeric overload with the flag false.
                        response.AddResults(PriceList.Update(PriceList.CN_SampleType, Convert.ToInt32(this.NewValue), this.SeqNums, false));
                        break;
                    case ProductRangeEditFieldNames.CutSquare:
                        // Always writes 0 to CN_CutSquare, whatever NewValue holds.
                        response.AddResults(RollAdd.Update(RollAdd.CN_CutSquare, 0, this.SeqNums));
                        break;
                    default:
                        // Reached for None and for any other name not listed above; nothing is
                        // written.
                        response.AddResult("Update", "Product Range Edit Fieldname incorrect");
                        break;
                }
            }
            catch (Exception)
            {
                // The message names the field but not the exception, so a failure inside the
                // update call reads the same as a bad conversion.
                response.AddResult("Update", "Product Range Edit failed. Fieldname " + this.FieldName.ToString() + " used incorrect data type");
            }

            // get the updated price list for these products

            if (!response.IsError)
            {
                // Each product is requested with color sequence 0; a sequence number listed twice
                // is requested twice.
                List<ProductSequenceNumber> refreshList = new List<ProductSequenceNumber>();

                foreach (int seqNum in this.SeqNums)
                {
                    refreshList.Add(new ProductSequenceNumber(seqNum, 0));
                }

                // Skipped when SeqNums is empty, which leaves the row list null; the query is a
                // Refresh find with IncludeColors set.
                if (refreshList.Count > 0)
                {
                    // this is the easiest way to get the product find results.
                    list = ProductFindDataRow.List(new ProductFind()
                    {
                        ProductFindType = ProductFindType.Refresh,
                        ProductRefreshList = refreshList,
                        IncludeColors = true
                    });
                }

            }

            // The response is returned in every case; the row list is null whenever an error was
            // recorded or SeqNums was empty.
            return new Tuple<Zenlavo.Model.OperationResponseList, List<ProductFindDataRow>> (response, list);
        }
    }
}
